/*
 * Hosts a single NetworksList in details view with one name column, laid out from localized
 * resources by the designer code. The constructor builds the controls and then gives the name
 * column the network icon. When AutoResizeVertical is on, the panel recomputes its own height from
 * the list's header, scrollbar and row count whenever the list reports an item added or removed or
 * its horizontal scrollbar changes visibility. Init turns on filtering over the name column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;

using VpxClientCommon;

using EvteTo.CustomControls;

namespace VpxClient
{
   public class NetworkView : VpxClientCommon.ViewData
   {
      private EvteTo.CustomControls.ColumnHeaderEx m_nameColumn;

      private VpxClient.NetworksList m_networksList;
      private bool mResizeVertical = false;

      #region Designer Code
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NetworkView));
         this.m_networksList = new NetworksList();
         this.m_nameColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // m_networksList
         // 
         this.m_networksList.AccessibleDescription = resources.GetString("m_networksList.AccessibleDescription");
         this.m_networksList.AccessibleName = resources.GetString("m_networksList.AccessibleName");
         this.m_networksList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_networksList.Alignment")));
         this.m_networksList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_networksList.Anchor")));
         this.m_networksList.AntiAliasedText = false;
         this.m_networksList.AutoResizeVertical = false;
         this.m_networksList.AutoSize = false;
         this.m_networksList.BackColor = System.Drawing.Color.White;
         this.m_networksList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_networksList.BackgroundImage")));
         this.m_networksList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_networksList.CacheFilteredItems = false;
         this.m_networksList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.m_networksList.CenterDraw = true;
         this.m_networksList.Columns.AddRange(
             new System.Windows.Forms.ColumnHeader[] {
                                                     this.m_nameColumn});
         this.m_networksList.ColumnsEx.Add(this.m_nameColumn);
         this.m_networksList.DefaultFilterColumns = null;
         this.m_networksList.DefaultShowFiltering = false;
         this.m_networksList.DesignProp = true;
         this.m_networksList.DisplayMessage = "";
         this.m_networksList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_networksList.Dock")));
         this.m_networksList.DoubleBuffer = true;
         this.m_networksList.DrawGrid = false;
         this.m_networksList.EnableContextMenu = true;
         this.m_networksList.Enabled = ((bool)(resources.GetObject("m_networksList.Enabled")));
         this.m_networksList.EnableDelete = false;
         this.m_networksList.EnableDrag = true;
         this.m_networksList.EnableRename = true;
         this.m_networksList.EnableSetRedraw = true;
         this.m_networksList.EnableSubitemSelection = false;
         this.m_networksList.EndDrag = false;
         this.m_networksList.EndTrack = false;
         this.m_networksList.EscapeEdit = false;
         this.m_networksList.Filtered = false;
         this.m_networksList.Font = ((System.Drawing.Font)(resources.GetObject("m_networksList.Font")));
         this.m_networksList.FullRowSelect = true;
         this.m_networksList.HeaderColumnsWidthProp = "";
         this.m_networksList.HeaderControlHeight = 17;
         this.m_networksList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.PUSHED;
         this.m_networksList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_networksList.ImeMode")));
         this.m_networksList.InsertItems = false;
         this.m_networksList.IntegralHeight = false;
         this.m_networksList.ItemHeight = 17;
         this.m_networksList.LabelWrap = ((bool)(resources.GetObject("m_networksList.LabelWrap")));
         this.m_networksList.Loading = false;
         this.m_networksList.Location = ((System.Drawing.Point)(resources.GetObject("m_networksList.Location")));
         this.m_networksList.Name = "m_networksList";
         this.m_networksList.OwnerDraw = false;
         this.m_networksList.Path = "";
         this.m_networksList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_networksList.RightToLeft")));
         this.m_networksList.SavePropWhenDestroyed = false;
         this.m_networksList.SavePropWhenModified = true;
         this.m_networksList.Size = ((System.Drawing.Size)(resources.GetObject("m_networksList.Size")));
         this.m_networksList.SortedColumnProp = "";
         this.m_networksList.SubitemSelectionIndex = -1;
         this.m_networksList.TabIndex = ((int)(resources.GetObject("m_networksList.TabIndex")));
         this.m_networksList.Text = resources.GetString("m_networksList.Text");
         this.m_networksList.UseHeaderFont = true;
         this.m_networksList.View = System.Windows.Forms.View.Details;
         this.m_networksList.Visible = ((bool)(resources.GetObject("m_networksList.Visible")));
         // 
         // m_nameColumn
         // 
         this.m_nameColumn.AllowDuplicateText = true;
         this.m_nameColumn.AntiAliasedText = false;
         this.m_nameColumn.CanDrag = true;
         this.m_nameColumn.CanEdit = false;
         this.m_nameColumn.CanResize = true;
         this.m_nameColumn.CanSort = true;
         this.m_nameColumn.ColumnImageCount = 1;
         this.m_nameColumn.ColumnImageCountEx = 1;
         this.m_nameColumn.ColumnImageEx = null;
         this.m_nameColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.TEXT;
         this.m_nameColumn.Custom = false;
         this.m_nameColumn.Disabled = false;
         this.m_nameColumn.HeaderImage = null;
         this.m_nameColumn.Hidden = false;
         this.m_nameColumn.ImageOffset = 4;
         this.m_nameColumn.IntegralHeight = false;
         this.m_nameColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HOVER;
         this.m_nameColumn.LinkColor = System.Drawing.Color.Blue;
         this.m_nameColumn.LinkLabel = false;
         this.m_nameColumn.SortOrder = System.Windows.Forms.SortOrder.None;
         this.m_nameColumn.Tag = null;
         this.m_nameColumn.Text = resources.GetString("m_nameColumn.Text");
         this.m_nameColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_nameColumn.TextAlign")));
         this.m_nameColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.NOCHANGE;
         this.m_nameColumn.TransparentColor = System.Drawing.Color.White;
         this.m_nameColumn.ValidateValue = false;
         this.m_nameColumn.Width = ((int)(resources.GetObject("m_nameColumn.Width")));
         this.m_nameColumn.WidthEx = 150;
         // 
         // NetworkView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.m_networksList);
         this.DockPadding.All = 4;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "NetworkView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);
      }
      #endregion

      #region Constructor / Dispose
      public NetworkView() : base()
      {
         InitializeComponent();
         // Runs after InitializeComponent, because m_nameColumn is still null until that method
         // creates it.
         m_nameColumn.ColumnImage = (Bitmap)Resource.GetImage("icons/network");
         m_nameColumn.ColumnImageCount = 1;
      }
      #endregion

      #region Properties
      public bool AutoResizeVertical
      {
         get { return mResizeVertical; }
         // Setting true also turns on the list's own vertical auto-resize and subscribes to its
         // scrollbar event. Setting false only clears the flag, and the list setting and handler
         // stay as they were.
         set
         {
            mResizeVertical = value;

            if (mResizeVertical)
            {
               m_networksList.AutoResizeVertical = true;
               m_networksList.HScrollBarVisibleChanged += new HScrollBarVisibleChangedEventHandler(OnListHScrollBarVisibleChanged);
            }
         }
      }
      public NetworksList List { get { return m_networksList; } }
      #endregion

      #region Private Methods
      private void SetHeight()
      {
         // Example: with a header height of 17, a scrollbar height of 0, an item height of 17 and
         // 3 items, the height is 17 + 0 + 3*17 + 10 = 78.
         this.Height = List.HeaderControlHeight + List.HScrollBarHeight + List.ItemHeight * List.Items.Count + 10;
      }
      #endregion

      #region Public Event Handlers
      /// <summary>
      /// NetworksList.AddItem calls this after the base list has added the row, so Items.Count
      /// already includes the new row.
      /// </summary>
      public void OnItemAdded()
      {
         if (mResizeVertical)
         {
            SetHeight();
         }
      }
      /// <summary>
      /// NetworksList.RemoveItem calls this before the base removal, so SetHeight still counts the
      /// row that is about to go.
      /// </summary>
      public void OnItemRemoved()
      {
         if (mResizeVertical)
         {
            SetHeight();
         }
      }
      #endregion

      #region Private Event Handlers
      private void OnListHScrollBarVisibleChanged()
      {
         SetHeight();
      }
      #endregion

      #region Other Overrides

      /// <summary>
      /// This method initializes the view and sets up the list filter.
      /// </summary>
      /// <param name="main">The main form</param>
      /// <param name="parent">The parent control</param>
      /// <param name="styleEx">Some user customizable settings</param>
      public override void Init(Form main, Control parent, long styleEx)
      {
         // The filter columns and flags are set before CreateFilterControl is called on the list.
         base.Init(main, parent, styleEx);

         //list filter
         ColumnHeaderCollection colCollection = new ColumnHeaderCollection();
         colCollection.Add(m_nameColumn);
         m_networksList.DefaultFilterColumns = colCollection;
         m_networksList.DefaultFilterColumns = colCollection;
         m_networksList.DefaultShowFiltering = true;
         m_networksList.CacheFilteredItems = true;
         base.CreateFilterControl(m_networksList);
      }
      #endregion
   }
}
