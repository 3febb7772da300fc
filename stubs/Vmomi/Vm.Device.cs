// Stand-in for the outside client framework's virtual device types of the server API (namespace
// Vmomi.Vm.Device), the part the virtual machine wizards and the properties editor use: every
// kind of device, controller and backing they name, the options that say what a host lets a
// machine have (the environment browser answers them, StandInServer.VmConfig.cs), and the spec's
// file operations. Adds to VirtualMachine.Devices.cs. Written from the callers (VMConfig);
// called members only.
using System;
using VirtualInfrastructure;
using Vmomi.Option;

namespace Vmomi.Vm.Device
{
   #region Devices

   public partial class VirtualDevice
   {
      /// <summary>A backing by a named pipe: Endpoint is "client" or "server".</summary>
      public partial class PipeBackingInfo : BackingInfo
      {
         public string PipeName { get; set; }
         public static PipeBackingInfo NewInstance() { return new PipeBackingInfo(); }
      }

      /// <summary>A backing by a device of the host that the guest talks to directly.</summary>
      public partial class DeviceBackingInfo
      {
         public static DeviceBackingInfo NewInstance() { return new DeviceBackingInfo(); }
      }

      public partial class RemoteDeviceBackingInfo
      {
         public static RemoteDeviceBackingInfo NewInstance() { return new RemoteDeviceBackingInfo(); }
      }

      public partial class FileBackingInfo
      {
         /// <summary>The datastore that holds the file.</summary>
         public Datastore Datastore { get; set; }
         public static FileBackingInfo NewInstance() { return new FileBackingInfo(); }
      }

      public partial class ConnectInfo
      {
         /// <summary>The device's connection state as the server gives it: "ok", "error", "untried".</summary>
         public string Status { get; set; }
         public static ConnectInfo NewInstance() { return new ConnectInfo(); }
      }

      /// <summary>A new device has no key yet (-1) until the client or the server gives it one.</summary>
      public VirtualDevice() { Key = -1; }

      public static VirtualDevice NewInstance() { return new VirtualDevice(); }
   }

   public partial class VirtualController
   {
      public VirtualController() { Device = new int[0]; }
   }

   public partial class VirtualIDEController
   {
      public static VirtualIDEController NewInstance() { return new VirtualIDEController(); }
   }

   /// <summary>The PCI bus: the SCSI controllers, network and sound cards hang on it.</summary>
   public partial class VirtualPCIController : VirtualController
   {
      public static VirtualPCIController NewInstance() { return new VirtualPCIController(); }
   }

   /// <summary>The super I/O controller: the floppy drives, serial and parallel ports.</summary>
   public partial class VirtualSIOController : VirtualController
   {
      public static VirtualSIOController NewInstance() { return new VirtualSIOController(); }
   }

   /// <summary>The PS/2 controller: keyboard and pointing device.</summary>
   public partial class VirtualPS2Controller : VirtualController
   {
      public static VirtualPS2Controller NewInstance() { return new VirtualPS2Controller(); }
   }

   /// <summary>A SCSI controller; SharedBus says whether other machines share its disks.</summary>
   public partial class VirtualSCSIController : VirtualController
   {
      public enum Sharing { noSharing, virtualSharing, physicalSharing }

      public bool? HotAddRemove { get; set; }
      public Sharing SharedBus { get; set; }
      /// <summary>The unit the controller itself takes on its bus (7).</summary>
      public int ScsiCtlrUnitNumber { get; set; }
   }

   public partial class VirtualBusLogicController : VirtualSCSIController
   {
      public static VirtualBusLogicController NewInstance() { return new VirtualBusLogicController(); }
   }

   public partial class VirtualLsiLogicController : VirtualSCSIController
   {
      public static VirtualLsiLogicController NewInstance() { return new VirtualLsiLogicController(); }
   }

   /// <summary>The USB controller: the USB devices hang on it.</summary>
   public partial class VirtualUSBController : VirtualController
   {
      public bool? AutoConnectDevices { get; set; }
      public bool? EhciEnabled { get; set; }
      public static VirtualUSBController NewInstance() { return new VirtualUSBController(); }
   }

   /// <summary>A hard disk: its size in KB, and its file or raw device.</summary>
   public partial class VirtualDisk : VirtualDevice
   {
      /// <summary>A disk file of the first format, in one of the disk modes.</summary>
      public partial class FlatVer1BackingInfo : FileBackingInfo
      {
         public string DiskMode { get; set; }
         public bool? Split { get; set; }
         public bool? WriteThrough { get; set; }
         public static FlatVer1BackingInfo NewInstance() { return new FlatVer1BackingInfo(); }
      }

