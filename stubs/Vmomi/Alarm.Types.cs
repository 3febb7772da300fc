// Stand-in for the outside client framework's alarm types of the server API (namespace
// Vmomi.Alarm), beside Alarm.cs: the alarm's definition (spec and info), its trigger expressions,
// its actions and settings, the alarm manager and the labels it describes alarms with. Alarms are
// kept by the server stand-in, which works out their states from the inventory. Written from the
// callers (the alarm lists, the alarm dialog and the alarm helpers); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Alarm
{
   public partial class Alarm
   {
      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public AlarmInfo GetInfo() { return (AlarmInfo)GetProperty("info"); }

      /// <summary>Replaces the alarm's definition; the server checks it first.</summary>
      public void Reconfigure(AlarmSpec spec)
      {
         Server.ReconfigureAlarm(this, spec);
      }

      public void Reconfigure(AlarmSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Alarm", "Reconfigure"), delegate { Reconfigure(spec); return null; }, handler);
      }

      /// <summary>Removes the alarm and its states.</summary>
      public void Remove()
      {
         Server.RemoveAlarm(this);
      }

      public void Remove(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Alarm", "Remove"), delegate { Remove(); return null; }, handler);
      }
   }

   public partial class AlarmArray : DataArray<Alarm>
   {
   }

   /// <summary>What an alarm watches, what it does, and how it reports.</summary>
   public partial class AlarmSpec : DataObject
   {
      public string Name { get; set; }
      public string Description { get; set; }
      public bool Enabled { get; set; }
      public AlarmExpression Expression { get; set; }
      public AlarmAction Action { get; set; }
      public AlarmSetting Setting { get; set; }

      public static AlarmSpec NewInstance() { return new AlarmSpec(); }
   }

   /// <summary>An alarm's definition as the server holds it: the spec and where it is defined.</summary>
   public partial class AlarmInfo : AlarmSpec
   {
      public string Key { get; set; }
      public Alarm Alarm { get; set; }
      public ManagedEntity Entity { get; set; }
      public DateTime LastModifiedTime { get; set; }
      public string LastModifiedUser { get; set; }
      public int CreationEventId { get; set; }
   }

   /// <summary>
   /// How far a value must come back before the alarm resets (hundredths of a percent), and how
   /// often, in seconds, the alarm may report at most.
   /// </summary>
   public partial class AlarmSetting : DataObject
   {
      public int ToleranceRange { get; set; }
      public int ReportingFrequency { get; set; }
   }

   #region Expressions

   public partial class AlarmExpression : DataObject
   {
   }

   public partial class AlarmExpressionArray : DataArray<AlarmExpression>
   {
   }

   /// <summary>Red when any of its expressions is red (yellow likewise).</summary>
   public partial class OrAlarmExpression : AlarmExpression
   {
      public AlarmExpressionArray Expression { get; set; }
   }

   /// <summary>Red only when all of its expressions are red (yellow likewise).</summary>
   public partial class AndAlarmExpression : AlarmExpression
   {
      public AlarmExpressionArray Expression { get; set; }
   }

   /// <summary>
   /// A performance counter of entities of Type against two thresholds. Percentages are in
   /// hundredths (7500 is 75%).
   /// </summary>
   public partial class MetricAlarmExpression : AlarmExpression
   {
      public enum MetricOperator { isAbove, isBelow, _isAbove = isAbove, _isBelow = isBelow }

      public MetricOperator Operator { get; set; }
      public Type Type { get; set; }
      public PerformanceManager.MetricId Metric { get; set; }
      public int? Yellow { get; set; }
      public int? Red { get; set; }
   }

   /// <summary>A state (a property of entities of Type) against the yellow and red values.</summary>
   public partial class StateAlarmExpression : AlarmExpression
   {
      public enum StateOperator { _is, isNot }

      public StateOperator Operator { get; set; }
      public Type Type { get; set; }
      public PropertyPath StatePath { get; set; }
      public string Yellow { get; set; }
      public string Red { get; set; }
   }

   /// <summary>Fires when an event of the type is logged.</summary>
   public partial class EventAlarmExpression : AlarmExpression
   {
      public Type EventType { get; set; }
   }

   #endregion

   #region Actions

   public partial class AlarmAction : DataObject
   {
   }

   public partial class AlarmActionArray : DataArray<AlarmAction>
   {
   }

   public partial class GroupAlarmAction : AlarmAction
   {
      public AlarmActionArray Action { get; set; }
   }

   /// <summary>An action run when the alarm's status moves along the transitions set.</summary>
   public partial class AlarmTriggeringAction : AlarmAction
   {
      public Vmomi.Action.Action Action { get; set; }
      public bool Green2yellow { get; set; }
      public bool Yellow2red { get; set; }
      public bool Red2yellow { get; set; }
      public bool Yellow2green { get; set; }
   }

   #endregion

   /// <summary>The labels of the values alarm expressions compare with.</summary>
   public partial class AlarmDescription : DataObject
   {
      public ElementDescriptionArray MetricOperator { get; set; }
      public ElementDescriptionArray StateOperator { get; set; }
      public ElementDescriptionArray HostSystemConnectionState { get; set; }
      public ElementDescriptionArray VirtualMachinePowerState { get; set; }
      public ElementDescriptionArray EntityStatus { get; set; }
   }

   public partial class AlarmManager : ManagedObject
   {
      public AlarmManager(IManagedObjectHost host, string id) : base(host, "Alarm.AlarmManager", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public AlarmDescription GetDescription() { return (AlarmDescription)GetProperty("description"); }

      /// <summary>Defines a new alarm on the entity; the server checks the spec first.</summary>
      public Alarm Create(ManagedEntity entity, AlarmSpec spec)
      {
         return Server.CreateAlarm(entity, spec);
      }

      public void Create(ManagedEntity entity, AlarmSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Alarm.AlarmManager", "Create"), delegate { return Create(entity, spec); }, handler);
      }

      /// <summary>The alarms defined on the entity; all alarms for null.</summary>
      public AlarmArray GetAlarm(ManagedEntity entity)
      {
         return VmomiSupport.StandInServer.Fill(new AlarmArray(), Server.AlarmsDefinedOn(entity));
      }

      /// <summary>The states of the alarms that apply to the entity.</summary>
      public AlarmStateArray GetAlarmState(ManagedEntity entity)
      {
         return VmomiSupport.StandInServer.Fill(new AlarmStateArray(), Server.AlarmStatesOf(entity, false));
      }
   }
}

namespace Vmomi
{
   public partial class ManagedEntity
   {
      /// <summary>The states of the alarms that apply to this entity, triggered or not.</summary>
      public Alarm.AlarmStateArray GetDeclaredAlarmState()
      {
         return (Alarm.AlarmStateArray)GetProperty("declaredAlarmState") ?? new Alarm.AlarmStateArray();
      }

      /// <summary>The yellow and red alarm states of this entity and the entities below it.</summary>
      public Alarm.AlarmStateArray GetTriggeredAlarmState()
      {
         return (Alarm.AlarmStateArray)GetProperty("triggeredAlarmState") ?? new Alarm.AlarmStateArray();
      }
   }

   public partial class ServiceInstanceContent
   {
      public Alarm.AlarmManager AlarmManager { get; set; }
      public Scheduler.ScheduledTaskManager ScheduledTaskManager { get; set; }
   }
}
