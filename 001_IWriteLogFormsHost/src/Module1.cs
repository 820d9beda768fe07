/*
 * Supplies the low-level helpers behind score reporting: a UDP broadcast sender, a TLS certificate
 * check, guards around the Cabrillo setup's running state and save, and string, vector and tree
 * routines that work directly on 32-bit words at fixed offsets. Strings keep their length at
 * offset 16 and a capacity at offset 20, and their characters sit inline unless that capacity is
 * 16 or more. Vectors keep first, last and end pointers at offsets 0, 4 and 8, and trees keep a
 * head sentinel at offset 0 and a count at offset 4. Managed breakdown objects are held in vector
 * slots as GCHandle values, created by the Alloc and Copy helpers and released by the Free and
 * Destroy*Range helpers. A tree header must get its sentinel before first use and must be cleared
 * or destroyed before its memory is reused.
 */
using System.Runtime.CompilerServices;

internal partial class Module1
{
	internal static unsafe void ReleaseExceptionRecord(std.exception* record)
	{
	}

	/// <summary>
	/// Casts the owner to its item buffer at the same address and releases it through
	/// ReleaseItemBuffer.
	/// </summary>
	internal static unsafe void ClearStreamBuffer(std.StreamBufferOwner* self)
	{
		ReleaseItemBuffer((std.ItemBuffer*)self);
	}

	/// <summary>
	/// Copies the name into the string held at offset 4 of the score record first, then passes the
	/// same name to UpdateBroadcastScoreName, so that call runs only after the stored copy already
	/// holds the new value.
	/// </summary>
	internal static unsafe void AssignBroadcastScoreName(CBroadcastScore* self, std.NarrowString* name)
	{
		AssignString((std.NarrowString*)((nint)self + 4), name);
		UpdateBroadcastScoreName(self, name);
	}

	internal static unsafe void DestroyTree(std.SlotTree* self)
	{
		ReleaseSlotTree((std.SlotTreeBase*)self, (std.SlotAllocator*)self);
	}

