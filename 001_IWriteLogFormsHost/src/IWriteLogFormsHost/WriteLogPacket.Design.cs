using System;

namespace IWriteLogFormsHost
{
 #region WriteLogPacket Site/Control Interface
 /// <summary>
 /// WriteLogPacket Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogPacketOnBSMGPSPacketEventHandler(double Latitude, double Longitude, string Altitude);
 /// <summary>
 /// WriteLogPacket Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogPacketOnPacketX25LogEventHandler(string From, string To, string Text, int FromType);
 /// <summary>
 /// WriteLogPacket Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogPacketOnPacketSpotReceivedEventHandler(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string Mode, string Band, string DateTime);
 /// <summary>
 /// WriteLogPacket Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogPacketOnPacketMessageLogEventHandler(string From, string To, string Text, int FromType);
 /// <summary>
 /// WriteLogPacket Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogPacketOnPacketSpotLogEventHandler(string Callsign, string Comment, double Frequency, double Latitude, double Longitude, string DateTime);

 #endregion
}
