/*
 * Declares the COM dual interface for reading and setting per-node hierarchy layout values: level
 * numbers, port counts for each side, stretching and inversion flags, and a side offset. Calls go
 * to the COM object, so member order and DispIds must keep matching its type library.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Summary:
    //     Allows Hierarchy-related information to be attached to a specific node object.
    [ComImport(), Guid("33460B9D-05EC-43FC-9187-470F7F8DDD4E"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(4160)]
    public interface TSHNodeTailor : TSNodeTailor
    {
        // Summary:
        //     Gets the target's unique identifier.
        //
        // Returns:
        //     The target ID.
        [DispId(1610743808)]
        int ID { get; }
        [DispId(1610809344)]
        TSLayoutStyle layoutStyle { get; }
        [DispId(1610874880)]
        int minStretchableSize { get; set; }
        [DispId(1610874882)]
        int sideOffset { get; set; }
        [DispId(1610874884)]
        bool invertible { get; set; }
        [DispId(1610874886)]
        bool stretchable { get; set; }
        /// <summary>
        /// Reading and requesting a level use separate members: actualLevelNumber has no setter,
        /// and a level can be requested only through the desiredLevelNumber method.
        /// </summary>
        [DispId(1610874888)]
        int actualLevelNumber { get; }
        [DispId(1610874889)]
        void desiredLevelNumber([In] int desiredLevelNumber);
        [DispId(1610874890)]
        int numberOfBottomPorts { get; set; }
        [DispId(1610874892)]
        int numberOfLeftPorts { get; set; }
        [DispId(1610874894)]
        int numberOfRightPorts { get; set; }
        [DispId(1610874896)]
        int numberOfTopPorts { get; set; }
    }
}
