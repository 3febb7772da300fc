/*
 * Hardware removal choice; None is 0, so it is the default.
 */
namespace VpxClient.VMConfig
{
	public enum HardwareRemoveType { None, Remove, RemoveDelete };
}
