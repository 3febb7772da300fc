/*
 * Welcome page of a guest OS install wizard: five labels whose text and layout come entirely from
 * the page's resources, with no logic of its own. The parameterless constructor only builds the
 * controls, while the one taking the owning TocWizard also sets the localized title, subtitle and
 * table-of-contents entry the wizard shows for this page.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources; // So we can programatically load content.
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;

namespace VpxClient.GOSInstall
{
	public class PageGeneral : VpxClientCommon.WizardFramework.TocWzPage
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mStatic1;
        private System.Windows.Forms.Label mStatic2;
        private System.Windows.Forms.Label mStatic3;
        private System.Windows.Forms.Label mStaticWelcome;
        private System.Windows.Forms.Label label1;
        
        public PageGeneral()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		/// <summary>
		/// Title, subtitle and TOC entry are set only on this path, so a page built with the
		/// parameterless constructor has none.
		/// </summary>
		public PageGeneral( VpxClientCommon.WizardFramework.TocWizard boss )
			: base( boss )
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            mTitle    = Resource.GetString( "GosInstall.PageGeneral.Title"    );
            mSubtitle = Resource.GetString( "GosInstall.PageGeneral.Subtitle" );
            mTocEntry = Resource.GetString( "GosInstall.PageGeneral.TocEntry" );
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

       #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageGeneral));
            this.mStatic1 = new System.Windows.Forms.Label();
            this.mStatic2 = new System.Windows.Forms.Label();
            this.mStatic3 = new System.Windows.Forms.Label();
            this.mStaticWelcome = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mStatic1
            // 
            resources.ApplyResources(this.mStatic1, "mStatic1");
            this.mStatic1.Name = "mStatic1";
            // 
            // mStatic2
            // 
            resources.ApplyResources(this.mStatic2, "mStatic2");
            this.mStatic2.Name = "mStatic2";
            // 
            // mStatic3
            // 
            resources.ApplyResources(this.mStatic3, "mStatic3");
            this.mStatic3.Name = "mStatic3";
            // 
            // mStaticWelcome
            // 
            resources.ApplyResources(this.mStaticWelcome, "mStaticWelcome");
            this.mStaticWelcome.Name = "mStaticWelcome";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PageGeneral
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mStaticWelcome);
            this.Controls.Add(this.mStatic3);
            this.Controls.Add(this.mStatic2);
            this.Controls.Add(this.mStatic1);
            resources.ApplyResources(this, "$this");
            this.Name = "PageGeneral";
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
