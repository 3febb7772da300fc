// The server stand-in's host services (see StandInServer.HostConfig.cs): the clock with its time
// zone and NTP servers, the services with their start policies, the firewall's rule sets, the
// datastore principal and lockdown, and the start and stop of the virtual machines with the
// host, read from the host's <hostConfig> section (<time>, <service>, <ruleset>, <autostart>);
// a host without them gets the usual services and rule sets of a host, stopped machines and no
// NTP server. The calls change this state and the host's configuration (config property).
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
      #region Fields

      /// <summary>How far each host's clock is from the stand-in's (set with UpdateDateTime).</summary>
      private readonly Dictionary<HostSystem, TimeSpan> mClockOffsets = new Dictionary<HostSystem, TimeSpan>();

      /// <summary>The time zones a host knows, by key: name and offset in hours.</summary>
      private static readonly string[][] TimeZones =
      {
         new[] { "UTC", "UTC", "0" },
         new[] { "Europe/London", "GMT/BST", "0" },
         new[] { "Europe/Berlin", "CET", "1" },
         new[] { "America/New_York", "EST", "-5" },
         new[] { "America/Los_Angeles", "PST", "-8" },
         new[] { "Asia/Tokyo", "JST", "9" },
      };

      #endregion

      #region Loading

      /// <summary>Adds the managers of the host's services to its configuration managers.</summary>
      private void InitHostConfigManagers(HostSystem host, ConfigManager cm, XElement section)
      {
         cm.DateTimeSystem = AddConfigSystem(new DateTimeSystem(mService, "dateTimeSystem-" + host.Id), host);
         cm.ServiceSystem = AddConfigSystem(new ServiceSystem(mService, "serviceSystem-" + host.Id), host);
         cm.FirewallSystem = AddConfigSystem(new FirewallSystem(mService, "firewallSystem-" + host.Id), host);
         cm.AutoStartManager = Add(new AutoStartManager(mService, "autoStartManager-" + host.Id));
         cm.AutoStartManager.Owner = host;
         cm.HealthStatusSystem = AddConfigSystem(new HealthStatusSystem(mService, "healthStatusSystem-" + host.Id), host);
      }

      private void LoadHostServices(HostSystem host, ConfigManager cm, XElement section)
      {
         XElement time = section.Element("time");
         DateTimeInfo dt = new DateTimeInfo();
         dt.TimeZone = TimeZoneOf(Attr(time, "zone", "UTC"));
         dt.NtpConfig = new NtpConfig();
         foreach (string server in SplitWords(Attr(time, "ntp", null)))
         {
            dt.NtpConfig.Server.Append(server);
         }
         cm.DateTimeSystem.SetProperty("dateTimeInfo", dt);
         int offset = (int?)time?.Attribute("offsetSeconds") ?? 0;
         lock (mClockOffsets) mClockOffsets[host] = TimeSpan.FromSeconds(offset);

         IEnumerable<XElement> services = section.Elements("service");
         if (!services.Any())
         {
            services = DefaultServices();
         }
         ServiceInfo serviceInfo = new ServiceInfo();
         foreach (XElement e in services)
         {
            Vmomi.Host.Service service = new Vmomi.Host.Service();
            service.Key = (string)e.Attribute("key");
            service.Label = (string)e.Attribute("label") ?? service.Key;
            service.Required = (bool?)e.Attribute("required") ?? false;
            service.Uninstallable = (bool?)e.Attribute("uninstallable") ?? false;
            service.Running = (bool?)e.Attribute("running") ?? false;
            service.Policy_ = (string)e.Attribute("policy") ?? "off";
            service.Ruleset = new StringArray(SplitWords((string)e.Attribute("rulesets")));
            serviceInfo.Service.Append(service);
         }
         cm.ServiceSystem.SetProperty("serviceInfo", serviceInfo);

         IEnumerable<XElement> rulesets = section.Elements("ruleset");
         if (!rulesets.Any())
         {
            rulesets = DefaultRulesets();
         }
         FirewallInfo firewall = new FirewallInfo();
         firewall.DefaultPolicy = new FirewallDefaultPolicy();
         firewall.DefaultPolicy.IncomingBlocked = true;
         firewall.DefaultPolicy.OutgoingBlocked = true;
         foreach (XElement e in rulesets)
         {
            Ruleset ruleset = new Ruleset();
            ruleset.Key = (string)e.Attribute("key");
            ruleset.Label = (string)e.Attribute("label") ?? ruleset.Key;
            ruleset.Required = (bool?)e.Attribute("required") ?? false;
            ruleset.Enabled = (bool?)e.Attribute("enabled") ?? false;
            ruleset.Service = (string)e.Attribute("service");
            foreach (string r in SplitWords((string)e.Attribute("rules")))
            {
                // port[-endPort]/protocol/direction
                string[] parts = r.Split('/');
                string[] ports = parts[0].Split('-');
                Ruleset.Rule rule = new Ruleset.Rule();
                rule.Port = int.Parse(ports[0]);
                rule.EndPort = ports.Length > 1 ? int.Parse(ports[1]) : (int?)null;
                rule.Protocol_ = parts.Length > 1 ? parts[1] : "tcp";
                rule.Direction_ = (Ruleset.Rule.Direction)Enum.Parse(typeof(Ruleset.Rule.Direction),
                                                                   parts.Length > 2 ? parts[2] : "inbound", true);
                ruleset.Rule_.Append(rule);
            }
            firewall.Ruleset.Append(ruleset);
         }
         cm.FirewallSystem.SetProperty("firewallInfo", firewall);

         XElement autostart = section.Element("autostart");
         AutoStartManager.Config config = new AutoStartManager.Config();
         config.Defaults = new AutoStartManager.SystemDefaults();
         config.Defaults.Enabled = (bool?)autostart?.Attribute("enabled") ?? false;
         config.Defaults.StartDelay = (int?)autostart?.Attribute("startDelay") ?? 120;
         config.Defaults.StopDelay = (int?)autostart?.Attribute("stopDelay") ?? 120;
         config.Defaults.WaitForHeartbeat = (bool?)autostart?.Attribute("heartbeat") ?? false;
         config.Defaults.StopAction = (string)autostart?.Attribute("stopAction") ?? "powerOff";
         foreach (VirtualMachine vm in host.GetVm())
         {
            if (vm.GetConfig() != null && vm.GetConfig().Template)
            {
               continue;
            }
            XElement v = autostart == null ? null : autostart.Elements("vm").FirstOrDefault(x => (string)x.Attribute("id") == vm.Id);
            config.PowerInfo.Append(PowerInfoFor(vm, v));
         }
         cm.AutoStartManager.SetProperty("config", config);

         SetHostConfig(host, delegate(ConfigInfo c)
         {
            c.DateTimeInfo = dt;
            c.Service = serviceInfo;
            c.Firewall = firewall;
            c.AutoStart = config;
            c.AdminDisabled = (bool?)section.Attribute("lockdown") ?? false;
            c.DatastorePrincipal = (string)section.Attribute("datastorePrincipal") ?? "root";
            c.LocalSwapDatastore = Ref<Datastore>("Datastore", (string)section.Attribute("swapDatastore"));
         });

         // A standalone host's compute resource has the configuration a cluster's extends.
         ComputeResource cr = host.GetParent() as ComputeResource;
         if (cr != null && !(cr is ClusterComputeResource) && cr.GetConfigurationEx() == null)
         {
            ComputeResource.ConfigInfo crConfig = new ComputeResource.ConfigInfo();
            crConfig.VmSwapPlacement = (string)section.Attribute("swapPlacement") ?? "vmDirectory";
            cr.SetProperty("configurationEx", crConfig);
         }

         Vmomi.Host.Capability capability = (Vmomi.Host.Capability)host.GetProperty("capability");
         if (capability != null)
         {
            capability = (Vmomi.Host.Capability)capability.Clone();
            capability.DatastorePrincipalSupported = (bool?)section.Attribute("datastorePrincipalSupported") ?? true;
            capability.LocalSwapDatastoreSupported = (bool?)section.Attribute("localSwapSupported") ?? true;
            host.SetProperty("capability", capability);
         }
      }

      private static AutoStartManager.AutoPowerInfo PowerInfoFor(VirtualMachine vm, XElement v)
      {
         AutoStartManager.AutoPowerInfo info = new AutoStartManager.AutoPowerInfo();
         info.Key = vm;
         info.StartOrder = (int?)v?.Attribute("order") ?? -1;
         info.StartDelay = (int?)v?.Attribute("startDelay") ?? -1;
         info.StopDelay = (int?)v?.Attribute("stopDelay") ?? -1;
         info.StartAction = (string)v?.Attribute("startAction") ?? (info.StartOrder > 0 ? "powerOn" : "none");
         info.StopAction = (string)v?.Attribute("stopAction") ?? "systemDefault";
         info.WaitForHeartbeat = AutoStartManager.AutoPowerInfo.WaitHeartbeatSetting.systemDefault;
         return info;
      }

      private static IEnumerable<XElement> DefaultServices()
      {
         return new[]
         {
            new XElement("service", new XAttribute("key", "ntpd"), new XAttribute("label", "NTP Daemon"),
                         new XAttribute("policy", "off"), new XAttribute("rulesets", "ntpClient")),
            new XElement("service", new XAttribute("key", "sshd"), new XAttribute("label", "SSH Server"), new XAttribute("required", "true"),
                         new XAttribute("running", "true"), new XAttribute("policy", "on"), new XAttribute("rulesets", "sshServer")),
            new XElement("service", new XAttribute("key", "vpxa"), new XAttribute("label", "Management Agent"), new XAttribute("required", "true"),
                         new XAttribute("running", "true"), new XAttribute("policy", "on"), new XAttribute("rulesets", "vpxHeartbeats")),
         };
      }

      private static IEnumerable<XElement> DefaultRulesets()
      {
         return new[]
         {
            new XElement("ruleset", new XAttribute("key", "sshServer"), new XAttribute("label", "SSH Server"), new XAttribute("enabled", "true"),
                         new XAttribute("service", "sshd"), new XAttribute("rules", "22/tcp/inbound")),
            new XElement("ruleset", new XAttribute("key", "sshClient"), new XAttribute("label", "SSH Client"),
                         new XAttribute("rules", "22/tcp/outbound")),
            new XElement("ruleset", new XAttribute("key", "ntpClient"), new XAttribute("label", "NTP Client"),
                         new XAttribute("service", "ntpd"), new XAttribute("rules", "123/udp/outbound")),
            new XElement("ruleset", new XAttribute("key", "nfsClient"), new XAttribute("label", "NFS Client"),
                         new XAttribute("rules", "0-65535/tcp/outbound")),
            new XElement("ruleset", new XAttribute("key", "swISCSIClient"), new XAttribute("label", "Software iSCSI Client"),
                         new XAttribute("rules", "3260/tcp/outbound")),
            new XElement("ruleset", new XAttribute("key", "vpxHeartbeats"), new XAttribute("label", "Management Server Agent"), new XAttribute("required", "true"),
                         new XAttribute("enabled", "true"), new XAttribute("service", "vpxa"), new XAttribute("rules", "902/udp/outbound")),
         };
      }

      private static DateTimeSystemTimeZone TimeZoneOf(string key)
      {
         string[] zone = TimeZones.FirstOrDefault(z => z[0] == key);
         if (zone == null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a time zone the host knows.", key));
         }
         DateTimeSystemTimeZone tz = new DateTimeSystemTimeZone();
         tz.Key = zone[0];
         tz.Name = zone[1];
         tz.Description = zone[0];
         tz.GmtOffset = int.Parse(zone[2]) * 3600;
         return tz;
      }

      #endregion

      #region Date and time

      public DateTime QueryHostDateTime(DateTimeSystem dts)
      {
         TimeSpan offset;
         lock (mClockOffsets) mClockOffsets.TryGetValue(dts.Owner, out offset);
         return DateTime.Now + offset;
      }

      public void UpdateHostDateTime(DateTimeSystem dts, DateTime dateTime)
      {
         lock (mClockOffsets) mClockOffsets[dts.Owner] = dateTime - DateTime.Now;
      }

      /// <summary>The time zone (a key the host knows) and the NTP servers (names without blanks).</summary>
      public void UpdateDateTimeConfig(DateTimeSystem dts, DateTimeConfig config)
      {
         DateTimeInfo info = (DateTimeInfo)dts.GetDateTimeInfo().ValueClone();
         if (config.TimeZone != null)
         {
            info.TimeZone = TimeZoneOf(config.TimeZone);
         }
         if (config.NtpConfig != null)
         {
            foreach (string server in config.NtpConfig.Server)
            {
               if (string.IsNullOrEmpty(server) || server.Trim().Length == 0 || server.Contains(" "))
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a valid NTP server.", server));
               }
            }
            info.NtpConfig = (NtpConfig)config.NtpConfig.ValueClone();
         }
         dts.SetProperty("dateTimeInfo", info);
         SetHostConfig(dts.Owner, delegate(ConfigInfo c) { c.DateTimeInfo = info; });
      }

      #endregion

      #region Services and firewall

      private void ChangeService(ServiceSystem ss, string id, Action<Vmomi.Host.Service> change)
      {
         ServiceInfo info = (ServiceInfo)ss.GetServiceInfo().ValueClone();
         Vmomi.Host.Service service = info.Service.FirstOrDefault(s => s.Key == id);
         if (service == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no service '{0}'.", id));
         }
         change(service);
         ss.SetProperty("serviceInfo", info);
         SetHostConfig(ss.Owner, delegate(ConfigInfo c) { c.Service = info; });
      }

      public void SetServiceRunning(ServiceSystem ss, string id, bool running)
      {
         ChangeService(ss, id, delegate(Vmomi.Host.Service s)
         {
            if (!running && s.Required)
            {
               throw new Vmomi.Fault.InvalidState(string.Format("The service '{0}' is required and cannot be stopped.", s.Label));
            }
            s.Running = running;
         });
      }

      public void UpdateServicePolicy(ServiceSystem ss, string id, string policy)
      {
         if (policy != "on" && policy != "off" && policy != "automatic")
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a service policy.", policy));
         }
         ChangeService(ss, id, delegate(Vmomi.Host.Service s) { s.Policy_ = policy; });
      }

      public void RefreshServices(ServiceSystem ss)
      {
         // Refresh only stores the service info it already holds again, so nothing changes in this
         // stub, while a real host reads its services anew.
         ss.SetProperty("serviceInfo", ss.GetServiceInfo());
      }

      /// <summary>
      /// Opens or closes a rule set. A service whose policy is "automatic" runs while one of its
      /// rule sets is open.
      /// </summary>
      public void SetRulesetEnabled(FirewallSystem fs, string id, bool enabled)
      {
         FirewallInfo info = (FirewallInfo)fs.GetFirewallInfo().ValueClone();
         Ruleset ruleset = info.Ruleset.FirstOrDefault(r => r.Key == id);
         if (ruleset == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("The host has no firewall rule set '{0}'.", id));
         }
         if (!enabled && ruleset.Required)
         {
            throw new Vmomi.Fault.InvalidState(string.Format("The rule set '{0}' is required.", ruleset.Label));
         }
         ruleset.Enabled = enabled;
         fs.SetProperty("firewallInfo", info);
         SetHostConfig(fs.Owner, delegate(ConfigInfo c) { c.Firewall = info; });

         ConfigManager cm = fs.Owner.GetConfigManager();
         ServiceInfo services = cm.ServiceSystem.GetServiceInfo();
         foreach (Vmomi.Host.Service service in services.Service.Where(s => s.Policy_ == "automatic" && s.Ruleset.Contains(id)))
         {
            bool open = service.Ruleset.Any(key => info.Ruleset.Any(r => r.Key == key && r.Enabled));
            if (service.Running != open)
            {
               SetServiceRunning(cm.ServiceSystem, service.Key, open);
            }
         }
      }

      public void ConfigureDatastorePrincipal(HostSystem host, string userName, string password)
      {
         if (string.IsNullOrEmpty(userName) || userName.Trim().Length == 0)
         {
            throw new Vmomi.Fault.InvalidArgument("The datastore principal must be a user name.");
         }
         // Only the user name is kept: the password is neither checked nor stored in this stub,
         // while the real call hands the password to the host along with the user name.
         SetHostConfig(host, delegate(ConfigInfo c) { c.DatastorePrincipal = userName; });
      }

      /// <summary>Lockdown: with admin access disabled the host takes no direct logins as its administrator.</summary>
      public void SetAdminDisabled(HostSystem host, bool disabled)
      {
         if (host.GetRuntime() == null || host.GetRuntime().ConnectionState != HostSystem.ConnectionState.connected)
         {
            throw new Vmomi.Fault.InvalidState("The host is not connected.");
         }
         RunTask(host, disabled ? "DisableAdmin" : "EnableAdmin", delegate
         {
            SetHostConfig(host, delegate(ConfigInfo c) { c.AdminDisabled = disabled; });
            return null;
         });
      }

      #endregion

      #region Swap file location

      /// <summary>Changes where a compute resource's machines keep their swap files.</summary>
      public void ReconfigureComputeResource(ComputeResource cr, ComputeResource.ConfigSpec spec, bool modify)
      {
         // The change takes effect at once, with no task, unlike the server's
         // ReconfigureComputeResource_Task, which returns a task to follow; of the spec, only the
         // swap file placement is read here.
         ComputeResource.ConfigInfo config = cr.GetConfigurationEx() as ComputeResource.ConfigInfo;
         config = config == null ? new ComputeResource.ConfigInfo() : (ComputeResource.ConfigInfo)config.Clone();
         if (spec.VmSwapPlacement != null || !modify)
         {
            Vmomi.Vm.ConfigInfo.SwapPlacementType placement;
            if (spec.VmSwapPlacement == null || spec.VmSwapPlacement == "inherit"
                || !Enum.TryParse(spec.VmSwapPlacement, false, out placement))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is no swap file placement.", spec.VmSwapPlacement));
            }
            config.VmSwapPlacement = spec.VmSwapPlacement;
         }
         cr.SetProperty("configurationEx", config);
      }

      /// <summary>Chooses the datastore of the host its machines keep their swap files on.</summary>
      public void UpdateLocalSwapDatastore(HostSystem host, Datastore datastore)
      {
         if (datastore != null && !host.GetDatastore().Contains(datastore))
         {
            throw new Vmomi.Fault.InvalidArgument("The datastore is not one of the host's.");
         }
         RunTask(host, "UpdateLocalSwapDatastore", delegate
         {
            SetHostConfig(host, delegate(ConfigInfo c) { c.LocalSwapDatastore = datastore; });
            return null;
         });
      }

      #endregion

      #region Start and stop of the virtual machines

      /// <summary>
      /// The defaults the spec sets, and the settings of each machine it names (a machine must
      /// be on the host; start orders are kept unique and contiguous).
      /// </summary>
      public void ReconfigureAutostart(AutoStartManager asm, AutoStartManager.Config spec)
      {
         AutoStartManager.Config config = (AutoStartManager.Config)asm.GetConfig().ValueClone();
         if (spec.Defaults != null)
         {
            if (spec.Defaults.StartDelay < 0 || spec.Defaults.StopDelay < 0)
            {
               throw new Vmomi.Fault.InvalidArgument("A delay must not be negative.");
            }
            config.Defaults.Enabled = spec.Defaults.Enabled ?? config.Defaults.Enabled;
            config.Defaults.StartDelay = spec.Defaults.StartDelay ?? config.Defaults.StartDelay;
            config.Defaults.StopDelay = spec.Defaults.StopDelay ?? config.Defaults.StopDelay;
            config.Defaults.WaitForHeartbeat = spec.Defaults.WaitForHeartbeat ?? config.Defaults.WaitForHeartbeat;
            config.Defaults.StopAction = spec.Defaults.StopAction == null ? config.Defaults.StopAction : CanonicalAction(spec.Defaults.StopAction);
         }
         if (spec.PowerInfo != null)
         {
            foreach (AutoStartManager.AutoPowerInfo changed in spec.PowerInfo)
            {
               if (changed.Key == null || !asm.Owner.GetVm().Contains(changed.Key))
               {
                  throw new Vmomi.Fault.InvalidArgument("The virtual machine is not on the host.");
               }
               AutoStartManager.AutoPowerInfo copy = (AutoStartManager.AutoPowerInfo)changed.Clone();
               copy.StartAction = CanonicalAction(copy.StartAction ?? "none");
               copy.StopAction = CanonicalAction(copy.StopAction ?? "systemDefault");
               for (int i = 0; i < config.PowerInfo.Count; i++)
               {
                  if (config.PowerInfo[i].Key == changed.Key)
                  {
                     config.PowerInfo.RemoveAt(i);
                     break;
                  }
               }
               config.PowerInfo.Append(copy);
            }
            // The ordered machines keep their order and are numbered 1, 2, 3 ...; the others have -1.
            int order = 1;
            foreach (AutoStartManager.AutoPowerInfo info in config.PowerInfo.Where(p => p.StartOrder > 0).OrderBy(p => p.StartOrder).ToList())
            {
               info.StartOrder = order++;
            }
            foreach (AutoStartManager.AutoPowerInfo info in config.PowerInfo.Where(p => p.StartOrder <= 0))
            {
               info.StartOrder = -1;
            }
         }
         asm.SetProperty("config", config);
         SetHostConfig(asm.Owner, delegate(ConfigInfo c) { c.AutoStart = config; });
      }

      /// <summary>The server's name of an action, whatever its case.</summary>
      private static string CanonicalAction(string action)
      {
         foreach (string name in Enum.GetNames(typeof(AutoStartManager.Action)))
         {
            if (string.Equals(name, action, StringComparison.OrdinalIgnoreCase))
            {
               return name;
            }
         }
         throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not an action the host knows.", action));
      }

      #endregion
   }
}
