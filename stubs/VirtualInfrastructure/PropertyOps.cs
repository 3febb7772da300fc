// Stand-in for the outside client framework's property helpers
// (VirtualInfrastructure.Utils.PropertyOps): reading a data object along a dotted path of the
// names the server gives its properties ("vm.name", "info.descriptionId"). Written from the
// callers (the event message formatting); called members only.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VirtualInfrastructure.Utils
{
   public static partial class PropertyOps
   {
      /// <summary>The property of a type that has the server's name ("name" is Name, "operator" Operator_).</summary>
      private static PropertyInfo Property(Type type, string serverName)
      {
         string name = char.ToUpperInvariant(serverName[0]) + serverName.Substring(1);
         PropertyInfo pi = type.GetProperty(name) ?? type.GetProperty(name + "_");
         if (pi == null)
         {
            throw new ArgumentException(string.Format("{0} has no property '{1}'.", type.Name, serverName));
         }
         return pi;
      }

      /// <summary>The values along the path: the value of its first name, then of the next, and so on.</summary>
      public static object[] ValuesByServerGivenPropertyName(object obj, string path)
      {
         List<object> values = new List<object>();
         object value = obj;
         foreach (string part in path.Split('.'))
         {
            if (value == null)
            {
               break;
            }
            value = Property(value.GetType(), part).GetValue(value, null);
            values.Add(value);
         }
         return values.ToArray();
      }

      /// <summary>The property the last name of the path names, following the declared types.</summary>
      public static PropertyInfo PropertyByServerGivenName(Type type, string path)
      {
         PropertyInfo pi = null;
         foreach (string part in path.Split('.'))
         {
            pi = Property(pi == null ? type : pi.PropertyType, part);
         }
         return pi;
      }
   }
}
