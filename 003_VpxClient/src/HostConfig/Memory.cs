/*
 * Shows a host's memory page: total physical memory, memory reserved for virtual machines and the
 * service console, the system remainder and the VM swap allocation policy.
 * RefreshManagedObjectRelatedData reads total memory from the host summary and registers two
 * property filters. One watches the host's SystemResources.Config and is handled by Updates. The
 * other watches the memory manager's console and VM reservation info and arrives through
 * OnUpdates. Both handlers store the newest values in fields and call UpdatePage, which redraws
 * every row from whatever has arrived so far. RemoveHandlers drops the Updates filter on cleanup
 * and on dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using Vmomi;
using Vmomi.Host;
using static Vmomi.Core.PropertyCollector;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Format = VpxClient.Common.Util.Format;

namespace VpxClient.HostConfig
{
    public class Memory : HostConfigPage
    {
        private HeaderLabel headerLabel2;

        private HeaderLabel headerLabel1;

        private LinkButton mButtonProperties;

        private IContainer components;

        private ConfigSummaryRow mRowTotalMem;

        private ConfigSummaryRow mRowVmMem;

        private ConfigSummaryRow mRowConsoleMem;

        private MemoryManagerSystem mMemMgr = null;

        /// <summary>
        /// Total physical memory in bytes, taken from the host summary; the system-row arithmetic
        /// in UpdatePage depends on this unit.
        /// </summary>
        private long mTotalMem = 0;

        private MemoryManagerSystem.ServiceConsoleReservationInfo mConsoleInfo = null;

        private MemoryManagerSystem.VirtualMachineReservationInfo mVMInfo = null;

        private ConfigSummaryRow mSystemRow;

        private ConfigSummaryRow mVMAllocationPolicyRow;

        /// <summary>
        /// Latest host resource config from the Updates filter; its memory reservation is in
        /// megabytes, as the scaling in UpdatePage shows.
        /// </summary>
        private ResourceConfigSpec mResConfigSpec = null;

        /// <summary>
        /// Designer position of the VM row, saved before UpdatePage moves that row so the
        /// VM-reservation layout can still use the original spot.
        /// </summary>
        private Point mRowVmMemLocation;

        public bool HasModifyPrivilege
        {
            get
            {
                // Without a managed object there is no entity to check, so editing is denied.
                if (base.ManagedObject == null)
                {
                    return false;
                }
                return VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity((object)base.ManagedObject as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.Memory);
            }
        }

        public Memory()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.headerLabel2.Caption = Resource.GetString("HostConfig.Memory.Physical");
            this.headerLabel1.Caption = Resource.GetString("HostConfig.Memory.Memory");
            this.mSystemRow.RowName = Resource.GetString("HostConfig.Memory.System");
            this.mRowTotalMem.RowName = Resource.GetString("HostConfig.Memory.Total");
            this.mRowVmMem.RowName = Resource.GetString("HostConfig.Memory.VirtMachine");
            this.mRowConsoleMem.RowName = Resource.GetString("HostConfig.Memory.ServiceConsole");
            this.mVMAllocationPolicyRow.RowName = Resource.GetString("HostConfig.Memory.AllocationPolicy");
            // The designer text is a resource key, so the localized string replaces it here.
            this.mButtonProperties.Text = Resource.GetString(this.mButtonProperties.Text);
            // The link area is set after the text so that it covers the whole localized caption,
            // whatever its length.
            this.mButtonProperties.LinkArea = new System.Windows.Forms.LinkArea(0, this.mButtonProperties.Text.Length);
            this.mMinSize = base.Size;
            // Captured here, before any update can move the row.
            this.mRowVmMemLocation = this.mRowVmMem.Location;
        }

        protected override void RefreshManagedObjectRelatedData()
        {
            try
            {
                // Any failure below is shown in a dialog, and the base refresh still runs
                // afterwards.
                var configManager = ((HostSystem)(object)ManagedObject).GetConfigManager();

                if (configManager != null)
                {
                    this.mMemMgr = configManager.MemoryManager;

                    //
                    // Find out total memory
                    //
                    Summary sum = ((HostSystem)mManagedObject).GetSummary();
                    mTotalMem = sum.Hardware.MemorySize;
                    // Only total memory is set here; the other rows keep "--" until the filters
                    // deliver values.
                    mRowTotalMem.RowValue = Format.Storage(mTotalMem, 1, null, "m", "B", 1024);

                    CreateFilter();

                    PropertyPathArray pathSet = new PropertyPathArray();

                    pathSet.Append(MetaTypes.Vmomi.Host.MemoryManagerSystem.PropertyPath.ConsoleReservationInfo);
                    pathSet.Append(MetaTypes.Vmomi.Host.MemoryManagerSystem.PropertyPath.VirtualMachineReservationInfo_);

                    // Changes to these two properties arrive through OnUpdates, not Updates.
                    base.CreateFilter((VirtualInfrastructure.ManagedObject)mMemMgr, pathSet);
                }
            }
            catch (Exception e)
            {
                Dialogs.ShowException(e);
            }

            base.RefreshManagedObjectRelatedData();
        }

        protected override void CleanupManagedObjectRelatedData()
        {
            RemoveHandlers();
            base.CleanupManagedObjectRelatedData();
        }

        private void RemoveHandlers()
        {
            UpdatesManager updatesMgr = Globals.Vmomi.Service.UpdatesManager;
            // Removes only the filters registered with the Updates callback, that is, the one made
            // in CreateFilter.
            updatesMgr.RemoveAssociatedFilters(Updates);
        }

        private void CreateFilter()
        {
            //
            // get the update manager
            //
            UpdatesManager updatesMgr = Globals.Vmomi.Service.UpdatesManager;

            // Watches a single property, SystemResources.Config, on this page's host.
            FilterSpec fSpec = FilterSpec.NewInstance();
            ObjectSpec oSpec = ObjectSpec.NewInstance();
            oSpec.Obj = this.mManagedObject;
            PropertySpec pSpec = PropertySpec.NewInstance();
            pSpec.Type = typeof(HostSystem);
            pSpec.PathSet.Append(MetaTypes.Vmomi.HostSystem.PropertyPath.SystemResources.Config);
            fSpec.ObjectSet.Append(oSpec);
            fSpec.PropSet.Append(pSpec);

            updatesMgr.CreateFilter(null, fSpec, false, Updates);
        }

        private void Updates(FilterUpdateArray fUpdates)
        {
            foreach (FilterUpdate fUpdate in fUpdates)
            {
                ObjectUpdateArray objupa = fUpdate.ObjectSet;
                foreach (ObjectUpdate oUpdate in objupa)
                {
                    foreach (Change fprop in oUpdate.ChangeSet)
                    {
                        if (fprop.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.SystemResources.Config)
                        {
                            // A null value is stored as-is, and UpdatePage then skips the VM row
                            // and the system row.
                            mResConfigSpec = (ResourceConfigSpec)fprop.Val;

                            this.UpdatePage();
                        }
                    }
                }
            }
        }

        protected override void OnUpdates(FilterUpdateArray fUpdates)
        {
            foreach (FilterUpdate fUpdate in fUpdates)
            {
                var oua = fUpdate.ObjectSet;
                for (int i = 0; i < oua.Count; i++)
                {
                    ObjectUpdate ou = oua[i];
                    foreach (Change fprop in ou.ChangeSet)
                    {
                        // Null values are ignored, so the previous reservation info stays in
                        // effect.
                        if ((fprop.Name == MetaTypes.Vmomi.Host.MemoryManagerSystem.PropertyPath.ConsoleReservationInfo)
                            && (fprop.Val != null))
                        {
                            mConsoleInfo = (MemoryManagerSystem.ServiceConsoleReservationInfo)fprop.Val;
                        }
                        else if ((fprop.Name == MetaTypes.Vmomi.Host.MemoryManagerSystem.PropertyPath.VirtualMachineReservationInfo_)
                            && (fprop.Val != null))
                        {
                            mVMInfo = (MemoryManagerSystem.VirtualMachineReservationInfo)fprop.Val;
                        }

                        // Runs for every change, matched or not, so the page is redrawn even when
                        // nothing was stored.
                        UpdatePage();
                    }
                }
            }
        }

        private void UpdatePage()
        {
            // The link is usable only with the memory-config privilege on a connected host;
            // visibility is decided separately below.
            mButtonProperties.Enabled = HasModifyPrivilege && (IsHostConnected);

            if (mResConfigSpec != null)
            {
                // The reservation is in megabytes, so "m" is passed as the source unit as well.
                mRowVmMem.RowValue = Format.Storage((long)mResConfigSpec.MemoryAllocation.Reservation, 1, "m", "m", "B", 1024);
            }

            if (mConsoleInfo != null)
            {
                this.mRowConsoleMem.Visible = true;
                this.mButtonProperties.Visible = true;
                mRowConsoleMem.RowValue = Format.Storage(mConsoleInfo.ServiceConsoleReserved, 1, null, "m", "B", 1024);

                // A running reservation that differs from the configured one means a change is
                // waiting for a restart, so the configured value and a restart note are appended.
                if (mConsoleInfo.ServiceConsoleReserved != mConsoleInfo.ServiceConsoleReservedCfg)
                {
                    mRowConsoleMem.RowValue += " (" + Format.Storage(mConsoleInfo.ServiceConsoleReservedCfg, 1, null, "m", "B", 1024)
                        + " " + Resource.GetString("Memory.Restart") + ")";
                    mRowConsoleMem.ShowRestartWarning(true);
                }
                else
                {
                    mRowConsoleMem.ShowRestartWarning(false);
                }
            }
            else
            {
                // The link is hidden with the console row, but the VM-reservation block below can
                // show it again.
                this.mRowConsoleMem.Visible = false;
                this.mButtonProperties.Visible = false;
            }


            if ((mResConfigSpec != null) && (mConsoleInfo != null))
            {
                // The reservation is scaled from MB to bytes before subtracting. For example,
                // 4294967296 bytes total, a 1024 MB reservation (1073741824 bytes) and 285212672
                // bytes for the console leave 2936012800 bytes, which is 2800 MB.
                this.mSystemRow.RowValue = Format.Storage(mTotalMem - (long)mResConfigSpec.MemoryAllocation.Reservation * 1024 * 1024 - mConsoleInfo.ServiceConsoleReserved,
                        1, null, "m", "B", 1024);
            }

            // With VM reservation info present, the system and console rows are hidden. The VM row
            // moves to the system row's position and the policy row takes the VM row's saved spot.
            // Both positions come from fixed sources, so calling this again gives the same layout.
            // The VM row value set earlier from the resource config is overwritten here.
            if (mVMInfo != null)
            {
                this.mButtonProperties.Visible = true;
                this.mSystemRow.Visible = false;
                this.mRowConsoleMem.Visible = false;
                this.mVMAllocationPolicyRow.Location = mRowVmMemLocation;
                this.mRowVmMem.Location = mSystemRow.Location;
                this.mRowVmMem.RowValue = Format.Storage(mVMInfo.VirtualMachineReserved, 1, null, "m",
                    "B", 1024);
                this.mVMAllocationPolicyRow.Visible = true;
                // An unknown policy string leaves the row's previous text, which is "--" at first.
                switch (mVMInfo.AllocationPolicy_)
                {
                    case "swapMost":
                        mVMAllocationPolicyRow.RowValue = Resource.GetString("AllocationPolicy.SwapMost");
                        break;
                    case "swapNone":
                        mVMAllocationPolicyRow.RowValue = Resource.GetString("AllocationPolicy.SwapNone");
                        break;
                    case "swapSome":
                        mVMAllocationPolicyRow.RowValue = Resource.GetString("AllocationPolicy.SwapSome");
                        break;
                }
            }

        }

        public void EditProperties()
        {
            // Console info takes precedence over VM info. If neither has arrived, clicking the
            // link does nothing.
            if (mConsoleInfo != null)
            {
                using (FormMemory dlg = new FormMemory())
                {
                    dlg.Init(mMemMgr, mTotalMem);
                    dlg.ShowDialog();
                }
            }
            else if (mVMInfo != null)
            {
                using (FormVirtualMachineReservedMemory dlg = new FormVirtualMachineReservedMemory(mMemMgr, mTotalMem, mVMInfo))
                {
                    dlg.ShowDialog();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Removes the Updates filter even if CleanupManagedObjectRelatedData never ran.
                RemoveHandlers();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The captions and row names set here are resource keys or defaults; the constructor
        /// overwrites them with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Memory));
            this.headerLabel2 = new VpxClient.HeaderLabel();
            this.headerLabel1 = new VpxClient.HeaderLabel();
            this.mButtonProperties = new VpxClient.HostConfig.LinkButton();
            this.mRowTotalMem = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowVmMem = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mRowConsoleMem = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mSystemRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.mVMAllocationPolicyRow = new VpxClient.HostConfig.ConfigSummaryRow();
            this.SuspendLayout();
            // 
            // headerLabel2
            // 
            this.headerLabel2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.headerLabel2.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.headerLabel2.Caption = "Physical Memory";
            this.headerLabel2.Closed = false;
            this.headerLabel2.ForeColor = System.Drawing.Color.Black;
            this.headerLabel2.Location = new System.Drawing.Point(0, 0);
            this.headerLabel2.Name = "headerLabel2";
            this.headerLabel2.Size = new System.Drawing.Size(424, 19);
            this.headerLabel2.TabIndex = 11;
            // 
            // headerLabel1
            // 
            this.headerLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
            this.headerLabel1.Caption = "Memory";
            this.headerLabel1.Closed = false;
            this.headerLabel1.ForeColor = System.Drawing.Color.Black;
            this.headerLabel1.Location = new System.Drawing.Point(0, 0);
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.Size = new System.Drawing.Size(424, 19);
            this.headerLabel1.TabIndex = 13;
            // 
            // mButtonProperties
            // 
            this.mButtonProperties.Anchor = ((AnchorStyles)(AnchorStyles.Top));
            this.mButtonProperties.Location = new System.Drawing.Point(290, 0);
            this.mButtonProperties.Name = "mButtonProperties";
            this.mButtonProperties.Size = new System.Drawing.Size(134, 15);
            this.mButtonProperties.TabIndex = 4;
            this.mButtonProperties.TabStop = true;
            this.mButtonProperties.Text = "HostConfig.Memory.Edit";
            this.mButtonProperties.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mButtonProperties.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mButtonProperties.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mButtonProperties.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mButtonProperties.LinkClicked += new LinkLabelLinkClickedEventHandler(this.mButtonProperties_LinkClicked);
            // 
            // mRowTotalMem
            // 
            this.mRowTotalMem.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.mRowTotalMem.Location = new System.Drawing.Point(0, 24);
            this.mRowTotalMem.Name = "mRowTotalMem";
            this.mRowTotalMem.NameWidth = 250;
            this.mRowTotalMem.RowName = "HostConfig.Memory.Total";
            this.mRowTotalMem.RowValue = "--";
            this.mRowTotalMem.Size = new System.Drawing.Size(424, 16);
            this.mRowTotalMem.TabIndex = 14;
            // 
            // mRowVmMem
            // 
            this.mRowVmMem.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.mRowVmMem.Location = new System.Drawing.Point(0, 40);
            this.mRowVmMem.Name = "mRowVmMem";
            this.mRowVmMem.NameWidth = 250;
            this.mRowVmMem.RowName = "HostConfig.Memory.VirtMachine";
            this.mRowVmMem.RowValue = "--";
            this.mRowVmMem.Size = new System.Drawing.Size(424, 16);
            this.mRowVmMem.TabIndex = 15;
            // 
            // mRowConsoleMem
            // 
            this.mRowConsoleMem.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.mRowConsoleMem.Location = new System.Drawing.Point(0, 72);
            this.mRowConsoleMem.Name = "mRowConsoleMem";
            this.mRowConsoleMem.NameWidth = 250;
            this.mRowConsoleMem.RowName = "HostConfig.Memory.ServiceConsole";
            this.mRowConsoleMem.RowValue = "--";
            this.mRowConsoleMem.Size = new System.Drawing.Size(424, 16);
            this.mRowConsoleMem.TabIndex = 19;
            // 
            // mSystemRow
            // 
            this.mSystemRow.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.mSystemRow.Location = new System.Drawing.Point(0, 88);
            this.mSystemRow.Name = "mSystemRow";
            this.mSystemRow.NameWidth = 250;
            this.mSystemRow.RowName = "HostConfig.Memory.System";
            this.mSystemRow.RowValue = "--";
            this.mSystemRow.Size = new System.Drawing.Size(424, 16);
            this.mSystemRow.TabIndex = 20;
            // 
            // mVMAllocationPolicyRow
            // 
            this.mVMAllocationPolicyRow.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.mVMAllocationPolicyRow.Location = new System.Drawing.Point(0, 104);
            this.mVMAllocationPolicyRow.Name = "mVMAllocationPolicyRow";
            this.mVMAllocationPolicyRow.NameWidth = 250;
            this.mVMAllocationPolicyRow.RowName = "HostConfig.Memory.AllocationPolicy";
            this.mVMAllocationPolicyRow.RowValue = "--";
            this.mVMAllocationPolicyRow.Size = new System.Drawing.Size(424, 16);
            this.mVMAllocationPolicyRow.TabIndex = 21;
            // 
            // Memory
            // 
            this.Controls.Add(this.mVMAllocationPolicyRow);
            this.Controls.Add(this.mSystemRow);
            this.Controls.Add(this.mRowConsoleMem);
            this.Controls.Add(this.mRowVmMem);
            this.Controls.Add(this.mRowTotalMem);
            this.Controls.Add(this.mButtonProperties);
            this.Controls.Add(this.headerLabel2);
            this.Controls.Add(this.headerLabel1);
            this.Name = "Memory";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The only way the edit dialogs are opened from this page.
        /// </summary>
        private void mButtonProperties_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            EditProperties();
        }
    }
}
