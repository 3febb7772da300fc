// Stand-in for the outside client framework's inventory cache (see Inventory.cs): what the
// inventory lists and property pages read from the nodes: a host's summary and configuration
// issues, the networks of hosts and machines (pushed to their listeners), whether a datastore is
// accessible, and counts of the entities below an entity. Written from the callers; called
// members only.
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using Vmomi;

namespace VmomiSupport
{
   public partial class HostSystemNode
   {
      public delegate void SummaryChangeHandler(HostSystemNode node, Vmomi.Host.Summary summary);
      public delegate void NetworksChangeHandler(HostSystemNode node, NetworkArray networks);

      private SummaryChangeHandler mSummaryChangeListeners;
      private NetworksChangeHandler mNetworksChangeListeners;

      /// <summary>The host's configuration issues, such as no datastore configured; null for none.</summary>
      public Vmomi.Event.EventArray ConfigIssues
      {
         get { return (Vmomi.Event.EventArray)ManagedObject.GetProperty("configIssue"); }
      }

      /// <summary>
      /// The host's summary: a new listener hears it at once, and again whenever the host's data
      /// changes.
      /// </summary>
      public event SummaryChangeHandler SummaryChangeListeners
      {
         add
         {
            if (mSummaryChangeListeners == null)
            {
               DataChangeListeners += RaiseSummaryChange;
            }
            mSummaryChangeListeners += value;
            value(this, ((HostSystem)ManagedObject).GetSummary());
         }
         remove
         {
            mSummaryChangeListeners -= value;
            if (mSummaryChangeListeners == null)
            {
               DataChangeListeners -= RaiseSummaryChange;
            }
         }
      }

      private void RaiseSummaryChange(InventoryTreeNode node)
      {
         SummaryChangeHandler listeners = mSummaryChangeListeners;
         if (listeners != null) listeners(this, ((HostSystem)ManagedObject).GetSummary());
      }

      /// <summary>
      /// The host's networks: a new listener hears them at once, and again whenever the host's
      /// data changes.
      /// </summary>
      public event NetworksChangeHandler NetworksChangeListeners
      {
         add
         {
            if (mNetworksChangeListeners == null)
            {
               DataChangeListeners += RaiseNetworksChange;
            }
            mNetworksChangeListeners += value;
            value(this, ((HostSystem)ManagedObject).GetNetwork());
         }
         remove
         {
            mNetworksChangeListeners -= value;
            if (mNetworksChangeListeners == null)
            {
               DataChangeListeners -= RaiseNetworksChange;
            }
         }
      }

      private void RaiseNetworksChange(InventoryTreeNode node)
      {
         NetworksChangeHandler listeners = mNetworksChangeListeners;
         if (listeners != null) listeners(this, ((HostSystem)ManagedObject).GetNetwork());
      }
   }

   public partial class VirtualMachineNode
   {
      public delegate void NetworksChangeHandler(VirtualMachineNode node, NetworkArray networks);

      private NetworksChangeHandler mNetworksChangeListeners;

      /// <summary>
      /// The machine's networks: a new listener hears them at once, and again whenever the
      /// machine's data changes.
      /// </summary>
      public event NetworksChangeHandler NetworksChangeListeners
      {
         add
         {
            if (mNetworksChangeListeners == null)
            {
               DataChangeListeners += RaiseNetworksChange;
            }
            mNetworksChangeListeners += value;
            value(this, ((VirtualMachine)ManagedObject).GetNetwork());
         }
         remove
         {
            mNetworksChangeListeners -= value;
            if (mNetworksChangeListeners == null)
            {
               DataChangeListeners -= RaiseNetworksChange;
            }
         }
      }

      private void RaiseNetworksChange(InventoryTreeNode node)
      {
         NetworksChangeHandler listeners = mNetworksChangeListeners;
         if (listeners != null) listeners(this, ((VirtualMachine)ManagedObject).GetNetwork());
      }
   }

   public partial class DatastoreNode
   {
      /// <summary>Whether the datastore can be reached.</summary>
      public bool Accessible
      {
         get
         {
            Datastore.Summary summary = ((Datastore)ManagedObject).GetSummary();
            return summary != null && summary.Accessible;
         }
      }
   }
}

namespace VmomiSupport.Inventory
{
   /// <summary>Which entities of an entity are counted: those it contains, at any depth.</summary>
   public enum ContainmentType
   {
      Children
   }

   public static partial class Util
   {
      /// <summary>How many entities of the type the entity contains (each counted once).</summary>
      public static int ChildCountOfType<T>(ManagedEntity entity, ContainmentType containment, Topology topology)
         where T : ManagedEntity
      {
         HashSet<ManagedEntity> found = new HashSet<ManagedEntity>();
         Collect<T>(entity, topology, found, new HashSet<ManagedEntity>());
         return found.Count;
      }

      private static void Collect<T>(ManagedEntity entity, Topology topology, HashSet<ManagedEntity> found,
                                     HashSet<ManagedEntity> visited) where T : ManagedEntity
      {
         if (!visited.Add(entity))
         {
            return;
         }
         foreach (ManagedEntity child in topology.ChildrenOf(entity))
         {
            if (child is T) found.Add(child);
            Collect<T>(child, topology, found, visited);
         }
      }
   }
}
