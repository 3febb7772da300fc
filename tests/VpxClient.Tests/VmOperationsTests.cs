/*
 * Exercises virtual machine operations end to end: snapshots, customization specs, tools upgrades,
 * custom attributes, migration, registration, legacy templates and the console. Each test logs in
 * through Connect and finds entities by name with Find, which walks the inventory depth-first from
 * the root folder. It then calls server methods directly or through the client's forms and checks
 * the server's state and the controls' contents. Call turns the callback form of a server method
 * into a direct call that returns the result or throws the error, and every test resets
 * Globals.Vmomi afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using Vmomi;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.VMMigration;
using Xunit;

namespace VpxClient.Tests
{
   // Tests that make controls run one after the other: the toolkit under Mono is not safe to
   // start from several threads at once.
   [Collection("Controls")]
   public class VmOperationsTests
   {
      #region Helpers

      /// <summary>
      /// Logs in to the stand-in (a fresh copy of its data file) and joins the program's globals
      /// to it; without a synchronization context the service calls back at once.
      /// </summary>
      private static VcService Connect()
      {
         // Clearing the context is what lets Call read its result right after the call: by then
         // the handler has already run.
         SynchronizationContext.SetSynchronizationContext(null);
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Exception error = null;
         Globals.Vmomi.Initialize(service, delegate(Exception ex) { error = ex; });
         Assert.Null(error);
         return service;
      }

      /// <summary>
      /// Yields each entity before its children, recursively. A Folder gives its child entities; a
      /// Datacenter gives its host folder, VM folder and datastores; a ComputeResource gives its
      /// hosts and then its root pool; a ResourcePool gives its child pools. Machines are therefore
      /// reached through folders, not through pools.
      /// </summary>
      private static IEnumerable<ManagedEntity> Walk(ManagedEntity e)
      {
         yield return e;
         IEnumerable<ManagedEntity> children = new ManagedEntity[0];
         if (e is Folder) children = ((Folder)e).GetChildEntity().Cast<ManagedEntity>();
         else if (e is Datacenter) children = new ManagedEntity[] { ((Datacenter)e).GetHostFolder(), ((Datacenter)e).GetVmFolder() }
                                                 .Concat(((Datacenter)e).GetDatastore().Cast<ManagedEntity>());
         else if (e is ComputeResource) children = ((ComputeResource)e).GetHost().Cast<ManagedEntity>()
                                                 .Concat(new ManagedEntity[] { ((ComputeResource)e).GetResourcePool() });
         else if (e is ResourcePool) children = ((ResourcePool)e).GetResourcePool().Cast<ManagedEntity>();
         // Null entries, such as a missing folder or pool, are skipped so the recursion never
         // receives a null entity.
         foreach (ManagedEntity child in children.Where(c => c != null))
         {
            foreach (ManagedEntity x in Walk(child)) yield return x;
         }
      }

      /// <summary>
      /// Returns the first entity of type T with exactly this name, in walk order; First throws
      /// when nothing matches, so a missing entity fails the test at the lookup.
      /// </summary>
      private static T Find<T>(VcService service, string name) where T : ManagedEntity
      {
         return Walk(service.ServiceInstanceContent.RootFolder).OfType<T>().First(e => e.GetName() == name);
      }

      /// <summary>
      /// Collects machines into the VirtualMachineArray type that the migration validator takes.
      /// </summary>
      private static VirtualMachineArray Vms(params VirtualMachine[] vms)
      {
         VirtualMachineArray array = new VirtualMachineArray();
         foreach (VirtualMachine vm in vms) array.Append(vm);
         return array;
      }

      /// <summary>Makes an asynchronous call and waits for it: its error is thrown.</summary>
      private static object Call(Action<MethodInvocationReturnHandler> call)
      {
         object result = null;
         Exception error = null;
         // The handler copies the invocation's return value and error; because callbacks run
         // inline, both are set before the check below, and a server failure is rethrown so
         // Assert.ThrowsAny can see it.
         call(delegate(MethodInvocation mi) { result = mi.ReturnValue; error = mi.Error; });
         if (error != null) throw error;
         return result;
      }

      /// <summary>
      /// Searches depth-first and checks each child before that child's descendants; it returns the
      /// first T found, or null when there is none.
      /// </summary>
      private static T FindControl<T>(Control parent) where T : Control
      {
         foreach (Control c in parent.Controls)
         {
            if (c is T) return (T)c;
            T inner = FindControl<T>(c);
            if (inner != null) return inner;
         }
         return null;
      }

      /// <summary>
      /// Collects the text of every Label at any depth, each parent before its children, so a test
      /// can check what a form shows.
      /// </summary>
      private static List<string> Texts(Control parent)
      {
         List<string> texts = new List<string>();
         foreach (Control c in parent.Controls)
         {
            if (c is Label) texts.Add(c.Text);
            texts.AddRange(Texts(c));
         }
         return texts;
      }

      /// <summary>
      /// Flattens a tree in display order, each node followed by its subtree, so one sequence
      /// checks both nesting and sibling order.
      /// </summary>
      private static List<string> Names(TreeNodeCollection nodes)
      {
         List<string> names = new List<string>();
         foreach (TreeNode node in nodes)
         {
            names.Add(node.Text);
            names.AddRange(Names(node.Nodes));
         }
         return names;
      }

      private static Vmomi.Vm.DatastoreInfo InfoOf(Datastore ds)
      {
         return new Vmomi.Vm.DatastoreInfo { Name = ds.GetName(), Datastore = ds.GetSummary(), Mode = "readWrite" };
      }

      #endregion

      #region Snapshots

      [Fact]
      public void SnapshotManagerShowsTheTreeInOrderAndFollowsRemoveAndRename()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine db01 = Find<VirtualMachine>(service, "db01");
            // Before patch comes first and After patch becomes its child; reverting to Before
            // patch makes it current, so Test run becomes a second child of Before patch.
            Call(h => db01.CreateSnapshot("Before patch", "", false, false, h));
            Call(h => db01.CreateSnapshot("After patch", "", false, false, h));
            // RootSnapshotList[0] is the first snapshot taken, Before patch.
            Vmomi.Vm.Snapshot before = db01.GetSnapshot().RootSnapshotList[0].Snapshot;
            Call(h => before.Revert(h));
            Call(h => db01.CreateSnapshot("Test run", "", false, false, h));
            // The marker text is read from resources so the expected list matches whatever
            // language is loaded.
            string here = Resource.GetString("Snapshot.FormManager.URHere");

            using (VpxClient.VM.Snapshot.FormManager form = new VpxClient.VM.Snapshot.FormManager())
            {
               form.Init(db01);
               TreeView tree = FindControl<TreeView>(form);

               // Children in the order taken; "you are here" under the current snapshot.
               Assert.Equal(new[] { "db01", "Before patch", "After patch", "Test run", here }, Names(tree.Nodes));

               // The rename goes through the server, not the form, so the check shows the tree
               // follows server changes; ChildSnapshotList[0] is After patch.
               db01.GetSnapshot().RootSnapshotList[0].ChildSnapshotList[0].Snapshot.Rename("Patched", null);
               Assert.Equal(new[] { "db01", "Before patch", "Patched", "Test run", here }, Names(tree.Nodes));

               // Removing a snapshot moves its children up.
               before.Remove(false);
               Assert.Equal(new[] { "db01", "Patched", "Test run", here }, Names(tree.Nodes));

               db01.RemoveAllSnapshots();
               // With every snapshot removed, only the machine and the marker remain, and the
               // server reports no snapshot info at all: null, not an empty list.
               Assert.Equal(new[] { "db01", here }, Names(tree.Nodes));
               Assert.Null(db01.GetSnapshot());
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ClosedSnapshotManagerNoLongerFollowsTheSnapshots()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine db01 = Find<VirtualMachine>(service, "db01");
            // The tree is kept after the form is disposed so the test can check whether the form
            // still updates it.
            TreeView tree;
            using (VpxClient.VM.Snapshot.FormManager form = new VpxClient.VM.Snapshot.FormManager())
            {
               form.Init(db01);
               tree = FindControl<TreeView>(form);
            }
            Call(h => db01.CreateSnapshot("After close", "", false, false, h));
            // A snapshot taken after disposal must not appear, showing that the disposed form no
            // longer applies server updates.
            Assert.DoesNotContain("After close", Names(tree.Nodes));
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void TakingASnapshotWithoutANameIsRefused()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web02 = Find<VirtualMachine>(service, "web02");
            // The server refuses an empty name and leaves no snapshot behind.
            Assert.ThrowsAny<Exception>(() => Call(h => web02.CreateSnapshot("", "", false, false, h)));
            Assert.Null(web02.GetSnapshot());

            using (VpxClient.VM.Snapshot.FormTakeSnapshot form = new VpxClient.VM.Snapshot.FormTakeSnapshot(false))
            {
               form.SnapshotName = "Nightly";
               form.SnapshotDescription = "Before the backup";
               // The form is filled through its properties; with false passed to the constructor,
               // MemorySnapshot reads false.
               Assert.False(form.MemorySnapshot);
               Call(h => web02.CreateSnapshot(form.SnapshotName, form.SnapshotDescription, form.MemorySnapshot, false, h));
            }
            Assert.Equal("Nightly", web02.GetSnapshot().RootSnapshotList[0].Name);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Customization specs

      [Fact]
      public void ASpecEncryptedWithAnotherKeyLosesItsPasswordsAndThePlainLabSpecKeepsItsOwn()
      {
         Connect();
         try
         {
            CustomizationSpecManager manager = Globals.Vmomi.ServiceContent.CustomizationSpecManager;
            // The lab's spec holds a plain password, no key and no domain: it is read as it is.
            CustomizationSpecItem plain = manager.Get("Windows web server");
            // CheckPublicKey returns true for this spec, and its plain password stays readable.
            Assert.True(VpxClient.ImageCustomization.Utilities.CheckPublicKey(manager, plain));
            Assert.Equal("lab-admin", ((Vmomi.Vm.Customization.Sysprep)plain.Spec.Identity).GuiUnattended.Password.Value);

            // One whose password another server's key encrypted can't be read here.
            CustomizationSpecItem foreign = manager.Get("Windows web server");
            Vmomi.Vm.Customization.Sysprep sysprep = (Vmomi.Vm.Customization.Sysprep)foreign.Spec.Identity;
            // The password is marked as encrypted and the key is set to bytes the server doesn't
            // hold, so the key check below fails.
            sysprep.GuiUnattended.Password = new Vmomi.Vm.Customization.Password { Value = "c2VjcmV0", PlainText = false };
            foreign.Spec.EncryptionKey = new SbyteArray(new sbyte[] { 1, -2, 3 });
            Assert.False(VpxClient.ImageCustomization.Utilities.CheckPublicKey(manager, foreign));
            // After a failed check the password value is cleared and marked plain text.
            Assert.Null(sysprep.GuiUnattended.Password.Value);
            Assert.True(sysprep.GuiUnattended.Password.PlainText);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ARunOnceCommandThatIsOnlyQuotesIsSavedEmptyAndSummarized()
      {
         Connect();
         try
         {
            CustomizationSpecItem item = new CustomizationSpecItem();
            item.Info = new CustomizationSpecInfo { Name = "test", Description = "", Type = "Windows" };
            item.Spec = VpxClient.ImageCustomization.Utilities.NewSpecification("Windows");
            Vmomi.Vm.Customization.Sysprep sysprep = (Vmomi.Vm.Customization.Sysprep)item.Spec.Identity;
            // The command list holds one real command and one entry that is only a pair of double
            // quotes.
            sysprep.GuiRunOnce = new Vmomi.Vm.Customization.GuiRunOnce { CommandList = new StringArray() };
            sysprep.GuiRunOnce.CommandList.Append("cmd /c net start w3svc");
            sysprep.GuiRunOnce.CommandList.Append("\"\"");
            using (VpxClient.ImageCustomization.WzCustomize wizard = new VpxClient.ImageCustomization.WzCustomize(item))
            using (VpxClient.ImageCustomization.WzCustomizeRunOnce page = new VpxClient.ImageCustomization.WzCustomizeRunOnce(wizard))
            using (ListView summary = new ListView())
            {
               // OnActivate loads the commands into the page and ValidateData writes them back;
               // the quotes-only entry comes back as an empty string.
               page.OnActivate();
               page.ValidateData();
               Assert.Equal(new[] { "cmd /c net start w3svc", "" }, sysprep.GuiRunOnce.CommandList.Cast<string>().ToArray());
               page.AddSummaryItems(summary);
               // Both commands, the empty one included, give one summary row each.
               Assert.Equal(2, summary.Items.Count);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Tools

      [Fact]
      public void ToolsUpgradeTakesTheFormsOptionsAndTheServerRecordsTheToolsState()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web01 = Find<VirtualMachine>(service, "web01");
            // ToolsAutoUpdateSupported decides whether the form offers the automatic upgrade;
            // web01 supports it, so AutoUpgrade starts true.
            using (VpxClient.VM.FormUpgradeTools form = new VpxClient.VM.FormUpgradeTools(web01.GetCapability().ToolsAutoUpdateSupported))
            {
               Assert.True(form.AutoUpgrade);
               // form.Options carries the form's choices into the server call.
               Call(h => web01.UpgradeTools(form.Options, h));
            }
            Assert.Equal(Vmomi.Vm.GuestInfo.ToolsStatus.toolsOk, web01.GetGuest().ToolsStatus_);

            Call(h => web01.MountToolsInstaller(h));
            // The mounted installer is recorded in the machine's runtime info, which is already
            // updated when Call returns.
            Assert.True(web01.GetRuntime().ToolsInstallerMounted);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ToolsUpgradeOfAMachineWithoutAutomaticUpgradeIsInteractive()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine test01 = Find<VirtualMachine>(service, "test01");
            // The test depends on test01 lacking automatic upgrade, so this is asserted before the
            // form is checked.
            Assert.False(test01.GetCapability().ToolsAutoUpdateSupported);
            using (VpxClient.VM.FormUpgradeTools form = new VpxClient.VM.FormUpgradeTools(test01.GetCapability().ToolsAutoUpdateSupported))
            {
               Assert.False(form.AutoUpgrade);
               // The one choice shown checked is one the user may take.
               Assert.True(form.Controls.OfType<RadioButton>().Single(r => r.Checked).Enabled);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Custom attributes

      [Fact]
      public void CustomAttributeDialogOffersTheEntitysOwnTypeFirst()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web01 = Find<VirtualMachine>(service, "web01");
            // Given an entity, the dialog preselects that entity's type, so for web01 it is
            // VirtualMachine.
            using (VpxClient.VM.FormAddEditCustomAttribute form = new VpxClient.VM.FormAddEditCustomAttribute(web01))
            {
               Assert.Equal(typeof(VirtualMachine), form.Type);
            }
            using (VpxClient.VM.FormAddEditCustomAttribute form = new VpxClient.VM.FormAddEditCustomAttribute())
            {
               // Global is preselected: an attribute of every entity.
               Assert.Null(form.Type);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Migration

      [Fact]
      public void MigrationValidatorRefusesAHostWithoutVmotionOrTheDatastoresAndPassesOneWithThem()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web01 = Find<VirtualMachine>(service, "web01");
            MigrationValidator validator = new MigrationValidator();
            // A powered-on machine makes the migration hot, which HotMigration reports.
            validator.VirtualMachineArray = Vms(web01);
            Assert.True(validator.HotMigration);

            validator.HostSystem = Find<HostSystem>(service, "esx03.lab.local");
            // RunTests returns false when a check fails and keeps the failures as events for
            // GetLastEventArray; against esx03 they name VMotion and the datastore storage1.
            Assert.False(validator.RunTests(EnumTest.Source, EnumTest.Compat, EnumTest.Disk));
            List<string> messages = validator.GetLastEventArray().Cast<Vmomi.Event.Event>().Select(e => e.FullFormattedMessage).ToList();
            Assert.Contains(messages, m => m.Contains("VMotion"));
            Assert.Contains(messages, m => m.Contains("storage1"));
            // With storage1 missing on esx03, the machine can't keep its files where they are.
            Assert.False(validator.CheckCanKeepCurrentLocation());

            validator.HostSystem = Find<HostSystem>(service, "esx02.lab.local");
            Assert.True(validator.RunTests(EnumTest.Source, EnumTest.Compat, EnumTest.Disk));
            // The passing run leaves no events, so GetLastEventArray holds only the latest run's
            // results and does not accumulate.
            Assert.Empty(validator.GetLastEventArray());
            Assert.True(validator.CheckCanKeepCurrentLocation());
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void CompatibilityControlShowsEachProblemOfTheRefusedHost()
      {
         VcService service = Connect();
         try
         {
            MigrationValidator validator = new MigrationValidator();
            validator.VirtualMachineArray = Vms(Find<VirtualMachine>(service, "web01"));
            validator.HostSystem = Find<HostSystem>(service, "esx03.lab.local");
            Assert.False(validator.RunTests(EnumTest.Source, EnumTest.Compat, EnumTest.Disk));
            using (MigrationCompatibilityUserControl control = new MigrationCompatibilityUserControl())
            {
               // ShowEventArray turns the events into labels; Texts collects them so the machine's
               // name and both problems can be checked.
               control.ShowEventArray(validator.GetLastEventArray());
               List<string> texts = Texts(control);
               Assert.Contains("web01", texts);
               Assert.Contains(texts, t => t.Contains("VMotion"));
               Assert.Contains(texts, t => t.Contains("storage1"));
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ValidatingAgainstADrsClusterPlacesTheMachineOnAHostOfIt()
      {
         VcService service = Connect();
         try
         {
            MigrationValidator validator = new MigrationValidator();
            validator.VirtualMachineArray = Vms(Find<VirtualMachine>(service, "db01"));
            // A cluster is set instead of a host, and the validator then records the cluster's
            // root pool as ClusterRootPool.
            validator.Cluster = Find<ClusterComputeResource>(service, "Production Cluster");
            Assert.True(validator.RunTests(EnumTest.Source, EnumTest.Compat, EnumTest.Disk));
            Assert.Equal(validator.Cluster.GetResourcePool(), validator.ClusterRootPool);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void MigrateMovesTheMachineAndRelocateMovesItsFiles()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web01 = Find<VirtualMachine>(service, "web01");
            HostSystem esx02 = Find<HostSystem>(service, "esx02.lab.local");
            HostSystem esx03 = Find<HostSystem>(service, "esx03.lab.local");
            // Migrating to esx03 throws, since it fails the checks above.
            Assert.ThrowsAny<Exception>(() => web01.Migrate(null, esx03, VirtualMachine.MovePriority.highPriority, null));

            web01.Migrate(null, esx02, VirtualMachine.MovePriority.highPriority, null);
            // HostFor maps the machine to its host in the client's inventory; the machine also
            // keeps its Web Tier pool.
            Assert.Equal(esx02, Globals.Vmomi.Service.Inventory.HostFor[web01]);
            Assert.Equal("Web Tier", web01.GetResourcePool().GetName());

            // A powered-off machine moves with its files to a host of another compute resource.
            VirtualMachine web02 = Find<VirtualMachine>(service, "web02");
            Vmomi.Vm.RelocateSpec spec = Vmomi.Vm.RelocateSpec.NewInstance();
            spec.Host = esx03;
            spec.Datastore = Find<Datastore>(service, "storage2");
            // FixDiskLocators prepares the spec's disk locators before Relocate; the asserts below
            // show every datastore and the .vmx path ended on storage2.
            MigrationFacade.FixDiskLocators(spec);
            web02.Relocate(spec);
            Assert.Equal(esx03, web02.GetRuntime().Host);
            Assert.Equal(new[] { "storage2" }, web02.GetDatastore().Select(d => d.GetName()).ToArray());
            Assert.StartsWith("[storage2]", web02.GetConfig().Files.VmPathName);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      /// <summary>
      /// The subclass reaches the protected mVMInfoArray, so a summary can be built for one machine
      /// without running the wizard.
      /// </summary>
      private class RelocationSummary : MigrationSummaryBuilder
      {
         public RelocationSummary(UserControlDiskLocator.VMInfo vmInfo)
         {
            // The builder reads through VIService, so that is set from the globals before anything
            // is added.
            VIService = Globals.Vmomi.Service;
            mVMInfoArray.Add(vmInfo);
         }
      }

      [Fact]
      public void SummaryOfDisksMovedWhileTheConfigurationFileStaysShowsItsCurrentLocation()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web02 = Find<VirtualMachine>(service, "web02");
            // One locator moves only the first virtual disk to storage2; the spec says nothing
            // about the configuration file.
            Vmomi.Vm.RelocateSpec.DiskLocatorArray disks = new Vmomi.Vm.RelocateSpec.DiskLocatorArray();
            disks.Append(new Vmomi.Vm.RelocateSpec.DiskLocator
            {
               DiskId = web02.GetConfig().Hardware.Device.OfType<Vmomi.Vm.Device.VirtualDisk>().First().Key,
               Datastore = Find<Datastore>(service, "storage2")
            });
            using (ListView summary = new ListView())
            {
               new RelocationSummary(new UserControlDiskLocator.VMInfo(web02, null, disks)).AddSummaryItems(summary);
               // SubItems[1] holds each summary row's value; the configuration file's row should
               // show the current-location text, and the disk's row should name storage2.
               List<string> values = summary.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
               Assert.Contains(Resource.GetString("VMMigration.MigrationSummaryBuilder.CurrentLocation"), values);
               Assert.Contains("storage2", values);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void RegisteringUnderAnotherNameLeavesTheFilesInTheirFolder()
      {
         VcService service = Connect();
         try
         {
            // What the register wizard's finish calls: legacy01's file, named legacy07, on esx03.
            Folder folder = Find<Folder>(service, "Web Servers");
            Datastore storage2 = Find<Datastore>(service, "storage2");
            // Registers the existing .vmx under a new name in Web Servers on esx03; the task's
            // Result is the new machine, whose path still points into the legacy01 folder.
            Task task = folder.RegisterVm("[storage2] legacy01/legacy01.vmx", "legacy07", false, null, Find<HostSystem>(service, "esx03.lab.local"));
            VirtualMachine legacy07 = Assert.IsType<VirtualMachine>(task.GetInfo().Result);
            Assert.Equal("[storage2] legacy01/legacy01.vmx", legacy07.GetConfig().Files.VmPathName);

            using (Form window = new Form())
            {
               // As the datastore's Browse command shows it.
               var explorer = new VpxClientCommon.DatastoreBrowserClient.DatastoreExplorerControl();
               window.Controls.Add(explorer);
               // Showing the window creates the explorer's handles before it loads any folder.
               window.Show();
               // The explorer browses through each datastore's DatastoreBrowser, keyed by the
               // datastore.
               var browsers = new Dictionary<Datastore, Vmomi.Host.DatastoreBrowser>();
               browsers[storage2] = storage2.GetBrowser();
               explorer.SetDatastores(browsers);
               // mFileList is private, so reflection reads it to see the rows the explorer lists.
               ListView files = (ListView)typeof(VpxClientCommon.DatastoreBrowserClient.DatastoreExplorerControl)
                  .GetField("mFileList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(explorer);
               // The datastore root lists legacy01 as a folder, and opening that folder lists the
               // .vmx, showing that registration moved no files.
               explorer.OpenFolder("[storage2]");
               Assert.Contains("legacy01", files.Items.Cast<ListViewItem>().Select(i => i.Text));
               explorer.OpenFolder("[storage2] legacy01");
               Assert.Contains("legacy01.vmx", files.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Templates

      [Fact]
      public void LegacyTemplateUpgradeMakesATemplateInTheFolder()
      {
         VcService service = Connect();
         try
         {
            LegacyTemplateManager manager = Globals.Vmomi.InternalServiceContent.LegacyTemplateManager;
            LegacyTemplate nt4 = manager.GetLegacyTemplates().Cast<LegacyTemplate>().Single(t => t.Name == "nt4-base");
            Folder folder = Find<Folder>(service, "Web Servers");
            // UpgradeTemplate takes nt4-base by its id and places the result in Web Servers, on
            // esx03, with its files on storage2.
            manager.UpgradeTemplate(nt4.Id, folder, Find<HostSystem>(service, "esx03.lab.local"), Find<Datastore>(service, "storage2"));

            VirtualMachine upgraded = folder.GetChildEntity().OfType<VirtualMachine>().Single(v => v.GetName() == "nt4-base");
            // The new machine is marked as a template, and the legacy entry is gone from the
            // manager's list.
            Assert.True(upgraded.GetConfig().Template == true);
            Assert.DoesNotContain(manager.GetLegacyTemplates().Cast<LegacyTemplate>(), t => t.Name == "nt4-base");
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Console

      [Fact]
      public void QuestionViewOffersTheChoicesAndTheAnswerClearsTheQuestion()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine web02 = Find<VirtualMachine>(service, "web02");
            // web02 starts with a pending question in the server's data.
            Vmomi.Vm.QuestionInfo question = web02.GetRuntime().Question;
            Assert.NotNull(question);
            using (Form host = new Form())
            using (VpxClient.VM.QuestionView view = new VpxClient.VM.QuestionView())
            {
               host.Controls.Add(view);
               view.Init(web02, question);
               List<RadioButton> choices = new List<RadioButton>();
               // The radio buttons sit one level down, inside the view's child controls, so only
               // children of children are scanned.
               foreach (Control c in view.Controls.Cast<Control>().SelectMany(p => p.Controls.Cast<Control>()))
               {
                  if (c is RadioButton) choices.Add((RadioButton)c);
               }
               Assert.Equal(question.Choice.ChoiceInfo.Count, choices.Count);
               // DefaultIndex is the server's default choice, and the view checks the radio button
               // at that index.
               Assert.True(choices[(int)question.Choice.DefaultIndex].Checked);

               bool answered = false;
               view.QuestionAnswered += delegate { answered = true; };
               // The OK handler is private; invoking it answers with the checked choice and raises
               // QuestionAnswered, after which the server no longer reports a question.
               typeof(VpxClient.VM.QuestionView).GetMethod("mButtonOK_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                  .Invoke(view, new object[] { view, EventArgs.Empty });
               Assert.True(answered);
            }
            Assert.Null(web02.GetRuntime().Question);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void ConsoleOfAPoweredOnMachineGetsATicketAndTellsWhyItDoesNotConnect()
      {
         VcService service = Connect();
         try
         {
            using (Form form = new Form())
            using (MKSview view = new MKSview())
            {
               form.Controls.Add(view);
               form.Show();
               view.VIService = service;
               // SetObject fetches a console ticket, and the message label then names the host and
               // port the console would connect to.
               view.SetObject(Find<VirtualMachine>(service, "web01"));
               EvteTo.CustomControls.LabelEx message = (EvteTo.CustomControls.LabelEx)typeof(MKSview)
                  .GetField("mMessageLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
               // Polls up to 50 times, 20 ms apart (about one second), pumping messages so the
               // ticket's result can reach the label.
               for (int i = 0; i < 50 && !message.Text.Contains("esx01.lab.local:902"); i++)
               {
                  Thread.Sleep(20);
                  Application.DoEvents();
               }
               Assert.Contains("esx01.lab.local:902", message.Text);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void TheConsoleWindowTellsWhyItDoesNotConnectAndClosesAlone()
      {
         VcService service = Connect();
         try
         {
            using (Form1 main = new Form1(service))
            {
               main.ShowInTaskbar = false;
               main.Show();
               VirtualMachine web01 = Find<VirtualMachine>(service, "web01");
               // ShowConsoleDialog keeps the window in Globals.TheApp.ConsoleHash, keyed by
               // machine, which is how the test finds it.
               UiCommands.VirtualMachine.ShowConsoleDialog(web01);
               Form console = (Form)Globals.TheApp.ConsoleHash[web01];
               for (int i = 0; i < 50 && !string.Join("|", Texts(console)).Contains("esx01.lab.local:902"); i++)
               {
                  Thread.Sleep(20);
                  Application.DoEvents();
               }
               Assert.Contains("esx01.lab.local:902", string.Join("|", Texts(console)));
               // Closing a form shown without a dialog loop disposes it; the main window must stay
               // open.
               console.Close();
               Assert.True(console.IsDisposed);
               Assert.False(main.IsDisposed);
               main.Close();
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void MigrateTaskWithNeitherHostNorPoolKeepsTheMachinesPoolInItsDrsCluster()
      {
         VcService service = Connect();
         try
         {
            VirtualMachine db01 = Find<VirtualMachine>(service, "db01");
            HostSystem host = db01.GetRuntime().Host;
            // What the facade sends when the pool chosen is the machine's own and the cluster
            // places it.
            typeof(MigrationFacade).GetMethod("SubmitMigrateTask", BindingFlags.NonPublic | BindingFlags.Static)
               .Invoke(null, new object[] { db01, null, null, VirtualMachine.MovePriority.highPriority, null });
            Assert.Equal(host, db01.GetRuntime().Host);
            Assert.Equal("Databases", db01.GetResourcePool().GetName());
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion
   }
}
