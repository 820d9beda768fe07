/*
 * Relays WriteLogPacket notifications from the COM-visible sink to managed subscribers: GPS
 * positions, X.25 and message log lines, and spots both received and logged. Each sink method
 * calls its Process method with the same arguments in the same order, and that method invokes
 * every subscribed handler in turn. Values are not checked, stored or converted on the way.
 * Altitude and DateTime stay strings, so handlers must parse them themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogPacket Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogPacketSiteClass : IWriteLogPacketSite
 {
  /// <summary>
  /// OnBSMGPSPacket
  /// : WriteLogPacket Site Event
  /// </summary>
  public event WriteLogPacketOnBSMGPSPacketEventHandler OnBSMGPSPacketEvent;

  /// <summary>
  /// ProcessOnBSMGPSPacketEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnBSMGPSPacketEvents(double Latitude, double Longitude, string Altitude)
  {
   // With no subscribers the GPS packet is dropped.
   if (OnBSMGPSPacketEvent != null)
   {
    // Latitude and Longitude pass through as doubles with no range check; Altitude stays text.
    OnBSMGPSPacketEvent(Latitude, Longitude, Altitude);
   }
  }

  /// <summary>
  /// OnPacketX25Log
  /// : WriteLogPacket Site Event
  /// </summary>
  public event WriteLogPacketOnPacketX25LogEventHandler OnPacketX25LogEvent;

  /// <summary>
  /// ProcessOnPacketX25LogEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnPacketX25LogEvents(string From, string To, string Text, int FromType)
  {
   // With no subscribers the X.25 log line is dropped.
   if (OnPacketX25LogEvent != null)
   {
    // X.25 and message log events share the same argument list but are separate events, so a
    // handler on one never sees the other.
    OnPacketX25LogEvent(From, To, Text, FromType);
   }
  }

  /// <summary>
  /// OnPacketSpotReceived
  /// : WriteLogPacket Site Event
  /// </summary>
  public event WriteLogPacketOnPacketSpotReceivedEventHandler OnPacketSpotReceivedEvent;

  /// <summary>
  /// ProcessOnPacketSpotReceivedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnPacketSpotReceivedEvents(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string Mode, string Band, string DateTime)
  {
   // With no subscribers the spot is dropped; nothing buffers it for later subscribers.
   if (OnPacketSpotReceivedEvent != null)
   {
    // Inside this method the parameter DateTime hides the System.DateTime type, so it is just the
    // caller's string; Mode and Band are likewise unvalidated text.
    OnPacketSpotReceivedEvent(Callsign, Comment, Frequency, Latitude, Longitude, Mode, Band, DateTime);
   }
  }

  /// <summary>
  /// OnPacketMessageLog
  /// : WriteLogPacket Site Event
  /// </summary>
  public event WriteLogPacketOnPacketMessageLogEventHandler OnPacketMessageLogEvent;

  /// <summary>
  /// ProcessOnPacketMessageLogEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnPacketMessageLogEvents(string From, string To, string Text, int FromType)
  {
   // With no subscribers the message log line is dropped.
   if (OnPacketMessageLogEvent != null)
   {
    // From, To and Text can be null, since they are passed on unchecked; FromType is passed as the
    // raw int.
    OnPacketMessageLogEvent(From, To, Text, FromType);
   }
  }

  /// <summary>
  /// OnPacketSpotLog
  /// : WriteLogPacket Site Event
  /// </summary>
  public event WriteLogPacketOnPacketSpotLogEventHandler OnPacketSpotLogEvent;

  /// <summary>
  /// ProcessOnPacketSpotLogEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnPacketSpotLogEvents(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string DateTime)
  {
   // With no subscribers the logged spot is dropped.
   if (OnPacketSpotLogEvent != null)
   {
    // Unlike spot-received, this event carries no Mode or Band, so handlers needing them must look
    // them up themselves.
    OnPacketSpotLogEvent(Callsign, Comment, Frequency, Latitude, Longitude, DateTime);
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogPacketSiteClass : IWriteLogPacketSiteNotifyEvents
 {
  /// <summary>
  /// OnBSMGPSPacket
  /// : WriteLogPacket Site Event Sink
  /// </summary>
  public void OnBSMGPSPacket(double Latitude, double Longitude, string Altitude)
  {
   // Event processing is provided by implementer

   ProcessOnBSMGPSPacketEvents(Latitude, Longitude, Altitude);
  }

  /// <summary>
  /// OnPacketX25Log
  /// : WriteLogPacket Site Event Sink
  /// </summary>
  public void OnPacketX25Log(string From, string To, string Text, int FromType)
  {
   // Event processing is provided by implementer

   ProcessOnPacketX25LogEvents(From, To, Text, FromType);
  }

  /// <summary>
  /// OnPacketSpotReceived
  /// : WriteLogPacket Site Event Sink
  /// </summary>
  public void OnPacketSpotReceived(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string Mode, string Band, string DateTime)
  {
   // Event processing is provided by implementer

   ProcessOnPacketSpotReceivedEvents(Callsign, Comment, Frequency, Latitude, Longitude, Mode, Band, DateTime);
  }

  /// <summary>
  /// OnPacketMessageLog
  /// : WriteLogPacket Site Event Sink
  /// </summary>
  public void OnPacketMessageLog(string From, string To, string Text, int FromType)
  {
   // Event processing is provided by implementer

   ProcessOnPacketMessageLogEvents(From, To, Text, FromType);
  }

  /// <summary>
  /// OnPacketSpotLog
  /// : WriteLogPacket Site Event Sink
  /// </summary>
  public void OnPacketSpotLog(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string DateTime)
  {
   // Event processing is provided by implementer

   ProcessOnPacketSpotLogEvents(Callsign, Comment, Frequency, Latitude, Longitude, DateTime);
  }

 }
 #endregion
}
