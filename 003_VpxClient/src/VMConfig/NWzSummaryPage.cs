/*
 * Final wizard page that lists the summary gathered from all pages and offers follow-up checkboxes
 * whose meaning depends on the wizard mode. In clone and deploy modes, the extra checkbox means
 * power on after creation and a second checkbox asks to edit settings. When scheduling in any
 * other mode, both are hidden; otherwise the extra checkbox means edit settings afterward.
 * Toggling either box sets the wizard's FinishIsContinue from EditAfter, and ValidateData copies
 * the power-on choice into the clone spec. StoreInitialSettings captures both checkbox states
 * once, and RestoreInitialSettings writes them back on later calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClient.Common.Localization;
using VpxClient.Common;

namespace VpxClient.VMConfig
{
    public class NWzSummaryPage : TocWzPage
    {
        System.ComponentModel.Container components = null;
        private System.Windows.Forms.ListView mSummaryList;
        private System.Windows.Forms.ColumnHeader mOptionsColumn;
        private System.Windows.Forms.ColumnHeader mValuesColumn;
        protected System.Windows.Forms.CheckBox mExtraCheckbox;
        protected System.Windows.Forms.CheckBox mEditVMSettingsCheckbox;
        private System.Windows.Forms.PictureBox icnWarning;
        protected System.Windows.Forms.Label mWhenFinishLabel;
        protected System.Windows.Forms.Label mSummaryLabel;
        protected System.Windows.Forms.Label mWarningLabel;
        protected bool mExtraDefault;
        protected bool mEditVMSettingsDefault;
        protected NWz mNWz;

        /// <summary>
        /// Reports false outside clone and deploy modes whatever the checkbox says; the setter
        /// guards the mode only with a debug assert and writes the checkbox anyway.
        /// </summary>
        public bool PowerOnAfter
        {
            get
            {
                return (mNWz.Mode == NWzModes.Clone ||
                        mNWz.Mode == NWzModes.Deploy) && mExtraCheckbox.Checked;
            }
            set
            {
                VpxDebug.Assert(mNWz.Mode == NWzModes.Clone ||
                                mNWz.Mode == NWzModes.Deploy, "PowerOnAfter misused!");
                mExtraCheckbox.Checked = value;
            }
        }
        /// <summary>
        /// Scheduling always reports false. Normal mode reads the extra checkbox, clone and deploy
        /// read the edit-settings checkbox, and any other mode, such as OvfImport, reports false.
        /// </summary>
        public bool EditAfter
        {
            get
            {
                if ( mNWz.IsScheduling )
                    return false;
                if (mNWz.Mode == NWzModes.Normal)
                    return mExtraCheckbox.Checked;
                else
                    return (mNWz.Mode == NWzModes.Clone ||
                            mNWz.Mode == NWzModes.Deploy) && mEditVMSettingsCheckbox.Checked;
            }
            // Only a debug assert rejects use while scheduling; the mode then picks which checkbox
            // receives the value.
            set
            {
                VpxDebug.Assert(! mNWz.IsScheduling, "EditAfter misused!");
                // Clone and Deploy modes write the edit-settings checkbox; other modes write the
                // extra checkbox.
                if (mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy)
                    mEditVMSettingsCheckbox.Checked = value;
                else
                    mExtraCheckbox.Checked = value;
            }
        }
        /// <summary>
        /// A null argument leaves the current text untouched, so callers can replace just one of
        /// the pair.
        /// </summary>
        public void SetTitles(string title, string subtitle)
        {
            if (title != null)
                mTitle = title;
            if (subtitle != null)
                mSubtitle = subtitle;
        }
        /// <summary>
        /// Same null rule as SetTitles, applied to the two descriptive labels.
        /// </summary>
        public void SetDescriptiveText(string label1, string label2)
        {
            if (label1 != null)
                mWhenFinishLabel.Text = label1;
            if (label2 != null)
                mSummaryLabel.Text = label2;
        }
        public void SetHelpID(int id)
        {
            mPageContextID = id;
        }
        /// <summary>
        /// Only hides the boxes; their Checked values are kept, so PowerOnAfter and EditAfter still
        /// read them.
        /// </summary>
        public void ForceHidePowerOn()
        {
            mExtraCheckbox.Hide();
            mEditVMSettingsCheckbox.Hide();
        }

        /// <summary>
        /// True until StoreInitialSettings first runs; RestoreInitialSettings does nothing while it
        /// is true.
        /// </summary>
        protected bool mFirstActivation = true;

        public NWzSummaryPage()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public NWzSummaryPage(TocWizard myBoss)
            : base(myBoss)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            icnWarning.Image = VpxClient.Common.Localization.Resource.GetImage("icons/warning");

            // Initialize Properties
            mNWz = (NWz)myBoss;
            // OvfImport gets its own texts; every other mode shares the generic ones.
            if (mNWz.Mode == NWzModes.OvfImport)
            {
                mTitle = Resource.GetString("NWz.SummaryPage.ImportTitle");
                mSubtitle = Resource.GetString("NWz.SummaryPage.ImportSubtitle");
                mWhenFinishLabel.Text = Resource.GetString("NWz.SummaryPage.ImportFinishLabel");
                mSummaryLabel.Text = Resource.GetString("NWz.SummaryPage.ImportSummaryLabel");
            }
            else
            {
                mTitle = Resource.GetString("NWz.SummaryPage.Title");
                mSubtitle = Resource.GetString("NWz.SummaryPage.Subtitle");
                mWhenFinishLabel.Text = Resource.GetString("NWz.SummaryPage.FinishLabel");
                mSummaryLabel.Text = Resource.GetString("NWz.SummaryPage.SummaryLabel");
            }
            mGroupDepth = 0;
            mSummaryOption = string.Empty;
            // Clone and deploy are tested before scheduling, so the power-on box stays visible
            // when a clone or deploy is being scheduled.
            if (mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy)
                mExtraCheckbox.Text = Resource.GetString("NWz.Summary.CheckboxPowerOn");
            else if ( mNWz.IsScheduling )
            {
                mExtraCheckbox.Hide();
                mEditVMSettingsCheckbox.Hide();
            }
            else
            {
                // Here the extra checkbox stands for edit-after, so the second checkbox is hidden.
                mExtraCheckbox.Text = Resource.GetString("NWz.Summary.CheckboxEdit");
                mEditVMSettingsCheckbox.Hide();
            }

            mTocEntry = Resource.GetString("TocWizard.Summary.TOCstring");
            mPageContextID = 1018;
        }

        public override PageValidationResult ValidateData()
        {
            // Only clone and deploy carry a clone spec to update; the checkbox is read directly,
            // which gives the same answer as PowerOnAfter in these modes.
            if (mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy)
                mNWz.OutCloneSpec.PowerOn = mExtraCheckbox.Checked;

            return PageValidationResult.Ok;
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
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzSummaryPage));
            this.mWhenFinishLabel = new System.Windows.Forms.Label();
            this.mSummaryLabel = new System.Windows.Forms.Label();
            this.mSummaryList = new System.Windows.Forms.ListView();
            this.mOptionsColumn = new System.Windows.Forms.ColumnHeader();
            this.mValuesColumn = new System.Windows.Forms.ColumnHeader();
            this.icnWarning = new System.Windows.Forms.PictureBox();
            this.mWarningLabel = new System.Windows.Forms.Label();
            this.mExtraCheckbox = new System.Windows.Forms.CheckBox();
            this.mEditVMSettingsCheckbox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.icnWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // mWhenFinishLabel
            // 
            resources.ApplyResources(this.mWhenFinishLabel, "mWhenFinishLabel");
            this.mWhenFinishLabel.Name = "mWhenFinishLabel";
            // 
            // mSummaryLabel
            // 
            resources.ApplyResources(this.mSummaryLabel, "mSummaryLabel");
            this.mSummaryLabel.Name = "mSummaryLabel";
            // 
            // mSummaryList
            // 
            resources.ApplyResources(this.mSummaryList, "mSummaryList");
            this.mSummaryList.AutoArrange = false;
            this.mSummaryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mOptionsColumn,
            this.mValuesColumn});
            this.mSummaryList.FullRowSelect = true;
            this.mSummaryList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mSummaryList.MultiSelect = false;
            this.mSummaryList.Name = "mSummaryList";
            this.mSummaryList.UseCompatibleStateImageBehavior = false;
            this.mSummaryList.View = System.Windows.Forms.View.Details;
            // 
            // mOptionsColumn
            // 
            resources.ApplyResources(this.mOptionsColumn, "mOptionsColumn");
            // 
            // mValuesColumn
            // 
            resources.ApplyResources(this.mValuesColumn, "mValuesColumn");
            // 
            // icnWarning
            // 
            resources.ApplyResources(this.icnWarning, "icnWarning");
            this.icnWarning.Name = "icnWarning";
            this.icnWarning.TabStop = false;
            // 
            // mWarningLabel
            // 
            resources.ApplyResources(this.mWarningLabel, "mWarningLabel");
            this.mWarningLabel.Name = "mWarningLabel";
            // 
            // mExtraCheckbox
            // 
            resources.ApplyResources(this.mExtraCheckbox, "mExtraCheckbox");
            this.mExtraCheckbox.Name = "mExtraCheckbox";
            this.mExtraCheckbox.CheckedChanged += new System.EventHandler(this.OnExtraCheckedChanged);
            // 
            // mEditVMSettingsCheckbox
            // 
            resources.ApplyResources(this.mEditVMSettingsCheckbox, "mEditVMSettingsCheckbox");
            this.mEditVMSettingsCheckbox.Name = "mEditVMSettingsCheckbox";
            this.mEditVMSettingsCheckbox.CheckedChanged += new System.EventHandler(this.mEditVMSettingsCheckbox_CheckedChanged);
            // 
            // NWzSummaryPage
            // 
            this.Controls.Add(this.mEditVMSettingsCheckbox);
            this.Controls.Add(this.mExtraCheckbox);
            this.Controls.Add(this.mWarningLabel);
            this.Controls.Add(this.icnWarning);
            this.Controls.Add(this.mSummaryList);
            this.Controls.Add(this.mSummaryLabel);
            this.Controls.Add(this.mWhenFinishLabel);
            resources.ApplyResources(this, "$this");
            this.Name = "NWzSummaryPage";
            ((System.ComponentModel.ISupportInitialize)(this.icnWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        // Called by base class before the window is first displayed,
        // or when user navigates Backward onto this page
        public override void OnActivate()
        {
            // OvfImport hides the extra checkbox and the warning each time the page activates.
            if ( mNWz.Mode == NWzModes.OvfImport )
            {
                mExtraCheckbox.Visible = false;
                mWarningLabel.Visible = false;
                icnWarning.Visible = false;
            }
                
            // The summary is gathered from the wizard on each activation; a width of -2 is the
            // ListView value for auto-sizing a column.
            mWizard.AccumulateSummary(mSummaryList);
            foreach(ColumnHeader col in mSummaryList.Columns)
                col.Width = -2;
            mWizard.FocusNext();
            base.OnActivate();
        }
        public override int GetPageHelpContext()
        {
            SchedulableTocWizard wiz = mWizard as SchedulableTocWizard;
            // While scheduling, 1138 is stored in mPageContextID, so later calls keep returning it
            // even if scheduling is turned off.
            if ( wiz != null && wiz.IsScheduling )
                mPageContextID = 1138;
            return mPageContextID;
        }

        public override void RestoreInitialSettings()
        {
            // Skipped until defaults have been captured, so an early restore cannot overwrite the
            // designer values with the fields' default false.
            if (!mFirstActivation)
            {
                mExtraCheckbox.Checked = mExtraDefault;
                mEditVMSettingsCheckbox.Checked = mEditVMSettingsDefault;
            }
        }

        protected override void StoreInitialSettings()
        {
            // Defaults are captured only once; later calls keep the first stored states.
            if (mFirstActivation)
            {
                mFirstActivation = false;
                mExtraDefault = mExtraCheckbox.Checked;
                mEditVMSettingsDefault = mEditVMSettingsCheckbox.Checked;
            }
        }

        /// <summary>
        /// Both handlers recompute FinishIsContinue from EditAfter, so in clone or deploy mode
        /// toggling the power-on box still reads the edit-settings box.
        /// </summary>
        private void OnExtraCheckedChanged(object sender, EventArgs e)
        {
            mNWz.FinishIsContinue = EditAfter;
        }

        private void mEditVMSettingsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            mNWz.FinishIsContinue = EditAfter;
        }
    }
}
