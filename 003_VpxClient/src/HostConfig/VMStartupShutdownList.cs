/*
 * Lists a host's virtual machines by how they start with it and lets the dialog reorder them by
 * editing an AutoStartManager configuration in place. Refresh(config) builds the rows:
 * AllPowerInfo joins the configuration's entries with a default entry for each non-template
 * machine the configuration lacks. GroupOf puts each entry into a group by StartAction and
 * StartOrder, and AddGroup writes a category row plus one row per machine, tagged with its entry.
 * MoveItem changes StartAction, StartOrder or the order of entries in the caller's configuration,
 * then rebuilds the rows from it and reselects the moved machine. Init must come first for the
 * host's other machines to be listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;
using Vmomi;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Format = VpxClient.Common.Util.Format;

namespace VpxClient.HostConfig
{
   using Host = Vmomi.Host;

   /// <summary>
   /// The start and stop order of a host's virtual machines, in three groups under category
   /// rows: Automatic Startup (the machines with a start order, 1, 2, 3 ...), Any Order (started
   /// with the host, in no order) and Manual Startup (not started with the host). A machine of
   /// the host that the configuration does not name yet is listed under Manual Startup.
   /// Each row's tag is the machine's AutoPowerInfo. In the dialog (editable) MoveItem moves a
   /// machine up or down: within Automatic Startup it swaps places with its neighbour, at the
   /// group's edge it crosses into the next group.
   /// </summary>
   public class VMStartupShutdownList : UserControl
   {
      #region Types

      /// <summary>
      /// Never stored: GroupOf derives it each time, so changing StartAction or StartOrder is what
      /// moves a machine between groups.
      /// </summary>
      private enum Group
      {
         Automatic,
         AnyOrder,
         Manual
      }

      /// <summary>
      /// Indexes of a row's cells. Order is the item's own text (sub-item 0), and the rest are
      /// sub-items 1 to 5, which AddGroup creates.
      /// </summary>
      private enum Column
      {
         Order,
         VirtualMachine,
         Startup,
         StartupDelay,
         Shutdown,
         ShutdownDelay
      }

      #endregion

      #region Fields

      private ListViewEx mList;
      /// <summary>
      /// Source of the machines the configuration does not name; set by Init, and null lists only
      /// the configuration's entries.
      /// </summary>
      private HostSystem mHost;
      /// <summary>
      /// Only an editable list lets MoveItem change the configuration.
      /// </summary>
      private bool mEditable;
      /// <summary>
      /// The configuration last listed. UpdateSubItems and StopActionText read its Defaults to show
      /// what "use default" stands for, and Refresh() lists it again.
      /// </summary>
      private Host.AutoStartManager.Config mConfig;

      #endregion

      #region Constructor

      public VMStartupShutdownList()
      {
         InitializeComponent();
         mList.SelectedIndexChanged += new EventHandler(mList_SelectedIndexChanged);
      }

      private void InitializeComponent()
      {
         mList = new ListViewEx();
         SuspendLayout();

         mList.Dock = DockStyle.Fill;
         mList.View = View.Details;
         mList.FullRowSelect = true;
         mList.HideSelection = false;
         mList.MultiSelect = false;
         mList.Name = "mList";
         AddColumn("HostConfig.VMStartupShutdownList.Order", 50);
         AddColumn("HostConfig.VMStartupShutdownList.VirtualMachine", 180);
         AddColumn("HostConfig.VMStartupShutdownList.Startup", 80);
         AddColumn("HostConfig.VMStartupShutdownList.StartupDelay", 110);
         AddColumn("HostConfig.VMStartupShutdownList.Shutdown", 110);
         AddColumn("HostConfig.VMStartupShutdownList.ShutdownDelay", 110);

         Controls.Add(mList);
         Name = "VMStartupShutdownList";
         Size = new Size(600, 200);
         ResumeLayout(false);
      }

      private void AddColumn(string key, int width)
      {
         ColumnHeaderEx column = new ColumnHeaderEx();
         column.Text = Resource.GetString(key);
         column.Width = width;
         mList.Columns.Add(column);
      }

      #endregion

      #region Properties

      /// <summary>The list itself: its rows, selection and events.</summary>
      public ListViewEx List
      {
         get { return mList; }
      }

      #endregion

      #region Methods

      /// <summary>The host whose machines are listed; editable lists may move machines.</summary>
      public void Init(HostSystem host, bool editable)
      {
         mHost = host;
         mEditable = editable;
      }

      /// <summary>Lists the machines as the configuration orders them.</summary>
      public void Refresh(Host.AutoStartManager.Config config)
      {
         mConfig = config;
         // The selected row's entry is kept before the rows are cleared so the same machine can be
         // selected again. FindRow also matches by machine, because an unnamed machine gets a new
         // entry object on every Refresh.
         object selected = mList.SelectedItems.Count > 0 ? mList.GetItemTag(mList.SelectedItems[0]) : null;

         mList.BeginUpdate();
         try
         {
            mList.Items.Clear();
            List<Host.AutoStartManager.AutoPowerInfo> automatic = new List<Host.AutoStartManager.AutoPowerInfo>();
            List<Host.AutoStartManager.AutoPowerInfo> anyOrder = new List<Host.AutoStartManager.AutoPowerInfo>();
            List<Host.AutoStartManager.AutoPowerInfo> manual = new List<Host.AutoStartManager.AutoPowerInfo>();
            foreach (Host.AutoStartManager.AutoPowerInfo api in AllPowerInfo())
            {
               switch (GroupOf(api))
               {
                  case Group.Automatic:
                     automatic.Add(api);
                     break;
                  case Group.AnyOrder:
                     anyOrder.Add(api);
                     break;
                  default:
                     manual.Add(api);
                     break;
               }
            }
            // Only Automatic Startup is sorted, by ascending StartOrder, so orders 3, 1, 2 are
            // listed as 1, 2, 3. The other groups keep the configuration's order, with the host's
            // unnamed machines after it.
            automatic.Sort(delegate(Host.AutoStartManager.AutoPowerInfo a, Host.AutoStartManager.AutoPowerInfo b)
            {
               return a.StartOrder.CompareTo(b.StartOrder);
            });

            // Each group always gets its category row, even when it has no machines.
            AddGroup("HostConfig.VMStartupShutdownList.AutomaticStartup", automatic);
            AddGroup("HostConfig.VMStartupShutdownList.AnyOrder", anyOrder);
            AddGroup("HostConfig.VMStartupShutdownList.ManualStartup", manual);
         }
         finally
         {
            mList.EndUpdate();
         }

         if (selected != null)
         {
            ListViewItem item = FindRow(selected as Host.AutoStartManager.AutoPowerInfo);
            if (item != null)
            {
               item.Selected = true;
               item.EnsureVisible();
            }
         }
      }

      /// <summary>Lists the machines again from the configuration last given.</summary>
      public override void Refresh()
      {
         // base.Refresh only repaints. The rows are rebuilt from the last configuration, and
         // nothing more happens before one has been given.
         base.Refresh();
         if (mConfig != null)
         {
            Refresh(mConfig);
         }
      }

      /// <summary>Fills the cells of a row again from its machine's settings.</summary>
      public void UpdateSubItems(ListViewItem item)
      {
         Host.AutoStartManager.AutoPowerInfo api = mList.GetItemTag(item) as Host.AutoStartManager.AutoPowerInfo;
         if (api == null)
         {
            return;
         }
         Group group = GroupOf(api);
         // Only Automatic Startup rows show their start order; the other groups leave the Order
         // cell empty.
         item.Text = group == Group.Automatic ? api.StartOrder.ToString() : string.Empty;
         SetCell(item, Column.VirtualMachine, VmName(api.Key));
         SetCell(item, Column.Startup, Resource.GetString(group == Group.Manual
                                                          ? "HostConfig.VMStartupShutdownList.Disabled"
                                                          : "HostConfig.VMStartupShutdownList.Enabled"));
         // A negative delay shows the configuration's default delay, or "--" when there is none.
         SetCell(item, Column.StartupDelay, Delay(api.StartDelay, mConfig == null || mConfig.Defaults == null ? null : mConfig.Defaults.StartDelay));
         SetCell(item, Column.Shutdown, StopActionText(api.StopAction));
         SetCell(item, Column.ShutdownDelay, Delay(api.StopDelay, mConfig == null || mConfig.Defaults == null ? null : mConfig.Defaults.StopDelay));
      }

      /// <summary>Whether the row is a machine under Manual Startup.</summary>
      public bool IsItemInManualStartup(ListViewItem item)
      {
         Host.AutoStartManager.AutoPowerInfo api = mList.GetItemTag(item) as Host.AutoStartManager.AutoPowerInfo;
         // Rows without an entry count as not manual.
         return api != null && GroupOf(api) == Group.Manual;
      }

      /// <summary>
      /// Moves the machine of the row one place up or down. Up: within Automatic Startup it takes
      /// the place before it; from Any Order it becomes the last of Automatic Startup; from Manual
      /// Startup it moves to Any Order. Down: within Automatic Startup it takes the place after
      /// it, the last one moves to Any Order; from Any Order it moves to Manual Startup; within
      /// Manual Startup it changes places with the machine after it. A machine the configuration
      /// did not name yet is added to it.
      /// </summary>
      public void MoveItem(ListViewItem item, ref Host.AutoStartManager.Config config, bool up)
      {
         Host.AutoStartManager.AutoPowerInfo api = mList.GetItemTag(item) as Host.AutoStartManager.AutoPowerInfo;
         // Nothing moves in a read-only list, on a row without an entry, or without a
         // configuration.
         if (api == null || config == null || !mEditable)
         {
            return;
         }
         // A machine listed only from the host's defaults is appended first, so the changes below
         // end up in the caller's configuration.
         if (!config.PowerInfo.Contains(api))
         {
            config.PowerInfo.Append(api);
         }

         // Counts Automatic Startup to find its last place. With orders 1, 2, 3 the count is 3, so
         // moving order 3 down sends it to Any Order, and moving an Any Order machine up gives it
         // order 4.
         int automaticCount = 0;
         foreach (Host.AutoStartManager.AutoPowerInfo other in config.PowerInfo)
         {
            if (GroupOf(other) == Group.Automatic)
            {
               automaticCount++;
            }
         }

         switch (GroupOf(api))
         {
            case Group.Automatic:
               // Inside the group a machine swaps orders with its neighbour; the machine at order
               // 1 moving up stays where it is.
               if (up && api.StartOrder > 1)
               {
                  SwapOrder(config, api, api.StartOrder - 1);
               }
               else if (!up && api.StartOrder < automaticCount)
               {
                  SwapOrder(config, api, api.StartOrder + 1);
               }
               else if (!up)
               {
                  // Order -1 with the start action kept places it in Any Order.
                  api.StartOrder = -1;
               }
               break;

            case Group.AnyOrder:
               if (up)
               {
                  api.StartOrder = automaticCount + 1;
               }
               else
               {
                  // Clearing the start action sends it to Manual Startup. The order is reset too,
                  // so a start action set later puts it in Any Order, not back in Automatic
                  // Startup.
                  api.StartAction = Host.AutoStartManager.Action.none.ToString();
                  api.StartOrder = -1;
               }
               break;

            default:
               if (up)
               {
                  // powerOn with no order places the machine in Any Order.
                  api.StartAction = Host.AutoStartManager.Action.powerOn.ToString();
                  api.StartOrder = -1;
               }
               else
               {
                  // Manual Startup has no order number, so moving down reorders the
                  // configuration's entries themselves.
                  MoveAfterNextManual(config, api);
               }
               break;
         }

         // The caller's configuration becomes the one listed. The selection is cleared so Refresh
         // does not restore the old row, and the moved machine is selected instead.
         mConfig = config;
         mList.SelectedItems.Clear();
         Refresh(config);
         ListViewItem moved = FindRow(api);
         if (moved != null)
         {
            moved.Selected = true;
            moved.Focused = true;
            moved.EnsureVisible();
         }
      }

      #endregion

      #region Implementation

      /// <summary>The group a machine belongs in.</summary>
      private static Group GroupOf(Host.AutoStartManager.AutoPowerInfo api)
      {
         // A null or "none" start action means Manual Startup whatever the order. Otherwise a
         // positive order means Automatic Startup, and zero or a negative order means Any Order.
         if (api.StartAction == null || api.StartAction == Host.AutoStartManager.Action.none.ToString())
         {
            return Group.Manual;
         }
         return api.StartOrder > 0 ? Group.Automatic : Group.AnyOrder;
      }

      /// <summary>The configuration's machines, then the host's other machines (not started with the host).</summary>
      private IEnumerable<Host.AutoStartManager.AutoPowerInfo> AllPowerInfo()
      {
         List<Host.AutoStartManager.AutoPowerInfo> all = new List<Host.AutoStartManager.AutoPowerInfo>();
         List<VirtualMachine> named = new List<VirtualMachine>();
         // Configuration entries come first, in their order. Their machines are remembered so the
         // host's list does not add them twice.
         if (mConfig != null && mConfig.PowerInfo != null)
         {
            foreach (Host.AutoStartManager.AutoPowerInfo api in mConfig.PowerInfo)
            {
               all.Add(api);
               named.Add(api.Key);
            }
         }
         VirtualMachineArray vms = mHost == null ? null : mHost.GetVm();
         if (vms != null)
         {
            foreach (VirtualMachine vm in vms)
            {
               // Templates are skipped. Every other machine the configuration lacks gets a fresh
               // entry: start action none puts it under Manual Startup, and its -1 delays show as
               // the defaults.
               if (named.Contains(vm) || (vm.GetConfig() != null && vm.GetConfig().Template))
               {
                  continue;
               }
               Host.AutoStartManager.AutoPowerInfo api = new Host.AutoStartManager.AutoPowerInfo();
               api.Key = vm;
               api.StartOrder = -1;
               api.StartDelay = -1;
               api.StopDelay = -1;
               api.StartAction = Host.AutoStartManager.Action.none.ToString();
               api.StopAction = Host.AutoStartManager.Action.systemDefault.ToString();
               api.WaitForHeartbeat = Host.AutoStartManager.AutoPowerInfo.WaitHeartbeatSetting.systemDefault;
               all.Add(api);
            }
         }
         return all;
      }

      private void AddGroup(string captionKey, List<Host.AutoStartManager.AutoPowerInfo> members)
      {
         mList.AddCategory(Resource.GetString(captionKey));
         foreach (Host.AutoStartManager.AutoPowerInfo api in members)
         {
            ListViewItem item = new ListViewItem(string.Empty);
            // Adds sub-items 1 to 5 so every Column index exists before UpdateSubItems writes the
            // cells.
            for (int i = 1; i <= (int)Column.ShutdownDelay; i++)
            {
               item.SubItems.Add(string.Empty);
            }
            mList.Items.Add(item);
            // The tag is set before UpdateSubItems, which reads the entry back from it.
            mList.SetItemTag(item, api);
            UpdateSubItems(item);
         }
      }

      private ListViewItem FindRow(Host.AutoStartManager.AutoPowerInfo api)
      {
         if (api == null)
         {
            return null;
         }
         foreach (ListViewItem item in mList.Items)
         {
            Host.AutoStartManager.AutoPowerInfo tag = mList.GetItemTag(item) as Host.AutoStartManager.AutoPowerInfo;
            // Matches the very entry, or any entry for the same machine, since entries for unnamed
            // machines are rebuilt on every Refresh.
            if (tag != null && (tag == api || (tag.Key != null && tag.Key == api.Key)))
            {
               return item;
            }
         }
         return null;
      }

      private static void SwapOrder(Host.AutoStartManager.Config config, Host.AutoStartManager.AutoPowerInfo api, int order)
      {
         foreach (Host.AutoStartManager.AutoPowerInfo other in config.PowerInfo)
         {
            // The machine holding the target order takes the moving machine's old order. Moving
            // order 3 up gives the one at 2 order 3 and this one order 2. If no machine holds the
            // target, only this machine's order changes.
            if (other != api && GroupOf(other) == Group.Automatic && other.StartOrder == order)
            {
               other.StartOrder = api.StartOrder;
               break;
            }
         }
         api.StartOrder = order;
      }

      private void MoveAfterNextManual(Host.AutoStartManager.Config config, Host.AutoStartManager.AutoPowerInfo api)
      {
         // The next manual machine on the list; one the configuration lacks is added first.
         ListViewItem row = FindRow(api);
         // Starts just after the machine's row, and a machine with no row skips the loop. Rows
         // without an entry are passed over. Because Manual Startup is the last group, the first
         // row with an entry is the next manual machine; a machine already last stays put.
         for (int i = row == null ? mList.Items.Count : row.Index + 1; i < mList.Items.Count; i++)
         {
            Host.AutoStartManager.AutoPowerInfo next = mList.GetItemTag(mList.Items[i]) as Host.AutoStartManager.AutoPowerInfo;
            if (next == null)
            {
               continue;
            }
            if (!config.PowerInfo.Contains(next))
            {
               config.PowerInfo.Append(next);
            }
            // The index of next is looked up after the removal, so inserting at index + 1 puts the
            // machine directly behind it.
            config.PowerInfo.Remove(api);
            int index = 0;
            while (index < config.PowerInfo.Count && config.PowerInfo[index] != next)
            {
               index++;
            }
            config.PowerInfo.Insert(index + 1, api);
            return;
         }
      }

      private void SetCell(ListViewItem item, Column column, string text)
      {
         item.SubItems[(int)column].Text = text;
      }

      private static string VmName(VirtualMachine vm)
      {
         if (vm == null)
         {
            return string.Empty;
         }
         // The inventory tree's name is preferred; a machine with no node falls back to the name
         // read from it.
         VmomiSupport.InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(vm);
         return node != null ? node.Name : vm.GetName();
      }

      /// <summary>A delay in seconds; -1 means the system's default (shown with its value).</summary>
      private static string Delay(int delay, int? defaultDelay)
      {
         // Negative means the default: -1 with a default of 120 shows the UseDefault text filled
         // with Format.Time(120), and a missing default shows "--".
         if (delay < 0)
         {
            return string.Format(Resource.GetString("HostConfig.VMStartupShutdownList.UseDefault"),
                                 defaultDelay.HasValue ? Format.Time(defaultDelay.Value) : "--");
         }
         return Format.Time(delay);
      }

      private string StopActionText(string action)
      {
         // A null or systemDefault action shows as "use default" with the default's own text,
         // found by calling this method again on the configuration's default action. Any action
         // other than guestShutdown and suspend reads as power off.
         if (action == null || action == Host.AutoStartManager.Action.systemDefault.ToString())
         {
            string defaultAction = mConfig == null || mConfig.Defaults == null ? null : mConfig.Defaults.StopAction;
            return string.Format(Resource.GetString("HostConfig.VMStartupShutdownList.UseDefault"),
                                 defaultAction == null ? "--" : StopActionText(defaultAction));
         }
         if (action == Host.AutoStartManager.Action.guestShutdown.ToString())
         {
            return Resource.GetString("HostConfig.FormVMStartupShutdown.GuestShutDown");
         }
         if (action == Host.AutoStartManager.Action.suspend.ToString())
         {
            return Resource.GetString("vpxClient.SummaryView.Suspend");
         }
         return Resource.GetString("vpxClient.SummaryView.Poweroff");
      }

      /// <summary>Category rows are captions: they cannot be selected.</summary>
      private void mList_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Deselects category rows, so SelectedItems holds only machine rows.
         foreach (ListViewItem item in mList.SelectedItems)
         {
            if (mList.IsCategoryItem(item))
            {
               item.Selected = false;
            }
         }
      }

      #endregion
   }
}
