/*
 * Drives a wizard page where the user sorts physical adapters into active and standby failover
 * groups for a virtual switch or its port groups. On activation the port list is rebuilt with one
 * switch row, plus a row for each port group whose teaming policy has its own adapter order. The
 * first row is then selected, and the failover list is filled from that row's order under an
 * Active and a Standby category row. The move buttons swap neighbouring rows, carrying an adapter
 * into the next group when it passes a category row. After each click, SetPolicy rewrites the
 * active and standby name arrays from the list order, matching rows against the category texts
 * saved in mActiveAdapter and mStandbyAdapter. The target is the wizard's switch spec for the
 * switch row, or the port group's entry in the parent's queued port group updates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//for Resource strings
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VpxClient.HostConfig.EthernetVSwitches;

using Vim = Vmomi;

namespace VpxClient.HostConfig.EthernetVSwitches.AddAdapterWizard
{
	/// <summary>
	/// Page in the add adapter wizard that lets the user order the physical adapters
	/// into active and standby failover adapters
	/// </summary>
	public class SelectNicOrder : VpxClientCommon.WizardFramework.TocWzPage
	{
        /// <summary>
        /// The first two headers are the port list's columns; the last three are the failover
        /// list's name, speed and network columns, and the name column also holds the adapter
        /// icons.
        /// </summary>
        private EvteTo.CustomControls.ColumnHeaderEx mConfigHeader;
        private EvteTo.CustomControls.ColumnHeaderEx mSummaryHeader;
        private EvteTo.CustomControls.ColumnHeaderEx mNameHeader;
        private EvteTo.CustomControls.ColumnHeaderEx mSpeedHeader;
        private EvteTo.CustomControls.ColumnHeaderEx mNwHeader;

		private System.ComponentModel.IContainer components;
		
		//UI controls
        private EvteTo.CustomControls.ListViewEx mPortList;
        private EvteTo.CustomControls.ListViewEx mFailoverAdaptersList;
		/// <summary>
		/// Wizard holding the shared data read and written here: the switch spec, queued switch and
		/// port group updates, the physical adapters and the network system.
		/// </summary>
		private AddAdapterWizard mParent;
        /// <summary>
        /// Tag of the port list row whose adapter order is shown; InitFailoverList sets it each
        /// time it runs.
        /// </summary>
        private PortListItemTag mInfo = null;

        /// <summary>
        /// Text of the Active category row, compared against each adapter row's parent in
        /// SetPolicy; it holds a usable value only after InitFailoverList has built the list.
        /// </summary>
        private String mActiveAdapter;
        private Button mMoveUpButton;
        private Button mMoveDownButton;
        /// <summary>
        /// Text of the Standby category row, used the same way as mActiveAdapter.
        /// </summary>
        private String mStandbyAdapter;
        private Label FailoverLbl;
        private Label FailoverTxtLbl;

		/// <summary>
		/// Constructor for the windows designer
		/// </summary>
        public SelectNicOrder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		/// <summary>
		/// Constructor for the form
		/// </summary>
		/// <param name="parent">parent wizard that knows how to get/set data</param>
        public SelectNicOrder(VpxClientCommon.WizardFramework.TocWizard parent) : base(parent)
		{
			InitializeComponent();
	        // InitImages needs the headers created by InitializeComponent, so it must come after
	        // it.
	        InitImages();
			// The cast expects the owning wizard to be an AddAdapterWizard; any other wizard type
			// throws an InvalidCastException here.
			mParent = (AddAdapterWizard) parent;
			mGroupDepth = 0;
			mTitle = Resource.GetString("AddAdapterWizard.SelectNicOrder.NicOrdering");
			mSubtitle = Resource.GetString("AddAdapterWizard.SelectNicOrder.RespectiveCategories");
            mTocEntry = Resource.GetString("AddAdapterWizard.SelectNicOrder.NicOrder");
            FailoverLbl.Text = Resource.GetString("AddAdapterWizard.SelectNicOrder.NicOrderHeader");
            FailoverTxtLbl.Text = Resource.GetString("AddAdapterWizard.SelectNicOrder.NicOrderText");
        }

        /// <summary>
        /// Initialize the necessary images
        /// </summary>
        public void InitImages() {
            // Two images are registered on the name column in this order; failover rows choose
            // image 0 or 1 by index.
            mNameHeader.AddColumnImage(Resource.GetImage("hostConfig/vSwitch/iconNewNetworkAdapter"));
            mNameHeader.AddColumnImage(Resource.GetImage("hostConfig/vSwitch/iconNetworkAdapter"));

        }

		/// <summary>
		/// Intializes data
		/// </summary>
		public override void OnActivate()
		{
			base.OnActivate();
            // Both move buttons start disabled because the failover list is rebuilt below and no
            // adapter row is selected yet.
            mMoveUpButton.Enabled = false;
            mMoveDownButton.Enabled = false;
            
            //any division is valid
			mParent.NextEnabled = true;

            // The port list must be rebuilt first because InitFailoverList reads the selected port
            // row.
            InitPortsTabPage();
            if (mPortList.Items.Count > 0) {
                // Selecting the row can already raise mPortList_SelectedIndexChanged and fill the
                // failover list; the call below clears that list first, so rows are not doubled.
                mPortList.Items[0].Selected = true;
            }

            InitFailoverList();
		}

        /// <summary>
        /// Initializes the list view contents for the port tab
        /// </summary>
        private void InitPortsTabPage() {
            // Clearing first lets each activation rebuild the rows from the wizard's current data.
            mPortList.RemoveItems(false);

            //display the users new settings
            ListViewItem vSwitchItem = mPortList.AddItem(Resource.GetString("Common.Util.vSwitch"), 0);
            // The switch row shows the port count from the spec being edited, not from the host's
            // current switch.
            mPortList.AddSubItem(vSwitchItem, String.Format(Resource.GetString("AddAdapterWizard.SelectNicOrder.Ports"),
                                                 mParent.Spec.NumPorts.ToString()), 0);

            // Type None marks the switch row; the move handlers use it to write into
            // mParent.Spec.Policy instead of a port group spec.
            PortListItemTag vSwitchItemTag = new PortListItemTag(Util.PortGroupType.None, mParent.Spec.Policy, null, null, mParent.vSwitch);
            mPortList.SetItemTag(vSwitchItem, vSwitchItemTag);

            //add the vSwitch
            mPortList.Items.Add(vSwitchItem);

            string description = null;

            // Registers the wizard's switch spec under the switch name, adding it on first
            // activation and replacing it later, so Add is only called for a name not yet present.
            if (!(mParent.VsUpdates.Contains(mParent.vSwitch.Name))) {
                mParent.VsUpdates.Add(mParent.vSwitch.Name, mParent.Spec);
            }
            else {
                mParent.VsUpdates[mParent.vSwitch.Name] = mParent.Spec;
            }

            foreach (Vim.Host.PortGroup item in mParent.vSwitch.Portgroup) {
                //get the updated specification
                Vim.Host.PortGroup.Specification spec = null;
                // A queued edit for this port group takes precedence over its current spec, so
                // edits made earlier in the wizard decide which port groups are listed.
                if (mParent.PgUpdates.Contains(item.Spec.Name)) {
                    spec = (Vim.Host.PortGroup.Specification)mParent.PgUpdates[item.Spec.Name];
                }
                else {
                    spec = item.Spec;
                }

                //if the nic teaming policy is not inherited, add the portgroup to the list
                if ((spec.Policy.NicTeaming != null) && (spec.Policy.NicTeaming.NicOrder != null)) {
                    // Only port groups whose spec has both a teaming policy and an adapter order
                    // get a row; the others are left out of the list.
                    ListViewItem portGroupItem = mPortList.AddItem(spec.Name, 0);

                    //get the vnic information as well as the type
                    Vim.Host.VirtualNic vnic = null;
                    // The type selects the description text below and is kept in the tag; vnic is
                    // filled through the reference argument.
                    Util.PortGroupType type =
                        Util.GetPortGroupVnic(item, mParent.NetworkInfo, ref vnic, "");

                    switch (type)
                    {
                        case Util.PortGroupType.ServiceConsole:
                            description =
                                 Resource.GetString("AddAdapterWizard.SelectNicOrder.ServiceConsolePort");
                             break;
                        case Util.PortGroupType.vMotion:
                             description =
                                 Resource.GetString("AddAdapterWizard.SelectNicOrder.IPStoragePort");
                             break;
                        case Util.PortGroupType.VirtualMachine:
                             description =
                                 Resource.GetString("AddAdapterWizard.SelectNicOrder.VMPortGroup");
                             break;
                     }
                    mPortList.AddSubItem(portGroupItem, description, 0);

                    // The tag keeps the port group's computed policy, while the filter above used
                    // the spec; InitFailoverList later prefers the spec's order when the spec has
                    // one.
                    PortListItemTag tag = new PortListItemTag(type, item.ComputedPolicy, item, vnic, mParent.vSwitch);
                    mPortList.SetItemTag(portGroupItem, tag);

                    //add the portgroup to the port list
                    mPortList.Items.Add(portGroupItem);
                }
            }
        }

        private void InitFailoverList() {
            // Cleared first because this runs on every port row selection as well as on each
            // activation.
            mFailoverAdaptersList.Items.Clear();

            ListViewItem item = mPortList.SelectedItems[0];
            if(!(item == null)) {
                // The tag becomes the current row state that the move handlers read.
                mInfo = (PortListItemTag)mPortList.GetItemTag(item);

                //get the failover policy info
                Vim.Host.NetworkPolicy.NicOrderPolicy  nicOrder = mInfo.mPolicy.NicTeaming.NicOrder;

                // For a port group row, the order from its queued or current spec replaces the
                // computed one when that spec has its own order; the switch row keeps the order
                // from mParent.Spec.Policy.
                if (mInfo.mType != Util.PortGroupType.None) {
                    //overrride with the updates
                    Vim.Host.PortGroup.Specification spec = null;
                    if (mParent.PgUpdates.Contains(mInfo.mPortGroup.Spec.Name)) {
                        spec = (Vim.Host.PortGroup.Specification)mParent.PgUpdates[mInfo.mPortGroup.Spec.Name];
                    }
                    else {
                        spec = mInfo.mPortGroup.Spec;
                    }

                    if ((spec.Policy.NicTeaming != null) && (spec.Policy.NicTeaming.NicOrder != null)) {
                        nicOrder = spec.Policy.NicTeaming.NicOrder;
                    }
                }

                //show all of the physical adapters that are not in this list view
                VirtualInfrastructure.StringArray nics = new VirtualInfrastructure.StringArray();
                // Every physical adapter is collected so that one network hint query covers them
                // all; GetNetworkHints then picks each adapter's part from that shared result.
                foreach(Vim.Host.PhysicalNic nic in mParent.PhysicalNics) {
                    nics.Append(nic.Device);
                }

                Vim.Host.PhysicalNic.NetworkHintArray hints = mParent.NetworkSys.QueryNetworkHint(nics);

                try {
                    VirtualInfrastructure.StringArray activeNics = nicOrder.ActiveNic;
                    VirtualInfrastructure.StringArray standbyNics = nicOrder.StandbyNic;
                    String name = null;
                    String zeroDown = Resource.GetString("AddAdapterWizard.SelectNicOrder.Down");
                    Vim.Host.PhysicalNic adapter = null;
                    ListViewItem adapterItem = null;

                    //Add the Active Adapters Category
                    ListViewItem activeCategory = mFailoverAdaptersList.AddCategory(Resource.GetString("AddAdapterWizard.SelectNicOrder.ActiveAdapters"));
                    // The category text is saved so SetPolicy can recognize the rows parented to
                    // this category.
                    mActiveAdapter = activeCategory.ToString();

                    Vim.Host.PhysicalNic.LinkSpeedDuplex linkSpeed = null;
                    int speed = 0;
                    bool duplex = false;
                    // Rows follow ActiveNic order exactly, so the list order is the failover order
                    // that SetPolicy writes back.
                    for(int i =0; i < activeNics.Count; i++) {
                        name = activeNics[i];
                        adapter = GetPhysicalNicByName(name);

                        //compare to see if the adapter is in the current vSwitch
                        bool exist = false;
                        // Image 0 marks names found in mParent.Adapters, compared by their text;
                        // every other adapter gets image 1.
                        for(int j=0; j < mParent.Adapters.Count;j++) {
                            if(mParent.Adapters[j].ToString() == name) {
                                exist = true;
                                adapterItem = mFailoverAdaptersList.AddItem(name , 0);
                                break;
                            }
                        }

                        if(!(exist)) {
                            adapterItem = mFailoverAdaptersList.AddItem(name, 1);
                        }

                        // The tag holds the physical adapter object, or null when
                        // GetPhysicalNicByName finds no device with that name.
                        mFailoverAdaptersList.SetItemTag(adapterItem, adapter);

                        //set the link speed and duplex
                        linkSpeed = adapter.LinkSpeed;
                        // Reset for each adapter so an adapter without link speed shows the down
                        // text rather than the previous adapter's speed; with speed 1000 and
                        // duplex true, the full duplex template is formatted with 1000.
                        zeroDown = Resource.GetString("AddAdapterWizard.SelectNicOrder.Down");
                        if (!(linkSpeed == null)) {
                            speed = linkSpeed.SpeedMb;
                            duplex = linkSpeed.Duplex;
                            zeroDown = String.Format(duplex? Resource.GetString("AddAdapterWizard.SelectNicOrder.ParamsFull") : Resource.GetString("AddAdapterWizard.SelectNicOrder.ParamsHalf"), speed);
                        }
                        mFailoverAdaptersList.AddSubItem(adapterItem, zeroDown, 0);

                        //see if there are any attached networks
                        String networkStr = Util.GetNetworkHints(adapter, hints);
                        mFailoverAdaptersList.AddSubItem(adapterItem, networkStr, 0);

                        mFailoverAdaptersList.Items.Add(adapterItem);
                        // The parent category set here is what SetPolicy later reads to tell
                        // active rows from standby rows.
                        mFailoverAdaptersList.SetParentItem(adapterItem, activeCategory);
                    }

                    //Add the Standby Adapters
                    ListViewItem standbyCategory = mFailoverAdaptersList.AddCategory(Resource.GetString("AddAdapterWizard.SelectNicOrder.StandbyAdapters"));
                    // The Standby category is added after all active rows, so the list reads
                    // Active, the active adapters, Standby, then the standby adapters.
                    mStandbyAdapter = standbyCategory.ToString();
                    // Built the same way as the active rows, in StandbyNic order.
                    for (int i = 0; i < standbyNics.Count; i++) {
                        name = standbyNics[i];
                        adapter = GetPhysicalNicByName(name);

                        //compare to see if the adapter is in the current vSwitch
                        bool exist = false;
                        for (int j = 0; j < mParent.Adapters.Count; j++) {
                            if (mParent.Adapters[j].ToString() == name) {
                                exist = true;
                                adapterItem = mFailoverAdaptersList.AddItem(name, 0);
                                break;
                            }
                        }

                        if(!(exist)) {
                            adapterItem = mFailoverAdaptersList.AddItem(name, 1);
                        }

                        mFailoverAdaptersList.SetItemTag(adapterItem, adapter);


                        //set the link speed and duplex
                        linkSpeed = adapter.LinkSpeed;
                        zeroDown = Resource.GetString("AddAdapterWizard.SelectNicOrder.Down");
                        if (!(linkSpeed == null)) {
                            speed = linkSpeed.SpeedMb;
                            duplex = linkSpeed.Duplex;
                            zeroDown = String.Format(duplex ? Resource.GetString("AddAdapterWizard.SelectNicOrder.ParamsFull") : Resource.GetString("AddAdapterWizard.SelectNicOrder.ParamsHalf"), speed);
                        }
                        mFailoverAdaptersList.AddSubItem(adapterItem, zeroDown, 0);

                        //see if there are any attached networks
                        String networkStr = Util.GetNetworkHints(adapter, hints);
                        mFailoverAdaptersList.AddSubItem(adapterItem, networkStr, 0);

                        mFailoverAdaptersList.Items.Add(adapterItem);
                        mFailoverAdaptersList.SetParentItem(adapterItem, standbyCategory);
                    }
                }
                catch (Exception ex) {
                    // Any failure while building the rows is shown to the user under the page's
                    // title; rows added before the failure stay in the list.
                    Dialogs.ShowException(ex, Resource.GetString("AddAdapterWizard.SelectNicOrder.NicOrder"));
                }
            }
        }

        /// <summary>
        /// Linear search of the wizard's physical adapters by device name; returns the first exact,
        /// case-sensitive match, or null when none matches.
        /// </summary>
        private Vim.Host.PhysicalNic GetPhysicalNicByName(String nicName) {
            foreach (Vim.Host.PhysicalNic item in mParent.PhysicalNics) {
                if (item.Device.Equals(nicName)) {
                    return item;
                }
            }

            return null;
        }

		
		/// <summary>
		/// Adds to the summary list the items the users is setting in this page
		/// </summary>
		/// <param name="list">the list view to add items to the bottom of the list</param>
		public override void AddSummaryItems(ListView list)
		{
            //clear the contents
            mSummaryOption = "";
            // Both summary strings are emptied before the base call, so whatever the base class
            // shows from them for this page is empty.
            mSummaryValue = "";
            base.AddSummaryItems(list);
		}
		
		protected override void Dispose( bool disposing )
		{
			// Only the container of designer components is released here; child controls are
			// disposed through the base class.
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
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectNicOrder));
            this.mPortList = new EvteTo.CustomControls.ListViewEx();
            this.mConfigHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mSummaryHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mFailoverAdaptersList = new EvteTo.CustomControls.ListViewEx();
            this.mNameHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mSpeedHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mNwHeader = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mMoveUpButton = new System.Windows.Forms.Button();
            this.mMoveDownButton = new System.Windows.Forms.Button();
            this.FailoverLbl = new System.Windows.Forms.Label();
            this.FailoverTxtLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mPortList
            // 
            this.mPortList.AccessibleDescription = resources.GetString("mPortList.AccessibleDescription");
            this.mPortList.AccessibleName = resources.GetString("mPortList.AccessibleName");
            this.mPortList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mPortList.Alignment")));
            this.mPortList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPortList.Anchor")));
            this.mPortList.AntiAliasedText = false;
            this.mPortList.AutoResizeVertical = false;
            this.mPortList.AutoSize = false;
            this.mPortList.BackColor = System.Drawing.Color.White;
            this.mPortList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mPortList.BackgroundImage")));
            this.mPortList.CacheFilteredItems = false;
            this.mPortList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mPortList.CenterDraw = true;
            this.mPortList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mConfigHeader,
            this.mSummaryHeader});
            this.mPortList.ColumnsEx.Add(this.mConfigHeader);
            this.mPortList.ColumnsEx.Add(this.mSummaryHeader);
            this.mPortList.DefaultFilterColumns = null;
            this.mPortList.DefaultShowFiltering = false;
            this.mPortList.DesignProp = true;
            this.mPortList.DisplayMessage = "";
            this.mPortList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPortList.Dock")));
            this.mPortList.DoubleBuffer = true;
            this.mPortList.DrawGrid = false;
            this.mPortList.EnableContextMenu = true;
            this.mPortList.Enabled = ((bool)(resources.GetObject("mPortList.Enabled")));
            this.mPortList.EnableDelete = false;
            this.mPortList.EnableDrag = true;
            this.mPortList.EnableRename = true;
            this.mPortList.EnableSetRedraw = true;
            this.mPortList.EnableSubitemSelection = false;
            this.mPortList.EndDrag = false;
            this.mPortList.EndTrack = false;
            this.mPortList.EscapeEdit = false;
            this.mPortList.Font = ((System.Drawing.Font)(resources.GetObject("mPortList.Font")));
            this.mPortList.FullRowSelect = true;
            this.mPortList.HeaderColumnsWidthProp = "";
            this.mPortList.HeaderControlHeight = 17;
            this.mPortList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Default;
            this.mPortList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPortList.ImeMode")));
            this.mPortList.InsertItems = false;
            this.mPortList.IntegralHeight = false;
            this.mPortList.ItemHeight = 17;
            this.mPortList.LabelWrap = ((bool)(resources.GetObject("mPortList.LabelWrap")));
            this.mPortList.Loading = false;
            this.mPortList.Location = ((System.Drawing.Point)(resources.GetObject("mPortList.Location")));
            this.mPortList.Name = "mPortList";
            this.mPortList.OwnerDraw = false;
            this.mPortList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPortList.RightToLeft")));
            this.mPortList.SavePropWhenDestroyed = false;
            this.mPortList.SavePropWhenModified = true;
            this.mPortList.Size = ((System.Drawing.Size)(resources.GetObject("mPortList.Size")));
            this.mPortList.SortedColumnProp = "";
            this.mPortList.SubitemSelectionIndex = -1;
            this.mPortList.TabIndex = ((int)(resources.GetObject("mPortList.TabIndex")));
            this.mPortList.Text = resources.GetString("mPortList.Text");
            this.mPortList.UseHeaderFont = true;
            this.mPortList.View = System.Windows.Forms.View.Details;
            this.mPortList.Visible = ((bool)(resources.GetObject("mPortList.Visible")));
            this.mPortList.SelectedIndexChanged += new System.EventHandler(this.mPortList_SelectedIndexChanged);
            // 
            // mConfigHeader
            // 
            this.mConfigHeader.AllowDuplicateText = true;
            this.mConfigHeader.AntiAliasedText = false;
            this.mConfigHeader.CanDrag = true;
            this.mConfigHeader.CanEdit = false;
            this.mConfigHeader.CanResize = true;
            this.mConfigHeader.CanSort = true;
            this.mConfigHeader.ColumnImage = null;
            this.mConfigHeader.ColumnImageCount = 1;
            this.mConfigHeader.ColumnImageCountEx = 1;
            this.mConfigHeader.ColumnImageEx = null;
            this.mConfigHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ProportionalResize;
            this.mConfigHeader.Custom = false;
            this.mConfigHeader.Disabled = false;
            this.mConfigHeader.HeaderImage = null;
            this.mConfigHeader.Hidden = false;
            this.mConfigHeader.ImageOffset = 4;
            this.mConfigHeader.IntegralHeight = false;
            this.mConfigHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HideUnderline;
            this.mConfigHeader.LinkColor = System.Drawing.Color.Blue;
            this.mConfigHeader.LinkLabel = false;
            this.mConfigHeader.SortOrder = System.Windows.Forms.SortOrder.None;
            this.mConfigHeader.Tag = null;
            this.mConfigHeader.Text = resources.GetString("mConfigHeader.Text");
            this.mConfigHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mConfigHeader.TextAlign")));
            this.mConfigHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
            this.mConfigHeader.TransparentColor = System.Drawing.Color.Empty;
            this.mConfigHeader.ValidateValue = false;
            this.mConfigHeader.Width = ((int)(resources.GetObject("mConfigHeader.Width")));
            this.mConfigHeader.WidthEx = 173;
            // 
            // mSummaryHeader
            // 
            this.mSummaryHeader.AllowDuplicateText = true;
            this.mSummaryHeader.AntiAliasedText = false;
            this.mSummaryHeader.CanDrag = true;
            this.mSummaryHeader.CanEdit = false;
            this.mSummaryHeader.CanResize = true;
            this.mSummaryHeader.CanSort = true;
            this.mSummaryHeader.ColumnImage = null;
            this.mSummaryHeader.ColumnImageCount = 1;
            this.mSummaryHeader.ColumnImageCountEx = 1;
            this.mSummaryHeader.ColumnImageEx = null;
            this.mSummaryHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ProportionalResize;
            this.mSummaryHeader.Custom = false;
            this.mSummaryHeader.Disabled = false;
            this.mSummaryHeader.HeaderImage = null;
            this.mSummaryHeader.Hidden = false;
            this.mSummaryHeader.ImageOffset = 4;
            this.mSummaryHeader.IntegralHeight = false;
            this.mSummaryHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HideUnderline;
            this.mSummaryHeader.LinkColor = System.Drawing.Color.Blue;
            this.mSummaryHeader.LinkLabel = false;
            this.mSummaryHeader.SortOrder = System.Windows.Forms.SortOrder.None;
            this.mSummaryHeader.Tag = null;
            this.mSummaryHeader.Text = resources.GetString("mSummaryHeader.Text");
            this.mSummaryHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSummaryHeader.TextAlign")));
            this.mSummaryHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
            this.mSummaryHeader.TransparentColor = System.Drawing.Color.Empty;
            this.mSummaryHeader.ValidateValue = false;
            this.mSummaryHeader.Width = ((int)(resources.GetObject("mSummaryHeader.Width")));
            this.mSummaryHeader.WidthEx = 181;
            // 
            // mFailoverAdaptersList
            // 
            this.mFailoverAdaptersList.AccessibleDescription = resources.GetString("mFailoverAdaptersList.AccessibleDescription");
            this.mFailoverAdaptersList.AccessibleName = resources.GetString("mFailoverAdaptersList.AccessibleName");
            this.mFailoverAdaptersList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mFailoverAdaptersList.Alignment")));
            this.mFailoverAdaptersList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mFailoverAdaptersList.Anchor")));
            this.mFailoverAdaptersList.AntiAliasedText = false;
            this.mFailoverAdaptersList.AutoResizeVertical = false;
            this.mFailoverAdaptersList.AutoSize = false;
            this.mFailoverAdaptersList.BackColor = System.Drawing.Color.White;
            this.mFailoverAdaptersList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mFailoverAdaptersList.BackgroundImage")));
            this.mFailoverAdaptersList.CacheFilteredItems = false;
            this.mFailoverAdaptersList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mFailoverAdaptersList.CenterDraw = true;
            this.mFailoverAdaptersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mNameHeader,
            this.mSpeedHeader,
            this.mNwHeader});
            this.mFailoverAdaptersList.ColumnsEx.Add(this.mNameHeader);
            this.mFailoverAdaptersList.ColumnsEx.Add(this.mSpeedHeader);
            this.mFailoverAdaptersList.ColumnsEx.Add(this.mNwHeader);
            this.mFailoverAdaptersList.DefaultFilterColumns = null;
            this.mFailoverAdaptersList.DefaultShowFiltering = false;
            this.mFailoverAdaptersList.DesignProp = true;
            this.mFailoverAdaptersList.DisplayMessage = "";
            this.mFailoverAdaptersList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mFailoverAdaptersList.Dock")));
            this.mFailoverAdaptersList.DoubleBuffer = true;
            this.mFailoverAdaptersList.DrawGrid = false;
            this.mFailoverAdaptersList.EnableContextMenu = true;
            this.mFailoverAdaptersList.Enabled = ((bool)(resources.GetObject("mFailoverAdaptersList.Enabled")));
            this.mFailoverAdaptersList.EnableDelete = false;
            this.mFailoverAdaptersList.EnableDrag = true;
            this.mFailoverAdaptersList.EnableRename = true;
            this.mFailoverAdaptersList.EnableSetRedraw = true;
            this.mFailoverAdaptersList.EnableSubitemSelection = false;
            this.mFailoverAdaptersList.EndDrag = false;
            this.mFailoverAdaptersList.EndTrack = false;
            this.mFailoverAdaptersList.EscapeEdit = false;
            this.mFailoverAdaptersList.Font = ((System.Drawing.Font)(resources.GetObject("mFailoverAdaptersList.Font")));
            this.mFailoverAdaptersList.FullRowSelect = true;
            this.mFailoverAdaptersList.HeaderColumnsWidthProp = "";
            this.mFailoverAdaptersList.HeaderControlHeight = 17;
            this.mFailoverAdaptersList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Default;
            this.mFailoverAdaptersList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mFailoverAdaptersList.ImeMode")));
            this.mFailoverAdaptersList.InsertItems = false;
            this.mFailoverAdaptersList.IntegralHeight = false;
            this.mFailoverAdaptersList.ItemHeight = 17;
            this.mFailoverAdaptersList.LabelWrap = ((bool)(resources.GetObject("mFailoverAdaptersList.LabelWrap")));
            this.mFailoverAdaptersList.Loading = false;
            this.mFailoverAdaptersList.Location = ((System.Drawing.Point)(resources.GetObject("mFailoverAdaptersList.Location")));
            this.mFailoverAdaptersList.Name = "mFailoverAdaptersList";
            this.mFailoverAdaptersList.OwnerDraw = false;
            this.mFailoverAdaptersList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mFailoverAdaptersList.RightToLeft")));
            this.mFailoverAdaptersList.SavePropWhenDestroyed = false;
            this.mFailoverAdaptersList.SavePropWhenModified = true;
            this.mFailoverAdaptersList.Size = ((System.Drawing.Size)(resources.GetObject("mFailoverAdaptersList.Size")));
            this.mFailoverAdaptersList.SortedColumnProp = "";
            this.mFailoverAdaptersList.SubitemSelectionIndex = -1;
            this.mFailoverAdaptersList.TabIndex = ((int)(resources.GetObject("mFailoverAdaptersList.TabIndex")));
            this.mFailoverAdaptersList.Text = resources.GetString("mFailoverAdaptersList.Text");
            this.mFailoverAdaptersList.UseHeaderFont = true;
            this.mFailoverAdaptersList.View = System.Windows.Forms.View.Details;
            this.mFailoverAdaptersList.Visible = ((bool)(resources.GetObject("mFailoverAdaptersList.Visible")));
            this.mFailoverAdaptersList.SelectedIndexChanged += new System.EventHandler(this.mFailoverAdaptersList_SelectedIndexChanged);
            // 
            // mNameHeader
            // 
            this.mNameHeader.AllowDuplicateText = true;
            this.mNameHeader.AntiAliasedText = false;
            this.mNameHeader.CanDrag = true;
            this.mNameHeader.CanEdit = false;
            this.mNameHeader.CanResize = true;
            this.mNameHeader.CanSort = false;
            this.mNameHeader.ColumnImage = null;
            this.mNameHeader.ColumnImageCount = 1;
            this.mNameHeader.ColumnImageCountEx = 1;
            this.mNameHeader.ColumnImageEx = null;
            this.mNameHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ProportionalResize;
            this.mNameHeader.Custom = false;
            this.mNameHeader.Disabled = false;
            this.mNameHeader.HeaderImage = null;
            this.mNameHeader.Hidden = false;
            this.mNameHeader.ImageOffset = 4;
            this.mNameHeader.IntegralHeight = false;
            this.mNameHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HideUnderline;
            this.mNameHeader.LinkColor = System.Drawing.Color.Blue;
            this.mNameHeader.LinkLabel = false;
            this.mNameHeader.SortOrder = System.Windows.Forms.SortOrder.None;
            this.mNameHeader.Tag = null;
            this.mNameHeader.Text = resources.GetString("mNameHeader.Text");
            this.mNameHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mNameHeader.TextAlign")));
            this.mNameHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
            this.mNameHeader.TransparentColor = System.Drawing.Color.Empty;
            this.mNameHeader.ValidateValue = false;
            this.mNameHeader.Width = ((int)(resources.GetObject("mNameHeader.Width")));
            this.mNameHeader.WidthEx = 117;
            // 
            // mSpeedHeader
            // 
            this.mSpeedHeader.AllowDuplicateText = true;
            this.mSpeedHeader.AntiAliasedText = false;
            this.mSpeedHeader.CanDrag = true;
            this.mSpeedHeader.CanEdit = false;
            this.mSpeedHeader.CanResize = true;
            this.mSpeedHeader.CanSort = false;
            this.mSpeedHeader.ColumnImage = null;
            this.mSpeedHeader.ColumnImageCount = 1;
            this.mSpeedHeader.ColumnImageCountEx = 1;
            this.mSpeedHeader.ColumnImageEx = null;
            this.mSpeedHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ProportionalResize;
            this.mSpeedHeader.Custom = false;
            this.mSpeedHeader.Disabled = false;
            this.mSpeedHeader.HeaderImage = null;
            this.mSpeedHeader.Hidden = false;
            this.mSpeedHeader.ImageOffset = 4;
            this.mSpeedHeader.IntegralHeight = false;
            this.mSpeedHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HideUnderline;
            this.mSpeedHeader.LinkColor = System.Drawing.Color.Blue;
            this.mSpeedHeader.LinkLabel = false;
            this.mSpeedHeader.SortOrder = System.Windows.Forms.SortOrder.None;
            this.mSpeedHeader.Tag = null;
            this.mSpeedHeader.Text = resources.GetString("mSpeedHeader.Text");
            this.mSpeedHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSpeedHeader.TextAlign")));
            this.mSpeedHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
            this.mSpeedHeader.TransparentColor = System.Drawing.Color.Empty;
            this.mSpeedHeader.ValidateValue = false;
            this.mSpeedHeader.Width = ((int)(resources.GetObject("mSpeedHeader.Width")));
            this.mSpeedHeader.WidthEx = 108;
            // 
            // mNwHeader
            // 
            this.mNwHeader.AllowDuplicateText = true;
            this.mNwHeader.AntiAliasedText = false;
            this.mNwHeader.CanDrag = true;
            this.mNwHeader.CanEdit = false;
            this.mNwHeader.CanResize = true;
            this.mNwHeader.CanSort = false;
            this.mNwHeader.ColumnImage = null;
            this.mNwHeader.ColumnImageCount = 1;
            this.mNwHeader.ColumnImageCountEx = 1;
            this.mNwHeader.ColumnImageEx = null;
            this.mNwHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ProportionalResize;
            this.mNwHeader.Custom = false;
            this.mNwHeader.Disabled = false;
            this.mNwHeader.HeaderImage = null;
            this.mNwHeader.Hidden = false;
            this.mNwHeader.ImageOffset = 4;
            this.mNwHeader.IntegralHeight = false;
            this.mNwHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HideUnderline;
            this.mNwHeader.LinkColor = System.Drawing.Color.Blue;
            this.mNwHeader.LinkLabel = false;
            this.mNwHeader.SortOrder = System.Windows.Forms.SortOrder.None;
            this.mNwHeader.Tag = null;
            this.mNwHeader.Text = resources.GetString("mNwHeader.Text");
            this.mNwHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mNwHeader.TextAlign")));
            this.mNwHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
            this.mNwHeader.TransparentColor = System.Drawing.Color.Empty;
            this.mNwHeader.ValidateValue = false;
            this.mNwHeader.Width = ((int)(resources.GetObject("mNwHeader.Width")));
            this.mNwHeader.WidthEx = 106;
            // 
            // mMoveUpButton
            // 
            this.mMoveUpButton.AccessibleDescription = resources.GetString("mMoveUpButton.AccessibleDescription");
            this.mMoveUpButton.AccessibleName = resources.GetString("mMoveUpButton.AccessibleName");
            this.mMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMoveUpButton.Anchor")));
            this.mMoveUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMoveUpButton.BackgroundImage")));
            this.mMoveUpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMoveUpButton.Dock")));
            this.mMoveUpButton.Enabled = ((bool)(resources.GetObject("mMoveUpButton.Enabled")));
            this.mMoveUpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mMoveUpButton.FlatStyle")));
            this.mMoveUpButton.Font = ((System.Drawing.Font)(resources.GetObject("mMoveUpButton.Font")));
            this.mMoveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("mMoveUpButton.Image")));
            this.mMoveUpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveUpButton.ImageAlign")));
            this.mMoveUpButton.ImageIndex = ((int)(resources.GetObject("mMoveUpButton.ImageIndex")));
            this.mMoveUpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMoveUpButton.ImeMode")));
            this.mMoveUpButton.Location = ((System.Drawing.Point)(resources.GetObject("mMoveUpButton.Location")));
            this.mMoveUpButton.Name = "mMoveUpButton";
            this.mMoveUpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMoveUpButton.RightToLeft")));
            this.mMoveUpButton.Size = ((System.Drawing.Size)(resources.GetObject("mMoveUpButton.Size")));
            this.mMoveUpButton.TabIndex = ((int)(resources.GetObject("mMoveUpButton.TabIndex")));
            this.mMoveUpButton.Text = resources.GetString("mMoveUpButton.Text");
            this.mMoveUpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveUpButton.TextAlign")));
            this.mMoveUpButton.Visible = ((bool)(resources.GetObject("mMoveUpButton.Visible")));
            this.mMoveUpButton.Click += new System.EventHandler(this.mMoveUpButton_Click);
            // 
            // mMoveDownButton
            // 
            this.mMoveDownButton.AccessibleDescription = resources.GetString("mMoveDownButton.AccessibleDescription");
            this.mMoveDownButton.AccessibleName = resources.GetString("mMoveDownButton.AccessibleName");
            this.mMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMoveDownButton.Anchor")));
            this.mMoveDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMoveDownButton.BackgroundImage")));
            this.mMoveDownButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMoveDownButton.Dock")));
            this.mMoveDownButton.Enabled = ((bool)(resources.GetObject("mMoveDownButton.Enabled")));
            this.mMoveDownButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mMoveDownButton.FlatStyle")));
            this.mMoveDownButton.Font = ((System.Drawing.Font)(resources.GetObject("mMoveDownButton.Font")));
            this.mMoveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mMoveDownButton.Image")));
            this.mMoveDownButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveDownButton.ImageAlign")));
            this.mMoveDownButton.ImageIndex = ((int)(resources.GetObject("mMoveDownButton.ImageIndex")));
            this.mMoveDownButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMoveDownButton.ImeMode")));
            this.mMoveDownButton.Location = ((System.Drawing.Point)(resources.GetObject("mMoveDownButton.Location")));
            this.mMoveDownButton.Name = "mMoveDownButton";
            this.mMoveDownButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMoveDownButton.RightToLeft")));
            this.mMoveDownButton.Size = ((System.Drawing.Size)(resources.GetObject("mMoveDownButton.Size")));
            this.mMoveDownButton.TabIndex = ((int)(resources.GetObject("mMoveDownButton.TabIndex")));
            this.mMoveDownButton.Text = resources.GetString("mMoveDownButton.Text");
            this.mMoveDownButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveDownButton.TextAlign")));
            this.mMoveDownButton.Visible = ((bool)(resources.GetObject("mMoveDownButton.Visible")));
            this.mMoveDownButton.Click += new System.EventHandler(this.mMoveDownButton_Click);
            // 
            // FailoverLbl
            // 
            this.FailoverLbl.AccessibleDescription = resources.GetString("FailoverLbl.AccessibleDescription");
            this.FailoverLbl.AccessibleName = resources.GetString("FailoverLbl.AccessibleName");
            this.FailoverLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FailoverLbl.Anchor")));
            this.FailoverLbl.AutoSize = ((bool)(resources.GetObject("FailoverLbl.AutoSize")));
            this.FailoverLbl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FailoverLbl.Dock")));
            this.FailoverLbl.Enabled = ((bool)(resources.GetObject("FailoverLbl.Enabled")));
            this.FailoverLbl.Font = ((System.Drawing.Font)(resources.GetObject("FailoverLbl.Font")));
            this.FailoverLbl.Image = ((System.Drawing.Image)(resources.GetObject("FailoverLbl.Image")));
            this.FailoverLbl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FailoverLbl.ImageAlign")));
            this.FailoverLbl.ImageIndex = ((int)(resources.GetObject("FailoverLbl.ImageIndex")));
            this.FailoverLbl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FailoverLbl.ImeMode")));
            this.FailoverLbl.Location = ((System.Drawing.Point)(resources.GetObject("FailoverLbl.Location")));
            this.FailoverLbl.Name = "FailoverLbl";
            this.FailoverLbl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FailoverLbl.RightToLeft")));
            this.FailoverLbl.Size = ((System.Drawing.Size)(resources.GetObject("FailoverLbl.Size")));
            this.FailoverLbl.TabIndex = ((int)(resources.GetObject("FailoverLbl.TabIndex")));
            this.FailoverLbl.Text = resources.GetString("FailoverLbl.Text");
            this.FailoverLbl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FailoverLbl.TextAlign")));
            this.FailoverLbl.Visible = ((bool)(resources.GetObject("FailoverLbl.Visible")));
            // 
            // FailoverTxtLbl
            // 
            this.FailoverTxtLbl.AccessibleDescription = resources.GetString("FailoverTxtLbl.AccessibleDescription");
            this.FailoverTxtLbl.AccessibleName = resources.GetString("FailoverTxtLbl.AccessibleName");
            this.FailoverTxtLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FailoverTxtLbl.Anchor")));
            this.FailoverTxtLbl.AutoSize = ((bool)(resources.GetObject("FailoverTxtLbl.AutoSize")));
            this.FailoverTxtLbl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FailoverTxtLbl.Dock")));
            this.FailoverTxtLbl.Enabled = ((bool)(resources.GetObject("FailoverTxtLbl.Enabled")));
            this.FailoverTxtLbl.Font = ((System.Drawing.Font)(resources.GetObject("FailoverTxtLbl.Font")));
            this.FailoverTxtLbl.Image = ((System.Drawing.Image)(resources.GetObject("FailoverTxtLbl.Image")));
            this.FailoverTxtLbl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FailoverTxtLbl.ImageAlign")));
            this.FailoverTxtLbl.ImageIndex = ((int)(resources.GetObject("FailoverTxtLbl.ImageIndex")));
            this.FailoverTxtLbl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FailoverTxtLbl.ImeMode")));
            this.FailoverTxtLbl.Location = ((System.Drawing.Point)(resources.GetObject("FailoverTxtLbl.Location")));
            this.FailoverTxtLbl.Name = "FailoverTxtLbl";
            this.FailoverTxtLbl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FailoverTxtLbl.RightToLeft")));
            this.FailoverTxtLbl.Size = ((System.Drawing.Size)(resources.GetObject("FailoverTxtLbl.Size")));
            this.FailoverTxtLbl.TabIndex = ((int)(resources.GetObject("FailoverTxtLbl.TabIndex")));
            this.FailoverTxtLbl.Text = resources.GetString("FailoverTxtLbl.Text");
            this.FailoverTxtLbl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FailoverTxtLbl.TextAlign")));
            this.FailoverTxtLbl.Visible = ((bool)(resources.GetObject("FailoverTxtLbl.Visible")));
            // 
            // SelectNicOrder
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.FailoverTxtLbl);
            this.Controls.Add(this.FailoverLbl);
            this.Controls.Add(this.mMoveDownButton);
            this.Controls.Add(this.mMoveUpButton);
            this.Controls.Add(this.mFailoverAdaptersList);
            this.Controls.Add(this.mPortList);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SelectNicOrder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

		#endregion

        private void mPortList_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The count check skips the event raised when the old row is deselected, because
            // InitFailoverList needs a selected row.
            if (mPortList.SelectedItems.Count > 0)
            {
                InitFailoverList();
            }
        }

        private void mFailoverAdaptersList_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Both buttons are enabled together for any selection, whatever the row's position;
            // the focus test keeps them off when the selection changes while the list lacks focus.
            if ((mFailoverAdaptersList.SelectedItems.Count > 0) && (mFailoverAdaptersList.Focused)) {
                mMoveUpButton.Enabled = true;
                mMoveDownButton.Enabled = true;
            }
            else {
                mMoveUpButton.Enabled = false;
                mMoveDownButton.Enabled = false;
            }

        }

        /// <summary>
        /// Creates the teaming policy, and an adapter order with empty arrays, when they are
        /// missing, so a policy without an order can still be written.
        /// </summary>
        private void SetPolicy(PortListItemTag info, Vim.Host.NetworkPolicy policy) {
            if (policy.NicTeaming == null) {
                policy.NicTeaming = new Vim.Host.NetworkPolicy.NicTeamingPolicy();
            }
            if (policy.NicTeaming.NicOrder == null) {
                policy.NicTeaming.NicOrder = new Vim.Host.NetworkPolicy.NicOrderPolicy();
                policy.NicTeaming.NicOrder.ActiveNic = new VirtualInfrastructure.StringArray();
                policy.NicTeaming.NicOrder.StandbyNic = new VirtualInfrastructure.StringArray();
                  }

            //clear the failover list
            policy.NicTeaming.NicOrder.ActiveNic.Clear();
            // Both arrays are emptied and rebuilt, so the list's current top-to-bottom order fully
            // replaces the old order.
            policy.NicTeaming.NicOrder.StandbyNic.Clear();

            //iterate through the contents nd pic it up
            foreach (ListViewItem item in mFailoverAdaptersList.Items) {
                // Rows are classified by their parent's text against the saved category texts.
                // Category rows have no parent and pass through the last branch with no effect.
                // Example: Active, vmnic0, vmnic1, Standby, vmnic2 gives ActiveNic vmnic0, vmnic1
                // and StandbyNic vmnic2.
                if ((mFailoverAdaptersList.GetParentItem(item) != null) && (mFailoverAdaptersList.GetParentItem(item).ToString() == mActiveAdapter)) {  //this is an active adapter
                    policy.NicTeaming.NicOrder.ActiveNic.Append(item.Text);
                }
                else if ((mFailoverAdaptersList.GetParentItem(item) != null) && (mFailoverAdaptersList.GetParentItem(item).ToString() == mStandbyAdapter)){ //this is a standby adapter
                    policy.NicTeaming.NicOrder.StandbyNic.Append(item.Text);
                }
                else { //reset the vSwitch if this is an unused adapter
                    // A row whose parent is neither category has its adapter appended to the tag's
                    // switch adapters, unless it is already there or no adapter with that name
                    // exists.
                    if (mFailoverAdaptersList.GetParentItem(item) != null) { //make sure this item only appears once
                        Vim.Host.PhysicalNic pnic = GetPhysicalNicByName(item.Text);
                        if ((!(pnic == null)) && (!(info.mVSwitch.Pnic.Contains(pnic)))) {
                            info.mVSwitch.Pnic.Append(pnic);
                        }
                    }
                }
            }
        }

        private void mMoveUpButton_Click(object sender, System.EventArgs e) {
            if (mPortList.SelectedItems.Count > 0) {
                //get the items
                foreach (ListViewItem item in mFailoverAdaptersList.SelectedItems) {
                    //is this the first or the bottom one?
                    if ((item.Index == 0) || (item.Index == 1) /*category*/) {
                        // Stops at index 0 or 1, since moving the row at index 1 would put it
                        // above the Active category row at index 0; the break also ends the loop
                        // for any other selected rows.
                        break;
                    }

                    //swap position with the one above it if possible
                    int index = item.Index;
                    // tmp is the row directly above the selected one.
                    ListViewItem tmp = mFailoverAdaptersList.Items[index - 1];

                    //check to see if its the a category
                    if (mFailoverAdaptersList.GetParentItem(tmp) == null) {
                        //use the next number to see if its a category, if its not use it as the parent
                        int nextIndex = index - 2;
                        // When the row above is a category, the selected row is crossing into the
                        // previous group. It takes the row two above as parent if that row is
                        // itself a category, meaning the group is empty, or else that row's
                        // parent. Example: Active, vmnic0, Standby, vmnic2 with vmnic2 selected
                        // gives vmnic2 the Active parent.
                        if (mFailoverAdaptersList.GetParentItem(mFailoverAdaptersList.Items[nextIndex]) == null) {
                            mFailoverAdaptersList.SetParentItem(item, mFailoverAdaptersList.Items[nextIndex]);
                        }
                        else {
                            mFailoverAdaptersList.SetParentItem(item, mFailoverAdaptersList.GetParentItem(mFailoverAdaptersList.Items[nextIndex]));
                        }
                    }

                    // Removing the upper row shifts the selected row up by one, and reinserting it
                    // at the old index puts it below, so Active, vmnic0, Standby, vmnic2 becomes
                    // Active, vmnic0, vmnic2, Standby.
                    mFailoverAdaptersList.Items.Remove(tmp);
                    mFailoverAdaptersList.Items.Insert(index, tmp);
                    mFailoverAdaptersList.Refresh();
                }

                //update the info
                ListViewItem portItem = mPortList.SelectedItems[0];
                // The order is written back after each click, so the edited policy matches what
                // the list shows.
                if (!(portItem == null)) {
                    PortListItemTag tag = (PortListItemTag)mPortList.GetItemTag(portItem);
                    // The changed order is written to the wizard's copy of the switch spec for the
                    // switch row, or to the port group's queued spec for a port group row.
                    if (tag.mType == Util.PortGroupType.None) { //if its a vSwitch
                        SetPolicy(tag, mParent.Spec.Policy);
                    }
                    else {
                        SetPolicy(tag, ((Vim.Host.PortGroup.Specification)mParent.PgUpdates[tag.mPortGroup.Spec.Name]).Policy);
                    }
                }

            }
        }

        private void mMoveDownButton_Click(object sender, System.EventArgs e) {
            if (mPortList.SelectedItems.Count > 0) {

                foreach (ListViewItem item in mFailoverAdaptersList.SelectedItems) {
                    //is this the first or the bottom one?
                    if (item.Index == (mFailoverAdaptersList.Items.Count - 1)) {
                        // The last row has nothing below it; the break also ends the loop for any
                        // other selected rows.
                        break;
                    }


                    //swap position with the one below it if possible
                    int index = item.Index;
                    // tmp is the row directly below the selected one.
                    ListViewItem tmp = mFailoverAdaptersList.Items[index + 1];
                    //check to see if its the a category
                    if (mFailoverAdaptersList.GetParentItem(tmp) == null) {
                        // When the row below is a category, the selected row moves into that group
                        // by taking the category as its parent. Example: Active, vmnic0, Standby,
                        // vmnic2 with vmnic0 selected gives vmnic0 the Standby parent.
                        mFailoverAdaptersList.SetParentItem(item, tmp);
                    }
                    mFailoverAdaptersList.Items.Remove(tmp);
                    // Removing the lower row and inserting it at the selected row's old index
                    // swaps the two, so the example becomes Active, Standby, vmnic0, vmnic2.
                    mFailoverAdaptersList.Items.Insert(index, tmp);
                    mFailoverAdaptersList.Refresh();
                 }

                 //update the info
                 ListViewItem portItem = mPortList.SelectedItems[0];
                 if (!(portItem == null)) {
                     PortListItemTag tag = (PortListItemTag)mPortList.GetItemTag(portItem);
                     // This writes to the same target as the move up handler: the switch policy
                     // for the switch row, and the port group's queued spec for a port group row.
                     if (tag.mType == Util.PortGroupType.None) { //if its a vSwitch
                         SetPolicy(tag, mParent.Spec.Policy);
                     }
                     else {
                         SetPolicy(tag, ((Vim.Host.PortGroup.Specification)mParent.PgUpdates[tag.mPortGroup.Spec.Name]).Policy);
                     }
                 }
            }
        }

        /// <summary>
        /// Validates the user data
        /// </summary>
        /// <returns>the result of the base page validation</returns>
        public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData() {
            // Adds no checks beyond those of the base page.
            return base.ValidateData();
        }
    }
}
