/*
 * Hosts a task list in a docked view, with a filter bar and a details pane below the list that can
 * be closed. InitializeComponent builds the list and its seven columns, taking most layout values
 * from resources. Init must run after construction: it turns on filtering, adds the details pane
 * and its splitter, and loads the target column's icons. Each change of selection clears the
 * details pane. When exactly one row is selected and the pane is open, the pane is refilled with
 * that row's name, target, progress, reason and event chain. The middle status bar panel is set on
 * activation and cleared on hiding, except when the list's collection type is Recent.
 */
namespace VpxClient
{
   using System;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;

   using VpxClient.Common;
   using EvteTo.CustomControls;
   using ColumnStyle = EvteTo.CustomControls.ColumnStyle;
   using LinkBehavior = EvteTo.CustomControls.LinkBehavior;
   using VpxClientCommon;
   using VpxClientCommon.Util;
   using VpxClient.Common.Localization;

   /// <summary>
   /// Owns the task list, the details pane and the splitter between them. From ViewData it
   /// overrides Init and the activation and selection hooks, and it uses CreateFilterControl and
   /// FilterControl.
   /// </summary>
   public class StatusTaskView : ViewData
   {
      /// <summary>
      /// Created in CreateDetailsTaskView, not in InitializeComponent, so it stays null until Init
      /// has run.
      /// </summary>
      private System.Windows.Forms.Splitter mSplitter;
      private EvteTo.CustomControls.ColumnHeaderEx m_columnTime;
      private EvteTo.CustomControls.ColumnHeaderEx m_columnTarget;
      private EvteTo.CustomControls.ColumnHeaderEx m_columnName;
      private EvteTo.CustomControls.ColumnHeaderEx m_columnProgress;
      private EvteTo.CustomControls.ColumnHeaderEx m_reasonColumn;
      /// <summary>
      /// The one list this view wraps. The details pane, the status bar text and the filter button
      /// all read their data from it.
      /// </summary>
      private VpxClient.StatusTaskList m_statusTaskList;
      /// <summary>
      /// Built in CreateDetailsTaskView in the same call that subscribes OnSelectedIndexChanged, so
      /// it is already set whenever that handler runs.
      /// </summary>
      private VpxClient.DetailsTaskView m_detailsView;
      private EvteTo.CustomControls.ColumnHeaderEx m_columnStartTime;
      private EvteTo.CustomControls.ColumnHeaderEx m_columnCompleteTime;

