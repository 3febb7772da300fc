// Stand-in for the outside client framework's cluster configuration of the server API (namespace
// Vmomi.Cluster, with Vmomi.Option.ArrayUpdateSpec): a cluster's DRS, HA and power management
// settings, its per-machine and per-host overrides, its rules that keep machines together or
// apart, its swap file placement, and the change (ConfigSpecEx) that reconfigures it. The server
// stand-in applies a change to its state (StandInServer.Clusters.cs). Written from the callers
// (the cluster settings dialog and the new cluster wizard); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Option
{
   /// <summary>A change to one entry of an array setting: added, edited, or removed by its key.</summary>
   public partial class ArrayUpdateSpec : DataObject
   {
      public enum Operation { add, remove, edit }

      public Operation Operation_ { get; set; }
      public object RemoveKey { get; set; }
   }

   public partial class OptionValue
   {
      public static OptionValue NewInstance() { return new OptionValue(); }
   }
}

namespace Vmomi.Cluster
{
   public partial class DrsConfigInfo
   {
      /// <summary>DRS's advanced options.</summary>
      public Vmomi.Option.OptionValueArray Option { get; set; }
   }

   /// <summary>The power management (DPM) settings of a cluster.</summary>
   public partial class DpmConfigInfo : DataObject
   {
      public enum DpmBehavior { manual, automated }

      public bool? Enabled { get; set; }
      public DpmBehavior? DefaultDpmBehavior { get; set; }
      public Vmomi.Option.OptionValueArray Option { get; set; }
   }

   /// <summary>A host's own power management setting, overriding the cluster's.</summary>
   public partial class DpmHostConfigInfo : DataObject
   {
      public HostSystem Key { get; set; }
      public bool? Enabled { get; set; }
      public DpmConfigInfo.DpmBehavior? Behavior { get; set; }
   }

   public partial class DpmHostConfigInfoArray : DataArray<DpmHostConfigInfo>
   {
   }

   public partial class DpmHostConfigSpec : Vmomi.Option.ArrayUpdateSpec
   {
      public DpmHostConfigInfo Info { get; set; }
   }

   public partial class DpmHostConfigSpecArray : DataArray<DpmHostConfigSpec>
   {
   }

   /// <summary>A machine's own DRS setting: off (Enabled false), or its own automation level.</summary>
   public partial class DrsVmConfigInfo : DataObject
   {
      public VirtualMachine Key { get; set; }
      public bool? Enabled { get; set; }
      public DrsConfigInfo.DrsBehavior? Behavior { get; set; }
   }

   public partial class DrsVmConfigInfoArray : DataArray<DrsVmConfigInfo>
   {
   }

   public partial class DrsVmConfigSpec : Vmomi.Option.ArrayUpdateSpec
   {
      public DrsVmConfigInfo Info { get; set; }
   }

   public partial class DrsVmConfigSpecArray : DataArray<DrsVmConfigSpec>
   {
   }

   /// <summary>A machine's own HA settings: its restart priority and isolation response.</summary>
   public partial class DasVmConfigInfo : DataObject
   {
      public VirtualMachine Key { get; set; }
      public DasVmSettings DasSettings { get; set; }
   }

   public partial class DasVmConfigInfoArray : DataArray<DasVmConfigInfo>
   {
   }

   public partial class DasVmConfigSpec : Vmomi.Option.ArrayUpdateSpec
   {
      public DasVmConfigInfo Info { get; set; }
   }

   public partial class DasVmConfigSpecArray : DataArray<DasVmConfigSpec>
   {
   }

   /// <summary>A DRS rule of a cluster, known by its key.</summary>
   public partial class RuleInfo : DataObject
   {
      public int? Key { get; set; }
      public ManagedEntity.Status? Status { get; set; }
      public bool? Enabled { get; set; }
      public string Name { get; set; }
   }

   /// <summary>A rule that keeps its machines on one host.</summary>
   public partial class AffinityRuleSpec : RuleInfo
   {
      public VirtualMachineArray Vm { get; set; }
   }

   /// <summary>A rule that keeps its machines on different hosts.</summary>
   public partial class AntiAffinityRuleSpec : RuleInfo
   {
      public VirtualMachineArray Vm { get; set; }
   }

   public partial class RuleInfoArray : DataArray<RuleInfo>
   {
   }

   public partial class RuleSpec : Vmomi.Option.ArrayUpdateSpec
   {
      public RuleInfo Info { get; set; }
   }

   public partial class RuleSpecArray : DataArray<RuleSpec>
   {
   }

   public partial class ConfigInfoEx
   {
      public DpmConfigInfo DpmConfigInfo { get; set; }
      public DpmHostConfigInfoArray DpmHostConfig { get; set; }
      public DrsVmConfigInfoArray DrsVmConfig { get; set; }
      public DasVmConfigInfoArray DasVmConfig { get; set; }
      public RuleInfoArray Rule { get; set; }
   }

   /// <summary>
   /// A change to a cluster's configuration: the settings given replace the cluster's (unset
   /// ones stay), and the array specs add, edit or remove single entries.
   /// </summary>
   public partial class ConfigSpecEx
   {
      public DpmConfigInfo DpmConfig { get; set; }
      public DpmHostConfigSpecArray DpmHostConfigSpec { get; set; }
      public DrsVmConfigSpecArray DrsVmConfigSpec { get; set; }
      public DasVmConfigSpecArray DasVmConfigSpec { get; set; }
      public RuleSpecArray RulesSpec { get; set; }
      public string VmSwapPlacement { get; set; }
   }
}

namespace Vmomi
{
   public partial class ClusterComputeResource
   {
      /// <summary>
      /// Changes the cluster's configuration, as a task (modify: the spec changes what it sets
      /// only). A rule that names fewer than two machines, or a machine outside the cluster, is
      /// refused.
      /// </summary>
      public Task ReconfigureEx(Cluster.ConfigSpecEx spec, bool modify)
      {
         return Server.RunTask(this, "ReconfigureComputeResource",
                               delegate { Server.ReconfigureCluster(this, spec, modify); return null; });
      }

      /// <summary>The cluster's CPU compatibility (EVC) manager.</summary>
      public Cluster.TransitionalEVCManager TransitionalEVCManager()
      {
         return Server.EvcManagerOf(this);
      }
   }
}
