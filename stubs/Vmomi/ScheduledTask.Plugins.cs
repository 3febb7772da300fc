// Stand-in for the outside client framework's scheduled-task managed object of the server API
// (Vmomi.Scheduler.ScheduledTask), as the plug-in manager names it: a scheduled task that a
// plug-in created is handed back to that plug-in by the plug-in manager. The task's members are
// in the scheduler's stand-in files.
namespace Vmomi.Scheduler
{
   public partial class ScheduledTask
   {
   }
}
