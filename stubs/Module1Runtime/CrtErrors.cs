// Stand-in for the C++ runtime, MFC and COM error raisers: each throws the managed exception that matches the native one.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// std::bad_alloc, raised when new cannot supply a block.
    /// </summary>
    internal static void ThrowBadAlloc()
    {
        throw new OutOfMemoryException("bad allocation");
    }

    /// <summary>
    /// std::bad_array_new_length: an element count whose byte size does not fit in 32 bits.
    /// </summary>
    internal static void ThrowBadArrayLength()
    {
        throw new OutOfMemoryException("bad array new length");
    }

    /// <summary>
    /// std::length_error: a container asked to grow past its largest size.
    /// </summary>
    internal static void ThrowLengthError()
    {
        throw new ArgumentException("container too long");
    }

    /// <summary>
    /// std::out_of_range: a position past the end of a string.
    /// </summary>
    internal static void ThrowOutOfRange()
    {
        throw new ArgumentOutOfRangeException(null, "invalid string position");
    }

    /// <summary>
    /// The C runtime's invalid-parameter handler ends the process without unwinding.
    /// </summary>
    internal static void _invalid_parameter_noinfo_noreturn()
    {
        Environment.FailFast("An invalid parameter was passed to a C runtime function.");
    }

    /// <summary>
    /// _com_error for hr: the managed exception the HRESULT stands for, such as OutOfMemoryException
    /// for E_OUTOFMEMORY, and a COMException for the others.
    /// </summary>
    internal static void _com_issue_error(int hr)
    {
        throw Marshal.GetExceptionForHR(hr) ?? new COMException(null, hr);
    }

    /// <summary>
    /// MFC's CInvalidArgException.
    /// </summary>
    internal static void AfxThrowInvalidArgException()
    {
        throw new ArgumentException("An invalid argument was encountered.");
    }

    /// <summary>
    /// The runtime's report of a buffer that may not be adopted; the caller goes on with an empty
    /// buffer.
    /// </summary>
    internal static void ReportInvalidBuffer()
    {
        System.Diagnostics.Trace.TraceError("A buffer from another allocator was not adopted.");
    }
}
