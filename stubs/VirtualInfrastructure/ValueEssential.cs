// Stand-in for the outside client framework's value semantics of data (namespace
// VirtualInfrastructure): IValueEssential, what data objects and arrays are (copied by value,
// compared by value), and the Optional attribute that marks the members of a spec that may be
// left unset, so that a caller can null the ones that did not change. Written from the callers
// (the virtual machine properties editor builds its reconfiguration spec with them); called
// members only.
using System;
using System.Collections;
using System.Reflection;

namespace VirtualInfrastructure
{
   /// <summary>Data that is copied and compared by value.</summary>
   public interface IValueEssential
   {
      /// <summary>A copy that shares nothing changeable with this one.</summary>
      object ValueClone();

      /// <summary>True when the other holds the same values.</summary>
      bool IsEquivalent(object other);
   }

   /// <summary>Marks a member of a data object that may be left unset (null).</summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
   public sealed class OptionalAttribute : Attribute
   {
   }

   public partial class DataObject : IValueEssential
   {
      object IValueEssential.ValueClone()
      {
         return ValueClone();
      }

      /// <summary>
      /// True when the other is a data object of the same type whose public properties hold the
      /// same values: data objects and arrays compared by value, anything else by Equals.
      /// </summary>
      public bool IsEquivalent(object other)
      {
         if (ReferenceEquals(this, other))
         {
            return true;
         }
         if (other == null || other.GetType() != GetType())
         {
            return false;
         }
         foreach (PropertyInfo pi in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            if (!pi.CanRead || pi.GetIndexParameters().Length > 0)
            {
               continue;
            }
            if (!Equivalent(pi.GetValue(this, null), pi.GetValue(other, null)))
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>Two values compared as IsEquivalent does.</summary>
      internal static bool Equivalent(object a, object b)
      {
         if (ReferenceEquals(a, b))
         {
            return true;
         }
         if (a == null || b == null)
         {
            return false;
         }
         IValueEssential ve = a as IValueEssential;
         if (ve != null)
         {
            return ve.IsEquivalent(b);
         }
         if (a is Array && b is Array)
         {
            Array x = (Array)a;
            Array y = (Array)b;
            if (x.Length != y.Length)
            {
               return false;
            }
            for (int i = 0; i < x.Length; i++)
            {
               if (!Equivalent(x.GetValue(i), y.GetValue(i)))
               {
                  return false;
               }
            }
            return true;
         }
         return a.Equals(b);
      }
   }

   public abstract partial class ArrayObject : IValueEssential
   {
      /// <summary>True when an item equals the one given.</summary>
      public bool Contains(object item)
      {
         foreach (object i in this)
         {
            if (Equals(i, item))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>A new array of the same type holding copies of the items, data copied by value.</summary>
      public ArrayObject ValueClone()
      {
         ArrayObject copy = (ArrayObject)Activator.CreateInstance(GetType());
         MethodInfo append = GetType().GetMethod("Append");
         foreach (object item in this)
         {
            append.Invoke(copy, new object[] { DataObject.CopyValue(item) });
         }
         return copy;
      }

      object IValueEssential.ValueClone()
      {
         return ValueClone();
      }

      /// <summary>True when the other is an array of the same type with equivalent items in order.</summary>
      public bool IsEquivalent(object other)
      {
         ArrayObject o = other as ArrayObject;
         if (o == null || o.GetType() != GetType() || o.Count != Count)
         {
            return false;
         }
         IEnumerator x = ((IEnumerable)this).GetEnumerator();
         IEnumerator y = ((IEnumerable)o).GetEnumerator();
         while (x.MoveNext() && y.MoveNext())
         {
            if (!DataObject.Equivalent(x.Current, y.Current))
            {
               return false;
            }
         }
         return true;
      }
   }
}
