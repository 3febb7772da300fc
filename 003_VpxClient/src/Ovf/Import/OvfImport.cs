/*
 * Turns a parsed OVF envelope that describes one virtual machine into a ConfigSpec for creating
 * it, and gathers each problem it finds as an ImportError instead of throwing. Import first checks
 * the envelope version, the file references, the disk formats and the section layout. It then
 * tries each virtual hardware section in order, builds a fresh spec for each attempt, and returns
 * the first section that imports with no errors. In each attempt, the non-device sections set the
 * guest OS, name and annotation, and ImportDevices maps the OVF resource items onto the host's
 * default devices and onto converted controllers and drives. Item keys are renumbered before
 * controllers are matched, so parent references keep pointing at the right controller.
 */
namespace VpxClient.Ovf.Import {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using VirtualInfrastructure;
    using Vmomi.Vm;
    using Vmomi.Vm.Device;
    using VirtualInfrastructure.Ovf;

    /// <summary>
    /// Holds no state: every member is static, and results travel back only through return values,
    /// the out parameters and the error lists passed down.
    /// </summary>
    public class OvfImport {
        /// <summary>
        /// ValidateFileAndDiskSection refuses any disk whose Format is not exactly equal to this
        /// string; the comparison is ordinal and case-sensitive.
        /// </summary>
        private const string SUPPORTED_DISK_FORMAT = "http://www.evteto.com/specifications/vmdk.html#sparse";

        /// <summary>
        /// Import an OVF
        /// </summary>
        /// <param name="ovf"></param>
        /// <param name="options"></param>
        /// <param name="target"></param>
        /// <param name="VmName"></param>
        /// <param name="datastoreName"></param>
        /// <param name="networkMapping"></param>
        /// <param name="spec"></param>
        /// <param name="errors"></param>
        /// <returns>The hardware section that was imported into the spec, or null if none could be imported</returns>
        public static OvfVirtualHardwareSection Import(
            OvfEnvelope ovf,
            ConfigOption options,
            ConfigTarget target,
            string VmName,
            string datastoreName,
            Dictionary<string, string> networkMapping,
            out ConfigSpec spec,
            out List<ImportError> errors) {

            // Both outs are assigned before any return, so each early exit leaves spec null and
            // errors holding only the validation messages.
            spec = null;
            errors = new List<ImportError>();
            
            // The version must equal this text exactly, so variants with extra digits or spaces
            // are refused; the message is formatted with the version that was found.
            if (ovf.Version != "0.9") {
                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidOvfVersion");
                message = string.Format(message, ovf.Version);
                errors.Add(new ImportError(message));
                return null;
            }

            //
            // Step 1) Validate sections
            //
            ValidateFileAndDiskSection(ovf, errors);
            // Both validators append to the same list, so a caller sees file, disk and envelope
            // problems together rather than only the first one found.
            ValidateEnvelopeSections(ovf, errors);
            // The entity is cast only after the envelope checks pass. A later step depends on
            // References being usable.
            if(errors.Count > 0) {
                // Return early
                return null;
            }

            //
            // Step 2) Determine which hardware config we should use
            //
            VpxDebug.Assert(
                ovf.Entity is OvfVm,
                "Import VM only works with VMs");
            // ValidateContentSections and the loop below both read importVm, so they need the
            // entity to be an OvfVm.
            OvfVm importVm = (ovf.Entity as OvfVm);

            // Content checks run only once the envelope passes, and their errors also end the
            // import before any spec is built.
            ValidateContentSections(importVm, errors);
            if (errors.Count > 0) {
                // Return early
                return null;
            }

            // There are a couple of hardware configs to choose from.  Let's pick the first one
            // that successfully import.
            List<OvfVirtualHardwareSection> hardwareConfigs = importVm.GetVirtualHardwareSections();
            // Sections are tried in the order GetVirtualHardwareSections returns them; the first
            // one that yields no errors wins, and later ones are never looked at.
            foreach(OvfVirtualHardwareSection hw in hardwareConfigs) {
                // The list is replaced for each attempt, so after a full failure the caller gets
                // only the errors of the last section tried, not the union of all attempts.
                errors = new List<ImportError>();

                // An exception in any attempt ends the whole import with null instead of moving on
                // to the next hardware section.
                try {
                    //
                    // Step 3) Anything that doesn't involve devices will go into the vm spec, so do that first
                    //
                    spec = ConfigSpec.NewInstance();
                    spec.DeviceChange = new VirtualDeviceSpecArray();

                    // Set anything that doesn't involve devices into the VmSpec
                    spec.Files = new FileInfo();
                    // Holds only the datastore in brackets, for example "[ds1]" for datastoreName
                    // "ds1", with no folder or file name after it.
                    spec.Files.VmPathName = "[" + datastoreName + "]";
                    spec.Name = VmName;
                    bool osIdSet = false;
                    // Every non-device section is applied again in each attempt, which is why the
                    // spec can be rebuilt from scratch for each hardware section.
                    foreach (OvfSection section in importVm.Sections) {
                        // Hardware sections are handled later through hw, and EULA sections add
                        // nothing to the spec, so both are passed over here.
                        if (section is OvfVirtualHardwareSection ||
                            section is OvfEulaSection) {
                            continue;
                        } else if (section is OvfOperatingSystemSection) {
                            OvfOperatingSystemSection osSection = section as OvfOperatingSystemSection;
                            ImportSection(osSection, options, spec);
                            osIdSet = true;
                        } else if (section is OvfAnnotationSection) {
                            OvfAnnotationSection annotationSection = section as OvfAnnotationSection;
                            ImportSection(annotationSection, options, spec);
                        } else {
                            // Product, property, CPU compatibility and install sections pass
                            // ValidateContentSections but land in this branch, so they are
                            // accepted only when Required is explicitly false; a missing Required
                            // counts as required.
                            if (section.Required.HasValue && !section.Required.Value) {
                                continue;
                            }
                            string message = "vpxClient.ImportVM.UnknownRequiredSection";
                            message = Common.Localization.Resource.GetString(message);
                            message = String.Format(message, section.ToString());
                            errors.Add(new ImportError(message));
                        }
                    }
                    // Without an OS section, the guest ID comes from mapping OVF ID 1 with no
                    // version, and the alternate guest name repeats that ID because there is no
                    // description to use.
                    if (!osIdSet) {
                        // Other
                        string guest;
                        OsMap.OvfIdToEsxId(
                            1,
                            null /* version */,
                            options,
                            out guest);
                        spec.GuestId = guest;
                        spec.AlternateGuestName = spec.GuestId;
                    }

                    // The disk map is built per hardware section from the envelope's disks and
                    // files; a package without a DiskSection has no disks.
                    DiskMap diskMap = new DiskMap(importVm, hw, ovf.DiskSection != null ? ovf.DiskSection.Disks : new List<OvfVirtualDisk>(), ovf.References.Files);
                    // Adds each version and device problem to errors rather than stopping at the
                    // first, so one failed attempt reports all of its issues at once.
                    ImportSection(hw, options, target, datastoreName, networkMapping, diskMap, spec, errors);
                    // Errors from the non-device sections above count too, since they share this
                    // list with the hardware import.
                    if (errors.Count == 0) {
                        // Success
                        return hw;
                    }
                } catch (Exception ex) {
                    // Returning here leaves spec holding the partly built spec of this attempt.
                    errors.Add(new ImportError(ex.Message));
                    return null;
                }
            }

            // We didn't find a hardware config that succeeded
            return null;
        }

