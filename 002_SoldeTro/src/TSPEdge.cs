/*
 * Gives managed code a typed view of a native edge object reached through COM, with no logic of
 * its own: every member is routed by the runtime to the native implementation, through a vtable
 * slot for early-bound C# calls or by DispId for late-bound ones. A caller can read identity and
 * type tests, connect or disconnect the edge between two TSBNode interfaces, walk to its end nodes
 * and owner graphs, and ask for its geometry as TSRect and TSPoint interfaces. Results that are
 * objects come back as further COM interface wrappers, so the graph is walked one interop call at
 * a time.
 */
namespace SoldeTro {
   /// <summary>
   /// ComImport makes the Guid below the interface ID, so casting a runtime wrapper to TSPEdge runs
   /// a QueryInterface for it and throws InvalidCastException if the native object lacks it. The
   /// runtime builds the vtable from the declaration order here and does not carry slots over from
   /// TSBEdge, so every slot must be declared in this interface. Inserting, removing or swapping a
   /// member shifts each later slot and sends calls to the wrong native method.
   /// </summary>
   [System.Runtime.InteropServices.ComImport]
   [System.Runtime.InteropServices.GuidAttribute("5CDD741B-E084-46CA-9B62-6D8CF0826676")]
   [System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
   public interface TSPEdge : TSBEdge {
      /// <summary>
      /// Only a getter is declared, so ID can be read through this interface but not assigned.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
      int ID {
         // InternalCall marks the accessor as having no managed body; the runtime forwards the
         // call to the native object.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
         get;
      }
      /// <summary>
      /// Each is* test takes no arguments and returns a bool from the native side. Their DispIds
      /// run in sequence from isConnector to isPathNode, matching the declaration order.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
      bool isConnector();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
      bool isEdge();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
      bool isEdgeLabel();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
      bool isGraph();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
      bool isGraphLabel();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
      bool isLabel();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
      bool isNode();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
      bool isNodeLabel();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
      bool isPathEdge();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
      bool isPathNode();
      /// <summary>
      /// Both accessors of userField carry the property's DispId, because IDispatch tells a get
      /// from a set by invoke kind rather than by id. The int passes by value both ways, and this
      /// interface puts no range on it.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
      int userField {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
         get;
         // [In] marshals the new value into the call only; nothing is copied back.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// logicalOwnerGraph and ownerGraph are two distinct native calls with their own DispIds, and
      /// nothing in this interface ties their results together.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
      TSBGraph logicalOwnerGraph {
         // The result is marshaled as an interface pointer and wrapped as TSBGraph; a null pointer
         // from the native side arrives as null, so check before use.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// The first argument is named sourceNode and the second targetNode, matching the two getters
      /// below. Both go in as interface pointers, and the native side reports the outcome as a
      /// bool.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
      bool connect([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSBNode sourceNode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSBNode targetNode);
      /// <summary>
      /// disconnect, connected and disconnected are separate native calls that each return a bool;
      /// none of them is derived from another in this interface, so each costs its own round trip.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874881)]
      bool disconnect();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
      bool connected();
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874883)]
      bool disconnected();
      /// <summary>
      /// The C# compiler writes the false default for undirected into each call site, so changing
      /// it here affects callers only after they are rebuilt.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
      bool isMultiEdge([System.Runtime.InteropServices.In] bool undirected = false);
      /// <summary>
      /// targetNode and sourceNode are read-only; in this interface only connect and disconnect
      /// take nodes, so the ends are changed through those calls.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610874885)]
      TSBNode targetNode {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874885)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
      TSBNode sourceNode {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610874887)]
      TSBGraph ownerGraph {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874887)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// toNode and fromNode have their own DispIds and a TypeLibFunc flag that targetNode and
      /// sourceNode lack. This interface does not say whether they return the same nodes.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610874888)]
      TSBNode toNode {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874888)]
         [System.Runtime.InteropServices.TypeLibFuncAttribute((short)64)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610874889)]
      TSBNode fromNode {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874889)]
         [System.Runtime.InteropServices.TypeLibFuncAttribute((short)64)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// ownerEdge is typed TSDEdge rather than TSBEdge, so the result exposes that interface's
      /// members; a missing owner arrives as null.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
      TSDEdge ownerEdge {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// The rectangle comes back as a TSRect interface, not a value. inOwnCoordSystem defaults to
      /// false, and that default is compiled into callers that omit it.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940417)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      TSRect getBoundingRect([System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
      /// <summary>
      /// getSourcePoint and getTargetPoint take the same coordinate-system flag. The TSPoint they
      /// return is an interface, so reading its x and y costs two more interop calls.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940418)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      TSPoint getSourcePoint([System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940419)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      TSPoint getTargetPoint([System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
      /// <summary>
      /// getFromPoint and getToPoint carry the same TypeLibFunc flag as fromNode and toNode.
      /// getToPoint lists its attributes in another order, which changes neither marshaling nor its
      /// DispId.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940420)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute((short)64)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      TSPoint getFromPoint([System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.TypeLibFuncAttribute((short)64)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940421)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
      TSPoint getToPoint([System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
   }
}
