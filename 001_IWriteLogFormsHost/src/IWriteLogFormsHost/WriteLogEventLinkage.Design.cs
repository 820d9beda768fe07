using System;

namespace IWriteLogFormsHost
{
 #region WriteLogEventLinkage Site/Control Interface
 /// <summary>
 /// WriteLogEventLinkage Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogEventLinkageOnTXStateChangedEventHandler(bool TXState);
 /// <summary>
 /// WriteLogEventLinkage Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogEventLinkageOnCWTouchESMEventHandler();
 /// <summary>
 /// WriteLogEventLinkage Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogEventLinkageOnBandMapClickQSYEventHandler(double Frequency, string Mode);
 /// <summary>
 /// WriteLogEventLinkage Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogEventLinkageOnFrequencyChangedEventHandler(double Frequency);
 /// <summary>
 /// WriteLogEventLinkage Event Multicast Delegate
 /// </summary>
 public delegate void WriteLogEventLinkageOnModeChangedEventHandler(string Mode);

 #endregion
}
