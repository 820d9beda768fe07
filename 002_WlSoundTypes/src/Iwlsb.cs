/*
 * Declares the component's second dual interface. It repeats the playback and recording methods of
 * IWriteLogSoundControl under the same DispIds and adds device selection and VU metering. Its
 * member order defines the vtable layout, so new members belong at the end and existing ones must
 * not be reordered.
 */
namespace WlSoundTypes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("20263CF9-942E-4C4B-9BAF-EAC00C2F3BD8"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface Iwlsb
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void SendWave([In] short n, [In, MarshalAs(UnmanagedType.BStr)] string MessageString, [In, MarshalAs(UnmanagedType.BStr)] string CalcString, [In] int Cookie);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void AbortWave();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Snapshot([In] short Length);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void StartMicRecord([In] short n);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishMicRecord([In] short Confirm);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void BreakRecording();
        /// <summary>
        /// The DispIds run 30, 0x1f (31), 0x20 (32) and 0x21 (33), continuing after BreakRecording
        /// at 29.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void SetDeviceIndices([In] int Mixer, [In] int waveOut, [In] int waveIn, [In] int micWaveIn);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void GetDeviceIndices(out int Mixer, out int waveOut, out int waveIn, out int micWaveIn);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void GetVULevels(out int pMicLevel, out int pLeftLine, out int pRightLine);
        /// <summary>
        /// Unlike SetDeviceIndices, it has no mixer argument.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDeviceNames([In, MarshalAs(UnmanagedType.BStr)] string waveOut, [In, MarshalAs(UnmanagedType.BStr)] string waveIn, [In, MarshalAs(UnmanagedType.BStr)] string micWaveIn);
    }
}
