/*
 * Declares the managed view of a COM graph-label object so .NET code can call it; no member has a
 * C# body, so every call is forwarded by the runtime to the COM object. Callers obtain an instance
 * from other COM calls, such as the graph or childGraph properties, and invoke members using the
 * declared dispatch identifiers and marshaling attributes. Strings cross as BSTRs, interface-typed
 * values as COM interface pointers, and ref parameters are copied in and back out. Identifiers are
 * grouped in ranges, and read/write properties share one identifier between both accessors.
 */
namespace SoldeTro
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the interface identifier the COM object accepts in QueryInterface, or
    /// casting a COM object to this type fails. For calls bound through the vtable, members map to
    /// slots in declaration order, so reordering or inserting members would route calls to the
    /// wrong slots.
    /// </summary>
    [ComImport, TypeLibType((short) 4160), Guid("7AF29867-8143-499D-8E9B-198C2E8445AF")]
    public interface TSGraphLabel : TSDGraphLabel
    {
        /// <summary>
        /// First dispatch range, 1610743808; ID has only a getter, so it cannot be assigned from
        /// managed code.
        /// </summary>
        [DispId(1610743808)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] get; }
        /// <summary>
        /// Each is* query returns a bool computed by the COM object; their identifiers run
        /// consecutively from 1610809344 to 1610809353.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
        bool isConnector();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809345)]
        bool isEdge();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)]
        bool isEdgeLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809347)]
        bool isGraph();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809348)]
        bool isGraphLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809349)]
        bool isLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809350)]
        bool isNode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809351)]
        bool isNodeLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809352)]
        bool isPathEdge();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809353)]
        bool isPathNode();
        /// <summary>
        /// Getter and setter share 1610809354 and the next member starts at 1610809356, so each
        /// read/write property consumes two identifiers, as with x, y, width and height below.
        /// </summary>
        [DispId(1610809354)]
        int userField { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809354)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809354)] [param: In] set; }
        [DispId(1610809356)]
        TSBGraph logicalOwnerGraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809356)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// inOwnCoordSystem defaults to false when omitted, the same default used by the offset,
        /// move and resize calls in this range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874880)] [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getBoundingRect([In] bool inOwnCoordSystem = false);
        [DispId(1610874881)]
        int x { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874881)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874881)] [param: In] set; }
        [DispId(1610874883)]
        int y { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874883)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874883)] [param: In] set; }
        [DispId(1610874885)]
        int width { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874885)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874885)] [param: In] set; }
        [DispId(1610874887)]
        int height { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874887)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874887)] [param: In] set; }
        /// <summary>
        /// offsetX and offsetY are marshaled in and out: the caller's values are sent and whatever
        /// the COM side writes is copied back into the same variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874889)]
        void getOffset([In, Out] ref int offsetX, [In, Out] ref int offsetY, [In] bool inOwnCoordSystem = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874890)]
        void setOffset([In] int offsetX, [In] int offsetY, [In] bool inOwnCoordSystem = false);
        /// <summary>
        /// move takes deltas dx and dy while moveTo takes target x and y; both accept the same
        /// optional coordinate-system flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874891)]
        void move([In] int dx, [In] int dy, [In] bool inOwnCoordSystem = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874892)]
        void moveTo([In] int x, [In] int y, [In] bool inOwnCoordSystem = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874893)]
        void resize([In] int width, [In] int height, [In] bool inOwnCoordSystem = false);
        [DispId(1610874894)]
        TSDGraph graph { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874894)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The name string is marshaled as a BSTR in both directions; the setter's attributes are
        /// split over two lines but belong to one accessor.
        /// </summary>
        [DispId(1610874895)]
        string name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874895)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)]
