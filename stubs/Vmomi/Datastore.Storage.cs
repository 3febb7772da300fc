// Stand-in for the outside client framework's storage types of the server API (the datastore's
// info, a host's file-system volumes and disk partitions), written from their callers (the
// shared datastore list). The server stand-in fills them from its inventory data (see
// VmomiSupport/StandInServer.Storage.cs). Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class Datastore
   {
      /// <summary>What the datastore is: its name and location, and its volume.</summary>
      public partial class Info : DataObject
      {
         public string Name { get; set; }
         public string Url { get; set; }
         public long FreeSpace { get; set; }
         public long MaxFileSize { get; set; }
      }

      public Info GetInfo() { return (Info)GetProperty("info"); }
   }

   public partial class HostSystem
   {
      public Host.ConfigInfo GetConfig() { return (Host.ConfigInfo)GetProperty("config"); }
   }
}

namespace Vmomi.Host
{
   /// <summary>The configuration of a host: its file-system volumes.</summary>
   public partial class ConfigInfo : DataObject
   {
      public FileSystemVolumeInfo FileSystemVolume { get; set; }
   }

   /// <summary>The file systems a host has mounted.</summary>
   public partial class FileSystemVolumeInfo : DataObject
   {
      public FileSystemVolumeInfo() { MountInfo = new FileSystemMountInfoArray(); }
      public StringArray VolumeTypeList { get; set; }
      public FileSystemMountInfoArray MountInfo { get; set; }
   }

   /// <summary>One mounted file system: where and how, and the volume.</summary>
   public partial class FileSystemMountInfo : DataObject
   {
      public MountInfo MountInfo { get; set; }
      public FileSystemVolume Volume { get; set; }
   }

   public partial class FileSystemMountInfoArray : DataArray<FileSystemMountInfo>
   {
   }

   /// <summary>A file-system volume; Type is "VMFS", "NFS" or the like, Capacity in bytes.</summary>
   public partial class FileSystemVolume : DataObject
   {
      public string Type { get; set; }
      public string Name { get; set; }
      public long Capacity { get; set; }
   }

   /// <summary>A VMFS volume and the disk partitions it spans.</summary>
   public partial class VmfsVolume : FileSystemVolume
   {
      public VmfsVolume() { Extent = new ScsiDisk.PartitionArray(); }
      public string Uuid { get; set; }
      public string Version { get; set; }
      public int MajorVersion { get; set; }
      public ScsiDisk.PartitionArray Extent { get; set; }
   }

   /// <summary>A partition of a SCSI disk, as disk name and partition number.</summary>
   public partial class ScsiDiskPartition : DataObject
   {
      public string DiskName { get; set; }
      public int Partition_ { get; set; }
   }

   public partial class ScsiDiskPartitionArray : DataArray<ScsiDiskPartition>
   {
   }

   /// <summary>A network file system volume: the server and the exported path.</summary>
   public partial class NasVolume : FileSystemVolume
   {
      public string RemoteHost { get; set; }
      public string RemotePath { get; set; }
   }

   public partial class VmfsDatastoreInfo : Datastore.Info
   {
      public VmfsVolume Vmfs { get; set; }
   }

   public partial class NasDatastoreInfo : Datastore.Info
   {
      public NasVolume Nas { get; set; }
   }

   public partial class LocalDatastoreInfo : Datastore.Info
   {
      public string Path { get; set; }
   }

   /// <summary>The partition table of a disk.</summary>
   public partial class DiskPartitionInfo : DataObject
   {
      public string DeviceName { get; set; }
   }

   public partial class DiskPartitionInfoArray : DataArray<DiskPartitionInfo>
   {
   }
}
