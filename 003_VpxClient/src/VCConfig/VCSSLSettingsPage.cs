/*
 * Shows one checkbox that is kept in step with the shared service's IgnoreCertificates setting.
 * The constructor reads the current setting into the checkbox. Each toggle writes the inverse
 * straight back to the service, so the page holds no value of its own. Title, subtitle and
 * table-of-contents entry come from localized resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.Localization;
using VpxClient;
using VpxClient.Common;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.VCConfig
{
   /// <summary>
   /// Summary description for VCSSLSettingsPage.
   /// </summary>
   internal class VCSSLSettingsPage : VCBasePage
   {
      #region Private Fields
      private VmomiSupport.VcService _service;
      #endregion

      private System.Windows.Forms.CheckBox mChkSkipSSL;
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox mGroupBox;
      private System.Windows.Forms.Label mLabel;

      #region Public Methods

      public VCSSLSettingsPage() 
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         _service = Globals.Vmomi.Service;
         // Checked is the negation of IgnoreCertificates, so a checked box means certificates are
         // not ignored. The CheckedChanged handler is already wired at this point. If this
         // assignment flips the box, the handler writes back the value that was just read, so the
         // setting does not change.
         mChkSkipSSL.Checked = ! _service.SSLSettings.IgnoreCertificates;
         mPageContextID = 1189;
         LoadStrings();
      }

      #endregion

      #region Private Methods
      /// <summary>
      /// Load the strings required for the wizard page
      /// </summary>
      void LoadStrings()
      {
         mTitle       = Resource.GetString("VCWz.SSLPage.Title");
         mSubtitle    = Resource.GetString("VCWz.SSLPage.SubTitle");
         mTocEntry    = Resource.GetString("VCWz.SSLPage.TocEntry");
         mSummaryOption = String.Empty;
      } // LoadStrings
      #endregion

      #region Event Handler Methods

      private void mChkSkipSSL_CheckedChanged(object sender, System.EventArgs e)
      {
         // Writes on every toggle, so the service setting changes before the wizard moves on.
         _service.SSLSettings.IgnoreCertificates = !mChkSkipSSL.Checked;
      }

      #endregion

      #region Designer Infrastructure

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // The container is disposed only when disposing is true, that is, on an explicit Dispose
         // rather than finalization.
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCSSLSettingsPage));
         this.mChkSkipSSL = new System.Windows.Forms.CheckBox();
         this.mGroupBox = new System.Windows.Forms.GroupBox();
         this.mLabel = new System.Windows.Forms.Label();
         this.mGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mChkSkipSSL
         // 
         resources.ApplyResources(this.mChkSkipSSL, "mChkSkipSSL");
         this.mChkSkipSSL.Name = "mChkSkipSSL";
         this.mChkSkipSSL.UseVisualStyleBackColor = true;
         this.mChkSkipSSL.CheckedChanged += new System.EventHandler(this.mChkSkipSSL_CheckedChanged);
         // 
         // mGroupBox
         // 
         resources.ApplyResources(this.mGroupBox, "mGroupBox");
         this.mGroupBox.Controls.Add(this.mLabel);
         this.mGroupBox.Controls.Add(this.mChkSkipSSL);
         this.mGroupBox.Name = "mGroupBox";
         this.mGroupBox.TabStop = false;
         // 
         // mLabel
         // 
         resources.ApplyResources(this.mLabel, "mLabel");
         this.mLabel.Name = "mLabel";
         // 
         // VCSSLSettingsPage
         // 
         this.Controls.Add(this.mGroupBox);
         resources.ApplyResources(this, "$this");
         this.Name = "VCSSLSettingsPage";
         this.mGroupBox.ResumeLayout(false);
         this.mGroupBox.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion
   }
}
