// The server stand-in's history (part of StandInServer, see StandInServer.cs): the tasks it ran
// and the events it logged, the history collectors that page through them, and the labels the
// task and event managers describe them with. An event is logged when a task starts (it heads
// the task's event chain) and when the task's change is done; alarms and scheduled tasks log
// theirs too. Labels are worked out from the names of the methods and event types the stand-in
// knows, not read from a table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Event;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Fields

      private readonly List<Event> mEvents = new List<Event>();
      private int mLastEventKey;
      private readonly List<CollectorState> mCollectors = new List<CollectorState>();

      /// <summary>Why the tasks started on this thread run (a schedule, an alarm); null for the user.</summary>
      [ThreadStatic]
      private static TaskReason sTaskReason;

      /// <summary>The last task started on this thread.</summary>
      [ThreadStatic]
      private static Task sLastTask;

      /// <summary>The newest items a latest page holds when the client sets no size.</summary>
      private const int DefaultLatestPageSize = 10;

      #endregion

      #region Loading

      /// <summary>
      /// Loads the history parts of the data file: the labels of the managers, the alarms, the
      /// scheduled tasks and the events logged before the stand-in started.
      /// </summary>
      private void LoadHistory(XElement data)
      {
         Content.AlarmManager = Add(new Vmomi.Alarm.AlarmManager(mService, "AlarmManager"));
         Content.ScheduledTaskManager = Add(new Vmomi.Scheduler.ScheduledTaskManager(mService, "ScheduledTaskManager"));

         Content.TaskManager.SetProperty("description", DescribeTasks());
         Content.EventManager.SetProperty("description", DescribeEvents());
         Content.AlarmManager.SetProperty("description", DescribeAlarms());

         LoadEvents(data.Element("events"));
         LoadAlarms(data.Element("alarms"));
         LoadScheduledTasks(data.Element("scheduledTasks"));
      }

      /// <summary>
      /// Events of the data file: the type, the entity, the user, and how many minutes before the
      /// start of the stand-in it was logged.
      /// </summary>
      private void LoadEvents(XElement events)
      {
         if (events == null)
         {
            return;
         }
         foreach (XElement e in events.Elements("event"))
         {
            Type type = typeof(Event).Assembly.GetType("Vmomi.Event." + (string)e.Attribute("type"), true);
            Event ev = (Event)Activator.CreateInstance(type);
            ev.UserName = (string)e.Attribute("user");
            ev.CreatedTime = DateTime.Now.AddMinutes(-((double?)e.Attribute("minutesAgo") ?? 0));
            ManagedEntity entity = (ManagedEntity)FindEntity((string)e.Attribute("entity"));
            LogEvent(ev, entity, 0);
         }
      }

      private ManagedObject FindEntity(string id)
      {
         if (id == null)
         {
            return null;
         }
         lock (mObjects)
         {
            return mObjects.Values.OfType<ManagedEntity>().FirstOrDefault(mo => mo.Id == id);
         }
      }

      #endregion

      #region Tasks

      /// <summary>
      /// A task was recorded: it gets its reason and the event that heads its chain, and the
      /// task collectors follow.
      /// </summary>
      private void TaskStarted(Task task)
      {
         TaskInfo info = task.GetInfo();
         info.Reason = sTaskReason ?? new TaskReasonUser { UserName = CurrentUserName() };
         DescribeTask(info);
         TaskEvent te = new TaskEvent();
         te.Info = info;
         LogEvent(te, info.Entity, 0);
         info.EventChainId = te.Key;
         sLastTask = task;
         RefreshCollectors(typeof(TaskHistoryCollector));
      }

      /// <summary>
      /// A task has ended: the change it made is logged in its chain, the alarms are worked out
      /// again, and the task collectors follow.
      /// </summary>
      private void TaskCompleted(Task task)
      {
         TaskInfo info = task.GetInfo();
         if (info.State_ == TaskInfo.State.success)
         {
            Event done = CompletionEvent(info);
            if (done != null)
            {
               LogEvent(done, info.Entity, info.EventChainId);
            }
         }
         RefreshCollectors(typeof(TaskHistoryCollector));
         EvaluateAlarms();
      }

      /// <summary>
      /// The event that tells what a finished task changed: for a virtual machine, the event of
      /// the power state it is in now (VmPoweredOnEvent, VmPoweredOffEvent, VmSuspendedEvent) when
      /// the task was a power operation.
      /// </summary>
      private static Event CompletionEvent(TaskInfo info)
      {
         VirtualMachine vm = info.Entity as VirtualMachine;
         if (vm == null || vm.GetRuntime() == null || !info.Name.Name.StartsWith("Power") && info.Name.Name != "Suspend")
         {
            return null;
         }
         string state = vm.GetRuntime().PowerState.ToString();
         Type type = typeof(Event).Assembly.GetType(
            "Vmomi.Event.Vm" + char.ToUpperInvariant(state[0]) + state.Substring(1) + "Event");
         return type == null ? null : (Event)Activator.CreateInstance(type);
      }

      /// <summary>Runs a call as though a schedule or an alarm started it; returns the task it made.</summary>
      internal Task RunFor(TaskReason reason, Action call)
      {
         TaskReason before = sTaskReason;
         sTaskReason = reason;
         sLastTask = null;
         try
         {
            call();
            return sLastTask;
         }
         finally
         {
            sTaskReason = before;
         }
      }

      private string CurrentUserName()
      {
         UserSession session = Content.SessionManager.GetCurrentSession();
         return session == null ? null : session.UserName;
      }

      /// <summary>The tasks recorded, oldest first.</summary>
      private IEnumerable<object> TaskHistory()
      {
         return Content.TaskManager.GetRecentTask().Select(t => (object)t.GetInfo()).Where(i => i != null);
      }

      internal TaskHistoryCollector CreateTaskCollector(TaskFilterSpec filter)
      {
         TaskHistoryCollector collector = Add(new TaskHistoryCollector(mService, NewId("session")));
         AddCollector(collector, TaskHistory, item => Selects(filter, (TaskInfo)item),
                      items => Fill(new TaskInfoArray(), items.Cast<TaskInfo>()));
         return collector;
      }

      private static bool Selects(TaskFilterSpec filter, TaskInfo info)
      {
         if (filter == null)
         {
            return true;
         }
         if (filter.State != null && filter.State.Count > 0 && !filter.State.Contains(info.State_))
         {
            return false;
         }
         if (filter.Entity != null && filter.Entity.Entity != null)
         {
            return Covers(filter.Entity.Entity, (int)filter.Entity.Recursion, info.Entity);
         }
         return true;
      }

      #endregion

      #region Events

      /// <summary>
      /// Logs an event about the entity: it gets the next key, its chain (its own key when it
      /// heads one), the time and user where unset, the entities around the entity, and its
      /// message. The event collectors follow.
      /// </summary>
      internal Event LogEvent(Event e, ManagedEntity entity, int chainId)
      {
         lock (mEvents)
         {
            e.Key = ++mLastEventKey;
            e.ChainId = chainId != 0 ? chainId : e.Key;
            if (e.CreatedTime == default(DateTime))
            {
               e.CreatedTime = DateTime.Now;
            }
            if (e.UserName == null)
            {
               e.UserName = CurrentUserName();
            }
            FillEntityArguments(e, entity);
            e.FullFormattedMessage = FormatMessage(e, FullFormatOf(e.GetType()));
            mEvents.Add(e);
         }
         RefreshCollectors(typeof(EventHistoryCollector));
         return e;
      }

      /// <summary>The datacenter, compute resource, host and virtual machine an entity lies in.</summary>
      private static void FillEntityArguments(Event e, ManagedEntity entity)
      {
         VirtualMachine vm = entity as VirtualMachine;
         HostSystem host = vm != null && vm.GetRuntime() != null ? vm.GetRuntime().Host : entity as HostSystem;
         ComputeResource cr = host != null ? host.GetParent() as ComputeResource
            : entity is ResourcePool ? ((ResourcePool)entity).GetOwner() : entity as ComputeResource;
         Datacenter dc = null;
         for (ManagedEntity p = entity; p != null && dc == null; p = p.GetParent())
         {
            dc = p as Datacenter;
         }
         if (vm != null) e.Vm = new VmEventArgument { Vm = vm, Name = vm.GetName() };
         if (host != null) e.Host = new HostEventArgument { Host = host, Name = host.GetName() };
         if (cr != null) e.ComputeResource = new ComputeResourceEventArgument { ComputeResource = cr, Name = cr.GetName() };
         if (dc != null) e.Datacenter = new DatacenterEventArgument { Datacenter = dc, Name = dc.GetName() };
      }

      /// <summary>The entities an event names, in its entity arguments and its task.</summary>
      private static IEnumerable<ManagedEntity> EntitiesOf(Event e)
      {
         foreach (PropertyInfo pi in e.GetType().GetProperties())
         {
            object value = pi.GetValue(e, null);
            if (value is EntityEventArgument)
            {
               foreach (PropertyInfo ai in value.GetType().GetProperties())
               {
                  ManagedEntity entity = ai.GetValue(value, null) as ManagedEntity;
                  if (entity != null) yield return entity;
               }
            }
            else if (value is TaskInfo && ((TaskInfo)value).Entity != null)
            {
               yield return ((TaskInfo)value).Entity;
            }
         }
      }

      internal EventHistoryCollector CreateEventCollector(EventFilterSpec filter)
      {
         EventHistoryCollector collector = Add(new EventHistoryCollector(mService, NewId("session")));
         AddCollector(collector, delegate { lock (mEvents) return mEvents.Cast<object>().ToList(); },
                      item => Selects(filter, (Event)item),
                      items => Fill(new EventArray(), items.Cast<Event>()));
         return collector;
      }

      private static bool Selects(EventFilterSpec filter, Event e)
      {
         if (filter == null)
         {
            return true;
         }
         if (filter.EventChainId.HasValue && e.ChainId != filter.EventChainId.Value)
         {
            return false;
         }
         if (filter.Time != null)
         {
            if (filter.Time.BeginTime.HasValue && e.CreatedTime.ToUniversalTime() < filter.Time.BeginTime.Value.ToUniversalTime()) return false;
            if (filter.Time.EndTime.HasValue && e.CreatedTime.ToUniversalTime() > filter.Time.EndTime.Value.ToUniversalTime()) return false;
         }
         if (filter.Category != null && !filter.Category.Contains(CategoryOf(e.GetType())))
         {
            return false;
         }
         if (filter.UserName != null)
         {
            bool system = string.IsNullOrEmpty(e.UserName);
            if (system && !filter.UserName.SystemUser) return false;
            if (!system && filter.UserName.UserList != null && !filter.UserName.UserList.Contains(e.UserName)) return false;
         }
         if (filter.Entity != null && filter.Entity.Entity != null)
         {
            return EntitiesOf(e).Any(entity => Covers(filter.Entity.Entity, (int)filter.Entity.Recursion, entity));
         }
         return true;
      }

      #endregion

      #region Entities and recursion

      /// <summary>
      /// The entities an entity lies in: its parents up to the root; for a virtual machine also its
      /// host and resource pool and theirs.
      /// </summary>
      internal static HashSet<ManagedEntity> Containers(ManagedEntity entity)
      {
         HashSet<ManagedEntity> result = new HashSet<ManagedEntity>();
         Stack<ManagedEntity> todo = new Stack<ManagedEntity>();
         todo.Push(entity);
         while (todo.Count > 0)
         {
            ManagedEntity e = todo.Pop();
            if (e == null || !result.Add(e)) continue;
            todo.Push(e.GetParent());
            VirtualMachine vm = e as VirtualMachine;
            if (vm != null)
            {
               if (vm.GetRuntime() != null) todo.Push(vm.GetRuntime().Host);
               todo.Push(vm.GetResourcePool());
            }
         }
         return result;
      }

      /// <summary>
      /// Whether the entity is the target (recursion self, 0), the target or a child of it
      /// (children, 1), or the target or anything below it (all, 2).
      /// </summary>
      private static bool Covers(ManagedEntity target, int recursion, ManagedEntity entity)
      {
         if (entity == null) return false;
         if (entity == target) return true;
         if (recursion == 0) return false;
         if (recursion == 1)
         {
            VirtualMachine vm = entity as VirtualMachine;
            return entity.GetParent() == target
               || (vm != null && ((vm.GetRuntime() != null && vm.GetRuntime().Host == target) || vm.GetResourcePool() == target));
         }
         return Containers(entity).Contains(target);
      }

      #endregion

      #region Collectors

      /// <summary>A history collector: what it reads from, what it selects, its page and cursor.</summary>
      private sealed class CollectorState
      {
         public HistoryCollector Collector;
         public Func<IEnumerable<object>> Source;
         public Func<object, bool> Selects;
         public Func<IEnumerable<object>, object> MakeArray;
         public int PageSize = DefaultLatestPageSize;
         public int Position;
      }

      private void AddCollector(HistoryCollector collector, Func<IEnumerable<object>> source,
                                Func<object, bool> selects, Func<IEnumerable<object>, object> makeArray)
      {
         CollectorState state = new CollectorState { Collector = collector, Source = source, Selects = selects, MakeArray = makeArray };
         lock (mCollectors)
         {
            mCollectors.Add(state);
         }
         Refresh(state);
      }

      private CollectorState StateOf(HistoryCollector collector)
      {
         lock (mCollectors)
         {
            CollectorState state = mCollectors.FirstOrDefault(c => c.Collector == collector);
            if (state == null)
            {
               throw new Vmomi.Fault.ManagedObjectNotFound("The history collector has been removed.");
            }
            return state;
         }
      }

      private static List<object> Items(CollectorState state)
      {
         return state.Source().Where(state.Selects).ToList();
      }

      /// <summary>Sets the latest page: the newest items selected, oldest first.</summary>
      private void Refresh(CollectorState state)
      {
         List<object> items = Items(state);
         state.Collector.SetProperty("latestPage", state.MakeArray(items.Skip(Math.Max(0, items.Count - state.PageSize))));
      }

      private void RefreshCollectors(Type collectorType)
      {
         List<CollectorState> states;
         lock (mCollectors)
         {
            states = mCollectors.Where(c => collectorType.IsInstanceOfType(c.Collector)).ToList();
         }
         foreach (CollectorState state in states)
         {
            Refresh(state);
         }
      }

      internal void SetLatestPageSize(HistoryCollector collector, int maxCount)
      {
         if (maxCount < 0)
         {
            throw new Vmomi.Fault.InvalidArgument("The page size must not be negative.");
         }
         CollectorState state = StateOf(collector);
         state.PageSize = maxCount;
         Refresh(state);
      }

      internal void RewindCollector(HistoryCollector collector)
      {
         StateOf(collector).Position = 0;
      }

      internal void ResetCollector(HistoryCollector collector)
      {
         CollectorState state = StateOf(collector);
         state.Position = Math.Max(0, Items(state).Count - state.PageSize);
      }

      /// <summary>Reads from the cursor forward (the next items) or back (the items before it).</summary>
      internal IEnumerable<T> ReadCollector<T>(HistoryCollector collector, int maxCount, bool forward)
      {
         CollectorState state = StateOf(collector);
         List<object> items = Items(state);
         state.Position = Math.Min(state.Position, items.Count);
         List<T> result;
         if (forward)
         {
            result = items.Skip(state.Position).Take(Math.Max(0, maxCount)).Cast<T>().ToList();
            state.Position += result.Count;
         }
         else
         {
            int start = Math.Max(0, state.Position - Math.Max(0, maxCount));
            result = items.Skip(start).Take(state.Position - start).Cast<T>().ToList();
            state.Position = start;
         }
         return result;
      }

      internal void RemoveCollector(HistoryCollector collector)
      {
         lock (mCollectors)
         {
            mCollectors.RemoveAll(c => c.Collector == collector);
         }
         lock (mObjects)
         {
            mObjects.Remove(collector.Suid);
         }
      }

      #endregion

      #region Labels

      /// <summary>"PowerOn" gives "Power On"; "VMotion" stays one word.</summary>
      internal static string Words(string name)
      {
         return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
      }

      /// <summary>The label of a method: its words, then the words of its type, e.g. "Power On virtual machine".</summary>
      private static string TaskLabel(string typeName, string methodName)
      {
         string type = typeName.Substring(typeName.LastIndexOf('.') + 1);
         return Words(methodName) + " " + Words(type).ToLowerInvariant();
      }

      /// <summary>
      /// The task manager's labels: one for each method the stand-in's type metadata names, keyed
      /// "Type.Method" as a task's description id is (for the entity types that have the method),
      /// and one for each task state.
      /// </summary>
      private static TaskDescription DescribeTasks()
      {
         TaskDescription description = new TaskDescription();
         description.MethodInfo = new ElementDescriptionArray();
         HashSet<string> keys = new HashSet<string>();
         foreach (MethodName method in MetaTypeMethods())
         {
            // A method of an entity type is also a method of the entity types derived from it,
            // and a task's description id names the type of its entity.
            Type declaring = typeof(ManagedEntity).Assembly.GetType("Vmomi." + method.TypeName);
            IEnumerable<string> typeNames = new[] { method.TypeName };
            if (declaring != null && typeof(ManagedEntity).IsAssignableFrom(declaring))
            {
               typeNames = typeNames.Concat(declaring.Assembly.GetTypes()
                  .Where(t => t.Namespace == "Vmomi" && declaring.IsAssignableFrom(t)).Select(t => t.Name));
            }
            foreach (string typeName in typeNames)
            {
               string key = typeName + "." + method.Name;
               if (keys.Add(key))
               {
                  string label = TaskLabel(typeName, method.Name);
                  description.MethodInfo.Append(new ElementDescription { Key = key, Label = label, Summary = label });
               }
            }
         }
         description.State = EnumDescriptions(typeof(TaskInfo.State));
         return description;
      }

      private static IEnumerable<MethodName> MetaTypeMethods()
      {
         Stack<Type> types = new Stack<Type>(typeof(MetaTypes).GetNestedTypes());
         while (types.Count > 0)
         {
            Type t = types.Pop();
            foreach (Type nested in t.GetNestedTypes()) types.Push(nested);
            foreach (FieldInfo fi in t.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
               if (fi.FieldType == typeof(MethodName)) yield return (MethodName)fi.GetValue(null);
            }
         }
      }

      /// <summary>Adds the label of a task's description id when the labels lack it.</summary>
      private void DescribeTask(TaskInfo info)
      {
         TaskDescription description = Content.TaskManager.GetDescription();
         if (info.DescriptionId == null || description.MethodInfo.Any(ed => ed.Key == info.DescriptionId))
         {
            return;
         }
         TaskDescription changed = (TaskDescription)description.Clone();
         changed.MethodInfo = Fill(new ElementDescriptionArray(), description.MethodInfo);
         string label = TaskLabel(info.Entity != null ? info.Entity.TypeName : info.Name.TypeName, info.Name.Name);
         changed.MethodInfo.Append(new ElementDescription { Key = info.DescriptionId, Label = label, Summary = label });
         Content.TaskManager.SetProperty("description", changed);
      }

      /// <summary>The label of a task's description id, from the task manager's labels.</summary>
      private string TaskLabelOf(string descriptionId)
      {
         ElementDescription ed = Content.TaskManager.GetDescription().MethodInfo.FirstOrDefault(d => d.Key == descriptionId);
         return ed != null ? ed.Label : descriptionId;
      }

      /// <summary>Labels of the values of an enum, keyed by the names the server gives them.</summary>
      internal static ElementDescriptionArray EnumDescriptions(Type enumType)
      {
         ElementDescriptionArray result = new ElementDescriptionArray();
         foreach (string key in Enum.GetValues(enumType).Cast<Enum>().Distinct().Select(v => VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(v)))
         {
            string label = Words(key.Trim('_')).ToLowerInvariant();
            label = char.ToUpperInvariant(label[0]) + label.Substring(1);
            result.Append(new ElementDescription { Key = key, Label = label, Summary = label });
         }
         return result;
      }

      /// <summary>The category of an event type: error for errors and failures, warning for what is missing or not done, else info.</summary>
      private static string CategoryOf(Type eventType)
      {
         string[] words = Words(eventType.Name).Split(' ');
         if (words.Contains("Error") || words.Contains("Failed")) return "error";
         if (words.Contains("No") || words.Contains("Not")) return "warning";
         return "info";
      }

      private static string CategoryLabel(string category)
      {
         return char.ToUpperInvariant(category[0]) + category.Substring(1);
      }

      /// <summary>
      /// The event manager's labels: its categories and, for each event type, its category,
      /// description and message format, worked out from the type's name and what it names.
      /// </summary>
      private static EventDescription DescribeEvents()
      {
         EventDescription description = new EventDescription();
         description.Category = new ElementDescriptionArray();
         foreach (string category in new[] { "info", "warning", "error" })
         {
            description.Category.Append(new ElementDescription { Key = category, Label = CategoryLabel(category), Summary = CategoryLabel(category) });
         }
         description.EventInfo = new EventDescription.EventDetailArray();
         foreach (Type t in typeof(Event).Assembly.GetTypes().Where(t => typeof(Event).IsAssignableFrom(t)).OrderBy(t => t.Name))
         {
            EventDescription.EventDetail detail = new EventDescription.EventDetail();
            detail.Key = t;
            detail.Category = CategoryLabel(CategoryOf(t));
            detail.Description = Sentence(EventWords(t));
            detail.FullFormat = FullFormatOf(t);
            detail.FormatOnDatacenter = "";
            detail.FormatOnComputeResource = "";
            detail.FormatOnHost = "";
            detail.FormatOnVm = typeof(MigrationEvent).IsAssignableFrom(t) ? "{fault.message}" : "";
            description.EventInfo.Append(detail);
         }
         return description;
      }

      private static List<string> EventWords(Type t)
      {
         string name = t.Name.EndsWith("Event") && t.Name.Length > "Event".Length ? t.Name.Substring(0, t.Name.Length - "Event".Length) : t.Name;
         return Words(name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
      }

      private static string Sentence(IEnumerable<string> words)
      {
         string s = string.Join(" ", words).ToLowerInvariant();
         return s.Length == 0 ? s : char.ToUpperInvariant(s[0]) + s.Substring(1);
      }

      /// <summary>
      /// The message format of an event type: what it is about (its virtual machine, host, alarm,
      /// scheduled task or task), then the rest of its name, then the other values it carries;
      /// e.g. "{vm.name} powered on" or "Alarm '{alarm.name}' created on {entity.name}".
      /// </summary>
      private static string FullFormatOf(Type t)
      {
         if (typeof(TaskEvent).IsAssignableFrom(t))
         {
            return "Task: {info.descriptionId}";
         }
         List<string> words = EventWords(t);
         string subject = null;
         Action<string[]> drop = prefix =>
         {
            if (words.Take(prefix.Length).SequenceEqual(prefix)) words.RemoveRange(0, prefix.Length);
         };
         if (typeof(AlarmEvent).IsAssignableFrom(t))
         {
            subject = "Alarm '{alarm.name}'";
            drop(new[] { "Alarm" });
         }
         else if (typeof(ScheduledTaskEvent).IsAssignableFrom(t))
         {
            subject = "Scheduled task '{scheduledTask.name}'";
            drop(new[] { "Scheduled", "Task" });
         }
         else if (typeof(VmEvent).IsAssignableFrom(t))
         {
            subject = "{vm.name}";
            drop(new[] { "Vm" });
         }
         else if (typeof(HostEvent).IsAssignableFrom(t))
         {
            subject = "{host.name}:";
            drop(new[] { "Host" });
         }
         StringBuilder format = new StringBuilder(subject ?? "");
         string rest = string.Join(" ", words).ToLowerInvariant();
         if (format.Length > 0 && rest.Length > 0) format.Append(' ');
         format.Append(subject == null ? Sentence(words) : rest);
         List<PropertyInfo> carried = new List<PropertyInfo>();
         for (Type b = t; b != typeof(Event) && b != null; b = b.BaseType)
         {
            carried.AddRange(b.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
         }
         foreach (PropertyInfo pi in carried)
         {
            string token = char.ToLowerInvariant(pi.Name[0]) + pi.Name.Substring(1);
            if (pi.PropertyType == typeof(ManagedEntityEventArgument))
            {
               format.Append(typeof(ScheduledTaskEvent).IsAssignableFrom(t) ? " for {" : " on {").Append(token).Append(".name}");
            }
            else if (pi.PropertyType == typeof(string))
            {
               format.Append(' ').Append(token).Append(" {").Append(token).Append('}');
            }
            else if (pi.PropertyType == typeof(HostEventArgument))
            {
               format.Append(' ').Append(Words(pi.Name).ToLowerInvariant()).Append(" {").Append(token).Append(".name}");
            }
         }
         return format.ToString().TrimEnd(':', ' ');
      }

      /// <summary>Fills the {path} places of a format with the event's values.</summary>
      private string FormatMessage(Event e, string format)
      {
         return Regex.Replace(format, "{([0-9a-zA-Z.]+)}", m =>
         {
            object value = e;
            foreach (string part in m.Groups[1].Value.Split('.'))
            {
               if (value == null) break;
               PropertyInfo pi = value.GetType().GetProperty(char.ToUpperInvariant(part[0]) + part.Substring(1));
               if (value is TaskInfo && part == "descriptionId")
               {
                  return TaskLabelOf(((TaskInfo)value).DescriptionId);
               }
               value = pi == null ? null : pi.GetValue(value, null);
            }
            return value == null ? "" : value.ToString();
         });
      }

      #endregion
   }
}
