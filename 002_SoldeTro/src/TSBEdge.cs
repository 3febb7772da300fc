/*
 * Declares a COM dual interface for an edge, so managed code can call an object outside .NET
 * early-bound through vtable slots or late-bound through each member's DispId. Edge members take
 * and return TSBNode and TSBGraph interface pointers. These are the same types TSBGraph and
 * TSBGraphManager hand out, so one set of wrappers passes between all three interfaces.
 */
using System;

namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid tells the runtime that a COM object implements TSBEdge. If a COM
    /// object does not expose this IID, casting it to TSBEdge throws InvalidCastException.
    /// </summary>
    [ComImport]
    [Guid("DBF39D91-2197-4F23-94E1-13E5052EFF3B")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface TSBEdge : TSGraphObject
    {
        /// <summary>
        /// ID and the is* tests repeat TSGraphObject's members because a ComImport interface does
        /// not place inherited members in its own vtable. Removing or reordering them shifts every
        /// later slot, so early-bound calls would reach the wrong method.
        /// </summary>
        [DispId(0x60020000)]
        int ID { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60030000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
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
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall)]
        bool isNode();
        [DispId(0x60030007), MethodImpl(MethodImplOptions.InternalCall)]
        bool isNodeLabel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)]
        bool isPathEdge();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        bool isPathNode();
        /// <summary>
        /// The getter and setter share one DispId because IDispatch tells property get from put by
        /// invoke flags, not by number.
        /// </summary>
        [DispId(0x6003000A)]
        int userField { [DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x6003000A), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x6003000C)]
        TSBGraph logicalOwnerGraph { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000C)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Arguments go source first, then target, the same order as TSBGraph.addEdge and
        /// insertEdge.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)]
        bool connect([In, MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In, MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        [DispId(0x60040001), MethodImpl(MethodImplOptions.InternalCall)]
        bool disconnect();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040002)]
        bool connected();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040003)]
        bool disconnected();
        /// <summary>
        /// The C# compiler inserts the default false at each call site that omits the argument, so
        /// changing it affects callers only once they are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)]
        bool isMultiEdge([In] bool undirected = false);
        [DispId(0x60040005)]
        TSBNode targetNode { [DispId(0x60040005), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60040006)]
        TSBNode sourceNode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040006)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60040007)]
        TSBGraph ownerGraph { [DispId(0x60040007), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// FHidden hides toNode and fromNode from type-library browsers, but they stay callable and
        /// keep their vtable slots after ownerGraph.
        /// </summary>
        [DispId(0x60040008)]
        TSBNode toNode { [DispId(0x60040008), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60040009)]
        TSBNode fromNode { [DispId(0x60040009), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
