// The server stand-in's alarms (part of StandInServer, see StandInServer.cs): the alarms of the
// data file and those the client defines, their checks, and their states. An alarm applies to
// the entity it is defined on and everything below it; its state on an entity of the type its
// expression watches is worked out from that entity's properties (a state expression compares
// the state it names; the stand-in keeps no performance samples, so a metric expression never
// passes its thresholds). The states are kept in each entity's declaredAlarmState and
// triggeredAlarmState, and an entity's overall status is the worst of its own alarm states.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Alarm;
using Vmomi.Event;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private readonly List<Alarm> mAlarms = new List<Alarm>();

      #region Loading

      /// <summary>
      /// Alarms of the data file: where each is defined, its name, description and whether it is
      /// on; whether any trigger (red priority) or all triggers make it fire; its state and metric
      /// triggers, and its actions.
      /// </summary>
      private void LoadAlarms(XElement alarms)
      {
         if (alarms != null)
         {
            foreach (XElement a in alarms.Elements("alarm"))
            {
               AlarmSpec spec = new AlarmSpec();
               spec.Name = (string)a.Attribute("name");
               spec.Description = (string)a.Attribute("description") ?? "";
               spec.Enabled = (bool?)a.Attribute("enabled") ?? true;
               AlarmExpressionArray triggers = new AlarmExpressionArray();
               foreach (XElement t in a.Elements())
               {
                  if (t.Name == "state") triggers.Append(LoadStateTrigger(t));
                  else if (t.Name == "metric") triggers.Append(LoadMetricTrigger(t));
               }
               spec.Expression = (string)a.Attribute("trigger") == "all"
                  ? (AlarmExpression)new AndAlarmExpression { Expression = triggers }
                  : new OrAlarmExpression { Expression = triggers };
               AlarmActionArray actions = new AlarmActionArray();
               foreach (XElement t in a.Elements("action"))
               {
                  actions.Append(LoadAlarmAction(t));
               }
               spec.Action = actions.Count > 0 ? new GroupAlarmAction { Action = actions } : null;
               spec.Setting = new AlarmSetting
               {
                  ToleranceRange = (int?)a.Attribute("tolerance") ?? 0,
                  ReportingFrequency = (int?)a.Attribute("frequency") ?? 0
               };
               AddAlarm((string)a.Attribute("id"), (ManagedEntity)FindEntity((string)a.Attribute("entity")), spec, false);
            }
         }
         EvaluateAlarms();
      }

      private static StateAlarmExpression LoadStateTrigger(XElement t)
      {
         StateAlarmExpression exp = new StateAlarmExpression();
         exp.Type = typeof(ManagedEntity).Assembly.GetType("Vmomi." + (string)t.Attribute("type"), true);
         exp.StatePath = new PropertyPath((string)t.Attribute("type"), (string)t.Attribute("path"));
         exp.Operator = (string)t.Attribute("operator") == "isNot" ? StateAlarmExpression.StateOperator.isNot
                                                                    : StateAlarmExpression.StateOperator._is;
         exp.Yellow = (string)t.Attribute("yellow");
         exp.Red = (string)t.Attribute("red");
         return exp;
      }

      /// <summary>The counter is named "group.name.rollup" and looked up in the performance manager.</summary>
      private MetricAlarmExpression LoadMetricTrigger(XElement t)
      {
         MetricAlarmExpression exp = new MetricAlarmExpression();
         exp.Type = typeof(ManagedEntity).Assembly.GetType("Vmomi." + (string)t.Attribute("type"), true);
         exp.Operator = (string)t.Attribute("operator") == "isBelow" ? MetricAlarmExpression.MetricOperator.isBelow
                                                                      : MetricAlarmExpression.MetricOperator.isAbove;
         exp.Metric = new PerformanceManager.MetricId { CounterId = CounterId((string)t.Attribute("counter")), Instance = "" };
         exp.Yellow = (int?)t.Attribute("yellow");
         exp.Red = (int?)t.Attribute("red");
         return exp;
      }

      private int CounterId(string name)
      {
         foreach (PerformanceManager.CounterInfo ci in Content.PerfManager.GetPerfCounter())
         {
            if (ci.GroupInfo != null && ci.NameInfo != null
                && ci.GroupInfo.Key + "." + ci.NameInfo.Key + "." + ci.RollupType_ == name)
            {
               return ci.Key;
            }
         }
         return 0;
      }

      /// <summary>An action: a mail, a trap, a script, or a method of the virtual machine; and the transitions it runs on.</summary>
      private static AlarmTriggeringAction LoadAlarmAction(XElement t)
      {
         AlarmTriggeringAction action = new AlarmTriggeringAction();
         switch ((string)t.Attribute("type"))
         {
            case "email":
               action.Action = new Vmomi.Action.SendEmailAction { ToList = (string)t.Attribute("to"), Subject = "", Body = "", CcList = "" };
               break;
            case "snmp":
               action.Action = new Vmomi.Action.SendSNMPAction();
               break;
            case "script":
               action.Action = new Vmomi.Action.RunScriptAction { Script = (string)t.Attribute("script") };
               break;
            default:
               action.Action = new Vmomi.Action.MethodAction
               {
                  Name = new MethodName("VirtualMachine", (string)t.Attribute("method")),
                  Argument = new Vmomi.Action.MethodActionArgumentArray()
               };
               break;
         }
         action.Green2yellow = (bool?)t.Attribute("green2yellow") ?? false;
         action.Yellow2red = (bool?)t.Attribute("yellow2red") ?? false;
         action.Red2yellow = (bool?)t.Attribute("red2yellow") ?? false;
         action.Yellow2green = (bool?)t.Attribute("yellow2green") ?? false;
         return action;
      }

      #endregion

      #region Definitions

      /// <summary>The alarm manager's labels: of the operators and of the states alarms compare.</summary>
      private static AlarmDescription DescribeAlarms()
      {
         AlarmDescription description = new AlarmDescription();
         description.MetricOperator = EnumDescriptions(typeof(MetricAlarmExpression.MetricOperator));
         description.StateOperator = EnumDescriptions(typeof(StateAlarmExpression.StateOperator));
         description.HostSystemConnectionState = EnumDescriptions(typeof(HostSystem.ConnectionState));
         description.VirtualMachinePowerState = EnumDescriptions(typeof(VirtualMachine.PowerState));
         description.EntityStatus = EnumDescriptions(typeof(ManagedEntity.Status));
         return description;
      }

      /// <summary>A spec needs a name not used by another alarm of the entity, and a trigger.</summary>
      private void CheckAlarmSpec(ManagedEntity entity, AlarmSpec spec, Alarm self)
      {
         if (entity == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The alarm needs an entity.");
         }
         if (spec == null || string.IsNullOrEmpty(spec.Name) || spec.Name.Trim().Length == 0)
         {
            throw new Vmomi.Fault.InvalidName("The alarm name must not be empty.");
         }
         if (spec.Expression == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The alarm needs a trigger.");
         }
         if (AlarmsDefinedOn(entity).Any(a => a != self && a.GetInfo().Name == spec.Name))
         {
            throw new Vmomi.Fault.DuplicateName(string.Format("An alarm named '{0}' already exists.", spec.Name));
         }
      }

      private Alarm AddAlarm(string id, ManagedEntity entity, AlarmSpec spec, bool log)
      {
         Alarm alarm = Add(new Alarm(mService, id ?? NewId("alarm")));
         AlarmInfo info = new AlarmInfo();
         CopySpec(spec, info);
         info.Key = alarm.Id;
         info.Alarm = alarm;
         info.Entity = entity;
         info.LastModifiedTime = DateTime.Now;
         info.LastModifiedUser = CurrentUserName() ?? "";
         alarm.SetProperty("info", info);
         lock (mAlarms)
         {
            mAlarms.Add(alarm);
         }
         if (log)
         {
            Event e = LogEvent(new AlarmCreatedEvent { Alarm = AlarmArgument(alarm), Entity = EntityArgument(entity) }, entity, 0);
            info.CreationEventId = e.Key;
         }
         return alarm;
      }

      /// <summary>Copies the parts of a spec, as values, into a spec or an info.</summary>
      private static void CopySpec(AlarmSpec from, AlarmSpec to)
      {
         AlarmSpec copy = (AlarmSpec)from.ValueClone();
         to.Name = copy.Name.Trim();
         to.Description = copy.Description ?? "";
         to.Enabled = copy.Enabled;
         to.Expression = copy.Expression;
         to.Action = copy.Action;
         to.Setting = copy.Setting ?? new AlarmSetting();
      }

      internal Alarm CreateAlarm(ManagedEntity entity, AlarmSpec spec)
      {
         CheckAlarmSpec(entity, spec, null);
         Alarm alarm = AddAlarm(null, entity, spec, true);
         EvaluateAlarms();
         RaiseAlarmDefinitionChange(alarm);
         return alarm;
      }

      internal void ReconfigureAlarm(Alarm alarm, AlarmSpec spec)
      {
         AlarmInfo info = alarm.GetInfo();
         CheckAlarmSpec(info.Entity, spec, alarm);
         AlarmInfo changed = (AlarmInfo)info.Clone();
         CopySpec(spec, changed);
         changed.LastModifiedTime = DateTime.Now;
         changed.LastModifiedUser = CurrentUserName() ?? "";
         alarm.SetProperty("info", changed);
         LogEvent(new AlarmReconfiguredEvent { Alarm = AlarmArgument(alarm), Entity = EntityArgument(info.Entity) }, info.Entity, 0);
         EvaluateAlarms();
         RaiseAlarmDefinitionChange(alarm);
      }

      internal void RemoveAlarm(Alarm alarm)
      {
         AlarmInfo info = alarm.GetInfo();
         lock (mAlarms)
         {
            if (!mAlarms.Remove(alarm))
            {
               throw new Vmomi.Fault.ManagedObjectNotFound("The alarm has been removed.");
            }
         }
         LogEvent(new AlarmRemovedEvent { Alarm = AlarmArgument(alarm), Entity = EntityArgument(info.Entity) }, info.Entity, 0);
         EvaluateAlarms();
         lock (mObjects)
         {
            mObjects.Remove(alarm.Suid);
         }
      }

      /// <summary>Tells the client's inventory that an alarm's definition changed.</summary>
      private void RaiseAlarmDefinitionChange(Alarm alarm)
      {
         if (mService.Inventory != null)
         {
            mService.Inventory.AlarmDefinitionChanged(alarm);
         }
      }

      internal IEnumerable<Alarm> AlarmsDefinedOn(ManagedEntity entity)
      {
         lock (mAlarms)
         {
            return mAlarms.Where(a => entity == null || a.GetInfo().Entity == entity).ToList();
         }
      }

      private static AlarmEventArgument AlarmArgument(Alarm alarm)
      {
         return new AlarmEventArgument { Alarm = alarm, Name = alarm.GetInfo().Name };
      }

      private static ManagedEntityEventArgument EntityArgument(ManagedEntity entity)
      {
         return new ManagedEntityEventArgument { Entity = entity, Name = entity == null ? null : entity.GetName() };
      }

      #endregion

      #region States

      /// <summary>The entities of the inventory, from the root down.</summary>
      private List<ManagedEntity> AllEntities()
      {
         lock (mObjects)
         {
            return mObjects.Values.OfType<ManagedEntity>().ToList();
         }
      }

      /// <summary>The types of entity an expression watches.</summary>
      private static IEnumerable<Type> WatchedTypes(AlarmExpression exp)
      {
         if (exp is OrAlarmExpression) return ((OrAlarmExpression)exp).Expression.SelectMany(WatchedTypes);
         if (exp is AndAlarmExpression) return ((AndAlarmExpression)exp).Expression.SelectMany(WatchedTypes);
         if (exp is StateAlarmExpression) return new[] { ((StateAlarmExpression)exp).Type };
         if (exp is MetricAlarmExpression) return new[] { ((MetricAlarmExpression)exp).Type };
         return new Type[0];
      }

      /// <summary>The status an expression gives an entity: gray where it does not watch the entity's type.</summary>
      private static ManagedEntity.Status Evaluate(AlarmExpression exp, ManagedEntity entity)
      {
         if (exp is OrAlarmExpression || exp is AndAlarmExpression)
         {
            AlarmExpressionArray parts = exp is OrAlarmExpression ? ((OrAlarmExpression)exp).Expression : ((AndAlarmExpression)exp).Expression;
            List<ManagedEntity.Status> states = parts.Select(p => Evaluate(p, entity)).Where(s => s != ManagedEntity.Status.gray).ToList();
            if (states.Count == 0) return ManagedEntity.Status.gray;
            return exp is OrAlarmExpression ? states.Max() : states.Min();
         }
         StateAlarmExpression state = exp as StateAlarmExpression;
         if (state != null)
         {
            if (state.Type == null || !state.Type.IsInstanceOfType(entity) || state.StatePath == null) return ManagedEntity.Status.gray;
            object value = entity.GetPropertyValue(state.StatePath);
            string text = StateName(value);
            Func<string, bool> matches = wanted => !string.IsNullOrEmpty(wanted)
               && (state.Operator == StateAlarmExpression.StateOperator._is ? text == StateName(wanted) : text != StateName(wanted));
            if (matches(state.Red)) return ManagedEntity.Status.red;
            if (matches(state.Yellow)) return ManagedEntity.Status.yellow;
            return ManagedEntity.Status.green;
         }
         MetricAlarmExpression metric = exp as MetricAlarmExpression;
         if (metric != null)
         {
            return metric.Type != null && metric.Type.IsInstanceOfType(entity) ? ManagedEntity.Status.green : ManagedEntity.Status.gray;
         }
         return ManagedEntity.Status.gray;
      }

      /// <summary>
      /// A state as the server names it, to compare by: an enum value by the name of its value
      /// that the server gives (an enum may also have other names for it), without case.
      /// </summary>
      private static string StateName(object value)
      {
         if (value == null)
         {
            return null;
         }
         string name = value.ToString();
         if (value is Enum)
         {
            Type type = value.GetType();
            name = Enum.GetNames(type).Where(n => Equals(Enum.Parse(type, n), value))
               .OrderBy(n => char.IsLower(n.TrimStart('_')[0]) ? 0 : 1).First();
         }
         return name.Trim('_').ToLowerInvariant();
      }

      /// <summary>
      /// The states of the alarms that apply to an entity (those defined on it or above it), or,
      /// when triggered is set, the yellow and red states of the entity and the entities below it.
      /// </summary>
      internal IEnumerable<AlarmState> AlarmStatesOf(ManagedEntity entity, bool triggered)
      {
         List<Alarm> alarms;
         lock (mAlarms) alarms = mAlarms.ToList();
         List<AlarmState> result = new List<AlarmState>();
         IEnumerable<ManagedEntity> entities = triggered
            ? AllEntities().Where(e => Containers(e).Contains(entity))
            : new[] { entity };
         foreach (ManagedEntity e in entities)
         {
            HashSet<ManagedEntity> containers = Containers(e);
            foreach (Alarm alarm in alarms)
            {
               AlarmInfo info = alarm.GetInfo();
               if (!containers.Contains(info.Entity)) continue;
               ManagedEntity.Status status = info.Enabled ? Evaluate(info.Expression, e) : ManagedEntity.Status.gray;
               if (triggered && status != ManagedEntity.Status.red && status != ManagedEntity.Status.yellow) continue;
               result.Add(new AlarmState { Key = alarm.Id + "." + e.Id, Alarm = alarm, Entity = e, OverallStatus = status, Time = DateTime.Now });
            }
         }
         return result;
      }

      /// <summary>
      /// Works the alarm states out again and, where they changed, sets the entities' alarm
      /// states and overall status and logs the status changes.
      /// </summary>
      private void EvaluateAlarms()
      {
         foreach (ManagedEntity entity in AllEntities())
         {
            List<AlarmState> declared = AlarmStatesOf(entity, false).ToList();
            AlarmStateArray before = entity.GetDeclaredAlarmState();
            foreach (AlarmState state in declared)
            {
               AlarmState old = before.FirstOrDefault(s => s.Key == state.Key);
               if (old != null && old.OverallStatus == state.OverallStatus)
               {
                  state.Time = old.Time;
               }
               else if (old != null && WatchedTypes(state.Alarm.GetInfo().Expression).Any(t => t != null && t.IsInstanceOfType(entity)))
               {
                  LogEvent(new AlarmStatusChangedEvent
                  {
                     Alarm = AlarmArgument(state.Alarm), Entity = EntityArgument(entity),
                     From = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(old.OverallStatus),
                     To = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(state.OverallStatus)
                  }, entity, 0);
               }
            }
            if (!SameStates(before, declared) || entity.GetProperty("declaredAlarmState") == null)
            {
               entity.SetProperty("declaredAlarmState", Fill(new AlarmStateArray(), declared));
               ManagedEntity.Status worst = declared.Select(s => s.OverallStatus)
                  .Where(s => s == ManagedEntity.Status.red || s == ManagedEntity.Status.yellow)
                  .DefaultIfEmpty(ManagedEntity.Status.green).Max();
               if (entity.GetOverallStatus() != worst)
               {
                  entity.SetProperty("overallStatus", worst);
               }
            }
         }
         foreach (ManagedEntity entity in AllEntities())
         {
            List<AlarmState> triggered = AlarmStatesOf(entity, true).ToList();
            AlarmStateArray before = entity.GetTriggeredAlarmState();
            foreach (AlarmState state in triggered)
            {
               AlarmState declared = state.Entity.GetDeclaredAlarmState().FirstOrDefault(s => s.Key == state.Key);
               if (declared != null) state.Time = declared.Time;
            }
            if (!SameStates(before, triggered) || entity.GetProperty("triggeredAlarmState") == null)
            {
               entity.SetProperty("triggeredAlarmState", Fill(new AlarmStateArray(), triggered));
            }
         }
      }

      private static bool SameStates(AlarmStateArray before, List<AlarmState> after)
      {
         return before.Count == after.Count
            && before.Zip(after, (a, b) => a.Key == b.Key && a.OverallStatus == b.OverallStatus && a.Alarm == b.Alarm).All(x => x);
      }

      #endregion
   }
}
