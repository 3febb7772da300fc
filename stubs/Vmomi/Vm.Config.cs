// Stand-in for the outside client framework's virtual machine configuration types of the server
// API (namespace Vmomi.Vm, with Vmomi.Host.CpuIdInfo), the part the virtual machine wizards and
// the properties editor use: the machine's configuration and the spec that changes it (flags,
// tools, boot, power, resources, CPUID mask, swap file, NPIV), what a compute resource lets a
// machine have (the config option: hardware limits and device options, the guest operating
// systems) and what it offers (the config target: datastores, networks, devices of the host).
// Adds to Entities.cs, VirtualMachine.Commands.cs and Summaries.cs. The environment browser
// answers the option and the target from the stand-in's state (StandInServer.VmConfig.cs).
// Written from the callers (VMConfig); called members only.
using System;
using VirtualInfrastructure;
using Vmomi.Option;

namespace Vmomi.Vm
{
   #region The configuration and the spec

   public partial class ConfigInfo
   {
      /// <summary>Who gave the NPIV world wide names: the management server, the host, or someone else.</summary>
      public enum NpivWwnType { vc, host, external }
      /// <summary>Where the swap file goes: "inherit" from the host, "vmDirectory", "hostLocal".</summary>
      public enum SwapPlacementType { inherit, vmDirectory, hostLocal }

      public string ChangeVersion { get; set; }
      public string AlternateGuestName { get; set; }
      public FileInfo Files { get; set; }
      public ToolsConfigInfo Tools { get; set; }
      public FlagInfo Flags { get; set; }
      public BootOptions BootOptions { get; set; }
      public ResourceAllocationInfo CpuAllocation { get; set; }
      public ResourceAllocationInfo MemoryAllocation { get; set; }
      public AffinityInfo CpuAffinity { get; set; }
      public AffinityInfo MemoryAffinity { get; set; }
      public Vmomi.Host.CpuIdInfoArray CpuFeatureMask { get; set; }
      public OptionValueArray ExtraConfig { get; set; }
      public string SwapPlacement { get; set; }
      public string NpivWorldWideNameType { get; set; }
      public LongArray NpivNodeWorldWideName { get; set; }
      public LongArray NpivPortWorldWideName { get; set; }
   }

   public partial class ConfigSpec
   {
      /// <summary>What to do with the NPIV names: make them, set them, remove them, extend them.</summary>
      public enum NpivWwnOp { generate, set, remove, extend }

      /// <summary>A change to one level of the CPUID mask.</summary>
      public partial class CpuIdInfoSpec : Vmomi.Option.ArrayUpdateSpec
      {
         public Vmomi.Host.CpuIdInfo Info { get; set; }
         public static CpuIdInfoSpec NewInstance() { return new CpuIdInfoSpec(); }
      }

      public partial class CpuIdInfoSpecArray : DataArray<CpuIdInfoSpec>
      {
      }

      public string ChangeVersion { get; set; }
      public string AlternateGuestName { get; set; }
      public string Uuid { get; set; }
      public string Location { get; set; }
      public ToolsConfigInfo Tools { get; set; }
      public FlagInfo Flags { get; set; }
      public DefaultPowerOpInfo PowerOpInfo { get; set; }
      public BootOptions BootOptions { get; set; }
      public ResourceAllocationInfo CpuAllocation { get; set; }
      public ResourceAllocationInfo MemoryAllocation { get; set; }
      public AffinityInfo CpuAffinity { get; set; }
      public AffinityInfo MemoryAffinity { get; set; }
      public CpuIdInfoSpecArray CpuFeatureMask { get; set; }
      public OptionValueArray ExtraConfig { get; set; }
      public string SwapPlacement { get; set; }
      public string NpivWorldWideNameType { get; set; }
      public string NpivWorldWideNameOp { get; set; }
      public LongArray NpivNodeWorldWideName { get; set; }
      public LongArray NpivPortWorldWideName { get; set; }
   }

   /// <summary>The machine's flags: monitor, snapshots, logging, hyperthreading, MMU.</summary>
   public partial class FlagInfo : DataObject
   {
      public enum HtSharing { any, none, internal_ }
      public enum MonitorType { normal, debugOnly, statisticsOnly }
      public enum PowerOffBehavior { powerOff, revert, prompt }
      public enum VirtualMmuUsage { automatic, on, off }

