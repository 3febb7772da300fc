// DRAFT for tests/VpxClient.Tests/ServerSettingsAndPluginsTests.cs - to be added once 003's
// listed build compiles PluginManager/*, VCConfig/* and VirtualizationManagement/** (see the
// helper's report). Needs [assembly: InternalsVisibleTo("VpxClient.Tests")] in 003, since
// PluginManagerImpl, ViewImpl, PluginContextImpl, IVirtualCenterSettingsImpl and Helpers are
// internal.
using System;
using System.Collections;
using System.Linq;
using EvteTo.VIClient.Plugins;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.PluginManager;
using VpxClient.VCConfig;
using VpxClient.VirtualizationManagement;
using Xunit;

namespace VpxClient.Tests
{
   /// <summary>
   /// The xUnit "Controls" collection runs these tests one after another rather than in parallel.
   /// xUnit builds a new instance for each test, so every test logs in afresh and resets the shared
   /// Globals.Vmomi state afterwards.
   /// </summary>
   [Collection("Controls")]
   public class ServerSettingsAndPluginsTests : IDisposable
   {
      /// <summary>
      /// The logged-in service. Form1 is built from it, and the tests look up hosts through it by
      /// identifiers such as "HostSystem:host-21".
      /// </summary>
      private readonly VcService mService;

      /// <summary>Logs in to the stand-in and sets up the client's globals, as the login does.</summary>
      public ServerSettingsAndPluginsTests()
      {
         mService = new VcService("localhost");
         mService.Login(new LoginSpec("admin", "secret"));
         // The empty handler discards any exception passed to it, so failures must surface as
         // thrown exceptions or as per-call errors that the tests check themselves.
         Globals.Vmomi.Initialize(mService, delegate(Exception ex) { });
      }

      public void Dispose()
      {
         // Undoes the Initialize done in the constructor so the next test starts from fresh
         // globals.
         Globals.Vmomi.Reset();
      }

      // ---------------------------------------------------------------- server settings

      [Fact]
      public void SavedSettingsReadBack()
      {
         IVirtualCenterSettingsImpl settings = new IVirtualCenterSettingsImpl();
         // Load fills every field from the server before one field is edited, so Save sends the
         // loaded values for all the others.
         settings.Load();
         ((ISmtpServerSettings)settings).SmtpServerHost.Text = "smtp2.lab.local";
         settings.Save();

         // A second, separate instance shows that the value is read back from the server rather
         // than from the first object's fields.
         IVirtualCenterSettingsImpl again = new IVirtualCenterSettingsImpl();
         again.Load();
         Assert.Equal("smtp2.lab.local", ((ISmtpServerSettings)again).SmtpServerHost.Text);
      }

      [Fact]
      public void ABadMailAddressIsRefused()
      {
         IVirtualCenterSettingsImpl settings = new IVirtualCenterSettingsImpl();
         settings.Load();
         ((ISmtpServerSettings)settings).SmtpServerAccount.Text = "no-at-sign";
         // An account with no at sign makes Save throw InvalidArgument.
         Assert.Throws<Vmomi.Fault.InvalidArgument>(() => settings.Save());

         IVirtualCenterSettingsImpl again = new IVirtualCenterSettingsImpl();
         again.Load();
         // Reloading shows that the refused Save left the previously stored account unchanged.
         Assert.Equal("vc-alarms@lab.local", ((ISmtpServerSettings)again).SmtpServerAccount.Text);
      }

      /// <summary>
      /// The Server Settings Wizard that, once shown, types the sender on the Mail page, clicks
      /// Next through to Finish, notes what Finish left, and closes.
      /// </summary>
      private class ScriptedSettingsWizard : VCConfigWizard
      {
         /// <summary>
         /// True when Finish neither closed the form nor set DialogResult to OK, so Finish left the
         /// wizard open.
         /// </summary>
         public bool OpenAfterFinish;
         /// <summary>
         /// Captures any exception from clicking through the pages, so the test can assert that
         /// none occurred instead of it escaping OnShown.
         /// </summary>
         public Exception Error;

         protected override void OnShown(EventArgs e)
         {
            base.OnShown(e);
            // Find searches nested controls because its second argument is true; indexing [0]
            // throws if no control has that name.
            System.Windows.Forms.Button next = (System.Windows.Forms.Button)Controls.Find("btnNext", true)[0];
            System.Windows.Forms.Control sender = Controls.Find("mTextBoxSmtpAccount", true)[0];
            // The button's first-page text; once the text differs, the last page has been reached.
            string nextText = next.Text;
            try
            {
               // The button reads Finish on the last page.
               for (bool finish = false; !finish; next.PerformClick())
               {
                  // The sender box is typed into only while the Mail page shows it.
                  if (sender.Visible) sender.Text = "bad sender";
                  // In the for loop, the body runs, then PerformClick, then the check. When finish
                  // becomes true, that same pass's PerformClick presses Finish before the loop
                  // stops.
                  finish = next.Text != nextText;
               }
            }
            catch (Exception ex)
            {
               Error = ex;
            }
            // Visible is read before Close below, so it reflects what the Finish click left.
            OpenAfterFinish = Visible && DialogResult != System.Windows.Forms.DialogResult.OK;
            Close();
         }
      }

