/*
 * Submits a contest score through a web service proxy and logs the request and reply. It also
 * holds mixed-mode runtime support: module load and unload bookkeeping, exit-callback lists, a
 * per-domain lock object and helpers over native buffers. Native strings are read straight from
 * their memory layout and turned into managed strings before use. Loading raises a shared load
 * count inside a constrained region, and each unload or failed load lowers it; whichever drop
 * reaches zero runs the final teardown. Exit callbacks sit in encoded, growable arrays guarded by
 * a monitor on a lazily created object with a reference count.
 */
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;
using msclr.interop;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.EnterpriseServices;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using UDP;

internal partial class Module1
{
    /// <summary>
    /// Reads the three native strings and points the proxy at url when it is non-empty. It then
    /// sends xml, and when logFile is non-empty it appends the sent XML and the reply, wrapped in
    /// response tags, to that file. Any exception from the call or the log write ends the method
    /// with nothing returned or rethrown.
    /// </summary>
    internal unsafe static void SubmitContestScore(std.NarrowString* url, std.NarrowString* xml, std.NarrowString* logFile)
    {
        StreamWriter streamWriter;
        sbyte* logFileChars;
        string request;
        sbyte* xmlChars;
        sbyte* urlChars;
        ContestScoreService contestScoreService = new ContestScoreService();
        // Offset 16 holds the string's length and offset 20 its capacity; an empty url keeps the
        // proxy's default address.
        if ((uint)(*(int*)((uint)url + 16U)) > 0U)
        {
            urlChars = (sbyte*)url;
            // A capacity below 16 means the characters sit inline at the object's start; at 16 or
            // more the first word points to a heap buffer. For example, capacity 15 is read in
            // place and capacity 31 follows the pointer.
            if (16U <= (uint)(*(int*)((uint)url + 20U)))
            {
                urlChars = (sbyte*)(*(int*)url);
            }
            contestScoreService.Url = new string(urlChars);
        }
        try
        {
            xmlChars = (sbyte*)xml;
            // Same inline-or-heap choice as for url.
            if (16U <= (uint)(*(int*)((uint)xml + 20U)))
            {
                xmlChars = (sbyte*)(*(int*)xml);
            }
            request = new string(xmlChars);
            string reply = contestScoreService.SubmitScore(request);
            if (*(int*)((uint)logFile + 16U) != 0)
            {
                logFileChars = (sbyte*)logFile;
                if (16U <= (uint)(*(int*)((uint)logFile + 20U)))
                {
                    logFileChars = (sbyte*)(*(int*)logFile);
                }
                // Opened for appending with UTF-16 encoding, so each call adds a request line and
                // a response line at the end of the file; it is closed even when a write fails.
                streamWriter = new StreamWriter(new string(logFileChars), true, new UnicodeEncoding());
                try
                {
                    streamWriter.Write(request);
                    streamWriter.Write(streamWriter.NewLine);
                    streamWriter.Write("<response>");
                    streamWriter.Write(reply);
                    streamWriter.Write("</response>");
                    streamWriter.Write(streamWriter.NewLine);
                }
                finally
                {
                    streamWriter.Close();
                    if (streamWriter != null)
                    {
                        streamWriter.Dispose();
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Both overloads hand the object to TidyVector; this one only reinterprets the pointer type.
    /// </summary>
    internal unsafe static void DestroyTaBuffer(std.SuObject* self)
    {
        TidyVector((std.ta*)self);
    }

    internal unsafe static void DestroyTaBuffer(std.ta* self)
    {
        TidyVector(self);
    }

    internal unsafe static void FreeHeldBlock(std.HeldSharedPointer* self)
    {
        // The word at offset 4 holds the block; zero leaves nothing to free.
        uint block = (uint)(*(int*)((uint)self + 4U));
        if (block != 0U)
        {
            ReleaseSharedReference(block);
        }
    }

    /// <summary>
    /// Moves a three-word buffer. Target's own contents are released by TidyRecord first, then the
    /// three words are taken over and zeroed in the source, so only target frees them later.
    /// Self-assignment returns target unchanged.
    /// </summary>
    internal unsafe static std.RecordVector* MoveAssignBuffer(std.RecordVector* target, std.RecordVector* _Right)
    {
        if (target != _Right)
        {
            TidyRecord(target);
            *(int*)target = *(int*)_Right;
            *(int*)((uint)target + 4U) = *(int*)((uint)_Right + 4U);
            *(int*)((uint)target + 8U) = *(int*)((uint)_Right + 8U);
            *(int*)_Right = 0;
            *(int*)((uint)_Right + 4U) = 0;
            *(int*)((uint)_Right + 8U) = 0;
        }
        return target;
    }

    internal unsafe static void NoOpDestructor(std.te* self)
    {
    }

    /// <summary>
    /// Runs DestroyContainedStreamBuffer on the object, then frees it with the 60-byte sized delete
    /// only when _Dealloc is true, so the same path serves in-place and heap destruction.
    /// </summary>
    internal unsafe static void DestroyFixedBlock(std.StreamBufferBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        DestroyContainedStreamBuffer(self);
        if (_Dealloc)
        {
            delete(self, 60U);
        }
    }

    /// <summary>
    /// The contained data starts after the first 4-byte word; GetSmallDataAddress uses the same
    /// offset for the smaller type.
    /// </summary>
    internal unsafe static void* GetDataAddress(std.StreamBufferBlock* self)
    {
        return (void*)((uint)self + 4U);
    }

    internal unsafe static void ClearContainer(std.StreamBufferBlock* self)
    {
        ResetStreamBufferHeader((std.streambuf*)((uint)self + 4U));
    }

    /// <summary>
    /// Always returns null, whatever _Where is.
    /// </summary>
    internal unsafe static std.StreamIterator* GetInsertNull(std.StreamBufferBlock* self, void* _Where)
    {
        return null;
    }

    internal unsafe static std.StreamIterator* GetBeginIterator(std.StreamBufferBlock* self, void* _Where)
    {
        return (std.StreamIterator*)GetBufferStart((std.streambuf*)((uint)self + 4U));
    }

    /// <summary>
    /// Nothing to tear down besides the 16-byte block itself, which is freed only when _Dealloc is
    /// true.
    /// </summary>
    internal unsafe static void DestroySmallBlock(std.CharPointerVectorBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 16U);
        }
    }

    internal unsafe static void* GetSmallDataAddress(std.CharPointerVectorBlock* self)
    {
        return (void*)((uint)self + 4U);
    }

    internal unsafe static void InsertRange(std.CharPointerVectorBlock* self, sbyte** _Elem1, sbyte** _Elem2)
    {
        InsertCharPointers((std.CharPointerVector*)((uint)self + 4U), _Elem1, _Elem2);
    }

    /// <summary>
    /// Frees the guarded 60-byte object if the guard's word is non-zero; a zero word leaves nothing
    /// to free.
    /// </summary>
    internal unsafe static void ReleaseGuard(std.j.__l2._Guard_type* self)
    {
        uint block = (uint)(*(int*)self);
        if (block != 0U)
        {
            delete((void*)block, 60U);
        }
    }

    internal unsafe static void ReleaseGuard(std.i.__l2._Guard_type* self)
    {
        uint block = (uint)(*(int*)self);
        if (block != 0U)
        {
            delete((void*)block, 60U);
        }
    }

    /// <summary>
    /// Copies the first word directly and delegates the member at offset 4 to AssignString.
    /// </summary>
    [SpecialName]
    internal unsafe static std.sw* CopyAssign(std.sw* target, std.sw* source)
    {
        *(int*)target = *(int*)source;
        AssignString((std.NarrowString*)((uint)target + 4U), (std.NarrowString*)((uint)source + 4U));
        return target;
    }

    /// <summary>
    /// These helpers always throw, giving the load path typed loader exceptions; the nested form
    /// carries both the first failure and the one raised while cleaning up.
    /// </summary>
    internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoader.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowLoadFailure(string errorMessage)
    {
        throw new ModuleLoader.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadFailure(string errorMessage, Exception innerException)
    {
        throw new ModuleLoader.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        ModuleLoader.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Rebuilds the GUID from its native layout: a 32-bit field at 0, 16-bit fields at 4 and 6,
    /// then single bytes at 8 through 15.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Guid ToManagedGuid(_GUID* guid)
    {
        return new Guid((uint)(*(int*)guid), *(ushort*)((uint)guid + 4U), *(ushort*)((uint)guid + 6U), *(byte*)((uint)guid + 8U), *(byte*)((uint)guid + 9U), *(byte*)((uint)guid + 10U), *(byte*)((uint)guid + 11U), *(byte*)((uint)guid + 12U), *(byte*)((uint)guid + 13U), *(byte*)((uint)guid + 14U), *(byte*)((uint)guid + 15U));
    }

    /// <summary>
    /// Returns false while the stored DllMain reason is 0 or 1 (process detach or attach) and true
    /// for any other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint reason = __scrt_native_dllmain_reason;
        if (reason == 0U || reason == 1U)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Ignores cookie and always returns 0.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static int NoOpExitCallback(void* cookie)
    {
        GC.KeepAlive(2147483647);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupPending()
    {
        // True when AreInitializersPending() holds and InitializersRan is unset, or when
        // IsNativeStartupSafe() holds, NativeStartupBegun is unset and native startup is still
        // uninitialized.
        return (AreInitializersPending() && !InitializersRan) || (IsNativeStartupSafe() && !NativeStartupBegun && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupFlagSet()
    {
        return DefaultDomainInitialized;
    }

    /// <summary>
    /// These reset the load and unload bookkeeping: counters go to zero, the flag to false and each
    /// progress slot to None.
    /// </summary>
    internal static void ClearInitCounter()
    {
        InitCounter = 0;
    }

    /// <summary>
    /// Clearing UnloadFlag reopens the once-only latch that OnModuleUnload takes.
    /// </summary>
    internal static void ClearUnloadFlag()
    {
        UnloadFlag = 0;
    }

    internal static void ClearMonitorFlag()
    {
        MonitorFlag = false;
    }

    internal static void ResetExitProgress()
    {
        ExitProgress = ModuleLoader.Progress.None;
    }

    internal static void ResetUnloadProgress()
    {
        UnloadProgress = ModuleLoader.Progress.None;
    }

    internal static void ResetRegisterProgress()
    {
        RegisterProgress = ModuleLoader.Progress.None;
    }

    internal static void ResetLoadProgress()
    {
        LoadProgress = ModuleLoader.Progress.None;
    }

    /// <summary>
    /// Sets the failure message first so that, if InitializeDefaultDomain throws, LoadCppModule
    /// reports this phase.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(ModuleLoader.LanguageSupport* exceptionContext)
    {
        SetHandleTarget((GcHandleSlot*)exceptionContext, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void RegisterUnloadEvents(ModuleLoader.LanguageSupport* exceptionContext)
    {
        // Records this phase's message before registering OnModuleUnload, for the same reason.
        SetHandleTarget((GcHandleSlot*)exceptionContext, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new EventHandler(OnModuleUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the registered exit callbacks and clears InitializersRan. Native teardown with _cexit
    /// runs only when NativeStartupCompleted is set, and afterwards the startup state returns to
    /// uninitialized. NativeStartupBegun is cleared in every case.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int RunExitCallbacks(void* cookie)
    {
        _exit_callback();
        InitializersRan = false;
        if (NativeStartupCompleted)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_uninitialized;
            NativeStartupCompleted = false;
        }
        NativeStartupBegun = false;
        return 0;
    }

    /// <summary>
    /// Acts only once InitCounter is non-zero, and only once: Interlocked.Exchange latches
    /// UnloadFlag to 1, so repeated or concurrent unload events return. It then lowers LoadCount,
    /// runs the app exit callback, and calls UninitializeModule only when the count reached zero.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnModuleUnload(object sender, EventArgs e)
    {
        if (InitCounter != 0 && Interlocked.Exchange(ref UnloadFlag, 1) == 0)
        {
            bool lastUnload = Interlocked.Decrement(ref LoadCount) == 0;
            RunAppExitCallback();
            if (lastUnload)
            {
                UninitializeModule();
            }
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void DecrementLoadCountOnFailure(ModuleLoader.LanguageSupport* exceptionContext, Exception innerException)
    {
        // Undoes the increment made in LoadCppModule; any exception here is wrapped together with
        // the original load failure.
        try
        {
            bool lastUnload = Interlocked.Decrement(ref LoadCount) == 0;
            RunAppExitCallback();
            if (lastUnload)
            {
                UninitializeModule();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedLoadFailure(innerException, ex);
        }
    }

    [SecurityCritical]
    internal unsafe static ModuleLoader.LanguageSupport* AllocateHandleSlot(ModuleLoader.LanguageSupport* self)
    {
        AllocGcHandle((GcHandleSlot*)self);
        return self;
    }

    [SecurityCritical]
    internal unsafe static void FreeHandleSlot(ModuleLoader.LanguageSupport* exceptionContext)
    {
        ReleaseGcHandle((GcHandleSlot*)exceptionContext);
    }

    /// <summary>
    /// Main load path: sets the generic failure message, raises the load count and runs
    /// InitializeModule. Later phases overwrite the message, so the error names where loading
    /// stopped.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void LoadCppModule(ModuleLoader.LanguageSupport* exceptionContext)
    {
        bool loadCountRaised = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((GcHandleSlot*)exceptionContext, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // Work in the finally block of a constrained region cannot be cut short by a thread
            // abort, so loadCountRaised is true exactly when LoadCount was raised.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref LoadCount);
                loadCountRaised = true;
            }
            InitializeModule(exceptionContext);
        }
        catch (Exception ex)
        {
            // The count is lowered only if it was raised. The failure is then rethrown with the
            // phase message from the handle slot and the original exception.
            if (loadCountRaised)
            {
                DecrementLoadCountOnFailure(exceptionContext, ex);
            }
            ThrowLoadFailure(GetHandleTarget((GcHandleSlot*)exceptionContext), ex);
        }
    }

    /// <summary>
    /// The slot's first 4-byte word holds a GCHandle as an integer. These methods read or replace
    /// its target string or free it, and AllocGcHandle must have filled the slot first.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static string GetHandleTarget(GcHandleSlot* self)
    {
        IntPtr value = new IntPtr(*(int*)self);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        return (string)gchandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static GcHandleSlot* SetHandleTarget(GcHandleSlot* self, string t)
    {
        IntPtr value = new IntPtr(*(int*)self);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        gchandle.Target = t;
        return self;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseGcHandle(GcHandleSlot* self)
    {
        IntPtr value = new IntPtr(*(int*)self);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        // Zeroing the word after Free leaves the slot no longer naming the freed handle.
        gchandle.Free();
        *(int*)self = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static GcHandleSlot* AllocGcHandle(GcHandleSlot* self)
    {
        // Allocates a handle with no target; SetHandleTarget fills it in later.
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)self = value.ToInt32();
        return self;
    }

    internal unsafe static void RegisterAtExitCallback()
    {
        _atexit_m(&FreeFacetList);
    }

    /// <summary>
    /// Prepends a node for _This to the list headed by FacetListHead: word 0 links to the old head
    /// and word 4 holds the facet. If setup throws, the finally block frees the 8-byte allocation.
    /// </summary>
    internal unsafe static void PushFacetNode(std._Facet_base* _This)
    {
        std._Fac_node* memory = (std._Fac_node*)@new(8U);
        std._Fac_node* node;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(int*)memory = (int)FacetListHead;
                *(int*)((uint)memory + 4U) = (int)_This;
                node = memory;
            }
            else
            {
                node = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, 8U);
            }
        }
        FacetListHead = node;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueType GetStoredObject()
    {
        // StoredObjectHandle holds a GCHandle as a raw pointer; null means nothing has been stored.
        if (StoredObjectHandle != null)
        {
            IntPtr value = new IntPtr(StoredObjectHandle);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void StoreObject(object value)
    {
        // Clears the old raw value before AllocStoredObjectHandle stores the new object.
        StoredObjectHandle = null;
        AllocStoredObjectHandle(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStoredObject()
    {
        return GetStoredObjectTarget() != null;
    }

    /// <summary>
    /// Creates the lock object on first entry with its count at zero, then counts this entry.
    /// ExitLockScope calls FreeStoredObjectHandle when the count falls back to zero, so entries and
    /// exits must pair.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLockScope()
    {
        if (!HasStoredObject())
        {
            StoreObject(new object());
            LockScopeCount = 0;
        }
        LockScopeCount = LockScopeCount + 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLockScope()
    {
        LockScopeCount = LockScopeCount - 1;
        if (LockScopeCount == 0)
        {
            FreeStoredObjectHandle();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterMonitor()
    {
        Monitor.Enter(GetStoredObjectTarget());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitMonitor()
    {
        Monitor.Exit(GetStoredObjectTarget());
    }

    /// <summary>
    /// Locks only when the object exists and reports whether it did; TryExitMonitor is the matching
    /// release in _atexit_helper's finally block.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterMonitor()
    {
        bool entered = false;
        if (HasStoredObject())
        {
            EnterMonitor();
            entered = true;
        }
        return entered;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitMonitor()
    {
        bool exited = false;
        if (HasStoredObject())
        {
            ExitMonitor();
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Enters a lock scope, creating the object if needed, and reports whether it now exists;
    /// ReleaseLockScope ends the scope.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureStoredObject()
    {
        EnterLockScope();
        return HasStoredObject();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseLockScope()
    {
        ExitLockScope();
    }

    /// <summary>
    /// Appends func to an exit list held as encoded begin and end pointers plus a capacity in
    /// entries, under the lock object's monitor. Returns 0 once func is stored, and -1 for a null
    /// func, a missing lock object or an allocation failure.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, void** __ponexitend_e, void** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        if (func == null)
        {
            return -1;
        }
        if (TryEnterMonitor())
        {
            try
            {
                try
                {
                    void** onexitbegin = (void**)DecodePointer(*(int*)__ponexitbegin_e);
                    void** onexitend = (void**)DecodePointer(*(int*)__ponexitend_e);
                    // used is the byte length of the stored entries. With 4-byte entries, used >>
                    // 2 is their count, so the list grows once the count reaches the capacity.
                    int used = (int)((byte*)onexitend - (byte*)onexitbegin);
                    if (*__pexit_list_size - 1U < ((uint)used >> 2))
                    {
                        try
                        {
                            // Growth adds the current byte size, capped at 2048 bytes, and raises
                            // the capacity by its current value, capped at 512 entries. For
                            // example, 32 entries (128 bytes) become 64 entries in 256 bytes, and
                            // 1024 entries (4096 bytes) become 1536 entries in 6144 bytes.
                            uint bytes = *__pexit_list_size * 4U;
                            uint byteGrowth;
                            if (bytes < 2048U)
                            {
                                byteGrowth = bytes;
                            }
                            else
                            {
                                byteGrowth = 2048U;
                            }
                            IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)onexitbegin), new IntPtr((int)(bytes + byteGrowth)));
                            // ReAllocHGlobal may move the block, so end is rebuilt from the saved
                            // byte length before begin is replaced.
                            onexitend = (void**)((byte*)block.ToPointer() + used);
                            onexitbegin = (void**)block.ToPointer();
                            uint size = *__pexit_list_size;
                            uint growth;
                            if (512U < size)
                            {
                                growth = 512U;
                            }
                            else
                            {
                                growth = size;
                            }
                            *__pexit_list_size = size + growth;
                        }
                        catch (OutOfMemoryException)
                        {
                            // If the larger growth fails, a second reallocation asks for a small
                            // fixed increase of four entries, which the capacity then counts.
                            IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)onexitbegin), new IntPtr((int)(*__pexit_list_size * 4U + 16U)));
                            onexitend = (void**)((byte*)block.ToPointer() + used);
                            onexitbegin = (void**)block.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4U;
                        }
                    }
                    *onexitend = func;
                    onexitend++;
                    // registered marks success; both pointers are stored back encoded only after
                    // the entry is written.
                    registered = func;
                    *(int*)__ponexitbegin_e = (int)EncodePointer((void*)onexitbegin);
                    *(int*)__ponexitend_e = (int)EncodePointer((void*)onexitend);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // The monitor is released even when allocation failed.
                TryExitMonitor();
            }
            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Creates the lock object, then allocates an empty 128-byte list of 32 four-byte entries, with
    /// begin equal to end. Returns 1 only when the lock object exists.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (EnsureStoredObject())
        {
            IntPtr list = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(list.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32U;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain exit list, but returns 1 whether or not the lock object
    /// exists.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (EnsureStoredObject())
        {
            IntPtr list = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32U;
        }
        return 1;
    }

    /// <summary>
    /// Exception filter that reads the record through the first word of the exception pointers. Any
    /// code other than the one checked returns 0, leaving the exception to other handlers. A match
    /// is saved as the current exception, with its context from the second word, and terminate is
    /// called.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
    internal unsafe static int FilterCppException(_EXCEPTION_POINTERS* pExPtrs)
    {
        EHExceptionRecord* record = (EHExceptionRecord*)(*(int*)pExPtrs);
        if (*(int*)record != -529697949)
        {
            return 0;
        }
        *(int*)__current_exception() = (int)record;
        *(int*)__current_exception_context() = *(int*)((uint)pExPtrs + 4U);
        terminate();
        return 0;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ModuleLoader.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata token, resolves it within this module and returns the
    /// method's native entry point.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
