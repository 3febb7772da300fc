/*
 * Runs a table-of-contents wizard that either upgrades legacy templates or removes them from the
 * inventory. The first page's Upgrade() answer decides the page path: host, datastore and folder
 * pages when upgrading, otherwise straight to the summary. Each page writes its choice into the Wz
 * properties from ValidateData, and later pages read earlier choices. The datastore and folder
 * pages both build their views from HostSystem, so a host must be set before they activate.
 * DoFinish then loops over Templates and, per template, sends either an upgrade request with the
 * chosen folder, host and datastore, or a removal request.
 */
#region Imports

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VmomiSupport;
using Vmomi;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.SchedulableWizardFramework;
using VpxClient.Common;

#endregion

namespace VpxClient.LegacyTemplateUpgrade
{
	/// <summary>
	/// The Wizard Class
	/// </summary>
	public class Wz : SchedulableTocWizard
	{
        /// <summary>
        /// Required designer variable
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Object that manages our data
        /// </summary>
        private LegacyTemplateManager mTemplateManager;

        /// <summary>
        /// pages of the Wizard
        /// </summary>
        private WzSelectTemplates mTemplatePage;
        /// <summary>
        /// The host, datastore and folder pages form the middle path that VerifyWizardFlow threads
        /// in when upgrading and bypasses when removing.
        /// </summary>
        private WzSelectHost mHostPage;
        private WzSelectDatastore mDatastorePage;
        private WzSelectFolder mFolderPage;
        private TocSummaryPage mSummaryPage;

        // Wizard data members
        private LegacyTemplateArray mTemplates;
        /// <summary>
        /// These are filled by the pages' ValidateData through the public properties and are read
        /// only in DoFinish; they are not used on the removal path.
        /// </summary>
        private Folder mFolder;
        private Vmomi.HostSystem mHostSystem;
        private Vmomi.Datastore mDatastore;

        /// <summary>
        /// True when the host, datastore and folder pages are skipped
        /// </summary>
        public bool mSkipPages;

        /// <summary>
        /// Constructor
        /// </summary>
		public Wz()
		{
			InitializeComponent();
			Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

            // Width of the table of contents
            mTocWidth = 150;
            
            // Initialize Instance variables
            InitInstance();

            // Initialize pages
            InitPages();

            // Connection Related
            Service = (Service)Globals.Vmomi.Service;
            // Help
            mHelpFileName = Constants.HELP_FILE_NAME;
            mWzContextHelpID = 1122;
		}

        #region Properties
        /// <summary>
        /// Convenience -- LegacyTemplateManager object that contains our data
        /// </summary>
        public LegacyTemplateManager LegacyTemplateManager
        {
            get
            {
                // Returns the manager captured once in InitInstance, so this wizard keeps using
                // the manager of the connection that was current when it was constructed.
                return mTemplateManager;
            }
        }


        /// <summary>
        /// Gets or sets the templates property
        /// </summary>
        /// <value>
        /// The <see cref="LegacyTemplateArray">Array</see> object containing the templates
        /// property.
        /// </value>
        public LegacyTemplateArray Templates
        {
            get
            {
                // Plain accessor with no checking; DoFinish enumerates whatever array is stored
                // here.
                return mTemplates;
            }
            set
            {
                mTemplates = value;
            }
        }

        /// <summary>
        /// Gets or sets the host system the templates are to be moved to.
        /// </summary>
        /// <value>
        /// The <see cref="Vmomi.HostSystem">HostSystem</see> object containing the host system
        /// the templates are to be moved to.
        /// </value>
        public HostSystem HostSystem
        {
            get
            {
                return mHostSystem;
            }
            set
            {
                // The datastore and folder pages read this value in their OnActivate, so changing
                // it affects those pages the next time they are shown.
                mHostSystem = value;
            }
        }

        /// <summary>
        /// Gets or sets the datastore that the templates are to be moved to.
        /// </summary>
        /// <value>
        /// The <see cref="Vmomi.Datastore">Datastore</see> object containing the datastore
        /// the templates are to be moved to.
        /// </value>
        public Datastore Datastore
        {
            get
            {
                return mDatastore;
            }
            set
            {
                mDatastore = value;
            }
        }

        /// <summary>
        /// Gets or sets the folder property
        /// </summary>
        /// <value>
        /// The <see cref="Vmomi.Folder">Folder</see> object containing the folder 
        /// the templates are to be upgraded to.
        /// </value>
        public Folder Folder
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

        #endregion

