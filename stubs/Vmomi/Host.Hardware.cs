// Stand-in for the outside client framework's host hardware types of the server API (Vmomi.Host:
// the hardware description with its BIOS and PCI devices, the hardware summary's identifying
// information, the processor scheduler's hyperthreading, the boot devices and the memory
// manager's reservations), written from their callers (the host configuration's processor and
// memory pages and their dialogs). The server stand-in fills them from its inventory data and
// changes them when a call asks (VmomiSupport/StandInServer.HostConfig.cs). Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class HostSystem
   {
      /// <summary>The host's hardware: system, processors, memory, BIOS and PCI devices.</summary>
      public Host.HardwareInfo GetHardware() { return (Host.HardwareInfo)GetProperty("hardware"); }
   }
}

namespace Vmomi.Host
{
   #region Hardware description

   public partial class HardwareInfo
   {
      public HardwareInfo() { PciDevice = new PciDeviceArray(); }

      public BIOSInfo BiosInfo { get; set; }
      public PciDeviceArray PciDevice { get; set; }
   }

   /// <summary>The BIOS of a host: its version and its release date.</summary>
   public partial class BIOSInfo : DataObject
   {
      public string BiosVersion { get; set; }
      public DateTime? ReleaseDate { get; set; }
   }

   /// <summary>A device on a host's PCI bus; Id is "bus:slot.function".</summary>
   public partial class PciDevice : DataObject
   {
      public string Id { get; set; }
      public short ClassId { get; set; }
      public byte Bus { get; set; }
      public byte Slot { get; set; }
      public byte Function { get; set; }
      public short VendorId { get; set; }
      public short DeviceId { get; set; }
      public string VendorName { get; set; }
      public string DeviceName { get; set; }
   }

   public partial class PciDeviceArray : DataArray<PciDevice>
   {
   }

   public partial class HardwareSummary
   {
      public HardwareSummary() { OtherIdentifyingInfo = new SystemIdentificationInfoArray(); }

      public short NumCpuThreads { get; set; }
      public int NumHBAs { get; set; }
      public string Uuid { get; set; }
      /// <summary>Asset tag, service tag and the like.</summary>
      public SystemIdentificationInfoArray OtherIdentifyingInfo { get; set; }
   }

   /// <summary>A value that identifies the system, such as its asset tag; the type's Key says which.</summary>
   public partial class SystemIdentificationInfo : DataObject
   {
      public string IdentifierValue { get; set; }
      public ElementDescription IdentifierType { get; set; }
   }

   public partial class SystemIdentificationInfoArray : DataArray<SystemIdentificationInfo>
   {
   }

   #endregion

   public partial class ConfigInfo
   {
      /// <summary>The host's hyperthreading, as its processor scheduler has it.</summary>
      public CpuSchedulerSystem.HyperThreadScheduleInfo HyperThread { get; set; }
   }

   #region Configuration managers

   public partial class ConfigManager
   {
      public CpuSchedulerSystem CpuScheduler { get; set; }
      public BootDeviceSystem BootDeviceSystem { get; set; }
      public MemoryManagerSystem MemoryManager { get; set; }
   }

   /// <summary>The base of the host configuration managers the stand-in keeps.</summary>
   public partial class HostConfigSystem : ManagedObject
   {
      public HostConfigSystem(IManagedObjectHost host, string typeName, string id) : base(host, typeName, id) { }

      internal HostSystem Owner { get; set; }

