using System;

namespace IWriteLogFormsHost
{
 #region WriteLogAdif Site/Control Interface
 /// <summary>
 /// WriteLogAdif Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogAdifOnLogFileInitializedEventHandler();

 #endregion
}
