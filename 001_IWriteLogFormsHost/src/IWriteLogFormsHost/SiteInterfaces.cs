using System.Runtime.InteropServices;


namespace IWriteLogFormsHost
{
 #region ExploreConfig Site Interfaces
 /// <summary>
 /// ExploreConfig multi-cast site: its events and their processors
 /// </summary>
 public interface IExploreConfigSite
 {
  event ExploreConfigOnOKEventHandler OnOKEvent;
  void ProcessOnOKEvents();
  event ExploreConfigOnCancelEventHandler OnCancelEvent;
  void ProcessOnCancelEvents();
 }

 /// <summary>
 /// ExploreConfig event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IExploreConfigSiteNotifyEvents
 {
  void OnOK();
  void OnCancel();
 }
 #endregion

 #region FormLayout Site Interfaces
 /// <summary>
 /// FormLayout multi-cast site: its events and their processors
 /// </summary>
 public interface IFormLayoutSite
 {
  event FormLayoutOnCancelEventHandler OnCancelEvent;
  void ProcessOnCancelEvents();
  event FormLayoutOnOKEventHandler OnOKEvent;
  void ProcessOnOKEvents();
 }

 /// <summary>
 /// FormLayout event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IFormLayoutSiteNotifyEvents
 {
  void OnCancel();
  void OnOK();
 }
 #endregion

 #region FormRateGraphOptions Site Interfaces
 /// <summary>
 /// FormRateGraphOptions multi-cast site: its events and their processors
 /// </summary>
 public interface IFormRateGraphOptionsSite
 {
  event FormRateGraphOptionsOnCancelEventHandler OnCancelEvent;
  void ProcessOnCancelEvents();
  event FormRateGraphOptionsOnOKEventHandler OnOKEvent;
  void ProcessOnOKEvents();
 }

 /// <summary>
 /// FormRateGraphOptions event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IFormRateGraphOptionsSiteNotifyEvents
 {
  void OnCancel();
  void OnOK();
 }
 #endregion

 #region MFCMIFC80 Site Interfaces
 /// <summary>
 /// MFCMIFC80 multi-cast site: its events and their processors
 /// </summary>
 public interface IMFCMIFC80Site
 {
  event MFCMIFC80OnAltKeyDownEventHandler OnAltKeyDownEvent;
  void ProcessOnAltKeyDownEvents();
 }

 /// <summary>
 /// MFCMIFC80 event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IMFCMIFC80SiteNotifyEvents
 {
  void OnAltKeyDown();
 }
 #endregion

 #region ReceiveText Site Interfaces
 /// <summary>
 /// ReceiveText multi-cast site: its events and their processors
 /// </summary>
 public interface IReceiveTextSite
 {
  event ReceiveTextOnQueryFormClosedEventHandler OnQueryFormClosedEvent;
  void ProcessOnQueryFormClosedEvents(int CloseReason, ref bool Cancel);
  event ReceiveTextOnQSOEventHandler OnQSOEvent;
  void ProcessOnQSOEvents(int QSONumber, ref bool EventProcessed);
  event ReceiveTextOnSectionEntryEventHandler OnSectionEntryEvent;
  void ProcessOnSectionEntryEvents(string Callsign, string SectionText, ref bool EventProcessed);
 }

 /// <summary>
 /// ReceiveText event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IReceiveTextSiteNotifyEvents
 {
  unsafe void OnQueryFormClosed(int CloseReason, int* Cancel);
  void OnQSO(int QSONumber, ref bool EventProcessed);
  void OnSectionEntry(string Callsign, string SectionText, ref bool EventProcessed);
 }
 #endregion

 #region RemoteControlTrackerUDP Site Interfaces
 /// <summary>
 /// RemoteControlTrackerUDP multi-cast site: its events and their processors
 /// </summary>
 public interface IRemoteControlTrackerUDPNotificationSite
 {
  event RemoteControlTrackerUDPOnDataChangedEventHandler OnDataChangedEvent;
  void ProcessOnDataChangedEvents();
 }

 /// <summary>
 /// RemoteControlTrackerUDP event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IRemoteControlTrackerUDPNotificationSiteNotifyEvents
 {
  void OnDataChanged();
 }
 #endregion

 #region TestCOMServer Site Interfaces
 /// <summary>
 /// TestCOMServer multi-cast site: its events and their processors
 /// </summary>
 public interface ITestCOMServerSite
 {
  event TestCOMServerOnKeyDownEventHandler OnKeyDownEvent;
  void ProcessOnKeyDownEvents();
  event TestCOMServerOnDataChangedEventHandler OnDataChangedEvent;
  void ProcessOnDataChangedEvents();
 }

 /// <summary>
 /// TestCOMServer event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface ITestCOMServerSiteNotifyEvents
 {
  void OnKeyDown();
  void OnDataChanged();
 }
 #endregion

 #region WriteLogAdif Site Interfaces
 /// <summary>
 /// WriteLogAdif multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogAdifSite
 {
  event WriteLogAdifOnLogFileInitializedEventHandler OnLogFileInitializedEvent;
  void ProcessOnLogFileInitializedEvents();
 }

 /// <summary>
 /// WriteLogAdif event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogAdifSiteNotifyEvents
 {
  void OnLogFileInitialized();
 }
 #endregion

 #region WriteLogDialogs Site Interfaces
 /// <summary>
 /// WriteLogDialogs multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogDialogsSite
 {
  event WriteLogDialogsOnUTCEventHandler OnUTCEvent;
  void ProcessOnUTCEvents();
  event WriteLogDialogsOnLocalEventHandler OnLocalEvent;
  void ProcessOnLocalEvents();
 }

