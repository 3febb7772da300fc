// Stand-in for the outside client framework's update manager (VmomiSupport.UpdatesManager): the
// property filters a client makes, and the updates they send when the stand-in server's objects
// change. Written from the callers; called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using static Vmomi.Core.PropertyCollector;

namespace VirtualInfrastructure
{
   public delegate void UpdatesHandler(FilterUpdateArray updates);
   public delegate void FilterCreationHandler(CreateFilterArgs e);

   public partial class CreateFilterArgs : EventArgs
   {
      public CreateFilterArgs(Filter filter, Exception error)
      {
         Filter = filter;
         Error = error;
      }

      public Filter Filter { get; private set; }
      public Exception Error { get; private set; }
   }
}

namespace VmomiSupport
{
   public partial class UpdatesManager
   {
      private readonly BaseService mService;
      private readonly List<KeyValuePair<Filter, UpdatesHandler>> mFilters = new List<KeyValuePair<Filter, UpdatesHandler>>();
      private readonly Dictionary<Filter, HashSet<ManagedObject>> mObjects = new Dictionary<Filter, HashSet<ManagedObject>>();

      internal UpdatesManager(BaseService service)
      {
         mService = service;
      }

      public event Action<Exception> OnUpdateRetrievalError;

      /// <summary>
      /// Makes a filter: the handler hears the current values at once, then every change.
      /// </summary>
      public Filter CreateFilter(FilterCreationHandler created, FilterSpec spec, bool partialUpdates, UpdatesHandler handler)
      {
         Filter filter = new Filter(mService, mService.Server.NewId("filter"), spec, partialUpdates);
         HashSet<ManagedObject> objects = new HashSet<ManagedObject>(ObjectSet(spec));
         lock (mFilters)
         {
            mFilters.Add(new KeyValuePair<Filter, UpdatesHandler>(filter, handler));
            mObjects[filter] = objects;
         }
         FilterUpdateArray initial = Updates(filter, objects.Select(mo => Enter(filter, mo)));
         mService.Post(delegate
         {
            if (created != null) created(new CreateFilterArgs(filter, null));
            if (initial.Count > 0) handler(initial);
         });
         return filter;
      }

      public Filter CreateFilter(FilterSpec spec, bool partialUpdates, UpdatesHandler handler)
      {
         return CreateFilter(null, spec, partialUpdates, handler);
      }

      public void Remove(Filter filter)
      {
         lock (mFilters)
         {
            mFilters.RemoveAll(f => f.Key == filter);
            mObjects.Remove(filter);
         }
      }

      public void RemoveAssociatedFilters(UpdatesHandler handler)
      {
         lock (mFilters)
         {
            foreach (var f in mFilters.Where(f => f.Value == handler).ToList())
            {
               mFilters.Remove(f);
               mObjects.Remove(f.Key);
            }
         }
      }

      /// <summary>The objects a spec selects, following its traversal specs.</summary>
      internal static IEnumerable<ManagedObject> ObjectSet(FilterSpec spec)
      {
         HashSet<ManagedObject> result = new HashSet<ManagedObject>();
         foreach (ObjectSpec os in spec.ObjectSet)
         {
            if (os.Obj == null) continue;
            Dictionary<string, TraversalSpec> named = new Dictionary<string, TraversalSpec>();
            Collect(os.SelectSet, named);
            if (!os.Skip) result.Add(os.Obj);
            Traverse(os.Obj, os.SelectSet, named, result, new HashSet<string>());
         }
         return result;
      }

      private static void Collect(SelectionSpecArray specs, Dictionary<string, TraversalSpec> named)
      {
         foreach (SelectionSpec s in specs)
         {
            TraversalSpec ts = s as TraversalSpec;
            if (ts != null && ts.Name != null && !named.ContainsKey(ts.Name))
            {
               named[ts.Name] = ts;
               Collect(ts.SelectSet, named);
            }
            else if (ts != null && ts.Name == null)
            {
               // Named specs may sit below an unnamed one.
               Collect(ts.SelectSet, named);
            }
         }
      }

