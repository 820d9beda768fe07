using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using AudioHelper;
using WlRigDesignator;

namespace ControlSiteForms
{
    /// <summary>
    /// The control site's main window: the station's address, port and password, the front panels
    /// found on USB and each panel slot's status. Connect logs in and runs one FrontPanelRC1101 per
    /// panel, panel n with designator FrontPanel1 + n - 1, and then offers the logging program's side
    /// the panels as radios (RigManager) and the RPC channel on Communications1 (RpcChannel), both
    /// over the same socket. Closing the window stops the panels and saves the settings.
    /// </summary>
    class MainForm : Form
    {
        /// <summary>
        /// Where a panel's rig window last stood, so that it opens there again.
        /// </summary>
        public class WindowTopLeft
        {
            public Point? TopLeft;
        }

        /// <summary>
        /// A line of the panel list: a panel found on USB and its slot's status.
        /// </summary>
        public class FpListItem
        {
            /// <summary>
            /// Starts every serial number a FrontPanelRC1101 reports, and so every saved radio choice.
            /// </summary>
            public const string Prefix = "RC1101-";
            public RadioPanelUsb.FT232H Panel;
            public WindowTopLeft WindowTopLeft = new WindowTopLeft();
            public string Status = "";
            public string AfGain = "";
            public string Slot = "";

            public override string ToString()
            {
                return Prefix + Panel.GetUsbSerialNumber() + "   " + Status + "   " + AfGain + "   " + Slot;
            }
        }

        const int DEFAULT_PORT = 4570;
        internal TextBox textBoxAddress = new TextBox { Location = new Point(80, 10), Width = 150 };
        internal TextBox textBoxPort = new TextBox { Location = new Point(80, 40), Width = 60 };
        internal TextBox textBoxPassword = new TextBox { Location = new Point(80, 70), Width = 150, UseSystemPasswordChar = true };
        internal Button buttonConnect = new Button { Location = new Point(250, 68), Text = "Connect" };
        internal Label labelStatus = new Label { Location = new Point(10, 100), Width = 400 };
        internal ListBox listBoxPanels = new ListBox { Location = new Point(10, 125), Size = new Size(410, 120) };
        WriteLogRigSocket m_socket;
        Dictionary<int, IFrontPanelInterface> m_fpms = new Dictionary<int, IFrontPanelInterface>();
        internal Dictionary<int, AFgainConsolidator> m_afGains = new Dictionary<int, AFgainConsolidator>();
        Dictionary<int, int> m_flags = new Dictionary<int, int>();
        internal ControlSiteRigManager RigManager;
        internal WlRpcChannel RpcChannel;

        public WriteLogRigSocket Client
        {
            get { return m_socket; }
        }

        /// <summary>
        /// Arguments address=... and port=... fill in the station; the loopback is the default.
        /// </summary>
        public MainForm(string[] args)
        {
            var settings = args.Select(a => a.Split(new[] { '=' }, 2)).Where(a => a.Length == 2).ToDictionary(a => a[0], a => a[1]);
            string v;
            textBoxAddress.Text = settings.TryGetValue("address", out v) ? v : IPAddress.Loopback.ToString();
            textBoxPort.Text = settings.TryGetValue("port", out v) ? v : DEFAULT_PORT.ToString();
            Text = "Control site";
            ClientSize = new Size(430, 255);
            Controls.Add(new Label { Text = "Station", Location = new Point(10, 13), Width = 65 });
            Controls.Add(new Label { Text = "Port", Location = new Point(10, 43), Width = 65 });
            Controls.Add(new Label { Text = "Password", Location = new Point(10, 73), Width = 65 });
            Controls.AddRange(new Control[] { textBoxAddress, textBoxPort, textBoxPassword, buttonConnect, labelStatus, listBoxPanels });
            AcceptButton = buttonConnect;
            buttonConnect.Click += (s, e) => Connect();
            foreach (var p in RadioPanelUsb.FT232H.FindPanels())
                listBoxPanels.Items.Add(new FpListItem { Panel = p });
            labelStatus.Text = listBoxPanels.Items.Count + " front panels found";
        }

        /// <summary>
        /// Logs in and runs the panels; a wrong password or an unreachable station is reported in
        /// the status line and leaves the window ready to try again.
        /// </summary>
        internal void Connect()
        {
            var socket = new WriteLogRigSocket();
            try
            {
                if (!socket.Connect(textBoxAddress.Text, int.Parse(textBoxPort.Text), textBoxPassword.Text))
                {
                    labelStatus.Text = "Password rejected";
                    return;
                }
            }
            catch (Exception e)
            {
                labelStatus.Text = "Cannot connect: " + e.Message;
                return;
            }
            m_socket = socket;
            buttonConnect.Enabled = false;
            labelStatus.Text = "Connected";
            for (int i = 0; i < listBoxPanels.Items.Count; i++)
            {
                int slot = i;
                int idx = i + 1;
                var item = (FpListItem)listBoxPanels.Items[i];
                m_afGains[idx] = new AFgainConsolidator();
                m_flags[idx] = 0;
                var fp = new FrontPanelRC1101(this, item.WindowTopLeft)
                {
                    FrontPanel = item.Panel,
                    RemoteHost = socket,
                    RigDesignator = (RigDesignator)((int)RigDesignator.FrontPanel1 + i),
                    updateSlotStatusDisplay = (status, error, flags) => ShowSlot(slot, () =>
                    {
                        m_flags[idx] = flags;
                        item.Status = status.Length == 0 ? "in control" : status;
                    }),
                    updateAfGain = (count, center) => ShowSlot(slot, () =>
                    {
                        m_afGains[idx].UpdateGain(count, center);
                        item.AfGain = "AF gain " + m_afGains[idx].Gain;
                    }),
                };
                m_fpms[idx] = fp;
                item.Status = "waiting for the station";
                listBoxPanels.Items[i] = item;
                fp.Run();
            }
            RigManager = new ControlSiteRigManager(socket, m_fpms, m_afGains, m_flags, (local, remote) =>
                ShowSlot(remote, () => ((FpListItem)listBoxPanels.Items[remote]).Slot = "slot " + local));
            RpcChannel = new WlRpcChannel(socket, RigDesignator.Communications1, (split, ifMono) =>
            {
                foreach (var afg in m_afGains.Values)
                    afg.SetMono(ifMono);
                BeginInvoke((Action)(() => labelStatus.Text = "Headphones " + (split ? "split" : "joined") + (ifMono != 0 ? ", mono" : "")));
            });
        }

        /// <summary>
        /// Changes a slot's line on the UI thread; the panels report from their own threads.
        /// </summary>
        void ShowSlot(int slot, Action change)
        {
            BeginInvoke((Action)(() =>
            {
                change();
                listBoxPanels.Items[slot] = listBoxPanels.Items[slot];
            }));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (var fp in m_fpms.Values)
                fp.Stop();
            if (m_socket != null)
                m_socket.Close();
            Properties.Settings.Default.Save();
            base.OnFormClosing(e);
        }
    }
}
