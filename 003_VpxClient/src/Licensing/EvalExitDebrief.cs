/*
 * Modal dialog shown when an evaluation ends: a debrief text, a purchase-information link and
 * OK/Cancel buttons that close the form with the matching DialogResult. Callers configure it only
 * through write-only properties. Setting the debrief text grows the form by the label's height
 * change, the purchase URL is stored with "&&" turned into "&", and confirm-only mode moves OK
 * into Cancel's place and hides Cancel. Clicking the link opens the stored URL.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.Licensing
{
   public class EvalExitDebrief : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button mCancelButton;
      private System.Windows.Forms.Button mOKButton;
      private System.Windows.Forms.Label mDebriefLabel;
      private System.Windows.Forms.LinkLabel mPurchaseInfoLink;
      /// <summary>
      /// Empty until PurchaseInfoUrl is set, so a click before that opens an empty address.
      /// </summary>
      private string mPurchaseUrl = "";

      public EvalExitDebrief()
      {
         InitializeComponent();
         mPurchaseInfoLink.LinkClicked += new LinkLabelLinkClickedEventHandler(mPurchaseInfoLink_LinkClicked);
      }
      void mPurchaseInfoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         Dialogs.ShowWebPage(mPurchaseUrl);
      }

      #region Public Properties

      public string EvalDebrief
      {
         set
         {
            int originalHeight = mDebriefLabel.Height;
            mDebriefLabel.Text = value;
            // The label has a 347-pixel maximum width, so longer text wraps and adds height; e.g.
            // a label going from 26 to 52 pixels tall makes the form 26 pixels taller.
            Height += mDebriefLabel.Height - originalHeight;
         }
      }
      public string PurchaseInfoUrl
      {
         set
         {
            // "a&&b" is stored as "a&b"; a null value throws, since Replace is called on it.
            mPurchaseUrl = value.Replace("&&", "&");
         }
      }
      public string PurchaseInfoText
      {
         set { mPurchaseInfoLink.Text = value; }
      }
      public bool ConfirmOnlyMode
      {
         set
         {
            // Setting false does nothing, so it does not undo an earlier true.
            if (value)
            {
               mOKButton.Location = new Point(this.mCancelButton.Location.X, this.mCancelButton.Location.Y);
               mCancelButton.Visible = false;
            }
         }
      }
      #endregion Public Properties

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvalExitDebrief));
         this.mCancelButton = new System.Windows.Forms.Button();
         this.mOKButton = new System.Windows.Forms.Button();
         this.mDebriefLabel = new System.Windows.Forms.Label();
         this.mPurchaseInfoLink = new System.Windows.Forms.LinkLabel();
         this.SuspendLayout();
         // 
         // mCancelButton
         // 
         resources.ApplyResources(this.mCancelButton, "mCancelButton");
         this.mCancelButton.CausesValidation = false;
         this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mCancelButton.Name = "mCancelButton";
         // 
         // mOKButton
         // 
         resources.ApplyResources(this.mOKButton, "mOKButton");
         this.mOKButton.CausesValidation = false;
         this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mOKButton.Name = "mOKButton";
         // 
         // mDebriefLabel
         // 
         resources.ApplyResources(this.mDebriefLabel, "mDebriefLabel");
         this.mDebriefLabel.MaximumSize = new System.Drawing.Size(347, 0);
         this.mDebriefLabel.Name = "mDebriefLabel";
         // 
         // mPurchaseInfoLink
         // 
         resources.ApplyResources(this.mPurchaseInfoLink, "mPurchaseInfoLink");
         this.mPurchaseInfoLink.Name = "mPurchaseInfoLink";
         this.mPurchaseInfoLink.TabStop = true;
         // 
         // EvalExitDebrief
         // 
         this.AcceptButton = this.mOKButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mCancelButton;
         this.Controls.Add(this.mPurchaseInfoLink);
         this.Controls.Add(this.mDebriefLabel);
         this.Controls.Add(this.mOKButton);
         this.Controls.Add(this.mCancelButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.Name = "EvalExitDebrief";
         this.ShowInTaskbar = false;
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion Designer Generated Code
   }
}
