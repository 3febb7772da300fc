// Stand-in for the outside client framework's alarm definitions cache of the inventory
// (VmomiSupport.AlarmData, InventoryTreeNode.AlarmsData and the nodes' AlarmDefsListeners): the
// definition of each alarm the client shows, read from the alarm, and the notice the nodes give
// when a definition changes. Written from the callers (the alarm lists); called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using Vmomi.Alarm;

namespace VmomiSupport
{
   public delegate void AlarmDefsChangeHandler(AlarmData alarmData);

   /// <summary>An alarm and its definition.</summary>
   public partial class AlarmData
   {
      internal AlarmData(Alarm alarm, AlarmInfo info)
      {
         Alarm = alarm;
         AlarmInfo = info;
      }

      public Alarm Alarm { get; private set; }
      public AlarmInfo AlarmInfo { get; private set; }
   }

   /// <summary>A look-up of alarm definitions by alarm, read as AlarmsData[alarm]; null for an unknown alarm.</summary>
   public partial class AlarmDataLookup
   {
      public AlarmData this[Alarm alarm]
      {
         get
         {
            AlarmInfo info = alarm == null ? null : alarm.GetInfo();
            return info == null ? null : new AlarmData(alarm, info);
         }
      }
   }

   public partial class InventoryTreeNode
   {
      private static readonly AlarmDataLookup sAlarmsData = new AlarmDataLookup();

      /// <summary>The definitions of the alarms, by alarm.</summary>
      public static AlarmDataLookup AlarmsData
      {
         get { return sAlarmsData; }
      }

      /// <summary>Told when the definition of an alarm changes.</summary>
      public event AlarmDefsChangeHandler AlarmDefsListeners;

      internal void RaiseAlarmDefsChange(AlarmData alarmData)
      {
         if (AlarmDefsListeners != null) AlarmDefsListeners(alarmData);
      }
   }

   public partial class InventoryData
   {
      /// <summary>Tells every node's listeners, on the UI thread, that an alarm's definition changed.</summary>
      internal void AlarmDefinitionChanged(Alarm alarm)
      {
         AlarmData data = InventoryTreeNode.AlarmsData[alarm];
         if (data == null)
         {
            return;
         }
         List<InventoryTreeNode> nodes;
         lock (mNodes) nodes = mNodes.Values.ToList();
         mService.Post(delegate
         {
            foreach (InventoryTreeNode node in nodes) node.RaiseAlarmDefsChange(data);
         });
      }
   }
}
