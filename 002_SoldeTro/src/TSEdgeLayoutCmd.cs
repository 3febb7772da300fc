/*
 * Declares a COM-imported dual interface for a command object that extends TSCommand with an init
 * call taking a graph, an edge list and an edge routing style.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SoldeTro
{
	/// <summary>
	/// Summary of TSEdgeLayoutCmd
	/// </summary>
	[ComImport]
	[Guid("9C36EBF0-65FE-4eac-9DA8-493C6167C89D")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TSEdgeLayoutCmd : TSCommand
	{
		[DispId(1610809344)]
		void init([In, MarshalAs(UnmanagedType.Interface)] TSGraph graph, [In, MarshalAs(UnmanagedType.Interface)] TSDList edgeList, [In] TSEdgeRoutingStyle edgeRoutingStyle);
	}
}
