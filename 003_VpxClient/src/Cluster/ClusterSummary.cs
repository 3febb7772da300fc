/*
 * Fills the cluster's Summary tab from the properties listed in Properties. The constructor builds
 * the General, HA and DRS sections plus annotations and places the two DRS charts in the DRS
 * section. ShowSummary reads the cluster's summary and extended configuration and sets each row by
 * key. It adds HA and DRS detail rows only when those services are on, and it passes per-host
 * figures to the charts through ShowCharts. The edit link opens the settings dialog and then runs
 * ShowSummary again.
 */
using System;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Cluster.ClusterProperties.DRS;

namespace VpxClient.Cluster
{
   /// <summary>
   /// The Summary tab of a cluster: its hosts, CPU and memory totals, machines and EVC mode; its
   /// HA settings and the failover capacity HA can keep now; its DRS settings, recommendations and
   /// power management, with how the load (DrsUtilizationChart) and the fairness
   /// (DrsFairnessChart) of its hosts are spread. The General section links to the cluster's
   /// settings dialog.
   /// </summary>
   public class ClusterSummary : SummaryViewBase
   {
      #region Fields

      private SummarySection mGeneral;
      private SummarySection mDas;
      private SummarySection mDrs;
      private DrsUtilizationChart mUtilizationChart;
      private DrsFairnessChart mFairnessChart;

      #endregion

      public ClusterSummary()
      {
         Name = "ClusterSummary";
         mGeneral = AddSection(Resource.GetString("ClusterSummary.General"));
         mDas = AddSection(Resource.GetString("ClusterSummary.Das"));
         mDrs = AddSection(Resource.GetString("ClusterSummary.Drs"));
         AddAnnotationsSection();

         mUtilizationChart = new DrsUtilizationChart();
         mUtilizationChart.Init();
         mFairnessChart = new DrsFairnessChart();
         mFairnessChart.Init();
         // Both charts go into the DRS section below its rows, and ShowSummary shows or hides them
         // with DRS.
         AddChart(mDrs, mUtilizationChart);
         AddChart(mDrs, mFairnessChart);
      }

      /// <summary>Puts a chart below the section's rows.</summary>
      private static void AddChart(SummarySection section, Control chart)
      {
         // Docking at the top with a fixed height of 120 stacks the charts across the section's
         // width.
         chart.Dock = DockStyle.Top;
         chart.Height = 120;
         section.Controls.Add(chart);
         // Docked controls are laid out from the back, so the chart in front comes below the rows.
         chart.BringToFront();
      }

      protected override PropertyPath[] Properties
      {
         get
         {
            // Only these properties are requested for the view. The EVC key and the custom values
            // are named by string rather than through the meta types.
            return new PropertyPath[] {
               VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.ConfigurationEx,
               VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.Host,
               VmomiSupport.MetaTypes.Vmomi.ClusterComputeResource.PropertyPath.Recommendation,
               new PropertyPath("currentEVCModeKey"),
               new PropertyPath("customValue") };
         }
      }

      private static string YesNo(bool value)
      {
         return Resource.GetString(value ? "ClusterSummary.Enabled" : "ClusterSummary.Disabled");
      }

