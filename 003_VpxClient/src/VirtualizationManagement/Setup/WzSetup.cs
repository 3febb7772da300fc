/*
 * Setup wizard that creates the welcome, service-account credential and default credential pages,
 * each bound to this wizard. It adds them in that order before initializing the page list.
 */
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VirtualizationManagement.Setup
{
	public class WzSetup : TocWizard
	{
		protected	WzPageWelcome mPageWelcome;
        protected WzPageCpCredentials mPageCpCredendials;
        protected WzPageDefaultCredentials mPageDefaultCredentials;
      // Required designer variable.
		private	System.ComponentModel.Container components = null;

		public WzSetup()
		{
			InitializeComponent();

			mPageWelcome = new WzPageWelcome(this);
            mPageCpCredendials = new WzPageCpCredentials(this);
            mPageDefaultCredentials = new WzPageDefaultCredentials(this);
            
           
         // Applies shared dialog display settings to this form, then sets the TOC width, help file
         // and context help ID the wizard uses.
         DialogsDisplayParams.SetDialogDisplayParams(this);
			
			mTocWidth = 190;
			mHelpFileName = Constants.HELP_FILE_NAME;
			mWzContextHelpID = 1229;
		}


		#region Overrides		
		public override void AddPages()
		{
			mPages.AddPage(mPageWelcome);
			mPages.AddPage(mPageCpCredendials);
            mPages.AddPage(mPageDefaultCredentials);
        
			// Initialize follows the last AddPage, once the list holds all three pages.
			mPages.Initialize();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzSetup));
         ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).BeginInit();
         this.pnlHeading.SuspendLayout();
         this.pnlButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // tocTOC
         // 
         this.tocTOC.LineColor = System.Drawing.Color.Black;
         // 
         // WzSetup
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "WzSetup";
         ((System.ComponentModel.ISupportInitialize)(this.picWatermark)).EndInit();
         this.pnlHeading.ResumeLayout(false);
         this.pnlButtons.ResumeLayout(false);
         this.ResumeLayout(false);

		}
		#endregion
	}
}
