/*
 * Collects disposable helpers created while marshaling so they can be released together; disposing
 * the context disposes each listed item that implements IDisposable.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace msclr.interop
{
	internal class marshal_context : IDisposable
	{
		public class MarshalSlotTwo
		{
			public MarshalSlotTwo()
			{
			}
		}

		public class MarshalSlotOne
		{
			public MarshalSlotOne()
			{
			}
		}

		public class MarshalSlotThree
		{
			public MarshalSlotThree()
			{
			}
		}

		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		/// <summary>
		/// Items are disposed in list order; entries that are not IDisposable are skipped, and the
		/// list itself is left as it was.
		/// </summary>
		private void CleanUp()
		{
			foreach (object item in _clean_up_list)
			{
				IDisposable disposable = item as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				CleanUp();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
