/*
 * Declares the COM dual interface through which managed code reads and writes a native object's
 * print settings and starts printing, plus the enum that chooses how a graph is scaled for
 * printing. Managed code holds no state here: each property get or set and each method call is
 * forwarded to the native object by its DispId or vtable slot. Because early-bound calls use
 * vtable slots, the declaration order of members must match the native interface.
 */
namespace SoldeTro
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// TSPrintHelper is an object that helps with printing.
	/// 
	/// The object encapsulates the page settings,
	/// caption information for a document, and
	/// other printer settings.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("21B1B731-4643-439A-9C01-2EE1700D3EC3")]
	public interface TSPrintHelper : TSObject
	{
		/// <summary>
		/// Only a getter is declared, so assigning ID from managed code does not compile.
		/// </summary>
		[DispId(1610743808)]
		int ID
		{
			[DispId(1610743808)]
			get;
		}

		/// <summary>
		/// Getter and setter carry the same DispId because IDispatch tells a read from a write by
		/// its invoke flags, not by its id; the ids of read-write properties step by two.
		/// </summary>
		[DispId(1610809344)]
		double borderCaptionSpacing
		{
			[DispId(1610809344)]
			get;
			[DispId(1610809344)]
			[param: In] set;
		}

		/// <summary>
		/// Colors are passed as plain ints, so how the color channels are packed is decided on the
		/// native side.
		/// </summary>
		[DispId(1610809346)]
		int borderColor
		{
			[DispId(1610809346)]
			get;
			[DispId(1610809346)]
			[param: In] set;
		}

		[DispId(1610809348)]
		double borderPageNumberSpacing
		{
			[DispId(1610809348)]
			get;
			[DispId(1610809348)]
			[param: In] set;
		}

		[DispId(1610809350)]
		double borderWidth
		{
			[DispId(1610809350)]
			get;
			[DispId(1610809350)]
			[param: In] set;
		}

		/// <summary>
		/// The string crosses as a COM BSTR, which the marshaller allocates and frees on each call.
		/// </summary>
		[DispId(1610809352)]
		System.String caption
		{
			[DispId(1610809352)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809352)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610809354)]
		int captionColor
		{
			[DispId(1610809354)]
			get;
			[DispId(1610809354)]
			[param: In] set;
		}

		/// <summary>
		/// Fonts are exchanged as stdole.StdFont COM interfaces, so callers need the stdole interop
		/// assembly to compile.
		/// </summary>
		[DispId(1610809356)]
		stdole.StdFont captionFont
		{
			[DispId(1610809356)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610809356)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(1610809358)]
		TSPrintCaptionPosition captionPosition
		{
			[DispId(1610809358)]
			get;
			[DispId(1610809358)]
			[param: In] set;
		}

		[DispId(1610809360)]
		int cropMarkColor
		{
			[DispId(1610809360)]
			get;
			[DispId(1610809360)]
			[param: In] set;
		}

		[DispId(1610809362)]
		double cropMarkLength
		{
			[DispId(1610809362)]
			get;
			[DispId(1610809362)]
			[param: In] set;
		}

		[DispId(1610809364)]
		double cropMarkWidth
		{
			[DispId(1610809364)]
			get;
			[DispId(1610809364)]
			[param: In] set;
		}

		[DispId(1610809366)]
		int numberOfPageColumns
		{
			[DispId(1610809366)]
			get;
			[DispId(1610809366)]
			[param: In] set;
		}

		[DispId(1610809368)]
		int numberOfPageRows
		{
			[DispId(1610809368)]
			get;
			[DispId(1610809368)]
			[param: In] set;
		}

		/// <summary>
		/// The four margins go in left, top, right, bottom order, and getMargins uses the same
		/// order.
		/// </summary>
		[DispId(1610809370)]
		void setMargins([In] int leftMargin, [In] int topMargin, [In] int rightMargin, [In] int bottomMargin);

		/// <summary>
		/// Each argument is a ref int marshalled in and out, so the caller must pass assigned
		/// variables and reads the margins from them after the call.
		/// </summary>
		[DispId(1610809371)]
		void getMargins([In, Out] ref int leftMargin, [In, Out] ref int topMargin, [In, Out] ref int rightMargin, [In, Out] ref int bottomMargin);

		[DispId(1610809372)]
		int pageNumberColor
		{
			[DispId(1610809372)]
			get;
			[DispId(1610809372)]
			[param: In] set;
		}

		/// <summary>
		/// With no MarshalAs, these bool properties use the COM interop default of VARIANT_BOOL.
		/// </summary>
		[DispId(1610809374)]
		bool printBackground
		{
			[DispId(1610809374)]
			get;
			[DispId(1610809374)]
			[param: In] set;
		}

		[DispId(1610809376)]
		bool printGrid
		{
			[DispId(1610809376)]
			get;
			[DispId(1610809376)]
			[param: In] set;
		}

		[DispId(1610809378)]
		bool printBorder
		{
			[DispId(1610809378)]
			get;
			[DispId(1610809378)]
			[param: In] set;
		}

		[DispId(1610809380)]
		bool printCaption
		{
			[DispId(1610809380)]
			get;
			[DispId(1610809380)]
			[param: In] set;
		}

		[DispId(1610809382)]
		bool printCropMarks
		{
			[DispId(1610809382)]
			get;
			[DispId(1610809382)]
			[param: In] set;
		}

		[DispId(1610809384)]
		bool printCurrentWindow
		{
			[DispId(1610809384)]
			get;
			[DispId(1610809384)]
			[param: In] set;
		}

		[DispId(1610809386)]
		bool printPageNumbers
		{
			[DispId(1610809386)]
			get;
			[DispId(1610809386)]
			[param: In] set;
		}

		[DispId(1610809388)]
		TSPrintScaleBy scaleBy
		{
			[DispId(1610809388)]
			get;
			[DispId(1610809388)]
			[param: In] set;
		}

		/// <summary>
		/// Methods take one DispId each, unlike the property pairs; printGraphBounds takes no
		/// region, while printLogicalRect takes a TSRect passed as a COM interface pointer.
		/// </summary>
		[DispId(1610809390)]
		void printGraphBounds();

		[DispId(1610809391)]
		void printLogicalRect([In, MarshalAs(UnmanagedType.Interface)] TSRect logicalPrintRect);

		[DispId(1610809392)]
		stdole.StdFont pageNumberFont
		{
			[DispId(1610809392)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1610809392)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(1610809394)]
		bool printSelected
		{
			[DispId(1610809394)]
			get;
			[DispId(1610809394)]
			[param: In] set;
		}

		[DispId(1610809396)]
		bool printPorts
		{
			[DispId(1610809396)]
			get;
			[DispId(1610809396)]
			[param: In] set;
		}

		[DispId(1610809398)]
		bool printConnectors
		{
			[DispId(1610809398)]
			get;
			[DispId(1610809398)]
			[param: In] set;
		}
	}


	/// <summary>
	/// Declares the ways for scaling graphs for printing.
	/// 
	/// @see TSPrintHelper
	/// </summary>
	[Guid("51E7CFE4-34A4-4925-9CF3-716184723C25")]
	public enum TSPrintScaleBy
	{
		/// <summary>
		/// The members have the implicit values 0, 1 and 2, and these numbers cross the COM
		/// boundary, so reordering or inserting members changes which mode the native side
		/// receives.
		/// </summary>
		TS_SCALE_BY_PAGES,
		TS_SCALE_BY_ACTUALSIZE,
		TS_SCALE_BY_CURRENTZOOM
	}
}
