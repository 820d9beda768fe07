/*
 * Lets managed code subscribe to the FormRateGraphOptions Cancel and OK events and raise them
 * through the matching Process methods. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so no class interface is generated and COM callers use only the
 * implemented interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region FormRateGraphOptions Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class FormRateGraphOptionsSiteClass : IFormRateGraphOptionsSite
 {
  /// <summary>
  /// Cancel
  /// : FormRateGraphOptions Site Event
  /// </summary>
  public event FormRateGraphOptionsOnCancelEventHandler OnCancelEvent;

  /// <summary>
  /// ProcessOnCancelEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnCancelEvents()
  {
   // Skips the raise when no handler is attached, since invoking a null delegate would throw.
   if (OnCancelEvent != null)
   {
    // Handlers run in subscription order; an exception in one ends the call and reaches the
    // caller.
    OnCancelEvent();
   }
  }

  /// <summary>
  /// OK
  /// : FormRateGraphOptions Site Event
  /// </summary>
  public event FormRateGraphOptionsOnOKEventHandler OnOKEvent;

  /// <summary>
  /// ProcessOnOKEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnOKEvents()
  {
   // The same guard for OK keeps a raise without subscribers harmless.
   if (OnOKEvent != null)
   {
    // Each subscriber is called once per raise, in the order it was added.
    OnOKEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class FormRateGraphOptionsSiteClass : IFormRateGraphOptionsSiteNotifyEvents
 {
  /// <summary>
  /// OnCancel
  /// : FormRateGraphOptions Site Event Sink
  /// </summary>
  public void OnCancel()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnOK
  /// : FormRateGraphOptions Site Event Sink
  /// </summary>
  public void OnOK()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
