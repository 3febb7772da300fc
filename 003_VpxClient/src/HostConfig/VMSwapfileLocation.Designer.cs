namespace VpxClient.HostConfig
{
    using System;
    using System.Windows.Forms;
    using VpxClient.Common;
    using Vmomi;
    using Host = Vmomi.Host;
    using VpxClientCommon;

    public class VMSwapfileLocation : HostConfigPage
    {
        private HostSystem mHostSystem;
        private ComputeResource.ConfigInfo mComputeResourceConfigInfo;
        private Host.ConfigInfo mHostConfigInfo;
        private ComputeResource mComputeResource;
        private bool mIsHostInCluster;
        private bool mIsUpdateComplete;

        private System.ComponentModel.IContainer components = null;

        private VpxClient.HeaderLabel staticHeaderLabel;
        private EvteTo.CustomControls.LinkLabelEx staticLinkLabelEditLocation;
        private System.Windows.Forms.Label staticLabelInfo;
        private VpxClient.HostConfig.ConfigSummaryRow mConfigSummaryRowLocation;
        private VpxClient.HeaderLabel headerLabel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label mLblHostInClusterInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public VMSwapfileLocation()
        {
            InitializeComponent();

            pictureBoxInfo.Image = VpxClient.Common.Localization.Resource.GetImage("icons/dialogBulletInfo");
        }

        /// <summary>
        /// Method overridden to track the
        /// current host and the compute resource it belongs to,
        /// since this page is used both in hostconfig and cluster config.
        /// </summary>
        /// <param name="obj"></param>
        public override void SetObject(VirtualInfrastructure.ManagedObject obj)
        {
            // Test for a change of managed object.
            if (obj == base.ManagedObject)
            {
                return;
            }

            base.SetObject(obj);

            // Test for null.
            if (obj == null)
            {
                return;
            }

            // reset the values
            mComputeResourceConfigInfo = null;
            mHostConfigInfo = null;

            mHostSystem = (HostSystem)mManagedObject;

            // Set the host event filter
            SetUpFilter();
        }

        /// <summary>
        /// Sets up the filter.
        /// </summary>
        private void SetUpFilter()
        {
            // create the fliter spec
            Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

            ///////////////////////////////////
            // setup the specifications:

            Vmomi.Core.PropertyCollector.ObjectSpec objO = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            // Need to get the computeresource of the mHostSystem 
            // to get its default swapfile location.
            objO.Obj = base.VIService.Inventory.ComputeResourceFor[mHostSystem];
            objO.Skip = false;
            filterSpec.ObjectSet.Append(objO);
            // If the configuration changes for the compute resource
            // need to find out its effects on the page.
            Vmomi.Core.PropertyCollector.PropertySpec ps2 = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps2.Type = typeof(ComputeResource);
            ps2.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.ConfigurationEx);
            filterSpec.PropSet.Append(ps2);

            objO = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            // to track changes in the mHostSystem
            objO.Obj = mHostSystem;
            objO.Skip = false;
            filterSpec.ObjectSet.Append(objO);
            // If the configuration changes for the Host
            // need to find out its effects on the page.
            Vmomi.Core.PropertyCollector.PropertySpec ps1 = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps1.Type = typeof(HostSystem);
            ps1.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Config);
            filterSpec.PropSet.Append(ps1);

            // Now create the filter.
            CreateFilter(filterSpec);
        }

        /// <summary>
        /// Method that gets called to do stuff with what we discovered
        /// via the filter.
        /// </summary>
        /// <param name="fUpdates"></param>
        protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
        {
            // Combine properties from these updates into our single cache.
            foreach (Vmomi.Core.PropertyCollector.FilterUpdate fUpdate in fUpdates)
            {
                foreach (Vmomi.Core.PropertyCollector.ObjectUpdate objUpdate in fUpdate.ObjectSet)
                {
                    foreach (Vmomi.Core.PropertyCollector.Change ch in objUpdate.ChangeSet)
                    {
                        if (ch.Val is ComputeResource.ConfigInfo)
                        {
                            mComputeResourceConfigInfo = (ComputeResource.ConfigInfo)ch.Val;
                        }
                        else if (ch.Val is Host.ConfigInfo)
                        {
                            mHostConfigInfo = (Host.ConfigInfo)ch.Val;
                        }
                        InitializePage();
                    }
                }
            }
            //Force the GUI controls to refresh
            Application.DoEvents();

        }
        /// <summary>
        /// The method which gets called every time after we get PropertyCollector Updates.
        /// </summary>
        private void InitializePage()
        {
            bool isFeatureSupported = IsFeatureSupported();
            UpdateControlsForFeatureSupport(isFeatureSupported);
            if (!isFeatureSupported)
            {
                return;
            }
            if (mHostSystem != null)
            {
                mComputeResource = VIService.Inventory.ComputeResourceFor[mHostSystem];
                if (mComputeResource is ClusterComputeResource)
                {
                    mIsHostInCluster = true;
                }
                else
                {
                    mIsHostInCluster = false;
                }
                bool isVMDir = SetSwapfileLocation();
                SetUpInfoLabelAndEditLink(isVMDir);
            }

        }

        /// <summary>
        /// Set up the Info label and the Edit link
        /// </summary>
        /// <param name="IsVMDirSwapfileLocation"></param>
        private void SetUpInfoLabelAndEditLink(bool IsVMDirSwapfileLocation)
        {
            if (!mIsUpdateComplete)
            {
                staticLinkLabelEditLocation.Enabled = false;
            }
            if (mIsHostInCluster)
            {
                if (IsVMDirSwapfileLocation)
                {
                    staticLinkLabelEditLocation.Enabled = false;
                    mLblHostInClusterInfo.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.HostInClusterWithVMDir");
                }
                else
                {
                    mLblHostInClusterInfo.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.HostInClusterWithDatastore");
                }
                if (!tableLayoutPanel.Controls.Contains(mLblHostInClusterInfo))
                {
                    System.Windows.Forms.RowStyle mRow = new RowStyle(System.Windows.Forms.SizeType.AutoSize);
                    tableLayoutPanel.RowStyles.Insert(1, mRow);
                }
                tableLayoutPanel.Controls.Add(pictureBoxInfo, 0, 1);
                tableLayoutPanel.Controls.Add(mLblHostInClusterInfo, 1, 1);

            }
            else
            {
                if (tableLayoutPanel.Controls.Contains(mLblHostInClusterInfo))
                {
                    tableLayoutPanel.Controls.Remove(pictureBoxInfo);
                    tableLayoutPanel.Controls.Remove(mLblHostInClusterInfo);
                    tableLayoutPanel.RowStyles.RemoveAt(1);
                }
            }
        }

        /// <summary>
        /// Method to ascertain support for local swapfile location
        /// </summary>
        /// <returns></returns>
        private bool IsFeatureSupported()
        {
            bool SwapfileSupported = false;
            VpxDebug.Assert(mHostSystem != null);
            try
            {
                if (mHostSystem != null)
                {
                    Host.Capability mCapability = mHostSystem.GetCapability();
                    if (mCapability != null)
                    {
                        SwapfileSupported = mCapability.LocalSwapDatastoreSupported;
                    }
                }
            }
            catch (Exception ex)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
            return SwapfileSupported;
        }

        /// <summary>
        /// This method sets the visibility of all the
        /// controls in the page incase the feature is not supported on the host
        /// </summary>
        /// <param name="featureSupported">To specify whether feature is supported on host</param>
        private void UpdateControlsForFeatureSupport(bool featureSupported)
        {
            if (!featureSupported)
            {
                staticLabelInfo.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.Featurenotsupportedhost");
            }
            else
            {
                staticLabelInfo.Text = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.LabelInfo");
                if (CheckPermissions())
                    staticLinkLabelEditLocation.Enabled = true;
                else
                    staticLinkLabelEditLocation.Enabled = false;
            }
            //Hide Edit Link and HeaderLabel and ConfigSummaryRow 
            headerLabel1.Visible = featureSupported;
            mConfigSummaryRowLocation.Visible = featureSupported;
            //Hide the link label edit
            staticLinkLabelEditLocation.Visible = featureSupported;

        }

        /// <summary>
        /// Checks for permissions on Host Entity
        /// </summary>
        /// <returns>True if host has permissions else false</returns>
        private bool CheckPermissions()
        {
            bool hasPermissions = false;
            if (mHostSystem != null)
            {
                hasPermissions = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(mHostSystem, VmomiSupport.PrivilegeIds.Host.Config.Storage);
            }
            return hasPermissions;
        }

        /// <summary>
        /// Method to set the swap file location display
        /// </summary>
        /// <returns>true if the swap files are placed in the VM directory</returns>
        private bool SetSwapfileLocation()
        {
            bool IsVMDirSwapfileLocation = false;
            mIsUpdateComplete = false;
            mConfigSummaryRowLocation.RowValue = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.GettingData");
            if (mComputeResourceConfigInfo != null)
            {
                try
                {
                    Vmomi.Vm.ConfigInfo.SwapPlacementType placement = (Vmomi.Vm.ConfigInfo.SwapPlacementType)
                        Enum.Parse(typeof(Vmomi.Vm.ConfigInfo.SwapPlacementType), mComputeResourceConfigInfo.VmSwapPlacement, true);
                    if (placement == Vmomi.Vm.ConfigInfo.SwapPlacementType.vmDirectory)
                    {
                        IsVMDirSwapfileLocation = true;
                        mConfigSummaryRowLocation.RowValue = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.ChoiceVMDirectory");
                        mIsUpdateComplete = true;
                    }
                    else if (placement == Vmomi.Vm.ConfigInfo.SwapPlacementType.hostLocal)
                    {
                        string datastoreName = string.Empty;
                        Datastore entityToUpdate = GetSwapDatastore();
                        if (entityToUpdate != null)
                        {
                            Datastore datastore = (Datastore)entityToUpdate;
                            if (datastore != null)
                            {
                                Datastore.Info datastoreInfo = datastore.GetInfo();
                                if (datastoreInfo != null)
                                {
                                    datastoreName = datastoreInfo.Name;
                                }
                            }
                        }
                        if (datastoreName.Length > 0)
                        {
                            mConfigSummaryRowLocation.RowValue = String.Format(VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.ChoiceHostLocalDatastore"), datastoreName);
                            mIsUpdateComplete = true;
                        }
                        else
                        {
                            if (mIsHostInCluster || VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
                            {
                                mConfigSummaryRowLocation.RowValue = VpxClient.Common.Localization.Resource.GetString("HostConfig.VMSwapfileLocation.ChoiceDatastoreNotSelected");
                                mIsUpdateComplete = true;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    VpxClientCommon.Util.Dialogs.ShowException(ex);
                }
            }
            return IsVMDirSwapfileLocation;
        }

        /// <summary>
        /// Code to execute link edit link when clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void staticLinkLabelEditLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (VMSwapfileLocationForm editSwapfileLocation = new VMSwapfileLocationForm())
            {
                Vmomi.Vm.DatastoreInfoArray datastoreInfoArray = null;
                Datastore swapDatastore = null;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    datastoreInfoArray = GetDatastoreInfoArray();
                    swapDatastore = GetSwapDatastore();
                    Vmomi.Vm.ConfigInfo.SwapPlacementType placement = (Vmomi.Vm.ConfigInfo.SwapPlacementType)
                       Enum.Parse(typeof(Vmomi.Vm.ConfigInfo.SwapPlacementType), mComputeResourceConfigInfo.VmSwapPlacement, true);
                    editSwapfileLocation.SwapFilePlacement = placement;
                    editSwapfileLocation.IsHostPresentInCluster = mIsHostInCluster;
                    editSwapfileLocation.SetDatastoreArray(datastoreInfoArray);
                    editSwapfileLocation.SetSelectedDatastore(swapDatastore);
                    editSwapfileLocation.ComputeResource = mComputeResource;
                    editSwapfileLocation.HostSystem = mHostSystem;
                }
                catch (Exception ex)
                {
                    VpxClientCommon.Util.Dialogs.ShowException(ex);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
                editSwapfileLocation.ShowDialog();
            }
        }

        /// <summary>
        /// Method to get the available datastores to this host system
        /// </summary>
        /// <returns>array of datastores</returns>
        private Vmomi.Vm.DatastoreInfoArray GetDatastoreInfoArray()
        {
            Vmomi.Vm.DatastoreInfoArray returnArray = new Vmomi.Vm.DatastoreInfoArray();
            try
            {
                Vmomi.Vm.DatastoreInfoArray allEntities = QueryConfigTargetDatastores();
                foreach (Vmomi.Vm.DatastoreInfo datastoreInfo in allEntities)
                {
                    if (TestDatastore(datastoreInfo))
                    {
                        returnArray.Append(datastoreInfo);
                    }
                }
            }
            catch (Exception ex)
            {

                VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
            return returnArray;

        }


        ///<summary>
        ///Method to query config target just for datastore values. The QueryConfigTarget
        /// method allows the user to query the ConfigTarget for datastores, network
        /// values if a host has been associated with this VirtualMachineConfig.
        /// To inquire about a particular set of values only (datastores), then the corresponding configs needs to be set to true (setDatastore).
        ///</summary>
        private Vmomi.Vm.DatastoreInfoArray QueryConfigTargetDatastores()
        {
            Vmomi.Vm.DatastoreInfoArray returnArray = new Vmomi.Vm.DatastoreInfoArray();
            try
            {
                if (mHostSystem != null)
                {
                    ComputeResource mComputeResource = VpxClient.Common.Globals.Vmomi.Service.Inventory.ComputeResourceFor[mHostSystem];
                    if (mComputeResource != null)
                    {
                        EnvironmentBrowser envBrowser = mComputeResource.GetEnvironmentBrowser();
                        if (envBrowser != null)
                        {
                            Vmomi.Vm.ConfigTarget configTarget = envBrowser.QueryConfigTarget(mHostSystem);
                            if (configTarget != null)
                            {
                                returnArray = configTarget.Datastore;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
            return returnArray;
        }

        ///<summary>
        /// Function to evaluate a VM config datastore to assess its suitability as a VM Swapfile
        ///Criteria:-
        /// Mode should not be read only
        ///</summary>
        ///<param name="datastoreInfo"> datastore info object</param>
        ///<returns>true if valid datastore</returns>
        private static bool TestDatastore(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            // validate value for DatastoreInfo
            bool returnStatus = false;
            // Mode should not be read only
            bool currentMode = VpxClient.VMMigration.DatastoreMode.ReadOnly(datastoreInfo);
            if (currentMode == false)
            {
                returnStatus = true; //no failed test.
            }
            else //we have a read only mode here.
            {
                returnStatus = false;
            }
            return returnStatus;
        }

        /// <summary>
        /// Method created for getting the Local Swap Datastore.
        /// </summary>
        /// <returns>Datastore</returns>
        private Datastore GetSwapDatastore()
        {
            Datastore datastore = null;
            if (mHostConfigInfo != null)
            {
                datastore = mHostConfigInfo.LocalSwapDatastore;
            }
            return datastore;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMSwapfileLocation));
            this.staticHeaderLabel = new VpxClient.HeaderLabel();
            this.staticLinkLabelEditLocation = new EvteTo.CustomControls.LinkLabelEx();
            this.staticLabelInfo = new System.Windows.Forms.Label();
            this.mConfigSummaryRowLocation = new VpxClient.HostConfig.ConfigSummaryRow();
            this.headerLabel1 = new VpxClient.HeaderLabel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.mLblHostInClusterInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // staticHeaderLabel
            // 
            this.staticHeaderLabel.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
            resources.ApplyResources(this.staticHeaderLabel, "staticHeaderLabel");
            this.staticHeaderLabel.Closed = false;
            this.staticHeaderLabel.Name = "staticHeaderLabel";
            // 
            // staticLinkLabelEditLocation
            // 
            resources.ApplyResources(this.staticLinkLabelEditLocation, "staticLinkLabelEditLocation");
            this.staticLinkLabelEditLocation.AntiAliasedText = false;
            this.staticLinkLabelEditLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.staticLinkLabelEditLocation.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.staticLinkLabelEditLocation.Name = "staticLinkLabelEditLocation";
            this.staticLinkLabelEditLocation.TabStop = true;
            this.staticLinkLabelEditLocation.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.staticLinkLabelEditLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.staticLinkLabelEditLocation_LinkClicked);
            // 
            // staticLabelInfo
            // 
            resources.ApplyResources(this.staticLabelInfo, "staticLabelInfo");
            this.tableLayoutPanel.SetColumnSpan(this.staticLabelInfo, 2);
            this.staticLabelInfo.Name = "staticLabelInfo";
            // 
            // mConfigSummaryRowLocation
            // 
            resources.ApplyResources(this.mConfigSummaryRowLocation, "mConfigSummaryRowLocation");
            this.tableLayoutPanel.SetColumnSpan(this.mConfigSummaryRowLocation, 2);
            this.mConfigSummaryRowLocation.Name = "mConfigSummaryRowLocation";
            this.mConfigSummaryRowLocation.RowValue = "Getting data...";
            // 
            // headerLabel1
            // 
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.headerLabel1.Caption = null;
            this.headerLabel1.Closed = false;
            this.tableLayoutPanel.SetColumnSpan(this.headerLabel1, 2);
            this.headerLabel1.Name = "headerLabel1";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.staticLabelInfo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.mConfigSummaryRowLocation, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.headerLabel1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.pictureBoxInfo, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.mLblHostInClusterInfo, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pictureBoxInfo
            // 
            resources.ApplyResources(this.pictureBoxInfo, "pictureBoxInfo");
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.TabStop = false;
            // 
            // mLblHostInClusterInfo
            // 
            resources.ApplyResources(this.mLblHostInClusterInfo, "mLblHostInClusterInfo");
            this.mLblHostInClusterInfo.Name = "mLblHostInClusterInfo";
            // 
            // VMSwapfileLocation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.staticLinkLabelEditLocation);
            this.Controls.Add(this.staticHeaderLabel);
            this.Name = "VMSwapfileLocation";
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