      /// <summary>A preallocated disk file, in one of the disk modes.</summary>
      public partial class FlatVer2BackingInfo : FileBackingInfo
      {
         public string DiskMode { get; set; }
         public bool? Split { get; set; }
         public bool? WriteThrough { get; set; }
         public bool? ThinProvisioned { get; set; }
         public string Uuid { get; set; }
         public static FlatVer2BackingInfo NewInstance() { return new FlatVer2BackingInfo(); }
      }

      /// <summary>A growing disk file of the first format.</summary>
      public partial class SparseVer1BackingInfo : FileBackingInfo
      {
         public string DiskMode { get; set; }
         public bool? Split { get; set; }
         public bool? WriteThrough { get; set; }
         public static SparseVer1BackingInfo NewInstance() { return new SparseVer1BackingInfo(); }
      }

      /// <summary>A growing disk file.</summary>
      public partial class SparseVer2BackingInfo : FileBackingInfo
      {
         public string DiskMode { get; set; }
         public bool? Split { get; set; }
         public bool? WriteThrough { get; set; }
         public string Uuid { get; set; }
         public static SparseVer2BackingInfo NewInstance() { return new SparseVer2BackingInfo(); }
      }

      /// <summary>A mapping file that points at a LUN of the host.</summary>
      public partial class RawDiskMappingVer1BackingInfo : FileBackingInfo
      {
         public string LunUuid { get; set; }
         public string DeviceName { get; set; }
         public string CompatibilityMode { get; set; }
         public string DiskMode { get; set; }
         public string Uuid { get; set; }
         public static RawDiskMappingVer1BackingInfo NewInstance() { return new RawDiskMappingVer1BackingInfo(); }
      }

      /// <summary>A raw disk of the host.</summary>
      public partial class RawDiskVer2BackingInfo : DeviceBackingInfo
      {
         public string DescriptorFileName { get; set; }
         public string Uuid { get; set; }
         public static new RawDiskVer2BackingInfo NewInstance() { return new RawDiskVer2BackingInfo(); }
      }

      /// <summary>Some partitions of a raw disk of the host.</summary>
      public partial class PartitionedRawDiskVer2BackingInfo : RawDiskVer2BackingInfo
      {
         public int[] Partition { get; set; }
         public static new PartitionedRawDiskVer2BackingInfo NewInstance() { return new PartitionedRawDiskVer2BackingInfo(); }
      }

      public long CapacityInKB { get; set; }
      public SharesInfo Shares { get; set; }
      public static new VirtualDisk NewInstance() { return new VirtualDisk(); }
   }

   public partial class VirtualDiskArray : DataArray<VirtualDisk>
   {
   }

   public partial class VirtualCdrom
   {
      /// <summary>A CD/DVD drive of the host the guest drives directly.</summary>
      public partial class PassthroughBackingInfo : DeviceBackingInfo
      {
         public bool Exclusive { get; set; }
         public static new PassthroughBackingInfo NewInstance() { return new PassthroughBackingInfo(); }
      }

      /// <summary>A CD/DVD drive of the client machine the guest drives directly.</summary>
      public partial class RemotePassthroughBackingInfo : RemoteDeviceBackingInfo
      {
         public bool Exclusive { get; set; }
         public static new RemotePassthroughBackingInfo NewInstance() { return new RemotePassthroughBackingInfo(); }
      }

      public partial class AtapiBackingInfo
      {
         public static new AtapiBackingInfo NewInstance() { return new AtapiBackingInfo(); }
      }

      public partial class RemoteAtapiBackingInfo
      {
         public static new RemoteAtapiBackingInfo NewInstance() { return new RemoteAtapiBackingInfo(); }
      }

      public partial class IsoBackingInfo
      {
         public static new IsoBackingInfo NewInstance() { return new IsoBackingInfo(); }
      }

      public static new VirtualCdrom NewInstance() { return new VirtualCdrom(); }
   }

   public partial class VirtualFloppy
   {
      /// <summary>A floppy drive of the host.</summary>
      public new partial class DeviceBackingInfo : VirtualDevice.DeviceBackingInfo
      {
         public static new DeviceBackingInfo NewInstance() { return new DeviceBackingInfo(); }
      }

      public partial class RemoteDeviceBackingInfo
      {
         public static new RemoteDeviceBackingInfo NewInstance() { return new RemoteDeviceBackingInfo(); }
      }

