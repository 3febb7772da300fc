// The server stand-in's host configuration (see StandInServer.cs): each host's hardware (BIOS,
// identifying tags, PCI devices, hyperthreading, boot devices, memory reservations) and its
// networking (physical adapters, virtual switches with their port groups and policies, VMkernel
// and service console adapters, DNS and default gateways, the live-migration adapter), read from
// the data file's <hostConfig host="..."> sections (stubs/Server/inventory.xml); a host without
// one gets a plain configuration made from its attributes. The configuration calls change this
// state and set the properties they change, so the change is raised like any other.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Host;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region The network state of a host

      /// <summary>What the server holds of a host's network; NetworkInfo is made from it.</summary>
      private class HostNetworkState
      {
         public HostSystem Host;
         public NetworkSystem NetworkSystem;
         public VMotionSystem VMotionSystem;
         public readonly List<PhysicalNic> Pnics = new List<PhysicalNic>();
         public readonly List<VirtualSwitch.Config> Switches = new List<VirtualSwitch.Config>();
         public readonly List<PortGroup.Specification> PortGroups = new List<PortGroup.Specification>();
         public readonly List<VirtualNic.Config> Vnics = new List<VirtualNic.Config>();
         public readonly List<VirtualNic.Config> ConsoleVnics = new List<VirtualNic.Config>();
         /// <summary>Subnets seen on each physical adapter's wire, as "subnet/vlan".</summary>
         public readonly Dictionary<string, string[]> Hints = new Dictionary<string, string[]>();
         public DnsConfig Dns = new DnsConfig();
         public IpRouteConfig Route = new IpRouteConfig();
         public IpRouteConfig ConsoleRoute = new IpRouteConfig();
         public string VMotionVnic;
         public int NextVnic;
         public int NextConsoleVnic;
      }

      private readonly Dictionary<HostSystem, HostNetworkState> mHostNetworks = new Dictionary<HostSystem, HostNetworkState>();

      private HostNetworkState NetworkStateOf(NetworkSystem ns)
      {
         lock (mHostNetworks)
         {
            foreach (HostNetworkState state in mHostNetworks.Values)
            {
               if (state.NetworkSystem == ns)
               {
                  return state;
               }
            }
         }
         throw new Vmomi.Fault.ManagedObjectNotFound("The network system is not known to the server.");
      }

      private HostNetworkState NetworkStateOf(VMotionSystem vs)
      {
         lock (mHostNetworks)
         {
            foreach (HostNetworkState state in mHostNetworks.Values)
            {
               if (state.VMotionSystem == vs)
               {
                  return state;
               }
            }
         }
         throw new Vmomi.Fault.ManagedObjectNotFound("The live-migration system is not known to the server.");
      }

      #endregion

      #region Loading

      /// <summary>
      /// Gives every host its configuration managers and what they hold, from its <hostConfig>
      /// section or, where it has none, from its attributes.
      /// </summary>
      private void LoadHostConfig(XElement data)
      {
         LoadNfsExports(data);
         mHostOptions = data.Element("hostOptions");
         Dictionary<string, XElement> sections = new Dictionary<string, XElement>();
         foreach (XElement e in data.Elements("hostConfig"))
         {
            sections[(string)e.Attribute("host")] = e;
         }
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (HostSystem host in all.OfType<HostSystem>())
         {
            XElement section;
            sections.TryGetValue(host.Id, out section);
            InitHostConfig(host, section ?? new XElement("hostConfig"));
         }
      }

      /// <summary>Makes the host's configuration managers and fills them from the section.</summary>
      internal void InitHostConfig(HostSystem host, XElement section)
      {
         ConfigManager cm = host.GetConfigManager();
         if (cm == null)
         {
            cm = new ConfigManager();
         }
         else
         {
            cm = (ConfigManager)cm.Clone();
         }
         if (cm.NetworkSystem == null)
         {
            cm.NetworkSystem = Add(new NetworkSystem(mService, "networkSystem-" + host.Id));
            cm.NetworkSystem.Owner = host;
         }
         cm.VmotionSystem = Add(new VMotionSystem(mService, "vmotionSystem-" + host.Id));
         cm.VmotionSystem.Owner = host;
         cm.CpuScheduler = AddConfigSystem(new CpuSchedulerSystem(mService, "cpuSchedulerSystem-" + host.Id), host);
         cm.BootDeviceSystem = AddConfigSystem(new BootDeviceSystem(mService, "bootDeviceSystem-" + host.Id), host);
         cm.MemoryManager = AddConfigSystem(new MemoryManagerSystem(mService, "memoryManagerSystem-" + host.Id), host);
         InitHostConfigManagers(host, cm, section);
         cm.AdvancedOption = LoadHostOptions(host, section);
         host.SetProperty("configManager", cm);

         LoadHostHardware(host, cm, section);
         LoadSystemResources(host, section);
         LoadHealth(host, section);
         LoadHostNetwork(host, cm, section);
         LoadHostServices(host, cm, section);
         LoadHostStorageConfig(host, cm, section);
      }

      private T AddConfigSystem<T>(T system, HostSystem host) where T : HostConfigSystem
      {
         system.Owner = host;
         return Add(system);
      }

      private static string Attr(XElement e, string name, string fallback)
      {
         return e == null ? fallback : ((string)e.Attribute(name) ?? fallback);
      }

      private static string[] SplitWords(string value)
      {
         return value == null ? new string[0] : value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      }

      #endregion

      #region Hardware

      private void LoadHostHardware(HostSystem host, ConfigManager cm, XElement section)
      {
         Vmomi.Host.Summary summary = host.GetSummary();
         HardwareSummary hwSummary = summary == null ? null : summary.Hardware;
         XElement hw = section.Element("hardware");

         HardwareInfo hardware = host.GetHardware();
         hardware = hardware == null ? new HardwareInfo() : (HardwareInfo)hardware.Clone();
         if (hardware.PciDevice == null)
         {
            hardware.PciDevice = new PciDeviceArray();
         }
         if (hardware.SystemInfo == null)
         {
            hardware.SystemInfo = new SystemInfo();
            hardware.SystemInfo.Vendor = hwSummary == null ? null : hwSummary.Vendor;
            hardware.SystemInfo.Model = hwSummary == null ? null : hwSummary.Model;
         }
         if (hardware.MemorySize == 0 && hwSummary != null)
         {
            hardware.MemorySize = hwSummary.MemorySize;
         }
         BIOSInfo bios = new BIOSInfo();
         bios.BiosVersion = Attr(hw, "biosVersion", null);
         string released = Attr(hw, "biosDate", null);
         if (released != null)
         {
            bios.ReleaseDate = DateTime.Parse(released, System.Globalization.CultureInfo.InvariantCulture);
         }
         hardware.BiosInfo = bios;
         if (hw != null)
         {
            foreach (XElement d in hw.Elements("pci"))
            {
               PciDevice pci = new PciDevice();
               pci.Id = (string)d.Attribute("id");
               pci.VendorName = (string)d.Attribute("vendor");
               pci.DeviceName = (string)d.Attribute("name");
               hardware.PciDevice.Append(pci);
            }
         }

         bool htAvailable = hwSummary != null && bool.Parse(Attr(hw, "hyperthreading", "false"));
         if (hwSummary != null)
         {
            hwSummary.NumCpuThreads = (short)(hwSummary.NumCpuCores * (htAvailable && bool.Parse(Attr(hw, "hyperthreadingActive", "true")) ? 2 : 1));
            hwSummary.OtherIdentifyingInfo = new SystemIdentificationInfoArray();
            AddIdentifyingInfo(hwSummary, "AssetTag", "Asset Tag", Attr(hw, "assetTag", null));
            AddIdentifyingInfo(hwSummary, "ServiceTag", "Service Tag", Attr(hw, "serviceTag", null));
            if (hardware.CpuInfo == null)
            {
               hardware.CpuInfo = new CpuInfo();
               hardware.CpuInfo.NumCpuPackages = hwSummary.NumCpuPkgs;
               hardware.CpuInfo.NumCpuCores = hwSummary.NumCpuCores;
               hardware.CpuInfo.Hz = (long)hwSummary.CpuMhz * 1000 * 1000;
            }
            hardware.CpuInfo.NumCpuThreads = hwSummary.NumCpuThreads;
         }
         host.SetProperty("hardware", hardware);

         CpuSchedulerSystem.HyperThreadScheduleInfo ht = new CpuSchedulerSystem.HyperThreadScheduleInfo();
         ht.Available = htAvailable;
         ht.Active = htAvailable && bool.Parse(Attr(hw, "hyperthreadingActive", "true"));
         ht.Config = ht.Active;
         cm.CpuScheduler.SetProperty("hyperthreadInfo", ht);
         SetHostConfig(host, delegate(ConfigInfo config) { config.HyperThread = ht; });

         BootDeviceInfo boot = new BootDeviceInfo();
         XElement bootSection = section.Element("boot");
         if (bootSection != null)
         {
            foreach (XElement d in bootSection.Elements("device"))
            {
               BootDeviceSystem.BootDevice device = new BootDeviceSystem.BootDevice();
               device.Key = (string)d.Attribute("key");
               device.Description = (string)d.Attribute("description");
               boot.BootDevices.Append(device);
            }
            boot.CurrentBootDeviceKey = (string)bootSection.Attribute("current");
         }
         cm.BootDeviceSystem.SetProperty("bootDevices", boot);

         long memory = hardware.MemorySize;
         XElement mem = section.Element("memory");
         long consoleMb = long.Parse(Attr(mem, "console", "272"));
         MemoryManagerSystem.ServiceConsoleReservationInfo console = new MemoryManagerSystem.ServiceConsoleReservationInfo();
         console.ServiceConsoleReserved = consoleMb * 1024 * 1024;
         console.ServiceConsoleReservedCfg = long.Parse(Attr(mem, "consoleCfg", consoleMb.ToString())) * 1024 * 1024;
         console.Unreserved = memory - console.ServiceConsoleReserved;
         cm.MemoryManager.SetProperty("consoleReservationInfo", console);
      }

      /// <summary>Changes the host's configuration (config property) through a copy, so the change is raised.</summary>
      internal void SetHostConfig(HostSystem host, Action<ConfigInfo> change)
      {
         ConfigInfo config = host.GetConfig();
         config = config == null ? new ConfigInfo() : (ConfigInfo)config.Clone();
         change(config);
         host.SetProperty("config", config);
      }

      private static void AddIdentifyingInfo(HardwareSummary summary, string key, string label, string value)
      {
         if (value == null)
         {
            return;
         }
         SystemIdentificationInfo info = new SystemIdentificationInfo();
         info.IdentifierValue = value;
         info.IdentifierType = new ElementDescription();
         info.IdentifierType.Key = key;
         info.IdentifierType.Label = label;
         info.IdentifierType.Summary = label;
         summary.OtherIdentifyingInfo.Append(info);
      }

      /// <summary>Hyperthreading takes effect at the next restart: only its Config changes.</summary>
      public void SetHyperThreading(CpuSchedulerSystem cpu, bool enabled)
      {
         CpuSchedulerSystem.HyperThreadScheduleInfo ht = cpu.GetHyperthreadInfo();
         if (ht == null || !ht.Available)
         {
            throw new Vmomi.Fault.NotSupported("The host's processors do not support hyperthreading.");
         }
         CpuSchedulerSystem.HyperThreadScheduleInfo changed = (CpuSchedulerSystem.HyperThreadScheduleInfo)ht.Clone();
         changed.Config = enabled;
         cpu.SetProperty("hyperthreadInfo", changed);
         SetHostConfig(cpu.Owner, delegate(ConfigInfo config) { config.HyperThread = changed; });
      }

      public void UpdateBootDevice(BootDeviceSystem system, string key)
      {
         BootDeviceInfo info = (BootDeviceInfo)system.GetProperty("bootDevices");
         if (!info.BootDevices.Any(d => d.Key == key))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("The host has no boot device '{0}'.", key));
         }
         BootDeviceInfo changed = (BootDeviceInfo)info.ValueClone();
         changed.CurrentBootDeviceKey = key;
         system.SetProperty("bootDevices", changed);
      }

      /// <summary>The new reservation takes effect at the next restart; it must leave the machines memory.</summary>
      public void ReconfigureServiceConsoleReservation(MemoryManagerSystem mm, long cfgBytes)
      {
         MemoryManagerSystem.ServiceConsoleReservationInfo info = mm.GetConsoleReservationInfo();
         if (info == null)
         {
            throw new Vmomi.Fault.NotSupported("The host has no service console.");
         }
         long total = mm.Owner.GetHardware().MemorySize;
         if (cfgBytes <= 0 || cfgBytes >= total)
         {
            throw new Vmomi.Fault.InvalidArgument("The service console memory must be more than 0 and less than the host's memory.");
         }
         MemoryManagerSystem.ServiceConsoleReservationInfo changed = (MemoryManagerSystem.ServiceConsoleReservationInfo)info.Clone();
         changed.ServiceConsoleReservedCfg = cfgBytes;
         mm.SetProperty("consoleReservationInfo", changed);
      }

      public void ReconfigureVirtualMachineReservation(MemoryManagerSystem mm, MemoryManagerSystem.VirtualMachineReservationSpec spec)
      {
         MemoryManagerSystem.VirtualMachineReservationInfo info = mm.GetVirtualMachineReservationInfo();
         if (info == null)
         {
            throw new Vmomi.Fault.NotSupported("The host keeps no memory for its machines.");
         }
         MemoryManagerSystem.VirtualMachineReservationInfo changed = (MemoryManagerSystem.VirtualMachineReservationInfo)info.Clone();
         if (spec.VirtualMachineReserved.HasValue)
         {
            if (spec.VirtualMachineReserved.Value < info.VirtualMachineMin || spec.VirtualMachineReserved.Value > info.VirtualMachineMax)
            {
               throw new Vmomi.Fault.InvalidArgument("The reservation is out of the host's range.");
            }
            changed.VirtualMachineReserved = spec.VirtualMachineReserved.Value;
         }
         if (spec.AllocationPolicy_ != null)
         {
            changed.AllocationPolicy_ = spec.AllocationPolicy_;
         }
         mm.SetProperty("virtualMachineReservationInfo", changed);
      }

      #region System resources and health

      private static ResourceConfigSpec Reservation(long cpuMhz, long memMb)
      {
         ResourceConfigSpec spec = new ResourceConfigSpec();
         spec.CpuAllocation = new ResourceAllocationInfo();
         spec.CpuAllocation.Reservation = cpuMhz;
         spec.CpuAllocation.Limit = -1;
         spec.CpuAllocation.ExpandableReservation = false;
         spec.MemoryAllocation = new ResourceAllocationInfo();
         spec.MemoryAllocation.Reservation = memMb;
         spec.MemoryAllocation.Limit = -1;
         spec.MemoryAllocation.ExpandableReservation = false;
         spec.CpuAllocation.Shares = SystemShares(SharesInfo.Level.normal, 0, CPU_NORMAL_SHARES);
         spec.MemoryAllocation.Shares = SystemShares(SharesInfo.Level.normal, 0, Math.Max(1, memMb) * MEMORY_SHARES_PER_MB);
         return spec;
      }

      private const int CPU_NORMAL_SHARES = 1000;
      private const int MEMORY_SHARES_PER_MB = 10;

      /// <summary>Shares of a level: half the normal number for low, twice for high, the given number for custom.</summary>
      private static SharesInfo SystemShares(SharesInfo.Level level, int custom, long normal)
      {
         SharesInfo shares = new SharesInfo();
         shares.Level_ = level;
         shares.Shares = level == SharesInfo.Level.custom ? custom
                       : (int)(level == SharesInfo.Level.low ? normal / 2 : level == SharesInfo.Level.high ? normal * 2 : normal);
         return shares;
      }

      private static SystemResourceInfo ResourceNode(string key, long cpuMhz, long memMb)
      {
         SystemResourceInfo node = new SystemResourceInfo();
         node.Key = key;
         node.Config = Reservation(cpuMhz, memMb);
         return node;
      }

      /// <summary>
      /// The host's resource tree: the host, what it keeps for its system (kernel and helpers),
      /// its management agents and its service console; the machines get the rest.
      /// </summary>
      private void LoadSystemResources(HostSystem host, XElement section)
      {
         HardwareSummary hw = host.GetSummary() == null ? null : host.GetSummary().Hardware;
         long totalMhz = hw == null ? 0 : (long)hw.CpuMhz * hw.NumCpuCores;
         long totalMb = hw == null ? 0 : hw.MemorySize / (1024 * 1024);
         XElement res = section.Element("resources");
         long systemMhz = long.Parse(Attr(res, "systemCpu", "200"));
         long systemMb = long.Parse(Attr(res, "systemMemory", "300"));
         long consoleMb = long.Parse(Attr(section.Element("memory"), "console", "272"));
         SystemResourceInfo system = ResourceNode("host/system", systemMhz, systemMb);
         system.Child.Append(ResourceNode("host/system/kernel", systemMhz / 2, systemMb / 2));
         system.Child.Append(ResourceNode("host/system/helper", systemMhz / 2, systemMb - systemMb / 2));
         SystemResourceInfo root = ResourceNode("host", Math.Max(0, totalMhz - systemMhz), Math.Max(0, totalMb - systemMb - consoleMb - 100));
         root.Child.Append(system);
         root.Child.Append(ResourceNode("host/vim", 0, 100));
         root.Child.Append(ResourceNode("host/console", 0, consoleMb));
         host.SetProperty("systemResources", root);
      }

      /// <summary>Sets the reservations of the node of the key; the host's capacity bounds them.</summary>
      public void UpdateSystemResources(HostSystem host, SystemResourceInfo changed)
      {
         SystemResourceInfo root = (SystemResourceInfo)host.GetSystemResources().ValueClone();
         SystemResourceInfo node = FindResourceNode(root, changed.Key);
         if (node == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no resource '{0}'.", changed.Key));
         }
         HardwareSummary hw = host.GetSummary().Hardware;
         long totalMhz = (long)hw.CpuMhz * hw.NumCpuCores;
         long totalMb = hw.MemorySize / (1024 * 1024);
         long cpu = changed.Config.CpuAllocation.Reservation ?? 0;
         long mem = changed.Config.MemoryAllocation.Reservation ?? 0;
         if (cpu < 0 || cpu > totalMhz || mem < 0 || mem > totalMb)
         {
            throw new Vmomi.Fault.InvalidArgument("The reservation is more than the host has.");
         }
         ResourceConfigSpec config = (ResourceConfigSpec)changed.Config.ValueClone();
         if (config.CpuAllocation.Shares != null)
         {
            config.CpuAllocation.Shares = SystemShares(config.CpuAllocation.Shares.Level_, config.CpuAllocation.Shares.Shares, CPU_NORMAL_SHARES);
         }
         if (config.MemoryAllocation.Shares != null)
         {
            config.MemoryAllocation.Shares = SystemShares(config.MemoryAllocation.Shares.Level_, config.MemoryAllocation.Shares.Shares,
                                                          Math.Max(1, mem) * MEMORY_SHARES_PER_MB);
         }
         node.Config = config;
         host.SetProperty("systemResources", root);
      }

      private static SystemResourceInfo FindResourceNode(SystemResourceInfo node, string key)
      {
         if (node.Key == key)
         {
            return node;
         }
         foreach (SystemResourceInfo child in node.Child)
         {
            SystemResourceInfo found = FindResourceNode(child, key);
            if (found != null)
            {
               return found;
            }
         }
         return null;
      }

      private static HardwareStatusInfo.HardwareElementInfo Element(string name, string status)
      {
         HardwareStatusInfo.HardwareElementInfo element = new HardwareStatusInfo.HardwareElementInfo();
         element.Name = name;
         element.Status = new ElementDescription();
         element.Status.Key = status.ToLowerInvariant();
         element.Status.Label = status;
         element.Status.Summary = status;
         return element;
      }

      /// <summary>The status of the host's processors, memory and storage controller.</summary>
      private void LoadHealth(HostSystem host, XElement section)
      {
         HardwareSummary hw = host.GetSummary() == null ? null : host.GetSummary().Hardware;
         XElement health = section.Element("health");
         HardwareStatusInfo status = new HardwareStatusInfo();
         status.CpuStatusInfo = new HardwareStatusInfo.HardwareElementInfoArray();
         for (int i = 0; i < (hw == null ? 1 : Math.Max(1, (int)hw.NumCpuPkgs)); i++)
         {
            status.CpuStatusInfo.Append(Element("CPU" + i, Attr(health, "cpu", "Green")));
         }
         status.MemoryStatusInfo = new HardwareStatusInfo.HardwareElementInfoArray();
         status.MemoryStatusInfo.Append(Element("Memory", Attr(health, "memory", "Green")));
         status.StorageStatusInfo_ = new HardwareStatusInfo.StorageStatusInfoArray();
         HardwareStatusInfo.StorageStatusInfo controller = new HardwareStatusInfo.StorageStatusInfo();
         controller.Name = "Controller 0";
         controller.Status = Element("", Attr(health, "storage", "Green")).Status;
         controller.OperationalInfo_ = new HardwareStatusInfo.StorageStatusInfo.OperationalInfoArray();
         HardwareStatusInfo.StorageStatusInfo.OperationalInfo op = new HardwareStatusInfo.StorageStatusInfo.OperationalInfo();
         // The storage controller is always named "Controller 0" and always carries a single fixed
         // "Firmware" value of "1.0", whatever the data file says. Only the controller's status
         // comes from the storage attribute of the health element.
         op.Property = "Firmware";
         op.Value = "1.0";
         controller.OperationalInfo_.Append(op);
         status.StorageStatusInfo_.Append(controller);

         // The numeric sensors: <sensor name type reading unitModifier baseUnits rateUnits health/>
         // under <health>; without any, one temperature and one fan sensor.
         NumericSensorInfoArray sensors = new NumericSensorInfoArray();
         foreach (XElement e in health == null ? new XElement[0] : health.Elements("sensor").ToArray())
         {
            sensors.Append(Sensor(Attr(e, "name", "Sensor"), Attr(e, "type", "other"),
                                  long.Parse(Attr(e, "reading", "0")), int.Parse(Attr(e, "unitModifier", "0")),
                                  Attr(e, "baseUnits", ""), Attr(e, "rateUnits", ""), Attr(e, "health", "green")));
         }
         if (health == null || !health.Elements("sensor").Any())
         {
            sensors.Append(Sensor("System Board 1 Ambient Temp", "temperature", 2400, -2, "Degrees C", "", "green"));
            sensors.Append(Sensor("System Board 1 FAN 1", "fan", 480000, -2, "RPM", "", "green"));
         }
         lock (mHealth)
         {
            mHealth[host] = status;
            mSensors[host] = sensors;
         }
         PublishHealth(host);
      }

      private static NumericSensorInfo Sensor(string name, string type, long reading, int modifier,
                                              string baseUnits, string rateUnits, string health)
      {
         NumericSensorInfo sensor = new NumericSensorInfo();
         sensor.Name = name;
         sensor.SensorType_ = type;
         sensor.CurrentReading = reading;
         sensor.UnitModifier = modifier;
         sensor.BaseUnits = baseUnits;
         sensor.RateUnits = rateUnits;
         sensor.HealthState_ = new ElementDescription { Key = health, Label = health, Summary = health };
         return sensor;
      }

      private readonly Dictionary<HostSystem, HardwareStatusInfo> mHealth = new Dictionary<HostSystem, HardwareStatusInfo>();
      private readonly Dictionary<HostSystem, NumericSensorInfoArray> mSensors = new Dictionary<HostSystem, NumericSensorInfoArray>();

      private void PublishHealth(HostSystem host)
      {
         HardwareStatusInfo status;
         NumericSensorInfoArray sensors;
         lock (mHealth)
         {
            mHealth.TryGetValue(host, out status);
            mSensors.TryGetValue(host, out sensors);
         }
         Vmomi.Host.RuntimeInfo runtime = host.GetRuntime();
         if (runtime == null || status == null)
         {
            return;
         }
         runtime = (Vmomi.Host.RuntimeInfo)runtime.Clone();
         HealthSystemRuntime health = runtime.HealthSystemRuntime == null ? new HealthSystemRuntime() : (HealthSystemRuntime)runtime.HealthSystemRuntime.Clone();
         health.HardwareStatusInfo = (HardwareStatusInfo)status.ValueClone();
         // The sensor of the whole system stays; the numeric sensors follow it.
         SystemHealthInfo system = new SystemHealthInfo();
         system.NumericSensorInfo = new NumericSensorInfoArray();
         if (health.SystemHealthInfo != null && health.SystemHealthInfo.NumericSensorInfo != null)
         {
            foreach (NumericSensorInfo sensor in health.SystemHealthInfo.NumericSensorInfo)
            {
               if (sensor.SensorType_ == "system")
               {
                  system.NumericSensorInfo.Append(sensor);
               }
            }
         }
         if (sensors != null)
         {
            foreach (NumericSensorInfo sensor in sensors)
            {
               system.NumericSensorInfo.Append((NumericSensorInfo)sensor.ValueClone());
            }
         }
         health.SystemHealthInfo = system;
         runtime.HealthSystemRuntime = health;
         host.SetProperty("runtime", runtime);
      }

      /// <summary>Reads the sensors again: the same readings are raised anew.</summary>
      public void RefreshHealth(HealthStatusSystem hss)
      {
         PublishHealth(hss.Owner);
      }

      #endregion

      #endregion

      #region Network: loading

      private void LoadHostNetwork(HostSystem host, ConfigManager cm, XElement section)
      {
         HostNetworkState state = new HostNetworkState();
         state.Host = host;
         state.NetworkSystem = cm.NetworkSystem;
         state.VMotionSystem = cm.VmotionSystem;
         XElement net = section.Element("network");
         if (net == null)
         {
            net = DefaultNetworkSection(host);
         }

         foreach (XElement p in net.Elements("pnic"))
         {
            PhysicalNic pnic = new PhysicalNic();
            pnic.Device = (string)p.Attribute("device");
            pnic.Key = "key-vim.host.PhysicalNic-" + pnic.Device;
            pnic.Pci = (string)p.Attribute("pci");
            pnic.Driver = (string)p.Attribute("driver");
            pnic.Mac = (string)p.Attribute("mac");
            int speed = (int?)p.Attribute("speed") ?? 0;
            if (speed > 0)
            {
               pnic.LinkSpeed = new PhysicalNic.LinkSpeedDuplex();
               pnic.LinkSpeed.SpeedMb = speed;
               pnic.LinkSpeed.Duplex = (bool?)p.Attribute("duplex") ?? true;
            }
            // Every adapter here is given the same six valid link settings: 10, 100 and 1000 Mb,
            // each at half and full duplex. A real adapter reports the speeds its own hardware and
            // driver support, which can include faster ones or leave some of these out.
            pnic.ValidLinkSpecification = new PhysicalNic.LinkSpeedDuplexArray();
            foreach (int mb in new[] { 10, 100, 1000 })
            {
               foreach (bool duplex in new[] { false, true })
               {
                  PhysicalNic.LinkSpeedDuplex valid = new PhysicalNic.LinkSpeedDuplex();
                  valid.SpeedMb = mb;
                  valid.Duplex = duplex;
                  pnic.ValidLinkSpecification.Append(valid);
               }
            }
            pnic.Spec = new PhysicalNic.Specification();
            pnic.Spec.LinkSpeed = pnic.LinkSpeed == null ? null : (PhysicalNic.LinkSpeedDuplex)pnic.LinkSpeed.Clone();
            state.Pnics.Add(pnic);
            state.Hints[pnic.Device] = SplitWords((string)p.Attribute("sees"));
         }
         AddNicPciDevices(host, state.Pnics);

         foreach (XElement s in net.Elements("vswitch"))
         {
            VirtualSwitch.Config sw = new VirtualSwitch.Config();
            sw.Name = (string)s.Attribute("name");
            sw.Spec = new VirtualSwitch.Specification();
            sw.Spec.NumPorts = (int?)s.Attribute("ports") ?? 64;
            string[] nics = SplitWords((string)s.Attribute("nics"));
            if (nics.Length > 0)
            {
               VirtualSwitch.BondBridge bridge = new VirtualSwitch.BondBridge();
               foreach (string nic in nics) bridge.NicDevice.Append(nic);
               sw.Spec.Bridge = bridge;
            }
            sw.Spec.Policy = DefaultSwitchPolicy(nics, SplitWords((string)s.Attribute("standby")));
            state.Switches.Add(sw);

            foreach (XElement g in s.Elements("portgroup"))
            {
               PortGroup.Specification pg = new PortGroup.Specification();
               pg.Name = (string)g.Attribute("name");
               pg.VlanId = (int?)g.Attribute("vlan") ?? 0;
               pg.VswitchName = sw.Name;
               pg.Policy = new NetworkPolicy();
               pg.Policy.Security = new NetworkPolicy.SecurityPolicy();
               pg.Policy.ShapingPolicy = new NetworkPolicy.TrafficShapingPolicy();
               pg.Policy.NicTeaming = new NetworkPolicy.NicTeamingPolicy();
               pg.Policy.NicTeaming.FailureCriteria = new NetworkPolicy.NicFailureCriteria();
               pg.Policy.OffloadPolicy = new NetOffloadCapabilities();
               state.PortGroups.Add(pg);
            }
         }

         foreach (XElement v in net.Elements("vnic"))
         {
            VirtualNic.Config vnic = VnicFromData(v);
            state.Vnics.Add(vnic);
            if ((bool?)v.Attribute("vmotion") ?? false)
            {
               state.VMotionVnic = vnic.Device;
            }
         }
         foreach (XElement v in net.Elements("consoleVnic"))
         {
            state.ConsoleVnics.Add(VnicFromData(v));
         }
         state.NextVnic = state.Vnics.Count;
         state.NextConsoleVnic = state.ConsoleVnics.Count;

         XElement dns = net.Element("dns");
         state.Dns.Dhcp = (bool?)dns?.Attribute("dhcp") ?? false;
         state.Dns.VirtualNicDevice = Attr(dns, "vnic", null);
         state.Dns.HostName = Attr(dns, "hostName", host.GetName().Split('.')[0]);
         state.Dns.DomainName = Attr(dns, "domain", host.GetName().Contains(".") ? host.GetName().Substring(host.GetName().IndexOf('.') + 1) : "");
         foreach (string a in SplitWords(Attr(dns, "servers", null))) state.Dns.Address.Append(a);
         foreach (string d in SplitWords(Attr(dns, "search", null))) state.Dns.SearchDomain.Append(d);

         XElement routes = net.Element("routes");
         state.Route.DefaultGateway = Attr(routes, "gateway", null);
         state.ConsoleRoute.DefaultGateway = Attr(routes, "consoleGateway", null);
         state.ConsoleRoute.GatewayDevice = Attr(routes, "consoleDevice", state.ConsoleVnics.Count > 0 ? state.ConsoleVnics[0].Device : null);

         lock (mHostNetworks) mHostNetworks[host] = state;

         NetCapabilities caps = new NetCapabilities();
         AboutInfo product = (AboutInfo)host.GetProperty("product");
         // Capabilities are fixed values, except the "gsx" product line and the serviceConsole
         // attribute. A host of the "gsx" line turns off link speed, teaming, VLAN and switch
         // configuration. Every other host gets all of them, 512 port groups per switch and the
         // same four teaming policies. A live host reports what its own version supports.
         bool hosted = product != null && product.ProductLineId == "gsx";
         caps.CanSetPhysicalNicLinkSpeed = !hosted;
         caps.SupportsNicTeaming = !hosted;
         caps.NicTeamingPolicy = new[] { "loadbalance_ip", "loadbalance_srcmac", "loadbalance_srcid", "failover_explicit" };
         caps.SupportsVlan = !hosted;
         caps.UsesServiceConsoleNic = (bool?)net.Attribute("serviceConsole") ?? (state.ConsoleVnics.Count > 0);
         caps.SupportsNetworkHints = true;
         caps.MaxPortGroupsPerVswitch = 512;
         caps.VswitchConfigSupported = !hosted;
         caps.VnicConfigSupported = true;
         caps.IpRouteConfigSupported = true;
         caps.DnsConfigSupported = true;
         caps.DhcpOnVnicSupported = true;
         caps.PrimaryDnsServerAddressSettable = true;
         caps.AlternateDnsServerAddressSettable = true;
         cm.NetworkSystem.SetProperty("capabilities", caps);

         PublishNetwork(state);
      }

      /// <summary>
      /// A host without a network section: its adapters (nics attribute), one switch on the
      /// first adapter, a service console and a VMkernel port, and a port group for each of its
      /// networks.
      /// </summary>
      private static XElement DefaultNetworkSection(HostSystem host)
      {
         XElement hostElement = null;
         int nics = 2;
         Vmomi.Host.Summary summary = host.GetSummary();
         if (summary != null && summary.Hardware != null && summary.Hardware.NumNics > 0)
         {
            nics = summary.Hardware.NumNics;
         }
         XElement net = new XElement("network");
         for (int i = 0; i < nics; i++)
         {
            net.Add(new XElement("pnic", new XAttribute("device", "vmnic" + i),
                                 new XAttribute("pci", string.Format("0{0}:00.0", i + 3)),
                                 new XAttribute("driver", "e1000"),
                                 new XAttribute("mac", string.Format("00:50:56:{0:x2}:00:{1:x2}", Math.Abs(host.Id.GetHashCode()) % 256, i)),
                                 new XAttribute("speed", i == 0 ? 1000 : 0)));
         }
         XElement sw = new XElement("vswitch", new XAttribute("name", "vSwitch0"), new XAttribute("ports", 64),
                                    new XAttribute("nics", "vmnic0"));
         sw.Add(new XElement("portgroup", new XAttribute("name", "Service Console")));
         sw.Add(new XElement("portgroup", new XAttribute("name", "VMkernel")));
         foreach (Network n in host.GetNetwork())
         {
            sw.Add(new XElement("portgroup", new XAttribute("name", n.GetName())));
         }
         net.Add(sw);
         net.Add(new XElement("consoleVnic", new XAttribute("device", "vswif0"), new XAttribute("portgroup", "Service Console"), new XAttribute("dhcp", "true")));
         // A 2.x host gets its VMkernel adapter only when its migration is configured (FormVMotionConfig).
         AboutInfo product = host.GetProperty("product") as AboutInfo;
         if (product == null || product.Version == null || !product.Version.StartsWith("2."))
         {
            net.Add(new XElement("vnic", new XAttribute("device", "vmk0"), new XAttribute("portgroup", "VMkernel"), new XAttribute("dhcp", "true")));
         }
         return net;
      }

      private static VirtualNic.Config VnicFromData(XElement v)
      {
         VirtualNic.Config vnic = new VirtualNic.Config();
         vnic.Device = (string)v.Attribute("device");
         vnic.Portgroup = (string)v.Attribute("portgroup");
         vnic.Spec = new VirtualNic.Specification();
         vnic.Spec.Mac = (string)v.Attribute("mac");
         vnic.Spec.Ip = new IpConfig();
         vnic.Spec.Ip.Dhcp = (bool?)v.Attribute("dhcp") ?? false;
         vnic.Spec.Ip.IpAddress = (string)v.Attribute("ip");
         vnic.Spec.Ip.SubnetMask = (string)v.Attribute("mask");
         return vnic;
      }

      /// <summary>A switch's own policy: every part set, its adapters active or standing by.</summary>
      private static NetworkPolicy DefaultSwitchPolicy(string[] nics, string[] standby)
      {
         NetworkPolicy policy = new NetworkPolicy();
         policy.Security = new NetworkPolicy.SecurityPolicy();
         policy.Security.AllowPromiscuous = false;
         policy.Security.MacChanges = true;
         policy.Security.ForgedTransmits = true;
         policy.ShapingPolicy = new NetworkPolicy.TrafficShapingPolicy();
         policy.ShapingPolicy.Enabled = false;
         policy.NicTeaming = new NetworkPolicy.NicTeamingPolicy();
         policy.NicTeaming.Policy = "loadbalance_srcid";
         policy.NicTeaming.ReversePolicy = true;
         policy.NicTeaming.NotifySwitches = true;
         policy.NicTeaming.RollingOrder = false;
         policy.NicTeaming.FailureCriteria = new NetworkPolicy.NicFailureCriteria();
         policy.NicTeaming.FailureCriteria.CheckSpeed = "minimum";
         policy.NicTeaming.FailureCriteria.Speed = 10;
         policy.NicTeaming.FailureCriteria.CheckDuplex = false;
         policy.NicTeaming.FailureCriteria.FullDuplex = false;
         policy.NicTeaming.FailureCriteria.CheckErrorPercent = false;
         policy.NicTeaming.FailureCriteria.Percentage = 0;
         policy.NicTeaming.FailureCriteria.CheckBeacon = false;
         policy.NicTeaming.NicOrder = new NetworkPolicy.NicOrderPolicy();
         foreach (string nic in nics)
         {
            if (standby.Contains(nic)) policy.NicTeaming.NicOrder.StandbyNic.Append(nic);
            else policy.NicTeaming.NicOrder.ActiveNic.Append(nic);
         }
         policy.OffloadPolicy = new NetOffloadCapabilities();
         policy.OffloadPolicy.CsumOffload = true;
         policy.OffloadPolicy.TcpSegmentation = true;
         policy.OffloadPolicy.ZeroCopyXmit = true;
         return policy;
      }

      #endregion

      #region Network: what the host shows

      /// <summary>Makes the host's NetworkInfo from its state and sets it, with the properties that follow it.</summary>
      private void PublishNetwork(HostNetworkState state)
      {
         NetworkInfo info = new NetworkInfo();
         info.Pnic = new PhysicalNicArray();
         info.Dhcp = new DhcpServiceArray();
         info.Nat = new NatServiceArray();
         foreach (PhysicalNic pnic in state.Pnics)
         {
            info.Pnic.Append((PhysicalNic)pnic.ValueClone());
         }
         foreach (VirtualSwitch.Config config in state.Switches)
         {
            VirtualSwitch sw = new VirtualSwitch();
            sw.Name = config.Name;
            sw.Key = "key-vim.host.VirtualSwitch-" + config.Name;
            sw.Spec = (VirtualSwitch.Specification)config.Spec.ValueClone();
            sw.NumPorts = config.Spec.NumPorts;
            sw.Mtu = config.Spec.Mtu;
            sw.Pnic = new PhysicalNicArray();
            foreach (string device in BridgeNics(config.Spec.Bridge))
            {
               PhysicalNic pnic = info.Pnic.FirstOrDefault(p => p.Device == device);
               if (pnic != null) sw.Pnic.Append(pnic);
            }
            int used = 0;
            foreach (PortGroup.Specification spec in state.PortGroups.Where(p => p.VswitchName == config.Name))
            {
               PortGroup pg = new PortGroup();
               pg.Key = "key-vim.host.PortGroup-" + spec.Name;
               pg.Spec = (PortGroup.Specification)spec.ValueClone();
               pg.Vswitch = sw;
               pg.ComputedPolicy = ComputedPolicy(config.Spec.Policy, spec.Policy);
               used += state.Vnics.Concat(state.ConsoleVnics).Count(v => v.Portgroup == spec.Name);
               sw.Portgroup.Append(pg);
               info.Portgroup.Append(pg);
            }
            sw.NumPortsAvailable = Math.Max(0, sw.NumPorts - used);
            info.Vswitch.Append(sw);
         }
         foreach (VirtualNic.Config config in state.Vnics)
         {
            info.Vnic.Append(VnicOf(config));
         }
         foreach (VirtualNic.Config config in state.ConsoleVnics)
         {
            info.ConsoleVnic.Append(VnicOf(config));
         }
         info.DnsConfig = (DnsConfig)state.Dns.ValueClone();
         info.IpRouteConfig = (IpRouteConfig)state.Route.Clone();
         info.ConsoleIpRouteConfig = (IpRouteConfig)state.ConsoleRoute.Clone();

         state.NetworkSystem.SetProperty("networkInfo", info);
         state.NetworkSystem.SetProperty("dnsConfig", info.DnsConfig);
         state.NetworkSystem.SetProperty("ipRouteConfig", info.IpRouteConfig);
         state.NetworkSystem.SetProperty("consoleIpRouteConfig", info.ConsoleIpRouteConfig);

         VMotionSystem.NetConfig netConfig = new VMotionSystem.NetConfig();
         foreach (VirtualNic vnic in info.Vnic)
         {
            netConfig.CandidateVnic.Append(vnic);
            if (vnic.Device == state.VMotionVnic)
            {
               netConfig.SelectedVnic = vnic;
            }
         }
         state.VMotionSystem.SetProperty("netConfig", netConfig);
         VirtualNic selected = info.Vnic.FirstOrDefault(v => v.Device == state.VMotionVnic);
         state.VMotionSystem.SetProperty("ipConfig", selected == null ? null : (IpConfig)selected.Spec.Ip.Clone());
      }

      private static VirtualNic VnicOf(VirtualNic.Config config)
      {
         VirtualNic vnic = new VirtualNic();
         vnic.Device = config.Device;
         vnic.Key = "key-vim.host.VirtualNic-" + config.Device;
         vnic.Portgroup = config.Portgroup;
         vnic.Spec = (VirtualNic.Specification)config.Spec.ValueClone();
         return vnic;
      }

      private static IEnumerable<string> BridgeNics(VirtualSwitch.Bridge bridge)
      {
         if (bridge is VirtualSwitch.BondBridge)
         {
            return ((VirtualSwitch.BondBridge)bridge).NicDevice.ToArray();
         }
         if (bridge is VirtualSwitch.SimpleBridge)
         {
            return new[] { ((VirtualSwitch.SimpleBridge)bridge).NicDevice };
         }
         return new string[0];
      }

      /// <summary>The port group's policy with every unset part taken from the switch.</summary>
      private static NetworkPolicy ComputedPolicy(NetworkPolicy switchPolicy, NetworkPolicy own)
      {
         NetworkPolicy computed = switchPolicy == null ? new NetworkPolicy() : (NetworkPolicy)switchPolicy.ValueClone();
         if (own == null)
         {
            return computed;
         }
         if (own.Security != null)
         {
            if (computed.Security == null) computed.Security = new NetworkPolicy.SecurityPolicy();
            computed.Security.AllowPromiscuous = own.Security.AllowPromiscuous ?? computed.Security.AllowPromiscuous;
            computed.Security.MacChanges = own.Security.MacChanges ?? computed.Security.MacChanges;
            computed.Security.ForgedTransmits = own.Security.ForgedTransmits ?? computed.Security.ForgedTransmits;
         }
         if (own.ShapingPolicy != null && own.ShapingPolicy.Enabled != null)
         {
            computed.ShapingPolicy = (NetworkPolicy.TrafficShapingPolicy)own.ShapingPolicy.Clone();
         }
         if (own.NicTeaming != null)
         {
            if (computed.NicTeaming == null) computed.NicTeaming = new NetworkPolicy.NicTeamingPolicy();
            computed.NicTeaming.Policy = own.NicTeaming.Policy ?? computed.NicTeaming.Policy;
            computed.NicTeaming.ReversePolicy = own.NicTeaming.ReversePolicy ?? computed.NicTeaming.ReversePolicy;
            computed.NicTeaming.NotifySwitches = own.NicTeaming.NotifySwitches ?? computed.NicTeaming.NotifySwitches;
            computed.NicTeaming.RollingOrder = own.NicTeaming.RollingOrder ?? computed.NicTeaming.RollingOrder;
            if (own.NicTeaming.NicOrder != null)
            {
               computed.NicTeaming.NicOrder = (NetworkPolicy.NicOrderPolicy)own.NicTeaming.NicOrder.ValueClone();
            }
            // Of the port group's failure criteria, only CheckBeacon overrides the switch here.
            // CheckSpeed, Speed, CheckDuplex, FullDuplex, CheckErrorPercent and Percentage always
            // come from the switch, even when the port group sets them. A shaping policy with
            // Enabled set replaces the switch's shaping policy as a whole, not field by field. In
            // vSphere, by contrast, each setting that a port group leaves unset is inherited from
            // the switch and each one it sets overrides it.
            if (own.NicTeaming.FailureCriteria != null && own.NicTeaming.FailureCriteria.CheckBeacon != null)
            {
               if (computed.NicTeaming.FailureCriteria == null) computed.NicTeaming.FailureCriteria = new NetworkPolicy.NicFailureCriteria();
               computed.NicTeaming.FailureCriteria.CheckBeacon = own.NicTeaming.FailureCriteria.CheckBeacon;
            }
         }
         return computed;
      }

      /// <summary>The host's network as a configuration: every switch, port group and adapter.</summary>
      internal NetworkConfig NetworkConfigOfState(NetworkSystem ns)
      {
         HostNetworkState state = NetworkStateOf(ns);
         NetworkConfig config = new NetworkConfig();
         config.Vnic = new VirtualNic.ConfigArray();
         config.ConsoleVnic = new VirtualNic.ConfigArray();
         config.Pnic = new PhysicalNic.ConfigArray();
         lock (state)
         {
            foreach (VirtualSwitch.Config sw in state.Switches) config.Vswitch.Append((VirtualSwitch.Config)sw.ValueClone());
            foreach (PortGroup.Specification pg in state.PortGroups)
            {
               PortGroup.Config pgConfig = new PortGroup.Config();
               pgConfig.Spec = (PortGroup.Specification)pg.ValueClone();
               config.Portgroup.Append(pgConfig);
            }
            foreach (VirtualNic.Config v in state.Vnics) config.Vnic.Append((VirtualNic.Config)v.ValueClone());
            foreach (VirtualNic.Config v in state.ConsoleVnics) config.ConsoleVnic.Append((VirtualNic.Config)v.ValueClone());
            foreach (PhysicalNic p in state.Pnics)
            {
               PhysicalNic.Config pConfig = new PhysicalNic.Config();
               pConfig.Device = p.Device;
               pConfig.Spec = (PhysicalNic.Specification)p.Spec.ValueClone();
               config.Pnic.Append(pConfig);
            }
            config.DnsConfig = (DnsConfig)state.Dns.ValueClone();
            config.IpRouteConfig = (IpRouteConfig)state.Route.Clone();
            config.ConsoleIpRouteConfig = (IpRouteConfig)state.ConsoleRoute.Clone();
         }
         return config;
      }

      #endregion

      #region Network: changes

      private static void CheckName(string name, string what)
      {
         if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("The {0} name must not be empty.", what));
         }
      }

      private static VirtualSwitch.Config SwitchOf(HostNetworkState state, string name)
      {
         VirtualSwitch.Config sw = state.Switches.FirstOrDefault(s => s.Name == name);
         if (sw == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no virtual switch '{0}'.", name));
         }
         return sw;
      }

      private static PortGroup.Specification PortGroupOf(HostNetworkState state, string name)
      {
         PortGroup.Specification pg = state.PortGroups.FirstOrDefault(p => p.Name == name);
         if (pg == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no port group '{0}'.", name));
         }
         return pg;
      }

      /// <summary>A physical adapter serves one switch at most.</summary>
      private static void CheckBridge(HostNetworkState state, string vswitchName, VirtualSwitch.Specification spec)
      {
         foreach (string device in BridgeNics(spec.Bridge))
         {
            if (!state.Pnics.Any(p => p.Device == device))
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no physical adapter '{0}'.", device));
            }
            VirtualSwitch.Config other = state.Switches.FirstOrDefault(s => s.Name != vswitchName && BridgeNics(s.Spec.Bridge).Contains(device));
            if (other != null)
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The adapter '{0}' is in use by '{1}'.", device, other.Name));
            }
         }
      }

      public void AddVirtualSwitch(NetworkSystem ns, string name, VirtualSwitch.Specification spec)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            CheckName(name, "virtual switch");
            if (state.Switches.Any(s => s.Name == name))
            {
               throw new Vmomi.Fault.AlreadyExists(string.Format("The virtual switch '{0}' already exists.", name));
            }
            CheckBridge(state, name, spec);
            VirtualSwitch.Config sw = new VirtualSwitch.Config();
            sw.Name = name;
            sw.Spec = (VirtualSwitch.Specification)spec.ValueClone();
            if (sw.Spec.NumPorts <= 0) sw.Spec.NumPorts = 64;
            if (sw.Spec.Policy == null)
            {
               sw.Spec.Policy = DefaultSwitchPolicy(BridgeNics(sw.Spec.Bridge).ToArray(), new string[0]);
            }
            state.Switches.Add(sw);
         }
         PublishNetwork(state);
      }

      public void UpdateVirtualSwitch(NetworkSystem ns, string name, VirtualSwitch.Specification spec)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            VirtualSwitch.Config sw = SwitchOf(state, name);
            CheckBridge(state, name, spec);
            if (spec.NumPorts <= 0)
            {
               throw new Vmomi.Fault.InvalidArgument("The switch must have at least one port.");
            }
            sw.Spec = (VirtualSwitch.Specification)spec.ValueClone();
            if (sw.Spec.Policy == null)
            {
               sw.Spec.Policy = DefaultSwitchPolicy(BridgeNics(sw.Spec.Bridge).ToArray(), new string[0]);
            }
         }
         PublishNetwork(state);
      }

      public void RemoveVirtualSwitch(NetworkSystem ns, string name)
      {
         HostNetworkState state = NetworkStateOf(ns);
         List<string> removedGroups;
         lock (state)
         {
            VirtualSwitch.Config sw = SwitchOf(state, name);
            removedGroups = state.PortGroups.Where(p => p.VswitchName == name).Select(p => p.Name).ToList();
            if (state.Vnics.Concat(state.ConsoleVnics).Any(v => removedGroups.Contains(v.Portgroup)))
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The virtual switch '{0}' has adapters of the host on it.", name));
            }
            state.Switches.Remove(sw);
            state.PortGroups.RemoveAll(p => p.VswitchName == name);
         }
         PublishNetwork(state);
         foreach (string group in removedGroups) UnpublishVmNetwork(state.Host, group);
      }

      public void AddPortGroup(NetworkSystem ns, PortGroup.Specification spec)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            CheckName(spec.Name, "port group");
            SwitchOf(state, spec.VswitchName);
            if (state.PortGroups.Any(p => p.Name == spec.Name))
            {
               throw new Vmomi.Fault.AlreadyExists(string.Format("The port group '{0}' already exists.", spec.Name));
            }
            CheckVlan(spec.VlanId);
            PortGroup.Specification pg = (PortGroup.Specification)spec.ValueClone();
            if (pg.Policy == null) pg.Policy = new NetworkPolicy();
            state.PortGroups.Add(pg);
         }
         PublishNetwork(state);
         PublishVmNetwork(state, spec.Name);
      }

      private static void CheckVlan(int vlanId)
      {
         if (vlanId < 0 || vlanId > 4095)
         {
            throw new Vmomi.Fault.InvalidArgument("The VLAN ID must be between 0 and 4095.");
         }
      }

      public void UpdatePortGroup(NetworkSystem ns, string name, PortGroup.Specification spec)
      {
         HostNetworkState state = NetworkStateOf(ns);
         string newName = spec.Name ?? name;
         lock (state)
         {
            PortGroup.Specification pg = PortGroupOf(state, name);
            CheckName(newName, "port group");
            if (newName != name && state.PortGroups.Any(p => p.Name == newName))
            {
               throw new Vmomi.Fault.AlreadyExists(string.Format("The port group '{0}' already exists.", newName));
            }
            CheckVlan(spec.VlanId);
            int index = state.PortGroups.IndexOf(pg);
            PortGroup.Specification changed = (PortGroup.Specification)spec.ValueClone();
            changed.Name = newName;
            changed.VswitchName = spec.VswitchName ?? pg.VswitchName;
            SwitchOf(state, changed.VswitchName);
            if (changed.Policy == null) changed.Policy = pg.Policy;
            state.PortGroups[index] = changed;
            foreach (VirtualNic.Config v in state.Vnics.Concat(state.ConsoleVnics).Where(v => v.Portgroup == name))
            {
               v.Portgroup = newName;
            }
         }
         PublishNetwork(state);
         if (newName != name)
         {
            UnpublishVmNetwork(state.Host, name);
            PublishVmNetwork(state, newName);
         }
      }

      public void RemovePortGroup(NetworkSystem ns, string name)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            PortGroup.Specification pg = PortGroupOf(state, name);
            if (state.Vnics.Concat(state.ConsoleVnics).Any(v => v.Portgroup == name))
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The port group '{0}' has an adapter of the host on it.", name));
            }
            state.PortGroups.Remove(pg);
         }
         PublishNetwork(state);
         UnpublishVmNetwork(state.Host, name);
      }

      public string AddVirtualNic(NetworkSystem ns, string portgroup, VirtualNic.Specification spec, bool console)
      {
         HostNetworkState state = NetworkStateOf(ns);
         VirtualNic.Config vnic = new VirtualNic.Config();
         lock (state)
         {
            PortGroupOf(state, portgroup);
            if (state.Vnics.Concat(state.ConsoleVnics).Any(v => v.Portgroup == portgroup))
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The port group '{0}' already has an adapter of the host.", portgroup));
            }
            CheckIp(spec.Ip);
            vnic.Device = console ? "vswif" + (state.NextConsoleVnic++) : "vmk" + (state.NextVnic++);
            vnic.Portgroup = portgroup;
            vnic.Spec = (VirtualNic.Specification)spec.ValueClone();
            // A MAC the caller leaves out is made from the host id's hash and the adapter counter,
            // with 0xc0 for service console adapters and 0x40 for VMkernel ones. The counter has
            // already been incremented at this point, so the first vmk0 gets ...:40:01. Hash codes
            // of strings can differ between runs, so the address need not repeat between them.
            if (vnic.Spec.Mac == null)
            {
               vnic.Spec.Mac = string.Format("00:50:56:{0:x2}:{1:x2}:{2:x2}", Math.Abs(state.Host.Id.GetHashCode()) % 256,
                                             console ? 0xc0 : 0x40, (console ? state.NextConsoleVnic : state.NextVnic));
            }
            (console ? state.ConsoleVnics : state.Vnics).Add(vnic);
         }
         PublishNetwork(state);
         return vnic.Device;
      }

      private static void CheckIp(IpConfig ip)
      {
         if (ip == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The adapter needs an address.");
         }
         if (!ip.Dhcp)
         {
            System.Net.IPAddress address;
            // An older host's migration dialog sends the address alone: the mask is checked when given.
            if (ip.IpAddress == null || !System.Net.IPAddress.TryParse(ip.IpAddress, out address) ||
                (ip.SubnetMask != null && !System.Net.IPAddress.TryParse(ip.SubnetMask, out address)))
            {
               throw new Vmomi.Fault.InvalidArgument("The address or the subnet mask is not valid.");
            }
         }
      }

      public void UpdateVirtualNic(NetworkSystem ns, string device, VirtualNic.Specification spec, bool console)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            VirtualNic.Config vnic = (console ? state.ConsoleVnics : state.Vnics).FirstOrDefault(v => v.Device == device);
            if (vnic == null)
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no adapter '{0}'.", device));
            }
            if (spec.Ip != null)
            {
               CheckIp(spec.Ip);
               vnic.Spec.Ip = (IpConfig)spec.Ip.Clone();
            }
            if (spec.Mac != null)
            {
               vnic.Spec.Mac = spec.Mac;
            }
         }
         PublishNetwork(state);
      }

      public void RemoveVirtualNic(NetworkSystem ns, string device, bool console)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            List<VirtualNic.Config> list = console ? state.ConsoleVnics : state.Vnics;
            VirtualNic.Config vnic = list.FirstOrDefault(v => v.Device == device);
            if (vnic == null)
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no adapter '{0}'.", device));
            }
            if (console && state.ConsoleRoute.GatewayDevice == device)
            {
               throw new Vmomi.Fault.ResourceInUse(string.Format("The adapter '{0}' carries the service console's default gateway.", device));
            }
            list.Remove(vnic);
            if (!console && state.VMotionVnic == device)
            {
               state.VMotionVnic = null;
            }
         }
         PublishNetwork(state);
      }

      public void UpdatePhysicalNicLinkSpeed(NetworkSystem ns, string device, PhysicalNic.LinkSpeedDuplex linkSpeed)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            PhysicalNic pnic = state.Pnics.FirstOrDefault(p => p.Device == device);
            if (pnic == null)
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no physical adapter '{0}'.", device));
            }
            pnic.Spec.LinkSpeed = linkSpeed == null ? null : (PhysicalNic.LinkSpeedDuplex)linkSpeed.Clone();
            // An adapter counts as connected only when it has a LinkSpeed, and that holds only if
            // the data file gave it a positive speed. When linkSpeed is null (auto-negotiation)
            // the stub takes the last valid setting, which by the fixed list above is 1000 Mb full
            // duplex. It negotiates nothing with a link partner. An adapter without a link stays
            // without one whatever is set.
            if (pnic.LinkSpeed != null)
            {
               // A connected adapter runs at the speed set, or negotiates the fastest it can.
               pnic.LinkSpeed = linkSpeed == null ? pnic.ValidLinkSpecification.Last() : (PhysicalNic.LinkSpeedDuplex)linkSpeed.Clone();
            }
         }
         PublishNetwork(state);
      }

      public PhysicalNic.NetworkHintArray QueryNetworkHint(NetworkSystem ns, string[] devices)
      {
         HostNetworkState state = NetworkStateOf(ns);
         PhysicalNic.NetworkHintArray hints = new PhysicalNic.NetworkHintArray();
         lock (state)
         {
            foreach (PhysicalNic pnic in state.Pnics)
            {
               if (devices != null && devices.Length > 0 && !devices.Contains(pnic.Device))
               {
                  continue;
               }
               PhysicalNic.NetworkHint hint = new PhysicalNic.NetworkHint();
               hint.Device = pnic.Device;
               string[] seen;
               if (pnic.LinkSpeed != null && state.Hints.TryGetValue(pnic.Device, out seen))
               {
                  foreach (string s in seen)
                  {
                     string[] parts = s.Split('/');
                     PhysicalNic.NetworkHint.IpNetwork subnet = new PhysicalNic.NetworkHint.IpNetwork();
                     subnet.IpSubnet = parts[0] + (parts.Length > 2 ? "/" + parts[1] : "");
                     subnet.VlanId = parts.Length > 1 ? int.Parse(parts[parts.Length - 1]) : 0;
                     hint.Subnet.Append(subnet);
                  }
               }
               hints.Append(hint);
            }
         }
         return hints;
      }

      public void UpdateDnsConfig(NetworkSystem ns, DnsConfig config)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            if (config.Dhcp && config.VirtualNicDevice != null &&
                !state.Vnics.Concat(state.ConsoleVnics).Any(v => v.Device == config.VirtualNicDevice))
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no adapter '{0}'.", config.VirtualNicDevice));
            }
            foreach (string address in config.Address ?? new StringArray())
            {
               System.Net.IPAddress parsed;
               if (!System.Net.IPAddress.TryParse(address, out parsed))
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a valid DNS server address.", address));
               }
            }
            state.Dns = (DnsConfig)config.ValueClone();
            if (state.Dns.Address == null) state.Dns.Address = new StringArray();
            if (state.Dns.SearchDomain == null) state.Dns.SearchDomain = new StringArray();
         }
         PublishNetwork(state);
      }

      public void UpdateIpRouteConfig(NetworkSystem ns, IpRouteConfig config, bool console)
      {
         HostNetworkState state = NetworkStateOf(ns);
         lock (state)
         {
            System.Net.IPAddress parsed;
            if (!string.IsNullOrEmpty(config.DefaultGateway) && !System.Net.IPAddress.TryParse(config.DefaultGateway, out parsed))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a valid gateway address.", config.DefaultGateway));
            }
            IpRouteConfig route = console ? state.ConsoleRoute : state.Route;
            route.DefaultGateway = config.DefaultGateway;
            if (console && config.GatewayDevice != null)
            {
               if (!state.ConsoleVnics.Any(v => v.Device == config.GatewayDevice))
               {
                  throw new Vmomi.Fault.NotFound(string.Format("The host has no service console adapter '{0}'.", config.GatewayDevice));
               }
               route.GatewayDevice = config.GatewayDevice;
            }
         }
         PublishNetwork(state);
      }

      /// <summary>
      /// Applies the switches, port groups and adapters of the configuration, each by its change
      /// ("add", "edit" or "remove"; unmarked ones are added when new, else edited).
      /// </summary>
      public NetworkConfig.Result UpdateNetworkConfig(NetworkSystem ns, NetworkConfig config, string changeMode)
      {
         NetworkConfig.Result result = new NetworkConfig.Result();
         HostNetworkState state = NetworkStateOf(ns);
         if (config.Vswitch != null)
         {
            foreach (VirtualSwitch.Config sw in config.Vswitch)
            {
               bool exists;
               lock (state) exists = state.Switches.Any(s => s.Name == sw.Name);
               if (sw.ChangeOperation == "remove") RemoveVirtualSwitch(ns, sw.Name);
               else if (exists && sw.ChangeOperation != "add") UpdateVirtualSwitch(ns, sw.Name, sw.Spec);
               else AddVirtualSwitch(ns, sw.Name, sw.Spec);
            }
         }
         if (config.Portgroup != null)
         {
            foreach (PortGroup.Config pg in config.Portgroup)
            {
               bool exists;
               lock (state) exists = state.PortGroups.Any(p => p.Name == pg.Spec.Name);
               if (pg.ChangeOperation == "remove") RemovePortGroup(ns, pg.Spec.Name);
               else if (exists && pg.ChangeOperation != "add") UpdatePortGroup(ns, pg.Spec.Name, pg.Spec);
               else AddPortGroup(ns, pg.Spec);
            }
         }
         foreach (bool console in new[] { false, true })
         {
            VirtualNic.ConfigArray vnics = console ? config.ConsoleVnic : config.Vnic;
            if (vnics == null)
            {
               continue;
            }
            foreach (VirtualNic.Config vnic in vnics)
            {
               if (vnic.ChangeOperation == "remove") RemoveVirtualNic(ns, vnic.Device, console);
               else if (vnic.ChangeOperation == "edit") UpdateVirtualNic(ns, vnic.Device, vnic.Spec, console);
               else
               {
                  string device = AddVirtualNic(ns, vnic.Portgroup, vnic.Spec, console);
                  (console ? result.ConsoleVnicDevice : result.VnicDevice).Append(device);
               }
            }
         }
         if (config.DnsConfig != null) UpdateDnsConfig(ns, config.DnsConfig);
         if (config.IpRouteConfig != null) UpdateIpRouteConfig(ns, config.IpRouteConfig, false);
         if (config.ConsoleIpRouteConfig != null) UpdateIpRouteConfig(ns, config.ConsoleIpRouteConfig, true);
         return result;
      }

      /// <summary>
      /// Publishes the stored state again and reads nothing from any device, so the refresh raises
      /// the same NetworkInfo and cannot pick up a change not made through these calls, unlike a
      /// refresh on a live host, which reloads the network information from the host.
      /// </summary>
      public void RefreshNetworkSystem(NetworkSystem ns)
      {
         PublishNetwork(NetworkStateOf(ns));
      }

      public void SelectVMotionVnic(VMotionSystem vs, string device)
      {
         HostNetworkState state = NetworkStateOf(vs);
         lock (state)
         {
            if (device != null && !state.Vnics.Any(v => v.Device == device))
            {
               throw new Vmomi.Fault.NotFound(string.Format("The host has no VMkernel adapter '{0}'.", device));
            }
            state.VMotionVnic = device;
         }
         PublishNetwork(state);
      }

      public void UpdateVMotionIpConfig(VMotionSystem vs, IpConfig ip)
      {
         HostNetworkState state = NetworkStateOf(vs);
         lock (state)
         {
            VirtualNic.Config vnic = state.Vnics.FirstOrDefault(v => v.Device == state.VMotionVnic);
            if (vnic == null)
            {
               throw new Vmomi.Fault.InvalidState("No adapter is selected for live migration.");
            }
            CheckIp(ip);
            vnic.Spec.Ip = (IpConfig)ip.Clone();
         }
         PublishNetwork(state);
      }

      #endregion

      #region Network: the inventory's networks

      /// <summary>
      /// A machine port group is a network of the host: the datacenter's network of that name,
      /// made when the datacenter has none.
      /// </summary>
      private void PublishVmNetwork(HostNetworkState state, string name)
      {
         lock (state)
         {
            if (state.Vnics.Concat(state.ConsoleVnics).Any(v => v.Portgroup == name))
            {
               return;
            }
         }
         HostSystem host = state.Host;
         if (host.GetNetwork().Any(n => n.GetName() == name))
         {
            return;
         }
         Datacenter dc = DatacenterOf(host);
         if (dc == null)
         {
            return;
         }
         Network network = dc.GetNetwork().FirstOrDefault(n => n.GetName() == name);
         if (network == null)
         {
            network = Add(new Network(mService, NewId("network")));
            network.SetProperty("name", name);
            network.SetProperty("parent", dc);
            network.SetProperty("overallStatus", ManagedEntity.Status.green);
            NetworkArray dcNetworks = Fill(new NetworkArray(), dc.GetNetwork());
            dcNetworks.Append(network);
            dc.SetProperty("network", dcNetworks);
         }
         NetworkArray hostNetworks = Fill(new NetworkArray(), host.GetNetwork());
         hostNetworks.Append(network);
         host.SetProperty("network", hostNetworks);
      }

      /// <summary>The host leaves the network; a network no host and no machine uses leaves the datacenter.</summary>
      private void UnpublishVmNetwork(HostSystem host, string name)
      {
         Network network = host.GetNetwork().FirstOrDefault(n => n.GetName() == name);
         if (network == null)
         {
            return;
         }
         host.SetProperty("network", Fill(new NetworkArray(), host.GetNetwork().Where(n => n != network)));
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         bool used = all.OfType<HostSystem>().Any(h => h.GetNetwork().Contains(network))
                     || all.OfType<VirtualMachine>().Any(vm => vm.GetNetwork().Contains(network));
         Datacenter dc = DatacenterOf(host);
         if (!used && dc != null)
         {
            dc.SetProperty("network", Fill(new NetworkArray(), dc.GetNetwork().Where(n => n != network)));
            lock (mObjects) mObjects.Remove(network.Suid);
         }
      }

      private static Datacenter DatacenterOf(ManagedEntity entity)
      {
         for (ManagedEntity e = entity; e != null; e = e.GetParent())
         {
            if (e is Datacenter)
            {
               return (Datacenter)e;
            }
         }
         return null;
      }

      #endregion
   }
}
