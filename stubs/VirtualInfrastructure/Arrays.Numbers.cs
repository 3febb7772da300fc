// Stand-in for the outside client framework's arrays of numbers (namespace VirtualInfrastructure):
// the typed arrays of ints and longs the data types hold, such as an affinity set or the NPIV
// world wide names. Written from the callers (VMConfig); called members only.
using System.Collections.Generic;

namespace VirtualInfrastructure
{
   public partial class IntArray : DataArray<int>
   {
      public IntArray() { }
      public IntArray(IEnumerable<int> items) : base(items) { }
   }

   public partial class LongArray : DataArray<long>
   {
      public LongArray() { }
      public LongArray(IEnumerable<long> items) : base(items) { }
   }
}
