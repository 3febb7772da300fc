// Stand-in for the outside client framework's typed arrays (VirtualInfrastructure.DataArray),
// beside Core.cs: emptying an array and removing one item by its place. Written from the callers
// (the alarm lists keep the alarm states they can't show yet in one); called members only.
namespace VirtualInfrastructure
{
   public partial class DataArray<T>
   {
      public void Clear() { mItems.Clear(); }
      public void RemoveAt(int index) { mItems.RemoveAt(index); }
   }
}
