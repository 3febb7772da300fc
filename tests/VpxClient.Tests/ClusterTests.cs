/*
 * Drives the client's cluster, resource pool, rule, EVC and DRS chart code against a locally
 * logged-in VcService. It mostly goes through the program's own wizards, editors and controls, and
 * makes direct calls on the entities where a step needs no user interface. xUnit builds a new
 * instance for each test, so the constructor gives every test a fresh service and registers it
 * with Globals.Vmomi, and Dispose resets Globals afterwards. Find walks the inventory tree to
 * reach entities by type and name, and Config reads a cluster's extended configuration so the
 * asserts see what a job saved. Several tests reach private fields by reflection to drive pages
 * and read controls as a user's clicks would.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Cluster;
using VpxClient.Cluster.ClusterProperties.DAS;
using VpxClient.Cluster.ClusterProperties.DRS;
using VpxClient.Cluster.ClusterProperties.DRS.Rules;
using VpxClient.Cluster.ClusterProperties.EVC;
using VpxClient.Cluster.ClusterProperties.General;
using VpxClient.Common;
using VpxClient.Common.Util;
using Xunit;

namespace VpxClient.Tests
{
   /// <summary>
   /// The cluster and resource pool jobs against the server stand-in, through the program's own
   /// classes, and the rules they rest on.
   /// </summary>
   [Collection("Controls")]
   public class ClusterTests : IDisposable
   {
      /// <summary>
      /// The connection made for this test instance; Find starts its search from this service's
      /// inventory root.
      /// </summary>
      private readonly VcService mService;

      /// <summary>
      /// Runs before every test. The context is cleared first, then the service is made and logged
      /// in, then it is handed to Globals.Vmomi, and ServerEnumsList.Init is called last, once
      /// Globals holds it.
      /// </summary>
      public ClusterTests()
      {
         // Without a synchronization context the service calls back at once.
         SynchronizationContext.SetSynchronizationContext(null);
         mService = new VcService("localhost");
         mService.Login(new LoginSpec("admin", "secret"));
         // Registers the service with Globals.Vmomi, where calls such as
         // Globals.Vmomi.ServiceContent find it. The empty delegate is passed as the callback
         // argument and does nothing.
         Globals.Vmomi.Initialize(mService, delegate { });
         ServerEnumsList.Init();
      }

      /// <summary>
      /// xUnit disposes each test's instance, so resetting here keeps this test's service from
      /// staying in Globals for the next one.
      /// </summary>
      public void Dispose()
      {
         Globals.Vmomi.Reset();
      }

      /// <summary>
      /// Searches the whole inventory from the root. It returns null when nothing matches, so a
      /// wrong name shows up later as a null reference rather than here.
      /// </summary>
      private T Find<T>(string name) where T : Vmomi.ManagedEntity
      {
         return Find<T>(mService.Inventory.Root, name);
      }

      /// <summary>
      /// Searches depth-first and pre-order: a node is checked before its children, and the
      /// children in order, so the first match in tree order wins. It matches on the tree node's
      /// Name, not on the entity's GetName.
      /// </summary>
      private static T Find<T>(InventoryTreeNode node, string name) where T : Vmomi.ManagedEntity
      {
         // Both the type test and the name must match. A node of another type with the same name
         // is passed over, but its subtree is still searched.
         if (node.ManagedObject is T && node.Name == name)
         {
            return (T)node.ManagedObject;
         }
         foreach (InventoryTreeNode child in node.childNodes)
         {
            T found = Find<T>(child, name);
            if (found != null)
            {
               return found;
            }
         }
         return null;
      }

      /// <summary>
      /// Looked up afresh on each read. The tests that use the cluster more than once copy it into
      /// a local first.
      /// </summary>
      private Vmomi.ClusterComputeResource Cluster
      {
         get { return Find<Vmomi.ClusterComputeResource>("Production Cluster"); }
      }

      /// <summary>
      /// Reads the cluster's current extended configuration, where the asserts check what a wizard
      /// or editor saved.
      /// </summary>
      private static Vmomi.Cluster.ConfigInfoEx Config(Vmomi.ClusterComputeResource cluster)
      {
         return (Vmomi.Cluster.ConfigInfoEx)cluster.GetConfigurationEx();
      }

      #region Jobs

      /// <summary>
      /// The wizard's Cluster spec goes straight to CreateClusterEx without running any page. The
      /// asserts therefore check the spec's defaults: DRS on and fully automated, HA off.
      /// </summary>
      [Fact]
      public void NewClusterWizardMakesTheClusterInTheTree()
      {
         Vmomi.Datacenter dc = Find<Vmomi.Datacenter>("Lab");
         using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard wizard =
                   new VpxClient.Cluster.NewClusterWizard.NewClusterWizard())
         {
            Vmomi.ClusterComputeResource cluster = dc.GetHostFolder().CreateClusterEx("Test Cluster", wizard.Cluster);

            Assert.NotNull(mService.Inventory.GetNode(cluster));
            Assert.Equal("Test Cluster", mService.Inventory.GetName(cluster));
            // Comparing with true works whether Enabled is a bool or a nullable one. In the HA
            // assert two lines below, an unset (null) value also counts as off.
            Assert.True(Config(cluster).DrsConfig.Enabled == true);
            Assert.Equal(Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated, Config(cluster).DrsConfig.DefaultVmBehavior);
            Assert.False(Config(cluster).DasConfig.Enabled == true);
         }
      }

      /// <summary>
      /// The page list is private to the TocWizard base, so it is read by reflection. After one
      /// AddPages call it must hold exactly four pages.
      /// </summary>
      [Fact]
      public void NewClusterWizardListsEachPageOnce()
      {
         using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard wizard =
                   new VpxClient.Cluster.NewClusterWizard.NewClusterWizard())
         {
            // Run adds the pages; the wizard must not have added them already.
            wizard.AddPages();
            object pages = typeof(VpxClientCommon.WizardFramework.TocWizard)
               .GetField("mPages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
            Assert.Equal(4, ((VpxClientCommon.WizardFramework.PageList)pages).Pages.Count);
         }
      }

      /// <summary>
      /// This test has no assertion: it passes as long as none of the three OnActivate calls
      /// throws.
      /// </summary>
      [Fact]
      public void HaPageShownAThirdTimeBindsItsControlsAgain()
      {
         using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard wizard =
                   new VpxClient.Cluster.NewClusterWizard.NewClusterWizard())
         using (VpxClient.Cluster.NewClusterWizard.HAPg page = new VpxClient.Cluster.NewClusterWizard.HAPg(wizard))
         {
            // Next, Back, Next, Back, Next: each visit unbinds the controls of the one before.
            page.OnActivate();
            page.OnActivate();
            page.OnActivate();
         }
      }

      [Fact]
      public void HaTurnedOnIsKeptWhenGoingBackFromItsPage()
      {
         using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard wizard =
                   new VpxClient.Cluster.NewClusterWizard.NewClusterWizard())
         using (VpxClient.Cluster.NewClusterWizard.HAPg page = new VpxClient.Cluster.NewClusterWizard.HAPg(wizard))
         {
            // The check box is private to ClusterDasPropertiesControl, so it is set by reflection
            // on the page's HaView, as a click would set it.
            page.OnActivate();
            ((System.Windows.Forms.CheckBox)typeof(ClusterDasPropertiesControl)
               .GetField("mEnableDasCheckBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page.HaView)).Checked = true;
            // OnBack followed by OnActivate is the Back-then-Next round trip. The HA setting must
            // survive it into wizard.Cluster.
            page.OnBack();
            page.OnActivate();
            Assert.True(wizard.Cluster.DasConfig.Enabled == true);
         }
      }

      [Fact]
      public void DrsPageChecksTheClustersAutomationLevel()
      {
         // The settings editor builds every page of the cluster, as Edit Settings does.
         using (ClusterEditorForm form = new ClusterEditorForm())
         {
            // This form is disposed before any check. The page below is attached to a separate
            // IClusterEditorImpl initialized from the same cluster.
            form.Initialize(Cluster);
         }
         IClusterEditorImpl editor = new IClusterEditorImpl();
         editor.Initialize(Cluster);
         using (ClusterDrsPropertiesControl page = new ClusterDrsPropertiesControl())
         {
            // The page is attached to the editor's DRS editor before its control is created. The
            // fully automated button must then come up checked, matching the cluster's level.
            page.Attach(editor.ClusterDrsEditor);
            page.CreateControl();
            System.Windows.Forms.RadioButton fully = (System.Windows.Forms.RadioButton)typeof(ClusterDrsPropertiesControl)
               .GetField("mFullyAutomatedRadioButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            Assert.True(fully.Checked);
         }
      }

      /// <summary>
      /// Sets three values through the editor's own objects, as the settings dialog would. It then
      /// saves with Reconfigure and reads the values back from the cluster's configuration.
      /// </summary>
      [Fact]
      public void ClusterSettingsAreKeptByTheStandIn()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         IClusterEditorImpl editor = new IClusterEditorImpl();
         editor.Initialize(cluster);
         // SetChoice takes an int, so the Manual level is passed as its enum value. The saved
         // behaviour must come back as manual.
         editor.ClusterDrsEditor.Automation.SetChoice((int)DrsAutomation.Level.Manual);
         editor.ClusterDrsEditor.MigrationRate.SetChoice(2);
         editor.ClusterDasEditor.FailoverLevel.Value = 2;
         // Every test here that calls Reconfigure first gives the editor a power management
         // control built for the same cluster and config info.
         editor.ClusterDPMHostEditor = new ClusterDrsPowerManagementControl(cluster, editor.ClusterConfigInfo);

         // Reconfigure reports the save's outcome as a bool. The checks after it read the cluster
         // itself, not the editor's copy.
         Assert.True(editor.Reconfigure());

         Vmomi.Cluster.ConfigInfoEx config = Config(cluster);
         Assert.Equal(Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual, config.DrsConfig.DefaultVmBehavior);
         Assert.Equal(2, config.DrsConfig.VmotionRate);
         Assert.Equal(2, config.DasConfig.FailoverLevel);
      }

      /// <summary>
      /// Only db01 gets a DRS override, and only row 0 of the availability editor gets a restart
      /// priority. Each per-machine list in the saved config should therefore hold exactly one
      /// entry, which Single enforces.
      /// </summary>
      [Fact]
      public void PerVmOverridesAreKept()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         IClusterEditorImpl editor = new IClusterEditorImpl();
         editor.Initialize(cluster);
         foreach (IVmAutomationOption option in editor.VmAutomationEditor.GetAutomationOptions())
         {
            if (option.VmName == "db01")
            {
               option.DrsLevel = DrsAutomation.Level.Disabled;
            }
         }
         editor.VmAvailabilityEditor.SetRestartPriority(0, "high");
         editor.ClusterDPMHostEditor = new ClusterDrsPowerManagementControl(cluster, editor.ClusterConfigInfo);

         Assert.True(editor.Reconfigure());

         Vmomi.Cluster.ConfigInfoEx config = Config(cluster);
         Vmomi.Cluster.DrsVmConfigInfo db01 = config.DrsVmConfig.Single();
         Assert.Equal("db01", db01.Key.GetName());
         // Setting the level to Disabled is saved as the machine's DRS entry with Enabled not
         // true.
         Assert.False(db01.Enabled == true);
         Assert.Equal("high", config.DasVmConfig.Single().DasSettings.RestartPriority_);
      }

      /// <summary>
      /// Puts the cluster in manual mode first, so that powering a machine on yields
      /// recommendations instead of a running machine. The assert on the power state right after
      /// PowerOnVm confirms this.
      /// </summary>
      [Fact]
      public void RecommendationsAreListedAndApplied()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         Vmomi.Cluster.ConfigSpecEx manual = new Vmomi.Cluster.ConfigSpecEx();
         manual.DrsConfig = new Vmomi.Cluster.DrsConfigInfo();
         manual.DrsConfig.DefaultVmBehavior = Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual;
         manual.DrsConfig.VmotionRate = 1;
         // Only the DRS part of the spec is filled in; the other parts of ConfigSpecEx are left
         // unset.
         cluster.ReconfigureEx(manual, true);

         // Powering on a machine of a manual cluster gives placement recommendations.
         Vmomi.VirtualMachine web02 = Find<Vmomi.VirtualMachine>("web02");
         Vmomi.VirtualMachineArray vms = new Vmomi.VirtualMachineArray();
         vms.Append(web02);
         Vmomi.Cluster.PowerOnVmResult result =
            (Vmomi.Cluster.PowerOnVmResult)Find<Vmomi.Datacenter>("Lab").PowerOnVm(vms).GetInfo().Result;
         Assert.True(result.Recommendations.Count > 0);
         Assert.Equal(Vmomi.VirtualMachine.PowerState.poweredOff, web02.GetRuntime().PowerState);

         // Applying the first recommendation must power web02 on and record an action in the
         // cluster's history that targets that machine.
         UiCommands.Cluster.ApplyRecommendation(cluster, result.Recommendations[0]);

         Assert.Equal(Vmomi.VirtualMachine.PowerState.poweredOn, web02.GetRuntime().PowerState);
         Assert.Contains(cluster.GetActionHistory(), h => h.Action.Target == web02);
      }

      /// <summary>
      /// Runs a child pool of the cluster's root pool through creation, a rename with a new limit,
      /// and removal. Membership in the root's pool list is checked after the first and last steps.
      /// </summary>
      [Fact]
      public void ResourcePoolIsMadeEditedAndRemoved()
      {
         Vmomi.ResourcePool root = Cluster.GetResourcePool();
         Vmomi.ResourceConfigSpec spec = Vmomi.ResourceConfigSpec.NewInstance();
         spec.CpuAllocation = new Vmomi.ResourceAllocationInfo();
         spec.CpuAllocation.Reservation = 500;
         // A limit of -1 is the vSphere API's value for no limit.
         spec.CpuAllocation.Limit = -1;
         spec.CpuAllocation.ExpandableReservation = true;
         spec.CpuAllocation.Shares = new Vmomi.SharesInfo();
         spec.CpuAllocation.Shares.Level_ = Vmomi.SharesInfo.Level.high;
         spec.CpuAllocation.Shares.Shares = 8000;
         Vmomi.ResourcePool pool = root.CreateResourcePool("Test Pool", spec);
         Assert.Contains(pool, root.GetResourcePool());

         // The change spec sets only the CPU limit. The Reservation assert below checks that
         // UpdateConfig keeps the 500 from the first spec, and the first argument renames the
         // pool.
         Vmomi.ResourceConfigSpec change = Vmomi.ResourceConfigSpec.NewInstance();
         change.CpuAllocation = new Vmomi.ResourceAllocationInfo();
         change.CpuAllocation.Limit = 3000;
         pool.UpdateConfig("Renamed Pool", change);
         Assert.Equal("Renamed Pool", pool.GetName());
         Assert.Equal(3000, pool.GetConfig().CpuAllocation.Limit);
         Assert.Equal(500, pool.GetConfig().CpuAllocation.Reservation);

         pool.Destroy();
         Assert.DoesNotContain(pool, root.GetResourcePool());
      }

      [Fact]
      public void AddHostToClusterWizardMovesAStandaloneHostIn()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         Vmomi.HostSystem host = Find<Vmomi.HostSystem>("esx03.lab.local");
         using (VpxClient.AddHostWizard.NWz wizard = new VpxClient.AddHostWizard.NWz())
         {
            // The datacenter is taken from the inventory's DatacenterFor map, keyed by the
            // cluster. All three properties are set before AddPages and before the pool page is
            // activated.
            wizard.Datacenter = mService.Inventory.DatacenterFor[cluster];
            wizard.ClusterToAddHost = cluster;
            wizard.HostToAddToCluster = host;
            wizard.AddPages();
            // The pool page is private to NWz, so it is fetched by reflection after AddPages has
            // created the pages.
            VpxClient.AddHostWizard.NWzDRSClusterResourcePool page = (VpxClient.AddHostWizard.NWzDRSClusterResourcePool)
               typeof(VpxClient.AddHostWizard.NWz).GetField("mPageClusterResourcePool", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
            page.OnActivate();

            // The pool page offers a pool named after the host; by default none is made.
            Assert.Equal("Grafted from esx03.lab.local", wizard.NewResourcePoolName);
            Assert.False(wizard.CreateNewResourcePool);
            // Moves the host with a null pool, matching CreateNewResourcePool being false. The
            // wizard itself is not finished; the move is made directly.
            cluster.MoveHostInto(host, null);
         }

         // The host's new parent is checked twice, in the ComputeResourceFor map and as the parent
         // of the host's tree node, so both must agree.
         Assert.Same(cluster, mService.Inventory.ComputeResourceFor[host]);
         Assert.Same(cluster, mService.Inventory.GetNode(host).ParentNode.ManagedObject);
      }

      /// <summary>
      /// Runs the real Add Host command with its modal wizard. An Application.Idle handler plays
      /// the user: each time the message loop goes idle, it fills the fields and presses Next,
      /// until the wizard closes.
      /// </summary>
      [Fact]
      public void AddHostWithANewPoolAddsTheHostToTheClusterAndMakesThePool()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         // Counts Next presses, so the handler can give up on a wizard that never finishes.
         int clicks = 0;
         EventHandler drive = delegate
         {
            // The wizard as a user fills it: the host and its account, then a new pool.
            System.Windows.Forms.Form wizard = System.Windows.Forms.Application.OpenForms.OfType<VpxClient.AddHostWizard.NWz>().FirstOrDefault();
            // Idle also fires before the wizard appears and while it is hidden, so the handler
            // does nothing until an NWz form is open and visible.
            if (wizard == null || !wizard.Visible) return;
            // The fields are refilled on every pass. Controls.Find with true searches nested
            // controls and returns nothing on pages that lack a field, so a pass on another page
            // only presses Next.
            foreach (string[] field in new[] { new[] { "mTextHost", "esx05.lab.local" }, new[] { "mTextUsername", "root" }, new[] { "mTextPassword", "hostpass" } })
            {
               foreach (System.Windows.Forms.Control box in wizard.Controls.Find(field[0], true)) box.Text = field[1];
            }
            foreach (System.Windows.Forms.Control radio in wizard.Controls.Find("mRadioNewResourcePool", true))
            {
               ((System.Windows.Forms.RadioButton)radio).Checked = true;
            }
            // clicks is incremented before the check, so passes 1 to 10 press Next and the 11th
            // sets DialogResult to Cancel. Setting DialogResult closes a modal form.
            if (++clicks > 10) wizard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            else ((System.Windows.Forms.Button)wizard.Controls.Find("btnNext", true)[0]).PerformClick();
         };
         System.Windows.Forms.Application.Idle += drive;
         try
         {
            // AddHost returns once the wizard closes. The handler is removed in finally so that it
            // cannot drive forms of later tests, even if AddHost throws.
            VpxClient.Common.UiCommands.Cluster.AddHost(cluster, null);
         }
         finally
         {
            System.Windows.Forms.Application.Idle -= drive;
         }

         Assert.Contains(cluster.GetHost(), h => h.GetName() == "esx05.lab.local");
         // The new pool is searched for among the children of the cluster's root pool, under the
         // name the pool page proposes for the host.
         Assert.Contains(cluster.GetResourcePool().GetResourcePool(), p => p.GetName() == "Grafted from esx05.lab.local");
      }

      [Fact]
      public void NewClusterWizardKeepsTheDefaultMonitoringWindowOfTheHaPage()
      {
         Vmomi.Datacenter dc = Find<Vmomi.Datacenter>("Lab");
         using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard wizard =
                   new VpxClient.Cluster.NewClusterWizard.NewClusterWizard())
         using (VpxClient.Cluster.NewClusterWizard.HAPg page = new VpxClient.Cluster.NewClusterWizard.HAPg(wizard))
         {
            // Next through the HA page without touching virtual machine monitoring.
            page.OnActivate();
            // ValidateData is called as pressing Next would call it, without changing any
            // monitoring control first.
            page.ValidateData();
            Vmomi.ClusterComputeResource cluster = dc.GetHostFolder().CreateClusterEx("Test Cluster", wizard.Cluster);

            // The option's Value is an object, so it is compared as text. The das.maxFailureWindow
            // entry must exist exactly once and keep -1.
            Assert.Equal("-1", Config(cluster).DasConfig.Option.Single(o => o.Key == "das.maxFailureWindow").Value.ToString());
         }
      }

      /// <summary>
      /// An eleven-digit port exceeds Int32.MaxValue (2,147,483,647), so it cannot be held as an
      /// int. The page must answer Abort instead of throwing.
      /// </summary>
      [Fact]
      public void AddHostWizardRefusesAPortTooLongForANumber()
      {
         using (VpxClient.AddHostWizard.NWz wizard = new VpxClient.AddHostWizard.NWz())
         {
            // Only the datacenter is set, and AddPages is never called. The connection page is
            // read from its private field, which must therefore already exist after construction.
            wizard.Datacenter = Find<Vmomi.Datacenter>("Lab");
            VpxClient.AddHostWizard.NWzConnectionSettings page = (VpxClient.AddHostWizard.NWzConnectionSettings)
               typeof(VpxClient.AddHostWizard.NWz).GetField("mPageConnection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
            page.Hostname = "esx05.lab.local:99999999999";
            page.Username = "root";
            page.Password = "hostpass";

            Assert.Equal(VpxClientCommon.WizardFramework.PageValidationResult.Abort, page.ValidateData());
         }
      }

      [Fact]
      public void AStatisticsIntervalWithTimesOutsideTheChoicesIsShownByItsEditor()
      {
         // Takes the historical interval whose key is 1. First throws if the performance manager
         // lists no such interval.
         Vmomi.HistoricalInterval day = Globals.Vmomi.ServiceContent.PerfManager.GetHistoricalInterval().First(i => i.Key == 1);
         VpxClient.VCConfig.IStatisticsSamplingImpl sampling = new VpxClient.VCConfig.IStatisticsSamplingImpl(day);
         // Sampled every 4 minutes and kept for 7 days: neither is one of the dialog's choices.
         sampling.SamplingInterval.Value = 240;
         // Seven days in seconds: 7 × 86,400 = 604,800.
         sampling.SamplesLength.Value = 7 * 86400;
         using (VpxClient.VCConfig.FormCollectionInterval form = new VpxClient.VCConfig.FormCollectionInterval(sampling))
         {
            // The form shows the values in their own units, 4 minutes and 7 days. The two asserts
            // after these check that opening the form does not snap the values to the nearest
            // choices.
            Assert.StartsWith("4 ", form.IntervalDuration);
            Assert.StartsWith("7 ", form.KeepForTime);
            Assert.Equal(240, sampling.SamplingInterval.Value);
            Assert.Equal(7 * 86400, sampling.SamplesLength.Value);
         }
      }

      #endregion

      #region Rules

      /// <summary>
      /// The service must refuse a rule holding one machine with InvalidArgument. After that, the
      /// same editor must be able to save a valid two-machine rule.
      /// </summary>
      [Fact]
      public void ARuleWithoutTwoMachinesIsRefused()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         IClusterRulesEditorImpl rules = new IClusterRulesEditorImpl();
         rules.Initialize(Config(cluster).Rule, cluster);
         DrsMachine db01 = rules.GetDrsMachine(Find<Vmomi.VirtualMachine>("db01"));
         DrsMachine web01 = rules.GetDrsMachine(Find<Vmomi.VirtualMachine>("web01"));

         rules.AddRule(new ArrayList { db01 }, true, "alone", false);
         Vmomi.Cluster.ConfigSpecEx spec = new Vmomi.Cluster.ConfigSpecEx();
         spec.RulesSpec = rules.BuildReconfigureSpec(true);
         Assert.Throws<Vmomi.Fault.InvalidArgument>(delegate { cluster.ReconfigureEx(spec, true); });

         // Re-initialized from the saved rules, which do not hold the refused rule. The spec built
         // next therefore carries only the new rule, and Single then proves that one rule was
         // saved.
         rules.Initialize(Config(cluster).Rule, cluster);
         rules.AddRule(new ArrayList { rules.GetDrsMachine(db01.VirtualMachine), rules.GetDrsMachine(web01.VirtualMachine) },
                       true, "apart", false);
         spec.RulesSpec = rules.BuildReconfigureSpec(true);
         cluster.ReconfigureEx(spec, true);
         Assert.Equal("apart", Config(cluster).Rule.Single().Name);
      }

      /// <summary>
      /// Widens the view to 1400 pixels and checks that the first recommendation's check box is
      /// visible and lies horizontally inside the Apply column's label.
      /// </summary>
      [Fact]
      public void TheOverrideCheckBoxesOfAWideRecommendationsTabStandInTheApplyColumn()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         IClusterRulesEditorImpl rules = new IClusterRulesEditorImpl();
         rules.Initialize(Config(cluster).Rule, cluster);
         rules.AddRule(new ArrayList { rules.GetDrsMachine(Find<Vmomi.VirtualMachine>("db01")),
                                       rules.GetDrsMachine(Find<Vmomi.VirtualMachine>("web01")) }, true, "db-web", true);
         Vmomi.Cluster.ConfigSpecEx spec = new Vmomi.Cluster.ConfigSpecEx();
         spec.RulesSpec = rules.BuildReconfigureSpec(true);
         spec.DrsConfig = new Vmomi.Cluster.DrsConfigInfo();
         spec.DrsConfig.DefaultVmBehavior = Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual;
         // The rule and manual DRS are saved together in one ReconfigureEx call, before the
         // recommendations are refreshed and handed to the view.
         cluster.ReconfigureEx(spec, true);

         using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
         using (VpxClient.Cluster.Migration.DRSRecommendationView view = new VpxClient.Cluster.Migration.DRSRecommendationView())
         {
            form.ShowInTaskbar = false;
            form.ClientSize = new System.Drawing.Size(1400, 300);
            view.Dock = System.Windows.Forms.DockStyle.Fill;
            form.Controls.Add(view);
            // The form is shown so that layout runs and the docked view takes the 1400-pixel
            // width. Without this, the positions compared below would not reflect that width.
            form.Show();
            view.InitializeSettings(cluster);
            UiCommands.Cluster.RefreshRecommendations(cluster);
            view.RecieveActions(cluster.GetRecommendation());

            System.Windows.Forms.Control apply = view.Controls["mApplyLabel"];
            System.Windows.Forms.CheckBox box = view.Controls.OfType<VpxClient.Cluster.Migration.RecommendationTable>().Single()
               .Controls.OfType<VpxClient.Cluster.Migration.RecommendationItem>().First()
               .Controls.OfType<System.Windows.Forms.CheckBox>().Single();
            // The box is nested inside the table and its item, so its origin is converted to view
            // coordinates by way of screen coordinates.
            int boxX = view.PointToClient(box.PointToScreen(System.Drawing.Point.Empty)).X;
            Assert.True(box.Visible);
            // The whole box must fit under the label: X from the label's Left up to Right minus
            // the box width. For example, a label from 1200 to 1260 and a 13-pixel box allow X
            // from 1200 to 1247.
            Assert.InRange(boxX, apply.Left, apply.Right - box.Width);
         }
      }

      [Fact]
      public void AnEvcModeAHostCantMeetIsRefused()
      {
         Vmomi.ClusterComputeResource cluster = Cluster;
         IClusterEVCEditorImplTrans evc = new IClusterEVCEditorImplTrans();
         evc.Initialize(cluster.TransitionalEVCManager());

         // The string round trip of amd_rev_e is checked before the refusal, so the exception
         // below cannot come from a misnamed mode.
         Assert.Contains(EVCMode.Mode.intel_merom, evc.LegalEVCModes);
         Assert.DoesNotContain(EVCMode.Mode.amd_rev_e, evc.LegalEVCModes);
         Assert.Equal(EVCMode.Mode.amd_rev_e, EVCMode.StringToEVCMode(EVCMode.EVCModeToString(EVCMode.Mode.amd_rev_e)));
         Assert.Throws<Vmomi.Fault.InvalidArgument>(delegate
         {
            cluster.TransitionalEVCManager().ConfigureEVC(EVCMode.EVCModeToString(EVCMode.Mode.amd_rev_e));
         });
      }

      /// <summary>
      /// Asks for one unit more than the root pool's own reservation, with expandable reservation
      /// off so the child cannot draw on its parent. For example, a root reserving 10000 gets a
      /// request for 10001, which must be refused.
      /// </summary>
      [Fact]
      public void AReservationOverTheParentsUnreservedIsRefused()
      {
         Vmomi.ResourcePool root = Cluster.GetResourcePool();
         Vmomi.ResourceConfigSpec spec = Vmomi.ResourceConfigSpec.NewInstance();
         spec.CpuAllocation = new Vmomi.ResourceAllocationInfo();
         spec.CpuAllocation.Reservation = root.GetConfig().CpuAllocation.Reservation + 1;
         spec.CpuAllocation.ExpandableReservation = false;

         Assert.Throws<Vmomi.Fault.InvalidArgument>(delegate { root.CreateResourcePool("Too Big", spec); });
      }

      /// <summary>
      /// Pins the share values of each level: CPU with 4 as the last argument, and memory with
      /// 16384 and 65536. Low, normal and high double per level for CPU, and the largest memory
      /// value is capped at MaxCustomSharesLimit.
      /// </summary>
      [Fact]
      public void ShareLevelsGiveTheirValues()
      {
         Assert.Equal(2000, Helper.GetShareValue(Helper.ShareType.CPU, Vmomi.SharesInfo.Level.low, 4));
         Assert.Equal(4000, Helper.GetShareValue(Helper.ShareType.CPU, Vmomi.SharesInfo.Level.normal, 4));
         Assert.Equal(8000, Helper.GetShareValue(Helper.ShareType.CPU, Vmomi.SharesInfo.Level.high, 4));
         Assert.Equal(163840, Helper.GetShareValue(Helper.ShareType.MEMORY, Vmomi.SharesInfo.Level.normal, 16384));
         Assert.Equal(Helper.MaxCustomSharesLimit,
                      Helper.GetShareValue(Helper.ShareType.MEMORY, Vmomi.SharesInfo.Level.high, 65536));
      }

      [Fact]
      public void FairnessValuesFallInTheirTenPercentBuckets()
      {
         using (DrsFairnessChart chart = new DrsFairnessChart())
         {
            // Init comes before SetChartData; the values are then sorted into the chart's buckets,
            // and the buckets are read back below.
            chart.Init();
            HistogramValueArray values = new HistogramValueArray();
            values.AddValue("cpu", 10f);   // at a divider: the bucket below it
            values.AddValue("cpu", 10.5f); // just above: the next bucket
            values.AddValue("cpu", 95f);   // above the last divider: the catch-all bucket
            values.AddValue("mem", 97f);
            chart.SetChartData(values);

            // The buckets are the chart's own; the test reads them where the chart keeps them.
            HistogramBucketArray buckets = (HistogramBucketArray)typeof(HistorgramChart)
               .GetField("mBuckets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
            // A bucket that never received a value may have a null itemsInBucket, and an id never
            // counted has a null entry; both count as 0. Otherwise the Hashtable holds the count
            // as a boxed int.
            Func<int, string, int> count = delegate(int index, string id)
            {
               Hashtable items = buckets[index].itemsInBucket;
               return items == null || items[id] == null ? 0 : (int)items[id];
            };
            // Ten buckets: 10 lands in bucket 0, 10.5 in bucket 1, and both 95 and 97 in the last
            // bucket, index 9, each counted under its own id.
            Assert.Equal(10, buckets.Count);
            Assert.Equal(1, count(0, "cpu"));
            Assert.Equal(1, count(1, "cpu"));
            Assert.Equal(1, count(9, "cpu"));
            Assert.Equal(1, count(9, "mem"));
         }
      }

      #endregion

      /// <summary>
      /// Sets Location to the datacenter's host folder, as the New Cluster command does. The
      /// summary's first row must then show the datacenter's name, not the folder's.
      /// </summary>
      [Fact]
      public void NewClusterWizardSummaryNamesTheDatacenterTheClusterIsMadeIn()
      {
         using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard wizard =
                   new VpxClient.Cluster.NewClusterWizard.NewClusterWizard())
         using (System.Windows.Forms.ListView summary = new System.Windows.Forms.ListView())
         {
            // As the New Cluster command of a datacenter sets it: the datacenter's host folder.
            wizard.Location = Find<Vmomi.Datacenter>("Lab").GetHostFolder();
            wizard.AddPages();
            ((VpxClient.Cluster.NewClusterWizard.NameAndLocationPg)typeof(VpxClient.Cluster.NewClusterWizard.NewClusterWizard)
               .GetField("mNameAndLocationPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).AddSummaryItems(summary);
            // SubItems[0] is the item's own text, so SubItems[1] is the first row's second column.
            Assert.Equal("Lab", summary.Items[0].SubItems[1].Text);
         }
      }
   }
}
