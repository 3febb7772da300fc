// Stand-in for the outside client framework's summary data objects of the server API (namespace
// Vmomi): the summaries of virtual machines, hosts, resource pools, datastores and networks that
// the inventory lists and summary pages show. The server stand-in fills them from its inventory
// (StandInServer.Summaries.cs). Written from the callers; called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      public enum ConnectionState { connected, disconnected, orphaned, inaccessible, invalid }

      public Vm.Summary GetSummary() { return (Vm.Summary)GetProperty("summary"); }
      public Vm.GuestInfo GetGuest() { return (Vm.GuestInfo)GetProperty("guest"); }
   }

   public partial class HostSystem
   {
   }

   public partial class ResourcePool
   {
      public partial class RuntimeInfo : DataObject
      {
         public ResourcePoolResourceUsage Memory { get; set; }
         public ResourcePoolResourceUsage Cpu { get; set; }
         public ManagedEntity.Status OverallStatus { get; set; }
      }

      public partial class Summary : DataObject
      {
         public string Name { get; set; }
         public ResourceConfigSpec Config { get; set; }
         public RuntimeInfo Runtime { get; set; }
      }

      public Summary GetSummary() { return (Summary)GetProperty("summary"); }
      public ResourceConfigSpec GetConfig() { return (ResourceConfigSpec)GetProperty("config"); }
      public RuntimeInfo GetRuntime() { return (RuntimeInfo)GetProperty("runtime"); }
   }

   /// <summary>How much of a pool's CPU (MHz) or memory (bytes) is reserved and used.</summary>
   public partial class ResourcePoolResourceUsage : DataObject
   {
      public long ReservationUsed { get; set; }
      public long ReservationUsedForVm { get; set; }
      public long UnreservedForPool { get; set; }
      public long UnreservedForVm { get; set; }
      public long OverallUsage { get; set; }
      public long MaxUsage { get; set; }
   }

   public partial class SharesInfo : DataObject
   {
      public enum Level { low, normal, high, custom }

      public int Shares { get; set; }
      public Level Level_ { get; set; }

      public static SharesInfo NewInstance() { return new SharesInfo(); }
   }

   /// <summary>A reservation, limit (-1 for none) and shares of CPU (MHz) or memory (MB).</summary>
   public partial class ResourceAllocationInfo : DataObject
   {
      public long? Reservation { get; set; }
      public bool? ExpandableReservation { get; set; }
      public long? Limit { get; set; }
      public SharesInfo Shares { get; set; }

      public static ResourceAllocationInfo NewInstance() { return new ResourceAllocationInfo(); }
   }

   public partial class ResourceConfigSpec : DataObject
   {
      public ManagedEntity Entity { get; set; }
      public string ChangeVersion { get; set; }
      public DateTime? LastModified { get; set; }
      public ResourceAllocationInfo CpuAllocation { get; set; }
      public ResourceAllocationInfo MemoryAllocation { get; set; }

      /// <summary>A new spec comes with its CPU and memory allocations, which callers fill in.</summary>
      public static ResourceConfigSpec NewInstance()
      {
         return new ResourceConfigSpec { CpuAllocation = ResourceAllocationInfo.NewInstance(), MemoryAllocation = ResourceAllocationInfo.NewInstance() };
      }
   }

   public partial class ResourceConfigSpecArray : DataArray<ResourceConfigSpec>
   {
   }

   public partial class Datastore
   {
      /// <summary>The datastore's summary: its name, location, size and free space in bytes.</summary>
      public partial class Summary : DatastoreSummary
      {
         public Datastore Datastore { get; set; }
         public bool MultipleHostAccess { get; set; }
      }

      /// <summary>A host that mounts the datastore, and how.</summary>
      public partial class HostMount : DataObject
      {
         public HostSystem Key { get; set; }
         public Host.MountInfo MountInfo { get; set; }
      }

      public partial class HostMountArray : DataArray<HostMount>
      {
      }

      public HostMountArray GetHost() { return (HostMountArray)GetProperty("host") ?? new HostMountArray(); }
      public VirtualMachineArray GetVm() { return (VirtualMachineArray)GetProperty("vm") ?? new VirtualMachineArray(); }
   }

   public partial class Network
   {
      public partial class Summary : DataObject
      {
         public Network Network { get; set; }
         public string Name { get; set; }
         public bool Accessible { get; set; }
      }

      public Summary GetSummary() { return (Summary)GetProperty("summary"); }
      public HostSystemArray GetHost() { return (HostSystemArray)GetProperty("host") ?? new HostSystemArray(); }
      public VirtualMachineArray GetVm() { return (VirtualMachineArray)GetProperty("vm") ?? new VirtualMachineArray(); }
   }
}

