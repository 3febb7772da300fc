// Stand-in for the outside client framework's array of signed bytes (namespace
// VirtualInfrastructure), the form in which the server hands out binary data such as the public
// key of guest customization. Written from the callers (the customization wizard); called members
// only.
using System.Collections.Generic;

namespace VirtualInfrastructure
{
   public partial class SbyteArray : DataArray<sbyte>
   {
      public SbyteArray() { }
      public SbyteArray(IEnumerable<sbyte> items) : base(items) { }
   }
}
