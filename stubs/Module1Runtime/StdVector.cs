// Stand-in for the C++ standard library's vector primitives used by Module1: growth, insertion, resizing and release of its vectors.
internal partial class Module1
{
    /// <summary>
    /// The standard allocator's tiers: 4096 bytes or more through AllocateAligned, fewer through
    /// new, and no block for 0 bytes.
    /// </summary>
    internal static unsafe void* AllocateStorage(uint bytes)
    {
        if (bytes >= 4096u)
        {
            return AllocateAligned(bytes);
        }
        return bytes != 0u ? @new(bytes) : null;
    }

    /// <summary>
    /// Frees a vector's storage (first to end of storage) and zeroes its three words; the caller
    /// has destroyed the elements already.
    /// </summary>
    internal static unsafe void TidyVector(void* vector)
    {
        int* words = (int*)vector;
        if (words[0] != 0)
        {
            delete((void*)words[0], (uint)(words[2] - words[0]));
        }
        words[0] = 0;
        words[1] = 0;
        words[2] = 0;
    }

    /// <summary>
    /// The size a full vector grows to for one more element; a vector already holding as many
    /// elements as 32 bits can size raises a length error.
    /// </summary>
    internal static unsafe uint GrowthSize(void* vector, uint elementSize)
    {
        uint size = (uint)(((int*)vector)[1] - ((int*)vector)[0]) / elementSize;
        if (size == uint.MaxValue / elementSize)
        {
            ThrowLengthError();
        }
        return size + 1u;
    }

    /// <summary>
    /// Gives the vector new storage of capacity elements, into which the caller has built count
    /// new elements at the place where lands: the elements before where move to the start, those
    /// after it move past the new ones, and the old storage is freed. Elements move bytewise
    /// unless a move routine is given, which builds the copy and destroys the source.
    /// </summary>
    internal static unsafe void AdoptStorage(void* vector, uint where, void* storage, uint capacity, uint elementSize, uint count, delegate*<void*, void*, void> move)
    {
        int* words = (int*)vector;
        byte* first = (byte*)words[0];
        byte* last = (byte*)words[1];
        byte* gap = (byte*)storage + ((byte*)where - first);
        MoveElements(first, (byte*)where, (byte*)storage, elementSize, move);
        MoveElements((byte*)where, last, gap + count * elementSize, elementSize, move);
        if (first != null)
        {
            delete(first, (uint)(words[2] - words[0]));
        }
        words[0] = (int)storage;
        words[1] = (int)((byte*)storage + (last - first) + count * elementSize);
        words[2] = (int)((byte*)storage + capacity * elementSize);
    }

    internal static unsafe void MoveElements(byte* first, byte* last, byte* target, uint elementSize, delegate*<void*, void*, void> move)
    {
        if (move == null)
        {
            memmove(target, first, (uint)(last - first));
            return;
        }
        for (; first != last; first += elementSize, target += elementSize)
        {
            move(target, first);
        }
    }

    internal static unsafe void MoveShortcut(void* target, void* source)
    {
        CopyShortcut((CExternalShortcutsImpl.ShortCut*)target, (CExternalShortcutsImpl.ShortCut*)source);
        DestroyShortcut((CExternalShortcutsImpl.ShortCut*)source);
    }

    internal static unsafe void GrowAndAppendShortcut(ShortcutVector* vector, uint where, CExternalShortcutsImpl.ShortCut* value)
    {
        uint capacity = ComputeShortcutCapacity(vector, GrowthSize(vector, 40u));
        byte* storage = (byte*)AllocateShortcutArray((ShortcutAllocator*)vector, capacity);
        CopyShortcut((CExternalShortcutsImpl.ShortCut*)(storage + (where - *(uint*)vector)), value);
        AdoptStorage(vector, where, storage, capacity, 40u, 1u, &MoveShortcut);
    }

    internal static unsafe void GrowAndAppendEntryNotification(EntryNotificationVector* vector, uint where, EntryNotificationHandle* value)
    {
        uint capacity = ComputeEntryCapacity(vector, GrowthSize(vector, 4u));
        byte* storage = (byte*)AllocateEntryNotificationArray((std.EntryAllocator*)vector, capacity);
        CopyEntryNotificationHandle((EntryNotificationHandle*)(storage + (where - *(uint*)vector)), value);
        AdoptStorage(vector, where, storage, capacity, 4u, 1u, null);
    }

