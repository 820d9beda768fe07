using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using WlRigDesignator;

namespace ControlSiteForms
{
    /// <summary>
    /// The control site's one connection to the remote station. Every frame, either way, has the
    /// six-byte header that WlRpcChannel.Send writes: rig designator, payload length and sequence,
    /// little-endian, then the payload. Connect logs in; a reader thread then hands each frame, from
    /// its sequence field on, to the callback registered for its designator, so a callback finds the
    /// sequence in bytes 0-1 and the payload from byte 2.
    /// </summary>
    public class WriteLogRigSocket : IDisposable
    {
        /// <summary>
        /// Designator of the login frames, which no rig uses. The client sends the password as
        /// UTF-8; the station answers one byte, 1 when the password matches, and else closes.
        /// </summary>
        public const int LOGIN_DESIGNATOR = 0;
        const int LOGIN_TIMEOUT_MSEC = 5000;
        TcpClient m_client;
        Stream m_stream;
        readonly Dictionary<RigDesignator, Action<byte[]>> m_callbacks = new Dictionary<RigDesignator, Action<byte[]>>();

        public bool PasswordVerified { get; private set; }

        /// <summary>
        /// Connects and logs in; returns PasswordVerified. Throws when the station cannot be reached.
        /// </summary>
        public bool Connect(string address, int port, string password)
        {
            m_client = new TcpClient();
            m_client.Connect(address, port);
            m_stream = m_client.GetStream();
            byte[] pw = Encoding.UTF8.GetBytes(password);
            byte[] b = new byte[6 + pw.Length];
            b[2] = (byte)pw.Length;
            b[3] = (byte)(pw.Length >> 8);
            pw.CopyTo(b, 6);
            Send(b);
            m_client.ReceiveTimeout = LOGIN_TIMEOUT_MSEC;
            int rd;
            byte[] reply = ReadFrame(out rd);
            m_client.ReceiveTimeout = 0;
            PasswordVerified = reply != null && rd == LOGIN_DESIGNATOR && reply.Length == 3 && reply[2] == 1;
            if (!PasswordVerified)
            {
                Close();
                return false;
            }
            new System.Threading.Thread(ReadLoop) { IsBackground = true }.Start();
            return true;
        }

        /// <summary>
        /// A later callback for the same designator replaces the earlier one.
        /// </summary>
        public void SetCb(RigDesignator rd, Action<byte[]> cb)
        {
            lock (m_callbacks)
            {
                m_callbacks[rd] = cb;
            }
        }

        /// <summary>
        /// Writes a whole frame; false when not connected or the write fails.
        /// </summary>
        public bool Send(byte[] frame)
        {
            try
            {
                lock (this)
                {
                    m_stream.Write(frame, 0, frame.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the frame from its sequence field on, or null when the connection ends.
        /// </summary>
        byte[] ReadFrame(out int rd)
        {
            rd = -1;
            byte[] h = new byte[6];
            if (!ReadAll(h, 0, 6))
                return null;
            rd = h[0] | (h[1] << 8);
            int len = h[2] | (h[3] << 8);
            byte[] b = new byte[2 + len];
            b[0] = h[4];
            b[1] = h[5];
            return ReadAll(b, 2, len) ? b : null;
        }

        bool ReadAll(byte[] b, int offset, int count)
        {
            try
            {
                while (count > 0)
                {
                    int n = m_stream.Read(b, offset, count);
                    if (n <= 0)
                        return false;
                    offset += n;
                    count -= n;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        void ReadLoop()
        {
            int rd;
            byte[] b;
            while ((b = ReadFrame(out rd)) != null)
            {
                Action<byte[]> cb;
                lock (m_callbacks)
                {
                    m_callbacks.TryGetValue((RigDesignator)rd, out cb);
                }
                if (cb != null)
                    cb(b);
            }
            PasswordVerified = false;
        }

        public void Close()
        {
            PasswordVerified = false;
            if (m_client != null)
                m_client.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
