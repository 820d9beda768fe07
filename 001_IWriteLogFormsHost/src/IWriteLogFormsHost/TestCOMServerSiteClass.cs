/*
 * Lets managed code subscribe to the TestCOMServer key-down and data-changed events and raise
 * either one through its own Process method. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so COM callers see only its implemented interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region TestCOMServer Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class TestCOMServerSiteClass : ITestCOMServerSite
 {
  /// <summary>
  /// KeyDown
  /// : TestCOMServer Site Event
  /// </summary>
  public event TestCOMServerOnKeyDownEventHandler OnKeyDownEvent;

  /// <summary>
  /// ProcessOnKeyDownEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnKeyDownEvents()
  {
   // Returns at once when nobody has subscribed, rather than invoking a null delegate.
   if (OnKeyDownEvent != null)
   {
    // Handlers run in subscription order; a throwing handler stops the later ones.
    OnKeyDownEvent();
   }
  }

  /// <summary>
  /// DataChanged
  /// : TestCOMServer Site Event
  /// </summary>
  public event TestCOMServerOnDataChangedEventHandler OnDataChangedEvent;

  /// <summary>
  /// ProcessOnDataChangedEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnDataChangedEvents()
  {
   // The data-changed event has its own invocation list, separate from key-down.
   if (OnDataChangedEvent != null)
   {
    // No arguments are passed, so handlers learn only that a change happened.
    OnDataChangedEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class TestCOMServerSiteClass : ITestCOMServerSiteNotifyEvents
 {
  /// <summary>
  /// OnKeyDown
  /// : TestCOMServer Site Event Sink
  /// </summary>
  public void OnKeyDown()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnDataChanged
  /// : TestCOMServer Site Event Sink
  /// </summary>
  public void OnDataChanged()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
