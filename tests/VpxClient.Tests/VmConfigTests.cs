/*
 * Drives the virtual machine wizard and properties editor through scripted subclasses whose
 * OnShown fills in pages and clicks Next or OK. Each test then applies the result with CreateVm or
 * Reconfigure and reads the machine back from the service. Connect resets the program's Vmomi
 * globals and logs in again before a test uses the service. Walk, Find, Controls and Nodes are
 * depth-first searches that let tests reach inventory objects and private controls by name or
 * type. The last region checks the limit checker, the disk size control and the MAC address rules
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Vm.Device;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.VMConfig;
using Xunit;

namespace VpxClient.Tests
{
   // The virtual machine configuration: the new virtual machine wizard, the properties editor and
   // the configuration spec the stand-in applies, and the rules the editor checks (device limits,
   // disk sizes, MAC addresses). Tests that make controls run one after the other.
   [Collection("Controls")]
   public class VmConfigTests
   {
      #region Helpers

      /// <summary>
      /// Logs in to the stand-in (a fresh copy of its data file) and joins the program's globals
      /// to it; without a synchronization context the service calls back at once.
      /// </summary>
      private static VcService Connect()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         // Reset comes before Initialize, so Initialize binds the globals to this new service
         // rather than finding them already set up.
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Exception error = null;
         // Any error handed to the callback is captured and asserted null. A failed join then
         // fails the test here, not later inside a control.
         Globals.Vmomi.Initialize(service, delegate(Exception ex) { error = ex; });
         Assert.Null(error);
         return service;
      }

      /// <summary>
      /// Lazily yields the entity and then its children, depth first. A folder gives its child
      /// entities, a datacenter its host and vm folders, and a compute resource its hosts and then
      /// its resource pool. Other types give nothing more, and null children are skipped. Resource
      /// pools are not entered, so machines are reached only through folders.
      /// </summary>
      private static IEnumerable<ManagedEntity> Walk(ManagedEntity e)
      {
         yield return e;
         IEnumerable<ManagedEntity> children = new ManagedEntity[0];
         if (e is Folder) children = ((Folder)e).GetChildEntity().Cast<ManagedEntity>();
         else if (e is Datacenter) children = new ManagedEntity[] { ((Datacenter)e).GetHostFolder(), ((Datacenter)e).GetVmFolder() };
         else if (e is ComputeResource) children = ((ComputeResource)e).GetHost().Cast<ManagedEntity>()
                                                 .Concat(new ManagedEntity[] { ((ComputeResource)e).GetResourcePool() });
         foreach (ManagedEntity child in children.Where(c => c != null))
         {
            foreach (ManagedEntity x in Walk(child)) yield return x;
         }
      }

      private static T Find<T>(VcService service, string name) where T : ManagedEntity
      {
         // Returns the first entity of type T, in walk order, whose name matches. First throws if
         // there is none, which fails the test. For example, Find<Folder>(service, "vm") gives the
         // first folder named vm that the walk meets.
         return Walk(service.ServiceInstanceContent.RootFolder).OfType<T>().First(e => e.GetName() == name);
      }

      private static IEnumerable<Control> Controls(Control parent)
      {
         // Yields every descendant control, each parent before its children, so a test can find a
         // form's private controls by name or type.
         foreach (Control c in parent.Controls)
         {
            yield return c;
            foreach (Control x in Controls(c)) yield return x;
         }
      }

      private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
      {
         foreach (TreeNode n in nodes)
         {
            yield return n;
            foreach (TreeNode x in Nodes(n.Nodes)) yield return x;
         }
      }

      /// <summary>
      /// The new virtual machine wizard that, once shown, goes through its pages as a user who
      /// takes the typical path would: it names the machine, picks the cluster, keeps the other
      /// defaults and finishes.
      /// </summary>
      private class ScriptedNewVmWizard : NWz
      {
         /// <summary>
         /// Records the type name of the visible page at each step, or "" when none is found, so a
         /// failing Run can say how far the wizard got.
         /// </summary>
         public readonly List<string> Pages = new List<string>();
         public string Name = "config-test-vm";

         public ScriptedNewVmWizard() : base(NWzModes.Normal) { }

         protected override void OnShown(EventArgs e)
         {
            base.OnShown(e);
            // Clicks Next at most 30 times and stops once the form is no longer visible. A page
            // that will not advance therefore ends the loop instead of hanging the test.
            for (int i = 0; i < 30 && Visible; i++)
            {
               // The current page is taken to be the first visible control whose parent is named
               // pnlPage.
               Control page = Controls(this).FirstOrDefault(c => c.Visible && c.Parent != null && c.Parent.Name == "pnlPage");
               string pageName = page == null ? "" : page.GetType().Name;
               Pages.Add(pageName);
               if (pageName == "NWzNameLocPage")
               {
                  Controls(page).OfType<TextBox>().First(t => t.Name == "txtName").Text = Name;
               }
               if (pageName == "NWzHostClusterPage")
               {
                  TreeView tree = Controls(page).OfType<TreeView>().First(t => t.Visible);
                  tree.ExpandAll();
                  tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == "Production Cluster");
               }
               btnNext.PerformClick();
            }
         }
      }

      /// <summary>
      /// The properties editor that, once shown, changes the type of the SCSI controller as its
      /// page does (the replacement copies the old controller's place) and clicks OK.
      /// </summary>
      private class ScriptedConfigEditor : ConfigEditor
      {
         public ScriptedConfigEditor(VirtualMachine vm) : base(vm, new ArrayList()) { }

         protected override void OnShown(EventArgs e)
         {
            base.OnShown(e);
            EvteTo.CustomControls.ListViewEx list = Controls(this).OfType<EvteTo.CustomControls.ListViewEx>()
                                                                  .First(l => l.Name == "mListViewHardware");
            ListViewItem row = list.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("SCSI Controller"));
            // Leaves only the controller's row selected before its spec is changed.
            foreach (ListViewItem i in list.Items) i.Selected = i == row;
            // The row's Tag holds an ItemInfo, and that object's own Tag is the HardwareItemCookie
            // that carries the device spec being edited.
            HardwareItemCookie cookie = (HardwareItemCookie)((EvteTo.CustomControls.ItemInfo)row.Tag).Tag;
            VirtualSCSIController old = (VirtualSCSIController)cookie.spec.Device;
            VirtualSCSIController bus = VirtualBusLogicController.NewInstance();
            // The new controller copies the old one's bus number, controller key, shared bus flag
            // and unit number, but not its Key. The test that uses this editor checks that the
            // disk ends up on the replacement's key.
            bus.BusNumber = old.BusNumber;
            bus.ControllerKey = old.ControllerKey;
            bus.SharedBus = old.SharedBus;
            bus.UnitNumber = old.UnitNumber;
            MarkForReplacement(cookie, bus);
            Controls(this).OfType<Button>().First(b => b.Name == "btnOK").PerformClick();
         }
      }

      /// <summary>The properties editor that, once shown, does what the test asks on it and clicks OK.</summary>
      private class EditorThatDoes : ConfigEditor
      {
         private readonly Action<ConfigEditor> mWork;

         public EditorThatDoes(VirtualMachine vm, Action<ConfigEditor> work) : base(vm, new ArrayList()) { mWork = work; }

         protected override void OnShown(EventArgs e)
         {
            base.OnShown(e);
            // The work runs after base.OnShown, so the editor's pages and controls exist when it
            // searches for them.
            mWork(this);
            // OK is pressed after the work, so Run returns OK and OutSpec carries the edits.
            Controls(this).OfType<Button>().First(b => b.Name == "btnOK").PerformClick();
         }
      }

      /// <summary>A disk added as the wizards add one: a new file on the datastore, which the server names.</summary>
      private static VirtualDeviceSpec NewDisk(string datastore, int controllerKey, long capacityInKB)
      {
         // The backing file name is the bracketed datastore name only, so the server chooses the
         // path; the tests below see names such as "[storage1] web02/web02_1.vmdk". The add
         // operation with the create file operation asks for a new disk file, not an existing one.
         // capacityInKB is in kilobytes.
         VirtualDisk disk = VirtualDisk.NewInstance();
         disk.ControllerKey = controllerKey;
         disk.CapacityInKB = capacityInKB;
         VirtualDisk.FlatVer2BackingInfo backing = VirtualDisk.FlatVer2BackingInfo.NewInstance();
         backing.FileName = "[" + datastore + "]";
         backing.DiskMode = "persistent";
         disk.Backing = backing;
         VirtualDeviceSpec add = VirtualDeviceSpec.NewInstance();
         add.Operation_ = VirtualDeviceSpec.Operation.add;
         add.FileOperation_ = VirtualDeviceSpec.FileOperation.create;
         add.Device = disk;
         return add;
      }

      /// <summary>What the Browse dialog for a disk lists in the datastore folder given.</summary>
      private static List<string> ListedDisks(Datastore ds, string folder)
      {
         // The explorer is placed on a shown form, so its controls exist before the folder is
         // opened. Disposing the form at the end of the using also disposes the explorer.
         using (Form window = new Form())
         {
            var explorer = new VpxClientCommon.DatastoreBrowserClient.DatastoreExplorerControl();
            window.Controls.Add(explorer);
            window.Show();
            var browsers = new Dictionary<Datastore, Vmomi.Host.DatastoreBrowser>();
            browsers[ds] = ds.GetBrowser();
            // Only the one datastore, mapped to its own browser, is offered to the explorer.
            explorer.SetDatastores(browsers);
            explorer.FileType = VpxClientCommon.DatastoreBrowserClient.SearchFileTypes.VmDisk;
            // Under the disk file type the list also holds subfolders: a later test finds web02
            // and web02_1 at the datastore root.
            explorer.OpenFolder(folder);
            // Returns the Text of each item in the mFileList view, in the order the view holds
            // them.
            return Controls(explorer).OfType<ListView>().First(l => l.Name == "mFileList")
                                     .Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
         }
      }

      #endregion

      #region The jobs

      [Fact]
      public void AMachineMadeFromTheNewVmWizardsSpecAppearsInTheInventory()
      {
         VcService service = Connect();
         Folder vmFolder = Find<Folder>(service, "vm");
         using (ScriptedNewVmWizard wizard = new ScriptedNewVmWizard())
         {
            wizard.Service = service;
            wizard.mDefaultFolder = vmFolder;
            // The destination is the vm folder, and it is forced; the asserts below expect the
            // machine among that folder's children.
            wizard.mForceFolder = true;
            // If the wizard does not finish, the message lists the pages it visited, which names
            // the page where the script stopped.
            Assert.True(wizard.Run(null), "the wizard did not finish: " + string.Join(", ", wizard.Pages));
            Assert.Contains("NWzSummaryPage", wizard.Pages);

            // As the New Virtual Machine command does when the wizard finishes.
            Task task = wizard.OutFolder.CreateVm(wizard.OutConfig, wizard.OutResPool, wizard.OutPinHost);
            // Callbacks run inline, so the task has finished by now and its Result already holds
            // the new machine.
            VirtualMachine vm = (VirtualMachine)task.GetInfo().Result;

            Assert.Equal("config-test-vm", vm.GetName());
            // The machine must show up in the folder's children, in the client's inventory and
            // among its resource pool's machines.
            Assert.Contains(vm, vmFolder.GetChildEntity().Cast<ManagedEntity>());
            Assert.NotNull(service.Inventory.GetNode(vm));
            Assert.Contains(vm, vm.GetResourcePool().GetVm().Cast<VirtualMachine>());
            VirtualDeviceArray devices = vm.GetConfig().Hardware.Device;
            VirtualDisk disk = devices.OfType<VirtualDisk>().Single();
            // The disk's ControllerKey must match the Key of a SCSI controller in the same device
            // list.
            Assert.IsAssignableFrom<VirtualSCSIController>(devices.First(d => d.Key == disk.ControllerKey));
            Assert.StartsWith("[", ((VirtualDevice.FileBackingInfo)disk.Backing).FileName);
            Assert.Single(devices.OfType<VirtualEthernetCard>());
            Assert.Single(devices.OfType<VirtualCdrom>());
         }
      }

      [Fact]
      public void AReconfigureAddsADiskAndTakesItsSpaceFromTheDatastore()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         Datastore ds = vm.GetDatastore()[0];
         // Free space is read before the reconfigure so the drop can be measured afterwards.
         long free = ds.GetSummary().FreeSpace;
         VirtualSCSIController scsi = vm.GetConfig().Hardware.Device.OfType<VirtualSCSIController>().First();

         // The spec the editor starts from, with one disk added as the add-hardware wizard does.
         Vmomi.Vm.ConfigSpec spec = ConfigHelpers.CreateSpec(vm.GetConfig());
         spec.DeviceChange = new VirtualDeviceSpecArray();
         // 2 * 1024 * 1024 KB is 2 GB, placed on the machine's first SCSI controller.
         spec.DeviceChange.Append(NewDisk(ds.GetName(), scsi.Key, 2 * 1024 * 1024));
         vm.Reconfigure(spec);

         VirtualDisk[] disks = vm.GetConfig().Hardware.Device.OfType<VirtualDisk>().ToArray();
         Assert.Equal(2, disks.Length);
         VirtualDisk added = disks.Single(d => d.CapacityInKB == 2 * 1024 * 1024);
         Assert.Equal(scsi.Key, added.ControllerKey);
         // The server names the new file after the machine with a _1 suffix; a later test shows
         // web02.vmdk already in that folder.
         Assert.Equal("[storage1] web02/web02_1.vmdk", ((VirtualDevice.FileBackingInfo)added.Backing).FileName);
         // Free space is in bytes. The drop is 2 * 1024^3 = 2147483648 bytes, the disk's full
         // capacity.
         Assert.Equal(2L * 1024 * 1024 * 1024, free - ds.GetSummary().FreeSpace);
      }

      [Fact]
      public void ADiskAddedAfterARenameGoesToTheMachinesFolderWhereTheBrowserListsIt()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         // The rename changes the machine's name only. Its files stay in the web02 folder, so the
         // new disk goes to web02/web02_1.vmdk, not to a web02r folder.
         vm.Rename("web02r");
         // A 2 GB disk added in the renamed machine's editor, as the add-hardware wizard does.
         Vmomi.Vm.ConfigSpec spec = ConfigHelpers.CreateSpec(vm.GetConfig());
         spec.DeviceChange = new VirtualDeviceSpecArray();
         spec.DeviceChange.Append(NewDisk("storage1", vm.GetConfig().Hardware.Device.OfType<VirtualSCSIController>().First().Key, 2 * 1024 * 1024));
         vm.Reconfigure(spec);

         VirtualDisk added = vm.GetConfig().Hardware.Device.OfType<VirtualDisk>().Single(d => d.CapacityInKB == 2 * 1024 * 1024);
         Assert.Equal("[storage1] web02/web02_1.vmdk", ((VirtualDevice.FileBackingInfo)added.Backing).FileName);
         // The browser must list both disks of that folder, the old one and the new one, in this
         // order.
         Assert.Equal(new[] { "web02.vmdk", "web02_1.vmdk" }, ListedDisks(vm.GetDatastore()[0], "[storage1] web02"));
      }

      [Fact]
      public void ANewMachineNamedAsARenamedOneGetsAFolderOfItsOwn()
      {
         VcService service = Connect();
         VirtualMachine web02 = Find<VirtualMachine>(service, "web02");
         // After the rename, no machine in the inventory is called web02, yet the web02 folder on
         // storage1 still holds the renamed machine's files.
         web02.Rename("web02r");
         // The new virtual machine wizard's typical spec for web02 on storage1: the datastore only,
         // a SCSI controller and a disk on it.
         Vmomi.Vm.ConfigSpec spec = new Vmomi.Vm.ConfigSpec();
         spec.Name = "web02";
         spec.GuestId = "otherLinuxGuest";
         spec.Files = new Vmomi.Vm.FileInfo { VmPathName = "[storage1]" };
         VirtualDeviceSpec scsi = VirtualDeviceSpec.NewInstance();
         scsi.Operation_ = VirtualDeviceSpec.Operation.add;
         // -42 is a temporary key that is valid only within this spec. The disk names it as its
         // controller, and the server gives both devices real keys.
         scsi.Device = new VirtualLsiLogicController { Key = -42, BusNumber = 0 };
         spec.DeviceChange.Append(scsi);
         spec.DeviceChange.Append(NewDisk("storage1", -42, 1024 * 1024));
         Task task = ((Folder)web02.GetParent()).CreateVm(spec, web02.GetResourcePool(), null);
         VirtualMachine vm = (VirtualMachine)task.GetInfo().Result;

         // The web02 folder is taken, so the new machine gets a web02_1 folder while its .vmx
         // keeps the machine's name.
         Assert.Equal("[storage1] web02_1/web02.vmx", vm.GetConfig().Files.VmPathName);
         List<string> top = ListedDisks(vm.GetDatastore()[0], "[storage1]");
         // Assert.Single with a value checks that each folder name appears exactly once at the
         // datastore root.
         Assert.Single(top, "web02");
         Assert.Single(top, "web02_1");
         // The new folder holds only the new disk, which is named after the machine (web02), not
         // after the folder.
         Assert.Equal(new[] { "web02.vmdk" }, ListedDisks(vm.GetDatastore()[0], "[storage1] web02_1"));
      }

      [Fact]
      public void AScsiControllerOfAnotherTypeTakesTheDisksOfTheOneItReplaces()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         using (ScriptedConfigEditor editor = new ScriptedConfigEditor(vm))
         {
            editor.VIService = Globals.Vmomi.Service;
            // Run shows the editor; the scripted OnShown swaps the controller and clicks OK, so
            // Run returns OK.
            Assert.Equal(DialogResult.OK, editor.Run(null));
            // As the Edit Settings command does when the editor closes with OK.
            vm.Reconfigure(editor.OutSpec);
         }
         VirtualDeviceArray devices = vm.GetConfig().Hardware.Device;
         VirtualSCSIController scsi = devices.OfType<VirtualSCSIController>().Single();
         Assert.IsType<VirtualBusLogicController>(scsi);
         // The only disk must now point at the replacement's key, so it has moved off the removed
         // controller.
         Assert.Equal(scsi.Key, devices.OfType<VirtualDisk>().Single().ControllerKey);
      }

      [Fact]
      public void AGenericScsiDeviceShowsItsBusNodeWhenTheHostOffersNoPassthroughOption()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         // A host's tape drive passed through to the machine, on its SCSI controller.
         Vmomi.Vm.ConfigSpec add = new Vmomi.Vm.ConfigSpec();
         VirtualDeviceSpec tape = VirtualDeviceSpec.NewInstance();
         tape.Operation_ = VirtualDeviceSpec.Operation.add;
         tape.Device = VirtualSCSIPassthrough.NewInstance();
         // Puts the device on the machine's first SCSI controller; no unit number is set in the
         // spec.
         tape.Device.ControllerKey = vm.GetConfig().Hardware.Device.OfType<VirtualSCSIController>().First().Key;
         tape.Device.Backing = new VirtualSCSIPassthrough.DeviceBackingInfo { DeviceName = "vmhba0:6:0" };
         add.DeviceChange.Append(tape);
         vm.Reconfigure(add);
         // Read back after the reconfigure, so UnitNumber is the one the configuration holds.
         VirtualSCSIPassthrough added = vm.GetConfig().Hardware.Device.OfType<VirtualSCSIPassthrough>().Single();
         Exception error = null;
         using (EditorThatDoes editor = new EditorThatDoes(vm, e =>
         {
            // The host's options have no generic SCSI device option.
            VirtualDeviceOptionArray options = e.Options.HardwareOptions.VirtualDeviceOption;
            // The option is removed from e.Options before the row is selected, so the device page
            // is built without it.
            options.Remove(options.OfType<VirtualSCSIPassthroughOption>().Single());
            EvteTo.CustomControls.ListViewEx list = Controls(e).OfType<EvteTo.CustomControls.ListViewEx>().First(l => l.Name == "mListViewHardware");
            // Selecting the row builds its page. Record.Exception captures any exception so it can
            // be asserted after Run instead of escaping from the event.
            error = Record.Exception(() => { foreach (ListViewItem i in list.Items) i.Selected = i.Text.StartsWith("SCSI Device"); });
            // A page that threw can't be left, so the editor is closed as Cancel.
            if (error != null) e.Close();
         }))
         {
            editor.VIService = Globals.Vmomi.Service;
            DialogResult result = editor.Run(null);
            Assert.Null(error);
            Assert.Equal(DialogResult.OK, result);
            // The heading is built from bus 0 and the device's unit number; for example, unit 3
            // gives "(SCSI 0:3)".
            Assert.Equal("(SCSI 0:" + added.UnitNumber + ")", editor.HPHeading2);
         }
      }

      [Fact]
      public void StayingOnInStandbyIsKept()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         using (EditorThatDoes editor = new EditorThatDoes(vm, e =>
         {
            ((TabControl)Controls(e).First(c => c.Name == "tabs")).SelectedIndex = 1;
            EvteTo.CustomControls.ListViewEx options = Controls(e).OfType<EvteTo.CustomControls.ListViewEx>().First(l => l.Name == "mListOptions");
            foreach (ListViewItem i in options.Items) i.Selected = options.GetItemTag(i) is OPPowerManagement;
            // Of the visible radio buttons, the first whose name ends in Continue is checked.
            Controls(e).OfType<RadioButton>().First(r => r.Visible && r.Name.EndsWith("Continue")).Checked = true;
         }))
         {
            editor.VIService = Globals.Vmomi.Service;
            Assert.Equal(DialogResult.OK, editor.Run(null));
            // As the Edit Settings command does when the editor closes with OK.
            vm.Reconfigure(editor.OutSpec);
         }
         // The saved configuration must hold powerOnSuspend as its standby action.
         Assert.Equal("powerOnSuspend", vm.GetConfig().DefaultPowerOps.StandbyAction);
      }

      [Fact]
      public void AnUnlimitedCpuLimitStaysUnlimitedWhenOkIsPressedOnAnotherTab()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web01");
         using (EditorThatDoes editor = new EditorThatDoes(vm, e =>
         {
            TabControl tabs = (TabControl)Controls(e).First(c => c.Name == "tabs");
            // Shares are changed on tab 2 and then tab 0 is selected, so OK is pressed while
            // another tab is showing. The assert below requires the CPU limit of -1, unlimited, to
            // survive this.
            tabs.SelectedIndex = 2;
            Controls(e).OfType<ComboBox>().First(c => c.Visible && c.Name == "mCbxShares").SelectedItem = "Low";
            tabs.SelectedIndex = 0;
         }))
         {
            editor.VIService = Globals.Vmomi.Service;
            Assert.Equal(DialogResult.OK, editor.Run(null));
            vm.Reconfigure(editor.OutSpec);
         }
         Vmomi.ResourceAllocationInfo cpu = vm.GetConfig().CpuAllocation;
         Assert.Equal(Vmomi.SharesInfo.Level.low, cpu.Shares.Level_);
         Assert.Equal(-1L, cpu.Limit);
      }

      [Fact]
      public void ANetworkAdaptersNewNetworkReachesTheServer()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         // A second adapter, on the network the server names in its backing.
         Vmomi.Vm.ConfigSpec add = new Vmomi.Vm.ConfigSpec();
         VirtualDeviceSpec card = VirtualDeviceSpec.NewInstance();
         card.Operation_ = VirtualDeviceSpec.Operation.add;
         card.Device = VirtualPCNet32.NewInstance();
         // Only the network's name is given in the backing.
         card.Device.Backing = new VirtualEthernetCard.NetworkBackingInfo { DeviceName = "VM Network" };
         add.DeviceChange.Append(card);
         vm.Reconfigure(add);
         using (EditorThatDoes editor = new EditorThatDoes(vm, e =>
         {
            EvteTo.CustomControls.ListViewEx list = Controls(e).OfType<EvteTo.CustomControls.ListViewEx>().First(l => l.Name == "mListViewHardware");
            // Picks the adapter added just above by its row text, the second one.
            foreach (ListViewItem i in list.Items) i.Selected = i.Text == "Network Adapter 2";
            // mCmbModern is the visible network combo box on that adapter's page.
            Controls(e).OfType<ComboBox>().First(c => c.Visible && c.Name == "mCmbModern").SelectedItem = "Backup Network";
         }))
         {
            editor.VIService = Globals.Vmomi.Service;
            Assert.Equal(DialogResult.OK, editor.Run(null));
            vm.Reconfigure(editor.OutSpec);
         }
         // Last() takes the adapter added last, the one edited in the editor.
         VirtualEthernetCard.NetworkBackingInfo backing = (VirtualEthernetCard.NetworkBackingInfo)vm.GetConfig().Hardware.Device.OfType<VirtualEthernetCard>().Last().Backing;
         Assert.Equal("Backup Network", backing.DeviceName);
         // The backing's Network reference must also name the new network, not just its
         // DeviceName.
         Assert.Equal("Backup Network", backing.Network.GetName());
      }

      [Fact]
      public void MasksTypedInTheCpuidDialogForLevelsTheMachineLacksAreSaved()
      {
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         // Each mask is 32 characters. The eax mask puts four 0s first and 28 '-' after them; the
         // edx mask puts 28 '-' first and four 1s at the end.
         string intelMask = "0000" + new string('-', 28);
         string amdMask = new string('-', 28) + "1111";
         using (EditorThatDoes editor = new EditorThatDoes(vm, e =>
         {
            // As the CPUID Mask button of the options page opens it: web02 has no masks of its own.
            using (CPUID dialog = new CPUID(e))
            {
               dialog.Show();
               TabControl tabs = Controls(dialog).OfType<TabControl>().First();
               foreach (string[] edit in new[] { new[] { "listIntel", "eax", intelMask }, new[] { "listAMD", "edx", amdMask } })
               {
                  // Each vendor list sits on its own tab, Intel on 0 and AMD on 1, and that tab is
                  // selected before its list is edited.
                  tabs.SelectedIndex = edit[0] == "listIntel" ? 0 : 1;
                  EvteTo.CustomControls.ListViewEx list = Controls(dialog).OfType<EvteTo.CustomControls.ListViewEx>().First(l => l.Name == edit[0]);
                  ListViewItem row = list.Items.Cast<ListViewItem>().First(i => i.Text == edit[1]);
                  // CreateTextBox opens an inline editor on column 1 of the register's row; it is
                  // the list's only TextBox. FinishPendingInlineEditing commits the typed text to
                  // the row.
                  list.CreateTextBox(row, 1);
                  Controls(list).OfType<TextBox>().Single().Text = edit[2];
                  list.FinishPendingInlineEditing();
               }
               Controls(dialog).OfType<Button>().First(b => b.Name == "btnOK").PerformClick();
            }
         }))
         {
            editor.VIService = Globals.Vmomi.Service;
            Assert.Equal(DialogResult.OK, editor.Run(null));
            vm.Reconfigure(editor.OutSpec);
         }
         // Only level 1 entries are read; web02 has no masks of its own, so the entries come from
         // the dialog.
         Vmomi.Host.CpuIdInfo[] levels = vm.GetConfig().CpuFeatureMask.Where(l => l.Level == 1).ToArray();
         // The saved masks contain ':' separators, which are removed before comparing. The Intel
         // entry has no vendor; the AMD entry's vendor matches AMD in any letter case.
         Assert.Equal(intelMask, levels.Single(l => string.IsNullOrEmpty(l.Vendor)).Eax.Replace(":", ""));
         Assert.Equal(amdMask, levels.Single(l => string.Equals(l.Vendor, "AMD", StringComparison.OrdinalIgnoreCase)).Edx.Replace(":", ""));
      }

      [Fact]
      public void TheCdromPageFindsTheIsoImagesOfADatastore()
      {
         VcService service = Connect();
         using (ConfigEditor editor = new ConfigEditor(Find<VirtualMachine>(service, "web02"), new ArrayList()))
         {
            VpxClientCommon.DatastoreBrowserClient.SearchFileTypes iso = VpxClientCommon.DatastoreBrowserClient.SearchFileTypes.ISO;
            // True only for the .iso that exists. A missing .iso and a .flp file are both refused
            // when the ISO file type is asked for.
            Assert.True(editor.mDatastoreBrowserUI.CheckIfFileExists("[nfs-iso] iso/linux-install.iso", iso));
            Assert.False(editor.mDatastoreBrowserUI.CheckIfFileExists("[nfs-iso] iso/missing.iso", iso));
            Assert.False(editor.mDatastoreBrowserUI.CheckIfFileExists("[nfs-iso] floppy/drivers.flp", iso));
         }
      }

      #endregion

      #region The rules

      [Fact]
      public void TheLimitCheckerTakesTheHostsLimitsAndRefusesAFifthNetworkAdapter()
      {
         VcService service = Connect();
         VirtualMachine web02 = Find<VirtualMachine>(service, "web02");
         using (ConfigEditor editor = new ConfigEditor(web02, new ArrayList()))
         {
            // The checker is built over the editor, so the limits it reports must come through the
            // editor.
            ConfigLimitChecker limits = new ConfigLimitChecker(editor);
            Assert.Equal(4, limits.MaximumSCSIControllers);
            Assert.Equal(4, limits.MaximumEthernetCards);
            Assert.Equal(1, limits.MaximumSoundCards);
            Assert.Equal(2, limits.MaximumIDEperBus);
            Assert.Equal(15, limits.MaximumSCSIperBus);
            Assert.True(limits.AllowAdd);
            Assert.False(limits.AllowHotAdd);
            Assert.True(limits.IsDeviceAllowed(typeof(VirtualDiskOption)));
            Assert.True(limits.IsDeviceAllowed(typeof(VirtualEthernetCardOption)));

            // web02 has one adapter; with three more in the editor's spec it has the most it may.
            for (int i = 0; i < 3; i++)
            {
               VirtualDeviceSpec add = VirtualDeviceSpec.NewInstance();
               add.Operation_ = VirtualDeviceSpec.Operation.add;
               add.Device = VirtualPCNet32.NewInstance();
               // The keys -100, -101 and -102 keep the three new adapters apart within the spec.
               add.Device.Key = -100 - i;
               editor.OutSpec.DeviceChange.Append(add);
            }
            string reason = "";
            // One existing adapter plus three pending makes four, the maximum, so a fifth is
            // refused and a reason is filled in. A serial port is still allowed.
            Assert.False(limits.IsDeviceAllowed(typeof(VirtualEthernetCardOption), ref reason));
            Assert.False(string.IsNullOrEmpty(reason));
            Assert.True(limits.IsDeviceAllowed(typeof(VirtualSerialPortOption)));
         }
      }

      [Fact]
      public void DiskSizesShowInMegabytesBelowAGigabyteAndReadBackInBytes()
      {
         Connect();
         using (DiskCapControl cap = new DiskCapControl())
         {
            // The range runs from 1 MB to 2048 GB. Setting 4096 GB at the end throws.
            cap.SetRange(Constants.Megabyte, 2048L * Constants.Gigabyte);
            ComboBox units = Controls(cap).OfType<ComboBox>().Single();
            NumericUpDown number = Controls(cap).OfType<NumericUpDown>().Single();
            // 512 MB is under a gigabyte, so the control shows 512 with MB selected (index 0) and
            // reads back the same byte count.
            cap.Value = 512 * Constants.Megabyte;
            Assert.Equal(0, units.SelectedIndex);                 // MB
            Assert.Equal(512m, number.Value);
            Assert.Equal(512 * Constants.Megabyte, cap.Value);
            // 5 GB + 512 MB is shown as 5.5 with GB selected (index 1) and read back as the exact
            // byte count.
            cap.Value = 5 * Constants.Gigabyte + 512 * Constants.Megabyte;
            Assert.Equal(1, units.SelectedIndex);                 // GB
            Assert.Equal(5.5m, number.Value);
            Assert.Equal(5 * Constants.Gigabyte + 512 * Constants.Megabyte, cap.Value);
            Assert.Throws<Exception>(() => cap.Value = 4096L * Constants.Gigabyte);
         }
      }

      [Fact]
      public void ASizeTypedAfterARefusalIsTheSizeUsed()
      {
         Connect();
         using (DiskCapControl cap = new DiskCapControl())
         {
            // As the hard disk page sets it up; the user types into the number box.
            cap.SetRange(Constants.Megabyte, 256L * Constants.Gigabyte);
            cap.Value = 8 * Constants.Gigabyte;
            TextBox typed = Controls(cap).OfType<TextBox>().Single();
            // 99999 is typed while GB is selected, which is above the 256 GB top; the value read
            // back is the 256 GB maximum.
            typed.Text = "99999";
            Assert.Equal(256L * Constants.Gigabyte, cap.Value);
            // After that refusal, typing 5 gives 5 GB, so the refusal does not stick and the box
            // still works in GB.
            typed.Text = "5";
            Assert.Equal(5 * Constants.Gigabyte, cap.Value);
         }
      }

      [Fact]
      public void ManualMacAddressesMustBeInTheStaticRange()
      {
         // The bounds checked here: 0x005056000001 and 0x0050563FFFFF pass, 0x005056400000 just
         // above them fails, and an address with another prefix fails.
         Assert.True(EvteTo_OUIs.IsVCManualMAC(0x005056000001UL));
         Assert.True(EvteTo_OUIs.IsVCManualMAC(0x0050563FFFFFUL));
         Assert.False(EvteTo_OUIs.IsVCManualMAC(0x005056400000UL));
         Assert.False(EvteTo_OUIs.IsVCManualMAC(0x000C29000001UL));
         Assert.Equal(EvteTo_OUIs.Generated, EvteTo_OUIs.OUIOf(0x000C29ABCDEFUL));

         // The server holds to the same rule, and gives a generated address in its own range.
         VcService service = Connect();
         VirtualMachine vm = Find<VirtualMachine>(service, "web02");
         // Builds a spec that adds one E1000 adapter on VM Network with the given address type and
         // MAC.
         Func<string, string, Vmomi.Vm.ConfigSpec> nic = (type, mac) =>
         {
            Vmomi.Vm.ConfigSpec spec = new Vmomi.Vm.ConfigSpec();
            VirtualE1000 card = VirtualE1000.NewInstance();
            card.AddressType = type;
            card.MacAddress = mac;
            VirtualEthernetCard.NetworkBackingInfo net = VirtualEthernetCard.NetworkBackingInfo.NewInstance();
            net.DeviceName = "VM Network";
            card.Backing = net;
            VirtualDeviceSpec add = VirtualDeviceSpec.NewInstance();
            add.Operation_ = VirtualDeviceSpec.Operation.add;
            add.Device = card;
            spec.DeviceChange.Append(add);
            return spec;
         };
         // This address lies outside the range the client check accepts. The server refuses it
         // with InvalidVmConfig, and the count of two below shows it was not added.
         Assert.Throws<Vmomi.Fault.InvalidVmConfig>(() => vm.Reconfigure(nic("manual", "00:50:56:80:00:01")));
         vm.Reconfigure(nic("manual", "00:50:56:01:02:03"));
         // With the generated type and no address, the server supplies one.
         vm.Reconfigure(nic("generated", null));
         string[] macs = vm.GetConfig().Hardware.Device.OfType<VirtualE1000>().Select(c => c.MacAddress).ToArray();
         Assert.Equal(2, macs.Length);
         Assert.Contains("00:50:56:01:02:03", macs);
         // Turns the colon-separated hex into a number for the same helpers; for example,
         // 00:50:56:01:02:03 becomes 0x005056010203.
         ulong generated = Convert.ToUInt64(macs.First(m => m != "00:50:56:01:02:03").Replace(":", ""), 16);
         // The generated address must carry the Static prefix and still lie outside the manual
         // range.
         Assert.Equal(EvteTo_OUIs.Static, EvteTo_OUIs.OUIOf(generated));
         Assert.False(EvteTo_OUIs.IsVCManualMAC(generated));
      }

      #endregion
   }
}
