/*
 * Wraps a native window handle so it can go wherever Windows Forms expects an IWin32Window, such
 * as a dialog owner; Handle returns the stored pointer unchanged.
 */
using Microsoft.VisualC;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;

namespace Microsoft.VisualC.MFC
{
	public class CWin32Window : IWin32Window
	{
		private unsafe HWND__* m_hWnd;

		public unsafe CWin32Window(HWND__* hWnd)
		{
			m_hWnd = hWnd;
		}

		public virtual unsafe IntPtr Handle
		{
			get
			{
				return (IntPtr)(void*)m_hWnd;
			}
		}
	}
}
