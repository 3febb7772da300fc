/*
 * Runs a table-of-contents wizard that builds one of three results, chosen by the NWzModes value
 * passed at construction: a new virtual machine ConfigSpec, a CloneSpec for cloning or deploying
 * an existing VM, or a configuration imported from an OVF envelope. AddPages fixes a default page
 * order, then skips, injects and rethreads pages for the mode. Pages report each choice through
 * the Establish* methods, which fill the mOut* fields and the clone spec and reshape the page
 * thread to match. Choosing a cluster or pin host loads environment constraints, and those drive
 * device creation into mOutConfig.DeviceChange, with mNextKey handing out device keys. OKToFinish
 * completes the spec for the mode, and SetTaskAction turns it into a Clone or CreateVm method
 * action whose argument order InitFromScheduledTaskSpec reads back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Vmomi;
using Vmomi.Action;
using Vmomi.Vm;
using Vmomi.Vm.Device;
using VmomiSupport;
using VpxClientCommon;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure.Utils;

using VpxClient.Common;
using VpxClient.VMConfig.HWzInternals;
using VpxClient.VMMigration;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.VMConfig {	// namespace name must not be identical with "VMConfig.VirtualMachine" because this namespace is used with "VpxClient.VMConfig.NWz.SelectSource.VirtualMachine".

	/// <summary>
	/// The base wizard supplies the page list mPages, the navigation buttons, the table of contents
	/// and the task hooks overridden below.
	/// </summary>
	public class NWz : SchedulableTocWizard {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each mDefault* field presets one wizard step, and its mForce* flag makes the preset
        /// binding. AddPages and PreviewCluster establish the forced presets and hide their pages,
        /// and Run checks that all forced entities lie in one datacenter.
        /// </summary>
        public ComputeResource mDefaultCluster;
        public bool mForceCluster;
        public HostSystem mDefaultPinHost;
        public bool mForcePinHost;
        public ResourcePool mDefaultResourceGroup;
        public bool mForceResourceGroup;
        public Folder mDefaultFolder;
        public bool mForceFolder;
        public DatastoreInfo mDefaultDatastore;
        public bool mForceDatastore;
        /// <summary>
        /// The datacenter the caller starts from. Run copies it into mOutDatacenter and may replace
        /// both with the datacenter found by the cross-check.
        /// </summary>
        public Datacenter mInDatacenter;

        /// <summary>
        /// A datastore preset given by name only. RetrieveConstraints looks it up in the config
        /// target only while mDefaultDatastore is still null, so an explicit DatastoreInfo takes
        /// precedence.
        /// </summary>
        public String mDefaultDatastoreName = String.Empty;

        /// <summary>
        /// Holds the pages that DisablePage marked incomplete, so that EnablePage marks exactly
        /// those complete again.
        /// </summary>
        protected List<TocWzPage> mCompletePages = new List<TocWzPage>();
        protected NWzModes mMode;

        /// <summary>
        /// Shares mVirtualMachineArray with the wizard. The second constructor and
        /// EstablishOriginalVm keep both pointing at the same array instance.
        /// </summary>
        MigrationValidator mMigrationValidator = new MigrationValidator();

        bool mIsDestinationTemplate = false;

        ToolTip mToolTipper;

        /// <summary>
        /// Written through the Target property so that OVF import mode can move the datastore page
        /// whenever the target changes.
        /// </summary>
        ConfigTarget mConfigTarget;
        protected ConfigOption mOptions;
        NetworkArray mNetworks;
        /// <summary>
        /// RetrieveConstraints fetches this only when it is null. EstablishPinHost clears it when
        /// the pin host is cleared, so the next host choice fetches a new one.
        /// </summary>
        protected EnvironmentBrowser mEnvironmentBrowser = null;
        protected Vmomi.Host.DatastoreBrowser mDSBrowser = null;
        protected ConfigSpec mOutConfig;
        protected Datacenter mOutDatacenter;
        protected Folder mOutFolder;
        protected ComputeResource mOutCluster;
        protected HostSystem mOutPinHost;
        protected ResourcePool mOutPool;
        protected DatastoreInfo mOutDatastore;
        VirtualMachineArray mVirtualMachineArray;
        /// <summary>
        /// Starts on the typical path. ChangeNewType switches it, and CreateSCSIControllers,
        /// EstablishGOS and OKToFinish branch on it.
        /// </summary>
        protected bool mTypical = true;

        protected PrivilegeHelper mPrivileges;
        protected String mTargetName;
        protected Vmomi.VirtualMachine mOriginal;
        protected Vmomi.Vm.CloneSpec mCloneSpec;
        /// <summary>
        /// When true, the Next button on the last page reads Continue instead of Finish.
        /// FinishIsContinue and DoNewPage apply the caption.
        /// </summary>
        protected bool mFinishIsContinue = false;

        protected System.Drawing.SizeF mScalingSize = new System.Drawing.SizeF(1, 1);

        private VirtualInfrastructure.Ovf.OvfVirtualHardwareSection mOvfHardware;
        protected bool mDeployFromVmx = false;

        private string mImportFile;
        private string mImportUrl;

        /// <summary>
        /// Extra IDE controller specs added by CreateFakeIDEControllers, so that the disk pages'
        /// IDE bus manager sees controllers keyed by IDE0Key and IDE1Key. DestroyFakeIDEControllers
        /// removes them on the custom finish path.
        /// </summary>
        private VirtualDeviceSpec mFakeIDE0Spec;
        private VirtualDeviceSpec mFakeIDE1Spec;

        #region Pages

        /// <summary>
        /// Each page is created once in the constructor and listed in AddPages. After that, the
        /// mode and the user's choices change only which pages are reachable and in what order.
        /// </summary>
        protected NWzSourceVMPage mSelectSourceVM;
        protected NWzImportSource mPageImportFile;
        protected NWzImportVmtnPage mPageImportVmtn;
        protected NWzImportDetailsPage mPageImportDetails;
        protected NWzImportLicensePage mPageImportLicense;
        protected NWzNewTypePage mPageNewType;
        protected NWzNameLocPage mPageNameLoc;
        protected NWzHostClusterPage mPageHostCluster;
        protected NWzHostPinPage mPageHostPin;
        protected NWzResGrpPage mPageResGrp;
		protected NWzDatastorePage mPageDatastore;
		protected NWzGOSPage mPageGOS;
        protected NWzCPUPage mPageCPUs;
		protected NWzMemoryPage mPageMemory;
        protected NWzTypicalNICPage mPageTypicalNIC;
        protected NWzSCSICtlr mPageSCSICtlr;
        protected BWzVDiskCapPage mPageDiskCap;
        protected NWzNetworkMapping mPageNetworkMapping;
        protected NWzCustomizePage mPageCustomize;
        protected NWzCustomizeInputPage mPageCustInput;
        protected NWzSummaryPage mPageSummary;

        #endregion

        #region Properties
        public NWzModes Mode {
            get {
                return mMode;
            }
        }

        public bool IsDestinationTemplate {
            get {
                return mIsDestinationTemplate;
            }
            set {
                mIsDestinationTemplate = value;
            }
        }

        public ConfigTarget Target
        {
            get
            {
                return mConfigTarget;
            }
            // Outside OVF import the setter only stores the value. In import mode it also decides
            // whether the datastore page is shown and where it sits.
            protected set
            {
                mConfigTarget = value;
                if (Mode == NWzModes.OvfImport)
                {
                    // With no config target there is nothing to choose from, so the datastore page
                    // is hidden.
                    if (mConfigTarget == null)
                    {
                        if (mPages.IsReachable(mPageDatastore))
                        {
                            mPages.SkipPage(mPageDatastore);
                        }
                    }
                    else if (NWzDatastorePage.GetDatastores(mConfigTarget).Count < 2)
                    {
                        if (mPages.IsReachable(mPageDatastore))
                        {
                            mPages.SkipPage(mPageDatastore);
                        }
                        // With zero or one datastore the page stays hidden and the choice is made
                        // here: one datastore is established, none establishes null.
                        // EstablishDatastore asserts that a cluster is already chosen.
                        DatastoreInfoArray datastores = NWzDatastorePage.GetDatastores(mConfigTarget);
                        EstablishDatastore(datastores.Count > 0 ? datastores[0] : null);
                    }
                    else
                    {
                        // Skipping and then re-injecting moves the page, so it ends up right after
                        // the last reachable placement page. Example: if the resource pool page is
                        // skipped but the host pin page is reachable, the datastore page is
                        // injected after the pin page. If none of them is reachable, it follows
                        // the name and location page.
                        if (mPages.IsReachable(mPageDatastore))
                        {
                            mPages.SkipPage(mPageDatastore);
                        }

                        if (mPages.IsReachable(mPageResGrp))
                        {
                            mPages.InjectPage(mPageDatastore, mPageResGrp);
                        }
                        else if (mPages.IsReachable(mPageHostPin))
                        {
                            mPages.InjectPage(mPageDatastore, mPageHostPin);
                        }
                        else if (mPages.IsReachable(mPageHostCluster))
                        {
                            mPages.InjectPage(mPageDatastore, mPageHostCluster);
                        }
                        else
                        {
                            mPages.InjectPage(mPageDatastore, mPageNameLoc);
                        }
                    }
                    // Refreshes the table of contents after any of the reshaping above.
                    RepopulateToc();
                }
            }
        }

        public ConfigOption Options {
            get {
                return mOptions;
            }
        }

        public NetworkArray Networks {
            get {
                return mNetworks;
            }
            // As with Target, this stores the value and, only in OVF import mode, decides where
            // the network mapping page goes.
            protected set {
                mNetworks = value;
                if (mMode == NWzModes.OvfImport)
                {
                    // A null network list or a single network leaves nothing to map, so the
                    // mapping page is hidden.
                    if (mNetworks == null)
                    {
                        if (mPages.IsReachable(mPageNetworkMapping))
                        {
                            mPages.SkipPage(mPageNetworkMapping);
                        }
                    }
                    else if (mNetworks.Count == 1)
                    {
                        if (mPages.IsReachable(mPageNetworkMapping))
                        {
                            mPages.SkipPage(mPageNetworkMapping);
                        }
                    }
                    else
                    {
                        // The page is moved by skipping and re-injecting it after the first
                        // reachable of these: datastore, resource pool, host pin, host/cluster,
                        // with name and location as the fallback. Example: with the datastore page
                        // reachable, network mapping comes directly after it.
                        if (mPages.IsReachable(mPageNetworkMapping))
                        {
                            mPages.SkipPage(mPageNetworkMapping);
                        }

                        if (mPages.IsReachable(mPageDatastore))
                        {
                            mPages.InjectPage(mPageNetworkMapping, mPageDatastore);
                        }
                        else if (mPages.IsReachable(mPageResGrp))
                        {
                            mPages.InjectPage(mPageNetworkMapping, mPageResGrp);
                        }
                        else if (mPages.IsReachable(mPageHostPin))
                        {
                            mPages.InjectPage(mPageNetworkMapping, mPageHostPin);
                        }
                        else if (mPages.IsReachable(mPageHostCluster))
                        {
                            mPages.InjectPage(mPageNetworkMapping, mPageHostCluster);
                        }
                        else
                        {
                            mPages.InjectPage(mPageNetworkMapping, mPageNameLoc);
                        }
                    }
                    RepopulateToc();
                }
            }
        }

        public EnvironmentBrowser EnvBrowser
		{
			get
			{
				return mEnvironmentBrowser;
			}
            set
            {
                mEnvironmentBrowser = value;
            }
		}

        protected Vmomi.Host.DatastoreBrowser DSBrowser
        {
            get
            {
                return mDSBrowser;
            }
        }

        public ConfigSpec OutConfig
		{
			get
			{
                return mOutConfig;
			}
		}

        public Datacenter OutDatacenter
        {
            get
            {
                return mOutDatacenter;
            }
            set
            {
                mOutDatacenter = value;
            }
        }
        public Folder OutFolder
        {
            get
            {
                return mOutFolder;
            }
        }

        public ComputeResource OutCluster {
            get {
                return mOutCluster;
            }
        }

        public HostSystem OutPinHost {
            get {
                return mOutPinHost;
            }
        }

        public ResourcePool OutResPool
        {
            get
            {
                return mOutPool;
            }
        }

        public DatastoreInfo OutDatastore
        {
            get
            {
                return mOutDatastore;
            }
        }

        public MigrationValidator MigrationValidator
        {
            get
            {
                return mMigrationValidator;
            }
            set
            {
                mMigrationValidator = value;
            }
        }

        public VirtualMachineArray VirtualMachines
        {
            get
            {
                return mVirtualMachineArray;
            }
            set
            {
                mVirtualMachineArray = value;
            }
        }

        public PrivilegeHelper Privileges {
            get {
                return mPrivileges;
            }
        }

        public String OutTargetName
        {
            get
            {
                return mTargetName;
            }
            set {
                mTargetName = value;
            }
        }

        public Vmomi.VirtualMachine OriginalVM
        {
            get
            {
                return mOriginal;
            }
        }

        public Vmomi.Vm.CloneSpec OutCloneSpec {
            get {
                return mCloneSpec;
            }
        }

        public bool IsTypical {
            get {
                return mTypical;
            }
        }


        public bool FinishIsContinue {
            get {
                return mFinishIsContinue;
            }
            // Only the caption of the last page changes here. If the user is on another page,
            // DoNewPage applies the Continue caption on arrival at the last page.
            set {
                if (mFinishIsContinue != value) {
                    if (!mPages.HasNext()) {
                        if (value)
                            btnNext.Text = VpxClient.Common.Localization.Resource.GetString("NWz.Continue.Caption");
                        else
                            btnNext.Text = VpxClient.Common.Localization.Resource.GetString("NWz.Finish.Caption");
                    }
                    mFinishIsContinue = value;
                }
            }
        }

        private VirtualInfrastructure.Ovf.OvfEnvelope mOvfImportEnvelope;

        public VirtualInfrastructure.Ovf.OvfEnvelope OvfImportEnvelope
        {
            get
            {
                return mOvfImportEnvelope;
            }
            set
            {
                // A new envelope invalidates any hardware section derived from the previous one.
                mOvfImportEnvelope = value;
                mOvfHardware = null;
                // The license page is injected after the details page only when the envelope has
                // EULA sections. A null envelope, or one without EULA sections, hides the page.
                // The reachability checks stop repeated assignments from injecting or skipping
                // twice.
                if (mOvfImportEnvelope != null && mOvfImportEnvelope.GetEulaSections().Count != 0)
                {
                    if (!mPages.IsReachable(mPageImportLicense))
                    {
                        mPages.InjectPage(mPageImportLicense, mPageImportDetails);
                    }
                }
                else
                {
                    if (mPages.IsReachable(mPageImportLicense))
                    {
                        mPages.SkipPage(mPageImportLicense);
                    }
                }
            }
        }

        public VirtualInfrastructure.Ovf.OvfVm OvfImportVm
        {
            get
            {
                // Returns null when no envelope is loaded, or when its top entity is not a single
                // OvfVm.
                if (mOvfImportEnvelope == null)
                {
                    return null;
                }
                return mOvfImportEnvelope.Entity as VirtualInfrastructure.Ovf.OvfVm;
            }
        }

        public VirtualInfrastructure.Ovf.OvfVirtualHardwareSection OvfImportHardware
        {
            get
            {
                return mOvfHardware;
            }
            set
            {
                mOvfHardware = value;
            }
        }
        
        public bool DeployFromVmx
        {
            get
            {
                return mDeployFromVmx;
            }
            set
            {
                mDeployFromVmx = value;
            }
        }

        public string ImportFile
        {
            get
            {
                return mImportFile;
            }
            set
            {
                mImportFile = value;
            }
        }
        public string ImportUrl
        {
            get
            {
                return mImportUrl;
            }
            set
            {
                mImportUrl = value;
            }
        }

        public SizeF ScalingSize {
            get {
                return mScalingSize;
            }
        }

        #endregion

        /// <summary>
        /// Source of keys for new devices. Each use takes the current value and then decrements it,
        /// so keys stay negative and distinct: the first device created gets -42, the next -43, and
        /// so on.
        /// </summary>
        protected int mNextKey = -42;

        /// <summary>
        /// The disk pages of the custom path. AddPages adds them after the disk capacity page, and
        /// ChangeNewType and the thread-changed handler thread them after the SCSI page.
        /// </summary>
        VirtualDiskLoopPages mVirtualDiskPages = new VirtualDiskLoopPages();

        /// <summary>
        /// Set by RetrieveConstraints: true when the constraints came from a host inside a
        /// ClusterComputeResource, false otherwise. The value is passed to ConfigEditor.
        /// </summary>
        bool _clusterHasHost = true;

        /// <summary>
        /// Builds every page against this wizard before AddPages lists them, and starts mOutConfig
        /// as an empty spec. This constructor leaves mVirtualMachineArray null, so
        /// EstablishOriginalVm does not record a source VM in wizards built only through it.
        /// </summary>
        public NWz(NWzModes m) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

            Service = (VmomiSupport.Service)Globals.Vmomi.Service;
			// Scale factor per axis from the designer's base size to the autoscale dimensions.
			// Equal sizes on an axis give a factor of 1.
			mScalingSize = new System.Drawing.SizeF(AutoScaleBaseSize.Width/AutoScaleDimensions.Width, AutoScaleBaseSize.Height/AutoScaleDimensions.Height);
            mTocWidth = 170;
            mHelpFileName = VpxClient.Common.Constants.HELP_FILE_NAME;
            mWzContextHelpID = 1000;

            mMode = m;

            mSelectSourceVM = new NWzSourceVMPage(this);

            mPageImportFile = new NWzImportSource(this);
            mPageImportVmtn = new NWzImportVmtnPage(this);
            mPageImportDetails = new NWzImportDetailsPage(this);
            mPageImportLicense = new NWzImportLicensePage(this);

            mPageNewType = new NWzNewTypePage(this);
            mPageHostCluster = new NWzHostClusterPage(this);
            mPageHostPin = new NWzHostPinPage(this);
            mPageResGrp = new NWzResGrpPage(this);
            mPageNameLoc = new NWzNameLocPage(this);
            mPageDatastore = new NWzDatastorePage(this);
            mPageGOS = new NWzGOSPage(this);
            mPageCPUs = new NWzCPUPage(this);
            mPageMemory = new NWzMemoryPage(this);
            mPageTypicalNIC = new NWzTypicalNICPage(this);
            mPageSCSICtlr = new NWzSCSICtlr(this);
            mPageDiskCap = new BWzVDiskCapPage(this);
            mPageNetworkMapping = new NWzNetworkMapping(this);
            mPageCustomize = new NWzCustomizePage(this);
            mPageCustInput = new NWzCustomizeInputPage(this);
            mPageSummary = new NWzSummaryPage(this);

            InitOutConfig();

            mOriginal = null;

            Service = (VmomiSupport.Service)Globals.Vmomi.Service;

            // The disk pages are created here, but they get a VirtualContext only when the custom
            // path creates SCSI controllers.
            mVirtualDiskPages.CreatePages(this);

            // Normal mode keeps the caption taken from the form's resources.
            if (m == NWzModes.Clone) {
                Text = VpxClient.Common.Localization.Resource.GetString("NWz.Caption.Clone");
            } else if (m == NWzModes.Deploy) {
                Text = VpxClient.Common.Localization.Resource.GetString("NWz.Caption.Deploy");
            } else if (m == NWzModes.OvfImport) {
                Text = VpxClient.Common.Localization.Resource.GetString("NWz.Caption.Import");
            }
        }
        /// <summary>
        /// Used for Deploy or Clone with a given source VM. If the source is null, the
        /// source-selection page stays in the thread so that EstablishOriginalVm can supply the VM
        /// later.
        /// </summary>
        public NWz(NWzModes m, Vmomi.VirtualMachine o) : this(m) {
            VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

            VpxDebug.Assert(m == NWzModes.Deploy || m == NWzModes.Clone);

            mOriginal = o;

            // The clone spec starts powered off, not as a template, and with an empty relocate
            // spec. EstablishPinHost, EstablishResourceGroup, EstablishDatastore and
            // EstablishDiskMap fill that relocate spec in.
            mCloneSpec = new Vmomi.Vm.CloneSpec();
            mCloneSpec.PowerOn = false;
            mCloneSpec.Template = false;
            mCloneSpec.Location = new Vmomi.Vm.RelocateSpec();

            mGrayText.Text = "";
            mTocWidth = 152;
            Service = (VmomiSupport.Service)Globals.Vmomi.Service;

            if (m == NWzModes.Clone) {
                Text = VpxClient.Common.Localization.Resource.GetString("NWz.Caption.Clone");
            } else {
                Text = VpxClient.Common.Localization.Resource.GetString("NWz.Caption.Deploy");
            }

            // Only this constructor creates the VM array, and the migration validator receives the
            // same instance. A null source leaves the array empty until EstablishOriginalVm
            // appends to it.
            mVirtualMachineArray = new VirtualMachineArray();
            if (null != mOriginal) {
                mVirtualMachineArray.Append(mOriginal);
            }
            mMigrationValidator.VirtualMachineArray = mVirtualMachineArray;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWz));
            this.mToolTipper = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).BeginInit();
            this.pnlHeading.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // picWatermark
            // 
            resources.ApplyResources(this.picWatermark, "picWatermark");
            // 
            // tocTOC
            // 
            resources.ApplyResources(this.tocTOC, "tocTOC");
            // 
            // pnlHeading
            // 
            resources.ApplyResources(this.pnlHeading, "pnlHeading");
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            // 
            // lblSubtitle
            // 
            resources.ApplyResources(this.lblSubtitle, "lblSubtitle");
            // 
            // mGrayText
            // 
            resources.ApplyResources(this.mGrayText, "mGrayText");
            this.mGrayText.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            // 
            // pnlPage
            // 
            resources.ApplyResources(this.pnlPage, "pnlPage");
            // 
            // NWz
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "NWz";
            this.NextEnabled = true;
            ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).EndInit();
            this.pnlHeading.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Interface methods
        /// <summary>
        /// Folds one possibly forced entity into the running datacenter dc. An unforced entity
        /// returns true and leaves dc unchanged, and a forced null entity fails. The first forced
        /// entity seen while dc is null sets dc to its datacenter; a later one fails if its
        /// datacenter differs. Example: a forced folder in datacenter A sets dc to A, then a forced
        /// cluster in datacenter B fails and asserts with both names.
        /// </summary>
        protected bool CrossCheckDatacenters(ref Datacenter dc, bool bForce, ManagedEntity entity) {
            if (bForce) {
                String errMsg = String.Empty;
                if (entity == null) {
                    errMsg = "Forced entity is null in NWz.Run()";
                }
                else {
                    Datacenter mine = Globals.Vmomi.Service.Inventory.DatacenterFor[entity];
                    if (dc == null) {
                        dc = mine;
                    }
                    else if (mine != dc) {
                        errMsg = "Crosscheck failure: Established datacenter " + dc +
                                    " does not match datacenter for " + entity.Suid + ", " + mine + ".";
                    }
                }
                VpxDebug.Assert(errMsg == String.Empty, errMsg, errMsg);
                return errMsg == String.Empty;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp; so that every forced entity is checked and asserted
        /// even after one fails. The final &amp;&amp; means the base wizard runs only when all
        /// checks passed.
        /// </summary>
        public override bool Run(Form parent) {
            bool capable = true;
            
            mOutDatacenter = mInDatacenter;

            // Debug-only checks that the defaults are entities the user has the needed privilege
            // on. They do not change the result.
            if (null != mDefaultFolder) {
                VpxDebug.Assert(VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(mDefaultFolder,
                        PrivilegeIds.VirtualMachine.Inventory.Create), "Specified default folder doesn't have Create privilege");
            }

            if (null != mDefaultResourceGroup) {
                VpxDebug.Assert(VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(mDefaultResourceGroup,
                        PrivilegeIds.Resource.AssignVMToPool), "SPecified default resource pool doesn't have AssignVMToPool privilege");
            }

            // In a single-host inventory the incoming datacenter is used without any cross-check.
            if (!Globals.Vmomi.Service.Inventory.IsSingleHost) {
                // Handle datacenter crosschecking first, so we have the datacenter inventory object available for
                // subsequent operations.
                Datacenter dcRef = mInDatacenter;
                capable &= CrossCheckDatacenters(ref dcRef, mForceFolder, mDefaultFolder);
                capable &= CrossCheckDatacenters(ref dcRef, mForceCluster, mDefaultCluster);
                capable &= CrossCheckDatacenters(ref dcRef, mForcePinHost, mDefaultPinHost);
                capable &= CrossCheckDatacenters(ref dcRef, mForceResourceGroup, mDefaultResourceGroup);
                mInDatacenter = dcRef;
                mOutDatacenter = dcRef;
            }

            return (capable && base.Run(parent));
		}
		#endregion

		#region Member data of interest
        public HardwareSettings mHardware = new HardwareSettings();

        /// <summary>
        /// Hardware choices collected by the pages in Normal mode and read back when devices are
        /// built. This covers the guest OS, the IDE controller keys, the SCSI count and bus
        /// managers, the NIC options per card type and up to four NIC slots.
        /// </summary>
        public class HardwareSettings {
            public GuestOsDescriptor GOS;
            public int IDE0Key;
            public int IDE1Key;
            public int maxSCSI;
            public BusNodeManager bmgr;
            public BusNodeManager bmgrIDE;
            public VirtualPCNet32Option OptionVlance;
            public VirtualVmxnetOption OptionVmxnet;
            public VirtualE1000Option OptionE1000;
            public VirtualVmxnet2Option OptionVmxnet2;
            public Type NIC1Type;
            public Type NIC2Type;
            public Type NIC3Type;
            public Type NIC4Type;

            /// <summary>
            /// Maps a NIC device type to the option for that card type. Any type not listed asserts
            /// and returns null.
            /// </summary>
            public VirtualEthernetCardOption NICOption(Type NICType) {
                if (NICType == typeof(VirtualPCNet32)) {
                    return OptionVlance;
                } else if (NICType == typeof(VirtualVmxnet)) {
                    return OptionVmxnet;
                } else if (NICType == typeof(VirtualE1000)) {
                    return OptionE1000;
                } else if (NICType == typeof(VirtualVmxnet2)) {
                    return OptionVmxnet2;
                } else {
                    VpxDebug.Assert(false, "Unrecognized NIC type in NICOption()");
                    return null;
                }
            }

            /// <summary>
            /// Only the first NICcount slots become devices in DoNicSettings, and never more than
            /// four. A slot's name is the network used for its backing.
            /// </summary>
            public int NICcount = 1;
            public String NIC1Name = String.Empty;
            public bool NIC1Connect = true;
            public String NIC2Name = String.Empty;
            public bool NIC2Connect = true;
            public String NIC3Name = String.Empty;
            public bool NIC3Connect = true;
            public String NIC4Name = String.Empty;
            public bool NIC4Connect = true;
        }
        #endregion

		#region Methods
        /// <summary>
        /// The order pages are added in here is the default thread. Mode handling afterwards hides
        /// or reroutes pages, and Initialize must run before that.
        /// </summary>
        public override void AddPages() {
            mPages.Preallocate(30);

            mPages.AddPage(mSelectSourceVM);

            mPages.AddPage(mPageImportFile);
            mPages.AddPage(mPageImportVmtn);
            mPages.AddPage(mPageImportDetails);
            mPages.AddPage(mPageImportLicense);

            mPages.AddPage(mPageNewType);
            mPages.AddPage(mPageNameLoc);
            mPages.AddPage(mPageHostCluster);
            mPages.AddPage(mPageHostPin);
            mPages.AddPage(mPageResGrp);
            mPages.AddPage(mPageDatastore);
            mPages.AddPage(mPageGOS);
            mPages.AddPage(mPageCPUs);
            mPages.AddPage(mPageMemory);
            mPages.AddPage(mPageTypicalNIC);
            mPages.AddPage(mPageSCSICtlr);
            mPages.AddPage(mPageDiskCap);
            // In the default order, the disk loop pages sit between the disk capacity page and the
            // network mapping page.
            foreach (TocWzPage page in mVirtualDiskPages.GetPages()) {
                mPages.AddPage(page);
            }
            mPages.AddPage(mPageNetworkMapping);
            mPages.AddPage(mPageCustomize);
            mPages.AddPage(mPageCustInput);
            mPages.AddPage(mPageSummary);

            // After peing defined, but before fancy skipping and forcing operations
            mPages.Initialize();

            // Normal mode starts on the typical path, which threads the NIC page to the disk
            // capacity page. It hides all source, import, network mapping and customization pages.
            if (mMode == NWzModes.Normal) {
                ChangeNewType(true);
                mPages.SkipPage(mSelectSourceVM);
                mPages.SkipPage(mPageImportFile);
                mPages.SkipPage(mPageImportVmtn);
                mPages.SkipPage(mPageImportDetails);
                mPages.SkipPage(mPageImportLicense);
                mPages.SkipPage(mPageNetworkMapping);
                mPages.SkipPage(mPageCustomize);
                mPages.SkipPage(mPageCustInput);
            } else if (mMode == NWzModes.OvfImport) {
                mPages.SkipPage(mSelectSourceVM);
                mPages.SkipPage(mPageNewType);
                mPages.Rethread(mPageDatastore, mPageNetworkMapping);
                mPages.SkipPage(mPageCustomize);
                mPages.SkipPage(mPageCustInput);
            } else if (mMode == NWzModes.Deploy || mMode == NWzModes.Clone) {
                mPages.SkipPage(mPageImportFile);
                mPages.SkipPage(mPageImportVmtn);
                mPages.SkipPage(mPageImportDetails);
                mPages.SkipPage(mPageImportLicense);
                mPages.SkipPage(mPageNewType);
                if (mOriginal != null) {
                    mPages.SkipPage(mSelectSourceVM);
                }
                mPages.SkipPage(mPageNetworkMapping);
                mPages.Rethread(mPageDatastore, mPageCustomize);
            }

            // Forced presets are applied once the mode's thread is in place. EstablishCluster
            // loads constraints, which can cancel the dialog if they are unavailable.
            if (mForceCluster) {
                EstablishCluster(mDefaultCluster);
            }

            if (mForcePinHost) {
                VpxDebug.Assert(mForceCluster);

                // A forced pin host is applied only when the forced cluster would ask for one.
                // Otherwise it is logged and ignored, and the pin page stays as PreviewCluster
                // left it.
                if (ClusterNeedsPin(mDefaultCluster)) {
                    EstablishPinHost(mDefaultPinHost);
                    mPages.SkipPage(mPageHostPin);
                } else {
                    Log.Trace("NWz: Ignoring ForcePinHost because cluster doesn't need it.");
                }
            }

            // EstablishCluster applies the forced resource group itself; this only checks the
            // precondition.
            if (mForceResourceGroup) {
                VpxDebug.Assert(mForceCluster);
            }

            // A forced datastore is established directly and its page is hidden.
            if (mForceDatastore) {
                EstablishDatastore(mDefaultDatastore);
                mPages.SkipPage(mPageDatastore);
            }
        }

        /// <summary>
        /// Rebuilds the summary list from scratch. Normal mode lists the placement pages by hand,
        /// including the pin host only when the chosen cluster needs one, then lets every page from
        /// the guest OS page onward add items. Import lists its pages by hand, including the VMTN
        /// page only when it is reachable. Clone and Deploy start with the source VM and then walk
        /// from the name page onward.
        /// </summary>
        public override void AccumulateSummary(ListView list) {
            list.BeginUpdate();
            list.Items.Clear();
            // On Finish, go through wizard pages to generate a summary
            if (mMode == NWzModes.Normal) {
                mPageNameLoc.AddSummaryItems(list);
                mPageHostCluster.AddSummaryItems(list);
                if (this.ClusterNeedsPin(mOutCluster)) {
                    mPageHostPin.AddSummaryItems(list);
                }
                mPageResGrp.AddSummaryItems(list);
                mPageDatastore.AddSummaryItems(list);
                PageList.PageListDelegate Summarizer = new PageList.PageListDelegate(base.Summarizer);
                mPages.ForAllFrom(mPageGOS, Summarizer, list);
            } else if (mMode == NWzModes.OvfImport) {
                mPageImportFile.AddSummaryItems(list);
                if (mPages.IsReachable(mPageImportVmtn))
                {
                    mPageImportVmtn.AddSummaryItems(list);
                }
                mPageImportDetails.AddSummaryItems(list);
                mPageNameLoc.AddSummaryItems(list);
                mPageHostCluster.AddSummaryItems(list);
                if (this.ClusterNeedsPin(mOutCluster)) {
                    mPageHostPin.AddSummaryItems(list);
                }
                mPageDatastore.AddImportSummaryItems(list);
                mPageNetworkMapping.AddSummaryItems(list);
            } else {
                mSelectSourceVM.AddSummaryItems(list);
                PageList.PageListDelegate Summarizer = new PageList.PageListDelegate(base.Summarizer);
                mPages.ForAllFrom(mPageNameLoc, Summarizer, list);
            }
			list.EndUpdate();
		}

        /// <summary>
        /// Loads constraints for a compute resource as a whole, with no specific host.
        /// </summary>
        private void RetrieveConstraints(ComputeResource cluster) {
            RetrieveConstraints(cluster, null);
        }

        /// <summary>
        /// Loads networks, environment browser, config target, config options and datastore browser
        /// for a cluster or a pin host, showing a wait cursor meanwhile. If the browser, target or
        /// options is missing, it shows an error and sets DialogResult to Cancel. Callers detect
        /// that by checking the same three fields again.
        /// </summary>
        private void RetrieveConstraints(ComputeResource cluster, HostSystem host) {
            try {
                Cursor = Cursors.WaitCursor;

                try {
                    // A host's network list takes precedence over the cluster's. A missing
                    // permission leaves Networks unchanged and is only logged.
                    if (host != null) {
                        Networks = host.GetNetwork();
                    } else if (cluster != null) {
                        Networks = cluster.GetNetwork();
                    }
                } catch (Vmomi.Fault.NoPermission) {
                    Log.Trace("No Permissions error to perform Host.GetNetwork or Cluster.GetNetwork");
                }

                // An existing browser is reused, and the assert expects that only for clusters.
                // Otherwise the browser comes from the compute resource.
                if (mEnvironmentBrowser != null) {
                    VpxDebug.Assert(cluster is ClusterComputeResource, "Prefetched EB when shouldn't have");
                } else {
                    mEnvironmentBrowser = cluster.GetEnvironmentBrowser();
                }

                if (mEnvironmentBrowser != null) {
                    // Assigning through the Target property, like Networks above, runs the OVF
                    // import page reshaping.
                    Target = mEnvironmentBrowser.QueryConfigTarget(host);
                    mOptions = mEnvironmentBrowser.QueryConfigOption(null, host);
                    // A host inside a cluster supplies its own datastore browser. A standalone
                    // compute resource, or a cluster with no host given, uses the environment
                    // browser's.
                    if (cluster is ClusterComputeResource && host != null) {
                        _clusterHasHost = true;
                        mDSBrowser = host.GetDatastoreBrowser();
                    } else {
                        _clusterHasHost = false;
                        mDSBrowser = mEnvironmentBrowser.GetDatastoreBrowser();
                    }
                } else {
                    Log.Trace("NWz.RetrieveConstraints: No EnvironmentBrowser found!");
                    Target = null;
                    mOptions = null;
                    mDSBrowser = null;
                }

                // Target is checked after assignment, so a null config target from the query is
                // handled like a missing browser.
                if (mEnvironmentBrowser == null || Target == null || mOptions == null) {
                    Dialogs.ShowError(
                        VpxClient.Common.Localization.Resource.GetString("NWz.Quit.NoEnvBrowser"),
                        VpxClient.Common.Localization.Resource.GetString("NWz.ErrorDialog.Caption"));
                    DialogResult = DialogResult.Cancel;
                    return;
                }
            } finally {
                // The finally block restores the cursor on both the success path and the cancel
                // return.
                Cursor = Cursors.Default;
            }

            // Reached only on success, so Target is valid for the name lookup.
            if (mDefaultDatastore == null && mDefaultDatastoreName != String.Empty) {
                mDefaultDatastore = ConfigHelpers.FindDatastoreInfo(Target, mDefaultDatastoreName);
                VpxDebug.Assert(mDefaultDatastore != null, "Unable to find datastore by name");
            }

            // Only Normal mode shows the VM version label, with the longer description as its
            // tooltip. Other modes hide the label.
            if (mMode == NWzModes.Normal) {
                string version;
                string description;
                ConfigHelpers.DescribeVMVersion(mOptions, out version, out description);
                mGrayText.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("NWz.VMVersion.Format"), version);
                mToolTipper.SetToolTip(mGrayText, description);
            } else {
                mGrayText.Hide();
            }
        }

        /// <summary>
        /// Resets the output to an empty ConfigSpec with an empty device change list and file info,
        /// ready for device specs to be appended.
        /// </summary>
        protected void InitOutConfig() {
            mOutConfig = ConfigSpec.NewInstance();
            mOutConfig.DeviceChange = new VirtualDeviceSpecArray();
            mOutConfig.Files = new Vmomi.Vm.FileInfo();
        }

        /// <summary>
        /// Replaces the whole device change list with a default CD-ROM and floppy built from
        /// mOptions and Target, and records the IDE controller keys from the options' default
        /// devices. It first scans the device options for the IDE CD-ROM option, the floppy option
        /// and any IDE disk option, noting which backing kinds each one offers. It needs mOptions
        /// and Target from a successful RetrieveConstraints.
        /// </summary>
        protected void CreateDefaultDevices() {
            VirtualDeviceSpecArray deviceChange = mOutConfig.DeviceChange;
            VirtualCdromOption cdromOption = null;
            VirtualFloppyOption floppyOption = null;
            VirtualDiskOption ideDiskOption = null;
            VirtualCdromOption.RemotePassthroughBackingOption cdRemotePassthroughOption = null;
            VirtualCdromOption.RemoteAtapiBackingOption cdRemoteAtapiOption = null;
            VirtualCdromOption.PassthroughBackingOption cdPassthroughOption = null;
            VirtualCdromOption.AtapiBackingOption cdAtapiOption = null;
            VirtualFloppyOption.RemoteDeviceBackingOption floppyRemoteOption = null;
            VirtualFloppyOption.DeviceBackingOption floppyDeviceOption = null;

            // A later backing of the same kind overwrites an earlier one. The asserts expect at
            // most one IDE CD-ROM option, one floppy option and one IDE disk option.
            foreach (VirtualDeviceOption option in mOptions.HardwareOptions.VirtualDeviceOption) {
                if (option is VirtualCdromOption && option.ControllerType == typeof(VirtualIDEController)) {
                    VpxDebug.Assert(cdromOption == null);
                    cdromOption = option as VirtualCdromOption;
                    foreach (VirtualDeviceOption.BackingOption backing in cdromOption.BackingOption_) {
                        if (backing is VirtualCdromOption.RemotePassthroughBackingOption) {
                            cdRemotePassthroughOption = backing as VirtualCdromOption.RemotePassthroughBackingOption;
                        } else if (backing is VirtualCdromOption.RemoteAtapiBackingOption) {
                            cdRemoteAtapiOption = backing as VirtualCdromOption.RemoteAtapiBackingOption;
                        } else if (backing is VirtualCdromOption.PassthroughBackingOption) {
                            cdPassthroughOption = backing as VirtualCdromOption.PassthroughBackingOption;
                        } else if (backing is VirtualCdromOption.AtapiBackingOption) {
                            cdAtapiOption = backing as VirtualCdromOption.AtapiBackingOption;
                        }
                    }
                } else if (option is VirtualFloppyOption) {
                    VpxDebug.Assert(floppyOption == null);
                    floppyOption = option as VirtualFloppyOption;
                    foreach (VirtualDeviceOption.BackingOption backing in floppyOption.BackingOption_) {
                        if (backing is VirtualFloppyOption.RemoteDeviceBackingOption) {
                            floppyRemoteOption = backing as VirtualFloppyOption.RemoteDeviceBackingOption;
                        } else if (backing is VirtualFloppyOption.DeviceBackingOption) {
                            floppyDeviceOption = backing as VirtualFloppyOption.DeviceBackingOption;
                        }
                    }
                } else if (option is VirtualDiskOption && option.ControllerType == typeof(VirtualIDEController)) {
                    VpxDebug.Assert(ideDiskOption == null);
                    ideDiskOption = option as VirtualDiskOption;
                }
            }

            VpxDebug.Assert(cdromOption != null, "No IDE CD option found!");
            VpxDebug.Assert(floppyOption != null, "No Floppy option found!");

            // Clearing drops every earlier spec, including SCSI controllers and NICs, and the SCSI
            // bus manager is dropped with them. A new cluster or host therefore starts device
            // building over.
            deviceChange.Clear();
            mHardware.bmgr = null;
            // The keys are preset to negative values and replaced by the keys of the IDE
            // controllers on bus 0 and bus 1 among the default devices. The asserts fire if either
            // controller is missing.
            mHardware.IDE0Key = -33;
            mHardware.IDE1Key = -34;
            foreach (VirtualDevice device in mOptions.DefaultDevice) {
                if (device is VirtualIDEController) {
                    VirtualIDEController ide = device as VirtualIDEController;
                    if (ide.BusNumber == 0) {
                        mHardware.IDE0Key = ide.Key;
                    } else if (ide.BusNumber == 1) {
                        mHardware.IDE1Key = ide.Key;
                    }
                }
            }
            VpxDebug.Assert(mHardware.IDE0Key >= 0);
            VpxDebug.Assert(mHardware.IDE1Key >= 0);

            // CD-ROM: prefer remote backings, otherwise use the first host CD-ROM device
            VirtualDevice.BackingInfo cdBacking = null;
            // Within the remote and the host kinds, passthrough comes before ATAPI. The
            // host-backed kinds need a CD-ROM listed on the target and use the first one; with
            // none, cdBacking stays null and no CD-ROM is added.
            if (cdRemotePassthroughOption != null) {
                VirtualCdrom.RemotePassthroughBackingInfo remotePassthrough = VirtualCdrom.RemotePassthroughBackingInfo.NewInstance();
                remotePassthrough.Exclusive = false;
                cdBacking = remotePassthrough;
            } else if (cdRemoteAtapiOption != null) {
                cdBacking = VirtualCdrom.RemoteAtapiBackingInfo.NewInstance();
            } else if (cdPassthroughOption != null) {
                if (Target.CdRom.Count > 0) {
                    VirtualCdrom.PassthroughBackingInfo passthrough = VirtualCdrom.PassthroughBackingInfo.NewInstance();
                    passthrough.Exclusive = false;
                    passthrough.DeviceName = Target.CdRom[0].Name;
                    cdBacking = passthrough;
                }
            } else {
                VpxDebug.Assert(cdAtapiOption != null, "No valid cd backing available");
                if (Target.CdRom.Count > 0) {
                    VirtualCdrom.AtapiBackingInfo atapi = VirtualCdrom.AtapiBackingInfo.NewInstance();
                    atapi.DeviceName = Target.CdRom[0].Name;
                    cdBacking = atapi;
                }
            }

            if (cdBacking != null) {
                VirtualCdrom cdrom = VirtualCdrom.NewInstance();
                cdrom.Key = mNextKey--;
                cdrom.Backing = cdBacking;
                cdrom.Connectable = VirtualDevice.ConnectInfo.NewInstance();
                // Guest control follows the option's default, but the drive is connected neither
                // now nor at power-on.
                cdrom.Connectable.AllowGuestControl = cdromOption.ConnectOption_.AllowGuestControl.DefaultValue;
                cdrom.Connectable.Connected = false;
                cdrom.Connectable.StartConnected = false;
                // If an IDE disk option exists, the CD-ROM goes on the second IDE controller;
                // otherwise it takes unit 0 of the first.
                if (ideDiskOption != null) {
                    cdrom.ControllerKey = mHardware.IDE1Key;
                } else {
                    cdrom.ControllerKey = mHardware.IDE0Key;
                }
                cdrom.UnitNumber = 0;

                VirtualDeviceSpec cdromSpec = VirtualDeviceSpec.NewInstance();
                cdromSpec.Operation_ = VirtualDeviceSpec.Operation.add;
                cdromSpec.Device = cdrom;
                deviceChange.Append(cdromSpec);
            }

            // Floppy: prefer the remote backing, otherwise use the first host floppy device
            VirtualDevice.BackingInfo floppyBacking = null;
            // With no remote option and no host floppy on the target, floppyBacking stays null and
            // no floppy device is added.
            if (floppyRemoteOption != null) {
                floppyBacking = VirtualFloppy.RemoteDeviceBackingInfo.NewInstance();
            } else {
                VpxDebug.Assert(floppyDeviceOption != null, "No valid floppy backing available");
                if (Target.Floppy.Count > 0) {
                    VirtualFloppy.DeviceBackingInfo floppyDevice = VirtualFloppy.DeviceBackingInfo.NewInstance();
                    floppyDevice.DeviceName = Target.Floppy[0].Name;
                    floppyBacking = floppyDevice;
                }
            }

            if (floppyBacking != null) {
                VirtualFloppy floppy = VirtualFloppy.NewInstance();
                floppy.Key = mNextKey--;
                floppy.Backing = floppyBacking;
                floppy.Connectable = VirtualDevice.ConnectInfo.NewInstance();
                floppy.Connectable.AllowGuestControl = floppyOption.ConnectOption_.AllowGuestControl.DefaultValue;
                floppy.Connectable.Connected = false;
                floppy.Connectable.StartConnected = false;

                VirtualDeviceSpec floppySpec = VirtualDeviceSpec.NewInstance();
                floppySpec.Operation_ = VirtualDeviceSpec.Operation.add;
                floppySpec.Device = floppy;
                deviceChange.Append(floppySpec);
            }
        }

        /// <summary>
        /// Adds two IDE controller specs keyed by IDE0Key and IDE1Key, so that devices already
        /// pointing at those keys, such as the CD-ROM, resolve in the IDE bus manager built over
        /// mOutConfig. Any earlier pair is removed first, so repeated calls leave no duplicates.
        /// The specs carry no operation, and DestroyFakeIDEControllers takes them out again.
        /// </summary>
        protected void CreateFakeIDEControllers() {
            if (mFakeIDE0Spec != null || mFakeIDE1Spec != null) {
                DestroyFakeIDEControllers();
            }

            VirtualIDEController ide0 = VirtualIDEController.NewInstance();
            ide0.BusNumber = 0;
            ide0.Key = mHardware.IDE0Key;
            mFakeIDE0Spec = VirtualDeviceSpec.NewInstance();
            mFakeIDE0Spec.Device = ide0;
            mOutConfig.DeviceChange.Append(mFakeIDE0Spec);

            VirtualIDEController ide1 = VirtualIDEController.NewInstance();
            ide1.BusNumber = 1;
            ide1.Key = mHardware.IDE1Key;
            mFakeIDE1Spec = VirtualDeviceSpec.NewInstance();
            mFakeIDE1Spec.Device = ide1;
            mOutConfig.DeviceChange.Append(mFakeIDE1Spec);

            // The IDE bus manager is built only after both controllers are in the list.
            mHardware.bmgrIDE = new BusNodeManager(mOutConfig, 0, null);
        }

        /// <summary>
        /// Removes only the exact spec objects that CreateFakeIDEControllers added, and drops the
        /// IDE bus manager. The fields keep their old references.
        /// </summary>
        protected void DestroyFakeIDEControllers() {
            mOutConfig.DeviceChange.Remove(mFakeIDE0Spec);
            mOutConfig.DeviceChange.Remove(mFakeIDE1Spec);
            mHardware.bmgrIDE = null;
        }

        /// <summary>
        /// Adds SCSI controllers of the given type to the device change list and builds the SCSI
        /// bus manager over the result; on the custom path it also sets up the disk pages. maxSCSI
        /// comes from the NumSCSIControllers maximum of the PCI controller option, and the last
        /// such option wins.
        /// </summary>
        public void CreateSCSIControllers(Type SCSIType) {
            VpxDebug.Assert(mMode == NWzModes.Normal);
            VirtualDeviceSpecArray deviceChange = mOutConfig.DeviceChange;

            foreach (VirtualDeviceOption option in mOptions.HardwareOptions.VirtualDeviceOption) {
                if (option is VirtualPCIControllerOption) {
                    VirtualPCIControllerOption pciOption = option as VirtualPCIControllerOption;
                    mHardware.maxSCSI = pciOption.NumSCSIControllers.Max;
                }
            }

            // If controllers already exist and the path is typical with controller 0 already of
            // the requested type, nothing changes. Otherwise every SCSI controller spec is removed
            // and rebuilt. The scan runs backwards so that RemoveAt does not shift entries not yet
            // visited.
            if (mHardware.bmgr != null) {
                VpxDebug.Assert(mHardware.bmgr.GetController(0) != null);
                if (SCSIType.IsAssignableFrom(mHardware.bmgr.GetController(0).GetType()) && mTypical) {
                    return;
                }

                mHardware.bmgr = null;
                bool removed = false;
                for (int i = deviceChange.Count - 1; i >= 0; i--) {
                    if (deviceChange[i].Device is VirtualSCSIController) {
                        deviceChange.RemoveAt(i);
                        removed = true;
                    }
                }
                VpxDebug.Assert(removed, "SCSI type change weirdness");
            }

            // Bus 0 always; the custom path adds further buses up to the supported maximum (at most 4)
            for (int bus = 0; bus < 4; bus++) {
                // Examples: typical with maxSCSI 4 gives bus 0 only; custom with maxSCSI 2 gives
                // buses 0 and 1; custom with maxSCSI 4 gives buses 0 to 3.
                if (bus > 0 && (mTypical || mHardware.maxSCSI <= bus)) {
                    break;
                }

                VirtualSCSIController controller = (VirtualSCSIController)ConfigHelpers.NewInstanceOf(SCSIType);
                controller.Key = mNextKey--;
                controller.BusNumber = bus;

                VirtualDeviceSpec controllerSpec = VirtualDeviceSpec.NewInstance();
                controllerSpec.Operation_ = VirtualDeviceSpec.Operation.add;
                controllerSpec.Device = controller;
                deviceChange.Append(controllerSpec);
            }

            // The bus manager is built after the controllers exist so that it sees all of them.
            // InitializeVirtualDiskPageGroup asserts that it is set.
            mHardware.bmgr = new BusNodeManager(mOutConfig, mHardware.maxSCSI, null);
            if (!mTypical) {
                InitializeVirtualDiskPageGroup();
            }
        }

        /// <summary>
        /// Removes the spec holding the controller the bus manager reports for this bus, matching
        /// by reference. A bus with no controller, such as any bus above 0 on the typical path, is
        /// a no-op. The bus manager itself is not rebuilt.
        /// </summary>
        protected void PruneSCSIController(int bus) {
            VirtualDevice controller = mHardware.bmgr.GetController(bus);
            if (controller == null) {
                return;
            }

            for (int i = mOutConfig.DeviceChange.Count - 1; i >= 0; i--) {
                if (mOutConfig.DeviceChange[i].Device == controller) {
                    mOutConfig.DeviceChange.RemoveAt(i);
                    return;
                }
            }
            VpxDebug.Assert(false, "Should never get here");
        }

        /// <summary>
        /// Appends one NIC spec per used slot, in slot order. Example: with NICcount 2, slots 1 and
        /// 2 become devices of types NIC1Type and NIC2Type; a count above 4 is capped by the array
        /// length. Both the connected and start-connected flags follow the slot's Connect flag.
        /// Guest control and Wake-on-LAN follow the option defaults for the card type, and the
        /// address type is generated.
        /// </summary>
        private void DoNicSettings() {
            VirtualDeviceSpecArray deviceChange = mOutConfig.DeviceChange;
            Type[] nicTypes = { mHardware.NIC1Type, mHardware.NIC2Type, mHardware.NIC3Type, mHardware.NIC4Type };
            String[] nicNames = { mHardware.NIC1Name, mHardware.NIC2Name, mHardware.NIC3Name, mHardware.NIC4Name };
            bool[] nicConnects = { mHardware.NIC1Connect, mHardware.NIC2Connect, mHardware.NIC3Connect, mHardware.NIC4Connect };

            for (int i = 0; i < nicTypes.Length && i < mHardware.NICcount; i++) {
                VirtualEthernetCard nic = (VirtualEthernetCard)ConfigHelpers.NewInstanceOf(nicTypes[i]);
                nic.Key = mNextKey--;
                nic.Connectable = VirtualDevice.ConnectInfo.NewInstance();
                nic.Connectable.AllowGuestControl = mHardware.NICOption(nicTypes[i]).ConnectOption_.AllowGuestControl.DefaultValue;
                nic.Connectable.Connected = nicConnects[i];
                nic.Connectable.StartConnected = nicConnects[i];

                VirtualEthernetCard.NetworkBackingInfo backing = VirtualEthernetCard.NetworkBackingInfo.NewInstance();
                // The backing names the network chosen for this slot.
                backing.DeviceName = nicNames[i];
                nic.Backing = backing;
                nic.AddressType = "generated";
                nic.WakeOnLanEnabled = mHardware.NICOption(nicTypes[i]).WakeOnLanEnabled.DefaultValue;

                VirtualDeviceSpec nicSpec = VirtualDeviceSpec.NewInstance();
                nicSpec.Operation_ = VirtualDeviceSpec.Operation.add;
                nicSpec.Device = nic;
                deviceChange.Append(nicSpec);
            }
        }

        /// <summary>
        /// Decides whether the host pin page is needed; only a ClusterComputeResource can need one.
        /// With read privilege, DRS enabled in partially or fully automated mode means no pin, and
        /// any other DRS setup means a pin. Without read privilege, a pin is needed only when the
        /// cluster has connected hosts.
        /// </summary>
        public virtual bool ClusterNeedsPin(ComputeResource compRsrc) {
            if (compRsrc is ClusterComputeResource) {
                ClusterComputeResource cluster = compRsrc as ClusterComputeResource;

                if (VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(cluster, PrivilegeIds.System.Read)) {
                    Vmomi.Cluster.ConfigInfoEx report = cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
                    VpxDebug.Assert(report != null);
                    Vmomi.Cluster.DrsConfigInfo drsReport = report.DrsConfig;
                    if (drsReport.Enabled == true) {
                        if (drsReport.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.partiallyAutomated ||
                            drsReport.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                
                // No privileges on configuration data, see if there are any connected hosts.
                // If there are no connected hosts, we'll enter the RetrieveConstraints method
                // which will throw up an error.
                if (Globals.Vmomi.Service.Inventory.ClusterHasConnectedHosts(cluster)) 
                {
                    return true;
                }

                // If there are no connected hosts, skip forward so that we eventually hit
                // RetrieveConstraints, which will throw up an appropriate error message.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the cluster's root resource pool has any child resource pool in the
        /// inventory tree. A cluster with only the root pool returns false, and EstablishCluster
        /// then assigns the root pool directly.
        /// </summary>
        public bool ClusterHasPools(ComputeResource cluster) {
            ResourcePool rootPool = Globals.Vmomi.Service.Inventory.ResourcePoolFor[cluster];

            // Look for child objects, if non-empty then a pool is available.
            InventoryTreeNode clusterNode = Globals.Vmomi.Service.Inventory.GetNode(rootPool);
            if (clusterNode != null) {
                foreach (InventoryTreeNode child in clusterNode.childNodes) {
                    if (child.ManagedObject is ResourcePool) {
                        return true;
                    }
                }
            } else {
                // if can't read the resource pool contents, return true since we don't know and because
                //  this will let the wizard continue and get past this page to the error handling
                //  for insufficient privileges at another level (which is what seems to happen 
                //  with the host client when connect directly to an ESX host).
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches Normal mode between the typical and custom hardware paths, and must run before
        /// the host/cluster page. Typical threads NIC to disk capacity to the final page; custom
        /// threads NIC to the SCSI controller page, then the disk pages, then the final page.
        /// Everything from the name page onward is marked for redo. mTypical is stored only after
        /// the rethreading and the redo.
        /// </summary>
        public void ChangeNewType(bool bTypical) {
            VpxDebug.Assert(mMode == NWzModes.Normal);
            VpxDebug.Assert(mPages.CurrentlyBefore(mPageHostCluster));

            TocWzPage lastPage = GetLastPageForRethread();
            if (bTypical) {
                mPages.Rethread(mPageTypicalNIC, mPageDiskCap);
                mPages.Rethread(mPageDiskCap, lastPage);
                mPageDiskCap.HideBrowse = true;
            } else {
                mPages.Rethread(mPageTypicalNIC, mPageSCSICtlr);
                mVirtualDiskPages.Rethread(mPages, mPageSCSICtlr, lastPage);
                mPageDiskCap.HideBrowse = false;
            }

            ForceRedoFrom(mPageNameLoc);
            RepopulateToc();
            mPages.TocExpandEnclosing(tocTOC, mPages.CurrentPage);
            mTypical = bTypical;
        }

        /// <summary>
        /// Hands the request to the import source page.
        /// </summary>
        public void ForceVmtn() {
            mPageImportFile.ForceVmtn();
        }

        /// <summary>
        /// Puts the VMTN page right after the import source page, or removes it. The reachability
        /// checks make repeated calls harmless.
        /// </summary>
        public void EstablishVmtn(bool establish) {
            if (establish) {
                if (!mPages.IsReachable(mPageImportVmtn)) {
                    mPages.InjectPage(mPageImportVmtn, mPageImportFile);
                }
            } else if (mPages.IsReachable(mPageImportVmtn)) {
                mPages.SkipPage(mPageImportVmtn);
            }
        }

        /// <summary>
        /// Advances exactly as if the user had clicked Next, with a null sender.
        /// </summary>
        public void SkipCurrentPage() {
            btnNext_Click(null, new EventArgs());
        }

        /// <summary>
        /// Valid only while the source page is current. If this wizard owns a VM array, which only
        /// the second constructor creates, the VM is appended and the validator receives the array
        /// again.
        /// </summary>
        public void EstablishOriginalVm(Vmomi.VirtualMachine vm) {
            VpxDebug.Assert(vm != null);
            VpxDebug.Assert(mPages.CurrentPage == mSelectSourceVM);

            mOriginal = vm;
            if (mVirtualMachineArray != null) {
                mVirtualMachineArray.Append(mOriginal);
                mMigrationValidator.VirtualMachineArray = mVirtualMachineArray;
            }
        }

        /// <summary>
        /// Stores the destination folder and looks up its datacenter. A different datacenter marks
        /// every page after the name page for redo, since the host, pool and datastore choices
        /// belong to the old one. Privileges are then evaluated on the folder.
        /// </summary>
        public void EstablishFolder(Folder f) {
            VpxDebug.Assert(f != null);
            VpxDebug.Assert(mPages.CurrentPage == mPageNameLoc || mPages.CurrentlyBefore(mPageNameLoc));

            mOutFolder = f;
            Datacenter datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[f];
            VpxDebug.Assert(datacenter != null);
            if (datacenter != mOutDatacenter) {
                mOutDatacenter = datacenter;
                ForceRedoAfter(mPageNameLoc);
            }
            mPrivileges = new PrivilegeHelper(f);
        }

        /// <summary>
        /// Rebuilds the placement thread as name, host/cluster, host pin, resource pool, datastore,
        /// injecting missing pages and rethreading present ones. It then hides the pages this
        /// cluster does not need: the cluster page when forced, the pin page when ClusterNeedsPin
        /// is false, and the pool page when forced or when there are no child pools. It stores no
        /// choice; EstablishCluster does that.
        /// </summary>
        public virtual void PreviewCluster(ComputeResource cluster) {
            // Exactly one of these must hold: the cluster is forced, or the user is on the
            // host/cluster page.
            VpxDebug.Assert(mForceCluster ^ (this.mPages.CurrentPage == mPageHostCluster), "Should not be establishing or previewing cluster here.");

            if (!mPages.IsReachable(mPageHostCluster)) {
                mPages.InjectPage(mPageHostCluster, mPageNameLoc);
            } else {
                mPages.Rethread(mPageNameLoc, mPageHostCluster);
            }

            if (!mPages.IsReachable(mPageHostPin)) {
                mPages.InjectPage(mPageHostPin, mPageHostCluster);
            } else {
                mPages.Rethread(mPageHostCluster, mPageHostPin);
            }

            if (!mPages.IsReachable(mPageResGrp)) {
                mPages.InjectPage(mPageResGrp, mPageHostPin);
            } else {
                mPages.Rethread(mPageHostPin, mPageResGrp);
            }

            if (mPageDatastore != null) {
                if (!mPages.IsReachable(mPageDatastore)) {
                    mPages.InjectPage(mPageDatastore, mPageResGrp);
                }
                else {
                    mPages.Rethread(mPageResGrp, mPageDatastore);
                }
            }

            // Pages are added back before they are hidden, so choosing another cluster can bring
            // back a page that an earlier cluster hid.
            if (mForceCluster && mPages.IsReachable(mPageHostCluster)) {
               mPages.SkipPage(mPageHostCluster);
            }

            if (!ClusterNeedsPin(cluster) && mPages.IsReachable(mPageHostPin)) {
                mPages.SkipPage(mPageHostPin);
            }

            if (mForceResourceGroup || !ClusterHasPools(cluster)) {
                if (mPages.IsReachable(mPageResGrp)) {
                    mPages.SkipPage(mPageResGrp);
                }
            }

            // Since we may have changed the order of pages and skipped and injected pages, need to
            // update the display
            ForceRedoAfter(mPageNameLoc);
            RepopulateToc();
            mPages.TocExpandEnclosing(tocTOC, mPages.CurrentPage);          
        }

        /// <summary>
        /// Stores the cluster after previewing its pages. When no pin host is needed, constraints
        /// come from the cluster now and Normal mode rebuilds the default devices; otherwise that
        /// waits for EstablishPinHost. The forced pool, and the root pool for clusters without
        /// child pools, are established last.
        /// </summary>
        public void EstablishCluster(ComputeResource cluster) {
            // Order matters, fiddling with pages
			mPageNetworkMapping.InvalidateNetworkMapping();
            PreviewCluster(cluster);
                
            mOutCluster = cluster;

            if (!ClusterNeedsPin(cluster)) {
                RetrieveConstraints(cluster);

                // A null browser, target or options means RetrieveConstraints already cancelled
                // the dialog, so the remaining steps are skipped.
                if (null == mEnvironmentBrowser || null == Target || null == mOptions) {
                    return;
                }
                // Create default devices if not part of one of the forced wizards
                if (mMode == NWzModes.Normal) {
                    CreateDefaultDevices();
                }
            }

            if (mForceResourceGroup) {
                EstablishResourceGroup(mDefaultResourceGroup);
            }

            // If both conditions apply, the root pool assigned here replaces the forced pool set
            // just before.
            if (!ClusterHasPools(cluster)) {
                EstablishResourceGroup(Globals.Vmomi.Service.Inventory.ResourcePoolFor[cluster]);
            }
        }

        /// <summary>
        /// Needs the cluster established first, and one that wants a pin. In Clone and Deploy the
        /// host goes straight into the relocate spec. A non-null host reloads constraints for that
        /// host and, in Normal mode, rebuilds the default devices. A cancelled load returns early,
        /// before the pages are touched. Pages after the pin page are then redone.
        /// </summary>
        public void EstablishPinHost(HostSystem pin) {
            VpxDebug.Assert(mOutCluster != null);
            VpxDebug.Assert(this.ClusterNeedsPin(mOutCluster), "Should only be establishing pin host after checking ClusterNeedsPin().");

            // Order matters, fiddling with pages
            mPageNetworkMapping.InvalidateNetworkMapping();
            mOutPinHost = pin;

            if ((mMode == NWzModes.Clone) || (mMode == NWzModes.Deploy)) {
                mCloneSpec.Location.Host = pin;
            }

            if (null != pin) {
                RetrieveConstraints(mOutCluster, pin);

                if (null == mEnvironmentBrowser || null == Target || null == mOptions) {
                    return;
                }
                // Create default devices if not part of one of the forced wizards
                if (mMode == NWzModes.Normal) {
                    CreateDefaultDevices();
                }
            } else {
                // A cleared host drops the environment browser, so the next pin choice fetches a
                // new one.
                mEnvironmentBrowser = null;
            }

            ForceRedoAfter(mPageHostPin);
            RepopulateToc();
            mPages.TocExpandEnclosing(tocTOC, mPageHostPin);
        }

        /// <summary>
        /// Stores the pool and, in Clone and Deploy, copies it into the relocate spec. It asserts
        /// that a cluster was chosen first.
        /// </summary>
        public void EstablishResourceGroup(ResourcePool grp) {
            VpxDebug.Assert(null != mOutCluster);

            mOutPool = grp;
            if ((mMode == NWzModes.Deploy) || (mMode == NWzModes.Clone)) {
                mCloneSpec.Location.Pool = grp;
            }
        }

        /// <summary>
        /// A null store clears the choice. In Normal mode the disk pages receive the datastore's
        /// managed object and, if there are any, are redone from the first one. Clone and Deploy
        /// copy the datastore into the relocate spec.
        /// </summary>
        public void EstablishDatastore(DatastoreInfo store) {
            VpxDebug.Assert(null != mOutCluster);

            mOutDatastore = store;

            if (mMode == NWzModes.Normal) {
                if (store == null) {
                    mVirtualDiskPages.VmDatastore = null;
                } else {
                    mVirtualDiskPages.VmDatastore = store.Datastore.Datastore;
                }
                TocWzPage firstDiskPage = mVirtualDiskPages.GetFirstPage();
                if (firstDiskPage != null) {
                    ForceRedoFrom(firstDiskPage);
                    RepopulateToc();
                }
            }

            if ((mMode == NWzModes.Deploy) || (mMode == NWzModes.Clone)) {
                if (store == null) {
                    mCloneSpec.Location.Datastore = null;
                } else {
                    mCloneSpec.Location.Datastore = store.Datastore.Datastore;
                }
            }
        }

        /// <summary>
        /// The if repeats the assert, so in other modes a release build ignores the map.
        /// </summary>
        public void EstablishDiskMap(RelocateSpec.DiskLocatorArray map) {
            VpxDebug.Assert(mMode == NWzModes.Clone || mMode == NWzModes.Deploy);

            if ((mMode == NWzModes.Clone) || (mMode == NWzModes.Deploy)) {
                mCloneSpec.Location.Disk = map;
            }
        }

        /// <summary>
        /// Records the guest OS in mHardware and in the spec. Memory defaults to the guest's
        /// recommendation only when none is set, so an earlier memory choice survives a guest
        /// change. On the typical path of Normal mode it creates the recommended SCSI controller
        /// and prepares the disk capacity page, then shows or hides the CPU page.
        /// </summary>
        public void EstablishGOS(GuestOsDescriptor gos) {
            VpxDebug.Assert(null != gos);
            mHardware.GOS = gos;
			mOutConfig.GuestId = gos.Id;

            if (mOutConfig.MemoryMB == null) {
                mOutConfig.MemoryMB = (long)gos.RecommendedMemMB;
            }

            if (mMode == NWzModes.Normal) {
                VpxDebug.Assert(mPages.CurrentlyBefore(mPageCPUs));
                // Create a single disk on a standard SCSI controller and hook it up to the datastore
                if (mTypical) {
                    CreateSCSIControllers(mHardware.GOS.RecommendedSCSIController);
                    mPageDiskCap.StoreInfo = mOutDatastore;
                    mPageDiskCap.HideBrowse = true;
                    // SCSI is true when the guest's recommended disk controller is a SCSI
                    // controller type.
                    mPageDiskCap.SCSI = typeof(VirtualSCSIController).IsAssignableFrom(gos.RecommendedDiskController);
                    mPageDiskCap.mConfigTarget = Target;
                    mPageDiskCap.mOptions = Options;
                    mPageDiskCap.mGOS = mHardware.GOS;
                }

                // Fork forward/backward based on number of CPU options, number of CPUs on the target machine
                // and whether the GOS allows multiprocessing.  If the page is shown when it shouldn't be, or not
                // shown when it should, edit the pages, fix the page table of contents and roll back to
                // reevaluate.

                if (mOptions != null) {
                    bool pageCPUShowing = mPages.IsReachable(mPageCPUs);
                    // The CPU page is hidden when there is at most one CPU count option, the guest
                    // supports only one CPU, or the target has fewer than two CPUs. Example: a
                    // target with 4 CPUs and a guest supporting 1 hides the page. Any change is
                    // redone from after the guest OS page.
                    if (mOptions.HardwareOptions.NumCPU.Count <= 1 || mHardware.GOS.SupportedMaxCPUs == 1 || Target.NumCpus < 2) {
                        if (pageCPUShowing) {
                            mPages.SkipPage(mPageCPUs);
                            ForceRedoAfter(mPageGOS);
                            RepopulateToc();
                        }
                    } else {
                        if (!pageCPUShowing) {
                            mPages.InjectPage(mPageCPUs, mPageGOS);
                            ForceRedoAfter(mPageGOS);
                            RepopulateToc();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the guest OS and CPU page handling of EstablishGOS, without memory, SCSI or
        /// redo. With enable true, the pages from the guest OS page onward are marked incomplete
        /// through ForceDisablePage; with false, the pages so marked are restored.
        /// </summary>
        public void UpdatePages(GuestOsDescriptor gos, bool enable) {
            VpxDebug.Assert(null != gos);
            mHardware.GOS = gos;
            mOutConfig.GuestId = gos.Id;
            if (mMode == NWzModes.Normal) {
                VpxDebug.Assert(mPages.CurrentlyBefore(mPageCPUs));
                if (mOptions != null) {
                    if (enable) {
                        ForceDisablePage(mPageGOS);
                    }
                    else {
                        ForceEnablePage(mPageGOS);
                    }
                    bool pageCPUShowing = mPages.IsReachable(mPageCPUs);
                    if (mOptions.HardwareOptions.NumCPU.Count <= 1 || mHardware.GOS.SupportedMaxCPUs == 1 || Target.NumCpus < 2) {
                        if (pageCPUShowing) {
                            mPages.SkipPage(mPageCPUs);
                        }
                    } else {
                        if (!pageCPUShowing) {
                            mPages.InjectPage(mPageCPUs, mPageGOS);
                        }
                    }
                    RepopulateToc();
                 }
            }
        }

        public void ResetPages() {
            // Put the GuestOS page into its initial item checked / Cannot revert state so user said
            // user may get confused if wizard wandered a bit.
            ForceResetToInitial(mPageGOS);
        }

        /// <summary>
        /// Sets up the custom-path disk pages. The IDE controllers are created before the context,
        /// so the context's IDE bus manager includes them. After initializing, the handler is
        /// attached and called once so the disk pages are threaded right away, not only on the
        /// first change.
        /// </summary>
        private void InitializeVirtualDiskPageGroup() {
            VpxDebug.Assert(null != Target);
            VpxDebug.Assert(null != mOptions);
            VpxDebug.Assert(null != mOutConfig);
            VpxDebug.Assert(null != mHardware.bmgr);

            // We create our own fake IDE controllers because the real controller nodes
            // that come out of BM will not be in line with IDE0Key and IDE1Key.
            CreateFakeIDEControllers();

            if ((Target != null) && (mOptions != null) && (mOutConfig != null) && (mHardware.bmgr != null)) {
                VirtualContext vc = new VirtualContext(
                    (VmomiSupport.Service)Globals.Vmomi.Service, 
                    null, 
                    this.mDSBrowser,
                    mOutConfig,
                    mHardware.bmgr,
                    mHardware.bmgrIDE,
                    Target,
                    mOptions.HardwareOptions.VirtualDeviceOption,
                    mOptions,
                    mPrivileges,
                    false,
                    true,
                    -1000000
                    );
                mVirtualDiskPages.Initialize(vc);
                AddDiskPageThreadChangedEventHandler();
                mVirtualDiskPages_PageThreadChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription however often the group is
        /// initialized. Removing a delegate that is not attached does nothing.
        /// </summary>
        private void AddDiskPageThreadChangedEventHandler() {
            mVirtualDiskPages.PageThreadChanged -= new EventHandler(mVirtualDiskPages_PageThreadChanged);
            mVirtualDiskPages.PageThreadChanged += new EventHandler(mVirtualDiskPages_PageThreadChanged);
        }

        /// <summary>
        /// Commits the device being built on the disk pages into the spec and resets the builder
        /// for another device. It then jumps to the first page of the current disk thread; the
        /// foreach with break takes only that page and does nothing on an empty thread.
        /// </summary>
        protected override void FulfillLoopRequest() {
            ((IVirtualDeviceBuilder)mVirtualDiskPages.DeviceBuilder).BuildDeviceSpec();
            mVirtualDiskPages.DeviceBuilder.Initialize();
            foreach (TocWzPage page in mVirtualDiskPages.GetPageThread()) {
                mPages.JumpTo(page, true);
                break;
            }
        }

        /// <summary>
        /// After the base handles the page change, the Next button on the last page is relabelled
        /// Continue when FinishIsContinue is set.
        /// </summary>
        protected override void DoNewPage() {
            base.DoNewPage();
            if (mFinishIsContinue) {
                if (!mPages.HasNext()) {
                    btnNext.Text = VpxClient.Common.Localization.Resource.GetString("NWz.Continue.Caption");
                }
            }
        }

        public void SkipCustomizationInputPage(bool skip)
        {
            // The local holds reachability, so the early return covers requests that already
            // match: skipping a page that is unreachable, or showing one that is reachable.
            // Showing puts the page after the customize page.
            bool skipped = mPages.IsReachable(mPageCustInput);

            if ((skip && !skipped) || (!skip && skipped))
            {
                return;
            }

            if (skip)
            {
                mPages.SkipPage(mPageCustInput);
            }
            else
            {
                mPages.InjectPage(mPageCustInput, mPageCustomize);
            }
        }

        /// <summary>
        /// Clone and Deploy act on the source VM; other modes act on the destination folder.
        /// </summary>
        protected override void SetTaskManagedEntity() {
            if (mMode == NWzModes.Clone || mMode == NWzModes.Deploy) {
                mManagedEntity = this.OriginalVM;
            } else {
                mManagedEntity = this.OutFolder;
            }
        }

        /// <summary>
        /// Builds the method action run on finish. Clone and Deploy call Clone with folder, target
        /// name and clone spec, after dropping disk locators that have no datastore. Other modes
        /// call CreateVm with config spec, resource pool and pin host. The argument order must
        /// match the positions InitFromScheduledTaskSpec reads.
        /// </summary>
        protected override void SetTaskAction() {
            if (mMode == NWzModes.Clone || mMode == NWzModes.Deploy) {
                FixDiskLocators(mCloneSpec.Location);

                MethodActionArgument f = new MethodActionArgument();
                MethodActionArgument n = new MethodActionArgument();
                MethodActionArgument s = new MethodActionArgument();
                mMethodAction = new MethodAction();
                mMethodAction.Name = MetaTypes.Vmomi.VirtualMachine.Clone;
                mMethodAction.Argument = new MethodActionArgumentArray();
                f.Value = this.OutFolder;
                n.Value = this.OutTargetName;
                s.Value = this.OutCloneSpec;
                mMethodAction.Argument.Append(f);
                mMethodAction.Argument.Append(n);
                mMethodAction.Argument.Append(s);
            } else {
                MethodActionArgument f = new MethodActionArgument();
                MethodActionArgument n = new MethodActionArgument();
                MethodActionArgument h = new MethodActionArgument();

                mMethodAction = new MethodAction();
                mMethodAction.Name = MetaTypes.Vmomi.Folder.CreateVm;
                mMethodAction.Argument = new MethodActionArgumentArray();
                f.Value = this.OutConfig;
                n.Value = this.OutResPool;
                h.Value = this.OutPinHost;

                mMethodAction.Argument.Append(f);
                mMethodAction.Argument.Append(n);
                mMethodAction.Argument.Append(h);
            }
        }

        /// <summary>
        /// Restores wizard state from a scheduled task's method action, reading the arguments by
        /// the positions SetTaskAction writes them in.
        /// </summary>
        protected override void InitFromScheduledTaskSpec() {
            base.InitFromScheduledTaskSpec();

            // Don't need to restore Ovf Import mode from scheduled task spec, because it can't be scheduled.
            VpxDebug.Assert(Mode != NWzModes.OvfImport);

            mSelectSourceVM.SourceVM = mManagedEntity as Vmomi.VirtualMachine;

            if (Mode == NWzModes.Normal) {
				MethodActionArgument    configA = mMethodAction.Argument[0];
				MethodActionArgument    poolA = mMethodAction.Argument[1];
				MethodActionArgument    hostA = mMethodAction.Argument[2];

				ConfigSpec              config = configA.Value as ConfigSpec;
				ResourcePool            pool = poolA.Value as ResourcePool;
				HostSystem              host = hostA.Value as HostSystem;
				Datacenter              datacenter = null;

				mOutConfig = config.ValueClone() as ConfigSpec;
                mPageHostPin.InitialHost = host;

                // Retrieve the datacenter by looking at the resource pool, then look at
                // the inventory to find a folder with a friendly name.

                datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[pool];
                // When a host was saved as well, the host's datacenter replaces the pool's.
                if (datacenter != null && host != null) {
                    datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[host];
                }
                if (datacenter != null) {
                    DatacenterNode datacenterNode = Globals.Vmomi.Service.Inventory.GetNode(datacenter) as DatacenterNode;
                    mOutFolder = ((InventoryTreeNode)datacenterNode.RootVirtualMachineFolder).ManagedObject as Folder;
                }

                ArrayList nics = new ArrayList();

                // Saved disks seed the disk capacity page, with the last disk winning. Saved NICs
                // are passed to the NIC page together.
                foreach (Vmomi.Vm.Device.VirtualDeviceSpec devicespec in OutConfig.DeviceChange) {
                    if (devicespec.Device is VirtualDisk) {
                        mPageDiskCap.Disk = devicespec.Device as VirtualDisk;
                    }
                    else if (devicespec.Device is VirtualEthernetCard) {
                        nics.Add(devicespec.Device);
                    }
                }

                // The datastore page is seeded from the datastore in the saved VM path name.
                mPageDatastore.InitDatastoreName(config.Files.VmPathName);
                mPageTypicalNIC.SpecifyNics(nics);

            } else {
				// Clone and Deploy restore the name, folder, host, datastore and power-on choice
				// from the saved clone spec.
				MethodActionArgument    folderA = mMethodAction.Argument[0];
				MethodActionArgument    nameA = mMethodAction.Argument[1];
				MethodActionArgument    specA = mMethodAction.Argument[2];
				Vmomi.Vm.CloneSpec      cloneSpec = specA.Value as Vmomi.Vm.CloneSpec;

				this.OutTargetName = nameA.Value as String;
				mOutFolder = folderA.Value as Folder;
				mPageHostPin.InitialHost = cloneSpec.Location.Host;
				mPageDatastore.InitCurrentDatastore(cloneSpec.Location);
				mPageSummary.PowerOnAfter = cloneSpec.PowerOn;
            }
        }

        protected void OnDebugDumpEnv(Object sender, EventArgs args) {
            DoDebugDumpEnv();
        }

        /// <summary>
        /// Logs the environment browser, config options and config target while the form is
        /// disabled and shows a wait cursor.
        /// </summary>
        protected void DoDebugDumpEnv() {
            Cursor = Cursors.WaitCursor;
            Enabled = false;
            Log.Trace("NWz Debug Dump:");

            if (EnvBrowser != null) {
                Log.Trace("   Env Browser Suid " + EnvBrowser.Suid);
            } else {
                Log.Trace("   Env Browser not loaded");
            }

            ConfigHelpers.DumpOptions(Options, 3);

            Log.Trace("   ConfigTarget:");
            ConfigHelpers.DumpTargets(Target, 6);

            Cursor = Cursors.Default;
            Enabled = true;
        }

        protected void OnDebugDumpGOSList(Object sender, EventArgs args) {
            DoDebugDumpGOSList(false);
        }

        protected void OnDebugDumpGOSListFull(Object sender, EventArgs args) {
            DoDebugDumpGOSList(true);
        }

        /// <summary>
        /// Logs the guest OS descriptors, briefly or in full, while the form is disabled; this
        /// needs the config options to be loaded.
        /// </summary>
        protected void DoDebugDumpGOSList(bool full) {
            Cursor = Cursors.WaitCursor;
            Enabled = false;
            Log.Trace("NWz GOS Dump:");

            if (Options != null) {
                ConfigHelpers.DumpGOSList(Options.GuestOSDescriptor, 3, full);
            } else {
                Log.Trace("   Options not loaded");
            }

            Cursor = Cursors.Default;
            Enabled = true;
        }

        /// <summary>
        /// Each time the disk group's thread changes, rethreads the custom path from the NIC page
        /// to the SCSI page, then the current disk pages, then the final page.
        /// </summary>
        private void mVirtualDiskPages_PageThreadChanged(object sender, EventArgs e) {
            TocWzPage lastPage = base.GetLastPageForRethread();
            mPages.Rethread(mPageTypicalNIC, mPageSCSICtlr);
            mVirtualDiskPages.Rethread(mPages, mPageSCSICtlr, lastPage);
            RepopulateToc();
        }

        /// <summary>
        /// Example: with locators for three disks, one of them without a datastore, the spec keeps
        /// two. A null spec or null disk list is left alone. This runs in both OKToFinish and
        /// SetTaskAction, and the second pass finds nothing more to drop.
        /// </summary>
        protected static void FixDiskLocators(RelocateSpec relocateSpec) {
            if (relocateSpec != null && relocateSpec.Disk != null) {
                // There is a bug in the 1.5 server that requires setting all of the datastore entries
                // being relocated to something so only be transmit those that have a datastore.
                Vmomi.Vm.RelocateSpec.DiskLocatorArray diskToDS = new Vmomi.Vm.RelocateSpec.DiskLocatorArray();
                foreach (RelocateSpec.DiskLocator diskLocator in relocateSpec.Disk) {
                    if (diskLocator.Datastore != null) {
                        diskToDS.Append(diskLocator);
                    }
                }
                relocateSpec.Disk = diskToDS;
            }
        }

        /// <summary>
        /// From the target page to the end of the thread, pages that DisablePage marked incomplete
        /// are marked complete again and forgotten. Other pages are untouched.
        /// </summary>
        protected void ForceEnablePage(TocWzPage target) {
            PageList.PageListDelegate enabler = new PageList.PageListDelegate(EnablePage);
            mPages.ForAllFrom(target, enabler, null);
        }

        protected bool EnablePage(TocWzPage page, object cookie) {
            if (mCompletePages.Contains(page)) {
                mCompletePages.Remove(page);
                page.Complete = true;
            }
            return false;
        }

        /// <summary>
        /// From the target page onward, every complete page is marked incomplete and remembered in
        /// mCompletePages.
        /// </summary>
        protected void ForceDisablePage(TocWzPage target) {
            PageList.PageListDelegate disabler = new PageList.PageListDelegate(DisablePage);
            mPages.ForAllFrom(target, disabler, null);
        }

        protected bool DisablePage(TocWzPage page, object cookie) {
            if (page.Complete) {
                mCompletePages.Add(page);
                page.Complete = false;
            }
            return false;
        }

        /// <summary>
        /// Every page from the target page onward restores its initial settings.
        /// </summary>
        protected void ForceResetToInitial(TocWzPage target) {
            PageList.PageListDelegate resetter = new PageList.PageListDelegate(ResetToInitial);
            mPages.ForAllFrom(target, resetter, null);
        }

        protected bool ResetToInitial(TocWzPage page, object cookie) {
            page.RestoreInitialSettings();
            return false;
        }

        /// <summary>
        /// Set once the Normal-mode spec has been completed. If ConfigEditor is cancelled and
        /// Finish is pressed again, NICs, the disk and tools settings are not appended a second
        /// time.
        /// </summary>
        protected bool mAlreadyFinished = false;

        /// <summary>
        /// Completes the output for the current mode. Returning false keeps the wizard open.
        /// </summary>
        public override bool OKToFinish() {
            if (mMode == NWzModes.Normal) {
                if (!mAlreadyFinished) {
                    // The VM path is just the datastore name in brackets, for example "[store1]"
                    // for datastore store1.
                    mOutConfig.Version = Options.Version;
                    mOutConfig.Files.VmPathName = String.Format("[{0}]",OutDatastore.Name);

                    mOutConfig.Tools = ToolsConfigInfo.NewInstance();
                    mOutConfig.Tools.AfterPowerOn = true;
                    mOutConfig.Tools.AfterResume = true;
                    mOutConfig.Tools.BeforeGuestReboot = true;
                    mOutConfig.Tools.BeforeGuestShutdown = true;
                    mOutConfig.Tools.BeforeGuestStandby = true;

                    // NICs are added only at this point, after all NIC choices are made.
                    DoNicSettings();
                    
                    if (IsTypical) {
                        VirtualDisk vDisk = VirtualDisk.NewInstance();

                        // The typical disk takes a node from the SCSI bus manager and gets a flat
                        // or sparse backing. The backing is split when Chunky is set, uses
                        // persistent mode, and names its file by the datastore only.
                        vDisk.CapacityInKB = mPageDiskCap.Capacity / VpxClient.Common.Constants.Kilobyte;
                        mHardware.bmgr.ChooseNode(vDisk);

                        if (mPageDiskCap.Flat) {
                            VirtualDisk.FlatVer2BackingInfo newFlatBacking = VirtualDisk.FlatVer2BackingInfo.NewInstance();
                            if (mPageDiskCap.Chunky) {
                                newFlatBacking.Split = true;
                            }
                            newFlatBacking.FileName = String.Format("[{0}]", OutDatastore.Name);
                            newFlatBacking.DiskMode = ConfigHelpers.DiskModeToString(Vmomi.Vm.Device.VirtualDiskOption.DiskMode.persistent);

                            vDisk.Backing = newFlatBacking;
                        } else {
                            VirtualDisk.SparseVer2BackingInfo newSparseBacking = VirtualDisk.SparseVer2BackingInfo.NewInstance();
                            if (mPageDiskCap.Chunky) {
                                newSparseBacking.Split = true;
                            }
                            newSparseBacking.FileName = String.Format("[{0}]", OutDatastore.Name);
                            newSparseBacking.DiskMode = ConfigHelpers.DiskModeToString(Vmomi.Vm.Device.VirtualDiskOption.DiskMode.persistent);
                            vDisk.Backing = newSparseBacking;
                        }

                        Vmomi.Vm.Device.VirtualDeviceSpec vDiskSpec = Vmomi.Vm.Device.VirtualDeviceSpec.NewInstance();
                        vDiskSpec.Operation_ = Vmomi.Vm.Device.VirtualDeviceSpec.Operation.add;
                        vDiskSpec.FileOperation_ = Vmomi.Vm.Device.VirtualDeviceSpec.FileOperation.create;
                        vDiskSpec.Device = vDisk;

                        mOutConfig.DeviceChange.Append(vDiskSpec);
                    } else {
                        ((IVirtualDeviceBuilder)mVirtualDiskPages.DeviceBuilder).BuildDeviceSpec();
                        // The disk builder emits its specs first. The extra IDE controllers then
                        // come out, so they are not part of the submitted spec.
                        DestroyFakeIDEControllers();
                    }

                    // Drop SCSI controllers on buses that ended up without devices
                    for (int bus = 0; bus < 4; bus++) {
                        // Only buses below maxSCSI are checked. Example: with maxSCSI 2 and
                        // nothing on bus 1, that controller is dropped. A bus with no controller
                        // is a no-op inside PruneSCSIController.
                        if (mHardware.maxSCSI > bus && !mHardware.bmgr.BusInUse(bus)) {
                            PruneSCSIController(bus);
                        }
                    }

                    mAlreadyFinished = true;
                }

                // Now, possibly enter ConfigEditor
                if (mMode == NWzModes.Normal && mPageSummary.EditAfter) {
                    // Cancel clears EditAfter and keeps the wizard open. The spec built above is
                    // kept, and mAlreadyFinished stops it being rebuilt. OK replaces mOutConfig
                    // with the editor's spec.
                    using (ConfigEditor cfgEdit = new ConfigEditor(
                        mOutConfig,
                        mOutPool,
                        mEnvironmentBrowser,
                        mOptions,
                        Target,
                        mDSBrowser,
                        mPrivileges,
                        _clusterHasHost
                        )) {
                        cfgEdit.VIService = Globals.Vmomi.Service;
                        DialogResult res = cfgEdit.Run(this);
                        if (res != DialogResult.OK) {
                            mPageSummary.EditAfter = false;
                            return false;
                        } else {
                            mOutConfig = cfgEdit.OutSpec;
                        }
                    }
                }
            }

            // Import turns the envelope into a new ConfigSpec from the chosen name, datastore and
            // network mapping, replacing the spec built so far, and adds tools settings. An
            // exception is wrapped as a single error carrying its message. Any error is shown in a
            // dialog and keeps the wizard open.
            if (mMode == NWzModes.OvfImport) {
                List<VpxClient.Ovf.Import.ImportError> importErrors;
                try {
                    ConfigSpec importedConfig;
                    VpxClient.Ovf.Import.OvfImport.Import(
                        this.OvfImportEnvelope,
                        mOptions,
                        Target,
                        mOutConfig.Name,
                        OutDatastore.Name,
                        mPageNetworkMapping.NetworkMapping,
                        out importedConfig,
                        out importErrors);
                    mOutConfig = importedConfig;
                    mOutConfig.Tools = ToolsConfigInfo.NewInstance();
                    mOutConfig.Tools.AfterPowerOn = true;
                    mOutConfig.Tools.AfterResume = true;
                    mOutConfig.Tools.BeforeGuestReboot = true;
                    mOutConfig.Tools.BeforeGuestShutdown = true;
                    mOutConfig.Tools.BeforeGuestStandby = true;
                    if (importErrors.Count == 0) {
                        return true;
                    }
                } catch (Exception e) {
                    importErrors = new List<VpxClient.Ovf.Import.ImportError>();
                    importErrors.Add(new VpxClient.Ovf.Import.ImportError(e.Message));
                }

                if (importErrors.Count > 0) {
                    using (NWzImportErrors errors = new NWzImportErrors(importErrors)) {
                        errors.ShowDialog();
                    }
                    return false;
                }
                return true;
            }

            // Edit-after opens ConfigEditor on the clone spec, with the source VM's current config
            // and a new config named for the target. Privileges fall back to the source VM when no
            // folder has set them. Cancel clears the clone spec's config and keeps the wizard
            // open; OK stores the editor's spec with ChangeVersion cleared.
            if (mMode == NWzModes.Clone || mMode == NWzModes.Deploy) {
                FixDiskLocators(mCloneSpec.Location);
                if (mPageSummary.EditAfter) {
                    Vmomi.Vm.ConfigInfo mOutConfigInfo = mOriginal.GetConfig();
                    mCloneSpec.Config = new ConfigSpec();
                    
                    mCloneSpec.Config.Name = mTargetName;

                    if (mPrivileges == null) {
                        mPrivileges = new PrivilegeHelper(mOriginal);
                    }
                    using (ConfigEditor cfgEdit = new ConfigEditor(
                        mCloneSpec,
                        mOutConfigInfo,
                        mOutPool,
                        mEnvironmentBrowser,
                        mOptions,
                        Target,
                        mDSBrowser,
                        mPrivileges
                        )) {
                        cfgEdit.VIService = Globals.Vmomi.Service;
			            DialogResult res = cfgEdit.Run(this);
			            if (res != DialogResult.OK)	{
				            mPageSummary.EditAfter = false;
				            mCloneSpec.Config = null;
				            return false;
			            }
                        cfgEdit.OutSpec.ChangeVersion = null;
			            mCloneSpec.Config = cfgEdit.OutSpec;
                    }
		        }
            }

            return true;
        }

        public override void DoFinish() {
            base.DoFinish();
        }
        #endregion
    }
}
