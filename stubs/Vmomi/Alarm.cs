// Stand-in for the outside client framework's alarm types of the server API (namespace
// Vmomi.Alarm). Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Alarm
{
   public partial class Alarm : ManagedObject
   {
      public Alarm(IManagedObjectHost host, string id) : base(host, "Alarm", id) { }
   }

   public partial class AlarmState : DataObject
   {
      public string Key { get; set; }
      public ManagedEntity Entity { get; set; }
      public Alarm Alarm { get; set; }
      public ManagedEntity.Status OverallStatus { get; set; }
      public DateTime Time { get; set; }
   }

   public partial class AlarmStateArray : DataArray<AlarmState>
   {
   }
}
