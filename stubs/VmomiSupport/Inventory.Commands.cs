// Stand-in for the outside client framework's inventory cache (see Inventory.cs), written from
// the calls the client's commands, toolbars and context menus make: the topology view of the
// inventory (parents, children, names and change notices), names reserved for new children, the
// one folder of a single-host inventory, and what the nodes tell about their entity (a
// datacenter's root folders, a cluster's DRS and HA settings, a host's product and
// capabilities, a machine's host). Called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using Vmomi;

namespace VmomiSupport
{
   public partial class InventoryTreeNode
   {
      /// <summary>The entity of the parent node, or null at the root.</summary>
      public ManagedEntity Parent
      {
         get { return ParentNode == null ? null : ParentNode.ManagedObject; }
      }
   }

   public partial class DatacenterNode
   {
      /// <summary>The node of the datacenter's host folder.</summary>
      public FolderNode RootComputeResourceFolder
      {
         get { return RootFolder(((Datacenter)ManagedObject).GetHostFolder()); }
      }

      /// <summary>The node of the datacenter's virtual machine folder.</summary>
      public FolderNode RootVirtualMachineFolder
      {
         get { return RootFolder(((Datacenter)ManagedObject).GetVmFolder()); }
      }

      private FolderNode RootFolder(Folder folder)
      {
         return childNodes.OfType<FolderNode>().FirstOrDefault(n => n.ManagedObject == folder);
      }
   }

   public partial class ClusterNode
   {
      private Vmomi.Cluster.ConfigInfoEx Configuration
      {
         get { return ((ClusterComputeResource)ManagedObject).GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx; }
      }

      public Vmomi.Cluster.DrsConfigInfo DrsConfig
      {
         get { return Configuration == null ? null : Configuration.DrsConfig; }
      }

      public Vmomi.Cluster.DasConfigInfo DasConfig
      {
         get { return Configuration == null ? null : Configuration.DasConfig; }
      }
   }

   public partial class HostSystemNode
   {
      /// <summary>The product the host runs.</summary>
      public AboutInfo AboutInfo
      {
         get { return (AboutInfo)ManagedObject.GetProperty("product"); }
      }

      /// <summary>What the host can do.</summary>
      public Vmomi.Host.Capability Capability
      {
         get { return ((HostSystem)ManagedObject).GetCapability(); }
      }

      /// <summary>True for a host of a product line older than the server's own API.</summary>
      public bool IsLegacy()
      {
         AboutInfo about = AboutInfo;
         return about != null && about.Version != null && about.Version.StartsWith("2.");
      }
   }

   public partial class VirtualMachineNode
   {
      /// <summary>The host the machine runs on.</summary>
      public HostSystem Host
      {
         get { return ((VirtualMachine)ManagedObject).GetRuntime().Host; }
      }

      public bool MultipleSnapshotsSupported
      {
         get
         {
            Vmomi.Vm.Capability capability = ((VirtualMachine)ManagedObject).GetCapability();
            return capability != null && capability.MultipleSnapshotsSupported;
         }
      }
   }

   public partial class InventoryData
   {
      private readonly List<KeyValuePair<ManagedEntity, string>> mNameReservations = new List<KeyValuePair<ManagedEntity, string>>();
      private Inventory.Topology mTopology;

      /// <summary>The inventory seen as entities, their parents and children.</summary>
      public Inventory.Topology Topology
      {
         get
         {
            if (mTopology == null)
            {
               mTopology = new Inventory.Topology(this);
            }
            return mTopology;
         }
      }

      /// <summary>The nodes of the objects the inventory holds, in their order.</summary>
      public IList<InventoryTreeNode> GetNodes(ManagedObject[] objects)
      {
         return objects.Select(o => GetNode(o)).Where(n => n != null).ToList();
      }

      /// <summary>The virtual machine folder of a single-host inventory; null when the inventory has datacenters.</summary>
      public Folder SingleHostRootVmFolder
      {
         get
         {
            if (!IsSingleHost) return null;
            lock (mNodes) return mNodes.Keys.OfType<Datacenter>().Select(d => d.GetVmFolder()).FirstOrDefault();
         }
      }

      /// <summary>True when a host of the cluster is connected.</summary>
      public bool ClusterHasConnectedHosts(ClusterComputeResource cluster)
      {
         return cluster.GetHost().Any(h => h.GetRuntime() != null
                                           && h.GetRuntime().ConnectionState == HostSystem.ConnectionState.connected);
      }

