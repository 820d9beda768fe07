/*
 * Declares the dual COM interface through which managed code drives the sound component's
 * playback, snapshot, microphone and continuous recording, and its directory settings. ComImport
 * with FDual means each member can be reached either through the vtable or late-bound through
 * IDispatch, where the DispId is the number a script or automation client uses. The order of the
 * members here is the vtable order, so it has to match the component's own interface definition
 * and must not be rearranged.
 */
namespace WlSoundTypes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface, so changing it
    /// makes every cast to this interface fail.
    /// </summary>
    [ComImport, Guid("E94EC313-6CAA-44BC-BA99-85B8540324E6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IWriteLogSoundControl
    {
        [DispId(1)]
        short TransmitChannel { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        /// <summary>
        /// The directory strings cross the COM boundary as BSTRs in both directions, as SnapshotDir
        /// and RecordingDir below also do.
        /// </summary>
        [DispId(2)]
        string WaveDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string SnapshotDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4)]
        short BackCopy { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void AbortWave();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Snapshot([In] short Length);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void StartMicRecord([In] short n);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishMicRecord([In] short Confirm);
        [DispId(10)]
        short EchoMicrophone { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        /// <summary>
        /// C# sees this as a read-only parameterized property named RcvProcess, keyed by Channel
        /// and ProcType; its result is returned as an IDispatch-based object, so its members can
        /// only be reached late-bound.
        /// </summary>
        [IndexerName("RcvProcess"), DispId(20)]
        object this[[In] int Channel, [In] int ProcType] { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(22)]
        int RecFileSeq { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [param: In] set; }
        [DispId(23)]
        short StopLoopDuringXmit { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }
        [DispId(27)]
        string RecordingDir { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(28)]
        short ContinuousRecording { [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: In] set; }
        /// <summary>
        /// DispId 0x1d is 29, which follows ContinuousRecording at 28; the numbers are not
        /// contiguous overall, since 11 to 19, 21 and 24 to 26 are unused in this interface.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void BreakRecording();
    }
}
