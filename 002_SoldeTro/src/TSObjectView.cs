/*
 * Declares the COM-imported view interface, which exposes a read-only class name and a settable
 * flag for showing default properties, both dispatched by fixed IDs to the native object.
 */
namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x1040), Guid("206EC7D0-5DAA-4430-8D96-F5DAD15D25A3")]
    public interface TSObjectView
    {
        [DispId(0x60020000)]
        string className { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)] get; }

        [DispId(0x60020001)]
        bool showDefaultProperties { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] set; }
    }
}
