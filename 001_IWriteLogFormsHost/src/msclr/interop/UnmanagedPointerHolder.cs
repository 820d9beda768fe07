/*
 * Owns one native pointer and releases it through DeleteArray on disposal. Both Dispose paths do the same
 * release, and GC.KeepAlive keeps the holder reachable until DeleteArray has returned.
 */
using msclr.interop;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace msclr.interop
{
	internal class UnmanagedPointerHolder : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		private unsafe void ReleasePointer()
		{
			Module1.DeleteArray(_ptr);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.DeleteArray(_ptr);
				GC.KeepAlive(this);
				return;
			}
			ReleasePointer();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
