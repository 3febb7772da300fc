/*
 * Declares a COM interface through which managed code reads and writes options on an external
 * graph-layout object and calls a few of its operations. The options cover spacing, layout,
 * packing, tiling and stagger settings for components and for disconnected nodes, label settings,
 * incremental-layout switches, clustering settings, and a set of subnet-mask entries. No member
 * has a managed body: every accessor and method is InternalCall, so the runtime forwards each call
 * to the COM object behind the reference. A caller gets the interface by casting a COM object
 * reference, which queries for the GUID below. The order of member declarations fixes the vtable
 * slot of each accessor and method, so members must not be reordered, inserted or removed in the
 * middle.
 */
namespace SoldeTro {
    /// <summary>
    /// ComImport tells the runtime that no managed class implements this type. The GUID below is
    /// the interface ID requested through QueryInterface when a COM object reference is cast to
    /// this type, so changing it makes that cast throw InvalidCastException. TypeLibType 4160 is
    /// FDispatchable (4096) plus FDual (64), so callers can bind through the vtable or, late-bound,
    /// through IDispatch by DispId.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("35F9B924-DC9D-4C15-97B5-31E04633F962")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface TSCGraphTailor : SoldeTro.TSGraphTailor {
        
        /// <summary>
        /// ID has only a getter. Its DispId 1610743808 opens the first of three DispId blocks used
        /// in this interface. The next block starts at 1610809344, which is 65536 higher, and the
        /// last starts at 1610874880, another 65536 higher. Late-bound callers that invoke through
        /// IDispatch depend on these exact numbers, so they must stay as they are.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int ID {
            // Every accessor and method in this interface is InternalCall with no body, and none
            // uses PreserveSig. A failing HRESULT from the COM object is therefore thrown as an
            // exception, and the declared return value is what the object hands back through its
            // out result.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// The value crosses as a 16-bit short, so it can only hold -32768 to 32767. A caller that
        /// narrows an int in an unchecked context gets a wrapped value: (short)40000 becomes -25536
        /// before the COM object ever sees it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        short allowedLabelOverlapPerMil {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
            // InAttribute marks the setter argument as input only, so nothing is copied back to
            // the caller after the call. Every setter and every method parameter in this interface
            // carries it.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Inside a block, each read-write property uses two DispId numbers, one per accessor slot,
        /// and both accessors carry the first. For example, allowedLabelOverlapPerMil takes
        /// 1610809344 and 1610809345 goes unused by name, so this property is 1610809346.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        int componentsConstantColumnSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the row half of a column/row pair with componentsConstantColumnSpacing. Both are
        /// 32-bit ints and both are set through separate calls, so a caller changing the pair makes
        /// two round trips to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        int componentsConstantRowSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809348)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum value is passed as its underlying integer. TSDisconnectedLayoutStyle is also
        /// the type of disconnectedNodesLayoutStyle, so the same values can be assigned to either
        /// property. Each property still has its own DispId and is set through its own call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        SoldeTro.TSDisconnectedLayoutStyle componentsLayoutStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809350)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The component proportional spacings are int, while the matching disconnected-node
        /// proportional spacings further down are short. Code that copies a value from one group to
        /// the other must narrow it. An int of 70000 cast to short becomes 4464, since 70000 -
        /// 65536 = 4464.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        int componentsProportionalColumnSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809352)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809352)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the row half of the proportional pair for components. It shares the 32-bit range
        /// of its column partner.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        int componentsProportionalRowSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809354)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809354)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The component settings form a set: layout, packing and tiling styles plus constant and
        /// proportional column and row spacing. The disconnected-node group below repeats the same
        /// set with the same enum types.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        SoldeTro.TSDisconnectedPackingStyle componentsPackingStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809356)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809356)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This uses the same TSDisconnectedTilingStyle enum as disconnectedNodesTilingStyle, so
        /// values can be shared between the two groups without conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        SoldeTro.TSDisconnectedTilingStyle componentsTilingStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809358)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809358)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// By default, COM interop marshals bool as a VARIANT_BOOL, so true crosses as -1 and false
        /// as 0. This holds for every bool property, parameter and return value in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809360)]
        bool detectComponents {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809360)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809360)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the detection switch for the disconnected-node group. It is declared apart from
        /// detectComponents and has its own DispId, so each one is read and written on its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809362)]
        bool detectDisconnectedNodes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809362)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809362)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Constant spacing for disconnected nodes is an int, like the component version. Only the
        /// proportional pair below changes to short.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809364)]
        int disconnectedNodesConstantColumnSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809364)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809364)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809366)]
        int disconnectedNodesConstantRowSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809366)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809366)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This uses the same enum type as componentsLayoutStyle. It opens the style half of the
        /// disconnected-node set, which mirrors the component set above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809368)]
        SoldeTro.TSDisconnectedLayoutStyle disconnectedNodesLayoutStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809368)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809368)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is narrower than componentsProportionalColumnSpacing. As a short it tops out at
        /// 32767, so a value the component property accepts, such as 40000, cannot be passed here
        /// unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809370)]
        short disconnectedNodesProportionalColumnSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809370)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809370)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the row partner of the short column spacing above and has the same -32768 to
        /// 32767 range.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        short disconnectedNodesProportionalRowSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Packing for disconnected nodes uses TSDisconnectedPackingStyle, the same enum as
        /// componentsPackingStyle.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        SoldeTro.TSDisconnectedPackingStyle disconnectedNodesPackingStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Tiling for disconnected nodes uses TSDisconnectedTilingStyle, the same enum as
        /// componentsTilingStyle.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        SoldeTro.TSDisconnectedTilingStyle disconnectedNodesTilingStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the only visible incremental switch in the middle DispId block. The other
        /// incremental members below carry the hidden flag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        bool forceIncrementalLayout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors carry TypeLibFunc 64, the FHidden flag, so type-library browsers leave
        /// this property out. Calls through this interface or by DispId behave the same as for
        /// visible members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        bool forceLabelLayoutForBigGraphs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a method rather than a property. It takes the bool as an argument and returns
        /// nothing, so the value cannot be read back through this member. As a method it uses a
        /// single DispId, which is why the next member is 1610809383 rather than two higher. It is
        /// also marked hidden.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        void incrementalAllStylesComponentsLayout([global::System.Runtime.InteropServices.InAttribute()] bool incrementalAllStylesComponentLayout);
        
        /// <summary>
        /// It has the same hidden, write-only shape as incrementalAllStylesComponentsLayout. Its
        /// parameter shares the method's name, which C# allows because parameters and members are
        /// in different scopes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809383)]
        void incrementalAllStylesDisconnectedNodesLayout([global::System.Runtime.InteropServices.InAttribute()] bool incrementalAllStylesDisconnectedNodesLayout);
        
        /// <summary>
        /// This is a read-write property whose getter and setter both carry DispId 1610809384. It
        /// is followed by layoutStyle at 1610809386.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809384)]
        SoldeTro.TSLabelSelection labelSelection {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809384)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809384)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// layoutStyle has only a getter, so it takes a single DispId, 1610809386, and the next
        /// property starts at 1610809387. The value cannot be changed through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        SoldeTro.TSLayoutStyle layoutStyle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809386)]
            get;
        }
        
        /// <summary>
        /// This is the only double in the interface and crosses as an 8-byte IEEE value. The
        /// managed side has no body to check it, so NaN, infinities, zero or negative ratios reach
        /// the COM object exactly as the caller passes them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809387)]
        double specifiedAspectRatio {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809387)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809387)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Each stagger switch has a matching int amount property declared right after it. The
        /// switch and the amount have separate DispIds and separate calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809389)]
        bool staggerComponents {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809389)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809389)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the amount partner of staggerComponents. It is a 32-bit int, unlike the short
        /// proportional spacings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809391)]
        int staggerComponentsBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809391)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809391)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the disconnected-node stagger switch. It mirrors staggerComponents and has its
        /// own amount property below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        bool staggerDisconnectedNodes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809393)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809393)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the amount partner of staggerDisconnectedNodes. It is an int with the full
        /// 32-bit range.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809395)]
        int staggerDisconnectedNodesBy {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809395)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809395)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This bool applies only to the disconnected-node group. The component group has no member
        /// of this name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809397)]
        bool tileDisconnectedNodesByName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809397)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809397)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the last member of the middle DispId block. Its number, 1610809399, is followed
        /// by the jump to 1610874880 on the next property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809399)]
        SoldeTro.TSLabelLayoutQuality labelLayoutQuality {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809399)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610809399)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This opens the third DispId block. The three hidden incremental properties here are
        /// read-write, unlike the two hidden write-only methods earlier, so their current state can
        /// be queried through the getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        bool incrementalWithinComponentLayout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is hidden like its neighbours. It differs from the
        /// incrementalAllStylesComponentsLayout method by being a readable property, so the two are
        /// separate entry points with separate DispIds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874882)]
        bool incrementalComponentsLayout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874882)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874882)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the hidden read-write counterpart for disconnected nodes. It follows the same
        /// two-DispId step as the other properties in this block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874884)]
        bool incrementalDisconnectedNodesLayout {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874884)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874884)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both strings are marshaled as BSTRs: the runtime allocates a COM string for each
        /// argument and frees it after the call, and a null string arrives as a null BSTR. The bool
        /// result is the outcome the method reports directly, while a failing HRESULT throws
        /// instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874886)]
        bool addSubnetMask([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string networkPrefixString, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string subnetMaskString);
        
        /// <summary>
        /// This is a read-write bool. It sits in the same block as resetGroupIDs and
        /// clusterByGroupID, which are declared further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874887)]
        bool automateGroupIDs {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874887)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874887)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The result is marshaled as a COM interface pointer and wrapped in a runtime-callable
        /// wrapper. That wrapper holds a COM reference to the returned TSDList until it is
        /// collected or released through Marshal.ReleaseComObject.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874889)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        SoldeTro.TSDList buildSubnetMaskList();
        
        /// <summary>
        /// The first of three clustering switches; each is an independent read-write bool with its
        /// own DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874890)]
        bool clusterByBiconnectivity {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874890)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874890)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The second clustering switch, declared between clusterByBiconnectivity and
        /// clusterByIPAddress with the usual two-number DispId step.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874892)]
        bool clusterByGroupID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874892)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874892)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The third clustering switch. It is declared apart from the subnet-mask methods and is
        /// set through its own call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874894)]
        bool clusterByIPAddress {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874894)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874894)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Like the other spacing settings in this block, the constant value is an int while the
        /// proportional counterpart, proportionalNodeSpacing, is a short.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874896)]
        int constantNodeSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874896)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874896)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The radial half of the constant subsite spacing pair is an int. Its proportional partner
        /// further down is a short.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874898)]
        int constantSubsiteClusterRadialSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874898)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874898)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The tangential half of the constant subsite spacing pair is an int. It pairs with
        /// proportionalSubsiteClusterTangentialSpacing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874900)]
        int constantSubsiteClusterTangentialSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874900)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874900)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a plain read-write int with the full 32-bit range. The managed side does no
        /// range check, so negative values pass through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874902)]
        int degree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874902)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874902)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Each cluster-size limit has a separate bool disable switch. This one stands beside
        /// maxNumberOfNodesInCluster, which is declared further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874904)]
        bool disableMaxNumberOfNodesInCluster {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874904)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874904)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the disable switch for the lower limit. It is declared apart from
        /// minNumberOfNodesInCluster, which follows later in the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874906)]
        bool disableMinNumberOfNodesInCluster {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874906)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874906)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This method takes no arguments and returns nothing. Unlike discardSubnetMask, it gives
        /// no sign of whether any entry existed; hasSubnetMasks can be called afterwards to check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874908)]
        void discardAllSubnetMasks();
        
        /// <summary>
        /// It has the same parameter list and BSTR marshaling as addSubnetMask, and it also returns
        /// a bool. It is the per-entry counterpart of discardAllSubnetMasks.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874909)]
        bool discardSubnetMask([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string networkPrefixString, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string subnetMaskString);
        
        /// <summary>
        /// This is a parameterless query returning bool. It is declared as a method rather than a
        /// property, so late-bound callers must invoke it as a method, not read it as a property.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874910)]
        bool hasSubnetMasks();
        
        /// <summary>
        /// As a short this is limited to 32767, while its constant partner, constantNodeSpacing, is
        /// an int. A caller that narrows a larger int will pass a wrapped value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874911)]
        short proportionalNodeSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874911)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874911)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The proportional radial subsite spacing is a short, matching the narrower type of the
        /// other proportional spacings in this block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874913)]
        short proportionalSubsiteClusterRadialSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874913)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874913)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The proportional tangential subsite spacing is a short. Its constant partner is an int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874915)]
        short proportionalSubsiteClusterTangentialSpacing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874915)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874915)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the int limit that pairs with disableMaxNumberOfNodesInCluster. Writing it and
        /// writing the switch are separate calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874917)]
        int maxNumberOfNodesInCluster {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874917)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874917)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is the int limit that pairs with disableMinNumberOfNodesInCluster. No managed check
        /// compares it with maxNumberOfNodesInCluster, so any pair of values reaches the COM object
        /// as given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874919)]
        int minNumberOfNodesInCluster {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874919)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874919)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This method takes no arguments and returns nothing. It shares the GroupID term with
        /// automateGroupIDs and clusterByGroupID but is a separate call with its own DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874921)]
        void resetGroupIDs();
        
        /// <summary>
        /// This is the last member and so the last vtable slots of the interface. New members can
        /// only be added after it without shifting the slots of every earlier accessor and method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874922)]
        SoldeTro.TSAlignment subsiteClusterRadialAlignment {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874922)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1610874922)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
