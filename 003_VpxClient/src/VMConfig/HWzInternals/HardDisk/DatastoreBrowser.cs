/*
 * Shows a dialog that lists datastore summaries, one row each with name, capacity and free space,
 * and lets the user pick one. The caller hands over the summaries with AttachDataStoreSummaries
 * before the form is shown. The Load handler then rebuilds the rows and stores each summary as its
 * row's tag. Selecting a row reads that tag back, and only an accessible datastore enables OK and
 * is stored for SelectedDatastore. Inaccessible rows stay listed, but they are grayed, italic and
 * given a text suffix.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using EvteTo.CustomControls;
using VpxClient.VMConfig;
using VpxClient.VMConfig.HWzInternals.HardDisk;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
   public class DatastoreBrowser : System.Windows.Forms.Form
   {
      #region Public properties


      /// <summary>
      /// This property gets the selected datastore.
      /// </summary>
      public Vmomi.Datastore SelectedDatastore
      {
         get
         {
            // Null until the user selects a row whose summary is accessible.
            return mSelectedDatastore;
         }
      }

      #endregion Public properties



      #region	Constructor
      public DatastoreBrowser()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
         // Built after InitializeComponent because it copies the list view's font, which is set
         // there; MarkAsInactive applies it to inaccessible rows.
         mItalicFont = new Font(mListViewDatastores.Font, FontStyle.Italic);
      }
      #endregion	Constructor



      #region Public methods

      /// <summary>
      /// Must be called before the dialog loads, since the array is read only in the Load handler;
      /// debug builds assert that it is non-null and non-empty.
      /// </summary>
      public void AttachDataStoreSummaries(Vmomi.Datastore.SummaryArray array)
      {
         VpxDebug.Assert(null != array);
         VpxDebug.Assert(0 != array.Count);
         mDatastoreSummaryArray = array;
      }

      #endregion Public methods



      #region Private declarations

      private System.Windows.Forms.Label	staticLabelSelectDatastore;
      private System.Windows.Forms.Button	mButtonOK;
      private System.Windows.Forms.Button	mbuttonCancel;
      private System.Windows.Forms.ImageList	mImageListNameColumn;
      private EvteTo.CustomControls.ListViewEx	mListViewDatastores;
      private EvteTo.CustomControls.ColumnHeaderEx	columnHeaderEx1;
      private EvteTo.CustomControls.ColumnHeaderEx	columnHeaderEx2;
      private EvteTo.CustomControls.ColumnHeaderEx	columnHeaderEx3;

      private Vmomi.Datastore				mSelectedDatastore = null;

      private Font					mItalicFont;
      private Vmomi.Datastore.SummaryArray 		mDatastoreSummaryArray = null;
      private System.ComponentModel.IContainer components; // required designer variable

      #endregion Private Declarations



      #region Private methods

      /// <summary>
      /// This method cleans-up the form on destruction.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // cleanup

            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }


      /// <summary>
      /// This method is required by the InitializeComponent()
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DatastoreBrowser));
         this.staticLabelSelectDatastore = new System.Windows.Forms.Label();
         this.mImageListNameColumn = new System.Windows.Forms.ImageList(this.components);
         this.mButtonOK = new System.Windows.Forms.Button();
         this.mbuttonCancel = new System.Windows.Forms.Button();
         this.mListViewDatastores = new EvteTo.CustomControls.ListViewEx();
         this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx3 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // staticLabelSelectDatastore
         // 
         this.staticLabelSelectDatastore.AccessibleDescription = resources.GetString("staticLabelSelectDatastore.AccessibleDescription");
         this.staticLabelSelectDatastore.AccessibleName = resources.GetString("staticLabelSelectDatastore.AccessibleName");
         this.staticLabelSelectDatastore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelSelectDatastore.Anchor")));
         this.staticLabelSelectDatastore.AutoSize = ((bool)(resources.GetObject("staticLabelSelectDatastore.AutoSize")));
         this.staticLabelSelectDatastore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelSelectDatastore.Dock")));
         this.staticLabelSelectDatastore.Enabled = ((bool)(resources.GetObject("staticLabelSelectDatastore.Enabled")));
         this.staticLabelSelectDatastore.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelSelectDatastore.Font")));
         this.staticLabelSelectDatastore.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelSelectDatastore.Image")));
         this.staticLabelSelectDatastore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelSelectDatastore.ImageAlign")));
         this.staticLabelSelectDatastore.ImageIndex = ((int)(resources.GetObject("staticLabelSelectDatastore.ImageIndex")));
         this.staticLabelSelectDatastore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelSelectDatastore.ImeMode")));
         this.staticLabelSelectDatastore.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelSelectDatastore.Location")));
         this.staticLabelSelectDatastore.Name = "staticLabelSelectDatastore";
         this.staticLabelSelectDatastore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelSelectDatastore.RightToLeft")));
         this.staticLabelSelectDatastore.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelSelectDatastore.Size")));
         this.staticLabelSelectDatastore.TabIndex = ((int)(resources.GetObject("staticLabelSelectDatastore.TabIndex")));
         this.staticLabelSelectDatastore.Text = resources.GetString("staticLabelSelectDatastore.Text");
         this.staticLabelSelectDatastore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelSelectDatastore.TextAlign")));
         this.staticLabelSelectDatastore.Visible = ((bool)(resources.GetObject("staticLabelSelectDatastore.Visible")));
         // 
         // mImageListNameColumn
         // 
         this.mImageListNameColumn.ImageSize = ((System.Drawing.Size)(resources.GetObject("mImageListNameColumn.ImageSize")));
         this.mImageListNameColumn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageListNameColumn.ImageStream")));
         this.mImageListNameColumn.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // mButtonOK
         // 
         this.mButtonOK.AccessibleDescription = resources.GetString("mButtonOK.AccessibleDescription");
         this.mButtonOK.AccessibleName = resources.GetString("mButtonOK.AccessibleName");
         this.mButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonOK.Anchor")));
         this.mButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonOK.BackgroundImage")));
         this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonOK.Dock")));
         this.mButtonOK.Enabled = ((bool)(resources.GetObject("mButtonOK.Enabled")));
         this.mButtonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonOK.FlatStyle")));
         this.mButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("mButtonOK.Font")));
         this.mButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("mButtonOK.Image")));
         this.mButtonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonOK.ImageAlign")));
         this.mButtonOK.ImageIndex = ((int)(resources.GetObject("mButtonOK.ImageIndex")));
         this.mButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonOK.ImeMode")));
         this.mButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("mButtonOK.Location")));
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonOK.RightToLeft")));
         this.mButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("mButtonOK.Size")));
         this.mButtonOK.TabIndex = ((int)(resources.GetObject("mButtonOK.TabIndex")));
         this.mButtonOK.Text = resources.GetString("mButtonOK.Text");
         this.mButtonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonOK.TextAlign")));
         this.mButtonOK.Visible = ((bool)(resources.GetObject("mButtonOK.Visible")));
         // 
         // mbuttonCancel
         // 
         this.mbuttonCancel.AccessibleDescription = resources.GetString("mbuttonCancel.AccessibleDescription");
         this.mbuttonCancel.AccessibleName = resources.GetString("mbuttonCancel.AccessibleName");
         this.mbuttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mbuttonCancel.Anchor")));
         this.mbuttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mbuttonCancel.BackgroundImage")));
         this.mbuttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mbuttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mbuttonCancel.Dock")));
         this.mbuttonCancel.Enabled = ((bool)(resources.GetObject("mbuttonCancel.Enabled")));
         this.mbuttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mbuttonCancel.FlatStyle")));
         this.mbuttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("mbuttonCancel.Font")));
         this.mbuttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("mbuttonCancel.Image")));
         this.mbuttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mbuttonCancel.ImageAlign")));
         this.mbuttonCancel.ImageIndex = ((int)(resources.GetObject("mbuttonCancel.ImageIndex")));
         this.mbuttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mbuttonCancel.ImeMode")));
         this.mbuttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("mbuttonCancel.Location")));
         this.mbuttonCancel.Name = "mbuttonCancel";
         this.mbuttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mbuttonCancel.RightToLeft")));
         this.mbuttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("mbuttonCancel.Size")));
         this.mbuttonCancel.TabIndex = ((int)(resources.GetObject("mbuttonCancel.TabIndex")));
         this.mbuttonCancel.Text = resources.GetString("mbuttonCancel.Text");
         this.mbuttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mbuttonCancel.TextAlign")));
         this.mbuttonCancel.Visible = ((bool)(resources.GetObject("mbuttonCancel.Visible")));
         // 
         // mListViewDatastores
         // 
         this.mListViewDatastores.AccessibleDescription = resources.GetString("mListViewDatastores.AccessibleDescription");
         this.mListViewDatastores.AccessibleName = resources.GetString("mListViewDatastores.AccessibleName");
         this.mListViewDatastores.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mListViewDatastores.Alignment")));
         this.mListViewDatastores.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mListViewDatastores.Anchor")));
         this.mListViewDatastores.AntiAliasedText = false;
         this.mListViewDatastores.AutoResizeVertical = false;
         this.mListViewDatastores.AutoSize = false;
         this.mListViewDatastores.BackColor = System.Drawing.Color.White;
         this.mListViewDatastores.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mListViewDatastores.BackgroundImage")));
         this.mListViewDatastores.CacheFilteredItems = false;
         this.mListViewDatastores.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mListViewDatastores.CenterDraw = true;
         this.mListViewDatastores.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                               this.columnHeaderEx1,
                                                                                               this.columnHeaderEx2,
                                                                                               this.columnHeaderEx3});
         this.mListViewDatastores.ColumnsEx.Add(this.columnHeaderEx1);
         this.mListViewDatastores.ColumnsEx.Add(this.columnHeaderEx2);
         this.mListViewDatastores.ColumnsEx.Add(this.columnHeaderEx3);
         this.mListViewDatastores.DefaultFilterColumns = null;
         this.mListViewDatastores.DefaultShowFiltering = false;
         this.mListViewDatastores.DesignProp = true;
         this.mListViewDatastores.DisplayMessage = "";
         this.mListViewDatastores.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mListViewDatastores.Dock")));
         this.mListViewDatastores.DoubleBuffer = true;
         this.mListViewDatastores.DrawGrid = false;
         this.mListViewDatastores.EnableContextMenu = true;
         this.mListViewDatastores.Enabled = ((bool)(resources.GetObject("mListViewDatastores.Enabled")));
         this.mListViewDatastores.EnableDelete = false;
         this.mListViewDatastores.EnableDrag = true;
         this.mListViewDatastores.EnableRename = true;
         this.mListViewDatastores.EnableSetRedraw = true;
         this.mListViewDatastores.EnableSubitemSelection = false;
         this.mListViewDatastores.EndDrag = false;
         this.mListViewDatastores.EndTrack = false;
         this.mListViewDatastores.EscapeEdit = false;
         this.mListViewDatastores.Font = ((System.Drawing.Font)(resources.GetObject("mListViewDatastores.Font")));
         this.mListViewDatastores.FullRowSelect = true;
         this.mListViewDatastores.HeaderColumnsWidthProp = "";
         this.mListViewDatastores.HeaderControlHeight = 17;
         this.mListViewDatastores.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.BlackTransparent;
         this.mListViewDatastores.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mListViewDatastores.ImeMode")));
         this.mListViewDatastores.InsertItems = false;
         this.mListViewDatastores.IntegralHeight = false;
         this.mListViewDatastores.ItemHeight = 17;
         this.mListViewDatastores.LabelWrap = ((bool)(resources.GetObject("mListViewDatastores.LabelWrap")));
         this.mListViewDatastores.Loading = false;
         this.mListViewDatastores.Location = ((System.Drawing.Point)(resources.GetObject("mListViewDatastores.Location")));
         this.mListViewDatastores.Name = "mListViewDatastores";
         this.mListViewDatastores.OwnerDraw = false;
         this.mListViewDatastores.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mListViewDatastores.RightToLeft")));
         this.mListViewDatastores.SavePropWhenDestroyed = false;
         this.mListViewDatastores.SavePropWhenModified = true;
         this.mListViewDatastores.Size = ((System.Drawing.Size)(resources.GetObject("mListViewDatastores.Size")));
         this.mListViewDatastores.SortedColumnProp = "";
         this.mListViewDatastores.SubitemSelectionIndex = -1;
         this.mListViewDatastores.TabIndex = ((int)(resources.GetObject("mListViewDatastores.TabIndex")));
         this.mListViewDatastores.Text = resources.GetString("mListViewDatastores.Text");
         this.mListViewDatastores.UseHeaderFont = true;
         this.mListViewDatastores.View = System.Windows.Forms.View.Details;
         this.mListViewDatastores.Visible = ((bool)(resources.GetObject("mListViewDatastores.Visible")));
         this.mListViewDatastores.SelectedIndexChanged += new System.EventHandler(this.mListViewDatastores_SelectedIndexChanged);
         // 
         // columnHeaderEx1
         // 
         this.columnHeaderEx1.AllowDuplicateText = true;
         this.columnHeaderEx1.AntiAliasedText = false;
         this.columnHeaderEx1.CanDrag = true;
         this.columnHeaderEx1.CanEdit = false;
         this.columnHeaderEx1.CanResize = true;
         this.columnHeaderEx1.CanSort = true;
         this.columnHeaderEx1.ColumnImage = null;
         this.columnHeaderEx1.ColumnImageCount = 1;
         this.columnHeaderEx1.ColumnImageCountEx = 1;
         this.columnHeaderEx1.ColumnImageEx = null;
         this.columnHeaderEx1.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx1.Custom = false;
         this.columnHeaderEx1.Disabled = false;
         this.columnHeaderEx1.HeaderImage = null;
         this.columnHeaderEx1.Hidden = false;
         this.columnHeaderEx1.ImageOffset = 4;
         this.columnHeaderEx1.IntegralHeight = false;
         this.columnHeaderEx1.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx1.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx1.LinkLabel = false;
         this.columnHeaderEx1.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderEx1.Tag = null;
         this.columnHeaderEx1.Text = resources.GetString("columnHeaderEx1.Text");
         this.columnHeaderEx1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderEx1.TextAlign")));
         this.columnHeaderEx1.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.columnHeaderEx1.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.ValidateValue = false;
         this.columnHeaderEx1.Width = ((int)(resources.GetObject("columnHeaderEx1.Width")));
         this.columnHeaderEx1.WidthEx = 145;
         // 
         // columnHeaderEx2
         // 
         this.columnHeaderEx2.AllowDuplicateText = true;
         this.columnHeaderEx2.AntiAliasedText = false;
         this.columnHeaderEx2.CanDrag = true;
         this.columnHeaderEx2.CanEdit = false;
         this.columnHeaderEx2.CanResize = true;
         this.columnHeaderEx2.CanSort = true;
         this.columnHeaderEx2.ColumnImage = null;
         this.columnHeaderEx2.ColumnImageCount = 1;
         this.columnHeaderEx2.ColumnImageCountEx = 1;
         this.columnHeaderEx2.ColumnImageEx = null;
         this.columnHeaderEx2.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx2.Custom = false;
         this.columnHeaderEx2.Disabled = false;
         this.columnHeaderEx2.HeaderImage = null;
         this.columnHeaderEx2.Hidden = false;
         this.columnHeaderEx2.ImageOffset = 4;
         this.columnHeaderEx2.IntegralHeight = false;
         this.columnHeaderEx2.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx2.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx2.LinkLabel = false;
         this.columnHeaderEx2.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderEx2.Tag = null;
         this.columnHeaderEx2.Text = resources.GetString("columnHeaderEx2.Text");
         this.columnHeaderEx2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderEx2.TextAlign")));
         this.columnHeaderEx2.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.columnHeaderEx2.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.ValidateValue = false;
         this.columnHeaderEx2.Width = ((int)(resources.GetObject("columnHeaderEx2.Width")));
         this.columnHeaderEx2.WidthEx = 132;
         // 
         // columnHeaderEx3
         // 
         this.columnHeaderEx3.AllowDuplicateText = true;
         this.columnHeaderEx3.AntiAliasedText = false;
         this.columnHeaderEx3.CanDrag = true;
         this.columnHeaderEx3.CanEdit = false;
         this.columnHeaderEx3.CanResize = true;
         this.columnHeaderEx3.CanSort = true;
         this.columnHeaderEx3.ColumnImage = null;
         this.columnHeaderEx3.ColumnImageCount = 1;
         this.columnHeaderEx3.ColumnImageCountEx = 1;
         this.columnHeaderEx3.ColumnImageEx = null;
         this.columnHeaderEx3.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx3.Custom = false;
         this.columnHeaderEx3.Disabled = false;
         this.columnHeaderEx3.HeaderImage = null;
         this.columnHeaderEx3.Hidden = false;
         this.columnHeaderEx3.ImageOffset = 4;
         this.columnHeaderEx3.IntegralHeight = false;
         this.columnHeaderEx3.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx3.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx3.LinkLabel = false;
         this.columnHeaderEx3.SortOrder = System.Windows.Forms.SortOrder.None;
         this.columnHeaderEx3.Tag = null;
         this.columnHeaderEx3.Text = resources.GetString("columnHeaderEx3.Text");
         this.columnHeaderEx3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderEx3.TextAlign")));
         this.columnHeaderEx3.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.columnHeaderEx3.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.ValidateValue = false;
         this.columnHeaderEx3.Width = ((int)(resources.GetObject("columnHeaderEx3.Width")));
         this.columnHeaderEx3.WidthEx = 128;
         // 
         // DatastoreBrowser
         // 
         this.AcceptButton = this.mButtonOK;
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.CancelButton = this.mbuttonCancel;
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.mbuttonCancel);
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.staticLabelSelectDatastore);
         this.Controls.Add(this.mListViewDatastores);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.HelpButton = true;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "DatastoreBrowser";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.Load += new System.EventHandler(this.DatastoreBrowser_Load);
         this.ResumeLayout(false);
      }

      private void mListViewDatastores_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         Vmomi.Datastore.Summary summary = GetSelectedDatastoreSummary();
         // No selection, a row without a summary tag, or an inaccessible datastore all fall
         // through to disabling OK.
         if (null != summary && summary.Accessible)
         {
            mSelectedDatastore = (Vmomi.Datastore) summary.Datastore;
            mButtonOK.Enabled = true;
            return;
         }

         mButtonOK.Enabled = false;
      }

      // get the currently selected datastore.
      private Vmomi.Datastore.Summary GetSelectedDatastoreSummary()
      {
         // Uses the first selected item; with no selection, or a tag that is not a
         // Datastore.Summary, the result is null.
         if (mListViewDatastores.SelectedItems.Count > 0)
         {
            ListViewItem selectedCDItem = mListViewDatastores.SelectedItems[0];
            Vmomi.Datastore.Summary summary = mListViewDatastores.GetItemTag(selectedCDItem) as Vmomi.Datastore.Summary;

            return summary;
         }

         return null;
      }


      private void DatastoreBrowser_Load(object sender, System.EventArgs e)
      {
         PopulateListView();
      }


      // fills the list view with the correct values.
      void PopulateListView()
      {
         // OK starts disabled because the cleared list has no selection; the selection handler
         // enables it again.
         mButtonOK.Enabled = false;
         mListViewDatastores.Items.Clear();

         // If no summaries were attached the array is null and the list stays empty.
         if (null != mDatastoreSummaryArray)
         {
            foreach (Vmomi.Datastore.Summary summary in mDatastoreSummaryArray)
            {
               CreateListViewItem(summary);
            }

         }
      }


      // Creates one ListViewItem with the given stats.
      private void CreateListViewItem(Vmomi.Datastore.Summary datastoreSummary)
      {
         String name = datastoreSummary.Name;
         String capacity = Format.Storage(datastoreSummary.Capacity, 2, null, null, "B");
         String freeSpace = Format.Storage(datastoreSummary.FreeSpace, 2, null, null, "B");

         // The summary is stored as the row's tag so that GetSelectedDatastoreSummary can recover
         // it on selection.
         ListViewItem lvi = mListViewDatastores.AddItem(name, 0);
         mListViewDatastores.AddSubItem(lvi, capacity, 0);
         mListViewDatastores.AddSubItem(lvi, freeSpace, 0);
         mListViewDatastores.SetItemTag(lvi, datastoreSummary);
         mListViewDatastores.Items.Add(lvi);

         // Only an Accessible value that is set and false marks the row; the row is still added
         // and can be selected, but selecting it keeps OK disabled.
         if (null != datastoreSummary.Accessible && !datastoreSummary.Accessible)
         {
            MarkAsInactive(lvi);
         }
      }

      private void MarkAsInactive(ListViewItem lvi)
      {
         // The suffix is appended to the item text, then copied into the list view's text object
         // for the first cell, which is repainted so the change shows.
         lvi.Text += Resource.GetString("HardDisk.DatastoreBrowser.Inaccessible");
         TextObject lviTextObject = mListViewDatastores.GetObject(lvi.SubItems[0]) as TextObject;
         lvi.ForeColor = SystemColors.GrayText;
         lvi.Font = mItalicFont;
         if (null != lviTextObject)
         {
            lviTextObject.TextList[0] = lvi.Text;
            lviTextObject.Invalidate();
         }

         // The row's Tag is checked for an ItemInfo; rows without one get only the visual marking.
         ItemInfo tvi = lvi.Tag as ItemInfo;
         if (null != tvi)
         {
            tvi.Style = ItemStyle.Error; // we need the style for doing proper style filtering
         }
      }

      #endregion Private methods

   }


}
