/*
 * Connects native structures in the logging host with managed objects. Native slots hold the
 * IntPtr form of a GCHandle: Alloc and Copy functions put a new handle in a slot, Store replaces
 * the target of the handle already there, Resolve and Read cast the target back, and Free releases
 * the handle and zeroes the slot, so every copied slot owns its own handle and needs its own Free.
 * Vector helpers read begin, end and capacity-end pointers at offsets 0, 4 and 8. They append by
 * copying into the next slot or by growing, and they grow capacity by half. Shortcut calls hand
 * the object's first 32-bit word to core routines, and the score-post code copies a NUL-terminated
 * file name into a text object.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;
using Microsoft.VisualC.MFC;
using GCHandle = System.Runtime.InteropServices.GCHandle;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;
using std;
using TreeNode = std.TreeNode;
using ControlClient = ControlSiteForms.WriteLogRigSocket;

internal partial class Module1
{
    [SecuritySafeCritical]
    internal static unsafe CWinFormsEventsHelper ResolveEventsHelper(HandleRef* handle)
    {
        // The slot holds the IntPtr form of a GCHandle, and FromIntPtr rebuilds the handle from
        // it. A zero slot makes FromIntPtr throw InvalidOperationException. A target of another
        // type makes the cast throw InvalidCastException.
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (CWinFormsEventsHelper)gcHandle.Target;
    }

    internal static unsafe Control GetSiteControl(CWinFormsControlSite* site)
    {
        // The events-helper handle sits 244 bytes into the site object, and both the helper lookup
        // and the null check below read that same slot.
        HandleRef* eventsHelper = (HandleRef*)((byte*)site + 244);
        Control control = GetEventsHelper(eventsHelper).m_pControl;
        // Raises an MFC invalid-argument exception when the resolved helper or its control is
        // null, so any control that is returned is non-null.
        if (ResolveEventsHelper(eventsHelper) == null || control == null)
        {
            AfxThrowInvalidArgException();
        }
        return control;
    }

    internal static unsafe void DisposeCObject(CObject* obj)
    {
    }

    internal static unsafe void RegisterExitHandler()
    {
        // _atexit_m registers OnModuleExit so that it runs when the module shuts down.
        _atexit_m(&OnModuleExit);
    }

    internal static unsafe void CreateGlobalMutex()
    {
        // CreateMutexA with all-zero arguments creates an unnamed mutex with default security that
        // the calling thread does not own. globalMutex holds zero if creation failed.
        globalMutex = CreateMutexA(0, 0, 0);
    }

    [SecuritySafeCritical]
    internal static unsafe ControlClient ResolveControlClient(ControlClientHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (ControlClient)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe ControlClient ReadControlClient(ControlClientHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (ControlClient)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ControlClientHandle* StoreControlClient(ControlClientHandle* handle, ControlClient client)
    {
        // Store changes the target of the handle already in the slot instead of allocating a new
        // one. The slot must therefore be filled first, for example by
        // AllocEmptyControlClientHandle, and the slot value itself stays the same.
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Target = client;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeControlClientHandle(ControlClientHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        // Freeing lets the target be collected. Zeroing the slot afterwards means a later Resolve
        // or Free on it throws rather than reaching a released handle.
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    internal static unsafe ControlClientHandle* CopyControlClientHandle(ControlClientHandle* handle, ControlClientHandle* other)
    {
        // Allocates a second handle to the same target instead of sharing the slot value, so the
        // source and the destination are freed independently. Copying an empty handle gives
        // another empty handle.
        GCHandle source = GCHandle.FromIntPtr(*(HandleWord*)other);
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    /// <summary>
    /// Alloc(null) gives a valid handle with no target. Resolve returns null until Store sets a
    /// target.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ControlClientHandle* AllocEmptyControlClientHandle(ControlClientHandle* handle)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Uses the same slot rules as the ControlClient functions above, applied to RPC channel
    /// objects.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IWlControlSite.IRpcChannel ResolveRpcChannel(RpcChannelHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (IWlControlSite.IRpcChannel)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IWlControlSite.IRpcChannel ReadRpcChannel(RpcChannelHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (IWlControlSite.IRpcChannel)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe RpcChannelHandle* StoreRpcChannel(RpcChannelHandle* handle, IWlControlSite.IRpcChannel channel)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Target = channel;
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeRpcChannelHandle(RpcChannelHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe RpcChannelHandle* AllocEmptyRpcChannelHandle(RpcChannelHandle* handle)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Uses the same slot rules again, here for the rig-setup manager.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IWlControlSite.ISetupRigManager ResolveSetupRigManager(SetupRigHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (IWlControlSite.ISetupRigManager)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IWlControlSite.ISetupRigManager ReadSetupRigManager(SetupRigHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (IWlControlSite.ISetupRigManager)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe SetupRigHandle* StoreSetupRigManager(SetupRigHandle* handle, IWlControlSite.ISetupRigManager manager)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Target = manager;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSetupRigManagerHandle(SetupRigHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe SetupRigHandle* AllocEmptySetupRigHandle(SetupRigHandle* handle)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    internal static unsafe WideString* AssignStringRef(WideString* target, WideString* source)
    {
        // Assigning an object to itself leaves it unchanged and just returns it.
        if (target != source)
        {
            char* chars = (char*)source;
            // The word at offset 20 decides where the characters are read from: at 8 or more,
            // through a pointer stored at offset 0; below 8, directly from the storage starting at
            // offset 0. The character count passed on is the word at offset 16.
            if (*(uint*)((byte*)source + 20) >= 8u)
            {
                chars = (char*)*(int*)source;
            }
            AssignChars(target, chars, *(uint*)((byte*)source + 16));
        }
        return target;
    }

    internal static unsafe CExternalShortcuts* ClearShortcutList(CExternalShortcuts* shortcuts)
    {
        // Reinitialises the object through its text-buffer view and returns the same pointer, so
        // the call can be chained.
        InitTextBuffer((TextBuffer*)shortcuts);
        return shortcuts;
    }

    internal static unsafe void ReleaseShortcutBuffer(CExternalShortcuts* shortcuts)
    {
        // The word at offset 4 is the data address, and zero means nothing was allocated, so
        // FreeMemory is skipped in that case.
        uint data = *(uint*)((byte*)shortcuts + 4);
        if (data != 0u)
        {
            FreeMemory(data);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryAddShortcut(CExternalShortcuts* shortcuts, ShortcutCallback* addFunction)
    {
        // Any exception from the core add is turned into false, so no managed exception reaches
        // the native caller. The U1 marshalling returns a single-byte bool.
        try
        {
            return TryAddShortcutCore(*(int*)shortcuts, addFunction);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Each of these forwarders passes the first 32-bit word of the shortcuts object, not the
    /// object pointer, to its core routine. The entry and host IDispatch pointers are passed
    /// through unchanged.
    /// </summary>
    internal static unsafe void ForwardShortcutIndex(CExternalShortcuts* shortcuts, int which, IDispatch* pWl)
    {
        ForwardShortcutIndexCore(*(int*)shortcuts, which, pWl);
    }

    internal static unsafe void ForwardShortcutEntry(CExternalShortcuts* shortcuts, IDispatch* pEntry, IDispatch* pWl)
    {
        ForwardShortcutEntryCore(*(int*)shortcuts, pEntry, pWl);
    }

    internal static unsafe void InvokeShortcutEntry(CExternalShortcuts* shortcuts, IDispatch* pEntry, IDispatch* pWl)
    {
        InvokeShortcutEntryCore(*(int*)shortcuts, pEntry, pWl);
    }

    internal static unsafe void InvokeShortcutMessage(CExternalShortcuts* shortcuts, IDispatch* pEntry, IDispatch* pWl, int messageId, int stillActive)
    {
        InvokeShortcutMessageCore(*(int*)shortcuts, pEntry, pWl, messageId, stillActive);
    }

    /// <summary>
    /// Returns the core routine's 16-bit result as it is.
    /// </summary>
    internal static unsafe short QueryShortcutMessage(CExternalShortcuts* shortcuts, IDispatch* pEntry, IDispatch* pWl, int messageId)
    {
        return QueryShortcutMessageCore(*(int*)shortcuts, pEntry, pWl, messageId);
    }

    internal static unsafe void RemoveShortcutEntry(CExternalShortcuts* shortcuts, IDispatch* pEntry, IDispatch* pWl)
    {
        RemoveShortcutEntryCore(*(int*)shortcuts, pEntry, pWl);
    }

    internal static unsafe void ReleaseShortcutEntry(CExternalShortcuts* shortcuts, IDispatch* pEntry, IDispatch* pWl)
    {
        ReleaseShortcutEntryCore(*(int*)shortcuts, pEntry, pWl);
    }

    /// <summary>
    /// isBlank is passed on as a short without being converted to bool.
    /// </summary>
    internal static unsafe void SetShortcutBlankFlag(CExternalShortcuts* shortcuts, IDispatch* pEntry, short isBlank, IDispatch* pWl)
    {
        SetShortcutBlankFlagCore(*(int*)shortcuts, pEntry, isBlank, pWl);
    }

    internal static unsafe void RegisterShortcutExitHandler()
    {
        // Registers a handler separate from OnModuleExit, so both run when the module exits.
        _atexit_m(&OnShortcutModuleExit);
    }

    internal static unsafe void ReleaseShortcutStorage(ShortcutStorage* storage)
    {
        ReleaseStorageBase((ShortcutStorageBase*)storage);
    }

    internal static unsafe void DestroyShortcutList(RaObject* list)
    {
        DestroyEntryVectorCore((EntryVector*)list);
    }

    internal static unsafe void ResetStringBuffer(StringBuffer* buffer)
    {
        // The same buffer pointer serves both as the tree holder and as its allocator.
        EraseTree((SetTreeHolder*)buffer, (MapAllocator*)buffer);
    }

    internal static unsafe void AppendHandle(HandleVector* vector, RemoteSiteRpcHandle* value)
    {
        // Works on begin, end and capacity end at offsets 0, 4 and 8. With room left, a new
        // GCHandle copy is built at end and end moves on by the 4-byte slot size. When the vector
        // is full, GrowAndAppendHandle receives the current end as the insertion position.
        int* last = (int*)((byte*)vector + 4);
        if (*last != *(int*)((byte*)vector + 8))
        {
            CopyRemoteSiteRpcHandle((RemoteSiteRpcHandle*)*last, value);
            *last += 4;
        }
        else
        {
            GrowAndAppendHandle(vector, (uint)*last, value);
        }
    }

    internal static unsafe void ClearHandleVector(HandleVector* vector)
    {
        ClearHandleVectorCore(vector);
    }

    internal static unsafe void DestroyEntryVector(EntryVector* vector)
    {
        DestroyEntryVectorCore(vector);
    }

    internal static unsafe void ReleaseByteBuffer(ByteBuffer* buffer)
    {
        uint data = *(uint*)((byte*)buffer + 4);
        if (data != 0u)
        {
            FreeMemory(data);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe WriteLogExternalShortcuts.IEntryNotification ResolveEntryNotification(EntryNotificationHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogExternalShortcuts.IEntryNotification)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WriteLogExternalShortcuts.IEntryNotification ReadEntryNotification(EntryNotificationHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogExternalShortcuts.IEntryNotification)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeEntryNotificationHandle(EntryNotificationHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    internal static unsafe EntryNotificationHandle* CopyEntryNotificationHandle(EntryNotificationHandle* handle, EntryNotificationHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(HandleWord*)other);
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    /// <summary>
    /// Wraps the notification in a fresh GCHandle, and the slot now owns that handle.
    /// </summary>
    internal static unsafe EntryNotificationHandle* AllocEntryNotificationHandle(EntryNotificationHandle* handle, WriteLogExternalShortcuts.IEntryNotification notification)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(notification));
        return handle;
    }

    internal static unsafe void DestroyEntryNotifications(EntryNotificationVector* vector)
    {
        // Frees the handle in every slot from begin to end, then sets end back to begin. The
        // vector becomes empty but keeps its storage and capacity.
        EntryNotificationHandle* last = (EntryNotificationHandle*)*(int*)((byte*)vector + 4);
        EntryNotificationHandle* current = (EntryNotificationHandle*)*(int*)vector;
        while (current != last)
        {
            FreeEntryNotificationHandle(current);
            current = (EntryNotificationHandle*)((byte*)current + 4);
        }
        *(int*)((byte*)vector + 4) = *(int*)vector;
    }

    internal static unsafe void AppendEntryNotification(EntryNotificationVector* vector, EntryNotificationHandle* value)
    {
        int* last = (int*)((byte*)vector + 4);
        // Follows the same append rule as AppendHandle for 4-byte notification slots.
        if (*last != *(int*)((byte*)vector + 8))
        {
            CopyEntryNotificationHandle((EntryNotificationHandle*)*last, value);
            *last += 4;
        }
        else
        {
            GrowAndAppendEntryNotification(vector, (uint)*last, value);
        }
    }

    internal static unsafe void DestroyEntryNotificationVector(EntryNotificationVector* vector)
    {
        DestroyEntryNotificationVectorCore(vector);
    }

    internal static unsafe void DestroyShortcutRange(ShortcutVector* vector)
    {
        // Shortcut elements are 40 bytes apart. Each one is destroyed in place, then end is reset
        // to begin, so the storage stays allocated for reuse.
        CExternalShortcutsImpl.ShortCut* last = (CExternalShortcutsImpl.ShortCut*)*(int*)((byte*)vector + 4);
        CExternalShortcutsImpl.ShortCut* current = (CExternalShortcutsImpl.ShortCut*)*(int*)vector;
        while (current != last)
        {
            DestroyShortcut(current);
            current = (CExternalShortcutsImpl.ShortCut*)((byte*)current + 40);
        }
        *(int*)((byte*)vector + 4) = *(int*)vector;
    }

    internal static unsafe void AppendShortcut(ShortcutVector* vector, CExternalShortcutsImpl.ShortCut* value)
    {
        int* last = (int*)((byte*)vector + 4);
        // Example: with begin at 1000 and capacity end at 1080, two 40-byte elements fit. After
        // two appends end equals 1080, so a third append goes through GrowAndAppendShortcut.
        if (*last != *(int*)((byte*)vector + 8))
        {
            CopyShortcut((CExternalShortcutsImpl.ShortCut*)*last, value);
            *last += 40;
        }
        else
        {
            GrowAndAppendShortcut(vector, (uint)*last, value);
        }
    }

    internal static unsafe void DisposeShortcutVector(ShortcutVector* vector)
    {
        DisposeShortcutVectorCore(vector);
    }

    /// <summary>
    /// Remote-site RPC handles are the 4-byte elements stored in HandleVector and freed by
    /// DestroyHandleRange and DestroyHandleList.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WriteLogRemoteControlShortcuts.IRemoteSiteShortcutRpc ResolveRemoteSiteRpc(RemoteSiteRpcHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogRemoteControlShortcuts.IRemoteSiteShortcutRpc)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WriteLogRemoteControlShortcuts.IRemoteSiteShortcutRpc ReadRemoteSiteRpc(RemoteSiteRpcHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogRemoteControlShortcuts.IRemoteSiteShortcutRpc)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe RemoteSiteRpcHandle* StoreRemoteSiteRpc(RemoteSiteRpcHandle* handle, WriteLogRemoteControlShortcuts.IRemoteSiteShortcutRpc rpc)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Target = rpc;
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeRemoteSiteRpcHandle(RemoteSiteRpcHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    internal static unsafe RemoteSiteRpcHandle* CopyRemoteSiteRpcHandle(RemoteSiteRpcHandle* handle, RemoteSiteRpcHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(HandleWord*)other);
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe RemoteSiteRpcHandle* AllocEmptyRemoteSiteRpcHandle(RemoteSiteRpcHandle* handle)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Control-site RPC handles are also kept inside tree nodes, where DestroyNode frees them.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WriteLogRemoteControlShortcuts.IControlSiteShortcutRpc ResolveControlSiteRpc(ControlSiteRpcHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogRemoteControlShortcuts.IControlSiteShortcutRpc)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ControlSiteRpcHandle* StoreControlSiteRpc(ControlSiteRpcHandle* handle, WriteLogRemoteControlShortcuts.IControlSiteShortcutRpc rpc)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Target = rpc;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeControlSiteRpcHandle(ControlSiteRpcHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    internal static unsafe ControlSiteRpcHandle* CopyControlSiteRpcHandle(ControlSiteRpcHandle* handle, ControlSiteRpcHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(HandleWord*)other);
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ControlSiteRpcHandle* AllocEmptyControlSiteRpcHandle(ControlSiteRpcHandle* handle)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    /// <summary>
    /// Uses the same slot rules for shortcut processors. Resolve and Read behave identically.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WriteLogExternalShortcuts.IShortcutProcessor ResolveShortcutProcessor(ShortcutProcessorHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogExternalShortcuts.IShortcutProcessor)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WriteLogExternalShortcuts.IShortcutProcessor ReadShortcutProcessor(ShortcutProcessorHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return (WriteLogExternalShortcuts.IShortcutProcessor)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ShortcutProcessorHandle* StoreShortcutProcessor(ShortcutProcessorHandle* handle, WriteLogExternalShortcuts.IShortcutProcessor processor)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Target = processor;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeShortcutProcessorHandle(ShortcutProcessorHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ShortcutProcessorHandle* AllocEmptyShortcutProcessorHandle(ShortcutProcessorHandle* handle)
    {
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    internal static unsafe ShortcutProcessorHandle* CopyShortcutProcessorHandle(ShortcutProcessorHandle* handle, ShortcutProcessorHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(HandleWord*)other);
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    internal static unsafe void ReleaseOtherShortcutStorage(ForeignTextBuffer* storage)
    {
        // Shares the release path with ReleaseShortcutStorage through the common base view.
        ReleaseStorageBase((ShortcutStorageBase*)storage);
    }

    internal static unsafe void ReleaseTextBuffer(TextBuffer* buffer)
    {
        uint data = *(uint*)((byte*)buffer + 4);
        if (data != 0u)
        {
            FreeMemory(data);
        }
    }

    internal static unsafe GenericHandle* CopyGenericHandle(GenericHandle* handle, GenericHandle* other)
    {
        GCHandle source = GCHandle.FromIntPtr(*(HandleWord*)other);
        *(HandleWord*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return handle;
    }

    /// <summary>
    /// Stores only the pointer; the container argument is not recorded.
    /// </summary>
    internal static unsafe ByteVectorIterator* InitStringView(ByteVectorIterator* view, byte* pointer, std._Container_base0* container)
    {
        *(int*)view = (int)pointer;
        return view;
    }

    internal static unsafe void DestroyEntryNotificationRange(EntryNotificationVector* vector, EntryNotificationHandle* first, EntryNotificationHandle* last)
    {
        // Unlike DestroyEntryNotifications, this frees only the slots from first up to last and
        // leaves the vector's pointers untouched, so the caller has to adjust end itself.
        EntryNotificationHandle* current = first;
        while (current != last)
        {
            FreeEntryNotificationHandle(current);
            current = (EntryNotificationHandle*)((byte*)current + 4);
        }
    }

    internal static unsafe void DestroyShortcutRangeItems(ShortcutVector* vector, CExternalShortcutsImpl.ShortCut* first, CExternalShortcutsImpl.ShortCut* last)
    {
        // Destroys the 40-byte elements from first up to last without changing the vector's
        // pointers.
        CExternalShortcutsImpl.ShortCut* current = first;
        while (current != last)
        {
            DestroyShortcut(current);
            current = (CExternalShortcutsImpl.ShortCut*)((byte*)current + 40);
        }
    }

    internal static unsafe void DestroyHandleRange(HandleVector* vector, RemoteSiteRpcHandle* first, RemoteSiteRpcHandle* last)
    {
        // Frees each remote-site handle from first up to last and leaves the vector's pointers as
        // they are.
        RemoteSiteRpcHandle* current = first;
        while (current != last)
        {
            FreeRemoteSiteRpcHandle(current);
            current = (RemoteSiteRpcHandle*)((byte*)current + 4);
        }
    }

    internal static unsafe void ResizeBuffer(ByteRange* range, uint newSize, std._Value_init_tag* value)
    {
        // Example: with first at 1000 and last at 1010, the size is 10. A newSize of 4 moves end
        // to 1004 without freeing anything. A newSize of 14 with capacity end at 1020 zero-fills 4
        // bytes and end becomes 1014. A newSize of 30 exceeds the 20-byte capacity and
        // reallocates. An equal size changes nothing.
        uint last = *(uint*)((byte*)range + 4);
        uint first = *(uint*)range;
        uint size = last - first;
        if (newSize < size)
        {
            *(uint*)((byte*)range + 4) = first + newSize;
        }
        else if (newSize > size)
        {
            // Capacity is counted in bytes from first to the capacity end at offset 8.
            if (newSize > *(uint*)((byte*)range + 8) - first)
            {
                ReallocateBuffer(range, newSize, value);
            }
            else
            {
                *(uint*)((byte*)range + 4) = (uint)FillZeroBytes((byte*)last, newSize - size, (ByteIteratorBase*)range);
            }
        }
    }

    internal static unsafe TextBuffer* CopyTextBuffer(TextBuffer* buffer, ForeignTextBuffer* other)
    {
        *(uint*)buffer = 0;
        *(uint*)((byte*)buffer + 4) = 0;
        // The destination starts zeroed. If the source data word is zero, or CanAdoptBuffer
        // rejects it, ReportInvalidBuffer runs and the destination stays empty. Both words are
        // copied only when adoption is allowed, and the source is not modified.
        uint data = *(uint*)((byte*)other + 4);
        if (data != 0u && CanAdoptBuffer(data))
        {
            *(uint*)buffer = *(uint*)other;
            *(uint*)((byte*)buffer + 4) = *(uint*)((byte*)other + 4);
        }
        else
        {
            ReportInvalidBuffer();
        }
        return buffer;
    }

    internal static unsafe void DisposeInnerShortcuts(InnerShortcutsHolder* holder)
    {
        // The implementation object starts 12 bytes into the holder.
        DestroyShortcutsImpl((CExternalShortcutsImpl*)((byte*)holder + 12));
    }

    internal static unsafe uint ComputeHandleCapacity(HandleVector* vector, uint newSize)
    {
        // Capacity in elements is (capacity end − begin) / 4, and growth adds half of it. A
        // capacity of 10 gives 15, but a request for 20 returns 20. The cap check runs before the
        // addition, so the result never exceeds 1073741823. With a capacity of 0, the result is
        // newSize.
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 2);
        uint half = capacity >> 1;
        if (capacity > 1073741823u - half)
        {
            return 1073741823u;
        }
        uint grown = half + capacity;
        return grown >= newSize ? grown : newSize;
    }

    internal static unsafe RemoteSiteRpcHandle* AllocateHandleArray(HandleAllocator* allocator, uint count)
    {
        // 1073741823 × 4 = 4294967292 is the largest 4-byte multiple that fits in 32 bits. Any
        // larger count would overflow the byte size, so it raises a length error.
        if (count > 1073741823u)
        {
            ThrowLengthError();
        }
        uint bytes = count * 4u;
        void* memory;
        // Sizes of 4096 bytes and more go through AllocateAligned and smaller nonzero sizes
        // through AllocateMemory. A zero count returns null without allocating.
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = AllocateMemory(bytes);
        }
        else
        {
            memory = null;
        }
        return (RemoteSiteRpcHandle*)memory;
    }

    internal static unsafe TreeNode* AllocateNodeArray(NodeAllocator* allocator, uint count)
    {
        // Nodes are 24 bytes each, and 178956970 × 24 = 4294967280 is the largest such product
        // below 2^32.
        if (count > 178956970u)
        {
            ThrowLengthError();
        }
        uint bytes = count * 24u;
        void* memory;
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = AllocateMemory(bytes);
        }
        else
        {
            memory = null;
        }
        return (TreeNode*)memory;
    }

    internal static unsafe uint ComputeEntryCapacity(EntryNotificationVector* vector, uint newSize)
    {
        // Follows the same half-again growth and cap as ComputeHandleCapacity, for 4-byte
        // notification slots.
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 2);
        uint half = capacity >> 1;
        if (capacity > 1073741823u - half)
        {
            return 1073741823u;
        }
        uint grown = half + capacity;
        return grown >= newSize ? grown : newSize;
    }

    internal static unsafe EntryNotificationHandle* AllocateEntryNotificationArray(EntryAllocator* allocator, uint count)
    {
        if (count > 1073741823u)
        {
            ThrowLengthError();
        }
        uint bytes = count * 4u;
        void* memory;
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = AllocateMemory(bytes);
        }
        else
        {
            memory = null;
        }
        return (EntryNotificationHandle*)memory;
    }

    internal static unsafe uint ComputeShortcutCapacity(ShortcutVector* vector, uint newSize)
    {
        // Divides by the 40-byte element size, and 107374182 × 40 = 4294967280 sets the cap.
        // Example: a capacity of 4 grows to 6, unless newSize asks for more.
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 40);
        uint half = capacity >> 1;
        if (capacity > 107374182u - half)
        {
            return 107374182u;
        }
        uint grown = half + capacity;
        return grown >= newSize ? grown : newSize;
    }

    internal static unsafe CExternalShortcutsImpl.ShortCut* AllocateShortcutArray(ShortcutAllocator* allocator, uint count)
    {
        // Uses the same overflow cap as ComputeShortcutCapacity, so 40 × count always fits in 32
        // bits.
        if (count > 107374182u)
        {
            ThrowLengthError();
        }
        uint bytes = count * 40u;
        void* memory;
        if (bytes >= 4096u)
        {
            memory = AllocateAligned(bytes);
        }
        else if (bytes != 0u)
        {
            memory = AllocateMemory(bytes);
        }
        else
        {
            memory = null;
        }
        return (CExternalShortcutsImpl.ShortCut*)memory;
    }

    [SecuritySafeCritical]
    internal static unsafe object ReadHandleTarget(GenericHandle* handle)
    {
        // Returns the target without a cast, which is null for a handle made by Alloc(null).
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        return gcHandle.Target;
    }

    internal static unsafe void DestroyTextStorage(TextStorageHolder* holder)
    {
        ReleaseTextStorage((TextStorage*)holder);
    }

    internal static unsafe void ReleaseTextStorage(TextStorage* storage)
    {
        // Frees the block at offset 4 with a 24-byte size, the same size that AllocateNodeArray
        // uses for nodes, and skips the call when that word is zero.
        uint data = *(uint*)((byte*)storage + 4);
        if (data != 0u)
        {
            DeleteMemory((void*)data, 24u);
        }
    }

    internal static unsafe void DestroyNodeTree(NodeTree* tree, NodeAllocator* allocator, TreeNode* rootNode)
    {
        // A nonzero byte at offset 13 ends the walk. Each pass recurses into the child at offset
        // 8, then reads the child at offset 0 before the current node is destroyed, so recursion
        // only goes down one side and the loop handles the other.
        while (*((sbyte*)rootNode + 13) == 0)
        {
            DestroyNodeTree(tree, allocator, (TreeNode*)*(int*)((byte*)rootNode + 8));
            TreeNode* erased = rootNode;
            rootNode = (TreeNode*)*(int*)rootNode;
            DestroyNode(allocator, erased);
        }
    }

    internal static unsafe void DestroyNode(NodeAllocator* allocator, TreeNode* node)
    {
        TreeNodeValue* value = (TreeNodeValue*)((byte*)node + 16);
        // The node value starts at offset 16. Its control-site handle at value + 4 is freed before
        // the 24-byte node itself is deleted.
        FreeControlSiteRpcHandle((ControlSiteRpcHandle*)((byte*)value + 4));
        DeleteMemory(node, 24u);
    }

    internal static unsafe void DestroyShortcutTable(ShortcutTable* table)
    {
        // Destroys each 40-byte element but leaves begin and end unchanged and frees no storage.
        CExternalShortcutsImpl.ShortCut* last = (CExternalShortcutsImpl.ShortCut*)*(int*)((byte*)table + 4);
        CExternalShortcutsImpl.ShortCut* current = (CExternalShortcutsImpl.ShortCut*)*(int*)table;
        while (current != last)
        {
            DestroyShortcut(current);
            current = (CExternalShortcutsImpl.ShortCut*)((byte*)current + 40);
        }
    }

    internal static unsafe void DestroyEntryNotificationList(EntryNotificationList* list)
    {
        // Frees every handle from begin to end without resetting end or releasing the array.
        EntryNotificationHandle* last = (EntryNotificationHandle*)*(int*)((byte*)list + 4);
        EntryNotificationHandle* current = (EntryNotificationHandle*)*(int*)list;
        while (current != last)
        {
            FreeEntryNotificationHandle(current);
            current = (EntryNotificationHandle*)((byte*)current + 4);
        }
    }

    internal static unsafe void DestroyHandleList(HandleList* list)
    {
        // Frees every remote-site handle from begin to end and leaves the list's pointers and
        // storage as they are.
        RemoteSiteRpcHandle* last = (RemoteSiteRpcHandle*)*(int*)((byte*)list + 4);
        RemoteSiteRpcHandle* current = (RemoteSiteRpcHandle*)*(int*)list;
        while (current != last)
        {
            FreeRemoteSiteRpcHandle(current);
            current = (RemoteSiteRpcHandle*)((byte*)current + 4);
        }
    }

    internal static unsafe void ReleaseBlock(MemoryBlock* block, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)] bool deallocate)
    {
        // Returns the 8-byte block only when deallocate is true; otherwise the call does nothing.
        if (deallocate)
        {
            DeleteMemory(block, 8u);
        }
    }

    internal static unsafe void* GetBlockData(MemoryBlock* block)
    {
        // The data area begins 4 bytes after the start of the block.
        return (byte*)block + 4;
    }

    internal static unsafe byte* CopyBytes(byte* first, byte* last, byte* destination, ByteIteratorBase* allocator)
    {
        // memmove allows the source and destination to overlap. Example: copying 5 bytes to
        // address 2000 returns 2005, one past the last byte written. The allocator argument is not
        // used.
        int count = (int)(last - first);
        memmove(destination, first, (uint)count);
        return destination + count;
    }

    internal static unsafe void ReleaseManagedHandle(ManagedHandleHolder* holder)
    {
        // Passes the holder's first 32-bit word to ReleaseContextHandle.
        ReleaseContextHandle(*(int*)holder);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGenericHandle(GenericHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(*(HandleWord*)handle);
        gcHandle.Free();
        *(HandleWord*)handle = HandleWord.Zero;
    }

    internal static unsafe void HandleScorePost(CScorePost* scorePost, NarrowString* value)
    {
    }

    internal static unsafe void ExchangeScoreData(CScorePost* scorePost, CDataExchange* exchange, CCabrilloSetup* setup, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)] bool saveAndValidate)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CopyCabrilloFileName(CScorePost* scorePost, CCabrilloSetup* setup)
    {
        // With a null setup nothing is copied and the method still returns true; it never returns
        // false.
        if (setup != null)
        {
            // The name is read from the object 2500 bytes into the setup and scanned up to its NUL
            // terminator. For "ab.log" the loop stops after 6 bytes, so AssignText gets a length
            // of 6 and the terminator is not copied.
            sbyte* fileName = GetFrameWorkText((AtlFrameWork*)((byte*)setup + 2500));
            sbyte* end = fileName;
            while (*end != 0)
            {
                end++;
            }
            int length = (int)(end - fileName);
            // The destination text object starts 44 bytes into the score post.
            AssignText((NarrowString*)((byte*)scorePost + 44), fileName, (uint)length);
        }
        return true;
    }
}
