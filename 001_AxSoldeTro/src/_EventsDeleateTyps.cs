using System;
using System.Windows.Forms;
namespace AxSoldeTro
{
	/// <summary>
	/// Delegate decloration of the KeyDown event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.KeyDown"/>
	public delegate void _DTSGraphEditorEvents_KeyDownEventHandler(object sender, _DTSGraphEditorEvents_KeyDownEvent e);
	/// <summary>
	/// Delegate decloration of the KeyPress event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.KeyPress"/>
	public delegate void _DTSGraphEditorEvents_KeyPressEventHandler(object sender, _DTSGraphEditorEvents_KeyPressEvent e);
	/// <summary>
	/// Delegate decloration of the KeyUp event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.KeyUp"/>
	public delegate void _DTSGraphEditorEvents_KeyUpEventHandler(object sender, _DTSGraphEditorEvents_KeyUpEvent e);
	/// <summary>
	/// Delegate decloration of the MouseDown event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.MouseDown"/>
	public delegate void _DTSGraphEditorEvents_MouseDownEventHandler(object sender, _DTSGraphEditorEvents_MouseDownEvent e);
	/// <summary>
	/// Delegate decloration of the MouseMove event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.MouseMove"/>
	public delegate void _DTSGraphEditorEvents_MouseMoveEventHandler(object sender, _DTSGraphEditorEvents_MouseMoveEvent e);
	/// <summary>
	/// Delegate decloration of the MouseUp event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.MouseUp"/>
	public delegate void _DTSGraphEditorEvents_MouseUpEventHandler(object sender, _DTSGraphEditorEvents_MouseUpEvent e);
	/// <summary>
	/// Delegate decloration of the OLEDragDrop event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragDrop"/>
	public delegate void _DTSGraphEditorEvents_OLEDragDropEventHandler(object sender, _DTSGraphEditorEvents_OLEDragDropEvent e);
	/// <summary>
	/// Delegate decloration of the OLEDragEnter event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragEnter"/>
	public delegate void _DTSGraphEditorEvents_OLEDragEnterEventHandler(object sender, _DTSGraphEditorEvents_OLEDragEnterEvent e);
	/// <summary>
	/// Delegate decloration of the OLEDragOver event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragOver"/>
	public delegate void _DTSGraphEditorEvents_OLEDragOverEventHandler(object sender, _DTSGraphEditorEvents_OLEDragOverEvent e);
	/// <summary>
	/// Delegate decloration of the dialogClose event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.dialogClose"/>
	public delegate void _DTSGraphEditorEvents_dialogCloseEventHandler(object sender, _DTSGraphEditorEvents_dialogCloseEvent e);
	/// <summary>
	/// Delegate decloration of the doubleClickOnObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.doubleClickOnObject"/>
	public delegate void _DTSGraphEditorEvents_doubleClickOnObjectEventHandler(object sender, _DTSGraphEditorEvents_doubleClickOnObjectEvent e);
	/// <summary>
	/// Delegate decloration of the graphBoundsChange event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.graphBoundsChange"/>
	public delegate void _DTSGraphEditorEvents_graphBoundsChangeEventHandler(object sender, _DTSGraphEditorEvents_graphBoundsChangeEvent e);
	/// <summary>
	/// Delegate decloration of the layoutPropertyChange event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.layoutPropertyChange"/>
	public delegate void _DTSGraphEditorEvents_layoutPropertyChangeEventHandler(object sender, _DTSGraphEditorEvents_layoutPropertyChangeEvent e);
	/// <summary>
	/// Delegate decloration of the leftMouseDownOnObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.leftMouseDownOnObject"/>
	public delegate void _DTSGraphEditorEvents_leftMouseDownOnObjectEventHandler(object sender, _DTSGraphEditorEvents_leftMouseDownOnObjectEvent e);
	/// <summary>
	/// Delegate decloration of the leftMouseUpOnObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.leftMouseUpOnObject"/>
	public delegate void _DTSGraphEditorEvents_leftMouseUpOnObjectEventHandler(object sender, _DTSGraphEditorEvents_leftMouseUpOnObjectEvent e);
	/// <summary>
	/// Delegate decloration of the mouseMoveOnObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.mouseMoveOnObject"/>
	public delegate void _DTSGraphEditorEvents_mouseMoveOnObjectEventHandler(object sender, _DTSGraphEditorEvents_mouseMoveOnObjectEvent e);
	/// <summary>
	/// Delegate decloration of the postAddObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postAddObject"/>
	public delegate void _DTSGraphEditorEvents_postAddObjectEventHandler(object sender, _DTSGraphEditorEvents_postAddObjectEvent e);
	/// <summary>
	/// Delegate decloration of the postDeleteObjects event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postDeleteObjects"/>
	public delegate void _DTSGraphEditorEvents_postDeleteObjectsEventHandler(object sender, _DTSGraphEditorEvents_postDeleteObjectsEvent e);
	/// <summary>
	/// Delegate decloration of the postDrawMarquee event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postDrawMarquee"/>
	public delegate void _DTSGraphEditorEvents_postDrawMarqueeEventHandler(object sender, _DTSGraphEditorEvents_postDrawMarqueeEvent e);
	/// <summary>
	/// Delegate decloration of the postDropObjects event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postDropObjects"/>
	public delegate void _DTSGraphEditorEvents_postDropObjectsEventHandler(object sender, _DTSGraphEditorEvents_postDropObjectsEvent e);
	/// <summary>
	/// Delegate decloration of the postInPlaceEdit event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postInPlaceEdit"/>
	public delegate void _DTSGraphEditorEvents_postInPlaceEditEventHandler(object sender, _DTSGraphEditorEvents_postInPlaceEditEvent e);
	/// <summary>
	/// Delegate decloration of the postLayout event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postLayout"/>
	public delegate void _DTSGraphEditorEvents_postLayoutEventHandler(object sender, _DTSGraphEditorEvents_postLayoutEvent e);
	/// <summary>
	/// Delegate decloration of the postMoveObjects event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postMoveObjects"/>
	public delegate void _DTSGraphEditorEvents_postMoveObjectsEventHandler(object sender, _DTSGraphEditorEvents_postMoveObjectsEvent e);
	/// <summary>
	/// Delegate decloration of the postPaste event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postPaste"/>
	public delegate void _DTSGraphEditorEvents_postPasteEventHandler(object sender, _DTSGraphEditorEvents_postPasteEvent e);
	/// <summary>
	/// Delegate decloration of the postReconnectEdge event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postReconnectEdge"/>
	public delegate void _DTSGraphEditorEvents_postReconnectEdgeEventHandler(object sender, _DTSGraphEditorEvents_postReconnectEdgeEvent e);
	/// <summary>
	/// Delegate decloration of the postResizeObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postResizeObject"/>
	public delegate void _DTSGraphEditorEvents_postResizeObjectEventHandler(object sender, _DTSGraphEditorEvents_postResizeObjectEvent e);
	/// <summary>
	/// Delegate decloration of the postScrollZoom event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postScrollZoom"/>
	public delegate void _DTSGraphEditorEvents_postScrollZoomEventHandler(object sender, _DTSGraphEditorEvents_postScrollZoomEvent e);
	/// <summary>
	/// Delegate decloration of the postSelect event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postSelect"/>
	public delegate void _DTSGraphEditorEvents_postSelectEventHandler(object sender, _DTSGraphEditorEvents_postSelectEvent e);
	/// <summary>
	/// Delegate decloration of the postTransferObjects event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.postTransferObjects"/>
	public delegate void _DTSGraphEditorEvents_postTransferObjectsEventHandler(object sender, _DTSGraphEditorEvents_postTransferObjectsEvent e);
	/// <summary>
	/// Delegate decloration of the preAddEdge event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preAddEdge"/>
	public delegate void _DTSGraphEditorEvents_preAddEdgeEventHandler(object sender, _DTSGraphEditorEvents_preAddEdgeEvent e);
	/// <summary>
	/// Delegate decloration of the preDeleteObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preDeleteObject"/>
	public delegate void _DTSGraphEditorEvents_preDeleteObjectEventHandler(object sender, _DTSGraphEditorEvents_preDeleteObjectEvent e);
	/// <summary>
	/// Delegate decloration of the preLayout event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preLayout"/>
	public delegate void _DTSGraphEditorEvents_preLayoutEventHandler(object sender, _DTSGraphEditorEvents_preLayoutEvent e);
	/// <summary>
	/// Delegate decloration of the preMoveObjects event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preMoveObjects"/>
	public delegate void _DTSGraphEditorEvents_preMoveObjectsEventHandler(object sender, _DTSGraphEditorEvents_preMoveObjectsEvent e);
	/// <summary>
	/// Delegate decloration of the preReconnectEdge event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preReconnectEdge"/>
	public delegate void _DTSGraphEditorEvents_preReconnectEdgeEventHandler(object sender, _DTSGraphEditorEvents_preReconnectEdgeEvent e);
	/// <summary>
	/// Delegate decloration of the preResizeObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preResizeObject"/>
	public delegate void _DTSGraphEditorEvents_preResizeObjectEventHandler(object sender, _DTSGraphEditorEvents_preResizeObjectEvent e);
	/// <summary>
	/// Delegate decloration of the preScrollZoom event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preScrollZoom"/>
	public delegate void _DTSGraphEditorEvents_preScrollZoomEventHandler(object sender, _DTSGraphEditorEvents_preScrollZoomEvent e);
	/// <summary>
	/// Delegate decloration of the preSelect event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preSelect"/>
	public delegate void _DTSGraphEditorEvents_preSelectEventHandler(object sender, _DTSGraphEditorEvents_preSelectEvent e);
	/// <summary>
	/// Delegate decloration of the preTransferObjects event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.preTransferObjects"/>
	public delegate void _DTSGraphEditorEvents_preTransferObjectsEventHandler(object sender, _DTSGraphEditorEvents_preTransferObjectsEvent e);
	/// <summary>
	/// Delegate decloration of the readData event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.readData"/>
	public delegate void _DTSGraphEditorEvents_readDataEventHandler(object sender, _DTSGraphEditorEvents_readDataEvent e);
	/// <summary>
	/// Delegate decloration of the rightMouseDownOnObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.rightMouseDownOnObject"/>
	public delegate void _DTSGraphEditorEvents_rightMouseDownOnObjectEventHandler(object sender, _DTSGraphEditorEvents_rightMouseDownOnObjectEvent e);
	/// <summary>
	/// Delegate decloration of the rightMouseUpOnObject event handler
	/// </summary>
	/// <seealso cref="AxTSUnicodeGraphEditorControl.rightMouseUpOnObject"/>
	public delegate void _DTSGraphEditorEvents_rightMouseUpOnObjectEventHandler(object sender, _DTSGraphEditorEvents_rightMouseUpOnObjectEvent e);
}
