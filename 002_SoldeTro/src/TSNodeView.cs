/*
 * Declares a COM-imported interface for a node's view, extending TSObjectView; none of its members
 * has a managed body. Each accessor and method is marked InternalCall with a DispId, so every call
 * passes through the runtime to the unmanaged object behind the interface. The members cover a
 * collection of views reached by position or by ID, plus display settings such as colors, the name
 * font and resizing.
 */
namespace SoldeTro {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The Guid is the interface identifier the runtime asks the COM object for when casting to this
  /// type, so changing it stops the cast from binding.
  /// </summary>
  [ComImport, Guid("C8D73195-3C3A-4162-9FB6-A249C248F52B"), TypeLibType(4160)]
  public interface TSNodeView : TSObjectView {
    [DispId(0x60020000)]
    string className { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    [DispId(0x60020001)]
    bool showDefaultProperties { [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)] set; }
    [DispId(0x60030000)]
    int viewIndex { [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)] get; }
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
    int addView([In, MarshalAs(UnmanagedType.Interface)] TSNodeView view, [In] int viewID = 0);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
    bool deleteView([In] int index);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)]
    [return: MarshalAs(UnmanagedType.Interface)]
    TSNodeView getView([In] int index);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)]
    bool activateView([In] int index);
    [DispId(0x60030005)]
    int numberOfViews { [DispId(0x60030005), MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// This and getViewIDFromIndex convert between the ID form and the index form used by getView,
    /// deleteView, activateView and setViewID.
    /// </summary>
    [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall)]
    int getViewIndexFromID([In] int viewID);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
    int getViewIDFromIndex([In] int index);
    [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall)]
    bool setViewID([In] int index, [In] int viewID);
    [DispId(0x60030009)]
    bool disableInPlaceEditing { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)] [param: In] set; }
    /// <summary>
    /// Colors cross the boundary as plain ints.
    /// </summary>
    [DispId(0x6003000B)]
    int backgroundColor { [DispId(0x6003000B), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000B)] [param: In] set; }
    [DispId(0x6003000D)]
    int nameColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000D)] get; [DispId(0x6003000D), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    [DispId(0x6003000F)]
    TSNode ownerNode { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x6003000F), MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(0x60030010)]
    bool resizable { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)] set; }
    /// <summary>
    /// The font can only be read here; it is changed through setNameFont, whose factory argument
    /// defaults to null.
    /// </summary>
    [DispId(0x60030012)]
    stdole.StdFont nameFont { [DispId(0x60030012)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall)]
    void setNameFont([In, MarshalAs(UnmanagedType.Interface)] stdole.StdFont font, [In, MarshalAs(UnmanagedType.Interface)] TSFactory factory = null);
    [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    TSNodeView clone([In, MarshalAs(UnmanagedType.Interface)] TSFactory factory, [In, MarshalAs(UnmanagedType.Interface)] TSNode ownerNode = null);
  }
}
