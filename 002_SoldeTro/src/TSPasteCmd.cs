/*
 * Declares the COM interface of a paste command, set up by one init call. The call passes a
 * position, a TSGraphObject, the TSCutCopyPasteControl, and flags for selecting pasted objects and
 * for the coordinate system.
 */
namespace SoldeTro {
   [System.Runtime.InteropServices.ComImport]
   [System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
   [System.Runtime.InteropServices.GuidAttribute("B819F5CC-7042-4FCD-9F2D-CA8FAE454BBF")]
   public interface TSPasteCmd : TSCommand {
      /// <summary>
      /// Both flag defaults are compiled into callers. A positional call that sets inOwnCoordSystem
      /// must also pass selectPastedObjects, unless it uses a named argument.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
      void init([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraphObject graphObject, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSCutCopyPasteControl cutCopyPasteControl, [System.Runtime.InteropServices.In] bool selectPastedObjects = true, [System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
   }
}
