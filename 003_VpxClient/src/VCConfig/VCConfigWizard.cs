/*
 * A table-of-contents wizard for configuring the server. It creates one instance of each settings
 * page and a single settings object, which it loads when the wizard is built. AddPages gives that
 * same object to ten pages, then registers every page in display order, ending with the finish
 * page. It then marks the finish page as the end of navigation and rebuilds the table of contents.
 * OKToFinish saves the shared settings and shows any exception instead of closing.
 */
namespace VpxClient.VCConfig
{
	using System.Resources;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

   using VpxClient.Common.Localization;
   using VpxClient.Common.Util;

   using VpxClientCommon.WizardFramework;

	public class VCConfigWizard : TocWizard
	{
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Each page is created once with the wizard and kept for its lifetime.
      /// </summary>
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
      /// One shared object; every attached page reads and edits this same instance.
      /// </summary>
      private IVirtualCenterSettings mVirtualCenterSettings = new IVirtualCenterSettingsImpl();

		public VCConfigWizard() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);

         this.mHelpFileName = VpxClient.Common.Constants.HELP_FILE_NAME;

         // Fixed table-of-contents width, with scrolling turned off for the list.
         this.mTocWidth = 140;
         this.tocTOC.Scrollable = false;
         this.mGrayText.Text = string.Empty;

         this.Text = VpxClient.Common.Localization.Resource.GetString("VirtualCenter.Configuration.WizardTitle");

         // Loaded once, when the wizard is constructed.
         mVirtualCenterSettings.Load();
      }

      /// <summary>
      /// Saves the settings before the wizard closes; a value the server refuses is shown and
      /// keeps the wizard open, as the Server Settings dialog's OK does.
      /// </summary>
      public override bool OKToFinish()
      {
         try
         {
            // A single Save writes the edits made on all attached pages.
            mVirtualCenterSettings.Save();
         }
         catch (System.Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex, this.Text);
            return false;
         }
         return true;
      }

      public override void DoFinish()
      {
         // Adds nothing to the base finish step; saving happens in OKToFinish.
         base.DoFinish();
      }

      public override void AddPages()
      {
         // The finish page is the only added page that gets no settings object.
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

         // The order of these calls sets the order of the pages and of their table-of-contents
         // entries.
         AddPage(mVCLicenseServerPage);
         AddPage(mVCStatisticsPage);
         AddPage(mVCRuntimePage);
         AddPage(mVCActiveDirectoryPage);
         AddPage(mVCMailPage);
         AddPage(mVCSnmpReceiversPage);
         AddPage(mVCWebServicePage);
         AddPage(mVCConnectionOptionsPage);
         AddPage(mVCLoggingOptionsPage);
         AddPage(mVCDatabaseSettingsPage);
         AddPage(mVCConfigFinishPage);

         // Called only after all pages are added.
         mPages.Initialize();

         // Finish here:
         mPages.RethreadEndAt(mVCConfigFinishPage);
         // Rebuilt after RethreadEndAt, so the table of contents reflects the final page sequence.
         mPages.RepopulateToc(this.tocTOC);
      }

      private void AddPage(VCBasePage page)
      {
         // The page gets its wizard reference before it joins the page list.
         page.AttachWizard(this);
         mPages.AddPage(page);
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

      #region Web Form Designer generated code
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VCConfigWizard));
         this.pnlHeading.SuspendLayout();
         this.pnlButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // picWatermark
         // 
         this.picWatermark.Location = ((System.Drawing.Point)(resources.GetObject("picWatermark.Location")));
         this.picWatermark.Name = "picWatermark";
         this.picWatermark.Size = ((System.Drawing.Size)(resources.GetObject("picWatermark.Size")));
         // 
         // tocTOC
         // 
         this.tocTOC.Location = ((System.Drawing.Point)(resources.GetObject("tocTOC.Location")));
         this.tocTOC.Name = "tocTOC";
         this.tocTOC.Size = ((System.Drawing.Size)(resources.GetObject("tocTOC.Size")));
         this.tocTOC.TabStop = false;
         // 
         // pnlHeading
         // 
         this.pnlHeading.Name = "pnlHeading";
         this.pnlHeading.Size = ((System.Drawing.Size)(resources.GetObject("pnlHeading.Size")));
         // 
         // lblTitle
         // 
         this.lblTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblTitle.Location")));
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
         // 
         // lblSubtitle
         // 
         this.lblSubtitle.Location = ((System.Drawing.Point)(resources.GetObject("lblSubtitle.Location")));
         this.lblSubtitle.Name = "lblSubtitle";
         this.lblSubtitle.Size = ((System.Drawing.Size)(resources.GetObject("lblSubtitle.Size")));
         // 
         // mGrayText
         // 
         this.mGrayText.Location = ((System.Drawing.Point)(resources.GetObject("mGrayText.Location")));
         this.mGrayText.Name = "mGrayText";
         this.mGrayText.Size = ((System.Drawing.Size)(resources.GetObject("mGrayText.Size")));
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
         this.btnBack.Size = ((System.Drawing.Size)(resources.GetObject("btnBack.Size")));
         // 
         // btnNext
         // 
         this.btnNext.Location = ((System.Drawing.Point)(resources.GetObject("btnNext.Location")));
         this.btnNext.Name = "btnNext";
         this.btnNext.Size = ((System.Drawing.Size)(resources.GetObject("btnNext.Size")));
         // 
         // BtnCancel
         // 
         this.BtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("BtnCancel.Location")));
         this.BtnCancel.Name = "BtnCancel";
         this.BtnCancel.Size = ((System.Drawing.Size)(resources.GetObject("BtnCancel.Size")));
         // 
         // pnlPage
         // 
         this.pnlPage.Location = ((System.Drawing.Point)(resources.GetObject("pnlPage.Location")));
         this.pnlPage.Name = "pnlPage";
         this.pnlPage.Size = ((System.Drawing.Size)(resources.GetObject("pnlPage.Size")));
         // 
         // $this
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
         this.Name = "VCConfigWizard";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.pnlHeading.ResumeLayout(false);
         this.pnlButtons.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
