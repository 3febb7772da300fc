/*
 * A dialog that adds physical network adapters to one virtual switch on a host. The four-argument
 * constructor stores the host network system, every switch, the target switch and every physical
 * adapter. Init must be called next: it sorts the adapters into unclaimed ones and ones already
 * bridged to other switches, then fills a categorized check list. On OK, UpdateAdapters detaches
 * each checked adapter from any switch that holds it, then sends the target switch a new bond
 * bridge and a longer active-NIC order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi.Host;

namespace VpxClient.HostConfig.EthernetVSwitches
{
	/// <summary>
	/// Summary description for FormAddNetworkAdapter.
	/// </summary>
	public class FormAddNetworkAdapter : System.Windows.Forms.Form
	{
        private EvteTo.CustomControls.PanelEx mBackgroundPanel;
        private System.Windows.Forms.Button mHelpButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mOKButton;
        private System.Windows.Forms.Label staticDetails;
        private System.Windows.Forms.GroupBox mAdapterDetailsGroupBox;
        private System.Windows.Forms.Label mAdapterDriver;
        private System.Windows.Forms.Label staticDriver;
        private System.Windows.Forms.Label mAdapterMACAddress;
        private System.Windows.Forms.Label staticMACAddress;
        private System.Windows.Forms.Label mAdapterLocation;
        private System.Windows.Forms.Label staticLocation;
        private System.Windows.Forms.Label mAdapterDetails;
        /// <summary>
        /// Four columns: toggle image, device name, link speed and networks. Category rows carry
        /// the owning switch as their tag, or null for the unclaimed group.
        /// </summary>
        private EvteTo.CustomControls.ListViewEx mAdapterList;
        private EvteTo.CustomControls.ColumnHeaderEx mAdapterColumnHeader;
        private EvteTo.CustomControls.ColumnHeaderEx mSpeedColumnHeader;
        private EvteTo.CustomControls.ColumnHeaderEx mNetworksColumnHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//
		// Public
		//
        public FormAddNetworkAdapter()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Init reads the fields set here, so a form built with the parameterless constructor has
        /// nothing to list or update.
        /// </summary>
        public FormAddNetworkAdapter(NetworkSystem networkSystem, VirtualSwitchArray vSwitches, VirtualSwitch vSwitch, PhysicalNicArray pnics)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
            // The check column draws from a two-image strip. Index 0 shows unchecked, and Checked
            // treats any index above 0 as checked.
            mCheckColumnHeader.ColumnImage = (System.Drawing.Bitmap)VpxClient.Common.Localization.Resource.GetImage("buttons/checkboxes");
            mCheckColumnHeader.ColumnImageCount = 2;
            mCheckColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ShowScaledImage;

            mNetworkSystem = networkSystem;
            mvSwitches = vSwitches;
            mvSwitch = vSwitch;
            mPhysicalNics = pnics;
            // Created once here and filled by Init with one SwitchAdapterList per switch.
            mSwitchAdapters = new ArrayList();
        }

        /// <summary>
        /// Builds the adapter bookkeeping and then the list rows. Call it after construction and
        /// before the form is shown, because UpdateAdapters only sees rows added here.
        /// </summary>
        public void Init()
        {
            //
            // Load listview
            //
            mUnclaimedAdapters = new ArrayList();
            // Starts from a copy of every adapter, so removing claimed ones below leaves
            // mPhysicalNics untouched.
            foreach (PhysicalNic pnic in mPhysicalNics)
            {
                mUnclaimedAdapters.Add(pnic);
            }

            foreach (VirtualSwitch vs in mvSwitches)
            {
                SwitchAdapterList sal = new SwitchAdapterList(vs);
                mSwitchAdapters.Add(sal);
                foreach (PhysicalNic pNic in vs.Pnic)
                {
                    sal.Adapters.Add(pNic);
                    foreach (PhysicalNic pNicUnclaimed in mUnclaimedAdapters)
                    {
                        // Adapters are matched by Device name rather than by object identity. The
                        // break follows Remove at once, so the foreach never steps over the
                        // changed list.
                        if (pNicUnclaimed.Device.Equals(pNic.Device))
                        {
                            mUnclaimedAdapters.Remove(pNicUnclaimed);
                            break;
                        }
                    }
                }
            }

            String	slinkSpeed;
            int		speedMbits;
            bool	isFullDuplex;
            PhysicalNic.LinkSpeedDuplex linkSpeedDuplex;
            ListViewItem category;

            ListViewItem	item = null;

            slinkSpeed = "";
            speedMbits = 0;
            isFullDuplex = false;
            linkSpeedDuplex = null;

            // The unclaimed category appears only when at least one adapter belongs to no switch.
            if (mUnclaimedAdapters.Count > 0)
            {
                // Add unclaimed adapter category
                category = mAdapterList.AddCategory(VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.UnclaimedAdapters"));
                // A null tag marks the unclaimed category, as opposed to a switch.
                mAdapterList.SetItemTag(category, null);

                // Add unclaimed adapters
                foreach (PhysicalNic pNic in mUnclaimedAdapters)
                {
                    item = new ListViewItem();
                    // Store the pNic object in the item tag
                    mAdapterList.SetItemTag(item, pNic);

                    // Column 0 holds the toggleable check image, starting at index 0 (unchecked).
                    EvteTo.CustomControls.ImageObject imageObject = mAdapterList.AddImageSubItem(item, "", 0, 0);
                    imageObject.CanToggle = true;

                    mAdapterList.AddSubItem(item, pNic.Device, 0);
                    mAdapterList.SetItemTag(item, pNic);

                    linkSpeedDuplex = pNic.LinkSpeed;
                    if (linkSpeedDuplex != null)
                    {
                        speedMbits = linkSpeedDuplex.SpeedMb;
                        isFullDuplex = linkSpeedDuplex.Duplex;
                        // For example, SpeedMb 1000 with Duplex true is formatted into the
                        // ParamsFull text with 1000. A null LinkSpeed gives the Down text instead.
                        slinkSpeed = string.Format(isFullDuplex ? VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.ParamsFull") : VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.ParamsHalf"), speedMbits);
                    }
                    else
                    {
                        slinkSpeed = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.Down");
                    }

                    mAdapterList.AddSubItem(item, slinkSpeed, 0);
                    // Unclaimed adapters serve no port groups, so their networks cell is the fixed
                    // none text.
                    mAdapterList.AddSubItem(item, VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.NoneAdapters"), 0);

                    mAdapterList.Items.Add(item);
                    mAdapterList.SetParentItem(item, category);
                }
            }

            // For each virtual switch add the physical adapters to the list
            String networks;

            foreach (SwitchAdapterList sal in mSwitchAdapters)
            {
                // The target switch is skipped because its own adapters are already attached to it
                // and are not offered again.
                if (mvSwitch.Equals(sal.VSwitch))
                    continue;

                // Add a category in the list for the virtual switch
                if (sal.VSwitch.Pnic.Count == 0)
                    continue;

                // A switch with no adapters never reaches this point and gets no category. Each
                // other switch gets one titled with its name.
                category = mAdapterList.AddCategory(String.Format(VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.ParamsAdapters"), sal.VSwitch.Name));
                mAdapterList.SetItemTag(category, sal.VSwitch);

                // For each adapter in the virtual switch add an item to the list
                foreach (PhysicalNic pNic in sal.Adapters)
                {
                    item = new ListViewItem();
                    // Store the pNic object in the item tag
                    mAdapterList.SetItemTag(item, pNic);

                    EvteTo.CustomControls.ImageObject imageObject = mAdapterList.AddImageSubItem(item, "", 0, 0);
                    imageObject.CanToggle = true;

                    mAdapterList.AddSubItem(item, pNic.Device, 0);
                    
                    linkSpeedDuplex = pNic.LinkSpeed;
                    if (linkSpeedDuplex != null)
                    {
                        speedMbits = linkSpeedDuplex.SpeedMb;
                        isFullDuplex = linkSpeedDuplex.Duplex;
                        slinkSpeed = String.Format(isFullDuplex ? VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.ParamsFull") : VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.ParamsHalf"), speedMbits);
                    }
                    else
                    {
                        slinkSpeed = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.Down");
                    }

                    mAdapterList.AddSubItem(item, slinkSpeed, 0);

                    networks = "";
                    // Port group names are joined with commas. For example, groups A and B give
                    // "A, B". A null Portgroup gives the none text, while an empty array leaves
                    // the cell blank.
                    if (sal.VSwitch.Portgroup != null)
                    {
                        //  Display the networks.
                        foreach (PortGroup pg in sal.VSwitch.Portgroup)
                        {
                            if (networks != "")
                                networks += ", ";
                            networks += pg.Spec.Name;
                        }
                    }
                    else
                        networks = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.NoneNetworks");

                    mAdapterList.AddSubItem(item, networks, 0);

                    mAdapterList.Items.Add(item);
                    mAdapterList.SetParentItem(item, category);
                }
            }
        }

        /// <summary>
        /// Collects the checked rows, detaches each of their adapters from its current switch, then
        /// merges them into the target switch's bridge and active order. The result goes to the
        /// host in a single update.
        /// </summary>
        private void UpdateAdapters()
        {
            try
            {
                //
                // Get list of selected Physical nics
                //
                ArrayList selectedAdapters = new ArrayList();
                foreach (ListViewItem item in mAdapterList.Items)
                {
                    // Each row's Tag holds the list control's ItemInfo. Only plain Item rows go on
                    // to the check test; category, group and unknown styles are skipped.
                    EvteTo.CustomControls.ItemInfo ii = (EvteTo.CustomControls.ItemInfo)item.Tag;
                    if (ii == null)
                        continue;
                    switch(ii.Style)
                    {
                        case EvteTo.CustomControls.ItemStyle.Item:
                        break;
                        case EvteTo.CustomControls.ItemStyle.Category:
                            continue;
                        case EvteTo.CustomControls.ItemStyle.Group:
                            continue;
                        default:
                            continue;
                    }
                    if (Checked(item)) // item category
                    {
                        PhysicalNic pNic = (PhysicalNic)mAdapterList.GetItemTag(item);
                        // Device names are gathered first. RemoveNicFromVSwitch runs for each one
                        // before the target spec is read, so the other switches are updated on the
                        // host first.
                        selectedAdapters.Add(pNic.Device);
                        // The network selected might be owned by a different switch, in which case we must
                        // remove it from the current vswitch.
                        RemoveNicFromVSwitch(pNic);
                    }
                }
                // Nothing is sent when no adapter is checked.
                if (selectedAdapters.Count == 0)
                    return;  // nothing to do.
                
                VirtualSwitch.Specification vSwitchSpec = mvSwitch.Spec;
                // A fresh BondBridge is always built, even for a single adapter. The existing
                // devices are copied in first, whether they come from a SimpleBridge's one device
                // or a BondBridge's list. For example, a SimpleBridge holding vmnic0 plus a
                // checked vmnic2 gives a bond of vmnic0 and vmnic2.
                VirtualSwitch.BondBridge bridge = VirtualSwitch.BondBridge.NewInstance();
                if (mvSwitch.Spec.Bridge != null)
                {
                    if (mvSwitch.Spec.Bridge is VirtualSwitch.SimpleBridge)
                        bridge.NicDevice.Append(((VirtualSwitch.SimpleBridge)mvSwitch.Spec.Bridge).NicDevice);
                    else
                        foreach (String device in ((VirtualSwitch.BondBridge)mvSwitch.Spec.Bridge).NicDevice)
                            bridge.NicDevice.Append(device);
                }
                foreach (String device in selectedAdapters)
                {
                    bridge.NicDevice.Append(device);
                    /*
                     * If the failover policy is unset, then bridge failover order is active NIC
                     * followed by standby NICs. If a failover policy has been set, then the active
                     * and standby NICs are exposed in that object
                     */
                    if (vSwitchSpec.Policy.NicTeaming.NicOrder == null)
                        vSwitchSpec.Policy.NicTeaming.NicOrder = NetworkPolicy.NicOrderPolicy.NewInstance();
                    // The order object and its active list are created on demand, so a switch with
                    // no explicit teaming order gains one that lists the added devices.
                    if (vSwitchSpec.Policy.NicTeaming.NicOrder.ActiveNic == null)
                        vSwitchSpec.Policy.NicTeaming.NicOrder.ActiveNic = new StringArray();
                    // An added device that was listed as standby is moved to active. Only its
                    // first standby entry is removed.
                    StringArray standbyNics = vSwitchSpec.Policy.NicTeaming.NicOrder.StandbyNic;
                    if (standbyNics != null)
                    {
                        for (int i=0; i<standbyNics.Count; i++)
                        {
                            if (standbyNics[i] == device)
                            {
                                standbyNics.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    vSwitchSpec.Policy.NicTeaming.NicOrder.ActiveNic.Append(device);
                }
                // The merged bridge replaces the old one, and the target switch is pushed to the
                // host under its existing name.
                vSwitchSpec.Bridge = bridge;
                mNetworkSystem.UpdateVirtualSwitch(mvSwitch.Name, vSwitchSpec);
            }
            catch (Exception e)
            {
                // Any failure, including one from a host update, is shown to the user. Updates
                // already sent to other switches are not undone.
                VpxClientCommon.Util.Dialogs.ShowException(e);
            }
        }

        /// <summary>
        /// Searches every switch for the adapter's device and strips it from that switch's bridge
        /// and teaming order. Each switch changed this way is sent to the host.
        /// </summary>
        private void RemoveNicFromVSwitch(PhysicalNic pNic)
        {
            foreach (VirtualSwitch vSwitch in mvSwitches)
            {
                foreach (PhysicalNic pNicInVSwitch in vSwitch.Pnic)
                {
                    // The match is made on the Device string, the same key Init uses.
                    if (pNicInVSwitch.Device == pNic.Device)
                    {
                        // The device is already on a switch: remove it from the switch, and put in this one.
                        VirtualSwitch.Specification spec = vSwitch.Spec;
                        // A simple bridge holds only this device, so removing it leaves no bridge.
                        VpxDebug.Assert(spec.Bridge is VirtualSwitch.BondBridge || spec.Bridge is VirtualSwitch.SimpleBridge);
                        // The as-cast yields null for a SimpleBridge. The next test then clears
                        // the bridge outright.
                        VirtualSwitch.BondBridge bridge = spec.Bridge as VirtualSwitch.BondBridge;
                        if (bridge != null)
                            bridge.NicDevice.Remove(pNicInVSwitch.Device);
                        // If there are no adapters left, need to set bridge to null. Otherwise, hostd
                        // will complain the since the type of bridge can no longer be determined given
                        // the set of NIC adapters.
                        if (bridge == null || bridge.NicDevice.Count == 0)
                        {
                            spec.Bridge = null;
                        }
                        // Also remove it from the active and standby lists.
                        if (spec.Policy.NicTeaming.NicOrder != null)
                        {
                            // The device is removed from the active list or, failing that, the
                            // standby list. Lists left empty are nulled, and the order object is
                            // nulled once both are gone. For example, active [vmnic1] and standby
                            // [vmnic3], after removing vmnic3, keep the order with only active
                            // set.
                            if (spec.Policy.NicTeaming.NicOrder.ActiveNic != null &&
                                spec.Policy.NicTeaming.NicOrder.ActiveNic.Contains(pNicInVSwitch.Device))
                            {
                                spec.Policy.NicTeaming.NicOrder.ActiveNic.Remove(pNicInVSwitch.Device);
                            }
                            else if (spec.Policy.NicTeaming.NicOrder.StandbyNic != null &&
                                spec.Policy.NicTeaming.NicOrder.StandbyNic.Contains(pNicInVSwitch.Device))
                            {
                                spec.Policy.NicTeaming.NicOrder.StandbyNic.Remove(pNicInVSwitch.Device);
                            }
                            if (spec.Policy.NicTeaming.NicOrder.ActiveNic != null && 
                                spec.Policy.NicTeaming.NicOrder.ActiveNic.Count == 0)
                            {
                                spec.Policy.NicTeaming.NicOrder.ActiveNic = null;
                            }
                            if (spec.Policy.NicTeaming.NicOrder.StandbyNic != null &&
                                spec.Policy.NicTeaming.NicOrder.StandbyNic.Count == 0)
                            {
                                spec.Policy.NicTeaming.NicOrder.StandbyNic = null;
                            }
                            // If both lists are now empty, explicitly null out the nic order policy object, rather than
                            // leaving an empty one. (i.e. don't specify this policy explicitly).
                            if (spec.Policy.NicTeaming.NicOrder.ActiveNic == null &&
                                spec.Policy.NicTeaming.NicOrder.StandbyNic == null)
                            {
                                spec.Policy.NicTeaming.NicOrder = null;
                            }
                        }

                        // Each switch that held the device gets its own host update, sent before
                        // the target switch is updated.
                        mNetworkSystem.UpdateVirtualSwitch(vSwitch.Name, spec);
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether the checkbox of an item is checked
        /// </summary>
        private bool Checked(ListViewItem item)
        {
            // Defaults to false. Any exception, such as a row whose first subitem has no
            // ImageObject, leaves the item unchecked.
            bool check = false;
            try
            {
                EvteTo.CustomControls.ImageObject check_object = mAdapterList.GetObject(item.SubItems[0]) as EvteTo.CustomControls.ImageObject;
                // A toggled image moves past index 0 of the two-image strip, so any higher index
                // counts as checked.
                check = check_object.ImageIndex > 0;
            }
            catch (Exception)
            {
            }

            return check;
        }

		/// <summary>
		/// Wired to the OK button's Click. That button's DialogResult ends a modal dialog after
		/// this returns, even when the update failed.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
            UpdateAdapters();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddNetworkAdapter));
            this.mBackgroundPanel = new EvteTo.CustomControls.PanelEx();
            this.mAdapterList = new EvteTo.CustomControls.ListViewEx();
            this.mCheckColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mAdapterColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mSpeedColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mNetworksColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mAdapterDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.mAdapterDriver = new System.Windows.Forms.Label();
            this.staticDriver = new System.Windows.Forms.Label();
            this.mAdapterMACAddress = new System.Windows.Forms.Label();
            this.staticMACAddress = new System.Windows.Forms.Label();
            this.mAdapterLocation = new System.Windows.Forms.Label();
            this.staticLocation = new System.Windows.Forms.Label();
            this.mAdapterDetails = new System.Windows.Forms.Label();
            this.staticDetails = new System.Windows.Forms.Label();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mBackgroundPanel.SuspendLayout();
            this.mAdapterDetailsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBackgroundPanel
            // 
            resources.ApplyResources(this.mBackgroundPanel, "mBackgroundPanel");
            this.mBackgroundPanel.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
            this.mBackgroundPanel.Controls.Add(this.mAdapterList);
            this.mBackgroundPanel.Controls.Add(this.mAdapterDetailsGroupBox);
            this.mBackgroundPanel.Controls.Add(this.staticDetails);
            this.mBackgroundPanel.Name = "mBackgroundPanel";
            this.mBackgroundPanel.Side = System.Windows.Forms.Border3DSide.All;
            // 
            // mAdapterList
            // 
            this.mAdapterList.AntiAliasedText = false;
            this.mAdapterList.AutoResizeVertical = false;
            this.mAdapterList.AutoSizeLastCol = false;
            this.mAdapterList.BackColor = System.Drawing.Color.White;
            this.mAdapterList.CacheFilteredItems = false;
            this.mAdapterList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mAdapterList.CenterDraw = true;
            this.mAdapterList.CheckBoxes = true;
            this.mAdapterList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mCheckColumnHeader,
            this.mAdapterColumnHeader,
            this.mSpeedColumnHeader,
            this.mNetworksColumnHeader});
            this.mAdapterList.ColumnsEx.Add(this.mCheckColumnHeader);
            this.mAdapterList.ColumnsEx.Add(this.mAdapterColumnHeader);
            this.mAdapterList.ColumnsEx.Add(this.mSpeedColumnHeader);
            this.mAdapterList.ColumnsEx.Add(this.mNetworksColumnHeader);
            this.mAdapterList.DefaultFilterColumns = null;
            this.mAdapterList.DefaultImageColumn = 0;
            this.mAdapterList.DefaultShowFiltering = false;
            this.mAdapterList.DesignProp = true;
            this.mAdapterList.DisplayMessage = "";
            this.mAdapterList.DoubleBuffer = true;
            this.mAdapterList.DrawGrid = false;
            this.mAdapterList.EnableContextMenu = true;
            this.mAdapterList.EnableDelete = false;
            this.mAdapterList.EnableDrag = true;
            this.mAdapterList.EnableRename = true;
            this.mAdapterList.EnableSetRedraw = true;
            this.mAdapterList.EnableShowInView = false;
            this.mAdapterList.EnableShowInViewColor = false;
            this.mAdapterList.EnableSubitemSelection = false;
            this.mAdapterList.EndDrag = false;
            this.mAdapterList.EndTrack = false;
            this.mAdapterList.EscapeEdit = false;
            this.mAdapterList.FullRowSelect = true;
            this.mAdapterList.HeaderColumnsWidthProp = "";
            this.mAdapterList.HeaderControlHeight = 0;
            this.mAdapterList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.None;
            this.mAdapterList.InitialExpandState = true;
            this.mAdapterList.InsertItems = false;
            this.mAdapterList.IntegralHeight = false;
            this.mAdapterList.ItemHeight = 17;
            this.mAdapterList.Loading = false;
            resources.ApplyResources(this.mAdapterList, "mAdapterList");
            this.mAdapterList.MaxLengthInlineEditing = 80;
            this.mAdapterList.Name = "mAdapterList";
            this.mAdapterList.RemovingItems = false;
            this.mAdapterList.SavePropWhenDestroyed = false;
            this.mAdapterList.SavePropWhenModified = true;
            this.mAdapterList.SortedColumnProp = "";
            this.mAdapterList.SubitemSelectionIndex = -1;
            this.mAdapterList.UseCompatibleStateImageBehavior = false;
            this.mAdapterList.UseHeaderFont = true;
            this.mAdapterList.View = System.Windows.Forms.View.Details;
            // 
            // mCheckColumnHeader
            // 
            resources.ApplyResources(this.mCheckColumnHeader, "mCheckColumnHeader");
            this.mCheckColumnHeader.CheckBoxImage = null;
            this.mCheckColumnHeader.CollapseExpandImage = null;
            this.mCheckColumnHeader.ColumnImage = null;
            this.mCheckColumnHeader.ColumnImageEx = null;
            this.mCheckColumnHeader.HeaderImage = null;
            this.mCheckColumnHeader.RadioButtonImage = null;
            // 
            // mAdapterColumnHeader
            // 
            resources.ApplyResources(this.mAdapterColumnHeader, "mAdapterColumnHeader");
            this.mAdapterColumnHeader.CheckBoxImage = null;
            this.mAdapterColumnHeader.CollapseExpandImage = null;
            this.mAdapterColumnHeader.ColumnImageEx = null;
            this.mAdapterColumnHeader.HeaderImage = null;
            this.mAdapterColumnHeader.RadioButtonImage = null;
            // 
            // mSpeedColumnHeader
            // 
            resources.ApplyResources(this.mSpeedColumnHeader, "mSpeedColumnHeader");
            this.mSpeedColumnHeader.CheckBoxImage = null;
            this.mSpeedColumnHeader.CollapseExpandImage = null;
            this.mSpeedColumnHeader.ColumnImage = null;
            this.mSpeedColumnHeader.ColumnImageEx = null;
            this.mSpeedColumnHeader.HeaderImage = null;
            this.mSpeedColumnHeader.RadioButtonImage = null;
            // 
            // mNetworksColumnHeader
            // 
            resources.ApplyResources(this.mNetworksColumnHeader, "mNetworksColumnHeader");
            this.mNetworksColumnHeader.CheckBoxImage = null;
            this.mNetworksColumnHeader.CollapseExpandImage = null;
            this.mNetworksColumnHeader.ColumnImage = null;
            this.mNetworksColumnHeader.ColumnImageEx = null;
            this.mNetworksColumnHeader.HeaderImage = null;
            this.mNetworksColumnHeader.RadioButtonImage = null;
            // 
            // mAdapterDetailsGroupBox
            // 
            this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterDriver);
            this.mAdapterDetailsGroupBox.Controls.Add(this.staticDriver);
            this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterMACAddress);
            this.mAdapterDetailsGroupBox.Controls.Add(this.staticMACAddress);
            this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterLocation);
            this.mAdapterDetailsGroupBox.Controls.Add(this.staticLocation);
            this.mAdapterDetailsGroupBox.Controls.Add(this.mAdapterDetails);
            resources.ApplyResources(this.mAdapterDetailsGroupBox, "mAdapterDetailsGroupBox");
            this.mAdapterDetailsGroupBox.Name = "mAdapterDetailsGroupBox";
            this.mAdapterDetailsGroupBox.TabStop = false;
            // 
            // mAdapterDriver
            // 
            resources.ApplyResources(this.mAdapterDriver, "mAdapterDriver");
            this.mAdapterDriver.Name = "mAdapterDriver";
            // 
            // staticDriver
            // 
            resources.ApplyResources(this.staticDriver, "staticDriver");
            this.staticDriver.Name = "staticDriver";
            // 
            // mAdapterMACAddress
            // 
            resources.ApplyResources(this.mAdapterMACAddress, "mAdapterMACAddress");
            this.mAdapterMACAddress.Name = "mAdapterMACAddress";
            // 
            // staticMACAddress
            // 
            resources.ApplyResources(this.staticMACAddress, "staticMACAddress");
            this.staticMACAddress.Name = "staticMACAddress";
            // 
            // mAdapterLocation
            // 
            resources.ApplyResources(this.mAdapterLocation, "mAdapterLocation");
            this.mAdapterLocation.Name = "mAdapterLocation";
            // 
            // staticLocation
            // 
            resources.ApplyResources(this.staticLocation, "staticLocation");
            this.staticLocation.Name = "staticLocation";
            // 
            // mAdapterDetails
            // 
            resources.ApplyResources(this.mAdapterDetails, "mAdapterDetails");
            this.mAdapterDetails.Name = "mAdapterDetails";
            // 
            // staticDetails
            // 
            resources.ApplyResources(this.staticDetails, "staticDetails");
            this.staticDetails.Name = "staticDetails";
            // 
            // mHelpButton
            // 
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Click += new System.EventHandler(this.OnOK);
            // 
            // FormAddNetworkAdapter
            // 
            this.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.mBackgroundPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddNetworkAdapter";
            this.mBackgroundPanel.ResumeLayout(false);
            this.mAdapterDetailsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Host network service that receives every UpdateVirtualSwitch call.
        /// </summary>
        private NetworkSystem		mNetworkSystem;
        /// <summary>
        /// Every switch on the host. It is searched both when listing adapters and when detaching
        /// them.
        /// </summary>
        private VirtualSwitchArray  mvSwitches;
        /// <summary>
        /// The switch receiving the checked adapters. It is skipped when the list is built.
        /// </summary>
        private VirtualSwitch		mvSwitch;
        private PhysicalNicArray	mPhysicalNics;
        private EvteTo.CustomControls.ColumnHeaderEx mCheckColumnHeader;
        /// <summary>
        /// Adapters whose device appears on no switch. Rebuilt on each Init call.
        /// </summary>
        private ArrayList			mUnclaimedAdapters;
        private ArrayList			mSwitchAdapters;
	}
}
