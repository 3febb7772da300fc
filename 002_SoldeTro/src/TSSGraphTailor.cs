/*
 * Declares a COM-imported interface through which managed code reads and writes layout settings
 * held by an external COM object, identified by the Guid below. No member has a body: every
 * accessor and method is marked InternalCall, so each call crosses to the COM object and the
 * interface keeps no managed state of its own. Most settings come as pairs of properties whose
 * names start with components and disconnectedNodes, followed by general flags and two
 * parameterless node-wide actions. For a ComImport interface the runtime builds the call table
 * from the members declared here, in declaration order, so the order below is part of the contract
 * with the COM component. The CS0108 warning is turned off so that members reusing a name from
 * TSGraphTailor compile without the new keyword.
 */
#pragma warning disable 108

namespace SoldeTro {
    
    
    /// <summary>
    /// The Guid is the interface identity the runtime asks the COM object for when a reference is
    /// cast to this type, so it has to match what the component exposes or the cast throws
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A25B5197-D0B2-4281-8ACD-D8764E09490E")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface TSSGraphTailor : TSGraphTailor {
        
        /// <summary>
        /// ID is get-only, so it takes a single DispId, 1610743808, and sits apart from the band
        /// starting at 1610809344 used by the settings that follow. Inserting, removing or
        /// reordering any member here shifts every later slot, and early-bound calls would then
        /// reach the wrong native function without any compile-time error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int ID {
            // Each accessor repeats its property's DispId because late-bound callers look the
            // property up by that number, so the property id and the accessor ids must stay equal.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// Declared short, so only values from −32768 to 32767 can be passed. This read-write
        /// property uses 1610809344 and the next one starts at 1610809346. Read-write properties
        /// below advance by two in this way, while get-only properties and methods advance by one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        short allowedLabelOverlapPerMil {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            // The In attribute marks the value as travelling into the COM object only, so nothing
            // is copied back to the caller's variable after the set.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared int, like its counterpart disconnectedNodesConstantColumnSpacing, so values can
        /// be copied between the two without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        int componentsConstantColumnSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int again; the row setting follows the column setting at the next even id, 1610809348,
        /// keeping the column-then-row order used in each spacing pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        int componentsConstantRowSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Uses the same enum type, TSDisconnectedLayoutStyle, as disconnectedNodesLayoutStyle, so
        /// a value read from one property can be assigned to the other directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        TSDisconnectedLayoutStyle componentsLayoutStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared int, while the matching disconnectedNodesProportionalColumnSpacing is short, so
        /// copying from this property to that one needs an explicit cast. For example, 40000 cast
        /// unchecked to short becomes 40000 − 65536 = −25536.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        int componentsProportionalColumnSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int, while disconnectedNodesProportionalRowSpacing is short, so the same narrowing cast
        /// applies when a value moves from here to there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        int componentsProportionalRowSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Shares the TSDisconnectedPackingStyle enum with disconnectedNodesPackingStyle, so both
        /// properties accept the same set of values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        TSDisconnectedPackingStyle componentsPackingStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Shares the TSDisconnectedTilingStyle enum with disconnectedNodesTilingStyle; values can
        /// be copied between the two without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        TSDisconnectedTilingStyle componentsTilingStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A bool on a COM interface with no MarshalAs attribute is marshaled as a VARIANT_BOOL, so
        /// the native side sees true as −1 and false as 0. The same holds for every bool member
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
        bool detectComponents {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The interface holds no field, so each read of this flag is a new call to the COM object
        /// rather than a cached value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809362)]
        bool detectDisconnectedNodes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809362)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809362)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int, matching the int type of componentsConstantColumnSpacing, so the two constant
        /// column spacings share one range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809364)]
        int disconnectedNodesConstantColumnSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809364)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809364)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int like componentsConstantRowSpacing; only the proportional spacings differ in type
        /// between the two groups.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809366)]
        int disconnectedNodesConstantRowSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809366)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809366)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Same enum type as componentsLayoutStyle, at 1610809368, the eighteen-step offset into
        /// the band that keeps the disconnected-node settings in the same order as the components
        /// settings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809368)]
        TSDisconnectedLayoutStyle disconnectedNodesLayoutStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809368)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809368)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared short, unlike the int of componentsProportionalColumnSpacing, so this setting
        /// only accepts values from −32768 to 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
        short disconnectedNodesProportionalColumnSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Short as well, so an int value taken from componentsProportionalRowSpacing must be cast
        /// before it is assigned here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        short disconnectedNodesProportionalRowSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Same TSDisconnectedPackingStyle enum as componentsPackingStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        TSDisconnectedPackingStyle disconnectedNodesPackingStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809374)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809374)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Same TSDisconnectedTilingStyle enum as componentsTilingStyle; this closes the run of
        /// disconnected-node settings that mirrors the components run.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        TSDisconnectedTilingStyle disconnectedNodesTilingStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write bool at 1610809378; reading and writing are separate calls, so nothing in the
        /// declaration makes a read-then-write atomic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        bool forceIncrementalLayout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809378)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809378)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Its accessors carry TypeLibFuncAttribute with flag 64, as do the members of five other
        /// declarations below. The attribute is type-library metadata and leaves the slot and
        /// DispId used for the call unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        bool forceLabelLayoutForBigGraphs {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809380)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809380)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared as a method that takes a bool rather than as a settable property, so this
        /// interface offers no getter to read the value back. As a method it uses one DispId,
        /// 1610809382, and the next method takes 1610809383.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        void incrementalAllStylesComponentsLayout([System.Runtime.InteropServices.In()] bool incrementalAllStylesComponentLayout);
        
        /// <summary>
        /// Same shape as the method above: an in-only bool, marshaled as a VARIANT_BOOL, with no
        /// return value. Its parameter reuses the method's name, which C# permits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809383)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        void incrementalAllStylesDisconnectedNodesLayout([System.Runtime.InteropServices.In()] bool incrementalAllStylesDisconnectedNodesLayout);
        
        /// <summary>
        /// Typed as the TSLabelSelection enum, so only its members, or integers cast to it, can be
        /// assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809384)]
        TSLabelSelection labelSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809384)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809384)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Get-only through this interface, so the layout style can't be changed here. Being
        /// read-only, it takes one DispId, 1610809386, and specifiedAspectRatio follows at
        /// 1610809387.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        TSLayoutStyle layoutStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
            get;
        }

        /// <summary>
        /// The only double-typed member. The value crosses as an 8-byte IEEE 754 double, and the
        /// declaration sets no range, so zero, negative values and NaN reach the COM object
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809387)]
        double specifiedAspectRatio {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809387)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809387)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A bool switch; staggerComponentsBy, at the next even id, holds the int amount. The two
        /// are set by separate calls, and the declarations link nothing between them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809389)]
        bool staggerComponents {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809389)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809389)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int amount paired with staggerComponents; setting it leaves the bool flag unchanged at
        /// the interface level.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809391)]
        int staggerComponentsBy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809391)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809391)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Mirrors staggerComponents for the disconnected-nodes group, with its amount in
        /// staggerDisconnectedNodesBy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        bool staggerDisconnectedNodes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int amount paired with staggerDisconnectedNodes, following the same order as the
        /// components pair above it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809395)]
        int staggerDisconnectedNodesBy {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809395)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809395)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write bool at 1610809397; the only setting of this kind on the disconnected-nodes
        /// side that has no components counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809397)]
        bool tileDisconnectedNodesByName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809397)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809397)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Last member of the band that starts at 1610809344; the next member jumps to 1610874880,
        /// so ids are not one continuous sequence across the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809399)]
        TSLabelLayoutQuality labelLayoutQuality {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809399)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809399)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Opens the band starting at 1610874880. Both accessors carry TypeLibFuncAttribute flag
        /// 64, like the two incremental methods above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        bool incrementalWithinComponentLayout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Readable and writable, unlike incrementalAllStylesComponentsLayout, which can only be
        /// called with a value and never read back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
        bool incrementalComponentsLayout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The third incremental flag carrying flag 64; it is read-write like the two before it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
        bool incrementalDisconnectedNodesLayout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874884)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int with no range restriction in the declaration, so negative values are passed to the
        /// COM object as they are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
        int nodeSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874886)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Bool marshaled as a VARIANT_BOOL, read and written through two separate calls at the
        /// same DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874888)]
        bool routeEdges {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874888)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874888)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Declared short, so seeds are limited to −32768 to 32767. An int seed needs an explicit
        /// cast; for example, 70000 cast unchecked becomes 70000 − 65536 = 4464.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874890)]
        short randomSeed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874890)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874890)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Takes and returns nothing, so no result comes back through the interface. TSSNodeTailor
        /// exposes a per-node constrained flag with a matching name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874892)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void constrainAllNodes();
        
        /// <summary>
        /// Sits at the next DispId, 1610874893, directly after constrainAllNodes. Both are methods
        /// and take one id each, so degreeSpacing follows at 1610874894.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874893)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void unconstrainAllNodes();
        
        /// <summary>
        /// Read-write bool at 1610874894; it resumes the step-of-two pattern after the two methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874894)]
        bool degreeSpacing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874894)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874894)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write bool at 1610874896, marshaled like the other flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874896)]
        bool nodesSeparation {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874896)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874896)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The last member, so its slot ends the interface's call table. Members can only be
        /// appended after it without moving any existing slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874898)]
        bool useSpiral {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874898)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874898)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
