/*
 * Declares the managed view of a COM graph object: the runtime supplies the implementation behind
 * the interface identified by the GUID below, and each member call is forwarded to that object.
 * The members edit topology (nodes, edges, labels), query what the graph contains, and drive
 * folding, hiding and layout. Nodes, edges, labels and lists travel as other interfaces of the
 * same library. Because the interface is imported, member order fixes the call slots, so the
 * declaration order must match the native side.
 */
using System.Runtime.InteropServices;

namespace SoldeTro {
    /// <summary>
    /// ComImport means no managed class implements this interface; instances come from COM objects
    /// cast to it, and the GUID must equal the native interface identifier exactly or the cast
    /// fails.
    /// </summary>
    [ComImport]
    [Guid("2540C440-C478-495A-A45D-9E5F5231B8AA")]
    [TypeLibType((short)4176)]
    public interface TSDGraph : TSBGraph {
        int ID { get; }

        bool isConnector();

        bool isEdge();

        bool isEdgeLabel();

        bool isGraph();

        bool isGraphLabel();

        bool isLabel();

        bool isNode();

        bool isNodeLabel();

        bool isPathEdge();

        bool isPathNode();

        int userField { get; set; }

        TSBGraph logicalOwnerGraph { get; }

        TSBNode addNode();

        TSBEdge addEdge(TSBNode @sourceNode, TSBNode @targetNode);

        void connectIntergraphEdges();

        bool disableIntergraphEdgeConnection { get; set; }

        bool disableNeedsSaving { get; set; }

        void disconnectIntergraphEdges();

        void emptyTopology();

        bool insertEdge(TSBEdge @edge, TSBNode @sourceNode, TSBNode @targetNode);

        bool insertNode(TSBNode @node);

        bool needsSaving { get; set; }

        TSDList disconnectedEdgeList { get; }

        TSDList edgeList { get; }

        /// <summary>
        /// The default for undirected is compiled into each caller, so a two-argument call passes
        /// false to the native method.
        /// </summary>
        TSBEdge incidentEdge(TSBNode @sourceNode, TSBNode @targetNode, bool undirected = false);

        TSDList nodeList { get; }

        TSBGraphManager ownerGraphManager { get; }

        bool removeEdge(TSBEdge @edge);

        bool removeNode(TSBNode @node);

        bool transferTopology(TSBGraph @fromTransferGraph);

        TSBGraphManager ownerGraphMgr {
            // InternalCall marks this accessor as implemented by the runtime rather than by a
            // managed body, so no managed code sits behind the getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][TypeLibFunc(64)] get;
        }

        void rotateAll(int angle);

        /// <summary>
        /// The getter and the setter below take the same side and proportional selector arguments;
        /// the setter adds the spacing value as a third argument.
        /// </summary>
        int getMarginSpacing(TSSide @side, bool proportional);

        void setMarginSpacing(TSSide @side, bool proportional, int marginSpacing);

        int multiEdgeSpacing { get; set; }

        int getNestedViewSpacing(TSSide @side, bool proportional);

        void setNestedViewSpacing(TSSide @side, bool proportional, int nestedViewSpacing);

        bool undirected { get; set; }

        string name { get; set; }

        TSDGraphLabel addLabel(string labelName = "");

        TSDList buildPathEdgeList();

        TSDList buildPathNodeList();

        TSDList buildAllLabelList();

        TSDList buildContainedIntergraphEdgeList();

        TSDList buildFoldGraphList(bool deep = false);

        TSDList buildNestedGraphList(bool deep = false);

        bool getDisableNeedsLabelLayout(TSLabelSelection @labelSelection);

        void setDisableNeedsLabelLayout(TSLabelSelection @labelSelection, bool @disableNeedsLabelLayout);

        bool disableNeedsLayout { get; set; }

        void removeAllLabels(TSLabelSelection @labelSelection);

        void expandedTransformPoint(TSPoint @point);

        void expandedTransformRect(TSRect @rect);

        /// <summary>
        /// Omitted arguments are filled in at the call site: compressMultiEdges false, both result
        /// lists null and keepHidden true. The folder node comes back as the return value.
        /// </summary>
        TSDNode fold(TSDList @nodeList, bool compressMultiEdges = false, TSDList @foldedNodeList = null, TSDList @foldedEdgeList = null, bool keepHidden = true);

        TSRect getBoundingRect(bool inOwnCoordSystem = false);

