namespace SoldeTro {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// A node view that draws a picture with the node's text. The factory makes one from its view
  /// description ("TSEPictureTextView" to newNodeView).
  /// </summary>
  [ComImport, Guid("979887BE-B8C2-4F6B-B337-62B01BF74935"), TypeLibType(4160)]
  public interface TSEPictureTextView : TSNodeView {
    [DispId(0x60040000)]
    bool preserveAspectRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)] set; }
    /// <summary>
    /// Takes the picture as an IDispatch picture object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040002)]
    void loadPictureFromDispatch([In, MarshalAs(UnmanagedType.IDispatch)] object pictureDispatch, [In] int transparentColor, [In, MarshalAs(UnmanagedType.Interface)] TSFactory factory);
  }
}
