using System.Collections.Generic;
using Vmomi;
using VmomiSupport;

namespace VpxClient.CommonUtils.Util
{
   /// <summary>
   /// Helpers over the inventory for picking what a command works on.
   /// </summary>
   public class Utils
   {
      private Utils() { }

      /// <summary>
      /// The hosts in or below the entities, each once, in the order found: a host is itself, a
      /// compute resource or cluster gives its hosts, a folder or datacenter the hosts below it.
      /// </summary>
      public static HostSystemArray RetrieveHosts(InventoryData inventory, ManagedEntity[] entities)
      {
         HostSystemArray hosts = new HostSystemArray();
         HashSet<HostSystem> found = new HashSet<HostSystem>();
         foreach (ManagedEntity entity in entities)
         {
            InventoryTreeNode node = inventory.GetNode(entity);
            if (node != null)
            {
               CollectHosts(node, hosts, found);
            }
            else if (entity is HostSystem && found.Add((HostSystem)entity))
            {
               hosts.Append((HostSystem)entity);
            }
         }
         return hosts;
      }

      private static void CollectHosts(InventoryTreeNode node, HostSystemArray hosts, HashSet<HostSystem> found)
      {
         HostSystem host = node.ManagedObject as HostSystem;
         if (host != null)
         {
            if (found.Add(host))
            {
               hosts.Append(host);
            }
            return;
         }
         foreach (InventoryTreeNode child in node.childNodes)
         {
            CollectHosts(child, hosts, found);
         }
      }
   }
}