      protected override void ShowSummary()
      {
         Vmomi.ClusterComputeResource cluster = mManagedObject as Vmomi.ClusterComputeResource;
         // These early returns come before SuspendLayout, so no path leaves layout suspended. They
         // also skip base.ShowSummary and leave the earlier rows as they were.
         if (cluster == null)
         {
            return;
         }
         Vmomi.ClusterComputeResource.Summary summary =
            ((Vmomi.ComputeResource)cluster).GetSummary() as Vmomi.ClusterComputeResource.Summary;
         Vmomi.Cluster.ConfigInfoEx config = cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
         if (summary == null || config == null)
         {
            return;
         }
         SuspendLayout();

         // General
         int vms = 0;
         foreach (Vmomi.HostSystem host in cluster.GetHost())
         {
            vms += host.GetVm().Count;
         }
         mGeneral.SetText("hosts", Resource.GetString("ClusterSummary.Hosts"),
            String.Format(Resource.GetString("ClusterSummary.HostsValue"), summary.NumHosts, summary.NumEffectiveHosts));
         // The total is divided by 1000 and shown with one decimal, so 24500 becomes "24.5".
         mGeneral.SetText("cpu", Resource.GetString("ClusterSummary.TotalCpu"),
            String.Format(Resource.GetString("ClusterSummary.GHz"), (summary.TotalCpu / 1000f).ToString("0.0")));
         // Integer division by 1048576 turns bytes into whole megabytes and drops any remainder,
         // so 8589934592 becomes 8192.
         mGeneral.SetText("memory", Resource.GetString("ClusterSummary.TotalMemory"),
            String.Format(Resource.GetString("ClusterSummary.MB"), summary.TotalMemory / (1024 * 1024)));
         mGeneral.SetText("cores", Resource.GetString("ClusterSummary.Processors"), summary.NumCpuCores.ToString());
         mGeneral.SetText("vms", Resource.GetString("ClusterSummary.VirtualMachines"), vms.ToString());
         string evcMode = (string)cluster.GetProperty("currentEVCModeKey");
         ClusterProperties.EVC.EVCMode.Mode mode = ClusterProperties.EVC.EVCMode.StringToEVCMode(evcMode);
         // Only the two known modes get their own text; every other mode shows the disabled text.
         mGeneral.SetText("evc", Resource.GetString("ClusterSummary.EVCMode"),
            Resource.GetString(mode == ClusterProperties.EVC.EVCMode.Mode.intel_merom ? "ClusterProperties.EVC.Merom"
                               : mode == ClusterProperties.EVC.EVCMode.Mode.amd_rev_e ? "ClusterProperties.EVC.RevE"
                               : "ClusterProperties.EVC.SpoofingDisabled"));
         mGeneral.SetLink("edit", "", Resource.GetString("ClusterSummary.EditSettings"), new EventHandler(OnEditSettings));

         // HA
         mDas.RemoveRows("");
         Vmomi.Cluster.DasConfigInfo das = config.DasConfig;
         // Enabled is compared with true, so a missing HA configuration and an unset flag both
         // count as off.
         bool dasOn = das != null && das.Enabled == true;
         mDas.SetText("enabled", Resource.GetString("ClusterSummary.DasState"), YesNo(dasOn));
         if (dasOn)
         {
            mDas.SetText("admission", Resource.GetString("ClusterSummary.AdmissionControl"),
               YesNo(das.AdmissionControlEnabled == true));
            mDas.SetText("current", Resource.GetString("ClusterSummary.CurrentFailover"),
               String.Format(Resource.GetString("ClusterSummary.FailoverHosts"), summary.CurrentFailoverLevel));
            // An unset failover level is shown as 1, the same level the new-cluster wizard starts
            // with.
            mDas.SetText("configured", Resource.GetString("ClusterSummary.ConfiguredFailover"),
               String.Format(Resource.GetString("ClusterSummary.FailoverHosts"), das.FailoverLevel ?? 1));
         }

         // DRS
         mDrs.RemoveRows("");
         Vmomi.Cluster.DrsConfigInfo drs = config.DrsConfig;
         bool drsOn = drs != null && drs.Enabled == true;
         mDrs.SetText("enabled", Resource.GetString("ClusterSummary.DrsState"), YesNo(drsOn));
         // When DRS is off the charts are hidden and left unfilled, because ShowCharts runs only
         // inside the branch below.
         mUtilizationChart.Visible = drsOn;
         mFairnessChart.Visible = drsOn;
         if (drsOn)
         {
            // An unset default behavior is shown as fully automated.
            mDrs.SetText("level", Resource.GetString("ClusterSummary.AutomationLevel"),
               DrsAutomation.GetShortDisplayName(DrsAutomation.EnumFromDrsBehavior(
                  drs.DefaultVmBehavior ?? Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated, null)));
            // The threshold row appears only when a rate is set. Its text key is the rate appended
            // to the prefix, so a rate of 3 reads "DRS.MigrationThreshold.3".
            if (drs.VmotionRate != null)
            {
               mDrs.SetText("threshold", Resource.GetString("ClusterSummary.MigrationThreshold"),
                  Resource.GetString("DRS.MigrationThreshold." + drs.VmotionRate));
            }
            mDrs.SetText("recommendations", Resource.GetString("ClusterSummary.Recommendations"),
               cluster.GetRecommendation().Count.ToString());
            // DPM counts as on only when its configuration exists and its flag is true.
            bool dpmOn = config.DpmConfigInfo != null && config.DpmConfigInfo.Enabled == true;
            mDrs.SetText("dpm", Resource.GetString("ClusterSummary.PowerManagement"), YesNo(dpmOn));
            ShowCharts(cluster);
         }

         // Layout resumes, with a layout pass, only after the base view and every section are
         // filled.
         base.ShowSummary();
         ResumeLayout(true);
      }

