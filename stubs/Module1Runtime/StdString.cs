// Stand-in for the C++ standard library's string primitives used by Module1: assign, append, compare, copy and release of its narrow and wide strings.
internal partial class Module1
{
    /// <summary>
    /// A string keeps 16 bytes inline (15 narrow or 7 wide characters and the terminator) and
    /// moves to the heap, pointed at by its first word, once its capacity passes that.
    /// </summary>
    internal static unsafe byte* StringCharacters(void* text, uint charSize)
    {
        return ((uint*)text)[5] >= 16u / charSize ? (byte*)((int*)text)[0] : (byte*)text;
    }

    /// <summary>
    /// Makes room for size characters and the terminator, keeping the contents: the capacity grows
    /// to size rounded up to a whole 16 bytes less one, or by half when that is more, and never
    /// past the largest size, which raises a length error.
    /// </summary>
    internal static unsafe byte* ReserveString(void* text, uint size, uint charSize)
    {
        uint* words = (uint*)text;
        uint capacity = words[5];
        byte* chars = StringCharacters(text, charSize);
        if (size <= capacity)
        {
            return chars;
        }
        uint max = charSize == 1u ? GetMaxStringSize(null) : GetMaxSize(null);
        if (size > max)
        {
            ThrowLengthError();
        }
        uint grown = size | (15u / charSize);
        if (grown > max || capacity > max - (capacity >> 1))
        {
            grown = max;
        }
        else if (grown < capacity + (capacity >> 1))
        {
            grown = capacity + (capacity >> 1);
        }
        byte* buffer = (byte*)AllocateStorage((grown + 1u) * charSize);
        memmove(buffer, chars, (words[4] + 1u) * charSize);
        if (chars != (byte*)text)
        {
            delete(chars, (capacity + 1u) * charSize);
        }
        words[0] = (uint)buffer;
        words[5] = grown;
        return buffer;
    }

    internal static unsafe void SetStringSize(void* text, byte* chars, uint size, uint charSize)
    {
        ((uint*)text)[4] = size;
        for (uint i = 0u; i < charSize; i++)
        {
            chars[size * charSize + i] = 0;
        }
    }

    /// <summary>
    /// Replaces the contents with count characters from source, which may lie in the string
    /// itself.
    /// </summary>
    internal static unsafe void AssignCharacters(void* text, void* source, uint count, uint charSize)
    {
        byte* chars = ReserveString(text, count, charSize);
        memmove(chars, source, count * charSize);
        SetStringSize(text, chars, count, charSize);
    }

    internal static unsafe std.NarrowString* AssignChars(std.NarrowString* self, sbyte* source, uint count)
    {
        AssignCharacters(self, source, count, 1u);
        return self;
    }

    internal static unsafe WideString* AssignChars(WideString* self, char* source, uint count)
    {
        AssignCharacters(self, source, count, 2u);
        return self;
    }

    internal static unsafe std.NarrowString* AssignText(std.NarrowString* self, sbyte* text, uint length)
    {
        return AssignChars(self, text, length);
    }

    /// <summary>
    /// Appends count copies of ch.
    /// </summary>
    internal static unsafe std.NarrowString* AppendChars(std.NarrowString* self, uint count, sbyte ch)
    {
        uint size = ((uint*)self)[4];
        if (count > GetMaxStringSize(self) - size)
        {
            ThrowLengthError();
        }
        byte* chars = ReserveString(self, size + count, 1u);
        for (uint i = 0u; i < count; i++)
        {
            chars[size + i] = (byte)ch;
        }
        SetStringSize(self, chars, size + count, 1u);
        return self;
    }

    /// <summary>
    /// Orders two character runs as unsigned bytes over their common length, then the shorter
    /// first: -1, 0 or 1.
    /// </summary>
    internal static unsafe int CompareChars(sbyte* left, uint leftSize, sbyte* right, uint rightSize)
    {
        uint common = leftSize < rightSize ? leftSize : rightSize;
        for (uint i = 0u; i < common; i++)
        {
            if ((byte)left[i] != (byte)right[i])
            {
                return (byte)left[i] < (byte)right[i] ? -1 : 1;
            }
        }
        return leftSize < rightSize ? -1 : leftSize > rightSize ? 1 : 0;
    }

    /// <summary>
    /// Builds a copy of source in the raw 24 bytes at target.
    /// </summary>
    internal static unsafe void CopyConstructString(std.NarrowString* target, std.NarrowString* source)
    {
        ResetStringEmpty(target);
        AssignString2(target, source);
    }

    /// <summary>
    /// Frees a heap buffer and leaves the string empty and inline.
    /// </summary>
    internal static unsafe void DestroyString(std.NarrowString* text)
    {
        if (((uint*)text)[5] >= 16u)
        {
            delete((void*)((int*)text)[0], ((uint*)text)[5] + 1u);
        }
        ResetStringEmpty(text);
    }
}
