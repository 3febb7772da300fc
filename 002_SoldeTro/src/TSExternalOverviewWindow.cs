namespace SoldeTro
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The overview window as a control of its own, hosted by the AxHost wrapper. Its events come
    /// through _DTSOverviewWindowEvents.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("F13DFCA3-DD47-419A-B1A5-F1F065D7DB14"), DefaultMember("hWnd")]
    public interface TSExternalOverviewWindow
    {
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0)]
        int hWnd { [return: ComAliasName("stdole.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }

        [DispId(0x60020001)]
        TSDisplayPreferences displayPreferences { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)] set; }

        /// <summary>
        /// Read-only, like the overview tool of TSOverviewWindow.
        /// </summary>
        [DispId(0x60020003)]
        TSTool overviewTool { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)] get; }
    }
}
