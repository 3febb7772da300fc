// Stand-in for the outside client framework's managed-object types of the server API (namespace
// Vmomi): the service instance, its content and the managers the client starts with. Answers
// come from the server stand-in's state. Called members only.
using System;
using System.Collections.Generic;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstance : ManagedObject
   {
      public ServiceInstance(IManagedObjectHost host, string id) : base(host, "ServiceInstance", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public InternalServiceInstanceContent RetrieveInternalContent()
      {
         return Server.InternalContent;
      }

      public void CurrentTime(MethodInvocationReturnHandler handler)
      {
         // This stub reads the local clock with DateTime.UtcNow, whereas the server API's
         // CurrentTime reports the server's own clock.
         Invoke(new MethodName("ServiceInstance", "CurrentTime"), delegate { return DateTime.UtcNow; }, handler);
      }
   }

   public partial class ServiceInstanceContent : DataObject
   {
      public Folder RootFolder { get; set; }
      public AboutInfo About { get; set; }
      public SessionManager SessionManager { get; set; }
      public AuthorizationManager AuthorizationManager { get; set; }
      public PerformanceManager PerfManager { get; set; }
      public TaskManager TaskManager { get; set; }
      public Event.EventManager EventManager { get; set; }
   }

   public partial class InternalServiceInstanceContent : DataObject
   {
      public LegacyTemplateManager LegacyTemplateManager { get; set; }
   }

   public partial class AboutInfo : DataObject
   {
      public string Name { get; set; }
      public string FullName { get; set; }
      public string Version { get; set; }
      public string Build { get; set; }
      public string ApiVersion { get; set; }
   }

   public partial class UserSession : DataObject
   {
      public string Key { get; set; }
      public string UserName { get; set; }
      public string FullName { get; set; }
      public DateTime LoginTime { get; set; }
   }

   public partial class SessionManager : ManagedObject
   {
      public SessionManager(IManagedObjectHost host, string id) : base(host, "SessionManager", id) { }

      public UserSession GetCurrentSession() { return (UserSession)GetProperty("currentSession"); }
   }

   public partial class LegacyTemplate : DataObject
   {
      public string Name { get; set; }
   }

   public partial class LegacyTemplateArray : DataArray<LegacyTemplate>
   {
   }

   /// <summary>The stand-in server keeps no templates of the old format.</summary>
   public partial class LegacyTemplateManager : ManagedObject
   {
      public LegacyTemplateManager(IManagedObjectHost host, string id) : base(host, "LegacyTemplateManager", id) { }

      public void GetLegacyTemplates(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("LegacyTemplateManager", "GetLegacyTemplates"),
                delegate { return (LegacyTemplateArray)GetProperty("template") ?? new LegacyTemplateArray(); }, handler);
      }
   }

   /// <summary>A described item with its key (the label and summary come from Description).</summary>
   public partial class ElementDescription : Description
   {
      public string Key { get; set; }
   }

   public partial class ElementDescriptionArray : DataArray<ElementDescription>
   {
   }

   public partial class Task : ManagedObject
   {
      public Task(IManagedObjectHost host, string id) : base(host, "Task", id) { }

      public TaskInfo GetInfo() { return (TaskInfo)GetProperty("info"); }
   }

   public partial class TaskArray : DataArray<Task>
   {
   }

   public partial class TaskInfo : DataObject
   {
      public enum State { queued, running, success, error, Running = running, Success = success, Error = error }

      public string Key { get; set; }
      public Task Task { get; set; }
      public MethodName Name { get; set; }
      public string DescriptionId { get; set; }
      public ManagedEntity Entity { get; set; }
      public string EntityName { get; set; }
      public State State_ { get; set; }
      public object Result { get; set; }
      public Exception Error { get; set; }
      public DateTime QueueTime { get; set; }
      public DateTime StartTime { get; set; }
      public DateTime? CompleteTime { get; set; }
   }

   public partial class TaskDescription : DataObject
   {
      public ElementDescriptionArray MethodInfo { get; set; }
      public ElementDescriptionArray State { get; set; }
   }

   public partial class TaskManager : ManagedObject
   {
      public TaskManager(IManagedObjectHost host, string id) : base(host, "TaskManager", id) { }

      public TaskArray GetRecentTask() { return (TaskArray)GetProperty("recentTask") ?? new TaskArray(); }
      public TaskDescription GetDescription() { return (TaskDescription)GetProperty("description"); }

      internal void AddRecentTask(Task task)
      {
         TaskArray tasks = VmomiSupport.StandInServer.Fill(new TaskArray(), GetRecentTask());
         tasks.Append(task);
         SetProperty("recentTask", tasks);
      }
   }

   public partial class AuthorizationDescription : DataObject
   {
      public ElementDescriptionArray Privilege { get; set; }
      public ElementDescriptionArray PrivilegeGroup { get; set; }
   }

   public partial class AuthorizationManager : ManagedObject
   {
      public AuthorizationManager(IManagedObjectHost host, string id) : base(host, "AuthorizationManager", id) { }

      public partial class Privilege : DataObject
      {
         public string PrivId { get; set; }
         public string Name { get; set; }
         public string PrivGroupName { get; set; }
      }

      public partial class PrivilegeArray : DataArray<Privilege>
      {
      }

      public AuthorizationDescription GetDescription() { return (AuthorizationDescription)GetProperty("description"); }

      public PrivilegeArray GetPrivilegeList()
      {
         return (PrivilegeArray)GetProperty("privilegeList") ?? new PrivilegeArray();
      }
   }

   public partial class PerformanceManager : ManagedObject
   {
      public PerformanceManager(IManagedObjectHost host, string id) : base(host, "PerformanceManager", id) { }

      public partial class CounterInfo : DataObject
      {
         public enum RollupType { average, maximum, minimum, latest, summation, none }
         public enum StatsType { absolute, delta, rate }

         public int Key { get; set; }
         public ElementDescription NameInfo { get; set; }
         public ElementDescription GroupInfo { get; set; }
         public ElementDescription UnitInfo { get; set; }
         public RollupType RollupType_ { get; set; }
         public StatsType StatsType_ { get; set; }
      }

      public partial class CounterInfoArray : DataArray<CounterInfo>
      {
      }

      public CounterInfoArray GetPerfCounter()
      {
         return (CounterInfoArray)GetProperty("perfCounter") ?? new CounterInfoArray();
      }

      public void GetPerfCounter(PropertyInvocationReturnHandler handler)
      {
         Read(new PropertyPath("PerformanceManager", "perfCounter"), delegate { return GetPerfCounter(); }, handler);
      }
   }
}

