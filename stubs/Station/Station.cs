// Stand-in for the remote station: checks the control site's password, gives its front panels control, prints every frame it gets and sends what its console is told to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ControlSiteForms;
using ControlSiteRig;
using WlRigDesignator;

namespace Station
{
    /// <summary>
    /// Frames have the control site's six-byte header (designator, payload length, sequence,
    /// little-endian). Designator 0 is the login, Communications1 the RPC channel, the designators
    /// from FrontPanel1 on are front panels and those between are rigs. Payload layouts are written
    /// as letters: b byte, w 16 bits, i 32 bits, a ASCII, l Latin-1, t UTF-16 to the end, L UTF-16
    /// after a 16-bit byte count; * repeats the letter before it.
    /// </summary>
    public class Station
    {
        static readonly Dictionary<ToWriteLog, string> s_toLayouts = new Dictionary<ToWriteLog, string>
        {
            { ToWriteLog.REQUEST_INIT_CONTROLS, "bb" }, { ToWriteLog.ENCODER_TRELLIS_CHANGE, "wbi*" }, { ToWriteLog.ON_IDLE, "" },
            { ToWriteLog.REQUEST_RIG_COMMAND, "ia" }, { ToWriteLog.CONFIG_DRIVER, "t" }, { ToWriteLog.LCD_IMAGE_VERSION, "i" },
        };
        static readonly Dictionary<FromWriteLog, string> s_fromLayouts = new Dictionary<FromWriteLog, string>
        {
            { FromWriteLog.CONTINUE_UPDATING, "i" }, { FromWriteLog.REQUEST_INIT_CONTROLS_FAILED, "" }, { FromWriteLog.SLOT_INIT_FLAG_RETURN_ONLY, "i" },
            { FromWriteLog.INITIALIZE_ENCODER, "bi" }, { FromWriteLog.PRESS_BUTTON, "bb" }, { FromWriteLog.SET_STRING, "ba" },
            { FromWriteLog.SET_TRELLIS_GROUP, "bwww" }, { FromWriteLog.SET_ENCODER_MAP, "bwwwwwii" }, { FromWriteLog.SET_DISPLAY_OBJECTS, "w*" },
            { FromWriteLog.SET_RIG_TYPE, "t" }, { FromWriteLog.RIG_COMMAND_RESULTS, "il" }, { FromWriteLog.RESET_DISPLAY_DEFAULTS, "L" },
            { FromWriteLog.SET_ENCODER_SWITCH_STATE, "b" },
        };
        static readonly Dictionary<WriteLogRig.RigMessage, string> s_rigLayouts = new Dictionary<WriteLogRig.RigMessage, string>
        {
            { WriteLogRig.RigMessage.OPEN, "it" }, { WriteLogRig.RigMessage.CLOSE, "" }, { WriteLogRig.RigMessage.SET_MONO, "b" },
        };
        static readonly Encoding s_latin1 = Encoding.GetEncoding(28591);

        readonly TcpListener m_listener;
        readonly string m_password;
        readonly IPEndPoint m_panels;
        readonly TextWriter m_out;
        /// <summary>
        /// The flags a control request is answered with.
        /// </summary>
        public int Flags;
        Stream m_client;
        ushort m_sequence;

