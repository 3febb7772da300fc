/*
 * Opening wizard page with a single label whose text and layout come from the designer resources.
 * The wizard-aware constructor adds the localized TOC entry, title and subtitle at group depth 0.
 */
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;

using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VirtualizationManagement.Setup
{
	public class WzPageWelcome : TocWzPage
	{
		private System.Windows.Forms.Label label1;
      // Required designer variable.
		private	System.ComponentModel.Container components = null;

		public WzPageWelcome()
		{
			InitializeComponent();
		}

		public WzPageWelcome(TocWizard myBoss)
			: base(myBoss)
		{
			InitializeComponent();

			mGroupDepth = 0; 
         mTocEntry = Resource.GetString("Trident.Setup.Welcome.TOCEntry");
         mTitle = Resource.GetString("Trident.Setup.Welcome.Title");
         mSubtitle = Resource.GetString("Trident.Setup.Welcome.Subtitle");
		}

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Disposes designer components only on an explicit Dispose, then always lets the base
         // class release its own resources.
         if (disposing)
         {
            if(components != null)
            {
               components.Dispose();
            }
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzPageWelcome));
         this.label1 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // WzPageWelcome
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.label1);
         this.Name = "WzPageWelcome";
         this.ResumeLayout(false);

		}
		#endregion
	}
}
