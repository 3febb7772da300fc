// Stand-in for the outside client framework's host operations of the server API
// (Vmomi.HostSystem and the Vmomi.Host data types they pass): connecting and disconnecting,
// maintenance and standby mode, shutdown and reboot, the HA agent, the host's configuration
// managers (storage, datastores, networking) and what a host can do. Each call does its work on
// the server stand-in's state (StandInServer.Commands.cs), through a recorded task where the
// server runs one. Written from the callers (the client's commands, toolbars and context menus);
// called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class AboutInfo
   {
      /// <summary>The product line of a host: "embeddedEsx" and "gsx" hosts lack some features.</summary>
      public string ProductLineId { get; set; }
   }

   public partial class HostSystem
   {
      public Host.ConfigManager GetConfigManager() { return (Host.ConfigManager)GetProperty("configManager"); }
      public Host.Capability GetCapability() { return (Host.Capability)GetProperty("capability"); }

      #region Connection

      public void Disconnect(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "Disconnect"),
                delegate { return Server.RunTask(this, "Disconnect", delegate { Server.DisconnectHost(this); return null; }); },
                handler);
      }

      /// <summary>Connects the host again, as a task; an empty spec keeps the credentials the server holds.</summary>
      public Task Reconnect(Host.ConnectSpec spec)
      {
         return Server.RunTask(this, "Reconnect", delegate { Server.ReconnectHost(this, spec); return null; });
      }

      public void Reconnect(Host.ConnectSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "Reconnect"), delegate { return Reconnect(spec); }, handler);
      }

      #endregion

      #region Maintenance and standby

      public void EnterMaintenanceMode(int timeout, bool evacuatePoweredOffVms, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.HostSystem.EnterMaintenanceMode,
                delegate
                {
                   return Server.RunTask(this, "EnterMaintenanceMode",
                                         delegate { Server.EnterOfflineMode(this, false, evacuatePoweredOffVms); return null; });
                },
                handler);
      }

      public void ExitMaintenanceMode(int timeout, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "ExitMaintenanceMode"),
                delegate
                {
                   return Server.RunTask(this, "ExitMaintenanceMode",
                                         delegate { Server.ExitOfflineMode(this, false); return null; });
                },
                handler);
      }

      public void EnterStandbyMode(int timeout, bool evacuatePoweredOffVms, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "EnterStandbyMode"),
                delegate
                {
                   return Server.RunTask(this, "EnterStandbyMode",
                                         delegate { Server.EnterOfflineMode(this, true, evacuatePoweredOffVms); return null; });
                },
                handler);
      }

      public void ExitStandbyMode(int timeout, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "ExitStandbyMode"),
                delegate
                {
                   return Server.RunTask(this, "ExitStandbyMode",
                                         delegate { Server.ExitOfflineMode(this, true); return null; });
                },
                handler);
      }

      #endregion

      #region Power

      /// <summary>Shuts the host down, as a task; without force it must be in maintenance mode.</summary>
      public void Shutdown(bool force, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.HostSystem.Shutdown,
                delegate { return Server.RunTask(this, "Shutdown", delegate { Server.ShutdownHost(this, force, false); return null; }); },
                handler);
      }

      /// <summary>Restarts the host, as a task; without force it must be in maintenance mode.</summary>
      public void Reboot(bool force, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.HostSystem.Reboot,
                delegate { return Server.RunTask(this, "Reboot", delegate { Server.ShutdownHost(this, force, true); return null; }); },
                handler);
      }

      #endregion

      /// <summary>Configures the host's HA agent again, as a task: the host must be in an HA cluster.</summary>
      public void ReconfigureDAS(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "ReconfigureDAS"),
                delegate { return Server.RunTask(this, "ReconfigureDAS", delegate { Server.ReconfigureDas(this); return null; }); },
                handler);
      }
   }
}

namespace Vmomi.Host
{
   /// <summary>The connection details of a host to add or connect again; unset members keep the server's.</summary>
   public partial class ConnectSpec : DataObject
   {
      public string HostName { get; set; }
      public int? Port { get; set; }
      public string SslThumbprint { get; set; }
      public string UserName { get; set; }
      public string Password { get; set; }
      public Folder VmFolder { get; set; }
      public bool Force { get; set; }
      public string VimAccountName { get; set; }
      public string VimAccountPassword { get; set; }

      public static ConnectSpec NewInstance() { return new ConnectSpec(); }
   }

   /// <summary>What a host that can be added holds: its summary, machines, networks and datastores.</summary>
   public partial class ConnectInfo : DataObject
   {
      /// <summary>A network of the host.</summary>
      public partial class NetworkInfo : DataObject
      {
         public Network.Summary Summary { get; set; }
      }

      public partial class NetworkInfoArray : DataArray<NetworkInfo>
      {
      }

      /// <summary>A datastore of the host.</summary>
      public partial class DatastoreInfo : DataObject
      {
         public Datastore.Summary Summary { get; set; }
      }

      public partial class DatastoreInfoArray : DataArray<DatastoreInfo>
      {
      }

      public ConnectInfo()
      {
         Vm = new Vm.SummaryArray();
         Network = new NetworkInfoArray();
         Datastore = new DatastoreInfoArray();
      }