        /// <summary>
        /// Initializes instance fields of the Wizard class
        /// </summary>
        private void InitInstance()
        {
            // Taken from the global service content rather than passed in, so the wizard needs a
            // live connection before it is constructed.
            mTemplateManager = Globals.Vmomi.InternalServiceContent.LegacyTemplateManager;
        }

        /// <summary>
        /// Instantiates and initializes all the pages of the wizard
        /// </summary>
        private void InitPages()
        {
            // Each page receives this wizard as its parent, and casts it back to Wz to read and
            // write the shared selections.
            mTemplatePage = new WzSelectTemplates(this);
            mHostPage = new WzSelectHost(this);
            mDatastorePage = new WzSelectDatastore(this);
            mFolderPage = new WzSelectFolder(this);
            mSummaryPage = new TocSummaryPage(this);
        }

        /// <summary>
        /// Adds the Pages to the PagesCollection.
        /// </summary>
        public override void AddPages()
        {
            // The order they appear must be the same order as the top to bottom TOC ordering
            mPages.AddPage(mTemplatePage);
            // Until VerifyWizardFlow rethreads anything, the path follows this full upgrade order,
            // which matches mSkipPages starting at its default of false.
            mPages.AddPage(mHostPage);
            mPages.AddPage(mDatastorePage);
            mPages.AddPage(mFolderPage);
            mPages.AddPage(mSummaryPage);
            // Initialize runs only after all five pages are added.
            mPages.Initialize();
        }

        /// <summary>
        /// Rethread pages depending on what task is being performed (removing
        /// templates or upgrading templates).
        /// </summary>
        public void VerifyWizardFlow()
        {
            // Removal is the default, and the middle pages are skipped unless the template page
            // reports an upgrade.
            bool skipPages = true;
            if (mTemplatePage.Upgrade())
            {
                skipPages = false;
            }

            // Rethreading happens only when the choice changes, so repeated calls with the same
            // answer keep the page history. Because mSkipPages starts false, a first call with
            // upgrade chosen does nothing, while a first call with removal chosen rethreads to
            // skip.
            if (skipPages != mSkipPages)
            {
                mSkipPages = skipPages;
                if (skipPages)
                {
                    // Links the template page straight to the summary, taking the host, datastore
                    // and folder pages out of the path.
                    mPages.Rethread(mTemplatePage, mSummaryPage);
                }
                else
                {
                    // Restores the two outer links only; the links between host, datastore and
                    // folder are never changed here, so they still hold from the original
                    // ordering.
                    mPages.Rethread(mTemplatePage, mHostPage);
                    mPages.Rethread(mFolderPage, mSummaryPage);
                }
                // A different path makes later pages stale, so they are redone from the template
                // page. Then the TOC is rebuilt and expanded around the current page so it matches
                // the new path.
                ForceRedoFrom(mTemplatePage);
                RepopulateToc();
                mPages.TocExpandEnclosing(tocTOC, mPages.CurrentPage);
            }
        }

        /// <summary>
        /// Action to take when 'finish' is pressed.
        /// </summary>
        public override void DoFinish()
        {
            try
            {
                Task task;
                // If Templates was never set, enumerating it throws, and the catch below shows the
                // exception instead of finishing.
                foreach(LegacyTemplate template in mTemplates)
                {
                    // The upgrade-or-remove choice is read from the template page again for each
                    // template rather than cached.
                    if (mTemplatePage.Upgrade())
                    {
                        task = mTemplateManager.UpgradeTemplate(
                            template.Id,
                            mFolder,
                            mHostSystem,
                            mDatastore);

                        // Only a returned task is handed to TaskMonitor, which watches it through
                        // the service's updates manager; a null task is simply not watched.
                        if (task != null)
                        {
                            TaskMonitor.Watch(task, Globals.Vmomi.Service.UpdatesManager);
                        }
                    }
                    else
                    {
                        // The removal call returns nothing here, so there is no task to monitor.
                        mTemplateManager.RemoveTemplateFromInventory(template.Id);
                    }
                }
                // Reached only if every template was processed without an exception. If one throws
                // partway, requests already sent for earlier templates are not undone, and
                // base.DoFinish is skipped.
                base.DoFinish();
            }
            catch (Exception  e)
            {
                // Any failure in the loop is reported to the user in a dialog rather than
                // propagated.
                VpxClientCommon.Util.Dialogs.ShowException(e);
            }
        }