 /// <summary>
 /// WriteLogDialogs event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogDialogsSiteNotifyEvents
 {
  void OnUTC();
  void OnLocal();
 }
 #endregion

 #region WriteLogEventLinkage Site Interfaces
 /// <summary>
 /// WriteLogEventLinkage multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogEventLinkageSite
 {
  event WriteLogEventLinkageOnTXStateChangedEventHandler OnTXStateChangedEvent;
  void ProcessOnTXStateChangedEvents(bool TXState);
  event WriteLogEventLinkageOnCWTouchESMEventHandler OnCWTouchESMEvent;
  void ProcessOnCWTouchESMEvents();
  event WriteLogEventLinkageOnBandMapClickQSYEventHandler OnBandMapClickQSYEvent;
  void ProcessOnBandMapClickQSYEvents(double Frequency, string Mode);
  event WriteLogEventLinkageOnFrequencyChangedEventHandler OnFrequencyChangedEvent;
  void ProcessOnFrequencyChangedEvents(double Frequency);
  event WriteLogEventLinkageOnModeChangedEventHandler OnModeChangedEvent;
  void ProcessOnModeChangedEvents(string Mode);
 }

 /// <summary>
 /// WriteLogEventLinkage event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogEventLinkageSiteNotifyEvents
 {
  void OnTXStateChanged(bool TXState);
  void OnCWTouchESM();
  void OnBandMapClickQSY(double Frequency, string Mode);
  void OnFrequencyChanged(double Frequency);
  void OnModeChanged(string Mode);
 }
 #endregion

 #region WriteLogExternalShortcuts Site Interfaces
 /// <summary>
 /// WriteLogExternalShortcuts multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogExternalShortcutsSite
 {
  event WriteLogExternalShortcutsOnShortcutEventHandler OnShortcutEvent;
  void ProcessOnShortcutEvents(int Index);
 }

 /// <summary>
 /// WriteLogExternalShortcuts event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogExternalShortcutsSiteNotifyEvents
 {
  void OnShortcut(int Index);
 }
 #endregion

 #region WriteLogGrid Site Interfaces
 /// <summary>
 /// WriteLogGrid multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogGridSite
 {
  event WriteLogGridOnCancelEventHandler OnCancelEvent;
  void ProcessOnCancelEvents();
  event WriteLogGridOnOKEventHandler OnOKEvent;
  void ProcessOnOKEvents();
 }

 /// <summary>
 /// WriteLogGrid event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogGridSiteNotifyEvents
 {
  void OnCancel();
  void OnOK();
 }
 #endregion

 #region WriteLogPacket Site Interfaces
 /// <summary>
 /// WriteLogPacket multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogPacketSite
 {
  event WriteLogPacketOnBSMGPSPacketEventHandler OnBSMGPSPacketEvent;
  void ProcessOnBSMGPSPacketEvents(double Latitude, double Longitude, string Altitude);
  event WriteLogPacketOnPacketX25LogEventHandler OnPacketX25LogEvent;
  void ProcessOnPacketX25LogEvents(string From, string To, string Text, int FromType);
  event WriteLogPacketOnPacketSpotReceivedEventHandler OnPacketSpotReceivedEvent;
  void ProcessOnPacketSpotReceivedEvents(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string Mode, string Band, string DateTime);
  event WriteLogPacketOnPacketMessageLogEventHandler OnPacketMessageLogEvent;
  void ProcessOnPacketMessageLogEvents(string From, string To, string Text, int FromType);
  event WriteLogPacketOnPacketSpotLogEventHandler OnPacketSpotLogEvent;
  void ProcessOnPacketSpotLogEvents(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string DateTime);
 }

 /// <summary>
 /// WriteLogPacket event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogPacketSiteNotifyEvents
 {
  void OnBSMGPSPacket(double Latitude, double Longitude, string Altitude);
  void OnPacketX25Log(string From, string To, string Text, int FromType);
  void OnPacketSpotReceived(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string Mode, string Band, string DateTime);
  void OnPacketMessageLog(string From, string To, string Text, int FromType);
  void OnPacketSpotLog(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string DateTime);
 }
 #endregion

 #region WriteLogSSTV Site Interfaces
 /// <summary>
 /// WriteLogSSTV multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogSSTVSite
 {
  event WriteLogSSTVOnAltKeyUpEventHandler OnAltKeyUpEvent;
  void ProcessOnAltKeyUpEvents();
  event WriteLogSSTVOnAltKeyDownEventHandler OnAltKeyDownEvent;
  void ProcessOnAltKeyDownEvents();
  event WriteLogSSTVOnKeyDownEventHandler OnKeyDownEvent;
  void ProcessOnKeyDownEvents();
 }

 /// <summary>
 /// WriteLogSSTV event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogSSTVSiteNotifyEvents
 {
  void OnAltKeyUp();
  void OnAltKeyDown();
  void OnKeyDown();
 }
 #endregion

 #region WriteLogSite Site Interfaces
 /// <summary>
 /// WriteLogSite multi-cast site: its events and their processors
 /// </summary>
 public interface IWriteLogSiteSite
 {
  event WriteLogSiteOnKeyDownEventHandler OnKeyDownEvent;
  void ProcessOnKeyDownEvents();
 }

 /// <summary>
 /// WriteLogSite event sink, called by COM
 /// </summary>
 [ComVisible(true)]
 public interface IWriteLogSiteSiteNotifyEvents
 {
  void OnKeyDown();
 }
 #endregion
}
