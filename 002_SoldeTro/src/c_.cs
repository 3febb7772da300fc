/*
 * Declares the managed side of a COM type library for a graph display and layout component: plain
 * enums for dialog kinds, layout directions, packing and tiling of disconnected parts, preference
 * pages and drag-drop effects, and three COM interfaces whose members have no bodies and are
 * dispatched by the runtime to the native object. Every interface member carries a DispId and is
 * marked as an internal call, and the MarshalAs attributes decide how each argument crosses the
 * boundary: bools as VARIANT_BOOL, ints as 32-bit integers, doubles as 8-byte reals, strings as
 * BSTRs and objects as interface pointers. Enum values cross as 32-bit integers, so the native
 * side sees their numbers, not their names. A preferences dialog works on the graph display passed
 * to show or doModal, and the marquee tool gets its points through init.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Generated from IDL enum "TSDialogType"
    [Guid("46FFA65E-880E-408B-834B-0BA4EE127C7E")]
    public enum TSDialogType
    {
        /// <summary>
        /// The numbers are what reach the COM side, so renumbering a member keeps its name but
        /// sends a different value.
        /// </summary>
        TS_DIALOGTYPE_CONSTRAINT_DIALOG = 0,
        TS_DIALOGTYPE_DIAGRAMMING_DIALOG = 1,
        TS_DIALOGTYPE_LAYOUT_DIALOG = 2,
        TS_DIALOGTYPE_OBJECT_INSPECTOR = 3,
        TS_DIALOGTYPE_OVERVIEW_WINDOW = 4,
        TS_DIALOGTYPE_PREFERENCES_DIALOG = 5
    }

    // Generated from IDL enum "TSDirection"
    [Guid("DF8DD4CF-7377-4036-A45C-9E4328B53920")]
    public enum TSDirection
    {
        /// <summary>
        /// The four concrete directions take 0 to 3 and UNDEFINED follows at 4, so code that treats
        /// 0..3 as a direction must handle 4 on its own.
        /// </summary>
        TS_DIRECTION_LEFT_TO_RIGHT = 0,
        TS_DIRECTION_BOTTOM_TO_TOP = 1,
        TS_DIRECTION_RIGHT_TO_LEFT = 2,
        TS_DIRECTION_TOP_TO_BOTTOM = 3,
        TS_DIRECTION_UNDEFINED = 4
    }

    // Generated from IDL enum "TSDisconnectedLayoutStyle"
    [Guid("060700C1-50F4-45B6-B269-AB1D46EF6703")]
    public enum TSDisconnectedLayoutStyle
    {
        /// <summary>
        /// Only 0 and 1 are named; an int cast to this type from any other number still compiles
        /// and is passed through as that number.
        /// </summary>
        TS_DISCONNECTED_PACK = 0,
        TS_DISCONNECTED_TILE = 1
    }

    // Generated from IDL enum "TSDisconnectedPackingStyle"
    [Guid("9C4BA839-21DE-4491-81C3-5D97FB032D13")]
    public enum TSDisconnectedPackingStyle
    {
        /// <summary>
        /// Five targets numbered 0 to 4 in declaration order, with the middle target last at 4.
        /// </summary>
        TS_DISCONNECTED_PACK_TOWARDS_UPPER_LEFT = 0,
        TS_DISCONNECTED_PACK_TOWARDS_LOWER_LEFT = 1,
        TS_DISCONNECTED_PACK_TOWARDS_UPPER_RIGHT = 2,
        TS_DISCONNECTED_PACK_TOWARDS_LOWER_RIGHT = 3,
        TS_DISCONNECTED_PACK_TOWARDS_MIDDLE = 4
    }

    // Generated from IDL enum "TSDisconnectedTilingStyle"
    [Guid("0108F8B6-0CA2-4978-8D2E-7C6CE8EE49B2")]
    public enum TSDisconnectedTilingStyle
    {
        /// <summary>
        /// Grid, rows and columns are 0, 1 and 2; these are plain sequential values, not bit flags.
        /// </summary>
        TS_DISCONNECTED_TILE_TO_GRID = 0,
        TS_DISCONNECTED_TILE_TO_ROWS = 1,
        TS_DISCONNECTED_TILE_TO_COLUMNS = 2
    }

    // Generated from IDL interface "TSDisplayPreferences"
    [ComImport()]
    [Guid("93903E98-1345-46A4-9685-A56DC99E2DFD")]
    [TypeLibType(0x1040)]
    public interface TSDisplayPreferences
    {
        /// <summary>
        /// The interface's TypeLibType value 0x1040 combines the dual and dispatchable flags. With
        /// no InterfaceType attribute the runtime treats the interface as dual, so calls go through
        /// vtable slots laid out in declaration order. Inserting, removing or reordering members or
        /// accessors here would route calls to the wrong native slot even though the DispIds stay
        /// correct.
        /// </summary>
        [DispId(0X60020000)]
        bool autoHideScrollBars
        {
            // The setter turns the C# bool into a 16-bit VARIANT_BOOL, where true is -1 and false
            // is 0.
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020000)]
            set;
            // The getter reads the same 16-bit VARIANT_BOOL back into a bool; get and set share
            // one DispId and differ only by the invoke kind.
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020000)]
            get;
        }
        /// <summary>
        /// DispIds step by two from one read-write property to the next, 0x60020000 then
        /// 0x60020002, while the getter and setter of one property share the same id.
        /// </summary>
        [DispId(0X60020002)]
        bool autoFitInWindow
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020002)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020002)]
            get;
        }
        [DispId(0X60020004)]
        bool blinkSelectedAfterLayout
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020004)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020004)]
            get;
        }
        [DispId(0X60020006)]
        bool keepFocalPointSingleSelected
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020006)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020006)]
            get;
        }
        [DispId(0X60020008)]
        bool blinkUnfoldedNodes
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020008)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0X60020008)]
            get;
        }
        [DispId(0x6002000A)]
        bool blinkUnhiddenNodes
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000A)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000A)]
            get;
        }
        [DispId(0x6002000C)]
        bool blinkNewFolders
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000C)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000C)]
            get;
        }
        [DispId(0x6002000E)]
        bool disableAutoScrolling
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000E)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002000E)]
            get;
        }
        [DispId(0x60020010)]
        bool disableScrollRangeGrowing

        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020010)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020010)]
            get;
        }
        [DispId(0x60020012)]
        bool showToolTips
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020012)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020012)]
            get;
        }
        /// <summary>
        /// Marshaled as a plain 32-bit integer; nothing on the managed side limits the range, so
        /// any int written is passed through unchanged.
        /// </summary>
        [DispId(0x60020014)]
        int blinkInterval
        {
            [param: In, MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020014)]
            set;
            [return: MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020014)]
            get;
        }
        [DispId(0x60020016)]
        int blinkSequences
        {
            [param: In, MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020016)]
            set;
            [return: MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020016)]
            get;
        }
        /// <summary>
        /// Zoom limits cross as 8-byte doubles; no check here keeps the minimum below the maximum,
        /// so that is left to the native object.
        /// </summary>
        [DispId(0x60020018)]
        double minZoomLevel
        {
            [param: In, MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020018)]
            set;
            [return: MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020018)]
            get;
        }
        [DispId(0x6002001a)]
        double maxZoomLevel

        {
            [param: In, MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001a)]
            set;
            [return: MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001a)]
            get;
        }
        [DispId(0x6002001c)]

        double minInPlaceTextEditZoomLevel

        {
            [param: In, MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001c)]
            set;
            [return: MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001c)]
            get;
        }
        [DispId(0x6002001e)]

        double maxInPlaceTextEditZoomLevel

        {
            [param: In, MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001e)]
            set;
            [return: MarshalAs(UnmanagedType.R8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002001e)]
            get;
        }
        [DispId(0x60020020)]
        int edgeNavigationInterval

        {
            [param: In, MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020020)]
            set;
            [return: MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020020)]
            get;
        }
        [DispId(0x60020022)]
        bool edgeNavigationFollowPath
        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020022)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020022)]
            get;
        }
        [DispId(0x60020024)]
        bool fitInWindowOnSwitchGraph

        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020024)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020024)]
            get;
        }
        /// <summary>
        /// The colour is passed as a raw 32-bit int, and the interop layer does no conversion of
        /// it.
        /// </summary>
        [DispId(0x60020026)]
        int selectedColor
        {
            [param: In, MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020026)]
            set;
            [return: MarshalAs(UnmanagedType.I4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020026)]
            get;
        }
        [DispId(0x60020028)]
        bool comicStyleToolTips

        {
            [param: In, MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020028)]
            set;
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020028)]
            get;
        }
        /// <summary>
        /// Read-only and returned as a COM interface pointer wrapped by the runtime; the reference
        /// itself can't be replaced through this interface.
        /// </summary>
        [DispId(0x6002002a)]
        TSDrawingLayerInfo drawingLayerInfo
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6002002a)]
            get;
        }

    }

        // Generated from IDL interface "TSDisplayPreferencesDialog"
        [ComImport()]
        [Guid("21BDFD18-F86F-4BFA-958F-B586F3B63462")]
        [TypeLibType(0x1040)]
        public interface TSDisplayPreferencesDialog
        {
            /// <summary>
            /// This is a method rather than a property, so a help file name can be set through it
            /// but not read back through this interface.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            void contextHelpFileName([In, MarshalAs(UnmanagedType.BStr)] string contextHelpFileName);
            /// <summary>
            /// -515 is the standard OLE dispatch id for a window handle, and the OLE_HANDLE alias
            /// marks the int as that handle type; the handle is read-only here.
            /// </summary>
            [DispId(-515)]
            [ComAliasName("stdole.OLE_HANDLE")]
            int hWnd
            {
                [return: ComAliasName("stdole.OLE_HANDLE")]
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(-515)]
                get;
            }
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020002)]
            void helpFileName([In, MarshalAs(UnmanagedType.BStr)] string helpFileName);
            /// <summary>
            /// graphDisplay is required and the rest default to all pages (3), help and
            /// context-help buttons shown, and icons hidden. C# copies these defaults into each
            /// caller's compiled call, so changing them here only reaches callers that are
            /// recompiled. The VARIANT_BOOL result comes back as a bool.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020003)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            bool doModal([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In] TSDisplayPreferencesPages pageFlags = TSDisplayPreferencesPages.TS_SHOW_ALL_PREFERENCE_PAGES, [In] bool showHelpButton = true, [In] bool showContextHelpButton = true, [In] bool showIcons = false);
            /// <summary>
            /// hide and isShowing give callers a way to close the dialog and to check its state
            /// after show.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020004)]
            void hide();
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020005)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            bool isShowing();
            /// <summary>
            /// Takes the same arguments and defaults as doModal, but returns nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020006)]
            void show([In, MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In] TSDisplayPreferencesPages pageFlags = TSDisplayPreferencesPages.TS_SHOW_ALL_PREFERENCE_PAGES, [In] bool showHelpButton = true, [In] bool showContextHelpButton = true, [In] bool showIcons = false);
            /// <summary>
            /// Optional plus DefaultParameterValue(0) makes both coordinates optional, so
            /// setWindowPos() with no arguments sends 0 for left and 0 for top.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020007)]
            void setWindowPos([In, Optional, DefaultParameterValue(0)] int left, [In, Optional, DefaultParameterValue(0)] int top);
            /// <summary>
            /// Both arguments are ref with In and Out, so C# requires them to be assigned before
            /// the call, and the native results are copied back. For example, int l = 0, t = 0;
            /// getWindowPos(ref l, ref t) leaves l and t holding what the COM object wrote.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x60020008)]
            void getWindowPos([In, MarshalAs(UnmanagedType.I4)] [Out] ref int left, [In, MarshalAs(UnmanagedType.I4)] [Out] ref int top);
            /// <summary>
            /// The title crosses as a BSTR in both directions; get and set share DispId 0x60020009.
            /// </summary>
            [DispId(0x60020009)]
            string windowTitle
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x60020009)]
                [param: In, MarshalAs(UnmanagedType.BStr)]
                set;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x60020009)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
            }

        }

            // Generated from IDL enum "TSDisplayPreferencesPages"
            [Guid("C529D69F-8991-43E8-A054-3B23191151C1")]
            public enum TSDisplayPreferencesPages
            {
                /// <summary>
                /// The pages are bits: drawing layer 1 and graph display 2, and ALL is 3, which is
                /// 1 | 2. The default in show and doModal therefore sets both bits, while passing 1
                /// sets only the drawing layer bit.
                /// </summary>
                TS_SHOW_DRAWING_LAYER_PAGE = 1,
                TS_SHOW_GRAPH_DISPLAY_PAGE = 2,
                TS_SHOW_ALL_PREFERENCE_PAGES = 3
            }

            // Generated from IDL enum "TSDragDropEffect"
            [Guid("096AE172-487E-4DDD-BC1E-3122D2D5613B")]
            public enum TSDragDropEffect
            {
                /// <summary>
                /// NONE is 0 (no bits set), and COPY, MOVE and LINK are single bits 1, 2 and 4, so
                /// they combine by bitwise OR; for example COPY | MOVE gives 3.
                /// </summary>
                TS_DROPEFFECT_NONE = 0,
                TS_DROPEFFECT_COPY = 1,
                TS_DROPEFFECT_MOVE = 2,
                TS_DROPEFFECT_LINK = 4,
                /// <summary>
                /// -2147483648 is 0x80000000, the top bit of a 32-bit int, and it appears negative
                /// because the enum's underlying type is signed int. It still combines with the
                /// other values by OR without overlapping them.
                /// </summary>
                TS_DROPEFFECT_SCROLL = -2147483648
            }

            // Generated from IDL interface "TSDrawMarqueeTool"
            [ComImport()]
            [Guid("3753FC2F-1C3F-4833-A4D1-280B1A25E2EF")]
            [TypeLibType(0x1040)]
            public interface TSDrawMarqueeTool : TSTool
            {
                /// <summary>
                /// The property is typed as TSCursorType but marshaled as I4, so the enum crosses
                /// as its 32-bit number.
                /// </summary>
                [DispId(0x60020000)]
                TSCursorType cursorID
                {
                    [param: In, MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020000)]
                    set;
                    [return: MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020000)]
                    get;
                }
                /// <summary>
                /// This is a second cursor id with its own DispId, separate from cursorID; setting
                /// one does not change the other through this declaration.
                /// </summary>
                [DispId(0x60020002)]
                TSCursorType mouseDownCursorID

                {
                    [param: In, MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020002)]
                    set;
                    [return: MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020002)]
                    get;
                }
                /// <summary>
                /// Cursor file names cross as BSTRs, and each has its own DispId pair, separate
                /// from the cursor ids above.
                /// </summary>
                [DispId(0x60020004)]
                string cursorFileName
                {
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020004)]
                    set;
                    [return: MarshalAs(UnmanagedType.BStr)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020004)]
                    get;
                }
                [DispId(0x60020006)]
                string mouseDownCursorFileName

                {
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020006)]
                    set;
                    [return: MarshalAs(UnmanagedType.BStr)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020006)]
                    get;
                }
                /// <summary>
                /// The handle is passed as a 32-bit int, like hWnd on the dialog interface.
                /// </summary>
                [DispId(0x60020008)]
                int cursorAppHandle
                {
                    [param: In, MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020008)]
                    set;
                    [return: MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020008)]
                    get;
                }
                [DispId(0x6002000a)]
                int mouseDownCursorAppHandle

                {
                    [param: In, MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x6002000a)]
                    set;
                    [return: MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x6002000a)]
                    get;
                }
                /// <summary>
                /// This is a free 32-bit integer slot; the interop layer passes it unchanged and
                /// attaches no meaning to it.
                /// </summary>
                [DispId(0x6002000c)]
                int userData

                {
                    [param: In, MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x6002000c)]
                    set;
                    [return: MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x6002000c)]
                    get;
                }
                /// <summary>
                /// Any COM-visible object can be stored here; it is passed as an IUnknown pointer
                /// rather than as a typed interface.
                /// </summary>
                [DispId(0x6002000e)]
                object userObject

                {
                    [param: In, MarshalAs(UnmanagedType.IUnknown)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x6002000e)]
                    set;
                    [return: MarshalAs(UnmanagedType.IUnknown)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x6002000e)]
                    get;
                }
                /// <summary>
                /// This property is read-only. With no MarshalAs attribute, the int uses the
                /// default 32-bit integer marshaling.
                /// </summary>
                [DispId(0x60020010)]
                int ID
                {
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020010)]
                    get;
                }
                /// <summary>
                /// After a read-only member the ids step by one, 0x60020010 then 0x60020011,
                /// because only a single accessor uses the id.
                /// </summary>
                [DispId(0x60020011)]
                bool disableHitTestOnMouseMove

                {
                    [param: In, MarshalAs(UnmanagedType.VariantBool)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020011)]
                    set;
                    [return: MarshalAs(UnmanagedType.VariantBool)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60020011)]
                    get;
                }
                /// <summary>
                /// The first four ints give a fixed point and a drag point. inLogicalCoordinates
                /// defaults to true and hitGraph to null, so init(x0, y0, x1, y1) sends true and a
                /// null interface pointer. The DispIds move to the 0x60030000 range from here on.
                /// </summary>
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x60030000)]
                void init([In, MarshalAs(UnmanagedType.I4)] int fixedX, [In, MarshalAs(UnmanagedType.I4)] int fixedY, [In, MarshalAs(UnmanagedType.I4)] int dragX, [In, MarshalAs(UnmanagedType.I4)] int dragY, [In, MarshalAs(UnmanagedType.VariantBool)] bool inLogicalCoordinates = true, [In, MarshalAs(UnmanagedType.Interface)] TSGraph hitGraph = null);
                /// <summary>
                /// This bool crosses as a VARIANT_BOOL, like the display preference flags, with get
                /// and set sharing 0x60030001.
                /// </summary>
                [DispId(0x60030001)]
                bool clipCursorInNestedGraph

                {
                    [param: In, MarshalAs(UnmanagedType.VariantBool)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60030001)]
                    set;
                    [return: MarshalAs(UnmanagedType.VariantBool)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60030001)]
                    get;
                }
                /// <summary>
                /// The border size is a 32-bit int whose id, 0x60030003, follows the previous
                /// read-write property by two; no range is enforced on the managed side.
                /// </summary>
                [DispId(0x60030003)]
                int borderSize

                {
                    [param: In, MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60030003)]
                    set;
                    [return: MarshalAs(UnmanagedType.I4)]
                    [MethodImpl(MethodImplOptions.InternalCall)]
                    [DispId(0x60030003)]
                    get;
                }

            }
}
