/*
 * Shows the host's groups in a list view whose rows are kept by ListViewGroupsLogic. Add, Edit,
 * Remove and Populate requests from the list view are routed to CreateGroup, EditSelectedGroup,
 * the remove handler and Populate. The groups editor must be attached before any of these run, and
 * the users editor only supplies the login names the edit form offers. Membership edits go to the
 * server one user at a time, and each success raises MembershipChanged. OnGroupChanged is the
 * opposite direction: it marks a group dirty and redraws its row.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;

namespace VpxClient.Host.UsersGroups.Forms
{
   /// <summary>
   /// The Groups tab of the users and groups view: the host's local groups with their ids and
   /// members. Groups are added, edited (their members) and removed through the groups editor;
   /// a change of a group's members is told to the users tab, and a user's change of groups
   /// refreshes the group here.
   /// </summary>
   public class UserControlGroups : ViewData
   {
      #region Declarations
      private ListViewGroups mListViewGroups;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExGID;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExGroup;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExUsers;
      /// <summary>
      /// Fills and updates the list rows; it is bound to the list view in the constructor and to
      /// the groups editor by AttachGroupsEditor.
      /// </summary>
      private ListViewGroupsLogic mListViewGroupsLogic = new ListViewGroupsLogic();
      /// <summary>
      /// Set once by AttachGroupsEditor; the create, edit, remove and OnGroupChanged paths call it
      /// without a null check, so it must be attached first.
      /// </summary>
      private IGroupsEditor mGroupsEditor = null;
      /// <summary>
      /// Optional: while null, GetUserNames returns an empty collection.
      /// </summary>
      private IUsersEditor mUsersEditor = null;
      #endregion

      /// <summary>
      /// Raised by CommitMembership once for each assign or unassign that succeeded.
      /// </summary>
      public event EventHandler MembershipChanged;

      #region Constructor
      public UserControlGroups()
      {
         InitializeComponent();

         // Single selection matches the edit and remove paths, which act on one selected group.
         this.mListViewGroups.MultiSelect = false;

         mListViewGroupsLogic.AttachListView(this.mListViewGroups);
         PrepareFilter();
         HookListViewEvents();
      }
      #endregion

      #region Public
      public bool Loading
      {
         get { return this.mListViewGroups.Loading; }
         set { this.mListViewGroups.Loading = value; }
      }

      public ListViewData GetListViewGroups()
      {
         return this.mListViewGroups;
      }

      public void AttachGroupsEditor(IGroupsEditor groupsEditor)
      {
         // The asserts expect exactly one attachment with a non-null editor. ManagePrivilege on
         // the list view is read only here, while the create and edit forms read it again each
         // time they open.
         VpxDebug.Assert(null == mGroupsEditor);
         VpxDebug.Assert(null != groupsEditor);

         this.mListViewGroupsLogic.AttachGroupsEditor(groupsEditor);
         this.mListViewGroups.ManagePrivilege = groupsEditor.CheckManageGroupsPrivilege();
         mGroupsEditor = groupsEditor;
      }

      public void AttachUsersEditor(IUsersEditor usersEditor)
      {
         VpxDebug.Assert(null == mUsersEditor);
         VpxDebug.Assert(null != usersEditor);

         mUsersEditor = usersEditor;
      }

      public void Populate()
      {
         mListViewGroupsLogic.Populate();
      }

      public IGroupInfo GetSelectedGroup()
      {
         return mListViewGroupsLogic.GetSelectedGroup();
      }

      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         // Without ignoreFocus, the selection is returned only while the list has focus; otherwise
         // the result is null.
         if (ignoreFocus || this.mListViewGroups.Focused)
         {
            return this.mListViewGroups.GetSelection();
         }
         return null;
      }

      public override bool DoRemove()
      {
         try
         {
            // The handler catches and shows its own exceptions, so this returns true even when
            // nothing was selected or the user answered No.
            this.mListViewGroups_CommandRemove(null, null);
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
            return false;
         }
         return true;
      }

      /// <summary>
      /// A user's groups changed: the sender is the group's name, whose members are read again.
      /// </summary>
      public void OnGroupChanged(object group, EventArgs args)
      {
         string groupName = group as string;
         // A name the editor doesn't find is ignored. IsDirty is set before UpdateGroupItem so
         // that the row is rebuilt from fresh data.
         IGroupInfo groupInfo = mGroupsEditor.FindGroupInfo(groupName);
         if (groupInfo != null)
         {
            groupInfo.IsDirty = true;
            mListViewGroupsLogic.UpdateGroupItem(groupInfo);
         }
      }

      public void CreateGroup()
      {
         // The form receives this blank template (id 0, empty names), and the same object then
         // goes to CreateGroup, so whatever the form sets on it reaches the server.
         IGroupInfo groupInfo = new GroupInfo(0, string.Empty, string.Empty, null);
         using (FormEditGroup frm = new FormEditGroup(groupInfo, GetUserNames(), false))
         {
            frm.ManagePrivilege = mGroupsEditor.CheckManageGroupsPrivilege();
            if (DialogResult.OK == frm.ShowDialog())
            {
               // The group must exist on the server before members can join it. The returned
               // record, not the template, is used from here on.
               IGroupInfo created = mGroupsEditor.CreateGroup(groupInfo, null);
               // A null result skips membership and the list row, so no row appears for the group.
               if (created != null)
               {
                  CommitMembership(created, frm.UsersToRemove, frm.UsersToAdd);
                  mListViewGroupsLogic.CreateGroupItem(created);
                  mListViewGroupsLogic.SetSelectedGroup(created);
               }
            }
         }
      }

      public void EditSelectedGroup()
      {
         IGroupInfo groupInfo = GetSelectedGroup();
         if (groupInfo == null)
         {
            return;
         }
         using (FormEditGroup frm = new FormEditGroup(groupInfo, GetUserNames(), true))
         {
            frm.ManagePrivilege = mGroupsEditor.CheckManageGroupsPrivilege();
            if (DialogResult.OK == frm.ShowDialog())
            {
               CommitMembership(groupInfo, frm.UsersToRemove, frm.UsersToAdd);
            }
         }
         // Runs even when the dialog was cancelled, redrawing the row from groupInfo as it now
         // stands.
         mListViewGroupsLogic.UpdateGroupItem(groupInfo);
      }
      #endregion

      #region Implementation
      private void PrepareFilter()
      {
         ColumnHeaderCollection cols = new ColumnHeaderCollection();

         // The text filter matches on the id and group name columns.
         cols.Add(this.columnHeaderExGID);
         cols.Add(this.columnHeaderExGroup);

         // The filter columns are set before the base class builds the filter control for this
         // list view.
         this.mListViewGroups.DefaultFilterColumns = cols;
         this.mListViewGroups.CacheFilteredItems = true;

         base.CreateFilterControl(this.mListViewGroups);
      }

      private void HookListViewEvents()
      {
         // Double-click is wired separately, in InitializeComponent.
         this.mListViewGroups.Populate += new EventHandler(this.mListViewGroups_Populate);
         this.mListViewGroups.CommandAdd += new EventHandler(this.mListViewGroups_CommandAdd);
         this.mListViewGroups.CommandEdit += new EventHandler(this.mListViewGroups_CommandEdit);
         this.mListViewGroups.CommandRemove += new EventHandler(this.mListViewGroups_CommandRemove);
      }

      /// <summary>The login names of the known users, which a group's members are checked against.</summary>
      private StringCollection GetUserNames()
      {
         // Returns an empty collection rather than null, so the form always gets a list.
         StringCollection users = new StringCollection();
         if (null != mUsersEditor)
         {
            foreach (IUserInfo userInfo in mUsersEditor.GetUsers())
            {
               users.Add(userInfo.LoginName);
            }
         }
         return users;
      }

      /// <summary>
      /// Removals run before additions. Each user has its own try block, so one failed change is
      /// reported and the rest still go through. The event fires only for changes that succeeded.
      /// </summary>
      private void CommitMembership(IGroupInfo groupInfo, ICollection usersToRemove, ICollection usersToAdd)
      {
         // Example: remove {a}, add {b}. First a is unassigned and an event fires for a, then b is
         // assigned and an event fires for b. If assigning b throws, the error is shown, and a's
         // change and event still stand.
         foreach (string user in usersToRemove)
         {
            try
            {
               mGroupsEditor.UnassignUserFromGroup(user, groupInfo.GroupName);
               FireMembershipChanged(user);
            }
            catch (Exception e)
            {
               Dialogs.ShowException(e, Resource.GetString("Forms.UserControlGroups.AddOrRemove"));
            }
         }
         foreach (string user in usersToAdd)
         {
            try
            {
               mGroupsEditor.AssignUserToGroup(user, groupInfo.GroupName);
               FireMembershipChanged(user);
            }
            catch (Exception e)
            {
               Dialogs.ShowException(e, Resource.GetString("Forms.UserControlGroups.AddOrRemove"));
            }
         }
         // Set whatever the outcome, so the following UpdateGroupItem or CreateGroupItem reads the
         // members the server really has.
         groupInfo.IsDirty = true;
      }

      private void FireMembershipChanged(string user)
      {
         // With no subscribers the delegate is null.
         if (null != MembershipChanged)
         {
            // Listeners receive the user's login name as the sender.
            MembershipChanged(user, EventArgs.Empty);
         }
      }

      private void mListViewGroups_Populate(object sender, EventArgs e)
      {
         // A refresh request from the list view reloads every row through the logic object.
         this.Populate();
      }

      private void mListViewGroups_CommandAdd(object sender, EventArgs e)
      {
         try
         {
            this.CreateGroup();
         }
         catch (Exception ex)
         {
            // Each command handler shows its error under a title for its own action.
            Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlGroups.AddGroup"));
         }
      }

      private void mListViewGroups_CommandEdit(object sender, EventArgs e)
      {
         try
         {
            this.EditSelectedGroup();
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlGroups.EditGroup"));
         }
      }

      private void mListViewGroups_CommandRemove(object sender, EventArgs e)
      {
         try
         {
            // With nothing selected there is no prompt and no change.
            IGroupInfo groupInfo = GetSelectedGroup();
            if (groupInfo != null)
            {
               // The localized question has the group name inserted into its format slot.
               string message = string.Format(Resource.GetString("Forms.UserControlGroups.WantToRemoveGroup"), groupInfo.GroupName);
               if (DialogResult.Yes == Dialogs.ShowYesNoQs(message, Resource.GetString("Forms.UserControlGroups.RemoveGroup")))
               {
                  // The server removal comes first. If it throws, the row stays in the list.
                  mGroupsEditor.RemoveGroup(groupInfo);
                  mListViewGroupsLogic.RemoveGroupItem(groupInfo);
               }
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlGroups.RemoveGroup"));
         }
      }

      /// <summary>
      /// Unlike the command handlers, this calls EditSelectedGroup directly, so its exceptions are
      /// not caught here.
      /// </summary>
      private void mListViewGroups_DoubleClick(object sender, EventArgs e)
      {
         this.EditSelectedGroup();
      }

      /// <summary>
      /// Builds three columns 60, 120 and 240 wide, each added to both Columns and ColumnsEx. The
      /// list view fills the control, and its own delete key handling is turned off.
      /// </summary>
      private void InitializeComponent()
      {
         this.mListViewGroups = new ListViewGroups();
         this.columnHeaderExGID = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderExGroup = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderExUsers = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // columnHeaderExGID
         // 
         this.columnHeaderExGID.Text = Resource.GetString("Forms.UserControlGroups.GID");
         this.columnHeaderExGID.Width = 60;
         this.columnHeaderExGID.WidthEx = 60;
         // 
         // columnHeaderExGroup
         // 
         this.columnHeaderExGroup.Text = Resource.GetString("Forms.UserControlGroups.Group");
         this.columnHeaderExGroup.Width = 120;
         this.columnHeaderExGroup.WidthEx = 120;
         // 
         // columnHeaderExUsers
         // 
         this.columnHeaderExUsers.Text = Resource.GetString("Forms.UserControlGroups.Users");
         this.columnHeaderExUsers.Width = 240;
         this.columnHeaderExUsers.WidthEx = 240;
         // 
         // mListViewGroups
         // 
         this.mListViewGroups.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderExGID,
            this.columnHeaderExGroup,
            this.columnHeaderExUsers});
         this.mListViewGroups.ColumnsEx.Add(this.columnHeaderExGID);
         this.mListViewGroups.ColumnsEx.Add(this.columnHeaderExGroup);
         this.mListViewGroups.ColumnsEx.Add(this.columnHeaderExUsers);
         this.mListViewGroups.BackColor = System.Drawing.Color.White;
         this.mListViewGroups.BorderStyle = BorderStyle.None;
         this.mListViewGroups.Dock = DockStyle.Fill;
         this.mListViewGroups.EnableContextMenu = true;
         this.mListViewGroups.EnableDelete = false;
         this.mListViewGroups.FullRowSelect = true;
         this.mListViewGroups.Name = "mListViewGroups";
         this.mListViewGroups.View = View.Details;
         this.mListViewGroups.DoubleClick += new EventHandler(this.mListViewGroups_DoubleClick);
         // 
         // UserControlGroups
         // 
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Controls.Add(this.mListViewGroups);
         this.Name = "UserControlGroups";
         this.ResumeLayout(false);
      }
      #endregion
   }
}