      /// <summary>
      /// A name for a new child of the type under the parent ("New Folder", then "New Folder (1)",
      /// ...) that no child and no other reservation has; it stays reserved until discarded.
      /// </summary>
      public string ReserveUniqueNameForNewChild(ManagedEntity parent, Type childType)
      {
         string baseName = "New " + string.Concat(childType.Name.Select((c, i) => i > 0 && char.IsUpper(c) ? " " + c : c.ToString()));
         InventoryTreeNode node = GetNode(parent);
         HashSet<string> taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
         if (node != null)
         {
            foreach (InventoryTreeNode child in node.childNodes) taken.Add(child.Name);
         }
         Folder folder = parent as Folder;
         if (folder != null)
         {
            foreach (ManagedEntity child in folder.GetChildEntity()) taken.Add(child.GetName());
         }
         lock (mNameReservations)
         {
            foreach (KeyValuePair<ManagedEntity, string> r in mNameReservations.Where(r => r.Key == parent)) taken.Add(r.Value);
            string name = baseName;
            for (int i = 1; taken.Contains(name); i++)
            {
               name = string.Format("{0} ({1})", baseName, i);
            }
            mNameReservations.Add(new KeyValuePair<ManagedEntity, string>(parent, name));
            return name;
         }
      }

      /// <summary>Gives back the name reserved last.</summary>
      public void DiscardLatestChildNameReservation()
      {
         lock (mNameReservations)
         {
            if (mNameReservations.Count > 0) mNameReservations.RemoveAt(mNameReservations.Count - 1);
         }
      }
   }
}

namespace VmomiSupport.Inventory
{
   /// <summary>What changed in the inventory: entities added, changed and removed.</summary>
   public partial class TopologyChangeEventArgs : EventArgs
   {
      public TopologyChangeEventArgs(IList<ManagedEntity> added, IList<ManagedEntity> modified, IList<ManagedEntity> removed)
      {
         EntitiesAdded = added;
         EntitiesModified = modified;
         EntitiesRemoved = removed;
      }

      public IList<ManagedEntity> EntitiesAdded { get; private set; }
      public IList<ManagedEntity> EntitiesModified { get; private set; }
      public IList<ManagedEntity> EntitiesRemoved { get; private set; }
   }

   public delegate void TopologyChangeHandler(TopologyChangeEventArgs args);

   /// <summary>The inventory seen as entities: parents, children, names, and change notices.</summary>
   public partial class Topology
   {
      private readonly InventoryData mInventory;
      private TopologyChangeHandler mChangeListeners;

      internal Topology(InventoryData inventory)
      {
         mInventory = inventory;
      }

      /// <summary>Told, on the UI thread, which entities the inventory added, changed and removed.</summary>
      public event TopologyChangeHandler ChangeListeners
      {
         add
         {
            if (mChangeListeners == null)
            {
               mInventory.InventoryChangeListeners += OnInventoryChange;
            }
            mChangeListeners += value;
         }
         remove
         {
            mChangeListeners -= value;
            if (mChangeListeners == null)
            {
               mInventory.InventoryChangeListeners -= OnInventoryChange;
            }
         }
      }

      private void OnInventoryChange(InventoryData inventory, List<InventoryTreeNode> changedNodes, List<InventoryTreeNode> removedNodes)
      {
         TopologyChangeHandler listeners = mChangeListeners;
         if (listeners == null)
         {
            return;
         }
         List<ManagedEntity> changed = changedNodes.Select(n => n.ManagedObject).Distinct().ToList();
         List<ManagedEntity> removed = removedNodes.Select(n => n.ManagedObject).Distinct().ToList();
         listeners(new TopologyChangeEventArgs(new List<ManagedEntity>(), changed, removed));
      }

      public bool Exists(ManagedEntity entity)
      {
         return mInventory.Contains(entity);
      }

      public ManagedEntity ParentOf(ManagedEntity entity)
      {
         return mInventory.GetParent(entity);
      }

      public IList<ManagedEntity> ChildrenOf(ManagedEntity entity)
      {
         InventoryTreeNode node = mInventory.GetNode(entity);
         return node == null ? new List<ManagedEntity>() : node.childNodes.Select(n => n.ManagedObject).ToList();
      }

      public string NameOf(ManagedEntity entity)
      {
         return mInventory.GetName(entity);
      }
   }

   /// <summary>Look-ups over the topology.</summary>
   public static partial class Util
   {
      /// <summary>The first child of the entity of the type T, or null.</summary>
      public static T AnyChildOfType<T>(ManagedEntity entity, Topology topology) where T : ManagedEntity
      {
         return entity == null ? null : topology.ChildrenOf(entity).OfType<T>().FirstOrDefault();
      }
   }
}
