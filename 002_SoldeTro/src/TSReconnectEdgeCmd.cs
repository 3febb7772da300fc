/*
 * Declares a COM command interface with two init methods for reconnecting an edge: one takes a
 * node and an optional connector, and the other takes a node plus a new port given by style and
 * number.
 */
namespace SoldeTro
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This command reconnects an existing edge to either a node or connector.
	/// </summary>
	[ComImport, Guid("DBB125A6-F70D-4A35-895C-563BCDF063F9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TSReconnectEdgeCmd : TSCommand
	{
		/// <summary>
		/// newConnector defaults to null and reconnectTarget to true; C# writes these defaults into
		/// each caller at compile time.
		/// </summary>
		[DispId(1610809344)]
		void init([In, MarshalAs(UnmanagedType.Interface)] TSEdge reconnectEdge, [In, MarshalAs(UnmanagedType.Interface)] TSNode newNode, [In, MarshalAs(UnmanagedType.Interface)] TSConnector newConnector = null, [In] bool reconnectTarget = true);

		[DispId(1610809345)]
		void initNewPort([In, MarshalAs(UnmanagedType.Interface)] TSEdge reconnectEdge, [In, MarshalAs(UnmanagedType.Interface)] TSNode newNode, [In] TSPortStyle newPortStyle, [In] int newPortNumber, [In] bool reconnectTarget = true);
	}
}
