using System;
using EvteTo.CustomControls;

namespace VpxClient
{
   /// <summary>
   /// Holds the details of one entry in an alarm list: the tag is the entry's alarm state, and
   /// AlarmInfo the definition of its alarm, set once the definition is known.
   /// </summary>
   public class AlarmItemInfo : ItemInfo
   {
      public AlarmItemInfo()
      {
      }

      public Vmomi.Alarm.AlarmInfo AlarmInfo
      {
         get {return m_alarmInfo;}
         set {m_alarmInfo = value;}
      }

      private Vmomi.Alarm.AlarmInfo m_alarmInfo;
   }
}
