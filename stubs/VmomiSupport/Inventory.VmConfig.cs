// Stand-in for the outside client framework's inventory cache (VmomiSupport.InventoryData): the
// node of an object as the kind of node the caller expects. Adds to Inventory.cs. Written from
// the callers (the virtual machine properties editor's disk page); called members only.
using VirtualInfrastructure;

namespace VmomiSupport
{
   public partial class InventoryData
   {
      /// <summary>The object's node when it is of the kind asked for, else null.</summary>
      public T GetNode<T>(ManagedObject mo) where T : InventoryTreeNode
      {
         return GetNode(mo) as T;
      }
   }
}
