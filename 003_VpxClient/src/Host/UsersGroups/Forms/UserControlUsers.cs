/*
 * Shows user accounts in a filterable list view and lets the user add, edit and remove them
 * through an attached users editor. The constructor connects the list view to a ListViewUsersLogic
 * helper that holds the rows, sets up the filter, and subscribes the list's Populate, Add, Edit
 * and Remove commands to handlers here. AttachUsersEditor and AttachGroupsEditor should be called
 * once before any command runs: server calls go through mUsersEditor, and the groups offered in
 * the edit dialog come from mGroupsEditor. Each group a user joins or leaves, or belonged to when
 * removed, is announced through MembershipChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteTo.CustomControls;
using System.Resources;
using System.ComponentModel;
using VpxClientCommon.Util;
using VpxClientCommon;
using VpxClient.Common.Localization;

namespace VpxClient.Host.UsersGroups.Forms {
   public class UserControlUsers : ViewData {
      private ListViewUsers mListViewUsers;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExUser;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExUID;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExName;
      /// <summary>
      /// Created with the control and attached to the list view in the constructor; it is never
      /// reassigned, so GetSelectedUser reaches it in every case shown.
      /// </summary>
      private ListViewUsersLogic mListViewUsersLogic = new ListViewUsersLogic();
      /// <summary>
      /// Stays null until AttachUsersEditor runs; CreateUser, EditSelectedUser, OnUserChanged and
      /// the remove handler use it without a null check.
      /// </summary>
      private IUsersEditor mUsersEditor = null;
      private IGroupsEditor mGroupsEditor = null;

      /// <summary>
      /// Raised with the group name string as the sender and EventArgs.Empty, so listeners must
      /// cast the sender to string, not to this control.
      /// </summary>
      public event EventHandler MembershipChanged;

      public UserControlUsers() {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         // With one row selectable at a time, edit and remove act on a single user.
         this.mListViewUsers.MultiSelect = false;

         mListViewUsersLogic.AttachListView(this.mListViewUsers);
         PrepareFilter();
         HookListViewEvents();

      }   

      public bool Loading {
         get {
            return this.mListViewUsers.Loading;
         }
         set {
            this.mListViewUsers.Loading = value;
         }
      }

      /// <summary>
      /// Only the UID and user columns become default filter columns; the full name column is left
      /// out.
      /// </summary>
      private void PrepareFilter() {
         ColumnHeaderCollection cols = new ColumnHeaderCollection();
         
         cols.Add(this.columnHeaderExUID);
         cols.Add(this.columnHeaderExUser);

         this.mListViewUsers.DefaultFilterColumns = cols;
         this.mListViewUsers.CacheFilteredItems = true;

         base.CreateFilterControl(this.mListViewUsers);
      }
   
      public ListViewData GetListViewUsers() {
         return this.mListViewUsers;
      }

      private void HookListViewEvents() {
         // Unhooking first lets this run more than once without doubled handlers: -= with an equal
         // delegate removes the earlier one, and does nothing if none is subscribed.
         UnhookListViewEvents();
         this.mListViewUsers.Populate += new System.EventHandler(this.mListViewUsers_Populate);
         this.mListViewUsers.CommandAdd += new EventHandler(mListViewUsers_CommandAdd);
         this.mListViewUsers.CommandEdit += new EventHandler(mListViewUsers_CommandEdit);
         this.mListViewUsers.CommandRemove += new EventHandler(mListViewUsers_CommandRemove);
      }

      private void UnhookListViewEvents() {
         this.mListViewUsers.Populate -= new System.EventHandler(this.mListViewUsers_Populate);
         this.mListViewUsers.CommandAdd -= new EventHandler(mListViewUsers_CommandAdd);
         this.mListViewUsers.CommandEdit -= new EventHandler(mListViewUsers_CommandEdit);
         this.mListViewUsers.CommandRemove -= new EventHandler(mListViewUsers_CommandRemove);
      }

      public void AttachUsersEditor(IUsersEditor usersEditor) {
         VpxDebug.Assert(null == mUsersEditor);         
         VpxDebug.Assert(null != usersEditor);

         this.mListViewUsersLogic.AttachUsersEditor(usersEditor);
         // The privilege is read once, here; later changes on the server are not picked up until
         // another editor is attached.
         this.mListViewUsers.ManagePrivilege = usersEditor.CheckManageUsersPrivilege();
         mUsersEditor = usersEditor;
      }

      public void AttachGroupsEditor(IGroupsEditor groupsEditor) {
         VpxDebug.Assert(null == mGroupsEditor);
         VpxDebug.Assert(null != groupsEditor);

         mGroupsEditor = groupsEditor;
      }

      public void Populate() {
         mListViewUsersLogic.Populate();
      }

      /// <summary>
      /// Returns null when the list lacks focus and ignoreFocus is false, so a caller acting on the
      /// focused view skips this one.
      /// </summary>
      public override System.Collections.ArrayList GetCurrSelectionObject(bool ignoreFocus) {
         if (ignoreFocus || this.mListViewUsers.Focused) {
            return this.mListViewUsers.GetSelection();
         } else {
            return null;
         }
      }

      /// <summary>
      /// Returns true even when nothing was selected, the user answered No, or removal failed,
      /// since the handler catches and shows its own errors.
      /// </summary>
      public override bool DoRemove() {
         try {
            this.mListViewUsers_CommandRemove(null, null);
         } catch (Exception e) {
            Dialogs.ShowException(e);
            return false;
         }
         return true;
      }

      public IUserInfo GetSelectedUser() {
         if (mListViewUsersLogic != null) {
            return mListViewUsersLogic.GetSelectedUserInfo();
         } else {
            return null;
         }
      }

      public void CreateUser() {
         // A blank record with ID 0 that the dialog fills in; false is passed where
         // EditSelectedUser passes true.
         IUserInfo userInfo = new UserInfo(0, string.Empty, string.Empty, null);
         using (FormEditUser frm = new FormEditUser(userInfo, GetGroups(), false)) {
            frm.AttachUsersEditor(mUsersEditor);
            if (DialogResult.OK == frm.ShowDialog()) {
               try {
                  // The editor's returned record replaces the local one and is what membership and
                  // the list row use; if this throws, no groups change and no row is added.
                  userInfo = mUsersEditor.CreateUser(userInfo, frm.Password);
                  CommitGroupMembership(userInfo, frm.GroupsToRemove, frm.GroupsToAdd);
                  mListViewUsersLogic.AddUserInfo(userInfo);
               } catch (Vmomi.Fault.InvalidArgument) {
                  Dialogs.ShowError(Resource.GetString("Forms.UserControlUsers.UsernamePassword"), Resource.GetString("Forms.UserControlUsers.CreateUser"));
               } catch (Vmomi.Fault.SystemError) {
                  Dialogs.ShowError(Resource.GetString("Forms.UserControlUsers.UsernamePassword"), Resource.GetString("Forms.UserControlUsers.CreateUser"));
               } catch (Exception ex) {
                  Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlUsers.CreateUser"));
               }
            }
         }
      }

      public void EditSelectedUser() {
         try {
            IUserInfo userInfo = GetSelectedUser();

            if (userInfo != null) {
               // The record is read again from the server; a null result means it no longer
               // exists, so the stale row is dropped before the error is shown.
               IUserInfo newUserInfo = mUsersEditor.RefetchUser(userInfo);
               if (newUserInfo == null) {
                  mListViewUsersLogic.RemoveUserInfo(userInfo);
                  Dialogs.ShowError(Resource.GetString("Forms.UserControlUsers.RecordDoesNotExist"));
                  return;
               }

               ICollection groups = GetGroups();
               using (FormEditUser frm = new FormEditUser(newUserInfo, groups, true)) {
                  frm.AttachUsersEditor(mUsersEditor);
                  if (DialogResult.OK == frm.ShowDialog()) {
                     // If the update throws, group changes are skipped, the row is not refreshed
                     // and the outer catch shows the error.
                     newUserInfo = mUsersEditor.UpdateUser(newUserInfo, frm.Password);
                     CommitGroupMembership(newUserInfo, frm.GroupsToRemove, frm.GroupsToAdd);
                  }
               }
               // Runs even when the dialog was cancelled, so the row still takes the refetched
               // data.
               mListViewUsersLogic.UpdateUserRecord(newUserInfo);
            }
         } catch (Exception e) {
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// The sender should be the login name; any other type becomes null through as and is passed
      /// to FindUserInfo, and an unknown user changes nothing.
      /// </summary>
      public void OnUserChanged(object user, EventArgs agrs) {
         string userName = user as string;
         IUserInfo userInfo = mUsersEditor.FindUserInfo(userName);
         if (userInfo != null) {
               mListViewUsersLogic.UpdateUserRecord(userInfo);
         }
      }

      /// <summary>
      /// Removals run before additions, each group in its own try, so one failure doesn't stop the
      /// rest and the event fires only for groups that succeeded. Example: remove {A}, add {B, C},
      /// B fails: events for A and C, one error dialog.
      /// </summary>
      private void CommitGroupMembership(IUserInfo userInfo, ICollection groupsToRemove, ICollection groupsToAdd) {

         foreach (string group in groupsToRemove) {
            try {
               mUsersEditor.DetachGroup(userInfo, group);
               FireMembershipChanged(userInfo, group);
            } catch (Exception e) {
               Dialogs.ShowException(e, Resource.GetString("Forms.UserControlUsers.AddOrRemove"));
            }
         }

         foreach (string group in groupsToAdd) {
            try {
               mUsersEditor.AttachGroup(userInfo, group);
               FireMembershipChanged(userInfo, group);
            } catch (Exception e) {
               Dialogs.ShowException(e, Resource.GetString("Forms.UserControlUsers.AddOrRemove"));
            }
         }
      }

      /// <summary>
      /// Without a groups editor, a debug assert fires and an empty list is returned, so the dialog
      /// offers no groups.
      /// </summary>
      private ICollection GetGroups() {
         if (null != mGroupsEditor) {
            return mGroupsEditor.GetGroups();
         }
         VpxDebug.Assert(false);
         return new System.Collections.ArrayList();
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlUsers));
         this.mListViewUsers = new VpxClient.Host.UsersGroups.Forms.ListViewUsers();
         this.columnHeaderExUID = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderExUser = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderExName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         //
         // mListViewUsers
         //
         this.mListViewUsers.AccessibleDescription = resources.GetString("mListViewUsers.AccessibleDescription");
         this.mListViewUsers.AccessibleName = resources.GetString("mListViewUsers.AccessibleName");
         this.mListViewUsers.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mListViewUsers.Alignment")));
         this.mListViewUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mListViewUsers.Anchor")));
         this.mListViewUsers.AntiAliasedText = false;
         this.mListViewUsers.AutoResizeVertical = false;
         this.mListViewUsers.AutoSize = false;
         this.mListViewUsers.BackColor = System.Drawing.Color.White;
         this.mListViewUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mListViewUsers.BackgroundImage")));
         this.mListViewUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mListViewUsers.CacheFilteredItems = true;
         this.mListViewUsers.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mListViewUsers.CenterDraw = true;
         this.mListViewUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                          this.columnHeaderExUID,
                                                                                          this.columnHeaderExUser,
                                                                                          this.columnHeaderExName});
         this.mListViewUsers.ColumnsEx.Add(this.columnHeaderExUID);
         this.mListViewUsers.ColumnsEx.Add(this.columnHeaderExUser);
         this.mListViewUsers.ColumnsEx.Add(this.columnHeaderExName);
         this.mListViewUsers.DefaultFilterColumns = null;
         this.mListViewUsers.DefaultShowFiltering = false;
         this.mListViewUsers.DesignProp = true;
         this.mListViewUsers.DisplayMessage = "";
         this.mListViewUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mListViewUsers.Dock")));
         this.mListViewUsers.DoubleBuffer = true;
         this.mListViewUsers.DrawGrid = false;
         this.mListViewUsers.EnableContextMenu = true;
         this.mListViewUsers.Enabled = ((bool)(resources.GetObject("mListViewUsers.Enabled")));
         this.mListViewUsers.EnableDelete = false;
         this.mListViewUsers.EnableDrag = true;
         this.mListViewUsers.EnableRename = true;
         this.mListViewUsers.EnableSetRedraw = true;
         this.mListViewUsers.EnableSubitemSelection = false;
         this.mListViewUsers.EndDrag = false;
         this.mListViewUsers.EndTrack = false;
         this.mListViewUsers.EscapeEdit = false;
         this.mListViewUsers.Filtered = false;
         this.mListViewUsers.Font = ((System.Drawing.Font)(resources.GetObject("mListViewUsers.Font")));
         this.mListViewUsers.FullRowSelect = true;
         this.mListViewUsers.HeaderColumnsWidthProp = "";
         this.mListViewUsers.HeaderControlHeight = 17;
         this.mListViewUsers.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Flat;
         this.mListViewUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mListViewUsers.ImeMode")));
         this.mListViewUsers.InsertItems = false;
         this.mListViewUsers.IntegralHeight = false;
         this.mListViewUsers.ItemHeight = 17;
         this.mListViewUsers.LabelWrap = ((bool)(resources.GetObject("mListViewUsers.LabelWrap")));
         this.mListViewUsers.Loading = false;
         this.mListViewUsers.Location = ((System.Drawing.Point)(resources.GetObject("mListViewUsers.Location")));
         this.mListViewUsers.Name = "mListViewUsers";
         this.mListViewUsers.OwnerDraw = false;
         this.mListViewUsers.Path = "";
         this.mListViewUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mListViewUsers.RightToLeft")));
         this.mListViewUsers.SavePropWhenDestroyed = false;
         this.mListViewUsers.SavePropWhenModified = true;
         this.mListViewUsers.Size = ((System.Drawing.Size)(resources.GetObject("mListViewUsers.Size")));
         this.mListViewUsers.SortedColumnProp = "";
         this.mListViewUsers.SubitemSelectionIndex = -1;
         this.mListViewUsers.TabIndex = ((int)(resources.GetObject("mListViewUsers.TabIndex")));
         this.mListViewUsers.Text = resources.GetString("mListViewUsers.Text");
         this.mListViewUsers.UseHeaderFont = true;
         this.mListViewUsers.View = System.Windows.Forms.View.Details;
         this.mListViewUsers.Visible = ((bool)(resources.GetObject("mListViewUsers.Visible")));
         this.mListViewUsers.DoubleClick += new System.EventHandler(this.mListViewUsers_DoubleClick);
         //
         // columnHeaderExUID
         //
         this.columnHeaderExUID.AllowDuplicateText = true;
         this.columnHeaderExUID.AntiAliasedText = false;
         this.columnHeaderExUID.CanDrag = true;
         this.columnHeaderExUID.CanEdit = false;
         this.columnHeaderExUID.CanResize = true;
         this.columnHeaderExUID.CanSort = true;
         this.columnHeaderExUID.ColumnImage = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExUID.ColumnImageCount = 1;
         this.columnHeaderExUID.ColumnImageCountEx = 1;
         this.columnHeaderExUID.ColumnImageEx = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExUID.ColumnStyle = EvteTo.CustomControls.ColumnStyle.StringTypeNumLink;
         this.columnHeaderExUID.Custom = false;
         this.columnHeaderExUID.Disabled = false;
         this.columnHeaderExUID.HeaderImage = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExUID.Hidden = false;
         this.columnHeaderExUID.ImageOffset = 4;
         this.columnHeaderExUID.IntegralHeight = false;
         this.columnHeaderExUID.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderExUID.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderExUID.LinkLabel = false;
         this.columnHeaderExUID.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderExUID.Tag = null;
         this.columnHeaderExUID.Text = resources.GetString("columnHeaderExUID.Text");
         this.columnHeaderExUID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderExUID.TextAlign")));
         this.columnHeaderExUID.TextBoxType = EvteTo.CustomControls.TextBoxType.normal;
         this.columnHeaderExUID.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderExUID.ValidateValue = false;
         this.columnHeaderExUID.Width = ((int)(resources.GetObject("columnHeaderExUID.Width")));
         this.columnHeaderExUID.WidthEx = 60;
         //
         // columnHeaderExUser
         //
         this.columnHeaderExUser.AllowDuplicateText = true;
         this.columnHeaderExUser.AntiAliasedText = false;
         this.columnHeaderExUser.CanDrag = true;
         this.columnHeaderExUser.CanEdit = false;
         this.columnHeaderExUser.CanResize = true;
         this.columnHeaderExUser.CanSort = true;
         this.columnHeaderExUser.ColumnImage = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExUser.ColumnImageCount = 1;
         this.columnHeaderExUser.ColumnImageCountEx = 1;
         this.columnHeaderExUser.ColumnImageEx = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExUser.ColumnStyle = EvteTo.CustomControls.ColumnStyle.StringTypeText;
         this.columnHeaderExUser.Custom = false;
         this.columnHeaderExUser.Disabled = false;
         this.columnHeaderExUser.HeaderImage = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExUser.Hidden = false;
         this.columnHeaderExUser.ImageOffset = 4;
         this.columnHeaderExUser.IntegralHeight = false;
         this.columnHeaderExUser.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderExUser.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderExUser.LinkLabel = false;
         this.columnHeaderExUser.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderExUser.Tag = null;
         this.columnHeaderExUser.Text = resources.GetString("columnHeaderExUser.Text");
         this.columnHeaderExUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderExUser.TextAlign")));
         this.columnHeaderExUser.TextBoxType = EvteTo.CustomControls.TextBoxType.normal;
         this.columnHeaderExUser.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderExUser.ValidateValue = false;
         this.columnHeaderExUser.Width = ((int)(resources.GetObject("columnHeaderExUser.Width")));
         this.columnHeaderExUser.WidthEx = 107;
         //
         // columnHeaderExName
         //
         this.columnHeaderExName.AllowDuplicateText = true;
         this.columnHeaderExName.AntiAliasedText = false;
         this.columnHeaderExName.CanDrag = true;
         this.columnHeaderExName.CanEdit = false;
         this.columnHeaderExName.CanResize = true;
         this.columnHeaderExName.CanSort = true;
         this.columnHeaderExName.ColumnImage = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExName.ColumnImageCount = 1;
         this.columnHeaderExName.ColumnImageCountEx = 1;
         this.columnHeaderExName.ColumnImageEx = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExName.ColumnStyle = EvteTo.CustomControls.ColumnStyle.StringTypeText;
         this.columnHeaderExName.Custom = false;
         this.columnHeaderExName.Disabled = false;
         this.columnHeaderExName.HeaderImage = ((System.Drawing.Bitmap)(null));
         this.columnHeaderExName.Hidden = false;
         this.columnHeaderExName.ImageOffset = 4;
         this.columnHeaderExName.IntegralHeight = false;
         this.columnHeaderExName.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderExName.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderExName.LinkLabel = false;
         this.columnHeaderExName.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderExName.Tag = null;
         this.columnHeaderExName.Text = resources.GetString("columnHeaderExName.Text");
         this.columnHeaderExName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderExName.TextAlign")));
         this.columnHeaderExName.TextBoxType = EvteTo.CustomControls.TextBoxType.normal;
         this.columnHeaderExName.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderExName.ValidateValue = false;
         this.columnHeaderExName.Width = ((int)(resources.GetObject("columnHeaderExName.Width")));
         this.columnHeaderExName.WidthEx = 249;
         //
         // UserControlUsers
         //
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.SystemColors.Window;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mListViewUsers);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "UserControlUsers";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
		#endregion

		/// <summary>
		/// Reloads the rows through the logic helper whenever the list asks to be populated.
		/// </summary>
		private void mListViewUsers_Populate(object sender, System.EventArgs e) {
         this.Populate();
      }

      private void mListViewUsers_CommandAdd(object sender, System.EventArgs e) {
         try {
            this.CreateUser();
         } catch (Exception ex) {
            Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlUsers.AddUser"));
         }
      }

      private void mListViewUsers_CommandEdit(object sender, System.EventArgs e) {
         try {
            this.EditSelectedUser();
         } catch (Exception ex) {
            Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlUsers.RemoveUser"));
         }
      }         

      private void mListViewUsers_CommandRemove(object sender, System.EventArgs e) {
         try {
            IUserInfo userInfo = GetSelectedUser();

            if (userInfo != null) {
               string message = string.Format(Resource.GetString("Forms.UserControlUsers.WantToRemoveUser"), userInfo.LoginName, userInfo.FullName);
               if (DialogResult.Yes == Dialogs.ShowYesNoQs(message, Resource.GetString("Forms.UserControlUsers.RemoveUser"))) {
                  // The server removal comes first. If it throws, the row stays in the list and
                  // the error is shown. The groups the user was in read their members again.
                  ICollection groups = userInfo.GroupNames;
                  mUsersEditor.RemoveUser(userInfo);
                  mListViewUsersLogic.RemoveUserInfo(userInfo);
                  foreach (string group in groups) {
                     FireMembershipChanged(userInfo, group);
                  }
               }
            }
         } catch (Exception ex) {
            Dialogs.ShowException(ex, Resource.GetString("Forms.UserControlUsers.RemoveUser"));
         }
      }

      /// <summary>
      /// The user argument is not passed on; listeners learn only the group name.
      /// </summary>
      private void FireMembershipChanged(IUserInfo user, string group) {
         if (null != MembershipChanged) {
            MembershipChanged(group, EventArgs.Empty);
         }
      }

      /// <summary>
      /// EditSelectedUser catches its own errors, so this handler needs no try block.
      /// </summary>
      private void mListViewUsers_DoubleClick(object sender, System.EventArgs e) {
         this.EditSelectedUser();
      }
   }
}
