/*
 * COM interop declarations for a sound type library. Each of the three ComImport interfaces joins
 * a COM interface with an event interface, and its CoClass attribute makes new on that interface
 * create the named class. Each event interface names, through ComEventInterface, the source
 * interface and the provider class that connects its events to handlers.
 */
namespace WlSoundTypes
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("20263CF9-942E-4C4B-9BAF-EAC00C2F3BD8"), CoClass(typeof(wlsbClass))]
    public interface wlsb : Iwlsb, IWlsbNotify_Event
    {
    }

    [ComImport, Guid("41058BE3-0372-4CE5-897E-BFFD9F185242"), CoClass(typeof(AudioDevicePerRadioClass))]
    public interface AudioDevicePerRadio : IAudioDevicePerRadio, IWlsbNotify_Event
    {
    }

    [ComImport, Guid("695EB731-CA32-4392-8F7B-3FAF2FE3C2CB"), CoClass(typeof(AudioControlSiteClass))]
    public interface AudioControlSite : IAudioControlSite, AudioControlSiteEvents_Event
    {
    }

    /// <summary>
    /// Both wlsb and AudioDevicePerRadio inherit this interface, so the two share these three
    /// events.
    /// </summary>
    [ComEventInterface(typeof(IWlsbNotify), typeof(IWlsbNotify_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IWlsbNotify_Event
    {
        event IWlsbNotify_MessageCompleteEventHandler MessageComplete;
        event IWlsbNotify_MicRecordingStartedEventHandler MicRecordingStarted;
        event IWlsbNotify_MicRecordingStoppedEventHandler MicRecordingStopped;
    }

    [ComEventInterface(typeof(IContinuousRecordingEvents), typeof(IContinuousRecordingEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IContinuousRecordingEvents_Event
    {
        event IContinuousRecordingEvents_FileStartedEventHandler FileStarted;
        event IContinuousRecordingEvents_FailureMessageEventHandler FailureMessage;
        event IContinuousRecordingEvents_HeartbeatEventHandler Heartbeat;
    }

    /// <summary>
    /// Only AudioControlSite inherits this interface, and its FailureMessage is a separate event
    /// from the one of the same name in IContinuousRecordingEvents_Event.
    /// </summary>
    [ComEventInterface(typeof(AudioControlSiteEvents), typeof(AudioControlSiteEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface AudioControlSiteEvents_Event
    {
        event AudioControlSiteEvents_LoginCompleteEventHandler LoginComplete;
        event AudioControlSiteEvents_ConnectionEndedEventHandler ConnectionEnded;
        event AudioControlSiteEvents_FailureMessageEventHandler FailureMessage;
    }
}
