// Stand-in for the MFC side of Module1's form holder: the destructor of the form holder base.
internal partial class Module1
{
    /// <summary>
    /// Frees the click handler's GC handle at 152, forgets the control site at 140 and destroys the
    /// window of the CWnd at 24, whose handle sits at 56, with the hosted control in it.
    /// </summary>
    internal static unsafe void DestroyFormHolderBase(CFormHolderBase* holder)
    {
        if (*(int*)((byte*)holder + 152) != 0)
        {
            FreeGcHandle((GcHandleRef*)((byte*)holder + 152));
        }
        *(int*)((byte*)holder + 140) = 0;
        if (*(int*)((byte*)holder + 56) != 0)
        {
            DestroyWindow((CWnd*)((byte*)holder + 24));
        }
    }
}
