using System;

namespace IWriteLogFormsHost
{
 #region WriteLogDialogs Site/Control Interface
 /// <summary>
 /// WriteLogDialogs Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogDialogsOnUTCEventHandler();
 /// <summary>
 /// WriteLogDialogs Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogDialogsOnLocalEventHandler();

 #endregion
}
