/*
 * Shows user sessions in a sortable details list with columns for user name, full name, login time
 * and status, and keeps it in step with the adds, updates and removals that callers push in. Each
 * row's Tag holds a SessionItemInfo that wraps the session and knows whether it is the viewer's
 * own session. Every lookup, count and selection reads back through that Tag. Init must run before
 * any rows are built. Changes are bracketed by StopDraw and ResumeDraw and re-sorted when a sorter
 * is set, and a context menu lets the user terminate selected sessions.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using VpxClient.Common.Util.Formatting;
using VirtualInfrastructure;
using EvteTo.CustomControls;

namespace VpxClient.Admin {
   public class SessionsListControl : UserControl {
      /// <summary>
      /// Shared by every row's idle status text; the static constructor turns its seconds display
      /// off.
      /// </summary>
      static TimeSpanFormatter gTimeSpanFormatter = new TimeSpanFormatter();
      private SessionsListView listViewEx;
      private EvteTo.CustomControls.ColumnHeaderEx userNameColumnHeaderEx;
      private EvteTo.CustomControls.ColumnHeaderEx fullNameColumnHeaderEx;
      private EvteTo.CustomControls.ColumnHeaderEx onlineTimeColumnHeaderEx;
      private EvteTo.CustomControls.ColumnHeaderEx statusColumnHeaderEx;
      private System.Windows.Forms.ContextMenu contextMenu;
      private System.Windows.Forms.MenuItem terminateSessionMenuItem;
      static int IDLETIME = 5; // 5 minutes
      /// <summary>
      /// Session of the signed-in user, set by Init; a row whose key matches it is treated as the
      /// current session.
      /// </summary>
      private Vmomi.UserSession mCurrentSession;

      public event EventHandler SelectedSessionsChanged;

      /// <summary>
      /// A session is active when it has been idle at most IDLETIME minutes, and Idle is the
      /// remainder, so 5 rows with 3 active give Idle 2. Every row Tag must be a SessionItemInfo or
      /// the cast throws.
      /// </summary>
      public SessionCount SessionCount {
         get {
            SessionCount sessionCount = new SessionCount();
            int active = 0;
            foreach (System.Windows.Forms.ListViewItem item in this.listViewEx.Items) {
               SessionItemInfo sessionInfo = (SessionItemInfo) item.Tag;
               if (sessionInfo.IsActive) {
                  active++;
               }
            }
            sessionCount.Total = this.listViewEx.Items.Count;
            sessionCount.Active = active;
            sessionCount.Idle = sessionCount.Total - sessionCount.Active;
            return sessionCount;
         }
      }

      public SessionsListControl() {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         this.listViewEx.SizeChanged += new EventHandler(listViewEx_SizeChanged);
         this.listViewEx.ShowingContextMenu += new EvteTo.CustomControls.ContextMenuEventHandler(listViewEx_ShowingContextMenu);
      }

      static SessionsListControl() {
         gTimeSpanFormatter.ShowSeconds = false;
      }

      /// <summary>
      /// Call before FillSessionList, AddSession or UpdateSession, since each SessionItemInfo reads
      /// the key of the session stored here.
      /// </summary>
      public void Init() {
         this.mCurrentSession = Common.Globals.Vmomi.CurrentSession;
      }

      /// <summary>
      /// Each AddSession re-sorts on its own, so the row selected at the end is the first in
      /// current sort order.
      /// </summary>
      public void FillSessionList(Vmomi.UserSessionArray sessions) {
         // remove the old ones
         this.listViewEx.Items.Clear();

         // add the new ones
         foreach (Vmomi.UserSession session in sessions) {
            this.AddSession(session);
         }

         // select the first one
         if (this.listViewEx.Items.Count > 0) {
            this.listViewEx.Items[0].Selected = true;
         }
      }

      public void AddSession(Vmomi.UserSession session) {
         try {
            // The finally block restores drawing even if building the row throws; with no sorter
            // set, rows keep insertion order.
            this.listViewEx.StopDraw();
            ListViewItem item = this.ItemFromSession(session);
            this.listViewEx.Items.Add(item);
            if (this.listViewEx.ListViewItemSorter != null)
               this.listViewEx.Sort();
         } finally {
            this.listViewEx.ResumeDraw();
         }
      }

      private ListViewItem ItemFromSession(Vmomi.UserSession session) {
         SessionItemInfo itemInfo = new SessionItemInfo(session, this.mCurrentSession);
         // Column order here must match UpdateItemData's subitem indices 0 to 3, which later casts
         // the status cell to ListViewSubItemEx.
         ListViewItem item = this.listViewEx.AddItem(itemInfo.Session.UserName, 0);
         this.listViewEx.AddSubItem(item, session.FullName, 0);
         this.listViewEx.AddSubItem(item, session.LoginTime.ToString(), 0);
         this.listViewEx.AddSubItemEx(item, itemInfo.SessionStatus, itemInfo.IdleTime, 0);
         item.Tag = itemInfo;
         return item;
      }

      private void UpdateItemData(ListViewItem item, SessionItemInfo itemInfo) {
         Vmomi.UserSession session = itemInfo.Session;

         item.Text = itemInfo.Session.UserName;
         EvteTo.CustomControls.ListViewEx listView = (EvteTo.CustomControls.ListViewEx) item.ListView;
         listView.UpdateTextSubitem(item, 0, itemInfo.Session.UserName);
         listView.UpdateTextSubitem(item, 1, itemInfo.Session.FullName);
         listView.UpdateTextSubitem(item, 2, itemInfo.Session.LoginTime.ToString());
         listView.UpdateTextSubitem(item, 3, itemInfo.SessionStatus);
         // The status column sorts by idle time rather than by its text, so the current session
         // sorts as zero idle.
         EvteTo.CustomControls.ListViewSubItemEx itemEx = (EvteTo.CustomControls.ListViewSubItemEx) item.SubItems[3];
         itemEx.SortValue = itemInfo.IdleTime;

         item.Tag = itemInfo;
      }

      /// <summary>
      /// Linear scan returning the first row whose session key matches, or null; rows without a
      /// SessionItemInfo Tag are skipped.
      /// </summary>
      private ListViewItem FindListViewItem(string sessionKey) {
         foreach (ListViewItem item in this.listViewEx.Items) {
            if (!(item.Tag is SessionItemInfo itemInfo)) {
               continue;
            }
            if (itemInfo.Session.Key == sessionKey) {
               return item;
            }
         }
         return null;
      }

      public Vmomi.UserSession GetSession(string key) {
         ListViewItem item = this.FindListViewItem(key);
         if (item == null) {
            return null;
         }

         SessionItemInfo itemInfo = item.Tag as SessionItemInfo;
         return itemInfo.Session;
      }

      /// <summary>
      /// A known key is rewritten in place with a fresh SessionItemInfo, and an unknown key becomes
      /// a new row.
      /// </summary>
      public void UpdateSession(Vmomi.UserSession session) {
         if (session == null) {
            return;
         }
         ListViewItem item = this.FindListViewItem(session.Key);
         if (item != null) {
            try {
               this.listViewEx.StopDraw();
               this.UpdateItemData(item, new SessionItemInfo(session, this.mCurrentSession));
               if (this.listViewEx.ListViewItemSorter != null)
                  this.listViewEx.Sort();
            } finally {
               this.listViewEx.ResumeDraw();
            }
         } else { // new session, add it
            this.AddSession(session);
         }
      }

      /// <summary>
      /// Reuses each row's existing SessionItemInfo; IdleTime is computed from DateTime.Now on each
      /// read, so this refreshes status text and idle sort values without new session data.
      /// </summary>
      public void UpdateAll() {
         try {
            this.listViewEx.StopDraw();
            foreach (System.Windows.Forms.ListViewItem item in this.listViewEx.Items) {
               SessionItemInfo itemInfo = (SessionItemInfo) item.Tag;
               this.UpdateItemData(item, itemInfo);
            }
            if (this.listViewEx.ListViewItemSorter != null)
               this.listViewEx.Sort();
         } finally {
            this.listViewEx.ResumeDraw();
         }
      }

      /// <summary>
      /// A key that is not found leaves the rows unchanged, though the list is still re-sorted.
      /// </summary>
      public void RemoveSession(string sessionId) {
         try {
            this.listViewEx.StopDraw();
            ListViewItem item = this.FindListViewItem(sessionId);
            if (item != null) {
               this.listViewEx.RemoveItem(item, false);
            }
            if (this.listViewEx.ListViewItemSorter != null)
               this.listViewEx.Sort();
         } finally {
            this.listViewEx.ResumeDraw();
         }
      }

      /// <summary>
      /// The last column takes the width the others leave, never less than 10: a control 600 wide
      /// with other columns of 170, 150 and 120 gives 600 - 4 - 440 = 156.
      /// </summary>
      private void listViewEx_SizeChanged(object sender, EventArgs e) {
         int columnCount = this.listViewEx.ColumnsEx.Count;
         int totalWidth = this.Width - 4;
         for (int i = 0; i < columnCount - 1; i++) {
            totalWidth = totalWidth - this.listViewEx.ColumnsEx[i].Width;
         }
         if (totalWidth < 10) {
            totalWidth = 10;
         }
         this.listViewEx.ColumnsEx[columnCount - 1].Width = totalWidth;
      }

      private void listViewEx_SelectedIndexChanged(object sender, System.EventArgs e) {
         this.SelectedSessionsChanged?.Invoke(this, e);
      }

      #region Control Related

      #region Component Designer generated code
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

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

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SessionsListControl));
         this.listViewEx = new SessionsListView();
         this.userNameColumnHeaderEx = new EvteTo.CustomControls.ColumnHeaderEx();
         this.fullNameColumnHeaderEx = new EvteTo.CustomControls.ColumnHeaderEx();
         this.onlineTimeColumnHeaderEx = new EvteTo.CustomControls.ColumnHeaderEx();
         this.statusColumnHeaderEx = new EvteTo.CustomControls.ColumnHeaderEx();
         this.contextMenu = new System.Windows.Forms.ContextMenu();
         this.terminateSessionMenuItem = new System.Windows.Forms.MenuItem();
         this.SuspendLayout();
         // 
         // listViewEx
         // 
         this.listViewEx.AccessibleDescription = resources.GetString("listViewEx.AccessibleDescription");
         this.listViewEx.AccessibleName = resources.GetString("listViewEx.AccessibleName");
         this.listViewEx.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewEx.Alignment")));
         this.listViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewEx.Anchor")));
         this.listViewEx.AntiAliasedText = false;
         this.listViewEx.AutoResizeVertical = false;
         this.listViewEx.AutoSize = false;
         this.listViewEx.BackColor = System.Drawing.Color.White;
         this.listViewEx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewEx.BackgroundImage")));
         this.listViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.listViewEx.CacheFilteredItems = false;
         this.listViewEx.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.listViewEx.CenterDraw = true;
         this.listViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.userNameColumnHeaderEx,
                                                                                      this.fullNameColumnHeaderEx,
                                                                                      this.onlineTimeColumnHeaderEx,
                                                                                      this.statusColumnHeaderEx});
         this.listViewEx.ColumnsEx.Add(this.userNameColumnHeaderEx);
         this.listViewEx.ColumnsEx.Add(this.fullNameColumnHeaderEx);
         this.listViewEx.ColumnsEx.Add(this.onlineTimeColumnHeaderEx);
         this.listViewEx.ColumnsEx.Add(this.statusColumnHeaderEx);
         this.listViewEx.DefaultFilterColumns = null;
         this.listViewEx.DefaultShowFiltering = false;
         this.listViewEx.DesignProp = true;
         this.listViewEx.DisplayMessage = "";
         this.listViewEx.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewEx.Dock")));
         this.listViewEx.DoubleBuffer = true;
         this.listViewEx.DrawGrid = false;
         this.listViewEx.EnableContextMenu = true;
         this.listViewEx.Enabled = ((bool)(resources.GetObject("listViewEx.Enabled")));
         this.listViewEx.EnableDelete = false;
         this.listViewEx.EnableDrag = true;
         this.listViewEx.EnableRename = true;
         this.listViewEx.EnableSetRedraw = true;
         this.listViewEx.EnableSubitemSelection = false;
         this.listViewEx.EndDrag = false;
         this.listViewEx.EndTrack = false;
         this.listViewEx.EscapeEdit = false;
         this.listViewEx.Font = ((System.Drawing.Font)(resources.GetObject("listViewEx.Font")));
         this.listViewEx.FullRowSelect = true;
         this.listViewEx.HeaderColumnsWidthProp = "";
         this.listViewEx.HeaderControlHeight = 17;
         this.listViewEx.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.WindowsXp;
         this.listViewEx.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewEx.ImeMode")));
         this.listViewEx.InsertItems = false;
         this.listViewEx.IntegralHeight = false;
         this.listViewEx.ItemHeight = 17;
         this.listViewEx.LabelWrap = ((bool)(resources.GetObject("listViewEx.LabelWrap")));
         this.listViewEx.Loading = false;
         this.listViewEx.Location = ((System.Drawing.Point)(resources.GetObject("listViewEx.Location")));
         this.listViewEx.Name = "listViewEx";
         this.listViewEx.OwnerDraw = false;
         this.listViewEx.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewEx.RightToLeft")));
         this.listViewEx.SavePropWhenDestroyed = false;
         this.listViewEx.SavePropWhenModified = true;
         this.listViewEx.Size = ((System.Drawing.Size)(resources.GetObject("listViewEx.Size")));
         this.listViewEx.SortedColumnProp = "";
         this.listViewEx.SubitemSelectionIndex = -1;
         this.listViewEx.TabIndex = ((int)(resources.GetObject("listViewEx.TabIndex")));
         this.listViewEx.Text = resources.GetString("listViewEx.Text");
         this.listViewEx.UseHeaderFont = false;
         this.listViewEx.View = System.Windows.Forms.View.Details;
         this.listViewEx.Visible = ((bool)(resources.GetObject("listViewEx.Visible")));
         this.listViewEx.SelectedIndexChanged += new System.EventHandler(this.listViewEx_SelectedIndexChanged);
         // 
         // userNameColumnHeaderEx
         // 
         this.userNameColumnHeaderEx.AllowDuplicateText = true;
         this.userNameColumnHeaderEx.AntiAliasedText = false;
         this.userNameColumnHeaderEx.CanDrag = true;
         this.userNameColumnHeaderEx.CanEdit = false;
         this.userNameColumnHeaderEx.CanResize = true;
         this.userNameColumnHeaderEx.CanSort = true;
         this.userNameColumnHeaderEx.ColumnImage = null;
         this.userNameColumnHeaderEx.ColumnImageCount = 1;
         this.userNameColumnHeaderEx.ColumnImageCountEx = 1;
         this.userNameColumnHeaderEx.ColumnImageEx = null;
         this.userNameColumnHeaderEx.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image | EvteTo.CustomControls.ColumnStyle.Text;
         this.userNameColumnHeaderEx.Custom = false;
         this.userNameColumnHeaderEx.Disabled = false;
         this.userNameColumnHeaderEx.HeaderImage = null;
         this.userNameColumnHeaderEx.Hidden = false;
         this.userNameColumnHeaderEx.ImageOffset = 4;
         this.userNameColumnHeaderEx.IntegralHeight = false;
         this.userNameColumnHeaderEx.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.userNameColumnHeaderEx.LinkColor = System.Drawing.Color.Blue;
         this.userNameColumnHeaderEx.LinkLabel = false;
         this.userNameColumnHeaderEx.SortOrder = System.Windows.Forms.SortOrder.None;
         this.userNameColumnHeaderEx.Tag = null;
         this.userNameColumnHeaderEx.Text = resources.GetString("userNameColumnHeaderEx.Text");
         this.userNameColumnHeaderEx.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("userNameColumnHeaderEx.TextAlign")));
         this.userNameColumnHeaderEx.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.userNameColumnHeaderEx.TransparentColor = System.Drawing.Color.Empty;
         this.userNameColumnHeaderEx.ValidateValue = false;
         this.userNameColumnHeaderEx.Width = ((int)(resources.GetObject("userNameColumnHeaderEx.Width")));
         this.userNameColumnHeaderEx.WidthEx = 170;
         // 
         // fullNameColumnHeaderEx
         // 
         this.fullNameColumnHeaderEx.AllowDuplicateText = true;
         this.fullNameColumnHeaderEx.AntiAliasedText = false;
         this.fullNameColumnHeaderEx.CanDrag = true;
         this.fullNameColumnHeaderEx.CanEdit = false;
         this.fullNameColumnHeaderEx.CanResize = true;
         this.fullNameColumnHeaderEx.CanSort = true;
         this.fullNameColumnHeaderEx.ColumnImage = null;
         this.fullNameColumnHeaderEx.ColumnImageCount = 1;
         this.fullNameColumnHeaderEx.ColumnImageCountEx = 1;
         this.fullNameColumnHeaderEx.ColumnImageEx = null;
         this.fullNameColumnHeaderEx.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image | EvteTo.CustomControls.ColumnStyle.Text;
         this.fullNameColumnHeaderEx.Custom = false;
         this.fullNameColumnHeaderEx.Disabled = false;
         this.fullNameColumnHeaderEx.HeaderImage = null;
         this.fullNameColumnHeaderEx.Hidden = false;
         this.fullNameColumnHeaderEx.ImageOffset = 4;
         this.fullNameColumnHeaderEx.IntegralHeight = false;
         this.fullNameColumnHeaderEx.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.fullNameColumnHeaderEx.LinkColor = System.Drawing.Color.Blue;
         this.fullNameColumnHeaderEx.LinkLabel = false;
         this.fullNameColumnHeaderEx.SortOrder = System.Windows.Forms.SortOrder.None;
         this.fullNameColumnHeaderEx.Tag = null;
         this.fullNameColumnHeaderEx.Text = resources.GetString("fullNameColumnHeaderEx.Text");
         this.fullNameColumnHeaderEx.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("fullNameColumnHeaderEx.TextAlign")));
         this.fullNameColumnHeaderEx.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.fullNameColumnHeaderEx.TransparentColor = System.Drawing.Color.Empty;
         this.fullNameColumnHeaderEx.ValidateValue = false;
         this.fullNameColumnHeaderEx.Width = ((int)(resources.GetObject("fullNameColumnHeaderEx.Width")));
         this.fullNameColumnHeaderEx.WidthEx = 150;
         // 
         // onlineTimeColumnHeaderEx
         // 
         this.onlineTimeColumnHeaderEx.AllowDuplicateText = true;
         this.onlineTimeColumnHeaderEx.AntiAliasedText = false;
         this.onlineTimeColumnHeaderEx.CanDrag = true;
         this.onlineTimeColumnHeaderEx.CanEdit = false;
         this.onlineTimeColumnHeaderEx.CanResize = true;
         this.onlineTimeColumnHeaderEx.CanSort = true;
         this.onlineTimeColumnHeaderEx.ColumnImage = null;
         this.onlineTimeColumnHeaderEx.ColumnImageCount = 1;
         this.onlineTimeColumnHeaderEx.ColumnImageCountEx = 1;
         this.onlineTimeColumnHeaderEx.ColumnImageEx = null;
         this.onlineTimeColumnHeaderEx.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Date;
         this.onlineTimeColumnHeaderEx.Custom = false;
         this.onlineTimeColumnHeaderEx.Disabled = false;
         this.onlineTimeColumnHeaderEx.HeaderImage = null;
         this.onlineTimeColumnHeaderEx.Hidden = false;
         this.onlineTimeColumnHeaderEx.ImageOffset = 4;
         this.onlineTimeColumnHeaderEx.IntegralHeight = false;
         this.onlineTimeColumnHeaderEx.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.onlineTimeColumnHeaderEx.LinkColor = System.Drawing.Color.Blue;
         this.onlineTimeColumnHeaderEx.LinkLabel = false;
         this.onlineTimeColumnHeaderEx.SortOrder = System.Windows.Forms.SortOrder.None;
         this.onlineTimeColumnHeaderEx.Tag = null;
         this.onlineTimeColumnHeaderEx.Text = resources.GetString("onlineTimeColumnHeaderEx.Text");
         this.onlineTimeColumnHeaderEx.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("onlineTimeColumnHeaderEx.TextAlign")));
         this.onlineTimeColumnHeaderEx.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.onlineTimeColumnHeaderEx.TransparentColor = System.Drawing.Color.Empty;
         this.onlineTimeColumnHeaderEx.ValidateValue = false;
         this.onlineTimeColumnHeaderEx.Width = ((int)(resources.GetObject("onlineTimeColumnHeaderEx.Width")));
         this.onlineTimeColumnHeaderEx.WidthEx = 120;
         // 
         // statusColumnHeaderEx
         // 
         this.statusColumnHeaderEx.AllowDuplicateText = true;
         this.statusColumnHeaderEx.AntiAliasedText = false;
         this.statusColumnHeaderEx.CanDrag = true;
         this.statusColumnHeaderEx.CanEdit = false;
         this.statusColumnHeaderEx.CanResize = true;
         this.statusColumnHeaderEx.CanSort = true;
         this.statusColumnHeaderEx.ColumnImage = null;
         this.statusColumnHeaderEx.ColumnImageCount = 1;
         this.statusColumnHeaderEx.ColumnImageCountEx = 1;
         this.statusColumnHeaderEx.ColumnImageEx = null;
         this.statusColumnHeaderEx.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image | EvteTo.CustomControls.ColumnStyle.Text;
         this.statusColumnHeaderEx.Custom = false;
         this.statusColumnHeaderEx.Disabled = false;
         this.statusColumnHeaderEx.HeaderImage = null;
         this.statusColumnHeaderEx.Hidden = false;
         this.statusColumnHeaderEx.ImageOffset = 4;
         this.statusColumnHeaderEx.IntegralHeight = false;
         this.statusColumnHeaderEx.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.statusColumnHeaderEx.LinkColor = System.Drawing.Color.Blue;
         this.statusColumnHeaderEx.LinkLabel = false;
         this.statusColumnHeaderEx.SortOrder = System.Windows.Forms.SortOrder.None;
         this.statusColumnHeaderEx.Tag = null;
         this.statusColumnHeaderEx.Text = resources.GetString("statusColumnHeaderEx.Text");
         this.statusColumnHeaderEx.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusColumnHeaderEx.TextAlign")));
         this.statusColumnHeaderEx.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.statusColumnHeaderEx.TransparentColor = System.Drawing.Color.Empty;
         this.statusColumnHeaderEx.ValidateValue = false;
         this.statusColumnHeaderEx.Width = ((int)(resources.GetObject("statusColumnHeaderEx.Width")));
         this.statusColumnHeaderEx.WidthEx = 110;
         // 
         // contextMenu
         // 
         this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.terminateSessionMenuItem});
         this.contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu.RightToLeft")));
         // 
         // terminateSessionMenuItem
         // 
         this.terminateSessionMenuItem.Enabled = ((bool)(resources.GetObject("terminateSessionMenuItem.Enabled")));
         this.terminateSessionMenuItem.Index = 0;
         this.terminateSessionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("terminateSessionMenuItem.Shortcut")));
         this.terminateSessionMenuItem.ShowShortcut = ((bool)(resources.GetObject("terminateSessionMenuItem.ShowShortcut")));
         this.terminateSessionMenuItem.Text = resources.GetString("terminateSessionMenuItem.Text");
         this.terminateSessionMenuItem.Visible = ((bool)(resources.GetObject("terminateSessionMenuItem.Visible")));
         this.terminateSessionMenuItem.Click += new System.EventHandler(this.terminateSessionMenuItem_Click);
         // 
         // SessionsListControl
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.listViewEx);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "SessionsListControl";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
      #endregion
      #endregion

      #region Selections
      /// <summary>
      /// Collects the keys of all selected sessions, skipping rows whose Tag or session is null,
      /// and passes them to TerminateSessions in one call; rows are not removed here.
      /// </summary>
      private void terminateSessionMenuItem_Click(object sender, System.EventArgs e) {
         StringArray sessionIds = new StringArray();
         foreach (System.Windows.Forms.ListViewItem listViewItem in this.listViewEx.SelectedItems) {
            SessionItemInfo itemInfo = listViewItem.Tag as SessionItemInfo;
            VpxDebug.Assert(itemInfo != null);
            if (itemInfo != null) {
               Vmomi.UserSession session = itemInfo.Session;
               VpxDebug.Assert(session != null);
               if (session != null) {
                  sessionIds.Append(session.Key);
               }
            }
         }

         Common.UICommands.SessionManagement.TerminateSessions(sessionIds);
      }

      #endregion

      #region Context Menu
      /// <summary>
      /// No menu appears unless the click hit a row; the screen cursor is converted to client
      /// coordinates because Show positions the menu relative to this control.
      /// </summary>
      private void listViewEx_ShowingContextMenu(object sender, EvteTo.CustomControls.ContextMenuEventArgs e) {
         if (e.Item == null) return;

         PrepareContextMenu();

         System.Drawing.Point cursor = Cursor.Position;
         System.Drawing.Point realcursor = this.PointToClient(cursor);

         contextMenu.Show(this, realcursor);
      }

      /// <summary>
      /// If any selected row is the user's own session, the terminate item is disabled for the
      /// whole selection.
      /// </summary>
      private void PrepareContextMenu() {
         terminateSessionMenuItem.Enabled = true;

         foreach (System.Windows.Forms.ListViewItem item in this.listViewEx.SelectedItems) {
            SessionItemInfo itemInfo = (SessionItemInfo) item.Tag;
            if (itemInfo.IsCurrentSession) {
               terminateSessionMenuItem.Enabled = false;
            }
         }
      }
      #endregion

      /// <summary>
      /// Retrieve the selected session objects.
      /// </summary>
      public ArrayList SelectedSessions {
         // Returns the selected sessions in selection order; rows without a SessionItemInfo Tag
         // are skipped.
         get {
            ArrayList list = new ArrayList();
            foreach (System.Windows.Forms.ListViewItem listViewItem in this.listViewEx.SelectedItems) {
               SessionItemInfo itemInfo = listViewItem.Tag as SessionItemInfo;
               VpxDebug.Assert(itemInfo != null);
               if (itemInfo != null) {
                  Vmomi.UserSession session = itemInfo.Session;
                  VpxDebug.Assert(session != null);
                  list.Add(session);
               }
            }
            return list;
         }
      }

      /// <summary>
      /// Per-row state: the session plus a flag fixed at construction marking the viewer's own
      /// session, from which idle time, activity and status text are derived.
      /// </summary>
      private class SessionItemInfo : ItemInfo {
         private Vmomi.UserSession mSession;
         private bool mIsCurrent;

         static readonly TimeSpan ZERO_TS = new TimeSpan(0, 0, 0);

         public SessionItemInfo(Vmomi.UserSession s, Vmomi.UserSession currentSession) {
            VpxDebug.Assert(s != null);
            this.mSession = s;
            // currentSession must not be null; matching by Key means a refreshed object for the
            // same session still counts as current.
            this.mIsCurrent = (s.Key == currentSession.Key);
         }

         public Vmomi.UserSession Session {
            get {
               VpxDebug.Assert(this.mSession != null);
               return this.mSession;
            }
         }

         /// <summary>
         /// The current session reports zero idle time and so always counts as active; others
         /// measure from LastActiveTime to the local clock now.
         /// </summary>
         public TimeSpan IdleTime {
            get {
               if (this.mIsCurrent) {
                  return ZERO_TS;
               }
               return System.DateTime.Now - this.mSession.LastActiveTime;
            }
         }

         public static bool TimeSpanToActive(TimeSpan idleTime) {
            // Inclusive bound: exactly 5 minutes idle is active, while 5 minutes 1 second is idle.
            if (idleTime.TotalMinutes <= IDLETIME) {
               return true;
            }
            return false;
         }

         public bool IsActive {
            get {
               return TimeSpanToActive(this.IdleTime);
            }
         }

         public bool IsCurrentSession {
            get {
               return this.mIsCurrent;
            }
         }

         /// <summary>
         /// Three cases: the own-session label, the active label within IDLETIME, or the idle
         /// format string filled with the idle span, such as a 12-minute span for a session last
         /// active 12 minutes ago.
         /// </summary>
         public String SessionStatus {
            get {
               if (this.IsCurrentSession)
                  return Common.Localization.Resource.GetString("Admin.SessionListControl.Session");

               TimeSpan idleTime = this.IdleTime;
               if (TimeSpanToActive(idleTime)) {
                  return Common.Localization.Resource.GetString("Admin.SessionListControl.Active");
               } else {
                  return String.Format(Common.Localization.Resource.GetString("Admin.SessionsListControl.Idle"), gTimeSpanFormatter.Format(idleTime));
               }
            }
         }
      } // SessionItemInfo
   } // class
} // namespace
