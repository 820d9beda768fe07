/*
 * Adapts the host's entry-window notifications to typed overrides. Each public method casts the
 * untyped Entry and WriteLog objects to ISingleEntry and IWriteL, then passes them, with any extra
 * arguments unchanged, to the matching abstract method. Subclasses also inherit the shortcut list
 * and dispatch from ShortcutHelper, so one add-in serves both roles. No state is kept between
 * calls.
 */
using WriteLogExternalShortcuts;
using WriteLogClrTypes;

namespace WriteLogShortcutHelper
{
    public abstract class EntryStateHelper : ShortcutHelper, IEntryNotification
    {
        /// <summary>
        /// Every adapter casts WriteLog before Entry, so if both are the wrong type the
        /// InvalidCastException comes from the IWriteL cast. A null argument casts to null and
        /// reaches the subclass unchecked.
        /// </summary>
        public void OnProgramMessageCompleted(object Entry, object WriteLog)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            OnProgramMessageCompleted(se, wl);
        }

        public void OnListenIntervalComplete(object Entry, object WriteLog)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            OnListenIntervalComplete(se, wl);
        }


        /// <summary>
        /// This is the only notification with a result: the subclass's short value is returned to
        /// the host unchanged.
        /// </summary>
        public short DelayStartMessage(object Entry, object WriteLog, int messageId)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            return DelayStartMessage(se, wl, messageId);
        }

        public void OnStartMessage(object Entry, object WriteLog, int messageId, int stillActive)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            OnStartMessage(se, wl, messageId, stillActive);
        }

        public void OnMessageCALLComplete(object Entry, object WriteLog)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            OnMessageCALLComplete(se, wl);
        }

        public void OnLoggedQso(object Entry, object WriteLog)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            OnLoggedQso(se, wl);
        }

        /// <summary>
        /// The typed overload keeps isblank in the middle position, between entry and wl, matching
        /// this signature's order.
        /// </summary>
        public void OnEntryWindowUpdated(object Entry, short isblank, object WriteLog)
        {
            IWriteL wl = (IWriteL)WriteLog;
            ISingleEntry se = (ISingleEntry)Entry;
            OnEntryWindowUpdated(se, isblank, wl);
        }

        public abstract short DelayStartMessage(ISingleEntry entry, IWriteL wl, int MessageId);

        public abstract void OnProgramMessageCompleted(ISingleEntry entry, IWriteL wl);

        public abstract void OnListenIntervalComplete(ISingleEntry entry, IWriteL wl);

        public abstract void OnStartMessage(ISingleEntry entry, IWriteL wl, int MessageId, int stillActive);

        public abstract void OnLoggedQso(ISingleEntry entry, IWriteL wl);

        public abstract void OnMessageCALLComplete(ISingleEntry entry, IWriteL wl);

        public abstract void OnEntryWindowUpdated(ISingleEntry entry, short isblank, IWriteL wl);
    }

}