      public bool? DisableAcceleration { get; set; }
      public bool? EnableLogging { get; set; }
      public bool? UseToe { get; set; }
      public bool? RunWithDebugInfo { get; set; }
      public string MonitorType_ { get; set; }
      public string HtSharing_ { get; set; }
      public bool? SnapshotDisabled { get; set; }
      public bool? SnapshotLocked { get; set; }
      public string SnapshotPowerOffBehavior { get; set; }
      public string VirtualMmuUsage_ { get; set; }

      public static FlagInfo NewInstance() { return new FlagInfo(); }
   }

   /// <summary>What the guest's tools do at the power operations and how they are upgraded.</summary>
   public partial class ToolsConfigInfo : DataObject
   {
      public enum UpgradePolicy { manual, upgradeAtPowerCycle }

      public int? ToolsVersion { get; set; }
      public bool? AfterPowerOn { get; set; }
      public bool? AfterResume { get; set; }
      public bool? BeforeGuestStandby { get; set; }
      public bool? BeforeGuestShutdown { get; set; }
      public bool? BeforeGuestReboot { get; set; }
      public string ToolsUpgradePolicy { get; set; }
      public bool? SyncTimeWithHost { get; set; }

      public static ToolsConfigInfo NewInstance() { return new ToolsConfigInfo(); }
   }

   /// <summary>How the machine boots: a delay in milliseconds, or straight into the BIOS setup.</summary>
   public partial class BootOptions : DataObject
   {
      public long? BootDelay { get; set; }
      public bool? EnterBIOSSetup { get; set; }

      public static BootOptions NewInstance() { return new BootOptions(); }
   }

   public partial class DefaultPowerOpInfo
   {
      public enum PowerOpType { soft, hard, preset }
      public enum StandbyActionType { checkpoint, powerOnSuspend }

      public string StandbyAction { get; set; }

      public static DefaultPowerOpInfo NewInstance() { return new DefaultPowerOpInfo(); }
   }

   /// <summary>The processors or memory nodes of the host the machine may run on.</summary>
   public partial class AffinityInfo : DataObject
   {
      public IntArray AffinitySet { get; set; }

      public static AffinityInfo NewInstance() { return new AffinityInfo(); }
   }

   public partial class FileInfo
   {
      public string SnapshotDirectory { get; set; }
      public string SuspendDirectory { get; set; }
      public string LogDirectory { get; set; }

      public static FileInfo NewInstance() { return new FileInfo(); }
   }

   public partial class Capability
   {
      public bool PoweredOffSnapshotsSupported { get; set; }
      public bool DisableSnapshotsSupported { get; set; }
      public bool LockSnapshotsSupported { get; set; }
      public bool ConsolePreferencesSupported { get; set; }
      public bool CpuFeatureMaskSupported { get; set; }
      public bool S1AcpiManagementSupported { get; set; }
      public bool SettingScreenResolutionSupported { get; set; }
      public bool BootOptionsSupported { get; set; }
      public bool SettingVideoRamSizeSupported { get; set; }
      public bool VmNpivWwnSupported { get; set; }
      public bool NpivWwnOnNonRdmVmSupported { get; set; }
      public bool VirtualMmuUsageSupported { get; set; }
      public bool LocalSwapDatastoreSupported { get; set; }
      public bool RecursiveResourcePoolsSupported { get; set; }
      public bool SwapPlacementSupported { get; set; }
   }

   #endregion

   #region What a compute resource lets a machine have

   /// <summary>
   /// What the hosts of a compute resource let a machine of one hardware version have: the guest
   /// operating systems (the default one by index), the hardware limits and device options, what
   /// the machine supports, and the defaults of a new machine.
   /// </summary>
   public partial class ConfigOption : DataObject
   {
      public string Version { get; set; }
      public string Description { get; set; }
      public GuestOsDescriptorArray GuestOSDescriptor { get; set; }
      public int GuestOSDefaultIndex { get; set; }
      public VirtualHardwareOption HardwareOptions { get; set; }
      public Capability Capabilities { get; set; }
      public Device.VirtualDeviceArray DefaultDevice { get; set; }
      public StringArray SupportedMonitorType { get; set; }
   }