      /// <summary>
      /// Builds the list and its columns. Size, location, fonts, widths and captions come from
      /// resources keyed by control name and property, while behaviour flags are set as literals.
      /// Filtering stays off here and is switched on later by Init.
      /// </summary>
      private void InitializeComponent ()
      {
         // The manager is keyed by this type, so each GetString and GetObject below reads entries
         // stored for StatusTaskView under names such as "m_columnName.Text".
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (StatusTaskView));
         this.m_statusTaskList = new StatusTaskList ();
         this.m_columnName = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.m_columnTarget = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.m_columnProgress = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.m_reasonColumn = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.m_columnTime = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.m_columnStartTime = new EvteTo.CustomControls.ColumnHeaderEx ();
         this.m_columnCompleteTime = new EvteTo.CustomControls.ColumnHeaderEx ();
         // Layout is suspended while the properties are set and resumed at the end with
         // ResumeLayout(false), so no layout pass runs inside this method.
         this.SuspendLayout ();
         // 
         // m_statusTaskList
         // 
         this.m_statusTaskList.AccessibleDescription = resources.GetString ("m_statusTaskList.AccessibleDescription");
         this.m_statusTaskList.AccessibleName = resources.GetString ("m_statusTaskList.AccessibleName");
         this.m_statusTaskList.Alignment = ((System.Windows.Forms.ListViewAlignment) (resources.GetObject ("m_statusTaskList.Alignment")));
         this.m_statusTaskList.AllowColumnReorder = true;
         this.m_statusTaskList.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject ("m_statusTaskList.Anchor")));
         this.m_statusTaskList.AntiAliasedText = false;
         this.m_statusTaskList.AutoResizeVertical = false;
         this.m_statusTaskList.AutoSize = false;
         this.m_statusTaskList.BackColor = System.Drawing.Color.White;
         this.m_statusTaskList.BackgroundImage = ((System.Drawing.Image) (resources.GetObject ("m_statusTaskList.BackgroundImage")));
         this.m_statusTaskList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         // Caching of filtered items, along with the default filter columns and filter display set
         // a little further down, starts off here; Init later turns all three on.
         this.m_statusTaskList.CacheFilteredItems = false;
         this.m_statusTaskList.CategoryFont = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
         this.m_statusTaskList.CenterDraw = true;
         // Starts as Any. AfterViewActivated, OnFirstActive and OnVisibleChanged all skip their
         // status bar or filter work when this is Recent.
         this.m_statusTaskList.CollectionType = TaskType.Any;
         // Each column is registered twice: in the standard Columns collection here and in
         // ColumnsEx below, in the same order in both. Name is first and completion time is last.
         this.m_statusTaskList.Columns.AddRange (
            new System.Windows.Forms.ColumnHeader[] {
                                                this.m_columnName,
                                                this.m_columnTarget,
                                                this.m_columnProgress,
                                                this.m_reasonColumn,
                                                this.m_columnTime,
                                                this.m_columnStartTime,
                                                this.m_columnCompleteTime});
         this.m_statusTaskList.ColumnsEx.Add (this.m_columnName);
         this.m_statusTaskList.ColumnsEx.Add (this.m_columnTarget);
         this.m_statusTaskList.ColumnsEx.Add (this.m_columnProgress);
         this.m_statusTaskList.ColumnsEx.Add (this.m_reasonColumn);
         this.m_statusTaskList.ColumnsEx.Add (this.m_columnTime);
         this.m_statusTaskList.ColumnsEx.Add (this.m_columnStartTime);
         this.m_statusTaskList.ColumnsEx.Add (this.m_columnCompleteTime);
         this.m_statusTaskList.DefaultFilterColumns = null;
         this.m_statusTaskList.DefaultShowFiltering = false;
         this.m_statusTaskList.DesignProp = false;
         this.m_statusTaskList.DisplayMessage = "";
         this.m_statusTaskList.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject ("m_statusTaskList.Dock")));
         this.m_statusTaskList.DoubleBuffer = true;
         this.m_statusTaskList.DrawGrid = false;
         this.m_statusTaskList.EnableContextMenu = true;
         this.m_statusTaskList.Enabled = ((bool) (resources.GetObject ("m_statusTaskList.Enabled")));
         this.m_statusTaskList.EnableDelete = false;
         this.m_statusTaskList.EnableDrag = true;
         this.m_statusTaskList.EnableRename = true;
         this.m_statusTaskList.EnableSetRedraw = true;
         this.m_statusTaskList.EnableSubitemSelection = false;
         this.m_statusTaskList.EndDrag = false;
         this.m_statusTaskList.EndTrack = false;
         this.m_statusTaskList.EscapeEdit = false;
         this.m_statusTaskList.Filtered = false;
         this.m_statusTaskList.Font = ((System.Drawing.Font) (resources.GetObject ("m_statusTaskList.Font")));
         this.m_statusTaskList.FullRowSelect = true;
         this.m_statusTaskList.HeaderColumnsWidthProp = "";
         // The header height and the row height are both fixed at 17 pixels, rather than taken
         // from resources like most layout values.
         this.m_statusTaskList.HeaderControlHeight = 17;
         this.m_statusTaskList.HeaderDrawStyle = HeaderDrawStyle.XP;
         this.m_statusTaskList.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject ("m_statusTaskList.ImeMode")));
         this.m_statusTaskList.InsertItems = false;
         this.m_statusTaskList.IntegralHeight = false;
         this.m_statusTaskList.ItemHeight = 17;
         this.m_statusTaskList.LabelWrap = ((bool) (resources.GetObject ("m_statusTaskList.LabelWrap")));
         this.m_statusTaskList.Loading = false;
         this.m_statusTaskList.Location = ((System.Drawing.Point) (resources.GetObject ("m_statusTaskList.Location")));
         // Inline edits are limited to 80 characters, though every column below has CanEdit set to
         // false.
         this.m_statusTaskList.MaxLengthInlineEditing = 80;
         this.m_statusTaskList.Name = "m_statusTaskList";
         this.m_statusTaskList.OwnerDraw = false;
         this.m_statusTaskList.Path = "";
         this.m_statusTaskList.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject ("m_statusTaskList.RightToLeft")));
         this.m_statusTaskList.SavePropWhenDestroyed = false;
         this.m_statusTaskList.SavePropWhenModified = true;
         this.m_statusTaskList.Size = ((System.Drawing.Size) (resources.GetObject ("m_statusTaskList.Size")));
         this.m_statusTaskList.SortedColumnProp = "";
         this.m_statusTaskList.SubitemSelectionIndex = -1;
         this.m_statusTaskList.TabIndex = ((int) (resources.GetObject ("m_statusTaskList.TabIndex")));
         this.m_statusTaskList.Text = resources.GetString ("m_statusTaskList.Text");
         this.m_statusTaskList.UseHeaderFont = true;
         // Details view is the ListView mode that shows column headers and subitems, so the seven
         // columns only appear because of this setting.
         this.m_statusTaskList.View = System.Windows.Forms.View.Details;
         this.m_statusTaskList.Visible = ((bool) (resources.GetObject ("m_statusTaskList.Visible")));
         // 
         // m_columnName
         // 
         this.m_columnName.AllowDuplicateText = true;
         this.m_columnName.AntiAliasedText = false;
         this.m_columnName.CanDrag = true;
         this.m_columnName.CanEdit = false;
         this.m_columnName.CanResize = true;
         this.m_columnName.CanSort = true;
         // The name column has one image, taken from resources, drawn 4 pixels in from the cell
         // edge.
         this.m_columnName.ColumnImage = ((System.Drawing.Bitmap) (resources.GetObject ("m_columnName.ColumnImage")));
         this.m_columnName.ColumnImageCount = 1;
         this.m_columnName.ColumnImageCountEx = 1;
         this.m_columnName.ColumnImageEx = null;
         // The name, target and reason columns use the HyperLink style in blue with underlining
         // turned off. OnSelectedIndexChanged reads the target column's link text as an object id.
         this.m_columnName.ColumnStyle = ColumnStyle.HyperLink;
         this.m_columnName.Custom = false;
         this.m_columnName.Disabled = false;
         this.m_columnName.HeaderImage = null;
         this.m_columnName.Hidden = false;
         this.m_columnName.ImageOffset = 4;
         this.m_columnName.IntegralHeight = false;
         this.m_columnName.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_columnName.LinkColor = System.Drawing.Color.Blue;
         this.m_columnName.LinkLabel = false;
         this.m_columnName.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_columnName.Tag = null;
         this.m_columnName.Text = resources.GetString ("m_columnName.Text");
         this.m_columnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_columnName.TextAlign")));
         this.m_columnName.TextBoxType = TextBoxType.New;
         this.m_columnName.TransparentColor = System.Drawing.Color.Empty;
         this.m_columnName.ValidateValue = false;
         this.m_columnName.Width = ((int) (resources.GetObject ("m_columnName.Width")));
         // WidthEx values across the seven columns sum to 880 pixels (160 + 120 + 110 + 100 + 130
         // + 130 + 130), apart from the resource-driven Width of each column.
         this.m_columnName.WidthEx = 160;
         // 
         // m_columnTarget
         // 
         this.m_columnTarget.AllowDuplicateText = true;
         this.m_columnTarget.AntiAliasedText = false;
         this.m_columnTarget.CanDrag = true;
         this.m_columnTarget.CanEdit = false;
         this.m_columnTarget.CanResize = true;
         this.m_columnTarget.CanSort = true;
         // The target column starts with its resource bitmap. AddColumnImage later appends six
         // icons and sets the count to 6, which is the same value set just below.
         this.m_columnTarget.ColumnImage = ((System.Drawing.Bitmap) (resources.GetObject ("m_columnTarget.ColumnImage")));
         //Use these constants since they will be set in AddColumnImages.
         this.m_columnTarget.ColumnImageCount = 6;
         this.m_columnTarget.ColumnImageCountEx = 1;
         this.m_columnTarget.ColumnImageEx = null;
         this.m_columnTarget.ColumnStyle = ColumnStyle.HyperLink;
         this.m_columnTarget.Custom = false;
         this.m_columnTarget.Disabled = false;
         this.m_columnTarget.HeaderImage = null;
         this.m_columnTarget.Hidden = false;
         this.m_columnTarget.ImageOffset = 4;
         this.m_columnTarget.IntegralHeight = false;
         this.m_columnTarget.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_columnTarget.LinkColor = System.Drawing.Color.Blue;
         this.m_columnTarget.LinkLabel = false;
         this.m_columnTarget.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_columnTarget.Tag = null;
         this.m_columnTarget.Text = resources.GetString ("m_columnTarget.Text");
         this.m_columnTarget.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_columnTarget.TextAlign")));
         this.m_columnTarget.TextBoxType = TextBoxType.New;
         // White pixels in the target column's icons are given as the transparent color, while the
         // name, reason and time columns use Color.Empty.
         this.m_columnTarget.TransparentColor = System.Drawing.Color.White;
         this.m_columnTarget.ValidateValue = false;
         this.m_columnTarget.Width = ((int) (resources.GetObject ("m_columnTarget.Width")));
         this.m_columnTarget.WidthEx = 120;
         // 
         // m_columnProgress
         // 
         this.m_columnProgress.AllowDuplicateText = true;
         this.m_columnProgress.AntiAliasedText = false;
         this.m_columnProgress.CanDrag = true;
         this.m_columnProgress.CanEdit = false;
         this.m_columnProgress.CanResize = true;
         this.m_columnProgress.CanSort = true;
         this.m_columnProgress.ColumnImage = ((System.Drawing.Bitmap) (resources.GetObject ("m_columnProgress.ColumnImage")));
         // The progress column combines two images from ColumnImage and four from ColumnImageEx,
         // both from resources, under the ProgressImageText style, with red as the transparent
         // color.
         this.m_columnProgress.ColumnImageCount = 2;
         this.m_columnProgress.ColumnImageCountEx = 4;
         this.m_columnProgress.ColumnImageEx = ((System.Drawing.Bitmap) (resources.GetObject ("m_columnProgress.ColumnImageEx")));
         this.m_columnProgress.ColumnStyle = ColumnStyle.ProgressImageText;
         this.m_columnProgress.Custom = false;
         this.m_columnProgress.Disabled = false;
         this.m_columnProgress.HeaderImage = null;
         this.m_columnProgress.Hidden = false;
         this.m_columnProgress.ImageOffset = 4;
         this.m_columnProgress.IntegralHeight = false;
         this.m_columnProgress.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_columnProgress.LinkColor = System.Drawing.Color.Blue;
         this.m_columnProgress.LinkLabel = false;
         this.m_columnProgress.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_columnProgress.Tag = null;
         this.m_columnProgress.Text = resources.GetString ("m_columnProgress.Text");
         this.m_columnProgress.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_columnProgress.TextAlign")));
         this.m_columnProgress.TextBoxType = TextBoxType.New;
         this.m_columnProgress.TransparentColor = System.Drawing.Color.Red;
         this.m_columnProgress.ValidateValue = false;
         this.m_columnProgress.Width = ((int) (resources.GetObject ("m_columnProgress.Width")));
         this.m_columnProgress.WidthEx = 110;
         // 
         // m_reasonColumn
         // 
         this.m_reasonColumn.AllowDuplicateText = true;
         this.m_reasonColumn.AntiAliasedText = false;
         this.m_reasonColumn.CanDrag = true;
         this.m_reasonColumn.CanEdit = false;
         this.m_reasonColumn.CanResize = true;
         this.m_reasonColumn.CanSort = true;
         // The reason column carries no image; its text is passed to the details pane as the last
         // ShowTaskHeaderInfo argument.
         this.m_reasonColumn.ColumnImage = null;
         this.m_reasonColumn.ColumnImageCount = 1;
         this.m_reasonColumn.ColumnImageCountEx = 1;
         this.m_reasonColumn.ColumnImageEx = null;
         this.m_reasonColumn.ColumnStyle = ColumnStyle.HyperLink;
         this.m_reasonColumn.Custom = false;
         this.m_reasonColumn.Disabled = false;
         this.m_reasonColumn.HeaderImage = null;
         this.m_reasonColumn.Hidden = false;
         this.m_reasonColumn.ImageOffset = 4;
         this.m_reasonColumn.IntegralHeight = false;
         this.m_reasonColumn.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_reasonColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_reasonColumn.LinkLabel = false;
         this.m_reasonColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_reasonColumn.Tag = null;
         this.m_reasonColumn.Text = resources.GetString ("m_reasonColumn.Text");
         this.m_reasonColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_reasonColumn.TextAlign")));
         this.m_reasonColumn.TextBoxType = TextBoxType.New;
         this.m_reasonColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_reasonColumn.ValidateValue = false;
         this.m_reasonColumn.Width = ((int) (resources.GetObject ("m_reasonColumn.Width")));
         this.m_reasonColumn.WidthEx = 100;
         // 
         // m_columnTime
         // 
         this.m_columnTime.AllowDuplicateText = true;
         this.m_columnTime.AntiAliasedText = false;
         this.m_columnTime.CanDrag = true;
         this.m_columnTime.CanEdit = false;
         this.m_columnTime.CanResize = true;
         this.m_columnTime.CanSort = true;
         this.m_columnTime.ColumnImage = null;
         this.m_columnTime.ColumnImageCount = 1;
         this.m_columnTime.ColumnImageCountEx = 1;
         this.m_columnTime.ColumnImageEx = null;
         // The time, start time and completion time columns all use the DateTime style and the
         // same 130-pixel WidthEx.
         this.m_columnTime.ColumnStyle = ColumnStyle.DateTime;
         this.m_columnTime.Custom = false;
         this.m_columnTime.Disabled = false;
         this.m_columnTime.HeaderImage = null;
         this.m_columnTime.Hidden = false;
         this.m_columnTime.ImageOffset = 4;
         this.m_columnTime.IntegralHeight = false;
         this.m_columnTime.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_columnTime.LinkColor = System.Drawing.Color.Blue;
         this.m_columnTime.LinkLabel = false;
         this.m_columnTime.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_columnTime.Tag = null;
         this.m_columnTime.Text = resources.GetString ("m_columnTime.Text");
         this.m_columnTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_columnTime.TextAlign")));
         this.m_columnTime.TextBoxType = TextBoxType.New;
         this.m_columnTime.TransparentColor = System.Drawing.Color.Empty;
         this.m_columnTime.ValidateValue = false;
         this.m_columnTime.Width = ((int) (resources.GetObject ("m_columnTime.Width")));
         this.m_columnTime.WidthEx = 130;
         // 
         // m_columnStartTime
         // 
         this.m_columnStartTime.AllowDuplicateText = true;
         this.m_columnStartTime.AntiAliasedText = false;
         this.m_columnStartTime.CanDrag = true;
         this.m_columnStartTime.CanEdit = false;
         this.m_columnStartTime.CanResize = true;
         this.m_columnStartTime.CanSort = true;
         this.m_columnStartTime.ColumnImage = null;
         this.m_columnStartTime.ColumnImageCount = 1;
         this.m_columnStartTime.ColumnImageCountEx = 1;
         this.m_columnStartTime.ColumnImageEx = null;
         this.m_columnStartTime.ColumnStyle = ColumnStyle.DateTime;
         this.m_columnStartTime.Custom = false;
         this.m_columnStartTime.Disabled = false;
         this.m_columnStartTime.HeaderImage = null;
         this.m_columnStartTime.Hidden = false;
         this.m_columnStartTime.ImageOffset = 4;
         this.m_columnStartTime.IntegralHeight = false;
         this.m_columnStartTime.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_columnStartTime.LinkColor = System.Drawing.Color.Blue;
         this.m_columnStartTime.LinkLabel = false;
         this.m_columnStartTime.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_columnStartTime.Tag = null;
         this.m_columnStartTime.Text = resources.GetString ("m_columnStartTime.Text");
         this.m_columnStartTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_columnStartTime.TextAlign")));
         this.m_columnStartTime.TextBoxType = TextBoxType.New;
         this.m_columnStartTime.TransparentColor = System.Drawing.Color.Empty;
         this.m_columnStartTime.ValidateValue = false;
         this.m_columnStartTime.Width = ((int) (resources.GetObject ("m_columnStartTime.Width")));
         this.m_columnStartTime.WidthEx = 130;
         // 
         // m_columnCompleteTime
         // 
         this.m_columnCompleteTime.AllowDuplicateText = true;
         this.m_columnCompleteTime.AntiAliasedText = false;
         this.m_columnCompleteTime.CanDrag = true;
         this.m_columnCompleteTime.CanEdit = false;
         this.m_columnCompleteTime.CanResize = true;
         this.m_columnCompleteTime.CanSort = true;
         this.m_columnCompleteTime.ColumnImage = null;
         this.m_columnCompleteTime.ColumnImageCount = 1;
         this.m_columnCompleteTime.ColumnImageCountEx = 1;
         this.m_columnCompleteTime.ColumnImageEx = null;
         this.m_columnCompleteTime.ColumnStyle = ColumnStyle.DateTime;
         this.m_columnCompleteTime.Custom = false;
         this.m_columnCompleteTime.Disabled = false;
         this.m_columnCompleteTime.HeaderImage = null;
         this.m_columnCompleteTime.Hidden = false;
         this.m_columnCompleteTime.ImageOffset = 4;
         this.m_columnCompleteTime.IntegralHeight = false;
         this.m_columnCompleteTime.LinkBehavior = LinkBehavior.NeverUnderline;
         this.m_columnCompleteTime.LinkColor = System.Drawing.Color.Blue;
         this.m_columnCompleteTime.LinkLabel = false;
         this.m_columnCompleteTime.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_columnCompleteTime.Tag = null;
         this.m_columnCompleteTime.Text = resources.GetString ("m_columnCompleteTime.Text");
         this.m_columnCompleteTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject ("m_columnCompleteTime.TextAlign")));
         this.m_columnCompleteTime.TextBoxType = TextBoxType.New;
         this.m_columnCompleteTime.TransparentColor = System.Drawing.Color.Empty;
         this.m_columnCompleteTime.ValidateValue = false;
         this.m_columnCompleteTime.Width = ((int) (resources.GetObject ("m_columnCompleteTime.Width")));
         this.m_columnCompleteTime.WidthEx = 130;
         // 
         // StatusTaskView
         // 
         this.AccessibleDescription = resources.GetString ("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString ("$this.AccessibleName");
         this.AutoScroll = ((bool) (resources.GetObject ("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject ("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject ("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.Color.White;
         this.BackgroundImage = ((System.Drawing.Image) (resources.GetObject ("$this.BackgroundImage")));
         // Only the list is added here. The splitter and the details view are added by
         // CreateDetailsTaskView during Init, so before Init the view holds just this one child.
         this.Controls.Add (this.m_statusTaskList);
         // Docked children are inset 4 pixels from every edge of the view.
         this.DockPadding.All = 4;
         this.Enabled = ((bool) (resources.GetObject ("$this.Enabled")));
         this.Font = ((System.Drawing.Font) (resources.GetObject ("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject ("$this.ImeMode")));
         this.Location = ((System.Drawing.Point) (resources.GetObject ("$this.Location")));
         this.Name = "StatusTaskView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject ("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size) (resources.GetObject ("$this.Size")));
         // Sets the view's identity and type for the ViewData base class.
         this.ViewID = EvteTo.CustomControls.ViewID.TaskView;
         this.ViewType = EvteTo.CustomControls.ViewType.Static;
         this.ResumeLayout (false);
      }

      /// <summary>
      /// Only builds the controls. The filter bar, the details pane and the target icons do not
      /// exist until Init is called.
      /// </summary>
      public StatusTaskView ()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent ();
      }

      /// <summary>
      /// Order matters here. The base is initialised first, and the list gets its default filter
      /// columns and filtering flags before CreateFilterControl is called on it. After that the
      /// details pane is created, and the icons are added last.
      /// </summary>
      public override void Init (System.Windows.Forms.Form main, 
                                 System.Windows.Forms.Control parent, 
                                 long styleEx)
      {
         base.Init (main, parent, styleEx);

         // The filter defaults are name, target and progress. These are the same header objects
         // already in the list, added by reference.
         EvteTo.CustomControls.ColumnHeaderCollection defaultColumns = 
                           new EvteTo.CustomControls.ColumnHeaderCollection ();
         defaultColumns.Add (m_columnName);
         defaultColumns.Add (m_columnTarget);
         defaultColumns.Add (m_columnProgress);
         m_statusTaskList.DefaultFilterColumns = defaultColumns;
         m_statusTaskList.DefaultShowFiltering = true;
         // Filtered items are cached from now on, which replaces the false value set in
         // InitializeComponent.
         m_statusTaskList.CacheFilteredItems = true;
         CreateFilterControl (m_statusTaskList);

         // Adds the splitter and the details pane and subscribes the selection handler. Any
         // selection change before this point leaves no details shown.
         CreateDetailsTaskView ();

         AddColumnImage ();
      }

      /// <summary>
      /// Adds icons to the target column. Call this only once.
      /// </summary>
      public void AddColumnImage()
      {
         // Appends six icons in a fixed order: compute resource, host, virtual machine, resource
         // pool, datacenter, folder. The count set afterwards equals these six calls and matches
         // the value already set in InitializeComponent.
         m_columnTarget.AddColumnImage (
            Resource.GetImage ("icons/compute-resource"));
         m_columnTarget.AddColumnImage (
            Resource.GetImage ("icons/host"));
         m_columnTarget.AddColumnImage (
            Resource.GetImage ("icons/virtualMachine"));
         m_columnTarget.AddColumnImage (
            Resource.GetImage ("icons/resourcePool"));
         m_columnTarget.AddColumnImage (
            Resource.GetImage ("icons/datacenter"));
         m_columnTarget.AddColumnImage (
            Resource.GetImage ("icons/folder"));
         m_columnTarget.ColumnImageCount = 6;
      }

      /// <summary>
      /// Gives other code the wrapped list, for example to set its collection type.
      /// </summary>
      public StatusTaskList StatusTaskList
      {
         get
         {
            return m_statusTaskList;
         }
      }

      /// <summary>
      /// After the base handles activation, keyboard focus moves to the list.
      /// </summary>
      public override void ViewActivated()
      {
         base.ViewActivated();

         m_statusTaskList.Select();
      }

      /// <summary>
      /// Shows the list's hierarchy info in the middle status bar panel. Recent collections are
      /// skipped, so that panel is left as it was.
      /// </summary>
      public override void AfterViewActivated()
      {
         base.AfterViewActivated();
         
         if ( m_statusTaskList.CollectionType != TaskType.Recent )
         {
             Globals.TheApp.SetStatusBarText (
                                m_statusTaskList.GetListHierarchyStatusInfo (), 
                                (int)StatusBarPanelID.MiddleHierarchyPanel );  
         }
      }

      public override void OnFirstActive()
      {
         // getting the filter entries is a costly operation. do on first active.
         // in recent collection, it is always invisible.
         if ( m_statusTaskList.CollectionType != TaskType.Recent && 
              m_statusTaskList.CanFilterHierarchy )
         {
            // Redraw is turned off with 0 while the show-entries button is created and turned back
            // on with 1. Invalidate(true) then marks the filter control and its children for
            // repaint, and Update paints them at once.
            FilterControl.SetRedraw (0);
            FilterControl.DoCreateShowEntriesBtn();
            FilterControl.SetRedraw (1);
            FilterControl.Invalidate (true);
            FilterControl.Update ();
         }
         // The base is called after the optional button work, so it runs whether or not the button
         // was created.
         base.OnFirstActive();      
      }

      /// <summary>
      /// Pairs with AfterViewActivated: hiding a non-Recent view empties the middle panel that
      /// activation filled. A Recent view neither sets nor clears it.
      /// </summary>
      protected override void OnVisibleChanged( System.EventArgs e )
      {
         base.OnVisibleChanged( e );

         if ( m_statusTaskList.CollectionType != TaskType.Recent && 
              Visible == false )
         {
            Globals.TheApp.SetStatusBarText ( string.Empty, (int)StatusBarPanelID.MiddleHierarchyPanel );
         }
      }


      /// <summary>
      /// Both new controls are added after the list and docked to the bottom. WinForms lays out
      /// docked controls starting from the last added, so the details view takes the very bottom
      /// and the splitter sits just above it. Swapping the two Add calls would put the splitter
      /// below the pane.
      /// </summary>
      private void CreateDetailsTaskView()
      {
         m_detailsView = new DetailsTaskView();
         m_detailsView.HeaderLabel.Caption = Resource.GetString( "DetailsTaskView.Task" );
         m_detailsView.Dock = System.Windows.Forms.DockStyle.Bottom;
         
         mSplitter = new System.Windows.Forms.Splitter();
         mSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
         // The splitter cannot make the details pane shorter than its header label, so the header
         // and its close control stay reachable.
         mSplitter.MinSize = m_detailsView.HeaderLabel.Height;
         
         // Dragging the splitter tells the header label that its parent was resized. Closing the
         // header re-runs the selection handler so the pane is cleared.
         mSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler( this.OnSplitterMoved );
         m_detailsView.HeaderLabel.HeaderLabelClosed += new HeaderLabelClosedEventHandler( this.OnHeaderLabelClosed );
         
         this.Controls.Add( mSplitter );
         this.Controls.Add( m_detailsView );
         // Subscribed last, after the pane is fully set up, so the handler never sees a half-built
         // details view.
         m_statusTaskList.SelectedIndexChanged += new EventHandler( this.OnSelectedIndexChanged );
      }

      //Display the VirtualCenter events.
      private void OnSelectedIndexChanged(object sender, EventArgs e)
      {
         // The details are always removed first, so zero selected rows, several selected rows or a
         // closed header all leave the pane empty. Any exception is shown through
         // Dialogs.ShowException instead of leaving the event handler.
         try
         {
            m_detailsView.UpdateView = false; // this will defer the UpdateView until the view comes to be active again.
            m_detailsView.RemoveDetails();

            // Only a single selection fills the pane. With two rows selected, Count is 2 and the
            // pane stays empty after RemoveDetails.
            if( m_statusTaskList.SelectedItems.Count == 1 && !m_detailsView.HeaderLabel.Closed )
            {
                ListViewItem selectedItem = m_statusTaskList.SelectedItems[0];
                
                string target = String.Empty;
                // The target column's link text is used as the object's Suid. The display text is
                // taken only when that Suid is non-empty and the inventory resolves it. For
                // example, with empty link text, or a lookup that returns null, both target and
                // targetSuid end up as empty strings.
                string targetSuid = m_statusTaskList.GetColumnLinkLabelText (selectedItem, 
                    (int) StatusTaskChildViewConstants.TargetColumnMapIndex);
                if(targetSuid != null && targetSuid.Length > 0 &&
                   Globals.Vmomi.Service.Inventory.GetObjectFromSuid(targetSuid) != null)
                {
                    target = m_statusTaskList.GetColumnText(selectedItem, 
                        (int)StatusTaskChildViewConstants.TargetColumnMapIndex);
                }
                else
                {
                    targetSuid = string.Empty;
                }
                // Header fields are read by fixed column map indexes rather than by visible column
                // position, so reordering columns through AllowColumnReorder does not change what
                // is shown.
                m_detailsView.ShowTaskHeaderInfo( m_statusTaskList.GetColumnText (selectedItem, 
                                                    (int) StatusTaskChildViewConstants.NameColumnMapIndex), 
                                                    target,
                                                    targetSuid, 
                                                    m_statusTaskList.GetColumnProgressTextEx (selectedItem, 
                                                    (int) StatusTaskChildViewConstants.ProgressColumnMapIndex), 
                                                    m_statusTaskList.GetColumnText (selectedItem, 
                                                    (int) StatusTaskChildViewConstants.ReasonColumnMapIndex) );

                // Every row's Tag is a TaskItemInfo holding the task's info (the row's own Tag is
                // the Task in the recent list). The task's EventChainId selects which related
                // events are shown.
                Vmomi.TaskInfo thisTask = 
                        ( m_statusTaskList.SelectedItems[0].Tag as TaskItemInfo).TaskInfo;
                // Events are selected by the task's EventChainId within the list's ManagedObject;
                // the first argument is passed as null.
                m_detailsView.ShowEvents (null, thisTask.EventChainId, m_statusTaskList.ManagedObject );
             }
         }
         catch(Exception exc)
         {
             Dialogs.ShowException(exc);
         }
      }

      /// <summary>
      /// Selection requests from outside are forwarded to the list, which in turn fires
      /// OnSelectedIndexChanged if the selection changes.
      /// </summary>
      public override void SelectObject(object selectionObject)
      {
         m_statusTaskList.SelectItem(selectionObject);
      }

      /// <summary>
      /// Returns the list as the focus target when ignoreCount is true or the list has rows. For an
      /// empty list with ignoreCount false, the result is null.
      /// </summary>
      public override Control Selectable(bool ignoreCount)
      {
            if (ignoreCount || m_statusTaskList.Items.Count > 0)
            {
                return m_statusTaskList;
            }
            else
            {
                return null;
            }
      }


      /// <summary>
      /// The header label is told to recompute its layout after the splitter changes the pane's
      /// height.
      /// </summary>
      private void OnSplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
      {
         m_detailsView.HeaderLabel.ParentSizeChanged();
      }

      /// <summary>
      /// Re-running the selection handler now finds HeaderLabel.Closed true, so it removes the
      /// details and skips refilling them.
      /// </summary>
      private void OnHeaderLabelClosed()
      {
         this.OnSelectedIndexChanged( this, EventArgs.Empty );
      }
   }
}
