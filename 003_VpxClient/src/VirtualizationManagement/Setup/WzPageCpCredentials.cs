/*
 * Wizard page that collects a service account name and password, checks them, and sends them to
 * the virtualization manager as a credential for the evtetoDataCollector entity. ValidateData runs
 * the checks, starts a SetCredential task and watches it. OnSetCredentialComplete stores the
 * task's result in mSetCredentialTaskSuccess, which ValidateData then reads to decide whether the
 * wizard may move on.
 */
using System;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure;

using VpxClient.Common.Localization;

namespace VpxClient.VirtualizationManagement.Setup
{
	/// <summary>
    /// provides setting for service account
	/// </summary>
	public class WzPageCpCredentials :  TocWzPage
	{
		private System.Windows.Forms.Label mLabelHelp;
		// Required designer variable.
      private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// Zero means failure. It is set to zero before each SetCredential call and overwritten only
      /// by the result of a successful task.
      /// </summary>
      private int mSetCredentialTaskSuccess;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.TextBox mTextUsername;
      private System.Windows.Forms.TextBox mTextPasswordConfirm;
      private System.Windows.Forms.TextBox mTextPassword;
      private System.Windows.Forms.Label label4;

      public WzPageCpCredentials()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets group depth 0 and the localized TOC entry, title, subtitle and help text that the
		/// wizard shows for this page.
		/// </summary>
		public WzPageCpCredentials(TocWizard myBoss)
			: base(myBoss)
		{
			InitializeComponent();

         mGroupDepth = 0; 
         mTocEntry = Resource.GetString("Trident.Setup.CpCredentials.TOCEntry");
         mTitle = Resource.GetString("Trident.Setup.CpCredentials.Title");
         mSubtitle = Resource.GetString("Trident.Setup.CpCredentials.Subtitle");
         mLabelHelp.Text = Resource.GetString("Trident.Setup.CpCredentials.Help");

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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzPageCpCredentials));
         this.mLabelHelp = new System.Windows.Forms.Label();
         this.panel1 = new System.Windows.Forms.Panel();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.mTextUsername = new System.Windows.Forms.TextBox();
         this.mTextPasswordConfirm = new System.Windows.Forms.TextBox();
         this.mTextPassword = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // mLabelHelp
         // 
         resources.ApplyResources(this.mLabelHelp, "mLabelHelp");
         this.mLabelHelp.Name = "mLabelHelp";
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.label2);
         this.panel1.Controls.Add(this.label3);
         this.panel1.Controls.Add(this.label5);
         this.panel1.Controls.Add(this.mTextUsername);
         this.panel1.Controls.Add(this.mTextPasswordConfirm);
         this.panel1.Controls.Add(this.mTextPassword);
         this.panel1.Controls.Add(this.label4);
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Name = "panel1";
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
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // mTextUsername
         // 
         resources.ApplyResources(this.mTextUsername, "mTextUsername");
         this.mTextUsername.Name = "mTextUsername";
         // 
         // mTextPasswordConfirm
         // 
         resources.ApplyResources(this.mTextPasswordConfirm, "mTextPasswordConfirm");
         this.mTextPasswordConfirm.Name = "mTextPasswordConfirm";
         // 
         // mTextPassword
         // 
         resources.ApplyResources(this.mTextPassword, "mTextPassword");
         this.mTextPassword.Name = "mTextPassword";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // WzPageCpCredentials
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.mLabelHelp);
         this.Name = "WzPageCpCredentials";
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.ResumeLayout(false);

		}
		#endregion

        #region Event handlers

        public override PageValidationResult ValidateData()
        {
		   // Trimmed values are written back to the boxes, so leading and trailing spaces are
		   // dropped from both password fields as well as the name before any check runs.
		   mTextUsername.Text = mTextUsername.Text.Trim();
		   mTextPassword.Text = mTextPassword.Text.Trim();
		   mTextPasswordConfirm.Text = mTextPasswordConfirm.Text.Trim();

      
         if (mTextUsername.Text == "")
         {
            Dialogs.ShowError(Resource.GetString("VirtualizationManagement.Validation.EnterUsername"));
            return PageValidationResult.FailStay;
         }

         if (mTextPassword.Text == "")
         {
            Dialogs.ShowError(Resource.GetString("VirtualizationManagement.Validation.EnterPassword"));
            return PageValidationResult.FailStay;
         }

         if (mTextPasswordConfirm.Text == "")
         {
            Dialogs.ShowError(Resource.GetString("VirtualizationManagement.Validation.ConfirmPassword"));
            return PageValidationResult.FailStay;
         }

         if (mTextPassword.Text != mTextPasswordConfirm.Text)
         {
            Dialogs.ShowError(Resource.GetString("VirtualizationManagement.Validation.PasswordMismatches"));
            return PageValidationResult.FailStay;
         }

         // The warning defaults to No (Button2); answering No keeps the user on the page, while
         // Yes goes on to the credential call.
         if(Helpers.IsNonDomainUser(mTextUsername.Text))
         {
            string warnComment = Resource.GetString("VirtualizationManagement.Validation.WarningForNonNetworkUserAccount");
            string warnCaption = Resource.GetString("VirtualizationManagement.Validation.CaptionForWarningForNonNetworkUserAccount");
            DialogResult result = Dialogs.ShowWarning(warnComment, warnCaption, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
            if(result == DialogResult.No)
            {
               return PageValidationResult.FailStay;
            }
         }

          try
		  {
            this.Cursor = Cursors.WaitCursor;

            Vmomi.VirtualizationManager.CredentialSpec aCredentialSpec = Vmomi.VirtualizationManager.CredentialSpec.NewInstance();

            StringArray physicalEntity = new StringArray();
            physicalEntity.Append("evtetoDataCollector");

            // The user name passes through Helpers.GetValidUserName before it is sent; the
            // password is sent as trimmed.
            aCredentialSpec.User = Helpers.GetValidUserName(mTextUsername.Text);
            aCredentialSpec.Password = mTextPassword.Text;
            aCredentialSpec.PhysicalEntity = physicalEntity;

            mSetCredentialTaskSuccess = 0;
            Vmomi.Task task = Helpers.VirtualizationManager.SetCredential(aCredentialSpec);
            // The flag test below reads mSetCredentialTaskSuccess after Watch returns, so it sees
            // success only if OnSetCredentialComplete has already run by then.
            TaskMonitor.Watch(task, 
               new TaskMonitor.TaskCompletionHandler(this.OnSetCredentialComplete),
               TaskMonitor.Options.ShowProgress,
               Globals.Vmomi.Service.UpdatesManager);
         }
         catch (Exception e)
         {
            // Any exception from building the spec, SetCredential or Watch is shown and keeps the
            // page; the finally block restores the arrow cursor on every path.
            Dialogs.ShowException(e);
				return PageValidationResult.FailStay;
         }
         finally
         {
            this.Cursor = Cursors.Arrow;
         }

         if (mSetCredentialTaskSuccess == 0)
         {
            Dialogs.ShowError(Resource.GetString("Trident.Analysis.ServiceCredentialsFailed"));
            return PageValidationResult.FailStay;
         }

         return PageValidationResult.Ok;
      }

      private void OnSetCredentialComplete(Vmomi.TaskInfo taskInfo)
      {
         if (taskInfo.State_ == Vmomi.TaskInfo.State.Success)
         {
            // The result is converted to int. For example, a result of 1 makes the flag 1 and
            // ValidateData returns Ok, while a result of 0 or a non-success state leaves the flag
            // at 0 and the page stays with an error.
            mSetCredentialTaskSuccess = System.Convert.ToInt32(taskInfo.Result);
         }
      }
        #endregion
    }
}
