/*
 * Declares a COM dual interface for an object that holds a set of TSBGraph instances, exposed
 * through insertGraph, removeGraph, containsGraph and graphList. It derives from TSObject rather
 * than TSGraphObject, so it has no is* type tests or userField. It also declares manager-level
 * counterparts of TSBGraph members: addEdge, insertEdge, removeEdge, intergraph edge connection,
 * saving flags and transferTopology.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// The order of attributes does not matter. The Guid alone identifies the IID that the COM
    /// object must expose for a cast to TSBGraphManager to succeed.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("9DFC7909-66CF-4E72-B850-94E7B7742C21")]
    [ComImport()]
    public interface TSBGraphManager : TSObject
    {
        /// <summary>
        /// ID is redeclared from the base so that it takes the first slot of this interface's
        /// vtable.
        /// </summary>
        [DispId(0x60020000)]
        int ID { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBEdge addEdge([In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void connectIntergraphEdges();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        bool containsGraph([In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
        /// <summary>
        /// Unlike TSBGraph's property of the same name, this is a method with only a setter role.
        /// No member here reads the value back.
        /// </summary>
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall)]
        void disableIntergraphEdgeConnection([In] bool disabled);
        [DispId(0x60030004)]
        bool disableNeedsSaving { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)] [param: In] set; }
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall)]
        void disconnectIntergraphEdges();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        bool insertEdge([In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge, [In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall)]
        bool insertGraph([In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
        [DispId(0x60030009)]
        bool needsSaving { [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x6003000B)]
        TSDList graphList { [DispId(0x6003000B), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This incidentEdge takes graphs rather than nodes, and the C# compiler supplies
        /// undirected = false when it is omitted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6003000C), MethodImpl(MethodImplOptions.InternalCall)]
        TSBEdge incidentEdge([In, MarshalAs(UnmanagedType.Interface)] TSBGraph sourceGraph, [In, MarshalAs(UnmanagedType.Interface)] TSBGraph targetGraph, [In] bool undirected = false);
        /// <summary>
        /// The intergraph property and queryIntergraph both return TSBGraph but occupy separate
        /// DispIds and vtable slots. Neither can be deleted without shifting the members after it.
        /// </summary>
        [DispId(0x6003000D)]
        TSBGraph intergraph { [DispId(0x6003000D), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000E)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBGraph queryIntergraph();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000F)]
        bool removeEdge([In, MarshalAs(UnmanagedType.Interface)] TSBEdge edge);
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall)]
        bool removeGraph([In, MarshalAs(UnmanagedType.Interface)] TSBGraph graph);
        /// <summary>
        /// The argument is a whole TSBGraphManager, unlike TSBGraph.transferTopology, which takes a
        /// single graph.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        bool transferTopology([In, MarshalAs(UnmanagedType.Interface)] TSBGraphManager fromTransferGraphManager);
    }
}
