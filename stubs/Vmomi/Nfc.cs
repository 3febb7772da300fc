// Stand-in for the outside client framework's file transfer service of the server API
// (Vmomi.NfcService in the internal service content, and the HostServiceTicket it hands out) and
// the file layout of a virtual machine (Vmomi.Vm.FileLayout: the files of each disk). A ticket
// lets the holder read the disks of a machine (GetVmFiles) or write one disk (RandomAccessOpen)
// through an NfcClient; the server stand-in keeps the disks' contents (StandInServer.Nfc.cs).
// Written from the callers (the OVF export and import); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class InternalServiceInstanceContent
   {
      public NfcService NfcService { get; set; }
   }

   /// <summary>Where and how to reach the transfer service, and the session the ticket opens.</summary>
   public partial class HostServiceTicket : DataObject
   {
      /// <summary>The host to connect to; null or empty for the server itself.</summary>
      public string Host { get; set; }
      /// <summary>The port to connect to; null for the service's default.</summary>
      public int? Port { get; set; }
      public string Service { get; set; }
      public string ServiceVersion { get; set; }
      public string SessionId { get; set; }
   }

   /// <summary>Hands out tickets for reading and writing the files of virtual machines.</summary>
   public partial class NfcService : ManagedObject
   {
      public NfcService(IManagedObjectHost host, string id) : base(host, "NfcService", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>A ticket to read the disks of the machine.</summary>
      public HostServiceTicket GetVmFiles(VirtualMachine vm, HostSystem hostForProxy)
      {
         return Server.NfcGetVmFiles(vm);
      }

      /// <summary>A ticket to write the disk of the machine that has the device key.</summary>
      public HostServiceTicket RandomAccessOpen(VirtualMachine vm, int diskKey, HostSystem hostForProxy)
      {
         return Server.NfcRandomAccessOpen(vm, diskKey);
      }
   }

   public partial class VirtualMachine
   {
      /// <summary>The files of the machine's disks, from its configuration.</summary>
      public Vm.FileLayout GetLayout()
      {
         return Server.FileLayoutOf(this);
      }
   }
}

namespace Vmomi.Vm
{
   /// <summary>The files of a machine: for each disk (by device key), the files that hold it.</summary>
   public partial class FileLayout : DataObject
   {
      public partial class DiskLayout : DataObject
      {
         public int Key { get; set; }
         public string[] DiskFile { get; set; }
      }

      public partial class DiskLayoutArray : DataArray<DiskLayout>
      {
      }

      public FileLayout() { Disk = new DiskLayoutArray(); }

      public string ConfigFile { get; set; }
      public DiskLayoutArray Disk { get; set; }
   }
}
