namespace VpxClient.VMConfig {
    using Vim25Api = Vmomi.Vm;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using VirtualInfrastructure.Utils;
    using VirtualInfrastructure;
    using Vmomi;
    using VmomiSupport;
    using VpxClient.Common.Localization;
    using VpxClient.Common.Util;
    using VpxClientCommon.Util;
    using VpxClient.Common;
    using EvteTo.CustomControls;
    
    public class ConfigEditor : System.Windows.Forms.Form {
        /// <summary>
        /// Set by the running-VM constructor when the runtime reports the tools installer mounted;
        /// UpdateHardware then keeps Remove disabled for CD-ROM devices.
        /// </summary>
        protected bool mToolsInstalling;
        private Button btnOK;
        private Button btnCancel;
        private TabPage tabHardware;
        private TabPage tabOptions;
        private TabPage tabResources;
        private TabControl tabs;
        private Panel pnlHardware;
        private Button btnRemove;
        private Button btnAdd;
        private ImageList imgDevices;
        private Panel mPnlOptions;
        private ColumnHeaderEx columnHeaderEx1;
        private ColumnHeaderEx columnHeaderEx2;
        private Panel mPnlRes;
        private ListViewEx mListOptions;
        private ListViewEx mListRes;
        private ColumnHeaderEx hardwareColumn;
        private ColumnHeaderEx summaryColumn;
        private EvteTo.CustomControls.ColumnHeaderEx colOptions;
        private EvteTo.CustomControls.ColumnHeaderEx colOptionSummary;
        private EvteTo.CustomControls.ColumnHeaderEx colResources;
        private EvteTo.CustomControls.ColumnHeaderEx colResourceSummary;
        private ListViewEx mListViewHardware;
        private System.ComponentModel.IContainer components;
        private Button mHelpButton;
        private Panel mHardwareListPanel;
        private Label mTextGray;
        protected ToolTip mToolTipper;
        /// <summary>
        /// Help topic of the current tab, set by mHelpButton_Click and used when the selected row
        /// has no topic of its own; it stays -1 until the help button is first pressed, which is
        /// also what GetHelpID returns before then.
        /// </summary>
        private int mEditorHelpID = -1;
        /// <summary>
        /// Ratio of AutoScaleBaseSize to AutoScaleDimensions, computed in the default constructor
        /// and handed to pages through ScalingSize; 1.0 in both axes until then.
        /// </summary>
        protected SizeF mScalingSize = new SizeF(1.0f, 1.0f);
        /// <summary>
        /// Fonts shared by all instances: TweakHardwareItem uses bold for added, edited and
        /// replacement devices and strikeout for removed or replaced ones, while smFontBold and
        /// smFontNormal also draw the headings in OnPaintTab.
        /// </summary>
        protected static Font smFontNormal = new Font("Tahoma", 8.5f);
        protected static Font smFontBold = new Font("Tahoma", 8.5f, FontStyle.Bold);
        protected static Font smFontAdded = new Font("Tahoma", 8.5f, FontStyle.Bold);
        protected static Font smFontEdited = new Font("Tahoma", 8.5f, FontStyle.Bold);
        protected static Font smFontRemoved = new Font("Tahoma", 8.5f, FontStyle.Strikeout);
        /// <summary>
        /// Localized strings read once per process; the first two label btnRemove depending on
        /// whether the selection can be restored, the rest are appended to a device's row label to
        /// show its pending operation.
        /// </summary>
        protected static string smRemove = Resource.GetString("CfgEdit.HardwarePage.Remove");
        protected static string smRestore = Resource.GetString("CfgEdit.HardwarePage.Restore");
        protected static string smAdded = Resource.GetString("CfgEdit.HardwarePage.Added");
        protected static string smEdited = Resource.GetString("CfgEdit.HardwarePage.Edited");
        protected static string smRemoved = Resource.GetString("CfgEdit.HardwarePage.Removed");
        protected static string smReplaced = Resource.GetString("CfgEdit.HardwarePage.Replaced");
        protected static string smReplacement = Resource.GetString("CfgEdit.HardwarePage.Replacement");
        /// <summary>
        /// Heading texts that OnPaintTab draws above the active page and that pages read through
        /// HPHeading1 to HPHeading3; SetPageInfo overwrites all three.
        /// </summary>
        protected string mHWHeading1 = "BUG: Hardware Title Goes Here";
        protected string mHWHeading2 = "BUG: BusNode Here";
        protected string mHWHeading3 = "BUG: Disk Type Goes Here";
        /// <summary>
        /// Whether adding and removing devices is allowed at all; Run sets both from power state,
        /// limits and privileges, and UpdateHardware never enables Remove or Restore while
        /// mRemoveOK is false.
        /// </summary>
        protected bool mAddOK = true;
        protected bool mRemoveOK = true;
        /// <summary>
        /// Cookie of the hardware row whose page is shown; OnHardwareBeforeSelect asks its page to
        /// deactivate before the selection may move, and OnHardwareSelectionChanged records the
        /// next one.
        /// </summary>
        private HardwareItemCookie mCurrentSelectedPage;
        /// <summary>
        /// Tag stored on every hardware row, tying the row to its page and its device spec. The
        /// spec is null for the memory and CPU rows, which describe the VM rather than a device.
        /// removeType is copied from the page when the cookie is made, so later changes to the
        /// page's RemoveType do not reach rows that already exist.
        /// </summary>
        protected class HardwareItemCookie {
            public HardwarePage page;
            public Vim25Api.Device.VirtualDeviceSpec spec;
            public HardwareRemoveType removeType;

            public HardwareItemCookie(HardwarePage p, Vim25Api.Device.VirtualDeviceSpec s) {
                page = p;
                spec = s;
                removeType = page.RemoveType;
            }
        };
        /// <summary>
        /// Option and resource pages currently hosted in their panels, or null; FinalizeOptions and
        /// FinalizeResources ask them to deactivate on OK.
        /// </summary>
        private GenericPage mCurrentOptionPage;
        private GenericPage mCurrentResourcePage;
        /// <summary>
        /// Cached guest OS descriptor for mSpec.GuestId and its family; LookupGOS refreshes both
        /// lazily when the guest id changes.
        /// </summary>
        private Vim25Api.GuestOsDescriptor mGOS;
        private Vim25Api.GuestOsDescriptor.GuestOsFamily mGOSFamily;
        /// <summary>
        /// Reading either property runs LookupGOS first, so a guest id changed by a page shows up
        /// on the next read.
        /// </summary>
        public Vim25Api.GuestOsDescriptor GOSDescriptor {
            get {
                this.LookupGOS();
                return mGOS;
            }
        }
        public Vim25Api.GuestOsDescriptor.GuestOsFamily GOSFamily {
            get {
                this.LookupGOS();
                return mGOSFamily;
            }
        }

        /// <summary>
        /// Only set through VIService; PopulateOptions reads its inventory to find the VM's host,
        /// so it must be assigned before Run.
        /// </summary>
        private VmomiSupport.Service mService;

        public VmomiSupport.Service VIService {
            get {
                return mService;
            }
            set {
                mService = value;
            }
        }

        public SizeF ScalingSize {
            get {
                return mScalingSize;
            }
        }

        // static helpers for others who could get a token from one of our item Tags
        public static HardwareRemoveType RemoveTypeOf(object token) {
            HardwareItemCookie hic = (HardwareItemCookie)token;
            return hic.removeType;
        }
        /// <summary>
        /// True only when the spec's tag marks it as the new half of a replacement pair; a spec
        /// without a DeviceTagObject asserts in debug builds and yields false. The token must
        /// belong to a device row, since the spec is dereferenced.
        /// </summary>
        public static bool IsDeviceReplacement(object token) {
            HardwareItemCookie hic = (HardwareItemCookie)token;
            DeviceTagObject dto = hic.spec.ClientTag as DeviceTagObject;
            VpxDebug.Assert(null != dto);
            if (null != dto) {
                return (dto.op == DeviceOp.Replacement);
            }
            else {
                return false;
            }
        }
        public static Vim25Api.Device.VirtualDeviceSpec GetUnderlyingSpec(object token) {
            HardwareItemCookie hic = (HardwareItemCookie)token;
            return hic.spec;
        }
        /// <summary>
        /// Returns the device as it was before editing, as kept by the DeviceTagObject; the spec
        /// must carry such a tag, since the result is read from it directly.
        /// </summary>
        public static Vim25Api.Device.VirtualDevice GetOriginalDevice(object token) {
            HardwareItemCookie hic = (HardwareItemCookie)token;
            DeviceTagObject tag = hic.spec.ClientTag as DeviceTagObject;
            return tag.original;
        }

        public string HPHeading1 {
            get {
                return mHWHeading1;
            }
        }

        public string HPHeading2 {
            get {
                return mHWHeading2;
            }
        }

        public string HPHeading3 {
            get {
                return mHWHeading3;
            }
        }

        // ---- Accessors for subordinate pages ---- 
        protected Vmomi.VirtualMachine mVM;
        /// <summary>
        /// Null in the create and clone constructors; Run treats a missing VM as powered off.
        /// </summary>
        public Vmomi.VirtualMachine VM {
            get { return mVM; }
        }
        protected System.Collections.ICollection mClientConnections;
        public System.Collections.ICollection ClientConnections {
            get { return mClientConnections; }
        }
        /// <summary>
        /// Set in Run before the dialog is shown; MakeController refuses to create a SCSI
        /// controller unless it is poweredOff, and before Run it holds the enum's default value.
        /// </summary>
        protected Vmomi.VirtualMachine.PowerState mVMPowerState;
        public Vmomi.VirtualMachine.PowerState VMPowerState {
            get { return mVMPowerState; }
        }
        public bool ToolsInstallInProgress {
            get { return mToolsInstalling; }
        }
        /// <summary>
        /// The running-VM and clone constructors set mOrigConfig, the create constructor sets
        /// mOrigSpec instead; btnOK_Click and OnLoad choose their path by which of the two is null.
        /// </summary>
        protected Vim25Api.ConfigInfo mOrigConfig;
        public Vim25Api.ConfigInfo OrigConfig {
            get { return mOrigConfig; }
        }
        protected Vim25Api.ConfigSpec mOrigSpec;
        public Vim25Api.ConfigSpec OrigSpec {
            get { return mOrigSpec; }
        }
        protected Vim25Api.ConfigOption mOptions;
        public Vim25Api.ConfigOption Options {
            get { return mOptions; }
        }
        protected Vim25Api.ConfigTarget mConfigTarget;
        public Vim25Api.ConfigTarget Target {
            get { return mConfigTarget; }
        }
        protected Vmomi.Host.DatastoreBrowser mDSBrowser;
        public Vmomi.Host.DatastoreBrowser DSBrowser {
            get { return mDSBrowser; }
        }
        private Vmomi.EnvironmentBrowser mEnvironmentBrowser;
        public Vmomi.EnvironmentBrowser EnvBrowser {
            get {
                return mEnvironmentBrowser;
            }
        }
        protected Vmomi.ResourcePool.ResourceUsage mMemUsage;
        public Vmomi.ResourcePool.ResourceUsage MemoryResUsage {
            get { return mMemUsage; }
        }
        protected Vmomi.ResourcePool.ResourceUsage mCPUUsage;
        public Vmomi.ResourcePool.ResourceUsage CPUResUsage {
            get { return mCPUUsage; }
        }
        /// <summary>
        /// The working spec that every page edits and that btnOK_Click trims down before it is read
        /// back through OutSpec.
        /// </summary>
        protected Vim25Api.ConfigSpec mSpec;
        public Vim25Api.ConfigSpec OutSpec {
            get { return mSpec; }
        }
        /// <summary>
        /// A private clone of the CPU feature mask, so edits never touch the original; btnOK_Click
        /// turns it into a delta against the original or guest OS default mask.
        /// </summary>
        protected Vmomi.Host.CpuIdInfoArray mCPUID;
        public Vmomi.Host.CpuIdInfoArray CPUID {
            get { return mCPUID; }
            set { mCPUID = value; }
        }
        protected ConfigLimitChecker mLimitChecker;
        public ConfigLimitChecker LimitChecker {
            get { return mLimitChecker; }
        }
        protected PrivilegeHelper mPrivileges;
        public PrivilegeHelper Privileges {
            get {
                return mPrivileges;
            }
        }
        /// <summary>
        /// Bus and unit bookkeeping for SCSI and IDE devices, built over mSpec after the pages
        /// exist. The SCSI manager may request controllers up to the limit checker's maximum
        /// through MakeController; the IDE manager is given zero.
        /// </summary>
        public BusNodeManager mBmgrSCSI;
        public BusNodeManager mBmgrIDE;
        /// <summary>
        /// Devices created in this dialog take keys counting down from here; every new controller,
        /// replacement and wizard run decrements it, so new keys stay negative and distinct from
        /// one another.
        /// </summary>
        public int mNextNewDeviceKey = -100;		// -100 and decreasing are hopefully safe for create case

        // ---- The set of Hardware Pages, and the page for each type of device ----
        protected HardwarePageArray mAllPages = new HardwarePageArray();
        /// <summary>
        /// One page per device kind, created in AddPages and shared by every row of that kind;
        /// FindPage searches mAllPages in order to pick the page for a device.
        /// </summary>
        protected HPMemory          mPageMemory;
        protected HPVirtualCPU      mPageCPU;
        protected DefaultHardwarePage    mPageDefault;
        protected HPRemoved         mPageRemoved;
        protected HPSCSICntrl       mPageSCSICntrl;
        protected HPVirtualDisk     mPageVirtualDisk;
        protected HPCdrom           mPageCdrom;
        protected HPFloppy          mPageFloppy;
        protected HPNic             mPageNic;
        protected HPSerial          mPageSerial;
        protected HPParallel        mPageParallel;
        protected HPUSB             mPageUSBController;
        protected HPAudio           mPageAudio;
        protected HPGenericScsi     mPageGenericSCSI;
        protected HPUSBDevice       mPageUSBDevice;

        /// <summary>
        /// Created on the first PopulateOptions call and then reused; when its GetPage returns null
        /// no swap file row is listed.
        /// </summary>
        private SwapfileLocationFacade mSwapfileLocationFacade;
        
        // Datastore browser UI
        public VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface mDatastoreBrowserUI;

        // ---- The Constructors ----
        public ConfigEditor() 
        {
           
            // Must come first, because every control touched below is created here.
            InitializeComponent();
            tabResources.ToolTipText = Resource.GetString("VMConfig.ConfigEditor.ResourceAllocations");
            tabHardware.ToolTipText = Resource.GetString("VMConfig.ConfigEditor.NonHardwareConfiguration");
            tabOptions.ToolTipText = Resource.GetString("VMConfig.ConfigEditor.VirtualHardwareConfiguration");
            DialogsDisplayParams.SetDialogDisplayParams(this);

            // AutoScaleBaseSize holds integers and AutoScaleDimensions floats, so the division is
            // in floating point; a base size of 7x15 against dimensions of 6x13 gives about 1.17
            // by 1.15.
            this.mScalingSize = new SizeF(
                this.AutoScaleBaseSize.Width / this.AutoScaleDimensions.Width,
                this.AutoScaleBaseSize.Height / this.AutoScaleDimensions.Height);
                
            // Lets the resource page deactivate whenever the Resources tab is left.
            tabs.Deselected += new TabControlEventHandler(this.OnTabDeselected);
       }

