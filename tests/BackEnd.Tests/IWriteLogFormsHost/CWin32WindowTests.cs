/*
 * Checks that a window wrapper built from a native window pointer reports that same pointer as
 * Handle.
 */
using System;
using Microsoft.VisualC.MFC;
using Xunit;

namespace BackEnd.Tests
{
    public class CWin32WindowTests
    {
        [Fact]
        public unsafe void HandleReturnsTheWrappedWindowHandle()
        {
            var window = new CWin32Window((HWND__*)0x12345678);
            Assert.Equal(new IntPtr(0x12345678), window.Handle);
        }
    }
}
