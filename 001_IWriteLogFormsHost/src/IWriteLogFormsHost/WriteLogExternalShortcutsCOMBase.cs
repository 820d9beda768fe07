/*
 * Adds the IWriteLogExternalShortcutsSiteNotifyEvents interface to the partial
 * WriteLogExternalShortcutsSiteClass and declares WriteLogExternalShortcutsCOMBase, a control
 * class that has no members, fields or constructor of its own.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogExternalShortcuts Site/Control Interface
 /// <summary>
 /// WriteLogExternalShortcuts Site Interface
 /// </summary>

 // Site Class [WriteLogExternalShortcutsSite]
 public partial class WriteLogExternalShortcutsSiteClass : IWriteLogExternalShortcutsSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogExternalShortcuts Control Class
 public class WriteLogExternalShortcutsCOMBase
 {
 }
 #endregion
}
