/*
 * Lets managed code subscribe to the WriteLogAdif log-file-initialized event and raise it through
 * ProcessOnLogFileInitializedEvents. The sink half of the class is COM-visible with
 * ClassInterfaceType.None.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogAdif Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogAdifSiteClass : IWriteLogAdifSite
 {
  /// <summary>
  /// OnLogFileInitialized
  /// : WriteLogAdif Site Event
  /// </summary>
  public event WriteLogAdifOnLogFileInitializedEventHandler OnLogFileInitializedEvent;

  /// <summary>
  /// ProcessOnLogFileInitializedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnLogFileInitializedEvents()
  {
   // With no subscribers the raise is skipped and nothing is recorded for later subscribers.
   if (OnLogFileInitializedEvent != null)
   {
    // Handlers run once each, in the order they subscribed.
    OnLogFileInitializedEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogAdifSiteClass : IWriteLogAdifSiteNotifyEvents
 {
  /// <summary>
  /// OnLogFileInitialized
  /// : WriteLogAdif Site Event Sink
  /// </summary>
  public void OnLogFileInitialized()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
