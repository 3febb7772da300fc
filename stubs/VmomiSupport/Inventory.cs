// Stand-in for the outside client framework's inventory cache (VmomiSupport.InventoryData and its
// tree nodes): a tree of the server's entities that follows their changes and tells its
// listeners. Written from the callers; called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using Vmomi;

namespace VmomiSupport
{
   public delegate void InventoryChangeHandler(InventoryData inventory, List<InventoryTreeNode> changedNodes,
                                               List<InventoryTreeNode> removedNodes);
   public delegate void InventoryNodeChangeHandler(InventoryTreeNode node);

   /// <summary>One entity in the inventory tree.</summary>
   public partial class InventoryTreeNode
   {
      internal InventoryTreeNode(ManagedEntity entity)
      {
         ManagedObject = entity;
         childNodes = new List<InventoryTreeNode>();
      }

      public ManagedEntity ManagedObject { get; private set; }
      public string Name { get { return ManagedObject.GetName(); } }
      public InventoryTreeNode ParentNode { get; internal set; }
      public List<InventoryTreeNode> childNodes { get; private set; }

      public event InventoryNodeChangeHandler DataChangeListeners;
      public event InventoryNodeChangeHandler NodeRemovalListeners;

      internal void RaiseDataChange()
      {
         if (DataChangeListeners != null) DataChangeListeners(this);
      }

      internal void RaiseRemoval()
      {
         if (NodeRemovalListeners != null) NodeRemovalListeners(this);
      }

      public override string ToString()
      {
         return Name;
      }
   }

   public partial class FolderNode : InventoryTreeNode
   {
      internal FolderNode(Folder folder) : base(folder) { }

      /// <summary>The type of entity the folder holds, from its childType; null for none.</summary>
      public Type FolderType
      {
         get
         {
            foreach (string t in ((Folder)ManagedObject).GetChildType())
            {
               if (t == "Datacenter") return typeof(Datacenter);
               if (t == "ComputeResource") return typeof(ComputeResource);
               if (t == "VirtualMachine") return typeof(VirtualMachine);
            }
            return null;
         }
      }
   }

   public partial class DatacenterNode : InventoryTreeNode
   {
      internal DatacenterNode(Datacenter dc) : base(dc) { }
   }

   public partial class ComputeResourceNode : InventoryTreeNode
   {
      internal ComputeResourceNode(ComputeResource cr) : base(cr) { }

      /// <summary>The node of the only host of a standalone compute resource.</summary>
      public HostSystemNode HostSystemNode
      {
         get { return childNodes.OfType<HostSystemNode>().FirstOrDefault(); }
      }

      public ResourcePoolNode RootResourcePool
      {
         get { return childNodes.OfType<ResourcePoolNode>().FirstOrDefault(); }
      }
   }

   public partial class ClusterNode : ComputeResourceNode
   {
      internal ClusterNode(ClusterComputeResource cluster) : base(cluster) { }

      public int NumHosts { get { return childNodes.OfType<HostSystemNode>().Count(); } }
   }

   public partial class HostSystemNode : InventoryTreeNode
   {
      internal HostSystemNode(HostSystem host) : base(host) { }

      public HostSystem.ConnectionState ConnectionState
      {
         get { return ((HostSystem)ManagedObject).GetRuntime().ConnectionState; }
      }

      public bool InMaintenanceMode
      {
         get { return ((HostSystem)ManagedObject).GetRuntime().InMaintenanceMode; }
      }
   }

   public partial class ResourcePoolNode : InventoryTreeNode
   {
      internal ResourcePoolNode(ResourcePool pool) : base(pool) { }
   }

   public partial class VirtualMachineNode : InventoryTreeNode
   {
      internal VirtualMachineNode(VirtualMachine vm) : base(vm) { }

      public VirtualMachine.PowerState PowerState
      {
         get { return ((VirtualMachine)ManagedObject).GetRuntime().PowerState; }
      }

      public bool IsTemplate
      {
         get { return ((VirtualMachine)ManagedObject).GetConfig().Template; }
      }
   }

   public partial class DatastoreNode : InventoryTreeNode
   {
      internal DatastoreNode(Datastore ds) : base(ds) { }
   }

   public partial class NetworkNode : InventoryTreeNode
   {
      internal NetworkNode(Network network) : base(network) { }
   }

   /// <summary>A look-up of the inventory by managed object.</summary>
   public partial class InventoryLookup<T>
   {
      private readonly Func<ManagedObject, T> mFind;

      internal InventoryLookup(Func<ManagedObject, T> find)
      {
         mFind = find;
      }

      public T this[ManagedObject mo]
      {
         get { return mFind(mo); }
      }
   }

   /// <summary>
   /// The inventory tree: folders hold their children, a datacenter its host and virtual machine
   /// folders and its datastores and networks, a compute resource its hosts and root resource
   /// pool, a resource pool its child pools and virtual machines. Virtual machines outside any
   /// pool (templates) hang under their folder.
   /// </summary>
   public partial class InventoryData
   {
      private readonly BaseService mService;
      private readonly Dictionary<ManagedObject, InventoryTreeNode> mNodes = new Dictionary<ManagedObject, InventoryTreeNode>();
      private bool mActivated;

