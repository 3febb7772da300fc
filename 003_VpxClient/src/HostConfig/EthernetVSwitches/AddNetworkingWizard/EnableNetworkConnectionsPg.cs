/*
 * First wizard page: its radio buttons choose whether the new connection is for virtual machines,
 * vMotion/VMkernel or the service console. On activation it hides the options the host does not
 * support. ValidateData passes the choice to the wizard, retitles the later pages and has the
 * wizard build the new port group. Changing the radio selection makes the wizard discard its
 * working config and restart from this page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard
{
    using PortGroupType = Util.PortGroupType;

	/// <summary>
	/// Wizard page for choosing the connection type of the new port group.
	/// </summary>
	public class EnableNetworkConnectionsPg : TocWzPage
	{
        #region Member Variables
        private GroupBox mNetworkConnectionsGroupBox;
        private Label staticEnableVirtualMachines;
        private Label staticEnableServiceConsole;
        private Label staticEnableTCPIPServices;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RadioButton mVirtualMachinesRadioButton;
        private RadioButton mVMotionRadioButton;
        private RadioButton mServiceConsoleRadioButton;
		private System.Windows.Forms.Label staticVmotionlbl;
        /// <summary>
        /// Only set by the constructor that takes a parent; with the parameterless constructor it
        /// stays null.
        /// </summary>
        private AddEthernetVSwitchWizard mParent;
        #endregion

        #region Constructors
        public EnableNetworkConnectionsPg()
        {
            InitializeComponent();
        }

        public EnableNetworkConnectionsPg(TocWizard parent)
            : base(parent)
        {
            InitializeComponent();
            // The cast throws if the parent is any other TocWizard.
            mParent = (AddEthernetVSwitchWizard)parent;

            mGroupDepth = 0;
            mTitle = Resource.GetString("AddEthernetVSwitch.EnableNetworkConnectionsPg.Title");
            mSubtitle = Resource.GetString("AddEthernetVSwitch.EnableNetworkConnectionsPg.SubTitle");
            mTocEntry = Resource.GetString("AddEthernetVSwitch.EnableNetworkConnectionsPg.TOCentry");

            // This raises onRadioChanged, but the wizard builds this page before its
            // VMAccessMethodPg, so VMAccessPg is still null and the handler does nothing.
            mVirtualMachinesRadioButton.Checked = true;
        }
        #endregion

        public override void OnActivate()
        {
            if (!mParent.Capabilities.UsesServiceConsoleNic)
            {
                mServiceConsoleRadioButton.Visible = false;
                staticEnableTCPIPServices.Visible = false;
                // Shrinks the group box by how far its bottom lies below the label, less 50, e.g.
                // Bottom 200 and label Y 120 take 30 off the height.
                mNetworkConnectionsGroupBox.Height -= mNetworkConnectionsGroupBox.Bottom - staticEnableServiceConsole.Location.Y - 50;
            }
            // "esx" keeps every option and "embeddedEsx" only relabels one; any other product line
            // hides the vMotion option and shrinks the box. AboutInfo must be set before this page
            // is shown.
            if (mParent.AboutInfo.ProductLineId != "esx")
            {
                if (mParent.AboutInfo.ProductLineId == "embeddedEsx")
                {
                    staticEnableServiceConsole.Text = Resource.GetString("EnableNetworkConnectionsPage.VMKernelLabel");
                }
                else 
                {
                    mVMotionRadioButton.Visible = false;
                    staticEnableServiceConsole.Visible = false;
                    mNetworkConnectionsGroupBox.Height -= mNetworkConnectionsGroupBox.Bottom - staticEnableVirtualMachines.Location.Y - 40;
                }
            }
            base.OnActivate();
        }

        public override PageValidationResult ValidateData()
        {
            // Starts as ServiceConsole and is overwritten by whichever button is checked.
            PortGroupType type = PortGroupType.ServiceConsole;
            if (mVirtualMachinesRadioButton.Checked)
            {
                type = PortGroupType.VirtualMachine;
            }
            if (mVMotionRadioButton.Checked)
            {
                type = PortGroupType.vMotion;
                // Only vMotion turns DNSNeeded on; it is turned off again in onRadioChanged.
                mParent.DNSNeeded = true;
            }
            if (mServiceConsoleRadioButton.Checked)
            {
                type = PortGroupType.ServiceConsole;
            }
            // Type must be set before InitNewPortGroup, which asserts that it matches.
            mParent.Type = type;
            switch (mParent.Type)
            {
                case PortGroupType.VirtualMachine:
                    mParent.VMAccessPg.NewTitle = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.Title");
                    mParent.VMAccessPg.NewSubtitle = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.SubTitle");
                    mParent.ConnectionSettingsPg.NewTitle = Resource.GetString("AddEthernetVSwitch.VMConnectionSettingsMethodPg.Title");
                    mParent.ConnectionSettingsPg.NewSubtitle = Resource.GetString("AddEthernetVSwitch.VMAccessConnectionPg.SubTitle");
                    break;
                case PortGroupType.vMotion:
                    mParent.VMAccessPg.NewTitle = Resource.GetString("AddEthernetVSwitch.VMotionAccessMethodPg.Title");
                    mParent.VMAccessPg.NewSubtitle = Resource.GetString("AddEthernetVSwitch.VMotionAccessMethodPg.SubTitle");
                    mParent.ConnectionSettingsPg.NewTitle = Resource.GetString("AddEthernetVSwitch.VMotionConnectionSettingsMethodPg.Title");
                    mParent.ConnectionSettingsPg.NewSubtitle = Resource.GetString("AddEthernetVSwitch.VMotionConnectionPg.SubTitle");
                    break;
                case PortGroupType.ServiceConsole:
                    mParent.VMAccessPg.NewTitle = Resource.GetString("AddEthernetVSwitch.ServiceConsoleAccessMethodPg.Title");
                    mParent.VMAccessPg.NewSubtitle = Resource.GetString("AddEthernetVSwitch.ServiceConsoleAccessMethodPg.SubTitle");
                    mParent.ConnectionSettingsPg.NewTitle = Resource.GetString("AddEthernetVSwitch.ServiceConsoleConnectionPg.Title");
                    mParent.ConnectionSettingsPg.NewSubtitle = Resource.GetString("AddEthernetVSwitch.ServiceConsoleConnectionPg.SubTitle");
                    break;
            }
            mParent.InitNewPortGroup(type);
            
            // Any negative VLAN id is clamped to 0.
            if (mParent.NewPortGroup.Spec.VlanId < 0)
            {
                mParent.NewPortGroup.Spec.VlanId = 0;
            }

            // For an existing switch the port group is bound to it by name, and the preview is
            // cleared to show only that switch.
            if (mParent.VSwitchId != "")
            {
                mParent.NewPortGroup.Spec.VswitchName = mParent.VSwitchId;
                mParent.Preview.ClearAll();
                // Does not have a new virtual switch to add.
                mParent.Preview.AddSwitch(mParent.Type, mParent.VSwitchId);
            }

            return PageValidationResult.Successful;
        }

        /// <summary>
        /// Add the settings we've changed on this page to the summary view.
        /// </summary>
        public override void AddSummaryItems(ListView list)
        {
            mSummaryOption = Resource.GetString("AddEthernetVSwitch.Summary.EnableNetworkConnections");
            base.AddSummaryItems (list);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void onRadioChanged(object sender, EventArgs e)
        {
            // The guard skips the work during construction. Afterwards, one change of selection
            // fires this for both the button being cleared and the one being checked, and each
            // call resets the access page and the preview.
            if (mParent.VMAccessPg != null)
            {
                mParent.DNSNeeded = false;
                mParent.VMAccessPg.IsFirstActive = true;
                mParent.InvalidatePreview();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnableNetworkConnectionsPg));
            this.mNetworkConnectionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mServiceConsoleRadioButton = new System.Windows.Forms.RadioButton();
			this.mVMotionRadioButton = new System.Windows.Forms.RadioButton();
            this.mVirtualMachinesRadioButton = new System.Windows.Forms.RadioButton();
            this.staticEnableTCPIPServices = new System.Windows.Forms.Label();
            this.staticEnableServiceConsole = new System.Windows.Forms.Label();
            this.staticEnableVirtualMachines = new System.Windows.Forms.Label();
			this.staticVmotionlbl = new System.Windows.Forms.Label();
            this.mNetworkConnectionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mNetworkConnectionsGroupBox
            // 
            this.mNetworkConnectionsGroupBox.Controls.Add(this.mServiceConsoleRadioButton);
			this.mNetworkConnectionsGroupBox.Controls.Add(this.mVMotionRadioButton);
			this.mNetworkConnectionsGroupBox.Controls.Add(this.mVirtualMachinesRadioButton);
			this.mNetworkConnectionsGroupBox.Controls.Add(this.staticEnableTCPIPServices);
            this.mNetworkConnectionsGroupBox.Controls.Add(this.staticEnableServiceConsole);
            this.mNetworkConnectionsGroupBox.Controls.Add(this.staticEnableVirtualMachines);
            resources.ApplyResources(this.mNetworkConnectionsGroupBox, "mNetworkConnectionsGroupBox");
            this.mNetworkConnectionsGroupBox.Name = "mNetworkConnectionsGroupBox";
            this.mNetworkConnectionsGroupBox.TabStop = false;
            // 
            // mServiceConsoleRadioButton
            // 
            resources.ApplyResources(this.mServiceConsoleRadioButton, "mServiceConsoleRadioButton");
            this.mServiceConsoleRadioButton.Name = "mServiceConsoleRadioButton";
            this.mServiceConsoleRadioButton.CheckedChanged += new System.EventHandler(this.onRadioChanged);
            // 
			// mVMotionRadioButton
			// 
			resources.ApplyResources(this.mVMotionRadioButton, "mVMotionRadioButton");
			this.mVMotionRadioButton.Name = "mVMotionRadioButton";
			this.mVMotionRadioButton.CheckedChanged +=new System.EventHandler(this.onRadioChanged);
			// 
            // mVirtualMachinesRadioButton
            // 
            resources.ApplyResources(this.mVirtualMachinesRadioButton, "mVirtualMachinesRadioButton");
            this.mVirtualMachinesRadioButton.Name = "mVirtualMachinesRadioButton";
            this.mVirtualMachinesRadioButton.CheckedChanged += new System.EventHandler(this.onRadioChanged);
            // 
            // staticEnableTCPIPServices
            // 
            resources.ApplyResources(this.staticEnableTCPIPServices, "staticEnableTCPIPServices");
            this.staticEnableTCPIPServices.Name = "staticEnableTCPIPServices";
            // 
            // staticEnableServiceConsole
            // 
            resources.ApplyResources(this.staticEnableServiceConsole, "staticEnableServiceConsole");
            this.staticEnableServiceConsole.Name = "staticEnableServiceConsole";
            // 
            // staticEnableVirtualMachines
            // 
            resources.ApplyResources(this.staticEnableVirtualMachines, "staticEnableVirtualMachines");
            this.staticEnableVirtualMachines.Name = "staticEnableVirtualMachines";
			// 
			// staticVmotionlbl
			// 
			resources.ApplyResources(this.staticVmotionlbl, "staticVmotionlbl");
			this.staticVmotionlbl.Name = "staticVmotionlbl";
            // 
            // EnableNetworkConnectionsPg
            // 
            this.Controls.Add(this.mNetworkConnectionsGroupBox);
            resources.ApplyResources(this, "$this");
            this.Name = "EnableNetworkConnectionsPg";
            this.mNetworkConnectionsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
