/*
 * Builds and drives the right-click menus for inventory items: virtual machines, templates, hosts,
 * clusters, resource pools, folders and datacenters, plus datastores, networks, alarms, roles,
 * permissions and scheduled tasks. A caller supplies the selection through a constructor or
 * SelectedObjects, then calls a Show...Menu method. That method runs the matching Compute...Menu
 * to set each item's Enabled, Visible and sometimes Text from privilege checks and inventory
 * state, then opens the menu at the click point. The click handlers read the same selection list,
 * mostly its first element, together with fields the compute step filled in, such as mHostSystem,
 * mDataStoreHostSystem, mNetworkHostSystem, mDsInfo and the tag on the take-snapshot item. A
 * handler therefore depends on the compute step having run for the current selection. Compute
 * methods also raise the static InventoryContextMenuCreated event so that outside code can extend
 * the menu about to be shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VmomiSupport;
using Vmomi;
using VirtualInfrastructure;
using static VpxClientCommon.DatastoreList;
using VpxClient.Common;
using VpxClient.Common.Util;
using MetaTypes = VmomiSupport.MetaTypes;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient {
    /// <summary>
    /// This class implements code for our context menus
    /// </summary>
    public class InventoryContextMenus : UserControl {
        /// <summary>
        /// Signature for listeners of InventoryContextMenuCreated. The listener receives this
        /// instance, whose CurrentContextMenu is the menu being prepared, and a type string such as
        /// "VirtualMachine", "HostSystem" or "ContextMenus.Alarm" that tells it which menu it is.
        /// </summary>
        public delegate void InventoryContextMenuListener(
            InventoryContextMenus menu,
            String type);
        /// <summary>
        /// Static, so one subscription receives notifications from every InventoryContextMenus
        /// instance. It is raised only through RaiseContextMenuEvent, which applies the
        /// extended-menu and non-empty-selection checks first.
        /// </summary>
        public static event InventoryContextMenuListener InventoryContextMenuCreated;
        // What gets announced to the outside world, is really only the "current" context menu.
        private ContextMenu mCurrentContextMenu;
        /// <summary>
        /// Assigned only just before the event fires, so it is null until the first notification
        /// and afterwards keeps pointing at the last menu announced. Listeners should read it
        /// inside their handler.
        /// </summary>
        public ContextMenu CurrentContextMenu {
            get {
                return mCurrentContextMenu;
            }
        }

        /* Helper method to wrap InventoryContextMenuCreated event with some checks. */
        private void RaiseContextMenuEvent(
            String type,
            ContextMenu ctxMenu) {
            // All four conditions must hold: extended menus switched on (the default, turned off
            // only by the third constructor), a non-null and non-empty selection, and at least one
            // subscriber. For example, ComputeRoleMenu calls this before it looks at mEntities, so
            // an empty role selection raises no event.
            if (mActivateExtendedMenus && (mEntities != null) && (mEntities.Count > 0)
                && (InventoryContextMenuCreated != null)) {
                // The field is assigned before the event is invoked so that handlers can read
                // CurrentContextMenu during the call.
                mCurrentContextMenu = ctxMenu;
                InventoryContextMenuCreated(this, type);
            }
        }

        /// <summary>
        /// The current selection, shared by every compute method and click handler. Depending on
        /// the menu, its elements are inventory entities, permissions, roles, alarm infos or
        /// scheduled-task infos. Null until a constructor or SelectedObjects sets it, and the
        /// compute methods treat null or empty as a reason to disable their menu. Most handlers
        /// cast element zero without a check.
        /// </summary>
        ArrayList mEntities = null;
        private ContextMenu contextMenuVm;
        private System.Windows.Forms.MenuItem miVmPowerOn;
        private System.Windows.Forms.MenuItem miVmPowerOff;
        private System.Windows.Forms.MenuItem miVmSuspend;
        private System.Windows.Forms.MenuItem miHostNewVM;
        private System.Windows.Forms.MenuItem miVmMigrate;
        private System.Windows.Forms.MenuItem miVmRemove;
        private System.Windows.Forms.MenuItem menuItem3;
        private ContextMenu contextMenuHost;
        private MenuItem miHostConnect;
        private MenuItem miHostDisconnect;
        private MenuItem miHostRemove;
        private MenuItem menuItem4;
        private ContextMenu contextMenuDatacenter;
        private System.Windows.Forms.MenuItem miVmAnswerQuestion;
        private System.Windows.Forms.MenuItem miVmClone;
        private System.Windows.Forms.MenuItem miAddHost;
        private System.Windows.Forms.MenuItem miVmTemplatize;
        private System.Windows.Forms.MenuItem miNewFolder;
        private ContextMenu contextMenuFolder;
        private System.Windows.Forms.MenuItem miFolderRemove;
        private System.Windows.Forms.MenuItem miFolderRename;
        private System.Windows.Forms.MenuItem miFolderAddHost;
        private System.Windows.Forms.MenuItem miFolderNewDatacenter;
        private System.Windows.Forms.MenuItem miFolderNewVM;
        private ContextMenu contextMenuCluster;
        private System.Windows.Forms.MenuItem miClusterNewVM;
        private System.Windows.Forms.MenuItem miClusterRemove;
        private System.Windows.Forms.MenuItem miClusterRename;
        private ContextMenu contextMenuResourceGroup;
        private MenuItem miAddResourceSubGroup;
        private System.Windows.Forms.MenuItem miRemoveResourceGroup;
        private System.Windows.Forms.MenuItem miResourceGroupRename;
        private ContextMenu contextMenuScheduledTasks;
        private ContextMenu contextMenuPermission;
        private ContextMenu contextMenuRole;
        private ContextMenu contextMenuTemplate;
        private ContextMenu contextMenuDatastore;
        private ContextMenu contextMenuNetwork;
        private ContextMenu contextMenuAlarm;
        private MenuItem miDatacenterNewFolder;
        private MenuItem miDatacenterAddHost;
        private MenuItem menuItem23;
        private MenuItem miDatacenterRemove;
        private MenuItem miDatacenterRename;
        /// <summary>
        /// Filled in by ComputeHostMenu. It holds either the selected host itself or, for a
        /// standalone compute resource, the host beneath it, and after the loop it holds the last
        /// entity's host. miHostNewResourcePool_Click reads it later to find the parent compute
        /// resource node, and that item is only enabled for a single selection.
        /// </summary>
        private HostSystem mHostSystem;
        private System.Windows.Forms.MenuItem miVmProperties;
        private System.Windows.Forms.MenuItem miVmReset;
        private System.Windows.Forms.MenuItem miVmRename;
        private System.Windows.Forms.MenuItem miHostProperties;
        private System.Windows.Forms.MenuItem miVmConsole;
        private MenuItem miFolderNewCluster;
        private MenuItem miDatacenterNewCluster;
        private System.Windows.Forms.MenuItem miPerfSep;
        private System.Windows.Forms.MenuItem miVmInstallTools;
        private MenuItem miVmUpgrade;
        private MenuItem miVmCloneToTemplate;
        private System.Windows.Forms.MenuItem miVmShutDownGuest;
        private System.Windows.Forms.MenuItem miVmRestartGuest;
        private System.Windows.Forms.MenuItem miVmAltCtrlDel;
        private System.Windows.Forms.MenuItem miTemplateClone;
        private System.Windows.Forms.MenuItem miTemplateConvert;
        private System.Windows.Forms.MenuItem miTemplateAddPermission;
        private System.Windows.Forms.MenuItem miTemplateDeploy;
        private System.Windows.Forms.MenuItem miTemplateRemove;
        private System.Windows.Forms.MenuItem miTemplateDelete;
        private System.Windows.Forms.MenuItem miVmAddPermission;
        private System.Windows.Forms.MenuItem miSnapshot;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem miTakeSnapshot;
        private System.Windows.Forms.MenuItem miRevertSnapshot;
        private System.Windows.Forms.MenuItem miSnapshotManager;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem miVmPermSeparator;
        private MenuItem miClusterAddPermission;
        private MenuItem miFolderAddPermission;
        private MenuItem miDatacenterAddPermission;
        private MenuItem miHostAddPermission;
        private MenuItem miResGrpAddPermission;
        private System.Windows.Forms.MenuItem miDeletePermission;
        private System.Windows.Forms.MenuItem miEditPermission;
        private System.Windows.Forms.MenuItem miPerfResourceGroup;
        private System.Windows.Forms.MenuItem miRunScheduledTask;
        private System.Windows.Forms.MenuItem miRemoveScheduledTask;
        private System.Windows.Forms.MenuItem miScheduledTaskProperties;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem miRoleSettings;
        private System.Windows.Forms.MenuItem miRoleRename;
        private System.Windows.Forms.MenuItem miRoleRemove;
        private System.Windows.Forms.MenuItem miRoleAdd;
        private System.Windows.Forms.MenuItem miRoleDuplicate;
        private System.Windows.Forms.MenuItem miVmDeleteFiles;
        private System.Windows.Forms.MenuItem miDatastoreBrowse;
        private MenuItem miDatastoreRefresh;
        private MenuItem miClusterSettings;
        private MenuItem miResourceGroupSettings;
        private System.Windows.Forms.MenuItem miReconfigureDas;
        private System.Windows.Forms.MenuItem miDatastoreSeparator;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private MenuItem miBrowseSeparator;
        private MenuItem miClusterNewResPool;
        private MenuItem miHostNewResourcePool;
        private MenuItem miHostReboot;
        private MenuItem miHostRebootSep;
        private MenuItem menuItem5;
        private MenuItem menuItem11;
        private MenuItem menuItem25;
        private MenuItem menuItem24;
        private System.Windows.Forms.MenuItem miVMPerfReport;
        private MenuItem miHostReport;
        private MenuItem miHostPerfReport;
        private MenuItem miRelocateVmFiles;
        private MenuItem miResourceGroupNewVM;
        private System.Windows.Forms.MenuItem mRemoveDatastore;
        private System.Windows.Forms.MenuItem mDatastoreRename;
        private System.Windows.Forms.MenuItem mDatastoreProps;
        private System.Windows.Forms.MenuItem miTemplateRename;
        private System.Windows.Forms.MenuItem mNetworkRemove;
        private System.Windows.Forms.MenuItem miAlarmSettings;
        private System.Windows.Forms.MenuItem miAlarmRemove;
        private System.Windows.Forms.MenuItem miAlarmRename;
        private System.Windows.Forms.MenuItem miResGrpAddAlarm;
        private System.Windows.Forms.MenuItem miClusterAddAlarm;
        private System.Windows.Forms.MenuItem miHostAddAlarm;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem miResGrpPermSeparator;
        private System.Windows.Forms.MenuItem miFolderAddAlarm;
        private System.Windows.Forms.MenuItem miDatacenterAddAlarm;
        private System.Windows.Forms.MenuItem miVmAddAlarm;
        private System.Windows.Forms.MenuItem miTemplateSeparator;
        /// <summary>
        /// Supplied by the caller through ArrDiskPartitions and passed unchanged to the datastore
        /// properties dialog in mDatastoreProps_Click.
        /// </summary>
        private Vmomi.Host.DiskPartitionInfoArray mArrDiskPartitions;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem menuItem22;
        private System.Windows.Forms.MenuItem menuItem27;
        private System.Windows.Forms.MenuItem menuItem28;
        private MenuItem mNetworkProperties;
        /// <summary>
        /// Port group name captured by ShowNetworkMenu. mNetworkProperties_Click compares it with
        /// each host port group's spec name to find the switch to edit.
        /// </summary>
        private String mVMnetworkName;
        private MenuItem miMaintainHost;
        private MenuItem miHostShutdown;
        private MenuItem miMaintainModeSeparator;
        private MenuItem miEnterStandbyMode;
        private MenuItem miPowerOnHost;

        //Edit Notes
        private MenuItem miVMEditNotesSeparator;
        /// <summary>
        /// Shared click target for both Edit Notes items. Visible only when mNotesText is non-null,
        /// and for a multi-selection it is shown but disabled.
        /// </summary>
        private MenuItem miVMEditNotes;
        private MenuItem miTemplateEditNotesSeparator;
        private MenuItem miTemplateEditNotes;
    	/// <summary>
    	/// A null value hides the Edit Notes items in both the VM menu and the template menu. Any
    	/// non-null text, even an empty string, shows them and is used as the dialog's starting
    	/// text. Set it through NotesText before the compute call, because visibility is decided
    	/// there.
    	/// </summary>
    	private string mNotesText;
        /// <summary>
        /// Gates RaiseContextMenuEvent. Only the three-argument constructor can set it to false,
        /// which stops outside listeners from extending these menus.
        /// </summary>
        private bool mActivateExtendedMenus = true;

        /// <summary>
        /// ComputeVmMenu removes either this item or miVmMigrate from the VM menu, so at most one
        /// of the two migration entries is shown. Both always share the same Enabled value.
        /// </summary>
        private MenuItem miCompleteVmotion;
        /// <summary>
        /// Separate install and upgrade Tools items are used for one VM. For a multi-selection they
        /// are hidden and miInstallUpgradeTools is shown in their place.
        /// </summary>
        private MenuItem miUpgradeTools;
        private MenuItem miInstallUpgradeTools;
        private MenuItem miSeperator1;
        private MenuItem miSeperator2;

        /// <summary>
        /// Designer container released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first because it creates every menu item. The two Text
        /// overrides that follow replace the text ApplyResources gave these items, so moving them
        /// above the call would fail with null items. This constructor leaves mEntities null, so
        /// every compute method disables its menu until SelectedObjects is set.
        /// </summary>
        public InventoryContextMenus() {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Fix up localized strings. We cannot change NLG'ed code.
            miVmClone.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.Clone");
            // The reboot label comes from the localization resource, not the form resources.
            miHostReboot.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.Reboot");
        }
        /// <summary>
        /// Stores the caller's ArrayList reference itself, not a copy. AddPermission_Click may
        /// overwrite element zero in single-host mode, and the caller sees that change in its own
        /// list.
        /// </summary>
        public InventoryContextMenus(ArrayList selectedEntities) {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Fix up localized strings. We cannot change NLG'ed code.
            miVmClone.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.Clone");
            miHostReboot.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.Reboot");

            mEntities = selectedEntities;
        }

        /// <summary>
        /// Same as the selection constructor, plus the option to turn off the
        /// InventoryContextMenuCreated notification for this instance.
        /// </summary>
        public InventoryContextMenus(ArrayList selectedEntities, bool activateExtendedMenus) {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Fix up localized strings. We cannot change NLG'ed code.
            miVmClone.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.Clone");
            miHostReboot.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.Reboot");

            mEntities = selectedEntities;
            mActivateExtendedMenus = activateExtendedMenus;
        }

        /// <summary>
        /// Sets notes text
        /// </summary>
        public string NotesText {
            // Write-only. It only affects menus computed after it is set.
            set {
                mNotesText = value;
            }
        }

        /// <summary>
        /// Sets array of disk partitions.
        /// </summary>
        public Vmomi.Host.DiskPartitionInfoArray ArrDiskPartitions {
            // Write-only. It is read only when the datastore properties dialog is opened.
            set {
                mArrDiskPartitions = value;
            }
        }

        /// <summary>
        /// Sets/gets the current selection.
        /// </summary>
        public ArrayList SelectedObjects {
            // The getter returns the same list the handlers act on, and the setter swaps it
            // without recomputing any menu. Call the relevant Compute or Show method after
            // changing it.
            get {
                return mEntities;
            }
            set {
                mEntities = value;
            }
        }

        /// <summary>
        /// The menu accessors return the menus as they are, without computing them. A caller that
        /// shows or merges one directly must call the matching Compute...Menu first, or the items
        /// keep whatever state the last computation left.
        /// </summary>
        public ContextMenu DatacenterMenu {
            get {
                return this.contextMenuDatacenter;
            }
        }

        public ContextMenu FolderMenu {
            get {
                return this.contextMenuFolder;
            }
        }

        public ContextMenu ClusterMenu {
            get {
                return this.contextMenuCluster;
            }
        }

        public ContextMenu HostMenu {
            get {
                return this.contextMenuHost;
            }
        }

        public ContextMenu ResourceGroupMenu {
            get {
                return this.contextMenuResourceGroup;
            }
        }

        public ContextMenu VmMenu {
            get {
                return this.contextMenuVm;
            }
        }

        public ContextMenu ScheduledTaskMenu {
            get {
                return this.contextMenuScheduledTasks;
            }
        }

        public ContextMenu TemplateMenu {
            get {
                return this.contextMenuTemplate;
            }
        }

        public ContextMenu PermissionMenu {
            get {
                return this.contextMenuPermission;
            }
        }

        public ContextMenu RoleMenu {
            get {
                return this.contextMenuRole;
            }
        }

        public ContextMenu DatastoreMenu {
            get {
                return this.contextMenuDatastore;
            }
        }

        public ContextMenu NetworkMenu {
            get {
                return this.contextMenuNetwork;
            }
        }

        public ContextMenu AlarmMenu {
            get {
                return contextMenuAlarm;
            }
        }

        /// <summary>
        /// Several rename items (folder, cluster, resource pool, VM, role, template, datastore,
        /// alarm, datacenter) are exposed because InitializeComponent attaches no Click handler to
        /// any of them. The caller hooks up its own rename action, usually an inline edit.
        /// </summary>
        public System.Windows.Forms.MenuItem GroupRename {
            get {
                return miFolderRename;
            }
        }

        public System.Windows.Forms.MenuItem ClusterRename {
            get {
                return miClusterRename;
            }
        }

        public System.Windows.Forms.MenuItem ResourceGroupRename {
            get {
                return miResourceGroupRename;
            }
        }

        public System.Windows.Forms.MenuItem VmRename {
            get {
                return miVmRename;
            }
        }

        public System.Windows.Forms.MenuItem RoleRename {
            get {
                return miRoleRename;
            }
        }

        public System.Windows.Forms.MenuItem TemplateRename {
            get {
                return miTemplateRename;
            }
        }

        public System.Windows.Forms.MenuItem DatastoreRename {
            get {
                return mDatastoreRename;
            }
        }

        public System.Windows.Forms.MenuItem AlarmRename {
            get {
                return miAlarmRename;
            }
        }

        /// <summary>
        /// Unlike the rename items, folder remove already has an internal handler,
        /// miFolderRemove_Click, so any handler a caller adds runs in addition to it.
        /// </summary>
        public System.Windows.Forms.MenuItem GroupRemove {
            get {
                return miFolderRemove;
            }
        }

        public System.Windows.Forms.MenuItem DatacenterRename {
            get {
                return miDatacenterRename;
            }
        }

        public Vmomi.Host.DatastoreSystem DatastoreSystem {
            set {
                mDatastoreSystem = value;
            }
        }

        /// <summary>
        /// Datastore context stored by ShowDatastoreMenu and ComputeDatastoreMenu. mDsInfo drives
        /// accessibility checks and the properties dialog. A null mDataStoreHostSystem means the
        /// datastore's parent was not a host. mNetworkHostSystem is set only when a network's
        /// parent is a host. mCfgMngr is refetched by each handler that needs a host config
        /// manager.
        /// </summary>
        private Vmomi.Host.DatastoreSystem mDatastoreSystem;
        private DatastoreItemInfo mDsInfo;
        private HostSystem mDataStoreHostSystem;
        private HostSystem mNetworkHostSystem;
        private Vmomi.Host.ConfigManager mCfgMngr;

        /// <summary>
        /// When true, the console item is removed from the VM menu, Ctrl-Alt-Del can become
        /// available, and the flag is forwarded to SendCADToMKS.
        /// </summary>
        private bool mHostedInConsole;
        public bool IsHostedInConsole {
            get {
                return mHostedInConsole;
            }
            set {
                mHostedInConsole = value;
            }
        }

        /// <summary>
        /// Exposes the Ctrl-Alt-Del item so a hosting console view can place or trigger it. Its
        /// enabled state is still set by ComputeVmMenu.
        /// </summary>
        public System.Windows.Forms.MenuItem SendCADToConsole {
            get {
                return miVmAltCtrlDel;
            }
        }

        /// <summary>
        /// Helps compute the points correctly, because we don't know how the context menu was triggered.
        /// </summary>
        /// <param name="pt">The Point or Rect that is presented, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        private Point DoPointToClient(Point pt) {
            // An empty point means the menu key on the keyboard opened the menu, so the current
            // mouse position is used instead. Either way the screen point is converted to this
            // control's client coordinates, which is what ContextMenu.Show expects with this
            // control as the source. For example, with this control's client area starting at
            // screen (100, 50), the point (130, 80) becomes (30, 30).
            if (pt.IsEmpty) {
                pt = this.PointToClient(Cursor.Position);
            } else {
                pt = this.PointToClient(pt);
            }
            return pt;
        }

        /// <summary>
        /// Show the folder or datacenter menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowFolderMenu(Point pt) {
            // Computing first ensures the enabled and visible states match the current selection
            // before the menu is displayed.
            ComputeFolderMenu();
            contextMenuFolder.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Compute callback to enable/disable menu items in the Folder menu
        /// </summary>
        public void ComputeFolderMenu() {
            // Only the first element is examined, and it must be a Folder. The remaining folder
            // items are then computed for that one folder even when more are selected.
            if (mEntities == null || mEntities.Count == 0 || !(mEntities[0] is Folder)) {
                DisableFolderMenu();
                return;
            }

            Folder folder = (Folder)mEntities[0];
            // The folder's inventory type decides which creation commands apply. Each case hides
            // the commands that do not fit that kind of folder and gates the rest on privileges or
            // helper checks.
            switch (VpxClientCommon.Util.Inventory.GetType(folder, Globals.Vmomi.Service.Inventory)) {
                // A folder of datacenters only offers New Datacenter, which needs
                // Datacenter.Create on the folder. The cluster, host and VM commands are hidden.
                case VpxClientCommon.Util.Inventory.Types.DatacenterFolder:
                    RaiseContextMenuEvent("DatacenterFolder", this.contextMenuFolder);
                    miFolderNewCluster.Visible = false;
                    miFolderAddHost.Visible = false;
                    miFolderNewVM.Visible = false;
                    miFolderNewDatacenter.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                        folder, null, null, PrivilegeIds.Datacenter.Create);
                    break;
                // A host-and-cluster folder offers New Cluster and Add Host, each decided by its
                // own helper. Datacenter and VM creation are hidden.
                case VpxClientCommon.Util.Inventory.Types.ComputeResources:
                    RaiseContextMenuEvent("ComputeResourceFolder", this.contextMenuFolder);
                    miFolderNewDatacenter.Visible = false;
                    miFolderNewVM.Visible = false;
                    miFolderNewCluster.Enabled = VpxClient.Common.Util.Helper.ShowNewClusterCommandInFolder(folder);
                    miFolderAddHost.Enabled = VpxClient.Common.Util.Helper.ShowAddHostCommandInFolder(folder);
                    break;
                // A VM-and-template folder offers only New VM, decided by
                // ShowNewVmCommandInFolder.
                case VpxClientCommon.Util.Inventory.Types.VmAndTemplates:
                    RaiseContextMenuEvent("VirtualMachineFolder", this.contextMenuFolder);
                    miFolderNewCluster.Visible = false;
                    miFolderAddHost.Visible = false;
                    miFolderNewDatacenter.Visible = false;
                    miFolderNewVM.Enabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInFolder(folder);
                    break;
                // Any other folder kind computes datacenter, cluster and host creation separately
                // and always hides New VM.
                default:
                    miFolderNewDatacenter.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                        folder, null, null, PrivilegeIds.Datacenter.Create);
                    miFolderNewCluster.Enabled = VpxClient.Common.Util.Helper.ShowNewClusterCommandInFolder(folder);
                    miFolderAddHost.Enabled = VpxClient.Common.Util.Helper.ShowAddHostCommandInFolder(folder);
                    miFolderNewVM.Visible = false;
                    break;
            }
            // These five items are computed for every folder kind, whatever the switch decided
            // above.
            miNewFolder.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                folder, null, null, PrivilegeIds.Folder.Create);
            miFolderAddAlarm.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(folder, PrivilegeIds.Alarm.Create);
            miFolderAddPermission.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(folder, PrivilegeIds.Authorization.ModifyPermissions);
            miFolderRemove.Enabled = VpxClient.Common.Util.Helper.HasRemoveEnabled(folder);
            miFolderRename.Enabled = VpxClient.Common.Util.Helper.HasRenameEnabled(folder);
        }

        /// <summary>
        /// Disables only the top-level items and leaves Visible untouched, so hidden items stay
        /// hidden and visible ones appear greyed out. The other Disable...Menu methods work the
        /// same way for their menus.
        /// </summary>
        public void DisableFolderMenu() {
            foreach (MenuItem menuItem in contextMenuFolder.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the datacenter context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowDatacenterMenu(Point pt) {
            ComputeDatacenterMenu();
            this.contextMenuDatacenter.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Compute the menu enabledness for the datacenter menu
        /// </summary>
        public void ComputeDatacenterMenu() {
            // The event is raised before the type check below. Listeners are notified even when
            // the first element is not a Datacenter, in which case the whole menu then ends up
            // disabled.
            if (mEntities == null || mEntities.Count == 0) {
                DisableDatacenterMenu();
                return;
            }

            RaiseContextMenuEvent("Datacenter", this.contextMenuDatacenter);
            if (!(mEntities[0] is Datacenter)) {
                DisableDatacenterMenu();
                return;
            }

            ManagedEntity datacenter = (ManagedEntity)mEntities[0];
            // New Folder requires both Folder.Create on the datacenter and the datacenter
            // accepting folder children.
            miDatacenterNewFolder.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                datacenter, null, null, PrivilegeIds.Folder.Create)
                && VpxClient.Common.UiCommands.Datacenter.IsNewOfChildTypePermitted(
                (Vmomi.Datacenter)datacenter, typeof(Vmomi.Folder));
            miDatacenterAddHost.Enabled = VpxClient.Common.Util.Helper.ShowAddHostCommandInDatacenter(datacenter);
            miDatacenterNewCluster.Enabled = VpxClient.Common.Util.Helper.ShowNewClusterCommandInDatacenter(datacenter);
            miDatacenterAddAlarm.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(datacenter, PrivilegeIds.Alarm.Create);
            miDatacenterAddPermission.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(datacenter, PrivilegeIds.Authorization.ModifyPermissions);
            miDatacenterRemove.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                datacenter, null, null, PrivilegeIds.Datacenter.Delete);
            miDatacenterRename.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                datacenter, null, null, PrivilegeIds.Datacenter.Rename);
        }

        public void DisableDatacenterMenu() {
            foreach (MenuItem menuItem in contextMenuDatacenter.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the ResourceGroup context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowResourceGroupMenu(Point pt) {
            ComputeResourceGroupMenu();
            contextMenuResourceGroup.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Compute callback to enable/disable menu items in the resource group menu
        /// </summary>
        public void ComputeResourceGroupMenu() {
            // Resource pool menu: guard on an empty selection, announce the menu, then require a
            // ResourcePool first element. Only the first pool is evaluated.
            if (mEntities == null || mEntities.Count == 0) {
                DisableResourceGroupMenu();
                return;
            }

            RaiseContextMenuEvent("ResourcePool", this.contextMenuResourceGroup);
            if (!(mEntities[0] is ResourcePool)) {
                DisableResourceGroupMenu();
                return;
            }

            ManagedEntity obj = (ManagedEntity)mEntities[0];
            // The set of methods currently disabled on this pool. It is fetched once and reused
            // for the Remove and Rename checks below.
            MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(obj);

            // Hide some options when in single host mode
            if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                // Performance, alarm and permission entries are removed from the menu collection,
                // not just hidden, in single-host mode. Nothing in this class adds them back, so
                // they stay gone for this instance. Their Enabled values are still assigned below,
                // which has no visible effect.
                this.contextMenuResourceGroup.MenuItems.Remove(miPerfResourceGroup);
                this.contextMenuResourceGroup.MenuItems.Remove(miPerfSep);
                this.contextMenuResourceGroup.MenuItems.Remove(miResGrpAddAlarm);
                this.contextMenuResourceGroup.MenuItems.Remove(miResGrpAddPermission);
                this.contextMenuResourceGroup.MenuItems.Remove(miResGrpPermSeparator);
            }

            // The enable checks below use privileges on the pool itself. New VM is decided by a
            // helper instead.
            miResourceGroupNewVM.Enabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInResPool((ManagedObject)mEntities[0]);
            miAddResourceSubGroup.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                obj, null, null, PrivilegeIds.Resource.CreatePool);
            miResGrpAddAlarm.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(obj, PrivilegeIds.Alarm.Create);
            miResGrpAddPermission.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(obj, PrivilegeIds.Authorization.ModifyPermissions);

            miResourceGroupSettings.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                obj, null, null, PrivilegeIds.Resource.EditPool);

            // the root resource pool's name is immutable. So we
            // don't allow a badly designed user to remove the
            // root resource pool.
            Vmomi.ResourcePool root = Globals.Vmomi.Service.Inventory.GetRootResourcePool(
                (Vmomi.ResourcePool)obj);
            // The cast to object forces a reference comparison even if == is overloaded. The root
            // pool of the compute resource can never be removed. The item is enabled first and
            // this branch disables it when removal is not allowed.
            miRemoveResourceGroup.Enabled = true;
            // Example: right-clicking a cluster's own root pool makes root equal obj, so Remove is
            // disabled even for a user holding DeletePool. A child pool stays enabled only if the
            // Destroy method is not disabled and the privilege is held.
            if ((object)root == (object)obj || !VpxClient.Common.Util.Helper.HasPrivilege(
                obj, disableMethods, MetaTypes.Vmomi.ManagedEntity.Destroy, PrivilegeIds.Resource.DeletePool)) {
                miRemoveResourceGroup.Enabled = false;
            }
            miResourceGroupRename.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                obj, disableMethods, MetaTypes.Vmomi.ManagedEntity.Rename, PrivilegeIds.Resource.RenamePool);
        }

        public void DisableResourceGroupMenu() {
            foreach (MenuItem menuItem in contextMenuResourceGroup.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the VM context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        /// <param name="renameEnabled">Used for the rename item's active state.  False to disable the item because of escaping special chars not supported in a name.</param>
        public void ShowVmMenu(Point pt, bool renameEnabled) {
            // Expects a non-empty selection whose first element is a VirtualMachine, because this
            // cast runs before any guard. The template check returns a nullable bool: true opens
            // the template menu instead, false opens the VM menu, and null shows nothing at all.
            VirtualMachine vm = (VirtualMachine)mEntities[0];
            bool? isTemplate = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(vm);
            if (isTemplate == true) {
                ShowTemplateMenu(pt, renameEnabled);
                return;
            } else if (isTemplate == false) {
                ComputeVmMenu(renameEnabled);
                this.contextMenuVm.Show(this, DoPointToClient(pt));
            }
        }

        /// <summary>
        /// Compute callback to activate/deactive menu items in the vm menu.
        /// </summary>
        /// <param name="renameEnabled"></param>
        public void ComputeVmMenu(bool renameEnabled) {
            // In single-host mode, migration, cloning, templating, alarm and permission entries
            // and their separators are removed from the collection permanently for this instance.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                this.contextMenuVm.MenuItems.Remove(miVmMigrate);
                this.contextMenuVm.MenuItems.Remove(miCompleteVmotion);
                this.contextMenuVm.MenuItems.Remove(miVmClone);
                this.contextMenuVm.MenuItems.Remove(miVmCloneToTemplate);
                this.contextMenuVm.MenuItems.Remove(miVmTemplatize);
                this.contextMenuVm.MenuItems.Remove(miTemplateSeparator);
                this.contextMenuVm.MenuItems.Remove(miVmAddAlarm);
                this.contextMenuVm.MenuItems.Remove(miVmAddPermission);
                this.contextMenuVm.MenuItems.Remove(miVmPermSeparator);
            }

            // A console-hosted view already is the console, so the Open Console item is removed.
            if (mHostedInConsole) {
                this.contextMenuVm.MenuItems.Remove(this.miVmConsole);
            }

            // This guard runs after the removals above, so an invalid selection still loses those
            // items before the rest is disabled.
            if (mEntities == null || mEntities.Count == 0 || !(mEntities[0] is VirtualMachine)) {
                DisableVMMenu();
                return;
            }

            RaiseContextMenuEvent("VirtualMachine", this.contextMenuVm);

            // Notes items are shown only when the caller supplied notes text. Their enabled state
            // is set in the branches below.
            miVMEditNotes.Visible = mNotesText != null ? true : false;
            miVMEditNotesSeparator.Visible = mNotesText != null ? true : false;
            // these items are not supported by multiple vm selection.
            if (mEntities.Count > 1) {
                miSnapshot.Enabled = false;
                miVmClone.Enabled = false;
                miVmCloneToTemplate.Enabled = false;
                miVmTemplatize.Enabled = false;
                miVmAddAlarm.Enabled = false;
                miVmConsole.Enabled = false;
                miVmAltCtrlDel.Enabled = false;
                this.miVmAnswerQuestion.Enabled = false;
                miVMPerfReport.Enabled = false;
                if (miVMEditNotes.Visible) {
                    miVMEditNotes.Enabled = false;
                }
                //Hide some VMC/TC-only operations for multi-selection:
                miVmInstallTools.Visible = false;
                miUpgradeTools.Visible = false;
                miInstallUpgradeTools.Visible = true;
                miInstallUpgradeTools.Enabled = false;

                // the disabled operations will overwrite this enable state.
                foreach (ManagedEntity vm in mEntities) {
                    MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(vm);
                    if (!(disableMethods.Contains(MetaTypes.Vmomi.VirtualMachine.MountToolsInstaller) &&
                        disableMethods.Contains(MetaTypes.Vmomi.VirtualMachine.UpgradeTools))) {
                        miInstallUpgradeTools.Enabled = true;
                        break;
                    }
                }
                this.miVmProperties.Enabled = false;
                this.miVmRename.Enabled = false;

                bool needsCompleteVmotion = false;
                // CanMigrateArray reports whether the whole selection can be migrated together
                // and, through the out parameter, whether it needs the complete vMotion action
                // instead of a normal migrate.
                bool multiMigrationOK = VpxClient.VMMigration.MigrationFacade.CanMigrateArray(mEntities,
                    out needsCompleteVmotion);
                // If the group cannot be migrated, the complete vMotion entry is removed.
                // Otherwise whichever of the two migration entries does not apply is removed. The
                // final Enabled value of both comes from the permission loop further down.
                if (!multiMigrationOK) {
                    this.miCompleteVmotion.Enabled = this.miVmMigrate.Enabled = false;
                    this.contextMenuVm.MenuItems.Remove(this.miCompleteVmotion);
                } else {
                    if (needsCompleteVmotion) {
                        this.contextMenuVm.MenuItems.Remove(this.miVmMigrate);
                    } else {
                        this.contextMenuVm.MenuItems.Remove(this.miCompleteVmotion);
                    }
                }
            } else {
                // Single selection: every per-VM item is computed from this VM's disabled methods
                // and privileges.
                ManagedEntity obj = (ManagedEntity)mEntities[0];
                MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(
                    obj);
                VirtualMachineNode node = (VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(obj);
                // VmHostConnected returns a nullable bool. allowNode blocks alarms, console and
                // Ctrl-Alt-Del only when the host is definitely disconnected; an unknown state
                // (null) still allows them.
                bool? vmHostConnected = Helper.VmHostConnected(node);
                bool allowNode = (vmHostConnected == true) || (vmHostConnected == null);

                bool isVmwareHost = Helper.IsVMOnVMwareServerHost(mEntities[0] as VirtualMachine);
                // When in vmware host, it is still possible to take snapshot if powered off, so should
                // follow multiple snapshot supported. Otherwise follow the inventory is vmware host.
                bool supportMultipleSnapshot = node.MultipleSnapshotsSupported ? true : isVmwareHost;
                // Example: with the CreateSnapshot privilege on a node that does not support
                // multiple snapshots and is not on a VMware Server host, supportMultipleSnapshot
                // is false, so Take Snapshot stays disabled.
                miTakeSnapshot.Enabled = Helper.HasPrivilege(
                    obj, disableMethods, MetaTypes.Vmomi.VirtualMachine.CreateSnapshot,
                    PrivilegeIds.VirtualMachine.State.CreateSnapshot) && supportMultipleSnapshot;
                // The tag carries the VMware Server host flag to miTakeSnapshot_Click, which
                // passes it to TakeSnapshot.
                miTakeSnapshot.Tag = isVmwareHost;
                miRevertSnapshot.Enabled = Helper.HasPrivilege(
                    obj, disableMethods, MetaTypes.Vmomi.VirtualMachine.RevertToCurrentSnapshot,
                    PrivilegeIds.VirtualMachine.State.RevertToSnapshot) && supportMultipleSnapshot;
                miSnapshotManager.Enabled = Helper.HasPrivilege(obj, null, null,
                    Globals.Vmomi.PrivilegeIds.SnapshotPrivIds) && supportMultipleSnapshot;
                // The parent Snapshot submenu is enabled when at least one of its three children
                // is enabled.
                miSnapshot.Enabled = miTakeSnapshot.Enabled || miRevertSnapshot.Enabled || miSnapshotManager.Enabled;

                miVmClone.Enabled = Helper.HasPrivilege(
                    obj, disableMethods, MetaTypes.Vmomi.VirtualMachine.Clone,
                    PrivilegeIds.VirtualMachine.Provisioning.Clone);
                miVmCloneToTemplate.Enabled = Helper.HasPrivilege(
                    obj, disableMethods, MetaTypes.Vmomi.VirtualMachine.Clone,
                    PrivilegeIds.VirtualMachine.Provisioning.CreateTemplateFromVM);
                miVmTemplatize.Enabled = Helper.HasPrivilege(
                    obj, disableMethods, MetaTypes.Vmomi.VirtualMachine.MarkAsTemplate,
                    PrivilegeIds.VirtualMachine.Provisioning.MarkAsTemplate);
                miVmAddAlarm.Enabled = Helper.CheckPrivilegeOnEntity(
                    obj, PrivilegeIds.Alarm.Create) && allowNode;
                miVmConsole.Enabled = Helper.CheckPrivilegeOnEntity(
                    obj, PrivilegeIds.VirtualMachine.Interact.ConsoleInteract) && allowNode;
                // Ctrl-Alt-Del may only be enabled while the VM creation wizard is the active
                // property view or the menu is hosted in a console, so the active view is checked
                // here.
                EvteTo.CustomControls.ViewEx view = VpxClient.Common.Globals.TheApp.GetActivePropView();
                bool virtualMachineWizardActive = false;
                if (view != null && view.ViewID == EvteTo.CustomControls.ViewID.VirtualMachineWizard) {
                    virtualMachineWizardActive = true;
                }
                // The conditional has the lowest precedence, so this reads (not hosted and no
                // wizard) or not powered on or no console privilege ? false : allowNode. Example:
                // hosted in a console, powered on, privilege held and host connected gives true.
                // Not hosted and no wizard open gives false regardless of the VM's power state.
                miVmAltCtrlDel.Enabled = (!mHostedInConsole && !virtualMachineWizardActive)
                    || (node.PowerState != Vmomi.VirtualMachine.PowerState.poweredOn
                    || !Helper.CheckPrivilegeOnEntity(obj, PrivilegeIds.VirtualMachine.Interact.ConsoleInteract))
                    ? false : allowNode;
                this.miVmAnswerQuestion.Enabled = Helper.HasPrivilege(
                    obj, disableMethods, MetaTypes.Vmomi.VirtualMachine.Answer,
                    PrivilegeIds.VirtualMachine.Interact.AnswerQuestion);
                this.miVmInstallTools.Enabled = Helper.HasPrivilege(obj, null, null,
                    PrivilegeIds.VirtualMachine.Interact.ToolsInstall);
                // The upgrade item ignores privileges and depends only on whether UpgradeTools is
                // currently disabled on the VM.
                this.miUpgradeTools.Enabled = !disableMethods.Contains(MetaTypes.Vmomi.VirtualMachine.UpgradeTools);
                // One item toggles between installing and ending the Tools installer. Mount
                // available shows the install text; otherwise unmount available shows the end
                // text; when neither method is available the item is disabled.
                // miVmInstallTools_Click compares its Text with these same two resource strings to
                // choose the action, so the keys must match in both places.
                if (!disableMethods.Contains(MetaTypes.Vmomi.VirtualMachine.MountToolsInstaller)) {
                    miVmInstallTools.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.InstallVMWareTools");
                }
                else if (!disableMethods.Contains(MetaTypes.Vmomi.VirtualMachine.UnmountToolsInstaller)) {
                    miVmInstallTools.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.InventoryContextMenus.EndVMWare");
                }
                else {
                    miVmInstallTools.Enabled = false;
                }
                // the composite set configs includes:
                // Setting, MemoryConfiguration, CpuCount, SwapPlacement, Power.
                this.miVmProperties.Enabled = Helper.HasPrivilege(obj, disableMethods,
                    MetaTypes.Vmomi.VirtualMachine.Reconfigure, Globals.Vmomi.PrivilegeIds.VmConfigPrivIds);
                // One rename check gates both Rename and Edit Notes, since both change VM
                // configuration.
                bool configModeOK = Helper.HasPrivilege(obj, disableMethods,
                    MetaTypes.Vmomi.ManagedEntity.Rename, PrivilegeIds.VirtualMachine.Config.Rename);
                // The caller can veto rename through renameEnabled even when the privilege is
                // held.
                this.miVmRename.Enabled = renameEnabled && configModeOK;
                if (miVMEditNotes.Visible) {
                    miVMEditNotes.Enabled = configModeOK;
                }				

                // A powered-on VM needs the Migrate method and the HotMigrate privilege. Any other
                // power state needs Relocate and ColdMigrate. Both migration entries receive the
                // same value.
                if (node.PowerState == VirtualMachine.PowerState.poweredOn) {
                    this.miCompleteVmotion.Enabled = this.miVmMigrate.Enabled = Helper.HasPrivilege(obj,
                        disableMethods, MetaTypes.Vmomi.VirtualMachine.Migrate,
                        PrivilegeIds.Resource.HotMigrate);
                } else {
                    this.miCompleteVmotion.Enabled = this.miVmMigrate.Enabled = Helper.HasPrivilege(obj,
                        disableMethods, MetaTypes.Vmomi.VirtualMachine.Relocate,
                        PrivilegeIds.Resource.ColdMigrate);
                }

                VirtualMachine vm = mEntities[0] as VirtualMachine;
                bool needsCompleteVmotion = VpxClient.VMMigration.MigrationFacade.NeedsCompleteVmotion(vm as VirtualMachine);
                // Exactly one of the two migration entries is removed, depending on whether this
                // VM needs a complete vMotion.
                if (needsCompleteVmotion) {
                    this.contextMenuVm.MenuItems.Remove(this.miVmMigrate);
                } else {
                    this.contextMenuVm.MenuItems.Remove(this.miCompleteVmotion);
                }
            }

            // these state-related operations should be available in
            // multiple selection mode.
            bool powerOnOK = true;
            // Each flag starts true and is ANDed once per VM. The surrounding if skips further
            // privilege calls once a flag is false. Example: with three VMs where the second lacks
            // PowerOff, powerOffOK becomes false at the second and the third is not checked for
            // it.
            bool powerOffOK = true;
            bool suspendOK = true;
            bool resetOK = true;
            bool shutdownOK = true;
            bool restartOK = true;
            bool migrateOK = true;
            bool addPermissionOK = true;
            bool removeOK = true;
            bool deleteOK = true;
            bool upgradeOK = true;

            foreach (ManagedEntity obj in mEntities) {
                // A single non-VM element anywhere in the selection disables the whole menu,
                // overriding everything computed above.
                if (!(obj is VirtualMachine)) {
                    DisableVMMenu();
                    return;
                }
                MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(obj);
                VirtualMachineNode node = (VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode((VirtualMachine)obj);
                if (powerOnOK) {
                    powerOnOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.PowerOn, PrivilegeIds.VirtualMachine.Interact.PowerOn);
                }
                if (powerOffOK) {
                    powerOffOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.PowerOff, PrivilegeIds.VirtualMachine.Interact.PowerOff);
                }
                if (suspendOK) {
                    suspendOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.Suspend, PrivilegeIds.VirtualMachine.Interact.Suspend);
                }
                if (resetOK) {
                    resetOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.Reset, PrivilegeIds.VirtualMachine.Interact.Reset);
                }
                if (shutdownOK) {
                    // Guest shutdown is gated by the PowerOff privilege and guest restart by the
                    // Reset privilege, each paired with its own guest method.
                    shutdownOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.ShutdownGuest, PrivilegeIds.VirtualMachine.Interact.PowerOff);
                }
                if (restartOK) {
                    restartOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.RebootGuest, PrivilegeIds.VirtualMachine.Interact.Reset);
                }
                // The migration check follows each VM's own power state, so a mixed selection
                // needs the hot privilege for powered-on VMs and the cold one for the rest.
                if (migrateOK) {
                    if (node.PowerState == VirtualMachine.PowerState.poweredOn) {
                        migrateOK &= Helper.HasPrivilege(obj, disableMethods,
                            MetaTypes.Vmomi.VirtualMachine.Migrate, PrivilegeIds.Resource.HotMigrate);
                    } else {
                        migrateOK &= Helper.HasPrivilege(obj, disableMethods,
                            MetaTypes.Vmomi.VirtualMachine.Relocate, PrivilegeIds.Resource.ColdMigrate);
                    }
                }
                if (addPermissionOK) {
                    addPermissionOK &= Helper.CheckPrivilegeOnEntity(obj, PrivilegeIds.Authorization.ModifyPermissions);
                }
                if (removeOK) {
                    removeOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.Unregister, PrivilegeIds.VirtualMachine.Inventory.Delete);
                }
                if (deleteOK) {
                    deleteOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.ManagedEntity.Destroy, PrivilegeIds.VirtualMachine.Inventory.Delete);
                }
                if (upgradeOK) {
                    upgradeOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.UpgradeVirtualHardware,
                        PrivilegeIds.VirtualMachine.Config.UpgradeVirtualHardware);
                }
            }

            this.miVmPowerOn.Enabled = powerOnOK;
            this.miVmPowerOff.Enabled = powerOffOK;
            this.miVmSuspend.Enabled = suspendOK;
            this.miVmReset.Enabled = resetOK;
            this.miVmShutDownGuest.Enabled = shutdownOK;
            this.miVmRestartGuest.Enabled = restartOK;
            // These assignments run for both single and multiple selections and overwrite any
            // Enabled value set earlier for the same items, including the two migration entries.
            this.miCompleteVmotion.Enabled = this.miVmMigrate.Enabled = migrateOK;
            this.miVmAddPermission.Enabled = addPermissionOK;
            this.miVmRemove.Enabled = removeOK;
            this.miVmDeleteFiles.Enabled = deleteOK;
            // Upgrade hardware is hidden rather than disabled when any selected VM fails the
            // check.
            this.miVmUpgrade.Visible = upgradeOK;
        }

        public void DisableVMMenu() {
            foreach (MenuItem menuItem in contextMenuVm.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the VM Template context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        /// <param name="renameEnabled">Used for the rename item's active state.  False to disable the item because of escaping special chars not supported in a name.</param>
        public void ShowTemplateMenu(Point pt, bool renameEnabled) {
            // Also reached from ShowVmMenu when the first selected VM is a template.
            ComputeTemplateMenu(renameEnabled);
            this.contextMenuTemplate.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Compute callback to activate/deactive menu items in the template menu.
        /// </summary>
        /// <param name="renameEnabled"></param>
        public void ComputeTemplateMenu(bool renameEnabled) {
            // Templates are VirtualMachine objects, so that is the type required here.
            if (mEntities == null || mEntities.Count == 0 || !(mEntities[0] is VirtualMachine)) {
                DisableTemplateMenu();
                return;
            }

            RaiseContextMenuEvent("Template", this.contextMenuTemplate);
            // These five items start disabled and only the single-selection branch below can
            // enable them, so a multi-selection never offers clone, convert, deploy, rename or
            // notes.
            this.miTemplateRename.Enabled = false;
            this.miTemplateClone.Enabled = false;
            this.miTemplateConvert.Enabled = false;
            this.miTemplateDeploy.Enabled = false;
            miTemplateEditNotes.Enabled = false;
            miTemplateEditNotes.Visible = mNotesText != null ? true : false;
            miTemplateEditNotesSeparator.Visible = mNotesText != null ? true : false;
            // single mode enables all the menu options.
            if (mEntities.Count == 1) {
                ManagedEntity obj = (ManagedEntity)mEntities[0];
                MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(obj);
                VirtualMachine templateMo = obj as VirtualMachine;
                if (templateMo != null) {
                    bool? isTemplate = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(templateMo);
                    // An unknown template state (null) counts as not a template. Convert and
                    // Deploy then stay disabled, while Clone is still evaluated.
                    bool checkedIsTemplate = isTemplate.HasValue && isTemplate.Value;

                    this.miTemplateClone.Enabled = Helper.HasPrivilege(
                        templateMo, disableMethods, MetaTypes.Vmomi.VirtualMachine.Clone,
                        PrivilegeIds.VirtualMachine.Provisioning.CloneTemplate);
                    if (checkedIsTemplate) {
                        this.miTemplateConvert.Enabled = Helper.HasPrivilege(
                            templateMo, disableMethods, MetaTypes.Vmomi.VirtualMachine.MarkAsVirtualMachine,
                            PrivilegeIds.VirtualMachine.Provisioning.MarkAsVM);
                        this.miTemplateDeploy.Enabled = Helper.HasPrivilege(
                            templateMo, disableMethods, MetaTypes.Vmomi.VirtualMachine.Clone,
                            PrivilegeIds.VirtualMachine.Provisioning.DeployTemplate);
                    }
                }

                bool configModeOK = Helper.HasPrivilege(obj, disableMethods,
                    MetaTypes.Vmomi.ManagedEntity.Rename, PrivilegeIds.VirtualMachine.Config.Rename);
                this.miTemplateRename.Enabled = renameEnabled && configModeOK;
                if (miTemplateEditNotes.Visible) {
                    miTemplateEditNotes.Enabled = configModeOK;
                }
            }

            // Permission, remove and delete are ANDed across all selected templates, as in the VM
            // menu.
            bool addPermissionOK = true;
            bool removeOK = true;
            bool deleteOK = true;
            foreach (ManagedEntity obj in mEntities) {
                if (!(obj is VirtualMachine)) {
                    DisableTemplateMenu();
                    return;
                }
                MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(obj);
                if (addPermissionOK) {
                    addPermissionOK &= Helper.CheckPrivilegeOnEntity(obj, PrivilegeIds.Authorization.ModifyPermissions);
                }
                if (removeOK) {
                    removeOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.VirtualMachine.Unregister, PrivilegeIds.VirtualMachine.Inventory.Delete);
                }
                if (deleteOK) {
                    deleteOK &= Helper.HasPrivilege(obj, disableMethods,
                        MetaTypes.Vmomi.ManagedEntity.Destroy, PrivilegeIds.VirtualMachine.Inventory.Delete);
                }
            }
            this.miTemplateAddPermission.Enabled = addPermissionOK;
            // Remove uses the Unregister method and Delete uses Destroy. Both need the
            // Inventory.Delete privilege.
            this.miTemplateRemove.Enabled = removeOK;
            this.miTemplateDelete.Enabled = deleteOK;
        }

        public void DisableTemplateMenu() {
            foreach (MenuItem menuItem in contextMenuTemplate.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the host context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowHostMenu(Point pt) {
            ComputeHostMenu();
            this.contextMenuHost.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Compute callback to activate/deactivate menu items in the host menu
        /// </summary>
        public void ComputeHostMenu() {
            // In single-host mode, connection, removal, properties, alarm, HA reconfigure and
            // standby items are removed from the collection permanently for this instance.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                this.contextMenuHost.MenuItems.Remove(miHostConnect);
                this.contextMenuHost.MenuItems.Remove(miHostDisconnect);
                this.contextMenuHost.MenuItems.Remove(miHostRemove);
                this.contextMenuHost.MenuItems.Remove(miHostProperties);
                this.contextMenuHost.MenuItems.Remove(miHostAddAlarm);
                this.contextMenuHost.MenuItems.Remove(miReconfigureDas);
                this.contextMenuHost.MenuItems.Remove(miEnterStandbyMode);
                this.contextMenuHost.MenuItems.Remove(miPowerOnHost);
            }

            if (mEntities == null || mEntities.Count == 0) {
                DisableHostMenu();
                return;
            }

            // Every element must be a HostSystem or a non-cluster ComputeResource, which wraps a
            // single host. Example: a selection of one host and one cluster disables the whole
            // menu.
            foreach (object item in mEntities) {
                if (!(item is Vmomi.HostSystem || (item is Vmomi.ComputeResource && !(item is Vmomi.ClusterComputeResource)))) {
                    DisableHostMenu();
                    return;
                }
            }

            RaiseContextMenuEvent("HostSystem", this.contextMenuHost);

            // Items that target one host are disabled for a multi-selection.
            if (mEntities.Count > 1) {
                miHostNewVM.Enabled = false;
                miHostNewResourcePool.Enabled = false;
                miHostAddAlarm.Enabled = false;
                miHostReport.Enabled = false;
                miHostPerfReport.Enabled = false;
                miHostProperties.Enabled = false;
            } else {
                ComputeResourceNode computeNode = null;
                // A standalone compute resource is resolved to its host through the inventory
                // node, so all later checks run against the host itself.
                if (mEntities[0] is Vmomi.ComputeResource) {
                    computeNode = (ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                        (ManagedObject)mEntities[0]);
                    mHostSystem = (HostSystem)computeNode.HostSystemNode.ManagedObject;
                } else if (mEntities[0] is Vmomi.HostSystem) {
                    mHostSystem = (HostSystem)mEntities[0];
                } else {
                    DisableHostMenu();
                    return;
                }
                HostSystemNode hostSystemNode = (HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mHostSystem);
                Vmomi.Host.Capability mHostSystemCapability = hostSystemNode.Capability;
                MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(
                    mHostSystem);
                bool connected = (hostSystemNode.ConnectionState == HostSystem.ConnectionState.connected);

                miPowerOnHost.Enabled = connected;
                this.miHostNewVM.Enabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInHost(hostSystemNode);
                // New Resource Pool is hidden when the host reports no capability or no recursive
                // resource pool support. Its enabled state is computed only while the item is
                // still visible.
                if (mHostSystemCapability == null || !mHostSystemCapability.RecursiveResourcePoolsSupported) {
                    this.miHostNewResourcePool.Visible = false;
                }
                if (miHostNewResourcePool.Visible) {
                    miHostNewResourcePool.Enabled = VpxClient.Common.Util.Helper.ShowNewResPoolCommandInHost(
                        mEntities[0] as ManagedObject, hostSystemNode);
                }
                miHostAddAlarm.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                    mHostSystem, PrivilegeIds.Alarm.Create);
                //Hide HostProperties when not in legacy mode:
                if (!hostSystemNode.IsLegacy()) {
                    miHostProperties.Visible = false;
                } else {
                    this.miHostProperties.Enabled = Helper.HasPrivilege(mHostSystem, null, null,
                        PrivilegeIds.Host.Config.AdvancedConfig) && connected;
                }
                // After the loop below, miRelocateVmFiles, miHostReport and miHostPerfReport are
                // assigned again from flags collected across every selected host.
                if (!connected) {
                    miHostReport.Enabled = false;
                    miHostPerfReport.Enabled = false;
                    miRelocateVmFiles.Enabled = false;
                }
            }
            // This code allows multiple selection of hosts for the HostConnect and the HostDisconnect, as well
            // as the host permission settings.
            // Also includes capability checks for maintenance mode.
            bool connectOK = true;
            bool disconnectOK = true;
            bool shutdownOk = true;
            bool rebootOK = true;
            bool removeOk = true;
            bool addPermissionOk = true;
            bool reconfigureDasOk = true;
            bool showExitStandbyModeOk = true;
            bool showEnterStandbyModeOk = true;
            bool showEnterMaintenanceModeOk = true;
            bool showExitMaintenanceModeOk = true;
            bool showRelocateBoolOk = true;
            bool miReportBoolOk = true;
            bool miPerfReportBoolOk = true;
            foreach (ManagedEntity entity in mEntities) {
                if (!(entity is HostSystem || (entity is ComputeResource &&
                    !(entity is ClusterComputeResource)))) {
                    DisableHostMenu();
                    return;
                }
                ComputeResourceNode computeNode2 = null;
                if (entity is ComputeResource) {
                    computeNode2 = (ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                        (ManagedObject)entity);
                    // Overwritten for each entity, so after the loop mHostSystem holds the last
                    // entity's host.
                    mHostSystem = (HostSystem)computeNode2.HostSystemNode.ManagedObject;
                } else if (entity is HostSystem) {
                    mHostSystem = (HostSystem)entity;
                } else {
                    DisableHostMenu();
                    return;
                }
                Vmomi.Host.Capability mHostSystemCapability =
                    ((HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mHostSystem)).Capability;
                VmomiSupport.HostSystemNode hostSystemNode =
                    (HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mHostSystem);
                MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(
                    (ManagedEntity)mHostSystem);
                bool connected = (hostSystemNode.ConnectionState == HostSystem.ConnectionState.connected);

                // A capability missing on any selected host hides the matching item for the whole
                // selection. Example: if one of two hosts lacks RebootSupported, Reboot is hidden
                // even though the other supports it.
                if (mHostSystemCapability == null || !mHostSystemCapability.MaintenanceModeSupported) {
                    miMaintainHost.Visible = false;
                }
                if (mHostSystemCapability == null || !mHostSystemCapability.StandbySupported) {
                    miEnterStandbyMode.Visible = false;
                    miPowerOnHost.Visible = false;
                }
                if (mHostSystemCapability == null || !mHostSystemCapability.ShutdownSupported) {
                    miHostShutdown.Visible = false;
                }
                if (mHostSystemCapability == null || !mHostSystemCapability.RebootSupported) {
                    miHostReboot.Visible = false;
                }
                if (connectOK) {
                    connectOK &= Helper.HasPrivilege(mHostSystem, disableMethods,
                        MetaTypes.Vmomi.HostSystem.Reconnect, PrivilegeIds.Host.Config.Connection);
                }
                if (disconnectOK) {
                    disconnectOK &= Helper.HasPrivilege(mHostSystem, disableMethods,
                    MetaTypes.Vmomi.HostSystem.Disconnect, PrivilegeIds.Host.Config.Connection);
                }
                if (shutdownOk) {
                    shutdownOk &= Helper.HasPrivilege(mHostSystem, disableMethods,
                        MetaTypes.Vmomi.HostSystem.Shutdown, PrivilegeIds.Host.Config.Maintenance);
                }
                if (rebootOK) {
                    rebootOK &= Helper.HasPrivilege(mHostSystem, disableMethods,
                        MetaTypes.Vmomi.HostSystem.Reboot, PrivilegeIds.Host.Config.Maintenance);
                }
                if (removeOk) {
                    removeOk &= Helper.HasPrivilege(mHostSystem, disableMethods,
                        MetaTypes.Vmomi.ManagedEntity.Destroy, PrivilegeIds.Host.Inventory.RemoveHostFromCluster);
                }
                if (addPermissionOk) {
                    addPermissionOk &= Helper.CheckPrivilegeOnEntity(mHostSystem, PrivilegeIds.Authorization.ModifyPermissions);
                }
                if (reconfigureDasOk) {
                    reconfigureDasOk &= Helper.HasPrivilege(mHostSystem, disableMethods,
                        MetaTypes.Vmomi.HostSystem.ReconfigureDAS, PrivilegeIds.Host.Config.Connection);
                }
                // Plain assignment, but guarded so it is only evaluated while the flag is still
                // true. Example: host 1 is connected with the privilege, so the flag stays true;
                // host 2 is disconnected, so it becomes false; host 3 is skipped. If both the
                // enter and exit maintenance methods are disabled on a host, it becomes false too.
                if (showEnterMaintenanceModeOk) {
                    showEnterMaintenanceModeOk = connected && Helper.HasPrivilege(
                        mHostSystem, null, null, PrivilegeIds.Host.Config.Maintenance);
                    // can enter maintenance mode only when one cached method is
                    // the enter mode method and the other is the exit mode method.
                    if (disableMethods.Contains(MetaTypes.Vmomi.HostSystem.EnterMaintenanceMode)
                        && disableMethods.Contains(MetaTypes.Vmomi.HostSystem.ExitMaintenanceMode)) {
                        showEnterMaintenanceModeOk = false;
                    }
                }
                // The standby flags come from the first selected host only. A method that is not
                // disabled means that action is currently available.
                if (entity == mEntities[0]) {
                    showEnterStandbyModeOk = !disableMethods.Contains(
                        MetaTypes.Vmomi.HostSystem.EnterStandbyMode);
                    showExitStandbyModeOk = !disableMethods.Contains(
                        MetaTypes.Vmomi.HostSystem.ExitStandbyMode);
                }
                // exit maintenance mode when the host is in maintenance mode.
                if (entity == mEntities[0]) {
                    // An EnterMaintenanceMode that is disabled on the first host is read as that
                    // host already being in maintenance mode, so the item becomes Exit Maintenance
                    // Mode.
                    showExitMaintenanceModeOk = disableMethods.Contains(
                        MetaTypes.Vmomi.HostSystem.EnterMaintenanceMode);
                }
                // Hides the maintenance item when a host does not match the first host's mode. If
                // the first host is not in maintenance but this host has Enter disabled, or the
                // first host is in maintenance but this host has Exit disabled, the item is
                // hidden. Example: one host in maintenance and one not selected together hides it.
                if ((!showExitMaintenanceModeOk && disableMethods.Contains(
                    MetaTypes.Vmomi.HostSystem.EnterMaintenanceMode)) ||
                    (showExitMaintenanceModeOk && disableMethods.Contains(
                    MetaTypes.Vmomi.HostSystem.ExitMaintenanceMode))) {
                    miMaintainHost.Visible = false;
                }
                // Relocating VM files is hidden for legacy hosts. For other hosts it needs product
                // line "esx" (checked only when about info is present), a connected host and the
                // Storage privilege, ANDed over all hosts.
                if (hostSystemNode.IsLegacy()) {
                    miRelocateVmFiles.Visible = false;
                } else {
                    if (hostSystemNode.AboutInfo != null && hostSystemNode.AboutInfo.ProductLineId != "esx") {
                        showRelocateBoolOk = false;
                    }
                    if (showRelocateBoolOk) {
                        showRelocateBoolOk &= connected && Helper.HasPrivilege(
                            mHostSystem, null, null, PrivilegeIds.Host.Config.Storage);
                    }
                    // Hide the Host Properties command in the context menu when
                    // HostSystem is not legacy mode
                        miHostProperties.Visible = false;
                }

                // Report availability is decided by helpers and ANDed across every selected host.
                miReportBoolOk &= Helper.CanEnableHostSummaryReporting(mHostSystem);
                miPerfReportBoolOk &= Helper.CanEnablePerformanceReporting(mHostSystem);
            }
            // The separator after reboot follows the reboot item's visibility so that no separator
            // is left on its own.
            miHostRebootSep.Visible = miHostReboot.Visible;
            miHostConnect.Enabled = connectOK;
            miHostDisconnect.Enabled = disconnectOK;
            miHostShutdown.Enabled = shutdownOk;
            miHostReboot.Enabled = rebootOK;
            miHostRemove.Enabled = removeOk;
            miHostAddPermission.Enabled = addPermissionOk;
            // HA reconfiguration is hidden rather than disabled when any host fails the check.
            miReconfigureDas.Visible = reconfigureDasOk;
            // The label is chosen from the first host's mode. miMaintainHost_Click compares Text
            // with the same two resource strings to decide whether to enter or exit maintenance
            // mode.
            if (miMaintainHost.Visible) {
                miMaintainHost.Enabled = showEnterMaintenanceModeOk;
                if (showExitMaintenanceModeOk) {
                    miMaintainHost.Text =
                        VpxClient.Common.Localization.Resource.GetString(
                        "vpxClient.InventoryContextMenus.ExitMaintenanceMode");
                } else {
                    miMaintainHost.Text =
                        VpxClient.Common.Localization.Resource.GetString(
                        "vpxClient.InventoryContextMenus.EnterMaintenanceMode");
                }
            }
            // Standby items that survived the capability check are both enabled and shown only
            // when the first host allows the action, so a host already in standby shows power on
            // instead of enter standby.
            if (miEnterStandbyMode.Visible) {
                miEnterStandbyMode.Enabled = showEnterStandbyModeOk;
                miEnterStandbyMode.Visible = showEnterStandbyModeOk;
            }
            if (miPowerOnHost.Visible) {
                miPowerOnHost.Enabled = showExitStandbyModeOk;
                miPowerOnHost.Visible = showExitStandbyModeOk;
            }
            if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                miMaintainModeSeparator.Visible = miMaintainHost.Visible;
            } else {
                // Outside single-host mode the separator appears when any of connect, disconnect
                // or maintenance is visible.
                this.miMaintainModeSeparator.Visible = miHostConnect.Visible || miHostDisconnect.Visible || miMaintainHost.Visible;
            }
            miRelocateVmFiles.Enabled = showRelocateBoolOk;

            miHostReport.Enabled = miReportBoolOk;
            miHostPerfReport.Enabled = miPerfReportBoolOk;
        }

        public void DisableHostMenu() {
            foreach (MenuItem menuItem in contextMenuHost.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the Cluster context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowClusterMenu(Point pt) {
            ComputeClusterMenu();
            this.contextMenuCluster.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Compute callback to activate/deactivate menu items in the cluster menu
        /// </summary>
        public void ComputeClusterMenu() {
            if (mEntities == null || mEntities.Count == 0) {
                DisableClusterMenu();
                return;
            }

            // As in the datacenter menu, the event fires before the type check.
            RaiseContextMenuEvent("Cluster", this.contextMenuCluster);
            if (!(mEntities[0] is ClusterComputeResource)) {
                DisableClusterMenu();
                return;
            }

            ClusterComputeResource cluster = (ClusterComputeResource)mEntities[0];
            miClusterNewVM.Enabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInCluster(cluster);
            miAddHost.Enabled = VpxClient.Common.Util.Helper.ShowAddHostCommandInCluster(cluster);
            // New Resource Pool is checked against the cluster's root resource pool and that
            // pool's disabled methods, not against the cluster. The other items use cluster
            // privileges.
            ResourcePool crp = Globals.Vmomi.Service.Inventory.ResourcePoolFor[(ComputeResource)cluster];
            MethodNameISet disableMethods = Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(
                (ManagedEntity)crp);
            miClusterNewResPool.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                (ManagedEntity)crp, disableMethods, MetaTypes.Vmomi.ResourcePool.CreateResourcePool,
                PrivilegeIds.Resource.CreatePool);
            miClusterAddAlarm.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                cluster, PrivilegeIds.Alarm.Create);
            miClusterAddPermission.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                cluster, PrivilegeIds.Authorization.ModifyPermissions);
            miClusterSettings.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                (ManagedEntity)cluster, null, null, PrivilegeIds.Host.Inventory.EditCluster);
            miClusterRemove.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                (ManagedEntity)cluster, null, null, PrivilegeIds.Host.Inventory.DeleteCluster);
            miClusterRename.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                (ManagedEntity)cluster, null, null, PrivilegeIds.Host.Inventory.RenameCluster);
        }

        public void DisableClusterMenu() {
            foreach (MenuItem menuItem in contextMenuCluster.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the permission context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowPermissionMenu(Point pt) {
            ComputePermissionMenu();
            this.contextMenuPermission.Show(this, DoPointToClient(pt));
        }

        public void ComputePermissionMenu() {
            if (mEntities == null || mEntities.Count == 0) {
                DisablePermissionMenu();
                return;
            }

            RaiseContextMenuEvent("ContextMenus.Permission", this.contextMenuPermission);
            // Permissions are checked on the entity selected in the navigation view, not on the
            // selected permission rows. In single-host mode a ComputeResource is replaced by the
            // root folder. miDeletePermission_Click and miEditPermission_Click apply the same
            // mapping, so the computed state and the action use the same entity.
            ManagedEntity me = VpxClient.Common.Globals.TheNavView.SelectedObject as ManagedEntity;
            if (Globals.Vmomi.Service.Inventory.IsSingleHost && me is Vmomi.ComputeResource) {
                me = Globals.Vmomi.Service.Inventory.RootFolder;
            }

            // Both items need a Permission as the first element. Delete also needs a non-null
            // entity and CanRemoveAcl to agree for the whole selection.
            if (mEntities[0] is Vmomi.AuthorizationManager.Permission) {
                this.miEditPermission.Enabled = Helper.HasPrivilege(
                    me, null, null, PrivilegeIds.Authorization.ModifyPermissions);
                // Deleting a permission isn't exactly an editing action, but is allowed
                // if the user has the ModifyPermissions privilege.
                this.miDeletePermission.Enabled = me != null && Helper.HasPrivilege(
                    me, null, null, PrivilegeIds.Authorization.ModifyPermissions) &&
                    VpxClient.Common.Util.Wizards.Authorization.CanRemoveAcl(me, mEntities);
            } else {
                this.miEditPermission.Enabled = false;
                this.miDeletePermission.Enabled = false;
            }
        }

        public void DisablePermissionMenu() {
            foreach (MenuItem menuItem in contextMenuPermission.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the ScheduledTasks context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowScheduledTasksMenu(Point pt) {
            ComputeScheduledTaskMenu();
            this.contextMenuScheduledTasks.Show(this, DoPointToClient(pt));
        }

        // Use the common compute code for both context and mainmenus
        public void ComputeScheduledTaskMenu() {
            if (mEntities == null || mEntities.Count == 0) {
                DisableScheduledTasksMenu();
                return;
            }

            RaiseContextMenuEvent("ContextMenus.ScheduledTasks", this.contextMenuScheduledTasks);
            if (!(mEntities[0] is Vmomi.Scheduler.ScheduledTaskInfo)) {
                DisableScheduledTasksMenu();
                return;
            }

            Vmomi.Scheduler.ScheduledTaskInfo sti = (Vmomi.Scheduler.ScheduledTaskInfo)mEntities[0];
            bool singleSelection = mEntities.Count == 1;
            // Run needs a task that is not already running, a single selection and the Run
            // privilege on the task's target entity. Remove allows several tasks but checks only
            // the first one's state and privilege. Properties needs a single selection.
            miRunScheduledTask.Enabled = sti.State != TaskInfo.State.running && singleSelection && Helper.HasPrivilege(
                sti.Entity, null, null, PrivilegeIds.ScheduledTask.Run);
            miRemoveScheduledTask.Enabled = sti.State != TaskInfo.State.running && Helper.HasPrivilege(
                sti.Entity, null, null, PrivilegeIds.ScheduledTask.Delete);
            miScheduledTaskProperties.Enabled = Helper.HasPrivilege(
                sti.Entity, null, null, PrivilegeIds.ScheduledTask.Edit) && singleSelection;
        }

        public void DisableScheduledTasksMenu() {
            foreach (MenuItem menuItem in contextMenuScheduledTasks.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Show the role context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowRoleMenu(Point pt) {
            ComputeRoleMenu();
            this.contextMenuRole.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Enable/disable role menu items
        /// </summary>
        public void ComputeRoleMenu() {
            // Everything is disabled first and selectively re-enabled below. Add depends only on
            // ModifyRoles at the inventory root, so it remains available with no role selected.
            DisableRoleMenu();
            RaiseContextMenuEvent("ContextMenus.Role", this.contextMenuRole);
            Vmomi.ManagedEntity root = (ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
            miRoleAdd.Enabled = VpxClient.Common.Util.Helper.HasPrivilege(
                root, null, null, PrivilegeIds.Authorization.ModifyRoles);
            if (mEntities != null && mEntities.Count > 0) {
                // Duplicate needs a non-null first role with at least one privilege. Settings and
                // Rename also need a single selection and the role-specific checks, while Remove
                // uses only the first role's check.
                miRoleDuplicate.Enabled = mEntities[0] != null &&
                    ((Vmomi.AuthorizationManager.Role)mEntities[0]).Privilege.Count > 0 &&
                    VpxClient.Common.Util.Helper.HasPrivilege(root, null, null, PrivilegeIds.Authorization.ModifyRoles);
                miRoleSettings.Enabled = VpxClient.Common.UICommands.Authorization.CanEditRole(
                    (Vmomi.AuthorizationManager.Role)mEntities[0]) && VpxClient.Common.Util.Helper.HasPrivilege(
                    root, null, null, PrivilegeIds.Authorization.ModifyRoles) && mEntities.Count == 1;
                miRoleRename.Enabled = VpxClient.Common.UICommands.Authorization.CanRenameRole(
                    (Vmomi.AuthorizationManager.Role)mEntities[0]) && VpxClient.Common.Util.Helper.HasPrivilege(
                    root, null, null, PrivilegeIds.Authorization.ModifyRoles) && mEntities.Count == 1;
                miRoleRemove.Enabled = VpxClient.Common.UICommands.Authorization.CanDeleteRole(
                    (Vmomi.AuthorizationManager.Role)mEntities[0]) && VpxClient.Common.Util.Helper.HasPrivilege(
                    root, null, null, PrivilegeIds.Authorization.ModifyRoles);
            }
        }

        public void DisableRoleMenu() {
            foreach (MenuItem menuItem in contextMenuRole.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Displays/shows the datastore context menu.
        /// </summary>
        /// <param name="pt">Point where the datasture's context menu needs to be displayed.</param>
        /// <param name="mo">Parent object of the datastore. This could be datacenter or host.</param>
        /// <param name="dsInfo">Datastore Item info.</param>
        public void ShowDatastoreMenu(Point pt, ManagedObject mo, DatastoreItemInfo dsInfo, bool accessible) {
            if (mo is Vmomi.VirtualMachine) {
                // HACK: since we can't know right now if this is a datastore browser context menu or not,
                // we disable the delete execution in case is a VM, as on the next refresh after we create
                // a VM its backing datastore becomes visible.
                return;
            }
            // Stored before computing because both ComputeDatastoreMenu and DatastoreMenuFixer
            // read it, and mDatastoreProps_Click later passes it to the properties dialog.
            mDsInfo = dsInfo;
            ComputeDatastoreMenu(mo, accessible);
            this.contextMenuDatastore.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Adjustments that apply only when the datastore's parent is a host. Returns without
        /// changes when no host node was found.
        /// </summary>
        private void DatastoreMenuFixer(HostSystemNode hNode, ManagedObject mo) {
            if (hNode == null) {
                return;
            }

            VpxDebug.Assert(mo is HostSystem);

            // Storage configuration permission on the host gates the Properties item below.
            bool storagePermission = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                (HostSystem)mo, PrivilegeIds.Host.Config.Storage);

            // removing for HostMO3
            mRemoveDatastore.Visible = !hNode.IsLegacy();

            // Properties is enabled by the Storage privilege, but stays visible only for a
            // connected, non-legacy host whose datastore info reports a "VMFS" file system. Any
            // missing info hides it.
            if (mEntities.Count == 1) {
                this.mDatastoreProps.Enabled = storagePermission;
                if (hNode.ConnectionState != HostSystem.ConnectionState.connected || hNode.IsLegacy() || mDsInfo == null ||
                        mDsInfo.fsv == null || mDsInfo.fsv.Type != "VMFS") {
                        this.mDatastoreProps.Visible = false;
                    }
                }

            // A disconnected host cannot be browsed, whatever the datacenter privilege said.
            if (hNode.ConnectionState != HostSystem.ConnectionState.connected) {
                miDatastoreBrowse.Enabled = false;
            }
        }

        public void DisableDatastoreMenu() {
            foreach (MenuItem menuItem in contextMenuDatastore.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Computes the enable/disable state of the datastore context menu items.
        /// </summary>
        /// <param name="mo">Parent object of the datastore. This could be datacenter or host</param>
        public void ComputeDatastoreMenu(ManagedObject mo, bool accessible) {
            // Multi-selection disables browse, rename and properties. A single selection checks
            // Browse, Rename and Delete on the owning datacenter, found directly or through the
            // parent host.
            if (mEntities == null || mEntities.Count == 0) {
                DisableDatastoreMenu();
                return;
            }

            RaiseContextMenuEvent("Datastore", this.contextMenuDatastore);
            if (mEntities.Count > 1) {
                miDatastoreBrowse.Enabled = false;
                mDatastoreRename.Enabled = false;
                mDatastoreProps.Enabled = false;
            } else {
                Datacenter dc = null;

                // With a datacenter as parent, the host-level Properties dialog does not apply, so
                // it is hidden.
                if (mo is Vmomi.Datacenter) {
                    dc = mo as Vmomi.Datacenter;
                    mDatastoreProps.Visible = false;
                } else if (mo is Vmomi.HostSystem) {
                    dc = Globals.Vmomi.Service.Inventory.DatacenterFor[(HostSystem)mo];
                }
                VpxDebug.Assert(dc != null, "Couldn't find the datacenter!");

                miDatastoreBrowse.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                    dc, PrivilegeIds.Datastore.Browse);
                miBrowseSeparator.Visible = true;
                // Rename is recomputed on every call; an inaccessible datastore below can still
                // clear it.
                mDatastoreRename.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                    dc, PrivilegeIds.Datastore.Rename);
                mRemoveDatastore.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                    dc, PrivilegeIds.Datastore.Delete);
            }

            // if it is not accessible, we disable the items.
            // This happens when we do inventory traveral (from DsContext.IsAccessible call).
            if ((mDsInfo != null && !mDsInfo.summary.Accessible) || !accessible) {
                miDatastoreRefresh.Enabled = false;
                mDatastoreRename.Enabled = false;
                miDatastoreBrowse.Enabled = false;
            }

            mDataStoreHostSystem = null;
            if (mo is Vmomi.HostSystem) {
                HostSystemNode hostSystemNode =
                    (HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mo as ManagedObject);
                // The field is cleared above for other parents.
                // mRemoveDatastore_Click treats null as a datacenter-level removal.
                mDataStoreHostSystem = (HostSystem)mo;
                DatastoreMenuFixer(hostSystemNode, mo);
            }
        }

        /// <summary>
        /// Displays/shows the network context menu.
        /// </summary>
        /// <param name="pt">Point where the network's context menu needs to be displayed.</param>
        /// <param name="mo">The parent object of the network. This could be either datacenter or host.</param>
        /// <param name="pgName">Into which the portgroup name is copied before being passed on to the menu.</param>
        public void ShowNetworkMenu(Point pt, ManagedObject mo, String pgName) {
            // Networks listed under a virtual machine get no menu at all.
            if (mo is VirtualMachine) {
                return;
            }
            mVMnetworkName = pgName;
            ComputeNetworkMenu(mo);
            this.contextMenuNetwork.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Decides whether the host-level network Properties item is shown. It returns without
        /// changes when there is no host node, hides the item for legacy hosts, and otherwise shows
        /// it when the host is connected and the user holds Network configuration rights.
        /// </summary>
        private void ShowNetworkPropertyChecker(ManagedObject mo, HostSystemNode hNode) {
            if (hNode == null) {
                return;
            }

            if (hNode.IsLegacy()) {
                this.mNetworkProperties.Visible = false;
                return;
            }

            mNetworkProperties.Visible = (hNode.ConnectionState ==
                HostSystem.ConnectionState.connected) &&
                VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                (HostSystem)mo, PrivilegeIds.Host.Config.Network);
        }

        /// <summary>
        /// Computes the enable/disable state of the Network menu items.
        /// </summary>
        /// <param name="mo">The parent object of the network. This could be either datacenter or host</param>
        public void ComputeNetworkMenu(ManagedObject mo) {
            // A null parent returns before the event is raised, leaving the items as they were.
            if (mo == null) {
                return;
            }

            RaiseContextMenuEvent("Network", this.contextMenuNetwork);

            // A datacenter parent allows removal given Network.Delete, and there is no host to
            // configure, so Properties is hidden.
            if (mo is Vmomi.Datacenter) {
                this.mNetworkRemove.Enabled = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                    (Datacenter)mo, PrivilegeIds.Network.Delete);
                this.mNetworkProperties.Visible = false;
                return;
            }

            HostSystemNode hNode = null;
            // A host parent hides Remove and records the host for mNetworkProperties_Click. For
            // any other parent type hNode stays null and the property checker leaves the items
            // unchanged.
            if (mo is Vmomi.HostSystem) {
                // The remove command is not supported at the host level.
                this.mNetworkRemove.Visible = false;
                hNode = (HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mo as ManagedObject);
                mNetworkHostSystem = (HostSystem)mo;
            }

            ShowNetworkPropertyChecker(mNetworkHostSystem, hNode);
        }

        /// <summary>
        /// Show the alarm context menu, possibly for a multiple selection.
        /// </summary>
        /// <param name="pt">Point in the view where the menu should be showed, possibly Point.Empty (or Rect.Empty then indicates a keyboard menu key press.)</param>
        public void ShowAlarmMenu(Point pt, bool renameEnabled) {
            ComputeAlarmMenu(renameEnabled);
            this.contextMenuAlarm.Show(this, DoPointToClient(pt));
        }

        /// <summary>
        /// Enable/disable alarm menu items
        /// </summary>
        public void ComputeAlarmMenu(bool renameEnabled) {
            if (mEntities == null || mEntities.Count == 0) {
                DisableAlarmMenu();
                return;
            }

            RaiseContextMenuEvent("ContextMenus.Alarm", this.contextMenuAlarm);
            if (!(mEntities[0] is Vmomi.Alarm.AlarmInfo)) {
                DisableAlarmMenu();
                return;
            }

            Vmomi.Alarm.AlarmInfo ai = (Vmomi.Alarm.AlarmInfo)mEntities[0];
            // check various permissions

            miAlarmSettings.Enabled = Helper.CheckPrivilegeOnEntity(
                ai.Entity, PrivilegeIds.Alarm.Edit);
            if (miAlarmSettings.Enabled) {
                miAlarmSettings.Enabled = Helper.IsAlarmSupported(ai) == true;
            }

            // Remove and rename are judged against the entity selected in the navigation view,
            // with a standalone compute resource mapped to its host. The settings and remove
            // handlers use the same mapping.
            ManagedObject mo =
                (ManagedObject)VpxClient.Common.Globals.TheApp.MainView.InventoryView.GetCurrNavViewSelectionObject();
            if (mo is Vmomi.ComputeResource && !(mo is Vmomi.ClusterComputeResource)) {
                mo = Helper.GetHostSystemNode(mo).ManagedObject;
            }
            miAlarmRemove.Enabled = Helper.CanRemoveAlarm(ai, mo);
            // The caller's renameEnabled can veto rename before CanRenameAlarm is consulted.
            miAlarmRename.Enabled = renameEnabled;
            if (miAlarmRename.Enabled) {
                miAlarmRename.Enabled = Helper.CanRenameAlarm(ai, mo);
            }
        }

        public void DisableAlarmMenu() {
            foreach (MenuItem menuItem in contextMenuAlarm.MenuItems) {
                menuItem.Enabled = false;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Releases the designer container when disposing, then lets UserControl release the
            // control itself.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (InventoryContextMenus));
            this.contextMenuVm = new System.Windows.Forms.ContextMenu();
            this.miVmPowerOn = new System.Windows.Forms.MenuItem();
            this.miVmPowerOff = new System.Windows.Forms.MenuItem();
            this.miVmSuspend = new System.Windows.Forms.MenuItem();
            this.miVmReset = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miVmShutDownGuest = new System.Windows.Forms.MenuItem();
            this.miVmRestartGuest = new System.Windows.Forms.MenuItem();
            this.miVmUpgrade = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miSnapshot = new System.Windows.Forms.MenuItem();
            this.miTakeSnapshot = new System.Windows.Forms.MenuItem();
            this.miRevertSnapshot = new System.Windows.Forms.MenuItem();
            this.miSnapshotManager = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.miCompleteVmotion = new System.Windows.Forms.MenuItem();
            this.miVmMigrate = new System.Windows.Forms.MenuItem();
            this.miVmClone = new System.Windows.Forms.MenuItem();
            this.miVmCloneToTemplate = new System.Windows.Forms.MenuItem();
            this.miVmTemplatize = new System.Windows.Forms.MenuItem();
            this.miTemplateSeparator = new System.Windows.Forms.MenuItem();
            this.miVmAddAlarm = new System.Windows.Forms.MenuItem();
            this.miVmAddPermission = new System.Windows.Forms.MenuItem();
            this.miVmPermSeparator = new System.Windows.Forms.MenuItem();
            this.miVmConsole = new System.Windows.Forms.MenuItem();
            this.miVmAltCtrlDel = new System.Windows.Forms.MenuItem();
            this.miVmAnswerQuestion = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.miVMPerfReport = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.miVmInstallTools = new System.Windows.Forms.MenuItem();
            this.miUpgradeTools = new System.Windows.Forms.MenuItem();
            this.miInstallUpgradeTools = new System.Windows.Forms.MenuItem();
            this.miVmProperties = new System.Windows.Forms.MenuItem();
            this.miVMEditNotesSeparator = new System.Windows.Forms.MenuItem();
            this.miVMEditNotes = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.miVmRename = new System.Windows.Forms.MenuItem();
            this.miVmRemove = new System.Windows.Forms.MenuItem();
            this.miVmDeleteFiles = new System.Windows.Forms.MenuItem();
            this.miHostNewVM = new System.Windows.Forms.MenuItem();
            this.contextMenuHost = new System.Windows.Forms.ContextMenu();
            this.miHostNewResourcePool = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.miHostConnect = new System.Windows.Forms.MenuItem();
            this.miHostDisconnect = new System.Windows.Forms.MenuItem();
            this.miMaintainHost = new System.Windows.Forms.MenuItem();
            this.miMaintainModeSeparator = new System.Windows.Forms.MenuItem();
            this.miHostAddAlarm = new System.Windows.Forms.MenuItem();
            this.miHostAddPermission = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.miHostShutdown = new System.Windows.Forms.MenuItem();
            this.miEnterStandbyMode = new System.Windows.Forms.MenuItem();
            this.miHostReboot = new System.Windows.Forms.MenuItem();
            this.miPowerOnHost = new System.Windows.Forms.MenuItem();
            this.miHostRebootSep = new System.Windows.Forms.MenuItem();
            this.miHostReport = new System.Windows.Forms.MenuItem();
            this.miHostPerfReport = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.miHostProperties = new System.Windows.Forms.MenuItem();
            this.miHostRemove = new System.Windows.Forms.MenuItem();
            this.miRelocateVmFiles = new System.Windows.Forms.MenuItem();
            this.miReconfigureDas = new System.Windows.Forms.MenuItem();
            this.contextMenuCluster = new System.Windows.Forms.ContextMenu();
            this.miAddHost = new System.Windows.Forms.MenuItem();
            this.miClusterNewVM = new System.Windows.Forms.MenuItem();
            this.miClusterNewResPool = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.miClusterAddAlarm = new System.Windows.Forms.MenuItem();
            this.miClusterAddPermission = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.miClusterSettings = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.miClusterRemove = new System.Windows.Forms.MenuItem();
            this.miClusterRename = new System.Windows.Forms.MenuItem();
            this.contextMenuResourceGroup = new System.Windows.Forms.ContextMenu();
            this.miResourceGroupNewVM = new System.Windows.Forms.MenuItem();
            this.miAddResourceSubGroup = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.miPerfResourceGroup = new System.Windows.Forms.MenuItem();
            this.miPerfSep = new System.Windows.Forms.MenuItem();
            this.miResGrpAddAlarm = new System.Windows.Forms.MenuItem();
            this.miResGrpAddPermission = new System.Windows.Forms.MenuItem();
            this.miResGrpPermSeparator = new System.Windows.Forms.MenuItem();
            this.miResourceGroupSettings = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.miRemoveResourceGroup = new System.Windows.Forms.MenuItem();
            this.miResourceGroupRename = new System.Windows.Forms.MenuItem();
            this.contextMenuFolder = new System.Windows.Forms.ContextMenu();
            this.miNewFolder = new System.Windows.Forms.MenuItem();
            this.miFolderNewDatacenter = new System.Windows.Forms.MenuItem();
            this.miFolderNewCluster = new System.Windows.Forms.MenuItem();
            this.miFolderAddHost = new System.Windows.Forms.MenuItem();
            this.miFolderNewVM = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.miFolderAddAlarm = new System.Windows.Forms.MenuItem();
            this.miFolderAddPermission = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.miFolderRemove = new System.Windows.Forms.MenuItem();
            this.miFolderRename = new System.Windows.Forms.MenuItem();
            this.contextMenuDatacenter = new System.Windows.Forms.ContextMenu();
            this.miDatacenterNewFolder = new System.Windows.Forms.MenuItem();
            this.miDatacenterNewCluster = new System.Windows.Forms.MenuItem();
            this.miDatacenterAddHost = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.miDatacenterAddAlarm = new System.Windows.Forms.MenuItem();
            this.miDatacenterAddPermission = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.miDatacenterRemove = new System.Windows.Forms.MenuItem();
            this.miDatacenterRename = new System.Windows.Forms.MenuItem();
            this.contextMenuTemplate = new System.Windows.Forms.ContextMenu();
            this.miTemplateClone = new System.Windows.Forms.MenuItem();
            this.miTemplateConvert = new System.Windows.Forms.MenuItem();
            this.miTemplateDeploy = new System.Windows.Forms.MenuItem();
            this.miSeperator1 = new System.Windows.Forms.MenuItem();
            this.miTemplateAddPermission = new System.Windows.Forms.MenuItem();
            this.miTemplateEditNotesSeparator = new System.Windows.Forms.MenuItem();
            this.miTemplateEditNotes = new System.Windows.Forms.MenuItem();
            this.miSeperator2 = new System.Windows.Forms.MenuItem();
            this.miTemplateRename = new System.Windows.Forms.MenuItem();
            this.miTemplateRemove = new System.Windows.Forms.MenuItem();
            this.miTemplateDelete = new System.Windows.Forms.MenuItem();
            this.contextMenuScheduledTasks = new System.Windows.Forms.ContextMenu();
            this.miRunScheduledTask = new System.Windows.Forms.MenuItem();
            this.miRemoveScheduledTask = new System.Windows.Forms.MenuItem();
            this.miScheduledTaskProperties = new System.Windows.Forms.MenuItem();
            this.contextMenuPermission = new System.Windows.Forms.ContextMenu();
            this.miDeletePermission = new System.Windows.Forms.MenuItem();
            this.miEditPermission = new System.Windows.Forms.MenuItem();
            this.contextMenuRole = new System.Windows.Forms.ContextMenu();
            this.miRoleAdd = new System.Windows.Forms.MenuItem();
            this.miRoleDuplicate = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.miRoleRename = new System.Windows.Forms.MenuItem();
            this.miRoleRemove = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.miRoleSettings = new System.Windows.Forms.MenuItem();
            this.contextMenuDatastore = new System.Windows.Forms.ContextMenu();
            this.miDatastoreBrowse = new System.Windows.Forms.MenuItem();
            this.miBrowseSeparator = new System.Windows.Forms.MenuItem();
            this.mDatastoreRename = new System.Windows.Forms.MenuItem();
            this.mDatastoreProps = new System.Windows.Forms.MenuItem();
            this.mRemoveDatastore = new System.Windows.Forms.MenuItem();
            this.miDatastoreSeparator = new System.Windows.Forms.MenuItem();
            this.miDatastoreRefresh = new System.Windows.Forms.MenuItem();
            this.contextMenuNetwork = new System.Windows.Forms.ContextMenu();
            this.mNetworkProperties = new System.Windows.Forms.MenuItem();
            this.mNetworkRemove = new System.Windows.Forms.MenuItem();
            this.contextMenuAlarm = new System.Windows.Forms.ContextMenu();
            this.miAlarmSettings = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.miAlarmRemove = new System.Windows.Forms.MenuItem();
            this.miAlarmRename = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();

            contextMenuVm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.miVmPowerOn,
                                                                               this.miVmPowerOff,
                                                                               this.miVmSuspend,
                                                                               this.miVmReset,
                                                                               this.menuItem1,
                                                                               this.miVmShutDownGuest,
                                                                               this.miVmRestartGuest,
                                                                               this.miVmUpgrade,
                                                                               this.menuItem3,
                                                                               this.miSnapshot,
                                                                               this.menuItem13,
                                                                               this.miCompleteVmotion,
                                                                               this.miVmMigrate,
                                                                               this.miVmClone,
                                                                               this.miVmCloneToTemplate,
                                                                               this.miVmTemplatize,
                                                                               this.miTemplateSeparator,
                                                                               this.miVmAddAlarm,
                                                                               this.miVmAddPermission,
                                                                               this.miVmPermSeparator,
                                                                               this.miVmConsole,
                                                                               this.miVmAltCtrlDel,
                                                                               this.miVmAnswerQuestion,
                                                                               this.menuItem17,
                                                                               this.miVMPerfReport,
                                                                               this.menuItem16,
                                                                               this.miVmInstallTools,
                                                                               this.miUpgradeTools,
                                                                               this.miInstallUpgradeTools,
                                                                               this.miVmProperties,
                                                                               this.miVMEditNotesSeparator,
                                                                               this.miVMEditNotes,
                                                                               this.menuItem22,
                                                                               this.miVmRename,
                                                                               this.miVmRemove,
                                                                               this.miVmDeleteFiles});
            // 
            // miVmPowerOn
            // 
            this.miVmPowerOn.Index = 0;
            resources.ApplyResources(this.miVmPowerOn, "miVmPowerOn");
            this.miVmPowerOn.Click += new System.EventHandler(this.miVmPowerOn_Click);
            // 
            // miVmPowerOff
            // 
            this.miVmPowerOff.Index = 1;
            resources.ApplyResources(this.miVmPowerOff, "miVmPowerOff");
            this.miVmPowerOff.Click += new System.EventHandler(this.miVmPowerOff_Click);
            // 
            // miVmSuspend
            // 
            this.miVmSuspend.Index = 2;
            resources.ApplyResources(this.miVmSuspend, "miVmSuspend");
            this.miVmSuspend.Click += new System.EventHandler(this.miVmSuspend_Click);
            // 
            // miVmReset
            // 
            this.miVmReset.Index = 3;
            resources.ApplyResources(this.miVmReset, "miVmReset");
            this.miVmReset.Click += new System.EventHandler(this.miVmReset_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // miVmShutDownGuest
            // 
            this.miVmShutDownGuest.Index = 5;
            resources.ApplyResources(this.miVmShutDownGuest, "miVmShutDownGuest");
            this.miVmShutDownGuest.Click += new System.EventHandler(this.miVmShutDownGuest_Click);
            // 
            // miVmRestartGuest
            // 
            this.miVmRestartGuest.Index = 6;
            resources.ApplyResources(this.miVmRestartGuest, "miVmRestartGuest");
            this.miVmRestartGuest.Click += new System.EventHandler(this.miVmRestartGuest_Click);
            // 
            // miVmUpgrade
            // 
            this.miVmUpgrade.Index = 7;
            resources.ApplyResources(this.miVmUpgrade, "miVmUpgrade");
            this.miVmUpgrade.Click += new System.EventHandler(this.miVmUpgrade_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 8;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // miSnapshot
            // 
            this.miSnapshot.Index = 9;
            this.miSnapshot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.miTakeSnapshot,
                                                                                this.miRevertSnapshot,
                                                                                this.miSnapshotManager});
            resources.ApplyResources(this.miSnapshot, "miSnapshot");
            // 
            // miTakeSnapshot
            // 
            this.miTakeSnapshot.Index = 0;
            resources.ApplyResources(this.miTakeSnapshot, "miTakeSnapshot");
            this.miTakeSnapshot.Click += new System.EventHandler(this.miTakeSnapshot_Click);
            // 
            // miRevertSnapshot
            // 
            this.miRevertSnapshot.Index = 1;
            resources.ApplyResources(this.miRevertSnapshot, "miRevertSnapshot");
            this.miRevertSnapshot.Click += new System.EventHandler(this.miRevertSnapshot_Click);
            // 
            // miSnapshotManager
            // 
            this.miSnapshotManager.Index = 2;
            resources.ApplyResources(this.miSnapshotManager, "miSnapshotManager");
            this.miSnapshotManager.Click += new System.EventHandler(this.miSnapshotManager_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 10;
            resources.ApplyResources(this.menuItem13, "menuItem13");
            // 
            // miCompleteVmotion
            // 
            this.miCompleteVmotion.Index = 11;
            resources.ApplyResources(this.miCompleteVmotion, "miCompleteVmotion");
            this.miCompleteVmotion.Click += new System.EventHandler(this.miCompleteVmotion_Click);
            // 
            // miVmMigrate
            // 
            this.miVmMigrate.Index = 12;
            resources.ApplyResources(this.miVmMigrate, "miVmMigrate");
            this.miVmMigrate.Click += new System.EventHandler(this.miVmMigrate_Click);
            // 
            // miVmClone
            // 
            this.miVmClone.Index = 13;
            resources.ApplyResources(this.miVmClone, "miVmClone");
            this.miVmClone.Click += new System.EventHandler(this.miVmClone_Click);
            // 
            // miVmCloneToTemplate
            // 
            this.miVmCloneToTemplate.Index = 14;
            resources.ApplyResources(this.miVmCloneToTemplate, "miVmCloneToTemplate");
            this.miVmCloneToTemplate.Click += new System.EventHandler(this.miVmCloneToTemplate_Click);
            // 
            // miVmTemplatize
            // 
            this.miVmTemplatize.Index = 15;
            resources.ApplyResources(this.miVmTemplatize, "miVmTemplatize");
            this.miVmTemplatize.Click += new System.EventHandler(this.miVmTemplatize_Click);
            // 
            // miTemplateSeparator
            // 
            this.miTemplateSeparator.Index = 16;
            resources.ApplyResources(this.miTemplateSeparator, "miTemplateSeparator");
            // 
            // miVmAddAlarm
            // 
            this.miVmAddAlarm.Index = 17;
            resources.ApplyResources(this.miVmAddAlarm, "miVmAddAlarm");
            this.miVmAddAlarm.Click += new System.EventHandler(this.AddAlarm_Click);
            // 
            // miVmAddPermission
            // 
            this.miVmAddPermission.Index = 18;
            resources.ApplyResources(this.miVmAddPermission, "miVmAddPermission");
            this.miVmAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
            // 
            // miVmPermSeparator
            // 
            this.miVmPermSeparator.Index = 19;
            resources.ApplyResources(this.miVmPermSeparator, "miVmPermSeparator");
            // 
            // miVmConsole
            // 
            this.miVmConsole.Index = 20;
            resources.ApplyResources(this.miVmConsole, "miVmConsole");
            this.miVmConsole.Click += new System.EventHandler(this.miVmConsole_Click);
            // 
            // miVmAltCtrlDel
            // 
            resources.ApplyResources(this.miVmAltCtrlDel, "miVmAltCtrlDel");
            this.miVmAltCtrlDel.Index = 21;
            this.miVmAltCtrlDel.Click += new System.EventHandler(this.miVmAltCtrlDel_Click);
            // 
            // miVmAnswerQuestion
            // 
            this.miVmAnswerQuestion.Index = 22;
            resources.ApplyResources(this.miVmAnswerQuestion, "miVmAnswerQuestion");
            this.miVmAnswerQuestion.Click += new System.EventHandler(this.miVmAnswerQuestion_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 23;
            resources.ApplyResources(this.menuItem17, "menuItem17");
            // 
            // miVMPerfReport
            // 
            this.miVMPerfReport.Index = 24;
            resources.ApplyResources(this.miVMPerfReport, "miVMPerfReport");
            this.miVMPerfReport.Click += new System.EventHandler(this.miVMPerfReport_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 25;
            resources.ApplyResources(this.menuItem16, "menuItem16");
            // 
            // miVmInstallTools
            // 
            this.miVmInstallTools.Index = 26;
            resources.ApplyResources(this.miVmInstallTools, "miVmInstallTools");
            this.miVmInstallTools.Click += new System.EventHandler(this.miVmInstallTools_Click);
            // 
            // miUpgradeTools
            // 
            this.miUpgradeTools.Index = 27;
            resources.ApplyResources(this.miUpgradeTools, "miUpgradeTools");
            this.miUpgradeTools.Click += new System.EventHandler(this.miUpgradeTools_Click);
            // 
            // miInstallUpgradeTools
            // 
            this.miInstallUpgradeTools.Index = 28;
            resources.ApplyResources(this.miInstallUpgradeTools, "miInstallUpgradeTools");
            this.miInstallUpgradeTools.Click += new System.EventHandler(this.miInstallUpgradeTools_Click);
            // 
            // miVmProperties
            // 
            this.miVmProperties.Index = 29;
            resources.ApplyResources(this.miVmProperties, "miVmProperties");
            this.miVmProperties.Click += new System.EventHandler(this.miVmProperties_Click);
            //
            // miVMEditNotesSeparator
            //
            this.miVMEditNotesSeparator.Index = 30;
            resources.ApplyResources(this.miVMEditNotesSeparator, "miVMEditNotesSeparator");
            //
            // miVMEditNotes
            //
            this.miVMEditNotes.Index = 31;
            resources.ApplyResources(this.miVMEditNotes, "miVMEditNotes");
            this.miVMEditNotes.Click += new System.EventHandler(this.miVMEditNotes_Click);
            // 
            // menuItem22
            // 
            this.menuItem22.Index = 32;
            resources.ApplyResources(this.menuItem22, "menuItem22");
            // 
            // miVmRename
            // 
            this.miVmRename.Index = 33;
            resources.ApplyResources(this.miVmRename, "miVmRename");
            // 
            // miVmRemove
            // 
            this.miVmRemove.Index = 34;
            resources.ApplyResources(this.miVmRemove, "miVmRemove");
            this.miVmRemove.Click += new System.EventHandler(this.miVmRemove_Click);
            // 
            // miVmDeleteFiles
            // 
            this.miVmDeleteFiles.Index = 35;
            resources.ApplyResources(this.miVmDeleteFiles, "miVmDeleteFiles");
            this.miVmDeleteFiles.Click += new System.EventHandler(this.miVmDeleteFiles_Click);
            // 
            // miHostNewVM
            // 
            this.miHostNewVM.Index = 0;
            resources.ApplyResources(this.miHostNewVM, "miHostNewVM");
            this.miHostNewVM.Click += new System.EventHandler(this.miHostNewVM_Click);
            // 
            // contextMenuHost
            // 
            this.contextMenuHost.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.miHostNewVM,
                                                                                     this.miHostNewResourcePool,
                                                                                     this.menuItem5,
                                                                                     this.miHostConnect,
                                                                                     this.miHostDisconnect,
                                                                                     this.miMaintainHost,
                                                                                     this.miMaintainModeSeparator,
                                                                                     this.miHostAddAlarm,
                                                                                     this.miHostAddPermission,
                                                                                     this.menuItem24,
                                                                                     this.miHostShutdown,
                                                                                     this.miEnterStandbyMode,
                                                                                     this.miHostReboot,
                                                                                     this.miPowerOnHost,
                                                                                     this.miHostRebootSep,
                                                                                     this.miHostReport,
                                                                                     this.miHostPerfReport,
                                                                                     this.menuItem4,
                                                                                     this.miHostProperties,
                                                                                     this.miHostRemove,
                                                                                     this.miRelocateVmFiles,
                                                                                     this.miReconfigureDas});
            // 
            // miHostNewResourcePool
            // 
            this.miHostNewResourcePool.Index = 1;
            resources.ApplyResources(this.miHostNewResourcePool, "miHostNewResourcePool");
            this.miHostNewResourcePool.Click += new System.EventHandler(this.miHostNewResourcePool_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            resources.ApplyResources(this.menuItem5, "menuItem5");
            // 
            // miHostConnect
            // 
            this.miHostConnect.Index = 3;
            resources.ApplyResources(this.miHostConnect, "miHostConnect");
            this.miHostConnect.Click += new System.EventHandler(this.miHostConnect_Click);
            // 
            // miHostDisconnect
            // 
            this.miHostDisconnect.Index = 4;
            resources.ApplyResources(this.miHostDisconnect, "miHostDisconnect");
            this.miHostDisconnect.Click += new System.EventHandler(this.miHostDisconnect_Click);
            // 
            // miMaintainHost
            // 
            this.miMaintainHost.Index = 5;
            resources.ApplyResources(this.miMaintainHost, "miMaintainHost");
            this.miMaintainHost.Click += new System.EventHandler(this.miMaintainHost_Click);
            // 
            // miMaintainModeSeparator
            // 
            this.miMaintainModeSeparator.Index = 6;
            resources.ApplyResources(this.miMaintainModeSeparator, "miMaintainModeSeparator");
            // 
            // miHostAddAlarm
            // 
            this.miHostAddAlarm.Index = 7;
            resources.ApplyResources(this.miHostAddAlarm, "miHostAddAlarm");
            this.miHostAddAlarm.Click += new System.EventHandler(this.AddAlarm_Click);
            // 
            // miHostAddPermission
            // 
            this.miHostAddPermission.Index = 8;
            resources.ApplyResources(this.miHostAddPermission, "miHostAddPermission");
            this.miHostAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
            // 
            // menuItem24
            // 
            this.menuItem24.Index = 9;
            resources.ApplyResources(this.menuItem24, "menuItem24");
            // 
            // miHostShutdown
            // 
            this.miHostShutdown.Index = 10;
            resources.ApplyResources(this.miHostShutdown, "miHostShutdown");
            this.miHostShutdown.Click += new System.EventHandler(this.miHostShutdown_Click);
            // 
            // miEnterStandbyMode
            // 
            this.miEnterStandbyMode.Index = 11;
            resources.ApplyResources(this.miEnterStandbyMode, "miEnterStandbyMode");
            this.miEnterStandbyMode.Click += new System.EventHandler(this.miEnterStandbyMode_Click);
            // 
            // miHostReboot
            // 
            this.miHostReboot.Index = 12;
            resources.ApplyResources(this.miHostReboot, "miHostReboot");
            this.miHostReboot.Click += new System.EventHandler(this.miHostReboot_Click);
            // 
            // miPowerOnHost
            // 
            this.miPowerOnHost.Index = 13;
            resources.ApplyResources(this.miPowerOnHost, "miPowerOnHost");
            this.miPowerOnHost.Click += new System.EventHandler(this.miPowerOnHost_Click);
            // 
            // miHostRebootSep
            // 
            this.miHostRebootSep.Index = 14;
            resources.ApplyResources(this.miHostRebootSep, "miHostRebootSep");
            // 
            // miHostReport
            // 
            this.miHostReport.Index = 15;
            resources.ApplyResources(this.miHostReport, "miHostReport");
            this.miHostReport.Click += new System.EventHandler(this.miHostReport_Click);
            // 
            // miHostPerfReport
            // 
            this.miHostPerfReport.Index = 16;
            resources.ApplyResources(this.miHostPerfReport, "miHostPerfReport");
            this.miHostPerfReport.Click += new System.EventHandler(this.miHostPerfReport_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 17;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // miHostProperties
            // 
            this.miHostProperties.Index = 18;
            resources.ApplyResources(this.miHostProperties, "miHostProperties");
            this.miHostProperties.Click += new System.EventHandler(this.miHostProperties_Click);
            // 
            // miHostRemove
            // 
            this.miHostRemove.Index = 19;
            resources.ApplyResources(this.miHostRemove, "miHostRemove");
            this.miHostRemove.Click += new System.EventHandler(this.miHostRemove_Click);
            // 
            // miRelocateVmFiles
            // 
            this.miRelocateVmFiles.Index = 20;
            resources.ApplyResources(this.miRelocateVmFiles, "miRelocateVmFiles");
            this.miRelocateVmFiles.Click += new System.EventHandler(this.miRelocateVmFiles_Click);
            this.miReconfigureDas.Index = 21;
            resources.ApplyResources(this.miReconfigureDas, "miReconfigureDas");
            this.miReconfigureDas.Click += new System.EventHandler(this.miReconfigureDas_Click);


            this.contextMenuCluster.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                        this.miAddHost,
                        this.miClusterNewVM,
                        this.miClusterNewResPool,
                        this.menuItem9,
                        this.miClusterAddAlarm,
                        this.miClusterAddPermission,
                        this.menuItem25,
                        this.miClusterSettings,
                        this.menuItem6,
                        this.miClusterRemove,
                        this.miClusterRename});
                    // 
                    // miAddHost
                    // 
            this.miAddHost.Index = 0;
            resources.ApplyResources(this.miAddHost, "miAddHost");
            this.miAddHost.Click += new System.EventHandler(this.miAddHost_Click);
                    // 
                    // miClusterNewVM
                    // 
            this.miClusterNewVM.Index = 1;
            resources.ApplyResources(this.miClusterNewVM, "miClusterNewVM");
            this.miClusterNewVM.Click += new System.EventHandler(this.miClusterNewVM_Click);
                    // 
                    // miClusterNewResPool
                    // 
            this.miClusterNewResPool.Index = 2;
            resources.ApplyResources(this.miClusterNewResPool, "miClusterNewResPool");
            this.miClusterNewResPool.Click += new System.EventHandler(this.miClusterNewResPool_Click);
                    // 
                    // menuItem9
                    // 
            this.menuItem9.Index = 3;
            resources.ApplyResources(this.menuItem9, "menuItem9");
                    // 
                    // miClusterAddAlarm
                    // 
            this.miClusterAddAlarm.Index = 4;
            resources.ApplyResources(this.miClusterAddAlarm, "miClusterAddAlarm");
            this.miClusterAddAlarm.Click += new System.EventHandler(this.AddAlarm_Click);
                    // 
                    // miClusterAddPermission
                    // 
            this.miClusterAddPermission.Index = 5;
            resources.ApplyResources(this.miClusterAddPermission, "miClusterAddPermission");
            this.miClusterAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
                    // 
                    // menuItem25
                    // 
            this.menuItem25.Index = 6;
            resources.ApplyResources(this.menuItem25, "menuItem25");
                    // 
                    // miClusterSettings
                    // 
            this.miClusterSettings.Index = 7;
            resources.ApplyResources(this.miClusterSettings, "miClusterSettings");
            this.miClusterSettings.Click += new System.EventHandler(this.miClusterSettings_Click);
                    // 
                    // menuItem6
                    // 
            this.menuItem6.Index = 8;
            resources.ApplyResources(this.menuItem6, "menuItem6");
                    // 
                    // miClusterRemove
                    // 
            this.miClusterRemove.Index = 9;
            resources.ApplyResources(this.miClusterRemove, "miClusterRemove");
            this.miClusterRemove.Click += new System.EventHandler(this.miClusterRemove_Click);
                    // 
                    // miClusterRename
                    // 
            this.miClusterRename.Index = 10;
            resources.ApplyResources(this.miClusterRename, "miClusterRename");
                    // 
                    // contextMenuResourceGroup
                    // 
            this.contextMenuResourceGroup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miResourceGroupNewVM,
                    this.miAddResourceSubGroup,
                    this.menuItem2,
                    this.miPerfResourceGroup,
                    this.miPerfSep,
                    this.miResGrpAddAlarm,
                    this.miResGrpAddPermission,
                    this.miResGrpPermSeparator,
                    this.miResourceGroupSettings,
                    this.menuItem11,
                    this.miRemoveResourceGroup,
                    this.miResourceGroupRename});
                    // 
                    // miResourceGroupNewVM
                    // 
            this.miResourceGroupNewVM.Index = 0;
            resources.ApplyResources(this.miResourceGroupNewVM, "miResourceGroupNewVM");
            this.miResourceGroupNewVM.Click += new System.EventHandler(this.miResourceGroupNewVM_Click);
                    // 
                    // miAddResourceSubGroup
                    // 
            this.miAddResourceSubGroup.Index = 1;
            resources.ApplyResources(this.miAddResourceSubGroup, "miAddResourceSubGroup");
            this.miAddResourceSubGroup.Click += new System.EventHandler(this.miAddResourceSubGroup_Click);
                    // 
                    // menuItem2
                    // 
            this.menuItem2.Index = 2;
            resources.ApplyResources(this.menuItem2, "menuItem2");
                    // 
                    // miPerfResourceGroup
                    // 
            this.miPerfResourceGroup.Index = 3;
            resources.ApplyResources(this.miPerfResourceGroup, "miPerfResourceGroup");
            this.miPerfResourceGroup.Click += new System.EventHandler(this.miPerfResourceGroup_Click);
                    // 
                    // miPerfSep
                    // 
            this.miPerfSep.Index = 4;
            resources.ApplyResources(this.miPerfSep, "miPerfSep");
                    // 
                    // miResGrpAddAlarm
                    // 
            this.miResGrpAddAlarm.Index = 5;
            resources.ApplyResources(this.miResGrpAddAlarm, "miResGrpAddAlarm");
            this.miResGrpAddAlarm.Click += new System.EventHandler(this.AddAlarm_Click);
                    // 
                    // miResGrpAddPermission
                    // 
            this.miResGrpAddPermission.Index = 6;
            resources.ApplyResources(this.miResGrpAddPermission, "miResGrpAddPermission");
            this.miResGrpAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
                    // 
                    // miResGrpPermSeparator
                    // 
            this.miResGrpPermSeparator.Index = 7;
            resources.ApplyResources(this.miResGrpPermSeparator, "miResGrpPermSeparator");
                    // 
                    // miResourceGroupSettings
                    // 
            this.miResourceGroupSettings.Index = 8;
            resources.ApplyResources(this.miResourceGroupSettings, "miResourceGroupSettings");
            this.miResourceGroupSettings.Click += new System.EventHandler(this.miResourceGroupSettings_Click);
                    // 
                    // menuItem11
                    // 
            this.menuItem11.Index = 9;
            resources.ApplyResources(this.menuItem11, "menuItem11");
                    // 
                    // miRemoveResourceGroup
                    // 
            this.miRemoveResourceGroup.Index = 10;
            resources.ApplyResources(this.miRemoveResourceGroup, "miRemoveResourceGroup");
            this.miRemoveResourceGroup.Click += new System.EventHandler(this.miRemoveResourceGroup_Click);
                    // 
                    // miResourceGroupRename
                    // 
            this.miResourceGroupRename.Index = 11;
            resources.ApplyResources(this.miResourceGroupRename, "miResourceGroupRename");
                    // 
                    // contextMenuFolder
                    // 
            this.contextMenuFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miNewFolder,
                    this.miFolderNewDatacenter,
                    this.miFolderNewCluster,
                    this.miFolderAddHost,
                    this.miFolderNewVM,
                    this.menuItem18,
                    this.miFolderAddAlarm,
                    this.miFolderAddPermission,
                    this.menuItem27,
                    this.miFolderRemove,
                    this.miFolderRename});

                    // 
                    // miNewFolder
                    // 
                    this.miNewFolder.Index = 0;
            resources.ApplyResources(this.miNewFolder, "miNewFolder");
                    this.miNewFolder.Click += new System.EventHandler(this.miNewFolder_Click);
                    // 
                    // miFolderNewDatacenter
                    // 
                    this.miFolderNewDatacenter.Index = 1;
            resources.ApplyResources(this.miFolderNewDatacenter, "miFolderNewDatacenter");
                this.miFolderNewDatacenter.Click += new System.EventHandler(this.miFolderNewDatacenter_Click);
                    // 
                    // miFolderNewCluster
                    // 
                    this.miFolderNewCluster.Index = 2;
            resources.ApplyResources(this.miFolderNewCluster, "miFolderNewCluster");
            this.miFolderNewCluster.Click += new System.EventHandler(this.miFolderNewCluster_Click);
                    // 
                    // miFolderAddHost
                    // 
                    this.miFolderAddHost.Index = 3;
            resources.ApplyResources(this.miFolderAddHost, "miFolderAddHost");
                    this.miFolderAddHost.Click += new System.EventHandler(this.miFolderAddHost_Click);
                    // 
                    // miFolderNewVM
                    // 
                    this.miFolderNewVM.Index = 4;
            resources.ApplyResources(this.miFolderNewVM, "miFolderNewVM");
                this.miFolderNewVM.Click += new System.EventHandler(this.miFolderNewVM_Click);
                    // 
            // menuItem18
                    // 
            this.menuItem18.Index = 5;
            resources.ApplyResources(this.menuItem18, "menuItem18");
                    // 
                    // miFolderAddAlarm
                    // 
                    this.miFolderAddAlarm.Index = 6;
            resources.ApplyResources(this.miFolderAddAlarm, "miFolderAddAlarm");
                    this.miFolderAddAlarm.Click += new System.EventHandler(this.AddAlarm_Click);
                    // 
                    // miFolderAddPermission
                    // 
                    this.miFolderAddPermission.Index = 7;
            resources.ApplyResources(this.miFolderAddPermission, "miFolderAddPermission");
                    this.miFolderAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
                    // 
                    // menuItem27
                    // 
                    this.menuItem27.Index = 8;
            resources.ApplyResources(this.menuItem27, "menuItem27");
                    // 
                    // miFolderRemove
                    // 
                    this.miFolderRemove.Index = 9;
            resources.ApplyResources(this.miFolderRemove, "miFolderRemove");
                    this.miFolderRemove.Click += new System.EventHandler(this.miFolderRemove_Click);
                    // 
                    // miFolderRename
                    // 
                    this.miFolderRename.Index = 10;
            resources.ApplyResources(this.miFolderRename, "miFolderRename");
                    // 
                    // contextMenuDatacenter
                    // 
                    this.contextMenuDatacenter.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.miDatacenterNewFolder,
                    this.miDatacenterNewCluster,
                    this.miDatacenterAddHost,
                    this.menuItem23,
                    this.miDatacenterAddAlarm,
                    this.miDatacenterAddPermission,
                    this.menuItem28,
                    this.miDatacenterRemove,
                    this.miDatacenterRename});

                    // 
                    // miDatacenterNewFolder
                    // 
                    this.miDatacenterNewFolder.Index = 0;
            resources.ApplyResources(this.miDatacenterNewFolder, "miDatacenterNewFolder");
                    this.miDatacenterNewFolder.Click += new System.EventHandler(this.miDatacenterNewFolder_Click);
                    // 
                    // miDatacenterNewCluster
                    // 
                    this.miDatacenterNewCluster.Index = 1;
            resources.ApplyResources(this.miDatacenterNewCluster, "miDatacenterNewCluster");
                    this.miDatacenterNewCluster.Click += new System.EventHandler(this.miDatacenterNewCluster_Click);
                    // 
                    // miDatacenterAddHost
                    // 
                    this.miDatacenterAddHost.Index = 2;
            resources.ApplyResources(this.miDatacenterAddHost, "miDatacenterAddHost");
                    this.miDatacenterAddHost.Click += new System.EventHandler(this.miDatacenterAddHost_Click);
                    // 
                    // menuItem23
                    // 
                    this.menuItem23.Index = 3;
            resources.ApplyResources(this.menuItem23, "menuItem23");
                    // 
                    // miDatacenterAddAlarm
                    // 
            this.miDatacenterAddAlarm.Index = 4;
            resources.ApplyResources(this.miDatacenterAddAlarm, "miDatacenterAddAlarm");
                this.miDatacenterAddAlarm.Click += new System.EventHandler(this.AddAlarm_Click);
                    // 
                    // miDatacenterAddPermission
                    // 
                    this.miDatacenterAddPermission.Index = 5;
            resources.ApplyResources(this.miDatacenterAddPermission, "miDatacenterAddPermission");
                    this.miDatacenterAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
                    // 
                    // menuItem28
                    // 
            this.menuItem28.Index = 6;
            resources.ApplyResources(this.menuItem28, "menuItem28");
                    // 
                    // miDatacenterRemove
                    // 
                    this.miDatacenterRemove.Index = 7;
            resources.ApplyResources(this.miDatacenterRemove, "miDatacenterRemove");
                    this.miDatacenterRemove.Click += new System.EventHandler(this.miDatacenterRemove_Click);
                    // 
                    // miDatacenterRename
                    // 
                    this.miDatacenterRename.Index = 8;
            resources.ApplyResources(this.miDatacenterRename, "miDatacenterRename");
                    // 
                    // contextMenuTemplate
                    // 
                    this.contextMenuTemplate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miTemplateClone,
                    this.miTemplateConvert,
                    this.miTemplateDeploy,
                    this.miSeperator1,
                    this.miTemplateAddPermission,
                    this.miTemplateEditNotesSeparator,
                    this.miTemplateEditNotes,
                    this.miSeperator2,
                    this.miTemplateRename,
                    this.miTemplateRemove,
                    this.miTemplateDelete});

                // 
                // miTemplateClone
                // 
            this.miTemplateClone.Index = 0;
            resources.ApplyResources(this.miTemplateClone, "miTemplateClone");
            this.miTemplateClone.Click += new System.EventHandler(this.miTemplateClone_Click);
                // 
                // miTemplateConvert
                // 
                    this.miTemplateConvert.Index = 1;
            resources.ApplyResources(this.miTemplateConvert, "miTemplateConvert");
            this.miTemplateConvert.Click += new System.EventHandler(this.miTemplateConvert_Click);
                // 
                // miTemplateDeploy
                // 
                    this.miTemplateDeploy.Index = 2;
            resources.ApplyResources(this.miTemplateDeploy, "miTemplateDeploy");
            this.miTemplateDeploy.Click += new System.EventHandler(this.miTemplateDeploy_Click);
                // 
                // miSeperator1
                // 
                    this.miSeperator1.Index = 3;
            resources.ApplyResources(this.miSeperator1, "miSeperator1");
                // 
                // miTemplateAddPermission
                // 
                    this.miTemplateAddPermission.Index = 4;
            resources.ApplyResources(this.miTemplateAddPermission, "miTemplateAddPermission");
            this.miTemplateAddPermission.Click += new System.EventHandler(this.AddPermission_Click);
                // 
                // miTemplateEditNotesSeparator
                // 
                    this.miTemplateEditNotesSeparator.Index = 5;
            resources.ApplyResources(this.miTemplateEditNotesSeparator, "miTemplateEditNotesSeparator");
                    // 
                // miTemplateEditNotes
                // 
                    this.miTemplateEditNotes.Index = 6;
            resources.ApplyResources(this.miTemplateEditNotes, "miTemplateEditNotes");
                    this.miTemplateEditNotes.Click += new System.EventHandler(this.miVMEditNotes_Click);
                    // 
                    // miSeperator2
                    // 
                    this.miSeperator2.Index = 7;
            resources.ApplyResources(this.miSeperator2, "miSeperator2");
                    // 
                    // miTemplateRename   
                    // 
                    this.miTemplateRename.Index = 8;
            resources.ApplyResources(this.miTemplateRename, "miTemplateRename");
                    // 
                    // miTemplateRemove
                    // 
                    this.miTemplateRemove.Index = 9;
            resources.ApplyResources(this.miTemplateRemove, "miTemplateRemove");
                    this.miTemplateRemove.Click += new System.EventHandler(this.miTemplateRemove_Click);
                    // 
                    // miTemplateDelete
                    // 
                    this.miTemplateDelete.Index = 10;
            resources.ApplyResources(this.miTemplateDelete, "miTemplateDelete");
                    this.miTemplateDelete.Click += new System.EventHandler(this.miTemplateDelete_Click);
                    // 
                    // contextMenuScheduledTasks
                    // 
                    this.contextMenuScheduledTasks.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miRunScheduledTask,
                    this.miRemoveScheduledTask,
                    this.miScheduledTaskProperties});

                    // 
                    // miRunScheduledTask
                    // 
                    this.miRunScheduledTask.Index = 0;
            resources.ApplyResources(this.miRunScheduledTask, "miRunScheduledTask");
                    this.miRunScheduledTask.Click += new System.EventHandler(this.miRunScheduledTask_Click);
                    // 
                    // miRemoveScheduledTask
                    // 
                    this.miRemoveScheduledTask.Index = 1;
            resources.ApplyResources(this.miRemoveScheduledTask, "miRemoveScheduledTask");
                    this.miRemoveScheduledTask.Click += new System.EventHandler(this.miRemoveScheduledTask_Click);
                    // 
                    // miScheduledTaskProperties
                    // 
                    this.miScheduledTaskProperties.Index = 2;
            resources.ApplyResources(this.miScheduledTaskProperties, "miScheduledTaskProperties");
                    this.miScheduledTaskProperties.Click += new System.EventHandler(this.miScheduledTaskProperties_Click);
                    // 
                    // contextMenuPermission
                    // 
                    this.contextMenuPermission.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miDeletePermission,
                    this.miEditPermission});

                    // 
                    // miDeletePermission
                    // 
                    this.miDeletePermission.Index = 0;
            resources.ApplyResources(this.miDeletePermission, "miDeletePermission");
                    this.miDeletePermission.Click += new System.EventHandler(this.miDeletePermission_Click);
                    // 
                    // miEditPermission
                    // 
                    this.miEditPermission.Index = 1;
            resources.ApplyResources(this.miEditPermission, "miEditPermission");
                    this.miEditPermission.Click += new System.EventHandler(this.miEditPermission_Click);
                    // 
                    // contextMenuRole
                    // 
                    this.contextMenuRole.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miRoleAdd,
                    this.miRoleDuplicate,
                    this.menuItem8,
                    this.miRoleRename,
                    this.miRoleRemove,
                    this.menuItem14,
                    this.miRoleSettings});

                    // 
                    // miRoleAdd
                    // 
                this.miRoleAdd.Index = 0;
            resources.ApplyResources(this.miRoleAdd, "miRoleAdd");
                this.miRoleAdd.Click += new System.EventHandler(this.miRoleAdd_Click);
                    // 
                    // miRoleDuplicate
                    // 
                    this.miRoleDuplicate.Index = 1;
            resources.ApplyResources(this.miRoleDuplicate, "miRoleDuplicate");
                    this.miRoleDuplicate.Click += new System.EventHandler(this.miRoleDuplicate_Click);
                    // 
                // menuItem8
                // 
                    this.menuItem8.Index = 2;
            resources.ApplyResources(this.menuItem8, "menuItem8");
                    // 
                    // miRoleRename
                    // 
                    this.miRoleRename.Index = 3;
            resources.ApplyResources(this.miRoleRename, "miRoleRename");
                    // 
                    // miRoleRemove
                    // 
                    this.miRoleRemove.Index = 4;
            resources.ApplyResources(this.miRoleRemove, "miRoleRemove");
                    this.miRoleRemove.Click += new System.EventHandler(this.miRoleRemove_Click);
                    // 
                    // menuItem14
                    // 
                    this.menuItem14.Index = 5;
            resources.ApplyResources(this.menuItem14, "menuItem14");
                    // 
                    // miRoleSettings
                    // 
                    this.miRoleSettings.Index = 6;
            resources.ApplyResources(this.miRoleSettings, "miRoleSettings");
                    this.miRoleSettings.Click += new System.EventHandler(this.miRoleSettings_Click);
                    // 
                    // contextMenuDatastore
                    // 
                    this.contextMenuDatastore.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.miDatastoreBrowse,
                    this.miBrowseSeparator,
                    this.mDatastoreRename,
                    this.mDatastoreProps,
                    this.mRemoveDatastore,
                    this.miDatastoreSeparator,
                    this.miDatastoreRefresh});

            this.contextMenuNetwork.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                    this.mNetworkProperties,
                                                    this.mNetworkRemove});

                    // 
                    // miDatastoreBrowse
                    // 
            this.miDatastoreBrowse.Index = 0;
            resources.ApplyResources(this.miDatastoreBrowse, "miDatastoreBrowse");
                    this.miDatastoreBrowse.Click += new System.EventHandler(this.miDatastoreBrowse_Click);
                    // 
                    // miBrowseSeparator
                    // 
            this.miBrowseSeparator.Index = 1;
            resources.ApplyResources(this.miBrowseSeparator, "miBrowseSeparator");
                    // 
                    // mDatastoreRename
                    // 
            this.mDatastoreRename.Index = 2;
            resources.ApplyResources(this.mDatastoreRename, "mDatastoreRename");
                    // 
                    // mDatastoreProps
                    // 
            this.mDatastoreProps.Index = 3;
            resources.ApplyResources(this.mDatastoreProps, "mDatastoreProps");
                    this.mDatastoreProps.Click += new System.EventHandler(this.mDatastoreProps_Click);
                    // 
                    // mRemoveDatastore
                    // 
            this.mRemoveDatastore.Index = 4;
            resources.ApplyResources(this.mRemoveDatastore, "mRemoveDatastore");
                    this.mRemoveDatastore.Click += new System.EventHandler(this.mRemoveDatastore_Click);
                    // 
                    // miDatastoreSeparator
                    // 
            this.miDatastoreSeparator.Index = 5;
            resources.ApplyResources(this.miDatastoreSeparator, "miDatastoreSeparator");
                    // 
                    // miDatastoreRefresh
                    // 
            this.miDatastoreRefresh.Index = 6;
            resources.ApplyResources(this.miDatastoreRefresh, "miDatastoreRefresh");
                    this.miDatastoreRefresh.Click += new System.EventHandler(this.miDatastoreRefresh_Click);
                    // 
                    // mNetworkProperties
                    // 
            this.mNetworkProperties.Index = 0;
            resources.ApplyResources(this.mNetworkProperties, "mNetworkProperties");
                    this.mNetworkProperties.Click += new System.EventHandler(this.mNetworkProperties_Click);
                    // 
                    // mNetworkRemove
                    // 
            this.mNetworkRemove.Index = 1;
            resources.ApplyResources(this.mNetworkRemove, "mNetworkRemove");
                    this.mNetworkRemove.Click += new System.EventHandler(this.mNetworkRemove_Click);
                    // 
                    // contextMenuAlarm
                    // 
                    this.contextMenuAlarm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{
                    this.miAlarmSettings,
                    this.menuItem7,
                    this.miAlarmRemove,
                    this.miAlarmRename});

                    // 
                    // miAlarmSettings
                    // 
            this.miAlarmSettings.Index = 0;
            resources.ApplyResources(this.miAlarmSettings, "miAlarmSettings");
                    this.miAlarmSettings.Click += new System.EventHandler(this.miAlarmSettings_Click);
                    // 
                    // menuItem7
                    // 
            this.menuItem7.Index = 1;
            resources.ApplyResources(this.menuItem7, "menuItem7");
                    // 
                    // miAlarmRemove
                    // 
            this.miAlarmRemove.Index = 2;
            resources.ApplyResources(this.miAlarmRemove, "miAlarmRemove");
                    this.miAlarmRemove.Click += new System.EventHandler(this.miAlarmRemove_Click);
                    // 
                    // miAlarmRename
                    // 
            this.miAlarmRename.Index = 3;
            resources.ApplyResources(this.miAlarmRename, "miAlarmRename");
                    // 
                    // InventoryContextMenus
                    // 
                    this.Name = "InventoryContextMenus";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion

        private void miVmPowerOn_Click(object sender, System.EventArgs e) {
            // Power on, power off, suspend, reset, guest shutdown and guest restart pass the whole
            // selection to multi-target commands. Their items were enabled only if every selected
            // VM passed the check.
            VpxClient.Common.UiCommands.VirtualMachine.PowerOnMulti(mEntities);
        }

        private void miVmPowerOff_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.PowerOffMulti(mEntities, true);
        }

        private void miVmSuspend_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.SuspendMulti(mEntities);
        }

        private void miVmMigrate_Click(object sender, System.EventArgs e) {
            // Copies the selection into a VirtualMachineArray. The foreach cast throws for any
            // non-VM element, which the compute step prevents by disabling the menu for such
            // selections.
            VirtualMachineArray vms = new VirtualMachineArray();
            foreach (VirtualMachine vm in mEntities) {
                vms.Append(vm);
            }
            VpxClient.Common.UiCommands.VirtualMachine.Migrate(vms, null, null);
        }

        private void miVmClone_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.Clone((VirtualMachine)mEntities[0]);
        }

        private void miVmRemove_Click(object sender, System.EventArgs e) {
            // The same command serves Remove and Delete from Disk. Its flag is false for this
            // item, which was gated by Unregister, and true for delete, which was gated by
            // Destroy.
            VpxClient.Common.UiCommands.VirtualMachine.RemoveMulti(mEntities, false);
        }

        private void miVmDeleteFiles_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.RemoveMulti(mEntities, true);
        }

        private void miVmTemplatize_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.Templatize((VirtualMachine)mEntities[0]);
        }

        private void miNewHost_Click(object sender, System.EventArgs e) {
        }

        private void miNewResourceGroup_Click(object sender, System.EventArgs e) {
        }

        private void miNewCluster_Click(object sender, System.EventArgs e) {
        }

        private void miNewTemplate_Click(object sender, System.EventArgs e) {
        }

        private void miVmAnswerQuestion_Click(object sender, System.EventArgs e) {
            // The pending question is read again at click time because it may have been answered
            // since the menu was computed. If none is pending, an error dialog is shown instead.
            VirtualMachine vm = (VirtualMachine)mEntities[0];
            Vmomi.Vm.QuestionInfo question = vm.GetRuntime().Question;
            if (question != null) {
                VpxClient.Common.UiCommands.VirtualMachine.ShowQuestion(vm, question);
                return;
            }

            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString(
                "InventoryContextMenus.VmAnswerQuestion.Error"));
        }

        private void miNewScheduledTask_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.TaskScheduler.AddSchedule(null);
        }

        private void miRunScheduledTask_Click(object sender, System.EventArgs e) {
            Vmomi.Scheduler.ScheduledTaskInfo sti =
                    (Vmomi.Scheduler.ScheduledTaskInfo)mEntities[0];
            // Starts the task right away with no confirmation. The item was enabled only for one
            // task that is not already running.
            sti.ScheduledTask.Run();
        }

        private void miRemoveScheduledTask_Click(object sender, System.EventArgs e) {
            Helper.DestroyScheduledTask(mEntities);
        }

        private void miScheduledTaskProperties_Click(
            object sender, System.EventArgs e) {
            Vmomi.Scheduler.ScheduledTaskInfo sti =
                (Vmomi.Scheduler.ScheduledTaskInfo)mEntities[0];
            // Opens the scheduler editor for the first selected task. The item is enabled only for
            // a single selection.
            VpxClient.Common.UiCommands.TaskScheduler.RescheduleTask(sti.ScheduledTask);
        }
        private void miVmShutDownGuest_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.ShutdownGuestMulti(mEntities);
        }

        private void miVmRestartGuest_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.RebootGuestMulti(mEntities);
        }

        private void miVmUpgrade_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.UpgradeHardwareMulti(mEntities);
        }

        private void miHostConnect_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.HostSystem.ReconnectMulti(mEntities);
        }

        private void miHostDisconnect_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.HostSystem.DisconnectMulti(mEntities);
        }

        private void miHostShutdown_Click(object sender, System.EventArgs e) {
            // Shutdown and reboot share ShutdownMulti: false for this item and true for reboot.
            VpxClient.Common.UiCommands.HostSystem.ShutdownMulti(mEntities, false);
        }

        private void miHostReboot_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.HostSystem.ShutdownMulti(mEntities, true);
        }

        private void miHostRemove_Click(object sender, System.EventArgs e) {
            ArrayList hostsToRemove = new ArrayList();
            // Builds one removal list. A standalone host is replaced by its parent compute
            // resource so that the wrapper is removed too. A host inside a cluster is removed on
            // its own, and a compute resource selected directly is removed as is. Everything goes
            // through one DestroyManagedEntity call.
            foreach (ManagedEntity entity in mEntities) {
                HostSystemNode hostSystemNode = Helper.GetHostSystemNode(entity);
                VpxDebug.Assert(hostSystemNode != null);
                if (entity is Vmomi.HostSystem &&
                    !(((InventoryTreeNode)hostSystemNode).ParentNode is ClusterNode)) {
                    // Remove(ing) the host from its root node should remove the host="compute-resource"/
                    // "cluster-compute-resource(compute-resource)" as well.
                    // Remove only from its cluster if its part of a cluster
                    hostsToRemove.Add(((InventoryTreeNode)hostSystemNode).ParentNode.ManagedObject);
                } else {
                    hostsToRemove.Add(entity);
                }
            }
            Helper.DestroyManagedEntity(hostsToRemove);
        }

        private void miHostDeploy_Click(object sender, System.EventArgs e) {
        }

        private void miHostProperties_Click(object sender, System.EventArgs e) {
            ManagedEntity obj = (ManagedEntity)mEntities[0];
            HostSystem host = null;
            // No capability for synchronized mode, host machine option is not enabled
            if (obj.GetType() == typeof(ComputeResource)) {
                host = Globals.Vmomi.Service.Inventory.HostFor[(ComputeResource)obj];
            } else if (obj.GetType() == typeof(HostSystem)) {
                host = (HostSystem)obj;
            }
            VpxClient.Common.UiCommands.HostSystem.Legacy.UpdateVmotion(host);
        }

        private void miAddHost_Click(object sender, System.EventArgs e) {
            // Adds a host to the first selected cluster. The null second argument is passed
            // through unchanged.
            VpxClient.Common.UiCommands.Cluster.AddHost((ClusterComputeResource)mEntities[0], null);
        }

        private void miClusterRemove_Click(object sender, System.EventArgs e) {
            Helper.DestroyManagedEntity((ManagedEntity)mEntities[0]);
        }

        private void miHostNewVM_Click(object sender, System.EventArgs e)
        {
            ManagedEntity obj = (ManagedEntity)mEntities[0];
            VpxClient.Common.UiCommands.VirtualMachine.NewVM(obj);
        }

        private void miClusterNewVM_Click(object sender, System.EventArgs e) {
            ManagedEntity obj = (ManagedEntity)mEntities[0];
            VpxClient.Common.UiCommands.VirtualMachine.NewVM(obj);
        }

        /// <summary>
        /// True only when the entity's parent is exactly a ClusterComputeResource whose DRS setting
        /// is enabled and whose default VM behavior is fully automated. Any other parent returns
        /// false.
        /// </summary>
        private bool CheckDrsAutomation(Vmomi.ManagedEntity obj) {
            if (obj.GetParent().GetType() == typeof(ClusterComputeResource)) {
                ClusterNode oNode = (ClusterNode)Globals.Vmomi.Service.Inventory.GetNode(obj.GetParent());
                if ((bool)oNode.DrsConfig.Enabled && (oNode.DrsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated))
                    return true;
            }
            return false;
        }

        private void miMaintainHost_Click(object sender, System.EventArgs e) {
            // The action follows the label ComputeHostMenu chose. A label matching neither string
            // does nothing.
            if (miMaintainHost.Text == VpxClient.Common.Localization.Resource.GetString(
                "vpxClient.InventoryContextMenus.EnterMaintenanceMode")) {
                VpxClient.Common.UiCommands.HostSystem.EnterOfflineModeMulti(
                    VpxClient.Common.UiCommands.HostSystem.OfflineType.MaintenanceMode, mEntities);
            }
            else if (miMaintainHost.Text == VpxClient.Common.Localization.Resource.GetString(
                "vpxClient.InventoryContextMenus.ExitMaintenanceMode")) {
                VpxClient.Common.UiCommands.HostSystem.ExitMaintenanceModeMulti(mEntities);
            }
        }

        private void miNewFolder_Click(object sender, System.EventArgs e) {
            Vmomi.Folder folder = (Folder)mEntities[0];
            VpxClient.Common.UiCommands.Folder.CreateFolder(folder);
        }

        private void miFolderNewDatacenter_Click(object sender, System.EventArgs e) {
            Vmomi.Folder folder = (Folder)mEntities[0];
            VpxClient.Common.UiCommands.Folder.CreateDatacenter(folder);
        }

        private void miFolderAddHost_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.Folder.AddHost((Folder)mEntities[0]);
        }

        private void miFolderNewCluster_Click(object sender, System.EventArgs e) {
            Vmomi.Folder folder = (Folder)mEntities[0];
            VpxClient.Common.UiCommands.Folder.CreateCluster(folder);
        }

        private void miFolderNewVM_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.NewVM((Vmomi.Folder)mEntities[0]);
        }
        private void miFolderRemove_Click(object sender, System.EventArgs e) {
            Helper.DestroyManagedEntity(mEntities);
        }

        /// <summary>
        /// Opens the pool editor with the selected pool and no config or runtime, unlike the
        /// settings item, which passes the pool's current summary.
        /// </summary>
        private void miAddResourceSubGroup_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(mEntities[0] as Vmomi.ResourcePool,
                null, null);
        }

        private void miResourceGroupNewVM_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.NewVM((Vmomi.ResourcePool)mEntities[0]);
        }

        private void miRemoveResourceGroup_Click(object sender, System.EventArgs e) {
            Helper.DestroyManagedEntity(mEntities);
        }

        private void miHostVMResources_Click(object sender, System.EventArgs e) {
        }

        private void miVmConsole_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.ShowConsoleDialog((Vmomi.VirtualMachine)mEntities[0]);
        }

        private void miVmProperties_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.Edit((Vmomi.VirtualMachine)mEntities[0]);
        }

        private void miVmReset_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.ResetMulti(mEntities, true);
        }

        private void miVmInstallTools_Click(object sender, System.EventArgs e) {
            // The action depends on the text ComputeVmMenu set: install for the install label,
            // unmount for the end label, nothing otherwise.
            if (miVmInstallTools.Text == VpxClient.Common.Localization.Resource.GetString(
                "vpxClient.InventoryContextMenus.InstallVMWareTools")) {
                VpxClient.Common.UiCommands.VirtualMachine.InstallTools(mEntities);
            }
            else if(miVmInstallTools.Text == VpxClient.Common.Localization.Resource.GetString(
                        "vpxClient.InventoryContextMenus.EndVMWare")){
                VpxClient.Common.UiCommands.VirtualMachine.UnMountTools(mEntities);
            }
        }

        private void miNewTask_Click(object sender, System.EventArgs e) {
        }

        private void miVMPerfReport_Click(object sender, System.EventArgs e) {
            Helper.DoReportPerformance((VirtualMachine)mEntities[0]);
        }

        /// <summary>
        /// Reports run against the host, so a standalone compute resource is first mapped to its
        /// host.
        /// </summary>
        private void miHostReport_Click(object sender, System.EventArgs e) {
            ManagedEntity obj = (ManagedEntity)mEntities[0];
            if (obj is Vmomi.ComputeResource) {
                obj = Globals.Vmomi.Service.Inventory.HostFor[obj as Vmomi.ComputeResource];
            }
            Helper.DoReportHostSummary(obj);
        }

        private void miHostPerfReport_Click(object sender, System.EventArgs e) {
            ManagedEntity obj = (ManagedEntity)mEntities[0];
            if (obj is Vmomi.ComputeResource) {
                obj = Globals.Vmomi.Service.Inventory.HostFor[obj as Vmomi.ComputeResource];
            }
            Helper.DoReportPerformance(obj);
        }

        private void miDatacenterNewFolder_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.Datacenter.CreateFolder((Vmomi.Datacenter)mEntities[0]);
        }

        private void miDatacenterAddHost_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.Datacenter.AddHost((Datacenter)mEntities[0]);
        }

        private void miDatacenterRemove_Click(object sender, System.EventArgs e) {
            Helper.DestroyManagedEntity(mEntities);
        }

        private void miDatacenterNewCluster_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.Datacenter.CreateCluster((Datacenter)mEntities[0]);
        }
        private void miTakeSnapshot_Click(object sender, System.EventArgs e) {
            // The tag is expected to hold the boolean stored by ComputeVmMenu. Anything else falls
            // back to false.
            bool isHostedVMFSDS = false;
            if (miTakeSnapshot.Tag != null && miTakeSnapshot.Tag is Boolean) {
                isHostedVMFSDS = (bool)miTakeSnapshot.Tag;
            }
            VpxClient.Common.UiCommands.VirtualMachine.TakeSnapshot((Vmomi.VirtualMachine)mEntities[0], isHostedVMFSDS);
        }

        private void miRevertSnapshot_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.RevertSnapshot((Vmomi.VirtualMachine)mEntities[0]);
        }

        private void miSnapshotManager_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.ShowSnapshotManager(
                (Vmomi.VirtualMachine)mEntities[0]);
        }

        private void AddPermission_Click(object sender, System.EventArgs e) {
            // In single-host mode a host or compute resource is replaced by the root folder, which
            // is where permissions are set there. This writes into mEntities, which is also the
            // caller's list when it was passed to a constructor, so the replacement persists after
            // the wizard. The same handler serves every add-permission item.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                if (mEntities[0] is Vmomi.HostSystem || mEntities[0] is Vmomi.ComputeResource) {
                    mEntities[0] = Globals.Vmomi.Service.Inventory.RootFolder;
                }
            }
            VpxClient.Common.Util.Wizards.Authorization.AddAclMulti(this, mEntities);
        }

        private void miDeletePermission_Click(object sender, System.EventArgs e) {
            ManagedEntity me = VpxClient.Common.Globals.TheNavView.SelectedObject as ManagedEntity;
            if (Globals.Vmomi.Service.Inventory.IsSingleHost && me is Vmomi.ComputeResource) {
                me = Globals.Vmomi.Service.Inventory.RootFolder;
            }
            VpxClient.Common.Util.Wizards.Authorization.DeleteAclMulti(me, mEntities);
        }

        private void miEditPermission_Click(object sender, System.EventArgs e) {
            ManagedEntity me = VpxClient.Common.Globals.TheNavView.SelectedObject as ManagedEntity;
            if (Globals.Vmomi.Service.Inventory.IsSingleHost && me is Vmomi.ComputeResource) {
                me = Globals.Vmomi.Service.Inventory.RootFolder;
            }
            if (me != null) {
                VpxClient.Common.Util.Wizards.Authorization.EditAcl(me, mEntities);
            }
        }

        private void miPerfResourceGroup_Click(object sender, System.EventArgs e) {
            Helper.DoReportPerformance((ManagedEntity)mEntities[0]);
        }

        /// <summary>
        /// Only acts when the active admin view is the roles view. The role add and duplicate
        /// handlers call it before changing the role list.
        /// </summary>
        private void FinishRolePendingInlineEditing() {
            // Just quickly make sure we're not inline editing
            // the role name when we remove it. Or we might
            // not remove it after all.
            EvteTo.CustomControls.ViewEx view = VpxClient.Common.Globals.TheApp.GetActiveAdminView();
            if (view != null && view.ViewID == EvteTo.CustomControls.ViewID.RolesView) {
                ((VpxClient.Admin.RolesView)view).RolesList.FinishPendingInlineEditing();
            }
        }

        private void miRoleAdd_Click(object sender, System.EventArgs e) {
            FinishRolePendingInlineEditing();
            VpxClient.Common.UICommands.Authorization.AddRoleFromUI();
        }

        private void miRoleDuplicate_Click(object sender, System.EventArgs e) {
            FinishRolePendingInlineEditing();
            // Clones by role id taken from the first selected role. The menu enables this only for
            // a role with privileges.
            VpxClient.Common.UICommands.Authorization.CloneRole(((Vmomi.AuthorizationManager.Role)mEntities[0]).RoleId);
        }

        private void miRoleRemove_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UICommands.Authorization.DeleteRoleMulti(mEntities);
        }

        private void miRoleSettings_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UICommands.Authorization.EditRoleFromUI((Vmomi.AuthorizationManager.Role)mEntities[0]);
        }

        private void miTemplateDeploy_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.Delpoy((VirtualMachine)mEntities[0]);
        }

        private void miTemplateConvert_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.ConvertToVirtualMachine((VirtualMachine)mEntities[0]);
        }

        private void miTemplateRemove_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.RemoveMulti(mEntities, false);
        }

        private void miTemplateDelete_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.RemoveMulti(mEntities, true);
        }
        private void miTemplateClone_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.CloneTemplateToTemplate((VirtualMachine)mEntities[0]);
        }
        private void miVmCloneToTemplate_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.CloneVmToTemplate((VirtualMachine)mEntities[0]);
        }
        /// <summary>
        /// Only a Datastore first element opens the browser, with the VM registration callback and
        /// the shared clipboard. Any exception is shown in a dialog titled with the browser
        /// resource string.
        /// </summary>
        private void miDatastoreBrowse_Click(object sender, System.EventArgs e) {
            try {
                Datastore ds = mEntities[0] as Datastore;
                if (ds != null) {
                    VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface.Explore(Globals.Vmomi.Service,
                        ds, null, new VpxClientCommon.DatastoreBrowserClient.DatastoreExplorerControl.RegisterSelectedVMHandler(
                        VpxClient.DatastoreBrowserUtils.DatastoreCallbacks.RegisterVMCallback),
                        Globals.TheDatastoreBrowserClipboard);
                }
            } catch (Exception ex) {
                VpxClientCommon.Util.Dialogs.ShowException(ex,
                    VpxClient.Common.Localization.Resource.GetString("vpxClient.HostSummary.DSBrowser"));
            }
        }

        private void miClusterNewResPool_Click(object sender, System.EventArgs e) {
            ComputeResource cluster = mEntities[0] as ComputeResource;
            ClusterNode
                clusterNode = (ClusterNode)Globals.Vmomi.Service.Inventory.GetNode(cluster);
            // The new pool is created under the cluster's root resource pool. Nothing happens if
            // the cluster node has no root pool.
            ResourcePoolNode crPoolNode = clusterNode.RootResourcePool;
            if (crPoolNode != null) {
                VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(
                    crPoolNode.ManagedObject as Vmomi.ResourcePool, null, null);
            }
        }

        private void miHostNewResourcePool_Click(object sender, System.EventArgs e) {
            // Relies on mHostSystem from ComputeHostMenu. The host node's parent is treated as the
            // compute resource whose root pool receives the new pool.
            ComputeResourceNode clusterNode =
                (ComputeResourceNode)(Globals.Vmomi.Service.Inventory.GetNode(
                mHostSystem).ParentNode);
            VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(
                (clusterNode.RootResourcePool).ManagedObject as Vmomi.ResourcePool, null, null);
        }

        private void miClusterSettings_Click(object sender, System.EventArgs e) {
            ClusterComputeResource cluster = mEntities[0] as ClusterComputeResource;
            VpxClient.Common.UiCommands.Cluster.Edit(cluster);
        }

        private void miRelocateVmFiles_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.HostSystem.RelocateVmFilesMulti(mEntities);
        }

        private void miReconfigureDas_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.HostSystem.ReconfigureDas(mEntities);
        }

        private void mNetworkRemove_Click(object sender, System.EventArgs e) {
            Helper.DestroyNetwork((Network)mEntities[0]);
        }

        private void mRemoveDatastore_Click(object sender, System.EventArgs e) {
            // A null host means the datastore was shown under a datacenter, so it is destroyed as
            // an inventory entity. Otherwise removal goes through that host's datastore system.
            if (mDataStoreHostSystem == null) {
                Helper.DestroyDatastore(mEntities);
                return;
            }

            mCfgMngr = mDataStoreHostSystem.GetConfigManager();
            VpxClient.Common.UiCommands.Datastore.RemoveMulti(mCfgMngr.DatastoreSystem, mEntities);
        }

        private void miDatastoreRefresh_Click(object sender, System.EventArgs e) {
            try {
                // Refreshes each selected datastore in turn. The first failure leaves the loop and
                // is shown in a dialog, so later datastores are not refreshed.
                foreach (Datastore datastore in mEntities) {
                    datastore.Refresh();
                }
            } catch (Exception ex) {
                VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
        }

        private void mDatastoreProps_Click(object sender, System.EventArgs e) {
            try {
                // Uses the host recorded by ComputeDatastoreMenu. This item is hidden when the
                // parent is a datacenter.
                mCfgMngr = mDataStoreHostSystem.GetConfigManager();
                VpxClient.HostConfig.DatastoresAndVolumes.Util.ShowDatastoreProperty(
                    mCfgMngr.DatastoreSystem, mCfgMngr.StorageSystem, mDsInfo, mArrDiskPartitions);
            } catch (Exception ex) {
                VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
        }

        private void AddAlarm_Click(object sender, System.EventArgs e) {
            // Shared by every add-alarm item, so the new alarm targets the whole selection.
            VpxClient.Common.Util.Helper.DoNewAlarm(mEntities);
        }

        private void miAlarmSettings_Click(object sender, System.EventArgs e) {
            // Maps a standalone compute resource to its host, as ComputeAlarmMenu does, before
            // editing the alarm in that context.
            ManagedObject mo = (ManagedObject)VpxClient.Common.Globals.TheApp.MainView.InventoryView.GetCurrNavViewSelectionObject();
            if (mo is Vmomi.ComputeResource && !(mo is Vmomi.ClusterComputeResource)) {
                mo = Helper.GetHostSystemNode(mo).ManagedObject;
            }

            Vmomi.Alarm.AlarmInfo ai = (Vmomi.Alarm.AlarmInfo)mEntities[0];
            VpxClient.Common.Util.Helper.EditAlarm(mo, ai, ai.Entity);
        }

        private void miAlarmRemove_Click(object sender, System.EventArgs e) {
            ManagedObject mo = (ManagedObject)VpxClient.Common.Globals.TheApp.MainView.InventoryView.GetCurrNavViewSelectionObject();
            if (mo is Vmomi.ComputeResource && !(mo is Vmomi.ClusterComputeResource)) {
                mo = Helper.GetHostSystemNode(mo).ManagedObject;
            }
            VpxClient.Common.Util.Helper.DestroyAlarm(mEntities, (ManagedEntity)mo);
        }

        private void miResourceGroupSettings_Click(object sender, System.EventArgs e) {
            // Reads the pool's current summary at click time and opens the editor with its config
            // and runtime. Any failure is shown under the common error title.
            try {
                Vmomi.ResourcePool pool = (Vmomi.ResourcePool)mEntities[0];
                Vmomi.ResourcePool.Summary summary = pool.GetSummary();
                VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(pool, summary.Config,
                    summary.Runtime);
            } catch (Exception ex) {
                VpxClientCommon.Util.Dialogs.ShowException(ex,
                    VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
            }
        }

        private void miVmAltCtrlDel_Click(object sender, System.EventArgs e) {
            // Sends Ctrl-Alt-Del to the first VM. The hosted-in-console flag tells the command
            // where the console runs.
            VpxClient.Common.UiCommands.VirtualMachine.SendCADToMKS((VirtualMachine)mEntities[0],
                IsHostedInConsole);
        }

        private void mNetworkProperties_Click(object sender, System.EventArgs e) {
            // Uses the host stored by ComputeNetworkMenu.
            HostSystemNode hostSystemNode =
                (HostSystemNode)(Globals.Vmomi.Service.Inventory.GetNode(mNetworkHostSystem)
                );
            mCfgMngr = mNetworkHostSystem.GetConfigManager();
            mCfgMngr.NetworkSystem.GetNetworkConfig();
            Vmomi.Host.VirtualSwitch vswitch = null;
            Vmomi.Host.NetworkInfo netInfo = mCfgMngr.NetworkSystem.GetNetworkInfo();
            Vmomi.Host.VirtualNic vnic = null;
            Vmomi.Host.PortGroup pg = null;
            // Searches every virtual switch for the first port group whose name equals
            // mVMnetworkName and stops at the first match. GetPortGroupVnic fills vnic by
            // reference using the host's product line.
            foreach (Vmomi.Host.VirtualSwitch hSwitch in netInfo.Vswitch) {
                foreach (Vmomi.Host.PortGroup hpg in hSwitch.Portgroup) {
                    if (hpg.Spec.Name == mVMnetworkName) {
                        vswitch = hSwitch;
                        VpxClient.HostConfig.EthernetVSwitches.Util.GetPortGroupVnic(hpg, netInfo, ref vnic,
                            hostSystemNode.AboutInfo.ProductLineId);
                        pg = hpg;
                        break;
                    }
                }
                if (vswitch != null)
                    break;
            }
            // Wraps the found port group, its switch and policy, and any vnic as a virtual machine
            // port group item for the switch editor.
            VpxClient.HostConfig.EthernetVSwitches.PortListItemTag itemTag =
                new VpxClient.HostConfig.EthernetVSwitches.PortListItemTag(
                VpxClient.HostConfig.EthernetVSwitches.Util.PortGroupType.VirtualMachine, vswitch.Spec.Policy,
                pg, vnic, vswitch);
            // Opens the editor modally. The using block disposes the dialog when it closes.
            using (VpxClient.HostConfig.EthernetVSwitches.FormEditVSwitch dlg =
                new VpxClient.HostConfig.EthernetVSwitches.FormEditVSwitch(
                mCfgMngr.NetworkSystem, null, itemTag, netInfo, null, hostSystemNode.AboutInfo)) {
                dlg.HostName = ((InventoryTreeNode)hostSystemNode).Name;
                dlg.ShowDialog();
            }
        }

        private void miCompleteVmotion_Click(object sender, System.EventArgs e) {
            // Runs the complete vMotion action on the whole selection. The menu only keeps this
            // entry when one is needed.
            VpxClient.VMMigration.MigrationFacade.DoCompleteVmotion(mEntities);
        }

        private void miInstallUpgradeTools_Click(object sender, System.EventArgs e) {
            // The combined item and the upgrade item both run the same install command on the
            // whole selection.
            VpxClient.Common.UiCommands.VirtualMachine.InstallTools(mEntities);
        }

        private void miUpgradeTools_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.VirtualMachine.InstallTools(mEntities);
        }

        private void miPowerOnHost_Click(object sender, System.EventArgs e) {
            // Power on host leaves standby mode, and enter standby uses the offline-mode command
            // with the Standby type.
            VpxClient.Common.UiCommands.HostSystem.ExitStandbyModeMulti(mEntities);
        }

        private void miEnterStandbyMode_Click(object sender, System.EventArgs e) {
            VpxClient.Common.UiCommands.HostSystem.EnterOfflineModeMulti(
                VpxClient.Common.UiCommands.HostSystem.OfflineType.Standby, mEntities);
        }

        private void miVMEditNotes_Click(object sender, System.EventArgs e) {
            // Shared by the VM and template notes items. The dialog starts with mNotesText, and
            // only OK saves the new annotation to the first selected VM.
            using(EditNotesDlg edlg = new EditNotesDlg(mNotesText)) {
                if (edlg.ShowDialog() == DialogResult.OK) {
                    VpxClient.Common.UiCommands.VirtualMachine.EditAnnotation(mEntities[0] as VirtualMachine, 
                        edlg.NotesText);
                }
            }
        }
    }
}
