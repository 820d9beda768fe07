/*
 * Lets managed code subscribe to the RemoteControlTrackerUDP data-changed notification and raise
 * it through ProcessOnDataChangedEvents. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so COM callers use only its implemented interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region RemoteControlTrackerUDP Notification Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class RemoteControlTrackerUDPSiteClass : IRemoteControlTrackerUDPNotificationSite
 {
  /// <summary>
  /// OnDataChanged
  /// : RemoteControlTrackerUDP Notification Site Event
  /// </summary>
  public event RemoteControlTrackerUDPOnDataChangedEventHandler OnDataChangedEvent;

  /// <summary>
  /// ProcessOnDataChangedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnDataChangedEvents()
  {
   // Raising with no subscribers is a no-op, and nothing is queued for handlers that subscribe
   // later.
   if (OnDataChangedEvent != null)
   {
    // The event carries no data, so handlers must read whatever changed from elsewhere; they run
    // in subscription order.
    OnDataChangedEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class RemoteControlTrackerUDPSiteClass : IRemoteControlTrackerUDPNotificationSiteNotifyEvents
 {
  /// <summary>
  /// OnDataChanged
  /// : RemoteControlTrackerUDP Notification Site Event Sink
  /// </summary>
  public void OnDataChanged()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
