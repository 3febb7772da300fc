/*
 * Gives .NET code typed access to a graph object held by an external COM component, with members
 * that take and return node, edge, label, list, rectangle and view interfaces. No member has a
 * managed body: each call, property get or property set goes through the runtime callable wrapper
 * to the component, and interface-typed values cross as COM interface pointers. Many members
 * exchange collections as TSDList objects. Several getters and setters form pairs that take the
 * same keys, such as a side with a proportional flag or a TSLabelSelection. Callers can rely only
 * on what the component does behind these signatures.
 */
namespace SoldeTro {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid must equal the interface id the component exposes. Because of ComImport, casting a
    /// COM object to TSGraph makes the runtime call QueryInterface for that id, and the cast throws
    /// InvalidCastException if the object refuses it. The runtime lays out the call table from this
    /// interface's own members in declaration order. Inheriting TSDGraph does not add its slots to
    /// that table. Moving, inserting or deleting a member here therefore shifts every later slot
    /// and sends early-bound calls to the wrong entry.
    /// </summary>
    [Guid("1D5B7A83-920D-4E8F-A8B9-93D27958AD84")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface TSGraph : TSDGraph {
        
        /// <summary>
        /// ID is read-only. The dispatch ids fall into five blocks starting at 1610743808,
        /// 1610809344, 1610874880, 1610940416 and 1611005952, each 65536 above the one before.
        /// Within a block, ids rise by one per method or read-only property and by two after each
        /// property that has a setter. For example, userField uses 1610809354 and the next member
        /// uses 1610809356. Late-bound calls are routed by these numbers alone.
        /// </summary>
        [DispId(1610743808)]
        int ID {
            // An accessor repeats its property's dispatch id, so the getter and setter of one
            // property never get separate numbers.
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means the runtime supplies the body and
        /// forwards the call to the component. The ten argument-free bool queries from isConnector
        /// to isPathNode all work this way. If the component reports failure through a COM HRESULT,
        /// the runtime raises an exception, typically a COMException, instead of returning a bool.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isConnector();
        
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isEdge();
        
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isEdgeLabel();
        
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isGraph();
        
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isGraphLabel();
        
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isLabel();
        
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isNode();
        
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isNodeLabel();
        
        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isPathEdge();
        
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool isPathNode();
        
        /// <summary>
        /// userField is a plain int crossing by value in both directions. Its setter argument is
        /// marked In, so it is only sent to the component.
        /// </summary>
        [DispId(1610809354)]
        int userField {
            [DispId(1610809354)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610809354)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Each interface result, such as this TSBGraph, comes back wrapped in a runtime callable
        /// wrapper. The wrapper keeps the component object alive until it is collected or released
        /// with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(1610809356)]
        TSBGraph logicalOwnerGraph {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610809356)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// addNode takes no arguments and returns the node as a TSBNode reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610874880)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSBNode addNode();
        
        /// <summary>
        /// addEdge needs both endpoints as TSBNode references and hands back a TSBEdge. insertEdge,
        /// further down, instead takes an edge the caller already holds and reports only a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610874881)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSBEdge addEdge([In()] [MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In()] [MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        
        /// <summary>
        /// connectIntergraphEdges and disconnectIntergraphEdges return nothing, so their effect can
        /// be observed only through other members, such as disconnectedEdgeList.
        /// </summary>
        [DispId(1610874882)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void connectIntergraphEdges();
        
        /// <summary>
        /// disableIntergraphEdgeConnection is a settable bool. Its id is followed by a gap of one
        /// before disableNeedsSaving, as with every settable property here.
        /// </summary>
        [DispId(1610874883)]
        bool disableIntergraphEdgeConnection {
            [DispId(1610874883)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610874883)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Both disableNeedsSaving and needsSaving have setters, so callers can write either flag
        /// directly instead of only reading needsSaving.
        /// </summary>
        [DispId(1610874885)]
        bool disableNeedsSaving {
            [DispId(1610874885)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610874885)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [DispId(1610874887)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void disconnectIntergraphEdges();
        
        /// <summary>
        /// emptyTopology takes no arguments and returns nothing, so a caller cannot tell from the
        /// call itself what was removed.
        /// </summary>
        [DispId(1610874888)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void emptyTopology();
        
        /// <summary>
        /// insertEdge and insertNode report their outcome as a bool. A false result does not throw,
        /// so callers must check it.
        /// </summary>
        [DispId(1610874889)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool insertEdge([In()] [MarshalAs(UnmanagedType.Interface)] TSBEdge edge, [In()] [MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In()] [MarshalAs(UnmanagedType.Interface)] TSBNode targetNode);
        
        [DispId(1610874890)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool insertNode([In()] [MarshalAs(UnmanagedType.Interface)] TSBNode node);
        
        [DispId(1610874891)]
        bool needsSaving {
            [DispId(1610874891)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610874891)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Each read of disconnectedEdgeList, edgeList or nodeList is a separate call into the
        /// component that returns a TSDList interface. When iterating, store the list in a local
        /// rather than rereading the property in a loop condition.
        /// </summary>
        [DispId(1610874893)]
        TSDList disconnectedEdgeList {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610874893)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610874894)]
        TSDList edgeList {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610874894)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Omitting undirected passes false. This parameter is independent of the undirected
        /// property declared further down, which a call to incidentEdge does not read or change
        /// from the managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610874895)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSBEdge incidentEdge([In()] [MarshalAs(UnmanagedType.Interface)] TSBNode sourceNode, [In()] [MarshalAs(UnmanagedType.Interface)] TSBNode targetNode, [In()] bool undirected = false);
        
        [DispId(1610874896)]
        TSDList nodeList {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610874896)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// ownerGraphManager and ownerGraphMgr both return TSBGraphManager but have different
        /// dispatch ids. Treat them as two separate calls rather than assuming they are
        /// interchangeable.
        /// </summary>
        [DispId(1610874897)]
        TSBGraphManager ownerGraphManager {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610874897)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// removeEdge and removeNode return a bool result that callers must inspect, because a
        /// false value raises no exception.
        /// </summary>
        [DispId(1610874898)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool removeEdge([In()] [MarshalAs(UnmanagedType.Interface)] TSBEdge edge);
        
        [DispId(1610874899)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool removeNode([In()] [MarshalAs(UnmanagedType.Interface)] TSBNode node);
        
        /// <summary>
        /// transferTopology takes a TSBGraph, not a TSGraph, as its source and reports a bool.
        /// </summary>
        [DispId(1610874900)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool transferTopology([In()] [MarshalAs(UnmanagedType.Interface)] TSBGraph fromTransferGraph);
        
        [DispId(1610874901)]
        TSBGraphManager ownerGraphMgr {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610874901)]
            [TypeLibFunc(((short)(64)))]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The angle is passed as an int by value, and the method returns nothing.
        /// </summary>
        [DispId(1610940416)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void rotateAll([In()] int angle);
        
        /// <summary>
        /// getMarginSpacing takes the same side and proportional pair as setMarginSpacing. For
        /// example, after setMarginSpacing(side, true, 20), read it back with
        /// getMarginSpacing(side, true) and not with false.
        /// </summary>
        [DispId(1610940417)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getMarginSpacing([In()] TSSide side, [In()] bool proportional);
        
        [DispId(1610940418)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMarginSpacing([In()] TSSide side, [In()] bool proportional, [In()] int marginSpacing);
        
        /// <summary>
        /// multiEdgeSpacing is a read-write int, with the usual id gap after it for the setter.
        /// </summary>
        [DispId(1610940419)]
        int multiEdgeSpacing {
            [DispId(1610940419)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610940419)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The nested-view spacing pair follows the same keying as margin spacing: side plus
        /// proportional flag on both the getter and the setter.
        /// </summary>
        [DispId(1610940421)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int getNestedViewSpacing([In()] TSSide side, [In()] bool proportional);
        
        [DispId(1610940422)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setNestedViewSpacing([In()] TSSide side, [In()] bool proportional, [In()] int nestedViewSpacing);
        
        /// <summary>
        /// The undirected property is read-write. It is separate from the undirected argument of
        /// incidentEdge.
        /// </summary>
        [DispId(1610940423)]
        bool undirected {
            [DispId(1610940423)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610940423)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// name is marshaled as a BSTR. On set, the managed string is converted to a newly
        /// allocated BSTR. On get, a new managed string is built from the returned BSTR, and the
        /// runtime frees that BSTR. A null string crosses as a null BSTR.
        /// </summary>
        [DispId(1610940425)]
        string name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610940425)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610940425)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The default for labelName is compiled into each caller. Changing it here affects callers
        /// only after they are recompiled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940427)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDGraphLabel addLabel([In()] [MarshalAs(UnmanagedType.BStr)] string labelName = "");
        
        /// <summary>
        /// buildPathEdgeList, buildPathNodeList, buildAllLabelList and
        /// buildContainedIntergraphEdgeList take no arguments and each return a TSDList interface
        /// from the component.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940428)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList buildPathEdgeList();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940429)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList buildPathNodeList();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940430)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList buildAllLabelList();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940431)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList buildContainedIntergraphEdgeList();
        
        /// <summary>
        /// deep defaults to false here and in buildNestedGraphList. It defaults to true in
        /// unfoldAll, the hasSelected queries and the getSelected rectangle methods. Omitting the
        /// argument therefore means different things across this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940432)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList buildFoldGraphList([In()] bool deep = false);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940433)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList buildNestedGraphList([In()] bool deep = false);
        
        /// <summary>
        /// getDisableNeedsLabelLayout and setDisableNeedsLabelLayout are keyed by a
        /// TSLabelSelection, so read back with the same selection value that was written.
        /// </summary>
        [DispId(1610940434)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool getDisableNeedsLabelLayout([In()] TSLabelSelection labelSelection);
        
        [DispId(1610940435)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDisableNeedsLabelLayout([In()] TSLabelSelection labelSelection, [In()] bool disableNeedsLabelLayout);
        
        /// <summary>
        /// disableNeedsLayout has a setter, whereas needsLayout is read-only.
        /// </summary>
        [DispId(1610940436)]
        bool disableNeedsLayout {
            [DispId(1610940436)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610940436)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// removeAllLabels is scoped by a TSLabelSelection argument and returns nothing.
        /// </summary>
        [DispId(1610940438)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void removeAllLabels([In()] TSLabelSelection labelSelection);
        
        /// <summary>
        /// The point is passed as an interface pointer to the caller's TSPoint object, not as a
        /// value. With a void return, the only managed-visible result is whatever state that same
        /// object reports afterwards. The rectangle and inverse variants work the same way.
        /// </summary>
        [DispId(1610940439)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void expandedTransformPoint([In()] [MarshalAs(UnmanagedType.Interface)] TSPoint point);
        
        [DispId(1610940440)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void expandedTransformRect([In()] [MarshalAs(UnmanagedType.Interface)] TSRect rect);
        
        /// <summary>
        /// Only nodeList is required. Omitting the rest passes false for compressMultiEdges, null
        /// for both extra lists and true for keepHidden. foldWithLayout, further down, takes
        /// exactly the same parameter list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940441)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDNode fold([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In()] bool compressMultiEdges = false, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList foldedNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList foldedEdgeList = null, [In()] bool keepHidden = true);
        
        /// <summary>
        /// getBoundingRect, getMarginBoundingRect and getViewRect share one optional flag
        /// defaulting to false, and each returns a TSRect interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940442)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getBoundingRect([In()] bool inOwnCoordSystem = false);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940443)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getMarginBoundingRect([In()] bool inOwnCoordSystem = false);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940444)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getViewRect([In()] bool inOwnCoordSystem = false);
        
        /// <summary>
        /// hasEdgeLabels through hasEdges are ten argument-free bool queries, each a separate call
        /// into the component.
        /// </summary>
        [DispId(1610940445)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasEdgeLabels();
        
        [DispId(1610940446)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasExpandedNodes();
        
        [DispId(1610940447)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasFolderNodes();
        
        [DispId(1610940448)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasGraphLabels();
        
        [DispId(1610940449)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasHiddenEdges();
        
        [DispId(1610940450)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasHiddenNodes();
        
        [DispId(1610940451)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasLabels();
        
        [DispId(1610940452)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasNodeLabels();
        
        [DispId(1610940453)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasNodes();
        
        [DispId(1610940454)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasEdges();
        
        /// <summary>
        /// Every list here defaults to null, so hide() compiles with no arguments. hideWithLayout
        /// requires nodeList and edgeList and has no such form.
        /// </summary>
        [DispId(1610940455)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void hide([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList hiddenNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList hiddenEdgeList = null);
        
        /// <summary>
        /// insertLabel takes an existing TSDGraphLabel and reports a bool, while addLabel returns a
        /// label from a name.
        /// </summary>
        [DispId(1610940456)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool insertLabel([In()] [MarshalAs(UnmanagedType.Interface)] TSDGraphLabel label);
        
        [DispId(1610940457)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void inverseExpandedTransformPoint([In()] [MarshalAs(UnmanagedType.Interface)] TSPoint point);
        
        [DispId(1610940458)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void inverseExpandedTransformRect([In()] [MarshalAs(UnmanagedType.Interface)] TSRect rect);
        
        /// <summary>
        /// nested is a method call, unlike the read-only nestedWithinGraph and nestedWithinNode
        /// properties below.
        /// </summary>
        [DispId(1610940459)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool nested();
        
        /// <summary>
        /// layout reports its outcome as a TSErrorCode that callers must inspect. This is separate
        /// from a failing HRESULT, which the runtime turns into an exception. Omitting both
        /// arguments passes TS_UNKNOWN_LAYOUT and false.
        /// </summary>
        [DispId(1610940460)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSErrorCode layout([In()] TSLayoutStyle layoutStyle = TSLayoutStyle.TS_UNKNOWN_LAYOUT, [In()] bool incrementalLayout = false);
        
        /// <summary>
        /// Omitting seed passes 1, so repeated calls without an argument always hand the component
        /// the same seed.
        /// </summary>
        [DispId(1610940461)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSErrorCode randomLayout([In()] int seed = 1);
        
        /// <summary>
        /// layoutRunning and layoutLabelsRunning are argument-free bool queries that callers can
        /// poll.
        /// </summary>
        [DispId(1610940462)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool layoutRunning();
        
        /// <summary>
        /// layoutStyle has no setter in this interface. A style value is supplied only as the
        /// argument to layout.
        /// </summary>
        [DispId(1610940463)]
        TSLayoutStyle layoutStyle {
            [DispId(1610940463)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// needsLabelLayout is keyed by TSLabelSelection, like the disable-label-layout pair above.
        /// </summary>
        [DispId(1610940464)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool needsLabelLayout([In()] TSLabelSelection labelSelection);
        
        [DispId(1610940465)]
        bool needsLayout {
            [DispId(1610940465)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// layoutLabels returns a TSErrorCode, whereas layoutLabel and layoutLabelsInList report a
        /// bool. Callers must check each kind of result differently.
        /// </summary>
        [DispId(1610940466)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSErrorCode layoutLabels([In()] TSLabelSelection labelSelection);
        
        /// <summary>
        /// folderNode and the properties down to transform are read-only. Each read makes a call
        /// that returns an interface, or null if the component returns no pointer.
        /// </summary>
        [DispId(1610940467)]
        TSDNode folderNode {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940467)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940468)]
        TSDGraph hideFromGraph {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940468)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940469)]
        TSDGraph hideGraph {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940469)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940470)]
        TSDList labelList {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940470)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940471)]
        TSDGraph nestedWithinGraph {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940471)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940472)]
        TSDNode nestedWithinNode {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940472)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// tailor returns TSGraphTailor. The cTailor, hTailor, oTailor, sTailor and tTailor
        /// properties return different interface types and are not interchangeable with it.
        /// </summary>
        [DispId(1610940473)]
        TSGraphTailor tailor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940473)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940474)]
        TSTransform transform {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1610940474)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610940475)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool layoutLabelsRunning();
        
        /// <summary>
        /// removeLabel reports a bool that callers must check.
        /// </summary>
        [DispId(1610940476)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool removeLabel([In()] [MarshalAs(UnmanagedType.Interface)] TSDGraphLabel label);
        
        /// <summary>
        /// folderNode is required. The two list arguments default to null, and keepHidden defaults
        /// to true, matching unfoldWithLayout.
        /// </summary>
        [DispId(1610940477)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void unfold([In()] [MarshalAs(UnmanagedType.Interface)] TSDNode folderNode, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unfoldedNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unfoldedEdgeList = null, [In()] bool keepHidden = true);
        
        /// <summary>
        /// Calling unfoldAll() with no arguments passes true for both deep and keepHidden.
        /// </summary>
        [DispId(1610940478)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void unfoldAll([In()] bool deep = true, [In()] bool keepHidden = true);
        
        /// <summary>
        /// nodeList and edgeList have no defaults, unlike in hide. Omitting edgeCompletion passes
        /// true.
        /// </summary>
        [DispId(1610940479)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void unhide([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unhiddenNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unhiddenEdgeList = null, [In()] bool edgeCompletion = true);
        
        [DispId(1610940480)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void unhideAll();
        
        /// <summary>
        /// width and height are in-out, so the caller must initialize both. The values the
        /// component writes are copied back into the same variables, which is how this method
        /// returns two results through a void signature.
        /// </summary>
        [DispId(1610940481)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMinSizeOfMarginBoundingRect([In()] [Out()] ref int width, [In()] [Out()] ref int height);
        
        /// <summary>
        /// setMinSizeOfMarginBoundingRect takes width and height by value, in the same order as the
        /// getter.
        /// </summary>
        [DispId(1610940482)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMinSizeOfMarginBoundingRect([In()] int width, [In()] int height);
        
        /// <summary>
        /// allowedOverlapPermil is a short, so an int variable needs an explicit cast. Omitting the
        /// last two arguments passes TS_LABEL_QUALITY_PROOF and 0. layoutLabelsInList uses the same
        /// defaults.
        /// </summary>
        [DispId(1610940483)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool layoutLabel([In()] [MarshalAs(UnmanagedType.Interface)] TSDGraphLabel label, [In()] TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [In()] short allowedOverlapPermil = 0);
        
        [DispId(1610940484)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool layoutLabelsInList([In()] [MarshalAs(UnmanagedType.Interface)] TSDList labelList, [In()] TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, [In()] short allowedOverlapPermil = 0);
        
        /// <summary>
        /// reorganizeMultiEdges takes a TSMultiEdgeMode by value and returns nothing.
        /// </summary>
        [DispId(1610940485)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void reorganizeMultiEdges([In()] TSMultiEdgeMode mode);
        
        [DispId(1610940486)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void reorganizeReflexiveEdges();
        
        /// <summary>
        /// foldWithLayout mirrors fold parameter for parameter, including defaults, and also
        /// returns a TSDNode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610940487)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDNode foldWithLayout([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In()] bool compressMultiEdges = false, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList foldedNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList foldedEdgeList = null, [In()] bool keepHidden = true);
        
        [DispId(1610940488)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void unfoldWithLayout([In()] [MarshalAs(UnmanagedType.Interface)] TSDNode folderNode, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unfoldedNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unfoldedEdgeList = null, [In()] bool keepHidden = true);
        
        /// <summary>
        /// hideWithLayout requires nodeList and edgeList, unlike hide, whose every argument is
        /// optional.
        /// </summary>
        [DispId(1610940489)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void hideWithLayout([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList hiddenNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList hiddenEdgeList = null);
        
        /// <summary>
        /// unhideWithLayout matches unhide's parameters and defaults, including edgeCompletion
        /// defaulting to true.
        /// </summary>
        [DispId(1610940490)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void unhideWithLayout([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unhiddenNodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList unhiddenEdgeList = null, [In()] bool edgeCompletion = true);
        
        [DispId(1610940491)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasHideGraphs();
        
        /// <summary>
        /// handled is in-out. The caller's value is sent in, and whatever the component leaves
        /// there is copied back. The caller should read it after the call. onRightMouseButtonDown
        /// and onDoubleClick follow the same pattern.
        /// </summary>
        [DispId(1611005952)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void onLeftMouseButtonDown([In()] [MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In()] [Out()] ref bool handled);
        
        [DispId(1611005953)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void onRightMouseButtonDown([In()] [MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In()] [Out()] ref bool handled);
        
        [DispId(1611005954)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void onDoubleClick([In()] [MarshalAs(UnmanagedType.Interface)] TSGraphDisplay graphDisplay, [In()] [Out()] ref bool handled);
        
        /// <summary>
        /// cTailor, hTailor, oTailor, sTailor and tTailor are read-only properties with consecutive
        /// ids, each returning its own interface type.
        /// </summary>
        [DispId(1611005955)]
        TSCGraphTailor cTailor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005955)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1611005956)]
        TSHGraphTailor hTailor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005956)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1611005957)]
        TSOGraphTailor oTailor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005957)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1611005958)]
        TSSGraphTailor sTailor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005958)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1611005959)]
        TSTGraphTailor tTailor {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005959)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Omitting the flag passes true, and selectedEdgeList uses the same default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005960)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList selectedEdgeLabelList([In()] bool includeIntergraphEdgeLabels = true);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005961)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList selectedEdgeList([In()] bool includeIntergraphEdges = true);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005962)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList selectedGraphLabelList();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005963)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList selectedNodeLabelList();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005964)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList selectedNodeList();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005965)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSDList selectedConnectorList();
        
        /// <summary>
        /// The list parameters are all TSDList, so a positional swap still compiles. This method
        /// takes edgeLabelList before nodeLabelList, while buildDeepSelectedLists takes
        /// nodeLabelList first. Use named arguments when passing more than the first two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005966)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getBoundingRectOfObjects([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeLabelList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeLabelList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList graphLabelList = null, [In()] bool incidentEdges = false, [In()] bool ownedLabels = false);
        
        /// <summary>
        /// buildDeepSelectedLists returns nothing and has no ref parameters, so anything it
        /// produces is visible only through the list objects the caller passes in or through later
        /// queries. Every list defaults to null.
        /// </summary>
        [DispId(1611005967)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void buildDeepSelectedLists([In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList nodeLabelList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList edgeLabelList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList graphLabelList = null, [In()] [MarshalAs(UnmanagedType.Interface)] TSDList connectorList = null);
        
        /// <summary>
        /// Omitting boundingRect passes a null interface pointer.
        /// </summary>
        [DispId(1611005968)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void deselectAll([In()] [MarshalAs(UnmanagedType.Interface)] TSRect boundingRect = null);
        
        /// <summary>
        /// hasSelectedObjects, hasSelectedEdges and hasSelectedLabels default deep and
        /// checkIntergraph to true. hasSelectedNodes and hasSelectedConnectors take only deep.
        /// </summary>
        [DispId(1611005969)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasSelectedObjects([In()] bool deep = true, [In()] bool checkIntergraph = true);
        
        [DispId(1611005970)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasSelectedEdges([In()] bool deep = true, [In()] bool checkIntergraph = true);
        
        [DispId(1611005971)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasSelectedLabels([In()] bool deep = true, [In()] bool checkIntergraph = true);
        
        [DispId(1611005972)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasSelectedNodes([In()] bool deep = true);
        
        [DispId(1611005973)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasSelectedConnectors([In()] bool deep = true);
        
        /// <summary>
        /// With no arguments, all six flags are true. To skip one kind, use a named argument, for
        /// example selectAll(selectConnectors: false).
        /// </summary>
        [DispId(1611005974)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void selectAll([In()] bool selectNodes = true, [In()] bool selectEdges = true, [In()] bool selectNodeLabels = true, [In()] bool selectEdgeLabels = true, [In()] bool selectGraphLabels = true, [In()] bool selectConnectors = true);
        
        /// <summary>
        /// All three flags are bools next to each other, so named arguments avoid silently passing
        /// ownedLabels as incidentEdges. The edges, labels and nodes variants below follow the same
        /// layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005975)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getSelectedBoundingRect([In()] bool incidentEdges = false, [In()] bool ownedLabels = false, [In()] bool deep = true);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005976)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getSelectedEdgesBoundingRect([In()] bool ownedLabels = false, [In()] bool deep = true);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005977)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getSelectedLabelsBoundingRect([In()] bool deep = true);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005978)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        TSRect getSelectedNodesBoundingRect([In()] bool incidentEdges = false, [In()] bool ownedLabels = false, [In()] bool deep = true);
        
        /// <summary>
        /// Omitting setupFromView passes true. The parameter shares its name with the setupFromView
        /// method below but is only a bool argument.
        /// </summary>
        [DispId(1611005979)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void attachView([In()] [MarshalAs(UnmanagedType.Interface)] TSGraphView view, [In()] bool setupFromView = true);
        
        /// <summary>
        /// view is read-only, so a view is supplied only through attachView.
        /// </summary>
        [DispId(1611005980)]
        TSGraphView view {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005980)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1611005981)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setupFromView();
        
        /// <summary>
        /// toolTipText and url use BSTR marshaling in both directions, like name.
        /// </summary>
        [DispId(1611005982)]
        string toolTipText {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1611005982)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1611005982)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1611005984)]
        string url {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1611005984)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1611005984)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Omitting addHTTP passes true. The result is a bool that callers must check.
        /// </summary>
        [DispId(1611005986)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool openURL([In()] bool addHTTP = true);
        
        /// <summary>
        /// userObject crosses as a raw IUnknown. A managed object assigned here is exposed to the
        /// component through a COM-callable wrapper.
        /// </summary>
        [DispId(1611005987)]
        object userObject {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [DispId(1611005987)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1611005987)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// disableInvalidation is a settable bool, with the usual id gap before parentObject.
        /// </summary>
        [DispId(1611005989)]
        bool disableInvalidation {
            [DispId(1611005989)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1611005989)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// parentObject is read-only and returns a TSGraphObject interface pointer wrapped for
        /// managed use.
        /// </summary>
        [DispId(1611005991)]
        TSGraphObject parentObject {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1611005991)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
