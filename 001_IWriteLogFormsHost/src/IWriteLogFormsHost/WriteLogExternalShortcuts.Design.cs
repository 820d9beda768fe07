using System;

namespace IWriteLogFormsHost
{
 #region WriteLogExternalShortcuts Site/Control Interface
 /// <summary>
 /// WriteLogExternalShortcuts Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogExternalShortcutsOnShortcutEventHandler(int Index);

 #endregion
}
