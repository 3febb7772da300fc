/*
 * Opens a help topic by its context number from the help file in the application's DLL directory,
 * parented to either the main application window or a given control.
 */
using VpxClientCommon.Util;

namespace VpxClient.Common.Util
{
    /// <summary>
	/// Displays help window.
	/// </summary>
	///
	public partial class Help
	{
        public static void OpenHelp(int ctx)
        {
            VmHelp.ShowHelp(Globals.DllPath, Constants.HELP_FILE_NAME, ctx, Globals.TheApp);
        }

        public static void OpenHelp(int ctx, System.Windows.Forms.Control parentWindow)
        {
            VmHelp.ShowHelp(Globals.DllPath, Constants.HELP_FILE_NAME, ctx, parentWindow);
        }

	}
}
