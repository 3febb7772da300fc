/*
 * Localized status messages for login progress. Each is looked up from resources once, when the
 * class is first used. LoginMain reports them as the progress text that LoginWorker passes on.
 */
using System.Text;
using VpxClient.Common.Localization;

namespace VpxClient.Startup
{
   public static class StartupStrings
   {
      public static readonly string STATUS_CONNECTING = Resource.GetString("VpxMain.Main.Connecting");
      public static readonly string STATUS_LOADING_INV = Resource.GetString("VpxMain.Main.LoadingInventory");
      public static readonly string STATUS_RETRIEVE_METADATA = Resource.GetString("VpxMain.Main.RetrievingMetedata");
      public static readonly string STATUS_LOADING_MAIN_FORM = Resource.GetString("VpxMain.Main.LoadingMainFrm");
   }
}
