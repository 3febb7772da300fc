// Stand-in for the outside client framework's virtualization (consolidation) types of the server
// API (Vmomi.VirtualizationManager, Vmomi.VirtualizationCollector and their data types): the
// server's service that finds physical systems, collects their performance, recommends hosts of
// the inventory to run them on as virtual machines, and makes those machines. Its state (the
// domains and their systems, the service's health) comes from the virtualization section of
// stubs/Server/inventory.xml; recommendations are computed from the inventory's hosts
// (StandInServer.Virtualization.cs). Written from the callers (the consolidation plug-in's views,
// dialogs and setup wizard); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstanceContent
   {
      /// <summary>The server's virtualization service, or null where the server has none.</summary>
      public VirtualizationManager VirtualizationManager { get; set; }
   }

   /// <summary>A key and a text value.</summary>
   public partial class KeyValue : DataObject
   {
      public string Key { get; set; }
      public string Value { get; set; }
   }

   public partial class KeyValueArray : DataArray<KeyValue>
   {
   }

   public partial class VirtualizationManager : ManagedObject
   {
      public VirtualizationManager(IManagedObjectHost host, string id) : base(host, "VirtualizationManager", id) { }

      /// <summary>How well the service runs.</summary>
      public enum HealthValue { green, yellow, red, gray }

      /// <summary>The property paths of the service.</summary>
      public static partial class PropertyPath
      {
         public static readonly VirtualInfrastructure.PropertyPath Fault_ =
            new VirtualInfrastructure.PropertyPath("VirtualizationManager", "fault");
      }

      #region Data types

      /// <summary>The service's health, and that of each of its parts (part name, state).</summary>
      public partial class Health : DataObject
      {
         public HealthValue Value { get; set; }
         public KeyValueArray Detail { get; set; }
      }

      /// <summary>A problem of a system (FaultTypeId "System") or of the service ("Agent").</summary>
      public partial class Fault : DataObject
      {
         public string Key { get; set; }
         public string FaultTypeId { get; set; }
         /// <summary>The fault's "Id" and "Message", and what else it names.</summary>
         public KeyValueArray Data { get; set; }
      }

      public partial class FaultArray : DataArray<Fault>
      {
      }

      /// <summary>A physical system the service knows.</summary>
      public partial class PhysicalEntity : DataObject
      {
         public string Key { get; set; }
         public string FullDNSName { get; set; }
         public string IpAddress { get; set; }
         public string Domain { get; set; }
         /// <summary>True while the system's performance is collected.</summary>
         public bool Analyzing { get; set; }
         /// <summary>Its hardware; null until the service could log in to it.</summary>
         public Vmomi.Host.HardwareInfo Hardware { get; set; }
      }

      public partial class PhysicalEntityArray : DataArray<PhysicalEntity>
      {
      }

      /// <summary>A user and password for systems, by their keys.</summary>
      public partial class CredentialSpec : DataObject
      {
         public CredentialSpec() { PhysicalEntity = new StringArray(); }
         public string User { get; set; }
         public string Password { get; set; }
         public StringArray PhysicalEntity { get; set; }
         public static CredentialSpec NewInstance() { return new CredentialSpec(); }
      }

      /// <summary>A system to analyse, by key, with the credentials to log in to it.</summary>
      public partial class PhysicalEntitySpec : DataObject
      {
         public string EntityKey { get; set; }
         public CredentialSpec CredentialSpec { get; set; }
         public static PhysicalEntitySpec NewInstance() { return new PhysicalEntitySpec(); }
      }

      public partial class PhysicalEntitySpecArray : DataArray<PhysicalEntitySpec>
      {
      }

      /// <summary>A user and password for the systems of a group or an address range.</summary>
      public partial class SystemCredential : DataObject
      {
         public string User { get; set; }
         public string Password { get; set; }
         public static SystemCredential NewInstance() { return new SystemCredential(); }
      }

      /// <summary>Systems by name or address.</summary>
      public partial class SystemGroup : DataObject
      {
         public string Name { get; set; }
         public StringArray Systems { get; set; }
         public SystemCredential Credential { get; set; }
         public static SystemGroup NewInstance() { return new SystemGroup(); }
      }

      public partial class SystemGroupArray : DataArray<SystemGroup>
      {
      }

      /// <summary>The systems of consecutive addresses from BaseIp on.</summary>
      public partial class IpRange : DataObject
      {
         public string BaseIp { get; set; }
         public int NumberOfAddresses { get; set; }
         public SystemCredential Credential { get; set; }
         public static IpRange NewInstance() { return new IpRange(); }
      }

      public partial class IpRangeArray : DataArray<IpRange>
      {
      }

      /// <summary>
      /// How adding a system, a group or a range went (Type "individualSystem", "group" or
      /// "ipRange"); ErrorCode 0 means it was added. A range is named "baseIp:count".
      /// </summary>
      public partial class SystemAdditionData : DataObject
      {
         public string Type { get; set; }
         public string Name { get; set; }
         public int ErrorCode { get; set; }
         public string ErrorMsg { get; set; }
      }

      public partial class SystemAdditionDataArray : DataArray<SystemAdditionData>
      {
      }

      /// <summary>A system, by key, to find hosts for.</summary>
      public partial class PlacementSpec : DataObject
      {
         public string Candidate { get; set; }
         public static PlacementSpec NewInstance() { return new PlacementSpec(); }
      }

      public partial class PlacementSpecArray : DataArray<PlacementSpec>
      {
      }

      /// <summary>A host, by name, and how well it suits (0 to 1).</summary>
      public partial class EntityScore : DataObject
      {
         public string Key { get; set; }
         public double Score { get; set; }
      }

      public partial class EntityScoreArray : DataArray<EntityScore>
      {
      }

      /// <summary>The hosts that suit a system, the best first; none when no host has room.</summary>
      public partial class PlacementData : DataObject
      {
         public string Candidate { get; set; }
         public EntityScoreArray Host { get; set; }
      }

      public partial class PlacementDataArray : DataArray<PlacementData>
      {
      }

      /// <summary>Where a system's virtual machine may run, and how many such machines fit.</summary>
      public partial class CandidateTarget : DataObject
      {
         public string TargetName { get; set; }
         public ManagedEntity Target { get; set; }
         public int Capacity { get; set; }

         public override bool Equals(object obj)
         {
            CandidateTarget other = obj as CandidateTarget;
            return other != null && other.Target == Target;
         }

         public override int GetHashCode() { return Target == null ? 0 : Target.GetHashCode(); }
      }

      public partial class CandidateTargetArray : DataArray<CandidateTarget>
      {
      }

      /// <summary>A system under analysis, the share of a host it needs, and where it may run.</summary>
      public partial class CandidateData : DataObject
      {
         public string Candidate { get; set; }
         public double Score { get; set; }
         public CandidateTargetArray Target { get; set; }
      }

      public partial class CandidateDataArray : DataArray<CandidateData>
      {
      }

      /// <summary>A system, by key, to make a virtual machine of, its name and its host's name.</summary>
      public partial class VirtualizationSpec : DataObject
      {
         public string VmName { get; set; }
         public string Candidate { get; set; }
         public string Host { get; set; }
         public static VirtualizationSpec NewInstance() { return new VirtualizationSpec(); }
      }

      public partial class VirtualizationSpecArray : DataArray<VirtualizationSpec>
      {
      }

      /// <summary>How making one machine went; ErrorCode 0 means it was made.</summary>
      public partial class VirtualizationData : DataObject
      {
         public string Candidate { get; set; }
         public int ErrorCode { get; set; }
         public string ErrorString { get; set; }
      }

      public partial class VirtualizationDataArray : DataArray<VirtualizationData>
      {
      }

      #endregion

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public FaultArray GetFault() { return (FaultArray)GetProperty("fault") ?? new FaultArray(); }

      public Health GetHealth()
      {
         return Server.VirtualizationHealth();
      }

      /// <summary>The domains the service finds systems in.</summary>
      public StringArray QueryDomain()
      {
         return Server.VirtualizationDomains();
      }

      /// <summary>The systems found in a domain.</summary>
      public PhysicalEntityArray DiscoverPhysicalEntity(string domain)
      {
         return Server.DiscoveredSystems(domain);
      }

      /// <summary>The collector of an analysis, whose configuration and performance the client watches.</summary>
      public VirtualizationCollector QueryPerformance(string analysis)
      {
         return Server.VirtualizationCollectorOf(analysis);
      }

      /// <summary>The systems under analysis.</summary>
      public void GetPhysicalEntity(string analysis, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("VirtualizationManager", "GetPhysicalEntity"),
                delegate { return Server.VirtualizationCollectorOf(analysis).GetConfiguration(); }, handler);
      }

      /// <summary>Adds found systems to an analysis; a system with credentials is logged in to.</summary>
      public void AddPhysicalEntity(string analysis, PhysicalEntitySpecArray specs)
      {
         Server.AddSystemsToAnalysis(analysis, specs);
      }

      public void RemovePhysicalEntity(string analysis, StringArray keys)
      {
         Server.RemoveSystemsFromAnalysis(analysis, keys);
      }

      /// <summary>Sets the credentials of systems, or of the service's own accounts; the task's result is 1.</summary>
      public Task SetCredential(CredentialSpec spec)
      {
         return Server.SetVirtualizationCredential(this, spec);
      }

      /// <summary>Adds systems by name, and the systems of address ranges, to the default analysis.</summary>
      public Task AddSystemToAnalysis(SystemGroupArray groups, IpRangeArray ranges)
      {
         return Server.AddSystemGroupsToAnalysis(this, groups, ranges);
      }

      public PlacementDataArray GeneratePlacement(PlacementSpecArray specs)
      {
         return Server.GeneratePlacement(specs);
      }

      public CandidateDataArray GenerateCandidate(string analysis)
      {
         return Server.GenerateCandidate(analysis);
      }

      /// <summary>Makes a virtual machine of each system on its host; the task's result says how each went.</summary>
      public Task Virtualize(VirtualizationSpecArray specs)
      {
         return Server.Virtualize(this, specs);
      }
   }

   /// <summary>Collects the configuration and performance of an analysis's systems.</summary>
   public partial class VirtualizationCollector : ManagedObject
   {
      public VirtualizationCollector(IManagedObjectHost host, string id) : base(host, "VirtualizationCollector", id) { }

      public static partial class PropertyPath
      {
         public static readonly VirtualInfrastructure.PropertyPath Configuration =
            new VirtualInfrastructure.PropertyPath("VirtualizationCollector", "configuration");
         public static readonly VirtualInfrastructure.PropertyPath Performance =
            new VirtualInfrastructure.PropertyPath("VirtualizationCollector", "performance");
      }

      /// <summary>A system's usage at a time: CPU in MHz, memory in MB.</summary>
      public partial class PerformanceSample : DataObject
      {
         public string PhysicalEntity { get; set; }
         public DateTime Timestamp { get; set; }
         public int CpuUsage { get; set; }
         public int MemoryUsage { get; set; }
      }

      public partial class PerformanceSampleArray : DataArray<PerformanceSample>
      {
      }

      public VirtualizationManager.PhysicalEntityArray GetConfiguration()
      {
         return (VirtualizationManager.PhysicalEntityArray)GetProperty("configuration") ?? new VirtualizationManager.PhysicalEntityArray();
      }

      public PerformanceSampleArray GetPerformance()
      {
         return (PerformanceSampleArray)GetProperty("performance") ?? new PerformanceSampleArray();
      }
   }
}

