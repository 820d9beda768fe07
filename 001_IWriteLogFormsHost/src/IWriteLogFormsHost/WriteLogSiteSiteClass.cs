/*
 * Lets managed code subscribe to the WriteLogSite key-down event and raise it through
 * ProcessOnKeyDownEvents. The sink half of the class is COM-visible with ClassInterfaceType.None.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogSite Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogSiteSiteClass : IWriteLogSiteSite
 {
  /// <summary>
  /// KeyDown
  /// : WriteLogSite Site Event
  /// </summary>
  public event WriteLogSiteOnKeyDownEventHandler OnKeyDownEvent;

  /// <summary>
  /// ProcessOnKeyDownEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnKeyDownEvents()
  {
   // With no subscribers the raise is skipped instead of throwing.
   if (OnKeyDownEvent != null)
   {
    // No key data is passed; handlers run in subscription order.
    OnKeyDownEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogSiteSiteClass : IWriteLogSiteSiteNotifyEvents
 {
  /// <summary>
  /// OnKeyDown
  /// : WriteLogSite Site Event Sink
  /// </summary>
  public void OnKeyDown()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
