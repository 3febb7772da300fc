/*
 * Declares .NET views of several COM dual interfaces and one enum, so managed code can drive an
 * unmanaged graph component through ordinary interface calls. Each interface is bound to its COM
 * counterpart by its Guid. Every member is marked InternalCall with runtime code type, so there is
 * no managed body: the CLR forwards each call to the COM object, marshalling strings as BSTR and
 * interface arguments as COM interface pointers. Instances come from the COM side, for example by
 * casting an object returned from another call. A connector and its view refer to each other
 * through view, attachView and ownerConnector, and each command interface is set up through an
 * init method that takes a graph.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// Dual interface, so it can be called through its vtable or late-bound through IDispatch by
    /// DispId. For vtable calls the runtime assigns slots in declaration order, so members must
    /// keep this order and nothing may be inserted between them, or calls reach the wrong native
    /// function.
    /// </summary>
    [ComImport]
    [Guid("60CCD6BF-9549-4B37-AAF3-908FC2B29E96")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface TSCNodeTailor : TSNodeTailor
    {
        /// <summary>
        /// Only a getter is declared, so assigning ID from C# does not compile.
        /// </summary>
        [DispId(0x60020000)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            get;
        }

        [DispId(0x60030000)]
        TSLayoutStyle layoutStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60030000)]
            get;
        }

        /// <summary>
        /// The three IP address members use consecutive DispIds 0x60040000 to 0x60040002, and
        /// late-bound callers reach them by these numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040000)]
        void discardIPAddress();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSIPAddress getIPAddress();
        /// <summary>
        /// The argument is passed as a BSTR, and a null C# string becomes a null BSTR. The bool
        /// result is marshalled as a COM VARIANT_BOOL, which is the default for COM interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040002)]
        bool setIPAddress([In, MarshalAs(UnmanagedType.BStr)] string addressString);

        /// <summary>
        /// The getter and setter share DispId 0x60040003. Through IDispatch, property get and put
        /// are told apart by the invoke flags, not by separate IDs.
        /// </summary>
        [DispId(0x60040003)]
        int groupID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60040003)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60040003)]
            [param: In]
            set;
        }
    }


    /// <summary>
    /// Dual interface with a single init method that takes the graph to act on. The same slot-order
    /// rule applies as for every interface here.
    /// </summary>
    [ComImport]
    [Guid("D1EFBC0E-7FD8-41CB-8B80-5A4FDE3B7A8E")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface TSClearAllCmd : TSCommand
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030000)]
        void init([In, MarshalAs(UnmanagedType.Interface)] TSGraph graph);
    }


    [ComImport]
    [Guid("554F7C5F-CC30-43B4-B2C3-36CF66A63133")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface TSCollapseCmd : TSCommand
    {
        /// <summary>
        /// The two flags carry Optional and DefaultParameterValue, so C# callers may leave them
        /// out. For example, init(node) sends the same call as init(node, false, true).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030000)]
        void init(
            [In, MarshalAs(UnmanagedType.Interface)] TSNode node,
            [In, Optional, DefaultParameterValue(false)] bool withLayout,
            [In, Optional, DefaultParameterValue(true)] bool addIntergraphMetaEdges
        );
        /// <summary>
        /// With all defaults, initGraph(graph) is the same as initGraph(graph, true, true, false,
        /// true). To change one flag in the middle, use a named argument, such as initGraph(graph,
        /// withLayout: true).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030001)]
        void initGraph(
            [In, MarshalAs(UnmanagedType.Interface)] TSGraph graph,
            [In, Optional, DefaultParameterValue(true)] bool selectedOnly,
            [In, Optional, DefaultParameterValue(true)] bool deep,
            [In, Optional, DefaultParameterValue(false)] bool withLayout,
            [In, Optional, DefaultParameterValue(true)] bool addIntergraphMetaEdges
        );

        /// <summary>
        /// Read-write flag whose getter and setter share DispId 0x60030002.
        /// </summary>
        [DispId(0x60030002)]
        bool fitInWindowAfterLayout
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60030002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60030002)]
            [param: In]
            set;
        }
    }


    /// <summary>
    /// Large dual interface. Its DispIds come in blocks starting at 0x60020000, 0x60030000,
    /// 0x60040000 and 0x60050000, and some values inside a block, such as 0x6003000b, are not
    /// declared here. Any new member needs the DispId and slot position the COM type exposes.
    /// </summary>
    [ComImport]
    [Guid("2244D902-8516-4850-A204-AE6384B1C59F")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface TSConnector : TSDConnector
    {
        [DispId(0x60020000)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            get;
        }

        /// <summary>
        /// Ten bool queries, isConnector through isPathNode, take DispIds 0x60030000 to 0x60030009
        /// in this order. Each returns a VARIANT_BOOL that is converted to a C# bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030000)]
        bool isConnector();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030001)]
        bool isEdge();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030002)]
        bool isEdgeLabel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030003)]
        bool isGraph();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030004)]
        bool isGraphLabel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030005)]
        bool isLabel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030006)]
        bool isNode();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030007)]
        bool isNodeLabel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030008)]
        bool isPathEdge();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030009)]
        bool isPathNode();

        /// <summary>
        /// Plain int read and written across COM as a 32-bit value.
        /// </summary>
        [DispId(0x6003000a)]
        int userField
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6003000a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6003000a)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only. The returned interface pointer is wrapped in a runtime callable wrapper typed
        /// as TSBGraph.
        /// </summary>
        [DispId(0x6003000c)]
        TSBGraph logicalOwnerGraph
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6003000c)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Marshalled as a BSTR in both directions, so a null string can be passed and read back as
        /// null.
        /// </summary>
        [DispId(0x60040000)]
        string name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60040000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60040000)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The TSEdgeDirection argument crosses COM as its underlying integer. The result is a
        /// TSDList interface wrapped for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList buildIncidentEdgeList([In] TSEdgeDirection whichEdges);
        /// <summary>
        /// Both coordinates are In/Out refs: the caller's values go in and whatever the COM side
        /// writes comes back. C# requires both variables to be assigned first, for example int x =
        /// 0, y = 0; c.getCenter(ref x, ref y); which reads with inOwnCoordSystem false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040003)]
        void getCenter(
            [In][Out] ref int x,
            [In][Out] ref int y,
            [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem
        );

        /// <summary>
        /// Pairs with getOffset below. Both default inOwnCoordSystem to false, so the pair is
        /// symmetric when the flag is left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040004)]
        void setOffset(
            [In] int offsetX,
            [In] int offsetY,
            [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem
        );
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040005)]
        void getOffset(
            [In][Out] ref int offsetX,
            [In][Out] ref int offsetY,
            [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem
        );
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040006)]
        bool specified();

        [DispId(0x60040007)]
        TSDNode ownerNode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60040007)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes 16-bit values in the range -32768 to 32767. An int argument needs an explicit
        /// cast, such as setPerMil((short)500, (short)500).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040008)]
        void setPerMil([In] short perMilX, [In] short perMilY);
        /// <summary>
        /// Same In/Out pattern as getCenter, but with short variables that must be assigned before
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60040009)]
        void getPerMil(
            [In][Out] ref short perMilX,
            [In][Out] ref short perMilY
        );

        /// <summary>
        /// Read-write flag whose getter and setter share DispId 0x6004000a.
        /// </summary>
        [DispId(0x6004000a)]
        bool movable
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6004000a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6004000a)]
            [param: In]
            set;
        }

        /// <summary>
        /// The three mouse handlers share one shape: a display plus an In/Out handled flag. The
        /// caller's value is sent and the COM side's value is copied back, so the caller should
        /// read handled after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050000)]
        void onLeftMouseButtonDown(
            [In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay,
            [In][Out] ref bool handled
        );
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050001)]
        void onRightMouseButtonDown(
            [In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay,
            [In][Out] ref bool handled
        );
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050002)]
        void onDoubleClick(
            [In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay,
            [In][Out] ref bool handled
        );
        /// <summary>
        /// setupFromView defaults to true, so attachView(v) is the same call as attachView(v,
        /// true).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050003)]
        void attachView(
            [In, MarshalAs(UnmanagedType.Interface)] TSConnectorView connectorView,
            [In, Optional, DefaultParameterValue(true)] bool setupFromView
        );

        /// <summary>
        /// Read-only; a view is supplied through attachView rather than through a setter.
        /// </summary>
        [DispId(0x60050004)]
        TSConnectorView view
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-write flag whose getter and setter share DispId 0x60050005.
        /// </summary>
        [DispId(0x60050005)]
        bool selected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050005)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050005)]
            [param: In]
            set;
        }

        [DispId(0x60050007)]
        bool visible
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050007)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050007)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both hit tests take a TSDrawingLayerInfo next to the geometry argument, and both return
        /// a VARIANT_BOOL converted to a C# bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050009)]
        bool intersectsPoint(
            [In, MarshalAs(UnmanagedType.Interface)] TSPoint point,
            [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo
        );
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6005000a)]
        bool intersectsRect(
            [In, MarshalAs(UnmanagedType.Interface)] TSRect rect,
            [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo
        );
        /// <summary>
        /// Returns the bounds as a TSRect interface rather than as numbers passed back through
        /// refs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6005000b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getViewBounds();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6005000c)]
        void setupFromView();

        /// <summary>
        /// Marshalled as a BSTR both ways, like name.
        /// </summary>
        [DispId(0x6005000d)]
        string toolTipText
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6005000d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6005000d)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x6005000f)]
        string url
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6005000f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x6005000f)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// addHTTP defaults to true, so openURL() is the same call as openURL(true).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050011)]
        bool openURL([In, Optional, DefaultParameterValue(true)] bool addHTTP);

        /// <summary>
        /// Marshalled as IUnknown both ways. A managed object assigned here is exposed to COM
        /// through a COM-callable wrapper. Reading returns whatever object the COM side holds,
        /// typed as object.
        /// </summary>
        [DispId(0x60050012)]
        object userObject
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050012)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050012)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Read-write interface property; the setter takes an interface pointer.
        /// </summary>
        [DispId(0x60050014)]
        TSGraph childGraph
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050014)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050014)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The default argument is the enum member TS_NO_LAYOUT, which crosses COM as its integer
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60050016)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addChildGraph([In, Optional, DefaultParameterValue(TSLayoutStyle.TS_NO_LAYOUT)] TSLayoutStyle style);
        /// <summary>
        /// DispId is listed before MethodImpl here, but attribute order has no effect on binding.
        /// </summary>
        [DispId(0x60050017)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void removeChildGraph();

        /// <summary>
        /// Same shape as childGraph. Each accessor also carries TypeLibFunc flags, which are
        /// type-library metadata and do not change how the call is marshalled.
        /// </summary>
        [DispId(0x60050018)]
        TSGraph associatedGraph
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050018)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [TypeLibFunc(0x40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60050018)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [TypeLibFunc(0x40)]
            set;
        }

        /// <summary>
        /// Like addChildGraph, the style defaults to TS_NO_LAYOUT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(0x40)]
        [DispId(0x6005001a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addAssociatedGraph([In, Optional, DefaultParameterValue(TSLayoutStyle.TS_NO_LAYOUT)] TSLayoutStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x6005001b)]
        [TypeLibFunc(0x40)]
        void removeAssociatedGraph();
    }


    /// <summary>
    /// Dual interface for the view side of a connector. A TSConnector reaches it through view, and
    /// it reaches its connector through ownerConnector.
    /// </summary>
    [ComImport]
    [Guid("08A05826-27B6-46AD-9D22-A63486C69C3D")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface TSConnectorView : TSObjectView
    {
        /// <summary>
        /// Read-only BSTR property.
        /// </summary>
        [DispId(0x60020000)]
        string className
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60020000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write flag whose getter and setter share DispId 0x60020001.
        /// </summary>
        [DispId(0x60020001)]
        bool showDefaultProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60020001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60020001)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only. The returned pointer is wrapped as a TSConnector.
        /// </summary>
        [DispId(0x60030000)]
        TSConnector ownerConnector
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x60030000)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ownerConnector is optional and defaults to null, so clone(factory) sends a null
        /// interface pointer for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSConnectorView clone(
            [In, MarshalAs(UnmanagedType.Interface)] TSFactory factory,
            [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSConnector ownerConnector
        );
    }

    /// <summary>
    /// No member sets an explicit value, so the 19 members number from 0 upward in declaration
    /// order: TS_CONSTRAINT_MIN_LEVEL is 0 and TS_CONSTRAINT_UNDEFINED is 18. Values cross COM as
    /// plain integers, so reordering or inserting members changes what the COM side receives.
    /// </summary>
    [Guid("472C0BCE-0D2D-4297-8ECE-F3A071E3C4F2")]
    public enum TSConstraintType
    {
        TS_CONSTRAINT_MIN_LEVEL,
        TS_CONSTRAINT_MAX_LEVEL,
        TS_CONSTRAINT_EXACT_LEVEL,
        TS_CONSTRAINT_LOWEST_LEVEL,
        TS_CONSTRAINT_HIGHEST_LEVEL,
        TS_CONSTRAINT_LEFTMOST,
        TS_CONSTRAINT_RIGHTMOST,
        TS_CONSTRAINT_TOPMOST,
        TS_CONSTRAINT_BOTTOMMOST,
        TS_CONSTRAINT_HIGHER_NUMBER_LEVEL,
        TS_CONSTRAINT_LEFT_TO_RIGHT_ORDER,
        TS_CONSTRAINT_BOTTOM_TO_TOP_ORDER,
        TS_CONSTRAINT_GROUPS_LEFT_TO_RIGHT_ORDER,
        TS_CONSTRAINT_GROUPS_BOTTOM_TO_TOP_ORDER,
        TS_CONSTRAINT_STRAIGHT_EDGES,
        TS_CONSTRAINT_LEVEL_RANGE,
        TS_CONSTRAINT_IN_SAME_LEVEL,
        TS_CONSTRAINT_SAME_COLUMN_ORDER,
        /// <summary>
        /// Last member, value 18. Adding a member above it raises its number.
        /// </summary>
        TS_CONSTRAINT_UNDEFINED
    }


    /// <summary>
    /// Dual interface for a copy command, set up through a single init call.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    [Guid("2310A36E-2786-4712-BF44-B7144388AB55")]
    public interface TSCopyCmd : TSCommand
    {
        /// <summary>
        /// The five lists all default to null, so init(graph, control) passes null pointers for
        /// each of them. Named arguments let a caller supply only some, such as init(graph,
        /// control, edgeList: edges).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x60030000)]
        void init(
            [In, MarshalAs(UnmanagedType.Interface)] TSGraph fromGraph,
            [In, MarshalAs(UnmanagedType.Interface)] TSCutCopyPasteControl cutCopyPasteControl,
            [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSDList nodeList,
            [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSDList edgeList,
            [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSDList edgeLabelList,
            [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSDList nodeLabelList,
            [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSDList graphLabelList
        );
    }
}
