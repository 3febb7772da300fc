// Stand-in for the outside client framework's plain-value arrays and optional values
// (VirtualInfrastructure.StringArray, ArrayObject, IntOptional) and the copy of a typed array
// (DataArray.ValueClone). Written from the callers; called members only.
using System;
using System.Collections.Generic;

namespace VirtualInfrastructure
{
   /// <summary>An array the server hands back; callers read its length through this.</summary>
   public interface ArrayObject
   {
      int Count { get; }
   }

   /// <summary>An array of strings, such as privilege ids or session keys.</summary>
   public partial class StringArray : DataArray<string>, ArrayObject
   {
      public StringArray() { }
      public StringArray(IEnumerable<string> items) : base(items) { }
   }

   public partial class DataArray<T>
   {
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
