// Stand-in for the C++ standard library's tree (map and set) primitives used by Module1: node release, whole-tree release and key lookup.
internal partial class Module1
{
    /// <summary>
    /// A tree keeps its head node in its first word; a node links left, parent and right at 0, 4
    /// and 8, byte 13 marks the head, and the value starts at 16. The head's parent is the root.
    /// </summary>
    internal static unsafe void* TreeRoot(void* tree)
    {
        return (void*)((int*)*(int*)tree)[1];
    }

    /// <summary>
    /// The head holds no value, so it is only freed, after the caller has freed the nodes.
    /// </summary>
    internal static unsafe void FreeTreeHead(void* tree, uint nodeSize)
    {
        delete((void*)*(int*)tree, nodeSize);
    }

    internal static unsafe void ReleaseSlotTree(std.SlotTreeBase* self, std.SlotAllocator* allocator)
    {
        DestroyTreeNodes(self, allocator, (std.SlotNode*)TreeRoot(self));
        FreeTreeHead(self, 44u);
    }

    internal static unsafe void ReleaseEntryTree(std.EntryTreeHolder* self, std.EntryAllocator* allocator)
    {
        DestroyTreeNodesWithSize(self, allocator, (std.EntryNodeBlock*)TreeRoot(self));
        FreeTreeHead(self, 20u);
    }

    internal static unsafe void ReleaseListTree(std.ListTreeHolder* self, std.ListAllocator* allocator)
    {
        DestroyListTree(self, allocator, (std.ListNode*)TreeRoot(self));
        FreeTreeHead(self, 24u);
    }

    internal static unsafe void ReleaseMapTree(std.MapTreeHolder* self, std.MapTreeAllocatorBase* allocator)
    {
        DestroyMapTree(self, allocator, (std.MapTreeNodeBase*)TreeRoot(self));
        FreeTreeHead(self, 44u);
    }

    internal static unsafe void ReleaseMapTreeRoot(std.MapTreeRoot* self, std.MapTreeAllocator* allocator)
    {
        DestroyTreeNodes(self, allocator, (std.MapTreeNode*)TreeRoot(self));
        FreeTreeHead(self, 44u);
    }

    internal static unsafe void ReleaseOrderedTree(std.OrderedTreeHolder* self, std.TreeAllocator* allocator)
    {
        DestroyOrderedTree(self, allocator, (std.TreeNode*)TreeRoot(self));
        FreeTreeHead(self, 48u);
    }

    internal static unsafe void ReleaseQueueTree(std.QueueTreeHolder* self, std.QueueAllocator* allocator)
    {
        DestroyQueueTree(self, allocator, (std.QueueNode*)TreeRoot(self));
        FreeTreeHead(self, 40u);
    }

    internal static unsafe void ReleaseOrderedSetNodes(std.OrderedSetAllocator* self, std.OrderedSetNode* allocator)
    {
        FreeTreeNodes(self, allocator, (std.OrderedSetTreeNode*)TreeRoot(self));
        FreeTreeHead(self, 24u);
    }

    internal static unsafe void EraseTree(SetTreeHolder* self, std.MapAllocator* allocator)
    {
        DestroySetTree(self, allocator, (std.MapNode*)TreeRoot(self));
        FreeTreeHead(self, 64u);
    }

    /// <summary>
    /// Each node is freed after its value: an ATL string key for the 44-byte slot nodes, a string
    /// key and a 32-bit value for the 44-byte map nodes, a string for the 40-byte set nodes.
    /// </summary>
    internal static unsafe void FreeSlotNode(std.SlotAllocator* allocator, std.SlotNode* node)
    {
        DestroyAtlString((ATL.AtlString*)((byte*)node + 16));
        delete(node, 44u);
    }

    internal static unsafe void FreeMapTreeNode(std.MapTreeAllocator* allocator, std.MapTreeNode* node)
    {
        DestroyString((std.NarrowString*)((byte*)node + 16));
        delete(node, 44u);
    }

    internal static unsafe void FreeMapTreeNodeBase(std.MapTreeAllocatorBase* allocator, std.MapTreeNodeBase* node)
    {
        DestroyString((std.NarrowString*)((byte*)node + 16));
        delete(node, 44u);
    }

    internal static unsafe void FreeQueueNode(std.QueueAllocator* allocator, std.QueueNode* node)
    {
        DestroyString((std.NarrowString*)((byte*)node + 16));
        delete(node, 40u);
    }

    /// <summary>
    /// The value of a 64-byte node: a pair of strings.
    /// </summary>
    internal static unsafe void DestroyMapNodeHeader(MapNodeHeader* value)
    {
        DestroyString((std.NarrowString*)value);
        DestroyString((std.NarrowString*)((byte*)value + 24));
    }

    /// <summary>
    /// The value of a 48-byte node: a string key and an 8-byte value; bit 1 of flags frees the
    /// value's own block too.
    /// </summary>
    internal static unsafe void ReleaseTreeNodeHeader(TreeNodeHeader* value, uint flags)
    {
        DestroyString((std.NarrowString*)value);
        if ((flags & 1u) != 0u)
        {
            delete(value, 32u);
        }
    }

    /// <summary>
    /// Finds the node whose string key equals key, or the head when there is none: the lowest node
    /// not ordered before key, if key is not ordered before it either.
    /// </summary>
    internal static unsafe void* FindStringNode(void* tree, std.NarrowString* key)
    {
        byte* head = (byte*)*(int*)tree;
        byte* result = head;
        byte* node = (byte*)TreeRoot(tree);
        while (node[13] == 0)
        {
            if (CompareStrings((std.NarrowString*)(node + 16), key) < 0)
            {
                node = (byte*)((int*)node)[2];
            }
            else
            {
                result = node;
                node = (byte*)((int*)node)[0];
            }
        }
        if (result != head && CompareStrings(key, (std.NarrowString*)(result + 16)) < 0)
        {
            return head;
        }
        return result;
    }

    internal static unsafe std.MapTreeNode* LocateMapKey(std.StringMap* self, std.NarrowString* key)
    {
        return (std.MapTreeNode*)FindStringNode(self, key);
    }

    internal static unsafe std.MapTreeNodeBase* LocateStringKey(std.StringKeyMap* self, std.NarrowString* key)
    {
        return (std.MapTreeNodeBase*)FindStringNode(self, key);
    }

    internal static unsafe std.QueueNode* LocateQueueKey(std.QueueKeyMap* self, std.NarrowString* key)
    {
        return (std.QueueNode*)FindStringNode(self, key);
    }
}
