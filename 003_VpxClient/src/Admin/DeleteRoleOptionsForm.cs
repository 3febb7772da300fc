/*
 * Init fills a list that can't be selected with role labels, and FailIfUsed afterwards reports
 * which radio button is checked. Remove-permissions starts checked, so FailIfUsed stays false
 * unless the user picks the other option.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using Role = Vmomi.AuthorizationManager.Role;

namespace VpxClient.Admin
{
   /// <summary>
   /// Asked before removing roles that permissions still use: lists those roles and lets the
   /// user choose to remove the permissions with them (FailIfUsed false) or to remove a role only
   /// when nothing uses it (FailIfUsed true). Cancel removes nothing.
   /// </summary>
   public class DeleteRoleOptionsForm : System.Windows.Forms.Form
   {
      #region Declarations
      private Label mExplanationLabel;
      /// <summary>
      /// SelectionMode.None is set below, so the list only shows labels.
      /// </summary>
      private ListBox mRolesListBox;
      private RadioButton mRemovePermissionsRadio;
      private RadioButton mFailIfUsedRadio;
      private Button okButton;
      private Button cancelButton;
      #endregion

      #region Constructor
      public DeleteRoleOptionsForm()
      {
         InitializeComponent();
         Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }
      #endregion

      #region Public
      /// <summary>Shows the roles that permissions use.</summary>
      public void Init(ArrayList rolesUsed)
      {
         // Clearing first makes a second Init replace the list rather than add to it.
         mRolesListBox.Items.Clear();
         // Each element is cast to Role; an element of another type throws InvalidCastException.
         foreach (Role role in rolesUsed)
         {
            mRolesListBox.Items.Add(role.Info.Label);
         }
      }

      /// <summary>
      /// Wraps the single role in a one-element list and reuses the list overload.
      /// </summary>
      public void Init(Role role)
      {
         ArrayList roles = new ArrayList();
         roles.Add(role);
         Init(roles);
      }

      /// <summary>True when a role that a permission uses is to be kept (its removal fails).</summary>
      public bool FailIfUsed
      {
         // Both radio buttons sit in the form's own Controls, so only one can be checked. False
         // means the remove-permissions option.
         get { return mFailIfUsedRadio.Checked; }
      }
      #endregion

      #region Implementation
      private void InitializeComponent()
      {
         this.mExplanationLabel = new Label();
         this.mRolesListBox = new ListBox();
         this.mRemovePermissionsRadio = new RadioButton();
         this.mFailIfUsedRadio = new RadioButton();
         this.okButton = new Button();
         this.cancelButton = new Button();
         this.SuspendLayout();
         // 
         // mExplanationLabel
         // 
         this.mExplanationLabel.Location = new Point(12, 10);
         this.mExplanationLabel.Size = new Size(360, 32);
         this.mExplanationLabel.Name = "mExplanationLabel";
         this.mExplanationLabel.Text = Resource.GetString("Admin.DeleteRoleOptionsForm.RolesInUse");
         // 
         // mRolesListBox
         // 
         this.mRolesListBox.Location = new Point(12, 46);
         this.mRolesListBox.Size = new Size(360, 82);
         this.mRolesListBox.Name = "mRolesListBox";
         this.mRolesListBox.SelectionMode = SelectionMode.None;
         this.mRolesListBox.TabStop = false;
         // 
         // mRemovePermissionsRadio
         // 
         this.mRemovePermissionsRadio.Checked = true;
         this.mRemovePermissionsRadio.Location = new Point(12, 136);
         this.mRemovePermissionsRadio.Size = new Size(360, 20);
         this.mRemovePermissionsRadio.Name = "mRemovePermissionsRadio";
         this.mRemovePermissionsRadio.Text = Resource.GetString("Admin.DeleteRoleOptionsForm.RemovePermissions");
         this.mRemovePermissionsRadio.TabIndex = 0;
         // 
         // mFailIfUsedRadio
         // 
         this.mFailIfUsedRadio.Location = new Point(12, 158);
         this.mFailIfUsedRadio.Size = new Size(360, 20);
         this.mFailIfUsedRadio.Name = "mFailIfUsedRadio";
         this.mFailIfUsedRadio.Text = Resource.GetString("Admin.DeleteRoleOptionsForm.FailIfUsed");
         this.mFailIfUsedRadio.TabIndex = 1;
         // 
         // okButton
         // 
         this.okButton.DialogResult = DialogResult.OK;
         this.okButton.Location = new Point(216, 188);
         this.okButton.Size = new Size(75, 23);
         this.okButton.Name = "okButton";
         this.okButton.Text = Resource.GetString("Common.Util.OK");
         this.okButton.TabIndex = 2;
         // 
         // cancelButton
         // 
         this.cancelButton.DialogResult = DialogResult.Cancel;
         this.cancelButton.Location = new Point(297, 188);
         this.cancelButton.Size = new Size(75, 23);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Text = Resource.GetString("Common.Util.Cancel");
         this.cancelButton.TabIndex = 3;
         // 
         // DeleteRoleOptionsForm
         // 
         this.AcceptButton = this.okButton;
         this.CancelButton = this.cancelButton;
         this.ClientSize = new Size(384, 220);
         this.Controls.Add(this.mExplanationLabel);
         this.Controls.Add(this.mRolesListBox);
         this.Controls.Add(this.mRemovePermissionsRadio);
         this.Controls.Add(this.mFailIfUsedRadio);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.cancelButton);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DeleteRoleOptionsForm";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("Admin.DeleteRoleOptionsForm.Title");
         this.ResumeLayout(false);
      }
      #endregion
   }
}
