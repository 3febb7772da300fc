// Stand-in for the outside client framework's task types of the server API (namespace Vmomi): the
// rest of a task's info (progress, reason, event chain), the reasons a task runs for, the task
// filter and the history collectors that page through the tasks the server recorded. Written
// from the callers (the task lists, the task details and the scheduler); called members only.
using System;
using System.Collections.Generic;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class TaskInfo
   {
      public partial class StateArray : DataArray<State>
      {
      }

      /// <summary>The percent done while running; null when the task does not tell.</summary>
      public int? Progress { get; set; }
      public bool Cancelable { get; set; }
      public bool Cancelled { get; set; }
      public TaskReason Reason { get; set; }

      /// <summary>The chain of the events logged for this task.</summary>
      public int EventChainId { get; set; }
   }

   public partial class TaskInfoArray : DataArray<TaskInfo>
   {
   }

   public partial class Task
   {
      /// <summary>
      /// Asks the server to cancel the task. The stand-in's tasks run to their end in the call
      /// that starts them, so there is never a running task left to cancel.
      /// </summary>
      public void Cancel()
      {
         TaskInfo info = GetInfo();
         if (info == null || !info.Cancelable || info.State_ == TaskInfo.State.success || info.State_ == TaskInfo.State.error)
         {
            throw new Fault.InvalidState("The task cannot be cancelled in its current state.");
         }
      }
   }

   /// <summary>Why a task runs: a user asked, an alarm fired, or a schedule came due.</summary>
   public partial class TaskReason : DataObject
   {
   }

   public partial class TaskReasonUser : TaskReason
   {
      public string UserName { get; set; }
   }

   public partial class TaskReasonAlarm : TaskReason
   {
      public string AlarmName { get; set; }
      public Alarm.Alarm Alarm { get; set; }
      public string EntityName { get; set; }
      public ManagedEntity Entity { get; set; }
   }

   public partial class TaskReasonSchedule : TaskReason
   {
      public string Name { get; set; }
      public Scheduler.ScheduledTask ScheduledTask { get; set; }
   }

   public partial class TaskReasonSystem : TaskReason
   {
   }

   /// <summary>Which tasks a task history collector holds.</summary>
   public partial class TaskFilterSpec : DataObject
   {
      /// <summary>The entity itself, its direct children, or everything below it.</summary>
      public enum RecursionOption { self, children, all }

      public partial class ByEntity : DataObject
      {
         public ManagedEntity Entity { get; set; }
         public RecursionOption Recursion { get; set; }
      }

      public ByEntity Entity { get; set; }
      public TaskInfo.StateArray State { get; set; }
   }

   /// <summary>
   /// A collector of recorded history on the server: the latest page (a property that follows
   /// the history) and a cursor that pages through everything it holds, oldest first.
   /// </summary>
   public partial class HistoryCollector : ManagedObject
   {
      public HistoryCollector(IManagedObjectHost host, string typeName, string id) : base(host, typeName, id) { }

      internal VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>The number of newest items the latest page holds.</summary>
      public void SetLatestPageSize(int maxCount)
      {
         Server.SetLatestPageSize(this, maxCount);
      }

      /// <summary>Moves the cursor before the oldest item.</summary>
      public void RewindCollector()
      {
         Server.RewindCollector(this);
      }

      /// <summary>Moves the cursor to the start of the latest page.</summary>
      public void ResetCollector()
      {
         Server.ResetCollector(this);
      }

      /// <summary>Removes the collector from the server.</summary>
      public void Remove()
      {
         Server.RemoveCollector(this);
      }

      public void Remove(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HistoryCollector", "DestroyCollector"), delegate { Remove(); return null; }, handler);
      }
   }

   public partial class TaskHistoryCollector : HistoryCollector
   {
      public TaskHistoryCollector(IManagedObjectHost host, string id) : base(host, "TaskHistoryCollector", id) { }

      public TaskInfoArray GetLatestPage() { return (TaskInfoArray)GetProperty("latestPage") ?? new TaskInfoArray(); }

      /// <summary>The next tasks after the cursor, oldest first; empty at the end.</summary>
      public TaskInfoArray ReadNext(int maxCount)
      {
         return VmomiSupport.StandInServer.Fill(new TaskInfoArray(), Server.ReadCollector<TaskInfo>(this, maxCount, true));
      }

      /// <summary>The tasks before the cursor, newest last; empty at the start.</summary>
      public TaskInfoArray ReadPrev(int maxCount)
      {
         return VmomiSupport.StandInServer.Fill(new TaskInfoArray(), Server.ReadCollector<TaskInfo>(this, maxCount, false));
      }
   }

   public partial class TaskManager
   {
      /// <summary>A collector of the recorded tasks the filter selects.</summary>
      public TaskHistoryCollector CreateCollector(TaskFilterSpec filter)
      {
         return ((VmomiSupport.BaseService)Host).Server.CreateTaskCollector(filter);
      }

      public void CreateCollector(TaskFilterSpec filter, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("TaskManager", "CreateCollectorForTasks"), delegate { return CreateCollector(filter); }, handler);
      }
   }
}

namespace Vmomi.Fault
{
   public partial class InvalidState : MethodFault
   {
      public InvalidState(string message) : base(message) { }
   }
}
