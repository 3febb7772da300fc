/*
 * Declares a COM-imported dual interface through which managed code drives an edge label object
 * implemented outside .NET. Through it, callers query the label's kind, read and set its position
 * and size, place it relative to its owner edge, link it to a view, and attach child or associated
 * graphs. Calls bind either through the vtable, which follows the order of the declared members,
 * or late-bound through each member's DispId. Strings cross as BSTRs and object references as COM
 * interface pointers, which the runtime wraps on return. Reordering, inserting or removing
 * members, or changing a DispId, would send calls to the wrong native entry.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SoldeTro
{
	/// <summary>
	/// Summary of TSEdgeLabel
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("e084333a-0854-4eac-a30f-6176e4bc1802")]
	public interface TSEdgeLabel : TSDEdgeLabel
	{
		[DispId(1610743808)]
		int ID { get; }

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

		[DispId(1610809354)]
		int userField
		{
			get;
			[param: In]
			set;
		}

		[DispId(1610809356)]
		TSBGraph logicalOwnerGraph
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// When inOwnCoordSystem is omitted, the compiler inserts false at each call site, so
		/// changing this default only affects callers that are recompiled; the same holds for every
		/// optional parameter in this interface.
		/// </summary>
		[DispId(1610874880)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSRect getBoundingRect([In] bool inOwnCoordSystem = false);

		[DispId(1610874881)]
		int x
		{
			get;
			[param: In]
			set;
		}

		[DispId(1610874883)]
		int y
		{
			get;
			[param: In]
			set;
		}

		[DispId(1610874885)]
		int width
		{
			get;
			[param: In]
			set;
		}

		[DispId(1610874887)]
		int height
		{
			get;
			[param: In]
			set;
		}

		/// <summary>
		/// Both offsets are [In, Out] refs: the caller's variables must be assigned before the
		/// call, and the values the native side writes are copied back into them.
		/// </summary>
		[DispId(1610874889)]
		void getOffset([In, Out] ref int offsetX, [In, Out] ref int offsetY, [In] bool inOwnCoordSystem = false);

		[DispId(1610874890)]
		void setOffset([In] int offsetX, [In] int offsetY, [In] bool inOwnCoordSystem = false);

		[DispId(1610874891)]
		void move([In] int dx, [In] int dy, [In] bool inOwnCoordSystem = false);

		[DispId(1610874892)]
		void moveTo([In] int x, [In] int y, [In] bool inOwnCoordSystem = false);

		[DispId(1610874893)]
		void resize([In] int width, [In] int height, [In] bool inOwnCoordSystem = false);

		[DispId(1610874894)]
		TSDGraph graph
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610874895)]
		string name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The setter marshals the string as a BSTR for the call, and the getter's returned
			// BSTR is converted to a managed string.
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610874897)]
		bool repositioned();

		[DispId(1610940416)]
		TSLabelRegion region
		{
			get;
			[param: In]
			set;
		}

		[DispId(1610940418)]
		TSLabelAssociation association
		{
			get;
			[param: In]
			set;
		}

		/// <summary>
		/// Declared as a 16-bit short, so assigned values must fit between -32768 and 32767.
		/// </summary>
		[DispId(1610940420)]
		short perMilDistanceFromSource
		{
			get;
			[param: In]
			set;
		}

		[DispId(1610940422)]
		TSDEdge ownerEdge
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610940423)]
		TSLabelLocation location
		{
			// FHidden hides these accessors from type library browsers, but they can still be
			// called through the vtable or IDispatch.
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In]
			set;
		}

		[DispId(1610940425)]
		TSLabelOrientation orientation
		{
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In]
			set;
		}

		/// <summary>
		/// The handled flag travels both ways: its value on entry reaches the native handler, and
		/// whatever that handler stores is copied back to the caller's variable.
		/// </summary>
		[DispId(1611005952)]
		void onLeftMouseButtonDown([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);

		[DispId(1611005953)]
		void onRightMouseButtonDown([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);

		[DispId(1611005954)]
		void onDoubleClick([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In, Out] ref bool handled);

		[DispId(1611005955)]
		void attachView([In, MarshalAs(UnmanagedType.Interface)] TSLabelView labelView, [In] bool setupFromView = true);

		[DispId(1611005956)]
		TSLabelView view
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1611005957)]
		bool selected
		{
			get;
			[param: In]
			set;
		}

		[DispId(1611005959)]
		bool visible
		{
			get;
			[param: In]
			set;
		}

		[DispId(1611005961)]
		bool intersectsPoint([In, MarshalAs(UnmanagedType.Interface)] TSPoint point, [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo);

		[DispId(1611005962)]
		bool intersectsRect([In, MarshalAs(UnmanagedType.Interface)] TSRect rect, [In, MarshalAs(UnmanagedType.Interface)] TSDrawingLayerInfo drawingLayerInfo);

		[DispId(1611005963)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSRect getViewBounds();

		[DispId(1611005964)]
		void setupFromView();

		[DispId(1611005965)]
		string toolTipText
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1611005967)]
		string url
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1611005969)]
		bool openURL([In] bool addHTTP = true);

		/// <summary>
		/// Marshaled as a bare IUnknown pointer, so any COM object can be stored; a managed object
		/// passed here is exposed through a COM callable wrapper.
		/// </summary>
		[DispId(1611005970)]
		object userObject
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(1611005972)]
		TSGraph childGraph
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Omitting style passes TS_NO_LAYOUT; the returned graph arrives as an interface pointer
		/// wrapped by the runtime.
		/// </summary>
		[DispId(1611005974)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSGraph addChildGraph([In] TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);

		[DispId(1611005975)]
		void removeChildGraph();

		[DispId(1611005976)]
		TSGraph associatedGraph
		{
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Hidden like associatedGraph above, but still reachable by code that names it directly.
		/// </summary>
		[DispId(1611005978)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSGraph addAssociatedGraph([In] TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);

		[DispId(1611005979)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void removeAssociatedGraph();
	}
}
