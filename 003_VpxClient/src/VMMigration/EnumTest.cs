/*
 * Four values; Source is 0, so it is the default.
 */
namespace VpxClient.VMMigration
{
	public enum EnumTest {Source, Compat, Disk, Pool }
}
