/*
 * Declares managed views of COM types so .NET code can drive objects from a COM library. It holds
 * three integer enums and five dual, dispatch-capable interfaces: a selection tool, a shape, a
 * subnet mask, a snap-to-grid command and a tree edge tailor. None of them has a body. ComImport
 * makes the runtime forward each call to an underlying COM object obtained elsewhere, through its
 * vtable or, for late-bound callers, through IDispatch using the listed DispIds. The interfaces
 * extend base interfaces such as TSObject, TSTool, TSCommand and TSEdgeTailor, and pass other
 * library types like TSRect, TSDList and TSGraph as interface pointers.
 */
namespace SoldeTro {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The enum values are explicit integers that cross the COM boundary unchanged, so renumbering
    /// a member changes what the native side receives; the GUID identifies the enum in the type
    /// library.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F771EA5D-A88C-43B2-9717-AC22C17FD3BF")]
    public enum TSSelectionType {
        
        TS_DESELECT = 0,
        
        TS_SELECT = 1,
        
        TS_TOGGLE_SELECT = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("23A5AFE9-1605-4302-BDDA-49444F6966F1")]
    public enum TSSide {
        
        /// <summary>
        /// The sides are numbered 0 to 3 in the order right, top, left, bottom, so consecutive
        /// values step around a rectangle counterclockwise starting from the right.
        /// </summary>
        TS_SIDE_RIGHT = 0,
        
        TS_SIDE_TOP = 1,
        
        TS_SIDE_LEFT = 2,
        
        TS_SIDE_BOTTOM = 3,
        
        /// <summary>
        /// Value 4 lies outside the 0 to 3 range of real sides, so code that indexes arrays or
        /// switches by side must handle it as a separate case.
        /// </summary>
        TS_SIDE_UNDEFINED = 4,
    }
    
    /// <summary>
    /// The shapeType property of TSShape returns one of these values, read as a plain integer from
    /// the COM object.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("636EB44A-008A-4AE4-BBB9-086C271656AE")]
    public enum TSShapeType {
        
        TS_SHAPE_RECTANGLE = 0,
        
        TS_SHAPE_ELLIPSE = 1,
        
        TS_SHAPE_CONVEX_POLYGON = 2,
        
        TS_SHAPE_NONCONVEX_POLYGON = 3,
    }
    
    /// <summary>
    /// For a ComImport dual interface, the declaration order of members fixes the vtable slot each
    /// early-bound call uses. Adding, removing or reordering members here shifts the later slots
    /// and routes calls to the wrong native method. The DispIds only serve late-bound IDispatch
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0193BE99-F550-44DE-8E55-C54D61F0BB9F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSSelectTool : TSTool {
        
        /// <summary>
        /// The getter and setter share one DispId, because IDispatch tells a property get from a
        /// put by its invocation flag and not by its id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        SoldeTro.TSCursorType cursorID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
            // The In attribute marks the value as flowing only into the COM object; nothing is
            // copied back to the caller after the set.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        SoldeTro.TSCursorType mouseDownCursorID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The value is marshalled as a BSTR in both directions. Setting converts the managed
        /// string for the call, and getting turns the returned BSTR into a new managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        string cursorFileName {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        string mouseDownCursorFileName {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The value is exposed as a 32-bit int, so any handle passed through this property must
        /// fit in 32 bits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        int cursorAppHandle {
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        int mouseDownCursorAppHandle {
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        int userData {
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The value is marshalled as IUnknown, so any COM-visible object can be stored. A managed
        /// object assigned here is handed over through a COM callable wrapper, and reading it back
        /// returns whatever object that IUnknown resolves to.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        object userObject {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IUnknown)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IUnknown)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The property has only a getter, so assigning to it from C# does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        bool disableHitTestOnMouseMove {
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        bool disableDrag {
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        bool disableMarqueeSelection {
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        bool disableTransfer {
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Unlike the other settings on this interface, this one is a double, so fractional values
        /// reach the COM object unrounded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        double dragTolerance {
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// The TSShape members follow the same vtable-order rule as the select tool, so the position of
    /// each method and property here must stay as declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5903AAC0-46A9-4139-AA7D-4708073BD124")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSShape : TSObject {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// Both the argument and the result are passed as COM interface pointers. The In marking
        /// only means the reference itself is not marshalled back; the result arrives as a separate
        /// interface reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        SoldeTro.TSRect fitBoundingRectToInnerRect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] SoldeTro.TSRect innerRect);
        
        /// <summary>
        /// All six arguments are 32-bit ints passed by value, so each call supplies a point
        /// together with a placement given as a center and a size. No placement is read from the
        /// shape by this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        bool within([System.Runtime.InteropServices.In()] int x, [System.Runtime.InteropServices.In()] int y, [System.Runtime.InteropServices.In()] int centerX, [System.Runtime.InteropServices.In()] int centerY, [System.Runtime.InteropServices.In()] int width, [System.Runtime.InteropServices.In()] int height);
        
        /// <summary>
        /// Takes the same center, width and height placement as within, but without a point, and
        /// returns the result as a TSRect interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        SoldeTro.TSRect getCurrentInnerRect([System.Runtime.InteropServices.In()] int centerX, [System.Runtime.InteropServices.In()] int centerY, [System.Runtime.InteropServices.In()] int width, [System.Runtime.InteropServices.In()] int height);
        
        /// <summary>
        /// Unlike pointList and shapeType below, this property has a setter, so callers can replace
        /// the rect through the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        SoldeTro.TSRect innerRect {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The property is read-only at the interface level; callers receive a TSDList reference
        /// but cannot assign a new list here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        SoldeTro.TSDList pointList {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        SoldeTro.TSShapeType shapeType {
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            get;
        }
    }
    
    /// <summary>
    /// Neither string is parsed or checked on the managed side. Whatever format rules apply are
    /// enforced, if at all, inside the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4835521C-45AE-4B0B-A573-8050ED14207A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSSubnetMask : TSObject {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        string networkMask {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        string networkPrefix {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// The command offers two separate entry points, one taking a graph and one taking an object
    /// list, so callers pick the overload-like method that matches their input.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("159EF054-213A-4293-BB05-8A1FD8922244")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSSnapToGridCmd : TSCommand {
        
        /// <summary>
        /// The deep argument is an optional C# parameter. A caller that omits it compiles true into
        /// its own call site, so changing the default here only affects callers that are
        /// recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] SoldeTro.TSGraph graph, [System.Runtime.InteropServices.In()] bool deep = true);
        
        /// <summary>
        /// The method takes a TSDList as a COM interface instead of a graph and has no deep flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void initList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] SoldeTro.TSDList objectList);
    }
    
    /// <summary>
    /// The interface extends TSEdgeTailor and adds a layout style, a settable flag and a query
    /// method, all behind the vtable order declared here.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EA4A4010-A124-47B8-9A81-83C3EE386ADA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSTEdgeTailor : TSEdgeTailor {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// The property is get-only, so the layout style can be read through this interface but not
        /// changed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        SoldeTro.TSLayoutStyle layoutStyle {
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
        }
        
        /// <summary>
        /// This flag is readable and writable through the property, while isTreeEdge below is a
        /// separate method call with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        bool desiredTreeEdge {
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The method takes no arguments and returns a bool computed by the COM object, so its
        /// result may differ from the stored desiredTreeEdge value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
        bool isTreeEdge();
    }
}
