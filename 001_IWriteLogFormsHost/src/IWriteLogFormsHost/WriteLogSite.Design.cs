using System;

namespace IWriteLogFormsHost
{
 #region WriteLogSite Site/Control Interface
 /// <summary>
 /// WriteLogSite Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogSiteOnKeyDownEventHandler();

 #endregion
}
