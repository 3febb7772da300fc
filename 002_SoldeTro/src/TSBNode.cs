namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    //
    // Summary:
    //     Provides access to nodes, which are graphical objects used as endpoints for edges.
    [ComImport]
    [TypeLibType((short)0x1050)]
    [Guid("7732A280-BDD9-47C7-A72E-6D0785CFC11D")]
    public interface TSBNode : TSGraphObject
    {
        // Summary:
        //     Gets the unique identifier for a graphical object in a graph.
        [DispId(1610743808)]
        int ID { [DispId(1610743808)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Verifies if a node is a connector.
        //
        // Returns:
        //     Returns TRUE if the node is a connector.
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isConnector();

        //
        // Summary:
        //     Verifies if a node is specifically an edge.
        //
        // Returns:
        //     Returns TRUE if the node is an edge.
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isEdge();

        //
        // Summary:
        //     Verifies if a node is specifically an edge label.
        //
        // Returns:
        //     Returns TRUE if the node is an edge label.
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isEdgeLabel();

        //
        // Summary:
        //     Verifies if a node is specifically a graph.
        //
        // Returns:
        //     Returns TRUE if the node is a graph.
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isGraph();

        //
        // Summary:
        //     Verifies if a node is specifically a graph label.
        //
        // Returns:
        //     Returns TRUE if the node is a graph label.
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isGraphLabel();

        //
        // Summary:
        //     Verifies if a node is specifically a label.
        //
        // Returns:
        //     Returns TRUE if the node is a label.
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isLabel();

        //
        // Summary:
        //     Verifies if a node is specifically a node.
        //
        // Returns:
        //     Returns TRUE if the node is a node.
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isNode();

        //
        // Summary:
        //     Verifies if a node is specifically a node label.
        //
        // Returns:
        //     Returns TRUE if the node is a node label.
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isNodeLabel();

        //
        // Summary:
        //     Used for the auto path tool.
        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isPathEdge();

        //
        // Summary:
        //     Used for the auto path tool.
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isPathNode();

        //
        // Summary:
        //     Gets or sets a user-defined value that is associated with the object.
        [DispId(1610809354)]
        int userField { [DispId(1610809354)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610809354)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        //
        // Summary:
        //     Gets the logical owner graph of the object.
        //
        // Returns:
        //     Returns the graph that logically owns this object.
        [DispId(1610809356)]
        TSBGraph logicalOwnerGraph { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610809356)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Gets the total number of edges to and from this node.
        //
        // Returns:
        //     Returns the total number of edges connected to the node.
        [DispId(1610874880)]
        int degree { [DispId(1610874880)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Disconnects all the edges from the node.
        //
        // Parameters:
        //   edgeDirection:
        //     The direction of the edges to disconnect.
        [DispId(1610874881)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void disconnectEdges([In] TSEdgeDirection edgeDirection);

        //
        // Summary:
        //     Gets the list of all edges that have their target at this node.
        //
        // Returns:
        //     The list of edges.
        [DispId(1610874882)]
        TSDList inEdgeList { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610874882)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Gets the list of all edges that have their source at this node.
        //
        // Returns:
        //     The list of edges.
        [DispId(1610874883)]
        TSDList outEdgeList { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610874883)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Gets the graph that owns and displays the graphical node.
        //
        // Returns:
        //     Returns the graph that owns the node.
        [DispId(1610874884)]
        TSBGraph ownerGraph { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610874884)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //
        // Summary:
        //     Transfers the target or source edges of the specified node to this node.
        //
        // Parameters:
        //   fromTransferNode:
        //     The node whose edges are transferred to this node.
        //
        //   edgeDirection:
        //     The direction (inbound or outbound) of the edge to transfer.
        [DispId(1610874885)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void transferEdges([In] [MarshalAs(UnmanagedType.Interface)] TSBNode fromTransferNode, [In] TSEdgeDirection edgeDirection);
    }
}
