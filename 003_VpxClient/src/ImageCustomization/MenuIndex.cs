/*
 * Context menu item positions, where separators take their own index; for example, CMI_SEP1 is 3.
 */
namespace VpxClient.ImageCustomization
{
	public enum MenuIndex { CMI_COPY, CMI_EDIT, CMI_PROP, CMI_SEP1, CMI_EXPORT, CMI_SEP2, CMI_REMOVE, };
}
