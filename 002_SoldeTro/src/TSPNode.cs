/*
 * Gives managed code a typed view of a native node object reached through COM, with no managed
 * logic: every member goes through interop to the native implementation. Besides identity and type
 * tests, it exposes the node's incoming and outgoing edges as TSDList interfaces, its degree and
 * owner graphs, bulk edge operations chosen by TSEdgeDirection, and an integer position. The
 * position can be set field by field or changed with move and moveTo. TSPEdge's connect,
 * sourceNode and targetNode work with TSBNode, so a node taken from an edge needs a cast, which is
 * one QueryInterface, to reach these members.
 */
namespace SoldeTro {
   /// <summary>
   /// The Guid is the ID used for QueryInterface, and the declaration order fixes the vtable slots.
   /// The identity and is* members heading the list therefore have to stay first and in this order.
   /// </summary>
   [System.Runtime.InteropServices.ComImport]
   [System.Runtime.InteropServices.GuidAttribute("7A60AB32-0015-4C62-A435-DA08D394E78D")]
   [System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
   public interface TSPNode : TSBNode {
      [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
      int ID {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
         get;
      }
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
      /// The get and set of userField share one DispId, since IDispatch separates them by invoke
      /// kind; the int has no range imposed here.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
      int userField {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
      TSBGraph logicalOwnerGraph {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// degree is a read-only int and a separate native call from inEdgeList and outEdgeList;
      /// nothing in this interface ties its value to the lengths of those lists.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
      int degree {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
         get;
      }
      /// <summary>
      /// disconnectEdges returns nothing, so a caller learns its effect only by reading the edge
      /// lists or degree again afterwards.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874881)]
      void disconnectEdges([System.Runtime.InteropServices.In] TSEdgeDirection edgeDirection);
      /// <summary>
      /// Each read of inEdgeList or outEdgeList is a fresh interop call that returns a TSDList
      /// wrapper. Keep the result in a local rather than reading the property inside a loop.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
      TSDList inEdgeList {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610874883)]
      TSDList outEdgeList {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874883)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
      TSBGraph ownerGraph {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// The node passed in is named fromTransferNode and goes in as an [In] interface pointer,
      /// followed by the direction; the call returns no result to check.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610874885)]
      void transferEdges([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSBNode fromTransferNode, [System.Runtime.InteropServices.In] TSEdgeDirection edgeDirection);
      /// <summary>
      /// A node can also report an owning TSDEdge; when the native side returns no interface the
      /// property reads as null.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
      TSDEdge ownerEdge {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610940416)]
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
         get;
      }
      /// <summary>
      /// x and y are ints, so positions are whole numbers. Setting x and then y makes two interop
      /// calls, while moveTo sets both in one.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(1610940417)]
      int x {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610940417)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610940417)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      [System.Runtime.InteropServices.DispIdAttribute(1610940419)]
      int y {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610940419)]
         get;
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
         [System.Runtime.InteropServices.DispIdAttribute(1610940419)]
         [param: System.Runtime.InteropServices.In]
         set;
      }
      /// <summary>
      /// move takes offsets and moveTo absolute coordinates. Both take inOwnCoordSystem, which
      /// defaults to false and is compiled into callers, whereas the x and y setters have no such
      /// flag.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940421)]
      void move([System.Runtime.InteropServices.In] int dx, [System.Runtime.InteropServices.In] int dy, [System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [System.Runtime.InteropServices.DispIdAttribute(1610940422)]
      void moveTo([System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y, [System.Runtime.InteropServices.In] bool inOwnCoordSystem = false);
   }
}
