using System;

namespace IWriteLogFormsHost
{
 #region RemoteControl.TrackerUDP Notification Site Interface
 /// <summary>
 /// RemoteControl.TrackerUDP Event Multicast Delegate
 /// </summary>
 public delegate void RemoteControlTrackerUDPOnDataChangedEventHandler();

 #endregion
}
