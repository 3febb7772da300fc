/*
 * Declares a COM-imported interface through which managed code drives edge objects of a native
 * graph component. Through it, callers test what kind of graph object an edge is, read its end
 * nodes, connectors and owner graphs, connect or disconnect it, edit its bends and labels, and
 * query its geometry and routing styles. No member has a managed body: the runtime's COM interop
 * layer forwards each call to the native object and wraps returned interface pointers in
 * runtime-callable wrappers. A ComImport interface takes vtable slots only from members declared
 * in its own body, so the member order here must match the native layout.
 */
namespace SoldeTro{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid is the interface ID that the interop layer asks the native object for when a
	/// wrapper is cast to this interface, so changing it makes those casts fail.
	/// </summary>
	[ComImport, Guid("6C7C2D00-E86C-4634-BC92-E5DD6854BF94"), TypeLibType((short)0x1050)]
	public interface TSDEdge : SoldeTro.TSBEdge
	{
		#region TSDGraphObject
		/// <summary>
		/// A property's DispId must match the DispId on its accessors, because late-bound IDispatch
		/// callers reach the getter through that number alone.
		/// </summary>
		[DispId(0x60020000)]
		int ID {
			[DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// The object-kind tests occupy consecutive DispIds 0x60030000 to 0x60030009. None of them
		/// uses PreserveSig, so a failing HRESULT is thrown as an exception instead of returned. By
		/// default the bool result crosses the boundary as a VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030000)]
		bool isConnector();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030001)]
		bool isEdge();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030002)]
		bool isEdgeLabel();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030003)]
		bool isGraph();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030004)]
		bool isGraphLabel();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030005)]
		bool isLabel();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030006)]
		bool isNode();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030007)]
		bool isNodeLabel();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030008)]
		bool isPathEdge();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030009)]
		bool isPathNode();

		/// <summary>
		/// The getter and setter share DispId 0x6003000A, and the next member starts at 0x6003000C.
		/// Each read/write property below leaves the same one-number gap, as name does at
		/// 0x60050000 before buildPointList at 0x60050002.
		/// </summary>
		[DispId(0x6003000A)]
		int userField {
			[DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			// With [param: In], the new value is only sent to the native object and nothing is
			// marshaled back after the call.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x6003000A)] [param: In]
			set;
		}
		/// <summary>
		/// It is declared as a separate call from ownerGraph further down, with its own DispId. A
		/// null interface pointer from the native side arrives as null.
		/// </summary>
		[DispId(0x6003000C)]
		TSBGraph logicalOwnerGraph {
			[DispId(0x6003000C), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		#endregion

		#region TSBEdge
		/// <summary>
		/// Arguments go source first, then target, the same roles that the read-only sourceNode and
		/// targetNode properties report. The bool result comes from the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60040000)]
		bool connect([In, MarshalAs(UnmanagedType.Interface)] SoldeTro.TSBNode sourceNode, [MarshalAs(UnmanagedType.Interface), In] SoldeTro.TSBNode targetNode);

		[DispId(0x60040001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool disconnect();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60040002)]
		bool connected();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60040003)]
		bool disconnected();

		/// <summary>
		/// The default of false is compiled into each caller's call site, so the native side only
		/// ever sees an explicit value.
		/// </summary>
		[DispId(0x60040004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool isMultiEdge([In] bool undirected = false);

		/// <summary>
		/// The end nodes have no setters, so changing which nodes an edge joins goes through
		/// connect and disconnect.
		/// </summary>
		[DispId(0x60040005)]
		TSBNode targetNode {
			[DispId(0x60040005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x60040006)]
		TSBNode sourceNode {
			[DispId(0x60040006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x60040007)]
		TSBGraph ownerGraph {
			[DispId(0x60040007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		/// <summary>
		/// toNode, fromNode, clipFromSide, clipToSide, fromConnector, toConnector, getFromPoint and
		/// getToPoint carry a TypeLibFunc flag that their source/target counterparts lack. The flag
		/// is type-library metadata only and does not change how the call is dispatched.
		/// </summary>
		[DispId(0x60040008)]
		TSBNode toNode {
			[DispId(0x60040008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x0040)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x60040009)]
		TSBNode fromNode {
			[DispId(0x60040009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x0040)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		/// <summary>
		/// Both accessors marshal the value as a BSTR.
		/// </summary>
		[DispId(0x60050000)]
		string name {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050000)] [return: MarshalAs(UnmanagedType.BStr)] get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050000)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
		}
		/// <summary>
		/// Each call goes to the native object and returns a TSDList. That is the same list type
		/// that reroute takes as its point list, so a list built here can be handed back to it.
		/// </summary>
		[DispId(0x60050002)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSDList buildPointList();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60050003)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSDList buildPathNodeList();

		/// <summary>
		/// Clipping is set per end through two independent flags, clipSourceSide and
		/// clipTargetSide.
		/// </summary>
		[DispId(0x60050004)]
		bool clipSourceSide {
			[DispId(0x60050004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050004)] [param: In] set;
		}
		[DispId(0x60050006)]
		bool clipTargetSide {
			[DispId(0x60050006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
			[DispId(0x60050006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
		}
		/// <summary>
		/// The returned TSDEdgeLabel is the type that insertLabel, removeLabel and layoutLabel
		/// accept. labelList returns a TSDList of the type that layoutLabelsInList takes.
		/// </summary>
		[DispId(0x60050008)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSDEdgeLabel addLabel([MarshalAs(UnmanagedType.BStr), In] string name = "");

		/// <summary>
		/// The bend is placed on a TSPEdge, the type returned by sourceEdge and targetEdge. The x
		/// and y values are ints, and inOwnCoordSystem defaults to false at the call site. The
		/// returned TSPNode has the type that addBendAfter and discardBend take.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x60050009)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		TSPNode addBend([In, MarshalAs(UnmanagedType.Interface)] TSPEdge pathEdge, [In] int x, [In] int y, [In] bool inOwnCoordSystem = false);

		/// <summary>
		/// This overload anchors the new bend on an existing TSPNode rather than on a TSPEdge. The
		/// coordinates and the coordinate-system flag work as in addBend.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x6005000A)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		TSPNode addBendAfter([MarshalAs(UnmanagedType.Interface), In] TSPNode pathNode, [In] int x, [In] int y, [In] bool inOwnCoordSystem = false);

		/// <summary>
		/// The method returns void, so the only failure signal is an exception converted from the
		/// native HRESULT.
		/// </summary>
		[DispId(0x6005000B)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void discardAllBends();

		[DispId(0x6005000C)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void removeAllLabels();

		[DispId(0x6005000D)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool discardBend([In, MarshalAs(UnmanagedType.Interface)] TSPNode pathNode);

		[DispId(0x6005000E)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool hasBends();

		[DispId(0x6005000F)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool hasLabels();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60050010)]
		bool insertLabel([MarshalAs(UnmanagedType.Interface), In] TSDEdgeLabel label);

		/// <summary>
		/// The count is read-only and fetched by its own native call, separate from hasBends.
		/// </summary>
		[DispId(0x60050011)]
		int numberOfBends {
			[DispId(0x60050011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// The setter passes an interface pointer with [In]. Reading the property back makes a
		/// fresh native call.
		/// </summary>
		[DispId(0x60050012)]
		TSDConnector sourceConnector {
			[DispId(0x60050012), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
			[DispId(0x60050012), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set;
		}
		[DispId(0x60050014)]
		TSDList labelList {
			[DispId(0x60050014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x60050015)]
		TSPEdge sourceEdge {
			[DispId(0x60050015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x60050016)]
		TSPEdge targetEdge {
			[DispId(0x60050016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		[DispId(0x60050017)]
		TSDConnector targetConnector {
			[DispId(0x60050017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050017)] [param: In, MarshalAs(UnmanagedType.Interface)] set;
		}
		[DispId(0x60050019)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool removeLabel([In, MarshalAs(UnmanagedType.Interface)] TSDEdgeLabel label);

		/// <summary>
		/// getBoundingRect, getSourcePoint, getTargetPoint and the from/to point getters share the
		/// inOwnCoordSystem flag, whose default of false is filled in by the caller's compiler.
		/// addBend, addBendAfter and reroute take the same flag.
		/// </summary>
		[DispId(0x6005001A)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSRect getBoundingRect([In] bool inOwnCoordSystem = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x6005001B)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSPoint getSourcePoint([In] bool inOwnCoordSystem = false);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x6005001C)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		TSPoint getTargetPoint([In] bool inOwnCoordSystem = false);

		[DispId(0x6005001D)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool hidden();

		/// <summary>
		/// The tailor is exposed read-only, as a TSEdgeTailor interface.
		/// </summary>
		[DispId(0x6005001E)]
		TSEdgeTailor tailor {
			[DispId(0x6005001E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
		}
		/// <summary>
		/// The routing style is an enum, so it crosses the boundary as its underlying integer. The
		/// settable desiredRoutingStyle has a read-only counterpart, actualRoutingStyle, reached
		/// through a separate DispId.
		/// </summary>
		[DispId(0x6005001F)]
		TSEdgeRoutingStyle desiredRoutingStyle {
			[DispId(0x6005001F), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005001F)] [param: In] set;
		}
		[DispId(0x60050021)]
		TSEdgeRoutingStyle actualRoutingStyle {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050021)] get;
		}
		/// <summary>
		/// The defaults, TS_LABEL_QUALITY_PROOF and 0 for allowedOverlapPermil, are baked into
		/// callers at compile time. Because the overlap is a short, a non-constant int argument
		/// needs an explicit cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60050022)]
		bool layoutLabel([In, MarshalAs(UnmanagedType.Interface)] TSDEdgeLabel label, [In] TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [In] short allowedOverlapPermil = (short)0);

		/// <summary>
		/// It takes the same quality and overlap parameters as layoutLabel, but applies them to a
		/// TSDList, such as the one labelList returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60050023)]
		bool layoutLabelsInList([In, MarshalAs(UnmanagedType.Interface)] TSDList labelList, [In] TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [In] short allowedOverlapPermil = (short)0);

		/// <summary>
		/// The point list is passed in only ([In]). The bool result reports the native outcome, and
		/// inOwnCoordSystem defaults to false at the call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60050024)]
		bool reroute([MarshalAs(UnmanagedType.Interface), In] TSDList pointList, [In] bool inOwnCoordSystem = false);

		/// <summary>
		/// The method takes no arguments and returns nothing, so a caller learns of failure only
		/// through an exception.
		/// </summary>
		[DispId(0x60050025)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void autoRoute();

		/// <summary>
		/// Both accessors of each from/to clip flag carry the TypeLibFunc flag, as well as the
		/// shared DispId.
		/// </summary>
		[DispId(0x60050026)]
		bool clipFromSide {
			[DispId(0x60050026), TypeLibFunc(0x0040), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
			[DispId(0x60050026), TypeLibFunc(0x0040), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set;
		}
		[DispId(0x60050028)]
		bool clipToSide {
			[DispId(0x60050028), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x0040)] get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050028), TypeLibFunc(0x0040)] [param: In] set;
		}
		/// <summary>
		/// Like sourceConnector and targetConnector, these connectors are read/write interface
		/// properties whose setters marshal the pointer in only.
		/// </summary>
		[DispId(0x6005002A)]
		TSDConnector fromConnector {
			[DispId(0x6005002A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x0040)] [return: MarshalAs(UnmanagedType.Interface)] get;
			[DispId(0x6005002A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x0040)] [param: In, MarshalAs(UnmanagedType.Interface)] set;
		}
		[DispId(0x6005002C)]
		TSDConnector toConnector {
			[DispId(0x6005002C), TypeLibFunc(0x0040), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get;
			[TypeLibFunc(0x0040), DispId(0x6005002C), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set;
		}
		/// <summary>
		/// The from/to point getters take the same inOwnCoordSystem flag as getSourcePoint and
		/// getTargetPoint.
		/// </summary>
		[TypeLibFunc(0x0040), DispId(0x6005002E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSPoint getFromPoint([In] bool inOwnCoordSystem = false);

		[DispId(0x6005002F), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x0040)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TSPoint getToPoint([In] bool inOwnCoordSystem = false);
		#endregion
	}
}
