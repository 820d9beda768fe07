/*
 * Checks that the helper base class takes untyped host calls, casts the host and entry arguments
 * to IWriteL and ISingleEntry, and passes them on to the typed overrides. A wrong argument type
 * throws InvalidCastException before any override runs.
 */
using System;
using System.Collections.Generic;
using WriteLogClrTypes;
using WriteLogExternalShortcuts;
using WriteLogShortcutHelper;
using Xunit;

namespace BackEnd.Tests
{
    public class ShortcutHelperTests
    {
        /// <summary>
        /// Empty implementations satisfy the typed casts.
        /// </summary>
        class Host : IWriteL { }
        class Entry : ISingleEntry { }

        /// <summary>
        /// Logs each typed override call so that the tests can check order and arguments.
        /// </summary>
        class Recorder : EntryStateHelper
        {
            public List<string> Calls = new List<string>();
            public override int ShortcutCount { get { return 1; } }
            public override string this[int i] { get { return "S" + i; } }
            public override void InvokeShortcut(int i, IWriteL wl) { Calls.Add("Invoke " + i + " " + (wl != null)); }
            public override short DelayStartMessage(ISingleEntry entry, IWriteL wl, int MessageId) { Calls.Add("Delay " + MessageId); return (short)(MessageId * 2); }
            public override void OnProgramMessageCompleted(ISingleEntry entry, IWriteL wl) { Calls.Add("Program " + (entry != null)); }
            public override void OnListenIntervalComplete(ISingleEntry entry, IWriteL wl) { Calls.Add("Listen"); }
            public override void OnStartMessage(ISingleEntry entry, IWriteL wl, int MessageId, int stillActive) { Calls.Add("Start " + MessageId + " " + stillActive); }
            public override void OnLoggedQso(ISingleEntry entry, IWriteL wl) { Calls.Add("Logged"); }
            public override void OnMessageCALLComplete(ISingleEntry entry, IWriteL wl) { Calls.Add("Call"); }
            public override void OnEntryWindowUpdated(ISingleEntry entry, short isblank, IWriteL wl) { Calls.Add("Updated " + isblank); }
        }

        [Fact]
        public void UntypedHostCallsReachTypedOverridesInOrder()
        {
            var r = new Recorder();
            IShortcutProcessor sp = r;
            IEntryNotification en = r;
            var wl = new Host();
            var e = new Entry();
            sp.InvokeShortcut(3, wl);
            en.OnProgramMessageCompleted(e, wl);
            en.OnListenIntervalComplete(e, wl);
            // The override's return of 7 * 2 comes back unchanged through the untyped interface.
            Assert.Equal(14, en.DelayStartMessage(e, wl, 7));
            en.OnStartMessage(e, wl, 5, 1);
            en.OnMessageCALLComplete(e, wl);
            en.OnLoggedQso(e, wl);
            en.OnEntryWindowUpdated(e, 1, wl);
            Assert.Equal(new[] { "Invoke 3 True", "Program True", "Listen", "Delay 7", "Start 5 1", "Call", "Logged", "Updated 1" }, r.Calls);
        }

        [Fact]
        public void WrongHostObjectThrowsInvalidCast()
        {
            var r = new Recorder();
            Assert.Throws<InvalidCastException>(() => r.InvokeShortcut(0, (object)"not a host"));
            Assert.Throws<InvalidCastException>(() => r.OnLoggedQso(new Entry(), new object()));
            // A wrong entry with a correct host also throws, and none of the three calls logged
            // anything.
            Assert.Throws<InvalidCastException>(() => r.OnLoggedQso(new object(), new Host()));
            Assert.Empty(r.Calls);
        }
    }
}
