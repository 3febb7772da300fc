/*
 * Registers an existing .vmx file as a virtual machine or, when asTemplate is set, as a template,
 * through a wizard built on the deploy wizard base. The constructor swaps in template variants of
 * the name, host/cluster and host-pin pages. AddPages and AccumulateSummary build the page flow
 * and the summary under the same single-host and template conditions. Run pre-selects datacenter,
 * cluster and folder on a single host before the base wizard runs. DoFinish starts the register
 * task on the chosen folder, and OnRegisterVmTaskCompletion reports a failed task in an error
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClientCommon.Util;
using VpxClient.VMConfig;
using VpxClient.VmTemplateOps;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.DatastoreBrowserUtils
{
    public class RegisterVmWizard : NWz
    {
        /// <summary>
        /// Chooses the template variant everywhere: page classes, titles, summary rows, pin rule
        /// and resource pool.
        /// </summary>
        private  bool mAsTemplate = false;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Path handed unchanged to RegisterVm in DoFinish.
        /// </summary>
        private string mVmxFilePath = String.Empty;

        public RegisterVmWizard(string vmxFilePath, bool asTemplate)
          : base( NWzModes.Deploy, null )
        {
            mAsTemplate = asTemplate;

            InitializeComponent();

            // Runs after InitializeComponent, so every setup step below (summary titles,
            // empty-name rule, page titles) applies to the template pages when they are used.
            if (mAsTemplate)
            {
                mPageNameLoc = new TemplateNameLocationPage(this as VMConfig.NWz);
                mPageHostCluster = new TemplateHostClusterPage(this as VMConfig.NWz);
                mPageHostPin = new TemplateHostPinPage(this as VMConfig.NWz);
            }

            this.mVmxFilePath = vmxFilePath;
            this.mDeployFromVmx = true;

            mPageSummary.SetTitles(Resource.GetString("DatastoreBrowserClient.RegisterVmSummaryPage.VMWizardRegister"),
                                 Resource.GetString("NWz.SummaryPage.Subtitle"));


            String finishtaskregisterVM = Resource.GetString("DatastoreBrowserClient.RegisterVmWizard.FinishtaskregisterVM");
            String vmregisterdoption    = Resource.GetString("DatastoreBrowserClient.RegisterVmWizard.VMregistredoptions");
            mPageSummary.SetDescriptiveText(finishtaskregisterVM, vmregisterdoption);

            mPageSummary.ForceHidePowerOn();

            // An empty name is accepted here because DoFinish turns it into null before calling
            // RegisterVm.
            mPageNameLoc.AllowEmptyName = true;
            UpdatePageNameLocTitles();

            // setup display parameters for dialogs.
            DialogsDisplayParams.SetDialogDisplayParams(this);
        }

        private void UpdatePageNameLocTitles()
        {
            // Template pages keep their own titles; only the VM variant picks keys, by multi-host
            // versus single-host inventory.
            if (!mAsTemplate)
            {
                if (!VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
                {
                    mPageNameLoc.Title = Resource.GetString("RegisterVmWizard.NameLocPage.Title");
                    mPageNameLoc.Subtitle = Resource.GetString("RegisterVmWizard.NameLocPage.Subtitle");
                    mPageNameLoc.TocEntry = Resource.GetString("RegisterVmWizard.NameLocPage.TOCentry");
                }
                else
                {
                    mPageNameLoc.Title = Resource.GetString("RegisterVmWizardHostClient.NameLocPage.Title");
                    mPageNameLoc.Subtitle = Resource.GetString("RegisterVmWizardHostClient.NameLocPage.Subtitle");
                    mPageNameLoc.TocEntry = Resource.GetString("RegisterVmWizardHostClient.NameLocPage.TOCentry");
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public override void AddPages()
        {
            // Page order is name/location, host/cluster and host pin (multi-host only), resource
            // pool (VMs only), summary; AccumulateSummary must follow the same conditions so each
            // summary row matches a shown page.
            mPages.AddPage(mPageNameLoc);
            if (!VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                mPages.AddPage(mPageHostCluster);
                mPages.AddPage(mPageHostPin);
            }
            if (!mAsTemplate)
            {
                mPages.AddPage(mPageResGrp);
            }
            
            mPages.AddPage(mPageSummary);
            mPages.Initialize();
        }

        private void ForceSelectionForSingleHost()
        {
            // On a single host the cluster and folder pages are never added, so the values they
            // would supply are forced here: the datacenter is the parent of the root VM folder and
            // the cluster is the inventory root's managed object.
            if (VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                mInDatacenter = mOutDatacenter = (Vmomi.Datacenter) VpxClient.Common.Globals.Vmomi.
                    Service.Inventory.SingleHostRootVmFolder.GetParent();
                Vmomi.ComputeResource cluster = (Vmomi.ComputeResource)
                    VpxClient.Common.Globals.Vmomi.Service.Inventory.Root.ManagedObject;
                mDefaultCluster = mOutCluster = cluster;
                mForceCluster = true;
                mDefaultFolder = VpxClient.Common.Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder;
                mForceFolder = true;
            }
        }

        public override void AccumulateSummary(ListView list)
        {
            list.Items.Clear();
            mPageNameLoc.AddSummaryItems(list);
            if (!VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                mPageHostCluster.AddSummaryItems(list);
                mPageHostPin.AddSummaryItems(list);
            }
            if (!mAsTemplate)
            {
                mPageResGrp.AddSummaryItems(list);
            }
            
            mPageSummary.AddSummaryItems(list);
        }

        private Vmomi.HostSystem GetHostSystem()
        {
            // A pinned host wins; otherwise a standalone compute resource maps to its one host,
            // while a real cluster with no pin yields null.
            Vmomi.HostSystem host = OutPinHost;
            if (null == host)
            {
                Vmomi.ComputeResource cluster = OutCluster;
                if (!(cluster is Vmomi.ClusterComputeResource))
                {
                    host = VpxClient.Common.Globals.Vmomi.Service.Inventory.HostFor[cluster];
                }
            }
            return host;
        }

        public override bool ClusterNeedsPin(Vmomi.ComputeResource computeResource)
        {
            // A template needs a pinned host exactly when the target is a ClusterComputeResource;
            // a standalone compute resource does not.
            if (mAsTemplate)
            {
                if (computeResource is Vmomi.ClusterComputeResource)
                {
                    return true;
                }
                return false;
            }
            return base.ClusterNeedsPin(computeResource);
        }

        public override void DoFinish()
        {
            try
            {
                string name = OutTargetName;
                // An empty name from the name page is passed as null rather than as an empty
                // string.
                if (String.Empty == name)
                    name = null;

                Vmomi.HostSystem host = GetHostSystem();
                Vmomi.ResourcePool pool = OutResPool;
                if (mAsTemplate)
                {
                    // Templates are registered without a resource pool, matching the resource pool
                    // page being left out of AddPages for them.
                    pool = null;
                }

                Vmomi.Task task = OutFolder.RegisterVm(mVmxFilePath, name, mAsTemplate, pool, host);
                // Exceptions thrown while starting the task go to the catch below; errors that
                // happen later in the task reach OnRegisterVmTaskCompletion instead.
                VpxClientCommon.TaskMonitor.Watch(task,
                    new VpxClientCommon.TaskMonitor.TaskCompletionHandler(OnRegisterVmTaskCompletion),
                    VpxClientCommon.TaskMonitor.Options.ShowInTaskList,
                    VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
            }
            catch (Exception e)
            {
                String operationName = Resource.GetString("DatastoreBrowserClient.RegisterVmWizard.RegisterVM");
                Dialogs.ShowException(e, operationName);
            }
        }
        private void OnRegisterVmTaskCompletion(Vmomi.TaskInfo taskInfo)
        {
            // Only an error state is reported; a null info or a successful task does nothing here.
            if (null != taskInfo)
            {
                if (Vmomi.TaskInfo.State.error == taskInfo.State_)
                {
                    string title = Resource.GetString("DatastoreBrowserClient.RegisterVmWizard.RegisterVM");
                    string errorMessage = taskInfo.Error.Message;
                    // For the AlreadyExists fault the raw message is placed into a localized
                    // format string instead of being shown alone.
                    if (taskInfo.Error is Vmomi.Fault.AlreadyExists)
                    {
                        errorMessage = String.Format(Resource.GetString("RegisterVmWizard.OnTaskFinish.VMWithSameNameRegistered"), taskInfo.Error.Message);
                    }

                    Dialogs.ShowError(errorMessage, title);
                }
            }
        }



        #region VMConfig Member Support
        protected override void FulfillLoopRequest()
        {
            // Nothing to do (abstract member).
        }

        protected override void SetTaskAction()
        {
            // Nothing to do (abstract memeber).
        }

        #endregion

        #region NWz Designer Code

        /// <summary>
        /// Sets designer names on the page and control fields inherited from the base wizard and
        /// loads layout values for the form from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterVmWizard));
            this.pnlHeading.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSelectSourceVM
            // 
            this.mSelectSourceVM.Name = "mSelectSourceVM";
            // 
            // mPageNewType
            // 
            this.mPageNewType.Name = "mPageNewType";
            // 
            // mPageNameLoc
            // 
            this.mPageNameLoc.Name = "mPageNameLoc";
            // 
            // mPageHostCluster
            // 
            this.mPageHostCluster.Name = "mPageHostCluster";
            // 
            // mPageHostPin
            // 
            this.mPageHostPin.Name = "mPageHostPin";
            // 
            // mPageResGrp
            // 
            this.mPageResGrp.Name = "mPageResGrp";
            // 
            // mPageDatastore
            // 
            this.mPageDatastore.Name = "mPageDatastore";
            // 
            // mPageGOS
            // 
            this.mPageGOS.Name = "mPageGOS";
            // 
            // mPageCPUs
            // 
            this.mPageCPUs.Name = "mPageCPUs";
            // 
            // mPageMemory
            // 
            this.mPageMemory.Name = "mPageMemory";
            // 
            // mPageTypicalNIC
            // 
            this.mPageTypicalNIC.Name = "mPageTypicalNIC";
            // 
            // mPageSCSICtlr
            // 
            this.mPageSCSICtlr.Name = "mPageSCSICtlr";
            // 
            // mPageDiskCap
            // 
            this.mPageDiskCap.Name = "mPageDiskCap";
            // 
            // mPageCustomize
            // 
            this.mPageCustomize.Name = "mPageCustomize";
            // 
            // mPageCustInput
            // 
            this.mPageCustInput.Name = "mPageCustInput";
            // 
            // mPageSummary
            // 
            this.mPageSummary.Name = "mPageSummary";
            // 
            // mPageSchedule
            // 
            this.mPageSchedule.Name = "mPageSchedule";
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
            // RegisterVmWizard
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
            this.Name = "RegisterVmWizard";
            this.NextEnabled = true;
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.pnlHeading.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public override bool Run(System.Windows.Forms.Form parent)
        {
            // Must run before base.Run so the forced single-host selections exist when the pages
            // are first shown.
            ForceSelectionForSingleHost();
            return base.Run(parent);
        }

        public override void PreviewCluster(Vmomi.ComputeResource cluster)
        {
            // Makes sure the host pin page is in the flow next to the cluster page: injected if it
            // cannot be reached, rethreaded otherwise.
            if (!mPages.IsReachable(mPageHostPin))
            {
                mPages.InjectPage(mPageHostPin, mPageHostCluster);
            }
            else
            {
                mPages.Rethread(mPageHostCluster, mPageHostPin);
            }
            // Then skipped again when the previewed cluster needs no pin, e.g. a standalone
            // compute resource in the VM case.
            if (!ClusterNeedsPin(cluster) && mPages.IsReachable(mPageHostPin))
            {
                mPages.SkipPage(mPageHostPin);
            }
            // Later pages are redone and the table of contents rebuilt so it matches the changed
            // flow.
            ForceRedoAfter(mPageNameLoc);
            RepopulateToc();
            mPages.TocExpandEnclosing(tocTOC, mPages.CurrentPage);
        }
        #endregion
    }
}
