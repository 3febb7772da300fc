/*
 * Lets the user pick users and groups from the server's directory and give each one a role and a
 * propagation flag. On load, the role combo is filled from the authorization manager and the
 * picker from the user directory. Each added row keeps its UserRolePair in the row's Tag, and
 * these Tags are the only record that GetUsers reads. Selecting rows loads the first row's pair
 * into the role controls, with mUpdating held so nothing is written back. Changing those controls
 * writes the new value to every selected pair. UpdateButtons runs after each change to recompute
 * which buttons are enabled.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Role = Vmomi.AuthorizationManager.Role;

namespace VpxClient.Admin
{
   /// <summary>A user or group and the role it is given, and whether the role propagates down.</summary>
   public class UserRolePair
   {
      private string mUser;
      private bool mGroup;
      private Role mRole;
      private bool mPropagate;

      public UserRolePair(string user, bool group, Role role, bool propagate)
      {
         mUser = user;
         mGroup = group;
         mRole = role;
         mPropagate = propagate;
      }

      public string User { get { return mUser; } }
      public bool Group { get { return mGroup; } }

      public Role Role
      {
         get { return mRole; }
         set { mRole = value; }
      }

      public bool Propagate
      {
         get { return mPropagate; }
         set { mPropagate = value; }
      }
   }

   /// <summary>
   /// Dialog for adding permissions: users and groups of the server's directory are added to the
   /// list, each with the role and propagation chosen while it is selected. GetUsers gives the
   /// chosen pairs once the dialog closes with OK.
   /// </summary>
   public class FrmAclAdd : System.Windows.Forms.Form
   {
      #region Declarations
      private GroupBox mGroupBoxUsers;
      private ListView mAssignedList;
      private ColumnHeader mColumnName;
      private ColumnHeader mColumnRole;
      private ColumnHeader mColumnPropagate;
      private Label mDirectoryLabel;
      private ComboBox mDirectoryCombo;
      private Button mAddButton;
      private Button mRemoveButton;
      private GroupBox mGroupBoxRole;
      private ComboBox mRoleCombo;
      private CheckBox mPropagateCheckBox;
      private RolePrivilegeControl mPrivilegeControl;
      private Button okButton;
      private Button cancelButton;
      /// <summary>True while the role controls are set from the selection, so their events pass.</summary>
      private bool mUpdating = false;
      #endregion

      #region Constructor
      public FrmAclAdd()
      {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }
      #endregion

      #region Public
      /// <summary>The users and groups with the roles chosen for them.</summary>
      public ArrayList GetUsers()
      {
         // Each element is a row's UserRolePair, in list order, so callers cast from object. With
         // no rows the result is an empty list.
         ArrayList users = new ArrayList();
         foreach (ListViewItem item in mAssignedList.Items)
         {
            users.Add(item.Tag);
         }
         return users;
      }
      #endregion

      #region Implementation
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // The tree must be built before a role is selected, because the role handler sets
         // PrivIds, and that setter finds nothing to check while the tree is empty.
         mPrivilegeControl.Init();
         foreach (Role role in Globals.Vmomi.ServiceContent.AuthorizationManager.GetRoleList())
         {
            mRoleCombo.Items.Add(role);
         }
         if (mRoleCombo.Items.Count > 0)
         {
            // This fires mRoleCombo_SelectedIndexChanged. No rows exist yet, so it only shows the
            // role's privileges and sets the buttons.
            mRoleCombo.SelectedIndex = 0;
         }
         try
         {
            Vmomi.UserSearchResultArray found = Globals.Vmomi.ServiceContent.UserDirectory.RetrieveUserGroups(
               null, String.Empty, null, null, false, true, true);
            foreach (Vmomi.UserSearchResult principal in found)
            {
               mDirectoryCombo.Items.Add(new PrincipalItem(principal));
            }
         }
         catch (Exception ex)
         {
            // If the directory lookup fails, the roles stay loaded but the picker may be empty,
            // and Add then stays disabled.
            Dialogs.ShowException(ex, Resource.GetString("Admin.FrmAclAdd.Directory"));
         }
         // The list is empty at this point, so OK starts disabled.
         UpdateButtons();
      }

      /// <summary>Adds the user or group picked from the directory, with the role shown.</summary>
      private void mAddButton_Click(object sender, EventArgs e)
      {
         PrincipalItem principal = mDirectoryCombo.SelectedItem as PrincipalItem;
         if (principal == null)
         {
            return;
         }
         // A duplicate needs the same name and the same kind, so a user and a group with one name
         // are both allowed. A duplicate is only selected again, not added.
         foreach (ListViewItem existing in mAssignedList.Items)
         {
            UserRolePair pair = (UserRolePair)existing.Tag;
            if (pair.User == principal.Name && pair.Group == principal.IsGroup)
            {
               existing.Selected = true;
               return;
            }
         }
         // The role is null when the combo has none selected, and UpdateButtons then keeps OK
         // disabled until a role is chosen.
         UserRolePair added = new UserRolePair(principal.Name, principal.IsGroup, mRoleCombo.SelectedItem as Role, mPropagateCheckBox.Checked);
         // The two empty sub-items are needed because ShowPair writes to SubItems[1] and [2].
         ListViewItem item = new ListViewItem(new string[] { principal.ToString(), "", "" });
         item.Tag = added;
         mAssignedList.Items.Add(item);
         ShowPair(item);
         // Only the new row stays selected, so the later role and propagate changes apply to it
         // alone.
         mAssignedList.SelectedItems.Clear();
         item.Selected = true;
         UpdateButtons();
      }

      private void mRemoveButton_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem item in mAssignedList.SelectedItems)
         {
            mAssignedList.Items.Remove(item);
         }
         UpdateButtons();
      }

      private void ShowPair(ListViewItem item)
      {
         UserRolePair pair = (UserRolePair)item.Tag;
         // A row with no role shows an empty Role cell.
         item.SubItems[1].Text = pair.Role == null ? String.Empty : pair.Role.Info.Label;
         item.SubItems[2].Text = Resource.GetString(pair.Propagate ? "Admin.FrmAclAdd.Yes" : "Admin.FrmAclAdd.No");
      }

      /// <summary>The role and propagation shown follow the first selected user or group.</summary>
      private void mAssignedList_SelectedIndexChanged(object sender, EventArgs e)
      {
         // With no selection the controls keep their last values, and the next Add uses them.
         if (mAssignedList.SelectedItems.Count > 0)
         {
            UserRolePair pair = (UserRolePair)mAssignedList.SelectedItems[0].Tag;
            // Without this guard, selecting rows A (role X) and B (role Y) together would load X
            // into the combo, and the role handler would then overwrite B with X.
            mUpdating = true;
            try
            {
               mRoleCombo.SelectedItem = pair.Role;
               mPropagateCheckBox.Checked = pair.Propagate;
            }
            finally
            {
               mUpdating = false;
            }
         }
         UpdateButtons();
      }

      /// <summary>A role chosen applies to the selected users and groups.</summary>
      private void mRoleCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
         Role role = mRoleCombo.SelectedItem as Role;
         // The privilege tree follows the combo even while mUpdating is set, so it shows the
         // selected row's role.
         mPrivilegeControl.PrivIds = role == null ? null : role.Privilege;
         if (mUpdating)
         {
            return;
         }
         // The role goes to every selected row, not only the first one whose values the controls
         // show.
         foreach (ListViewItem item in mAssignedList.SelectedItems)
         {
            ((UserRolePair)item.Tag).Role = role;
            ShowPair(item);
         }
         UpdateButtons();
      }

      private void mPropagateCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         if (mUpdating)
         {
            return;
         }
         // Propagation does not affect any button, so UpdateButtons is not called here.
         foreach (ListViewItem item in mAssignedList.SelectedItems)
         {
            ((UserRolePair)item.Tag).Propagate = mPropagateCheckBox.Checked;
            ShowPair(item);
         }
      }

      private void mDirectoryCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
         UpdateButtons();
      }

      /// <summary>OK needs at least one user or group, each with a role.</summary>
      private void UpdateButtons()
      {
         // The value starts false when there are no rows, and each row can only clear it. For
         // example, rows with roles X and null give false, and OK is disabled.
         bool allHaveRoles = mAssignedList.Items.Count > 0;
         foreach (ListViewItem item in mAssignedList.Items)
         {
            allHaveRoles &= ((UserRolePair)item.Tag).Role != null;
         }
         okButton.Enabled = allHaveRoles;
         mAddButton.Enabled = mDirectoryCombo.SelectedItem != null;
         mRemoveButton.Enabled = mAssignedList.SelectedItems.Count > 0;
      }

      /// <summary>A user or group of the directory as the picker shows it.</summary>
      private class PrincipalItem
      {
         public readonly string Name;
         public readonly bool IsGroup;
         private readonly string mFullName;

         public PrincipalItem(Vmomi.UserSearchResult result)
         {
            Name = result.Principal;
            IsGroup = result.Group;
            mFullName = result.FullName;
         }

         public override string ToString()
         {
            string kind = Resource.GetString(IsGroup ? "Admin.FrmAclAdd.Group" : "Admin.FrmAclAdd.User");
            // This text is shown in the picker and in the row's Name column, as "name (kind)", or
            // "name - full name (kind)" when the full name is not empty.
            return String.IsNullOrEmpty(mFullName)
               ? String.Format("{0} ({1})", Name, kind)
               : String.Format("{0} - {1} ({2})", Name, mFullName, kind);
         }
      }

      /// <summary>
      /// The propagate box starts checked, so new rows propagate by default. OK and Cancel close
      /// the dialog only through their DialogResult.
      /// </summary>
      private void InitializeComponent()
      {
         this.mGroupBoxUsers = new GroupBox();
         this.mAssignedList = new ListView();
         this.mColumnName = new ColumnHeader();
         this.mColumnRole = new ColumnHeader();
         this.mColumnPropagate = new ColumnHeader();
         this.mDirectoryLabel = new Label();
         this.mDirectoryCombo = new ComboBox();
         this.mAddButton = new Button();
         this.mRemoveButton = new Button();
         this.mGroupBoxRole = new GroupBox();
         this.mRoleCombo = new ComboBox();
         this.mPropagateCheckBox = new CheckBox();
         this.mPrivilegeControl = new RolePrivilegeControl();
         this.okButton = new Button();
         this.cancelButton = new Button();
         this.mGroupBoxUsers.SuspendLayout();
         this.mGroupBoxRole.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGroupBoxUsers
         // 
         this.mGroupBoxUsers.Controls.Add(this.mAssignedList);
         this.mGroupBoxUsers.Controls.Add(this.mDirectoryLabel);
         this.mGroupBoxUsers.Controls.Add(this.mDirectoryCombo);
         this.mGroupBoxUsers.Controls.Add(this.mAddButton);
         this.mGroupBoxUsers.Controls.Add(this.mRemoveButton);
         this.mGroupBoxUsers.Location = new Point(8, 8);
         this.mGroupBoxUsers.Size = new Size(340, 360);
         this.mGroupBoxUsers.Name = "mGroupBoxUsers";
         this.mGroupBoxUsers.Text = Resource.GetString("Admin.FrmAclAdd.UsersAndGroups");
         // 
         // mAssignedList
         // 
         this.mColumnName.Text = Resource.GetString("Admin.FrmAclAdd.Name");
         this.mColumnName.Width = 150;
         this.mColumnRole.Text = Resource.GetString("Admin.FrmAclAdd.Role");
         this.mColumnRole.Width = 110;
         this.mColumnPropagate.Text = Resource.GetString("Admin.FrmAclAdd.Propagate");
         this.mColumnPropagate.Width = 64;
         this.mAssignedList.Columns.AddRange(new ColumnHeader[] { this.mColumnName, this.mColumnRole, this.mColumnPropagate });
         this.mAssignedList.FullRowSelect = true;
         this.mAssignedList.HideSelection = false;
         this.mAssignedList.Location = new Point(8, 20);
         this.mAssignedList.Size = new Size(324, 236);
         this.mAssignedList.View = View.Details;
         this.mAssignedList.Name = "mAssignedList";
         this.mAssignedList.TabIndex = 0;
         this.mAssignedList.SelectedIndexChanged += new EventHandler(this.mAssignedList_SelectedIndexChanged);
         // 
         // mDirectoryLabel
         // 
         this.mDirectoryLabel.Location = new Point(8, 264);
         this.mDirectoryLabel.Size = new Size(324, 16);
         this.mDirectoryLabel.Name = "mDirectoryLabel";
         this.mDirectoryLabel.Text = Resource.GetString("Admin.FrmAclAdd.Directory");
         // 
         // mDirectoryCombo
         // 
         this.mDirectoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mDirectoryCombo.Location = new Point(8, 282);
         this.mDirectoryCombo.Size = new Size(324, 21);
         this.mDirectoryCombo.Name = "mDirectoryCombo";
         this.mDirectoryCombo.TabIndex = 1;
         this.mDirectoryCombo.SelectedIndexChanged += new EventHandler(this.mDirectoryCombo_SelectedIndexChanged);
         // 
         // mAddButton
         // 
         this.mAddButton.Location = new Point(176, 312);
         this.mAddButton.Size = new Size(75, 23);
         this.mAddButton.Name = "mAddButton";
         this.mAddButton.Text = Resource.GetString("Admin.FrmAclAdd.Add");
         this.mAddButton.TabIndex = 2;
         this.mAddButton.Click += new EventHandler(this.mAddButton_Click);
         // 
         // mRemoveButton
         // 
         this.mRemoveButton.Location = new Point(257, 312);
         this.mRemoveButton.Size = new Size(75, 23);
         this.mRemoveButton.Name = "mRemoveButton";
         this.mRemoveButton.Text = Resource.GetString("Admin.FrmAclAdd.Remove");
         this.mRemoveButton.TabIndex = 3;
         this.mRemoveButton.Click += new EventHandler(this.mRemoveButton_Click);
         // 
         // mGroupBoxRole
         // 
         this.mGroupBoxRole.Controls.Add(this.mPrivilegeControl);
         this.mGroupBoxRole.Controls.Add(this.mPropagateCheckBox);
         this.mGroupBoxRole.Controls.Add(this.mRoleCombo);
         this.mGroupBoxRole.Location = new Point(356, 8);
         this.mGroupBoxRole.Size = new Size(300, 360);
         this.mGroupBoxRole.Name = "mGroupBoxRole";
         this.mGroupBoxRole.Text = Resource.GetString("Admin.FrmAclAdd.AssignedRole");
         // 
         // mRoleCombo
         // 
         this.mRoleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mRoleCombo.Location = new Point(8, 20);
         this.mRoleCombo.Size = new Size(284, 21);
         this.mRoleCombo.Name = "mRoleCombo";
         this.mRoleCombo.TabIndex = 4;
         this.mRoleCombo.SelectedIndexChanged += new EventHandler(this.mRoleCombo_SelectedIndexChanged);
         // 
         // mPrivilegeControl
         // 
         this.mPrivilegeControl.Location = new Point(8, 48);
         this.mPrivilegeControl.Size = new Size(284, 278);
         this.mPrivilegeControl.Name = "mPrivilegeControl";
         this.mPrivilegeControl.ReadOnly = true;
         this.mPrivilegeControl.TabStop = false;
         // 
         // mPropagateCheckBox
         // 
         this.mPropagateCheckBox.Checked = true;
         this.mPropagateCheckBox.Location = new Point(8, 332);
         this.mPropagateCheckBox.Size = new Size(284, 20);
         this.mPropagateCheckBox.Name = "mPropagateCheckBox";
         this.mPropagateCheckBox.Text = Resource.GetString("Admin.FrmAclAdd.PropagateToChildObjects");
         this.mPropagateCheckBox.TabIndex = 5;
         this.mPropagateCheckBox.CheckedChanged += new EventHandler(this.mPropagateCheckBox_CheckedChanged);
         // 
         // okButton
         // 
         this.okButton.DialogResult = DialogResult.OK;
         this.okButton.Location = new Point(500, 376);
         this.okButton.Size = new Size(75, 23);
         this.okButton.Name = "okButton";
         this.okButton.Text = Resource.GetString("Common.Util.OK");
         this.okButton.TabIndex = 6;
         // 
         // cancelButton
         // 
         this.cancelButton.DialogResult = DialogResult.Cancel;
         this.cancelButton.Location = new Point(581, 376);
         this.cancelButton.Size = new Size(75, 23);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Text = Resource.GetString("Common.Util.Cancel");
         this.cancelButton.TabIndex = 7;
         // 
         // FrmAclAdd
         // 
         this.AcceptButton = this.okButton;
         this.CancelButton = this.cancelButton;
         this.ClientSize = new Size(664, 408);
         this.Controls.Add(this.mGroupBoxUsers);
         this.Controls.Add(this.mGroupBoxRole);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.cancelButton);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FrmAclAdd";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("Admin.FrmAclAdd.Title");
         this.mGroupBoxUsers.ResumeLayout(false);
         this.mGroupBoxRole.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
