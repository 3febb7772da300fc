/*
 * A host configuration page that lists the host's storage adapters in a tree grouped by adapter
 * model and shows the selected adapter's header and its targets and LUNs below. SetObject caches
 * the config manager, storage system and capability, then RefreshPage asks for storage device info
 * asynchronously. Its callback builds a size table and calls PopulatePage, and each selection
 * change there drives RenderDetails. Rescans started from the link or the context menu run
 * asynchronously and are counted in mPendingRescans. OnRescan can chain a VMFS rescan after an HBA
 * rescan, and it refreshes the page once the count drops to zero.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.Util;
using Helper = VpxClient.Common.Util.Helper;
using Format = VpxClient.Common.Util.Format;
using EvteTo.CustomControls;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VpxClient.HostConfig.DatastoresAndVolumes;
using VpxClient.HostConfig.EthernetVSwitches;
using VpxClient;
using VirtualInfrastructure;
using Vmomi.Host;


namespace VpxClient.HostConfig {
	/// <summary>
	/// Summary description for SCSIAdapters.
	/// </summary>
	public class SCSIAdapters : HostConfigPage {
		/// <summary>
		/// Handed to each iSCSIInitiators control so that it can call ScsiConfigChanged and
		/// re-fetch the whole page after it changes configuration.
		/// </summary>
		public delegate void ScsiConfigChangedHandler();

		/// <summary>
		/// Requires a managed object to be set; RefreshPage also requires the host to be connected
		/// before it enables the rescan link.
		/// </summary>
		public bool HasModifyPrivilege {
			get {
				// host.Config.Storage priv is needed to modify SCSI Adapter
				return (ManagedObject != null && Helper.CheckPrivilegeOnEntity(ManagedObject as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.Storage));
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel mTopPanel;
		private EvteTo.CustomControls.ListViewEx mSCSIAdaptersList;
		private EvteTo.CustomControls.ColumnHeaderEx DevicesColumnHeader;
		private System.Windows.Forms.Panel mBottomPanel;
		private System.Windows.Forms.Label label3;
		private EvteTo.CustomControls.ColumnHeaderEx DevicesColumnType;
		private System.Windows.Forms.Panel mPanelDetailsHeader;
		private System.Windows.Forms.Panel mPanelDetailsTargets;
		private System.Windows.Forms.Label mLabelDetails;
		private System.Windows.Forms.Panel mPanelDetails;
		LinkButton mRescanLinkButton;
		private ColumnHeaderEx DevicesColumnID;
		private ContextMenu mHbaMenu;
		private MenuItem miRescanHba;

		/// <summary>
		/// Set by HasIPStorageNetworking on every refresh and passed to the iSCSIInitiators header.
		/// </summary>
		bool		mIPStorageEnabled;
		/// <summary>
		/// Cleared before each device info request and set again from SoftwareInternetScsiEnabled
		/// when the reply arrives.
		/// </summary>
		bool		miSCSIEnabled;
		/// <summary>
		/// Set when a VMFS rescan must follow an HBA rescan; OnRescan reads it, clears it and
		/// starts the VMFS rescan.
		/// </summary>
		bool		mVmfsRescanPending;
		/// <summary>
		/// Maps a disk Uuid to its formatted capacity string, holding ScsiDisk entries only; it is
		/// rebuilt on each device info reply and read by InsertSCSITargetDetails.
		/// </summary>
		Hashtable	mhashDeviceInfo;

		Vmomi.Host.StorageSystem mStorageSystem = null;
		StorageDeviceInfo mStorageCfg = null;
		ScsiTopology mScsiTopology = null;
		/// <summary>
		/// Kept across PopulatePage so that the same adapter, matched by Key, can be reselected
		/// after a refresh.
		/// </summary>
		ScsiTopology.Interface mSelectedInterface;
		/// <summary>
		/// Maps an adapter model name to its category row; it is recreated by each PopulatePage.
		/// </summary>
		Hashtable mCategories;
		private Vmomi.Host.Capability mCapability = null;
		/// <summary>
		/// Number of rescan calls whose callbacks have not yet arrived; the page refreshes when it
		/// returns to zero.
		/// </summary>
		private int mPendingRescans;
		private Vmomi.Host.ConfigManager mConfigManager;

		public SCSIAdapters() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Makes the whole label text clickable rather than only part of it.
			mRescanLinkButton.LinkArea = new LinkArea(0 , mRescanLinkButton.Text.Length);

			// save size to prevent unbounded layout
			mMinSize = this.Size;

			mSCSIAdaptersList.SelectedIndexChanged += new EventHandler(SCSIAdaptersList_SelectedIndexChanged);
			mSCSIAdaptersList.EndEdit += new ListViewEditEventHandler(mSCSIAdaptersList_EndEdit);

			// Remove listview's context menu in favor of owner-drawn one.  
			// In this way, when user right-clicks on nothing portion of the listview item list, 
			// the context menu will not popup
			mSCSIAdaptersList.ContextMenu = null;
			// The handler shows mHbaMenu only when the click lands on an item.
			mSCSIAdaptersList.ShowingContextMenu += new ContextMenuEventHandler(mSCSIAdaptersList_ShowingContextMenu);

			this.DevicesColumnHeader.ColumnImage = (System.Drawing.Bitmap)VpxClient.Common.Localization.Resource.GetImage("hostConfig/scsi");
			this.DevicesColumnHeader.ColumnImageCount = 1;
		}

		public void ScsiConfigChanged() {
			// refresh page
			RefreshPage();
		}

		/// <summary>
		/// Setting the same object again does nothing, so no data is re-fetched. A null object is
		/// still passed to the base before the method returns.
		/// </summary>
		public override void SetObject(ManagedObject obj) {

			if (obj == base.ManagedObject) {
				return;
			}

			base.SetObject(obj);

			if (obj == null) {
				return;
			}

			try {
				// A non-HostSystem object throws on this cast; the catch below shows the
				// exception.
				mConfigManager = ((Vmomi.HostSystem)obj).GetConfigManager();

				// Leaving mStorageSystem null makes GetBaseSystemItems skip the device info
				// request, so the list is not repopulated for a disconnected host.
				if (mConfigManager == null || !IsHostConnected) {
					mStorageSystem = null;
					this.mRescanLinkButton.Enabled = false;
					return;
				}

				mStorageSystem = mConfigManager.StorageSystem;

				mCapability = ((Vmomi.HostSystem)obj).GetCapability();

				RefreshPage();
			}
			catch (Exception e) {
				Dialogs.ShowException(e);
			}

		}

		/// <summary>
		/// Walks every port group of every virtual switch and returns true at the first one that
		/// Util classifies as vMotion. It returns false when there is none or when the object is
		/// not a host; after an exception it shows the error and returns true.
		/// </summary>
		bool HasIPStorageNetworking() {
			try {
				Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
				Vmomi.Host.VirtualNic vnic = null;

				if (host != null) {
					Vmomi.Host.NetworkSystem nw = host.GetConfigManager().NetworkSystem;
					if (nw != null) {
						Vmomi.Host.NetworkInfo ntInfo = nw.GetNetworkInfo();
						foreach (Vmomi.Host.VirtualSwitch vs in ntInfo.Vswitch) {
							foreach (Vmomi.Host.PortGroup portGroup in vs.Portgroup) {
								EthernetVSwitches.Util.PortGroupType vgType = EthernetVSwitches.Util.GetPortGroupVnic(portGroup, ntInfo, ref vnic, "");
								if (EthernetVSwitches.Util.PortGroupType.vMotion == vgType) {
									return true;
								}
							}
						}
					}
				}
			}
			catch (Exception ex) {
				Dialogs.ShowException(ex);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Refreshes only once SetObject has found a config manager.
		/// </summary>
		public override void InitPage() {
			// check m_configManager to see if we are in the right state?
			if (mConfigManager != null) {
				this.RefreshPage();
			}
		}
		/// <summary>
		/// Callback for GetStorageDeviceInfo. On success it stores the info and, when that is
		/// non-null, rebuilds the size table and repopulates the list. A null result leaves the
		/// list as it was, and an error is only shown.
		/// </summary>
		void OnStorageDeviceInfoRetrieved(VirtualInfrastructure.PropertyInvocation property) {
			if (property.Error == null) {
				mStorageCfg = property.ReturnValue as StorageDeviceInfo;
				miSCSIEnabled = mStorageCfg != null && mStorageCfg.SoftwareInternetScsiEnabled;

				if (mStorageCfg != null) {
					mScsiTopology = mStorageCfg.ScsiTopology;
					mhashDeviceInfo = new Hashtable();
					foreach (ScsiLun lun in mStorageCfg.ScsiLun) {
						if (lun is Vmomi.Host.ScsiDisk) {
							Vmomi.Host.ScsiDisk disk = (Vmomi.Host.ScsiDisk)lun;
							// Capacity is the block count times the block size, converted to
							// float; for example 2,097,152 blocks of 512 give 1,073,741,824, which
							// Format.Storage renders with 2 decimals.
							float val = disk.Capacity.Block * disk.Capacity.BlockSize;
							mhashDeviceInfo.Add(disk.Uuid, Format.Storage(val, 2));
						}
					}
					PopulatePage();
				}
			}
			else {
				Dialogs.ShowException(property.Error);
			}
		}
		/// <summary>
		/// Computes the IP storage flag synchronously and then only issues the request; all list
		/// building happens later in OnStorageDeviceInfoRetrieved.
		/// </summary>
		void GetBaseSystemItems() {
			mIPStorageEnabled = HasIPStorageNetworking();
			miSCSIEnabled = false;

			// Get host statistics
			if (mStorageSystem != null) {
				mStorageSystem.GetStorageDeviceInfo(OnStorageDeviceInfoRetrieved);
			}
		}

		/// <summary>
		/// Builds one adapter row with three columns: device, type label and an identifier. The
		/// identifier is the port WWN for Fibre Channel, converted to hex and formatted by Util,
		/// the iSCSI name for iSCSI, and empty otherwise. The row is tagged with the interface and
		/// placed under a category row for its model, which is created the first time that model is
		/// seen.
		/// </summary>
		private void AddScsiInterface(ScsiTopology.Interface scsiInt) {
			Vmomi.Host.HostBusAdapter hba = scsiInt.Adapter;

			string type = "";
			string wwpn = "";

			// check if root node has already been added
			ListViewItem node = this.mSCSIAdaptersList.AddItem(hba.Device, 0);

			// Adapter classes outside these four branches keep an empty type and identifier.
			if (hba is ParallelScsiHba) {
				type = Resource.GetString("HostConfig.SCSIAdapters.ParallelSCSI");

			}
			else if (hba is BlockHba) {
				type = Resource.GetString("HostConfig.SCSIAdapters.BlockSCSI");
			}
			else if (hba is FibreChannelHba) {
				FibreChannelHba fc = hba as FibreChannelHba;
				type = Resource.GetString("HostConfig.SCSIAdapters.FibreChannelSCSI");
				wwpn = DatastoresAndVolumes.Util.GetWWPN(DatastoresAndVolumes.Util.DecimalToHex(fc.PortWorldWideName));
			}
			else if (hba is InternetScsiHba) {
				InternetScsiHba iscsi = hba as InternetScsiHba;
				type = "iSCSI";
				wwpn = iscsi.IScsiName;
			}

			this.mSCSIAdaptersList.AddSubItem(node, type, 0);
			this.mSCSIAdaptersList.AddSubItem(node, wwpn, 0);
			this.mSCSIAdaptersList.SetItemTag(node, scsiInt);
			mSCSIAdaptersList.Items.Add(node);

			// This compares object references; PopulatePage separately reselects by Key after the
			// list is built.
			if (mSelectedInterface == scsiInt) {
				node.Selected = true;
			}

			// find the parent node
			ListViewItem categoryNode;
			string categoryName = scsiInt.Adapter.Model;

			if (mCategories.Contains(categoryName)) {
				categoryNode = (ListViewItem)mCategories[categoryName];
			}
			else {
				// add category
				categoryNode = AddAdapterCategory(categoryName);
				mCategories.Add(categoryName, categoryNode);
			}

			// add node to tree
			this.mSCSIAdaptersList.SetParentItem(node, categoryNode, true);
		}

		/// <summary>
		/// Category rows carry an ItemInfo tag with Category style and two empty subitems so that
		/// they fill all three columns; they have no interface tag, so rescan and details ignore
		/// them.
		/// </summary>
		private System.Windows.Forms.ListViewItem AddAdapterCategory(string categoryName) {
			System.Windows.Forms.ListViewItem node = new ListViewItem(categoryName);
			ItemInfo info = new ItemInfo();
			info.Style = ItemStyle.Category;
			node.Tag = info;
			node.SubItems.Add("");
			node.SubItems.Add("");
			mSCSIAdaptersList.Items.Add(node);
			return node;
		}

		/// <summary>
		/// Enables the rescan link only with the storage privilege on a connected host, then starts
		/// the asynchronous reload.
		/// </summary>
		protected override void RefreshPage() {
			mRescanLinkButton.Enabled = HasModifyPrivilege && IsHostConnected;

			GetBaseSystemItems();
		}
		/// <summary>
		/// Clears and rebuilds the tree from mScsiTopology, then restores a selection, which fires
		/// RenderDetails through SelectedIndexChanged. It also resets the rescan counter and the
		/// category map.
		/// </summary>
		void PopulatePage() {
			try {
				bool softwareIScsiExist = false;

				this.mSCSIAdaptersList.RemoveItems(false);

				mPendingRescans = 0;
				mCategories = new Hashtable();

				// If topology is populated, then it's time to start displaying adapter info
				if (mScsiTopology != null) {
					// IMPORTANT: iterating from count to 0 because we are inserting items in a listview treeview
					for (int i = mScsiTopology.Adapter.Count - 1; i >= 0; i--) {
						ScsiTopology.Interface scsiInt = mScsiTopology.Adapter[i];
						AddScsiInterface(scsiInt);

						if (scsiInt.Adapter is InternetScsiHba && ((InternetScsiHba)scsiInt.Adapter).IsSoftwareBased) {
							softwareIScsiExist = true;
						}
					}
				}

				// The placeholder row is added only when the host reports iSCSI support and the
				// topology holds no software-based iSCSI adapter. Its null tag makes RenderDetails
				// show a disabled software initiator header.
				if (!softwareIScsiExist && mCapability != null && mCapability.IscsiSupported) {
					// add SW iSCSI
					// create device column
					ListViewItem softwareScsi = this.mSCSIAdaptersList.AddItem(Resource.GetString("HostConfig.SCSIAdapters.iSCSISoftwareAdapter"), 0);
					this.mSCSIAdaptersList.AddSubItem(softwareScsi, "iSCSI", 0);
					this.mSCSIAdaptersList.AddSubItem(softwareScsi, "", 0);
					this.mSCSIAdaptersList.SetItemTag(softwareScsi, null);
					mSCSIAdaptersList.Items.Add(softwareScsi);
					ListViewItem softwareScsiCategory = AddAdapterCategory(Resource.GetString("HostConfig.SCSIAdapters.iSCSISoftwareAdapter"));
					this.mSCSIAdaptersList.SetParentItem(softwareScsi, softwareScsiCategory, true);
				}

				// select first item inserted
				if (mSCSIAdaptersList.Items.Count > 2) {
					String key = "";
					if (mSelectedInterface != null) {
						key = mSelectedInterface.Key;
					}


					// With no earlier selection, the tag of Items[1] is selected. Otherwise the
					// row with the same Key is selected and mSelectedInterface is replaced by the
					// new interface object; if that adapter no longer exists, selection falls back
					// to Items[1].
					if (key.Length == 0) {
						mSCSIAdaptersList.SelectItem(mSCSIAdaptersList.GetItemTag(mSCSIAdaptersList.Items[1]));
					}
					else {
						// tag points to ScsiTopology.Interface object
						bool found = false;
						foreach (ListViewItem item in mSCSIAdaptersList.Items) {
							ScsiTopology.Interface iface = mSCSIAdaptersList.GetItemTag(item) as ScsiTopology.Interface;
							if (iface != null && iface.Key == key) {
								mSCSIAdaptersList.SelectItem(iface);
								mSelectedInterface = iface;
								found = true;
								break;
							}
						}

						if (!found) {
							mSCSIAdaptersList.SelectItem(mSCSIAdaptersList.GetItemTag(mSCSIAdaptersList.Items[1]));
						}
					}
				}
			}
			catch (Exception ex) {
				Dialogs.ShowException(ex);
			}//try
		}
		/// <summary>
		/// Empties both detail panels and then creates a header control that depends on the adapter
		/// class. The header panel is sized to that control's height and the targets panel is moved
		/// just below it. One target details control is then added for each target, iterating
		/// backwards.
		/// </summary>
		protected void RenderDetails() {
			try {
				// strip off all controls not originally there
				Control adapter = null;

				this.mPanelDetailsHeader.Controls.Clear();
				mPanelDetailsTargets.Controls.Clear();

				if (this.mSCSIAdaptersList.SelectedItems.Count > 0) {
					ScsiTopology.Interface scsi = (ScsiTopology.Interface)this.mSCSIAdaptersList.GetItemTag(this.mSCSIAdaptersList.SelectedItems[0]);

					// display software iscsi if no iscsi adapter found
					if (scsi == null) {
						// The placeholder row returns here without updating mSelectedInterface, so
						// the previous Key is still used on the next refresh.
						adapter = new iSCSIInitiators.iSCSIInitiators(scsi, false, mIPStorageEnabled, IsHostConnected);
						((iSCSIInitiators.iSCSIInitiators)adapter).StorageSystem = this.mStorageSystem;
						((iSCSIInitiators.iSCSIInitiators)adapter).Host = this.mManagedObject as Vmomi.HostSystem;
						((iSCSIInitiators.iSCSIInitiators)adapter).ScsiConfigChangedHandler = new ScsiConfigChangedHandler(ScsiConfigChanged);
						adapter.Location = new Point(0, 0);
						this.mPanelDetailsHeader.Height = adapter.Height;
						mPanelDetailsTargets.Top = this.mPanelDetailsHeader.Bottom;

						adapter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						adapter.Width = this.mPanelDetailsHeader.Width;
						this.mPanelDetailsHeader.Controls.Add(adapter);
						return;
					}

					mSelectedInterface = scsi;

					// Create section header for each type of SCSI adapter
					if (scsi.Adapter is ParallelScsiHba || scsi.Adapter is BlockHba) {
						adapter = new SCSIBlockParallelDetailsHeader(scsi);
					}
					else if (scsi.Adapter is FibreChannelHba) {
						adapter = new SCSIFibreChannelDetailsHeader(scsi);
					}
					else if (scsi.Adapter is InternetScsiHba) {
						adapter = new iSCSIInitiators.iSCSIInitiators(scsi, miSCSIEnabled, mIPStorageEnabled, IsHostConnected);
						((iSCSIInitiators.iSCSIInitiators)adapter).StorageSystem = this.mStorageSystem;
						((iSCSIInitiators.iSCSIInitiators)adapter).Host = this.mManagedObject as Vmomi.HostSystem;
						((iSCSIInitiators.iSCSIInitiators)adapter).ScsiConfigChangedHandler = new ScsiConfigChangedHandler(ScsiConfigChanged);
					}

					VpxDebug.Assert(adapter != null, "Could not determine type of scsi adapter");

					adapter.Location = new Point(0, 0);
					this.mPanelDetailsHeader.Height = adapter.Height;
					mPanelDetailsTargets.Top = this.mPanelDetailsHeader.Bottom;

					adapter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					adapter.Width = this.mPanelDetailsHeader.Width;
					this.mPanelDetailsHeader.Controls.Add(adapter);

					// Add targets
					for (int i = scsi.Target.Count - 1; i >= 0; i--) {
						InsertSCSITargetDetails(scsi, scsi.Target[i]);
					}
				}
			}
			catch (Exception ex) {
				Dialogs.ShowException(ex);
			}
		}

		/// <summary>
		/// iSCSI targets get a richer control, with alias and name when the transport is iSCSI and
		/// the LUN count; other targets get a plain control. Each LUN row's id joins adapter
		/// device, target and LUN with colons: device D, target 0 and LUN 3 give "D:0:3". Size
		/// stays empty for LUNs that are not disks, because only disks are in mhashDeviceInfo.
		/// </summary>
		protected void InsertSCSITargetDetails(ScsiTopology.Interface scsiInt, ScsiTopology.Target target) {
			try {
				SCSITargetDetails details;

				if (scsiInt.Adapter is InternetScsiHba) {
					iSCSIInitiators.iSCSITargetDetails iscsiDetails = new iSCSIInitiators.iSCSITargetDetails();
					InternetScsiTargetTransport iscsiTarget = target.Transport as InternetScsiTargetTransport;
					if (iscsiTarget != null) {
						iscsiDetails.SetAlias(iscsiTarget.IScsiAlias);
						iscsiDetails.SetName(iscsiTarget.IScsiName);
					}
					iscsiDetails.SetLUNCount(target.Lun.Count);

					details = iscsiDetails;
				}
				else
					details = new SCSITargetDetails();

				details.StorageSystem = this.mStorageSystem;
				details.TargetLabel = String.Format(Resource.GetString("HostConfig.SCSIAdapters.SCSITargetParams"), target.Target_.ToString());
				details.Dock = DockStyle.Top;
				mPanelDetailsTargets.Controls.Add(details);

				foreach (ScsiTopology.Lun aLun in target.Lun) {
					String scsiId = scsiInt.Adapter.Device + ":" + target.Target_.ToString() + ":" + aLun.Lun_.ToString();
					String size = "";
					if (mhashDeviceInfo.Contains(aLun.ScsiLun.Uuid)) {
						size = mhashDeviceInfo[aLun.ScsiLun.Uuid] as String;
					}

					details.AddLun(scsiId, aLun.ScsiLun.CanonicalName, aLun.ScsiLun.DeviceType, size, aLun.Lun_.ToString());
				}
			}//try
			catch (Exception ex) {
				Dialogs.ShowException(ex);
			}//catch (Exception ex)
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Designer components are disposed only on an explicit dispose, not from a finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCSIAdapters));
			this.mTopPanel = new System.Windows.Forms.Panel();
			this.mRescanLinkButton = new VpxClient.HostConfig.LinkButton();
			this.label3 = new System.Windows.Forms.Label();
			this.mSCSIAdaptersList = new EvteTo.CustomControls.ListViewEx();
			this.DevicesColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
			this.DevicesColumnType = new EvteTo.CustomControls.ColumnHeaderEx();
			this.DevicesColumnID = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mHbaMenu = new System.Windows.Forms.ContextMenu();
			this.miRescanHba = new System.Windows.Forms.MenuItem();
			this.mBottomPanel = new System.Windows.Forms.Panel();
			this.mLabelDetails = new System.Windows.Forms.Label();
			this.mPanelDetails = new System.Windows.Forms.Panel();
			this.mPanelDetailsTargets = new System.Windows.Forms.Panel();
			this.mPanelDetailsHeader = new System.Windows.Forms.Panel();
            this.mTopPanel.SuspendLayout();
            this.mBottomPanel.SuspendLayout();
            this.mPanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackColor = System.Drawing.Color.White;
            this.mTopPanel.Controls.Add(this.mRescanLinkButton);
            this.mTopPanel.Controls.Add(this.label3);
            this.mTopPanel.Controls.Add(this.mSCSIAdaptersList);
            resources.ApplyResources(this.mTopPanel, "mTopPanel");
            this.mTopPanel.Name = "mTopPanel";
            // 
            // mRescanLinkButton
            // 
            resources.ApplyResources(this.mRescanLinkButton, "mRescanLinkButton");
            this.mRescanLinkButton.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mRescanLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mRescanLinkButton.Name = "mRescanLinkButton";
            this.mRescanLinkButton.TabStop = true;
            this.mRescanLinkButton.UseCompatibleTextRendering = true;
            this.mRescanLinkButton.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mRescanLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRescanLinkButton_LinkClicked);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mSCSIAdaptersList
            // 
            this.mSCSIAdaptersList.AntiAliasedText = false;
            this.mSCSIAdaptersList.ApplyMultiSelectionChanges = false;
            this.mSCSIAdaptersList.AutoResizeVertical = false;
            this.mSCSIAdaptersList.AutoSizeLastCol = false;
            this.mSCSIAdaptersList.BackColor = System.Drawing.Color.White;
            this.mSCSIAdaptersList.CacheFilteredItems = false;
            this.mSCSIAdaptersList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSCSIAdaptersList.CenterDraw = true;
            this.mSCSIAdaptersList.ChangeSelectionOnRightClick = true;
            this.mSCSIAdaptersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DevicesColumnHeader,
            this.DevicesColumnType,
            this.DevicesColumnID});
            this.mSCSIAdaptersList.ColumnsEx.Add(this.DevicesColumnHeader);
            this.mSCSIAdaptersList.ColumnsEx.Add(this.DevicesColumnType);
            this.mSCSIAdaptersList.ColumnsEx.Add(this.DevicesColumnID);
            this.mSCSIAdaptersList.ContextMenu = this.mHbaMenu;
            this.mSCSIAdaptersList.DefaultFilterColumns = null;
            this.mSCSIAdaptersList.DefaultImageColumn = 0;
            this.mSCSIAdaptersList.DefaultImageColumnIndex = -1;
            this.mSCSIAdaptersList.DefaultInlineEditColumnIndex = -1;
            this.mSCSIAdaptersList.DefaultShowFiltering = false;
            this.mSCSIAdaptersList.DesignProp = true;
            this.mSCSIAdaptersList.DisplayMessage = "";
            resources.ApplyResources(this.mSCSIAdaptersList, "mSCSIAdaptersList");
            this.mSCSIAdaptersList.DoubleBuffer = true;
            this.mSCSIAdaptersList.DrawGrid = false;
            this.mSCSIAdaptersList.EnableContextMenu = true;
            this.mSCSIAdaptersList.EnableDelete = false;
            this.mSCSIAdaptersList.EnableDrag = false;
            this.mSCSIAdaptersList.EnableRename = false;
            this.mSCSIAdaptersList.EnableSetRedraw = true;
            this.mSCSIAdaptersList.EnableShowInView = false;
            this.mSCSIAdaptersList.EnableShowInViewColor = false;
            this.mSCSIAdaptersList.EnableSubitemSelection = false;
            this.mSCSIAdaptersList.EndDrag = false;
            this.mSCSIAdaptersList.EndTrack = false;
            this.mSCSIAdaptersList.EscapeEdit = false;
            this.mSCSIAdaptersList.FullRowSelect = true;
            this.mSCSIAdaptersList.HasEmbeddedControls = false;
            this.mSCSIAdaptersList.HeaderColumnsWidthProp = "";
            this.mSCSIAdaptersList.HeaderControlHeight = 17;
            this.mSCSIAdaptersList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Default;
            this.mSCSIAdaptersList.InitialExpandState = true;
            this.mSCSIAdaptersList.InsertItems = false;
            this.mSCSIAdaptersList.IntegralHeight = false;
            this.mSCSIAdaptersList.ItemHeight = 17;
            this.mSCSIAdaptersList.Loading = false;
            this.mSCSIAdaptersList.MaxLengthInlineEditing = 80;
            this.mSCSIAdaptersList.MultiSelect = false;
            this.mSCSIAdaptersList.Name = "mSCSIAdaptersList";
            this.mSCSIAdaptersList.RemovingItems = false;
            this.mSCSIAdaptersList.SavePropWhenDestroyed = false;
            this.mSCSIAdaptersList.SavePropWhenModified = true;
            this.mSCSIAdaptersList.ShowLines = false;
            this.mSCSIAdaptersList.SortedColumnProp = "";
            this.mSCSIAdaptersList.SubitemSelectionIndex = -1;
            this.mSCSIAdaptersList.UseCompatibleStateImageBehavior = false;
            this.mSCSIAdaptersList.UseHeaderFont = true;
            this.mSCSIAdaptersList.UseInitialExpandState = true;
            this.mSCSIAdaptersList.View = System.Windows.Forms.View.Details;
            // 
            // DevicesColumnHeader
            // 
            this.DevicesColumnHeader.AllowDuplicateText = true;
            this.DevicesColumnHeader.AntiAliasedText = false;
            this.DevicesColumnHeader.CanCollapseExpand = false;
            this.DevicesColumnHeader.CanDrag = true;
            this.DevicesColumnHeader.CanEdit = false;
            this.DevicesColumnHeader.CanResize = true;
            this.DevicesColumnHeader.CanSort = true;
            this.DevicesColumnHeader.CheckBoxImage = null;
            this.DevicesColumnHeader.CheckBoxImageCount = 5;
            this.DevicesColumnHeader.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
            this.DevicesColumnHeader.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnHeader.CollapseExpandImage = null;
            this.DevicesColumnHeader.CollapseExpandImageCount = 2;
            this.DevicesColumnHeader.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnHeader.ColumnImage = null;
            this.DevicesColumnHeader.ColumnImageCount = 1;
            this.DevicesColumnHeader.ColumnImageCountEx = 1;
            this.DevicesColumnHeader.ColumnImageEx = null;
            this.DevicesColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Custom;
            this.DevicesColumnHeader.Custom = false;
            this.DevicesColumnHeader.Disabled = false;
            this.DevicesColumnHeader.HasCheckBox = false;
            this.DevicesColumnHeader.HasMultiLineText = false;
            this.DevicesColumnHeader.HasRadioButton = false;
            this.DevicesColumnHeader.HdrColumnImageCount = 1;
            this.DevicesColumnHeader.HdrImageIndex = ((int)(0));
            this.DevicesColumnHeader.HeaderImage = null;
            this.DevicesColumnHeader.Hidden = false;
            this.DevicesColumnHeader.ImageOffset = 4;
            this.DevicesColumnHeader.IntegralHeight = false;
            this.DevicesColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NoHandler;
            this.DevicesColumnHeader.LinkColor = System.Drawing.Color.Blue;
            this.DevicesColumnHeader.LinkLabel = false;
            this.DevicesColumnHeader.RadioButtonImage = null;
            this.DevicesColumnHeader.RadioButtonImageCount = 4;
            this.DevicesColumnHeader.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
            resources.ApplyResources(this.DevicesColumnHeader, "DevicesColumnHeader");
            this.DevicesColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
            this.DevicesColumnHeader.TransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnHeader.ValidateValue = false;
            this.DevicesColumnHeader.WidthEx = 116;
            // 
            // DevicesColumnType
            // 
            this.DevicesColumnType.AllowDuplicateText = true;
            this.DevicesColumnType.AntiAliasedText = false;
            this.DevicesColumnType.CanCollapseExpand = false;
            this.DevicesColumnType.CanDrag = true;
            this.DevicesColumnType.CanEdit = false;
            this.DevicesColumnType.CanResize = true;
            this.DevicesColumnType.CanSort = true;
            this.DevicesColumnType.CheckBoxImage = null;
            this.DevicesColumnType.CheckBoxImageCount = 5;
            this.DevicesColumnType.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
            this.DevicesColumnType.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnType.CollapseExpandImage = null;
            this.DevicesColumnType.CollapseExpandImageCount = 2;
            this.DevicesColumnType.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnType.ColumnImage = null;
            this.DevicesColumnType.ColumnImageCount = 1;
            this.DevicesColumnType.ColumnImageCountEx = 1;
            this.DevicesColumnType.ColumnImageEx = null;
            this.DevicesColumnType.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Custom;
            this.DevicesColumnType.Custom = false;
            this.DevicesColumnType.Disabled = false;
            this.DevicesColumnType.HasCheckBox = false;
            this.DevicesColumnType.HasMultiLineText = false;
            this.DevicesColumnType.HasRadioButton = false;
            this.DevicesColumnType.HdrColumnImageCount = 1;
            this.DevicesColumnType.HdrImageIndex = ((int)(0));
            this.DevicesColumnType.HeaderImage = null;
            this.DevicesColumnType.Hidden = false;
            this.DevicesColumnType.ImageOffset = 4;
            this.DevicesColumnType.IntegralHeight = false;
            this.DevicesColumnType.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NoHandler;
            this.DevicesColumnType.LinkColor = System.Drawing.Color.Blue;
            this.DevicesColumnType.LinkLabel = false;
            this.DevicesColumnType.RadioButtonImage = null;
            this.DevicesColumnType.RadioButtonImageCount = 4;
            this.DevicesColumnType.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnType.SortOrder = System.Windows.Forms.SortOrder.None;
            resources.ApplyResources(this.DevicesColumnType, "DevicesColumnType");
            this.DevicesColumnType.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
            this.DevicesColumnType.TransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnType.ValidateValue = false;
            this.DevicesColumnType.WidthEx = 60;
            // 
            // DevicesColumnID
            // 
            this.DevicesColumnID.AllowDuplicateText = true;
            this.DevicesColumnID.AntiAliasedText = false;
            this.DevicesColumnID.CanCollapseExpand = false;
            this.DevicesColumnID.CanDrag = true;
            this.DevicesColumnID.CanEdit = false;
            this.DevicesColumnID.CanResize = true;
            this.DevicesColumnID.CanSort = true;
            this.DevicesColumnID.CheckBoxImage = null;
            this.DevicesColumnID.CheckBoxImageCount = 5;
            this.DevicesColumnID.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
            this.DevicesColumnID.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnID.CollapseExpandImage = null;
            this.DevicesColumnID.CollapseExpandImageCount = 2;
            this.DevicesColumnID.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnID.ColumnImage = null;
            this.DevicesColumnID.ColumnImageCount = 1;
            this.DevicesColumnID.ColumnImageCountEx = 1;
            this.DevicesColumnID.ColumnImageEx = null;
            this.DevicesColumnID.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Custom;
            this.DevicesColumnID.Custom = false;
            this.DevicesColumnID.Disabled = false;
            this.DevicesColumnID.HasCheckBox = false;
            this.DevicesColumnID.HasMultiLineText = false;
            this.DevicesColumnID.HasRadioButton = false;
            this.DevicesColumnID.HdrColumnImageCount = 1;
            this.DevicesColumnID.HdrImageIndex = ((int)(0));
            this.DevicesColumnID.HeaderImage = null;
            this.DevicesColumnID.Hidden = false;
            this.DevicesColumnID.ImageOffset = 4;
            this.DevicesColumnID.IntegralHeight = false;
            this.DevicesColumnID.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NoHandler;
            this.DevicesColumnID.LinkColor = System.Drawing.Color.Blue;
            this.DevicesColumnID.LinkLabel = false;
            this.DevicesColumnID.RadioButtonImage = null;
            this.DevicesColumnID.RadioButtonImageCount = 4;
            this.DevicesColumnID.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnID.SortOrder = System.Windows.Forms.SortOrder.None;
            resources.ApplyResources(this.DevicesColumnID, "DevicesColumnID");
            this.DevicesColumnID.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
            this.DevicesColumnID.TransparentColor = System.Drawing.Color.Empty;
            this.DevicesColumnID.ValidateValue = false;
            this.DevicesColumnID.WidthEx = 120;
            // 
            // mHbaMenu
            // 
            this.mHbaMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miRescanHba});
            // 
            // miRescanHba
            // 
            this.miRescanHba.Index = 0;
            resources.ApplyResources(this.miRescanHba, "miRescanHba");
            this.miRescanHba.Click += new System.EventHandler(this.miRescanHba_Click);
            // 
            // mBottomPanel
            // 
            resources.ApplyResources(this.mBottomPanel, "mBottomPanel");
            this.mBottomPanel.BackColor = System.Drawing.Color.White;
            this.mBottomPanel.Controls.Add(this.mLabelDetails);
            this.mBottomPanel.Controls.Add(this.mPanelDetails);
            this.mBottomPanel.Name = "mBottomPanel";
            // 
            // mLabelDetails
            // 
            resources.ApplyResources(this.mLabelDetails, "mLabelDetails");
            this.mLabelDetails.Name = "mLabelDetails";
            // 
            // mPanelDetails
            // 
            resources.ApplyResources(this.mPanelDetails, "mPanelDetails");
            this.mPanelDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.mPanelDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mPanelDetails.Controls.Add(this.mPanelDetailsTargets);
            this.mPanelDetails.Controls.Add(this.mPanelDetailsHeader);
            this.mPanelDetails.Name = "mPanelDetails";
            // 
            // mPanelDetailsTargets
            // 
            resources.ApplyResources(this.mPanelDetailsTargets, "mPanelDetailsTargets");
            this.mPanelDetailsTargets.BackColor = System.Drawing.Color.White;
            this.mPanelDetailsTargets.Name = "mPanelDetailsTargets";
            // 
            // mPanelDetailsHeader
            // 
            resources.ApplyResources(this.mPanelDetailsHeader, "mPanelDetailsHeader");
            this.mPanelDetailsHeader.Name = "mPanelDetailsHeader";
            // 
            // SCSIAdapters
            // 
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "SCSIAdapters";
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            this.mBottomPanel.ResumeLayout(false);
            this.mBottomPanel.PerformLayout();
            this.mPanelDetails.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hiding the panel while RenderDetails swaps controls avoids repeated layout passes.
		/// </summary>
		private void SCSIAdaptersList_SelectedIndexChanged(object sender, EventArgs e) {
			// hide panel before adding to optimize layout
			this.mBottomPanel.Visible = false;
			RenderDetails();
			this.mBottomPanel.Visible = true;
		}

		/// <summary>
		/// Callback for every rescan call. It shows any error but carries on, and it starts the
		/// queued VMFS rescan with its own count. For example, choosing both scans makes the count
		/// 1, the HBA callback drops it to 0 and the VMFS call raises it back to 1, and only the
		/// second callback refreshes the page and clears the wait cursor.
		/// </summary>
		private void OnRescan(MethodInvocation method) {
			mPendingRescans--;

			if (method.Error != null)
				Dialogs.ShowException(method.Error);

			if (mVmfsRescanPending) {
				Application.UseWaitCursor = true;
				mVmfsRescanPending = false;
				mStorageSystem.RescanVmfs(new VirtualInfrastructure.MethodInvocationReturnHandler(OnRescan));
				mPendingRescans++;
			}

			if (mPendingRescans == 0) {
				this.RefreshPage();
				Application.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// When both scans are chosen, the VMFS rescan is deferred through mVmfsRescanPending until
		/// the HBA rescan returns. A VMFS-only choice starts its rescan at once.
		/// </summary>
		private void mRescanLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			try {
				using (FormRescanStorage frmRescan = new FormRescanStorage()) {

					if (frmRescan.ShowDialog() == DialogResult.OK) {
						// Processes pending window messages before the calls start.
						Application.DoEvents();

						mVmfsRescanPending = (frmRescan.ScanHBAs && frmRescan.ScanVMFSs);

						if (frmRescan.ScanHBAs) {
							Application.UseWaitCursor = true;

							mStorageSystem.RescanAllHba(new VirtualInfrastructure.MethodInvocationReturnHandler(OnRescan));
							mPendingRescans++;
						}

						if (frmRescan.ScanVMFSs) {
							// Will only run if we are not rescanning HBAs
							if (!mVmfsRescanPending) {
								Application.UseWaitCursor = true;

								mStorageSystem.RescanVmfs(new VirtualInfrastructure.MethodInvocationReturnHandler(OnRescan));
								mPendingRescans++;
							}
						}
					}
				}
			}
			catch (Exception ex) {
				Dialogs.ShowException(ex);
			}
		}

		/// <summary>
		/// Cancelling every inline edit keeps row labels read-only.
		/// </summary>
		private void mSCSIAdaptersList_EndEdit(object sender, EvteTo.CustomControls.LabelEditEventArgsEx e) {
			//  do nothing
			e.CancelEdit = true;
		}

		/// <summary>
		/// Rescans only the selected adapter's device and always queues a VMFS rescan after it.
		/// Category and placeholder rows carry no interface tag, so they do nothing.
		/// </summary>
		private void miRescanHba_Click(object sender, EventArgs e) {
			if (0 < this.mSCSIAdaptersList.SelectedItems.Count) {
				ListViewItem item = this.mSCSIAdaptersList.SelectedItems[0];

				if (item != null) {
					Object tagged = mSCSIAdaptersList.GetItemTag(item);

					ScsiTopology.Interface selectedInterface = tagged as ScsiTopology.Interface;

					if (selectedInterface != null) {
						mVmfsRescanPending = true;
						Application.UseWaitCursor = true;
						mPendingRescans++;

						mStorageSystem.RescanHba(selectedInterface.Adapter.Device, new VirtualInfrastructure.MethodInvocationReturnHandler(OnRescan));
					}
				}
			}
		}

		/// <summary>
		/// The event location is converted to list client coordinates before the menu is shown.
		/// </summary>
		private void mSCSIAdaptersList_ShowingContextMenu(object sender, ContextMenuEventArgs e) {
			if (e.Item != null)
				this.mHbaMenu.Show(mSCSIAdaptersList, Helper.PointToClient(mSCSIAdaptersList, e.Location));
		}
	}
}
