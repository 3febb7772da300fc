// The server stand-in's storage (see StandInServer.cs): after the inventory is loaded, every
// datastore gets its info (its VMFS volume and the disk partition it spans, or the NFS server
// and path it comes from) and every host its configuration's file-system volumes, one mount for
// each datastore the host reaches. All of it is made from the inventory data file
// (stubs/Server/inventory.xml: a datastore's type, disk, vmfsVersion, remoteHost and remotePath).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Host;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private void LoadStorage(XElement data)
      {
         Dictionary<Datastore, FileSystemVolume> volumes = new Dictionary<Datastore, FileSystemVolume>();
         foreach (XElement e in data.Element("folder").Descendants("datastore"))
         {
            Datastore ds = (Datastore)Find("Datastore", (string)e.Attribute("id"));
            if (ds == null)
            {
               continue;
            }
            Datastore.Info info = DatastoreInfo(ds, e);
            ds.SetProperty("info", info);
            if (info is VmfsDatastoreInfo)
            {
               volumes[ds] = ((VmfsDatastoreInfo)info).Vmfs;
            }
            else if (info is NasDatastoreInfo)
            {
               volumes[ds] = ((NasDatastoreInfo)info).Nas;
            }
         }

         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (HostSystem host in all.OfType<HostSystem>())
         {
            FileSystemVolumeInfo fsInfo = new FileSystemVolumeInfo();
            fsInfo.VolumeTypeList = new StringArray(new string[] { "VMFS", "NFS" });
            foreach (Datastore ds in host.GetDatastore())
            {
               FileSystemVolume volume;
               if (!volumes.TryGetValue(ds, out volume))
               {
                  continue;
               }
               FileSystemMountInfo mount = new FileSystemMountInfo();
               mount.MountInfo = new MountInfo();
               mount.MountInfo.Path = "/vmfs/volumes/" + ds.Id;
               // Every mount is read-write and accessible in this stub, unlike a real host, which
               // reports each mount's actual access mode and whether the volume can be reached at
               // the moment.
               mount.MountInfo.AccessMode_ = "readWrite";
               mount.MountInfo.Accessible = true;
               mount.Volume = volume;
               fsInfo.MountInfo.Append(mount);
            }
            ConfigInfo config = new ConfigInfo();
            config.FileSystemVolume = fsInfo;
            host.SetProperty("config", config);
         }
      }

      private static Datastore.Info DatastoreInfo(Datastore ds, XElement e)
      {
         string type = (string)e.Attribute("type") ?? "";
         long capacity = ((long?)e.Attribute("capacity") ?? 0) * 1024 * 1024;
         long free = ((long?)e.Attribute("free") ?? 0) * 1024 * 1024;
         Datastore.Info info;
         if (string.Equals(type, "NFS", StringComparison.OrdinalIgnoreCase))
         {
            NasVolume nas = new NasVolume();
            nas.Type = "nfs";
            nas.Name = ds.GetName();
            nas.Capacity = capacity;
            nas.RemoteHost = (string)e.Attribute("remoteHost");
            nas.RemotePath = (string)e.Attribute("remotePath");
            NasDatastoreInfo nasInfo = new NasDatastoreInfo();
            nasInfo.Nas = nas;
            nasInfo.Url = "netfs://" + nas.RemoteHost + nas.RemotePath;
            info = nasInfo;
         }
         else if (string.Equals(type, "VMFS", StringComparison.OrdinalIgnoreCase))
         {
            VmfsVolume vmfs = new VmfsVolume();
            vmfs.Type = "VMFS";
            vmfs.Name = ds.GetName();
            vmfs.Capacity = capacity;
            vmfs.Uuid = ds.Id;
            vmfs.MajorVersion = (int?)e.Attribute("vmfsVersion") ?? 3;
            vmfs.Version = vmfs.MajorVersion + ".0";
            string disk = (string)e.Attribute("disk");
            if (disk != null)
            {
               ScsiDisk.Partition extent = new ScsiDisk.Partition();
               extent.DiskName = disk;
               // The single extent always names partition 1 of the disk here, whereas a real
               // server reports the partition, or partitions, that the volume actually spans.
               extent.Partition_ = 1;
               vmfs.Extent.Append(extent);
            }
            VmfsDatastoreInfo vmfsInfo = new VmfsDatastoreInfo();
            vmfsInfo.Vmfs = vmfs;
            vmfsInfo.Url = "/vmfs/volumes/" + ds.Id;
            info = vmfsInfo;
         }
         else
         {
            LocalDatastoreInfo local = new LocalDatastoreInfo();
            local.Path = "/vmfs/volumes/" + ds.Id;
            local.Url = local.Path;
            info = local;
         }
         info.Name = ds.GetName();
         info.FreeSpace = free;
         info.MaxFileSize = capacity;
         return info;
      }
   }
}
