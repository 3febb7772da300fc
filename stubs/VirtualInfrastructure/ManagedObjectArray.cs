// Stand-in for the outside client framework's array of managed objects
// (VirtualInfrastructure.ManagedObjectArray), which selections of the inventory are passed in.
// Written from the callers (the toolbars); called members only.
using System.Linq;

namespace VirtualInfrastructure
{
   /// <summary>A typed array of managed objects.</summary>
   public partial class ManagedObjectArray : DataArray<ManagedObject>
   {
      /// <summary>True when both arrays hold the same objects, in any order.</summary>
      public bool IsEquivalent(ManagedObjectArray other)
      {
         return other != null && Count == other.Count && this.All(other.Contains) && other.All(Contains);
      }
   }
}
