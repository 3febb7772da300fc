/*
 * Wizard page that collects a name and a directory path for a local datastore. Next is enabled
 * only when both text boxes hold text; this is checked when the page is activated and again on
 * each edit of either box. ValidateData copies both values into the owning AddDatastoreWizard and
 * then defers to base validation. AddSummaryItems shows the same two values as rows in the
 * summary.
 */
using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;
using VpxClientCommon;
using VpxClientCommon.Localization;
using VpxVip = VpxClient;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   public class LocalDatastorePg : TocWzPage
   {
      /// <summary>
      /// Owning wizard, cast with `as` in the parameterized constructor; the parameterless
      /// constructor leaves it null.
      /// </summary>
      private AddDatastoreWizard mParent;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox mPropertiesGrpBox;
      private System.Windows.Forms.Label mDirectory;
      private System.Windows.Forms.Label mNameLbl;
      private System.Windows.Forms.TextBox mDirectoryTxtBox;
      private System.Windows.Forms.TextBox mNameTxtBox;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label4;

      /// <summary>
      /// Builds only the controls, with no parent wizard, title, subtitle or table-of-contents
      /// entry.
      /// </summary>
      public LocalDatastorePg()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
      }

      public LocalDatastorePg(TocWizard parent) : base(parent)
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();

         mParent = parent as AddDatastoreWizard;

         mGroupDepth = 1;
         // Title, subtitle and table-of-contents text all come from localized resources.
         mTitle = Resource.GetString("LocalDatastore.Title");
         mSubtitle = Resource.GetString("LocalDatastore.Subtitle");
         mTocEntry = Resource.GetString("LocalDatastore.TocEntry");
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalDatastorePg));
         this.mPropertiesGrpBox = new System.Windows.Forms.GroupBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.mDirectoryTxtBox = new System.Windows.Forms.TextBox();
         this.mNameTxtBox = new System.Windows.Forms.TextBox();
         this.mDirectory = new System.Windows.Forms.Label();
         this.mNameLbl = new System.Windows.Forms.Label();
         this.mPropertiesGrpBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mPropertiesGrpBox
         // 
         this.mPropertiesGrpBox.Controls.Add(this.label4);
         this.mPropertiesGrpBox.Controls.Add(this.label3);
         this.mPropertiesGrpBox.Controls.Add(this.label2);
         this.mPropertiesGrpBox.Controls.Add(this.label1);
         this.mPropertiesGrpBox.Controls.Add(this.mDirectoryTxtBox);
         this.mPropertiesGrpBox.Controls.Add(this.mNameTxtBox);
         this.mPropertiesGrpBox.Controls.Add(this.mDirectory);
         this.mPropertiesGrpBox.Controls.Add(this.mNameLbl);
         resources.ApplyResources(this.mPropertiesGrpBox, "mPropertiesGrpBox");
         this.mPropertiesGrpBox.Name = "mPropertiesGrpBox";
         this.mPropertiesGrpBox.TabStop = false;
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mDirectoryTxtBox
         // 
         resources.ApplyResources(this.mDirectoryTxtBox, "mDirectoryTxtBox");
         this.mDirectoryTxtBox.Name = "mDirectoryTxtBox";
         this.mDirectoryTxtBox.TextChanged += new System.EventHandler(this.mDirectoryTxtBox_TextChanged);
         // 
         // mNameTxtBox
         // 
         resources.ApplyResources(this.mNameTxtBox, "mNameTxtBox");
         this.mNameTxtBox.Name = "mNameTxtBox";
         this.mNameTxtBox.TextChanged += new System.EventHandler(this.mNameTxtBox_TextChanged);
         // 
         // mDirectory
         // 
         resources.ApplyResources(this.mDirectory, "mDirectory");
         this.mDirectory.Name = "mDirectory";
         // 
         // mNameLbl
         // 
         resources.ApplyResources(this.mNameLbl, "mNameLbl");
         this.mNameLbl.Name = "mNameLbl";
         // 
         // LocalDatastorePg
         // 
         this.Controls.Add(this.mPropertiesGrpBox);
         this.Name = "LocalDatastorePg";
         resources.ApplyResources(this, "$this");
         this.mPropertiesGrpBox.ResumeLayout(false);
         this.mPropertiesGrpBox.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion

      #region TocWZPage Overrides
      public override void OnActivate()
      {
         // Sets Next from the current text before base.OnActivate runs; for example, name "ds1"
         // with an empty directory gives false.
         mParent.NextEnabled = !(mNameTxtBox.Text == "" || mDirectoryTxtBox.Text == "");
         base.OnActivate();
      }

      public override void AddSummaryItems(ListView list)
      {
         mSummaryOption = "";

         // Adds a name row and then a directory row, each with a resource label and the entered
         // text as its sub-item, before the base adds its own items.
         ListViewItem item = new ListViewItem(Resource.GetString("DatastoresAndVolumes.LocalDatastorePg.Name"));
         item.SubItems.Add(mNameTxtBox.Text);
         list.Items.Add(item);

         item = new ListViewItem(Resource.GetString("DatastoresAndVolumes.LocalDatastorePg.DirectoryPath"));
         item.SubItems.Add(mDirectoryTxtBox.Text);
         list.Items.Add(item);
         
         base.AddSummaryItems(list);
      }

      /// <summary>
      /// Both values are stored on the wizard before base validation runs, so the wizard holds them
      /// whatever the base returns.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         ((AddDatastoreWizard)mParent).DatastoreName = mNameTxtBox.Text;
         ((AddDatastoreWizard)mParent).DirectoryPath = mDirectoryTxtBox.Text;
         
         return base.ValidateData();
      }            
      #endregion
      
      #region Private Methods
      private void ValidateInput()
      {
         // Same rule as OnActivate, rerun on each keystroke; whitespace counts as text, so a
         // single space enables Next.
         if (mNameTxtBox.Text == "" || mDirectoryTxtBox.Text == "")
            mWizard.NextEnabled = false;
         else
            mWizard.NextEnabled = true;
      }
      #endregion

      #region EventHandlers
      /// <summary>
      /// Both text boxes' TextChanged events are wired to these handlers in InitializeComponent.
      /// </summary>
      private void mNameTxtBox_TextChanged(object sender, EventArgs e)
      {
         ValidateInput();
      }

      private void mDirectoryTxtBox_TextChanged(object sender, EventArgs e)
      {
         ValidateInput();
      }
      #endregion
   }
}