        /// <summary>
        /// Constructor for an existing VM: reads its config, queries the environment browser for
        /// target, options and datastore browser, then builds the spec, the pages and the bus
        /// managers in that order, since each step reads what the one before it made.
        /// </summary>
        public ConfigEditor(Vmomi.VirtualMachine vm, ICollection clientConnections)
            : this() 
        {
            VpxDebug.Assert(vm != null, "ConfigEditor no longer supports 'demo mode' with a null VM");
            mVM = vm;
            // The form's resource title is a format string whose placeholder becomes the VM's
            // inventory name.
            Text = string.Format(Text, Globals.Vmomi.Service.Inventory.GetName(vm));
            mClientConnections = clientConnections;
            mOrigConfig = vm.GetConfig();
            VpxDebug.Assert(mOrigConfig != null, "VM.GetConfig() returned an empty object!");

            mEnvironmentBrowser = vm.GetEnvironmentBrowser();
            VpxDebug.Assert(mEnvironmentBrowser != null, "VM.GetEnvironmentBrowser failed");
            mConfigTarget      = mEnvironmentBrowser.QueryConfigTarget(null);
            VpxDebug.Assert(mConfigTarget      != null, "VM EnvBrowser QueryConfigTarget failed");
            mOptions = mEnvironmentBrowser.QueryConfigOption(null, null);
            VpxDebug.Assert(mOptions != null, "VM EnvBrowser QueryConfigOption failed");
            mDSBrowser = mEnvironmentBrowser.GetDatastoreBrowser();
            VpxDebug.Assert(mDSBrowser != null, "VM EnvBrowser GetDatastoreBrowser failed");

            // Built from the global service, not from mService, over the datastores listed in the
            // config target.
            mDatastoreBrowserUI = new VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface(VpxClient.Common.Globals.Vmomi.Service, mConfigTarget.Datastore, mDSBrowser);

            VpxDebug.Assert(mConfigTarget.ResourcePool != null, "ConfigTarget.ResourcePool is null - if this is hostClient please tell Robin; if it is vcClient please tell Casey.");
            // Memory and CPU usage stay null when the target has no resource pool; the resource
            // pages read them through MemoryResUsage and CPUResUsage.
            if (null != mConfigTarget.ResourcePool) {
                mMemUsage = mConfigTarget.ResourcePool.Memory;
                mCPUUsage = mConfigTarget.ResourcePool.Cpu;
            }
            mPrivileges = new PrivilegeHelper(vm);
            // The limit checker is handed the whole editor, so it is constructed only after the
            // VM, options and privileges above are in place.
            mLimitChecker = new ConfigLimitChecker(this);

            // ConstructSpec must run before AddPages and before the bus managers, which all read
            // mSpec.
            ConstructSpec(mOrigConfig);
            AddPages();

            // The IDE manager gets zero and relies on the controllers already in the spec;
            // MakeController asserts and returns null if it is ever asked for an IDE controller.
            mBmgrSCSI = new BusNodeManager(mSpec, mLimitChecker.MaximumSCSIControllers, new BusNodeManager.MakeControllerDelegate(this.MakeController));
            mBmgrIDE  = new BusNodeManager(mSpec,                                    0, new BusNodeManager.MakeControllerDelegate(this.MakeController));

            ListViewEx  dummy = new ListViewEx();       // Don't ask - I need a list to get its scaling factors
            this.BuildColumnImages();

            String Family, Status;
            // Family becomes the version text in the gray label and Status its tooltip.
            ConfigHelpers.DescribeVMVersion(mOptions, out Family, out Status);
            string vmVersion = string.Format(Resource.GetString("CfgEdit.VMVersion.Format"), Family);
            mTextGray.Text = vmVersion;
            mToolTipper.SetToolTip(mTextGray, Status);

            Vim25Api.RuntimeInfo rt = mVM.GetRuntime();
            // A mounted tools installer shows one warning here and sets mToolsInstalling, which
            // keeps CD-ROMs from being removed.
            if (null != rt && rt.ToolsInstallerMounted) {
                Dialogs.ShowWarning(
                    Resource.GetString("CfgEdit.ToolsInstalling.Text"), 
                    Resource.GetString("CfgEdit.StartupWarning.Caption"),
                    MessageBoxButtons.OK,
                    MessageBoxDefaultButton.Button1);
                    
                mToolsInstalling = true;
            }
        }

        /// <summary>
        /// Constructor for editing a spec before the VM exists: mVM and mOrigConfig stay null, the
        /// caller supplies every environment object, and pool usage comes from the pool's runtime
        /// info.
        /// </summary>
        public ConfigEditor(Vim25Api.ConfigSpec spec, Vmomi.ResourcePool pool, Vmomi.EnvironmentBrowser eb, Vim25Api.ConfigOption option, Vim25Api.ConfigTarget target, Vmomi.Host.DatastoreBrowser dsb, PrivilegeHelper priv, bool clusterHasHost) 
            : this() 
        {
            mOrigSpec = spec;
            mEnvironmentBrowser = eb;
            mOptions  = option;
            mConfigTarget = target;
            mDSBrowser= dsb;
            mDatastoreBrowserUI = new VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface(VpxClient.Common.Globals.Vmomi.Service, target.Datastore, mDSBrowser);
            mPrivileges = priv;
            mLimitChecker = new ConfigLimitChecker( this );

            // Special case: We are creating a new VM in a DRS cluster that does not have any hosts.
            // In this case we pass this information to the DatastoreBrowserUserInterface so that
            // the correct behavior can be applied by the DatastoreBrowser
            if (pool.GetParent() is ClusterComputeResource && !clusterHasHost) {
                this.mDatastoreBrowserUI.BrowsingDRSVM = true;
            }

            // Unlike the existing-VM path, the pool's runtime is read with no null check, so pool
            // must be non-null here, as its parent is also read above.
            Vmomi.ResourcePool.RuntimeInfo rp = pool.GetRuntime();
            mMemUsage = rp.Memory;
            mCPUUsage = rp.Cpu;

            Text = string.Format(Text, spec.Name);

            // The ConfigSpec overload copies the spec through ConfigHelpers with the options and
            // takes the CPU mask from the guest OS descriptor.
            ConstructSpec(spec);
            AddPages();

            mBmgrSCSI = new BusNodeManager(mSpec, mLimitChecker.MaximumSCSIControllers, new BusNodeManager.MakeControllerDelegate(this.MakeController));
            mBmgrIDE  = new BusNodeManager(mSpec,                                    0, new BusNodeManager.MakeControllerDelegate(this.MakeController));

            new ListViewEx();       // Don't ask - I need a list to get its scaling factors
            
            BuildColumnImages();
            // Only the existing-VM constructor fills the version label; here it is blanked.
            mTextGray.Text = string.Empty;
        }

