/*
 * Gives managed code typed access to a COM object that manages a set of graphs. Each member is an
 * interop stub that forwards to the native object by vtable slot or by DispId. The methods pass
 * TSBNode, TSBEdge, TSBGraph and TSDGraph interface pointers in and out, return VARIANT_BOOL
 * success flags or TSErrorCode values, and expose read-write flags and integer settings as
 * properties. All state lives in the native object, so values set through one property are visible
 * only through later calls to that same object. Some operations declare default arguments, which
 * are filled in at each call site.
 */
namespace SoldeTro
{
    /// <summary>
    /// Casting a COM object to this type triggers QueryInterface for this GUID and throws
    /// InvalidCastException if it is unsupported. Declaration order fixes the vtable slot of each
    /// member, so any reordering or insertion changes which native function early-bound calls
    /// reach.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("199CD59D-8D7D-4682-AB91-BD29E91AE403")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface TSDGraphManager : SoldeTro.TSBGraphMgr
    {
        /// <summary>
        /// This read-only integer sits alone in DispId block 1610743808. The other members use
        /// blocks 1610809344 and 1610940416, and nothing here falls in the block between them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
        }

        /// <summary>
        /// Two node interface pointers go in and an edge interface pointer comes back. A null
        /// return reaches the caller as null, and a failing HRESULT is thrown as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSBEdge addEdge([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode sourceNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode targetNode);
        /// <summary>
        /// This takes no arguments and returns nothing. Its only failure signal is an HRESULT,
        /// which surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void connectIntergraphEdges();
        /// <summary>
        /// Takes a TSBGraph interface pointer and returns the native VARIANT_BOOL as a C# bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool containsGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph graph);
        /// <summary>
        /// The flag is passed In only as a VARIANT_BOOL, and no value comes back. Its effect on
        /// connectIntergraphEdges and disconnectIntergraphEdges is decided by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        void disableIntergraphEdgeConnection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool disabled);
        /// <summary>
        /// The getter and setter share DispId 1610809348, so the next member uses 1610809350 and
        /// leaves 1610809349 unused. Each read-write property in this interface is followed by the
        /// same one-id gap.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809348)]
        bool disableNeedsSaving
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809348)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809348)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            set;
        }
        /// <summary>
        /// Like connectIntergraphEdges, this has no parameters and no result, so errors arrive only
        /// as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        void disconnectIntergraphEdges();
        /// <summary>
        /// Unlike addEdge, this takes an existing edge plus two nodes, all In-only interface
        /// pointers, and returns only a success flag instead of a new object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool insertEdge([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBEdge edge, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode sourceNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode targetNode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool insertGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph graph);
        /// <summary>
        /// This is read-write with DispId 1610809353, so graphList follows at 1610809355 after the
        /// usual unused id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809353)]
        bool needsSaving
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809353)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809353)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            set;
        }
        /// <summary>
        /// This is read-only, so queryIntergraph and the members before it follow on consecutive
        /// ids with no gap, 1610809356 and on.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809355)]
        SoldeTro.TSDList graphList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809355)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// This takes two graph interface pointers and a flag that is sent as false when omitted.
        /// The edge comes back as an interface pointer, which may be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSBEdge incidentEdge([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph sourceGraph, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph targetGraph, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool undirected = false);
        /// <summary>
        /// This getter and queryIntergraph both return TSBGraph but use separate DispIds,
        /// 1610809357 and 1610809358. Whether they return the same object depends on the native
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809357)]
        SoldeTro.TSBGraph intergraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809357)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSBGraph queryIntergraph();
        /// <summary>
        /// The success flag is converted from VARIANT_BOOL, and a failing HRESULT throws instead of
        /// returning false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool removeEdge([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBEdge edge);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool removeGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph graph);
        /// <summary>
        /// The parameter type is TSBGraphManager, a different managed interface from the
        /// TSBGraphMgr this interface extends. The argument must therefore be an object cast to
        /// that type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool transferTopology([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraphManager fromTransferGraphManager);
        /// <summary>
        /// Omitting the argument passes null as the interface pointer. This member opens the last
        /// DispId block, 1610940416, which is exactly 131072 above the 1610809344 block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940416)]
        void collapse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph startGraph = null);
        /// <summary>
        /// This predicate and the two after it take no arguments and use consecutive DispIds
        /// 1610940417 through 1610940419.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940417)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool hasFoldGraphs();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940418)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool hasHideGraphs();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940419)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool hasNestedGraphs();
        /// <summary>
        /// The flag is read and written through two methods rather than a property because each
        /// call is keyed by a TSLabelSelection, which is passed as a 32-bit integer. Unlike
        /// needsLabelLayout, this getter declares no default selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940420)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool getDisableNeedsLabelLayout([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] SoldeTro.TSLabelSelection labelSelection);
        /// <summary>
        /// This writes the flag for the given selection. Both arguments are In only, and it takes
        /// DispId 1610940421, right after the getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940421)]
        void setDisableNeedsLabelLayout([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] SoldeTro.TSLabelSelection labelSelection, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool disableNeedsLabelLayout);
        /// <summary>
        /// This is read-write at 1610940422, so nestedInAnchorGraph follows at 1610940424 after the
        /// unused id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940422)]
        bool disableNeedsLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940422)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940422)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940424)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool nestedInAnchorGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph graph);
        /// <summary>
        /// The TSErrorCode result is the native method's return value, marshalled as I4. It is
        /// separate from the HRESULT: callers must check the returned code and also handle
        /// exceptions raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940425)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        SoldeTro.TSErrorCode labelIntergraphEdges();
        /// <summary>
        /// With no arguments, the call sends TS_UNKNOWN_LAYOUT and false. Those defaults are copied
        /// into each call site when it is built, so changing them here leaves existing callers
        /// sending the old values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940426)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        SoldeTro.TSErrorCode layout([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] SoldeTro.TSLayoutStyle layoutStyle = SoldeTro.TSLayoutStyle.TS_UNKNOWN_LAYOUT, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool incrementalLayout = false);
        /// <summary>
        /// When omitted, the selection defaults to TS_ALL_LABELS and is sent as a 32-bit integer.
        /// The result is converted from VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940427)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool needsLabelLayout([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] SoldeTro.TSLabelSelection labelSelection = SoldeTro.TSLabelSelection.TS_ALL_LABELS);
        /// <summary>
        /// This exposes only a getter, unlike disableNeedsLayout, and takes a single DispId,
        /// 1610940428. The next member therefore follows at 1610940429.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940428)]
        bool needsLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940428)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            get;
        }
        /// <summary>
        /// Both graphs go in as TSDGraph interface pointers, and the result comes back as one as
        /// well. A null pointer from the native side comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940429)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDGraph nearestCommonAncestorGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph firstGraph, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph secondGraph);
        /// <summary>
        /// This is a read-write interface property. The setter sends the given pointer In only, and
        /// the getter wraps whatever pointer the native object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940430)]
        SoldeTro.TSDGraph anchorGraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940430)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940430)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Unlike needsLabelLayout, the selection here is required. The outcome is reported as a
        /// TSErrorCode, in addition to any exception raised for a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940432)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        SoldeTro.TSErrorCode layoutLabels([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] SoldeTro.TSLabelSelection labelSelection);
        /// <summary>
        /// This takes no arguments and reports through a TSErrorCode plus the usual HRESULT
        /// exception path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940433)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        SoldeTro.TSErrorCode routeIntergraphEdges();
        /// <summary>
        /// Calling with no arguments sends TS_HIERARCHICAL_LAYOUT and false, whereas layout
        /// defaults to TS_UNKNOWN_LAYOUT. The same omitted argument therefore sends different
        /// values to the two methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940434)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDGraph addGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] SoldeTro.TSLayoutStyle layoutStyle = SoldeTro.TSLayoutStyle.TS_HIERARCHICAL_LAYOUT, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool emptyTopology = false);
        /// <summary>
        /// This integer setting and the three after it are read-write 32-bit values. Their DispIds
        /// step by two, from 1610940435 to 1610940441, because of the unused id after each pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940435)]
        int edgeRoutingHorizontalSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940435)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940435)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        [System.Runtime.InteropServices.DispId(1610940437)]
        int edgeRoutingVerticalSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940437)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940437)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        [System.Runtime.InteropServices.DispId(1610940439)]
        int edgeSnapDistance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940439)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940439)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        /// <summary>
        /// This is the last of the integer settings. Its pair at 1610940441 leaves 1610940442
        /// unused before nestedInRootGraph at 1610940443.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940441)]
        int edgeSnapAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940441)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940441)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            set;
        }
        /// <summary>
        /// TypeLibFunc FHidden only removes this from browsers; the method stays callable through
        /// the vtable and by DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(1610940443)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool nestedInRootGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph graph);
        /// <summary>
        /// Both accessors are hidden the same way but remain usable. At 1610940444 this property
        /// has the highest DispId in the interface, and as the last declared member it also holds
        /// the final vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940444)]
        SoldeTro.TSDGraph rootGraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1610940444)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1610940444)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
