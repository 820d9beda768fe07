/*
 * The external shortcuts behind the CExternalShortcuts forwarders. The shortcuts object's first
 * word points at its implementation: a vector of 40-byte shortcut entries at offset 0 and a vector
 * of entry-notification handles at offset 12, each with begin, end and capacity-end words. An
 * entry holds the shortcut processor's handle at offset 0 and the shortcut's index within that
 * processor at offset 4; the rest of the entry stays zero. Shortcut numbers the host passes are
 * entry positions, and every entry call goes to each registered notification in turn. The
 * entry and host objects arrive as IDispatch pointers and reach the add-ins as managed objects.
 */
using System;
using System.Runtime.InteropServices;
using WriteLogExternalShortcuts;

internal partial class Module1
{
    /// <summary>
    /// The module's own external shortcuts: a CExternalShortcuts head of 12 bytes whose first word
    /// points at the implementation that follows it. Set by the host; OnShortcutModuleExit
    /// releases what it holds.
    /// </summary>
    internal static unsafe InnerShortcutsHolder* shortcutsHolder;

    /// <summary>
    /// addFunction points at the NUL-terminated assembly-qualified name of an add-in class. One
    /// instance is created; each of its shortcuts becomes an entry when it is a shortcut
    /// processor, and it is added to the notifications when it follows the entry window. Returns
    /// false when the class is neither; a class that cannot be loaded throws to TryAddShortcut.
    /// </summary>
    internal static unsafe bool TryAddShortcutCore(int impl, ShortcutCallback* addFunction)
    {
        object addIn = Activator.CreateInstance(Type.GetType(new string((sbyte*)addFunction), true));
        bool added = false;
        long slot = 0;
        IShortcutProcessor processor = addIn as IShortcutProcessor;
        if (processor != null)
        {
            byte* entry = stackalloc byte[40];
            AllocEmptyShortcutProcessorHandle((ShortcutProcessorHandle*)entry);
            StoreShortcutProcessor((ShortcutProcessorHandle*)entry, processor);
            try
            {
                for (int i = 0; i < processor.ShortcutCount; i++)
                {
                    *(int*)(entry + 4) = i;
                    AppendShortcut((ShortcutVector*)impl, (CExternalShortcutsImpl.ShortCut*)entry);
                }
            }
            finally
            {
                FreeShortcutProcessorHandle((ShortcutProcessorHandle*)entry);
            }
            added = true;
        }
        IEntryNotification notification = addIn as IEntryNotification;
        if (notification != null)
        {
            AllocEntryNotificationHandle((EntryNotificationHandle*)&slot, notification);
            try
            {
                AppendEntryNotification((EntryNotificationVector*)(impl + 12), (EntryNotificationHandle*)&slot);
            }
            finally
            {
                FreeEntryNotificationHandle((EntryNotificationHandle*)&slot);
            }
            added = true;
        }
        return added;
    }

    /// <summary>
    /// Runs shortcut number which; a number past the last entry does nothing.
    /// </summary>
    internal static unsafe void ForwardShortcutIndexCore(int impl, int which, IDispatch* pWl)
    {
        byte* begin = (byte*)*(int*)impl;
        if (which >= 0 && which < ((byte*)*(int*)(impl + 4) - begin) / 40)
        {
            byte* entry = begin + which * 40;
            ResolveShortcutProcessor((ShortcutProcessorHandle*)entry).InvokeShortcut(*(int*)(entry + 4), ToManagedObject(pWl));
        }
    }

