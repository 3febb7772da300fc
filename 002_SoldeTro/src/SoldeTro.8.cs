/*
 * Declares .NET views of COM interfaces for a rectangle, a resize command and an edge tailor, plus
 * a resize-style enumeration. None of it holds managed logic: each member call goes through
 * runtime interop to the underlying COM object. For ComImport interfaces, member order fixes the
 * vtable slots, so reordering or removing members would make calls land on the wrong native
 * method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
   [TypeLibType((short) 4160)]
   [Guid("FE778929-ABF6-4997-951E-24F6C690F16C")]
   [ComImport]
   public interface TSRect : TSObject
   {
      /// <summary>
      /// ID is declared here as well as on the base interface because .NET lays out a ComImport
      /// interface's vtable from its own members only.
      /// </summary>
      [DispId(1610743808)]
      int ID { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      [DispId(1610809344)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      bool encloses([MarshalAs(UnmanagedType.Interface), In] TSRect rect);
      
      [DispId(1610809345)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      bool isNull();
      
      [DispId(1610809346)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      bool within([In] int x, [In] int y);
      
      [DispId(1610809347)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      bool intersects([MarshalAs(UnmanagedType.Interface), In] TSRect rect);
      
      [DispId(1610809348)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      void createUnion([MarshalAs(UnmanagedType.Interface), In] TSRect rect);
      
      [DispId(1610809349)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      void createIntersection([MarshalAs(UnmanagedType.Interface), In] TSRect rect);
      
      [DispId(1610809350)]
      int bottom { [DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      /// <summary>
      /// Height and width can be set, but the four edge properties only read, so moving an edge
      /// directly goes through setRect.
      /// </summary>
      [DispId(1610809351)]
      int height { [DispId(1610809351), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809351)] set; }
      
      [DispId(1610809353)]
      int left { [DispId(1610809353), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      [DispId(1610809354)]
      int right { [DispId(1610809354), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      /// <summary>
      /// Takes the edges in left, top, right, bottom order, not as position plus size like x, y,
      /// width and height.
      /// </summary>
      [DispId(1610809355)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      void setRect([In] int left, [In] int top, [In] int right, [In] int bottom);
      
      [DispId(1610809356)]
      int top { [DispId(1610809356), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      [DispId(1610809357)]
      int width { [DispId(1610809357), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809357)] set; }
      
      /// <summary>
      /// Together with y, the settable position, beside the read-only edge properties.
      /// </summary>
      [DispId(1610809359)]
      int x { [DispId(1610809359), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809359)] set; }
      
      [DispId(1610809361)]
      int y { [DispId(1610809361), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809361)] set; }
   }

   [TypeLibType((short) 4160)]
   [ComImport]
   [Guid("2728AE8D-0971-40BD-BDE7-F8F1C4E48855")]
   public interface TSResizeCmd : TSCommand
   {
      /// <summary>
      /// When callers omit preserveAspectRatio, the C# compiler passes false at the call site.
      /// </summary>
      [DispId(1610809344)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      void init([MarshalAs(UnmanagedType.Interface), In] TSGraphObject graphObject, [In] int width, [In] int height, [In] TSHandleLocation handleLocation, [MarshalAs(UnmanagedType.Interface), In] TSGraphDisplay graphDisplay, [In] bool preserveAspectRatio = false);
   }

   /// <summary>
   /// Members take the implicit values 0 and 1, so reordering them changes the numbers passed
   /// across the COM boundary.
   /// </summary>
   [Guid("71892CF2-D26F-430B-AB6B-10199B5C6C5A")]
   public enum TSResizeStyle
   {
      TS_RESIZE_STYLE_STRETCHABLE,
      TS_RESIZE_STYLE_PRESERVE_ASPECT_RATIO,
   }

   [TypeLibType((short) 4160)]
   [ComImport]
   [Guid("517CE04C-7317-4B44-AAF9-D3D60129EE60")]
   public interface TSSEdgeTailor : TSEdgeTailor
   {
      [DispId(1610743808)]
      int ID { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      /// <summary>
      /// The layout style is read-only here, while desiredEdgeLength can be both read and written.
      /// </summary>
      [DispId(1610809344)]
      TSLayoutStyle layoutStyle { [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] get; }
      
      [DispId(1610874880)]
      int desiredEdgeLength { [DispId(1610874880), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874880)] set; }
   }
}
