using System;

namespace IWriteLogFormsHost
{
 #region ReceiveText Site/Control Interface
 /// <summary>
 /// ReceiveText Event Multicast Delegate
 /// </summary>
 public unsafe delegate void ReceiveTextOnQueryFormClosedEventHandler(int CloseReason, int * Cancel);
 /// <summary>
 /// ReceiveText Event Multicast Delegate
 /// </summary>
 public delegate void ReceiveTextOnQSOEventHandler(int QSONumber, ref bool EventProcessed);
 /// <summary>
 /// ReceiveText Event Multicast Delegate
 /// </summary>
 public delegate void ReceiveTextOnSectionEntryEventHandler(string Callsign, string SectionText, ref bool EventProcessed);

 #endregion
}
