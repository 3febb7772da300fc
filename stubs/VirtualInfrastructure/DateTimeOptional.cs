// Stand-in for the outside client framework's optional time value
// (VirtualInfrastructure.DateTimeOptional): a time the server may leave unset (null), such as the
// last or next run of a scheduled task. Written from the callers; called members only.
using System;

namespace VirtualInfrastructure
{
   public partial class DateTimeOptional
   {
      public DateTimeOptional(DateTime value) { Value = value; }
      public DateTime Value { get; private set; }

      public static implicit operator DateTimeOptional(DateTime value) { return new DateTimeOptional(value); }
      public override string ToString() { return Value.ToString(); }
   }
}
