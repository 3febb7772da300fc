/*
 * Declares three COM interfaces through which .NET code reaches objects implemented by an external
 * COM server: a base with only a read-only ID, a graph-level settings interface and a node-level
 * one. ComImport means the runtime supplies no implementation and forwards each call to the COM
 * object, so every DispId, marshaling attribute and declaration order here must match the server's
 * type library. A caller casts a COM object to one of these types, which makes the runtime call
 * QueryInterface with the Guid, and then reads or sets properties. All three interfaces declare ID
 * with the same DispId.
 */
namespace SoldeTro {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the interface ID passed to QueryInterface when a COM object is cast to this
    /// type, and the cast throws InvalidCastException if the object does not support it.
    /// TypeLibType 4160 is TypeLibTypeFlags.FDispatchable (4096) plus FDual (64), so the interface
    /// can be called both through IDispatch and through its vtable.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F034484E-B5B4-463B-B553-E08DCDB55731")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface TSObject {
        
        /// <summary>
        /// 1610743808 is 0x60010000. The same value marks ID in TSOGraphTailor and TSONodeTailor,
        /// so a late-bound call by this DispId reaches ID whichever of the three interfaces is
        /// used.
        /// </summary>
        [DispIdAttribute(1610743808)]
        int ID {
            // I4 marshals a 32-bit signed integer, the same width as int, so the value is neither
            // widened nor truncated.
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610743808)]
            get;
        }
    }
    
    /// <summary>
    /// Graph-level layout settings, exposed as a dual COM interface deriving from TSGraphTailor.
    /// Declaration order fixes the vtable slot each accessor binds to. Inserting, removing or
    /// reordering members shifts every later slot, so vtable calls land on the wrong server
    /// function, while calls by DispId would still resolve.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("56B0BAF8-71FC-4AE6-82F1-1881F68628CB")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface TSOGraphTailor : TSGraphTailor {
        
        /// <summary>
        /// ID is repeated here with TSObject's DispId. COM interop builds a derived interface's
        /// vtable only from its own declarations, so base slots such as this one must be listed
        /// ahead of the members that follow.
        /// </summary>
        [DispIdAttribute(1610743808)]
        int ID {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// Ids in this block start at 0x60020000. They rise by two after each read-write property
        /// and by one after read-only properties and methods, matching the number of accessors each
        /// adds: 1610809344 here, 1610809346 for the next property. I2 limits the value to -32768
        /// through 32767.
        /// </summary>
        [DispIdAttribute(1610809344)]
        short allowedLabelOverlapPerMil {
            [return: MarshalAs(UnmanagedType.I2)]
            [DispIdAttribute(1610809344)]
            get;
            // In() marks the value as flowing only from caller to server, so nothing is copied
            // back after the call.
            [DispIdAttribute(1610809344)]
            [param: MarshalAs(UnmanagedType.I2)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809346)]
        int componentsConstantColumnSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809346)]
            get;
            [DispIdAttribute(1610809346)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809348)]
        int componentsConstantRowSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809348)]
            get;
            [DispIdAttribute(1610809348)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed properties cross as I4, so the server receives the enum's underlying integer.
        /// C# does not check that a cast integer is a named member of the enum before it is sent.
        /// </summary>
        [DispIdAttribute(1610809350)]
        TSDisconnectedLayoutStyle componentsLayoutStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809350)]
            get;
            [DispIdAttribute(1610809350)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809352)]
        int componentsProportionalColumnSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809352)]
            get;
            [DispIdAttribute(1610809352)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809354)]
        int componentsProportionalRowSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809354)]
            get;
            [DispIdAttribute(1610809354)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809356)]
        TSDisconnectedPackingStyle componentsPackingStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809356)]
            get;
            [DispIdAttribute(1610809356)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809358)]
        TSDisconnectedTilingStyle componentsTilingStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809358)]
            get;
            [DispIdAttribute(1610809358)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// VariantBool marshals to the 16-bit VARIANT_BOOL, where true is -1 and false is 0, not to
        /// a 4-byte Win32 BOOL.
        /// </summary>
        [DispIdAttribute(1610809360)]
        bool detectComponents {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610809360)]
            get;
            [DispIdAttribute(1610809360)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809362)]
        bool detectDisconnectedNodes {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610809362)]
            get;
            [DispIdAttribute(1610809362)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809364)]
        int disconnectedNodesConstantColumnSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809364)]
            get;
            [DispIdAttribute(1610809364)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809366)]
        int disconnectedNodesConstantRowSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809366)]
            get;
            [DispIdAttribute(1610809366)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809368)]
        TSDisconnectedLayoutStyle disconnectedNodesLayoutStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809368)]
            get;
            [DispIdAttribute(1610809368)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This property and the next are short marshaled as I2, while the components counterparts
        /// above are int marshaled as I4. Each declared width must stay as written, because
        /// changing it changes the argument size the server receives.
        /// </summary>
        [DispIdAttribute(1610809370)]
        short disconnectedNodesProportionalColumnSpacing {
            [return: MarshalAs(UnmanagedType.I2)]
            [DispIdAttribute(1610809370)]
            get;
            [DispIdAttribute(1610809370)]
            [param: MarshalAs(UnmanagedType.I2)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809372)]
        short disconnectedNodesProportionalRowSpacing {
            [return: MarshalAs(UnmanagedType.I2)]
            [DispIdAttribute(1610809372)]
            get;
            [DispIdAttribute(1610809372)]
            [param: MarshalAs(UnmanagedType.I2)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809374)]
        TSDisconnectedPackingStyle disconnectedNodesPackingStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809374)]
            get;
            [DispIdAttribute(1610809374)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809376)]
        TSDisconnectedTilingStyle disconnectedNodesTilingStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809376)]
            get;
            [DispIdAttribute(1610809376)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809378)]
        bool forceIncrementalLayout {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610809378)]
            get;
            [DispIdAttribute(1610809378)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// TypeLibFunc 64 is TypeLibFuncFlags.FHidden, and it is placed on each accessor
        /// separately. It only affects whether tools and object browsers list the member, not
        /// whether it can be called.
        /// </summary>
        [DispIdAttribute(1610809380)]
        bool forceLabelLayoutForBigGraphs {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610809380)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610809380)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is a method, not a property: it takes one VARIANT_BOOL and returns nothing. It
        /// occupies a single DispId, so the next member's id is only one higher (1610809382, then
        /// 1610809383).
        /// </summary>
        [TypeLibFuncAttribute(((short)(64)))]
        [DispIdAttribute(1610809382)]
        void incrementalAllStylesComponentsLayout([MarshalAs(UnmanagedType.VariantBool)] [In()] bool incrementalAllStylesComponentLayout);
        
        /// <summary>
        /// It is also hidden, takes one VARIANT_BOOL and occupies one id. The following property
        /// therefore starts at 1610809384.
        /// </summary>
        [TypeLibFuncAttribute(((short)(64)))]
        [DispIdAttribute(1610809383)]
        void incrementalAllStylesDisconnectedNodesLayout([MarshalAs(UnmanagedType.VariantBool)] [In()] bool incrementalAllStylesDisconnectedNodesLayout);
        
        /// <summary>
        /// The value crosses as a 32-bit integer of TSLabelSelection. Its get and set share one
        /// DispId, as every read-write property in this file does.
        /// </summary>
        [DispIdAttribute(1610809384)]
        TSLabelSelection labelSelection {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809384)]
            get;
            [DispIdAttribute(1610809384)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so this property cannot be assigned through this interface.
        /// It takes one id, and the next property starts at 1610809387, one higher, not two.
        /// </summary>
        [DispIdAttribute(1610809386)]
        TSLayoutStyle layoutStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809386)]
            get;
        }
        
        /// <summary>
        /// R8 passes a 64-bit IEEE double unchanged in both directions.
        /// </summary>
        [DispIdAttribute(1610809387)]
        double specifiedAspectRatio {
            [return: MarshalAs(UnmanagedType.R8)]
            [DispIdAttribute(1610809387)]
            get;
            [DispIdAttribute(1610809387)]
            [param: MarshalAs(UnmanagedType.R8)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809389)]
        bool staggerComponents {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610809389)]
            get;
            [DispIdAttribute(1610809389)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// int marshaled as I4. The related flag staggerComponents is a separate VARIANT_BOOL
        /// property with its own DispId, and each must be set on its own.
        /// </summary>
        [DispIdAttribute(1610809391)]
        int staggerComponentsBy {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809391)]
            get;
            [DispIdAttribute(1610809391)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809393)]
        bool staggerDisconnectedNodes {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610809393)]
            get;
            [DispIdAttribute(1610809393)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610809395)]
        int staggerDisconnectedNodesBy {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809395)]
            get;
            [DispIdAttribute(1610809395)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is the last property of the 0x6002 block. The next block's first id is not
        /// continuous with 1610809397.
        /// </summary>
        [DispIdAttribute(1610809397)]
        bool tileDisconnectedNodesByName {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610809397)]
            get;
            [DispIdAttribute(1610809397)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// labelLayoutQuality is declared after tileDisconnectedNodesByName but carries a higher id
        /// (1610809399), consistent with the two-step pattern. Its vtable slot comes after that
        /// property's set accessor.
        /// </summary>
        [DispIdAttribute(1610809399)]
        TSLabelLayoutQuality labelLayoutQuality {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809399)]
            get;
            [DispIdAttribute(1610809399)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A new DispId block starts here at 0x60030000 (1610874880). It steps by two per
        /// read-write property, as the previous block does. The hidden flag appears on both
        /// accessors.
        /// </summary>
        [DispIdAttribute(1610874880)]
        bool incrementalWithinComponentLayout {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610874880)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610874880)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874882)]
        bool incrementalComponentsLayout {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610874882)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610874882)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874884)]
        bool incrementalDisconnectedNodesLayout {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610874884)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispIdAttribute(1610874884)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This is the first of four spacing properties in this block that use int and I4, unlike
        /// the short-valued PerMil properties.
        /// </summary>
        [DispIdAttribute(1610874886)]
        int horizontalEdgeSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874886)]
            get;
            [DispIdAttribute(1610874886)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874888)]
        int horizontalNodeSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874888)]
            get;
            [DispIdAttribute(1610874888)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874890)]
        bool keepNodeSizes {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610874890)]
            get;
            [DispIdAttribute(1610874890)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// short marshaled as I2, like allowedLabelOverlapPerMil, so values are limited to the
        /// 16-bit signed range.
        /// </summary>
        [DispIdAttribute(1610874892)]
        short sideOffsetPerMil {
            [return: MarshalAs(UnmanagedType.I2)]
            [DispIdAttribute(1610874892)]
            get;
            [DispIdAttribute(1610874892)]
            [param: MarshalAs(UnmanagedType.I2)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874894)]
        int numberOfCompactions {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874894)]
            get;
            [DispIdAttribute(1610874894)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// VARIANT_BOOL as above. Its DispId, 1610874896, follows numberOfCompactions by two.
        /// </summary>
        [DispIdAttribute(1610874896)]
        bool respectNodePositionsInIncrementalLayout {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610874896)]
            get;
            [DispIdAttribute(1610874896)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874898)]
        int verticalEdgeSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874898)]
            get;
            [DispIdAttribute(1610874898)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// upwardDrawing sits between verticalEdgeSpacing and verticalNodeSpacing. Its vtable
        /// position is this declared position, not an alphabetical one.
        /// </summary>
        [DispIdAttribute(1610874900)]
        bool upwardDrawing {
            [return: MarshalAs(UnmanagedType.VariantBool)]
            [DispIdAttribute(1610874900)]
            get;
            [DispIdAttribute(1610874900)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(1610874902)]
        int verticalNodeSpacing {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874902)]
            get;
            [DispIdAttribute(1610874902)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The final member, at 1610874904. Anything appended after it gets a new slot, but only a
        /// slot the server actually implements can be called.
        /// </summary>
        [DispIdAttribute(1610874904)]
        TSLayoutQuality quality {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874904)]
            get;
            [DispIdAttribute(1610874904)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Node-level counterpart, deriving from TSNodeTailor, with one member at the start of each of
    /// the three DispId blocks: 0x60010000, 0x60020000 and 0x60030000. DispIds are scoped to their
    /// interface. So layoutStyle here and allowedLabelOverlapPerMil in TSOGraphTailor share
    /// 1610809344 without conflict, as do resizeStyle and incrementalWithinComponentLayout at
    /// 1610874880.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F706EEA2-D2D8-46F1-AE59-37D57543EE78")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface TSONodeTailor : TSNodeTailor {
        
        /// <summary>
        /// Same DispId and I4 marshaling as TSObject.ID, and repeated for the same vtable-layout
        /// reason as in TSOGraphTailor.
        /// </summary>
        [DispIdAttribute(1610743808)]
        int ID {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// Read-only, declared only with a getter. Both tailor interfaces expose a layoutStyle of
        /// type TSLayoutStyle, each at its own DispId.
        /// </summary>
        [DispIdAttribute(1610809344)]
        TSLayoutStyle layoutStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610809344)]
            get;
        }
        
        /// <summary>
        /// This is the only settable member of this interface. It is an enum passed as a 32-bit
        /// integer with an In()-only setter.
        /// </summary>
        [DispIdAttribute(1610874880)]
        TSResizeStyle resizeStyle {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispIdAttribute(1610874880)]
            get;
            [DispIdAttribute(1610874880)]
            [param: MarshalAs(UnmanagedType.I4)]
            [param: In()]
            set;
        }
    }
}
