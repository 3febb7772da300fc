// The server stand-in's summaries (see StandInServer.cs): after the inventory is loaded, every
// virtual machine, host, resource pool, datastore and network gets the summary the client's lists
// and summary pages read, made from the inventory data file (stubs/Server/inventory.xml) and the
// objects' properties. When a property a summary is made from changes, the summary is made again
// and set, so its change is raised like any other. The custom attribute definitions and values
// are kept here too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private const long MB = 1024 * 1024;

      /// <summary>The data file element of every entity, by entity.</summary>
      private readonly Dictionary<ManagedObject, XElement> mEntityData = new Dictionary<ManagedObject, XElement>();
      private int mNextFieldKey = 1;

      /// <summary>True while the summaries are first made, so changes are not followed yet.</summary>
      private bool mLoadingSummaries;

      #region Loading

      private void LoadSummaries(XElement data)
      {
         mLoadingSummaries = true;
         foreach (XElement e in data.Element("folder").DescendantsAndSelf().Where(x => x.Attribute("id") != null))
         {
            ManagedObject mo;
            lock (mObjects)
            {
               mo = mObjects.Values.FirstOrDefault(o => o.Id == (string)e.Attribute("id"));
            }
            if (mo != null)
            {
               mEntityData[mo] = e;
            }
         }

         LoadCustomFields(data.Element("customFields"));

         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (VirtualMachine vm in all.OfType<VirtualMachine>())
         {
            LoadVmDetails(vm, Data(vm));
         }
         foreach (HostSystem host in all.OfType<HostSystem>())
         {
            LoadHostDetails(host, Data(host));
         }
         foreach (ResourcePool pool in all.OfType<ResourcePool>())
         {
            pool.SetProperty("config", LoadPoolConfig(pool, Data(pool)));
         }

         RefreshStorageAndNetworkLists();
         foreach (VirtualMachine vm in all.OfType<VirtualMachine>()) RefreshVmSummary(vm);
         foreach (HostSystem host in all.OfType<HostSystem>()) RefreshHostSummary(host);
         foreach (ResourcePool pool in all.OfType<ResourcePool>()) RefreshPoolSummary(pool);
         foreach (Datastore ds in all.OfType<Datastore>()) RefreshDatastoreSummary(ds);
         foreach (Network net in all.OfType<Network>()) RefreshNetworkSummary(net);
         mLoadingSummaries = false;
      }

      private XElement Data(ManagedObject mo)
      {
         XElement e;
         return mEntityData.TryGetValue(mo, out e) ? e : new XElement("none");
      }

      private static int? IntAttr(XElement e, string name)
      {
         return (int?)e.Attribute(name);
      }

      private void LoadVmDetails(VirtualMachine vm, XElement e)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config != null)
         {
            config.Annotation = (string)e.Attribute("annotation") ?? "";
            config.Uuid = (string)e.Attribute("uuid") ?? Guid.NewGuid().ToString();
            if (config.Hardware == null)
            {
               config.Hardware = new Vmomi.Vm.VirtualHardware();
            }
            config.Hardware.NumCPU = IntAttr(e, "cpu") ?? 1;
            config.Hardware.MemoryMB = IntAttr(e, "memory") ?? 256;

            // A machine reserves nothing and has no limit; its shares follow its size.
            ResourceConfigSpec rc = new ResourceConfigSpec();
            rc.Entity = vm;
            rc.ChangeVersion = "1";
            rc.CpuAllocation = new ResourceAllocationInfo();
            rc.CpuAllocation.Reservation = 0;
            rc.CpuAllocation.Limit = -1;
            rc.CpuAllocation.Shares = Shares(null, 1000 * config.Hardware.NumCPU);
            rc.MemoryAllocation = new ResourceAllocationInfo();
            rc.MemoryAllocation.Reservation = 0;
            rc.MemoryAllocation.Limit = -1;
            rc.MemoryAllocation.Shares = Shares(null, 10 * config.Hardware.MemoryMB);
            vm.SetProperty("resourceConfig", rc);
         }
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         if (runtime != null)
         {
            runtime.ConnectionState = VirtualMachine.ConnectionState.connected;
            if (runtime.PowerState == VirtualMachine.PowerState.poweredOn)
            {
               runtime.BootTime = (DateTime?)e.Attribute("bootTime") ?? DateTime.Now;
            }
         }
         if (vm.GetGuest() == null)
         {
            // What the guest's tools report; a machine without tools reports nothing but that.
            Vmomi.Vm.GuestInfo guest = new Vmomi.Vm.GuestInfo();
            guest.ToolsStatus_ = (bool?)e.Attribute("tools") ?? false
               ? Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotRunning : Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotInstalled;
            if (guest.ToolsStatus_ != Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotInstalled)
            {
               guest.GuestId = config == null ? null : config.GuestId;
               guest.GuestFullName = config == null ? null : config.GuestFullName;
               guest.HostName = (string)e.Attribute("dnsName");
               guest.IpAddress = (string)e.Attribute("ip");
            }
            vm.SetProperty("guest", FollowPowerState(guest, runtime));
         }
      }

      private void LoadHostDetails(HostSystem host, XElement e)
      {
         Vmomi.Host.Summary summary = host.GetSummary();
         if (summary != null && summary.Hardware != null)
         {
            summary.Hardware.Vendor = (string)e.Attribute("vendor");
            summary.Hardware.Model = (string)e.Attribute("model");
            summary.Hardware.CpuModel = (string)e.Attribute("cpuModel");
            summary.Hardware.NumNics = IntAttr(e, "nics") ?? host.GetNetwork().Count;
         }
         Vmomi.Host.RuntimeInfo runtime = host.GetRuntime();
         if (runtime != null && runtime.ConnectionState == HostSystem.ConnectionState.connected)
         {
            runtime.BootTime = (DateTime?)e.Attribute("bootTime") ?? DateTime.Now;

            // One sensor stands for the whole system; its health comes from the data file.
            Vmomi.Host.NumericSensorInfo sensor = new Vmomi.Host.NumericSensorInfo();
            sensor.Name = host.GetName();
            sensor.SensorType_ = "system";
            string health = (string)e.Attribute("health") ?? "green";
            sensor.HealthState_ = new ElementDescription { Key = health, Label = health, Summary = health };
            runtime.HealthSystemRuntime = new Vmomi.Host.HealthSystemRuntime();
            runtime.HealthSystemRuntime.SystemHealthInfo = new Vmomi.Host.SystemHealthInfo();
            runtime.HealthSystemRuntime.SystemHealthInfo.NumericSensorInfo = new Vmomi.Host.NumericSensorInfoArray();
            runtime.HealthSystemRuntime.SystemHealthInfo.NumericSensorInfo.Append(sensor);
         }
      }

      private static SharesInfo Shares(string level, int normal)
      {
         SharesInfo shares = new SharesInfo();
         shares.Level_ = (SharesInfo.Level)Enum.Parse(typeof(SharesInfo.Level), level ?? "normal");
         int factor = shares.Level_ == SharesInfo.Level.low ? 1 : shares.Level_ == SharesInfo.Level.high ? 4 : 2;
         shares.Shares = normal / 2 * factor;
         return shares;
      }

      /// <summary>
      /// A pool's reservations (CPU in MHz, memory in MB), limits (-1 for none), shares and
      /// expandable reservation. A root pool reserves and is limited to what its hosts have.
      /// </summary>
      private ResourceConfigSpec LoadPoolConfig(ResourcePool pool, XElement e)
      {
         bool root = !(pool.GetParent() is ResourcePool);
         long cpuCapacity = 0, memCapacity = 0;
         if (root && pool.GetOwner() != null)
         {
            foreach (HostSystem host in pool.GetOwner().GetHost())
            {
               Vmomi.Host.HardwareSummary hw = host.GetSummary().Hardware;
               cpuCapacity += (long)hw.CpuMhz * hw.NumCpuCores;
               memCapacity += hw.MemorySize / MB;
            }
         }

         ResourceConfigSpec config = new ResourceConfigSpec();
         config.Entity = pool;
         config.ChangeVersion = "1";
         config.LastModified = DateTime.Now;
         config.CpuAllocation = new ResourceAllocationInfo();
         config.CpuAllocation.Reservation = root ? cpuCapacity : (long?)e.Attribute("cpuReservation") ?? 0;
         config.CpuAllocation.Limit = root ? cpuCapacity : (long?)e.Attribute("cpuLimit") ?? -1;
         config.CpuAllocation.ExpandableReservation = !root && ((bool?)e.Attribute("expandable") ?? true);
         config.CpuAllocation.Shares = Shares((string)e.Attribute("cpuShares"), 4000);
         config.MemoryAllocation = new ResourceAllocationInfo();
         config.MemoryAllocation.Reservation = root ? memCapacity : (long?)e.Attribute("memReservation") ?? 0;
         config.MemoryAllocation.Limit = root ? memCapacity : (long?)e.Attribute("memLimit") ?? -1;
         config.MemoryAllocation.ExpandableReservation = !root && ((bool?)e.Attribute("expandable") ?? true);
         config.MemoryAllocation.Shares = Shares((string)e.Attribute("memShares"), 163840);
         return config;
      }

      #endregion

      #region Following changes

      private static readonly HashSet<string> VmSummarySources = new HashSet<string>
         { "name", "runtime", "config", "guest", "customValue", "overallStatus", "datastore", "network", "resourcePool" };
      private static readonly HashSet<string> HostSummarySources = new HashSet<string>
         { "name", "runtime", "customValue", "overallStatus", "vm" };

      /// <summary>
      /// A change of a property a summary is made from makes the summary again. Called by the
      /// service for every property change, before the change is raised.
      /// </summary>
      internal void PropertyChanged(ManagedObject mo, string name)
      {
         if (mLoadingSummaries || name == "summary")
         {
            return;
         }
         VirtualMachine vm = mo as VirtualMachine;
         if (vm != null && VmSummarySources.Contains(name))
         {
            if (name == "runtime")
            {
               FollowPowerState(vm);
            }
            RefreshVmSummary(vm);
            if (vm.GetRuntime() != null && vm.GetRuntime().Host != null)
            {
               RefreshHostSummary(vm.GetRuntime().Host);
            }
            for (ResourcePool pool = vm.GetResourcePool(); pool != null; pool = pool.GetParent() as ResourcePool)
            {
               RefreshPoolSummary(pool);
            }
            if (name == "datastore" || name == "network")
            {
               RefreshStorageAndNetworkLists();
            }
            return;
         }
         HostSystem host = mo as HostSystem;
         if (host != null && HostSummarySources.Contains(name))
         {
            RefreshHostSummary(host);
            if (name == "vm")
            {
               RefreshStorageAndNetworkLists();
            }
            return;
         }
         ResourcePool rp = mo as ResourcePool;
         if (rp != null && (name == "name" || name == "config" || name == "vm" || name == "resourcePool"))
         {
            for (ResourcePool pool = rp; pool != null; pool = pool.GetParent() as ResourcePool)
            {
               RefreshPoolSummary(pool);
            }
            return;
         }
         if (mo is Datastore && (name == "name" || name == "host" || name == "vm"))
         {
            if (name == "name") RefreshDatastoreSummary((Datastore)mo);
            return;
         }
         if (mo is Network && name == "name")
         {
            RefreshNetworkSummary((Network)mo);
         }
      }

      /// <summary>
      /// A machine that is powered on has booted now; one that is off has no boot time. The
      /// guest's tools run while the machine runs.
      /// </summary>
      private static void FollowPowerState(VirtualMachine vm)
      {
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         if (runtime == null)
         {
            return;
         }
         if (runtime.PowerState == VirtualMachine.PowerState.poweredOn)
         {
            if (runtime.BootTime == null) runtime.BootTime = DateTime.Now;
         }
         else
         {
            runtime.BootTime = null;
         }
         Vmomi.Vm.GuestInfo guest = vm.GetGuest();
         if (guest != null)
         {
            Vmomi.Vm.GuestInfo followed = FollowPowerState((Vmomi.Vm.GuestInfo)guest.Clone(), runtime);
            if (followed.ToolsStatus_ != guest.ToolsStatus_)
            {
               vm.SetProperty("guest", followed);
            }
         }
      }

      /// <summary>Installed tools run while the machine runs and stop when it stops.</summary>
      private static Vmomi.Vm.GuestInfo FollowPowerState(Vmomi.Vm.GuestInfo guest, Vmomi.Vm.RuntimeInfo runtime)
      {
         bool running = runtime != null && runtime.PowerState == VirtualMachine.PowerState.poweredOn;
         if (guest.ToolsStatus_ == Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotInstalled)
         {
            return guest;
         }
         if (!running)
         {
            guest.ToolsStatus_ = Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotRunning;
         }
         else if (guest.ToolsStatus_ == Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotRunning)
         {
            guest.ToolsStatus_ = Vmomi.Vm.GuestInfo.ToolsStatus.toolsOk;
         }
         guest.GuestState = running ? "running" : "notRunning";
         return guest;
      }

      #endregion

      #region Summaries

      private static bool IsRunning(VirtualMachine vm)
      {
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         return runtime != null && runtime.PowerState == VirtualMachine.PowerState.poweredOn;
      }

      /// <summary>The CPU (MHz) and host memory (MB) a running machine uses now; none when off.</summary>
      private void VmUsage(VirtualMachine vm, out int cpu, out int memory)
      {
         XElement e = Data(vm);
         cpu = 0;
         memory = 0;
         if (IsRunning(vm))
         {
            cpu = IntAttr(e, "cpuUsage") ?? 0;
            memory = IntAttr(e, "memUsage") ?? IntAttr(e, "memory") ?? 0;
         }
      }

      private void RefreshVmSummary(VirtualMachine vm)
      {
         XElement e = Data(vm);
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         bool running = IsRunning(vm);

         Vmomi.Vm.Summary summary = new Vmomi.Vm.Summary();
         summary.Vm = vm;
         summary.Runtime = runtime;
         summary.OverallStatus = vm.GetOverallStatus();
         summary.CustomValue = vm.GetCustomValue();

         Vmomi.Vm.ConfigSummary cs = new Vmomi.Vm.ConfigSummary();
         cs.Name = vm.GetName();
         if (config != null)
         {
            cs.Template = config.Template;
            cs.GuestId = config.GuestId;
            cs.GuestFullName = config.GuestFullName;
            cs.Annotation = config.Annotation;
            cs.Uuid = config.Uuid;
         }
         DatastoreArray datastores = vm.GetDatastore();
         cs.VmPathName = string.Format("[{0}] {1}/{1}.vmx", datastores.Count > 0 ? datastores[0].GetName() : "", vm.GetName());
         if (config != null && config.Hardware != null)
         {
            cs.MemorySizeMB = config.Hardware.MemoryMB;
            cs.NumCpu = config.Hardware.NumCPU;
         }
         cs.NumEthernetCards = IntAttr(e, "nics") ?? vm.GetNetwork().Count;
         // Every machine counts exactly one virtual disk in this stub, however its hardware is set
         // up; a real server counts the virtual disks in the machine's hardware.
         cs.NumVirtualDisks = 1;
         summary.Config = cs;

         Vmomi.Vm.GuestInfo guestInfo = vm.GetGuest();
         bool toolsRunning = guestInfo != null && guestInfo.ToolsStatus_ != Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotInstalled
            && guestInfo.ToolsStatus_ != Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotRunning;
         Vmomi.Vm.GuestSummary guest = new Vmomi.Vm.GuestSummary();
         guest.GuestId = cs.GuestId;
         if (guestInfo != null)
         {
            guest.ToolsStatus = guestInfo.ToolsStatus_;
            if (running && toolsRunning)
            {
               guest.GuestFullName = guestInfo.GuestFullName;
               guest.HostName = guestInfo.HostName;
               guest.IpAddress = guestInfo.IpAddress;
            }
         }
         summary.Guest = guest;

         int cpu, memory;
         VmUsage(vm, out cpu, out memory);
         Vmomi.Vm.QuickStats stats = new Vmomi.Vm.QuickStats();
         stats.OverallCpuUsage = cpu;
         stats.HostMemoryUsage = memory;
         stats.GuestMemoryUsage = running && toolsRunning ? IntAttr(e, "guestMem") ?? 0 : 0;
         stats.GuestHeartbeatStatus = running && toolsRunning ? ManagedEntity.Status.green : ManagedEntity.Status.gray;
         summary.QuickStats_ = stats;

         Vmomi.Vm.StorageSummary storage = new Vmomi.Vm.StorageSummary();
         storage.Committed = (IntAttr(e, "disk") ?? 0) * MB;
         summary.Storage = storage;

         vm.SetProperty("summary", summary);
      }

      /// <summary>
      /// A host's usage is its own (the data file's cpuUsage and memUsage) and that of the
      /// machines running on it.
      /// </summary>
      private void RefreshHostSummary(HostSystem host)
      {
         Vmomi.Host.Summary old = host.GetSummary();
         if (old == null)
         {
            return;
         }
         XElement e = Data(host);
         Vmomi.Host.Summary summary = (Vmomi.Host.Summary)old.Clone();
         summary.Host = host;
         summary.Runtime = host.GetRuntime();
         summary.OverallStatus = host.GetOverallStatus();
         summary.CustomValue = host.GetCustomValue();
         summary.ManagementServerIp = (string)mSettings.Attribute("host");

         Vmomi.Host.ConfigSummary config = new Vmomi.Host.ConfigSummary();
         config.Name = host.GetName();
         config.Port = 902;
         config.VmotionEnabled = (bool?)e.Attribute("vmotion") ?? false;
         config.Product = HostProduct(e);
         summary.Config = config;

         Vmomi.Host.QuickStats stats = new Vmomi.Host.QuickStats();
         if (summary.Runtime != null && summary.Runtime.ConnectionState == HostSystem.ConnectionState.connected)
         {
            int cpu = IntAttr(e, "cpuUsage") ?? 0, memory = IntAttr(e, "memUsage") ?? 0;
            foreach (VirtualMachine vm in host.GetVm())
            {
               int vmCpu, vmMemory;
               VmUsage(vm, out vmCpu, out vmMemory);
               cpu += vmCpu;
               memory += vmMemory;
            }
            stats.OverallCpuUsage = cpu;
            stats.OverallMemoryUsage = memory;
         }
         SetFairness(host, stats);
         summary.QuickStats_ = stats;
         host.SetProperty("summary", summary);
      }

      /// <summary>The machines of a pool and of the pools below it.</summary>
      private static IEnumerable<VirtualMachine> PoolVms(ResourcePool pool)
      {
         return pool.GetVm().Concat(pool.GetResourcePool().SelectMany(p => PoolVms(p)));
      }

      private static ResourcePoolResourceUsage Usage(ResourceAllocationInfo allocation, IEnumerable<ResourcePool> children,
                                                     Func<ResourceConfigSpec, ResourceAllocationInfo> childAllocation,
                                                     long usage, long unit)
      {
         ResourcePoolResourceUsage result = new ResourcePoolResourceUsage();
         long reservation = (allocation.Reservation ?? 0) * unit;
         long used = 0;
         foreach (ResourcePool child in children)
         {
            ResourceConfigSpec childConfig = child.GetConfig();
            if (childConfig != null) used += (childAllocation(childConfig).Reservation ?? 0) * unit;
         }
         // Only the child pools' reservations count as used here, and the machines' share is
         // always 0. On a real server, reservationUsed also includes the reservations of the
         // pool's machines, and reservationUsedForVm sums them. Because of this, UnreservedForVm
         // here always equals UnreservedForPool.
         result.ReservationUsed = used;
         result.ReservationUsedForVm = 0;
         result.UnreservedForPool = Math.Max(0, reservation - used);
         result.UnreservedForVm = result.UnreservedForPool;
         result.OverallUsage = usage * unit;
         result.MaxUsage = allocation.Limit == null || allocation.Limit < 0 ? reservation : allocation.Limit.Value * unit;
         return result;
      }

      private void RefreshPoolSummary(ResourcePool pool)
      {
         ResourceConfigSpec config = pool.GetConfig();
         if (config == null)
         {
            return;
         }
         long cpu = 0, memory = 0;
         foreach (VirtualMachine vm in PoolVms(pool))
         {
            int vmCpu, vmMemory;
            VmUsage(vm, out vmCpu, out vmMemory);
            cpu += vmCpu;
            memory += vmMemory;
         }
         ResourcePool.RuntimeInfo runtime = new ResourcePool.RuntimeInfo();
         runtime.Cpu = Usage(config.CpuAllocation, pool.GetResourcePool(), c => c.CpuAllocation, cpu, 1);
         runtime.Memory = Usage(config.MemoryAllocation, pool.GetResourcePool(), c => c.MemoryAllocation, memory, MB);
         runtime.OverallStatus = pool.GetOverallStatus();

         ResourcePool.Summary summary = new ResourcePool.Summary();
         summary.Name = pool.GetName();
         summary.Config = config;
         summary.Runtime = runtime;
         pool.SetProperty("runtime", runtime);
         pool.SetProperty("summary", summary);
      }

      private void RefreshDatastoreSummary(Datastore ds)
      {
         Datastore.Summary old = ds.GetSummary();
         if (old == null)
         {
            return;
         }
         Datastore.Summary summary = (Datastore.Summary)old.Clone();
         summary.Datastore = ds;
         summary.Name = ds.GetName();
         Datastore.HostMountArray hosts = (Datastore.HostMountArray)ds.GetProperty("host");
         summary.MultipleHostAccess = hosts != null && hosts.Count > 1;
         ds.SetProperty("summary", summary);
      }

      private void RefreshNetworkSummary(Network net)
      {
         Network.Summary summary = new Network.Summary();
         summary.Network = net;
         summary.Name = net.GetName();
         // Every network is accessible in this stub. A real server sets this only when at least
         // one host is configured to provide the network.
         summary.Accessible = true;
         net.SetProperty("summary", summary);
      }

      /// <summary>
      /// The hosts that mount each datastore and reach each network, and the machines stored on
      /// each datastore and attached to each network.
      /// </summary>
      private void RefreshStorageAndNetworkLists()
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         List<HostSystem> hosts = all.OfType<HostSystem>().ToList();
         List<VirtualMachine> vms = all.OfType<VirtualMachine>().ToList();
         foreach (Datastore ds in all.OfType<Datastore>())
         {
            Datastore.HostMountArray mounts = new Datastore.HostMountArray();
            foreach (HostSystem host in hosts.Where(h => h.GetDatastore().Contains(ds)))
            {
               Datastore.HostMount mount = new Datastore.HostMount();
               mount.Key = host;
               mount.MountInfo = new Vmomi.Host.MountInfo();
               mount.MountInfo.Path = "/vmfs/volumes/" + ds.Id;
               // As with the host configuration's mounts, every datastore mount is read-write and
               // accessible here, where a real server reports each host's actual mount mode and
               // state.
               mount.MountInfo.AccessMode_ = "readWrite";
               mount.MountInfo.Accessible = true;
               mounts.Append(mount);
            }
            SetIfChanged(ds, "host", mounts, m => m.Key);
            SetIfChanged(ds, "vm", Fill(new VirtualMachineArray(), vms.Where(v => v.GetDatastore().Contains(ds))), v => v);
         }
         foreach (Network net in all.OfType<Network>())
         {
            SetIfChanged(net, "host", Fill(new HostSystemArray(), hosts.Where(h => h.GetNetwork().Contains(net))), h => h);
            SetIfChanged(net, "vm", Fill(new VirtualMachineArray(), vms.Where(v => v.GetNetwork().Contains(net))), v => v);
         }
      }

      /// <summary>Sets an array property unless it holds the same objects already.</summary>
      private static void SetIfChanged<T>(ManagedObject mo, string name, DataArray<T> value, Func<T, object> key)
      {
         DataArray<T> old = mo.GetProperty(name) as DataArray<T>;
         if (old != null && old.Select(key).SequenceEqual(value.Select(key)))
         {
            return;
         }
         mo.SetProperty(name, value);
      }

      #endregion

      #region Configuration

      /// <summary>The allocation with what the change sets; unset parts stay.</summary>
      private static ResourceAllocationInfo Merge(ResourceAllocationInfo old, ResourceAllocationInfo change)
      {
         if (change == null)
         {
            return old;
         }
         ResourceAllocationInfo merged = (ResourceAllocationInfo)old.Clone();
         if (change.Reservation != null)
         {
            if (change.Reservation < 0)
            {
               throw new Vmomi.Fault.InvalidArgument("The reservation must not be negative.");
            }
            merged.Reservation = change.Reservation;
         }
         if (change.Limit != null) merged.Limit = change.Limit;
         if (change.ExpandableReservation != null) merged.ExpandableReservation = change.ExpandableReservation;
         if (change.Shares != null) merged.Shares = change.Shares;
         if (merged.Limit != null && merged.Limit >= 0 && merged.Reservation > merged.Limit)
         {
            throw new Vmomi.Fault.InvalidArgument("The reservation must not be more than the limit.");
         }
         return merged;
      }

      private static ResourceConfigSpec Merge(ResourceConfigSpec old, ResourceConfigSpec change)
      {
         ResourceConfigSpec merged = (ResourceConfigSpec)old.Clone();
         if (change != null)
         {
            merged.CpuAllocation = Merge(old.CpuAllocation, change.CpuAllocation);
            merged.MemoryAllocation = Merge(old.MemoryAllocation, change.MemoryAllocation);
         }
         merged.ChangeVersion = (int.Parse(old.ChangeVersion ?? "0") + 1).ToString();
         merged.LastModified = DateTime.Now;
         return merged;
      }

      public void UpdateVmResourceConfig(VirtualMachine vm, ResourceConfigSpec spec)
      {
         ResourceConfigSpec merged = Merge(vm.GetResourceConfig(), spec);
         merged.Entity = vm;
         vm.SetProperty("resourceConfig", merged);
      }

      /// <summary>Renames a pool (a null name keeps it) and changes its allocation.</summary>
      public void UpdatePoolConfig(ResourcePool pool, string name, ResourceConfigSpec spec)
      {
         if (name != null && name != pool.GetName())
         {
            if (name.Length == 0)
            {
               throw new Vmomi.Fault.InvalidName("The name must not be empty.");
            }
            ResourcePool parent = pool.GetParent() as ResourcePool;
            if (parent != null && parent.GetResourcePool().Any(p => p != pool && p.GetName() == name))
            {
               throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", name));
            }
            pool.SetProperty("name", name);
         }
         if (spec != null)
         {
            ResourceConfigSpec merged = Merge(pool.GetConfig(), spec);
            merged.Entity = pool;
            CheckPoolReservation(pool.GetParent() as ResourcePool, pool, merged);
            pool.SetProperty("config", merged);
         }
      }

      /// <summary>Makes a pool below the parent; the name must be new among the parent's pools.</summary>
      public ResourcePool CreateResourcePool(ResourcePool parent, string name, ResourceConfigSpec spec)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw new Vmomi.Fault.InvalidName("The name must not be empty.");
         }
         if (parent.GetResourcePool().Any(p => p.GetName() == name))
         {
            throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", name));
         }
         ResourcePool pool = Add(new ResourcePool(mService, NewId("resgroup")));
         pool.SetProperty("name", name);
         pool.SetProperty("parent", parent);
         pool.SetProperty("overallStatus", ManagedEntity.Status.green);
         pool.SetProperty("owner", parent.GetOwner());
         pool.SetProperty("resourcePool", new ResourcePoolArray());
         pool.SetProperty("vm", new VirtualMachineArray());
         ResourceConfigSpec config = LoadPoolConfig(pool, new XElement("none"));
         config = Merge(config, spec);
         config.Entity = pool;
         CheckPoolReservation(parent, null, config);
         pool.SetProperty("config", config);
         RefreshPoolSummary(pool);
         ResourcePoolArray pools = Fill(new ResourcePoolArray(), parent.GetResourcePool());
         pools.Append(pool);
         parent.SetProperty("resourcePool", pools);
         return pool;
      }

      #endregion

      #region Custom attributes

      private void LoadCustomFields(XElement data)
      {
         CustomFieldsManager manager = Add(new CustomFieldsManager(mService, "CustomFieldsManager"));
         Content.CustomFieldsManager = manager;
         CustomFieldsManager.FieldDefArray fields = new CustomFieldsManager.FieldDefArray();
         if (data != null)
         {
            foreach (XElement f in data.Elements("field"))
            {
               CustomFieldsManager.FieldDef def = new CustomFieldsManager.FieldDef();
               def.Key = (int)f.Attribute("key");
               def.Name = (string)f.Attribute("name");
               def.Type = typeof(string);
               def.ManagedObjectType = PropertyCollectorOps.TypeOf((string)f.Attribute("type"));
               fields.Append(def);
               mNextFieldKey = Math.Max(mNextFieldKey, def.Key + 1);
            }
         }
         manager.SetProperty("field", fields);
         if (data != null)
         {
            foreach (XElement v in data.Elements("value"))
            {
               ManagedObject mo;
               lock (mObjects)
               {
                  mo = mObjects.Values.FirstOrDefault(o => o.Id == (string)v.Attribute("entity"));
               }
               if (mo is ManagedEntity)
               {
                  SetCustomValue((ManagedEntity)mo, (int)v.Attribute("key"), v.Value);
               }
            }
         }
      }

      private CustomFieldsManager.FieldDefArray Fields
      {
         get { return Content.CustomFieldsManager.GetField(); }
      }

      public CustomFieldsManager.FieldDef AddCustomField(string name, Type moType)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw new Vmomi.Fault.InvalidName("The name must not be empty.");
         }
         if (Fields.Any(f => f.Name == name))
         {
            throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", name));
         }
         CustomFieldsManager.FieldDef def = new CustomFieldsManager.FieldDef();
         def.Key = mNextFieldKey++;
         def.Name = name;
         def.Type = typeof(string);
         def.ManagedObjectType = moType;
         CustomFieldsManager.FieldDefArray fields = Fill(new CustomFieldsManager.FieldDefArray(), Fields);
         fields.Append(def);
         Content.CustomFieldsManager.SetProperty("field", fields);
         return def;
      }

      private CustomFieldsManager.FieldDef Field(int key)
      {
         CustomFieldsManager.FieldDef def = Fields.FirstOrDefault(f => f.Key == key);
         if (def == null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("There is no custom attribute with the key {0}.", key));
         }
         return def;
      }

      public void RenameCustomField(int key, string name)
      {
         CustomFieldsManager.FieldDef def = Field(key);
         if (string.IsNullOrEmpty(name))
         {
            throw new Vmomi.Fault.InvalidName("The name must not be empty.");
         }
         if (Fields.Any(f => f.Name == name && f.Key != key))
         {
            throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", name));
         }
         CustomFieldsManager.FieldDef renamed = (CustomFieldsManager.FieldDef)def.Clone();
         renamed.Name = name;
         Content.CustomFieldsManager.SetProperty("field",
            Fill(new CustomFieldsManager.FieldDefArray(), Fields.Select(f => f.Key == key ? renamed : f)));
      }

      /// <summary>Removes a field and the values every entity held for it.</summary>
      public void RemoveCustomField(int key)
      {
         Field(key);
         Content.CustomFieldsManager.SetProperty("field",
            Fill(new CustomFieldsManager.FieldDefArray(), Fields.Where(f => f.Key != key)));
         List<ManagedEntity> entities;
         lock (mObjects) entities = mObjects.Values.OfType<ManagedEntity>().ToList();
         foreach (ManagedEntity entity in entities)
         {
            CustomFieldsManager.ValueArray values = entity.GetCustomValue();
            if (values.Any(v => v.Key == key))
            {
               entity.SetProperty("customValue",
                  Fill(new CustomFieldsManager.ValueArray(), values.Where(v => v.Key != key)));
            }
         }
      }

      public void SetCustomValue(ManagedEntity entity, int key, string value)
      {
         Field(key);
         CustomFieldsManager.StringValue newValue = new CustomFieldsManager.StringValue();
         newValue.Key = key;
         newValue.Value = value ?? "";
         CustomFieldsManager.ValueArray values = Fill(new CustomFieldsManager.ValueArray(),
            entity.GetCustomValue().Where(v => v.Key != key));
         values.Append(newValue);
         entity.SetProperty("customValue", values);
      }

      #endregion
   
      /// <summary>The product a host element of the data file runs.</summary>
      internal static AboutInfo HostProduct(XElement e)
      {
         AboutInfo product = new AboutInfo();
         product.Name = (string)e.Attribute("product") ?? "Stand-in host";
         product.Version = (string)e.Attribute("version") ?? "3.5.0";
         product.Build = (string)e.Attribute("build") ?? "1000";
         product.FullName = product.Name + " " + product.Version + " build-" + product.Build;
         product.ProductLineId = (string)e.Attribute("productLine") ?? "host";
         return product;
      }
   }
}
