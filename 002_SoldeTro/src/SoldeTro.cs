/*
 * Bridges COM connection-point events from three event interfaces into .NET. Each interface gets a
 * sink class that COM calls into, and the graph-editor sink passes each callback on to a delegate
 * field, doing nothing when that field is null. Each event provider wraps a source object cast to
 * UCOMIConnectionPointContainer. Its Init looks up the connection point for one interface by a
 * GUID and starts an empty list for sink objects. The constructor stores only the container, so
 * the connection point and the sink list stay null until Init has run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SoldeTro
{
    #region EventSink

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM reaches this object
    /// only through the _DTSOverviewWindowEvents interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DTSOverviewWindowEvents_SinkHelper : _DTSOverviewWindowEvents
    {
        /// <summary>
        /// Public so code outside the sink can store and read it; it holds zero from construction
        /// until something assigns it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only this assembly can create the sink; the explicit zero matches the
        /// default an int field already has.
        /// </summary>
        internal _DTSOverviewWindowEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _DTSOverviewWindowEvents_EventProvider : _DTSOverviewWindowEvents_Event, IDisposable
    {
        /// <summary>
        /// The source object seen through its connection-point interface; the constructor sets it
        /// and Init queries it.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Untyped ArrayList, so entries come back as object and need a cast when read; it stays
        /// null until Init creates it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The connection point for the overview-window event interface; null until Init has
        /// completed its lookup.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// The steps run in a fixed order: build the GUID, ask the container for the matching
        /// connection point, and only then create the list. If the lookup throws, the list is left
        /// as it was. Calling Init a second time replaces the list and drops the sinks it held.
        /// </summary>
        private void Init() 
        {
            // Starts null; FindConnectionPoint fills it through its out parameter.
            UCOMIConnectionPoint tmp = null;
            // The 16 bytes form the interface identifier whose connection point is requested; the
            // Guid(byte[]) constructor throws ArgumentException unless the array has exactly 16
            // entries.
            Guid TempGUID = new Guid(new Byte[] {0xf4, 0x21, 0x6, 0x18, 0xd9, 0x6, 0x70, 0x41, 0xbf, 0x99, 0x18, 0xea, 0x25, 0x7b, 0xfb, 0x73 });
            // Throws NullReferenceException when the provider was built with a null source,
            // because the constructor's cast lets null through.
            m_ConnectionPointContainer.FindConnectionPoint(ref TempGUID, out tmp);
            // The cast matches the out parameter's declared type, so it does not change the
            // reference.
            m_ConnectionPoint = (UCOMIConnectionPoint) tmp;
            // A fresh empty list on every Init call.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object lacks the container interface, so a
        /// wrong source fails here. A null source passes the cast and fails only when Init calls
        /// into it.
        /// </summary>
        public _DTSOverviewWindowEvents_EventProvider(Object objSourceParam)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objSourceParam;
        }
        
        /// <summary>
        /// Finalize runs first and GC.SuppressFinalize second. If Finalize throws, the suppression
        /// is never reached and the garbage collector can still run the finalizer later. If it
        /// succeeds, the collector will not run it a second time for this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        } 
    }

    #endregion // EventSink

    #region EventSink

    /// <summary>
    /// No class interface is generated, so COM sees only the _DTSObjectInspectorEvents interface on
    /// this object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DTSObjectInspectorEvents_SinkHelper : _DTSObjectInspectorEvents
    {
        /// <summary>
        /// Zero from construction, the same starting value as the overview-window sink's field.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal constructor; only this assembly creates these sinks.
        /// </summary>
        internal _DTSObjectInspectorEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _DTSObjectInspectorEvents_EventProvider : _DTSObjectInspectorEvents_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor; Init asks it for the object-inspector connection point.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until Init replaces it with an empty list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init has found the connection point for this interface's GUID.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same sequence as the overview-window provider's Init, but with a different identifier,
        /// so each provider binds to its own event interface.
        /// </summary>
        private void Init() 
        {
            UCOMIConnectionPoint tmp = null;
            // Another 16-byte identifier; a different length would make the Guid constructor
            // throw.
            Guid TempGUID = new Guid(new Byte[] {0x67, 0x5b, 0xae, 0x99, 0x6, 0xe3, 0xcd, 0x4f, 0x8c, 0x65, 0x53, 0x36, 0xca, 0x1e, 0x34, 0x50 });
            // A null container or a failed lookup throws here, before the list below is created.
            m_ConnectionPointContainer.FindConnectionPoint(ref TempGUID, out tmp);
            m_ConnectionPoint = (UCOMIConnectionPoint) tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Casts once and keeps the result; the same InvalidCastException and null behaviour apply
        /// as for the overview-window provider.
        /// </summary>
        public _DTSObjectInspectorEvents_EventProvider(Object objSourceParam)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objSourceParam;
        }
        
        /// <summary>
        /// As with the other provider, SuppressFinalize is reached only when Finalize returns
        /// normally.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        } 
    }

    #endregion // EventSink

    #region EventSink

    /// <summary>
    /// Holds one public delegate field per graph-editor event. COM calls a method here, and that
    /// method passes its arguments to the matching field. Assigning or combining a delegate into a
    /// field is how a handler subscribes; a null field turns that event into a no-op.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DTSGraphEditorEvents_SinkHelper : _DTSGraphEditorEvents
    {
        /// <summary>
        /// Every delegate field is public and starts null. Each method below reads only its own
        /// field, so handling one event, or one of a pre/post pair, does not handle any other.
        /// </summary>
        public _DTSGraphEditorEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DTSGraphEditorEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DTSGraphEditorEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DTSGraphEditorEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DTSGraphEditorEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DTSGraphEditorEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DTSGraphEditorEvents_OLEDragOverEventHandler m_OLEDragOverDelegate;
        public _DTSGraphEditorEvents_OLEDragLeaveEventHandler m_OLEDragLeaveDelegate;
        public _DTSGraphEditorEvents_OLEDragEnterEventHandler m_OLEDragEnterDelegate;
        public _DTSGraphEditorEvents_OLEDragDropEventHandler m_OLEDragDropDelegate;
        public _DTSGraphEditorEvents_postInPlaceEditEventHandler m_postInPlaceEditDelegate;
        public _DTSGraphEditorEvents_writeDataEventHandler m_writeDataDelegate;
        public _DTSGraphEditorEvents_readDataEventHandler m_readDataDelegate;
        public _DTSGraphEditorEvents_graphBoundsChangeEventHandler m_graphBoundsChangeDelegate;
        public _DTSGraphEditorEvents_postDropObjectsEventHandler m_postDropObjectsDelegate;
        public _DTSGraphEditorEvents_postReconnectEdgeEventHandler m_postReconnectEdgeDelegate;
        public _DTSGraphEditorEvents_preReconnectEdgeEventHandler m_preReconnectEdgeDelegate;
        public _DTSGraphEditorEvents_postResizeObjectEventHandler m_postResizeObjectDelegate;
        public _DTSGraphEditorEvents_preResizeObjectEventHandler m_preResizeObjectDelegate;
        public _DTSGraphEditorEvents_postMoveObjectsEventHandler m_postMoveObjectsDelegate;
        public _DTSGraphEditorEvents_preMoveObjectsEventHandler m_preMoveObjectsDelegate;
        public _DTSGraphEditorEvents_postTransferObjectsEventHandler m_postTransferObjectsDelegate;
        public _DTSGraphEditorEvents_preTransferObjectsEventHandler m_preTransferObjectsDelegate;
        public _DTSGraphEditorEvents_postPasteEventHandler m_postPasteDelegate;
        public _DTSGraphEditorEvents_postDeleteObjectsEventHandler m_postDeleteObjectsDelegate;
        public _DTSGraphEditorEvents_preDeleteObjectEventHandler m_preDeleteObjectDelegate;
        public _DTSGraphEditorEvents_preAddEdgeEventHandler m_preAddEdgeDelegate;
        public _DTSGraphEditorEvents_postAddObjectEventHandler m_postAddObjectDelegate;
        public _DTSGraphEditorEvents_dialogCloseEventHandler m_dialogCloseDelegate;
        public _DTSGraphEditorEvents_switchToStandardToolEventHandler m_switchToStandardToolDelegate;
        public _DTSGraphEditorEvents_postDrawMarqueeEventHandler m_postDrawMarqueeDelegate;
        public _DTSGraphEditorEvents_postScrollZoomEventHandler m_postScrollZoomDelegate;
        public _DTSGraphEditorEvents_preScrollZoomEventHandler m_preScrollZoomDelegate;
        public _DTSGraphEditorEvents_postSelectEventHandler m_postSelectDelegate;
        public _DTSGraphEditorEvents_preSelectEventHandler m_preSelectDelegate;
        public _DTSGraphEditorEvents_postLayoutEventHandler m_postLayoutDelegate;
        public _DTSGraphEditorEvents_preLayoutEventHandler m_preLayoutDelegate;
        public _DTSGraphEditorEvents_layoutPropertyChangeEventHandler m_layoutPropertyChangeDelegate;
        public _DTSGraphEditorEvents_mouseMoveOnObjectEventHandler m_mouseMoveOnObjectDelegate;
        public _DTSGraphEditorEvents_doubleClickOnObjectEventHandler m_doubleClickOnObjectDelegate;
        public _DTSGraphEditorEvents_rightMouseUpOnObjectEventHandler m_rightMouseUpOnObjectDelegate;
        public _DTSGraphEditorEvents_rightMouseDownOnObjectEventHandler m_rightMouseDownOnObjectDelegate;
        public _DTSGraphEditorEvents_leftMouseUpOnObjectEventHandler m_leftMouseUpOnObjectDelegate;
        public _DTSGraphEditorEvents_leftMouseDownOnObjectEventHandler m_leftMouseDownOnObjectDelegate;

        /// <summary>
        /// Zeroed by the constructor; this class never reads it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Pattern shared by every method here: with a null delegate the call returns at once,
        /// otherwise the delegate receives the arguments unchanged. When several handlers are
        /// combined into the field, they run in order, and an exception from one skips the rest and
        /// leaves this method.
        /// </summary>
        public void MouseUp(short ShiftKey , short button , int x , int y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(ShiftKey , button , x , y);
                return;
            }
        }

        /// <summary>
        /// Same null check and pass-through as MouseUp, with the same four arguments.
        /// </summary>
        public void MouseMove(short ShiftKey , short button , int x , int y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(ShiftKey , button , x , y);
                return;
            }
        }

        /// <summary>
        /// Plain pass-through; nothing comes back to the caller, since all four parameters are by
        /// value.
        /// </summary>
        public void MouseDown(short ShiftKey , short button , int x , int y)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(ShiftKey , button , x , y);
                return;
            }
        }

        /// <summary>
        /// KeyAscii is by ref, so a handler can replace the key value and the caller sees the new
        /// one after return. With no handler it comes back as passed. Shift is by value, so changes
        /// to it stay in the handler.
        /// </summary>
        public void KeyUp(ref short KeyAscii , short Shift)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref KeyAscii , Shift);
                return;
            }
        }

        /// <summary>
        /// The single ref parameter lets a handler rewrite the key value. With two combined
        /// handlers, the second sees the value the first left.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref KeyAscii);
                return;
            }
        }

        /// <summary>
        /// KeyCode goes by ref like KeyAscii in KeyUp; Shift is by value.
        /// </summary>
        public void KeyDown(ref short KeyCode , short Shift)
        {
            if (m_KeyDownDelegate != null)
            {
                m_KeyDownDelegate(ref KeyCode , Shift);
                return;
            }
        }

        /// <summary>
        /// dropEffect is by ref, so the handler's choice of effect reaches the caller; without a
        /// handler it keeps the value passed in.
        /// </summary>
        public void OLEDragOver(object data , int x , int y , int dataFormat , ref TSDragDropEffect dropEffect)
        {
            if (m_OLEDragOverDelegate != null)
            {
                m_OLEDragOverDelegate(data , x , y , dataFormat , ref dropEffect);
                return;
            }
        }

        /// <summary>
        /// No arguments and nothing returned; a null field makes the call a no-op.
        /// </summary>
        public void OLEDragLeave()
        {
            if (m_OLEDragLeaveDelegate != null)
            {
                m_OLEDragLeaveDelegate();
                return;
            }
        }

        /// <summary>
        /// Same signature and ref handling of dropEffect as OLEDragOver.
        /// </summary>
        public void OLEDragEnter(object data , int x , int y , int dataFormat , ref TSDragDropEffect dropEffect)
        {
            if (m_OLEDragEnterDelegate != null)
            {
                m_OLEDragEnterDelegate(data , x , y , dataFormat , ref dropEffect);
                return;
            }
        }

        /// <summary>
        /// Here the effect arrives by value and EditNow is the only by-ref result.
        /// </summary>
        public void OLEDragDrop(object data , TSDragDropEffect effect , int x , int y , ref bool EditNow)
        {
            if (m_OLEDragDropDelegate != null)
            {
                m_OLEDragDropDelegate(data , effect , x , y , ref EditNow);
                return;
            }
        }

        /// <summary>
        /// newText and Cancel are both by ref, so a handler can rewrite the edited text, cancel, or
        /// do both.
        /// </summary>
        public void postInPlaceEdit(TSGraphObject pObject , ref string newText , ref bool Cancel)
        {
            if (m_postInPlaceEditDelegate != null)
            {
                m_postInPlaceEditDelegate(pObject , ref newText , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Both arguments are by value, so nothing flows back to the caller from this event.
        /// </summary>
        public void writeData(TSObjectView pTSObjectView , TSDataManager dataManager)
        {
            if (m_writeDataDelegate != null)
            {
                m_writeDataDelegate(pTSObjectView , dataManager);
                return;
            }
        }

        /// <summary>
        /// Found is by ref; it reaches the caller with whatever the last handler wrote, or
        /// unchanged when the field is null.
        /// </summary>
        public void readData(TSObjectView pTSObjectView , TSData data , ref bool Found)
        {
            if (m_readDataDelegate != null)
            {
                m_readDataDelegate(pTSObjectView , data , ref Found);
                return;
            }
        }

        /// <summary>
        /// One by-value argument; a pure notification with no result.
        /// </summary>
        public void graphBoundsChange(TSGraph graph)
        {
            if (m_graphBoundsChangeDelegate != null)
            {
                m_graphBoundsChangeDelegate(graph);
                return;
            }
        }

        /// <summary>
        /// The three lists go by value, so only EditNow can carry a handler's decision back.
        /// </summary>
        public void postDropObjects(TSDList dropNodes , TSDList movedNodes , TSDList movedEdges , ref bool EditNow)
        {
            if (m_postDropObjectsDelegate != null)
            {
                m_postDropObjectsDelegate(dropNodes , movedNodes , movedEdges , ref EditNow);
                return;
            }
        }

        /// <summary>
        /// Cancel is by ref. For example, a handler that sets Cancel = true leaves the caller
        /// reading true after return.
        /// </summary>
        public void postReconnectEdge(TSEdge edge , TSNode oldNode , TSConnector oldConnector , bool sourceFixed , ref bool Cancel)
        {
            if (m_postReconnectEdgeDelegate != null)
            {
                m_postReconnectEdgeDelegate(edge , oldNode , oldConnector , sourceFixed , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Kept separate from the post event above. If two handlers are combined and the first sets
        /// Cancel to true while the second sets it to false, the caller sees false, because each
        /// handler overwrites the same variable.
        /// </summary>
        public void preReconnectEdge(TSEdge edge , bool sourceFixed , ref bool Cancel)
        {
            if (m_preReconnectEdgeDelegate != null)
            {
                m_preReconnectEdgeDelegate(edge , sourceFixed , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Only Cancel comes back; the object reference itself is by value.
        /// </summary>
        public void postResizeObject(TSGraphObject pObject , ref bool Cancel)
        {
            if (m_postResizeObjectDelegate != null)
            {
                m_postResizeObjectDelegate(pObject , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Same shape as postResizeObject but with its own delegate field.
        /// </summary>
        public void preResizeObject(TSGraphObject pObject , ref bool Cancel)
        {
            if (m_preResizeObjectDelegate != null)
            {
                m_preResizeObjectDelegate(pObject , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// xDistance and yDistance are by value, so a handler changing them does not affect the
        /// caller; Cancel is the only result.
        /// </summary>
        public void postMoveObjects(TSDList moveNodes , TSDList movedEdges , TSDList crossingEdges , int xDistance , int yDistance , ref bool Cancel)
        {
            if (m_postMoveObjectsDelegate != null)
            {
                m_postMoveObjectsDelegate(moveNodes , movedEdges , crossingEdges , xDistance , yDistance , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Same arguments as postMoveObjects, routed to the pre field.
        /// </summary>
        public void preMoveObjects(TSDList moveNodes , TSDList movedEdges , TSDList crossingEdges , int xDistance , int yDistance , ref bool Cancel)
        {
            if (m_preMoveObjectsDelegate != null)
            {
                m_preMoveObjectsDelegate(moveNodes , movedEdges , crossingEdges , xDistance , yDistance , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Seven arguments; only the trailing Cancel is by ref.
        /// </summary>
        public void postTransferObjects(TSDList graphObjects , TSDList newGraphNodes , TSDList newGraphEdges , int xDistance , int yDistance , TSGraphObject pObject , ref bool Cancel)
        {
            if (m_postTransferObjectsDelegate != null)
            {
                m_postTransferObjectsDelegate(graphObjects , newGraphNodes , newGraphEdges , xDistance , yDistance , pObject , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Cancel by ref; the two lists are passed as given.
        /// </summary>
        public void preTransferObjects(TSDList graphObjects , TSDList crossEdges , ref bool Cancel)
        {
            if (m_preTransferObjectsDelegate != null)
            {
                m_preTransferObjectsDelegate(graphObjects , crossEdges , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// EditNow is the by-ref result; the four other arguments are by value.
        /// </summary>
        public void postPaste(TSGraphObject pObject , TSDList copies , TSDList newPasteNodes , TSDList newPasteEdges , ref bool EditNow)
        {
            if (m_postPasteDelegate != null)
            {
                m_postPasteDelegate(pObject , copies , newPasteNodes , newPasteEdges , ref EditNow);
                return;
            }
        }

        /// <summary>
        /// The only argument is Cancel, so the handler's single effect on the caller is that flag.
        /// </summary>
        public void postDeleteObjects(ref bool Cancel)
        {
            if (m_postDeleteObjectsDelegate != null)
            {
                m_postDeleteObjectsDelegate(ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Per-object pre event; Cancel comes back by ref.
        /// </summary>
        public void preDeleteObject(TSGraphObject pObject , ref bool Cancel)
        {
            if (m_preDeleteObjectDelegate != null)
            {
                m_preDeleteObjectDelegate(pObject , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Gets only the source node; Cancel is by ref.
        /// </summary>
        public void preAddEdge(TSNode source , ref bool Cancel)
        {
            if (m_preAddEdgeDelegate != null)
            {
                m_preAddEdgeDelegate(source , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// The object goes by value and Cancel by ref, as in preDeleteObject.
        /// </summary>
        public void postAddObject(TSGraphObject pObject , ref bool Cancel)
        {
            if (m_postAddObjectDelegate != null)
            {
                m_postAddObjectDelegate(pObject , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Notification only; the dialog type goes by value.
        /// </summary>
        public void dialogClose(TSDialogType dialogType)
        {
            if (m_dialogCloseDelegate != null)
            {
                m_dialogCloseDelegate(dialogType);
                return;
            }
        }

        /// <summary>
        /// Cancel is the sole by-ref argument.
        /// </summary>
        public void switchToStandardTool(ref bool Cancel)
        {
            if (m_switchToStandardToolDelegate != null)
            {
                m_switchToStandardToolDelegate(ref Cancel);
                return;
            }
        }

        /// <summary>
        /// The rectangle and the remove flag go by value; Cancel is by ref.
        /// </summary>
        public void postDrawMarquee(TSRect marqueeRect , bool remove , ref bool Cancel)
        {
            if (m_postDrawMarqueeDelegate != null)
            {
                m_postDrawMarqueeDelegate(marqueeRect , remove , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Only Cancel is passed, by ref.
        /// </summary>
        public void postScrollZoom(ref bool Cancel)
        {
            if (m_postScrollZoomDelegate != null)
            {
                m_postScrollZoomDelegate(ref Cancel);
                return;
            }
        }

        /// <summary>
        /// The proposed scroll and zoom values go by value, so a handler can read them but not
        /// change them; it can only set Cancel.
        /// </summary>
        public void preScrollZoom(double newScrollX , double newScrollY , double newZoom , ref bool Cancel)
        {
            if (m_preScrollZoomDelegate != null)
            {
                m_preScrollZoomDelegate(newScrollX , newScrollY , newZoom , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// The four lists and the selection type go by value; Cancel is by ref.
        /// </summary>
        public void postSelect(TSDList nodes , TSDList edges , TSDList fragmentNodes , TSDList fragmentEdges , TSSelectionType selectType , ref bool Cancel)
        {
            if (m_postSelectDelegate != null)
            {
                m_postSelectDelegate(nodes , edges , fragmentNodes , fragmentEdges , selectType , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Same arguments as postSelect, routed to the pre field.
        /// </summary>
        public void preSelect(TSDList nodes , TSDList edges , TSDList fragmentNodes , TSDList fragmentEdges , TSSelectionType selectType , ref bool Cancel)
        {
            if (m_preSelectDelegate != null)
            {
                m_preSelectDelegate(nodes , edges , fragmentNodes , fragmentEdges , selectType , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// The by-ref result here is called Edit rather than Cancel; it is handled the same way.
        /// </summary>
        public void postLayout(TSGraph graph , ref bool Edit)
        {
            if (m_postLayoutDelegate != null)
            {
                m_postLayoutDelegate(graph , ref Edit);
                return;
            }
        }

        /// <summary>
        /// The style goes by value; Edit is by ref.
        /// </summary>
        public void preLayout(TSGraph graph , TSLayoutStyle style , ref bool Edit)
        {
            if (m_preLayoutDelegate != null)
            {
                m_preLayoutDelegate(graph , style , ref Edit);
                return;
            }
        }

        /// <summary>
        /// Cancel is by ref; the graph goes by value.
        /// </summary>
        public void layoutPropertyChange(TSGraph graph , ref bool Cancel)
        {
            if (m_layoutPropertyChangeDelegate != null)
            {
                m_layoutPropertyChangeDelegate(graph , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Button and modifier go by value, as do the coordinates; only Cancel comes back.
        /// </summary>
        public void mouseMoveOnObject(TSGraphObject pObject , TSMouseButton button , TSModKey shiftKey , int x , int y , ref bool Cancel)
        {
            if (m_mouseMoveOnObjectDelegate != null)
            {
                m_mouseMoveOnObjectDelegate(pObject , button , shiftKey , x , y , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Like the other object mouse events, except there is no button argument.
        /// </summary>
        public void doubleClickOnObject(TSGraphObject pObject , TSModKey shiftKey , int x , int y , ref bool Cancel)
        {
            if (m_doubleClickOnObjectDelegate != null)
            {
                m_doubleClickOnObjectDelegate(pObject , shiftKey , x , y , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Same signature as doubleClickOnObject, with its own field.
        /// </summary>
        public void rightMouseUpOnObject(TSGraphObject pObject , TSModKey shiftKey , int x , int y , ref bool Cancel)
        {
            if (m_rightMouseUpOnObjectDelegate != null)
            {
                m_rightMouseUpOnObjectDelegate(pObject , shiftKey , x , y , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Right-button down, kept separate from the up event.
        /// </summary>
        public void rightMouseDownOnObject(TSGraphObject pObject , TSModKey shiftKey , int x , int y , ref bool Cancel)
        {
            if (m_rightMouseDownOnObjectDelegate != null)
            {
                m_rightMouseDownOnObjectDelegate(pObject , shiftKey , x , y , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Left-button up; Cancel by ref.
        /// </summary>
        public void leftMouseUpOnObject(TSGraphObject pObject , TSModKey shiftKey , int x , int y , ref bool Cancel)
        {
            if (m_leftMouseUpOnObjectDelegate != null)
            {
                m_leftMouseUpOnObjectDelegate(pObject , shiftKey , x , y , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Last forwarder, with the same null check and pass-through as the rest.
        /// </summary>
        public void leftMouseDownOnObject(TSGraphObject pObject , TSModKey shiftKey , int x , int y , ref bool Cancel)
        {
            if (m_leftMouseDownOnObjectDelegate != null)
            {
                m_leftMouseDownOnObjectDelegate(pObject , shiftKey , x , y , ref Cancel);
                return;
            }
        }

        /// <summary>
        /// Clears the cookie and every delegate field. These values match the defaults for int and
        /// reference fields, so a new sink answers every callback with nothing until code assigns
        /// its fields.
        /// </summary>
        internal _DTSGraphEditorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseDownDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyDownDelegate = null;
            m_OLEDragOverDelegate = null;
            m_OLEDragLeaveDelegate = null;
            m_OLEDragEnterDelegate = null;
            m_OLEDragDropDelegate = null;
            m_postInPlaceEditDelegate = null;
            m_writeDataDelegate = null;
            m_readDataDelegate = null;
            m_graphBoundsChangeDelegate = null;
            m_postDropObjectsDelegate = null;
            m_postReconnectEdgeDelegate = null;
            m_preReconnectEdgeDelegate = null;
            m_postResizeObjectDelegate = null;
            m_preResizeObjectDelegate = null;
            m_postMoveObjectsDelegate = null;
            m_preMoveObjectsDelegate = null;
            m_postTransferObjectsDelegate = null;
            m_preTransferObjectsDelegate = null;
            m_postPasteDelegate = null;
            m_postDeleteObjectsDelegate = null;
            m_preDeleteObjectDelegate = null;
            m_preAddEdgeDelegate = null;
            m_postAddObjectDelegate = null;
            m_dialogCloseDelegate = null;
            m_switchToStandardToolDelegate = null;
            m_postDrawMarqueeDelegate = null;
            m_postScrollZoomDelegate = null;
            m_preScrollZoomDelegate = null;
            m_postSelectDelegate = null;
            m_preSelectDelegate = null;
            m_postLayoutDelegate = null;
            m_preLayoutDelegate = null;
            m_layoutPropertyChangeDelegate = null;
            m_mouseMoveOnObjectDelegate = null;
            m_doubleClickOnObjectDelegate = null;
            m_rightMouseUpOnObjectDelegate = null;
            m_rightMouseDownOnObjectDelegate = null;
            m_leftMouseUpOnObjectDelegate = null;
            m_leftMouseDownOnObjectDelegate = null;
        }
    }

    #endregion // EventSink

} // SoldeTro
