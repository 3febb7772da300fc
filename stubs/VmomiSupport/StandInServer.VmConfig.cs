// The server stand-in's virtual machine configuration (see stubs/Vmomi/EnvironmentBrowser.cs,
// Vm.Config.cs and Vm.Device.cs): what the hosts of a compute resource let a machine have (the
// config option: guest systems, hardware limits, device options, capabilities, the motherboard
// devices of a new machine), what they offer it (the config target: CPUs, memory, datastores,
// networks, host devices), the datastore browser of a compute resource or host, and the work of
// a configuration spec on a machine being made (Folder.CreateVm) or changed (Reconfigure): the
// devices it adds, removes and edits, with their keys, controllers, unit numbers, disk files and
// datastore space, MAC addresses and host devices checked and given; and its settings (flags,
// tools, boot, power, resources, affinity, CPUID mask, extra settings, swap file, NPIV names).
// Limits, capabilities, guest systems and host devices come from the data file's <vmConfig>
// section. Every machine is completed at load with what a machine's configuration holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Option;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Fields and loading

      /// <summary>The data file's vmConfig section: limits, capabilities, guest systems, host devices.</summary>
      private XElement mVmConfigData = new XElement("vmConfig");

      // The keys of the devices every machine has on its motherboard.
      private const int MotherboardPciKey = 100;
      private const int MotherboardIde0Key = 200;
      private const int MotherboardIde1Key = 201;
      private const int MotherboardPs2Key = 300;
      private const int MotherboardSioKey = 400;
      private const int MotherboardVideoKey = 500;
      private const int MotherboardKeyboardKey = 600;
      private const int MotherboardPointingKey = 700;

      private const long BytesPerMB = 1024L * 1024L;

      /// <summary>The counter the generated MAC addresses and world wide names are made from.</summary>
      private int mNextGeneratedAddress = 0x100;

      /// <summary>
      /// Reads the vmConfig section and completes every machine: its flags, tools, boot, power,
      /// resource and swap settings, its motherboard devices, and its devices' controllers, unit
      /// numbers and labels; its capabilities follow the section's.
      /// </summary>
      private void LoadVmConfig(XElement data)
      {
         mVmConfigData = data.Element("vmConfig") ?? new XElement("vmConfig");
         List<VirtualMachine> vms;
         lock (mObjects) vms = mObjects.Values.OfType<VirtualMachine>().ToList();
         foreach (VirtualMachine vm in vms)
         {
            Vmomi.Vm.ConfigInfo config = vm.GetConfig();
            if (config == null)
            {
               continue;
            }
            CompleteVmConfig(vm, config);
            vm.SetProperty("config", config);
            vm.SetProperty("capability", VmCapability(vm.GetCapability()));
         }
      }

      private int VmConfigLimit(string name, int fallback)
      {
         return (int?)mVmConfigData.Attribute(name) ?? fallback;
      }

      private bool VmConfigCapable(string name)
      {
         XElement c = mVmConfigData.Element("capabilities");
         return c != null && ((bool?)c.Attribute(name) ?? false);
      }

      /// <summary>The numbers of virtual CPUs a machine may have (numCPU attribute).</summary>
      private int[] VmCpuCounts()
      {
         string counts = (string)mVmConfigData.Attribute("numCPU") ?? "1 2 4";
         return counts.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
      }

      private IEnumerable<XElement> GuestOsData()
      {
         return mVmConfigData.Elements("guestOs");
      }

      private XElement GuestOsData(string id)
      {
         return GuestOsData().FirstOrDefault(g => (string)g.Attribute("id") == id);
      }

      private IEnumerable<XElement> HostDeviceData(IEnumerable<HostSystem> hosts)
      {
         HashSet<string> ids = new HashSet<string>(hosts.Select(h => h.Id));
         return mVmConfigData.Elements("hostDevices").Where(e => ids.Contains((string)e.Attribute("host")));
      }

      /// <summary>What a machine supports: the capabilities of the vmConfig section, on top of what it had.</summary>
      private Vmomi.Vm.Capability VmCapability(Vmomi.Vm.Capability old)
      {
         Vmomi.Vm.Capability c = old == null ? new Vmomi.Vm.Capability() : (Vmomi.Vm.Capability)old.Clone();
         if (old == null)
         {
            c.SnapshotOperationsSupported = true;
            c.MultipleSnapshotsSupported = true;
            c.MemorySnapshotsSupported = true;
         }
         c.PoweredOffSnapshotsSupported = true;
         c.DisableSnapshotsSupported = VmConfigCapable("snapshotDisabled");
         c.LockSnapshotsSupported = VmConfigCapable("lockSnapshots");
         c.ConsolePreferencesSupported = true;
         c.CpuFeatureMaskSupported = VmConfigCapable("cpuFeatureMask");
         c.S1AcpiManagementSupported = VmConfigCapable("s1Acpi");
         c.SettingScreenResolutionSupported = false;
         c.BootOptionsSupported = VmConfigCapable("bootOptions");
         c.SettingVideoRamSizeSupported = true;
         c.VmNpivWwnSupported = VmConfigCapable("npiv");
         c.NpivWwnOnNonRdmVmSupported = VmConfigCapable("npivNonRdm");
         c.VirtualMmuUsageSupported = VmConfigCapable("virtualMmu");
         c.SwapPlacementSupported = VmConfigCapable("swapPlacement");
         c.LocalSwapDatastoreSupported = VmConfigCapable("swapPlacement");
         c.RecursiveResourcePoolsSupported = true;
         return c;
      }

      #endregion

      #region Completing a machine's configuration

      private static string NewChangeVersion()
      {
         return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ", CultureInfo.InvariantCulture);
      }

      private static ResourceAllocationInfo DefaultAllocation(int shares)
      {
         ResourceAllocationInfo a = new ResourceAllocationInfo();
         a.Reservation = 0;
         a.Limit = -1;
         a.ExpandableReservation = false;
         a.Shares = new SharesInfo { Level_ = SharesInfo.Level.normal, Shares = shares };
         return a;
      }

      /// <summary>Gives a machine's configuration what it lacks: settings, motherboard devices, labels.</summary>
      private void CompleteVmConfig(VirtualMachine vm, Vmomi.Vm.ConfigInfo config)
      {
         bool tools = (bool?)Data(vm).Attribute("tools") ?? false;
         if (config.ChangeVersion == null) config.ChangeVersion = NewChangeVersion();
         if (config.AlternateGuestName == null) config.AlternateGuestName = "";
         if (config.GuestFullName == null && config.GuestId != null)
         {
            XElement g = GuestOsData(config.GuestId);
            if (g != null) config.GuestFullName = (string)g.Attribute("fullName");
         }
         if (config.Flags == null)
         {
            Vmomi.Vm.FlagInfo flags = new Vmomi.Vm.FlagInfo();
            flags.DisableAcceleration = false;
            flags.EnableLogging = true;
            flags.UseToe = false;
            flags.RunWithDebugInfo = false;
            flags.MonitorType_ = "normal";
            flags.HtSharing_ = "any";
            flags.SnapshotDisabled = false;
            flags.SnapshotLocked = false;
            flags.SnapshotPowerOffBehavior = "powerOff";
            flags.VirtualMmuUsage_ = "automatic";
            config.Flags = flags;
         }
         if (config.Tools == null)
         {
            Vmomi.Vm.ToolsConfigInfo t = new Vmomi.Vm.ToolsConfigInfo();
            // A machine marked with tools gets the fixed version 7299 here, and one without gets
            // 0. In vSphere the host reports the version of the tools installed in the guest.
            t.ToolsVersion = tools ? 7299 : 0;
            t.AfterPowerOn = true;
            t.AfterResume = true;
            t.BeforeGuestStandby = true;
            t.BeforeGuestShutdown = true;
            t.BeforeGuestReboot = true;
            t.ToolsUpgradePolicy = "manual";
            t.SyncTimeWithHost = false;
            config.Tools = t;
         }
         if (config.BootOptions == null)
         {
            config.BootOptions = new Vmomi.Vm.BootOptions { BootDelay = 0, EnterBIOSSetup = false };
         }
         if (config.DefaultPowerOps == null)
         {
            Vmomi.Vm.DefaultPowerOpInfo p = new Vmomi.Vm.DefaultPowerOpInfo();
            p.PowerOffType = p.SuspendType = p.ResetType = "preset";
            p.DefaultPowerOffType = p.DefaultResetType = tools ? "soft" : "hard";
            p.DefaultSuspendType = "hard";
            config.DefaultPowerOps = p;
         }
         if (config.DefaultPowerOps.StandbyAction == null)
         {
            config.DefaultPowerOps.StandbyAction = "checkpoint";
         }
         int numCpu = config.Hardware == null ? 1 : Math.Max(1, config.Hardware.NumCPU);
         int memory = config.Hardware == null ? 256 : Math.Max(4, config.Hardware.MemoryMB);
         ResourceConfigSpec rc = vm.GetResourceConfig();
         if (config.CpuAllocation == null)
         {
            config.CpuAllocation = rc != null && rc.CpuAllocation != null
               ? (ResourceAllocationInfo)rc.CpuAllocation.ValueClone() : DefaultAllocation(1000 * numCpu);
         }
         if (config.MemoryAllocation == null)
         {
            config.MemoryAllocation = rc != null && rc.MemoryAllocation != null
               ? (ResourceAllocationInfo)rc.MemoryAllocation.ValueClone() : DefaultAllocation(10 * memory);
         }
         if (config.CpuFeatureMask == null) config.CpuFeatureMask = new Vmomi.Host.CpuIdInfoArray();
         if (config.ExtraConfig == null)
         {
            config.ExtraConfig = new OptionValueArray();
            config.ExtraConfig.Append(new OptionValue { Key = "nvram", Value = vm.GetName() + ".nvram" });
            config.ExtraConfig.Append(new OptionValue { Key = "svga.autodetect", Value = "TRUE" });
         }
         if (config.SwapPlacement == null) config.SwapPlacement = "inherit";
         if (config.Files != null && config.Files.VmPathName != null)
         {
            string dir = config.Files.VmPathName;
            int slash = dir.LastIndexOf('/');
            dir = slash >= 0 ? dir.Substring(0, slash + 1) : dir;
            if (config.Files.SnapshotDirectory == null) config.Files.SnapshotDirectory = dir;
            if (config.Files.SuspendDirectory == null) config.Files.SuspendDirectory = dir;
            if (config.Files.LogDirectory == null) config.Files.LogDirectory = dir;
         }
         if (config.Hardware == null)
         {
            config.Hardware = new Vmomi.Vm.VirtualHardware();
         }
         List<VirtualDevice> devices = (config.Hardware.Device ?? new VirtualDeviceArray()).ToList();
         AddMotherboardDevices(devices);
         NormalizeDevices(devices);
         config.Hardware.Device = Fill(new VirtualDeviceArray(), devices);
      }

      /// <summary>The devices every machine has on its motherboard, each a new object.</summary>
      private static List<VirtualDevice> MotherboardDevices()
      {
         List<VirtualDevice> list = new List<VirtualDevice>();
         list.Add(new VirtualPCIController { Key = MotherboardPciKey, BusNumber = 0 });
         list.Add(new VirtualIDEController { Key = MotherboardIde0Key, BusNumber = 0 });
         list.Add(new VirtualIDEController { Key = MotherboardIde1Key, BusNumber = 1 });
         list.Add(new VirtualPS2Controller { Key = MotherboardPs2Key, BusNumber = 0 });
         list.Add(new VirtualSIOController { Key = MotherboardSioKey, BusNumber = 0 });
         list.Add(new VirtualVideoCard { Key = MotherboardVideoKey, ControllerKey = MotherboardPciKey, UnitNumber = 0, VideoRamSizeInKB = 4096 });
         list.Add(new VirtualKeyboard { Key = MotherboardKeyboardKey, ControllerKey = MotherboardPs2Key, UnitNumber = 0 });
         list.Add(new VirtualPointingDevice { Key = MotherboardPointingKey, ControllerKey = MotherboardPs2Key, UnitNumber = 1 });
         foreach (VirtualDevice d in list)
         {
            d.DeviceInfo = new Vmomi.Description { Label = DeviceLabel(d, 0), Summary = DeviceLabel(d, 0) };
         }
         return list;
      }

      private static bool OnMotherboard(VirtualDevice d)
      {
         return d is VirtualPCIController || d is VirtualIDEController || d is VirtualPS2Controller
                || d is VirtualSIOController || d is VirtualVideoCard || d is VirtualKeyboard || d is VirtualPointingDevice;
      }

      /// <summary>The motherboard device that is the same as this one (same kind, same bus), if the list has it.</summary>
      private static VirtualDevice SameMotherboardDevice(IEnumerable<VirtualDevice> devices, VirtualDevice d)
      {
         VirtualController c = d as VirtualController;
         return devices.FirstOrDefault(x => x.GetType() == d.GetType()
                                            && (c == null || ((VirtualController)x).BusNumber == c.BusNumber));
      }

      private static void AddMotherboardDevices(List<VirtualDevice> devices)
      {
         foreach (VirtualDevice md in MotherboardDevices())
         {
            if (SameMotherboardDevice(devices, md) != null)
            {
               continue;
            }
            if (devices.Any(x => x.Key == md.Key))
            {
               md.Key = FreeDeviceKey(devices, md.Key);
            }
            devices.Add(md);
         }
      }

      /// <summary>The first key from the base up that no device of the list has.</summary>
      private static int FreeDeviceKey(IEnumerable<VirtualDevice> devices, int from)
      {
         HashSet<int> taken = new HashSet<int>(devices.Select(d => d.Key));
         int key = from;
         while (taken.Contains(key)) key++;
         return key;
      }

      /// <summary>Where a kind of device's keys start.</summary>
      private static int KeyBase(VirtualDevice d)
      {
         if (d is VirtualSCSIController) return 1000;
         if (d is VirtualDisk) return 2000;
         if (d is VirtualSCSIPassthrough) return 2500;
         if (d is VirtualCdrom) return 3000;
         if (d is VirtualEthernetCard) return 4000;
         if (d is VirtualSoundCard) return 5000;
         if (d is VirtualUSBController) return 7000;
         if (d is VirtualUSB) return 7100;
         if (d is VirtualFloppy) return 8000;
         if (d is VirtualSerialPort) return 9000;
         if (d is VirtualParallelPort) return 10000;
         if (d is VirtualVMIROM) return 11000;
         return 12000;
      }

      /// <summary>What a kind of device is called, in labels and messages.</summary>
      private static string DeviceKind(VirtualDevice d)
      {
         if (d is VirtualIDEController) return "IDE";
         if (d is VirtualSCSIController) return "SCSI Controller";
         if (d is VirtualPCIController) return "PCI Controller";
         if (d is VirtualPS2Controller) return "PS2 Controller";
         if (d is VirtualSIOController) return "SIO Controller";
         if (d is VirtualUSBController) return "USB Controller";
         if (d is VirtualDisk) return "Hard Disk";
         if (d is VirtualCdrom) return "CD/DVD Drive";
         if (d is VirtualFloppy) return "Floppy Drive";
         if (d is VirtualEthernetCard) return "Network Adapter";
         if (d is VirtualSerialPort) return "Serial Port";
         if (d is VirtualParallelPort) return "Parallel Port";
         if (d is VirtualSoundCard) return "Sound Card";
         if (d is VirtualUSB) return "USB Device";
         if (d is VirtualSCSIPassthrough) return "SCSI Device";
         if (d is VirtualVMIROM) return "VMI ROM";
         if (d is VirtualVideoCard) return "Video Card";
         if (d is VirtualKeyboard) return "Keyboard";
         if (d is VirtualPointingDevice) return "Pointing Device";
         return "Device";
      }

      private static string DeviceLabel(VirtualDevice d, int number)
      {
         VirtualController c = d as VirtualController;
         if (c != null)
         {
            return DeviceKind(d) + " " + c.BusNumber;
         }
         if (d is VirtualVideoCard || d is VirtualKeyboard || d is VirtualPointingDevice || d is VirtualVMIROM || d is VirtualSoundCard)
         {
            return DeviceKind(d);
         }
         return DeviceKind(d) + " " + number;
      }

      /// <summary>What the device is backed by, as its summary shows it.</summary>
      private static string DeviceSummary(VirtualDevice d)
      {
         VirtualDisk disk = d as VirtualDisk;
         if (disk != null)
         {
            return string.Format(CultureInfo.InvariantCulture, "{0:N0} KB", disk.CapacityInKB);
         }
         VirtualSCSIController scsi = d as VirtualSCSIController;
         if (scsi != null)
         {
            return d is VirtualBusLogicController ? "BusLogic" : d is VirtualLsiLogicController ? "LSI Logic" : "SCSI";
         }
         VirtualDevice.BackingInfo b = d.Backing;
         VirtualEthernetCard.NetworkBackingInfo net = b as VirtualEthernetCard.NetworkBackingInfo;
         if (net != null)
         {
            return net.Network != null ? net.Network.GetName() : net.DeviceName ?? "";
         }
         if (b is VirtualDevice.FileBackingInfo)
         {
            return (b is VirtualCdrom.IsoBackingInfo ? "ISO " : b is VirtualFloppy.ImageBackingInfo ? "Image " : "File ")
                   + ((VirtualDevice.FileBackingInfo)b).FileName;
         }
         if (b is VirtualDevice.PipeBackingInfo)
         {
            return "Pipe " + ((VirtualDevice.PipeBackingInfo)b).PipeName;
         }
         if (b is VirtualDevice.RemoteDeviceBackingInfo)
         {
            return "Remote device " + (((VirtualDevice.RemoteDeviceBackingInfo)b).DeviceName ?? "");
         }
         if (b is VirtualDevice.DeviceBackingInfo)
         {
            return (((VirtualDevice.DeviceBackingInfo)b).DeviceName ?? "");
         }
         return DeviceLabel(d, 0);
      }

      /// <summary>Whether the controller takes the device.</summary>
      private static bool ControllerTakes(VirtualController c, VirtualDevice d)
      {
         if (c is VirtualIDEController) return d is VirtualDisk || d is VirtualCdrom;
         if (c is VirtualSCSIController) return d is VirtualDisk || d is VirtualCdrom || d is VirtualSCSIPassthrough;
         if (c is VirtualSIOController) return d is VirtualFloppy || d is VirtualSerialPort || d is VirtualParallelPort;
         if (c is VirtualPS2Controller) return d is VirtualKeyboard || d is VirtualPointingDevice;
         if (c is VirtualPCIController)
         {
            return d is VirtualSCSIController || d is VirtualEthernetCard || d is VirtualSoundCard
                   || d is VirtualUSBController || d is VirtualVideoCard || d is VirtualVMIROM;
         }
         if (c is VirtualUSBController) return d is VirtualUSB;
         return false;
      }

      /// <summary>The controller a device goes to when it names none: its motherboard or PCI controller.</summary>
      private static VirtualController DefaultController(IEnumerable<VirtualDevice> devices, VirtualDevice d)
      {
         foreach (VirtualController c in devices.OfType<VirtualController>())
         {
            if (!(c is VirtualIDEController || c is VirtualSCSIController) && ControllerTakes(c, d))
            {
               return c;
            }
         }
         return null;
      }

      /// <summary>The unit numbers a device may have on its controller.</summary>
      private static IEnumerable<int> UnitRange(VirtualController c, VirtualDevice d)
      {
         if (c is VirtualIDEController) return Enumerable.Range(0, 2);
         VirtualSCSIController scsi = c as VirtualSCSIController;
         if (scsi != null) return Enumerable.Range(0, 16).Where(u => u != scsi.ScsiCtlrUnitNumber);
         if (c is VirtualSIOController)
         {
            return Enumerable.Range(0, d is VirtualFloppy ? 2 : d is VirtualSerialPort ? 4 : 3);
         }
         if (c is VirtualPS2Controller) return Enumerable.Range(0, 2);
         if (c is VirtualPCIController) return Enumerable.Range(0, 32);
         return Enumerable.Range(0, 16);
      }

      /// <summary>Whether two devices on the same controller would share a unit (SIO units count by kind).</summary>
      private static bool SameUnitSpace(VirtualController c, VirtualDevice a, VirtualDevice b)
      {
         return !(c is VirtualSIOController) || DeviceKind(a) == DeviceKind(b);
      }

      /// <summary>
      /// Puts each device on its controller (the one it names, else its default one), gives it a
      /// free unit number when it has none, fills each controller's list of devices, and gives
      /// each device a label and summary.
      /// </summary>
      private static void NormalizeDevices(List<VirtualDevice> devices)
      {
         foreach (VirtualController c in devices.OfType<VirtualController>())
         {
            if (c is VirtualSCSIController && ((VirtualSCSIController)c).ScsiCtlrUnitNumber == 0)
            {
               ((VirtualSCSIController)c).ScsiCtlrUnitNumber = 7;
            }
         }
         foreach (VirtualDevice d in devices)
         {
            if (d is VirtualPCIController || d is VirtualIDEController || d is VirtualPS2Controller || d is VirtualSIOController)
            {
               d.ControllerKey = 0;
               d.UnitNumber = null;
               continue;
            }
            VirtualController c = devices.FirstOrDefault(x => x.Key == d.ControllerKey) as VirtualController;
            if (c == null || !ControllerTakes(c, d))
            {
               VirtualController fallback = DefaultController(devices, d);
               if (fallback != null)
               {
                  c = fallback;
                  d.ControllerKey = c.Key;
               }
            }
            if (c != null && d.UnitNumber == null)
            {
               VirtualController controller = c;
               HashSet<int> used = new HashSet<int>(devices.Where(x => x != d && x.ControllerKey == controller.Key && x.UnitNumber != null
                                                                       && SameUnitSpace(controller, x, d))
                                                           .Select(x => x.UnitNumber.Value));
               foreach (int unit in UnitRange(c, d))
               {
                  if (!used.Contains(unit))
                  {
                     d.UnitNumber = unit;
                     break;
                  }
               }
            }
         }
         foreach (VirtualController c in devices.OfType<VirtualController>())
         {
            c.Device = devices.Where(x => x.ControllerKey == c.Key && x != c).Select(x => x.Key).OrderBy(k => k).ToArray();
         }
         Dictionary<string, HashSet<string>> labels = new Dictionary<string, HashSet<string>>();
         foreach (VirtualDevice d in devices)
         {
            string kind = DeviceKind(d);
            if (!labels.ContainsKey(kind)) labels[kind] = new HashSet<string>();
            if (d.DeviceInfo != null && !string.IsNullOrEmpty(d.DeviceInfo.Label)) labels[kind].Add(d.DeviceInfo.Label);
         }
         foreach (VirtualDevice d in devices)
         {
            if (d.DeviceInfo == null || string.IsNullOrEmpty(d.DeviceInfo.Label))
            {
               HashSet<string> taken = labels[DeviceKind(d)];
               string label = DeviceLabel(d, 1);
               for (int n = 2; taken.Contains(label) && !(d is VirtualController); n++)
               {
                  label = DeviceLabel(d, n);
               }
               taken.Add(label);
               d.DeviceInfo = new Vmomi.Description { Label = label };
            }
            else
            {
               d.DeviceInfo = (Vmomi.Description)d.DeviceInfo.Clone();
            }
            d.DeviceInfo.Summary = DeviceSummary(d);
         }
      }

      #endregion

      #region The config option and the config target

      /// <summary>The compute resource whose environment browser this is.</summary>
      private ComputeResource ComputeResourceOfBrowser(EnvironmentBrowser browser)
      {
         lock (mObjects)
         {
            return mObjects.Values.OfType<ComputeResource>().FirstOrDefault(cr => cr.GetProperty("environmentBrowser") == browser);
         }
      }

      /// <summary>The host given (which must be the compute resource's), or all the compute resource's hosts.</summary>
      private List<HostSystem> BrowserHosts(EnvironmentBrowser browser, HostSystem host)
      {
         ComputeResource cr = ComputeResourceOfBrowser(browser);
         List<HostSystem> hosts = cr == null ? new List<HostSystem>() : cr.GetHost().ToList();
         if (host != null)
         {
            if (cr != null && !hosts.Contains(host))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format(
                  "The host '{0}' is not part of the compute resource.", host.GetName()), "host");
            }
            return new List<HostSystem> { host };
         }
         return hosts;
      }

      private static int HardwareVersionNumber(string key)
      {
         string digits = new string((key ?? "").Where(char.IsDigit).ToArray());
         int n;
         return int.TryParse(digits, out n) ? n : 4;
      }

      private static IntOption IntRange(int min, int max, int def)
      {
         return new IntOption { Min = min, Max = max, DefaultValue = def };
      }

      private static LongOption LongRange(long min, long max, long def)
      {
         return new LongOption { Min = min, Max = max, DefaultValue = def };
      }

      private static BoolOption BoolChoice(bool supported, bool def)
      {
         return new BoolOption { Supported = supported, DefaultValue = def };
      }

      private static ChoiceOption Choices(int defaultIndex, params string[] keys)
      {
         ChoiceOption c = new ChoiceOption();
         c.ChoiceInfo = new ElementDescriptionArray();
         foreach (string key in keys)
         {
            c.ChoiceInfo.Append(new ElementDescription { Key = key, Label = key, Summary = key });
         }
         c.DefaultIndex = defaultIndex;
         return c;
      }

      private static TypeArray Types(params Type[] types)
      {
         TypeArray array = new TypeArray();
         foreach (Type t in types) array.Append(t);
         return array;
      }

      private static VirtualDeviceOption.ConnectOption Connectable()
      {
         return new VirtualDeviceOption.ConnectOption { StartConnected = BoolChoice(true, true), AllowGuestControl = BoolChoice(true, true) };
      }

      private static T DeviceOption<T>(Type device, Type controller, bool plugAndPlay, params VirtualDeviceOption.BackingOption[] backings)
         where T : VirtualDeviceOption, new()
      {
         T o = new T();
         o.Type = device;
         o.ControllerType = controller;
         o.PlugAndPlay = plugAndPlay;
         o.Deprecated = false;
         o.AutoAssignController = BoolChoice(true, true);
         o.BackingOption_ = new VirtualDeviceOption.BackingOptionArray();
         foreach (VirtualDeviceOption.BackingOption b in backings) o.BackingOption_.Append(b);
         o.DefaultBackingOptionIndex = 0;
         return o;
      }

      private static T Backing<T>(Type backing) where T : VirtualDeviceOption.BackingOption, new()
      {
         T b = new T();
         b.Type = backing;
         return b;
      }

      private static ChoiceOption DiskModes()
      {
         return Choices(0, "persistent", "independent_persistent", "independent_nonpersistent");
      }

      /// <summary>The options of every kind of device a machine of the hardware version may have.</summary>
      private VirtualDeviceOptionArray DeviceOptions(int version)
      {
         bool hotAdd = VmConfigCapable("hotAdd");
         bool usb = (bool?)mVmConfigData.Attribute("usb") ?? false;
         bool vmiRom = version >= 4;
         int maxScsi = VmConfigLimit("maxScsiControllers", 4);
         int maxNics = VmConfigLimit("maxNics", 4);
         int maxSound = VmConfigLimit("maxSoundCards", 1);
         VirtualDeviceOptionArray list = new VirtualDeviceOptionArray();

         VirtualIDEControllerOption ide = DeviceOption<VirtualIDEControllerOption>(typeof(VirtualIDEController), null, false);
         ide.Devices = IntRange(0, 2, 0);
         ide.NumIDEDisks = IntRange(0, version >= 7 ? 4 : 0, 0);
         ide.NumIDECdroms = IntRange(0, 4, 1);
         ide.SupportedDevice = version >= 7 ? Types(typeof(VirtualDisk), typeof(VirtualCdrom)) : Types(typeof(VirtualCdrom));
         list.Append(ide);

         VirtualPCIControllerOption pci = DeviceOption<VirtualPCIControllerOption>(typeof(VirtualPCIController), null, false);
         pci.Devices = IntRange(1, VmConfigLimit("maxPciDevices", 6) + 1, 1);
         pci.NumSCSIControllers = IntRange(0, maxScsi, 0);
         pci.NumEthernetCards = IntRange(0, maxNics, 1);
         pci.NumVideoCards = IntRange(1, 1, 1);
         pci.NumSoundCards = IntRange(0, maxSound, 0);
         pci.NumVmiRoms = IntRange(0, vmiRom ? 1 : 0, 0);
         pci.SupportedDevice = Types(typeof(VirtualSCSIController), typeof(VirtualEthernetCard), typeof(VirtualVideoCard),
                                     typeof(VirtualSoundCard), typeof(VirtualVMIROM), typeof(VirtualUSBController));
         list.Append(pci);

         VirtualPS2ControllerOption ps2 = DeviceOption<VirtualPS2ControllerOption>(typeof(VirtualPS2Controller), null, false);
         ps2.Devices = IntRange(2, 2, 2);
         ps2.NumKeyboards = IntRange(1, 1, 1);
         ps2.NumPointingDevices = IntRange(1, 1, 1);
         ps2.SupportedDevice = Types(typeof(VirtualKeyboard), typeof(VirtualPointingDevice));
         list.Append(ps2);

         VirtualSIOControllerOption sio = DeviceOption<VirtualSIOControllerOption>(typeof(VirtualSIOController), null, false);
         sio.NumFloppyDrives = IntRange(0, VmConfigLimit("maxFloppies", 2), 1);
         sio.NumSerialPorts = IntRange(0, VmConfigLimit("maxSerialPorts", 4), 0);
         sio.NumParallelPorts = IntRange(0, VmConfigLimit("maxParallelPorts", 3), 0);
         sio.Devices = IntRange(0, sio.NumFloppyDrives.Max + sio.NumSerialPorts.Max + sio.NumParallelPorts.Max, 1);
         sio.SupportedDevice = Types(typeof(VirtualFloppy), typeof(VirtualSerialPort), typeof(VirtualParallelPort));
         list.Append(sio);

         foreach (Type scsiType in new[] { typeof(VirtualBusLogicController), typeof(VirtualLsiLogicController) })
         {
            VirtualSCSIControllerOption scsi = scsiType == typeof(VirtualBusLogicController)
               ? (VirtualSCSIControllerOption)DeviceOption<VirtualBusLogicControllerOption>(scsiType, typeof(VirtualPCIController), hotAdd)
               : DeviceOption<VirtualLsiLogicControllerOption>(scsiType, typeof(VirtualPCIController), hotAdd);
            scsi.Devices = IntRange(0, 15, 0);
            scsi.NumSCSIDisks = IntRange(0, 15, 1);
            scsi.NumSCSICdroms = IntRange(0, 15, 0);
            scsi.NumSCSIPassthrough = IntRange(0, 15, 0);
            scsi.Sharing = new DataArray<VirtualSCSIController.Sharing>(new[] {
               VirtualSCSIController.Sharing.noSharing, VirtualSCSIController.Sharing.virtualSharing,
               VirtualSCSIController.Sharing.physicalSharing });
            scsi.DefaultSharedIndex = 0;
            scsi.HotAddRemove = BoolChoice(hotAdd, hotAdd);
            scsi.ScsiCtlrUnitNumber = 7;
            scsi.SupportedDevice = Types(typeof(VirtualDisk), typeof(VirtualCdrom), typeof(VirtualSCSIPassthrough));
            list.Append(scsi);
         }

         long diskMin = VmConfigLimit("diskMinMB", 1) * 1024L;
         long diskMax = VmConfigLimit("diskMaxMB", 2097152) * 1024L;
         // Disks go on SCSI controllers; IDE disks come with hardware version 7.
         Type[] diskControllers = version >= 7 ? new[] { typeof(VirtualSCSIController), typeof(VirtualIDEController) }
                                               : new[] { typeof(VirtualSCSIController) };
         foreach (Type controller in diskControllers)
         {
            bool scsi = controller == typeof(VirtualSCSIController);
            VirtualDiskOption.FlatVer2BackingOption flat = Backing<VirtualDiskOption.FlatVer2BackingOption>(typeof(VirtualDisk.FlatVer2BackingInfo));
            flat.DiskMode = DiskModes();
            flat.Split = BoolChoice(false, false);
            flat.WriteThrough = BoolChoice(false, false);
            flat.Growable = true;
            flat.HotGrowable = true;
            flat.Uuid = BoolChoice(true, true);
            flat.FileNameExtensions = Choices(0, "vmdk");
            List<VirtualDeviceOption.BackingOption> backings = new List<VirtualDeviceOption.BackingOption> { flat };
            if (scsi)
            {
               VirtualDiskOption.RawDiskMappingVer1BackingOption rdm =
                  Backing<VirtualDiskOption.RawDiskMappingVer1BackingOption>(typeof(VirtualDisk.RawDiskMappingVer1BackingInfo));
               rdm.DescriptorFileNameExtensions = Choices(0, "vmdk");
               rdm.CompatibilityMode = Choices(0, "virtualMode", "physicalMode");
               rdm.DiskMode = DiskModes();
               rdm.Uuid = BoolChoice(true, true);
               rdm.AutoDetectAvailable = BoolChoice(false, false);
               backings.Add(rdm);
            }
            VirtualDiskOption disk = DeviceOption<VirtualDiskOption>(typeof(VirtualDisk), controller, scsi && hotAdd, backings.ToArray());
            disk.CapacityInKB = LongRange(diskMin, diskMax, 4L * 1024 * 1024);
            list.Append(disk);
         }

         VirtualCdromOption.RemotePassthroughBackingOption remotePassthrough =
            Backing<VirtualCdromOption.RemotePassthroughBackingOption>(typeof(VirtualCdrom.RemotePassthroughBackingInfo));
         remotePassthrough.Exclusive = BoolChoice(true, false);
         remotePassthrough.AutoDetectAvailable = BoolChoice(false, false);
         VirtualCdromOption.RemoteAtapiBackingOption remoteAtapi =
            Backing<VirtualCdromOption.RemoteAtapiBackingOption>(typeof(VirtualCdrom.RemoteAtapiBackingInfo));
         remoteAtapi.AutoDetectAvailable = BoolChoice(false, false);
         VirtualCdromOption.AtapiBackingOption atapi = Backing<VirtualCdromOption.AtapiBackingOption>(typeof(VirtualCdrom.AtapiBackingInfo));
         atapi.AutoDetectAvailable = BoolChoice(false, false);
         VirtualCdromOption.PassthroughBackingOption passthrough =
            Backing<VirtualCdromOption.PassthroughBackingOption>(typeof(VirtualCdrom.PassthroughBackingInfo));
         passthrough.Exclusive = BoolChoice(true, false);
         passthrough.AutoDetectAvailable = BoolChoice(false, false);
         VirtualCdromOption.IsoBackingOption iso = Backing<VirtualCdromOption.IsoBackingOption>(typeof(VirtualCdrom.IsoBackingInfo));
         iso.FileNameExtensions = Choices(0, "iso");
         VirtualCdromOption cdrom = DeviceOption<VirtualCdromOption>(typeof(VirtualCdrom), typeof(VirtualIDEController), false,
                                                                     remotePassthrough, remoteAtapi, atapi, passthrough, iso);
         cdrom.ConnectOption_ = Connectable();
         list.Append(cdrom);

         VirtualFloppyOption.RemoteDeviceBackingOption floppyRemote =
            Backing<VirtualFloppyOption.RemoteDeviceBackingOption>(typeof(VirtualFloppy.RemoteDeviceBackingInfo));
         floppyRemote.AutoDetectAvailable = BoolChoice(false, false);
         VirtualFloppyOption.DeviceBackingOption floppyDevice =
            Backing<VirtualFloppyOption.DeviceBackingOption>(typeof(VirtualFloppy.DeviceBackingInfo));
         floppyDevice.AutoDetectAvailable = BoolChoice(false, false);
         VirtualFloppyOption.ImageBackingOption floppyImage =
            Backing<VirtualFloppyOption.ImageBackingOption>(typeof(VirtualFloppy.ImageBackingInfo));
         floppyImage.FileNameExtensions = Choices(0, "flp");
         VirtualFloppyOption floppy = DeviceOption<VirtualFloppyOption>(typeof(VirtualFloppy), typeof(VirtualSIOController), false,
                                                                        floppyRemote, floppyDevice, floppyImage);
         floppy.ConnectOption_ = Connectable();
         list.Append(floppy);

         List<Type> nicTypes = new List<Type> { typeof(VirtualPCNet32), typeof(VirtualVmxnet), typeof(VirtualE1000) };
         if (version >= 4) nicTypes.Add(typeof(VirtualVmxnet2));
         foreach (Type nicType in nicTypes)
         {
            VirtualEthernetCardOption.NetworkBackingOption net =
               Backing<VirtualEthernetCardOption.NetworkBackingOption>(typeof(VirtualEthernetCard.NetworkBackingInfo));
            net.AutoDetectAvailable = BoolChoice(false, false);
            VirtualEthernetCardOption nic =
               nicType == typeof(VirtualPCNet32) ? DeviceOption<VirtualPCNet32Option>(nicType, typeof(VirtualPCIController), hotAdd, net)
               : nicType == typeof(VirtualVmxnet) ? DeviceOption<VirtualVmxnetOption>(nicType, typeof(VirtualPCIController), hotAdd, net)
               : nicType == typeof(VirtualE1000) ? (VirtualEthernetCardOption)DeviceOption<VirtualE1000Option>(nicType, typeof(VirtualPCIController), hotAdd, net)
               : DeviceOption<VirtualVmxnet2Option>(nicType, typeof(VirtualPCIController), hotAdd, net);
            if (nic is VirtualPCNet32Option) ((VirtualPCNet32Option)nic).SupportsMorphing = true;
            nic.SupportedOUI = Choices(0, "00:50:56");
            nic.MacType = Choices(1, "manual", "generated", "assigned");
            nic.WakeOnLanEnabled = BoolChoice(true, true);
            nic.ConnectOption_ = Connectable();
            list.Append(nic);
         }

         VirtualSerialPortOption.DeviceBackingOption serialDevice =
            Backing<VirtualSerialPortOption.DeviceBackingOption>(typeof(VirtualSerialPort.DeviceBackingInfo));
         serialDevice.AutoDetectAvailable = BoolChoice(false, false);
         VirtualSerialPortOption.FileBackingOption serialFile =
            Backing<VirtualSerialPortOption.FileBackingOption>(typeof(VirtualSerialPort.FileBackingInfo));
         serialFile.FileNameExtensions = Choices(0, "txt");
         VirtualSerialPortOption.PipeBackingOption serialPipe =
            Backing<VirtualSerialPortOption.PipeBackingOption>(typeof(VirtualSerialPort.PipeBackingInfo));
         serialPipe.Endpoint = Choices(0, "client", "server");
         serialPipe.NoRxLoss = BoolChoice(true, false);
         VirtualSerialPortOption serial = DeviceOption<VirtualSerialPortOption>(typeof(VirtualSerialPort), typeof(VirtualSIOController), false,
                                                                                serialDevice, serialFile, serialPipe);
         serial.YieldOnPoll = BoolChoice(true, true);
         serial.ConnectOption_ = Connectable();
         list.Append(serial);

         VirtualParallelPortOption.DeviceBackingOption parallelDevice =
            Backing<VirtualParallelPortOption.DeviceBackingOption>(typeof(VirtualParallelPort.DeviceBackingInfo));
         parallelDevice.AutoDetectAvailable = BoolChoice(false, false);
         VirtualParallelPortOption.FileBackingOption parallelFile =
            Backing<VirtualParallelPortOption.FileBackingOption>(typeof(VirtualParallelPort.FileBackingInfo));
         parallelFile.FileNameExtensions = Choices(0, "txt");
         VirtualParallelPortOption parallel = DeviceOption<VirtualParallelPortOption>(typeof(VirtualParallelPort), typeof(VirtualSIOController), false,
                                                                                      parallelDevice, parallelFile);
         parallel.ConnectOption_ = Connectable();
         list.Append(parallel);

         if (maxSound > 0)
         {
            foreach (Type soundType in new[] { typeof(VirtualEnsoniq1371) })
            {
               VirtualSoundCardOption.DeviceBackingOption soundDevice =
                  Backing<VirtualSoundCardOption.DeviceBackingOption>(typeof(VirtualSoundCard.DeviceBackingInfo));
               soundDevice.AutoDetectAvailable = BoolChoice(true, false);
               VirtualSoundCardOption sound = soundType == typeof(VirtualEnsoniq1371)
                  ? (VirtualSoundCardOption)DeviceOption<VirtualEnsoniq1371Option>(soundType, typeof(VirtualPCIController), false, soundDevice)
                  : DeviceOption<VirtualSoundBlaster16Option>(soundType, typeof(VirtualPCIController), false, soundDevice);
               sound.ConnectOption_ = Connectable();
               list.Append(sound);
            }
         }

         VirtualSCSIPassthroughOption.DeviceBackingOption passDevice =
            Backing<VirtualSCSIPassthroughOption.DeviceBackingOption>(typeof(VirtualSCSIPassthrough.DeviceBackingInfo));
         passDevice.AutoDetectAvailable = BoolChoice(false, false);
         list.Append(DeviceOption<VirtualSCSIPassthroughOption>(typeof(VirtualSCSIPassthrough), typeof(VirtualSCSIController), hotAdd, passDevice));

         if (vmiRom)
         {
            list.Append(DeviceOption<VirtualVMIROMOption>(typeof(VirtualVMIROM), typeof(VirtualPCIController), false));
         }
         if (usb)
         {
            VirtualUSBControllerOption usbController = DeviceOption<VirtualUSBControllerOption>(typeof(VirtualUSBController), typeof(VirtualPCIController), false);
            usbController.Devices = IntRange(0, 15, 0);
            usbController.AutoConnectDevices = BoolChoice(true, true);
            usbController.EhciSupported = BoolChoice(false, false);
            usbController.SupportedDevice = Types(typeof(VirtualUSB));
            list.Append(usbController);
            VirtualUSBOption.USBBackingOption usbBacking = Backing<VirtualUSBOption.USBBackingOption>(typeof(VirtualUSB.USBBackingInfo));
            usbBacking.AutoDetectAvailable = BoolChoice(false, false);
            VirtualUSBOption usbDevice = DeviceOption<VirtualUSBOption>(typeof(VirtualUSB), typeof(VirtualUSBController), true, usbBacking);
            usbDevice.ConnectOption_ = Connectable();
            list.Append(usbDevice);
         }
         list.Append(DeviceOption<VirtualKeyboardOption>(typeof(VirtualKeyboard), typeof(VirtualPS2Controller), false));
         list.Append(DeviceOption<VirtualPointingDeviceOption>(typeof(VirtualPointingDevice), typeof(VirtualPS2Controller), false));
         VirtualVideoCardOption video = DeviceOption<VirtualVideoCardOption>(typeof(VirtualVideoCard), typeof(VirtualPCIController), false);
         video.VideoRamSizeInKB = LongRange(1024, 131072, 4096);
         list.Append(video);
         return list;
      }

      private static Type ControllerTypeNamed(string name)
      {
         switch (name)
         {
            case "lsilogic": return typeof(VirtualLsiLogicController);
            case "ide": return typeof(VirtualIDEController);
            default: return typeof(VirtualBusLogicController);
         }
      }

      private static Type NicTypeNamed(string name)
      {
         switch (name)
         {
            case "vmxnet": return typeof(VirtualVmxnet);
            case "vmxnet2": return typeof(VirtualVmxnet2);
            case "e1000": return typeof(VirtualE1000);
            default: return typeof(VirtualPCNet32);
         }
      }

      /// <summary>Eight groups of four mask characters joined by ':', highest bit first.</summary>
      private static string CpuIdRegister(string bits)
      {
         return string.Join(":", Enumerable.Range(0, 8).Select(i => bits.Substring(i * 4, 4)));
      }

      /// <summary>
      /// The CPUID mask a guest system needs: the features of level 1 and of level 0x80000001 as
      /// the host has them, but the NX bit (edx bit 20) shown as the host has it ("expose"),
      /// hidden ("hide"), or left alone.
      /// </summary>
      private static Vmomi.Host.CpuIdInfoArray GuestCpuIdMask(string nx)
      {
         string none = CpuIdRegister(new string('-', 32));
         char[] edx = new string('-', 32).ToCharArray();
         edx[31 - 20] = nx == "hide" ? '0' : nx == "expose" ? 'H' : '-';
         Vmomi.Host.CpuIdInfoArray mask = new Vmomi.Host.CpuIdInfoArray();
         mask.Append(new Vmomi.Host.CpuIdInfo { Level = 1, Vendor = "", Eax = none, Ebx = none, Ecx = none, Edx = none });
         foreach (string vendor in new[] { "", "amd" })
         {
            mask.Append(new Vmomi.Host.CpuIdInfo
            {
               Level = unchecked((int)0x80000001), Vendor = vendor,
               Eax = none, Ebx = none, Ecx = none, Edx = CpuIdRegister(new string(edx))
            });
         }
         return mask;
      }

      private static Vmomi.Vm.GuestOsDescriptor GuestOsDescriptor(XElement g)
      {
         Vmomi.Vm.GuestOsDescriptor d = new Vmomi.Vm.GuestOsDescriptor();
         d.Id = (string)g.Attribute("id");
         d.Family = (string)g.Attribute("family") ?? "otherGuest";
         d.FullName = (string)g.Attribute("fullName") ?? d.Id;
         d.SupportedMaxCPUs = (int?)g.Attribute("maxCPUs") ?? 1;
         d.SupportedMinMemMB = (int?)g.Attribute("minMemMB") ?? 4;
         d.SupportedMaxMemMB = (int?)g.Attribute("maxMemMB") ?? 65532;
         d.RecommendedMemMB = (int?)g.Attribute("recMemMB") ?? 256;
         d.RecommendedColorDepth = 24;
         d.SupportedDiskControllerList = Types(typeof(VirtualBusLogicController), typeof(VirtualLsiLogicController), typeof(VirtualIDEController));
         d.RecommendedSCSIController = ControllerTypeNamed((string)g.Attribute("scsi"));
         d.RecommendedDiskController = (string)g.Attribute("disk") == "ide" ? typeof(VirtualIDEController) : d.RecommendedSCSIController;
         d.SupportedNumDisks = 60;
         d.RecommendedDiskSizeMB = (int?)g.Attribute("diskMB") ?? 4096;
         string[] nics = ((string)g.Attribute("nics") ?? "pcnet32").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
         d.SupportedEthernetCard = Types(nics.Select(NicTypeNamed).ToArray());
         d.RecommendedEthernetCard = NicTypeNamed(nics.FirstOrDefault());
         d.SupportsSlaveDisk = (bool?)g.Attribute("slaveDisk") ?? true;
         d.SupportsWakeOnLan = (bool?)g.Attribute("wakeOnLan") ?? false;
         d.CpuFeatureMask = GuestCpuIdMask((string)g.Attribute("nx"));
         return d;
      }

      /// <summary>
      /// What a machine of the hardware version (null for the newest the hosts run) may have on
      /// the host given or the compute resource of the browser: the guest systems, the hardware
      /// limits and device options, the capabilities and the motherboard devices of a new machine.
      /// </summary>
      public Vmomi.Vm.ConfigOption QueryConfigOption(EnvironmentBrowser browser, string key, HostSystem host)
      {
         BrowserHosts(browser, host);
         string version = key ?? mHardwareVersions.Last();
         if (!mHardwareVersions.Contains(version))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("The hosts don't run hardware version '{0}'.", version), "key");
         }
         int number = HardwareVersionNumber(version);
         Vmomi.Vm.ConfigOption option = new Vmomi.Vm.ConfigOption();
         option.Version = version;
         option.Description = "Hardware version " + number;
         option.GuestOSDescriptor = Fill(new Vmomi.Vm.GuestOsDescriptorArray(), GuestOsData().Select(GuestOsDescriptor));
         int defaultIndex = GuestOsData().TakeWhile(g => !((bool?)g.Attribute("default") ?? false)).Count();
         option.GuestOSDefaultIndex = defaultIndex < option.GuestOSDescriptor.Count ? defaultIndex : 0;

         Vmomi.Vm.VirtualHardwareOption hw = new Vmomi.Vm.VirtualHardwareOption();
         hw.HwVersion = number;
         hw.NumCPU = new IntArray(VmCpuCounts());
         hw.NumCpuReadonly = false;
         hw.MemoryMB = LongRange(VmConfigLimit("memoryMin", 4), VmConfigLimit("memoryMax", 65532), 256);
         hw.NumPCIControllers = IntRange(1, 1, 1);
         hw.NumIDEControllers = IntRange(2, 2, 2);
         bool usb = (bool?)mVmConfigData.Attribute("usb") ?? false;
         hw.NumUSBControllers = IntRange(0, usb ? 1 : 0, 0);
         hw.NumSIOControllers = IntRange(1, 1, 1);
         hw.NumPS2Controllers = IntRange(1, 1, 1);
         hw.DeviceListReadonly = false;
         hw.VirtualDeviceOption = DeviceOptions(number);
         option.HardwareOptions = hw;

         option.Capabilities = VmCapability(null);
         option.DefaultDevice = Fill(new VirtualDeviceArray(), MotherboardDevices());
         option.SupportedMonitorType = new StringArray(new[] { "normal", "debugOnly", "statisticsOnly" });
         return option;
      }

      /// <summary>
      /// What the host given, or the hosts of the browser's compute resource together, offer a
      /// machine: CPUs and memory, datastores and networks, the host devices its devices may use
      /// (from the vmConfig section's hostDevices), and the resource pool's use.
      /// </summary>
      public Vmomi.Vm.ConfigTarget QueryConfigTarget(EnvironmentBrowser browser, HostSystem host)
      {
         List<HostSystem> hosts = BrowserHosts(browser, host);
         ComputeResource cr = host != null ? ComputeResourceOfHost(host) : ComputeResourceOfBrowser(browser);
         Vmomi.Vm.ConfigTarget t = new Vmomi.Vm.ConfigTarget();
         List<XElement> devices = HostDeviceData(hosts).ToList();

         foreach (HostSystem h in hosts)
         {
            Vmomi.Host.Summary summary = h.GetSummary();
            Vmomi.Host.HardwareSummary hw = summary == null ? null : summary.Hardware;
            int cores = hw == null ? 1 : Math.Max((int)hw.NumCpuCores, 1);
            XElement hd = devices.FirstOrDefault(e => (string)e.Attribute("host") == h.Id);
            int numa = hd == null ? 1 : Math.Max((int?)hd.Attribute("numaNodes") ?? 1, 1);
            int memMB = hw == null ? 4096 : (int)(hw.MemorySize / BytesPerMB);
            // Both CPU counts take the host's cores here. In the vSphere API, numCpus counts
            // logical CPUs, so hyperthreads count too, while numCpuCores counts physical cores; on
            // a hyperthreaded host the two differ there but are equal here.
            t.NumCpus = Math.Max(t.NumCpus, cores);
            t.NumCpuCores = Math.Max(t.NumCpuCores, cores);
            t.NumNumaNodes = Math.Max(t.NumNumaNodes, numa);
            int optimal = memMB / numa;
            t.MaxMemMBOptimalPerf = t.MaxMemMBOptimalPerf == 0 ? optimal : Math.Min(t.MaxMemMBOptimalPerf, optimal);
         }
         t.AutoVmotion = false;

         t.Datastore = new Vmomi.Vm.DatastoreInfoArray();
         foreach (Datastore ds in hosts.SelectMany(h => h.GetDatastore()).Distinct())
         {
            Vmomi.Vm.DatastoreInfo info = new Vmomi.Vm.DatastoreInfo();
            info.Name = ds.GetName();
            info.Datastore = ds.GetSummary();
            info.MaxFileSize = DatastoreMaxFileSize(ds);
            info.Mode = "readWrite";
            t.Datastore.Append(info);
         }
         t.Network = new Vmomi.Vm.NetworkInfoArray();
         foreach (Network net in hosts.SelectMany(h => h.GetNetwork()).Distinct())
         {
            t.Network.Append(new Vmomi.Vm.NetworkInfo { Name = net.GetName(), Network = net.GetSummary() });
         }
         t.LegacyNetworkInfo = new Vmomi.Vm.LegacyNetworkSwitchInfoArray();

         t.CdRom = new Vmomi.Vm.CdromInfoArray();
         t.Floppy = new Vmomi.Vm.FloppyInfoArray();
         t.Serial = new Vmomi.Vm.SerialInfoArray();
         t.Parallel = new Vmomi.Vm.ParallelInfoArray();
         t.Sound = new Vmomi.Vm.SoundInfoArray();
         t.Usb = new Vmomi.Vm.UsbInfoArray();
         t.ScsiPassthrough = new Vmomi.Vm.ScsiPassthroughInfoArray();
         t.ScsiDisk = new Vmomi.Vm.ScsiDiskDeviceInfoArray();
         HashSet<string> seen = new HashSet<string>();
         foreach (XElement e in devices.SelectMany(d => d.Elements()))
         {
            string name = (string)e.Attribute("name") ?? "";
            if (!seen.Add(e.Name.LocalName + ":" + name))
            {
               continue;
            }
            switch (e.Name.LocalName)
            {
               case "cdrom":
                  t.CdRom.Append(new Vmomi.Vm.CdromInfo { Name = name, Description = (string)e.Attribute("description") ?? name });
                  break;
               case "floppy":
                  t.Floppy.Append(new Vmomi.Vm.FloppyInfo { Name = name });
                  break;
               case "serial":
                  t.Serial.Append(new Vmomi.Vm.SerialInfo { Name = name });
                  break;
               case "parallel":
                  t.Parallel.Append(new Vmomi.Vm.ParallelInfo { Name = name });
                  break;
               case "sound":
                  t.Sound.Append(new Vmomi.Vm.SoundInfo { Name = name });
                  break;
               case "usb":
                  VirtualMachine owner = VmUsingHostDevice(d => d is VirtualUSB, name);
                  t.Usb.Append(new Vmomi.Vm.UsbInfo
                  {
                     Name = name, Description = (string)e.Attribute("description") ?? name,
                     Summary = owner == null ? null : owner.GetSummary()
                  });
                  break;
               case "scsiPassthrough":
                  t.ScsiPassthrough.Append(new Vmomi.Vm.ScsiPassthroughInfo
                  {
                     Name = name, ScsiClass_ = (string)e.Attribute("class") ?? "unknown",
                     Vendor = (string)e.Attribute("vendor") ?? "", PhysicalUnitNumber = (int?)e.Attribute("unit") ?? 0
                  });
                  break;
               case "lun":
                  long capacityKB = ((long?)e.Attribute("capacityMB") ?? 0) * 1024;
                  Vmomi.Host.ScsiDisk disk = new Vmomi.Host.ScsiDisk();
                  disk.Uuid = (string)e.Attribute("uuid") ?? name;
                  disk.CanonicalName = name;
                  disk.DeviceName = "/vmfs/devices/disks/" + name;
                  disk.Vendor = (string)e.Attribute("vendor") ?? "";
                  disk.Model = (string)e.Attribute("model") ?? "";
                  disk.Capacity = new Vmomi.Host.DiskDimensions.Lba { BlockSize = BLOCK_SIZE, Block = capacityKB * 2 };
                  t.ScsiDisk.Append(new Vmomi.Vm.ScsiDiskDeviceInfo { Name = name, Capacity = capacityKB, Disk = disk });
                  break;
            }
         }
         ResourcePool pool = cr == null ? null : cr.GetResourcePool();
         t.ResourcePool = pool == null ? null : pool.GetRuntime();
         return t;
      }

      /// <summary>The largest file the datastore takes, in bytes: the hosts' maxFileSizeMB, else its capacity.</summary>
      private long DatastoreMaxFileSize(Datastore ds)
      {
         long max = long.MaxValue;
         foreach (XElement hd in mVmConfigData.Elements("hostDevices"))
         {
            HostSystem h = Find("HostSystem", (string)hd.Attribute("host")) as HostSystem;
            long? mb = (long?)hd.Attribute("maxFileSizeMB");
            if (h != null && mb != null && h.GetDatastore().Contains(ds))
            {
               max = Math.Min(max, mb.Value * BytesPerMB);
            }
         }
         // With no maxFileSizeMB entry for a host reaching the datastore, the limit is the
         // datastore's whole capacity. On a real VMFS datastore the largest file follows the block
         // size it was formatted with, not its capacity.
         if (max == long.MaxValue)
         {
            Datastore.Summary summary = ds.GetSummary();
            max = summary == null ? 0 : summary.Capacity;
         }
         return max;
      }

      /// <summary>The machine one of whose devices of the kind is backed by the host device named, if any.</summary>
      private VirtualMachine VmUsingHostDevice(Func<VirtualDevice, bool> kind, string name)
      {
         List<VirtualMachine> vms;
         lock (mObjects) vms = mObjects.Values.OfType<VirtualMachine>().ToList();
         return vms.FirstOrDefault(vm => vm.GetConfig() != null && vm.GetConfig().Hardware != null
                                         && vm.GetConfig().Hardware.Device.Any(d => kind(d) && d.Backing is VirtualDevice.DeviceBackingInfo
                                                                                     && ((VirtualDevice.DeviceBackingInfo)d.Backing).DeviceName == name));
      }

      /// <summary>The browser of the datastores the hosts of the environment browser's compute resource reach.</summary>
      public Vmomi.Host.DatastoreBrowser DatastoreBrowserOf(EnvironmentBrowser browser)
      {
         return DatastoreBrowserFor(browser, BrowserHosts(browser, null).SelectMany(h => h.GetDatastore()).Distinct());
      }

      /// <summary>The browser of the datastores the host reaches.</summary>
      public Vmomi.Host.DatastoreBrowser DatastoreBrowserOf(HostSystem host)
      {
         return DatastoreBrowserFor(host, host.GetDatastore());
      }

      private Vmomi.Host.DatastoreBrowser DatastoreBrowserFor(ManagedObject owner, IEnumerable<Datastore> datastores)
      {
         Vmomi.Host.DatastoreBrowser browser = owner.GetProperty("datastoreBrowser") as Vmomi.Host.DatastoreBrowser;
         if (browser == null)
         {
            browser = Add(new Vmomi.Host.DatastoreBrowser(mService, NewId("datastoreBrowser")));
            owner.SetProperty("datastoreBrowser", browser);
         }
         browser.SetProperty("datastore", Fill(new DatastoreArray(), datastores));
         return browser;
      }

      #endregion

      #region Applying a configuration spec

      /// <summary>What a change does besides the configuration: datastore space, and whether cards changed.</summary>
      private sealed class VmConfigChange
      {
         public readonly Dictionary<Datastore, long> SpaceUsed = new Dictionary<Datastore, long>();
         public bool NicsChanged;
         public bool DisksChanged;
         public ResourceConfigSpec Resources;
      }

      /// <summary>
      /// Applies the spec of a machine being made to it: the drives the stand-in gives a new
      /// machine make way for the spec's devices, the spec's devices are added to the motherboard
      /// devices, and its settings are applied. A spec that can't be applied takes the machine
      /// out again and fails the call.
      /// </summary>
      internal void ApplyVmCreateSpec(VirtualMachine vm, Vmomi.Vm.ConfigSpec spec)
      {
         try
         {
            Vmomi.Vm.ConfigInfo config = ChangedCopy(vm.GetConfig());
            config.Hardware = ChangedCopy(config.Hardware);
            List<VirtualDevice> devices = config.Hardware.Device.ToList();
            if (spec.DeviceChange != null && spec.DeviceChange.Any(c => c != null && c.Device != null
                                                                     && c.Operation_ == VirtualDeviceSpec.Operation.add))
            {
               devices.RemoveAll(d => (d is VirtualCdrom && d.Key == 3000) || (d is VirtualFloppy && d.Key == 8000));
            }
            config.Hardware.Device = Fill(new VirtualDeviceArray(), devices);
            CompleteVmConfig(vm, config);
            VmConfigChange change = PrepareVmConfigChange(vm, config, spec, true);
            vm.SetProperty("config", config);
            vm.SetProperty("capability", VmCapability(vm.GetCapability()));
            CommitVmConfigChange(vm, change);
         }
         catch
         {
            Remove(vm);
            mEntityData.Remove(vm);
            throw;
         }
      }

      /// <summary>
      /// Checks a spec against the machine and applies it to the copy of its configuration given:
      /// the device changes (removals, then additions, then edits) and the settings. Nothing
      /// outside the copy changes until CommitVmConfigChange.
      /// </summary>
      private VmConfigChange PrepareVmConfigChange(VirtualMachine vm, Vmomi.Vm.ConfigInfo config, Vmomi.Vm.ConfigSpec spec, bool creating)
      {
         VmConfigChange change = new VmConfigChange();
         if (!creating && spec.ChangeVersion != null && config.ChangeVersion != null && spec.ChangeVersion != config.ChangeVersion)
         {
            throw new Vmomi.Fault.ConcurrentAccess(string.Format(
               "The configuration of '{0}' was changed by someone else; reopen it and try again.", vm.GetName()));
         }
         if (config.Hardware == null) config.Hardware = new Vmomi.Vm.VirtualHardware();
         if (config.Hardware.Device == null) config.Hardware.Device = new VirtualDeviceArray();
         List<VirtualDevice> devices = config.Hardware.Device.Select(d => (VirtualDevice)d.ValueClone()).ToList();
         if (spec.DeviceChange != null && spec.DeviceChange.Count > 0)
         {
            ApplyDeviceChanges(vm, devices, spec.DeviceChange, creating, change);
         }
         NormalizeDevices(devices);
         CheckDevices(devices);
         config.Hardware.Device = Fill(new VirtualDeviceArray(), devices);
         ApplyVmSettings(vm, config, spec, creating, change);
         CheckDatastoreSpace(change);
         config.ChangeVersion = NewChangeVersion();
         return change;
      }

      private bool VmIsOff(VirtualMachine vm)
      {
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         return runtime == null || runtime.PowerState != VirtualMachine.PowerState.poweredOn;
      }

      /// <summary>Whether a running machine may be given or lose a device of this kind.</summary>
      private bool HotPluggable(VirtualDevice d)
      {
         if (d is VirtualUSB) return true;
         bool hotAdd = VmConfigCapable("hotAdd");
         return hotAdd && (d is VirtualDisk || d is VirtualSCSIPassthrough || d is VirtualEthernetCard || d is VirtualSCSIController);
      }

      /// <summary>Whether a running machine's device of this kind may be connected, disconnected or backed anew.</summary>
      private static bool Removable(VirtualDevice d)
      {
         return d is VirtualCdrom || d is VirtualFloppy || d is VirtualSerialPort || d is VirtualParallelPort
                || d is VirtualEthernetCard || d is VirtualUSB || d is VirtualSoundCard;
      }

      private void ApplyDeviceChanges(VirtualMachine vm, List<VirtualDevice> devices, VirtualDeviceSpecArray changes,
                                      bool creating, VmConfigChange change)
      {
         bool off = creating || VmIsOff(vm);
         List<VirtualDeviceSpec> specs = changes.Where(c => c != null && c.Operation_ != null).ToList();
         foreach (VirtualDeviceSpec s in specs)
         {
            if (s.Device == null)
            {
               throw new Vmomi.Fault.InvalidVmConfig("A device change names no device.", "deviceChange");
            }
         }

         // Removals.
         HashSet<int> removed = new HashSet<int>();
         foreach (VirtualDeviceSpec s in specs.Where(c => c.Operation_ == VirtualDeviceSpec.Operation.remove))
         {
            VirtualDevice old = devices.FirstOrDefault(d => d.Key == s.Device.Key);
            if (old == null)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The device to remove ({0}) is not there.", s.Device.Key), "deviceChange");
            }
            if (OnMotherboard(old))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The {0} can't be removed.", DeviceLabelOf(old)), "deviceChange");
            }
            if (!off && !HotPluggable(old))
            {
               throw new Vmomi.Fault.InvalidPowerState(string.Format(
                  "The {0} can be removed only when the virtual machine is powered off.", DeviceLabelOf(old)));
            }
            devices.Remove(old);
            removed.Add(old.Key);
            if (old is VirtualEthernetCard) change.NicsChanged = true;
            VirtualDisk disk = old as VirtualDisk;
            if (disk != null)
            {
               change.DisksChanged = true;
               if (s.FileOperation_ == VirtualDeviceSpec.FileOperation.destroy)
               {
                  Datastore ds = DiskDatastore(vm, disk);
                  if (ds != null) AddSpace(change, ds, -DiskBytes(disk));
               }
            }
         }
         // Additions: keys first, so that devices may name a new controller.
         Dictionary<int, int> keyMap = new Dictionary<int, int>();
         List<KeyValuePair<VirtualDeviceSpec, VirtualDevice>> added = new List<KeyValuePair<VirtualDeviceSpec, VirtualDevice>>();
         foreach (VirtualDeviceSpec s in specs.Where(c => c.Operation_ == VirtualDeviceSpec.Operation.add)
                                              .OrderBy(c => c.Device is VirtualController ? 0 : 1))
         {
            VirtualDevice d = (VirtualDevice)s.Device.ValueClone();
            if (OnMotherboard(d))
            {
               VirtualDevice same = SameMotherboardDevice(devices, d);
               if (same != null)
               {
                  keyMap[s.Device.Key] = same.Key;
                  continue;
               }
            }
            if (!off && !HotPluggable(d))
            {
               throw new Vmomi.Fault.InvalidPowerState(string.Format(
                  "A {0} can be added only when the virtual machine is powered off.", DeviceKind(d).ToLowerInvariant()));
            }
            if (d.Key <= 0 || devices.Any(x => x.Key == d.Key) || keyMap.ContainsValue(d.Key))
            {
               int key = FreeDeviceKey(devices.Concat(added.Select(a => a.Value)), KeyBase(d));
               keyMap[s.Device.Key] = key;
               d.Key = key;
            }
            else
            {
               keyMap[s.Device.Key] = d.Key;
            }
            added.Add(new KeyValuePair<VirtualDeviceSpec, VirtualDevice>(s, d));
            devices.Add(d);
         }
         foreach (KeyValuePair<VirtualDeviceSpec, VirtualDevice> a in added)
         {
            VirtualDevice d = a.Value;
            int mapped;
            if (d.ControllerKey != 0 && keyMap.TryGetValue(d.ControllerKey, out mapped))
            {
               d.ControllerKey = mapped;
            }
            if (d.ControllerKey != 0 && !(devices.FirstOrDefault(x => x.Key == d.ControllerKey) is VirtualController))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The controller ({0}) of the new {1} doesn't exist.", d.ControllerKey, DeviceKind(d).ToLowerInvariant()), "deviceChange");
            }
            if (d.ControllerKey == 0 && (d is VirtualDisk || d is VirtualCdrom || d is VirtualSCSIPassthrough))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The new {0} names no controller.", DeviceKind(d).ToLowerInvariant()), "deviceChange");
            }
            if (d.Connectable != null)
            {
               d.Connectable.Connected = !off && d.Connectable.StartConnected;
               d.Connectable.Status = "ok";
            }
            d.DeviceInfo = null;
            PrepareNewDevice(vm, devices, a.Key, d, change);
         }

         // Edits.
         foreach (VirtualDeviceSpec s in specs.Where(c => c.Operation_ == VirtualDeviceSpec.Operation.edit))
         {
            int index = devices.FindIndex(d => d.Key == s.Device.Key);
            if (index < 0)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The device to change ({0}) is not there.", s.Device.Key), "deviceChange");
            }
            VirtualDevice old = devices[index];
            VirtualDevice d = (VirtualDevice)s.Device.ValueClone();
            if (d.GetType() != old.GetType())
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The {0} can't become another kind of device; remove it and add a new one.", DeviceLabelOf(old)), "deviceChange");
            }
            int mapped;
            if (d.ControllerKey != 0 && keyMap.TryGetValue(d.ControllerKey, out mapped)) d.ControllerKey = mapped;
            if (d.ControllerKey == 0 && !OnMotherboard(d)) d.ControllerKey = old.ControllerKey;
            if (d.UnitNumber == null) d.UnitNumber = old.UnitNumber;
            if (d.DeviceInfo == null) d.DeviceInfo = old.DeviceInfo;
            if (!off && !Removable(old) && !SameDevice(old, d, true))
            {
               throw new Vmomi.Fault.InvalidPowerState(string.Format(
                  "The {0} can be changed only when the virtual machine is powered off.", DeviceLabelOf(old)));
            }
            if (!off && (d.ControllerKey != old.ControllerKey || d.UnitNumber != old.UnitNumber))
            {
               throw new Vmomi.Fault.InvalidPowerState(string.Format(
                  "The {0} can be moved to another controller or unit only when the virtual machine is powered off.", DeviceLabelOf(old)));
            }
            if (d.Connectable != null)
            {
               if (d.Connectable.Connected && off)
               {
                  throw new Vmomi.Fault.InvalidPowerState("A device can be connected only on a powered-on virtual machine.");
               }
               d.Connectable.Status = "ok";
            }
            EditDevice(vm, devices, old, d, change);
            devices[index] = d;
         }

         // A device left on a removed controller (and not moved to another by an edit).
         foreach (VirtualDevice d in devices)
         {
            if (removed.Contains(d.ControllerKey) && !devices.Any(x => x.Key == d.ControllerKey && x is VirtualController))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The controller of the {0} is removed but the device is not.", DeviceLabelOf(d)), "deviceChange");
            }
         }
      }

      private static string DeviceLabelOf(VirtualDevice d)
      {
         return d.DeviceInfo != null && !string.IsNullOrEmpty(d.DeviceInfo.Label) ? d.DeviceInfo.Label : DeviceKind(d).ToLowerInvariant();
      }

      /// <summary>Whether two devices are the same but for their label and summary (and, for a disk, a larger capacity).</summary>
      private static bool SameDevice(VirtualDevice old, VirtualDevice d, bool diskMayGrow)
      {
         VirtualDevice a = (VirtualDevice)old.ValueClone();
         VirtualDevice b = (VirtualDevice)d.ValueClone();
         a.DeviceInfo = b.DeviceInfo = null;
         if (a.Connectable != null && b.Connectable != null) a.Connectable.Status = b.Connectable.Status;
         if (diskMayGrow && a is VirtualDisk && ((VirtualDisk)b).CapacityInKB >= ((VirtualDisk)a).CapacityInKB)
         {
            ((VirtualDisk)a).CapacityInKB = ((VirtualDisk)b).CapacityInKB;
         }
         return a.IsEquivalent(b);
      }

      private static long DiskBytes(VirtualDisk disk)
      {
         if (disk.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo)
         {
            return 0;
         }
         VirtualDisk.FlatVer2BackingInfo flat = disk.Backing as VirtualDisk.FlatVer2BackingInfo;
         if (flat != null && flat.ThinProvisioned == true)
         {
            return 0;
         }
         return disk.CapacityInKB * 1024;
      }

      private static void AddSpace(VmConfigChange change, Datastore ds, long bytes)
      {
         long used;
         change.SpaceUsed.TryGetValue(ds, out used);
         change.SpaceUsed[ds] = used + bytes;
      }

      private static readonly Regex sDatastoreName = new Regex(@"^\s*\[([^\]]*)\]");

      /// <summary>The datastore a "[name] path" names, among those the machine's host reaches.</summary>
      private Datastore DatastoreOfPath(VirtualMachine vm, string path)
      {
         Match m = sDatastoreName.Match(path ?? "");
         if (!m.Success)
         {
            return null;
         }
         string name = m.Groups[1].Value;
         HostSystem host = vm.GetRuntime() == null ? null : vm.GetRuntime().Host;
         IEnumerable<Datastore> reach = host != null ? (IEnumerable<Datastore>)host.GetDatastore() : vm.GetDatastore();
         Datastore ds = reach.FirstOrDefault(d => d.GetName() == name);
         if (ds == null)
         {
            throw new Vmomi.Fault.InvalidVmConfig(string.Format(
               "The datastore '{0}' can't be reached from the virtual machine's host.", name), "deviceChange");
         }
         return ds;
      }

      private Datastore DiskDatastore(VirtualMachine vm, VirtualDisk disk)
      {
         VirtualDevice.FileBackingInfo file = disk.Backing as VirtualDevice.FileBackingInfo;
         if (file == null)
         {
            return null;
         }
         if (file.Datastore != null)
         {
            return file.Datastore;
         }
         Match m = sDatastoreName.Match(file.FileName ?? "");
         if (!m.Success)
         {
            return null;
         }
         lock (mObjects)
         {
            return mObjects.Values.OfType<Datastore>().FirstOrDefault(d => d.GetName() == m.Groups[1].Value);
         }
      }

      /// <summary>The networks the host of the machine reaches.</summary>
      private static IEnumerable<Network> VmHostNetworks(VirtualMachine vm)
      {
         HostSystem host = vm.GetRuntime() == null ? null : vm.GetRuntime().Host;
         return host != null ? (IEnumerable<Network>)host.GetNetwork() : vm.GetNetwork();
      }

      /// <summary>Checks and completes a device being added: its disk file, MAC address, network, host device.</summary>
      private void PrepareNewDevice(VirtualMachine vm, List<VirtualDevice> devices, VirtualDeviceSpec s, VirtualDevice d, VmConfigChange change)
      {
         VirtualDisk disk = d as VirtualDisk;
         if (disk != null)
         {
            change.DisksChanged = true;
            if (devices.FirstOrDefault(x => x.Key == disk.ControllerKey) is VirtualIDEController
                && HardwareVersionNumber(vm.GetConfig() == null ? null : vm.GetConfig().Version) < 7)
            {
               throw new Vmomi.Fault.InvalidVmConfig("A virtual machine of this hardware version can't have IDE disks.", "deviceChange");
            }
            PrepareDiskBacking(vm, devices, disk, s.FileOperation_ == VirtualDeviceSpec.FileOperation.create
                                                || s.FileOperation_ == VirtualDeviceSpec.FileOperation.replace, change);
            return;
         }
         PrepareBacking(vm, devices, d);
         VirtualEthernetCard nic = d as VirtualEthernetCard;
         if (nic != null)
         {
            change.NicsChanged = true;
            PrepareMacAddress(vm, devices, nic);
         }
      }

      private void PrepareDiskBacking(VirtualMachine vm, List<VirtualDevice> devices, VirtualDisk disk, bool create, VmConfigChange change)
      {
         long minKB = VmConfigLimit("diskMinMB", 1) * 1024L;
         long maxKB = VmConfigLimit("diskMaxMB", 2097152) * 1024L;
         VirtualDisk.RawDiskMappingVer1BackingInfo rdm = disk.Backing as VirtualDisk.RawDiskMappingVer1BackingInfo;
         VirtualDevice.FileBackingInfo file = disk.Backing as VirtualDevice.FileBackingInfo;
         if (file == null)
         {
            throw new Vmomi.Fault.InvalidVmConfig("The new hard disk has no file.", "deviceChange");
         }
         if (rdm != null)
         {
            XElement lun = HostDeviceData(VmHosts(vm)).SelectMany(e => e.Elements("lun"))
                                                      .FirstOrDefault(e => (string)e.Attribute("uuid") == rdm.LunUuid
                                                                           || (string)e.Attribute("name") == rdm.DeviceName
                                                                           || "/vmfs/devices/disks/" + (string)e.Attribute("name") == rdm.DeviceName);
            if (lun == null)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The host has no LUN '{0}'.", rdm.DeviceName ?? rdm.LunUuid), "deviceChange");
            }
            rdm.LunUuid = (string)lun.Attribute("uuid");
            if (string.IsNullOrEmpty(rdm.DeviceName)) rdm.DeviceName = "/vmfs/devices/disks/" + (string)lun.Attribute("name");
            if (string.IsNullOrEmpty(rdm.CompatibilityMode)) rdm.CompatibilityMode = "virtualMode";
            if (LunMappedBy(rdm.LunUuid, vm, devices))
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The LUN '{0}' is already mapped by a virtual machine.", (string)lun.Attribute("name")));
            }
            disk.CapacityInKB = ((long?)lun.Attribute("capacityMB") ?? 0) * 1024;
         }
         else if (create && (disk.CapacityInKB < minKB || disk.CapacityInKB > maxKB))
         {
            throw new Vmomi.Fault.InvalidVmConfig(string.Format(
               "The disk size must be between {0} MB and {1} MB.", minKB / 1024, maxKB / 1024), "capacityInKB");
         }
         if (create)
         {
            NameNewDiskFile(vm, disk, devices);
         }
         else if (string.IsNullOrEmpty(file.FileName) || !file.FileName.EndsWith(".vmdk", StringComparison.OrdinalIgnoreCase))
         {
            throw new Vmomi.Fault.InvalidVmConfig("The existing disk to add names no disk file.", "deviceChange");
         }
         Datastore ds = DatastoreOfPath(vm, file.FileName) ?? vm.GetDatastore().FirstOrDefault();
         file.Datastore = ds;
         if (create)
         {
            if (devices.OfType<VirtualDisk>().Any(x => x != disk && x.Backing is VirtualDevice.FileBackingInfo
                                                        && string.Equals(((VirtualDevice.FileBackingInfo)x.Backing).FileName, file.FileName, StringComparison.OrdinalIgnoreCase)))
            {
               throw new Vmomi.Fault.AlreadyExists(string.Format("The file '{0}' already exists.", file.FileName));
            }
            if (ds != null)
            {
               if (DiskBytes(disk) > DatastoreMaxFileSize(ds))
               {
                  throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                     "The disk is larger than the largest file the datastore '{0}' takes ({1:N0} MB).",
                     ds.GetName(), DatastoreMaxFileSize(ds) / BytesPerMB), "capacityInKB");
               }
               AddSpace(change, ds, DiskBytes(disk));
            }
         }
         VirtualDisk.FlatVer2BackingInfo flat = disk.Backing as VirtualDisk.FlatVer2BackingInfo;
         if (flat != null)
         {
            if (string.IsNullOrEmpty(flat.DiskMode)) flat.DiskMode = "persistent";
            if (flat.Uuid == null) flat.Uuid = Guid.NewGuid().ToString();
         }
         if (rdm != null && string.IsNullOrEmpty(rdm.DiskMode)) rdm.DiskMode = "persistent";
      }

      private List<HostSystem> VmHosts(VirtualMachine vm)
      {
         HostSystem host = vm.GetRuntime() == null ? null : vm.GetRuntime().Host;
         return host == null ? new List<HostSystem>() : new List<HostSystem> { host };
      }

      /// <summary>
      /// A LUN counts as taken if any other machine maps it, or if this machine maps it more than
      /// once, whatever the sharing setting of the controller. vSphere lets several machines map
      /// one LUN through SCSI controllers with bus sharing, as clustered guests do.
      /// </summary>
      private bool LunMappedBy(string lunUuid, VirtualMachine self, List<VirtualDevice> selfDevices)
      {
         Func<IEnumerable<VirtualDevice>, int> count = list => list.OfType<VirtualDisk>().Count(
            x => x.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo && ((VirtualDisk.RawDiskMappingVer1BackingInfo)x.Backing).LunUuid == lunUuid);
         if (count(selfDevices) > 1)
         {
            return true;
         }
         List<VirtualMachine> vms;
         lock (mObjects) vms = mObjects.Values.OfType<VirtualMachine>().Where(v => v != self).ToList();
         return vms.Any(v => v.GetConfig() != null && v.GetConfig().Hardware != null && count(v.GetConfig().Hardware.Device) > 0);
      }

      /// <summary>Checks a device's backing against the host: a network it reaches, an image on a datastore, a host device.</summary>
      private void PrepareBacking(VirtualMachine vm, List<VirtualDevice> devices, VirtualDevice d)
      {
         VirtualEthernetCard.NetworkBackingInfo net = d.Backing as VirtualEthernetCard.NetworkBackingInfo;
         if (net != null)
         {
            // The name is what a spec sets; an edited backing still holds the network it had.
            string name = net.DeviceName ?? (net.Network != null ? net.Network.GetName() : null);
            Network network = VmHostNetworks(vm).FirstOrDefault(n => n.GetName() == name);
            if (network == null)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The host has no network '{0}'.", name), "deviceChange");
            }
            net.Network = network;
            net.DeviceName = network.GetName();
            return;
         }
         if (d.Backing is VirtualCdrom.IsoBackingInfo || d.Backing is VirtualFloppy.ImageBackingInfo)
         {
            VirtualDevice.FileBackingInfo file = (VirtualDevice.FileBackingInfo)d.Backing;
            if (string.IsNullOrEmpty(file.FileName))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The {0} names no image file.", DeviceLabelOf(d)), "deviceChange");
            }
            file.Datastore = DatastoreOfPath(vm, file.FileName);
            return;
         }
         VirtualUSB usb = d as VirtualUSB;
         if (usb != null)
         {
            string name = d.Backing is VirtualDevice.DeviceBackingInfo ? ((VirtualDevice.DeviceBackingInfo)d.Backing).DeviceName : null;
            if (!HostDeviceData(VmHosts(vm)).SelectMany(e => e.Elements("usb")).Any(e => (string)e.Attribute("name") == name))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The host has no USB device '{0}'.", name), "deviceChange");
            }
            VirtualMachine owner = VmUsingHostDevice(x => x is VirtualUSB, name);
            if ((owner != null && owner != vm) || devices.OfType<VirtualUSB>().Count(x => x.Backing is VirtualDevice.DeviceBackingInfo
                                                                                         && ((VirtualDevice.DeviceBackingInfo)x.Backing).DeviceName == name) > 1)
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The USB device '{0}' is in use by another virtual machine.", name));
            }
         }
      }

      private static readonly Regex sMacAddress = new Regex(@"^[0-9a-fA-F]{2}(:[0-9a-fA-F]{2}){5}$");

      private static ulong MacValue(string mac)
      {
         return ulong.Parse(mac.Replace(":", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// A manual address must be one of the static range (00:50:56:00:00:00 to 00:50:56:3F:FF:FF)
      /// and not another card's of the machine; a generated one is made in the server's range
      /// (00:50:56:80:00:00 to 00:50:56:BF:FF:FF), unique among all machines.
      /// </summary>
      private void PrepareMacAddress(VirtualMachine vm, List<VirtualDevice> devices, VirtualEthernetCard nic)
      {
         string type = string.IsNullOrEmpty(nic.AddressType) ? "generated" : nic.AddressType;
         nic.AddressType = type;
         if (type == "manual")
         {
            if (nic.MacAddress == null || !sMacAddress.IsMatch(nic.MacAddress))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("'{0}' is not a MAC address.", nic.MacAddress), "macAddress");
            }
            ulong value = MacValue(nic.MacAddress);
            if ((value >> 24) != 0x005056 || (value & 0xC00000) != 0)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The MAC address {0} is outside the range of static addresses (00:50:56:00:00:00 - 00:50:56:3F:FF:FF).", nic.MacAddress), "macAddress");
            }
            nic.MacAddress = nic.MacAddress.ToLowerInvariant();
            if (devices.OfType<VirtualEthernetCard>().Any(x => x != nic && string.Equals(x.MacAddress, nic.MacAddress, StringComparison.OrdinalIgnoreCase)))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("Another network adapter of the virtual machine has the address {0}.", nic.MacAddress), "macAddress");
            }
            return;
         }
         if (type == "generated" && (nic.MacAddress == null || !sMacAddress.IsMatch(nic.MacAddress) || (MacValue(nic.MacAddress) >> 24) != 0x005056))
         {
            HashSet<string> taken = new HashSet<string>(AllMacAddresses().Concat(devices.OfType<VirtualEthernetCard>().Select(x => x.MacAddress))
                                                        .Where(m => m != null), StringComparer.OrdinalIgnoreCase);
            string mac;
            do
            {
               int n = System.Threading.Interlocked.Increment(ref mNextGeneratedAddress);
               mac = string.Format("00:50:56:{0:x2}:{1:x2}:{2:x2}", 0x80 | ((n >> 16) & 0x3f), (n >> 8) & 0xff, n & 0xff);
            }
            while (taken.Contains(mac));
            nic.MacAddress = mac;
         }
      }

      private List<string> AllMacAddresses()
      {
         List<VirtualMachine> vms;
         lock (mObjects) vms = mObjects.Values.OfType<VirtualMachine>().ToList();
         return vms.Where(v => v.GetConfig() != null && v.GetConfig().Hardware != null)
                   .SelectMany(v => v.GetConfig().Hardware.Device.OfType<VirtualEthernetCard>())
                   .Select(n => n.MacAddress).ToList();
      }

      /// <summary>Checks and completes a device edit: a disk may only grow, a card keeps a valid address.</summary>
      private void EditDevice(VirtualMachine vm, List<VirtualDevice> devices, VirtualDevice old, VirtualDevice d, VmConfigChange change)
      {
         VirtualDisk oldDisk = old as VirtualDisk;
         if (oldDisk != null)
         {
            VirtualDisk disk = (VirtualDisk)d;
            change.DisksChanged = true;
            if (disk.CapacityInKB < oldDisk.CapacityInKB)
            {
               throw new Vmomi.Fault.InvalidVmConfig("A disk can't be made smaller.", "capacityInKB");
            }
            long maxKB = VmConfigLimit("diskMaxMB", 2097152) * 1024L;
            if (disk.CapacityInKB > maxKB)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("The disk size must be at most {0} MB.", maxKB / 1024), "capacityInKB");
            }
            if (disk.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo && disk.CapacityInKB != oldDisk.CapacityInKB)
            {
               throw new Vmomi.Fault.InvalidVmConfig("The size of a mapped raw disk is the size of its LUN.", "capacityInKB");
            }
            Datastore ds = DiskDatastore(vm, disk);
            if (ds != null)
            {
               if (DiskBytes(disk) > DatastoreMaxFileSize(ds))
               {
                  throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                     "The disk is larger than the largest file the datastore '{0}' takes ({1:N0} MB).",
                     ds.GetName(), DatastoreMaxFileSize(ds) / BytesPerMB), "capacityInKB");
               }
               AddSpace(change, ds, DiskBytes(disk) - DiskBytes(oldDisk));
            }
            return;
         }
         bool backingChanged = old.Backing == null ? d.Backing != null : !old.Backing.IsEquivalent(d.Backing);
         if (backingChanged)
         {
            PrepareBacking(vm, devices, d);
         }
         VirtualEthernetCard nic = d as VirtualEthernetCard;
         if (nic != null)
         {
            change.NicsChanged = true;
            VirtualEthernetCard oldNic = (VirtualEthernetCard)old;
            if (nic.AddressType != oldNic.AddressType || nic.MacAddress != oldNic.MacAddress)
            {
               if (nic.AddressType == "generated" && nic.AddressType != oldNic.AddressType) nic.MacAddress = null;
               PrepareMacAddress(vm, devices, nic);
            }
         }
      }

      /// <summary>Checks the final device list: controllers, unit numbers and the limits of the vmConfig section.</summary>
      private void CheckDevices(List<VirtualDevice> devices)
      {
         foreach (VirtualDevice d in devices)
         {
            if (d is VirtualPCIController || d is VirtualIDEController || d is VirtualPS2Controller || d is VirtualSIOController)
            {
               continue;
            }
            VirtualController c = devices.FirstOrDefault(x => x.Key == d.ControllerKey) as VirtualController;
            if (c == null || !ControllerTakes(c, d))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The {0} is on no controller that takes it.", DeviceLabelOf(d)), "deviceChange");
            }
            if (d.UnitNumber == null || !UnitRange(c, d).Contains(d.UnitNumber.Value))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The {0} has no free unit number on {1}.", DeviceLabelOf(d), DeviceLabelOf(c)), "unitNumber");
            }
            if (devices.Any(x => x != d && x.ControllerKey == c.Key && x.UnitNumber == d.UnitNumber && SameUnitSpace(c, x, d)))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "Two devices are on unit {0} of {1}.", d.UnitNumber, DeviceLabelOf(c)), "unitNumber");
            }
         }
         foreach (IGrouping<Type, VirtualController> buses in devices.OfType<VirtualController>()
                                                                     .GroupBy(c => c is VirtualSCSIController ? typeof(VirtualSCSIController) : c.GetType()))
         {
            if (buses.GroupBy(c => c.BusNumber).Any(g => g.Count() > 1))
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "Two controllers of the same kind are on the same bus ({0}).", DeviceKind(buses.First())), "busNumber");
            }
         }
         CheckCount(devices.OfType<VirtualSCSIController>().Count(), VmConfigLimit("maxScsiControllers", 4), "SCSI controllers");
         CheckCount(devices.OfType<VirtualEthernetCard>().Count(), VmConfigLimit("maxNics", 4), "network adapters");
         CheckCount(devices.OfType<VirtualFloppy>().Count(), VmConfigLimit("maxFloppies", 2), "floppy drives");
         CheckCount(devices.OfType<VirtualSerialPort>().Count(), VmConfigLimit("maxSerialPorts", 4), "serial ports");
         CheckCount(devices.OfType<VirtualParallelPort>().Count(), VmConfigLimit("maxParallelPorts", 3), "parallel ports");
         CheckCount(devices.OfType<VirtualSoundCard>().Count(), VmConfigLimit("maxSoundCards", 1), "sound cards");
         CheckCount(devices.OfType<VirtualUSBController>().Count(), ((bool?)mVmConfigData.Attribute("usb") ?? false) ? 1 : 0, "USB controllers");
         int pci = devices.Count(d => d is VirtualSCSIController || d is VirtualEthernetCard || d is VirtualSoundCard
                                      || d is VirtualUSBController || d is VirtualVMIROM);
         CheckCount(pci, VmConfigLimit("maxPciDevices", 6), "PCI devices (SCSI controllers, network adapters, sound cards)");
      }

      private static void CheckCount(int count, int max, string what)
      {
         if (count > max)
         {
            throw new Vmomi.Fault.InvalidVmConfig(string.Format("A virtual machine can have at most {0} {1}.", max, what), "deviceChange");
         }
      }

      /// <summary>Copies the values the change sets (those not null) onto the target.</summary>
      private static void MergeSet(object target, object change)
      {
         if (target == null || change == null)
         {
            return;
         }
         foreach (PropertyInfo pi in change.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
         {
            if (!pi.CanRead || !pi.CanWrite || pi.GetIndexParameters().Length > 0)
            {
               continue;
            }
            object value = pi.GetValue(change, null);
            if (value != null)
            {
               pi.SetValue(target, value, null);
            }
         }
      }

      private static void CheckEnum(Type type, string value, string property)
      {
         if (value != null && !Enum.GetNames(type).Any(n => n == value || (n.EndsWith("_") && n.TrimEnd('_') == value)))
         {
            throw new Vmomi.Fault.InvalidVmConfig(string.Format("'{0}' is not a valid value.", value), property);
         }
      }

      /// <summary>Applies the settings of a spec to the configuration copy.</summary>
      private void ApplyVmSettings(VirtualMachine vm, Vmomi.Vm.ConfigInfo config, Vmomi.Vm.ConfigSpec spec, bool creating, VmConfigChange change)
      {
         bool off = creating || VmIsOff(vm);
         if (spec.NumCPUs != null && !VmCpuCounts().Contains(spec.NumCPUs.Value))
         {
            throw new Vmomi.Fault.InvalidVmConfig(string.Format(
               "A virtual machine can have {0} virtual CPUs.", string.Join(", ", VmCpuCounts())), "numCPUs");
         }
         // The bound here is the host's core count. vSphere bounds a machine's virtual CPUs by the
         // host's logical CPUs, which hyperthreading makes larger than the core count.
         if (spec.NumCPUs != null && VmHosts(vm).Any(h => h.GetSummary() != null && h.GetSummary().Hardware != null
                                                           && spec.NumCPUs.Value > Math.Max((int)h.GetSummary().Hardware.NumCpuCores, 1)))
         {
            throw new Vmomi.Fault.InvalidVmConfig("The host has fewer CPUs than the virtual machine asks for.", "numCPUs");
         }
         if (spec.MemoryMB != null)
         {
            long mb = spec.MemoryMB.Value;
            long min = VmConfigLimit("memoryMin", 4), max = VmConfigLimit("memoryMax", 65532);
            if (mb < min || mb > max || mb % 4 != 0)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The memory size must be a multiple of 4 MB between {0} MB and {1} MB.", min, max), "memoryMB");
            }
         }
         if (spec.GuestId != null)
         {
            XElement g = GuestOsData(spec.GuestId);
            if (g == null)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("'{0}' is not a guest operating system the hosts know.", spec.GuestId), "guestId");
            }
            config.GuestId = spec.GuestId;
            config.GuestFullName = (string)g.Attribute("fullName");
         }
         if (spec.AlternateGuestName != null) config.AlternateGuestName = spec.AlternateGuestName;
         if (spec.Files != null && config.Files != null)
         {
            string path = config.Files.VmPathName;
            Vmomi.Vm.FileInfo files = ChangedCopy(config.Files);
            MergeSet(files, spec.Files);
            files.VmPathName = path;
            config.Files = files;
         }
         if (spec.Flags != null)
         {
            Vmomi.Vm.FlagInfo flags = ChangedCopy(config.Flags ?? new Vmomi.Vm.FlagInfo());
            MergeSet(flags, spec.Flags);
            CheckEnum(typeof(Vmomi.Vm.FlagInfo.MonitorType), flags.MonitorType_, "flags.monitorType");
            CheckEnum(typeof(Vmomi.Vm.FlagInfo.HtSharing), flags.HtSharing_, "flags.htSharing");
            CheckEnum(typeof(Vmomi.Vm.FlagInfo.VirtualMmuUsage), flags.VirtualMmuUsage_, "flags.virtualMmuUsage");
            CheckEnum(typeof(Vmomi.Vm.FlagInfo.PowerOffBehavior), flags.SnapshotPowerOffBehavior, "flags.snapshotPowerOffBehavior");
            if (!off && !flags.IsEquivalent(config.Flags))
            {
               throw new Vmomi.Fault.InvalidPowerState("The advanced settings can be changed only when the virtual machine is powered off.");
            }
            config.Flags = flags;
         }
         if (spec.Tools != null)
         {
            Vmomi.Vm.ToolsConfigInfo tools = ChangedCopy(config.Tools ?? new Vmomi.Vm.ToolsConfigInfo());
            int? version = tools.ToolsVersion;
            MergeSet(tools, spec.Tools);
            tools.ToolsVersion = version;
            CheckEnum(typeof(Vmomi.Vm.ToolsConfigInfo.UpgradePolicy), tools.ToolsUpgradePolicy, "tools.toolsUpgradePolicy");
            config.Tools = tools;
         }
         if (spec.PowerOpInfo != null)
         {
            Vmomi.Vm.DefaultPowerOpInfo power = ChangedCopy(config.DefaultPowerOps ?? new Vmomi.Vm.DefaultPowerOpInfo());
            MergeSet(power, spec.PowerOpInfo);
            foreach (string op in new[] { power.PowerOffType, power.SuspendType, power.ResetType })
            {
               CheckEnum(typeof(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType), op, "powerOpInfo");
            }
            CheckEnum(typeof(Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType), power.StandbyAction, "powerOpInfo.standbyAction");
            config.DefaultPowerOps = power;
         }
         if (spec.BootOptions != null)
         {
            Vmomi.Vm.BootOptions boot = ChangedCopy(config.BootOptions ?? new Vmomi.Vm.BootOptions());
            MergeSet(boot, spec.BootOptions);
            if (boot.BootDelay < 0 || boot.BootDelay > 10000)
            {
               throw new Vmomi.Fault.InvalidVmConfig("The boot delay must be between 0 and 10000 milliseconds.", "bootOptions.bootDelay");
            }
            config.BootOptions = boot;
         }
         if (spec.CpuAllocation != null || spec.MemoryAllocation != null)
         {
            ResourceConfigSpec rc = new ResourceConfigSpec();
            rc.CpuAllocation = spec.CpuAllocation;
            rc.MemoryAllocation = spec.MemoryAllocation;
            ResourceConfigSpec old = vm.GetResourceConfig() ?? new ResourceConfigSpec
            {
               CpuAllocation = config.CpuAllocation, MemoryAllocation = config.MemoryAllocation, ChangeVersion = "0"
            };
            ResourceConfigSpec merged = Merge(old, rc);
            merged.Entity = vm;
            change.Resources = merged;
            config.CpuAllocation = (ResourceAllocationInfo)merged.CpuAllocation.ValueClone();
            config.MemoryAllocation = (ResourceAllocationInfo)merged.MemoryAllocation.ValueClone();
         }
         long memoryMB = spec.MemoryMB != null ? spec.MemoryMB.Value : config.Hardware.MemoryMB;
         if (config.MemoryAllocation != null && config.MemoryAllocation.Reservation > memoryMB)
         {
            throw new Vmomi.Fault.InvalidVmConfig("The memory reservation can't be more than the memory size.", "memoryAllocation.reservation");
         }
         if (spec.CpuAffinity != null)
         {
            int cpus = VmHosts(vm).Select(h => h.GetSummary() == null || h.GetSummary().Hardware == null ? 1 : Math.Max((int)h.GetSummary().Hardware.NumCpuCores, 1))
                                  .DefaultIfEmpty(1).Min();
            config.CpuAffinity = AffinityOf(spec.CpuAffinity, cpus, "cpuAffinity");
         }
         if (spec.MemoryAffinity != null)
         {
            XElement hd = HostDeviceData(VmHosts(vm)).FirstOrDefault();
            int nodes = hd == null ? 1 : Math.Max((int?)hd.Attribute("numaNodes") ?? 1, 1);
            config.MemoryAffinity = AffinityOf(spec.MemoryAffinity, nodes, "memoryAffinity");
         }
         if (spec.CpuFeatureMask != null && spec.CpuFeatureMask.Count > 0)
         {
            config.CpuFeatureMask = ApplyCpuIdChanges(config.CpuFeatureMask ?? new Vmomi.Host.CpuIdInfoArray(), spec.CpuFeatureMask);
         }
         if (spec.ExtraConfig != null && spec.ExtraConfig.Count > 0)
         {
            List<OptionValue> values = (config.ExtraConfig ?? new OptionValueArray()).Select(v => (OptionValue)v.Clone()).ToList();
            foreach (OptionValue v in spec.ExtraConfig)
            {
               if (string.IsNullOrEmpty(v.Key))
               {
                  throw new Vmomi.Fault.InvalidVmConfig("An advanced setting has no name.", "extraConfig");
               }
               values.RemoveAll(x => x.Key == v.Key);
               if (v.Value != null && !(v.Value is string && (string)v.Value == ""))
               {
                  values.Add(new OptionValue { Key = v.Key, Value = v.Value });
               }
            }
            config.ExtraConfig = Fill(new OptionValueArray(), values);
         }
         if (spec.SwapPlacement != null)
         {
            CheckEnum(typeof(Vmomi.Vm.ConfigInfo.SwapPlacementType), spec.SwapPlacement, "swapPlacement");
            if (!VmConfigCapable("swapPlacement") && spec.SwapPlacement != config.SwapPlacement)
            {
               throw new Vmomi.Fault.NotSupported("The hosts don't let a virtual machine choose where its swap file goes.");
            }
            config.SwapPlacement = spec.SwapPlacement;
         }
         if (spec.NpivWorldWideNameOp != null)
         {
            ApplyNpiv(vm, config, spec, off);
         }
      }

      private static Vmomi.Vm.AffinityInfo AffinityOf(Vmomi.Vm.AffinityInfo spec, int count, string property)
      {
         if (spec.AffinitySet == null || spec.AffinitySet.Count == 0)
         {
            return null;
         }
         if (spec.AffinitySet.Any(n => n < 0 || n >= count))
         {
            throw new Vmomi.Fault.InvalidVmConfig(string.Format("The affinity may name only 0 to {0}.", count - 1), property);
         }
         return new Vmomi.Vm.AffinityInfo { AffinitySet = new IntArray(spec.AffinitySet.Distinct().OrderBy(n => n)) };
      }

      /// <summary>Adds, edits and removes levels of the CPUID mask (a level is known by its number and vendor).</summary>
      private static Vmomi.Host.CpuIdInfoArray ApplyCpuIdChanges(Vmomi.Host.CpuIdInfoArray mask, Vmomi.Vm.ConfigSpec.CpuIdInfoSpecArray changes)
      {
         List<Vmomi.Host.CpuIdInfo> levels = mask.Select(l => (Vmomi.Host.CpuIdInfo)l.Clone()).ToList();
         foreach (Vmomi.Vm.ConfigSpec.CpuIdInfoSpec c in changes)
         {
            Vmomi.Host.CpuIdInfo info = c.Info;
            Func<Vmomi.Host.CpuIdInfo, bool> same = l => info != null
               ? l.Level == info.Level && string.Equals(l.Vendor ?? "", info.Vendor ?? "", StringComparison.OrdinalIgnoreCase)
               : c.RemoveKey is int && l.Level == (int)c.RemoveKey;
            switch (c.Operation_)
            {
               case ArrayUpdateSpec.Operation.add:
               case ArrayUpdateSpec.Operation.edit:
                  if (info == null)
                  {
                     throw new Vmomi.Fault.InvalidVmConfig("A CPUID mask change names no level.", "cpuFeatureMask");
                  }
                  foreach (string register in new[] { info.Eax, info.Ebx, info.Ecx, info.Edx })
                  {
                     if (register != null && register.Replace(":", "").Replace(" ", "").Length != 32)
                     {
                        throw new Vmomi.Fault.InvalidVmConfig(string.Format("'{0}' is not a CPUID register mask.", register), "cpuFeatureMask");
                     }
                  }
                  levels.RemoveAll(l => same(l));
                  levels.Add((Vmomi.Host.CpuIdInfo)info.Clone());
                  break;
               case ArrayUpdateSpec.Operation.remove:
                  levels.RemoveAll(l => same(l));
                  break;
            }
         }
         return Fill(new Vmomi.Host.CpuIdInfoArray(), levels);
      }

      private long NewWorldWideName()
      {
         int n = System.Threading.Interlocked.Increment(ref mNextGeneratedAddress);
         return 0x28230000_0C290000L | (uint)(n & 0xFFFF);
      }

      /// <summary>Makes, sets, extends or removes a machine's NPIV world wide names.</summary>
      private void ApplyNpiv(VirtualMachine vm, Vmomi.Vm.ConfigInfo config, Vmomi.Vm.ConfigSpec spec, bool off)
      {
         if (!VmConfigCapable("npiv"))
         {
            throw new Vmomi.Fault.NotSupported("The hosts don't give virtual machines world wide names.");
         }
         if (!off)
         {
            throw new Vmomi.Fault.InvalidPowerState("The world wide names can be changed only when the virtual machine is powered off.");
         }
         string op = spec.NpivWorldWideNameOp;
         if (op != "remove" && !VmConfigCapable("npivNonRdm")
             && !config.Hardware.Device.OfType<VirtualDisk>().Any(d => d.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo))
         {
            throw new Vmomi.Fault.InvalidVmConfig("Only a virtual machine with a mapped raw disk can have world wide names.", "npivWorldWideNameOp");
         }
         switch (op)
         {
            case "generate":
               config.NpivNodeWorldWideName = new LongArray(new[] { NewWorldWideName() });
               config.NpivPortWorldWideName = new LongArray(new[] { NewWorldWideName() });
               config.NpivWorldWideNameType = "vc";
               break;
            case "set":
               if (spec.NpivNodeWorldWideName == null || spec.NpivNodeWorldWideName.Count == 0
                   || spec.NpivPortWorldWideName == null || spec.NpivPortWorldWideName.Count == 0)
               {
                  throw new Vmomi.Fault.InvalidVmConfig("Setting world wide names needs a node and a port name.", "npivWorldWideNameOp");
               }
               config.NpivNodeWorldWideName = new LongArray(spec.NpivNodeWorldWideName);
               config.NpivPortWorldWideName = new LongArray(spec.NpivPortWorldWideName);
               config.NpivWorldWideNameType = spec.NpivWorldWideNameType ?? "external";
               break;
            case "extend":
               if (config.NpivPortWorldWideName == null || config.NpivPortWorldWideName.Count == 0)
               {
                  throw new Vmomi.Fault.InvalidVmConfig("The virtual machine has no world wide names to extend.", "npivWorldWideNameOp");
               }
               LongArray ports = new LongArray(config.NpivPortWorldWideName);
               ports.Append(NewWorldWideName());
               config.NpivPortWorldWideName = ports;
               break;
            case "remove":
               config.NpivNodeWorldWideName = null;
               config.NpivPortWorldWideName = null;
               config.NpivWorldWideNameType = null;
               break;
            default:
               throw new Vmomi.Fault.InvalidVmConfig(string.Format("'{0}' is not a world wide name operation.", op), "npivWorldWideNameOp");
         }
      }

      /// <summary>Each datastore must have the space the change takes from it.</summary>
      private static void CheckDatastoreSpace(VmConfigChange change)
      {
         foreach (KeyValuePair<Datastore, long> used in change.SpaceUsed)
         {
            Datastore.Summary summary = used.Key.GetSummary();
            if (summary != null && used.Value > 0 && used.Value > summary.FreeSpace)
            {
               throw new Vmomi.Fault.InsufficientResourcesFault(string.Format(
                  "The datastore '{0}' has {1:N0} MB free; the disks need {2:N0} MB.",
                  used.Key.GetName(), summary.FreeSpace / BytesPerMB, used.Value / BytesPerMB));
            }
         }
      }

      /// <summary>
      /// What follows a configuration change: the datastores' free space, the machine's resource
      /// settings, datastores and networks, and its summary.
      /// </summary>
      private void CommitVmConfigChange(VirtualMachine vm, VmConfigChange change)
      {
         foreach (KeyValuePair<Datastore, long> used in change.SpaceUsed.Where(u => u.Value != 0))
         {
            Datastore ds = used.Key;
            Datastore.Summary summary = ds.GetSummary();
            if (summary != null)
            {
               summary = (Datastore.Summary)summary.Clone();
               summary.FreeSpace = Math.Max(0, Math.Min(summary.Capacity, summary.FreeSpace - used.Value));
               ds.SetProperty("summary", summary);
            }
            Datastore.Info info = ds.GetInfo();
            if (info != null)
            {
               info = (Datastore.Info)info.Clone();
               info.FreeSpace = Math.Max(0, info.FreeSpace - used.Value);
               ds.SetProperty("info", info);
            }
         }
         if (change.Resources != null)
         {
            vm.SetProperty("resourceConfig", change.Resources);
         }
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         XElement e = Data(vm);
         List<VirtualDevice> devices = config.Hardware.Device.ToList();
         if (change.DisksChanged)
         {
            long diskMB = devices.OfType<VirtualDisk>().Where(d => !(d.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo))
                                 .Sum(d => d.CapacityInKB) / 1024;
            if (e.Name != "none") e.SetAttributeValue("disk", diskMB);
            List<Datastore> datastores = vm.GetDatastore().ToList();
            foreach (VirtualDisk disk in devices.OfType<VirtualDisk>())
            {
               Datastore ds = DiskDatastore(vm, disk);
               if (ds != null && !datastores.Contains(ds)) datastores.Add(ds);
            }
            if (datastores.Count != vm.GetDatastore().Count)
            {
               vm.SetProperty("datastore", Fill(new DatastoreArray(), datastores));
               if (e.Name != "none") e.SetAttributeValue("datastore", string.Join(" ", datastores.Select(d => d.Id)));
            }
         }
         if (change.NicsChanged)
         {
            List<Network> networks = new List<Network>();
            foreach (VirtualEthernetCard nic in devices.OfType<VirtualEthernetCard>())
            {
               VirtualEthernetCard.NetworkBackingInfo b = nic.Backing as VirtualEthernetCard.NetworkBackingInfo;
               Network net = b == null ? null : b.Network ?? VmHostNetworks(vm).FirstOrDefault(n => n.GetName() == b.DeviceName);
               if (net != null && !networks.Contains(net)) networks.Add(net);
            }
            vm.SetProperty("network", Fill(new NetworkArray(), networks));
            if (e.Name != "none")
            {
               e.SetAttributeValue("nics", devices.OfType<VirtualEthernetCard>().Count());
               e.SetAttributeValue("network", string.Join(" ", networks.Select(n => n.Id)));
            }
         }
         RefreshVmSummary(vm);
         RefreshStorageAndNetworkLists();
      }

      /// <summary>
      /// Applies a reconfiguration spec's devices and settings to the copy of the configuration
      /// the Reconfigure call is making; CommitVmReconfigure finishes it once the copy is set.
      /// </summary>
      private VmConfigChange PrepareVmReconfigure(VirtualMachine vm, Vmomi.Vm.ConfigInfo config, Vmomi.Vm.ConfigSpec spec)
      {
         return PrepareVmConfigChange(vm, config, spec, false);
      }

      private void CommitVmReconfigure(VirtualMachine vm, VmConfigChange change)
      {
         CommitVmConfigChange(vm, change);
      }

      #endregion
   }
}
