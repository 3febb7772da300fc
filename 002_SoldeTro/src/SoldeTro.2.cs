/*
 * Declares managed bindings to COM interfaces: one enum, two tool interfaces that carry cursor,
 * per-instance data and creation-default properties, and six command interfaces whose init methods
 * take the inputs for the operation each is named after. Every interface is ComImport with a fixed
 * GUID, and every member has a DispId and no body, so each call is passed to the underlying COM
 * object and no managed code runs. Five of the commands pair init with a get-only created property
 * that returns the object made. TSAddBendCmd has only init. Both tool interfaces open with the
 * same block of members at the same DispIds, followed by their own settings.
 */
namespace SoldeTro
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID names this enum in the COM type library, so it should stay as it is. The members
    /// share only three values, 0, 1 and 2, across two axes.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0DBE4FF6-528E-4933-86E8-7CB1F9106551")]
    public enum TSAlignment {
        
        /// <summary>
        /// Zero is the only value that is the same on both axes, so a default or zeroed TSAlignment
        /// means centered whether it is read as horizontal or vertical.
        /// </summary>
        TS_CENTER_ALIGNED = 0,
        
        TS_LEFT_ALIGNED = 1,
        
        TS_RIGHT_ALIGNED = 2,
        
        /// <summary>
        /// TS_TOP_ALIGNED has the same value as TS_LEFT_ALIGNED, so the stored number cannot tell
        /// which axis it belongs to. A switch cannot list both as case labels because the compiler
        /// rejects duplicate case values. ToString or Enum.GetName on 1 may return either name.
        /// </summary>
        TS_TOP_ALIGNED = 1,
        
        /// <summary>
        /// TS_BOTTOM_ALIGNED equals TS_RIGHT_ALIGNED, which is 2. Comparing a value against either
        /// name gives the same answer, so any code that must know which axis it is on needs that
        /// from context, not from the value.
        /// </summary>
        TS_BOTTOM_ALIGNED = 2,
    }
    
    /// <summary>
    /// ComImport means the runtime reaches these members through the COM object's interface table,
    /// laid out in declaration order. Inserting, removing or reordering members here would send
    /// calls to the wrong slot. The GUID must match the interface the COM object exposes, or casts
    /// to it fail.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("C2603189-9F22-46D1-979E-FB759981BBF7")]
    public interface TSAddNodeTool : SoldeTro.TSTool {
        
        /// <summary>
        /// The first block of members, from cursorID through disableHitTestOnMouseMove, repeats in
        /// TSAddEdgeTool with the same names, types and DispIds. Change both together. DispIds step
        /// by two after each property with a setter and by one after the get-only ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        SoldeTro.TSCursorType cursorID {
            // InternalCall with no body means the getter has no managed implementation. The value
            // comes from the COM object on every read, not from a cached field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
            // The In attribute marks the value as passed only into the COM object. Nothing is
            // copied back to the caller after the set.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        SoldeTro.TSCursorType mouseDownCursorID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Strings in this interface are marshalled as BSTR in both directions. The runtime
        /// allocates and frees the unmanaged copy around each call, so the caller keeps working
        /// with an ordinary managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        string cursorFileName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        string mouseDownCursorFileName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This handle is declared as a 32-bit int, so whatever value is stored must fit in that
        /// width on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        int cursorAppHandle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        int mouseDownCursorAppHandle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// userData is an int the COM object stores and returns. Nothing in these declarations
        /// reads it, so its meaning is up to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        int userData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// userObject is marshalled as an IUnknown pointer. Any COM-visible managed object or COM
        /// object can be stored, and reading it back gives an object reference to that pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        object userObject {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// ID has a getter only, so the value can be read but never assigned through this
        /// interface. This is why the DispId sequence advances by one here instead of two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        int ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            get;
        }
        
        /// <summary>
        /// A plain bool flag the COM object stores and returns. Its effect on mouse-move handling
        /// lives in the COM object, not in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        bool disableHitTestOnMouseMove {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The members specific to this tool start a second DispId range at 1610809344, which
        /// TSAddEdgeTool also uses for its own defaultEdgeName. The DispId alone therefore does not
        /// identify a member across the two interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        string defaultNodeName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        string defaultToolTipText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The last member of this interface: a bool stored on the COM object, with a getter and
        /// setter at DispId 1610809348.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        bool createDefaultConnectors {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// The methods and the created property share the 1610809344 range, stepping by one each.
    /// Declaration order fixes the interface-table slots here as in the tool interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("FDD4FBCC-25BC-482C-9CAE-9458D1741D83")]
    public interface TSAddConnectorCmd : SoldeTro.TSCommand {
        
        /// <summary>
        /// Only node is required. perMilX, perMilY, offsetX and offsetY default to 0. C# copies
        /// default values into each call site at compile time, so changing a default here only
        /// affects callers after they are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSNode node, [System.Runtime.InteropServices.In()] int perMilX = 0, [System.Runtime.InteropServices.In()] int perMilY = 0, [System.Runtime.InteropServices.In()] int offsetX = 0, [System.Runtime.InteropServices.In()] int offsetY = 0);
        
        /// <summary>
        /// A second way to set up the same command: it takes just the node and no position
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void initAddDefaultConnectors([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSNode node);
        
        /// <summary>
        /// A get-only result. The connector can only be read back from the COM object after setup,
        /// never assigned through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        SoldeTro.TSConnector createdConnector {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
        }
    }
    
    /// <summary>
    /// The first block repeats TSAddNodeTool's members at the same DispIds. This interface has its
    /// own GUID, so an object supporting one tool interface does not by that fact support the
    /// other.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("42E0003B-B747-40B4-A408-3E9B73C18F17")]
    public interface TSAddEdgeTool : SoldeTro.TSTool {
        
        /// <summary>
        /// cursorID sits at the same DispId, 1610743808, as in TSAddNodeTool, so late-bound callers
        /// using that number reach the matching property on either tool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        SoldeTro.TSCursorType cursorID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        SoldeTro.TSCursorType mouseDownCursorID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        string cursorFileName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        string mouseDownCursorFileName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        int cursorAppHandle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        int mouseDownCursorAppHandle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        int userData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        object userObject {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Get-only, as in TSAddNodeTool. There is no setter, so the DispId advances by one to
        /// 1610743825 for the next member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        int ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        bool disableHitTestOnMouseMove {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// DispId 1610809344 here names defaultEdgeName, while the same number names
        /// defaultNodeName in TSAddNodeTool. Late-bound code must know which tool interface it
        /// holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        string defaultEdgeName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        string defaultToolTipText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The tool-specific properties step by two from 1610809344 to 1610809352, one pair of
        /// numbers per get/set property, through alwaysShowPorts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        bool createBends {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// A stored bool with getter and setter. The interface does not tie it to alwaysShowPorts,
        /// so each must be set on its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        bool alwaysShowConnectors {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The last member of this interface, at DispId 1610809352. Any member added after it takes
        /// the next slot in the interface table.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        bool alwaysShowPorts {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Follows the command pattern: init supplies the inputs and a get-only property returns what
    /// was created.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("6FA02512-DA48-4919-96C6-A3ED7EFB75CC")]
    public interface TSAddEdgeCmd : SoldeTro.TSCommand {
        
        /// <summary>
        /// sourceNode and targetNode are required. The two connectors default to null, which
        /// marshals as a null interface pointer, and selectNewEdge defaults to true. Because
        /// defaults are compiled into callers, a call such as init(a, b) passes null, null, true
        /// unless it is rebuilt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSNode sourceNode, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSNode targetNode, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSConnector sourceConnector = null, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSConnector targetConnector = null, [System.Runtime.InteropServices.In()] bool selectNewEdge = true);
        
        /// <summary>
        /// Read-only result of the command, marshalled as an interface pointer at DispId
        /// 1610809345, directly after init.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        SoldeTro.TSEdge createdEdge {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            get;
        }
    }
    
    /// <summary>
    /// Same shape as the other commands, but init accepts any TSGraphObject as owner rather than a
    /// TSNode or TSGraph.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("CC778968-8D9A-404F-9DF1-38C8D4D46F48")]
    public interface TSAddChildGraphCmd : SoldeTro.TSCommand {
        
        /// <summary>
        /// layoutStyle defaults to TS_HIERARCHICAL_LAYOUT, so a call passing only graphObject sends
        /// that value. The default is fixed into the caller when it is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSGraphObject graphObject, [System.Runtime.InteropServices.In()] SoldeTro.TSLayoutStyle layoutStyle = SoldeTro.TSLayoutStyle.TS_HIERARCHICAL_LAYOUT);
        
        /// <summary>
        /// The created graph comes back as an interface pointer. There is no setter, so it cannot
        /// be replaced from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        SoldeTro.TSGraph createdGraph {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            get;
        }
    }
    
    /// <summary>
    /// Takes an owner of type TSGraphObject and returns the created label through a get-only
    /// property.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("534129E8-70B9-45DE-AC11-7790371BDD09")]
    public interface TSAddLabelCmd : SoldeTro.TSCommand {
        
        /// <summary>
        /// labelName defaults to "Untitled" and is marshalled as a BSTR. selectNewLabel defaults to
        /// true. A call with only ownerObject therefore sends both of these values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSGraphObject ownerObject, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string labelName = "Untitled", [System.Runtime.InteropServices.In()] bool selectNewLabel = true);
        
        /// <summary>
        /// Get-only result at DispId 1610809345, the slot after init, matching the created
        /// properties of the other commands.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        SoldeTro.TSLabel createdLabel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            get;
        }
    }
    
    /// <summary>
    /// Takes a TSGraph and coordinates and returns the created node through a get-only property.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("F5542CA3-2A82-4312-9105-01DF69944F86")]
    public interface TSAddNodeCmd : SoldeTro.TSCommand {
        
        /// <summary>
        /// x and y default to 0 and selectNewNode to true, so init(graph) places the node at (0, 0)
        /// and asks for it to be selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSGraph graph, [System.Runtime.InteropServices.In()] int x = 0, [System.Runtime.InteropServices.In()] int y = 0, [System.Runtime.InteropServices.In()] bool selectNewNode = true);
        
        /// <summary>
        /// The node made by the command, returned as an interface pointer. It is read-only through
        /// this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        SoldeTro.TSNode createdNode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            get;
        }
    }
    
    /// <summary>
    /// Unlike the other five commands, this interface declares init only, with no created property.
    /// Any result must be reached by other means.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("71626A7F-AE73-490F-8756-E25EFA949BAA")]
    public interface TSAddBendCmd : SoldeTro.TSCommand {
        
        /// <summary>
        /// x and y have no defaults and must always be passed. Only createOnEdge is optional and
        /// defaults to false. The target is a TSPEdge, not a TSEdge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSPEdge pathEdge, [System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, [System.Runtime.InteropServices.In()] bool createOnEdge = false);
    }
}