      internal VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }
   }

   #endregion

   #region Processors

   /// <summary>The processor scheduler of a host: whether hyperthreading is used.</summary>
   public partial class CpuSchedulerSystem : HostConfigSystem
   {
      /// <summary>
      /// Hyperthreading: whether the processors have it, whether it runs now, and whether it will
      /// run after the next restart (Config).
      /// </summary>
      public partial class HyperThreadScheduleInfo : DataObject
      {
         public bool Available { get; set; }
         public bool Active { get; set; }
         public bool Config { get; set; }
      }

      public CpuSchedulerSystem(IManagedObjectHost host, string id) : base(host, "Host.CpuSchedulerSystem", id) { }

      public HyperThreadScheduleInfo GetHyperthreadInfo() { return (HyperThreadScheduleInfo)GetProperty("hyperthreadInfo"); }

      /// <summary>Uses hyperthreading after the next restart.</summary>
      public void EnableHyperThreading()
      {
         Server.SetHyperThreading(this, true);
      }

      public void DisableHyperThreading()
      {
         Server.SetHyperThreading(this, false);
      }
   }

   #endregion

   #region Boot devices

   /// <summary>The devices a host can start from, and the one it starts from.</summary>
   public partial class BootDeviceSystem : HostConfigSystem
   {
      public partial class BootDevice : DataObject
      {
         public string Key { get; set; }
         public string Description { get; set; }
      }

      public partial class BootDeviceArray : DataArray<BootDevice>
      {
      }

      public BootDeviceSystem(IManagedObjectHost host, string id) : base(host, "Host.BootDeviceSystem", id) { }

      public BootDeviceInfo QueryBootDevices()
      {
         return (BootDeviceInfo)((BootDeviceInfo)GetProperty("bootDevices")).ValueClone();
      }

      /// <summary>Starts the host from the device next time.</summary>
      public void UpdateBootDevice(string key)
      {
         Server.UpdateBootDevice(this, key);
      }
   }

   public partial class BootDeviceInfo : DataObject
   {
      public BootDeviceInfo() { BootDevices = new BootDeviceSystem.BootDeviceArray(); }

      public BootDeviceSystem.BootDeviceArray BootDevices { get; set; }
      public string CurrentBootDeviceKey { get; set; }
   }

   #endregion

   #region Memory

   /// <summary>The memory a host reserves for its service console, or for its machines.</summary>
   public partial class MemoryManagerSystem : HostConfigSystem
   {
      /// <summary>The service console's memory (bytes): now, and after the next restart.</summary>
      public partial class ServiceConsoleReservationInfo : DataObject
      {
         public long ServiceConsoleReservedCfg { get; set; }
         public long ServiceConsoleReserved { get; set; }
         public long Unreserved { get; set; }
      }

      /// <summary>The memory (bytes) kept for the machines, and how they may swap.</summary>
      public partial class VirtualMachineReservationInfo : DataObject
      {
         public long VirtualMachineMin { get; set; }
         public long VirtualMachineMax { get; set; }
         public long VirtualMachineReserved { get; set; }
         /// <summary>"swapNone", "swapSome" or "swapMost".</summary>
         public string AllocationPolicy_ { get; set; }
      }

      /// <summary>A new reservation for the machines; unset parts are kept.</summary>
      public partial class VirtualMachineReservationSpec : DataObject
      {
         public long? VirtualMachineReserved { get; set; }
         public string AllocationPolicy_ { get; set; }
      }

      public MemoryManagerSystem(IManagedObjectHost host, string id) : base(host, "Host.MemoryManagerSystem", id) { }

      public ServiceConsoleReservationInfo GetConsoleReservationInfo()
      {
         return (ServiceConsoleReservationInfo)GetProperty("consoleReservationInfo");
      }

      public VirtualMachineReservationInfo GetVirtualMachineReservationInfo()
      {
         return (VirtualMachineReservationInfo)GetProperty("virtualMachineReservationInfo");
      }

      /// <summary>Reserves the memory (bytes) for the service console from the next restart.</summary>
      public void ReconfigureServiceConsoleReservation(long cfgBytes)
      {
         Server.ReconfigureServiceConsoleReservation(this, cfgBytes);
      }

      public void ReconfigureVirtualMachineReservation(VirtualMachineReservationSpec spec)
      {
         Server.ReconfigureVirtualMachineReservation(this, spec);
      }
   }

   #endregion
}
