// Stand-in for the outside client framework's update manager (VmomiSupport.UpdatesManager): a
// change to one member of a keyed array property (such as one session of the session list) is
// sent as a member change, array["key"], to the filters that watch the array. Written from the
// callers that read such changes.
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using static Vmomi.Core.PropertyCollector;

namespace VmomiSupport
{
   public partial class UpdatesManager
   {
      /// <summary>Tells the filters watching the array of the object that a member changed.</summary>
      internal void MemberChanged(ManagedObject changed, PropertyPath arrayPath, string key, Change.Op op, object value)
      {
         List<KeyValuePair<Filter, UpdatesHandler>> filters;
         lock (mFilters) filters = mFilters.ToList();
         foreach (var f in filters)
         {
            Filter filter = f.Key;
            HashSet<ManagedObject> objects;
            lock (mFilters)
            {
               if (!mObjects.TryGetValue(filter, out objects) || !objects.Contains(changed)) continue;
            }
            if (!Paths(filter, changed).Any(p => p.Path == arrayPath.Path || arrayPath.Path.StartsWith(p.Path + ".")))
            {
               continue;
            }
            ObjectUpdate ou = new ObjectUpdate { Kind_ = ObjectUpdate.Kind.modify, Obj = changed };
            ou.ChangeSet.Append(new Change { Name = PropertyPath.ForArrayMember(arrayPath, key, null), Op_ = op, Val = value });
            FilterUpdateArray fua = Updates(filter, new[] { ou });
            UpdatesHandler handler = f.Value;
            mService.Post(delegate { handler(fua); });
         }
      }
   }
}
