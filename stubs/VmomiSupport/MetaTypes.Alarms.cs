// Stand-in for the outside client framework's type metadata (VmomiSupport.MetaTypes), beside
// MetaTypes.cs: the property path of the alarm states an entity's triggered alarms are listed
// from. Written from the callers (the triggered-alarm list); named members only.

namespace VmomiSupport
{
   public static partial class MetaTypes
   {
      public static partial class Vmomi
      {
         public static partial class ManagedEntity
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath TriggeredAlarmState = new VirtualInfrastructure.PropertyPath("ManagedEntity", "triggeredAlarmState");
            }
         }
      }
   }
}
