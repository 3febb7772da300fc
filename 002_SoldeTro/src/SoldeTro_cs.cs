/*
 * Declares managed views of three COM interfaces so .NET code can call a native component: a
 * transform carrying source and target origin and extent values with paired forward and inverse
 * mapping methods, and two commands built on TSCommand that are set up from a graph or from lists
 * and then expose result lists. Each interface is marked ComImport with a fixed Guid, so the
 * runtime binds it to the native interface of that identity instead of expecting a managed
 * implementation. Every member is InternalCall with no managed body, so each call goes through the
 * runtime's COM wrapper to the native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    /// <summary>
    /// Inherits TSObject, so any object cast to TSTransform also exposes that interface's members
    /// through the same COM pointer.
    /// </summary>
    [ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)4160)]
    [global::System.Runtime.InteropServices.Guid("389F165B-974A-43ab-939D-97E339A09B4D")]
    public interface TSTransform : TSObject
    {
        /// <summary>
        /// Read-only: only a getter is declared, so assigning ID from C# does not compile.
        /// </summary>
        [DispId(1610743808)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743808)]
            get;
        }

        /// <summary>
        /// A property's getter and setter share one DispId, so the native side tells a read from a
        /// write by the kind of call and not by the number; consecutive read-write properties here
        /// sit two DispIds apart.
        /// </summary>
        [DispId(1610809344)]
        double targetExtentX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809344)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809344)]
            [param: In]
            set;
        }

        [DispId(1610809346)]
        double targetExtentY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            [param: In]
            set;
        }

        [DispId(1610809348)]
        double targetOriginX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            [param: In]
            set;
        }

        [DispId(1610809350)]
        double targetOriginY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809350)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809350)]
            [param: In]
            set;
        }

        /// <summary>
        /// Point and rect arguments and results are passed as COM interface pointers, so the
        /// returned TSPoint is another native object and not a managed struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809352)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint inverseTransformPoint([In] [MarshalAs(UnmanagedType.Interface)] TSPoint inputPoint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809353)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect inverseTransformRect([In] [MarshalAs(UnmanagedType.Interface)] TSRect inputRect);

        /// <summary>
        /// The default of true for xDirection is compiled into each call site, so
        /// inverseTransformPosition(5.0) sends (5.0, true) across COM; pass false explicitly to
        /// select the other axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809354)]
        double inverseTransformPosition([In] double position, [In] bool xDirection = true);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809355)]
        double inverseTransformSize([In] double size, [In] bool xDirection = true);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809356)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSPoint transformPoint([In] [MarshalAs(UnmanagedType.Interface)] TSPoint inputPoint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809357)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TSRect transformRect([In] [MarshalAs(UnmanagedType.Interface)] TSRect inputRect);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809358)]
        double transformPosition([In] double position, [In] bool xDirection = true);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809359)]
        double transformSize([In] double size, [In] bool xDirection = true);

        /// <summary>
        /// The four source values mirror the four target values above; they are separate read-write
        /// properties, so setting one never updates another from the managed side.
        /// </summary>
        [DispId(1610809360)]
        double sourceExtentX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809360)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809360)]
            [param: In]
            set;
        }

        [DispId(1610809362)]
        double sourceExtentY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809362)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809362)]
            [param: In]
            set;
        }

        [DispId(1610809364)]
        double sourceOriginX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809364)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809364)]
            [param: In]
            set;
        }

        [DispId(1610809366)]
        double sourceOriginY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809366)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809366)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect can only be seen by reading the
        /// extent properties again after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809368)]
        void adjustExtentToPreserveAspectRatio();
    }

    /// <summary>
    /// Command interface that is set up through one of two entry points, from a whole graph or from
    /// a list of nodes, and then reports the edges and nodes it produced as lists.
    /// </summary>
    [ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)4160)]
    [global::System.Runtime.InteropServices.Guid("DD76A8F7-4EFD-44a8-85AC-07C5B5694B36")]
    public interface TSUnfoldCmd : TSCommand
    {
        /// <summary>
        /// All four flags have defaults, so initGraph(g) is sent as (g, true, true, true, false);
        /// the defaults are fixed when the caller is compiled and are not read from the native
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809344)]
        void initGraph([In] [MarshalAs(UnmanagedType.Interface)] TSGraph graph, [In] bool selectedOnly = true, [In] bool deep = true, [In] bool selectUnfoldedObjects = true, [In] bool withLayout = false);

        /// <summary>
        /// Takes a TSDList instead of a graph; the caller builds the list, and it is marshalled as
        /// an interface pointer, so the native side works on that same list object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        void init([In] [MarshalAs(UnmanagedType.Interface)] TSDList folderNodeList, [In] bool selectUnfoldedObjects = true, [In] bool withLayout = false);

        /// <summary>
        /// Getter only, returning a native TSDList wrapper; callers cannot replace the list through
        /// this interface.
        /// </summary>
        [DispId(1610809346)]
        TSDList unfoldedEdgeList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809347)]
        TSDList unfoldedNodeList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Plain read-write flag with the same DispId numbering as the unhide command's flag, but
        /// it lives on a different interface Guid, so the two are separate members.
        /// </summary>
        [DispId(1610809348)]
        bool fitInWindowAfterLayout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Same shape as the unfold command: an init from a graph, an init from lists, two result lists
    /// and a flag.
    /// </summary>
    [ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)4160)]
    [global::System.Runtime.InteropServices.Guid("5556ECDD-B337-4702-AC1B-4DC499AFBB5E")]
    public interface TSUnhideCmd : TSCommand
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809344)]
        void initUnhideAll([In] [MarshalAs(UnmanagedType.Interface)] TSGraph graph, [In] bool deep = true, [In] bool selectUnhiddenObjects = true, [In] bool withLayout = false);

        /// <summary>
        /// edgeList defaults to null, so init(nodes) passes a null interface pointer for edges and
        /// only a node list is supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        void init([In] [MarshalAs(UnmanagedType.Interface)] TSDList nodeList, [In] [MarshalAs(UnmanagedType.Interface)] TSDList edgeList = null, [In] bool selectUnhiddenObjects = true, [In] bool withLayout = false);

        /// <summary>
        /// Getter only; the list comes back from the native object as a COM interface wrapper.
        /// </summary>
        [DispId(1610809346)]
        TSDList unhiddenEdgeList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809346)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610809347)]
        TSDList unhiddenNodeList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809347)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both accessors carry [In] or no direction only on the setter value, so the flag is
        /// copied to the native side on set and read back on get.
        /// </summary>
        [DispId(1610809348)]
        bool fitInWindowAfterLayout
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610809348)]
            [param: In]
            set;
        }
    }
}
