// The server stand-in's provisioning of virtual machines (see
// stubs/Vmomi/VirtualMachine.Customization.cs and stubs/Vmomi/Folder.Provisioning.cs): a clone
// of a machine or template, with its devices, placed where the clone spec says and customized as
// it says; a machine marked as a template and a template marked as a machine again; and a machine
// registered from the configuration file of one the server knows of but does not hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The machines taken out of the inventory whose files are still on a datastore, by their configuration file.</summary>
      private readonly Dictionary<string, XElement> mUnregisteredVms = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);

      /// <summary>Loads the provisioning parts of the data file: the saved customization specs and the unregistered machines.</summary>
      private void LoadProvisioning(XElement data)
      {
         InternalContent.NfcService = Add(new NfcService(mService, "NfcService"));
         LoadCustomization(data);
         LoadUnregisteredVms(data.Element("unregistered"));
         List<VirtualMachine> vms;
         lock (mObjects) vms = mObjects.Values.OfType<VirtualMachine>().ToList();
         foreach (VirtualMachine vm in vms)
         {
            AddDisksAndCards(vm, Data(vm));
         }
         List<ComputeResource> computeResources;
         lock (mObjects) computeResources = mObjects.Values.OfType<ComputeResource>().ToList();
         foreach (ComputeResource cr in computeResources)
         {
            ReachOfHosts(cr);
         }
      }

      /// <summary>
      /// The datastores and networks of a compute resource of the data file: those its hosts
      /// reach, as for a host added later. The new-machine and import wizards offer these.
      /// </summary>
      private void ReachOfHosts(ComputeResource cr)
      {
         HostSystem[] hosts = cr.GetHost().Cast<HostSystem>().ToArray();
         if (cr.GetProperty("datastore") == null)
         {
            cr.SetProperty("datastore", Fill(new DatastoreArray(), hosts.SelectMany(h => h.GetDatastore().Cast<Datastore>()).Distinct()));
         }
         if (cr.GetProperty("network") == null)
         {
            cr.SetProperty("network", Fill(new NetworkArray(), hosts.SelectMany(h => h.GetNetwork().Cast<Network>()).Distinct()));
         }
      }

      /// <summary>
      /// The storage and network devices of a machine of the data file: a SCSI controller with a
      /// disk of the disk size (MB) in the machine's folder on its datastore, and a network card on
      /// each of its networks, connected while the machine runs. A machine that has such devices
      /// already keeps them.
      /// </summary>
      private void AddDisksAndCards(VirtualMachine vm, XElement e)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config == null || config.Hardware == null || config.Hardware.Device == null)
         {
            return;
         }
         VirtualDeviceArray devices = config.Hardware.Device;
         bool on = vm.GetRuntime().PowerState == VirtualMachine.PowerState.poweredOn;
         long? diskMB = (long?)e.Attribute("disk");
         Datastore ds = vm.GetDatastore().FirstOrDefault();
         if (diskMB != null && ds != null && !devices.OfType<VirtualDisk>().Any())
         {
            VirtualLsiLogicController scsi = new VirtualLsiLogicController();
            scsi.Key = 1000;
            scsi.BusNumber = 0;
            scsi.SharedBus = VirtualSCSIController.Sharing.noSharing;
            scsi.DeviceInfo = new Vmomi.Description { Label = "SCSI Controller 0", Summary = "LSI Logic" };
            scsi.Device = new int[] { 2000 };
            devices.Append(scsi);

            VirtualDisk disk = new VirtualDisk();
            disk.Key = 2000;
            disk.ControllerKey = 1000;
            disk.UnitNumber = 0;
            disk.CapacityInKB = diskMB.Value * 1024;
            disk.DeviceInfo = new Vmomi.Description { Label = "Hard Disk 1", Summary = string.Format("{0:N0} KB", disk.CapacityInKB) };
            VirtualDisk.FlatVer2BackingInfo backing = new VirtualDisk.FlatVer2BackingInfo();
            backing.FileName = "[" + ds.GetName() + "] " + VmFileBase(vm) + ".vmdk";
            backing.DiskMode = "persistent";
            backing.Split = false;
            backing.WriteThrough = false;
            disk.Backing = backing;
            devices.Append(disk);
         }
         if (!devices.OfType<VirtualEthernetCard>().Any())
         {
            int n = 0;
            foreach (Network network in vm.GetNetwork())
            {
               VirtualPCNet32 card = new VirtualPCNet32();
               card.Key = 4000 + n;
               card.UnitNumber = 7 + n;
               card.DeviceInfo = new Vmomi.Description { Label = "Network Adapter " + (n + 1), Summary = network.GetName() };
               card.Backing = new VirtualEthernetCard.NetworkBackingInfo { DeviceName = network.GetName() };
               card.Connectable = new VirtualDevice.ConnectInfo { StartConnected = true, Connected = on, AllowGuestControl = true };
               card.AddressType = "generated";
               card.MacAddress = string.Format("00:50:56:{0:x2}:{1:x2}:{2:x2}", (vm.Id.GetHashCode() >> 16) & 0x3f,
                                               (vm.Id.GetHashCode() >> 8) & 0xff, (vm.Id.GetHashCode() + n) & 0xff);
               devices.Append(card);
               n++;
            }
         }
      }

      /// <summary>
      /// Names the file of a disk to be created: in the machine's folder on the datastore of the
      /// path it was given, after its configuration file ("[storage1]" gives "[storage1]
      /// folder/name.vmdk", then name_1.vmdk ...). A file another machine's disk uses is taken too.
      /// </summary>
      private void NameNewDiskFile(VirtualMachine vm, VirtualDisk disk, List<VirtualDevice> devices)
      {
         VirtualDevice.FileBackingInfo backing = disk.Backing as VirtualDevice.FileBackingInfo;
         if (backing == null)
         {
            return;
         }
         string path = (backing.FileName ?? "").Trim();
         if (path.EndsWith(".vmdk", StringComparison.OrdinalIgnoreCase))
         {
            return;
         }
         string dsPart = path.StartsWith("[") && path.IndexOf(']') > 0 ? path.Substring(0, path.IndexOf(']') + 1)
            : "[" + (vm.GetDatastore().Select(d => d.GetName()).FirstOrDefault() ?? "") + "]";
         List<VirtualMachine> others;
         lock (mObjects) others = mObjects.Values.OfType<VirtualMachine>().Where(v => v != vm).ToList();
         IEnumerable<VirtualDevice> otherDevices = others.Select(v => v.GetConfig())
            .Where(c => c != null && c.Hardware != null && c.Hardware.Device != null)
            .SelectMany(c => c.Hardware.Device.Cast<VirtualDevice>());
         HashSet<string> taken = new HashSet<string>(
            devices.Concat(otherDevices).OfType<VirtualDisk>().Where(d => d != disk).Select(d => d.Backing).OfType<VirtualDevice.FileBackingInfo>()
                   .Select(b => b.FileName).Where(f => f != null), StringComparer.OrdinalIgnoreCase);
         string fileBase = VmFileBase(vm);
         string file = dsPart + " " + fileBase + ".vmdk";
         for (int i = 1; taken.Contains(file); i++)
         {
            file = dsPart + " " + fileBase + "_" + i + ".vmdk";
         }
         backing.FileName = file;
      }

      #region Cloning

      /// <summary>
      /// Clones a machine or template: the clone has the source's guest, CPUs, memory, annotation,
      /// hardware version and devices (the spec's configuration changes applied), goes to the
      /// pool, host and datastore of the spec's location (by default the source's), is a template
      /// or a machine as the spec says, is customized with the spec's customization and is powered
      /// on when the spec asks.
      /// </summary>
      public VirtualMachine CloneVm(VirtualMachine source, Folder folder, string name, Vmomi.Vm.CloneSpec spec)
      {
         if (spec == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The clone has no spec.", "spec");
         }
         if (folder == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The clone needs a folder.", "folder");
         }
         Vmomi.Vm.ConfigInfo src = source.GetConfig();
         Vmomi.Vm.RelocateSpec location = spec.Location ?? new Vmomi.Vm.RelocateSpec();
         HostSystem host = location.Host;
         ResourcePool pool = location.Pool;
         if (host == null && pool == null)
         {
            host = source.GetRuntime().Host;
            pool = source.GetResourcePool();
         }
         if (spec.Customization != null && spec.Template)
         {
            throw new Vmomi.Fault.InvalidArgument("A template can't be customized.", "spec.customization");
         }
         Datastore ds = location.Datastore ?? source.GetDatastore().FirstOrDefault();

         Vmomi.Vm.ConfigSpec config = new Vmomi.Vm.ConfigSpec();
         config.Name = name;
         config.GuestId = src.GuestId;
         config.Version = src.Version;
         config.Annotation = src.Annotation;
         config.NumCPUs = src.Hardware == null ? 1 : src.Hardware.NumCPU;
         config.MemoryMB = src.Hardware == null ? 256 : src.Hardware.MemoryMB;
         if (spec.Config != null)
         {
            if (spec.Config.NumCPUs != null) config.NumCPUs = spec.Config.NumCPUs;
            if (spec.Config.MemoryMB != null) config.MemoryMB = spec.Config.MemoryMB;
            if (spec.Config.Annotation != null) config.Annotation = spec.Config.Annotation;
         }
         if (ds != null)
         {
            config.Files = new Vmomi.Vm.FileInfo();
            config.Files.VmPathName = "[" + ds.GetName() + "]";
         }
         VirtualMachine clone = CreateVm(folder, config, pool, host);

         Vmomi.Vm.ConfigInfo info = ChangedCopy(clone.GetConfig());
         info.Hardware = ChangedCopy(info.Hardware);
         if (src.Hardware != null && src.Hardware.Device != null)
         {
            info.Hardware.Device = (VirtualDeviceArray)src.Hardware.Device.ValueClone();
            CopyDisks(clone, info.Hardware.Device, ds, location.Transform);
         }
         info.GuestFullName = src.GuestFullName;
         info.Template = spec.Template;
         clone.SetProperty("config", info);
         clone.SetProperty("network", Fill(new NetworkArray(), source.GetNetwork()));

         XElement srcData = Data(source);
         XElement data = Data(clone);
         if (data.Name != "none")
         {
            data.SetAttributeValue("template", spec.Template ? "true" : null);
            data.SetAttributeValue("guest", src.GuestFullName);
            data.SetAttributeValue("tools", (string)srcData.Attribute("tools"));
            data.SetAttributeValue("disk", (string)srcData.Attribute("disk"));
         }
         Vmomi.Vm.GuestInfo guest = clone.GetGuest();
         Vmomi.Vm.GuestInfo srcGuest = source.GetGuest();
         if (guest != null && srcGuest != null && srcGuest.ToolsStatus_ != Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotInstalled)
         {
            guest = ChangedCopy(guest);
            guest.ToolsStatus_ = Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotRunning;
            guest.GuestId = src.GuestId;
            guest.GuestFullName = src.GuestFullName;
            clone.SetProperty("guest", guest);
         }

         if (spec.Customization != null)
         {
            Customize(clone, spec.Customization);
         }
         if (spec.PowerOn && !spec.Template)
         {
            SetPowerState(clone, VirtualMachine.PowerState.poweredOff, VirtualMachine.PowerState.poweredOn);
         }
         RefreshVmSummary(clone);
         return clone;
      }

      /// <summary>
      /// Gives the cloned disks files of their own in the clone's folder on its datastore, with
      /// the contents of the source's disks; a sparse transformation keeps them growing as used.
      /// </summary>
      private void CopyDisks(VirtualMachine clone, VirtualDeviceArray devices, Datastore ds,
                             Vmomi.Vm.RelocateSpec.Transformation? transform)
      {
         List<VirtualDevice> done = new List<VirtualDevice>();
         foreach (VirtualDevice device in devices)
         {
            VirtualDisk disk = device as VirtualDisk;
            VirtualDevice.FileBackingInfo backing = disk == null ? null : disk.Backing as VirtualDevice.FileBackingInfo;
            if (backing == null)
            {
               done.Add(device);
               continue;
            }
            string source = backing.FileName;
            if (transform == Vmomi.Vm.RelocateSpec.Transformation.sparse && !(backing is VirtualDisk.SparseVer2BackingInfo))
            {
               VirtualDisk.SparseVer2BackingInfo sparse = new VirtualDisk.SparseVer2BackingInfo();
               VirtualDisk.FlatVer2BackingInfo flat = backing as VirtualDisk.FlatVer2BackingInfo;
               sparse.DiskMode = flat == null ? "persistent" : flat.DiskMode;
               backing = sparse;
               disk.Backing = sparse;
            }
            backing.FileName = ds == null ? null : "[" + ds.GetName() + "]";
            NameNewDiskFile(clone, disk, done);
            done.Add(device);
            if (source != null && source.StartsWith("[") && source.IndexOf(']') > 0)
            {
               byte[] content = ReadDisk(NfcPath(source), disk.CapacityInKB * 1024);
               lock (mDiskContents)
               {
                  mDiskContents[NfcPath(backing.FileName)] = content;
               }
            }
         }
      }

      #endregion

      #region Templates

      /// <summary>Makes a powered-off machine a template.</summary>
      public void MarkAsTemplate(VirtualMachine vm)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config.Template)
         {
            throw new Vmomi.Fault.NotSupported(string.Format("'{0}' is already a template.", vm.GetName()));
         }
         if (vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOff)
         {
            throw new Vmomi.Fault.InvalidPowerState("Only a powered-off virtual machine can be marked as a template.");
         }
         config = ChangedCopy(config);
         config.Template = true;
         vm.SetProperty("config", config);
         XElement e = Data(vm);
         if (e.Name != "none") e.SetAttributeValue("template", "true");
         // A template stands in no resource pool: it is shown under its folder only.
         ResourcePool pool = vm.GetResourcePool();
         if (pool != null)
         {
            pool.SetProperty("vm", Fill(new VirtualMachineArray(), pool.GetVm().Where(v => v != vm)));
            vm.SetProperty("resourcePool", null);
            if (e.Name != "none") e.SetAttributeValue("pool", null);
         }
         RefreshVmSummary(vm);
      }

      /// <summary>
      /// Makes a template a machine again, in the pool given, on the host given or the first
      /// connected host of the pool's compute resource.
      /// </summary>
      public void MarkAsVirtualMachine(VirtualMachine vm, ResourcePool pool, HostSystem host)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (!config.Template)
         {
            throw new Vmomi.Fault.NotSupported(string.Format("'{0}' is not a template.", vm.GetName()));
         }
         if (pool == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The virtual machine needs a resource pool.", "pool");
         }
         if (host == null)
         {
            host = pool.GetOwner().GetHost().FirstOrDefault(HostIsUp);
         }
         if (host == null || ComputeResourceOfHost(host) != pool.GetOwner())
         {
            throw new Vmomi.Fault.InvalidArgument("The host is not in the resource pool's compute resource.", "host");
         }
         CheckHostIsUp(host);

         ResourcePool oldPool = vm.GetResourcePool();
         if (oldPool != pool)
         {
            if (oldPool != null)
            {
               oldPool.SetProperty("vm", Fill(new VirtualMachineArray(), oldPool.GetVm().Where(v => v != vm)));
            }
            pool.SetProperty("vm", Fill(new VirtualMachineArray(), pool.GetVm().Concat(new[] { vm })));
            vm.SetProperty("resourcePool", pool);
         }
         HostSystem oldHost = vm.GetRuntime().Host;
         if (oldHost != host)
         {
            if (oldHost != null)
            {
               oldHost.SetProperty("vm", Fill(new VirtualMachineArray(), oldHost.GetVm().Where(v => v != vm)));
            }
            host.SetProperty("vm", Fill(new VirtualMachineArray(), host.GetVm().Concat(new[] { vm })));
            Vmomi.Vm.RuntimeInfo runtime = ChangedCopy(vm.GetRuntime());
            runtime.Host = host;
            vm.SetProperty("runtime", runtime);
         }
         config = ChangedCopy(config);
         config.Template = false;
         vm.SetProperty("config", config);
         XElement e = Data(vm);
         if (e.Name != "none")
         {
            e.SetAttributeValue("template", null);
            e.SetAttributeValue("host", host.Id);
            e.SetAttributeValue("pool", pool.Id);
         }
         RefreshVmSummary(vm);
      }

      #endregion

      #region Registering

      private static readonly Regex sVmxPath = new Regex(@"^\[([^\]]+)\]\s*(.+)$");

      /// <summary>The configuration file of a machine: "[datastore] folder/name.vmx", ".vmtx" for a template.</summary>
      private static string ConfigFilePath(VirtualMachine vm)
      {
         Datastore ds = vm.GetDatastore().FirstOrDefault();
         bool template = vm.GetConfig() != null && vm.GetConfig().Template;
         return "[" + (ds == null ? "" : ds.GetName()) + "] " + VmFileBase(vm) + (template ? ".vmtx" : ".vmx");
      }

      /// <summary>
      /// The folder and name of a machine's files ("folder/name"): those of its configuration
      /// file, which keep the name it had when they were made; "name/name" when it has none.
      /// </summary>
      private static string VmFileBase(VirtualMachine vm)
      {
         Vmomi.Vm.FileInfo files = vm.GetConfig() == null ? null : vm.GetConfig().Files;
         Match m = sVmxPath.Match(files == null || files.VmPathName == null ? "" : files.VmPathName);
         return m.Success && m.Groups[2].Value.Contains("/") ? System.IO.Path.ChangeExtension(m.Groups[2].Value, null)
            : vm.GetName() + "/" + vm.GetName();
      }

      /// <summary>
      /// Registers the machine whose configuration file is at the datastore path: one the server
      /// holds already is refused (AlreadyExists), a file it knows nothing of is not found. The
      /// machine goes into the folder under the name given (by default its old name), as a
      /// template or a machine, in the pool and on the host given.
      /// </summary>
      public VirtualMachine RegisterVm(Folder folder, string path, string name, bool asTemplate, ResourcePool pool, HostSystem host)
      {
         CheckFolderHolds(folder, "VirtualMachine");
         Match m = sVmxPath.Match(path ?? "");
         if (!m.Success || !(path.EndsWith(".vmx", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".vmtx", StringComparison.OrdinalIgnoreCase)))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not the path of a virtual machine's configuration file.", path), "path");
         }
         List<VirtualMachine> all;
         lock (mObjects) all = mObjects.Values.OfType<VirtualMachine>().ToList();
         VirtualMachine registered = all.FirstOrDefault(v => string.Equals(ConfigFilePath(v), path.Trim(), StringComparison.OrdinalIgnoreCase));
         if (registered != null)
         {
            throw new Vmomi.Fault.AlreadyExists(string.Format("The virtual machine '{0}' is already registered.", registered.GetName()));
         }
         XElement data;
         if (!mUnregisteredVms.TryGetValue(path.Trim(), out data))
         {
            throw new Vmomi.Fault.FileNotFound(string.Format("The file '{0}' was not found.", path));
         }

         Datastore ds = null;
         lock (mObjects) ds = mObjects.Values.OfType<Datastore>().FirstOrDefault(d => d.GetName() == m.Groups[1].Value);
         Vmomi.Vm.ConfigSpec config = new Vmomi.Vm.ConfigSpec();
         config.Name = string.IsNullOrEmpty(name) ? (string)data.Attribute("name") : name;
         config.GuestId = (string)data.Attribute("guestId");
         config.Version = (string)data.Attribute("hw");
         config.Annotation = (string)data.Attribute("annotation");
         config.NumCPUs = (int?)data.Attribute("cpu") ?? 1;
         config.MemoryMB = (long?)data.Attribute("memory") ?? 256;
         if (ds != null)
         {
            config.Files = new Vmomi.Vm.FileInfo();
            config.Files.VmPathName = "[" + ds.GetName() + "]";
         }
         if (pool == null && host == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The virtual machine needs a host or a resource pool.", "pool");
         }
         VirtualMachine vm = CreateVm(folder, config, pool, host);
         Vmomi.Vm.ConfigInfo info = ChangedCopy(vm.GetConfig());
         info.Hardware = ChangedCopy(info.Hardware);
         info.Hardware.Device = Fill(new VirtualDeviceArray(), info.Hardware.Device);
         info.GuestFullName = (string)data.Attribute("guest");
         info.Template = asTemplate;
         // The files stay where they are: the configuration file is the one registered.
         info.Files = ChangedCopy(info.Files);
         info.Files.VmPathName = path.Trim();
         info.Files.SnapshotDirectory = info.Files.SuspendDirectory = info.Files.LogDirectory
            = path.Trim().Substring(0, path.Trim().LastIndexOf('/') + 1);
         vm.SetProperty("config", info);
         AddDisksAndCards(vm, data);
         vm.SetProperty("config", info);
         XElement e = Data(vm);
         if (e.Name != "none")
         {
            e.SetAttributeValue("guest", info.GuestFullName);
            e.SetAttributeValue("template", asTemplate ? "true" : null);
            e.SetAttributeValue("disk", (string)data.Attribute("disk"));
         }
         mUnregisteredVms.Remove(path.Trim());
         RefreshVmSummary(vm);
         return vm;
      }

      /// <summary>The configuration files of the machines the server knows of but does not hold, on a datastore.</summary>
      internal IEnumerable<string> UnregisteredVmFiles(Datastore ds)
      {
         string prefix = "[" + ds.GetName() + "] ";
         return mUnregisteredVms.Keys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
      }

      /// <summary>
      /// Reads the machines of the data file's unregistered section: a machine's files left on a
      /// datastore, with what its configuration file says of it.
      /// </summary>
      private void LoadUnregisteredVms(XElement section)
      {
         if (section == null)
         {
            return;
         }
         foreach (XElement e in section.Elements("vm"))
         {
            string dsId = (string)e.Attribute("datastore");
            Datastore ds = Find("Datastore", dsId) as Datastore;
            if (ds == null)
            {
               continue;
            }
            string vmName = (string)e.Attribute("name");
            bool template = (bool?)e.Attribute("template") ?? false;
            mUnregisteredVms["[" + ds.GetName() + "] " + vmName + "/" + vmName + (template ? ".vmtx" : ".vmx")] = e;
         }
      }

      #endregion
   }
}
