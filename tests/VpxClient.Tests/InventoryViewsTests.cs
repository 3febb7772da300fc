/*
 * Tests that drive the client's inventory views, lists, toolbars, menus, navigation tree, history
 * and dialogs against a VcService logged in on "localhost". Most tests call Login, which clears
 * the thread's synchronization context, resets Globals.Vmomi and starts it with a fresh service.
 * They then build a control, give it the service and an object looked up by its "Type:id" key in
 * ManagedObjectIdentifiedBy, and check the texts, items, button states or selection the control
 * shows. Several tests call non-public handlers through reflection with the arguments the UI would
 * pass. Globals.Vmomi, Globals.TheNavView and the synchronization context are shared by every
 * test, which is one reason the tests run one after another.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClientCommon;
using Xunit;

namespace VpxClient.Tests
{
   // Tests that make controls run one after the other: the toolkit under Mono is not safe to
   // start from several threads at once.
   [Collection("Controls")]
   public class InventoryViewsTests
   {
      /// <summary>Logs in to the stand-in; without a synchronization context it calls back at once.</summary>
      private static VcService Login()
      {
         // Clearing the context also undoes one that an earlier test on this thread may have left,
         // as the pool-removal test below sets a WindowsFormsSynchronizationContext.
         SynchronizationContext.SetSynchronizationContext(null);
         // Reset comes before Initialize so the global holds only this test's service. Initialize
         // then gets an empty delegate, so its callback does nothing.
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         return service;
      }

      /// <summary>
      /// Collects the Text of every nested control, depth first, with each parent's text before its
      /// children's. For a group "G" holding a label "A", the result is ["G", "A"]. Callers only
      /// use Contains on the list, so layout and order never matter to the assertions.
      /// </summary>
      private static List<string> Texts(Control control)
      {
         List<string> texts = new List<string>();
         foreach (Control c in control.Controls)
         {
            texts.Add(c.Text);
            texts.AddRange(Texts(c));
         }
         return texts;
      }

      [Fact]
      public void HostSummaryShowsTheHostsHardware()
      {
         VcService service = Login();
         using (HostSummary summary = new HostSummary())
         {
            summary.VIService = service;
            // SetObject is called after VIService is assigned, which is the order every view test
            // here uses.
            summary.SetObject(service.ManagedObjectIdentifiedBy["HostSystem:host-21"]);

            List<string> texts = Texts(summary);
            // Both hardware strings only have to appear somewhere among the nested texts, not in a
            // given control.
            Assert.Contains("Example Systems", texts);
            Assert.Contains("RackServer 2950", texts);
         }
      }

      [Fact]
      public void VmSummaryFollowsThePowerState()
      {
         VcService service = Login();
         Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-33"];
         using (SummaryView summary = new SummaryView())
         {
            summary.VIService = service;
            summary.SetObject(vm);
            // The expected text comes from the view's own PowerStateText, so the test does not
            // rely on the wording of the states.
            Assert.Contains(SummaryView.PowerStateText(Vmomi.VirtualMachine.PowerState.poweredOn), Texts(summary));

            // The summary is not rebuilt after this call, so the next assertion passes only if the
            // view follows the power change on its own.
            vm.PowerOff(null);

            Assert.Contains(SummaryView.PowerStateText(Vmomi.VirtualMachine.PowerState.poweredOff), Texts(summary));
         }
      }

      [Fact]
      public void CustomAttributesListTheServersFieldsAndAnEntitysValues()
      {
         VcService service = Login();
         using (CustomAttributesList fields = new CustomAttributesList())
         {
            // The list gets no service, so the field names it shows can only come from the global
            // state that Login set up.
            fields.AddItems();
            List<string> names = new List<string>();
            foreach (ListViewItem item in fields.Items)
            {
               // The first subitem of a ListViewItem holds the item's own text, here the field
               // name.
               names.Add(item.SubItems[0].Text);
            }
            Assert.Contains("Owner", names);
            Assert.Contains("Cost Center", names);
         }

         Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
         // The value is set before the list is filled, so the Owner row must already carry it.
         vm.SetCustomValue("Owner", "Operations");
         using (ManagedEntityCustomAttributesList values = new ManagedEntityCustomAttributesList())
         {
            values.ManagedEntity = vm;
            values.AddItems();
            List<string> rows = new List<string>();
            foreach (ListViewItem item in values.Items)
            {
               // Each row becomes "name=value", so a single Contains checks both the field and its
               // value.
               rows.Add(item.SubItems[0].Text + "=" + item.SubItems[1].Text);
            }
            Assert.Contains("Owner=Operations", rows);
         }
      }

      [Fact]
      public void VmListListsTheStandInsVirtualMachinesAndRenamesThem()
      {
         VcService service = Login();
         Vmomi.ClusterComputeResource cluster =
            (Vmomi.ClusterComputeResource)service.ManagedObjectIdentifiedBy["ClusterComputeResource:domain-c5"];
         using (VMView view = new VMView())
         {
            view.VIService = service;
            view.SetObject(cluster);
            VMList list = null;
            // Only direct children of the view are searched. If none is a VMList, list stays null
            // and the next loop throws.
            foreach (Control c in view.Controls)
            {
               if (c is VMList) list = (VMList)c;
            }
            List<string> names = new List<string>();
            ListViewItem web02 = null;
            foreach (ListViewItem item in list.Items)
            {
               names.Add(item.Text);
               if (item.Text == "web02") web02 = item;
            }
            // Sorting makes the comparison independent of the order the list fills its rows.
            names.Sort();
            Assert.Equal(new[] { "db01", "web01", "web02" }, names);

            // This stands in for the user finishing an in-place edit of web02's name. The property
            // path tells the list which property the edit writes. The result is read back from
            // vm-32 through the service rather than from the row.
            list.OnEndEdit(web02, "web02-old", VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Name);

            Assert.Equal("web02-old", ((Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"]).GetName());
         }
      }

      [Fact]
      public void AVmStartedOnAnotherHostShowsItsNewHostInTheListFilledAgain()
      {
         VcService service = Login();
         Vmomi.VirtualMachine web02 = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
         using (VMView view = new VMView())
         {
            view.VIService = service;
            view.SetObject(service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"]);
            // web02 runs on esx02; the cluster places it elsewhere when it starts.
            VpxClient.Common.UiCommands.VirtualMachine.PowerOn(web02);
            // The host is read as soon as PowerOn returns. With Login's null context, the
            // placement has to be visible by then.
            Vmomi.HostSystem host = web02.GetRuntime().Host;
            Assert.NotEqual("esx02.lab.local", host.GetName());
            // Another object shown and the datacenter again, as a click in the tree does.
            view.SetObject(service.ManagedObjectIdentifiedBy["HostSystem:host-22"]);
            view.SetObject(service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"]);
            VMList list = null;
            foreach (Control c in view.Controls)
            {
               if (c is VMList) list = (VMList)c;
            }
            ListViewItem row = null;
            foreach (ListViewItem item in list.Items)
            {
               if (item.Text == "web02") row = item;
            }
            // Subitem 3 of the row must show the host the machine now runs on, so the row's data
            // has to be taken afresh when the datacenter is shown again, not kept from the first
            // fill.
            Assert.Equal(host.GetName(), row.SubItems[3].Text);
         }
      }

      [Fact]
      public void ADatacenterPowerOnTaskThatFailedEndsWithoutAResult()
      {
         // A failed task has no result; its error is shown by the task monitor.
         Vmomi.TaskInfo failed = new Vmomi.TaskInfo();
         failed.State_ = Vmomi.TaskInfo.State.error;
         // Both handlers get the same failed TaskInfo. The test passes if neither throws. An
         // exception inside one comes back wrapped in a TargetInvocationException, and a renamed
         // handler makes GetMethod return null, so Invoke fails on it.
         foreach (string handler in new[] { "SinglePowerOnTaskCompletionHandler", "MultiPowerOnTaskCompletionHandler" })
         {
            typeof(UiCommands.VirtualMachine)
               .GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
               .Invoke(null, new object[] { failed });
         }
      }

      [Fact]
      public void DatacenterListNamesTheDatacentersOfTheRoot()
      {
         VcService service = Login();
         using (DatacenterList list = new DatacenterList())
         {
            list.VIService = service;
            list.SetManagedObject(service.Inventory.Root.ManagedObject);
            // The first item of the list built from the inventory root must be the datacenter
            // named "Lab".
            Assert.Equal("Lab", list.Items[0].Text);
         }
      }

      [Fact]
      public void VmListDrawsTheMetersOfARunningVmsQuickStats()
      {
         VcService service = Login();
         using (Form form = new Form())
         using (VMView view = new VMView())
         {
            view.VIService = service;
            view.Dock = DockStyle.Fill;
            // The form is wide enough to show the meter columns. DrawSubItem is raised only for
            // cells that actually get painted.
            form.Size = new System.Drawing.Size(1200, 300);
            form.Controls.Add(view);
            // The focus stays off the list: its focus handlers need the main window.
            TextBox box = new TextBox();
            form.Controls.Add(box);
            form.ActiveControl = box;
            view.SetObject(service.ManagedObjectIdentifiedBy["HostSystem:host-21"]);
            VMList list = null;
            foreach (Control c in view.Controls)
            {
               if (c is VMList) list = (VMList)c;
            }
            // Host CPU, Host Mem and Guest Mem of web01 are meters the list draws itself.
            List<int> drawn = new List<int>();
            // Records the column index of each painted cell whose object is a MeterObject.
            // Repeated paints add duplicates, which Contains ignores.
            list.DrawSubItem += (sender, e) => { if (list.GetObject(e.SubItem) is EvteTo.CustomControls.MeterObject) drawn.Add(e.ColumnIndex); };
            // Show, Refresh and DoEvents together make the list paint once before the checks.
            form.Show();
            list.Refresh();
            Application.DoEvents();

            // The level of the meter in row 0, column 4 must match the quick stats the service
            // reports for that machine.
            Assert.Equal(420, ((EvteTo.CustomControls.MeterObject)list.GetObject(list.Items[0].SubItems[4])).Level);
            Assert.Contains(4, drawn);
            Assert.Contains(6, drawn);
         }
      }

      [Fact]
      public void ACategoryRowHasACellInEveryColumnForItsTitleToRunAcross()
      {
         // Mono owner-draws only the cells a row has (Network Adapters' device-name rows).
         using (EvteTo.CustomControls.ListViewEx list = new EvteTo.CustomControls.ListViewEx())
         {
            list.Columns.Add("Device");
            list.Columns.Add("Speed");
            // Two columns must give the category row two subitems, one per column, even though
            // only the title is supplied.
            Assert.Equal(2, list.AddCategory("Gigabit Ethernet Controller").SubItems.Count);
         }
      }

      [Fact]
      public void AHiddenPageStillNamesItsFirstTab()
      {
         // The page of a node selected for the first time is still hidden when its first tab is looked up.
         using (PropViewBase page = new PropViewBase())
         {
            page.AddTabButton("Getting Started", EvteTo.CustomControls.ViewID.Htm, typeof(EvteTo.CustomControls.ViewEx));
            // GetViewID is asked only after Hide, as when a node's page is looked up before it is
            // shown.
            page.Hide();
            // The first tab added must still be reported for position (0, 0) while the page is
            // hidden.
            Assert.Equal(EvteTo.CustomControls.ViewID.Htm, page.GetViewID(0, 0));
         }
      }

      [Fact]
      public void ATickedCheckBoxCellShowsItsTick()
      {
         // As the legacy template upgrade's list makes its check column (OwnerDraw = false there).
         using (EvteTo.CustomControls.ListViewEx list = new EvteTo.CustomControls.ListViewEx())
         using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(20, 17))
         using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
         {
            EvteTo.CustomControls.ColumnHeaderEx check = new EvteTo.CustomControls.ColumnHeaderEx();
            check.ColumnImage = (System.Drawing.Bitmap)VpxClient.Common.Localization.Resource.GetImage("buttons/checkboxes");
            // The column image is treated as two frames, so the cell can show either state of the
            // box.
            check.ColumnImageCount = 2;
            list.Columns.Add(check);
            list.ColumnsEx.Add(check);
            ListViewItem item = new ListViewItem();
            EvteTo.CustomControls.ImageObject box = list.AddImageSubItem(item, "", 0, 1);
            box.CanToggle = true;
            EvteTo.CustomControls.ObjectEx.ItemInfo ii = new EvteTo.CustomControls.ObjectEx.ItemInfo();
            EvteTo.CustomControls.ObjectEx.SubitemInfo si = new EvteTo.CustomControls.ObjectEx.SubitemInfo();
            si.Bounds = new System.Drawing.Rectangle(0, 0, 20, 17);
            // The bitmap starts all white, so any dark pixel found later was drawn by
            // DoDrawObject.
            g.Clear(System.Drawing.Color.White);
            list.DoDrawObject(g, box, ii, si, item);

            // Inside the box's frame, the tick is dark.
            int dark = 0;
            // Scans the 9-by-9 block from (4,4) to (12,12), 81 pixels. A pixel whose brightness is
            // below 0.5 counts as dark, and at least one is needed.
            for (int x = 4; x < 13; x++)
               for (int y = 4; y < 13; y++)
                  if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
            Assert.True(dark > 0);
         }
      }

      [Fact]
      public void AVmConvertedToATemplateNoLongerOffersPowerOnInTheToolbar()
      {
         VcService service = Login();
         Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
         using (Form form = new Form())
         using (VpxClient.Toolbars.VirtualMachineToolbar toolbar = new VpxClient.Toolbars.VirtualMachineToolbar())
         {
            // As the toolbar container shows it for a selected machine.
            toolbar.Visible = false;
            form.Controls.Add(toolbar);
            form.Show();
            ManagedObjectArray selection = new ManagedObjectArray();
            selection.Append(vm);
            toolbar.SetManagedObjects(selection);
            toolbar.Visible = true;
            // Power-on starts out offered, and suspend starts out refused.
            Assert.NotEqual(EvteTo.CustomControls.ButtonState.Disabled,
                            toolbar.GetButton(VpxClient.Toolbars.VirtualMachineToolbar.ID_POWERON_VM).State);
            // The powered-off machine refuses suspend from the start.
            Assert.Equal(EvteTo.CustomControls.ButtonState.Disabled,
                         toolbar.GetButton(VpxClient.Toolbars.VirtualMachineToolbar.ID_SUSPEND_VM).State);

            // Nothing refreshes the toolbar after this call, so the disabled power-on button has
            // to come from the toolbar following the change to the machine.
            vm.MarkAsTemplate(null);

            Assert.Equal(EvteTo.CustomControls.ButtonState.Disabled,
                         toolbar.GetButton(VpxClient.Toolbars.VirtualMachineToolbar.ID_POWERON_VM).State);
         }
      }

      [Fact]
      public void HistoryGoesBackToTheViewAndObjectShownBefore()
      {
         VcService service = Login();
         using (NavView nav = new NavView())
         {
            nav.Service = service;
            nav.TreeStyle = NavView.TreeStyles.HostClust;
            nav.InitTree(null);
            // NavigateBack moves the tree through this global, so the tree is set here and cleared
            // at the end of the test.
            Globals.TheNavView = nav;
            ManagedObject host = service.ManagedObjectIdentifiedBy["HostSystem:host-21"];
            ManagedObject datastore = service.ManagedObjectIdentifiedBy["Datastore:datastore-12"];

            InventoryHistory history = new InventoryHistory();
            // History gets two entries: host-21 in the hosts-and-clusters style, then datastore-12
            // after the tree switches to datastores.
            history.AddToHistory(NavView.TreeStyles.HostClust, host);
            nav.TreeStyle = NavView.TreeStyles.Datastores;
            history.AddToHistory(NavView.TreeStyles.Datastores, datastore);

            Assert.True(history.CanNavigateBack);
            // Going back one step must restore both the tree style and the selection of the first
            // entry, and it leaves a forward step available.
            history.NavigateBack();

            Assert.Equal(NavView.TreeStyles.HostClust, nav.TreeStyle);
            Assert.Same(host, nav.SelectedObject);
            Assert.True(history.CanNavigateForward);
            Globals.TheNavView = null;
         }
      }

      [Fact]
      public void AHostInMaintenanceModeOffersToLeaveIt()
      {
         VcService service = Login();
         Vmomi.HostSystem host = (Vmomi.HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-23"];
         // The host enters maintenance mode before the menus are built, so ComputeHostMenu sees
         // the new state.
         host.EnterMaintenanceMode(0, false, null);
         using (InventoryContextMenus menus = new InventoryContextMenus(new System.Collections.ArrayList { host }))
         {
            menus.ComputeHostMenu();

            // The menu item is a private field, so it is read through reflection. Its text is
            // compared with the localized resource, so the test holds in any language.
            System.Reflection.FieldInfo field = typeof(InventoryContextMenus).GetField("miMaintainHost",
               System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.ExitMaintenanceMode"),
                         ((MenuItem)field.GetValue(menus)).Text);
         }
      }

      [Fact]
      public void AVmDroppedOnAPoolInTheTreeMovesIntoIt()
      {
         VcService service = Login();
         using (NavView nav = new NavView())
         {
            nav.Service = service;
            nav.TreeStyle = NavView.TreeStyles.HostClust;
            nav.InitTree(null);
            Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            Vmomi.ResourcePool pool = (Vmomi.ResourcePool)service.ManagedObjectIdentifiedBy["ResourcePool:resgroup-8"];
            // The VM reaches MoveIntoResourcePool only through the tree's DragObjects, set here as
            // a drag would set them.
            nav.NavTree.DragObjects = new System.Collections.ArrayList { vm };

            // The tree's drop handler hands a VM dropped on a pool to this step.
            typeof(InventoryView).GetMethod("MoveIntoResourcePool",
               System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
               .Invoke(null, new object[] { nav, pool });

            // The move is confirmed through the inventory's pool lookup for the VM, not through
            // the tree.
            Assert.Same(pool, service.Inventory.ResourcePoolFor[vm]);
         }
      }

      [Fact]
      public void AVmMovedToAnotherFolderStandsOnceInTheTreeAfterARebuild()
      {
         VcService service = Login();
         Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-33"];
         Vmomi.Folder folder = (Vmomi.Folder)service.ManagedObjectIdentifiedBy["Folder:group-v30"];
         // The VM is moved to folder group-v30. Then a new datacenter under the root changes the
         // inventory again.
         UiCommands.Folder.MoveInto(folder, new Vmomi.ManagedEntityArray { vm });
         service.Inventory.RootFolder.CreateDatacenter("DR");

         InventoryTreeNode node = service.Inventory.GetNode(vm);
         // The same node object must be a child of both the folder and the VM's resource pool, not
         // stand as two copies.
         Assert.Contains(node, service.Inventory.GetNode(folder).childNodes);
         Assert.Contains(node, service.Inventory.GetNode(vm.GetResourcePool()).childNodes);
      }

      [Fact]
      public void RemovingASelectedPoolThatHoldsAVmSelectsItsParent()
      {
         // Changes reach the tree later, through the message loop, as in the program.
         SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         using (NavView nav = new NavView())
         {
            nav.Service = service;
            nav.TreeStyle = NavView.TreeStyles.HostClust;
            nav.InitTree(null);
            // Lets the posted work from building the tree run before a node is selected.
            Application.DoEvents();
            ManagedObject pool = service.ManagedObjectIdentifiedBy["ResourcePool:resgroup-7"];
            nav.SelectedObject = pool;

            ((Vmomi.ManagedEntity)pool).Destroy(null);
            Application.DoEvents();

            // After the selected pool is destroyed, the selection must move to its parent cluster.
            Assert.Same(service.ManagedObjectIdentifiedBy["ClusterComputeResource:domain-c5"], nav.SelectedObject);
         }
         // This reset is skipped if an assertion above fails. Login clears the context again in
         // any case.
         SynchronizationContext.SetSynchronizationContext(null);
      }

      [Fact]
      public void AVmMigratedToAnotherPoolAndBackKeepsItsToolbar()
      {
         VcService service = Login();
         Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
         using (Form form = new Form())
         using (VpxClient.Toolbars.VirtualMachineToolbar toolbar = new VpxClient.Toolbars.VirtualMachineToolbar())
         {
            toolbar.Visible = false;
            form.Controls.Add(toolbar);
            form.Show();
            toolbar.SetManagedObjects(new ManagedObjectArray { vm });
            toolbar.Visible = true;

            // As the migration wizard hands on its choices.
            foreach (string pool in new[] { "ResourcePool:resgroup-8", "ResourcePool:resgroup-7" })
            {
               typeof(VpxClient.VMMigration.MigrationFacade).GetMethod("SubmitMigrateTask",
                  System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                  .Invoke(null, new object[] { vm, service.ManagedObjectIdentifiedBy[pool], null,
                                               Vmomi.VirtualMachine.MovePriority.highPriority, null });
            }

            // After both moves, the toolbar must still offer power-off for the selected machine.
            Assert.NotEqual(EvteTo.CustomControls.ButtonState.Disabled,
                            toolbar.GetButton(VpxClient.Toolbars.VirtualMachineToolbar.ID_POWEROFF_VM).State);
         }
      }

      [Fact]
      public void ADatacenterShownInTheDatastoresViewLaysItsOpenTabOutBelowItsTabs()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         {
            // Keeps the test's main window out of the taskbar.
            main.ShowInTaskbar = false;
            main.Show();
            NavView nav = main.MainView.InventoryView.NavView;
            nav.SelectedObject = service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
            PropViewBase page = main.MainView.InventoryView.PropView.ContainedView;
            // The open tab goes with the change, and another is opened.
            page.SetActiveView(EvteTo.CustomControls.ViewID.VM);

            nav.TreeStyle = NavView.TreeStyles.Datastores;
            Control open = page.GetActiveView();
            // The Datastores tab button is found by its localized caption.
            EvteTo.CustomControls.ButtonEx datastores = page.GetButton(
               VpxClient.Common.Localization.Resource.GetString("DatacenterPropView.AddTab.Datastores"));
            nav.TreeStyle = NavView.TreeStyles.HostClust;

            Assert.Equal("Lab", page.HeaderText);
            // The open view must start at or below the bottom of the tab button and fill the
            // page's client width.
            Assert.True(open.Top >= datastores.Bottom);
            Assert.Equal(page.ClientSize.Width, open.Width);
            // The window is closed before the using block disposes it.
            main.Close();
         }
      }

      [Fact]
      public void TheConsoleTabOpenedAfterTheVmWasSelectedTellsWhyItDoesNotConnect()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         {
            main.ShowInTaskbar = false;
            main.Show();
            NavView nav = main.MainView.InventoryView.NavView;
            // Expands the whole tree before the machines are selected through it.
            nav.NavTree.ExpandAll();
            PropView tabs = main.MainView.InventoryView.PropView;
            nav.SelectedObject = service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
            tabs.SetActiveView(EvteTo.CustomControls.ViewID.VMConsole);
            // The console tab is opened for vm-31 and then left, so vm-33 reaches the console
            // while it is not the open tab.
            tabs.SetActiveView(EvteTo.CustomControls.ViewID.SummaryTab);
            // The console's view gets the next machine while another tab is open.
            nav.SelectedObject = service.ManagedObjectIdentifiedBy["VirtualMachine:vm-33"];
            // Ten rounds of 20 ms sleep and DoEvents, about 200 ms in all, give queued and timed
            // work time to run.
            for (int i = 0; i < 10; i++)
            {
               Thread.Sleep(20);
               Application.DoEvents();
            }

            Control console = tabs.SetActiveView(EvteTo.CustomControls.ViewID.VMConsole);

            // The texts are joined with "|" so Contains searches for a substring. The console must
            // name esx02 and port 902 in its message.
            Assert.Contains("esx02.lab.local:902", string.Join("|", Texts(console)));
            main.Close();
         }
      }

      [Fact]
      public void ASavedChartOfTheLastDaysComesBackInDays()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         using (VpxClient.Performance.PerformanceView view = new VpxClient.Performance.PerformanceView())
         {
            view.VIService = service;
            view.SetObject(service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"]);
            // As the Performance tab opens its chart options.
            using (VpxClient.Performance.FormSelectMetrics form = new VpxClient.Performance.FormSelectMetrics())
            {
               // Init gets the view and a new, empty settings file before any saved chart is
               // loaded.
               form.Init(view, new VpxClient.Performance.SettingsFile());
               // A chart kept with a custom range of the last 3 days.
               VpxClient.Performance.ChartSettings saved = new VpxClient.Performance.ChartSettings();
               saved.TimeRange = "Custom...";
               saved.CustomTimeType = "Last";
               saved.TimeMeasure = "3";
               saved.TimeUnit = "Days";

               // Picking it in the dialog's list of saved charts loads it.
               typeof(VpxClient.Performance.FormSelectMetrics).GetMethod("LoadChartSettings",
                  System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                  .Invoke(form, new object[] { saved, "Last 3 days" });

               ComboBox unit = (ComboBox)form.Controls.Find("mCmbBxTime", true)[0];
               // The test expects "Days" to be the item at index 1 of the time-unit combo.
               Assert.Equal(1, unit.SelectedIndex);
            }
         }
      }

      [Fact]
      public void ARoleAPermissionUsesIsRemovedWithItsPermissionAsTheDialogOffers()
      {
         VcService service = Login();
         // Turns off popup messages so the role commands do not stop for a message box.
         VpxClientCommon.Util.Dialogs.PopupMessagesEnabled = false;
         Vmomi.AuthorizationManager auth = VpxClient.Common.UICommands.Authorization.AuthMgr;
         // A random six-hex-digit suffix, taken from a 32-digit Guid, keeps the role name new on
         // each run, so AddRoleUnique can return true.
         string name = "Auditor " + System.Guid.NewGuid().ToString("N").Substring(0, 6);
         Assert.True(VpxClient.Common.UICommands.Authorization.AddRoleUnique(name, new StringArray(new[] { "System.View" })));
         Vmomi.AuthorizationManager.Role role = null;
         // Finds the new role's id by its name. If the role is not found, role stays null and
         // reading RoleId throws.
         foreach (Vmomi.AuthorizationManager.Role r in auth.GetRoleList())
         {
            if (r.Name == name) role = r;
         }
         Vmomi.AuthorizationManager.Permission permission = new Vmomi.AuthorizationManager.Permission();
         permission.Principal = "operator";
         permission.RoleId = role.RoleId;
         permission.Propagate = true;
         Vmomi.AuthorizationManager.PermissionArray permissions = new Vmomi.AuthorizationManager.PermissionArray();
         permissions.Append(permission);
         Vmomi.ManagedEntity folder = (Vmomi.ManagedEntity)service.ManagedObjectIdentifiedBy["Folder:group-v30"];
         // The role now has one propagating permission on folder group-v30, so deleting it brings
         // up the options dialog.
         auth.SetEntityPermissions(folder, permissions, null);

         // The dialog asks what to do with the role's permission; OK takes its first choice, to remove them too.
         System.EventHandler ok = delegate
         {
            foreach (Form open in Application.OpenForms)
            {
               if (open is VpxClient.Admin.DeleteRoleOptionsForm && open.Visible)
               {
                  ((Button)open.Controls.Find("okButton", true)[0]).PerformClick();
                  return;
               }
            }
         };
         Application.Idle += ok;
         try
         {
            VpxClient.Common.UICommands.Authorization.DeleteRole(role);
         }
         finally
         {
            // The handler is removed even if DeleteRole throws, so it cannot click a dialog in a
            // later test.
            Application.Idle -= ok;
         }

         foreach (Vmomi.AuthorizationManager.Role r in auth.GetRoleList())
         {
            Assert.NotEqual(name, r.Name);
         }
         // The role object keeps its id after deletion, so this checks that no permission on the
         // folder still uses it.
         foreach (Vmomi.AuthorizationManager.Permission p in auth.RetrieveEntityPermissions(folder, false))
         {
            Assert.NotEqual(role.RoleId, p.RoleId);
         }
      }
   }
}