        TSRect getMarginBoundingRect(bool inOwnCoordSystem = false);

        TSRect getViewRect(bool inOwnCoordSystem = false);

        bool hasEdgeLabels();

        bool hasExpandedNodes();

        bool hasFolderNodes();

        bool hasGraphLabels();

        bool hasHiddenEdges();

        bool hasHiddenNodes();

        bool hasLabels();

        bool hasNodeLabels();

        bool hasNodes();

        bool hasEdges();

        void hide(TSDList @nodeList = null, TSDList @edgeList = null, TSDList @hiddenNodeList = null, TSDList @hiddenEdgeList = null);

        bool insertLabel(TSDGraphLabel @label);

        void inverseExpandedTransformPoint(TSPoint @point);

        void inverseExpandedTransformRect(TSRect @rect);

        bool nested();

        /// <summary>
        /// Called with no arguments, this passes TS_UNKNOWN_LAYOUT and false. The result is
        /// reported as a TSErrorCode rather than thrown.
        /// </summary>
        TSErrorCode layout(TSLayoutStyle @layoutStyle = TSLayoutStyle.TS_UNKNOWN_LAYOUT, bool incrementalLayout = false);

        /// <summary>
        /// Calls that omit the seed all pass 1, so they all hand the native method the same seed
        /// value.
        /// </summary>
        TSErrorCode randomLayout(int seed = 1);

        bool layoutRunning();

        TSLayoutStyle layoutStyle { get; }

        bool needsLabelLayout(TSLabelSelection @labelSelection);

        bool needsLayout { get; }

        TSErrorCode layoutLabels(TSLabelSelection @labelSelection);

        TSDNode folderNode { get; }

        TSDGraph hideFromGraph { get; }

        TSDGraph hideGraph { get; }

        TSDList labelList { get; }

        TSDGraph nestedWithinGraph { get; }

        TSDNode nestedWithinNode { get; }

        TSGraphTailor tailor { get; }

        TSTransform transform { get; }

        bool layoutLabelsRunning();

        bool removeLabel(TSDGraphLabel @label);

        void unfold(TSDNode @folderNode, TSDList @unfoldedNodeList = null, TSDList @unfoldedEdgeList = null, bool keepHidden = true);

        void unfoldAll(bool deep = true, bool keepHidden = true);

        void unhide(TSDList @nodeList, TSDList @edgeList, TSDList @unhiddenNodeList = null, TSDList @unhiddenEdgeList = null, bool edgeCompletion = true);

        void unhideAll();

        /// <summary>
        /// Width and height come back through ref parameters, so callers must pass variables that
        /// are already assigned. Any values they hold before the call are sent in as well.
        /// </summary>
        void getMinSizeOfMarginBoundingRect(ref int width, ref int height);

        void setMinSizeOfMarginBoundingRect(int width, int height);

        /// <summary>
        /// When omitted, quality defaults to TS_LABEL_QUALITY_PROOF and allowedOverlapPermil to 0.
        /// The short cast keeps the default's type matching the parameter.
        /// </summary>
        bool layoutLabel(TSDGraphLabel @label, TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, short allowedOverlapPermil = (short)0);

        bool layoutLabelsInList(TSDList @labelList, TSLabelLayoutQuality quality = TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF, short allowedOverlapPermil = (short)0);

        void reorganizeMultiEdges(TSMultiEdgeMode mode);

        void reorganizeReflexiveEdges();

        /// <summary>
        /// foldWithLayout and unfoldWithLayout repeat the parameters and defaults of fold and
        /// unfold. hideWithLayout, unlike hide, requires both lists, while unhideWithLayout matches
        /// unhide.
        /// </summary>
        TSDNode foldWithLayout(TSDList @nodeList, bool compressMultiEdges = false, TSDList @foldedNodeList = null, TSDList @foldedEdgeList = null, bool keepHidden = true);

        void unfoldWithLayout(TSDNode @folderNode, TSDList @unfoldedNodeList = null, TSDList @unfoldedEdgeList = null, bool keepHidden = true);

        void hideWithLayout(TSDList @nodeList, TSDList @edgeList, TSDList @hiddenNodeList = null, TSDList @hiddenEdgeList = null);

        void unhideWithLayout(TSDList @nodeList, TSDList @edgeList, TSDList @unhiddenNodeList = null, TSDList @unhiddenEdgeList = null, bool edgeCompletion = true);

        bool hasHideGraphs();
    }
}
