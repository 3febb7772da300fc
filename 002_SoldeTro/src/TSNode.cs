/*
 * Declares the managed view of a node object that lives in an external COM component, so .NET code
 * can call that object without any implementation here. Every member is marked InternalCall and
 * given a dispatch ID, and the runtime forwards each call to the COM object through a runtime
 * callable wrapper. The attributes decide how data crosses the boundary: objects go as interface
 * pointers, strings as BSTRs, enums and ints by value, and the few ref parameters go both ways. No
 * member depends on another being called first, but the declaration order itself is part of the
 * contract with the COM side.
 */
namespace SoldeTro
{
	/// <summary>
	/// ComImport means the runtime does not build this type; casting a COM object to TSNode makes
	/// it issue QueryInterface for the Guid below, and the cast throws InvalidCastException if the
	/// object does not answer that interface ID.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.TypeLibType((short)0x1040)]
	[System.Runtime.InteropServices.Guid("5DE8453D-A416-451C-82EC-1F1AB625A0FC")]
	public interface TSNode : TSDNode
	{

		/// <summary>
		/// ID has only a getter, so it is read-only through this interface and assigning it from C#
		/// is a compile error; the accessor repeats the property's dispatch ID so late-bound
		/// callers reach the same member.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60020000)]
		int ID
		{
			// InternalCall with no body means the runtime supplies the call; for a ComImport
			// interface that call goes through the vtable slot fixed by this member's position, so
			// reordering, inserting or removing members here shifts every later slot.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60020000)]
			get;
		}

		/// <summary>
		/// This and the nine members after it take no arguments and return bool, which COM interop
		/// marshals by default as a two-byte VARIANT_BOOL rather than a one-byte value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030000)]
		bool isConnector();

