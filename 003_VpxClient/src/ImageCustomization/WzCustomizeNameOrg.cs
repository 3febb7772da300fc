/*
 * A wizard page that collects a full name and organization for a Sysprep customization spec. On
 * activation it loads both values from the wizard's spec identity into two text boxes. Each text
 * change re-decides whether Next is enabled, which needs both boxes to be non-blank after
 * trimming. ValidateData trims the boxes and rejects blank values before writing them into the
 * same identity object. The summary rows read the text boxes, not the spec.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;

namespace VpxClient.ImageCustomization
{
    public class WzCustomizeNameOrg :  TocWzPage
    {
        private System.Windows.Forms.Label headerlabel;
        private System.Windows.Forms.TextBox mTxtOrg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mTxtName;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;

        public WzCustomizeNameOrg(TocWizard wizard) : base(wizard)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mTitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNameOrg.Title");
            mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNameOrg.SubTitle");
            // The table-of-contents entry reuses the localized page title.
            mTocEntry = mTitle;
            mPageContextID = 1111;
        }

        public override void OnActivate()
        {
            mTxtName.Focus();
            // Next starts disabled so that it stays off if reading the spec below fails. Assigning
            // the text boxes raises TextChanged, and UpdateButtonNext turns Next back on once both
            // boxes hold text.
            this.mWizard.NextEnabled = false;
            WzCustomize wzCustomize = (WzCustomize)this.mWizard;
            try
            {
                // This cast throws when the spec's identity is not a Sysprep identity. The catch
                // then shows a spec-reading error and leaves the boxes unfilled.
                Vmomi.Vm.Customization.Sysprep identity = (Vmomi.Vm.Customization.Sysprep)wzCustomize.SpecData.Identity;
                mTxtOrg.Text = identity.UserData.OrgName;
                mTxtName.Text = identity.UserData.FullName;
                UpdateButtonNext();
            }
            catch (Exception e)
            {
                VpxClient.Common.Util.Helper.ConsumeException(e);
                VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);

            }
        }

        public override PageValidationResult ValidateData()
        {
            // The trimmed text is written back into the boxes, so the spec and the summary both
            // get it; for example "  Acme " becomes "Acme". The name is checked first, so if both
            // boxes are blank only the name error appears.
            mTxtName.Text = mTxtName.Text.Trim();
            mTxtOrg.Text = mTxtOrg.Text.Trim();

            if(mTxtName.Text.Length == 0)
            {
                VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNameOrg.NoNameError"), mTitle);

                return PageValidationResult.FAILURE;
            }

            if(mTxtOrg.Text.Length == 0)
            {
                VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNameOrg.NoOrgNameError"), mTitle);

                return PageValidationResult.FAILURE;
            }

            WzCustomize wzCustomize = (WzCustomize) this.mWizard;

            //set the data
            Vmomi.Vm.Customization.Sysprep identity = (Vmomi.Vm.Customization.Sysprep)wzCustomize.SpecData.Identity;
            // The identity is changed only after both checks pass, so a failed validation leaves
            // the spec untouched.
            identity.UserData.OrgName = mTxtOrg.Text;
            identity.UserData.FullName = mTxtName.Text;

            return PageValidationResult.SUCCESS;
        }

        public override void AddSummaryItems(ListView list)
        {
            ListViewItem lv = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNameOrg.Summary1"));
            lv.SubItems.Add(mTxtName.Text);
            list.Items.Add(lv);

            lv = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeNameOrg.Summary2"));
            lv.SubItems.Add(mTxtOrg.Text);
            list.Items.Add(lv);
        }
         
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeNameOrg));
            this.headerlabel = new System.Windows.Forms.Label();
            this.mTxtOrg = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mTxtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // headerlabel
            // 
            resources.ApplyResources(this.headerlabel, "headerlabel");
            this.headerlabel.Name = "headerlabel";
            // 
            // mTxtOrg
            // 
            resources.ApplyResources(this.mTxtOrg, "mTxtOrg");
            this.mTxtOrg.Name = "mTxtOrg";
            this.mTxtOrg.TextChanged += new System.EventHandler(this.UserOrgNameTextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mTxtName
            // 
            resources.ApplyResources(this.mTxtName, "mTxtName");
            this.mTxtName.Name = "mTxtName";
            this.mTxtName.TextChanged += new System.EventHandler(this.UserOrgNameTextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WzCustomizeNameOrg
            // 
            this.Controls.Add(this.headerlabel);
            this.Controls.Add(this.mTxtOrg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mTxtName);
            this.Controls.Add(this.label1);
            this.Name = "WzCustomizeNameOrg";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Whitespace-only text counts as empty here, the same rule ValidateData applies, so Next
        /// is enabled only when both fields would pass validation.
        /// </summary>
        private void UpdateButtonNext()
        {
            if (( mTxtName.Text.Trim().Length > 0 ) && ( mTxtOrg.Text.Trim().Length > 0 ))
            {
                this.mWizard.NextEnabled = true;
            }
            else
            {
                this.mWizard.NextEnabled = false;
            }			
        }
		
        /// <summary>
        /// One handler serves both boxes. It also runs for the assignments in OnActivate and the
        /// trims in ValidateData.
        /// </summary>
        private void UserOrgNameTextChanged(object sender, System.EventArgs e)
        {
            UpdateButtonNext();	
        }

    }
}
