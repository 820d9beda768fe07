// Stand-in for ATL's CString primitives used by Module1: copy, release, compare and the character pointer of its ATL strings.
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// An ATL string is one word pointing at its zero-terminated characters. The 16 bytes before
    /// them hold the string manager, the length, the allocated length and the reference count; a
    /// negative count marks a locked buffer, which copies may not share.
    /// </summary>
    internal static unsafe sbyte* GetAtlStringPointer(AtlFrameWork* text)
    {
        return (sbyte*)*(int*)text;
    }

    /// <summary>
    /// Builds a copy of source in the raw word at target: it shares source's characters and counts
    /// one more reference, or gets a buffer of its own when source's is locked.
    /// </summary>
    internal static unsafe ATL.AtlString* CopyAtlString(ATL.AtlString* target, ATL.AtlString* source)
    {
        sbyte* chars = GetAtlStringPointer((AtlFrameWork*)source);
        int* header = (int*)chars - 4;
        if (header[3] >= 0)
        {
            Interlocked.Increment(ref header[3]);
            *(int*)target = (int)chars;
            return target;
        }
        int* copy = (int*)@new((uint)header[1] + 17u);
        copy[0] = header[0];
        copy[1] = header[1];
        copy[2] = header[1];
        copy[3] = 1;
        memmove(copy + 4, chars, (uint)header[1] + 1u);
        *(int*)target = (int)(copy + 4);
        return target;
    }

    /// <summary>
    /// Drops one reference; the last one frees the buffer with its header.
    /// </summary>
    internal static unsafe void DestroyAtlString(ATL.AtlString* text)
    {
        int* header = (int*)GetAtlStringPointer((AtlFrameWork*)text) - 4;
        if (Interlocked.Decrement(ref header[3]) <= 0)
        {
            delete(header, (uint)header[2] + 17u);
        }
    }

    /// <summary>
    /// Orders the string against a zero-terminated one as unsigned bytes: below zero, zero or above
    /// zero.
    /// </summary>
    internal static unsafe int CompareAtlString(ATL.AtlString* text, sbyte* other)
    {
        byte* left = (byte*)GetAtlStringPointer((AtlFrameWork*)text);
        byte* right = (byte*)other;
        while (*left != 0 && *left == *right)
        {
            left++;
            right++;
        }
        return *left - *right;
    }
}
