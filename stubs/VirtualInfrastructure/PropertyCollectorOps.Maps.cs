// Stand-in for the outside client framework's property-collector helpers (see
// PropertyCollectorOps.cs): a traversal along one property path, and the select specs for several
// paths at once. Written from the callers (the maps, which follow hosts and virtual machines to
// their datastores and networks); called members only.
using static Vmomi.Core.PropertyCollector;

namespace VirtualInfrastructure.Utils
{
   public static partial class PropertyCollectorOps
   {
      /// <summary>A traversal from an object of the path's managed object type along the path.</summary>
      public static TraversalSpec ToTraversalSpec(PropertyPath path)
      {
         TraversalSpec spec = TraversalSpec.NewInstance();
         spec.Type = TypeOf(path.TypeName);
         spec.Path = path;
         return spec;
      }

      /// <summary>One traversal for each path, in the order given.</summary>
      public static SelectionSpecArray ToSelectSpecs(params PropertyPath[] paths)
      {
         SelectionSpecArray specs = new SelectionSpecArray();
         foreach (PropertyPath path in paths)
         {
            specs.Append(ToTraversalSpec(path));
         }
         return specs;
      }
   }
}
