// Stand-in for the mixed-mode C runtime's startup and exit: load state, the module's initialisers, exit lists, pointer encoding and terminate.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // The load count: raised by LoadCppModule, lowered by each unload or failed load.
    internal static int LoadCount;

    // The per-process initialisers ran (InitializersRan); native startup was begun
    // (NativeStartupBegun) and completed (NativeStartupCompleted) by this module; the default
    // domain's startup finished (DefaultDomainInitialized).
    internal static bool InitializersRan;

    internal static bool NativeStartupBegun;

    internal static bool NativeStartupCompleted;

    internal static bool DefaultDomainInitialized;

    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    // The DllMain reason being handled: 1 (attach) while native startup runs, none otherwise.
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    // Unload latch, completed loads and whether the lock object was set up for this load.
    internal static int UnloadFlag;

    internal static int InitCounter;

    internal static bool MonitorFlag;

    // Progress of the initialisers, the load, the app domain's exit list (run on unload) and the
    // module's exit list.
    internal static ModuleLoader.Progress RegisterProgress;

    internal static ModuleLoader.Progress LoadProgress;

    internal static ModuleLoader.Progress UnloadProgress;

    internal static ModuleLoader.Progress ExitProgress;

    // The module's exit list and the app domain's: encoded begin and end, capacity in entries.
    // Typed void* rather than as lists of function pointers, a type Mono's JIT cannot load.
    internal static unsafe void* __onexitbegin_m;

    internal static unsafe void* __onexitend_m;

    internal static uint __exit_list_size;

    internal static unsafe void* __onexitbegin_app_domain;

    internal static unsafe void* __onexitend_app_domain;

    internal static uint __exit_list_size_app_domain;

    // Head of the facet registry that PushFacetNode prepends to and FreeFacetList frees.
    internal static unsafe std._Fac_node* FacetListHead;

    // The GCHandle of the lock object and the count of open lock scopes.
    internal static unsafe void* StoredObjectHandle;

    internal static int LockScopeCount;

    // Encoded pointers are indexes into this table, so they fit the 32-bit words that hold them.
    private static readonly List<long> encodedPointers = new List<long> { 0L };

    private static readonly Dictionary<long, int> pointerCodes = new Dictionary<long, int> { { 0L, 0 } };

    [ThreadStatic]
    private static unsafe int* currentExceptionSlots;

    /// <summary>
    /// The module's initialisation, run by LoadCppModule under a raised load count: the default
    /// domain's startup, then the app domain's exit list with the lock object, then the unload
    /// events. Each phase names itself in exceptionContext before it runs.
    /// </summary>
    internal static unsafe void InitializeModule(ModuleLoader.LanguageSupport* exceptionContext)
    {
        LoadProgress = ModuleLoader.Progress.Started;
        InitializeDefaultAppDomain(exceptionContext);
        SetHandleTarget((GcHandleSlot*)exceptionContext, "The C++ module failed to load while setting up the appdomain exit list.\n");
        _initatexit_app_domain();
        MonitorFlag = true;
        RegisterUnloadEvents(exceptionContext);
        InitCounter = InitCounter + 1;
        LoadProgress = ModuleLoader.Progress.Completed;
    }

    /// <summary>
    /// The default domain's startup, while IsNativeStartupPending says some is due: native startup
    /// once, then the module exit list and the static initialisers, whose order is kept.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain()
    {
        if (!IsNativeStartupPending())
        {
            return;
        }
        if (IsNativeStartupSafe() && !NativeStartupBegun && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_uninitialized)
        {
            NativeStartupBegun = true;
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_initializing;
            __scrt_native_dllmain_reason = 1u;
            // The native side's one start-up task here: the heap maps its first region.
            lock (heapLock)
            {
                if (heapEnd == 0u)
                {
                    MapHeapRegion(0u);
                }
            }
            __scrt_native_dllmain_reason = uint.MaxValue;
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_initialized;
            NativeStartupCompleted = true;
        }
        if (AreInitializersPending() && !InitializersRan)
        {
            RegisterProgress = ModuleLoader.Progress.Started;
            _initatexit_m();
            CreateGlobalMutex();
            RegisterExitHandler();
            RegisterShortcutExitHandler();
            RegisterAtExitCallback();
            InitializersRan = true;
            RegisterProgress = ModuleLoader.Progress.Completed;
        }
        DefaultDomainInitialized = true;
    }

    /// <summary>
    /// True while the initialisers have not been started; one that failed part way is not rerun.
    /// </summary>
    internal static bool AreInitializersPending()
    {
        return RegisterProgress == ModuleLoader.Progress.None;
    }

    /// <summary>
    /// True when native startup may run now, that is outside a DllMain attach or detach.
    /// </summary>
    internal static bool IsNativeStartupSafe()
    {
        return __scrt_is_safe_for_managed_code();
    }

    /// <summary>
    /// The last unload's teardown: the module's exit list runs, with native teardown when this
    /// module started the native side, and the load bookkeeping returns to its first state so a
    /// later load starts over.
    /// </summary>
    internal static unsafe void UninitializeModule()
    {
        RunExitCallbacks(null);
        DefaultDomainInitialized = false;
        ClearInitCounter();
        ClearUnloadFlag();
        ClearMonitorFlag();
        ResetRegisterProgress();
        ResetLoadProgress();
        ResetUnloadProgress();
        ResetExitProgress();
    }

    /// <summary>
    /// Registered at exit by RegisterAtExitCallback: frees the facet registry's 8-byte nodes,
    /// newest first, and leaves the registry empty.
    /// </summary>
    internal static unsafe void FreeFacetList()
    {
        while (FacetListHead != null)
        {
            std._Fac_node* node = FacetListHead;
            FacetListHead = (std._Fac_node*)*(int*)node;
            delete(node, 8u);
        }
    }

    /// <summary>
    /// The lock object: AllocStoredObjectHandle keeps it through a GCHandle in StoredObjectHandle,
    /// GetStoredObjectTarget returns it or null, FreeStoredObjectHandle frees the handle.
    /// </summary>
    internal static unsafe void AllocStoredObjectHandle(object value)
    {
        StoredObjectHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object GetStoredObjectTarget()
    {
        return StoredObjectHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(StoredObjectHandle)).Target;
    }

    internal static unsafe void FreeStoredObjectHandle()
    {
        if (StoredObjectHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(StoredObjectHandle)).Free();
            StoredObjectHandle = null;
        }
    }

    /// <summary>
    /// Registers func on the module's exit list: 0 once stored, -1 when the list is not set up.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> func)
    {
        fixed (uint* size = &__exit_list_size)
        fixed (void** end = &__onexitend_m)
        fixed (void** begin = &__onexitbegin_m)
        {
            return _atexit_helper(func, size, end, begin);
        }
    }

    internal static unsafe void _exit_callback()
    {
        ExitProgress = ModuleLoader.Progress.Started;
        RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
        ExitProgress = ModuleLoader.Progress.Completed;
    }

    internal static unsafe void _app_exit_callback()
    {
        UnloadProgress = ModuleLoader.Progress.Started;
        RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
        UnloadProgress = ModuleLoader.Progress.Completed;
    }

    /// <summary>
    /// Calls the list's functions, the last registered first, including any registered while it
    /// runs, then frees the list and ends the lock scope it opened. A list never set up is skipped.
    /// </summary>
    private static unsafe void RunExitList(ref void* begin, ref void* end, ref uint size)
    {
        if (begin == null)
        {
            return;
        }
        while (true)
        {
            void** first = (void**)DecodePointer((int)begin);
            void** last = (void**)DecodePointer((int)end);
            if (last == first)
            {
                Marshal.FreeHGlobal(new IntPtr(first));
                break;
            }
            last--;
            end = EncodePointer(last);
            delegate*<void> callback = (delegate*<void>)*last;
            callback();
        }
        begin = null;
        end = null;
        size = 0u;
        ReleaseLockScope();
    }

    /// <summary>
    /// The C runtime's exit processing that leaves the process running: the standard streams are
    /// flushed.
    /// </summary>
    internal static void _cexit()
    {
        Console.Out.Flush();
        Console.Error.Flush();
    }

    /// <summary>
    /// Hides a pointer behind a code that fits a 32-bit word; DecodePointer gives it back. Null
    /// encodes as 0.
    /// </summary>
    internal static unsafe void* EncodePointer(void* pointer)
    {
        lock (encodedPointers)
        {
            if (!pointerCodes.TryGetValue((long)pointer, out int code))
            {
                code = encodedPointers.Count;
                encodedPointers.Add((long)pointer);
                pointerCodes.Add((long)pointer, code);
            }
            return (void*)code;
        }
    }

    internal static unsafe void* DecodePointer(int code)
    {
        lock (encodedPointers)
        {
            return (void*)encodedPointers[code];
        }
    }

    /// <summary>
    /// The calling thread's words for the C++ exception being handled and for its context record.
    /// </summary>
    internal static unsafe void* __current_exception()
    {
        if (currentExceptionSlots == null)
        {
            currentExceptionSlots = (int*)@new(8u);
            currentExceptionSlots[0] = 0;
            currentExceptionSlots[1] = 0;
        }
        return currentExceptionSlots;
    }

    internal static unsafe void* __current_exception_context()
    {
        return (int*)__current_exception() + 1;
    }

    /// <summary>
    /// std::terminate: an unhandled C++ exception ends the process.
    /// </summary>
    internal static void terminate()
    {
        Environment.FailFast("A C++ exception was not handled; the C++ runtime called terminate.");
    }
}
