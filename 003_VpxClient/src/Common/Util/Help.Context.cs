namespace VpxClient.Common.Util
{
   public partial class Help
   {
      /// <summary>Help topics opened by the startup dialogs.</summary>
      public class HelpContext
      {
         /// <summary>Working in a session: the topic the reconnect dialog opens.</summary>
         public const int UsingSession = 1001;
      }
   }
}
