// Stand-in for COM automation's BSTR and VARIANT calls and the _bstr_t support routines, on the heap below 2 GB.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// A BSTR of len bytes: a 4-byte byte count, the bytes copied from source unless it is null,
    /// then a two-byte terminator. Returns the address after the count, or null when no block can
    /// be had.
    /// </summary>
    internal static unsafe char* SysAllocStringByteLen(sbyte* source, uint len)
    {
        byte* block;
        try
        {
            block = len <= uint.MaxValue - 6u ? (byte*)@new(len + 6u) : null;
        }
        catch (OutOfMemoryException)
        {
            block = null;
        }
        if (block == null)
        {
            return null;
        }
        *(uint*)block = len;
        if (source != null)
        {
            memmove(block + 4, source, len);
        }
        block[len + 4u] = 0;
        block[len + 5u] = 0;
        return (char*)(block + 4);
    }

    internal static unsafe void SysFreeString(char* bstr)
    {
        if (bstr != null)
        {
            ReleaseHeapBlock((uint)((byte*)bstr - 4));
        }
    }

    internal static unsafe uint SysStringByteLen(char* bstr)
    {
        return bstr == null ? 0u : *(uint*)((byte*)bstr - 4);
    }

    /// <summary>
    /// The BSTR's characters, embedded zeros included, in the system code page as a zero-ended
    /// string from new[]; the caller frees it with DeleteArray. A null BSTR gives null.
    /// </summary>
    internal static unsafe sbyte* ConvertBstrToString(char* bstr)
    {
        if (bstr == null)
        {
            return null;
        }
        byte[] bytes = Encoding.Default.GetBytes(new string(bstr, 0, (int)(SysStringByteLen(bstr) / 2u)));
        sbyte* text = (sbyte*)@new((uint)bytes.Length + 1u);
        Marshal.Copy(bytes, 0, new IntPtr(text), bytes.Length);
        text[bytes.Length] = 0;
        return text;
    }

    /// <summary>
    /// Drops one reference to a _bstr_t's shared data (count in slot 2); the last one frees the
    /// BSTR, the cached narrow copy and the 12-byte block.
    /// </summary>
    internal static unsafe void ReleaseBstrReference(_bstr_t.Data_t* data)
    {
        if (Interlocked.Decrement(ref ((int*)data)[2]) == 0)
        {
            ReleaseBstrData(data);
            delete(data, 12u);
        }
    }

    internal static unsafe void VariantInit(tagVARIANT* variant)
    {
        *(ushort*)variant = 0;
    }

    /// <summary>
    /// Frees what the variant owns, a BSTR or an interface reference in the 32-bit value at offset
    /// 8, unless it only refers to it (VT_BYREF), and leaves it VT_EMPTY. Returns S_OK.
    /// </summary>
    internal static unsafe int VariantClear(tagVARIANT* variant)
    {
        ushort type = *(ushort*)variant;
        uint value = *(uint*)((byte*)variant + 8);
        if (type == 8)
        {
            SysFreeString((char*)value);
        }
        else if ((type == 9 || type == 13) && value != 0u)
        {
            Marshal.Release(new IntPtr(value));
        }
        *(ushort*)variant = 0;
        return 0;
    }
}
