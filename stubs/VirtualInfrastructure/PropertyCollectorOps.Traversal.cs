// Stand-in for the outside client framework's property-collector helpers (see
// PropertyCollectorOps.cs): a traversal along one property path. Written from the callers (the
// shared datastore list); called members only.
using static Vmomi.Core.PropertyCollector;

namespace VirtualInfrastructure.Utils
{
   public static partial class PropertyCollectorOps
   {
      /// <summary>
      /// Select specs that go from an object of the path's managed object type along the path,
      /// e.g. from a host to its datastores.
      /// </summary>
      public static SelectionSpecArray ToSelectSpecs(PropertyPath path)
      {
         TraversalSpec spec = TraversalSpec.NewInstance();
         spec.Type = TypeOf(path.TypeName);
         spec.Path = path;
         SelectionSpecArray specs = new SelectionSpecArray();
         specs.Append(spec);
         return specs;
      }
   }
}
