/*
 * Declares two COM interop interfaces through which managed code drives a native graph component:
 * one for a manager of graphs, edges between graphs, layout, selection, repainting, printing and
 * file load and save, and one for the base of graph objects, with kind-testing predicates. No
 * managed bodies exist, because each member is marked InternalCall with Runtime code type. The
 * runtime forwards each call to the COM object through the vtable slot fixed by declaration order,
 * or through the DispId when the caller binds late via IDispatch. Reordering, removing or
 * inserting members shifts the slots of every member after it, so declarations must stay in step
 * with the native interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// ComImport with this Guid makes the runtime use the Guid as the interface ID when a COM
    /// object is cast to this type, so the cast becomes a QueryInterface that fails if the object
    /// lacks that ID. FDual and FDispatchable allow both vtable and IDispatch calls. FHidden only
    /// hides the interface from type-library browsers; calls still work.
    /// </summary>
    [ComImport(), Guid("FC1AA935-95FE-4EE3-BC4C-04EBD0D9C964"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface TSGraphMgr : TSGraphManager
    {
        /// <summary>
        /// Read-only, so only a getter is declared; TSGraphObject uses this same DispId for its own
        /// ID property.
        /// </summary>
        [DispId(0x60020000)]
        int ID { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Both nodes travel as COM interface pointers. The returned edge pointer is wrapped in a
        /// runtime callable wrapper, and a null pointer from the native side arrives as null.
        /// </summary>
        [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBEdge addEdge([In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        /// <summary>
        /// Calls here have no return value and no parameters, so effects show only through other
        /// members, such as graphList or incidentEdge.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030001)]
        void connectIntergraphEdges();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030002)]
        bool containsGraph([In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030003)]
        void disableIntergraphEdgeConnection([In] bool disabled);
        /// <summary>
        /// Getter and setter share one DispId; IDispatch tells them apart by the property-get or
        /// property-put invoke flag, not by number. After each read-write property the next DispId
        /// is two higher, so its DispIds must not be renumbered.
        /// </summary>
        [DispId(0x60030004)]
        bool disableNeedsSaving { [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void disconnectIntergraphEdges();
        /// <summary>
        /// Unlike addEdge, this takes an edge object the caller already holds and reports the
        /// outcome as a bool instead of returning a new edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030007)]
        bool insertEdge([In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge, [In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030008)]
        bool insertGraph([In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
        [DispId(0x60030009)]
        bool needsSaving { [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Only a getter exists, so the list is replaced on the native side, not from managed code;
        /// the next DispId is one higher.
        /// </summary>
        [DispId(0x6003000B)]
        TSDList graphList { [DispId(0x6003000B), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The default for undirected is compiled into each calling site, so changing it here
        /// affects only callers that are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6003000C)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBEdge incidentEdge([In, MarshalAs(UnmanagedType.Interface)] TSBGraph sourceGraph, [In, MarshalAs(UnmanagedType.Interface)] TSBGraph targetGraph, [In] bool undirected = false);
        [DispId(0x6003000D)]
        TSBGraph intergraph { [DispId(0x6003000D), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6003000E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBGraph queryIntergraph();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6003000F)]
        bool removeEdge([In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge);
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool removeGraph([In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
        /// <summary>
        /// The source manager is passed as a TSBGraphManager interface pointer, so any object the
        /// runtime can cast to that interface is accepted.
        /// </summary>
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool transferTopology([In, MarshalAs(UnmanagedType.Interface)] TSBGraphManager fromTransferGraphManager);
        /// <summary>
        /// Omitting startGraph sends a null interface pointer to the native method.
        /// </summary>
        [DispId(0x60050000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void collapse([In, MarshalAs(UnmanagedType.Interface)] TSDGraph startGraph = null);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60050001)]
        bool hasFoldGraphs();
        [DispId(0x60050002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool hasHideGraphs();
        [DispId(0x60050003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool hasNestedGraphs();
        /// <summary>
        /// The disable flag is keyed by a label selection, so it is a get and set method pair
        /// rather than a C# property, which cannot take a parameter in this form.
        /// </summary>
        [DispId(0x60050004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool getDisableNeedsLabelLayout([In] TSLabelSelection labelSelection);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60050005)]
        void setDisableNeedsLabelLayout([In] TSLabelSelection labelSelection, [In] bool disableNeedsLabelLayout);
        [DispId(0x60050006)]
        bool disableNeedsLayout { [DispId(0x60050006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60050006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x60050008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool nestedInAnchorGraph([In, MarshalAs(UnmanagedType.Interface)] TSDGraph graph);
        /// <summary>
        /// Status comes back as a TSErrorCode value. Since no member uses PreserveSig, a failing
        /// HRESULT from the native side is turned by the runtime into a COMException, which the
        /// caller must handle separately from the returned code.
        /// </summary>
        [DispId(0x60050009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TSErrorCode labelIntergraphEdges();
        /// <summary>
        /// With no arguments the call passes TS_UNKNOWN_LAYOUT and false; both defaults are baked
        /// into call sites at compile time.
        /// </summary>
        [DispId(0x6005000A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TSErrorCode layout([In] TSLayoutStyle layoutStyle = TSLayoutStyle.TS_UNKNOWN_LAYOUT, [In] bool incrementalLayout = false);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6005000B)]
        bool needsLabelLayout([In] TSLabelSelection labelSelection = TSLabelSelection.TS_ALL_LABELS);
        /// <summary>
        /// Read-only, unlike disableNeedsLayout above, which has both accessors.
        /// </summary>
        [DispId(0x6005000C)]
        bool needsLayout { [DispId(0x6005000C), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6005000D)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDGraph nearestCommonAncestorGraph([In, MarshalAs(UnmanagedType.Interface)] TSDGraph firstGraph, [In, MarshalAs(UnmanagedType.Interface)] TSDGraph secondGraph);
        /// <summary>
        /// The setter marshals the assigned graph as an interface pointer; assigning null sends a
        /// null pointer.
        /// </summary>
        [DispId(0x6005000E)]
        TSDGraph anchorGraph
        {
            [DispId(0x6005000E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0x6005000E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(0x60050010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TSErrorCode layoutLabels([In] TSLabelSelection labelSelection);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60050011)]
        TSErrorCode routeIntergraphEdges();
        /// <summary>
        /// Called with no arguments, this passes TS_HIERARCHICAL_LAYOUT and false for
        /// emptyTopology.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60050012)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDGraph addGraph([In] TSLayoutStyle layoutStyle = TSLayoutStyle.TS_HIERARCHICAL_LAYOUT, [In] bool emptyTopology = false);
        /// <summary>
        /// The four spacing and snap settings are plain ints with get and set, each taking two
        /// DispIds in sequence.
        /// </summary>
        [DispId(0x60050013)]
        int edgeRoutingHorizontalSpacing { [DispId(0x60050013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60050013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x60050015)]
        int edgeRoutingVerticalSpacing { [DispId(0x60050015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60050015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x60050017)]
        int edgeSnapDistance { [DispId(0x60050017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60050017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x60050019)]
        int edgeSnapAngle { [DispId(0x60050019), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x60050019), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// TypeLibFunc FHidden hides this member from browsers only; early- and late-bound calls
        /// still reach it.
        /// </summary>
        [DispId(0x6005001B), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool nestedInRootGraph([In, MarshalAs(UnmanagedType.Interface)] TSDGraph graph);
        /// <summary>
        /// Both accessors are hidden the same way as nestedInRootGraph, and the getter returns a
        /// TSDGraph.
        /// </summary>
        [DispId(0x6005001C)]
        TSDGraph rootGraph
        {
            [DispId(0x6005001C), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0x6005001C), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// The helper is exchanged as an interface pointer in both directions.
        /// </summary>
        [DispId(0x60070000)]
        TSPrintHelper printHelper
        {
            [DispId(0x60070000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0x60070000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// The command object is handed over as an interface pointer; the method returns nothing,
        /// so the outcome must be read from the manager afterwards.
        /// </summary>
        [DispId(0x60070002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void execute([In, MarshalAs(UnmanagedType.Interface)] TSCommand command);
        /// <summary>
        /// The file name is marshalled as a BSTR. The outcome comes back as TSFileCode, and the
        /// defaults false and true apply to oldModelFile and showPictureLoadErrorDialog when
        /// omitted.
        /// </summary>
        [DispId(0x60070003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        TSFileCode load([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool oldModelFile = false, [In] bool showPictureLoadErrorDialog = true);
        /// <summary>
        /// When unicode is omitted, the call passes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070004)]
        TSFileCode save([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool unicode = true);
        /// <summary>
        /// invalidate takes no area, while invalidateRect below limits the repaint to one TSRect
        /// passed as an interface pointer.
        /// </summary>
        [DispId(0x60070005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void invalidate();
        [DispId(0x60070006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void invalidateRect([In, MarshalAs(UnmanagedType.Interface)] TSRect invalidRect);
        [DispId(0x60070007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void deselectAll();
        /// <summary>
        /// All seven flags default to true, so a call with no arguments asks for every category,
        /// deep. Named arguments avoid mixing up the positional bools; for example, selectAll(deep:
        /// false) leaves the six category flags true and clears only deep.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070008)]
        void selectAll([In] bool selectAllNodes = true, [In] bool selectAllEdges = true, [In] bool selectAllNodeLabels = true, [In] bool selectAllEdgeLabels = true, [In] bool selectAllGraphLabels = true, [In] bool selectAllConnectors = true, [In] bool deep = true);
        /// <summary>
        /// setSelected defaults to true; passing false asks for the object to be deselected through
        /// the same call.
        /// </summary>
        [DispId(0x60070009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void selectObject([In, MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject, [In] bool setSelected = true);
        /// <summary>
        /// Returns the broader TSGraph type, whereas anchorGraph returns TSDGraph; a cast to a
        /// narrower interface triggers a QueryInterface.
        /// </summary>
        [DispId(0x6007000A)]
        TSGraph absoluteAnchorGraph { [DispId(0x6007000A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Getter-only and hidden like rootGraph, so it is absent from type-library browsers but
        /// still callable.
        /// </summary>
        [DispId(0x6007000B)]
        TSGraph absoluteRootGraph { [DispId(0x6007000B), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Dual and dispatchable like TSGraphMgr but without FHidden, so browsers list it. Its Guid is
    /// the ID used when an object is cast to this interface.
    /// </summary>
    [ComImport(), Guid("606D1718-06FF-4634-9C39-DE2D4920E28E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface TSGraphObject : TSObject
    {
        [DispId(0x60020000)]
        int ID { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Each of these predicates takes no argument and returns a VARIANT_BOOL-marshalled bool
        /// describing which kind of graph object this is; a caller wanting a more specific
        /// interface still has to cast, which performs a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030000)]
        bool isConnector();
        [DispId(0x60030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool isEdge();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030002)]
        bool isEdgeLabel();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030003)]
        bool isGraph();
        [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool isGraphLabel();
        [DispId(0x60030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool isLabel();
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool isNode();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030007)]
        bool isNodeLabel();
        [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool isPathEdge();
        [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool isPathNode();
        /// <summary>
        /// A read-write int slot whose DispIds follow the accessor pattern, taking two numbers
        /// before logicalOwnerGraph.
        /// </summary>
        [DispId(0x6003000A)]
        int userField { [DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The owner graph is returned as a TSBGraph interface pointer; a null native pointer
        /// arrives as null.
        /// </summary>
        [DispId(0x6003000C)]
        TSBGraph logicalOwnerGraph { [DispId(0x6003000C), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
