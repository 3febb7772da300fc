// Stand-in for the outside client framework's typed arrays (VirtualInfrastructure.DataArray),
// beside Core.cs: putting an item at a place. Written from the callers (the add-networking
// wizard puts the new port group and switch first in its preview configuration); called members
// only.
namespace VirtualInfrastructure
{
   public partial class DataArray<T>
   {
      public void Insert(int index, T item) { mItems.Insert(index, item); }
   }
}
