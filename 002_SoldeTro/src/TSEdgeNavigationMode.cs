/*
 * Enumerates four edge navigation modes as explicit integers 0 to 3, which cross COM as their
 * numeric values, so existing numbers must not change.
 */
using System.Runtime.InteropServices;

namespace SoldeTro
{
	/// <summary>
	/// Summary of TSEdgeNavigationMode
	/// </summary>
	[Guid("051899D8-4F26-427C-A439-AD2B5777ED5A")]
	public enum TSEdgeNavigationMode
	{
		TS_EDGE_NAVIGATION_MODE_NEAR = 0,
		TS_EDGE_NAVIGATION_MODE_FAR = 1,
		TS_EDGE_NAVIGATION_MODE_DIRECTIONAL = 2,
		TS_EDGE_NAVIGATION_MODE_COUNTER_DIRECTIONAL = 3,
	}
}