namespace Vmomi.Event
{
   public partial class Event : DataObject
   {
      public int Key { get; set; }
      public DateTime CreatedTime { get; set; }
      public string UserName { get; set; }
      public string FullFormattedMessage { get; set; }
   }

   public partial class ExtendedEvent : Event
   {
      public string EventTypeId { get; set; }
   }

   public partial class EventDescription : DataObject
   {
      public partial class EventDetail : DataObject
      {
         public Type Key { get; set; }
         public string Description { get; set; }
         public string Category { get; set; }
         public string FormatOnDatacenter { get; set; }
         public string FormatOnComputeResource { get; set; }
         public string FormatOnHost { get; set; }
         public string FormatOnVm { get; set; }
         public string FullFormat { get; set; }
      }

      public partial class EventDetailArray : DataArray<EventDetail>
      {
      }

      public ElementDescriptionArray Category { get; set; }
      public EventDetailArray EventInfo { get; set; }
   }

   public partial class EventManager : ManagedObject
   {
      public EventManager(IManagedObjectHost host, string id) : base(host, "EventManager", id) { }

      public EventDescription GetDescription() { return (EventDescription)GetProperty("description"); }
   }
}

namespace Vmomi.Fault
{
   /// <summary>The base of the faults the server answers a call with.</summary>
   public partial class MethodFault : Exception
   {
      public MethodFault(string message) : base(message) { }
   }

   public partial class InvalidLogin : MethodFault, VirtualInfrastructure.Exceptions.ILoginFault
   {
      public InvalidLogin(string message) : base(message) { }
   }

   public partial class NotSupported : MethodFault
   {
      public NotSupported(string message) : base(message) { }
   }

   public partial class InvalidName : MethodFault
   {
      public InvalidName(string message) : base(message) { }
   }

   public partial class DuplicateName : MethodFault
   {
      public DuplicateName(string message) : base(message) { }
   }

   public partial class InvalidPowerState : MethodFault
   {
      public InvalidPowerState(string message) : base(message) { }
   }

   public partial class InvalidArgument : MethodFault
   {
      public InvalidArgument(string message) : base(message) { }
   }

   public partial class ManagedObjectNotFound : MethodFault
   {
      public ManagedObjectNotFound(string message) : base(message) { }
   }

   public partial class NoPermission : MethodFault
   {
      public NoPermission(string message) : base(message) { }
   }

   public partial class NotAuthenticated : NoPermission
   {
      public NotAuthenticated(string message) : base(message) { }
   }

   public partial class NotEnoughLicenses : MethodFault
   {
      public NotEnoughLicenses(string message) : base(message) { }
   }
}
