// Stand-in for the outside client framework's host storage types of the server API (Vmomi.Host:
// the storage system's adapters, logical units, topology and multipathing, the disks' partition
// tables, the iSCSI initiators with their discovery, authentication and address settings, the
// datastore system's VMFS create and extend options, network file system volumes and diagnostic
// partitions), written from their callers (the host configuration's storage, storage adapter and
// iSCSI pages, the add-storage wizard and the datastore dialogs). The server stand-in keeps each
// host's storage and changes it when a call asks (VmomiSupport/StandInServer.HostConfig.Storage.cs).
// Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Host
{
   #region Disk geometry and partitions

   /// <summary>Sizes on a disk.</summary>
   public partial class DiskDimensions : DataObject
   {
      /// <summary>A logical block address: a count of blocks of BlockSize bytes.</summary>
      public partial class Lba : DataObject
      {
         public int BlockSize { get; set; }
         public long Block { get; set; }
      }
   }

   /// <summary>The partition table of a disk: as written (Spec) and as laid out on the disk.</summary>
   public partial class DiskPartitionInfo
   {
      /// <summary>A partition: its number, first and last sector and type ("vmfs", "linuxNative" ...).</summary>
      public partial class Partition : DataObject
      {
         public int Partition_ { get; set; }
         public long StartSector { get; set; }
         public long EndSector { get; set; }
         public string Type { get; set; }
         public bool Logical { get; set; }
      }

      public partial class PartitionArray : DataArray<Partition>
      {
      }

      /// <summary>The partition table: its format and the partitions.</summary>
      public partial class Specification : DataObject
      {
         public Specification() { Partition = new PartitionArray(); }

         public string PartitionFormat { get; set; }
         public long TotalSectors { get; set; }
         public PartitionArray Partition { get; set; }
      }

      /// <summary>A stretch of the disk: a partition, or free space (Type "none", Partition -1).</summary>
      public partial class BlockRange : DataObject
      {
         public int Partition { get; set; }
         public string Type { get; set; }
         public DiskDimensions.Lba Start { get; set; }
         public DiskDimensions.Lba End { get; set; }
      }

      public partial class BlockRangeArray : DataArray<BlockRange>
      {
      }

      /// <summary>The disk from start to end, as partitions and free space.</summary>
      public partial class Layout : DataObject
      {
         public Layout() { Partition = new BlockRangeArray(); }

         public DiskDimensions.Lba Total { get; set; }
         public BlockRangeArray Partition { get; set; }
      }

      public Specification Spec { get; set; }
      public Layout Layout_ { get; set; }
   }

   #endregion

   #region Logical units

   public partial class ScsiLun
   {
      public string Key { get; set; }
      public string LunType { get; set; }
      /// <summary>The SCSI device type ("disk", "cdrom" ...).</summary>
      public string DeviceType { get; set; }
      public string DisplayName { get; set; }
      public string Revision { get; set; }
      public string[] OperationalState { get; set; }
   }

   public partial class ScsiLunArray : DataArray<ScsiLun>
   {
   }

   public partial class ScsiDisk
   {
      /// <summary>A partition of the disk, as the disk's canonical name and the partition number.</summary>
      public partial class Partition : ScsiDiskPartition
      {
         public static Partition NewInstance() { return new Partition(); }
      }

      public partial class PartitionArray : DataArray<Partition>
      {
      }

      /// <summary>The device file of the disk ("/vmfs/devices/disks/vmhba1:0:0:0").</summary>
      public string DevicePath { get; set; }
   }

   public partial class ScsiDiskArray : DataArray<ScsiDisk>
   {
   }

   #endregion

   public partial class Capability
   {
      /// <summary>Whether the host has iSCSI adapters (software or hardware).</summary>
      public bool IscsiSupported { get; set; }
   }

   #region Storage adapters and topology

   /// <summary>A storage adapter of the host.</summary>
   public partial class HostBusAdapter : DataObject
   {
      public string Key { get; set; }
      public string Device { get; set; }
      public int Bus { get; set; }
      public string Status { get; set; }
      public string Model { get; set; }
      public string Driver { get; set; }
      public string Pci { get; set; }
   }

   public partial class HostBusAdapterArray : DataArray<HostBusAdapter>
   {
   }

   public partial class ParallelScsiHba : HostBusAdapter
   {
   }

   public partial class BlockHba : HostBusAdapter
   {
   }

   /// <summary>A Fibre Channel adapter: its world wide names.</summary>
   public partial class FibreChannelHba : HostBusAdapter
   {
      public long PortWorldWideName { get; set; }
      public long NodeWorldWideName { get; set; }
      public string PortType { get; set; }
      public long Speed { get; set; }
   }

   /// <summary>How a target is reached.</summary>
   public partial class TargetTransport : DataObject
   {
   }

   public partial class ParallelScsiTargetTransport : TargetTransport
   {
   }

   public partial class BlockAdapterTargetTransport : TargetTransport
   {
   }

   public partial class FibreChannelTargetTransport : TargetTransport
   {
      public long PortWorldWideName { get; set; }
      public long NodeWorldWideName { get; set; }
   }

   public partial class InternetScsiTargetTransport : TargetTransport
   {
      public string IScsiName { get; set; }
      public string IScsiAlias { get; set; }
      public string[] Address { get; set; }
   }

   /// <summary>What each adapter reaches: its targets and their logical units.</summary>
   public partial class ScsiTopology : DataObject
   {
      public partial class Lun : DataObject
      {
         public string Key { get; set; }
         public int Lun_ { get; set; }
         public ScsiLun ScsiLun { get; set; }
      }

      public partial class LunArray : DataArray<Lun>
      {
      }

      public partial class Target : DataObject
      {
         public Target() { Lun = new LunArray(); }

         public string Key { get; set; }
         public int Target_ { get; set; }
         public LunArray Lun { get; set; }
         public TargetTransport Transport { get; set; }
      }

      public partial class TargetArray : DataArray<Target>
      {
      }

      public partial class Interface : DataObject
      {
         public Interface() { Target = new TargetArray(); }

         public string Key { get; set; }
         public HostBusAdapter Adapter { get; set; }
         public TargetArray Target { get; set; }
      }

      public partial class InterfaceArray : DataArray<Interface>
      {
      }

      public ScsiTopology() { Adapter = new InterfaceArray(); }

      public InterfaceArray Adapter { get; set; }
   }

   /// <summary>The paths to each logical unit and how the host chooses between them.</summary>
   public partial class MultipathInfo : DataObject
   {
      /// <summary>The states of a path, as the server names them.</summary>
      public enum PathState { active, standby, disabled, dead, off, on, unknown }

      /// <summary>How a path is chosen: "fixed", "mru" (most recently used) or "rr" (round robin).</summary>
      public partial class LogicalUnitPolicy : DataObject
      {
         public string Policy { get; set; }

         public static LogicalUnitPolicy NewInstance() { return new LogicalUnitPolicy(); }
      }

      /// <summary>The fixed policy: the path preferred.</summary>
      public partial class FixedLogicalUnitPolicy : LogicalUnitPolicy
      {
         public string Prefer { get; set; }

         public static new FixedLogicalUnitPolicy NewInstance() { return new FixedLogicalUnitPolicy(); }
      }

      public partial class Path : DataObject
      {
         public string Key { get; set; }
         public string Name { get; set; }
         public string PathState { get; set; }
         public HostBusAdapter Adapter { get; set; }
         public TargetTransport Transport { get; set; }
      }

      public partial class PathArray : DataArray<Path>
      {
      }

      public partial class LogicalUnit : DataObject
      {
         public LogicalUnit() { Path = new PathArray(); }

         public string Key { get; set; }
         public string Id { get; set; }
         public ScsiLun Lun { get; set; }
         public PathArray Path { get; set; }
         public LogicalUnitPolicy Policy { get; set; }
      }

      public partial class LogicalUnitArray : DataArray<LogicalUnit>
      {
      }

      public MultipathInfo() { Lun = new LogicalUnitArray(); }

      public LogicalUnitArray Lun { get; set; }
   }

   /// <summary>The host's storage: adapters, logical units, topology and paths.</summary>
   public partial class StorageDeviceInfo : DataObject
   {
      public StorageDeviceInfo()
      {
         HostBusAdapter = new HostBusAdapterArray();
         ScsiLun = new ScsiLunArray();
         ScsiTopology = new ScsiTopology();
         MultipathInfo = new MultipathInfo();
      }

      public HostBusAdapterArray HostBusAdapter { get; set; }
      public ScsiLunArray ScsiLun { get; set; }
      public ScsiTopology ScsiTopology { get; set; }
      public MultipathInfo MultipathInfo { get; set; }
      public bool SoftwareInternetScsiEnabled { get; set; }
   }

   public partial class ConfigInfo
   {
      /// <summary>The host's storage, as its storage system has it.</summary>
      public StorageDeviceInfo StorageDevice { get; set; }
   }

   #endregion

   #region iSCSI

   /// <summary>An iSCSI adapter (software or hardware initiator).</summary>
   public partial class InternetScsiHba : HostBusAdapter
   {
      public partial class DiscoveryCapabilities : DataObject
      {
         public bool ISnsDiscoverySettable { get; set; }
         public bool SlpDiscoverySettable { get; set; }
         public bool StaticTargetDiscoverySettable { get; set; }
         public bool SendTargetsDiscoverySettable { get; set; }
      }

      public partial class DiscoveryProperties : DataObject
      {
         /// <summary>How the iSNS server is found.</summary>
         public enum ISnsDiscoveryMethod { dhcp, slp, static_, dHCP = dhcp, sLP = slp }

         /// <summary>How the SLP agents are found.</summary>
         public enum SlpDiscoveryMethod { slpDhcp, slpBroadcast, slpMulticast, slpAgent, dHCP = slpDhcp, static_broadcasting = slpBroadcast, static_multicasting = slpMulticast, static_agent = slpAgent }

         public bool ISnsDiscoveryEnabled { get; set; }
         public string ISnsDiscoveryMethod_ { get; set; }
         public string ISnsHost { get; set; }
         public bool SlpDiscoveryEnabled { get; set; }
         public string SlpDiscoveryMethod_ { get; set; }
         public string SlpHost { get; set; }
         public bool StaticTargetDiscoveryEnabled { get; set; }
         public bool SendTargetsDiscoveryEnabled { get; set; }
      }

      public partial class AuthenticationCapabilities : DataObject
      {
         public bool ChapAuthSettable { get; set; }
         public bool Krb5AuthSettable { get; set; }
         public bool SrpAuthSettable { get; set; }
         public bool SpkmAuthSettable { get; set; }
      }

      public partial class AuthenticationProperties : DataObject
      {
         public bool ChapAuthEnabled { get; set; }
         public string ChapName { get; set; }
         public string ChapSecret { get; set; }
      }

      public partial class IPCapabilities : DataObject
      {
         public bool AddressSettable { get; set; }
         public bool IpConfigurationMethodSettable { get; set; }
         public bool SubnetMaskSettable { get; set; }
         public bool DefaultGatewaySettable { get; set; }
         public bool PrimaryDnsServerAddressSettable { get; set; }
         public bool AlternateDnsServerAddressSettable { get; set; }
      }

      public partial class IPProperties : DataObject
      {
         public string Mac { get; set; }
         public string Address { get; set; }
         public bool DhcpConfigurationEnabled { get; set; }
         public string SubnetMask { get; set; }
         public string DefaultGateway { get; set; }
         public string PrimaryDnsServerAddress { get; set; }
         public string AlternateDnsServerAddress { get; set; }
      }

      /// <summary>A server asked for its targets (dynamic discovery).</summary>
      public partial class SendTarget : DataObject
      {
         public string Address { get; set; }
         public IntOptional Port { get; set; }

         public static SendTarget NewInstance() { return new SendTarget(); }
      }

      public partial class SendTargetArray : DataArray<SendTarget>
      {
      }

      /// <summary>A target named by hand (static discovery).</summary>
      public partial class StaticTarget : DataObject
      {
         public string Address { get; set; }
         public IntOptional Port { get; set; }
         public string IScsiName { get; set; }

         public static StaticTarget NewInstance() { return new StaticTarget(); }
      }

      public partial class StaticTargetArray : DataArray<StaticTarget>
      {
      }

      public InternetScsiHba()
      {
         ConfiguredSendTarget = new SendTargetArray();
         ConfiguredStaticTarget = new StaticTargetArray();
      }

      public bool IsSoftwareBased { get; set; }
      public DiscoveryCapabilities DiscoveryCapabilities_ { get; set; }
      public DiscoveryProperties DiscoveryProperties_ { get; set; }
      public AuthenticationCapabilities AuthenticationCapabilities_ { get; set; }
      public AuthenticationProperties AuthenticationProperties_ { get; set; }
      public IPCapabilities IpCapabilities { get; set; }
      public IPProperties IpProperties { get; set; }
      public string IScsiName { get; set; }
      public string IScsiAlias { get; set; }
      public SendTargetArray ConfiguredSendTarget { get; set; }
      public StaticTargetArray ConfiguredStaticTarget { get; set; }
      public int? CurrentSpeedMb { get; set; }
      public int? MaxSpeedMb { get; set; }
   }

   #endregion

   #region Storage system

   public partial class StorageSystem
   {
      public StorageDeviceInfo GetStorageDeviceInfo()
      {
         return (StorageDeviceInfo)GetProperty("storageDeviceInfo");
      }

      /// <summary>Reads the storage device info asynchronously.</summary>
      public void GetStorageDeviceInfo(PropertyInvocationReturnHandler handler)
      {
         Read(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.PropertyPath.StorageDeviceInfo,
              delegate { return GetStorageDeviceInfo(); }, handler);
      }

      public FileSystemVolumeInfo GetFileSystemVolumeInfo()
      {
         return (FileSystemVolumeInfo)GetProperty("fileSystemVolumeInfo");
      }

      /// <summary>The partition tables of the disks (by device path).</summary>
      public DiskPartitionInfoArray RetrieveDiskPartitionInfo(StringArray devicePath)
      {
         return Server.RetrieveDiskPartitionInfo(this, devicePath == null ? new string[0] : devicePath.ToArray());
      }

      public DiskPartitionInfoArray RetrieveDiskPartitionInfo(string[] devicePath)
      {
         return Server.RetrieveDiskPartitionInfo(this, devicePath ?? new string[0]);
      }

      public void RetrieveDiskPartitionInfo(StringArray devicePath, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RetrieveDiskPartitionInfo,
                delegate { return RetrieveDiskPartitionInfo(devicePath); }, handler);
      }

      /// <summary>Reads the host's storage again.</summary>
      public void Refresh()
      {
         Server.RefreshStorageSystem(this);
      }

      public void RefreshStorageSystem()
      {
         Server.RefreshStorageSystem(this);
      }

      /// <summary>Looks for new logical units behind every adapter.</summary>
      public void RescanAllHba()
      {
         Server.RescanHba(this, null);
      }

      public void RescanAllHba(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RescanAllHba,
                delegate { Server.RescanHba(this, null); return null; }, handler);
      }

      public void RescanHba(string hbaDevice, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RescanHba,
                delegate { Server.RescanHba(this, hbaDevice); return null; }, handler);
      }

      /// <summary>Looks for new VMFS volumes on the logical units.</summary>
      public void RescanVmfs()
      {
         Server.RescanVmfs(this);
      }

      public void RescanVmfs(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RescanVmfs,
                delegate { Server.RescanVmfs(this); return null; }, handler);
      }

      public void SetMultipathLunPolicy(string lunId, MultipathInfo.LogicalUnitPolicy policy)
      {
         Server.SetMultipathLunPolicy(this, lunId, policy);
      }

      public void EnableMultipathPath(string pathName)
      {
         Server.SetMultipathPathState(this, pathName, true);
      }

      public void DisableMultipathPath(string pathName)
      {
         Server.SetMultipathPathState(this, pathName, false);
      }

      public void UpdateSoftwareInternetScsiEnabled(bool enabled)
      {
         Server.UpdateSoftwareInternetScsiEnabled(this, enabled);
      }

      public void UpdateSoftwareInternetScsiEnabled(bool enabled, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.StorageSystem", "UpdateSoftwareInternetScsiEnabled"),
                delegate { Server.UpdateSoftwareInternetScsiEnabled(this, enabled); return null; }, handler);
      }

      public void UpdateInternetScsiName(string iScsiHbaDevice, string iScsiName, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.StorageSystem", "UpdateInternetScsiName"),
                delegate { Server.UpdateInternetScsi(this, iScsiHbaDevice, hba => hba.IScsiName = Server.CheckIScsiName(iScsiName)); return null; },
                handler);
      }

      public void UpdateInternetScsiAlias(string iScsiHbaDevice, string iScsiAlias, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.StorageSystem", "UpdateInternetScsiAlias"),
                delegate { Server.UpdateInternetScsi(this, iScsiHbaDevice, hba => hba.IScsiAlias = iScsiAlias); return null; },
                handler);
      }

      public void UpdateInternetScsiIPProperties(string iScsiHbaDevice, InternetScsiHba.IPProperties ipProperties,
                                                 MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.StorageSystem", "UpdateInternetScsiIPProperties"),
                delegate { Server.UpdateInternetScsi(this, iScsiHbaDevice, hba => hba.IpProperties = Server.CheckIpProperties(ipProperties)); return null; },
                handler);
      }

      public void UpdateInternetScsiDiscoveryProperties(string iScsiHbaDevice, InternetScsiHba.DiscoveryProperties discoveryProperties)
      {
         Server.UpdateInternetScsi(this, iScsiHbaDevice, hba => hba.DiscoveryProperties_ = (InternetScsiHba.DiscoveryProperties)discoveryProperties.ValueClone());
      }

      public void UpdateInternetScsiAuthenticationProperties(string iScsiHbaDevice, InternetScsiHba.AuthenticationProperties authenticationProperties,
                                                             MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.StorageSystem", "UpdateInternetScsiAuthenticationProperties"),
                delegate { Server.UpdateInternetScsi(this, iScsiHbaDevice, hba => hba.AuthenticationProperties_ = Server.CheckChap(authenticationProperties)); return null; },
                handler);
      }

      public void AddInternetScsiSendTargets(string iScsiHbaDevice, InternetScsiHba.SendTargetArray targets,
                                             MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.AddInternetScsiSendTargets,
                delegate { Server.ChangeSendTargets(this, iScsiHbaDevice, targets, true); return null; }, handler);
      }

      public void RemoveInternetScsiSendTargets(string iScsiHbaDevice, InternetScsiHba.SendTargetArray targets,
                                                MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RemoveInternetScsiSendTargets,
                delegate { Server.ChangeSendTargets(this, iScsiHbaDevice, targets, false); return null; }, handler);
      }

      public void AddInternetScsiStaticTargets(string iScsiHbaDevice, InternetScsiHba.StaticTargetArray targets,
                                               MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.AddInternetScsiStaticTargets,
                delegate { Server.ChangeStaticTargets(this, iScsiHbaDevice, targets, true); return null; }, handler);
      }

      public void RemoveInternetScsiStaticTargets(string iScsiHbaDevice, InternetScsiHba.StaticTargetArray targets)
      {
         Server.ChangeStaticTargets(this, iScsiHbaDevice, targets, false);
      }

      public void RemoveInternetScsiStaticTargets(string iScsiHbaDevice, InternetScsiHba.StaticTargetArray targets,
                                                  MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RemoveInternetScsiStaticTargets,
                delegate { Server.ChangeStaticTargets(this, iScsiHbaDevice, targets, false); return null; }, handler);
      }
   }

   #endregion

   #region Datastore system

   /// <summary>What a host's datastore system can make.</summary>
   public partial class DatastoreSystem
   {
      public partial class Capabilities : DataObject
      {
         public bool NfsMountCreationRequired { get; set; }
         public bool NfsMountCreationSupported { get; set; }
         public bool LocalDatastoreSupported { get; set; }
      }

      public Capabilities GetCapabilities()
      {
         return (Capabilities)GetProperty("capabilities");
      }

      /// <summary>The disks a new VMFS datastore (or an extent of the datastore) can use.</summary>
      public ScsiDiskArray QueryAvailableDisksForVmfs(Datastore datastore)
      {
         return Server.QueryAvailableDisksForVmfs(this, datastore);
      }

      public VmfsDatastoreOptionArray QueryVmfsDatastoreCreateOptions(string devicePath)
      {
         return Server.QueryVmfsDatastoreOptions(this, devicePath, null);
      }

      public VmfsDatastoreOptionArray QueryVmfsDatastoreExtendOptions(Datastore datastore, string devicePath)
      {
         return Server.QueryVmfsDatastoreOptions(this, devicePath, datastore);
      }

      public Datastore CreateVmfsDatastore(VmfsDatastoreCreateSpec spec)
      {
         return Server.CreateVmfsDatastore(this, spec);
      }

      public void CreateVmfsDatastore(VmfsDatastoreCreateSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DatastoreSystem", "CreateVmfsDatastore"),
                delegate { return Server.CreateVmfsDatastore(this, spec); }, handler);
      }

      public Datastore ExtendVmfsDatastore(Datastore datastore, VmfsDatastoreExtendSpec spec)
      {
         return Server.ExtendVmfsDatastore(this, datastore, spec);
      }

      public void ExtendVmfsDatastore(Datastore datastore, VmfsDatastoreExtendSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DatastoreSystem", "ExtendVmfsDatastore"),
                delegate { return Server.ExtendVmfsDatastore(this, datastore, spec); }, handler);
      }

      public Datastore CreateNasDatastore(NasVolume.Specification spec)
      {
         return Server.CreateNasDatastore(this, spec);
      }

      public void CreateNasDatastore(NasVolume.Specification spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DatastoreSystem", "CreateNasDatastore"),
                delegate { return Server.CreateNasDatastore(this, spec); }, handler);
      }

      public Datastore CreateLocalDatastore(string name, string path)
      {
         return Server.CreateLocalDatastore(this, name, path);
      }

      public void CreateLocalDatastore(string name, string path, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DatastoreSystem", "CreateLocalDatastore"),
                delegate { return Server.CreateLocalDatastore(this, name, path); }, handler);
      }

      public void RemoveDatastore(Datastore datastore, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DatastoreSystem", "RemoveDatastore"),
                delegate { Server.RemoveDatastore(Owner, datastore); Server.AfterDatastoreRemoved(Owner, datastore); return null; }, handler);
      }
   }

   /// <summary>A way to lay a VMFS datastore (or an extent) on a disk, and the spec that does it.</summary>
   public partial class VmfsDatastoreOption : DataObject
   {
      /// <summary>The disk's layout once the option is applied.</summary>
      public partial class Info : DataObject
      {
         public DiskPartitionInfo.Layout Layout { get; set; }
         public bool PartitionFormatChange { get; set; }
      }

      /// <summary>The datastore takes one stretch of the disk.</summary>
      public partial class SingleExtentInfo : Info
      {
         public DiskPartitionInfo.BlockRange VmfsExtent { get; set; }
      }

      /// <summary>The datastore takes several stretches of the disk.</summary>
      public partial class MultipleExtentInfo : Info
      {
         public MultipleExtentInfo() { VmfsExtent = new DiskPartitionInfo.BlockRangeArray(); }

         public DiskPartitionInfo.BlockRangeArray VmfsExtent { get; set; }
      }

      /// <summary>The datastore takes the whole disk.</summary>
      public partial class AllExtentInfo : MultipleExtentInfo
      {
      }

      public Info Info_ { get; set; }
      public VmfsDatastoreSpec Spec { get; set; }
   }

   public partial class VmfsDatastoreOptionArray : DataArray<VmfsDatastoreOption>
   {
   }

   /// <summary>What a VMFS datastore is made on: the disk and its new partition table.</summary>
   public partial class VmfsDatastoreSpec : DataObject
   {
      public string DiskUuid { get; set; }
   }

   public partial class VmfsDatastoreCreateSpec : VmfsDatastoreSpec
   {
      public VmfsDatastoreCreateSpec() { Extent = new ScsiDisk.PartitionArray(); }

      public DiskPartitionInfo.Specification Partition { get; set; }
      public VmfsVolume.Specification Vmfs { get; set; }
      public ScsiDisk.PartitionArray Extent { get; set; }
   }

   public partial class VmfsDatastoreExtendSpec : VmfsDatastoreSpec
   {
      public VmfsDatastoreExtendSpec() { Extent = new ScsiDisk.PartitionArray(); }

      public DiskPartitionInfo.Specification Partition { get; set; }
      public ScsiDisk.PartitionArray Extent { get; set; }
   }

   public partial class VmfsVolume
   {
      /// <summary>The VMFS volume to make: its version, label, block size and first extent.</summary>
      public partial class Specification : DataObject
      {
         public int MajorVersion { get; set; }
         public string VolumeName { get; set; }
         public IntOptional BlockSizeMb { get; set; }
         public ScsiDisk.Partition Extent { get; set; }
      }

      public int BlockSizeMb { get; set; }
      public int MaxBlocks { get; set; }
   }

   public partial class NasVolume
   {
      /// <summary>The network file system to mount: server, exported path, local name and access.</summary>
      public partial class Specification : DataObject
      {
         public string RemoteHost { get; set; }
         public string RemotePath { get; set; }
         public string LocalPath { get; set; }
         /// <summary>"readWrite" or "readOnly".</summary>
         public string AccessMode { get; set; }
         public string Type { get; set; }
         public string UserName { get; set; }
         public string Password { get; set; }

         public static Specification NewInstance() { return new Specification(); }
      }
   }

   #endregion

   #region Diagnostic partitions

   /// <summary>A partition where the host writes its core dumps.</summary>
   public partial class DiagnosticPartition : DataObject
   {
      /// <summary>A place a diagnostic partition can be made: a disk and its free space.</summary>
      public partial class CreateOption : DataObject
      {
         public string StorageType { get; set; }
         public string DiagnosticType { get; set; }
         public ScsiDisk Disk { get; set; }
      }

      public partial class CreateOptionArray : DataArray<CreateOption>
      {
      }

      /// <summary>How a diagnostic partition would be made: the disk's layout with it.</summary>
      public partial class CreateDescription : DataObject
      {
         public DiskPartitionInfo.Layout Layout { get; set; }
         public string DiskUuid { get; set; }
      }

      public string StorageType { get; set; }
      public string DiagnosticType { get; set; }
      public int Slots { get; set; }
   }

   public partial class DiagnosticPartitionArray : DataArray<DiagnosticPartition>
   {
   }

   /// <summary>
   /// The diagnostic partitions of a host (where it writes core dumps). The stand-in's hosts
   /// have none and offer no place for one.
   /// </summary>
   public partial class DiagnosticSystem : ManagedObject
   {
      public DiagnosticSystem(IManagedObjectHost host, string id) : base(host, "Host.DiagnosticSystem", id) { }

      /// <summary>
      /// Always returns an empty array in this stub, whatever disks the host has. The server's call
      /// lists the diagnostic partitions the host can use.
      /// </summary>
      public DiagnosticPartitionArray QueryAvailablePartition()
      {
         return new DiagnosticPartitionArray();
      }

      /// <summary>
      /// Both arguments are ignored and the array is always empty, so a caller never gets a disk to
      /// offer. The server's call returns the disks that have room for a partition of the given
      /// storage and diagnostic type.
      /// </summary>
      public DiagnosticPartition.CreateOptionArray QueryPartitionCreateOptions(string storageType, string diagnosticType)
      {
         return new DiagnosticPartition.CreateOptionArray();
      }

      /// <summary>
      /// Throws NotSupported for every disk and diagnostic type in this stub. The server's call
      /// returns the description of the disk's layout with the new diagnostic partition.
      /// </summary>
      public DiagnosticPartition.CreateDescription QueryPartitionCreateDesc(string diskUuid, string diagnosticType)
      {
         throw new Vmomi.Fault.NotSupported("The host makes no diagnostic partition.");
      }
   }

   #endregion
}

namespace Vmomi.Fault
{
   /// <summary>The host could not apply the configuration (a mount that fails, a device that does not answer).</summary>
   public partial class PlatformConfigFault : MethodFault
   {
      public PlatformConfigFault(string message) : base(message) { }
   }
}