        public Station(IPAddress address, int port, string password, int panelPort, TextWriter output)
        {
            m_listener = new TcpListener(address, port);
            m_password = password;
            m_panels = new IPEndPoint(IPAddress.Loopback, panelPort);
            m_out = TextWriter.Synchronized(output);
        }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public void Start()
        {
            m_listener.Start();
            new Thread(() =>
            {
                for (; ; )
                {
                    var c = m_listener.AcceptTcpClient();
                    new Thread(() => Serve(c.GetStream())) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static byte[] Read(Stream s, int count)
        {
            byte[] b = new byte[count];
            for (int n, got = 0; got < count; got += n)
                if ((n = s.Read(b, got, count - got)) <= 0)
                    return null;
            return b;
        }

        void Serve(Stream s)
        {
            byte[] h;
            try
            {
                while ((h = Read(s, 6)) != null)
                {
                    int rd = h[0] | (h[1] << 8);
                    int seq = h[4] | (h[5] << 8);
                    byte[] p = Read(s, h[2] | (h[3] << 8));
                    if (p == null)
                        break;
                    if (rd == WriteLogRigSocket.LOGIN_DESIGNATOR)
                    {
                        bool ok = Encoding.UTF8.GetString(p) == m_password;
                        m_out.WriteLine(ok ? "login accepted" : "login refused: wrong password");
                        Write(s, 0, 0, new byte[] { (byte)(ok ? 1 : 0) });
                        if (!ok)
                            break;
                        m_client = s;
                        continue;
                    }
                    m_out.WriteLine("rd={0} seq={1} {2}", rd, seq, Describe(rd, p));
                    if (rd >= (int)RigDesignator.FrontPanel1 && p.Length > 0 && p[0] == (byte)ToWriteLog.REQUEST_INIT_CONTROLS)
                        Write(s, rd, m_sequence++, Encode((int)FromWriteLog.CONTINUE_UPDATING, "i", new[] { Flags.ToString() }));
                }
            }
            catch (IOException)
            {
            }
            m_out.WriteLine("connection closed");
            s.Close();
        }

        static string Describe(int rd, byte[] p)
        {
            string layout;
            if (rd >= (int)RigDesignator.FrontPanel1 && p.Length >= 2 && s_toLayouts.TryGetValue((ToWriteLog)p[0], out layout))
                return (ToWriteLog)p[0] + Decode(p, layout);
            if (rd > (int)RigDesignator.Communications1 && rd < (int)RigDesignator.FrontPanel1 && p.Length >= 2 && s_rigLayouts.TryGetValue((WriteLogRig.RigMessage)p[0], out layout))
                return "rig " + (WriteLogRig.RigMessage)p[0] + Decode(p, layout);
            return (rd == (int)RigDesignator.Communications1 ? "rpc" : "unknown") + string.Concat(p.Select(x => " " + x.ToString("X2")));
        }

        static string Decode(byte[] p, string layout)
        {
            var sb = new StringBuilder();
            int pos = 2;
            for (int i = 0; i < layout.Length && pos < p.Length; i++)
            {
                char c = layout[i];
                if (c == '*')
                {
                    i -= 2;
                    continue;
                }
                if ("altL".IndexOf(c) >= 0)
                {
                    int start = c == 'L' ? pos + 2 : pos;
                    Encoding e = c == 'a' ? Encoding.ASCII : c == 'l' ? s_latin1 : Encoding.Unicode;
                    sb.Append(" \"" + Regex.Escape(e.GetString(p, start, p.Length - start)) + "\"");
                    break;
                }
                int n = c == 'b' ? 1 : c == 'w' ? 2 : 4;
                long v = 0;
                for (int k = 0; k < n && pos < p.Length; k++)
                    v |= (long)p[pos++] << (8 * k);
                sb.Append(" " + v);
            }
            return sb.ToString();
        }

        static byte[] Encode(int code, string layout, string[] args)
        {
            var b = new List<byte> { (byte)code, 0 };
            int a = 0;
            for (int i = 0; i < layout.Length && a < args.Length; i++)
            {
                char c = layout[i];
                if (c == '*')
                {
                    i -= 2;
                    continue;
                }
                if ("altL".IndexOf(c) >= 0)
                {
                    string s = Regex.Unescape(string.Join(" ", args.Skip(a)));
                    a = args.Length;
                    byte[] t = (c == 'a' ? Encoding.ASCII : c == 'l' ? s_latin1 : Encoding.Unicode).GetBytes(s);
                    if (c == 'L')
                        b.AddRange(new[] { (byte)t.Length, (byte)(t.Length >> 8) });
                    b.AddRange(t);
                    continue;
                }
                string arg = args[a++];
                long v = arg.StartsWith("0x") ? Convert.ToInt64(arg.Substring(2), 16) : long.Parse(arg);
                for (int k = 0; k < (c == 'b' ? 1 : c == 'w' ? 2 : 4); k++)
                    b.Add((byte)(v >> (8 * k)));
            }
            return b.ToArray();
        }

        void Write(Stream s, int rd, int seq, byte[] payload)
        {
            byte[] f = new byte[6 + payload.Length];
            f[0] = (byte)rd;
            f[1] = (byte)(rd >> 8);
            f[2] = (byte)payload.Length;
            f[3] = (byte)(payload.Length >> 8);
            f[4] = (byte)seq;
            f[5] = (byte)(seq >> 8);
            payload.CopyTo(f, 6);
            lock (this)
                s.Write(f, 0, f.Length);
        }

        /// <summary>
        /// "DESIGNATOR MESSAGE ARGS" sends a FromWriteLog or rig message, "raw DESIGNATOR SEQUENCE
        /// HEX..." any payload, and "panel N enc|btn|sw WHICH [STEPS]" moves a simulated panel's
        /// control. Text arguments take escapes such as \xB0.
        /// </summary>
        public void Command(string line)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                FromWriteLog m;
                WriteLogRig.RigMessage r;
                byte[] payload;
                int seq = -1;
                if (w.Length == 0)
                    return;
                if (w[0] == "panel")
                {
                    byte[] d = Encoding.ASCII.GetBytes(string.Join(" ", w.Skip(1)));
                    using (var u = new UdpClient())
                        u.Send(d, d.Length, m_panels);
                    return;
                }
                if (w[0] == "raw")
                {
                    w = w.Skip(1).ToArray();
                    seq = int.Parse(w[1]);
                    payload = w.Skip(2).Select(x => Convert.ToByte(x, 16)).ToArray();
                }
                else if (Enum.TryParse(w[1], out m) && s_fromLayouts.ContainsKey(m))
                    payload = Encode((int)m, s_fromLayouts[m], w.Skip(2).ToArray());
                else if (Enum.TryParse(w[1], out r))
                    payload = Encode((int)r, s_rigLayouts[r], w.Skip(2).ToArray());
                else
                    throw new ArgumentException("unknown message " + w[1]);
                if (m_client == null)
                    throw new InvalidOperationException("no control site logged in");
                Write(m_client, int.Parse(w[0]), seq < 0 ? m_sequence++ : seq, payload);
            }
            catch (Exception e)
            {
                m_out.WriteLine("? " + e.Message);
            }
        }

        /// <summary>
        /// Settings: address= (default the loopback), port= (4570), password= (empty) and
        /// panels= (4571, the simulated panels' UDP port). Then each console line is a Command.
        /// </summary>
        static void Main(string[] args)
        {
            var settings = args.Select(a => a.Split(new[] { '=' }, 2)).Where(a => a.Length == 2).ToDictionary(a => a[0], a => a[1]);
            string v;
            var station = new Station(settings.TryGetValue("address", out v) ? IPAddress.Parse(v) : IPAddress.Loopback,
                int.Parse(settings.TryGetValue("port", out v) ? v : "4570"),
                settings.TryGetValue("password", out v) ? v : "",
                int.Parse(settings.TryGetValue("panels", out v) ? v : "4571"), Console.Out);
            station.Start();
            Console.WriteLine("station listening on port " + station.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
                station.Command(line);
        }
    }
}
