/*
 * Declares a COM-imported interface for per-node settings held by an external COM object: a
 * read-only ID and layoutStyle, and a read-write constrained flag. As with the graph-level
 * interface, each call goes to the COM object through InternalCall accessors, declaration order
 * fixes the call slots, and CS0108 is turned off so names repeated from TSNodeTailor compile.
 */
#pragma warning disable 108

namespace SoldeTro {
    
    
    [System.Runtime.InteropServices.GuidAttribute("20FE2A1B-96D4-4BFA-BF27-8CEF22F00D01")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface TSSNodeTailor : TSNodeTailor {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        TSLayoutStyle layoutStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
        }

        /// <summary>
        /// The only member here with a setter. The bool crosses as a VARIANT_BOOL, and each read is
        /// a new call to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        bool constrained {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
