/*
 * Declares a COM-imported interface through which .NET code calls a node object living in an
 * external COM component, so no logic runs in managed code and every member forwards to the native
 * object behind the reference. It groups kind tests, edge and connector access, folding, hiding
 * and finding of related nodes, labels, shape and geometry. Graph, edge, label and list values
 * cross the boundary as COM interface pointers wrapped in runtime callable wrappers. Because the
 * interface is treated as dual, the declaration order below is the vtable layout, and that order
 * must match the native object exactly.
 */
namespace SoldeTro
{

/// <summary>
/// ComImport means the runtime never creates this type itself; a reference comes from an existing
/// COM object, and casting fails with InvalidCastException when that object's QueryInterface
/// rejects the Guid below. With no InterfaceType given, the interface is dual, so early-bound calls
/// use vtable slots taken from member order: inserting, removing or reordering any member shifts
/// every later slot and sends calls to the wrong native method.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("DD7CF277-64A2-49D9-B22A-613CF68F6B27")]
[System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)(4176))]
public interface TSDNode : TSBNode
{
    /// <summary>
    /// Each accessor or method is one vtable slot, while the DispId is what late-bound IDispatch
    /// callers use instead. Because PreserveSig is not set here or below, a failing HRESULT from
    /// the COM object is thrown as a managed exception, and the declared return value is read from
    /// the hidden retval parameter.
    /// </summary>
    int ID { [System.Runtime.InteropServices.DispId(1610743808)]get; }

    /// <summary>
    /// The is-tests run through consecutive DispIds; each bool result crosses as a COM
    /// VARIANT_BOOL, the default for COM interfaces, and is converted to a .NET bool by the
    /// marshaler.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610809344)]
    bool isConnector();

    [System.Runtime.InteropServices.DispId(1610809345)]
    bool isEdge();

    [System.Runtime.InteropServices.DispId(1610809346)]
    bool isEdgeLabel();

    [System.Runtime.InteropServices.DispId(1610809347)]
    bool isGraph();

    [System.Runtime.InteropServices.DispId(1610809348)]
    bool isGraphLabel();

    [System.Runtime.InteropServices.DispId(1610809349)]
    bool isLabel();

    [System.Runtime.InteropServices.DispId(1610809350)]
    bool isNode();

    [System.Runtime.InteropServices.DispId(1610809351)]
    bool isNodeLabel();

    [System.Runtime.InteropServices.DispId(1610809352)]
    bool isPathEdge();

    [System.Runtime.InteropServices.DispId(1610809353)]
    bool isPathNode();

    /// <summary>
    /// Getter and setter share one DispId, and IDispatch tells them apart by the property-get or
    /// property-put invoke flag; vtable callers use two separate slots, get before set.
    /// </summary>
    int userField { [System.Runtime.InteropServices.DispId(1610809354)]get;[System.Runtime.InteropServices.DispId(1610809354)]set; }

