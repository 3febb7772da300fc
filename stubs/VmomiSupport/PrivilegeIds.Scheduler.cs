// Stand-in for the outside client framework's privilege ids (VmomiSupport.PrivilegeIds): the
// privilege a user needs to schedule a task on an entity, which the scheduling wizards check.
// Written from the callers.

namespace VmomiSupport
{
   public static partial class PrivilegeIds
   {
      public static partial class ScheduledTask
      {
         public static readonly PrivilegeId Create = new PrivilegeId("ScheduledTask.Create");
      }
   }
}
