/*
 * Common base for the marshaling helpers; the public static _Needs_Context flag starts out true.
 */
using msclr.interop;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace msclr.interop
{
	internal class context_node_base
	{
		public context_node_base()
		{
		}

		public static bool _Needs_Context = true;
	}
}
