/*
 * QsoCounter is a shortcut add-in, and Main plays a minimal host that drives it. Main creates the
 * add-in by reflection and reaches it only by casting to IShortcutProcessor and
 * IEntryNotification. It passes plain objects as the log and the entries. QsoCounter reports
 * logged QSOs plus shortcut bumps as its count, keeping the two totals in separate fields.
 */
using System;
using WriteLogClrTypes;
using WriteLogExternalShortcuts;
using WriteLogShortcutHelper;

namespace ShortcutAddIn
{
    /// <summary>
    /// An add-in with two shortcuts that counts what the host tells it.
    /// </summary>
    public class QsoCounter : EntryStateHelper
    {
        int m_logged;
        int m_bumps;

        public override int ShortcutCount
        {
            get { return 2; }
        }

        public override string this[int i]
        {
            // Any index other than 0 gets the second name.
            get { return i == 0 ? "Show QSO count" : "Add 10 to the count"; }
        }

        public override void InvokeShortcut(int i, IWriteL wl)
        {
            // Only shortcut 1 changes state; after Main's one logged QSO, invoking it prints a
            // count of 11.
            if (i == 1)
                m_bumps += 10;
            Console.WriteLine("shortcut {0} ({1}): count is {2}", i, this[i], m_logged + m_bumps);
        }

        public override short DelayStartMessage(ISingleEntry entry, IWriteL wl, int MessageId)
        {
            // Message IDs above 5 give 1 and the rest give 0, so Main's call with 7 prints 1.
            return (short)(MessageId > 5 ? 1 : 0);
        }

        public override void OnLoggedQso(ISingleEntry entry, IWriteL wl)
        {
            m_logged += 1;
            // The entry prints through its ToString, which for Main's Entry is the call sign.
            Console.WriteLine("logged QSO from {0}: count is {1}", entry, m_logged + m_bumps);
        }

        public override void OnProgramMessageCompleted(ISingleEntry entry, IWriteL wl) { }
        public override void OnListenIntervalComplete(ISingleEntry entry, IWriteL wl) { }
        public override void OnStartMessage(ISingleEntry entry, IWriteL wl, int MessageId, int stillActive) { }
        public override void OnMessageCALLComplete(ISingleEntry entry, IWriteL wl) { }
        public override void OnEntryWindowUpdated(ISingleEntry entry, short isblank, IWriteL wl) { }
    }

    /// <summary>
    /// Does the host's part: creates the add-in, reads its shortcut names and sends it untyped calls.
    /// </summary>
    static class Program
    {
        class Log : IWriteL { }

        class Entry : ISingleEntry
        {
            public string Call;
            public override string ToString() { return Call; }
        }

        static void Main(string[] args)
        {
            // The instance is held as object, so every later call goes through an interface cast.
            object addIn = Activator.CreateInstance(typeof(QsoCounter));
            IShortcutProcessor shortcuts = (IShortcutProcessor)addIn;
            IEntryNotification notify = (IEntryNotification)addIn;
            object log = new Log();
            for (int i = 0; i < shortcuts.ShortcutCount; i++)
                Console.WriteLine("shortcut name {0}: {1}", i, shortcuts[i]);
            // The first argument, or W1AW, becomes the logged call, and the count becomes 1.
            notify.OnLoggedQso(new Entry { Call = args.Length > 0 ? args[0] : "W1AW" }, log);
            shortcuts.InvokeShortcut(1, log);
            Console.WriteLine("delay message 7: {0}", notify.DelayStartMessage(new Entry(), log, 7));
        }
    }
}