        /// <summary>
        /// Constructor for editing a clone: the working spec is built from the source VM's
        /// ConfigInfo, and only the clone's name is taken from the clone spec.
        /// </summary>
        public ConfigEditor(Vim25Api.CloneSpec spec, Vim25Api.ConfigInfo info, Vmomi.ResourcePool pool, Vmomi.EnvironmentBrowser eb, Vim25Api.ConfigOption option, Vim25Api.ConfigTarget target, Vmomi.Host.DatastoreBrowser dsb, PrivilegeHelper priv) 
            : this() 
        {
            this.Text = string.Format(this.Text, spec.Config.Name);
            mOrigConfig = info;
            mEnvironmentBrowser = eb;
            mOptions  = option;
            mConfigTarget = target;
            mDSBrowser= dsb;
            mDatastoreBrowserUI = new VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserUserInterface(VpxClient.Common.Globals.Vmomi.Service, target.Datastore, mDSBrowser);
            mPrivileges = priv;
            mLimitChecker = new ConfigLimitChecker( this );

            Vmomi.ResourcePool.RuntimeInfo rp = pool.GetRuntime();
            mMemUsage = rp.Memory;
            mCPUUsage = rp.Cpu;

            ConstructSpec(mOrigConfig);
            // Must follow ConstructSpec, which replaces mSpec and with it any earlier name.
            this.OutSpec.Name = spec.Config.Name;
            AddPages();

            this.mBmgrSCSI = new BusNodeManager(mSpec, this.mLimitChecker.MaximumSCSIControllers, new BusNodeManager.MakeControllerDelegate(this.MakeController));
            this.mBmgrIDE  = new BusNodeManager(mSpec,                                         0, new BusNodeManager.MakeControllerDelegate(this.MakeController));

            new ListViewEx();       // Don't ask - I need a list to get its scaling factors
            BuildColumnImages();
            mTextGray.Text = string.Empty;
        }
        /// <summary>
        /// Rescans the descriptors only when nothing is cached or the cached id differs from
        /// mSpec.GuestId, matching ids without regard to case. When no descriptor matches, the
        /// previous cached values are kept.
        /// </summary>
        protected void LookupGOS() {
            VpxDebug.Assert(this.mSpec != null && this.mOptions != null, "Hey! LookupGOS() called before full initialization!");
            if ((null == mGOS) || (mGOS.Id != mSpec.GuestId)) {
                foreach (Vim25Api.GuestOsDescriptor d in mOptions.GuestOSDescriptor) {
                    if (string.Compare(d.Id, mSpec.GuestId, true) == 0) {
                        mGOS = d;
                        mGOSFamily = ConfigHelpers.FamilyFromString(d.Family);
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Picks the type for an implicitly created SCSI controller: the type of the first existing
        /// controller on buses 0 to 3, else the guest OS's recommended type, else BusLogic. With
        /// nothing on bus 0 and a controller on bus 1, new controllers copy bus 1's type.
        /// </summary>
        protected Type ImplicitSCSIControllerType() {
            Vim25Api.Device.VirtualController c;
            if (null != mBmgrSCSI && mBmgrSCSI.ControllersExtant() > 0) {
                if (null != (c = mBmgrSCSI.GetController(0))) {
                    return c.GetType();
                }
                if (null != (c = mBmgrSCSI.GetController(1))) {
                    return c.GetType();
                }
                if (null != (c = mBmgrSCSI.GetController(2))) {
                    return c.GetType();
                }
                if (null != (c = mBmgrSCSI.GetController(3))) {
                    return c.GetType();
                }
            }
            Vim25Api.GuestOsDescriptor d = ConfigHelpers.FindGOS(mSpec.GuestId, mOptions, true);
            if (null != d) {
                return d.RecommendedSCSIController;
            }
            VpxDebug.Assert(false, "Shouldn't get here - no existing SCSI controllers and no GOS descriptor");
            return typeof(Vim25Api.Device.VirtualBusLogicController);
        }
    
        /// <summary>
        /// Callback the SCSI bus manager uses when a device needs a bus with no controller. It
        /// returns null for IDE, for a bus already holding one, for a VM not powered off, or when
        /// the limit checker forbids adding. Otherwise it appends an add spec with the next
        /// negative key and shows the controller as a new hardware row.
        /// </summary>
        protected Vim25Api.Device.VirtualController MakeController(bool isSCSI, int bus) {
            if (!isSCSI) {
                VpxDebug.Assert(false, "Trying to create an IDE controller, they are always both present");
                return null;
            }
            if (null != mBmgrSCSI.GetController(bus)) {
                VpxDebug.Assert(false, "Trying to create controller for a bus that's already got one");
                return null;
            }
            if (this.mVMPowerState != Vmomi.VirtualMachine.PowerState.poweredOff) {
                return null;
            }
            if (!this.mLimitChecker.AllowAdd) {
                return null;
            }

            Type t = ImplicitSCSIControllerType();
            Vim25Api.Device.VirtualSCSIController vsco = (Vim25Api.Device.VirtualSCSIController)ConfigHelpers.NewInstanceOf(t);
            vsco.SharedBus = Vim25Api.Device.VirtualSCSIController.Sharing.noSharing;
            // Post-decrement: the controller takes the current key, say -100, and the next new
            // device gets -101.
            vsco.Key = this.mNextNewDeviceKey--;
            vsco.BusNumber = bus;
            Vim25Api.Device.VirtualDeviceSpec vds = Vim25Api.Device.VirtualDeviceSpec.NewInstance();
            vds.Device = vsco;
            vds.Operation_ = Vim25Api.Device.VirtualDeviceSpec.Operation.add;
            this.mSpec.DeviceChange.Append(vds);
            // OPTIMIZE: could save the page creation by just passing the page to AddHardwareItem
            vds.ClientTag = new DeviceTagObject(DeviceOp.Added, this.mPageSCSICntrl.NewDeviceName(vsco));
            AddHardwareItem(vds, false);
            return vsco;
        }
        
        /// <summary>
        /// Fills all three lists, computes mAddOK and mRemoveOK, then shows the dialog modally.
        /// PopulateOptions and PopulateResources append without clearing, so this is meant to run
        /// once per editor.
        /// </summary>
        public DialogResult Run(Form owner) {
            PopulateHardware();
            PopulateOptions();
            PopulateResources();
            tabs.SelectedTab = tabHardware;
            // Both lists are never empty at this point, since PopulateOptions and
            // PopulateResources each add at least two rows unconditionally.
            this.mListOptions.Items[0].Selected  = true;
            this.mListRes.Items[0].Selected      = true;

            if (null != mVM) {
                // Power state is read live at Run time; the create and clone paths have no VM and
                // count as powered off.
                this.mVMPowerState = this.mVM.GetRuntime().PowerState;
            }
            else {
                this.mVMPowerState = Vmomi.VirtualMachine.PowerState.poweredOff;
            }
            // Suspended VMs allow neither add nor remove. Powered-off VMs need the limit checker's
            // permission plus any one of the device or disk privileges; powered-on VMs also need
            // hot-add or hot-remove support from the limit checker.
            if (this.mVMPowerState == Vmomi.VirtualMachine.PowerState.suspended) {
                this.mAddOK = false;
                this.mRemoveOK = false;
            }
            else if (this.mVMPowerState == Vmomi.VirtualMachine.PowerState.poweredOff) {
                this.mAddOK = 
                    this.mLimitChecker.AllowAdd && (
                        (this.mPrivileges.AddRemoveDevice || this.mPrivileges.AddNewDisk || this.mPrivileges.AddExistingDisk)
                        );
                this.mRemoveOK = 
                    this.mLimitChecker.AllowRemove && (
                        (this.mPrivileges.AddRemoveDevice || this.mPrivileges.RemoveDisk)
                        );
            }
            else {   // Must be powered on
                this.mAddOK = 
                    this.mLimitChecker.AllowAdd && this.mLimitChecker.AllowHotAdd && (
                        (this.mPrivileges.AddRemoveDevice || this.mPrivileges.AddNewDisk || this.mPrivileges.AddExistingDisk)
                        );
                this.mRemoveOK = 
                    this.mLimitChecker.AllowRemove && this.mLimitChecker.AllowHotRemove && (
                        (this.mPrivileges.AddRemoveDevice || this.mPrivileges.RemoveDisk)
                        );
            }
            btnAdd.Enabled = this.mAddOK;
            btnRemove.Enabled = this.mRemoveOK;
            return this.ShowDialog(owner);
        }

        #region Creating object models
        /// <summary>
        /// Falls back to a 1x1 blank bitmap when the resource lookup returns null, so later images
        /// keep their index positions.
        /// </summary>
        protected Image SafeGetImage(string path) {
            Image  image = Resource.GetImage(path);
            if (null == image) {
                image = new Bitmap(1, 1);
            }
            return image;
        }
        
        #region columns
 
        /// <summary>
        /// The order here defines the ImageIndex values used in TweakHardwareItem: 0 memory, 1 CPU,
        /// 2 USB, 3 sound, 4 floppy, 5 CD-ROM, 6 NIC, 7 SCSI, 8 parallel, 9 serial, 10 disk. The
        /// option column's 0 general, 1 power and 2 advanced match the indexes passed in
        /// PopulateOptions.
        /// </summary>
        protected void BuildColumnImages() {
            // hardware column
            hardwareColumn.AddColumnImage( this.SafeGetImage("icons/Memory") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("icons/CPU") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("icons/usb") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("icons/sound") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/floppy") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/cdrom") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/nic") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/scsi") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/parallel") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/serial") );
            hardwareColumn.AddColumnImage( this.SafeGetImage("devices/disk") );
            // options column
            colOptions.AddColumnImage( this.SafeGetImage("hostConfig/towerAndMonitor") );
            colOptions.AddColumnImage( this.SafeGetImage("icons/vm-poweron") );
            colOptions.AddColumnImage( this.SafeGetImage("icons/advanced") );
        }
        #endregion columns
        
        #region object model pages
        /// <summary>
        /// Creates one page per device kind and registers the device pages in mAllPages; memory,
        /// CPU and the Removed page are not registered, since FindPage only looks up pages for
        /// devices. FindPage takes the first page whose HandlesDevice accepts, so the default page
        /// goes last and every more specific page is asked before it.
        /// </summary>
        protected void AddPages(){
            mPageDefault     = new DefaultHardwarePage(this);
            mPageRemoved     = new HPRemoved        (this);
            mPageMemory      = new HPMemory         (this);
            mPageCPU         = new HPVirtualCPU     (this);
            mPageVirtualDisk = new HPVirtualDisk    (this);
            mPageFloppy      = new HPFloppy         (this);
            mPageSCSICntrl   = new HPSCSICntrl      (this);
            mPageUSBController = new HPUSB          (this);
            mPageAudio       = new HPAudio          (this);
            mPageCdrom       = new HPCdrom          (this);
            mPageNic         = new HPNic            (this);
            mPageSerial      = new HPSerial         (this);
            mPageParallel    = new HPParallel       (this);
            mPageGenericSCSI = new HPGenericScsi    (this); 
            mPageUSBDevice   = new HPUSBDevice      (this); 
            mAllPages.Add(mPageSCSICntrl);
            mAllPages.Add(mPageVirtualDisk);
            mAllPages.Add(mPageCdrom);
            mAllPages.Add(mPageFloppy);
            mAllPages.Add(mPageNic);
            mAllPages.Add(mPageSerial);
            mAllPages.Add(mPageParallel);
            mAllPages.Add(mPageUSBController);
            mAllPages.Add(mPageAudio);
            mAllPages.Add(mPageGenericSCSI);
            mAllPages.Add(mPageUSBDevice);
            // This must be the last added
            mAllPages.Add(mPageDefault);
        }

        #endregion object model pages

        #region spec constructors

        /// <summary>
        /// Builds the working spec from an existing VM's ConfigInfo and clones its CPU feature
        /// mask, so editing mCPUID leaves mOrigConfig unchanged for the later delta.
        /// </summary>
        protected void ConstructSpec(Vim25Api.ConfigInfo config) {
            VpxDebug.Assert(config != null, "VM.GetConfig() failed!");
            mSpec = ConfigHelpers.CreateSpec(config);
            // OPTIMIZE:  (ictus-scale VMs) Maybe should be clone-on-write if we add editing of CPUID
            mCPUID = (Vmomi.Host.CpuIdInfoArray)config.CpuFeatureMask.ValueClone();
            this.SanityCheck();
        }

        /// <summary>
        /// For a spec not yet created, the CPU mask is cloned from the guest OS descriptor for the
        /// spec's guest id; FindGOS must return a descriptor, since it is dereferenced directly.
        /// </summary>
        protected void ConstructSpec(Vim25Api.ConfigSpec origSpec)
        {
            mSpec    = ConfigHelpers.CreateSpec( origSpec, mOptions );
            // In the edit-before-create case, CPU ID is not user modifiable and (currently)
            // is not passed from the NewVM spec to the VM.CreateManaged.
            VpxDebug.Assert(origSpec.CpuFeatureMask == null || origSpec.CpuFeatureMask.Count == 0, "Non-null CPUID Feature Mask not supported in EditBeforeCreate case");
            Vim25Api.GuestOsDescriptor gos = ConfigHelpers.FindGOS(origSpec.GuestId, mOptions, true);
            mCPUID = (Vmomi.Host.CpuIdInfoArray)gos.CpuFeatureMask.ValueClone();
            this.SanityCheck();
        }

        #endregion spec constructors

        #region debugging helpers and demo pagemaker
        protected void OnDebugDumpEnv(object sender, EventArgs args) {
            this.DoDebugDumpEnv();
        }
        /// <summary>
        /// Writes the VM identity, environment browser, options and targets to the trace log,
        /// disabling the form under a wait cursor meanwhile; EnvBrowser must be non-null when this
        /// runs.
        /// </summary>
        protected void DoDebugDumpEnv() {
            Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            Log.Trace("Config Editor Debug Dump:");
            if (null == this.VM) {
                Log.Trace("   constructed without a VM");
            }
            else {
                Log.Trace("   VM Suid " + this.VM.Suid + ", name " + this.VM.GetName());
            }
            Log.Trace("   Env Browser Suid " + this.EnvBrowser.Suid);
            ConfigHelpers.DumpOptions(this.Options, 3);
            Log.Trace("   ConfigTarget:");
            ConfigHelpers.DumpTargets(this.Target, 6);
            Cursor = Cursors.Default;
            this.Enabled = true;
        }

        protected void OnDebugDumpGOSList(object sender, EventArgs args) {
            this.DoDebugDumpGOSList(false);
        }
        protected void OnDebugDumpGOSListFull(object sender, EventArgs args) {
            this.DoDebugDumpGOSList(true);
        }
        /// <summary>
        /// Dumps every guest OS descriptor in the options; full selects the longer form passed to
        /// ConfigHelpers.
        /// </summary>
        protected void DoDebugDumpGOSList(bool full) {
            Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            Log.Trace("Config Editor GOS Dump:");
            ConfigHelpers.DumpGOSList(this.mOptions.GuestOSDescriptor, 3, full);
            Cursor = Cursors.Default;
            this.Enabled = true;
        }
        #endregion debugging helpers and demo pagemaker        

        #endregion Creating object models

        #region Sanity checking
        
        /// <summary>
        /// Checks one device spec: a spec without a DeviceTagObject is traced and reported false,
        /// otherwise the tag judges the spec itself.
        /// </summary>
        protected bool SanityCheck(Vim25Api.Device.VirtualDeviceSpec spec) {
            bool sawit = true;
            DeviceTagObject tag = spec.ClientTag as DeviceTagObject;
            if (tag == null) {
                Log.Trace("Spec for device of type " + spec.Device.GetType().Name + " had no DeviceTagObject.");
                sawit = false;
            }
            else {
                sawit = tag.SanityCheck(spec);
            }
            return sawit;
        }
        protected bool SanityCheck() {
            return true;
        }
        /// <summary>
        /// Returns the first registered page that claims the device; if none does, it asserts in
        /// debug builds and returns the default page, so callers always get a page.
        /// </summary>
        protected HardwarePage FindPage(Vim25Api.Device.VirtualDevice dev) {
            foreach (HardwarePage p in mAllPages) {
                if (p.HandlesDevice(dev)) {
                    return p;
                }
            }
            VpxDebug.Assert(false, "Shouldn't get here - but continue should be safe");
            return mPageDefault;
        }
        #endregion Sanity checking
        
        #region Update for changes
        // ------------------------------------------------------------
        // ---- Updating items when they change ---- 
        protected void TweakHardwareItem(ListViewItem item) {
            // For callers that need neither the restore flag nor the removed flag.
            bool bShowRestore = false, bRemoved = false;
            TweakHardwareItem(item, ref bShowRestore, ref bRemoved);
        }
        /// <summary>
        /// Finds the row whose tag is this very cookie, compared by reference, and refreshes it;
        /// nothing happens if no row holds it.
        /// </summary>
        protected void TweakHardwareItem(HardwareItemCookie cookie) {
            foreach (ListViewItem item in this.mListViewHardware.Items) {
                if (((ItemInfo)item.Tag).Tag == cookie) {
                    TweakHardwareItem(item);
                    break;
                }
            }
        }
        /// <summary>
        /// Refreshes one row: the summary comes from the page or, for removed specs, from the kind
        /// of removal; the label gets a suffix and font for the tag's operation; the icon follows
        /// the page type. showRestore is set for removed, replaced and replacement rows so the
        /// button reads Restore, and isRemoved only for removed and replaced rows, which then show
        /// the Removed page.
        /// </summary>
        protected void TweakHardwareItem(ListViewItem item, ref bool showRestore, ref bool isRemoved) {
            ItemInfo itemInfo = (ItemInfo)item.Tag;
            HardwareItemCookie cookie = (HardwareItemCookie)itemInfo.Tag;
            string summary;
            showRestore = false;
            isRemoved = false;
            
            if (null == cookie.spec) {
                // This is a generic item - the odd and mysterious memory and cpu items
                summary = cookie.page.SummarizeDevice(null);
            }
            else {
                this.SanityCheck(cookie.spec);
                Vim25Api.Device.VirtualDevice dev = cookie.spec.Device;
                DeviceTagObject tag = cookie.spec.ClientTag as DeviceTagObject;

                // Checked in this order because a replaced device is also a remove operation; a
                // destroy file operation means the files are deleted, anything else is a plain
                // removal.
                if (cookie.spec.Operation_ == Vim25Api.Device.VirtualDeviceSpec.Operation.remove) {
                    if (tag.op == DeviceOp.Replaced) {
                        summary = Resource.GetString("CfgEdit.HPRemoved.ReplacedSummary");
                    }
                    else if (cookie.spec.FileOperation_ == Vim25Api.Device.VirtualDeviceSpec.FileOperation.destroy) {
                        summary = Resource.GetString("CfgEdit.HPRemoved.DeletedSummary");
                    }
                    else {
                        summary = Resource.GetString("CfgEdit.HPRemoved.RemovedSummary");
                    }
                }
                else {
                    summary = cookie.page.SummarizeDevice(dev);
                }

                string deviceName = string.Empty;;

                // A generated name is stored in the tag so it stays stable across refreshes, while
                // a device's own label is used without being copied; a new device with no
                // DeviceInfo gets the page's NewDeviceName once and keeps it.
                if (tag.label == string.Empty) {
                    if (dev.DeviceInfo == null || dev.DeviceInfo.Label == string.Empty) {
                        tag.label = cookie.page.NewDeviceName(dev);
                        deviceName = tag.label;
                    }
                    else {
                        deviceName = dev.DeviceInfo.Label;
                    }
                }
                else {
                    deviceName = tag.label;
                }

                Font myFont = smFontNormal;

                // Nop keeps the plain label and normal font; removed and replaced rows share the
                // strikeout font.
                switch (tag.op) {
                    case DeviceOp.Edited:
                        deviceName += smEdited;
                        myFont = smFontEdited;
                    break;
                    case DeviceOp.Added:
                        deviceName += smAdded;
                        myFont = smFontAdded;
                    break;
                    case DeviceOp.Removed:
                        deviceName += smRemoved;
                        myFont = smFontRemoved;
                        showRestore = isRemoved = true;
                    break;
                    case DeviceOp.Replaced:
                        deviceName += smReplaced;
                        myFont = smFontRemoved;
                        showRestore = isRemoved = true;
                    break;
                    case DeviceOp.Replacement:
                        deviceName += smReplacement;
                        myFont = smFontAdded;
                        showRestore = true;
                    break;
                    case DeviceOp.Nop:
                    break;
                }
                item.Font = myFont;
                item.Text = deviceName;
                // The list draws from TextObjects rather than item.Text, so the label subitem must
                // be updated and invalidated as well.
                TextObject obj0 = this.mListViewHardware.GetObject(item.SubItems[0] ) as TextObject;
                obj0.TextList[0] = deviceName;
                obj0.Invalidate();
            }
            // Memory and CPU rows skip the label update above and only refresh this summary
            // column.
            TextObject obj = this.mListViewHardware.GetObject(item.SubItems[1] ) as TextObject;
            obj.TextList[0] = summary;
            obj.Invalidate();
            TextObject obj2 = this.mListViewHardware.GetObject(item.SubItems[0] ) as TextObject;
            // Indexes follow the images added in BuildColumnImages; SCSI controllers and generic
            // SCSI devices share 7, and any other page falls back to the disk icon at 10.
            if (cookie.page is HPMemory) obj2.ImageIndex = 0;
            else if (cookie.page is HPVirtualCPU) obj2.ImageIndex = 1;
            else if (cookie.page is HPUSB) obj2.ImageIndex = 2;
            else if (cookie.page is HPAudio) obj2.ImageIndex = 3;
            else if (cookie.page is HPFloppy) obj2.ImageIndex = 4;
            else if (cookie.page is HPCdrom) obj2.ImageIndex = 5;
            else if (cookie.page is HPNic) obj2.ImageIndex = 6;
            else if (cookie.page is HPSCSICntrl) obj2.ImageIndex = 7;
            else if (cookie.page is HPGenericScsi) obj2.ImageIndex = 7;
            else if (cookie.page is HPParallel) obj2.ImageIndex = 8;
            else if (cookie.page is HPSerial) obj2.ImageIndex = 9;
            else if (cookie.page is HPVirtualDisk) obj2.ImageIndex = 10;
            else obj2.ImageIndex = 10; // shouldn't get here...

        }

        /// <summary>
        /// Builds a row whose tag is a new cookie, with a label subitem and an empty summary
        /// subitem that TweakHardwareItem fills in; the row is refreshed and optionally selected
        /// before it joins the list.
        /// </summary>
        private ListViewItem AddHardwareItem(HardwarePage p, Vim25Api.Device.VirtualDeviceSpec s, string label, bool select) {
            // OPTIMIZE: Too many large objects are alive during this call and the one before it, that constructs the item text.
            ListViewItem item = new ListViewItem();

            HardwareItemCookie cookie = new HardwareItemCookie(p, s);

            this.mListViewHardware.SetItemTag(item, cookie);
            ((ItemInfo)item.Tag).Style = ItemStyle.Bold | ItemStyle.Custom;

            VpxDebug.Assert(label != string.Empty, "No label for hardware item");
            TextObject obj1 = this.mListViewHardware.AddTextSubItem(item, string.Empty, 0, label);
            obj1.ImageIndex = 0;

            this.mListViewHardware.AddTextSubItem(item, string.Empty, 1, string.Empty);
                                                                                
            item.Text = label;
            TweakHardwareItem(item);
            if (select) {
                item.Selected = true;
            }
            this.mListViewHardware.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Chooses the row label: the page's generic name for memory and CPU rows, otherwise the
        /// tag's stored label, then the device's own label, and finally a new name that is saved
        /// into the tag.
        /// </summary>
        private ListViewItem AddHardwareItem(HardwarePage p, Vim25Api.Device.VirtualDeviceSpec s, bool select) {
            string label = string.Empty;        // set before being sprinted...
            if (null == s) {
                label = p.NewDeviceName(null);
            }
            else {
                DeviceTagObject tag = s.ClientTag as DeviceTagObject;
                VpxDebug.Assert(tag != null, "Invalid tag on DeviceSpec");
                label = tag.label;
                if (label == string.Empty) {
                    if (s.Device != null && s.Device.DeviceInfo != null) {
                        label = s.Device.DeviceInfo.Label;
                    }
                    else {
                        tag.label = p.NewDeviceName(s.Device);
                        label = tag.label;
                    }
                }
            }
            return this.AddHardwareItem(p, s, label, select);
        }
        /// <summary>
        /// Devices claimed only by the default page and of the listed internal kinds get no row and
        /// return null, though their specs remain in mSpec and reach OutSpec if they carry an
        /// operation.
        /// </summary>
        private ListViewItem AddHardwareItem(Vim25Api.Device.VirtualDeviceSpec s, bool select) {
            HardwarePage p = this.FindPage(s.Device);
            VpxDebug.Assert(p != null, "No page for device type " + s.Device.GetType().Name);

            // Don't show weird Machine Type, keyboard, video or pointer devices in the UI
            if( p is DefaultHardwarePage ) {
                if( s.Device is Vim25Api.Device.VirtualIDEController ||
                    s.Device is Vim25Api.Device.VirtualKeyboard ||
                    s.Device is Vim25Api.Device.VirtualPCIController ||
                    s.Device is Vim25Api.Device.VirtualPointingDevice ||
                    s.Device is Vim25Api.Device.VirtualPS2Controller ||
                    s.Device is Vim25Api.Device.VirtualSIOController ||
                    s.Device is Vim25Api.Device.VirtualVideoCard ||
                    s.Device is Vim25Api.Device.VirtualVMIROM ) {
                    return null;
                }
            }
            
            return this.AddHardwareItem(p, s, select);
        }
        
        private ListViewItem AddHardwareItem(Vim25Api.Device.VirtualDeviceSpec s) {
            return this.AddHardwareItem(s, false);
        }

        /// <summary>
        /// Clears and refills the hardware list: memory first and selected, CPU only when the VM
        /// has more than one CPU or the options offer more than one CPU count, then one row per
        /// device spec in DeviceChange order. A one-CPU VM whose options list a single count gets
        /// no CPU row.
        /// </summary>
        protected void PopulateHardware() {
            this.mListViewHardware.BeginUpdate();
            this.mListViewHardware.Items.Clear(); 
            
            AddHardwareItem(mPageMemory, null, true);
            if( this.mSpec.NumCPUs > 1 || this.mOptions.HardwareOptions.NumCPU.Count > 1) {
                AddHardwareItem(mPageCPU, null, false);
            }

            foreach (Vim25Api.Device.VirtualDeviceSpec dev in this.mSpec.DeviceChange) {
                AddHardwareItem(dev);
            }
            this.mListViewHardware.EndUpdate();
            this.SanityCheck();
        }
        /// <summary>
        /// Rebuilds the right-hand panel for the selected row and sets up the Remove button; with
        /// nothing selected the panel stays empty and Remove is disabled.
        /// </summary>
        protected void UpdateHardware() {
            pnlHardware.SuspendLayout();
            pnlHardware.Controls.Clear();
            
            ListViewItem selItem;
            if (this.mListViewHardware.SelectedItems.Count <= 0) {
                selItem = null;
            }
            else {
                selItem = this.mListViewHardware.SelectedItems[0];
            }
            if (null == selItem) {
                btnRemove.Text = smRemove;
                btnRemove.Enabled = false;
            }
            else {
                HardwareItemCookie cookie = (HardwareItemCookie)((ItemInfo)selItem.Tag).Tag;
                HardwarePage page = null;
                bool showRestore = false, isRemoved = false;
                // Refreshing the row here also yields the restore and removed flags used just
                // below.
                TweakHardwareItem(selItem, ref showRestore, ref isRemoved);
                if (showRestore) {
                    btnRemove.Text = smRestore;
                    btnRemove.Enabled = this.mRemoveOK;
                }
                else {
                    btnRemove.Text = smRemove;
                    btnRemove.Enabled = false;
                    // Remove needs mRemoveOK and a page that allows removal, then the matching
                    // privilege: raw device for SCSI passthrough and raw disk mappings,
                    // remove-disk for other disks, add/remove-device for all else. CD-ROMs stay
                    // locked while tools install.
                    if (this.mRemoveOK && cookie.page.RemoveType != HardwareRemoveType.None) {
                        if ((cookie.spec.Device is Vim25Api.Device.VirtualCdrom) && this.mToolsInstalling) {
                            btnRemove.Enabled = false;
                        }
                        else if (cookie.spec.Device is Vim25Api.Device.VirtualSCSIPassthrough ||
                            (cookie.spec.Device is Vim25Api.Device.VirtualDisk && cookie.spec.Device.Backing is Vim25Api.Device.VirtualDisk.RawDiskMappingVer1BackingInfo)) {
                            btnRemove.Enabled = this.mPrivileges.RawDevice;
                        }
                        else if (cookie.spec.Device is Vim25Api.Device.VirtualDisk) {
                            btnRemove.Enabled = this.mPrivileges.RemoveDisk;
                        }
                        else {
                            btnRemove.Enabled = this.mPrivileges.AddRemoveDevice;
                        }
                    }
                }
                // Removed and replaced rows show the shared Removed page rather than their own
                // device page.
                if (isRemoved) {
                    page = mPageRemoved;
                }
                else {
                    page = cookie.page;
                }
                if (null != cookie.spec) {
                    page.Activate(cookie, cookie.spec.Device);
                }
                else {
                    page.Activate(cookie, null);
                }
                // Only one page is hosted at a time, since the panel was cleared at the start.
                pnlHardware.Controls.Add(page);
                page.Dock = DockStyle.Fill;
                page.Visible = true;
            }        
            // Passing true performs the layout that was held back while the panel was suspended.
            pnlHardware.ResumeLayout( true );
        }

        // We pass three separate args to the generic item creation code because in the future we'd like to
        // be passing objects (not strings), so the need to pass all this info has always been there.

        private void AddGenericItem(ListViewEx lst, GenericPage pg, int imageIndex) {
            // Option and resource rows carry their GenericPage as tag; title and summary are
            // captured now, and only the summary is refreshed later by TweakGenericItem.
            ListViewItem item = new ListViewItem();

            lst.SetItemTag(item, pg);
            item.ImageIndex = imageIndex;
            lst.AddSimpleTextSubItem(item, string.Empty, 0, pg.Title);
            lst.AddSimpleTextSubItem(item, string.Empty, 1, pg.GetSummary());

            lst.Items.Add(item);
        }

        private void TweakGenericItem(ListViewEx list, ListViewItem item) {
            GenericPage p = list.GetItemTag(item) as GenericPage;
            VpxDebug.Assert(p != null, "No GenericPage for an item in an Option/Resource list");
            if (p != null) {
                item.SubItems[1].Text = p.GetSummary();
            }
        }

        /// <summary>
        /// Image index 0 marks general rows, 1 power rows and 2 advanced rows. The power
        /// management, boot, paravirtualization, storage, snapshot and NPT rows appear only when
        /// the page, options or capabilities call for them.
        /// </summary>
        protected void PopulateOptions() {
            AddGenericItem(mListOptions, new OPGeneral(this), 0);
            AddGenericItem(mListOptions, new OPPower(this), 1);
            OPPowerManagement pm = new OPPowerManagement(this);
            if (pm.State != OPPowerManagement.States.None) {
                AddGenericItem(mListOptions, pm, 1);
            }
            AddGenericItem(mListOptions, new OPAdvancedHeader(this), 2);
            AddGenericItem(mListOptions, new OPAdvanced(this), 2);
            AddGenericItem(mListOptions, new OPAdvancedCPUID(this), 2);
            if (OPBootBIOS.ShouldShow(mOptions)) {
                AddGenericItem(mListOptions, new OPBootBIOS(this), 2);
            }
            if (OPParavirtualization.ShouldShow(mOptions)) {
                AddGenericItem(mListOptions, new OPParavirtualization(this), 2);
            }
            if (mOptions.Capabilities.VmNpivWwnSupported) {
                AddGenericItem(mListOptions, new OPAdvancedStorage(this), 2);
            }
            if (mOptions.Capabilities.DisableSnapshotsSupported) {
                // check whether vm has per vm snapshot setting
                VpxDebug.Assert(mSpec.Flags.SnapshotDisabled != null, "Vpxd or hostd error: SnapshotDisabledSupported but SnapshotDisabled is null");
                VpxDebug.Assert(mSpec.Flags.SnapshotPowerOffBehavior != string.Empty, "Vpxd or hostd error: SnapshotDisabledSupported but SnapshotPowerOffBehavior is empty");
                if ((mSpec.Flags.SnapshotDisabled != null) && 
                    (mSpec.Flags.SnapshotPowerOffBehavior != string.Empty)) 
                  AddGenericItem(mListOptions, new OPSnapshot(this), 2);
            }

            if (OPNPT.ShouldShow(mOptions)) {
                AddGenericItem(mListOptions, new OPNPT(this), 2);
            }

            // Starting in 4.1, DRS virtual machines can move freely without the need to
            // store the paging file on a local datastore.  The local datastore setting
            // may be configured for all hosts via the default cluster options, or a VM
            // may be configured to store its paging file in a specific location.
            HostSystemNode hostNode = (HostSystemNode)mService.Inventory.GetNode(mService.Inventory.HostFor[mVM]);
            if ((hostNode == null) 
                || ((hostNode != null)
                && (hostNode.Capability != null)
                && hostNode.Capability.LocalSwapDatastoreSupported)) {
                
                if (this.mSwapfileLocationFacade == null) {
                    mSwapfileLocationFacade = new SwapfileLocationFacade(this);
                }

                GenericPage p = mSwapfileLocationFacade.GetPage();
                if (p != null) {
                    AddGenericItem(mListOptions, p, 2);
                }
            }
        }

        /// <summary>
        /// Two RPCpu rows, one per flag value; the network row only when the spec already has a
        /// shaper, the advanced CPU row when its page allows, and advanced memory only with more
        /// than one NUMA node and AutoVmotion not true.
        /// </summary>
        protected void PopulateResources() {
            AddGenericItem(mListRes, new RPCpu(this, false), 0);
            AddGenericItem(mListRes, new RPCpu(this, true), 0);
            AddGenericItem(mListRes, new RPDisk(this), 0);
            if (null != mSpec.NetworkShaper) {
                // basically, a VCS has it in the spec and now an ESX can set it up
                // this makes the UI work for editing that.
                AddGenericItem(mListRes, new RPNetwork(this), 0);
            }
            if (RPCpuAdvanced.ShouldShow(this)) {
                AddGenericItem(mListRes, new RPCpuAdvanced(this), 0);
            }
            // Advanced Memory box is added only on a NUMA machine when automatic VMotion is not on
            if (mConfigTarget.NumNumaNodes>1 && mConfigTarget.AutoVmotion != true) {
                AddGenericItem(mListRes, new RPMemoryAdvanced(this), 0);   
            }
        }
        
        /// <summary>
        /// Sets the three headings and repaints every tab. An empty title means the selected
        /// hardware device's label, or the row text when the device has no DeviceInfo, so a
        /// hardware row must be selected on that path.
        /// </summary>
        public void SetPageInfo(string title, string info1, string info2) {
            if (title == string.Empty) {
                VpxDebug.Assert(this.mListViewHardware.SelectedItems.Count > 0, "No Hardware items Selected");
                Vim25Api.Device.VirtualDeviceSpec spec = ((HardwareItemCookie)((ItemInfo)this.mListViewHardware.SelectedItems[0].Tag).Tag).spec;
                if (null != spec && null != spec.Device && null != spec.Device.DeviceInfo) {
                    this.mHWHeading1 = spec.Device.DeviceInfo.Label;
                }
                else {
                    this.mHWHeading1 = this.mListViewHardware.SelectedItems[0].Text;
                }
            }
            else {
                this.mHWHeading1 = title;
            }
            this.mHWHeading2 = info1;
            this.mHWHeading3 = info2;
            this.tabHardware.Invalidate();
            this.tabOptions.Invalidate();
            this.tabResources.Invalidate();
        }
        public void SetPageInfo(string title, string info1) {
            this.SetPageInfo(title, info1, string.Empty);
        }
        /// <summary>
        /// Builds the second heading from the bus address; SCSI bus 0 unit 3 gives "(SCSI 0:3)" and
        /// IDE bus 1 unit 0 gives "(IDE 1:0)".
        /// </summary>
        public void SetPageInfo(string title, bool isSCSI, int bus, int unit, string info2) {
            string busNodeAddress;
            if (isSCSI) {
                busNodeAddress = "(SCSI ";
            }
            else {
                busNodeAddress = "(IDE ";
            }
            busNodeAddress += bus.ToString() + ":" + unit.ToString() + ")";
            this.SetPageInfo(title, busNodeAddress, info2);
        }
        public void SetPageInfo(string title, bool isSCSI, int bus, int unit) {
            this.SetPageInfo(title, isSCSI, bus, unit, string.Empty);
        }
        #endregion Update for changes

        #region Page Interfaces
        /// <summary>
        /// Memory and CPU rows report Edited; a spec missing its tag reports Added after a debug
        /// assert; otherwise the tag's operation is returned.
        /// </summary>
        public DeviceOp DeviceOperation(object token) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            if (null == cookie.spec) {
                return DeviceOp.Edited;
            }
            DeviceTagObject tag = cookie.spec.ClientTag as DeviceTagObject;
            VpxDebug.Assert(null != tag);
            if (null == tag) {
                return DeviceOp.Added;
            }
            return tag.op;
        }
        /// <summary>
        /// Null for memory and CPU rows, otherwise the spec's pending file operation, which may
        /// itself be null.
        /// </summary>
        public Vim25Api.Device.VirtualDeviceSpec.FileOperationOptional FileOperationOf(object token) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            if (null == cookie.spec) {
                return null;
            }
            return cookie.spec.FileOperation_;
        }
        public void UpdateSummary(object token) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            this.TweakHardwareItem(cookie);
        }
        /// <summary>
        /// Called by pages after they change a device. An untouched spec becomes an edit, while an
        /// existing add or remove is kept; the tag records the change and the row is refreshed.
        /// Memory and CPU rows only get the row refresh.
        /// </summary>
        public void MarkDirty(object token) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            if (null != cookie.spec) {
                if (cookie.spec.Operation_ == null) {
                    cookie.spec.Operation_ = Vim25Api.Device.VirtualDeviceSpec.Operation.edit;
                }
                DeviceTagObject tag = cookie.spec.ClientTag as DeviceTagObject;
                VpxDebug.Assert(null != tag);
                if (null != tag) {
                    tag.MarkDirty();
                }
            }
            this.TweakHardwareItem(cookie);
            this.SanityCheck();
        }
        /// <summary>
        /// Turns a removal that deletes files back into a plain removal by clearing the file
        /// operation; the spec must already be a remove with a Removed tag, and the row is
        /// refreshed only if something changed.
        /// </summary>
        public void MarkToRemove(object token) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            VpxDebug.Assert(cookie.removeType != HardwareRemoveType.None);
            VpxDebug.Assert(cookie.spec.Operation_ == Vim25Api.Device.VirtualDeviceSpec.Operation.remove);
            DeviceTagObject tag = cookie.spec.ClientTag as DeviceTagObject;
            VpxDebug.Assert(null != tag && tag.op == DeviceOp.Removed);
            if (null != cookie.spec.FileOperation_) {
                cookie.spec.FileOperation_ = null;
                this.TweakHardwareItem(cookie);
            }
            this.SanityCheck();
        }
        /// <summary>
        /// The counterpart of MarkToRemove: sets the file operation to destroy so the backing file
        /// is deleted with the device. Only rows whose remove type allows deletion, and devices
        /// with file backing or none, may come here.
        /// </summary>
        public void MarkToDelete(object token) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            VpxDebug.Assert(cookie.removeType == HardwareRemoveType.RemoveDelete);
            VpxDebug.Assert(cookie.spec.Operation_ == Vim25Api.Device.VirtualDeviceSpec.Operation.remove);
            VpxDebug.Assert(cookie.spec.Device.Backing == null || cookie.spec.Device.Backing is Vim25Api.Device.VirtualDevice.FileBackingInfo);
            if (cookie.spec.FileOperation_ != Vim25Api.Device.VirtualDeviceSpec.FileOperation.destroy) {
                cookie.spec.FileOperation_ = Vim25Api.Device.VirtualDeviceSpec.FileOperation.destroy;
                this.TweakHardwareItem(cookie);
            }
            this.SanityCheck();
        }
        /// <summary>
        /// Replaces the selected device. A device added in this dialog is swapped in place and
        /// keeps its key, since no server copy exists. Otherwise the old spec is tagged Replaced, a
        /// new add spec with a fresh negative key is appended, both tags point at each other, and
        /// the selection moves to the new row.
        /// </summary>
        public void MarkForReplacement(object token, Vim25Api.Device.VirtualDevice replacement) {
            VpxDebug.Assert(this.mListViewHardware.SelectedItems.Count == 1);
            ListViewItem   itemRepla = this.mListViewHardware.SelectedItems[0];
            HardwareItemCookie   cookieRepla = (HardwareItemCookie)((ItemInfo)itemRepla.Tag).Tag;
            VpxDebug.Assert(cookieRepla == token);
            Vim25Api.Device.VirtualDeviceSpec specRepla     = cookieRepla.spec;
            DeviceTagObject tag = specRepla.ClientTag as DeviceTagObject;
            VpxDebug.Assert(tag != null);
            VpxDebug.Assert(specRepla.FileOperation_ == null);

            // The following prevents us from leaving a device and a replacement for it both tagged as Replaced.
            if(tag.op == DeviceOp.Added) {
                // This device has never hit the server, so the replacement simply takes its place in the same spec.
                replacement.Key = specRepla.Device.Key;
                specRepla.Device = replacement;
            }
            else {
                VpxDebug.Assert(tag.op == DeviceOp.Nop || tag.op == DeviceOp.Edited);
                replacement.Key = this.mNextNewDeviceKey--;
                Vim25Api.Device.VirtualDeviceSpec specNew = Vim25Api.Device.VirtualDeviceSpec.NewInstance();
                specNew.Device = replacement;
                specNew.Operation_ = Vim25Api.Device.VirtualDeviceSpec.Operation.add;
                // The new tag is built from the old spec and MarkReplaced gets the new spec,
                // giving the mutual partner links that DoUnreplace and FinalizeHardware rely on.
                DeviceTagObject tagNew = new DeviceTagObject(specRepla);
                specNew.ClientTag = tagNew;
                tag.MarkReplaced(specNew);
                // Brings the old spec's operation in line with its tag's new Replaced state.
                tag.UpdateVMODLOp(specRepla);
                this.mSpec.DeviceChange.Append(specNew);
                ListViewItem itemNew = AddHardwareItem(specNew);

                VpxDebug.Assert(itemNew != null, "Hey, shouldn't be able to replace something that has no page!");
                itemRepla.Selected = false;
                itemNew.Selected = true;
            }
            this.TweakHardwareItem(itemRepla);
            this.SanityCheck();
        }
        /// <summary>
        /// Sets or clears the file operation of a spec that is not being removed; destroy is
        /// reserved for MarkToDelete. The row is refreshed only on a real change, such as null to a
        /// value or one value to another.
        /// </summary>
        public void MarkFileOperation(object token, Vim25Api.Device.VirtualDeviceSpec.FileOperationOptional fileop) {
            HardwareItemCookie cookie = (HardwareItemCookie)token;
            // if there is no operation, the device must be edited to have a file operation
            VpxDebug.Assert(cookie.spec.Operation_ != null);
            // remove shouldn't be set this way (ever?)
            VpxDebug.Assert(cookie.spec.Operation_ != Vim25Api.Device.VirtualDeviceSpec.Operation.remove);
            // Don't see a reason to support this now
            VpxDebug.Assert(fileop != Vim25Api.Device.VirtualDeviceSpec.FileOperation.destroy);

            bool change = false;
            if (null == fileop) {
                if (null != cookie.spec.FileOperation_) {
                    cookie.spec.FileOperation_ = null;
                    change = true;
                }
            }
            else if (null == cookie.spec.FileOperation_) {
                cookie.spec.FileOperation_ = fileop;
                change = true;
            }
            else if (cookie.spec.FileOperation_ != fileop) {
                cookie.spec.FileOperation_ = fileop;
                change = true;
            }
            if (change) {
                this.TweakHardwareItem(cookie);
            }
            this.SanityCheck();
        }
        /// <summary>
        /// For callers holding a device object rather than a token, matched by reference. A device
        /// with a row goes through MarkDirty; a device without a row only gets an edit operation if
        /// it had none, with no tag update; an unknown device asserts.
        /// </summary>
        public void TouchDevice(Vim25Api.Device.VirtualDevice dev) {
            foreach (ListViewItem item in this.mListViewHardware.Items) {
                HardwareItemCookie cookie = ((ItemInfo) item.Tag).Tag as HardwareItemCookie;
                if( null != cookie && null != cookie.spec && cookie.spec.Device == dev ) {
                    this.MarkDirty(cookie);
                    return;
                }
            }
            foreach (Vim25Api.Device.VirtualDeviceSpec spec in this.mSpec.DeviceChange) {
                if (spec.Device == dev) {
                    Log.Trace("ConfigEditor.TouchDevice: touching pageless device of type " + dev.GetType().Name);
                    if (spec.Operation_ == null) {
                        spec.Operation_ = Vim25Api.Device.VirtualDeviceSpec.Operation.edit;
                    }
                    else {
                        VpxDebug.Assert(spec.Operation_ != Vim25Api.Device.VirtualDeviceSpec.Operation.remove, "ConfigEditor.TouchDevice: touching REMOVED device of type " + dev.GetType().Name);
                    }
                    return;
                }
            }
            VpxDebug.Assert(false, "Could not find device to touch!");
        }
        #endregion Page interfaces

        #region removal helpers
        /// <summary>
        /// Removes a device that exists on the server, that is one in the Nop or Edited state:
        /// frees its bus node in the manager for its controller type, drops a pending floppy image
        /// creation, then marks the tag removed and syncs the spec's operation. The spec stays in
        /// DeviceChange so it can be restored.
        /// </summary>
        protected void DoRemove(ListViewItem item, HardwareItemCookie cookie, Vim25Api.Device.VirtualDeviceSpec spec, DeviceTagObject tag) {
            if (null != spec.Device.ControllerKey) {
                Vim25Api.Device.VirtualDeviceSpec cspec = ConfigHelpers.FindDevice(this.mSpec.DeviceChange, (int)spec.Device.ControllerKey);
                if (null != cspec) {
                    if (cspec.Device is Vim25Api.Device.VirtualIDEController) {
                        this.mBmgrIDE.RemoveDevice(spec.Device);
                    }
                    else if (cspec.Device is Vim25Api.Device.VirtualSCSIController) {
                        this.mBmgrSCSI.RemoveDevice(spec.Device);
                    }
                }
            }
            // A floppy being removed no longer needs its image file created, so that file
            // operation is cleared.
            if( spec.Device is Vim25Api.Device.VirtualFloppy && spec.FileOperation_ == Vim25Api.Device.VirtualDeviceSpec.FileOperation.create ) {
                spec.FileOperation_ = null;
            }
            tag.MarkRemoved();
            tag.UpdateVMODLOp(spec);
            this.SanityCheck();
        }

        /// <summary>
        /// Deletes a device added in this dialog outright: frees its bus node, moves the selection
        /// off its row, then drops both the row and its spec, so nothing is sent for it.
        /// </summary>
        protected void DoRemoveNew(ListViewItem item, HardwareItemCookie cookie, Vim25Api.Device.VirtualDeviceSpec spec, DeviceTagObject tag) {
            // Linear search to find our offset, since we don't keep a back link
            int offset;
            for (offset = this.mSpec.DeviceChange.Count - 1; offset >= 0; --offset) {
                if (spec == this.mSpec.DeviceChange[offset]) {
                    break;
                }
            }
            VpxDebug.Assert(offset >= 0, "Couldn't find DeviceSpec in DoRemoveNew()");

            if (null != spec.Device.ControllerKey) {
                Vim25Api.Device.VirtualDeviceSpec cspec = ConfigHelpers.FindDevice(this.mSpec.DeviceChange, (int)spec.Device.ControllerKey);
                if (null != cspec) {
                    if (cspec.Device is Vim25Api.Device.VirtualIDEController) {
                        this.mBmgrIDE.RemoveDevice(spec.Device);
                    }
                    else if (cspec.Device is Vim25Api.Device.VirtualSCSIController) {
                        this.mBmgrSCSI.RemoveDevice(spec.Device);
                    }
                }
            }
            // If the doomed row is selected, the row above is selected instead, or row 1 when it
            // sits at row 0; deleting row 5 selects row 4. A selection must exist here.
            if (this.mListViewHardware.SelectedItems[0] == item) {
                int idx = item.Index - 1;
                if (idx < 0) {
                    idx = 1;		// we can never remove index 0, memory
                }
                this.mListViewHardware.Items[idx].Selected = true;
            }
            // The row goes first, then the spec at the offset found before either list changed.
            this.mListViewHardware.Items.Remove(item);
            this.mSpec.DeviceChange.RemoveAt(offset);
            this.SanityCheck();
        }

        /// <summary>
        /// Undoes a removal. The device first tries to get its old bus node back, then any free
        /// node; if both fail an error is shown, yet the device is still restored. Any file
        /// operation is cleared, so a restored device never deletes or creates files.
        /// </summary>
        protected void DoReinstate(ListViewItem item, HardwareItemCookie cookie, Vim25Api.Device.VirtualDeviceSpec spec, DeviceTagObject tag) {
            if (null != spec.Device.ControllerKey) {
                Vim25Api.Device.VirtualDeviceSpec cspec = ConfigHelpers.FindDevice(this.mSpec.DeviceChange, (int)spec.Device.ControllerKey);
                if (null != cspec) {
                    if (cspec.Device is Vim25Api.Device.VirtualIDEController) {
                        if (!this.mBmgrIDE.ReinstateDevice(spec.Device) && !this.mBmgrIDE.ChooseNode(spec.Device)) {
                            Dialogs.ShowError(Resource.GetString("VMConfig.ConfigEditor.FreeIDENode"), Resource.GetString("VMConfig.ConfigEditor.RestoreDevice"));
                        }
                    }
                    else if (cspec.Device is Vim25Api.Device.VirtualSCSIController) {
                        if (!this.mBmgrSCSI.ReinstateDevice(spec.Device) && !this.mBmgrSCSI.ChooseNode(spec.Device)) {
                            Dialogs.ShowError(Resource.GetString("VMConfig.ConfigEditor.FreeSCSINode"), Resource.GetString("VMConfig.ConfigEditor.RestoreDevice"));
                        }
                    }
                }
            }
            tag.MarkReinstated();
            tag.UpdateVMODLOp(spec);
            spec.FileOperation_ = null;
            this.SanityCheck();
        }
        /// <summary>
        /// Undoes a replacement from either half; the partner's row is found by comparing spec
        /// references.
        /// </summary>
        protected void DoUnreplace(ListViewItem item, HardwareItemCookie cookie, Vim25Api.Device.VirtualDeviceSpec spec, DeviceTagObject tag) {
            Vim25Api.Device.VirtualDeviceSpec partnerSpec = tag.partner;        // so named just to clarify next line ;-)
            DeviceTagObject ptag = partnerSpec.ClientTag as DeviceTagObject;
            VpxDebug.Assert(ptag.partner == spec);

            ListViewItem otherItem = null;
            HardwareItemCookie otherCookie = null;
            foreach (ListViewItem item2 in this.mListViewHardware.Items) {
                ItemInfo b = item2.Tag as ItemInfo;
                VpxDebug.Assert(null != b);
                HardwareItemCookie c = b.Tag as HardwareItemCookie;
                VpxDebug.Assert(null != c);
                if (c != null && null != c.spec && c.spec == partnerSpec) {
                    otherItem = item2;
                    otherCookie = c;
                    break;
                }
            }

            VpxDebug.Assert(otherItem != null, "DoUnreplace: Can't find matching item!");

            // From the old Replaced row, the new device is deleted and the old one reinstated.
            // From the Replacement row, selection first moves to the old row, so DoRemoveNew finds
            // the doomed row unselected and leaves the selection alone.
            if (tag.op == DeviceOp.Replaced) {
                VpxDebug.Assert(item.Selected);
                VpxDebug.Assert(!otherItem.Selected);
                DoRemoveNew(otherItem, otherCookie, partnerSpec, ptag);
                DoReinstate(item, cookie, spec, tag);
            }
            else {
                VpxDebug.Assert(item.Selected);
                VpxDebug.Assert(!otherItem.Selected);
                item.Selected = false;
                otherItem.Selected = true;
                DoRemoveNew(item, cookie, spec, tag);
                DoReinstate(otherItem, otherCookie, partnerSpec, ptag);
            }
            this.SanityCheck();
        }
        #endregion removal helpers
        
        #region Managing SCSI controllers
        /// <summary>
        /// When no device uses the bus yet a controller sits on it, the controller's spec is
        /// neutralized: one added in this dialog loses its operation and is pruned in
        /// FinalizeHardware, while an existing one becomes a remove.
        /// </summary>
        protected void CheckSCSIController(int bus) {
            if( !mBmgrSCSI.BusInUse(bus) ) {
                Vim25Api.Device.VirtualDevice dev = mBmgrSCSI.GetController(bus);
                if( null != dev ) {
                    foreach (Vim25Api.Device.VirtualDeviceSpec ws in this.OutSpec.DeviceChange) {
                        if (ws.Device == dev) {
                            if( ws.Operation_ == Vim25Api.Device.VirtualDeviceSpec.Operation.add ) {
                                ws.Operation_ = null;
                            }
                            else {
                                ws.Operation_ = Vim25Api.Device.VirtualDeviceSpec.Operation.remove;
                            }
                            return;
                        }
                    }
                    VpxDebug.Assert(false, "Should never get here");
                }
            }
        }
        #endregion
        
        #region unbound helper and accessor functions ----
        
        /// <summary>
        /// For option and resource rows only; hardware rows refresh through the token overload.
        /// </summary>
        public void UpdateSummary(ListViewEx list, ListViewItem item) {
            VpxDebug.Assert(list == mListOptions || list == mListRes, "UpdateSummary called on list other than options or resources");
            this.TweakGenericItem(list, item);
        }

        /// <summary>
        /// Asks the selected hardware row's page to commit; false means the page refused and the
        /// caller must stop. With nothing selected it returns true.
        /// </summary>
        protected bool DeactivateCurrentHardwarePage() {
            if (this.mListViewHardware.SelectedItems.Count > 0) {
                ListViewItem hwItem = mListViewHardware.SelectedItems[0];
                if (null != hwItem) {
                    HardwareItemCookie p = (HardwareItemCookie)((ItemInfo) hwItem.Tag).Tag;
                    if (!p.page.Deactivate()) {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Runs on OK after options and resources. The current page commits first, then empty SCSI
        /// controllers are dropped from the highest bus down, then devices on a replaced controller
        /// are re-pointed, and last every spec without an operation is removed so OutSpec lists
        /// only changes.
        /// </summary>
        protected bool FinalizeHardware() {
        
            if (!this.DeactivateCurrentHardwarePage()) {
                return false;
            }            
            this.SanityCheck();
            int i;
            for (i = this.mLimitChecker.MaximumSCSIControllers - 1; i >= 0; --i) {
                this.CheckSCSIController(i);     
            }

            // fixup any replaced controller key references for NEW controllers and their devices
            foreach( Vim25Api.Device.VirtualDeviceSpec spec in OutSpec.DeviceChange ) {
                if (spec.Device is Vim25Api.Device.VirtualController) {
                    DeviceTagObject tag = spec.ClientTag as DeviceTagObject;
                    // Every controller spec must carry a tag here. Devices whose ControllerKey is
                    // the Replaced controller's key are moved to its partner's key and become
                    // edits if untouched; old controller 1000 replaced by new -101 sends a disk on
                    // 1000 to -101.
                    if (tag.op == DeviceOp.Replaced) {
                        Vim25Api.Device.VirtualDeviceSpec origSpec = tag.partner;
                        int key = spec.Device.Key;
                        int oldKey = origSpec.Device.Key;
                        foreach (Vim25Api.Device.VirtualDeviceSpec ispec in OutSpec.DeviceChange) {
                            if (ispec.Device.ControllerKey == key) {
                                ispec.Device.ControllerKey = oldKey;
                                if (null == ispec.Operation_) {
                                    ispec.Operation_ = Vim25Api.Device.VirtualDeviceSpec.Operation.edit;
                                }
                            }
                        }
                    }
                }
            }
            // Walks backwards so RemoveAt never shifts an index still to be visited.
            for (int pc = this.OutSpec.DeviceChange.Count - 1; pc >= 0; --pc) {
                if (null == this.OutSpec.DeviceChange[pc].Operation_) {
                    this.OutSpec.DeviceChange.RemoveAt(pc);
                }
            }
            return true;
        }
        /// <summary>
        /// Succeeds when no option page is shown or the shown one accepts deactivation;
        /// FinalizeResources does the same for resources.
        /// </summary>
        protected bool FinalizeOptions() {
            if( null != this.mCurrentOptionPage && !mCurrentOptionPage.Deactivate() ) {
                return false;
            }
            return true;
        }
        protected bool FinalizeResources() {
            if( null != this.mCurrentResourcePage && !mCurrentResourcePage.Deactivate() ) {
                return false;
            }
            return true;
        }
        #endregion unbound helper and accessor functions ----
        
        #region unbound event handlers

        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Besides creating and laying out the controls, this wires the list, button, tab and load
        /// events handled below. btnOK has no DialogResult, so only btnOK_Click decides whether OK
        /// closes the form, while Cancel closes it directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentconfigeditor = new System.ComponentModel.ComponentResourceManager(typeof(ConfigEditor));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabHardware = new System.Windows.Forms.TabPage();
            this.mHardwareListPanel = new System.Windows.Forms.Panel();
            this.mListViewHardware = new EvteTo.CustomControls.ListViewEx();
            this.hardwareColumn = new EvteTo.CustomControls.ColumnHeaderEx();
            this.summaryColumn = new EvteTo.CustomControls.ColumnHeaderEx();
            this.imgDevices = new System.Windows.Forms.ImageList(this.components);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.pnlHardware = new System.Windows.Forms.Panel();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.mListOptions = new EvteTo.CustomControls.ListViewEx();
            this.colOptions = new EvteTo.CustomControls.ColumnHeaderEx();
            this.colOptionSummary = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mPnlOptions = new System.Windows.Forms.Panel();
            this.tabResources = new System.Windows.Forms.TabPage();
            this.mPnlRes = new System.Windows.Forms.Panel();
            this.mListRes = new EvteTo.CustomControls.ListViewEx();
            this.colResources = new EvteTo.CustomControls.ColumnHeaderEx();
            this.colResourceSummary = new EvteTo.CustomControls.ColumnHeaderEx();
            this.tabs = new System.Windows.Forms.TabControl();
            this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
            this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mTextGray = new System.Windows.Forms.Label();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.mToolTipper = new System.Windows.Forms.ToolTip(this.components);
            this.tabHardware.SuspendLayout();
            this.mHardwareListPanel.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.tabResources.SuspendLayout();
            this.tabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            componentconfigeditor.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            componentconfigeditor.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // tabHardware
            // 
            this.tabHardware.Controls.Add(this.mHardwareListPanel);
            this.tabHardware.Controls.Add(this.pnlHardware);
            componentconfigeditor.ApplyResources(this.tabHardware, "tabHardware");
            this.tabHardware.Name = "tabHardware";
            this.tabHardware.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintTab);
            // 
            // mHardwareListPanel
            // 
            this.mHardwareListPanel.Controls.Add(this.mListViewHardware);
            this.mHardwareListPanel.Controls.Add(this.btnAdd);
            this.mHardwareListPanel.Controls.Add(this.btnRemove);
            componentconfigeditor.ApplyResources(this.mHardwareListPanel, "mHardwareListPanel");
            this.mHardwareListPanel.Name = "mHardwareListPanel";
            // 
            // mListViewHardware
            // 
            componentconfigeditor.ApplyResources(this.mListViewHardware, "mListViewHardware");
            this.mListViewHardware.AntiAliasedText = false;
            this.mListViewHardware.ApplyMultiSelectionChanges = false;
            this.mListViewHardware.AutoResizeVertical = false;
            this.mListViewHardware.AutoSizeLastCol = false;
            this.mListViewHardware.BackColor = System.Drawing.Color.White;
            this.mListViewHardware.CacheFilteredItems = false;
            this.mListViewHardware.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mListViewHardware.CenterDraw = true;
            this.mListViewHardware.ChangeSelectionOnRightClick = true;
            this.mListViewHardware.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            ((System.Windows.Forms.ColumnHeader)(this.hardwareColumn)),
            ((System.Windows.Forms.ColumnHeader)(this.summaryColumn))});
            this.mListViewHardware.ColumnsEx.Add(this.hardwareColumn);
            this.mListViewHardware.ColumnsEx.Add(this.summaryColumn);
            this.mListViewHardware.DefaultFilterColumns = null;
            this.mListViewHardware.DefaultImageColumn = 0;
            this.mListViewHardware.DefaultImageColumnIndex = ((short)(-1));
            this.mListViewHardware.DefaultInlineEditColumnIndex = ((short)(-1));
            this.mListViewHardware.DefaultShowFiltering = false;
            this.mListViewHardware.DesignProp = true;
            this.mListViewHardware.DisplayMessage = "";
            this.mListViewHardware.DoubleBuffer = true;
            this.mListViewHardware.DrawGrid = false;
            this.mListViewHardware.EnableContextMenu = true;
            this.mListViewHardware.EnableDelete = false;
            this.mListViewHardware.EnableDrag = true;
            this.mListViewHardware.EnableRename = true;
            this.mListViewHardware.EnableSetRedraw = true;
            this.mListViewHardware.EnableShowInView = false;
            this.mListViewHardware.EnableShowInViewColor = false;
            this.mListViewHardware.EnableSubitemSelection = false;
            this.mListViewHardware.EndDrag = false;
            this.mListViewHardware.EndTrack = false;
            this.mListViewHardware.EscapeEdit = false;
            this.mListViewHardware.FullRowSelect = true;
            this.mListViewHardware.HasEmbeddedControls = false;
            this.mListViewHardware.HeaderColumnsWidthProp = "";
            this.mListViewHardware.HeaderControlHeight = 17;
            this.mListViewHardware.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.OriginalFilterXP;
            this.mListViewHardware.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListViewHardware.InitialExpandState = true;
            this.mListViewHardware.InsertItems = false;
            this.mListViewHardware.IntegralHeight = false;
            this.mListViewHardware.ItemHeight = 17;
            this.mListViewHardware.LargeImageList = this.imgDevices;
            this.mListViewHardware.Loading = false;
            this.mListViewHardware.MaxLengthInlineEditing = 80;
            this.mListViewHardware.MultiSelect = false;
            this.mListViewHardware.Name = "mListViewHardware";
            this.mListViewHardware.RemovingItems = false;
            this.mListViewHardware.SavePropWhenDestroyed = false;
            this.mListViewHardware.SavePropWhenModified = true;
            this.mListViewHardware.ShowLines = false;
            this.mListViewHardware.SortedColumnProp = "";
            this.mListViewHardware.StateImageList = this.imgDevices;
            this.mListViewHardware.SubitemSelectionIndex = -1;
            this.mListViewHardware.UseCompatibleStateImageBehavior = false;
            this.mListViewHardware.UseHeaderFont = true;
            this.mListViewHardware.View = System.Windows.Forms.View.Details;
            this.mListViewHardware.BeforeSelect += new EvteTo.CustomControls.ListViewCancelEventHandler(this.OnHardwareBeforeSelect);
            this.mListViewHardware.SelectedIndexChanged += new System.EventHandler(this.OnHardwareSelectionChanged);
            // 
            // hardwareColumn
            // 
            componentconfigeditor.ApplyResources(this.hardwareColumn, "hardwareColumn");
            this.hardwareColumn.CheckBoxImage = null;
            this.hardwareColumn.CollapseExpandImage = null;
            this.hardwareColumn.ColumnImage = null;
            this.hardwareColumn.ColumnImageEx = null;
            this.hardwareColumn.HeaderImage = null;
            this.hardwareColumn.RadioButtonImage = null;
            // 
            // summaryColumn
            // 
            componentconfigeditor.ApplyResources(this.summaryColumn, "summaryColumn");
            this.summaryColumn.CheckBoxImage = null;
            this.summaryColumn.CollapseExpandImage = null;
            this.summaryColumn.ColumnImage = null;
            this.summaryColumn.ColumnImageEx = null;
            this.summaryColumn.HeaderImage = null;
            this.summaryColumn.RadioButtonImage = null;
            // 
            // imgDevices
            // 
            this.imgDevices.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentconfigeditor.GetObject("imgDevices.ImageStream")));
            this.imgDevices.TransparentColor = System.Drawing.Color.Transparent;
            this.imgDevices.Images.SetKeyName(0, "");
            this.imgDevices.Images.SetKeyName(1, "");
            this.imgDevices.Images.SetKeyName(2, "");
            this.imgDevices.Images.SetKeyName(3, "");
            // 
            // btnAdd
            // 
            componentconfigeditor.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            componentconfigeditor.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnlHardware
            // 
            componentconfigeditor.ApplyResources(this.pnlHardware, "pnlHardware");
            this.pnlHardware.Name = "pnlHardware";
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.mListOptions);
            this.tabOptions.Controls.Add(this.mPnlOptions);
            componentconfigeditor.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintTab);
            // 
            // mListOptions
            // 
            this.mListOptions.AntiAliasedText = false;
            this.mListOptions.ApplyMultiSelectionChanges = false;
            this.mListOptions.AutoResizeVertical = false;
            this.mListOptions.AutoSizeLastCol = false;
            this.mListOptions.BackColor = System.Drawing.Color.White;
            this.mListOptions.CacheFilteredItems = false;
            this.mListOptions.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mListOptions.CenterDraw = true;
            this.mListOptions.ChangeSelectionOnRightClick = true;
            this.mListOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            ((System.Windows.Forms.ColumnHeader)(this.colOptions)),
            ((System.Windows.Forms.ColumnHeader)(this.colOptionSummary))});
            this.mListOptions.ColumnsEx.Add(this.colOptions);
            this.mListOptions.ColumnsEx.Add(this.colOptionSummary);
            this.mListOptions.DefaultFilterColumns = null;
            this.mListOptions.DefaultImageColumn = 0;
            this.mListOptions.DefaultImageColumnIndex = ((short)(-1));
            this.mListOptions.DefaultInlineEditColumnIndex = ((short)(-1));
            this.mListOptions.DefaultShowFiltering = false;
            this.mListOptions.DesignProp = true;
            this.mListOptions.DisplayMessage = "";
            this.mListOptions.DoubleBuffer = true;
            this.mListOptions.DrawGrid = false;
            this.mListOptions.EnableContextMenu = true;
            this.mListOptions.EnableDelete = false;
            this.mListOptions.EnableDrag = false;
            this.mListOptions.EnableRename = false;
            this.mListOptions.EnableSetRedraw = true;
            this.mListOptions.EnableShowInView = false;
            this.mListOptions.EnableShowInViewColor = false;
            this.mListOptions.EnableSubitemSelection = false;
            this.mListOptions.EndDrag = false;
            this.mListOptions.EndTrack = false;
            this.mListOptions.EscapeEdit = false;
            this.mListOptions.FullRowSelect = true;
            this.mListOptions.HasEmbeddedControls = false;
            this.mListOptions.HeaderColumnsWidthProp = "";
            this.mListOptions.HeaderControlHeight = 17;
            this.mListOptions.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.OriginalFilterXP;
            this.mListOptions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListOptions.InitialExpandState = true;
            this.mListOptions.InsertItems = false;
            this.mListOptions.IntegralHeight = false;
            this.mListOptions.ItemHeight = 17;
            this.mListOptions.LargeImageList = this.imgDevices;
            this.mListOptions.Loading = false;
            componentconfigeditor.ApplyResources(this.mListOptions, "mListOptions");
            this.mListOptions.MaxLengthInlineEditing = 80;
            this.mListOptions.MultiSelect = false;
            this.mListOptions.Name = "mListOptions";
            this.mListOptions.RemovingItems = false;
            this.mListOptions.SavePropWhenDestroyed = false;
            this.mListOptions.SavePropWhenModified = true;
            this.mListOptions.ShowLines = false;
            this.mListOptions.SortedColumnProp = "";
            this.mListOptions.StateImageList = this.imgDevices;
            this.mListOptions.SubitemSelectionIndex = -1;
            this.mListOptions.UseCompatibleStateImageBehavior = false;
            this.mListOptions.UseHeaderFont = true;
            this.mListOptions.View = System.Windows.Forms.View.Details;
            this.mListOptions.BeforeSelect += new EvteTo.CustomControls.ListViewCancelEventHandler(this.GenericListBeforeSelect);
            this.mListOptions.SelectedIndexChanged += new System.EventHandler(this.GenericListAfterSelect);
            // 
            // colOptions
            // 
            componentconfigeditor.ApplyResources(this.colOptions, "colOptions");
            this.colOptions.CheckBoxImage = null;
            this.colOptions.CollapseExpandImage = null;
            this.colOptions.ColumnImageEx = null;
            this.colOptions.HeaderImage = null;
            this.colOptions.RadioButtonImage = null;
            // 
            // colOptionSummary
            // 
            componentconfigeditor.ApplyResources(this.colOptionSummary, "colOptionSummary");
            this.colOptionSummary.CheckBoxImage = null;
            this.colOptionSummary.CollapseExpandImage = null;
            this.colOptionSummary.ColumnImage = null;
            this.colOptionSummary.ColumnImageEx = null;
            this.colOptionSummary.HeaderImage = null;
            this.colOptionSummary.RadioButtonImage = null;
            // 
            // mPnlOptions
            // 
            componentconfigeditor.ApplyResources(this.mPnlOptions, "mPnlOptions");
            this.mPnlOptions.Name = "mPnlOptions";
            // 
            // tabResources
            // 
            this.tabResources.Controls.Add(this.mPnlRes);
            this.tabResources.Controls.Add(this.mListRes);
            componentconfigeditor.ApplyResources(this.tabResources, "tabResources");
            this.tabResources.Name = "tabResources";
            this.tabResources.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintTab);
            // 
            // mPnlRes
            // 
            componentconfigeditor.ApplyResources(this.mPnlRes, "mPnlRes");
            this.mPnlRes.Name = "mPnlRes";
            // 
            // mListRes
            // 
            this.mListRes.AntiAliasedText = false;
            this.mListRes.ApplyMultiSelectionChanges = false;
            this.mListRes.AutoResizeVertical = false;
            this.mListRes.AutoSizeLastCol = false;
            this.mListRes.BackColor = System.Drawing.Color.White;
            this.mListRes.CacheFilteredItems = false;
            this.mListRes.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mListRes.CenterDraw = true;
            this.mListRes.ChangeSelectionOnRightClick = true;
            this.mListRes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            ((System.Windows.Forms.ColumnHeader)(this.colResources)),
            ((System.Windows.Forms.ColumnHeader)(this.colResourceSummary))});
            this.mListRes.ColumnsEx.Add(this.colResources);
            this.mListRes.ColumnsEx.Add(this.colResourceSummary);
            this.mListRes.DefaultFilterColumns = null;
            this.mListRes.DefaultImageColumn = 0;
            this.mListRes.DefaultImageColumnIndex = ((short)(-1));
            this.mListRes.DefaultInlineEditColumnIndex = ((short)(-1));
            this.mListRes.DefaultShowFiltering = false;
            this.mListRes.DesignProp = true;
            this.mListRes.DisplayMessage = "";
            this.mListRes.DoubleBuffer = true;
            this.mListRes.DrawGrid = false;
            this.mListRes.EnableContextMenu = true;
            this.mListRes.EnableDelete = false;
            this.mListRes.EnableDrag = false;
            this.mListRes.EnableRename = false;
            this.mListRes.EnableSetRedraw = true;
            this.mListRes.EnableShowInView = false;
            this.mListRes.EnableShowInViewColor = false;
            this.mListRes.EnableSubitemSelection = false;
            this.mListRes.EndDrag = false;
            this.mListRes.EndTrack = false;
            this.mListRes.EscapeEdit = false;
            this.mListRes.FullRowSelect = true;
            this.mListRes.HasEmbeddedControls = false;
            this.mListRes.HeaderColumnsWidthProp = "";
            this.mListRes.HeaderControlHeight = 17;
            this.mListRes.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.OriginalFilterXP;
            this.mListRes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mListRes.InitialExpandState = true;
            this.mListRes.InsertItems = false;
            this.mListRes.IntegralHeight = false;
            this.mListRes.ItemHeight = 17;
            this.mListRes.LargeImageList = this.imgDevices;
            this.mListRes.Loading = false;
            componentconfigeditor.ApplyResources(this.mListRes, "mListRes");
            this.mListRes.MaxLengthInlineEditing = 80;
            this.mListRes.MultiSelect = false;
            this.mListRes.Name = "mListRes";
            this.mListRes.RemovingItems = false;
            this.mListRes.SavePropWhenDestroyed = false;
            this.mListRes.SavePropWhenModified = true;
            this.mListRes.ShowLines = false;
            this.mListRes.SortedColumnProp = "";
            this.mListRes.StateImageList = this.imgDevices;
            this.mListRes.SubitemSelectionIndex = -1;
            this.mListRes.UseCompatibleStateImageBehavior = false;
            this.mListRes.UseHeaderFont = true;
            this.mListRes.View = System.Windows.Forms.View.Details;
            this.mListRes.BeforeSelect += new EvteTo.CustomControls.ListViewCancelEventHandler(this.GenericListBeforeSelect);
            this.mListRes.SelectedIndexChanged += new System.EventHandler(this.GenericListAfterSelect);
            // 
            // colResources
            // 
            componentconfigeditor.ApplyResources(this.colResources, "colResources");
            this.colResources.CheckBoxImage = null;
            this.colResources.CollapseExpandImage = null;
            this.colResources.ColumnImageEx = null;
            this.colResources.HeaderImage = null;
            this.colResources.RadioButtonImage = null;
            // 
            // colResourceSummary
            // 
            componentconfigeditor.ApplyResources(this.colResourceSummary, "colResourceSummary");
            this.colResourceSummary.CheckBoxImage = null;
            this.colResourceSummary.CollapseExpandImage = null;
            this.colResourceSummary.ColumnImage = null;
            this.colResourceSummary.ColumnImageEx = null;
            this.colResourceSummary.HeaderImage = null;
            this.colResourceSummary.RadioButtonImage = null;
            // 
            // tabs
            // 
            componentconfigeditor.ApplyResources(this.tabs, "tabs");
            this.tabs.Controls.Add(this.tabHardware);
            this.tabs.Controls.Add(this.tabOptions);
            this.tabs.Controls.Add(this.tabResources);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
            // 
            // columnHeaderEx1
            // 
            this.columnHeaderEx1.AllowDuplicateText = true;
            this.columnHeaderEx1.AntiAliasedText = false;
            this.columnHeaderEx1.CanCollapseExpand = false;
            this.columnHeaderEx1.CanDrag = true;
            this.columnHeaderEx1.CanEdit = false;
            this.columnHeaderEx1.CanResize = true;
            this.columnHeaderEx1.CanSort = true;
            this.columnHeaderEx1.CheckBoxImage = null;
            this.columnHeaderEx1.CheckBoxImageCount = 5;
            this.columnHeaderEx1.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx1.CollapseExpandImage = null;
            this.columnHeaderEx1.CollapseExpandImageCount = 1;
            this.columnHeaderEx1.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx1.ColumnImage = ((System.Drawing.Bitmap)(componentconfigeditor.GetObject("columnHeaderEx1.ColumnImage")));
            this.columnHeaderEx1.ColumnImageCount = 1;
            this.columnHeaderEx1.ColumnImageCountEx = ((short)(1));
            this.columnHeaderEx1.ColumnImageEx = null;
            this.columnHeaderEx1.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
            this.columnHeaderEx1.Custom = false;
            this.columnHeaderEx1.Disabled = false;
            this.columnHeaderEx1.HasCheckBox = false;
            this.columnHeaderEx1.HasMultiLineText = false;
            this.columnHeaderEx1.HasRadioButton = false;
            this.columnHeaderEx1.HeaderImage = null;
            this.columnHeaderEx1.Hidden = false;
            this.columnHeaderEx1.ImageOffset = ((short)(4));
            this.columnHeaderEx1.IntegralHeight = false;
            this.columnHeaderEx1.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
            this.columnHeaderEx1.LinkColor = System.Drawing.Color.Blue;
            this.columnHeaderEx1.LinkLabel = false;
            this.columnHeaderEx1.RadioButtonImage = null;
            this.columnHeaderEx1.RadioButtonImageCount = 4;
            this.columnHeaderEx1.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx1.SortOrder = System.Windows.Forms.SortOrder.None;
            componentconfigeditor.ApplyResources(this.columnHeaderEx1, "columnHeaderEx1");
            this.columnHeaderEx1.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
            this.columnHeaderEx1.TransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx1.ValidateValue = false;
            this.columnHeaderEx1.WidthEx = 107;
            // 
            // columnHeaderEx2
            // 
            this.columnHeaderEx2.AllowDuplicateText = true;
            this.columnHeaderEx2.AntiAliasedText = false;
            this.columnHeaderEx2.CanCollapseExpand = false;
            this.columnHeaderEx2.CanDrag = true;
            this.columnHeaderEx2.CanEdit = false;
            this.columnHeaderEx2.CanResize = true;
            this.columnHeaderEx2.CanSort = true;
            this.columnHeaderEx2.CheckBoxImage = null;
            this.columnHeaderEx2.CheckBoxImageCount = 5;
            this.columnHeaderEx2.CheckBoxTransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx2.CollapseExpandImage = null;
            this.columnHeaderEx2.CollapseExpandImageCount = 1;
            this.columnHeaderEx2.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx2.ColumnImage = null;
            this.columnHeaderEx2.ColumnImageCount = 1;
            this.columnHeaderEx2.ColumnImageCountEx = ((short)(1));
            this.columnHeaderEx2.ColumnImageEx = null;
            this.columnHeaderEx2.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
            this.columnHeaderEx2.Custom = false;
            this.columnHeaderEx2.Disabled = false;
            this.columnHeaderEx2.HasCheckBox = false;
            this.columnHeaderEx2.HasMultiLineText = false;
            this.columnHeaderEx2.HasRadioButton = false;
            this.columnHeaderEx2.HeaderImage = null;
            this.columnHeaderEx2.Hidden = false;
            this.columnHeaderEx2.ImageOffset = ((short)(4));
            this.columnHeaderEx2.IntegralHeight = false;
            this.columnHeaderEx2.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
            this.columnHeaderEx2.LinkColor = System.Drawing.Color.Blue;
            this.columnHeaderEx2.LinkLabel = false;
            this.columnHeaderEx2.RadioButtonImage = null;
            this.columnHeaderEx2.RadioButtonImageCount = 4;
            this.columnHeaderEx2.RadioButtonTransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx2.SortOrder = System.Windows.Forms.SortOrder.None;
            componentconfigeditor.ApplyResources(this.columnHeaderEx2, "columnHeaderEx2");
            this.columnHeaderEx2.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
            this.columnHeaderEx2.TransparentColor = System.Drawing.Color.Empty;
            this.columnHeaderEx2.ValidateValue = false;
            this.columnHeaderEx2.WidthEx = 115;
            // 
            // mTextGray
            // 
            componentconfigeditor.ApplyResources(this.mTextGray, "mTextGray");
            this.mTextGray.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mTextGray.Name = "mTextGray";
            // 
            // mHelpButton
            // 
            componentconfigeditor.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
            // 
            // ConfigEditor
            // 
            componentconfigeditor.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.mTextGray);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "ConfigEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.OnLoad);
            this.tabHardware.ResumeLayout(false);
            this.mHardwareListPanel.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.tabResources.ResumeLayout(false);
            this.tabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        /// <summary>
        /// Draws heading 1 in bold at the top left of the active tab's panel, heading 2 just right
        /// of it, heading 3 right-aligned, and an etched line below. With a panel spanning x 200 to
        /// 500 and a margin of 5, text starts at 205, and a 60-pixel heading 3 lands at 495 - 60 -
        /// 5 = 430.
        /// </summary>
        private void OnPaintTab(object sender, PaintEventArgs e) {
            Graphics graph = e.Graphics;
            Panel panelToUse;
            if (this.tabs.SelectedTab == this.tabResources) {
                panelToUse = this.mPnlRes;
            }
            else if (this.tabs.SelectedTab == this.tabOptions) {
                panelToUse = this.mPnlOptions;
            }
            else {
                panelToUse = this.pnlHardware;
            }
            int left = panelToUse.Left + ConfigEditor.LayoutConstants.Margin;
            int right = panelToUse.Right - ConfigEditor.LayoutConstants.Margin;
            int top = this.ClientRectangle.Top + ConfigEditor.LayoutConstants.Margin;
            SizeF heading1Size = graph.MeasureString(this.mHWHeading1, smFontBold);
            if (this.mHWHeading1 != string.Empty) {
                graph.DrawString(this.mHWHeading1, smFontBold,
                    Brushes.Black, left, top);
                if (this.mHWHeading2 != string.Empty) {
                    graph.DrawString(this.mHWHeading2, smFontNormal,
                        Brushes.Black, left + heading1Size.Width + ConfigEditor.LayoutConstants.Margin, top);
                }
                if (this.mHWHeading3 != string.Empty) {
                    SizeF heading3Size = graph.MeasureString(this.mHWHeading3, smFontNormal);
                    graph.DrawString(this.mHWHeading3, smFontNormal, Brushes.Black, right - heading3Size.Width - ConfigEditor.LayoutConstants.Margin, top);
                }
            }
            // The rule is drawn even when heading 1 is empty, using the measured height of that
            // empty text.
            ControlPaint.DrawBorder3D(graph,
                left, top + ConfigEditor.LayoutConstants.Margin + (int)heading1Size.Height,
                this.ClientSize.Width - left - ConfigEditor.LayoutConstants.Margin, 3,
                Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// Margin is the 5-pixel gap used around the painted headings and rule.
        /// </summary>
        protected class LayoutConstants {
            public static int Margin {
                get {
                    return 5;
                }
            }
            public static int ImageDefault {
                get {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Set while code re-selects a row after a page refused to deactivate, so the selection
        /// handlers ignore the events that causes; being static, it is shared by every editor
        /// instance.
        /// </summary>
        private static bool sForcingSelection = false;

        /// <summary>
        /// Before the hardware selection moves, the shown page must deactivate; if it refuses, the
        /// change is cancelled and the page stays current.
        /// </summary>
        private void OnHardwareBeforeSelect(object sender, EvteTo.CustomControls.ListViewCancelEventArgs e) {
            if (sForcingSelection) {
                return;
            }
            ListViewEx list = sender as ListViewEx;
            VpxDebug.Assert(null != list);
            if (null != this.mCurrentSelectedPage) {
                if (!this.mCurrentSelectedPage.page.Deactivate()) {
                    e.Cancel = true;
                    return;
                }
                this.mCurrentSelectedPage = null;
            }
        }
        
        /// <summary>
        /// If the list lost its selection and the shown page refuses to deactivate, that page's row
        /// is selected again under the guard. The panel is then rebuilt and the selected row's
        /// cookie recorded as current.
        /// </summary>
        private void OnHardwareSelectionChanged(object sender, EventArgs e) {
            if (sForcingSelection) {
                return;
            }
            ListViewEx list = sender as ListViewEx;
            VpxDebug.Assert(null != list);
            VpxDebug.Assert(list == this.mListViewHardware);
            if (list.SelectedItems.Count == 0) {
                if (this.mCurrentSelectedPage != null) {
                    if (!this.mCurrentSelectedPage.page.Deactivate()) {
                        sForcingSelection = true;
                        foreach (ListViewItem item in list.Items) {
                            HardwareItemCookie p = (HardwareItemCookie)((ItemInfo) item.Tag).Tag;
                            if (p != null && p == this.mCurrentSelectedPage) {
                                item.Selected = true;
                                break;
                            }
                        }
                        sForcingSelection = false;
                    }
                }
            }
            this.UpdateHardware();
            if (this.mListViewHardware.SelectedItems.Count > 0) {
                this.mCurrentSelectedPage = (HardwareItemCookie)this.mListViewHardware.GetItemTag(this.mListViewHardware.SelectedItems[0]);
            }
        }
        
        /// <summary>
        /// Commits the current page, then runs the add-hardware wizard; a returned spec is tagged
        /// Added with a page-made name and listed as the selected row. The key counter is
        /// decremented once before the wizard runs.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            if( this.DeactivateCurrentHardwarePage() ) {
                using (HWz hz = HWzInternals.HardwareWizardBuilder.CreateHardwareWizard(this, this.mDSBrowser)) {
                    hz.owner = this;
                    this.mNextNewDeviceKey--;
                    if (hz.Run(this)) {
                        Vim25Api.Device.VirtualDeviceSpec spec = hz.Result;
                        if (null != spec) {
                            HardwarePage page = this.FindPage(spec.Device);
                            spec.ClientTag = new DeviceTagObject(DeviceOp.Added, page.NewDeviceName(spec.Device));
                            this.AddHardwareItem(spec, true);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// One button both removes and restores, dispatching on the selected device's tag: server
        /// devices are marked removed, devices added here are dropped, removed ones are reinstated,
        /// and either half of a replacement pair is undone. The panel is rebuilt afterwards.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e) {
            VpxDebug.Assert(this.mListViewHardware.SelectedItems.Count > 0);
            ListViewItem hwItem = this.mListViewHardware.SelectedItems[0];
            HardwareItemCookie cookie = (HardwareItemCookie)((ItemInfo) hwItem.Tag).Tag;
            VpxDebug.Assert(cookie.spec != null);
            Vim25Api.Device.VirtualDeviceSpec spec = cookie.spec;
            DeviceTagObject tag = cookie.spec.ClientTag as DeviceTagObject;
            VpxDebug.Assert(tag != null);

            switch (tag.op) {
                case DeviceOp.Nop:
                case DeviceOp.Edited:
                    this.DoRemove(hwItem, cookie, spec, tag);
                break;
                case DeviceOp.Added:
                    this.DoRemoveNew(hwItem, cookie, spec, tag);
                break;
                case DeviceOp.Removed:
                    this.DoReinstate(hwItem, cookie, spec, tag);
                break;
                case DeviceOp.Replaced:
                    this.DoUnreplace(hwItem, cookie, spec, tag);
                break;
                case DeviceOp.Replacement:
                    this.DoUnreplace(hwItem, cookie, spec, tag);
                break;
            }
            this.UpdateHardware();
        }

        /// <summary>
        /// Skips the check when no row was selected before; otherwise the shown option or resource
        /// page must deactivate, or the selection change is cancelled.
        /// </summary>
        private void GenericListBeforeSelect(object sender, EvteTo.CustomControls.ListViewCancelEventArgs e) {
            if (sForcingSelection ) {
                return;
            }
            if (e.ItemOld == null) {
                return;
            }
            VpxDebug.Assert(sender is ListViewEx);
            if (sender == this.mListOptions ) {
                if (null != this.mCurrentOptionPage) {
                    if (!this.mCurrentOptionPage.Deactivate()) {
                        e.Cancel = true;
                        return;
                    }
                    this.mCurrentOptionPage = null;
                }
            }
            else if (sender == this.mListRes) {
                if (null != this.mCurrentResourcePage) {
                    if (!this.mCurrentResourcePage.Deactivate()) {
                        e.Cancel = true;
                        return;
                    }
                    this.mCurrentResourcePage = null;
                }
            }
            return;
        }

        
        /// <summary>
        /// Mirrors the hardware handler for the option and resource lists. With no selection, a
        /// page that refuses to deactivate gets its row reselected, while one that accepts is
        /// cleared. With a selection, the row's page replaces the panel's contents, is activated
        /// with its list and row, and becomes current.
        /// </summary>
        private void GenericListAfterSelect(object sender, System.EventArgs e) {
            if (sForcingSelection ) {
                return;
            }
            ListViewEx list = sender as ListViewEx;
            VpxDebug.Assert(null != list);
            GenericPage currentPage = null;
            Panel Panel = null;
            if (list == this.mListOptions) {
                currentPage = mCurrentOptionPage;
                Panel = mPnlOptions;
            }
            else if (list == this.mListRes) {
                currentPage = mCurrentResourcePage;
                Panel = mPnlRes;
            }
            VpxDebug.Assert(null != Panel, "Invalid sender");
            if (null == Panel) {
                return;
            }
            if (list.SelectedItems.Count == 0) {
                if (list.SelectedItems.Count == 0 && null != currentPage) {
                    if (!currentPage.Deactivate()) {
                        sForcingSelection = true;
                        foreach (ListViewItem item in list.Items) {
                            GenericPage p = (GenericPage)((ItemInfo) item.Tag).Tag;
                            if (p != null && p == currentPage) {
                                item.Selected = true;
                                break;
                            }
                        }
                        sForcingSelection = false;
                    }
                    else {
                        if (list == this.mListOptions) {
                            this.mCurrentOptionPage = null;
                        }
                        else {
                            this.mCurrentResourcePage = null;
                        }
                    }
                }
                return;
            }
            ItemInfo itemInfo = list.SelectedItems[0].Tag as ItemInfo;
            VpxDebug.Assert(null != itemInfo);
            GenericPage page = itemInfo.Tag as GenericPage;
            VpxDebug.Assert(null != page);
            Panel.Controls.Clear();
            Panel.Controls.Add(page);
            page.Activate(list, list.SelectedItems[0]);
            if (list == this.mListOptions) {
                this.mCurrentOptionPage = page;
            }
            else if (list == this.mListRes) {
                this.mCurrentResourcePage = page;
            }
        }

        /// <summary>
        /// Page of the selected row in an option or resource list, or null when nothing is
        /// selected.
        /// </summary>
        private GenericPage GetGenericPage(ListViewEx listView) {
             if (listView.SelectedItems.Count > 0) {
                    ItemInfo itemInfo = listView.SelectedItems[0].Tag as ItemInfo;
                    VpxDebug.Assert(null != itemInfo);
                    GenericPage page = itemInfo.Tag as GenericPage;
                    VpxDebug.Assert(null != page);
                    return page;
                }
             else return null;
        }
        /// <summary>
        /// Re-activates the selected resource page when its tab returns, pairing with
        /// OnTabDeselected; every tab repaints since headings are drawn per tab.
        /// </summary>
        private void tabs_SelectedIndexChanged(object sender, System.EventArgs e) {
            // this ISN'T the "Unselect" event
            if (tabs.SelectedTab == tabResources) {
                GenericPage page = GetGenericPage(this.mListRes);
                if (page != null) {
                    page.Activate(this.mListRes, this.mListRes.SelectedItems[0]);
                }
            }
            tabHardware.Invalidate();
            tabOptions.Invalidate();
            tabResources.Invalidate();
        }

        /// <summary>
        /// Only the Resources tab's page is deactivated on leaving, and its result is ignored, so
        /// leaving the tab cannot be refused.
        /// </summary>
        private void OnTabDeselected(object sender, TabControlEventArgs e) {
            if (e.TabPage == this.tabResources) {
                GenericPage page = this.GetGenericPage(this.mListRes);
                if (null != page) {
                    page.Deactivate();
                }
                
            }
        }

        /// <summary>
        /// Enter first moves focus to OK, so the control being edited loses focus before the base
        /// class handles the key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (keyData == Keys.Return ) {
                this.btnOK.Focus();
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Finalizes options, resources and hardware in that order; any refusal keeps the dialog
        /// open through DialogResult.None. The spec is then reduced to differences from the
        /// original configuration, or, when there is none, from the guest OS defaults.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (!this.FinalizeOptions() ||
                !this.FinalizeResources() ||
                !this.FinalizeHardware()) {
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.mOrigConfig != null) {
                // For an existing or cloned VM: the CPU mask becomes a delta against the original,
                // and unchanged optionals and power operations are cleaned by ConfigHelpers; a
                // 2048 MB VM with a 4096 MB reservation is sent a 2048 MB reservation.
                this.mSpec.CpuFeatureMask = ConfigHelpers.CreateCpuFeatureDelta(this.mOrigConfig.CpuFeatureMask, this.mCPUID);
                ConfigHelpers.NullifyUnchangedOptionals(this.mSpec, this.mOrigConfig);
                ConfigHelpers.CleanUpPowerOps(this.mSpec, this.mOrigConfig);
                // memoryReservation must not be > memoryAllocation
                if (this.mSpec.MemoryMB != null && this.mSpec.MemoryAllocation != null && this.mSpec.MemoryAllocation.Reservation != null
                    && this.mSpec.MemoryAllocation.Reservation > this.mSpec.MemoryMB) {
                    this.mSpec.MemoryAllocation.Reservation = this.mSpec.MemoryMB;
                }
                // This follows the reservation cap, which needs MemoryMB still set; a size or CPU
                // count equal to the original is nulled so it is not sent.
                if (this.mSpec.MemoryMB != null && this.mSpec.MemoryMB == this.mOrigConfig.Hardware.MemoryMB) {
                    if (ConfigHelpers.DebugSpew) {
                        Log.Trace("ConfigEditor: Nulling out MemoryMB as unchanged.");
                    }
                    this.mSpec.MemoryMB = null;
                }
                if (this.mSpec.NumCPUs != null && this.mSpec.NumCPUs == this.mOrigConfig.Hardware.NumCPU) {
                    if (ConfigHelpers.DebugSpew) {
                        Log.Trace("ConfigEditor: Nulling out NumCPUs as unchanged.");
                    }
                    this.mSpec.NumCPUs = null;
                }
            }
            else {
                // In the create path the CPU delta is taken against the guest OS default mask, the
                // same one ConstructSpec cloned.
                Vim25Api.GuestOsDescriptor gos = ConfigHelpers.FindGOS(this.mOrigSpec.GuestId, this.mOptions, true);
                this.mSpec.CpuFeatureMask = ConfigHelpers.CreateCpuFeatureDelta(gos.CpuFeatureMask, this.mCPUID);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each tab records its own topic; the selected row's page topic wins, with the tab's topic
        /// used when nothing is selected or the page reports -1.
        /// </summary>
        private void mHelpButton_Click(object sender, EventArgs e) {
            int topicID = -1;

            if (tabs.SelectedTab == tabHardware) {
                mEditorHelpID = 1085;
                if (mListViewHardware.SelectedItems.Count > 0) {
                    HardwareItemCookie cookie = (HardwareItemCookie)mListViewHardware.GetItemTag(mListViewHardware.SelectedItems[0]);
                    topicID = cookie.page.GetHelpID();
                }
            }
            else if (tabs.SelectedTab == tabOptions) {
                mEditorHelpID = 1096;
                if (mListOptions.SelectedItems.Count > 0) {
                    GenericPage page = (GenericPage)mListOptions.GetItemTag(mListOptions.SelectedItems[0]);
                    topicID = page.GetHelpID();
                }
            }
            else if (tabs.SelectedTab == tabResources) {
                mEditorHelpID = 1103;
                if (mListRes.SelectedItems.Count > 0) {
                    GenericPage page = (GenericPage)mListRes.GetItemTag(mListRes.SelectedItems[0]);
                    topicID = page.GetHelpID();
                }
            }

            // Unless there is no selected item, use the recorded help topic.
            if (topicID == -1) {
                topicID = mEditorHelpID;
            }
            
            VpxClient.Common.Util.Help.OpenHelp(topicID, this);
        }

        /// <summary>
        /// Tab-level topic last recorded by the help button, or -1 before it has been used.
        /// </summary>
        public int GetHelpID() {
            return this.mEditorHelpID;
        }

        /// <summary>
        /// Only the create path, with an original spec but no original config, relabels OK as
        /// Finish.
        /// </summary>
        private void OnLoad(object sender, EventArgs e) {
            if (this.mOrigConfig == null && this.mOrigSpec != null) {
                this.btnOK.Text = Resource.GetString("CfgEdit.Finish.Caption");
            }
        }
        #endregion unbound event handlers
    }
}
