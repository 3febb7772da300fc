// Stand-in for the outside client framework's host networking types of the server API
// (Vmomi.Host: the network system's switches, port groups, physical and virtual adapters, their
// policies, the DNS and routing configuration, the network capabilities and the live-migration
// system), written from their callers (the host configuration's networking pages, wizards and
// dialogs). The server stand-in keeps each host's network as its network system's networkInfo
// property and changes it when a call asks (VmomiSupport/StandInServer.HostConfig.cs). Called
// members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Host
{
   #region Network system

   public partial class NetworkSystem
   {
      /// <summary>What the host's networking can do.</summary>
      public NetCapabilities GetCapabilities()
      {
         return (NetCapabilities)GetProperty("capabilities");
      }

      /// <summary>The DNS configuration: host name, domain, servers and search domains.</summary>
      public DnsConfig GetDnsConfig()
      {
         NetworkInfo info = GetNetworkInfo();
         return info == null || info.DnsConfig == null ? null : (DnsConfig)info.DnsConfig.ValueClone();
      }

      /// <summary>The default gateway of the service console.</summary>
      public IpRouteConfig GetConsoleIpRouteConfig()
      {
         NetworkInfo info = GetNetworkInfo();
         return info == null || info.ConsoleIpRouteConfig == null ? null : (IpRouteConfig)info.ConsoleIpRouteConfig.ValueClone();
      }

      /// <summary>The default gateway of the host's own (VMkernel) adapters.</summary>
      public IpRouteConfig GetIpRouteConfig()
      {
         NetworkInfo info = GetNetworkInfo();
         return info == null || info.IpRouteConfig == null ? null : (IpRouteConfig)info.IpRouteConfig.ValueClone();
      }

      public void UpdateDnsConfig(DnsConfig config)
      {
         Server.UpdateDnsConfig(this, config);
      }

      public void UpdateConsoleIpRouteConfig(IpRouteConfig config)
      {
         Server.UpdateIpRouteConfig(this, config, true);
      }

      public void UpdateIpRouteConfig(IpRouteConfig config)
      {
         Server.UpdateIpRouteConfig(this, config, false);
      }

      /// <summary>Changes the switch's ports, bridge and policy.</summary>
      public void UpdateVirtualSwitch(string vswitchName, VirtualSwitch.Specification spec)
      {
         Server.UpdateVirtualSwitch(this, vswitchName, spec);
      }

      public void AddVirtualSwitch(string vswitchName, VirtualSwitch.Specification spec)
      {
         Server.AddVirtualSwitch(this, vswitchName, spec);
      }

      /// <summary>Removes the switch and its port groups, as an asynchronous call.</summary>
      public void RemoveVirtualSwitch(string vswitchName, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.NetworkSystem", "RemoveVirtualSwitch"),
                delegate { Server.RemoveVirtualSwitch(this, vswitchName); return null; }, handler);
      }

      public void RemoveVirtualSwitch(string vswitchName)
      {
         Server.RemoveVirtualSwitch(this, vswitchName);
      }

      public void AddPortGroup(PortGroup.Specification spec)
      {
         Server.AddPortGroup(this, spec);
      }

      /// <summary>Renames the port group or changes its VLAN and policy.</summary>
      public void UpdatePortGroup(string pgName, PortGroup.Specification spec)
      {
         Server.UpdatePortGroup(this, pgName, spec);
      }

      public void RemovePortGroup(string pgName)
      {
         Server.RemovePortGroup(this, pgName);
      }

      public void RemovePortGroup(string pgName, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.NetworkSystem", "RemovePortGroup"),
                delegate { Server.RemovePortGroup(this, pgName); return null; }, handler);
      }

      /// <summary>Adds a host (VMkernel) adapter on the port group; answers its device name.</summary>
      public string AddVirtualNic(string portgroup, VirtualNic.Specification nic)
      {
         return Server.AddVirtualNic(this, portgroup, nic, false);
      }

      public void UpdateVirtualNic(string device, VirtualNic.Specification nic)
      {
         Server.UpdateVirtualNic(this, device, nic, false);
      }

      public void RemoveVirtualNic(string device, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.NetworkSystem", "RemoveVirtualNic"),
                delegate { Server.RemoveVirtualNic(this, device, false); return null; }, handler);
      }

      public void RemoveVirtualNic(string device)
      {
         Server.RemoveVirtualNic(this, device, false);
      }

      /// <summary>Adds a service console adapter on the port group; answers its device name.</summary>
      public string AddServiceConsoleVirtualNic(string portgroup, VirtualNic.Specification nic)
      {
         return Server.AddVirtualNic(this, portgroup, nic, true);
      }

      public void UpdateServiceConsoleVirtualNic(string device, VirtualNic.Specification nic)
      {
         Server.UpdateVirtualNic(this, device, nic, true);
      }

      public void RemoveServiceConsoleVirtualNic(string device, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.NetworkSystem", "RemoveServiceConsoleVirtualNic"),
                delegate { Server.RemoveVirtualNic(this, device, true); return null; }, handler);
      }

      public void RemoveServiceConsoleVirtualNic(string device)
      {
         Server.RemoveVirtualNic(this, device, true);
      }

      /// <summary>Sets the speed and duplex of a physical adapter; null lets it negotiate.</summary>
      public void UpdatePhysicalNicLinkSpeed(string device, PhysicalNic.LinkSpeedDuplex linkSpeed)
      {
         Server.UpdatePhysicalNicLinkSpeed(this, device, linkSpeed);
      }

      /// <summary>The networks each physical adapter sees: the subnets and VLANs observed on its wire.</summary>
      public PhysicalNic.NetworkHintArray QueryNetworkHint(string[] device)
      {
         return Server.QueryNetworkHint(this, device);
      }

      public PhysicalNic.NetworkHintArray QueryNetworkHint(StringArray device)
      {
         return Server.QueryNetworkHint(this, device == null ? null : device.ToArray());
      }

      /// <summary>
      /// Applies a set of changes (switches, port groups, adapters, each marked "add", "edit" or
      /// "remove"); answers the devices of the adapters it added.
      /// </summary>
      public NetworkConfig.Result UpdateNetworkConfig(NetworkConfig config, string changeMode)
      {
         return Server.UpdateNetworkConfig(this, config, changeMode);
      }

      /// <summary>Reads the host's network state again.</summary>
      public void Refresh()
      {
         Server.RefreshNetworkSystem(this);
      }

      public void Refresh(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.NetworkSystem", "Refresh"),
                delegate { Server.RefreshNetworkSystem(this); return null; }, handler);
      }

      public void RefreshNetworkSystem()
      {
         Server.RefreshNetworkSystem(this);
      }
   }

   /// <summary>What a host's networking can do.</summary>
   public partial class NetCapabilities : DataObject
   {
      public bool CanSetPhysicalNicLinkSpeed { get; set; }
      public bool SupportsNicTeaming { get; set; }
      public string[] NicTeamingPolicy { get; set; }
      public bool SupportsVlan { get; set; }
      public bool UsesServiceConsoleNic { get; set; }
      public bool SupportsNetworkHints { get; set; }
      public int? MaxPortGroupsPerVswitch { get; set; }
      public bool VswitchConfigSupported { get; set; }
      public bool VnicConfigSupported { get; set; }
      public bool IpRouteConfigSupported { get; set; }
      public bool DnsConfigSupported { get; set; }
      public bool DhcpOnVnicSupported { get; set; }
      public bool PrimaryDnsServerAddressSettable { get; set; }
      public bool AlternateDnsServerAddressSettable { get; set; }
   }

   #endregion

   #region The host's network

   public partial class NetworkInfo
   {
      public PhysicalNicArray Pnic { get; set; }
      public DhcpServiceArray Dhcp { get; set; }
      public NatServiceArray Nat { get; set; }
      public DnsConfig DnsConfig { get; set; }
      public IpRouteConfig IpRouteConfig { get; set; }
      public IpRouteConfig ConsoleIpRouteConfig { get; set; }
   }

   public partial class NetworkInfoArray : DataArray<NetworkInfo>
   {
   }

   /// <summary>
   /// Changes to a host's network, or its whole configuration: switches, port groups and
   /// adapters, each marked with the change it asks for.
   /// </summary>
   public partial class NetworkConfig
   {
      /// <summary>The outcome of UpdateNetworkConfig: the devices of the adapters added.</summary>
      public partial class Result : DataObject
      {
         public Result()
         {
            VnicDevice = new StringArray();
            ConsoleVnicDevice = new StringArray();
         }

         public StringArray VnicDevice { get; set; }
         public StringArray ConsoleVnicDevice { get; set; }
      }

      public VirtualNic.ConfigArray Vnic { get; set; }
      public VirtualNic.ConfigArray ConsoleVnic { get; set; }
      public PhysicalNic.ConfigArray Pnic { get; set; }
      public DnsConfig DnsConfig { get; set; }
      public IpRouteConfig IpRouteConfig { get; set; }
      public IpRouteConfig ConsoleIpRouteConfig { get; set; }

      public static NetworkConfig NewInstance() { return new NetworkConfig(); }
   }

   /// <summary>The DNS settings of a host.</summary>
   public partial class DnsConfig : DataObject
   {
      public DnsConfig()
      {
         Address = new StringArray();
         SearchDomain = new StringArray();
      }

      public bool Dhcp { get; set; }
      /// <summary>The adapter whose DHCP answer gives the DNS settings, when Dhcp is set.</summary>
      public string VirtualNicDevice { get; set; }
      public string HostName { get; set; }
      public string DomainName { get; set; }
      public StringArray Address { get; set; }
      public StringArray SearchDomain { get; set; }
   }

   /// <summary>The default gateway of a set of adapters, and the adapter it goes through.</summary>
   public partial class IpRouteConfig : DataObject
   {
      public string DefaultGateway { get; set; }
      public string GatewayDevice { get; set; }

      public static IpRouteConfig NewInstance() { return new IpRouteConfig(); }
   }

   /// <summary>An address of an adapter: by DHCP, or fixed with its mask.</summary>
   public partial class IpConfig : DataObject
   {
      public bool Dhcp { get; set; }
      public string IpAddress { get; set; }
      public string SubnetMask { get; set; }
   }

   /// <summary>A DHCP service the host runs on a switch.</summary>
   public partial class DhcpService : DataObject
   {
      public partial class Specification : DataObject
      {
         public string VirtualSwitch { get; set; }
         public string DefaultLeaseDuration { get; set; }
         public string IpSubnetAddr { get; set; }
         public string IpSubnetMask { get; set; }
      }

      public string Key { get; set; }
      public Specification Spec { get; set; }
   }

   public partial class DhcpServiceArray : DataArray<DhcpService>
   {
   }

   /// <summary>An address translation service the host runs on a switch.</summary>
   public partial class NatService : DataObject
   {
      public partial class Specification : DataObject
      {
         public string VirtualSwitch { get; set; }
         public string VirtualGateway { get; set; }
      }

      public string Key { get; set; }
      public Specification Spec { get; set; }
   }

   public partial class NatServiceArray : DataArray<NatService>
   {
   }

   #endregion

   #region Policies

   /// <summary>
   /// How a switch or port group treats traffic. A port group's unset parts (null) take the
   /// switch's.
   /// </summary>
   public partial class NetworkPolicy
   {
      /// <summary>Which frames the switch lets through.</summary>
      public partial class SecurityPolicy : DataObject
      {
         public bool? AllowPromiscuous { get; set; }
         public bool? MacChanges { get; set; }
         public bool? ForgedTransmits { get; set; }
      }

      /// <summary>The bandwidth limits: bits per second, burst in bytes.</summary>
      public partial class TrafficShapingPolicy : DataObject
      {
         public bool? Enabled { get; set; }
         public long? AverageBandwidth { get; set; }
         public long? PeakBandwidth { get; set; }
         public long? BurstSize { get; set; }
      }

      /// <summary>How a failed physical adapter is detected.</summary>
      public partial class NicFailureCriteria : DataObject
      {
         public string CheckSpeed { get; set; }
         public int? Speed { get; set; }
         public bool? CheckDuplex { get; set; }
         public bool? FullDuplex { get; set; }
         public bool? CheckErrorPercent { get; set; }
         public int? Percentage { get; set; }
         public bool? CheckBeacon { get; set; }
      }

      /// <summary>The adapters in use and the ones standing by, in order.</summary>
      public partial class NicOrderPolicy : DataObject
      {
         public NicOrderPolicy()
         {
            ActiveNic = new StringArray();
            StandbyNic = new StringArray();
         }

         public StringArray ActiveNic { get; set; }
         public StringArray StandbyNic { get; set; }

         public static NicOrderPolicy NewInstance() { return new NicOrderPolicy(); }
      }

      /// <summary>How traffic is spread over the adapters ("loadbalance_srcid", "failover_explicit" ...).</summary>
      public partial class NicTeamingPolicy : DataObject
      {
         public string Policy { get; set; }
         public bool? ReversePolicy { get; set; }
         public bool? NotifySwitches { get; set; }
         public bool? RollingOrder { get; set; }
         public NicFailureCriteria FailureCriteria { get; set; }
         public NicOrderPolicy NicOrder { get; set; }
      }

      public SecurityPolicy Security { get; set; }
      public NicTeamingPolicy NicTeaming { get; set; }
      public NetOffloadCapabilities OffloadPolicy { get; set; }
      public TrafficShapingPolicy ShapingPolicy { get; set; }

      public static NetworkPolicy NewInstance() { return new NetworkPolicy(); }
   }

   /// <summary>The offloads the adapters do.</summary>
   public partial class NetOffloadCapabilities : DataObject
   {
      public bool? CsumOffload { get; set; }
      public bool? TcpSegmentation { get; set; }
      public bool? ZeroCopyXmit { get; set; }
   }

   #endregion

   #region Switches and port groups

   public partial class VirtualSwitch
   {
      /// <summary>What connects the switch to the physical network.</summary>
      public partial class Bridge : DataObject
      {
      }

      /// <summary>The host picks an adapter (hosted products).</summary>
      public partial class AutoBridge : Bridge
      {
         public StringArray ExcludedNicDevice { get; set; }
      }

      /// <summary>One physical adapter.</summary>
      public partial class SimpleBridge : Bridge
      {
         public string NicDevice { get; set; }
      }

      /// <summary>A team of physical adapters.</summary>
      public partial class BondBridge : Bridge
      {
         public BondBridge() { NicDevice = new StringArray(); }

         public StringArray NicDevice { get; set; }

         public static BondBridge NewInstance() { return new BondBridge(); }
      }

      public partial class Specification
      {
         public Bridge Bridge { get; set; }
         public int? Mtu { get; set; }

         public static Specification NewInstance() { return new Specification(); }
      }

      /// <summary>A switch in a network configuration, with the change asked for it.</summary>
      public partial class Config : DataObject
      {
         public string ChangeOperation { get; set; }
         public string Name { get; set; }
         public Specification Spec { get; set; }

         public static Config NewInstance() { return new Config(); }
      }

      public partial class ConfigArray : DataArray<Config>
      {
      }

      public int NumPortsAvailable { get; set; }
      public int? Mtu { get; set; }
      public PhysicalNicArray Pnic { get; set; }
   }

   public partial class PortGroup
   {
      public partial class Specification
      {
         public static Specification NewInstance() { return new Specification(); }
      }

      /// <summary>A port group in a network configuration, with the change asked for it.</summary>
      public partial class Config : DataObject
      {
         public string ChangeOperation { get; set; }
         public Specification Spec { get; set; }

         public static Config NewInstance()
         {
            Config config = new Config();
            config.Spec = new Specification();
            config.Spec.Policy = new NetworkPolicy();
            return config;
         }
      }

      public partial class ConfigArray : DataArray<Config>
      {
      }

      /// <summary>The switch the port group is on.</summary>
      public VirtualSwitch Vswitch { get; set; }
      /// <summary>The policy in effect: the port group's own, completed by its switch's.</summary>
      public NetworkPolicy ComputedPolicy { get; set; }
   }

   #endregion

   #region Adapters

   /// <summary>A physical network adapter of the host.</summary>
   public partial class PhysicalNic : DataObject
   {
      /// <summary>A link speed (megabits per second) and whether it runs full duplex.</summary>
      public partial class LinkSpeedDuplex : DataObject
      {
         public int SpeedMb { get; set; }
         public bool Duplex { get; set; }
      }

      public partial class LinkSpeedDuplexArray : DataArray<LinkSpeedDuplex>
      {
      }

      public partial class Specification : DataObject
      {
         public IpConfig Ip { get; set; }
         public LinkSpeedDuplex LinkSpeed { get; set; }
      }

      public partial class Config : DataObject
      {
         public string Device { get; set; }
         public Specification Spec { get; set; }
      }

      public partial class ConfigArray : DataArray<Config>
      {
      }

      /// <summary>What an adapter sees on its wire: the subnets and the named networks.</summary>
      public partial class NetworkHint : DataObject
      {
         /// <summary>A thing seen on a VLAN.</summary>
         public partial class HintElement : DataObject
         {
            public int VlanId { get; set; }
         }

         /// <summary>A subnet seen on a VLAN.</summary>
         public partial class IpNetwork : HintElement
         {
            public string IpSubnet { get; set; }
         }

         public partial class IpNetworkArray : DataArray<IpNetwork>
         {
         }

         /// <summary>A named network seen on a VLAN.</summary>
         public partial class NamedNetwork : HintElement
         {
            public string Network { get; set; }
         }

         public partial class NamedNetworkArray : DataArray<NamedNetwork>
         {
         }

         public NetworkHint()
         {
            Subnet = new IpNetworkArray();
            Network = new NamedNetworkArray[0];
         }

         public string Device { get; set; }
         public IpNetworkArray Subnet { get; set; }
         /// <summary>The named networks seen, one group a VLAN.</summary>
         public NamedNetworkArray[] Network { get; set; }
      }

      public partial class NetworkHintArray : DataArray<NetworkHint>
      {
      }

      public string Key { get; set; }
      public string Device { get; set; }
      public string Pci { get; set; }
      public string Driver { get; set; }
      public string Mac { get; set; }
      /// <summary>The speed the link runs at, or null when it is down.</summary>
      public LinkSpeedDuplex LinkSpeed { get; set; }
      public LinkSpeedDuplexArray ValidLinkSpecification { get; set; }
      public Specification Spec { get; set; }
      public bool WakeOnLanSupported { get; set; }
   }

   public partial class PhysicalNicArray : DataArray<PhysicalNic>
   {
   }

   public partial class VirtualNic
   {
      public partial class Specification : DataObject
      {
         public IpConfig Ip { get; set; }
         public string Mac { get; set; }

         public static Specification NewInstance() { return new Specification(); }
      }

      /// <summary>An adapter in a network configuration, with the change asked for it.</summary>
      public partial class Config : DataObject
      {
         public string ChangeOperation { get; set; }
         public string Device { get; set; }
         public string Portgroup { get; set; }
         public Specification Spec { get; set; }
      }

      public partial class ConfigArray : DataArray<Config>
      {
      }

      public Specification Spec { get; set; }
      public string Port { get; set; }
   }

   #endregion

   #region Live migration

   /// <summary>The live-migration (VMotion) settings of a host: the adapter used and its address.</summary>
   public partial class VMotionSystem : ManagedObject
   {
      /// <summary>The adapters a host can migrate through, and the one selected.</summary>
      public partial class NetConfig : DataObject
      {
         public NetConfig() { CandidateVnic = new VirtualNicArray(); }

         public VirtualNicArray CandidateVnic { get; set; }
         /// <summary>The adapter selected for live migration, or null.</summary>
         public VirtualNic SelectedVnic { get; set; }
      }

      public VMotionSystem(IManagedObjectHost host, string id) : base(host, "Host.VMotionSystem", id) { }

      internal HostSystem Owner { get; set; }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      public NetConfig GetNetConfig() { return (NetConfig)GetProperty("netConfig"); }
      public IpConfig GetIpConfig() { return (IpConfig)GetProperty("ipConfig"); }

      /// <summary>Uses the adapter for live migration.</summary>
      public void SelectVnic(string device)
      {
         Server.SelectVMotionVnic(this, device);
      }

      public void DeselectVnic()
      {
         Server.SelectVMotionVnic(this, null);
      }

      /// <summary>Sets the address of the migration adapter.</summary>
      public void UpdateIpConfig(IpConfig ipConfig)
      {
         Server.UpdateVMotionIpConfig(this, ipConfig);
      }
   }

   public partial class ConfigManager
   {
      public VMotionSystem VmotionSystem { get; set; }
   }

   #endregion
}

namespace Vmomi.Fault
{
   /// <summary>The thing to change or remove is in use (an adapter on another switch, a port group with a host adapter).</summary>
   public partial class ResourceInUse : MethodFault
   {
      public ResourceInUse(string message) : base(message) { }
   }
}
