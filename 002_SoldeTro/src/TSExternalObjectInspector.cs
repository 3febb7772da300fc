/*
 * Exposes the inspector control's window handle and three settings as dispatch properties. Each
 * read-write property uses one DispId for both its getter and its setter, so COM reaches both
 * through the same member id.
 */
namespace SoldeTro
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The inspector as a control of its own, hosted by the AxHost wrapper. Its events come
    /// through _DTSObjectInspectorEvents.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("C63BDF4C-9A14-49D1-87C2-9EC8090CED54"), DefaultMember("hWnd")]
    public interface TSExternalObjectInspector
    {
        /// <summary>
        /// DispId 0 makes hWnd the dispatch default value, which agrees with the DefaultMember
        /// attribute. It is read-only and crosses COM as a 32-bit int.
        /// </summary>
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0)]
        int hWnd { [return: ComAliasName("stdole.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }

        /// <summary>
        /// The ids rise by two (0x60020001, 0x60020003, 0x60020005), one id per property, shared by
        /// its get and set.
        /// </summary>
        [DispId(0x60020001)]
        TSInspectorCurrentPage currentPage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] set; }

        [DispId(0x60020003)]
        TSInspectorShowPages showPages { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)] set; }

        /// <summary>
        /// A plain int; the shown code sets no range for it.
        /// </summary>
        [DispId(0x60020005)]
        int firstColumnWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)] set; }
    }
}
