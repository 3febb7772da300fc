/*
 * Declares the COM dual interface for one hierarchy level of a diagram: its number, its node list,
 * its owner graph and its neighbouring levels through nextLevel and previousLevel, plus reading
 * its bounds and moving it. Member order fixes the vtable slots for early-bound calls, and each
 * DispId routes late-bound IDispatch calls, so both must keep matching the COM type library.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{

    [ComImport(), Guid("8794F134-80CA-4738-88DC-3559AF860CF3"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(4160)]
    public interface TSHLevel : TSObject
    {
        /// <summary>
        /// ID has the same DispId as ID on the other interfaces here, so late-bound callers reach
        /// it the same way on each of these objects.
        /// </summary>
        [DispId(1610743808)]
        int ID { get; }
        [DispId(1610809344)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        TSRect getBoundingRect([In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610809345)]
        void move([In] int dx, [In] int dy, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610809346)]
        void moveTo([In] int x, [In] int y, [In, Optional, DefaultParameterValue(false)] bool inOwnCoordSystem);
        [DispId(1610809347)]
        int number { get; }
        [DispId(1610809348)]
        TSHLevel nextLevel
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610809349)]
        TSDList nodeList
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610809350)]
        TSDGraph ownerGraph
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        [DispId(1610809351)]
        TSHLevel previousLevel
        {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
    }
}
