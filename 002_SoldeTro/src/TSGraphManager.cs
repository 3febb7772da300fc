/*
 * Declares the managed view of a COM graph manager, so .NET code can call an object that lives
 * outside the runtime through COM interop. The interface holds no state of its own, and every
 * member forwards to that object. Calls go through the object's function table in the order the
 * members appear here. Each property's get and put share one DispId, which late-bound callers use
 * instead of the table. Object arguments cross as COM interface pointers, strings as BSTRs and
 * bools as VARIANT_BOOLs. Because no member opts out of HRESULT translation, a failing HRESULT
 * comes back as a managed exception instead of a return value.
 */
namespace SoldeTro
{
    /// <summary>
    /// Nothing here is ever instantiated. A reference comes from casting a COM object to this
    /// interface, and that cast issues QueryInterface for the Guid below. If the object does not
    /// support that Guid, the cast throws InvalidCastException, so the Guid must stay exactly as
    /// written. Member order fixes the table slots: inserting, removing or reordering any member
    /// shifts every later slot and sends calls to the wrong function.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(((short)(4160)))]
    [System.Runtime.InteropServices.Guid("CED6D0CA-D638-49DA-961A-9A2DC77E2B08")]
    public interface TSGraphManager : TSDGraphMgr
    {
        /// <summary>
        /// This property is read-only because only a getter is declared, so an assignment to it
        /// will not compile. The value is a 32-bit int returned through the call's retval slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        int ID
        {
            // The accessor repeats the property's DispId because COM identifies a property get by
            // the property's DispId plus the get flag, not by a separate number.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743808)]
            get;
        }

        /// <summary>
        /// Both nodes are passed in only, as interface pointers, and a null reference reaches the
        /// object as a null pointer. The returned edge is wrapped in a runtime callable wrapper
        /// that keeps a COM reference until it is collected or released with
        /// Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSBEdge addEdge([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode sourceNode, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode targetNode);

        /// <summary>
        /// The method returns nothing, so success shows only as the absence of an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void connectIntergraphEdges();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        bool containsGraph([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph graph);

        /// <summary>
        /// The bool crosses as a VARIANT_BOOL: true becomes -1 and false becomes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        void disableIntergraphEdgeConnection([System.Runtime.InteropServices.In()] bool disabled);

