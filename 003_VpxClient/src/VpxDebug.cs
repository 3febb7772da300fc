/*
 * Sends assertions to the connected service's diagnostics object, or to Diagnostics.Unknown while
 * no service exists.
 */
using VirtualInfrastructure.Utils;

namespace VpxClient
{
	/// <summary>
	///	VpxClient specific progrgam debug utilities
	/// </summary>
	public class VpxDebug
	{
      private static Diagnostics VIDebug {
         get {
            // The null check lets Assert run before a service exists. Each call reads the property
            // again, so it switches over once one appears.
            if (Common.Globals.Vmomi.Service == null) {
               return Diagnostics.Unknown;
            }
            else {
               return Common.Globals.Vmomi.Service.VIDebug;
            }
         }
      }
      public static void Assert(bool condition) {
         VIDebug.Assert(condition);
      }
      public static void Assert(bool condition, string message) {
         VIDebug.Assert(condition, message);
      }
      public static void Assert(bool condition, string message, string detailMessage) {
         VIDebug.Assert(condition, message, detailMessage);
      }
   }
};
