using System;

namespace IWriteLogFormsHost
{
 #region FormRateGraphOptions Site/Control Interface
 /// <summary>
 /// FormRateGraphOptions Event Multicast Delegate
 /// </summary>
 public delegate void FormRateGraphOptionsOnCancelEventHandler();
 /// <summary>
 /// FormRateGraphOptions Event Multicast Delegate
 /// </summary>
 public delegate void FormRateGraphOptionsOnOKEventHandler();

 #endregion
}
