// Stand-in for the outside client framework's copy of a data object (DataObject.ValueClone): a
// copy by value, so that changing the copy, or anything it holds, leaves the original as it was.
// Managed objects are references to server objects and are shared, not copied. Written from the
// callers (the alarm dialog and lists edit copies of alarm definitions); called members only.
using System;
using System.Collections;
using System.Reflection;

namespace VirtualInfrastructure
{
   public partial class DataObject
   {
      /// <summary>A copy of this object and of the data objects and arrays it holds.</summary>
      public DataObject ValueClone()
      {
         DataObject copy = (DataObject)MemberwiseClone();
         foreach (PropertyInfo pi in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            if (!pi.CanRead || !pi.CanWrite || pi.GetIndexParameters().Length > 0)
            {
               continue;
            }
            object value = pi.GetValue(this, null);
            object cloned = CopyValue(value);
            if (!ReferenceEquals(cloned, value))
            {
               pi.SetValue(copy, cloned, null);
            }
         }
         return copy;
      }

      /// <summary>Data objects and arrays are copied by value; anything else is kept as it is.</summary>
      internal static object CopyValue(object value)
      {
         if (value is DataObject)
         {
            return ((DataObject)value).ValueClone();
         }
         if (value is Array)
         {
            return ((Array)value).Clone();
         }
         Type t = value == null ? null : value.GetType();
         while (t != null && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(DataArray<>)))
         {
            t = t.BaseType;
         }
         if (t != null)
         {
            object copy = Activator.CreateInstance(value.GetType());
            MethodInfo append = value.GetType().GetMethod("Append");
            foreach (object item in (IEnumerable)value)
            {
               append.Invoke(copy, new[] { CopyValue(item) });
            }
            return copy;
         }
         return value;
      }
   }
}
