/*
 * Declares managed views of COM interfaces and enumerations from a type library, so .NET code can
 * drive label views, layout commands and layout dialogs through COM interop. The interfaces have
 * no bodies: every member is InternalCall, and the runtime forwards each call to the underlying
 * COM object. Late-bound calls find members by DispId, and vtable calls find them by declaration
 * order. The enums supply the numbers that cross that boundary, such as the page mask for the
 * properties dialog and the default style for layout initialisation.
 */
namespace SoldeTro
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;

    /// <summary>
    /// TypeLibType 4160 is TypeLibTypeFlags.FDual (0x40) plus FDispatchable (0x1000), so the
    /// interface is reachable both through IDispatch and through its vtable; ComImport with the
    /// Guid makes a cast to this interface query the COM object for that IID.
    /// </summary>
    [TypeLibType((short) 4160), Guid("C0138D7C-5266-49BA-84DF-E06A3438AF63"), ComImport]
    public interface TSLabelView : TSObjectView
    {
        /// <summary>
        /// The two members numbered from 1610743808 come before the block starting at 1610809344;
        /// since vtable slots follow declaration order, moving or inserting a member here shifts
        /// every later slot and breaks early-bound calls.
        /// </summary>
        [DispId(1610743808)]
        string className { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1610743809)]
        bool showDefaultProperties { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)] set; }
        /// <summary>
        /// DispIds step by two after each read-write property (1610809344, then 1610809346) and by
        /// one after read-only properties and methods, so keep that spacing if a member is added.
        /// </summary>
        [DispId(1610809344)]
        bool disableInPlaceEditing { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)] set; }
        /// <summary>
        /// Colours and widths cross as plain 32-bit ints with no conversion on the managed side, so
        /// the value written is the value the COM object receives.
        /// </summary>
        [DispId(1610809346)]
        int backgroundColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)] set; }
        [DispId(1610809348)]
        int borderColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809348)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809348)] set; }
        [DispId(1610809350)]
        int borderWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809350)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809350)] set; }
        [DispId(1610809352)]
        int maxWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809352)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809352)] set; }
        [DispId(1610809354)]
        int nameColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809354)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809354)] set; }
        /// <summary>
        /// Read-only here, returned as an interface pointer; a different owner can only be given
        /// through clone.
        /// </summary>
        [DispId(1610809356)]
        TSLabel ownerLabel { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809356)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The font has a getter but no setter; changing it goes through setNameFont, which also
        /// needs a TSFactory.
        /// </summary>
        [DispId(1610809357)]
        stdole.StdFont nameFont { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809357)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809358)]
        void setNameFont([MarshalAs(UnmanagedType.Interface), In] stdole.StdFont font, [MarshalAs(UnmanagedType.Interface), In] TSFactory pFactory);
        [DispId(1610809359)]
        bool resizable { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809359)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809359)] set; }
        /// <summary>
        /// The factory argument is required; ownerLabel may be omitted, in which case a null
        /// interface pointer is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809361)]
        TSLabelView clone([MarshalAs(UnmanagedType.Interface), In] TSFactory factory, [MarshalAs(UnmanagedType.Interface), In, Optional, DefaultParameterValue(null)] TSLabel ownerLabel);
        [DispId(1610809362)]
        TSNameFitMode fitToNameMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809362)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809362)] set; }
        [DispId(1610809364)]
        TSHorizontalJustification horizontalJustification { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809364)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809364)] set; }
    }
    [GuidAttribute("98B39BEE-5439-41D6-9866-A5458E91B50F")]
    public enum TSLabelSelection
    {
        /// <summary>
        /// Values run 0 to 7 and are not bit flags: TS_GRAPH_LABELS (1) OR TS_NODE_LABELS (2) gives
        /// 3, which is TS_EDGE_LABELS, so pick the combined member such as TS_GRAPH_AND_NODE_LABELS
        /// (4) instead of combining.
        /// </summary>
        TS_NO_LABELS,
        TS_GRAPH_LABELS,
        TS_NODE_LABELS,
        TS_EDGE_LABELS,
        TS_GRAPH_AND_NODE_LABELS,
        TS_GRAPH_AND_EDGE_LABELS,
        TS_NODE_AND_EDGE_LABELS,
        TS_ALL_LABELS
    }

    [TypeLibType((short) 4160), Guid("FC4B6471-7A5D-4462-92BE-E22244BEDC32"), ComImport]
    public interface TSLayoutCmd : TSCommand
    {
        /// <summary>
        /// Only the graph is required; omitted arguments become TS_UNKNOWN_LAYOUT (255), deep true,
        /// incrementalLayout false and randomLayout false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
        void init([MarshalAs(UnmanagedType.Interface), In] TSGraph graph, [In, Optional, DefaultParameterValue(TSLayoutStyle.TS_UNKNOWN_LAYOUT)] TSLayoutStyle style, [In, Optional, DefaultParameterValue(true)] bool deep, [In, Optional, DefaultParameterValue(false)] bool incrementalLayout, [In, Optional, DefaultParameterValue(false)] bool randomLayout);
        /// <summary>
        /// Read-only, so it gets a single DispId and fitInWindowAfterLayout follows directly at
        /// 1610809346.
        /// </summary>
        [DispId(1610809345)]
        bool styleChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809345)] get; }
        [DispId(1610809346)]
        bool fitInWindowAfterLayout { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)] set; }
    }

    [TypeLibType((short) 4160), Guid("90C10CB8-C51C-44B7-AFBC-E36C5113BF7D"), ComImport]
    public interface TSLayoutConstraintsDialog
    {
        /// <summary>
        /// A method taking the file name, not a property: there is no way to read the value back
        /// through this interface.
        /// </summary>
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)]
        void contextHelpFileName([MarshalAs(UnmanagedType.BStr), In] string contextHelpFileName);
        /// <summary>
        /// -515 is the standard DISPID_HWND; the OLE_HANDLE alias marshals the window handle as a
        /// 32-bit int.
        /// </summary>
        [DispId(-515), ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(-515)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall)]
        void helpFileName([MarshalAs(UnmanagedType.BStr), In] string helpFileName);
        [DispId(1610743811), MethodImpl(MethodImplOptions.InternalCall)]
        void hide();
        [DispId(1610743812), MethodImpl(MethodImplOptions.InternalCall)]
        bool isShowing();
        /// <summary>
        /// Both button flags default to true when omitted; the graph display is always required.
        /// </summary>
        [DispId(1610743813), MethodImpl(MethodImplOptions.InternalCall)]
        void show([MarshalAs(UnmanagedType.Interface), In] TSGraphDisplay graphDisplay, [In, Optional, DefaultParameterValue(true)] bool showHelpButton, [In, Optional, DefaultParameterValue(true)] bool showContextHelpButton);
        [DispId(1610743814), MethodImpl(MethodImplOptions.InternalCall)]
        void setWindowPosition([In, Optional, DefaultParameterValue(0)] int left, [In, Optional, DefaultParameterValue(0)] int top);
        /// <summary>
        /// Both arguments are in-out refs, so callers must pass initialised variables and read the
        /// position from them after the call returns.
        /// </summary>
        [DispId(1610743815), MethodImpl(MethodImplOptions.InternalCall)]
        void getWindowPosition([In, Out] ref int left, [In, Out] ref int top);
        [DispId(1610743816)]
        string windowTitle { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1610743818)]
        string windowTitleNoGraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    [TypeLibType((short) 4160), Guid("B16F16E7-23B6-43FF-A6E2-53D28312939D"), ComImport]
    public interface TSLayoutPropertiesDialog
    {
        /// <summary>
        /// Same shape as the constraints dialog, but the window position methods are named
        /// setWindowPos and getWindowPos, and modal display is added.
        /// </summary>
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)]
        void contextHelpFileName([MarshalAs(UnmanagedType.BStr), In] string contextHelpFileName);
        [DispId(-515), ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(-515)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall)]
        void helpFileName([MarshalAs(UnmanagedType.BStr), In] string helpFileName);
        /// <summary>
        /// Returns a bool from the COM call; pageFlags defaults to TS_SHOW_ALL_PAGES (0x7F), with
        /// both help buttons shown and icons hidden.
        /// </summary>
        [DispId(1610743811), MethodImpl(MethodImplOptions.InternalCall)]
        bool doModal([MarshalAs(UnmanagedType.Interface), In] TSGraphDisplay graphDisplay, [In, Optional, DefaultParameterValue(TSLayoutPropertyPages.TS_SHOW_ALL_PAGES)] TSLayoutPropertyPages pageFlags, [In, Optional, DefaultParameterValue(true)] bool showHelpButton, [In, Optional, DefaultParameterValue(true)] bool showContextHelpButton, [In, Optional, DefaultParameterValue(false)] bool showIcons);
        [DispId(1610743812), MethodImpl(MethodImplOptions.InternalCall)]
        void hide();
        [DispId(1610743813), MethodImpl(MethodImplOptions.InternalCall)]
        bool isShowing();
        /// <summary>
        /// Takes the same arguments as doModal but returns nothing.
        /// </summary>
        [DispId(1610743814), MethodImpl(MethodImplOptions.InternalCall)]
        void show([MarshalAs(UnmanagedType.Interface), In] TSGraphDisplay graphDisplay, [In, Optional, DefaultParameterValue(TSLayoutPropertyPages.TS_SHOW_ALL_PAGES)] TSLayoutPropertyPages pageFlags, [In, Optional, DefaultParameterValue(true)] bool showHelpButton, [In, Optional, DefaultParameterValue(true)] bool showContextHelpButton, [In, Optional, DefaultParameterValue(false)] bool showIcons);
        [DispId(1610743815), MethodImpl(MethodImplOptions.InternalCall)]
        void setWindowPos([In, Optional, DefaultParameterValue(0)] int left, [In, Optional, DefaultParameterValue(0)] int top);
        [DispId(1610743816), MethodImpl(MethodImplOptions.InternalCall)]
        void getWindowPos([In, Out] ref int left, [In, Out] ref int top);
        [DispId(1610743817)]
        string windowTitle { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743817)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743817)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(1610743819)]
        string windowTitleNoGraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743819)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743819)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
    [GuidAttribute("0A8367CA-4610-4295-9E1B-28E7D9CF4D5C")]
    public enum TSLayoutPropertyPages
    {
        /// <summary>
        /// Each page is its own bit, so pages combine with a bitwise OR: TS_SHOW_GENERAL_PAGE |
        /// TS_SHOW_TREE_PAGE is 1 | 0x40 = 0x41.
        /// </summary>
        TS_SHOW_GENERAL_PAGE = 1,
        TS_SHOW_DISCONNECTED_PAGE = 2,
        TS_SHOW_CIRCULAR_PAGE = 4,
        TS_SHOW_HIERARCHICAL_PAGE = 8,
        TS_SHOW_ORTHOGONAL_PAGE = 0x10,
        TS_SHOW_SYMMETRIC_PAGE = 0x20,
        TS_SHOW_TREE_PAGE = 0x40,
        /// <summary>
        /// 0x7F is 1+2+4+8+0x10+0x20+0x40, the OR of all seven page bits; a new page bit would not
        /// be in this mask unless the value is raised.
        /// </summary>
        TS_SHOW_ALL_PAGES = 0x7F
    }

    [GuidAttribute("6B668C31-EC5D-44D2-97CF-682AE3BEEA24")]
    public enum TSLayoutStyle
    {
        /// <summary>
        /// TS_NO_LAYOUT through TS_ORTHOGONAL_LAYOUT take 0 to 5 in declaration order, so
        /// reordering them changes the numbers sent to COM.
        /// </summary>
        TS_NO_LAYOUT,
        TS_HIERARCHICAL_LAYOUT,
        TS_CIRCULAR_LAYOUT,
        TS_SYMMETRIC_LAYOUT,
        TS_TREE_LAYOUT,
        TS_ORTHOGONAL_LAYOUT,
        /// <summary>
        /// Set apart at 255 from the sequential styles; TSLayoutCmd.init uses it as the default
        /// style.
        /// </summary>
        TS_UNKNOWN_LAYOUT = 0xff
    }
    [GuidAttribute("AA4FBB87-E3D6-417D-9C47-D3C4EAC19904")]
    public enum TSLayoutQuality
    {
        /// <summary>
        /// Implicit values 0, 1 and 2, rising from draft to proof.
        /// </summary>
        TS_LAYOUT_QUALITY_DRAFT,
        TS_LAYOUT_QUALITY_MEDIUM,
        TS_LAYOUT_QUALITY_PROOF
    }
    [GuidAttribute("BC18E472-BB23-4496-9C46-1562EC3FF133")]
    public enum TSLicenseFeature
    {
        /// <summary>
        /// The 42 members take implicit values 0 to 41 in declaration order and are not flags;
        /// inserting or moving one renumbers every member after it.
        /// </summary>
        TS_LICENSE_ALL,
        TS_LICENSE_CIRCULAR_LAYOUT,
        TS_LICENSE_HIERARCHICAL_POLYLINE_LAYOUT,
        TS_LICENSE_HIERARCHICAL_ORTHOGONAL_LAYOUT,
        TS_LICENSE_ORTHOGONAL_LAYOUT,
        TS_LICENSE_SYMMETRIC_LAYOUT,
        TS_LICENSE_TREE_LAYOUT,
        TS_LICENSE_EDGE_ROUTING_LAYOUT,
        TS_LICENSE_ALL_LAYOUT,
        TS_LICENSE_GLOBAL_LAYOUT,
        TS_LICENSE_LABEL_LAYOUT,
        TS_LICENSE_INCREMENTAL_LAYOUT,
        TS_LICENSE_DRILL_DOWN,
        TS_LICENSE_NO_NODE_LIMIT,
        TS_LICENSE_CONSTRAINED_LAYOUT,
        TS_LICENSE_NESTING,
        TS_LICENSE_HIDING,
        TS_LICENSE_FOLDING,
        TS_LICENSE_SELECT_TOOL,
        TS_LICENSE_PAN_TOOL,
        TS_LICENSE_MARQUEE_ZOOM_TOOL,
        TS_LICENSE_SINGLE_PAGE_PRINT,
        TS_LICENSE_IMAGE_EXPORT,
        TS_LICENSE_INTERACTIVE_ZOOM_TOOL,
        TS_LICENSE_LINK_NAVIGATOR_TOOL,
        TS_LICENSE_OVERVIEW_WINDOW,
        TS_LICENSE_MULTI_PAGE_PRINT,
        TS_LICENSE_PRINT_PREVIEW,
        TS_LICENSE_EDIT_TOOLS,
        TS_LICENSE_PROPERTY_INSPECTOR,
        TS_LICENSE_EDIT_ADD,
        TS_LICENSE_EDIT_DELETE,
        TS_LICENSE_EDIT_MOVE,
        TS_LICENSE_EDIT_RESIZE,
        TS_LICENSE_EDIT_RENAME,
        TS_LICENSE_EDIT_CUT,
        TS_LICENSE_EDIT_COPY,
        TS_LICENSE_EDIT_PASTE,
        TS_LICENSE_EDIT_DUPLICATE,
        TS_LICENSE_EDIT_TRANSFER,
        TS_LICENSE_EDIT_RECONNECT,
        /// <summary>
        /// As the last member, TS_LICENSE_BASE has the value 41.
        /// </summary>
        TS_LICENSE_BASE
    }
}
