/*
 * Final page of the configuration wizard. It lays out two labels from resources and sets its
 * title, subtitle and table-of-contents text from localized strings, with an empty summary option.
 * It has no input fields and no validation override of its own.
 */
namespace VpxClient.VCConfig
{
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

   using VpxClient.Common.Localization;

   using VpxClientCommon.WizardFramework;

	internal class VCConfigFinishPage : VCBasePage
	{
		private System.Windows.Forms.Label staticLabelCongrats;
		private System.Windows.Forms.Label label1;
      private System.ComponentModel.IContainer components;

		public VCConfigFinishPage() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

         // Runs after InitializeComponent, so the page's controls already exist when its text
         // fields are set.
         LoadStrings();
         mPageContextID = 1034;
		}

      private void LoadStrings()
      {
         mTitle = VpxClient.Common.Localization.Resource.GetString("VCWz.WizardFinishPage.Title");
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("VCWz.WizardFinishPage.SubTitle");
         mTocEntry = VpxClient.Common.Localization.Resource.GetString("VCWz.WizardFinishPage.TocEntry");
         // An empty string here means the page adds no summary text.
         mSummaryOption = string.Empty;
      }

		/// <summary> 
		/// Clean up any resources being used.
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
			// The base class is disposed whether or not disposing is true.
			base.Dispose( disposing );
		}

      #region generated

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCConfigFinishPage));
         this.staticLabelCongrats = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // staticLabelCongrats
         // 
         resources.ApplyResources(this.staticLabelCongrats, "staticLabelCongrats");
         this.staticLabelCongrats.Name = "staticLabelCongrats";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // VCConfigFinishPage
         // 
         this.Controls.Add(this.label1);
         this.Controls.Add(this.staticLabelCongrats);
         resources.ApplyResources(this, "$this");
         this.Name = "VCConfigFinishPage";
         this.ResumeLayout(false);
      }
		#endregion

      #endregion
	}
}
