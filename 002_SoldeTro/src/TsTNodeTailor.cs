/*
 * Declares a COM dual interface over a native node object: ID and layoutStyle are read-only,
 * desiredRootNode can be read and set, and isRootNode returns a bool, with every call forwarded
 * through COM interop.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SoldeTro
{
	[ComImport(), Guid("70C22000-5327-4BA1-A8D1-C1184B9FF162"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TSTNodeTailor: TSNodeTailor
	{
		[DispId(1610743808)]
		int ID { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(1610809344)]
		TSLayoutStyle layoutStyle { [DispId(1610809344), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(1610874880)]
		bool desiredRootNode { [DispId(1610874880), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610874880), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// isRootNode is a method, not a property, so it takes one DispId.
		/// </summary>
		[DispId(1610874882), MethodImpl(MethodImplOptions.InternalCall)]
		bool isRootNode();
	}
}
