/*
 * Declares the managed view of a dual COM interface for a graph editor component, so .NET code can
 * call it through its vtable or late-bound through IDispatch using the DispId on each member. No
 * member has a managed body: the runtime obtains the native interface by its GUID and forwards
 * each accessor and method to the COM object. Each accessor and method maps to a vtable slot in
 * the order it is declared, so that order must match the component's interface. Arguments and
 * results cross the boundary as COM interface pointers, BSTR strings, VARIANTs, VARIANT_BOOLs,
 * integers, doubles and enum values.
 */
namespace SoldeTro
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// ComImport with this Guid makes the runtime get the interface by QueryInterface for that IID
	/// instead of implementing it. FDual together with FDispatchable mark it as callable both
	/// through the vtable and through IDispatch. DefaultMember names hWnd, whose DispId 0 is the
	/// COM default-value id, so late-bound code that reads the object itself gets that handle.
	/// </summary>
	[ComImport, Guid("7AAF9186-2687-4493-A7A8-4284E7B48BE3"), DefaultMember("hWnd"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TSGraphEditor
	{
		/// <summary>
		/// Each accessor takes its own vtable slot, getter before setter, in the order written.
		/// Inserting, removing or reordering members shifts every later slot, and calls then land
		/// on the wrong native function. A property's getter and setter share one DispId, and the
		/// ids are not contiguous, so keep each id exactly as declared.
		/// </summary>
		[DispId(0x60020000)]
		TSGraphDisplay graphDisplay
		{
			// InternalCall marks an accessor with no managed body. An interface-marshalled return
			// arrives as a runtime callable wrapper around the native pointer, or as null when the
			// component returns a null pointer.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020000)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Read/write, unlike selectedGraph below. The setter passes the wrapper's interface
		/// pointer in only.
		/// </summary>
		[DispId(0x60020001)]
		TSGraph mainDisplayGraph
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020001)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020001)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Get only, with no setter slot declared, so assigning it from C# does not compile.
		/// </summary>
		[DispId(0x60020003)]
		TSGraph selectedGraph
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020003)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x60020004)]
		TSToolManager toolManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020004)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020004)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x60020006)]
		TSRangeModel rangeModel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020006)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x60020007)]
		TSTransform transform
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020007)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x60020008)]
		TSDisplayPreferences displayPreferences
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020008)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020008)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Write-only: only a setter is declared, so the current value cannot be read back through
		/// this type. disableMouseMoveEvents, externalObjectInspector and externalOverviewWindow
		/// are the same. A bool with no MarshalAs is marshalled as a COM VARIANT_BOOL on this
		/// interface.
		/// </summary>
		[DispId(0x6002000a)]
		bool updateImmediatelyOnScroll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002000a)]
			[param: In]
			set;
		}

		/// <summary>
		/// Optional parameter defaults are compiled into each caller's call site, so changing one
		/// here only affects callers rebuilt against it. The file name goes out as a BSTR, and the
		/// outcome comes back as a TSSaveImageErrorCode value. A failing HRESULT from the call is
		/// still raised as an exception by the interop layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002000b)]
		TSSaveImageErrorCode saveAsBMP([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.Interface)] TSRect logicalGraphRect, [In] int imageWidth = 0, [In] int imageHeight = 0, [In] bool selectedObjectsOnly = false, [In] short biBits = 0, [In] short biCompression = 0);

		/// <summary>
		/// Same leading arguments as saveAsBMP through selectedObjectsOnly, then a short quality
		/// percentage that defaults to 100.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002000c)]
		TSSaveImageErrorCode saveAsJPG([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.Interface)] TSRect logicalGraphRect, [In] int imageWidth = 0, [In] int imageHeight = 0, [In] bool selectedObjectsOnly = false, [In] short qualityPercent = 100);

		/// <summary>
		/// Unlike the other save calls, this returns a BSTR string instead of an error code. The
		/// image, map and area attribute strings and addHTTP are passed through as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002000d)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string saveAsJPGWithHTML([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.Interface)] TSRect logicalGraphRect, [In] int imageWidth = 0, [In] int imageHeight = 0, [In] bool selectedObjectsOnly = false, [In] short qualityPercent = 100, [In, MarshalAs(UnmanagedType.BStr)] string imageAttributes = "border=0", [In, MarshalAs(UnmanagedType.BStr)] string mapAttributes = "", [In, MarshalAs(UnmanagedType.BStr)] string areaAttributes = "target=_blank", [In] bool addHTTP = true);

		/// <summary>
		/// Adds a transparent flag, defaulting to true, and a description string after the shared
		/// save arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002000e)]
		TSSaveImageErrorCode saveAsEMF([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.Interface)] TSRect logicalGraphRect, [In] int imageWidth = 0, [In] int imageHeight = 0, [In] bool selectedObjectsOnly = false, [In] bool transparent = true, [In, MarshalAs(UnmanagedType.BStr)] string emfDescription = "");

		/// <summary>
		/// Returns a bool instead of an error code. selectedObjectsOnly defaults to true here,
		/// whereas the save calls default it to false, so the same short call passes different
		/// flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002000f)]
		bool copyToClipboard([In, MarshalAs(UnmanagedType.Interface)] TSRect logicalGraphRect, [In] int imageWidth = 0, [In] int imageHeight = 0, [In] bool selectedObjectsOnly = true, [In] bool enhancedMetafile = false, [In] bool transparent = true);

		/// <summary>
		/// Takes a rectangle and a graph, both as interface pointers, and returns the wrapped list
		/// the component builds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020010)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSDList buildListTouchingRect([In, MarshalAs(UnmanagedType.Interface)] TSRect rect, [In, MarshalAs(UnmanagedType.Interface)] TSGraph graph);

		/// <summary>
		/// The point lookups share one shape: integer x and y, a starting graph, and deep
		/// defaulting to false. graphAtPoint takes only the coordinates. Each result is a wrapper,
		/// or null when the component returns no object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020011)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSEdge edgeAtPoint([In] int x, [In] int y, [In, MarshalAs(UnmanagedType.Interface)] TSGraph startGraph, [In] bool deep = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020012)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSGraph graphAtPoint([In] int x, [In] int y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020013)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSGraphObject graphObjectAtPoint([In] int x, [In] int y, [In, MarshalAs(UnmanagedType.Interface)] TSGraph startGraph, [In] bool deep = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020014)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSLabel labelAtPoint([In] int x, [In] int y, [In, MarshalAs(UnmanagedType.Interface)] TSGraph startGraph, [In] bool deep = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020015)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSNode nodeAtPoint([In] int x, [In] int y, [In, MarshalAs(UnmanagedType.Interface)] TSGraph startGraph, [In] bool deep = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020016)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSConnector connectorAtPoint([In] int x, [In] int y, [In, MarshalAs(UnmanagedType.Interface)] TSGraph startGraph, [In] bool deep = false);

		/// <summary>
		/// The three invalidate calls differ only in scope: the whole view, a device rectangle, or
		/// a logical rectangle. Each passes immediateUpdate, defaulting to false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020017)]
		void invalidate([In] bool immediateUpdate = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020018)]
		void invalidateDeviceRect([In, MarshalAs(UnmanagedType.Interface)] TSRect rect, [In] bool immediateUpdate = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020019)]
		void invalidateLogicalRect([In, MarshalAs(UnmanagedType.Interface)] TSRect logicalRect, [In] bool immediateUpdate = false);

		/// <summary>
		/// Takes no arguments and returns a TSPoint interface. logicalPoint below has the same
		/// shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002001a)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSPoint devicePoint();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002001b)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSPoint logicalPoint();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002001c)]
		void centerPageAt([In] double x, [In] double y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002001d)]
		void fitInWindow();

		/// <summary>
		/// x and y are [In, Out] by-ref doubles. The caller's variables are sent in and overwritten
		/// with the values the component writes, and C# requires both to be assigned before the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002001e)]
		void getPageCenter([In, Out] ref double x, [In, Out] ref double y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002001f)]
		void scrollBy([In] double dx, [In] double dy);

		/// <summary>
		/// fitRangeToGraph defaults to true, so a bare call passes true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020020)]
		void updateScrollRanges([In] bool fitRangeToGraph = true);

		/// <summary>
		/// Reading and setting the zoom are separate methods, not a property pair, each with its
		/// own DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020021)]
		double zoomLevel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020022)]
		void zoom([In] double zoomLevel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020023)]
		void zoomToRect([In, MarshalAs(UnmanagedType.Interface)] TSRect rect);

		[DispId(0x60020024)]
		bool disableMouseMoveEvents
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020024)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020025)]
		void blinkSelectedObjects();

		/// <summary>
		/// Read/write interface property, marshalled like the other object-valued properties.
		/// </summary>
		[DispId(0x60020026)]
		TSGraphManager graphManager
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020026)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020026)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020028)]
		void sendMouseEvent([In] TSMouseEventType eventType);

		/// <summary>
		/// Colors travel as plain ints. makeOpaque and makeTransparent take the color by [In, Out]
		/// ref and change the caller's variable in place instead of returning a value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020029)]
		bool isTransparent([In] int color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002002a)]
		void makeOpaque([In, Out] ref int color);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002002b)]
		void makeTransparent([In, Out] ref int color);

		/// <summary>
		/// Both scroll-bar calls default to TS_SCROLLBAR_BOTH, and enabling defaults to true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002002c)]
		void enableScrollBars([In] TSScrollBarType scrollBarType = TSScrollBarType.TS_SCROLLBAR_BOTH, [In] bool bEnable = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002002d)]
		bool isScrollBarEnabled([In] TSScrollBarType scrollBarType = TSScrollBarType.TS_SCROLLBAR_BOTH);

		/// <summary>
		/// A bare printGraph() call passes an empty title and true for both dialog flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002002e)]
		void printGraph([In, MarshalAs(UnmanagedType.BStr)] string documentTitle = "", [In] bool showPrintDialog = true, [In] bool showProgressDialog = true);

		/// <summary>
		/// windowTitle has no default, so it must always be supplied, unlike documentTitle.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002002f)]
		void printPreview([In, MarshalAs(UnmanagedType.BStr)] string windowTitle, [In, MarshalAs(UnmanagedType.BStr)] string documentTitle = "", [In] bool canMoveParent = true);

		[DispId(0x60020030)]
		TSObjectFactory factory
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020030)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020030)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// DispId 0 makes this the default value named by DefaultMember. The OLE_HANDLE alias is
		/// carried as an int.
		/// </summary>
		[ComAliasName("stdole.OLE_HANDLE"), DispId(0)]
		int hWnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: ComAliasName("stdole.OLE_HANDLE")]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020033)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getAppName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020034)]
		void setAppName([In, MarshalAs(UnmanagedType.BStr)] string appName);

		/// <summary>
		/// MarshalAs Struct makes the getter return a VARIANT, which the runtime converts to a
		/// managed object according to the VARIANT's type.
		/// </summary>
		[DispId(0x60020035)]
		object nothingVariant
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020035)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// Takes a single bool, marshalled as VARIANT_BOOL like the other bool parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020036)]
		void setRedraw([In] bool redraw);

		/// <summary>
		/// Write-only OLE_HANDLE carried as an int. No getter is declared.
		/// </summary>
		[ComAliasName("stdole.OLE_HANDLE"), DispId(0x60020037)]
		int externalObjectInspector
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020037)]
			[param: In, ComAliasName("stdole.OLE_HANDLE")]
			set;
		}

		[ComAliasName("stdole.OLE_HANDLE"), DispId(0x60020038)]
		int externalOverviewWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020038)]
			[param: In, ComAliasName("stdole.OLE_HANDLE")]
			set;
		}

		/// <summary>
		/// This and the following dialog, inspector and overview properties are read/write
		/// interface properties. Each setter hands the component an interface pointer.
		/// </summary>
		[DispId(0x60020039)]
		TSLayoutPropertiesDialog layoutPropertiesDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020039)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020039)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x6002003b)]
		TSObjectInspector objectInspector
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002003b)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002003b)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x6002003d)]
		TSLayoutConstraintsDialog layoutConstraintsDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002003d)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002003d)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x6002003f)]
		TSOverviewWindow overviewWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002003f)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002003f)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x60020041)]
		TSDisplayPreferencesDialog displayPreferencesDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020041)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020041)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// The help file name defaults are BSTR strings sent to the component as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020043)]
		void loadPrintSetupDialog([In] bool showHelpButton = true, [In] bool showContextHelpButton = true, [In, MarshalAs(UnmanagedType.BStr)] string helpFileName = "tsedialog.chm", [In, MarshalAs(UnmanagedType.BStr)] string contextHelpFileName = "tsedialog.hlp");

		/// <summary>
		/// Every setting is optional. To override a late one from C#, use a named argument, since
		/// positional calls must supply every earlier argument. defaultCaptionLogFont is a
		/// stdole.StdFont interface that defaults to null, which reaches the component as a null
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020044)]
		void loadPrintSetupDialogWithDefaults([In] bool showHelpButton = true, [In] bool showContextHelpButton = true, [In, MarshalAs(UnmanagedType.BStr)] string helpFileName = "tsedialog.chm", [In, MarshalAs(UnmanagedType.BStr)] string contextHelpFileName = "tsedialog.hlp", [In] TSPrintArea defaultPrintArea = TSPrintArea.TS_PRINT_ENTIRE_GRAPH, [In] TSPrintScaleBy defaultScaleBy = TSPrintScaleBy.TS_SCALE_BY_PAGES, [In] int defaultNumberOfPageColumns = 1, [In] int defaultNumberOfPageRows = 1, [In] bool defaultPrintCaption = true, [In, MarshalAs(UnmanagedType.BStr)] string defaultCaption = "Untitled", [In] int defaultCaptionColor = 0, [In, MarshalAs(UnmanagedType.Interface)] stdole.StdFont defaultCaptionLogFont = null, [In] TSPrintCaptionPosition defaultCaptionPosition = TSPrintCaptionPosition.TS_CAPTION_POSITION_BOTTOMRIGHT, [In] bool defaultPrintBorder = true, [In] double defaultMarginSize = 0.5, [In] double defaultBorderWidth = 1.0, [In] int defaultBorderColor = 0, [In] bool defaultPrintCropMarks = true, [In] bool defaultPrintPageNumbers = true, [In] bool defaultPrintBackground = false, [In] bool defaultPrintGrid = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020045)]
		void loadSystemPrintDialog();

		/// <summary>
		/// Returns the chosen name as a BSTR. The runtime copies it into a managed string and frees
		/// the native one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020046)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string loadSaveAsImageDialog([In, MarshalAs(UnmanagedType.BStr)] string initialFilename = "", [In] bool showHelpButton = true, [In] bool showContextHelpButton = true, [In, MarshalAs(UnmanagedType.BStr)] string helpFileName = "tsedialog.chm", [In, MarshalAs(UnmanagedType.BStr)] string contextHelpFileName = "tsedialog.hlp");

		/// <summary>
		/// buffer is a BSTR passed [In, Out] by ref: the caller's text goes in and is replaced by
		/// what the component writes back, separately from the bool result. min and max default to
		/// -999999.0 and 999999.0 whatever the dialogType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020047)]
		bool loadInputDialog([In, MarshalAs(UnmanagedType.BStr)] string caption, [In, MarshalAs(UnmanagedType.BStr)] string prompt, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string buffer, [In] TSInputDialogType dialogType, [In] double min = -999999.0, [In] double max = 999999.0);

		/// <summary>
		/// -552 is the standard DISPID_ABOUTBOX id, so containers that invoke an About box by that
		/// id reach this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

		/// <summary>
		/// key and modKeys are [In, Out] refs filled in for the given action. The two setters below
		/// take them by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020049)]
		void getQuickKey([In] TSQuickKeyAction action, [In, Out] ref int key, [In, Out] ref TSModKey modKeys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002004a)]
		void setQuickKey([In] TSQuickKeyAction action, [In] int key, [In] TSModKey modKeys);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002004b)]
		void setAlternateQuickKey([In] TSQuickKeyAction action, [In] int key, [In] TSModKey modKeys);

		/// <summary>
		/// Get-only OLE_HANDLE carried as an int.
		/// </summary>
		[ComAliasName("stdole.OLE_HANDLE"), DispId(0x6002004c)]
		int toolTipControl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002004c)]
			[return: ComAliasName("stdole.OLE_HANDLE")]
			get;
		}

		/// <summary>
		/// Tooltip settings are get/set method pairs, not properties, each with its own DispId.
		/// Margins are read back as one TSRect but set as four ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002004d)]
		int getToolTipInitialDelayTime();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002004e)]
		void setToolTipInitialDelayTime([In] int milliseconds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002004f)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSRect getToolTipMargins();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020050)]
		void setToolTipMargins([In] int left, [In] int top, [In] int right, [In] int bottom);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020051)]
		int getToolTipMaxWidth();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020052)]
		void setToolTipMaxWidth([In] int maxWidth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020053)]
		int getToolTipBkColor();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020054)]
		void setToolTipBkColor([In] int backgroundColor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020055)]
		int getToolTipTextColor();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020056)]
		void setToolTipTextColor([In] int textColor);

		/// <summary>
		/// Read/write bool marshalled as VARIANT_BOOL, like catchAllKeys and
		/// enableKeyEventsDuringDrag.
		/// </summary>
		[DispId(0x60020057)]
		bool disableWarningOnDelete
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020057)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020057)]
			[param: In]
			set;
		}

		[DispId(0x60020059)]
		TSCutCopyPasteControl cutCopyPasteControl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020059)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020059)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Takes no arguments and acts on whatever the component currently has selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002005b)]
		void deleteSelected();

		[DispId(0x6002005c)]
		bool catchAllKeys
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002005c)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002005c)]
			[param: In]
			set;
		}

		/// <summary>
		/// A separate read/write graph property with its own DispId, distinct from
		/// mainDisplayGraph.
		/// </summary>
		[DispId(0x6002005e)]
		TSGraph graph
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002005e)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x6002005e)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Both the object and the logical point are passed in as interface pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020060)]
		void inPlaceTextEdit([In, MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject, [In, MarshalAs(UnmanagedType.Interface)] TSPoint logicalPoint);

		[DispId(0x60020061)]
		bool enableKeyEventsDuringDrag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020061)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020061)]
			[param: In]
			set;
		}

		/// <summary>
		/// checkLicense takes an enum feature and returns a bool. addLicense sends a key string as
		/// a BSTR, and clearLicenses takes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020063)]
		bool checkLicense([In] TSLicenseFeature featureName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020064)]
		void addLicense([In, MarshalAs(UnmanagedType.BStr)] string keyString);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020065)]
		void clearLicenses();

		/// <summary>
		/// Read/write BSTR property. The getter's native string is copied into a managed string and
		/// freed by the runtime.
		/// </summary>
		[DispId(0x60020066)]
		string licenseErrorText
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020066)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020066)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The four info getters each return a BSTR, which is converted to a managed string the
		/// same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020068)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getVersionString();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x60020069)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getBuildString();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002006a)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getTierString();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6002006b)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getTrackString();
	}
}
