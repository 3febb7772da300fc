/*
 * Read-only lookup contract mapping an alarm to its alarm info.
 */
namespace VpxClient.Common
{
   public interface Alarm2AlarmInfoIMap
   {
      bool Contains(Vmomi.Alarm.Alarm key);
      Vmomi.Alarm.AlarmInfo this[Vmomi.Alarm.Alarm key] { get; }
   }
}
