/*
 * Shows memory resource allocations in a single ResourceAllocationList with seven columns, all
 * built by the designer code. The constructor runs InitializeComponent and then marks the list as
 * holding memory resources. Init must be called afterwards: it makes the name column the default
 * filter column and turns on filtered-item caching. It also creates a filter control for the list
 * and hides it. Rename, remove, selection and activation are all passed through to the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;

namespace VpxClient
{
   /// <summary>
   /// Implements the System.Windows.Forms.UserControl for memory view.
   /// </summary>
   public class MemoryView : VpxClientCommon.ViewData
   {
      private ResourceAllocationList m_memoryList;

      ///<summary>The m_memNameColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memNameColumn;

      ///<summary>The m_memMinColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memMinColumn;

      ///<summary>The m_memMaxColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memMaxColumn;

      ///<summary>The m_memSharesColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memSharesColumn;

      ///<summary>The m_memSharesValuePctColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memSharesValuePctColumn;

      ///<summary>The m_memTypeColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memTypeColumn;

      ///<summary>The m_memSharesValueColumn control</summary>
      private EvteTo.CustomControls.ColumnHeaderEx m_memSharesValueColumn;

      #region Component Designer generated code
      /// <summary>
      /// Required method for designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MemoryView));
         this.m_memoryList = new VpxClient.ResourceAllocationList();
         this.m_memNameColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.m_memMinColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.m_memMaxColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.m_memSharesColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.m_memSharesValueColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.m_memSharesValuePctColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.m_memTypeColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // m_memoryList
         // 
         this.m_memoryList.AccessibleDescription = resources.GetString("m_memoryList.AccessibleDescription");
         this.m_memoryList.AccessibleName = resources.GetString("m_memoryList.AccessibleName");
         this.m_memoryList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_memoryList.Alignment")));
         this.m_memoryList.AllowColumnReorder = true;
         this.m_memoryList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_memoryList.Anchor")));
         this.m_memoryList.AntiAliasedText = false;
         this.m_memoryList.AutoResizeVertical = false;
         this.m_memoryList.AutoSize = false;
         this.m_memoryList.BackColor = System.Drawing.Color.White;
         this.m_memoryList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_memoryList.BackgroundImage")));
         this.m_memoryList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_memoryList.CacheFilteredItems = false;
         this.m_memoryList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.m_memoryList.CenterDraw = true;
         this.m_memoryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.m_memNameColumn,
                                                                                        this.m_memMinColumn,
                                                                                        this.m_memMaxColumn,
                                                                                        this.m_memSharesColumn,
                                                                                        this.m_memSharesValueColumn,
                                                                                        this.m_memSharesValuePctColumn,
                                                                                        this.m_memTypeColumn});
         this.m_memoryList.ColumnsEx.Add(this.m_memNameColumn);
         this.m_memoryList.ColumnsEx.Add(this.m_memMinColumn);
         this.m_memoryList.ColumnsEx.Add(this.m_memMaxColumn);
         this.m_memoryList.ColumnsEx.Add(this.m_memSharesColumn);
         this.m_memoryList.ColumnsEx.Add(this.m_memSharesValueColumn);
         this.m_memoryList.ColumnsEx.Add(this.m_memSharesValuePctColumn);
         this.m_memoryList.ColumnsEx.Add(this.m_memTypeColumn);
         this.m_memoryList.DefaultFilterColumns = null;
         this.m_memoryList.DefaultShowFiltering = false;
         this.m_memoryList.DesignProp = true;
         this.m_memoryList.DisplayMessage = "";
         this.m_memoryList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_memoryList.Dock")));
         this.m_memoryList.DoubleBuffer = true;
         this.m_memoryList.DrawGrid = false;
         this.m_memoryList.EnableContextMenu = true;
         this.m_memoryList.Enabled = ((bool)(resources.GetObject("m_memoryList.Enabled")));
         this.m_memoryList.EnableDelete = false;
         this.m_memoryList.EnableDrag = true;
         this.m_memoryList.EnableRename = true;
         this.m_memoryList.EnableSetRedraw = true;
         this.m_memoryList.EnableSubitemSelection = true;
         this.m_memoryList.EndDrag = false;
         this.m_memoryList.EndTrack = false;
         this.m_memoryList.EscapeEdit = false;
         this.m_memoryList.Filtered = false;
         this.m_memoryList.Font = ((System.Drawing.Font)(resources.GetObject("m_memoryList.Font")));
         this.m_memoryList.FullRowSelect = true;
         this.m_memoryList.HeaderColumnsWidthProp = "";
         this.m_memoryList.HeaderControlHeight = 17;
         this.m_memoryList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.MultipleColor;
         this.m_memoryList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_memoryList.ImeMode")));
         this.m_memoryList.InsertItems = false;
         this.m_memoryList.IntegralHeight = false;
         this.m_memoryList.ItemHeight = 17;
         this.m_memoryList.LabelWrap = ((bool)(resources.GetObject("m_memoryList.LabelWrap")));
         this.m_memoryList.Loading = false;
         this.m_memoryList.Location = ((System.Drawing.Point)(resources.GetObject("m_memoryList.Location")));
         this.m_memoryList.Name = "m_memoryList";
         this.m_memoryList.OwnerDraw = false;
         this.m_memoryList.Path = "";
         this.m_memoryList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_memoryList.RightToLeft")));
         this.m_memoryList.SavePropWhenDestroyed = false;
         this.m_memoryList.SavePropWhenModified = true;
         this.m_memoryList.Size = ((System.Drawing.Size)(resources.GetObject("m_memoryList.Size")));
         this.m_memoryList.SortedColumnProp = "";
         this.m_memoryList.SubitemSelectionIndex = -1;
         this.m_memoryList.TabIndex = ((int)(resources.GetObject("m_memoryList.TabIndex")));
         this.m_memoryList.Text = resources.GetString("m_memoryList.Text");
         this.m_memoryList.UseHeaderFont = true;
         this.m_memoryList.View = System.Windows.Forms.View.Details;
         this.m_memoryList.Visible = ((bool)(resources.GetObject("m_memoryList.Visible")));
         // 
         // m_memNameColumn
         // 
         this.m_memNameColumn.AllowDuplicateText = false;
         this.m_memNameColumn.AntiAliasedText = false;
         this.m_memNameColumn.CanDrag = true;
         this.m_memNameColumn.CanEdit = true;
         this.m_memNameColumn.CanResize = true;
         this.m_memNameColumn.CanSort = true;
         this.m_memNameColumn.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("m_memNameColumn.ColumnImage")));
         this.m_memNameColumn.ColumnImageCount = 2;
         this.m_memNameColumn.ColumnImageCountEx = 1;
         this.m_memNameColumn.ColumnImageEx = null;
         this.m_memNameColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.DisplayColumnImage;
         this.m_memNameColumn.Custom = false;
         this.m_memNameColumn.Disabled = false;
         this.m_memNameColumn.HeaderImage = null;
         this.m_memNameColumn.Hidden = false;
         this.m_memNameColumn.ImageOffset = 4;
         this.m_memNameColumn.IntegralHeight = false;
         this.m_memNameColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memNameColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memNameColumn.LinkLabel = false;
         this.m_memNameColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memNameColumn.Tag = null;
         this.m_memNameColumn.Text = resources.GetString("m_memNameColumn.Text");
         this.m_memNameColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memNameColumn.TextAlign")));
         this.m_memNameColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kNoTextbox;
         this.m_memNameColumn.TransparentColor = System.Drawing.Color.White;
         this.m_memNameColumn.ValidateValue = false;
         this.m_memNameColumn.Width = ((int)(resources.GetObject("m_memNameColumn.Width")));
         this.m_memNameColumn.WidthEx = 185;
         // 
         // m_memMinColumn
         // 
         this.m_memMinColumn.AllowDuplicateText = true;
         this.m_memMinColumn.AntiAliasedText = false;
         this.m_memMinColumn.CanDrag = true;
         this.m_memMinColumn.CanEdit = true;
         this.m_memMinColumn.CanResize = true;
         this.m_memMinColumn.CanSort = true;
         this.m_memMinColumn.ColumnImage = null;
         this.m_memMinColumn.ColumnImageCount = 1;
         this.m_memMinColumn.ColumnImageCountEx = 1;
         this.m_memMinColumn.ColumnImageEx = null;
         this.m_memMinColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.EditableTextbox;
         this.m_memMinColumn.Custom = false;
         this.m_memMinColumn.Disabled = false;
         this.m_memMinColumn.HeaderImage = null;
         this.m_memMinColumn.Hidden = false;
         this.m_memMinColumn.ImageOffset = 4;
         this.m_memMinColumn.IntegralHeight = false;
         this.m_memMinColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memMinColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memMinColumn.LinkLabel = false;
         this.m_memMinColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memMinColumn.Tag = null;
         this.m_memMinColumn.Text = resources.GetString("m_memMinColumn.Text");
         this.m_memMinColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memMinColumn.TextAlign")));
         this.m_memMinColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kNoTextbox;
         this.m_memMinColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_memMinColumn.ValidateValue = true;
         this.m_memMinColumn.Width = ((int)(resources.GetObject("m_memMinColumn.Width")));
         this.m_memMinColumn.WidthEx = 120;
         // 
         // m_memMaxColumn
         // 
         this.m_memMaxColumn.AllowDuplicateText = true;
         this.m_memMaxColumn.AntiAliasedText = false;
         this.m_memMaxColumn.CanDrag = true;
         this.m_memMaxColumn.CanEdit = true;
         this.m_memMaxColumn.CanResize = true;
         this.m_memMaxColumn.CanSort = true;
         this.m_memMaxColumn.ColumnImage = null;
         this.m_memMaxColumn.ColumnImageCount = 1;
         this.m_memMaxColumn.ColumnImageCountEx = 1;
         this.m_memMaxColumn.ColumnImageEx = null;
         this.m_memMaxColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.EditableTextbox;
         this.m_memMaxColumn.Custom = false;
         this.m_memMaxColumn.Disabled = false;
         this.m_memMaxColumn.HeaderImage = null;
         this.m_memMaxColumn.Hidden = false;
         this.m_memMaxColumn.ImageOffset = 4;
         this.m_memMaxColumn.IntegralHeight = false;
         this.m_memMaxColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memMaxColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memMaxColumn.LinkLabel = false;
         this.m_memMaxColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memMaxColumn.Tag = null;
         this.m_memMaxColumn.Text = resources.GetString("m_memMaxColumn.Text");
         this.m_memMaxColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memMaxColumn.TextAlign")));
         this.m_memMaxColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kDigit;
         this.m_memMaxColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_memMaxColumn.ValidateValue = true;
         this.m_memMaxColumn.Width = ((int)(resources.GetObject("m_memMaxColumn.Width")));
         this.m_memMaxColumn.WidthEx = 100;
         // 
         // m_memSharesColumn
         // 
         this.m_memSharesColumn.AllowDuplicateText = true;
         this.m_memSharesColumn.AntiAliasedText = false;
         this.m_memSharesColumn.CanDrag = true;
         this.m_memSharesColumn.CanEdit = true;
         this.m_memSharesColumn.CanResize = true;
         this.m_memSharesColumn.CanSort = true;
         this.m_memSharesColumn.ColumnImage = null;
         this.m_memSharesColumn.ColumnImageCount = 1;
         this.m_memSharesColumn.ColumnImageCountEx = 1;
         this.m_memSharesColumn.ColumnImageEx = null;
         this.m_memSharesColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.DisplayColumnImage;
         this.m_memSharesColumn.Custom = false;
         this.m_memSharesColumn.Disabled = false;
         this.m_memSharesColumn.HeaderImage = null;
         this.m_memSharesColumn.Hidden = false;
         this.m_memSharesColumn.ImageOffset = 4;
         this.m_memSharesColumn.IntegralHeight = false;
         this.m_memSharesColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memSharesColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memSharesColumn.LinkLabel = false;
         this.m_memSharesColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memSharesColumn.Tag = null;
         this.m_memSharesColumn.Text = resources.GetString("m_memSharesColumn.Text");
         this.m_memSharesColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memSharesColumn.TextAlign")));
         this.m_memSharesColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kInteger;
         this.m_memSharesColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_memSharesColumn.ValidateValue = false;
         this.m_memSharesColumn.Width = ((int)(resources.GetObject("m_memSharesColumn.Width")));
         this.m_memSharesColumn.WidthEx = 80;
         // 
         // m_memSharesValueColumn
         // 
         this.m_memSharesValueColumn.AllowDuplicateText = true;
         this.m_memSharesValueColumn.AntiAliasedText = false;
         this.m_memSharesValueColumn.CanDrag = true;
         this.m_memSharesValueColumn.CanEdit = true;
         this.m_memSharesValueColumn.CanResize = true;
         this.m_memSharesValueColumn.CanSort = true;
         this.m_memSharesValueColumn.ColumnImage = null;
         this.m_memSharesValueColumn.ColumnImageCount = 1;
         this.m_memSharesValueColumn.ColumnImageCountEx = 1;
         this.m_memSharesValueColumn.ColumnImageEx = null;
         this.m_memSharesValueColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.EditableTextbox;
         this.m_memSharesValueColumn.Custom = false;
         this.m_memSharesValueColumn.Disabled = false;
         this.m_memSharesValueColumn.HeaderImage = null;
         this.m_memSharesValueColumn.Hidden = false;
         this.m_memSharesValueColumn.ImageOffset = 4;
         this.m_memSharesValueColumn.IntegralHeight = false;
         this.m_memSharesValueColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memSharesValueColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memSharesValueColumn.LinkLabel = false;
         this.m_memSharesValueColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memSharesValueColumn.Tag = null;
         this.m_memSharesValueColumn.Text = resources.GetString("m_memSharesValueColumn.Text");
         this.m_memSharesValueColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memSharesValueColumn.TextAlign")));
         this.m_memSharesValueColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kNoTextbox;
         this.m_memSharesValueColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_memSharesValueColumn.ValidateValue = true;
         this.m_memSharesValueColumn.Width = ((int)(resources.GetObject("m_memSharesValueColumn.Width")));
         this.m_memSharesValueColumn.WidthEx = 110;
         // 
         // m_memSharesValuePctColumn
         // 
         this.m_memSharesValuePctColumn.AllowDuplicateText = true;
         this.m_memSharesValuePctColumn.AntiAliasedText = false;
         this.m_memSharesValuePctColumn.CanDrag = true;
         this.m_memSharesValuePctColumn.CanEdit = false;
         this.m_memSharesValuePctColumn.CanResize = true;
         this.m_memSharesValuePctColumn.CanSort = true;
         this.m_memSharesValuePctColumn.ColumnImage = null;
         this.m_memSharesValuePctColumn.ColumnImageCount = 1;
         this.m_memSharesValuePctColumn.ColumnImageCountEx = 1;
         this.m_memSharesValuePctColumn.ColumnImageEx = null;
         this.m_memSharesValuePctColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.EditableTextbox;
         this.m_memSharesValuePctColumn.Custom = false;
         this.m_memSharesValuePctColumn.Disabled = false;
         this.m_memSharesValuePctColumn.HeaderImage = null;
         this.m_memSharesValuePctColumn.Hidden = false;
         this.m_memSharesValuePctColumn.ImageOffset = 4;
         this.m_memSharesValuePctColumn.IntegralHeight = false;
         this.m_memSharesValuePctColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memSharesValuePctColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memSharesValuePctColumn.LinkLabel = false;
         this.m_memSharesValuePctColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memSharesValuePctColumn.Tag = null;
         this.m_memSharesValuePctColumn.Text = resources.GetString("m_memSharesValuePctColumn.Text");
         this.m_memSharesValuePctColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memSharesValuePctColumn.TextAlign")));
         this.m_memSharesValuePctColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kNoTextbox;
         this.m_memSharesValuePctColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_memSharesValuePctColumn.ValidateValue = false;
         this.m_memSharesValuePctColumn.Width = ((int)(resources.GetObject("m_memSharesValuePctColumn.Width")));
         this.m_memSharesValuePctColumn.WidthEx = 110;
         // 
         // m_memTypeColumn
         // 
         this.m_memTypeColumn.AllowDuplicateText = true;
         this.m_memTypeColumn.AntiAliasedText = false;
         this.m_memTypeColumn.CanDrag = true;
         this.m_memTypeColumn.CanEdit = true;
         this.m_memTypeColumn.CanResize = true;
         this.m_memTypeColumn.CanSort = true;
         this.m_memTypeColumn.ColumnImage = null;
         this.m_memTypeColumn.ColumnImageCount = 1;
         this.m_memTypeColumn.ColumnImageCountEx = 1;
         this.m_memTypeColumn.ColumnImageEx = null;
         this.m_memTypeColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.DisplayColumnImage;
         this.m_memTypeColumn.Custom = false;
         this.m_memTypeColumn.Disabled = false;
         this.m_memTypeColumn.HeaderImage = null;
         this.m_memTypeColumn.Hidden = false;
         this.m_memTypeColumn.ImageOffset = 4;
         this.m_memTypeColumn.IntegralHeight = false;
         this.m_memTypeColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.m_memTypeColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_memTypeColumn.LinkLabel = false;
         this.m_memTypeColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_memTypeColumn.Tag = null;
         this.m_memTypeColumn.Text = resources.GetString("m_memTypeColumn.Text");
         this.m_memTypeColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_memTypeColumn.TextAlign")));
         this.m_memTypeColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.kInteger;
         this.m_memTypeColumn.TransparentColor = System.Drawing.Color.Empty;
         this.m_memTypeColumn.ValidateValue = false;
         this.m_memTypeColumn.Width = ((int)(resources.GetObject("m_memTypeColumn.Width")));
         this.m_memTypeColumn.WidthEx = 80;
         // 
         // MemoryView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.m_memoryList);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "MemoryView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewID = EvteTo.CustomControls.ViewID.MemoryView;
         this.ViewType = EvteTo.CustomControls.ViewType.kNone;
         this.ResumeLayout(false);

      }
      #endregion

      /**
       * Initializes a new instance of the MemoryView class.
       */
      public MemoryView()
      {
	 // Required by the Windows Form Designer
	 InitializeComponent();

	 // This is set after InitializeComponent because the list object exists only once the designer
	 // code has created it.
	 this.m_memoryList.ResourceType = ResourceType.Memory;
      }

      /**
       * This function initializes the MemoryView object
       * @param parent The parent control of this VpxClientView
       */
      public override void Init(Form main, Control parent, long styleEx)
      {
	 base.Init(main, parent, styleEx);

	 // tell the ListViewEx class to cache the filtered items
         ColumnHeaderCollection columns = new ColumnHeaderCollection();
         // Only the name column is given as a default filter column.
         columns.Add(this.m_memNameColumn);
	 this.m_memoryList.DefaultFilterColumns = columns;
	 this.m_memoryList.CacheFilteredItems = true;
         // The filter columns and caching are set before the list is passed to
         // CreateFilterControl.
         CreateFilterControl(this.m_memoryList);

         // The filter control is created here but starts hidden.
         FilterControl.Visible = false;

      }

      /// <summary>
      /// This is the same column that Init makes the default filter column.
      /// </summary>
      public EvteTo.CustomControls.ColumnHeaderEx NameColumn
      {
         get { return this.m_memNameColumn; }
      }

      public override bool DoRename()
      {
	 return this.m_memoryList.DoRename();
      }

      /// <summary>
      /// Remove maps onto the list's DoDelete and returns its result unchanged.
      /// </summary>
      public override bool DoRemove()
      {
	 return this.m_memoryList.DoDelete();
      }

      /**
       * This function returns the selected objects in the tree or list.
       * @return ArrayList of the selected items or null.
       */
      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
	 // When ignoreFocus is false, this returns null whenever the list does not have focus.
	 if (ignoreFocus || m_memoryList.Focused)
	    return m_memoryList.GetSelection();
	 else
	    return null;
      }

      /**
       * This method return the Control instance that can be selected. View types that
       * have multiple selectable list view should always select the first visible
       * list view with objects in them.
       *   @param ignoreCount Will return the selectable list view, even if it is empty
       *   @return Control
       */
      public override Control Selectable(bool ignoreCount)
      {
         // An empty list yields null unless ignoreCount is true.
         if (ignoreCount || m_memoryList.Items.Count > 0)
            return m_memoryList;
         
         return null;
      }

      public override void ViewActivated()
      {
         base.ViewActivated ();

         // Focusing the list here lets GetCurrSelectionObject(false) return its selection.
         m_memoryList.Select ();
      }
   }
}
