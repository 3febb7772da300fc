// Stand-in for the outside client framework's optional values (namespace VirtualInfrastructure):
// a bool or long the server may leave unset. The data types hold them as nullable values; these
// wrappers are what the callers cast to, written from the callers (VMConfig, the OVF import).
using System;

namespace VirtualInfrastructure
{
   /// <summary>A bool that may be left unset (null).</summary>
   public partial class BoolOptional
   {
      public BoolOptional(bool value) { Value = value; }
      public bool Value { get; private set; }

      public static implicit operator BoolOptional(bool value) { return new BoolOptional(value); }
      public static explicit operator bool(BoolOptional value) { return value.Value; }
      public static implicit operator bool?(BoolOptional value) { return value == null ? (bool?)null : value.Value; }
      public override string ToString() { return Value.ToString(); }
   }

   /// <summary>A long that may be left unset (null).</summary>
   public partial class LongOptional
   {
      public LongOptional(long value) { Value = value; }
      public long Value { get; private set; }

      public static implicit operator LongOptional(long value) { return new LongOptional(value); }
      public static implicit operator long(LongOptional value) { return value.Value; }
      public static implicit operator long?(LongOptional value) { return value == null ? (long?)null : value.Value; }
      public override string ToString() { return Value.ToString(); }
   }

   public partial class IntOptional
   {
      public static implicit operator int?(IntOptional value) { return value == null ? (int?)null : value.Value; }
   }
}
