// Stand-in for the outside client framework's managed-object types of the server API (namespace
// Vmomi): the inventory entities. Property getters read the object's property table that the
// server stand-in keeps; methods do their work on the stand-in's state. Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ManagedEntity : ManagedObject
   {
      public ManagedEntity(IManagedObjectHost host, string typeName, string id) : base(host, typeName, id) { }

      public enum Status { gray, green, yellow, red, Gray = gray, Green = green, Yellow = yellow, Red = red }

      public string GetName() { return (string)GetProperty("name"); }
      public ManagedEntity GetParent() { return (ManagedEntity)GetProperty("parent"); }
      public Status GetOverallStatus() { return (Status)(GetProperty("overallStatus") ?? Status.gray); }

      internal VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      public void Rename(string newName, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Rename,
                delegate { return Server.RunTask(this, "Rename", delegate { Server.Rename(this, newName); return null; }); },
                handler);
      }

      public void Destroy(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Destroy,
                delegate { return Server.RunTask(this, "Destroy", delegate { Server.Remove(this); return null; }); },
                handler);
      }
   }

   public partial class ManagedEntityArray : DataArray<ManagedEntity>
   {
   }

   public partial class Folder : ManagedEntity
   {
      public Folder(IManagedObjectHost host, string id) : base(host, "Folder", id) { }

      public ManagedEntityArray GetChildEntity() { return (ManagedEntityArray)GetProperty("childEntity") ?? new ManagedEntityArray(); }
      public string[] GetChildType() { return (string[])GetProperty("childType") ?? new string[0]; }
   }

   public partial class Datacenter : ManagedEntity
   {
      public Datacenter(IManagedObjectHost host, string id) : base(host, "Datacenter", id) { }

      public Folder GetVmFolder() { return (Folder)GetProperty("vmFolder"); }
      public Folder GetHostFolder() { return (Folder)GetProperty("hostFolder"); }
      public DatastoreArray GetDatastore() { return (DatastoreArray)GetProperty("datastore") ?? new DatastoreArray(); }
      public NetworkArray GetNetwork() { return (NetworkArray)GetProperty("network") ?? new NetworkArray(); }
   }

   public partial class ComputeResource : ManagedEntity
   {
      public ComputeResource(IManagedObjectHost host, string id) : this(host, "ComputeResource", id) { }
      protected ComputeResource(IManagedObjectHost host, string typeName, string id) : base(host, typeName, id) { }

      public HostSystemArray GetHost() { return (HostSystemArray)GetProperty("host") ?? new HostSystemArray(); }
      public ResourcePool GetResourcePool() { return (ResourcePool)GetProperty("resourcePool"); }
      public DatastoreArray GetDatastore() { return (DatastoreArray)GetProperty("datastore") ?? new DatastoreArray(); }
      public NetworkArray GetNetwork() { return (NetworkArray)GetProperty("network") ?? new NetworkArray(); }
   }

   public partial class ClusterComputeResource : ComputeResource
   {
      public ClusterComputeResource(IManagedObjectHost host, string id) : base(host, "ClusterComputeResource", id) { }
   }

   public partial class HostSystem : ManagedEntity
   {
      public HostSystem(IManagedObjectHost host, string id) : base(host, "HostSystem", id) { }

      public enum ConnectionState { connected, notResponding, disconnected }
      public enum PowerState { poweredOn, poweredOff, standBy, unknown }

      public VirtualMachineArray GetVm() { return (VirtualMachineArray)GetProperty("vm") ?? new VirtualMachineArray(); }
      public DatastoreArray GetDatastore() { return (DatastoreArray)GetProperty("datastore") ?? new DatastoreArray(); }
      public NetworkArray GetNetwork() { return (NetworkArray)GetProperty("network") ?? new NetworkArray(); }
      public Host.RuntimeInfo GetRuntime() { return (Host.RuntimeInfo)GetProperty("runtime"); }
      public Host.Summary GetSummary() { return (Host.Summary)GetProperty("summary"); }
   }

   public partial class HostSystemArray : DataArray<HostSystem>
   {
   }

   public partial class VirtualMachine : ManagedEntity
   {
      public VirtualMachine(IManagedObjectHost host, string id) : base(host, "VirtualMachine", id) { }

      public enum PowerState { poweredOff, poweredOn, suspended }

      public Vm.RuntimeInfo GetRuntime() { return (Vm.RuntimeInfo)GetProperty("runtime"); }
      public Vm.ConfigInfo GetConfig() { return (Vm.ConfigInfo)GetProperty("config"); }
      public ResourcePool GetResourcePool() { return (ResourcePool)GetProperty("resourcePool"); }
      public DatastoreArray GetDatastore() { return (DatastoreArray)GetProperty("datastore") ?? new DatastoreArray(); }
      public NetworkArray GetNetwork() { return (NetworkArray)GetProperty("network") ?? new NetworkArray(); }

      private void PowerOp(MethodName method, PowerState from, PowerState to, MethodInvocationReturnHandler handler)
      {
         Invoke(method, delegate
         {
            return Server.RunTask(this, method.Name, delegate { Server.SetPowerState(this, from, to); return null; });
         }, handler);
      }

      public void PowerOn(HostSystem host, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOn, delegate { return PowerOn(host); }, handler);
      }

      public void PowerOff(MethodInvocationReturnHandler handler)
      {
         PowerOp(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOff, PowerState.poweredOn, PowerState.poweredOff, handler);
      }

      public void Suspend(MethodInvocationReturnHandler handler)
      {
         PowerOp(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Suspend, PowerState.poweredOn, PowerState.suspended, handler);
      }

      public void Reset(MethodInvocationReturnHandler handler)
      {
         PowerOp(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Reset, PowerState.poweredOn, PowerState.poweredOn, handler);
      }

      /// <summary>A console ticket for the machine's screen.</summary>
      public partial class MksTicket : DataObject
      {
         public string Ticket { get; set; }
         public string CfgFile { get; set; }
         public string Host { get; set; }
         public int Port { get; set; }
      }

      /// <summary>A ticket to the console of the powered-on machine, from the server.</summary>
      public MksTicket AcquireMksTicket()
      {
         return Server.AcquireMksTicket(this);
      }
   }

   public partial class VirtualMachineArray : DataArray<VirtualMachine>
   {
   }

   public partial class ResourcePool : ManagedEntity
   {
      public ResourcePool(IManagedObjectHost host, string id) : base(host, "ResourcePool", id) { }

      public VirtualMachineArray GetVm() { return (VirtualMachineArray)GetProperty("vm") ?? new VirtualMachineArray(); }
      public ResourcePoolArray GetResourcePool() { return (ResourcePoolArray)GetProperty("resourcePool") ?? new ResourcePoolArray(); }
      public ComputeResource GetOwner() { return (ComputeResource)GetProperty("owner"); }
   }

   public partial class ResourcePoolArray : DataArray<ResourcePool>
   {
   }

   public partial class Datastore : ManagedEntity
   {
      public Datastore(IManagedObjectHost host, string id) : base(host, "Datastore", id) { }

      public Summary GetSummary() { return (Summary)GetProperty("summary"); }
   }

   public partial class DatastoreSummary : DataObject
   {
      public string Name { get; set; }
      public string Url { get; set; }
      public long Capacity { get; set; }
      public long FreeSpace { get; set; }
      public bool Accessible { get; set; }
      public string Type { get; set; }
   }

   public partial class DatastoreArray : DataArray<Datastore>
   {
   }

   public partial class Network : ManagedEntity
   {
      public Network(IManagedObjectHost host, string id) : base(host, "Network", id) { }
   }

   public partial class NetworkArray : DataArray<Network>
   {
   }
}

namespace Vmomi.Host
{
   public partial class RuntimeInfo : DataObject
   {
      public HostSystem.ConnectionState ConnectionState { get; set; }
      public HostSystem.PowerState PowerState { get; set; }
      public bool InMaintenanceMode { get; set; }
   }

   public partial class Summary : DataObject
   {
      public HardwareSummary Hardware { get; set; }
   }

   public partial class HardwareSummary : DataObject
   {
      public string Vendor { get; set; }
      public string Model { get; set; }
      public string CpuModel { get; set; }
      public int CpuMhz { get; set; }
      public short NumCpuPkgs { get; set; }
      public short NumCpuCores { get; set; }
      public long MemorySize { get; set; }
      public int NumNics { get; set; }
   }
}

namespace Vmomi.Vm
{
   public partial class RuntimeInfo : DataObject
   {
      public VirtualMachine.PowerState PowerState { get; set; }
      public HostSystem Host { get; set; }
   }

   public partial class ConfigInfo : DataObject
   {
      public string Name { get; set; }
      public bool Template { get; set; }
      public string GuestFullName { get; set; }
      public string GuestId { get; set; }
   }
}
