namespace VpxClientCommon
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   using EvteTo.CustomControls;
   using VpxClientCommon.Localization;

   /// <summary>
   /// The view of the datastores reachable from an entity: one DatastoreList with the columns
   /// name, device, capacity, free space and type, filtered by name. With AutoResizeVertical the
   /// view is as tall as its rows.
   /// </summary>
   public class DatastoreView : ViewData
   {
      #region Fields

      private DatastoreList  mList;
      private ColumnHeaderEx mNameColumn;
      private ColumnHeaderEx mDeviceColumn;
      private ColumnHeaderEx mCapacityColumn;
      private ColumnHeaderEx mFreeColumn;
      private ColumnHeaderEx mTypeColumn;
      private bool           mResizeVertical;
      private DatastoreBrowserClient.DatastoreBrowserClipboard                  mClipboard;
      private DatastoreBrowserClient.DatastoreExplorerControl.RegisterSelectedVMHandler mRegisterVMCallback;

      #endregion

      #region Constructor

      public DatastoreView()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         mList = new DatastoreList();
         mNameColumn = NewColumn(Resource.GetString("DatastoreView_Name"), 150, EvteTo.CustomControls.ColumnStyle.TEXT, true);
         mDeviceColumn = NewColumn(Resource.GetString("DatastoreView_Device"), 150, EvteTo.CustomControls.ColumnStyle.TEXT, false);
         mCapacityColumn = NewColumn(Resource.GetString("DatastoreView_Capacity"), 90, EvteTo.CustomControls.ColumnStyle.TEXT, false);
         mFreeColumn = NewColumn(Resource.GetString("DatastoreView_Free"), 90, EvteTo.CustomControls.ColumnStyle.TEXT, false);
         mTypeColumn = NewColumn(Resource.GetString("DatastoreView_Type"), 70, EvteTo.CustomControls.ColumnStyle.TEXT, false);
         SuspendLayout();

         mList.Columns.AddRange(new ColumnHeader[] { mNameColumn, mDeviceColumn, mCapacityColumn, mFreeColumn, mTypeColumn });
         mList.ColumnsEx.Add(mNameColumn);
         mList.ColumnsEx.Add(mDeviceColumn);
         mList.ColumnsEx.Add(mCapacityColumn);
         mList.ColumnsEx.Add(mFreeColumn);
         mList.ColumnsEx.Add(mTypeColumn);
         mList.Dock = DockStyle.Fill;
         mList.BorderStyle = BorderStyle.None;
         mList.BackColor = Color.White;
         mList.FullRowSelect = true;
         mList.EnableRename = true;
         mList.EnableContextMenu = true;
         mList.SavePropWhenModified = true;
         mList.View = View.Details;
         mList.Name = "mList";

         mNameColumn.AddColumnImage(Resource.GetImage("icons/datastore"));
         mNameColumn.ColumnImageCount = 1;

         Controls.Add(mList);
         DockPadding.All = 4;
         Name = "DatastoreView";
         ResumeLayout(false);
      }

      private static ColumnHeaderEx NewColumn(string text, int width, EvteTo.CustomControls.ColumnStyle style, bool canEdit)
      {
         ColumnHeaderEx column = new ColumnHeaderEx();
         column.Text = text;
         column.Width = width;
         column.WidthEx = width;
         column.ColumnStyle = style;
         column.CanEdit = canEdit;
         column.CanSort = true;
         column.CanResize = true;
         column.CanDrag = true;
         column.AllowDuplicateText = true;
         return column;
      }

      #endregion

      #region Properties

      /// <summary>The list of datastores.</summary>
      public DatastoreList List
      {
         get { return mList; }
      }

      /// <summary>Whether the view grows and shrinks with the number of rows.</summary>
      public bool AutoResizeVertical
      {
         get { return mResizeVertical; }
         set
         {
            mResizeVertical = value;
            mList.AutoResizeVertical = value;
            if (mResizeVertical)
            {
               SetHeight();
            }
         }
      }

      /// <summary>The clipboard a datastore browser opened from this view copies paths to.</summary>
      public DatastoreBrowserClient.DatastoreBrowserClipboard Clipboard
      {
         get { return mClipboard; }
         set { mClipboard = value; }
      }

      /// <summary>What a datastore browser opened from this view calls to add a virtual machine.</summary>
      public DatastoreBrowserClient.DatastoreExplorerControl.RegisterSelectedVMHandler RegisterVMCallback
      {
         get { return mRegisterVMCallback; }
         set { mRegisterVMCallback = value; }
      }

      #endregion

      #region Public methods

      /// <summary>What the list knows about the datastore of a row.</summary>
      public DatastoreList.DatastoreItemInfo GetDSItemInfo(ListViewItem item)
      {
         return mList.GetDSItemInfo(item);
      }

      /// <summary>Called by the list when it has added a row.</summary>
      public void OnItemAdded()
      {
         if (mResizeVertical)
         {
            SetHeight();
         }
      }

      /// <summary>Called by the list before it removes a row.</summary>
      public void OnItemRemoved()
      {
         if (mResizeVertical)
         {
            SetHeight();
         }
      }

      #endregion

      #region Overrides

      /// <summary>Sets the view up and puts a filter on the name column above the list.</summary>
      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);
         ColumnHeaderCollection filterColumns = new ColumnHeaderCollection();
         filterColumns.Add(mNameColumn);
         mList.DefaultFilterColumns = filterColumns;
         mList.DefaultShowFiltering = true;
         mList.CacheFilteredItems = true;
         CreateFilterControl(mList);
      }

      public override System.Collections.ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         if (ignoreFocus || mList.Focused)
         {
            return mList.GetSelection();
         }
         return null;
      }

      public override bool DoRename()
      {
         return mList.DoRename();
      }

      public override Control Selectable(bool ignoreCount)
      {
         if (ignoreCount || mList.Items.Count > 0)
         {
            return mList;
         }
         return null;
      }

      #endregion

      #region Private methods

      /// <summary>The header, one row height a row, and a 10-pixel margin.</summary>
      private void SetHeight()
      {
         Height = mList.HeaderControlHeight + mList.ItemHeight * mList.Items.Count + 10;
      }

      #endregion
   }
}
