// The server stand-in's virtualization (consolidation) service: the domains and the physical
// systems found in them, the analysis whose collector gathers the systems' performance, the
// service's own accounts, its faults and its health. The state is read from the virtualization
// section of stubs/Server/inventory.xml. A system is analysed once the service can log in to it
// (its own credentials, or the default ones); its samples are computed from its usage in the data
// file. Hosts are recommended by the room the inventory's hosts have left (their hardware less
// their usage), and a system is made a virtual machine on the host chosen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using VM = Vmomi.VirtualizationManager;
using Collector = Vmomi.VirtualizationCollector;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Declarations

      /// <summary>The credential keys of the service's own accounts.</summary>
      private const string COLLECTOR_ACCOUNT = "evtetoDataCollector";
      private const string DEFAULT_ACCOUNT = "physicalEntityDefault";

      /// <summary>Samples a system's performance comes with once it is analysed, an hour apart.</summary>
      private const int SAMPLES_PER_SYSTEM = 25;

      /// <summary>A physical system the service can find.</summary>
      private class PhysicalSystem
      {
         public string Key;
         public string Name;
         public string Ip;
         public string Domain;
         public string Vendor;
         public string Model;
         public string Guest;
         public int CpuMhz;
         public short CpuPackages;
         public short CpuCores;
         public int MemoryMB;
         public int CpuUsage;
         public int MemUsage;
         /// <summary>The password the system accepts, or null for any.</summary>
         public string Password;
         /// <summary>The credentials set for the system; null when none.</summary>
         public VM.CredentialSpec Credential;
      }

      private readonly List<PhysicalSystem> mPhysicalSystems = new List<PhysicalSystem>();
      private readonly List<string> mDomains = new List<string>();
      private readonly Dictionary<string, Collector> mVirtualizationCollectors = new Dictionary<string, Collector>();
      private readonly Dictionary<string, VM.CredentialSpec> mServiceAccounts = new Dictionary<string, VM.CredentialSpec>();
      private readonly List<KeyValuePair<string, string>> mVirtualizationServices = new List<KeyValuePair<string, string>>();

      #endregion

      #region Loading

      /// <summary>Reads the virtualization section; without it the server has no such service.</summary>
      private void LoadVirtualization(XElement data)
      {
         XElement section = data.Element("virtualization");
         if (section == null)
         {
            return;
         }
         VM manager = Add(new VM(mService, "VirtualizationManager"));
         Content.VirtualizationManager = manager;

         foreach (XElement s in section.Elements("service"))
         {
            mVirtualizationServices.Add(new KeyValuePair<string, string>((string)s.Attribute("name"), (string)s.Attribute("state")));
         }
         foreach (XElement a in section.Elements("analysis"))
         {
            string name = (string)a.Attribute("name");
            mVirtualizationCollectors[name] = Add(new Collector(mService, "collector-" + name));
         }
         foreach (XElement d in section.Elements("domain"))
         {
            string domain = (string)d.Attribute("name");
            mDomains.Add(domain);
            foreach (XElement e in d.Elements("system"))
            {
               PhysicalSystem system = new PhysicalSystem();
               system.Key = (string)e.Attribute("key");
               system.Name = (string)e.Attribute("name");
               system.Ip = (string)e.Attribute("ip");
               system.Domain = domain;
               system.Vendor = (string)e.Attribute("vendor");
               system.Model = (string)e.Attribute("model");
               system.Guest = (string)e.Attribute("guest");
               system.CpuMhz = (int)e.Attribute("cpuMhz");
               system.CpuPackages = (short)((int?)e.Attribute("cpuPkgs") ?? 1);
               system.CpuCores = (short)(int)e.Attribute("cpuCores");
               system.MemoryMB = (int)e.Attribute("memory");
               system.CpuUsage = (int)e.Attribute("cpuUsage");
               system.MemUsage = (int)e.Attribute("memUsage");
               system.Password = (string)e.Attribute("password");
               mPhysicalSystems.Add(system);
            }
         }
         RefreshVirtualizationFaults();
      }

      #endregion

      #region Queries

      public VM.Health VirtualizationHealth()
      {
         VM.Health health = new VM.Health();
         health.Detail = new KeyValueArray();
         bool allRunning = true;
         foreach (KeyValuePair<string, string> service in mVirtualizationServices)
         {
            health.Detail.Append(new KeyValue { Key = service.Key, Value = service.Value });
            allRunning &= service.Value == "running";
         }
         health.Value = !allRunning ? VM.HealthValue.yellow
            : mServiceAccounts.ContainsKey(COLLECTOR_ACCOUNT) ? VM.HealthValue.green : VM.HealthValue.yellow;
         return health;
      }

      public StringArray VirtualizationDomains()
      {
         return new StringArray(mDomains);
      }

      public VM.PhysicalEntityArray DiscoveredSystems(string domain)
      {
         VM.PhysicalEntityArray result = new VM.PhysicalEntityArray();
         foreach (PhysicalSystem system in mPhysicalSystems.Where(s => domain == null || s.Domain == domain))
         {
            result.Append(ToPhysicalEntity(system));
         }
         return result;
      }

      public Collector VirtualizationCollectorOf(string analysis)
      {
         Collector collector;
         if (!mVirtualizationCollectors.TryGetValue(analysis, out collector))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("There is no analysis '{0}'.", analysis));
         }
         return collector;
      }

      private Collector DefaultCollector
      {
         get { return mVirtualizationCollectors.Values.First(); }
      }

      private bool IsAnalysed(PhysicalSystem system)
      {
         return mVirtualizationCollectors.Values.Any(c => c.GetConfiguration().Any(p => p.Key == system.Key));
      }

      /// <summary>The credentials the service logs in to a system with: its own, or the default ones.</summary>
      private VM.CredentialSpec CredentialOf(PhysicalSystem system)
      {
         VM.CredentialSpec spec;
         return system.Credential ?? (mServiceAccounts.TryGetValue(DEFAULT_ACCOUNT, out spec) ? spec : null);
      }

      /// <summary>True when the service can log in to the system and collect its performance.</summary>
      private bool CanLogIn(PhysicalSystem system)
      {
         VM.CredentialSpec credential = CredentialOf(system);
         return mServiceAccounts.ContainsKey(COLLECTOR_ACCOUNT) && credential != null
            && !string.IsNullOrEmpty(credential.User)
            && (system.Password == null || credential.Password == system.Password);
      }

      private VM.PhysicalEntity ToPhysicalEntity(PhysicalSystem system)
      {
         VM.PhysicalEntity entity = new VM.PhysicalEntity();
         entity.Key = system.Key;
         entity.FullDNSName = system.Name;
         entity.IpAddress = system.Ip;
         entity.Domain = system.Domain;
         entity.Analyzing = IsAnalysed(system);
         if (CanLogIn(system))
         {
            Vmomi.Host.HardwareInfo hardware = new Vmomi.Host.HardwareInfo();
            hardware.SystemInfo = new Vmomi.Host.SystemInfo();
            hardware.SystemInfo.Vendor = system.Vendor;
            hardware.SystemInfo.Model = system.Model;
            hardware.SystemInfo.Uuid = system.Key;
            hardware.CpuInfo = new Vmomi.Host.CpuInfo();
            hardware.CpuInfo.NumCpuPackages = system.CpuPackages;
            hardware.CpuInfo.NumCpuCores = system.CpuCores;
            hardware.CpuInfo.NumCpuThreads = system.CpuCores;
            hardware.CpuInfo.Hz = (long)system.CpuMhz * 1000000;
            hardware.MemorySize = (long)system.MemoryMB * 1024 * 1024;
            entity.Hardware = hardware;
         }
         return entity;
      }

      /// <summary>
      /// A system's samples, an hour apart up to now: its usage in the data file, varying by up to
      /// a quarter (CPU) and a tenth (memory) over the day.
      /// </summary>
      private IEnumerable<Collector.PerformanceSample> Samples(PhysicalSystem system)
      {
         // In this stub, all of a system's samples are computed at once from its usage in the data
         // file as soon as the service can log in to it. The real collector gathers them from the
         // system over time.
         DateTime now = DateTime.Now;
         double phase = Math.Abs(system.Key.GetHashCode() % 100) / 16.0;
         for (int i = SAMPLES_PER_SYSTEM - 1; i >= 0; i--)
         {
            double angle = phase + i * 2 * Math.PI / 24;
            Collector.PerformanceSample sample = new Collector.PerformanceSample();
            sample.PhysicalEntity = system.Key;
            sample.Timestamp = now.AddHours(-i);
            sample.CpuUsage = (int)Math.Round(system.CpuUsage * (1 + 0.25 * Math.Sin(angle)));
            sample.MemoryUsage = (int)Math.Round(system.MemUsage * (1 + 0.1 * Math.Sin(angle)));
            yield return sample;
         }
      }

      /// <summary>A system's peak need: CPU in MHz and memory in MB.</summary>
      private static void Need(PhysicalSystem system, out double cpu, out double memory)
      {
         cpu = system.CpuUsage * 1.25;
         memory = system.MemUsage * 1.1;
      }

      private PhysicalSystem SystemOf(string key)
      {
         PhysicalSystem system = mPhysicalSystems.FirstOrDefault(s => s.Key == key);
         if (system == null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("There is no system '{0}'.", key));
         }
         return system;
      }

      #endregion

      #region Changes

      /// <summary>
      /// The faults: the service's own (no data collector account) and one for each analysed
      /// system the service can't log in to.
      /// </summary>
      private void RefreshVirtualizationFaults()
      {
         VM manager = Content.VirtualizationManager;
         if (manager == null)
         {
            return;
         }
         VM.FaultArray faults = new VM.FaultArray();
         if (!mServiceAccounts.ContainsKey(COLLECTOR_ACCOUNT))
         {
            faults.Append(VirtualizationFault("agent", "Agent", "collectorAccountMissing",
               "The data collector has no account. Set one with the consolidation setup."));
         }
         foreach (PhysicalSystem system in mPhysicalSystems.Where(s => IsAnalysed(s) && !CanLogIn(s)))
         {
            faults.Append(VirtualizationFault(system.Key, "System", "credentialsRefused",
               CredentialOf(system) == null ? "No credentials for the system."
                  : "The system refused the credentials."));
         }
         manager.SetProperty("fault", faults);
      }

      private static VM.Fault VirtualizationFault(string key, string type, string id, string message)
      {
         VM.Fault fault = new VM.Fault();
         fault.Key = key;
         fault.FaultTypeId = type;
         fault.Data = new KeyValueArray();
         fault.Data.Append(new KeyValue { Key = "Id", Value = id });
         fault.Data.Append(new KeyValue { Key = "Message", Value = message });
         return fault;
      }

      /// <summary>
      /// The analysis's systems are sent again, and the samples of those that have just become
      /// possible to log in to.
      /// </summary>
      private void RefreshAnalysis(Collector collector, IEnumerable<PhysicalSystem> systems, ICollection<string> sampled)
      {
         collector.SetProperty("configuration", Fill(new VM.PhysicalEntityArray(), systems.Select(ToPhysicalEntity)));
         Collector.PerformanceSampleArray samples = new Collector.PerformanceSampleArray();
         foreach (PhysicalSystem system in systems.Where(s => CanLogIn(s) && !sampled.Contains(s.Key)))
         {
            foreach (Collector.PerformanceSample sample in Samples(system)) samples.Append(sample);
         }
         if (samples.Count > 0)
         {
            collector.SetProperty("performance", samples);
         }
         RefreshVirtualizationFaults();
      }

      private List<PhysicalSystem> AnalysedSystems(Collector collector)
      {
         HashSet<string> keys = new HashSet<string>(collector.GetConfiguration().Select(p => p.Key));
         return mPhysicalSystems.Where(s => keys.Contains(s.Key)).ToList();
      }

      private HashSet<string> SampledKeys(Collector collector)
      {
         return new HashSet<string>(AnalysedSystems(collector).Where(CanLogIn).Select(s => s.Key));
      }

      public void AddSystemsToAnalysis(string analysis, VM.PhysicalEntitySpecArray specs)
      {
         Collector collector = VirtualizationCollectorOf(analysis);
         HashSet<string> sampled = SampledKeys(collector);
         List<PhysicalSystem> systems = AnalysedSystems(collector);
         foreach (VM.PhysicalEntitySpec spec in specs)
         {
            PhysicalSystem system = SystemOf(spec.EntityKey);
            if (spec.CredentialSpec != null)
            {
               system.Credential = spec.CredentialSpec;
            }
            if (!systems.Contains(system))
            {
               systems.Add(system);
            }
         }
         RefreshAnalysis(collector, systems, sampled);
      }

      public void RemoveSystemsFromAnalysis(string analysis, StringArray keys)
      {
         Collector collector = VirtualizationCollectorOf(analysis);
         List<PhysicalSystem> systems = AnalysedSystems(collector).Where(s => !keys.Contains(s.Key)).ToList();
         RefreshAnalysis(collector, systems, SampledKeys(collector));
      }

      /// <summary>
      /// Sets the credentials of the named systems, or of the service's own accounts. The task's
      /// result is 1; an account without a user is refused.
      /// </summary>
      public Task SetVirtualizationCredential(VM manager, VM.CredentialSpec spec)
      {
         return RunTask(RootFolder, "SetCredential", delegate
         {
            Dictionary<Collector, HashSet<string>> sampled = mVirtualizationCollectors.Values.ToDictionary(c => c, SampledKeys);
            foreach (string key in spec.PhysicalEntity)
            {
               if (key == COLLECTOR_ACCOUNT || key == DEFAULT_ACCOUNT)
               {
                  if (string.IsNullOrEmpty(spec.User))
                  {
                     throw new Vmomi.Fault.InvalidArgument("The account needs a user name.");
                  }
                  mServiceAccounts[key] = spec;
               }
               else if (!string.IsNullOrEmpty(spec.User) || !string.IsNullOrEmpty(spec.Password))
               {
                  SystemOf(key).Credential = spec;
               }
            }
            foreach (Collector collector in mVirtualizationCollectors.Values)
            {
               RefreshAnalysis(collector, AnalysedSystems(collector), sampled[collector]);
            }
            return 1;
         });
      }

      /// <summary>
      /// Adds the systems named in the groups (by name, short name or address) and those whose
      /// address lies in a range to the default analysis, each with its group's or range's
      /// credentials. A name no system has, or a range no system lies in, is reported.
      /// </summary>
      public Task AddSystemGroupsToAnalysis(VM manager, VM.SystemGroupArray groups, VM.IpRangeArray ranges)
      {
         return RunTask(RootFolder, "AddSystemToAnalysis", delegate
         {
            Collector collector = DefaultCollector;
            HashSet<string> sampled = SampledKeys(collector);
            List<PhysicalSystem> systems = AnalysedSystems(collector);
            VM.SystemAdditionDataArray result = new VM.SystemAdditionDataArray();
            Action<PhysicalSystem, VM.SystemCredential> add = delegate(PhysicalSystem system, VM.SystemCredential credential)
            {
               if (credential != null)
               {
                  VM.CredentialSpec spec = VM.CredentialSpec.NewInstance();
                  spec.User = credential.User;
                  spec.Password = credential.Password;
                  spec.PhysicalEntity.Append(system.Key);
                  system.Credential = spec;
               }
               if (!systems.Contains(system)) systems.Add(system);
            };
            foreach (VM.SystemGroup group in groups)
            {
               foreach (string name in group.Systems)
               {
                  PhysicalSystem system = mPhysicalSystems.FirstOrDefault(s =>
                     string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)
                     || string.Equals(s.Name.Split('.')[0], name, StringComparison.OrdinalIgnoreCase)
                     || s.Ip == name);
                  VM.SystemAdditionData data = new VM.SystemAdditionData { Type = "individualSystem", Name = name };
                  if (system == null)
                  {
                     data.ErrorCode = 1;
                     data.ErrorMsg = "The system could not be found.";
                  }
                  else
                  {
                     add(system, group.Credential);
                  }
                  result.Append(data);
               }
            }
            foreach (VM.IpRange range in ranges)
            {
               VM.SystemAdditionData data = new VM.SystemAdditionData
               {
                  Type = "ipRange",
                  Name = range.BaseIp + ":" + range.NumberOfAddresses
               };
               IPAddress baseIp;
               if (range.NumberOfAddresses < 1 || !IPAddress.TryParse(range.BaseIp, out baseIp))
               {
                  data.ErrorCode = 2;
                  data.ErrorMsg = "The address range is not valid.";
               }
               else
               {
                  uint first = IpValue(baseIp);
                  List<PhysicalSystem> found = mPhysicalSystems.Where(s =>
                  {
                     IPAddress ip;
                     return s.Ip != null && IPAddress.TryParse(s.Ip, out ip)
                        && IpValue(ip) >= first && IpValue(ip) < first + (uint)range.NumberOfAddresses;
                  }).ToList();
                  if (found.Count == 0)
                  {
                     data.ErrorCode = 3;
                     data.ErrorMsg = "No system answered in the range.";
                  }
                  foreach (PhysicalSystem system in found) add(system, range.Credential);
               }
               result.Append(data);
            }
            RefreshAnalysis(collector, systems, sampled);
            return result;
         });
      }

      private static uint IpValue(IPAddress ip)
      {
         byte[] b = ip.GetAddressBytes();
         return b.Length != 4 ? 0 : (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
      }

      #endregion

      #region Recommendations

      /// <summary>A connected host and the room it has left: CPU in MHz, memory in MB.</summary>
      private class HostRoom
      {
         public HostSystem Host;
         public double CpuCapacity;
         public double MemoryCapacity;
         public double CpuFree;
         public double MemoryFree;
      }

      private List<HostRoom> HostRooms()
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         List<HostRoom> rooms = new List<HostRoom>();
         foreach (HostSystem host in all.OfType<HostSystem>())
         {
            Vmomi.Host.Summary summary = host.GetSummary();
            Vmomi.Host.RuntimeInfo runtime = host.GetRuntime();
            if (summary == null || summary.Hardware == null || runtime == null
                || runtime.ConnectionState != HostSystem.ConnectionState.connected)
            {
               continue;
            }
            HostRoom room = new HostRoom();
            room.Host = host;
            room.CpuCapacity = (double)summary.Hardware.CpuMhz * summary.Hardware.NumCpuCores;
            room.MemoryCapacity = summary.Hardware.MemorySize / (1024.0 * 1024.0);
            int cpuUsed = summary.QuickStats_ == null ? 0 : summary.QuickStats_.OverallCpuUsage ?? 0;
            int memoryUsed = summary.QuickStats_ == null ? 0 : summary.QuickStats_.OverallMemoryUsage ?? 0;
            room.CpuFree = room.CpuCapacity - cpuUsed;
            room.MemoryFree = room.MemoryCapacity - memoryUsed;
            rooms.Add(room);
         }
         return rooms;
      }

      /// <summary>The share of the host left after the need is placed on it; below 0 when it doesn't fit.</summary>
      private static double Score(HostRoom room, double cpu, double memory)
      {
         return Math.Min((room.CpuFree - cpu) / room.CpuCapacity, (room.MemoryFree - memory) / room.MemoryCapacity);
      }

      /// <summary>
      /// For each system, the hosts it fits on, the one with the most room left first. The systems
      /// are placed one after the other, each taking room on its first host.
      /// </summary>
      public VM.PlacementDataArray GeneratePlacement(VM.PlacementSpecArray specs)
      {
         List<HostRoom> rooms = HostRooms();
         VM.PlacementDataArray result = new VM.PlacementDataArray();
         foreach (VM.PlacementSpec spec in specs)
         {
            PhysicalSystem system = SystemOf(spec.Candidate);
            double cpu, memory;
            Need(system, out cpu, out memory);
            VM.PlacementData placement = new VM.PlacementData();
            placement.Candidate = system.Key;
            placement.Host = new VM.EntityScoreArray();
            List<HostRoom> fits = rooms.Where(r => Score(r, cpu, memory) >= 0)
               .OrderByDescending(r => Score(r, cpu, memory)).ToList();
            foreach (HostRoom room in fits)
            {
               placement.Host.Append(new VM.EntityScore { Key = room.Host.GetName(), Score = Math.Round(Score(room, cpu, memory), 3) });
            }
            if (fits.Count > 0)
            {
               fits[0].CpuFree -= cpu;
               fits[0].MemoryFree -= memory;
            }
            result.Append(placement);
         }
         return result;
      }

      /// <summary>
      /// Each analysed system that can be placed, with the hosts and clusters it fits on and how
      /// many machines its size fit on each.
      /// </summary>
      public VM.CandidateDataArray GenerateCandidate(string analysis)
      {
         List<HostRoom> rooms = HostRooms();
         VM.CandidateDataArray result = new VM.CandidateDataArray();
         foreach (PhysicalSystem system in AnalysedSystems(VirtualizationCollectorOf(analysis)).Where(CanLogIn))
         {
            double cpu, memory;
            Need(system, out cpu, out memory);
            VM.CandidateData candidate = new VM.CandidateData();
            candidate.Candidate = system.Key;
            candidate.Score = 1;
            candidate.Target = new VM.CandidateTargetArray();
            foreach (HostRoom room in rooms.Where(r => Score(r, cpu, memory) >= 0))
            {
               ManagedEntity target = room.Host.GetParent() is ClusterComputeResource ? room.Host.GetParent() : room.Host;
               int capacity = (int)Math.Floor(Math.Min(room.CpuFree / Math.Max(cpu, 1), room.MemoryFree / Math.Max(memory, 1)));
               VM.CandidateTarget existing = candidate.Target.FirstOrDefault(t => t.Target == target);
               if (existing != null)
               {
                  existing.Capacity += capacity;
               }
               else
               {
                  candidate.Target.Append(new VM.CandidateTarget { TargetName = target.GetName(), Target = target, Capacity = capacity });
               }
            }
            result.Append(candidate);
         }
         return result;
      }

      /// <summary>
      /// Makes a virtual machine of each system on the host named, in the host's datacenter and
      /// root resource pool, the size of the system. A system the service can't log in to, an
      /// unknown host, or a host the system no longer fits on is reported instead.
      /// </summary>
      public Task Virtualize(VM manager, VM.VirtualizationSpecArray specs)
      {
         return RunTask(RootFolder, "Virtualize", delegate
         {
            VM.VirtualizationDataArray result = new VM.VirtualizationDataArray();
            foreach (VM.VirtualizationSpec spec in specs)
            {
               VM.VirtualizationData data = new VM.VirtualizationData { Candidate = spec.Candidate, ErrorString = "" };
               PhysicalSystem system = mPhysicalSystems.FirstOrDefault(s => s.Key == spec.Candidate);
               HostRoom room = HostRooms().FirstOrDefault(r => r.Host.GetName() == spec.Host);
               double cpu = 0, memory = 0;
               if (system != null) Need(system, out cpu, out memory);
               if (system == null || !CanLogIn(system))
               {
                  data.ErrorCode = 1;
                  data.ErrorString = string.Format("The system '{0}' can't be converted: the service can't log in to it.", spec.VmName);
               }
               else if (room == null)
               {
                  data.ErrorCode = 2;
                  data.ErrorString = string.Format("The host '{0}' is not available.", spec.Host);
               }
               else if (Score(room, cpu, memory) < 0)
               {
                  data.ErrorCode = 3;
                  data.ErrorString = string.Format("'{0}' no longer fits on the host '{1}'.", spec.VmName, spec.Host);
               }
               else
               {
                  // In this stub, the virtual machine is only registered, powered off, with the
                  // system's cores and memory and the host's first datastore and network, and
                  // nothing of the system's disks or contents is copied. The real service converts
                  // the physical system itself into the virtual machine.
                  CreateVirtualizedVm(system, spec.VmName, room.Host);
               }
               result.Append(data);
            }
            return result;
         });
      }

      private void CreateVirtualizedVm(PhysicalSystem system, string name, HostSystem host)
      {
         ManagedEntity e = host;
         while (e != null && !(e is Datacenter)) e = e.GetParent();
         Datacenter datacenter = (Datacenter)e;
         Folder vmFolder = datacenter.GetVmFolder();
         ComputeResource computeResource = host.GetParent() as ComputeResource;
         ResourcePool pool = computeResource == null ? null : computeResource.GetResourcePool();

         XElement data = new XElement("vm",
            new XAttribute("id", NewId("vm")),
            new XAttribute("name", name),
            new XAttribute("host", host.Id),
            new XAttribute("power", "poweredOff"),
            new XAttribute("guest", system.Guest ?? ""),
            new XAttribute("cpu", system.CpuCores),
            new XAttribute("memory", system.MemoryMB),
            new XAttribute("cpuUsage", 0),
            new XAttribute("memUsage", 0),
            new XAttribute("datastore", string.Join(" ", host.GetDatastore().Take(1).Select(d => d.Id))),
            new XAttribute("network", string.Join(" ", host.GetNetwork().Take(1).Select(n => n.Id))));
         if (pool != null)
         {
            data.Add(new XAttribute("pool", pool.Id));
         }
         VirtualMachine vm = (VirtualMachine)LoadEntity(data, vmFolder);
         mEntityData[vm] = data;
         LoadVmDetails(vm, data);
         RefreshVmSummary(vm);
         vmFolder.SetProperty("childEntity", Fill(new ManagedEntityArray(), vmFolder.GetChildEntity().Concat(new ManagedEntity[] { vm })));
         host.SetProperty("vm", host.GetVm());
         if (pool != null)
         {
            pool.SetProperty("vm", pool.GetVm());
         }
         RefreshHostSummary(host);
      }

      #endregion
   }
}
