// The server stand-in's clusters and resource pools (see StandInServer.cs), written from the
// calls the cluster screens make: a cluster's reconfiguration (DRS, HA, power management, the
// per-machine and per-host overrides, the DRS rules, the swap file placement); DRS
// recommendations, worked out from the load of the cluster's hosts and the rules, applied on
// request (or at once in a fully automated cluster) and kept in the action history; the placement
// of a machine powered on in a DRS cluster; the hosts' fairness figures; the cluster's CPU
// compatibility (EVC) mode; and the checks and removal of resource pools. Each works on the
// stand-in's objects and sets the properties it changes, so the change is raised like any other.
// A host's CPU vendor comes from its data file element (cpuVendor attribute, else the CPU model
// text); its product version from its product.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;
using Vmomi.Cluster;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Fields

      /// <summary>The migration threshold of a cluster whose DRS leaves it unset.</summary>
      private const int DefaultVmotionRate = 3;

      /// <summary>The most balancing moves DRS recommends at one time.</summary>
      private const int MaxBalancingMoves = 5;

      /// <summary>The load spreads (fractions of a host's capacity) from which a move earns 1 to 5 stars.</summary>
      private static readonly double[] RatingSpreads = new double[] { 0.03, 0.08, 0.15, 0.25, 0.40 };

      private readonly Dictionary<ClusterComputeResource, TransitionalEVCManager> mEvcManagers =
         new Dictionary<ClusterComputeResource, TransitionalEVCManager>();

      private int mNextRuleKey = 1;
      private int mNextRecommendationKey = 1;

      #endregion

      #region Helpers

      private static ConfigInfoEx ClusterConfig(ComputeResource cr)
      {
         return cr == null ? null : cr.GetConfigurationEx() as ConfigInfoEx;
      }

      private static ClusterComputeResource ClusterOfHost(HostSystem host)
      {
         return host == null ? null : host.GetParent() as ClusterComputeResource;
      }

      private static ClusterComputeResource ClusterOfVm(VirtualMachine vm)
      {
         ResourcePool pool = vm.GetResourcePool();
         ClusterComputeResource cluster = pool == null ? null : pool.GetOwner() as ClusterComputeResource;
         return cluster ?? ClusterOfHost(vm.GetRuntime() == null ? null : vm.GetRuntime().Host);
      }

      private static bool DrsEnabled(ConfigInfoEx config)
      {
         return config != null && config.DrsConfig != null && config.DrsConfig.Enabled == true;
      }

      /// <summary>The machines of the cluster's hosts.</summary>
      private static List<VirtualMachine> ClusterVms(ClusterComputeResource cluster)
      {
         return cluster.GetHost().SelectMany(h => h.GetVm()).Distinct().ToList();
      }

      /// <summary>
      /// The DRS level a machine has: its own override, or the cluster's; null when DRS is off for
      /// the machine.
      /// </summary>
      private static DrsConfigInfo.DrsBehavior? VmDrsBehavior(ConfigInfoEx config, VirtualMachine vm)
      {
         DrsConfigInfo.DrsBehavior? behavior = config.DrsConfig.DefaultVmBehavior ?? DrsConfigInfo.DrsBehavior.fullyAutomated;
         if (config.DrsVmConfig != null)
         {
            DrsVmConfigInfo own = config.DrsVmConfig.FirstOrDefault(c => c.Key == vm);
            if (own != null)
            {
               if (own.Enabled == false)
               {
                  return null;
               }
               if (own.Behavior != null)
               {
                  behavior = own.Behavior;
               }
            }
         }
         return behavior;
      }

      /// <summary>A host DRS can place machines on: connected, powered on and not in maintenance mode.</summary>
      private static bool HostTakesVms(HostSystem host)
      {
         return HostIsUp(host) && !host.GetRuntime().InMaintenanceMode;
      }

      private static bool HostHasVmotion(HostSystem host)
      {
         Vmomi.Host.Capability capability = host.GetCapability();
         return capability != null && capability.VmotionSupported;
      }

      /// <summary>The host's CPU (MHz) and memory (MB) capacity.</summary>
      private static void HostCapacity(HostSystem host, out double cpu, out double memory)
      {
         Vmomi.Host.HardwareSummary hw = host.GetSummary() == null ? null : host.GetSummary().Hardware;
         cpu = hw == null ? 0 : (double)hw.CpuMhz * hw.NumCpuCores;
         memory = hw == null ? 0 : (double)hw.MemorySize / MB;
      }

      /// <summary>The CPU (MHz) and memory (MB) the host uses now, as its quick stats say.</summary>
      private static void HostUsage(HostSystem host, out double cpu, out double memory)
      {
         Vmomi.Host.QuickStats stats = host.GetSummary() == null ? null : host.GetSummary().QuickStats_;
         cpu = stats == null ? 0 : stats.OverallCpuUsage ?? 0;
         memory = stats == null ? 0 : stats.OverallMemoryUsage ?? 0;
      }

      /// <summary>A cluster starts with no DRS actions; its hosts get their fairness figures.</summary>
      private void InitClusterHistory(ClusterComputeResource cluster)
      {
         cluster.SetProperty("actionHistory", new ActionHistoryArray());
         RefreshClusterHosts(cluster);
      }

      /// <summary>The summaries of the cluster's hosts are made again: their fairness depends on each other.</summary>
      private void RefreshClusterHosts(ClusterComputeResource cluster)
      {
         foreach (HostSystem host in cluster.GetHost())
         {
            RefreshHostSummary(host);
         }
      }

      private void AddHistory(ClusterComputeResource cluster, Vmomi.Cluster.Action action)
      {
         ActionHistory entry = new ActionHistory();
         entry.Action = action;
         entry.Time = DateTime.Now;
         cluster.SetProperty("actionHistory", Fill(new ActionHistoryArray(), cluster.GetActionHistory().Concat(new[] { entry })));
      }

      #endregion

      #region Reconfiguration

      /// <summary>
      /// Gives a cluster's configuration the parts a server always returns: advanced options, the
      /// migration threshold, power management (off) and the override and rule lists, empty; swap files beside the
      /// machines.
      /// </summary>
      private static void CompleteClusterConfig(ConfigInfoEx config)
      {
         if (config.DrsConfig != null && config.DrsConfig.Option == null)
         {
            config.DrsConfig.Option = new Vmomi.Option.OptionValueArray();
         }
         if (config.DrsConfig != null && config.DrsConfig.VmotionRate == null)
         {
            config.DrsConfig.VmotionRate = DefaultVmotionRate;
         }
         if (config.DasConfig != null && config.DasConfig.Option == null)
         {
            config.DasConfig.Option = new Vmomi.Option.OptionValueArray();
         }
         if (config.DpmConfigInfo == null)
         {
            config.DpmConfigInfo = new DpmConfigInfo();
            config.DpmConfigInfo.Enabled = false;
            config.DpmConfigInfo.DefaultDpmBehavior = DpmConfigInfo.DpmBehavior.manual;
         }
         if (config.DpmConfigInfo.Option == null)
         {
            config.DpmConfigInfo.Option = new Vmomi.Option.OptionValueArray();
         }
         config.DpmHostConfig = config.DpmHostConfig ?? new DpmHostConfigInfoArray();
         config.DrsVmConfig = config.DrsVmConfig ?? new DrsVmConfigInfoArray();
         config.DasVmConfig = config.DasVmConfig ?? new DasVmConfigInfoArray();
         config.Rule = config.Rule ?? new RuleInfoArray();
         config.VmSwapPlacement = config.VmSwapPlacement
            ?? TypeOps.ServerGivenEnumName(Vmomi.Vm.ConfigInfo.SwapPlacementType.vmDirectory);
      }

      /// <summary>The advanced options to keep: an option given without a value is cleared.</summary>
      private static Vmomi.Option.OptionValueArray SetOptions(Vmomi.Option.OptionValueArray options)
      {
         return Fill(new Vmomi.Option.OptionValueArray(),
            options.Where(o => o != null && !string.IsNullOrEmpty(o.Key) && o.Value != null && o.Value.ToString().Length > 0));
      }

      /// <summary>Applies array changes to a list of entries known by their key.</summary>
      private static List<I> ApplyArraySpecs<I, S>(IEnumerable<I> entries, IEnumerable<S> specs,
                                                   Func<I, object> key, Func<S, I> info)
         where S : Vmomi.Option.ArrayUpdateSpec
      {
         List<I> result = entries == null ? new List<I>() : entries.ToList();
         if (specs == null)
         {
            return result;
         }
         foreach (S spec in specs)
         {
            switch (spec.Operation_)
            {
               case Vmomi.Option.ArrayUpdateSpec.Operation.add:
                  if (info(spec) == null || result.Any(e => Equals(key(e), key(info(spec)))))
                  {
                     throw new Vmomi.Fault.InvalidArgument("An entry with that key is there already.");
                  }
                  result.Add(info(spec));
                  break;
               case Vmomi.Option.ArrayUpdateSpec.Operation.edit:
                  int index = info(spec) == null ? -1 : result.FindIndex(e => Equals(key(e), key(info(spec))));
                  if (index < 0)
                  {
                     throw new Vmomi.Fault.InvalidArgument("There is no entry with that key to change.");
                  }
                  result[index] = info(spec);
                  break;
               case Vmomi.Option.ArrayUpdateSpec.Operation.remove:
                  object removeKey = spec.RemoveKey ?? (info(spec) == null ? null : key(info(spec)));
                  if (result.RemoveAll(e => Equals(key(e), removeKey)) == 0)
                  {
                     throw new Vmomi.Fault.InvalidArgument("There is no entry with that key to remove.");
                  }
                  break;
            }
         }
         return result;
      }

      /// <summary>
      /// A rule must name two machines or more, all of the cluster's; a new rule gets a key of
      /// its own.
      /// </summary>
      private RuleInfo CheckedRule(ClusterComputeResource cluster, RuleInfo rule, bool isNew)
      {
         VirtualMachineArray vms = rule is AffinityRuleSpec ? ((AffinityRuleSpec)rule).Vm
            : rule is AntiAffinityRuleSpec ? ((AntiAffinityRuleSpec)rule).Vm : null;
         if (vms == null || vms.Distinct().Count() < 2)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format(
               "The rule '{0}' must name at least two virtual machines.", rule.Name));
         }
         List<VirtualMachine> clusterVms = ClusterVms(cluster);
         VirtualMachine outside = vms.FirstOrDefault(v => !clusterVms.Contains(v));
         if (outside != null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format(
               "'{0}' of the rule '{1}' is not in the cluster.", outside.GetName(), rule.Name));
         }
         RuleInfo copy = (RuleInfo)rule.ValueClone();
         if (isNew)
         {
            copy.Key = mNextRuleKey++;
         }
         copy.Enabled = copy.Enabled ?? true;
         copy.Status = ManagedEntity.Status.green;
         return copy;
      }

      /// <summary>
      /// Changes a cluster's configuration: the settings the spec gives replace the cluster's and
      /// the array specs change single entries. Turning DRS off removes the cluster's resource
      /// pools (their machines go to the root pool); the recommendations are worked out again.
      /// </summary>
      public void ReconfigureCluster(ClusterComputeResource cluster, ConfigSpecEx spec, bool modify)
      {
         ConfigInfoEx old = ClusterConfig(cluster) ?? new ConfigInfoEx();
         ConfigInfoEx config = (ConfigInfoEx)old.ValueClone();
         bool drsWasOn = DrsEnabled(old);

         if (spec.DrsConfig != null)
         {
            DrsConfigInfo drs = config.DrsConfig ?? new DrsConfigInfo();
            if (spec.DrsConfig.Enabled != null) drs.Enabled = spec.DrsConfig.Enabled;
            if (spec.DrsConfig.DefaultVmBehavior != null) drs.DefaultVmBehavior = spec.DrsConfig.DefaultVmBehavior;
            if (spec.DrsConfig.VmotionRate != null)
            {
               if (spec.DrsConfig.VmotionRate < 1 || spec.DrsConfig.VmotionRate > 5)
               {
                  throw new Vmomi.Fault.InvalidArgument("The migration threshold must be from 1 to 5.");
               }
               drs.VmotionRate = spec.DrsConfig.VmotionRate;
            }
            if (spec.DrsConfig.Option != null) drs.Option = SetOptions(spec.DrsConfig.Option);
            config.DrsConfig = drs;
         }
         if (spec.DasConfig != null)
         {
            DasConfigInfo das = config.DasConfig ?? new DasConfigInfo();
            if (spec.DasConfig.Enabled != null) das.Enabled = spec.DasConfig.Enabled;
            if (spec.DasConfig.AdmissionControlEnabled != null) das.AdmissionControlEnabled = spec.DasConfig.AdmissionControlEnabled;
            if (spec.DasConfig.FailoverLevel != null)
            {
               if (spec.DasConfig.FailoverLevel < 1 || spec.DasConfig.FailoverLevel > 4)
               {
                  throw new Vmomi.Fault.InvalidArgument("The number of host failures allowed must be from 1 to 4.");
               }
               das.FailoverLevel = spec.DasConfig.FailoverLevel;
            }
            if (spec.DasConfig.DefaultVmSettings != null) das.DefaultVmSettings = spec.DasConfig.DefaultVmSettings;
            if (spec.DasConfig.Option != null) das.Option = SetOptions(spec.DasConfig.Option);
            config.DasConfig = das;
         }
         if (spec.DpmConfig != null)
         {
            DpmConfigInfo dpm = config.DpmConfigInfo ?? new DpmConfigInfo();
            if (spec.DpmConfig.Enabled != null) dpm.Enabled = spec.DpmConfig.Enabled;
            if (spec.DpmConfig.DefaultDpmBehavior != null) dpm.DefaultDpmBehavior = spec.DpmConfig.DefaultDpmBehavior;
            if (spec.DpmConfig.Option != null) dpm.Option = spec.DpmConfig.Option;
            config.DpmConfigInfo = dpm;
         }

         HostSystemArray hosts = cluster.GetHost();
         if (spec.DpmHostConfigSpec != null && spec.DpmHostConfigSpec.Any(s => s.Info != null && !hosts.Contains(s.Info.Key)))
         {
            throw new Vmomi.Fault.InvalidArgument("A host of the power management settings is not in the cluster.");
         }
         config.DpmHostConfig = Fill(new DpmHostConfigInfoArray(),
            ApplyArraySpecs(config.DpmHostConfig, spec.DpmHostConfigSpec, e => e.Key, s => s.Info));

         List<VirtualMachine> vms = ClusterVms(cluster);
         if ((spec.DrsVmConfigSpec != null && spec.DrsVmConfigSpec.Any(s => s.Info != null && !vms.Contains(s.Info.Key)))
             || (spec.DasVmConfigSpec != null && spec.DasVmConfigSpec.Any(s => s.Info != null && !vms.Contains(s.Info.Key))))
         {
            throw new Vmomi.Fault.InvalidArgument("A virtual machine of the settings is not in the cluster.");
         }
         config.DrsVmConfig = Fill(new DrsVmConfigInfoArray(),
            ApplyArraySpecs(config.DrsVmConfig, spec.DrsVmConfigSpec, e => e.Key, s => s.Info));
         config.DasVmConfig = Fill(new DasVmConfigInfoArray(),
            ApplyArraySpecs(config.DasVmConfig, spec.DasVmConfigSpec, e => e.Key, s => s.Info));

         if (spec.RulesSpec != null)
         {
            foreach (RuleSpec ruleSpec in spec.RulesSpec)
            {
               if (ruleSpec.Operation_ == Vmomi.Option.ArrayUpdateSpec.Operation.add && ruleSpec.Info != null)
               {
                  ruleSpec.Info = CheckedRule(cluster, ruleSpec.Info, true);
               }
               else if (ruleSpec.Operation_ == Vmomi.Option.ArrayUpdateSpec.Operation.edit && ruleSpec.Info != null)
               {
                  ruleSpec.Info = CheckedRule(cluster, ruleSpec.Info, false);
               }
            }
            List<RuleInfo> rules = ApplyArraySpecs(config.Rule, spec.RulesSpec, e => (object)e.Key, s => s.Info);
            string duplicate = rules.GroupBy(r => r.Name).Where(g => g.Count() > 1).Select(g => g.Key).FirstOrDefault();
            if (duplicate != null)
            {
               throw new Vmomi.Fault.DuplicateName(string.Format("The rule name '{0}' is used twice.", duplicate));
            }
            config.Rule = Fill(new RuleInfoArray(), rules);
         }

         if (spec.VmSwapPlacement != null)
         {
            Vmomi.Vm.ConfigInfo.SwapPlacementType placement;
            if (!Enum.TryParse(spec.VmSwapPlacement, false, out placement))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is no swap file placement.", spec.VmSwapPlacement));
            }
            config.VmSwapPlacement = spec.VmSwapPlacement;
         }

         CompleteClusterConfig(config);
         cluster.SetProperty("configurationEx", config);

         if (drsWasOn && !DrsEnabled(config))
         {
            RemoveClusterPools(cluster);
         }
         RefreshClusterHosts(cluster);
         RefreshRecommendation(cluster);
      }

      /// <summary>The cluster's pools go: their machines move to the root pool.</summary>
      private void RemoveClusterPools(ClusterComputeResource cluster)
      {
         ResourcePool root = cluster.GetResourcePool();
         if (root == null)
         {
            return;
         }
         MovePoolContents(root, root, false);
         RefreshPoolSummary(root);
      }

      #endregion

      #region Recommendations

      /// <summary>A host's CPU and memory load, as fractions of its capacity, while DRS plans.</summary>
      private class HostLoad
      {
         public HostSystem Host;
         public double CpuCapacity, MemCapacity, Cpu, Mem;
         public List<VirtualMachine> Vms = new List<VirtualMachine>();

         public double CpuLoad { get { return CpuCapacity <= 0 ? 0 : Cpu / CpuCapacity; } }
         public double MemLoad { get { return MemCapacity <= 0 ? 0 : Mem / MemCapacity; } }
      }

      private static double Spread(List<HostLoad> loads, Func<HostLoad, double> load)
      {
         return loads.Count < 2 ? 0 : loads.Max(load) - loads.Min(load);
      }

      private static double Imbalance(List<HostLoad> loads)
      {
         return Math.Max(Spread(loads, l => l.CpuLoad), Spread(loads, l => l.MemLoad));
      }

      /// <summary>The stars a load spread earns; 0 when it is too small to act on.</summary>
      private static int RatingOf(double spread)
      {
         int rating = 0;
         for (int i = 0; i < RatingSpreads.Length; i++)
         {
            if (spread >= RatingSpreads[i])
            {
               rating = i + 1;
            }
         }
         return rating;
      }

      /// <summary>The DRS rules of the cluster that are turned on.</summary>
      private static IEnumerable<RuleInfo> EnabledRules(ConfigInfoEx config)
      {
         return config.Rule == null ? Enumerable.Empty<RuleInfo>() : config.Rule.Where(r => r.Enabled != false);
      }

      /// <summary>Whether moving the machine to the host keeps every rule that is turned on.</summary>
      private static bool KeepsRules(ConfigInfoEx config, VirtualMachine vm, HostLoad target, List<HostLoad> loads)
      {
         foreach (RuleInfo rule in EnabledRules(config))
         {
            AffinityRuleSpec together = rule as AffinityRuleSpec;
            AntiAffinityRuleSpec apart = rule as AntiAffinityRuleSpec;
            if (together != null && together.Vm.Contains(vm)
                && loads.Any(l => l != target && l.Vms.Any(v => v != vm && together.Vm.Contains(v))))
            {
               return false;
            }
            if (apart != null && apart.Vm.Contains(vm) && target.Vms.Any(v => v != vm && apart.Vm.Contains(v)))
            {
               return false;
            }
         }
         return true;
      }

      private Recommendation NewRecommendation(ClusterComputeResource cluster, int rating, string reason)
      {
         Recommendation rec = new Recommendation();
         rec.Key = (mNextRecommendationKey++).ToString();
         rec.Rating = rating;
         rec.ReasonText = reason;
         rec.Time = DateTime.Now;
         rec.Target = cluster;
         return rec;
      }

      private static MigrationAction NewMigration(VirtualMachine vm, HostSystem from, HostSystem to)
      {
         MigrationAction action = new MigrationAction();
         action.Type = TypeOps.ServerGivenEnumName(Vmomi.Cluster.Action.ActionType.migration);
         action.Target = vm;
         action.DrsMigration = new DrsMigration();
         action.DrsMigration.Source = from;
         action.DrsMigration.Destination = to;
         return action;
      }

      /// <summary>Plans a move in the loads, so that later moves see it.</summary>
      private void PlanMove(VirtualMachine vm, HostLoad from, HostLoad to)
      {
         int cpu, memory;
         VmUsage(vm, out cpu, out memory);
         from.Vms.Remove(vm);
         from.Cpu -= cpu;
         from.Mem -= memory;
         to.Vms.Add(vm);
         to.Cpu += cpu;
         to.Mem += memory;
      }

      /// <summary>
      /// The moves DRS recommends for the cluster: the running machines of a host in maintenance
      /// mode leave it, rules that are broken are kept, then machines go from the most loaded to
      /// the least loaded host while that narrows the load spread. A move earns stars by how much
      /// it is needed; only those with at least the cluster's migration threshold are kept.
      /// </summary>
      private List<Recommendation> BalancingRecommendations(ClusterComputeResource cluster)
      {
         List<Recommendation> recs = new List<Recommendation>();
         ConfigInfoEx config = ClusterConfig(cluster);
         if (!DrsEnabled(config))
         {
            return recs;
         }
         int threshold = config.DrsConfig.VmotionRate ?? DefaultVmotionRate;

         List<HostLoad> loads = new List<HostLoad>();
         foreach (HostSystem host in cluster.GetHost().Where(h => HostTakesVms(h) && HostHasVmotion(h)))
         {
            HostLoad load = new HostLoad();
            load.Host = host;
            HostCapacity(host, out load.CpuCapacity, out load.MemCapacity);
            HostUsage(host, out load.Cpu, out load.Mem);
            load.Vms.AddRange(host.GetVm().Where(v => IsRunning(v)));
            loads.Add(load);
         }
         if (loads.Count == 0)
         {
            return recs;
         }
         Func<VirtualMachine, bool> movable = v => VmDrsBehavior(config, v) != null;

         // Machines still running on a host in maintenance mode go to the least loaded host.
         foreach (HostSystem host in cluster.GetHost().Where(h => HostIsUp(h) && h.GetRuntime().InMaintenanceMode && HostHasVmotion(h)))
         {
            foreach (VirtualMachine vm in host.GetVm().Where(v => IsRunning(v) && movable(v)))
            {
               HostLoad target = loads.Where(l => KeepsRules(config, vm, l, loads)).OrderBy(l => Math.Max(l.CpuLoad, l.MemLoad)).FirstOrDefault();
               if (target != null)
               {
                  Recommendation rec = NewRecommendation(cluster, 5, "Host is entering maintenance mode");
                  rec.Action.Append(NewMigration(vm, host, target.Host));
                  HostLoad none = new HostLoad();
                  none.Vms.Add(vm);
                  PlanMove(vm, none, target);
                  recs.Add(rec);
               }
            }
         }

         // Broken rules: a machine apart from its affinity group, or beside a machine it must be apart from.
         foreach (RuleInfo rule in EnabledRules(config))
         {
            VirtualMachineArray members = rule is AffinityRuleSpec ? ((AffinityRuleSpec)rule).Vm : ((AntiAffinityRuleSpec)rule).Vm;
            List<HostLoad> holding = loads.Where(l => l.Vms.Any(v => members.Contains(v))).ToList();
            if (rule is AffinityRuleSpec && holding.Count > 1)
            {
               HostLoad target = holding.OrderByDescending(l => l.Vms.Count(v => members.Contains(v))).First();
               foreach (HostLoad from in holding.Where(l => l != target))
               {
                  foreach (VirtualMachine vm in from.Vms.Where(v => members.Contains(v) && movable(v)).ToList())
                  {
                     Recommendation rec = NewRecommendation(cluster, 5, "Satisfy affinity rule");
                     rec.Action.Append(NewMigration(vm, from.Host, target.Host));
                     PlanMove(vm, from, target);
                     recs.Add(rec);
                  }
               }
            }
            else if (rule is AntiAffinityRuleSpec)
            {
               foreach (HostLoad from in holding.ToList())
               {
                  foreach (VirtualMachine vm in from.Vms.Where(v => members.Contains(v) && movable(v)).Skip(1).ToList())
                  {
                     HostLoad target = loads.Where(l => l != from && !l.Vms.Any(v => members.Contains(v)))
                        .OrderBy(l => Math.Max(l.CpuLoad, l.MemLoad)).FirstOrDefault();
                     if (target != null)
                     {
                        Recommendation rec = NewRecommendation(cluster, 5, "Satisfy anti-affinity rule");
                        rec.Action.Append(NewMigration(vm, from.Host, target.Host));
                        PlanMove(vm, from, target);
                        recs.Add(rec);
                     }
                  }
               }
            }
         }

         // Balancing: the move that narrows the spread the most, while one does.
         for (int n = 0; n < MaxBalancingMoves && loads.Count > 1; n++)
         {
            double before = Imbalance(loads);
            int rating = RatingOf(before);
            if (rating == 0)
            {
               break;
            }
            bool cpuBound = Spread(loads, l => l.CpuLoad) >= Spread(loads, l => l.MemLoad);
            Func<HostLoad, double> key = cpuBound ? (Func<HostLoad, double>)(l => l.CpuLoad) : (l => l.MemLoad);
            HostLoad from = loads.OrderByDescending(key).First();
            HostLoad to = loads.OrderBy(key).First();
            VirtualMachine best = null;
            double bestSpread = before;
            foreach (VirtualMachine vm in from.Vms.Where(v => movable(v)).ToList())
            {
               if (!KeepsRules(config, vm, to, loads))
               {
                  continue;
               }
               PlanMove(vm, from, to);
               double after = Imbalance(loads);
               PlanMove(vm, to, from);
               if (after < bestSpread - 0.001)
               {
                  best = vm;
                  bestSpread = after;
               }
            }
            if (best == null)
            {
               break;
            }
            Recommendation rec = NewRecommendation(cluster, rating,
               cpuBound ? "Balance average CPU loads" : "Balance average memory loads");
            // The move is planned on the hosts as the earlier moves leave them.
            if (recs.Count > 0)
            {
               rec.Prerequisite = new string[] { recs[recs.Count - 1].Key };
            }
            rec.Action.Append(NewMigration(best, from.Host, to.Host));
            PlanMove(best, from, to);
            recs.Add(rec);
         }
         List<Recommendation> kept = recs.Where(r => r.Rating >= threshold).ToList();
         foreach (Recommendation rec in kept.Where(r => r.Prerequisite != null))
         {
            rec.Prerequisite = rec.Prerequisite.Where(key => kept.Any(k => k.Key == key)).ToArray();
         }
         return kept;
      }

      /// <summary>
      /// Works the cluster's recommendations out again from its hosts' load and rules; placement
      /// recommendations still waiting stay. A fully automated cluster carries out the moves of
      /// machines whose own level is fully automated at once.
      /// </summary>
      public void RefreshRecommendation(ClusterComputeResource cluster)
      {
         ConfigInfoEx config = ClusterConfig(cluster);
         List<Recommendation> placements = cluster.GetRecommendation()
            .Where(r => r.Action.Any(a => a is InitialPlacementAction)).ToList();
         List<Recommendation> balancing = BalancingRecommendations(cluster);
         if (DrsEnabled(config))
         {
            foreach (Recommendation rec in balancing.ToList())
            {
               if (rec.Action.All(a => a.Target is VirtualMachine
                                       && VmDrsBehavior(config, (VirtualMachine)a.Target) == DrsConfigInfo.DrsBehavior.fullyAutomated))
               {
                  CarryOut(cluster, rec);
                  balancing.Remove(rec);
               }
            }
         }
         else
         {
            placements.Clear();
         }
         cluster.SetProperty("recommendation", Fill(new RecommendationArray(), placements.Concat(balancing)));
      }

      /// <summary>Carries out a recommendation's actions and keeps them in the action history.</summary>
      private void CarryOut(ClusterComputeResource cluster, Recommendation rec)
      {
         foreach (Vmomi.Cluster.Action action in rec.Action)
         {
            MigrationAction migration = action as MigrationAction;
            InitialPlacementAction placement = action as InitialPlacementAction;
            VirtualMachine vm = action.Target as VirtualMachine;
            if (migration != null && vm != null)
            {
               HostSystem to = migration.DrsMigration.Destination;
               if (vm.GetRuntime().Host != migration.DrsMigration.Source || !HostTakesVms(to))
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format(
                     "The recommendation to move '{0}' no longer fits the cluster.", vm.GetName()));
               }
               RunTask(vm, "Migrate", delegate { MoveVmToHost(vm, to); return null; });
            }
            else if (placement != null && vm != null)
            {
               HostSystem to = placement.TargetHost;
               if (!HostTakesVms(to) || vm.GetRuntime().PowerState == VirtualMachine.PowerState.poweredOn)
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format(
                     "The recommendation to power on '{0}' no longer fits the cluster.", vm.GetName()));
               }
               if (vm.GetRuntime().Host != to)
               {
                  MoveVmToHost(vm, to);
               }
               RunTask(vm, "PowerOn", delegate
               {
                  SetPowerState(vm, VirtualMachine.PowerState.poweredOff, VirtualMachine.PowerState.poweredOn);
                  return null;
               });
            }
            AddHistory(cluster, action);
         }
         RefreshClusterHosts(cluster);
      }

      /// <summary>
      /// Carries out the recommendation with the key, after the recommendations it needs first
      /// that are still waiting; the other placements of the same machine go with it. A key the
      /// cluster doesn't have (any more) is refused.
      /// </summary>
      public void ApplyRecommendation(ClusterComputeResource cluster, string key)
      {
         Recommendation rec = cluster.GetRecommendation().FirstOrDefault(r => r.Key == key);
         if (rec == null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("The cluster has no recommendation '{0}'.", key));
         }
         if (rec.Prerequisite != null)
         {
            foreach (string first in rec.Prerequisite)
            {
               if (cluster.GetRecommendation().Any(r => r.Key == first))
               {
                  ApplyRecommendation(cluster, first);
               }
            }
         }
         CarryOut(cluster, rec);
         List<ManagedObject> placed = rec.Action.OfType<InitialPlacementAction>().Select(a => a.Target).ToList();
         cluster.SetProperty("recommendation", Fill(new RecommendationArray(), cluster.GetRecommendation()
            .Where(r => r != rec && !r.Action.OfType<InitialPlacementAction>().Any(a => placed.Contains(a.Target)))));
      }

      /// <summary>
      /// A powered-off machine of a DRS cluster is placed before it is powered on: at the manual
      /// level the hosts it could go on are recommended (and it is not powered on here); otherwise
      /// it goes to the least loaded host that holds its datastores. Returns true when the
      /// machine is left for the recommendations.
      /// </summary>
      internal bool PlaceForPowerOn(VirtualMachine vm, PowerOnVmResult result)
      {
         ClusterComputeResource cluster = ClusterOfVm(vm);
         ConfigInfoEx config = ClusterConfig(cluster);
         if (!DrsEnabled(config) || vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOff
             || vm.GetConfig() == null || vm.GetConfig().Template)
         {
            return false;
         }
         DrsConfigInfo.DrsBehavior? behavior = VmDrsBehavior(config, vm);
         if (behavior == null)
         {
            return false;
         }
         int cpu = 0, memory = vm.GetConfig().Hardware == null ? 0 : vm.GetConfig().Hardware.MemoryMB;
         XElement e = Data(vm);
         cpu = IntAttr(e, "cpuUsage") ?? 0;
         memory = IntAttr(e, "memUsage") ?? memory;

         var candidates = cluster.GetHost()
            .Where(h => HostTakesVms(h) && vm.GetDatastore().All(d => h.GetDatastore().Contains(d)))
            .Select(h =>
            {
               double cpuCap, memCap, cpuUse, memUse;
               HostCapacity(h, out cpuCap, out memCap);
               HostUsage(h, out cpuUse, out memUse);
               double after = Math.Max(cpuCap <= 0 ? 1 : (cpuUse + cpu) / cpuCap, memCap <= 0 ? 1 : (memUse + memory) / memCap);
               return new { Host = h, Load = after };
            })
            .Where(c => c.Load <= 1)
            .OrderBy(c => c.Load).ToList();
         if (candidates.Count == 0)
         {
            throw new Vmomi.Fault.InvalidState(string.Format(
               "No host of the cluster '{0}' has the resources to power on '{1}'.", cluster.GetName(), vm.GetName()));
         }

         if (behavior != DrsConfigInfo.DrsBehavior.manual)
         {
            HostSystem target = candidates[0].Host;
            if (vm.GetRuntime().Host != target)
            {
               MoveVmToHost(vm, target);
               InitialPlacementAction placement = new InitialPlacementAction();
               placement.Type = TypeOps.ServerGivenEnumName(Vmomi.Cluster.Action.ActionType.vmPowerOnAction);
               placement.Target = vm;
               placement.TargetHost = target;
               AddHistory(cluster, placement);
            }
            return false;
         }

         List<Recommendation> recs = new List<Recommendation>();
         foreach (var c in candidates)
         {
            // The least loaded host after the power-on earns the most stars.
            Recommendation rec = NewRecommendation(cluster, Math.Max(1, 5 - recs.Count), "Power on virtual machine");
            InitialPlacementAction placement = new InitialPlacementAction();
            placement.Type = TypeOps.ServerGivenEnumName(Vmomi.Cluster.Action.ActionType.vmPowerOnAction);
            placement.Target = vm;
            placement.TargetHost = c.Host;
            rec.Action.Append(placement);
            recs.Add(rec);
            result.Recommendations.Append(rec);
         }
         cluster.SetProperty("recommendation", Fill(new RecommendationArray(), cluster.GetRecommendation()
            .Where(r => !r.Action.OfType<InitialPlacementAction>().Any(a => a.Target == vm)).Concat(recs)));
         return true;
      }

      /// <summary>
      /// A host's fairness figures: 100 when its CPU (or memory) load is the average of its DRS
      /// cluster's hosts, less by the points its load is off that average. Hosts outside a DRS
      /// cluster have none.
      /// </summary>
      internal void SetFairness(HostSystem host, Vmomi.Host.QuickStats stats)
      {
         ClusterComputeResource cluster = ClusterOfHost(host);
         if (!DrsEnabled(ClusterConfig(cluster)) || stats.OverallCpuUsage == null)
         {
            return;
         }
         List<HostSystem> hosts = cluster.GetHost().Where(h => HostIsUp(h)).ToList();
         Func<HostSystem, double> cpuLoad = h =>
         {
            double cpuCap, memCap, cpuUse, memUse;
            HostCapacity(h, out cpuCap, out memCap);
            if (h == host) { cpuUse = stats.OverallCpuUsage ?? 0; } else { HostUsage(h, out cpuUse, out memUse); }
            return cpuCap <= 0 ? 0 : 100 * cpuUse / cpuCap;
         };
         Func<HostSystem, double> memLoad = h =>
         {
            double cpuCap, memCap, cpuUse, memUse;
            HostCapacity(h, out cpuCap, out memCap);
            if (h == host) { memUse = stats.OverallMemoryUsage ?? 0; } else { HostUsage(h, out cpuUse, out memUse); }
            return memCap <= 0 ? 0 : 100 * memUse / memCap;
         };
         if (hosts.Count == 0 || !hosts.Contains(host))
         {
            return;
         }
         stats.DistributedCpuFairness = (int)Math.Round(Math.Max(0, 100 - Math.Abs(cpuLoad(host) - hosts.Average(cpuLoad))));
         stats.DistributedMemoryFairness = (int)Math.Round(Math.Max(0, 100 - Math.Abs(memLoad(host) - hosts.Average(memLoad))));
      }

      #endregion

      #region EVC

      /// <summary>The EVC modes the server knows: their key, CPU vendor and the features they guarantee.</summary>
      private static readonly string[][] EvcModes = new string[][]
      {
         new string[] { "intel-merom", "intel", "Intel(R) Core(TM) 2 generation" },
         new string[] { "amd-rev-e", "amd", "AMD Opteron(TM) Rev. E generation" },
      };

      /// <summary>The host's CPU vendor: its cpuVendor attribute, else read from its CPU model.</summary>
      private string HostCpuVendor(HostSystem host)
      {
         XElement e = Data(host);
         string vendor = (string)e.Attribute("cpuVendor");
         if (!string.IsNullOrEmpty(vendor))
         {
            return vendor.ToLowerInvariant();
         }
         string model = (string)e.Attribute("cpuModel") ?? "";
         return model.IndexOf("AMD", StringComparison.OrdinalIgnoreCase) >= 0
                || model.IndexOf("Opteron", StringComparison.OrdinalIgnoreCase) >= 0 ? "amd" : "intel";
      }

      /// <summary>The features a mode guarantees: the CPUID registers as masks of 32 characters.</summary>
      private static Vmomi.Host.CpuIdInfoArray EvcFeatures(string vendor)
      {
         Vmomi.Host.CpuIdInfoArray features = new Vmomi.Host.CpuIdInfoArray();
         Vmomi.Host.CpuIdInfo level1 = new Vmomi.Host.CpuIdInfo();
         level1.Level = 1;
         level1.Vendor = vendor;
         level1.Eax = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
         level1.Ebx = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
         level1.Ecx = vendor == "intel" ? "00000000000000000010001000000001" : "00000000000000000000000000000001";
         level1.Edx = "00001111100010111111101111111111";
         features.Append(level1);
         Vmomi.Host.CpuIdInfo extended = new Vmomi.Host.CpuIdInfo();
         extended.Level = unchecked((int)0x80000001);
         extended.Vendor = vendor;
         extended.Eax = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
         extended.Ebx = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
         extended.Ecx = vendor == "intel" ? "00000000000000000000000000000001" : "00000000000000000000000000000011";
         extended.Edx = vendor == "intel" ? "00100000000100000000000000000000" : "11101011110100111111101111111111";
         features.Append(extended);
         return features;
      }

      private static TransitionalEVCManager.EVCMode EvcMode(string[] mode)
      {
         TransitionalEVCManager.EVCMode m = new TransitionalEVCManager.EVCMode();
         m.Key = mode[0];
         m.Vendor = mode[1];
         m.Label = mode[2];
         return m;
      }

      public TransitionalEVCManager EvcManagerOf(ClusterComputeResource cluster)
      {
         lock (mEvcManagers)
         {
            TransitionalEVCManager manager;
            if (!mEvcManagers.TryGetValue(cluster, out manager))
            {
               manager = Add(new TransitionalEVCManager(mService, NewId("evcManager")));
               manager.Cluster = cluster;
               mEvcManagers[cluster] = manager;
            }
            return manager;
         }
      }

      /// <summary>
      /// The cluster's EVC state, from its hosts and machines: the modes all its connected hosts
      /// can meet (every mode in a cluster without hosts), hosts whose software is older than
      /// 3.5, hosts of mixed vendors or not connected, and, while EVC is off, machines that run.
      /// </summary>
      public TransitionalEVCManager.EVCState EvcStateOf(ClusterComputeResource cluster)
      {
         TransitionalEVCManager.EVCState state = new TransitionalEVCManager.EVCState();
         string current = (string)cluster.GetProperty("currentEVCModeKey");
         state.CurrentEVCModeKey = current;
         List<HostSystem> hosts = cluster.GetHost().ToList();
         List<HostSystem> connected = hosts.Where(h => HostIsUp(h)).ToList();
         List<string> vendors = connected.Select(h => HostCpuVendor(h)).Distinct().ToList();

         state.DisconnectedHostsBlockingEVC = connected.Count < hosts.Count;
         state.HeterogenousHostsBlockingEVC = vendors.Count > 1;
         state.BadHardwareHostsBlockingEVC = Fill(new HostSystemArray(),
            connected.Where(h => !EvcModes.Any(m => m[1] == HostCpuVendor(h))));
         state.BadSoftwareHostsBlockingEVC = Fill(new HostSystemArray(), connected.Where(h =>
         {
            AboutInfo product = (AboutInfo)h.GetProperty("product");
            Version version;
            return product != null && Version.TryParse(product.Version, out version) && version < new Version(3, 5);
         }));
         state.ActiveVMsBlockingEVC = string.IsNullOrEmpty(current)
            && hosts.SelectMany(h => h.GetVm()).Any(v => IsRunning(v));
         state.ClusterCPUVendor = vendors.Count == 1 ? vendors[0] : string.Empty;
         state.AllEVCModes = Fill(new TransitionalEVCManager.EVCModeArray(), EvcModes.Select(m => EvcMode(m)));
         state.LegalEVCModes = Fill(new TransitionalEVCManager.EVCModeArray(),
            EvcModes.Where(m => connected.All(h => HostCpuVendor(h) == m[1])).Select(m => EvcMode(m)));
         string[] currentMode = EvcModes.FirstOrDefault(m => m[0] == current);
         state.GuaranteedCPUFeatures = currentMode == null ? new Vmomi.Host.CpuIdInfoArray() : EvcFeatures(currentMode[1]);
         return state;
      }

      /// <summary>
      /// Sets the cluster's EVC mode (null turns it off). A mode the server doesn't know, or one a
      /// host of the cluster can't meet, is refused, as is turning EVC on while something blocks it.
      /// </summary>
      public void ConfigureEvc(ClusterComputeResource cluster, string modeKey)
      {
         if (!string.IsNullOrEmpty(modeKey))
         {
            TransitionalEVCManager.EVCState state = EvcStateOf(cluster);
            if (!EvcModes.Any(m => m[0] == modeKey))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is no EVC mode.", modeKey));
            }
            if (!state.LegalEVCModes.Any(m => m.Key == modeKey))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format(
                  "A host of the cluster '{0}' can't meet the EVC mode '{1}'.", cluster.GetName(), modeKey));
            }
            if (state.HeterogenousHostsBlockingEVC || state.DisconnectedHostsBlockingEVC
                || state.BadHardwareHostsBlockingEVC.Count > 0 || state.BadSoftwareHostsBlockingEVC.Count > 0
                || state.ActiveVMsBlockingEVC)
            {
               throw new Vmomi.Fault.InvalidState(string.Format(
                  "EVC can't be turned on for the cluster '{0}' now.", cluster.GetName()));
            }
         }
         cluster.SetProperty("currentEVCModeKey", string.IsNullOrEmpty(modeKey) ? null : modeKey);
      }

      #endregion

      #region Resource pools

      /// <summary>What the pool can still hand out of its reservation, borrowing from above when expandable.</summary>
      private static long Unreserved(ResourcePool pool, ResourcePool except, Func<ResourceConfigSpec, ResourceAllocationInfo> allocation)
      {
         ResourceAllocationInfo own = allocation(pool.GetConfig());
         long free = own.Reservation ?? 0;
         foreach (ResourcePool child in pool.GetResourcePool().Where(c => c != except))
         {
            free -= allocation(child.GetConfig()).Reservation ?? 0;
         }
         foreach (VirtualMachine vm in pool.GetVm().Where(v => IsRunning(v) && v.GetResourceConfig() != null))
         {
            free -= allocation(vm.GetResourceConfig()).Reservation ?? 0;
         }
         ResourcePool parent = pool.GetParent() as ResourcePool;
         if (own.ExpandableReservation == true && parent != null)
         {
            free = Math.Max(0, free) + Unreserved(parent, pool, allocation);
         }
         return Math.Max(0, free);
      }

      /// <summary>
      /// A pool's CPU (MHz) and memory (MB) reservations must fit what its parent has unreserved;
      /// more is refused.
      /// </summary>
      internal void CheckPoolReservation(ResourcePool parent, ResourcePool pool, ResourceConfigSpec config)
      {
         if (parent == null || parent.GetConfig() == null || config == null)
         {
            return;
         }
         long cpu = Unreserved(parent, pool, c => c.CpuAllocation);
         if (config.CpuAllocation != null && (config.CpuAllocation.Reservation ?? 0) > cpu)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format(
               "The CPU reservation of {0} MHz is more than the {1} MHz the parent pool has unreserved.",
               config.CpuAllocation.Reservation, cpu));
         }
         long memory = Unreserved(parent, pool, c => c.MemoryAllocation);
         if (config.MemoryAllocation != null && (config.MemoryAllocation.Reservation ?? 0) > memory)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format(
               "The memory reservation of {0} MB is more than the {1} MB the parent pool has unreserved.",
               config.MemoryAllocation.Reservation, memory));
         }
      }

      /// <summary>Destroys a pool: its machines and child pools go to its parent.</summary>
      internal void DestroyPool(ResourcePool pool)
      {
         ResourcePool parent = pool.GetParent() as ResourcePool;
         if (parent == null)
         {
            throw new Vmomi.Fault.NotSupported("The root resource pool can't be removed.");
         }
         foreach (VirtualMachine vm in pool.GetVm().ToList())
         {
            MoveVmToPool(vm, parent);
         }
         foreach (ResourcePool child in pool.GetResourcePool().ToList())
         {
            CheckNewChildName(parent.GetResourcePool().Where(p => p != pool), child.GetName(), child);
            child.SetProperty("parent", parent);
            parent.SetProperty("resourcePool", Fill(new ResourcePoolArray(), parent.GetResourcePool().Concat(new[] { child })));
         }
         parent.SetProperty("resourcePool", Fill(new ResourcePoolArray(), parent.GetResourcePool().Where(p => p != pool)));
         lock (mObjects) mObjects.Remove(pool.Suid);
         RefreshPoolSummary(parent);
      }

      #endregion
   }
}
