/*
 * Copies a managed string into a UTF-16 buffer on the unmanaged heap, hands its address to the
 * caller, and frees the buffer on disposal.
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
	internal class UnicodeStringMarshaler : context_node_base, IDisposable
	{
		private IntPtr _ip;

		/// <summary>
		/// The pointer written to _to_object stays valid only until Dispose; a null string yields a
		/// zero pointer, which FreeBuffer skips.
		/// </summary>
		public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
		{
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*_to_object = (char*)_ip.ToPointer();
		}

		private void FreeBuffer()
		{
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				FreeBuffer();
				return;
			}
			FreeBuffer();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
