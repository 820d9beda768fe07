using System;

namespace IWriteLogFormsHost
{
 #region AnalyzerOutputBase Site/Control Interface
 /// <summary>
 /// AnalyzerOutputBase Event Multicast Delegate
 /// </summary>
 public delegate void AnalyzerOutputBaseOnColorTabsEventHandler();

 #endregion
}
