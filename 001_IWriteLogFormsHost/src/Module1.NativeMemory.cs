/*
 * Native-memory helpers used by the hosted forms. They compute 1.5x growth for vectors whose first
 * three 32-bit slots hold begin, last and end pointers, allocate element arrays after checking
 * that count times element size fits 32 bits, and free fixed-size blocks, trees and ranges. Byte
 * strings keep their text inline while the capacity in slot 5 is below 16, and on the heap at slot
 * 0 from 16 up. Other helpers wrap BSTR and VARIANT handling, forward ANSI profile-file reads to
 * Win32, check TLS certificate errors and move a hosted form's window.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using ATL;
using std;

internal partial class Module1
{
 /// <summary>
 /// Capacity in elements is (end minus begin) / 4, read from slots 2 and 0. The result grows by
 /// half, is clamped at 1073741823 (the largest count whose size in bytes, times 4, fits 32 bits)
 /// and is never below _Newsize. Example: capacity 10 gives 15; a request of 12 returns 15 and a
 /// request of 20 returns 20.
 /// </summary>
 internal static unsafe uint CalculatePointerGrowth(PointerVectorCore* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)((fields[2] - fields[0]) >> 2);
  uint half = capacity >> 1;
  // Comparing against the limit minus half avoids computing capacity plus half, which could pass
  // the limit; capacity 800000000 with half 400000000 returns 1073741823.
  if (capacity > 1073741823u - half)
  {
   return 1073741823u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 internal static unsafe PointHandle* AllocatePointerArray(PointerVectorAllocator* b, uint _Count)
 {
  if (_Count > 1073741823u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 4u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (PointHandle*)memory;
 }

 /// <summary>
 /// Same 1.5x rule and limit as CalculatePointerGrowth, over 4-byte handle slots.
 /// </summary>
 internal static unsafe uint CalculateHandleGrowth(HandleVectorCore* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)((fields[2] - fields[0]) >> 2);
  uint half = capacity >> 1;
  if (capacity > 1073741823u - half)
  {
   return 1073741823u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 /// <summary>
 /// Same size tiers and limit as AllocatePointerArray, for 4-byte handle elements.
 /// </summary>
 internal static unsafe HandleElement* AllocateHandleArray(HandleVectorAllocator* b, uint _Count)
 {
  if (_Count > 1073741823u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 4u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (HandleElement*)memory;
 }

 internal static unsafe TreeNode* AllocateTreeNodes(TreeAllocator* b, uint _Count)
 {
  if (_Count > 89478485u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 48u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (TreeNode*)memory;
 }

 /// <summary>
 /// Elements here are 12 bytes, so the byte span is divided by 12 and the limit is 357913941 (times
 /// 12 gives 4294967292). Example: a 120-byte span is 10 elements and grows to 15.
 /// </summary>
 internal static unsafe uint CalculateRecordGrowth(RecordVectorCore* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)((fields[2] - fields[0]) / 12);
  uint half = capacity >> 1;
  if (capacity > 357913941u - half)
  {
   return 357913941u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 /// <summary>
 /// Same tiers for 12-byte elements, guarded by the same 357913941 limit.
 /// </summary>
 internal static unsafe RecordVector* AllocateRecordArray(RecordVectorAllocator* b, uint _Count)
 {
  if (_Count > 357913941u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 12u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (RecordVector*)memory;
 }

 /// <summary>
 /// 44-byte slots; 97612893 * 44 = 4294967292 is the largest product within 32 bits.
 /// </summary>
 internal static unsafe SlotNode* AllocateSlotArray(SlotAllocator* b, uint _Count)
 {
  if (_Count > 97612893u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 44u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (SlotNode*)memory;
 }

 /// <summary>
 /// 64-byte nodes; 67108863 * 64 = 4294967232 keeps the size within 32 bits.
 /// </summary>
 internal static unsafe MapNode* AllocateMapNodes(MapAllocator* b, uint _Count)
 {
  if (_Count > 67108863u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 64u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (MapNode*)memory;
 }

 /// <summary>
 /// Same 4-byte growth rule and limit as CalculatePointerGrowth.
 /// </summary>
 internal static unsafe uint CalculateIndexGrowth(IndexVectorCore* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)((fields[2] - fields[0]) >> 2);
  uint half = capacity >> 1;
  if (capacity > 1073741823u - half)
  {
   return 1073741823u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 /// <summary>
 /// Each AtlString takes one 4-byte slot, the same stride FindFirstMatch and DestroyStringRange
 /// step by.
 /// </summary>
 internal static unsafe AtlString* AllocateStringPointers(StringPointerAllocator* b, uint _Count)
 {
  if (_Count > 1073741823u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 4u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (AtlString*)memory;
 }

 /// <summary>
 /// Measures the span in 4-byte units with the same limit as CalculatePointerGrowth.
 /// </summary>
 internal static unsafe uint CalculateRecordVectorGrowth(RecordVector* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)((fields[2] - fields[0]) >> 2);
  uint half = capacity >> 1;
  if (capacity > 1073741823u - half)
  {
   return 1073741823u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 /// <summary>
 /// Moves the three pointers from _Right into b and zeroes _Right, so destroying _Right afterwards
 /// frees nothing. All three are read before any is cleared, so b equal to _Right leaves the object
 /// unchanged. b's own slots are overwritten, so b must own no storage beforehand.
 /// </summary>
 internal static unsafe RecordVector* MoveRecordVector(RecordVector* b, RecordVector* _Right)
 {
  int* source = (int*)_Right;
  int* target = (int*)b;
  int first = source[0];
  int last = source[1];
  int end = source[2];
  source[2] = 0;
  source[1] = 0;
  source[0] = 0;
  target[0] = first;
  target[1] = last;
  target[2] = end;
  return b;
 }

 /// <summary>
 /// 20-byte entries; 214748364 * 20 = 4294967280 keeps the size within 32 bits.
 /// </summary>
 internal static unsafe EntryNodeBlock* AllocateEntryArray(EntryAllocator* b, uint _Count)
 {
  if (_Count > 214748364u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 20u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (EntryNodeBlock*)memory;
 }

 /// <summary>
 /// Same tiers as AllocatePointerArray for plain 4-byte ints.
 /// </summary>
 internal static unsafe int* AllocateIntArray(IntAllocator* b, uint _Count)
 {
  if (_Count > 1073741823u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 4u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (int*)memory;
 }

 /// <summary>
 /// Gives b a fresh sentinel and then swaps head and size with _Right, so b takes over _Right's
 /// nodes and _Right is left with the new empty sentinel. Zeroing slot 1 first is what hands _Right
 /// a size of 0 in the swap.
 /// </summary>
 internal static unsafe TreeHeader* CopyTreeHeader(TreeHeader* b, TreeHeader* _Right)
 {
  int* fields = (int*)b;
  fields[0] = 0;
  fields[1] = 0;
  fields[0] = (int)CreateSetSentinel((ListAllocator*)b);
  SwapPointerVectors((PointerVectorPair*)b, (PointerVectorPair*)_Right);
  return b;
 }

 /// <summary>
 /// 24-byte nodes; 178956970 * 24 = 4294967280 is the largest product within 32 bits.
 /// </summary>
 internal static unsafe ListNode* AllocateListNodes(ListAllocator* b, uint _Count)
 {
  if (_Count > 178956970u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 24u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (ListNode*)memory;
 }

 /// <summary>
 /// 40-byte nodes; 107374182 * 40 = 4294967280 is the largest product within 32 bits.
 /// </summary>
 internal static unsafe QueueNode* AllocateQueueNodes(QueueAllocator* b, uint _Count)
 {
  if (_Count > 107374182u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 40u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (QueueNode*)memory;
 }

 /// <summary>
 /// Elements are 24 bytes, so the span is divided by 24 and capped at 178956970. Example: a
 /// 240-byte span is 10 elements and grows to 15.
 /// </summary>
 internal static unsafe uint CalculateSlotGrowth(SlotVectorCore* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)((fields[2] - fields[0]) / 24);
  uint half = capacity >> 1;
  if (capacity > 178956970u - half)
  {
   return 178956970u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 /// <summary>
 /// Same 24-byte tier and limit as AllocateListNodes.
 /// </summary>
 internal static unsafe NarrowString* AllocateBufferNodes(BufferAllocator* b, uint _Count)
 {
  if (_Count > 178956970u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 24u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (NarrowString*)memory;
 }

 /// <summary>
 /// True only on a full match: the C string's length, counted up to its terminating zero, must
 /// equal the size in slot 4, and every byte must agree. Example: stored "AB" against "ABC" fails
 /// on length before any byte is compared; two empty strings match because the loop never runs.
 /// _Ptr must be zero-terminated.
 /// </summary>
 internal static unsafe bool EqualsCString(NarrowString* b, sbyte* _Ptr)
 {
  sbyte* end = _Ptr;
  while (*end != 0)
  {
   end++;
  }
  int length = (int)(end - _Ptr);
  sbyte* data = GetStringData(b);
  uint size = ((uint*)b)[4];
  if ((int)size != length)
  {
   return false;
  }
  for (uint index = 0; index < size; index++)
  {
   if ((byte)data[index] != (byte)_Ptr[index])
   {
    return false;
   }
  }
  return true;
 }

 /// <summary>
 /// Each Release*Block helper reinterprets its holder as the block type and frees the pointer in
 /// its second slot with that block's fixed size.
 /// </summary>
 internal static unsafe void ReleaseIndexBlock(IndexBlockHolder* b)
 {
  FreeBlock24((IndexBlock*)b);
 }

 internal static unsafe void ReleaseHandleBlock(HandleBlockHolder* b)
 {
  FreeBlock64((HandleBlock*)b);
 }

 internal static unsafe void ReleaseTreeBlock(TreeBlockHolder* b)
 {
  FreeBlock44((TreeBlock*)b);
 }

 internal static unsafe void ReleaseListBlock(ListBlockHolder* b)
 {
  FreeBlock44List((ListBlock*)b);
 }

 internal static unsafe void ReleaseQueueBlock(QueueBlockHolder* b)
 {
  FreeBlock44Queue((QueueBlock*)b);
 }

 /// <summary>
 /// Reads the block pointer from slot 1 and deletes it with size 24, skipping null. The slot is not
 /// cleared, so the holder must be released only once; the 64 and 44 variants below work the same
 /// way.
 /// </summary>
 internal static unsafe void FreeBlock24(IndexBlock* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 24u);
  }
 }

 internal static unsafe void FreeBlock64(HandleBlock* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 64u);
  }
 }

 internal static unsafe void FreeBlock44(TreeBlock* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 44u);
  }
 }

 internal static unsafe void FreeBlock44List(ListBlock* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 44u);
  }
 }

 internal static unsafe void FreeBlock44Queue(QueueBlock* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 44u);
  }
 }

 /// <summary>
 /// Allocates _Newcapacity bytes with the usual size tiers and sets begin and last to the start and
 /// end to start plus capacity, so the buffer is empty with full room. A capacity of 0 leaves all
 /// three slots null. b must own no storage beforehand, since its slots are overwritten.
 /// </summary>
 internal static unsafe void ReserveBuffer(ReservedBuffer* b, uint _Newcapacity)
 {
  void* memory;
  if (_Newcapacity >= 4096u)
  {
   memory = AllocateAligned(_Newcapacity);
  }
  else if (_Newcapacity != 0u)
  {
   memory = @new(_Newcapacity);
  }
  else
  {
   memory = null;
  }
  int* fields = (int*)b;
  fields[0] = (int)memory;
  fields[1] = (int)memory;
  fields[2] = (int)((byte*)memory + _Newcapacity);
 }

 /// <summary>
 /// Swaps only slots 0 and 1 of the two objects; slot 2 stays with its owner.
 /// </summary>
 internal static unsafe void SwapPointerVectors(PointerVectorPair* b, PointerVectorPair* _Right)
 {
  int* left = (int*)b;
  int* right = (int*)_Right;
  int head = left[0];
  left[0] = right[0];
  right[0] = head;
  int size = left[1];
  left[1] = right[1];
  right[1] = size;
 }

 /// <summary>
 /// Frees the buffers in slots 2, 4 and 5 of the entry in slot 0 with the C runtime free, which
 /// ignores null pointers; the entry and b are not freed.
 /// </summary>
 internal static unsafe void ReleaseStringTable(StringTable* b)
 {
  StringTableEntry* entry = (StringTableEntry*)((int*)b)[0];
  if (entry != null)
  {
   int* fields = (int*)entry;
   free((void*)fields[2]);
   free((void*)fields[4]);
   free((void*)fields[5]);
  }
 }

 /// <summary>
 /// Linear search over 4-byte AtlString slots from _First up to but not including _Last. It returns
 /// the first element that compares equal to _Val, or _Last when none does or the range is empty.
 /// </summary>
 internal static unsafe AtlString* FindFirstMatch(AtlString* _First, AtlString* _Last, SearchValue* _Val)
 {
  AtlString* current = _First;
  while (current != _Last && CompareAtlString(current, (sbyte*)_Val) != 0)
  {
   current = (AtlString*)((byte*)current + 4);
  }
  return current;
 }

 /// <summary>
 /// Frees a subtree; a node whose byte at offset 13 is nonzero marks the end and stops the walk.
 /// The child in slot 2 is freed by recursion and the child in slot 0 by the loop, so stack depth
 /// grows only along slot-2 links. Slot 0 is read before the node is freed, since afterwards it
 /// would be freed memory.
 /// </summary>
 internal static unsafe void DestroyTreeNodes(MapTreeRoot* b, MapTreeAllocator* _Al, MapTreeNode* _Rootnode)
 {
  while (*((sbyte*)_Rootnode + 13) == 0)
  {
   DestroyTreeNodes(b, _Al, (MapTreeNode*)((int*)_Rootnode)[2]);
   MapTreeNode* node = _Rootnode;
   _Rootnode = (MapTreeNode*)((int*)_Rootnode)[0];
   FreeMapTreeNode(_Al, node);
  }
 }

 /// <summary>
 /// Same walk as DestroyTreeNodes, with nodes freed by FreeMapTreeNodeBase.
 /// </summary>
 internal static unsafe void DestroyMapTree(MapTreeHolder* b, MapTreeAllocatorBase* _Al, MapTreeNodeBase* _Rootnode)
 {
  while (*((sbyte*)_Rootnode + 13) == 0)
  {
   DestroyMapTree(b, _Al, (MapTreeNodeBase*)((int*)_Rootnode)[2]);
   MapTreeNodeBase* node = _Rootnode;
   _Rootnode = (MapTreeNodeBase*)((int*)_Rootnode)[0];
   FreeMapTreeNodeBase(_Al, node);
  }
 }

 /// <summary>
 /// Same walk, with 48-byte nodes freed by FreeTreeNode48.
 /// </summary>
 internal static unsafe void DestroyOrderedTree(OrderedTreeHolder* b, TreeAllocator* _Al, TreeNode* _Rootnode)
 {
  while (*((sbyte*)_Rootnode + 13) == 0)
  {
   DestroyOrderedTree(b, _Al, (TreeNode*)((int*)_Rootnode)[2]);
   TreeNode* node = _Rootnode;
   _Rootnode = (TreeNode*)((int*)_Rootnode)[0];
   FreeTreeNode48(_Al, node);
  }
 }

 /// <summary>
 /// True when _Bound is a real node (byte 13 is zero) and _Keyval compares greater than or equal to
 /// the string 16 bytes into it. The end-marker test comes first, so the string of an end marker is
 /// never read.
 /// </summary>
 internal static unsafe bool IsKeyInBounds(BoundedKeyNode* b, SlotNode* _Bound, AtlString* _Keyval)
 {
  return *((sbyte*)_Bound + 13) == 0
   && CompareAtlString(_Keyval, GetAtlStringPointer((AtlFrameWork*)((byte*)_Bound + 16))) >= 0;
 }

 /// <summary>
 /// Same walk, with 64-byte nodes freed by FreeTreeNode64.
 /// </summary>
 internal static unsafe void DestroySetTree(SetTreeHolder* b, MapAllocator* _Al, MapNode* _Rootnode)
 {
  while (*((sbyte*)_Rootnode + 13) == 0)
  {
   DestroySetTree(b, _Al, (MapNode*)((int*)_Rootnode)[2]);
   MapNode* node = _Rootnode;
   _Rootnode = (MapNode*)((int*)_Rootnode)[0];
   FreeTreeNode64(_Al, node);
  }
 }

 /// <summary>
 /// Same walk, with 24-byte nodes deleted directly.
 /// </summary>
 internal static unsafe void DestroyListTree(ListTreeHolder* b, ListAllocator* _Al, ListNode* _Rootnode)
 {
  while (*((sbyte*)_Rootnode + 13) == 0)
  {
   DestroyListTree(b, _Al, (ListNode*)((int*)_Rootnode)[2]);
   ListNode* node = _Rootnode;
   _Rootnode = (ListNode*)((int*)_Rootnode)[0];
   delete(node, 24u);
  }
 }

 /// <summary>
 /// Same walk, with nodes freed by FreeQueueNode.
 /// </summary>
 internal static unsafe void DestroyQueueTree(QueueTreeHolder* b, QueueAllocator* _Al, QueueNode* _Rootnode)
 {
  while (*((sbyte*)_Rootnode + 13) == 0)
  {
   DestroyQueueTree(b, _Al, (QueueNode*)((int*)_Rootnode)[2]);
   QueueNode* node = _Rootnode;
   _Rootnode = (QueueNode*)((int*)_Rootnode)[0];
   FreeQueueNode(_Al, node);
  }
 }

 /// <summary>
 /// Copies the ints in [_First, _Last) with memmove, so the ranges may overlap, and returns the
 /// position just past the last copied int. Example: 3 ints are 12 bytes and the result is _Dest +
 /// 3; an empty range copies nothing and returns _Dest.
 /// </summary>
 internal static unsafe int* CopyIntRange(int* _First, int* _Last, int* _Dest, IntAllocator* _Al)
 {
  int byteCount = (int)((byte*)_Last - (byte*)_First);
  memmove(_Dest, _First, (uint)byteCount);
  return _Dest + (byteCount >> 2);
 }

 /// <summary>
 /// Destroys each AtlString from slot 0 up to slot 1 at a 4-byte stride; the storage holding them
 /// is not freed here.
 /// </summary>
 internal static unsafe void DestroyStringRange(StringRange* b)
 {
  AtlString* end = (AtlString*)((int*)b)[1];
  for (AtlString* current = (AtlString*)((int*)b)[0]; current != end; current = (AtlString*)((byte*)current + 4))
  {
   DestroyAtlString(current);
  }
 }

 /// <summary>
 /// Same loop at a 12-byte stride, calling DestroyRecordVector on each element.
 /// </summary>
 internal static unsafe void DestroyRecordRange(RecordRange* b)
 {
  RecordVector* end = (RecordVector*)((int*)b)[1];
  for (RecordVector* current = (RecordVector*)((int*)b)[0]; current != end; current = (RecordVector*)((byte*)current + 12))
  {
   DestroyRecordVector(current);
  }
 }

 /// <summary>
 /// Same loop at a 4-byte stride, calling FreeQsoHandle on each element.
 /// </summary>
 internal static unsafe void DestroyHandleRange(HandleRange* b)
 {
  HandleElement* end = (HandleElement*)((int*)b)[1];
  for (HandleElement* current = (HandleElement*)((int*)b)[0]; current != end; current = (HandleElement*)((byte*)current + 4))
  {
   FreeQsoHandle(current);
  }
 }

 /// <summary>
 /// Same loop, freeing each 4-byte PointHandle.
 /// </summary>
 internal static unsafe void DestroyEntryRange(EntryRange* b)
 {
  PointHandle* end = (PointHandle*)((int*)b)[1];
  for (PointHandle* current = (PointHandle*)((int*)b)[0]; current != end; current = (PointHandle*)((byte*)current + 4))
  {
   FreePointHandle(current);
  }
 }

 /// <summary>
 /// Same loop, freeing each 4-byte MultHandle.
 /// </summary>
 internal static unsafe void DestroyPointerRange(PointerRange* b)
 {
  MultHandle* end = (MultHandle*)((int*)b)[1];
  for (MultHandle* current = (MultHandle*)((int*)b)[0]; current != end; current = (MultHandle*)((byte*)current + 4))
  {
   FreeMultHandle(current);
  }
 }

 /// <summary>
 /// Destroys the header 8 bytes into b (the core at +4, its header 4 bytes further) and deletes the
 /// 76-byte object only when _Dealloc is true.
 /// </summary>
 internal static unsafe void ReleaseStreamBuffer(StreamBuffer* b, bool _Dealloc)
 {
  StreamBufferCore* core = (StreamBufferCore*)((byte*)b + 4);
  DestroyStreamBufferHeader((StreamBufferHeader*)((byte*)core + 4));
  if (_Dealloc)
  {
   delete(b, 76u);
  }
 }

 /// <summary>
 /// The stream core starts 4 bytes into b, the same offset ClearStreamBuffer and GetFirstIterator
 /// use.
 /// </summary>
 internal static unsafe void* GetStreamData(StreamBuffer* b)
 {
  return (byte*)b + 4;
 }

 internal static unsafe void ClearStreamBuffer(StreamBuffer* b)
 {
  ClearStreamBufferCore((StreamBufferCore*)((byte*)b + 4));
 }

 /// <summary>
 /// Returns null whatever _Where holds.
 /// </summary>
 internal static unsafe StreamIterator* NullIterator(StreamBuffer* b, void* _Where)
 {
  return null;
 }

 internal static unsafe StreamIterator* GetFirstIterator(StreamBuffer* b, void* _Where)
 {
  return (StreamIterator*)GetStreamBufferBegin((StreamBufferCore*)((byte*)b + 4));
 }

 internal static unsafe void ReleaseFormatBlock(FormatBlockHolder* b)
 {
  FreeBlock20((FormatBlock20*)b);
 }

 /// <summary>
 /// The NoOp release helpers have empty bodies and leave b untouched.
 /// </summary>
 internal static unsafe void NoOpReleaseA(NoOpHolderA* b)
 {
 }

 internal static unsafe void NoOpReleaseB(NoOpHolderB* b)
 {
 }

 internal static unsafe void ReleaseFormatBlock20(FormatBlockHolder20* b)
 {
  FreeBlock20((FormatBlock20*)b);
 }

 internal static unsafe void ReleaseFormatBlock40(FormatBlockHolder40* b)
 {
  FreeBlock40((FormatBlock40*)b);
 }

 internal static unsafe void ReleaseFormatBlock48(FormatBlockHolder48* b)
 {
  FreeBlock48((FormatBlock48*)b);
 }

 /// <summary>
 /// Deletes the 20-byte block in slot 1 if present; FreeBlock40 and FreeBlock48 do the same for
 /// their sizes.
 /// </summary>
 internal static unsafe void FreeBlock20(FormatBlock20* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 20u);
  }
 }

 internal static unsafe void FreeBlock40(FormatBlock40* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 40u);
  }
 }

 internal static unsafe void FreeBlock48(FormatBlock48* b)
 {
  void* block = (void*)((int*)b)[1];
  if (block != null)
  {
   delete(block, 48u);
  }
 }

 /// <summary>
 /// Unlike the other FreeBlock helpers, this one reads its pointer from slot 0.
 /// </summary>
 internal static unsafe void FreeBlock76(FormatBlock76* b)
 {
  void* block = (void*)((int*)b)[0];
  if (block != null)
  {
   delete(block, 76u);
  }
 }

 /// <summary>
 /// Releases the payload 16 bytes into the node before deleting the 48-byte node, so the payload is
 /// gone before its memory is.
 /// </summary>
 internal static unsafe void FreeTreeNode48(TreeAllocator* _Al, TreeNode* _Ptr)
 {
  ReleaseTreeNodeHeader((TreeNodeHeader*)((byte*)_Ptr + 16), 0u);
  delete(_Ptr, 48u);
 }

 /// <summary>
 /// Same order for 64-byte nodes: the payload at offset 16 first, then the node.
 /// </summary>
 internal static unsafe void FreeTreeNode64(MapAllocator* _Al, MapNode* _Ptr)
 {
  DestroyMapNodeHeader((MapNodeHeader*)((byte*)_Ptr + 16));
  delete(_Ptr, 64u);
 }

 internal static unsafe void FreeBlock76Direct(FormatBlock76Holder* b)
 {
  void* block = (void*)((int*)b)[0];
  if (block != null)
  {
   delete(block, 76u);
  }
 }

 /// <summary>
 /// Passes the table in slot 0 to ReleaseHandleTableData only when it is non-null.
 /// </summary>
 internal static unsafe void ReleaseHandleTable(HandleTable* b)
 {
  void* table = (void*)((int*)b)[0];
  if (table != null)
  {
   ReleaseHandleTableData(table);
  }
 }

 /// <summary>
 /// Same full-match test as EqualsCString, but between two string objects using both sizes in
 /// slot 4. Example: "AB" and "AB" match, "AB" and "AC" fail at index 1.
 /// </summary>
 internal static unsafe bool EqualsString(NarrowString* b, NarrowString* _Right)
 {
  sbyte* other = GetStringData(_Right);
  sbyte* data = GetStringData(b);
  uint size = ((uint*)b)[4];
  if ((int)size != ((int*)_Right)[4])
  {
   return false;
  }
  for (uint index = 0; index < size; index++)
  {
   if ((byte)data[index] != (byte)other[index])
   {
    return false;
   }
  }
  return true;
 }

 internal static unsafe void NoOpRefCountRelease(std._Ref_count_base* b)
 {
 }

 /// <summary>
 /// Returns the fixed 2147483646 regardless of b.
 /// </summary>
 internal static unsafe uint GetMaxSize(WideString* b)
 {
  return 2147483646u;
 }

 /// <summary>
 /// Two-byte chars; the limit 2147483647 keeps _Count * 2 at most 4294967294, within 32 bits.
 /// </summary>
 internal static unsafe char* AllocateCharBuffer(CharAllocator* b, uint _Count)
 {
  if (_Count > 2147483647u)
  {
   ThrowBadAlloc();
  }
  uint size = _Count * 2u;
  void* memory;
  if (size >= 4096u)
  {
   memory = AllocateAligned(size);
  }
  else if (size != 0u)
  {
   memory = @new(size);
  }
  else
  {
   memory = null;
  }
  return (char*)memory;
 }

 internal static unsafe void NoOpBxtyReleaseA(BxtyBase* b)
 {
 }

 internal static unsafe void NoOpReleaseC(ReleaseBase* b)
 {
 }

 /// <summary>
 /// Returns the narrow-character form of the wrapped BSTR. It converts on first use and caches the
 /// result in slot 1, so later calls reuse that pointer. A wrapper with no data block yields null.
 /// </summary>
 internal static unsafe sbyte* GetBstrPointer(_bstr_t* b)
 {
  _bstr_t.Data_t* data = (_bstr_t.Data_t*)((int*)b)[0];
  if (data == null)
  {
   return null;
  }
  int* fields = (int*)data;
  if (fields[1] == 0)
  {
   fields[1] = (int)ConvertBstrToString((char*)fields[0]);
  }
  return (sbyte*)fields[1];
 }

 /// <summary>
 /// With fCopy set and a non-null bstr, SysAllocStringByteLen duplicates the string using the exact
 /// byte length from SysStringByteLen, so embedded zeros survive; a failed copy raises a COM error
 /// through _com_issue_error. Otherwise slot 0 takes the passed pointer itself, null included. Slot
 /// 1 starts with no cached narrow copy and slot 2 starts at 1.
 /// </summary>
 internal static unsafe _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* b, char* bstr, bool fCopy)
 {
  int* fields = (int*)b;
  fields[1] = 0;
  fields[2] = 1;
  if (fCopy && bstr != null)
  {
   char* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
   fields[0] = (int)copy;
   if (copy != null)
   {
    return b;
   }
   _com_issue_error(-2147024882);
  }
  fields[0] = (int)bstr;
  return b;
 }

 internal static unsafe void AssignBstr(_bstr_t* b, char* s)
 {
  _bstr_t.Data_t* previous = (_bstr_t.Data_t*)((int*)b)[0];
  if (previous != null)
  {
   ReleaseBstrReference(previous);
   ((int*)b)[0] = 0;
  }
  _bstr_t.Data_t* block = (_bstr_t.Data_t*)@new(12u);
  _bstr_t.Data_t* data;
  bool constructed = false;
  try
  {
   data = block != null ? InitBstrData(block, s, false) : null;
   constructed = true;
  }
  finally
  {
   // If InitBstrData throws, constructed stays false and the block is deleted before the exception
   // leaves.
   if (!constructed)
   {
    delete(block, 12u);
   }
  }
  ((int*)b)[0] = (int)data;
  if (data == null)
  {
   _com_issue_error(-2147024882);
  }
 }

 /// <summary>
 /// Frees the BSTR with SysFreeString and the cached narrow copy with DeleteArray, zeroing each
 /// slot so a second call frees nothing.
 /// </summary>
 internal static unsafe void ReleaseBstrData(_bstr_t.Data_t* b)
 {
  int* fields = (int*)b;
  if (fields[0] != 0)
  {
   SysFreeString((char*)fields[0]);
   fields[0] = 0;
  }
  if (fields[1] != 0)
  {
   DeleteArray((void*)fields[1]);
   fields[1] = 0;
  }
 }

 /// <summary>
 /// Drops b's reference to its data and clears the slot; an empty wrapper is left as it is.
 /// </summary>
 internal static unsafe void ClearBstr(_bstr_t* b)
 {
  _bstr_t.Data_t* data = (_bstr_t.Data_t*)((int*)b)[0];
  if (data != null)
  {
   ReleaseBstrReference(data);
   ((int*)b)[0] = 0;
  }
 }

 /// <summary>
 /// VariantClear reads the type field, so the variant must have been initialised, for example by
 /// InitVariant.
 /// </summary>
 internal static unsafe void ClearVariant(_variant_t* b)
 {
  VariantClear((tagVARIANT*)b);
 }

 /// <summary>
 /// VariantInit marks the variant empty without freeing anything it held before, so it is for raw
 /// or already cleared memory.
 /// </summary>
 internal static unsafe _variant_t* InitVariant(_variant_t* b)
 {
  VariantInit((tagVARIANT*)b);
  return b;
 }

 /// <summary>
 /// Sets the size and writes the terminating zero at data[_Newsize]; _Newsize must not exceed the
 /// capacity.
 /// </summary>
 internal static unsafe void SetStringLength(NarrowString* b, uint _Newsize)
 {
  ((int*)b)[4] = (int)_Newsize;
  GetStringData(b)[_Newsize] = 0;
 }

 /// <summary>
 /// Shrinks by moving the terminator, or grows by appending _Ch. Example: size 5 and _Newsize 8
 /// append three copies of _Ch; _Newsize 3 truncates to three characters.
 /// </summary>
 internal static unsafe void FillStringTail(NarrowString* b, uint _Newsize, sbyte _Ch)
 {
  uint size = ((uint*)b)[4];
  if (_Newsize <= size)
  {
   ((int*)b)[4] = (int)_Newsize;
   GetStringData(b)[_Newsize] = 0;
  }
  else
  {
   AppendChars(b, _Newsize - size, _Ch);
  }
 }

 /// <summary>
 /// Equal when CompareAtlString returns 0 for str1 against str2's string pointer.
 /// </summary>
 internal static unsafe bool AreStringsEqual(AtlString* str1, AtlString* str2)
 {
  return CompareAtlString(str1, GetAtlStringPointer((AtlFrameWork*)str2)) == 0;
 }

 /// <summary>
 /// These three forward unchanged to the ANSI Win32 profile readers, so names and results are byte
 /// strings in the system code page. GetPrivateProfileInt returns nDefault when the key is missing.
 /// </summary>
 internal static unsafe uint GetPrivateProfileSection(sbyte* lpAppName, sbyte* lpReturnedString, uint nSize, sbyte* lpFileName)
 {
  return GetPrivateProfileSectionA(lpAppName, lpReturnedString, nSize, lpFileName);
 }

 internal static unsafe uint GetPrivateProfileInt(sbyte* lpAppName, sbyte* lpKeyName, int nDefault, sbyte* lpFileName)
 {
  return GetPrivateProfileIntA(lpAppName, lpKeyName, nDefault, lpFileName);
 }

 internal static unsafe uint GetPrivateProfileString(sbyte* lpAppName, sbyte* lpKeyName, sbyte* lpDefault, sbyte* lpReturnedString, uint nSize, sbyte* lpFileName)
 {
  return GetPrivateProfileStringA(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
 }

 /// <summary>
 /// Returns the fixed 2147483647 regardless of b.
 /// </summary>
 internal static unsafe uint GetMaxStringSize(NarrowString* b)
 {
  return 2147483647u;
 }

 /// <summary>
 /// Over-allocates by 35 bytes so the block can start on a 32-byte boundary and still keep the raw
 /// pointer just below it for the matching free.
 /// </summary>
 internal static unsafe void* AllocateAligned(uint _Bytes)
 {
  uint total = _Bytes + 35u;
  // total is at most _Bytes only when adding 35 wrapped past 4294967295, for example _Bytes of
  // 4294967290.
  if (total <= _Bytes)
  {
   ThrowBadAlloc();
  }
  uint raw = (uint)@new(total);
  if (raw != 0u)
  {
   // Clears the low five bits of raw + 35, rounding down to a multiple of 32. Example: raw 4100
   // gives 4135, rounded to 4128; the 28 bytes before it always leave at least 4 for the stored
   // raw pointer, and 4128 + _Bytes stays inside the block.
   void* aligned = (void*)((raw + 35u) & 4294967264u);
   ((int*)aligned)[-1] = (int)raw;
   return aligned;
  }
  // A null raw block goes to _invalid_parameter_noinfo_noreturn; the null return after it runs
  // only if that call returns.
  _invalid_parameter_noinfo_noreturn();
  return null;
 }

 internal static unsafe void NoOpBxtyReleaseB(BxtyBaseB* b)
 {
 }

 internal static unsafe void NoOpReleaseD(ReleaseBaseD* b)
 {
 }

 /// <summary>
 /// Size 0 and capacity 15 select the inline buffer in GetStringData, and the first byte becomes
 /// the terminator. b must own no heap buffer, since slot 0 is overwritten.
 /// </summary>
 internal static unsafe void ResetStringEmpty(NarrowString* b)
 {
  ((int*)b)[4] = 0;
  ((int*)b)[5] = 15;
  *(sbyte*)b = 0;
 }

 /// <summary>
 /// A capacity of 16 or more in slot 5 means the characters live on the heap at slot 0; below 16
 /// they sit inline at the start of the object. Example: capacity 15 returns b itself, capacity 31
 /// returns the heap pointer.
 /// </summary>
 internal static unsafe sbyte* GetStringData(NarrowString* b)
 {
  if (((uint*)b)[5] >= 16u)
  {
   return (sbyte*)((int*)b)[0];
  }
  return (sbyte*)b;
 }

 /// <summary>
 /// Matches the RemoteCertificateValidationCallback signature and returns true only when
 /// SslPolicyErrors is None, so a name mismatch, a missing certificate or a chain error refuses the
 /// connection.
 /// </summary>
 internal static bool ValidateServerCertificate2(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
 {
  return policyErrors == SslPolicyErrors.None;
 }

 /// <summary>
 /// Slot 1 of the range holds the end pointer and slot 0 the begin pointer.
 /// </summary>
 internal static unsafe byte* GetEndPointer(ByteRange* b)
 {
  return (byte*)((int*)b)[1];
 }

 internal static unsafe byte* GetBeginPointer(ByteRange* b)
 {
  return (byte*)((int*)b)[0];
 }

 /// <summary>
 /// Hands the whole range to TidyByteRange.
 /// </summary>
 internal static unsafe void ClearRange(ByteRange* b)
 {
  TidyByteRange(b);
 }

 /// <summary>
 /// Copies _Right's characters and its size from slot 4 into b through AssignChars.
 /// </summary>
 internal static unsafe NarrowString* AssignString2(NarrowString* b, NarrowString* _Right)
 {
  return AssignChars(b, GetStringData(_Right), ((uint*)_Right)[4]);
 }

 /// <summary>
 /// Ignores _First and _Last and leaves b unchanged.
 /// </summary>
 internal static unsafe void NoOpRangeAssign(ByteRange* b, byte* _First, byte* _Last)
 {
 }

 /// <summary>
 /// Reinterprets the range as its iterator base without moving or copying anything.
 /// </summary>
 internal static unsafe ByteIteratorBase* AsIteratorBase(ByteRange* b)
 {
  return (ByteIteratorBase*)b;
 }

 /// <summary>
 /// Elements are bytes, so the span is used as the capacity without division, with a limit of
 /// 2147483647. Example: capacity 100 grows to 150.
 /// </summary>
 internal static unsafe uint CalculateByteGrowth(ByteRange* b, uint _Newsize)
 {
  int* fields = (int*)b;
  uint capacity = (uint)(fields[2] - fields[0]);
  uint half = capacity >> 1;
  if (capacity > 2147483647u - half)
  {
   return 2147483647u;
  }
  uint grown = capacity + half;
  return grown >= _Newsize ? grown : _Newsize;
 }

 /// <summary>
 /// Passes b both as the allocator and as the node argument.
 /// </summary>
 internal static unsafe void ClearOrderedSet(OrderedSetHolder* b)
 {
  ReleaseOrderedSetNodes((OrderedSetAllocator*)b, (OrderedSetNode*)b);
 }

 /// <summary>
 /// Sets byte 16 of the holder to 1; MarkFormDirty sets byte 17 the same way.
 /// </summary>
 internal static unsafe void MarkFormHeld(CFormHolderBase* b)
 {
  *((sbyte*)b + 16) = 1;
 }

 internal static unsafe void MarkFormDirty(CFormHolderBase* b)
 {
  *((sbyte*)b + 17) = 1;
 }

 /// <summary>
 /// Moves the hosted window only when the handle in slot 14 still names a window according to Win32
 /// IsWindow, so after the window is destroyed the call does nothing. The CWnd used for the move
 /// sits 24 bytes into the holder.
 /// </summary>
 internal static unsafe void ResizeFormWindow(CFormHolderBase* b, int x, int y, int width, int height)
 {
  if (IsWindow(((int*)b)[14]) != 0)
  {
   MoveFormWindow((CWnd*)((byte*)b + 24), x, y, width, height, 1);
  }
 }

 internal static unsafe void ApplyRateGraphOptions(CFormHolderBase* b, RateGraphOptions* v)
 {
 }
}
