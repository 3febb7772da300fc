namespace VpxClient.CommonUtils.Util
{
   /// <summary>
   /// Help topics opened by the dialogs that name them.
   /// </summary>
   public class HelpIndex
   {
      private HelpIndex() { }

      /// <summary>Exporting diagnostic data: the topic the download window of the export opens.</summary>
      public const int ExportSystemLogs = 1164;
   }
}
