/*
 * Guest OS kinds; none is first, so default(GuestOSType) is none.
 */
namespace VpxClient.ImageCustomization
{
	public enum GuestOSType
	{
		none, UnsupportedWindows, Windows, Linux 
	};
}
