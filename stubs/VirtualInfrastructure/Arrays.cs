// Stand-in for the outside client framework's plain-value arrays and optional values
// (VirtualInfrastructure.StringArray, ArrayObject, IntOptional) and the copy of a typed array
// (DataArray.ValueClone). Written from the callers; called members only.
using System;
using System.Collections.Generic;

namespace VirtualInfrastructure
{
   /// <summary>
   /// An array the server hands back, of any item type: callers read its length and walk its
   /// items through this. Every typed array (DataArray) is one.
   /// </summary>
   public abstract partial class ArrayObject : System.Collections.IEnumerable
   {
      public int Count { get { return ItemCount(); } }

      protected abstract int ItemCount();

      protected abstract System.Collections.IEnumerator Items();

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return Items(); }

      public static bool IsNullOrEmpty(ArrayObject array)
      {
         return array == null || array.Count == 0;
      }

      /// <summary>
      /// A typed array holding the items of the list: the array type of the first item's type
      /// (such as TaskInfoArray for TaskInfo items), or the plain DataArray of that type.
      /// </summary>
      public static ArrayObject CreateInstance(System.Collections.IList list)
      {
         Type itemType = list.Count > 0 && list[0] != null ? list[0].GetType() : typeof(object);
         Type plain = typeof(DataArray<>).MakeGenericType(itemType);
         Type arrayType = plain;
         foreach (Type t in itemType.Assembly.GetTypes())
         {
            if (t.BaseType == plain)
            {
               arrayType = t;
               break;
            }
         }
         ArrayObject array = (ArrayObject)Activator.CreateInstance(arrayType);
         System.Reflection.MethodInfo append = arrayType.GetMethod("Append");
         foreach (object item in list)
         {
            append.Invoke(array, new object[] { item });
         }
         return array;
      }
   }

   /// <summary>An array of strings, such as privilege ids or session keys.</summary>
   public partial class StringArray : DataArray<string>
   {
      public StringArray() { }
      public StringArray(IEnumerable<string> items) : base(items) { }
   }

   public partial class DataArray<T> : ArrayObject
   {
      protected override int ItemCount() { return Count; }

      protected override System.Collections.IEnumerator Items() { return GetEnumerator(); }

      /// <summary>A new array of the same type holding the same items.</summary>
      public DataArray<T> ValueClone()
      {
         DataArray<T> copy = (DataArray<T>)Activator.CreateInstance(GetType());
         foreach (T item in this) copy.Append(item);
         return copy;
      }
   }

   /// <summary>An int that may be left unset (null): an unset argument means "no limit".</summary>
   public partial class IntOptional
   {
      public IntOptional(int value) { Value = value; }
      public int Value { get; private set; }

      public static implicit operator IntOptional(int value) { return new IntOptional(value); }
      public override string ToString() { return Value.ToString(); }
   }
}
