// Stand-in for the C runtime heap: new, delete, free and the memory moves, every block below 2 GB so a 32-bit slot holds its address.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private static readonly object heapLock = new object();

    // Blocks are 16 << class bytes. A live block maps its address to its class; a freed one waits
    // on its class's list for the next request of that class.
    private static readonly Dictionary<uint, int> heapBlocks = new Dictionary<uint, int>();

    private static readonly Stack<uint>[] heapFreeLists = new Stack<uint>[27];

    private static uint heapNext;

    private static uint heapEnd;

    [DllImport("libc")]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    [DllImport("libc")]
    private static extern int munmap(IntPtr addr, UIntPtr length);

    /// <summary>
    /// operator new: a 16-byte aligned block of at least size bytes below 2 GB. A size of 0 still
    /// gets its own block; a request the region cannot hold raises bad_alloc.
    /// </summary>
    internal static unsafe void* @new(uint size)
    {
        int sizeClass = 0;
        while ((16u << sizeClass) < size)
        {
            if (++sizeClass == heapFreeLists.Length)
            {
                ThrowBadAlloc();
            }
        }
        lock (heapLock)
        {
            Stack<uint> free = heapFreeLists[sizeClass];
            uint block;
            if (free != null && free.Count > 0)
            {
                block = free.Pop();
            }
            else
            {
                uint bytes = 16u << sizeClass;
                if (heapEnd - heapNext < bytes)
                {
                    MapHeapRegion(bytes);
                }
                block = heapNext;
                heapNext += bytes;
            }
            heapBlocks.Add(block, sizeClass);
            return (void*)block;
        }
    }

    /// <summary>
    /// Maps a fresh region of at least 16 MB below 2 GB: MAP_32BIT on x86-64, an address hint
    /// elsewhere. The rest of the old region goes to the free lists first, largest blocks first.
    /// </summary>
    private static void MapHeapRegion(uint bytes)
    {
        while (heapEnd - heapNext >= 16u)
        {
            int sizeClass = 0;
            while ((32u << sizeClass) <= heapEnd - heapNext)
            {
                sizeClass++;
            }
            (heapFreeLists[sizeClass] ?? (heapFreeLists[sizeClass] = new Stack<uint>())).Push(heapNext);
            heapNext += 16u << sizeClass;
        }
        uint length = bytes + 16u > 16777216u ? bytes + 16u : 16777216u;
        bool x64 = RuntimeInformation.ProcessArchitecture == Architecture.X64;
        long hint = x64 ? 0L : heapEnd != 0u ? heapEnd : 268435456L;
        long region = (long)mmap((IntPtr)hint, (UIntPtr)length, 3, x64 ? 0x62 : 0x22, -1, IntPtr.Zero);
        if (region == -1L || region + length > 2147483648L)
        {
            if (region != -1L)
            {
                munmap((IntPtr)region, (UIntPtr)length);
            }
            ThrowBadAlloc();
        }
        // The first 16 bytes stay unused, so the word before any block can be read.
        heapNext = (uint)region + 16u;
        heapEnd = (uint)region + length;
    }

    /// <summary>
    /// Returns a block to its free list. A block of 4096 bytes or more from AllocateAligned is
    /// found through the address new gave it, kept in the word just before it. A null block is
    /// ignored; any other address the heap did not hand out is an invalid parameter.
    /// </summary>
    private static unsafe void ReleaseHeapBlock(uint block)
    {
        if (block == 0u)
        {
            return;
        }
        lock (heapLock)
        {
            if (!heapBlocks.TryGetValue(block, out int sizeClass))
            {
                uint raw = *(uint*)(block - 4u);
                if (raw >= block || block - raw > 35u || !heapBlocks.TryGetValue(raw, out sizeClass))
                {
                    _invalid_parameter_noinfo_noreturn();
                }
                block = raw;
            }
            heapBlocks.Remove(block);
            (heapFreeLists[sizeClass] ?? (heapFreeLists[sizeClass] = new Stack<uint>())).Push(block);
        }
    }

    internal static unsafe void* AllocateMemory(uint size)
    {
        return @new(size);
    }

    /// <summary>
    /// The sized operator delete; the heap knows each block's size, so size is not needed.
    /// </summary>
    internal static unsafe void delete(void* block, uint size)
    {
        ReleaseHeapBlock((uint)block);
    }

    internal static unsafe void DeleteMemory(void* block, uint size)
    {
        ReleaseHeapBlock((uint)block);
    }

    internal static unsafe void DeleteArray(void* block)
    {
        ReleaseHeapBlock((uint)block);
    }

    internal static unsafe void FreeMemory(uint block)
    {
        ReleaseHeapBlock(block);
    }

    internal static unsafe void free(void* block)
    {
        ReleaseHeapBlock((uint)block);
    }

    /// <summary>
    /// Copies count bytes as if through a temporary buffer, so the ranges may overlap.
    /// </summary>
    internal static unsafe void* memmove(void* destination, void* source, uint count)
    {
        Buffer.MemoryCopy(source, destination, count, count);
        return destination;
    }

    /// <summary>
    /// Value-initialises count bytes from first and returns the end of the filled range.
    /// </summary>
    internal static unsafe byte* FillZeroBytes(byte* first, uint count, ByteIteratorBase* allocator)
    {
        for (uint i = 0u; i < count; i++)
        {
            first[i] = 0;
        }
        return first + count;
    }
}
