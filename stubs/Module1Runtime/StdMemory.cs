// Stand-in for the C++ standard library's shared pointers, function objects and owning holders used by Module1.
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// A shared pointer is two words: the object and the control block, which counts the shared
    /// references at 4 and the weak ones, plus one for all shared references together, at 8. The
    /// last weak reference frees the block.
    /// </summary>
    internal static unsafe TextBuffer* InitTextBuffer(TextBuffer* pointer)
    {
        *(int*)pointer = 0;
        *(int*)((byte*)pointer + 4) = 0;
        return pointer;
    }

    /// <summary>
    /// Takes a shared reference for a weak pointer's copy, which succeeds only while the object
    /// still has one.
    /// </summary>
    internal static unsafe bool CanAdoptBuffer(uint block)
    {
        int* uses = (int*)(block + 4u);
        for (int count = *uses; count != 0; count = *uses)
        {
            if (Interlocked.CompareExchange(ref *uses, count + 1, count) == count)
            {
                return true;
            }
        }
        return false;
    }

    internal static unsafe void ReleaseWeakReference(uint block)
    {
        if (Interlocked.Decrement(ref *(int*)(block + 8u)) == 0)
        {
            free((void*)block);
        }
    }

    /// <summary>
    /// Releases a weak pointer: the word at 4 is its control block, zero for none.
    /// </summary>
    internal static unsafe void ReleaseStorageBase(ShortcutStorageBase* pointer)
    {
        uint block = *(uint*)((byte*)pointer + 4);
        if (block != 0u)
        {
            ReleaseWeakReference(block);
        }
    }

    /// <summary>
    /// Releases one shared reference; the last one also gives up the weak reference the shared
    /// ones hold together.
    /// </summary>
    internal static unsafe void ReleaseSharedReference(uint block)
    {
        if (Interlocked.Decrement(ref *(int*)(block + 4u)) == 0)
        {
            ReleaseWeakReference(block);
        }
    }

    /// <summary>
    /// A function object keeps its target in the word at 36: zero for none, the object itself for
    /// a target stored in its own first 36 bytes, or a block of its own. Tidying drops the target
    /// and frees such a block.
    /// </summary>
    internal static unsafe void TidyFunction(void* function)
    {
        int* target = (int*)((byte*)function + 36);
        if (*target != 0 && *target != (int)function)
        {
            free((void*)*target);
        }
        *target = 0;
    }

    /// <summary>
    /// The rate graph's option callbacks: each target holds its form holder in its first word and
    /// hands it the new options.
    /// </summary>
    internal static unsafe void InvokeApplyOptionsCallback(std.ApplyOptionsCallback* target, RateGraphOptions* options)
    {
        ApplyRateGraphOptions((CFormHolderBase*)*(int*)target, options);
    }

    internal static unsafe void InvokeCopyGraphFlagCallback(std.CopyGraphFlagCallback* target, RateGraphOptions* options)
    {
        CopyGraphFlag((CFormHolderRT*)*(int*)target, options);
    }

    /// <summary>
    /// An owning handle to a managed object: the object is disposed, as deleting it does, and the
    /// handle freed.
    /// </summary>
    internal static void ReleaseContextHandle(int handle)
    {
        if (handle != 0)
        {
            System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr((System.IntPtr)handle);
            (gcHandle.Target as System.IDisposable)?.Dispose();
            gcHandle.Free();
        }
    }

    /// <summary>
    /// The table's owner deletes the table's block.
    /// </summary>
    internal static unsafe void ReleaseHandleTableData(void* table)
    {
        free(table);
    }
}
