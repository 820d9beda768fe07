using System;

namespace IWriteLogFormsHost
{
 #region FormLayout Site/Control Interface
 /// <summary>
 /// FormLayout Event Multicast Delegate
 /// </summary>
 public delegate void FormLayoutOnCancelEventHandler();
 /// <summary>
 /// FormLayout Event Multicast Delegate
 /// </summary>
 public delegate void FormLayoutOnOKEventHandler();

 #endregion
}
