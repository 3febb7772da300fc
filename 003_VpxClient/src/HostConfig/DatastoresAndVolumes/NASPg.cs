/*
 * Wizard page that collects a NAS server name, a folder and a datastore label, plus a username and
 * password when the wizard's volume type list contains "cifs". On activation it shows the
 * credentials group for cifs; otherwise it hides that group and moves the label box into its
 * place. Every text change reruns ValidateInput, which enables Next only when the required fields
 * are filled and the folder text passes the English-text check. ValidateData copies the entered
 * values into AddDatastoreWizard and always reports success. The read-only choice is written to
 * the wizard as soon as the check box changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;
using VpxClientCommon;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using VpxClient;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   public class NASPg : TocWzPage
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox groupBoxProperties;
      private System.Windows.Forms.Label staticFolderNameExample;
      private System.Windows.Forms.Label staticServerNameExample;
      private System.Windows.Forms.Label staticFolder;
      private System.Windows.Forms.Label staticServerName;
      private System.Windows.Forms.GroupBox staticGBvolLabel;
      private System.Windows.Forms.TextBox mTextDatastoreLabel;
      private System.Windows.Forms.TextBox mTextFolder;
      private System.Windows.Forms.TextBox mTextServerName;
      private System.Windows.Forms.CheckBox mNFSReadonlyChBox;
      private System.Windows.Forms.GroupBox mAuthorizeGrpBox;
      private System.Windows.Forms.TextBox mPasswordTxtBox;
      private System.Windows.Forms.Label mPasswordLbl;
      private System.Windows.Forms.TextBox mUsernameTxtBox;
      private System.Windows.Forms.Label mUserNameLbl;
      /// <summary>
      /// Owning wizard, cast directly in the constructor, so a parent of any other type throws
      /// InvalidCastException there.
      /// </summary>
      private AddDatastoreWizard mParent;
      /// <summary>
      /// Keeps the English-only error dialog from reopening on every keystroke while the folder
      /// text stays non-English.
      /// </summary>
      private bool mFolderNameErrorShown;

      public NASPg() 
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
      }
      public NASPg(TocWizard parent) : base(parent)
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
         mParent = (AddDatastoreWizard)parent;
         mGroupDepth = 1;
         mTitle = Resource.GetString("AddDatastoreWizard.NASPage.Title");
         mSubtitle = Resource.GetString("AddDatastoreWizard.NASPage.SubTitle");
         mTocEntry = Resource.GetString("AddDatastoreWizard.NASPage.TOCentry"); 
      }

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

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NASPg));
         this.groupBoxProperties = new System.Windows.Forms.GroupBox();
         this.staticFolderNameExample = new System.Windows.Forms.Label();
         this.mTextFolder = new System.Windows.Forms.TextBox();
         this.staticServerNameExample = new System.Windows.Forms.Label();
         this.mTextServerName = new System.Windows.Forms.TextBox();
         this.staticFolder = new System.Windows.Forms.Label();
         this.staticServerName = new System.Windows.Forms.Label();
         this.mNFSReadonlyChBox = new System.Windows.Forms.CheckBox();
         this.staticGBvolLabel = new System.Windows.Forms.GroupBox();
         this.mTextDatastoreLabel = new System.Windows.Forms.TextBox();
         this.mAuthorizeGrpBox = new System.Windows.Forms.GroupBox();
         this.mPasswordTxtBox = new System.Windows.Forms.TextBox();
         this.mPasswordLbl = new System.Windows.Forms.Label();
         this.mUsernameTxtBox = new System.Windows.Forms.TextBox();
         this.mUserNameLbl = new System.Windows.Forms.Label();
         this.groupBoxProperties.SuspendLayout();
         this.staticGBvolLabel.SuspendLayout();
         this.mAuthorizeGrpBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBoxProperties
         // 
         resources.ApplyResources(this.groupBoxProperties, "groupBoxProperties");
         this.groupBoxProperties.Controls.Add(this.staticFolderNameExample);
         this.groupBoxProperties.Controls.Add(this.mTextFolder);
         this.groupBoxProperties.Controls.Add(this.staticServerNameExample);
         this.groupBoxProperties.Controls.Add(this.mTextServerName);
         this.groupBoxProperties.Controls.Add(this.staticFolder);
         this.groupBoxProperties.Controls.Add(this.staticServerName);
         this.groupBoxProperties.Controls.Add(this.mNFSReadonlyChBox);
         this.groupBoxProperties.Name = "groupBoxProperties";
         this.groupBoxProperties.TabStop = false;
         // 
         // staticFolderNameExample
         // 
         resources.ApplyResources(this.staticFolderNameExample, "staticFolderNameExample");
         this.staticFolderNameExample.Name = "staticFolderNameExample";
         // 
         // mTextFolder
         // 
         resources.ApplyResources(this.mTextFolder, "mTextFolder");
         this.mTextFolder.Name = "mTextFolder";
         this.mTextFolder.TextChanged += new System.EventHandler(this.mTextFolder_TextChanged);
         // 
         // staticServerNameExample
         // 
         resources.ApplyResources(this.staticServerNameExample, "staticServerNameExample");
         this.staticServerNameExample.Name = "staticServerNameExample";
         // 
         // mTextServerName
         // 
         resources.ApplyResources(this.mTextServerName, "mTextServerName");
         this.mTextServerName.Name = "mTextServerName";
         this.mTextServerName.TextChanged += new System.EventHandler(this.mTextServerName_TextChanged);
         // 
         // staticFolder
         // 
         resources.ApplyResources(this.staticFolder, "staticFolder");
         this.staticFolder.Name = "staticFolder";
         // 
         // staticServerName
         // 
         resources.ApplyResources(this.staticServerName, "staticServerName");
         this.staticServerName.Name = "staticServerName";
         // 
         // mNFSReadonlyChBox
         // 
         resources.ApplyResources(this.mNFSReadonlyChBox, "mNFSReadonlyChBox");
         this.mNFSReadonlyChBox.Name = "mNFSReadonlyChBox";
         this.mNFSReadonlyChBox.CheckedChanged += new System.EventHandler(this.mNFSReadonlyChBox_CheckedChanged);
         // 
         // staticGBvolLabel
         // 
         resources.ApplyResources(this.staticGBvolLabel, "staticGBvolLabel");
         this.staticGBvolLabel.Controls.Add(this.mTextDatastoreLabel);
         this.staticGBvolLabel.Name = "staticGBvolLabel";
         this.staticGBvolLabel.TabStop = false;
         // 
         // mTextDatastoreLabel
         // 
         resources.ApplyResources(this.mTextDatastoreLabel, "mTextDatastoreLabel");
         this.mTextDatastoreLabel.Name = "mTextDatastoreLabel";
         this.mTextDatastoreLabel.TextChanged += new System.EventHandler(this.mTextVolumeLabel_TextChanged);
         // 
         // mAuthorizeGrpBox
         // 
         resources.ApplyResources(this.mAuthorizeGrpBox, "mAuthorizeGrpBox");
         this.mAuthorizeGrpBox.Controls.Add(this.mPasswordTxtBox);
         this.mAuthorizeGrpBox.Controls.Add(this.mPasswordLbl);
         this.mAuthorizeGrpBox.Controls.Add(this.mUsernameTxtBox);
         this.mAuthorizeGrpBox.Controls.Add(this.mUserNameLbl);
         this.mAuthorizeGrpBox.Name = "mAuthorizeGrpBox";
         this.mAuthorizeGrpBox.TabStop = false;
         // 
         // mPasswordTxtBox
         // 
         resources.ApplyResources(this.mPasswordTxtBox, "mPasswordTxtBox");
         this.mPasswordTxtBox.Name = "mPasswordTxtBox";
         this.mPasswordTxtBox.UseSystemPasswordChar = true;
         this.mPasswordTxtBox.TextChanged += new System.EventHandler(this.mPasswordTxtBox_TextChanged);
         // 
         // mPasswordLbl
         // 
         resources.ApplyResources(this.mPasswordLbl, "mPasswordLbl");
         this.mPasswordLbl.Name = "mPasswordLbl";
         // 
         // mUsernameTxtBox
         // 
         resources.ApplyResources(this.mUsernameTxtBox, "mUsernameTxtBox");
         this.mUsernameTxtBox.Name = "mUsernameTxtBox";
         this.mUsernameTxtBox.TextChanged += new System.EventHandler(this.mUsernameTxtBox_TextChanged);
         // 
         // mUserNameLbl
         // 
         resources.ApplyResources(this.mUserNameLbl, "mUserNameLbl");
         this.mUserNameLbl.Name = "mUserNameLbl";
         // 
         // NASPg
         // 
         this.Controls.Add(this.mAuthorizeGrpBox);
         this.Controls.Add(this.staticGBvolLabel);
         this.Controls.Add(this.groupBoxProperties);
         resources.ApplyResources(this, "$this");
         this.Name = "NASPg";
         this.groupBoxProperties.ResumeLayout(false);
         this.groupBoxProperties.PerformLayout();
         this.staticGBvolLabel.ResumeLayout(false);
         this.staticGBvolLabel.PerformLayout();
         this.mAuthorizeGrpBox.ResumeLayout(false);
         this.mAuthorizeGrpBox.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion

      #region TocWzPage overrides
      public override void OnActivate()
      {
         base.OnActivate();

         // Next starts disabled; ValidateInput at the end of this method sets the final state once
         // visibility is settled.
         mWizard.NextEnabled = false;
         this.mTextServerName.Focus();

         // A null volume type list is treated as not cifs.
         if (mParent.VolumeTypeList != null && mParent.VolumeTypeList.Contains("cifs"))
         {
            this.mAuthorizeGrpBox.Visible = true;
            this.mNFSReadonlyChBox.Visible = false;
            this.staticFolderNameExample.Text = Resource.GetString("AddDatastoreWizard.NASPage.CIFSExample");
         }
         else
         {
            this.mAuthorizeGrpBox.Visible = false;
            // The label box moves into the hidden credentials box's place and the page shrinks by
            // that box's height; this is done only once, so activating again leaves the page as
            // it is.
            if (this.staticGBvolLabel.Location != this.mAuthorizeGrpBox.Location)
            {
               this.staticGBvolLabel.Location = this.mAuthorizeGrpBox.Location;
               this.Height = this.Height - this.mAuthorizeGrpBox.Size.Height;
            }
         }

         // Must run after the visibility changes above, because the credential check reads
         // mAuthorizeGrpBox.Visible.
         ValidateInput();
      }      

      public override PageValidationResult ValidateData()
      {         
         // Copies values with no further checks and returns success unconditionally, relying on
         // ValidateInput having already gated Next.
         mParent.NFSServerName = mTextServerName.Text;
         mParent.NFSFolder = mTextFolder.Text;
         mParent.DatastoreName = mTextDatastoreLabel.Text;
         if (mParent.VolumeTypeList != null && mParent.VolumeTypeList.Contains("cifs"))
         {
            // Credentials are copied only for cifs; otherwise the wizard's Username and Password
            // are left as they were.
            mParent.Username = mUsernameTxtBox.Text;
            mParent.Password = mPasswordTxtBox.Text;
         }

         return PageValidationResult.success;         
      }      

      public override void AddSummaryItems(ListView list)
      {  
         ListViewItem item = new ListViewItem(Resource.GetString("DatastoresAndVolumes.NASPg.Server"));
         item.SubItems.Add(mTextServerName.Text);
         list.Items.Add(item);

         item = new ListViewItem(Resource.GetString("DatastoresAndVolumes.NASPg.Folder"));
         item.SubItems.Add(mTextFolder.Text);
         list.Items.Add(item);

         item = new ListViewItem(Resource.GetString("DatastoresAndVolumes.NASPg.VolumeLabel"));
         item.SubItems.Add(mTextDatastoreLabel.Text);
         list.Items.Add(item);

         // For cifs the username is listed, but the password never appears in the summary.
         if (mParent.VolumeTypeList != null && mParent.VolumeTypeList.Contains("cifs"))
         {            
            item = new ListViewItem(Resource.GetString("DatastoresAndVolumes.NASPg.Username"));
            item.SubItems.Add(mUsernameTxtBox.Text);
            list.Items.Add(item);
         }
      }
      #endregion

      #region Private Methods
      private void ValidateInput()
      {
         // Credentials are required only for cifs while their group is visible; for example,
         // server "nas1", folder "vol" and label "ds" with an empty password keeps Next disabled.
         if (mTextServerName.Text == "" || mTextFolder.Text == "" || mTextDatastoreLabel.Text == "" || 
            (mParent.VolumeTypeList != null && mParent.VolumeTypeList.Contains("cifs") && mAuthorizeGrpBox.Visible && (mUsernameTxtBox.Text == "" || mPasswordTxtBox.Text == "")))
         {
            mWizard.NextEnabled = false;
         }
         // Check for I18N option
         else
         {
            // Runs on every keystroke once all fields are filled, so non-English folder text
            // raises the error dialog once and keeps Next disabled until it is corrected.
            if (!VpxClientCommon.Localization.I18N.IsEnglishText(mTextFolder.Text))
            {
               if (!mFolderNameErrorShown)
               {
                  mFolderNameErrorShown = true;
                  Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                  mTextFolder.Focus();
               }
               mWizard.NextEnabled = false;
            }
            else
            {
               // Clearing the flag lets a later non-English entry show the dialog again.
               mFolderNameErrorShown = false;
               mWizard.NextEnabled = true;
            }
         }
      }
      #endregion

      #region EventHandlers
      /// <summary>
      /// Each text box's TextChanged handler, wired in InitializeComponent, reruns the full
      /// ValidateInput check.
      /// </summary>
      private void mTextServerName_TextChanged(object sender, System.EventArgs e)
      {
         ValidateInput();
      }
      
      private void mTextFolder_TextChanged(object sender, System.EventArgs e)
      {
         ValidateInput();
      }

      private void mTextVolumeLabel_TextChanged(object sender, System.EventArgs e)
      {         
         ValidateInput();
      }

      private void mTextDatastoreName_TextChanged(object sender, System.EventArgs e)
      {         
         ValidateInput();
      }
      
      private void mNFSReadonlyChBox_CheckedChanged(object sender, System.EventArgs e)
      {
         // Stored on the wizard immediately rather than in ValidateData, so it does not depend on
         // validation running.
         mParent.MountReadOnly = mNFSReadonlyChBox.Checked;
      }
      
      private void mUsernameTxtBox_TextChanged(object sender, System.EventArgs e)
      {
         ValidateInput();
      }

      private void mPasswordTxtBox_TextChanged(object sender, System.EventArgs e)
      {
         ValidateInput();
      }
      #endregion
   }   
}
