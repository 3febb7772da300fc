// Stand-in for the outside client framework's inventory operations of the server API on folders,
// resource pools and datastores (Vmomi.Folder, Vmomi.ResourcePool, Vmomi.Datastore) and the
// user event of the event manager: creating folders, datacenters, clusters, hosts, machines and
// pools, moving entities, changing a pool's configuration and refreshing a datastore. Each call
// does its work on the server stand-in's state (StandInServer.Commands.cs), through a recorded
// task where the server runs one. Written from the callers (the client's commands, toolbars and
// context menus); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class Folder
   {
      /// <summary>Makes a folder in this folder; a name a sibling has is refused (DuplicateName).</summary>
      public Folder CreateFolder(string name)
      {
         return Server.CreateFolder(this, name);
      }

      /// <summary>Makes a datacenter, with its host and virtual machine folders, in this folder.</summary>
      public Datacenter CreateDatacenter(string name)
      {
         return Server.CreateDatacenter(this, name);
      }

      /// <summary>Makes a cluster with the configuration given in this host folder.</summary>
      public ClusterComputeResource CreateClusterEx(string name, Cluster.ConfigSpecEx spec)
      {
         return Server.CreateCluster(this, name, spec);
      }

      /// <summary>Moves the entities into this folder, as a task.</summary>
      public void MoveInto(ManagedEntityArray entities, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Folder.MoveInto,
                delegate { return Server.RunTask(this, "MoveInto", delegate { Server.MoveIntoFolder(this, entities); return null; }); },
                handler);
      }

      /// <summary>Adds a host the server can reach as a standalone host in this folder, as a task.</summary>
      public Task AddStandaloneHost(Host.ConnectSpec spec, object computeResourceConfig, bool addConnected)
      {
         return Server.RunTask(this, "AddStandaloneHost",
                               delegate { return Server.AddStandaloneHost(this, spec, false); });
      }

      /// <summary>As AddStandaloneHost; the host's local administration is turned off.</summary>
      public Task AddStandaloneHostWithAdminDisabled(Host.ConnectSpec spec, object computeResourceConfig, bool addConnected)
      {
         return Server.RunTask(this, "AddStandaloneHostWithAdminDisabled",
                               delegate { return Server.AddStandaloneHost(this, spec, true); });
      }

      /// <summary>Makes a virtual machine in this folder, as a task whose result is the machine.</summary>
      public Task CreateVm(Vm.ConfigSpec config, ResourcePool pool, HostSystem host)
      {
         return Server.RunTask(this, "CreateVm", delegate { return Server.CreateVm(this, config, pool, host); });
      }
   }

   public partial class ResourcePool
   {
      /// <summary>Makes a child pool with the configuration given; a name a sibling has is refused.</summary>
      public ResourcePool CreateResourcePool(string name, ResourceConfigSpec spec)
      {
         return Server.CreateResourcePool(this, name, spec);
      }

      public void CreateResourcePool(string name, ResourceConfigSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.ResourcePool.CreateResourcePool,
                delegate { return CreateResourcePool(name, spec); }, handler);
      }

      /// <summary>Renames the pool (a null name keeps it) and sets its allocations.</summary>
      public void UpdateConfig(string name, ResourceConfigSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.ResourcePool.UpdateConfig,
                delegate { Server.UpdatePoolConfig(this, name, spec); return null; }, handler);
      }

      /// <summary>Moves machines and pools of the same compute resource into this pool.</summary>
      public void MoveInto(ManagedEntityArray entities)
      {
         Server.MoveIntoPool(this, entities);
      }
   }

   public partial class Datastore
   {
      /// <summary>Reads the datastore's free space again from its hosts.</summary>
      public void Refresh()
      {
         Server.RefreshDatastore(this);
      }
   }
}

namespace Vmomi.Event
{
   /// <summary>An event a user logged, with the user's message.</summary>
   public partial class GeneralUserEvent : Event
   {
      public string Message { get; set; }
   }

   public partial class EventManager
   {
      /// <summary>Logs the user's message as an event on the entity.</summary>
      public void LogUserEvent(ManagedEntity entity, string message, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Event.EventManager", "LogUserEvent"),
                delegate
                {
                   GeneralUserEvent e = new GeneralUserEvent();
                   e.Message = message;
                   ((VmomiSupport.BaseService)Host).Server.LogEvent(e, entity, 0);
                   return null;
                },
                handler);
      }
   }
}
