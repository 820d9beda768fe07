/*
 * Lets managed code subscribe to the MFCMIFC80 Alt-key-down event and raise it through
 * ProcessOnAltKeyDownEvents. The sink half of the class is COM-visible with
 * ClassInterfaceType.None.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region MFCMIFC80 Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class MFCMIFC80SiteClass : IMFCMIFC80Site
 {
  /// <summary>
  /// AltKeyDown
  /// : MFCMIFC80 Site Event
  /// </summary>
  public event MFCMIFC80OnAltKeyDownEventHandler OnAltKeyDownEvent;

  /// <summary>
  /// ProcessOnAltKeyDownEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnAltKeyDownEvents()
  {
   // No subscribers means the raise does nothing instead of throwing.
   if (OnAltKeyDownEvent != null)
   {
    // Handlers run in subscription order; a throwing handler stops the rest.
    OnAltKeyDownEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class MFCMIFC80SiteClass : IMFCMIFC80SiteNotifyEvents
 {
  /// <summary>
  /// OnAltKeyDown
  /// : MFCMIFC80 Site Event Sink
  /// </summary>
  public void OnAltKeyDown()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
