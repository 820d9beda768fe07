using System;

namespace IWriteLogFormsHost
{
 #region WriteLogSSTV Site/Control Interface
 /// <summary>
 /// WriteLogSSTV Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogSSTVOnAltKeyUpEventHandler();
 /// <summary>
 /// WriteLogSSTV Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogSSTVOnAltKeyDownEventHandler();
 /// <summary>
 /// WriteLogSSTV Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogSSTVOnKeyDownEventHandler();

 #endregion
}