      [Fact]
      public void TheWizardsFinishWithASenderTheServerRefusesKeepsTheWizardOpen()
      {
         // Stops the refusal from opening a message box, which would otherwise wait for someone to
         // dismiss it.
         VpxClientCommon.Util.Dialogs.PopupMessagesEnabled = false;
         using (ScriptedSettingsWizard wizard = new ScriptedSettingsWizard())
         {
            // Run is expected to return false because the wizard closes itself after a Finish that
            // was not accepted.
            Assert.False(wizard.Run(null));
            Assert.Null(wizard.Error);
            Assert.True(wizard.OpenAfterFinish);
         }
      }

      [Fact]
      public void AnSnmpPortOutOfRangeIsRefused()
      {
         IVirtualCenterSettingsImpl settings = new IVirtualCenterSettingsImpl();
         settings.Load();
         ISnmpSettings snmp = settings;
         // The field's range is the option's: the page's text box refuses what lies outside it.
         Assert.Equal(65535, snmp.SnmpReceiverPort(2).Maximum);
         // 70000 is above the 65535 maximum. Setting Value directly bypasses the page's text box,
         // so the server refuses the value when Save is called.
         snmp.SnmpReceiverPort(2).Value = 70000;
         Assert.Throws<Vmomi.Fault.InvalidArgument>(() => settings.Save());
      }

      [Fact]
      public void AnIntervalThatBreaksTheOrderIsRefused()
      {
         Vmomi.PerformanceManager perfManager = Globals.Vmomi.ServiceContent.PerfManager;
         // First throws if no interval has key 1.
         Vmomi.HistoricalInterval day = perfManager.GetHistoricalInterval().First(i => i.Key == 1);
         day.SamplingPeriod = 3600; // longer than the past week's 30 minutes
         Exception error = null;
         // Errors come back through the callback's MethodInvocation rather than being thrown. If
         // the callback never ran, error stays null and IsType fails.
         perfManager.UpdateHistoricalInterval(day, delegate(MethodInvocation mi) { error = mi.Error; });
         Assert.IsType<Vmomi.Fault.InvalidArgument>(error);
      }

      [Fact]
      public void TheLicenceServerRefuses()
      {
         Vmomi.LicenseManager.LicenseServer source = Vmomi.LicenseManager.LicenseServer.NewInstance();
         source.LicenseServer_ = "27000@license.lab.local";
         // ConfigureSource is passed null as its first argument. ThrowsAny accepts an exception of
         // any type.
         Assert.ThrowsAny<Exception>(() => Globals.Vmomi.ServiceContent.LicenseManager.ConfigureSource(null, source));
      }

      // ---------------------------------------------------------------- plug-ins

      [Fact]
      public void TheServersExtensionsAreListedAndTheScriptPlugInKnown()
      {
         PluginManagerImpl plugins = new PluginManagerImpl();
         // Returns an untyped ArrayList, hence the Cast before matching on Key.
         ArrayList extensions = plugins.DiscoverServerPlugins();
         Assert.Contains(extensions.Cast<Vmomi.Extension>(), e => e.Key == "com.evteto.consolidation");
         // The script plug-in is known by name. Its extension key counts as installed on the
         // server but not yet loaded in the client.
         Assert.True(plugins.ScriptPlugins.ContainsKey("Lab links"));
         Assert.True(plugins.IsExtensionInstalled("com.lab.links"));
         Assert.False(plugins.IsExtensionLoaded("com.lab.links"));
      }

      [Fact]
      public void ADisabledPlugInIsNotLoadedAndAnEnabledOneJoinsItsView()
      {
         Globals.TheNavView = new VpxClientCommon.NavView();
         PluginManagerImpl plugins = new PluginManagerImpl();
         // Discovery and loading below use this same instance as the global plug-in manager.
         Globals.ThePluginManager = plugins;
         plugins.DiscoverClientPlugins();
         // Client plug-ins are keyed by assembly path. The plug-in tested here is the assembly
         // that contains PluginManagerImpl.
         string name = typeof(PluginManagerImpl).Assembly.Location;
         Assert.True(plugins.ValidPlugins.ContainsKey(name));

         // The enabled state is stored as a UI property keyed by plug-in path or script plug-in
         // name. With both set to Disabled, startup loads nothing.
         VpxClientCommon.Util.RegKey.SaveUIProp(name, "Disabled");
         VpxClientCommon.Util.RegKey.SaveUIProp("Lab links", "Disabled");
         plugins.LoadEnabledPluginsAtStartup();
         Assert.Empty(plugins.Plugins);
         Assert.Empty(plugins.GetViews(TypeStrings.Inventory.Global));

         // Only the assembly plug-in is re-enabled. The script plug-in stays disabled, so exactly
         // one plug-in loads.
         VpxClientCommon.Util.RegKey.SaveUIProp(name, "Enabled");
         plugins.LoadEnabledPluginsAtStartup();
         Assert.Single(plugins.Plugins);
         Assert.Contains(plugins.GetViews(TypeStrings.Inventory.Global), v => v.Name == "Consolidation");

         // Unloading also takes the plug-in's views out of the global inventory list.
         plugins.UnloadAll();
         Assert.Empty(plugins.GetViews(TypeStrings.Inventory.Global));
      }

