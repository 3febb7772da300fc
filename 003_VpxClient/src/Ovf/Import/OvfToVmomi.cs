/*
 * Turns OVF resource-allocation items for USB and SCSI controllers, CD-ROM drives, hard disks,
 * floppy drives and Ethernet cards into VirtualDeviceSpec add operations, then checks the
 * resulting device set against the limits in the host's ConfigOption. Most converters follow the
 * same path: check the OVF Parent against the DeviceDictionary, find the host's device option,
 * return null or throw when the option is missing, copy common values with AssignDeviceValues,
 * choose a backing, attach a controller and wrap the device in a spec. ConvertDisk needs its SCSI
 * parent already in the DeviceDictionary, because it reads that controller's bus number. The
 * Validate methods run over the filled DeviceDictionary and append ImportError entries instead of
 * throwing, so several problems can be reported together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VpxClient.Common;

using VpxClient.Common.Localization;
using Vmomi.Vm;
using Vmomi.Vm.Device;

using VirtualInfrastructure.Ovf;
using VirtualInfrastructure.Utils;

namespace VpxClient.Ovf.Import
{
   partial class OvfToVmomi
   {
      /// <summary>
      /// represents a EvteTo infrastructure USB Controller
      /// </summary>
      public static VirtualDeviceSpec ConvertUsbController(CimResourceAllocationSettingData ovf,
                                                           VirtualDeviceOptionArray options,
                                                           VirtualPCIController pci,
                                                           DeviceDictionary deviceDictionary)
      {
         // The OVF item name is passed to every exception below so the error identifies the
         // offending item.
         string instanceId = ovf.GetName();

         // Parent is optional here; when present it must name a PCI controller already in the
         // dictionary. With or without it, the controller is attached to the given pci at the end.
         if (ovf.Parent.HasValue && !deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualPCIController)))
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         // A null option means the host offers no USB controller for this configuration.
         VirtualUSBControllerOption option = FindDeviceOption<VirtualUSBControllerOption>(options);
         if (option == null)
         {
            // A missing Required value counts as required: only an explicit false lets the device
            // be dropped, and the null return tells the caller to skip it.
            if (ovf.Required != null && ovf.Required.Value == false)
            {
               return null;
            }
            else
            {
               throw new OvfUnsupportedDevice(instanceId);
            }
         }
         VirtualUSBController controller = VirtualUSBController.NewInstance();
         // Sets Key, ControllerKey, UnitNumber and connection defaults from the OVF item; the
         // ControllerKey set here is replaced by pci.Key below.
         AssignDeviceValues(ovf, controller, option);

         if (ovf.BusNumber.HasValue)
         {
            controller.BusNumber = (int)ovf.BusNumber.Value;
         }
         // AutoConnectDevices is copied only when the host option reports it as supported;
         // AutomaticAllocation has also already set StartConnected in AssignDeviceValues.
         if (ovf.AutomaticAllocation.HasValue && option.AutoConnectDevices.Supported)
         {
            controller.AutoConnectDevices = ovf.AutomaticAllocation.Value;
         }
         // The USB controller is always placed on the PCI controller passed in, whatever Parent
         // said.
         controller.ControllerKey = pci.Key;

         VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
         spec.Device = controller;
         spec.Operation_ = VirtualDeviceSpec.Operation.add;
         return spec;
      }

      /// <summary>
      /// represents a EvteTo infrastructure SCSI Controller
      /// </summary>
      public static VirtualDeviceSpec ConvertScsiController(CimResourceAllocationSettingData ovf,
                                                            VirtualDeviceOptionArray options,
                                                            VirtualPCIController pci,
                                                            DeviceDictionary deviceDictionary)
      {
         string instanceId = ovf.GetName();

         if (ovf.Parent.HasValue && !deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualPCIController)))
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         string subType = null;
         if (ovf.ResourceSubType.HasValue) 
         {
            // ResourceSubType may list several comma-separated names. Each is trimmed, and the
            // last recognized one wins: "buslogic, lsilogic" gives lsilogic, and "foo" gives no
            // match.
            string[] subTypes = ovf.ResourceSubType.Value.Split(",".ToCharArray());

            foreach (string st in subTypes) 
            {
               if (st.Trim() == "lsilogic" || st.Trim() == "buslogic")
               {
                  subType = st.Trim();
               }
            }
            // A subtype list with no recognized entry follows the same Required rule as a missing
            // option.
            if (subType == null)
            {
               if (ovf.Required != null && ovf.Required.Value == false)
               {
                  return null;
               }
               else
               {
                  throw new OvfUnsupportedDevice(instanceId);
               }
            }
         }
         else
         {
            // With no ResourceSubType at all, the controller defaults to LSI Logic.
            subType = "lsilogic";
         }
         VpxDebug.Assert(subType == "lsilogic" || subType == "buslogic");

         VirtualSCSIControllerOption option = null;
         VirtualSCSIController controller = null;
         // The subtype chooses both the option type and the concrete controller class;
         // ValidateScsiController later picks the option again from that class.
         if (subType == "lsilogic")
         {
            // The option found here may be null; that case is handled below with a Required check.
            option = FindDeviceOption<VirtualLsiLogicControllerOption>(options);
            controller = VirtualLsiLogicController.NewInstance();
         }
         else
         {
            option = FindDeviceOption<VirtualBusLogicControllerOption>(options);
            controller = VirtualBusLogicController.NewInstance();
         }
         if (option == null)
         {
            if (ovf.Required != null && ovf.Required.Value == false)
            {
               return null;
            }
            else
            {
               throw new OvfUnsupportedDevice(instanceId);
            }
         }
         
         AssignDeviceValues(ovf, controller, (VirtualDeviceOption)option);

         // Unlike the USB controller, a SCSI controller must carry a bus number, because
         // ConvertDisk looks disks up by this bus number.
         if (!ovf.BusNumber.HasValue)
         {
            throw new OvfInvalidBusNumberForDevice(instanceId);
         }
         // Accepted bus numbers are 0 through 6 inclusive, so 6 passes and 7 or -1 throws;
         // uniqueness across controllers is checked later in ValidateScsiBusses.
         if (ovf.BusNumber.Value < 0 || ovf.BusNumber.Value > 6)
         {
            throw new OvfInvalidDevice(instanceId);
         }
         controller.BusNumber = (int)ovf.BusNumber.Value;
         // Bus sharing is always set to noSharing; the OVF item has no say in it.
         controller.SharedBus = VirtualSCSIController.Sharing.noSharing;

         // The SCSI controller is always placed on the given PCI controller.
         controller.ControllerKey = pci.Key;

         VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
         spec.Device = controller;
         spec.Operation_ = VirtualDeviceSpec.Operation.add;
         return spec;
      }

      /// <summary>
      /// represents a EvteTo infrastructure CD/DVD drive
      /// </summary>
      public static VirtualDeviceSpec ConvertCdrom(CimResourceAllocationSettingData ovf,
                                                   VirtualDeviceOptionArray options,
                                                   ConfigTarget target, DeviceDictionary deviceDictionary)
      {
         string instanceId = ovf.GetName();

         // Parent is optional; when present it must name an IDE or a SCSI controller in the
         // dictionary.
         if (ovf.Parent.HasValue && 
             !deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualIDEController)) &&
             !deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualSCSIController)))
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         VirtualCdromOption option = FindDeviceOption<VirtualCdromOption>(options);
         if (option == null)
         {
            if (ovf.Required != null && ovf.Required.Value == false)
            {
               return null;
            }
            else
            {
               throw new OvfUnsupportedDevice(instanceId);
            }
         }

         VirtualCdrom cdrom = new VirtualCdrom();
         AssignDeviceValues(ovf, cdrom, option);

         // All five backing kinds are looked up first, and the chain below takes the first that
         // applies in a fixed order: remote passthrough, remote ATAPI, host passthrough, host
         // ATAPI, then ISO.
         VirtualCdromOption.RemotePassthroughBackingOption remoteDevice = 
            FindBackingOption<VirtualCdromOption.RemotePassthroughBackingOption>(option);
         VirtualCdromOption.RemoteAtapiBackingOption remoteAtapi =
            FindBackingOption<VirtualCdromOption.RemoteAtapiBackingOption>(option);
         VirtualCdromOption.PassthroughBackingOption device = 
            FindBackingOption<VirtualCdromOption.PassthroughBackingOption>(option);
         VirtualCdromOption.AtapiBackingOption atapi =
            FindBackingOption<VirtualCdromOption.AtapiBackingOption>(option);
         VirtualCdromOption.IsoBackingOption iso = 
            FindBackingOption<VirtualCdromOption.IsoBackingOption>(option);

         if (remoteDevice != null)
         {
            VirtualCdrom.RemotePassthroughBackingInfo backing = VirtualCdrom.RemotePassthroughBackingInfo.NewInstance();
            backing.Exclusive = false;
            cdrom.Backing = backing;
         }
         else if (remoteAtapi != null)
         {
            VirtualCdrom.RemoteAtapiBackingInfo backing = VirtualCdrom.RemoteAtapiBackingInfo.NewInstance();
            cdrom.Backing = backing;
         }
         else if (device != null && target.CdRom.Count > 0)
         {
            VirtualCdrom.PassthroughBackingInfo backing = VirtualCdrom.PassthroughBackingInfo.NewInstance();
            backing.Exclusive = false;
            backing.DeviceName = target.CdRom[0].Name;
            cdrom.Backing = backing;
         }
         else if (atapi != null && target.CdRom.Count > 0)
         {
            VirtualCdrom.AtapiBackingInfo backing = VirtualCdrom.AtapiBackingInfo.NewInstance();
            backing.DeviceName = target.CdRom[0].Name;
            cdrom.Backing = backing;
         }
         else if (iso != null)
         {
            // The ISO backing gets no file name here, and the drive is set to start disconnected,
            // overriding the StartConnected value from AssignDeviceValues.
            VirtualCdrom.IsoBackingInfo backing = VirtualCdrom.IsoBackingInfo.NewInstance();
            cdrom.Backing = backing;
            cdrom.Connectable.StartConnected = false;
         }
         else 
         {
            throw new OvfUnsupportedBacking(instanceId);
         }

         // ControllerKey is set only from Parent in AssignDeviceValues, so a CD-ROM without a
         // Parent is rejected here, after its backing has been chosen.
         if (cdrom.ControllerKey == null)
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
         spec.Device = cdrom;
         spec.Operation_ = VirtualDeviceSpec.Operation.add;
         return spec;
      }

      /// <summary>
      /// represents a EvteTo infrastructure hard disk
      /// </summary>
      public static VirtualDeviceSpec ConvertDisk(CimResourceAllocationSettingData ovf,
                                                  DiskMap diskMap, string fileName, VirtualDeviceOptionArray options,
                                                  ConfigTarget target,
                                                  DeviceDictionary deviceDictionary)
      {
         string instanceId = ovf.GetName();
         
         // A disk must have a Parent. An IDE parent is rejected with its own exception, and any
         // other parent must be a SCSI controller in the dictionary.
         if (!ovf.Parent.HasValue)
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }
         if (deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualIDEController)))
         {
            throw new OvfIdeHarddisksNotSupported(instanceId);
         }
         if (!deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualSCSIController)))
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         // AddressOnParent is required because it becomes the disk's unit number on the SCSI
         // controller.
         if (!ovf.AddressOnParent.HasValue)
         {
            throw new OvfInvalidAddressOnParentForDevice(instanceId);
         }
         if (!ovf.Parent.HasValue)
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         int unitNumber;
         // Any parse failure, whether non-numeric text or a value outside the int range, is
         // reported as a bad AddressOnParent. For example "3" gives 3, while "x" throws.
         try
         {
            unitNumber = Int32.Parse(ovf.AddressOnParent.Value);
         }
         catch
         {
            throw new OvfInvalidAddressOnParentForDevice(instanceId);
         }

         int busNumber = 0;
         // The parent's BusNumber, set when the SCSI controller was converted, together with the
         // unit number keys the disk map. A parent on bus 0 and an address of "1" look up the disk
         // at 0:1.
         VirtualDevice parent = deviceDictionary.GetDevice(ovf.Parent, typeof(VirtualSCSIController));
         VirtualController scsiParent = parent as VirtualController;
         busNumber = scsiParent.BusNumber;
         OvfVirtualDisk disk = diskMap.LookupVirtualDisk(busNumber, unitNumber);
         // A missing disk throws before the Required check, so even an optional disk fails when
         // the map has no entry for it.
         if (disk == null)
         {
            throw new OvfInvalidDevice(instanceId);
         }

         VirtualDiskOption option = FindDeviceOption<VirtualDiskOption>(options);
         if (option == null)
         {
            if (ovf.Required != null && ovf.Required.Value == false)
            {
               return null;
            }
            else
            {
               throw new OvfUnsupportedDevice(instanceId);
            }
         }
         VirtualDisk vdisk = VirtualDisk.NewInstance();
         AssignDeviceValues(ovf, vdisk, option);
         // Integer division truncates: a Capacity of 1048576 gives 1024, and 1500 gives 1.
         vdisk.CapacityInKB = disk.Capacity / 1024;

         // Only the flat version 2 backing is used; a host without it makes the disk unsupported
         // whatever Required says.
         VirtualDiskOption.FlatVer2BackingOption flatOption = 
            FindBackingOption<VirtualDiskOption.FlatVer2BackingOption>(option);
         if (flatOption == null)
         {
            throw new OvfUnsupportedBacking(instanceId);
         }

         VirtualDisk.FlatVer2BackingInfo backing = VirtualDisk.FlatVer2BackingInfo.NewInstance();
         // The backing is persistent and not split, and its file name comes from the caller.
         backing.DiskMode = TypeOps.ServerGivenEnumName(VirtualDiskOption.DiskMode.persistent);
         backing.Split = false;
         backing.FileName = fileName;
         vdisk.Backing = backing;

         if (vdisk.ControllerKey == null)
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
         spec.Device = vdisk;
         spec.Operation_ = VirtualDeviceSpec.Operation.add;
         // Only disks ask for a file to be created along with the device; the other specs here
         // only add a device.
         spec.FileOperation_ = VirtualDeviceSpec.FileOperation.create;
         return spec;
      }

      /// <summary>
      /// represents a EvteTo infrastructure floppy drive
      /// </summary>
      public static VirtualDeviceSpec ConvertFloppy(CimResourceAllocationSettingData ovf, 
                                                    VirtualDeviceOptionArray options,
                                                    ConfigTarget target,
                                                    VirtualSIOController sio, DeviceDictionary deviceDictionary)
      {
         string instanceId = ovf.GetName();

         // Parent is optional; when present it must name an SIO controller.
         if (ovf.Parent.HasValue && !deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualSIOController)))
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         VirtualFloppyOption option = FindDeviceOption<VirtualFloppyOption>(options);
         if (option == null)
         {
            if (ovf.Required != null && ovf.Required.Value == false)
            {
               return null;
            }
            else
            {
               throw new OvfUnsupportedDevice(instanceId);
            }
         }
         VirtualFloppy floppy = VirtualFloppy.NewInstance();
         AssignDeviceValues(ovf, floppy, option);

         // The backing chain prefers a remote device, then the first host floppy listed in the
         // ConfigTarget (only if there is one), then an image file.
         VirtualFloppyOption.RemoteDeviceBackingOption remoteDevice =
            FindBackingOption<VirtualFloppyOption.RemoteDeviceBackingOption>(option);
         VirtualFloppyOption.DeviceBackingOption device =
            FindBackingOption<VirtualFloppyOption.DeviceBackingOption>(option);
         VirtualFloppyOption.ImageBackingOption image =
            FindBackingOption<VirtualFloppyOption.ImageBackingOption>(option);

         if (remoteDevice != null)
         {
            floppy.Backing = VirtualFloppy.RemoteDeviceBackingInfo.NewInstance();
         }
         else if (device != null && target.Floppy.Count > 0)
         {
            VirtualFloppy.DeviceBackingInfo backing = VirtualFloppy.DeviceBackingInfo.NewInstance();
            backing.DeviceName = target.Floppy[0].Name;
            floppy.Backing = backing;
         }
         else if (image != null)
         { 
            // Image backing is created without a file and set to start disconnected, overriding
            // AssignDeviceValues.
            floppy.Backing = VirtualFloppy.ImageBackingInfo.NewInstance();
            floppy.Connectable.StartConnected = false;
         }
         else
         {
            throw new OvfUnsupportedBacking(instanceId);
         }

         // Floppies are always attached to the given SIO controller, replacing any ControllerKey
         // taken from Parent.
         floppy.ControllerKey = sio.Key;

         VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
         spec.Device = floppy;
         spec.Operation_ = VirtualDeviceSpec.Operation.add;
         return spec;
      }
      #region helpers
      /// <summary>
      /// Copies values shared by all device types from the OVF item and the host option. Keys come
      /// from InstanceId and controller keys from Parent, so a device's ControllerKey matches the
      /// Key of the controller converted from the item its Parent names. ControllerKey and
      /// UnitNumber are set only when the OVF supplies them. StartConnected is resolved in order:
      /// OVF AutomaticAllocation, then the option's default, then true. AllowGuestControl uses the
      /// option's default, or false when the option has no connect settings. Callers may override
      /// these values afterwards.
      /// </summary>
      private static void AssignDeviceValues(CimResourceAllocationSettingData ovf,
                                            VirtualDevice device, VirtualDeviceOption option)
      {
         device.Key = ovf.InstanceId.ToInt(-1);
         if (ovf.Parent.HasValue)
         {
            device.ControllerKey = ovf.Parent.ToInt(-1);
         }
         if (ovf.AddressOnParent.HasValue)
         {
            device.UnitNumber = ovf.AddressOnParent.ToInt(-1);
         }
         // A fresh ConnectInfo is always created, so later code can set Connectable fields without
         // checking for null.
         device.Connectable = VirtualDevice.ConnectInfo.NewInstance();
         if (option.ConnectOption_ != null)
         {
            device.Connectable.AllowGuestControl = option.ConnectOption_.AllowGuestControl.DefaultValue;
         }
         else
         {
            device.Connectable.AllowGuestControl = false;
         }
         if (ovf.AutomaticAllocation.HasValue)
         {
            device.Connectable.StartConnected = ovf.AutomaticAllocation.Value;
         }
         else if (option.ConnectOption_ != null)
         {
            device.Connectable.StartConnected = option.ConnectOption_.StartConnected.DefaultValue;
         }
         else
         {
            device.Connectable.StartConnected = true;
         }
      }
      #endregion
      /// <summary>
      /// represents a EvteTo infrastructure Ethernet card
      /// </summary>
      public static VirtualDeviceSpec ConvertEthernetCard(CimResourceAllocationSettingData ovf,
                                                          Dictionary<string, string> networkMapping,
                                                          VirtualDeviceOptionArray options,
                                                          ConfigTarget target,
                                                          VirtualPCIController pci,
                                                          DeviceDictionary deviceDictionary)
      {
         string instanceId = ovf.GetName();

         // An Ethernet card must name its network connection, or it has nothing to back it.
         if (!ovf.Connection.HasValue)
         {
            throw new OvfInvalidBacking(instanceId);
         }

         string networkName;
         // With a mapping, OVF network names are translated to target network names. An unmapped
         // name falls back to the first target network, and with no target networks the card is
         // unsupported. For example, "Net A" not in the mapping with target networks [X, Y] gives
         // X. Without a mapping, the OVF name is used as is.
         if (networkMapping != null)
         {
            string networkBacking = ovf.Connection.Value;
            if (!networkMapping.ContainsKey(networkBacking))
            {
               if (target.Network.Count > 0)
               {
                  networkName = target.Network[0].Name;
               }
               else
               {
                  throw new OvfUnsupportedBacking(instanceId);
               }
            }
            else
            {
               networkName = networkMapping[networkBacking];
            }
         }
         else
         {
            networkName = ovf.Connection.Value;
         }

         // Parent is optional; when present it must name a PCI controller.
         if (ovf.Parent.HasValue && !deviceDictionary.HasDevice(ovf.Parent, typeof(VirtualPCIController)))
         {
            throw new OvfInvalidControllerForDevice(instanceId);
         }

         string subType = null;
         if (ovf.ResourceSubType.HasValue)
         {
            // As with SCSI, the last recognized subtype in the comma-separated list wins. With no
            // ResourceSubType at all, the card defaults to PCNet32.
            string[] subTypes = ovf.ResourceSubType.Value.Split(",".ToCharArray());

            foreach (string st in subTypes)
            {
               if (st.Trim() == "E10000" ||
                   st.Trim() == "E1000" ||
                   st.Trim() == "PCNet32" ||
                   st.Trim() == "VmxNet")
               {
                  subType = st.Trim();
               }
            }
            if (subType == null)
            {
               if (ovf.Required != null && ovf.Required.Value == false)
               {
                  return null;
               }
               else
               {
                  throw new OvfUnsupportedDevice(instanceId);
               }
            }
         }
         else
         {
            subType = "PCNet32";
         }
         VpxDebug.Assert(subType == "E10000" || subType == "E1000" || 
                            subType == "PCNet32" || subType == "VmxNet");

         VirtualEthernetCardOption option = null;
         VirtualEthernetCard card = null;
         // Both E10000 and E1000 produce an E1000 card.
         if (subType == "E10000" || subType == "E1000")
         {
            option = FindDeviceOption<VirtualE1000Option>(options);
            card = VirtualE1000.NewInstance();
         }
         else if (subType == "PCNet32")
         {
            option = FindDeviceOption<VirtualPCNet32Option>(options);
            card = VirtualPCNet32.NewInstance();
         }
         else
         {
            option = FindDeviceOption<VirtualVmxnetOption>(options);
            card = VirtualVmxnet.NewInstance();
         }

         // A network backing option is required before any device values are assigned.
         VirtualEthernetCardOption.NetworkBackingOption network =
            FindBackingOption<VirtualEthernetCardOption.NetworkBackingOption>(option);
         if (network == null)
         {
            throw new OvfUnsupportedBacking(instanceId);
         }

         AssignDeviceValues(ovf, card, option);
         // The MAC address is left for the server to generate, and Wake-on-LAN takes the host
         // option's default.
         card.AddressType = "generated";
         card.WakeOnLanEnabled = option.WakeOnLanEnabled.DefaultValue;
         // AssignDeviceValues has already set UnitNumber leniently; this strict parse throws
         // instead when AddressOnParent is not a valid integer.
         if (ovf.AddressOnParent.HasValue)
         {
            try
            {
               card.UnitNumber = Int32.Parse(ovf.AddressOnParent.Value);
            }
            catch
            {
               throw new OvfInvalidAddressOnParentForDevice(instanceId);
            }
         }

         VirtualEthernetCard.NetworkBackingInfo backing = VirtualEthernetCard.NetworkBackingInfo.NewInstance();
         // The backing points at the network name resolved above, not at the raw OVF Connection.
         backing.DeviceName = networkName;
         card.Backing = backing;

         // The card is always attached to the given PCI controller.
         card.ControllerKey = pci.Key;

         VirtualDeviceSpec spec = VirtualDeviceSpec.NewInstance();
         spec.Device = card;
         spec.Operation_ = VirtualDeviceSpec.Operation.add;
         return spec;
      }

      /// <summary>
      /// Make sure PCI controller will not overflow the device count
      /// </summary>
      public static void ValidatePciController(VirtualPCIController pci, ConfigOption configOption,
                                               DeviceDictionary dd, List<ImportError> errors)
      {
         // Device counts come from the whole dictionary, not only from devices whose ControllerKey
         // is this PCI controller, and are compared with the PCI controller option's limits.
         VirtualDeviceOptionArray options = configOption.HardwareOptions.VirtualDeviceOption;
         VirtualPCIControllerOption option = FindDeviceOption<VirtualPCIControllerOption>(options);

         // max ethernet cards
         int count = dd.CountDevices(typeof(VirtualEthernetCard));
         // The check is strictly greater than: with a maximum of 4, four cards pass and five add
         // one error.
         if (count > option.NumEthernetCards.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "ethernet card", option.NumEthernetCards.Max);
            errors.Add(new ImportError(error));
         }

         // max scsi controllers
         int count2 = dd.CountDevices(typeof(VirtualSCSIController));
         if (count2 > option.NumSCSIControllers.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "SCSI controller", option.NumSCSIControllers.Max);
            errors.Add(new ImportError(error));
         }

         // max sound cards
         int count3 = dd.CountDevices(typeof(VirtualSoundCard));
         if (count3 > option.NumSoundCards.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "sound card", option.NumSoundCards.Max);
            errors.Add(new ImportError(error));
         }

         // max video cards
         int count4 = dd.CountDevices(typeof(VirtualVideoCard));
         if (count4 > option.NumVideoCards.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "video card", option.NumVideoCards.Max);
            errors.Add(new ImportError(error));
         }

         // number devices
         int totalDevs = count + count2 + count3 + count4;
         // The sum of the four counts above is compared against the PCI device limit, which adds a
         // separate bus-full error.
         if (totalDevs > option.Devices.Max)
         {
            string error = Resource.GetString("vpxClient.ImportVM.PciBusFull");
            errors.Add(new ImportError(error));
         }

         // no duplicate unit numbers
         Dictionary<int, object> unitsUsed = new Dictionary<int, object>();
         // Only devices on this PCI controller that have a unit number take part. Each repeat adds
         // one error, so three devices on unit 5 give two errors.
         foreach (VirtualDevice device in dd.GetDevices())
         {
            if (device.ControllerKey == pci.Key)
            {
               if (device.UnitNumber != null)
               {
                  if (unitsUsed.ContainsKey(device.UnitNumber.Value))
                  {
                     string clash = Resource.GetString("vpxClient.ImportVM.UnitNumberClash");
                     string error = string.Format(clash, "PCI controller");
                     errors.Add(new ImportError(error));
                  }
                  unitsUsed[device.UnitNumber.Value] = null;
               }
            }
         }
      }

      /// <summary>
      /// Make sure each SCSI controller has a unique bus number
      /// </summary>
      public static void ValidateScsiBusses(ConfigOption configOption, DeviceDictionary dd,
                                            List<ImportError> errors)
      {
         // Maps each bus number to the first SCSI controller seen on it; each later controller on
         // an already used bus adds one error.
         Dictionary<int, object> busUsed = new Dictionary<int, object>();
         foreach (VirtualDevice device in dd.GetDevices())
         {
            if (device is VirtualSCSIController)
            {
               VirtualSCSIController scsi = device as VirtualSCSIController;
               if (busUsed.ContainsKey(scsi.BusNumber))
               {
                  string clash = Resource.GetString("vpxClient.ImportVM.BusNumberClash");
                  string error = string.Format(clash, "SCSI controller");
                  errors.Add(new ImportError(error));
               }
               busUsed[scsi.BusNumber] = device;
            }
         }
      }
      /// <summary>
      /// Make sure SIO controller will not overflow the device count
      /// </summary>
      public static void ValidateSioController(VirtualSIOController sio, ConfigOption configOption,
                                              DeviceDictionary dd, List<ImportError> errors)
      {
         VirtualDeviceOptionArray options = configOption.HardwareOptions.VirtualDeviceOption;
         VirtualSIOControllerOption option = FindDeviceOption<VirtualSIOControllerOption>(options);

         // max floppy drives
         int count = dd.CountDevices(typeof(VirtualFloppy));
         // Floppies are counted over the whole dictionary and compared with the SIO option's
         // limit.
         if (count > option.NumFloppyDrives.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "floppy drive", option.NumFloppyDrives.Max);
            errors.Add(new ImportError(error));
         }

         // number devices
         int totalDevs = count;
         // Floppies are the only devices counted toward the SIO device limit.
         if (totalDevs > option.Devices.Max)
         {
            string error = Resource.GetString("vpxClient.ImportVM.SioBusFull");
            errors.Add(new ImportError(error));
         }

         // no duplicate unit numbers
         Dictionary<int, object> unitsUsed = new Dictionary<int, object>();
         // Duplicate unit numbers among devices on this SIO controller each add one clash error.
         foreach (VirtualDevice device in dd.GetDevices())
         {
            if (device.ControllerKey == sio.Key) 
            {
               if (device.UnitNumber != null)
               {
                  if (unitsUsed.ContainsKey(device.UnitNumber.Value))
                  {
                     string clash = Resource.GetString("vpxClient.ImportVM.UnitNumberClash");
                     string error = string.Format(clash, "SIO controller");
                     errors.Add(new ImportError(error));
                  }
                  unitsUsed[device.UnitNumber.Value] = device;
               }
            } 
         }
      }
      /// <summary>
      /// Make sure IDE controller is not overfilled 
      /// </summary>
      public static void ValidateIdeController(VirtualIDEController ide, ConfigOption configOption,
                                               DeviceDictionary dd, List<ImportError> errors)
      {
         VirtualDeviceOptionArray options = configOption.HardwareOptions.VirtualDeviceOption;
         VirtualIDEControllerOption option = FindDeviceOption<VirtualIDEControllerOption>(options);

         // count hard disks and cdrom drives and check the unit number
         Dictionary<int, VirtualDevice> unitsUsed = new Dictionary<int, VirtualDevice>();
         int countCdroms = 0;
         int countDisks = 0;
         // Counts CD-ROMs and disks attached to this IDE controller and checks their unit numbers
         // in the same pass.
         foreach (VirtualDevice device in dd.GetDevices())
         {
            if (device.ControllerKey == ide.Key)
            {
               if (device is VirtualCdrom)
               {
                  countCdroms++;
               }
               if (device is VirtualDisk)
               {
                  countDisks++;
               }

               // ensure that only valid unit numbers are used
               if (device.UnitNumber != null)
               {
                  // Only units 0 and 1 are accepted on IDE. An out-of-range unit is still recorded
                  // below, so a second device using the same bad unit also reports a clash.
                  if (device.UnitNumber < 0 || device.UnitNumber > 1)
                  {
                     string bad = Resource.GetString("vpxClient.ImportVM.InvalidIdeUnitNumber");
                     errors.Add(new ImportError(bad));
                  }
                  if (unitsUsed.ContainsKey(device.UnitNumber.Value))
                  {
                     string clash = Resource.GetString("vpxClient.ImportVM.UnitNumberClash");
                     string error = string.Format(clash, "IDE controller");
                     errors.Add(new ImportError(error));
                  }
                  unitsUsed[device.UnitNumber.Value] = device;
               }
            }
         }

         // max cdroms
         if (countCdroms > option.NumIDECdroms.Max)
         {
            // Every error message is filled with a device label and the host's maximum through the
            // localized format string.
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "cdrom drive", option.NumIDECdroms.Max);
            errors.Add(new ImportError(error));
         }
         // max disks
         if (countDisks > option.NumIDEDisks.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "disk drive", option.NumIDEDisks.Max);
            errors.Add(new ImportError(error));
         }

         // max devices on controller
         if (countCdroms + countDisks > option.Devices.Max)
         {
            // The combined CD-ROM and disk count is compared with the IDE controller's device
            // limit.
            string error = Resource.GetString("vpxClient.ImportVM.IdeBusFull");
            errors.Add(new ImportError(error));
         }
      }

      /// <summary>
      /// Make sure we have a valid SCSI controller:
      /// 1. unique unit numbers for the scsi controller and all attached devices
      /// 2. total number of devices smaller than max entry
      /// 3. no more cdroms or disks than max entry
      /// </summary>
      public static void ValidateScsiController(VirtualSCSIController scsi, ConfigOption configOption,
                                                DeviceDictionary dd, List<ImportError> errors)
      {
         VirtualDeviceOptionArray options = configOption.HardwareOptions.VirtualDeviceOption;
         VirtualSCSIControllerOption option;
         // The option is chosen from the controller's concrete class, and any controller that is
         // not LSI Logic is treated as BusLogic.
         if (scsi is VirtualLsiLogicController)
         {
            option = FindDeviceOption<VirtualLsiLogicControllerOption>(options);
         }
         else
         {
            option = FindDeviceOption<VirtualBusLogicControllerOption>(options);
         }

         // count hard disks and cdrom drives and check the unit number
         Dictionary<int, VirtualDevice> unitsUsed = new Dictionary<int, VirtualDevice>();
         // The controller's own unit number is reserved first, so a device that uses it is
         // reported as a clash. If that number is 7, a disk on unit 7 clashes.
         unitsUsed[option.ScsiCtlrUnitNumber] = scsi;
         int countCdroms = 0;
         int countDisks = 0;
         foreach (VirtualDevice device in dd.GetDevices())
         {
            if (device.ControllerKey == scsi.Key)
            {
               if (device is VirtualCdrom)
               {
                  countCdroms++;
               }
               else if (device is VirtualDisk)
               {
                  countDisks++;
               }

               // ensure that only valid unit numbers are used
               if (device.UnitNumber != null)
               {
                  // Valid SCSI unit numbers run from 0 up to and including the option's
                  // Devices.Max.
                  if (device.UnitNumber < 0 || device.UnitNumber > option.Devices.Max)
                  {
                     string bad = Resource.GetString("vpxClient.ImportVM.InvalidScsiUnitNumber");
                     errors.Add(new ImportError(bad));
                  }
                  if (unitsUsed.ContainsKey(device.UnitNumber.Value))
                  {
                     string clash = Resource.GetString("vpxClient.ImportVM.UnitNumberClash");
                     string error = string.Format(clash, "SCSI controller");
                     errors.Add(new ImportError(error));
                  }
                  unitsUsed[device.UnitNumber.Value] = device;
               }
            }
         }
         // max cdroms
         if (countCdroms > option.NumSCSICdroms.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "cdrom drive", option.NumSCSICdroms.Max);
            errors.Add(new ImportError(error));
         }
         // max disks
         if (countDisks > option.NumSCSIDisks.Max)
         {
            string tooMany = Resource.GetString("vpxClient.ImportVM.TooManyDevices");
            string error = string.Format(tooMany, "disk drive", option.NumSCSIDisks.Max);
            errors.Add(new ImportError(error));
         }

         // max devices on controller
         if (countCdroms + countDisks > option.Devices.Max)
         {
            // The combined CD-ROM and disk count is compared with the SCSI controller's device
            // limit.
            string error = Resource.GetString("vpxClient.ImportVM.ScsiBusFull");
            errors.Add(new ImportError(error));
         }
      }
   }
}
