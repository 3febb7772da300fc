using System.Runtime.InteropServices;

namespace SoldeTro
{
	/// <summary>
	/// Summary of TSEdgeDirection
	/// </summary>
	[Guid("0776298D-0A32-422D-8ED1-5683B2BE7A36")]
	public enum TSEdgeDirection
	{
		/// <summary>
		/// Values are fixed integers passed across COM, so renumbering breaks the native side.
		/// </summary>
		TS_IN_EDGES = 0,
		TS_OUT_EDGES = 1,
		TS_IN_AND_OUT_EDGES = 2
	}
}
