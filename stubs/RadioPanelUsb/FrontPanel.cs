// Stand-in for the USB radio front panel driver: simulated panels whose controls are moved from outside and which record what is drawn on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RadioPanelUsb
{
    public class DisplayObject
    {
        public const ushort AUDIO_GAIN_OBJECT = 4;
        public ushort objType;
        public ushort objIndex;
        public ushort value;
    }

    /// <summary>
    /// One simulated panel: seven encoders counted from their centers, sixteen trellis buttons and
    /// eight encoder switches. Everything the host sets is appended to Drawn and printed.
    /// </summary>
    public class FrontPanel
    {
        public readonly List<string> Drawn = new List<string>();
        readonly short[] m_counts = new short[7];
        ushort m_trellis;
        byte m_encoderSwitches;
        string m_id = "";
        int m_imageVersion;

        protected virtual string Name { get { return "panel"; } }

        void Draw(string what)
        {
            lock (Drawn)
            {
                Drawn.Add(what);
            }
            Console.WriteLine(Name + ": " + what);
        }

        public void MoveEncoder(int which, int steps)
        {
            lock (m_counts) m_counts[which] += (short)steps;
        }

        public void ToggleTrellisButton(int which)
        {
            lock (m_counts) m_trellis ^= (ushort)(1 << which);
        }

        public void ToggleEncoderSwitch(int which)
        {
            lock (m_counts) m_encoderSwitches ^= (byte)(1 << which);
        }

        /// <summary>
        /// Takes about as long as a read over USB, so a polling loop does not spin.
        /// </summary>
        public bool GetInputState(short[] encoders, ref ushort mask, ref ushort trellis, ref byte encoderSwitches)
        {
            Thread.Sleep(20);
            lock (m_counts)
            {
                Array.Copy(m_counts, encoders, Math.Min(encoders.Length, m_counts.Length));
                trellis = m_trellis;
                encoderSwitches = m_encoderSwitches;
            }
            return true;
        }

        public bool SetEncoderCenter(uint which, uint center)
        {
            lock (m_counts) m_counts[which] = 0;
            Draw("encoder " + which + " center " + center);
            return true;
        }

        public bool PressTrellisButton(byte which, byte set)
        {
            lock (m_counts) m_trellis = (ushort)(set != 0 ? m_trellis | (1 << which) : m_trellis & ~(1 << which));
            Draw("button " + which + (set != 0 ? " on" : " off"));
            return true;
        }

        public bool SetEncoderSwitchState(byte mask)
        {
            lock (m_counts) m_encoderSwitches = mask;
            Draw("encoder switches " + mask);
            return true;
        }

        public void SetTrellisBrightness(byte brightness)
        {
            Draw("brightness " + brightness);
        }

        public string GetIdString()
        {
            return m_id;
        }

        public void SetIdString(string id)
        {
            m_id = id;
            Draw("id " + id);
        }

        public bool SetDisplayObjects(DisplayObject[] toDisplay)
        {
            foreach (var o in toDisplay)
                Draw("object " + o.objType + "/" + o.objIndex + " = " + o.value);
            return true;
        }

        public bool SetStringObject(byte which, string displayString)
        {
            Draw("string " + which + " \"" + displayString + "\"");
            return true;
        }

        public bool SetTrellisGroup(byte which, ushort mask, ushort displayObjType, ushort objIndex)
        {
            Draw("trellis group " + which + " mask " + mask + " object " + displayObjType + "/" + objIndex);
            return true;
        }

        public bool SetEncoderMap(byte which, ushort lowType, ushort lowIndex, ushort highType, ushort highIndex, short mult, int lowLimit, int highLimit)
        {
            Draw("encoder " + which + " map " + lowType + "/" + lowIndex + " " + highType + "/" + highIndex + " x" + mult + " " + lowLimit + ".." + highLimit);
            return true;
        }

        public void SetLcdImageFileName(string fileName, ref string result)
        {
            result = File.Exists(fileName) ? "ok" : "no such file";
            if (result == "ok")
                ++m_imageVersion;
            Draw("image " + fileName + " " + result);
        }

        public bool ResetDisplayDefaults()
        {
            Draw("display defaults");
            return true;
        }

        public void GetLcdImageVersion(ref int version)
        {
            version = m_imageVersion;
        }
    }

    /// <summary>
    /// The panels found on USB. FindPanels gives SIM_PANELS panels (default 2), and a UDP port on
    /// the loopback, SIM_PANEL_PORT (default 4571), takes lines such as "1 enc 0 5", "1 btn 3" or
    /// "2 sw 1" that turn an encoder, toggle a trellis button or an encoder switch of panel 1 or 2.
    /// </summary>
    public class FT232H : FrontPanel
    {
        static FT232H[] s_panels;
        readonly string m_serial;

        FT232H(string serial)
        {
            m_serial = serial;
        }

        protected override string Name { get { return m_serial; } }

        public string GetUsbSerialNumber()
        {
            return m_serial;
        }

        public static FT232H[] FindPanels()
        {
            if (s_panels == null)
            {
                int count = int.Parse(Environment.GetEnvironmentVariable("SIM_PANELS") ?? "2");
                s_panels = new FT232H[count];
                for (int i = 0; i < count; i++)
                    s_panels[i] = new FT232H("SIM" + (i + 1).ToString("0000"));
                var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(Environment.GetEnvironmentVariable("SIM_PANEL_PORT") ?? "4571")));
                new Thread(() => Listen(udp)) { IsBackground = true }.Start();
            }
            return s_panels;
        }

        static void Listen(UdpClient udp)
        {
            for (; ; )
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                string[] w = Encoding.ASCII.GetString(udp.Receive(ref from)).Split(' ');
                try
                {
                    var p = s_panels[int.Parse(w[0]) - 1];
                    int which = int.Parse(w[2]);
                    if (w[1] == "enc")
                        p.MoveEncoder(which, int.Parse(w[3]));
                    else if (w[1] == "btn")
                        p.ToggleTrellisButton(which);
                    else if (w[1] == "sw")
                        p.ToggleEncoderSwitch(which);
                }
                catch (Exception e)
                {
                    Console.WriteLine("panel input ignored: " + e.Message);
                }
            }
        }
    }
}
