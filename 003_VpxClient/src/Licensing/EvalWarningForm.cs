/*
 * Modal evaluation warning dialog with the system warning icon, a remaining-time label, an
 * explanatory label, a purchase link and a single OK button. The caller sets RemainingTimeText and
 * PurchaseUrl through write-only properties, and clicking the link passes the stored URL to
 * Dialogs.ShowWebPage. Unlike the exit debrief dialog, the URL is stored unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;

namespace VpxClient.Licensing
{
   public class EvalWarningForm : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Stays null until PurchaseUrl is set.
      /// </summary>
      string mPurchaseUrl;
      private System.Windows.Forms.LinkLabel mPurchaseInfoLink;
      private System.Windows.Forms.Button mOKButton;
      private System.Windows.Forms.Label mExplanatoryLabel;
      private System.Windows.Forms.Label mRemainingTimeLabel;
      private System.Windows.Forms.PictureBox mWarningImage;

      public EvalWarningForm()
      {
         InitializeComponent();
         // The warning image comes from the system icon at run time, not from the resources.
         mWarningImage.Image = SystemIcons.Warning.ToBitmap();
         mPurchaseInfoLink.LinkClicked += new LinkLabelLinkClickedEventHandler(mPurchaseInfoLink_LinkClicked);
      }
      void mPurchaseInfoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         Dialogs.ShowWebPage(mPurchaseUrl);
      }
      #region Properties

      public string RemainingTimeText
      {
         set { mRemainingTimeLabel.Text = value; }
      }

      public string PurchaseUrl
      {
         set { mPurchaseUrl = value; }
      }
      #endregion Properties

      #region Designer Generated Code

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

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvalWarningForm));
         this.mPurchaseInfoLink = new System.Windows.Forms.LinkLabel();
         this.mOKButton = new System.Windows.Forms.Button();
         this.mExplanatoryLabel = new System.Windows.Forms.Label();
         this.mRemainingTimeLabel = new System.Windows.Forms.Label();
         this.mWarningImage = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.mWarningImage)).BeginInit();
         this.SuspendLayout();
         // 
         // mPurchaseInfoLink
         // 
         resources.ApplyResources(this.mPurchaseInfoLink, "mPurchaseInfoLink");
         this.mPurchaseInfoLink.Name = "mPurchaseInfoLink";
         this.mPurchaseInfoLink.TabStop = true;
         // 
         // mOKButton
         // 
         resources.ApplyResources(this.mOKButton, "mOKButton");
         this.mOKButton.CausesValidation = false;
         this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mOKButton.Name = "mOKButton";
         // 
         // mExplanatoryLabel
         // 
         resources.ApplyResources(this.mExplanatoryLabel, "mExplanatoryLabel");
         this.mExplanatoryLabel.Name = "mExplanatoryLabel";
         // 
         // mRemainingTimeLabel
         // 
         resources.ApplyResources(this.mRemainingTimeLabel, "mRemainingTimeLabel");
         this.mRemainingTimeLabel.Name = "mRemainingTimeLabel";
         // 
         // mWarningImage
         // 
         resources.ApplyResources(this.mWarningImage, "mWarningImage");
         this.mWarningImage.Name = "mWarningImage";
         this.mWarningImage.TabStop = false;
         // 
         // EvalWarningForm
         // 
         this.AcceptButton = this.mOKButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mWarningImage);
         this.Controls.Add(this.mRemainingTimeLabel);
         this.Controls.Add(this.mExplanatoryLabel);
         this.Controls.Add(this.mPurchaseInfoLink);
         this.Controls.Add(this.mOKButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "EvalWarningForm";
         this.ShowInTaskbar = false;
         ((System.ComponentModel.ISupportInitialize)(this.mWarningImage)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion Designer Generated Code
   }
}
