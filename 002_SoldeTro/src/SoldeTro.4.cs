namespace SoldeTro
{
    using System;
    using System.Runtime.InteropServices;

		#region [COM Interface Definition]

    /// <summary>
    /// The TypeLibType value 4160 combines the Dual and Dispatchable flags, so calls may go through
    /// either the vtable or IDispatch. Because this is a ComImport interface, the vtable follows
    /// declaration order. The TSTool members are repeated here ahead of edgeNavigationMode so each
    /// slot lines up with the native layout. Do not reorder, insert or drop members.
    /// </summary>
    [TypeLibType((System.Int16)4160)]
    [Guid("106DBA0D-CE8E-4BE9-AF67-8BAEB32378BD")]
    [ComImport()]
    public interface TSEdgeNavigationTool : TSTool
    {
        #region [TSEdgeNavigationTool Interface Methods]
        
        /// <summary>
        /// DispIds from 1610743808 belong to the members repeated from the base interface. Those
        /// from 1610809344 belong to this interface's own members. A get/set pair shares one DispId
        /// but takes two slots, so the next member's id is two higher.
        /// </summary>
        [DispId(1610743808)]
        TSCursorType cursorID { [DispId(1610743808)] get;  [DispId(1610743808)] [param: In]set; }
        [DispId(1610743810)]
        TSCursorType mouseDownCursorID { [DispId(1610743810)] get;  [DispId(1610743810)] [param: In]set; }
        [DispId(1610743812)]
        string cursorFileName { [DispId(1610743812)] [return: MarshalAs(UnmanagedType.BStr)]get;  [DispId(1610743812)] [param: In, MarshalAs(UnmanagedType.BStr)]set; }
        [DispId(1610743814)]
        string mouseDownCursorFileName { [DispId(1610743814)] [return: MarshalAs(UnmanagedType.BStr)]get;  [DispId(1610743814)] [param: In, MarshalAs(UnmanagedType.BStr)]set; }
        /// <summary>
        /// The handle is carried as a 32-bit int. Its width is fixed by the native signature, so do
        /// not widen it to IntPtr here.
        /// </summary>
        [DispId(1610743816)]
        int cursorAppHandle { [DispId(1610743816)] get;  [DispId(1610743816)] [param: In]set; }
        [DispId(1610743818)]
        int mouseDownCursorAppHandle { [DispId(1610743818)] get;  [DispId(1610743818)] [param: In]set; }
        [DispId(1610743820)]
        int userData { [DispId(1610743820)] get;  [DispId(1610743820)] [param: In]set; }
        /// <summary>
        /// This is marshalled as a raw IUnknown, so any COM object can be stored, and the getter
        /// returns it untyped.
        /// </summary>
        [DispId(1610743822)]
        object userObject { [DispId(1610743822)] [return: MarshalAs(UnmanagedType.IUnknown)]get;  [DispId(1610743822)] [param: In, MarshalAs(UnmanagedType.IUnknown)]set; }
        /// <summary>
        /// ID is read-only and takes a single slot, so the following DispId is only one higher.
        /// </summary>
        [DispId(1610743824)]
        int ID { [DispId(1610743824)] get; }
        [DispId(1610743825)]
        bool disableHitTestOnMouseMove { [DispId(1610743825)] get;  [DispId(1610743825)] [param: In]set; }
        /// <summary>
        /// This is the only member this interface adds to those repeated from TSTool.
        /// </summary>
        [DispId(1610809344)]
        TSEdgeNavigationMode edgeNavigationMode { [DispId(1610809344)] get;  [DispId(1610809344)] [param: In]set; }
        #endregion
    }

    /// <summary>
    /// The values are fixed by the native type library. Keep the numbers as they are when adding or
    /// renaming members.
    /// </summary>
    [Guid("C55CB7A0-8B5D-4277-8E46-B955448E4823")]
    public enum TSEdgeRoutingStyle
    {
        TS_EDGE_ROUTING_STYLE_AUTOMATIC = 0,
        TS_EDGE_ROUTING_STYLE_STRAIGHT = 1,
        TS_EDGE_ROUTING_STYLE_POLYLINE = 2,
        TS_EDGE_ROUTING_STYLE_ORTHOGONAL = 3,
        TS_EDGE_ROUTING_STYLE_NOTHING = 4,
    }
    /// <summary>
    /// Read-only tailor. Its only own member reports the layout style it applies to.
    /// </summary>
    [TypeLibType((System.Int16)4160)]
    [Guid("22544EBC-3F60-40A1-8BD4-7BCB3DE0842D")]
    [ComImport()]
    public interface TSEdgeTailor : TSObject
    {
        #region [TSEdgeTailor Interface Methods]
        
        [DispId(1610743808)]
        int ID { [DispId(1610743808)] get; }
        [DispId(1610809344)]
        TSLayoutStyle layoutStyle { [DispId(1610809344)] get; }
        #endregion
    }

    [TypeLibType((System.Int16)4160)]
    [Guid("FD63A76B-12C2-4B9A-ADF5-55CDCE20674A")]
    [ComImport()]
    public interface TSEdgeView : TSObjectView
    {
        #region [TSEdgeView Interface Methods]
        
        [DispId(1610743808)]
        string className { [DispId(1610743808)] [return: MarshalAs(UnmanagedType.BStr)]get; }
        [DispId(1610743809)]
        bool showDefaultProperties { [DispId(1610743809)] get;  [DispId(1610743809)] [param: In]set; }
        [DispId(1610809344)]
        bool disableDragEdge { [DispId(1610809344)] get;  [DispId(1610809344)] [param: In]set; }
        [DispId(1610809346)]
        bool disableReconnectEdge { [DispId(1610809346)] get;  [DispId(1610809346)] [param: In]set; }
        [DispId(1610809348)]
        int width { [DispId(1610809348)] get;  [DispId(1610809348)] [param: In]set; }
        /// <summary>
        /// Both arguments are in/out by reference. Initialise them before the call, and read back
        /// the width and height written by the component.
        /// </summary>
        [DispId(1610809350)]
        void getArrowHeadSize([In, Out()] ref int arrowHeadWidth, [In, Out()] ref int arrowHeadHeight);
        /// <summary>
        /// Takes the same width and height as getArrowHeadSize returns, in the same argument order.
        /// </summary>
        [DispId(1610809351)]
        void setArrowHeadSize([In] int arrowHeadWidth, [In] int arrowHeadHeight);
        /// <summary>
        /// Read-only. The edge that owns a view is set when the view is created, or passed in to
        /// clone.
        /// </summary>
        [DispId(1610809352)]
        TSEdge ownerEdge { [DispId(1610809352)] [return: MarshalAs(UnmanagedType.Interface)]get; }
        
        /// <summary>
        /// Clones an edge view.
        /// </summary>
        /// <param name="factory">
        /// is the <see cref="SoldeTro.TSFactory"/> that will be used in creating this cloned
        /// edge view. The original creator factory still remains the original <see cref="SoldeTro.TSFactory"/>.
        /// </param>
        /// <param name="ownerEdge">
        /// is the owner edge of the cloned edge view.
        /// </param>
        /// <returns>the cloned edge view</returns>
        [DispId(1610809353)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSEdgeView clone([In, MarshalAs(UnmanagedType.Interface)] TSFactory factory, [In, MarshalAs(UnmanagedType.Interface)] TSEdge ownerEdge = null);
        #endregion
    }

    /// <summary>
    /// Several names share a value: TS_PERFORMED_LAYOUT and TS_PERFORMED_LABEL_LAYOUT equal
    /// TS_RETURN_CODE_OK (0), and the two ALREADY_UP_TO_DATE names equal TS_RETURN_CODE_WARNING
    /// (1). For 0 or 1, ToString and Enum.GetName can return any of the aliases. A switch cannot
    /// hold two of these names as separate case labels.
    /// </summary>
    [Guid("89A7C06F-73D9-42A8-8901-1AA5F55DEA37")]
    public enum TSErrorCode
    {
        TS_RETURN_CODE_OK = 0,
        TS_RETURN_CODE_WARNING = 1,
        TS_RETURN_CODE_ERROR = 2,
        TS_RETURN_CODE_SYSTEM_ERROR = 3,
        TS_RETURN_CODE_INTERNAL_ERROR = 4,
        TS_RETURN_CODE_EXCEPTION = 5,
        /// <summary>
        /// 16 stands apart from the 0 to 5 run of return codes. The file codes in TSFileCode report
        /// a missing license as 8, so the two enums must not be converted into each other.
        /// </summary>
        TS_RETURN_CODE_NO_LICENSE = 16,
        /// <summary>
        /// The layout codes reuse the numbers of the general return codes, so read 0 or 1 according
        /// to the call that returned it, not by name alone.
        /// </summary>
        TS_PERFORMED_LAYOUT = 0,
        TS_ALREADY_UP_TO_DATE_LAYOUT = 1,
        TS_PERFORMED_LABEL_LAYOUT = 0,
        TS_ALREADY_UP_TO_DATE_LABEL_LAYOUT = 1,
    }
    /// <summary>
    /// Call init or initGraph before running the command, because these set what gets expanded. The
    /// default parameter values are C# optional arguments and only apply to callers compiled
    /// against this declaration.
    /// </summary>
    [TypeLibType((System.Int16)4160)]
    [Guid("E6D9E8B3-4F9F-4CEA-B0BB-1EE8E9A52785")]
    [ComImport()]
    public interface TSExpandCmd : TSCommand
    {
        #region [TSExpandCmd Interface Methods]
        
        /// <summary>
        /// Initializes this command, such that it expands the given node, its children and descendants.
        /// </summary>
        /// <param name="node">This node and its descendants will be expanded.
        /// If the parameter is null, the command's target node will be expanded.
        /// </param>
        /// <param name="withLayout">
        /// true with layout; false without layout (default value).
        /// </param>
        [DispId(1610809344)]
        void init([In, MarshalAs(UnmanagedType.Interface)] TSNode node, [In] bool withLayout = false);
        
        /// <summary>
        /// Initializes this command, such that it expands each (collapsed) node in a graph, its (collapsed) children and descendants.
        /// </summary>
        /// <param name="graph">The graph, whose (collapsed) nodes will be expanded.
        /// If the parameter is null, the command's target graph is used and if that is null too,
        /// World's currently active graph.
        /// </param>
        /// <param name="selectedOnly">
        /// true expands only the folder-nodes in the selection (default value);
        /// false expands all nodes in the system.
        /// </param>
        /// <param name="deep">
        /// true by default.
        /// </param>
        /// <param name="withLayout">
        /// true with layout; false without layout (default value).
        /// </param>
        /// <param name="expandFolders">
        /// true expands the folder-nodes in the selection (default value);
        /// false leaves the folder-nodes collapsed.
        /// </param>
        [DispId(1610809345)]
        void initGraph([In, MarshalAs(UnmanagedType.Interface)] TSGraph graph, [In] bool selectedOnly = true, [In] bool deep = true, [In] bool withLayout = false, [In] bool expandFolders = true);
        
        /// <summary>
        /// Indicates wether the target graph should be fit in window after running the layout step
        /// for a graphview.
        /// </summary>
        [DispId(1610809346)]
        bool fitInWindowAfterLayout { [DispId(1610809346)] get;  [DispId(1610809346)] [param: In]set; }
        #endregion
    }

    /// <summary>
    /// The value 4176 adds the NonExtensible flag to the 4160 used on the other interfaces, so
    /// late-bound calls can reach only the members declared here. As with the other interfaces,
    /// member order fixes the vtable slots.
    /// </summary>
    [TypeLibType((System.Int16)4176)]
    [Guid("4D16D000-67F3-42C4-80CB-A4B296E2D709")]
    [ComImport()]
    public interface TSFactory : TSObject
    {
        #region [TSFactory Interface Methods]
        
        /// <summary>
        /// The TSObject members are repeated here too. The default view properties that follow are
        /// ordered get/set pairs, each taking two slots.
        /// </summary>
        [DispId(1610743808)]
        int ID { [DispId(1610743808)] get; }
        /// <summary>
        /// Every property typed as an interface is marshalled as an interface pointer in both
        /// directions, so the object assigned must implement the matching COM interface.
        /// </summary>
        [DispId(1610809344)]
        TSEdgeView defaultEdgeView { [DispId(1610809344)] [return: MarshalAs(UnmanagedType.Interface)]get;  [DispId(1610809344)] [param: In, MarshalAs(UnmanagedType.Interface)]set; }
        [DispId(1610809346)]
        TSNodeView defaultExpandedNodeView { [DispId(1610809346)] [return: MarshalAs(UnmanagedType.Interface)]get;  [DispId(1610809346)] [param: In, MarshalAs(UnmanagedType.Interface)]set; }
        [DispId(1610809348)]
        TSGraphView defaultGraphView { [DispId(1610809348)] [return: MarshalAs(UnmanagedType.Interface)]get;  [DispId(1610809348)] [param: In, MarshalAs(UnmanagedType.Interface)]set; }
        [DispId(1610809350)]
        TSLabelView defaultLabelView { [DispId(1610809350)] [return: MarshalAs(UnmanagedType.Interface)]get;  [DispId(1610809350)] [param: In, MarshalAs(UnmanagedType.Interface)]set; }
        [DispId(1610809352)]
        TSNodeView defaultNodeView { [DispId(1610809352)] [return: MarshalAs(UnmanagedType.Interface)]get;  [DispId(1610809352)] [param: In, MarshalAs(UnmanagedType.Interface)]set; }
        [DispId(1610809354)]
        TSConnectorView defaultConnectorView { [DispId(1610809354)] [return: MarshalAs(UnmanagedType.Interface)]get;  [DispId(1610809354)] [param: In, MarshalAs(UnmanagedType.Interface)]set; }
        
        /// <summary>
        /// Creates &amp; returns a new <see cref="SoldeTro.TSGraphView"/>, which is created with a given viewDescription.
        /// </summary>
        [DispId(1610809356)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraphView newGraphView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        /// <summary>
        /// Creates &amp; returns a new <see cref="SoldeTro.TSNodeView"/>, which is created with a given viewDescription.
        /// </summary>
        [DispId(1610809357)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSNodeView newNodeView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        /// <summary>
        /// Creates &amp; returns a new <see cref="SoldeTro.TSEdgeView"/>, which is created with a given viewDescription.
        /// </summary>
        [DispId(1610809358)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSEdgeView newEdgeView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        /// <summary>
        /// Creates &amp; returns a <see cref="SoldeTro.TSLabelView"/>, which is created with a given viewDescription.
        /// </summary>
        [DispId(1610809359)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSLabelView newLabelView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        /// <summary>
        /// Creates &amp; returns a <see cref="SoldeTro.TSConnectorView"/>, which is created with a given viewDescription.
        /// </summary>
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSConnectorView newConnectorView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        /// <summary>
        /// Creates &amp; returns a <see cref="SoldeTro.TSTool"/>, which is created with a given toolDescription.
        /// </summary>
        [DispId(1610809361)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSTool newTool([In, MarshalAs(UnmanagedType.BStr)] string toolDescription);
        /// <summary>
        /// Creates &amp; returns a <see cref="SoldeTro.TSCommand"/>, which is created with a given commandDescription.
        /// </summary>
        [DispId(1610809362)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSCommand newCommand([In, MarshalAs(UnmanagedType.BStr)] string commandDescription);
        /// <summary>
        /// Creates &amp; returns a new <see cref="SoldeTro.TSPoint"/>.
        /// </summary>
        /// <param name="x">
        /// is the x of the point.
        /// </param>
        /// <param name="y">
        /// is the y of the point.
        /// </param>
        [DispId(1610809363)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint newPoint([In] int x = 0, [In] int y = 0);
        /// <summary>
        /// Creates a new <see cref="SoldeTro.TSRect"/>. 
        /// </summary>
        /// <param name="left">
        /// The left coordinate of the new rectangle.
        /// </param>
        /// <param name="top">
        /// The top of the new rectangle.
        /// </param>
        /// <param name="right">
        /// The right coordinate of the new rectangle.
        /// </param>
        /// <param name="bottom">
        /// The bottom of the new rectangle.
        /// </param>
        /// <returns>
        /// A new <see cref="SoldeTro.TSRect"/>. 
        /// </returns>
        [DispId(1610809364)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect newRect([In] int left = 0, [In] int top = 0, [In] int right = 0, [In] int bottom = 0);
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSNode"/> objects.
        /// </summary>
        [DispId(1610809365)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newNodeList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSEdge"/> objects.
        /// </summary>
        [DispId(1610809366)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newEdgeList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSGraph"/> objects.
        /// </summary>
        [DispId(1610809367)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newGraphList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSNodeLabel"/> objects.
        /// </summary>
        [DispId(1610809368)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newNodeLabelList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSEdgeLabel"/> objects.
        /// </summary>
        [DispId(1610809369)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newEdgeLabelList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSGraphLabel"/> objects.
        /// </summary>
        [DispId(1610809370)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newGraphLabelList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// which will contain only <see cref="SoldeTro.TSPoint"/> objects.
        /// </summary>
        [DispId(1610809371)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newPointList();
        /// <summary>
        /// Creates &amp; returns an empty <see cref="SoldeTro.TSDList"/>,
        /// whose contained objects must be specified by the user themselves.
        /// </summary>
        [DispId(1610809372)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newList();
        
        /// <summary>
        /// The result is marshalled as IDispatch and typed as object, so callers reach its members
        /// late-bound or by casting to an interface it implements.
        /// </summary>
        [DispId(1610809373)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object loadExtensionFactory([In, MarshalAs(UnmanagedType.BStr)] string description);
        #endregion
    }

    /// <summary>
    /// The value 1 is not assigned, so a raw code of 1 maps to no name, and Enum.IsDefined returns
    /// false for it.
    /// </summary>
    [Guid("1026BC7C-FEAD-42FE-9730-429358E125EC")]
    public enum TSFileCode
    {
        TS_FILE_OK = 0,
        /// <summary>
        /// The open failure is 2, not 1, so do not treat the codes as contiguous.
        /// </summary>
        TS_FILE_COULD_NOT_OPEN = 2,
        TS_FILE_COULD_NOT_CLOSE = 3,
        TS_FILE_ERROR_READING_STREAM = 4,
        TS_FILE_ERROR_WRITING_STREAM = 5,
        TS_FILE_NULL_INPUT = 6,
        TS_FILE_NULL_OUTPUT = 7,
        TS_FILE_NO_LICENSE = 8,
    }
    #endregion
}
