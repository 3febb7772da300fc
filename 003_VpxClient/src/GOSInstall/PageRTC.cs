/*
 * Wizard page with a check box that starts ticked; its state is read and set through
 * ShowConsoleWhenDone. Activating the page only moves focus to that box.
 */
using System.ComponentModel;
using System.Windows.Forms;

using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.GOSInstall {
   public class PageRTC : TocWzPage {
      /// <summary>
      /// Reads and writes the check box directly, so the value is whatever the user last left it
      /// as.
      /// </summary>
      public bool ShowConsoleWhenDone {
         get {
            return mChkShowConsole.Checked;
         }
         set {
            mChkShowConsole.Checked = value;
         }
      }

      private GOSInstallWizard mWiz;

      public PageRTC() {
         InitializeComponent();
      }
      /// <summary>
      /// Title, subtitle and TOC entry are loaded from localized resources.
      /// </summary>
      public PageRTC(GOSInstallWizard wiz) : base(wiz) {
         InitializeComponent();

         mWiz = wiz;
         mTitle = Resource.GetString("GosInstall.PageRTC.Title");
         mSubtitle = Resource.GetString("GosInstall.PageRTC.Subtitle");
         mTocEntry = Resource.GetString("GosInstall.PageRTC.TocEntry");
      }

      public override void OnActivate() {
         base.OnActivate();
         mChkShowConsole.Focus();
      }

      #region Windows Form Designer generated code
      protected override void Dispose( bool disposing ) {
         if( disposing && components != null ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }
      private System.Windows.Forms.Label mStatic1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox mChkShowConsole;
      private System.ComponentModel.IContainer components;

      #endregion

      /// <summary>
      /// Label and check box text and layout come from resources. Both Checked and CheckState are
      /// set so the box starts ticked.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRTC));
         this.mStatic1 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.mChkShowConsole = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // mStatic1
         // 
         resources.ApplyResources(this.mStatic1, "mStatic1");
         this.mStatic1.Name = "mStatic1";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mChkShowConsole
         // 
         resources.ApplyResources(this.mChkShowConsole, "mChkShowConsole");
         this.mChkShowConsole.Checked = true;
         this.mChkShowConsole.CheckState = System.Windows.Forms.CheckState.Checked;
         this.mChkShowConsole.Name = "mChkShowConsole";
         this.mChkShowConsole.UseVisualStyleBackColor = true;
         // 
         // PageRTC
         // 
         this.Controls.Add(this.mChkShowConsole);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.mStatic1);
         resources.ApplyResources(this, "$this");
         this.Name = "PageRTC";
         this.ResumeLayout(false);

      }

   }
}
