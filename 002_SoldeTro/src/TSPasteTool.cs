/*
 * Declares the COM interface of a paste tool: cursor settings for the normal and mouse-down
 * states, integer and object user slots, an ID, a hit-test switch, and an init call that hands it
 * a TSCutCopyPasteControl. All state sits on the native object, so each property read or write is
 * a separate interop call, and strings cross as BSTRs.
 */
namespace SoldeTro {
   /// <summary>
   /// As with the other ComImport interfaces here, the Guid drives QueryInterface and the
   /// declaration order fixes the vtable slots, so members must not be reordered.
   /// </summary>
   [System.Runtime.InteropServices.ComImport]
   [System.Runtime.InteropServices.GuidAttribute("8B807E76-D190-41E2-B6CA-F6C7C79DD511")]
   [System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
   public interface TSPasteTool : TSTool {
      /// <summary>
      /// cursorID is typed TSCursorType, so only that enum's members, or explicit casts from int,
      /// can be assigned from C#.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
      TSCursorType cursorID {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// Each cursor setting comes as a pair, one for the normal state and one prefixed mouseDown.
      /// Every property's getter and setter share a DispId, and the ids step by two from one
      /// property to the next.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
      TSCursorType mouseDownCursorID {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// cursorFileName is marshaled as a BSTR both ways. On get, the marshaler copies the BSTR
      /// into a managed string and frees it; on set, it copies the string into a new BSTR for the
      /// duration of the call. A null string crosses as a null BSTR.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
      string cursorFileName {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
         [param: System.Runtime.InteropServices.In]
         [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
         set;
      }
      /// <summary>
      /// mouseDownCursorFileName follows the same BSTR rules as cursorFileName.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
      string mouseDownCursorFileName {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
         [param: System.Runtime.InteropServices.In]
         [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
         set;
      }
      /// <summary>
      /// cursorAppHandle and mouseDownCursorAppHandle are plain ints in this interface and pass by
      /// value, with no range applied.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
      int cursorAppHandle {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
      int mouseDownCursorAppHandle {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// userData is a plain int read and written through interop, with no range check in this
      /// interface.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
      int userData {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// userObject crosses as an IUnknown pointer. A managed object assigned here reaches the
      /// native side through a COM callable wrapper. On get, a pointer to such a wrapper is
      /// unwrapped back to the managed object, and any other pointer is returned as a runtime
      /// callable wrapper.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
      object userObject {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
         [param: System.Runtime.InteropServices.In]
         [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
         set;
      }
      /// <summary>
      /// ID is read-only through this interface.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
      int ID {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
         get;
      }
      /// <summary>
      /// The interface gives no default for this flag, so its starting value is whatever the native
      /// object reports.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
      bool disableHitTestOnMouseMove {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// This init takes only the TSCutCopyPasteControl as an interface pointer, unlike
      /// TSPasteCmd.init, which also takes a position and a graph object.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
      void init([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSCutCopyPasteControl cutCopyPasteControl);
   }
}
