/*
 * Exports a virtual machine to an OVF package. ExportVm fetches the VM's configuration, runs
 * Convert to build an OvfEnvelope, and stops with an error dialog if any device could not be
 * converted. Convert passes one OvfFileManager and one network list through ConfigInfoToOvf and
 * the per-device converters, which fill them as disks and NICs are met; only afterwards are the
 * references, disk section and network section built from what was collected. Items are numbered
 * by a shared instanceId counter passed by ref, and controllers are emitted after all other
 * devices so their children can point at the controller's id. Once the wizard is accepted, the
 * transfer runs on a background thread while a progress form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vmomi.Vm.Device;
using VirtualInfrastructure.Ovf;
using System.IO;
using Vmomi;
using Vmomi.Vm;
using System.Threading;
using VpxClientCommon.Util;

namespace VpxClient.Ovf.Export
{
    public class OvfExport
    {
        /// <summary>
        /// Runs on the UI thread and returns as soon as the worker thread starts. It returns early
        /// without exporting when Convert throws, when any device error was collected, or when the
        /// wizard is cancelled.
        /// </summary>
        static public void ExportVm(VirtualMachine vm)
        {
            // Retrieve VM configuration
            Vmomi.Vm.ConfigInfo configInfo = vm.GetConfig();
            VpxDebug.Assert(configInfo != null, "VM.GetConfig() failed!");
            // Convert the VM to OVF
            OvfEnvelope envelope = null;
            // Filled by the per-device converters, which record a failure and carry on, so the
            // user sees every problem device at once instead of only the first.
            var errorList = new List<DeviceError>();
            try
            {
                // Per-device failures are caught inside the conversion and land in errorList; only
                // exceptions outside those handlers reach the catch below.
                envelope = Convert(configInfo, errorList);
            }
            catch (Exception ex)
            {
                Dialogs.ShowException(ex);
                return;
            }
            // Show device errors in a dialog box
            if (errorList.Count > 0)
            {
                // Any collected error blocks the export entirely: the form lists the errors and
                // the wizard is never opened.
                using (ExportErrorForm errDialog = new ExportErrorForm(errorList))
                {
                    errDialog.ShowDialog();
                }
                return;
            }
            // Display the export wizard
            OvfVm vms = envelope.Entity as OvfVm;
            // ConfigInfoToOvf builds the entity as an OvfVm; it adds an annotation section only
            // when the VM's annotation is non-blank, so this may be null.
            OvfAnnotationSection annotationSection = vms.AnnotationSection;
            string annotation = annotationSection == null ? "" : annotationSection.Annotation;
            // Converts bare \n breaks to Windows line endings before the text reaches the wizard;
            // a missing section gives an empty string.
            annotation = annotation.Replace("\n", "\r\n");
            string dir = "";
            string vmName = "";
            using (ExportVM wizard = new ExportVM(vm, configInfo, envelope, annotation))
            {
                if (wizard.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                dir = wizard.Directory;
                // Create the directory if it doesn't exist
                if (!Directory.Exists(dir))
                {
                    // Creates any missing parent folders as well, so a nested path typed in the
                    // wizard works.
                    Directory.CreateDirectory(dir);
                }
                // Update the OVF descriptor to reflect the wizard inputs
                vms.ID = vmName = wizard.VmName;
                // A blank description keeps the original annotation section. Otherwise the old
                // section is removed and a new one appended, so the annotation moves to the end of
                // the section list.
                if (wizard.Description.Trim().Length > 0)
                {
                    if (annotationSection != null)
                    {
                        vms.Sections.Remove(annotationSection);
                    }
                    annotationSection = new OvfAnnotationSection(OvfLocalizedText.ListFromString(wizard.Description),
                        OvfLocalizedText.ListFromString("An annotation"));
                    vms.Sections.Add(annotationSection);
                }
                // Launch a background thread to do the export and display a UI showing its progress
                ExportBackgroundWork work = new ExportBackgroundWork(vm, envelope, wizard.DiskInfo, wizard.OvfFile,
                    wizard.TotalCapacity);
                // The form is handed the worker's ProgressData object, which is how it follows the
                // export's progress.
                ProgressForm progress = new ProgressForm(work.ProgressData, vmName, ProgressForm.Mode.Export);
                // Non-modal Show, so ExportVm returns while the export is still running.
                progress.Show();
                ThreadStart threadStart = new ThreadStart(work.DoWork);
                Thread threadObj = new Thread(threadStart);
                // As a background thread it does not keep the process alive; closing the
                // application ends an export still in progress.
                threadObj.IsBackground = true;
                threadObj.Start();
            }
        }

        /// <summary>
        /// Order matters: ConfigInfoToOvf must run first because it fills files and networks, and
        /// the references, disk section and network section are all built from those collections
        /// afterwards.
        /// </summary>
        static private OvfEnvelope Convert(Vmomi.Vm.ConfigInfo info, List<DeviceError> errors)
        {
            // Create ovf sections (disks and network)
            List<OvfSection> ovfSectionList = new List<OvfSection>();
            // Create an OvfFileManager to share in conversion
            OvfFileManager files = new OvfFileManager();
            // Create a list of networks for later sections
            List<OvfNetwork> networks = new List<OvfNetwork>();
            // Convert VM configInfo -> OvfVm
            OvfEntity entity = ConfigInfoToOvf(info, files, networks, errors);
            // Create OvfReferences from files produced by OvfVm conversion
            OvfReferences references = new OvfReferences(files.Files);
            // Create disk section from files produced by OvfVm conversion
            OvfDiskSection diskSection = CreateDiskSection(files);
            ovfSectionList.Add(diskSection);
            // Create network section from networks produced by OvfVm conversion
            OvfNetworkSection networkSection = CreateNetworkSection(networks);
            ovfSectionList.Add(networkSection);
            // Construct envelope from references, sections and entity
            OvfEnvelope ovfEnvelope = new OvfEnvelope(references, ovfSectionList, entity);

            return ovfEnvelope;
        }

        /// <summary>
        /// The section receives the collected list itself, holding one entry per distinct backing
        /// device name added by VirtualEthernetCardToOvf.
        /// </summary>
        static private OvfNetworkSection CreateNetworkSection(
            List<OvfNetwork> networks)
        {
            List<OvfLocalizedText> info = OvfLocalizedText.ListFromString(
                "List of logical networks used in the package");
            return new OvfNetworkSection(info) { Networks = networks };
        }

        /// <summary>
        /// Lists every disk registered through AddDisk, in the order added (vmdisk1, vmdisk2, ...).
        /// </summary>
        static private OvfDiskSection CreateDiskSection(OvfFileManager files)
        {
            List<OvfLocalizedText> info = OvfLocalizedText.ListFromString(
                "Describes the set of virtual disks");
            return new OvfDiskSection(info) { Disks = files.Disks };
        }

        /// <summary>
        /// Builds the sections in a fixed order: annotation (only when non-blank), operating
        /// system, then virtual hardware. Converting the hardware also fills files, networks and
        /// errors as side effects.
        /// </summary>
        static private OvfVm ConfigInfoToOvf(
            Vmomi.Vm.ConfigInfo info,
            OvfFileManager files,
            List<OvfNetwork> networks,
            List<DeviceError> errors)
        {
            List<OvfSection> sectionList = new List<OvfSection>();
            // Create annotation section
            if (info.Annotation.Trim().Length > 0)
            {
                List<OvfLocalizedText> annotationInfo = OvfLocalizedText.ListFromString("An annotation");
                OvfAnnotationSection annotationSection =
                    new OvfAnnotationSection(OvfLocalizedText.ListFromString(info.Annotation), annotationInfo);
                sectionList.Add(annotationSection);
            }

            // Create GOS section
            List<OvfLocalizedText> osType = OvfLocalizedText.ListFromString("Guest Operating System");
            List<OvfLocalizedText> osDescription = OvfLocalizedText.ListFromString(info.GuestFullName);

            int osId;
            string osDesc;
            // Translates the configuration's guest id into the numeric OVF operating system id and
            // description the section needs.
            OsMap.EsxIdToOvfId(info.GuestId, out osId, out osDesc);

            OvfOperatingSystemSection gos =
                new OvfOperatingSystemSection(osId, osDesc, osDescription, osType);
            sectionList.Add(gos);

            // Create VM section
            sectionList.Add(CreateHardwareSection(info, files, networks, errors));

            // Collect VM entity into OvfVM object
            string vmId = info.Name;
            string vmInfoStr = String.Format("The virtual machince \"{0}\"", info.Name);
            List<OvfLocalizedText> vmInfo = OvfLocalizedText.ListFromString(vmInfoStr);
            // The VM name becomes the entity id; ExportVm later overwrites it with the name
            // entered in the wizard.
            OvfVm vm = new OvfVm(vmId, vmInfo, sectionList);

            return vm;
        }

        static private OvfVirtualHardwareSection CreateHardwareSection(
            Vmomi.Vm.ConfigInfo info,
            OvfFileManager files,
            List<OvfNetwork> networks,
            List<DeviceError> errors)
        {
            // These counts only feed the summary text; e.g. 2048 MB, 1 CPU, one disk and one NIC
            // give "2048 MB , 1 CPU, 1 disk, 1 nic".
            int numDisks = CountDevices<VirtualDisk>(info.Hardware);
            int numNics = CountDevices<VirtualEthernetCard>(info.Hardware);

            // Create VM hardware info
            string virtHwInfo = String.Format("{0} MB , {1} CPU, {2} disk, {3} nic",
                info.Hardware.MemoryMB, info.Hardware.NumCPU, numDisks, numNics);
            List<OvfLocalizedText> list = OvfLocalizedText.ListFromString(virtHwInfo);
            // Specify role of hardware within service
            List<CimResourceAllocationSettingData> items = VirtualHardwareToOvf(info.Hardware, files, networks, errors);
            // Only the hardware version comes from the configuration; the other values are fixed.
            CimVirtualSystemSettingData system =
                new CimVirtualSystemSettingData(null, null, "0", "system id", info.Version);
            return new OvfVirtualHardwareSection(system, items, list);
        }

        /// <summary>
        /// Uses "is T", so subclasses count too: with T = VirtualEthernetCard, every E1000, PCNet32
        /// or Vmxnet card is counted.
        /// </summary>
        static private int CountDevices<T>(VirtualHardware hardware) where T : VirtualDevice
        {
            VirtualDeviceArray deviceList = hardware.Device;
            int num = 0;
            foreach (VirtualDevice device in deviceList)
            {
                // Check whether device is of type T
                if (device is T)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Instance ids are assigned in order: CPU gets 1, memory 2, then each converted device in
        /// device-list order, and controllers last. Example: devices [SCSI controller, disk on that
        /// controller] give the disk id 3; VirtualDeviceToOvf returns null for the controller on
        /// the first pass, and in the controller pass it gets id 4 and the disk's Parent becomes
        /// "4". A controller with no disk or CD-ROM attached never enters controllersToConvert and
        /// so is never emitted.
        /// </summary>
        static private List<CimResourceAllocationSettingData> VirtualHardwareToOvf(VirtualHardware hardware,
            OvfFileManager files, List<OvfNetwork> networks, List<DeviceError> errors)
        {
            List<CimResourceAllocationSettingData> items = new List<CimResourceAllocationSettingData>();
            int instanceId = 1;
            items.Add(GetCpuItem(hardware, ref instanceId));
            items.Add(GetMemoryItem(hardware, ref instanceId));

            // Maps a controller's device key to the InstanceId strings of the disks and CD-ROMs
            // attached to it, filled by VirtualDiskToOvf and VirtualCdromToOvf.
            Dictionary<int, List<string>> controllersToConvert = new Dictionary<int, List<string>>();
            VirtualDeviceArray deviceList = hardware.Device;
            foreach (VirtualDevice device in deviceList)
            {
                CimResourceAllocationSettingData virtDev;
                // Each device has its own try, so one bad device is recorded and the loop goes on.
                // A converter that creates its item before rejecting the device has already
                // advanced instanceId, leaving a gap in the numbering.
                try
                {
                    virtDev = VirtualDeviceToOvf(device, files, networks, ref instanceId, controllersToConvert);
                    if (virtDev != null)
                    {
                        items.Add(virtDev);
                    }
                }
                catch (OvfUnsupportedDevice)
                {
                    // Exceptions of these two types carry no device, so they are wrapped into a
                    // DeviceError for the device being converted here.
                    errors.Add(new DeviceError(device, ErrorReason.NotSupported));
                }
                catch (OvfInvalidBacking)
                {
                    errors.Add(new DeviceError(device, ErrorReason.InvalidBacking));
                }
                catch (DeviceError err)
                {
                    // DeviceError thrown by a converter already names its device and is recorded
                    // unchanged.
                    errors.Add(err);
                }
            }

            // Process controllers (must be done last due to referential constraints in OvfVirtualHardwareSection)
            foreach (int key in controllersToConvert.Keys)
            {
                // Controllers are looked up by the key their children stored in ControllerKey,
                // within the same device list.
                VirtualDevice controller = FindDeviceByKey(key, deviceList);
                List<OvfLocalizedText> list = OvfLocalizedText.ListFromString(controller.DeviceInfo.Label);
                try
                {
                    CimResourceAllocationSettingData virtController;
                    // Only SCSI and IDE controllers are mapped; any other controller with attached
                    // children is recorded as NotSupported, and its children keep no parent.
                    if (controller is VirtualSCSIController)
                    {
                        VirtualSCSIController scsi = controller as VirtualSCSIController;
                        virtController = VirtualScsiControllerToOvf(scsi, list, ref instanceId);
                    }
                    else if (controller is VirtualIDEController)
                    {
                        VirtualIDEController ide = controller as VirtualIDEController;
                        virtController = VirtualIdeControllerToOvf(ide, list, ref instanceId);
                    }
                    else
                    {
                        throw new DeviceError(controller, ErrorReason.NotSupported);
                    }
                    // The controller's id exists only now, so every already-emitted child item
                    // whose InstanceId matches is patched to name it as Parent; this is why
                    // controllers are converted after every other device.
                    List<string> children = controllersToConvert[key];
                    foreach (string childKey in children)
                    {
                        foreach (CimResourceAllocationSettingData item in items)
                        {
                            if (item.InstanceId.Value == childKey)
                            {
                                // Set parent to be this controller
                                item.Parent.Value = virtController.InstanceId.Value;
                            }
                        }
                    }
                    items.Add(virtController);
                }
                catch (OvfUnsupportedDevice)
                {
                    errors.Add(new DeviceError(controller, ErrorReason.NotSupported));
                }
                catch (OvfInvalidBacking)
                {
                    errors.Add(new DeviceError(controller, ErrorReason.InvalidBacking));
                }
                catch (DeviceError err)
                {
                    errors.Add(err);
                }
            }
            return items;
        }

        /// <summary>
        /// Linear search returning the first device with the key, or null when none matches.
        /// </summary>
        static private VirtualDevice FindDeviceByKey(int key, VirtualDeviceArray vda)
        {
            foreach (VirtualDevice device in vda)
            {
                if (device.Key == key)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// E.g. NumCPU 1 gives "1 virtual CPU" and 4 gives "4 virtual CPUs"; the count also becomes
        /// VirtualQuantity. The post-increment gives this item the current id and advances the
        /// shared counter.
        /// </summary>
        static private CimResourceAllocationSettingData GetCpuItem(VirtualHardware hardware,
            ref int instanceId)
        {
            String s;
            if (hardware.NumCPU == 1)
            {
                s = "1 virtual CPU";
            }
            else
            {
                s = hardware.NumCPU + " virtual CPUs";
            }
            String description = s;
            return new CimResourceAllocationSettingData(description, "Number of Virtual CPUs", instanceId++,
                CimResourceType.Processor) { VirtualQuantity = { Value = (ulong)hardware.NumCPU } };
        }

        /// <summary>
        /// E.g. MemoryMB 2048 gives "2048MB of memory" with quantity 2048 in MegaBytes.
        /// </summary>
        static private CimResourceAllocationSettingData GetMemoryItem(VirtualHardware hardware,
            ref int instanceId)
        {
            String s = hardware.MemoryMB + "MB of memory";
            String description = s;
            return new CimResourceAllocationSettingData(
                description,
                "Memory Size",
                instanceId++,
                CimResourceType.Memory)
            {
                VirtualQuantity = { Value = (ulong)(hardware.MemoryMB) },
                AllocationUnits = { Value = "MegaBytes" }
            };
        }

        /// <summary>
        /// Dispatches on device type in this order: ethernet card, disk, CD-ROM, floppy. Anything
        /// else, controllers included, returns null and is skipped here; controllers are handled
        /// later through controllersToConvert.
        /// </summary>
        static private CimResourceAllocationSettingData
            VirtualDeviceToOvf(VirtualDevice device, OvfFileManager files, List<OvfNetwork> networks,
                ref int instanceId, Dictionary<int, List<string>> controllersToConvert)
        {
            List<OvfLocalizedText> list = OvfLocalizedText.ListFromString(device.DeviceInfo.Label);

            if (device is VirtualEthernetCard)
            {
                VirtualEthernetCard ether = device as VirtualEthernetCard;
                return VirtualEthernetCardToOvf(ether, list, networks, ref instanceId);
            }
            if (device is VirtualDisk)
            {
                VirtualDisk disk = device as VirtualDisk;
                return VirtualDiskToOvf(disk, list, files, ref instanceId, controllersToConvert);

            }
            if (device is VirtualCdrom)
            {
                VirtualCdrom cdrom = device as VirtualCdrom;
                return VirtualCdromToOvf(cdrom, list, ref instanceId, controllersToConvert);
            }
            if (device is VirtualFloppy)
            {
                VirtualFloppy floppy = device as VirtualFloppy;
                return VirtualFloppyToOvf(floppy, list, ref instanceId);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts ATAPI, file, passthrough and remote backings and drops the backing details; ISO
        /// backing is rejected. The ISO test comes before the broader FileBackingInfo test, so an
        /// ISO backing is rejected even if its type would also match that branch. Rejection happens
        /// before instanceId++, so a rejected CD-ROM uses no id.
        /// </summary>
        static private CimResourceAllocationSettingData VirtualCdromToOvf(VirtualCdrom device,
            List<OvfLocalizedText> info, ref int instanceId, Dictionary<int, List<string>> controllersToConvert)
        {
            VirtualDevice.BackingInfo ao = device.Backing;
            if (ao is VirtualCdrom.AtapiBackingInfo)
            {
                // throw away backing Info as in OVF IDE devices are merely place holders for
                // exportable devices such as cdroms or disks
            }
            else if (ao is VirtualCdrom.IsoBackingInfo)
            {
                throw new DeviceError(device, ErrorReason.InvalidBacking);
            }
            else if (ao is VirtualDevice.FileBackingInfo ||
                ao is VirtualCdrom.PassthroughBackingInfo ||
                ao is VirtualCdrom.RemoteAtapiBackingInfo ||
                ao is VirtualCdrom.RemotePassthroughBackingInfo)
            {
                // OVF 1.0 does not specify any attributes for CD-Rom devices.
            }
            else
            {
                throw new DeviceError(device, ErrorReason.InvalidBacking);
            }

            CimResourceAllocationSettingData item =
                new CimResourceAllocationSettingData(null, null, instanceId++, CimResourceType.CdrDvdDrive);
            item.Caption.Value = device.DeviceInfo.Label;
            item.AddressOnParent.Value = device.UnitNumber.ToString();
            item.AutomaticAllocation.Value = false;
            item.Required = false;
            // Registers this item's id under its controller key, creating the child list the first
            // time that controller is seen, so the controller pass can set Parent.
            if (controllersToConvert.ContainsKey((int)device.ControllerKey))
            {
                controllersToConvert[(int)device.ControllerKey].Add(item.InstanceId.Value);
            }
            else
            {
                controllersToConvert[(int)device.ControllerKey] = new List<string>();
                controllersToConvert[(int)device.ControllerKey].Add(item.InstanceId.Value);
            }
            return item;
        }

        /// <summary>
        /// Only file-backed disks are accepted. Two disks with the same backing file name share one
        /// OvfFile entry but still get separate disk entries; a new file is registered with size
        /// -1.
        /// </summary>
        static private CimResourceAllocationSettingData VirtualDiskToOvf(VirtualDisk device,
            List<OvfLocalizedText> info, OvfFileManager files, ref int instanceId,
            Dictionary<int, List<string>> controllersToConvert)
        {
            VirtualDevice.BackingInfo ao = device.Backing;
            OvfFile file;
            if (ao is VirtualDevice.FileBackingInfo)
            {
                VirtualDevice.FileBackingInfo fbkInfo = ao as VirtualDevice.FileBackingInfo;
                file = files.GetFileByHref(fbkInfo.FileName);
                if (file == null)
                {
                    file = files.AddFile(fbkInfo.FileName, -1);
                }
            }
            else
            {
                throw new DeviceError(device, ErrorReason.InvalidBacking);
            }

            // Capacity is converted from KB to bytes: e.g. 8388608 KB becomes 8589934592 bytes.
            OvfVirtualDisk disk = files.AddDisk(device.CapacityInKB * 1024, file);
            CimResourceAllocationSettingData item =
                new CimResourceAllocationSettingData(null, null, instanceId++, CimResourceType.HardDisk);
            item.Caption.Value = device.DeviceInfo.Label;
            item.Description.Value = "";
            item.ResourceType = CimResourceType.HardDisk;
            // Links the item to its disk-section entry by id, e.g. "/disk/vmdisk1".
            item.HostResource.Value = "/disk/" + disk.DiskID;
            item.AddressOnParent.Value = device.UnitNumber.ToString();
            if (controllersToConvert.ContainsKey((int)device.ControllerKey))
            {
                controllersToConvert[(int)device.ControllerKey].Add(item.InstanceId.Value);
            }
            else
            {
                controllersToConvert[(int)device.ControllerKey] = new List<string>();
                controllersToConvert[(int)device.ControllerKey].Add(item.InstanceId.Value);
            }
            return item;
        }

        /// <summary>
        /// The NIC's backing device name becomes both the item's Connection and an entry in the
        /// network list. The item is created before the adapter type is checked, so an unsupported
        /// card still advances instanceId.
        /// </summary>
        static private CimResourceAllocationSettingData VirtualEthernetCardToOvf(
            VirtualEthernetCard device, List<OvfLocalizedText> info, List<OvfNetwork> networks,
            ref int instanceId)
        {
            VirtualDevice.BackingInfo ao = device.Backing;
            // Retrieve the device name
            VpxDebug.Assert(ao is VirtualDevice.DeviceBackingInfo);
            VirtualDevice.DeviceBackingInfo dbkInfo = ao as VirtualDevice.DeviceBackingInfo;
            string deviceName = dbkInfo.DeviceName;
            CimResourceAllocationSettingData item =
                new CimResourceAllocationSettingData(null, null, instanceId++, CimResourceType.EthernetAdapter);
            if (device is VirtualE1000)
            {
                item.Caption.Value = device.DeviceInfo.Label;
                item.Description.Value = "E1000 ethernet adapter on \"" + deviceName + "\"";
                item.ResourceSubType.Value = "E1000";
                item.AddressOnParent.Value = device.UnitNumber.ToString();
            }
            else if (device is VirtualPCNet32)
            {
                item.Caption.Value = device.DeviceInfo.Label;
                item.Description.Value = "PCNet32 ethernet adapter on \"" + deviceName + "\"";
                item.ResourceSubType.Value = "PCNet32";
                item.AddressOnParent.Value = device.UnitNumber.ToString();
            }
            else if (device is VirtualVmxnet)
            {
                item.Caption.Value = device.DeviceInfo.Label;
                item.Description.Value = "VmxNet ethernet adapter on \"" + deviceName + "\"";
                item.ResourceSubType.Value = "VmxNet";
                item.AddressOnParent.Value = device.UnitNumber.ToString();
            }
            else
            {
                throw new DeviceError(device, ErrorReason.NotSupported);
            }
            item.Connection.Value = deviceName;
            // With no Connectable info, AutomaticAllocation is left unset; otherwise it mirrors
            // whether the card is connected.
            if (device.Connectable != null)
            {
                item.AutomaticAllocation.Value = device.Connectable.Connected;
            }
            // Name match against networks already collected, so two NICs on the same backing
            // device yield a single network entry.
            bool hasDuplicateName = false;
            foreach (OvfNetwork network in networks)
            {
                if (network.Name == deviceName)
                {
                    hasDuplicateName = true;
                    break;
                }
            }
            if (!hasDuplicateName)
            {
                string str = "The \"" + deviceName + "\" network";
                List<OvfLocalizedText> description = OvfLocalizedText.ListFromString(str);
                OvfNetwork network = new OvfNetwork(deviceName, description);
                networks.Add(network);
            }
            return item;
        }

        /// <summary>
        /// Only LsiLogic and BusLogic are mapped; any other SCSI controller raises NotSupported,
        /// caught by the controller pass in VirtualHardwareToOvf, after its id has already been
        /// taken.
        /// </summary>
        static private CimResourceAllocationSettingData VirtualScsiControllerToOvf(
            VirtualSCSIController device, List<OvfLocalizedText> info, ref int instanceId)
        {
            CimResourceAllocationSettingData item =
                new CimResourceAllocationSettingData(null, null, instanceId++, CimResourceType.ParallelScsiHba);
            if (device is VirtualLsiLogicController)
            {
                item.Caption.Value = device.DeviceInfo.Label;
                item.Description.Value = "LsiLogic SCSI Controller";
                item.ResourceSubType.Value = "lsilogic";
                item.BusNumber.Value = (UInt16)device.BusNumber;
            }
            else if (device is VirtualBusLogicController)
            {
                item.Caption.Value = device.DeviceInfo.Label;
                item.Description.Value = "BusLogic SCSI Controller";
                item.ResourceSubType.Value = "buslogic";
                item.BusNumber.Value = (UInt16)device.BusNumber;
            }
            else
            {
                throw new DeviceError(device, ErrorReason.NotSupported);
            }

            return item;
        }

        /// <summary>
        /// Every IDE controller converts; only its label and bus number are carried over.
        /// </summary>
        static private CimResourceAllocationSettingData VirtualIdeControllerToOvf(
            VirtualIDEController device, List<OvfLocalizedText> info, ref int instanceId)
        {
            CimResourceAllocationSettingData item =
                new CimResourceAllocationSettingData(null, null, instanceId++, CimResourceType.IdeController)
                {
                    Caption = { Value = device.DeviceInfo.Label },
                    Description = { Value = "IDE Controller" },
                    BusNumber = { Value = (UInt16)device.BusNumber }
                };
            return item;
        }

        /// <summary>
        /// Device and remote-device backings are accepted with details dropped; image backing is
        /// rejected. The id is taken before the backing check, and unlike disks and CD-ROMs the
        /// floppy is not registered with a controller, so no Parent is ever set on it.
        /// </summary>
        static private CimResourceAllocationSettingData VirtualFloppyToOvf(
            VirtualFloppy device, List<OvfLocalizedText> info, ref int instanceId)
        {
            CimResourceAllocationSettingData item =
                new CimResourceAllocationSettingData(null, null, instanceId++, CimResourceType.FloppyDrive);
            VirtualDevice.BackingInfo ao = device.Backing;
            if (ao is VirtualFloppy.DeviceBackingInfo)
            {
                // throw away backing Info as in OVF floppy devices are merely place holders for
                // exportable floppy devices such as floppy discs
            }
            else if (ao is VirtualFloppy.ImageBackingInfo)
            {
                throw new DeviceError(device, ErrorReason.InvalidBacking);
            }
            else if (ao is VirtualFloppy.RemoteDeviceBackingInfo)
            {
                // OVF 1.0 does not specify any attributes for Floppy devices.
            }
            else
            {
                throw new DeviceError(device, ErrorReason.InvalidBacking);
            }

            item.Caption.Value = device.DeviceInfo.Label;
            item.Description.Value = "Floppy Drive";
            item.AddressOnParent.Value = device.UnitNumber.ToString();
            item.AutomaticAllocation.Value = false;
            item.Required = false;
            return item;
        }
    }
}
