// Stand-in for the logging program's control-site rig: a rig whose traffic goes to the station through the control site's callbacks.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ControlSiteRig
{
    /// <summary>
    /// Frames carry the six-byte header of the control site's socket (rig number, payload length,
    /// sequence, little-endian); each payload starts with a RigMessage code and a zero byte.
    /// </summary>
    [ComVisible(true)]
    public class WriteLogRig : IDisposable
    {
        public enum RigMessage
        {
            OPEN = 1,
            CLOSE,
            SET_MONO,
        }

        readonly IControlsiteCallbacks m_cb;
        readonly short m_rigNumber;
        ushort m_sequence;
        IntPtr m_native;

        /// <summary>
        /// Announces the rig to the station with its flags and the callbacks' name.
        /// </summary>
        public WriteLogRig(IControlsiteCallbacks cb, int flags, short rigNumber)
        {
            m_cb = cb;
            m_rigNumber = rigNumber;
            byte[] name = Encoding.Unicode.GetBytes(cb.GetName());
            byte[] b = new byte[4 + name.Length];
            BitConverter.GetBytes(flags).CopyTo(b, 0);
            name.CopyTo(b, 4);
            Send(RigMessage.OPEN, b);
        }

        void Send(RigMessage m, byte[] data)
        {
            int len = 2 + data.Length;
            ushort cs = m_sequence++;
            byte[] f = new byte[6 + len];
            f[0] = (byte)m_rigNumber;
            f[1] = (byte)(m_rigNumber >> 8);
            f[2] = (byte)len;
            f[3] = (byte)(len >> 8);
            f[4] = (byte)cs;
            f[5] = (byte)(cs >> 8);
            f[6] = (byte)m;
            data.CopyTo(f, 8);
            m_cb.SendRpcBuf(f);
        }

        /// <summary>
        /// The rig's IUnknown, held until Dispose.
        /// </summary>
        public IntPtr GetNative()
        {
            if (m_native == IntPtr.Zero)
                m_native = Marshal.GetIUnknownForObject(this);
            return m_native;
        }

        /// <summary>
        /// Takes a frame from the station, from its sequence field on: SET_MONO with one value byte
        /// sets the panel's headphones mono.
        /// </summary>
        public void ProcessIncoming(byte[] b)
        {
            if (b.Length >= 5 && b[2] == (byte)RigMessage.SET_MONO)
                m_cb.SetMono(b[4]);
        }

        public void Dispose()
        {
            Send(RigMessage.CLOSE, new byte[0]);
            if (m_native != IntPtr.Zero)
                Marshal.Release(m_native);
            m_native = IntPtr.Zero;
        }
    }
}
