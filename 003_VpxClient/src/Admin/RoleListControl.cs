/*
 * Shows the server's roles in a one-column list under a bold title, with RolesListView building
 * each row from a role and sending in-place renames, deletes and menu actions to Authorization.
 * Callers call Init to set the title and FillRoleList to load rows, then read or set SelectedRole.
 * Each row's tag holds its Role, which SelectedRole, SelectRole, the double click and the rename
 * all read back through GetItemTag. SelectedRoleChanged is raised from the list's own selection
 * change.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.UICommands;
using VpxClientCommon.Util;
using Role = Vmomi.AuthorizationManager.Role;

namespace VpxClient.Admin
{
   /// <summary>
   /// The roles pane of the Roles view: a titled list of the server's roles, one row a role by
   /// its label. A role is renamed in place, removed with the list's delete, edited on double
   /// click, and the role context menu opens on a right click.
   /// </summary>
   public class RoleListControl : UserControl
   {
      #region Declarations
      private RolesListView mRolesList;
      private EvteTo.CustomControls.ColumnHeaderEx mRoleColumn;
      private Label mTitleLabel;
      #endregion

      /// <summary>
      /// Raised with the list's EventArgs on every selected-index change, so it also fires when the
      /// selection is cleared.
      /// </summary>
      public event EventHandler SelectedRoleChanged;

      #region Constructor
      public RoleListControl()
      {
         InitializeComponent();
      }
      #endregion

      #region Public
      public void Init()
      {
         mTitleLabel.Text = Resource.GetString("Admin.RoleListControl.Roles");
      }

      /// <summary>The list of the roles.</summary>
      public ListViewEx RolesList
      {
         get { return mRolesList; }
      }

      /// <summary>The selected role, or null; setting it selects that role's row.</summary>
      public Role SelectedRole
      {
         get
         {
            if (mRolesList == null || mRolesList.SelectedItems.Count == 0)
            {
               return null;
            }
            // With several rows selected, this is the role of the first selected row.
            return mRolesList.GetItemTag(mRolesList.SelectedItems[0]) as Role;
         }
         set
         {
            if (mRolesList == null)
            {
               return;
            }
            if (value == null)
            {
               mRolesList.RemoveSelections();
            }
            else
            {
               // Selection goes by label, so any role object with the same label as a row selects
               // that row.
               SelectRole(value.Info.Label);
            }
         }
      }

      /// <summary>Replaces the rows with the roles, in the server's order.</summary>
      public void FillRoleList(Vmomi.AuthorizationManager.RoleArray roles)
      {
         // EndUpdate sits in the finally block so drawing resumes even when a row fails to add.
         mRolesList.BeginUpdate();
         try
         {
            mRolesList.RemoveItems(true);
            if (roles != null)
            {
               foreach (Role role in roles)
               {
                  // The role is both the row's tag and the object AddSubItems builds the row from.
                  mRolesList.AddItem(role, role);
               }
            }
         }
         finally
         {
            mRolesList.EndUpdate();
         }
      }

      /// <summary>Selects the role with the label; nothing changes when no role has it.</summary>
      public void SelectRole(string label)
      {
         // The first row with a matching label wins; the column allows duplicate text, so a later
         // row with the same label is never selected here.
         foreach (ListViewItem item in mRolesList.Items)
         {
            Role role = mRolesList.GetItemTag(item) as Role;
            if (role != null && role.Info.Label == label)
            {
               mRolesList.SelectItem(role);
               return;
            }
         }
      }

      public void SelectFirstRole()
      {
         // An empty list leaves the selection unchanged.
         if (mRolesList.Items.Count > 0)
         {
            mRolesList.SelectItem(mRolesList.GetItemTag(mRolesList.Items[0]));
         }
      }
      #endregion

      #region Implementation
      private void mRolesList_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (SelectedRoleChanged != null)
         {
            SelectedRoleChanged(this, e);
         }
      }

      private void mRolesList_DoubleClick(object sender, EventArgs e)
      {
         Role role = SelectedRole;
         // A double click with several rows selected opens no editor.
         if (role != null && mRolesList.SelectedItems.Count == 1)
         {
            Authorization.EditRoleFromUI(role);
         }
      }

      /// <summary>
      /// Renamed text is capped at 80 characters, and the rename, delete and context-menu handlers
      /// are switched on here.
      /// </summary>
      private void InitializeComponent()
      {
         this.mRolesList = new RolesListView();
         this.mRoleColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mTitleLabel = new Label();
         this.SuspendLayout();
         // 
         // mRoleColumn
         // 
         this.mRoleColumn.Text = Resource.GetString("Admin.RoleListControl.RoleName");
         this.mRoleColumn.Width = 220;
         this.mRoleColumn.CanEdit = true;
         this.mRoleColumn.AllowDuplicateText = true;
         // 
         // mRolesList
         // 
         this.mRolesList.Columns.Add(this.mRoleColumn);
         this.mRolesList.ColumnsEx.Add(this.mRoleColumn);
         this.mRolesList.Dock = DockStyle.Fill;
         this.mRolesList.BorderStyle = BorderStyle.None;
         this.mRolesList.FullRowSelect = true;
         this.mRolesList.HideSelection = false;
         this.mRolesList.View = View.Details;
         this.mRolesList.EnableRename = true;
         this.mRolesList.EnableDelete = true;
         this.mRolesList.EnableContextMenu = true;
         this.mRolesList.MaxLengthInlineEditing = 80;
         this.mRolesList.Name = "mRolesList";
         this.mRolesList.SelectedIndexChanged += new EventHandler(this.mRolesList_SelectedIndexChanged);
         this.mRolesList.DoubleClick += new EventHandler(this.mRolesList_DoubleClick);
         // 
         // mTitleLabel
         // 
         this.mTitleLabel.Dock = DockStyle.Top;
         this.mTitleLabel.Height = 20;
         this.mTitleLabel.Font = new Font(this.Font, FontStyle.Bold);
         this.mTitleLabel.Name = "mTitleLabel";
         // 
         // RoleListControl
         // 
         this.Controls.Add(this.mRolesList);
         this.Controls.Add(this.mTitleLabel);
         this.Name = "RoleListControl";
         this.Size = new Size(240, 300);
         this.ResumeLayout(false);
      }
      #endregion
   }

   /// <summary>
   /// The list of roles: a role's label is its row; renaming goes to the server, removing asks
   /// through the role commands, and the role context menu is the inventory's.
   /// </summary>
   internal class RolesListView : ListViewEx
   {
      public override bool AddSubItems(ListViewItem item, object obj)
      {
         Role role = obj as Role;
         if (role == null)
         {
            // Returning false for anything that is not a Role adds no row for it.
            return false;
         }
         // The label is both the editable text of column 0 and the item's own text.
         TextObject t = AddTextSubItem(item, role, 0, role.Info.Label);
         item.Text = role.Info.Label;
         return true;
      }

      /// <summary>Only a role that isn't a system role can be renamed.</summary>
      public override bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag)
      {
         return Authorization.CanRenameRole(GetItemTag(item) as Role);
      }

      /// <summary>Renames the role on the server; an empty or taken name is refused.</summary>
      public override bool OnEndEdit(ListViewItem item, string text, object tag)
      {
         Role role = GetItemTag(item) as Role;
         if (role == null)
         {
            return false;
         }
         // The text is trimmed before comparing, so typing " Admin " over "Admin" counts as
         // unchanged and makes no server call.
         string name = text == null ? String.Empty : text.Trim();
         if (name == role.Info.Label)
         {
            return false;
         }
         if (name.Length == 0)
         {
            Dialogs.ShowError(Resource.GetString("Authorization.RoleNameEmpty"), Resource.GetString("ErrorDialogTitle"));
            return false;
         }
         if (Authorization.RoleExists(name))
         {
            Dialogs.ShowError(Resource.GetString("Authorization.DuplicateRoleNameError"), Resource.GetString("Common.Util.Error"));
            return false;
         }
         try
         {
            Role renamed = Authorization.RenameRole(role.RoleId, name);
            // A null result keeps the old tag and fails the edit; only a real rename replaces the
            // tag and raises the role-edited notice.
            if (renamed != null)
            {
               SetItemTag(item, renamed);
               Authorization.FireRoleEdited(renamed);
            }
            return renamed != null;
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
            return false;
         }
      }

      /// <summary>Removes the selected roles through the role commands, which ask first.</summary>
      public override bool DoDelete()
      {
         ArrayList roles = GetSelection();
         // With nothing selected, nothing is deleted.
         if (roles.Count == 0)
         {
            return false;
         }
         foreach (Role role in roles)
         {
            // One role that can't be deleted stops the whole delete, so none of the selected roles
            // is removed.
            if (!Authorization.CanDeleteRole(role))
            {
               return false;
            }
         }
         Authorization.DeleteRoleMulti(roles);
         return true;
      }

      public override void DoContextMenu(ListViewItem item, Point pt)
      {
         ArrayList selection = GetSelection();
         if (selection != null)
         {
            InventoryContextMenus menuClass = new InventoryContextMenus(selection, true);
            // The menu's rename starts in-place editing, which then passes through OnBeginEdit and
            // OnEndEdit like any other rename.
            menuClass.RoleRename.Click += delegate { DoRename(); };
            menuClass.ShowRoleMenu(pt);
         }
      }

      public override void DoDefaultContextMenu(Point pt)
      {
         // A click on empty space opens the role menu with an empty selection.
         InventoryContextMenus menuClass = new InventoryContextMenus(new ArrayList(), true);
         menuClass.ShowRoleMenu(pt);
      }
   }
}
