// Stand-in for the outside client framework's event types of the server API (namespace
// Vmomi.Event): the events the server logs and the entities they name, the event filter and the
// event history collector. The server stand-in logs an event for each task and change it makes.
// Written from the callers (the event lists, the task details, the event export, the
// configuration issues and migration checks); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Event
{
   public partial class Event
   {
      /// <summary>The key of the first event of the chain this event belongs to.</summary>
      public int ChainId { get; set; }
      public DatacenterEventArgument Datacenter { get; set; }
      public ComputeResourceEventArgument ComputeResource { get; set; }
      public HostEventArgument Host { get; set; }
      public VmEventArgument Vm { get; set; }
   }

   public partial class EventArray : DataArray<Event>
   {
   }

   #region Event arguments

   /// <summary>An entity an event names, with the name it had when the event was logged.</summary>
   public partial class EntityEventArgument : DataObject
   {
      public string Name { get; set; }
   }

   public partial class ManagedEntityEventArgument : EntityEventArgument
   {
      public ManagedEntity Entity { get; set; }
   }

   public partial class DatacenterEventArgument : EntityEventArgument
   {
      public Vmomi.Datacenter Datacenter { get; set; }
   }

   public partial class ComputeResourceEventArgument : EntityEventArgument
   {
      public Vmomi.ComputeResource ComputeResource { get; set; }
   }

   public partial class HostEventArgument : EntityEventArgument
   {
      public HostSystem Host { get; set; }
   }

   public partial class VmEventArgument : EntityEventArgument
   {
      public VirtualMachine Vm { get; set; }
   }

   public partial class FolderEventArgument : EntityEventArgument
   {
      public Vmomi.Folder Folder { get; set; }
   }

   public partial class AlarmEventArgument : EntityEventArgument
   {
      public Vmomi.Alarm.Alarm Alarm { get; set; }
   }

   public partial class ScheduledTaskEventArgument : EntityEventArgument
   {
      public Vmomi.Scheduler.ScheduledTask ScheduledTask { get; set; }
   }

   #endregion

   #region Events

   /// <summary>The event logged when a task starts; it heads the task's event chain.</summary>
   public partial class TaskEvent : Event
   {
      public TaskInfo Info { get; set; }
   }

   public partial class HostEvent : Event
   {
   }

   public partial class AdminPasswordNotChangedEvent : HostEvent
   {
   }

   public partial class NoDatastoresConfiguredEvent : HostEvent
   {
   }

   public partial class VmEvent : Event
   {
   }

   public partial class VmPoweredOnEvent : VmEvent
   {
   }

   public partial class VmPoweredOffEvent : VmEvent
   {
   }

   public partial class VmSuspendedEvent : VmEvent
   {
   }

   public partial class MigrationEvent : VmEvent
   {
      public Exception Fault { get; set; }
   }

   public partial class MigrationErrorEvent : MigrationEvent
   {
   }

   public partial class MigrationHostErrorEvent : MigrationEvent
   {
      public HostEventArgument DstHost { get; set; }
   }

   public partial class AlarmEvent : Event
   {
      public AlarmEventArgument Alarm { get; set; }
   }

   public partial class AlarmCreatedEvent : AlarmEvent
   {
      public ManagedEntityEventArgument Entity { get; set; }
   }

   public partial class AlarmReconfiguredEvent : AlarmEvent
   {
      public ManagedEntityEventArgument Entity { get; set; }
   }

   public partial class AlarmRemovedEvent : AlarmEvent
   {
      public ManagedEntityEventArgument Entity { get; set; }
   }

   public partial class AlarmStatusChangedEvent : AlarmEvent
   {
      public ManagedEntityEventArgument Entity { get; set; }
      public string From { get; set; }
      public string To { get; set; }
   }

   public partial class ScheduledTaskEvent : Event
   {
      public ScheduledTaskEventArgument ScheduledTask { get; set; }
      public ManagedEntityEventArgument Entity { get; set; }
   }

   public partial class ScheduledTaskCreatedEvent : ScheduledTaskEvent
   {
   }

   public partial class ScheduledTaskReconfiguredEvent : ScheduledTaskEvent
   {
   }

   public partial class ScheduledTaskRemovedEvent : ScheduledTaskEvent
   {
   }

   public partial class ScheduledTaskStartedEvent : ScheduledTaskEvent
   {
   }

   #endregion

   /// <summary>Which events an event history collector holds; an unset part selects all.</summary>
   public partial class EventFilterSpec : DataObject
   {
      /// <summary>The entity itself, its direct children, or everything below it.</summary>
      public enum RecursionOption { self, children, all }

      public partial class ByEntity : DataObject
      {
         public ManagedEntity Entity { get; set; }
         public RecursionOption Recursion { get; set; }
      }

      public partial class ByTime : DataObject
      {
         public DateTime? BeginTime { get; set; }
         public DateTime? EndTime { get; set; }
      }

      public partial class ByUsername : DataObject
      {
         /// <summary>Whether the events the server logs by itself (no user) are selected.</summary>
         public bool SystemUser { get; set; }
         public StringArray UserList { get; set; }
      }

      public ByEntity Entity { get; set; }
      public ByTime Time { get; set; }
      public ByUsername UserName { get; set; }
      public int? EventChainId { get; set; }

      /// <summary>The category keys selected (info, warning, error); null for all.</summary>
      public string[] Category { get; set; }
      public bool? DisableFullMessage { get; set; }
   }

   public partial class EventHistoryCollector : Vmomi.HistoryCollector
   {
      public EventHistoryCollector(IManagedObjectHost host, string id) : base(host, "Event.EventHistoryCollector", id) { }

      public EventArray GetLatestPage() { return (EventArray)GetProperty("latestPage") ?? new EventArray(); }

      /// <summary>The next events after the cursor, oldest first; empty at the end.</summary>
      public EventArray ReadNext(int maxCount)
      {
         return VmomiSupport.StandInServer.Fill(new EventArray(), Server.ReadCollector<Event>(this, maxCount, true));
      }

      /// <summary>The events before the cursor, newest last; empty at the start.</summary>
      public EventArray ReadPrev(int maxCount)
      {
         return VmomiSupport.StandInServer.Fill(new EventArray(), Server.ReadCollector<Event>(this, maxCount, false));
      }
   }

   public partial class EventManager
   {
      /// <summary>A collector of the logged events the filter selects.</summary>
      public EventHistoryCollector CreateCollector(EventFilterSpec filter)
      {
         return ((VmomiSupport.BaseService)Host).Server.CreateEventCollector(filter);
      }

      public void CreateCollector(EventFilterSpec filter, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Event.EventManager", "CreateCollectorForEvents"), delegate { return CreateCollector(filter); }, handler);
      }
   }
}
