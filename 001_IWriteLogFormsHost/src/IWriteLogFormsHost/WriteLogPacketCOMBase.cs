/*
 * Adds the IWriteLogPacketSiteNotifyEvents interface to the partial WriteLogPacketSiteClass and
 * declares WriteLogPacketCOMBase, a control class that has no members, fields or state.
 */
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogPacket Site/Control Interface
 /// <summary>
 /// WriteLogPacket Site Interface
 /// </summary>

 // Site Class [WriteLogPacketSite]
 public partial class WriteLogPacketSiteClass : IWriteLogPacketSiteNotifyEvents
 {
 #region Site/Control Manual Code

 #endregion
 }
 #endregion

 #region WriteLogPacket Control Class
 public class WriteLogPacketCOMBase
 {
 }
 #endregion
}
