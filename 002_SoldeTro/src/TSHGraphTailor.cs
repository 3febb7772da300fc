/*
 * Declares how managed code calls a COM layout-tailoring object through a dual interface. Callers
 * get an instance by casting a COM object to this type and then read or assign properties, or call
 * methods, directly. Each call goes through the runtime's COM interop layer and never through
 * managed code. There are three groups of members: read-write settings, hidden incremental
 * switches, and methods that add, list, rotate or discard constraints. Every add method returns a
 * constraint handle that discardConstraint accepts. The DispIds and the declaration order must
 * stay exactly as they are, because late-bound and early-bound callers both depend on them.
 */
namespace SoldeTro
{
    /// <summary>
    /// ComImport tells the runtime that the methods are implemented by a COM object, and the Guid
    /// supplies the IID used in QueryInterface. Casting a runtime callable wrapper to this type
    /// throws InvalidCastException when the object does not answer that IID. TypeLibType 4160 is
    /// FDual | FDispatchable (0x40 | 0x1000), so the members can be reached both by vtable and by
    /// IDispatch. For a ComImport interface the declaration order below is the vtable order.
    /// Reordering, inserting or removing a member therefore shifts every later slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)4160)]
    [System.Runtime.InteropServices.Guid("093BB9BE-2A5A-4CFE-AB96-C4D7F6A00636")]
    public interface TSHGraphTailor : SoldeTro.TSGraphTailor
    {

        /// <summary>
        /// ID is read-only, so assigning it does not compile. Its DispId sits in a lower range than
        /// every other member here, which start at 1610809344. Late-bound callers that look the
        /// member up by name get this id back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        int ID
        {
            // InternalCall means the accessor has no managed body. The runtime routes the call to
            // the COM object, and every accessor and method in this interface follows that
            // pattern.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610743808)]
            get;
        }

