/*
 * Declares a COM command interface with two initializers, one taking a graph and one taking
 * explicit node and edge lists, plus a read-write flag.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [ComImport(), Guid("564EBFB4-B157-4C05-85D1-3EECD1D3B1EA"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(4160)]
    public interface TSHideCmd : TSCommand
    {
        [DispId(1610809344)]
        void initHideSelected([In, MarshalAs(UnmanagedType.Interface)] TSGraph graph, [In, Optional, DefaultParameterValue(true)] bool deep, [In, Optional, DefaultParameterValue(false)] bool withLayout);
        /// <summary>
        /// If edgeList is omitted, a null interface pointer is passed, and withLayout defaults to
        /// false.
        /// </summary>
        [DispId(1610809345)]
        void init([In, MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] TSDList edgeList, [In, Optional, DefaultParameterValue(false)] bool withLayout);
        [DispId(1610809346)]
        bool fitInWindowAfterLayout { get; set; }
    }
}
