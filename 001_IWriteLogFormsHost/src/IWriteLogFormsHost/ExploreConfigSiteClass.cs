/*
 * Lets managed code subscribe to the ExploreConfig OK and Cancel events and raise them through
 * ProcessOnOKEvents and ProcessOnCancelEvents. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so COM callers reach it only through the interfaces it implements.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region ExploreConfig Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class ExploreConfigSiteClass : IExploreConfigSite
 {
  /// <summary>
  /// OK
  /// : ExploreConfig Site Event
  /// </summary>
  public event ExploreConfigOnOKEventHandler OnOKEvent;

  /// <summary>
  /// ProcessOnOKEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnOKEvents()
  {
   // Checking for null skips the call when nobody has subscribed, which would otherwise throw
   // NullReferenceException.
   if (OnOKEvent != null)
   {
    // Handlers run in the order they subscribed; one that throws stops the rest and the exception
    // reaches the caller.
    OnOKEvent();
   }
  }

  /// <summary>
  /// Cancel
  /// : ExploreConfig Site Event
  /// </summary>
  public event ExploreConfigOnCancelEventHandler OnCancelEvent;

  /// <summary>
  /// ProcessOnCancelEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnCancelEvents()
  {
   // The same guard applies to Cancel, so raising it with no subscribers does nothing.
   if (OnCancelEvent != null)
   {
    OnCancelEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class ExploreConfigSiteClass : IExploreConfigSiteNotifyEvents
 {
  /// <summary>
  /// OnOK
  /// : ExploreConfig Site Event Sink
  /// </summary>
  public void OnOK()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnCancel
  /// : ExploreConfig Site Event Sink
  /// </summary>
  public void OnCancel()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
