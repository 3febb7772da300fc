using VirtualInfrastructure.Utils;

namespace VpxClientCommon
{
   /// <summary>
   /// Debug assertions of the shared client code. It knows no connection, so assertions go to
   /// Diagnostics.Unknown.
   /// </summary>
   public class VpxDebug
   {
      public static void Assert(bool condition)
      {
         Diagnostics.Unknown.Assert(condition);
      }

      public static void Assert(bool condition, string message)
      {
         Diagnostics.Unknown.Assert(condition, message);
      }

      public static void Assert(bool condition, string message, string detailMessage)
      {
         Diagnostics.Unknown.Assert(condition, message, detailMessage);
      }
   }
}
