/*
 * Declares the managed view of a COM node-label object, so .NET code can query and change a label
 * that lives in a native graph component. Instances come from COM objects cast to this type, and
 * every member call is forwarded by the runtime to that object, with no managed body. Through it a
 * caller reads the label's kind, geometry, owner, view state, text fields and child or associated
 * graphs. Members marked new redeclare ones inherited from TSDNodeLabel so they get slots in this
 * interface's own layout. Slots follow declaration order, so reordering members would send calls
 * to the wrong native methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SoldeTro {
    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for when it is cast to
    /// TSNodeLabel; if it does not match, the cast fails.
    /// </summary>
    [Guid("FAD71C0A-1DEF-46B0-97AF-D51D81E6504A"), ComImport,
    TypeLibType(4160)]
    public interface TSNodeLabel : TSDNodeLabel {
        /// <summary>
        /// Read-only here because no setter is declared, so code that assigns ID through this
        /// interface does not compile.
        /// </summary>
        new int ID { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each is* query takes no arguments and returns the native object's own answer about what
        /// kind of graph element it is.
        /// </summary>
        [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)]
        bool isConnector();
        [DispId(1610809345), MethodImpl(MethodImplOptions.InternalCall)]
        bool isEdge();
        [DispId(1610809346), MethodImpl(MethodImplOptions.InternalCall)]
        bool isEdgeLabel();
        [DispId(1610809347), MethodImpl(MethodImplOptions.InternalCall)]
        bool isGraph();
        [DispId(1610809348), MethodImpl(MethodImplOptions.InternalCall)]
        bool isGraphLabel();
        [DispId(1610809349), MethodImpl(MethodImplOptions.InternalCall)]
        bool isLabel();
        [DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall)]
        bool isNode();
        [DispId(1610809351), MethodImpl(MethodImplOptions.InternalCall)]
        bool isNodeLabel();
        [DispId(1610809352), MethodImpl(MethodImplOptions.InternalCall)]
        bool isPathEdge();
        [DispId(1610809353), MethodImpl(MethodImplOptions.InternalCall)]
        bool isPathNode();
        /// <summary>
        /// The getter and setter share one DispId, which is how a dispatch call addresses the get
        /// and put sides of a single property.
        /// </summary>
        [DispId(1610809354)]
        int userField { [DispId(1610809354), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809354), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Read-only; the native interface pointer is wrapped and returned as TSBGraph.
        /// </summary>
        [DispId(1610809356)]
        TSBGraph logicalOwnerGraph { [DispId(1610809356), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        /// <summary>
        /// Omitting the argument passes false, so the rectangle is not requested in the label's own
        /// coordinate system unless the caller passes true.
        /// </summary>
        [DispId(1610874880), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getBoundingRect([In] bool inOwnCoordSystem = false);
        /// <summary>
        /// x, y, width and height are read from and written to the native object on every access,
        /// so a read after a write reflects whatever the native side stored.
        /// </summary>
        [DispId(1610874881)]
        int x { [DispId(1610874881), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874881), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(1610874883)]
        int y { [DispId(1610874883), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874883), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(1610874885)]
        int width { [DispId(1610874885), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874885), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(1610874887)]
        int height { [DispId(1610874887), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874887), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Both offsets are passed in and written back, so the caller's variables hold the native
        /// results after the call and their values before it are sent across as input.
        /// </summary>
        [DispId(1610874889), MethodImpl(MethodImplOptions.InternalCall)]
        void getOffset([In, Out] ref int offsetX, [In, Out] ref int offsetY, [In] bool inOwnCoordSystem = false);
        /// <summary>
        /// setOffset, move, moveTo and resize share the same trailing inOwnCoordSystem flag,
        /// defaulting to false like getOffset and getBoundingRect.
        /// </summary>
        [DispId(1610874890), MethodImpl(MethodImplOptions.InternalCall)]
        void setOffset([In] int offsetX, [In] int offsetY, [In] bool inOwnCoordSystem = false);
        /// <summary>
        /// Takes deltas dx and dy, whereas moveTo takes target coordinates x and y.
        /// </summary>
        [DispId(1610874891), MethodImpl(MethodImplOptions.InternalCall)]
        void move([In] int dx, [In] int dy, [In] bool inOwnCoordSystem = false);
        [DispId(1610874892), MethodImpl(MethodImplOptions.InternalCall)]
        void moveTo([In] int x, [In] int y, [In] bool inOwnCoordSystem = false);
        [DispId(1610874893), MethodImpl(MethodImplOptions.InternalCall)]
        void resize([In] int width, [In] int height, [In] bool inOwnCoordSystem = false);
        [DispId(1610874894)]
        new TSDGraph graph { [DispId(1610874894), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        /// <summary>
        /// The string is marshaled as a BSTR in both directions.
        /// </summary>
        [DispId(1610874895)]
        new string name { [DispId(1610874895), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(1610874895), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        [DispId(1610874897), MethodImpl(MethodImplOptions.InternalCall)]
        bool repositioned();
        /// <summary>
        /// Enum values for region and orientation cross the boundary as their underlying integers.
        /// </summary>
        [DispId(1610940416)]
        new TSLabelRegion region { [DispId(1610940416), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610940416), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(1610940418)]
        new TSLabelOrientation orientation { [DispId(1610940418), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610940418), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// perMilX and perMilY are short, so an int value must be cast and anything outside the
        /// short range cannot be stored without truncation.
        /// </summary>
        [DispId(1610940420)]
        new short perMilX { [DispId(1610940420), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610940420), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(1610940422)]
        new short perMilY { [DispId(1610940422), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610940422), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// Read-only; there is no setter for the owner node here.
        /// </summary>
        [DispId(1610940424)]
        new TSDNode ownerNode { [DispId(1610940424), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        [DispId(1610940425)]
        new TSLabelLocation location { [DispId(1610940425), TypeLibFunc((short)64), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610940425), TypeLibFunc((short)64), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// handled is passed in and read back, so the caller should set its starting value and
        /// check it after the call to see what the native handler reported.
        /// </summary>
        [DispId(1611005952), MethodImpl(MethodImplOptions.InternalCall)]
        void onLeftMouseButtonDown([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);
        [DispId(1611005953), MethodImpl(MethodImplOptions.InternalCall)]
        void onRightMouseButtonDown([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);
        [DispId(1611005954), MethodImpl(MethodImplOptions.InternalCall)]
        void onDoubleClick([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);
        /// <summary>
        /// Omitting setupFromView passes true; pass false to attach the view without that setup,
        /// and setupFromView() can be called later.
        /// </summary>
        [DispId(1611005955), MethodImpl(MethodImplOptions.InternalCall)]
        void attachView([In, MarshalAs(UnmanagedType.Interface)] TSLabelView labelView, [In] bool setupFromView = true);
        [DispId(1611005956)]
        new TSLabelView view { [DispId(1611005956), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; }
        [DispId(1611005957)]
        new bool selected { [DispId(1611005957), MethodImpl(MethodImplOptions.InternalCall)]
        get; [DispId(1611005957), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
        set; }
        [DispId(1611005959)]
        new bool visible { [DispId(1611005959), MethodImpl(MethodImplOptions.InternalCall)]
        get; [DispId(1611005959), MethodImpl(MethodImplOptions.InternalCall)] [param: In]
        set; }
        /// <summary>
        /// Both hit tests need a TSDrawingLayerInfo as well as the geometry to test against.
        /// </summary>
        [DispId(1611005961), MethodImpl(MethodImplOptions.InternalCall)]
        bool intersectsPoint([In, MarshalAs(UnmanagedType.Interface)] TSPoint point, [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo);
        [DispId(1611005962), MethodImpl(MethodImplOptions.InternalCall)]
        bool intersectsRect([In, MarshalAs(UnmanagedType.Interface)] TSRect rect, [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo);
        /// <summary>
        /// Returned as a native interface pointer wrapped as TSRect, like getBoundingRect.
        /// </summary>
        [DispId(1611005963), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getViewBounds();
        [DispId(1611005964), MethodImpl(MethodImplOptions.InternalCall)]
        void setupFromView();
        [DispId(1611005965)]
        new string toolTipText { [DispId(1611005965), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(1611005965), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        [DispId(1611005967)]
        new string url { [DispId(1611005967), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(1611005967), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
        /// <summary>
        /// Omitting addHTTP passes true.
        /// </summary>
        [DispId(1611005969), MethodImpl(MethodImplOptions.InternalCall)]
        bool openURL([In] bool addHTTP = true);
        /// <summary>
        /// Marshaled as IUnknown, so any COM-visible object can be stored; a managed object is
        /// passed as the IUnknown of its COM wrapper.
        /// </summary>
        [DispId(1611005970)]
        new object userObject { [DispId(1611005970), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get; [DispId(1611005970), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)]
        set; }
        /// <summary>
        /// childGraph can be assigned directly, while addChildGraph and removeChildGraph create or
        /// remove the child graph.
        /// </summary>
        [DispId(1611005972)]
        new TSGraph childGraph { [DispId(1611005972), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; [DispId(1611005972), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        /// <summary>
        /// With no argument the child graph is created with TS_NO_LAYOUT as its layout style.
        /// </summary>
        [DispId(1611005974), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addChildGraph([In] TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);
        [DispId(1611005975), MethodImpl(MethodImplOptions.InternalCall)]
        void removeChildGraph();
        /// <summary>
        /// associatedGraph follows the same pattern as childGraph: a settable property plus add and
        /// remove methods, with addAssociatedGraph defaulting to TS_NO_LAYOUT.
        /// </summary>
        [DispId(1611005976)]
        new TSGraph associatedGraph { [DispId(1611005976), TypeLibFunc((short)64), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get; [DispId(1611005976), TypeLibFunc((short)64), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        [DispId(1611005978), TypeLibFunc((short)64), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addAssociatedGraph([In] TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);
        [DispId(1611005979), TypeLibFunc((short)64), MethodImpl(MethodImplOptions.InternalCall)]
        void removeAssociatedGraph();
    }
}