   /// <summary>The hardware limits: CPUs, memory in MB, and what devices may be added.</summary>
   public partial class VirtualHardwareOption : DataObject
   {
      public int HwVersion { get; set; }
      public IntArray NumCPU { get; set; }
      public bool NumCpuReadonly { get; set; }
      public LongOption MemoryMB { get; set; }
      public IntOption NumPCIControllers { get; set; }
      public IntOption NumIDEControllers { get; set; }
      public IntOption NumUSBControllers { get; set; }
      public IntOption NumSIOControllers { get; set; }
      public IntOption NumPS2Controllers { get; set; }
      public bool DeviceListReadonly { get; set; }
      public Device.VirtualDeviceOptionArray VirtualDeviceOption { get; set; }
   }

   /// <summary>
   /// A guest operating system: its id and name, its family, what it supports and what a new
   /// machine for it gets (memory in MB, disk size in MB, the kinds of controller and card), and
   /// the CPUID mask it needs.
   /// </summary>
   public partial class GuestOsDescriptor : DataObject
   {
      public enum GuestOsFamily { windowsGuest, linuxGuest, netwareGuest, solarisGuest, otherGuest }

      public string Id { get; set; }
      public string Family { get; set; }
      public string FullName { get; set; }
      public int SupportedMaxCPUs { get; set; }
      public int SupportedMinMemMB { get; set; }
      public int SupportedMaxMemMB { get; set; }
      public int RecommendedMemMB { get; set; }
      public int RecommendedColorDepth { get; set; }
      public TypeArray SupportedDiskControllerList { get; set; }
      public Type RecommendedSCSIController { get; set; }
      public Type RecommendedDiskController { get; set; }
      public int SupportedNumDisks { get; set; }
      public int RecommendedDiskSizeMB { get; set; }
      public TypeArray SupportedEthernetCard { get; set; }
      public Type RecommendedEthernetCard { get; set; }
      public bool SupportsSlaveDisk { get; set; }
      public bool SupportsWakeOnLan { get; set; }
      public Vmomi.Host.CpuIdInfoArray CpuFeatureMask { get; set; }

      public override string ToString() { return FullName; }
   }

   public partial class GuestOsDescriptorArray : DataArray<GuestOsDescriptor>
   {
   }

   #endregion

   #region What a compute resource offers a machine

   /// <summary>
   /// What the hosts of a compute resource offer a machine: CPUs and memory, the datastores and
   /// networks, and the host devices a machine's devices may be backed by.
   /// </summary>
   public partial class ConfigTarget : DataObject
   {
      public int NumCpus { get; set; }
      public int NumCpuCores { get; set; }
      public int NumNumaNodes { get; set; }
      public bool AutoVmotion { get; set; }
      public int MaxMemMBOptimalPerf { get; set; }
      public DatastoreInfoArray Datastore { get; set; }
      public NetworkInfoArray Network { get; set; }
      public LegacyNetworkSwitchInfoArray LegacyNetworkInfo { get; set; }
      public CdromInfoArray CdRom { get; set; }
      public FloppyInfoArray Floppy { get; set; }
      public SerialInfoArray Serial { get; set; }
      public ParallelInfoArray Parallel { get; set; }
      public SoundInfoArray Sound { get; set; }
      public UsbInfoArray Usb { get; set; }
      public ScsiPassthroughInfoArray ScsiPassthrough { get; set; }
      public ScsiDiskDeviceInfoArray ScsiDisk { get; set; }
      public ResourcePool.RuntimeInfo ResourcePool { get; set; }
   }

   public partial class DatastoreInfo
   {
      /// <summary>The largest file the datastore takes, in bytes.</summary>
      public long MaxFileSize { get; set; }
      public string Mode { get; set; }
   }

   /// <summary>A device of the host a machine's device may be backed by.</summary>
   public partial class TargetInfo : DataObject
   {
      protected string mName;

      public string Name { get { return mName; } set { mName = value; } }
      public bool ConfigurationTag { get; set; }
   }

   /// <summary>A network of the host: its summary.</summary>
   public partial class NetworkInfo : TargetInfo
   {
      public Vmomi.Network.Summary Network { get; set; }
   }

   public partial class NetworkInfoArray : DataArray<NetworkInfo>
   {
   }

   /// <summary>A network of an older host, known by its switch name.</summary>
   public partial class LegacyNetworkSwitchInfo : DataObject
   {
      public string Name { get; set; }
   }

   public partial class LegacyNetworkSwitchInfoArray : DataArray<LegacyNetworkSwitchInfo>
   {
   }

   public partial class CdromInfo : TargetInfo
   {
      public string Description { get; set; }
   }

   public partial class CdromInfoArray : DataArray<CdromInfo>
   {
   }

   public partial class FloppyInfo : TargetInfo
   {
   }

