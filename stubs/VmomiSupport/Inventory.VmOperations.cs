// Stand-in for the outside client framework's inventory topology (VmomiSupport.Inventory.Topology,
// see Inventory.Commands.cs): the resource pool a virtual machine runs in. Written from the
// callers (the migration facade); called members only.
using Vmomi;

namespace VmomiSupport.Inventory
{
   public partial class Topology
   {
      /// <summary>The resource pool the virtual machine is in, or null.</summary>
      public ResourcePool ResourcePoolOf(VirtualMachine vm)
      {
         return vm == null ? null : mInventory.ResourcePoolFor[vm];
      }
   }
}
