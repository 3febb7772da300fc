/*
 * Wizard page that decides whether the customization spec is saved, and under what name. OnLoad
 * checks the ModifyCustSpecs privilege on the inventory root and, without it, forces the save
 * checkbox off and disables it. While saving is checked, Next stays disabled until the name box
 * has text. ValidateData then trims the name and description, checks the name against the server's
 * CustomizationSpecManager, and copies both into the wizard's SpecInfo. The Save property exposes
 * the checkbox state to the wizard.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;

using VpxClientCommon.WizardFramework;
using Vmomi;
using VmomiSupport;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Util;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.ImageCustomization
{
   public class WzCustomizeSaveSpec : TocWzPage
   {
      private TextBox mName;
      private TextBox mDescription;
      private CheckBox mSaveSpec;
      private Label mLabel1;
      private Label mLabel2;

      private System.ComponentModel.Container components = null;
      
      public WzCustomizeSaveSpec(TocWizard wizard)
         : base ( wizard )
      {
         // Initialization Stuff
         InitializeComponent();

         mTitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeSaveSpec.Title"); 
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeSaveSpec.SubTitle"); 
         mTocEntry = mTitle; 

         mName.Focus();
      }

      public bool Save { get { return mSaveSpec.Checked; } }

      protected override void OnLoad(EventArgs e) {
         base.OnLoad (e);
         
         // Without the privilege the checkbox is also disabled, so the user cannot turn saving
         // back on.
         if (CheckModifyCustSpecsPrivilege())
         {
            mSaveSpec.Checked = true;
            mName.Enabled = true;
            mDescription.Enabled = true;
         }
         else
         {
            mSaveSpec.Checked = false;
            mSaveSpec.Enabled = false;
            mName.Enabled = false;
            mDescription.Enabled = false;
         }
      }

      public override void OnActivate()
      {
         SetNextEnabled();
      }

      /// <summary>
      /// Layout is suspended around the base handler so the child controls are laid out once, when
      /// ResumeLayout runs.
      /// </summary>
      protected override void OnSizeChanged(System.EventArgs e)
      {
         this.SuspendLayout();
         base.OnSizeChanged(e);
         this.ResumeLayout();
      }    
               
      /// <summary>
      /// Keeps the labels, the text boxes and the wizard's Next button in step with the checkbox;
      /// with saving on, Next needs an untrimmed non-empty name, so a name of only spaces enables
      /// Next but then fails in ValidateData.
      /// </summary>
      protected void SetNextEnabled()
      {
         if ( mSaveSpec.Checked == false )
         {
            mWizard.NextEnabled = true;
            mName.Enabled = false;
            mDescription.Enabled = false;
            mLabel1.Enabled = false;
            mLabel2.Enabled = false;
         }
         else
         {
            mName.Enabled = true;
            mDescription.Enabled = true;
            mLabel1.Enabled = true;
            mLabel2.Enabled = true;
            mWizard.NextEnabled = mName.Text.Length > 0;
         }      
      }
      
      public override PageValidationResult ValidateData()
      {
         // When not saving, nothing is written to SpecInfo and no name check is made.
         if ( Save == false )
         {
            return PageValidationResult.no_error;
         }
         
         // The trimmed values are written back to the controls; "  Web  " becomes "Web", and a
         // name made only of spaces becomes empty and returns retry_error.
         mName.Text = mName.Text.Trim();
         mDescription.Text = mDescription.Text.Trim();
         
         if ( mName.Text.Length <= 0 && mSaveSpec.Checked )
         {
            return PageValidationResult.retry_error;
         }

         // A duplicate name returns retry_error after CheckUniqueSpecName has shown an error
         // dialog.
         bool nameCheckPassed = CheckUniqueSpecName();
         if ( nameCheckPassed == false )
         {
            return PageValidationResult.retry_error;
         }
         
         WzCustomize gs = (WzCustomize) mWizard;

         gs.SpecInfo.Name = mName.Text;
         gs.SpecInfo.Description = mDescription.Text;

         return PageValidationResult.no_error;
      }

      private bool CheckUniqueSpecName()
      {
         // With ReadCustSpecs on the root the server is asked whether the name exists; without it
         // the existence check is skipped.
         if (HaveNameCheckPrivilege())
         {
            Vmomi.ServiceInstanceContent si = Globals.Vmomi.ServiceContent;
            CustomizationSpecManager manager = si.CustomizationSpecManager;

            if (manager.Exists(mName.Text))
            {
               ShowDuplicateNameError();
               return false;
            }
            return true;
         }
         else
         {
            // The warning always returns true, so saving continues without knowing whether the
            // name is taken.
            return ShowNameCheckWarrning();
         }
      }

      private bool HaveNameCheckPrivilege()
      {
         if (!VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(Globals.Vmomi.Service.Inventory.Root.ManagedObject, PrivilegeIds.VirtualMachine.Provisioning.ReadCustSpecs))
            return false;

         return true;
      }

      private bool ShowNameCheckWarrning()
      {
         String errorTemplate = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeSaveSpec.NoPrivilegesForNameCheck");
         String errorString = String.Format(errorTemplate, mName.Text);
         VpxClientCommon.Util.Dialogs.ShowWarning(errorString, mTitle, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

         return true;
      }

      private void ShowDuplicateNameError()
      {
         string errorTemplate = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeSaveSpec.DuplicateSpecName");
         String errorString = string.Format(errorTemplate, mName.Text);
         VpxClientCommon.Util.Dialogs.ShowError(errorString, mTitle);
      }
      
      public override void AddSummaryItems(ListView list)
      {
         // Only a spec that is to be saved adds a row, with its name as the sub-item.
         if ( mSaveSpec.Checked )
         {
            ListViewItem item = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeSaveSpec.Summary"));
            item.SubItems.Add(mName.Text);
            list.Items.Add(item);
         }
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeSaveSpec));
         this.mLabel1 = new System.Windows.Forms.Label();
         this.mName = new System.Windows.Forms.TextBox();
         this.mLabel2 = new System.Windows.Forms.Label();
         this.mDescription = new System.Windows.Forms.TextBox();
         this.mSaveSpec = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // mLabel1
         // 
         resources.ApplyResources(this.mLabel1, "mLabel1");
         this.mLabel1.Name = "mLabel1";
         // 
         // mName
         // 
         resources.ApplyResources(this.mName, "mName");
         this.mName.Name = "mName";
         this.mName.TextChanged += new System.EventHandler(this.mName_TextChanged);
         // 
         // mLabel2
         // 
         resources.ApplyResources(this.mLabel2, "mLabel2");
         this.mLabel2.Name = "mLabel2";
         // 
         // mDescription
         // 
         this.mDescription.AcceptsReturn = true;
         resources.ApplyResources(this.mDescription, "mDescription");
         this.mDescription.Name = "mDescription";
         // 
         // mSaveSpec
         // 
         resources.ApplyResources(this.mSaveSpec, "mSaveSpec");
         this.mSaveSpec.Name = "mSaveSpec";
         this.mSaveSpec.CheckedChanged += new System.EventHandler(this.mSaveSpec_CheckedChanged);
         // 
         // WzCustomizeSaveSpec
         // 
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Controls.Add(this.mSaveSpec);
         this.Controls.Add(this.mDescription);
         this.Controls.Add(this.mName);
         this.Controls.Add(this.mLabel1);
         this.Controls.Add(this.mLabel2);
         resources.ApplyResources(this, "$this");
         this.Name = "WzCustomizeSaveSpec";
         this.Load += new System.EventHandler(this.WzCustomizeSaveSpec_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
		#endregion

      /// <summary>
      /// Editing the name re-evaluates whether Next is allowed.
      /// </summary>
      private void mName_TextChanged(object sender, System.EventArgs e)
      {
         SetNextEnabled();
      }

      private void WzCustomizeSaveSpec_Load(object sender, System.EventArgs e)
      {
         SetNextEnabled();      
      }

      private void mSaveSpec_CheckedChanged(object sender, System.EventArgs e)
      {
         // Updates Next and the two text boxes directly; the labels are changed only by
         // SetNextEnabled.
         if ( mSaveSpec.Checked )
         {
            mWizard.NextEnabled = mName.Text.Length > 0;
         }
         else
         {
            mWizard.NextEnabled = true;
         }

         mName.Enabled = mDescription.Enabled = mSaveSpec.Checked;
      }

      private bool CheckModifyCustSpecsPrivilege()
      {
         if (VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(Globals.Vmomi.Service.Inventory.Root.ManagedObject, PrivilegeIds.VirtualMachine.Provisioning.ModifyCustSpecs))
         {
            return true;
         }
         return false;
      }
   }
}
