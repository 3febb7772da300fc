namespace VpxClientCommon
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VpxClientCommon.Localization;

   /// <summary>Raised when the user hides a filter bar.</summary>
   public delegate void FilterControlHide();

   /// <summary>
   /// The filter bar of a view's list: the rows whose text in the filtered columns contains the
   /// typed text stay, the others are taken out of the list until the text changes. The filtered
   /// columns are the list's DefaultFilterColumns (every column when it has none); the list of
   /// entries made by DoCreateShowEntriesBtn narrows the filter to one of them. Its Hide button
   /// (shown while CanHide) hides the bar, clears the filter and raises HideControl. A bar made
   /// without a list filters nothing until its view ties it to one.
   /// </summary>
   public class FilterControl : Panel
   {
      #region Fields

      private ListViewEx         mList;
      private Label              mLabel;
      private TextBox            mText;
      private ComboBox           mShowEntries;
      private Button             mClear;
      private Button             mHide;
      private List<ListViewItem> mAllRows;
      private int                mRedrawSuspended;
      private bool               mCanHide = true;

      #endregion

      #region Events

      /// <summary>The user hid the bar with its Hide button.</summary>
      public event FilterControlHide HideControl;

      #endregion

      #region Constructor

      public FilterControl(ListViewEx list)
      {
         mList = list;
         Height = 28;

         mLabel = new Label();
         mLabel.AutoSize = true;
         mLabel.Text = Resource.GetString("FilterControl_Label");
         mLabel.Location = new Point(4, 7);

         mText = new TextBox();
         mText.Location = new Point(mLabel.Left + mLabel.PreferredWidth + 8, 4);
         mText.Width = 200;
         mText.TextChanged += new EventHandler(OnTextChanged);

         mClear = new Button();
         mClear.Text = Resource.GetString("FilterControl_Clear");
         mClear.Location = new Point(mText.Right + 4, 3);
         mClear.AutoSize = true;
         mClear.Click += new EventHandler(OnClearClicked);

         mHide = new Button();
         mHide.Text = Resource.GetString("FilterControl_Hide");
         mHide.AutoSize = true;
         mHide.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mHide.Location = new Point(Width - mHide.PreferredSize.Width - 4, 3);
         mHide.Click += new EventHandler(OnHideClicked);

         Controls.Add(mLabel);
         Controls.Add(mText);
         Controls.Add(mClear);
         Controls.Add(mHide);
      }

      #endregion

      #region Properties

      /// <summary>The list the bar filters.</summary>
      public ListViewEx List
      {
         get { return mList; }
      }

      /// <summary>Whether the user can hide the bar; a bar that cannot be hidden has no Hide button.</summary>
      public bool CanHide
      {
         get { return mCanHide; }
         set
         {
            mCanHide = value;
            mHide.Visible = value;
         }
      }

      /// <summary>The box the user types the filter text in.</summary>
      public TextBox FilterTextBox
      {
         get { return mText; }
      }

      /// <summary>The text the rows are filtered by.</summary>
      public string FilterText
      {
         get { return mText.Text; }
         set { mText.Text = value; }
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Adds the list of entries the filter can be narrowed to: all filtered columns, or one of
      /// them. It is made once; later calls keep it.
      /// </summary>
      public void DoCreateShowEntriesBtn()
      {
         if (mShowEntries != null)
         {
            return;
         }
         mShowEntries = new ComboBox();
         mShowEntries.DropDownStyle = ComboBoxStyle.DropDownList;
         mShowEntries.Items.Add(Resource.GetString("FilterControl_AllColumns"));
         foreach (ColumnHeader column in FilterColumns())
         {
            mShowEntries.Items.Add(column.Text);
         }
         mShowEntries.SelectedIndex = 0;
         mShowEntries.Location = new Point(mClear.Right + 8, 4);
         mShowEntries.SelectedIndexChanged += new EventHandler(OnTextChanged);
         Controls.Add(mShowEntries);
      }

      /// <summary>0 stops drawing the bar, 1 draws it again.</summary>
      public void SetRedraw(int redraw)
      {
         if (redraw == 0)
         {
            if (mRedrawSuspended++ == 0)
            {
               SuspendLayout();
            }
         }
         else if (mRedrawSuspended > 0 && --mRedrawSuspended == 0)
         {
            ResumeLayout(true);
            Invalidate(true);
         }
      }

      /// <summary>A row the list removed is not brought back when the filter changes.</summary>
      public void RowRemoved(ListViewItem item)
      {
         if (mAllRows != null)
         {
            mAllRows.Remove(item);
         }
      }

      /// <summary>
      /// Ties the bar to another list: the filter of the old one is cleared, which puts its rows
      /// back, and the list of entries made for the old list's columns goes.
      /// </summary>
      internal void SetList(ListViewEx list)
      {
         ClearFilter();
         mAllRows = null;
         if (list != mList && mShowEntries != null)
         {
            Controls.Remove(mShowEntries);
            mShowEntries.Dispose();
            mShowEntries = null;
         }
         mList = list;
      }

      /// <summary>Empties the filter text, which puts every row back.</summary>
      public void ClearFilter()
      {
         mText.Text = string.Empty;
      }

      #endregion

      #region Filtering

      private List<ColumnHeader> FilterColumns()
      {
         List<ColumnHeader> columns = new List<ColumnHeader>();
         if (mList == null)
         {
            return columns;
         }
         if (mList.DefaultFilterColumns != null && mList.DefaultFilterColumns.Count > 0)
         {
            foreach (ColumnHeader column in mList.DefaultFilterColumns)
            {
               columns.Add(column);
            }
         }
         else
         {
            foreach (ColumnHeader column in mList.Columns)
            {
               columns.Add(column);
            }
         }
         return columns;
      }

      private bool Matches(ListViewItem item, string text, List<ColumnHeader> columns)
      {
         foreach (ColumnHeader column in columns)
         {
            int index = column.Index;
            if (index >= 0 && index < item.SubItems.Count &&
                item.SubItems[index].Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
               return true;
            }
         }
         return false;
      }

      private void OnTextChanged(object sender, EventArgs e)
      {
         if (mList == null)
         {
            return;
         }
         string text = mText.Text.Trim();
         List<ColumnHeader> columns = FilterColumns();
         if (mShowEntries != null && mShowEntries.SelectedIndex > 0)
         {
            columns = new List<ColumnHeader> { columns[mShowEntries.SelectedIndex - 1] };
         }

         ListViewData data = mList as ListViewData;
         if (data != null)
         {
            data.Filtering = true;
         }
         mList.BeginUpdate();
         try
         {
            // The rows the list had when filtering began, plus any it gained since, stay known so
            // that a shorter text brings them back.
            if (mAllRows == null)
            {
               mAllRows = new List<ListViewItem>();
            }
            foreach (ListViewItem item in mList.Items)
            {
               if (!mAllRows.Contains(item))
               {
                  mAllRows.Add(item);
               }
            }
            mList.Items.Clear();
            foreach (ListViewItem item in mAllRows)
            {
               if (text.Length == 0 || Matches(item, text, columns))
               {
                  mList.Items.Add(item);
               }
            }
            mList.Filtered = text.Length > 0;
            if (text.Length == 0)
            {
               mAllRows = null;
            }
         }
         finally
         {
            mList.EndUpdate();
            if (data != null)
            {
               data.Filtering = false;
            }
         }
      }

      private void OnClearClicked(object sender, EventArgs e)
      {
         ClearFilter();
      }

      private void OnHideClicked(object sender, EventArgs e)
      {
         Visible = false;
         ClearFilter();
         FilterControlHide handler = HideControl;
         if (handler != null)
         {
            handler();
         }
      }

      #endregion
   }
}
