/// <summary>
/// Pointee types for the native memory this module reaches through raw pointers. Most structs are
/// empty, so a pointer to one only marks which native object it addresses, and the code reaches
/// that object's words by byte offsets, as the shortcut code does with its 40-byte entries. The few
/// structs that have fields fix a layout, and HandleWord keeps a GCHandle's IntPtr in one 32-bit
/// word.
/// </summary>
internal struct AtlFrameWork { }
internal struct BxtyBase { }
internal struct BxtyBaseB { }
internal struct ByteBuffer { }
internal struct ByteIteratorBase { }
internal struct ByteRange { }
internal struct ByteVectorIterator { }
internal struct CBroadcastScore { }
internal struct CCabrilloSetup { }
internal struct CControlCreationInfoEx { }
internal struct CDataExchange { }
internal struct CExternalShortcuts { }
/// <summary>
/// ShortCut types the pointers to single 40-byte shortcut entries; its body is empty, so the
/// processor index is reached as entry + 4 and not through a field.
/// </summary>
internal struct CExternalShortcutsImpl { internal struct ShortCut { } }
internal struct CFormHolder { }
internal struct CFormHolderBase { }
internal struct CFormHolderRT { }
internal struct CGetscoresThread { }
internal struct CObject { }
internal struct CRect { }
internal struct CScorePost { }
internal struct CWnd { }
internal struct CharAllocator { }
internal struct ControlClientHandle { }
internal struct ControlSiteRpcHandle { }
internal struct EHExceptionRecord { }
internal struct EntryNotificationHandle { }
internal struct EntryNotificationList { }
internal struct EntryNotificationVector { }
internal struct EntryRange { }
internal struct EntryVector { }
internal struct ForeignTextBuffer { }
internal struct FormatBlock20 { }
internal struct FormatBlock40 { }
internal struct FormatBlock48 { }
internal struct FormatBlock76 { }
internal struct FormatBlock76Holder { }
internal struct FormatBlockHolder { }
internal struct FormatBlockHolder20 { }
internal struct FormatBlockHolder40 { }
internal struct FormatBlockHolder48 { }
internal struct GcHandleRef { }
internal struct GcHandleSlot { }
internal struct GenericHandle { }
internal struct HandleAllocator { }
internal struct HandleBlock { }
internal struct HandleBlockHolder { }
internal struct HandleElement { }
internal struct HandleList { }
internal struct HandleRange { }
internal struct HandleRef { }
internal struct HandleTable { }
internal struct HandleVector { }
internal struct HandleVectorAllocator { }
/// <summary>
/// ToManagedObject passes a non-null pointer of this type to Marshal.GetObjectForIUnknown, so such
/// a pointer has to address a live COM interface or be null.
/// </summary>
internal struct IDispatch { }
internal struct IndexBlockHolder { }
/// <summary>
/// This is the type of Module1.shortcutsHolder, which OnShortcutModuleExit hands to
/// DisposeInnerShortcuts once and then sets to null.
/// </summary>
internal struct InnerShortcutsHolder { }
internal struct IntAllocator { }
internal struct ListBlock { }
internal struct ListBlockHolder { }
internal struct ManagedHandleHolder { }
internal struct MapNodeHeader { }
internal struct MemoryBlock { }
internal struct MultHandle { }
internal struct NoOpHolderA { }
internal struct NoOpHolderB { }
internal struct NodeAllocator { }
internal struct NodeTree { }
internal struct OrderedSetHolder { }
internal struct PointHandle { }
internal struct PointerRange { }
internal struct PointerVectorAllocator { }
internal struct QueueBlock { }
internal struct QueueBlockHolder { }
internal struct RaObject { }
internal struct RateGraphOptions { }
internal struct RecordRange { }
internal struct RecordVectorAllocator { }
internal struct ReleaseBase { }
internal struct ReleaseBaseD { }
internal struct RemoteSiteRpcHandle { }
internal struct RpcChannelHandle { }
internal struct SearchValue { }
internal struct SetTreeHolder { }
internal struct SetupRigHandle { }
internal struct ShortcutAllocator { }
internal struct ShortcutCallback { }
internal struct ShortcutProcessorHandle { }
internal struct ShortcutStorage { }
internal struct ShortcutStorageBase { }
internal struct ShortcutTable { }
internal struct ShortcutVector { }
internal struct WideString { }
internal struct StreamBuffer { }
internal struct StringPointerAllocator { }
internal struct StringRange { }
internal struct StringTable { }
internal struct StringTableEntry { }
internal struct TextBuffer { }
internal struct TextStorage { }
internal struct TextStorageHolder { }
internal struct TreeBlock { }
internal struct TreeBlockHolder { }
internal struct TreeNodeHeader { }
internal struct TreeNodeValue { }
/// <summary>
/// Both pointers are held as 32-bit ints, so the struct is 8 bytes and matches a native layout that
/// has 4-byte pointers.
/// </summary>
internal struct _EXCEPTION_POINTERS { internal int ExceptionRecord; internal int ContextRecord; }
/// <summary>
/// The fields follow the 16-byte GUID layout of 4, 2 and 2 bytes, then an 8-byte fixed buffer; the
/// fixed buffer is why the struct is unsafe.
/// </summary>
internal unsafe struct _GUID { internal uint Data1; internal ushort Data2; internal ushort Data3; internal fixed byte Data4[8]; }
internal struct _bstr_t { internal struct Data_t { } }
internal struct _variant_t { }
internal struct exf_stru { }
internal struct np { }
internal struct qso_stru { }
internal struct tagVARIANT { }
/// <summary>
/// The values run 0, 1, 2 in declaration order, so a zeroed state word reads as uninitialized.
/// </summary>
internal enum __scrt_native_startup_state { __scrt_native_startup_uninitialized, __scrt_native_startup_initializing, __scrt_native_startup_initialized }

/// <summary>
/// The IntPtr form of a GCHandle as the handle-slot functions keep it: one 32-bit word of a native
/// slot, so a slot read or write never reaches the slot after it in a 64-bit process.
/// </summary>
internal struct HandleWord
{
    /// <summary>
    /// Zero is never assigned, so its word is 0 and it converts to IntPtr.Zero.
    /// </summary>
    internal static readonly HandleWord Zero;

    /// <summary>
    /// This is the only field, which makes the struct 4 bytes in any process.
    /// </summary>
    private int value;

    /// <summary>
    /// Widening uses the IntPtr int constructor, which sign-extends: a word of -1 comes back as an
    /// IntPtr of -1 in a 64-bit process.
    /// </summary>
    public static implicit operator System.IntPtr(HandleWord word) => (System.IntPtr)word.value;

    /// <summary>
    /// Narrows the pointer to the single int word a slot holds; for values within int range, the
    /// conversion above gives back the same IntPtr.
    /// </summary>
    public static implicit operator HandleWord(System.IntPtr pointer) => new HandleWord { value = (int)pointer };
}
