// Stand-in for the outside client framework's type metadata (VmomiSupport.MetaTypes): the
// method names and property paths of the server API's types that the client names. Property
// paths are the server's dotted names. Written from the callers; named members only.

namespace VmomiSupport
{
   public static partial class MetaTypes
   {
      public static partial class Vmomi
      {
         public static partial class AuthorizationManager
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Description = new VirtualInfrastructure.PropertyPath("AuthorizationManager", "description");
               public static readonly VirtualInfrastructure.PropertyPath RoleList = new VirtualInfrastructure.PropertyPath("AuthorizationManager", "roleList");
            }
         }
         public static partial class ClusterComputeResource
         {
            public static readonly VirtualInfrastructure.MethodName AddHost = new VirtualInfrastructure.MethodName("ClusterComputeResource", "AddHost");
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath ActionHistory = new VirtualInfrastructure.PropertyPath("ClusterComputeResource", "actionHistory");
               public static readonly VirtualInfrastructure.PropertyPath Recommendation = new VirtualInfrastructure.PropertyPath("ClusterComputeResource", "recommendation");
            }
         }
         public static partial class ComputeResource
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath ConfigurationEx = new VirtualInfrastructure.PropertyPath("ComputeResource", "configurationEx");
               public static readonly VirtualInfrastructure.PropertyPath Host = new VirtualInfrastructure.PropertyPath("ComputeResource", "host");
               public static readonly VirtualInfrastructure.PropertyPath ResourcePool = new VirtualInfrastructure.PropertyPath("ComputeResource", "resourcePool");
            }
         }
         public static partial class Datacenter
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Datastore = new VirtualInfrastructure.PropertyPath("Datacenter", "datastore");
               public static readonly VirtualInfrastructure.PropertyPath HostFolder = new VirtualInfrastructure.PropertyPath("Datacenter", "hostFolder");
               public static readonly VirtualInfrastructure.PropertyPath Name = new VirtualInfrastructure.PropertyPath("Datacenter", "name");
               public static readonly VirtualInfrastructure.PropertyPath Network = new VirtualInfrastructure.PropertyPath("Datacenter", "network");
               public static readonly VirtualInfrastructure.PropertyPath VmFolder = new VirtualInfrastructure.PropertyPath("Datacenter", "vmFolder");
            }
         }
         public static partial class Datastore
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Host = new VirtualInfrastructure.PropertyPath("Datastore", "host");
               public static readonly Datastore_InfoPath Info_ = new Datastore_InfoPath("Datastore", "info");
               public static readonly VirtualInfrastructure.PropertyPath Summary_ = new VirtualInfrastructure.PropertyPath("Datastore", "summary");
               public static readonly VirtualInfrastructure.PropertyPath Vm = new VirtualInfrastructure.PropertyPath("Datastore", "vm");
            }
         }
         public static partial class Event
         {
            public static partial class EventHistoryCollector
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath LatestPage = new VirtualInfrastructure.PropertyPath("Event.EventHistoryCollector", "latestPage");
               }
            }
            public static partial class EventManager
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath Description = new VirtualInfrastructure.PropertyPath("Event.EventManager", "description");
               }
            }
         }
         public static partial class Folder
         {
            public static readonly VirtualInfrastructure.MethodName AddStandaloneHost = new VirtualInfrastructure.MethodName("Folder", "AddStandaloneHost");
            public static readonly VirtualInfrastructure.MethodName AddStandaloneHostWithAdminDisabled = new VirtualInfrastructure.MethodName("Folder", "AddStandaloneHostWithAdminDisabled");
            public static readonly VirtualInfrastructure.MethodName CreateCluster = new VirtualInfrastructure.MethodName("Folder", "CreateCluster");
            public static readonly VirtualInfrastructure.MethodName CreateDatacenter = new VirtualInfrastructure.MethodName("Folder", "CreateDatacenter");
            public static readonly VirtualInfrastructure.MethodName CreateFolder = new VirtualInfrastructure.MethodName("Folder", "CreateFolder");
            public static readonly VirtualInfrastructure.MethodName CreateVm = new VirtualInfrastructure.MethodName("Folder", "CreateVm");
            public static readonly VirtualInfrastructure.MethodName MoveInto = new VirtualInfrastructure.MethodName("Folder", "MoveInto");
            public static readonly VirtualInfrastructure.MethodName RegisterVm = new VirtualInfrastructure.MethodName("Folder", "RegisterVm");
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath ChildEntity = new VirtualInfrastructure.PropertyPath("Folder", "childEntity");
            }
         }
         public static partial class Host
         {
            public static partial class AutoStartManager
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath Config_ = new VirtualInfrastructure.PropertyPath("Host.AutoStartManager", "config");
               }
            }
            public static partial class DatastoreSystem
            {
               public static readonly VirtualInfrastructure.MethodName QueryAvailableDisksForVmfs = new VirtualInfrastructure.MethodName("Host.DatastoreSystem", "QueryAvailableDisksForVmfs");
            }
            public static partial class HealthStatusSystem
            {
               public static readonly VirtualInfrastructure.MethodName ResetSystemHealthInfo = new VirtualInfrastructure.MethodName("Host.HealthStatusSystem", "ResetSystemHealthInfo");
            }
            public static partial class LocalAccountManager
            {
               public static readonly VirtualInfrastructure.MethodName UpdateUser = new VirtualInfrastructure.MethodName("Host.LocalAccountManager", "UpdateUser");
            }
            public static partial class MemoryManagerSystem
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath ConsoleReservationInfo = new VirtualInfrastructure.PropertyPath("Host.MemoryManagerSystem", "consoleReservationInfo");
                  public static readonly VirtualInfrastructure.PropertyPath VirtualMachineReservationInfo_ = new VirtualInfrastructure.PropertyPath("Host.MemoryManagerSystem", "virtualMachineReservationInfo");
               }
            }
            public static partial class NetworkSystem
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath ConsoleIpRouteConfig = new VirtualInfrastructure.PropertyPath("Host.NetworkSystem", "consoleIpRouteConfig");
                  public static readonly VirtualInfrastructure.PropertyPath IpRouteConfig = new VirtualInfrastructure.PropertyPath("Host.NetworkSystem", "ipRouteConfig");
                  public static readonly HostNetworkSystem_NetworkInfoPath NetworkInfo = new HostNetworkSystem_NetworkInfoPath("Host.NetworkSystem", "networkInfo");
               }
            }
            public static partial class StorageSystem
            {
               public static readonly VirtualInfrastructure.MethodName AddInternetScsiSendTargets = new VirtualInfrastructure.MethodName("Host.StorageSystem", "AddInternetScsiSendTargets");
               public static readonly VirtualInfrastructure.MethodName AddInternetScsiStaticTargets = new VirtualInfrastructure.MethodName("Host.StorageSystem", "AddInternetScsiStaticTargets");
               public static readonly VirtualInfrastructure.MethodName GetStorageDeviceInfo = new VirtualInfrastructure.MethodName("Host.StorageSystem", "GetStorageDeviceInfo");
               public static readonly VirtualInfrastructure.MethodName RemoveInternetScsiSendTargets = new VirtualInfrastructure.MethodName("Host.StorageSystem", "RemoveInternetScsiSendTargets");
               public static readonly VirtualInfrastructure.MethodName RemoveInternetScsiStaticTargets = new VirtualInfrastructure.MethodName("Host.StorageSystem", "RemoveInternetScsiStaticTargets");
               public static readonly VirtualInfrastructure.MethodName RescanAllHba = new VirtualInfrastructure.MethodName("Host.StorageSystem", "RescanAllHba");
               public static readonly VirtualInfrastructure.MethodName RescanHba = new VirtualInfrastructure.MethodName("Host.StorageSystem", "RescanHba");
               public static readonly VirtualInfrastructure.MethodName RescanVmfs = new VirtualInfrastructure.MethodName("Host.StorageSystem", "RescanVmfs");
               public static readonly VirtualInfrastructure.MethodName RetrieveDiskPartitionInfo = new VirtualInfrastructure.MethodName("Host.StorageSystem", "RetrieveDiskPartitionInfo");
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath StorageDeviceInfo = new VirtualInfrastructure.PropertyPath("Host.StorageSystem", "storageDeviceInfo");
               }
            }
         }
         public static partial class HostSystem
         {
            public static readonly VirtualInfrastructure.MethodName Disconnect = new VirtualInfrastructure.MethodName("HostSystem", "Disconnect");
            public static readonly VirtualInfrastructure.MethodName EnterMaintenanceMode = new VirtualInfrastructure.MethodName("HostSystem", "EnterMaintenanceMode");
            public static readonly VirtualInfrastructure.MethodName EnterStandbyMode = new VirtualInfrastructure.MethodName("HostSystem", "EnterStandbyMode");
            public static readonly VirtualInfrastructure.MethodName ExitMaintenanceMode = new VirtualInfrastructure.MethodName("HostSystem", "ExitMaintenanceMode");
            public static readonly VirtualInfrastructure.MethodName ExitStandbyMode = new VirtualInfrastructure.MethodName("HostSystem", "ExitStandbyMode");
            public static readonly VirtualInfrastructure.MethodName Reboot = new VirtualInfrastructure.MethodName("HostSystem", "Reboot");
            public static readonly VirtualInfrastructure.MethodName ReconfigureDAS = new VirtualInfrastructure.MethodName("HostSystem", "ReconfigureDAS");
            public static readonly VirtualInfrastructure.MethodName Reconnect = new VirtualInfrastructure.MethodName("HostSystem", "Reconnect");
            public static readonly VirtualInfrastructure.MethodName Shutdown = new VirtualInfrastructure.MethodName("HostSystem", "Shutdown");
            public static partial class PropertyPath
            {
               public static readonly HostSystem_ConfigPath Config = new HostSystem_ConfigPath("HostSystem", "config");
               public static readonly VirtualInfrastructure.PropertyPath ConfigIssue = new VirtualInfrastructure.PropertyPath("HostSystem", "configIssue");
               public static readonly VirtualInfrastructure.PropertyPath ConfigManager = new VirtualInfrastructure.PropertyPath("HostSystem", "configManager");
               public static readonly VirtualInfrastructure.PropertyPath Datastore = new VirtualInfrastructure.PropertyPath("HostSystem", "datastore");
               public static readonly HostSystem_HardwarePath Hardware = new HostSystem_HardwarePath("HostSystem", "hardware");
               public static readonly VirtualInfrastructure.PropertyPath Name = new VirtualInfrastructure.PropertyPath("HostSystem", "name");
               public static readonly VirtualInfrastructure.PropertyPath Network = new VirtualInfrastructure.PropertyPath("HostSystem", "network");
               public static readonly HostSystem_RuntimePath Runtime = new HostSystem_RuntimePath("HostSystem", "runtime");
               public static readonly HostSystem_SummaryPath Summary = new HostSystem_SummaryPath("HostSystem", "summary");
               public static readonly HostSystem_SystemResourcesPath SystemResources = new HostSystem_SystemResourcesPath("HostSystem", "systemResources");
               public static readonly VirtualInfrastructure.PropertyPath Vm = new VirtualInfrastructure.PropertyPath("HostSystem", "vm");
            }
         }
         public static partial class LicenseManager
         {
            public static readonly VirtualInfrastructure.MethodName ConfigureSource = new VirtualInfrastructure.MethodName("LicenseManager", "ConfigureSource");
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath LicensedEdition = new VirtualInfrastructure.PropertyPath("LicenseManager", "licensedEdition");
               public static readonly VirtualInfrastructure.PropertyPath Source = new VirtualInfrastructure.PropertyPath("LicenseManager", "source");
               public static readonly VirtualInfrastructure.PropertyPath SourceAvailable = new VirtualInfrastructure.PropertyPath("LicenseManager", "sourceAvailable");
            }
         }
         public static partial class ManagedEntity
         {
            public static readonly VirtualInfrastructure.MethodName Destroy = new VirtualInfrastructure.MethodName("ManagedEntity", "Destroy");
            public static readonly VirtualInfrastructure.MethodName Rename = new VirtualInfrastructure.MethodName("ManagedEntity", "Rename");
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath DeclaredAlarmState = new VirtualInfrastructure.PropertyPath("ManagedEntity", "declaredAlarmState");
               public static readonly VirtualInfrastructure.PropertyPath Name = new VirtualInfrastructure.PropertyPath("ManagedEntity", "name");
               public static readonly VirtualInfrastructure.PropertyPath Parent = new VirtualInfrastructure.PropertyPath("ManagedEntity", "parent");
               public static readonly VirtualInfrastructure.PropertyPath Permission = new VirtualInfrastructure.PropertyPath("ManagedEntity", "permission");
            }
         }
         public static partial class Network
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Host = new VirtualInfrastructure.PropertyPath("Network", "host");
               public static readonly VirtualInfrastructure.PropertyPath Name = new VirtualInfrastructure.PropertyPath("Network", "name");
               public static readonly VirtualInfrastructure.PropertyPath Summary_ = new VirtualInfrastructure.PropertyPath("Network", "summary");
               public static readonly VirtualInfrastructure.PropertyPath Vm = new VirtualInfrastructure.PropertyPath("Network", "vm");
            }
         }
         public static partial class ResourcePool
         {
            public static readonly VirtualInfrastructure.MethodName CreateResourcePool = new VirtualInfrastructure.MethodName("ResourcePool", "CreateResourcePool");
            public static readonly VirtualInfrastructure.MethodName UpdateConfig = new VirtualInfrastructure.MethodName("ResourcePool", "UpdateConfig");
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath ResourcePool_ = new VirtualInfrastructure.PropertyPath("ResourcePool", "resourcePool");
               public static readonly ResourcePool_SummaryPath Summary_ = new ResourcePool_SummaryPath("ResourcePool", "summary");
               public static readonly VirtualInfrastructure.PropertyPath Vm = new VirtualInfrastructure.PropertyPath("ResourcePool", "vm");
            }
         }
         public static partial class Scheduler
         {
            public static partial class ScheduledTask
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath Info = new VirtualInfrastructure.PropertyPath("Scheduler.ScheduledTask", "info");
               }
            }
            public static partial class ScheduledTaskManager
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath ScheduledTask = new VirtualInfrastructure.PropertyPath("Scheduler.ScheduledTaskManager", "scheduledTask");
               }
            }
         }
         public static partial class SessionManager
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Message = new VirtualInfrastructure.PropertyPath("SessionManager", "message");
               public static readonly VirtualInfrastructure.PropertyPath SessionList = new VirtualInfrastructure.PropertyPath("SessionManager", "sessionList");
            }
         }
         public static partial class Task
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Info = new VirtualInfrastructure.PropertyPath("Task", "info");
            }
         }
         public static partial class TaskHistoryCollector
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath LatestPage = new VirtualInfrastructure.PropertyPath("TaskHistoryCollector", "latestPage");
            }
         }
         public static partial class TaskManager
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Description = new VirtualInfrastructure.PropertyPath("TaskManager", "description");
               public static readonly VirtualInfrastructure.PropertyPath RecentTask = new VirtualInfrastructure.PropertyPath("TaskManager", "recentTask");
            }
         }
         public static partial class UserDirectory
         {
            public static readonly VirtualInfrastructure.MethodName RetrieveUserGroups = new VirtualInfrastructure.MethodName("UserDirectory", "RetrieveUserGroups");
         }
         public static partial class UserSession
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath LastActiveTime = new VirtualInfrastructure.PropertyPath("UserSession", "lastActiveTime");
            }
         }
         public static partial class View
         {
            public static partial class ManagedObjectView
            {
               public static partial class PropertyPath
               {
                  public static readonly VirtualInfrastructure.PropertyPath View = new VirtualInfrastructure.PropertyPath("View.ManagedObjectView", "view");
               }
            }
         }
         public static partial class VirtualMachine
         {
            public static readonly VirtualInfrastructure.MethodName AcquireMksTicket = new VirtualInfrastructure.MethodName("VirtualMachine", "AcquireMksTicket");
            public static readonly VirtualInfrastructure.MethodName Answer = new VirtualInfrastructure.MethodName("VirtualMachine", "Answer");
            public static readonly VirtualInfrastructure.MethodName Clone = new VirtualInfrastructure.MethodName("VirtualMachine", "Clone");
            public static readonly VirtualInfrastructure.MethodName CreateSnapshot = new VirtualInfrastructure.MethodName("VirtualMachine", "CreateSnapshot");
            public static readonly VirtualInfrastructure.MethodName Customize = new VirtualInfrastructure.MethodName("VirtualMachine", "Customize");
            public static readonly VirtualInfrastructure.MethodName Destroy = new VirtualInfrastructure.MethodName("VirtualMachine", "Destroy");
            public static readonly VirtualInfrastructure.MethodName MarkAsTemplate = new VirtualInfrastructure.MethodName("VirtualMachine", "MarkAsTemplate");
            public static readonly VirtualInfrastructure.MethodName MarkAsVirtualMachine = new VirtualInfrastructure.MethodName("VirtualMachine", "MarkAsVirtualMachine");
            public static readonly VirtualInfrastructure.MethodName Migrate = new VirtualInfrastructure.MethodName("VirtualMachine", "Migrate");
            public static readonly VirtualInfrastructure.MethodName MountToolsInstaller = new VirtualInfrastructure.MethodName("VirtualMachine", "MountToolsInstaller");
            public static readonly VirtualInfrastructure.MethodName PowerOff = new VirtualInfrastructure.MethodName("VirtualMachine", "PowerOff");
            public static readonly VirtualInfrastructure.MethodName PowerOn = new VirtualInfrastructure.MethodName("VirtualMachine", "PowerOn");
            public static readonly VirtualInfrastructure.MethodName RebootGuest = new VirtualInfrastructure.MethodName("VirtualMachine", "RebootGuest");
            public static readonly VirtualInfrastructure.MethodName Reconfigure = new VirtualInfrastructure.MethodName("VirtualMachine", "Reconfigure");
            public static readonly VirtualInfrastructure.MethodName Relocate = new VirtualInfrastructure.MethodName("VirtualMachine", "Relocate");
            public static readonly VirtualInfrastructure.MethodName RemoveAllSnapshots = new VirtualInfrastructure.MethodName("VirtualMachine", "RemoveAllSnapshots");
            public static readonly VirtualInfrastructure.MethodName Reset = new VirtualInfrastructure.MethodName("VirtualMachine", "Reset");
            public static readonly VirtualInfrastructure.MethodName RevertToCurrentSnapshot = new VirtualInfrastructure.MethodName("VirtualMachine", "RevertToCurrentSnapshot");
            public static readonly VirtualInfrastructure.MethodName ShutdownGuest = new VirtualInfrastructure.MethodName("VirtualMachine", "ShutdownGuest");
            public static readonly VirtualInfrastructure.MethodName Suspend = new VirtualInfrastructure.MethodName("VirtualMachine", "Suspend");
            public static readonly VirtualInfrastructure.MethodName UnmountToolsInstaller = new VirtualInfrastructure.MethodName("VirtualMachine", "UnmountToolsInstaller");
            public static readonly VirtualInfrastructure.MethodName Unregister = new VirtualInfrastructure.MethodName("VirtualMachine", "Unregister");
            public static readonly VirtualInfrastructure.MethodName UpgradeTools = new VirtualInfrastructure.MethodName("VirtualMachine", "UpgradeTools");
            public static readonly VirtualInfrastructure.MethodName UpgradeVirtualHardware = new VirtualInfrastructure.MethodName("VirtualMachine", "UpgradeVirtualHardware");
            public static partial class PropertyPath
            {
               public static readonly VirtualMachine_ConfigPath Config = new VirtualMachine_ConfigPath("VirtualMachine", "config");
               public static readonly VirtualInfrastructure.PropertyPath Datastore = new VirtualInfrastructure.PropertyPath("VirtualMachine", "datastore");
               public static readonly VirtualInfrastructure.PropertyPath Guest = new VirtualInfrastructure.PropertyPath("VirtualMachine", "guest");
               public static readonly VirtualInfrastructure.PropertyPath Name = new VirtualInfrastructure.PropertyPath("VirtualMachine", "name");
               public static readonly VirtualInfrastructure.PropertyPath Network = new VirtualInfrastructure.PropertyPath("VirtualMachine", "network");
               public static readonly VirtualInfrastructure.PropertyPath RecentTask = new VirtualInfrastructure.PropertyPath("VirtualMachine", "recentTask");
               public static readonly VirtualMachine_ResourceConfigPath ResourceConfig = new VirtualMachine_ResourceConfigPath("VirtualMachine", "resourceConfig");
               public static readonly VirtualMachine_RuntimePath Runtime = new VirtualMachine_RuntimePath("VirtualMachine", "runtime");
               public static readonly VirtualInfrastructure.PropertyPath Snapshot = new VirtualInfrastructure.PropertyPath("VirtualMachine", "snapshot");
               public static readonly VirtualMachine_SummaryPath Summary = new VirtualMachine_SummaryPath("VirtualMachine", "summary");
            }
         }
         public static partial class VirtualizationManager
         {
            public static readonly VirtualInfrastructure.MethodName Virtualize = new VirtualInfrastructure.MethodName("VirtualizationManager", "Virtualize");
         }
      }
   }

   public partial class Datastore_InfoPath : VirtualInfrastructure.PropertyPath
   {
      public Datastore_InfoPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Name { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".name"); } }
   }

   public partial class HostNetworkSystem_NetworkInfoPath : VirtualInfrastructure.PropertyPath
   {
      public HostNetworkSystem_NetworkInfoPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath DnsConfig { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".dnsConfig"); } }
   }

   public partial class HostSystem_ConfigPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_ConfigPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath FileSystemVolume { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".fileSystemVolume"); } }
      public VirtualInfrastructure.PropertyPath Flags { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".flags"); } }
      public VirtualInfrastructure.PropertyPath StorageDevice { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".storageDevice"); } }
   }

   public partial class HostSystem_HardwarePath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_HardwarePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath BiosInfo { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".biosInfo"); } }
   }

   public partial class HostSystem_Runtime_HealthSystemRuntime_SystemHealthInfoPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_Runtime_HealthSystemRuntime_SystemHealthInfoPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath NumericSensorInfo { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numericSensorInfo"); } }
   }

   public partial class HostSystem_Runtime_HealthSystemRuntimePath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_Runtime_HealthSystemRuntimePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath HardwareStatusInfo { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".hardwareStatusInfo"); } }
      public HostSystem_Runtime_HealthSystemRuntime_SystemHealthInfoPath SystemHealthInfo { get { return new HostSystem_Runtime_HealthSystemRuntime_SystemHealthInfoPath(TypeName, Path + ".systemHealthInfo"); } }
   }

   public partial class HostSystem_RuntimePath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_RuntimePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath ConnectionState { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".connectionState"); } }
      public HostSystem_Runtime_HealthSystemRuntimePath HealthSystemRuntime { get { return new HostSystem_Runtime_HealthSystemRuntimePath(TypeName, Path + ".healthSystemRuntime"); } }
      public VirtualInfrastructure.PropertyPath InMaintenanceMode { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".inMaintenanceMode"); } }
      public VirtualInfrastructure.PropertyPath PowerState { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".powerState"); } }
   }

   public partial class HostSystem_Summary_ConfigPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_Summary_ConfigPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Name { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".name"); } }
   }

   public partial class HostSystem_Summary_HardwarePath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_Summary_HardwarePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath CpuMhz { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".cpuMhz"); } }
      public VirtualInfrastructure.PropertyPath MemorySize { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".memorySize"); } }
      public VirtualInfrastructure.PropertyPath NumCpuCores { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numCpuCores"); } }
      public VirtualInfrastructure.PropertyPath NumCpuPkgs { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numCpuPkgs"); } }
      public VirtualInfrastructure.PropertyPath NumNics { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numNics"); } }
   }

   public partial class HostSystem_Summary_QuickStatsPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_Summary_QuickStatsPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath OverallCpuUsage { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".overallCpuUsage"); } }
      public VirtualInfrastructure.PropertyPath OverallMemoryUsage { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".overallMemoryUsage"); } }
   }

   public partial class HostSystem_Summary_RuntimePath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_Summary_RuntimePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath BootTime { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".bootTime"); } }
      public VirtualInfrastructure.PropertyPath ConnectionState { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".connectionState"); } }
   }

   public partial class HostSystem_SummaryPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_SummaryPath(string typeName, string path) : base(typeName, path) { }
      public HostSystem_Summary_ConfigPath Config { get { return new HostSystem_Summary_ConfigPath(TypeName, Path + ".config"); } }
      public VirtualInfrastructure.PropertyPath CustomValue { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".customValue"); } }
      public HostSystem_Summary_HardwarePath Hardware { get { return new HostSystem_Summary_HardwarePath(TypeName, Path + ".hardware"); } }
      public VirtualInfrastructure.PropertyPath ManagementServerIp { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".managementServerIp"); } }
      public VirtualInfrastructure.PropertyPath OverallStatus { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".overallStatus"); } }
      public HostSystem_Summary_QuickStatsPath QuickStats_ { get { return new HostSystem_Summary_QuickStatsPath(TypeName, Path + ".quickStats"); } }
      public VirtualInfrastructure.PropertyPath RebootRequired { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".rebootRequired"); } }
      public HostSystem_Summary_RuntimePath Runtime { get { return new HostSystem_Summary_RuntimePath(TypeName, Path + ".runtime"); } }
   }

   public partial class HostSystem_SystemResourcesPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_SystemResourcesPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Config { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".config"); } }
   }

   public partial class ResourcePool_Summary_Config_CpuAllocation_SharesPath : VirtualInfrastructure.PropertyPath
   {
      public ResourcePool_Summary_Config_CpuAllocation_SharesPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Shares { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".shares"); } }
   }

   public partial class ResourcePool_Summary_Config_CpuAllocationPath : VirtualInfrastructure.PropertyPath
   {
      public ResourcePool_Summary_Config_CpuAllocationPath(string typeName, string path) : base(typeName, path) { }
      public ResourcePool_Summary_Config_CpuAllocation_SharesPath Shares { get { return new ResourcePool_Summary_Config_CpuAllocation_SharesPath(TypeName, Path + ".shares"); } }
   }

   public partial class ResourcePool_Summary_Config_MemoryAllocation_SharesPath : VirtualInfrastructure.PropertyPath
   {
      public ResourcePool_Summary_Config_MemoryAllocation_SharesPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Shares { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".shares"); } }
   }

   public partial class ResourcePool_Summary_Config_MemoryAllocationPath : VirtualInfrastructure.PropertyPath
   {
      public ResourcePool_Summary_Config_MemoryAllocationPath(string typeName, string path) : base(typeName, path) { }
      public ResourcePool_Summary_Config_MemoryAllocation_SharesPath Shares { get { return new ResourcePool_Summary_Config_MemoryAllocation_SharesPath(TypeName, Path + ".shares"); } }
   }

   public partial class ResourcePool_Summary_ConfigPath : VirtualInfrastructure.PropertyPath
   {
      public ResourcePool_Summary_ConfigPath(string typeName, string path) : base(typeName, path) { }
      public ResourcePool_Summary_Config_CpuAllocationPath CpuAllocation { get { return new ResourcePool_Summary_Config_CpuAllocationPath(TypeName, Path + ".cpuAllocation"); } }
      public ResourcePool_Summary_Config_MemoryAllocationPath MemoryAllocation { get { return new ResourcePool_Summary_Config_MemoryAllocationPath(TypeName, Path + ".memoryAllocation"); } }
   }

   public partial class ResourcePool_SummaryPath : VirtualInfrastructure.PropertyPath
   {
      public ResourcePool_SummaryPath(string typeName, string path) : base(typeName, path) { }
      public ResourcePool_Summary_ConfigPath Config { get { return new ResourcePool_Summary_ConfigPath(TypeName, Path + ".config"); } }
   }

   public partial class VirtualMachine_Config_HardwarePath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_Config_HardwarePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Device { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".device"); } }
   }

   public partial class VirtualMachine_ConfigPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_ConfigPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath DefaultPowerOps { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".defaultPowerOps"); } }
      public VirtualMachine_Config_HardwarePath Hardware { get { return new VirtualMachine_Config_HardwarePath(TypeName, Path + ".hardware"); } }
      public VirtualInfrastructure.PropertyPath Template { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".template"); } }
   }

   public partial class VirtualMachine_ResourceConfig_CpuAllocation_SharesPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_ResourceConfig_CpuAllocation_SharesPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Shares { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".shares"); } }
   }

   public partial class VirtualMachine_ResourceConfig_CpuAllocationPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_ResourceConfig_CpuAllocationPath(string typeName, string path) : base(typeName, path) { }
      public VirtualMachine_ResourceConfig_CpuAllocation_SharesPath Shares { get { return new VirtualMachine_ResourceConfig_CpuAllocation_SharesPath(TypeName, Path + ".shares"); } }
   }

   public partial class VirtualMachine_ResourceConfig_MemoryAllocation_SharesPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_ResourceConfig_MemoryAllocation_SharesPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Shares { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".shares"); } }
   }

   public partial class VirtualMachine_ResourceConfig_MemoryAllocationPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_ResourceConfig_MemoryAllocationPath(string typeName, string path) : base(typeName, path) { }
      public VirtualMachine_ResourceConfig_MemoryAllocation_SharesPath Shares { get { return new VirtualMachine_ResourceConfig_MemoryAllocation_SharesPath(TypeName, Path + ".shares"); } }
   }

   public partial class VirtualMachine_ResourceConfigPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_ResourceConfigPath(string typeName, string path) : base(typeName, path) { }
      public VirtualMachine_ResourceConfig_CpuAllocationPath CpuAllocation { get { return new VirtualMachine_ResourceConfig_CpuAllocationPath(TypeName, Path + ".cpuAllocation"); } }
      public VirtualMachine_ResourceConfig_MemoryAllocationPath MemoryAllocation { get { return new VirtualMachine_ResourceConfig_MemoryAllocationPath(TypeName, Path + ".memoryAllocation"); } }
   }

   public partial class VirtualMachine_RuntimePath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_RuntimePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Host { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".host"); } }
      public VirtualInfrastructure.PropertyPath PowerState { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".powerState"); } }
   }

   public partial class VirtualMachine_Summary_ConfigPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_Summary_ConfigPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath Annotation { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".annotation"); } }
      public VirtualInfrastructure.PropertyPath GuestFullName { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".guestFullName"); } }
      public VirtualInfrastructure.PropertyPath MemorySizeMB { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".memorySizeMB"); } }
      public VirtualInfrastructure.PropertyPath Name { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".name"); } }
      public VirtualInfrastructure.PropertyPath NumCpu { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numCpu"); } }
      public VirtualInfrastructure.PropertyPath NumEthernetCards { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numEthernetCards"); } }
      public VirtualInfrastructure.PropertyPath Uuid { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".uuid"); } }
   }

   public partial class VirtualMachine_Summary_GuestPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_Summary_GuestPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath GuestFullName { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".guestFullName"); } }
      public VirtualInfrastructure.PropertyPath HostName { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".hostName"); } }
      public VirtualInfrastructure.PropertyPath IpAddress { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".ipAddress"); } }
      public VirtualInfrastructure.PropertyPath ToolsStatus { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".toolsStatus"); } }
   }

   public partial class VirtualMachine_Summary_QuickStatsPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_Summary_QuickStatsPath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath GuestHeartbeatStatus { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".guestHeartbeatStatus"); } }
      public VirtualInfrastructure.PropertyPath GuestMemoryUsage { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".guestMemoryUsage"); } }
      public VirtualInfrastructure.PropertyPath HostMemoryUsage { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".hostMemoryUsage"); } }
      public VirtualInfrastructure.PropertyPath OverallCpuUsage { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".overallCpuUsage"); } }
   }

   public partial class VirtualMachine_Summary_RuntimePath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_Summary_RuntimePath(string typeName, string path) : base(typeName, path) { }
      public VirtualInfrastructure.PropertyPath BootTime { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".bootTime"); } }
      public VirtualInfrastructure.PropertyPath ConnectionState { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".connectionState"); } }
      public VirtualInfrastructure.PropertyPath Host { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".host"); } }
      public VirtualInfrastructure.PropertyPath NumMksConnections { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numMksConnections"); } }
      public VirtualInfrastructure.PropertyPath PowerState { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".powerState"); } }
   }

   public partial class VirtualMachine_SummaryPath : VirtualInfrastructure.PropertyPath
   {
      public VirtualMachine_SummaryPath(string typeName, string path) : base(typeName, path) { }
      public VirtualMachine_Summary_ConfigPath Config { get { return new VirtualMachine_Summary_ConfigPath(TypeName, Path + ".config"); } }
      public VirtualInfrastructure.PropertyPath CustomValue { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".customValue"); } }
      public VirtualMachine_Summary_GuestPath Guest { get { return new VirtualMachine_Summary_GuestPath(TypeName, Path + ".guest"); } }
      public VirtualInfrastructure.PropertyPath OverallStatus { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".overallStatus"); } }
      public VirtualMachine_Summary_QuickStatsPath QuickStats_ { get { return new VirtualMachine_Summary_QuickStatsPath(TypeName, Path + ".quickStats"); } }
      public VirtualMachine_Summary_RuntimePath Runtime { get { return new VirtualMachine_Summary_RuntimePath(TypeName, Path + ".runtime"); } }
   }
}