      public partial class ImageBackingInfo
      {
         public static new ImageBackingInfo NewInstance() { return new ImageBackingInfo(); }
      }

      public static new VirtualFloppy NewInstance() { return new VirtualFloppy(); }
   }

   /// <summary>A network card: its MAC address ("generated", "manual" or "assigned") and network.</summary>
   public partial class VirtualEthernetCard : VirtualDevice
   {
      /// <summary>A backing by a network of the host, by name.</summary>
      public partial class NetworkBackingInfo : DeviceBackingInfo
      {
         public Network Network { get; set; }
         public bool? InPassthroughMode { get; set; }
         public static new NetworkBackingInfo NewInstance() { return new NetworkBackingInfo(); }
      }

      /// <summary>A backing by a network of an older host, by its device name.</summary>
      public partial class LegacyNetworkBackingInfo : BackingInfo
      {
         public string DeviceName { get; set; }
         public static LegacyNetworkBackingInfo NewInstance() { return new LegacyNetworkBackingInfo(); }
      }

      public string AddressType { get; set; }
      public string MacAddress { get; set; }
      public bool? WakeOnLanEnabled { get; set; }
   }

   public partial class VirtualE1000 : VirtualEthernetCard
   {
      public static new VirtualE1000 NewInstance() { return new VirtualE1000(); }
   }

   public partial class VirtualPCNet32 : VirtualEthernetCard
   {
      public static new VirtualPCNet32 NewInstance() { return new VirtualPCNet32(); }
   }

   public partial class VirtualVmxnet : VirtualEthernetCard
   {
      public static new VirtualVmxnet NewInstance() { return new VirtualVmxnet(); }
   }

   public partial class VirtualVmxnet2 : VirtualVmxnet
   {
      public static new VirtualVmxnet2 NewInstance() { return new VirtualVmxnet2(); }
   }

   /// <summary>A serial port, backed by a host port, a file or a named pipe.</summary>
   public partial class VirtualSerialPort : VirtualDevice
   {
      public new partial class DeviceBackingInfo : VirtualDevice.DeviceBackingInfo
      {
         public static new DeviceBackingInfo NewInstance() { return new DeviceBackingInfo(); }
      }

      public new partial class FileBackingInfo : VirtualDevice.FileBackingInfo
      {
         public static new FileBackingInfo NewInstance() { return new FileBackingInfo(); }
      }

      public new partial class PipeBackingInfo : VirtualDevice.PipeBackingInfo
      {
         /// <summary>"client" or "server": which end of the pipe this port is.</summary>
         public string Endpoint { get; set; }
         public bool? NoRxLoss { get; set; }
         public static new PipeBackingInfo NewInstance() { return new PipeBackingInfo(); }
      }

      public bool YieldOnPoll { get; set; }
      public static new VirtualSerialPort NewInstance() { return new VirtualSerialPort(); }
   }

   /// <summary>A parallel port, backed by a host port or a file.</summary>
   public partial class VirtualParallelPort : VirtualDevice
   {
      public new partial class DeviceBackingInfo : VirtualDevice.DeviceBackingInfo
      {
         public static new DeviceBackingInfo NewInstance() { return new DeviceBackingInfo(); }
      }

      public new partial class FileBackingInfo : VirtualDevice.FileBackingInfo
      {
         public static new FileBackingInfo NewInstance() { return new FileBackingInfo(); }
      }

      public static new VirtualParallelPort NewInstance() { return new VirtualParallelPort(); }
   }

   /// <summary>A sound card, backed by a sound device of the host.</summary>
   public partial class VirtualSoundCard : VirtualDevice
   {
      public new partial class DeviceBackingInfo : VirtualDevice.DeviceBackingInfo
      {
         public static new DeviceBackingInfo NewInstance() { return new DeviceBackingInfo(); }
      }
   }

   public partial class VirtualSoundBlaster16 : VirtualSoundCard
   {
      public static new VirtualSoundBlaster16 NewInstance() { return new VirtualSoundBlaster16(); }
   }

   public partial class VirtualEnsoniq1371 : VirtualSoundCard
   {
      public static new VirtualEnsoniq1371 NewInstance() { return new VirtualEnsoniq1371(); }
   }

   /// <summary>A USB device of the host, passed to the machine.</summary>
   public partial class VirtualUSB : VirtualDevice
   {
      public partial class USBBackingInfo : DeviceBackingInfo
      {
         public static new USBBackingInfo NewInstance() { return new USBBackingInfo(); }
      }

