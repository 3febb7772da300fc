/*
 * Wizard page that sets the default collector credential: it checks a user name and password pair
 * and sends it to the virtualization manager for the physicalEntityDefault entity. ValidateData
 * checks the fields, resets mSetCredentialTaskSuccess, and starts and watches a SetCredential
 * task. OnSetCredentialComplete then sets the flag that decides between Ok and FailStay.
 */
using System;
using System.Windows.Forms;

using VmomiSupport;
using VpxClientCommon;
using VpxClientCommon.Util;
using VirtualInfrastructure;
using VpxClientCommon.WizardFramework;

using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VirtualizationManagement.Setup
{
	/// <summary>
    /// Provides setting for default collector credentials
	/// </summary>
	public class WzPageDefaultCredentials :  TocWzPage
	{
        /// <summary>
        /// Zero means the credential was not set. It is reset before each call and written only
        /// when the task succeeds.
        /// </summary>
        private int mSetCredentialTaskSuccess;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox mTextUsername;
        private System.Windows.Forms.TextBox mTextPasswordConfirm;
        private System.Windows.Forms.TextBox mTextPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;

        public WzPageDefaultCredentials()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets group depth 0 and the localized TOC entry, title and subtitle; label1's text comes
		/// from the designer resources instead.
		/// </summary>
		public WzPageDefaultCredentials(TocWizard myBoss)
			: base(myBoss)
		{
			InitializeComponent();

            mGroupDepth = 0; 
            mTocEntry = Resource.GetString("Trident.Setup.DefaultCredentials.TOCEntry");
            mTitle = Resource.GetString("Trident.Setup.DefaultCredentials.Title");
            mSubtitle = Resource.GetString("Trident.Setup.DefaultCredentials.Subtitle");
          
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzPageDefaultCredentials));
         this.panel1 = new System.Windows.Forms.Panel();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.mTextUsername = new System.Windows.Forms.TextBox();
         this.mTextPasswordConfirm = new System.Windows.Forms.TextBox();
         this.mTextPassword = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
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
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // WzPageDefaultCredentials
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.label1);
         this.Controls.Add(this.panel1);
         this.Name = "WzPageDefaultCredentials";
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.ResumeLayout(false);

		}
		#endregion

        #region Event handlers

        public override PageValidationResult ValidateData()
        {
         // Text is checked as typed, without trimming, and no non-domain-account warning is shown.
         // The first failing check shows its message and keeps the page.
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

         // An exact, case-sensitive comparison of the two password boxes.
         if (mTextPassword.Text != mTextPasswordConfirm.Text)
         {
            Dialogs.ShowError(Resource.GetString("VirtualizationManagement.Validation.PasswordMismatches"));
            return PageValidationResult.FailStay;
         }

          try
		  {
            this.Cursor = Cursors.WaitCursor;

            Vmomi.VirtualizationManager.CredentialSpec aCredentialSpec = Vmomi.VirtualizationManager.CredentialSpec.NewInstance();

            StringArray physicalEntity = new StringArray();
            physicalEntity.Append("physicalEntityDefault");

            aCredentialSpec.User = mTextUsername.Text;
            aCredentialSpec.Password = mTextPassword.Text;
            aCredentialSpec.PhysicalEntity = physicalEntity;

            mSetCredentialTaskSuccess = 0;
            Vmomi.Task task = Helpers.VirtualizationManager.SetCredential(aCredentialSpec);
            // Success is judged after Watch returns by reading the flag, so it counts only if the
            // completion handler has already run.
            TaskMonitor.Watch(task, 
               new TaskMonitor.TaskCompletionHandler(this.OnSetCredentialComplete),
               TaskMonitor.Options.ShowProgress,
               Globals.Vmomi.Service.UpdatesManager);
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
				return PageValidationResult.FailStay; 
         }
         finally
         {
           this.Cursor = Cursors.Arrow;
         }

         // The flag is still zero here when the task failed, returned 0, or its handler had not
         // yet run.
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
            // Any nonzero result counts as success; a result of 2, for example, converts to 2 and
            // lets ValidateData return Ok.
            mSetCredentialTaskSuccess = System.Convert.ToInt32(taskInfo.Result);
         }
      }
        
        #endregion
    }
}
