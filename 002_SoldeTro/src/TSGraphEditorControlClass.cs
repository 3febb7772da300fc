namespace SoldeTro
{
    /// <summary>
    /// Runtime-callable wrapper for the COM editor control. ComImport makes the runtime create the
    /// COM object for this Guid, and no member here has a managed body. Each extern InternalCall
    /// method is forwarded through COM interop to the dispatch member named by its DispId. The
    /// DispId values must stay in step with the control's type library, because a wrong id calls a
    /// different member or fails at run time. ClassInterface 0 stops the runtime from generating a
    /// class interface, so callers reach the members through the implemented interfaces. The
    /// ComSourceInterfaces string is a null-separated list of event interface names ended by a
    /// double null; the event interface name and both trailing nulls are needed for event sinking
    /// through _DTSGraphEditorEvents_Event to find the source interface. DefaultMember makes hWnd
    /// the member used when a language asks for the default member.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("8DF6D351-3964-4C3A-BCCA-FE70BD243D93"), System.Reflection.DefaultMember("hWnd"), System.Runtime.InteropServices.ComSourceInterfaces("SoldeTro._DTSGraphEditorEvents\0\0"), System.Runtime.InteropServices.TypeLibType((short)34), System.Runtime.InteropServices.ClassInterface((short)0)]
    public class TSGraphEditorControlClass : TSGraphEditor, TSGraphEditorControl, _DTSGraphEditorEvents_Event
    {
        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020064)]
        public virtual extern void addLicense([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string keyString);
        /// <summary>
        /// -552 is the standard OLE dispatch id for an About box, so containers that look up that
        /// id find this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(-552)]
        public virtual extern void AboutBox();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020025)]
        public virtual extern void blinkSelectedObjects();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002001C)]
        public virtual extern void centerPageAt([System.Runtime.InteropServices.In] double x, [System.Runtime.InteropServices.In] double y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020063)]
        public virtual extern bool checkLicense([System.Runtime.InteropServices.In] SoldeTro.TSLicenseFeature featureName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020065)]
        public virtual extern void clearLicenses();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000F)]
        public virtual extern bool copyToClipboard([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect logicalGraphRect, [System.Runtime.InteropServices.In] int imageWidth = 0, [System.Runtime.InteropServices.In] int imageHeight = 0, [System.Runtime.InteropServices.In] bool selectedObjectsOnly = true, [System.Runtime.InteropServices.In] bool enhancedMetafile = false, [System.Runtime.InteropServices.In] bool transparent = true);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020016)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSConnector connectorAtPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph startGraph, [System.Runtime.InteropServices.In] bool deep = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002005B)]
        public virtual extern void deleteSelected();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020010)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSDList buildListTouchingRect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect rect, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph graph);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020011)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSEdge edgeAtPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph startGraph, [System.Runtime.InteropServices.In] bool deep = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002002C)]
        public virtual extern void enableScrollBars([System.Runtime.InteropServices.In] SoldeTro.TSScrollBarType scrollBarType = SoldeTro.TSScrollBarType.TS_SCROLLBAR_BOTH, [System.Runtime.InteropServices.In] bool bEnable = true);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000B)]
        public virtual extern SoldeTro.TSSaveImageErrorCode saveAsBMP([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect logicalGraphRect, [System.Runtime.InteropServices.In] int imageWidth = 0, [System.Runtime.InteropServices.In] int imageHeight = 0, [System.Runtime.InteropServices.In] bool selectedObjectsOnly = false, [System.Runtime.InteropServices.In] short biBits = 0, [System.Runtime.InteropServices.In] short biCompression = 0);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002001A)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSPoint devicePoint();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020012)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSGraph graphAtPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020013)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSGraphObject graphObjectAtPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph startGraph, [System.Runtime.InteropServices.In] bool deep = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002001D)]
        public virtual extern void fitInWindow();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020060)]
        public virtual extern void inPlaceTextEdit([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraphObject graphObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSPoint logicalPoint);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020017)]
        public virtual extern void invalidate([System.Runtime.InteropServices.In] bool immediateUpdate = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020018)]
        public virtual extern void invalidateDeviceRect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect rect, [System.Runtime.InteropServices.In] bool immediateUpdate = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020019)]
        public virtual extern void invalidateLogicalRect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect logicalRect, [System.Runtime.InteropServices.In] bool immediateUpdate = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002002D)]
        public virtual extern bool isScrollBarEnabled([System.Runtime.InteropServices.In] SoldeTro.TSScrollBarType scrollBarType = SoldeTro.TSScrollBarType.TS_SCROLLBAR_BOTH);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020029)]
        public virtual extern bool isTransparent([System.Runtime.InteropServices.In] int color);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020014)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSLabel labelAtPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph startGraph, [System.Runtime.InteropServices.In] bool deep = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020047)]
        public virtual extern bool loadInputDialog([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string caption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string prompt, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string buffer, [System.Runtime.InteropServices.In] SoldeTro.TSInputDialogType dialogType, [System.Runtime.InteropServices.In] double min = -999999.0, [System.Runtime.InteropServices.In] double max = 999999.0);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020043)]
        public virtual extern void loadPrintSetupDialog([System.Runtime.InteropServices.In] bool showHelpButton = true, [System.Runtime.InteropServices.In] bool showContextHelpButton = true, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string helpFileName = "tsedialog.chm", [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string contextHelpFileName = "tsedialog.hlp");
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020044)]
        public virtual extern void loadPrintSetupDialogWithDefaults([System.Runtime.InteropServices.In] bool showHelpButton = true, [System.Runtime.InteropServices.In] bool showContextHelpButton = true, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string helpFileName = "tsedialog.chm", [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string contextHelpFileName = "tsedialog.hlp", [System.Runtime.InteropServices.In] SoldeTro.TSPrintArea defaultPrintArea = SoldeTro.TSPrintArea.TS_PRINT_ENTIRE_GRAPH, [System.Runtime.InteropServices.In] SoldeTro.TSPrintScaleBy defaultScaleBy = SoldeTro.TSPrintScaleBy.TS_SCALE_BY_PAGES, [System.Runtime.InteropServices.In] int defaultNumberOfPageColumns = 1, [System.Runtime.InteropServices.In] int defaultNumberOfPageRows = 1, [System.Runtime.InteropServices.In] bool defaultPrintCaption = true, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string defaultCaption = "Untitled", [System.Runtime.InteropServices.In] int defaultCaptionColor = 0, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] stdole.StdFont defaultCaptionLogFont = null, [System.Runtime.InteropServices.In] SoldeTro.TSPrintCaptionPosition defaultCaptionPosition = SoldeTro.TSPrintCaptionPosition.TS_CAPTION_POSITION_BOTTOMRIGHT, [System.Runtime.InteropServices.In] bool defaultPrintBorder = true, [System.Runtime.InteropServices.In] double defaultMarginSize = 0.5, [System.Runtime.InteropServices.In] double defaultBorderWidth = 1.0, [System.Runtime.InteropServices.In] int defaultBorderColor = 0, [System.Runtime.InteropServices.In] bool defaultPrintCropMarks = true, [System.Runtime.InteropServices.In] bool defaultPrintPageNumbers = true, [System.Runtime.InteropServices.In] bool defaultPrintBackground = false, [System.Runtime.InteropServices.In] bool defaultPrintGrid = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020046)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string loadSaveAsImageDialog([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string initialFilename = "", [System.Runtime.InteropServices.In] bool showHelpButton = true, [System.Runtime.InteropServices.In] bool showContextHelpButton = true, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string helpFileName = "tsedialog.chm", [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string contextHelpFileName = "tsedialog.hlp");
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020045)]
        public virtual extern void loadSystemPrintDialog();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002002A)]
        public virtual extern void makeOpaque([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int color);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002002B)]
        public virtual extern void makeTransparent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int color);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020015)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSNode nodeAtPoint([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph startGraph, [System.Runtime.InteropServices.In] bool deep = false);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020033)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getAppName();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020069)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getBuildString();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002001E)]
        public virtual extern void getPageCenter([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double x, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double y);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020049)]
        public virtual extern void getQuickKey([System.Runtime.InteropServices.In] SoldeTro.TSQuickKeyAction action, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref int key, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref SoldeTro.TSModKey modKeys);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002004D)]
        public virtual extern int getToolTipInitialDelayTime();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002004F)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSRect getToolTipMargins();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020051)]
        public virtual extern int getToolTipMaxWidth();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020053)]
        public virtual extern int getToolTipBkColor();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020055)]
        public virtual extern int getToolTipTextColor();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020068)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getVersionString();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002006A)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getTierString();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002006B)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getTrackString();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002001B)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern TSPoint logicalPoint();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002002E)]
        public virtual extern void printGraph([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string documentTitle = "", [System.Runtime.InteropServices.In] bool showPrintDialog = true, [System.Runtime.InteropServices.In] bool showProgressDialog = true);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002002F)]
        public virtual extern void printPreview([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string windowTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string documentTitle = "", [System.Runtime.InteropServices.In] bool canMoveParent = true);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002001F)]
        public virtual extern void scrollBy([System.Runtime.InteropServices.In] double dx, [System.Runtime.InteropServices.In] double dy);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000D)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string saveAsJPGWithHTML([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect logicalGraphRect, [System.Runtime.InteropServices.In] int imageWidth = 0, [System.Runtime.InteropServices.In] int imageHeight = 0, [System.Runtime.InteropServices.In] bool selectedObjectsOnly = false, [System.Runtime.InteropServices.In] short qualityPercent = 100, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string imageAttributes = "border=0", [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string mapAttributes = "", [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string areaAttributes = "target=_blank", [System.Runtime.InteropServices.In] bool addHTTP = true);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000C)]
        public virtual extern SoldeTro.TSSaveImageErrorCode saveAsJPG([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect logicalGraphRect, [System.Runtime.InteropServices.In] int imageWidth = 0, [System.Runtime.InteropServices.In] int imageHeight = 0, [System.Runtime.InteropServices.In] bool selectedObjectsOnly = false, [System.Runtime.InteropServices.In] short qualityPercent = 100);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000E)]
        public virtual extern SoldeTro.TSSaveImageErrorCode saveAsEMF([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect logicalGraphRect, [System.Runtime.InteropServices.In] int imageWidth = 0, [System.Runtime.InteropServices.In] int imageHeight = 0, [System.Runtime.InteropServices.In] bool selectedObjectsOnly = false, [System.Runtime.InteropServices.In] bool transparent = true, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string emfDescription = "");
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020028)]
        public virtual extern void sendMouseEvent([System.Runtime.InteropServices.In] SoldeTro.TSMouseEventType eventType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002004B)]
        public virtual extern void setAlternateQuickKey([System.Runtime.InteropServices.In] SoldeTro.TSQuickKeyAction action, [System.Runtime.InteropServices.In] int key, [System.Runtime.InteropServices.In] SoldeTro.TSModKey modKeys);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020034)]
        public virtual extern void setAppName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string appName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002004A)]
        public virtual extern void setQuickKey([System.Runtime.InteropServices.In] SoldeTro.TSQuickKeyAction action, [System.Runtime.InteropServices.In] int key, [System.Runtime.InteropServices.In] SoldeTro.TSModKey modKeys);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020036)]
        public virtual extern void setRedraw([System.Runtime.InteropServices.In] bool redraw);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020054)]
        public virtual extern void setToolTipBkColor([System.Runtime.InteropServices.In] int backgroundColor);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002004E)]
        public virtual extern void setToolTipInitialDelayTime([System.Runtime.InteropServices.In] int milliseconds);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020050)]
        public virtual extern void setToolTipMargins([System.Runtime.InteropServices.In] int left, [System.Runtime.InteropServices.In] int top, [System.Runtime.InteropServices.In] int right, [System.Runtime.InteropServices.In] int bottom);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020052)]
        public virtual extern void setToolTipMaxWidth([System.Runtime.InteropServices.In] int maxWidth);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020056)]
        public virtual extern void setToolTipTextColor([System.Runtime.InteropServices.In] int textColor);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020020)]
        public virtual extern void updateScrollRanges([System.Runtime.InteropServices.In] bool fitRangeToGraph = true);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020021)]
        public virtual extern double zoomLevel();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020022)]
        public virtual extern void zoom([System.Runtime.InteropServices.In] double zoomLevel);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020023)]
        public virtual extern void zoomToRect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSRect rect);
    }
}
