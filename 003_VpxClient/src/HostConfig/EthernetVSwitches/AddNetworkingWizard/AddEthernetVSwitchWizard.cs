/*
 * Runs a wizard that adds a port group to the host, with a virtual NIC for service console and
 * vMotion types and optionally a new virtual switch. The constructor reads the host's network info
 * and config once, keeps that config as the original and hands a clone of it to the preview
 * control. The pages edit the clone through this class's properties. EnableNetworkConnectionsPg
 * picks the type and calls InitNewPortGroup, which puts the new objects into the clone, and
 * InvalidatePreview throws the clone away and restarts from the first page. DoFinish sends only
 * the new port group, NIC and switch to the host, then may select the vMotion NIC and warn about a
 * missing gateway.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Vmomi.Host;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;

namespace VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard
{
    using PortGroupType = Util.PortGroupType;

	/// <summary>
	/// Wizard that adds a port group, and optionally a new virtual switch, to the host's network configuration.
	/// </summary>
	public class AddEthernetVSwitchWizard : TocWizard
	{
        #region Member Variables
        private System.ComponentModel.IContainer components = null;
        protected EnableNetworkConnectionsPg mEnableNetworkConnectionsPg;
        protected VMAccessMethodPg mVMAccessMethodPg;
        protected VMConnectionSettingsPg mVmConnectionSettingsPg;
        protected SummaryPg mSummaryPg;

        protected PreviewControl mPreviewControl;

        private ArrayList mSwitchControls;

        private NetworkSystem mNetworkSystem;
        private VMotionSystem mVmotionSystem;

        /// <summary>
        /// Working copy shown by the preview and edited by the pages; InvalidatePreview replaces it
        /// with a fresh clone of mNetworkCfgOrig.
        /// </summary>
        private NetworkConfig mNetworkCfg;
        /// <summary>
        /// Host config as read in the constructor; it is only ever cloned, never edited, so it can
        /// restore the starting state.
        /// </summary>
        private NetworkConfig mNetworkCfgOrig;

        private NetworkInfo mNetworkInfo;

        private PortGroupType mNewPortGroupType;
        private VirtualSwitch.Config mNewVSwitchConfig;

        /// <summary>
        /// Kept so InitNewPortGroup can take the previous port group out of the working config
        /// before inserting its replacement.
        /// </summary>
        private PortGroup.Config mNewPortGroup;
        private VirtualNic.Config mNewVnicConfig;

        private bool mEnableVmotion;

        /// <summary>
        /// Write-only from outside; the first page sets it when vMotion is chosen and clears it on
        /// any radio change, and DoFinish reads it to decide whether to check gateways.
        /// </summary>
        private bool mDNSNeeded;

        private NetCapabilities mCapabilities;
        private Vmomi.AboutInfo mAboutInfo;
        #endregion
        #region Public Variables

        /// <summary>
        /// Type and NewPortGroupType read and write the same field.
        /// </summary>
        public PortGroupType Type
        {
            get { return mNewPortGroupType; }
            set { mNewPortGroupType = value; }
        }

        public ArrayList SwitchControls 
        {
            get {return mSwitchControls;}
        }

        public PreviewControl Preview
        {
            get {return mPreviewControl;}
        }

        public NetworkConfig NetworkConfig
        {
            get {return mNetworkCfg;}
        }
        public NetworkInfo NetworkInfo
        {
            get { return mNetworkInfo; }
        }
        public NetworkSystem NetworkSystem
        {
            get { return mNetworkSystem; }
        }

        public PortGroupType NewPortGroupType
        {
            get { return mNewPortGroupType; }
            set { mNewPortGroupType = value; }
        }

        public PortGroup.Config NewPortGroup
        {
            get { return mNewPortGroup; }
            set { mNewPortGroup = value; }
        }

        public VirtualSwitch.Config NewVSwitch
        {
            get { return mNewVSwitchConfig; }
            set { mNewVSwitchConfig = value; }
        }
        /// <summary>
        /// Empty means a new switch is being created; otherwise the port group goes onto the named
        /// existing switch and AddPages leaves out VMAccessMethodPg.
        /// </summary>
        private string mVSwitchId = "";
        public string VSwitchId
        {
            get { return mVSwitchId; }
            set { mVSwitchId = value; }
        }
        public bool EnableVmotion
        {
            get { return mEnableVmotion; }
            set { mEnableVmotion = value; }
        }

        public VirtualNic.Config NewVnic
        {
            get { return mNewVnicConfig; }
            set { mNewVnicConfig = value; }
        }
        public VMAccessMethodPg VMAccessPg
        {
            get { return mVMAccessMethodPg; }
        }

        public bool DNSNeeded
        {
            set { mDNSNeeded = value; }
        }
        public VMConnectionSettingsPg ConnectionSettingsPg
        {
            get { return mVmConnectionSettingsPg; }
        }
        public NetCapabilities Capabilities
        {
            get
            {
                // Fetched from the host on first read and cached; stays null if there is no
                // network system. DoFinish reads the field directly, so it relies on this getter
                // having run earlier, which the first page's OnActivate does.
                if (mCapabilities == null && mNetworkSystem != null)
                {
                    mCapabilities = mNetworkSystem.GetCapabilities();
                }
                return mCapabilities;
            }
            set
            { mCapabilities = value; }
        }

        public Vmomi.AboutInfo AboutInfo
        {
            get
            {
                return mAboutInfo;
            }
            set
            {
                mAboutInfo = value;
                // Also pushed to the preview control; InvalidatePreview copies it onto each new
                // preview it creates.
                mPreviewControl.AboutInfo = value;
            }
        }
        #endregion
        #region Public Member Functions
        /// <summary>
        /// InitNewPortGroup
        /// Initialize the NewPortGroup object, or update it with the new information.
        /// </summary>
        /// <param name="type"></param>
        public void InitNewPortGroup(PortGroupType type)
        {
            // Precondition: Type must already hold the same value, so callers set Type first, as
            // ValidateData does.
            VpxDebug.Assert(type == this.Type);

            // Revisiting the first page calls this again; removing the old entry keeps the working
            // config from holding several new port groups.
            if (NewPortGroup != null)
            {
                NetworkConfig.Portgroup.Remove(NewPortGroup);
            }

            NewPortGroup = PortGroup.Config.NewInstance();

            //set Spec
            NewPortGroup.Spec = PortGroup.Specification.NewInstance();

            //set Change Operation
            NewPortGroup.ChangeOperation = "add";

            string PortGroupName = null;
            // The base name depends on the type and is made unique, e.g. "VM Network" becomes "VM
            // Network 2" if the first is taken.
            switch (type)
            {
                case PortGroupType.ServiceConsole:
                    PortGroupName =
                        GetUniquePortGroupName(Resource.GetString("AddNetworkingWizard.AddEthernetVSwitchWizard.ServiceConsole"));
                    break;
                case PortGroupType.vMotion:
                    PortGroupName =
                        GetUniquePortGroupName(Resource.GetString("AddNetworkingWizard.AddEthernetVSwitchWizard.VMkernel"));
                    break;
                default:
                    PortGroupName =
                        GetUniquePortGroupName(Resource.GetString("AddNetworkingWizard.AddEthernetVSwitchWizard.VMNetwork"));
                    break;
            }
	        NewPortGroup.Spec.Name = PortGroupName;
	        // Placed at the front of the working config's port group list.
	        NetworkConfig.Portgroup.Insert(0,NewPortGroup);


            // add a virtualNic if needed
            if (type == PortGroupType.ServiceConsole || type == PortGroupType.vMotion)
            {
                // The old NIC is removed from the list that matches the current type;
                // InvalidatePreview sets NewVnic to null, so after a type change there is nothing
                // to remove here.
                if (NewVnic != null)
                {
                    // remove the old one
                    if (type == PortGroupType.ServiceConsole)
                    {
                        NetworkConfig.ConsoleVnic.Remove(NewVnic);
                    }
                    else // (type == PortGroupType.vMotion)
                    {
                        NetworkConfig.Vnic.Remove(NewVnic);
                    }
                }
                //Create a new VNIC
                NewVnic = new VirtualNic.Config();
                //set the Change Operation
                NewVnic.ChangeOperation = "add";
                //set the Spec
                NewVnic.Spec = new VirtualNic.Specification();
                NewVnic.Spec.Ip = new IpConfig();

                //attaching the VNIC to the PortGroup
                NewVnic.Portgroup = NewPortGroup.Spec.Name;

                // Service console NICs and VMkernel NICs live in separate lists; the
                // VirtualMachine type gets no NIC.
                switch (type)
                {
                    case PortGroupType.ServiceConsole:
                        NetworkConfig.ConsoleVnic.Append(NewVnic);
                        break;
                    case PortGroupType.vMotion:
                        NetworkConfig.Vnic.Append(NewVnic);
                        break;
                }
            }
        }

        /// <summary>
        /// InvalidatePreview
        ///    Rebuilds the preview from the original configuration and restarts the wizard from the first page.
        /// </summary>
        public void InvalidatePreview()
        {
            // A new clone of the original drops every edit, including the port group and NIC that
            // InitNewPortGroup inserted. NewVnic is cleared so the next InitNewPortGroup does not
            // look for it in the new clone.
            if (mPreviewControl != null)
            {
                mPreviewControl.Dispose();
                mPreviewControl = new PreviewControl();
                mNetworkCfg = (NetworkConfig)mNetworkCfgOrig.ValueClone();
                mPreviewControl.Init(mNetworkCfg);
                mPreviewControl.AboutInfo = mAboutInfo;
                mNewVnicConfig = null;
            }
            // Selections from the later pages are cleared and the wizard must be redone from the
            // first page, so the table of contents is rebuilt.
            mVMAccessMethodPg.PnicsInUse.Clear();
            ForceRedoFrom(mEnableNetworkConnectionsPg);
            RepopulateToc();
        }
        /// <summary>
        /// GetUniquePortGroupName
        /// A port group name must be unique on the host, meaning port groups in other VSwitches
        /// cannot have the same name.
        /// </summary>
        /// <param name="baseName"></param>
        /// <returns></returns>
        public string GetUniquePortGroupName(string baseName)
        {
            // Names come from NetworkInfo as read at construction, across all switches, not from
            // the working config, so the wizard's own new port group does not block its name.
            ArrayList nameList = new ArrayList();

            //Get a list of all port group names
            foreach (VirtualSwitch vswitch in NetworkInfo.Vswitch)
            {
                foreach (PortGroup portgroup in vswitch.Portgroup)
                {
                    nameList.Add(portgroup.Spec.Name);
                }
            }
    
    
            // First simply try the basename
            string workingName = baseName;
            // Loop, appending an incrementing number until the name is unique.
            for (int i = 2; nameList.Contains(workingName); i++)
            {
                workingName = baseName + " " + i;
            }
            return workingName;
        }
        #endregion Public Member Functions

        #region Public Constructors
        public AddEthernetVSwitchWizard(NetworkSystem networkSystem, VMotionSystem vmotionSystem)
        {
            InitializeComponent();

            DialogsDisplayParams.SetDialogDisplayParams(this);

            mTocWidth = 175;


            mNetworkSystem = networkSystem;
            mVmotionSystem = vmotionSystem;
            // networkSystem is dereferenced here, so it must not be null; the pages are built
            // afterwards because they take this wizard and read its state.
            mNetworkInfo = networkSystem.GetNetworkInfo();
            mNetworkCfgOrig = networkSystem.GetNetworkConfig();
            mNetworkCfg = (NetworkConfig)mNetworkCfgOrig.ValueClone();
            mPreviewControl = new PreviewControl();
            mPreviewControl.Init(mNetworkCfg);
            
            mEnableNetworkConnectionsPg = new EnableNetworkConnectionsPg(this);
            mVMAccessMethodPg = new VMAccessMethodPg(this, PortGroupType.VirtualMachine);
            mVmConnectionSettingsPg = new VMConnectionSettingsPg(this);
            mSummaryPg = new SummaryPg(this);

            mSwitchControls = new ArrayList();

            mHelpFileName = VpxClient.Common.Constants.HELP_FILE_NAME;
            mWzContextHelpID = 1057;
        }
        #endregion Public Constructors

        #region AddPages()
        /// <summary>
        /// Page order is fixed; the access-method page appears only when no existing switch id was
        /// set before pages are added.
        /// </summary>
        public override void AddPages()
        {
            mPages.AddPage( mEnableNetworkConnectionsPg);
            if (mVSwitchId == "")
            {
                mPages.AddPage(mVMAccessMethodPg);
            }
            mPages.AddPage(mVmConnectionSettingsPg);
            mPages.AddPage(mSummaryPg);

            // tell the Page Manager we are done adding pages, and it can cook all the pages together.
            mPages.Initialize();
        }
        #endregion AddPages()

        #region DoFinish()
        /// <summary>
        /// Choosing Yes opens the DNS dialog on its gateway tab and disposes it once closed; No
        /// does nothing.
        /// </summary>
        void WarnAboutGateway()
        {
            if (
                VpxClientCommon.Util.Dialogs.ShowWarning(
                    Resource.GetString("AddNetworkingWizard.AddEthernetVSwitchWizard.NoGateWayDevices"),
                    Resource.GetString("Common.Util.Warning"),
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1 )
                == DialogResult.Yes)
            {
                using (FormDNSConfig formDNS = new FormDNSConfig())
                {
                    formDNS.DefaultToGatewayTab();
                    formDNS.Init(mNetworkSystem);
                    formDNS.ShowDialog();
                }
            }

        }
        /// <summary>
        /// If any step throws, the error is shown and base.DoFinish is skipped, so the wizard stays
        /// open.
        /// </summary>
        public override void DoFinish()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Commit changes.
                NetworkConfig.Result result = UpdateNetworkConfig();

                if (Type == PortGroupType.vMotion && EnableVmotion)
                {
                    // The update sends at most one NIC, NewVnic, so the first device in the result
                    // is taken as the vMotion NIC.
                    mVmotionSystem.SelectVnic(result.VnicDevice[0]);
                }

                if (mDNSNeeded)
                {
                    IpRouteConfig consoleGatewayCfg = mNetworkSystem.GetConsoleIpRouteConfig();
                    IpRouteConfig vmkernelGatewayCfg = mNetworkSystem.GetIpRouteConfig();
                    // At most one warning is shown: if the host uses a service console NIC and has
                    // no console gateway device, it warns; otherwise it warns if the VMkernel
                    // default gateway is missing.
                    if (mCapabilities.UsesServiceConsoleNic && consoleGatewayCfg.GatewayDevice == null)
                    {
                        WarnAboutGateway();
                    }
                    else if (vmkernelGatewayCfg.DefaultGateway == null)
                    {
                        WarnAboutGateway();
                    }
                }

                Cursor.Current = Cursors.Arrow;
                base.DoFinish();
            }
            catch (Exception ex)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds a fresh config holding only the new objects rather than the whole working clone,
        /// and applies it with the "modify" operation.
        /// </summary>
        private NetworkConfig.Result UpdateNetworkConfig()
        {
            NetworkConfig networkConfig = NetworkConfig.NewInstance();

            networkConfig.Portgroup.Append(NewPortGroup);

            if (NewVnic != null)
            {
                // The NIC goes to the console list only for the service console type; every other
                // type uses the VMkernel list.
                if( Type == PortGroupType.ServiceConsole)
                {
                    networkConfig.ConsoleVnic.Append(NewVnic);
                }
                else
                {
                    networkConfig.Vnic.Append(NewVnic);
                }
            }

            // A null NewVSwitch means the port group is added to an existing switch.
            if (NewVSwitch != null)
            {
                // If there aren't any bridges in the IBondBridge, we might as well remove
                // the IBondBridge.  Otherwise it could be a problem on VC if there is one
                // created but not needed.
                VirtualSwitch.BondBridge bondBridge = (VirtualSwitch.BondBridge) NewVSwitch.Spec.Bridge;
                if (bondBridge != null && bondBridge.NicDevice.Count == 0)
                {
                    NewVSwitch.Spec.Bridge = null;
                }
                networkConfig.Vswitch.Append(NewVSwitch);

            }

            return mNetworkSystem.UpdateNetworkConfig(networkConfig, "modify");
        }
        #endregion DoFinish()

        #region WizardPanel Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if( disposing )
            {
                if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddEthernetVSwitchWizard));
			this.pnlHeading.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// picWatermark
			// 
			this.picWatermark.Location = ((System.Drawing.Point)(resources.GetObject("picWatermark.Location")));
            this.picWatermark.Name = "picWatermark";
			// 
			// tocTOC
			// 
			this.tocTOC.Name = "tocTOC";
			this.tocTOC.Size = ((System.Drawing.Size)(resources.GetObject("tocTOC.Size")));
			// 
			// pnlHeading
			// 
			this.pnlHeading.Name = "pnlHeading";
			this.pnlHeading.Size = ((System.Drawing.Size)(resources.GetObject("pnlHeading.Size")));
			// 
			// lblTitle
			// 
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
			// 
			// lblSubtitle
			// 
			this.lblSubtitle.Name = "lblSubtitle";
			this.lblSubtitle.Size = ((System.Drawing.Size)(resources.GetObject("lblSubtitle.Size")));
			// 
			// mGrayText
			// 
			this.mGrayText.Location = ((System.Drawing.Point)(resources.GetObject("mGrayText.Location")));
			this.mGrayText.Name = "mGrayText";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = ((System.Drawing.Point)(resources.GetObject("pnlButtons.Location")));
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = ((System.Drawing.Size)(resources.GetObject("pnlButtons.Size")));
			// 
			// btnBack
			// 
			this.btnBack.Location = ((System.Drawing.Point)(resources.GetObject("btnBack.Location")));
			this.btnBack.Name = "btnBack";
			// 
			// btnNext
			// 
			this.btnNext.Location = ((System.Drawing.Point)(resources.GetObject("btnNext.Location")));
			this.btnNext.Name = "btnNext";
			// 
			// BtnCancel
			// 
			this.BtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("BtnCancel.Location")));
            this.BtnCancel.Name = "BtnCancel";
			// 
			// pnlPage
			// 
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = ((System.Drawing.Size)(resources.GetObject("pnlPage.Size")));
            // 
            // AddEthernetVSwitchWizard
            // 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AddEthernetVSwitchWizard";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.pnlHeading.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion //End of Windows Form Designer generated code
        #endregion //End of WizardPanel Code

		/// <summary>
		/// Switches the Next button caption between the continue text and the finish text,
		/// depending on the summary page's check box.
		/// </summary>
		private void mSummaryPg_ContinueChecked(bool bChecked)
		{
			if (bChecked)
			{
				btnNext.Text = Resource.GetString("AddNetworkingWizard.AddEthernetVSwitchWizard.AndNext");
			}
			else
			{
				btnNext.Text = Resource.GetString("VCWz.WizardFinishPage.TocEntry");
			}
		}
	}
}