		/// <summary>
		/// The dispatch IDs of this group run consecutively from 0x60030000 to 0x60030009, so a new
		/// member placed among them needs both a new vtable position and a dispatch ID not already
		/// used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030001)]
		bool isEdge();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030002)]
		bool isEdgeLabel();

		/// <summary>
		/// Like its neighbours this is a plain method call, so each check is a separate trip across
		/// the COM boundary; the result is not cached on the managed side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030003)]
		bool isGraph();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030004)]
		bool isGraphLabel();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030005)]
		bool isLabel();

		/// <summary>
		/// Calling several of these checks in a row means several separate COM calls; nothing here
		/// combines them into one answer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030006)]
		bool isNode();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030007)]
		bool isNodeLabel();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030008)]
		bool isPathEdge();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60030009)]
		bool isPathNode();

		/// <summary>
		/// userField is read-write; its getter and setter share the same dispatch ID, which is how
		/// COM pairs a property get with its put.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6003000a)]
		int userField
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6003000a)]
			get;
			// The In attribute on the implicit value parameter only marks direction; an int is
			// copied by value either way, so nothing flows back to the caller from the setter.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6003000a)]
			[param: System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// The getter returns an interface pointer wrapped in a runtime callable wrapper; a null
		/// pointer from the COM side arrives as a null reference, so callers should check before
		/// using it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6003000c)]
		TSBGraph logicalOwnerGraph
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6003000c)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// degree is read-only here and is fetched from the COM object on each read rather than
		/// stored on the managed side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60040000)]
		int degree
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60040000)]
			get;
		}

		/// <summary>
		/// The TSEdgeDirection enum crosses the boundary as its underlying integer value; an
		/// undefined enum value is passed through unchanged, with no check on the managed side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60040001)]
		void disconnectEdges([System.Runtime.InteropServices.In()]
		TSEdgeDirection edgeDirection);

		/// <summary>
		/// Each read of this property is a separate COM call that yields a TSDList wrapper; whether
		/// two reads refer to the same underlying list is up to the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60040002)]
		TSDList inEdgeList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60040002)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Same shape as inEdgeList: read-only, marshaled as an interface pointer and possibly
		/// null.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60040003)]
		TSDList outEdgeList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60040003)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// ownerGraph and logicalOwnerGraph are both typed TSBGraph and both read-only; they are
		/// distinct members with different dispatch IDs, and nothing here says how their values
		/// relate.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60040004)]
		TSBGraph ownerGraph
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60040004)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// fromTransferNode is typed TSBNode rather than TSNode, so any object exposing that
		/// interface can be passed; it travels as an interface pointer, and a null reference goes
		/// as a null pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60040005)]
		void transferEdges([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSBNode fromTransferNode, [System.Runtime.InteropServices.In()]
		TSEdgeDirection edgeDirection);

		/// <summary>
		/// forceClipping is read-write with the same get/put pairing as userField; the next
		/// member's dispatch ID skips one value, and callers need not care about that gap.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60050000)]
		bool forceClipping
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050000)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050000)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// Read-only list of connectors; changes go through addConnector, insertConnector,
		/// removeConnector and removeAllConnectors rather than through this property.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60050002)]
		TSDList connectorList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050002)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Optional-argument defaults are compiled into each calling site, so addConnector() passes
		/// (0, 0, 0, 0, false), and changing a default here only reaches callers once they are
		/// recompiled. perMilX and perMilY are short, so values outside -32768..32767 need an
		/// explicit narrowing cast at the call site.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050003)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDConnector addConnector([System.Runtime.InteropServices.In()]
		short perMilX = 0, [System.Runtime.InteropServices.In()]
		short perMilY = 0, [System.Runtime.InteropServices.In()]
		int offsetX = 0, [System.Runtime.InteropServices.In()]
		int offsetY = 0, [System.Runtime.InteropServices.In()]
		bool inOwnCoordSystem = false);

		/// <summary>
		/// Both lists default to null, which marshals as a null interface pointer, so
		/// addIntergraphMetaEdges() is the same as passing (null, null, true, false); passing lists
		/// lets the caller see what the COM object puts into them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050004)]
		void addIntergraphMetaEdges([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList createdNormalEdgeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList createdIntergraphEdgeList = null, [System.Runtime.InteropServices.In()]
		bool compressMultiEdges = true, [System.Runtime.InteropServices.In()]
		bool reflexiveReplacement = false);

		/// <summary>
		/// labelName is marshaled as a BSTR that the interop layer allocates for the call and frees
		/// afterwards; a null string reference crosses as a null BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050005)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDNodeLabel addLabel([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string labelName = "");

		/// <summary>
		/// Takes no input and returns a new interface pointer, which may be null; the caller owns
		/// only the managed wrapper, not the list's lifetime on the COM side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050006)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList buildIncidentHiddenEdgeList();

		/// <summary>
		/// Returns a VARIANT_BOOL-marshaled result; the same bool marshaling applies to expand,
		/// expanded, collapseWithLayout and every other bool member below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050007)]
		bool collapse();

		/// <summary>
		/// This and removeAllLabels take no arguments and return nothing, so the caller gets no
		/// count or status back from either call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050008)]
		void removeAllConnectors();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050009)]
		void removeAllLabels();

		/// <summary>
		/// Mirrors the two list parameters of addIntergraphMetaEdges but has neither of its bool
		/// flags; discardIntergraphMetaEdges() passes two null pointers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005000a)]
		void discardIntergraphMetaEdges([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList createdNormalEdgeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList createdIntergraphEdgeList = null);

		/// <summary>
		/// graph has no default and so must always be supplied; expandWithLayout takes the same
		/// single TSDGraph argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005000b)]
		bool expand([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDGraph graph);

		/// <summary>
		/// foundNodeList is required; foundEdgeList defaults to null and depth to -2, so
		/// findChildren(list) passes (list, null, -2). The lists are marked In only, so just the
		/// interface pointer travels, and anything the COM object adds shows up through that same
		/// list object, not through a copied-back argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005000c)]
		void findChildren([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundNodeList, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundEdgeList = null, [System.Runtime.InteropServices.In()]
		int depth = -2);

		/// <summary>
		/// Same parameter order, types and defaults as findChildren, so the two are interchangeable
		/// at the call site apart from the member called.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005000d)]
		void findHiddenChildren([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundNodeList, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundEdgeList = null, [System.Runtime.InteropServices.In()]
		int depth = -2);

		/// <summary>
		/// Same shape as findChildren: required node list first, then optional edge list and depth.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005000e)]
		void findHiddenParents([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundNodeList, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundEdgeList = null, [System.Runtime.InteropServices.In()]
		int depth = -2);

		/// <summary>
		/// Same shape again; all four find members put the required list before depth, which is the
		/// opposite order from the hide and fold members below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005000f)]
		void findParents([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundNodeList, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foundEdgeList = null, [System.Runtime.InteropServices.In()]
		int depth = -2);

		/// <summary>
		/// All six parameters are optional: foldChildren() passes (-2, false, null, null, true,
		/// true). Note that compressMultiEdges defaults to false here but to true in
		/// addIntergraphMetaEdges. The result is a TSDNode interface pointer, possibly null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050010)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDNode foldChildren([System.Runtime.InteropServices.In()]
		int depth = -2, [System.Runtime.InteropServices.In()]
		bool compressMultiEdges = false, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foldedNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foldedEdgeList = null, [System.Runtime.InteropServices.In()]
		bool includeSelf = true, [System.Runtime.InteropServices.In()]
		bool keepHidden = true);

		/// <summary>
		/// Identical parameter list and defaults to foldChildren, so a call can switch between the
		/// two without touching its arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050011)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDNode foldParents([System.Runtime.InteropServices.In()]
		int depth = -2, [System.Runtime.InteropServices.In()]
		bool compressMultiEdges = false, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foldedNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList foldedEdgeList = null, [System.Runtime.InteropServices.In()]
		bool includeSelf = true, [System.Runtime.InteropServices.In()]
		bool keepHidden = true);

		/// <summary>
		/// No-argument query marshaled as VARIANT_BOOL; hasLabels below has the same shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050012)]
		bool hasConnectors();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050013)]
		bool hasLabels();

		/// <summary>
		/// Here depth comes first and the lists second, unlike the find members, so positional
		/// calls must follow this order; hideChildren() passes (-2, null, null, true).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050014)]
		void hideChildren([System.Runtime.InteropServices.In()]
		int depth = -2, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList hiddenNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList hiddenEdgeList = null, [System.Runtime.InteropServices.In()]
		bool findUnhiddenOnly = true);

		/// <summary>
		/// Same parameter order and defaults as hideChildren.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050015)]
		void hideParents([System.Runtime.InteropServices.In()]
		int depth = -2, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList hiddenNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList hiddenEdgeList = null, [System.Runtime.InteropServices.In()]
		bool findUnhiddenOnly = true);

		/// <summary>
		/// insertConnector and insertLabel each take one interface pointer and report back only
		/// through their bool result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050016)]
		bool insertConnector([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDConnector connector);

		/// <summary>
		/// label is typed TSDNodeLabel, the same type addLabel returns and removeLabel and
		/// layoutLabel accept.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050017)]
		bool insertLabel([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDNodeLabel label);

		/// <summary>
		/// expanded is declared as a method, not a property, so callers must write expanded() with
		/// parentheses.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050018)]
		bool expanded();

		/// <summary>
		/// Read-only, typed TSDGraph; like the other graph getters it can come back null.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60050019)]
		TSDGraph foldGraph
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050019)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Read-only label list; layoutLabelsInList takes a TSDList parameter with this same name,
		/// but that parameter is whatever list the caller passes, not this property.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6005001a)]
		TSDList labelList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005001a)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The getter receives a BSTR that the marshaler turns into a managed string and frees; the
		/// setter sends a new BSTR on each assignment.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6005001b)]
		string name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005001b)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005001b)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// nestedGraph is typed TSDGraph while childGraph below is TSGraph; they are separate
		/// members with their own dispatch IDs.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6005001d)]
		TSDGraph nestedGraph
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005001d)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// shape has only a getter; the node's shape is changed through setShape or setCustomShape.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6005001e)]
		TSShape shape
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005001e)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// shapeType crosses as the enum's integer value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005001f)]
		void setShape([System.Runtime.InteropServices.In()]
		TSShapeType shapeType);

		/// <summary>
		/// pointList is passed as an interface pointer; its contents are read by the COM object,
		/// and nothing is copied back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050020)]
		void setCustomShape([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList pointList);

		/// <summary>
		/// One of six read-only tailor getters on this interface, each with its own interface type;
		/// the other five are grouped near the end.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60050021)]
		TSNodeTailor tailor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050021)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// x and y are ref parameters marked both In and Out, so C# requires them to be assigned
		/// before the call and the marshaler copies the COM object's values back afterwards. For
		/// example, with int x = 0, y = 0; portPosition(side, n, ref x, ref y) leaves whatever the
		/// object wrote in x and y, separately from the bool result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050022)]
		bool portPosition([System.Runtime.InteropServices.In()]
		TSSide side, [System.Runtime.InteropServices.In()]
		int portNumber, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.Out()]
		ref int x, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.Out()]
		ref int y);

		/// <summary>
		/// removeConnector and removeLabel each take the object to remove as an interface pointer
		/// and return only a bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050023)]
		bool removeConnector([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDConnector connector);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050024)]
		bool removeLabel([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDNodeLabel label);

		/// <summary>
		/// angle is required, and all three flags default to true, so rotate(a) is the same call as
		/// rotate(a, true, true, true).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050025)]
		void rotate([System.Runtime.InteropServices.In()]
		int angle, [System.Runtime.InteropServices.In()]
		bool rotateShape = true, [System.Runtime.InteropServices.In()]
		bool rotatePorts = true, [System.Runtime.InteropServices.In()]
		bool rotateConnectors = true);

		/// <summary>
		/// unfold() passes (null, null, true); keepHidden defaults to true here just as it does in
		/// foldChildren and foldParents.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050026)]
		void unfold([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList unfoldedNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList unfoldedEdgeList = null, [System.Runtime.InteropServices.In()]
		bool keepHidden = true);

		/// <summary>
		/// Unlike hideChildren, the unhide members have no findUnhiddenOnly flag; unhideChildren()
		/// passes (-2, null, null).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050027)]
		void unhideChildren([System.Runtime.InteropServices.In()]
		int depth = -2, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList unhiddenNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList unhiddenEdgeList = null);

		/// <summary>
		/// Takes one edge and returns a TSDEdge interface pointer, which arrives as a new wrapper
		/// and can be null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050028)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDEdge unhideIncidentEdge([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDEdge incidentEdge);

		/// <summary>
		/// Same parameter order and defaults as unhideChildren.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050029)]
		void unhideParents([System.Runtime.InteropServices.In()]
		int depth = -2, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList unhiddenNodeList = null, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList unhiddenEdgeList = null);

		/// <summary>
		/// getBoundingRect() passes false; the returned TSRect is an interface pointer, not a value
		/// copy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005002a)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSRect getBoundingRect([System.Runtime.InteropServices.In()]
		bool inOwnCoordSystem = false);

		/// <summary>
		/// x and y are each read-write, and every assignment is its own COM call, so setting both
		/// means two separate calls, whereas moveTo passes both values in one.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6005002b)]
		int x
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005002b)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005002b)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		[System.Runtime.InteropServices.DispId(0x6005002d)]
		int y
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005002d)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005002d)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// width and height are read-write like x and y; resize below sets both in a single call.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6005002f)]
		int width
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005002f)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6005002f)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		[System.Runtime.InteropServices.DispId(0x60050031)]
		int height
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050031)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60050031)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// hidden is a method while visible further down is a property; the two are separate
		/// members with their own dispatch IDs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050033)]
		bool hidden();

		/// <summary>
		/// dx and dy are required; inOwnCoordSystem defaults to false, as it does in moveTo,
		/// resize, addConnector and getBoundingRect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050034)]
		void move([System.Runtime.InteropServices.In()]
		int dx, [System.Runtime.InteropServices.In()]
		int dy, [System.Runtime.InteropServices.In()]
		bool inOwnCoordSystem = false);

		/// <summary>
		/// The x and y parameters here share their names with the x and y properties, but they are
		/// only the values passed in this call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050035)]
		void moveTo([System.Runtime.InteropServices.In()]
		int x, [System.Runtime.InteropServices.In()]
		int y, [System.Runtime.InteropServices.In()]
		bool inOwnCoordSystem = false);

		/// <summary>
		/// resize(w, h) passes (w, h, false).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050036)]
		void resize([System.Runtime.InteropServices.In()]
		int width, [System.Runtime.InteropServices.In()]
		int height, [System.Runtime.InteropServices.In()]
		bool inOwnCoordSystem = false);

		/// <summary>
		/// quality defaults to TS_LABEL_QUALITY_PROOF and allowedOverlapPermil to 0; the enum
		/// default, like every other default here, is baked into the caller when it compiles.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050037)]
		bool layoutLabel([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDNodeLabel label, [System.Runtime.InteropServices.In()]
		TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [System.Runtime.InteropServices.In()]
		short allowedOverlapPermil = 0);

		/// <summary>
		/// Same defaults as layoutLabel, but takes a list of labels as an interface pointer instead
		/// of one label.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050038)]
		bool layoutLabelsInList([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDList labelList, [System.Runtime.InteropServices.In()]
		TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [System.Runtime.InteropServices.In()]
		short allowedOverlapPermil = 0);

		/// <summary>
		/// No arguments and no result, so the caller gets nothing back to tell whether anything
		/// changed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60050039)]
		void reorganizeReflexiveEdges();

		/// <summary>
		/// Same signature as expand, and like it the single graph argument has no default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005003a)]
		bool expandWithLayout([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDGraph graph);

		/// <summary>
		/// No-argument counterpart of collapse with the same bool result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6005003b)]
		bool collapseWithLayout();

		/// <summary>
		/// handled is a ref bool marked both In and Out: the caller's current value is sent and the
		/// callee's value is copied back into the same variable, so callers set it, for example to
		/// false, before the call and read it afterwards.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060000)]
		void onLeftMouseButtonDown([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSGraphDisplay graphDisplay, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.Out()]
		ref bool handled);

		/// <summary>
		/// Same signature and in/out handling of handled as onLeftMouseButtonDown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060001)]
		void onRightMouseButtonDown([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSGraphDisplay graphDisplay, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.Out()]
		ref bool handled);

		/// <summary>
		/// Same signature again; graphDisplay is passed as an interface pointer and only handled
		/// comes back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060002)]
		void onDoubleClick([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSGraphDisplay graphDisplay, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.Out()]
		ref bool handled);

		/// <summary>
		/// addDefaultConnectors returns nothing; hasDefaultConnectors below is the only member here
		/// that reports on default connectors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060003)]
		void addDefaultConnectors();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060004)]
		bool hasDefaultConnectors();

		/// <summary>
		/// The five tailor getters from here on are all read-only, each returns its own interface
		/// type, and each can come back null.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60060005)]
		TSCNodeTailor cTailor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060005)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		[System.Runtime.InteropServices.DispId(0x60060006)]
		TSHNodeTailor hTailor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060006)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		[System.Runtime.InteropServices.DispId(0x60060007)]
		TSONodeTailor oTailor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060007)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		[System.Runtime.InteropServices.DispId(0x60060008)]
		TSSNodeTailor sTailor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060008)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		[System.Runtime.InteropServices.DispId(0x60060009)]
		TSTNodeTailor tTailor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060009)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns TSConnector, whereas addConnector returns TSDConnector; both arguments are
		/// required interface pointers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6006000a)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSConnector getAssociatedConnector([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSPoint point, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDrawingLayerInfo drawingLayerInfo);

		/// <summary>
		/// The method returns void and passes its results back through portNumber and portStyle,
		/// which are In/Out refs and so must be assigned before the call; portStyle crosses as the
		/// enum's integer value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6006000b)]
		void portAtPoint([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSPoint point, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.Out()]
		ref int portNumber, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.Out()]
		ref TSPortStyle portStyle);

		/// <summary>
		/// setupFromView defaults to true. Because a method setupFromView() also exists, the
		/// named-argument form setupFromView: false still refers to this parameter, not to the
		/// method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6006000c)]
		void attachView([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSNodeView nodeView, [System.Runtime.InteropServices.In()]
		bool setupFromView = true);

		/// <summary>
		/// collapsedView, expandedView and view are separate read-only getters of the same
		/// TSNodeView type.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6006000d)]
		TSNodeView collapsedView
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006000d)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		[System.Runtime.InteropServices.DispId(0x6006000e)]
		TSNodeView expandedView
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006000e)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// view is read-only; attachView is the member here that takes a view.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6006000f)]
		TSNodeView view
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006000f)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// selected is read-write with a shared get/put dispatch ID, like visible below.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60060010)]
		bool selected
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060010)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060010)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		[System.Runtime.InteropServices.DispId(0x60060012)]
		bool visible
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060012)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060012)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// Both arguments are required interface pointers; intersectsRect below takes the same
		/// drawing-layer argument alongside a TSRect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060014)]
		bool intersectsPoint([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSPoint point, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDrawingLayerInfo drawingLayerInfo);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060015)]
		bool intersectsRect([System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSRect rect, [System.Runtime.InteropServices.In()]
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSDrawingLayerInfo drawingLayerInfo);

		/// <summary>
		/// All three flags default to false, so getViewBounds() is the same call as
		/// getViewBounds(false, false, false).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060016)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSRect getViewBounds([System.Runtime.InteropServices.In()]
		bool includeIncidentEdges = false, [System.Runtime.InteropServices.In()]
		bool includeNodeLabels = false, [System.Runtime.InteropServices.In()]
		bool includeEdgeLabels = false);

		/// <summary>
		/// A no-argument method that shares its name with attachView's parameter; the two never
		/// clash, because one is a member and the other a local name in a signature.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060017)]
		void setupFromView();

		/// <summary>
		/// toolTipText and url below are read-write strings marshaled as BSTRs in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60060018)]
		string toolTipText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060018)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060018)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[System.Runtime.InteropServices.DispId(0x6006001a)]
		string url
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006001a)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006001a)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// addHTTP defaults to true, so openURL() is the same call as openURL(true).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x6006001c)]
		bool openURL([System.Runtime.InteropServices.In()]
		bool addHTTP = true);

		/// <summary>
		/// Marshaled as IUnknown, so any object can be stored: a managed object crosses through a
		/// COM callable wrapper, and if the COM side hands back that same pointer, the runtime
		/// returns the original managed object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6006001d)]
		object userObject
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006001d)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006001d)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Read-write, unlike nestedGraph; the setter sends an interface pointer, and addChildGraph
		/// and removeChildGraph are the other members that touch this graph.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x6006001f)]
		TSGraph childGraph
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006001f)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x6006001f)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// style defaults to TSLayoutStyle.TS_NO_LAYOUT, so addChildGraph() passes that value; the
		/// result is a TSGraph pointer, possibly null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060021)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSGraph addChildGraph([System.Runtime.InteropServices.In()]
		TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060022)]
		void removeChildGraph();

		/// <summary>
		/// TypeLibFunc on both accessors is type-library metadata read by tools that inspect the
		/// library; it does not change how the runtime makes the call.
		/// </summary>
		[System.Runtime.InteropServices.DispId(0x60060023)]
		TSGraph associatedGraph
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060023)]
			[System.Runtime.InteropServices.TypeLibFunc(64)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(0x60060023)]
			[System.Runtime.InteropServices.TypeLibFunc(64)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Same signature and default as addChildGraph, and it carries the same TypeLibFunc
		/// metadata as associatedGraph.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060025)]
		[System.Runtime.InteropServices.TypeLibFunc(64)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		TSGraph addAssociatedGraph([System.Runtime.InteropServices.In()]
		TSLayoutStyle style = TSLayoutStyle.TS_NO_LAYOUT);

		/// <summary>
		/// As the last member, this occupies the final vtable slot of the interface, so a new
		/// member added after it does not shift any earlier slot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(0x60060026)]
		[System.Runtime.InteropServices.TypeLibFunc(64)]
		void removeAssociatedGraph();
	}

}
