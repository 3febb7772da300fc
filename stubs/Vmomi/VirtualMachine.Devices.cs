// Stand-in for the outside client framework's virtual device types of the server API (namespace
// Vmomi.Vm.Device): the devices of a machine's hardware, how each is backed and connected, and
// the spec that changes one. The server stand-in gives each machine its devices
// (StandInServer.Commands.cs). Written from the callers (the virtual machine toolbar); called
// members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Vm.Device
{
   /// <summary>One device of a machine's hardware.</summary>
   public partial class VirtualDevice : DataObject
   {
      /// <summary>What the device is backed by on the host or the client.</summary>
      public partial class BackingInfo : DataObject
      {
      }

      /// <summary>A backing by a device of the machine the client runs on.</summary>
      public partial class RemoteDeviceBackingInfo : BackingInfo
      {
         public string DeviceName { get; set; }
         public bool UseAutoDetect { get; set; }
      }

      /// <summary>A backing by a device of the host.</summary>
      public partial class DeviceBackingInfo : BackingInfo
      {
         public string DeviceName { get; set; }
         public bool UseAutoDetect { get; set; }
      }

      /// <summary>A backing by a file, such as a disk or an image.</summary>
      public partial class FileBackingInfo : BackingInfo
      {
         public string FileName { get; set; }
      }

      /// <summary>Whether the device is connected, and whether it connects at power on.</summary>
      public partial class ConnectInfo : DataObject
      {
         public bool StartConnected { get; set; }
         public bool AllowGuestControl { get; set; }
         public bool Connected { get; set; }
      }

      public int Key { get; set; }
      public Vmomi.Description DeviceInfo { get; set; }
      public BackingInfo Backing { get; set; }
      public ConnectInfo Connectable { get; set; }
      public int ControllerKey { get; set; }
      public int? UnitNumber { get; set; }
   }

   public partial class VirtualDeviceArray : DataArray<VirtualDevice>
   {
   }

   /// <summary>A controller the other devices hang on: Device holds their keys.</summary>
   public partial class VirtualController : VirtualDevice
   {
      public int BusNumber { get; set; }
      public int[] Device { get; set; }
   }

   public partial class VirtualControllerArray : DataArray<VirtualController>
   {
   }

   public partial class VirtualIDEController : VirtualController
   {
   }

   /// <summary>A CD/DVD drive.</summary>
   public partial class VirtualCdrom : VirtualDevice
   {
      /// <summary>A backing by a CD/DVD drive of the machine the client runs on.</summary>
      public partial class RemoteAtapiBackingInfo : RemoteDeviceBackingInfo
      {
      }

      /// <summary>A backing by a CD/DVD drive of the host.</summary>
      public partial class AtapiBackingInfo : DeviceBackingInfo
      {
      }

      /// <summary>A backing by an ISO image on a datastore.</summary>
      public partial class IsoBackingInfo : FileBackingInfo
      {
      }
   }

   public partial class VirtualCdromArray : DataArray<VirtualCdrom>
   {
   }

   /// <summary>A floppy drive.</summary>
   public partial class VirtualFloppy : VirtualDevice
   {
      /// <summary>A backing by a floppy drive of the machine the client runs on.</summary>
      public new partial class RemoteDeviceBackingInfo : VirtualDevice.RemoteDeviceBackingInfo
      {
      }

      /// <summary>A backing by a floppy image on a datastore.</summary>
      public partial class ImageBackingInfo : FileBackingInfo
      {
      }
   }

   /// <summary>A change to one device: add, remove or edit.</summary>
   public partial class VirtualDeviceSpec : DataObject
   {
      public enum Operation { add, remove, edit }

      public Operation? Operation_ { get; set; }
      public VirtualDevice Device { get; set; }

      public static VirtualDeviceSpec NewInstance() { return new VirtualDeviceSpec(); }
   }

   public partial class VirtualDeviceSpecArray : DataArray<VirtualDeviceSpec>
   {
   }
}
