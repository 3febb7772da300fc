using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace AxSoldeTro
{
	/// <summary>
	/// Multicast events for the external Graph Editor
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxTSUnicodeGraphEditorControlEventMulticaster : SoldeTro._DTSGraphEditorEvents
	{
	
		/* Parent control */
		private AxTSUnicodeGraphEditorControl parent;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The TSUnicodeGraphEditorControl to multicast for</param>
		public AxTSUnicodeGraphEditorControlEventMulticaster(AxTSUnicodeGraphEditorControl parent)
		{
			// The parent raises every forwarded event, so this reference must be set before the
			// sink is connected; a null parent would fail on the first event.
			this.parent = parent;
		}
		
		/// <summary>
		/// Multicast event method for the leftMouseDownOnObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.leftMouseDownOnObject"/>
		public virtual void leftMouseDownOnObject(SoldeTro.TSGraphObject graphObject, SoldeTro.TSModKey keys, int x, int y, ref bool handled)
		{
			// The incoming handled value is copied into the event object so handlers see whether
			// the editor already considers the event handled.
			_DTSGraphEditorEvents_leftMouseDownOnObjectEvent e = new _DTSGraphEditorEvents_leftMouseDownOnObjectEvent(graphObject, keys, x, y, handled);
			parent.RaiseOnleftMouseDownOnObject(parent, e);

			// Writing the field back through the ref parameter is what lets a handler's decision
			// reach the editor; without it any change a handler makes is lost.
			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the leftMouseUpOnObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.leftMouseUpOnObject"/>
		public virtual void leftMouseUpOnObject(SoldeTro.TSGraphObject graphObject, SoldeTro.TSModKey keys, int x, int y, ref bool handled)
		{
			// Same round trip as the left mouse down handler: handled goes in, handlers may change
			// it, and it is copied back out.
			_DTSGraphEditorEvents_leftMouseUpOnObjectEvent e = new _DTSGraphEditorEvents_leftMouseUpOnObjectEvent(graphObject, keys, x, y, handled);
			parent.RaiseOnleftMouseUpOnObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the rightMouseDownOnObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.rightMouseDownOnObject"/>
		public virtual void rightMouseDownOnObject(SoldeTro.TSGraphObject graphObject, SoldeTro.TSModKey keys, int x, int y, ref bool handled)
		{
			// Handlers can set handled to tell the editor the right click was dealt with by the
			// form.
			_DTSGraphEditorEvents_rightMouseDownOnObjectEvent e = new _DTSGraphEditorEvents_rightMouseDownOnObjectEvent(graphObject, keys, x, y, handled);
			parent.RaiseOnrightMouseDownOnObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the rightMouseUpOnObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.rightMouseUpOnObject"/>
		public virtual void rightMouseUpOnObject(SoldeTro.TSGraphObject graphObject, SoldeTro.TSModKey keys, int x, int y, ref bool handled)
		{
			_DTSGraphEditorEvents_rightMouseUpOnObjectEvent e = new _DTSGraphEditorEvents_rightMouseUpOnObjectEvent(graphObject, keys, x, y, handled);
			parent.RaiseOnrightMouseUpOnObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the doubleClickOnObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.doubleClickOnObject"/>
		public virtual void doubleClickOnObject(SoldeTro.TSGraphObject graphObject, SoldeTro.TSModKey keys, int x, int y, ref bool handled)
		{
			_DTSGraphEditorEvents_doubleClickOnObjectEvent e = new _DTSGraphEditorEvents_doubleClickOnObjectEvent(graphObject, keys, x, y, handled);
			parent.RaiseOndoubleClickOnObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the mouseMoveOnObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.mouseMoveOnObject"/>
		public virtual void mouseMoveOnObject(SoldeTro.TSGraphObject graphObject, SoldeTro.TSMouseButton buttons, SoldeTro.TSModKey keys, int x, int y, ref bool handled)
		{
			// Unlike the click events, this one also carries the pressed mouse buttons, so
			// handlers can tell a drag from a plain move.
			_DTSGraphEditorEvents_mouseMoveOnObjectEvent e = new _DTSGraphEditorEvents_mouseMoveOnObjectEvent(graphObject, buttons, keys, x, y, handled);
			parent.RaiseOnmouseMoveOnObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the layoutPropertyChange event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.layoutPropertyChange"/>
		public virtual void layoutPropertyChange(SoldeTro.TSGraph graph, ref bool handled)
		{
			_DTSGraphEditorEvents_layoutPropertyChangeEvent e = new _DTSGraphEditorEvents_layoutPropertyChangeEvent(graph, handled);
			parent.RaiseOnlayoutPropertyChange(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preLayout event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preLayout"/>
		public virtual void preLayout(SoldeTro.TSGraph graph, SoldeTro.TSLayoutStyle layoutStyle, ref bool handled)
		{
			// The layout style is passed in but is not copied back, so handlers can read it but
			// not change the style used.
			_DTSGraphEditorEvents_preLayoutEvent e = new _DTSGraphEditorEvents_preLayoutEvent(graph, layoutStyle, handled);
			parent.RaiseOnpreLayout(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postLayout event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postLayout"/>
		public virtual void postLayout(SoldeTro.TSGraph graph, ref bool handled)
		{
			_DTSGraphEditorEvents_postLayoutEvent e = new _DTSGraphEditorEvents_postLayoutEvent(graph, handled);
			parent.RaiseOnpostLayout(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preSelect event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preSelect"/>
		public virtual void preSelect(SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, SoldeTro.TSDList connectorList, SoldeTro.TSSelectionType selectionType, ref bool handled)
		{
			// All four lists are passed through as they came from the editor; only handled is
			// returned.
			_DTSGraphEditorEvents_preSelectEvent e = new _DTSGraphEditorEvents_preSelectEvent(nodeList, edgeList, labelList, connectorList, selectionType, handled);
			parent.RaiseOnpreSelect(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postSelect event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postSelect"/>
		public virtual void postSelect(SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, SoldeTro.TSDList connectorList, SoldeTro.TSSelectionType selectionType, ref bool handled)
		{
			_DTSGraphEditorEvents_postSelectEvent e = new _DTSGraphEditorEvents_postSelectEvent(nodeList, edgeList, labelList, connectorList, selectionType, handled);
			parent.RaiseOnpostSelect(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preScrollZoom event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preScrollZoom"/>
		public virtual void preScrollZoom(double pageCenterX, double pageCenterY, double zoomLevel, ref bool handled)
		{
			// The centre and zoom level go to handlers as values only; changing them on the event
			// object has no effect on the editor.
			_DTSGraphEditorEvents_preScrollZoomEvent e = new _DTSGraphEditorEvents_preScrollZoomEvent(pageCenterX, pageCenterY, zoomLevel, handled);
			parent.RaiseOnpreScrollZoom(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postScrollZoom event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postScrollZoom"/>
		public virtual void postScrollZoom(ref bool handled)
		{
			_DTSGraphEditorEvents_postScrollZoomEvent e = new _DTSGraphEditorEvents_postScrollZoomEvent(handled);
			parent.RaiseOnpostScrollZoom(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postDrawMarquee event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postDrawMarquee"/>
		public virtual void postDrawMarquee(SoldeTro.TSRect marqueeRect, bool canceled, ref bool handled)
		{
			_DTSGraphEditorEvents_postDrawMarqueeEvent e = new _DTSGraphEditorEvents_postDrawMarqueeEvent(marqueeRect, canceled, handled);
			parent.RaiseOnpostDrawMarquee(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the switchToStandardTool event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.switchToStandardTool"/>
		public virtual void switchToStandardTool(ref bool handled)
		{
			_DTSGraphEditorEvents_switchToStandardToolEvent e = new _DTSGraphEditorEvents_switchToStandardToolEvent(handled);
			parent.RaiseOnswitchToStandardTool(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the dialogClose event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.dialogClose"/>
		public virtual void dialogClose(SoldeTro.TSDialogType dialogType)
		{
			// This event has no handled flag, so nothing flows back to the editor.
			_DTSGraphEditorEvents_dialogCloseEvent e = new _DTSGraphEditorEvents_dialogCloseEvent(dialogType);
			parent.RaiseOndialogClose(parent, e);
		}
		
		/// <summary>
		/// Multicast event method for the postAddObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postAddObject"/>
		public virtual void postAddObject(SoldeTro.TSGraphObject graphObject, ref bool handled)
		{
			_DTSGraphEditorEvents_postAddObjectEvent e = new _DTSGraphEditorEvents_postAddObjectEvent(graphObject, handled);
			parent.RaiseOnpostAddObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preAddEdge event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preAddEdge"/>
		public virtual void preAddEdge(SoldeTro.TSNode sourceNode, ref bool handled)
		{
			_DTSGraphEditorEvents_preAddEdgeEvent e = new _DTSGraphEditorEvents_preAddEdgeEvent(sourceNode, handled);
			parent.RaiseOnpreAddEdge(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preDeleteObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preDeleteObject"/>
		public virtual void preDeleteObject(SoldeTro.TSGraphObject graphObject, ref bool handled)
		{
			_DTSGraphEditorEvents_preDeleteObjectEvent e = new _DTSGraphEditorEvents_preDeleteObjectEvent(graphObject, handled);
			parent.RaiseOnpreDeleteObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postDeleteObjects event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postDeleteObjects"/>
		public virtual void postDeleteObjects(ref bool handled)
		{
			_DTSGraphEditorEvents_postDeleteObjectsEvent e = new _DTSGraphEditorEvents_postDeleteObjectsEvent(handled);
			parent.RaiseOnpostDeleteObjects(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postPaste event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postPaste"/>
		public virtual void postPaste(SoldeTro.TSGraphObject pastedToObject, SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, ref bool handled)
		{
			_DTSGraphEditorEvents_postPasteEvent e = new _DTSGraphEditorEvents_postPasteEvent(pastedToObject, nodeList, edgeList, labelList, handled);
			parent.RaiseOnpostPaste(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preTransferObjects event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preTransferObjects"/>
		public virtual void preTransferObjects(SoldeTro.TSDList nodeList, SoldeTro.TSDList labelList, ref bool handled)
		{
			_DTSGraphEditorEvents_preTransferObjectsEvent e = new _DTSGraphEditorEvents_preTransferObjectsEvent(nodeList, labelList, handled);
			parent.RaiseOnpreTransferObjects(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postTransferObjects event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postTransferObjects"/>
		public virtual void postTransferObjects(SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, int dx, int dy, SoldeTro.TSGraphObject targetObject, ref bool handled)
		{
			// dx and dy give the offset applied to the transferred objects; only handled is
			// returned.
			_DTSGraphEditorEvents_postTransferObjectsEvent e = new _DTSGraphEditorEvents_postTransferObjectsEvent(nodeList, edgeList, labelList, dx, dy, targetObject, handled);
			parent.RaiseOnpostTransferObjects(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preMoveObjects event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preMoveObjects"/>
		public virtual void preMoveObjects(SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, int dx, int dy, ref bool handled)
		{
			_DTSGraphEditorEvents_preMoveObjectsEvent e = new _DTSGraphEditorEvents_preMoveObjectsEvent(nodeList, edgeList, labelList, dx, dy, handled);
			parent.RaiseOnpreMoveObjects(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postMoveObjects event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postMoveObjects"/>
		public virtual void postMoveObjects(SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, int dx, int dy, ref bool handled)
		{
			_DTSGraphEditorEvents_postMoveObjectsEvent e = new _DTSGraphEditorEvents_postMoveObjectsEvent(nodeList, edgeList, labelList, dx, dy, handled);
			parent.RaiseOnpostMoveObjects(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preResizeObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preResizeObject"/>
		public virtual void preResizeObject(SoldeTro.TSGraphObject graphObject, ref bool handled)
		{
			_DTSGraphEditorEvents_preResizeObjectEvent e = new _DTSGraphEditorEvents_preResizeObjectEvent(graphObject, handled);
			parent.RaiseOnpreResizeObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postResizeObject event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postResizeObject"/>
		public virtual void postResizeObject(SoldeTro.TSGraphObject graphObject, ref bool handled)
		{
			_DTSGraphEditorEvents_postResizeObjectEvent e = new _DTSGraphEditorEvents_postResizeObjectEvent(graphObject, handled);
			parent.RaiseOnpostResizeObject(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the preReconnectEdge event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.preReconnectEdge"/>
		public virtual void preReconnectEdge(SoldeTro.TSEdge edge, bool reconnectingTarget, ref bool handled)
		{
			_DTSGraphEditorEvents_preReconnectEdgeEvent e = new _DTSGraphEditorEvents_preReconnectEdgeEvent(edge, reconnectingTarget, handled);
			parent.RaiseOnpreReconnectEdge(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postReconnectEdge event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postReconnectEdge"/>
		public virtual void postReconnectEdge(SoldeTro.TSEdge edge, SoldeTro.TSNode newNode, SoldeTro.TSConnector newConnector, bool reconnectingTarget, ref bool handled)
		{
			_DTSGraphEditorEvents_postReconnectEdgeEvent e = new _DTSGraphEditorEvents_postReconnectEdgeEvent(edge, newNode, newConnector, reconnectingTarget, handled);
			parent.RaiseOnpostReconnectEdge(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the postDropObjects event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postDropObjects"/>
		public virtual void postDropObjects(SoldeTro.TSDList nodeList, SoldeTro.TSDList edgeList, SoldeTro.TSDList labelList, ref bool handled)
		{
			_DTSGraphEditorEvents_postDropObjectsEvent e = new _DTSGraphEditorEvents_postDropObjectsEvent(nodeList, edgeList, labelList, handled);
			parent.RaiseOnpostDropObjects(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the graphBoundsChange event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.graphBoundsChange"/>
		public virtual void graphBoundsChange(SoldeTro.TSGraph graph)
		{
			// Notification only: no handled flag and nothing is copied back.
			_DTSGraphEditorEvents_graphBoundsChangeEvent e = new _DTSGraphEditorEvents_graphBoundsChangeEvent(graph);
			parent.RaiseOngraphBoundsChange(parent, e);
		}
		
		/// <summary>
		/// Multicast event method for the readData event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.readData"/>
		public virtual void readData(SoldeTro.TSObjectView view, SoldeTro.TSData dataObject, ref bool handled)
		{
			_DTSGraphEditorEvents_readDataEvent e = new _DTSGraphEditorEvents_readDataEvent(view, dataObject, handled);
			parent.RaiseOnreadData(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the writeData event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.writeData"/>
		public virtual void writeData(SoldeTro.TSObjectView view, SoldeTro.TSDataManager dataManager)
		{
			// Nothing is copied back here; handlers that want to affect what is written must act
			// on the data manager passed in.
			_DTSGraphEditorEvents_writeDataEvent e = new _DTSGraphEditorEvents_writeDataEvent(view, dataManager);
			parent.RaiseOnwriteData(parent, e);
		}
		
		/// <summary>
		/// Multicast event method for the postInPlaceEdit event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.postInPlaceEdit"/>
		public virtual void postInPlaceEdit(SoldeTro.TSGraphObject graphObject, ref string newText, ref bool handled)
		{
			// Both newText and handled are copied in here, so handlers see the edited text and can
			// replace it.
			_DTSGraphEditorEvents_postInPlaceEditEvent e = new _DTSGraphEditorEvents_postInPlaceEditEvent(graphObject, newText, handled);
			parent.RaiseOnpostInPlaceEdit(parent, e);

			// newText is copied back before handled, so a handler can change the text the editor
			// stores as well as mark the edit handled.
			newText = e.newText;
			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the OLEDragDrop event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragDrop"/>
		public virtual void OLEDragDrop(object data, SoldeTro.TSDragDropEffect effect, int x, int y, ref bool handled)
		{
			_DTSGraphEditorEvents_OLEDragDropEvent e = new _DTSGraphEditorEvents_OLEDragDropEvent(data, effect, x, y, handled);
			parent.RaiseOnOLEDragDrop(parent, e);

			handled = e.handled;
		}
		
		/// <summary>
		/// Multicast event method for the OLEDragEnter event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragEnter"/>
		public virtual void OLEDragEnter(object data, int keyState, int x, int y, ref SoldeTro.TSDragDropEffect effect)
		{
			// The drag effect is an in and out value: handlers read the proposed effect and may
			// set the one the editor reports.
			_DTSGraphEditorEvents_OLEDragEnterEvent e = new _DTSGraphEditorEvents_OLEDragEnterEvent(data, keyState, x, y, effect);
			parent.RaiseOnOLEDragEnter(parent, e);

			// Without this copy back, every drop target would keep the editor's proposed effect
			// whatever the handler chose.
			effect = e.effect;
		}
		
		/// <summary>
		/// Multicast event method for the OLEDragLeave event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragLeave"/>
		public virtual void OLEDragLeave()
		{
			// The drag leave event carries no data, so a plain EventArgs is raised.
			EventArgs e = new EventArgs();
			parent.RaiseOnOLEDragLeave(parent, e);
		}
		
		/// <summary>
		/// Multicast event method for the OLEDragOver event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.OLEDragOver"/>
		public virtual void OLEDragOver(object data, int keyState, int x, int y, ref SoldeTro.TSDragDropEffect effect)
		{
			_DTSGraphEditorEvents_OLEDragOverEvent e = new _DTSGraphEditorEvents_OLEDragOverEvent(data, keyState, x, y, effect);
			parent.RaiseOnOLEDragOver(parent, e);

			effect = e.effect;
		}
		
		/// <summary>
		/// Multicast event method for the KeyDown event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.KeyDown"/>
		public virtual void KeyDown(ref short keyCode, short shift)
		{
			// shift is passed in only; keyCode alone is copied back, so a handler can replace the
			// key, for example setting it to 0.
			_DTSGraphEditorEvents_KeyDownEvent e = new _DTSGraphEditorEvents_KeyDownEvent(keyCode, shift);
			parent.RaiseOnKeyDownEvent(parent, e);

			keyCode = e.keyCode;
		}
		
		/// <summary>
		/// Multicast event method for the KeyPress event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.KeyPress"/>
		public virtual void KeyPress(ref short keyAscii)
		{
			// A handler may change keyAscii, and the new value is returned to the editor.
			_DTSGraphEditorEvents_KeyPressEvent e = new _DTSGraphEditorEvents_KeyPressEvent(keyAscii);
			parent.RaiseOnKeyPressEvent(parent, e);

			keyAscii = e.keyAscii;
		}
		
		/// <summary>
		/// Multicast event method for the KeyUp event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.KeyUp"/>
		public virtual void KeyUp(ref short keyCode, short shift)
		{
			_DTSGraphEditorEvents_KeyUpEvent e = new _DTSGraphEditorEvents_KeyUpEvent(keyCode, shift);
			parent.RaiseOnKeyUpEvent(parent, e);

			keyCode = e.keyCode;
		}
		
		/// <summary>
		/// Multicast event method for the MouseDown event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.MouseDown"/>
		public virtual void MouseDown(short button, short shift, int x, int y)
		{
			// The plain mouse events are notifications: nothing is copied back to the editor.
			_DTSGraphEditorEvents_MouseDownEvent e = new _DTSGraphEditorEvents_MouseDownEvent(button, shift, x, y);
			parent.RaiseOnMouseDownEvent(parent, e);
		}
		
		/// <summary>
		/// Multicast event method for the MouseMove event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.MouseMove"/>
		public virtual void MouseMove(short button, short shift, int x, int y)
		{
			_DTSGraphEditorEvents_MouseMoveEvent e = new _DTSGraphEditorEvents_MouseMoveEvent(button, shift, x, y);
			parent.RaiseOnMouseMoveEvent(parent, e);
		}
		
		/// <summary>
		/// Multicast event method for the MouseUp event
		/// </summary>
		/// <seealso cref="AxTSUnicodeGraphEditorControl.MouseUp"/>
		public virtual void MouseUp(short button, short shift, int x, int y)
		{
			_DTSGraphEditorEvents_MouseUpEvent e = new _DTSGraphEditorEvents_MouseUpEvent(button, shift, x, y);
			parent.RaiseOnMouseUpEvent(parent, e);
		}
	}
}