	/// <summary>
	/// Sends the whole buffer as one UDP datagram to the given address and port, using a fresh
	/// socket that the using block closes right after the send; an exception from SendTo reaches
	/// the caller after the socket has been disposed.
	/// </summary>
	internal static void SendBroadcast(byte[] sendBuf, System.Net.IPAddress broadcast, int port)
	{
		using (System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp))
		{
			// Sending to a broadcast address fails with a SocketException unless the socket has
			// the Broadcast option set, so this must come before SendTo.
			socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, 1);
			System.Net.IPEndPoint endPoint = new System.Net.IPEndPoint(broadcast, port);
			socket.SendTo(sendBuf, endPoint);
		}
	}

	/// <summary>
	/// Certificate validation callback that accepts a server certificate only when the policy
	/// reports no errors at all; a name mismatch, a missing certificate or a chain error each make
	/// it return false, so the TLS handshake fails.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
	{
		return policyErrors == System.Net.Security.SslPolicyErrors.None;
	}

	/// <summary>
	/// Works on the section embedded at offset 96, clearing its contents before releasing it.
	/// </summary>
	internal static unsafe void ResetNestedSection(std.NestedSection* self)
	{
		std.NestedSection* section = (std.NestedSection*)((nint)self + 96);
		ClearNestedSection(section);
		ReleaseIosBase((std.ios_base*)section);
	}

	/// <summary>
	/// Each Destroy*Header helper passes the header, cast both as tree holder and as allocator at
	/// the same address, to its matching release routine.
	/// </summary>
	internal static unsafe void DestroyMapHeader(std.MapHeader* self)
	{
		ReleaseOrderedTree((std.OrderedTreeHolder*)self, (std.TreeAllocator*)self);
	}

	internal static unsafe void DestroySetHeader(std.TreeHeader* self)
	{
		ReleaseListTree((std.ListTreeHolder*)self, (std.ListAllocator*)self);
	}

	internal static unsafe void DestroyHashSetHeader(std.HashSetHeader* self)
	{
		ReleaseQueueTree((std.QueueTreeHolder*)self, (std.QueueAllocator*)self);
	}

	internal static unsafe void DestroyMapHeaderPair(std.MapHeaderPair* self)
	{
		ReleaseMapTree((std.MapTreeHolder*)self, (std.MapTreeAllocatorBase*)self);
	}

	internal static unsafe void DestroyListHeader(std.ListHeader* self)
	{
		ReleaseMapTreeRoot((std.MapTreeRoot*)self, (std.MapTreeAllocator*)self);
	}

	internal static unsafe void DestroyTreeHeader(std.EntryTreeHeader* self)
	{
		ReleaseEntryTree((std.EntryTreeHolder*)self, (std.EntryAllocator*)self);
	}

	/// <summary>
	/// Zeros both words so the vector starts with no buffer; FreeVectorBuffer frees only a nonzero
	/// word at offset 4, so a vector left in this state needs no release.
	/// </summary>
	internal static unsafe std.DataVector* InitEmptyVector(std.DataVector* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Resets only the header embedded at offset 4; the core's first word is left untouched.
	/// </summary>
	internal static unsafe void ResetInnerSection(std.StreamBufferCore* self)
	{
		ResetStreamBufferHeader((std.StreamBufferHeader*)((nint)self + 4));
	}

	/// <summary>
	/// Frees the block whose address sits at offset 4; a zero word means no block was ever
	/// allocated, so nothing is freed.
	/// </summary>
	internal static unsafe void FreeBuffer(std.OwnedBuffer* self)
	{
		uint buffer = (uint)(*(int*)((nint)self + 4));
		if (buffer != 0)
		{
			FreeMemory(buffer);
		}
	}

	/// <summary>
	/// Reports false when no Cabrillo setup exists, so callers can poll before the setup is created
	/// without their own null check.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool getscores_IsRunning()
	{
		CCabrilloSetup* setup = GetCabrilloSetup();
		if (setup != null)
		{
			return IsCabrilloSetupRunning(setup);
		}
		return false;
	}

	/// <summary>
	/// Saving is skipped without an error when there is no setup object.
	/// </summary>
	internal static unsafe void getscores_OnSave()
	{
		CCabrilloSetup* setup = GetCabrilloSetup();
		if (setup != null)
		{
			SaveCabrilloSetup(setup);
		}
	}

	/// <summary>
	/// Any nonzero word at offset 80 counts as pending work; zero means nothing is waiting.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasPendingItems(std.PendingQueue* self)
	{
		return *(int*)((nint)self + 80) != 0;
	}

	/// <summary>
	/// Same zero-guarded release as FreeBuffer, reading the block address from offset 4 of the data
	/// vector.
	/// </summary>
	internal static unsafe void FreeVectorBuffer(std.DataVector* self)
	{
		uint buffer = (uint)(*(int*)((nint)self + 4));
		if (buffer != 0)
		{
			FreeMemory(buffer);
		}
	}

	/// <summary>
	/// Turns the 32-bit handle value stored in the slot back into a GCHandle and casts its target;
	/// the cast throws InvalidCastException if the handle refers to an object of another type.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe UDP.dynamicresultsBreakdownMult GetMultBreakdown(MultHandle* self)
	{
		return (UDP.dynamicresultsBreakdownMult)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Frees the GCHandle, so the breakdown object can be collected once nothing else refers to it,
	/// and zeros the slot so it no longer holds the value of a freed handle.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeMultHandle(MultHandle* self)
	{
		((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// GCHandle.Alloc with the default Normal type keeps the breakdown alive without pinning it;
	/// the handle value is stored as a 32-bit word, and each call must later be matched by exactly
	/// one FreeMultHandle.
	/// </summary>
	internal static unsafe MultHandle* AllocMultHandle(MultHandle* self, UDP.dynamicresultsBreakdownMult breakdown)
	{
		*(int*)self = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(breakdown);
		return self;
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe UDP.dynamicresultsBreakdownQso GetQsoBreakdown(HandleElement* self)
	{
		return (UDP.dynamicresultsBreakdownQso)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self)).Target;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeQsoHandle(HandleElement* self)
	{
		((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Same handle scheme as AllocMultHandle for the QSO breakdown; it returns the slot itself so
	/// calls can be chained.
	/// </summary>
	internal static unsafe HandleElement* AllocQsoHandle(HandleElement* self, UDP.dynamicresultsBreakdownQso breakdown)
	{
		*(int*)self = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(breakdown);
		return self;
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe UDP.dynamicresultsBreakdownPoint GetPointBreakdown(PointHandle* self)
	{
		return (UDP.dynamicresultsBreakdownPoint)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self)).Target;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreePointHandle(PointHandle* self)
	{
		((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self)).Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Same handle scheme for the point breakdown; each allocation must be matched by exactly one
	/// FreePointHandle.
	/// </summary>
	internal static unsafe PointHandle* AllocPointHandle(PointHandle* self, UDP.dynamicresultsBreakdownPoint breakdown)
	{
		*(int*)self = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(breakdown);
		return self;
	}

	/// <summary>
	/// Zeros both words first, so the header holds a null head and a zero count even if sentinel
	/// allocation throws, then stores the new self-linked sentinel as the head.
	/// </summary>
	internal static unsafe std.ListHeader* InitListHeader(std.ListHeader* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)CreateSentinelNode((std.MapTreeAllocator*)self);
		return self;
	}

	internal static unsafe std.MapHeaderPair* InitMapHeaderPair(std.MapHeaderPair* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)CreateSentinelNode((std.MapTreeAllocatorBase*)self);
		return self;
	}

	/// <summary>
	/// Stores the node returned by LocateMapKey in the caller's iterator and returns that iterator,
	/// so the result arrives through the caller's own storage.
	/// </summary>
	internal static unsafe std.MapEntryIterator* FindMapEntry(std.StringMap* self, std.MapEntryIterator* result, std.NarrowString* _Keyval)
	{
		*(int*)result = (int)LocateMapKey(self, _Keyval);
		return result;
	}

	internal static unsafe void AppendMultHandle(std.MultHandleVector* self, MultHandle* _Val)
	{
		PushBackMultHandle(self, _Val);
	}

	/// <summary>
	/// The word at offset 4 marks the end of the built elements and the word at offset 8 the end of
	/// the allocated storage; when they differ there is room for one more 4-byte handle.
	/// </summary>
	internal static unsafe void PushBackMultHandle(std.MultHandleVector* self, MultHandle* value)
	{
		std.MultHandleVector* last = (std.MultHandleVector*)((nint)self + 4);
		uint end = (uint)(*(int*)last);
		if ((int)end != *(int*)((nint)self + 8))
		{
			MultHandle** slot = (MultHandle**)last;
			// CopyMultHandle gives the slot its own new GCHandle to the same breakdown, so the
			// caller's handle stays valid and still has to be freed by the caller; the end pointer
			// then moves 4 bytes.
			CopyMultHandle((MultHandle*)*(int*)slot, value);
			*(int*)slot = *(int*)slot + 4;
		}
		else
		{
			// Storage is full, so the handle is inserted at the old end through the reallocating
			// path.
			ReallocInsertMultHandle(self, end, value);
		}
	}

	internal static unsafe void ClearMultVector(std.MultHandleVector* self)
	{
		TidyMultVector(self);
	}

	internal static unsafe void AppendPointHandle(std.PointerVectorCore* self, PointHandle* _Val)
	{
		PushBackPointHandle(self, _Val);
	}

	internal static unsafe void PushBackPointHandle(std.PointerVectorCore* self, PointHandle* value)
	{
		std.PointerVectorCore* last = (std.PointerVectorCore*)((nint)self + 4);
		uint end = (uint)(*(int*)last);
		if ((int)end != *(int*)((nint)self + 8))
		{
			PointHandle** slot = (PointHandle**)last;
			// Same ownership as the mult vector: the slot receives its own handle copy before the
			// end pointer moves 4 bytes.
			CopyPointHandle((PointHandle*)*(int*)slot, value);
			*(int*)slot = *(int*)slot + 4;
		}
		else
		{
			ReallocInsertPointHandle(self, end, value);
		}
	}

	internal static unsafe void ClearPointVector(std.PointerVectorCore* self)
	{
		TidyPointVector(self);
	}

	internal static unsafe void AppendQsoHandle(std.HandleVectorCore* self, HandleElement* _Val)
	{
		PushBackQsoHandle(self, _Val);
	}

	internal static unsafe void PushBackQsoHandle(std.HandleVectorCore* self, HandleElement* value)
	{
		std.HandleVectorCore* last = (std.HandleVectorCore*)((nint)self + 4);
		uint end = (uint)(*(int*)last);
		if ((int)end != *(int*)((nint)self + 8))
		{
			HandleElement** slot = (HandleElement**)last;
			// The QSO slot likewise receives its own handle copy, so freeing either handle leaves
			// the other usable.
			CopyQsoHandle((HandleElement*)*(int*)slot, value);
			*(int*)slot = *(int*)slot + 4;
		}
		else
		{
			ReallocInsertQsoHandle(self, end, value);
		}
	}

	internal static unsafe void ClearQsoVector(std.HandleVectorCore* self)
	{
		TidyQsoVector(self);
	}

	/// <summary>
	/// Same two-step setup as InitListHeader, using a map sentinel.
	/// </summary>
	internal static unsafe std.MapHeader* InitMapHeader(std.MapHeader* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)CreateMapSentinel((std.TreeAllocator*)self);
		return self;
	}

	internal static unsafe std.StringKeyIterator* FindStringKey(std.StringKeyMap* self, std.StringKeyIterator* result, std.NarrowString* _Keyval)
	{
		*(int*)result = (int)LocateStringKey(self, _Keyval);
		return result;
	}

	internal static unsafe void AppendRecord(std.RecordVectorCore* self, std.RecordVector* _Val)
	{
		PushBackRecord(self, _Val);
	}

	internal static unsafe void PushBackRecord(std.RecordVectorCore* self, std.RecordVector* value)
	{
		std.RecordVectorCore* last = (std.RecordVectorCore*)((nint)self + 4);
		uint end = (uint)(*(int*)last);
		if ((int)end != *(int*)((nint)self + 8))
		{
			std.RecordVector** slot = (std.RecordVector**)last;
			// MoveRecordVector builds the new record from value in the free slot; records take 12
			// bytes each, so the end pointer then advances by 12.
			MoveRecordVector((std.RecordVector*)*(int*)slot, value);
			*(int*)slot = *(int*)slot + 12;
		}
		else
		{
			ReallocInsertRecord(self, end, value);
		}
	}

	internal static unsafe void ClearRecordVector(std.RecordVectorCore* self)
	{
		TidyRecordVector(self);
	}

	internal static unsafe void FreeStringBuffer(std.StringBuffer* self)
	{
		uint buffer = (uint)(*(int*)((nint)self + 4));
		if (buffer != 0)
		{
			FreeMemory(buffer);
		}
	}

	/// <summary>
	/// Empties the tree in place: from the root at offset 4 of the head, it destroys the subtree
	/// under each node's offset-8 link, frees the node and moves on along its offset-0 link until
	/// it reaches a node whose byte 13 is set. Afterwards the head's three links point back to
	/// itself and the count at offset 4 is zero, matching a newly created sentinel, so later
	/// inserts never follow freed nodes.
	/// </summary>
	internal static unsafe void ClearTree(std.BoundedKeyNode* self)
	{
		std.SlotNode* head = (std.SlotNode*)*(int*)self;
		std.SlotNode* node = (std.SlotNode*)*(int*)((nint)head + 4);
		// In an empty tree the root link points back to the sentinel, whose byte 13 is 1, so the
		// loop is skipped.
		if (*(sbyte*)((nint)node + 13) == 0)
		{
			do
			{
				DestroyTreeNodes((std.SlotTreeBase*)self, (std.SlotAllocator*)self, (std.SlotNode*)*(int*)((nint)node + 8));
				std.SlotNode* erased = node;
				node = (std.SlotNode*)*(int*)node;
				FreeSlotNode((std.SlotAllocator*)self, erased);
			}
			while (*(sbyte*)((nint)node + 13) == 0);
		}
		*(int*)((nint)head + 4) = (int)head;
		*(int*)head = (int)head;
		*(int*)((nint)head + 8) = (int)head;
		*(int*)((nint)self + 4) = 0;
	}

	internal static unsafe std.NarrowString* GetIteratorNode(std.StringIterator* self)
	{
		return (std.NarrowString*)*(int*)self;
	}

	/// <summary>
	/// Two iterators differ exactly when their node words differ; nothing else is compared.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorNotEqual(std.StringVectorIterator* self, std.StringVectorIterator* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	internal static unsafe void FreeCvBuffer(std.CvObject* self)
	{
		uint buffer = (uint)(*(int*)((nint)self + 4));
		if (buffer != 0)
		{
			FreeMemory(buffer);
		}
	}

	internal static unsafe void FreeCuBuffer(std.CuObject* self)
	{
		uint buffer = (uint)(*(int*)((nint)self + 4));
		if (buffer != 0)
		{
			FreeMemory(buffer);
		}
	}

	internal static unsafe void AppendAtlString(std.IndexVectorCore* self, ATL.AtlString* _Val)
	{
		PushBackAtlString(self, _Val);
	}

	internal static unsafe void PushBackAtlString(std.IndexVectorCore* self, ATL.AtlString* value)
	{
		std.IndexVectorCore* last = (std.IndexVectorCore*)((nint)self + 4);
		uint end = (uint)(*(int*)last);
		if ((int)end != *(int*)((nint)self + 8))
		{
			ATL.AtlString** slot = (ATL.AtlString**)last;
			// CopyAtlString builds a copy of the string in the free slot, and the end pointer then
			// advances by 4 bytes.
			CopyAtlString((ATL.AtlString*)*(int*)slot, value);
			*(int*)slot = *(int*)slot + 4;
		}
		else
		{
			ReallocInsertAtlString(self, end, value);
		}
	}

	/// <summary>
	/// Same fast path as PushBackAtlString; only the full-storage case differs, going through
	/// ReallocEmplaceAtlString instead of ReallocInsertAtlString.
	/// </summary>
	internal static unsafe void EmplaceAtlString(std.IndexVectorCore* self, ATL.AtlString* value)
	{
		std.IndexVectorCore* last = (std.IndexVectorCore*)((nint)self + 4);
		uint end = (uint)(*(int*)last);
		if ((int)end != *(int*)((nint)self + 8))
		{
			ATL.AtlString** slot = (ATL.AtlString**)last;
			CopyAtlString((ATL.AtlString*)*(int*)slot, value);
			*(int*)slot = *(int*)slot + 4;
		}
		else
		{
			ReallocEmplaceAtlString(self, end, value);
		}
	}

	internal static unsafe void ClearAtlStringVector(std.IndexVectorCore* self)
	{
		TidyAtlStringVector(self);
	}

	internal static unsafe void DestroyRecord(std.RecordVector* self)
	{
		TidyRecord(self);
	}

	internal static unsafe void DestroyItemBuffer(std.ItemBuffer* self)
	{
		ReleaseItemBuffer(self);
	}

	internal static unsafe std.EntryTreeHeader* InitTreeHeader(std.EntryTreeHeader* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)CreateTreeSentinel((std.EntryAllocator*)self);
		return self;
	}

	/// <summary>
	/// Unlike ClearTree, this passes the root straight to DestroyTreeNodesWithSize, which frees
	/// every node; then the head's three links are pointed back at itself and the count at offset 4
	/// is set to zero.
	/// </summary>
	internal static unsafe void ClearTreeRoot(std.EntryTree* self)
	{
		std.EntryNodeBlock* head = (std.EntryNodeBlock*)*(int*)self;
		DestroyTreeNodesWithSize((std.EntryTreeHolder*)self, (std.EntryAllocator*)self, (std.EntryNodeBlock*)*(int*)((nint)head + 4));
		*(int*)((nint)head + 4) = (int)head;
		*(int*)head = (int)head;
		*(int*)((nint)head + 8) = (int)head;
		*(int*)((nint)self + 4) = 0;
	}

	internal static unsafe void DestroyReservedBuffer(std.ReservedBuffer* self)
	{
		ReleaseReserved(self);
	}

	internal static unsafe std.HashSetHeader* InitHashSetHeader(std.HashSetHeader* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)CreateHashSentinel((std.QueueAllocator*)self);
		return self;
	}

	/// <summary>
	/// Copies the word at offset 4, the end of the built elements, into the result iterator.
	/// </summary>
	internal static unsafe std.StringIterator* GetIteratorValue(std.SlotVectorCore* self, std.StringIterator* result)
	{
		*(int*)result = *(int*)((nint)self + 4);
		return result;
	}

	/// <summary>
	/// When the words at offsets 4 and 8 are equal the storage is full and the reallocating insert
	/// runs; otherwise the item is built in the free slot at the end.
	/// </summary>
	internal static unsafe void PushBackStringItem(std.SlotVectorCore* self, std.NarrowString* value)
	{
		uint end = (uint)(*(int*)((nint)self + 4));
		if ((int)end != *(int*)((nint)self + 8))
		{
			ConstructStringItemAtEnd(self, value);
		}
		else
		{
			ReallocInsertStringItem(self, end, value);
		}
	}

	internal static unsafe void ClearStringVector(std.SlotVectorCore* self)
	{
		TidyStringVector(self);
	}

	/// <summary>
	/// Measures _Ptr by scanning to its zero terminator, then compares it by explicit length with
	/// this string's characters, read through the pointer at offset 0 when the capacity at offset
	/// 20 is 16 or more and from the inline buffer otherwise.
	/// </summary>
	internal static unsafe int CompareCString(std.NarrowString* self, sbyte* _Ptr)
	{
		sbyte* end = _Ptr;
		// An empty C string leaves end at _Ptr, which gives length 0.
		if (*_Ptr != 0)
		{
			do
			{
				end = (sbyte*)((nint)end + 1);
			}
			while (*end != 0);
		}
		int length = (int)((nint)end - (nint)_Ptr);
		sbyte* chars = (sbyte*)self;
		if (16 <= (uint)(*(int*)((nint)self + 20)))
		{
			chars = (sbyte*)*(int*)self;
		}
		return CompareChars(chars, (uint)(*(int*)((nint)self + 16)), _Ptr, (uint)length);
	}

	/// <summary>
	/// Resolves each side to its inline buffer or heap pointer separately, since either string may
	/// be short or long, and passes both stored lengths to CompareChars.
	/// </summary>
	internal static unsafe int CompareStrings(std.NarrowString* self, std.NarrowString* _Right)
	{
		sbyte* rightChars = (sbyte*)_Right;
		if (16 <= (uint)(*(int*)((nint)_Right + 20)))
		{
			rightChars = (sbyte*)*(int*)_Right;
		}
		sbyte* chars = (sbyte*)self;
		if (16 <= (uint)(*(int*)((nint)self + 20)))
		{
			chars = (sbyte*)*(int*)self;
		}
		return CompareChars(chars, (uint)(*(int*)((nint)self + 16)), rightChars, (uint)(*(int*)((nint)_Right + 16)));
	}

	/// <summary>
	/// Returns the index of the first occurrence of the C string at or after _Off, found by
	/// FindBytes; uint.MaxValue means not found.
	/// </summary>
	internal static unsafe uint FindCStringFrom(std.NarrowString* self, sbyte* _Ptr, uint _Off)
	{
		sbyte* end = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				end = (sbyte*)((nint)end + 1);
			}
			while (*end != 0);
		}
		int length = (int)((nint)end - (nint)_Ptr);
		sbyte* chars = (sbyte*)self;
		if (16 <= (uint)(*(int*)((nint)self + 20)))
		{
			chars = (sbyte*)*(int*)self;
		}
		return FindBytes(chars, (uint)(*(int*)((nint)self + 16)), _Off, _Ptr, (uint)length);
	}

	/// <summary>
	/// Measures the zero-terminated text and passes its characters and length to AssignChars,
	/// returning this string.
	/// </summary>
	internal static unsafe std.NarrowString* AppendCString(std.NarrowString* self, sbyte* _Ptr)
	{
		sbyte* end = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				end = (sbyte*)((nint)end + 1);
			}
			while (*end != 0);
		}
		int length = (int)((nint)end - (nint)_Ptr);
		return AssignChars(self, _Ptr, (uint)length);
	}

	internal static unsafe std.NarrowString* AssignString(std.NarrowString* self, std.NarrowString* _Right)
	{
		// Skipping the case where both are the same object leaves the contents as they are instead
		// of having AssignChars read from the buffer it writes.
		if (self != _Right)
		{
			sbyte* chars = (sbyte*)_Right;
			if (16 <= (uint)(*(int*)((nint)_Right + 20)))
			{
				chars = (sbyte*)*(int*)_Right;
			}
			AssignChars(self, chars, (uint)(*(int*)((nint)_Right + 16)));
		}
		return self;
	}

	internal static unsafe std.EmptyNode* InitEmptyNode(std.EmptyNode* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Only the node is stored; the container argument is not kept.
	/// </summary>
	internal static unsafe std.MapTreeIterator* InitIteratorNode(std.MapTreeIterator* self, std.MapTreeNode* _Pnode, std.MapTreeRoot* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static unsafe std.EntryTreeIterator* InitIteratorTreeNode(std.EntryTreeIterator* self, std.EntryNodeBlock* _Pnode, std.EntryTreeHolder* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static unsafe std.ListHeadHolder* InitListHeadHolder(std.ListHeadHolder* self, std.ListHeadArgument* _Parg)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)CreateListSentinel((std.MapAllocator*)self);
		return self;
	}

	internal static unsafe std.StringVectorIterator* InitIteratorFromNode(std.StringVectorIterator* self, std.NarrowString* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	/// <summary>
	/// Acts only when the buffer start is the area embedded at offset 60; it then passes the word
	/// at offset 80 twice and the word at offset 84 to SetBufferPointers.
	/// </summary>
	internal static unsafe void ShrinkToFit(std.ShrinkableBuffer* self)
	{
		if ((nint)GetBufferStart((std.streambuf*)self) == (nint)self + 60)
		{
			int position = *(int*)((nint)self + 80);
			SetBufferPointers((std.streambuf*)self, position, position, *(int*)((nint)self + 84));
		}
	}

	/// <summary>
	/// Frees the GCHandle in each 4-byte slot from _First up to but not including _Last; an empty
	/// range frees nothing, and the slot memory itself is not released.
	/// </summary>
	internal static unsafe void DestroyMultRange(std.MultHandleVector* self, MultHandle* _First, MultHandle* _Last)
	{
		MultHandle* current = _First;
		if (_First != _Last)
		{
			do
			{
				FreeMultHandle(current);
				current = (MultHandle*)((nint)current + 4);
			}
			while (current != _Last);
		}
	}

	internal static unsafe void DestroyPointRange(std.PointerVectorCore* self, PointHandle* _First, PointHandle* _Last)
	{
		PointHandle* current = _First;
		if (_First != _Last)
		{
			do
			{
				FreePointHandle(current);
				current = (PointHandle*)((nint)current + 4);
			}
			while (current != _Last);
		}
	}

	internal static unsafe void DestroyQsoRange(std.HandleVectorCore* self, HandleElement* _First, HandleElement* _Last)
	{
		HandleElement* current = _First;
		if (_First != _Last)
		{
			do
			{
				FreeQsoHandle(current);
				current = (HandleElement*)((nint)current + 4);
			}
			while (current != _Last);
		}
	}

	/// <summary>
	/// Tidies each record from _First up to but not including _Last, stepping 12 bytes per record.
	/// </summary>
	internal static unsafe void DestroyRecordRange(std.RecordVectorCore* self, std.RecordVector* _First, std.RecordVector* _Last)
	{
		std.RecordVector* current = _First;
		if (_First != _Last)
		{
			do
			{
				TidyRecord(current);
				current = (std.RecordVector*)((nint)current + 12);
			}
			while (current != _Last);
		}
	}

	/// <summary>
	/// Stores a new self-linked sentinel as the head word; unlike InitListHeader it writes no
	/// count.
	/// </summary>
	internal static unsafe void InitTreeHead(std.BoundedKeyNode* self)
	{
		*(int*)self = (int)CreateTreeSentinel((std.SlotAllocator*)self);
	}

	/// <summary>
	/// Maps mode bits to flags: a set bit 1 starts from 0 and a clear one from 4, a clear bit 2
	/// adds 2, bit 8 adds 8 and bit 4 adds 0x10. For example, mode 1 starts at 0 and gains 2,
	/// giving 2; mode 3 gives 0; mode 10 starts at 4 and gains 8, giving 12.
	/// </summary>
	internal static int ConvertOpenMode(int _Mode)
	{
		int flags = ((_Mode & 1) != 0) ? 0 : 4;
		if ((_Mode & 2) == 0)
		{
			flags |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			flags |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			flags |= 0x10;
		}
		return flags;
	}

	/// <summary>
	/// Destroys the string in each 4-byte slot in turn; the slot storage is not released here.
	/// </summary>
	internal static unsafe void DestroyAtlStringRange(std.IndexVectorCore* self, ATL.AtlString* _First, ATL.AtlString* _Last)
	{
		ATL.AtlString* current = _First;
		if (_First != _Last)
		{
			do
			{
				DestroyAtlString(current);
				current = (ATL.AtlString*)((nint)current + 4);
			}
			while (current != _Last);
		}
	}

	/// <summary>
	/// Ints hold no resources, so there is nothing to release.
	/// </summary>
	internal static unsafe void DestroyIntRange(std.RecordVector* self, int* _First, int* _Last)
	{
	}

	internal static unsafe void InitSetHeader(std.PointerVectorPair* self)
	{
		*(int*)self = (int)CreateSetSentinel((std.ListAllocator*)self);
	}

	internal static unsafe void InitHashTableHeader(std.HashTableHeader* self)
	{
		*(int*)self = (int)CreateHashSentinel((std.QueueAllocator*)self);
	}

	/// <summary>
	/// Example: truncating a 5-character string at 2 sets its length to 2 and writes a zero byte at
	/// index 2.
	/// </summary>
	internal static unsafe std.NarrowString* TruncateString(std.NarrowString* self, uint _Off)
	{
		// An offset equal to the length is allowed and only rewrites the terminator; a larger one
		// throws before anything changes.
		if ((uint)(*(int*)((nint)self + 16)) < _Off)
		{
			ThrowOutOfRange();
		}
		*(int*)((nint)self + 16) = (int)_Off;
		sbyte* chars = (sbyte*)self;
		if (16 <= (uint)(*(int*)((nint)self + 20)))
		{
			chars = (sbyte*)*(int*)self;
		}
		chars[_Off] = 0;
		return self;
	}

	/// <summary>
	/// Writes exactly the stored length, whether the characters sit inline or on the heap.
	/// </summary>
	internal static unsafe std.ostream* WriteStringToStream(std.ostream* _Ostr, std.NarrowString* _Str)
	{
		sbyte* chars = (sbyte*)_Str;
		uint length = (uint)(*(int*)((nint)_Str + 16));
		if (16 <= (uint)(*(int*)((nint)_Str + 20)))
		{
			chars = (sbyte*)*(int*)_Str;
		}
		return WriteChars(_Ostr, chars, length);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringEqualsCString(std.NarrowString* _Left, sbyte* _Right)
	{
		return EqualsCString(_Left, _Right);
	}

	/// <summary>
	/// Returns the same stream after flushing so writes can be chained.
	/// </summary>
	internal static unsafe std.ostream* FlushStream(std.ostream* _Ostr)
	{
		FlushOutputStream(_Ostr);
		return _Ostr;
	}

	/// <summary>
	/// Both this and GetVectorData return the first word, the start of the vector's storage.
	/// </summary>
	internal static unsafe std.PendingQueue* GetVectorBegin(std.DataVector* self)
	{
		return (std.PendingQueue*)*(int*)self;
	}

	internal static unsafe std.PendingQueue* GetVectorData(std.DataVector* self)
	{
		return (std.PendingQueue*)*(int*)self;
	}

	internal static unsafe CGetscoresThread* GetScoresThreadHandle(std.ScoresThreadHolder* self)
	{
		return (CGetscoresThread*)*(int*)self;
	}

	/// <summary>
	/// Each node's offset-8 subtree is destroyed recursively, then the walk moves along the
	/// offset-0 link and frees the node it left, so recursion only goes down one side. A node with
	/// byte 13 set is the sentinel, where the walk stops.
	/// </summary>
	internal static unsafe void DestroyTreeNodes(std.SlotTreeBase* self, std.SlotAllocator* _Al, std.SlotNode* _Rootnode)
	{
		while (*(sbyte*)((nint)_Rootnode + 13) == 0)
		{
			DestroyTreeNodes(self, _Al, (std.SlotNode*)*(int*)((nint)_Rootnode + 8));
			std.SlotNode* erased = _Rootnode;
			_Rootnode = (std.SlotNode*)*(int*)_Rootnode;
			FreeSlotNode(_Al, erased);
		}
	}

	internal static unsafe void DestroyTreeNodesWithSize(std.EntryTreeHolder* self, std.EntryAllocator* _Al, std.EntryNodeBlock* _Rootnode)
	{
		while (*(sbyte*)((nint)_Rootnode + 13) == 0)
		{
			DestroyTreeNodesWithSize(self, _Al, (std.EntryNodeBlock*)*(int*)((nint)_Rootnode + 8));
			std.EntryNodeBlock* erased = _Rootnode;
			_Rootnode = (std.EntryNodeBlock*)*(int*)_Rootnode;
			// Nodes of this tree are 20 bytes, and delete is given that same size.
			delete((void*)erased, 20u);
		}
	}

	/// <summary>
	/// Returns the index of the first place at or after _Start_at where all needle bytes match, or
	/// uint.MaxValue. Example: with haystack CQ TEST (7 bytes), needle TEST (4 bytes) and start 0,
	/// the last possible start is index 3; the scan finds T there, the other three bytes match, and
	/// 3 is returned.
	/// </summary>
	internal static unsafe uint FindBytes(sbyte* _Haystack, uint _Hay_size, uint _Start_at, sbyte* _Needle, uint _Needle_size)
	{
		// Rejects a needle longer than the haystack or a start past the last place a match could
		// begin; comparing the sizes first keeps _Hay_size - _Needle_size from wrapping.
		if (_Needle_size <= _Hay_size && _Start_at <= _Hay_size - _Needle_size)
		{
			// An empty needle matches at the start offset itself.
			if (_Needle_size == 0)
			{
				return _Start_at;
			}
			// One past the last position where the needle could still fit.
			sbyte* lastStart = (sbyte*)((int)_Hay_size + ((nint)_Haystack - (int)_Needle_size) + 1);
			sbyte* current = (sbyte*)((nint)_Haystack + (int)_Start_at);
			sbyte first = (sbyte)(*(byte*)_Needle);
			while (true)
			{
				uint remaining = (uint)(int)((nint)lastStart - (nint)current);
				sbyte* scan = current;
				sbyte* match = null;
				// Looks for the next byte equal to the needle's first byte; when none is left
				// before lastStart, the search ends with uint.MaxValue.
				while (remaining != 0)
				{
					if (*scan == first)
					{
						match = scan;
						break;
					}
					remaining--;
					scan = (sbyte*)((nint)scan + 1);
				}
				current = match;
				if (current == null)
				{
					return uint.MaxValue;
				}
				uint left = _Needle_size;
				sbyte* needlePos = _Needle;
				byte hayByte = *(byte*)current;
				byte needleByte = (byte)first;
				// The greater-or-equal test here and the less-or-equal test below together amount
				// to byte equality; offset maps each needle position to the haystack byte under
				// it.
				if (hayByte >= needleByte)
				{
					int offset = (int)((nint)current - (nint)_Needle);
					while (hayByte <= needleByte)
					{
						// Once the last needle byte has matched, the result is the candidate's
						// distance from the haystack start.
						if (left == 1)
						{
							return (uint)(int)((nint)current - (nint)_Haystack);
						}
						left--;
						needlePos = (sbyte*)((nint)needlePos + 1);
						hayByte = *(byte*)(offset + (nint)needlePos);
						needleByte = *(byte*)needlePos;
						if (hayByte < needleByte)
						{
							break;
						}
					}
				}
				// After a mismatch the search resumes one byte past the candidate.
				current = (sbyte*)((nint)current + 1);
			}
		}
		return uint.MaxValue;
	}

	internal static unsafe std.CompressedPair* ConstructPairFromVal(std.CompressedPair* self, std._One_then_variadic_args_t tag, std.PairValue* _Val1, std._Zero_then_variadic_args_t* zeroTag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Allocates one node, points all three link words at the node itself and sets bytes 12 and 13
	/// to 1; byte 13 is the marker the destroy loops stop on, so walking an empty tree ends at
	/// once.
	/// </summary>
	internal static unsafe std.MapTreeNode* CreateSentinelNode(std.MapTreeAllocator* _Al)
	{
		std.MapTreeNode* node = AllocateNodes44(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	/// <summary>
	/// Same self-linked sentinel layout as the overload above, built from the base allocator.
	/// </summary>
	internal static unsafe std.MapTreeNodeBase* CreateSentinelNode(std.MapTreeAllocatorBase* _Al)
	{
		std.MapTreeNodeBase* node = AllocateNodes44(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.TreeNode* CreateMapSentinel(std.TreeAllocator* _Al)
	{
		std.TreeNode* node = AllocateTreeNodes(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.SlotNode* CreateTreeSentinel(std.SlotAllocator* _Al)
	{
		std.SlotNode* node = AllocateSlotArray(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.MapNode* CreateListSentinel(std.MapAllocator* _Al)
	{
		std.MapNode* node = AllocateMapNodes(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.EntryNodeBlock* CreateTreeSentinel(std.EntryAllocator* _Al)
	{
		std.EntryNodeBlock* node = AllocateEntryArray(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.ListNode* CreateSetSentinel(std.ListAllocator* _Al)
	{
		std.ListNode* node = AllocateListNodes(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.QueueNode* CreateHashSentinel(std.QueueAllocator* _Al)
	{
		std.QueueNode* node = AllocateQueueNodes(_Al, 1u);
		*(int*)node = (int)node;
		*(int*)((nint)node + 4) = (int)node;
		*(int*)((nint)node + 8) = (int)node;
		*(sbyte*)((nint)node + 12) = 1;
		*(sbyte*)((nint)node + 13) = 1;
		return node;
	}

	internal static unsafe std.QueueIterator* InitIteratorFromHead(std.QueueIterator* self, std.QueueNode* node, std.QueueTreeHolder* list)
	{
		*(int*)self = (int)node;
		return self;
	}

	internal static unsafe void DestroyIteratorCore(std.IteratorCore* self)
	{
		FreeBlock24((std.IndexBlock*)self);
	}

	/// <summary>
	/// Unlike the other buffer helpers, this reads the block address from offset 0 and releases it
	/// through ReleaseReserved.
	/// </summary>
	internal static unsafe void FreeHeaderBuffer(std.HeaderBuffer* self)
	{
		uint buffer = (uint)(*(int*)self);
		if (buffer != 0)
		{
			ReleaseReserved(buffer);
		}
	}

	/// <summary>
	/// Gives the copy its own GCHandle to the same target, so freeing one slot leaves the other
	/// usable; every copy needs its own Free.
	/// </summary>
	[SpecialName]
	internal static unsafe MultHandle* CopyMultHandle(MultHandle* self, MultHandle* source)
	{
		*(int*)self = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)source)).Target);
		return self;
	}

	[SpecialName]
	internal static unsafe HandleElement* CopyQsoHandle(HandleElement* self, HandleElement* source)
	{
		*(int*)self = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)source)).Target);
		return self;
	}

	[SpecialName]
	internal static unsafe PointHandle* CopyPointHandle(PointHandle* self, PointHandle* source)
	{
		*(int*)self = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)source)).Target);
		return self;
	}

	internal static unsafe std.QueueNodeLink* InitIteratorNodeLink(std.QueueNodeLink* self, std.QueueNode* _Pnode, std.QueueTreeHolder* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// 97612893 × 44 = 4294967292 still fits in 32 bits, while one more node would overflow the
	/// byte count, so larger counts throw. Blocks of 4096 bytes or more go through AllocateAligned
	/// and smaller ones through new; for example one node is 44 bytes and goes through new, and a
	/// zero count returns null.
	/// </summary>
	internal static unsafe std.MapTreeNode* AllocateNodes44(std.MapTreeAllocator* self, uint _Count)
	{
		if (_Count > 97612893)
		{
			ThrowBadArrayLength();
		}
		uint size = _Count * 44;
		if (size >= 4096)
		{
			return (std.MapTreeNode*)AllocateAligned(size);
		}
		if (size != 0)
		{
			return (std.MapTreeNode*)@new(size);
		}
		return null;
	}

	internal static unsafe std.MapTreeNodeBase* AllocateNodes44(std.MapTreeAllocatorBase* self, uint _Count)
	{
		if (_Count > 97612893)
		{
			ThrowBadArrayLength();
		}
		uint size = _Count * 44;
		if (size >= 4096)
		{
			return (std.MapTreeNodeBase*)AllocateAligned(size);
		}
		if (size != 0)
		{
			return (std.MapTreeNodeBase*)@new(size);
		}
		return null;
	}

	/// <summary>
	/// Capacity counts 4-byte elements and grows by half: capacity 10 with _Newsize 11 gives 15,
	/// while _Newsize 20 gives 20. An empty vector grows straight to _Newsize.
	/// </summary>
	internal static unsafe uint GrowCapacity(std.MultHandleVector* self, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
		// If adding half would pass 1073741823 elements, that maximum is returned instead, which
		// also keeps the sum from overflowing.
		if (capacity > 1073741823 - (capacity >> 1))
		{
			return 1073741823u;
		}
		uint grown = (capacity >> 1) + capacity;
		uint result = grown;
		if (grown < _Newsize)
		{
			result = _Newsize;
		}
		return result;
	}

	/// <summary>
	/// 1073741823 × 4 = 4294967292 fits in 32 bits, so larger counts throw; the same split between
	/// AllocateAligned, new and null as in AllocateNodes44 then applies.
	/// </summary>
	internal static unsafe MultHandle* AllocateMultHandles(std.MultHandleAllocator* self, uint _Count)
	{
		if (_Count > 1073741823)
		{
			ThrowBadArrayLength();
		}
		uint size = _Count * 4;
		if (size >= 4096)
		{
			return (MultHandle*)AllocateAligned(size);
		}
		if (size != 0)
		{
			return (MultHandle*)@new(size);
		}
		return null;
	}
}
