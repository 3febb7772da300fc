/*
 * Shows an evaluation offer as a user control: a light-yellow inner panel holding a headline, an
 * explanation and an activation link, set on a goldenrod background. Text, layout and size come
 * from the localized resources named after this class. Clicks on the link are passed on to
 * subscribers of EvalActivationClicked, so the host form decides what activation does.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VpxClient.Licensing
{
   public class OfferEvaluationPanel : UserControl
   {
      /// <summary>
      /// Raised with the link's own sender and event arguments, not with this panel as sender.
      /// </summary>
      public event LinkLabelLinkClickedEventHandler EvalActivationClicked;

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Panel mColorPanel;
      private System.Windows.Forms.Label staticExplanation;
      private System.Windows.Forms.Label staticHeadline;
      private global::EvteTo.CustomControls.LinkLabelEx mActivateEvalLink;

      public OfferEvaluationPanel ()
      {
         InitializeComponent();
         // Hooked after InitializeComponent because mActivateEvalLink is only created there;
         // subscribing earlier would dereference null.
         mActivateEvalLink.LinkClicked += new LinkLabelLinkClickedEventHandler (mActivateEvalLink_LinkClicked);
      }

      private void mActivateEvalLink_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
      {
         // With no subscribers the click is ignored.
         if (EvalActivationClicked != null)
         {
            EvalActivationClicked(sender, e);
         }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         // InitializeComponent never assigns components, so it stays null here and only the base
         // disposal runs.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent ()
      {
         // Each ApplyResources call below looks up properties by the given key, so renaming a
         // control's key without updating the resource file drops its text and layout.
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfferEvaluationPanel));
         this.mColorPanel = new System.Windows.Forms.Panel();
         this.mActivateEvalLink = new global::EvteTo.CustomControls.LinkLabelEx();
         this.staticExplanation = new System.Windows.Forms.Label();
         this.staticHeadline = new System.Windows.Forms.Label();
         this.mColorPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // mColorPanel
         // 
         this.mColorPanel.BackColor = System.Drawing.Color.LightYellow;
         // The link and both labels are children of the colored panel, not of the control, so they
         // are positioned inside it.
         this.mColorPanel.Controls.Add(this.mActivateEvalLink);
         this.mColorPanel.Controls.Add(this.staticExplanation);
         this.mColorPanel.Controls.Add(this.staticHeadline);
         resources.ApplyResources(this.mColorPanel, "mColorPanel");
         this.mColorPanel.Name = "mColorPanel";
         // 
         // mActivateEvalLink
         // 
         this.mActivateEvalLink.AntiAliasedText = false;
         resources.ApplyResources(this.mActivateEvalLink, "mActivateEvalLink");
         this.mActivateEvalLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
         this.mActivateEvalLink.LinkColor = System.Drawing.Color.Blue;
         this.mActivateEvalLink.Name = "mActivateEvalLink";
         this.mActivateEvalLink.TabStop = true;
         // 
         // staticExplanation
         // 
         resources.ApplyResources(this.staticExplanation, "staticExplanation");
         this.staticExplanation.Name = "staticExplanation";
         // 
         // staticHeadline
         // 
         resources.ApplyResources(this.staticHeadline, "staticHeadline");
         this.staticHeadline.Name = "staticHeadline";
         // 
         // OfferEvaluationPanel
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         // The goldenrod back color shows wherever the resource layout leaves the control's area
         // uncovered by mColorPanel.
         this.BackColor = System.Drawing.Color.Goldenrod;
         this.Controls.Add(this.mColorPanel);
         this.Name = "OfferEvaluationPanel";
         this.mColorPanel.ResumeLayout(false);
         this.mColorPanel.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

   }
}
