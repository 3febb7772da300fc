namespace VpxClient.Common.Localization
{
   /// <summary>
   /// Help topics named by the screen they explain, for dialogs that choose their topic by name.
   /// The numbers are the ones of HelpIDs.
   /// </summary>
   public static class AppHelp
   {
      /// <summary>The topics, named area_object_page.</summary>
      public enum HelpID
      {
         /// <summary>The host's security profile: its firewall and services (HelpIDs.IDH_HOST_SECURITY).</summary>
         HostConfig_Host_Security = 1077
      }
   }
}
