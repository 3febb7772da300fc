// Stand-in for the outside client framework's cluster and compute resource operations of the
// server API (Vmomi.ClusterComputeResource, Vmomi.ComputeResource and the Vmomi.Cluster data
// types): the cluster's DRS and HA configuration, adding and moving hosts into a cluster,
// recommendations, the multi-machine power-on of a datacenter, and summaries. Each call does its
// work on the server stand-in's state (StandInServer.Commands.cs). Written from the callers (the
// client's commands, toolbars and context menus); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ComputeResource
   {
      /// <summary>The totals of a compute resource's hosts.</summary>
      public partial class Summary : DataObject
      {
         public int TotalCpu { get; set; }
         public long TotalMemory { get; set; }
         public short NumCpuCores { get; set; }
         public int NumHosts { get; set; }
         public int NumEffectiveHosts { get; set; }
         public ManagedEntity.Status OverallStatus { get; set; }
      }

      public Summary GetSummary() { return Server.ComputeResourceSummary(this); }

      /// <summary>The configuration of a cluster (DRS and HA); a standalone host has none.</summary>
      public object GetConfigurationEx() { return GetProperty("configurationEx"); }

      public EnvironmentBrowser GetEnvironmentBrowser() { return Server.EnvironmentBrowserOf(this); }
   }

   public partial class ClusterComputeResource
   {
      /// <summary>A cluster's totals and the failover level HA can keep now.</summary>
      public new partial class Summary : ComputeResource.Summary
      {
         public int CurrentFailoverLevel { get; set; }
      }

      /// <summary>Adds a host the server can reach, as a task; it lands in the pool given, or the root pool.</summary>
      public Task AddHost(Host.ConnectSpec spec, bool asConnected, ResourcePool resourcePool)
      {
         return Server.RunTask(this, "AddHost",
                               delegate { return Server.AddHostToCluster(this, spec, resourcePool, false); });
      }

      public Task AddHostWithAdminDisabled(Host.ConnectSpec spec, bool asConnected, ResourcePool resourcePool)
      {
         return Server.RunTask(this, "AddHostWithAdminDisabled",
                               delegate { return Server.AddHostToCluster(this, spec, resourcePool, true); });
      }

      /// <summary>Moves a host of the same datacenter into the cluster, as a task; its pools go below the pool given.</summary>
      public Task MoveHostInto(HostSystem host, ResourcePool resourcePool)
      {
         return Server.RunTask(this, "MoveHostInto",
                               delegate { Server.MoveHostIntoCluster(this, host, resourcePool); return null; });
      }

      /// <summary>Moves hosts into the cluster, as a task; their machines go to the cluster's root pool.</summary>
      public Task MoveInto(HostSystemArray hosts)
      {
         return Server.RunTask(this, "MoveInto",
                               delegate
                               {
                                  foreach (HostSystem host in hosts)
                                  {
                                     Server.MoveHostIntoCluster(this, host, null);
                                  }
                                  return null;
                               });
      }

      /// <summary>The cluster's current recommendations.</summary>
      public Cluster.RecommendationArray GetRecommendation()
      {
         return (Cluster.RecommendationArray)GetProperty("recommendation") ?? new Cluster.RecommendationArray();
      }

      /// <summary>Works the cluster's recommendations out again from its state.</summary>
      public void RefreshRecommendation()
      {
         Server.RefreshRecommendation(this);
      }

      /// <summary>Carries out the recommendation with the given key.</summary>
      public void ApplyRecommendation(string key)
      {
         Server.ApplyRecommendation(this, key);
      }
   }

   public partial class Datacenter
   {
      /// <summary>
      /// Powers on the machines, as a task whose result (Cluster.PowerOnVmResult) tells, for each,
      /// the task that powered it on or the fault that kept it off.
      /// </summary>
      public Task PowerOnVm(VirtualMachineArray vms)
      {
         return Server.RunTask(this, "PowerOnMultiVM", delegate { return Server.PowerOnVms(this, vms); });
      }

      /// <summary>
      /// Asks a host the server can reach what it holds, before it is added; the handler gets a
      /// Host.ConnectInfo. A host the server can't reach, or wrong credentials, give a fault.
      /// </summary>
      public MethodInvocation QueryConnectionInfo(string hostname, int port, string username, string password,
                                                  string sslThumbprint, MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(new MethodName("Datacenter", "QueryConnectionInfo"),
                              delegate { return Server.QueryConnectionInfo(hostname, username, password); }, handler);
      }
   }
}

namespace Vmomi.Cluster
{
   /// <summary>The DRS settings of a cluster.</summary>
   public partial class DrsConfigInfo : DataObject
   {
      public enum DrsBehavior { manual, partiallyAutomated, fullyAutomated }

      public bool? Enabled { get; set; }
      public DrsBehavior? DefaultVmBehavior { get; set; }
      public int? VmotionRate { get; set; }
   }

   /// <summary>What HA does with a machine when its host fails or is cut off.</summary>
   public partial class DasVmSettings : DataObject
   {
      public enum RestartPriority { disabled, low, medium, high, clusterRestartPriority }
      public enum IsolationResponse { none, powerOff, shutdown, clusterIsolationResponse }

      public string RestartPriority_ { get; set; }
      public string IsolationResponse_ { get; set; }
   }

   /// <summary>The HA settings of a cluster.</summary>
   public partial class DasConfigInfo : DataObject
   {
      public bool? Enabled { get; set; }
      public bool? AdmissionControlEnabled { get; set; }
      public int? FailoverLevel { get; set; }
      public DasVmSettings DefaultVmSettings { get; set; }
      public Vmomi.Option.OptionValueArray Option { get; set; }
   }

   /// <summary>A cluster's configuration.</summary>
   public partial class ConfigInfoEx : ComputeResource.ConfigInfo
   {
      public DrsConfigInfo DrsConfig { get; set; }
      public DasConfigInfo DasConfig { get; set; }
   }

   /// <summary>The configuration a new cluster is made with.</summary>
   public partial class ConfigSpecEx : DataObject
   {
      public DrsConfigInfo DrsConfig { get; set; }
      public DasConfigInfo DasConfig { get; set; }

      public static ConfigSpecEx NewInstance() { return new ConfigSpecEx(); }
   }

   /// <summary>A change DRS recommends, known by its key.</summary>
   public partial class Recommendation : DataObject
   {
      public string Key { get; set; }
   }

   public partial class RecommendationArray : DataArray<Recommendation>
   {
   }

   /// <summary>A machine whose power-on was started, and its task.</summary>
   public partial class AttemptedVmInfo : DataObject
   {
      public VirtualMachine Vm { get; set; }
      public Task Task { get; set; }
   }

   public partial class AttemptedVmInfoArray : DataArray<AttemptedVmInfo>
   {
   }

   /// <summary>A machine whose power-on was not started, and why.</summary>
   public partial class NotAttemptedVmInfo : DataObject
   {
      public VirtualMachine Vm { get; set; }
      public Fault.MethodFault Fault { get; set; }
   }

   public partial class NotAttemptedVmInfoArray : DataArray<NotAttemptedVmInfo>
   {
   }

   /// <summary>The outcome of a multi-machine power-on.</summary>
   public partial class PowerOnVmResult : DataObject
   {
      public PowerOnVmResult()
      {
         Attempted = new AttemptedVmInfoArray();
         NotAttempted = new NotAttemptedVmInfoArray();
         Recommendations = new RecommendationArray();
      }

      public AttemptedVmInfoArray Attempted { get; set; }
      public NotAttemptedVmInfoArray NotAttempted { get; set; }
      public RecommendationArray Recommendations { get; set; }
   }
}
