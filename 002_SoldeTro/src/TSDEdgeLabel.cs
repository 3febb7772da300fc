/*
 * Declares a COM-imported dual interface that lets managed code reach an edge label object
 * implemented outside the runtime. Each member is an InternalCall stub, and the runtime routes
 * every call to the COM object. Strings cross as BSTRs and returned objects as interface pointers.
 * The members cover type tests, a user slot, owner lookups, geometry in integer coordinates, and
 * placement of the label on its owning edge. Because the interface is dual and imported, calls
 * bind through its vtable in declaration order, so members must keep the order and DispIds the COM
 * side expects.
 */
namespace SoldeTro {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	// SoldeTro.TSDEdgeLabel
	[GuidAttribute("7F94069D-1CB5-4DBC-9B44-CEBC024BDF59"), ComImport]
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TSDEdgeLabel : TSLabel {
		/// <summary>
		/// The runtime does not place inherited members into an imported interface's vtable, so
		/// every member is declared here in slot order even though the interface extends TSLabel.
		/// Adding, removing or reordering entries shifts every later slot.
		/// </summary>
		[DispIdAttribute(1610743808)]
		int ID {
			// Only a getter is declared, so any assignment to ID fails to compile.
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610743808)]
			get;
		}
		/// <summary>
		/// Each type test asks the COM object what kind of element it is. The DispIds run
		/// consecutively from 1610809344 to 1610809353, one per method.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809344)]
		bool isConnector();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809345)]
		bool isEdge();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809346)]
		bool isEdgeLabel();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809347)]
		bool isGraph();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809348)]
		bool isGraphLabel();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809349)]
		bool isLabel();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809350)]
		bool isNode();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809351)]
		bool isNodeLabel();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809352)]
		bool isPathEdge();
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610809353)]
		bool isPathNode();
		/// <summary>
		/// A property's accessors share one DispId. The next id jumps by two, to 1610809356,
		/// because get and set each take a slot, while the read-only graph at 1610874894 is
		/// followed directly by 1610874895.
		/// </summary>
		[DispIdAttribute(1610809354)]
		int userField {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610809354)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610809354)]
			[param: In] set;
		}
		/// <summary>
		/// Only a getter exists, and the MarshalAs on the return value makes the runtime wrap the
		/// returned COM interface pointer as a TSBGraph.
		/// </summary>
		[DispIdAttribute(1610809356)]
		TSBGraph logicalOwnerGraph {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610809356)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;

		}
		/// <summary>
		/// When inOwnCoordSystem is omitted, the compiler passes false at the call site. The
		/// offset, move, moveTo and resize calls below use the same default.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874880)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSRect getBoundingRect([In] bool inOwnCoordSystem = false);
		[DispIdAttribute(1610874881)]
		int x {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874881)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874881)]
			[param: In] set;
		}
		[DispIdAttribute(1610874883)]
		int y {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874883)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874883)]
			[param: In] set;
		}
		[DispIdAttribute(1610874885)]
		int width {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874885)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874885)]
			[param: In] set;
		}
		[DispIdAttribute(1610874887)]
		int height {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874887)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874887)]
			[param: In] set;
		}
		/// <summary>
		/// Both values go to the COM object and are replaced by what it writes back. C# requires
		/// the caller to initialize them before passing them by ref.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874889)]
		void getOffset([In, Out] ref int offsetX, [In, Out] ref int offsetY,
			[In] bool inOwnCoordSystem = false);
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874890)]
		void setOffset([In] int offsetX, [In] int offsetY,
			[In] bool inOwnCoordSystem = false);
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874891)]
		void move([In] int dx, [In] int dy,
			[In] bool inOwnCoordSystem = false);
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874892)]
		void moveTo([In] int x, [In] int y,
			[In] bool inOwnCoordSystem = false);
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874893)]
		void resize([In] int width, [In] int height,
			[In] bool inOwnCoordSystem = false);
		[DispIdAttribute(1610874894)]
		TSDGraph graph {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874894)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;

		}
		/// <summary>
		/// The runtime converts the getter's return and the setter's value between .NET strings and
		/// BSTRs.
		/// </summary>
		[DispIdAttribute(1610874895)]
		string name {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874895)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610874895)]
			[param: In, MarshalAs(UnmanagedType.BStr)] set;
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispIdAttribute(1610874897)]
		bool repositioned();
		/// <summary>
		/// The setters of region, association and perMilDistanceFromSource pass their value as In
		/// only, so nothing flows back to the caller through them.
		/// </summary>
		[DispIdAttribute(1610940416)]
		TSLabelRegion region {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940416)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940416)]
			[param: In] set;
		}
		[DispIdAttribute(1610940418)]
		TSLabelAssociation association {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940418)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940418)]
			[param: In] set;
		}
		/// <summary>
		/// Because the type is short, a value outside -32768 to 32767 needs an explicit cast, which
		/// wraps in an unchecked context.
		/// </summary>
		[DispIdAttribute(1610940420)]
		short perMilDistanceFromSource {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940420)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940420)]
			[param: In] set;
		}
		/// <summary>
		/// The owning edge is returned as a TSDEdge wrapper over the COM interface pointer.
		/// </summary>
		[DispIdAttribute(1610940422)]
		TSDEdge ownerEdge {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940422)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;

		}
		/// <summary>
		/// Both accessors of location and orientation carry FHidden, which hides them from
		/// type-library browsers. Managed callers can still get and set them through this
		/// interface.
		/// </summary>
		[DispIdAttribute(1610940423)]
		TSLabelLocation location {
			[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940423)]
			get;
			[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940423)]
			[param: In] set;
		}
		[DispIdAttribute(1610940425)]
		TSLabelOrientation orientation {
			[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940425)]
			get;
			[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute(1610940425)]
			[param: In] set;
		}
	}
}
