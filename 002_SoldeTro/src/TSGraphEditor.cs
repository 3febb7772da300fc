/*
 * Declares the managed side of a COM event source: five non-COM-visible delegates with the same
 * signatures as the stock key and mouse events (a KeyDown delegate with matching parameters also
 * appears just above), plus the dispatch-only interface _DTSGraphEditorEvents, which a sink
 * implements to receive editor callbacks. Calls arrive through IDispatch::Invoke, so each event is
 * matched by its DispId rather than by its name or position. The GUID must equal the interface
 * identifier the COM server advertises. Most members end with a by-reference handled flag that the
 * sink may set and that is marshalled back to the caller; the drag-enter and drag-over events
 * return a drop effect the same way instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SoldeTro
{
	// event delegates

	[ComVisible(false)]
	public delegate void _DTSGraphEditorEvents_KeyDownEventHandler(ref System.Int16 KeyCode, 
		System.Int16 Shift);

	/// <summary>
	/// KeyAscii is passed by reference, so a handler can replace the character code and the new
	/// 16-bit value is returned to the caller.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DTSGraphEditorEvents_KeyPressEventHandler(ref System.Int16 KeyAscii);

	/// <summary>
	/// Has the same shape as the KeyDown delegate: the key code travels by reference, while the
	/// Shift state is a by-value 16-bit input only.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DTSGraphEditorEvents_KeyUpEventHandler(ref System.Int16 KeyCode, 
		System.Int16 Shift);
	

	/// <summary>
	/// Button and Shift are 16-bit while the coordinates are 32-bit; the ComAliasName attributes
	/// only tag x and y as pixel positions in type library terms and do not change how they are
	/// marshalled.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DTSGraphEditorEvents_MouseDownEventHandler(System.Int16 Button, 
		System.Int16 Shift, 
		[ComAliasName("stdole.OLE_XPOS_PIXELS")] System.Int32 x, 
		[ComAliasName("stdole.OLE_YPOS_PIXELS")] System.Int32 y);

	/// <summary>
	/// Its parameter list is identical to MouseDown and MouseUp, so one method with this signature
	/// can be converted to any of the three delegate types.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DTSGraphEditorEvents_MouseMoveEventHandler(
		System.Int16 Button, 
		System.Int16 Shift,
		[ComAliasName("stdole.OLE_XPOS_PIXELS")] System.Int32 x, 
		[ComAliasName("stdole.OLE_YPOS_PIXELS")] System.Int32 y);

	/// <summary>
	/// ComVisible(false) keeps these delegates out of any exported type library, so COM clients see
	/// only the event interface below.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DTSGraphEditorEvents_MouseUpEventHandler(
		System.Int16 Button, 
		System.Int16 Shift,
		[ComAliasName("stdole.OLE_XPOS_PIXELS")] System.Int32 x, 
		[ComAliasName("stdole.OLE_YPOS_PIXELS")] System.Int32 y);
	

	/// <summary>
	/// ComImport marks the interface as defined by an existing COM type, so the GUID has to match
	/// that definition exactly or the event connection will not be found. FDispatchable together
	/// with InterfaceIsIDispatch makes every call late-bound through Invoke, which is why each
	/// member needs an explicit DispId.
	/// </summary>
	[ComImport]
	[Guid("BAE04FBC-E1FD-4209-A86A-D54899C789FC")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DTSGraphEditorEvents
	{
		/// <summary>
		/// PreserveSig stops the runtime from turning an HRESULT into an exception, so the member
		/// keeps its void shape; InternalCall with Runtime code type means there is no managed
		/// body, only the COM dispatch. The handled flag is [In, Out], so its value is read in and
		/// written back.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(1)]
		void leftMouseDownOnObject([In, MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject,
			[In] TSModKey keys,
			[In] int x,
			[In] int y,
			[In, Out] ref bool handled);
		/// <summary>
		/// The DispId values are not contiguous (1, 3, 5, ...). Each one must stay exactly as
		/// declared, because the caller selects the member by that number.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(3)]
		void leftMouseUpOnObject([In,  MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject,
			[In] TSModKey keys,
			[In] int x,
			[In] int y,
			[In, Out] ref bool handled);
		/// <summary>
		/// Same parameter order as the left-button events: object, modifier keys, x, y, then
		/// handled.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(5)]
		void rightMouseDownOnObject([In,  MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject,
			[In] TSModKey keys,
			[In] int x,
			[In] int y,
			[In, Out] ref bool handled);
		/// <summary>
		/// Must be kept in step with rightMouseDownOnObject, since the sink sees the two as
		/// separate dispatch entries.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(6)]
		void rightMouseUpOnObject([In,  MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject,
			[In] TSModKey keys,
			[In] int x,
			[In] int y,
			[In, Out] ref bool handled);
		/// <summary>
		/// The object reference is marshalled as an interface, so the sink receives a COM reference
		/// to the clicked object, not a copy of it.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(7)]
		void doubleClickOnObject([In,  MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject,
			[In] TSModKey keys,
			[In] int x,
			[In] int y,
			[In, Out] ref bool handled);
		/// <summary>
		/// Unlike the click events, this member takes a buttons argument before the modifier keys.
		/// Argument order has to match the caller's, because Invoke binds arguments by position.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(11)]
		void mouseMoveOnObject([In,  MarshalAs(UnmanagedType.Interface)] TSGraphObject graphObject,
			[In] TSMouseButton buttons,
			[In] TSModKey keys,
			[In] int x,
			[In] int y,
			[In, Out] ref bool handled);
		/// <summary>
		/// DispId 36 sits among members numbered 18 and 19, which shows that declaration order has
		/// no effect on dispatch.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(36)]
		void layoutPropertyChange([In,  MarshalAs(UnmanagedType.Interface)] TSGraph graph,
			[In, Out] ref bool handled);
		/// <summary>
		/// The layout style arrives by value as an input only; only handled flows back.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(18)]
		void preLayout([In,  MarshalAs(UnmanagedType.Interface)] TSGraph graph,
			[In] TSLayoutStyle layoutStyle,
			[In, Out] ref bool handled);
		/// <summary>
		/// Carries the same graph reference as preLayout but no style argument.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(19)]
		void postLayout([In,  MarshalAs(UnmanagedType.Interface)] TSGraph graph,
			[In, Out] ref bool handled);
		/// <summary>
		/// Four separate lists (nodes, edges, labels, connectors) arrive as interface references,
		/// along with the kind of selection.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(21)]
		void preSelect([In,  MarshalAs(UnmanagedType.Interface)] TSDList nodeList,
			[In,  MarshalAs(UnmanagedType.Interface)] TSDList edgeList,
			[In,  MarshalAs(UnmanagedType.Interface)] TSDList labelList,
			[In,  MarshalAs(UnmanagedType.Interface)] TSDList connectorList,
			[In] TSSelectionType selectionType,
			[In, Out] ref bool handled);
		/// <summary>
		/// Uses the same list and selection-type parameters as preSelect, so a sink can treat the
		/// two with matching code.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(22)]
		void postSelect([In,  MarshalAs(UnmanagedType.Interface)] TSDList nodeList,
			[In,  MarshalAs(UnmanagedType.Interface)] TSDList edgeList,
			[In,  MarshalAs(UnmanagedType.Interface)] TSDList labelList,
			[In,  MarshalAs(UnmanagedType.Interface)] TSDList connectorList,
			[In] TSSelectionType selectionType,
			[In, Out] ref bool handled);
		/// <summary>
		/// The page centre and zoom level are doubles; the sink can only answer through handled,
		/// because these values are not passed by reference.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(38)]
		void preScrollZoom([In] double pageCenterX,
			[In] double pageCenterY,
			[In] double zoomLevel,
			[In, Out] ref bool handled);
		/// <summary>
		/// Carries no view data, only the handled flag.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(39)]
		void postScrollZoom([In, Out] ref bool handled);
		/// <summary>
		/// In an IDispatch call a bool marshals as VARIANT_BOOL, and canceled is input only.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(42)]
		void postDrawMarquee([In,  MarshalAs(UnmanagedType.Interface)] TSRect marqueeRect,
			[In] bool canceled,
			[In, Out] ref bool handled);
		/// <summary>
		/// Has no arguments other than handled.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(43)]
		void switchToStandardTool([In, Out] ref bool handled);
		/// <summary>
		/// Has no handled flag, so the sink cannot report back through this event.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(45)]
		void dialogClose([In] TSDialogType dialogType);
        /// <summary>
        /// Receives the single added object as an interface reference.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall,
             MethodCodeType = MethodCodeType.Runtime),
            DispId(13)]
        void postAddObject([In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject graphObject, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Receives only the source node of the edge being added.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(14)]
        void preAddEdge([In, MarshalAs(UnmanagedType.Interface)]
            TSNode sourceNode, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Receives one object per call, while postDeleteObjects carries only the handled flag.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(52)]
        void preDeleteObject([In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject graphObject, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Has no object arguments, so a sink that needs the deleted objects must collect them in
        /// preDeleteObject.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(53)]
        void postDeleteObjects([In, Out] ref bool handled);
        /// <summary>
        /// The target object is followed by three lists (nodes, edges, labels); connectors are not
        /// included here.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(16)]
        void postPaste([In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject pastedToObject, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList nodeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList edgeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList labelList, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Takes node and label lists only, whereas postTransferObjects also receives edges, the
        /// offset and the target.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(30)]
        void preTransferObjects([In, MarshalAs(UnmanagedType.Interface)]
            TSDList nodeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList labelList, 
            [In, Out] ref bool handled);
        /// <summary>
        /// dx and dy are 32-bit integers passed by value, and the target object arrives after them.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(31)]
        void postTransferObjects([In, MarshalAs(UnmanagedType.Interface)]
            TSDList nodeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList edgeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList labelList, 
            [In]
            int dx, 
            [In]
            int dy, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject targetObject, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Receives the lists to be moved together with the dx and dy offset as integers.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(27)]
        void preMoveObjects([In, MarshalAs(UnmanagedType.Interface)]
            TSDList nodeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList edgeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList labelList, 
            [In]
            int dx, 
            [In]
            int dy, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Has the same signature as preMoveObjects, so the two can share one handler method.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(28)]
        void postMoveObjects([In, MarshalAs(UnmanagedType.Interface)]
            TSDList nodeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList edgeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList labelList, 
            [In]
            int dx, 
            [In]
            int dy, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Receives only the object and handled; no size is passed in.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(33)]
        void preResizeObject([In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject graphObject, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Has the same signature as preResizeObject.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(34)]
        void postResizeObject([In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject graphObject, 
            [In, Out] ref bool handled);
        /// <summary>
        /// reconnectingTarget tells the sink which end of the edge is being reconnected.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(55)]
        void preReconnectEdge([In, MarshalAs(UnmanagedType.Interface)]
            TSEdge edge, 
            [In]
            bool reconnectingTarget, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Adds the new node and connector before the end flag; the connector is marshalled as an
        /// interface like the other objects.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(56)]
        void postReconnectEdge([In, MarshalAs(UnmanagedType.Interface)]
            TSEdge edge, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSNode newNode, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSConnector newConnector, 
            [In]
            bool reconnectingTarget, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Same three-list shape as the other list-based events, with no offsets or target.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(58)]
        void postDropObjects([In, MarshalAs(UnmanagedType.Interface)]
            TSDList nodeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList edgeList, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDList labelList, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Has no handled flag; the graph reference is the only argument.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(47)]
        void graphBoundsChange([In, MarshalAs(UnmanagedType.Interface)]
            TSGraph graph);
        /// <summary>
        /// Passes both the view and a data object as interface references, followed by handled.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(49)]
        void readData([In, MarshalAs(UnmanagedType.Interface)]
            TSObjectView view, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSData dataObject, 
            [In, Out] ref bool handled);
        /// <summary>
        /// Has no handled flag, so the sink can only act through the data manager reference.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(50)]
        void writeData([In, MarshalAs(UnmanagedType.Interface)]
            TSObjectView view, 
            [In, MarshalAs(UnmanagedType.Interface)]
            TSDataManager dataManager);
        /// <summary>
        /// newText is marshalled as a BSTR in both directions, so a sink can replace the edited
        /// text and the new string is returned to the caller.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(54)]
        void postInPlaceEdit([In, MarshalAs(UnmanagedType.Interface)]
            TSGraphObject graphObject, 
            [MarshalAs(UnmanagedType.BStr)] 
            [In, Out]
            ref string newText, 
            [In, Out] ref bool handled);
        /// <summary>
        /// The data arrives as a raw IUnknown rather than IDispatch, so a sink has to query it for
        /// whatever interface it needs.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(60)]
        void OLEDragDrop([In, MarshalAs(UnmanagedType.IUnknown)]
            object data, 
            [In]
            TSDragDropEffect effect, 
            [In]
            int x, 
            [In]
            int y, 
            [In, Out] ref bool handled);
        /// <summary>
        /// There is no handled flag here; the sink answers by writing the drop effect back through
        /// the by-reference argument, and keyState is a plain integer.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(61)]
        void OLEDragEnter([In, MarshalAs(UnmanagedType.IUnknown)]
            object data, 
            [In]
            int keyState, 
            [In]
            int x, 
            [In]
            int y, 
            [In, Out] ref TSDragDropEffect effect);
        /// <summary>
        /// Takes no arguments at all.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
             MethodCodeType = MethodCodeType.Runtime), 
            DispId(62)]
		void OLEDragLeave();
		/// <summary>
		/// Has the same signature as OLEDragEnter, so one method can serve both.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(63)]
		void OLEDragOver([In, MarshalAs(UnmanagedType.IUnknown)] object data,
			[In] int keyState,
			[In] int x,
			[In] int y,
			[In, Out] ref TSDragDropEffect effect);

		/// <summary>
		/// DispIds -602 to -607 are the standard OLE stock event identifiers for KeyDown, KeyPress,
		/// KeyUp, MouseDown, MouseMove and MouseUp, which lets a generic control container raise
		/// these events.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(-602)]
		void KeyDown(ref System.Int16 KeyCode, 
			System.Int16 Shift);
		/// <summary>
		/// KeyAscii is passed by reference, matching the KeyPress delegate above.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(-603)]
		void KeyPress(ref System.Int16 KeyAscii);
		/// <summary>
		/// Shift is passed by value, while KeyCode is passed by reference.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(-604)]
		void KeyUp(ref System.Int16 KeyCode, 
			System.Int16 Shift);
		/// <summary>
		/// Unlike the object-level mouse events, this member has no handled flag.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(-605)]
		void MouseDown(System.Int16 Button, 
			System.Int16 Shift, 
			[ComAliasName("stdole.OLE_XPOS_PIXELS")] System.Int32 x, 
			[ComAliasName("stdole.OLE_YPOS_PIXELS")] System.Int32 y);
		/// <summary>
		/// Button carries the held buttons as a 16-bit value, in the same layout as MouseDown.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(-606)]
		void MouseMove(
			System.Int16 Button, 
			System.Int16 Shift, 
			[ComAliasName("stdole.OLE_XPOS_PIXELS")] System.Int32 x, 
			[ComAliasName("stdole.OLE_YPOS_PIXELS")] System.Int32 y);
		/// <summary>
		/// Its signature matches the MouseUp delegate exactly.
		/// </summary>
		[PreserveSig, MethodImpl(MethodImplOptions.InternalCall, 
			 MethodCodeType = MethodCodeType.Runtime), 
			DispId(-607)]
		void MouseUp(
			System.Int16 Button, 
			System.Int16 Shift, 
			[ComAliasName("stdole.OLE_XPOS_PIXELS")] System.Int32 x, 
			[ComAliasName("stdole.OLE_YPOS_PIXELS")] System.Int32 y);
	}
}
