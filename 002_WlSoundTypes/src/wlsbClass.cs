/*
 * Declares the creatable COM class that implements all of the component's interfaces, so a single
 * instance serves playback, recording, device selection, VU metering, remote control and both
 * event sources. Every member is extern with InternalCall, which means the runtime forwards each
 * call to the underlying COM object and no managed body runs. The methods shared by Iwlsb and
 * IWriteLogSoundControl are declared twice. They appear once as public virtual methods that can be
 * called directly on the class, and once as explicit implementations used when the caller holds an
 * IWriteLogSoundControl reference.
 */
namespace WlSoundTypes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class identifier, and FCanCreate lets new wlsbClass() create the object
    /// through COM activation. ClassInterfaceType.None means no class interface is generated, so
    /// clients see only the listed interfaces. The ComSourceInterfaces string is a null-separated
    /// list of the two outgoing event interfaces, terminated by a double null.
    /// </summary>
    [ComImport, Guid("3DC0ED56-30D8-4727-AF18-EF2B6292269C"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("WlSoundTypes.IWlsbNotify\0WlSoundTypes.IContinuousRecordingEvents\0\0")]
    public class wlsbClass : Iwlsb, wlsb, IWlsbNotify_Event, IWriteLogSoundControl, IWlSbRemoteControl, IContinuousRecordingEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual void SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AbortWave();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Snapshot([In] short Length);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void StartMicRecord([In] short n);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public extern virtual void FinishMicRecord([In] short Confirm);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public extern virtual void BreakRecording();
        /// <summary>
        /// Sets the four device indices in one call; GetDeviceIndices hands them back in the same
        /// order: Mixer, waveOut, waveIn, micWaveIn.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetDeviceIndices([In] int Mixer, [In] int waveOut, [In] int waveIn, [In] int micWaveIn);
        /// <summary>
        /// Each out parameter maps to a pointer argument in the COM signature, so each int is
        /// written by the component and returned to the caller when the call completes.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetDeviceIndices(out int Mixer, out int waveOut, out int waveIn, out int micWaveIn);
        /// <summary>
        /// Returns three levels in one call through out parameters: microphone, left line and right
        /// line.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetVULevels(out int pMicLevel, out int pLeftLine, out int pRightLine);
        /// <summary>
        /// Takes names for the same roles as SetDeviceIndices except the mixer, each passed as a
        /// BSTR.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetDeviceNames([In, MarshalAs(UnmanagedType.BStr)] string waveOut, [In, MarshalAs(UnmanagedType.BStr)] string waveIn, [In, MarshalAs(UnmanagedType.BStr)] string micWaveIn);

        /// <summary>
        /// The IWriteLogSoundControl properties are implemented only explicitly, so they are
        /// visible only through a reference typed as that interface, for example
        /// ((IWriteLogSoundControl)sb).WaveDir.
        /// </summary>
        extern short IWriteLogSoundControl.TransmitChannel { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern string IWriteLogSoundControl.WaveDir { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern string IWriteLogSoundControl.SnapshotDir { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern short IWriteLogSoundControl.BackCopy { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWriteLogSoundControl.SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWriteLogSoundControl.AbortWave();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWriteLogSoundControl.Snapshot([In] short Length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWriteLogSoundControl.StartMicRecord([In] short n);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWriteLogSoundControl.FinishMicRecord([In] short Confirm);
        extern short IWriteLogSoundControl.EchoMicrophone { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Like the properties, the explicit RcvProcess indexer can only be reached through an
        /// IWriteLogSoundControl reference.
        /// </summary>
        extern object IWriteLogSoundControl.this[[In] int Channel, [In] int ProcType] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern int IWriteLogSoundControl.RecFileSeq { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern short IWriteLogSoundControl.StopLoopDuringXmit { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern string IWriteLogSoundControl.RecordingDir { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern short IWriteLogSoundControl.ContinuousRecording { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWriteLogSoundControl.BreakRecording();
        /// <summary>
        /// The port is a ushort, so it ranges from 0 to 65535, and the password is passed as a
        /// BSTR. Unlike the other public methods, Start and Stop carry no DispId here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Start([In] ushort port, [In, MarshalAs(UnmanagedType.BStr)] string password);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Stop();
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event IWlsbNotify_MessageCompleteEventHandler MessageComplete;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event IWlsbNotify_MicRecordingStartedEventHandler MicRecordingStarted;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event IWlsbNotify_MicRecordingStoppedEventHandler MicRecordingStopped;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event IContinuousRecordingEvents_FileStartedEventHandler FileStarted;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event IContinuousRecordingEvents_FailureMessageEventHandler FailureMessage;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event IContinuousRecordingEvents_HeartbeatEventHandler Heartbeat;
    }
}
