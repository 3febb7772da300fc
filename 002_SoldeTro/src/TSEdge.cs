/*
 * Gives .NET code early-bound and IDispatch access to an edge object held by a COM server,
 * covering its endpoints, bends, labels, routing, clipping, view state, mouse handling and child
 * graph. Nothing here has a managed body. The runtime wraps the COM object in a runtime-callable
 * wrapper and forwards each call to it. Strings cross as BSTRs, object references as COM interface
 * pointers, and userObject as a raw IUnknown. The getter and setter of a property share one
 * DispId, so a dispatch caller reaches both under that id.
 */
namespace SoldeTro {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that IID, and casting a
    /// COM object to TSEdge runs QueryInterface, which throws InvalidCastException when the object
    /// lacks it. FDual with FDispatchable lets callers use either the vtable or IDispatch with the
    /// DispIds below. The runtime lays out vtable slots only from the members declared in this
    /// body, in declaration order, and does not place TSDEdge's members in front of them. Adding,
    /// removing or reordering a member here therefore shifts every later call onto the wrong slot.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("5AD61E76-0515-4AF5-A3E1-EA6A6D789A50")]
    public interface TSEdge : TSDEdge {

        #region TSEdge Members

        [DispId(1610743808)]
        int ID { 
            [DispId(1610743808)]
                get; 
        }

        /// <summary>
        /// This and the nine type tests after it take no arguments and carry consecutive DispIds. A
        /// false answer is an ordinary return value, while a failing HRESULT surfaces as a
        /// COMException.
        /// </summary>
        [DispId(1610809344)]
        bool isConnector();

        [DispId(1610809345)]
        bool isEdge();

        [DispId(1610809346)]
        bool isEdgeLabel();

        [DispId(1610809347)]
        bool isGraph();

        [DispId(1610809348)]
        bool isGraphLabel();

        [DispId(1610809349)]
        bool isLabel();

        [DispId(1610809350)]
        bool isNode();

        [DispId(1610809351)]
        bool isNodeLabel();

        [DispId(1610809352)]
        bool isPathEdge();

        [DispId(1610809353)]
        bool isPathNode();

        /// <summary>
        /// Because the get and set of a read-write property share one id, the next member's id
        /// skips a value, for example 1610809354 here and 1610809356 for logicalOwnerGraph. Every
        /// read-write property in this interface follows that step.
        /// </summary>
        [DispId(1610809354)]
        int userField {
            [DispId(1610809354)]
                get;
            [DispId(1610809354)]
                [param: In]
                set;
        }

