using System;

namespace IWriteLogFormsHost
{
 #region ExploreConfig Site/Control Interface
 /// <summary>
 /// ExploreConfig Event Multicast Delegate
 /// </summary>
 public delegate void ExploreConfigOnOKEventHandler();
 /// <summary>
 /// ExploreConfig Event Multicast Delegate
 /// </summary>
 public delegate void ExploreConfigOnCancelEventHandler();

 #endregion
}
