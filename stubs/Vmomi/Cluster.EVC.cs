// Stand-in for the outside client framework's CPU compatibility (EVC) manager of a cluster in the
// server API (Vmomi.Cluster.TransitionalEVCManager): the cluster's current EVC mode, the modes
// there are and those its hosts can all meet, what keeps a mode from being set, and the CPU
// features a mode guarantees. The server stand-in works the state out from the cluster's hosts
// and machines, and sets or clears the mode (StandInServer.Clusters.cs). Written from the callers
// (the cluster settings dialog's EVC page); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Cluster
{
   public partial class TransitionalEVCManager : ManagedObject
   {
      public TransitionalEVCManager(IManagedObjectHost host, string id) : base(host, "ClusterTransitionalEVCManager", id) { }

      /// <summary>An EVC mode: its key ("intel-merom") and the CPU vendor it is for.</summary>
      public partial class EVCMode : DataObject
      {
         public string Key { get; set; }
         public string Vendor { get; set; }
         public string Label { get; set; }
      }

      public partial class EVCModeArray : DataArray<EVCMode>
      {
      }

      /// <summary>The cluster's EVC mode and what it allows.</summary>
      public partial class EVCState : DataObject
      {
         /// <summary>The key of the mode set, or null when EVC is off.</summary>
         public string CurrentEVCModeKey { get; set; }
         public bool HeterogenousHostsBlockingEVC { get; set; }
         public bool ActiveVMsBlockingEVC { get; set; }
         public bool DisconnectedHostsBlockingEVC { get; set; }
         public HostSystemArray BadSoftwareHostsBlockingEVC { get; set; }
         public HostSystemArray BadHardwareHostsBlockingEVC { get; set; }
         public string ClusterCPUVendor { get; set; }
         public Vmomi.Host.CpuIdInfoArray GuaranteedCPUFeatures { get; set; }
         public EVCModeArray AllEVCModes { get; set; }
         public EVCModeArray LegalEVCModes { get; set; }
      }

      /// <summary>The cluster the manager is for.</summary>
      internal ClusterComputeResource Cluster { get; set; }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public EVCState GetEvcState()
      {
         return Server.EvcStateOf(Cluster);
      }

      /// <summary>Sets the cluster's EVC mode, as a task; a mode a host can't meet is refused.</summary>
      public Task ConfigureEVC(string evcModeKey)
      {
         return Server.RunTask(Cluster, "ConfigureEVC", delegate { Server.ConfigureEvc(Cluster, evcModeKey); return null; });
      }

      /// <summary>Turns EVC off for the cluster, as a task.</summary>
      public Task DisableEVC()
      {
         return Server.RunTask(Cluster, "DisableEVC", delegate { Server.ConfigureEvc(Cluster, null); return null; });
      }
   }
}