        /// <summary>
        /// allowedLabelOverlapPerMil is a 16-bit short, so it only holds values from -32768 to
        /// 32767. An unchecked cast from a larger int wraps before the value reaches COM. For
        /// example, 40000 becomes 40000 - 65536 = -25536. The next read-write property's DispId is
        /// two higher, a step that repeats after every read-write property in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809344)]
        short allowedLabelOverlapPerMil
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809344)]
            get;
            // The setter shares its DispId with the getter. Under IDispatch, get and put are told
            // apart by the invoke flags, not by the id. [In] marks the value as travelling only
            // from caller to object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809344)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsConstantColumnSpacing is a full 32-bit int, unlike several of the
        /// disconnected-node spacing properties further down, which are short. Values therefore
        /// cannot always be copied between the two groups without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809346)]
        int componentsConstantColumnSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809346)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809346)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsConstantRowSpacing is the int counterpart to the column value above. The two
        /// are separate properties and are assigned independently. Nothing in this interface ties
        /// one to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809348)]
        int componentsConstantRowSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809348)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809348)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsLayoutStyle has the same enum type, TSDisconnectedLayoutStyle, as
        /// disconnectedNodesLayoutStyle. A value read from one can be assigned to the other without
        /// a cast. Enums marshal as their underlying integer, so a value cast from an arbitrary
        /// integer passes through the managed side unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809350)]
        SoldeTro.TSDisconnectedLayoutStyle componentsLayoutStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809350)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809350)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsProportionalColumnSpacing is an int. The matching
        /// disconnectedNodesProportionalColumnSpacing is a short, so code that copies one into the
        /// other needs an explicit cast. Copying 40000 this way wraps it to -25536.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809352)]
        int componentsProportionalColumnSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809352)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809352)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsProportionalRowSpacing is an int, paired by name with the column value above.
        /// The disconnected-node proportional row spacing is a short instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809354)]
        int componentsProportionalRowSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809354)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809354)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsPackingStyle uses TSDisconnectedPackingStyle, the same enum as
        /// disconnectedNodesPackingStyle. One enum value is valid for both properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809356)]
        SoldeTro.TSDisconnectedPackingStyle componentsPackingStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809356)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809356)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// componentsTilingStyle shares the TSDisconnectedTilingStyle enum with
        /// disconnectedNodesTilingStyle. Like every enum property here, it crosses the interop
        /// boundary as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809358)]
        SoldeTro.TSDisconnectedTilingStyle componentsTilingStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809358)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809358)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A bool on a COM interface method marshals by default as VARIANT_BOOL, so true is sent as
        /// -1 and false as 0. That holds for every bool property and bool parameter in this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809360)]
        bool detectComponents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809360)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809360)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// detectDisconnectedNodes is a separate flag from detectComponents and has its own DispId.
        /// Setting one does not change the other through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809362)]
        bool detectDisconnectedNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809362)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809362)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesConstantColumnSpacing is an int, matching the components constant
        /// spacing in width. Only the proportional disconnected-node spacings are narrowed to
        /// short.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809364)]
        int disconnectedNodesConstantColumnSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809364)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809364)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesConstantRowSpacing is the int row companion of the column spacing
        /// above. It is read and written through its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809366)]
        int disconnectedNodesConstantRowSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809366)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809366)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesLayoutStyle shares the TSDisconnectedLayoutStyle enum with
        /// componentsLayoutStyle. The two properties are still independent settings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809368)]
        SoldeTro.TSDisconnectedLayoutStyle disconnectedNodesLayoutStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809368)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809368)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesProportionalColumnSpacing is a short, so the largest value it can carry
        /// is 32767. Assigning an int needs an explicit cast, and an unchecked cast wraps any value
        /// above that limit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809370)]
        short disconnectedNodesProportionalColumnSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809370)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809370)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesProportionalRowSpacing is a short like the column value above, and its
        /// range is limited to the same -32768 to 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809372)]
        short disconnectedNodesProportionalRowSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809372)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809372)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesPackingStyle uses the same packing enum as componentsPackingStyle. A
        /// value from one can be assigned directly to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809374)]
        SoldeTro.TSDisconnectedPackingStyle disconnectedNodesPackingStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809374)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809374)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disconnectedNodesTilingStyle takes TSDisconnectedTilingStyle. It is the last of the
        /// disconnected-node group before the incremental flags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809376)]
        SoldeTro.TSDisconnectedTilingStyle disconnectedNodesTilingStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809376)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809376)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// forceIncrementalLayout is a visible read-write bool. The other incremental switches
        /// further down are marked hidden, but this one is not.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809378)]
        bool forceIncrementalLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809378)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809378)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// TypeLibFunc 64 is FHidden (0x40). It hides the accessor from type-library browsers but
        /// does not stop calls, so the property still compiles and runs normally. Both accessors
        /// carry the flag, so neither shows up when the type library is browsed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809380)]
        bool forceLabelLayoutForBigGraphs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809380)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            get;
            // This setter repeats the hidden flag, with its attributes in a different order from
            // the getter. Attribute order has no effect, so both accessors behave alike.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            [System.Runtime.InteropServices.DispId(1610809380)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// incrementalAllStylesComponentsLayout is a method taking one bool, not a property. The
        /// value can be passed in but has no getter here to read it back. It is hidden like the
        /// incremental properties and marshals its bool as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
        [System.Runtime.InteropServices.DispId(1610809382)]
        void incrementalAllStylesComponentsLayout([System.Runtime.InteropServices.In()] bool incrementalAllStylesComponentLayout);

        /// <summary>
        /// This is the disconnected-node counterpart of the method above. It is also write-only and
        /// hidden, and its parameter shares the method's name. Its DispId is one above the previous
        /// method's, since methods use a single id each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809383)]
        [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
        void incrementalAllStylesDisconnectedNodesLayout([System.Runtime.InteropServices.In()] bool incrementalAllStylesDisconnectedNodesLayout);

        /// <summary>
        /// labelSelection is typed by the TSLabelSelection enum and is read-write. Any value of
        /// that enum is accepted without a managed-side range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809384)]
        SoldeTro.TSLabelSelection labelSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809384)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809384)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// layoutStyle has only a getter, so assigning it does not compile. Because a read-only
        /// member takes one id, the next property's DispId is 1610809387 rather than two above this
        /// one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809386)]
        SoldeTro.TSLayoutStyle layoutStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809386)]
            get;
        }

        /// <summary>
        /// specifiedAspectRatio is an 8-byte double passed by value. Marshaling copies NaN and
        /// infinities unchanged, because no managed code here checks them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809387)]
        double specifiedAspectRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809387)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809387)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// staggerComponents is a bool switch paired by name with the int staggerComponentsBy
        /// below. This interface does not link them, so each must be set on its own.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809389)]
        bool staggerComponents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809389)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809389)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// staggerComponentsBy is a 32-bit int with its own DispId. Assigning it does not change
        /// staggerComponents through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809391)]
        int staggerComponentsBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809391)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809391)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// staggerDisconnectedNodes is the disconnected-node counterpart of staggerComponents. It
        /// is an independent bool with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809393)]
        bool staggerDisconnectedNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809393)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809393)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// staggerDisconnectedNodesBy is an int, like staggerComponentsBy. Both stagger amounts
        /// share the same width even though some disconnected-node spacings are short.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809395)]
        int staggerDisconnectedNodesBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809395)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809395)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// tileDisconnectedNodesByName is a plain read-write bool. It marshals as VARIANT_BOOL like
        /// the other flags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809397)]
        bool tileDisconnectedNodesByName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809397)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809397)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// labelLayoutQuality takes TSLabelLayoutQuality, a different enum from the TSLayoutQuality
        /// used by quality below. A value of one cannot be assigned to the other without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809399)]
        SoldeTro.TSLabelLayoutQuality labelLayoutQuality
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809399)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610809399)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// incrementalWithinComponentLayout is the first member in the third DispId range, starting
        /// at 1610874880, and every member from here to the end stays in that range. It is hidden
        /// from browsers but callable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874880)]
        bool incrementalWithinComponentLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874880)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            [System.Runtime.InteropServices.DispId(1610874880)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// incrementalComponentsLayout is a hidden read-write bool. It sits beside the write-only
        /// incrementalAllStylesComponentsLayout method, and this interface does not relate the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874882)]
        bool incrementalComponentsLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            [System.Runtime.InteropServices.DispId(1610874882)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            [System.Runtime.InteropServices.DispId(1610874882)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// incrementalDisconnectedNodesLayout is the hidden disconnected-node flag matching the
        /// property above. It can be read back, unlike the value passed to the method version.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874884)]
        bool incrementalDisconnectedNodesLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            [System.Runtime.InteropServices.DispId(1610874884)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((System.Int16)64)]
            [System.Runtime.InteropServices.DispId(1610874884)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Every add method returns a TSHConstraintInfo marshaled as an interface pointer and
        /// wrapped in a runtime callable wrapper. That handle is the argument discardConstraint
        /// takes. This overload takes two node lists plus priority and distance ints. name is an
        /// optional C# parameter whose default is compiled into each call site, so changing it
        /// requires rebuilding callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874886)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addHigherNumberLevelConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList firstNodeList, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList secondNodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] int distance, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addLevelConstraint chooses its kind through a TSConstraintType argument and applies it
        /// to a whole node list with a value int. The returned handle can later be passed to
        /// discardConstraint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874887)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addLevelConstraint([System.Runtime.InteropServices.In()] SoldeTro.TSConstraintType constraintType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] int value, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addLevelRangeConstraint takes one node list and a range int instead of a constraint
        /// type. Like the others, it marshals the list as an interface pointer and the name as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874888)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addLevelRangeConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] int range, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addOneNodeLevelConstraint takes a single TSDNode rather than a TSDList, together with a
        /// constraint type and a levelNumber int. A list cannot be passed here without a type
        /// error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874889)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addOneNodeLevelConstraint([System.Runtime.InteropServices.In()] SoldeTro.TSConstraintType constraintType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDNode node, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] int levelNumber, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addLeftToRightOrderConstraint takes one node list and a priority but no constraint type
        /// or numeric value. Its direction is fixed by which method is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874890)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addLeftToRightOrderConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addGroupsLeftToRightOrderConstraint takes two node lists and, unlike
        /// addHigherNumberLevelConstraint, no distance. Both lists use the same TSDList type, so
        /// swapping them still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874891)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addGroupsLeftToRightOrderConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList firstNodeList, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList secondNodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addOneNodeOrderConstraint is the single-node order form. It takes a constraint type, a
        /// TSDNode and a priority, and no level number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874892)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addOneNodeOrderConstraint([System.Runtime.InteropServices.In()] SoldeTro.TSConstraintType constraintType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDNode node, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addStraightEdgesOrderConstraint takes an edge list typed as the same TSDList used for
        /// node lists. The compiler cannot stop a node list from being passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874893)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addStraightEdgesOrderConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList edgeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addBottomToTopOrderConstraint mirrors the left-to-right method in signature. Only the
        /// method chosen differs, not the arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874894)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addBottomToTopOrderConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addGroupsBottomToTopOrderConstraint mirrors the grouped left-to-right method. It takes
        /// two lists of the same type, in an order the compiler does not check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874895)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addGroupsBottomToTopOrderConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList firstNodeList, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList secondNodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// addSameLevelConstraint takes a node list and a priority but no number. Like every add
        /// method, it returns a TSHConstraintInfo for later discarding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874896)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addSameLevelConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// buildConstraintListForNodes takes a node list and a TSConstraintType and returns a new
        /// TSDList wrapper. Each call produces its own runtime callable wrapper, whose COM
        /// reference is released by garbage collection or by Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874897)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDList buildConstraintListForNodes([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] SoldeTro.TSConstraintType constraintType);

        /// <summary>
        /// buildConstraintListForType takes only a constraint type, with no node filter, and
        /// returns a TSDList. The result is marshaled as an interface pointer like the other
        /// list-returning methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874898)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDList buildConstraintListForType([System.Runtime.InteropServices.In()] SoldeTro.TSConstraintType constraintType);

        /// <summary>
        /// edgeSpacing is one of three edge-spacing ints, alongside verticalEdgeSpacing and
        /// horizontalEdgeSpacing. Each has its own DispId and is assigned independently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874899)]
        int edgeSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874899)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874899)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// verticalEdgeSpacing is an int. Its horizontal companion is declared much further down,
        /// so the vtable slots of the two are far apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874901)]
        int verticalEdgeSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874901)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874901)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// constantLevelSpacing is an int, while proportionalLevelSpacing below is a short. Moving
        /// a value from the constant form to the proportional form may need a narrowing cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874903)]
        int constantLevelSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874903)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874903)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// constantNodeSpacing is an int whose proportional counterpart, proportionalNodeSpacing,
        /// is a short. The same narrowing applies when copying between them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874905)]
        int constantNodeSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874905)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874905)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// disableMinSlopePerMil is a bool separate from the short minSlopePerMil. Toggling it does
        /// not change the stored minSlopePerMil value through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874907)]
        bool disableMinSlopePerMil
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874907)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874907)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// discardAllLevelConstraints takes no arguments, so it needs no handle from the add
        /// methods. The order constraints have a separate method just below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874909)]
        void discardAllLevelConstraints();

        /// <summary>
        /// discardAllOrderConstraints is the order-constraint counterpart of the method above. It
        /// also takes no arguments and has the next DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874910)]
        void discardAllOrderConstraints();

        /// <summary>
        /// discardConstraint takes the TSHConstraintInfo that an add method returned. The handle is
        /// passed as an [In] interface pointer, so the caller's wrapper remains valid after the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874911)]
        void discardConstraint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSHConstraintInfo constraintInfo);

        /// <summary>
        /// discardLevelConstraints is keyed by a single TSDNode, not by a handle or a list. It is
        /// distinct from discardOrderConstraints, which takes the same argument type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874912)]
        void discardLevelConstraints([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDNode node);

        /// <summary>
        /// discardLevels is a read-write bool property, not a method like the neighbouring discard
        /// calls. It is set by assignment and can be read back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874913)]
        bool discardLevels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874913)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874913)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// discardOrderConstraints takes a TSDNode, like discardLevelConstraints. Passing the same
        /// node to one does not call the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874915)]
        void discardOrderConstraints([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDNode node);

        /// <summary>
        /// levelAlignment is typed by TSAlignment. Like every enum here, it crosses COM as its
        /// underlying integer without a managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874916)]
        SoldeTro.TSAlignment levelAlignment
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874916)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874916)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// levelOrientation takes a TSDirection enum. The int-angle rotate methods further down are
        /// a separate mechanism with their own DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874918)]
        SoldeTro.TSDirection levelOrientation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874918)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874918)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// quality uses TSLayoutQuality, not the TSLabelLayoutQuality of labelLayoutQuality. The
        /// two enums are not interchangeable without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874920)]
        SoldeTro.TSLayoutQuality quality
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874920)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874920)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// portSharingMaximization is a read-write bool marshaled as VARIANT_BOOL. The related
        /// usePorts flag is declared separately below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874922)]
        bool portSharingMaximization
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874922)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874922)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// proportionalLevelSpacing is a short, so it is limited to -32768 through 32767. Its
        /// constant counterpart is an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874924)]
        short proportionalLevelSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874924)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874924)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// proportionalNodeSpacing is a short. An int assigned to it through an unchecked cast
        /// wraps, so 70000 becomes 70000 - 65536 = 4464.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874926)]
        short proportionalNodeSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874926)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874926)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// minSlopePerMil is a short read-write value, independent of the disableMinSlopePerMil
        /// bool above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874928)]
        short minSlopePerMil
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874928)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874928)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// usePorts is a bool with its own DispId. This interface does not couple it to
        /// portSharingMaximization or disableIncrementalPortStyleAssignment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874930)]
        bool usePorts
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874930)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874930)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// orthogonalRouting is a read-write bool and the last flag before the levelList method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874932)]
        bool orthogonalRouting
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874932)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874932)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// levelList is a parameterless method, not a property, so each call returns a fresh
        /// TSDList wrapper. A caller that needs the list twice can keep the first result instead of
        /// calling again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874934)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDList levelList();

        /// <summary>
        /// mergeEdgeChannels is a read-write bool marshaled as VARIANT_BOOL, with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874935)]
        bool mergeEdgeChannels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874935)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874935)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// reduceCrossingsInIncrementalLayout is a visible bool, unlike the hidden incremental
        /// switches above. It is set independently of forceIncrementalLayout.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874937)]
        bool reduceCrossingsInIncrementalLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874937)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874937)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// respectFlowInIncrementalLayout is a separate visible bool. Both incremental options here
        /// can be true at once, since nothing in this interface excludes that.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874939)]
        bool respectFlowInIncrementalLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874939)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874939)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// horizontalEdgeSpacing is an int and completes the edge-spacing trio begun with
        /// edgeSpacing and verticalEdgeSpacing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874941)]
        int horizontalEdgeSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874941)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874941)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// variableLevelSpacing is a bool. It sits apart from the constant and proportional
        /// level-spacing values, which keep their own stored numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874943)]
        bool variableLevelSpacing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874943)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874943)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// rotateConstraints takes an int angle by value and returns nothing. Any result can only
        /// be seen through other members, since the method itself reports nothing back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874945)]
        void rotateConstraints([System.Runtime.InteropServices.In()] int angle);

        /// <summary>
        /// rotateTailoringOptions has the same signature as rotateConstraints but a separate
        /// DispId. The two rotations are requested by separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874946)]
        void rotateTailoringOptions([System.Runtime.InteropServices.In()] int angle);

        /// <summary>
        /// disableIncrementalPortStyleAssignment is a visible read-write bool with its own DispId.
        /// It is not marked hidden like the earlier incremental switches.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874947)]
        bool disableIncrementalPortStyleAssignment
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874947)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874947)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// staggerEndNodes follows the same bool-plus-int pattern as the component and
        /// disconnected-node stagger settings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874949)]
        bool staggerEndNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874949)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874949)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// staggerEndNodesBy is an int set independently of staggerEndNodes. Assigning one does not
        /// touch the other through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874951)]
        int staggerEndNodesBy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874951)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874951)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// addOrderConstraint is the general order form, taking a TSConstraintType and a node list.
        /// It sits alongside the fixed-direction order methods and returns the same kind of
        /// discardable handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610874953)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSHConstraintInfo addOrderConstraint([System.Runtime.InteropServices.In()] SoldeTro.TSConstraintType constraintType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SoldeTro.TSDList nodeList, [System.Runtime.InteropServices.In()] int priority, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name = "");

        /// <summary>
        /// calculatedSizes is the last member, so its vtable slot comes last. Any member added to
        /// this interface has to follow it in the same order as in the COM type, or the earlier
        /// slots will shift.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610874954)]
        bool calculatedSizes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874954)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1610874954)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