        /// <summary>
        /// Perform validation on the content sections (any section that gets imported as
        /// part of section content).
        /// </summary>
        /// <param name="importVm">VM to validate the content sections of</param>
        /// <param name="errors">List the validation errors are added to</param>
        private static void ValidateContentSections(OvfVm importVm, List<ImportError> errors) {
            // Any section type outside this list that appears in the VM entity is an error; the
            // section's ToString fills in the message.
            foreach (OvfSection section in importVm.Sections) {
                if (section is OvfAnnotationSection ||
                    section is OvfProductSection ||
                    section is OvfPropertySection ||
                    section is OvfEulaSection ||
                    section is OvfCpuCompatabilitySection ||
                    section is OvfOperatingSystemSection ||
                    section is OvfInstallSection ||
                    section is OvfVirtualHardwareSection) {
                    // Valid Vm section
                    continue;
                }

                string message = "vpxClient.ImportVM.InvalidVmSection";
                message = Common.Localization.Resource.GetString(message);
                message = String.Format(message, section.ToString());
                errors.Add(new ImportError(message));
            }

            {
                // Used as a set of runtime types: the value is never read, and each repeat of a
                // type after its first appearance adds a DuplicateSection error. Hardware and EULA
                // sections may repeat.
                Dictionary<Type, object> sectionToCount = new Dictionary<Type, object>();
                foreach (OvfSection section in importVm.Sections) {
                    if (section is OvfVirtualHardwareSection ||
                        section is OvfEulaSection) {
                        continue;
                    }

                    if (sectionToCount.ContainsKey(section.GetType())) {
                        string message = "vpxClient.ImportVM.DuplicateSection";
                        message = Common.Localization.Resource.GetString(message);
                        message = String.Format(message, section.ToString());
                        errors.Add(new ImportError(message));
                        continue;
                    }
                    sectionToCount.Add(section.GetType(), null /* dummy value */);
                }

                // At least one hardware section is required; without one, Import's attempt loop
                // would run zero times.
                if(importVm.GetVirtualHardwareSections().Count == 0) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.NoHardwareSection");
                    errors.Add(new ImportError(message));
                }
            }
        }

        /// <summary>
        /// Perform validation on the envelope level sections
        /// </summary>
        /// <param name="ovf">OVF envelope to validate</param>
        /// <param name="errors">List the validation errors are added to</param>
        private static void ValidateEnvelopeSections(
            OvfEnvelope ovf,
            List<ImportError> errors) {

            // At envelope level only disk, network and EULA sections are allowed; any other
            // section placed there, such as an OS section, is reported.
            foreach (OvfSection section in ovf.Sections) {
                if (section is OvfDiskSection ||
                    section is OvfNetworkSection ||
                    section is OvfEulaSection) {
                    // Valid envelope section
                    continue;
                }

                string message = "vpxClient.ImportVM.InvalidEnvelopeSection";
                message = Common.Localization.Resource.GetString(message);
                message = String.Format(message, section.ToString());
                errors.Add(new ImportError(message));
            }

            {
                // Same duplicate check as for content sections, except that only EULA sections may
                // appear more than once here. Matching is on exact runtime type, so two different
                // section subclasses never count as duplicates of each other.
                Dictionary<Type, object> sectionToCount = new Dictionary<Type, object>();
                foreach (OvfSection section in ovf.Sections) {
                    if (section is OvfEulaSection) {
                        continue;
                    }

                    if (sectionToCount.ContainsKey(section.GetType())) {
                        string message = "vpxClient.ImportVM.DuplicateSection";
                        message = Common.Localization.Resource.GetString(message);
                        message = String.Format(message, section.ToString());
                        errors.Add(new ImportError(message));
                        continue;
                    }
                    sectionToCount.Add(section.GetType(), null /* dummy value */);
                }

            }
        }

