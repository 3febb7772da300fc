/*
 * Init prepares the privilege control, and setting CurrentRole fills in the role's name and
 * privileges. The OK click then checks the trimmed name, updates the role through the
 * authorization manager and fires a role-edited notification. OK is enabled only while the trimmed
 * name is non-empty; both the CurrentRole setter and the TextChanged handler keep this up to date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using VpxClient.Common.UICommands;
using VpxClientCommon.Util;
using Role = Vmomi.AuthorizationManager.Role;

namespace VpxClient.Admin
{
   /// <summary>
   /// Dialog for changing a role's name and privileges. OK sends the change to the server; an
   /// empty name or the name of another role is refused and the dialog stays open.
   /// </summary>
   public class EditRoleForm : System.Windows.Forms.Form
   {
      #region Declarations
      private Button okButton;
      private Button cancelButton;
      private GroupBox groupBoxName;
      private TextBox roleNameTextBox;
      private Label roleNameLabel;
      private GroupBox groupBoxPrivileges;
      private RolePrivilegeControl rolePrivilegeControl;
      /// <summary>
      /// okButton_Click reads this without a null check, so it has to be set before OK is pressed.
      /// </summary>
      private Role mCurrentRole;
      #endregion

      #region Constructor
      public EditRoleForm()
      {
         InitializeComponent();

         Common.Util.Helper.SetMaxLength(roleNameTextBox);
         Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
      }
      #endregion

      #region Public
      public void Init()
      {
         rolePrivilegeControl.Init();
      }

      /// <summary>The role being edited; setting it shows its name and checks its privileges.</summary>
      public Role CurrentRole
      {
         get { return mCurrentRole; }
         set
         {
            mCurrentRole = value;
            if (value != null)
            {
               this.Text = String.Format(Resource.GetString("Admin.EditRoleForm.Title"), value.Info.Label);
               roleNameTextBox.Text = value.Info.Label;
               // Checks the privileges from the role's Privilege array.
               rolePrivilegeControl.PrivIds = value.Privilege;
            }
            // This runs even when value is null; the button then follows whatever text is already
            // in the box.
            okButton.Enabled = roleNameTextBox.Text.Trim().Length > 0;
         }
      }
      #endregion

      #region Implementation
      private void okButton_Click(object sender, EventArgs e)
      {
         // Leading and trailing spaces are dropped, so "  Viewer " becomes "Viewer".
         string roleName = roleNameTextBox.Text.Trim();
         StringArray privIds = rolePrivilegeControl.PrivIds;

         // okButton has DialogResult.OK; a refused change resets it so the dialog stays open.
         if (roleName.Length == 0)
         {
            this.DialogResult = DialogResult.None;
            Dialogs.ShowError(Resource.GetString("Authorization.RoleNameEmpty"), Resource.GetString("ErrorDialogTitle"));
            return;
         }
         // Comparing with the role's own trimmed label lets it keep its name. Renaming "Viewer" to
         // "Viewer" skips the lookup, while "Viewer" to "Admin" is refused when
         // RoleExists("Admin") is true.
         if (roleName != mCurrentRole.Info.Label.Trim() && Authorization.RoleExists(roleName))
         {
            this.DialogResult = DialogResult.None;
            Dialogs.ShowError(Resource.GetString("Authorization.DuplicateRoleNameError"), Resource.GetString("Common.Util.Error"));
            return;
         }

         // The wait cursor covers the server call, and finally restores the arrow even when the
         // call throws.
         this.Cursor = Cursors.WaitCursor;
         try
         {
            Authorization.AuthMgr.UpdateRole(mCurrentRole.RoleId, roleName, privIds);
            // Passes the role looked up by id after the update, not the mCurrentRole object the
            // form holds.
            Authorization.FireRoleEdited(Authorization.FindRole(mCurrentRole.RoleId));
         }
         catch (Exception ex)
         {
            // A failed update keeps the dialog open, as the validation cases do.
            this.DialogResult = DialogResult.None;
            Dialogs.ShowException(ex);
         }
         finally
         {
            this.Cursor = Cursors.Arrow;
         }
      }

      /// <summary>
      /// A name of only whitespace disables OK as the user types.
      /// </summary>
      private void roleNameTextBox_TextChanged(object sender, EventArgs e)
      {
         okButton.Enabled = roleNameTextBox.Text.Trim().Length > 0;
      }

      private void InitializeComponent()
      {
         this.okButton = new Button();
         this.cancelButton = new Button();
         this.groupBoxName = new GroupBox();
         this.roleNameTextBox = new TextBox();
         this.roleNameLabel = new Label();
         this.groupBoxPrivileges = new GroupBox();
         this.rolePrivilegeControl = new RolePrivilegeControl();
         this.groupBoxName.SuspendLayout();
         this.groupBoxPrivileges.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBoxName
         // 
         this.groupBoxName.Controls.Add(this.roleNameTextBox);
         this.groupBoxName.Controls.Add(this.roleNameLabel);
         this.groupBoxName.Location = new Point(8, 8);
         this.groupBoxName.Size = new Size(376, 52);
         this.groupBoxName.Name = "groupBoxName";
         this.groupBoxName.TabStop = false;
         // 
         // roleNameLabel
         // 
         this.roleNameLabel.Location = new Point(10, 22);
         this.roleNameLabel.Size = new Size(60, 18);
         this.roleNameLabel.Name = "roleNameLabel";
         this.roleNameLabel.Text = Resource.GetString("Admin.EditRoleForm.Name");
         // 
         // roleNameTextBox
         // 
         this.roleNameTextBox.Location = new Point(74, 19);
         this.roleNameTextBox.Size = new Size(290, 20);
         this.roleNameTextBox.Name = "roleNameTextBox";
         this.roleNameTextBox.TabIndex = 0;
         this.roleNameTextBox.TextChanged += new EventHandler(this.roleNameTextBox_TextChanged);
         // 
         // groupBoxPrivileges
         // 
         this.groupBoxPrivileges.Controls.Add(this.rolePrivilegeControl);
         this.groupBoxPrivileges.Location = new Point(8, 66);
         this.groupBoxPrivileges.Size = new Size(376, 320);
         this.groupBoxPrivileges.Name = "groupBoxPrivileges";
         this.groupBoxPrivileges.Text = Resource.GetString("Admin.EditRoleForm.Privileges");
         this.groupBoxPrivileges.TabStop = false;
         // 
         // rolePrivilegeControl
         // 
         this.rolePrivilegeControl.Dock = DockStyle.Fill;
         this.rolePrivilegeControl.Name = "rolePrivilegeControl";
         this.rolePrivilegeControl.ReadOnly = false;
         this.rolePrivilegeControl.TabIndex = 1;
         // 
         // okButton
         // 
         this.okButton.DialogResult = DialogResult.OK;
         this.okButton.Location = new Point(228, 394);
         this.okButton.Size = new Size(75, 23);
         this.okButton.Name = "okButton";
         this.okButton.Text = Resource.GetString("Common.Util.OK");
         this.okButton.TabIndex = 2;
         this.okButton.Click += new EventHandler(this.okButton_Click);
         // 
         // cancelButton
         // 
         this.cancelButton.DialogResult = DialogResult.Cancel;
         this.cancelButton.Location = new Point(309, 394);
         this.cancelButton.Size = new Size(75, 23);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Text = Resource.GetString("Common.Util.Cancel");
         this.cancelButton.TabIndex = 3;
         // 
         // EditRoleForm
         // 
         this.AcceptButton = this.okButton;
         this.CancelButton = this.cancelButton;
         this.ClientSize = new Size(392, 425);
         this.Controls.Add(this.groupBoxName);
         this.Controls.Add(this.groupBoxPrivileges);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.cancelButton);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "EditRoleForm";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.groupBoxName.ResumeLayout(false);
         this.groupBoxName.PerformLayout();
         this.groupBoxPrivileges.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