      private static readonly HashSet<string> TreeProperties = new HashSet<string>
         { "childEntity", "vmFolder", "hostFolder", "datastore", "network", "host", "resourcePool", "vm" };

      internal InventoryData(BaseService service)
      {
         mService = service;
         Root = Build(service.Server.RootFolder, null);
      }

      public event InventoryChangeHandler InventoryChangeListeners;

      public InventoryTreeNode Root { get; private set; }
      public Folder RootFolder { get { return (Folder)Root.ManagedObject; } }

      /// <summary>A connection straight to one host rather than to the management server.</summary>
      public bool IsSingleHost { get { return mService.Server.HostAgent != null; } }

      /// <summary>Turning the inventory on sends its first update: every node, as changed.</summary>
      public bool Activated
      {
         get { return mActivated; }
         set
         {
            bool first = value && !mActivated;
            mActivated = value;
            if (first)
            {
               List<InventoryTreeNode> all;
               lock (mNodes) all = mNodes.Values.ToList();
               mService.Post(delegate { Raise(all, new List<InventoryTreeNode>()); });
            }
         }
      }

      private InventoryTreeNode Build(ManagedEntity entity, InventoryTreeNode parent)
      {
         InventoryTreeNode node;
         lock (mNodes)
         {
            if (!mNodes.TryGetValue(entity, out node))
            {
               node = NewNode(entity);
               mNodes[entity] = node;
            }
         }
         node.ParentNode = parent;
         node.childNodes.Clear();
         foreach (ManagedEntity child in Children(entity))
         {
            node.childNodes.Add(Build(child, node));
         }
         return node;
      }

      private static InventoryTreeNode NewNode(ManagedEntity entity)
      {
         if (entity is Folder) return new FolderNode((Folder)entity);
         if (entity is Datacenter) return new DatacenterNode((Datacenter)entity);
         if (entity is ClusterComputeResource) return new ClusterNode((ClusterComputeResource)entity);
         if (entity is ComputeResource) return new ComputeResourceNode((ComputeResource)entity);
         if (entity is HostSystem) return new HostSystemNode((HostSystem)entity);
         if (entity is ResourcePool) return new ResourcePoolNode((ResourcePool)entity);
         if (entity is VirtualMachine) return new VirtualMachineNode((VirtualMachine)entity);
         if (entity is Datastore) return new DatastoreNode((Datastore)entity);
         if (entity is Network) return new NetworkNode((Network)entity);
         return new InventoryTreeNode(entity);
      }

      private static IEnumerable<ManagedEntity> Children(ManagedEntity entity)
      {
         if (entity is Folder)
         {
            return ((Folder)entity).GetChildEntity();
         }
         if (entity is Datacenter)
         {
            Datacenter dc = (Datacenter)entity;
            return new ManagedEntity[] { dc.GetHostFolder(), dc.GetVmFolder() }.Where(f => f != null)
               .Concat(dc.GetDatastore()).Concat(dc.GetNetwork());
         }
         if (entity is ComputeResource)
         {
            ComputeResource cr = (ComputeResource)entity;
            IEnumerable<ManagedEntity> hosts = cr.GetHost();
            return cr.GetResourcePool() == null ? hosts : hosts.Concat(new[] { cr.GetResourcePool() });
         }
         if (entity is ResourcePool)
         {
            ResourcePool pool = (ResourcePool)entity;
            return pool.GetResourcePool().Cast<ManagedEntity>().Concat(pool.GetVm());
         }
         return new ManagedEntity[0];
      }

      public InventoryTreeNode GetNode(ManagedObject mo)
      {
         if (mo == null) return null;
         lock (mNodes)
         {
            InventoryTreeNode node;
            return mNodes.TryGetValue(mo, out node) ? node : null;
         }
      }

      public bool Contains(ManagedObject mo)
      {
         return GetNode(mo) != null;
      }

      public string GetName(ManagedObject mo)
      {
         ManagedEntity entity = mo as ManagedEntity;
         return entity == null ? null : entity.GetName();
      }

      public ManagedEntity GetParent(ManagedObject mo)
      {
         InventoryTreeNode node = GetNode(mo);
         return node == null || node.ParentNode == null ? null : node.ParentNode.ManagedObject;
      }

      private T Ancestor<T>(ManagedObject mo) where T : ManagedEntity
      {
         for (InventoryTreeNode node = GetNode(mo); node != null; node = node.ParentNode)
         {
            if (node.ManagedObject is T) return (T)node.ManagedObject;
         }
         return null;
      }

      /// <summary>Look-ups read as inventory.DatacenterFor[mo] and the like.</summary>
      public InventoryLookup<Datacenter> DatacenterFor { get { return new InventoryLookup<Datacenter>(FindDatacenter); } }
      public InventoryLookup<ComputeResource> ComputeResourceFor { get { return new InventoryLookup<ComputeResource>(FindComputeResource); } }
      public InventoryLookup<HostSystem> HostFor { get { return new InventoryLookup<HostSystem>(FindHost); } }
      public InventoryLookup<ResourcePool> ResourcePoolFor { get { return new InventoryLookup<ResourcePool>(FindResourcePool); } }

