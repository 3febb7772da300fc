/*
 * Hosts a two-tab view, one tab listing local users and one listing groups, backed by shared
 * editor objects. The constructor builds both list controls and registers them as tabs, and Init
 * hooks each tab's filter-hide event. OnFirstActive creates one users editor and one groups editor
 * from the service's user directory and account manager. It attaches both editors to both tabs and
 * starts an asynchronous query for each. Each query callback fills its tab. Only after both
 * callbacks have run are the tabs linked, so that a membership change in one refreshes the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;

using VpxClientCommon;

using EvteTo.CustomControls;

using VpxClient.Host.UsersGroups;


namespace VpxClient.Host.UsersGroups.Forms {
	public class UserGroupsView : PropViewBase {
		private IGroupsEditor mGroupsEditor;
		private IUsersEditor mUsersEditor;
		private UserControlGroups mUserControlGroups;
		private UserControlUsers mUserControlUsers;
		/// <summary>
		/// Counts completed initial queries. The cross-tab membership handlers are wired when it
		/// reaches 2, whichever query finishes first.
		/// </summary>
		int mInitMembershipCount = 0;
		private System.ComponentModel.IContainer components;
		public UserGroupsView(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter) : base(hasHeaderLabel, tabStyleButtons, hasAlarmCounter) {
			mUserControlGroups = new UserControlGroups();
			mUserControlUsers = new UserControlUsers();
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Text for Button Options isn't important for this tab.
			CanShowButtonsTextOptions = false;

			// The bold view label is placed where the tab buttons would start, and the next line
			// moves the button start just past it: a label at X 8 with width 40 puts the buttons
			// at X 58.
			LabelEx viewLabel = VpxClient.Common.Util.Helper.AddLabel(this, ButtonsStartPosition.X, ButtonsStartPosition.Y, Resource.GetString("Forms.UserGroupsView.ViewColon"), FontStyle.Bold, true);
			ButtonsStartPosition = new Point(viewLabel.Location.X + viewLabel.Size.Width + 10, ButtonsStartPosition.Y);

			// Add a tab for the users and one for the groups.
			AddTab(Resource.GetString("UserGroupsView.AddTab.Users"), mUserControlUsers, ViewID.ShowUsersList);
			AddTab(Resource.GetString("UserGroupsView.AddTab.Groups"), mUserControlGroups, ViewID.ShowGroupsList);
		}

		public override void Init(Form main, Control parent, long styleEx) {
            base.Init(main, parent, styleEx);
			// Both tabs share one handler, so hiding either filter removes the bottom separator.
			mUserControlUsers.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);
			mUserControlGroups.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);
		}

		public override void OnFirstActive() {
			base.OnFirstActive();
			Vmomi.UserDirectory userDirectory = (Vmomi.UserDirectory) Globals.Vmomi.ServiceContent.UserDirectory;
			Vmomi.Host.LocalAccountManager accountManager = (Vmomi.Host.LocalAccountManager) Globals.Vmomi.ServiceContent.AccountManager;

			mGroupsEditor = new GroupsEditor(userDirectory, accountManager);
			mUsersEditor = new UsersEditor(userDirectory, accountManager);

			// Each tab gets both editors, and both tabs hold the same two instances, so edits made
			// through one tab change the cached tables the other tab reads.
			mUserControlGroups.AttachGroupsEditor(mGroupsEditor);
			mUserControlGroups.AttachUsersEditor(mUsersEditor);

			mUserControlUsers.AttachUsersEditor(mUsersEditor);
			mUserControlUsers.AttachGroupsEditor(mGroupsEditor);

			// Both queries complete asynchronously; their callbacks populate the tabs and clear
			// the loading state.
			mGroupsEditor.QueryGroups(new VirtualInfrastructure.NotifyHandler<IGroupsEditor>(this.GroupsEditor_FetchFromServerCompleted));
			mUsersEditor.QueryUsers(new VirtualInfrastructure.NotifyHandler<IUsersEditor>(this.UsersEditor_QueryUsersCompleted));

			mUserControlUsers.Loading = true;
			mUserControlGroups.Loading = true;
		}

		private void UsersEditor_QueryUsersCompleted(IUsersEditor editor) {
			mUserControlUsers.Populate();
			mUserControlUsers.Loading = false;
			InitMembershipChangedHandlers();
		}

		private void GroupsEditor_FetchFromServerCompleted(IGroupsEditor editor) {
			mUserControlGroups.Populate();
			mUserControlGroups.Loading = false;
			InitMembershipChangedHandlers();
		}

		/// <summary>
		/// Called from both query callbacks. The first call only counts; the second subscribes each
		/// tab to the other's MembershipChanged, so group edits refresh the users tab and user
		/// edits refresh the groups tab.
		/// </summary>
		void InitMembershipChangedHandlers() {
			mInitMembershipCount++;
			if (2 == mInitMembershipCount) {
				mUserControlUsers.MembershipChanged += new System.EventHandler(mUserControlGroups.OnGroupChanged);
				mUserControlGroups.MembershipChanged += new System.EventHandler(mUserControlUsers.OnUserChanged);
			} else if (mInitMembershipCount > 2) {
				VIDebug.Assert(false, "Why am I being called more then two times?");
			}
		}

		/// <summary>
		/// Returns the active tab's list view: the users list when the active ViewID is
		/// ShowUsersList, the groups list otherwise. It returns null when the list is missing, or
		/// when it is empty and ignoreCount is false.
		/// </summary>
		public override Control Selectable(bool ignoreCount) {
			ListViewEx listViewEx = null;
			if (GetActiveView().ViewID == ViewID.ShowUsersList) {
				listViewEx = mUserControlUsers.GetListViewUsers();
			}
			else
			{
				listViewEx = mUserControlGroups.GetListViewGroups();
			}
			if (listViewEx != null) {
				if (ignoreCount || (listViewEx.Items.Count > 0)) {
					return listViewEx;
				}
			}
			return null;
		}

		private void OnHideFilterControl() {
			BottomSeparator = false;
			Invalidate();
		}

		public override void OnButtonClicked(ButtonEx b) {
			base.OnButtonClicked (b);
			// Only the button's first ViewID decides which tab's filtering separator is shown;
			// buttons for other views leave it unchanged.
			if (b.ViewIDs[0].ViewID == ViewID.ShowUsersList) {
				ShowFilteringSeparator(mUserControlUsers);
			} 
			else if (b.ViewIDs[0].ViewID == ViewID.ShowGroupsList) {
				ShowFilteringSeparator(mUserControlGroups);
			}
		}

		public override void ShowFiltering() {
			base.ShowFiltering();
			ViewData viewData = GetActiveView();
			ShowFilteringSeparator(viewData);
		}
       
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Designer generated
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserGroupsView));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.DockPadding.Top = 44;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "UserGroupsView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion
        #endregion
    }
}
