/*
 * Asks the user to confirm a tools installation in a fixed dialog whose message comes from the
 * localized resources. The caller reads the answer from DialogResult: OK comes from mBtnOk_Click,
 * and Cancel comes from the cancel button's preset DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.VM {
   public class FormInstallTools : System.Windows.Forms.Form{
      private System.Windows.Forms.Label mInstallToolsLbl;
      private System.Windows.Forms.Button mBtnOk;
      private System.Windows.Forms.Button mBtnCancel;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public FormInstallTools(bool enableUpgrade) {
         //Required for Windows Form Designer support
         InitializeComponent();
         // Applies the shared dialog display settings right after the controls are created.
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         mInstallToolsLbl.Text = Resource.GetString("Common.Util.InstallToolsWarning");
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstallTools));
      this.mInstallToolsLbl = new System.Windows.Forms.Label();
      this.mBtnOk = new System.Windows.Forms.Button();
      this.mBtnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      //mInstallToolsLbl
      //
      resources.ApplyResources(this.mInstallToolsLbl, "mInstallToolsLbl");
      this.mInstallToolsLbl.Name = "mInstallToolsLbl";
      //
      //mBtnOk
      //
      resources.ApplyResources(this.mBtnOk, "mBtnOk");
      this.mBtnOk.Name = "mBtnOk";
      this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
      //
      //mBtnCancel
      //
      resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
      this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mBtnCancel.Name = "mBtnCancel";
      //
      //FormInstallTools
      //
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.mBtnCancel);
      this.Controls.Add(this.mBtnOk);
      this.Controls.Add(this.mInstallToolsLbl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FormInstallTools";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
      }
		#endregion



      /// <summary>
      /// Setting DialogResult on a form shown with ShowDialog also closes it, so no Close call is
      /// needed.
      /// </summary>
      private void mBtnOk_Click(object sender, System.EventArgs e) {
         this.DialogResult = DialogResult.OK;
      }

	}
}