    /// <summary>
    /// MarshalAs Interface on the return wraps the native pointer as a TSBGraph wrapper; a null
    /// native pointer comes back as null, here and on every interface-returning member below.
    /// </summary>
    TSBGraph logicalOwnerGraph { [System.Runtime.InteropServices.DispId(1610809356)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    int degree { [System.Runtime.InteropServices.DispId(1610874880)]get; }

    /// <summary>
    /// TSEdgeDirection is passed by value as its underlying integer; transferEdges takes the same
    /// enum, so both calls accept the same direction values.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610874881)]
    void disconnectEdges([System.Runtime.InteropServices.In]TSEdgeDirection edgeDirection);

    /// <summary>
    /// Each read of inEdgeList or outEdgeList is a separate cross-boundary call, so holding the
    /// returned reference in a local while iterating avoids repeated calls.
    /// </summary>
    TSDList inEdgeList { [System.Runtime.InteropServices.DispId(1610874882)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    TSDList outEdgeList { [System.Runtime.InteropServices.DispId(1610874883)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    TSBGraph ownerGraph { [System.Runtime.InteropServices.DispId(1610874884)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    /// <summary>
    /// The source node is typed as the base TSBNode, so any object exposing that interface can be
    /// passed; it is marshaled as an interface pointer, and a managed object passed here reaches
    /// the COM side through a COM-callable wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610874885)]
    void transferEdges([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSBNode fromTransferNode, [System.Runtime.InteropServices.In]TSEdgeDirection edgeDirection);

    bool forceClipping { [System.Runtime.InteropServices.DispId(1610940416)]get;[System.Runtime.InteropServices.DispId(1610940416)]set; }

    TSDList connectorList { [System.Runtime.InteropServices.DispId(1610940418)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    /// <summary>
    /// perMilX and perMilY are Int16, so values must fit in -32768 to 32767 and an int argument
    /// needs an explicit cast. Every parameter is optional, and the C# compiler fills omitted ones
    /// at the call site from DefaultParameterValue: addConnector(500, 250) sends 500, 250, 0, 0,
    /// false.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940419)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSDConnector addConnector([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(((System.Int16)(0)))]System.Int16 perMilX, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(((System.Int16)(0)))]System.Int16 perMilY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(((System.Int32)(0)))]System.Int32 offsetX, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(((System.Int32)(0)))]System.Int32 offsetY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool inOwnCoordSystem);

    /// <summary>
    /// The two TSDList parameters are Optional with no default value, so a C# caller that omits
    /// them passes null and the COM object receives null pointers; compressMultiEdges defaults to
    /// true here but false in foldChildren and foldParents.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940420)]
    void addIntergraphMetaEdges([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList createdNormalEdgeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList createdIntergraphEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool compressMultiEdges, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool reflexiveReplacement);

    /// <summary>
    /// labelName is marshaled as a BSTR; the returned TSDNodeLabel is wrapped as a new interface
    /// reference.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940421)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSDNodeLabel addLabel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")]string labelName);

    [System.Runtime.InteropServices.DispId(1610940422)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSDList buildIncidentHiddenEdgeList();

    /// <summary>
    /// collapse takes no argument, while expand needs a TSDGraph that is not optional;
    /// expandWithLayout and collapseWithLayout at the end repeat these two signatures.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940423)]
    bool collapse();

    [System.Runtime.InteropServices.DispId(1610940424)]
    void removeAllConnectors();

    [System.Runtime.InteropServices.DispId(1610940425)]
    void removeAllLabels();

    /// <summary>
    /// Takes the same pair of optional lists as addIntergraphMetaEdges, and omitted lists also
    /// arrive as null.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940426)]
    void discardIntergraphMetaEdges([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList createdNormalEdgeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList createdIntergraphEdgeList);

    [System.Runtime.InteropServices.DispId(1610940427)]
    bool expand([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDGraph graph);

    /// <summary>
    /// The four find methods share one signature: foundNodeList has no Optional attribute, so C#
    /// callers must supply it, while foundEdgeList may be omitted and depth defaults to -2.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940428)]
    void findChildren([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDList foundNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foundEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth);

    [System.Runtime.InteropServices.DispId(1610940429)]
    void findHiddenChildren([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDList foundNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foundEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth);

    [System.Runtime.InteropServices.DispId(1610940430)]
    void findHiddenParents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDList foundNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foundEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth);

    [System.Runtime.InteropServices.DispId(1610940431)]
    void findParents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDList foundNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foundEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth);

    /// <summary>
    /// Unlike the find methods, depth comes first and the lists come third and fourth, so named
    /// arguments help avoid passing values in the wrong position. Defaults are depth -2,
    /// compressMultiEdges false, both lists null, includeSelf true and keepHidden true; foldParents
    /// below takes the same parameters.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940432)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSDNode foldChildren([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool compressMultiEdges, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foldedNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foldedEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool includeSelf, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool keepHidden);

    [System.Runtime.InteropServices.DispId(1610940433)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSDNode foldParents([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool compressMultiEdges, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foldedNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList foldedEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool includeSelf, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool keepHidden);

    /// <summary>
    /// hasConnectors and hasLabels are methods rather than properties, so callers invoke them with
    /// parentheses.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940434)]
    bool hasConnectors();

    [System.Runtime.InteropServices.DispId(1610940435)]
    bool hasLabels();

    /// <summary>
    /// hideChildren and hideParents take depth first, then two optional lists, then
    /// findUnhiddenOnly, which defaults to true when omitted.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940436)]
    void hideChildren([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList hiddenNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList hiddenEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool findUnhiddenOnly);

    [System.Runtime.InteropServices.DispId(1610940437)]
    void hideParents([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList hiddenNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList hiddenEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool findUnhiddenOnly);

    /// <summary>
    /// insertConnector and insertLabel take an existing connector or label as an interface pointer
    /// and report a bool, unlike addConnector and addLabel, which return the new object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940438)]
    bool insertConnector([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDConnector connector);

    [System.Runtime.InteropServices.DispId(1610940439)]
    bool insertLabel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDNodeLabel label);

    [System.Runtime.InteropServices.DispId(1610940440)]
    bool expanded();

    /// <summary>
    /// foldGraph and nestedGraph both return TSDGraph wrappers through separate slots; nothing in
    /// this declaration ties the two values together.
    /// </summary>
    TSDGraph foldGraph { [System.Runtime.InteropServices.DispId(1610940441)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    TSDList labelList { [System.Runtime.InteropServices.DispId(1610940442)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    /// <summary>
    /// name crosses as a BSTR in both directions; the setter's argument is marked In only, so the
    /// native side does not write back into the managed string.
    /// </summary>
    string name { [System.Runtime.InteropServices.DispId(1610940443)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]get; [System.Runtime.InteropServices.DispId(1610940443)][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In]set; }

    TSDGraph nestedGraph { [System.Runtime.InteropServices.DispId(1610940445)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    TSShape shape { [System.Runtime.InteropServices.DispId(1610940446)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    /// <summary>
    /// setShape takes a TSShapeType enum value, while setCustomShape below takes a TSDList; the
    /// resulting shape is read back through the shape property.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940447)]
    void setShape([System.Runtime.InteropServices.In]TSShapeType shapeType);

    [System.Runtime.InteropServices.DispId(1610940448)]
    void setCustomShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDList pointList);

    TSNodeTailor tailor { [System.Runtime.InteropServices.DispId(1610940449)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]get; }

    /// <summary>
    /// x and y are ref with In and Out, so the caller's values are sent and whatever the COM object
    /// writes is copied back after the call; both must be assigned first. With px = 0 and py = 0,
    /// node.portPosition(side, 2, ref px, ref py) leaves the native values in px and py, and the
    /// bool result is returned separately.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940450)]
    bool portPosition([System.Runtime.InteropServices.In]TSSide side, [System.Runtime.InteropServices.In]System.Int32 portNumber, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]ref System.Int32 x, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out]ref System.Int32 y);

    [System.Runtime.InteropServices.DispId(1610940451)]
    bool removeConnector([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDConnector connector);

    [System.Runtime.InteropServices.DispId(1610940452)]
    bool removeLabel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDNodeLabel label);

    /// <summary>
    /// angle is required; the three flags use System.Boolean, the same type as bool, and default to
    /// true, so rotate(90) passes true for all three.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940453)]
    void rotate([System.Runtime.InteropServices.In]System.Int32 angle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]System.Boolean rotateShape, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]System.Boolean rotatePorts, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]System.Boolean rotateConnectors);

    /// <summary>
    /// Both lists may be omitted and arrive as null; keepHidden defaults to true, matching
    /// foldChildren and foldParents.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940454)]
    void unfold([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList unfoldedNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList unfoldedEdgeList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)]bool keepHidden);

    /// <summary>
    /// Mirrors hideChildren but has no findUnhiddenOnly flag; unhideParents below has the same
    /// three parameters.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940455)]
    void unhideChildren([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList unhiddenNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList unhiddenEdgeList);

    /// <summary>
    /// Takes one TSDEdge as an interface pointer and returns a TSDEdge wrapper, which may differ
    /// from the reference passed in.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940456)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSDEdge unhideIncidentEdge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDEdge incidentEdge);

    [System.Runtime.InteropServices.DispId(1610940457)]
    void unhideParents([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-2)]int depth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList unhiddenNodeList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional]TSDList unhiddenEdgeList);

    /// <summary>
    /// inOwnCoordSystem defaults to false here, as in addConnector, move, moveTo and resize, so
    /// omitting it gives the same coordinate mode across all of them.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940458)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    TSRect getBoundingRect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool inOwnCoordSystem);

    /// <summary>
    /// x, y, width and height are each read and write, with getter and setter sharing one DispId;
    /// their DispIds step by two from one property to the next.
    /// </summary>
    int x { [System.Runtime.InteropServices.DispId(1610940459)]get;[System.Runtime.InteropServices.DispId(1610940459)]set; }

    int y { [System.Runtime.InteropServices.DispId(1610940461)]get;[System.Runtime.InteropServices.DispId(1610940461)]set; }

    int width { [System.Runtime.InteropServices.DispId(1610940463)]get;[System.Runtime.InteropServices.DispId(1610940463)]set; }

    int height { [System.Runtime.InteropServices.DispId(1610940465)]get;[System.Runtime.InteropServices.DispId(1610940465)]set; }

    /// <summary>
    /// hidden is a method like expanded, not a property, so it is a separate vtable slot called
    /// with parentheses.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940467)]
    bool hidden();

    /// <summary>
    /// move and moveTo have the same parameter shape, two Int32 values plus optional
    /// inOwnCoordSystem, so calling one in place of the other compiles without any error.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940468)]
    void move([System.Runtime.InteropServices.In]System.Int32 dx, [System.Runtime.InteropServices.In]System.Int32 dy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool inOwnCoordSystem);

    [System.Runtime.InteropServices.DispId(1610940469)]
    void moveTo([System.Runtime.InteropServices.In]System.Int32 x, [System.Runtime.InteropServices.In]System.Int32 y, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool inOwnCoordSystem);

    /// <summary>
    /// resize takes width and height as Int32 with the same optional flag, separate from the width
    /// and height property setters above.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940470)]
    void resize([System.Runtime.InteropServices.In]System.Int32 width, [System.Runtime.InteropServices.In]System.Int32 height, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)]bool inOwnCoordSystem);

    /// <summary>
    /// quality defaults to TS_LABEL_QUALITY_PROOF and allowedOverlapPermil, an Int16, defaults to
    /// 0. Because C# copies optional defaults into each call site, changing a default here takes
    /// effect only after callers are recompiled.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940471)]
    bool layoutLabel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDNodeLabel label, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(SoldeTro.TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF)]TSLabelLayoutQuality quality, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(((System.Int16)(0)))]System.Int16 allowedOverlapPermil);

    /// <summary>
    /// Uses the same quality and allowedOverlapPermil defaults as layoutLabel, but takes a TSDList
    /// instead of a single label.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940472)]
    bool layoutLabelsInList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDList labelList, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(SoldeTro.TSLabelLayoutQuality.TS_LABEL_QUALITY_PROOF)]TSLabelLayoutQuality quality, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(((System.Int16)(0)))]System.Int16 allowedOverlapPermil);

    /// <summary>
    /// Takes no arguments and returns nothing, so its only result is whatever it changes inside the
    /// COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940473)]
    void reorganizeReflexiveEdges();

    /// <summary>
    /// expandWithLayout and collapseWithLayout are the last vtable slots in this declaration and
    /// keep the same signatures as expand and collapse.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940474)]
    bool expandWithLayout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In]TSDGraph graph);

    [System.Runtime.InteropServices.DispId(1610940475)]
    bool collapseWithLayout();
}

}
