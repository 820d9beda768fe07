/*
 * Relays WriteLogExternalShortcuts shortcut presses from the COM-visible sink to managed
 * subscribers. The sink method OnShortcut calls ProcessOnShortcutEvents, which hands the Index to
 * every handler in subscription order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogExternalShortcuts Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogExternalShortcutsSiteClass : IWriteLogExternalShortcutsSite
 {
  /// <summary>
  /// OnShortcut
  /// : WriteLogExternalShortcuts Site Event
  /// </summary>
  public event WriteLogExternalShortcutsOnShortcutEventHandler OnShortcutEvent;

  /// <summary>
  /// ProcessOnShortcutEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnShortcutEvents(int Index)
  {
   // With no subscribers the press is dropped without an error.
   if (OnShortcutEvent != null)
   {
    // Index is passed unchanged with no range check, so handlers must validate it themselves.
    OnShortcutEvent(Index);
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogExternalShortcutsSiteClass : IWriteLogExternalShortcutsSiteNotifyEvents
 {
  /// <summary>
  /// OnShortcut
  /// : WriteLogExternalShortcuts Site Event Sink
  /// </summary>
  public void OnShortcut(int Index)
  {
   // Event processing is provided by implementer

   ProcessOnShortcutEvents(Index);
  }

 }
 #endregion
}
