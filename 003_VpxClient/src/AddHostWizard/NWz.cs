/*
 * Drives a table-of-contents wizard that gathers host connection details and placement choices,
 * then turns them into a schedulable folder method action that adds a standalone host. The
 * constructor builds most page objects up front, and AddPages later picks which to register,
 * depending on whether a datacenter is already known and whether a cluster and a cluster host were
 * supplied. Setting ConnectInfo re-checks whether the disable-admin page should be reachable, so
 * the page list can change while the wizard is open. SetTaskAction packs GetConnectSpec's result
 * into the method action, and InitFromScheduledTaskSpec reads that first argument back to refill
 * the connection page.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Vmomi;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Util;

using VpxClientCommon.SchedulableWizardFramework;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.AddHostWizard
{
    public class NWz : SchedulableTocWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Static, so one value is shared by every instance of this wizard.
        /// </summary>
        protected static object mDataCenterObject;
        /// <summary>
        /// Backing field for HostToConnect.
        /// </summary>
        protected HostSystem mReconnectHost;
        protected object mConnectInfoObject;

        #region Pages

        protected TocWelcomePage mPageWelcome;
        protected NWzSelectFolder mPageSelectFolder;
        protected NWzConnectionSettings mPageConnection;
        protected NWzDisableAdminSetting mPageDisableAdminSetting;
        protected NWzHostSummary mPageHostSummary;
        /// <summary>
        /// Wizard page that appears when host will be added to a cluster with DRS enabled.
        /// </summary>
        protected NWzDRSClusterResourcePool mPageClusterResourcePool;
        /// <summary>
        /// Wizard page for Virtual Machine Location.
        /// </summary>
        protected NWzVirtualMachineLocation mPageVirtualMachineLocation;

        protected TocSummaryPage mPageSummary;

        #endregion

        #region / = Property Variables = /

        private string mHostname;
        /// <summary>
        /// GetConnectSpec treats -1 as "no port" and then leaves the spec's port unset.
        /// </summary>
        private int mPort;
        private string mSSLThumbprint;
        private string mUsername;
        private string mPassword;
        /// <summary>
        /// Assigned only through the ConnectInfo setter, which also re-evaluates the disable-admin
        /// page.
        /// </summary>
        private Vmomi.Host.ConnectInfo mInfo;

        /// <summary>
        /// Becomes the VmFolder of the connect spec built by GetConnectSpec.
        /// </summary>
        private Folder mFolder;
        /// <summary>
        /// Becomes the task's managed entity in SetTaskManagedEntity.
        /// </summary>
        private Folder mHostFolder;
        private Datacenter mDatacenter;
        /// <summary>
        /// When null, AddPages puts the folder selection page first.
        /// </summary>
        public Datacenter Datacenter
        {
            get { return mDatacenter; }
            set { mDatacenter = value; }
        }

        /// <summary>
        /// Together with mClusterHost, decides which branch AddPages takes.
        /// </summary>
        private ClusterComputeResource mCluster;

        public static string UIPROP_ID_SHOW_WELCOME = "HostAddition.Welcome.Show";
        public static string UIPROP_ID_SHOW_INSTRUCTIONS = "HostAddition.Instructions.Show";
        #endregion

        public string Hostname
        {
            get { return mHostname; }
            set { mHostname = value; }
        }

        public int Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        public string SSLThumbprint
        {
            get { return mSSLThumbprint; }
            set { mSSLThumbprint = value; }
        }

        public string Username
        {
            get { return mUsername; }
            set { mUsername = value; }
        }

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        /// <summary>
        /// Chooses between the two add-host method names in SetTaskAction.
        /// </summary>
        private bool mDisableAdmin;
        public bool DisableAdmin
        {
            get { return mDisableAdmin; }
            set { mDisableAdmin = value; }
        }

        /// <summary>
        /// Starts true; when false, ThreadForDisableAdmin hides the disable-admin page even for
        /// hosts that support the setting.
        /// </summary>
        private bool mAllowChangeToDisableAdmin = true;

        /// <summary>
        /// Allows/disallows any change to the disable admin setting.
        /// </summary>
        public bool AllowChangeToDisableAdminSetting
        {
            get
            {
                return this.mAllowChangeToDisableAdmin;
            }
            set
            {
                this.mAllowChangeToDisableAdmin = value;
            }
        }


        public Vmomi.Host.ConnectInfo ConnectInfo
        {
            get
            {
                return mInfo;
            }

            set
            {
                // The field must be set before the call, because ThreadForDisableAdmin reads it
                // back through the getter.
                mInfo = value;
                ThreadForDisableAdmin();
            }
        }

        /// <summary>
        /// Ensures the disable-admin page is registered with AddPage only once; later passes only
        /// inject it again.
        /// </summary>
        private bool mDisableAdminPageAdded = false;

        /// <summary>
        /// Called from the ConnectInfo setter; shows the disable-admin page when the host's product
        /// info reports support and changes are allowed, otherwise skips it. A null ConnectInfo
        /// leaves the page list untouched.
        /// </summary>
        private void ThreadForDisableAdmin()
        {
            // only should go off if override is added in the wizard or we need to check
            // with the server
            if (ConnectInfo != null)
            {
                AboutInfo aboutInfo = ConnectInfo.Host.Config.Product;
                HostCalculatedCapability calCapability = new HostCalculatedCapability(aboutInfo);
                if (mAllowChangeToDisableAdmin && calCapability.DisableAdminSupported)
                {
                    // The reachability check keeps repeated ConnectInfo assignments from injecting
                    // the page a second time.
                    if (!mPages.IsReachable(mPageDisableAdminSetting))
                    {
                        if (!mDisableAdminPageAdded)
                        {
                            mPages.AddPage(mPageDisableAdminSetting);
                            mDisableAdminPageAdded = true;
                        }
                        // Positions the page relative to the host summary page, so it shows up in
                        // the connection part of the flow.
                        mPages.InjectPage(mPageDisableAdminSetting, mPageHostSummary);
                        // The table of contents must be rebuilt after any change to the page list.
                        RepopulateToc();
                    }
                }
                else
                {
                    // Reached when changes are disallowed or the host lacks support; the page is
                    // skipped only if it is currently reachable.
                    if (mPages.IsReachable(mPageDisableAdminSetting))
                    {
                        mPages.SkipPage(mPageDisableAdminSetting);
                        RepopulateToc();
                    }
                }
            }
        }

        public Folder VMFolder
        {
            get
            {
                return mFolder;
            }
            set
            {
                mFolder = value;
            }
        }

        public Folder HostFolder
        {
            get
            {
                return mHostFolder;
            }
            set
            {
                mHostFolder = value;
            }
        }
        public HostSystem HostToConnect
        {
            get
            {
                return mReconnectHost;
            }
            set
            {
                mReconnectHost = value;
            }
        }

        /// <summary>
        /// Cluster into which host should be added.
        /// </summary>
        public ClusterComputeResource ClusterToAddHost
        {
            get { return mCluster; }
            set { mCluster = value; }
        }

        /// <summary>
        /// Host onto which cluster configuration should be applied.
        /// </summary>
        protected HostSystem mClusterHost;

        /// <summary>
        /// Host onto which cluster configuration will be applied.
        /// </summary>
        public HostSystem HostToAddToCluster
        {
            get { return mClusterHost; }
            set { mClusterHost = value; }
        }

        /// <summary>
        /// Creates necessary pages for the wizard.
        /// </summary>
        public override void AddPages()
        {
            if (Datacenter == null)
                mPages.AddPage( mPageSelectFolder );

            // With both a cluster and a host to add to it, the connection and host summary pages
            // are left out entirely.
            if (mCluster != null && mClusterHost != null)
            {
                AddPagesForClusterMoveInto();
            }
            else
            {
                mPages.AddPage(mPageConnection);
                mPages.AddPage(mPageHostSummary);
            
                if (mCluster != null)
                {
                    // DRS cluster configuration
                    ClusterNode clusterNode = (ClusterNode)
                        Globals.Vmomi.Service.Inventory.GetNode(mCluster);
                    // The resource pool page is added only when the cluster has a DRS
                    // configuration and it is enabled.
                    if (clusterNode.DrsConfig != null
                        && (bool)clusterNode.DrsConfig.Enabled)
                    {
                        mPageClusterResourcePool =
                            new NWzDRSClusterResourcePool(this);
                        mPages.AddPage(mPageClusterResourcePool);
                    }
                }
                else
                {
                    // Add Virtual Machine Location page only when host is not participating
                    // in a cluster.
                    mPages.AddPage(mPageVirtualMachineLocation);
                }
                // The summary page comes last in every flow.
                mPages.AddPage(mPageSummary);
            }
            // Runs after all AddPage calls so the page collection starts from the final list.
            mPages.Initialize();
        }

        /// <summary>
        /// Adds pages when host is being moved into an existing cluster.
        /// </summary>
        private void AddPagesForClusterMoveInto()
        {
            // Created here rather than in the constructor, so the field stays null in flows that
            // never reach this method or the DRS branch.
            mPageClusterResourcePool = new NWzDRSClusterResourcePool(this);
            mPages.AddPage(mPageClusterResourcePool);

            mPages.AddPage(mPageSummary);
        }

        /// <summary>
        /// True if a new resource pool should be created in the cluster.
        /// </summary>
        public bool CreateNewResourcePool
        {
            get
            {
                // False whenever the resource pool page was never created, such as for a cluster
                // without DRS or no cluster at all.
                return mPageClusterResourcePool != null
                    && mPageClusterResourcePool.CreateNewResourcePool;
            }
        }

        public string NewResourcePoolName
        {
            get
            {
                // Comes straight from the resource pool page, which exists only in the cluster
                // flows that AddPages sets up.
                return mPageClusterResourcePool.NewResourcePoolName;
            }
        }

        #region / = Constructor = /

        /// <summary>
        /// Builds every page except the resource pool page, which AddPages creates on demand.
        /// </summary>
        public NWz() : base()
        {
            // Required for Windows Form Designer support.
            InitializeComponent();

            // Locale dependent layout.
            DialogsDisplayParams.SetDialogDisplayParams(this);

            // Clears the inherited gray caption text.
            mGrayText.Text = string.Empty;

            // Fixed width for the table-of-contents pane.
            mTocWidth = 175;

            mPageSummary = new TocSummaryPage(this, Resource.GetString("AddHostWizard.PageSummary.BigWelcome"),
                                                    Resource.GetString("AddHostWizard.PageSummary.SmallWelcome"));
            mPageSelectFolder = new NWzSelectFolder( this );
            mPageConnection = new NWzConnectionSettings( this );
            mPageDisableAdminSetting = new NWzDisableAdminSetting( this );
            mPageHostSummary = new NWzHostSummary( this );
            mPageVirtualMachineLocation = new NWzVirtualMachineLocation( this );

            this.Service = Globals.Vmomi.Service;
            mHelpFileName = Constants.HELP_FILE_NAME;
            mWzContextHelpID = 1019;
        }

        #endregion

        #region / = Dispose = / 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during explicit disposal, then lets the base
            // class release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Builds the connect spec from the wizard's collected values; it is also the first
        /// argument of the scheduled method action.
        /// </summary>
        public Vmomi.Host.ConnectSpec GetConnectSpec()
        {
            Vmomi.Host.ConnectSpec spec = new Vmomi.Host.ConnectSpec();
            spec.HostName = Hostname;
            // For example, a Port of 902 is copied, while -1 leaves the spec's port unset.
            if (Port != -1)
                spec.Port = Port;
            spec.SslThumbprint = SSLThumbprint;
            spec.UserName = Username;
            spec.Password = Password;
            // For a host whose product line id is "gsx", the same credentials are copied into the
            // VIM account fields too.
            if (ConnectInfo != null && ConnectInfo.Host.Config.Product.ProductLineId == "gsx")
            {
                spec.VimAccountName = Username;
                spec.VimAccountPassword = Password;
            }

            //This is a standlone host irrespective of whether its a cluster node that we are adding 
            spec.VmFolder = VMFolder;
            // Force is always set on the spec this wizard builds.
            spec.Force = true;
            return spec;
        }

        protected override void SetTaskManagedEntity()
        {
            // The host folder is the object the scheduled task runs against.
            mManagedEntity = HostFolder;
        }

        /// <summary>
        /// Builds the add-host call with three arguments in a fixed order: connect spec, a null
        /// parent, and true for connected. InitFromScheduledTaskSpec relies on the spec being at
        /// index 0.
        /// </summary>
        protected override void SetTaskAction()
        {
            // Create the method action
            Vmomi.Action.MethodActionArgument spec = new Vmomi.Action.MethodActionArgument();
            Vmomi.Action.MethodActionArgument connectToParent = new Vmomi.Action.MethodActionArgument();
            Vmomi.Action.MethodActionArgument asConnected = new Vmomi.Action.MethodActionArgument();
            mMethodAction = new Vmomi.Action.MethodAction();

            // The disable-admin flag picks a different method name; the argument list stays the
            // same.
            if (mDisableAdmin)
            {
                mMethodAction.Name = VmomiSupport.MetaTypes.Vmomi.Folder.AddStandaloneHostWithAdminDisabled;
            }
            else
            {
                mMethodAction.Name = VmomiSupport.MetaTypes.Vmomi.Folder.AddStandaloneHost;
            }

            mMethodAction.Argument = new Vmomi.Action.MethodActionArgumentArray();

            spec.Value = GetConnectSpec();
            connectToParent.Value = null;
            asConnected.Value = true;

            mMethodAction.Argument.Append(spec);
            mMethodAction.Argument.Append(connectToParent);
            mMethodAction.Argument.Append(asConnected);
        }

        protected override void InitFromScheduledTaskSpec()
        {
            base.InitFromScheduledTaskSpec();

            // Proceeds only when a restored action exists and has at least one argument to read.
            if (mMethodAction != null && 0 < mMethodAction.Argument.Count)
            {
                Vmomi.Host.ConnectSpec spec = mMethodAction.Argument[0].Value as
                        Vmomi.Host.ConnectSpec;

                // The "as" cast yields null for a non-ConnectSpec argument, and then the
                // connection page keeps its current values.
                if (spec != null)
                {
                    // Only host name, user name and password are restored; port, thumbprint and
                    // folder are not put back onto the page.
                    mPageConnection.Hostname = spec.HostName;
                    mPageConnection.Username = spec.UserName;
                    mPageConnection.Password = spec.Password;
                }
            }
        }

        #region / = InitializeComponent = /
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWz));
            ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).BeginInit();
            this.pnlHeading.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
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
        
    }
}