        // This should be called whenever something we don't know about changes
        // our wizard data (or MOB data)
        /// <summary>
        /// Force a redo of the pages in this object
        /// </summary>
        public void ForceRedo()
        {
            // The same refresh sequence as in VerifyWizardFlow, run unconditionally and without
            // changing the page threading.
            ForceRedoFrom(mTemplatePage);
            RepopulateToc();
            mPages.TocExpandEnclosing(tocTOC, mPages.CurrentPage);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This Function initializes all controls of the form by retriving
		/// the strings from the resource manager based on the current culture
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Wz));
			this.pnlHeading.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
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
			// Wz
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
			this.Name = "Wz";
			this.NextEnabled = true;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.pnlHeading.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
    }

    #region Select Datastore Page
    /// <summary>
    /// A class for choosing the datastore for templates.
    /// </summary>
    public class WzSelectDatastore : TocWzPage
    {
        /// <summary>
        /// Our child controls
        /// </summary>
        private DatastoreView mDatastoreView;

        /// <summary>
        /// Required designer variable
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Constructor, when nothing needs to be passed
        /// </summary>
        public WzSelectDatastore()
        {
            // Designer-only constructor: no parent wizard, so no TOC text, event handlers or
            // datastore callbacks are set up.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor, needs to know its parent
        /// </summary>
        /// <param name="myBoss">
        /// Our parent (the TocWizard class), which holds our data
        /// </param>
        public WzSelectDatastore(TocWizard myBoss) : base(myBoss)
        {
            // Required designer variable.
            InitializeComponent();

            mGroupDepth = 0;
            // The TOC entry and the page title use the same resource string.
            mTocEntry = Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectDatastore.SelectDatastore");
            mTitle = Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectDatastore.SelectDatastore");
            mSubtitle = Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectDatastore.DestDatastoreTemplates"); 

            // Every selection change in the datastore list re-evaluates whether Next is allowed.
            mDatastoreView.List.SelectedIndexChanged +=new EventHandler(List_SelectedIndexChanged);
            DatastoreBrowserUtils.DatastoreCallbacks.RegisterAllCallbacksAndClipboard(mDatastoreView, Globals.TheDatastoreBrowserClipboard);
        }

        /// <summary>
        /// Override of the standard lifecycle event
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            // Set on each activation, so the list reflects the host currently stored in the wizard
            // even if the user went back and chose another.
            mDatastoreView.VIService = (Service)Globals.Vmomi.Service;
            mDatastoreView.SetObject(((Wz)mWizard).HostSystem);
            RefreshNextButton();
        }

        private void RefreshNextButton()
        {
            // Next stays disabled until at least one datastore is selected, which is what makes
            // SelectedItems[0] in ValidateData and AddSummaryItems reachable.
            mWizard.NextEnabled = (mDatastoreView.List.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Override of the standard ValidateData method
        /// </summary>
        /// <returns>
        /// The value (Advance or StayOnPage) indicating if we're OK to proceed or not.
        /// </returns>
        public override PageValidationResult ValidateData()
        {
            // Uses the first selected item only; its datastore is stored in the wizard for
            // DoFinish.
            DatastoreList.DatastoreItemInfo selectedItem = mDatastoreView.GetDSItemInfo(mDatastoreView.List.SelectedItems[0]);
            ((Wz)mWizard).Datastore = selectedItem.datastore;
            return base.ValidateData();
        }

        /// <summary>
        /// Adds a set of name/value pairs to the <DataOverview> list control.  If a new block of
        /// information needs to be added, use the AddDataSummaryHeading method to insert
        /// a blank line and the heading
        /// </summary>
        /// <param name="list">
        /// A pointer to the list control that contains the Data Overview
        /// </param>
        public override void AddSummaryItems(ListView list)
        {
            ListViewItem item;
            item = new ListViewItem(Common.Localization.Resource.GetString("NWz.DatastorePage.TOCentry"));
            // The summary shows the name read from the view's current selection, not from the
            // wizard's Datastore property.
            item.SubItems.Add(mDatastoreView.GetDSItemInfo(mDatastoreView.List.SelectedItems[0]).summary.Name);
            list.Items.Add(item);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), then always lets the
            // base class release its own resources.
            if ( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This Function initializes all controls of the form by retriving
        /// the strings from the resource manager based on the current culture
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzSelectDatastore));
            this.mDatastoreView = new VpxClientCommon.DatastoreView();
            this.SuspendLayout();
            // 
            // mDatastoreView
            // 
            this.mDatastoreView.AccessibleDescription = resources.GetString("mDatastoreView.AccessibleDescription");
            this.mDatastoreView.AccessibleName = resources.GetString("mDatastoreView.AccessibleName");
            this.mDatastoreView.Active = false;
            this.mDatastoreView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDatastoreView.Anchor")));
            this.mDatastoreView.AutoArrangeButtons = true;
            this.mDatastoreView.AutoResizeVertical = false;
            this.mDatastoreView.AutoScroll = ((bool)(resources.GetObject("mDatastoreView.AutoScroll")));
            this.mDatastoreView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mDatastoreView.AutoScrollMargin")));
            this.mDatastoreView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mDatastoreView.AutoScrollMinSize")));
            this.mDatastoreView.BackColor = System.Drawing.SystemColors.Control;
            this.mDatastoreView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDatastoreView.BackgroundImage")));
            this.mDatastoreView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mDatastoreView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mDatastoreView.BottomSeparator = false;
            this.mDatastoreView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mDatastoreView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.RIGHT;
            this.mDatastoreView.CanHideToolbar = true;
            this.mDatastoreView.CanShowButtonsTextOptions = true;
            this.mDatastoreView.ControlIndex = 0;
            this.mDatastoreView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDatastoreView.Dock")));
            this.mDatastoreView.DockPadding.All = 4;
            this.mDatastoreView.Enabled = ((bool)(resources.GetObject("mDatastoreView.Enabled")));
            this.mDatastoreView.Font = ((System.Drawing.Font)(resources.GetObject("mDatastoreView.Font")));
            this.mDatastoreView.GapBetweenButtons = 4;
            this.mDatastoreView.HasBorder = false;
            this.mDatastoreView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDatastoreView.ImeMode")));
            this.mDatastoreView.InsertControl = false;
            this.mDatastoreView.LeftSeparator = false;
            this.mDatastoreView.Location = ((System.Drawing.Point)(resources.GetObject("mDatastoreView.Location")));
            this.mDatastoreView.Name = "mDatastoreView";
            this.mDatastoreView.RightSeparator = false;
            this.mDatastoreView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDatastoreView.RightToLeft")));
            this.mDatastoreView.Size = ((System.Drawing.Size)(resources.GetObject("mDatastoreView.Size")));
            this.mDatastoreView.SlidingBtnText = "";
            this.mDatastoreView.StyleEx = ((long)(0));
            this.mDatastoreView.TabIndex = ((int)(resources.GetObject("mDatastoreView.TabIndex")));
            this.mDatastoreView.TabStyleButtons = false;
            this.mDatastoreView.TopSeparator = false;
            this.mDatastoreView.ViewID = EvteTo.CustomControls.ViewID.SomeView;
            this.mDatastoreView.ViewType = EvteTo.CustomControls.ViewType.View_Standalone;
            this.mDatastoreView.Visible = ((bool)(resources.GetObject("mDatastoreView.Visible")));
            // 
            // WzSelectDatastore
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mDatastoreView);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WzSelectDatastore";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Fires on list selection changes and only refreshes the Next button state.
        /// </summary>
        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshNextButton();
        }
    }
    # endregion Select Datastore Page

    #region Select Folder Page
    /// <summary>
    /// Page for choosing the destination folder, browsing VMs and templates in the datacenter that
    /// contains the chosen host.
    /// </summary>
    public class WzSelectFolder : TocWzPage
    {
        private NavView mNavView;

        private Container components = null;

        /// <summary>
        /// Designer-only constructor; no parent wizard, TOC text or tree settings.
        /// </summary>
        public WzSelectFolder()
        {
            InitializeComponent();
        }

        public WzSelectFolder(TocWizard myBoss) : base(myBoss)
        {
            InitializeComponent();

            mGroupDepth = 0;
            mTocEntry = Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectFolder.SelectFolder");
            mTitle = Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectFolder.SelectFolder");
            mSubtitle = Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectFolder.DestFolderTemplate");

            // The domain selector is hidden, and the tree is filtered to VMs and VM templates.
            mNavView.ShowDomainSelector = false;
            mNavView.TreeFilter = NavView.TreeFilters.Vms_and_Vm_Templates;
        }

        public override void OnActivate()
        {
            base.OnActivate();

            mNavView.Service = (Service)Globals.Vmomi.Service;
            // The tree is rooted at the datacenter that the inventory maps the chosen host to, so
            // HostSystem must already be set when this page activates.
            mNavView.InitTree((ManagedEntity) Globals.Vmomi.Service.Inventory.DatacenterFor[((Wz) mWizard).HostSystem]);
            // Next is refreshed immediately because the selection may already exist from an
            // earlier visit.
            mNavView.SelectionChanged += new SelectionChangedEventHandler(mNavView_SelectionChanged);
            RefreshNextButton();
        }

        private void RefreshNextButton()
        {
            // Any selected object enables Next, whether it is a datacenter or a folder.
            mWizard.NextEnabled = (mNavView.SelectedObject != null);
        }

        public override void AddSummaryItems(ListView list)
        {
            ListViewItem item;
            item = new ListViewItem(Common.Localization.Resource.GetString("LegacyTemplateUpgrade.WzSelectFolder.DestinationFolder"));
            // The summary shows the inventory name of the raw selection, so selecting a datacenter
            // shows the datacenter's name rather than its root folder.
            item.SubItems.Add(Globals.Vmomi.Service.Inventory.GetName(mNavView.SelectedObject));
            list.Items.Add(item);
        }

        public override PageValidationResult ValidateData()
        {
            // The as cast yields null if the selection is not a ManagedEntity.
            ManagedEntity managedEntity = mNavView.SelectedObject as ManagedEntity;

            // A datacenter selection is turned into that datacenter's root VM folder, looked up
            // through its inventory node. Any other selection is cast directly to Folder, which
            // throws InvalidCastException if it is not one.
            if (managedEntity is Datacenter)
            {
                // go through the inventory, since folders may have been added to the Datacenter
                DatacenterNode node = (DatacenterNode) Globals.Vmomi.Service.Inventory.GetNode(managedEntity);
                ((Wz) mWizard).Folder = (Folder) ((InventoryTreeNode)node.RootVirtualMachineFolder).ManagedObject;
            }
            else
            {
                ((Wz) mWizard).Folder = (Folder) managedEntity;
            }

            // The base validation result decides whether the wizard advances.
            return base.ValidateData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Same disposal pattern as the other pages.
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// This Function initializes all controls of the form by retriving
        /// the strings from the resource manager based on the current culture
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzSelectFolder));
            this.mNavView = new VpxClientCommon.NavView();
            this.SuspendLayout();
            // 
            // mNavView
            // 
            this.mNavView.AccessibleDescription = resources.GetString("mNavView.AccessibleDescription");
            this.mNavView.AccessibleName = resources.GetString("mNavView.AccessibleName");
            this.mNavView.Active = false;
            this.mNavView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNavView.Anchor")));
            this.mNavView.AutoArrangeButtons = false;
            this.mNavView.AutoScroll = ((bool)(resources.GetObject("mNavView.AutoScroll")));
            this.mNavView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMargin")));
            this.mNavView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMinSize")));
            this.mNavView.BackColor = System.Drawing.SystemColors.Control;
            this.mNavView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNavView.BackgroundImage")));
            this.mNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mNavView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mNavView.BottomSeparator = false;
            this.mNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.RIGHT;
            this.mNavView.CanHideToolbar = true;
            this.mNavView.CanShowButtonsTextOptions = true;
            this.mNavView.ControlIndex = 0;
            this.mNavView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNavView.Dock")));
            this.mNavView.Enabled = ((bool)(resources.GetObject("mNavView.Enabled")));
            this.mNavView.Font = ((System.Drawing.Font)(resources.GetObject("mNavView.Font")));
            this.mNavView.GapBetweenButtons = 4;
            this.mNavView.HasBorder = false;
            this.mNavView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNavView.ImeMode")));
            this.mNavView.InsertControl = false;
            this.mNavView.LeftSeparator = false;
            this.mNavView.Location = ((System.Drawing.Point)(resources.GetObject("mNavView.Location")));
            this.mNavView.Name = "mNavView";
            this.mNavView.RightSeparator = false;
            this.mNavView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNavView.RightToLeft")));
            this.mNavView.SelectedObject = null;
            this.mNavView.SelectionOnlyMode = false;
            this.mNavView.Size = ((System.Drawing.Size)(resources.GetObject("mNavView.Size")));
            this.mNavView.SlidingBtnText = "";
            this.mNavView.StyleEx = ((long)(0));
            this.mNavView.TabIndex = ((int)(resources.GetObject("mNavView.TabIndex")));
            this.mNavView.TabStyleButtons = false;
            this.mNavView.TopSeparator = false;
            this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.vmsAndTemplates;
            this.mNavView.ViewID = EvteTo.CustomControls.ViewID.SomeView;
            this.mNavView.ViewType = EvteTo.CustomControls.ViewType.View_Navigation;
            this.mNavView.Visible = ((bool)(resources.GetObject("mNavView.Visible")));
            // 
            // WzSelectFolder
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mNavView);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WzSelectFolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Tree selection changes only refresh the Next button state.
        /// </summary>
        private void mNavView_SelectionChanged(object sender)
        {
            RefreshNextButton();
        }
    }
    #endregion
}
