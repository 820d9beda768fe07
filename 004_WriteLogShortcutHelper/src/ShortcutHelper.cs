/*
 * Receives a shortcut request from the host as an untyped dispatch object, casts it to IWriteL and
 * forwards it, with the same index, to the subclass's typed overload.
 */
using WriteLogExternalShortcuts;
using WriteLogClrTypes;

namespace WriteLogShortcutHelper
{
    public abstract class ShortcutHelper : IShortcutProcessor
    {
        public void InvokeShortcut(int i, object WriteLogDispatch)
        {
            InvokeShortcut(i, (IWriteL)WriteLogDispatch);
        }

        public abstract int ShortcutCount
        {
            get;
        }

        public abstract string this[int i]
        {
            get;
        }

        public abstract void InvokeShortcut(int i, IWriteL wl);

    }
}
