namespace VpxClient.ImageCustomization
{
	// These are the indexes that need to remain hard-coded because they are global for the view context menu.
	// The rest are relative to their sub-menu and thus appear right- rather than left-most.
	public enum DefaultMenuIndex { CMI_NEW, CMI_SEP1, CMI_IMPORT, CMI_SEP2, CMI_REFRESH, }
}
