/*
 * Declares the COM interface of a native integer point. Its x and y can be read and set one at a
 * time, or changed together with move, which takes offsets, and moveTo, which takes absolute
 * values. Unlike the node's methods these take no coordinate-system flag, and each call, including
 * each single x or y read, crosses interop.
 */
namespace SoldeTro {
   [System.Runtime.InteropServices.ComImport]
   [System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
   [System.Runtime.InteropServices.GuidAttribute("1415171E-F0BE-4C44-9FE3-E39DA1CF3E6D")]
   public interface TSPoint : TSObject {
      /// <summary>
      /// Besides the coordinates and the two move methods, ID is the only member, and it is
      /// read-only.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
      int ID {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
         get;
      }
      /// <summary>
      /// move and moveTo return nothing, so code that needs the resulting position reads x and y
      /// back, which takes two more calls.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
      void move([System.Runtime.InteropServices.In] int dx, [System.Runtime.InteropServices.In] int dy);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
      void moveTo([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
      [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
      int x {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
      int y {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
         [param: System.Runtime.InteropServices.In]
         set;
      }

   }
}