[MethodImpl(MethodImplOptions.InternalCall), DispId(1610874895)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874897)]
        bool repositioned();
        /// <summary>
        /// A new range starts at 1610940416, which is 65536 above the previous range start of
        /// 1610874880.
        /// </summary>
        [DispId(1610940416)]
        TSLabelRegion region { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940416)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940416)] [param: In] set; }
        [DispId(1610940418)]
        short perMilX { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940418)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940418)] [param: In] set; }
        [DispId(1610940420)]
        short perMilY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940420)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940420)] [param: In] set; }
        /// <summary>
        /// Unlike region, perMilX and perMilY, both location accessors also carry
        /// TypeLibFunc(0x40).
        /// </summary>
        [DispId(1610940422)]
        TSLabelLocation location { [DispId(1610940422), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
[DispId(1610940422), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// handled is passed in and out, so the caller's current value reaches the COM object and
        /// any change it makes is visible after the call returns; the same holds for the other two
        /// mouse handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005952)]
        void onLeftMouseButtonDown([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005953)]
        void onRightMouseButtonDown([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005954)]
        void onDoubleClick([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);
        /// <summary>
        /// setupFromView defaults to true when not supplied; the parameter shares its name with the
        /// setupFromView method declared further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005955)]
        void attachView([In, MarshalAs(UnmanagedType.Interface)] TSLabelView labelView, [In] bool setupFromView = true);
        [DispId(1611005956)]
        TSLabelView view { [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005956)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1611005957)]
        bool selected { [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005957)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005957)] [param: In] set; }
        [DispId(1611005959)]
        bool visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005959)] [param: In] set; }
        /// <summary>
        /// Both hit tests take a TSDrawingLayerInfo alongside the point or rectangle and return the
        /// COM object's bool answer.
        /// </summary>
        [DispId(1611005961), MethodImpl(MethodImplOptions.InternalCall)]
        bool intersectsPoint([In, MarshalAs(UnmanagedType.Interface)] TSPoint point, [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo);
        [DispId(1611005962), MethodImpl(MethodImplOptions.InternalCall)]
        bool intersectsRect([In, MarshalAs(UnmanagedType.Interface)] TSRect rect, [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo);
        [DispId(1611005963), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getViewBounds();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005964)]
        void setupFromView();
        [DispId(1611005965)]
        string toolTipText { [return: MarshalAs(UnmanagedType.BStr)]
[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005965)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)
] [DispId(1611005965)] set; }
        [DispId(1611005967)]
        string url { [return: MarshalAs(UnmanagedType.BStr)]
[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005967)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)
] [DispId(1611005967)] set; }
        /// <summary>
        /// addHTTP defaults to true when the caller omits it.
        /// </summary>
        [DispId(1611005969), MethodImpl(MethodImplOptions.InternalCall)]
        bool openURL([In] bool addHTTP = true);
        /// <summary>
        /// userObject is marshaled as a plain IUnknown pointer rather than a typed interface, so
        /// the getter yields an untyped object that callers must cast themselves.
        /// </summary>
        [DispId(1611005970)]
        object userObject { [return: MarshalAs(UnmanagedType.IUnknown)]
[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005970)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)
] [DispId(1611005970)] set; }
        [DispId(1611005972)]
        TSGraph childGraph { [return: MarshalAs(UnmanagedType.Interface)]
[MethodImpl(MethodImplOptions.InternalCall), DispId(1611005972)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)
] [DispId(1611005972)] set; }
        /// <summary>
        /// style defaults to TSLayoutStyle.TS_NO_LAYOUT when omitted; the result is returned as a
        /// TSGraph interface pointer.
        /// </summary>
        [DispId(1611005974), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addChildGraph([In] TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);
        [DispId(1611005975), MethodImpl(MethodImplOptions.InternalCall)]
        void removeChildGraph();
        /// <summary>
        /// Same getter and setter shape as childGraph, but every accessor here also carries
        /// TypeLibFunc(0x40).
        /// </summary>
        [DispId(1611005976)]
        TSGraph associatedGraph { [return: MarshalAs(UnmanagedType.Interface)]
[DispId(1611005976), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)
]
[DispId(1611005976), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Follows the addChildGraph pattern, including the TS_NO_LAYOUT default, within the
        /// associatedGraph identifiers 1611005976 to 1611005979.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1611005978), TypeLibFunc(0x40)] [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addAssociatedGraph([In] TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);
        [DispId(1611005979), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void removeAssociatedGraph();
    }
}
