// Stand-in for the outside client framework's handling of property paths into keyed arrays
// (VirtualInfrastructure.PropertyPath): a change to one member of an array such as
// sessionList["key"].lastActiveTime names the array, the member's key and the path inside it.
// Written from the callers; called members only.
using System;
using System.Reflection;

namespace VirtualInfrastructure
{
   public partial class PropertyPath
   {
      /// <summary>True when this path is the other path, or a member or property below it.</summary>
      public bool IsSubPropertyOf(PropertyPath other)
      {
         return mPath == other.Path
            || mPath.StartsWith(other.Path + ".", StringComparison.Ordinal)
            || mPath.StartsWith(other.Path + "[", StringComparison.Ordinal);
      }

      /// <summary>The key of the array member this path names, as in array["key"]; else null.</summary>
      public string GetArrayKeyAt(PropertyPath arrayPath)
      {
         string prefix = arrayPath.Path + "[";
         if (!mPath.StartsWith(prefix, StringComparison.Ordinal)) return null;
         int end = mPath.IndexOf(']', prefix.Length);
         if (end < 0) return null;
         return mPath.Substring(prefix.Length, end - prefix.Length).Trim('"');
      }

      /// <summary>The path inside the array member this path names, or null for the member itself.</summary>
      public PropertyPath GetNestedProperty(PropertyPath arrayPath)
      {
         if (GetArrayKeyAt(arrayPath) == null) return null;
         int end = mPath.IndexOf(']', arrayPath.Path.Length);
         if (end + 1 >= mPath.Length || mPath[end + 1] != '.') return null;
         return new PropertyPath(mPath.Substring(end + 2));
      }

      /// <summary>The path of a property of the array member with the given key.</summary>
      public static PropertyPath ForArrayMember(PropertyPath arrayPath, string key, string nested)
      {
         string path = arrayPath.Path + "[\"" + key + "\"]";
         return new PropertyPath(arrayPath.TypeName, nested == null ? path : path + "." + nested);
      }
   }
}

namespace VirtualInfrastructure.Utils
{
   public static partial class PropertyCollectorOps
   {
      /// <summary>Sets the value a change carries on the data object, following the dotted path.</summary>
      public static void ApplyChangeToDataObject(PropertyPath path, object value, object dataObject)
      {
         string[] parts = path.Path.Split('.');
         object target = dataObject;
         for (int i = 0; i < parts.Length && target != null; i++)
         {
            string part = char.ToUpperInvariant(parts[i][0]) + parts[i].Substring(1);
            PropertyInfo pi = target.GetType().GetProperty(part) ?? target.GetType().GetProperty(part + "_");
            if (pi == null) return;
            if (i == parts.Length - 1)
            {
               pi.SetValue(target, value, null);
            }
            else
            {
               target = pi.GetValue(target, null);
            }
         }
      }
   }
}
