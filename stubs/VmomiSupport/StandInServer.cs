// The in-process stand-in for the management server (which commands other machines and is not
// rebuilt). It reads its user from stubs/Server/settings.xml and its inventory from
// stubs/Server/inventory.xml, holds the managed objects' properties, and changes them when a
// call asks: every change is raised to the service, which tells the inventory and the filters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using VirtualInfrastructure.Exceptions;
using Vmomi;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private readonly BaseService mService;
      private readonly Dictionary<string, ManagedObject> mObjects = new Dictionary<string, ManagedObject>();
      private readonly XElement mSettings;
      private int mNextId = 1000;

      /// <summary>The folder that holds the data files: beside the assemblies, in Server/.</summary>
      public static string DataDirectory = Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "Server");

      public ServiceInstance ServiceInstance { get; private set; }
      public ServiceInstanceContent Content { get; private set; }
      public InternalServiceInstanceContent InternalContent { get; private set; }
      public Folder RootFolder { get; private set; }

      private StandInServer(BaseService service, XElement settings)
      {
         mService = service;
         mSettings = settings;
      }

      /// <summary>Reaches the server the settings name; any other name can't be reached.</summary>
      public static StandInServer Connect(BaseService service, string serverName)
      {
         // Each connect reads the two local data files rather than reaching a server over the
         // network, so only the settings' host or a host named in the inventory can be reached,
         // and every connection builds its own fresh set of objects.
         XElement settings = XElement.Load(Path.Combine(DataDirectory, "settings.xml"));
         Uri url = service.ConnectionInfo.Url;
         string host = url == null ? null : url.Host;
         XElement data = XElement.Load(Path.Combine(DataDirectory, "inventory.xml"));
         // A name of one of the inventory's hosts is a connection straight to that host.
         bool isServer = string.Equals(host, (string)settings.Attribute("host"), StringComparison.OrdinalIgnoreCase);
         XElement agent = isServer ? null : FindHostAgent(data, host);
         if (!isServer && agent == null)
         {
            throw new ConnectionError(string.Format("Could not connect to '{0}': the server did not answer.", serverName));
         }
         StandInServer server = new StandInServer(service, agent ?? settings);
         server.Load(agent == null ? data : HostAgentData(data, agent));
         if (agent != null) server.HostAgent = server.Ref<HostSystem>("HostSystem", (string)agent.Attribute("hostId"));
         return server;
      }

      public UserSession Login(string userName, string password)
      {
         // Only the one user name and password in the settings are accepted, and these come from
         // the host's own element when the connection is straight to a host.
         if (userName != (string)mSettings.Attribute("user") || password != (string)mSettings.Attribute("password"))
         {
            throw new ConnectionError("Login failed",
               new Vmomi.Fault.InvalidLogin("Cannot complete login due to an incorrect user name or password."));
         }
         UserSession session = new UserSession();
         session.Key = Guid.NewGuid().ToString();
         session.UserName = userName;
         session.FullName = (string)mSettings.Attribute("fullName");
         session.LoginTime = DateTime.Now;
         Content.SessionManager.SetProperty("currentSession", session);
         AddSession(session);
         return session;
      }

      public ManagedObject Find(string typeName, string id)
      {
         ManagedObject mo;
         lock (mObjects)
         {
            return mObjects.TryGetValue(typeName + ":" + id, out mo) ? mo : null;
         }
      }

      private T Add<T>(T mo) where T : ManagedObject
      {
         lock (mObjects)
         {
            mObjects[mo.Suid] = mo;
         }
         return mo;
      }

      internal static A Fill<A, T>(A array, IEnumerable<T> items) where A : DataArray<T>
      {
         foreach (T item in items) array.Append(item);
         return array;
      }

      public string NewId(string prefix)
      {
         return prefix + "-" + System.Threading.Interlocked.Increment(ref mNextId);
      }

      #region Loading the data file

      private void Load(XElement data)
      {
         ServiceInstance = Add(new ServiceInstance(mService, "ServiceInstance"));
         Content = new ServiceInstanceContent();
         AboutInfo about = new AboutInfo();
         about.ApiVersion = (string)data.Attribute("apiVersion");
         about.FullName = (string)data.Attribute("fullName");
         about.Build = (string)data.Attribute("build");
         Content.About = about;
         Content.SessionManager = Add(new SessionManager(mService, "SessionManager"));
         Content.AuthorizationManager = Add(new AuthorizationManager(mService, "AuthorizationManager"));
         Content.PerfManager = Add(new PerformanceManager(mService, "PerfMgr"));
         Content.TaskManager = Add(new TaskManager(mService, "TaskManager"));
         Content.EventManager = Add(new Vmomi.Event.EventManager(mService, "EventManager"));
         InternalContent = new InternalServiceInstanceContent();
         InternalContent.LegacyTemplateManager = Add(new LegacyTemplateManager(mService, "LegacyTemplateManager"));

         LoadPerfCounters(data.Element("perfCounters"));
         RootFolder = (Folder)LoadEntity(data.Element("folder"), null);
         Content.RootFolder = RootFolder;
         LoadAdministration(data);
         LoadSummaries(data);
         LoadStorage(data);
         LoadSettings(data);
         LoadHistory(data);
         LoadCommands(data);
         LoadHostConfig(data);
         LoadProvisioning(data);
         LoadVmOperations(data);
         LoadVmConfig(data);
      }

      private static string[] Ids(XElement e, string name)
      {
         string value = (string)e.Attribute(name);
         return value == null ? new string[0] : value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      }

      private T Ref<T>(string typeName, string id) where T : ManagedObject
      {
         return id == null ? null : (T)Find(typeName, id);
      }

      private ManagedEntity LoadEntity(XElement e, ManagedEntity parent)
      {
         string id = (string)e.Attribute("id");
         ManagedEntity entity;
         switch (e.Name.LocalName)
         {
            case "folder":
            case "hostFolder":
            case "vmFolder":
               entity = Add(new Folder(mService, id));
               break;
            case "datacenter":
               entity = Add(new Datacenter(mService, id));
               break;
            case "cluster":
               entity = Add(new ClusterComputeResource(mService, id));
               break;
            case "computeResource":
               entity = Add(new ComputeResource(mService, id));
               break;
            case "host":
               entity = Add(new HostSystem(mService, id));
               break;
            case "resourcePool":
               entity = Add(new ResourcePool(mService, id));
               break;
            case "vm":
               entity = Add(new VirtualMachine(mService, id));
               break;
            case "datastore":
               entity = Add(new Datastore(mService, id));
               break;
            case "network":
               entity = Add(new Network(mService, id));
               break;
            default:
               throw new InvalidDataException("Unknown inventory element " + e.Name);
         }
         entity.SetProperty("name", (string)e.Attribute("name"));
         entity.SetProperty("parent", parent);
         // Every entity starts green in this stub, whereas a real server derives the overall
         // status from alarms and health checks.
         entity.SetProperty("overallStatus", ManagedEntity.Status.green);
         if (entity is Folder)
         {
            // A folder holds folders and one kind of entity: the kind of its datacenter folder,
            // or of the folder above it.
            string childType = e.Name.LocalName == "hostFolder" ? "ComputeResource"
               : e.Name.LocalName == "vmFolder" ? "VirtualMachine"
               : parent is Folder ? ((Folder)parent).GetChildType().Last() : "Datacenter";
            entity.SetProperty("childType", new[] { "Folder", childType });
         }

         ManagedEntityArray children = new ManagedEntityArray();
         DatastoreArray datastores = new DatastoreArray();
         NetworkArray networks = new NetworkArray();
         HostSystemArray hosts = new HostSystemArray();
         ResourcePoolArray pools = new ResourcePoolArray();
         foreach (XElement child in e.Elements())
         {
            ManagedEntity c = LoadEntity(child, entity);
            if (c is Datastore) datastores.Append((Datastore)c);
            else if (c is Network) networks.Append((Network)c);
            else if (c is HostSystem) hosts.Append((HostSystem)c);
            else if (c is ResourcePool) pools.Append((ResourcePool)c);
            else children.Append(c);
         }

         if (entity is Folder)
         {
            entity.SetProperty("childEntity", children);
         }
         else if (entity is Datacenter)
         {
            entity.SetProperty("datastore", datastores);
            entity.SetProperty("network", networks);
            foreach (ManagedEntity c in children)
            {
               entity.SetProperty(c.GetName() == "vm" ? "vmFolder" : "hostFolder", c);
            }
         }
         else if (entity is ComputeResource)
         {
            entity.SetProperty("host", hosts);
            entity.SetProperty("resourcePool", pools.Count > 0 ? pools[0] : null);
            foreach (ResourcePool pool in pools) pool.SetProperty("owner", entity);
         }
         else if (entity is ResourcePool)
         {
            entity.SetProperty("resourcePool", pools);
            entity.SetProperty("vm", new VirtualMachineArray());
            foreach (ResourcePool pool in pools) pool.SetProperty("owner", parent is ResourcePool ? parent.GetProperty("owner") : parent);
         }
         else if (entity is HostSystem)
         {
            LoadHost((HostSystem)entity, e);
         }
         else if (entity is VirtualMachine)
         {
            LoadVm((VirtualMachine)entity, e);
         }
         else if (entity is Datastore)
         {
            DatastoreSummary summary = new Datastore.Summary();
            summary.Name = entity.GetName();
            summary.Capacity = (long)e.Attribute("capacity") * 1024 * 1024;
            summary.FreeSpace = (long)e.Attribute("free") * 1024 * 1024;
            summary.Type = (string)e.Attribute("type");
            // Every datastore is reported accessible in this stub, whereas a real server reports
            // false for one it cannot reach.
            summary.Accessible = true;
            summary.Url = "ds:///vmfs/volumes/" + entity.Id + "/";
            entity.SetProperty("summary", summary);
         }
         return entity;
      }

      private void LoadHost(HostSystem host, XElement e)
      {
         Vmomi.Host.RuntimeInfo runtime = new Vmomi.Host.RuntimeInfo();
         runtime.ConnectionState = (HostSystem.ConnectionState)Enum.Parse(
            typeof(HostSystem.ConnectionState), (string)e.Attribute("connection") ?? "connected");
         // Every host is powered on in this stub, whatever its connection state, unlike a real
         // host, which can also be in standby or powered off.
         runtime.PowerState = HostSystem.PowerState.poweredOn;
         host.SetProperty("runtime", runtime);

         Vmomi.Host.Summary summary = new Vmomi.Host.Summary();
         summary.Hardware = new Vmomi.Host.HardwareSummary();
         summary.Hardware.CpuMhz = (int)e.Attribute("cpuMhz");
         summary.Hardware.NumCpuPkgs = (short)(int)e.Attribute("cpuPkgs");
         summary.Hardware.NumCpuCores = (short)(int)e.Attribute("cpuCores");
         summary.Hardware.MemorySize = (long)e.Attribute("memory") * 1024 * 1024;
         host.SetProperty("summary", summary);

         // Datastores and networks are declared on the datacenter, before the host folder.
         host.SetProperty("datastore", Fill(new DatastoreArray(), Ids(e, "datastores").Select(id => Ref<Datastore>("Datastore", id))));
         host.SetProperty("network", Fill(new NetworkArray(), Ids(e, "networks").Select(id => Ref<Network>("Network", id))));
         host.SetProperty("vm", new VirtualMachineArray());
      }

      private void LoadVm(VirtualMachine vm, XElement e)
      {
         HostSystem host = Ref<HostSystem>("HostSystem", (string)e.Attribute("host"));
         Vmomi.Vm.RuntimeInfo runtime = new Vmomi.Vm.RuntimeInfo();
         runtime.PowerState = (VirtualMachine.PowerState)Enum.Parse(
            typeof(VirtualMachine.PowerState), (string)e.Attribute("power") ?? "poweredOff");
         runtime.Host = host;
         vm.SetProperty("runtime", runtime);

         Vmomi.Vm.ConfigInfo config = new Vmomi.Vm.ConfigInfo();
         config.Name = vm.GetName();
         config.Template = (bool?)e.Attribute("template") ?? false;
         config.GuestFullName = (string)e.Attribute("guest");
         config.GuestId = (string)e.Attribute("guestId");
         vm.SetProperty("config", config);

         vm.SetProperty("datastore", Fill(new DatastoreArray(), Ids(e, "datastore").Select(id => Ref<Datastore>("Datastore", id))));
         vm.SetProperty("network", Fill(new NetworkArray(), Ids(e, "network").Select(id => Ref<Network>("Network", id))));
         SetVmFiles(vm);
         if (host != null)
         {
            host.GetVm().Append(vm);
         }
         ResourcePool pool = Ref<ResourcePool>("ResourcePool", (string)e.Attribute("pool"));
         vm.SetProperty("resourcePool", pool);
         if (pool != null)
         {
            pool.GetVm().Append(vm);
         }
      }

      #endregion

      #region Changes

      /// <summary>Runs the work of a call as a task that is recorded with the task manager.</summary>
      public Task RunTask(ManagedEntity entity, string name, Func<object> work)
      {
         Task task = Add(new Task(mService, NewId("task")));
         TaskInfo info = new TaskInfo();
         info.Key = task.Id;
         info.Task = task;
         info.Name = new MethodName(entity.TypeName, name);
         info.DescriptionId = entity.TypeName + "." + name;
         info.Entity = entity;
         info.EntityName = entity.GetName();
         info.State_ = TaskInfo.State.running;
         info.QueueTime = info.StartTime = DateTime.Now;
         task.SetProperty("info", info);
         // Started first: the label of a new kind of task reaches the client before the task.
         TaskStarted(task);
         Content.TaskManager.AddRecentTask(task);

         TaskInfo done = (TaskInfo)info.Clone();
         try
         {
            // The work runs at once on the caller's thread, and a failure is thrown back to the
            // caller, whereas a real server returns the task at once and reports a failure only in
            // the task's info.
            done.Result = work();
            done.State_ = TaskInfo.State.success;
         }
         catch (Exception ex)
         {
            done.Error = ex;
            done.State_ = TaskInfo.State.error;
         }
         done.CompleteTime = DateTime.Now;
         task.SetProperty("info", done);
         TaskCompleted(task);
         if (done.Error != null)
         {
            throw done.Error;
         }
         return task;
      }

      public void Rename(ManagedEntity entity, string newName)
      {
         if (string.IsNullOrEmpty(newName))
         {
            throw new Vmomi.Fault.InvalidName("The name must not be empty.");
         }
         ManagedEntity parent = entity.GetParent();
         // A datastore's name is unique in its datacenter, another entity's in its folder.
         if (parent is Folder || entity is Datastore)
         {
            foreach (ManagedEntity sibling in entity is Datastore ? ((Datacenter)parent).GetDatastore() : (IEnumerable<ManagedEntity>)((Folder)parent).GetChildEntity())
            {
               if (sibling != entity && sibling.GetName() == newName)
               {
                  throw new Vmomi.Fault.DuplicateName(string.Format("The name '{0}' already exists.", newName));
               }
            }
         }
         entity.SetProperty("name", newName);
         if (entity is VirtualMachine)
         {
            ((VirtualMachine)entity).GetConfig().Name = newName;
         }
      }

      /// <summary>Removes an entity and what it holds from its parent and from the server.</summary>
      public void Remove(ManagedEntity entity)
      {
         if (entity is ResourcePool)
         {
            DestroyPool((ResourcePool)entity);
            return;
         }
         VirtualMachine vm = entity as VirtualMachine;
         if (vm != null && vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOff)
         {
            throw new Vmomi.Fault.InvalidPowerState("The virtual machine must be powered off.");
         }
         ManagedEntity parent = entity.GetParent();
         if (parent is Folder)
         {
            ManagedEntityArray children = Fill(new ManagedEntityArray(), ((Folder)parent).GetChildEntity().Where(c => c != entity));
            parent.SetProperty("childEntity", children);
         }
         if (vm != null)
         {
            ResourcePool pool = vm.GetResourcePool();
            if (pool != null) pool.SetProperty("vm", Fill(new VirtualMachineArray(), pool.GetVm().Where(v => v != vm)));
            HostSystem host = vm.GetRuntime().Host;
            if (host != null) host.SetProperty("vm", Fill(new VirtualMachineArray(), host.GetVm().Where(v => v != vm)));
         }
         lock (mObjects)
         {
            mObjects.Remove(entity.Suid);
         }
      }

      public void SetPowerState(VirtualMachine vm, VirtualMachine.PowerState from, VirtualMachine.PowerState to)
      {
         Vmomi.Vm.RuntimeInfo runtime = vm.GetRuntime();
         bool allowed = runtime.PowerState == from
            || (to == VirtualMachine.PowerState.poweredOn && from == VirtualMachine.PowerState.poweredOff
                && runtime.PowerState == VirtualMachine.PowerState.suspended)
            || (to == VirtualMachine.PowerState.poweredOff && runtime.PowerState == VirtualMachine.PowerState.suspended);
         if (vm.GetConfig().Template || !allowed)
         {
            throw new Vmomi.Fault.InvalidPowerState(string.Format(
               "The operation is not allowed in the current state ({0}).", runtime.PowerState));
         }
         Vmomi.Vm.RuntimeInfo changed = (Vmomi.Vm.RuntimeInfo)runtime.Clone();
         changed.PowerState = to;
         vm.SetProperty("runtime", changed);
      }

      /// <summary>
      /// A ticket to the console of a powered-on machine: on its host, at the port the server
      /// reaches hosts on (its VirtualCenter.PortNumber setting), for the machine's file.
      /// </summary>
      public VirtualMachine.MksTicket AcquireMksTicket(VirtualMachine vm)
      {
         if (vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOn)
         {
            throw new Vmomi.Fault.InvalidPowerState("The virtual machine must be powered on.");
         }
         VirtualMachine.MksTicket ticket = new VirtualMachine.MksTicket();
         ticket.Ticket = Guid.NewGuid().ToString("N");
         ticket.CfgFile = vm.GetConfig().Files.VmPathName;
         ticket.Host = vm.GetRuntime().Host.GetName();
         ticket.Port = (int)Content.Setting.QueryView("VirtualCenter.PortNumber")[0].Value;
         return ticket;
      }

      #endregion
   }
}
