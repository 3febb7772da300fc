// Stand-in for the outside client framework's virtual disk details of the datastore browser
// (Vmomi.Host.DatastoreBrowser.VmDiskInfo and VmDiskQuery.Details): what kind of disk file a
// found disk is, and which controller it was made for. Adds to DatastoreBrowser.cs. Written
// from the callers (the add hardware wizard's existing disk pages); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Host
{
   public partial class DatastoreBrowser
   {
      public partial class VmDiskInfo
      {
         /// <summary>
         /// The disks the stand-in's datastores hold are preallocated disk files of the current
         /// format, so a disk found is of that kind unless the browser says otherwise.
         /// </summary>
         public VmDiskInfo()
         {
            DiskType = typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo);
         }

         /// <summary>The backing class of the disk file, such as VirtualDisk.FlatVer2BackingInfo.</summary>
         public Type DiskType { get; set; }
         /// <summary>The hardware version the disk was made for.</summary>
         public int? HardwareVersion { get; set; }
         /// <summary>The class of controller the disk was made for, when known.</summary>
         public Type ControllerType { get; set; }
      }

      public partial class VmDiskQuery
      {
         /// <summary>Which details of a disk the search returns.</summary>
         public partial class Details : DataObject
         {
            public bool DiskType { get; set; }
            public bool CapacityKb { get; set; }
            public bool HardwareVersion { get; set; }
            public bool ControllerType { get; set; }

            public static Details NewInstance() { return new Details(); }
         }

         public Details Details_ { get; set; }
      }
   }
}
