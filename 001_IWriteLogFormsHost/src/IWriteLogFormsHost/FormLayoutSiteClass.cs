/*
 * Lets managed code subscribe to the FormLayout Cancel and OK events and raise them on demand
 * through the two Process methods. The sink half of the class is COM-visible with
 * ClassInterfaceType.None, so COM callers see only its implemented interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region FormLayout Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class FormLayoutSiteClass : IFormLayoutSite
 {
  /// <summary>
  /// Cancel
  /// : FormLayout Site Event
  /// </summary>
  public event FormLayoutOnCancelEventHandler OnCancelEvent;

  /// <summary>
  /// ProcessOnCancelEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnCancelEvents()
  {
   // With no subscribers the event field is null and the raise is skipped.
   if (OnCancelEvent != null)
   {
    // Every handler runs in subscription order, and a throwing handler stops the later ones.
    OnCancelEvent();
   }
  }

  /// <summary>
  /// OK
  /// : FormLayout Site Event
  /// </summary>
  public event FormLayoutOnOKEventHandler OnOKEvent;

  /// <summary>
  /// ProcessOnOKEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnOKEvents()
  {
   // The same null guard applies to OK.
   if (OnOKEvent != null)
   {
    // OK and Cancel are separate events, so a handler on one never runs for the other.
    OnOKEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class FormLayoutSiteClass : IFormLayoutSiteNotifyEvents
 {
  /// <summary>
  /// OnCancel
  /// : FormLayout Site Event Sink
  /// </summary>
  public void OnCancel()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnOK
  /// : FormLayout Site Event Sink
  /// </summary>
  public void OnOK()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
