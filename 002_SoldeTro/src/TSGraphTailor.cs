/*
 * Declares a COM interop view of a graph layout settings object, where each member maps to a
 * dispatch ID on an external COM object, so reading or writing a property crosses into that object
 * rather than touching managed state. Most members are read/write properties whose getter and
 * setter share one DispId, as COM property get and put do. ID and layoutStyle are read-only, and
 * two hidden methods each take a single bool instead of exposing a settable property. The
 * declarations themselves impose no order of calls.
 */
namespace SoldeTro {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport means there is no managed implementation, so an instance comes from casting a
    /// runtime-callable wrapper of the COM object. The declaration order of the members below fixes
    /// their vtable slots, so reordering, inserting or removing members breaks calls made through
    /// the dual interface's vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("35820307-17E4-47B4-AAF3-606D3FAAB696")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface TSGraphTailor : TSObject {
        
        /// <summary>
        /// Read-only: only a getter is declared, so the value cannot be assigned through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        int ID { [DispId(0x60020000)] get; }
        
        /// <summary>
        /// Declared as short, so values are limited to -32768..32767, and an int must be narrowed
        /// by the caller before assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030000)]
        short allowedLabelOverlapPerMil { [DispId(0x60030000)] get; [DispId(0x60030000)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030002)]
        int componentsConstantColumnSpacing { [DispId(0x60030002)] get; [DispId(0x60030002)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030004)]
        int componentsConstantRowSpacing { [DispId(0x60030004)] get; [DispId(0x60030004)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030006)]
        TSDisconnectedLayoutStyle componentsLayoutStyle { [DispId(0x60030006)] get; [DispId(0x60030006)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030008)]
        int componentsProportionalColumnSpacing { [DispId(0x60030008)] get; [DispId(0x60030008)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000a)]
        int componentsProportionalRowSpacing { [DispId(0x6003000a)] get; [DispId(0x6003000a)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000c)]
        TSDisconnectedPackingStyle componentsPackingStyle { [DispId(0x6003000c)] get; [DispId(0x6003000c)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000e)]
        TSDisconnectedTilingStyle componentsTilingStyle { [DispId(0x6003000e)] get; [DispId(0x6003000e)] [param: In()] set; }
        
        /// <summary>
        /// This flag and detectDisconnectedNodes are independent booleans, and each heads its own
        /// group of layout, packing, tiling and spacing properties that follows it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030010)]
        bool detectComponents { [DispId(0x60030010)] get; [DispId(0x60030010)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030012)]
        bool detectDisconnectedNodes { [DispId(0x60030012)] get; [DispId(0x60030012)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030014)]
        int disconnectedNodesConstantColumnSpacing { [DispId(0x60030014)] get; [DispId(0x60030014)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030016)]
        int disconnectedNodesConstantRowSpacing { [DispId(0x60030016)] get; [DispId(0x60030016)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030018)]
        TSDisconnectedLayoutStyle disconnectedNodesLayoutStyle { [DispId(0x60030018)] get; [DispId(0x60030018)] [param: In()] set; }
        
        /// <summary>
        /// Unlike the matching components spacing properties, which are int, this one and the row
        /// spacing below are short. Copying an int value from those needs a cast, which overflows
        /// above 32767, for example 40000 becomes -25536.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001a)]
        short disconnectedNodesProportionalColumnSpacing { [DispId(0x6003001a)] get; [DispId(0x6003001a)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001c)]
        short disconnectedNodesProportionalRowSpacing { [DispId(0x6003001c)] get; [DispId(0x6003001c)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001e)]
        TSDisconnectedPackingStyle disconnectedNodesPackingStyle { [DispId(0x6003001e)] get; [DispId(0x6003001e)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030020)]
        TSDisconnectedTilingStyle disconnectedNodesTilingStyle { [DispId(0x60030020)] get; [DispId(0x60030020)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030022)]
        bool forceIncrementalLayout { [DispId(0x60030022)] get; [DispId(0x60030022)] [param: In()] set; }
        
        /// <summary>
        /// Both accessors carry FHidden, which hides the property from type library browsers but
        /// leaves it callable through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030024)]
        bool forceLabelLayoutForBigGraphs { [DispId(0x60030024)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [DispId(0x60030024)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In()] set; }
        
        /// <summary>
        /// A method rather than a property: it takes one bool and has no matching getter, so the
        /// state it sets cannot be read back through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030026)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void incrementalAllStylesComponentsLayout([In()] bool incrementalAllStylesComponentLayout);
        
        /// <summary>
        /// Mirrors the method above for disconnected nodes, is also hidden, and has the same
        /// write-only shape with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030027)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void incrementalAllStylesDisconnectedNodesLayout([In()] bool incrementalAllStylesDisconnectedNodesLayout);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030028)]
        TSLabelSelection labelSelection { [DispId(0x60030028)] get; [DispId(0x60030028)] [param: In()] set; }
        
        /// <summary>
        /// Read-only, so the layout style is exposed here only as a getter with no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002a)]
        TSLayoutStyle layoutStyle { [DispId(0x6003002a)] get; }
        
        /// <summary>
        /// The only double-valued setting on this interface, so fractional values pass through
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002b)]
        double specifiedAspectRatio { [DispId(0x6003002b)] get; [DispId(0x6003002b)] [param: In()] set; }
        
        /// <summary>
        /// The stagger flag and its int amount below are separate properties, so setting one leaves
        /// the other as it was through these declarations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002d)]
        bool staggerComponents { [DispId(0x6003002d)] get; [DispId(0x6003002d)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002f)]
        int staggerComponentsBy { [DispId(0x6003002f)] get; [DispId(0x6003002f)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030031)]
        bool staggerDisconnectedNodes { [DispId(0x60030031)] get; [DispId(0x60030031)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030033)]
        int staggerDisconnectedNodesBy { [DispId(0x60030033)] get; [DispId(0x60030033)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030035)]
        bool tileDisconnectedNodesByName { [DispId(0x60030035)] get; [DispId(0x60030035)] [param: In()] set; }
        
        /// <summary>
        /// Its DispId follows the stagger and tiling entries rather than sitting beside
        /// labelSelection, and its vtable slot is tied to this position at the end.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030037)]
        TSLabelLayoutQuality labelLayoutQuality { [DispId(0x60030037)] get; [DispId(0x60030037)] [param: In()] set; }
    }
}
