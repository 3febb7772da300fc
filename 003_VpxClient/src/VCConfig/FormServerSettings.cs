/*
 * A settings dialog that shows a tree of configuration pages and one page at a time in a container
 * panel. The constructor loads a shared IVirtualCenterSettings object; on load the tree is built,
 * the listed pages get that object, and the first node is selected. BeforeSelect validates the
 * page being left and cancels the move on failure, while AfterSelect docks the chosen page in the
 * panel and copies its titles. OK validates the active page and then saves the shared settings,
 * keeping the dialog open if either step fails.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VCConfig
{
   /// <summary>
   /// FormServerSettings.
   /// </summary>
   public class FormServerSettings : Form
   {
      private System.Windows.Forms.Button mButtonHelp;
      private System.Windows.Forms.Button mButtonOK;
      private System.Windows.Forms.Button mButtonCancel;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private System.Windows.Forms.Panel mPanelContainer;
      private System.Windows.Forms.Splitter splitter2;
      protected System.Windows.Forms.Label mLabelTitle;
      private System.Windows.Forms.Label mLabelSubtitle;
      protected System.Windows.Forms.Panel mPanelTitle;
      private System.Windows.Forms.TreeView mTreeView;

      // the page currently shown in the container panel
      private VCBasePage mActivePage;

      private VCActiveDirectoryPage mVCActiveDirectoryPage = new VCActiveDirectoryPage();
      private VCConfigFinishPage mVCConfigFinishPage = new VCConfigFinishPage();
      private VCConnectionOptionsPage mVCConnectionOptionsPage = new VCConnectionOptionsPage();
      private VCLicenseServerPage mVCLicenseServerPage = new VCLicenseServerPage();
      private VCLoggingOptionsPage mVCLoggingOptionsPage = new VCLoggingOptionsPage();
      private VCMailPage mVCMailPage = new VCMailPage();
      private VCRuntimePage mVCRuntimePage = new VCRuntimePage();
      private VCSnmpReceiversPage mVCSnmpReceiversPage = new VCSnmpReceiversPage();
      private VCStatisticsPage mVCStatisticsPage = new VCStatisticsPage();
      private VCWebServicePage mVCWebServicePage = new VCWebServicePage();
      private VCDatabaseSettingsPage mVCDatabaseSettingsPage = new VCDatabaseSettingsPage();
      /// <summary>
      /// One settings object shared by the pages it is attached to; it is loaded in the constructor
      /// and saved only from the OK handler.
      /// </summary>
      private IVirtualCenterSettings mVirtualCenterSettings = new IVirtualCenterSettingsImpl();
      private VCSSLSettingsPage mVCSSLSettingsPage = new VCSSLSettingsPage();
      private VCAdvancedSettingsPage mAdvancedSettingsPage = new VCAdvancedSettingsPage();

      /// <summary>
      /// Load runs here, before OnLoad attaches the settings to any page, so pages see loaded
      /// values from their first use.
      /// </summary>
      public FormServerSettings()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         DialogsDisplayParams.SetDialogDisplayParams(this);

         // read values from vpxd, and use these values to populate settings
         mVirtualCenterSettings.Load();
      }

      /// <summary>
      /// Selecting the first node raises BeforeSelect and AfterSelect; mActivePage is still null
      /// then, so the first page is shown without any validation.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // Skips the settings-dependent work when the form is hosted by the designer.
         if (this.DesignMode == true)
         {
            // in design model, do nothing.
            return;
         }

         // hurry up and load the title.
         this.Text = Resource.GetString("VirtualCenter.Configuration.WizardTitle");

         //populate the page tree
         PopulateContentTree();

         // hit the first page. anything else will cause it to validate that 
         // first page and get edited, if the vpxd is not configured.
         mTreeView.SelectedNode = mTreeView.Nodes[0];  
      }

      /// <summary>
      /// Add new pages to offer configuration options to the vc server.
      /// </summary>
      private void PopulateContentTree()
      {
         // The order of additions here is the order of the tree nodes, and the first entry is the
         // page selected on load.
         ArrayList pages = new ArrayList();

         // License server page
         pages.Add(mVCLicenseServerPage);

         // Statistics Page.
         pages.Add(mVCStatisticsPage);

         // VirtualCenter Server
         pages.Add(mVCRuntimePage);

         // ActiveDirectory page
         pages.Add(mVCActiveDirectoryPage);

         // E-mail notification page
         pages.Add(mVCMailPage);

         // SNMP settings page
         pages.Add(mVCSnmpReceiversPage);

         // VirtualCenter Management WebServices
         pages.Add(mVCWebServicePage);

         // Ports page 
         pages.Add(mVCConnectionOptionsPage);

         // Logging options page 
         pages.Add(mVCLoggingOptionsPage);

         // Database settings page
         pages.Add(mVCDatabaseSettingsPage);

         // SSL Settings page
         pages.Add(mVCSSLSettingsPage);

         // Advanced Settings page
         pages.Add(mAdvancedSettingsPage);

         // Each page listed here receives the same settings instance, so an edit made on one page
         // is visible to the others and saved together.
         mVCActiveDirectoryPage.AttachSettings(mVirtualCenterSettings);
         mVCConnectionOptionsPage.AttachSettings(mVirtualCenterSettings);
         mVCLicenseServerPage.AttachSettings(mVirtualCenterSettings);
         mVCStatisticsPage.AttachSettings(mVirtualCenterSettings);
         mVCRuntimePage.AttachSettings(mVirtualCenterSettings);
         mVCMailPage.AttachSettings(mVirtualCenterSettings);
         mVCSnmpReceiversPage.AttachSettings(mVirtualCenterSettings);
         mVCWebServicePage.AttachSettings(mVirtualCenterSettings);
         mVCLoggingOptionsPage.AttachSettings(mVirtualCenterSettings);
         mVCDatabaseSettingsPage.AttachSettings(mVirtualCenterSettings);

         // The node Tag holds the page, which is how both selection handlers recover it.
         foreach (VCBasePage page in pages)
         {
            string pageTitle = page.TocEntry;
            TreeNode newNode = new TreeNode(pageTitle);
            newNode.Tag = page;
            mTreeView.Nodes.Add(newNode);
         }
      }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServerSettings));
		   this.mButtonHelp = new System.Windows.Forms.Button();
		   this.mButtonOK = new System.Windows.Forms.Button();
		   this.mButtonCancel = new System.Windows.Forms.Button();
		   this.panelEx1 = new EvteTo.CustomControls.PanelEx();
		   this.mPanelContainer = new System.Windows.Forms.Panel();
		   this.splitter2 = new System.Windows.Forms.Splitter();
		   this.mTreeView = new System.Windows.Forms.TreeView();
		   this.mPanelTitle = new System.Windows.Forms.Panel();
		   this.mLabelTitle = new System.Windows.Forms.Label();
		   this.mLabelSubtitle = new System.Windows.Forms.Label();
		   this.panelEx1.SuspendLayout();
		   this.mPanelTitle.SuspendLayout();
		   this.SuspendLayout();
		   // 
		   // mButtonHelp
		   // 
		   resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
		   this.mButtonHelp.CausesValidation = false;
		   this.mButtonHelp.Name = "mButtonHelp";
		   this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
		   // 
		   // mButtonOK
		   // 
		   resources.ApplyResources(this.mButtonOK, "mButtonOK");
		   this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		   this.mButtonOK.Name = "mButtonOK";
		   this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
		   // 
		   // mButtonCancel
		   // 
		   resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
		   this.mButtonCancel.CausesValidation = false;
		   this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		   this.mButtonCancel.Name = "mButtonCancel";
		   // 
		   // panelEx1
		   // 
		   resources.ApplyResources(this.panelEx1, "panelEx1");
		   this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
		   this.panelEx1.Controls.Add(this.mPanelContainer);
		   this.panelEx1.Controls.Add(this.splitter2);
		   this.panelEx1.Controls.Add(this.mTreeView);
		   this.panelEx1.Name = "panelEx1";
		   this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
		   // 
		   // mPanelContainer
		   // 
		   resources.ApplyResources(this.mPanelContainer, "mPanelContainer");
		   this.mPanelContainer.Name = "mPanelContainer";
		   // 
		   // splitter2
		   // 
		   resources.ApplyResources(this.splitter2, "splitter2");
		   this.splitter2.Name = "splitter2";
		   this.splitter2.TabStop = false;
		   // 
		   // mTreeView
		   // 
		   this.mTreeView.BackColor = System.Drawing.Color.White;
		   resources.ApplyResources(this.mTreeView, "mTreeView");
		   this.mTreeView.FullRowSelect = true;
		   this.mTreeView.ItemHeight = 16;
		   this.mTreeView.Name = "mTreeView";
		   this.mTreeView.ShowLines = false;
		   this.mTreeView.ShowRootLines = false;
		   this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeView_AfterSelect);
		   this.mTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.mTreeView_BeforeSelect);
		   // 
		   // mPanelTitle
		   // 
		   this.mPanelTitle.BackColor = System.Drawing.SystemColors.Window;
		   this.mPanelTitle.Controls.Add(this.mLabelTitle);
		   this.mPanelTitle.Controls.Add(this.mLabelSubtitle);
		   resources.ApplyResources(this.mPanelTitle, "mPanelTitle");
		   this.mPanelTitle.Name = "mPanelTitle";
		   // 
		   // mLabelTitle
		   // 
		   resources.ApplyResources(this.mLabelTitle, "mLabelTitle");
		   this.mLabelTitle.Name = "mLabelTitle";
		   // 
		   // mLabelSubtitle
		   // 
		   resources.ApplyResources(this.mLabelSubtitle, "mLabelSubtitle");
		   this.mLabelSubtitle.Name = "mLabelSubtitle";
		   // 
		   // FormServerSettings
		   // 
		   this.AcceptButton = this.mButtonOK;
		   resources.ApplyResources(this, "$this");
		   this.CancelButton = this.mButtonCancel;
		   this.Controls.Add(this.mPanelTitle);
		   this.Controls.Add(this.mButtonCancel);
		   this.Controls.Add(this.mButtonOK);
		   this.Controls.Add(this.mButtonHelp);
		   this.Controls.Add(this.panelEx1);
		   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		   this.MaximizeBox = false;
		   this.MinimizeBox = false;
		   this.Name = "FormServerSettings";
		   this.panelEx1.ResumeLayout(false);
		   this.mPanelTitle.ResumeLayout(false);
		   this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Make sure the page gets validated before allowing the selection to leave the page.
		/// </summary>
		private void mTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			TreeNode selectedNode = e.Node;
			VCBasePage page = selectedNode.Tag as VCBasePage;

			// Nodes without a page, and reselecting the current page, need no validation or swap.
			if (page == null || mActivePage == page)
			{
			   return;
			}

			if (mActivePage != null)
			{
			   // The page is detached only after it validates, so the user leaves it only with
			   // valid data.
			   if (mActivePage.ValidateData() == PageValidationResult.Ok)
			   {					 
					 mActivePage.Hide();

					 // balance afterselect.
					 if (mPanelContainer.Controls.Contains(mActivePage))
					 {
					    // Removing the page clears its Parent, which the assertion below checks,
					    // and leaves the panel empty for AfterSelect to fill.
					    mPanelContainer.Controls.Remove(mActivePage);
					 }
					 VpxDebug.Assert(null == mActivePage.Parent);
					 mActivePage = null;
			   }
			   else
			   {
			      // Don't let the user leave the current page if there is a validation issue
			      e.Cancel = true;
			   }
			}
		}

		/// <summary>
		/// Make sure we real content for the tree node.
		/// </summary>
		private void mTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode selectedNode = e.Node;
			VCBasePage page = selectedNode.Tag as VCBasePage;

			// Adding the page to the panel sets its Parent to the panel; Fill docking sizes it to
			// the container.
			mPanelContainer.Controls.Add(page);
			mActivePage = page;
			VpxDebug.Assert(((Control)mPanelContainer) == mActivePage.Parent);
			mActivePage.Dock = DockStyle.Fill;
			mActivePage.Show();
			// The header labels follow the page each time, since each page supplies its own title
			// and subtitle.
			mLabelTitle.Text = page.Title;
			mLabelSubtitle.Text = page.Subtitle;
		}

		/// <summary>
		/// Handle clicked events for the OK button.
		/// </summary>
		private void mButtonOK_Click(object sender, System.EventArgs e)
		{
		   // give the active page a chance to validate the values.
		   if (mActivePage != null)
		   {
		      // Only the active page is validated here; other pages were already validated when
		      // the user left them through BeforeSelect.
		      if (mActivePage.ValidateData() != PageValidationResult.Ok)
		      {
		         // None keeps the dialog open, and the save below is skipped because the result is
		         // no longer OK.
		         DialogResult = DialogResult.None;
		      }
              else
              {
                  DialogResult = DialogResult.OK;
          
              }
		   }
		   // With no active page, the OK button has already set the form's DialogResult to OK
		   // before this Click handler runs.
		   if( DialogResult == DialogResult.OK)
		   {
			   try
			   {
				   mVirtualCenterSettings.Save();
			   }
			   catch (Exception ex)
			   {
				   Dialogs.ShowException(ex, this.Text);
				   // A failed save leaves the dialog open so that the settings can be corrected
				   // and saved again.
				   DialogResult = DialogResult.None;
			   }
		   }
		}

      /// <summary>
      /// Handle clicked events for the HELP button.
      /// </summary>
      private void mButtonHelp_Click(object sender, System.EventArgs e)
      {
         if( mActivePage != null )
         {
            int helpID = mActivePage.GetPageHelpContext();
            // Help opens only for a positive context from the active page; a value of zero or less
            // does nothing.
            if ( helpID > 0 )
            {
               VpxClient.Common.Util.Help.OpenHelp(helpID);
            }
         }
      }
	}
}	
