/*
 * Relays WriteLogEventLinkage notifications from the COM-visible sink to managed subscribers:
 * transmit state, CW touch, band-map click QSY, frequency and mode changes. A COM caller invokes a
 * sink method such as OnFrequencyChanged, which calls the matching Process method, which invokes
 * every handler in subscription order. Nothing is stored between calls; each value passes straight
 * through, so a handler sees exactly what the caller sent, including a null Mode string.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogEventLinkage Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogEventLinkageSiteClass : IWriteLogEventLinkageSite
 {
  /// <summary>
  /// OnTXStateChanged
  /// : WriteLogEventLinkage Site Event
  /// </summary>
  public event WriteLogEventLinkageOnTXStateChangedEventHandler OnTXStateChangedEvent;

  /// <summary>
  /// ProcessOnTXStateChangedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnTXStateChangedEvents(bool TXState)
  {
   // With no subscribers the notification is dropped, and nothing is queued for handlers that
   // subscribe later.
   if (OnTXStateChangedEvent != null)
   {
    // TXState reaches each handler unchanged; no earlier state is kept here, so repeated calls
    // with the same value reach the handlers again.
    OnTXStateChangedEvent(TXState);
   }
  }

  /// <summary>
  /// OnCWTouchESM
  /// : WriteLogEventLinkage Site Event
  /// </summary>
  public event WriteLogEventLinkageOnCWTouchESMEventHandler OnCWTouchESMEvent;

  /// <summary>
  /// ProcessOnCWTouchESMEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnCWTouchESMEvents()
  {
   // The CW touch notification carries no data; skipping on null avoids a NullReferenceException.
   if (OnCWTouchESMEvent != null)
   {
    // Handlers run in the order they subscribed.
    OnCWTouchESMEvent();
   }
  }

  /// <summary>
  /// OnBandMapClickQSY
  /// : WriteLogEventLinkage Site Event
  /// </summary>
  public event WriteLogEventLinkageOnBandMapClickQSYEventHandler OnBandMapClickQSYEvent;

  /// <summary>
  /// ProcessOnBandMapClickQSYEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnBandMapClickQSYEvents(double Frequency, string Mode)
  {
   // Frequency and Mode arrive together in one call, so a handler always gets the pair from the
   // same click.
   if (OnBandMapClickQSYEvent != null)
   {
    // A handler that throws stops the rest, and the exception travels back through
    // OnBandMapClickQSY to the COM caller as a failed call.
    OnBandMapClickQSYEvent(Frequency, Mode);
   }
  }

  /// <summary>
  /// OnFrequencyChanged
  /// : WriteLogEventLinkage Site Event
  /// </summary>
  public event WriteLogEventLinkageOnFrequencyChangedEventHandler OnFrequencyChangedEvent;

  /// <summary>
  /// ProcessOnFrequencyChangedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnFrequencyChangedEvents(double Frequency)
  {
   // No subscribers means the new frequency is dropped; the last value is not kept anywhere.
   if (OnFrequencyChangedEvent != null)
   {
    // The double is passed as received, with no rounding or range check.
    OnFrequencyChangedEvent(Frequency);
   }
  }

  /// <summary>
  /// OnModeChanged
  /// : WriteLogEventLinkage Site Event
  /// </summary>
  public event WriteLogEventLinkageOnModeChangedEventHandler OnModeChangedEvent;

  /// <summary>
  /// ProcessOnModeChangedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnModeChangedEvents(string Mode)
  {
   // With no subscribers the mode change is dropped.
   if (OnModeChangedEvent != null)
   {
    // Mode can be null or empty, since it is passed through without a check.
    OnModeChangedEvent(Mode);
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogEventLinkageSiteClass : IWriteLogEventLinkageSiteNotifyEvents
 {
  /// <summary>
  /// OnTXStateChanged
  /// : WriteLogEventLinkage Site Event Sink
  /// </summary>
  public void OnTXStateChanged(bool TXState)
  {
   // Event processing is provided by implementer

   ProcessOnTXStateChangedEvents(TXState);
  }

  /// <summary>
  /// OnCWTouchESM
  /// : WriteLogEventLinkage Site Event Sink
  /// </summary>
  public void OnCWTouchESM()
  {
   // Event processing is provided by implementer

   ProcessOnCWTouchESMEvents();
  }

  /// <summary>
  /// OnBandMapClickQSY
  /// : WriteLogEventLinkage Site Event Sink
  /// </summary>
  public void OnBandMapClickQSY(double Frequency, string Mode)
  {
   // Event processing is provided by implementer

   ProcessOnBandMapClickQSYEvents(Frequency, Mode);
  }

  /// <summary>
  /// OnFrequencyChanged
  /// : WriteLogEventLinkage Site Event Sink
  /// </summary>
  public void OnFrequencyChanged(double Frequency)
  {
   // Event processing is provided by implementer

   ProcessOnFrequencyChangedEvents(Frequency);
  }

  /// <summary>
  /// OnModeChanged
  /// : WriteLogEventLinkage Site Event Sink
  /// </summary>
  public void OnModeChanged(string Mode)
  {
   // Event processing is provided by implementer

   ProcessOnModeChangedEvents(Mode);
  }

 }
 #endregion
}
