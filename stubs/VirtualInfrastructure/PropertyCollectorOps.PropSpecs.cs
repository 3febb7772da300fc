// Stand-in for the outside client framework's property-collector helpers (see
// PropertyCollectorOps.cs): the property specs for a set of property paths, one spec for each
// managed object type the paths belong to. Written from the callers (the task, event, alarm and
// scheduled-task lists); called members only.
using System.Collections.Generic;
using static Vmomi.Core.PropertyCollector;

namespace VirtualInfrastructure.Utils
{
   public static partial class PropertyCollectorOps
   {
      /// <summary>Property specs asking for the paths, grouped by the type each path belongs to.</summary>
      public static PropertySpecArray ToPropSpecs(params PropertyPath[] paths)
      {
         PropertySpecArray specs = new PropertySpecArray();
         Dictionary<string, PropertySpec> byType = new Dictionary<string, PropertySpec>();
         foreach (PropertyPath path in paths)
         {
            string typeName = path.TypeName ?? "";
            PropertySpec spec;
            if (!byType.TryGetValue(typeName, out spec))
            {
               spec = PropertySpec.NewInstance();
               spec.Type = TypeOf(path.TypeName);
               byType[typeName] = spec;
               specs.Append(spec);
            }
            spec.PathSet.Append(path);
         }
         return specs;
      }
   }
}
