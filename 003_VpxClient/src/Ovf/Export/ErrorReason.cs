/*
 * Two export error reasons; NotSupported is 0, so it is the default.
 */
namespace VpxClient.Ovf.Export
{
	public enum ErrorReason { NotSupported, InvalidBacking };
}
