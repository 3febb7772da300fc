/*
 * Carries the inventory selection that UserControlNavView reports to its listeners: the selected
 * host, cluster or resource pool, a root resource pool, and the inventory tree node looked up for
 * the selected object. Each constructor fills only the fields that fit its kind of selection and
 * leaves the rest null. The caller may set the public fields afterwards, as the host case does
 * with ComputeResource.
 */
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClientCommon;
using VpxClientCommon.Util;

namespace VpxClient.VMMigration
{
   /// Class NavViewEventArgs.
   /// 
   public class NavViewEventArgs : System.EventArgs
   {
      #region Member Variables

      public Vmomi.HostSystem HostSystem;

      public Vmomi.ClusterComputeResource ClusterComputeResource;

      public Vmomi.ComputeResource ComputeResource;

      public Vmomi.ResourcePool ResourcePool;

      public VmomiSupport.InventoryTreeNode InventoryTreeNode;
      #endregion
      #region Constructor
      public NavViewEventArgs(Vmomi.HostSystem hostSystem, Vmomi.ResourcePool rootPool)
      {
         VpxDebug.Assert(null != hostSystem);
         
         HostSystem = hostSystem;
         ResourcePool = rootPool;
         InventoryTreeNode = Globals.Vmomi.Service.Inventory.GetNode(hostSystem);
      }

      public NavViewEventArgs(Vmomi.ClusterComputeResource cluster, Vmomi.ResourcePool rootPool)
      {
         VpxDebug.Assert(null != cluster);
         // A cluster is stored twice so listeners can read it either as a cluster or as a plain
         // ComputeResource; the host constructor leaves both fields null.
         ComputeResource = ClusterComputeResource = cluster;
         ResourcePool = rootPool;
         InventoryTreeNode = Globals.Vmomi.Service.Inventory.GetNode(cluster);
      }

      public NavViewEventArgs(Vmomi.ResourcePool resourcePool)
      {
         VpxDebug.Assert(null != resourcePool);

         ResourcePool = resourcePool;

         InventoryTreeNode = 
            Globals.Vmomi.Service.Inventory.GetNode(resourcePool);
      }
      #endregion
   }
}
