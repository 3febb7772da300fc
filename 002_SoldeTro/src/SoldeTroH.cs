/*
 * Declares two COM interfaces that managed code calls through; neither has a managed
 * implementation, so every member call goes to an underlying COM object. Neither interface sets an
 * InterfaceType, so the runtime treats both as dual, and vtable slots follow declaration order
 * after the IDispatch methods. Reordering, inserting or removing members would therefore send
 * calls to the wrong native slot. The GUIDs and DispIds must match what the COM server registers.
 */
namespace SoldeTro
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  #pragma warning disable 1591
  
    /// <summary>
    /// Casting a COM object to this type makes the runtime call QueryInterface with this GUID; if
    /// the object does not answer, the cast throws InvalidCastException.
    /// </summary>
    [GuidAttribute("B084AA43-33B1-4FC6-B29E-D5DB620C888E")]
    [TypeLibType( ((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [ComImport]
    public interface TSHConstraintInfo : TSObject
    {
        /// <summary>
        /// Read-only, with no setter. It uses the same DispId as ID in TSHEdgeTailor, so late-bound
        /// callers reach both through one identifier.
        /// </summary>
        [DispId(0x60020000)]
        System.Int32 ID
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
        }
    
        [DispId(0x60030000)]
        TSConstraintType constraintType
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60030000)]
            get;
        }
            
        /// <summary>
        /// The graph argument is optional. When it is omitted, C# passes null, which reaches the
        /// COM side as a null interface pointer; the result for that case is decided there.
        /// </summary>
        [DispId(0x60030001)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        System.Boolean fulfilled([MarshalAs(UnmanagedType.Interface)] [In()] TSDGraph graph = null    );
        
        /// <summary>
        /// The getter and setter share one DispId because IDispatch tells them apart by invoke kind
        /// (property get or property put), not by number.
        /// </summary>
        [DispId(0x60030002)]
        System.Int32 priority
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60030002)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60030002)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Like priority, this is read/write through one DispId, and the In attribute marshals the
        /// new value only toward the COM object.
        /// </summary>
        [DispId(0x60030004)]
        System.Int32 value
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60030004)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60030004)]
            [param: In()]
            set;
        }
            
        /// <summary>
        /// The returned pointer is marshaled as an interface and wrapped in a runtime callable
        /// wrapper typed as TSDList; the graph argument works as in fulfilled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60030006)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        TSDList edgeList([MarshalAs(UnmanagedType.Interface)] [In()] TSDGraph graph = null    );
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60030007)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        TSDList firstNodeList([MarshalAs(UnmanagedType.Interface)] [In()] TSDGraph graph = null    );
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60030008)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        TSDList secondNodeList([MarshalAs(UnmanagedType.Interface)] [In()] TSDGraph graph = null    );
        
        /// <summary>
        /// The list is passed in only, as an interface pointer, and nothing is returned. Any change
        /// the call makes shows up only through later calls on this object.
        /// </summary>
        [DispId(0x60030009)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        void replaceEdgeList([MarshalAs(UnmanagedType.Interface)] [In()] TSDList newEdgeList    );
        
        [DispId(0x6003000a)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        void replaceFirstNodeList([MarshalAs(UnmanagedType.Interface)] [In()] TSDList newFirstNodeList    );
        
        [DispId(0x6003000b)]
        [MethodImplAttribute( MethodImplOptions.InternalCall)]
        void replaceSecondNodeList([MarshalAs(UnmanagedType.Interface)] [In()] TSDList newSecondNodeList    );
    }
        
    /// <summary>
    /// As with TSHConstraintInfo, the cast goes through QueryInterface with this GUID, and the
    /// member order here fixes the vtable layout.
    /// </summary>
    [GuidAttribute("4BE5BD84-51EE-46BD-A871-CB522B41DC00")]
    [TypeLibType( ((short)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    [ComImport]
    public interface TSHEdgeTailor : TSEdgeTailor
    {
        [DispId(0x60020000)]
        System.Int32 ID
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60020000)]
            get;
        }
    
        /// <summary>
        /// Read-only. The other members of this interface, apart from ID, have both a getter and a
        /// setter.
        /// </summary>
        [DispId(0x60030000)]
        TSLayoutStyle layoutStyle
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60030000)]
            get;
        }
        
        [DispId(0x60040000)]
        System.Boolean nonLeveling
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040000)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040000)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The port number and port style for source and target are set separately. Each pair of
        /// getter and setter shares a DispId, and the setter value is marshaled in only.
        /// </summary>
        [DispId(0x60040002)]
        System.Int32 sourcePortNumber
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040002)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040002)]
            [param: In()]
            set;
        }
        
        [DispId(0x60040004)]
        TSPortStyle sourcePortStyle
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040004)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040004)]
            [param: In()]
            set;
        }
        
        [DispId(0x60040006)]
        System.Int32 targetPortNumber
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040006)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040006)]
            [param: In()]
            set;
        }
        
        [DispId(0x60040008)]
        TSPortStyle targetPortStyle
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040008)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040008)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// FHidden only hides the member from type-library browsers. Managed code still calls it
        /// like any other member, and it keeps its vtable slot.
        /// </summary>
        [DispId(0x6004000a)]
        System.Int32 fromPortNumber
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x6004000a)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x6004000a)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In()]
            set;
        }
        
        [DispId(0x6004000c)]
        TSPortStyle fromPortStyle
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x6004000c)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x6004000c)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In()]
            set;
        }
        
        [DispId(0x6004000e)]
        System.Int32 toPortNumber
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x6004000e)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x6004000e)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The last member of the interface, hidden like the other from/to port members. Adding
        /// members after it changes no existing slot.
        /// </summary>
        [DispId(0x60040010)]
        TSPortStyle toPortStyle
        {
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040010)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [MethodImplAttribute( MethodImplOptions.InternalCall)]
            [DispId(0x60040010)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In()]
            set;
        }
    }
  #pragma warning restore 1591
}
