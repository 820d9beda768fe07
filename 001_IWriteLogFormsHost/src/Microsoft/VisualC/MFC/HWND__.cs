/*
 * Declares one empty public struct that holds no fields and has no members.
 */
namespace Microsoft.VisualC.MFC
{
	public struct HWND__
	{
	}
}
