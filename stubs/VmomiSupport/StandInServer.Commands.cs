// The server stand-in's inventory operations (see StandInServer.cs), written from the calls the
// client's commands, toolbars and context menus make: creating folders, datacenters, clusters,
// pools, machines and hosts; moving entities; host connection, maintenance, standby and power;
// guest power operations, tools, hardware upgrade, reconfiguration and snapshots; cluster
// summaries and the multi-machine power-on. Each works on the stand-in's objects and sets the
// properties it changes, so the change is raised like any other. Hosts the server can reach but
// does not manage yet are read from the data file's <reachableHosts> section; the hardware
// versions hosts run from the server element's hardwareVersions attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Fields

      /// <summary>The hosts the server can reach and add, by name, as the data file gives them.</summary>
      private readonly Dictionary<string, XElement> mReachableHosts =
         new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);

      /// <summary>The hardware versions the hosts run, oldest first.</summary>
      private string[] mHardwareVersions = new string[] { "vmx-04" };

      private int mNextDeviceKey = 9000;

      #endregion

      #region Loading

      /// <summary>
      /// Reads the reachable hosts and the hardware versions, and gives every machine, host and
      /// cluster what the commands read: a machine its hardware version, power defaults,
      /// capabilities and devices; a host its configuration managers, capabilities and product; a
      /// cluster its DRS and HA configuration.
      /// </summary>
      private void LoadCommands(XElement data)
      {
         string versions = (string)data.Attribute("hardwareVersions");
         if (!string.IsNullOrEmpty(versions))
         {
            mHardwareVersions = versions.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
         }
         XElement reachable = data.Element("reachableHosts");
         if (reachable != null)
         {
            foreach (XElement e in reachable.Elements("host"))
            {
               mReachableHosts[(string)e.Attribute("name")] = e;
            }
         }

         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (ClusterComputeResource cluster in all.OfType<ClusterComputeResource>())
         {
            InitCluster(cluster, EntityElement(data, cluster));
         }
         foreach (HostSystem host in all.OfType<HostSystem>())
         {
            InitHost(host, EntityElement(data, host));
         }
         foreach (VirtualMachine vm in all.OfType<VirtualMachine>())
         {
            InitVm(vm, EntityElement(data, vm));
         }
      }

      private static XElement EntityElement(XElement data, ManagedObject mo)
      {
         return data.Element("folder").DescendantsAndSelf().FirstOrDefault(x => (string)x.Attribute("id") == mo.Id)
            ?? new XElement("none");
      }

      /// <summary>A cluster's DRS and HA settings, from its drs, drsBehavior, ha and failoverLevel attributes.</summary>
      private void InitCluster(ClusterComputeResource cluster, XElement e)
      {
         Vmomi.Cluster.ConfigInfoEx config = new Vmomi.Cluster.ConfigInfoEx();
         config.DrsConfig = new Vmomi.Cluster.DrsConfigInfo();
         config.DrsConfig.Enabled = (bool?)e.Attribute("drs") ?? false;
         config.DrsConfig.DefaultVmBehavior = (Vmomi.Cluster.DrsConfigInfo.DrsBehavior)Enum.Parse(
            typeof(Vmomi.Cluster.DrsConfigInfo.DrsBehavior), (string)e.Attribute("drsBehavior") ?? "manual");
         config.DasConfig = new Vmomi.Cluster.DasConfigInfo();
         config.DasConfig.Enabled = (bool?)e.Attribute("ha") ?? false;
         config.DasConfig.FailoverLevel = (int?)e.Attribute("failoverLevel") ?? 1;
         config.DasConfig.AdmissionControlEnabled = true;
         config.DasConfig.DefaultVmSettings = new Vmomi.Cluster.DasVmSettings();
         config.DasConfig.DefaultVmSettings.RestartPriority_ = "medium";
         config.DasConfig.DefaultVmSettings.IsolationResponse_ = "powerOff";
         CompleteClusterConfig(config);
         cluster.SetProperty("configurationEx", config);
         cluster.SetProperty("recommendation", new Vmomi.Cluster.RecommendationArray());
         InitClusterHistory(cluster);
      }

      /// <summary>
      /// A host's configuration managers (its networking has one switch with a port group for
      /// each of its networks), what it can do, and its product (productLine attribute; standby
      /// needs the standby attribute).
      /// </summary>
      private void InitHost(HostSystem host, XElement e)
      {
         Vmomi.Host.ConfigManager cm = new Vmomi.Host.ConfigManager();
         cm.StorageSystem = Add(new Vmomi.Host.StorageSystem(mService, "storageSystem-" + host.Id));
         cm.StorageSystem.Owner = host;
         cm.DatastoreSystem = Add(new Vmomi.Host.DatastoreSystem(mService, "datastoreSystem-" + host.Id));
         cm.DatastoreSystem.Owner = host;
         cm.NetworkSystem = Add(new Vmomi.Host.NetworkSystem(mService, "networkSystem-" + host.Id));
         cm.NetworkSystem.Owner = host;
         cm.NetworkSystem.SetProperty("networkInfo", HostNetworkInfo(host));
         host.SetProperty("configManager", cm);

         string productLine = (string)e.Attribute("productLine") ?? "host";
         Vmomi.Host.Capability capability = new Vmomi.Host.Capability();
         capability.MaintenanceModeSupported = true;
         capability.RebootSupported = true;
         capability.ShutdownSupported = true;
         capability.StandbySupported = (bool?)e.Attribute("standby") ?? false;
         capability.RecursiveResourcePoolsSupported = productLine != "gsx";
         capability.VmotionSupported = (bool?)e.Attribute("vmotion") ?? false;
         host.SetProperty("capability", capability);

         AboutInfo product = new AboutInfo();
         product.Name = (string)e.Attribute("product") ?? "Stand-in host";
         product.Version = (string)e.Attribute("version") ?? "3.5.0";
         product.Build = (string)e.Attribute("build") ?? "1000";
         product.FullName = product.Name + " " + product.Version + " build-" + product.Build;
         product.ProductLineId = productLine;
         host.SetProperty("product", product);
      }

      private static Vmomi.Host.NetworkInfo HostNetworkInfo(HostSystem host)
      {
         Vmomi.Host.NetworkInfo info = new Vmomi.Host.NetworkInfo();
         Vmomi.Host.VirtualSwitch vswitch = new Vmomi.Host.VirtualSwitch();
         vswitch.Name = "vSwitch0";
         vswitch.Key = "key-vim.host.VirtualSwitch-vSwitch0";
         vswitch.NumPorts = 64;
         vswitch.Spec = new Vmomi.Host.VirtualSwitch.Specification();
         vswitch.Spec.NumPorts = 64;
         vswitch.Spec.Policy = new Vmomi.Host.NetworkPolicy();
         foreach (Network net in host.GetNetwork())
         {
            Vmomi.Host.PortGroup pg = new Vmomi.Host.PortGroup();
            pg.Key = "key-vim.host.PortGroup-" + net.GetName();
            pg.Spec = new Vmomi.Host.PortGroup.Specification();
            pg.Spec.Name = net.GetName();
            pg.Spec.VswitchName = vswitch.Name;
            pg.Spec.Policy = new Vmomi.Host.NetworkPolicy();
            vswitch.Portgroup.Append(pg);
            info.Portgroup.Append(pg);
         }
         info.Vswitch.Append(vswitch);
         return info;
      }

      /// <summary>
      /// A machine's hardware version (hw attribute, else the newest the hosts run), its power
      /// defaults (soft when its tools are installed), what it supports and its devices: an IDE
      /// controller with a CD/DVD drive, and a floppy drive, both backed by the client's drives.
      /// </summary>
      private void InitVm(VirtualMachine vm, XElement e)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config == null)
         {
            return;
         }
         bool tools = (bool?)e.Attribute("tools") ?? false;
         config.Version = (string)e.Attribute("hw") ?? mHardwareVersions.Last();
         config.DefaultPowerOps = new Vmomi.Vm.DefaultPowerOpInfo();
         config.DefaultPowerOps.PowerOffType = "preset";
         config.DefaultPowerOps.SuspendType = "preset";
         config.DefaultPowerOps.ResetType = "preset";
         config.DefaultPowerOps.DefaultPowerOffType = tools ? "soft" : "hard";
         config.DefaultPowerOps.DefaultSuspendType = "hard";
         config.DefaultPowerOps.DefaultResetType = tools ? "soft" : "hard";
         if (config.Hardware == null)
         {
            config.Hardware = new Vmomi.Vm.VirtualHardware();
         }
         if (config.Hardware.Device == null)
         {
            config.Hardware.Device = new VirtualDeviceArray();
         }
         if (config.Hardware.Device.Count == 0)
         {
            VirtualIDEController ide = new VirtualIDEController();
            ide.Key = 200;
            ide.BusNumber = 0;
            ide.DeviceInfo = new Vmomi.Description { Label = "IDE 0", Summary = "IDE 0" };
            ide.Device = new int[] { 3000 };
            config.Hardware.Device.Append(ide);

            VirtualCdrom cdrom = new VirtualCdrom();
            cdrom.Key = 3000;
            cdrom.ControllerKey = 200;
            cdrom.UnitNumber = 0;
            cdrom.DeviceInfo = new Vmomi.Description { Label = "CD/DVD Drive 1", Summary = "Remote device" };
            cdrom.Backing = new VirtualCdrom.RemoteAtapiBackingInfo { DeviceName = "" };
            cdrom.Connectable = new VirtualDevice.ConnectInfo { AllowGuestControl = true };
            config.Hardware.Device.Append(cdrom);

            VirtualFloppy floppy = new VirtualFloppy();
            floppy.Key = 8000;
            floppy.UnitNumber = 0;
            floppy.DeviceInfo = new Vmomi.Description { Label = "Floppy Drive 1", Summary = "Remote device" };
            floppy.Backing = new VirtualFloppy.RemoteDeviceBackingInfo { DeviceName = "" };
            floppy.Connectable = new VirtualDevice.ConnectInfo { AllowGuestControl = true };
            config.Hardware.Device.Append(floppy);
         }

         Vmomi.Vm.Capability capability = new Vmomi.Vm.Capability();
         capability.SnapshotOperationsSupported = true;
         capability.MultipleSnapshotsSupported = true;
         capability.MemorySnapshotsSupported = true;
         capability.ToolsAutoUpdateSupported = tools;
         vm.SetProperty("capability", capability);
      }

      #endregion

      #region Helpers

      private static T ChangedCopy<T>(T data) where T : DataObject
      {
         return (T)data.Clone();
      }

      /// <summary>Refuses an empty name, or one a sibling in the container already has.</summary>
      private static void CheckNewChildName(IEnumerable<ManagedEntity> siblings, string name, ManagedEntity self)
      {
         if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
         {
            throw new Vmomi.Fault.InvalidName("The name must not be empty.");
         }
         if (name.Length > 80)
         {
            throw new Vmomi.Fault.InvalidName(string.Format("The name '{0}' is longer than 80 characters.", name));
         }
         foreach (ManagedEntity sibling in siblings)
         {
            if (sibling != self && string.Equals(sibling.GetName(), name, StringComparison.OrdinalIgnoreCase))
            {
               throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", name));
            }
         }
      }

      private static void CheckFolderHolds(Folder folder, string childType)
      {
         if (!folder.GetChildType().Contains(childType))
         {
            throw new Vmomi.Fault.NotSupported(string.Format(
               "The folder '{0}' can't hold an entity of type {1}.", folder.GetName(), childType));
         }
      }

      private static void AddToFolder(Folder folder, ManagedEntity child)
      {
         folder.SetProperty("childEntity", Fill(new ManagedEntityArray(), folder.GetChildEntity().Concat(new[] { child })));
      }

      private static void RemoveFromFolder(Folder folder, ManagedEntity child)
      {
         folder.SetProperty("childEntity", Fill(new ManagedEntityArray(), folder.GetChildEntity().Where(c => c != child)));
      }

      private static T NewEntity<T>(T entity, string name, ManagedEntity parent) where T : ManagedEntity
      {
         entity.SetProperty("name", name);
         entity.SetProperty("parent", parent);
         entity.SetProperty("overallStatus", ManagedEntity.Status.green);
         return entity;
      }

      private static Datacenter DatacenterOfEntity(ManagedEntity entity)
      {
         while (entity != null && !(entity is Datacenter))
         {
            entity = entity.GetParent();
         }
         return (Datacenter)entity;
      }

      private static ComputeResource ComputeResourceOfHost(HostSystem host)
      {
         return host == null ? null : host.GetParent() as ComputeResource;
      }

      private static bool HostIsUp(HostSystem host)
      {
         Vmomi.Host.RuntimeInfo runtime = host.GetRuntime();
         return runtime != null && runtime.ConnectionState == HostSystem.ConnectionState.connected
            && runtime.PowerState == HostSystem.PowerState.poweredOn;
      }

      private static void CheckHostIsUp(HostSystem host)
      {
         if (!HostIsUp(host))
         {
            throw new Vmomi.Fault.InvalidState(string.Format("The host '{0}' is not connected.", host.GetName()));
         }
      }

      private List<VirtualMachine> VmsRunningOn(HostSystem host)
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         return all.OfType<VirtualMachine>().Where(v => v.GetRuntime() != null && v.GetRuntime().Host == host).ToList();
      }

      private void SetVmPower(VirtualMachine vm, VirtualMachine.PowerState state)
      {
         Vmomi.Vm.RuntimeInfo runtime = ChangedCopy(vm.GetRuntime());
         runtime.PowerState = state;
         vm.SetProperty("runtime", runtime);
      }

      /// <summary>The new root pool of a compute resource: it owns all of its resources.</summary>
      private ResourcePool NewRootPool(ComputeResource owner)
      {
         ResourcePool pool = NewEntity(Add(new ResourcePool(mService, NewId("resgroup"))), "Resources", owner);
         pool.SetProperty("owner", owner);
         pool.SetProperty("resourcePool", new ResourcePoolArray());
         pool.SetProperty("vm", new VirtualMachineArray());
         pool.SetProperty("config", NewPoolConfig(pool, null));
         return pool;
      }

      /// <summary>A pool's configuration: the spec's allocations, or none reserved and no limit.</summary>
      private static ResourceConfigSpec NewPoolConfig(ResourcePool pool, ResourceConfigSpec spec)
      {
         ResourceConfigSpec config = new ResourceConfigSpec();
         config.Entity = pool;
         config.ChangeVersion = DateTime.Now.Ticks.ToString();
         config.LastModified = DateTime.Now;
         config.CpuAllocation = spec != null && spec.CpuAllocation != null ? spec.CpuAllocation : UnlimitedAllocation(4000);
         config.MemoryAllocation = spec != null && spec.MemoryAllocation != null ? spec.MemoryAllocation : UnlimitedAllocation(163840);
         return config;
      }

      private static ResourceAllocationInfo UnlimitedAllocation(int normalShares)
      {
         ResourceAllocationInfo alloc = new ResourceAllocationInfo();
         alloc.Reservation = 0;
         alloc.Limit = -1;
         alloc.ExpandableReservation = true;
         alloc.Shares = new SharesInfo();
         alloc.Shares.Level_ = SharesInfo.Level.normal;
         alloc.Shares.Shares = normalShares;
         return alloc;
      }

      #endregion

      #region Folders and datacenters

      public Folder CreateFolder(Folder parent, string name)
      {
         CheckFolderHolds(parent, "Folder");
         CheckNewChildName(parent.GetChildEntity(), name, null);
         Folder folder = NewEntity(Add(new Folder(mService, NewId("group"))), name, parent);
         folder.SetProperty("childType", parent.GetChildType());
         folder.SetProperty("childEntity", new ManagedEntityArray());
         AddToFolder(parent, folder);
         return folder;
      }

      public Datacenter CreateDatacenter(Folder parent, string name)
      {
         CheckFolderHolds(parent, "Datacenter");
         CheckNewChildName(parent.GetChildEntity(), name, null);
         Datacenter dc = NewEntity(Add(new Datacenter(mService, NewId("datacenter"))), name, parent);
         Folder hostFolder = NewEntity(Add(new Folder(mService, NewId("group"))), "host", dc);
         hostFolder.SetProperty("childType", new[] { "Folder", "ComputeResource" });
         hostFolder.SetProperty("childEntity", new ManagedEntityArray());
         Folder vmFolder = NewEntity(Add(new Folder(mService, NewId("group"))), "vm", dc);
         vmFolder.SetProperty("childType", new[] { "Folder", "VirtualMachine" });
         vmFolder.SetProperty("childEntity", new ManagedEntityArray());
         dc.SetProperty("datastore", new DatastoreArray());
         dc.SetProperty("network", new NetworkArray());
         dc.SetProperty("hostFolder", hostFolder);
         dc.SetProperty("vmFolder", vmFolder);
         AddToFolder(parent, dc);
         return dc;
      }

      public ClusterComputeResource CreateCluster(Folder folder, string name, Vmomi.Cluster.ConfigSpecEx spec)
      {
         CheckFolderHolds(folder, "ComputeResource");
         CheckNewChildName(folder.GetChildEntity(), name, null);
         ClusterComputeResource cluster = NewEntity(Add(new ClusterComputeResource(mService, NewId("domain-c"))), name, folder);
         cluster.SetProperty("host", new HostSystemArray());
         cluster.SetProperty("datastore", new DatastoreArray());
         cluster.SetProperty("network", new NetworkArray());
         InitCluster(cluster, new XElement("none"));
         if (spec != null)
         {
            ReconfigureCluster(cluster, spec, true);
         }
         ResourcePool root = NewRootPool(cluster);
         cluster.SetProperty("resourcePool", root);
         AddToFolder(folder, cluster);
         RefreshPoolSummary(root);
         return cluster;
      }

      /// <summary>
      /// Moves entities into a folder of their own kind and datacenter; a folder can't go into
      /// itself or below itself, and a name the folder already holds is refused.
      /// </summary>
      public void MoveIntoFolder(Folder folder, ManagedEntityArray entities)
      {
         Datacenter dc = DatacenterOfEntity(folder);
         foreach (ManagedEntity entity in entities)
         {
            string type = entity is Folder ? "Folder" : entity is Datacenter ? "Datacenter"
               : entity is ComputeResource ? "ComputeResource" : entity is VirtualMachine ? "VirtualMachine" : entity.TypeName;
            CheckFolderHolds(folder, type);
            Folder source = entity.GetParent() as Folder;
            if (source == null)
            {
               throw new Vmomi.Fault.NotSupported(string.Format("'{0}' can't be moved.", entity.GetName()));
            }
            if (entity is Folder && !((Folder)entity).GetChildType().SequenceEqual(folder.GetChildType()))
            {
               throw new Vmomi.Fault.NotSupported(string.Format(
                  "The folder '{0}' holds another kind of entity than '{1}'.", entity.GetName(), folder.GetName()));
            }
            for (ManagedEntity up = folder; up != null; up = up.GetParent())
            {
               if (up == entity)
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format(
                     "'{0}' can't be moved into itself or into a folder below it.", entity.GetName()));
               }
            }
            if (!(entity is Datacenter) && !(entity is Folder && type == "Folder" && folder.GetChildType().Contains("Datacenter"))
                && DatacenterOfEntity(entity) != dc)
            {
               throw new Vmomi.Fault.NotSupported(string.Format(
                  "'{0}' can't be moved to another datacenter.", entity.GetName()));
            }
            if (source == folder)
            {
               continue;
            }
            CheckNewChildName(folder.GetChildEntity(), entity.GetName(), entity);
            RemoveFromFolder(source, entity);
            entity.SetProperty("parent", folder);
            AddToFolder(folder, entity);
         }
      }

      #endregion

      #region Hosts the server can reach

      /// <summary>The reachable host of that name, when the credentials are its own.</summary>
      private XElement ReachableHost(string hostName, string userName, string password)
      {
         XElement e;
         if (hostName == null || !mReachableHosts.TryGetValue(hostName, out e))
         {
            throw new Vmomi.Fault.HostConnectFault(string.Format("Cannot contact the specified host ({0}).", hostName));
         }
         if (userName != (string)e.Attribute("user") || password != (string)e.Attribute("password"))
         {
            throw new Vmomi.Fault.InvalidLogin("Cannot complete login due to an incorrect user name or password.");
         }
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         if (all.OfType<HostSystem>().Any(h => string.Equals(h.GetName(), hostName, StringComparison.OrdinalIgnoreCase)))
         {
            throw new Vmomi.Fault.AlreadyExists(string.Format("The host '{0}' is already managed by this server.", hostName));
         }
         return e;
      }

      /// <summary>The names a reachable host lists, comma-separated (names may hold spaces).</summary>
      private static string[] Names(XElement e, string name)
      {
         string value = (string)e.Attribute(name);
         return value == null ? new string[0] : value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
      }

      public Vmomi.Host.ConnectInfo QueryConnectionInfo(string hostName, string userName, string password)
      {
         XElement e = ReachableHost(hostName, userName, password);
         Vmomi.Host.ConnectInfo info = new Vmomi.Host.ConnectInfo();
         info.ServerIp = (string)e.Attribute("managedBy");
         info.Host = new Vmomi.Host.Summary();
         info.Host.Config = new Vmomi.Host.ConfigSummary();
         info.Host.Config.Name = hostName;
         info.Host.Config.Port = 443;
         info.Host.Config.Product = HostProduct(e);
         info.Host.Hardware = new Vmomi.Host.HardwareSummary();
         info.Host.Hardware.Vendor = (string)e.Attribute("vendor");
         info.Host.Hardware.Model = (string)e.Attribute("model");
         info.Host.Hardware.CpuModel = (string)e.Attribute("cpuModel");
         info.Host.Hardware.CpuMhz = (int?)e.Attribute("cpuMhz") ?? 0;
         info.Host.Hardware.MemorySize = ((long?)e.Attribute("memory") ?? 0) * 1024 * 1024;
         foreach (string name in Names(e, "networks"))
         {
            Vmomi.Host.ConnectInfo.NetworkInfo ni = new Vmomi.Host.ConnectInfo.NetworkInfo();
            ni.Summary = new Network.Summary();
            ni.Summary.Name = name;
            ni.Summary.Accessible = true;
            info.Network.Append(ni);
         }
         foreach (string name in Names(e, "datastores"))
         {
            Vmomi.Host.ConnectInfo.DatastoreInfo di = new Vmomi.Host.ConnectInfo.DatastoreInfo();
            di.Summary = new Datastore.Summary();
            di.Summary.Name = name;
            di.Summary.Accessible = true;
            info.Datastore.Append(di);
         }
         return info;
      }

      /// <summary>
      /// Makes the host entity of a reachable host under the compute resource: its datastores and
      /// networks are those of the datacenter with the names the data gives.
      /// </summary>
      private HostSystem NewHost(ComputeResource owner, XElement reach, string hostName, bool adminDisabled)
      {
         Datacenter dc = DatacenterOfEntity(owner);
         string id = NewId("host");
         Func<string, string> dsIds = names => string.Join(" ", (names ?? "").Split(',')
            .Select(n => dc.GetDatastore().FirstOrDefault(d => d.GetName() == n)).Where(d => d != null).Select(d => d.Id));
         Func<string, string> netIds = names => string.Join(" ", (names ?? "").Split(',')
            .Select(n => dc.GetNetwork().FirstOrDefault(d => d.GetName() == n)).Where(d => d != null).Select(d => d.Id));
         XElement e = new XElement(reach);
         e.SetAttributeValue("id", id);
         e.SetAttributeValue("name", hostName);
         e.SetAttributeValue("datastores", dsIds((string)reach.Attribute("datastores")));
         e.SetAttributeValue("networks", netIds((string)reach.Attribute("networks")));
         e.SetAttributeValue("user", null);
         e.SetAttributeValue("password", null);
         if (adminDisabled)
         {
            e.SetAttributeValue("adminDisabled", "true");
         }
         HostSystem host = NewEntity(Add(new HostSystem(mService, id)), hostName, owner);
         LoadHost(host, e);
         mEntityData[host] = e;
         LoadHostDetails(host, e);
         InitHost(host, e);
         InitHostConfig(host, e.Element("hostConfig") ?? new XElement("hostConfig"));
         return host;
      }

      public ComputeResource AddStandaloneHost(Folder folder, Vmomi.Host.ConnectSpec spec, bool adminDisabled)
      {
         CheckFolderHolds(folder, "ComputeResource");
         XElement reach = ReachableHost(spec.HostName, spec.UserName, spec.Password);
         CheckNewChildName(folder.GetChildEntity(), spec.HostName, null);
         ComputeResource cr = NewEntity(Add(new ComputeResource(mService, NewId("domain-s"))), spec.HostName, folder);
         HostSystem host = NewHost(cr, reach, spec.HostName, adminDisabled);
         cr.SetProperty("host", Fill(new HostSystemArray(), new[] { host }));
         cr.SetProperty("datastore", host.GetDatastore());
         cr.SetProperty("network", host.GetNetwork());
         ResourcePool root = NewRootPool(cr);
         cr.SetProperty("resourcePool", root);
         AddToFolder(folder, cr);
         RefreshHostSummary(host);
         RefreshPoolSummary(root);
         RefreshStorageAndNetworkLists();
         return cr;
      }

      public HostSystem AddHostToCluster(ClusterComputeResource cluster, Vmomi.Host.ConnectSpec spec,
                                         ResourcePool pool, bool adminDisabled)
      {
         XElement reach = ReachableHost(spec.HostName, spec.UserName, spec.Password);
         if (pool != null && pool.GetOwner() != cluster)
         {
            throw new Vmomi.Fault.InvalidArgument("The resource pool is not in the cluster.");
         }
         HostSystem host = NewHost(cluster, reach, spec.HostName, adminDisabled);
         cluster.SetProperty("host", Fill(new HostSystemArray(), cluster.GetHost().Concat(new[] { host })));
         RefreshHostSummary(host);
         RefreshPoolSummary(cluster.GetResourcePool());
         RefreshStorageAndNetworkLists();
         return host;
      }

      #endregion

      #region Clusters

      /// <summary>
      /// Moves a host of the same datacenter into the cluster. A standalone host's machines and
      /// pools go below the pool given; without one, its machines go to the cluster's root pool and
      /// its pools are not kept. A host of another cluster must be in maintenance mode.
      /// </summary>
      public void MoveHostIntoCluster(ClusterComputeResource cluster, HostSystem host, ResourcePool pool)
      {
         ComputeResource from = ComputeResourceOfHost(host);
         if (from == cluster)
         {
            return;
         }
         if (DatacenterOfEntity(host) != DatacenterOfEntity(cluster))
         {
            throw new Vmomi.Fault.NotSupported(string.Format(
               "The host '{0}' is in another datacenter.", host.GetName()));
         }
         if (from is ClusterComputeResource && !host.GetRuntime().InMaintenanceMode)
         {
            throw new Vmomi.Fault.InvalidState(string.Format(
               "The host '{0}' must be in maintenance mode to leave its cluster.", host.GetName()));
         }
         ResourcePool target = pool ?? cluster.GetResourcePool();
         if (target.GetOwner() != cluster)
         {
            throw new Vmomi.Fault.InvalidArgument("The resource pool is not in the cluster.");
         }

         if (from is ClusterComputeResource)
         {
            from.SetProperty("host", Fill(new HostSystemArray(), from.GetHost().Where(h => h != host)));
         }
         else
         {
            ResourcePool oldRoot = from.GetResourcePool();
            if (oldRoot != null)
            {
               MovePoolContents(oldRoot, target, pool != null);
               lock (mObjects) mObjects.Remove(oldRoot.Suid);
            }
            Folder folder = from.GetParent() as Folder;
            if (folder != null)
            {
               RemoveFromFolder(folder, from);
            }
            lock (mObjects) mObjects.Remove(from.Suid);
         }
         foreach (VirtualMachine vm in VmsRunningOn(host).Where(v => v.GetResourcePool() != null && v.GetResourcePool().GetOwner() != cluster))
         {
            MoveVmToPool(vm, target);
         }
         host.SetProperty("parent", cluster);
         cluster.SetProperty("host", Fill(new HostSystemArray(), cluster.GetHost().Concat(new[] { host })));
         RefreshPoolSummary(target);
         RefreshStorageAndNetworkLists();
      }

      /// <summary>Moves a pool's machines (and, when kept, its child pools) into the target pool.</summary>
      private void MovePoolContents(ResourcePool from, ResourcePool target, bool keepPools)
      {
         foreach (VirtualMachine vm in from.GetVm().ToList())
         {
            MoveVmToPool(vm, target);
         }
         foreach (ResourcePool child in from.GetResourcePool().ToList())
         {
            if (keepPools)
            {
               child.SetProperty("parent", target);
               SetPoolOwner(child, target.GetOwner());
               target.SetProperty("resourcePool", Fill(new ResourcePoolArray(), target.GetResourcePool().Concat(new[] { child })));
            }
            else
            {
               MovePoolContents(child, target, false);
               lock (mObjects) mObjects.Remove(child.Suid);
            }
         }
         from.SetProperty("resourcePool", new ResourcePoolArray());
      }

      private static void SetPoolOwner(ResourcePool pool, ComputeResource owner)
      {
         pool.SetProperty("owner", owner);
         foreach (ResourcePool child in pool.GetResourcePool())
         {
            SetPoolOwner(child, owner);
         }
      }

      private static void MoveVmToPool(VirtualMachine vm, ResourcePool target)
      {
         ResourcePool from = vm.GetResourcePool();
         if (from == target)
         {
            return;
         }
         if (from != null)
         {
            from.SetProperty("vm", Fill(new VirtualMachineArray(), from.GetVm().Where(v => v != vm)));
         }
         vm.SetProperty("resourcePool", target);
         target.SetProperty("vm", Fill(new VirtualMachineArray(), target.GetVm().Concat(new[] { vm })));
      }

      /// <summary>
      /// The totals of a compute resource's hosts: those connected and not in maintenance mode
      /// count as effective. A cluster with HA can keep one failover level per effective host
      /// beyond the first.
      /// </summary>
      public ComputeResource.Summary ComputeResourceSummary(ComputeResource cr)
      {
         ComputeResource.Summary summary = cr is ClusterComputeResource
            ? new ClusterComputeResource.Summary() : new ComputeResource.Summary();
         foreach (HostSystem host in cr.GetHost())
         {
            Vmomi.Host.Summary hs = host.GetSummary();
            if (hs != null && hs.Hardware != null)
            {
               summary.TotalCpu += hs.Hardware.CpuMhz * hs.Hardware.NumCpuCores;
               summary.TotalMemory += hs.Hardware.MemorySize;
               summary.NumCpuCores += hs.Hardware.NumCpuCores;
            }
            summary.NumHosts++;
            if (HostIsUp(host) && !host.GetRuntime().InMaintenanceMode)
            {
               summary.NumEffectiveHosts++;
            }
         }
         summary.OverallStatus = cr.GetOverallStatus();
         ClusterComputeResource.Summary cs = summary as ClusterComputeResource.Summary;
         Vmomi.Cluster.ConfigInfoEx config = cr.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
         if (cs != null && config != null && config.DasConfig != null && config.DasConfig.Enabled == true)
         {
            cs.CurrentFailoverLevel = Math.Max(0, summary.NumEffectiveHosts - 1);
         }
         return summary;
      }

      /// <summary>
      /// Powers each machine on, each through its own task; a machine that can't be powered on is
      /// not attempted, with the fault that kept it off.
      /// </summary>
      public Vmomi.Cluster.PowerOnVmResult PowerOnVms(Datacenter dc, VirtualMachineArray vms)
      {
         Vmomi.Cluster.PowerOnVmResult result = new Vmomi.Cluster.PowerOnVmResult();
         foreach (VirtualMachine vm in vms)
         {
            if (vm == null)
            {
               continue;
            }
            try
            {
               if (DatacenterOfEntity(vm) != dc)
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format(
                     "'{0}' is not in the datacenter '{1}'.", vm.GetName(), dc.GetName()));
               }
               HostSystem host = vm.GetRuntime().Host;
               if (host != null)
               {
                  CheckHostIsUp(host);
               }
               if (PlaceForPowerOn(vm, result))
               {
                  continue;
               }
               VirtualMachine target = vm;
               Task task = RunTask(vm, "PowerOn", delegate
               {
                  SetPowerState(target, VirtualMachine.PowerState.poweredOff, VirtualMachine.PowerState.poweredOn);
                  return null;
               });
               Vmomi.Cluster.AttemptedVmInfo attempted = new Vmomi.Cluster.AttemptedVmInfo();
               attempted.Vm = vm;
               attempted.Task = task;
               result.Attempted.Append(attempted);
            }
            catch (Vmomi.Fault.MethodFault fault)
            {
               Vmomi.Cluster.NotAttemptedVmInfo notAttempted = new Vmomi.Cluster.NotAttemptedVmInfo();
               notAttempted.Vm = vm;
               notAttempted.Fault = fault;
               result.NotAttempted.Append(notAttempted);
            }
         }
         return result;
      }

      #endregion

      #region Host operations

      private void SetHostConnection(HostSystem host, HostSystem.ConnectionState state)
      {
         Vmomi.Host.RuntimeInfo runtime = ChangedCopy(host.GetRuntime());
         runtime.ConnectionState = state;
         host.SetProperty("runtime", runtime);
         foreach (VirtualMachine vm in VmsRunningOn(host))
         {
            Vmomi.Vm.RuntimeInfo vr = ChangedCopy(vm.GetRuntime());
            vr.ConnectionState = state == HostSystem.ConnectionState.connected
               ? VirtualMachine.ConnectionState.connected : VirtualMachine.ConnectionState.disconnected;
            vm.SetProperty("runtime", vr);
         }
      }

      public void DisconnectHost(HostSystem host)
      {
         if (host.GetRuntime().ConnectionState == HostSystem.ConnectionState.disconnected)
         {
            throw new Vmomi.Fault.InvalidState(string.Format("The host '{0}' is already disconnected.", host.GetName()));
         }
         SetHostConnection(host, HostSystem.ConnectionState.disconnected);
      }

      /// <summary>A host that is powered off can't be reached; credentials given must be the host's.</summary>
      public void ReconnectHost(HostSystem host, Vmomi.Host.ConnectSpec spec)
      {
         XElement e = Data(host);
         if (spec != null && spec.UserName != null && e.Attribute("user") != null
             && (spec.UserName != (string)e.Attribute("user") || spec.Password != (string)e.Attribute("password")))
         {
            throw new Vmomi.Fault.InvalidLogin("Cannot complete login due to an incorrect user name or password.");
         }
         if (host.GetRuntime().PowerState == HostSystem.PowerState.poweredOff)
         {
            throw new Vmomi.Fault.HostConnectFault(string.Format("Cannot contact the host '{0}'.", host.GetName()));
         }
         SetHostConnection(host, HostSystem.ConnectionState.connected);
      }

      /// <summary>
      /// Puts the host in maintenance mode, or in standby. Its powered-on machines (and, when
      /// asked, its powered-off ones) must leave it first: in a fully automated DRS cluster they
      /// move to another host of the cluster that is up; otherwise a powered-on machine keeps the
      /// host from entering the mode.
      /// </summary>
      public void EnterOfflineMode(HostSystem host, bool standby, bool evacuatePoweredOffVms)
      {
         CheckHostIsUp(host);
         Vmomi.Host.RuntimeInfo runtime = host.GetRuntime();
         if (standby ? runtime.PowerState == HostSystem.PowerState.standBy : runtime.InMaintenanceMode)
         {
            throw new Vmomi.Fault.InvalidState(string.Format("The host '{0}' is already in that mode.", host.GetName()));
         }
         if (standby && !((Vmomi.Host.Capability)host.GetProperty("capability")).StandbySupported)
         {
            throw new Vmomi.Fault.NotSupported(string.Format("The host '{0}' can't go to standby.", host.GetName()));
         }
         ClusterComputeResource cluster = ComputeResourceOfHost(host) as ClusterComputeResource;
         Vmomi.Cluster.ConfigInfoEx config = cluster == null ? null : cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
         bool automated = config != null && config.DrsConfig != null && config.DrsConfig.Enabled == true
            && config.DrsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated;
         List<VirtualMachine> leaving = VmsRunningOn(host).Where(v => v.GetRuntime().PowerState == VirtualMachine.PowerState.poweredOn
            || (evacuatePoweredOffVms && automated)).ToList();
         if (leaving.Count > 0)
         {
            List<HostSystem> others = automated
               ? cluster.GetHost().Where(h => h != host && HostIsUp(h) && !h.GetRuntime().InMaintenanceMode).ToList()
               : new List<HostSystem>();
            if (others.Count == 0)
            {
               throw new Vmomi.Fault.InvalidState(string.Format(
                  "The host '{0}' has virtual machines that must be powered off or moved first.", host.GetName()));
            }
            foreach (VirtualMachine vm in leaving)
            {
               HostSystem target = others.OrderBy(h => h.GetVm().Count).First();
               MoveVmToHost(vm, target);
            }
         }
         Vmomi.Host.RuntimeInfo changed = ChangedCopy(host.GetRuntime());
         if (standby)
         {
            changed.PowerState = HostSystem.PowerState.standBy;
         }
         else
         {
            changed.InMaintenanceMode = true;
         }
         host.SetProperty("runtime", changed);
      }

      private static void MoveVmToHost(VirtualMachine vm, HostSystem target)
      {
         HostSystem from = vm.GetRuntime().Host;
         if (from != null)
         {
            from.SetProperty("vm", Fill(new VirtualMachineArray(), from.GetVm().Where(v => v != vm)));
         }
         Vmomi.Vm.RuntimeInfo runtime = (Vmomi.Vm.RuntimeInfo)vm.GetRuntime().Clone();
         runtime.Host = target;
         vm.SetProperty("runtime", runtime);
         target.SetProperty("vm", Fill(new VirtualMachineArray(), target.GetVm().Concat(new[] { vm })));
      }

      public void ExitOfflineMode(HostSystem host, bool standby)
      {
         Vmomi.Host.RuntimeInfo changed = ChangedCopy(host.GetRuntime());
         if (standby)
         {
            if (changed.PowerState != HostSystem.PowerState.standBy)
            {
               throw new Vmomi.Fault.InvalidState(string.Format("The host '{0}' is not in standby.", host.GetName()));
            }
            changed.PowerState = HostSystem.PowerState.poweredOn;
         }
         else
         {
            if (!changed.InMaintenanceMode)
            {
               throw new Vmomi.Fault.InvalidState(string.Format("The host '{0}' is not in maintenance mode.", host.GetName()));
            }
            changed.InMaintenanceMode = false;
         }
         host.SetProperty("runtime", changed);
      }

      /// <summary>
      /// Shuts the host down or restarts it: without force it must be in maintenance mode. Its
      /// machines go off; a host that is shut down no longer answers.
      /// </summary>
      public void ShutdownHost(HostSystem host, bool force, bool reboot)
      {
         CheckHostIsUp(host);
         if (!force && !host.GetRuntime().InMaintenanceMode)
         {
            throw new Vmomi.Fault.InvalidState(string.Format("The host '{0}' is not in maintenance mode.", host.GetName()));
         }
         foreach (VirtualMachine vm in VmsRunningOn(host).Where(v => v.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOff))
         {
            SetVmPower(vm, VirtualMachine.PowerState.poweredOff);
         }
         Vmomi.Host.RuntimeInfo changed = ChangedCopy(host.GetRuntime());
         if (reboot)
         {
            changed.BootTime = DateTime.Now;
         }
         else
         {
            changed.PowerState = HostSystem.PowerState.poweredOff;
            changed.ConnectionState = HostSystem.ConnectionState.notResponding;
            changed.BootTime = null;
         }
         host.SetProperty("runtime", changed);
      }

      /// <summary>The HA agent can be configured only on a connected host of a cluster with HA on.</summary>
      public void ReconfigureDas(HostSystem host)
      {
         // This stub only checks the host and its cluster and changes nothing on the host
         // afterwards, whereas the vSphere call goes on to reconfigure the host's HA agent for the
         // cluster.
         CheckHostIsUp(host);
         ClusterComputeResource cluster = ComputeResourceOfHost(host) as ClusterComputeResource;
         Vmomi.Cluster.ConfigInfoEx config = cluster == null ? null : cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
         if (config == null || config.DasConfig == null || config.DasConfig.Enabled != true)
         {
            throw new Vmomi.Fault.InvalidState(string.Format(
               "The host '{0}' is not in a cluster with HA turned on.", host.GetName()));
         }
      }

      /// <summary>The machine files of a connected host's datastores are already in the current layout.</summary>
      public void UpgradeVmLayout(HostSystem host)
      {
         // Beyond the connection check, nothing is read or moved here, whereas the vSphere call
         // goes through the host's registered machines and relocates the files of powered-off ones
         // that still need the upgrade.
         CheckHostIsUp(host);
      }

      /// <summary>
      /// Removes a datastore from a host; it must hold no machine of the host. A datastore no host
      /// mounts any more leaves the datacenter and the server.
      /// </summary>
      public void RemoveDatastore(HostSystem host, Datastore ds)
      {
         if (!host.GetDatastore().Contains(ds))
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host '{0}' has no datastore '{1}'.", host.GetName(), ds.GetName()));
         }
         if (VmsRunningOn(host).Any(v => v.GetDatastore().Contains(ds)))
         {
            throw new Vmomi.Fault.ResourceInUse(string.Format(
               "The datastore '{0}' holds virtual machines of the host.", ds.GetName()));
         }
         host.SetProperty("datastore", Fill(new DatastoreArray(), host.GetDatastore().Where(d => d != ds)));
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         if (!all.OfType<HostSystem>().Any(h => h.GetDatastore().Contains(ds)))
         {
            Datacenter dc = DatacenterOfEntity(host);
            if (dc != null)
            {
               dc.SetProperty("datastore", Fill(new DatastoreArray(), dc.GetDatastore().Where(d => d != ds)));
            }
            lock (mObjects) mObjects.Remove(ds.Suid);
         }
         RefreshStorageAndNetworkLists();
      }

      public Vmomi.Host.NetworkConfig NetworkConfigOf(Vmomi.Host.NetworkSystem ns)
      {
         // The host's switches, port groups and adapters as configurations (StandInServer.HostConfig.cs).
         return NetworkConfigOfState(ns);
      }

      #endregion

      #region Destroying

      /// <summary>
      /// Destroys an entity. A datastore or network no machine uses leaves its hosts, its
      /// datacenter and the server; any other entity leaves its parent.
      /// </summary>
      public void DestroyEntity(ManagedEntity entity)
      {
         Datastore ds = entity as Datastore;
         Network net = entity as Network;
         if (ds == null && net == null)
         {
            Remove(entity);
            return;
         }
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         if (all.OfType<VirtualMachine>().Any(v => ds != null ? v.GetDatastore().Contains(ds) : v.GetNetwork().Contains(net)))
         {
            throw new Vmomi.Fault.ResourceInUse(string.Format("'{0}' is used by virtual machines.", entity.GetName()));
         }
         foreach (HostSystem host in all.OfType<HostSystem>())
         {
            if (ds != null && host.GetDatastore().Contains(ds))
            {
               host.SetProperty("datastore", Fill(new DatastoreArray(), host.GetDatastore().Where(d => d != ds)));
            }
            if (net != null && host.GetNetwork().Contains(net))
            {
               host.SetProperty("network", Fill(new NetworkArray(), host.GetNetwork().Where(n => n != net)));
            }
         }
         foreach (Datacenter dc in all.OfType<Datacenter>())
         {
            if (ds != null && dc.GetDatastore().Contains(ds))
            {
               dc.SetProperty("datastore", Fill(new DatastoreArray(), dc.GetDatastore().Where(d => d != ds)));
            }
            if (net != null && dc.GetNetwork().Contains(net))
            {
               dc.SetProperty("network", Fill(new NetworkArray(), dc.GetNetwork().Where(n => n != net)));
            }
         }
         lock (mObjects) mObjects.Remove(entity.Suid);
         RefreshStorageAndNetworkLists();
      }

      #endregion

      #region Resource pools and datastores

      /// <summary>Moves machines and pools of the pool's own compute resource into the pool.</summary>
      public void MoveIntoPool(ResourcePool pool, ManagedEntityArray entities)
      {
         foreach (ManagedEntity entity in entities)
         {
            VirtualMachine vm = entity as VirtualMachine;
            ResourcePool child = entity as ResourcePool;
            if (vm != null)
            {
               ComputeResource cr = vm.GetResourcePool() == null ? ComputeResourceOfHost(vm.GetRuntime().Host) : vm.GetResourcePool().GetOwner();
               if (cr != pool.GetOwner())
               {
                  throw new Vmomi.Fault.NotSupported(string.Format(
                     "'{0}' runs on another compute resource than the pool '{1}'.", vm.GetName(), pool.GetName()));
               }
               MoveVmToPool(vm, pool);
            }
            else if (child != null)
            {
               if (child.GetOwner() != pool.GetOwner())
               {
                  throw new Vmomi.Fault.NotSupported(string.Format(
                     "'{0}' belongs to another compute resource than the pool '{1}'.", child.GetName(), pool.GetName()));
               }
               for (ManagedEntity up = pool; up != null; up = up.GetParent())
               {
                  if (up == child)
                  {
                     throw new Vmomi.Fault.InvalidArgument(string.Format(
                        "'{0}' can't be moved into itself or into a pool below it.", child.GetName()));
                  }
               }
               ResourcePool from = child.GetParent() as ResourcePool;
               if (from == null)
               {
                  throw new Vmomi.Fault.NotSupported("The root resource pool can't be moved.");
               }
               if (from == pool)
               {
                  continue;
               }
               CheckNewChildName(pool.GetResourcePool(), child.GetName(), child);
               from.SetProperty("resourcePool", Fill(new ResourcePoolArray(), from.GetResourcePool().Where(p => p != child)));
               child.SetProperty("parent", pool);
               pool.SetProperty("resourcePool", Fill(new ResourcePoolArray(), pool.GetResourcePool().Concat(new[] { child })));
            }
            else
            {
               throw new Vmomi.Fault.NotSupported(string.Format("'{0}' can't be moved into a resource pool.", entity.GetName()));
            }
         }
      }

      /// <summary>The datastore's figures are read again: a datastore no host can reach is refused.</summary>
      public void RefreshDatastore(Datastore ds)
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         if (!all.OfType<HostSystem>().Any(h => HostIsUp(h) && h.GetDatastore().Contains(ds)))
         {
            throw new Vmomi.Fault.InvalidState(string.Format("No connected host can reach the datastore '{0}'.", ds.GetName()));
         }
         RefreshDatastoreSummary(ds);
      }

      #endregion

      #region Virtual machines

      /// <summary>
      /// Makes a machine in the folder, on the host given or the first connected host of the
      /// pool's compute resource; its files go to the datastore its path names ("[name] ...").
      /// </summary>
      public VirtualMachine CreateVm(Folder folder, Vmomi.Vm.ConfigSpec config, ResourcePool pool, HostSystem host)
      {
         CheckFolderHolds(folder, "VirtualMachine");
         if (config == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The virtual machine has no configuration.");
         }
         CheckNewChildName(folder.GetChildEntity(), config.Name, null);
         if (pool == null && host != null)
         {
            ComputeResource cr = ComputeResourceOfHost(host);
            pool = cr == null ? null : cr.GetResourcePool();
         }
         if (pool == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The virtual machine needs a resource pool.");
         }
         if (host == null)
         {
            host = HostForConfig(pool, config);
         }
         if (host == null || pool.GetOwner() != ComputeResourceOfHost(host))
         {
            throw new Vmomi.Fault.InvalidArgument("No connected host of the resource pool's compute resource can run the virtual machine.");
         }
         CheckHostIsUp(host);
         string path = config.Files == null ? null : config.Files.VmPathName;
         Datastore ds = null;
         if (path != null && path.StartsWith("[") && path.IndexOf(']') > 0)
         {
            string dsName = path.Substring(1, path.IndexOf(']') - 1);
            ds = host.GetDatastore().FirstOrDefault(d => d.GetName() == dsName);
            if (ds == null)
            {
               throw new Vmomi.Fault.InvalidVmConfig(string.Format(
                  "The host '{0}' has no datastore '{1}'.", host.GetName(), dsName), "files.vmPathName");
            }
         }
         else
         {
            ds = host.GetDatastore().FirstOrDefault();
         }

         string id = NewId("vm");
         XElement e = new XElement("vm",
            new XAttribute("id", id), new XAttribute("name", config.Name),
            new XAttribute("host", host.Id), new XAttribute("pool", pool.Id),
            new XAttribute("power", "poweredOff"),
            new XAttribute("guest", config.GuestId ?? ""), new XAttribute("guestId", config.GuestId ?? ""),
            new XAttribute("cpu", config.NumCPUs ?? 1), new XAttribute("memory", config.MemoryMB ?? 256),
            new XAttribute("datastore", ds == null ? "" : ds.Id), new XAttribute("network", ""),
            new XAttribute("annotation", config.Annotation ?? ""));
         if (config.Version != null)
         {
            e.SetAttributeValue("hw", config.Version);
         }
         VirtualMachine vm = NewEntity(Add(new VirtualMachine(mService, id)), config.Name, folder);
         LoadVm(vm, e);
         mEntityData[vm] = e;
         LoadVmDetails(vm, e);
         InitVm(vm, e);
         ApplyVmCreateSpec(vm, config);
         vm.SetProperty("config", vm.GetConfig());
         host.SetProperty("vm", Fill(new VirtualMachineArray(), host.GetVm()));
         pool.SetProperty("vm", Fill(new VirtualMachineArray(), pool.GetVm()));
         AddToFolder(folder, vm);
         RefreshVmSummary(vm);
         RefreshStorageAndNetworkLists();
         return vm;
      }

      private static bool GuestToolsRunning(VirtualMachine vm)
      {
         Vmomi.Vm.GuestInfo guest = vm.GetGuest();
         return guest != null && (guest.ToolsStatus_ == Vmomi.Vm.GuestInfo.ToolsStatus.toolsOk
                                  || guest.ToolsStatus_ == Vmomi.Vm.GuestInfo.ToolsStatus.toolsOld);
      }

      /// <summary>Asks a running guest to go to a power state: its tools must be running.</summary>
      public void GuestPowerOp(VirtualMachine vm, VirtualMachine.PowerState target)
      {
         if (vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOn)
         {
            throw new Vmomi.Fault.InvalidPowerState(string.Format(
               "The operation is not allowed in the current state ({0}).", vm.GetRuntime().PowerState));
         }
         if (!GuestToolsRunning(vm))
         {
            throw new Vmomi.Fault.ToolsUnavailable(string.Format(
               "The guest operation can't be done: the tools of '{0}' are not running.", vm.GetName()));
         }
         SetPowerState(vm, VirtualMachine.PowerState.poweredOn, target);
         if (target == VirtualMachine.PowerState.poweredOff)
         {
            // The guest shut down: logged and checked by the alarms as a power-off is.
            LogEvent(new Vmomi.Event.VmPoweredOffEvent(), vm, 0);
            EvaluateAlarms();
         }
      }

      public void SetToolsInstallerMounted(VirtualMachine vm, bool mounted)
      {
         if (mounted && vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOn)
         {
            throw new Vmomi.Fault.InvalidPowerState("The tools installer can be mounted only on a powered-on virtual machine.");
         }
         Vmomi.Vm.RuntimeInfo runtime = ChangedCopy(vm.GetRuntime());
         runtime.ToolsInstallerMounted = mounted;
         vm.SetProperty("runtime", runtime);
      }

      /// <summary>Upgrades the tools of a running guest that has them: they are then up to date.</summary>
      public void UpgradeTools(VirtualMachine vm)
      {
         if (vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOn)
         {
            throw new Vmomi.Fault.InvalidPowerState("The tools can be upgraded only on a powered-on virtual machine.");
         }
         if (!GuestToolsRunning(vm))
         {
            throw new Vmomi.Fault.ToolsUnavailable(string.Format("The tools of '{0}' are not running.", vm.GetName()));
         }
         Vmomi.Vm.GuestInfo guest = ChangedCopy(vm.GetGuest());
         guest.ToolsStatus_ = Vmomi.Vm.GuestInfo.ToolsStatus.toolsOk;
         vm.SetProperty("guest", guest);
         RefreshVmSummary(vm);
      }

      /// <summary>The hardware versions the hosts of the machine's compute resource run.</summary>
      public Vmomi.Vm.ConfigOptionDescriptorArray QueryConfigOptionDescriptor(EnvironmentBrowser browser)
      {
         Vmomi.Vm.ConfigOptionDescriptorArray result = new Vmomi.Vm.ConfigOptionDescriptorArray();
         // The browser argument is never read in this stub: every compute resource gets the same
         // list from the server element's hardwareVersions attribute, whereas on vSphere the
         // descriptors are those of the browser's own compute resource.
         foreach (string version in mHardwareVersions)
         {
            Vmomi.Vm.ConfigOptionDescriptor d = new Vmomi.Vm.ConfigOptionDescriptor();
            d.Key = version;
            d.Description = "Hardware version " + version.Substring(version.IndexOf('-') + 1).TrimStart('0');
            result.Append(d);
         }
         return result;
      }

      public EnvironmentBrowser EnvironmentBrowserOf(VirtualMachine vm)
      {
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         ComputeResource cr = runtime == null ? null : ComputeResourceOfHost(runtime.Host);
         return cr == null ? null : EnvironmentBrowserOf(cr);
      }

      /// <summary>The environment browser of a compute resource that has hosts; none for an empty cluster.</summary>
      public EnvironmentBrowser EnvironmentBrowserOf(ComputeResource cr)
      {
         if (cr.GetHost().Count == 0)
         {
            return null;
         }
         EnvironmentBrowser browser = (EnvironmentBrowser)cr.GetProperty("environmentBrowser");
         if (browser == null)
         {
            browser = Add(new EnvironmentBrowser(mService, "envbrowser-" + cr.Id));
            cr.SetProperty("environmentBrowser", browser);
         }
         return browser;
      }

      /// <summary>
      /// Upgrades a powered-off machine to the version given, or to the newest its hosts run; a
      /// machine already at that version is refused.
      /// </summary>
      public void UpgradeVirtualHardware(VirtualMachine vm, string version)
      {
         if (vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOff)
         {
            throw new Vmomi.Fault.InvalidPowerState("The virtual hardware can be upgraded only when the virtual machine is powered off.");
         }
         string target = version ?? mHardwareVersions.Last();
         if (!mHardwareVersions.Contains(target))
         {
            throw new Vmomi.Fault.NotSupported(string.Format("The hosts don't run hardware version {0}.", target));
         }
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (string.CompareOrdinal(config.Version ?? "", target) >= 0)
         {
            throw new Vmomi.Fault.AlreadyUpgraded(string.Format(
               "The virtual hardware of '{0}' is already at version {1}.", vm.GetName(), config.Version));
         }
         Vmomi.Vm.ConfigInfo changed = ChangedCopy(config);
         changed.Version = target;
         vm.SetProperty("config", changed);
      }

      /// <summary>
      /// Applies a configuration spec: name, annotation, guest, CPUs and memory (those two only
      /// when powered off), and device changes (add, remove, edit by key).
      /// </summary>
      public void Reconfigure(VirtualMachine vm, Vmomi.Vm.ConfigSpec spec)
      {
         Vmomi.Vm.ConfigInfo config = ChangedCopy(vm.GetConfig());
         config.Hardware = config.Hardware == null ? new Vmomi.Vm.VirtualHardware() : ChangedCopy(config.Hardware);
         config.Hardware.Device = Fill(new VirtualDeviceArray(), config.Hardware.Device ?? new VirtualDeviceArray());
         XElement e = Data(vm);
         bool off = vm.GetRuntime().PowerState == VirtualMachine.PowerState.poweredOff;
         if ((spec.NumCPUs != null || spec.MemoryMB != null) && !off)
         {
            throw new Vmomi.Fault.InvalidPowerState("CPUs and memory can be changed only when the virtual machine is powered off.");
         }
         // Devices and the other settings, checked before anything changes (StandInServer.VmConfig.cs).
         VmConfigChange change = PrepareVmReconfigure(vm, config, spec);
         if (spec.NumCPUs != null)
         {
            if (spec.NumCPUs < 1) throw new Vmomi.Fault.InvalidVmConfig("The number of CPUs must be at least 1.", "numCPUs");
            config.Hardware.NumCPU = spec.NumCPUs.Value;
            if (e.Name != "none") e.SetAttributeValue("cpu", spec.NumCPUs.Value);
         }
         if (spec.MemoryMB != null)
         {
            if (spec.MemoryMB < 4) throw new Vmomi.Fault.InvalidVmConfig("The memory size is too small.", "memoryMB");
            config.Hardware.MemoryMB = (int)spec.MemoryMB.Value;
            if (e.Name != "none") e.SetAttributeValue("memory", spec.MemoryMB.Value);
         }
         if (spec.Annotation != null)
         {
            config.Annotation = spec.Annotation;
            if (e.Name != "none") e.SetAttributeValue("annotation", spec.Annotation);
         }
         if (spec.GuestId != null)
         {
            config.GuestId = spec.GuestId;
         }
         if (spec.Name != null && spec.Name != vm.GetName())
         {
            Rename(vm, spec.Name);
            config.Name = spec.Name;
         }
         vm.SetProperty("config", config);
         CommitVmReconfigure(vm, change);
      }

      #endregion

      #region Snapshots

      private static IEnumerable<Vmomi.Vm.SnapshotTree> SnapshotTrees(Vmomi.Vm.SnapshotTreeArray trees)
      {
         foreach (Vmomi.Vm.SnapshotTree tree in trees)
         {
            yield return tree;
            foreach (Vmomi.Vm.SnapshotTree child in SnapshotTrees(tree.ChildSnapshotList))
            {
               yield return child;
            }
         }
      }

      /// <summary>
      /// Takes a snapshot below the current one. It keeps the machine's power state; one without
      /// memory of a running machine keeps it as powered off. A template has no snapshots.
      /// </summary>
      public Vmomi.Vm.Snapshot CreateSnapshot(VirtualMachine vm, string name, string description, bool memory)
      {
         if (vm.GetConfig() != null && vm.GetConfig().Template)
         {
            throw new Vmomi.Fault.NotSupported("A template can't have snapshots.");
         }
         if (string.IsNullOrEmpty(name))
         {
            throw new Vmomi.Fault.InvalidName("The snapshot needs a name.");
         }
         VirtualMachine.PowerState power = vm.GetRuntime().PowerState;
         if (memory && power != VirtualMachine.PowerState.poweredOn)
         {
            memory = false;
         }
         Vmomi.Vm.Snapshot snapshot = Add(new Vmomi.Vm.Snapshot(mService, NewId("snapshot")));
         snapshot.SetProperty("config", ChangedCopy(vm.GetConfig()));
         Vmomi.Vm.SnapshotTree node = new Vmomi.Vm.SnapshotTree();
         node.Snapshot = snapshot;
         node.Vm = vm;
         node.Name = name;
         node.Description = description ?? "";
         node.CreateTime = DateTime.Now;
         node.State = power == VirtualMachine.PowerState.poweredOn && !memory ? VirtualMachine.PowerState.poweredOff : power;

         Vmomi.Vm.SnapshotInfo old = vm.GetSnapshot();
         Vmomi.Vm.SnapshotInfo info = new Vmomi.Vm.SnapshotInfo();
         if (old != null)
         {
            foreach (Vmomi.Vm.SnapshotTree root in old.RootSnapshotList) info.RootSnapshotList.Append(root);
         }
         Vmomi.Vm.SnapshotTree current = old == null || old.CurrentSnapshot == null ? null
            : SnapshotTrees(info.RootSnapshotList).FirstOrDefault(t => t.Snapshot == old.CurrentSnapshot);
         if (current == null)
         {
            info.RootSnapshotList.Append(node);
         }
         else
         {
            current.ChildSnapshotList.Append(node);
         }
         info.CurrentSnapshot = snapshot;
         vm.SetProperty("snapshot", info);
         return snapshot;
      }

      /// <summary>Takes the machine back to the snapshot, as a task: it becomes current, with its power state.</summary>
      public Task RevertToSnapshot(Vmomi.Vm.Snapshot snapshot)
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (VirtualMachine vm in all.OfType<VirtualMachine>())
         {
            Vmomi.Vm.SnapshotInfo info = vm.GetSnapshot();
            Vmomi.Vm.SnapshotTree node = info == null ? null
               : SnapshotTrees(info.RootSnapshotList).FirstOrDefault(t => t.Snapshot == snapshot);
            if (node == null)
            {
               continue;
            }
            VirtualMachine owner = vm;
            return RunTask(vm, "RevertToSnapshot", delegate
            {
               Vmomi.Vm.SnapshotInfo changed = ChangedCopy(info);
               changed.CurrentSnapshot = snapshot;
               owner.SetProperty("snapshot", changed);
               SetVmPower(owner, node.State);
               return null;
            });
         }
         throw new Vmomi.Fault.ManagedObjectNotFound("The snapshot no longer exists.");
      }

      #endregion
   }
}

namespace Vmomi.Fault
{
   /// <summary>The server can't reach the host, or the host refused it.</summary>
   public partial class HostConnectFault : MethodFault
   {
      public HostConnectFault(string message) : base(message) { }
   }

   /// <summary>The virtual hardware is already at the version asked for.</summary>
   public partial class AlreadyUpgraded : MethodFault
   {
      public AlreadyUpgraded(string message) : base(message) { }
   }
}
