// Stand-in for the outside client framework's inventory (VmomiSupport.InventoryData): the
// connection the inventory belongs to, the one host of a connection straight to a host, an
// object found by its server-unique id ("Type:id"), and a machine's resource pool. Written from
// the callers; called members only.
using System.Linq;
using VirtualInfrastructure;
using Vmomi;

namespace VmomiSupport
{
   public partial class InventoryData
   {
      public BaseService Service { get { return mService; } }

      /// <summary>The inventory object with the server-unique id, or null.</summary>
      public ManagedObject GetObjectFromSuid(string suid)
      {
         lock (mNodes) return mNodes.Keys.FirstOrDefault(mo => mo.Suid == suid);
      }

      /// <summary>The host of a single-host inventory; null when the inventory holds folders of hosts.</summary>
      public IHostSystem SingleHost
      {
         get
         {
            if (!IsSingleHost) return null;
            lock (mNodes) return mNodes.Keys.OfType<HostSystem>().FirstOrDefault();
         }
      }
   }

   public partial class VirtualMachineNode
   {
      /// <summary>The resource pool the machine runs in; null for a template.</summary>
      public ResourcePool ResourcePool
      {
         get { return ((VirtualMachine)ManagedObject).GetResourcePool(); }
      }
   }
}

namespace Vmomi
{
   /// <summary>What a host managed object is known by.</summary>
   public interface IHostSystem
   {
   }

   public partial class HostSystem : IHostSystem
   {
   }
}
