// Stand-in for the logging program's published add-in interfaces (WriteLogExternalShortcuts).
namespace WriteLogExternalShortcuts
{
    public interface IShortcutProcessor
    {
        int ShortcutCount { get; }

        string this[int i] { get; }

        void InvokeShortcut(int i, object WriteLogDispatch);
    }

    public interface IEntryNotification
    {
        void OnProgramMessageCompleted(object Entry, object WriteLog);

        void OnListenIntervalComplete(object Entry, object WriteLog);

        short DelayStartMessage(object Entry, object WriteLog, int messageId);

        void OnStartMessage(object Entry, object WriteLog, int messageId, int stillActive);

        void OnMessageCALLComplete(object Entry, object WriteLog);

        void OnLoggedQso(object Entry, object WriteLog);

        void OnEntryWindowUpdated(object Entry, short isblank, object WriteLog);
    }
}
