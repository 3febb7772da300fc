namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    //
    // Summary:
    //     Represents an interface of a manager of two, interrelated instances of the Graph
    //     class. Use this interface to create an intergraph and manage edges between the
    //     graphs that this ITSBGraphManager links together.
    [ComImport]
    [Guid("9F43C1D9-AAEB-4312-AA2E-AFF9278B0C23")]
    [TypeLibType((short)0x1050)]
    public interface TSBGraphMgr : TSBGraphManager
    {
        //
        // Summary:
        //     Gets the ID of the instance of the GraphManager class that this interface is
        //     associated with.
        [DispId(1610743808)]
        int ID { [DispId(1610743808)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Creates an edge between the specified source and target nodes and adds it to
        //     the graph manager.
        //
        // Parameters:
        //   sourceNode:
        //     The node where this new edge begins.
        //
        //   targetNode:
        //     The node where the new edge ends.
        //
        // Returns:
        //     The new edge.
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBEdge addEdge([In] [MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In] [MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);

        //
        // Summary:
        //     Connects any unconnected intergraph edges that you may have created between
        //     graphs that this ITSBGraphManager manages.
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void connectIntergraphEdges();

        //
        // Summary:
        //     Checks whether the specified graph is contained in this ITSBGraphManager.
        //
        // Parameters:
        //   graph:
        //     The graph to check.
        //
        // Returns:
        //     TRUE if this ITSBGraphManager contains the specified graph; otherwise FALSE.
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool containsGraph([In] [MarshalAs(UnmanagedType.Interface)] TSBGraph graph);

        //
        // Summary:
        //     If true, all newly created intergraph edges remain unconnected. You also need
        //     to connect the edges manually. If false, all newly created intergraph edges
        //     become connected immediately. By default, intergraph edges are connected.
        //
        // Parameters:
        //   disabled:
        //     If TRUE, edges remain unconnected.
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void disableIntergraphEdgeConnection([In] bool disabled);

        //
        // Summary:
        //     Gets or sets the flag that disables tracking of unsaved changes in this ITSBGraphManager.
        [DispId(1610809348)]
        bool disableNeedsSaving { [DispId(1610809348)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809348)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        //
        // Summary:
        //     Disconnects all intergraph edges linked to this ITSBGraphManager.
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void disconnectIntergraphEdges();

        //
        // Summary:
        //     Inserts the specified edge and nodes that you want connected to the edge into
        //     the comprising graph.
        //
        // Parameters:
        //   edge:
        //     An intergraph edge.
        //
        //   sourceNode:
        //     The beginning node of the edge that you want to insert.
        //
        //   targetNode:
        //     The ending node of the edge that you want to insert.
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool insertEdge([In] [MarshalAs(UnmanagedType.Interface)] TSBEdge edge, [In] [MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In] [MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);

        //
        // Summary:
        //     Inserts a graph into the graph manager.
        //
        // Parameters:
        //   graph:
        //     The graph that you want to insert.
        //
        // Returns:
        //     TRUE if successful.
        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool insertGraph([In] [MarshalAs(UnmanagedType.Interface)] TSBGraph graph);

        //
        // Summary:
        //     Gets or sets the flag that indicates that unsaved changes exist in this graph manager.
        [DispId(1610809353)]
        bool needsSaving { [DispId(1610809353)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809353)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        //
        // Summary:
        //     Uses the TSDList interface to return the list of graphs that this GraphManager
        //     manages.
        [DispId(1610809355)]
        TSDList graphList { [DispId(1610809355)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        //
        // Summary:
        //     Returns an intergraph edge between the source graph and the target graph that
        //     you specify. If you set "undirected" to TRUE, the edge can be between the target
        //     graph and the source graph. The edge can then be [sourceGraph, targetGraph]
        //     or [targetGraph, sourceGraph].
        //
        // Parameters:
        //   sourceGraph:
        //     The beginning graph on the edge that is returned.
        //
        //   targetGraph:
        //     The ending graph on the edge that is returned.
        //
        //   undirected:
        //     If TRUE, the edge can be [targetGraph, sourceGraph].
        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBEdge incidentEdge([In] [MarshalAs(UnmanagedType.Interface)] TSBGraph sourceGraph, [In] [MarshalAs(UnmanagedType.Interface)] TSBGraph targetGraph, [In] bool undirected = false);

        //
        // Summary:
        //     Gets the intergraph that this Graph Manager contains.
        [DispId(1610809357)]
        TSBGraph intergraph { [DispId(1610809357)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns the intergraph as a TSBGraph through a method call rather than through the
        /// intergraph property getter declared just above. In a ComImport interface the order of
        /// declarations sets each member's vtable slot, so this method must stay between the
        /// intergraph getter and removeEdge. Moving, removing or inserting a member here shifts the
        /// slots of removeEdge, removeGraph and transferTopology, and calls would then reach the
        /// wrong native function. The DispId only governs late-bound IDispatch calls, not this slot
        /// order. The return value is marshaled as a COM interface pointer and wrapped for managed
        /// callers; a null pointer comes back as null, so check the result before using it.
        /// </summary>
        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSBGraph queryIntergraph();

        //
        // Summary:
        //     Remove the specified directed edge from the GraphManager’s intergraph, nodes,
        //     and view connectors.
        //
        // Parameters:
        //   edge:
        //     The edge to remove from the GraphManager.
        [DispId(1610809359)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool removeEdge([In] [MarshalAs(UnmanagedType.Interface)] TSBEdge edge);

        //
        // Summary:
        //     Removes the specified graph from the graph manager.
        //
        // Parameters:
        //   graph:
        //     The graph that you want to remove.
        //
        // Returns:
        //     TRUE if successful.
        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool removeGraph([In] [MarshalAs(UnmanagedType.Interface)] TSBGraph graph);

        //
        // Summary:
        //     Transfers the graph topology from the External GraphManager into the specified
        //     TSBGraphManager. You should use a GraphManager with the same IDs as the GraphManager
        //     that was saved into the file.
        //
        // Parameters:
        //   fromTransferGraphManager:
        //     Source GraphManager.
        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool transferTopology([In] [MarshalAs(UnmanagedType.Interface)] TSBGraphManager fromTransferGraphManager);
    }
}
