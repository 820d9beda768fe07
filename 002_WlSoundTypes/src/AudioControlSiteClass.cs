/*
 * Gives .NET a creatable view of the COM audio site. Each method is an extern call that the
 * runtime forwards to the COM object under the listed dispatch ID. Events come from the source
 * interface named in ComSourceInterfaces, whose notifications the event provider relays. Strings
 * cross as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WlSoundTypes
{
    /// <summary>
    /// The ComSourceInterfaces string lists source interfaces separated by null characters and ends
    /// with a double null; here it names one interface.
    /// </summary>
    [ComImport]
    [Guid("C4DB9542-856F-4DB5-A48C-6DFA412840A8")]
    [ComSourceInterfaces("WlSoundTypes.AudioControlSiteEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AudioControlSiteClass : IAudioControlSite, AudioControlSite, AudioControlSiteEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetMicrophoneDevice([In][MarshalAs(UnmanagedType.BStr)] string newVal, [In] ushort exclusive);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SetHeadphoneDevice([In][MarshalAs(UnmanagedType.BStr)] string newVal, [In] ushort exclusive);

        /// <summary>
        /// All four strings are marshalled as BSTRs; the port travels as a 16-bit unsigned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Connect([In][MarshalAs(UnmanagedType.BStr)] string webAddr, [In] ushort port, [In][MarshalAs(UnmanagedType.BStr)] string password, [In][MarshalAs(UnmanagedType.BStr)] string CertText);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Disconnect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void StartRx();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void StartMic();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetWireParameters([In] ushort micCompand, [In] ushort rxCompand, [In] uint micTargetRate, [In] uint rxTargetRate);

        /// <summary>
        /// Both arguments are marshalled in and out, so the caller's values go to the COM method
        /// and the rates it writes come back in the same variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void GetActualRates([In][Out] ref uint pMicRate, [In][Out] ref uint pRxRate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetChannelVolume([In] uint chan, [In] float val);

        /// <summary>
        /// Reads the level of one channel number, the counterpart of SetChannelVolume.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern float GetChannelVolume([In] uint chan);

        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event AudioControlSiteEvents_LoginCompleteEventHandler LoginComplete;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event AudioControlSiteEvents_ConnectionEndedEventHandler ConnectionEnded;
        [method: MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern event AudioControlSiteEvents_FailureMessageEventHandler FailureMessage;
    }
}
