using System;

namespace IWriteLogFormsHost
{
 #region WriteLogGrid Site/Control Interface
 /// <summary>
 /// WriteLogGrid Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogGridOnCancelEventHandler();
 /// <summary>
 /// WriteLogGrid Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogGridOnOKEventHandler();

 #endregion
}