        /// <summary>
        /// Checks every referenced file and every declared disk against what this importer can
        /// read, adding one error per broken rule, so a single file can produce several messages.
        /// </summary>
        private static void ValidateFileAndDiskSection(
            OvfEnvelope ovf,
            List<ImportError> errors) {

            foreach (OvfFile file in ovf.References.Files) {
                // Any compression setting on a file is refused.
                if(file.Compression != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.NoCompression");
                    errors.Add(new ImportError(message));
                }
                // A file is refused whenever ChunkSize has any value, zero included.
                if(file.ChunkSize.HasValue) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.NoChunking");
                    errors.Add(new ImportError(message));
                }
                // A ".." anywhere in the href is refused, as is a path that starts with a slash
                // after trimming; plain relative names such as "disk1.vmdk" pass both checks.
                if(file.Href.Contains("..")) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidFileReference");
                    errors.Add(new ImportError(message));
                }
                if (file.Href.Trim().StartsWith("/")) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidFileReference");
                    errors.Add(new ImportError(message));
                }
            }

            // A package without a DiskSection skips the disk checks; Import later gives DiskMap an
            // empty disk list in that case.
            if(ovf.DiskSection != null) {
                foreach(OvfVirtualDisk disk in ovf.DiskSection.Disks) {
                    // Disks that name a parent disk are refused, so each disk must stand alone.
                    if(disk.ParentRef != null) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.NoParentRefs");
                        errors.Add(new ImportError(message));
                    }
                    if(disk.Format != SUPPORTED_DISK_FORMAT) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DiskformatNotSupported");
                        errors.Add(new ImportError(message));
                    }
                }
            }
        }

        /// <summary>
        /// Imports the operating system section into the spec
        /// </summary>
        /// <param name="section"></param>
        /// <param name="configOption"></param>
        /// <param name="spec"></param>
        private static void ImportSection(
            OvfOperatingSystemSection section,
            ConfigOption configOption,
            ConfigSpec spec) {

            // The OVF OS ID and version are mapped to a guest ID for configOption; the section's
            // Description, not the mapped ID, becomes the alternate guest name.
            string guest;

            OsMap.OvfIdToEsxId(
                section.ID,
                section.Version,
                configOption,
                out guest);
            spec.GuestId = guest;
            spec.AlternateGuestName = section.Description;
        }

        /// <summary>
        /// Imports the annotation section into the spec
        /// </summary>
        /// <param name="section"></param>
        /// <param name="configOption"></param>
        /// <param name="spec"></param>
        private static void ImportSection(
            OvfAnnotationSection section,
            ConfigOption configOption,
            ConfigSpec spec) {

            // Copies the annotation text unchanged into the spec; configOption is not consulted.
            spec.Annotation = section.Annotation;
        }

        /// <summary>
        /// Imports the virtual hardware section into the spec
        /// </summary>
        /// <param name="hw"></param>
        /// <param name="configOption"></param>
        /// <param name="target"></param>
        /// <param name="spec"></param>
        private static void ImportSection(
            OvfVirtualHardwareSection hw,
            ConfigOption configOption,
            ConfigTarget target,
            string datastoreName,
            Dictionary<string, string> networkMapping,
            DiskMap diskMap,
            ConfigSpec spec,
            List<ImportError> errors) {

            // VirtualSystemType
            CimVirtualSystemSettingData vssd = hw.VirtualSystemSettingData;
            // Missing settings data, a missing type, or a type that is all whitespace each fall
            // back to vmx-04 without an error.
            if(vssd == null || 
                vssd.VirtualSystemType.HasValue == false ||
                vssd.VirtualSystemType.Value.Trim() == String.Empty) {

                // Assume it is vmx-04 if virtual system type is not specified
                spec.Version = "vmx-04";
            } else {
                // VirtualSystemType may list several families separated by commas; each is trimmed
                // and lower-cased, and either vmx-04 or vmx-4 selects vmx-04. For "vmx-03, VMX-4"
                // the result is vmx-04; for "vmx-07" Version stays null.
                string[] allowedHwFamilies = vssd.VirtualSystemType.Value.Split(",".ToCharArray());
                spec.Version = null;
                foreach(string hwFamily in allowedHwFamilies) {
                    if(hwFamily.Trim().ToLower() == "vmx-04") {
                        // Prefer vmx-04
                        spec.Version = "vmx-04";
                    } else if(hwFamily.Trim().ToLower() == "vmx-4") {
                        // Also allow vmx-4, but then translate it to vmx-04
                        spec.Version = "vmx-04";
                    }
                }
                // No accepted family means an error, but device import still runs below so that
                // all problems of this section are reported in one pass.
                if (spec.Version == null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.UnsupportedHardwareFamily");
                    message = string.Format(message, vssd.VirtualSystemType.Value);
                    errors.Add(new ImportError(message));
                }
            }

            // Import all devices
            ImportDevices(
                hw, 
                configOption, 
                target, 
                datastoreName, 
                networkMapping, 
                diskMap, 
                spec, 
                errors);
        }

        /// <summary>
        /// Returns false when any item lacks an InstanceId or repeats one already seen. It adds
        /// nothing to errors itself; ImportDevices adds a single InvalidIDs message instead.
        /// Present, unique IDs are what TranslateDeviceKey relies on when it matches Parent values
        /// and reads InstanceId.Value.
        /// </summary>
        private static bool ValidateInstanceIds(
            OvfVirtualHardwareSection hw,
            List<ImportError> errors) {

            bool isValid = true;
            // Used only to detect repeats; the device stored as the value is not read.
            Dictionary<string, CimResourceAllocationSettingData> idToDevice = 
                new Dictionary<string, CimResourceAllocationSettingData>();
            foreach (CimResourceAllocationSettingData device in hw.Items) {
                if (!device.InstanceId.HasValue) {
                    isValid = false;
                } else if (idToDevice.ContainsKey(device.InstanceId.Value)) {
                    isValid = false;
                } else {
                    idToDevice.Add(device.InstanceId.Value, device);
                }
            }

            return isValid;
        }

        /// <summary>
        /// Imports all the devices into the spec
        /// </summary>
        /// <param name="hw"></param>
        /// <param name="target"></param>
        /// <param name="spec"></param>
        private static void ImportDevices(
            OvfVirtualHardwareSection hw,
            ConfigOption options,
            ConfigTarget target,
            string datastoreName,
            Dictionary<string, string> networkMapping,
            DiskMap diskMap,
            ConfigSpec spec,
            List<ImportError> errors) {

            // On bad IDs no device is imported, and spec.DeviceChange keeps whatever it held on
            // entry, which in Import is an empty array.
            if (!ValidateInstanceIds(hw, errors)) {
                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidIDs");
                errors.Add(new ImportError(message));
                return;
            }

            DeviceDictionary deviceDictionary = new DeviceDictionary();

            // A working copy: items are removed from it as each one is handled, so whatever
            // remains after the controller steps goes to the generic switch below, while hw.Items
            // keeps its full list.
            List<CimResourceAllocationSettingData> importDevices = 
                new List<CimResourceAllocationSettingData>(hw.Items);

            // Copies the host's default devices so each expected default can be claimed by
            // removing it; the assertion near the end checks that none are left over.
            List<VirtualDevice> defaultDevices = new List<VirtualDevice>();
            foreach (VirtualDevice vd in options.DefaultDevice) {
                defaultDevices.Add(vd);
            }


            // Collects the device specs produced from OVF items; it replaces spec.DeviceChange
            // only at the very end.
            VirtualDeviceSpecArray generateOvfSpec = new VirtualDeviceSpecArray();
            // generate spec to import from ovf
            {
                // New keys start above every numeric OVF InstanceId and every default device key.
                // With OVF IDs 1 to 10 and a highest default key of 600, items are renumbered 601,
                // 602 and so on in list order, so no renumbered item can clash with an old ID or a
                // default key.
                int newDeviceKey = 1 + FindMaxKey(importDevices, defaultDevices);

                // Translate all key values to non-conflicting values
                foreach (CimResourceAllocationSettingData device in importDevices) {
                    // Each item, controllers included, gets its new key, and every child whose
                    // Parent named the old ID is pointed at the new one. This runs before
                    // controllers are mapped onto default device keys below, so that remapping
                    // cannot collide with an OVF ID that has not been renamed yet.
                    TranslateDeviceKey(device, newDeviceKey++, importDevices);
                }

                // Memory - No controller needed
                CimResourceAllocationSettingData mem = RemoveOvfDevice(
                    CimResourceType.Memory,
                    importDevices);
                // A memory item is required; only the first is imported, and a second one, found
                // by removing again, is reported as a duplicate.
                if(mem == null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.NoMemAllocation");
                    errors.Add(new ImportError(message));
                } else {
                    ImportMemory(mem, options, spec, errors);
                    if(RemoveOvfDevice(CimResourceType.Memory, importDevices) != null) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                        message = String.Format(message, "memory allocation");
                        errors.Add(new ImportError(message));
                    }
                }

                // Cpu - No controller needed
                CimResourceAllocationSettingData cpu = RemoveOvfDevice(CimResourceType.Processor, importDevices);
                // CPU follows the same rule as memory: the first processor item is used, a missing
                // one is an error, and any second one is reported.
                if(cpu == null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.NoCpuAllocation");
                    errors.Add(new ImportError(message));
                } else {
                    ImportCpu(cpu, options, spec, errors);
                    if(RemoveOvfDevice(CimResourceType.Processor, importDevices) != null) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                        message = String.Format(message, "CPU allocation");
                        errors.Add(new ImportError(message));
                    }
                }

                //
                // PCI Controller
                //
                // This device will not appear in the ovf only the default device from vmomi
                CimResourceAllocationSettingData pci = RemoveOvfDevice(
                    CimResourceType.PciController,
                    importDevices);
                VirtualPCIController pciController = RemoveVirtualDevice<VirtualPCIController>(defaultDevices);
                VpxDebug.Assert(pciController != null, "Unable to find default PCI controller");
                // deviceDictionary receives the default controller, so the converters and
                // validators below work against it.
                deviceDictionary.Add(pciController);
                if (pci != null) {
                    // Re-keying the OVF PCI item to the default controller's key makes its
                    // children's Parent values equal pciController.Key. A bus number, when given,
                    // must equal the default's.
                    TranslateDeviceKey(pci, pciController.Key, importDevices);
                    if(pci.BusNumber.HasValue && pci.BusNumber.Value != pciController.BusNumber) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
                        message = String.Format(message, pci.GetName());
                        errors.Add(new ImportError(message));
                    }
                }

                // Any PCI item beyond the first is refused.
                CimResourceAllocationSettingData duplicatePci = RemoveOvfDevice(CimResourceType.PciController, importDevices);
                if(duplicatePci != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                    message = String.Format(message, duplicatePci.GetName());
                    errors.Add(new ImportError(message));
                }

                //
                // Ide Controller
                //
                // Note: The virtual devices are the O.G. place for getting IDE controllers on which disks/cdroms/floopies should
                // reside the ovf displays them as residing on generic controller devices so this information can be ignored.
                VirtualIDEController ide0, ide1;
                // Default controllers are claimed by bus number: bus 0 goes to ide0 and bus 1 to
                // ide1, whatever their order in the defaults list.
                GetVirtualIdeDevices(defaultDevices, out ide0, out ide1);
                VpxDebug.Assert(ide0 != null, "unable to find default IDE controller 0");
                VpxDebug.Assert(ide0 != null, "unable to find default IDE controller 1");
                deviceDictionary.Add(ide0);
                deviceDictionary.Add(ide1);

                CimResourceAllocationSettingData ovfIde0, ovfIde1;
                // Takes up to two OVF IDE items, ordered by bus number when both carry one; their
                // children are then re-keyed to the matching default controller.
                GetOvfIdeDevices(importDevices, out ovfIde0, out ovfIde1, errors);

                if (ovfIde0 != null) {
                    TranslateDeviceKey(ovfIde0, ide0.Key, importDevices);
                }
                if (ovfIde1 != null) {
                    TranslateDeviceKey(ovfIde1, ide1.Key, importDevices);
                }

                // Both IDE items were already removed, so any IDE item still present here is a
                // third one.
                if (RemoveOvfDevice(CimResourceType.IdeController, importDevices) != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.TooManyIDEControllers");
                    errors.Add(new ImportError(message));
                }

                //
                // Sio Controller
                //
                VirtualSIOController sio = RemoveVirtualDevice<VirtualSIOController>(defaultDevices);
                VpxDebug.Assert(sio != null, "Unable to find default SIO controller");
                deviceDictionary.Add(sio);
                // SIO, and PS2 below, follow the PCI pattern: the default controller is kept, the
                // OVF item is re-keyed onto it and must match its bus number, and a second item is
                // an error.
                CimResourceAllocationSettingData ovfSio = RemoveOvfDevice(CimResourceType.SioController, importDevices);
                if (ovfSio != null) {
                    TranslateDeviceKey(ovfSio, sio.Key, importDevices);
                    if(ovfSio.BusNumber.HasValue && ovfSio.BusNumber.Value != sio.BusNumber) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
                        message = String.Format(message, ovfSio.GetName());
                        errors.Add(new ImportError(message));
                    }
                }
                CimResourceAllocationSettingData duplicateSio = RemoveOvfDevice(CimResourceType.SioController, importDevices);
                if (duplicateSio != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                    message = String.Format(message, duplicateSio.GetName());
                    errors.Add(new ImportError(message));
                }

                // PS2 controller
                VirtualPS2Controller ps2 = RemoveVirtualDevice<VirtualPS2Controller>(defaultDevices);
                VpxDebug.Assert(ps2 != null, "Unable to find default PS2 controller");
                deviceDictionary.Add(ps2);
                CimResourceAllocationSettingData ovfPs2 = RemoveOvfDevice(CimResourceType.PS2Controller, importDevices);
                if (ovfPs2 != null) {
                    TranslateDeviceKey(ovfPs2, ps2.Key, importDevices);
                    if(ovfPs2.BusNumber.HasValue && ovfPs2.BusNumber.Value != ps2.BusNumber) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
                        message = String.Format(message, ovfPs2.GetName());
                        errors.Add(new ImportError(message));
                    }
                }
                CimResourceAllocationSettingData duplicatePs2 = RemoveOvfDevice(CimResourceType.PS2Controller, importDevices);
                if(duplicatePs2 != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                    message = String.Format(message, duplicatePs2.GetName());
                    errors.Add(new ImportError(message));
                }

                // Keyboard - No ID necessary as there is only one in the config info
                VirtualKeyboard keyboard = RemoveVirtualDevice<VirtualKeyboard>(defaultDevices);
                VpxDebug.Assert(keyboard != null, "Unable to find default keyboard");
                deviceDictionary.Add(keyboard);
                // Keyboard, pointing device and video card are not re-keyed; the OVF item is only
                // checked that its Parent, when set, equals the default device's ControllerKey as
                // a decimal string, so a Parent of "300" matches a ControllerKey of 300.
                CimResourceAllocationSettingData ovfKeyboard = RemoveOvfDevice(CimResourceType.KeyboardController, importDevices);
                if (ovfKeyboard != null) {
                    if(ovfKeyboard.Parent.HasValue && 
                       ovfKeyboard.Parent.Value != keyboard.ControllerKey.ToString()) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidDevice");
                        message = String.Format(message, ovfKeyboard.GetName());
                        errors.Add(new ImportError(message));
                    }
                }
                // As with the controllers, a second keyboard item is reported; pointing devices
                // and video cards below are checked the same way.
                CimResourceAllocationSettingData duplicateKeyboard = RemoveOvfDevice(CimResourceType.KeyboardController, importDevices);
                if(duplicateKeyboard != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                    message = String.Format(message, duplicateKeyboard.GetName());
                    errors.Add(new ImportError(message));
                }

                // Pointing Device - No ID necessary as there is only one in the config info
                VirtualPointingDevice mouse = RemoveVirtualDevice<VirtualPointingDevice>(defaultDevices);
                VpxDebug.Assert(mouse != null, "Unable to find default pointing device");
                deviceDictionary.Add(mouse);
                CimResourceAllocationSettingData ovfMouse = RemoveOvfDevice(CimResourceType.PointingDevice, importDevices);
                if (ovfMouse != null) {
                    if (ovfMouse.Parent.HasValue &&
                        ovfMouse.Parent.Value != mouse.ControllerKey.ToString()) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidDevice");
                        message = String.Format(message, ovfMouse.GetName());
                        errors.Add(new ImportError(message));
                    }
                }
                CimResourceAllocationSettingData duplicateMouse = RemoveOvfDevice(CimResourceType.PointingDevice, importDevices);
                if(duplicateMouse != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                    message = String.Format(message, duplicateMouse.GetName());
                    errors.Add(new ImportError(message));
                }

                // Graphics Device - No ID necessary as there is only one in the config info
                VirtualVideoCard video = RemoveVirtualDevice<VirtualVideoCard>(defaultDevices);
                VpxDebug.Assert(video != null, "Unable to find default video card");
                deviceDictionary.Add(video);
                CimResourceAllocationSettingData ovfVideo = RemoveOvfDevice(CimResourceType.GraphicsController, importDevices);
                if(ovfVideo != null) {
                    if (ovfVideo.Parent.HasValue && 
                        ovfVideo.Parent.Value != video.ControllerKey.ToString()) {
                        string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidDevice");
                        message = String.Format(message, ovfVideo.GetName());
                        errors.Add(new ImportError(message));
                    }
                }
                CimResourceAllocationSettingData duplicateVideo = RemoveOvfDevice(CimResourceType.GraphicsController, importDevices);
                if(duplicateVideo != null) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.DuplicateDevice");
                    message = String.Format(message, duplicateVideo.GetName());
                    errors.Add(new ImportError(message));
                }

                // Generate the device spec's:

                // usb controllers
                {
                    // USB controllers, and then SCSI controllers, are converted before any other
                    // remaining item, so they are already in deviceDictionary when disks, CD
                    // drives and the rest are converted. Each loop drains its type from
                    // importDevices.
                    VirtualDeviceOptionArray devOptions = options.HardwareOptions.VirtualDeviceOption;
                    CimResourceAllocationSettingData device;
                    while((device = RemoveOvfDevice(CimResourceType.UsbController, importDevices)) != null) {
                        device.GetName();
                        try {
                            VirtualDeviceSpec deviceSpec = OvfToVmomi.ConvertUsbController(
                                device,
                                devOptions,
                                pciController,
                                deviceDictionary);
                            // A converter may return null; such an item adds nothing and raises no
                            // error.
                            if (deviceSpec != null) {
                                deviceDictionary.Add(deviceSpec.Device);
                                generateOvfSpec.Append(deviceSpec);
                            }

                        } catch(OvfDeviceException ex) {
                            // A failed conversion is reported only for items that are required or
                            // say nothing about it; an item with Required false is dropped
                            // quietly. OvfDeviceException supplies its own UI text, and other OVF
                            // exceptions supply their Message.
                            if (!device.Required.HasValue || device.Required.Value) {
                                errors.Add(new ImportError(ex.GetUiMessage()));
                            }
                            continue;
                        } catch(OvfException ex) {
                            if (!device.Required.HasValue || device.Required.Value) {
                                errors.Add(new ImportError(ex.Message));
                            }
                            continue;
                        }
                    }
                }

                // scsi controllers
                {
                    VirtualDeviceOptionArray deviceOptions = options.HardwareOptions.VirtualDeviceOption;
                    CimResourceAllocationSettingData device;
                    while((device = RemoveOvfDevice(CimResourceType.ScsiController, importDevices)) != null) {
                        device.GetName();
                        try {
                            VirtualDeviceSpec deviceSpec = OvfToVmomi.ConvertScsiController(
                                device,
                                deviceOptions,
                                pciController,
                                deviceDictionary);
                            if (deviceSpec != null) {
                                deviceDictionary.Add(deviceSpec.Device);
                                generateOvfSpec.Append(deviceSpec);
                            }
                        } catch(OvfDeviceException ex) {
                            if (!device.Required.HasValue || device.Required.Value) {
                                errors.Add(new ImportError(ex.GetUiMessage()));
                            }
                            continue;
                        } catch(OvfException ex) {
                            if (!device.Required.HasValue || device.Required.Value) {
                                errors.Add(new ImportError(ex.Message));
                            }
                            continue;
                        }
                    }
                }

                // Everything not claimed above is converted by resource type: disks get the
                // datastore location and DiskMap, floppies the SIO controller, and network cards
                // the network mapping and the PCI controller.
                foreach (CimResourceAllocationSettingData device in importDevices) {
                    string name = device.GetName();
                    VirtualDeviceOptionArray options1 = options.HardwareOptions.VirtualDeviceOption;
                    VirtualDeviceSpec deviceSpec;
                    try {
                        switch (device.ResourceType) {
                            case CimResourceType.CdDrive:
                                deviceSpec = OvfToVmomi.ConvertCdrom(
                                    device,
                                    options1,
                                    target,
                                    deviceDictionary);
                                break;
                            case CimResourceType.DiskDrive:
                                // Disks are placed at the datastore root in bracket form, the same
                                // location used for VmPathName.
                                string fileLocation = "[" + datastoreName + "]";
                                deviceSpec = OvfToVmomi.ConvertDisk(
                                    device,
                                    diskMap,
                                    fileLocation,
                                    options1,
                                    target,
                                    deviceDictionary);
                                break;
                            case CimResourceType.FloppyDrive:
                                deviceSpec = OvfToVmomi.ConvertFloppy(
                                    device,
                                    options1,
                                    target,
                                    sio,
                                    deviceDictionary);
                                break;
                            case CimResourceType.EthernetAdapter:
                                deviceSpec = OvfToVmomi.ConvertEthernetCard(
                                    device,
                                    networkMapping,
                                    options1,
                                    target,
                                    pciController,
                                    deviceDictionary);
                                break;
                            default:
                                deviceSpec = null;
                                // continue inside the switch moves to the next item, so an unknown
                                // item with Required false is skipped with no spec and no error.
                                if (device.Required.HasValue && !device.Required.Value) {
                                    continue;
                                }
                                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.UnknownDevice");
                                message = string.Format(message, name);
                                errors.Add(new ImportError(message));
                                break;
                        }
                        // Each converted device joins deviceDictionary at once, so later items and
                        // the final checks see it.
                        if (deviceSpec != null) {
                            deviceDictionary.Add(deviceSpec.Device);
                            generateOvfSpec.Append(deviceSpec);
                        }
                    } catch(OvfDeviceException ex) {
                        if (!device.Required.HasValue || device.Required.Value) {
                            errors.Add(new ImportError(ex.GetUiMessage()));
                        }
                        continue;
                    } catch(OvfException ex) {
                        if (!device.Required.HasValue || device.Required.Value) {
                            errors.Add(new ImportError(ex.Message));
                        }
                        continue;
                    }
                }

                // The defaults claimed above are PCI, two IDE, SIO, PS2, keyboard, pointing device
                // and video card; any other default device left in the list trips this assertion.
                VpxDebug.Assert(defaultDevices.Count == 0, "Not all default devices were taken into account during Ovf import");

                // Run additional validation on the new devices
                OvfToVmomi.ValidatePciController(pciController, options, deviceDictionary, errors);
                // These checks run only once deviceDictionary holds every converted device, so
                // each one sees the full set; they report through errors.
                OvfToVmomi.ValidateSioController(sio, options, deviceDictionary, errors);
                OvfToVmomi.ValidateIdeController(ide0, options, deviceDictionary, errors);
                OvfToVmomi.ValidateIdeController(ide1, options, deviceDictionary, errors);
                OvfToVmomi.ValidateScsiBusses(options, deviceDictionary, errors);
                // Each SCSI controller converted from the OVF is checked on its own, found by type
                // in the dictionary.
                foreach(VirtualDevice device in deviceDictionary.GetDevices()) {
                    if(device is VirtualSCSIController) {
                        VirtualSCSIController scsiController = device as VirtualSCSIController;
                        OvfToVmomi.ValidateScsiController(scsiController, options, deviceDictionary, errors);
                    }
                }

                // Set changes to virtual devices into the spec
                spec.DeviceChange = generateOvfSpec;
            }
        }

        /// <summary>
        /// Gets the two ide controllers, if any from ovf
        /// </summary>
        /// <param name="ide0"></param>
        /// <param name="ide1"></param>
        private static void GetOvfIdeDevices(
            List<CimResourceAllocationSettingData> devices,
            out CimResourceAllocationSettingData ide0,
            out CimResourceAllocationSettingData ide1,
            List<ImportError> errors) {

            // The first two IDE items in list order are taken; a bus number outside 0 to 1 is
            // reported, but the item is still used.
            CimResourceAllocationSettingData c1 = RemoveOvfDevice(CimResourceType.IdeController, devices);
            CimResourceAllocationSettingData c2 = RemoveOvfDevice(CimResourceType.IdeController, devices);
            if (c1 != null && c1.BusNumber.HasValue) {
                if (c1.BusNumber.Value < 0 || c1.BusNumber.Value > 1) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
                    message = String.Format(message, c1.GetName());
                    errors.Add(new ImportError(message));
                }
            }
            if (c2 != null && c2.BusNumber.HasValue) {
                if (c2.BusNumber.Value < 0 || c2.BusNumber.Value > 1) {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
                    message = String.Format(message, c2.GetName());
                    errors.Add(new ImportError(message));
                }
            }

            ide0 = c1;
            ide1 = c2;

            // With fewer than two items, or when either item lacks a bus number, list order
            // decides and the first item becomes ide0.
            if (c1 == null || c2 == null) {
                // Relax the requirement that two controllers need to be in the OVF currently and allow
                // at most one.
                return;
            }

            // Example: items with bus 1 and then bus 0 give ide0 as the second item. Equal bus
            // numbers are an error and leave list order in place.
            if (c1.BusNumber.HasValue && c2.BusNumber.HasValue) {
                // Order
                if (c1.BusNumber.Value < c2.BusNumber.Value) {
                    ide0 = c1;
                    ide1 = c2;
                } else if (c1.BusNumber.Value > c2.BusNumber.Value) {
                    ide0 = c2;
                    ide1 = c1;
                } else {
                    string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
                    message = String.Format(message, "IDE controller");
                    errors.Add(new ImportError(message));
                }
            }
        }

        /// <summary>
        /// Gets the two virtual hardware ide controllers, if any
        /// </summary>
        /// <param name="ide0"></param>
        /// <param name="ide1"></param>
        /// <returns></returns>
        private static bool GetVirtualIdeDevices(
            List<VirtualDevice> devices,
            out VirtualIDEController ide0,
            out VirtualIDEController ide1) {
            // Both outs start null and are set only when the first two default IDE controllers
            // have buses 0 and 1, in either order; any other pairing returns false with both outs
            // null.
            ide1 = ide0 = null;
            VirtualIDEController c1 = RemoveVirtualDevice<VirtualIDEController>(devices);
            VirtualIDEController c2 = RemoveVirtualDevice<VirtualIDEController>(devices);

            if (c1.BusNumber == 0) {
                if (c2.BusNumber == 1) {
                    ide0 = c1;
                    ide1 = c2;
                    return true;
                }
                return false;
            } else if (c1.BusNumber == 1) {
                if (c2.BusNumber == 0) {
                    ide0 = c2;
                    ide1 = c1;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Removes the first device of the desired type (if any) from the provided list of device 
        /// and returns it.
        /// </summary>
        /// <param name="type">The type of device to look for</param>
        /// <param name="devices">A clone of all devices currently accounted for in the spec</param>
        /// <returns></returns>
        private static CimResourceAllocationSettingData RemoveOvfDevice(
            CimResourceType type,
            List<CimResourceAllocationSettingData> devices) {

            // The match is found first and removed after the loop, since changing a List while
            // enumerating it makes the enumerator throw; the first item of the type in list order
            // is the one returned.
            CimResourceAllocationSettingData device = null;
            foreach (CimResourceAllocationSettingData d in devices) {
                if (d.ResourceType == type) {
                    device = d;
                    break;
                }
            }
            if (device != null) {
                devices.Remove(device);
                return device;
            }
            return null;
        }

        /// <summary>
        /// Removes the first device of the desired type (if any) from the provided list of device 
        /// and returns it.
        /// </summary>
        /// <typeparam name="T">The type of device to look for</typeparam>
        /// <param name="devices">A clone of all devices currently accounted for in the spec</param>
        /// <returns></returns>
        private static T RemoveVirtualDevice<T>(List<VirtualDevice> devices)
            where T : VirtualDevice {

            // The "is T" test also matches subclasses of T; the first match in list order is
            // removed and returned, and null is returned when there is none.
            VirtualDevice device = null;
            foreach (VirtualDevice d in devices) {
                if (d is T) {
                    device = d;
                    break;
                }
            }
            if (device != null) {
                devices.Remove(device);
                return device as T;
            }
            return null;

        }

        /// <summary>
        /// Translates the key from the device to a new key these are specific keys for controllers
        /// and devices on controller.  In such cases the controller keys will need to be changed.
        /// Virtual infrastructure requires each controller to have a unique key and for device keys
        /// to correspond to their parent controller key if they have one.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="newKey"></param>
        /// <param name="importDevices"></param>
        private static void TranslateDeviceKey(
            CimResourceAllocationSettingData controller,
            int newKey,
            List<CimResourceAllocationSettingData> importDevices) {

            // Children are rewritten before the controller's own ID changes, because the match
            // uses the old InstanceId. Matching is exact string equality, so a Parent of "01" does
            // not match an ID of "1".
            foreach (CimResourceAllocationSettingData device in importDevices) {
                if (device.Parent.HasValue && 
                    device.Parent.Value == controller.InstanceId.Value) {
                    device.Parent.Value = newKey.ToString();
                }
            }
            // Requires InstanceId to have a value, which ValidateInstanceIds checks for every item
            // before any call.
            controller.InstanceId.Value = newKey.ToString();
        }

        /// <summary>
        /// Find the maximum key.  Necessary when assigning new device keys to devices for which
        /// the translation to old ovf keys to new ovf keys is not adequate due to conflicting keys.
        /// </summary>
        /// <param name="importDevices"></param>
        /// <param name="defaultDevices"></param>
        /// <returns></returns>
        private static int FindMaxKey(List<CimResourceAllocationSettingData> importDevices, List<VirtualDevice> defaultDevices) {
            // IDs that do not parse as Int32 count as 0 and so never raise the maximum; empty
            // lists give 0, which makes the first new key 1.
            int maxKey = 0;
            foreach (CimResourceAllocationSettingData device in importDevices) {
                int key = 0;
                try {
                    key = Int32.Parse(device.InstanceId.Value);
                } catch { }
                if (key > maxKey) {
                    maxKey = key;
                }
            }
            foreach (VirtualDevice device in defaultDevices) {
                if (device.Key > maxKey) {
                    maxKey = device.Key;
                }
            }
            return maxKey;

        }

        /// <summary>
        /// Import a processor device into the spec
        /// </summary>
        /// <param name="device"></param>
        /// <param name="options"></param>
        /// <param name="spec"></param>
        /// <param name="errors"></param>
        private static void ImportCpu(
            CimResourceAllocationSettingData device,
            ConfigOption options,
            ConfigSpec spec,
            List<ImportError> errors) {
            bool valid = false;
            int num = 0;
            if (device.VirtualQuantity.HasValue) {
                // The quantity is cast to int and must equal one of the CPU counts that the config
                // option lists. With options 1, 2 and 4, a quantity of 4 sets NumCPUs, while 3 or
                // a missing quantity adds InvalidNumCPU and leaves NumCPUs unset.
                num = (int) device.VirtualQuantity.Value;
                foreach (int o in options.HardwareOptions.NumCPU) {
                    if (o == num) {
                        valid = true;
                        break;
                    }
                }
            }
            if (valid) {
                spec.NumCPUs = (IntOptional) num;
            } else {
                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidNumCPU");
                errors.Add(new ImportError(message));
            }
        }
        
        /// <summary>
        /// Import a memory device into the spec
        /// </summary>
        /// <param name="device"></param>
        /// <param name="options"></param>
        /// <param name="spec"></param>
        /// <param name="errors"></param>
        private static void ImportMemory(
            CimResourceAllocationSettingData device,
            ConfigOption options,
            ConfigSpec spec,
            List<ImportError> errors) {
            // The limits come from the host's config option, in megabytes.
            long maxMem = options.HardwareOptions.MemoryMB.Max;
            long minMem = options.HardwareOptions.MemoryMB.Min;

            // The quantity is taken as megabytes without conversion. Missing units are accepted;
            // any units other than "megabytes", compared case-insensitively, add an error, though
            // the value is still used.
            long mem = (long) device.VirtualQuantity.Value;
            if (device.AllocationUnits.HasValue && device.AllocationUnits.Value.ToLower() != "megabytes") {
                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.InvalidMemUnit");
                message = String.Format(message, device.AllocationUnits.Value);
                errors.Add(new ImportError(message));
            }
            // The range is inclusive: with Min 4 and Max 1024, both 512 and 1024 pass, and 2048
            // gives MaxMem.
            if (mem > maxMem) {
                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.MaxMem");
                errors.Add(new ImportError(message));
            }
            if (mem < minMem) {
                string message = Common.Localization.Resource.GetString("vpxClient.ImportVM.MinMem");
                errors.Add(new ImportError(message));
            }
            // MemoryMB is set even when an error was added; the attempt still fails, because
            // Import only accepts a section when errors is empty.
            spec.MemoryMB = (LongOptional) mem;
        }
    }
}
