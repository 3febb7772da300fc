/*
 * Declares a COM command interface that is initialized with a graph and a label selection value;
 * deep is true when omitted.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [ComImport(), Guid("17B3C5F3-2CAB-4A63-83AA-F56014606584"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(4160)]
    public interface TSLabelLayoutCmd : TSCommand
    {
        [DispId(1610809344)]
        void init([In, MarshalAs(UnmanagedType.Interface)] TSGraph graph, [In] TSLabelSelection labelSelection, [In, Optional, DefaultParameterValue(true)] bool deep);
    }
}
