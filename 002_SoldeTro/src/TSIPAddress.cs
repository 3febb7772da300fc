/*
 * Declares the COM dual interface for an IP address object. Its text form travels as a BSTR, and
 * the object answers class A, B and C tests, derives a subnet address from a mask, and compares
 * itself with another address.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [ComImport(), Guid("909D1E9A-FC2A-4D89-B332-879CA77ECAFB"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(4160)]
    public interface TSIPAddress : TSObject
    {
        // Summary:
        //     Gets the target's unique identifier.
        //
        // Returns:
        //     The target ID.
        [DispId(1610743808)]
        int ID { get; }
        [DispId(1610809344)]
        string IPString
        {
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            [param: In]
            set;
        }
        /// <summary>
        /// getSubnetAddress and sameNetwork take other COM objects as interface pointers, and
        /// getSubnetAddress returns its answer as a TSIPAddress.
        /// </summary>
        [DispId(1610809346)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        TSIPAddress getSubnetAddress([In, MarshalAs(UnmanagedType.Interface)] TSSubnetMask subnetMask);
        [DispId(1610809347)]
        bool isClassA { get; }
        [DispId(1610809348)]
        bool isClassB { get; }
        [DispId(1610809349)]
        bool isClassC { get; }
        [DispId(1610809350)]
        bool sameNetwork([In, MarshalAs(UnmanagedType.Interface)] TSIPAddress IPAddress);
    }
}
