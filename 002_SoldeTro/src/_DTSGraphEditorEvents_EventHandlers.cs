/*
 * Defines the delegate signatures through which the editor control's events reach managed
 * handlers. Most of them end in a ref bool handled, so a handler can hand a value back to the
 * caller. OLEDragEnter and OLEDragOver instead hand back the drop effect by ref, and
 * postInPlaceEdit also passes its new text by ref. dialogClose, graphBoundsChange, writeData and
 * OLEDragLeave have no ref parameter.
 */
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Delegates of the editor's events, one for each _DTSGraphEditorEvents member, taking its
    // arguments in the same order. The key and mouse ones stand beside _DTSGraphEditorEvents.

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_leftMouseDownOnObjectEventHandler(TSGraphObject graphObject, TSModKey keys, int x, int y, ref bool handled);

    /// <summary>
    /// Same arguments as the left-button-down delegate: the object, the modifier keys, then x and
    /// y.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_leftMouseUpOnObjectEventHandler(TSGraphObject graphObject, TSModKey keys, int x, int y, ref bool handled);

    /// <summary>
    /// The right-button pair mirrors the left-button pair argument for argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_rightMouseDownOnObjectEventHandler(TSGraphObject graphObject, TSModKey keys, int x, int y, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_rightMouseUpOnObjectEventHandler(TSGraphObject graphObject, TSModKey keys, int x, int y, ref bool handled);

    /// <summary>
    /// A double click uses the same shape as the single-button events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_doubleClickOnObjectEventHandler(TSGraphObject graphObject, TSModKey keys, int x, int y, ref bool handled);

    /// <summary>
    /// The only mouse delegate with a buttons argument, which comes before keys.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_mouseMoveOnObjectEventHandler(TSGraphObject graphObject, TSMouseButton buttons, TSModKey keys, int x, int y, ref bool handled);

    /// <summary>
    /// Gets only the graph, with no detail of which property changed.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_layoutPropertyChangeEventHandler(TSGraph graph, ref bool handled);

    /// <summary>
    /// Only the pre-layout event receives the TSLayoutStyle; the post-layout event gets the graph
    /// alone.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preLayoutEventHandler(TSGraph graph, TSLayoutStyle layoutStyle, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postLayoutEventHandler(TSGraph graph, ref bool handled);

    /// <summary>
    /// Passes the selection as four lists by kind (nodes, edges, labels, connectors), plus the
    /// selection type.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preSelectEventHandler(TSDList nodeList, TSDList edgeList, TSDList labelList, TSDList connectorList, TSSelectionType selectionType, ref bool handled);

    /// <summary>
    /// Same signature as preSelect.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postSelectEventHandler(TSDList nodeList, TSDList edgeList, TSDList labelList, TSDList connectorList, TSSelectionType selectionType, ref bool handled);

    /// <summary>
    /// Gets the page centre and the zoom level as doubles; postScrollZoom gets nothing but handled.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preScrollZoomEventHandler(double pageCenterX, double pageCenterY, double zoomLevel, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postScrollZoomEventHandler(ref bool handled);

    /// <summary>
    /// Gets the marquee rectangle and whether the drag was canceled.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postDrawMarqueeEventHandler(TSRect marqueeRect, bool canceled, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_switchToStandardToolEventHandler(ref bool handled);

    /// <summary>
    /// No handled flag; only the type of the dialog that closed.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_dialogCloseEventHandler(TSDialogType dialogType);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postAddObjectEventHandler(TSGraphObject graphObject, ref bool handled);

    /// <summary>
    /// Receives only the source node.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preAddEdgeEventHandler(TSNode sourceNode, ref bool handled);

    /// <summary>
    /// Takes one object per call, while postDeleteObjects takes no object at all.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preDeleteObjectEventHandler(TSGraphObject graphObject, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postDeleteObjectsEventHandler(ref bool handled);

    /// <summary>
    /// Gets the object pasted onto and lists of nodes, edges and labels, with no connector list.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postPasteEventHandler(TSGraphObject pastedToObject, TSDList nodeList, TSDList edgeList, TSDList labelList, ref bool handled);

    /// <summary>
    /// Only nodes and labels; the post-transfer event adds edges, the dx and dy offset and the
    /// target object.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preTransferObjectsEventHandler(TSDList nodeList, TSDList labelList, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postTransferObjectsEventHandler(TSDList nodeList, TSDList edgeList, TSDList labelList, int dx, int dy, TSGraphObject targetObject, ref bool handled);

    /// <summary>
    /// The pre-move and post-move delegates share one signature: three lists and an int offset.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preMoveObjectsEventHandler(TSDList nodeList, TSDList edgeList, TSDList labelList, int dx, int dy, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postMoveObjectsEventHandler(TSDList nodeList, TSDList edgeList, TSDList labelList, int dx, int dy, ref bool handled);

    /// <summary>
    /// Both resize delegates take a single object.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preResizeObjectEventHandler(TSGraphObject graphObject, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postResizeObjectEventHandler(TSGraphObject graphObject, ref bool handled);

    /// <summary>
    /// Gets the edge and which end is being reconnected; the post-reconnect event adds the new node
    /// and connector.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_preReconnectEdgeEventHandler(TSEdge edge, bool reconnectingTarget, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postReconnectEdgeEventHandler(TSEdge edge, TSNode newNode, TSConnector newConnector, bool reconnectingTarget, ref bool handled);

    /// <summary>
    /// Three lists and no offset.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postDropObjectsEventHandler(TSDList nodeList, TSDList edgeList, TSDList labelList, ref bool handled);

    /// <summary>
    /// No handled flag; only the graph.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_graphBoundsChangeEventHandler(TSGraph graph);

    /// <summary>
    /// readData can set handled, while writeData gets a TSDataManager and has no handled flag.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_readDataEventHandler(TSObjectView view, TSData dataObject, ref bool handled);

    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_writeDataEventHandler(TSObjectView view, TSDataManager dataManager);

    /// <summary>
    /// newText is passed by ref, so a handler can replace the edited text.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_postInPlaceEditEventHandler(TSGraphObject graphObject, ref string newText, ref bool handled);

    /// <summary>
    /// The effect arrives by value here, unlike enter and over, which pass it by ref.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_OLEDragDropEventHandler(object data, TSDragDropEffect effect, int x, int y, ref bool handled);

    /// <summary>
    /// keyState is a raw int, not a TSModKey.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_OLEDragEnterEventHandler(object data, int keyState, int x, int y, ref TSDragDropEffect effect);

    /// <summary>
    /// Takes no arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_OLEDragLeaveEventHandler();

    /// <summary>
    /// Same signature as OLEDragEnter.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTSGraphEditorEvents_OLEDragOverEventHandler(object data, int keyState, int x, int y, ref TSDragDropEffect effect);
}
