namespace VpxClient.Common.Util
{
   public partial class Help
   {
      /// <summary>
      /// Help topics named for what they explain, for the links that open a topic directly.
      /// The numbers are the ones of HelpIDs.
      /// </summary>
      public static class Tag
      {
         /// <summary>The advanced settings of the virtual switches and their service console (HelpIDs.IDH_HOST_NETWORKING_SCWARNING).</summary>
         public const int AdvancedVirtualSwitchingConfiguration = 1059;
      }
   }
}