      private Datacenter FindDatacenter(ManagedObject mo)
      {
         return Ancestor<Datacenter>(mo);
      }

      /// <summary>The compute resource of a host, pool or virtual machine (through its host).</summary>
      private ComputeResource FindComputeResource(ManagedObject mo)
      {
         VirtualMachine vm = mo as VirtualMachine;
         if (vm != null && vm.GetRuntime().Host != null)
         {
            mo = vm.GetRuntime().Host;
         }
         return Ancestor<ComputeResource>(mo);
      }

      private HostSystem FindHost(ManagedObject mo)
      {
         VirtualMachine vm = mo as VirtualMachine;
         if (vm != null) return vm.GetRuntime().Host;
         if (mo is HostSystem) return (HostSystem)mo;
         ComputeResource cr = mo as ComputeResource;
         if (cr != null && !(cr is ClusterComputeResource) && cr.GetHost().Count > 0) return cr.GetHost()[0];
         return null;
      }

      private ResourcePool FindResourcePool(ManagedObject mo)
      {
         VirtualMachine vm = mo as VirtualMachine;
         if (vm != null) return vm.GetResourcePool();
         // A compute resource's pool is its root pool, which is below it; a host's is the root
         // pool of its compute resource.
         ComputeResource cr = mo as ComputeResource ?? (mo is HostSystem ? FindComputeResource(mo) : null);
         if (cr != null) return cr.GetResourcePool();
         return Ancestor<ResourcePool>(mo);
      }

      public ResourcePool GetRootResourcePool(ManagedObject mo)
      {
         ComputeResource cr = mo as ComputeResource ?? FindComputeResource(mo);
         return cr == null ? null : cr.GetResourcePool();
      }

      public bool IsVirtualMachineTemplate(ManagedObject mo)
      {
         VirtualMachine vm = mo as VirtualMachine;
         return vm != null && vm.GetConfig() != null && vm.GetConfig().Template;
      }

      /// <summary>
      /// A change of a containment property rebuilds the node's children; nodes that left the tree
      /// are removed. Listeners hear the changed and removed nodes on the UI thread.
      /// </summary>
      internal void PropertyChanged(ManagedObject mo, string name)
      {
         InventoryTreeNode node = GetNode(mo);
         if (node == null)
         {
            return;
         }
         List<InventoryTreeNode> changed = new List<InventoryTreeNode> { node };
         List<InventoryTreeNode> removed = new List<InventoryTreeNode>();
         if (TreeProperties.Contains(name))
         {
            HashSet<InventoryTreeNode> before = new HashSet<InventoryTreeNode>(Descendants(node));
            Build(node.ManagedObject, node.ParentNode);
            HashSet<InventoryTreeNode> after = new HashSet<InventoryTreeNode>(Descendants(node));
            removed.AddRange(before.Where(n => !after.Contains(n)));
            KeepUnreachable(removed);
            changed.AddRange(after.Where(n => !before.Contains(n)));
         }
         if (!mActivated)
         {
            Forget(removed);
            return;
         }
         mService.Post(delegate
         {
            Forget(removed);
            foreach (InventoryTreeNode n in removed) n.RaiseRemoval();
            node.RaiseDataChange();
            Raise(changed, removed);
         });
      }

      /// <summary>
      /// Takes the nodes that left the tree out of the look-up, but for those a later change put
      /// back. Listeners hear the changes in order, so a node is found until they hear it left.
      /// </summary>
      private void Forget(List<InventoryTreeNode> removed)
      {
         KeepUnreachable(removed);
         lock (mNodes)
         {
            foreach (InventoryTreeNode gone in removed)
            {
               InventoryTreeNode current;
               if (mNodes.TryGetValue(gone.ManagedObject, out current) && current == gone) mNodes.Remove(gone.ManagedObject);
            }
         }
      }

      /// <summary>
      /// Keeps the nodes that hang nowhere below the root: a virtual machine hangs under its
      /// folder and its pool, and its ParentNode names only one of them.
      /// </summary>
      private void KeepUnreachable(List<InventoryTreeNode> nodes)
      {
         if (nodes.Count > 0)
         {
            HashSet<InventoryTreeNode> reachable = new HashSet<InventoryTreeNode>(Descendants(Root));
            nodes.RemoveAll(reachable.Contains);
         }
      }

      private static IEnumerable<InventoryTreeNode> Descendants(InventoryTreeNode node)
      {
         foreach (InventoryTreeNode child in node.childNodes)
         {
            yield return child;
            foreach (InventoryTreeNode d in Descendants(child)) yield return d;
         }
      }

      private void Raise(List<InventoryTreeNode> changed, List<InventoryTreeNode> removed)
      {
         InventoryChangeHandler listeners = InventoryChangeListeners;
         if (listeners != null) listeners(this, changed, removed);
      }
   }
}
