/*
 * Adds the IRemoteControlTrackerUDPNotificationSiteNotifyEvents interface to the partial
 * RemoteControlTrackerUDPSiteClass and declares RemoteControlTrackerUDPCOMBase, a control class
 * that has no members, fields or constructor of its own.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region RemoteControlTrackerUDP Site/Control Interface
 /// <summary>
 /// RemoteControlTrackerUDP Notification Site Interface
 /// </summary>

 // Site Class [RemoteControlTrackerUDPSite]
 public partial class RemoteControlTrackerUDPSiteClass : IRemoteControlTrackerUDPNotificationSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region RemoteControlTrackerUDP Control Class
 public class RemoteControlTrackerUDPCOMBase
 {
 }
 #endregion
}