    internal static unsafe void GrowAndAppendHandle(HandleVector* vector, uint where, RemoteSiteRpcHandle* value)
    {
        uint capacity = ComputeHandleCapacity(vector, GrowthSize(vector, 4u));
        byte* storage = (byte*)AllocateHandleArray((HandleAllocator*)vector, capacity);
        CopyRemoteSiteRpcHandle((RemoteSiteRpcHandle*)(storage + (where - *(uint*)vector)), value);
        AdoptStorage(vector, where, storage, capacity, 4u, 1u, null);
    }

    internal static unsafe void ReallocInsertMultHandle(std.MultHandleVector* self, uint where, MultHandle* value)
    {
        uint capacity = GrowCapacity(self, GrowthSize(self, 4u));
        byte* storage = (byte*)AllocateMultHandles((std.MultHandleAllocator*)self, capacity);
        CopyMultHandle((MultHandle*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 4u, 1u, null);
    }

    internal static unsafe void ReallocInsertPointHandle(std.PointerVectorCore* self, uint where, PointHandle* value)
    {
        uint capacity = CalculatePointerGrowth(self, GrowthSize(self, 4u));
        byte* storage = (byte*)AllocatePointerArray((PointerVectorAllocator*)self, capacity);
        CopyPointHandle((PointHandle*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 4u, 1u, null);
    }

    internal static unsafe void ReallocInsertQsoHandle(std.HandleVectorCore* self, uint where, HandleElement* value)
    {
        uint capacity = CalculateHandleGrowth(self, GrowthSize(self, 4u));
        byte* storage = (byte*)AllocateHandleArray((HandleVectorAllocator*)self, capacity);
        CopyQsoHandle((HandleElement*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 4u, 1u, null);
    }

    /// <summary>
    /// The record is moved in, so value is left empty.
    /// </summary>
    internal static unsafe void ReallocInsertRecord(std.RecordVectorCore* self, uint where, std.RecordVector* value)
    {
        uint capacity = CalculateRecordGrowth(self, GrowthSize(self, 12u));
        byte* storage = (byte*)AllocateRecordArray((RecordVectorAllocator*)self, capacity);
        MoveRecordVector((std.RecordVector*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 12u, 1u, null);
    }

    internal static unsafe void ReallocInsertAtlString(std.IndexVectorCore* self, uint where, ATL.AtlString* value)
    {
        uint capacity = CalculateIndexGrowth(self, GrowthSize(self, 4u));
        byte* storage = (byte*)AllocateStringPointers((StringPointerAllocator*)self, capacity);
        CopyAtlString((ATL.AtlString*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 4u, 1u, null);
    }

    internal static unsafe void ReallocEmplaceAtlString(std.IndexVectorCore* self, uint where, ATL.AtlString* value)
    {
        ReallocInsertAtlString(self, where, value);
    }

    internal static unsafe void ReallocInsertStringItem(std.SlotVectorCore* self, uint where, std.NarrowString* value)
    {
        uint capacity = CalculateSlotGrowth(self, GrowthSize(self, 24u));
        byte* storage = (byte*)AllocateBufferNodes((std.BufferAllocator*)self, capacity);
        CopyConstructString((std.NarrowString*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 24u, 1u, null);
    }

    internal static unsafe void ConstructStringItemAtEnd(std.SlotVectorCore* self, std.NarrowString* value)
    {
        CopyConstructString((std.NarrowString*)((int*)self)[1], value);
        ((int*)self)[1] += 24;
    }

    /// <summary>
    /// Grows the byte vector to newSize when it lacks the capacity: the added bytes are zero.
    /// </summary>
    internal static unsafe void ReallocateBuffer(ByteRange* range, uint newSize, std._Value_init_tag* value)
    {
        if (newSize > 2147483647u)
        {
            ThrowLengthError();
        }
        uint capacity = CalculateByteGrowth(range, newSize);
        uint size = (uint)(((int*)range)[1] - ((int*)range)[0]);
        byte* storage = (byte*)AllocateStorage(capacity);
        FillZeroBytes(storage + size, newSize - size, (ByteIteratorBase*)range);
        AdoptStorage(range, (uint)((int*)range)[1], storage, capacity, 1u, newSize - size, null);
    }

    internal static unsafe void TidyByteRange(ByteRange* range)
    {
        TidyVector(range);
    }

    internal static unsafe void ReleaseItemBuffer(std.ItemBuffer* self)
    {
        TidyVector(self);
    }

    internal static unsafe void ReleaseReserved(std.ReservedBuffer* self)
    {
        TidyVector(self);
    }

    /// <summary>
    /// The guard form: the word is the buffer to release, zero for none.
    /// </summary>
    internal static unsafe void ReleaseReserved(uint buffer)
    {
        ReleaseReserved((std.ReservedBuffer*)buffer);
    }

    internal static unsafe void ClearHandleVectorCore(HandleVector* vector)
    {
        DestroyHandleRange(vector, (RemoteSiteRpcHandle*)((int*)vector)[0], (RemoteSiteRpcHandle*)((int*)vector)[1]);
        TidyVector(vector);
    }

    internal static unsafe void DestroyEntryNotificationVectorCore(EntryNotificationVector* vector)
    {
        DestroyEntryNotificationRange(vector, (EntryNotificationHandle*)((int*)vector)[0], (EntryNotificationHandle*)((int*)vector)[1]);
        TidyVector(vector);
    }

    internal static unsafe void DisposeShortcutVectorCore(ShortcutVector* vector)
    {
        DestroyShortcutRangeItems(vector, (CExternalShortcutsImpl.ShortCut*)((int*)vector)[0], (CExternalShortcutsImpl.ShortCut*)((int*)vector)[1]);
        TidyVector(vector);
    }

    /// <summary>
    /// Its elements hold nothing to release, so only the storage goes.
    /// </summary>
    internal static unsafe void DestroyEntryVectorCore(EntryVector* vector)
    {
        TidyVector(vector);
    }

    internal static unsafe void TidyMultVector(std.MultHandleVector* self)
    {
        DestroyMultRange(self, (MultHandle*)((int*)self)[0], (MultHandle*)((int*)self)[1]);
        TidyVector(self);
    }

    internal static unsafe void TidyPointVector(std.PointerVectorCore* self)
    {
        DestroyPointRange(self, (PointHandle*)((int*)self)[0], (PointHandle*)((int*)self)[1]);
        TidyVector(self);
    }

    internal static unsafe void TidyQsoVector(std.HandleVectorCore* self)
    {
        DestroyQsoRange(self, (HandleElement*)((int*)self)[0], (HandleElement*)((int*)self)[1]);
        TidyVector(self);
    }

    internal static unsafe void TidyAtlStringVector(std.IndexVectorCore* self)
    {
        DestroyAtlStringRange(self, (ATL.AtlString*)((int*)self)[0], (ATL.AtlString*)((int*)self)[1]);
        TidyVector(self);
    }

    internal static unsafe void TidyStringVector(std.SlotVectorCore* self)
    {
        for (byte* item = (byte*)((int*)self)[0]; item != (byte*)((int*)self)[1]; item += 24)
        {
            DestroyString((std.NarrowString*)item);
        }
        TidyVector(self);
    }

    /// <summary>
    /// The guard form of TidyStringVector: the word is the vector, zero for none.
    /// </summary>
    internal static unsafe void TidyStringVector(uint vector)
    {
        if (vector != 0u)
        {
            TidyStringVector((std.SlotVectorCore*)vector);
        }
    }

    internal static unsafe void TidyRecordVector(std.RecordVectorCore* self)
    {
        DestroyRecordRange(self, (std.RecordVector*)((int*)self)[0], (std.RecordVector*)((int*)self)[1]);
        TidyVector(self);
    }

    /// <summary>
    /// A record is a vector of ints, which hold nothing to release.
    /// </summary>
    internal static unsafe void TidyRecord(std.RecordVector* self)
    {
        TidyVector(self);
    }

    internal static unsafe void DestroyRecordVector(std.RecordVector* self)
    {
        TidyRecord(self);
    }

    /// <summary>
    /// The 12-byte vectors of the chart data: DoubleVector holds doubles, FloatVector floats,
    /// DoubleVectorVector DoubleVectors and FloatVectorVector FloatVectors. The Tidy functions
    /// release one; their uint forms take the vector from a guard word and skip zero;
    /// DeleteDoubleVector and DeleteFloatVector destroy an element and free it too when bit 1 of
    /// flags is set.
    /// </summary>
    internal static unsafe void TidyDoubleVector(std.DoubleVector* self)
    {
        TidyVector(self);
    }

    internal static unsafe void TidyDoubleVector(uint self)
    {
        if (self != 0u)
        {
            TidyDoubleVector((std.DoubleVector*)self);
        }
    }

    internal static unsafe void TidyFloatVector(std.FloatVector* self)
    {
        TidyVector(self);
    }

    internal static unsafe void TidyFloatVector(uint self)
    {
        if (self != 0u)
        {
            TidyFloatVector((std.FloatVector*)self);
        }
    }

    internal static unsafe void TidyDoubleVectorVector(std.DoubleVectorVector* self)
    {
        DestroyDoubleVectorRange(self, (std.DoubleVector*)((int*)self)[0], (std.DoubleVector*)((int*)self)[1]);
        TidyVector(self);
    }

    internal static unsafe void TidyDoubleVectorVector(uint self)
    {
        if (self != 0u)
        {
            TidyDoubleVectorVector((std.DoubleVectorVector*)self);
        }
    }

    internal static unsafe void TidyFloatVectorVector(std.FloatVectorVector* self)
    {
        DestroyFloatVectorRange(self, (std.FloatVector*)((int*)self)[0], (std.FloatVector*)((int*)self)[1]);
        TidyVector(self);
    }

    internal static unsafe void TidyFloatVectorVector(uint self)
    {
        if (self != 0u)
        {
            TidyFloatVectorVector((std.FloatVectorVector*)self);
        }
    }

    internal static unsafe void DeleteDoubleVector(std.DoubleVector* self, uint flags)
    {
        TidyDoubleVector(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 12u);
        }
    }

    internal static unsafe void DeleteFloatVector(std.FloatVector* self, uint flags)
    {
        TidyFloatVector(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 12u);
        }
    }

    /// <summary>
    /// ReallocInsertFloatVector and ReallocInsertDoubleVector append by moving value into new
    /// storage; ReallocateFloatVectorVector resizes past the capacity with empty elements, which
    /// FillEmptyFloatVectors builds.
    /// </summary>
    internal static unsafe void ReallocInsertFloatVector(std.FloatVectorVector* self, uint where, std.FloatVector* value)
    {
        uint capacity = GrowFloatVectorVectorCapacity(self, GrowthSize(self, 12u));
        byte* storage = (byte*)AllocFloatVectorBuffer((std.FloatVectorAllocator*)self, capacity);
        MoveFloatVectorInto((std.FloatVector*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 12u, 1u, null);
    }

    internal static unsafe void ReallocInsertDoubleVector(std.DoubleVectorVector* self, uint where, std.DoubleVector* value)
    {
        uint capacity = GrowDoubleVectorVectorCapacity(self, GrowthSize(self, 12u));
        byte* storage = (byte*)AllocDoubleVectorBuffer((std.DoubleVectorAllocator*)self, capacity);
        MoveDoubleVectorInto((std.DoubleVector*)(storage + (where - *(uint*)self)), value);
        AdoptStorage(self, where, storage, capacity, 12u, 1u, null);
    }

    internal static unsafe void ReallocateFloatVectorVector(std.FloatVectorVector* self, uint newSize, std._Value_init_tag* value)
    {
        if (newSize > 357913941u)
        {
            ThrowLengthError();
        }
        uint size = (uint)(((int*)self)[1] - ((int*)self)[0]) / 12u;
        uint capacity = GrowFloatVectorVectorCapacity(self, newSize);
        byte* storage = (byte*)AllocFloatVectorBuffer((std.FloatVectorAllocator*)self, capacity);
        FillEmptyFloatVectors((std.FloatVector*)(storage + size * 12u), newSize - size, (std.FloatVectorAllocator*)self);
        AdoptStorage(self, (uint)((int*)self)[1], storage, capacity, 12u, newSize - size, null);
    }

    internal static unsafe std.FloatVector* FillEmptyFloatVectors(std.FloatVector* first, uint count, std.FloatVectorAllocator* allocator)
    {
        return (std.FloatVector*)FillZeroBytes((byte*)first, count * 12u, null);
    }

    /// <summary>
    /// Appends the 32-bit pointers from first up to last to the vector of pointers, growing it by
    /// half or to the size needed.
    /// </summary>
    internal static unsafe void InsertCharPointers(std.CharPointerVector* self, sbyte** first, sbyte** last)
    {
        int* words = (int*)self;
        uint count = (uint)((byte*)last - (byte*)first) >> 2;
        uint size = (uint)(words[1] - words[0]) >> 2;
        if (count > (uint)(words[2] - words[1]) >> 2)
        {
            if (count > 1073741823u - size)
            {
                ThrowLengthError();
            }
            uint capacity = (uint)(words[2] - words[0]) >> 2;
            capacity = capacity > 1073741823u - (capacity >> 1) ? 1073741823u : capacity + (capacity >> 1);
            capacity = capacity < size + count ? size + count : capacity;
            byte* storage = (byte*)AllocateIntArray((IntAllocator*)self, capacity);
            memmove(storage + size * 4u, first, count * 4u);
            AdoptStorage(self, (uint)words[1], storage, capacity, 4u, count, null);
            return;
        }
        memmove((void*)words[1], first, count * 4u);
        words[1] += (int)(count * 4u);
    }
}
