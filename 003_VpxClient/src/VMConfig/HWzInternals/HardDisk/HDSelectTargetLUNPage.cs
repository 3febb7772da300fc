/*
 * Wizard page that lists the target LUNs from DiskBuilder.TargetLunInfos in a single-select
 * details list and pushes the user's pick back into that shared selection. When the control loads
 * it fills the list with each LUN's device name and formatted capacity and preselects the row
 * matching the current selection. Each row's Tag holds its TargetLunInfo, which the selection
 * handler reads back.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using Format = VpxClient.Common.Util.Format;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
    /// <summary>
    /// Keeps no LUN state of its own; DiskBuilder.TargetLunInfos serves both as the source of the
    /// rows and as the store for the chosen one.
    /// </summary>
    internal class HDSelectTargetLUNPage : VirtualDiskBasePage
    {
        private ColumnHeader mColumnHeaderTargetLUN;
        private ListView mListViewTurgetLuns;
        private ColumnHeader mColumnHeaderCapacity;
        private IContainer components = null;

        public HDSelectTargetLUNPage() {
            InitializeComponent();
            LoadStrings();

            mPageContextID = 1015;
        }

        /// <summary>
        /// The list is filled once the control loads, reading the builder's LUNs at that moment.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            PopulateListViewTurgetLuns();
        }

        /// <summary>
        /// Loads localized strings
        /// </summary>
        // Loads localized strings
        private void LoadStrings() {
            mTitle = Resource.GetString("HWz.VirtualDiskTargetLunPage.Title");
            mSubtitle = Resource.GetString("HWz.VirtualDiskTargetLunPage.SubTitle");
            mTocEntry = Resource.GetString("HWz.VirtualDiskTargetLunPage.TocEntry");
            mSummaryOption = string.Empty;
        }//LoadStrings()

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDSelectTargetLUNPage));
        	this.mListViewTurgetLuns = new System.Windows.Forms.ListView();
        	this.mColumnHeaderTargetLUN = new System.Windows.Forms.ColumnHeader();
        	this.mColumnHeaderCapacity = new System.Windows.Forms.ColumnHeader();
        	this.SuspendLayout();
        	// 
        	// mListViewTurgetLuns
        	// 
        	resources.ApplyResources(this.mListViewTurgetLuns, "mListViewTurgetLuns");
        	this.mListViewTurgetLuns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.mColumnHeaderTargetLUN,
						this.mColumnHeaderCapacity});
        	this.mListViewTurgetLuns.MultiSelect = false;
        	this.mListViewTurgetLuns.Name = "mListViewTurgetLuns";
        	this.mListViewTurgetLuns.View = System.Windows.Forms.View.Details;
        	this.mListViewTurgetLuns.SelectedIndexChanged += new System.EventHandler(this.mListViewTurgetLuns_SelectedIndexChanged);
        	// 
        	// mColumnHeaderTargetLUN
        	// 
        	resources.ApplyResources(this.mColumnHeaderTargetLUN, "mColumnHeaderTargetLUN");
        	// 
        	// mColumnHeaderCapacity
        	// 
        	resources.ApplyResources(this.mColumnHeaderCapacity, "mColumnHeaderCapacity");
        	// 
        	// HDSelectTargetLUNPage
        	// 
        	resources.ApplyResources(this, "$this");
        	this.Controls.Add(this.mListViewTurgetLuns);
        	this.Name = "HDSelectTargetLUNPage";
        	this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// A deselection, with zero selected items, is ignored, so the previous shared selection
        /// stays. A write happens only when the picked LUN differs from the current one.
        /// </summary>
        private void mListViewTurgetLuns_SelectedIndexChanged(object sender, EventArgs e) {
            VpxDebug.Assert(!mListViewTurgetLuns.MultiSelect);
            if (DiskBuilder != null && DiskBuilder.TargetLunInfos != null) {
                ISingleSelection targetLunsSelection = DiskBuilder.TargetLunInfos;
                if (mListViewTurgetLuns.SelectedItems.Count > 0) {
                    VirtualDiskBuilder.TargetLunInfo selectedLun = mListViewTurgetLuns.SelectedItems[0].Tag as VirtualDiskBuilder.TargetLunInfo;
                    if (selectedLun != null && selectedLun != targetLunsSelection.SelectedItem) {
                        targetLunsSelection.SelectedItem = selectedLun;
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills the list between BeginUpdate and EndUpdate; the catch ends the update
        /// before rethrowing. Entries that are not TargetLunInfo are skipped.
        /// </summary>
        private void PopulateListViewTurgetLuns() {
            mListViewTurgetLuns.BeginUpdate();
            try {
                mListViewTurgetLuns.Items.Clear();
                mListViewTurgetLuns.MultiSelect = false;
                if (DiskBuilder != null && DiskBuilder.TargetLunInfos != null) {
                    ISingleSelection targetLunsSelection = DiskBuilder.TargetLunInfos;
                    foreach (object lun in targetLunsSelection) {
                        VirtualDiskBuilder.TargetLunInfo targetLun = lun as VirtualDiskBuilder.TargetLunInfo;
                        if (targetLun != null) {
                            string deviceName = targetLun.DeviceName;
                            string deviceCapacity = FormatCapacity(targetLun.Capacity);
                            ListViewItem lvi = mListViewTurgetLuns.Items.Add(deviceName);
                            // Setting Selected here can raise SelectedIndexChanged, but the
                            // handler then finds this LUN already selected and makes no write.
                            if (targetLun == targetLunsSelection.SelectedItem) {
                                lvi.Selected = true;
                            }
                            lvi.SubItems.Add(deviceCapacity);
                            // The Tag lets the selection handler map a row back to its LUN object.
                            lvi.Tag = targetLun;
                        }
                    }
                }
            }
            catch (Exception) {
                mListViewTurgetLuns.EndUpdate();
                throw;
            }
            mListViewTurgetLuns.EndUpdate();
        }

        /// <summary>
        /// The decimal is cast to float before formatting, so values beyond about seven significant
        /// digits lose precision; the 1024 and "B" arguments go to Format.Storage.
        /// </summary>
        private string FormatCapacity(decimal capacity) {
            return Format.Storage((float)capacity, 3, null, null, "B", 1024);
        }
    }
}
