// Stand-in for the outside client framework's host service types of the server API
// (Vmomi.Host: the date and time system with its NTP servers and time zone, the services the host
// runs and their start policies, the firewall's rule sets, the datastore principal, lockdown,
// the start and stop of the virtual machines with the host, and the host's health sensors),
// written from their callers (the host configuration's time, security profile, startup and
// shutdown and health pages and dialogs). The server stand-in keeps them per host and changes
// them when a call asks (VmomiSupport/StandInServer.HostConfig.Services.cs). Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class HostSystem
   {
      /// <summary>The property paths of a host the configuration pages watch.</summary>
      public static partial class PropertyPath
      {
         public static readonly HostSystem_ConfigManagerPath ConfigManager =
            new HostSystem_ConfigManagerPath("HostSystem", "configManager");

         public static readonly VirtualInfrastructure.PropertyPath Config =
            new VirtualInfrastructure.PropertyPath("HostSystem", "config");
      }

      /// <summary>Reads the host's configuration managers; the handler gets them.</summary>
      public void GetConfigManager(PropertyInvocationReturnHandler handler)
      {
         Read(PropertyPath.ConfigManager, delegate { return GetConfigManager(); }, handler);
      }

      /// <summary>Turns lockdown on: the host takes no direct logins as its administrator.</summary>
      public void DisableAdmin()
      {
         Server.SetAdminDisabled(this, true);
      }

      /// <summary>Turns lockdown off again.</summary>
      public void EnableAdmin()
      {
         Server.SetAdminDisabled(this, false);
      }

      /// <summary>The path of the configuration managers, and of each of them.</summary>
      public partial class HostSystem_ConfigManagerPath : VirtualInfrastructure.PropertyPath
      {
         public HostSystem_ConfigManagerPath(string typeName, string path) : base(typeName, path) { }

         public VirtualInfrastructure.PropertyPath ServiceSystem
         {
            get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".serviceSystem"); }
         }
      }
   }
}

namespace Vmomi.Host
{
   public partial class Capability
   {
      /// <summary>Whether the host's datastores are reached as a user (the datastore principal) the client may set.</summary>
      public bool DatastorePrincipalSupported { get; set; }
   }

   public partial class ConfigManager
   {
      public DateTimeSystem DateTimeSystem { get; set; }
      public ServiceSystem ServiceSystem { get; set; }
      public FirewallSystem FirewallSystem { get; set; }
      public AutoStartManager AutoStartManager { get; set; }
      public HealthStatusSystem HealthStatusSystem { get; set; }
   }

   public partial class ConfigInfo
   {
      public DateTimeInfo DateTimeInfo { get; set; }
      public ServiceInfo Service { get; set; }
      public FirewallInfo Firewall { get; set; }
      public AutoStartManager.Config AutoStart { get; set; }
      /// <summary>Whether the host is in lockdown (its administrator account is disabled); null when unknown.</summary>
      public bool? AdminDisabled { get; set; }
      /// <summary>The user the host reaches its network datastores as.</summary>
      public string DatastorePrincipal { get; set; }
      /// <summary>The datastore the machines keep their swap files on when the placement is "hostLocal"; null when none is chosen.</summary>
      public Datastore LocalSwapDatastore { get; set; }
   }

   #region Date and time

   /// <summary>A time zone: its key ("UTC", "Europe/Berlin" ...), name and offset from GMT in seconds.</summary>
   public partial class DateTimeSystemTimeZone : DataObject
   {
      public string Key { get; set; }
      public string Name { get; set; }
      public string Description { get; set; }
      public int GmtOffset { get; set; }
   }

   /// <summary>The NTP servers a host keeps its clock with.</summary>
   public partial class NtpConfig : DataObject
   {
      public NtpConfig() { Server = new StringArray(); }

      public StringArray Server { get; set; }
   }

   /// <summary>A host's time zone and NTP settings.</summary>
   public partial class DateTimeInfo : DataObject
   {
      public DateTimeSystemTimeZone TimeZone { get; set; }
      public NtpConfig NtpConfig { get; set; }
   }

   /// <summary>New time settings: the time zone key and the NTP servers (unset parts are kept).</summary>
   public partial class DateTimeConfig : DataObject
   {
      public string TimeZone { get; set; }
      public NtpConfig NtpConfig { get; set; }
   }

   /// <summary>The clock of a host.</summary>
   public partial class DateTimeSystem : HostConfigSystem
   {
      public DateTimeSystem(IManagedObjectHost host, string id) : base(host, "Host.DateTimeSystem", id) { }

