/*
 * Tests the control-site windows, rig windows, front-panel loops, rig manager, RPC channel and
 * message framing against a real in-process Station on loopback. xUnit builds a new instance for
 * each test, so each test gets its own Station and output writer. Clients such as MainForm, the K2
 * and K3 windows, FpHelper and the panels connect with the shared password. The tests then drive
 * the UI or inject station commands and poll the station's printed lines, which have the form
 * "rd=<designator> seq=<n> <message>". WaitFor pumps WinForms messages while it polls, so controls
 * on the test thread keep updating during the wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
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
        /// <summary>
        /// The Station and every client in a test use this password; StartMainForm first sends a
        /// different one to check rejection.
        /// </summary>
        const string Password = "pw";
        /// <summary>
        /// The Station writes here from its own threads while the test thread reads snapshots,
        /// hence the locking subclass below.
        /// </summary>
        readonly Output m_output = new Output();
        readonly Station.Station m_station;

        /// <summary>
        /// Locks each WriteLine and each ToString on the same object, so a snapshot never sees a
        /// line half written.
        /// </summary>
        class Output : StringWriter
        {
            public override void WriteLine(string s) { lock (this) base.WriteLine(s); }
            public override string ToString() { lock (this) return base.ToString(); }
        }

        public ControlSiteTests()
        {
            Environment.SetEnvironmentVariable("SIM_PANEL_PORT", "0");
            // Port 0 lets the OS pick a free port; tests read the chosen one back from
            // m_station.Port.
            m_station = new Station.Station(IPAddress.Loopback, 0, Password, 0, m_output);
            m_station.Start();
        }

        /// <summary>
        /// Polls up to 500 times with 10 ms sleeps, about five seconds in all, and pumps the
        /// message queue each time so forms on this thread can process input and timers. The final
        /// check runs after the loop, so a condition that is true on the last try still passes, and
        /// the assert message reports what was awaited.
        /// </summary>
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
            // Multiline makes ^ match at the start of any printed line, not just the first. On
            // failure the message includes the whole station output.
            WaitFor(() => Regex.IsMatch(m_output.ToString(), pattern, RegexOptions.Multiline), "station printed " + pattern + "\n" + m_output);
        }

        /// <summary>
        /// Opens a raw rig socket to the test station and fails the test at once if the password
        /// exchange does not succeed.
        /// </summary>
        WriteLogRigSocket Connect()
        {
            var s = new WriteLogRigSocket();
            Assert.True(s.Connect(IPAddress.Loopback.ToString(), m_station.Port, Password));
            return s;
        }

        /// <summary>
        /// Starts the main window connected to the test station and returns it only once every
        /// panel reports "in control" and the loops have had time to send their first state.
        /// </summary>
        MainForm StartMainForm()
        {
            var form = new MainForm(new[] { "address=" + IPAddress.Loopback, "port=" + m_station.Port });
            form.Show();
            // A wrong password must leave the status at "Password rejected" before the real
            // password is tried on the same form.
            form.textBoxPassword.Text = "wrong";
            form.Connect();
            Assert.Equal("Password rejected", form.labelStatus.Text);
            form.textBoxPassword.Text = Password;
            form.Connect();
            Assert.Equal("Connected", form.labelStatus.Text);
            WaitFor(() => form.listBoxPanels.Items.Cast<MainForm.FpListItem>().All(i => i.Status == "in control"), "every slot in control");
            // The loop sends nothing until it has run the queued ContinueUpdating.
            var settled = DateTime.Now.AddMilliseconds(300);
            // A fixed 300 ms pause, run through WaitFor so messages keep being pumped while the
            // panel loops run their first pass.
            WaitFor(() => DateTime.Now > settled, "the panel loops run");
            return form;
        }

        /// <summary>
        /// End to end: two panels register as rd 129 and 130, send their initial state, report an
        /// encoder move, and draw a string the station sends.
        /// </summary>
        [Fact]
        public void MainWindowConnectsAndRunsEveryPanel()
        {
            var form = StartMainForm();
            try
            {
                // The simulated hardware exposes two panels, one list entry each.
                Assert.Equal(2, form.listBoxPanels.Items.Count);
                WaitForStation(@"^rd=129 seq=0 REQUEST_INIT_CONTROLS 1 1");
                WaitForStation(@"^rd=130 seq=0 REQUEST_INIT_CONTROLS 1 1");
                // Each loop's first pass runs ContinueUpdating and sends the panel's full state.
                WaitForStation(@"^rd=129 seq=1 ENCODER_TRELLIS_CHANGE 0 0 0 0 0 0 0 0 0\r?$");
                WaitForStation(@"^rd=130 seq=1 ENCODER_TRELLIS_CHANGE 0 0 0 0 0 0 0 0 0\r?$");
                var panel = ((MainForm.FpListItem)form.listBoxPanels.Items[1]).Panel;
                // -5 is sent as an unsigned 32-bit value: 4294967296 - 5 = 4294967291, the value
                // the next pattern expects.
                panel.MoveEncoder(2, -5);
                WaitForStation(@"^rd=130 seq=\d+ ENCODER_TRELLIS_CHANGE \d+ \d+ \d+ \d+ 4294967291\r?$");
                // Station commands start with the target designator, here the second panel.
                m_station.Command("130 SET_STRING 1 CQ TEST");
                WaitFor(() => panel.Drawn.Contains("string 1 \"CQ TEST\""), "the panel shows the string");
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Fake IFrontPanelControls that records each call as a text line and reports success, so
        /// decoded station messages can be compared as a list of strings.
        /// </summary>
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

        /// <summary>
        /// Searches child controls recursively by name; Single throws if the name is missing or
        /// appears more than once.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Covers the K3 window opened by the station, then a standalone K2 window that stores and
        /// restores its position through a shared WindowTopLeft.
        /// </summary>
        [Fact]
        public void RigWindowsSendCommandsAndShowReplies()
        {
            var form = StartMainForm();
            try
            {
                m_station.Command("129 SET_RIG_TYPE K3");
                WaitFor(() => Application.OpenForms.OfType<K3Form>().Any(), "the K3 window opens");
                // The rig type is sent a second time; the later Single and the Assert.Single check
                // that this does not open a second K3 window.
                m_station.Command("129 SET_RIG_TYPE K3");
                var k3 = Application.OpenForms.OfType<K3Form>().Single();
                Assert.False(k3.rbCW.Visible);
                Find<Button>(k3, "btnMenu").PerformClick();
                WaitForStation(@"^rd=129 seq=\d+ REQUEST_RIG_COMMAND 0 ""SWT14;""");
                // A power of 5.5 must go out as "PC0550", as the next pattern expects.
                Find<NumericUpDown>(k3, "numericUpDownPWR").Value = 5.5m;
                WaitForStation(@"REQUEST_RIG_COMMAND 0 ""K22;PC0550;""");
                // A width of 1005 must go out as "BW0100".
                Find<NumericUpDown>(k3, "numericUpDownWIDTH").Value = 1005;
                WaitForStation(@"REQUEST_RIG_COMMAND 0 ""BW0100;""");
                m_station.Command(@"129 RIG_COMMAND_RESULTS 0 DS@14\xb0250<M;");
                m_station.Command("129 RIG_COMMAND_RESULTS 0 DB7.025;X");
                WaitFor(() => Find<Label>(k3, "labelVFOA").Text == " 14.0250L" && Find<Label>(k3, "labelVFOB").Text == "7.025", "the K3 shows the DS and DB replies");
                Assert.Single(Application.OpenForms.OfType<K3Form>());
                Find<Button>(k3, "btnTEXT").PerformClick();
                WaitForStation(@"REQUEST_RIG_COMMAND 0 ""SWH40;""");
            }
            finally
            {
                form.Close();
            }
            // Closing the main window must also close the K3 window it opened.
            Assert.Empty(Application.OpenForms.OfType<K3Form>());

            // wtl carries the window position from one K2Form to the next, and the callback counts
            // closes.
            var wtl = new MainForm.WindowTopLeft();
            int closed = 0;
            // FrontPanel1 + 1 is the designator the station prints as rd=130, the one the K2
            // patterns below await.
            var fph = new FpHelper { m_remoteHost = Connect(), m_rigNumber = RigDesignator.FrontPanel1 + 1 };
            var k2 = new K2Form(wtl, fph, () => closed++, true);
            k2.Run();
            k2.Location = new System.Drawing.Point(120, 90);
            // The raw reply is fed straight into the K2's panel controls, with no station
            // involved; the asserts below give the label text it must produce.
            k2.FrontPanelControls.RigCommandResult(0, new byte[] { 0x44, 0x53, 0x40, 0x37, 0xb0, 0x30, 0x32, 0x35, 0x4b, 0x51, 0x44, 0x3b });
            Assert.Equal(" 7.0025HO", Find<Label>(k2, "labelVFOA").Text);
            Assert.Equal("-    -  ", Find<Label>(k2, "labelAnunciators").Text);
            // A center value of 702500 must show as "7025.00" in the transmit frequency label.
            k2.FrontPanelControls.SetEncoderCenter(1, 702500);
            Assert.Equal("7025.00", k2.lblTxFreq.Text);
            // 0x020A is WM_MOUSEWHEEL; 120 in the high word of wParam is one notch up. Sent
            // straight to the label's window target, it moves the frequency one step, from 7025.00
            // to the 7025010 in the awaited FB command.
            var wheel = Message.Create(k2.lblTxFreq.Handle, 0x020A, (IntPtr)(120 << 16), IntPtr.Zero);
            k2.lblTxFreq.WindowTarget.OnMessage(ref wheel);
            WaitForStation(@"^rd=130 seq=\d+ REQUEST_RIG_COMMAND 0 ""FB00007025010;""");
            k2.rbCW.Checked = true;
            k2.cbSplit.Checked = true;
            WaitForStation(@"REQUEST_RIG_COMMAND 0 ""MD3;""");
            WaitForStation(@"REQUEST_RIG_COMMAND 0 ""FT1;""");
            // Stop comes before Close; the close callback must run exactly once, and the last
            // location must be stored in wtl.
            k2.Stop();
            k2.Close();
            Assert.Equal(1, closed);
            Assert.Equal(new System.Drawing.Point(120, 90), wtl.TopLeft);
            // A null callback is accepted; the new window must open where the first one was
            // closed.
            var again = new K2Form(wtl, fph, null, false);
            again.Run();
            Assert.Equal(wtl.TopLeft, again.Location);
            again.Stop();
        }

        /// <summary>
        /// Drives two FrontPanelRC1101 loops directly on the simulated panels, without MainForm.
        /// </summary>
        [Fact]
        public void FrontPanelLoopIdlesOnceAndStopsWhileWaiting()
        {
            var panels = RadioPanelUsb.FT232H.FindPanels();
            // A brightness queued before the start runs ahead of ContinueUpdating, so the first pass
            // sends nothing but the idle message, and it goes out once, not on every pass.
            var fp = new FrontPanelRC1101(null, null) { FrontPanel = panels[0], RemoteHost = Connect(), RigDesignator = RigDesignator.FrontPanel1, Brightness = 5 };
            fp.Run();
            WaitForStation(@"^rd=129 seq=\d+ ON_IDLE");
            // Allows more loop passes, so a repeated idle message would show up in the count
            // below.
            Thread.Sleep(500);
            fp.Stop();
            Assert.Single(Regex.Matches(m_output.ToString(), @"^rd=129 seq=\d+ ON_IDLE", RegexOptions.Multiline).Cast<Match>());
            // A host that never answers the control request: once Stop ends the wait, the title is
            // read from the panel.
            var waiting = new FrontPanelRC1101(null, null) { FrontPanel = panels[1], RemoteHost = Connect(), RigDesignator = RigDesignator.Communications2 };
            waiting.Run();
            WaitForStation(@"^rd=2 seq=0 ");
            waiting.Stop();
            string title = null;
            // The title is read on a background thread with a five second join, so a read that
            // stays blocked fails the test instead of hanging it.
            var reader = new Thread(() => title = waiting.Title) { IsBackground = true };
            reader.Start();
            Assert.True(reader.Join(5000), "the title is read");
            Assert.Equal("RC1101-SIM0002", title);
        }

        /// <summary>
        /// Checks slot and choice bookkeeping in the rig manager, the saved radio list, and that a
        /// new manager restores the saved choice.
        /// </summary>
        [Fact]
        public void RigManagerSavesRestoresAndCachesTheChoice()
        {
            // This 5 appears in the "rig OPEN 5" line awaited below.
            m_station.Flags = 5;
            var form = StartMainForm();
            try
            {
                var manager = (IWlControlSite.ISetupRigManager)form.RigManager;
                // Only slot 0 has a saved radio at first, so slot 2 has no saved choice yet.
                ControlSiteForms.Properties.Settings.Default.SavedRadio = new[] { "RC1101-SIM0001" };
                // Both simulated panels are choices; asking with a first argument of 1 throws
                // COMException.
                Assert.Equal(2, manager.GetNumChoices(0, 0));
                Assert.Equal("RC1101-SIM0002", manager.GetRadioName(0, 1));
                Assert.Throws<COMException>(() => manager.GetNumChoices(1, 0));
                Assert.Equal(-1, manager.GetSavedChoice(0, 2));
                // Choosing panel 1 for slot 2 grows the saved list to three entries, with an empty
                // string filling slot 1.
                var rig = manager.GetRigObject(0, 1, 2);
                Assert.Equal(new[] { "RC1101-SIM0001", "", "RC1101-SIM0002" }, ControlSiteForms.Properties.Settings.Default.SavedRadio);
                WaitForStation(@"^rd=3 seq=0 rig OPEN 5 ""RC1101-SIM0002""");
                WaitFor(() => ((MainForm.FpListItem)form.listBoxPanels.Items[1]).Slot == "slot 2", "the window shows the assigned slot");
                // Asking again with choice -1, or for the same choice with a different last
                // argument, returns the same rig object rather than opening another.
                Assert.Same(rig, manager.GetRigObject(0, -1, 2));
                Assert.Same(rig, manager.GetRigObject(0, 1, 0));
                m_station.Command("3 SET_MONO 1");
                WaitFor(() => form.m_afGains[2].Mono == 1, "the rig sets its panel's headphones mono");

                // Save and Reload make the restarted manager read the saved list back from
                // settings, not from memory.
                ControlSiteForms.Properties.Settings.Default.Save();
                ControlSiteForms.Properties.Settings.Default.Reload();
                // The restarted manager has only panel key 1, which maps to choice 0; so slot 2,
                // saved as that panel, restores choice 0, and slot 1, saved as "", restores
                // nothing and cannot build a rig.
                var restarted = new ControlSiteRigManager(form.Client, new Dictionary<int, IFrontPanelInterface>
                    { { 1, new FrontPanelRC1101(form, null) { FrontPanel = RadioPanelUsb.FT232H.FindPanels()[1] } } },
                    form.m_afGains, new Dictionary<int, int> { { 1, 0 } }, null);
                Assert.Equal(0, restarted.GetSavedChoice(0, 2));
                Assert.Equal(-1, restarted.GetSavedChoice(0, 1));
                Assert.NotNull(restarted.GetRigObject(0, -1, 2));
                Assert.Throws<COMException>(() => restarted.GetRigObject(0, -1, 1));
                // The overload taking one argument is not supported.
                Assert.Throws<NotSupportedException>(() => form.RigManager.GetRigObject(0));
                WaitForStation(@"^rd=3 seq=1 rig CLOSE");
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Checks that the RPC channel frames payloads as rd=1 messages and routes station replies
        /// by command id, and that headphone setup reaches every AF gain.
        /// </summary>
        [Fact]
        public void RpcChannelFramesCallsAndSetsUpHeadphones()
        {
            var form = StartMainForm();
            try
            {
                var channel = (IWlControlSite.IRpcChannel)form.RpcChannel;
                var received = new List<string>();
                channel.rpcDataReceived = (id, data) => received.Add(id + ":" + BitConverter.ToString(data));
                bool ok;
                // Send returns a running sequence number, 0 and then 1; an empty payload is still
                // sent as its own message.
                Assert.Equal(0, channel.Send(new byte[] { 1, 2, 3 }, out ok));
                Assert.True(ok);
                Assert.Equal(1, channel.Send(new byte[0], out ok));
                WaitForStation(@"^rd=1 seq=0 rpc 01 02 03\r?$");
                WaitForStation(@"^rd=1 seq=1 rpc\r?$");
                // The station's raw reply carries id 4660 and two bytes; the handler receives the
                // id and the bytes formatted by BitConverter.
                m_station.Command("raw 1 4660 AA BB");
                WaitFor(() => received.Contains("4660:AA-BB"), "the reply reaches the handler with its command id");

                ((IWlControlSite.ILocalHeadphones)form.RpcChannel).SetupHeadphones(true, 1);
                Assert.All(form.m_afGains.Values, afg => Assert.Equal(1, afg.Mono));
                WaitFor(() => form.labelStatus.Text == "Headphones split, mono", "the window shows the headphones");
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Builds a station message as the fixed four-byte header used by these tests, with the
        /// message code third, followed by the given fields.
        /// </summary>
        static byte[] Reply(FromWriteLog code, params byte[] fields)
        {
            return new byte[] { 9, 0, (byte)code, 0 }.Concat(fields).ToArray();
        }

        /// <summary>
        /// Checks outgoing framing from FpHelper and the decoding of each station message into
        /// Recorder calls and the update callback.
        /// </summary>
        [Fact]
        public void FpHelperFramesAndDecodesStationMessages()
        {
            var fph = new FpHelper { m_remoteHost = Connect(), m_rigNumber = RigDesignator.FrontPanel1 };
            // The trellis value 0x0102 is printed as 258, followed by 3 and the encoder values in
            // order.
            fph.SendControlsChanged(new uint[] { 1400000, 7 }, 0x0102, 3);
            fph.SendRigCommand(5, Encoding.ASCII.GetBytes("FA;"));
            fph.SetDriverParameters("SOFTWIN");
            WaitForStation(@"^rd=129 seq=0 ENCODER_TRELLIS_CHANGE 258 3 1400000 7\r?$");
            WaitForStation(@"^rd=129 seq=1 REQUEST_RIG_COMMAND 5 ""FA;""");
            WaitForStation(@"^rd=129 seq=2 CONFIG_DRIVER ""SOFTWIN""");

            var r = new Recorder();
            var done = new List<string>();
            FpHelper.ReceivedUpdateResponse doNow = (ok, flags) => done.Add(ok + " " + flags);
            // process returns the command to run later, or null when the message needs no panel
            // call; run invokes that command at once.
            Func<byte[], FpHelper.ExecuteFrontPanelCommand> process = b => fph.ProcessFromWriteLog(b, r, doNow);
            Action<byte[]> run = b => process(b).Invoke();

            // A message of only three bytes, unknown code 0, ENUM_BOUND, a SET_RIG_TYPE whose
            // fourth header byte is not zero, a result with only its four-byte id, and a failed
            // init all return no command.
            Assert.Null(process(new byte[] { 9, 0, (byte)FromWriteLog.CONTINUE_UPDATING }));
            Assert.Null(process(Reply(0)));
            Assert.Null(process(Reply(FromWriteLog.ENUM_BOUND)));
            Assert.Null(process(new byte[] { 9, 0, (byte)FromWriteLog.SET_RIG_TYPE, 1, 0x4b, 0 }));
            Assert.Null(process(Reply(FromWriteLog.RIG_COMMAND_RESULTS, 1, 0, 0, 0)));
            Assert.Null(process(Reply(FromWriteLog.REQUEST_INIT_CONTROLS_FAILED)));
            // Multi-byte fields are read little-endian: 1,0,0,0x80 gives the flags 0x80000001 in
            // the expected callback list, and 0x10,0x27 below gives the 10000 in the preset and
            // center calls.
            run(Reply(FromWriteLog.CONTINUE_UPDATING, 1, 0, 0, 0x80));
            run(Reply(FromWriteLog.INITIALIZE_ENCODER, 1, 0x10, 0x27, 0, 0));
            run(Reply(FromWriteLog.SET_DISPLAY_OBJECTS, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0));
            run(Reply(FromWriteLog.SET_ENCODER_MAP, 2, 4, 0, 1, 0, 5, 0, 6, 0, 0xff, 0xff, 0xf6, 0xff, 0xff, 0xff, 10, 0, 0, 0));
            run(Reply(FromWriteLog.SET_RIG_TYPE, 0x4b, 0, 0x33, 0));
            run(Reply(FromWriteLog.RIG_COMMAND_RESULTS, 7, 0, 0, 0, 0x44, 0x53));
            run(Reply(FromWriteLog.RESET_DISPLAY_DEFAULTS, 4, 0, 0x41, 0));
            // The failed init reply reports False with zero flags through the callback before
            // CONTINUE_UPDATING reports True with its flags.
            Assert.Equal(new[] { "False 0", "True " + unchecked((int)0x80000001) }, done);
            Assert.Equal(new[] { "continue", "preset 1 10000", "center 1 10000", "objects 1/2=3,4/5=6", "map 2 4 1 5 6 -1 -10 10",
                "rig K3", "result 7 DS", "reset null" }, r.Calls);
        }
    }
}
