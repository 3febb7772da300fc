/*
 * Lets .NET code call a graph manager object that lives in unmanaged code through a COM dual
 * interface. No member has a body. InternalCall with the runtime code type makes the CLR send each
 * call through the COM object's vtable, or through IDispatch by each member's DispId for
 * late-bound callers. Every member repeats one from the TSDGraphManager base with the new
 * modifier, because COM interop builds a derived interface's vtable only from its own
 * declarations. For that reason the declaration order here must match the unmanaged interface slot
 * for slot.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace SoldeTro
{
	/// <summary>
	/// ComImport with this Guid binds the interface to an existing COM interface ID, and casting a
	/// wrapped object to this type makes the runtime call QueryInterface with that ID. If the Guid
	/// changes, the cast fails. FDual allows both vtable and dispatch binding, and FHidden keeps
	/// the interface out of type browsers without blocking calls.
	/// </summary>
	[
	ComImportAttribute(),
	GuidAttribute("29490158-B859-42AC-A646-E5E845E812F4"),
	TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))),
	
	]
	public interface TSDGraphMgr : TSDGraphManager
	{
		/// <summary>
		/// Only a getter is declared, so ID is read-only from .NET, and the property and its getter
		/// share one DispId.
		/// </summary>
		[DispId(1610743808)]
		new int ID
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743808)]
			get;
		}
		
		
		/// <summary>
		/// Both nodes go to the callee as COM interface pointers, inward only. The returned edge
		/// pointer is wrapped in a runtime callable wrapper, so the caller gets a managed reference
		/// to the unmanaged edge object.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809344)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSBEdge addEdge(
			[In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, 
			[In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809345)]
		new  void connectIntergraphEdges();
		
		/// <summary>
		/// The result is the method's retval. Because PreserveSig is not set, a failing HRESULT is
		/// thrown as a COMException and never shows up as false.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809346)]
		new  bool containsGraph(
			[In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809347)]
		new  void disableIntergraphEdgeConnection(
			[In] bool disabled);
		
		/// <summary>
		/// A read-write property fills two vtable slots, get then set, and both use DispId
		/// 1610809348. The next member's DispId skips one value, to 1610809350. The same gap
		/// follows every read-write property in this interface, so keep it when matching ids.
		/// </summary>
		[DispId(1610809348)]
		new bool disableNeedsSaving
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809348)]
			get;
			// [param: In] sends the new value into the callee only, and nothing is copied back.
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809348)]
			[param: In]
			set; 
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809350)]
		new  void disconnectIntergraphEdges();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809351)]
		new  bool insertEdge(
			[In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge, 
			[In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, 
			[In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809352)]
		new  bool insertGraph(
			[In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
		
		[DispId(1610809353)]
		new bool needsSaving
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809353)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809353)]
			[param: In]
			set; 
		}
		/// <summary>
		/// The getter hands back a TSDList interface pointer, so callers can walk the result with
		/// foreach through TSDList's IEnumerable support.
		/// </summary>
		[DispId(1610809355)]
		new TSDList graphList
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809355)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// undirected defaults to false. A C# optional default is compiled into each calling
		/// assembly, so a changed default reaches callers only after they are rebuilt.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809356)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSBEdge incidentEdge(
			[In, MarshalAs(UnmanagedType.Interface)] TSBGraph sourceGraph, 
			[In, MarshalAs(UnmanagedType.Interface)] TSBGraph targetGraph, 
			[In] bool undirected =  false);
		
		[DispId(1610809357)]
		new TSBGraph intergraph
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809357)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809358)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSBGraph queryIntergraph();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809359)]
		new  bool removeEdge(
			[In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809360)]
		new  bool removeGraph(
			[In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
		
		/// <summary>
		/// This parameter is typed as TSBGraphManager rather than TSDGraphMgr, so any object
		/// exposing that interface can be passed.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809361)]
		new  bool transferTopology(
			[In, MarshalAs(UnmanagedType.Interface)] TSBGraphManager fromTransferGraphManager);
		
		/// <summary>
		/// startGraph defaults to null, which interop passes as a null interface pointer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940416)]
		new  void collapse(
			[In, MarshalAs(UnmanagedType.Interface)] TSDGraph startGraph =  null);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940417)]
		new  bool hasFoldGraphs();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940418)]
		new  bool hasHideGraphs();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940419)]
		new  bool hasNestedGraphs();
		
		/// <summary>
		/// getDisableNeedsLabelLayout and setDisableNeedsLabelLayout are plain methods rather than
		/// a property. A C# property cannot take an argument except as an indexer, and this pair is
		/// keyed by a TSLabelSelection value.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940420)]
		new  bool getDisableNeedsLabelLayout(
			[In] TSLabelSelection labelSelection);
		
		/// <summary>
		/// The selection and the flag are both passed by value, inward only.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940421)]
		new  void setDisableNeedsLabelLayout(
			[In] TSLabelSelection labelSelection, 
			[In] bool disableNeedsLabelLayout);
		
		[DispId(1610940422)]
		new bool disableNeedsLayout
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940422)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940422)]
			[param: In]
			set; 
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940424)]
		new  bool nestedInAnchorGraph(
			[In, MarshalAs(UnmanagedType.Interface)] TSDGraph graph);
		
		/// <summary>
		/// The TSErrorCode is the method's own status value. A failing HRESULT is thrown as a
		/// COMException instead, so callers need both a catch and a check of this result.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940425)]
		new  TSErrorCode labelIntergraphEdges();
		
		/// <summary>
		/// With no arguments, the call passes TS_UNKNOWN_LAYOUT and false for incrementalLayout.
		/// Those defaults are fixed into callers at compile time.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940426)]
		new  TSErrorCode layout(
			[In] TSLayoutStyle layoutStyle =  TSLayoutStyle.TS_UNKNOWN_LAYOUT, 
			[In] bool incrementalLayout =  false);
		
		/// <summary>
		/// The selection defaults to TS_ALL_LABELS when the caller omits it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940427)]
		new  bool needsLabelLayout(
			[In] TSLabelSelection labelSelection =  TSLabelSelection.TS_ALL_LABELS);
		
		/// <summary>
		/// needsLayout is read-only here even though disableNeedsLayout has a setter, so the only
		/// way it changes is through calls into the COM object.
		/// </summary>
		[DispId(1610940428)]
		new bool needsLayout
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940428)]
			get;
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940429)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSDGraph nearestCommonAncestorGraph(
			[In, MarshalAs(UnmanagedType.Interface)] TSDGraph firstGraph, 
			[In, MarshalAs(UnmanagedType.Interface)] TSDGraph secondGraph);
		
		/// <summary>
		/// The setter passes the new graph as an interface pointer. Because get and set share one
		/// DispId, the next member's DispId is 1610940432.
		/// </summary>
		[DispId(1610940430)]
		new TSDGraph anchorGraph
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940430)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940430)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set; 
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940432)]
		new  TSErrorCode layoutLabels(
			[In] TSLabelSelection labelSelection);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940433)]
		new  TSErrorCode routeIntergraphEdges();
		
		/// <summary>
		/// Called with no arguments, this passes TS_HIERARCHICAL_LAYOUT and false for
		/// emptyTopology. The new graph comes back wrapped as a TSDGraph.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940434)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSDGraph addGraph(
			[In] TSLayoutStyle layoutStyle =  TSLayoutStyle.TS_HIERARCHICAL_LAYOUT, 
			[In] bool emptyTopology =  false);
		
		/// <summary>
		/// No range is checked on the managed side, and any int value is passed to the COM object
		/// unchanged. The same holds for the three spacing and snap properties below.
		/// </summary>
		[DispId(1610940435)]
		new int edgeRoutingHorizontalSpacing
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940435)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940435)]
			[param: In]
			set; 
		}
		[DispId(1610940437)]
		new int edgeRoutingVerticalSpacing
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940437)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940437)]
			[param: In]
			set; 
		}
		[DispId(1610940439)]
		new int edgeSnapDistance
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940439)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940439)]
			[param: In]
			set; 
		}
		[DispId(1610940441)]
		new int edgeSnapAngle
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940441)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610940441)]
			[param: In]
			set; 
		}
		/// <summary>
		/// FHidden hides nestedInRootGraph from type browsers but leaves it callable by DispId or
		/// vtable like any other member.
		/// </summary>
		[
		MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), 
		DispId(1610940443), 
		TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags)(
				(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)
				)
		)
		]
		new  bool nestedInRootGraph(
			[In, MarshalAs(UnmanagedType.Interface)] TSDGraph graph);
		
		/// <summary>
		/// Both accessors carry FHidden on top of the shared DispId. Each accessor needs its own
		/// attribute, because the flag is set per function.
		/// </summary>
		[DispId(1610940444)]
		new TSDGraph rootGraph
		{
			[
			MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), 
			DispId(1610940444), 
			TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags)
				(
				(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)
				)
			), 
			
			]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[
			MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), 
			DispId(1610940444), 
			TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags)
				(
				(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)
				)
			), 
			
			]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set; 
		}
	}
}