namespace Vmomi.Vm
{
   public partial class RuntimeInfo
   {
      public VirtualMachine.ConnectionState ConnectionState { get; set; }
      public DateTime? BootTime { get; set; }
      public QuestionInfo Question { get; set; }
      public int NumMksConnections { get; set; }
      public int? MaxCpuUsage { get; set; }
      public int? MaxMemoryUsage { get; set; }
   }

   public partial class ConfigInfo
   {
      public string Annotation { get; set; }
      public string Uuid { get; set; }
   }

   /// <summary>A question the virtual machine waits on an answer to.</summary>
   public partial class QuestionInfo : DataObject
   {
      public string Id { get; set; }
      public string Text { get; set; }
   }

   /// <summary>What the guest's tools report: only a running machine with tools has them.</summary>
   public partial class GuestInfo : DataObject
   {
      public string GuestId { get; set; }
      public string GuestFullName { get; set; }
      public string HostName { get; set; }
      public string IpAddress { get; set; }
      public string GuestState { get; set; }
   }

   public partial class ConfigSummary : DataObject
   {
      public string Name { get; set; }
      public bool Template { get; set; }
      public string VmPathName { get; set; }
      public int? MemorySizeMB { get; set; }
      public int? NumCpu { get; set; }
      public int? NumEthernetCards { get; set; }
      public int? NumVirtualDisks { get; set; }
      public string Uuid { get; set; }
      public string Annotation { get; set; }
      public string GuestId { get; set; }
      public string GuestFullName { get; set; }
   }

   public partial class GuestSummary : DataObject
   {
      public string GuestId { get; set; }
      public string GuestFullName { get; set; }
      public GuestInfo.ToolsStatus? ToolsStatus { get; set; }
      public string HostName { get; set; }
      public string IpAddress { get; set; }
   }

   /// <summary>The latest usage: CPU in MHz, memory in MB.</summary>
   public partial class QuickStats : DataObject
   {
      public int? OverallCpuUsage { get; set; }
      public int? GuestMemoryUsage { get; set; }
      public int? HostMemoryUsage { get; set; }
      public ManagedEntity.Status GuestHeartbeatStatus { get; set; }
   }

   public partial class StorageSummary : DataObject
   {
      public long Committed { get; set; }
      public long Uncommitted { get; set; }
      public long Unshared { get; set; }
   }

   public partial class Summary : DataObject
   {
      public VirtualMachine Vm { get; set; }
      public RuntimeInfo Runtime { get; set; }
      public GuestSummary Guest { get; set; }
      public ConfigSummary Config { get; set; }
      public StorageSummary Storage { get; set; }
      public QuickStats QuickStats_ { get; set; }
      public ManagedEntity.Status OverallStatus { get; set; }
      public CustomFieldsManager.ValueArray CustomValue { get; set; }
   }
}

namespace Vmomi.Host
{
   public partial class RuntimeInfo
   {
      public DateTime? BootTime { get; set; }
      public HealthSystemRuntime HealthSystemRuntime { get; set; }
   }

   /// <summary>The host's health as its sensors report it.</summary>
   public partial class HealthSystemRuntime : DataObject
   {
      public SystemHealthInfo SystemHealthInfo { get; set; }
   }

   public partial class SystemHealthInfo : DataObject
   {
      public NumericSensorInfoArray NumericSensorInfo { get; set; }
   }

   /// <summary>One sensor: its name, type ("system" for the whole host) and health.</summary>
   public partial class NumericSensorInfo : DataObject
   {
      public string Name { get; set; }
      public string SensorType_ { get; set; }
      public ElementDescription HealthState_ { get; set; }
      public long CurrentReading { get; set; }
      public int UnitModifier { get; set; }
      public string BaseUnits { get; set; }
   }

   public partial class NumericSensorInfoArray : DataArray<NumericSensorInfo>
   {
   }

   /// <summary>Where and how a host mounts a datastore.</summary>
   public partial class MountInfo : DataObject
   {
      public string Path { get; set; }
      public enum AccessMode { readWrite, readOnly }

      public string AccessMode_ { get; set; }
      public bool? Accessible { get; set; }
   }

   public partial class ConfigSummary : DataObject
   {
      public string Name { get; set; }
      public int Port { get; set; }
      public bool VmotionEnabled { get; set; }
   }

   /// <summary>The latest usage: CPU in MHz, memory in MB.</summary>
   public partial class QuickStats : DataObject
   {
      public int? OverallCpuUsage { get; set; }
      public int? OverallMemoryUsage { get; set; }
      public int? DistributedCpuFairness { get; set; }
      public int? DistributedMemoryFairness { get; set; }
   }

   public partial class Summary
   {
      public HostSystem Host { get; set; }
      public RuntimeInfo Runtime { get; set; }
      public ConfigSummary Config { get; set; }
      public QuickStats QuickStats_ { get; set; }
      public ManagedEntity.Status OverallStatus { get; set; }
      public bool RebootRequired { get; set; }
      public string ManagementServerIp { get; set; }
      public CustomFieldsManager.ValueArray CustomValue { get; set; }
   }
}
