/*
 * Lets managed code subscribe to three WriteLogSSTV key events (Alt up, Alt down and key down) and
 * raise each through its own Process method. Each event keeps a separate handler list. The sink
 * half of the class is COM-visible with ClassInterfaceType.None, so COM callers use only the
 * implemented interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;


namespace IWriteLogFormsHost
{
 #region WriteLogSSTV Site Event Multicaster
 /// <summary>
 /// Generic multi-cast site interface
 /// </summary>
 public partial class WriteLogSSTVSiteClass : IWriteLogSSTVSite
 {
  /// <summary>
  /// AltKeyUp
  /// : WriteLogSSTV Site Event
  /// </summary>
  public event WriteLogSSTVOnAltKeyUpEventHandler OnAltKeyUpEvent;

  /// <summary>
  /// ProcessOnAltKeyUpEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnAltKeyUpEvents()
  {
   // With no subscribers the raise is skipped, since the event field is then null.
   if (OnAltKeyUpEvent != null)
   {
    // Handlers run in subscription order; an exception stops the later ones and reaches the
    // caller.
    OnAltKeyUpEvent();
   }
  }

  /// <summary>
  /// AltKeyDown
  /// : WriteLogSSTV Site Event
  /// </summary>
  public event WriteLogSSTVOnAltKeyDownEventHandler OnAltKeyDownEvent;

  /// <summary>
  /// ProcessOnAltKeyDownEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnAltKeyDownEvents()
  {
   // Alt-down has its own list, so Alt-up handlers do not run here.
   if (OnAltKeyDownEvent != null)
   {
    // No key data is passed, so the event name is the only information a handler gets.
    OnAltKeyDownEvent();
   }
  }

  /// <summary>
  /// KeyDown
  /// : WriteLogSSTV Site Event
  /// </summary>
  public event WriteLogSSTVOnKeyDownEventHandler OnKeyDownEvent;

  /// <summary>
  /// ProcessOnKeyDownEvents
  /// : Multi-cast Event Processor
  /// </summary>
  public void ProcessOnKeyDownEvents()
  {
   // The same null guard protects key-down.
   if (OnKeyDownEvent != null)
   {
    // A handler subscribed twice runs twice per raise.
    OnKeyDownEvent();
   }
  }

 }

 /// <summary>
 /// Event receiver sink class implementation
 /// </summary>
 [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
 public partial class WriteLogSSTVSiteClass : IWriteLogSSTVSiteNotifyEvents
 {
  /// <summary>
  /// OnAltKeyUp
  /// : WriteLogSSTV Site Event Sink
  /// </summary>
  public void OnAltKeyUp()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnAltKeyDown
  /// : WriteLogSSTV Site Event Sink
  /// </summary>
  public void OnAltKeyDown()
  {
   // Event processing is provided by implementer

  }

  /// <summary>
  /// OnKeyDown
  /// : WriteLogSSTV Site Event Sink
  /// </summary>
  public void OnKeyDown()
  {
   // Event processing is provided by implementer

  }

 }
 #endregion
}
