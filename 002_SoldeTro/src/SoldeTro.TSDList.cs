/*
 * Exposes a COM list of TSObject items to .NET and supports C# enumeration over it. GetEnumerator
 * is bound to DispId -4, the standard new-enum member. EnumeratorToEnumVariantMarshaler turns the
 * IEnumVARIANT it returns into an IEnumerator, so foreach works on a TSDList. Members are
 * redeclared with new and kept in vtable order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;


namespace SoldeTro
{
	/// <summary>
	/// DefaultMemberAttribute makes length the member late-bound callers reach when they name none.
	/// Here, unlike TSDGraphMgr, FHidden is not set.
	/// </summary>
	[
	ComImportAttribute(),
	GuidAttribute("27372D0F-DAAA-45A6-84B8-D948ADDE1B23"),
	TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))),
	DefaultMemberAttribute("length"),
	
	]
	public interface TSDList : TSObject, System.Collections.IEnumerable
	{
		[DispId(1610743808)]
		new int ID
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743808)]
			get;
		}
		
		
		/// <summary>
		/// FRestricted hides GetEnumerator from scripting clients by name, and they enumerate
		/// through DispId -4 instead.
		/// </summary>
		[
		MethodImplAttribute(
			MethodImplOptions.InternalCall, 
			MethodCodeType=MethodCodeType.Runtime), 
		DispId(-4), 
		TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags)(
				(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)
				)
		), 
		
		]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new  System.Collections.IEnumerator GetEnumerator();
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809345)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSDListIter newIterator();
		
		/// <summary>
		/// prepend, append and moveList all default ifNotInList to true. The default is compiled
		/// into each caller.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809346)]
		new  void prepend(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object, 
			[In] bool ifNotInList =  true);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809347)]
		new  void append(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object, 
			[In] bool ifNotInList =  true);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809348)]
		new  void clear();
		
		/// <summary>
		/// The returned pointer is wrapped as a TSDList like any other interface result.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809349)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSDList clone();
		/// <summary>
		/// DispId 0 is the standard value member and matches DefaultMemberAttribute("length") on
		/// the interface.
		/// </summary>
		[DispId(0)]
		new int length
		{
			
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
			get;
		}
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809351)]
		new  void moveList(
			[In, MarshalAs(UnmanagedType.Interface)] TSDList moveList, 
			[In] bool ifNotInList =  true);
		
		/// <summary>
		/// remove and search each return a bool retval. A failing HRESULT is thrown as a
		/// COMException rather than returned as false.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809352)]
		new  bool remove(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809353)]
		new  bool search(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object);
	}
}
