/*
 * Declares a COM dual interface for a graph whose nodes and edges are created, inserted and
 * removed through calls into a COM object, reachable by vtable or by DispId. addNode and addEdge
 * return TSBNode and TSBEdge pointers, and callers pass those pointers back into insertEdge,
 * removeEdge, removeNode and incidentEdge. Node, edge and disconnected-edge collections come back
 * as TSDList interfaces, not managed arrays. ownerGraphManager links each graph to a
 * TSBGraphManager, which declares manager-level versions of the edge, intergraph and saving
 * members declared here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// This GUID differs from TSBEdge's, so a COM object answers a cast to this interface only if
    /// it exposes this IID.
    /// </summary>
    [ComImport]
    [Guid("60BBAE65-AB69-422D-B497-2C5041F055CA")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSBGraph : TSGraphObject
    {
        /// <summary>
        /// These base members are redeclared so the vtable lines up with the COM interface. Their
        /// declaration order must be kept, since each later member's slot depends on it.
        /// </summary>
        [DispId(0x60020000)]
        int ID { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)]
        bool isConnector();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        bool isEdge();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        bool isEdgeLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)]
        bool isGraph();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)]
        bool isGraphLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        bool isLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        bool isNode();
        [DispId(0x60030007), MethodImpl(MethodImplOptions.InternalCall)]
        bool isNodeLabel();
        [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall)]
        bool isPathEdge();
        [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall)]
        bool isPathNode();
        [DispId(0x6003000A)]
        int userField { [DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x6003000C)]
        TSBGraph logicalOwnerGraph { [DispId(0x6003000C), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60040000), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBNode addNode();
        /// <summary>
        /// Both nodes are marshaled as COM interface pointers, so a null node reaches the COM
        /// object as a null pointer and is not rejected on the managed side.
        /// </summary>
        [DispId(0x60040001), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBEdge addEdge([In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040002)]
        void connectIntergraphEdges();
        /// <summary>
        /// Here this is a read/write property, while TSBGraphManager declares the same name as a
        /// method taking a bool. Code moved between the two interfaces must change from assignment
        /// to a call.
        /// </summary>
        [DispId(0x60040003)]
        bool disableIntergraphEdgeConnection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040003)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040003)] [param: In] set; }
        [DispId(0x60040005)]
        bool disableNeedsSaving { [DispId(0x60040005), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60040005), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040007)]
        void disconnectIntergraphEdges();
        [DispId(0x60040008), MethodImpl(MethodImplOptions.InternalCall)]
        void emptyTopology();
        /// <summary>
        /// Unlike addEdge, which returns a new edge, insertEdge takes an existing TSBEdge with its
        /// endpoints and reports the outcome only as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040009)]
        bool insertEdge([In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge, [In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000A)]
        bool insertNode([In, MarshalAs(UnmanagedType.Interface)] TSBNode node);
        [DispId(0x6004000B)]
        bool needsSaving { [DispId(0x6004000B), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000B)] [param: In] set; }
        /// <summary>
        /// Each read of this property is a separate COM call. A loop that reads it repeatedly makes
        /// one cross-boundary call per read.
        /// </summary>
        [DispId(0x6004000D)]
        TSDList disconnectedEdgeList { [DispId(0x6004000D), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6004000E)]
        TSDList edgeList { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000E)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// As with TSBEdge.isMultiEdge, the C# compiler fills in undirected = false at each call
        /// site that omits it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6004000F)]
        TSBEdge incidentEdge([In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode, [In] bool undirected = false);
        [DispId(0x60040010)]
        TSDList nodeList { [DispId(0x60040010), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The hidden ownerGraphMgr below also returns TSBGraphManager. It must stay declared last
        /// so this interface's slot count and order are unchanged.
        /// </summary>
        [DispId(0x60040011)]
        TSBGraphManager ownerGraphManager { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040011)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040012)]
        bool removeEdge([In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040013)]
        bool removeNode([In, MarshalAs(UnmanagedType.Interface)] TSBNode node);
        /// <summary>
        /// The source is another TSBGraph. TSBGraphManager.transferTopology takes a manager
        /// instead, so the two are not interchangeable.
        /// </summary>
        [DispId(0x60040014), MethodImpl(MethodImplOptions.InternalCall)]
        bool transferTopology([In, MarshalAs(UnmanagedType.Interface)] TSBGraph fromTransferGraph);
        [DispId(0x60040015)]
        TSBGraphManager ownerGraphMgr { [DispId(0x60040015), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
