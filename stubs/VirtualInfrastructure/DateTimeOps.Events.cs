// Stand-in for the outside client framework's time helpers (VirtualInfrastructure.Utils.DateTimeOps),
// as the event export uses them: a time before the Unix epoch, which the server can't take, is
// moved up to it. Written from the callers; called members only.
using System;

namespace VirtualInfrastructure.Utils
{
   public static partial class DateTimeOps
   {
      private static readonly DateTime sUnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

      /// <summary>The time, or the Unix epoch when the time is earlier.</summary>
      public static DateTime EnforceUnixEpoch(DateTime time)
      {
         return time.ToUniversalTime() < sUnixEpoch ? sUnixEpoch : time;
      }
   }
}