      public bool Connected { get; set; }
      public static new VirtualUSB NewInstance() { return new VirtualUSB(); }
   }

   /// <summary>A SCSI device of the host, such as a tape drive, passed to the machine.</summary>
   public partial class VirtualSCSIPassthrough : VirtualDevice
   {
      public new partial class DeviceBackingInfo : VirtualDevice.DeviceBackingInfo
      {
         public static new DeviceBackingInfo NewInstance() { return new DeviceBackingInfo(); }
      }

      public static new VirtualSCSIPassthrough NewInstance() { return new VirtualSCSIPassthrough(); }
   }

   /// <summary>The ROM that makes a paravirtualized guest run.</summary>
   public partial class VirtualVMIROM : VirtualDevice
   {
      public static new VirtualVMIROM NewInstance() { return new VirtualVMIROM(); }
   }

   public partial class VirtualKeyboard : VirtualDevice
   {
   }

   public partial class VirtualPointingDevice : VirtualDevice
   {
   }

   /// <summary>The video card: its memory in KB.</summary>
   public partial class VirtualVideoCard : VirtualDevice
   {
      public long? VideoRamSizeInKB { get; set; }
   }

   #endregion

   #region The change spec

   public partial class VirtualDeviceSpec
   {
      /// <summary>What to do with the device's file: make it, delete it, or make it anew.</summary>
      public enum FileOperation { create, destroy, replace }

      public FileOperation? FileOperation_ { get; set; }

      /// <summary>What the client keeps with the spec while it edits it; the server ignores it.</summary>
      public object ClientTag { get; set; }

      /// <summary>An operation that may be left unset: an unset one leaves the device as it is.</summary>
      public partial class OperationOptional
      {
         public OperationOptional(Operation value) { Value = value; }
         public Operation Value { get; private set; }

         public static implicit operator OperationOptional(Operation value) { return new OperationOptional(value); }
         public static implicit operator OperationOptional(Operation? value) { return value == null ? null : new OperationOptional(value.Value); }
         public static explicit operator Operation(OperationOptional value) { return value.Value; }
         public static implicit operator Operation?(OperationOptional value) { return value == null ? (Operation?)null : value.Value; }
         public override string ToString() { return Value.ToString(); }
      }

      /// <summary>A file operation that may be left unset.</summary>
      public partial class FileOperationOptional
      {
         public FileOperationOptional(FileOperation value) { Value = value; }
         public FileOperation Value { get; private set; }

         public static implicit operator FileOperationOptional(FileOperation value) { return new FileOperationOptional(value); }
         public static implicit operator FileOperationOptional(FileOperation? value) { return value == null ? null : new FileOperationOptional(value.Value); }
         public static explicit operator FileOperation(FileOperationOptional value) { return value.Value; }
         public static implicit operator FileOperation?(FileOperationOptional value) { return value == null ? (FileOperation?)null : value.Value; }
         public override string ToString() { return Value.ToString(); }
      }
   }

   #endregion

   #region Options: what a host lets a machine have

   /// <summary>
   /// What a kind of device may be: Type is the device class, ControllerType the class of the
   /// controller it hangs on (none for a controller on the motherboard), BackingOption the
   /// backings it may have, the default first.
   /// </summary>
   public partial class VirtualDeviceOption : DataObject
   {
      /// <summary>What a kind of backing may be: Type is the backing class.</summary>
      public partial class BackingOption : DataObject
      {
         public Type Type { get; set; }
      }

      public partial class BackingOptionArray : DataArray<BackingOption>
      {
      }

      public partial class DeviceBackingOption : BackingOption
      {
         public BoolOption AutoDetectAvailable { get; set; }
      }

      public partial class RemoteDeviceBackingOption : BackingOption
      {
         public BoolOption AutoDetectAvailable { get; set; }
      }

      /// <summary>A backing by a file: the extensions its name may have.</summary>
      public partial class FileBackingOption : BackingOption
      {
         public ChoiceOption FileNameExtensions { get; set; }
      }

      public partial class PipeBackingOption : BackingOption
      {
      }

      /// <summary>Whether the device may be connected while the machine runs, and how.</summary>
      public partial class ConnectOption : DataObject
      {
         public BoolOption StartConnected { get; set; }
         public BoolOption AllowGuestControl { get; set; }
      }

