namespace SoldeTro {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Imported dual interface, so member order fixes the vtable layout and each DispId must match
    /// the type library. Inherited TSObjectView members come first in the vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EB72AF0B-4633-4478-BC89-A413BF74CEA1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface TSGraphView : TSObjectView {
        
        // <summary>
        // Obtains the class name of this object.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        string className { [DispId(0x60020000)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Its DispId 0x60020001 sits in the 0x6002xxxx range with className, apart from the
        /// 0x6003xxxx grid and colour members. Keep new members within their own range so they do
        /// not collide.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        bool showDefaultProperties { [DispId(0x60020001)] get; [DispId(0x60020001)] [param: In()] set; }
        
        // <summary>
        // Specifies whether or not the grid should be displayed.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030000)]
        bool showGrid { [DispId(0x60030000)] get; [DispId(0x60030000)] [param: In()] set; }
        
        // <summary>
        // Sets and retrieves the grid size.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030002)]
        int gridSize { [DispId(0x60030002)] get; [DispId(0x60030002)] [param: In()] set; }
        
        // <summary>
        // Gridtype specifies how to draw the grid on the graph.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030004)]
        TSGridType gridType { [DispId(0x60030004)] get; [DispId(0x60030004)] [param: In()] set; }
        
        /// <summary>
        /// Integer pixel count, paired with gridSize and cellsPerSubGrid. No range is enforced on
        /// the managed side, so any checking is done by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030006)]
        int gridMinCellPixels { [DispId(0x60030006)] get; [DispId(0x60030006)] [param: In()] set; }
        
        // <summary>
        // Specifies how many cells are in a subgrid.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030008)]
        int cellsPerSubGrid { [DispId(0x60030008)] get; [DispId(0x60030008)] [param: In()] set; }
        
        /// <summary>
        /// Plain int with a setter. Zero and negative values are passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000a)]
        int numSubGrids { [DispId(0x6003000a)] get; [DispId(0x6003000a)] [param: In()] set; }
        
        /// <summary>
        /// Colours are passed as raw int values with no managed conversion. The caller must use the
        /// encoding the component expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000c)]
        int lineGridColorA { [DispId(0x6003000c)] get; [DispId(0x6003000c)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000e)]
        int lineGridColorB { [DispId(0x6003000e)] get; [DispId(0x6003000e)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030010)]
        int lineGridColorC { [DispId(0x60030010)] get; [DispId(0x60030010)] [param: In()] set; }
        
        /// <summary>
        /// The point grid has its own three colours, separate from the line grid colours above.
        /// Which set is drawn is chosen through gridType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030012)]
        int pointGridColorA { [DispId(0x60030012)] get; [DispId(0x60030012)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030014)]
        int pointGridColorB { [DispId(0x60030014)] get; [DispId(0x60030014)] [param: In()] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60030016)]
        int pointGridColorC { [DispId(0x60030016)] get; [DispId(0x60030016)] [param: In()] set; }
        
        // <summary>
        // Specifies the color of the background of the viewing area.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030018)]
        int backgroundColor { [DispId(0x60030018)] get; [DispId(0x60030018)] [param: In()] set; }
        
        // <summary>
        // Returns a reference to the TSGraph object associated with this
        // TSGraphView object.
        // </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001a)]
        TSGraph ownerGraph { [DispId(0x6003001a)] [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        // <summary>
        // <p>Creates a copy of this object.</p>
        // </summary>
        // <param name="factory">Specifies the factory that is used to clone the
        // object.</param>
        // <param name="ownerGraph">Specifies the graph that owns the cloned
        // object. (optional)</param>
        // <returns>Returns a reference to the cloned object.</returns>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001b)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        TSGraphView clone([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSFactory factory, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSGraph ownerGraph = null);
        
    }

    // <summary>
    // This enumeration specifies the grid types to use. You can use this
    // enumeration to set the gridType property.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("32867926-4FB1-42E2-AB55-63FF1639FE69")]
    public enum TSGridType
    {
        
        // <summary>
        // Specifies to draw grid points as lines.
        // </summary>
        TS_GRIDTYPE_LINES = 1,
        
        // <summary>
        // Specifies to draw grid points as individual points.
        // </summary>
        TS_GRIDTYPE_POINTS = 2,
    }
}