   public partial class FloppyInfoArray : DataArray<FloppyInfo>
   {
   }

   public partial class SerialInfo : TargetInfo
   {
   }

   public partial class SerialInfoArray : DataArray<SerialInfo>
   {
   }

   public partial class ParallelInfo : TargetInfo
   {
   }

   public partial class ParallelInfoArray : DataArray<ParallelInfo>
   {
   }

   public partial class SoundInfo : TargetInfo
   {
   }

   public partial class SoundInfoArray : DataArray<SoundInfo>
   {
   }

   /// <summary>
   /// A USB device of the host: its description, and the summary of the machine that has it
   /// (none while the device is free).
   /// </summary>
   public partial class UsbInfo : TargetInfo
   {
      protected string mDescription;

      public string Description { get { return mDescription; } set { mDescription = value; } }
      public Summary Summary { get; set; }
   }

   public partial class UsbInfoArray : DataArray<UsbInfo>
   {
   }

   /// <summary>A SCSI device of the host that may be passed to a machine: its type and unit.</summary>
   public partial class ScsiPassthroughInfo : TargetInfo
   {
      public string ScsiClass_ { get; set; }
      public string Vendor { get; set; }
      public int PhysicalUnitNumber { get; set; }
   }

   public partial class ScsiPassthroughInfoArray : DataArray<ScsiPassthroughInfo>
   {
   }

   /// <summary>A disk of the host: its capacity in KB.</summary>
   public partial class DiskDeviceInfo : TargetInfo
   {
      public long Capacity { get; set; }
   }

   /// <summary>A SCSI disk (LUN) of the host that a raw disk mapping may point at.</summary>
   public partial class ScsiDiskDeviceInfo : DiskDeviceInfo
   {
      public Vmomi.Host.ScsiDisk Disk { get; set; }
   }

   public partial class ScsiDiskDeviceInfoArray : DataArray<ScsiDiskDeviceInfo>
   {
   }

   #endregion
}

namespace Vmomi.Host
{
   public partial class Capability
   {
      /// <summary>Whether the host may keep the swap files of its machines on a datastore of its own.</summary>
      public bool LocalSwapDatastoreSupported { get; set; }
   }

   /// <summary>
   /// One level of CPUID: the vendor ("" for any, "amd") and the four registers as 32 mask
   /// characters each, highest bit first.
   /// </summary>
   public partial class CpuIdInfo : DataObject
   {
      public int Level { get; set; }
      public string Vendor { get; set; }
      public string Eax { get; set; }
      public string Ebx { get; set; }
      public string Ecx { get; set; }
      public string Edx { get; set; }

      public static CpuIdInfo NewInstance() { return new CpuIdInfo(); }
   }

   public partial class CpuIdInfoArray : DataArray<CpuIdInfo>
   {
   }

   /// <summary>A logical unit of the host's storage.</summary>
   public partial class ScsiLun : DataObject
   {
      public string Uuid { get; set; }
      public string CanonicalName { get; set; }
      public string DeviceName { get; set; }
      public string Vendor { get; set; }
      public string Model { get; set; }
   }

   /// <summary>A disk logical unit: its capacity (DiskDimensions.Lba, Host.Storage.cs).</summary>
   public partial class ScsiDisk : ScsiLun
   {
      public DiskDimensions.Lba Capacity { get; set; }
   }
}

namespace Vmomi
{
   public partial class ResourcePool
   {
      /// <summary>The CPU or memory a pool has used and has left, as a configuration target gives it.</summary>
      public partial class ResourceUsage : DataObject
      {
         public long ReservationUsed { get; set; }
         public long ReservationUsedForVm { get; set; }
         public long UnreservedForPool { get; set; }
         public long UnreservedForVm { get; set; }
         public long OverallUsage { get; set; }
         public long MaxUsage { get; set; }

         public static implicit operator ResourceUsage(ResourcePoolResourceUsage usage)
         {
            if (usage == null)
            {
               return null;
            }
            ResourceUsage u = new ResourceUsage();
            u.ReservationUsed = usage.ReservationUsed;
            u.ReservationUsedForVm = usage.ReservationUsedForVm;
            u.UnreservedForPool = usage.UnreservedForPool;
            u.UnreservedForVm = usage.UnreservedForVm;
            u.OverallUsage = usage.OverallUsage;
            u.MaxUsage = usage.MaxUsage;
            return u;
         }
      }
   }
}
