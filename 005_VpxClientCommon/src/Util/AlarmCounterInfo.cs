/*
 * Tallies alarm states by overall status, adding each red one to one counter and each yellow one
 * to the other; other statuses are ignored.
 */
namespace VpxClientCommon.Util
{
   using System;
   using Vmomi;

   public class AlarmCounterInfo
   {
      [CLSCompliant(false)]
      public static void GetNumAlarmsOfType(Vmomi.Alarm.AlarmStateArray alarmStateArr
                                                    , ref int numRed
                                                    , ref int numYellow)
      {
         // The counters are only incremented, never reset, so callers start them at zero or
         // accumulate across several arrays.
         foreach(Vmomi.Alarm.AlarmState alarm in alarmStateArr)
         {
            if (alarm.OverallStatus == ManagedEntity.Status.Red)
               numRed++;
            else if (alarm.OverallStatus == ManagedEntity.Status.Yellow)
               numYellow++;
         }
      }
   }
}