      public Type Type { get; set; }
      public Type ControllerType { get; set; }
      public BoolOption AutoAssignController { get; set; }
      public BackingOptionArray BackingOption_ { get; set; }
      public int DefaultBackingOptionIndex { get; set; }
      public IntOption LicensingLimit { get; set; }
      public bool Deprecated { get; set; }
      public bool PlugAndPlay { get; set; }
      public ConnectOption ConnectOption_ { get; set; }
   }

   public partial class VirtualDeviceOptionArray : DataArray<VirtualDeviceOption>
   {
   }

   /// <summary>A controller: how many devices it takes, and of which kinds.</summary>
   public partial class VirtualControllerOption : VirtualDeviceOption
   {
      public IntOption Devices { get; set; }
      public TypeArray SupportedDevice { get; set; }
   }

   public partial class VirtualIDEControllerOption : VirtualControllerOption
   {
      public IntOption NumIDEDisks { get; set; }
      public IntOption NumIDECdroms { get; set; }
   }

   public partial class VirtualPCIControllerOption : VirtualControllerOption
   {
      public IntOption NumSCSIControllers { get; set; }
      public IntOption NumEthernetCards { get; set; }
      public IntOption NumVideoCards { get; set; }
      public IntOption NumSoundCards { get; set; }
      public IntOption NumVmiRoms { get; set; }
   }

   public partial class VirtualSIOControllerOption : VirtualControllerOption
   {
      public IntOption NumFloppyDrives { get; set; }
      public IntOption NumSerialPorts { get; set; }
      public IntOption NumParallelPorts { get; set; }
   }

   public partial class VirtualPS2ControllerOption : VirtualControllerOption
   {
      public IntOption NumKeyboards { get; set; }
      public IntOption NumPointingDevices { get; set; }
   }

   public partial class VirtualSCSIControllerOption : VirtualControllerOption
   {
      public IntOption NumSCSIDisks { get; set; }
      public IntOption NumSCSICdroms { get; set; }
      public IntOption NumSCSIPassthrough { get; set; }
      /// <summary>The sharing modes the controller may have (VirtualSCSIController.Sharing).</summary>
      public DataArray<VirtualSCSIController.Sharing> Sharing { get; set; }
      public int DefaultSharedIndex { get; set; }
      public BoolOption HotAddRemove { get; set; }
      public int ScsiCtlrUnitNumber { get; set; }
   }

   public partial class VirtualBusLogicControllerOption : VirtualSCSIControllerOption
   {
   }

   public partial class VirtualLsiLogicControllerOption : VirtualSCSIControllerOption
   {
   }

   public partial class VirtualUSBControllerOption : VirtualControllerOption
   {
      public BoolOption AutoConnectDevices { get; set; }
      public BoolOption EhciSupported { get; set; }
   }

   /// <summary>A hard disk: its capacity range, and its backings with their disk modes.</summary>
   public partial class VirtualDiskOption : VirtualDeviceOption
   {
      public enum DiskMode { persistent, nonpersistent, undoable, independent_persistent, independent_nonpersistent, append }
      public enum CompatibilityMode { virtualMode, physicalMode }

      public partial class FlatVer1BackingOption : FileBackingOption
      {
         public ChoiceOption DiskMode { get; set; }
         public BoolOption Split { get; set; }
         public BoolOption WriteThrough { get; set; }
         public bool Growable { get; set; }
      }

      public partial class FlatVer2BackingOption : FileBackingOption
      {
         public ChoiceOption DiskMode { get; set; }
         public BoolOption Split { get; set; }
         public BoolOption WriteThrough { get; set; }
         public bool Growable { get; set; }
         public bool HotGrowable { get; set; }
         public BoolOption Uuid { get; set; }
      }

      public partial class SparseVer1BackingOption : FileBackingOption
      {
         public ChoiceOption DiskModes { get; set; }
         public BoolOption Split { get; set; }
         public BoolOption WriteThrough { get; set; }
         public bool Growable { get; set; }
      }

      public partial class SparseVer2BackingOption : FileBackingOption
      {
         public ChoiceOption DiskMode { get; set; }
         public BoolOption Split { get; set; }
         public BoolOption WriteThrough { get; set; }
         public bool Growable { get; set; }
         public bool HotGrowable { get; set; }
         public BoolOption Uuid { get; set; }
      }

      public partial class RawDiskMappingVer1BackingOption : DeviceBackingOption
      {
         public ChoiceOption DescriptorFileNameExtensions { get; set; }
         public ChoiceOption CompatibilityMode { get; set; }
         public ChoiceOption DiskMode { get; set; }
         public BoolOption Uuid { get; set; }
      }

