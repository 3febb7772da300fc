// The server stand-in's scheduled tasks (part of StandInServer, see StandInServer.cs): the
// scheduled tasks of the data file and those the client makes, their checks, and their runs. A
// run calls the method its action names on its entity, as the client would, so it is recorded
// as a task (started by the schedule) and makes its change. An enabled task with a one-time
// schedule runs at its time, or at once when it names none.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Event;
using Vmomi.Scheduler;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The timers of the scheduled tasks that run at a time still to come.</summary>
      private readonly Dictionary<ScheduledTask, System.Threading.Timer> mScheduleTimers =
         new Dictionary<ScheduledTask, System.Threading.Timer>();

      #region Loading

      /// <summary>
      /// Scheduled tasks of the data file: the entity, name, description, whether it is on, the
      /// method it calls on the entity, when it runs next and when it ran last (minutes from and
      /// before the start of the stand-in).
      /// </summary>
      private void LoadScheduledTasks(XElement tasks)
      {
         Content.ScheduledTaskManager.SetProperty("scheduledTask", new ScheduledTaskArray());
         if (tasks == null)
         {
            return;
         }
         foreach (XElement t in tasks.Elements("scheduledTask"))
         {
            ManagedEntity entity = (ManagedEntity)FindEntity((string)t.Attribute("entity"));
            ScheduledTaskSpec spec = new ScheduledTaskSpec();
            spec.Name = (string)t.Attribute("name");
            spec.Description = (string)t.Attribute("description") ?? "";
            spec.Enabled = (bool?)t.Attribute("enabled") ?? true;
            spec.Notification = (string)t.Attribute("notification") ?? "";
            double? runIn = (double?)t.Attribute("runInMinutes");
            spec.Scheduler = runIn.HasValue ? new OnceTaskScheduler { RunAt = DateTime.Now.AddMinutes(runIn.Value) } : new TaskScheduler();
            spec.Action = new Vmomi.Action.MethodAction
            {
               Name = new MethodName(entity.TypeName, (string)t.Attribute("method")),
               Argument = new Vmomi.Action.MethodActionArgumentArray()
            };
            ScheduledTask st = AddScheduledTask((string)t.Attribute("id"), entity, spec);
            double? ranAgo = (double?)t.Attribute("lastRunMinutesAgo");
            if (ranAgo.HasValue)
            {
               ScheduledTaskInfo info = st.GetInfo();
               info.PrevRunTime = DateTime.Now.AddMinutes(-ranAgo.Value);
               info.State = TaskInfo.State.success;
            }
         }
      }

      #endregion

      #region Definitions

      /// <summary>A spec needs an entity, a name no other scheduled task has, and an action.</summary>
      private void CheckScheduledTaskSpec(ManagedEntity entity, ScheduledTaskSpec spec, ScheduledTask self)
      {
         if (entity == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The scheduled task needs an entity.");
         }
         if (spec == null || string.IsNullOrEmpty(spec.Name) || spec.Name.Trim().Length == 0)
         {
            throw new Vmomi.Fault.InvalidName("The scheduled task name must not be empty.");
         }
         if (spec.Action == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The scheduled task needs an action.");
         }
         if (Content.ScheduledTaskManager.GetScheduledTask().Any(st => st != self && st.GetInfo().Name == spec.Name.Trim()))
         {
            throw new Vmomi.Fault.DuplicateName(string.Format("A scheduled task named '{0}' already exists.", spec.Name));
         }
      }

      /// <summary>Copies, as values, the parts a scheduled task's spec has.</summary>
      private static void CopyScheduledTaskSpec(ScheduledTaskSpec from, ScheduledTaskSpec to)
      {
         foreach (PropertyInfo pi in typeof(ScheduledTaskSpec).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
         {
            if (pi.CanRead && pi.CanWrite)
            {
               pi.SetValue(to, DataObject.CopyValue(pi.GetValue(from, null)), null);
            }
         }
         to.Name = to.Name.Trim();
         to.Description = to.Description ?? "";
      }

      /// <summary>When an enabled task runs next: the time of a one-time schedule still to come.</summary>
      private static DateTimeOptional NextRunTime(ScheduledTaskSpec spec)
      {
         OnceTaskScheduler once = spec.Scheduler as OnceTaskScheduler;
         if (spec.Enabled && once != null && once.RunAt.HasValue && once.RunAt.Value > DateTime.Now)
         {
            return once.RunAt.Value;
         }
         return null;
      }

      private ScheduledTask AddScheduledTask(string id, ManagedEntity entity, ScheduledTaskSpec spec)
      {
         ScheduledTask st = Add(new ScheduledTask(mService, id ?? NewId("schedule")));
         ScheduledTaskInfo info = new ScheduledTaskInfo();
         CopyScheduledTaskSpec(spec, info);
         info.ScheduledTask = st;
         info.Entity = entity;
         info.LastModifiedTime = DateTime.Now;
         info.LastModifiedUser = CurrentUserName() ?? "";
         info.State = TaskInfo.State.queued;
         info.NextRunTime = NextRunTime(info);
         st.SetProperty("info", info);
         ScheduledTaskArray tasks = Fill(new ScheduledTaskArray(), Content.ScheduledTaskManager.GetScheduledTask());
         tasks.Append(st);
         Content.ScheduledTaskManager.SetProperty("scheduledTask", tasks);
         ArmSchedule(st);
         return st;
      }

      internal ScheduledTask CreateScheduledTask(ManagedEntity entity, ScheduledTaskSpec spec)
      {
         CheckScheduledTaskSpec(entity, spec, null);
         ScheduledTask st = AddScheduledTask(null, entity, spec);
         LogEvent(new ScheduledTaskCreatedEvent { ScheduledTask = ScheduledTaskArgument(st), Entity = EntityArgument(entity) }, entity, 0);
         if (RunsNow(st.GetInfo()))
         {
            RunScheduledTask(st);
         }
         return st;
      }

      internal void ReconfigureScheduledTask(ScheduledTask st, ScheduledTaskSpec spec)
      {
         ScheduledTaskInfo info = st.GetInfo();
         CheckScheduledTaskSpec(info.Entity, spec, st);
         ScheduledTaskInfo changed = (ScheduledTaskInfo)info.Clone();
         CopyScheduledTaskSpec(spec, changed);
         changed.LastModifiedTime = DateTime.Now;
         changed.LastModifiedUser = CurrentUserName() ?? "";
         changed.NextRunTime = NextRunTime(changed);
         st.SetProperty("info", changed);
         LogEvent(new ScheduledTaskReconfiguredEvent { ScheduledTask = ScheduledTaskArgument(st), Entity = EntityArgument(info.Entity) }, info.Entity, 0);
         ArmSchedule(st);
         if (RunsNow(changed))
         {
            RunScheduledTask(st);
         }
      }

      internal void RemoveScheduledTask(ScheduledTask st)
      {
         ScheduledTaskInfo info = st.GetInfo();
         if (info.State == TaskInfo.State.running)
         {
            throw new Vmomi.Fault.InvalidState("The scheduled task is running.");
         }
         ScheduledTaskArray tasks = Content.ScheduledTaskManager.GetScheduledTask();
         if (!tasks.Contains(st))
         {
            throw new Vmomi.Fault.ManagedObjectNotFound("The scheduled task has been removed.");
         }
         Content.ScheduledTaskManager.SetProperty("scheduledTask", Fill(new ScheduledTaskArray(), tasks.Where(t => t != st)));
         Disarm(st);
         lock (mObjects)
         {
            mObjects.Remove(st.Suid);
         }
         LogEvent(new ScheduledTaskRemovedEvent { ScheduledTask = ScheduledTaskArgument(st), Entity = EntityArgument(info.Entity) }, info.Entity, 0);
      }

      private static ScheduledTaskEventArgument ScheduledTaskArgument(ScheduledTask st)
      {
         return new ScheduledTaskEventArgument { ScheduledTask = st, Name = st.GetInfo().Name };
      }

      #endregion

      #region Times

      /// <summary>An enabled task with a one-time schedule that names no time runs when it is made.</summary>
      private static bool RunsNow(ScheduledTaskSpec spec)
      {
         OnceTaskScheduler once = spec.Scheduler as OnceTaskScheduler;
         return spec.Enabled && once != null && !once.RunAt.HasValue;
      }

      /// <summary>Sets a timer for the task's next run, if it has one.</summary>
      private void ArmSchedule(ScheduledTask st)
      {
         Disarm(st);
         DateTimeOptional next = st.GetInfo().NextRunTime;
         if (next == null)
         {
            return;
         }
         TimeSpan due = next.Value - DateTime.Now;
         if (due.TotalMilliseconds > int.MaxValue)
         {
            return;
         }
         System.Threading.Timer timer = new System.Threading.Timer(delegate { RunDue(st); }, null,
            due < TimeSpan.Zero ? TimeSpan.Zero : due, System.Threading.Timeout.InfiniteTimeSpan);
         lock (mScheduleTimers)
         {
            mScheduleTimers[st] = timer;
         }
      }

      private void Disarm(ScheduledTask st)
      {
         lock (mScheduleTimers)
         {
            System.Threading.Timer timer;
            if (mScheduleTimers.TryGetValue(st, out timer))
            {
               timer.Dispose();
               mScheduleTimers.Remove(st);
            }
         }
      }

      /// <summary>A task came due: it runs unless it was removed; a failure is the run's outcome.</summary>
      private void RunDue(ScheduledTask st)
      {
         Disarm(st);
         if (!Content.ScheduledTaskManager.GetScheduledTask().Contains(st))
         {
            return;
         }
         try
         {
            RunScheduledTask(st);
         }
         catch (Exception ex)
         {
            VirtualInfrastructure.Utils.Log.Trace(ex);
         }
      }

      #endregion

      #region Runs

      /// <summary>
      /// Runs a scheduled task's action now: the task it starts is recorded as started by the
      /// schedule; its outcome and the time become the scheduled task's last run.
      /// </summary>
      internal void RunScheduledTask(ScheduledTask st)
      {
         ScheduledTaskInfo info = st.GetInfo();
         if (info.State == TaskInfo.State.running)
         {
            throw new Vmomi.Fault.InvalidState("The scheduled task is already running.");
         }
         LogEvent(new ScheduledTaskStartedEvent { ScheduledTask = ScheduledTaskArgument(st), Entity = EntityArgument(info.Entity) }, info.Entity, 0);
         ScheduledTaskInfo running = (ScheduledTaskInfo)info.Clone();
         running.State = TaskInfo.State.running;
         st.SetProperty("info", running);

         ScheduledTaskInfo done = (ScheduledTaskInfo)running.Clone();
         try
         {
            Task task = RunFor(new TaskReasonSchedule { Name = info.Name, ScheduledTask = st },
                               delegate { InvokeAction(info.Entity, info.Action); });
            TaskInfo result = task == null ? null : task.GetInfo();
            done.State = result == null ? TaskInfo.State.success : result.State_;
            done.Error = result == null ? null : result.Error;
            done.Result = result == null ? null : result.Result;
         }
         catch (Exception ex)
         {
            done.State = TaskInfo.State.error;
            done.Error = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
         }
         done.PrevRunTime = DateTime.Now;
         done.NextRunTime = NextRunTime(done);
         st.SetProperty("info", done);
      }

      /// <summary>
      /// Calls the method an action names on the entity, with the action's arguments; optional
      /// arguments it leaves out and the method's call handler, where it takes one, are unset.
      /// Other actions can't be run here.
      /// </summary>
      private static void InvokeAction(ManagedEntity entity, Vmomi.Action.Action action)
      {
         Vmomi.Action.MethodAction call = action as Vmomi.Action.MethodAction;
         if (call == null || call.Name == null)
         {
            throw new Vmomi.Fault.NotSupported("The server cannot run this kind of action.");
         }
         object[] args = (call.Argument ?? new Vmomi.Action.MethodActionArgumentArray()).Select(a => a.Value).ToArray();
         foreach (MethodInfo mi in entity.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == call.Name.Name))
         {
            ParameterInfo[] ps = mi.GetParameters();
            bool withHandler = ps.Length > 0 && ps[ps.Length - 1].ParameterType == typeof(MethodInvocationReturnHandler);
            int count = withHandler ? ps.Length - 1 : ps.Length;
            if (count < args.Length)
            {
               continue;
            }
            // Arguments the action leaves out are optional ones, and unset (null).
            object[] values = new object[ps.Length];
            Array.Copy(args, values, args.Length);
            mi.Invoke(entity, values);
            return;
         }
         throw new Vmomi.Fault.NotSupported(string.Format("The server cannot run {0} on {1}.", call.Name, entity.GetName()));
      }

      #endregion
   }
}