    /// <summary>
    /// The four entry calls, in the order of IEntryNotification: program message completed,
    /// listen interval complete, CALL message complete and logged QSO.
    /// </summary>
    internal static unsafe void ForwardShortcutEntryCore(int impl, IDispatch* pEntry, IDispatch* pWl)
    {
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            notification.OnProgramMessageCompleted(ToManagedObject(pEntry), ToManagedObject(pWl));
        }
    }

    internal static unsafe void InvokeShortcutEntryCore(int impl, IDispatch* pEntry, IDispatch* pWl)
    {
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            notification.OnListenIntervalComplete(ToManagedObject(pEntry), ToManagedObject(pWl));
        }
    }

    internal static unsafe void RemoveShortcutEntryCore(int impl, IDispatch* pEntry, IDispatch* pWl)
    {
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            notification.OnMessageCALLComplete(ToManagedObject(pEntry), ToManagedObject(pWl));
        }
    }

    internal static unsafe void ReleaseShortcutEntryCore(int impl, IDispatch* pEntry, IDispatch* pWl)
    {
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            notification.OnLoggedQso(ToManagedObject(pEntry), ToManagedObject(pWl));
        }
    }

    internal static unsafe void InvokeShortcutMessageCore(int impl, IDispatch* pEntry, IDispatch* pWl, int messageId, int stillActive)
    {
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            notification.OnStartMessage(ToManagedObject(pEntry), ToManagedObject(pWl), messageId, stillActive);
        }
    }

    /// <summary>
    /// Asks every add-in; the message is delayed when any of them asks for it, so the results are
    /// combined bit by bit.
    /// </summary>
    internal static unsafe short QueryShortcutMessageCore(int impl, IDispatch* pEntry, IDispatch* pWl, int messageId)
    {
        short delay = 0;
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            delay |= notification.DelayStartMessage(ToManagedObject(pEntry), ToManagedObject(pWl), messageId);
        }
        return delay;
    }

    internal static unsafe void SetShortcutBlankFlagCore(int impl, IDispatch* pEntry, short isBlank, IDispatch* pWl)
    {
        foreach (IEntryNotification notification in GetEntryNotifications(impl))
        {
            notification.OnEntryWindowUpdated(ToManagedObject(pEntry), isBlank, ToManagedObject(pWl));
        }
    }

    /// <summary>
    /// Reads the notifications registered when the call starts, so an add-in added during a call
    /// is first called on the next one.
    /// </summary>
    internal static unsafe IEntryNotification[] GetEntryNotifications(int impl)
    {
        byte* begin = (byte*)*(int*)(impl + 12);
        int count = (int)(((byte*)*(int*)(impl + 16) - begin) / 4);
        IEntryNotification[] notifications = new IEntryNotification[count];
        for (int i = 0; i < count; i++)
        {
            notifications[i] = ResolveEntryNotification((EntryNotificationHandle*)(begin + i * 4));
        }
        return notifications;
    }

    internal static unsafe object ToManagedObject(IDispatch* dispatch)
    {
        return dispatch == null ? null : Marshal.GetObjectForIUnknown((System.IntPtr)dispatch);
    }

    /// <summary>
    /// Builds target as a copy of source with its own processor handle.
    /// </summary>
    internal static unsafe CExternalShortcutsImpl.ShortCut* CopyShortcut(CExternalShortcutsImpl.ShortCut* target, CExternalShortcutsImpl.ShortCut* source)
    {
        for (int i = 0; i < 40; i += 4)
        {
            *(int*)((byte*)target + i) = *(int*)((byte*)source + i);
        }
        CopyShortcutProcessorHandle((ShortcutProcessorHandle*)target, (ShortcutProcessorHandle*)source);
        return target;
    }

    internal static unsafe void DestroyShortcut(CExternalShortcutsImpl.ShortCut* shortcut)
    {
        FreeShortcutProcessorHandle((ShortcutProcessorHandle*)shortcut);
    }

    /// <summary>
    /// Releases both vectors with the handles they hold and leaves them empty.
    /// </summary>
    internal static unsafe void DestroyShortcutsImpl(CExternalShortcutsImpl* impl)
    {
        DisposeShortcutVector((ShortcutVector*)impl);
        DestroyEntryNotificationVector((EntryNotificationVector*)((byte*)impl + 12));
    }

    /// <summary>
    /// Registered by RegisterShortcutExitHandler: frees the add-ins' handles while the runtime is
    /// still there to take them back.
    /// </summary>
    internal static unsafe void OnShortcutModuleExit()
    {
        if (shortcutsHolder != null)
        {
            DisposeInnerShortcuts(shortcutsHolder);
            shortcutsHolder = null;
        }
    }
}
