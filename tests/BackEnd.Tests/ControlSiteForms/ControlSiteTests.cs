using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ControlSiteForms;
using WlRigDesignator;
using Xunit;

namespace BackEnd.Tests
{
    public class ControlSiteTests
    {
        const string Password = "pw";
        readonly StringWriter m_output = new StringWriter();
        readonly Station.Station m_station;

        public ControlSiteTests()
        {
            Environment.SetEnvironmentVariable("SIM_PANEL_PORT", "0");
            m_station = new Station.Station(IPAddress.Loopback, 0, Password, 0, m_output);
            m_station.Start();
        }

        static void WaitFor(Func<bool> done, string what)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), what);
        }

        void WaitForStation(string pattern)
        {
            WaitFor(() => Regex.IsMatch(m_output.ToString(), pattern, RegexOptions.Multiline), "station printed " + pattern + "\n" + m_output);
        }

        WriteLogRigSocket Connect()
        {
            var s = new WriteLogRigSocket();
            Assert.True(s.Connect(IPAddress.Loopback.ToString(), m_station.Port, Password));
            return s;
        }

        MainForm StartMainForm()
        {
            var form = new MainForm(new[] { "address=" + IPAddress.Loopback, "port=" + m_station.Port });
            form.Show();
            form.textBoxPassword.Text = "wrong";
            form.Connect();
            Assert.Equal("Password rejected", form.labelStatus.Text);
            form.textBoxPassword.Text = Password;
            form.Connect();
            Assert.Equal("Connected", form.labelStatus.Text);
            WaitFor(() => form.listBoxPanels.Items.Cast<MainForm.FpListItem>().All(i => i.Status == "in control"), "every slot in control");
            return form;
        }

        [Fact]
        public void MainWindowConnectsAndRunsEveryPanel()
        {
            var form = StartMainForm();
            try
            {
                Assert.Equal(2, form.listBoxPanels.Items.Count);
                WaitForStation(@"^rd=129 seq=0 REQUEST_INIT_CONTROLS 1 1");
                WaitForStation(@"^rd=130 seq=0 REQUEST_INIT_CONTROLS 1 1");
                var panel = ((MainForm.FpListItem)form.listBoxPanels.Items[1]).Panel;
                panel.MoveEncoder(2, -5);
                WaitForStation(@"^rd=130 seq=\d+ ENCODER_TRELLIS_CHANGE \d+ \d+ \d+ \d+ 4294967291\r?$");
                m_station.Command("130 SET_STRING 1 CQ TEST");
                WaitFor(() => panel.Drawn.Contains("string 1 \"CQ TEST\""), "the panel shows the string");
            }
            finally
            {
                form.Close();
            }
        }

        class Recorder : IFrontPanelControls
        {
            public List<string> Calls = new List<string>();
            void Add(string s) { Calls.Add(s); }
            public void ContinueUpdating() { Add("continue"); }
            public bool PreSetEncoderCenter(uint which, uint f) { Add("preset " + which + " " + f); return true; }
            public bool SetEncoderCenter(uint which, uint f) { Add("center " + which + " " + f); return true; }
            public bool PressTrellisButton(byte which, byte set) { Add("press " + which + " " + set); return true; }
            public bool SetStringObject(byte which, string s) { Add("string " + which + " " + s); return true; }
            public bool SetTrellisGroup(byte which, ushort mask, ushort t, ushort i) { Add("group " + which + " " + mask + " " + t + " " + i); return true; }
            public bool SetEncoderMap(byte which, ushort lt, ushort li, ushort ht, ushort hi, short mult, int low, int high) { Add("map " + which + " " + lt + " " + li + " " + ht + " " + hi + " " + mult + " " + low + " " + high); return true; }
            public bool SetDisplayObjects(RadioPanelUsb.DisplayObject[] o) { Add("objects " + string.Join(",", o.Select(x => x.objType + "/" + x.objIndex + "=" + x.value))); return true; }
            public void SetRigType(string s) { Add("rig " + s); }
            public void RigCommandResult(uint data, byte[] res) { Add("result " + data + " " + Encoding.ASCII.GetString(res)); }
            public bool ResetDisplayDefaults(string fn) { Add("reset " + (fn ?? "null")); return true; }
            public bool SetEncoderSwitchState(byte mask) { Add("switches " + mask); return true; }
        }

        static byte[] Reply(FromWriteLog code, params byte[] fields)
        {
            return new byte[] { 9, 0, (byte)code, 0 }.Concat(fields).ToArray();
        }

        [Fact]
        public void FpHelperFramesAndDecodesStationMessages()
        {
            var fph = new FpHelper { m_remoteHost = Connect(), m_rigNumber = RigDesignator.FrontPanel1 };
            fph.SendControlsChanged(new uint[] { 1400000, 7 }, 0x0102, 3);
            fph.SendRigCommand(5, Encoding.ASCII.GetBytes("FA;"));
            fph.SetDriverParameters("SOFTWIN");
            WaitForStation(@"^rd=129 seq=0 ENCODER_TRELLIS_CHANGE 258 3 1400000 7\r?$");
            WaitForStation(@"^rd=129 seq=1 REQUEST_RIG_COMMAND 5 ""FA;""");
            WaitForStation(@"^rd=129 seq=2 CONFIG_DRIVER ""SOFTWIN""");

            var r = new Recorder();
            var done = new List<string>();
            FpHelper.ReceivedUpdateResponse doNow = (ok, flags) => done.Add(ok + " " + flags);
            Func<byte[], FpHelper.ExecuteFrontPanelCommand> process = b => fph.ProcessFromWriteLog(b, r, doNow);
            Action<byte[]> run = b => process(b).Invoke();

            Assert.Null(process(new byte[] { 9, 0, (byte)FromWriteLog.CONTINUE_UPDATING }));
            Assert.Null(process(Reply(0)));
            Assert.Null(process(Reply(FromWriteLog.ENUM_BOUND)));
            Assert.Null(process(new byte[] { 9, 0, (byte)FromWriteLog.SET_RIG_TYPE, 1, 0x4b, 0 }));
            Assert.Null(process(Reply(FromWriteLog.RIG_COMMAND_RESULTS, 1, 0, 0, 0)));
            Assert.Null(process(Reply(FromWriteLog.REQUEST_INIT_CONTROLS_FAILED)));
            run(Reply(FromWriteLog.CONTINUE_UPDATING, 1, 0, 0, 0x80));
            run(Reply(FromWriteLog.INITIALIZE_ENCODER, 1, 0x10, 0x27, 0, 0));
            run(Reply(FromWriteLog.SET_DISPLAY_OBJECTS, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0));
            run(Reply(FromWriteLog.SET_ENCODER_MAP, 2, 4, 0, 1, 0, 5, 0, 6, 0, 0xff, 0xff, 0xf6, 0xff, 0xff, 0xff, 10, 0, 0, 0));
            run(Reply(FromWriteLog.SET_RIG_TYPE, 0x4b, 0, 0x33, 0));
            run(Reply(FromWriteLog.RIG_COMMAND_RESULTS, 7, 0, 0, 0, 0x44, 0x53));
            run(Reply(FromWriteLog.RESET_DISPLAY_DEFAULTS, 4, 0, 0x41, 0));
            Assert.Equal(new[] { "False 0", "True " + unchecked((int)0x80000001) }, done);
            Assert.Equal(new[] { "continue", "preset 1 10000", "center 1 10000", "objects 1/2=3,4/5=6", "map 2 4 1 5 6 -1 -10 10",
                "rig K3", "result 7 DS", "reset null" }, r.Calls);
        }
    }
}
