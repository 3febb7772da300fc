/*
 * Lets a caller set one role and a propagation flag for permissions and read them back. The role
 * list is filled in the constructor, and the caller presets the role with SetRoleId or
 * ClearRoleSelection and sets Propagate before showing the dialog. After OK, the caller reads
 * GetRole and Propagate. Each change of role selection refreshes the read-only privilege tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Role = Vmomi.AuthorizationManager.Role;

namespace VpxClient.Admin
{
   /// <summary>
   /// Dialog for changing the role and propagation of permissions. With no role selected
   /// (ClearRoleSelection, for permissions of different roles) GetRole gives null and each
   /// permission keeps its role.
   /// </summary>
   public class FrmAclEdit : System.Windows.Forms.Form
   {
      #region Declarations
      private GroupBox mGroupBoxRole;
      private ComboBox mRoleCombo;
      private RolePrivilegeControl mPrivilegeControl;
      private CheckBox mPropagateCheckBox;
      private Button okButton;
      private Button cancelButton;
      #endregion

      #region Constructor
      public FrmAclEdit()
      {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
         // The tree is built before any role is selected so that PrivIds can find its nodes. No
         // role is selected here, so nothing shows checked until the caller sets one.
         mPrivilegeControl.Init();
         foreach (Role role in Globals.Vmomi.ServiceContent.AuthorizationManager.GetRoleList())
         {
            mRoleCombo.Items.Add(role);
         }
      }
      #endregion

      #region Public
      /// <summary>Selects the role with the id.</summary>
      public void SetRoleId(int roleId)
      {
         // The first role with a matching id is selected. An unknown id leaves the selection
         // unchanged.
         foreach (Role role in mRoleCombo.Items)
         {
            if (role.RoleId == roleId)
            {
               mRoleCombo.SelectedItem = role;
               return;
            }
         }
      }

      public void ClearRoleSelection()
      {
         // This fires the role handler with a null role, which clears every privilege check.
         mRoleCombo.SelectedIndex = -1;
      }

      /// <summary>The selected role, or null when none is selected.</summary>
      public Role GetRole()
      {
         return mRoleCombo.SelectedItem as Role;
      }

      /// <summary>
      /// The value is read from and written to the check box directly, with no stored copy.
      /// </summary>
      public bool Propagate
      {
         get { return mPropagateCheckBox.Checked; }
         set { mPropagateCheckBox.Checked = value; }
      }
      #endregion

      #region Implementation
      private void mRoleCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
         Role role = GetRole();
         mPrivilegeControl.PrivIds = role == null ? null : role.Privilege;
      }

      private void InitializeComponent()
      {
         this.mGroupBoxRole = new GroupBox();
         this.mRoleCombo = new ComboBox();
         this.mPrivilegeControl = new RolePrivilegeControl();
         this.mPropagateCheckBox = new CheckBox();
         this.okButton = new Button();
         this.cancelButton = new Button();
         this.mGroupBoxRole.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGroupBoxRole
         // 
         this.mGroupBoxRole.Controls.Add(this.mPrivilegeControl);
         this.mGroupBoxRole.Controls.Add(this.mPropagateCheckBox);
         this.mGroupBoxRole.Controls.Add(this.mRoleCombo);
         this.mGroupBoxRole.Location = new Point(8, 8);
         this.mGroupBoxRole.Size = new Size(320, 360);
         this.mGroupBoxRole.Name = "mGroupBoxRole";
         this.mGroupBoxRole.Text = Resource.GetString("Admin.FrmAclAdd.AssignedRole");
         // 
         // mRoleCombo
         // 
         this.mRoleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mRoleCombo.Location = new Point(8, 20);
         this.mRoleCombo.Size = new Size(304, 21);
         this.mRoleCombo.Name = "mRoleCombo";
         this.mRoleCombo.TabIndex = 0;
         this.mRoleCombo.SelectedIndexChanged += new EventHandler(this.mRoleCombo_SelectedIndexChanged);
         // 
         // mPrivilegeControl
         // 
         this.mPrivilegeControl.Location = new Point(8, 48);
         this.mPrivilegeControl.Size = new Size(304, 278);
         this.mPrivilegeControl.Name = "mPrivilegeControl";
         this.mPrivilegeControl.ReadOnly = true;
         this.mPrivilegeControl.TabStop = false;
         // 
         // mPropagateCheckBox
         // 
         this.mPropagateCheckBox.Location = new Point(8, 332);
         this.mPropagateCheckBox.Size = new Size(304, 20);
         this.mPropagateCheckBox.Name = "mPropagateCheckBox";
         this.mPropagateCheckBox.Text = Resource.GetString("Admin.FrmAclAdd.PropagateToChildObjects");
         this.mPropagateCheckBox.TabIndex = 1;
         // 
         // okButton
         // 
         this.okButton.DialogResult = DialogResult.OK;
         this.okButton.Location = new Point(172, 376);
         this.okButton.Size = new Size(75, 23);
         this.okButton.Name = "okButton";
         this.okButton.Text = Resource.GetString("Common.Util.OK");
         this.okButton.TabIndex = 2;
         // 
         // cancelButton
         // 
         this.cancelButton.DialogResult = DialogResult.Cancel;
         this.cancelButton.Location = new Point(253, 376);
         this.cancelButton.Size = new Size(75, 23);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Text = Resource.GetString("Common.Util.Cancel");
         this.cancelButton.TabIndex = 3;
         // 
         // FrmAclEdit
         // 
         this.AcceptButton = this.okButton;
         this.CancelButton = this.cancelButton;
         this.ClientSize = new Size(336, 408);
         this.Controls.Add(this.mGroupBoxRole);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.cancelButton);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FrmAclEdit";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("Admin.FrmAclEdit.Title");
         this.mGroupBoxRole.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