        /// <summary>
        /// The returned interface pointer arrives wrapped as TSBGraph. ownerGraph below returns the
        /// same type but has its own DispId.
        /// </summary>
        [DispId(1610809356)]
        TSBGraph logicalOwnerGraph { 
            [DispId(1610809356)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get; 
        }

        /// <summary>
        /// Both endpoints go over in a single call as interface pointers. The bool result reports
        /// the outcome separately from the HRESULT, so a false return raises no exception and must
        /// be checked by the caller.
        /// </summary>
        [DispId(1610874880)]
        bool connect([MarshalAs(UnmanagedType.Interface),In]TSBNode sourceNode, [MarshalAs(UnmanagedType.Interface),In]TSBNode targetNode);

        [DispId(1610874881)]
        bool disconnect();

        [DispId(1610874882)]
        bool connected();

        [DispId(1610874883)]
        bool disconnected();

        /// <summary>
        /// The C# compiler writes the default false into each call that omits undirected, so the
        /// COM side always receives an explicit value.
        /// </summary>
        [DispId(1610874884)]
        bool isMultiEdge([In]bool undirected = false);

        [DispId(1610874885)]
        TSBNode targetNode {
            [DispId(1610874885)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1610874886)]
        TSBNode sourceNode {
            [DispId(1610874886)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1610874887)]
        TSBGraph ownerGraph { 
            [DispId(1610874887)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get; 
        }

        /// <summary>
        /// FHidden only keeps toNode and fromNode out of type-library browsers. Both stay callable
        /// through their vtable slots and by DispId.
        /// </summary>
        [DispId(1610874888)]
        TSBNode toNode { 
            [DispId(1610874888)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get; 
        }

        [DispId(1610874889)]
        TSBNode fromNode {
            [DispId(1610874889)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get; 
        }

        /// <summary>
        /// The interop marshaller allocates and frees the BSTR for both get and set. A null .NET
        /// string is sent as a null BSTR.
        /// </summary>
        [DispId(1610940416)]
        String name {
            [DispId(1610940416)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get; 
            [DispId(1610940416)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set; 
        }

        /// <summary>
        /// This and buildPathNodeList return a TSDList object rather than a managed array, so their
        /// items are read through that interface.
        /// </summary>
        [DispId(1610940418)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList buildPointList();

        [DispId(1610940419)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList buildPathNodeList();

        [DispId(1610940420)]
        bool clipSourceSide {
            [DispId(1610940420)]
                get; 
            [DispId(1610940420)]
                [param: In]
                set; 
        }

        [DispId(1610940422)]
        bool clipTargetSide {
            [DispId(1610940422)]
                get; 
            [DispId(1610940422)]
                [param: In]
                set; 
        }

        /// <summary>
        /// The label name crosses as a BSTR, and the new label comes back as a TSDEdgeLabel
        /// interface pointer.
        /// </summary>
        [DispId(1610940424)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDEdgeLabel addLabel([MarshalAs(UnmanagedType.BStr),In]string name = "");

        /// <summary>
        /// x and y are 32-bit coordinates, and inOwnCoordSystem defaults to false at the call site.
        /// addBendAfter takes the same arguments but anchors the new bend on an existing TSPNode
        /// instead of a TSPEdge.
        /// </summary>
        [DispId(1610940425)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPNode addBend([MarshalAs(UnmanagedType.Interface),In]TSPEdge pathEdge, [In]Int32 x, [In]Int32 y, [In]bool inOwnCoordSystem = false);

        [DispId(1610940426)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPNode addBendAfter([MarshalAs(UnmanagedType.Interface),In]TSPNode pathNode, [In]Int32 x, [In]Int32 y, [In]bool inOwnCoordSystem = false);

        [DispId(1610940427)]
        void discardAllBends();

        [DispId(1610940428)]
        void removeAllLabels();

        [DispId(1610940429)]
        bool discardBend([MarshalAs(UnmanagedType.Interface),In]TSPNode pathNode);

        [DispId(1610940430)]
        bool hasBends();

        [DispId(1610940431)]
        bool hasLabels();

        [DispId(1610940432)]
        bool insertLabel([MarshalAs(UnmanagedType.Interface),In]TSDEdgeLabel label);

        /// <summary>
        /// This is read-only and has no setter, so it takes a single DispId and the following
        /// member uses the next value.
        /// </summary>
        [DispId(1610940433)]
        Int32 numberOfBends
        {
            [DispId(1610940433)]
                get;
        }

        /// <summary>
        /// Assigning passes the wrapped COM pointer back to the server, and assigning null sends a
        /// null interface pointer. targetConnector works the same way.
        /// </summary>
        [DispId(1610940434)]
        TSDConnector sourceConnector {
            [DispId(1610940434)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            [DispId(1610940434)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
        }

        [DispId(1610940436)]
        TSDList labelList {
            [DispId(1610940436)]
            [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1610940437)]
        TSPEdge sourceEdge {
            [DispId(1610940437)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1610940438)]
        TSPEdge targetEdge {
            [DispId(1610940438)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1610940439)]
        TSDConnector targetConnector {
            [DispId(1610940439)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            [DispId(1610940439)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
        }

        [DispId(1610940441)]
        bool removeLabel([MarshalAs(UnmanagedType.Interface),In]TSDEdgeLabel label);

        [DispId(1610940442)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getBoundingRect([In]bool inOwnCoordSystem = false);

        [DispId(1610940443)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint getSourcePoint([In]bool inOwnCoordSystem = false);

        [DispId(1610940444)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint getTargetPoint([In]bool inOwnCoordSystem = false);

        [DispId(1610940445)]
        bool hidden();

        /// <summary>
        /// tailor and the five single-letter tailor properties further down each return a
        /// separately typed interface through its own DispId.
        /// </summary>
        [DispId(1610940446)]
        TSEdgeTailor tailor {
            [DispId(1610940446)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer. actualRoutingStyle is read-only and has its
        /// own id, so code that sets this value reads the other one through a different member.
        /// </summary>
        [DispId(1610940447)]
        TSEdgeRoutingStyle desiredRoutingStyle {
            [DispId(1610940447)]
                get;
            [DispId(1610940447)]
                [param: In]
                set;
        }

        [DispId(1610940449)]
        TSEdgeRoutingStyle actualRoutingStyle {
            [DispId(1610940449)]
                get;
        }

        /// <summary>
        /// allowedOverlapPermil is an Int16, so only values from -32768 to 32767 can be passed.
        /// When omitted, quality falls back to TS_LABEL_QUALITY_PROOF and the overlap to 0 at the
        /// call site. layoutLabelsInList takes the same two settings.
        /// </summary>
        [DispId(1610940450)]
        bool layoutLabel([MarshalAs(UnmanagedType.Interface),In]TSDEdgeLabel label, [In]TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [In]Int16 allowedOverlapPermil = 0);

        [DispId(1610940451)]
        bool layoutLabelsInList([MarshalAs(UnmanagedType.Interface),In]TSDList labelList, [In]TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [In]Int16 allowedOverlapPermil = 0);

        /// <summary>
        /// The route is handed over as a TSDList of points plus the coordinate-system flag. Success
        /// is returned as bool rather than thrown.
        /// </summary>
        [DispId(1610940452)]
        bool reroute([MarshalAs(UnmanagedType.Interface),In]TSDList pointList, [In]bool inOwnCoordSystem = false);

        /// <summary>
        /// This returns nothing, so only a failing HRESULT, raised as COMException, signals a
        /// problem.
        /// </summary>
        [DispId(1610940453)]
        void autoRoute();

        [DispId(1610940454)]
        bool clipFromSide {
            [DispId(1610940454)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                get;
            [DispId(1610940454)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [param: In]
                set;
        }

        [DispId(1610940456)]
        bool clipToSide {
            [DispId(1610940456)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                get;
            [DispId(1610940456)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [param: In]
                set;
        }

        [DispId(1610940458)]
        TSDConnector fromConnector {
            [DispId(1610940458)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            [DispId(1610940458)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
        }

        [DispId(1610940460)]
        TSDConnector toConnector {
            [DispId(1610940460)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            [DispId(1610940460)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
        }

        [DispId(1610940462)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint getFromPoint([In]bool inOwnCoordSystem = false);

        [DispId(1610940463)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint getToPoint([In]bool inOwnCoordSystem = false);

        /// <summary>
        /// With [In, Out] ref, the caller's current value of handled is sent in and whatever the
        /// callee leaves in it is copied back. Callers therefore read handled after the call. The
        /// right-button and double-click handlers follow the same pattern.
        /// </summary>
        [DispId(1611005952)]
        void onLeftMouseButtonDown([MarshalAs(UnmanagedType.Interface),In]TSGraphDisplay graphDisplay, [In, Out]ref bool handled);

        [DispId(1611005953)]
        void onRightMouseButtonDown([MarshalAs(UnmanagedType.Interface),In]TSGraphDisplay graphDisplay, [In, Out]ref bool handled);

        [DispId(1611005954)]
        void onDoubleClick([MarshalAs(UnmanagedType.Interface),In]TSGraphDisplay graphDisplay, [In, Out]ref bool handled);

        /// <summary>
        /// Both hit tests take plain 32-bit x and y values and return interface pointers typed as
        /// TSPEdge and TSPNode respectively.
        /// </summary>
        [DispId(1611005955)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPEdge pathEdgeAtPoint([In]Int32 x, [In]Int32 y);

        [DispId(1611005956)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPNode pathNodeAtPoint([In]Int32 x, [In]Int32 y);

        [DispId(1611005957)]
        TSEdgeTailor cTailor {
            [DispId(1611005957)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1611005958)]
        TSHEdgeTailor hTailor {
            [DispId(1611005958)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1611005959)]
        TSOEdgeTailor oTailor {
            [DispId(1611005959)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1611005960)]
        TSSEdgeTailor sTailor {
            [DispId(1611005960)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1611005961)]
        TSTEdgeTailor tTailor {
            [DispId(1611005961)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        /// <summary>
        /// setupFromView defaults to true, as addHTTP on openURL does. Every other optional flag in
        /// this interface defaults to false.
        /// </summary>
        [DispId(1611005962)]
        void attachView([MarshalAs(UnmanagedType.Interface),In]TSEdgeView edgeView, [In]bool setupFromView = true);

        [DispId(1611005963)]
        TSEdgeView view
        {
            [DispId(1611005963)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
        }

        [DispId(1611005964)]
        bool selected
        {
            [DispId(1611005964)]
                get;
            [DispId(1611005964)]
                [param: In]
                set;
        }

        [DispId(1611005966)]
        bool visible
        {
            [DispId(1611005966)]
                get;
            [DispId(1611005966)]
                [param: In]
                set;
        }

        /// <summary>
        /// Each test pairs a geometry object with a TSDrawingLayerInfo, and both travel as
        /// interface pointers.
        /// </summary>
        [DispId(1611005968)]
        bool intersectsPoint([MarshalAs(UnmanagedType.Interface),In]TSPoint point, [MarshalAs(UnmanagedType.Interface),In]TSDrawingLayerInfo drawingLayerInfo);

        [DispId(1611005969)]
        bool intersectsRect([MarshalAs(UnmanagedType.Interface),In]TSRect rect, [MarshalAs(UnmanagedType.Interface),In]TSDrawingLayerInfo drawingLayerInfo);

        /// <summary>
        /// includeEdgeLabels defaults to false when omitted, so callers who want labels counted
        /// must pass true.
        /// </summary>
        [DispId(1611005970)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect getViewBounds([In]bool includeEdgeLabels = false);

        [DispId(1611005971)]
        void setupFromView();

        [DispId(1611005972)]
        String toolTipText
        {
            [DispId(1611005972)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
            [DispId(1611005972)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
        }

        [DispId(1611005974)]
        String url
        {
            [DispId(1611005974)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
            [DispId(1611005974)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
        }

        [DispId(1611005976)]
        bool openURL([In]bool addHTTP = true);

        /// <summary>
        /// The value crosses as a raw IUnknown pointer, so any COM-visible object fits. The caller
        /// casts the returned Object to whatever interface it expects.
        /// </summary>
        [DispId(1611005977)]
        Object userObject
        {
            [DispId(1611005977)]
                [return: MarshalAs(UnmanagedType.IUnknown)]
                get;
            [DispId(1611005977)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IUnknown)]
                set;
        }

        /// <summary>
        /// Setting childGraph passes a TSGraph pointer, while addChildGraph builds one using a
        /// layout style that defaults to TS_NO_LAYOUT at the call site.
        /// </summary>
        [DispId(1611005979)]
        TSGraph childGraph
        {
            [DispId(1611005979)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            [DispId(1611005979)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
        }

        [DispId(1611005981)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addChildGraph([In]TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);

        [DispId(1611005982)]
        void removeChildGraph();

        /// <summary>
        /// associatedGraph, addAssociatedGraph and removeAssociatedGraph are marked FHidden but
        /// keep their slots and DispIds. Because of that, they still count in the vtable order that
        /// the members after them depend on.
        /// </summary>
        [DispId(1611005983)]
        TSGraph associatedGraph
        {
            [DispId(1611005983)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            [DispId(1611005983)]
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Interface)]
                set;
        }

        [DispId(1611005985)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraph addAssociatedGraph([In]TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);

        [DispId(1611005986)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void removeAssociatedGraph();

        #endregion
    }
}
