/*
 * Lets the user type the new cluster's name and pick its place in the inventory tree. The tree is
 * rooted at the inventory root and starts with the wizard's Location selected. The name is read
 * and written through ClusterName. ValidateData accepts anything. The summary row shows the page
 * title and the selected node's trimmed text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;

namespace VpxClient.Cluster.NewClusterWizard
{
    public class NameAndLocationPg : TocWzPage
    {
        private IContainer components;
        private GroupBox mClusterNameGroupBox;
        private Label staticClulsterName;
        private TextBox mClusterNameTextBox;
        private GroupBox mClusterLocationGroupBox;
        private Label staticLocationDetails;
        private NavView mNavView;
        private NewClusterWizard mParent;

        /// <summary>
        /// Reads and writes the text box directly, with no trimming or checks.
        /// </summary>
        public string ClusterName
        {
            set { mClusterNameTextBox.Text = value; }
            get { return mClusterNameTextBox.Text; }
        }
        
        public NameAndLocationPg()
        {
            InitializeComponent();
        }

        public NameAndLocationPg(TocWizard parent) :
            base(parent)
        {
            InitializeComponent();
            // The service is set before InitTree, which builds the tree from the inventory.
            mNavView.Service = Common.Globals.Vmomi.Service;
            mParent = (NewClusterWizard)parent;
            this.mGroupDepth = 0;

            mTitle = Resource.GetString("NewClusterWizard.NameAndLocation.Title");
            mSubtitle = Resource.GetString("NewClusterWizard.NameAndLocation.SubTitle");
            mTocEntry = Resource.GetString("NewClusterWizard.NameAndLocation.TOCentry");

            // The tree starts at the inventory root, so every location the service lists can be
            // chosen.
            mNavView.InitTree(Common.Globals.Vmomi.Service.Inventory.Root.ManagedObject
                as Vmomi.ManagedEntity);
            // The cluster's place is the folder it is made in; a datacenter's host folder shows as
            // the datacenter.
            mNavView.SelectedObject = mParent.Location;
        }

        public override PageValidationResult ValidateData()
        {
            // Always succeeds; an empty cluster name is not rejected on this page.
            return PageValidationResult.Success;
        }
        public override void AddSummaryItems(ListView list)
        {
            mSummaryOption = mTitle;
            // Shows an empty value if no node is selected. Nothing else on this page checks for a
            // selection, because ValidateData always accepts it.
            mSummaryValue = mNavView.SelectedNode != null ? mNavView.SelectedNode.Text.Trim() : string.Empty;

            base.AddSummaryItems(list);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NameAndLocationPg));
            this.mClusterNameGroupBox = new System.Windows.Forms.GroupBox();
            this.mClusterNameTextBox = new System.Windows.Forms.TextBox();
            this.staticClulsterName = new System.Windows.Forms.Label();
            this.mClusterLocationGroupBox = new System.Windows.Forms.GroupBox();
            this.mNavView = new VpxClientCommon.NavView();
            this.staticLocationDetails = new System.Windows.Forms.Label();
            this.mClusterNameGroupBox.SuspendLayout();
            this.mClusterLocationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mClusterNameGroupBox
            // 
            this.mClusterNameGroupBox.Controls.Add(this.mClusterNameTextBox);
            this.mClusterNameGroupBox.Controls.Add(this.staticClulsterName);
            resources.ApplyResources(this.mClusterNameGroupBox, "mClusterNameGroupBox");
            this.mClusterNameGroupBox.Name = "mClusterNameGroupBox";
            this.mClusterNameGroupBox.TabStop = false;
            // 
            // mClusterNameTextBox
            // 
            resources.ApplyResources(this.mClusterNameTextBox, "mClusterNameTextBox");
            this.mClusterNameTextBox.Name = "mClusterNameTextBox";
            // 
            // staticClulsterName
            // 
            resources.ApplyResources(this.staticClulsterName, "staticClulsterName");
            this.staticClulsterName.Name = "staticClulsterName";
            // 
            // mClusterLocationGroupBox
            // 
            this.mClusterLocationGroupBox.Controls.Add(this.mNavView);
            this.mClusterLocationGroupBox.Controls.Add(this.staticLocationDetails);
            resources.ApplyResources(this.mClusterLocationGroupBox, "mClusterLocationGroupBox");
            this.mClusterLocationGroupBox.Name = "mClusterLocationGroupBox";
            this.mClusterLocationGroupBox.TabStop = false;
            // 
            // mNavView
            // 
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).Active = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).AutoArrangeButtons = false;
            this.mNavView.BackColor = System.Drawing.SystemColors.Control;
            this.mNavView.Behavior = VpxClientCommon.NavView.Options.none;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).BorderColor = System.Drawing.SystemColors.ControlDark;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).BottomSeparator = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).ButtonsStartPosition = new System.Drawing.Point(4, 6);
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.none;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).CanHideToolbar = true;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).CanShowButtonsTextOptions = true;
            this.mNavView.CanShowVMs = true;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).ControlIndex = 0;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).DockPaddingExtend = 6;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).GapBetweenButtons = 4;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).HasBorder = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).InsertControl = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).LeftSeparator = false;
            resources.ApplyResources(this.mNavView, "mNavView");
            this.mNavView.Name = "mNavView";
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).RightSeparator = false;
            this.mNavView.SelectedObject = null;
            this.mNavView.SelectionOnlyMode = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).Serializable = false;
            this.mNavView.Service = null;
            this.mNavView.ShowDomainSelector = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).SlidingBtnText = "";
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).StyleEx = 0L;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).TabStyleButtons = false;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).ToolbarProp = "";
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).TopSeparator = false;
            this.mNavView.TreeFilter = VpxClientCommon.NavView.TreeFilters.allHosts;
            this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.none;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).ViewID = EvteTo.CustomControls.ViewID.RESERVE;
            ((EvteTo.CustomControls.ViewEx)(this.mNavView)).ViewType = EvteTo.CustomControls.ViewType.STACKED;
            // 
            // staticLocationDetails
            // 
            resources.ApplyResources(this.staticLocationDetails, "staticLocationDetails");
            this.staticLocationDetails.Name = "staticLocationDetails";
            // 
            // NameAndLocationPg
            // 
            this.Controls.Add(this.mClusterLocationGroupBox);
            this.Controls.Add(this.mClusterNameGroupBox);
            resources.ApplyResources(this, "$this");
            this.Name = "NameAndLocationPg";
            this.mClusterNameGroupBox.ResumeLayout(false);
            this.mClusterNameGroupBox.PerformLayout();
            this.mClusterLocationGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
