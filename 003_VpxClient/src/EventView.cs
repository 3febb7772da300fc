/*
 * Shows events in a filterable list, with a details pane docked below it behind a splitter. The
 * designer method builds the list and its six columns. Init then sets the filter columns, turns on
 * filtering and caching, creates the filter control and adds the details pane, so it must run
 * after construction. Selecting exactly one row fills the pane with that event's header fields and
 * chain, and closing the pane's header re-runs the same handler. Activation focuses the list and
 * writes its hierarchy status to status bar slot 1, which is cleared when the view is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using EvteTo.CustomControls;
using EvteTo.CustomControls.Util;
using EvteTo.CustomControls.Win32;


using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient
{
   /// <summary>
   /// Summary description for EventView.
   /// </summary>
   public class EventView : VpxClientCommon.ViewData
   {
      private ColumnHeaderEx mColumnDescription;
      private ColumnHeaderEx mColumnType;
      private ColumnHeaderEx mColumnTime;
      private EventList mEventList;
      private DetailsTaskView m_detailsView;
      private ColumnHeaderEx mColumnTask;
      private ColumnHeaderEx mColumnTarget;
      private ColumnHeaderEx mColumnUser;
      private Splitter mSplitter;

      public EventView()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);

         // Must add columns for filtering before adding items.
         ColumnHeaderCollection col = new ColumnHeaderCollection();
         //add 3 columns to the collection
         col.Add(mColumnDescription);
         col.Add(mColumnType);
         col.Add(mColumnTarget);
         // These settings replace the designer's null filter columns and disabled filtering, so
         // filtering is on by description, type and target only.
         mEventList.DefaultFilterColumns = col;
         mEventList.DefaultShowFiltering = true;
	 // Overrides the designer's false value.
	 mEventList.CacheFilteredItems = true;

         CreateFilterControl(mEventList);

         // Create details event view control.
         CreateDetailsEventView();
      }

      public EventList EventList
      {
         get { return mEventList; }
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventView));
          this.mEventList = new VpxClient.EventList();
          this.mColumnDescription = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnType = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnTime = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnTask = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnTarget = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnUser = new EvteTo.CustomControls.ColumnHeaderEx();
          this.SuspendLayout();
          // 
          // mEventList
          // 
          this.mEventList.AccessibleDescription = resources.GetString("mEventList.AccessibleDescription");
          this.mEventList.AccessibleName = resources.GetString("mEventList.AccessibleName");
          this.mEventList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mEventList.Alignment")));
          this.mEventList.AllowColumnReorder = true;
          this.mEventList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mEventList.Anchor")));
          this.mEventList.AntiAliasedText = false;
          this.mEventList.AutoResizeVertical = false;
          this.mEventList.AutoSize = false;
          this.mEventList.BackColor = System.Drawing.Color.White;
          this.mEventList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mEventList.BackgroundImage")));
          this.mEventList.BorderStyle = System.Windows.Forms.BorderStyle.None;
          this.mEventList.CacheFilteredItems = false;
          this.mEventList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
          this.mEventList.CenterDraw = true;
          this.mEventList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                               this.mColumnDescription,
                                                                               this.mColumnType,
                                                                               this.mColumnTime,
                                                                               this.mColumnTask,
                                                                               this.mColumnTarget,
                                                                               this.mColumnUser});
          this.mEventList.ColumnsEx.Add(this.mColumnDescription);
          this.mEventList.ColumnsEx.Add(this.mColumnType);
          this.mEventList.ColumnsEx.Add(this.mColumnTime);
          this.mEventList.ColumnsEx.Add(this.mColumnTask);
          this.mEventList.ColumnsEx.Add(this.mColumnTarget);
          this.mEventList.ColumnsEx.Add(this.mColumnUser);
          this.mEventList.DefaultFilterColumns = null;
          this.mEventList.DefaultShowFiltering = false;
          this.mEventList.DesignProp = false;
          this.mEventList.DisplayMessage = "";
          this.mEventList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mEventList.Dock")));
          this.mEventList.DoubleBuffer = true;
          this.mEventList.DrawGrid = false;
          this.mEventList.EnableContextMenu = true;
          this.mEventList.Enabled = ((bool)(resources.GetObject("mEventList.Enabled")));
          this.mEventList.EnableDelete = false;
          this.mEventList.EnableDrag = true;
          this.mEventList.EnableRename = true;
          this.mEventList.EnableSetRedraw = true;
          this.mEventList.EnableSubitemSelection = false;
          this.mEventList.EndDrag = false;
          this.mEventList.EndTrack = false;
          this.mEventList.EscapeEdit = false;
          this.mEventList.Filtered = false;
          this.mEventList.Font = ((System.Drawing.Font)(resources.GetObject("mEventList.Font")));
          this.mEventList.FullRowSelect = true;
          this.mEventList.HeaderColumnsWidthProp = "";
          this.mEventList.HeaderControlHeight = 17;
          this.mEventList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.DEFAULT;
          this.mEventList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mEventList.ImeMode")));
          this.mEventList.InsertItems = false;
          this.mEventList.IntegralHeight = false;
          this.mEventList.ItemHeight = 17;
          this.mEventList.LabelWrap = ((bool)(resources.GetObject("mEventList.LabelWrap")));
          this.mEventList.Loading = false;
          this.mEventList.Location = ((System.Drawing.Point)(resources.GetObject("mEventList.Location")));
          this.mEventList.Name = "mEventList";
          this.mEventList.OwnerDraw = false;
          this.mEventList.Path = "";
          this.mEventList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mEventList.RightToLeft")));
          this.mEventList.SavePropWhenDestroyed = false;
          this.mEventList.SavePropWhenModified = true;
          this.mEventList.Size = ((System.Drawing.Size)(resources.GetObject("mEventList.Size")));
          this.mEventList.SortedColumnProp = "";
          this.mEventList.SubitemSelectionIndex = -1;
          this.mEventList.TabIndex = ((int)(resources.GetObject("mEventList.TabIndex")));
          this.mEventList.Text = resources.GetString("mEventList.Text");
          this.mEventList.UseHeaderFont = true;
          this.mEventList.View = System.Windows.Forms.View.Details;
          this.mEventList.Visible = ((bool)(resources.GetObject("mEventList.Visible")));
          this.mEventList.SelectedIndexChanged += new System.EventHandler(this.mEventList_SelectedIndexChanged);
          // 
          // mColumnDescription
          // 
          this.mColumnDescription.AllowDuplicateText = true;
          this.mColumnDescription.AntiAliasedText = false;
          this.mColumnDescription.CanDrag = true;
          this.mColumnDescription.CanEdit = false;
          this.mColumnDescription.CanResize = true;
          this.mColumnDescription.CanSort = true;
          this.mColumnDescription.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("mColumnDescription.ColumnImage")));
          this.mColumnDescription.ColumnImageCount = 1;
          this.mColumnDescription.ColumnImageCountEx = 1;
          this.mColumnDescription.ColumnImageEx = null;
          this.mColumnDescription.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
          this.mColumnDescription.Custom = false;
          this.mColumnDescription.Disabled = false;
          this.mColumnDescription.HeaderImage = null;
          this.mColumnDescription.Hidden = false;
          this.mColumnDescription.ImageOffset = 4;
          this.mColumnDescription.IntegralHeight = false;
          this.mColumnDescription.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
          this.mColumnDescription.LinkColor = System.Drawing.Color.Blue;
          this.mColumnDescription.LinkLabel = false;
          this.mColumnDescription.SortOrder = System.Windows.Forms.SortOrder.None;
          this.mColumnDescription.Tag = null;
          this.mColumnDescription.Text = resources.GetString("mColumnDescription.Text");
          this.mColumnDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnDescription.TextAlign")));
          this.mColumnDescription.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
          this.mColumnDescription.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnDescription.ValidateValue = false;
          this.mColumnDescription.Width = ((int)(resources.GetObject("mColumnDescription.Width")));
          this.mColumnDescription.WidthEx = 290;
          // 
          // mColumnType
          // 
          this.mColumnType.AllowDuplicateText = true;
          this.mColumnType.AntiAliasedText = false;
          this.mColumnType.CanDrag = true;
          this.mColumnType.CanEdit = false;
          this.mColumnType.CanResize = true;
          this.mColumnType.CanSort = true;
          this.mColumnType.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("mColumnType.ColumnImage")));
          this.mColumnType.ColumnImageCount = 3;
          this.mColumnType.ColumnImageCountEx = 1;
          this.mColumnType.ColumnImageEx = null;
          this.mColumnType.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
          this.mColumnType.Custom = false;
          this.mColumnType.Disabled = false;
          this.mColumnType.HeaderImage = null;
          this.mColumnType.Hidden = false;
          this.mColumnType.ImageOffset = 4;
          this.mColumnType.IntegralHeight = false;
          this.mColumnType.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
          this.mColumnType.LinkColor = System.Drawing.Color.Blue;
          this.mColumnType.LinkLabel = false;
          this.mColumnType.SortOrder = System.Windows.Forms.SortOrder.None;
          this.mColumnType.Tag = null;
          this.mColumnType.Text = resources.GetString("mColumnType.Text");
          this.mColumnType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnType.TextAlign")));
          this.mColumnType.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
          this.mColumnType.TransparentColor = System.Drawing.Color.Aqua;
          this.mColumnType.ValidateValue = false;
          this.mColumnType.Width = ((int)(resources.GetObject("mColumnType.Width")));
          this.mColumnType.WidthEx = 100;
          // 
          // mColumnTime
          // 
          this.mColumnTime.AllowDuplicateText = true;
          this.mColumnTime.AntiAliasedText = false;
          this.mColumnTime.CanDrag = true;
          this.mColumnTime.CanEdit = false;
          this.mColumnTime.CanResize = true;
		  this.mColumnTime.CanSort = true;
          this.mColumnTime.ColumnImage = null;
          this.mColumnTime.ColumnImageCount = 1;
          this.mColumnTime.ColumnImageCountEx = 1;
          this.mColumnTime.ColumnImageEx = null;
          this.mColumnTime.ColumnStyle = EvteTo.CustomControls.ColumnStyle.DateTime;
          this.mColumnTime.Custom = false;
          this.mColumnTime.Disabled = false;
          this.mColumnTime.HeaderImage = null;
          this.mColumnTime.Hidden = false;
          this.mColumnTime.ImageOffset = 4;
          this.mColumnTime.IntegralHeight = false;
          this.mColumnTime.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
          this.mColumnTime.LinkColor = System.Drawing.Color.Blue;
          this.mColumnTime.LinkLabel = false;
          this.mColumnTime.SortOrder = System.Windows.Forms.SortOrder.Descending;
          this.mColumnTime.Tag = null;
          this.mColumnTime.Text = resources.GetString("mColumnTime.Text");
          this.mColumnTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnTime.TextAlign")));
          this.mColumnTime.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
          this.mColumnTime.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnTime.ValidateValue = false;
          this.mColumnTime.Width = ((int)(resources.GetObject("mColumnTime.Width")));
          this.mColumnTime.WidthEx = 160;
          // 
          // mColumnTask
          // 
          this.mColumnTask.AllowDuplicateText = true;
          this.mColumnTask.AntiAliasedText = false;
          this.mColumnTask.CanDrag = true;
          this.mColumnTask.CanEdit = false;
          this.mColumnTask.CanResize = true;
          this.mColumnTask.CanSort = true;
          this.mColumnTask.ColumnImage = null;
          this.mColumnTask.ColumnImageCount = 1;
          this.mColumnTask.ColumnImageCountEx = 1;
          this.mColumnTask.ColumnImageEx = null;
          this.mColumnTask.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
          this.mColumnTask.Custom = false;
          this.mColumnTask.Disabled = false;
          this.mColumnTask.HeaderImage = null;
          this.mColumnTask.Hidden = false;
          this.mColumnTask.ImageOffset = 4;
          this.mColumnTask.IntegralHeight = false;
          this.mColumnTask.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
          this.mColumnTask.LinkColor = System.Drawing.Color.Blue;
          this.mColumnTask.LinkLabel = false;
          this.mColumnTask.SortOrder = System.Windows.Forms.SortOrder.None;
          this.mColumnTask.Tag = null;
          this.mColumnTask.Text = resources.GetString("mColumnTask.Text");
          this.mColumnTask.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnTask.TextAlign")));
          this.mColumnTask.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
          this.mColumnTask.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnTask.ValidateValue = false;
          this.mColumnTask.Width = ((int)(resources.GetObject("mColumnTask.Width")));
          this.mColumnTask.WidthEx = 100;
          // 
          // mColumnTarget
          // 
          this.mColumnTarget.AllowDuplicateText = true;
          this.mColumnTarget.AntiAliasedText = false;
          this.mColumnTarget.CanDrag = true;
          this.mColumnTarget.CanEdit = false;
          this.mColumnTarget.CanResize = true;
          this.mColumnTarget.CanSort = true;
          this.mColumnTarget.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("mColumnTarget.ColumnImage")));
          this.mColumnTarget.ColumnImageCount = 3;
          this.mColumnTarget.ColumnImageCountEx = 1;
          this.mColumnTarget.ColumnImageEx = null;
          this.mColumnTarget.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
          this.mColumnTarget.Custom = false;
          this.mColumnTarget.Disabled = false;
          this.mColumnTarget.HeaderImage = null;
          this.mColumnTarget.Hidden = false;
          this.mColumnTarget.ImageOffset = 4;
          this.mColumnTarget.IntegralHeight = false;
          this.mColumnTarget.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
          this.mColumnTarget.LinkColor = System.Drawing.Color.Blue;
          this.mColumnTarget.LinkLabel = false;
          this.mColumnTarget.SortOrder = System.Windows.Forms.SortOrder.None;
          this.mColumnTarget.Tag = null;
          this.mColumnTarget.Text = resources.GetString("mColumnTarget.Text");
          this.mColumnTarget.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnTarget.TextAlign")));
          this.mColumnTarget.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
          this.mColumnTarget.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnTarget.ValidateValue = false;
          this.mColumnTarget.Width = ((int)(resources.GetObject("mColumnTarget.Width")));
          this.mColumnTarget.WidthEx = 100;
          // 
          // mColumnUser
          // 
          this.mColumnUser.AllowDuplicateText = true;
          this.mColumnUser.AntiAliasedText = false;
          this.mColumnUser.CanDrag = true;
          this.mColumnUser.CanEdit = false;
          this.mColumnUser.CanResize = true;
          this.mColumnUser.CanSort = true;
          this.mColumnUser.ColumnImage = null;
          this.mColumnUser.ColumnImageCount = 1;
          this.mColumnUser.ColumnImageCountEx = 1;
          this.mColumnUser.ColumnImageEx = null;
          this.mColumnUser.ColumnStyle = EvteTo.CustomControls.ColumnStyle.User;
          this.mColumnUser.Custom = false;
          this.mColumnUser.Disabled = false;
          this.mColumnUser.HeaderImage = null;
          this.mColumnUser.Hidden = false;
          this.mColumnUser.ImageOffset = 4;
          this.mColumnUser.IntegralHeight = false;
          this.mColumnUser.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
          this.mColumnUser.LinkColor = System.Drawing.Color.Blue;
          this.mColumnUser.LinkLabel = false;
          this.mColumnUser.SortOrder = System.Windows.Forms.SortOrder.None;
          this.mColumnUser.Tag = null;
          this.mColumnUser.Text = resources.GetString("mColumnUser.Text");
          this.mColumnUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnUser.TextAlign")));
          this.mColumnUser.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
          this.mColumnUser.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnUser.ValidateValue = false;
          this.mColumnUser.Width = ((int)(resources.GetObject("mColumnUser.Width")));
          this.mColumnUser.WidthEx = 120;
          // 
          // EventView
          // 
          this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
          this.AccessibleName = resources.GetString("$this.AccessibleName");
          this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
          this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
          this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
          this.BackColor = System.Drawing.Color.White;
          this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
          this.Controls.Add(this.mEventList);
          this.DockPadding.All = 4;
          this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
          this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
          this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
          this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
          this.Name = "EventView";
          this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
          this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
          this.ViewID = EvteTo.CustomControls.ViewID.EventView;
          this.ViewType = EvteTo.CustomControls.ViewType.List;
          this.ResumeLayout(false);

      }
      #endregion


      #region PRIVATE METHODS
      private void CreateDetailsEventView()
      {
         m_detailsView = new DetailsTaskView();
         m_detailsView.HeaderLabel.Caption = Resource.GetString("DetailsEventView.EventDetails");
         m_detailsView.Dock = DockStyle.Bottom;

         // Add another splitter when event detail window is visible.
         mSplitter = new Splitter();
         mSplitter.Dock = DockStyle.Bottom;
         // Splitter.MinSize bounds the docked target, so dragging cannot shrink the details pane
         // below its header label.
         mSplitter.MinSize = m_detailsView.HeaderLabel.Height;
         mSplitter.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);

         // Listen for closing of the header label.
         m_detailsView.HeaderLabel.HeaderLabelClosed += new HeaderLabelClosedEventHandler(OnHeaderLabelClosed);

         // Bottom-docked controls added later are laid out first, so the details pane takes the
         // bottom edge and the splitter sits just above it.
         Controls.Add(mSplitter);
         Controls.Add(m_detailsView);
      }

      private void mEventList_SelectedIndexChanged(object sender, EventArgs e)
      {
         try
         {
            // The pane is cleared on every change, so zero rows, several rows or a closed header
            // leave it empty.
            m_detailsView.UpdateView = false;
            m_detailsView.RemoveDetails();

            if (mEventList.SelectedItems.Count == 1 && !m_detailsView.HeaderLabel.Closed)
            {
               ListViewItem lvItem = mEventList.SelectedItems[0];
               // Subitem indexes follow the designer's column order (description, type, time,
               // task, target, user), so 2 is time and 5 is user even after the columns are
               // reordered on screen.
               string dateTime = lvItem.SubItems[2].Text;
               string target = "";
               string suid = mEventList.GetColumnLinkLabelText(lvItem, (int) EVENT_COLUMNS.COLUMN_TARGET);

               // The target name and suid are passed only when the suid is non-empty and the
               // inventory resolves it; otherwise both go out empty.
               if (suid != null && suid.Length > 0
                   && Globals.Vmomi.Service.Inventory.GetObjectFromSuid(suid) != null)
               {
                  target = mEventList.GetColumnText(lvItem, (int)EVENT_COLUMNS.COLUMN_TARGET);
               }
               else
               {
                  suid = "";
               }

               // Show event header view.
               m_detailsView.ShowEventHeaderInfo(mEventList.GetColumnText(lvItem, (int) EVENT_COLUMNS.COLUMN_TYPE),
                  lvItem.SubItems[5].Text, dateTime, mEventList.GetColumnText(lvItem, (int) EVENT_COLUMNS.COLUMN_DESCRIPTION),
                    target, suid);

               // The row's Tag is an ItemInfo whose own Tag holds the event; a different shape
               // throws, and the catch below reports it.
               Vmomi.Event.Event eventObj = (Vmomi.Event.Event) ((ItemInfo) mEventList.SelectedItems[0].Tag).Tag;

               // Show event details view.
               m_detailsView.ShowEvents(eventObj, eventObj.ChainId, mEventList.ManagedObject);
            }
         }
         catch(Exception ex)
         {
            // Errors are shown in a dialog instead of escaping the selection event.
            Dialogs.ShowException(ex);
         }
      }

      public override void ViewActivated()
      {
         base.ViewActivated ();

         ((Control) mEventList).Select();
      }

      public override void AfterViewActivated()
      {
         base.AfterViewActivated();

         // Uses the same status bar slot that OnVisibleChanged clears.
         Globals.TheApp.SetStatusBarText(mEventList.GetListHierarchyStatusInfo(), 1);
      }

      public override void OnFirstActive()
      {
         // Show progressive filtering button after entire view becomes visible.
         if (mEventList.CanFilterHierarchy)
         {
            // Redraw is off while the button is created, then Invalidate(true) and Update repaint
            // the filter control and its children at once.
            FilterControl.SetRedraw(0);
            FilterControl.DoCreateShowEntriesBtn();
            FilterControl.SetRedraw(1);

            FilterControl.Invalidate(true);
            FilterControl.Update();
         }

         base.OnFirstActive ();
      }

      protected override void OnVisibleChanged(EventArgs e)
      {
         base.OnVisibleChanged (e);

         if (!Visible)
         {
            Globals.TheApp.SetStatusBarText("", 1);
         }
      }

      // Don't shelve view on HitTestSizing.
      public override void SetHitTestSizing(HitTestSizing hitTest)
      {
         // Sizing goes only to the list and the base is not called.
         mEventList.SetHitTestSizing(hitTest);
      }

      public override Control Selectable(bool ignoreCount)
      {
         // Null tells the caller there is nothing to select when the list is empty and ignoreCount
         // is false.
         if (ignoreCount || mEventList.Items.Count > 0)
         {
            return mEventList;
         }

         return null;
      }
      #endregion
 
      #region PRIVATE EVENTS
      private void OnSplitterMoved(object sender, SplitterEventArgs e)
      {
         // Keeps the header label's layout in step with the pane height the splitter just changed.
         m_detailsView.HeaderLabel.ParentSizeChanged();
      }

      /// <summary>
      /// Restore view back to default event detail header.
      /// </summary>
      private void OnHeaderLabelClosed()
      {
         // Re-running the selection handler clears the pane and refills it only if the header is
         // not reported closed.
         mEventList_SelectedIndexChanged(this, EventArgs.Empty);
      }
      #endregion
   }
}
