/*
 * Lists the actions that an arrow key can be mapped to for Quick Keys: zooming, scrolling, paging,
 * moving the selection in plain and _10 variants, deleting, or nothing.
 */
namespace SoldeTro
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Describes the possible actions to the arrow keys for the Quick Keys.
	/// </summary>
	[Guid("0C8460BD-7A41-402C-9653-2CB1F3415271")]
	public enum TSQuickKeyAction
	{
		TS_ACTION_ZOOM_IN,
		TS_ACTION_ZOOM_OUT,
		TS_ACTION_SCROLL_UP,
		TS_ACTION_SCROLL_DOWN,
		TS_ACTION_SCROLL_LEFT,
		TS_ACTION_SCROLL_RIGHT,
		TS_ACTION_PAGE_UP,
		TS_ACTION_PAGE_DOWN,
		TS_ACTION_PAGE_LEFT,
		TS_ACTION_PAGE_RIGHT,
		TS_ACTION_MOVESELECTED_UP,
		TS_ACTION_MOVESELECTED_DOWN,
		TS_ACTION_MOVESELECTED_LEFT,
		TS_ACTION_MOVESELECTED_RIGHT,
		TS_ACTION_MOVESELECTED_UP_10,
		TS_ACTION_MOVESELECTED_DOWN_10,
		TS_ACTION_MOVESELECTED_LEFT_10,
		TS_ACTION_MOVESELECTED_RIGHT_10,
		TS_ACTION_DELETE,
		/// <summary>
		/// With implicit numbering, TS_ACTION_NONE is 19, the last of twenty values; adding new
		/// members only after it keeps the earlier values stable.
		/// </summary>
		TS_ACTION_NONE
	}
}