      private static void Traverse(ManagedObject mo, SelectionSpecArray specs, Dictionary<string, TraversalSpec> named,
                                   HashSet<ManagedObject> result, HashSet<string> visited)
      {
         foreach (SelectionSpec s in specs)
         {
            TraversalSpec ts = s as TraversalSpec;
            if (ts == null && s.Name != null) named.TryGetValue(s.Name, out ts);
            if (ts == null || ts.Type == null || !ts.Type.IsInstanceOfType(mo)) continue;
            if (!visited.Add(mo.Suid + "/" + ts.Path)) continue;
            object value = mo.GetPropertyValue(ts.Path);
            IEnumerable<ManagedObject> next = value is ManagedObject
               ? new[] { (ManagedObject)value }
               : (value as System.Collections.IEnumerable ?? new object[0]).OfType<ManagedObject>();
            foreach (ManagedObject n in next)
            {
               if (!ts.Skip) result.Add(n);
               Traverse(n, ts.SelectSet, named, result, visited);
            }
         }
      }

      private static IEnumerable<PropertyPath> Paths(Filter filter, ManagedObject mo)
      {
         foreach (PropertySpec ps in filter.Spec.PropSet)
         {
            if (ps.Type != null && !ps.Type.IsInstanceOfType(mo)) continue;
            foreach (PropertyPath path in ps.PathSet) yield return path;
         }
      }

      private static ObjectUpdate Enter(Filter filter, ManagedObject mo)
      {
         ObjectUpdate ou = new ObjectUpdate();
         ou.Kind_ = ObjectUpdate.Kind.enter;
         ou.Obj = mo;
         foreach (PropertyPath path in Paths(filter, mo).Distinct())
         {
            ou.ChangeSet.Append(new Change { Name = path, Op_ = Change.Op.assign, Val = mo.GetPropertyValue(path) });
         }
         return ou;
      }

      private static FilterUpdateArray Updates(Filter filter, IEnumerable<ObjectUpdate> objectUpdates)
      {
         FilterUpdate fu = new FilterUpdate();
         fu.Filter = filter;
         foreach (ObjectUpdate ou in objectUpdates) fu.ObjectSet.Append(ou);
         FilterUpdateArray result = new FilterUpdateArray();
         if (fu.ObjectSet.Count > 0) result.Append(fu);
         return result;
      }

      /// <summary>
      /// A property change: objects that joined or left a filter's set enter or leave, and a
      /// watched path of the changed object is sent again.
      /// </summary>
      internal void PropertyChanged(ManagedObject changed, string name)
      {
         List<KeyValuePair<Filter, UpdatesHandler>> filters;
         lock (mFilters) filters = mFilters.ToList();
         foreach (var f in filters)
         {
            Filter filter = f.Key;
            HashSet<ManagedObject> before;
            lock (mFilters)
            {
               if (!mObjects.TryGetValue(filter, out before)) continue;
            }
            HashSet<ManagedObject> after = new HashSet<ManagedObject>(ObjectSet(filter.Spec));
            List<ObjectUpdate> updates = new List<ObjectUpdate>();
            foreach (ManagedObject mo in after.Where(o => !before.Contains(o)))
            {
               updates.Add(Enter(filter, mo));
            }
            foreach (ManagedObject mo in before.Where(o => !after.Contains(o)))
            {
               updates.Add(new ObjectUpdate { Kind_ = ObjectUpdate.Kind.leave, Obj = mo });
            }
            if (before.Contains(changed) && after.Contains(changed))
            {
               ObjectUpdate ou = new ObjectUpdate { Kind_ = ObjectUpdate.Kind.modify, Obj = changed };
               foreach (PropertyPath path in Paths(filter, changed).Distinct())
               {
                  string top = path.Path.Split('.')[0];
                  if (top == name)
                  {
                     // A watched path is always sent whole when its top property is set, whatever
                     // the partial-updates flag says, whereas the real property collector reports
                     // only the nested change when that flag is true.
                     ou.ChangeSet.Append(new Change { Name = path, Op_ = Change.Op.assign, Val = changed.GetPropertyValue(path) });
                  }
               }
               if (ou.ChangeSet.Count > 0) updates.Add(ou);
            }
            lock (mFilters) mObjects[filter] = after;
            FilterUpdateArray fua = Updates(filter, updates);
            if (fua.Count > 0)
            {
               UpdatesHandler handler = f.Value;
               mService.Post(delegate
               {
                  // A filter removed before its update is handed on hears nothing more.
                  bool held;
                  lock (mFilters) held = mObjects.ContainsKey(filter);
                  if (held) handler(fua);
               });
            }
         }
      }
   }
}
