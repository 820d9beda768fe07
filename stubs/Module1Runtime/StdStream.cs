// Stand-in for the C++ standard library's stream primitives used by Module1: the stream buffer's get and put areas, the stream state and the output stream's write and flush.
internal partial class Module1
{
    /// <summary>
    /// A stream buffer reaches its pointers through the words it keeps pointers to: the get area's
    /// start at 12, next character at 28 and count at 44, the put area's next character at 32 and
    /// count at 48; its locale is at 52.
    /// </summary>
    internal static unsafe sbyte* GetBufferStart(std.streambuf* buffer)
    {
        return (sbyte*)*(int*)((int*)buffer)[3];
    }

    internal static unsafe void SetBufferPointers(std.streambuf* buffer, int first, int next, int last)
    {
        int* words = (int*)buffer;
        *(int*)words[3] = first;
        *(int*)words[7] = next;
        *(int*)words[11] = last - next;
    }

    /// <summary>
    /// Points the buffer at its own pointer words and leaves both areas empty.
    /// </summary>
    internal static unsafe void ResetStreamBufferHeader(std.StreamBufferHeader* buffer)
    {
        int* words = (int*)buffer;
        for (int i = 1; i <= 12; i++)
        {
            words[i] = (i % 4 == 1 || i % 4 == 2) ? 0 : (int)&words[i - 2];
        }
    }

    internal static unsafe void DestroyStreamBufferHeader(std.StreamBufferHeader* buffer)
    {
        free((void*)((int*)buffer)[13]);
        ((int*)buffer)[13] = 0;
    }

    internal static unsafe sbyte* GetStreamBufferBegin(std.StreamBufferCore* core)
    {
        return GetBufferStart((std.streambuf*)((byte*)core + 4));
    }

    internal static unsafe void ClearStreamBufferCore(std.StreamBufferCore* core)
    {
        ResetStreamBufferHeader((std.StreamBufferHeader*)((byte*)core + 4));
    }

    internal static unsafe void ResetStreamBufferHeader(std.streambuf* buffer)
    {
        ResetStreamBufferHeader((std.StreamBufferHeader*)buffer);
    }

    internal static unsafe void DestroyContainedStreamBuffer(std.StreamBufferBlock* self)
    {
        DestroyStreamBufferHeader((std.StreamBufferHeader*)((byte*)self + 4));
    }

    /// <summary>
    /// A stream's state: the state bits at 8, format flags at 16, field width at 32, the lists of
    /// stored words and callbacks at 40 and 44, the locale at 48, the stream buffer at 56, the tied
    /// stream at 60 and the fill character at 64. Clearing detaches the buffer and the tie;
    /// releasing frees the lists and the locale.
    /// </summary>
    internal static unsafe void ClearNestedSection(std.NestedSection* stream)
    {
        *(int*)((byte*)stream + 56) = 0;
        *(int*)((byte*)stream + 60) = 0;
    }

    internal static unsafe void ReleaseIosBase(std.ios_base* stream)
    {
        for (int list = 40; list <= 44; list += 4)
        {
            int* link = (int*)((byte*)stream + list);
            while (*link != 0)
            {
                int next = *(int*)*link;
                free((void*)*link);
                *link = next;
            }
        }
        free((void*)*(int*)((byte*)stream + 48));
        *(int*)((byte*)stream + 48) = 0;
    }

    internal static unsafe void ClearNestedSection(std.dd* stream)
    {
        ClearNestedSection((std.NestedSection*)stream);
    }

    /// <summary>
    /// An output stream finds its state through the table its first word points at, whose second
    /// entry is the state's distance from the stream.
    /// </summary>
    internal static unsafe byte* StreamState(std.ostream* stream)
    {
        return (byte*)stream + ((int*)*(int*)stream)[1];
    }

    /// <summary>
    /// Writes count characters, or count fill characters when chars is null, into the put area
    /// and returns how many fitted.
    /// </summary>
    internal static unsafe uint PutCharacters(byte* buffer, sbyte* chars, uint count, sbyte fill)
    {
        int* words = (int*)buffer;
        byte* next = (byte*)*(int*)words[8];
        int room = next != null ? *(int*)words[12] : 0;
        uint written = count < (uint)room ? count : (uint)room;
        for (uint i = 0u; i < written; i++)
        {
            next[i] = (byte)(chars != null ? chars[i] : fill);
        }
        *(int*)words[8] = (int)(next + written);
        *(int*)words[12] = room - (int)written;
        return written;
    }

    /// <summary>
    /// Inserts the characters padded with the fill character to the field width, on the left
    /// unless the left-adjust flag is set, and resets the width. A stream not in a good state, or
    /// without a buffer, takes the fail bit; a put area too small for everything takes the bad bit.
    /// </summary>
    internal static unsafe std.ostream* WriteChars(std.ostream* stream, sbyte* chars, uint length)
    {
        byte* state = StreamState(stream);
        byte* buffer = (byte*)*(int*)(state + 56);
        int failure = 2;
        if (*(int*)(state + 8) == 0 && buffer != null)
        {
            FlushTiedStream(stream, state);
            long width = *(long*)(state + 32);
            uint pad = width > length ? (uint)(width - length) : 0u;
            bool left = (*(int*)(state + 16) & 0x1c0) == 0x40;
            sbyte fill = *(sbyte*)(state + 64);
            uint written = PutCharacters(buffer, null, left ? 0u : pad, fill);
            written += PutCharacters(buffer, chars, length, fill);
            written += PutCharacters(buffer, null, left ? pad : 0u, fill);
            failure = written < length + pad ? 4 : 0;
            *(long*)(state + 32) = 0;
        }
        *(int*)(state + 8) |= failure;
        return stream;
    }

    internal static unsafe void FlushTiedStream(std.ostream* stream, byte* state)
    {
        std.ostream* tied = (std.ostream*)*(int*)(state + 60);
        if (tied != null && tied != stream)
        {
            FlushOutputStream(tied);
        }
    }

    /// <summary>
    /// A buffer with no sink of its own has nothing to synchronise, so flushing a good stream
    /// flushes the stream tied to it first, as every output does.
    /// </summary>
    internal static unsafe void FlushOutputStream(std.ostream* stream)
    {
        byte* state = StreamState(stream);
        if (*(int*)(state + 56) != 0 && *(int*)(state + 8) == 0)
        {
            FlushTiedStream(stream, state);
        }
    }
}
