/*
 * Routes ReceiveText notifications from COM callers to managed handlers and lets handlers answer
 * back. Each sink method calls its Process method, which invokes every subscriber in turn. The
 * query-close path converts the caller's int flag to bool and back. The QSO and section-entry
 * paths hand the same ref bool to every handler, so the last handler that writes it decides what
 * the caller sees.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region ReceiveText Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class ReceiveTextSiteClass : IReceiveTextSite
 {
  /// <summary>
  /// OnQueryFormClosed
  /// : ReceiveText Site Event
  /// </summary>
  public event ReceiveTextOnQueryFormClosedEventHandler OnQueryFormClosedEvent;

  /// <summary>
  /// ProcessOnQueryFormClosedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnQueryFormClosedEvents(int CloseReason, ref bool Cancel)
  {
   // With no subscribers Cancel is left exactly as it was passed in.
   if (OnQueryFormClosedEvent != null)
   {
    // The handler delegate takes an int pointer, so an unsafe block is needed to take the address
    // of a local.
    unsafe
    {
     // Stages the bool as an int, true as 1 and false as 0; handlers must not keep the pointer,
     // because the local ends when this method returns.
     int nativeCancel = Cancel ? 1 : 0;
     // All handlers write through the same pointer, so each one sees the value left by the handler
     // before it.
     OnQueryFormClosedEvent(CloseReason, &nativeCancel);
     // Any nonzero value counts as cancel. Example: Cancel false, a handler writes 1, and Cancel
     // comes back true; a later handler that writes 0 undoes it.
     Cancel = (nativeCancel != 0);
    }
   }
  }

  /// <summary>
  /// OnQSO
  /// : ReceiveText Site Event
  /// </summary>
  public event ReceiveTextOnQSOEventHandler OnQSOEvent;

  /// <summary>
  /// ProcessOnQSOEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnQSOEvents(int QSONumber, ref bool EventProcessed)
  {
   // With no subscribers EventProcessed keeps the caller's value.
   if (OnQSOEvent != null)
   {
    // EventProcessed passes by reference through every handler in turn.
    OnQSOEvent(QSONumber, ref EventProcessed);
   }
  }

  /// <summary>
  /// OnSectionEntry
  /// : ReceiveText Site Event
  /// </summary>
  public event ReceiveTextOnSectionEntryEventHandler OnSectionEntryEvent;

  /// <summary>
  /// ProcessOnSectionEntryEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnSectionEntryEvents(string Callsign, string SectionText, ref bool EventProcessed)
  {
   // Without subscribers EventProcessed keeps the caller's value.
   if (OnSectionEntryEvent != null)
   {
    // Callsign and SectionText reach each handler unchanged, null included, while EventProcessed
    // is shared across handlers.
    OnSectionEntryEvent(Callsign, SectionText, ref EventProcessed);
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class ReceiveTextSiteClass : IReceiveTextSiteNotifyEvents
 {
  /// <summary>
  /// OnQueryFormClosed
  /// : ReceiveText Site Event Sink
  /// </summary>
  public unsafe void OnQueryFormClosed(int CloseReason, int* Cancel)
  {
   // Event processing is provided by implementer

   bool managedCancel = *Cancel != 0;
   // Normalises the caller's int: a *Cancel of 5 enters as true and is written back as 1, even
   // with no subscribers. Cancel must point at a readable and writable int.
   ProcessOnQueryFormClosedEvents(CloseReason, ref managedCancel);
   *Cancel = managedCancel ? 1 : 0;
  }

  /// <summary>
  /// OnQSO
  /// : ReceiveText Site Event Sink
  /// </summary>
  public void OnQSO(int QSONumber, ref bool EventProcessed)
  {
   // Event processing is provided by implementer

   ProcessOnQSOEvents(QSONumber, ref EventProcessed);
  }

  /// <summary>
  /// OnSectionEntry
  /// : ReceiveText Site Event Sink
  /// </summary>
  public void OnSectionEntry(string Callsign, string SectionText, ref bool EventProcessed)
  {
   // Event processing is provided by implementer

   ProcessOnSectionEntryEvents(Callsign, SectionText, ref EventProcessed);
  }

 }
 #endregion
}