      [Fact]
      public void AnEnabledPlugInsMainWindowViewIsOfferedAndShown()
      {
         // Stored before Form1 is built, so the plug-in is loaded and its view has a menu entry.
         VpxClientCommon.Util.RegKey.SaveUIProp(typeof(PluginManagerImpl).Assembly.Location, "Enabled");
         using (Form1 main = new Form1(mService))
         {
            main.ShowInTaskbar = false;
            main.Show();
            // Single throws unless exactly one item in all the top-level drop-downs is named
            // Consolidation.
            System.Windows.Forms.ToolStripItem item = main.MainMenuStrip.Items.Cast<System.Windows.Forms.ToolStripMenuItem>()
               .SelectMany(m => m.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>())
               .Single(i => i.Text == "Consolidation");
            item.PerformClick();
            // Clicking the entry hides the inventory view and leaves a visible RootView in
            // MainView.
            Assert.False(main.MainView.InventoryView.Visible);
            Assert.Contains(main.MainView.Controls.Cast<System.Windows.Forms.Control>(), c => c is RootView && c.Visible);
            main.Close();
         }
      }

      [Fact]
      public void AContextChangeIsNotifiedOncePerChange()
      {
         ViewImpl view = new ViewImpl(TypeStrings.Inventory.Host, "Notes");
         int notices = 0;
         view.ContextChanged += delegate(object sender) { notices++; };
         ManagedObject host = mService.ManagedObjectIdentifiedBy["HostSystem:host-21"];
         ManagedObject other = mService.ManagedObjectIdentifiedBy["HostSystem:host-22"];

         // A second context for the same host does not raise ContextChanged again, so notices
         // stays at 1.
         view.Context = new PluginContextImpl(view, host);
         view.Context = new PluginContextImpl(view, host);
         Assert.Equal(1, notices);
         view.Context = new PluginContextImpl(view, other);
         Assert.Equal(2, notices);
         // The context's object is a reference whose Id lacks the "HostSystem:" prefix used for
         // lookup.
         Assert.Equal("host-22", ((ManagedObjectReference)((PluginContext)view.Context).Object).Id);
      }

      // ---------------------------------------------------------------- virtualization

      [Fact]
      public void RecommendationsComeFromTheHostsRoom()
      {
         Vmomi.VirtualizationManager manager = Helpers.VirtualizationManager;
         Vmomi.VirtualizationManager.CredentialSpec account = Vmomi.VirtualizationManager.CredentialSpec.NewInstance();
         // GetValidUserName turns "collector@LAB" into the domain form "LAB\\collector", which is
         // checked after SetCredential.
         account.User = Helpers.GetValidUserName("collector@LAB");
         account.Password = "pw";
         account.PhysicalEntity.Append("evtetoDataCollector");
         manager.SetCredential(account);
         Assert.Equal("LAB\\collector", account.User);

         Vmomi.VirtualizationManager.SystemGroupArray groups = new Vmomi.VirtualizationManager.SystemGroupArray();
         Vmomi.VirtualizationManager.SystemGroup group = Vmomi.VirtualizationManager.SystemGroup.NewInstance();
         group.Systems = new StringArray(new[] { "web01" });
         group.Credential = new Vmomi.VirtualizationManager.SystemCredential { User = "LAB\\admin", Password = "pw" };
         groups.Append(group);
         // Adds web01 with its own credentials and no IP ranges.
         manager.AddSystemToAnalysis(groups, new Vmomi.VirtualizationManager.IpRangeArray());

         Vmomi.VirtualizationManager.PlacementSpecArray specs = new Vmomi.VirtualizationManager.PlacementSpecArray();
         specs.Append(new Vmomi.VirtualizationManager.PlacementSpec { Candidate = "pe-101" });
         // Only one spec is sent, so index 0 holds its placement.
         Vmomi.VirtualizationManager.PlacementData placement = manager.GeneratePlacement(specs)[0];
         Assert.NotEmpty(placement.Host);
         // The best host first.
         Assert.True(placement.Host.Select(h => h.Score).SequenceEqual(placement.Host.Select(h => h.Score).OrderByDescending(s => s)));

         Vmomi.VirtualizationManager.VirtualizationSpecArray make = new Vmomi.VirtualizationManager.VirtualizationSpecArray();
         // Places the VM on the top-scored host.
         make.Append(new Vmomi.VirtualizationManager.VirtualizationSpec { VmName = "web01-vm", Candidate = "pe-101", Host = placement.Host[0].Key });
         manager.Virtualize(make);
         Vmomi.HostSystem host = Globals.Vmomi.Service.Inventory.Root.ManagedObject == null ? null
            : (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-21"];
         // The new VM is expected under host-21, so the test relies on host-21 being the
         // highest-scored host.
         Assert.Contains(host.GetVm(), v => v.GetName() == "web01-vm");
      }
   }
}
