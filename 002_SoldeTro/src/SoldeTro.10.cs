/*
 * Declares COM interfaces through which managed code reads and sets properties on tool,
 * tool-manager and transfer-tool objects that live outside the runtime; none of the members has a
 * managed body. Casting a COM object to one of these interfaces makes the runtime query it for the
 * interface's GUID, and each member call then goes to the native object. Because no InterfaceType
 * attribute is given, each interface is treated as dual, and calls are made through the vtable in
 * the order the members are declared. The derived interfaces therefore repeat every inherited
 * member first, in the same order, before any of their own.
 */
namespace SoldeTro {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Identifies the native tool interface; the GUID must match the one the COM object answers to,
    /// or the cast to this interface fails at run time.
    /// </summary>
    [GuidAttribute("8CD7ECDA-061A-4893-A475-906A7989D42C")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImportAttribute()]
    public interface TSTool {
        
        /// <summary>
        /// A getter and setter share one DispId, and the ids advance by one per accessor or method.
        /// Here cursorID's two accessors take 1610743808 and 1610743809, so the next property
        /// starts at 1610743810.
        /// </summary>
        [DispIdAttribute(1610743808)]
        TSCursorType cursorID {
            // InternalCall leaves the accessor without a body; on a ComImport interface the
            // runtime routes the call to the native object. A failing HRESULT comes back as a
            // thrown exception, because PreserveSig is not applied.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743808)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743808)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743810)]
        TSCursorType mouseDownCursorID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743810)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743810)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Strings cross as BSTRs. On set, the runtime builds a BSTR from the managed string for
        /// the call, and a null string becomes a null BSTR. On get, the returned BSTR is turned
        /// into a managed string.
        /// </summary>
        [DispIdAttribute(1610743812)]
        string cursorFileName {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1610743814)]
        string mouseDownCursorFileName {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A plain 32-bit int is passed through unchanged, with no conversion into a pointer-sized
        /// handle type.
        /// </summary>
        [DispIdAttribute(1610743816)]
        int cursorAppHandle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743816)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743816)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743818)]
        int mouseDownCursorAppHandle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743818)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743818)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// userData is passed as a 32-bit integer; what it means is left to the caller.
        /// </summary>
        [DispIdAttribute(1610743820)]
        int userData {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743820)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743820)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Any managed object assigned here is passed as an IUnknown pointer, wrapped for COM if it
        /// is not already a COM object. On get, a returned pointer is wrapped back into a managed
        /// object, and null crosses as a null pointer.
        /// </summary>
        [DispIdAttribute(1610743822)]
        object userObject {
            [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743822)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743822)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// ID is read-only here: the interface has no setter, so assigning it does not compile.
        /// </summary>
        [DispIdAttribute(1610743824)]
        int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743824)]
            get;
        }
        
        /// <summary>
        /// In a COM interface a managed bool is marshalled as VARIANT_BOOL by default, so true and
        /// false reach the native side in that form rather than as a one-byte value.
        /// </summary>
        [DispIdAttribute(1610743825)]
        bool disableHitTestOnMouseMove {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743825)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743825)]
            [param: InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// Declares the manager interface, whose properties hand out the active tool and the fallback
    /// tools as TSTool references.
    /// </summary>
    [GuidAttribute("A0C8E053-10D0-485D-9897-3FCB7F8FA006")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImportAttribute()]
    public interface TSToolManager {
        
        /// <summary>
        /// Get-only, so its one accessor takes a single id, and isLocked follows at 1610743809.
        /// </summary>
        [DispIdAttribute(1610743808)]
        bool isDragging {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743808)]
            get;
        }
        
        [DispIdAttribute(1610743809)]
        bool isLocked {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743809)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743809)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The returned pointer is marshalled as the TSTool interface and wrapped in a runtime
        /// callable wrapper. A null pointer comes back as null.
        /// </summary>
        [DispIdAttribute(1610743811)]
        TSTool currentTool {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743811)]
            get;
        }
        
        /// <summary>
        /// The setter hands the native manager a TSTool pointer. A managed object that implements
        /// TSTool itself is exposed through a COM-callable wrapper.
        /// </summary>
        [DispIdAttribute(1610743812)]
        TSTool defaultHandler {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        [DispIdAttribute(1610743814)]
        TSTool rootTool {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The bool is the method's return value as seen from managed code; an error HRESULT raises
        /// an exception instead of returning false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743816)]
        bool cancelCurrentTool();
        
        /// <summary>
        /// Like defaultHandler and rootTool, this takes and returns a TSTool interface pointer.
        /// Assigning null passes a null pointer.
        /// </summary>
        [DispIdAttribute(1610743817)]
        TSTool standardTool {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743817)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743817)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        [DispIdAttribute(1610743819)]
        int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743819)]
            get;
        }
    }
    
    /// <summary>
    /// Interface inheritance does not carry vtable slots across COM interop. TSToolMgr therefore
    /// repeats every TSToolManager member, marked new, with the same DispIds and in the same order,
    /// so its vtable starts with the same layout.
    /// </summary>
    [GuidAttribute("971C4EAD-2896-4163-B352-30392B60F83B")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImportAttribute()]
    public interface TSToolMgr : TSToolManager {
        
        /// <summary>
        /// Keep this block aligned with TSToolManager: adding, removing or reordering a member in
        /// one without the other shifts later slots and makes calls land on the wrong native
        /// method.
        /// </summary>
        [DispIdAttribute(1610743808)]
        new bool isDragging {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743808)]
            get;
        }
        
        [DispIdAttribute(1610743809)]
        new bool isLocked {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743809)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743809)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743811)]
        new TSTool currentTool {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743811)]
            get;
        }
        
        [DispIdAttribute(1610743812)]
        new TSTool defaultHandler {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        [DispIdAttribute(1610743814)]
        new TSTool rootTool {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// new hides the inherited declaration so the method gets its own slot in this interface's
        /// vtable, at the same position as in the base.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743816)]
        new bool cancelCurrentTool();
        
        [DispIdAttribute(1610743817)]
        new TSTool standardTool {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743817)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743817)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        [DispIdAttribute(1610743819)]
        new int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743819)]
            get;
        }
    }
    
    /// <summary>
    /// Extends the tool interface. The eleven TSTool members are repeated first, with new, in their
    /// original order and DispIds, so that the three additions land in the slots after them.
    /// </summary>
    [GuidAttribute("7F78D9D6-F294-4112-A572-C8079932830C")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComImportAttribute()]
    public interface TSTransferTool : TSTool {
        
        /// <summary>
        /// Each repeated member here must match TSTool's declaration in type, marshalling
        /// attributes and DispId. A mismatch changes how arguments are passed to the native slot.
        /// </summary>
        [DispIdAttribute(1610743808)]
        new TSCursorType cursorID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743808)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743808)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743810)]
        new TSCursorType mouseDownCursorID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743810)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743810)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743812)]
        new string cursorFileName {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743812)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1610743814)]
        new string mouseDownCursorFileName {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743814)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(1610743816)]
        new int cursorAppHandle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743816)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743816)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743818)]
        new int mouseDownCursorAppHandle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743818)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743818)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743820)]
        new int userData {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743820)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743820)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(1610743822)]
        new object userObject {
            [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743822)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743822)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Read-only, as in TSTool, with the single id 1610743824; disableHitTestOnMouseMove
        /// follows at 1610743825.
        /// </summary>
        [DispIdAttribute(1610743824)]
        new int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743824)]
            get;
        }
        
        [DispIdAttribute(1610743825)]
        new bool disableHitTestOnMouseMove {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743825)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610743825)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The members declared only by this interface use their own DispId range, starting at
        /// 1610809344 and again advancing one per accessor. Any further member belongs after these
        /// three, never between the repeated base members.
        /// </summary>
        [DispIdAttribute(1610809344)]
        TSCursorType mouseDownOverTargetCursorID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610809344)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610809344)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same BSTR marshalling as the other cursor file name properties. Its id, 1610809346,
        /// follows the two accessors of the property above.
        /// </summary>
        [DispIdAttribute(1610809346)]
        string mouseDownOverTargetCursorFileName {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610809346)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610809346)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A 32-bit int again, passed through unchanged, the last of the three members this
        /// interface adds to the tool interface.
        /// </summary>
        [DispIdAttribute(1610809348)]
        int mouseDownOverTargetCursorAppHandle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610809348)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1610809348)]
            [param: InAttribute()]
            set;
        }
    }
}
