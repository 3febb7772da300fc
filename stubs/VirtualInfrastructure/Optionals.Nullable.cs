// Stand-in for the outside client framework's optional values (see Optionals.cs): an unset value
// (null) of a data type's nullable bool is an unset optional. Written from the callers (the
// snapshot manager reads a snapshot's lock flag this way).

namespace VirtualInfrastructure
{
   public partial class BoolOptional
   {
      public static implicit operator BoolOptional(bool? value) { return value == null ? null : new BoolOptional(value.Value); }
   }
}
