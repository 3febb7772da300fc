/*
 * Declares the COM dual interface for a label: type tests for the kind of graph object it is, a
 * user field, two owner graphs, integer geometry with an optional own-coordinate-system flag, a
 * BSTR name and a repositioned test. Member order sets the vtable slots and DispIds route
 * late-bound calls, so both must keep matching the type library.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{

    [ComImport(), Guid("7CE24E37-C54D-4F63-A9B5-512695D8C4D0"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(4160)]
    public interface TSLabel : TSGraphObject
    {
        // Summary:
        //     Gets the target's unique identifier.
        //
        // Returns:
        //     The target ID.
        [DispId(1610743808)]
        int ID { get; }
        /// <summary>
        /// No MarshalAs attribute overrides the bool results of the isX tests, so COM interop
        /// marshals them as VARIANT_BOOL by default.
        /// </summary>
        [DispId(1610809344)]
        bool isConnector();
        [DispId(1610809345)]
        bool isEdge();
        [DispId(1610809346)]
        bool isEdgeLabel();
        [DispId(1610809347)]
        bool isGraph();
        [DispId(1610809348)]
        bool isGraphLabel();
        [DispId(1610809349)]
        bool isLabel();
        [DispId(1610809350)]
        bool isNode();
        [DispId(1610809351)]
        bool isNodeLabel();
        [DispId(1610809352)]
        bool isPathEdge();
        [DispId(1610809353)]
        bool isPathNode();
        [DispId(1610809354)]
        int userField { get; set; }
        /// <summary>
        /// The two owner graphs are exposed with different types: logicalOwnerGraph as TSBGraph and
        /// graph as TSDGraph.
        /// </summary>
        [DispId(1610809356)]
        TSBGraph logicalOwnerGraph
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610874880)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        TSRect getBoundingRect([In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610874881)]
        int x { get; set; }
        [DispId(1610874883)]
        int y { get; set; }
        [DispId(1610874885)]
        int width { get; set; }
        [DispId(1610874887)]
        int height { get; set; }
        /// <summary>
        /// getOffset returns its results through its ref arguments. The caller passes two int
        /// variables, which are marshaled in and whose values come back after the call. Omitting
        /// inOwnCoordSystem passes false, as it does for setOffset, move, moveTo and resize.
        /// </summary>
        [DispId(1610874889)]
        void getOffset([In, Out] ref int offsetX, [In, Out] ref int offsetY, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610874890)]
        void setOffset([In] int offsetX, [In] int offsetY, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610874891)]
        void move([In] int dx, [In] int dy, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610874892)]
        void moveTo([In] int x, [In] int y, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610874893)]
        void resize([In] int width, [In] int height, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610874894)]
        TSDGraph graph
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610874895)]
        string name
        {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            [param: In]
            set;
        }
        [DispId(1610874897)]
        bool repositioned();
    }
}
