/*
 * Declares a COM dual interface that exposes eight read-write double bounds: a page minimum and
 * maximum and a range minimum and maximum for each of the x and y axes, each forwarded to the
 * native object.
 */
namespace SoldeTro
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents a model that has a pre-defined \em range of values
	/// through the x and y axes.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("0668D9B8-DDF9-41B3-BE81-09E88F977652")]
	public interface TSRangeModel
	{
		/// <summary>
		/// This declaration enforces no relation between a minimum and its maximum, or between the
		/// page bounds and the range bounds; each setter passes its value through unchanged.
		/// </summary>
		[DispId(1610743808)]
		double xPageMax
		{
			[DispId(1610743808)]
			get;
			[DispId(1610743808)]
			[param: In] set;
		}

		[DispId(1610743810)]
		double xPageMin
		{
			[DispId(1610743810)]
			get;
			[DispId(1610743810)]
			[param: In] set;
		}

		[DispId(1610743812)]
		double xRangeMax
		{
			[DispId(1610743812)]
			get;
			[DispId(1610743812)]
			[param: In] set;
		}

		[DispId(1610743814)]
		double xRangeMin
		{
			[DispId(1610743814)]
			get;
			[DispId(1610743814)]
			[param: In] set;
		}

		[DispId(1610743816)]
		double yPageMax
		{
			[DispId(1610743816)]
			get;
			[DispId(1610743816)]
			[param: In] set;
		}

		[DispId(1610743818)]
		double yPageMin
		{
			[DispId(1610743818)]
			get;
			[DispId(1610743818)]
			[param: In] set;
		}

		[DispId(1610743820)]
		double yRangeMax
		{
			[DispId(1610743820)]
			get;
			[DispId(1610743820)]
			[param: In] set;
		}

		[DispId(1610743822)]
		double yRangeMin
		{
			[DispId(1610743822)]
			get;
			[DispId(1610743822)]
			[param: In] set;
		}
	}
}
