/*
 * Tests Module1's native-facing functions by building the native structures they expect by hand:
 * zeroed blocks from Module1's own heap, filled at fixed byte offsets, with managed objects
 * reached through GCHandles or handle slots. Native strings are made and read back through
 * Module1's own helpers. The tests cover score submission over HTTP and UDP, chart setup and
 * clicks, Cabrillo save state and extra-field totals, add-in shortcut forwarding, and storing the
 * control client, RPC channel and rig manager in handle slots. All tests belong to the "Module1
 * heap" xUnit collection, which runs its tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using AudioHelper;
using ControlSiteForms;
using RadioPanelUsb;
using UDP;
using WlRigDesignator;
using WriteLogClrTypes;
using WriteLogShortcutHelper;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Native objects for Module1's functions, built as the host builds them: zeroed blocks from the
    /// library's heap, native strings and C strings.
    /// </summary>
    static unsafe class Native
    {
        /// <summary>
        /// Allocates with Module1's allocator, so Module1 code can own the block, and zeroes each
        /// byte because the tests rely on unset fields being zero.
        /// </summary>
        public static byte* Block(uint size)
        {
            byte* block = (byte*)Module1.@new(size);
            for (uint i = 0; i < size; i++)
                block[i] = 0;
            return block;
        }

        public static std.NarrowString* String(string text)
        {
            // A 24-byte block holds the native string; it must be reset to empty before characters
            // are assigned into it.
            var native = (std.NarrowString*)Block(24);
            Module1.ResetStringEmpty(native);
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            fixed (byte* chars = bytes)
                Module1.AssignChars(native, (sbyte*)chars, (uint)bytes.Length);
            return native;
        }

        public static string Managed(std.NarrowString* native)
        {
            // Reads the length from the int at byte offset 16 of the native string.
            return new string(Module1.GetStringData(native), 0, *(int*)((byte*)native + 16));
        }

        public static sbyte* CString(string text)
        {
            // The explicit terminator is copied into the block with the text.
            byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
            byte* chars = Block((uint)bytes.Length);
            Marshal.Copy(bytes, 0, (IntPtr)chars, bytes.Length);
            return (sbyte*)chars;
        }

        /// <summary>
        /// Binds port 0 to let the OS pick a free port, reads it, and releases it for the score
        /// server.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Empty COM-visible implementations, so Marshal can hand out IDispatch pointers whose objects
    /// the add-in can recognize with an is check.
    /// </summary>
    [ComVisible(true)]
    public class TestLog : IWriteL
    {
    }

    [ComVisible(true)]
    public class TestEntry : ISingleEntry
    {
    }

    /// <summary>
    /// Add-in that records every forwarded call in a static list; the shortcuts test clears it
    /// first.
    /// </summary>
    public class RecordingAddIn : EntryStateHelper
    {
        public static readonly List<string> Calls = new List<string>();
        public override int ShortcutCount { get { return 2; } }
        public override string this[int i] { get { return "S" + i; } }
        public override void InvokeShortcut(int i, IWriteL wl) { Calls.Add("Invoke " + i + " " + (wl is TestLog)); }
        /// <summary>
        /// Returns 1 only for message ids above 5, so the query with id 7 in the shortcuts test
        /// returns 1.
        /// </summary>
        public override short DelayStartMessage(ISingleEntry entry, IWriteL wl, int MessageId) { Calls.Add("Delay " + MessageId); return (short)(MessageId > 5 ? 1 : 0); }
        public override void OnProgramMessageCompleted(ISingleEntry entry, IWriteL wl) { Calls.Add("Program " + (entry is TestEntry)); }
        public override void OnListenIntervalComplete(ISingleEntry entry, IWriteL wl) { Calls.Add("Listen"); }
        public override void OnStartMessage(ISingleEntry entry, IWriteL wl, int MessageId, int stillActive) { Calls.Add("Start " + MessageId + " " + stillActive); }
        public override void OnLoggedQso(ISingleEntry entry, IWriteL wl) { Calls.Add("Logged"); }
        public override void OnMessageCALLComplete(ISingleEntry entry, IWriteL wl) { Calls.Add("Call"); }
        public override void OnEntryWindowUpdated(ISingleEntry entry, short isblank, IWriteL wl) { Calls.Add("Updated " + isblank); }
    }

    /// <summary>
    /// Pointers are stored into int slots throughout, which holds only in a 32-bit process.
    /// </summary>
    [Collection("Module1 heap")]
    public unsafe class Module1JobTests
    {
        [Fact]
        public void SubmitContestScorePostsTheXmlAndLogsTheReplyAndAnUnreachableServiceLeavesNoLog()
        {
            string url = "http://localhost:" + Native.FreePort() + "/score/";
            // The temp file is deleted at once, so its later existence shows that the submission
            // created it.
            string log = Path.GetTempFileName();
            File.Delete(log);
            string xml = "<dynamicresults><call>K1ABC</call><score>1512</score></dynamicresults>";
            using (var server = new ContestScoreServer.ScoreServer(url))
            {
                server.Start();
                Module1.SubmitContestScore(Native.String(url), Native.String(xml), Native.String(log));
                Assert.Equal(new[] { xml }, server.Received);
            }
            string nl = Environment.NewLine;
            // The log is written as UTF-16: the posted XML, a newline, the server's response and
            // another newline.
            Assert.Equal(xml + nl + "<response>accepted 1512 points for K1ABC</response>" + nl, File.ReadAllText(log, Encoding.Unicode));
            File.Delete(log);

            // The server is disposed by now, so the post fails and no log file may appear.
            Module1.SubmitContestScore(Native.String(url), Native.String(xml), Native.String(log));
            Assert.False(File.Exists(log));
        }

        [Fact]
        public void TheBroadcastScoreNameReachesTheScoreRecordThatSendBroadcastSendsAsOneDatagram()
        {
            var results = new dynamicresults { call = "K1ABC", score = 7, contest = "OLD" };
            // 28-byte score record: the int at offset 0 holds a GCHandle to the managed results,
            // and a native string starts at offset 4.
            byte* score = Native.Block(28);
            *(int*)score = (int)GCHandle.ToIntPtr(GCHandle.Alloc(results));
            Module1.ResetStringEmpty((std.NarrowString*)(score + 4));
            // The 19-character name is longer than sixteen and must reach both the native string
            // and results.contest unchanged.
            Module1.AssignBroadcastScoreName((CBroadcastScore*)score, Native.String("A NAME OVER SIXTEEN"));
            Assert.Equal("A NAME OVER SIXTEEN", Native.Managed((std.NarrowString*)(score + 4)));
            Assert.Equal("A NAME OVER SIXTEEN", results.contest);

            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var xml = new MemoryStream();
                new XmlSerializer(typeof(dynamicresults)).Serialize(xml, results);
                // The serialized results go out in one UDP send; a single Receive must return the
                // whole XML.
                Module1.SendBroadcast(xml.ToArray(), IPAddress.Loopback, ((IPEndPoint)listener.Client.LocalEndPoint).Port);
                var from = new IPEndPoint(IPAddress.Any, 0);
                var back = (dynamicresults)new XmlSerializer(typeof(dynamicresults)).Deserialize(new MemoryStream(listener.Receive(ref from)));
                Assert.Equal("A NAME OVER SIXTEEN K1ABC 7", back.contest + " " + back.call + " " + back.score);
            }
        }

        /// <summary>
        /// Builds the native form holder a chart setup expects: a 248-byte site whose int at 244 is
        /// a GCHandle to the events helper around the chart, a 168-byte holder pointing to the site
        /// at offset 140, and a GC handle at 152 carrying the click handler.
        /// </summary>
        static byte* FormHolder(Chart chart, FormClickHandler handler)
        {
            byte* site = Native.Block(248);
            *(int*)(site + 244) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new CWinFormsEventsHelper(chart)));
            byte* holder = Native.Block(168);
            *(int*)(holder + 140) = (int)site;
            Module1.SetFormClickHandler(Module1.AllocGcHandle((GcHandleRef*)(holder + 152)), handler);
            return holder;
        }

        [Fact]
        public void ChartsAreSetUpThroughTheControlSiteTakeClicksAndCopyToTheClipboard()
        {
            Exception failure = null;
            // Runs on an STA thread because the Clipboard requires one; any exception is kept and
            // asserted on the test thread, because a throw on this thread would not fail the test.
            var thread = new Thread(() =>
            {
                try
                {
                    var bands = new Chart();
                    var rate = new Chart();
                    var form = new Form { ClientSize = new System.Drawing.Size(820, 320) };
                    form.Controls.Add(bands);
                    form.Controls.Add(rate);
                    var clicks = new List<string>();
                    var handler = new FormClickHandler();
                    handler.Clicked += (sender, e) => clicks.Add(((Control)sender).Name + " " + e.X);
                    byte* bandsHolder = FormHolder(bands, handler);
                    byte* rateHolder = FormHolder(rate, handler);
                    int* rect = (int*)Native.Block(16);
                    // The rectangle 10,20 to 410,320 must give a 400 by 300 chart: 410 - 10 and
                    // 320 - 20.
                    rect[0] = 10; rect[1] = 20; rect[2] = 410; rect[3] = 320;
                    Module1.CreateBandsChart((CFormHolder*)bandsHolder, (CRect*)rect);
                    Module1.CreateRateChart((CFormHolderRT*)rateHolder, (CRect*)rect);
                    Assert.Equal(new System.Drawing.Size(400, 300), bands.Size);
                    Assert.Equal(SeriesChartType.Line, bands.Series["Series1"].ChartType);
                    Assert.True(bands.Legends["Legend1"].Enabled);
                    Assert.False(rate.Legends["Legend1"].Enabled);
                    // The rate chart setup also stores the width, 400, at byte offset 160 of its
                    // holder.
                    Assert.Equal(400, *(int*)(rateHolder + 160));
                    form.Show();
                    Application.DoEvents();
                    // OnMouseClick is protected, so it is invoked through reflection to raise a
                    // click at X = 42 on the rate chart.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(rate, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 42, 7, 0) });
                    Assert.Equal(new[] { "chart1 42" }, clicks);
                    // The clipboard is cleared first, so the image check proves the copy happened.
                    Clipboard.Clear();
                    Module1.CopyChartToClipboard((CFormHolderBase*)bandsHolder);
                    Assert.True(Clipboard.ContainsImage());
                    form.Close();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Null(failure);
        }

        [Fact]
        public void CabrilloSetupStateFileNameAndExtraFieldTotals()
        {
            // With no setup, saving must do nothing and report not running.
            Module1.cabrilloSetup = null;
            Module1.getscores_OnSave();
            Assert.False(Module1.getscores_IsRunning());
            // 2508-byte setup: the int at 2500 points to the file name, and the int at 2504 points
            // to a thread block.
            byte* setup = Native.Block(2508);
            *(int*)(setup + 2500) = (int)Native.CString("ab.log");
            Module1.cabrilloSetup = (CCabrilloSetup*)setup;
            // A file name alone is not enough; saving starts work only once the thread block is
            // set, leaving an item in its queue.
            Assert.False(Module1.getscores_IsRunning());
            byte* thread = Native.Block(84);
            *(int*)(setup + 2504) = (int)thread;
            Module1.getscores_OnSave();
            Assert.True(Module1.getscores_IsRunning());
            Assert.True(Module1.HasPendingItems((std.PendingQueue*)thread));
            // Cleared so the global setup does not point into this test's block after it ends.
            Module1.cabrilloSetup = null;

            byte* post = Native.Block(68);
            Module1.ResetStringEmpty((std.NarrowString*)(post + 44));
            Assert.True(Module1.CopyCabrilloFileName((CScorePost*)post, (CCabrilloSetup*)setup));
            Assert.Equal("ab.log", Native.Managed((std.NarrowString*)(post + 44)));

            byte* qso = Native.Block(32);
            Marshal.Copy(Encoding.ASCII.GetBytes("  -4 \0\0\0?\0\0\0 0"), 0, (IntPtr)qso, 14);
            int* field = (int*)Native.Block(8);
            field[1] = 2;
            // total starts at 10 and ends at 6, so summing the first field adds -4; in counting
            // mode the same field leaves 0. Moving the first int to 12 or 8 adds nothing, a second
            // int of 0 in counting mode adds 1, and a null field adds 1.
            double total = 10, count = 0, zero = 0, unknown = 0, text = 0, none = 0;
            Module1.AccumulateExfValue((qso_stru*)qso, &total, (exf_stru*)field, true);
            Module1.AccumulateExfValue((qso_stru*)qso, &count, (exf_stru*)field, false);
            field[0] = 12;
            Module1.AccumulateExfValue((qso_stru*)qso, &zero, (exf_stru*)field, true);
            field[0] = 8;
            Module1.AccumulateExfValue((qso_stru*)qso, &unknown, (exf_stru*)field, true);
            field[1] = 0;
            Module1.AccumulateExfValue((qso_stru*)qso, &text, (exf_stru*)field, false);
            Module1.AccumulateExfValue((qso_stru*)qso, &none, null, true);
            Assert.Equal(new[] { 6.0, 0, 0, 0, 1, 1 }, new[] { total, count, zero, unknown, text, none });
        }

        [Fact]
        public void AnAddInRegisteredThroughTheExternalShortcutsReceivesTheForwardedCalls()
        {
            // 36-byte holder whose first int points to the shortcuts implementation stored at
            // offset 12 of the same block.
            byte* holder = Native.Block(36);
            *(int*)holder = (int)(holder + 12);
            var shortcuts = (CExternalShortcuts*)holder;
            // Registration succeeds only for the type deriving EntryStateHelper; an unknown type
            // name and TestLog are both refused.
            Assert.True(Module1.TryAddShortcut(shortcuts, (ShortcutCallback*)Native.CString(typeof(RecordingAddIn).AssemblyQualifiedName)));
            Assert.False(Module1.TryAddShortcut(shortcuts, (ShortcutCallback*)Native.CString("No.Such, NoSuchAssembly")));
            Assert.False(Module1.TryAddShortcut(shortcuts, (ShortcutCallback*)Native.CString(typeof(TestLog).AssemblyQualifiedName)));
            var wl = (IDispatch*)Marshal.GetIDispatchForObject(new TestLog());
            var entry = (IDispatch*)Marshal.GetIDispatchForObject(new TestEntry());
            RecordingAddIn.Calls.Clear();
            Module1.ForwardShortcutIndex(shortcuts, 1, wl);
            // Index 2 leaves no recorded call; only index 1 reaches InvokeShortcut.
            Module1.ForwardShortcutIndex(shortcuts, 2, wl);
            Module1.ForwardShortcutEntry(shortcuts, entry, wl);
            Module1.InvokeShortcutEntry(shortcuts, entry, wl);
            Module1.InvokeShortcutMessage(shortcuts, entry, wl, 3, 1);
            short delay = Module1.QueryShortcutMessage(shortcuts, entry, wl, 7);
            Module1.RemoveShortcutEntry(shortcuts, entry, wl);
            Module1.ReleaseShortcutEntry(shortcuts, entry, wl);
            Module1.SetShortcutBlankFlag(shortcuts, entry, 1, wl);
            Assert.Equal(1, delay);
            // Each forwarding function maps to one add-in method in this order; the query's "Delay
            // 7" also gives the 1 returned above.
            Assert.Equal(new[] { "Invoke 1 True", "Program True", "Listen", "Start 3 1", "Delay 7", "Call", "Logged", "Updated 1" }, RecordingAddIn.Calls);

            // After the implementation is destroyed, further forwards must reach the add-in no
            // more, so the count stays 8.
            Module1.DestroyShortcutsImpl((CExternalShortcutsImpl*)(holder + 12));
            Module1.ForwardShortcutIndex(shortcuts, 0, wl);
            Module1.ReleaseShortcutEntry(shortcuts, entry, wl);
            Assert.Equal(8, RecordingAddIn.Calls.Count);
        }

        [Fact]
        public void PartThreeObjectsAreCalledBackThroughTheirHandleSlots()
        {
            var output = new StringWriter();
            var station = new Station.Station(IPAddress.Loopback, 0, "pw", 0, output);
            station.Start();
            var client = new WriteLogRigSocket();
            client.Connect(IPAddress.Loopback.ToString(), station.Port, "pw");
            var channel = new WlRpcChannel(client, RigDesignator.Communications1, (split, mono) => { });
            var manager = new ControlSiteRigManager(client, new Dictionary<int, IFrontPanelInterface>(), new Dictionary<int, AFgainConsolidator>(), new Dictionary<int, int>(), null);
            // Three four-byte handle slots: control client at 0, RPC channel at 4, rig manager at
            // 8.
            byte* slots = Native.Block(12);
            Module1.StoreControlClient(Module1.AllocEmptyControlClientHandle((ControlClientHandle*)slots), client);
            Module1.StoreRpcChannel(Module1.AllocEmptyRpcChannelHandle((RpcChannelHandle*)(slots + 4)), channel);
            Module1.StoreSetupRigManager(Module1.AllocEmptySetupRigHandle((SetupRigHandle*)(slots + 8)), manager);
            Assert.Same(client, Module1.ReadControlClient((ControlClientHandle*)slots));
            bool ok;
            // Sending through the resolved channel must produce the rd=1 rpc line below; the rig
            // manager, built with no panels, offers 0 choices.
            Module1.ResolveRpcChannel((RpcChannelHandle*)(slots + 4)).Send(new byte[] { 0x34, 0x12, 0xAA }, out ok);
            Assert.True(ok);
            Assert.Equal(0, Module1.ResolveSetupRigManager((SetupRigHandle*)(slots + 8)).GetNumChoices(0, 1));
            // The writer is polled up to 50 times at 20 ms, about one second, for the station
            // line.
            for (int i = 0; i < 50 && !output.ToString().Contains("rpc 34 12 AA"); i++)
                Thread.Sleep(20);
            Assert.Contains("rd=1 seq=0 rpc 34 12 AA", output.ToString());
            client.Close();
        }
    }
}
