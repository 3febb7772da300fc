/*
 * Shows a host's processor, system, BIOS and boot-device details on a configuration page, and
 * opens dialogs that edit hyperthreading and boot options. RefreshManagedObjectRelatedData starts
 * a property filter on the config manager, BIOS info and hardware summary, whose changes reach
 * OnUpdates, and subscribes to the host node's summary and hyperthread events, which fill the
 * processor rows. The update methods and the two link handlers share the state gathered from these
 * sources: mSummary, mCpuScheduler, mHTinfo, mBootDeviceSystem and mBootDeviceInfo. The properties
 * link needs a scheduler, a connected host and the hyperthreading privilege.
 * CleanupManagedObjectRelatedData and Dispose remove the node subscriptions.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using VpxClient.Common.Localization;
using VpxClient.Common;
using VpxClientCommon.Util;



namespace VpxClient.HostConfig
{
    public class Processors : HostConfigPage
    {
        private HeaderLabel headerLabel1;
        private HeaderLabel headerLabel2;
        private HeaderLabel headerLabel3;

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Filled by UpdateSummary from the node's summary; until then they show the designer
        /// default "--".
        /// </summary>
        private ConfigSummaryRow mRowModel;
        private ConfigSummaryRow mRowPhysicalProcessors;
        private ConfigSummaryRow mRowProcessorSpeed;
        private ConfigSummaryRow mRowLogicalProcessors;
        private ConfigSummaryRow mRowSystemModel;
        private ConfigSummaryRow mRowSystemManufacturer;
        private ConfigSummaryRow mRowHT;
        /// <summary>
        /// Last summary accepted by the summary listener; EnableEditLink waits until it and its
        /// Hardware are set.
        /// </summary>
        private Vmomi.Host.Summary mSummary;
        /// <summary>
        /// Taken from the config manager in OnUpdates; a null value keeps the properties link
        /// disabled and is passed to the edit dialog.
        /// </summary>
        private Vmomi.Host.CpuSchedulerSystem mCpuScheduler;
        private LinkButton mLinkProperties;
        private ConfigSummaryRow mRowCores;

        /// <summary>
        /// Latest hyperthreading info from the node; cleared on refresh so the first info for a new
        /// host is always taken as a change.
        /// </summary>
        private Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo mHTinfo;
        private Label mHTnotActivelbl;

        private LinkButton mBootOptionsLnk;
        private ConfigSummaryRow mBootDeviceRow;
        private VmomiSupport.HostSystemNode mHNode;
        private Vmomi.Host.BootDeviceSystem mBootDeviceSystem;
        private Vmomi.Host.BIOSInfo mBIOSInfo;
        private Vmomi.Host.HardwareSummary mHardwareSummary;
        /// <summary>
        /// These four rows start hidden on each refresh and are shown only when the BIOS info or
        /// identifying tags supply a value.
        /// </summary>
        private ConfigSummaryRow mBIOSVersionRow;
        private ConfigSummaryRow mReleaseDateRow;
        private ConfigSummaryRow mServiceTagRow;
        private ConfigSummaryRow mAssetTagRow;

        /// <summary>
        /// Result of the last QueryBootDevices call, reused when the boot options dialog is opened.
        /// </summary>
        private Vmomi.Host.BootDeviceInfo mBootDeviceInfo;

        public Processors()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Captions and row names come from localized resources after InitializeComponent has
            // created the controls; the system model row reuses the processor model key.
            headerLabel1.Caption = Resource.GetString("HostConfig.Processors.Processors");
            headerLabel2.Caption = Resource.GetString("HostConfig.Processors.General");
            headerLabel3.Caption = Resource.GetString("HostConfig.Processors.System");

            mRowModel.RowName = Resource.GetString("HostConfig.Processors.Model");
            mRowSystemModel.RowName = Resource.GetString("HostConfig.Processors.Model");
            mRowPhysicalProcessors.RowName = Resource.GetString("HostConfig.Processors.PhysicalProcesor");
            mRowProcessorSpeed.RowName = Resource.GetString("HostConfig.Processors.ProcessorSpeed");
            mRowHT.RowName = Resource.GetString("HostConfig.Processors.HyperThreading");
            mRowLogicalProcessors.RowName = Resource.GetString("HostConfig.Processors.LogicalProcessor");
            mRowSystemManufacturer.RowName = Resource.GetString("HostConfig.Processors.Manufacturer");
            // Makes the whole resource-supplied link text clickable, however long the localized
            // string is.
            mLinkProperties.LinkArea = new LinkArea(0, mLinkProperties.Text.Length);
            mRowCores.RowName = Resource.GetString("HostConfig.Processors.ProcessorCores");

            mBootDeviceRow.RowName = Resource.GetString("HostConfig.Processor.BootDeviceName");

            mMinSize = Size; // set the minimum size here... this is needed because of anchoring/docking objects
        }

        public bool HasModifyPrivilege
        {
            // Checks the hyperthreading configuration privilege, so both the edit link and
            // UpdatePage depend on it.
            get { return (ManagedObject != null) && VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(ManagedObject as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.HyperThreading); }
        }

        protected override void RefreshManagedObjectRelatedData()
        {
            // The filter is created before the node lookup so BIOS, tag and boot data still arrive
            // even when no inventory node is found.
            CreateFilter();
            // Resets per-host UI: the boot link and BIOS/tag rows stay off until fresh data for
            // this host re-enables them.
            mBootOptionsLnk.Enabled = false;
            mReleaseDateRow.Visible = false;
            mBIOSVersionRow.Visible = false;
            mServiceTagRow.Visible = false;
            mAssetTagRow.Visible = false;
            mHTinfo = null;

            // Without an inventory node neither listener can be attached, so the processor rows
            // keep their earlier values.
            mHNode = (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(ManagedObject);
            if (mHNode == null)
            {
                return;
            }

            mHNode.SummaryChangeListeners += new VmomiSupport.HostSystemNode.SummaryChangeHandler(mHNode_SummaryChangeListeners);
            mHNode.HyperThreadChangeListeners += new VmomiSupport.HostSystemNode.HyperThreadChangeHandler(mHNode_HyperThreadChangeListeners);
            // mHTinfo was cleared above. The row stays hidden until the hyperthread
            // listener delivers info for this host.
            mRowHT.Visible = (mHTinfo != null);
        }

        /// <summary>
        /// Builds one object spec for the current managed object and one property spec with three
        /// paths; OnUpdates matches change names against these same paths.
        /// </summary>
        private void CreateFilter()
        {
            // Create Property Spec.
            Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

            // Create Object Spec.
            Vmomi.Core.PropertyCollector.ObjectSpec objectSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            objectSpec.Obj = ManagedObject;
            filterSpec.ObjectSet.Append(objectSpec);

            // First property in the property spec.
            Vmomi.Core.PropertyCollector.PropertySpec propSpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            propSpec.Type = typeof(Vmomi.HostSystem);

            propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.ConfigManager);
            propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Hardware.BiosInfo);
            propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware);
            
            
            filterSpec.PropSet.Append(propSpec);

            // Create the filter.
            CreateFilter(filterSpec);
        }

        /// <summary>
        /// Walks every change in every object update and dispatches on the property path; a change
        /// with a null value is ignored, so the rows keep what they last showed.
        /// </summary>
        protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
        {
            foreach (Vmomi.Core.PropertyCollector.FilterUpdate fUpdate in fUpdates)
            {
                foreach (Vmomi.Core.PropertyCollector.ObjectUpdate oUpdate in fUpdate.ObjectSet)
                {
                    foreach (Vmomi.Core.PropertyCollector.Change change in oUpdate.ChangeSet)
                    {
                        if ((change.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.ConfigManager) && (change.Val != null))
                        {
                            // Both subsystems come from the same config manager value; the boot
                            // device UI is refreshed right away because its visibility depends on
                            // mBootDeviceSystem.
                            mCpuScheduler = ((Vmomi.Host.ConfigManager)change.Val).CpuScheduler;
                            mBootDeviceSystem = ((Vmomi.Host.ConfigManager)change.Val).BootDeviceSystem;
                            UpdateBootDeviceInfo();
                            
                        }

                        else if ((change.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Hardware.BiosInfo) && (change.Val != null))
                        {
                            mBIOSInfo = change.Val as Vmomi.Host.BIOSInfo;
                            UpdateBiosInfo();
                        }
                        else if ((change.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware) && (change.Val != null))
                        {
                            mHardwareSummary = change.Val as Vmomi.Host.HardwareSummary;
                            UpdateHardwareSummary();
                            
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Sets the boot link and boot device row from mBootDeviceSystem: both are hidden when it
        /// is null. When the host is connected the link is enabled only with read privilege on
        /// maintenance; otherwise it keeps the disabled state set on refresh. EnableEditLink runs
        /// at the end because mCpuScheduler may have just changed.
        /// </summary>
        private void UpdateBootDeviceInfo()
        {
            bool bootDeviceSystemExists = (mBootDeviceSystem != null);
            if (bootDeviceSystemExists)
            {
                if (IsHostConnected)
                {
                    // Queries the host for its boot devices before the privilege check, so the row
                    // value is filled even when the link stays disabled.
                    GetCurrentBootDevice();
                    if (VpxClient.Common.Util.Helper.CheckReadPrivilegeOnEntity((Vmomi.HostSystem)mManagedObject, VmomiSupport.PrivilegeIds.Host.Config.Maintenance))
                    {
                        mBootOptionsLnk.Enabled = true;
                    }
                }
                else
                {
                    mBootOptionsLnk.Enabled = false;
                }
            }
            mBootOptionsLnk.Visible = bootDeviceSystemExists;
            mBootDeviceRow.Visible = bootDeviceSystemExists;
            EnableEditLink();
        }

        private void UpdateBiosInfo()
        {
            // Version and release date are checked separately; a missing field leaves its row
            // hidden.
            if ((mBIOSInfo != null) && (mBIOSInfo.BiosVersion != null))
            {
                mBIOSVersionRow.Visible = true;
                mBIOSVersionRow.RowValue = mBIOSInfo.BiosVersion;
            }
            if ((mBIOSInfo != null) && (mBIOSInfo.ReleaseDate != null))
            {
                mReleaseDateRow.Visible = true;
                DateTime localTime = (DateTime)mBIOSInfo.ReleaseDate;
                // The release date is converted to UTC before being formatted with the default
                // DateTime.ToString pattern of the current culture.
                DateTime utcTime = localTime.ToUniversalTime();
                mReleaseDateRow.RowValue = utcTime.ToString();
            }
        }

        private void UpdateHardwareSummary()
        {
            // With no identifying entries both tag rows stay hidden, as set on refresh.
            if (VirtualInfrastructure.ArrayObject.IsNullOrEmpty(mHardwareSummary.OtherIdentifyingInfo))
            {
                return;
            }
            // Keys are compared exactly; if several entries share a key, the last one's value is
            // shown.
            foreach (Vmomi.Host.SystemIdentificationInfo info in mHardwareSummary.OtherIdentifyingInfo)
            {
                if (info.IdentifierType.Key == "AssetTag")
                {
                    mAssetTagRow.Visible = true;
                    mAssetTagRow.RowValue = info.IdentifierValue;
                }
                if (info.IdentifierType.Key == "ServiceTag")
                {
                    mServiceTagRow.Visible = true;
                    mServiceTagRow.RowValue = info.IdentifierValue;
                }
            }
        }







        /// <summary>
        /// Finds the device whose key equals CurrentBootDeviceKey and shows its description; if
        /// none matches, the row keeps its previous value. Any failure is shown in an exception
        /// dialog rather than thrown to the caller.
        /// </summary>
        private void GetCurrentBootDevice()
        {
            try
            {
                mBootDeviceInfo = mBootDeviceSystem.QueryBootDevices();
                Vmomi.Host.BootDeviceSystem.BootDeviceArray bds = mBootDeviceInfo.BootDevices;

                foreach (Vmomi.Host.BootDeviceSystem.BootDevice bd in bds)
                {
                    if (bd.Key == mBootDeviceInfo.CurrentBootDeviceKey)
                    {
                        mBootDeviceRow.RowValue = bd.Description;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                VpxClientCommon.Util.Dialogs.ShowException(exception);
            }
        }
        /// <summary>
        /// Writes the hyperthreading row from mHTinfo. Example: Config true, Active false gives
        /// "Disabled (Enabled &lt;restart text&gt;) &lt;inactive text&gt;", shows the restart
        /// warning and makes the inactive label visible. When hyperthreading is unavailable the row
        /// reads N/A and the link is disabled.
        /// </summary>
        private void UpdatePage()
        {
            try
            {
                if (!mHTinfo.Available)
                {
                    mLinkProperties.Enabled = false;
                    mRowHT.RowValue = Resource.GetString("vpxClient.NA");
                    return;
                }

                // Same conditions as EnableEditLink, but without waiting for the summary.
                mLinkProperties.Enabled = (HasModifyPrivilege && IsHostConnected && (mCpuScheduler != null));
                mRowHT.RowValue = mHTinfo.Active ? Resource.GetString("HostConfig.Processors.Enabled") : Resource.GetString("HostConfig.Processors.Disabled");
                if (mHTinfo.Config != mHTinfo.Active)
                {
                    mRowHT.ShowRestartWarning(true);
                    mRowHT.RowValue += " (" + (mHTinfo.Config ? Resource.GetString("HostConfig.Processors.Enabled") : Resource.GetString("HostConfig.Processors.Disabled"))
                        + " " + Resource.GetString("Processor.Restart") + ")";
                }
                else
                {
                    mRowHT.ShowRestartWarning(false);
                }
                if (!mHTinfo.Active)
                {
                    mRowHT.RowValue += " " + Resource.GetString("Processors.HyperThreadingInactive");
                    mHTnotActivelbl.Visible = true;
                }
                else
                    mHTnotActivelbl.Visible = false;
            }
            catch (Exception error)
            {
                Dialogs.ShowException(error);
            }
        }







        private void UpdateSummary()
        {
            if (mSummary.Hardware == null)
            {
                return;
            }

            mRowModel.RowValue = mSummary.Hardware.CpuModel;
            // CpuMhz is converted to GHz and shown with one decimal, e.g. 2394 MHz gives 2.394 and
            // "2.4".
            float ghz = (float)mSummary.Hardware.CpuMhz / 1000;
            mRowProcessorSpeed.RowValue = string.Format(Resource.GetString("HostConfig.Processors.GHz"), ghz.ToString("#.#"));
            mRowPhysicalProcessors.RowValue = mSummary.Hardware.NumCpuPkgs.ToString();
            // Integer division, e.g. 8 cores over 2 packages gives 4, and 6 over 4 gives 1.
            mRowCores.RowValue = (mSummary.Hardware.NumCpuCores / mSummary.Hardware.NumCpuPkgs).ToString(); //Processor cores per physical Processor
            mRowLogicalProcessors.RowValue = mSummary.Hardware.NumCpuThreads.ToString();
            mRowSystemModel.RowValue = mSummary.Hardware.Model;
            mRowSystemManufacturer.RowValue = mSummary.Hardware.Vendor;
        }

        private void EnableEditLink()
        {
            // Both the summary listener and the config-manager update call this, so the link is
            // decided by whichever arrives last.
            if (mSummary == null || mSummary.Hardware == null)
            {
                return;
            }
            mLinkProperties.Enabled = (HasModifyPrivilege && IsHostConnected && (mCpuScheduler != null));
        }

        private void mLinkProperties_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditProperties();
        }

        private void EditProperties()
        {
            using (FormProcessors form = new FormProcessors())
            {
                // The physical and logical processor counts are passed as the row text currently
                // shown, not as numbers.
                form.Init(mCpuScheduler, mHTinfo, mRowPhysicalProcessors.RowValue, mRowLogicalProcessors.RowValue);
                form.ShowDialog();
            }
        }

        private void UndoHostNodeHandlers()
        {
            if (ManagedObject == null || mHNode == null)
            {
                return;
            }
            // Removing with a new delegate works because delegate equality compares target and
            // method.
            mHNode.SummaryChangeListeners -= new VmomiSupport.HostSystemNode.SummaryChangeHandler(mHNode_SummaryChangeListeners);
            mHNode.HyperThreadChangeListeners -= new VmomiSupport.HostSystemNode.HyperThreadChangeHandler(mHNode_HyperThreadChangeListeners);
        }

        protected override void CleanupManagedObjectRelatedData()
        {
            // Must run before mHNode is cleared, since UndoHostNodeHandlers returns early when
            // mHNode is null; this also stops a later Dispose from unsubscribing twice.
            UndoHostNodeHandlers();
            mCpuScheduler = null;
            mLinkProperties.Enabled = false;
            mHNode = null;

            base.CleanupManagedObjectRelatedData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Removes the node listeners if cleanup has not already done so, so the node stops
                // calling into a disposed page.
                UndoHostNodeHandlers();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Processors));
            this.headerLabel1 = new VpxClient.HeaderLabel();
            this.headerLabel2 = new VpxClient.HeaderLabel();
            this.headerLabel3 = new VpxClient.HeaderLabel();
            this.mLinkProperties = new VpxClient.HostConfig.LinkButton();
            this.mRowModel = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowPhysicalProcessors = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowProcessorSpeed = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowHT = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowLogicalProcessors = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowSystemModel = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowSystemManufacturer = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowCores = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mHTnotActivelbl = new System.Windows.Forms.Label();
            this.mBootOptionsLnk = new VpxClient.HostConfig.LinkButton();
            this.mBootDeviceRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mBIOSVersionRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mReleaseDateRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mServiceTagRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mAssetTagRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.SuspendLayout();
            // 
            // headerLabel1
            // 
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
            this.headerLabel1.Closed = false;
            this.headerLabel1.Name = "headerLabel1";
            // 
            // headerLabel2
            // 
            resources.ApplyResources(this.headerLabel2, "headerLabel2");
            this.headerLabel2.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.headerLabel2.Closed = false;
            this.headerLabel2.Name = "headerLabel2";
            // 
            // headerLabel3
            // 
            resources.ApplyResources(this.headerLabel3, "headerLabel3");
            this.headerLabel3.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.headerLabel3.Closed = false;
            this.headerLabel3.Name = "headerLabel3";
            // 
            // mLinkProperties
            // 
            resources.ApplyResources(this.mLinkProperties, "mLinkProperties");
            this.mLinkProperties.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mLinkProperties.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mLinkProperties.Name = "mLinkProperties";
            this.mLinkProperties.TabStop = true;
            this.mLinkProperties.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mLinkProperties.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkProperties_LinkClicked);
            // 
            // mRowModel
            // 
            resources.ApplyResources(this.mRowModel, "mRowModel");
            this.mRowModel.Name = "mRowModel";
            this.mRowModel.RowValue = "--";
            // 
            // mRowPhysicalProcessors
            // 
            resources.ApplyResources(this.mRowPhysicalProcessors, "mRowPhysicalProcessors");
            this.mRowPhysicalProcessors.Name = "mRowPhysicalProcessors";
            this.mRowPhysicalProcessors.RowValue = "--";
            // 
            // mRowProcessorSpeed
            // 
            resources.ApplyResources(this.mRowProcessorSpeed, "mRowProcessorSpeed");
            this.mRowProcessorSpeed.Name = "mRowProcessorSpeed";
            this.mRowProcessorSpeed.RowValue = "--";
            // 
            // mRowHT
            // 
            resources.ApplyResources(this.mRowHT, "mRowHT");
            this.mRowHT.Name = "mRowHT";
            this.mRowHT.RowValue = "--";
            // 
            // mRowLogicalProcessors
            // 
            resources.ApplyResources(this.mRowLogicalProcessors, "mRowLogicalProcessors");
            this.mRowLogicalProcessors.Name = "mRowLogicalProcessors";
            this.mRowLogicalProcessors.RowValue = "--";
            // 
            // mRowSystemModel
            // 
            resources.ApplyResources(this.mRowSystemModel, "mRowSystemModel");
            this.mRowSystemModel.Name = "mRowSystemModel";
            this.mRowSystemModel.RowValue = "--";
            // 
            // mRowSystemManufacturer
            // 
            resources.ApplyResources(this.mRowSystemManufacturer, "mRowSystemManufacturer");
            this.mRowSystemManufacturer.Name = "mRowSystemManufacturer";
            this.mRowSystemManufacturer.RowValue = "--";
            // 
            // mRowCores
            // 
            resources.ApplyResources(this.mRowCores, "mRowCores");
            this.mRowCores.Name = "mRowCores";
            this.mRowCores.RowValue = "--";
            // 
            // mHTnotActivelbl
            // 
            resources.ApplyResources(this.mHTnotActivelbl, "mHTnotActivelbl");
            this.mHTnotActivelbl.Name = "mHTnotActivelbl";
            // 
            // mBootOptionsLnk
            // 
            resources.ApplyResources(this.mBootOptionsLnk, "mBootOptionsLnk");
            this.mBootOptionsLnk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mBootOptionsLnk.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mBootOptionsLnk.Name = "mBootOptionsLnk";
            this.mBootOptionsLnk.TabStop = true;
            this.mBootOptionsLnk.UseCompatibleTextRendering = true;
            this.mBootOptionsLnk.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mBootOptionsLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mBootOptionsLnk_LinkClicked);
            // 
            // mBootDeviceRow
            // 
            resources.ApplyResources(this.mBootDeviceRow, "mBootDeviceRow");
            this.mBootDeviceRow.Name = "mBootDeviceRow";
            this.mBootDeviceRow.RowValue = "--";
            // 
            // mBIOSVersionRow
            // 
            resources.ApplyResources(this.mBIOSVersionRow, "mBIOSVersionRow");
            this.mBIOSVersionRow.Name = "mBIOSVersionRow";
            this.mBIOSVersionRow.RowValue = "--";
            // 
            // mReleaseDateRow
            // 
            resources.ApplyResources(this.mReleaseDateRow, "mReleaseDateRow");
            this.mReleaseDateRow.Name = "mReleaseDateRow";
            this.mReleaseDateRow.RowValue = "--";
            // 
            // mServiceTagRow
            // 
            resources.ApplyResources(this.mServiceTagRow, "mServiceTagRow");
            this.mServiceTagRow.Name = "mServiceTagRow";
            this.mServiceTagRow.RowValue = "--";
            // 
            // mAssetTagRow
            // 
            resources.ApplyResources(this.mAssetTagRow, "mAssetTagRow");
            this.mAssetTagRow.Name = "mAssetTagRow";
            this.mAssetTagRow.RowValue = "--";
            // 
            // Processors
            // 
            this.Controls.Add(this.mAssetTagRow);
            this.Controls.Add(this.mServiceTagRow);
            this.Controls.Add(this.mReleaseDateRow);
            this.Controls.Add(this.mBIOSVersionRow);
            this.Controls.Add(this.mBootDeviceRow);
            this.Controls.Add(this.mBootOptionsLnk);
            this.Controls.Add(this.mHTnotActivelbl);
            this.Controls.Add(this.mRowCores);
            this.Controls.Add(this.mRowSystemModel);
            this.Controls.Add(this.mRowSystemManufacturer);
            this.Controls.Add(this.mRowLogicalProcessors);
            this.Controls.Add(this.mRowHT);
            this.Controls.Add(this.mRowProcessorSpeed);
            this.Controls.Add(this.mRowPhysicalProcessors);
            this.Controls.Add(this.mRowModel);
            this.Controls.Add(this.mLinkProperties);
            this.Controls.Add(this.headerLabel3);
            this.Controls.Add(this.headerLabel2);
            this.Controls.Add(this.headerLabel1);
            resources.ApplyResources(this, "$this");
            this.Name = "Processors";
            this.ResumeLayout(false);

        }
        #endregion

        protected override void SetLinkState()
        {
            // The &= can only turn the link off when the host is disconnected; it never enables
            // it.
            mLinkProperties.Enabled &= IsHostConnected;
            base.SetLinkState();
        }

        private void mHNode_SummaryChangeListeners(VmomiSupport.HostSystemNode node, Vmomi.Host.Summary summary)
        {
            // Ignores null and a summary equal to the one already held, so repeated events do not
            // rewrite the rows.
            if ((summary != null) && (mSummary != summary))
            {
                mSummary = summary;
                UpdateSummary();
                EnableEditLink();
            }
        }

        private void mHNode_HyperThreadChangeListeners(VmomiSupport.HostSystemNode node,
            Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo HTinfo)
        {
            if ((HTinfo != null) && (mHTinfo != HTinfo))
            {
                // The hyperthreading row, hidden on refresh, is shown once real info arrives.
                mRowHT.Visible = true;
                mHTinfo = HTinfo;
                UpdatePage();
            }
        }

        private void mBootOptionsLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormBootDeviceOptions bootDeviceForm = new FormBootDeviceOptions(mBootDeviceSystem, mBootDeviceInfo, ManagedObject as Vmomi.HostSystem))
            {

                DialogResult result = bootDeviceForm.ShowDialog();
                // The current boot device is re-read only when the dialog was confirmed with OK.
                if (result == DialogResult.OK)
                {
                    GetCurrentBootDevice();
                }
            }
        }


    }
}
