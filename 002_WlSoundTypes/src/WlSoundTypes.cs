/*
 * Declares the managed views of a COM sound component so .NET code can call it and receive its
 * notifications. AudioDevicePerRadioClass is the creatable object. Calls on it or on its
 * interfaces have no managed body; the runtime routes them to the COM object, through vtable slots
 * or, for dispatch members, by DispId. Playback, recording, device selection and the remote
 * Start/Stop pair all go through that one class, so any state between those calls lives inside the
 * COM component. IAudioControlSite is a separate interface for a remote audio link, and the
 * dispatch event interfaces report back, with matching delegates for managed handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WlSoundTypes {
    /// <summary>
    /// Outgoing dispatch interface: the COM side calls a sink's methods through IDispatch by
    /// DispId. A managed sink must keep ids 1, 2 and 3 on these exact methods, or a notification
    /// reaches the wrong handler or fails to dispatch.
    /// </summary>
    [ComImport, Guid("E53C6A75-CB5A-4E2D-9D6D-66D3C3BC30EA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface AudioControlSiteEvents {
        /// <summary>
        /// LoginComplete carries no data, while ConnectionEnded and FailureMessage each pass one
        /// BSTR, which the marshaller turns into a managed string.
        /// </summary>
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LoginComplete();
        [DispId(2), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectionEnded([In, MarshalAs(UnmanagedType.BStr)] string message);
        [DispId(3), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FailureMessage([In, MarshalAs(UnmanagedType.BStr)] string message);
    }

    /// <summary>
    /// There is one delegate per event method above, with the same parameters and marshalling, so
    /// managed handlers can be attached. ComVisible(false) keeps these delegate types out of what
    /// COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void AudioControlSiteEvents_ConnectionEndedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string message);
    [ComVisible(false)]
    public delegate void AudioControlSiteEvents_FailureMessageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string message);
    [ComVisible(false)]
    public delegate void AudioControlSiteEvents_LoginCompleteEventHandler();

    /// <summary>
    /// Constructing this class with new asks COM to create the object for this CLSID, and every
    /// member is an extern stub forwarded to that object. ClassInterface(None) means no automatic
    /// class interface is generated, so COM clients see only the listed interfaces.
    /// ComSourceInterfaces names IWlsbNotify and IContinuousRecordingEvents as the event sources,
    /// separated by single null characters and ended by a double one.
    /// </summary>
    [ComImport, Guid("F0682C06-3FDB-4B79-9028-DA6C329DB56E"), ComSourceInterfaces("WlSoundTypes.IWlsbNotify\0WlSoundTypes.IContinuousRecordingEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class AudioDevicePerRadioClass : IAudioDevicePerRadio, AudioDevicePerRadio, IWlsbNotify_Event, IWriteLogSoundControl, IWlSbRemoteControl, IContinuousRecordingEvents_Event {
        /// <summary>
        /// These public methods carry the same DispIds as the matching declarations on
        /// IAudioDevicePerRadio: 5 to 9, then 0x1d = 29, then 0x66 = 102 up to 0x71 = 113. Keep
        /// both lists in step when adding or renumbering members.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AbortWave();
        /// <summary>
        /// Length is a short, so the largest value that can be passed is 32767; how it is measured
        /// is decided by the COM side.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Snapshot([In] short Length);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartMicRecord([In] short n);
        /// <summary>
        /// Confirm is passed as a 16-bit integer rather than a bool, and only the component
        /// interprets its value.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FinishMicRecord([In] short Confirm);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BreakRecording();
        /// <summary>
        /// Each device setter takes the device as a BSTR and an exclusive flag as a 16-bit short.
        /// The six setters use DispIds 102, 104, 106, 108, 110 and 112, and FindMixerFormat follows
        /// at 113.
        /// </summary>
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLeftTransmitDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLeftReceiveDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetRightTransmitDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetRightReceiveDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetMicrophoneDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetHeadphoneDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FindMixerFormat();
        /// <summary>
        /// These explicit implementations are reachable only through an IWriteLogSoundControl
        /// reference. SendWave through FinishMicRecord below duplicate the public methods above, so
        /// a call through the class and one through this interface use separate managed
        /// declarations that reach the same COM object.
        /// </summary>
        extern short IWriteLogSoundControl.TransmitChannel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern string IWriteLogSoundControl.WaveDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern string IWriteLogSoundControl.SnapshotDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern short IWriteLogSoundControl.BackCopy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWriteLogSoundControl.SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWriteLogSoundControl.AbortWave();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWriteLogSoundControl.Snapshot([In] short Length);
        /// <summary>
        /// StartMicRecord takes a 16-bit n, like the first argument of SendWave, and nothing checks
        /// its range on the managed side because these stubs have no body.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWriteLogSoundControl.StartMicRecord([In] short n);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWriteLogSoundControl.FinishMicRecord([In] short Confirm);
        extern short IWriteLogSoundControl.EchoMicrophone { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// This two-argument, read-only indexer returns whatever IDispatch the component hands back
        /// for a Channel and ProcType pair. The result is typed object, so callers need late
        /// binding or a cast to a known interface to use it.
        /// </summary>
        extern object IWriteLogSoundControl.this[[In] int Channel, [In] int ProcType] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Putting set before get in these properties changes only how the text reads; the runtime
        /// maps each accessor to the interface member it implements.
        /// </summary>
        extern int IWriteLogSoundControl.RecFileSeq { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern short IWriteLogSoundControl.StopLoopDuringXmit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern string IWriteLogSoundControl.RecordingDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern short IWriteLogSoundControl.ContinuousRecording { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IWriteLogSoundControl.BreakRecording();
        /// <summary>
        /// Start and Stop implement IWlSbRemoteControl, an IUnknown interface, so they have no
        /// DispIds and are reached through its vtable. The port is an unsigned 16-bit value from 0
        /// to 65535, and the password is passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start([In] ushort port, [In, MarshalAs(UnmanagedType.BStr)] string password);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IWlsbNotify_MessageCompleteEventHandler MessageComplete;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IWlsbNotify_MicRecordingStartedEventHandler MicRecordingStarted;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IWlsbNotify_MicRecordingStoppedEventHandler MicRecordingStopped;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IContinuousRecordingEvents_FileStartedEventHandler FileStarted;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IContinuousRecordingEvents_FailureMessageEventHandler FailureMessage;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern event IContinuousRecordingEvents_HeartbeatEventHandler Heartbeat;
    }

    /// <summary>
    /// This dispatch event interface has two methods, each passing a 16-bit short by value, under
    /// DispIds 1 and 2; no delegates are declared for it here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("594658A2-B337-11D0-8418-00400534A64D")]
    public interface DMmRttyEvents {
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DataReady(short NextChar);
        [DispId(2), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SecDataReady(short NextChar);
    }

    /// <summary>
    /// This is a dual interface: early-bound calls use vtable slots taken from the declaration
    /// order below, while late-bound calls use the DispIds. Members must not be reordered, and the
    /// ids, which jump from 8 to 14, must stay as they are.
    /// </summary>
    [ComImport, Guid("695EB731-CA32-4392-8F7B-3FAF2FE3C2CB"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAudioControlSite {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void SetMicrophoneDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] ushort exclusive);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHeadphoneDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] ushort exclusive);
        /// <summary>
        /// Connect passes the remote address, port, password and certificate text in a single call;
        /// the three strings become BSTRs and the port is unsigned 16-bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Connect([In, MarshalAs(UnmanagedType.BStr)] string webAddr, [In] ushort port, [In, MarshalAs(UnmanagedType.BStr)] string password, [In, MarshalAs(UnmanagedType.BStr)] string CertText);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartRx();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartMic();
        /// <summary>
        /// micCompand and rxCompand are 16-bit unsigned and the two target rates are 32-bit
        /// unsigned; which values are accepted is decided by the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void SetWireParameters([In] ushort micCompand, [In] ushort rxCompand, [In] uint micTargetRate, [In] uint rxTargetRate);
        /// <summary>
        /// Both rates are passed by reference in both directions. The caller supplies two
        /// initialized uint variables, their current values are sent, and the component's values
        /// are copied back into them when the call returns.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetActualRates([In, Out] ref uint pMicRate, [In, Out] ref uint pRxRate);
        /// <summary>
        /// The channel is an unsigned 32-bit index and the volume a 32-bit float; GetChannelVolume
        /// hands the float back as its result.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetChannelVolume([In] uint chan, [In] float val);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        float GetChannelVolume([In] uint chan);
    }

    /// <summary>
    /// This dual interface extends IWriteLogSoundControl. For COM interop the runtime builds this
    /// interface's vtable only from the members declared here, in order. That is why methods the
    /// class also implements for IWriteLogSoundControl are declared again. Reordering or removing
    /// any of them would shift the slots that early-bound calls use.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("41058BE3-0372-4CE5-897E-BFFD9F185242")]
    public interface IAudioDevicePerRadio : IWriteLogSoundControl {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void AbortWave();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Snapshot([In] short Length);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartMicRecord([In] short n);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void FinishMicRecord([In] short Confirm);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void BreakRecording();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        void SetLeftTransmitDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)]
        void SetLeftReceiveDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetRightTransmitDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetRightReceiveDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMicrophoneDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHeadphoneDevice([In, MarshalAs(UnmanagedType.BStr)] string newVal, [In] short exclusive);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FindMixerFormat();
    }

    /// <summary>
    /// AudioDevicePerRadioClass raises this dispatch event interface, as its ComSourceInterfaces
    /// list names. FileStarted passes a file name, FailureMessage passes a message and Heartbeat
    /// passes nothing, under DispIds 1 to 3.
    /// </summary>
    [ComImport, Guid("AF6B9977-2F80-4406-AE5C-6FC77295286F"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IContinuousRecordingEvents {
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FileStarted([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(2)]
        void FailureMessage([In, MarshalAs(UnmanagedType.BStr)] string message);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(3)]
        void Heartbeat();
    }

    /// <summary>
    /// These delegates match the three methods above one for one, and ComVisible(false) keeps them
    /// out of COM's view.
    /// </summary>
    [ComVisible(false)]
    public delegate void IContinuousRecordingEvents_FailureMessageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string message);
    [ComVisible(false)]
    public delegate void IContinuousRecordingEvents_FileStartedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string fileName);
    [ComVisible(false)]
    public delegate void IContinuousRecordingEvents_HeartbeatEventHandler();

    /// <summary>
    /// This interface is IUnknown-based and has no IDispatch, so late-bound callers cannot reach
    /// Start and Stop through it. Managed calls use its vtable in this declaration order.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("A030D5A8-EB47-4B4F-85C0-543FE5F45488")]
    public interface IWlSbRemoteControl {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Start([In] ushort port, [In, MarshalAs(UnmanagedType.BStr)] string password);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop();
    }

    /// <summary>
    /// This is the first event source in the class's ComSourceInterfaces string. MessageComplete
    /// passes one 32-bit int, the same type as the Cookie argument of SendWave, while
    /// MicRecordingStarted and MicRecordingStopped pass nothing.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("3A41BCA0-96C7-11D1-8419-00400534A64D")]
    public interface IWlsbNotify {
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MessageComplete([In] int Cookie);
        [DispId(2), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MicRecordingStarted();
        [DispId(3), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MicRecordingStopped();
    }

    /// <summary>
    /// There is one delegate per IWlsbNotify method, with the same signature, for attaching managed
    /// handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void IWlsbNotify_MessageCompleteEventHandler([In] int Cookie);
    [ComVisible(false)]
    public delegate void IWlsbNotify_MicRecordingStartedEventHandler();
    [ComVisible(false)]
    public delegate void IWlsbNotify_MicRecordingStoppedEventHandler();
}