        /// <summary>
        /// This property has both accessors, so it takes two consecutive slots in the function
        /// table, get first and then set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809348)]
        bool disableNeedsSaving
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809348)]
            get;
            // The setter shares the property's DispId; COM tells it apart from the getter by the
            // put flag, not by a number.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809348)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// It sits directly after the two disableNeedsSaving accessors, so its slot follows their
        /// get and set slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        void disconnectIntergraphEdges();

        /// <summary>
        /// The edge and both nodes are passed as interface pointers. The bool result is the
        /// VARIANT_BOOL the object writes to its retval slot, converted so that any nonzero value
        /// reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        bool insertEdge([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBEdge edge, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode sourceNode, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBNode targetNode);

        /// <summary>
        /// The graph is passed by interface pointer; the bool result follows the same VARIANT_BOOL
        /// conversion as insertEdge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        bool insertGraph([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph graph);

        /// <summary>
        /// Reading and writing both cross the COM boundary on every access; nothing is cached on
        /// the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809353)]
        bool needsSaving
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809353)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809353)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The list comes back as a wrapped interface, and no setter is declared.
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
        /// The default for undirected is compiled into each call site. A caller that omits it sends
        /// false, and changing the default here only affects callers compiled afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSBEdge incidentEdge([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph sourceGraph, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph targetGraph, [System.Runtime.InteropServices.In()] bool undirected = false);

        /// <summary>
        /// This read-only property has its own DispId, separate from queryIntergraph below. Both
        /// return a TSBGraph, but they are distinct entries in the object's table.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809357)]
        SoldeTro.TSBGraph intergraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809357)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// As a method rather than a property, it takes a slot of its own with no paired setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSBGraph queryIntergraph();

        /// <summary>
        /// The edge is passed by interface pointer, and the result is the object's VARIANT_BOOL
        /// converted to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        bool removeEdge([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBEdge edge);

        /// <summary>
        /// This has the same shape as removeEdge, but for a graph interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        bool removeGraph([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraph graph);

        /// <summary>
        /// The argument is typed as TSBGraphManager, not as this interface, so a caller must supply
        /// a reference castable to that other interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        bool transferTopology([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSBGraphManager fromTransferGraphManager);

        /// <summary>
        /// Omitting startGraph sends a null interface pointer, because the default null is
        /// substituted at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940416)]
        void collapse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph startGraph = null);

        /// <summary>
        /// Each of the three has methods below takes no arguments and returns a VARIANT_BOOL
        /// converted to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940417)]
        bool hasFoldGraphs();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940418)]
        bool hasHideGraphs();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940419)]
        bool hasNestedGraphs();

        /// <summary>
        /// The label flag is reached through a get and set method pair rather than a property,
        /// because it is keyed by a TSLabelSelection. The enum crosses by value as its underlying
        /// integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940420)]
        bool getDisableNeedsLabelLayout([System.Runtime.InteropServices.In()] SoldeTro.TSLabelSelection labelSelection);

        /// <summary>
        /// This pairs with getDisableNeedsLabelLayout: call both with the same labelSelection value
        /// to read back what was written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940421)]
        void setDisableNeedsLabelLayout([System.Runtime.InteropServices.In()] SoldeTro.TSLabelSelection labelSelection, [System.Runtime.InteropServices.In()] bool disableNeedsLabelLayout);

        /// <summary>
        /// Unlike needsLayout further down, this flag declares a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940422)]
        bool disableNeedsLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940422)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940422)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The graph is passed by interface pointer, and the bool result is converted from
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940424)]
        bool nestedInAnchorGraph([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph graph);

        /// <summary>
        /// Failure can come back two ways. A failing HRESULT throws, while a successful call still
        /// returns a TSErrorCode the caller must inspect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940425)]
        SoldeTro.TSErrorCode labelIntergraphEdges();

        /// <summary>
        /// Omitting both arguments sends TS_UNKNOWN_LAYOUT and false. These defaults are fixed into
        /// callers at compile time, and the result is a TSErrorCode to check as with
        /// labelIntergraphEdges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940426)]
        SoldeTro.TSErrorCode layout([System.Runtime.InteropServices.In()] SoldeTro.TSLayoutStyle layoutStyle = SoldeTro.TSLayoutStyle.TS_UNKNOWN_LAYOUT, [System.Runtime.InteropServices.In()] bool incrementalLayout = false);

        /// <summary>
        /// When the argument is omitted, TS_ALL_LABELS is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940427)]
        bool needsLabelLayout([System.Runtime.InteropServices.In()] SoldeTro.TSLabelSelection labelSelection = SoldeTro.TSLabelSelection.TS_ALL_LABELS);

        /// <summary>
        /// This is read-only: only a getter is declared, so it can be observed but not assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940428)]
        bool needsLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940428)]
            get;
        }

        /// <summary>
        /// Both graphs are passed in by interface pointer, and the result is a wrapped TSDGraph.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940429)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDGraph nearestCommonAncestorGraph([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph firstGraph, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph secondGraph);

        /// <summary>
        /// This property has both accessors, and the setter marshals the assigned graph as an
        /// interface pointer.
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
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Unlike needsLabelLayout, the labelSelection argument has no default, so every call must
        /// pass one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940432)]
        SoldeTro.TSErrorCode layoutLabels([System.Runtime.InteropServices.In()] SoldeTro.TSLabelSelection labelSelection);

        /// <summary>
        /// The result is a TSErrorCode, checked separately from any exception thrown on a failing
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940433)]
        SoldeTro.TSErrorCode routeIntergraphEdges();

        /// <summary>
        /// The defaults here are TS_HIERARCHICAL_LAYOUT and false, which differ from the
        /// TS_UNKNOWN_LAYOUT default of layout. A call to addGraph() therefore sends
        /// TS_HIERARCHICAL_LAYOUT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940434)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDGraph addGraph([System.Runtime.InteropServices.In()] SoldeTro.TSLayoutStyle layoutStyle = SoldeTro.TSLayoutStyle.TS_HIERARCHICAL_LAYOUT, [System.Runtime.InteropServices.In()] bool emptyTopology = false);

        /// <summary>
        /// This int property is read and written through the COM object on every access; the shown
        /// code gives no range or unit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940435)]
        int edgeRoutingHorizontalSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940435)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940435)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This property mirrors edgeRoutingHorizontalSpacing, with its own DispId and its own pair
        /// of table slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940437)]
        int edgeRoutingVerticalSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940437)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940437)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This is a 32-bit int with get and put accessors; a value written here goes straight to
        /// the object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940439)]
        int edgeSnapDistance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940439)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940439)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This is another int get and put pair, placed after edgeSnapDistance in the slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940441)]
        int edgeSnapAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940441)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940441)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Unlike its neighbours, this method also carries a TypeLibFunc attribute. That attribute
        /// does not change how the call is marshaled or where its slot sits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610940443)]
        [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
        bool nestedInRootGraph([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDGraph graph);

        /// <summary>
        /// The getter and setter each repeat the TypeLibFunc attribute, and the setter marshals the
        /// assigned graph as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610940444)]
        SoldeTro.TSDGraph rootGraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940444)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610940444)]
            [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The helper is exchanged as an interface pointer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1611071488)]
        SoldeTro.TSPrintHelper printHelper
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1611071488)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1611071488)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The command object is passed in by interface pointer, and the method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071490)]
        void execute([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSCommand command);

        /// <summary>
        /// The file name is converted to a BSTR for the call. Omitted arguments send false for
        /// oldModelFile and true for showPictureLoadErrorDialog, and the outcome comes back as a
        /// TSFileCode value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071491)]
        SoldeTro.TSFileCode load([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In()] bool oldModelFile = false, [System.Runtime.InteropServices.In()] bool showPictureLoadErrorDialog = true);

        /// <summary>
        /// The file name is marshaled as a BSTR, and unicode defaults to true when omitted; the
        /// result is a TSFileCode value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071492)]
        SoldeTro.TSFileCode save([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In()] bool unicode = true);

        /// <summary>
        /// This method takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071493)]
        void invalidate();

        /// <summary>
        /// The rectangle is passed as a TSRect interface pointer, not as a value struct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071494)]
        void invalidateRect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSRect invalidRect);

        /// <summary>
        /// This method takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071495)]
        void deselectAll();

        /// <summary>
        /// All seven flags default to true. A call such as selectAll(selectAllEdges: false)
        /// therefore sends true for the other six and false only for edges.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071496)]
        void selectAll([System.Runtime.InteropServices.In()] bool selectAllNodes = true, [System.Runtime.InteropServices.In()] bool selectAllEdges = true, [System.Runtime.InteropServices.In()] bool selectAllNodeLabels = true, [System.Runtime.InteropServices.In()] bool selectAllEdgeLabels = true, [System.Runtime.InteropServices.In()] bool selectAllGraphLabels = true, [System.Runtime.InteropServices.In()] bool selectAllConnectors = true, [System.Runtime.InteropServices.In()] bool deep = true);

        /// <summary>
        /// When setSelected is omitted, true is passed, so clearing a selection needs an explicit
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1611071497)]
        void selectObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSGraphObject graphObject, [System.Runtime.InteropServices.In()] bool setSelected = true);

        /// <summary>
        /// The return type is TSGraph, unlike anchorGraph which returns TSDGraph, and no setter is
        /// declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1611071498)]
        SoldeTro.TSGraph absoluteAnchorGraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1611071498)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This getter is read-only and carries the same TypeLibFunc attribute as rootGraph.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1611071499)]
        SoldeTro.TSGraph absoluteRootGraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1611071499)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.TypeLibFunc(((short)(64)))]
            get;
        }
    }
}
