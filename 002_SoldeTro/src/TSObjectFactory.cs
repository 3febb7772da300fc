/*
 * Declares the COM-imported factory interface that managed code uses to get new views, tools,
 * commands, points, rectangles and lists from the native graph component, and to read or replace
 * the default views it hands out. Every member is InternalCall, so the runtime-callable wrapper
 * forwards each call to the COM object. Strings go out as BSTRs, and interface pointers come back
 * wrapped as managed interfaces.
 */
namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The TypeLibType flags 0x1040 mark a dual, dispatchable interface. The GUID is the interface
    /// ID the wrapper queries for, so it must match the native type library exactly.
    /// </summary>
    [ComImport, Guid("7FE480CC-BCEB-49C6-AC09-EA296F4D115F"), TypeLibType((short) 0x1040)]
    public interface TSObjectFactory : TSFactory
    {
        /// <summary>
        /// This property is read-only. Its dispatch ID lies in the 0x6002 range while every other
        /// member here uses 0x6003, and all IDs must stay as declared because late-bound callers
        /// dispatch by number.
        /// </summary>
        [DispId(0x60020000)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }

        /// <summary>
        /// The getter and setter share one dispatch ID, as COM property accessors do. Assigning
        /// passes the managed interface back to the native object as a COM interface pointer.
        /// </summary>
        [DispId(0x60030000)]
        TSEdgeView defaultEdgeView { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)] set; }

        [DispId(0x60030002)]
        TSNodeView defaultExpandedNodeView { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)] set; }

        [DispId(0x60030004)]
        TSGraphView defaultGraphView { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)] set; }

        [DispId(0x60030006)]
        TSLabelView defaultLabelView { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)] set; }

        [DispId(0x60030008)]
        TSNodeView defaultNodeView { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)] set; }

        [DispId(0x6003000A)]
        TSConnectorView defaultConnectorView { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000A)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000A)] set; }

        /// <summary>
        /// The description string is only forwarded as a BSTR, and the native side interprets it.
        /// The node, edge, label, connector, tool and command creators below follow the same
        /// pattern.
        /// </summary>
        [DispId(0x6003000C), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSGraphView newGraphView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        [DispId(0x6003000D), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSNodeView newNodeView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        [DispId(0x6003000E), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSEdgeView newEdgeView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        [DispId(0x6003000F), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSLabelView newLabelView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSConnectorView newConnectorView([In, MarshalAs(UnmanagedType.BStr)] string viewDescription);
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSTool newTool([In, MarshalAs(UnmanagedType.BStr)] string toolDescription);
        [DispId(0x60030012), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSCommand newCommand([In, MarshalAs(UnmanagedType.BStr)] string commandDescription);
        /// <summary>
        /// Both coordinates default to 0, so newPoint() yields a point at the origin. The C#
        /// compiler fills in these optional values at each call site.
        /// </summary>
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint newPoint([In] int x = 0, [In] int y = 0);
        /// <summary>
        /// The parameters name edges rather than sizes. For a 100-by-50 rectangle at (10, 20), that
        /// reads as newRect(10, 20, 110, 70).
        /// </summary>
        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect newRect([In] int left = 0, [In] int top = 0, [In] int right = 0, [In] int bottom = 0);
        /// <summary>
        /// Every list creator returns the same TSDList type, so the compiler cannot tell a node
        /// list from an edge list. The caller must keep track of which method produced each list.
        /// </summary>
        [DispId(0x60030015), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newNodeList();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newEdgeList();
        [DispId(0x60030017), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newGraphList();
        [DispId(0x60030018), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newNodeLabelList();
        [DispId(0x60030019), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newEdgeLabelList();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newGraphLabelList();
        [DispId(0x6003001b), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newPointList();
        [DispId(0x6003001c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSDList newList();
        /// <summary>
        /// The result is a plain object marshalled through IDispatch. Callers either cast it to a
        /// known COM interface, which triggers a QueryInterface, or use it late-bound through
        /// dynamic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001d)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object loadExtensionFactory([In, MarshalAs(UnmanagedType.BStr)] string description);
    }
}