      /// <summary>
      /// The hosts' CPU and memory use in percent of their capacity, and their fairness figures,
      /// as the hosts' quick statistics give them.
      /// </summary>
      private void ShowCharts(Vmomi.ClusterComputeResource cluster)
      {
         // A host lacking a summary, hardware, quick stats or CPU usage is left out of both
         // charts, so the arrays can hold fewer values than the cluster has hosts.
         HistogramValueArray utilization = new HistogramValueArray();
         HistogramValueArray fairness = new HistogramValueArray();
         foreach (Vmomi.HostSystem host in cluster.GetHost())
         {
            Vmomi.Host.Summary hs = host.GetSummary();
            if (hs == null || hs.Hardware == null || hs.QuickStats_ == null || hs.QuickStats_.OverallCpuUsage == null)
            {
               continue;
            }
            // CPU capacity is the clock rate times the cores: 2000 × 4 = 8000, so a usage of 2000
            // plots as 25 percent. A capacity of 0 or less plots 0 instead of dividing.
            float cpuCapacity = (float)hs.Hardware.CpuMhz * hs.Hardware.NumCpuCores;
            // Memory size goes from bytes to megabytes, so 8589934592 gives 8192 and a usage of
            // 4096 against it plots as 50 percent. A missing memory usage counts as 0.
            float memCapacity = hs.Hardware.MemorySize / (1024f * 1024f);
            utilization.AddValue("cpu", cpuCapacity <= 0 ? 0 : 100f * (hs.QuickStats_.OverallCpuUsage ?? 0) / cpuCapacity);
            utilization.AddValue("mem", memCapacity <= 0 ? 0 : 100f * (hs.QuickStats_.OverallMemoryUsage ?? 0) / memCapacity);
            // Fairness values are added only where the host reports them, so a host may add a CPU
            // figure but no memory figure.
            if (hs.QuickStats_.DistributedCpuFairness != null)
            {
               fairness.AddValue("cpu", (float)hs.QuickStats_.DistributedCpuFairness);
            }
            if (hs.QuickStats_.DistributedMemoryFairness != null)
            {
               fairness.AddValue("mem", (float)hs.QuickStats_.DistributedMemoryFairness);
            }
         }
         mUtilizationChart.SetChartData(utilization);
         mFairnessChart.SetChartData(fairness);
      }

      private void OnEditSettings(object sender, EventArgs e)
      {
         Vmomi.ClusterComputeResource cluster = mManagedObject as Vmomi.ClusterComputeResource;
         if (cluster != null)
         {
            // The summary is drawn again as soon as Edit returns, from the cluster's properties as
            // they stand then.
            UiCommands.Cluster.Edit(cluster);
            ShowSummary();
         }
      }
   }
}