      public partial class RawDiskVer2BackingOption : DeviceBackingOption
      {
         public ChoiceOption DescriptorFileNameExtensions { get; set; }
         public BoolOption Uuid { get; set; }
      }

      public partial class PartitionedRawDiskVer2BackingOption : RawDiskVer2BackingOption
      {
      }

      public LongOption CapacityInKB { get; set; }
   }

   public partial class VirtualCdromOption : VirtualDeviceOption
   {
      public partial class AtapiBackingOption : DeviceBackingOption
      {
      }

      public partial class RemoteAtapiBackingOption : RemoteDeviceBackingOption
      {
      }

      public partial class IsoBackingOption : FileBackingOption
      {
      }

      public partial class PassthroughBackingOption : DeviceBackingOption
      {
         public BoolOption Exclusive { get; set; }
      }

      public partial class RemotePassthroughBackingOption : RemoteDeviceBackingOption
      {
         public BoolOption Exclusive { get; set; }
      }
   }

   public partial class VirtualFloppyOption : VirtualDeviceOption
   {
      public new partial class DeviceBackingOption : VirtualDeviceOption.DeviceBackingOption
      {
      }

      public new partial class RemoteDeviceBackingOption : VirtualDeviceOption.RemoteDeviceBackingOption
      {
      }

      public partial class ImageBackingOption : FileBackingOption
      {
      }
   }

   /// <summary>A network card: the MAC address types it may have and its backings.</summary>
   public partial class VirtualEthernetCardOption : VirtualDeviceOption
   {
      public enum MacTypes { manual, generated, assigned }

      public partial class NetworkBackingOption : DeviceBackingOption
      {
      }

      public partial class LegacyNetworkBackingOption : BackingOption
      {
      }

      public ChoiceOption SupportedOUI { get; set; }
      public ChoiceOption MacType { get; set; }
      public BoolOption WakeOnLanEnabled { get; set; }
   }

   public partial class VirtualE1000Option : VirtualEthernetCardOption
   {
   }

   public partial class VirtualPCNet32Option : VirtualEthernetCardOption
   {
      /// <summary>Whether the card turns into the faster one when the guest's tools run.</summary>
      public bool SupportsMorphing { get; set; }
   }

   public partial class VirtualVmxnetOption : VirtualEthernetCardOption
   {
   }

   public partial class VirtualVmxnet2Option : VirtualVmxnetOption
   {
   }

   public partial class VirtualSerialPortOption : VirtualDeviceOption
   {
      public enum EndPoint { client, server }

      public new partial class DeviceBackingOption : VirtualDeviceOption.DeviceBackingOption
      {
      }

      public new partial class FileBackingOption : VirtualDeviceOption.FileBackingOption
      {
      }

      public new partial class PipeBackingOption : VirtualDeviceOption.PipeBackingOption
      {
         public ChoiceOption Endpoint { get; set; }
         public BoolOption NoRxLoss { get; set; }
      }

      public BoolOption YieldOnPoll { get; set; }
   }

   public partial class VirtualParallelPortOption : VirtualDeviceOption
   {
      public new partial class DeviceBackingOption : VirtualDeviceOption.DeviceBackingOption
      {
      }

      public new partial class FileBackingOption : VirtualDeviceOption.FileBackingOption
      {
      }
   }

   public partial class VirtualSoundCardOption : VirtualDeviceOption
   {
      public new partial class DeviceBackingOption : VirtualDeviceOption.DeviceBackingOption
      {
      }
   }

   public partial class VirtualSoundBlaster16Option : VirtualSoundCardOption
   {
   }

   public partial class VirtualEnsoniq1371Option : VirtualSoundCardOption
   {
   }

   public partial class VirtualUSBOption : VirtualDeviceOption
   {
      public partial class USBBackingOption : DeviceBackingOption
      {
      }
   }

   public partial class VirtualSCSIPassthroughOption : VirtualDeviceOption
   {
      public new partial class DeviceBackingOption : VirtualDeviceOption.DeviceBackingOption
      {
      }
   }

   public partial class VirtualVMIROMOption : VirtualDeviceOption
   {
   }

   public partial class VirtualKeyboardOption : VirtualDeviceOption
   {
   }

   public partial class VirtualPointingDeviceOption : VirtualDeviceOption
   {
   }

   public partial class VirtualVideoCardOption : VirtualDeviceOption
   {
      public LongOption VideoRamSizeInKB { get; set; }
   }

   #endregion
}
