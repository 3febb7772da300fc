/*
 * Wizard page where the user names an existing virtual disk file, either by typing a path or by
 * picking one in the datastore browser, and which hands the chosen disk info and path to the
 * shared DiskBuilder. The browse handler records the picked path and its VmDiskInfo. The
 * text-changed handler drops that browsed state once the text no longer matches it. ValidateData
 * trims the text, then either reuses the browsed info as is or asks the datastore browser to
 * confirm the typed path with a query for hardware version, disk type and capacity. A controller
 * type remembered from a browsed disk is written back to DiskBuilder's disk info on a later
 * OnActivate if that info has none.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using static Vmomi.Host.DatastoreBrowser;
namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
    /// <summary>
    /// The HDSelectExistingDiskPage class allows the entering of the path
    /// of a disk that is already available on a datastore. 
    /// </summary>
    internal class HDSelectExistingDiskPage : VirtualDiskBasePage
    {
        private GroupBox mGroupBoxDiskFilePath;
        private System.Windows.Forms.TextBox mTextBoxDiskFilePath;
        private Button mButtonBroseDiskFilePath;
        private IContainer components = null;
        /// <summary>
        /// Controller type captured from a browsed disk during validation; OnActivate copies it
        /// back into DiskBuilder's disk info when that info lacks one.
        /// </summary>
        private System.Type mControllerType = null;
        /// <summary>
        /// True only while the text box still holds the path last chosen in the browser, since
        /// TextChanged resets it as soon as the trimmed text differs.
        /// </summary>
        private bool mFileFromDatastoreBrowser = false;
        /// <summary>
        /// Path returned by the last successful browse; ValidateVirtualDiskPath compares it with
        /// the trimmed text to decide whether the server check can be skipped.
        /// </summary>
        private string mFilePathFromDarastoreBrowser = string.Empty;
        /// <summary>
        /// Disk info from the last browse or the last existence check; it is copied into
        /// DiskBuilder when validation succeeds.
        /// </summary>
        private VmDiskInfo mVmDiskInfo = null;
        //
        // The default constructor
        //
        public HDSelectExistingDiskPage()
        {
            InitializeComponent();
            LoadStrings();

            mPageContextID = 1014;
        }//HDSelectExistingDiskPage

        /// <summary>
        /// Loads localized strings
        /// </summary>
        // Loads localized strings
        private void LoadStrings()
        {
            mTitle = Resource.GetString("HWz.VirtualDiskSelectExistingPage.Title");
            mSubtitle = Resource.GetString("HWz.VirtualDiskSelectExistingPage.SubTitle");
            mTocEntry = Resource.GetString("HWz.VirtualDiskSelectExistingPage.TocEntry");
            mSummaryOption = string.Empty;
        }//LoadStrings()

        /// <summary>
        /// The designer container is disposed only on explicit disposal, and the base class always
        /// gets its turn afterwards.
        /// </summary>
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
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDSelectExistingDiskPage));
        	this.mGroupBoxDiskFilePath = new System.Windows.Forms.GroupBox();
        	this.mButtonBroseDiskFilePath = new System.Windows.Forms.Button();
        	this.mTextBoxDiskFilePath = new System.Windows.Forms.TextBox();
        	this.mGroupBoxDiskFilePath.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// mGroupBoxDiskFilePath
        	// 
        	resources.ApplyResources(this.mGroupBoxDiskFilePath, "mGroupBoxDiskFilePath");
        	this.mGroupBoxDiskFilePath.Controls.Add(this.mButtonBroseDiskFilePath);
        	this.mGroupBoxDiskFilePath.Controls.Add(this.mTextBoxDiskFilePath);
        	this.mGroupBoxDiskFilePath.Name = "mGroupBoxDiskFilePath";
        	this.mGroupBoxDiskFilePath.TabStop = false;
        	// 
        	// mButtonBroseDiskFilePath
        	// 
        	resources.ApplyResources(this.mButtonBroseDiskFilePath, "mButtonBroseDiskFilePath");
        	this.mButtonBroseDiskFilePath.Name = "mButtonBroseDiskFilePath";
        	this.mButtonBroseDiskFilePath.Click += new System.EventHandler(this.mButtonBroseDiskFilePath_Click);
        	// 
        	// mTextBoxDiskFilePath
        	// 
        	resources.ApplyResources(this.mTextBoxDiskFilePath, "mTextBoxDiskFilePath");
        	this.mTextBoxDiskFilePath.Name = "mTextBoxDiskFilePath";
        	this.mTextBoxDiskFilePath.TextChanged += new System.EventHandler(this.mTextBoxDiskFilePath_TextChanged);
        	// 
        	// HDSelectExistingDiskPage
        	// 
        	resources.ApplyResources(this, "$this");
        	this.Controls.Add(this.mGroupBoxDiskFilePath);
        	this.Name = "HDSelectExistingDiskPage";
        	this.mGroupBoxDiskFilePath.ResumeLayout(false);
        	this.ResumeLayout(false);
        }//InitializeComponent
        #endregion

        #region method overrides of NewVmBaseWizardPage
        /// <summary>
        /// Next is disabled while checking, and the finally block turns it back on whenever the
        /// trimmed text is non-empty. As a result, a path that fails validation still returns
        /// INCOMPLETE but leaves Next clickable for another attempt.
        /// </summary>
        public override PageValidationResult ValidateData() {
            try{
                // Writing the trimmed text back raises TextChanged, which clears the browsed flag
                // if the trimmed text differs from the browsed path.
                mTextBoxDiskFilePath.Text = mTextBoxDiskFilePath.Text.Trim();
                EnableNextPageButton(false);
                if (string.Empty == mTextBoxDiskFilePath.Text.Trim()) {
                    return PageValidationResult.INCOMPLETE;
                }
                else if (ValidateVirtualDiskPath()) {
                    return PageValidationResult.VALID;
                }
                else {
                    // Only a non-empty path that fails the check shows an error dialog; an empty
                    // box returns INCOMPLETE silently.
                    DisplayValidationFailed();
                    return PageValidationResult.INCOMPLETE;
                }
            }
            finally{
                EnableNextPageButton(string.Empty != mTextBoxDiskFilePath.Text);
            }
        }

        private void DisplayValidationFailed() {
            Dialogs.ShowError(Resource.GetString("HardDisk.HDSelectExistingDiskPage.PathValidationFailed"), Resource.GetString("HardDisk.HDSelectExistingDiskPage.VirtualDiskPathValidation"));
        }

        /// <summary>
        /// Returns true in two cases: the text still equals the browsed path, in which case the
        /// browsed info is reused without a server check, or IsFilePathCorrect accepts the typed
        /// path. Both branches store the info and the path in DiskBuilder.
        /// </summary>
        private bool ValidateVirtualDiskPath() {
            // if the file is selected from datastore browser then we dont need to validate the file else we will validate it
            if (mFileFromDatastoreBrowser && mFilePathFromDarastoreBrowser == mTextBoxDiskFilePath.Text.Trim()) {
                DiskBuilder.VmDiskInfo = mVmDiskInfo;
                DiskBuilder.VmDiskInfoPath = mFilePathFromDarastoreBrowser;
                mControllerType = mVmDiskInfo.ControllerType;
                return true;
            }
            else if (IsFilePathCorrect()) {
                // When browsing is not available, IsFilePathCorrect leaves mVmDiskInfo untouched,
                // so the value stored here is whatever the field already held.
                DiskBuilder.VmDiskInfo = mVmDiskInfo;
                DiskBuilder.VmDiskInfoPath = mTextBoxDiskFilePath.Text.Trim();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when there is no DiskBuilder, and true without any check when the
        /// datastore browser is missing or lacks browse privilege. Otherwise the result is that of
        /// CheckFileExists, forced to false when the returned file info is not a VmDiskInfo.
        /// </summary>
        private bool IsFilePathCorrect() {
            if (DiskBuilder != null) {
                if (GetBrowseDatastoreAvailable()) {
                    FileInfo fileInfo = null;
                    bool ret = false;
                    string properFilePath = mTextBoxDiskFilePath.Text.Trim();
                    QueryArray vmDiskQuery = BuildVmDiskQuery();
                    ret = DiskBuilder.DatastoreBrowserUI.CheckFileExists(properFilePath, out fileInfo, vmDiskQuery);
                    // A non-disk result gives false and leaves mVmDiskInfo as it was; a disk
                    // result sets mVmDiskInfo to that info when the file exists, or to null when
                    // it does not.
                    if (fileInfo as VmDiskInfo != null) {
                        if (ret) {
                            mVmDiskInfo = fileInfo as VmDiskInfo;
                        }
                        else {
                            mVmDiskInfo = null;
                        }
                    }
                    else {
                        ret = false;
                    }
                    return ret;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a one-entry query array whose disk query asks for hardware version, disk type and
        /// capacity in KB.
        /// </summary>
        private QueryArray BuildVmDiskQuery() {
            QueryArray queryArray = new QueryArray();
            VmDiskQuery wantDiskInfo = VmDiskQuery.NewInstance();

            //query the controller type of the virtual disk if existing disk is on latest hardware version
            wantDiskInfo.Details_ = VmDiskQuery.Details.NewInstance();
            wantDiskInfo.Details_.HardwareVersion = true;
            wantDiskInfo.Details_.DiskType = true;
            wantDiskInfo.Details_.CapacityKb = true;
            queryArray.Append(wantDiskInfo);

            return queryArray;
        }

        /// <summary>This method is called when the user presses next button and when the user
        /// is going back to the current page
        /// </summary>
        public override void OnBack()
        {
            base.OnBack();
            return;
        }//OnBack

        /// <summary>This method is called when the user presses the previous button and when the user
        /// is going from the current page to another page.
        /// </summary>
        public override void OnDevalidate()
        {
            base.OnDevalidate();
            return;
        }//OnDevalidate

        /// <summary>Called when this wizard page is made the active page.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            // Only a missing controller type is filled in, so a value already present in
            // DiskBuilder's info is kept.
            if (DiskBuilder.VmDiskInfo != null && DiskBuilder.VmDiskInfo.ControllerType == null && mControllerType != null) {
                DiskBuilder.VmDiskInfo.ControllerType = mControllerType;
            }
            EnableNextPageButton(string.Empty != mTextBoxDiskFilePath.Text.Trim());
        }//OnActivate()
        #endregion

        #region virtual methods of NewVmBaseWizardPage
        /// <summary>Adds the text this page wants to appear in the 
        /// summary screen page to the provided IconListView.
        /// </summary>
        /// <param name="list">The list we'll append our summary lines to.
        /// </param>
        public override void  AddSummaryItems(ListView list)
        {
            // we do not need to add any items for the time being
            return;
        }//AddSummaryItems
        #endregion

        #region overrides for Control class
        /// <summary>
        /// Restores the text from DiskBuilder's stored path when the builder already holds disk
        /// info, and enables Browse only when GetBrowseDatastoreAvailable is true.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            VpxDebug.Assert(null != DiskBuilder);
            if (DiskBuilder != null && DiskBuilder.VmDiskInfo != null) {
                mTextBoxDiskFilePath.Text = DiskBuilder.VmDiskInfoPath;
            }
            mButtonBroseDiskFilePath.Enabled = GetBrowseDatastoreAvailable();
        }//OnLoad
        #endregion
        /// <summary>
        /// True only when the device builder is a VirtualDiskBuilder whose DatastoreBrowserUI
        /// exists and reports BrowsePrivilege.
        /// </summary>
        private bool GetBrowseDatastoreAvailable() {
            VirtualDiskBuilder virtualDiskBuilder = GetDeviceBuilder() as VirtualDiskBuilder;
            return virtualDiskBuilder != null && virtualDiskBuilder.DatastoreBrowserUI != null &&
                virtualDiskBuilder.DatastoreBrowserUI.BrowsePrivilege;
        }

        #region browse button click event handler
        /// <summary>
        /// A false result from the browser changes nothing. A true result without disk info shows
        /// the validation error instead.
        /// </summary>
        private void mButtonBroseDiskFilePath_Click(object sender, EventArgs e) {
            VpxDebug.Assert(null != DiskBuilder);
            if (DiskBuilder != null && DiskBuilder.DatastoreBrowserUI != null) {
                string selectedPath = string.Empty;
                VmDiskInfo selectedFileInfo = null;
                bool ret = GetDeviceBuilder().DatastoreBrowserUI.BrowseForVmDisk(ref selectedPath, DiskBuilder.DiskTypes, ref selectedFileInfo);
                if (ret) {
                    if (selectedFileInfo == null) {
                        DisplayValidationFailed();
                        return;
                    }
                    // Flag and path are set before the text, so the TextChanged raised by the next
                    // line sees a matching path and keeps the flag set.
                    mFileFromDatastoreBrowser = true;
                    mFilePathFromDarastoreBrowser = selectedPath;
                    mTextBoxDiskFilePath.Text = selectedPath;
                    mVmDiskInfo = selectedFileInfo;
                }
            }
        }
        /// <summary>
        /// This gates Next on non-blank text and drops the browsed state once the text leaves the
        /// browsed path. The real check waits for ValidateData.
        /// </summary>
        private void mTextBoxDiskFilePath_TextChanged(object sender, EventArgs e) {
            if (mFilePathFromDarastoreBrowser != mTextBoxDiskFilePath.Text.Trim()) {
                mFileFromDatastoreBrowser = false;
            }
            EnableNextPageButton(string.Empty != mTextBoxDiskFilePath.Text.Trim());
        }
        #endregion
    }
}
