// The server stand-in's file transfer service (see stubs/Vmomi/Nfc.cs and
// stubs/VirtualInfrastructure/Nfc.cs) and the disks of its virtual machines. A machine's disk is a
// small file the stand-in keeps, in the streamed disk format: a header and a descriptor that
// gives the disk's capacity, made when the disk is first read and replaced when one is uploaded.
// A ticket opens a session that may read the disks of one machine, or write one disk; the
// sessions are known by their ids.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The contents of the disks, by their path on the transfer service ("ds:///vmfs/volumes/...").</summary>
      private readonly Dictionary<string, byte[]> mDiskContents = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

      /// <summary>The first line of a disk in the streamed format.</summary>
      internal const string StreamedDiskMagic = "KDMV";

      #region Tickets

      /// <summary>A ticket to read every disk of the machine.</summary>
      public HostServiceTicket NfcGetVmFiles(VirtualMachine vm)
      {
         Dictionary<string, long> disks = DisksOf(vm).ToDictionary(d => NfcPath(d.Key), d => d.Value, StringComparer.OrdinalIgnoreCase);
         return NfcSession.Issue(this, disks, false);
      }

      /// <summary>A ticket to write the disk of the machine with that device key.</summary>
      public HostServiceTicket NfcRandomAccessOpen(VirtualMachine vm, int diskKey)
      {
         VirtualDisk disk = Devices(vm).OfType<VirtualDisk>().FirstOrDefault(d => d.Key == diskKey);
         if (disk == null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' has no disk {1}.", vm.GetName(), diskKey), "diskKey");
         }
         Dictionary<string, long> disks = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
         disks[NfcPath(DiskFileName(disk))] = disk.CapacityInKB * 1024;
         return NfcSession.Issue(this, disks, true);
      }

      #endregion

      #region Disks

      private static IEnumerable<VirtualDevice> Devices(VirtualMachine vm)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         return config == null || config.Hardware == null || config.Hardware.Device == null
            ? Enumerable.Empty<VirtualDevice>() : config.Hardware.Device;
      }

      private static string DiskFileName(VirtualDisk disk)
      {
         VirtualDevice.FileBackingInfo backing = disk.Backing as VirtualDevice.FileBackingInfo;
         return backing == null ? null : backing.FileName;
      }

      /// <summary>The disks of a machine: their datastore paths and capacities in bytes.</summary>
      private static IEnumerable<KeyValuePair<string, long>> DisksOf(VirtualMachine vm)
      {
         foreach (VirtualDisk disk in Devices(vm).OfType<VirtualDisk>())
         {
            string file = DiskFileName(disk);
            if (file != null)
            {
               yield return new KeyValuePair<string, long>(file, disk.CapacityInKB * 1024);
            }
         }
      }

      /// <summary>The files of a machine's disks, by device key.</summary>
      public Vmomi.Vm.FileLayout FileLayoutOf(VirtualMachine vm)
      {
         Vmomi.Vm.FileLayout layout = new Vmomi.Vm.FileLayout();
         layout.ConfigFile = ConfigFilePath(vm);
         foreach (VirtualDisk disk in Devices(vm).OfType<VirtualDisk>())
         {
            string file = DiskFileName(disk);
            if (file != null)
            {
               layout.Disk.Append(new Vmomi.Vm.FileLayout.DiskLayout { Key = disk.Key, DiskFile = new[] { file } });
            }
         }
         return layout;
      }

      /// <summary>
      /// The path of a datastore file on the transfer service: the datastore's URL and the path
      /// in it ("[storage1] web01/web01.vmdk" is "ds:///vmfs/volumes/datastore-11/web01/web01.vmdk").
      /// </summary>
      private string NfcPath(string datastorePath)
      {
         int close = datastorePath.IndexOf(']');
         string dsName = datastorePath.Substring(1, close - 1).Trim();
         Datastore ds;
         lock (mObjects) ds = mObjects.Values.OfType<Datastore>().FirstOrDefault(d => d.GetName() == dsName);
         string url = ds == null ? "ds:///vmfs/volumes/" + dsName + "/" : ds.GetSummary().Url;
         if (!url.EndsWith("/")) url += "/";
         return url + datastorePath.Substring(close + 1).Trim().TrimStart('/');
      }

      /// <summary>The contents of the disk at the path: a new disk is empty, in the streamed format.</summary>
      internal byte[] ReadDisk(string nfcPath, long capacity)
      {
         lock (mDiskContents)
         {
            byte[] content;
            if (!mDiskContents.TryGetValue(nfcPath, out content))
            {
               content = NewStreamedDisk(nfcPath, capacity);
               mDiskContents[nfcPath] = content;
            }
            return content;
         }
      }

      /// <summary>Keeps an uploaded disk; anything but a disk in the streamed format is refused.</summary>
      internal void WriteDisk(string nfcPath, byte[] content)
      {
         if (content.Length < StreamedDiskMagic.Length
             || Encoding.ASCII.GetString(content, 0, StreamedDiskMagic.Length) != StreamedDiskMagic)
         {
            throw new IOException("The file is not a virtual disk in the streamed format.");
         }
         lock (mDiskContents)
         {
            mDiskContents[nfcPath] = content;
         }
      }

      /// <summary>An empty disk of the capacity: its header and descriptor, and the grain table space.</summary>
      internal static byte[] NewStreamedDisk(string path, long capacity)
      {
         string name = path.Substring(path.LastIndexOf('/') + 1);
         long sectors = capacity / 512;
         StringBuilder text = new StringBuilder();
         text.Append(StreamedDiskMagic).Append('\n');
         text.Append("# Disk DescriptorFile\n");
         text.Append("version=1\n");
         text.AppendFormat("CID={0:x8}\n", (uint)path.GetHashCode());
         text.Append("parentCID=ffffffff\n");
         text.Append("createType=\"streamOptimized\"\n\n");
         text.Append("# Extent description\n");
         text.AppendFormat("RDONLY {0} SPARSE \"{1}\"\n\n", sectors, name);
         text.Append("# The Disk Data Base\n");
         text.Append("ddb.virtualHWVersion = \"4\"\n");
         text.AppendFormat("ddb.geometry.cylinders = \"{0}\"\n", Math.Max(1, sectors / (255 * 63)));
         text.Append("ddb.geometry.heads = \"255\"\n");
         text.Append("ddb.geometry.sectors = \"63\"\n");
         byte[] header = Encoding.ASCII.GetBytes(text.ToString());
         byte[] content = new byte[16 * 1024];
         Array.Copy(header, content, header.Length);
         return content;
      }

      #endregion
   }

   /// <summary>An open session of the transfer service: the disks it may read or write.</summary>
   internal sealed class NfcSession
   {
      private static readonly Dictionary<string, NfcSession> sSessions = new Dictionary<string, NfcSession>();

      private readonly StandInServer mServer;
      private readonly Dictionary<string, long> mDisks;
      private readonly bool mWrite;

      private NfcSession(StandInServer server, Dictionary<string, long> disks, bool write)
      {
         mServer = server;
         mDisks = disks;
         mWrite = write;
      }

      internal static HostServiceTicket Issue(StandInServer server, Dictionary<string, long> disks, bool write)
      {
         HostServiceTicket ticket = new HostServiceTicket();
         ticket.Service = "nfc";
         ticket.ServiceVersion = "1.0";
         ticket.SessionId = Guid.NewGuid().ToString();
         lock (sSessions)
         {
            sSessions[ticket.SessionId] = new NfcSession(server, disks, write);
         }
         return ticket;
      }

      /// <summary>The session of the id; null for one the service did not hand out, or closed.</summary>
      internal static NfcSession Open(string sessionId)
      {
         lock (sSessions)
         {
            NfcSession session;
            return sessionId != null && sSessions.TryGetValue(sessionId, out session) ? session : null;
         }
      }

      internal void Close()
      {
         lock (sSessions)
         {
            foreach (string id in sSessions.Where(p => p.Value == this).Select(p => p.Key).ToList())
            {
               sSessions.Remove(id);
            }
         }
      }

      internal byte[] Read(string path, out long capacity)
      {
         if (!mDisks.TryGetValue(path, out capacity))
         {
            throw new FileNotFoundException(string.Format("The session can't read '{0}'.", path));
         }
         return mServer.ReadDisk(path, capacity);
      }

      internal void Write(string path, byte[] content)
      {
         if (!mWrite || !mDisks.ContainsKey(path))
         {
            throw new UnauthorizedAccessException(string.Format("The session can't write '{0}'.", path));
         }
         mServer.WriteDisk(path, content);
      }
   }
}