      public DateTimeInfo GetDateTimeInfo() { return (DateTimeInfo)GetProperty("dateTimeInfo"); }

      /// <summary>The host's time now.</summary>
      public DateTime QueryDateTime()
      {
         return Server.QueryHostDateTime(this);
      }

      public void QueryDateTime(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DateTimeSystem", "QueryDateTime"), delegate { return QueryDateTime(); }, handler);
      }

      /// <summary>Sets the host's clock.</summary>
      public void UpdateDateTime(DateTime dateTime, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.DateTimeSystem", "UpdateDateTime"),
                delegate { Server.UpdateHostDateTime(this, dateTime); return null; }, handler);
      }

      /// <summary>Sets the time zone and the NTP servers.</summary>
      public void UpdateConfig(DateTimeConfig config)
      {
         Server.UpdateDateTimeConfig(this, config);
      }
   }

   #endregion

   #region Services

   /// <summary>A service of the host (NTP daemon, SSH server ...): whether it runs and how it starts.</summary>
   public partial class Service : DataObject
   {
      /// <summary>How the service starts: with the host (on), when its ports are open (automatic), or by hand (off).</summary>
      public enum Policy { on, automatic, off }

      public string Key { get; set; }
      public string Label { get; set; }
      public bool Required { get; set; }
      public bool Uninstallable { get; set; }
      public bool Running { get; set; }
      /// <summary>The firewall rule sets the service needs.</summary>
      public StringArray Ruleset { get; set; }
      public string Policy_ { get; set; }
   }

   public partial class ServiceArray : DataArray<Service>
   {
   }

   /// <summary>The services of a host.</summary>
   public partial class ServiceInfo : DataObject
   {
      public ServiceInfo() { Service = new ServiceArray(); }

      public ServiceArray Service { get; set; }
   }

   /// <summary>Starts, stops and sets the start policy of the host's services.</summary>
   public partial class ServiceSystem : HostConfigSystem
   {
      public static partial class PropertyPath
      {
         public static readonly VirtualInfrastructure.PropertyPath ServiceInfo =
            new VirtualInfrastructure.PropertyPath("Host.ServiceSystem", "serviceInfo");
      }

      public ServiceSystem(IManagedObjectHost host, string id) : base(host, "Host.ServiceSystem", id) { }

      public ServiceInfo GetServiceInfo() { return (ServiceInfo)GetProperty("serviceInfo"); }

      public void GetServiceInfo(PropertyInvocationReturnHandler handler)
      {
         Read(PropertyPath.ServiceInfo, delegate { return GetServiceInfo(); }, handler);
      }

      public void Start(string id)
      {
         Server.SetServiceRunning(this, id, true);
      }

      public void Stop(string id)
      {
         Server.SetServiceRunning(this, id, false);
      }

      public void Restart(string id)
      {
         Server.SetServiceRunning(this, id, false);
         Server.SetServiceRunning(this, id, true);
      }

      /// <summary>Sets how the service starts ("on", "automatic" or "off").</summary>
      public void UpdatePolicy(string id, string policy)
      {
         Server.UpdateServicePolicy(this, id, policy);
      }

      /// <summary>Reads the services' state again.</summary>
      public void Refresh()
      {
         Server.RefreshServices(this);
      }
   }

   #endregion

   #region Firewall

   /// <summary>A set of firewall rules for a kind of traffic (SSH server, NTP client ...).</summary>
   public partial class Ruleset : DataObject
   {
      /// <summary>A port (or range up to EndPort) in a direction ("inbound", "outbound") and protocol ("tcp", "udp").</summary>
      public partial class Rule : DataObject
      {
         public int Port { get; set; }
         public int? EndPort { get; set; }
         public enum Direction { Inbound, Outbound }

         public Direction Direction_ { get; set; }
         public string Protocol_ { get; set; }
      }

      public partial class RuleArray : DataArray<Rule>
      {
      }

      public Ruleset() { Rule_ = new RuleArray(); }

      public string Key { get; set; }
      public string Label { get; set; }
      public bool Required { get; set; }
      public RuleArray Rule_ { get; set; }
      /// <summary>The service the rule set belongs to, or null.</summary>
      public string Service { get; set; }
      public bool Enabled { get; set; }
   }

   public partial class RulesetArray : DataArray<Ruleset>
   {
   }

   /// <summary>What the firewall blocks when no rule set lets it through.</summary>
   public partial class FirewallDefaultPolicy : DataObject
   {
      public bool? IncomingBlocked { get; set; }
      public bool? OutgoingBlocked { get; set; }
   }

   /// <summary>A host's firewall: the default policy and the rule sets.</summary>
   public partial class FirewallInfo : DataObject
   {
      public FirewallInfo() { Ruleset = new RulesetArray(); }

      public FirewallDefaultPolicy DefaultPolicy { get; set; }
      public RulesetArray Ruleset { get; set; }
   }

   /// <summary>Opens and closes the host's firewall rule sets.</summary>
   public partial class FirewallSystem : HostConfigSystem
   {
      public FirewallSystem(IManagedObjectHost host, string id) : base(host, "Host.FirewallSystem", id) { }

      public FirewallInfo GetFirewallInfo() { return (FirewallInfo)GetProperty("firewallInfo"); }

      public void GetFirewallInfo(PropertyInvocationReturnHandler handler)
      {
         Read(new VirtualInfrastructure.PropertyPath("Host.FirewallSystem", "firewallInfo"), delegate { return GetFirewallInfo(); }, handler);
      }

      public void EnableRuleset(string id, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.FirewallSystem", "EnableRuleset"),
                delegate { Server.SetRulesetEnabled(this, id, true); return null; }, handler);
      }

      public void DisableRuleset(string id, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.FirewallSystem", "DisableRuleset"),
                delegate { Server.SetRulesetEnabled(this, id, false); return null; }, handler);
      }

      public void EnableRuleset(string id)
      {
         Server.SetRulesetEnabled(this, id, true);
      }

      public void DisableRuleset(string id)
      {
         Server.SetRulesetEnabled(this, id, false);
      }
   }

   public partial class DatastoreSystem
   {
      /// <summary>Sets the user the host reaches its network datastores as.</summary>
      public void ConfigureDatastorePrincipal(string userName, string password)
      {
         Server.ConfigureDatastorePrincipal(Owner, userName, password);
      }

      /// <summary>Chooses the datastore the host's machines keep their swap files on (null: none).</summary>
      public void UpdateLocalSwapDatastore(Datastore datastore)
      {
         Server.UpdateLocalSwapDatastore(Owner, datastore);
      }
   }

   #endregion

   #region Start and stop of the virtual machines

   /// <summary>Starts and stops a host's virtual machines with the host, in order.</summary>
   public partial class AutoStartManager
   {
      internal HostSystem Owner { get; set; }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>The host's defaults: whether machines start with it, the delays (seconds) and the stop action.</summary>
      public partial class SystemDefaults : DataObject
      {
         public bool? Enabled { get; set; }
         public int? StartDelay { get; set; }
         public int? StopDelay { get; set; }
         public bool? WaitForHeartbeat { get; set; }
         public string StopAction { get; set; }
      }

      /// <summary>How one machine starts and stops: its place in the order (-1: not ordered), delays and actions.</summary>
      public partial class AutoPowerInfo : DataObject
      {
         /// <summary>Whether starting the next machine waits for this one's heartbeat.</summary>
         public enum WaitHeartbeatSetting
         {
            yes, no, systemDefault,
            Yes = yes, No = no, SystemDefault = systemDefault
         }

         public VirtualMachine Key { get; set; }
         public int StartOrder { get; set; }
         public int StartDelay { get; set; }
         public WaitHeartbeatSetting WaitForHeartbeat { get; set; }
         public string StartAction { get; set; }
         public int StopDelay { get; set; }
         public string StopAction { get; set; }
      }

      public partial class AutoPowerInfoArray : DataArray<AutoPowerInfo>
      {
      }

      /// <summary>The defaults and the machines' settings.</summary>
      public partial class Config : DataObject
      {
         public Config() { PowerInfo = new AutoPowerInfoArray(); }

         public SystemDefaults Defaults { get; set; }
         public AutoPowerInfoArray PowerInfo { get; set; }
      }

      public static partial class PropertyPath
      {
         public static readonly VirtualInfrastructure.PropertyPath Config_ =
            new VirtualInfrastructure.PropertyPath("Host.AutoStartManager", "config");
      }

      public Config GetConfig() { return (Config)GetProperty("config"); }

      /// <summary>Changes the defaults and the settings of the machines the spec names.</summary>
      public void Reconfigure(Config spec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("Host.AutoStartManager", "ReconfigureAutostart"),
                delegate { Server.ReconfigureAutostart(this, spec); return null; }, handler);
      }

      public void Reconfigure(Config spec)
      {
         Server.ReconfigureAutostart(this, spec);
      }
   }

   #endregion
}
