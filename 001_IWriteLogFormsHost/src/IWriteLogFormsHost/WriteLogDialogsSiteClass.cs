/*
 * Lets managed code subscribe to the WriteLogDialogs UTC and Local events and raise each one
 * through its Process method. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so COM callers use only its implemented interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogDialogs Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogDialogsSiteClass : IWriteLogDialogsSite
 {
  /// <summary>
  /// OnUTC
  /// : WriteLogDialogs Site Event
  /// </summary>
  public event WriteLogDialogsOnUTCEventHandler OnUTCEvent;

  /// <summary>
  /// ProcessOnUTCEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnUTCEvents()
  {
   // A null event field means no subscribers, so the raise is skipped.
   if (OnUTCEvent != null)
   {
    // Handlers run in subscription order; an exception from one stops the others and reaches the
    // caller.
    OnUTCEvent();
   }
  }

  /// <summary>
  /// OnLocal
  /// : WriteLogDialogs Site Event
  /// </summary>
  public event WriteLogDialogsOnLocalEventHandler OnLocalEvent;

  /// <summary>
  /// ProcessOnLocalEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnLocalEvents()
  {
   // Local has its own handler list, so UTC subscribers never run here.
   if (OnLocalEvent != null)
   {
    // No arguments are passed; handlers must not expect any time value from the event.
    OnLocalEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogDialogsSiteClass : IWriteLogDialogsSiteNotifyEvents
 {
  /// <summary>
  /// OnUTC
  /// : WriteLogDialogs Site Event Sink
  /// </summary>
  public void OnUTC()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnLocal
  /// : WriteLogDialogs Site Event Sink
  /// </summary>
  public void OnLocal()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
