using System;

namespace IWriteLogFormsHost
{
 #region TestCOMServer Site/Control Interface
 /// <summary>
 /// TestCOMServer Event Multicast Delegate
 /// </summary>
 public delegate void TestCOMServerOnKeyDownEventHandler();
 /// <summary>
 /// TestCOMServer Event Multicast Delegate
 /// </summary>
 public delegate void TestCOMServerOnDataChangedEventHandler();

 #endregion
}
