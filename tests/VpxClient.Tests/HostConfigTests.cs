/*
 * Drives host configuration through the client's own views, dialogs and wizards and through the
 * host's configuration managers, then reads each change back from the service to check that it was
 * kept. xUnit makes a new class instance for every test, so the constructor logs a new service in
 * and binds Globals.Vmomi to it, and Dispose resets that global layer afterward; one test rebinds
 * it to a second session in between. Objects are found by managed-object id strings such as
 * "HostSystem:host-21". Controls and handlers that are not public are reached by reflection,
 * through Field<T> or GetMethod. The class sits in the "Controls" collection, and xUnit does not
 * run tests of one collection in parallel, which matters because they share Globals.Vmomi and
 * Application.Idle. The Rules region checks validators and size conversions without the UI, and
 * two helpers prepare vSwitch0's Add Adapter wizard for the tests after them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.HostConfig;
using Xunit;
using HostHw = Vmomi.Host;

namespace VpxClient.Tests
{
   /// <summary>
   /// The host configuration jobs against the server stand-in, through the program's own
   /// classes, and the rules they rest on.
   /// </summary>
   [Collection("Controls")]
   public class HostConfigTests : IDisposable
   {
      /// <summary>
      /// The session every test works through; Host, Managers and the id lookups all read from it.
      /// </summary>
      private readonly VcService mService;

      /// <summary>
      /// Runs before every test, so each test begins with the context cleared, a logged-in service
      /// and Globals.Vmomi bound to it; login comes before Initialize, and ServerEnumsList.Init
      /// runs last, once the service is in place.
      /// </summary>
      public HostConfigTests()
      {
         // Without a synchronization context the service calls back at once.
         SynchronizationContext.SetSynchronizationContext(null);
         mService = new VcService("localhost");
         mService.Login(new LoginSpec("admin", "secret"));
         // The empty delegate is the callback Initialize takes and does nothing here; Dispose
         // undoes this binding through Reset.
         Globals.Vmomi.Initialize(mService, delegate { });
         ServerEnumsList.Init();
      }

      /// <summary>
      /// Runs after every test, passed or failed, so Globals.Vmomi never carries one test's service
      /// into the next; the system-log test rebinds it to another session, and this Reset clears
      /// that too.
      /// </summary>
      public void Dispose()
      {
         Globals.Vmomi.Reset();
      }

      /// <summary>
      /// Looks host-21 up on every read rather than keeping it; the cast throws
      /// InvalidCastException if that id names another kind of object.
      /// </summary>
      private Vmomi.HostSystem Host
      {
         get { return (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-21"]; }
      }

      /// <summary>
      /// Calls GetConfigManager on every access, so a chain such as Managers.NetworkSystem fetches
      /// the manager anew each time it is used.
      /// </summary>
      private HostHw.ConfigManager Managers
      {
         get { return Host.GetConfigManager(); }
      }

      /// <summary>
      /// Reads a private instance field declared on the owner's runtime type. GetField does not
      /// find a private field that only a base class declares, and returns null for a wrong name,
      /// so GetValue then throws NullReferenceException; a field of another type fails the cast
      /// with InvalidCastException.
      /// </summary>
      private static T Field<T>(object owner, string name)
      {
         return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
      }

      #region Jobs

      [Fact]
      public void ConfigurationTabShowsTheChosenPage()
      {
         // VIService is set before SetObject, and each Switch call replaces CurrentPage with the
         // page for that link; Assert.Same shows the new page holds the very host object, not an
         // equal one looked up again.
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            view.VIService = mService;
            view.SetObject(Host);
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.Storage);
            Assert.IsType<Storage>(view.CurrentPage);
            view.SwitchSoftwareLink(HostConfig.HostConfig.SoftwareConfigPage.DNSAndRouting);
            Assert.IsType<DNSConfig>(view.CurrentPage);
            Assert.Same(Host, view.CurrentPage.ManagedObject);
         }
      }

      [Fact]
      public void NetworkAdaptersOfAHostWithoutPciDataListEveryNic()
      {
         // esx03's adapters come from its attributes; its hardware data lists no PCI devices.
         Vmomi.HostSystem esx03 = (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-23"];
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            view.VIService = mService;
            view.SetObject(esx03);
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.NetworkAdapters);
            // The rows live in a private list view; the check needs only one row whose text is the
            // adapter's device name.
            ListView list = Field<ListView>(view.CurrentPage, "mAdaptersList");
            Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "vmnic1");
         }
      }

      [Fact]
      public void HyperthreadingChangeWaitsForTheRestart()
      {
         // A change shows in two values: Config, the setting asked for, and Active, the state in
         // effect. After DisableHyperThreading only Config turns false; Active stays true as it
         // was before the call.
         HostHw.CpuSchedulerSystem scheduler = Managers.CpuScheduler;
         Assert.True(scheduler.GetHyperthreadInfo().Active);
         scheduler.DisableHyperThreading();
         Assert.False(scheduler.GetHyperthreadInfo().Config);
         Assert.True(scheduler.GetHyperthreadInfo().Active);
      }

      [Fact]
      public void NewSwitchAndPortGroupShowOnTheHost()
      {
         HostHw.NetworkSystem ns = Managers.NetworkSystem;
         HostHw.VirtualSwitch.Specification sw = HostHw.VirtualSwitch.Specification.NewInstance();
         sw.NumPorts = 32;
         ns.AddVirtualSwitch("vSwitch9", sw);
         // The port group is built after vSwitch9 exists and refers to it only by name through
         // VswitchName; VLAN 12 is read back below to match the right group.
         HostHw.PortGroup.Specification pg = HostHw.PortGroup.Specification.NewInstance();
         pg.Name = "Lab Net";
         pg.VlanId = 12;
         pg.VswitchName = "vSwitch9";
         // Policy gets an empty NetworkPolicy instead of staying null.
         pg.Policy = new HostHw.NetworkPolicy();
         ns.AddPortGroup(pg);

         // The new objects are looked for in three places: the switch list and port-group list of
         // a fresh GetNetworkInfo, and the host's own networks, where the port group shows under
         // its name.
         Assert.Contains(ns.GetNetworkInfo().Vswitch, s => s.Name == "vSwitch9");
         Assert.Contains(ns.GetNetworkInfo().Portgroup, p => p.Spec.Name == "Lab Net" && p.Spec.VlanId == 12);
         Assert.Contains(Host.GetNetwork(), n => n.GetName() == "Lab Net");
      }

      [Fact]
      public void VmkernelPortOfTheWizardsConfigurationGetsItsAddress()
      {
         HostHw.NetworkSystem ns = Managers.NetworkSystem;
         // The add-networking wizard sends a new port group and its adapter in one configuration.
         HostHw.NetworkConfig config = HostHw.NetworkConfig.NewInstance();
         // Port group and adapter go into one NetworkConfig; the port group hangs off vSwitch1 and
         // carries an empty policy.
         HostHw.PortGroup.Config pg = new HostHw.PortGroup.Config();
         pg.Spec = HostHw.PortGroup.Specification.NewInstance();
         pg.Spec.Name = "VMkernel 2";
         pg.Spec.VswitchName = "vSwitch1";
         pg.Spec.Policy = new HostHw.NetworkPolicy();
         config.Portgroup.Append(pg);
         HostHw.VirtualNic.Config vnic = new HostHw.VirtualNic.Config();
         // The adapter is tied to the port group only by name, so this string must equal
         // pg.Spec.Name exactly.
         vnic.Portgroup = "VMkernel 2";
         vnic.Spec = HostHw.VirtualNic.Specification.NewInstance();
         vnic.Spec.Ip = new HostHw.IpConfig();
         vnic.Spec.Ip.IpAddress = "10.0.20.31";
         vnic.Spec.Ip.SubnetMask = "255.255.255.0";
         config.Vnic.Append(vnic);

         // One UpdateNetworkConfig call with "modify" carries both entries; the check then needs
         // an adapter on the new port group holding the address set above.
         ns.UpdateNetworkConfig(config, "modify");

         Assert.Contains(ns.GetNetworkInfo().Vnic, v => v.Portgroup == "VMkernel 2" && v.Spec.Ip.IpAddress == "10.0.20.31");
      }

      [Fact]
      public void ConsolePortOfAConfigurationWithoutVmkernelAdaptersIsTheConsolesPort()
      {
         // A host without VMkernel adapters leaves that list of its configuration unset.
         HostHw.NetworkConfig config = Managers.NetworkSystem.GetNetworkConfig();
         // Clearing Vnic gives GetPortGroupVnic a config with no VMkernel adapter list at all.
         config.Vnic = null;
         HostHw.PortGroup.Config console = config.Portgroup.First(p => p.Spec.Name == "Service Console");
         // vnic starts null and is passed by ref; the call must return ServiceConsole for the
         // console port group and fill vnic with the console's adapter, vswif0, even with Vnic
         // cleared.
         HostHw.VirtualNic.Config vnic = null;

         Assert.Equal(HostConfig.EthernetVSwitches.Util.PortGroupType.ServiceConsole,
                      HostConfig.EthernetVSwitches.Util.GetPortGroupVnic(console.Spec, config, ref vnic, "esx"));
         Assert.Equal("vswif0", vnic.Device);
      }

      [Fact]
      public void NetworkFileSystemBecomesADatastore()
      {
         // LocalPath becomes the datastore's name; the check also needs the returned datastore
         // object in the host's list.
         HostHw.NasVolume.Specification spec = HostHw.NasVolume.Specification.NewInstance();
         spec.RemoteHost = "nas01.lab.local";
         spec.RemotePath = "/exports/vm";
         spec.LocalPath = "nfs-vm";
         spec.AccessMode = "readWrite";
         Vmomi.Datastore ds = Managers.DatastoreSystem.CreateNasDatastore(spec);

         Assert.Equal("nfs-vm", ds.GetName());
         Assert.Contains(ds, Host.GetDatastore());
      }

      [Fact]
      public void MultipathPolicyOfADatastoreExtentIsKept()
      {
         HostHw.StorageSystem ss = Managers.StorageSystem;
         Vmomi.Datastore ds = Host.GetDatastore().First(d => d.GetName() == "storage1");
         // The datastore's first extent names the disk, and that name is matched against the
         // logical units' Id.
         string disk = ((HostHw.VmfsDatastoreInfo)ds.GetInfo()).Vmfs.Extent[0].DiskName;
         // The datastore's properties dialog finds the extent's logical unit by its id.
         HostHw.MultipathInfo.LogicalUnit lu = ss.GetStorageDeviceInfo().MultipathInfo.Lun.First(l => l.Id == disk);
         // The unit has two paths here; the policy is then set to "mru" by the unit's Id and read
         // back through a new GetStorageDeviceInfo call.
         Assert.Equal(2, lu.Path.Count);
         HostHw.MultipathInfo.LogicalUnitPolicy policy = new HostHw.MultipathInfo.LogicalUnitPolicy();
         policy.Policy = "mru";
         ss.SetMultipathLunPolicy(lu.Id, policy);
         Assert.Equal("mru", ss.GetStorageDeviceInfo().MultipathInfo.Lun.First(l => l.Id == disk).Policy.Policy);
      }

      [Fact]
      public void SendTargetAddedAndRemovedIsKept()
      {
         HostHw.StorageSystem ss = Managers.StorageSystem;
         HostHw.InternetScsiHba.SendTarget target = new HostHw.InternetScsiHba.SendTarget();
         target.Address = "10.0.20.41";
         target.Port = 3260;
         HostHw.InternetScsiHba.SendTargetArray targets = new HostHw.InternetScsiHba.SendTargetArray();
         targets.Append(target);
         // The lambda queries the device info again on each call, so every assert sees the adapter
         // list after the latest change; it takes the first iSCSI adapter found.
         Func<HostHw.InternetScsiHba> hba = () => ss.GetStorageDeviceInfo().HostBusAdapter.OfType<HostHw.InternetScsiHba>().First();
         // The same one-item array is passed to add and then to remove the target, and each step
         // is checked by address.
         ss.AddInternetScsiSendTargets("vmhba32", targets, null);
         Assert.Contains(hba().ConfiguredSendTarget, t => t.Address == "10.0.20.41");
         ss.RemoveInternetScsiSendTargets("vmhba32", targets, null);
         Assert.DoesNotContain(hba().ConfiguredSendTarget, t => t.Address == "10.0.20.41");
      }

      [Fact]
      public void FreeLunBecomesAVmfsDatastoreOfTheOfferedSize()
      {
         // Picks the free disk by canonical name from the disks offered for VMFS; its DevicePath,
         // not the canonical name, asks for the create options.
         HostHw.ScsiDisk disk = Managers.DatastoreSystem.QueryAvailableDisksForVmfs(null)
                                   .First(d => d.CanonicalName == "vmhba1:0:2");
         HostHw.VmfsDatastoreOption option = Managers.DatastoreSystem.QueryVmfsDatastoreCreateOptions(disk.DevicePath)[0];
         // The size offered is the byte length of the first option's single extent, worked out
         // from its block range by the client's own helper.
         long offered = HostConfig.DatastoresAndVolumes.Util.GetSizeOfBlockRange(
            ((HostHw.VmfsDatastoreOption.SingleExtentInfo)option.Info_).VmfsExtent);
         // The option's own spec is sent with only the volume name changed.
         HostHw.VmfsDatastoreCreateSpec spec = (HostHw.VmfsDatastoreCreateSpec)option.Spec;
         spec.Vmfs.VolumeName = "storage9";

         Vmomi.Datastore ds = Managers.DatastoreSystem.CreateVmfsDatastore(spec);

         Assert.Equal("storage9", ds.GetName());
         Assert.Contains(ds, Host.GetDatastore());
         // Capacity may fall short of the offered size by up to 2 MiB: with offered at X bytes,
         // any value from X − 2,097,152 to X passes.
         Assert.InRange(ds.GetSummary().Capacity, offered - 2 * 1024 * 1024, offered);
      }

      [Fact]
      public void NtpServersAddedInThePanelAreKept()
      {
         // The panel starts from the host's current configuration; CreateControl creates it and
         // its child controls before the add and remove sets are filled.
         using (NTPServicePanel panel = new NTPServicePanel(Host.GetConfig()))
         {
            panel.CreateControl();
            panel.ServersToAdd.Add("pool.lab.local");
            panel.ServersToRemove.Add("ntp2.lab.local");
            // GetNewDateTimeConfig combines the stored servers with the two sets, and the result
            // is sent to the host before the panel is disposed.
            Managers.DateTimeSystem.UpdateConfig(panel.GetNewDateTimeConfig());
         }
         string[] servers = Host.GetConfig().DateTimeInfo.NtpConfig.Server.ToArray();
         // Order matters in this check: the removed server is gone, the kept one stays first and
         // the added one comes after it.
         Assert.Equal(new[] { "ntp1.lab.local", "pool.lab.local" }, servers);
      }

      [Fact]
      public void DnsAndRoutingChangesAreKept()
      {
         HostHw.NetworkSystem ns = Managers.NetworkSystem;
         // The test edits the result of ValueClone and sends it; the value checked afterwards
         // comes from a new GetNetworkInfo call.
         HostHw.DnsConfig dns = (HostHw.DnsConfig)ns.GetNetworkInfo().DnsConfig.ValueClone();
         dns.HostName = "esx01b";
         ns.UpdateDnsConfig(dns);
         Assert.Equal("esx01b", ns.GetNetworkInfo().DnsConfig.HostName);
      }

      [Fact]
      public void SecurityProfileChangesAreKept()
      {
         // Three calls, each through a freshly fetched manager; the ruleset and service are then
         // found by Key.
         Managers.FirewallSystem.EnableRuleset("sshClient");
         Managers.ServiceSystem.UpdatePolicy("snmpd", "on");
         Managers.ServiceSystem.Start("snmpd");

         Assert.True(Managers.FirewallSystem.GetFirewallInfo().Ruleset.First(r => r.Key == "sshClient").Enabled);
         HostHw.Service snmpd = Managers.ServiceSystem.GetServiceInfo().Service.First(s => s.Key == "snmpd");
         // The service must both run and keep the "on" policy set before it was started.
         Assert.True(snmpd.Running);
         Assert.Equal("on", snmpd.Policy_);
      }

      [Fact]
      public void StartupOrderMovedInTheListIsKept()
      {
         // Two machines for the host: web01 starts first; test01 comes from the other host.
         Vmomi.VirtualMachine web01 = (Vmomi.VirtualMachine)mService.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
         HostHw.AutoStartManager asm = Managers.AutoStartManager;
         // The list works on this config; MoveItem takes it by ref, so whatever it hands back is
         // what Reconfigure sends.
         HostHw.AutoStartManager.Config config = (HostHw.AutoStartManager.Config)asm.GetConfig().ValueClone();
         using (VMStartupShutdownList list = new VMStartupShutdownList())
         {
            // Init binds the list to the host before Refresh fills its rows from the config.
            list.Init(Host, true);
            list.Refresh(config);
            // The row is searched for again on every use, by the AutoPowerInfo in its tag whose
            // Key is web01, instead of keeping one ListViewItem across the moves.
            Func<ListViewItem> row = delegate
            {
               return list.List.Items.Cast<ListViewItem>().First(
                  i => list.List.GetItemTag(i) is HostHw.AutoStartManager.AutoPowerInfo
                       && ((HostHw.AutoStartManager.AutoPowerInfo)list.List.GetItemTag(i)).Key == web01);
            };
            // Down from the last automatic place goes to Any Order, down again to Manual Startup.
            list.MoveItem(row(), ref config, false);
            // The first move leaves the row among the automatic ones; the second puts it under
            // Manual Startup.
            Assert.False(list.IsItemInManualStartup(row()));
            list.MoveItem(row(), ref config, false);
            Assert.True(list.IsItemInManualStartup(row()));
         }
         // The config is sent only after the list is disposed; web01's stored entry must then have
         // order -1 and start action "none".
         asm.Reconfigure(config, null);

         HostHw.AutoStartManager.AutoPowerInfo info = asm.GetConfig().PowerInfo.First(p => p.Key == web01);
         Assert.Equal(-1, info.StartOrder);
         Assert.Equal("none", info.StartAction);
      }

      [Fact]
      public void MachineSettingsOpenWhileADefaultDelayBoxIsEmpty()
      {
         Vmomi.VirtualMachine web01 = (Vmomi.VirtualMachine)mService.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
         HostHw.AutoStartManager asm = Managers.AutoStartManager;
         // Stays null unless the handler finds the settings dialog, so the final assert also fails
         // if the dialog never opened.
         string shownDelay = null;
         // The Edit click shows the settings dialog modally and does not return until it closes.
         // Application.Idle fires while that modal loop waits, so this handler reads the delay the
         // dialog shows and closes it by setting DialogResult; until such a form is open and
         // visible it does nothing and waits for the next Idle.
         EventHandler close = delegate
         {
            foreach (Form open in Application.OpenForms)
            {
               if (open is FormVMAutostartSettings && open.Visible)
               {
                  shownDelay = Field<EvteTo.CustomControls.NumericTextBox>(open, "mStartupDelay").Text;
                  open.DialogResult = DialogResult.Cancel;
                  return;
               }
            }
         };
         using (FormVMStartupShutdown form = new FormVMStartupShutdown())
         {
            // The form gets a ValueClone of the stored config, and Show creates its handles before
            // its controls are used.
            form.Init(Host, asm, (HostHw.AutoStartManager.Config)asm.GetConfig().ValueClone());
            form.Show();
            // The user empties the default startup delay and moves on.
            Field<EvteTo.CustomControls.NumericTextBox>(form, "mDefaultStartDelay").Text = "";
            // ValidateChildren runs the validation of the emptied box before the row is selected
            // and Edit is clicked.
            form.ValidateChildren();
            VMStartupShutdownList list = Field<VMStartupShutdownList>(form, "mStartupOrderList");
            list.List.Items.Cast<ListViewItem>().First(i => list.List.GetItemTag(i) is HostHw.AutoStartManager.AutoPowerInfo
               && ((HostHw.AutoStartManager.AutoPowerInfo)list.List.GetItemTag(i)).Key == web01).Selected = true;

            // The handler is attached only around the click and removed in finally, so no later
            // test inherits it, even when the click throws.
            Application.Idle += close;
            try
            {
               Field<Button>(form, "mEditButton").PerformClick();
            }
            finally
            {
               Application.Idle -= close;
            }
         }
         // web01 takes the default delay, so its settings show the host's stored one.
         Assert.Equal("120", shownDelay);
      }

      [Fact]
      public void AddHostWizardSpecAddsTheHost()
      {
         // The wizard only builds the connect spec; the host is added through the datacenter's
         // host folder, then found by name among the hosts of its compute resources.
         Vmomi.Datacenter lab = (Vmomi.Datacenter)mService.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
         HostHw.ConnectSpec spec;
         using (AddHostWizard.NWz wizard = new AddHostWizard.NWz())
         {
            wizard.Hostname = "esx04.lab.local";
            wizard.Username = "root";
            wizard.Password = "hostpass";
            spec = wizard.GetConnectSpec();
         }
         lab.GetHostFolder().AddStandaloneHost(spec, null, true);

         Vmomi.HostSystem added = lab.GetHostFolder().GetChildEntity().OfType<Vmomi.ComputeResource>()
            .SelectMany(cr => cr.GetHost()).First(h => h.GetName() == "esx04.lab.local");
         // A network info that is not null shows the added host's configuration managers answer.
         Assert.NotNull(added.GetConfigManager().NetworkSystem.GetNetworkInfo());
      }

      [Fact]
      public void AdapterCheckedInTheWizardJoinsTheSwitch()
      {
         using (HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard wizard = AddAdapters(nic => nic == "vmnic3"))
         {
            // pNicArr holds the adapters the first page took; the helper ticked only vmnic3, and
            // it must be there.
            Assert.Contains(wizard.pNicArr, p => p.Device == "vmnic3");
         }
      }

      [Fact]
      public void PortGroupButtonsLeaveTheNamesFree()
      {
         // The info button sits 20 px left of its port group's box; one of the default button size
         // would cover the name.
         using (InfoButton button = new InfoButton())
         {
            Assert.True(button.Width <= 20);
         }
      }

      [Fact]
      public void DatastoreListTakenOffItsViewDisposes()
      {
         // The list is created outside the using block and disposed by hand. The order checked is:
         // service set, list added and given the host, then service cleared and list removed
         // before Dispose. No assert is made; the test passes when none of these steps throws.
         VpxClientCommon.DatastoreList list = new VpxClientCommon.DatastoreList();
         using (Form view = new Form())
         {
            list.VIService = mService;
            view.Controls.Add(list);
            list.SetManagedObject(Host);
            list.VIService = null;
            view.Controls.Remove(list);
            list.Dispose();
         }
      }

      [Fact]
      public void MigrationDialogOfAnOlderHostAddsItsAdapter()
      {
         // The older host's dialog sends the address without a mask.
         Vmomi.Datacenter lab = (Vmomi.Datacenter)mService.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
         using (AddHostWizard.NWz wizard = new AddHostWizard.NWz())
         {
            wizard.Hostname = "esx05.lab.local";
            wizard.Username = "root";
            wizard.Password = "hostpass";
            // esx05 is added as in the wizard test above, so the dialog below works on a newly
            // added host.
            lab.GetHostFolder().AddStandaloneHost(wizard.GetConnectSpec(), null, true);
         }
         Vmomi.HostSystem host = lab.GetHostFolder().GetChildEntity().OfType<Vmomi.ComputeResource>()
            .SelectMany(cr => cr.GetHost()).First(h => h.GetName() == "esx05.lab.local");
         using (HostConfig.Escher.FormVMotionConfig form = new HostConfig.Escher.FormVMotionConfig())
         {
            // Init must accept the host; the check box, port group and both addresses are then set
            // on the private controls.
            Assert.True(form.Init(host));
            Field<CheckBox>(form, "mCheckboxEnabled").Checked = true;
            Field<ComboBox>(form, "mPortGroups").SelectedItem = "VMkernel";
            Field<EvteTo.CustomControls.IPAddressEdit>(form, "mIPAddressEdit").AddressString = "10.0.1.55";
            Field<EvteTo.CustomControls.IPAddressEdit>(form, "mGatewayEdit").AddressString = "10.0.1.1";
            // OnOkClicked is private to FormPropertiesBase, and GetMethod on the derived type does
            // not return a base class's private member, so it is looked up on the base type and
            // invoked with a null sender.
            typeof(FormPropertiesBase).GetMethod("OnOkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
               .Invoke(form, new object[] { null, EventArgs.Empty });
         }
         HostHw.ConfigManager cm = host.GetConfigManager();
         // The address is read back from the VMotion system's selected adapter and the gateway
         // from the host's IP route config, two separate places one OK reaches.
         Assert.Equal("10.0.1.55", cm.VmotionSystem.GetNetConfig().SelectedVnic.Spec.Ip.IpAddress);
         Assert.Equal("10.0.1.1", cm.NetworkSystem.GetIpRouteConfig().DefaultGateway);
      }

      [Fact]
      public void StaticTargetOfTheHardwareAdapterIsKept()
      {
         HostHw.StorageSystem ss = Managers.StorageSystem;
         // Re-queried on each call and limited to the adapter whose IsSoftwareBased is false.
         Func<HostHw.InternetScsiHba> hba = () => ss.GetStorageDeviceInfo().HostBusAdapter.OfType<HostHw.InternetScsiHba>().First(h => !h.IsSoftwareBased);
         HostHw.InternetScsiHba.StaticTargetArray targets = new HostHw.InternetScsiHba.StaticTargetArray();
         using (HostConfig.iSCSIInitiators.PageiScsiStaticDiscovery page = new HostConfig.iSCSIInitiators.PageiScsiStaticDiscovery())
         using (HostConfig.iSCSIInitiators.FormAddStaticTarget dialog = new HostConfig.iSCSIInitiators.FormAddStaticTarget(ss, hba()))
         {
            page.StorageSystem = ss;
            page.iSCSIHba = hba();
            // The Add button must be enabled once the page has a storage system and an adapter.
            Assert.True(Field<Button>(page, "mAddButton").Enabled);
            // StaticTarget is cleared first; its getter, read after the fields are filled, gives
            // the target that is sent, and the dialog itself adds nothing.
            dialog.StaticTarget = null;
            Field<EvteTo.CustomControls.IPAddressEdit>(dialog, "miScsiServer").AddressString = "10.0.20.60";
            Field<TextBox>(dialog, "miScsiTargetName").Text = "iqn.2026-01.local.lab:storage.volume9";
            targets.Append(dialog.StaticTarget);
         }
         // The targets are added by the adapter's device name after both forms are disposed.
         ss.AddInternetScsiStaticTargets(hba().Device, targets, null);
         Assert.Contains(hba().ConfiguredStaticTarget, t => t.Address == "10.0.20.60" && t.IScsiName == "iqn.2026-01.local.lab:storage.volume9");
      }

      [Fact]
      public void SystemLogsOfAHostConnectionListAndShowTheHostsOwnLogs()
      {
         // A second session, straight to a host with certificate checks turned off; Globals.Vmomi
         // is reset and bound to it, and Dispose resets it again when the test ends.
         VcService service = new VcService("esx01");
         service.SSLSettings.IgnoreCertificates = true;
         service.Login(new LoginSpec("root", "hostsecret"));
         Globals.Vmomi.Reset();
         Globals.Vmomi.Initialize(service, delegate { });
         using (Form form = new Form())
         using (Host.SystemLog.SystemLogs logs = new Host.SystemLog.SystemLogs())
         {
            form.Controls.Add(logs);
            // The control is shown inside a form, OnFirstActive starts its loading, and DoEvents
            // lets queued messages run before the lists are read.
            form.Show();
            logs.OnFirstActive();
            Application.DoEvents();

            // The combo box must list exactly these two logs in this order, compared through each
            // item's ToString.
            Assert.Equal(new[] { "Host agent log (hostd.log)", "System messages (messages)" },
               Field<ComboBox>(logs, "mComboBoxLogs").Items.Cast<object>().Select(i => i.ToString()));
            // The list view is found by control name through Controls.Find, which searches all
            // nested controls when its second argument is true.
            Assert.Contains(((ListView)logs.Controls.Find("mListViewEx", true)[0]).Items.Cast<ListViewItem>(), i => i.Text.Contains("Host agent started"));
         }
      }

      [Fact]
      public void DiagnosticDataDialogOfAHostConnectionShowsTheFolderBox()
      {
         using (Admin.SaveDiagnosticDataForm form = new Admin.SaveDiagnosticDataForm())
         {
            // The host-client appearance is set before Show, so the layout checked is the one
            // shown for a host connection.
            form.SetAppearanceForHostClient();
            form.Show();
            // Walks from the folder text box up through each parent to the form; each control's
            // bounds must lie inside its parent's client area, and the control's name is the
            // failure message. If the box were not inside the form, c.Parent would become null and
            // the loop would throw.
            for (Control c = Field<TextBox>(form, "mTextBoxSelectedPath"); c != form; c = c.Parent)
            {
               Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), c.Name);
            }
         }
      }

      [Fact]
      public void SwapfileDatastoreChoiceWithoutADatastoreOnAHostOutsideAClusterIsRefused()
      {
         Vmomi.HostSystem esx03 = (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-23"];
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         using (VMSwapfileLocationForm form = new VMSwapfileLocationForm())
         {
            view.VIService = mService;
            view.SetObject(esx03);
            view.SwitchSoftwareLink(HostConfig.HostConfig.SoftwareConfigPage.VirtualMachineSwapfileLocation);
            // The form gets the compute resource the inventory gives for esx03, a host outside a
            // cluster, and the host itself.
            form.ComputeResource = mService.Inventory.ComputeResourceFor[esx03];
            form.HostSystem = esx03;
            form.Show();
            // Datastore is chosen, but no datastore is picked.
            Field<RadioButton>(form, "mRadioDatastore").Checked = true;

            ((Button)form.AcceptButton).PerformClick();

            // After the accept click DialogResult stays None, so the form stays open, and the
            // page's edit link is still enabled.
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.True(Field<EvteTo.CustomControls.LinkLabelEx>(view.CurrentPage, "staticLinkLabelEditLocation").Enabled);
         }
      }

      [Fact]
      public void SwapfilePageShowsTheClusterMessageAgainAfterAStandaloneHost()
      {
         Vmomi.HostSystem esx03 = (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-23"];
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            view.VIService = mService;
            // The page is opened for Host, then given esx03 and Host again without switching
            // links.
            view.SetObject(Host);
            view.SwitchSoftwareLink(HostConfig.HostConfig.SoftwareConfigPage.VirtualMachineSwapfileLocation);
            view.SetObject(esx03);
            TableLayoutPanel table = Field<TableLayoutPanel>(view.CurrentPage, "tableLayoutPanel");
            // For esx03 the cluster label is out of the table; after the move back to Host both
            // the label and its picture must be in the table again.
            Assert.DoesNotContain(Field<Label>(view.CurrentPage, "mLblHostInClusterInfo"), table.Controls.Cast<Control>());

            view.SetObject(Host);

            Assert.Contains(Field<Label>(view.CurrentPage, "mLblHostInClusterInfo"), table.Controls.Cast<Control>());
            Assert.Contains(Field<PictureBox>(view.CurrentPage, "pictureBoxInfo"), table.Controls.Cast<Control>());
         }
      }

      #endregion

      #region Rules

      [Fact]
      public void NetworkLabelsFollowTheLabelRule()
      {
         // The pattern is used as it stands, with no added anchors; a match on any substring would
         // pass, so the leading-space and double-space rejections hold only if the rule itself
         // spans the whole label.
         Regex label = new Regex(HostConfig.EthernetVSwitches.Util.NETWORK_LABEL);
         Assert.Matches(label, "VM Network");
         Assert.Matches(label, "Lab-Net_2");
         Assert.DoesNotMatch(label, " VM Network");
         Assert.DoesNotMatch(label, "VM  Network");
      }

      [Fact]
      public void IscsiNamesAndPortsAreChecked()
      {
         // Port checks at both edges: 3260 passes, 0 and 65536 fail, and text that is not a number
         // fails.
         Assert.True(HostConfig.iSCSIInitiators.Util.IsValidPort("3260"));
         Assert.False(HostConfig.iSCSIInitiators.Util.IsValidPort("0"));
         Assert.False(HostConfig.iSCSIInitiators.Util.IsValidPort("65536"));
         Assert.False(HostConfig.iSCSIInitiators.Util.IsValidPort("iscsi"));

         HostHw.StorageSystem storage = Managers.StorageSystem;
         string device = storage.GetStorageDeviceInfo().HostBusAdapter.OfType<HostHw.InternetScsiHba>().First().Device;
         // refused starts null and accepted starts as a non-null exception, so each assert shows
         // its callback ran and set the value, not just the initial one.
         Exception refused = null;
         // The callback receives the invocation; its Error is read right after each call returns.
         storage.UpdateInternetScsiName(device, "not an iscsi name", delegate(MethodInvocation m) { refused = m.Error; });
         Assert.NotNull(refused);
         Exception accepted = new Exception();
         storage.UpdateInternetScsiName(device, "iqn.2026-01.local.lab:esx01", delegate(MethodInvocation m) { accepted = m.Error; });
         Assert.Null(accepted);
      }

      [Fact]
      public void PartitionSizesComeFromTheirBlocks()
      {
         // 2048 blocks of 512 bytes: the size is end minus start, (2111 − 63) × 512 = 1,048,576
         // bytes.
         HostHw.DiskPartitionInfo.BlockRange range = new HostHw.DiskPartitionInfo.BlockRange();
         range.Partition = 1;
         range.Start = new HostHw.DiskDimensions.Lba { Block = 63, BlockSize = 512 };
         range.End = new HostHw.DiskDimensions.Lba { Block = 63 + 2048, BlockSize = 512 };
         Assert.Equal(1048576, HostConfig.DatastoresAndVolumes.Util.GetSizeOfBlockRange(range));

         HostHw.DiskPartitionInfo.Layout layout = new HostHw.DiskPartitionInfo.Layout();
         layout.Partition = new HostHw.DiskPartitionInfo.BlockRangeArray();
         layout.Partition.Append(range);
         // GetSizeOfPartition finds the range by partition number: 1 gives the same 1,048,576
         // bytes, and 2, absent from the layout, gives 0.
         Assert.Equal(1048576, HostConfig.DatastoresAndVolumes.Util.GetSizeOfPartition(layout, 1));
         Assert.Equal(0, HostConfig.DatastoresAndVolumes.Util.GetSizeOfPartition(layout, 2));
         // With no BlockSize given, LbaToBytes counts 512 bytes a block: 4,194,304 × 512 =
         // 2,147,483,648.
         Assert.Equal(2147483648L, HostConfig.DatastoresAndVolumes.Util.LbaToBytes(new HostHw.DiskDimensions.Lba { Block = 4194304 }));
      }

      [Fact]
      public void PartitionOfALayoutWithoutBlockSizeCountsBlocksOf512Bytes()
      {
         // Neither end gives a BlockSize, and the partition still comes to 2048 × 512 = 1,048,576
         // bytes.
         HostHw.DiskPartitionInfo.BlockRange range = new HostHw.DiskPartitionInfo.BlockRange();
         range.Partition = 1;
         range.Start = new HostHw.DiskDimensions.Lba { Block = 63 };
         range.End = new HostHw.DiskDimensions.Lba { Block = 63 + 2048 };
         HostHw.DiskPartitionInfo.Layout layout = new HostHw.DiskPartitionInfo.Layout();
         layout.Partition = new HostHw.DiskPartitionInfo.BlockRangeArray();
         layout.Partition.Append(range);
         Assert.Equal(1048576, HostConfig.DatastoresAndVolumes.Util.GetSizeOfPartition(layout, 1));
      }

      [Fact]
      public void StartupOrderComparerPutsHigherOrdersFirst()
      {
         // Orders 2, 5, 1 sorted by AutoPowerInfoComparer come out 5, 2, 1, highest first.
         HostHw.AutoStartManager.AutoPowerInfo[] infos =
         {
            new HostHw.AutoStartManager.AutoPowerInfo { StartOrder = 2 },
            new HostHw.AutoStartManager.AutoPowerInfo { StartOrder = 5 },
            new HostHw.AutoStartManager.AutoPowerInfo { StartOrder = 1 },
         };
         Array.Sort(infos, new AutoPowerInfoComparer());
         Assert.Equal(new[] { 5, 2, 1 }, infos.Select(i => i.StartOrder).ToArray());
      }

      [Fact]
      public void DnsNamesFollowTheDialogsFormats()
      {
         using (FormDNSConfig form = new FormDNSConfig())
         {
            // Both boxes are private ValidatingTextBox fields, and FormatValid checks the current
            // text by each box's own rule.
            EvteTo.CustomControls.ValidatingTextBox host = Field<EvteTo.CustomControls.ValidatingTextBox>(form, "mTextHostname");
            EvteTo.CustomControls.ValidatingTextBox domain = Field<EvteTo.CustomControls.ValidatingTextBox>(form, "mTextDomain");
            host.Text = "esx-01";
            Assert.True(host.FormatValid());
            // A hyphen inside a hostname is allowed; one at the start is not.
            host.Text = "-esx";
            Assert.False(host.FormatValid());
            domain.Text = "lab.local";
            Assert.True(domain.FormatValid());
            // A dotted domain passes; the single label "localhost" fails.
            domain.Text = "localhost";
            Assert.False(domain.FormatValid());
         }
      }

      [Fact]
      public void AddHostPageSplitsHostAndPort()
      {
         using (AddHostWizard.NWz wizard = new AddHostWizard.NWz())
         using (AddHostWizard.NWzConnectionSettings page = new AddHostWizard.NWzConnectionSettings(wizard))
         {
            // The Hostname setter splits off a trailing ":port": the getter then gives the name
            // alone and Port 903. A name without a port sets Port back to DEFAULT_PORT.
            page.Hostname = "esx04.lab.local:903";
            Assert.Equal("esx04.lab.local", page.Hostname);
            Assert.Equal(903, page.Port);
            page.Hostname = "esx04.lab.local";
            Assert.Equal(AddHostWizard.NWzConnectionSettings.DEFAULT_PORT, page.Port);
         }
         // A port set on the wizard is carried into the connect spec, which also has Force set.
         using (AddHostWizard.NWz wizard = new AddHostWizard.NWz())
         {
            wizard.Hostname = "esx04.lab.local";
            wizard.Port = 903;
            Assert.Equal(903, wizard.GetConnectSpec().Port);
            Assert.True(wizard.GetConnectSpec().Force);
         }
      }

      #endregion

      #region Add Adapter wizard

      /// <summary>Gives VM Network a failover order of its own, vSwitch0's: vmnic0 active, vmnic1 standby.</summary>
      private void GiveVmNetworkItsOwnFailoverOrder()
      {
         // VM Network's spec is a ValueClone of its current one and gets a ValueClone of
         // vSwitch0's order, so after UpdatePortGroup its order matches the switch's. VM Network
         // must already carry a NicTeaming policy, or the assignment throws.
         HostHw.VirtualSwitch vSwitch0 = Managers.NetworkSystem.GetNetworkInfo().Vswitch.First(s => s.Name == "vSwitch0");
         HostHw.PortGroup.Specification own = (HostHw.PortGroup.Specification)vSwitch0.Portgroup.First(p => p.Spec.Name == "VM Network").Spec.ValueClone();
         own.Policy.NicTeaming.NicOrder = (HostHw.NetworkPolicy.NicOrderPolicy)vSwitch0.Spec.Policy.NicTeaming.NicOrder.ValueClone();
         Managers.NetworkSystem.UpdatePortGroup("VM Network", own);
      }

      /// <summary>vSwitch0's Add Adapter wizard, past its first page with the adapters that match ticked.</summary>
      private HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard AddAdapters(Func<string, bool> ticked)
      {
         // Builds the wizard from one GetNetworkInfo: all switches, vSwitch0 as the one to change
         // and the host's physical adapters. OnActivate fills the adapter page; matching rows get
         // image index 1, and ValidateData then takes that state. The caller owns the returned
         // wizard and disposes it.
         HostHw.NetworkSystem ns = Managers.NetworkSystem;
         HostHw.NetworkInfo info = ns.GetNetworkInfo();
         HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard wizard =
            new HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard(ns, info.Vswitch, info.Vswitch.First(s => s.Name == "vSwitch0"), info.Pnic, info);
         HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNetworkAdapter adapters =
            Field<HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNetworkAdapter>(wizard, "mSelectNetworkAdapter");
         adapters.OnActivate();
         EvteTo.CustomControls.ListViewEx list = Field<EvteTo.CustomControls.ListViewEx>(adapters, "mAdapterList");
         // Only rows tagged with a PhysicalNic whose device passes ticked are changed; all others
         // stay as they are.
         foreach (ListViewItem row in list.Items.Cast<ListViewItem>().Where(
                     i => list.GetItemTag(i) is HostHw.PhysicalNic && ticked(((HostHw.PhysicalNic)list.GetItemTag(i)).Device)))
         {
            ((EvteTo.CustomControls.ImageObject)list.GetObject(row.SubItems[0])).ImageIndex = 1;
         }
         adapters.ValidateData();
         return wizard;
      }

      [Fact]
      public void FailoverOrderOfTheAddAdapterWizardIsSent()
      {
         using (HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard wizard = AddAdapters(nic => nic == "vmnic3"))
         {
            // Failover Order page: vmnic3 moved down under Standby Adapters.
            HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNicOrder order =
               Field<HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNicOrder>(wizard, "mSelectNicOrder");
            // CreateControl before OnActivate creates the order page's controls before it fills
            // the lists.
            order.CreateControl();
            order.OnActivate();
            EvteTo.CustomControls.ListViewEx failover = Field<EvteTo.CustomControls.ListViewEx>(order, "mFailoverAdaptersList");
            failover.Items.Cast<ListViewItem>().First(i => i.Text == "vmnic3").Selected = true;
            // The private Move Down handler is invoked by reflection on the page's runtime type,
            // with a null sender.
            order.GetType().GetMethod("mMoveDownButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(order, new object[] { null, EventArgs.Empty });
            // DoFinish sends the switch change; the order is read back from vSwitch0's spec.
            wizard.DoFinish();
         }
         HostHw.NetworkPolicy.NicOrderPolicy sent =
            Managers.NetworkSystem.GetNetworkInfo().Vswitch.First(s => s.Name == "vSwitch0").Spec.Policy.NicTeaming.NicOrder;
         Assert.Equal(new[] { "vmnic0" }, sent.ActiveNic.ToArray());
         // vmnic3, moved down once, lands first among the standby adapters, ahead of vmnic1, and
         // vmnic0 stays the only active one.
         Assert.Equal(new[] { "vmnic3", "vmnic1" }, sent.StandbyNic.ToArray());
      }

      [Fact]
      public void FailoverOrderOfAPortGroupInTheAddAdapterWizardIsSent()
      {
         GiveVmNetworkItsOwnFailoverOrder();
         using (HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard wizard = AddAdapters(nic => nic == "vmnic3"))
         {
            // Failover Order page, VM Network's row: vmnic3 moved down under Standby Adapters.
            HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNicOrder order =
               Field<HostConfig.EthernetVSwitches.AddAdapterWizard.SelectNicOrder>(wizard, "mSelectNicOrder");
            order.CreateControl();
            order.OnActivate();
            EvteTo.CustomControls.ListViewEx ports = Field<EvteTo.CustomControls.ListViewEx>(order, "mPortList");
            // The first row is deselected so that only VM Network's row is selected and the move
            // applies to that port group.
            ports.Items[0].Selected = false;
            ports.Items.Cast<ListViewItem>().First(i => i.Text == "VM Network").Selected = true;
            EvteTo.CustomControls.ListViewEx failover = Field<EvteTo.CustomControls.ListViewEx>(order, "mFailoverAdaptersList");
            failover.Items.Cast<ListViewItem>().First(i => i.Text == "vmnic3").Selected = true;
            order.GetType().GetMethod("mMoveDownButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(order, new object[] { null, EventArgs.Empty });
            wizard.DoFinish();
         }
         // Read from VM Network's own policy under vSwitch0, not from the switch's spec.
         HostHw.NetworkPolicy.NicOrderPolicy sent = Managers.NetworkSystem.GetNetworkInfo().Vswitch.First(s => s.Name == "vSwitch0")
            .Portgroup.First(p => p.Spec.Name == "VM Network").Spec.Policy.NicTeaming.NicOrder;
         Assert.Equal(new[] { "vmnic0" }, sent.ActiveNic.ToArray());
         Assert.Equal(new[] { "vmnic3", "vmnic1" }, sent.StandbyNic.ToArray());
      }

      [Fact]
      public void EveryAdapterAddedInTheWizardJoinsAPortGroupsOwnFailoverOrder()
      {
         GiveVmNetworkItsOwnFailoverOrder();
         using (HostConfig.EthernetVSwitches.AddAdapterWizard.AddAdapterWizard wizard = AddAdapters(nic => true))
         {
            // Every adapter is ticked and the order page is left untouched.
            wizard.DoFinish();
         }
         HostHw.NetworkPolicy.NicOrderPolicy sent = Managers.NetworkSystem.GetNetworkInfo().Vswitch.First(s => s.Name == "vSwitch0")
            .Portgroup.First(p => p.Spec.Name == "VM Network").Spec.Policy.NicTeaming.NicOrder;
         // The new adapters join VM Network's active list after vmnic0, vmnic3 ahead of vmnic2.
         Assert.Equal(new[] { "vmnic0", "vmnic3", "vmnic2" }, sent.ActiveNic.ToArray());
      }

      #endregion

      #region Storage names, advanced settings

      [Fact]
      public void DatastoreRenamedInPlaceToAnotherDatastoresNameIsRefused()
      {
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            view.VIService = mService;
            view.SetObject(Host);
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.Storage);
            // The Storage page's datastore list sits inside a private DatastoreView; the handler
            // records the last message it shows.
            VpxClientCommon.DatastoreList list = Field<VpxClientCommon.DatastoreView>(view.CurrentPage, "mDatastoreView").List;
            string shown = null;
            list.DisplayMsg += (sender, e) => shown = e.Text;
            ListViewItem nfs = list.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("nfs-iso"));

            // An in-place rename of the NFS row to storage1, a name another datastore already has;
            // datastore-13 must still be named "nfs-iso" and the message must name storage1.
            list.OnEndEdit(nfs, "storage1", null);

            Assert.Equal("nfs-iso", ((Vmomi.Datastore)mService.ManagedObjectIdentifiedBy["Datastore:datastore-13"]).GetName());
            Assert.Contains("storage1", shown);
         }
      }

      [Fact]
      public void AdvancedSettingsDialogSetsAChangedValueOnTheHost()
      {
         using (FormHostAdvancedSettings form = new FormHostAdvancedSettings())
         {
            form.Init(Host);
            // mSettings maps each AdvancedOption to its edit control; Mem.ShareScanTime is found
            // by the key's Name and its number box set to 90.
            Common.Controls.AdvancedSetting setting = Field<System.Collections.Generic.Dictionary<FormHostAdvancedSettings.AdvancedOption, Common.Controls.AdvancedSetting>>(
               form, "mSettings").First(p => p.Key.Name == "Mem.ShareScanTime").Value;
            setting.NumTxt.Text = "90";
            // The private OK handler is invoked by reflection with the form as sender.
            typeof(FormHostAdvancedSettings).GetMethod("OnOkClick", BindingFlags.Instance | BindingFlags.NonPublic)
               .Invoke(form, new object[] { form, EventArgs.Empty });
         }
         // Assert.Equal compares the int 90 with the object Value, so the stored value must be a
         // boxed Int32 equal to 90.
         Assert.Equal(90, Managers.AdvancedOption.QueryView("Mem.ShareScanTime")[0].Value);
      }

      [Fact]
      public void DetailsOfADatastoreRenamedInPlaceShowItsNewName()
      {
         using (Form form = new Form())
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            // The view is placed in a shown form so its controls have handles; the row is selected
            // so the details panel describes it.
            form.Controls.Add(view);
            form.Show();
            view.VIService = mService;
            view.SetObject(Host);
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.Storage);
            VpxClientCommon.DatastoreList list = Field<VpxClientCommon.DatastoreView>(view.CurrentPage, "mDatastoreView").List;
            ListViewItem nfs = list.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("nfs-iso"));
            nfs.Selected = true;

            list.OnEndEdit(nfs, "iso-store", null);

            // The first control of the details panel must carry the new name right after
            // OnEndEdit.
            Control details = Field<Panel>(view.CurrentPage, "mDetailsPanel").Controls[0];
            Assert.Equal("iso-store", Field<Label>(details, "mLabelDatastoreName").Text);
         }
      }

      [Fact]
      public void DatastorePropertiesClosedHearNoMoreStorageUpdates()
      {
         // The item info is filled by hand from storage1's summary and info, the VMFS data
         // included.
         Vmomi.Datastore ds = Host.GetDatastore().First(d => d.GetName() == "storage1");
         VpxClientCommon.DatastoreList.DatastoreItemInfo info = new VpxClientCommon.DatastoreList.DatastoreItemInfo();
         info.datastore = ds;
         info.summary = ds.GetSummary();
         info.info = ds.GetInfo();
         info.fsv = ((HostHw.VmfsDatastoreInfo)info.info).Vmfs;
         HostConfig.DatastoresAndVolumes.FormDatastoreDetails form = new HostConfig.DatastoresAndVolumes.FormDatastoreDetails();
         form.SetData(Managers.StorageSystem, info);
         // Closed, as the using of ShowDatastoreProperty disposes it.
         form.Dispose();
         // mStorage is read after Dispose and again after Refresh; the assert needs the same
         // reference both times, so nothing the refresh triggers replaces it.
         object shown = Field<object>(form, "mStorage");

         Managers.StorageSystem.Refresh();

         Assert.Same(shown, Field<object>(form, "mStorage"));
      }

      [Fact]
      public void FirewallLinkIsOfferedAgainAfterADisconnectedHost()
      {
         Vmomi.HostSystem esx03 = (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-23"];
         // esx03 is disconnected in this test's session before the view opens on it.
         esx03.Disconnect(null);
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            view.VIService = mService;
            view.SetObject(esx03);
            view.SwitchSoftwareLink(HostConfig.HostConfig.SoftwareConfigPage.SecurityProfile);
            // For the disconnected host the firewall link is disabled; after the view moves to the
            // connected Host on the same link it must be enabled again.
            Assert.False(Field<LinkLabel>(view.CurrentPage, "mlinkFirewallProperties").Enabled);

            view.SetObject(Host);

            Assert.True(Field<LinkLabel>(view.CurrentPage, "mlinkFirewallProperties").Enabled);
         }
      }

      [Fact]
      public void ProcessorsLinkIsOfferedAgainAfterTheHostReconnectedOnAnotherPage()
      {
         Vmomi.HostSystem esx03 = (Vmomi.HostSystem)mService.ManagedObjectIdentifiedBy["HostSystem:host-23"];
         esx03.Disconnect(null);
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            view.VIService = mService;
            view.SetObject(esx03);
            // The link is disabled while esx03 is disconnected; the view then leaves for Memory,
            // the host is reconnected, and coming back to Processors must enable the link.
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.Processors);
            Assert.False(Field<LinkButton>(view.CurrentPage, "mLinkProperties").Enabled);
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.Memory);

            esx03.Reconnect(null, null);
            view.SwitchHardwareLink(HostConfig.HostConfig.HardwareConfigPage.Processors);

            Assert.True(Field<LinkButton>(view.CurrentPage, "mLinkProperties").Enabled);
         }
      }

      [Fact]
      public void KernelPoolStaysReadOnlyWhenAnotherPoolChanges()
      {
         using (Form form = new Form())
         using (HostConfig.HostConfig view = new HostConfig.HostConfig())
         {
            form.Controls.Add(view);
            form.Show();
            view.VIService = mService;
            view.SetObject(Host);
            view.SwitchSoftwareLink(HostConfig.HostConfig.SoftwareConfigPage.SystemResourceAllocation);
            // kernel sits under the root's system node; with it selected the advanced edit link
            // must be disabled.
            TreeView tree = Field<TreeView>(view.CurrentPage, "mTreeResourcePools");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "system")
               .Nodes.Cast<TreeNode>().First(n => n.Text == "kernel");
            Assert.False(Field<LinkButton>(view.CurrentPage, "mAdvancedEditLink").Enabled);

            // A changed reservation of the console pool redraws the tree with kernel still selected.
            HostHw.SystemResourceInfo console = (HostHw.SystemResourceInfo)Host.GetSystemResources().Child
               .First(c => c.Key == "host/console").ValueClone();
            // The console pool's copy gets a new memory reservation and is sent with
            // UpdateSystemResources; afterwards kernel must still be selected and its link still
            // disabled.
            console.Config.MemoryAllocation.Reservation = 300;
            Host.UpdateSystemResources(console, null);

            Assert.Equal("kernel", tree.SelectedNode.Text);
            Assert.False(Field<LinkButton>(view.CurrentPage, "mAdvancedEditLink").Enabled);
         }
      }

      #endregion
   }
}
