/*
 * Declares the COM-imported interface for the native overview window of a graph display. Callers
 * show it for a TSGraphDisplay, hide it, check whether it is visible, get or set its position and
 * size, read its tool and change its title.
 */
namespace SoldeTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0F9789E0-4849-4651-9152-23EEF773AE49"), TypeLibType((short) 0x1040)]
    public interface TSOverviewWindow
    {
        [ComAliasName("stdole.OLE_HANDLE"), DispId(-515)]
        int hWnd { [return: ComAliasName("stdole.OLE_HANDLE")] [MethodImpl(MethodImplOptions.InternalCall), DispId(-515)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        void hide();
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)]
        bool isShowing();
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
        void show([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void setWindowRect([In] int left = 0, [In] int top = 0, [In] int width = 0, [In] int height = 0);
        /// <summary>
        /// This follows the same in/out pattern as the inspector: assign all four variables first,
        /// then read left, top, width and height from them after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void getWindowRect([In, Out] ref int left, [In, Out] ref int top, [In, Out] ref int width, [In, Out] ref int height);

        /// <summary>
        /// The getter has no setter, so managed code can retrieve the window's tool but cannot
        /// replace it.
        /// </summary>
        [DispId(0x60020006)]
        TSTool overviewTool { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)] get; }

        [DispId(0x60020007)]
        string windowTitle { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)] set; }
    }
}