      /// <summary>The address of the management server that already manages the host, or null.</summary>
      public string ServerIp { get; set; }
      public Summary Host { get; set; }
      public Vm.SummaryArray Vm { get; set; }
      public NetworkInfoArray Network { get; set; }
      public DatastoreInfoArray Datastore { get; set; }
   }

   public partial class ConfigSummary
   {
      /// <summary>The product the host runs.</summary>
      public AboutInfo Product { get; set; }
   }

   /// <summary>What a host can do.</summary>
   public partial class Capability : DataObject
   {
      public bool MaintenanceModeSupported { get; set; }
      public bool RebootSupported { get; set; }
      public bool ShutdownSupported { get; set; }
      public bool StandbySupported { get; set; }
      public bool RecursiveResourcePoolsSupported { get; set; }
      public bool VmotionSupported { get; set; }
   }

   /// <summary>The managers of a host's configuration.</summary>
   public partial class ConfigManager : DataObject
   {
      public StorageSystem StorageSystem { get; set; }
      public DatastoreSystem DatastoreSystem { get; set; }
      public NetworkSystem NetworkSystem { get; set; }
   }

   /// <summary>The host's storage.</summary>
   public partial class StorageSystem : ManagedObject
   {
      public StorageSystem(IManagedObjectHost host, string id) : base(host, "Host.StorageSystem", id) { }

      internal HostSystem Owner { get; set; }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>Moves the machine files of the host's datastores to the current layout.</summary>
      public void UpgradeVmLayout(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.StorageSystem", "UpgradeVmLayout"),
                delegate { Server.UpgradeVmLayout(Owner); return null; }, handler);
      }
   }

   /// <summary>The datastores of a host.</summary>
   public partial class DatastoreSystem : ManagedObject
   {
      public DatastoreSystem(IManagedObjectHost host, string id) : base(host, "Host.DatastoreSystem", id) { }

      internal HostSystem Owner { get; set; }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>Removes the datastore from the host; one no host mounts leaves the server.</summary>
      public void RemoveDatastore(Datastore datastore)
      {
         Server.RemoveDatastore(Owner, datastore);
      }
   }

   /// <summary>The networking of a host.</summary>
   public partial class NetworkSystem : ManagedObject
   {
      public NetworkSystem(IManagedObjectHost host, string id) : base(host, "Host.NetworkSystem", id) { }

      internal HostSystem Owner { get; set; }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>The host's switches, port groups and adapters.</summary>
      public NetworkInfo GetNetworkInfo()
      {
         return (NetworkInfo)GetProperty("networkInfo");
      }

      /// <summary>The host's network configuration.</summary>
      public NetworkConfig GetNetworkConfig()
      {
         return Server.NetworkConfigOf(this);
      }
   }

   /// <summary>The switches, port groups and adapters of a host.</summary>
   public partial class NetworkInfo : DataObject
   {
      public NetworkInfo()
      {
         Vswitch = new VirtualSwitchArray();
         Portgroup = new PortGroupArray();
         Vnic = new VirtualNicArray();
         ConsoleVnic = new VirtualNicArray();
      }

      public VirtualSwitchArray Vswitch { get; set; }
      public PortGroupArray Portgroup { get; set; }
      public VirtualNicArray Vnic { get; set; }
      public VirtualNicArray ConsoleVnic { get; set; }
   }

   /// <summary>The network configuration of a host: its switches and port groups.</summary>
   public partial class NetworkConfig : DataObject
   {
      public NetworkConfig()
      {
         Vswitch = new VirtualSwitch.ConfigArray();
         Portgroup = new PortGroup.ConfigArray();
         Vnic = new VirtualNic.ConfigArray();
         ConsoleVnic = new VirtualNic.ConfigArray();
      }

      public VirtualSwitch.ConfigArray Vswitch { get; set; }
      public PortGroup.ConfigArray Portgroup { get; set; }
   }

   /// <summary>How a switch or port group treats traffic.</summary>
   public partial class NetworkPolicy : DataObject
   {
   }

   /// <summary>A virtual switch and the port groups on it.</summary>
   public partial class VirtualSwitch : DataObject
   {
      public partial class Specification : DataObject
      {
         public int NumPorts { get; set; }
         public NetworkPolicy Policy { get; set; }
      }

      public VirtualSwitch() { Portgroup = new PortGroupArray(); }

      public string Name { get; set; }
      public string Key { get; set; }
      public int NumPorts { get; set; }
      public Specification Spec { get; set; }
      public PortGroupArray Portgroup { get; set; }
   }

   public partial class VirtualSwitchArray : DataArray<VirtualSwitch>
   {
   }

   /// <summary>A port group: a network on a virtual switch.</summary>
   public partial class PortGroup : DataObject
   {
      public partial class Specification : DataObject
      {
         public string Name { get; set; }
         public int VlanId { get; set; }
         public string VswitchName { get; set; }
         public NetworkPolicy Policy { get; set; }
      }

      public string Key { get; set; }
      public Specification Spec { get; set; }
   }

   public partial class PortGroupArray : DataArray<PortGroup>
   {
   }

   /// <summary>A virtual adapter of the host on a port group.</summary>
   public partial class VirtualNic : DataObject
   {
      public string Device { get; set; }
      public string Key { get; set; }
      public string Portgroup { get; set; }
   }

   public partial class VirtualNicArray : DataArray<VirtualNic>
   {
   }
}

namespace Vmomi.Vm
{
   public partial class SummaryArray : DataArray<Summary>
   {
   }
}
