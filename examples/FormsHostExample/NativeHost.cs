/*
 * Drives Module1's functions from managed code by building their native arguments as zeroed heap
 * blocks with fields at fixed byte offsets. Managed objects go into those blocks as GCHandle
 * values stored in 32-bit words. Block, NativeString, CString and Rect make the inputs, and
 * ManagedString reads strings back. Each internal method runs one scenario and prints what the
 * calls leave behind: score posting and broadcast, charts in a form, contest state, shortcut
 * add-ins, control-site handle slots and profile reading. Broadcast frees its own GCHandle once
 * Module1 is done with it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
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
using WriteLogClrTypes;
using WriteLogShortcutHelper;
using WlRigDesignator;

namespace FormsHostExample
{
    /// <summary>
    /// The native half of the host: builds the objects Module1's functions take, from the library's
    /// heap and with the layouts its comments give, and calls those functions.
    /// </summary>
    static unsafe class NativeHost
    {
        /// <summary>
        /// A zeroed block from the library's heap.
        /// </summary>
        internal static byte* Block(uint size)
        {
            // The loop clears every byte, so any field a caller leaves unset reads as zero or
            // null. Rect, CString and the later layouts depend on this. A size of 0 skips the
            // loop.
            byte* block = (byte*)Module1.@new(size);
            for (uint i = 0; i < size; i++)
                block[i] = 0;
            return block;
        }

        /// <summary>
        /// A native string (length at 16, capacity at 20) holding text.
        /// </summary>
        internal static std.NarrowString* NativeString(string text)
        {
            // 24 bytes ends right after the capacity word at 20. ResetStringEmpty runs on the
            // zeroed block before AssignChars, the same order used for strings embedded in larger
            // blocks further down.
            var native = (std.NarrowString*)Block(24);
            Module1.ResetStringEmpty(native);
            // Encoding.Default is the system ANSI code page, so AssignChars gets a byte count, not
            // a character count, and characters missing from that code page don't round-trip. The
            // array is pinned only for the call.
            byte[] bytes = Encoding.Default.GetBytes(text);
            fixed (byte* chars = bytes)
                Module1.AssignChars(native, (sbyte*)chars, (uint)bytes.Length);
            return native;
        }

        internal static string ManagedString(std.NarrowString* native)
        {
            // The string(sbyte*, int, int) constructor decodes with the same default ANSI encoding
            // NativeString used. It takes exactly the stored length from offset 16, so no
            // terminator is needed.
            return new string(Module1.GetStringData(native), 0, *(int*)((byte*)native + 16));
        }

        /// <summary>
        /// A NUL-terminated copy of text on the heap.
        /// </summary>
        internal static sbyte* CString(string text)
        {
            byte[] bytes = Encoding.Default.GetBytes(text);
            // One extra byte is allocated and Block leaves it zero, which gives the terminator,
            // since Marshal.Copy writes only bytes.Length bytes. For example, "Station" is 7
            // bytes, so the block is 8 bytes and byte 7 stays 0.
            byte* chars = Block((uint)bytes.Length + 1);
            Marshal.Copy(bytes, 0, (IntPtr)chars, bytes.Length);
            return (sbyte*)chars;
        }

        /// <summary>
        /// The runtime loaded the module before Main ran; unloading it runs the exit callbacks.
        /// </summary>
        internal static void Loaded()
        {
            Console.WriteLine("module loaded: load count {0}, initialisers {1}, global mutex open {2}", Module1.LoadCount, Module1.RegisterProgress, Module1.globalMutex != null);
        }

        internal static void Unload()
        {
            // Calls the unload handler directly with a null sender, then prints whether the global
            // mutex and the shortcuts holder are still set.
            Module1.OnModuleUnload(null, EventArgs.Empty);
            Console.WriteLine("module unloaded: load count {0}, global mutex open {1}, add-ins held {2}", Module1.LoadCount, Module1.globalMutex != null, Module1.shortcutsHolder != null);
        }

        /// <summary>
        /// Posts the score through SubmitContestScore to the score service stand-in, then to an
        /// address where nothing answers, and shows the log each leaves.
        /// </summary>
        internal static void SubmitScore(string xml)
        {
            // The URL comes from the ContestScoreService app setting, and the same URL is where
            // the server listens during the first post.
            string url = ConfigurationManager.AppSettings["ContestScoreService"];
            string log = Path.Combine(Path.GetTempPath(), "score-post.log");
            // Deleting first means the log read below holds only this submission. File.Delete does
            // not throw when the file is missing.
            File.Delete(log);
            using (var server = new ContestScoreServer.ScoreServer(url))
            {
                server.Start();
                Module1.SubmitContestScore(NativeString(url), NativeString(xml), NativeString(log));
                // Received.Count is read while the server is still running, right after the first
                // submission.
                Console.WriteLine("score service recorded {0} submission(s)", server.Received.Count);
            }
            // The log is read as UTF-16 (Encoding.Unicode).
            Console.WriteLine("log {0}:\n{1}", log, File.ReadAllText(log, Encoding.Unicode));
            // The log is deleted again, and the using block has already disposed the server, so
            // File.Exists afterwards reports only what the unanswered second post wrote.
            File.Delete(log);
            Module1.SubmitContestScore(NativeString(url), NativeString(xml), NativeString(log));
            Console.WriteLine("with the service gone the log exists: {0}", File.Exists(log));
        }

        /// <summary>
        /// Names the broadcast score through AssignBroadcastScoreName, then sends the score XML as
        /// one datagram to a listener on this machine.
        /// </summary>
        internal static void Broadcast(dynamicresults results)
        {
            // Layout of the 28 bytes: the word at 0 holds the GCHandle of results, which keeps it
            // reachable for the native side, and a 24-byte string starts at 4.
            byte* score = Block(28);
            *(int*)score = (int)GCHandle.ToIntPtr(GCHandle.Alloc(results));
            Module1.ResetStringEmpty((std.NarrowString*)(score + 4));
            Module1.AssignBroadcastScoreName((CBroadcastScore*)score, NativeString("CQ-WW-CW"));
            // The assigned name is read back from the string at offset 4.
            Console.WriteLine("broadcast score name {0}, score record contest {1}", ManagedString((std.NarrowString*)(score + 4)), results.contest);
            // Binding to port 0 lets the system pick a free loopback port. SendBroadcast is then
            // aimed at that port through the listener's LocalEndPoint.
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var buffer = new MemoryStream();
                new XmlSerializer(typeof(dynamicresults)).Serialize(buffer, results);
                Module1.SendBroadcast(buffer.ToArray(), IPAddress.Loopback, ((IPEndPoint)listener.Client.LocalEndPoint).Port);
                var from = new IPEndPoint(IPAddress.Any, 0);
                // Receive blocks until one datagram arrives, so this needs the SendBroadcast above
                // to have sent it.
                byte[] datagram = listener.Receive(ref from);
                Console.WriteLine("listener got one datagram of {0} bytes:\n{1}", datagram.Length, Encoding.UTF8.GetString(datagram));
            }
            // The handle is freed only after every Module1 call that can reach it through offset
            // 0.
            GCHandle.FromIntPtr((IntPtr)(*(int*)score)).Free();
        }

        /// <summary>
        /// A form holder whose control site (word at 140) hosts chart and whose click-handler
        /// handle (at 152) holds handler.
        /// </summary>
        static byte* FormHolder(Chart chart, FormClickHandler handler)
        {
            // Site block: the word at 244 holds a GCHandle to the CWinFormsEventsHelper built
            // around chart. The holder's word at 140 then points to this site.
            byte* site = Block(248);
            *(int*)(site + 244) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new CWinFormsEventsHelper(chart)));
            byte* holder = Block(168);
            *(int*)(holder + 140) = (int)site;
            // The handle at 152 has to exist before SetFormClickHandler stores the handler into
            // it.
            Module1.AllocGcHandle((GcHandleRef*)(holder + 152));
            Module1.SetFormClickHandler((GcHandleRef*)(holder + 152), handler);
            return holder;
        }

        static CRect* Rect(int left, int top, int right, int bottom)
        {
            // Four ints in the order left, top, right, bottom. For example, Rect(0, 0, 400, 300)
            // is 400 by 300.
            int* rect = (int*)Block(16);
            rect[0] = left;
            rect[1] = top;
            rect[2] = right;
            rect[3] = bottom;
            return (CRect*)rect;
        }

        /// <summary>
        /// Sets up a band chart and a rate chart in a form, clicks the band chart, copies it to
        /// the clipboard and saves a screenshot of the form.
        /// </summary>
        internal static void Charts()
        {
            // An 820x320 form is split into two 410-wide panels, bands on the left and rate on the
            // right.
            var form = new Form { Text = "Forms host charts", ClientSize = new Size(820, 320) };
            var bands = new Chart();
            var rate = new Chart();
            var bandsPanel = new Panel { Bounds = new Rectangle(0, 0, 410, 320) };
            var ratePanel = new Panel { Bounds = new Rectangle(410, 0, 410, 320) };
            bandsPanel.Controls.Add(bands);
            ratePanel.Controls.Add(rate);
            form.Controls.Add(bandsPanel);
            form.Controls.Add(ratePanel);
            var handler = new FormClickHandler();
            handler.Clicked += (sender, e) => Console.WriteLine("form got a click at {0},{1} on {2}", e.X, e.Y, ((Chart)sender).Name);
            // Both holders share one handler, so the printed click names the chart through sender.
            byte* bandsHolder = FormHolder(bands, handler);
            byte* rateHolder = FormHolder(rate, handler);
            Module1.CreateBandsChart((CFormHolder*)bandsHolder, Rect(0, 0, 400, 300));
            Module1.CreateRateChart((CFormHolderRT*)rateHolder, Rect(0, 0, 400, 300));
            // Series1, Legend1 and Title1 are looked up by name after the Create calls. The rate
            // chart's width is read from holder offset 160.
            Console.WriteLine("bands chart: {0} {1}x{2}, series {3}, legend {4} shown {5}, title {6}; rate chart: legend shown {7}, width {8} at holder offset 160",
                bands.Name, bands.Width, bands.Height, bands.Series["Series1"].ChartType, bands.Legends["Legend1"].Title, bands.Legends["Legend1"].Enabled,
                bands.Titles["Title1"].Text, rate.Legends["Legend1"].Enabled, *(int*)(rateHolder + 160));
            // Show plus DoEvents lets the form create and paint its controls before the click, the
            // clipboard copy and the screen capture.
            form.Show();
            Application.DoEvents();
            // OnMouseClick is protected, so reflection raises it on the bands chart: a left click
            // at 120,80. A line is printed only if the handler was wired to that chart.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(bands, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 120, 80, 0) });
            // Clearing first gives a baseline, so the "after" value shows what
            // CopyChartToClipboard added.
            Clipboard.Clear();
            bool before = Clipboard.ContainsImage();
            Module1.CopyChartToClipboard((CFormHolderBase*)bandsHolder);
            Console.WriteLine("clipboard holds an image: before the copy {0}, after it {1}", before, Clipboard.ContainsImage());
            string shot = Path.Combine(Path.GetTempPath(), "forms-host-charts.png");
            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.CopyFromScreen(form.Location, Point.Empty, form.Size);
                bitmap.Save(shot);
            }
            Console.WriteLine("screenshot {0}", shot);
            form.Close();
        }

        /// <summary>
        /// Cabrillo setup state, the Cabrillo file name and the extra-field totals.
        /// </summary>
        internal static void ContestState()
        {
            // With no setup, OnSave followed by IsRunning shows the empty path first.
            Module1.cabrilloSetup = null;
            Module1.getscores_OnSave();
            Console.WriteLine("no Cabrillo setup: running {0}", Module1.getscores_IsRunning());
            // Setup layout: the word at 2500 points to the Cabrillo file name as a C string, and
            // the word at 2504 points to the posting thread, which stays zero until the block
            // below.
            byte* setup = Block(2508);
            *(int*)(setup + 2500) = (int)CString("k1abc-cqww.log");
            Module1.cabrilloSetup = (CCabrilloSetup*)setup;
            Console.WriteLine("setup without a posting thread: running {0}", Module1.getscores_IsRunning());
            // Thread block: the word at 80 is printed as the saves waiting. The two OnSave calls
            // that follow run against it.
            byte* thread = Block(84);
            *(int*)(setup + 2504) = (int)thread;
            Module1.getscores_OnSave();
            Module1.getscores_OnSave();
            Console.WriteLine("setup with a posting thread: running {0}, saves waiting {1}, pending {2}",
                Module1.getscores_IsRunning(), *(int*)(thread + 80), Module1.HasPendingItems((std.PendingQueue*)thread));
            byte* post = Block(68);
            // The string at offset 44 of the 68-byte post block is reset before the file name is
            // copied into it.
            Module1.ResetStringEmpty((std.NarrowString*)(post + 44));
            Module1.CopyCabrilloFileName((CScorePost*)post, (CCabrilloSetup*)setup);
            Console.WriteLine("score post Cabrillo file name: {0}", ManagedString((std.NarrowString*)(post + 44)));
            // Setting it back to null leaves no setup behind for later code.
            Module1.cabrilloSetup = null;

            // A contact record with the text "  12" at offset 8 and "?" at offset 16.
            byte* qso = Block(32);
            // Nine bytes: "  12", four NULs, then "?". This puts "?" at offset 16, and Block's
            // zero at byte 17 terminates it.
            Marshal.Copy(Encoding.ASCII.GetBytes("  12\0\0\0\0?"), 0, (IntPtr)(qso + 8), 9);
            // The numeric descriptor's first word is 8, the offset of "  12"; the text
            // descriptor's first word is 16, the offset of "?".
            int* numeric = (int*)Block(8);
            numeric[0] = 8;
            numeric[1] = 2;
            int* text = (int*)Block(8);
            text[0] = 16;
            // Four separate sums keep each call's effect apart. The first two calls differ only in
            // the final flag, and the last passes no descriptor.
            double total = 0, count = 0, texts = 0, any = 0;
            Module1.AccumulateExfValue((qso_stru*)qso, &total, (exf_stru*)numeric, true);
            Module1.AccumulateExfValue((qso_stru*)qso, &count, (exf_stru*)numeric, false);
            Module1.AccumulateExfValue((qso_stru*)qso, &texts, (exf_stru*)text, false);
            Module1.AccumulateExfValue((qso_stru*)qso, &any, null, false);
            Console.WriteLine("extra field \"  12\": total {0}, count {1}; text field \"?\": count {2}; no descriptor: {3}", total, count, texts, any);
        }

        /// <summary>
        /// Registers the example add-in with the module's external shortcuts and forwards the
        /// host's shortcut and entry-window calls to it.
        /// </summary>
        internal static void Shortcuts(string call)
        {
            // 36-byte holder whose first word points 12 bytes into the same block. The block is
            // both published as shortcutsHolder and used as the CExternalShortcuts argument.
            byte* holder = Block(36);
            *(int*)holder = (int)(holder + 12);
            Module1.shortcutsHolder = (InnerShortcutsHolder*)holder;
            var shortcuts = (CExternalShortcuts*)holder;
            // The add-in is named by its assembly-qualified type name. A name that resolves to no
            // type is tried next so the two results can be compared.
            bool added = Module1.TryAddShortcut(shortcuts, (ShortcutCallback*)CString(typeof(CallCounter).AssemblyQualifiedName));
            bool missing = Module1.TryAddShortcut(shortcuts, (ShortcutCallback*)CString("NoSuch.AddIn, NoSuchAssembly"));
            Console.WriteLine("add-in added: {0}; a missing add-in: {1}", added, missing);
            // Log and Entry are marked ComVisible so GetIDispatchForObject can wrap them.
            var wl = (IDispatch*)Marshal.GetIDispatchForObject(new Log());
            var entry = (IDispatch*)Marshal.GetIDispatchForObject(new Entry { Call = call });
            Module1.ReleaseShortcutEntry(shortcuts, entry, wl);
            // Indices 0 and 1 are CallCounter's two shortcuts, and index 1 clears the count.
            Module1.ForwardShortcutIndex(shortcuts, 0, wl);
            Module1.ForwardShortcutIndex(shortcuts, 1, wl);
            Module1.ForwardShortcutEntry(shortcuts, entry, wl);
            Module1.InvokeShortcutEntry(shortcuts, entry, wl);
            Module1.InvokeShortcutMessage(shortcuts, entry, wl, 3, 1);
            // CallCounter answers 1 for message 7 and 0 for message 2, because its threshold is 5.
            Console.WriteLine("delay message 7: {0}, message 2: {1}", Module1.QueryShortcutMessage(shortcuts, entry, wl, 7), Module1.QueryShortcutMessage(shortcuts, entry, wl, 2));
            Module1.RemoveShortcutEntry(shortcuts, entry, wl);
            Module1.SetShortcutBlankFlag(shortcuts, entry, 1, wl);
        }

        /// <summary>
        /// Keeps part 003's client, RPC channel and rig manager in their handle slots and calls
        /// each back through its slot; the station stand-in prints the frame the channel sends.
        /// </summary>
        internal static void ControlSiteSlots()
        {
            // Port 0 lets the station pick a port, which station.Port reports. The client connects
            // with the same password the station was given.
            var station = new Station.Station(IPAddress.Loopback, 0, "secret", 0, Console.Out);
            station.Start();
            var client = new WriteLogRigSocket();
            client.Connect(IPAddress.Loopback.ToString(), station.Port, "secret");
            var channel = new WlRpcChannel(client, RigDesignator.Communications1, (split, mono) => Console.WriteLine("headphones split {0} mono {1}", split, mono));
            // Empty dictionaries and a null slot callback mean this manager has no panels behind
            // it.
            var manager = new ControlSiteRigManager(client, new Dictionary<int, IFrontPanelInterface>(), new Dictionary<int, AFgainConsolidator>(), new Dictionary<int, int>(), null);
            // Three 4-byte handle slots at offsets 0, 4 and 8. Each is allocated empty, then given
            // its object.
            byte* slots = Block(12);
            Module1.StoreControlClient(Module1.AllocEmptyControlClientHandle((ControlClientHandle*)slots), client);
            Module1.StoreRpcChannel(Module1.AllocEmptyRpcChannelHandle((RpcChannelHandle*)(slots + 4)), channel);
            Module1.StoreSetupRigManager(Module1.AllocEmptySetupRigHandle((SetupRigHandle*)(slots + 8)), manager);
            Console.WriteLine("slots hold handles {0}, {1}, {2}", *(int*)slots, *(int*)(slots + 4), *(int*)(slots + 8));
            Console.WriteLine("client from its slot: password verified {0}", Module1.ResolveControlClient((ControlClientHandle*)slots).PasswordVerified);
            bool ok;
            // Three payload bytes. Send returns the sequence it used and sets ok from the socket
            // write.
            ushort sequence = Module1.ResolveRpcChannel((RpcChannelHandle*)(slots + 4)).Send(new byte[] { 0x34, 0x12, 0xAA }, out ok);
            Console.WriteLine("channel from its slot sent sequence {0}: {1}", sequence, ok);
            var rigs = Module1.ResolveSetupRigManager((SetupRigHandle*)(slots + 8));
            Console.WriteLine("rig manager from its slot offers {0} radios", rigs.GetNumChoices(0, 1));
            // The pause gives the station's thread time to print the received frame before the
            // handles are freed and the client closes.
            Thread.Sleep(300);
            Module1.FreeControlClientHandle((ControlClientHandle*)slots);
            Module1.FreeRpcChannelHandle((RpcChannelHandle*)(slots + 4));
            Module1.FreeSetupRigManagerHandle((SetupRigHandle*)(slots + 8));
            client.Close();
        }

        /// <summary>
        /// Reads a profile file through the library's profile functions.
        /// </summary>
        internal static void Profile()
        {
            string ini = Path.Combine(Path.GetTempPath(), "forms-host.ini");
            // Two sections and a comment line, so the reads below hit present keys, a missing key
            // and a whole section.
            File.WriteAllText(ini, "[Station]\nCall=K1ABC\nPower=100\n; a comment\n[Contest]\nName=CQWW\n");
            sbyte* buffer = (sbyte*)Block(256);
            // The size passed, 256, matches the buffer block. "none" is the default for a missing
            // key.
            uint length = Module1.GetPrivateProfileString(CString("Station"), CString("Call"), CString("none"), buffer, 256, CString(ini));
            Console.WriteLine("profile Station.Call = {0} ({1} characters)", new string(buffer), length);
            // Missing is not in the file, so the call shows the default 5 being returned.
            Console.WriteLine("profile Station.Power = {0}, Station.Missing = {1}", Module1.GetPrivateProfileInt(CString("Station"), CString("Power"), 5, CString(ini)), Module1.GetPrivateProfileInt(CString("Station"), CString("Missing"), 5, CString(ini)));
            length = Module1.GetPrivateProfileSection(CString("Station"), buffer, 256, CString(ini));
            // Any NULs in the returned section are shown as spaces.
            Console.WriteLine("profile section Station: {0}", new string(buffer, 0, (int)length).Replace('\0', ' '));
            File.Delete(ini);
        }
    }

    /// <summary>
    /// Exposed to COM so it can be passed as an IDispatch. It adds nothing of its own to IWriteL.
    /// </summary>
    [ComVisible(true)]
    public class Log : IWriteL
    {
    }

    [ComVisible(true)]
    public class Entry : ISingleEntry
    {
        /// <summary>
        /// The ToString override returns Call, so the add-in's prints show the entry as its call.
        /// </summary>
        public string Call;

        public override string ToString() { return Call; }
    }

    /// <summary>
    /// The example add-in: two shortcuts and a count of logged contacts.
    /// </summary>
    public class CallCounter : EntryStateHelper
    {
        /// <summary>
        /// Incremented by each OnLoggedQso and zeroed by shortcut 1.
        /// </summary>
        int m_logged;

        public override int ShortcutCount { get { return 2; } }

        /// <summary>
        /// Index 0 is "Show count"; every other index reads as "Clear count".
        /// </summary>
        public override string this[int i] { get { return i == 0 ? "Show count" : "Clear count"; } }

        /// <summary>
        /// Shortcut 1 zeroes the count before printing, so it always prints 0. Shortcut 0 prints
        /// the current count.
        /// </summary>
        public override void InvokeShortcut(int i, IWriteL wl)
        {
            if (i == 1)
                m_logged = 0;
            Console.WriteLine("add-in shortcut {0} ({1}): count {2}", i, this[i], m_logged);
        }

        /// <summary>
        /// MessageId above 5 gives 1, otherwise 0. For example, 7 gives 1 and 2 gives 0.
        /// </summary>
        public override short DelayStartMessage(ISingleEntry entry, IWriteL wl, int MessageId) { return (short)(MessageId > 5 ? 1 : 0); }
        public override void OnLoggedQso(ISingleEntry entry, IWriteL wl) { m_logged++; Console.WriteLine("add-in: logged {0}, count {1}", entry, m_logged); }
        public override void OnProgramMessageCompleted(ISingleEntry entry, IWriteL wl) { Console.WriteLine("add-in: program message completed for {0}", entry); }
        public override void OnListenIntervalComplete(ISingleEntry entry, IWriteL wl) { Console.WriteLine("add-in: listen interval complete"); }
        public override void OnStartMessage(ISingleEntry entry, IWriteL wl, int MessageId, int stillActive) { Console.WriteLine("add-in: message {0} started, still active {1}", MessageId, stillActive); }
        public override void OnMessageCALLComplete(ISingleEntry entry, IWriteL wl) { Console.WriteLine("add-in: CALL message complete"); }
        public override void OnEntryWindowUpdated(ISingleEntry entry, short isblank, IWriteL wl) { Console.WriteLine("add-in: entry window updated, blank {0}", isblank); }
    }
}
