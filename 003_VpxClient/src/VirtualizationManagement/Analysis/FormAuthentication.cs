/*
 * Asks for a user name and password, or, when the later option is offered, lets the user put this
 * off. EntityKeys and ShowLaterButton are set before the dialog is shown. Afterwards SpecifyLater
 * reports the choice, and CredentialSpec (which carries the entity keys) or SystemCredentials
 * (which carries none) returns the typed values. OK is refused for empty fields only while Now is
 * selected. Help topic 1194 is picked through DialogBase's DetermineHelpID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VpxClient.VirtualizationManagement.Controls;
using System.ComponentModel;

namespace VpxClient.VirtualizationManagement.Analysis
{
   public class FormAuthentication : DialogBase
   {
      #region Form Stuff

      private System.ComponentModel.IContainer components;
      private Label label1;
      private Label staticUsername;
      private TextBox mTextUsername;
      private TextBox mTextPassword;
      private Label staticPassword;
      private Button mButtonOK;
      private RadioButton mRadioNow;
      private RadioButton mRadioLater;
      private Button mButtonCancel;
      private Label label2;

      public FormAuthentication()
      {
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      // pass false in if you do not want to show the later option
      public bool ShowLaterButton
      {
         set
         {
            // Forcing Now when the option is hidden stops a hidden Later from staying selected.
            // The CheckedChanged handler then re-enables the text boxes.
            if (!value)
               mRadioNow.Checked = true;
            mRadioNow.Visible = value;
            mRadioLater.Visible = value;
         }
      }

      // we accept the form, they want to do later
      public bool SpecifyLater
      {
         get
         {
            return mRadioLater.Checked;
         }
      }

      public Vmomi.VirtualizationManager.CredentialSpec CredentialSpec
      {
         get
         {
            // A new spec is built on every read from the current text and mKeys. EntityKeys must
            // have been set first, because iterating a null array throws.
            Vmomi.VirtualizationManager.CredentialSpec result = Vmomi.VirtualizationManager.CredentialSpec.NewInstance();
            result.User = mTextUsername.Text;
            result.Password = mTextPassword.Text;

            foreach (string entityKey in mKeys)
               result.PhysicalEntity.Append(entityKey);
            return result;
         }
      }

      public Vmomi.VirtualizationManager.SystemCredential SystemCredentials
      {
         get
         {
            // Uses the same user and password as CredentialSpec, but adds no entity keys.
            Vmomi.VirtualizationManager.SystemCredential result = Vmomi.VirtualizationManager.SystemCredential.NewInstance();
            result.User = mTextUsername.Text;
            result.Password = mTextPassword.Text;
            return result;
         }
      }

      protected override void OnShown(EventArgs e)
      {
         base.OnShown(e);
         mTextUsername.Focus();
      }

      protected override void DetermineHelpID()
      {
         // Runs from the DialogBase constructor, before this class's constructor body and before
         // its InitializeComponent.
         mHelpID = 1194;
      }

       private VirtualInfrastructure.StringArray mKeys = null;
       public VirtualInfrastructure.StringArray EntityKeys
       {
           set { mKeys = value; }
       }

      #endregion Form Stuff

      private void mButtonOK_Click(object sender, EventArgs e)
      {
         try
         {
            if (mRadioNow.Checked)
            {
               // Only exactly empty strings are rejected. Returning without setting DialogResult
               // keeps the dialog open.
               if (mTextUsername.Text == "" || mTextPassword.Text == "")
               {
                  Dialogs.ShowError(Resource.GetString("Trident.Error.NoCredentials"));
                  return;
               }
            }
            // Setting DialogResult closes the modal dialog with OK, including when Later is
            // chosen.
            DialogResult = DialogResult.OK;
         }
         catch (Exception exc)
         {
            Dialogs.ShowException(exc);
         }
      }

      private void mRadioNow_CheckedChanged(object sender, EventArgs e)
      {
         // The text boxes can be edited only while Now is checked.
         mTextUsername.Enabled = mRadioNow.Checked;
         mTextPassword.Enabled = mRadioNow.Checked;
      }

      #region Form Designer Managed code

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Designer layout: resources are applied to the inherited help button too, the password box
      /// masks input, and Now starts checked. Enter maps to OK and Escape to Cancel.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAuthentication));
          this.label1 = new System.Windows.Forms.Label();
          this.staticUsername = new System.Windows.Forms.Label();
          this.mTextUsername = new System.Windows.Forms.TextBox();
          this.mTextPassword = new System.Windows.Forms.TextBox();
          this.staticPassword = new System.Windows.Forms.Label();
          this.mButtonOK = new System.Windows.Forms.Button();
          this.mRadioNow = new System.Windows.Forms.RadioButton();
          this.mRadioLater = new System.Windows.Forms.RadioButton();
          this.mButtonCancel = new System.Windows.Forms.Button();
          this.label2 = new System.Windows.Forms.Label();
          this.SuspendLayout();
          // 
          // mButtonHelp
          // 
          resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          // 
          // staticUsername
          // 
          resources.ApplyResources(this.staticUsername, "staticUsername");
          this.staticUsername.Name = "staticUsername";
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
          this.mTextPassword.UseSystemPasswordChar = true;
          // 
          // staticPassword
          // 
          resources.ApplyResources(this.staticPassword, "staticPassword");
          this.staticPassword.Name = "staticPassword";
          // 
          // mButtonOK
          // 
          resources.ApplyResources(this.mButtonOK, "mButtonOK");
          this.mButtonOK.Name = "mButtonOK";
          this.mButtonOK.UseVisualStyleBackColor = true;
          this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
          // 
          // mRadioNow
          // 
          resources.ApplyResources(this.mRadioNow, "mRadioNow");
          this.mRadioNow.Checked = true;
          this.mRadioNow.Name = "mRadioNow";
          this.mRadioNow.TabStop = true;
          this.mRadioNow.UseVisualStyleBackColor = true;
          this.mRadioNow.CheckedChanged += new System.EventHandler(this.mRadioNow_CheckedChanged);
          // 
          // mRadioLater
          // 
          resources.ApplyResources(this.mRadioLater, "mRadioLater");
          this.mRadioLater.Name = "mRadioLater";
          this.mRadioLater.UseVisualStyleBackColor = true;
          // 
          // mButtonCancel
          // 
          resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
          this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.mButtonCancel.Name = "mButtonCancel";
          this.mButtonCancel.UseVisualStyleBackColor = true;
          // 
          // label2
          // 
          resources.ApplyResources(this.label2, "label2");
          this.label2.Name = "label2";
          // 
          // FormAuthentication
          // 
          this.AcceptButton = this.mButtonOK;
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.mButtonCancel;
          this.Controls.Add(this.label2);
          this.Controls.Add(this.mRadioNow);
          this.Controls.Add(this.mButtonCancel);
          this.Controls.Add(this.mRadioLater);
          this.Controls.Add(this.mButtonOK);
          this.Controls.Add(this.mTextPassword);
          this.Controls.Add(this.staticPassword);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.staticUsername);
          this.Controls.Add(this.mTextUsername);
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "FormAuthentication";
          this.Controls.SetChildIndex(this.mTextUsername, 0);
          this.Controls.SetChildIndex(this.staticUsername, 0);
          this.Controls.SetChildIndex(this.label1, 0);
          this.Controls.SetChildIndex(this.staticPassword, 0);
          this.Controls.SetChildIndex(this.mTextPassword, 0);
          this.Controls.SetChildIndex(this.mButtonOK, 0);
          this.Controls.SetChildIndex(this.mRadioLater, 0);
          this.Controls.SetChildIndex(this.mButtonCancel, 0);
          this.Controls.SetChildIndex(this.mRadioNow, 0);
          this.Controls.SetChildIndex(this.label2, 0);
          this.Controls.SetChildIndex(this.mButtonHelp, 0);
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      #endregion Windows Form Designer generated code

      #endregion Form Designer Managed code
   }
}
