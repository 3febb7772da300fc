/*
 * Declares the COM-imported interface for the native inspector window, which is shown against a
 * TSGraphDisplay. Callers can show or hide it, query whether it is visible, move and resize it,
 * and set its first column width and its titles. All calls go through the runtime wrapper to the
 * native object.
 */
namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x1040), Guid("0FC924C0-E244-43E0-AC3B-0F37E87B574F")]
    public interface TSObjectInspector
    {
        /// <summary>
        /// DispId -515 is the standard OLE window-handle ID. The handle arrives as a 32-bit int, so
        /// wrap it in an IntPtr before passing it to Win32 APIs.
        /// </summary>
        [ComAliasName("stdole.OLE_HANDLE"), DispId(-515)]
        int hWnd { [return: ComAliasName("stdole.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall), DispId(-515)] get; }

        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
        void hide();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        bool isShowing();
        /// <summary>
        /// If the last two arguments are omitted, the inspector opens on
        /// TS_SELECTED_NODE_PROPERTIES with TS_SHOW_INSPECTOR_ALL_PAGES. These defaults are
        /// compiled into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void show([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In] TSInspectorCurrentPage currentPage = TSInspectorCurrentPage.TS_SELECTED_NODE_PROPERTIES, [In] TSInspectorShowPages showPages = TSInspectorShowPages.TS_SHOW_INSPECTOR_ALL_PAGES);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void setWindowRect([In] int left = 0, [In] int top = 0, [In] int width = 0, [In] int height = 0);
        /// <summary>
        /// The results come back through the ref parameters, which C# requires to be assigned
        /// before the call, for example int l = 0, t = 0, w = 0, h = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void getWindowRect([In, Out] ref int left, [In, Out] ref int top, [In, Out] ref int width, [In, Out] ref int height);

        [DispId(0x60020006)]
        int firstColumnWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)] set; }

        [DispId(0x60020008)]
        string windowTitle { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)] set; }

        [DispId(0x6002000a)]
        string windowTitleNoGraph { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)] set; }
    }
}
