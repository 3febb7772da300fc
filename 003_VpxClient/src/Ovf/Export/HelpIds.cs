namespace VpxClient.Ovf.Export
{
   /// <summary>
   /// Help context ids of the OVF export screens.
   /// </summary>
   public class HelpIds
   {
      public const int ExportVm = 1190;
   }
}
