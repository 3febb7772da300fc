/*
 * Drives the client's task, event, alarm and scheduled-task views against a logged-in service.
 * Each test calls Connect to log in and initialize Globals.Vmomi, runs a server operation or fills
 * a list control, and then checks what the list or the server reports. Because Connect clears the
 * synchronization context, calls such as PowerOn and the lists' updates finish on the test thread,
 * so assertions follow directly without waiting. Every test resets Globals.Vmomi in a finally
 * block, so the next test in the shared collection starts with fresh globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Xunit;

namespace VpxClient.Tests
{
   // Tests that make controls run one after the other: the toolkit under Mono is not safe to
   // start from several threads at once.
   [Collection("Controls")]
   public class TasksEventsAlarmsTests
   {
      /// <summary>
      /// Logs in to the stand-in and sets up the client's globals the way the login does, so the
      /// lists find their labels, descriptions and inventory nodes.
      /// </summary>
      private static VcService Connect()
      {
         // Without a synchronization context the service calls back at once.
         SynchronizationContext.SetSynchronizationContext(null);
         // Reset first so that no service left over from a previous test is reused.
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Exception failure = null;
         // Initialize reports its outcome through the callback; any exception it passes fails the
         // test at the next line.
         Globals.Vmomi.Initialize(service, delegate(Exception e) { failure = e; });
         Assert.Null(failure);
         return service;
      }

      [Fact]
      public void PowerOnShowsAsCompletedTaskInTheTaskList()
      {
         VcService service = Connect();
         try
         {
            Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            // The power-on happens before the list exists, so the list must load tasks that
            // already ran, not only ones it sees arrive.
            vm.PowerOn(null, null);

            using (StatusTaskList list = new StatusTaskList())
            {
               // TaskType.Any with the machine as the managed object lists that machine's tasks;
               // the loop keeps the last PowerOn row it finds.
               list.CollectionType = TaskType.Any;
               list.VIService = service;
               list.SetManagedObject(vm);

               Vmomi.TaskInfo powerOn = null;
               foreach (ListViewItem item in list.Items)
               {
                  // Each row's Tag holds a TaskItemInfo whose TaskInfo is the server's record of
                  // the task.
                  Vmomi.TaskInfo ti = ((TaskItemInfo)item.Tag).TaskInfo;
                  if (ti.DescriptionId == "VirtualMachine.PowerOn")
                  {
                     powerOn = ti;
                  }
               }
               Assert.NotNull(powerOn);
               Assert.Equal(Vmomi.TaskInfo.State.success, powerOn.State_);
               Assert.Same(vm, powerOn.Entity);
               Assert.NotNull(powerOn.CompleteTime);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void RecentTasksPaneShowsATaskStartedFromTheInventory()
      {
         VcService service = Connect();
         try
         {
            Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            using (StatusTaskList list = new StatusTaskList())
            {
               // Recent mode with the TaskManager as its object is the recent tasks pane; counting
               // rows first makes the new task show up as exactly one added row.
               list.CollectionType = TaskType.Recent;
               list.VIService = service;
               list.SetManagedObject(Globals.Vmomi.ServiceContent.TaskManager);
               int before = list.Items.Count;

               vm.PowerOn(null, null);

               Assert.Equal(before + 1, list.Items.Count);
               // New tasks are appended, so the last row is the power-on just started.
               Vmomi.TaskInfo ti = ((TaskItemInfo)list.Items[list.Items.Count - 1].Tag).TaskInfo;
               Assert.Equal("VirtualMachine.PowerOn", ti.DescriptionId);
               Assert.Equal(Vmomi.TaskInfo.State.success, ti.State_);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void EventListListsTheEventsOfItsObject()
      {
         VcService service = Connect();
         try
         {
            // web01 was powered on before the stand-in started; db01 too, but that is not web01's.
            Vmomi.VirtualMachine web01 = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
            using (EventList list = new EventList())
            {
               // One column is added for every index from 0 through (int)EventDataColumn.User,
               // inclusive, so GetColumnText has a column for each field, Description among them.
               for (int i = 0; i <= (int)EventDataColumn.User; i++)
               {
                  list.Columns.Add(new ColumnHeaderEx(i.ToString(), 100));
               }
               list.VIService = service;
               list.SetManagedObject(web01);

               List<Vmomi.Event.Event> events = new List<Vmomi.Event.Event>();
               foreach (ListViewItem item in list.Items)
               {
                  // Each row's ItemInfo Tag holds the server event itself.
                  Vmomi.Event.Event e = (Vmomi.Event.Event)((ItemInfo)item.Tag).Tag;
                  events.Add(e);
                  Assert.NotEqual("", list.GetColumnText(item, (int)EventDataColumn.Description));
               }
               Assert.Contains(events, e => e is Vmomi.Event.VmPoweredOnEvent && e.Vm.Vm == web01);
               // Events tied to no machine may appear, but any event that names a machine must
               // name web01.
               Assert.DoesNotContain(events, e => e.Vm != null && e.Vm.Vm != web01);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void AlarmWithEmptyNameIsRefused()
      {
         VcService service = Connect();
         try
         {
            ManagedObject lab = service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
            using (AlarmsView alarms = new AlarmsView(true, true, false))
            {
               alarms.VIService = service;
               alarms.SetObject(lab);
               // SetActiveView returns the view it switches to; here that is the list of alarm
               // definitions for the datacenter.
               AlarmDefinitionView view = (AlarmDefinitionView)alarms.SetActiveView(ViewID.MoRelatedAlarmsView);
               AlarmDefinitionList list = view.AlarmDefinitionList;

               ListViewItem hostAlarm = null;
               foreach (ListViewItem item in list.Items)
               {
                  if (((AlarmItemInfo)item.Tag).AlarmInfo.Name == "Host connection state")
                  {
                     hostAlarm = item;
                  }
               }
               Assert.NotNull(hostAlarm);
               Vmomi.Alarm.Alarm alarm = ((AlarmItemInfo)hostAlarm.Tag).AlarmInfo.Alarm;

               string message = null;
               // The list reports validation problems through DisplayMsg, so the test captures the
               // text instead of a dialog showing it.
               list.DisplayMsg += delegate(object sender, DisplayMessageEventArgs e) { message = e.Text; };
               // OnEndEdit receives the edited row, the new text and the column key; "   " is
               // whitespace only and counts as no name.
               list.OnEndEdit(hostAlarm, "   ", "name");

               Assert.Equal(Resource.GetString("vpxClient.NameMustBeSpecified"), message);
               // EscapeEdit set means the edit is dropped, and reading the alarm back from the
               // server confirms its old name is kept.
               Assert.True(list.EscapeEdit);
               Assert.Equal("Host connection state", alarm.GetInfo().Name);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ScheduledTasksListShowsTheServersScheduledTasks()
      {
         VcService service = Connect();
         try
         {
            using (TaskList list = new TaskList())
            {
               // The columns are added before the list loads, so its rows have cells to fill;
               // SubItems[0] holds the task name.
               for (int i = 0; i < 4; i++)
               {
                  list.Columns.Add(new ColumnHeaderEx(i.ToString(), 100));
               }
               list.VIService = service;
               // With the ScheduledTaskManager as its object, the list shows the scheduled tasks
               // the server holds.
               list.SetManagedObject(Globals.Vmomi.ServiceContent.ScheduledTaskManager);

               List<string> names = new List<string>();
               foreach (ListViewItem item in list.Items)
               {
                  names.Add(item.SubItems[0].Text);
               }
               Assert.Contains("Start web02 in the morning", names);
               Assert.Contains("Suspend test01", names);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ANewTriggerWatchesTheCpuUsageOfTheHost()
      {
         VcService service = Connect();
         try
         {
            Vmomi.HostSystem host = (Vmomi.HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-21"];
            // As Helper.EditAlarm does before it opens the dialog.
            Globals.Vmomi.CreateAlarmCounterIDs();
            using (VpxClient.Alarm.AlarmEdit edit = new VpxClient.Alarm.AlarmEdit(host, null, host))
            {
               // OnTriggerAdd and mTriggerList are private, so reflection reaches them with
               // NonPublic | Instance; a null sender and EventArgs.Empty are passed as the click's
               // arguments.
               System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
               typeof(VpxClient.Alarm.AlarmEdit).GetMethod("OnTriggerAdd", own).Invoke(edit, new object[] { null, System.EventArgs.Empty });
               TriggerList triggers = (TriggerList)typeof(VpxClient.Alarm.AlarmEdit).GetField("mTriggerList", own).GetValue(edit);

               Assert.Equal(1, triggers.Items.Count);
               VpxClient.Alarm.AlarmMonitorFlags flags = ((MonitorItemInfo)triggers.Items[0].Tag).AlarmMonitorFlags;
               // A new trigger on a host starts by watching the host's CPU metric, which is the
               // three flags Host, Metric and CPU combined.
               Assert.Equal(VpxClient.Alarm.AlarmMonitorFlags.Host | VpxClient.Alarm.AlarmMonitorFlags.Metric | VpxClient.Alarm.AlarmMonitorFlags.CPU, flags);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void EditingAScheduledTaskKeepsIt()
      {
         VcService service = Connect();
         // The wizard is modal: it is finished, changing nothing, as soon as it shows.
         string firstPage = null;
         // Idle is raised by the modal wizard's own message loop, so this handler runs while
         // RescheduleTask is still blocked on the wizard.
         EventHandler finish = delegate
         {
            Form wizard = Application.OpenForms.OfType<VpxClient.TaskScheduler.WzChangePowerState>().FirstOrDefault();
            if (wizard != null && wizard.Visible)
            {
               // Idle fires many times, so ?? keeps only the title seen on the first visible page.
               firstPage = firstPage ?? wizard.Controls.Find("lblTitle", true)[0].Text;
               ((Button)wizard.Controls.Find("btnNext", true)[0]).PerformClick();
            }
         };
         Application.Idle += finish;
         try
         {
            Vmomi.Scheduler.ScheduledTaskManager manager = Globals.Vmomi.ServiceContent.ScheduledTaskManager;
            // First throws if no scheduled task has this name, which fails the test at the lookup.
            Vmomi.Scheduler.ScheduledTask task = manager.GetScheduledTask().First(t => t.GetInfo().Name == "Start web02 in the morning");
            Vmomi.ManagedEntity web02 = task.GetInfo().Entity;

            VpxClient.Common.UiCommands.TaskScheduler.RescheduleTask(task);

            Assert.Equal(Resource.GetString("TaskScheduler.WzChangePowerState.SelectVM"), firstPage);
            // The task must still be on the server and still aim at web02, showing it was updated
            // in place and not removed or retargeted.
            Assert.Contains(task, manager.GetScheduledTask());
            Assert.Same(web02, task.GetInfo().Entity);
            Assert.NotNull(task.GetInfo().Action);
         }
         finally
         {
            // Application.Idle is a static event; a handler left attached would click Next on
            // wizards in later tests.
            Application.Idle -= finish;
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void PowerOnTaskSavesTheHostPickedOnItsHostPageAndStartsTheMachineThere()
      {
         VcService service = Connect();
         try
         {
            // web02 runs on esx02; esx01 is picked on the host page.
            Vmomi.Scheduler.ScheduledTask task = Globals.Vmomi.ServiceContent.ScheduledTaskManager.GetScheduledTask().First(t => t.GetInfo().Name == "Start web02 in the morning");
            Vmomi.HostSystem esx01 = (Vmomi.HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-21"];
            System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (VpxClient.TaskScheduler.WzChangePowerState wizard = new VpxClient.TaskScheduler.WzChangePowerState())
            {
               wizard.ScheduledTaskSpec = task.GetInfo();
               wizard.IsScheduling = true;
               // InitFromScheduledTaskSpec is private; it is invoked before AddPages so the pages
               // are built from the spec's values.
               typeof(VpxClient.TaskScheduler.WzChangePowerState).GetMethod("InitFromScheduledTaskSpec", own).Invoke(wizard, null);
               wizard.AddPages();
               ((VpxClient.TaskScheduler.WzSelectPowerState)typeof(VpxClient.TaskScheduler.WzChangePowerState).GetField("mPageSelect", own).GetValue(wizard)).SetCheckSelectHostFromMethod(true);
               ((VpxClient.TaskScheduler.WzTaskEntity)typeof(VpxClient.TaskScheduler.WzChangePowerState).GetField("mPageHostEntity", own).GetValue(wizard)).SelectedTaskEntity = esx01;
               // RethreadFromMethod and DoFinish write the page choices back into
               // ScheduledTaskSpec, and the action's first argument then holds the host picked.
               wizard.RethreadFromMethod();
               wizard.DoFinish();

               Vmomi.Action.MethodAction action = (Vmomi.Action.MethodAction)wizard.ScheduledTaskSpec.Action;
               Assert.Same(esx01, action.Argument[0].Value);
               // Reconfigure stores the edited spec on the server, and Run below uses the server's
               // copy of the action.
               task.Reconfigure(wizard.ScheduledTaskSpec);
            }
            // Run as its Run command does: web02 starts on esx01.
            task.Run();
            // The machine is read back from the task, so the checks apply to the entity the action
            // actually ran against.
            Vmomi.VirtualMachine web02 = (Vmomi.VirtualMachine)task.GetInfo().Entity;
            Assert.Equal(Vmomi.VirtualMachine.PowerState.poweredOn, web02.GetRuntime().PowerState);
            Assert.Same(esx01, web02.GetRuntime().Host);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ShutDownGuestLogsThePowerOffAndFiresTheAlarm()
      {
         VcService service = Connect();
         try
         {
            Vmomi.VirtualMachine web01 = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
            // ShutdownGuest completes before returning because callbacks run on this thread, so
            // the power state can be read straight away.
            VpxClient.Common.UiCommands.VirtualMachine.ShutdownGuest(web01, false);

            Assert.Equal(Vmomi.VirtualMachine.PowerState.poweredOff, web01.GetRuntime().PowerState);
            // "Web server powered off" is red on a powered-off web server.
            Assert.Contains(web01.GetTriggeredAlarmState(), a => a.Alarm.GetInfo().Name == "Web server powered off"
                                                                && a.OverallStatus == Vmomi.ManagedEntity.Status.red);
            using (EventList list = new EventList())
            {
               for (int i = 0; i <= (int)EventDataColumn.User; i++)
               {
                  list.Columns.Add(new ColumnHeaderEx(i.ToString(), 100));
               }
               list.VIService = service;
               list.SetManagedObject(web01);
               // The list is built after the shutdown so it loads the power-off event from the
               // server's event history.
               Assert.Contains(list.Items.Cast<ListViewItem>(), item => ((ItemInfo)item.Tag).Tag is Vmomi.Event.VmPoweredOffEvent);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ARefusedConvertToTemplateIsCaptionedWithTheGenericErrorOnTheMachine()
      {
         VcService service = Connect();
         // The trace file name and enabled flags are global; both are saved here and restored in
         // finally so other tests log as before.
         string trace = VirtualInfrastructure.Utils.Log.FileName;
         // GetTempFileName creates a new empty file, so the log the test searches holds only this
         // test's output.
         VirtualInfrastructure.Utils.Log.FileName = System.IO.Path.GetTempFileName();
         // The error box's caption is traced at the debug level.
         VirtualInfrastructure.Utils.Log.TraceType enabled = VirtualInfrastructure.Utils.Log.Enabled;
         VirtualInfrastructure.Utils.Log.Enabled |= VirtualInfrastructure.Utils.Log.TraceType.DebugEnabled;
         try
         {
            // test01 is suspended, so the server refuses to mark it as a template.
            Vmomi.VirtualMachine test01 = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-34"];
            // The refusal ends in an error box whose caption is written to the log, so the test
            // reads the log instead of the box.
            VpxClient.Common.UiCommands.VirtualMachine.Templatize(test01);

            // The caption is the AsyncError format filled with the machine's name and followed by
            // ": ".
            Assert.Contains(string.Format(Resource.GetString("AsyncError"), "test01") + ": ",
               System.IO.File.ReadAllText(VirtualInfrastructure.Utils.Log.FileName));
         }
         finally
         {
            VirtualInfrastructure.Utils.Log.Enabled = enabled;
            // The temporary file is deleted before FileName is restored, because after the restore
            // the property points at the previous trace file.
            System.IO.File.Delete(VirtualInfrastructure.Utils.Log.FileName);
            VirtualInfrastructure.Utils.Log.FileName = trace;
            Globals.Vmomi.Reset();
         }
      }
   }
}