namespace Vmomi.Host
{
   /// <summary>A machine's hardware: its system, its processors and its memory (bytes).</summary>
   public partial class HardwareInfo : DataObject
   {
      public SystemInfo SystemInfo { get; set; }
      public CpuInfo CpuInfo { get; set; }
      public long MemorySize { get; set; }
   }

   public partial class SystemInfo : DataObject
   {
      public string Vendor { get; set; }
      public string Model { get; set; }
      public string Uuid { get; set; }
   }

   public partial class CpuInfo : DataObject
   {
      public short NumCpuPackages { get; set; }
      public short NumCpuCores { get; set; }
      public short NumCpuThreads { get; set; }
      public long Hz { get; set; }
   }
}

namespace VirtualInfrastructure
{
   public partial class PropertyPath
   {
      /// <summary>The key of the array member the path names, as in array["key"]; else null.</summary>
      public string ArrayKey
      {
         get
         {
            int start = mPath.IndexOf('[');
            int end = start < 0 ? -1 : mPath.IndexOf(']', start);
            return end < 0 ? null : mPath.Substring(start + 1, end - start - 1).Trim('"');
         }
      }
   }
}

namespace VmomiSupport
{
   public static partial class MetaTypes
   {
      public static partial class Vmomi
      {
         public static partial class VirtualizationManager
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath Fault_ =
                  global::Vmomi.VirtualizationManager.PropertyPath.Fault_;
            }
         }
      }
   }
}
