// Stand-in for the outside client framework's property-collector helpers
// (VirtualInfrastructure.Utils.PropertyCollectorOps). Written from the callers; called members only.
using System;
using static Vmomi.Core.PropertyCollector;

namespace VirtualInfrastructure.Utils
{
   public static partial class PropertyCollectorOps
   {
      /// <summary>A spec for one path of the path's managed object type.</summary>
      public static PropertySpec ToPropertySpec(PropertyPath path)
      {
         PropertySpec spec = PropertySpec.NewInstance();
         spec.Type = TypeOf(path.TypeName);
         spec.PathSet.Append(path);
         return spec;
      }

      /// <summary>The Vmomi class of a type name such as "Host.StorageSystem".</summary>
      internal static Type TypeOf(string typeName)
      {
         if (typeName == null) return null;
         string name = "Vmomi." + typeName;
         Type t = typeof(Vmomi.ManagedEntity).Assembly.GetType(name);
         int dot = name.LastIndexOf('.');
         while (t == null && dot > 0)
         {
            name = name.Substring(0, dot) + "+" + name.Substring(dot + 1);
            t = typeof(Vmomi.ManagedEntity).Assembly.GetType(name);
            dot = name.LastIndexOf('.', dot - 1);
         }
         return t;
      }
   }
}
