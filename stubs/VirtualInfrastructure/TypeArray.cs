// Stand-in for the outside client framework's array of types (VirtualInfrastructure.TypeArray),
// as the virtual machine editor names the kinds of disk it accepts. Written from the callers.
using System;

namespace VirtualInfrastructure
{
   public partial class TypeArray : DataArray<Type>
   {
   }
}
