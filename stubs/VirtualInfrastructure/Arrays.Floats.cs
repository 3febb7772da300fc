// Stand-in for the outside client framework's array of floats (namespace VirtualInfrastructure):
// the bucket dividers of the DRS charts. Written from the callers (the cluster's histogram
// charts); called members only.
using System.Collections.Generic;

namespace VirtualInfrastructure
{
   public partial class FloatArray : DataArray<float>
   {
      public FloatArray() { }
      public FloatArray(IEnumerable<float> items) : base(items) { }
   }
}
