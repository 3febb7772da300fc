/*
 * Declares the COM iterator that TSDList.newIterator returns. No member takes an index, so
 * movement, insertion, getObject and removeCurrentObject all act on position state held inside the
 * COM object. Calls made through one iterator therefore depend on the order of earlier calls.
 * Members are redeclared with new in vtable order, as in the other interop interfaces.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;


namespace SoldeTro
{
	/// <summary>
	/// isWithinList is the default member, so a late-bound call that names no member invokes that
	/// method.
	/// </summary>
	[
	ComImportAttribute(),
	GuidAttribute("E653EF55-4B2F-44AE-B7D8-FE2BB7BF06EA"),
	TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))),
	DefaultMemberAttribute("isWithinList"),
	
	]
	public interface TSDListIter : TSObject
	{
		[DispId(1610743808)]
		new int ID
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743808)]
			get;
		}
		
		
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809344)]
		new  void moveToStart();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809345)]
		new  void moveToEnd();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809346)]
		new  void next();
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809347)]
		new  void previous();
		
		/// <summary>
		/// insertBefore and insertAfter both default ifNotInList to true, and each takes only the
		/// object, not a position.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809348)]
		new  void insertBefore(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object, 
			[In] bool ifNotInList =  true);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809349)]
		new  void insertAfter(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object, 
			[In] bool ifNotInList =  true);
		
		/// <summary>
		/// DispId 0 is the standard value member, matching the interface's DefaultMemberAttribute.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
		new  bool isWithinList();
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809351)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSObject getObject();
		
		/// <summary>
		/// The result is a separate TSDListIter wrapper, so moving it does not move this iterator's
		/// managed reference.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809352)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new  TSDListIter clone();
		[DispId(1610809353)]
		new int locationInList
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809353)]
			get;
		}
		/// <summary>
		/// Takes a whole TSDList rather than one object. ifNotInList defaults to true, as in
		/// TSDList.moveList.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809354)]
		new  void moveListAfter(
			[In, MarshalAs(UnmanagedType.Interface)] TSDList moveList, 
			[In] bool ifNotInList =  true);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809355)]
		new  bool moveToObject(
			[In, MarshalAs(UnmanagedType.Interface)] TSObject @object);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809356)]
		new  void removeCurrentObject();
	}
}
