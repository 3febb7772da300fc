// The server stand-in's host storage configuration (see StandInServer.HostConfig.cs): the host's
// storage adapters (local, Fibre Channel, iSCSI), the disks (LUNs) they reach with their
// partitions and paths, the iSCSI initiators' settings and targets, read from the host's
// <hostConfig><storage> section (stubs/Server/inventory.xml); a host without one gets a local
// disk and a SAN disk for each of its VMFS datastores. Datastores made, extended and removed
// through the host's datastore system change the disks and the inventory; a rescan finds the
// disks of the iSCSI targets the initiator is given and the VMFS datastores on the disks it sees.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Host;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region The storage state of a host

      private const int BLOCK_SIZE = 512;
      private const long MB_BLOCKS = 1024 * 1024 / BLOCK_SIZE;

      private class PartitionState
      {
         public int Number;
         public string Type;
         public long Start;
         public long End;
      }

      private class DiskState
      {
         public string Name;
         public string[] Paths;
         public string Vendor;
         public string Model;
         public string Uuid;
         public long Blocks;
         public bool Visible = true;
         /// <summary>The iSCSI target (address) the disk is behind, or null.</summary>
         public string IscsiAddress;
         public string IscsiName;
         public readonly List<PartitionState> Partitions = new List<PartitionState>();
         public string DevicePath { get { return "/vmfs/devices/disks/" + Name + ":0"; } }
      }

      private class HostStorageState
      {
         public HostSystem Host;
         public StorageSystem Storage;
         public DatastoreSystem Datastores;
         public readonly List<HostBusAdapter> Adapters = new List<HostBusAdapter>();
         public readonly List<DiskState> Disks = new List<DiskState>();
         public bool SoftwareIscsiEnabled;
         /// <summary>Path policy by LUN id.</summary>
         public readonly Dictionary<string, MultipathInfo.LogicalUnitPolicy> Policies = new Dictionary<string, MultipathInfo.LogicalUnitPolicy>();
         public readonly HashSet<string> DisabledPaths = new HashSet<string>();
      }

      private readonly Dictionary<HostSystem, HostStorageState> mHostStorage = new Dictionary<HostSystem, HostStorageState>();

      /// <summary>Network file systems the NAS servers export: "host:path" and the size in bytes.</summary>
      private readonly Dictionary<string, long> mNfsExports = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

      private HostStorageState StorageStateOf(ManagedObject system)
      {
         lock (mHostStorage)
         {
            foreach (HostStorageState state in mHostStorage.Values)
            {
               if (state.Storage == system || state.Datastores == system)
               {
                  return state;
               }
            }
         }
         throw new Vmomi.Fault.ManagedObjectNotFound("The storage system is not known to the server.");
      }

      #endregion

      #region Loading

      /// <summary>
      /// Storage here is read from the inventory data, or from the default section built below, and
      /// is never probed. A real host finds its adapters, disks and partitions on its hardware. A
      /// disk entry without sizeMb gets 10240 MB. A datastore extent on a disk the data does not
      /// name makes up a disk just large enough for it.
      /// </summary>
      private void LoadHostStorageConfig(HostSystem host, ConfigManager cm, XElement section)
      {
         XElement data = section.Parent;
         if (data != null && mNfsExports.Count == 0)
         {
            LoadNfsExports(data);
         }

         HostStorageState state = new HostStorageState();
         state.Host = host;
         if (cm.StorageSystem == null)
         {
            cm.StorageSystem = Add(new StorageSystem(mService, "storageSystem-" + host.Id));
            cm.StorageSystem.Owner = host;
         }
         if (cm.DatastoreSystem == null)
         {
            cm.DatastoreSystem = Add(new DatastoreSystem(mService, "datastoreSystem-" + host.Id));
            cm.DatastoreSystem.Owner = host;
         }
         state.Storage = cm.StorageSystem;
         state.Datastores = cm.DatastoreSystem;

         XElement storage = section.Element("storage") ?? DefaultStorageSection(host);
         state.SoftwareIscsiEnabled = (bool?)storage.Attribute("softwareIscsi") ?? false;
         foreach (XElement a in storage.Elements("adapter"))
         {
            state.Adapters.Add(AdapterFromData(host, a));
         }
         int uuid = 0;
         foreach (XElement d in storage.Elements("disk"))
         {
            DiskState disk = new DiskState();
            disk.Name = (string)d.Attribute("name");
            disk.Paths = SplitWords((string)d.Attribute("paths") ?? disk.Name.Split(':')[0]);
            disk.Vendor = (string)d.Attribute("vendor") ?? "EXAMPLE";
            disk.Model = (string)d.Attribute("model") ?? "Disk";
            disk.Uuid = (string)d.Attribute("uuid") ?? string.Format("0200{0:x4}{1:x8}", ++uuid, Math.Abs((host.Id + disk.Name).GetHashCode()));
            // The size comes from the data's sizeMb, or 10240 MB, not from the device. For
            // example, sizeMb 2048 gives 2048 × 2048 = 4194304 blocks of 512 bytes.
            disk.Blocks = ((long?)d.Attribute("sizeMb") ?? 10240) * MB_BLOCKS;
            disk.Visible = !((bool?)d.Attribute("hidden") ?? false);
            disk.IscsiAddress = (string)d.Attribute("iscsiAddress");
            disk.IscsiName = (string)d.Attribute("iscsiName");
            if (disk.IscsiAddress != null)
            {
               disk.Visible = false;
            }
            long start = 63;
            foreach (string p in SplitWords((string)d.Attribute("partitions")))
            {
               string[] parts = p.Split(':');
               PartitionState partition = new PartitionState();
               partition.Number = int.Parse(parts[0]);
               partition.Type = parts[1];
               partition.Start = start;
               partition.End = Math.Min(disk.Blocks - 1, start + long.Parse(parts[2]) * MB_BLOCKS);
               disk.Partitions.Add(partition);
               start = partition.End + 1;
            }
            state.Disks.Add(disk);
         }
         // Every VMFS datastore the host mounts lies on a partition of a disk the host sees.
         foreach (Datastore ds in host.GetDatastore())
         {
            VmfsDatastoreInfo info = ds.GetInfo() as VmfsDatastoreInfo;
            if (info == null || info.Vmfs == null)
            {
               continue;
            }
            if (info.Vmfs.BlockSizeMb == 0)
            {
               info.Vmfs.BlockSizeMb = 1;
            }
            foreach (ScsiDiskPartition extent in info.Vmfs.Extent)
            {
               DiskState disk = state.Disks.FirstOrDefault(x => x.Name == extent.DiskName);
               if (disk == null)
               {
                  disk = new DiskState();
                  disk.Name = extent.DiskName;
                  disk.Paths = new[] { extent.DiskName.Split(':')[0] };
                  disk.Vendor = "EXAMPLE";
                  disk.Model = "SAN Volume";
                  disk.Uuid = string.Format("0200{0:x4}{1:x8}", ++uuid, Math.Abs(extent.DiskName.GetHashCode()));
                  // This made-up disk gets the datastore's capacity in blocks plus 64, unlike a
                  // real disk, whose size the device reports. A 10 GiB volume gives 20971520 + 64
                  // blocks.
                  disk.Blocks = info.Vmfs.Capacity / BLOCK_SIZE + 64;
                  state.Disks.Add(disk);
               }
               if (!disk.Partitions.Any(p => p.Number == extent.Partition_))
               {
                  PartitionState partition = new PartitionState();
                  partition.Number = extent.Partition_;
                  partition.Type = "vmfs";
                  partition.Start = disk.Partitions.Count == 0 ? 63 : disk.Partitions.Max(p => p.End) + 1;
                  partition.End = Math.Min(disk.Blocks - 1, partition.Start + info.Vmfs.Capacity / BLOCK_SIZE);
                  disk.Partitions.Add(partition);
               }
            }
         }
         foreach (HostBusAdapter a in state.Adapters)
         {
            if (!state.Disks.Any(d => d.Paths.Contains(a.Device)) && a is FibreChannelHba)
            {
               continue;
            }
         }
         foreach (XElement t in storage.Elements("sendTarget"))
         {
            InternetScsiHba hba = state.Adapters.OfType<InternetScsiHba>().FirstOrDefault();
            if (hba != null)
            {
               InternetScsiHba.SendTarget target = new InternetScsiHba.SendTarget();
               target.Address = (string)t.Attribute("address");
               target.Port = (int?)t.Attribute("port") ?? 3260;
               hba.ConfiguredSendTarget.Append(target);
            }
         }
         lock (mHostStorage) mHostStorage[host] = state;

         DatastoreSystem.Capabilities caps = new DatastoreSystem.Capabilities();
         AboutInfo product = (AboutInfo)host.GetProperty("product");
         caps.NfsMountCreationRequired = true;
         caps.NfsMountCreationSupported = true;
         caps.LocalDatastoreSupported = product != null && product.ProductLineId == "gsx";
         cm.DatastoreSystem.SetProperty("capabilities", caps);
         Vmomi.Host.Capability capability = host.GetCapability();
         if (capability != null)
         {
            capability = (Vmomi.Host.Capability)capability.Clone();
            capability.IscsiSupported = state.Adapters.Any(a => a is InternetScsiHba);
            host.SetProperty("capability", capability);
         }

         DiscoverIscsiDisks(state);
         PublishStorage(state);
         RefreshNoDatastoreIssue(host);
      }

      /// <summary>The folders the network file servers share: <nfsExport host path sizeMb/> at the data's root.</summary>
      internal void LoadNfsExports(XElement data)
      {
         foreach (XElement e in data.Elements("nfsExport"))
         {
            mNfsExports[(string)e.Attribute("host") + ":" + (string)e.Attribute("path")] = ((long?)e.Attribute("sizeMb") ?? 0) * 1024 * 1024;
         }
      }

      /// <summary>A host without a storage section: a local disk, and a SAN disk for each VMFS datastore.</summary>
      private static XElement DefaultStorageSection(HostSystem host)
      {
         XElement storage = new XElement("storage");
         storage.Add(new XElement("adapter", new XAttribute("device", "vmhba0"), new XAttribute("type", "parallel"),
                                  new XAttribute("model", "Ultra320 SCSI Controller"), new XAttribute("driver", "mptscsi")));
         storage.Add(new XElement("adapter", new XAttribute("device", "vmhba1"), new XAttribute("type", "fc"),
                                  new XAttribute("model", "Fibre Channel Adapter"), new XAttribute("driver", "fc_driver")));
         storage.Add(new XElement("adapter", new XAttribute("device", "vmhba32"), new XAttribute("type", "iscsi"),
                                  new XAttribute("software", "true"), new XAttribute("model", "iSCSI Software Adapter")));
         storage.Add(new XElement("disk", new XAttribute("name", "vmhba0:0:0"), new XAttribute("sizeMb", 70000),
                                  new XAttribute("model", "Local Disk"), new XAttribute("partitions", "1:linuxNative:100 2:linuxNative:5000 3:swap:544")));
         return storage;
      }

      private HostBusAdapter AdapterFromData(HostSystem host, XElement a)
      {
         string type = (string)a.Attribute("type") ?? "parallel";
         HostBusAdapter hba;
         if (type == "fc")
         {
            FibreChannelHba fc = new FibreChannelHba();
            // The port and node names here are a fixed default, or the data's value, plus a number
            // from 0 to 255 taken from the host id's hash. A real Fibre Channel adapter reports
            // the names set in its hardware.
            fc.PortWorldWideName = Convert.ToInt64((string)a.Attribute("wwpn") ?? "2100001b32000000", 16) + Math.Abs(host.Id.GetHashCode() % 256);
            fc.NodeWorldWideName = Convert.ToInt64((string)a.Attribute("wwnn") ?? "2000001b32000000", 16) + Math.Abs(host.Id.GetHashCode() % 256);
            fc.PortType = "fabric";
            // Speed and port type are fixed here. A real adapter reports the negotiated link speed
            // and port type.
            fc.Speed = 2;
            hba = fc;
         }
         else if (type == "iscsi")
         {
            InternetScsiHba iscsi = new InternetScsiHba();
            iscsi.IsSoftwareBased = (bool?)a.Attribute("software") ?? false;
            iscsi.IScsiName = (string)a.Attribute("iscsiName") ?? "iqn.1998-01.com.evteto:" + host.GetName().Split('.')[0] + "-" + a.Attribute("device").Value;
            iscsi.IScsiAlias = (string)a.Attribute("alias") ?? host.GetName().Split('.')[0];
            iscsi.DiscoveryCapabilities_ = new InternetScsiHba.DiscoveryCapabilities();
            iscsi.DiscoveryCapabilities_.SendTargetsDiscoverySettable = !iscsi.IsSoftwareBased;
            iscsi.DiscoveryCapabilities_.StaticTargetDiscoverySettable = !iscsi.IsSoftwareBased;
            iscsi.DiscoveryCapabilities_.ISnsDiscoverySettable = false;
            iscsi.DiscoveryCapabilities_.SlpDiscoverySettable = false;
            iscsi.DiscoveryProperties_ = new InternetScsiHba.DiscoveryProperties();
            iscsi.DiscoveryProperties_.SendTargetsDiscoveryEnabled = true;
            iscsi.DiscoveryProperties_.StaticTargetDiscoveryEnabled = !iscsi.IsSoftwareBased;
            iscsi.AuthenticationCapabilities_ = new InternetScsiHba.AuthenticationCapabilities();
            iscsi.AuthenticationCapabilities_.ChapAuthSettable = true;
            iscsi.AuthenticationProperties_ = new InternetScsiHba.AuthenticationProperties();
            iscsi.IpCapabilities = new InternetScsiHba.IPCapabilities();
            bool hardware = !iscsi.IsSoftwareBased;
            iscsi.IpCapabilities.AddressSettable = hardware;
            iscsi.IpCapabilities.IpConfigurationMethodSettable = hardware;
            iscsi.IpCapabilities.SubnetMaskSettable = hardware;
            iscsi.IpCapabilities.DefaultGatewaySettable = hardware;
            iscsi.IpCapabilities.PrimaryDnsServerAddressSettable = hardware;
            iscsi.IpCapabilities.AlternateDnsServerAddressSettable = hardware;
            iscsi.IpProperties = new InternetScsiHba.IPProperties();
            iscsi.IpProperties.Mac = (string)a.Attribute("mac");
            iscsi.IpProperties.Address = (string)a.Attribute("ip");
            iscsi.IpProperties.SubnetMask = (string)a.Attribute("mask");
            iscsi.IpProperties.DefaultGateway = (string)a.Attribute("gateway");
            iscsi.IpProperties.DhcpConfigurationEnabled = iscsi.IpProperties.Address == null;
            // Both speeds are always 1000 in this stub, whatever the network. A real iSCSI adapter
            // reports its link.
            iscsi.CurrentSpeedMb = 1000;
            iscsi.MaxSpeedMb = 1000;
            hba = iscsi;
         }
         else if (type == "block")
         {
            hba = new BlockHba();
         }
         else
         {
            hba = new ParallelScsiHba();
         }
         hba.Device = (string)a.Attribute("device");
         hba.Key = "key-vim.host.HostBusAdapter-" + hba.Device;
         hba.Model = (string)a.Attribute("model");
         hba.Driver = (string)a.Attribute("driver");
         hba.Pci = (string)a.Attribute("pci");
         hba.Status = "online";
         hba.Bus = (int?)a.Attribute("bus") ?? 0;
         return hba;
      }

      #endregion

      #region What the host shows

      /// <summary>Sets the host's storage device info, partitions and file systems from its state.</summary>
      private void PublishStorage(HostStorageState state)
      {
         StorageDeviceInfo info = new StorageDeviceInfo();
         lock (state)
         {
            info.SoftwareInternetScsiEnabled = state.SoftwareIscsiEnabled;
            foreach (HostBusAdapter hba in state.Adapters)
            {
               HostBusAdapter copy = (HostBusAdapter)hba.ValueClone();
               if (copy is InternetScsiHba && ((InternetScsiHba)copy).IsSoftwareBased && !state.SoftwareIscsiEnabled)
               {
                  copy.Status = "offline";
               }
               info.HostBusAdapter.Append(copy);
            }
            Dictionary<DiskState, ScsiDisk> luns = new Dictionary<DiskState, ScsiDisk>();
            foreach (DiskState disk in state.Disks.Where(d => d.Visible))
            {
               ScsiDisk lun = new ScsiDisk();
               lun.Key = "key-vim.host.ScsiDisk-" + disk.Uuid;
               lun.Uuid = disk.Uuid;
               lun.CanonicalName = disk.Name;
               lun.DeviceName = disk.DevicePath;
               lun.DevicePath = disk.DevicePath;
               lun.DisplayName = disk.Name;
               lun.Vendor = disk.Vendor;
               lun.Model = disk.Model;
               lun.Revision = "1.0";
               lun.LunType = "disk";
               lun.DeviceType = "disk";
               lun.OperationalState = new[] { "ok" };
               lun.Capacity = new DiskDimensions.Lba();
               lun.Capacity.BlockSize = BLOCK_SIZE;
               lun.Capacity.Block = disk.Blocks;
               info.ScsiLun.Append(lun);
               luns[disk] = lun;
            }
            foreach (HostBusAdapter hba in info.HostBusAdapter)
            {
               ScsiTopology.Interface iface = new ScsiTopology.Interface();
               iface.Key = "key-vim.host.ScsiTopology.Interface-" + hba.Device;
               iface.Adapter = hba;
               foreach (IGrouping<string, DiskState> group in luns.Keys.Where(d => d.Paths.Contains(hba.Device))
                                                                      .GroupBy(d => d.Name.Split(':')[1]))
               {
                  ScsiTopology.Target target = new ScsiTopology.Target();
                  target.Key = iface.Key + ".Target-" + group.Key;
                  target.Target_ = int.Parse(group.Key);
                  target.Transport = TransportOf(hba, group.First());
                  foreach (DiskState disk in group)
                  {
                     ScsiTopology.Lun lun = new ScsiTopology.Lun();
                     lun.Key = target.Key + ".Lun-" + disk.Name.Split(':')[2];
                     lun.Lun_ = int.Parse(disk.Name.Split(':')[2]);
                     lun.ScsiLun = luns[disk];
                     target.Lun.Append(lun);
                  }
                  iface.Target.Append(target);
               }
               info.ScsiTopology.Adapter.Append(iface);
            }
            foreach (KeyValuePair<DiskState, ScsiDisk> pair in luns)
            {
               MultipathInfo.LogicalUnit lu = new MultipathInfo.LogicalUnit();
               lu.Key = "key-vim.host.MultipathInfo.LogicalUnit-" + pair.Key.Uuid;
               lu.Id = pair.Key.Name;
               lu.Lun = pair.Value;
               MultipathInfo.LogicalUnitPolicy policy;
               if (!state.Policies.TryGetValue(lu.Id, out policy))
               {
                  policy = pair.Key.IscsiAddress != null ? new MultipathInfo.LogicalUnitPolicy() : new MultipathInfo.FixedLogicalUnitPolicy();
                  policy.Policy = pair.Key.IscsiAddress != null ? "mru" : "fixed";
                  state.Policies[lu.Id] = policy;
               }
               lu.Policy = (MultipathInfo.LogicalUnitPolicy)policy.Clone();
               bool activeTaken = false;
               string preferred = policy is MultipathInfo.FixedLogicalUnitPolicy ? ((MultipathInfo.FixedLogicalUnitPolicy)policy).Prefer : null;
               foreach (string device in pair.Key.Paths.OrderBy(d => d == PathAdapter(preferred) ? 0 : 1))
               {
                  HostBusAdapter hba = info.HostBusAdapter.FirstOrDefault(h => h.Device == device);
                  MultipathInfo.Path path = new MultipathInfo.Path();
                  path.Name = device + ":" + pair.Key.Name.Split(':')[1] + ":" + pair.Key.Name.Split(':')[2];
                  path.Key = "key-vim.host.MultipathInfo.Path-" + path.Name;
                  path.Adapter = hba;
                  path.Transport = hba == null ? null : TransportOf(hba, pair.Key);
                  if (state.DisabledPaths.Contains(path.Name))
                  {
                     path.PathState = "disabled";
                  }
                  else if (hba == null || hba.Status == "offline")
                  {
                     path.PathState = "dead";
                  }
                  else if (!activeTaken)
                  {
                     path.PathState = "active";
                     activeTaken = true;
                  }
                  else
                  {
                     path.PathState = "standby";
                  }
                  lu.Path.Append(path);
               }
               info.MultipathInfo.Lun.Append(lu);
            }
         }
         state.Storage.SetProperty("storageDeviceInfo", info);
         SetHostConfig(state.Host, delegate(ConfigInfo config) { config.StorageDevice = info; });
         RefreshHostVolumes(state.Host);
      }

      private static string PathAdapter(string pathName)
      {
         return pathName == null ? null : pathName.Split(':')[0];
      }

      private static TargetTransport TransportOf(HostBusAdapter hba, DiskState disk)
      {
         if (hba is FibreChannelHba)
         {
            FibreChannelTargetTransport fc = new FibreChannelTargetTransport();
            // The target's port name here is a fixed prefix plus a number from 0 to 4095 from the
            // hash of the disk's target number, and every target shares one node name. A real
            // fabric reports the storage array's own port and node names.
            fc.PortWorldWideName = 0x5006016000000000L + Math.Abs(disk.Name.Split(':')[1].GetHashCode() % 4096);
            fc.NodeWorldWideName = 0x5006016000000000L;
            return fc;
         }
         if (hba is InternetScsiHba)
         {
            InternetScsiTargetTransport iscsi = new InternetScsiTargetTransport();
            iscsi.IScsiName = disk.IscsiName;
            // The address always carries port 3260 here, even when the configured send or static
            // target names another port. A real host reports the port of the portal it logged in
            // to.
            iscsi.Address = disk.IscsiAddress == null ? new string[0] : new[] { disk.IscsiAddress + ":3260" };
            return iscsi;
         }
         if (hba is BlockHba)
         {
            return new BlockAdapterTargetTransport();
         }
         return new ParallelScsiTargetTransport();
      }

      /// <summary>
      /// The host's file systems: one mount for each datastore it reaches, set in its
      /// configuration and as its storage system's file system info.
      /// </summary>
      private void RefreshHostVolumes(HostSystem host)
      {
         FileSystemVolumeInfo fsInfo = new FileSystemVolumeInfo();
         fsInfo.VolumeTypeList = new StringArray(new string[] { "VMFS", "NFS" });
         foreach (Datastore ds in host.GetDatastore())
         {
            Datastore.Info info = ds.GetInfo();
            FileSystemVolume volume = info is VmfsDatastoreInfo ? (FileSystemVolume)((VmfsDatastoreInfo)info).Vmfs
                                    : info is NasDatastoreInfo ? ((NasDatastoreInfo)info).Nas : null;
            if (volume == null)
            {
               continue;
            }
            FileSystemMountInfo mount = new FileSystemMountInfo();
            mount.MountInfo = new MountInfo();
            mount.MountInfo.Path = "/vmfs/volumes/" + ds.Id;
            mount.MountInfo.AccessMode_ = "readWrite";
            mount.MountInfo.Accessible = true;
            mount.Volume = volume;
            fsInfo.MountInfo.Append(mount);
         }
         SetHostConfig(host, delegate(ConfigInfo config) { config.FileSystemVolume = fsInfo; });
         HostStorageState state;
         lock (mHostStorage) mHostStorage.TryGetValue(host, out state);
         if (state != null)
         {
            state.Storage.SetProperty("fileSystemVolumeInfo", fsInfo);
         }
      }

      /// <summary>A host without a datastore has the "no datastores configured" issue.</summary>
      private void RefreshNoDatastoreIssue(HostSystem host)
      {
         Vmomi.Event.EventArray issues = new Vmomi.Event.EventArray();
         Vmomi.Event.EventArray old = (Vmomi.Event.EventArray)host.GetProperty("configIssue");
         if (old != null)
         {
            foreach (Vmomi.Event.Event e in old)
            {
               if (!(e is Vmomi.Event.NoDatastoresConfiguredEvent)) issues.Append(e);
            }
         }
         if (host.GetDatastore().Count == 0)
         {
            Vmomi.Event.NoDatastoresConfiguredEvent issue = new Vmomi.Event.NoDatastoresConfiguredEvent();
            issue.CreatedTime = DateTime.Now;
            issue.FullFormattedMessage = string.Format("{0} does not have any datastores configured", host.GetName());
            issues.Append(issue);
         }
         if (old == null ? issues.Count > 0 : old.Count != issues.Count)
         {
            host.SetProperty("configIssue", issues);
         }
      }

      #endregion

      #region Disks and partitions

      private DiskState DiskByPath(HostStorageState state, string devicePath)
      {
         DiskState disk = state.Disks.FirstOrDefault(d => d.Visible && (d.DevicePath == devicePath || d.Name == devicePath));
         if (disk == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no disk '{0}'.", devicePath));
         }
         return disk;
      }

      public DiskPartitionInfoArray RetrieveDiskPartitionInfo(StorageSystem ss, string[] devicePaths)
      {
         HostStorageState state = StorageStateOf(ss);
         DiskPartitionInfoArray result = new DiskPartitionInfoArray();
         lock (state)
         {
            foreach (string path in devicePaths)
            {
               result.Append(PartitionInfoOf(DiskByPath(state, path)));
            }
         }
         return result;
      }

      private static DiskDimensions.Lba Lba(long block)
      {
         DiskDimensions.Lba lba = new DiskDimensions.Lba();
         lba.BlockSize = BLOCK_SIZE;
         lba.Block = block;
         return lba;
      }

      private static DiskPartitionInfo.BlockRange Range(int partition, string type, long start, long end)
      {
         DiskPartitionInfo.BlockRange range = new DiskPartitionInfo.BlockRange();
         range.Partition = partition;
         range.Type = type;
         range.Start = Lba(start);
         range.End = Lba(end);
         return range;
      }

      /// <summary>The disk's partition table and layout: its partitions, with the free space between them.</summary>
      private static DiskPartitionInfo PartitionInfoOf(DiskState disk)
      {
         DiskPartitionInfo info = new DiskPartitionInfo();
         info.DeviceName = disk.DevicePath;
         info.Spec = new DiskPartitionInfo.Specification();
         info.Spec.PartitionFormat = "msdos";
         info.Spec.TotalSectors = disk.Blocks;
         info.Layout_ = new DiskPartitionInfo.Layout();
         info.Layout_.Total = Lba(disk.Blocks);
         long next = 0;
         foreach (PartitionState p in disk.Partitions.OrderBy(x => x.Start))
         {
            DiskPartitionInfo.Partition partition = new DiskPartitionInfo.Partition();
            partition.Partition_ = p.Number;
            partition.StartSector = p.Start;
            partition.EndSector = p.End;
            partition.Type = p.Type;
            info.Spec.Partition.Append(partition);
            if (p.Start - next > MB_BLOCKS)
            {
               info.Layout_.Partition.Append(Range(-1, "none", next, p.Start - 1));
            }
            info.Layout_.Partition.Append(Range(p.Number, p.Type, p.Start, p.End));
            next = p.End + 1;
         }
         if (disk.Blocks - next > MB_BLOCKS)
         {
            info.Layout_.Partition.Append(Range(-1, "none", next, disk.Blocks - 1));
         }
         return info;
      }

      /// <summary>The largest stretch of free space of the disk, or null.</summary>
      private static DiskPartitionInfo.BlockRange LargestFree(DiskState disk)
      {
         return PartitionInfoOf(disk).Layout_.Partition.Where(r => r.Type == "none")
                                     .OrderByDescending(r => r.End.Block - r.Start.Block).FirstOrDefault();
      }

      /// <summary>Writes a partition table on the disk; partitions of datastores in use must stay.</summary>
      private void ApplyPartitionSpec(HostStorageState state, DiskState disk, DiskPartitionInfo.Specification spec)
      {
         if (spec == null)
         {
            return;
         }
         List<PartitionState> partitions = new List<PartitionState>();
         foreach (DiskPartitionInfo.Partition p in spec.Partition)
         {
            if (p.StartSector < 0 || p.EndSector >= disk.Blocks || p.EndSector <= p.StartSector)
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("Partition {0} does not fit on the disk '{1}'.", p.Partition_, disk.Name));
            }
            PartitionState partition = new PartitionState();
            partition.Number = p.Partition_;
            partition.Type = p.Type;
            partition.Start = p.StartSector;
            partition.End = p.EndSector;
            partitions.Add(partition);
         }
         List<PartitionState> ordered = partitions.OrderBy(p => p.Start).ToList();
         for (int i = 1; i < ordered.Count; i++)
         {
            if (ordered[i].Start <= ordered[i - 1].End)
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("Partitions {0} and {1} overlap.", ordered[i - 1].Number, ordered[i].Number));
            }
         }
         foreach (PartitionState old in disk.Partitions.Where(p => p.Type == "vmfs"))
         {
            if (VolumeOnPartition(disk.Name, old.Number) != null &&
                !partitions.Any(p => p.Number == old.Number && p.Start == old.Start && p.End >= old.End))
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("Partition {0} of the disk '{1}' holds a datastore.", old.Number, disk.Name));
            }
         }
         disk.Partitions.Clear();
         disk.Partitions.AddRange(partitions);
      }

      /// <summary>The datastore whose VMFS volume spans the partition, or null.</summary>
      private Datastore VolumeOnPartition(string diskName, int partition)
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (Datastore ds in all.OfType<Datastore>())
         {
            VmfsDatastoreInfo info = ds.GetInfo() as VmfsDatastoreInfo;
            if (info != null && info.Vmfs != null && info.Vmfs.Extent.Any(e => e.DiskName == diskName && e.Partition_ == partition))
            {
               return ds;
            }
         }
         return null;
      }

      private static long PartitionBytes(DiskState disk, int number)
      {
         PartitionState p = disk.Partitions.FirstOrDefault(x => x.Number == number);
         return p == null ? 0 : (p.End - p.Start) * BLOCK_SIZE;
      }

      #endregion

      #region Rescan, multipathing

      /// <summary>
      /// A refresh here only publishes the state already held, so nothing outside the stub's calls
      /// can change what the host shows. A real refresh reads the storage configuration again from
      /// the host.
      /// </summary>
      public void RefreshStorageSystem(StorageSystem ss)
      {
         PublishStorage(StorageStateOf(ss));
      }

      /// <summary>
      /// Looks for logical units behind the adapter (every adapter for null): disks of iSCSI
      /// targets the initiator is given become visible, those of targets it lost go.
      /// </summary>
      public void RescanHba(StorageSystem ss, string device)
      {
         HostStorageState state = StorageStateOf(ss);
         lock (state)
         {
            if (device != null && !state.Adapters.Any(a => a.Device == device))
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no storage adapter '{0}'.", device));
            }
            foreach (DiskState disk in state.Disks.Where(d => d.IscsiAddress == null && !d.Visible))
            {
               if (device == null || disk.Paths.Contains(device))
               {
                  disk.Visible = true;
               }
            }
         }
         DiscoverIscsiDisks(state);
         PublishStorage(state);
      }

      /// <summary>The disks behind iSCSI targets show while an enabled initiator names their target.</summary>
      private void DiscoverIscsiDisks(HostStorageState state)
      {
         lock (state)
         {
            foreach (DiskState disk in state.Disks.Where(d => d.IscsiAddress != null))
            {
               bool reached = false;
               foreach (InternetScsiHba hba in state.Adapters.OfType<InternetScsiHba>())
               {
                  if (hba.IsSoftwareBased && !state.SoftwareIscsiEnabled)
                  {
                     continue;
                  }
                  if (!disk.Paths.Contains(hba.Device))
                  {
                     continue;
                  }
                  reached |= hba.ConfiguredSendTarget.Any(t => SameAddress(t.Address, disk.IscsiAddress))
                          || hba.ConfiguredStaticTarget.Any(t => SameAddress(t.Address, disk.IscsiAddress) && t.IScsiName == disk.IscsiName);
               }
               disk.Visible = reached;
            }
         }
      }

      private static bool SameAddress(string a, string b)
      {
         return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>Mounts the VMFS datastores of the datacenter whose extents all lie on disks the host sees.</summary>
      public void RescanVmfs(StorageSystem ss)
      {
         HostStorageState state = StorageStateOf(ss);
         Datacenter dc = DatacenterOf(state.Host);
         if (dc == null)
         {
            return;
         }
         bool changed = false;
         foreach (Datastore ds in dc.GetDatastore())
         {
            VmfsDatastoreInfo info = ds.GetInfo() as VmfsDatastoreInfo;
            if (info == null || info.Vmfs == null || info.Vmfs.Extent.Count == 0 || state.Host.GetDatastore().Contains(ds))
            {
               continue;
            }
            bool seen;
            lock (state) seen = info.Vmfs.Extent.All(e => state.Disks.Any(d => d.Visible && d.Name == e.DiskName));
            if (seen)
            {
               DatastoreArray datastores = Fill(new DatastoreArray(), state.Host.GetDatastore());
               datastores.Append(ds);
               state.Host.SetProperty("datastore", datastores);
               changed = true;
            }
         }
         if (changed)
         {
            RefreshStorageAndNetworkLists();
            RefreshHostVolumes(state.Host);
            RefreshNoDatastoreIssue(state.Host);
         }
      }

      public void SetMultipathLunPolicy(StorageSystem ss, string lunId, MultipathInfo.LogicalUnitPolicy policy)
      {
         HostStorageState state = StorageStateOf(ss);
         lock (state)
         {
            if (!state.Disks.Any(d => d.Name == lunId))
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no logical unit '{0}'.", lunId));
            }
            if (policy == null || (policy.Policy != "fixed" && policy.Policy != "mru" && policy.Policy != "rr"))
            {
               throw new Vmomi.Fault.InvalidArgument("The path policy is not one the host knows.");
            }
            state.Policies[lunId] = (MultipathInfo.LogicalUnitPolicy)policy.ValueClone();
         }
         PublishStorage(state);
      }

      /// <summary>Turns a path on or off; the last path of a logical unit stays on.</summary>
      public void SetMultipathPathState(StorageSystem ss, string pathName, bool enabled)
      {
         HostStorageState state = StorageStateOf(ss);
         lock (state)
         {
            string[] parts = pathName.Split(':');
            DiskState disk = state.Disks.FirstOrDefault(d => parts.Length == 3 && d.Paths.Contains(parts[0])
                                                             && d.Name.EndsWith(":" + parts[1] + ":" + parts[2]));
            if (disk == null)
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no path '{0}'.", pathName));
            }
            if (enabled)
            {
               state.DisabledPaths.Remove(pathName);
            }
            else
            {
               int on = disk.Paths.Count(a => !state.DisabledPaths.Contains(a + ":" + parts[1] + ":" + parts[2]));
               if (on <= 1)
               {
                  throw new Vmomi.Fault.InvalidState("The last path to a logical unit cannot be turned off.");
               }
               state.DisabledPaths.Add(pathName);
            }
         }
         PublishStorage(state);
      }

      #endregion

      #region iSCSI

      private static readonly Regex IScsiNamePattern = new Regex(
         @"^(iqn\.\d{4}-(0[1-9]|1[0-2])\.[a-z0-9]([a-z0-9\-]*[a-z0-9])?(\.[a-z0-9]([a-z0-9\-]*[a-z0-9])?)*(:.+)?|eui\.[0-9A-Fa-f]{16})$");

      /// <summary>An iSCSI name: "iqn.yyyy-mm.reversed.domain[:anything]" or "eui." and 16 hex digits.</summary>
      internal string CheckIScsiName(string name)
      {
         if (name == null || name.Length > 223 || !IScsiNamePattern.IsMatch(name))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a valid iSCSI name.", name));
         }
         return name;
      }

      internal InternetScsiHba.IPProperties CheckIpProperties(InternetScsiHba.IPProperties ip)
      {
         if (!ip.DhcpConfigurationEnabled)
         {
            foreach (string address in new[] { ip.Address, ip.SubnetMask })
            {
               System.Net.IPAddress parsed;
               if (address == null || !System.Net.IPAddress.TryParse(address, out parsed))
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a valid address.", address));
               }
            }
         }
         return (InternetScsiHba.IPProperties)ip.ValueClone();
      }

      internal InternetScsiHba.AuthenticationProperties CheckChap(InternetScsiHba.AuthenticationProperties chap)
      {
         if (chap.ChapAuthEnabled && (string.IsNullOrEmpty(chap.ChapName) || string.IsNullOrEmpty(chap.ChapSecret)))
         {
            throw new Vmomi.Fault.InvalidArgument("CHAP needs a name and a secret.");
         }
         return (InternetScsiHba.AuthenticationProperties)chap.ValueClone();
      }

      /// <summary>Changes the iSCSI adapter through a copy and publishes the storage.</summary>
      internal void UpdateInternetScsi(StorageSystem ss, string device, Action<InternetScsiHba> change)
      {
         HostStorageState state = StorageStateOf(ss);
         lock (state)
         {
            int index = state.Adapters.FindIndex(a => a.Device == device);
            InternetScsiHba hba = index < 0 ? null : state.Adapters[index] as InternetScsiHba;
            if (hba == null)
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no iSCSI adapter '{0}'.", device));
            }
            if (hba.IsSoftwareBased && !state.SoftwareIscsiEnabled)
            {
               throw new Vmomi.Fault.InvalidState("The software iSCSI initiator is disabled.");
            }
            InternetScsiHba changed = (InternetScsiHba)hba.ValueClone();
            change(changed);
            state.Adapters[index] = changed;
         }
         DiscoverIscsiDisks(state);
         PublishStorage(state);
      }

      public void UpdateSoftwareInternetScsiEnabled(StorageSystem ss, bool enabled)
      {
         HostStorageState state = StorageStateOf(ss);
         lock (state)
         {
            state.SoftwareIscsiEnabled = enabled;
         }
         DiscoverIscsiDisks(state);
         PublishStorage(state);
      }

      private static void CheckTarget(string address, IntOptional port)
      {
         if (string.IsNullOrEmpty(address) || address.Trim().Length == 0 || address.Contains(" "))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a valid target address.", address));
         }
         if (port != null && (port.Value < 1 || port.Value > 65535))
         {
            throw new Vmomi.Fault.InvalidArgument("The port must be between 1 and 65535.");
         }
      }

      public void ChangeSendTargets(StorageSystem ss, string device, InternetScsiHba.SendTargetArray targets, bool add)
      {
         UpdateInternetScsi(ss, device, delegate(InternetScsiHba hba)
         {
            foreach (InternetScsiHba.SendTarget target in targets)
            {
               int port = target.Port == null ? 3260 : target.Port.Value;
               InternetScsiHba.SendTarget existing = hba.ConfiguredSendTarget.FirstOrDefault(
                  t => SameAddress(t.Address, target.Address) && (t.Port == null ? 3260 : t.Port.Value) == port);
               if (add)
               {
                  CheckTarget(target.Address, target.Port);
                  if (existing != null)
                  {
                     throw new Vmomi.Fault.AlreadyExists(string.Format("The send target {0}:{1} is already configured.", target.Address, port));
                  }
                  hba.ConfiguredSendTarget.Append((InternetScsiHba.SendTarget)target.ValueClone());
               }
               else
               {
                  if (existing == null)
                  {
                     throw new Vmomi.Fault.NotFound(string.Format("The send target {0}:{1} is not configured.", target.Address, port));
                  }
                  hba.ConfiguredSendTarget.Remove(existing);
               }
            }
         });
      }

      public void ChangeStaticTargets(StorageSystem ss, string device, InternetScsiHba.StaticTargetArray targets, bool add)
      {
         UpdateInternetScsi(ss, device, delegate(InternetScsiHba hba)
         {
            foreach (InternetScsiHba.StaticTarget target in targets)
            {
               int port = target.Port == null ? 3260 : target.Port.Value;
               InternetScsiHba.StaticTarget existing = hba.ConfiguredStaticTarget.FirstOrDefault(
                  t => SameAddress(t.Address, target.Address) && (t.Port == null ? 3260 : t.Port.Value) == port && t.IScsiName == target.IScsiName);
               if (add)
               {
                  CheckTarget(target.Address, target.Port);
                  CheckIScsiName(target.IScsiName);
                  if (existing != null)
                  {
                     throw new Vmomi.Fault.AlreadyExists(string.Format("The static target {0} is already configured.", target.IScsiName));
                  }
                  hba.ConfiguredStaticTarget.Append((InternetScsiHba.StaticTarget)target.ValueClone());
               }
               else
               {
                  if (existing == null)
                  {
                     throw new Vmomi.Fault.NotFound(string.Format("The static target {0} is not configured.", target.IScsiName));
                  }
                  hba.ConfiguredStaticTarget.Remove(existing);
               }
            }
         });
      }

      #endregion

      #region Datastores

      /// <summary>The disks without a datastore; for an extent, the disks the datastore does not span yet.</summary>
      public ScsiDiskArray QueryAvailableDisksForVmfs(DatastoreSystem dss, Datastore extend)
      {
         HostStorageState state = StorageStateOf(dss);
         StorageDeviceInfo info = state.Storage.GetStorageDeviceInfo();
         ScsiDiskArray disks = new ScsiDiskArray();
         lock (state)
         {
            foreach (DiskState disk in state.Disks.Where(d => d.Visible))
            {
               bool holdsVolume = disk.Partitions.Any(p => VolumeOnPartition(disk.Name, p.Number) != null);
               bool bootDisk = disk.Partitions.Any(p => p.Type == "linuxNative" || p.Type == "swap");
               if (holdsVolume || (bootDisk && LargestFree(disk) == null))
               {
                  continue;
               }
               ScsiDisk lun = info.ScsiLun.OfType<ScsiDisk>().FirstOrDefault(l => l.Uuid == disk.Uuid);
               if (lun != null)
               {
                  disks.Append(lun);
               }
            }
         }
         return disks;
      }

      /// <summary>
      /// The ways to lay a VMFS datastore (or an extent of one) on the disk: in its largest free
      /// space, keeping its partitions, and over the whole disk, erasing them.
      /// </summary>
      public VmfsDatastoreOptionArray QueryVmfsDatastoreOptions(DatastoreSystem dss, string devicePath, Datastore extend)
      {
         HostStorageState state = StorageStateOf(dss);
         VmfsDatastoreOptionArray options = new VmfsDatastoreOptionArray();
         lock (state)
         {
            DiskState disk = DiskByPath(state, devicePath);
            DiskPartitionInfo current = PartitionInfoOf(disk);
            DiskPartitionInfo.BlockRange free = LargestFree(disk);
            if (free != null && disk.Partitions.Count > 0)
            {
               int number = Enumerable.Range(1, 4).FirstOrDefault(n => !disk.Partitions.Any(p => p.Number == n));
               if (number > 0)
               {
                  DiskPartitionInfo.Specification spec = (DiskPartitionInfo.Specification)current.Spec.ValueClone();
                  DiskPartitionInfo.Partition partition = new DiskPartitionInfo.Partition();
                  partition.Partition_ = number;
                  partition.Type = "vmfs";
                  partition.StartSector = free.Start.Block;
                  partition.EndSector = free.End.Block;
                  spec.Partition.Append(partition);
                  VmfsDatastoreOption.SingleExtentInfo info = new VmfsDatastoreOption.SingleExtentInfo();
                  info.VmfsExtent = Range(number, "vmfs", free.Start.Block, free.End.Block);
                  info.Layout = (DiskPartitionInfo.Layout)current.Layout_.ValueClone();
                  for (int i = 0; i < info.Layout.Partition.Count; i++)
                  {
                     if (info.Layout.Partition[i].Type == "none" && info.Layout.Partition[i].Start.Block == free.Start.Block)
                     {
                        info.Layout.Partition[i] = Range(number, "vmfs", free.Start.Block, free.End.Block);
                     }
                  }
                  options.Append(OptionFor(disk, info, spec, number, extend));
               }
            }
            if (!disk.Partitions.Any(p => VolumeOnPartition(disk.Name, p.Number) != null))
            {
               DiskPartitionInfo.Specification spec = new DiskPartitionInfo.Specification();
               spec.PartitionFormat = "msdos";
               spec.TotalSectors = disk.Blocks;
               DiskPartitionInfo.Partition partition = new DiskPartitionInfo.Partition();
               partition.Partition_ = 1;
               partition.Type = "vmfs";
               partition.StartSector = 128;
               partition.EndSector = disk.Blocks - 1;
               spec.Partition.Append(partition);
               VmfsDatastoreOption.SingleExtentInfo info = new VmfsDatastoreOption.SingleExtentInfo();
               info.VmfsExtent = Range(1, "vmfs", 128, disk.Blocks - 1);
               info.Layout = new DiskPartitionInfo.Layout();
               info.Layout.Total = Lba(disk.Blocks);
               info.Layout.Partition.Append(Range(1, "vmfs", 128, disk.Blocks - 1));
               info.PartitionFormatChange = disk.Partitions.Count > 0;
               options.Append(OptionFor(disk, info, spec, 1, extend));
            }
         }
         return options;
      }

      private static VmfsDatastoreOption OptionFor(DiskState disk, VmfsDatastoreOption.Info info,
                                                   DiskPartitionInfo.Specification spec, int number, Datastore extend)
      {
         VmfsDatastoreOption option = new VmfsDatastoreOption();
         option.Info_ = info;
         ScsiDisk.Partition extent = new ScsiDisk.Partition();
         extent.DiskName = disk.Name;
         extent.Partition_ = number;
         if (extend == null)
         {
            VmfsDatastoreCreateSpec create = new VmfsDatastoreCreateSpec();
            create.DiskUuid = disk.Uuid;
            create.Partition = spec;
            create.Vmfs = new VmfsVolume.Specification();
            create.Vmfs.MajorVersion = 3;
            create.Vmfs.BlockSizeMb = 1;
            create.Vmfs.Extent = extent;
            create.Extent.Append((ScsiDisk.Partition)extent.Clone());
            option.Spec = create;
         }
         else
         {
            VmfsDatastoreExtendSpec extendSpec = new VmfsDatastoreExtendSpec();
            extendSpec.DiskUuid = disk.Uuid;
            extendSpec.Partition = spec;
            extendSpec.Extent.Append(extent);
            option.Spec = extendSpec;
         }
         return option;
      }

      private DiskState DiskByUuid(HostStorageState state, string uuid)
      {
         DiskState disk = state.Disks.FirstOrDefault(d => d.Visible && d.Uuid == uuid);
         if (disk == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no disk with the id '{0}'.", uuid));
         }
         return disk;
      }

      private void CheckNewDatastoreName(HostSystem host, string name)
      {
         if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
         {
            throw new Vmomi.Fault.InvalidName("The datastore name must not be empty.");
         }
         Datacenter dc = DatacenterOf(host);
         if (dc != null && dc.GetDatastore().Any(d => d.GetName() == name))
         {
            throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", name));
         }
      }

      /// <summary>Makes the datastore entity on the host's datacenter and mounts it on the host.</summary>
      private Datastore NewDatastore(HostSystem host, string name, string type, long capacity, long free, Datastore.Info info)
      {
         Datacenter dc = DatacenterOf(host);
         Datastore ds = Add(new Datastore(mService, NewId("datastore")));
         ds.SetProperty("name", name);
         ds.SetProperty("parent", dc);
         ds.SetProperty("overallStatus", ManagedEntity.Status.green);
         Datastore.Summary summary = new Datastore.Summary();
         summary.Datastore = ds;
         summary.Name = name;
         summary.Capacity = capacity;
         summary.FreeSpace = free;
         summary.Type = type;
         summary.Accessible = true;
         summary.Url = "ds:///vmfs/volumes/" + ds.Id + "/";
         info.Name = name;
         info.FreeSpace = free;
         info.MaxFileSize = capacity;
         if (info.Url == null)
         {
            info.Url = "/vmfs/volumes/" + ds.Id;
         }
         ds.SetProperty("info", info);
         ds.SetProperty("summary", summary);
         ds.SetProperty("vm", new VirtualMachineArray());
         if (dc != null)
         {
            DatastoreArray dcStores = Fill(new DatastoreArray(), dc.GetDatastore());
            dcStores.Append(ds);
            dc.SetProperty("datastore", dcStores);
         }
         DatastoreArray hostStores = Fill(new DatastoreArray(), host.GetDatastore());
         hostStores.Append(ds);
         host.SetProperty("datastore", hostStores);
         RefreshStorageAndNetworkLists();
         RefreshHostVolumes(host);
         RefreshNoDatastoreIssue(host);
         return ds;
      }

      public Datastore CreateVmfsDatastore(DatastoreSystem dss, VmfsDatastoreCreateSpec spec)
      {
         HostStorageState state = StorageStateOf(dss);
         VmfsVolume volume = new VmfsVolume();
         lock (state)
         {
            CheckNewDatastoreName(state.Host, spec.Vmfs == null ? null : spec.Vmfs.VolumeName);
            DiskState disk = DiskByUuid(state, spec.DiskUuid);
            ApplyPartitionSpec(state, disk, spec.Partition);
            ScsiDisk.Partition extent = spec.Vmfs.Extent ?? (spec.Extent.Count > 0 ? spec.Extent[0] : null);
            if (extent == null || PartitionBytes(disk, extent.Partition_) == 0)
            {
               throw new Vmomi.Fault.InvalidArgument("The VMFS volume has no partition to lie on.");
            }
            int blockSizeMb = spec.Vmfs.BlockSizeMb == null ? 1 : spec.Vmfs.BlockSizeMb.Value;
            if (blockSizeMb != 1 && blockSizeMb != 2 && blockSizeMb != 4 && blockSizeMb != 8)
            {
               throw new Vmomi.Fault.InvalidArgument("The block size must be 1, 2, 4 or 8 MB.");
            }
            volume.Type = "VMFS";
            volume.Name = spec.Vmfs.VolumeName;
            volume.MajorVersion = spec.Vmfs.MajorVersion == 0 ? 3 : spec.Vmfs.MajorVersion;
            volume.Version = volume.MajorVersion + ".31";
            volume.BlockSizeMb = blockSizeMb;
            volume.Uuid = Guid.NewGuid().ToString("N").Substring(0, 24);
            ScsiDisk.Partition first = new ScsiDisk.Partition();
            first.DiskName = disk.Name;
            first.Partition_ = extent.Partition_;
            volume.Extent.Append(first);
            foreach (ScsiDisk.Partition more in spec.Extent.Skip(1))
            {
               volume.Extent.Append((ScsiDisk.Partition)more.Clone());
            }
            volume.Capacity = volume.Extent.Sum(e => PartitionBytes(state.Disks.First(d => d.Name == e.DiskName), e.Partition_));
         }
         VmfsDatastoreInfo info = new VmfsDatastoreInfo();
         info.Vmfs = volume;
         // Free space is not measured in this stub. It is the capacity less a fixed overhead, the
         // smaller of 1% and 600 MB. A 10 GiB volume keeps about 102 MiB back. A 100 GiB volume
         // keeps 600 MiB back. A real host reports the free space the new file system actually
         // has.
         long free = volume.Capacity - Math.Min(volume.Capacity / 100, 600L * 1024 * 1024);
         Datastore ds = NewDatastore(state.Host, volume.Name, "VMFS", volume.Capacity, free, info);
         info.Url = "/vmfs/volumes/" + volume.Uuid;
         PublishStorage(state);
         return ds;
      }

      public Datastore ExtendVmfsDatastore(DatastoreSystem dss, Datastore ds, VmfsDatastoreExtendSpec spec)
      {
         HostStorageState state = StorageStateOf(dss);
         VmfsDatastoreInfo info = ds.GetInfo() as VmfsDatastoreInfo;
         if (info == null || !state.Host.GetDatastore().Contains(ds))
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no VMFS datastore '{0}'.", ds.GetName()));
         }
         long added = 0;
         VmfsDatastoreInfo changed = (VmfsDatastoreInfo)info.ValueClone();
         lock (state)
         {
            DiskState disk = DiskByUuid(state, spec.DiskUuid);
            ApplyPartitionSpec(state, disk, spec.Partition);
            if (spec.Extent.Count == 0)
            {
               throw new Vmomi.Fault.InvalidArgument("The extent names no partition.");
            }
            if (changed.Vmfs.Extent.Count + spec.Extent.Count > 32)
            {
               throw new Vmomi.Fault.InvalidArgument("A VMFS volume spans at most 32 extents.");
            }
            foreach (ScsiDisk.Partition extent in spec.Extent)
            {
               if (changed.Vmfs.Extent.Any(e => e.DiskName == extent.DiskName && e.Partition_ == extent.Partition_))
               {
                  throw new Vmomi.Fault.AlreadyExists(string.Format("The datastore already spans {0}:{1}.", extent.DiskName, extent.Partition_));
               }
               long bytes = PartitionBytes(disk, extent.Partition_);
               if (bytes == 0)
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format("The disk '{0}' has no partition {1}.", extent.DiskName, extent.Partition_));
               }
               changed.Vmfs.Extent.Append((ScsiDisk.Partition)extent.Clone());
               added += bytes;
            }
         }
         changed.Vmfs.Capacity += added;
         changed.FreeSpace += added;
         changed.MaxFileSize = changed.Vmfs.Capacity;
         ds.SetProperty("info", changed);
         Datastore.Summary summary = (Datastore.Summary)ds.GetSummary().Clone();
         summary.Capacity += added;
         summary.FreeSpace += added;
         ds.SetProperty("summary", summary);
         foreach (HostSystem host in ds.GetHost().Select(m => m.Key))
         {
            RefreshHostVolumes(host);
         }
         PublishStorage(state);
         return ds;
      }

      /// <summary>Mounts an exported network file system as a datastore; the server must export the path.</summary>
      public Datastore CreateNasDatastore(DatastoreSystem dss, NasVolume.Specification spec)
      {
         HostStorageState state = StorageStateOf(dss);
         CheckNewDatastoreName(state.Host, spec.LocalPath);
         if (string.IsNullOrEmpty(spec.RemoteHost) || string.IsNullOrEmpty(spec.RemotePath))
         {
            throw new Vmomi.Fault.InvalidArgument("The server and the folder must be given.");
         }
         long size;
         // No network is contacted here. The mount succeeds only if the data's nfsExport list
         // names the server and folder, with or without a trailing slash. Otherwise it fails with
         // PlatformConfigFault, as a real host does when the server will not answer or does not
         // export the folder. The capacity is the listed sizeMb, and is 0 when the entry gives
         // none.
         if (!mNfsExports.TryGetValue(spec.RemoteHost + ":" + spec.RemotePath.TrimEnd('/'), out size)
             && !mNfsExports.TryGetValue(spec.RemoteHost + ":" + spec.RemotePath, out size))
         {
            throw new Vmomi.Fault.PlatformConfigFault(string.Format(
               "Unable to mount {0}:{1}: the server does not export the folder, or does not answer.", spec.RemoteHost, spec.RemotePath));
         }
         NasVolume nas = new NasVolume();
         nas.Type = spec.Type ?? "nfs";
         nas.Name = spec.LocalPath;
         nas.Capacity = size;
         nas.RemoteHost = spec.RemoteHost;
         nas.RemotePath = spec.RemotePath;
         NasDatastoreInfo info = new NasDatastoreInfo();
         info.Nas = nas;
         info.Url = "netfs://" + spec.RemoteHost + spec.RemotePath;
         // Free space is always three quarters of the export's listed size. A real host reports
         // the server's actual free space.
         return NewDatastore(state.Host, spec.LocalPath, "NFS", size, size * 3 / 4, info);
      }

      public Datastore CreateLocalDatastore(DatastoreSystem dss, string name, string path)
      {
         HostStorageState state = StorageStateOf(dss);
         if (!dss.GetCapabilities().LocalDatastoreSupported)
         {
            throw new Vmomi.Fault.NotSupported("The host does not support local datastores.");
         }
         CheckNewDatastoreName(state.Host, name);
         if (string.IsNullOrEmpty(path))
         {
            throw new Vmomi.Fault.InvalidArgument("The folder must be given.");
         }
         LocalDatastoreInfo info = new LocalDatastoreInfo();
         info.Path = path;
         info.Url = path;
         // A local datastore here always has 100 GiB capacity and half of that free, whatever
         // folder is given. A real host reports the size and free space of the file system behind
         // the path.
         long size = 100L * 1024 * 1024 * 1024;
         return NewDatastore(state.Host, name, "local", size, size / 2, info);
      }

      /// <summary>After a datastore leaves a host: the host's file systems, its issue, and the VMFS partitions no datastore holds any more.</summary>
      internal void AfterDatastoreRemoved(HostSystem host, Datastore ds)
      {
         RefreshHostVolumes(host);
         RefreshNoDatastoreIssue(host);
         ManagedObject still;
         lock (mObjects) mObjects.TryGetValue(ds.Suid, out still);
         HostStorageState state;
         lock (mHostStorage) mHostStorage.TryGetValue(host, out state);
         VmfsDatastoreInfo info = ds.GetInfo() as VmfsDatastoreInfo;
         if (still == null && info != null && state != null)
         {
            List<HostStorageState> states;
            lock (mHostStorage) states = mHostStorage.Values.ToList();
            foreach (HostStorageState s in states)
            {
               lock (s)
               {
                  foreach (ScsiDisk.Partition extent in info.Vmfs.Extent)
                  {
                     DiskState disk = s.Disks.FirstOrDefault(d => d.Name == extent.DiskName);
                     if (disk != null)
                     {
                        // Once the datastore object is gone from the server, its VMFS partitions
                        // are dropped from every host's copy of the disks. Each host's storage is
                        // then published again, so those disks show as free to later queries.
                        disk.Partitions.RemoveAll(p => p.Number == extent.Partition_ && p.Type == "vmfs");
                     }
                  }
               }
               PublishStorage(s);
            }
         }
      }

      #endregion
   }
}
