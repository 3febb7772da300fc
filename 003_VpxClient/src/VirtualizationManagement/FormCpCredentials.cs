/*
 * Collects a username and a password that is entered twice. The OK handler trims all three boxes,
 * then checks in turn for an empty username, an empty password, an empty confirmation and a
 * mismatch. It shows one error and stops at the first check that fails. When WarnForNonDomainUser
 * is set and the name counts as non-domain, the user must also accept a warning. Callers read
 * Username and Password once the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VmomiSupport;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;

namespace VpxClient.VirtualizationManagement
{
	public class FormCpCredentials : System.Windows.Forms.Form
	{
      /// <summary>
      /// Off by default; the caller must set it before OK is pressed for the non-domain warning to
      /// appear.
      /// </summary>
      private bool mWarnForNonDomainUser;

      public FormCpCredentials()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      public bool WarnForNonDomainUser
      {
         get
         {
            return mWarnForNonDomainUser;
         }
         set
         {
            mWarnForNonDomainUser = value;
         }
      }

      protected override void OnActivated(System.EventArgs e)
      {
         base.OnActivated(e);
         // Runs on every activation, so returning to the dialog moves focus back to the username
         // box even if another field had it.
         mTextUsername.Focus();
      }

      public string Username
      {
         get
         {
            return mTextUsername.Text;
         }
      }
      public string Password
      {
         get
         {
            return mTextPassword.Text;
         }
      }

      private void mButtonOK_Click(object sender, System.EventArgs e)
      {
         // Trimmed text is written back into the boxes, so Username and Password return it: "
         // admin " is returned as "admin", and a password of only spaces fails the empty check.
         mTextUsername.Text = mTextUsername.Text.Trim();
         mTextPassword.Text = mTextPassword.Text.Trim();
         mTextPasswordConfirm.Text = mTextPasswordConfirm.Text.Trim();
         if (mTextUsername.Text == "") 
         {
            VpxClientCommon.Util.Dialogs.ShowError(
              VpxClient.Common.Localization.Resource.GetString("VirtualizationManagement.Validation.EnterUsername"));
            // Setting None keeps the dialog open so the user can correct the field after the
            // error.
            this.DialogResult = DialogResult.None;
            return;
         }
         if (mTextPassword.Text == "") 
         {
            VpxClientCommon.Util.Dialogs.ShowError(
              VpxClient.Common.Localization.Resource.GetString("VirtualizationManagement.Validation.EnterPassword"));
            this.DialogResult = DialogResult.None;
            return;
         }
         if (mTextPasswordConfirm.Text == "") 
         {
            VpxClientCommon.Util.Dialogs.ShowError(
              VpxClient.Common.Localization.Resource.GetString("VirtualizationManagement.Validation.ConfirmPassword"));
            this.DialogResult = DialogResult.None;
            return;
         }
         // Compared after trimming, so passwords that differ only by surrounding spaces count as
         // matching.
         if (mTextPassword.Text != mTextPasswordConfirm.Text) 
         {
            VpxClientCommon.Util.Dialogs.ShowError(
              VpxClient.Common.Localization.Resource.GetString("VirtualizationManagement.Validation.PasswordMismatches"));
            this.DialogResult = DialogResult.None;
            return;
         }
         if (mWarnForNonDomainUser && Helpers.IsNonDomainUser(mTextUsername.Text))
         {
            string message = Resource.GetString("VirtualizationManagement.Validation.WarningForNonNetworkUserAccount");
            string caption = Resource.GetString("VirtualizationManagement.Validation.CaptionForWarningForNonNetworkUserAccount");
            // Button2, No, is the default, so pressing Enter on the warning returns No and keeps
            // the dialog open.
            DialogResult warningResult = VpxClientCommon.Util.Dialogs.ShowWarning(message, caption, MessageBoxButtons.YesNo,
              MessageBoxDefaultButton.Button2);
            if (warningResult == DialogResult.No)
            {
               this.DialogResult = DialogResult.None;      
               return;
            }
         }
         // Reached only when every check passed and any warning was answered Yes.
         this.DialogResult = DialogResult.OK;
         this.Close();
      }

      private void mButtonCancel_Click(object sender, System.EventArgs e)
      {
         // Esc also reaches this handler, since the designer makes this button the form's
         // CancelButton.
         this.DialogResult = DialogResult.Cancel;
         this.Close();
      }

		#region " Windows Form Designer generated code "

		//Form overrides dispose to clean up the component list.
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

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button mButtonOK;
		private System.Windows.Forms.Button mButtonCancel;
		private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.TextBox mTextUsername;
      private System.Windows.Forms.TextBox mTextPassword;
      private System.Windows.Forms.TextBox mTextPasswordConfirm;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;

		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCpCredentials));
         this.mButtonOK = new System.Windows.Forms.Button();
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.mTextUsername = new System.Windows.Forms.TextBox();
         this.mTextPassword = new System.Windows.Forms.TextBox();
         this.mTextPasswordConfirm = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mButtonOK
         // 
         resources.ApplyResources(this.mButtonOK, "mButtonOK");
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.UseVisualStyleBackColor = true;
         this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
         // 
         // mButtonCancel
         // 
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.UseVisualStyleBackColor = true;
         this.mButtonCancel.Click += new System.EventHandler(this.mButtonCancel_Click);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // mTextUsername
         // 
         resources.ApplyResources(this.mTextUsername, "mTextUsername");
         this.mTextUsername.Name = "mTextUsername";
         // 
         // mTextPassword
         // 
         resources.ApplyResources(this.mTextPassword, "mTextPassword");
         this.mTextPassword.Name = "mTextPassword";
         // 
         // mTextPasswordConfirm
         // 
         resources.ApplyResources(this.mTextPasswordConfirm, "mTextPasswordConfirm");
         this.mTextPasswordConfirm.Name = "mTextPasswordConfirm";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // FormCpCredentials
         // 
         this.AcceptButton = this.mButtonOK;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mButtonCancel;
         this.Controls.Add(this.label5);
         this.Controls.Add(this.mTextPasswordConfirm);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.mTextPassword);
         this.Controls.Add(this.mTextUsername);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.mButtonOK);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormCpCredentials";
         this.ResumeLayout(false);
         this.PerformLayout();

		}

		#endregion
	}
}
