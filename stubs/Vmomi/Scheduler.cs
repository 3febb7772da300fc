// Stand-in for the outside client framework's scheduler types of the server API (namespace
// Vmomi.Scheduler): scheduled tasks, their definition and state, when they run, and the manager
// that keeps them. The server stand-in holds the scheduled tasks (read from its data file) and
// runs their actions when asked. Written from the callers (the scheduled-task list, the
// scheduling wizards, the scheduled-task commands and menus); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Scheduler
{
   /// <summary>When a scheduled task runs. A scheduler of this base type names no time.</summary>
   public partial class TaskScheduler : DataObject
   {
      public DateTime? ActiveTime { get; set; }
      public DateTime? ExpireTime { get; set; }
   }

   /// <summary>Runs the task once, at RunAt.</summary>
   public partial class OnceTaskScheduler : TaskScheduler
   {
      public DateTime? RunAt { get; set; }
   }

   /// <summary>What a scheduled task does, when, and whom it tells.</summary>
   public partial class ScheduledTaskSpec : DataObject
   {
      public string Name { get; set; }
      public string Description { get; set; }
      public bool Enabled { get; set; }
      public TaskScheduler Scheduler { get; set; }
      public Vmomi.Action.Action Action { get; set; }
      public string Notification { get; set; }
   }

   /// <summary>A scheduled task as the server holds it: its spec, its entity and its runs.</summary>
   public partial class ScheduledTaskInfo : ScheduledTaskSpec
   {
      public ScheduledTask ScheduledTask { get; set; }
      public ManagedEntity Entity { get; set; }
      public DateTime LastModifiedTime { get; set; }
      public string LastModifiedUser { get; set; }
      public DateTimeOptional NextRunTime { get; set; }
      public DateTimeOptional PrevRunTime { get; set; }
      public TaskInfo.State State { get; set; }
      public Exception Error { get; set; }
      public object Result { get; set; }
      public Task ActiveTask { get; set; }
   }

   public partial class ScheduledTaskArray : DataArray<ScheduledTask>
   {
   }

   public partial class ScheduledTask : ManagedObject
   {
      public ScheduledTask(IManagedObjectHost host, string id) : base(host, "Scheduler.ScheduledTask", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public ScheduledTaskInfo GetInfo() { return (ScheduledTaskInfo)GetProperty("info"); }

      /// <summary>Replaces what the task does and when; the server checks the spec first.</summary>
      public void Reconfigure(ScheduledTaskSpec spec)
      {
         Server.ReconfigureScheduledTask(this, spec);
      }

      /// <summary>Removes the scheduled task.</summary>
      public void Remove()
      {
         Server.RemoveScheduledTask(this);
      }

      /// <summary>Runs the task's action now.</summary>
      public void Run()
      {
         Server.RunScheduledTask(this);
      }

      public void Run(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Scheduler.ScheduledTask", "Run"), delegate { Run(); return null; }, handler);
      }
   }

   public partial class ScheduledTaskManager : ManagedObject
   {
      public ScheduledTaskManager(IManagedObjectHost host, string id) : base(host, "Scheduler.ScheduledTaskManager", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public ScheduledTaskArray GetScheduledTask()
      {
         return (ScheduledTaskArray)GetProperty("scheduledTask") ?? new ScheduledTaskArray();
      }

      /// <summary>Schedules a new task on the entity; the server checks the spec first.</summary>
      public ScheduledTask Create(ManagedEntity entity, ScheduledTaskSpec spec)
      {
         return Server.CreateScheduledTask(entity, spec);
      }

      public void Create(ManagedEntity entity, ScheduledTaskSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Scheduler.ScheduledTaskManager", "Create"), delegate { return Create(entity, spec); }, handler);
      }
   }
}
