/*
 * Lets managed code subscribe to the WriteLogGrid Cancel and OK events and raise them through the
 * matching Process methods. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so no class interface is generated for COM callers.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogGrid Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogGridSiteClass : IWriteLogGridSite
 {
  /// <summary>
  /// Cancel
  /// : WriteLogGrid Site Event
  /// </summary>
  public event WriteLogGridOnCancelEventHandler OnCancelEvent;

  /// <summary>
  /// ProcessOnCancelEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnCancelEvents()
  {
   // Skips the raise when the handler list is empty, since it is then null.
   if (OnCancelEvent != null)
   {
    // Handlers run in subscription order; one that throws stops the rest.
    OnCancelEvent();
   }
  }

  /// <summary>
  /// OK
  /// : WriteLogGrid Site Event
  /// </summary>
  public event WriteLogGridOnOKEventHandler OnOKEvent;

  /// <summary>
  /// ProcessOnOKEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnOKEvents()
  {
   // OK has its own handler list and the same null guard.
   if (OnOKEvent != null)
   {
    // An exception from a handler reaches the caller of ProcessOnOKEvents.
    OnOKEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogGridSiteClass : IWriteLogGridSiteNotifyEvents
 {
  /// <summary>
  /// OnCancel
  /// : WriteLogGrid Site Event Sink
  /// </summary>
  public void OnCancel()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnOK
  /// : WriteLogGrid Site Event Sink
  /// </summary>
  public void OnOK()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
