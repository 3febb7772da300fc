// Stand-in for the outside control library, written from its callers: the list view with cell objects, in-place editing, sorting and hierarchical rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using EvteTo.CustomControls.Win32;

namespace EvteTo.CustomControls
{
   /// <summary>
   /// Details list whose rows carry an ItemInfo (caller's tag, id, style, parent/children) and
   /// whose cells carry ObjectEx objects (text with choices, images, links, meters, progress).
   /// Columns are ColumnHeaderEx: they sort on click by their ColumnStyle and can be edited in
   /// place.
   /// </summary>
   public class ListViewEx : ListView
   {
      private readonly EvteTo.CustomControls.ColumnHeaderCollection mColumnsEx = new EvteTo.CustomControls.ColumnHeaderCollection();
      private readonly Dictionary<ListViewItem.ListViewSubItem, ObjectEx> mObjects =
         new Dictionary<ListViewItem.ListViewSubItem, ObjectEx>();
      private readonly List<ListViewItem> mCachedItems = new List<ListViewItem>();
      private string mHeaderColumnsWidthProp = string.Empty;
      private string mSortedColumnProp = string.Empty;
      private int mSortColumn = -1;
      private SortOrder mSortOrder = SortOrder.None;
      private int mRedrawSuspended;
      private bool mHScrollVisible;
      private Control mEditor;
      private ListViewItem mEditItem;
      private int mEditColumn = -1;
      private bool mEditClosing;
      private ListViewItem mLastFocused;
      private bool mDoubleBuffer;

      /// <summary>
      /// The column of the cell being edited in place, or of the last edit: set before OnBeginEdit
      /// is asked and kept through OnEndEdit, so a list can tell which column the edit is in.
      /// </summary>
      protected int m_textBoxIndex = -1;

      public ListViewEx()
      {
         View = View.Details;
         FullRowSelect = true;
         base.OwnerDraw = true;
         HideSelection = false;
         CategoryFont = new Font(Font, FontStyle.Bold);
         DisplayMessage = string.Empty;
         SubitemSelectionIndex = -1;
         DefaultImageColumnIndex = -1;
         DefaultInlineEditColumnIndex = -1;
         MaxLengthInlineEditing = 80;
         ItemHeight = 17;
         EnableContextMenu = true;
         EnableSetRedraw = true;
         EnableRename = true;
         UseHeaderFont = true;
         InitialExpandState = true;
         ChangeSelectionOnRightClick = true;
         HeaderDrawStyle = HeaderDrawStyle.Default;
      }

      // ==================================================================== designer properties

      /// <summary>Extended column headers, in the same order as Columns.</summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public EvteTo.CustomControls.ColumnHeaderCollection ColumnsEx
      {
         get { return mColumnsEx; }
      }

      public bool AntiAliasedText { get; set; }
      public bool ApplyMultiSelectionChanges { get; set; }
      public bool AutoResizeVertical { get; set; }

      /// <summary>The last column widens to fill the list.</summary>
      public bool AutoSizeLastCol { get; set; }

      /// <summary>Rows hidden by the filter are kept to come back when the filter clears.</summary>
      public bool CacheFilteredItems { get; set; }

      /// <summary>Font of category rows.</summary>
      public Font CategoryFont { get; set; }

      public bool CenterDraw { get; set; }

      /// <summary>
      /// Kept for the forms that set it: the list draws its cells (meters, images, links) itself
      /// either way, so the toolkit's owner drawing stays on.
      /// </summary>
      public new bool OwnerDraw { get; set; }

      /// <summary>A right click selects the row under the mouse first.</summary>
      public bool ChangeSelectionOnRightClick { get; set; }

      /// <summary>Columns the filter searches.</summary>
      public EvteTo.CustomControls.ColumnHeaderCollection DefaultFilterColumns { get; set; }

      public int DefaultImageColumn { get; set; }
      public int DefaultImageColumnIndex { get; set; }

      /// <summary>Column edited by DoRename, or -1 for the first.</summary>
      public int DefaultInlineEditColumnIndex { get; set; }

      public bool DefaultShowFiltering { get; set; }

      /// <summary>True while the designer's column widths are in use.</summary>
      public bool DesignProp { get; set; }

      /// <summary>Text shown instead of rows when the list is empty.</summary>
      public string DisplayMessage { get; set; }

      public bool DoubleBuffer
      {
         get { return mDoubleBuffer; }
         set
         {
            mDoubleBuffer = value;
            DoubleBuffered = value;
         }
      }

      /// <summary>Draws grid lines between rows and columns.</summary>
      public bool DrawGrid
      {
         get { return GridLines; }
         set { GridLines = value; }
      }

      public bool EnableContextMenu { get; set; }
      public bool EnableDelete { get; set; }
      public bool EnableDrag { get; set; }
      public bool EnableRename { get; set; }

      /// <summary>Whether SetRedraw(0) really stops drawing.</summary>
      public bool EnableSetRedraw { get; set; }

      public bool EnableShowInView { get; set; }
      public bool EnableShowInViewColor { get; set; }

      /// <summary>Single cells, not only whole rows, can be selected and edited.</summary>
      public bool EnableSubitemSelection { get; set; }

      public bool EndDrag { get; set; }
      public bool EndTrack { get; set; }

      /// <summary>Set while an edit is being abandoned with Escape.</summary>
      public bool EscapeEdit { get; set; }

      /// <summary>True while a filter hides some rows.</summary>
      public bool Filtered { get; set; }

      public bool HasEmbeddedControls { get; set; }

      /// <summary>Column widths as "w0,w1,..."; setting it applies the widths.</summary>
      public string HeaderColumnsWidthProp
      {
         get
         {
            if (string.IsNullOrEmpty(mHeaderColumnsWidthProp) && Columns.Count > 0 && !DesignMode)
            {
               return HeaderColumnsWidthPropToString();
            }
            return mHeaderColumnsWidthProp;
         }
         set
         {
            mHeaderColumnsWidthProp = value ?? string.Empty;
            ApplyColumnWidths(mHeaderColumnsWidthProp);
         }
      }

      /// <summary>Height of the header; 0 hides it.</summary>
      public int HeaderControlHeight
      {
         get { return mHeaderControlHeight; }
         set
         {
            mHeaderControlHeight = value;
            ApplyHeaderStyle();
         }
      }

      /// <summary>The height of the horizontal scroll bar while it shows, else 0.</summary>
      [Browsable(false)]
      public int HScrollBarHeight
      {
         get { return mHScrollVisible ? SystemInformation.HorizontalScrollBarHeight : 0; }
      }

      /// <summary>How the header is drawn; DoNotDraw leaves it to the system (a plain header).</summary>
      public HeaderDrawStyle HeaderDrawStyle
      {
         get { return mHeaderDrawStyle; }
         set
         {
            mHeaderDrawStyle = value;
            ApplyHeaderStyle();
         }
      }

      private int mHeaderControlHeight = 17;
      private HeaderDrawStyle mHeaderDrawStyle;

      private void ApplyHeaderStyle()
      {
         // DoNotDraw leaves the header to the system's own drawing; only a zero height hides it.
         HeaderStyle = mHeaderControlHeight == 0 ? ColumnHeaderStyle.None : ColumnHeaderStyle.Clickable;
      }

      /// <summary>Whether parent rows start expanded.</summary>
      public bool InitialExpandState { get; set; }

      public bool UseInitialExpandState { get; set; }

      /// <summary>New rows are inserted at the top instead of appended.</summary>
      public bool InsertItems { get; set; }

      public bool IntegralHeight { get; set; }

      public int ItemHeight { get; set; }

      /// <summary>True while the rows are being fetched.</summary>
      public bool Loading { get; set; }

      /// <summary>Longest text an in-place edit accepts.</summary>
      public int MaxLengthInlineEditing { get; set; }

      /// <summary>True while rows are being removed.</summary>
      public bool RemovingItems { get; set; }

      public bool SavePropWhenDestroyed { get; set; }
      public bool SavePropWhenModified { get; set; }

      public bool ShowLines { get; set; }

      /// <summary>Sorted column and direction as "column,order"; setting it sorts.</summary>
      public string SortedColumnProp
      {
         get
         {
            if (mSortColumn < 0)
            {
               return mSortedColumnProp;
            }
            return mSortColumn.ToString(CultureInfo.InvariantCulture) + "," + (int)mSortOrder;
         }
         set
         {
            mSortedColumnProp = value ?? string.Empty;
            string[] parts = mSortedColumnProp.Split(',');
            int col;
            int order;
            if (parts.Length == 2 && int.TryParse(parts[0], out col) && int.TryParse(parts[1], out order))
            {
               SortByColumn(col, (SortOrder)order);
            }
         }
      }

      /// <summary>Selected cell column when EnableSubitemSelection is on, or -1.</summary>
      public int SubitemSelectionIndex { get; set; }

      public bool UseHeaderFont { get; set; }

      // ==================================================================== events

      /// <summary>An in-place edit has been committed.</summary>
      public event ListViewEditEventHandler EndEdit;

      /// <summary>An in-place edit is about to be committed; a handler can cancel it.</summary>
      public event ListViewEditEventHandler ValidateEditValue;

      /// <summary>The selection is about to move; a handler can cancel it.</summary>
      public event ListViewCancelEventHandler BeforeSelect;

      /// <summary>A context menu is about to be shown.</summary>
      public event ContextMenuEventHandler ShowingContextMenu;

      /// <summary>The list has a message for the user.</summary>
      public event DisplayMessageEventHandler DisplayMsg;

      /// <summary>The horizontal scroll bar appeared or disappeared.</summary>
      public event HScrollBarVisibleChangedEventHandler HScrollBarVisibleChanged;

      /// <summary>The list is asked to refresh its rows.</summary>
      public event DoRefreshEventHandler DoRefreshList;

      /// <summary>Hint asked before a cell editor opens.</summary>
      public event EventHandler<BeforeInlineEditHintEventArgs> BeforeInlineEditHint;

      /// <summary>Editor kind asked before a cell editor opens.</summary>
      public event EventHandler<BeforeInlineEditHintTypeEventArgs> BeforeInlineEditHintType;

      // ==================================================================== rows

      /// <summary>Makes a row with text and image; the caller adds it to Items.</summary>
      public ListViewItem AddItem(string text, int imageIndex)
      {
         ListViewItem item = new ListViewItem(text ?? string.Empty, imageIndex);
         item.Tag = CreateItemInfo(null);
         return item;
      }

      /// <summary>Makes a row for tag, fills it with AddSubItems and adds it.</summary>
      public virtual ListViewItem AddItem(object tag)
      {
         return AddItem(tag, tag);
      }

      /// <summary>Makes a row for tag, fills it from obj with AddSubItems and adds it.</summary>
      public virtual ListViewItem AddItem(object tag, object obj)
      {
         ListViewItem item = new ListViewItem();
         item.Tag = CreateItemInfo(tag);
         if (!AddSubItems(item, obj))
         {
            return null;
         }
         if (InsertItems)
         {
            Items.Insert(0, item);
         }
         else
         {
            Items.Add(item);
         }
         return item;
      }

      /// <summary>Fills all rows; lists that know their source override it.</summary>
      public virtual void AddItems()
      {
      }

      /// <summary>Fills the cells of a new row from obj; false leaves the row out.</summary>
      public virtual bool AddSubItems(ListViewItem item, object obj)
      {
         if (obj != null && item.Text.Length == 0)
         {
            AddTextSubItem(item, null, 0, obj.ToString());
         }
         return true;
      }

      /// <summary>Makes the ItemInfo kept in a new row's Tag.</summary>
      public virtual ItemInfo CreateItemInfo(object tag)
      {
         ItemInfo info = new ItemInfo(tag);
         info.ID = GetItemID(tag);
         info.Expanded = !UseInitialExpandState || InitialExpandState;
         return info;
      }

      /// <summary>Identity of the row for tag.</summary>
      public virtual object GetItemID(object tag)
      {
         return tag;
      }

      /// <summary>The caller's tag of a row.</summary>
      public object GetItemTag(ListViewItem item)
      {
         if (item == null)
         {
            return null;
         }
         ItemInfo info = item.Tag as ItemInfo;
         return info != null ? info.Tag : item.Tag;
      }

      /// <summary>Sets the caller's tag of a row.</summary>
      public void SetItemTag(ListViewItem item, object tag)
      {
         if (item == null)
         {
            return;
         }
         ItemInfo info = item.Tag as ItemInfo;
         if (info == null)
         {
            info = CreateItemInfo(tag);
            item.Tag = info;
         }
         info.Tag = tag;
         info.ID = GetItemID(tag);
      }

      /// <summary>First row whose tag matches tag, or null.</summary>
      public ListViewItem FindItem(object tag)
      {
         foreach (ListViewItem item in Items)
         {
            if (CompareTag(item, tag))
            {
               return item;
            }
         }
         return null;
      }

      /// <summary>Whether a row stands for tag.</summary>
      protected virtual bool CompareTag(ListViewItem item, object tag)
      {
         object itemTag = GetItemTag(item);
         if (itemTag == null)
         {
            return tag == null;
         }
         if (itemTag.Equals(tag))
         {
            return true;
         }
         ItemInfo info = item.Tag as ItemInfo;
         return info != null && info.ID != null && info.ID.Equals(GetItemID(tag));
      }

      /// <summary>Selects and shows the row for tag.</summary>
      public void SelectItem(object tag)
      {
         ListViewItem found = FindItem(tag);
         if (found == null)
         {
            return;
         }
         BeginUpdate();
         try
         {
            foreach (ListViewItem item in SelectedItems.Copy())
            {
               if (item != found)
               {
                  item.Selected = false;
               }
            }
            found.Selected = true;
            found.Focused = true;
            found.EnsureVisible();
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>Tags of the selected rows.</summary>
      public ArrayList GetSelection()
      {
         ArrayList list = new ArrayList();
         foreach (ListViewItem item in SelectedItems)
         {
            if (!IsCategoryItem(item))
            {
               list.Add(GetItemTag(item));
            }
         }
         return list;
      }

      /// <summary>ItemInfo objects of the selected rows.</summary>
      public ArrayList GetSelectionItemInfo()
      {
         ArrayList list = new ArrayList();
         foreach (ListViewItem item in SelectedItems)
         {
            if (item.Tag is ItemInfo && !IsCategoryItem(item))
            {
               list.Add(item.Tag);
            }
         }
         return list;
      }

      /// <summary>Clears the selection.</summary>
      public void RemoveSelections()
      {
         RemoveSelections(null, false);
      }

      /// <summary>Clears the selection except keep; with focusKept the kept row gets the focus.</summary>
      public void RemoveSelections(ListViewItem keep, bool focusKept)
      {
         foreach (ListViewItem item in SelectedItems.Copy())
         {
            if (item != keep)
            {
               item.Selected = false;
            }
         }
         if (keep != null && focusKept)
         {
            keep.Focused = true;
         }
      }

      /// <summary>Row at a client point, or null.</summary>
      public ListViewItem DoGetItemAt(int x, int y)
      {
         ListViewHitTestInfo hit = HitTest(x, y);
         return hit != null ? hit.Item : null;
      }

      /// <summary>Removes a row (and its child rows); with updateCache also from the filter cache.</summary>
      public virtual void RemoveItem(ListViewItem item, bool updateCache)
      {
         if (item == null)
         {
            return;
         }
         ItemInfo info = item.Tag as ItemInfo;
         if (info != null)
         {
            foreach (ListViewItem child in info.ChildItems.ToArray())
            {
               RemoveItem(child, updateCache);
            }
            if (info.Parent != null)
            {
               ItemInfo parentInfo = info.Parent.Tag as ItemInfo;
               if (parentInfo != null)
               {
                  parentInfo.ChildItems.Remove(item);
               }
            }
         }
         ForgetObjects(item);
         if (updateCache)
         {
            mCachedItems.Remove(item);
         }
         if (item.ListView == this)
         {
            Items.Remove(item);
         }
      }

      /// <summary>Removes the row for tag.</summary>
      protected virtual void RemoveItem(object tag)
      {
         ListViewItem item = FindItem(tag);
         if (item != null)
         {
            RemoveItem(item, true);
         }
      }

      /// <summary>Whether the user may remove a row (DoDelete asks it).</summary>
      protected virtual bool CanRemoveItem(ListViewItem item)
      {
         return true;
      }

      /// <summary>Removes all rows; with updateCache also empties the filter cache.</summary>
      public virtual void RemoveItems(bool updateCache)
      {
         bool old = RemovingItems;
         RemovingItems = true;
         try
         {
            CancelEdit();
            Items.Clear();
            mObjects.Clear();
            if (updateCache)
            {
               mCachedItems.Clear();
            }
         }
         finally
         {
            RemovingItems = old;
         }
      }

      /// <summary>Empties the list and fills it again.</summary>
      public virtual void ResetItems()
      {
         BeginUpdate();
         try
         {
            RemoveItems(true);
            AddItems();
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>Adds a row that is also kept in the filter cache.</summary>
      public void DoAddCachedItem(ListViewItem item)
      {
         if (item == null)
         {
            return;
         }
         if (CacheFilteredItems && !mCachedItems.Contains(item))
         {
            mCachedItems.Add(item);
         }
         if (item.ListView == null)
         {
            Items.Add(item);
         }
      }

      /// <summary>Empties the filter cache.</summary>
      public void RemoveCachedItems()
      {
         mCachedItems.Clear();
      }

      /// <summary>Rows kept by the filter cache.</summary>
      public IList<ListViewItem> CachedItems
      {
         get { return mCachedItems; }
      }

      // ==================================================================== categories and child rows

      /// <summary>Adds a bold category row that other rows can hang under.</summary>
      public ListViewItem AddCategory(string text)
      {
         ListViewItem item = new ListViewItem(text ?? string.Empty);
         ItemInfo info = CreateItemInfo(null);
         info.IsCategory = true;
         info.Style = ItemStyle.Category;
         item.Tag = info;
         if (CategoryFont != null)
         {
            item.Font = CategoryFont;
         }
         // Mono owner-draws only the cells a row has: one empty cell per column lets the title run on.
         EnsureSubItem(item, Columns.Count - 1);
         Items.Add(item);
         return item;
      }

      /// <summary>Whether a row is a category row.</summary>
      public bool IsCategoryItem(ListViewItem item)
      {
         ItemInfo info = item != null ? item.Tag as ItemInfo : null;
         return info != null && info.IsCategory;
      }

      /// <summary>Hangs item under parent, placing it after the parent's other rows.</summary>
      public void SetParentItem(ListViewItem item, ListViewItem parent)
      {
         SetParentItem(item, parent, false);
      }

      /// <summary>Hangs item under parent; with expand the parent is shown expanded.</summary>
      public void SetParentItem(ListViewItem item, ListViewItem parent, bool expand)
      {
         AddChildItem(item, parent, -1);
         if (expand && parent != null)
         {
            ItemInfo parentInfo = EnsureInfo(parent);
            parentInfo.Expanded = true;
         }
      }

      /// <summary>Row item hangs under, or null.</summary>
      public ListViewItem GetParentItem(ListViewItem item)
      {
         ItemInfo info = item != null ? item.Tag as ItemInfo : null;
         return info != null ? info.Parent : null;
      }

      /// <summary>Hangs item under parent at position index among its children (-1: last).</summary>
      public void AddChildItem(ListViewItem item, ListViewItem parent, int index)
      {
         if (item == null)
         {
            return;
         }
         ItemInfo info = EnsureInfo(item);
         if (info.Parent != null)
         {
            ItemInfo oldParent = info.Parent.Tag as ItemInfo;
            if (oldParent != null)
            {
               oldParent.ChildItems.Remove(item);
            }
         }
         info.Parent = parent;
         if (parent == null)
         {
            if (item.ListView == null)
            {
               Items.Add(item);
            }
            return;
         }
         ItemInfo parentInfo = EnsureInfo(parent);
         if (index < 0 && item.ListView == this)
         {
            // A row already listed keeps its place among the parent's rows (a row moved into the
            // category below it comes first there).
            index = parentInfo.ChildItems.FindAll(c => c.ListView == this && c.Index < item.Index).Count;
         }
         if (index < 0 || index > parentInfo.ChildItems.Count)
         {
            index = parentInfo.ChildItems.Count;
         }
         parentInfo.ChildItems.Insert(index, item);
         if (item.ListView == this)
         {
            Items.Remove(item);
         }
         if (parent.ListView != this)
         {
            Items.Add(parent);
         }
         // The row goes right after the previous sibling's last descendant, or after the parent.
         ListViewItem after = index == 0 ? parent : LastDescendant(parentInfo.ChildItems[index - 1]);
         int pos = after.ListView == this ? after.Index + 1 : Items.Count;
         ListViewItem indentSource = parent;
         item.IndentCount = indentSource.IndentCount + 1;
         Items.Insert(Math.Min(pos, Items.Count), item);
      }

      private ListViewItem LastDescendant(ListViewItem item)
      {
         ItemInfo info = item.Tag as ItemInfo;
         while (info != null && info.ChildItems.Count > 0)
         {
            item = info.ChildItems[info.ChildItems.Count - 1];
            info = item.Tag as ItemInfo;
         }
         return item;
      }

      private ItemInfo EnsureInfo(ListViewItem item)
      {
         ItemInfo info = item.Tag as ItemInfo;
         if (info == null)
         {
            info = CreateItemInfo(item.Tag);
            item.Tag = info;
         }
         return info;
      }

      // ==================================================================== cells

      private ListViewItem.ListViewSubItem EnsureSubItem(ListViewItem item, int index)
      {
         while (item.SubItems.Count <= index)
         {
            item.SubItems.Add(new ListViewSubItemEx(item, string.Empty));
         }
         return item.SubItems[index];
      }

      private T Attach<T>(ListViewItem item, int index, object tag, T obj) where T : ObjectEx
      {
         ListViewItem.ListViewSubItem sub = EnsureSubItem(item, index);
         ObjectEx old;
         if (mObjects.TryGetValue(sub, out old))
         {
            old.Owner = null;
         }
         obj.Owner = this;
         obj.Item = item;
         obj.SubItem = sub;
         obj.Column = index;
         obj.SubItemTag = tag;
         obj.Tag = GetColumnHeaderEx(index);
         // A column takes the key its cells are added with (a link's handler reads it there).
         if (obj.Tag != null && ((ColumnHeaderEx)obj.Tag).Tag == null && tag != null)
         {
            ((ColumnHeaderEx)obj.Tag).Tag = tag;
         }
         mObjects[sub] = obj;
         return obj;
      }

      private void ForgetObjects(ListViewItem item)
      {
         foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
         {
            mObjects.Remove(sub);
         }
      }

      /// <summary>Object kept behind a cell, or null.</summary>
      public ObjectEx GetObject(ListViewItem.ListViewSubItem subItem)
      {
         ObjectEx obj;
         if (subItem != null && mObjects.TryGetValue(subItem, out obj))
         {
            return obj;
         }
         return null;
      }

      /// <summary>Drops the object kept behind a cell; the cell keeps its text.</summary>
      public void RemoveObject(ListViewItem.ListViewSubItem subItem)
      {
         if (subItem != null)
         {
            mObjects.Remove(subItem);
         }
      }

      /// <summary>Appends a cell with text and image.</summary>
      public TextObject AddSubItem(ListViewItem item, string text, int imageIndex)
      {
         TextObject obj = AddTextSubItem(item, null, item.SubItems.Count, text);
         obj.ImageIndex = imageIndex;
         return obj;
      }

      /// <summary>Appends a cell with text, a tag and an image; the column sorts the cell by its tag.</summary>
      public TextObject AddSubItemEx(ListViewItem item, string text, object tag, int imageIndex)
      {
         TextObject obj = AddTextSubItem(item, tag, item.SubItems.Count, text);
         obj.ImageIndex = imageIndex;
         ListViewSubItemEx sub = obj.SubItem as ListViewSubItemEx;
         if (sub != null)
         {
            sub.SortValue = tag;
         }
         return obj;
      }

      /// <summary>Puts a text cell at column index.</summary>
      public TextObject AddTextSubItem(ListViewItem item, object tag, int index, string text)
      {
         TextObject obj = Attach(item, index, tag, new TextObject(text));
         obj.SubItem.Text = text ?? string.Empty;
         return obj;
      }

      /// <summary>Puts a cell at column index whose text is one of list, showing list[selected].</summary>
      public TextObject AddTextSubItem(ListViewItem item, StringCollection list, int selected, object tag, int index)
      {
         TextObject obj = Attach(item, index, tag, new TextObject());
         if (list != null)
         {
            foreach (string s in list)
            {
               obj.TextList.Add(s);
            }
         }
         obj.MultiLineIndex = selected;
         obj.SubItem.Text = obj.DisplayText;
         return obj;
      }

      /// <summary>Puts a text cell without image or link at column index.</summary>
      public TextObject AddSimpleTextSubItem(ListViewItem item, object tag, int index, string text)
      {
         return AddTextSubItem(item, tag, index, text);
      }

      /// <summary>Puts a text cell that sorts as a number at column index.</summary>
      public TextObject AddNumericSubItem(ListViewItem item, object tag, int index, string text)
      {
         return AddTextSubItem(item, tag, index, text);
      }

      /// <summary>Puts an empty text cell at column index.</summary>
      public TextObject AddTextObject(ListViewItem item, object tag, int index)
      {
         TextObject obj = Attach(item, index, tag, new TextObject());
         obj.SubItem.Text = string.Empty;
         return obj;
      }

      /// <summary>Replaces the choices of the text cell at column index and shows list[selected].</summary>
      public TextObject ReplaceTextSubItemList(ListViewItem item, StringCollection list, int selected, int index)
      {
         TextObject obj = GetObject(EnsureSubItem(item, index)) as TextObject;
         if (obj == null)
         {
            return AddTextSubItem(item, list, selected, null, index);
         }
         obj.TextList.Clear();
         if (list != null)
         {
            foreach (string s in list)
            {
               obj.TextList.Add(s);
            }
         }
         obj.MultiLineIndex = selected;
         obj.SubItem.Text = obj.DisplayText;
         obj.Invalidate();
         return obj;
      }

      /// <summary>Puts an image cell showing image imageIndex at column index.</summary>
      public ImageObject AddImageSubItem(ListViewItem item, object tag, int index, int imageIndex)
      {
         ImageObject obj = Attach(item, index, tag, new ImageObject());
         obj.ImageIndex = imageIndex;
         return obj;
      }

      /// <summary>Puts a meter cell filled to level at column index.</summary>
      public MeterObject AddMeterSubItem(ListViewItem item, object tag, int index, int level)
      {
         MeterObject obj = Attach(item, index, tag, new MeterObject());
         obj.Level = level;
         obj.SubItem.Text = level >= 0 ? level.ToString(CultureInfo.InvariantCulture) : string.Empty;
         return obj;
      }

      /// <summary>Puts a progress cell at column index.</summary>
      public ProgressObject AddProgressSubItem(ListViewItem item, object tag, int index)
      {
         ProgressObject obj = Attach(item, index, tag, new ProgressObject());
         obj.TextList.Add(string.Empty);
         obj.SubItem.Text = string.Empty;
         return obj;
      }

      /// <summary>Sets the text of the cell at column index and redraws it.</summary>
      public TextObject UpdateTextSubitem(ListViewItem item, int index, string text)
      {
         ListViewItem.ListViewSubItem sub = EnsureSubItem(item, index);
         TextObject obj = GetObject(sub) as TextObject;
         if (obj == null)
         {
            return AddTextSubItem(item, null, index, text);
         }
         if (obj.TextList.Count == 0)
         {
            obj.TextList.Add(text ?? string.Empty);
            obj.MultiLineIndex = 0;
         }
         else
         {
            obj.TextList[obj.MultiLineIndex >= 0 && obj.MultiLineIndex < obj.TextList.Count ? obj.MultiLineIndex : 0] = text ?? string.Empty;
         }
         if (sub.Text != (text ?? string.Empty))
         {
            sub.Text = text ?? string.Empty;
         }
         obj.Invalidate();
         return obj;
      }

      /// <summary>Sets the text of a plain cell at column index.</summary>
      public void UpdateSimpleTextSubitem(ListViewItem item, int index, string text)
      {
         UpdateTextSubitem(item, index, text);
      }

      /// <summary>Text the cell at column index shows.</summary>
      public string GetColumnText(ListViewItem item, int index)
      {
         if (item == null || index < 0 || index >= item.SubItems.Count)
         {
            return string.Empty;
         }
         ObjectEx obj = GetObject(item.SubItems[index]);
         return obj != null ? obj.DisplayText : item.SubItems[index].Text;
      }

      /// <summary>Link value of the cell at column index, or an empty string.</summary>
      public string GetColumnLinkLabelText(ListViewItem item, int index)
      {
         if (item == null || index < 0 || index >= item.SubItems.Count)
         {
            return string.Empty;
         }
         LinkObject obj = GetObject(item.SubItems[index]) as LinkObject;
         return obj != null && obj.LinkLabelText != null ? obj.LinkLabelText : string.Empty;
      }

      /// <summary>Progress cell text: the percentage while running, else its text.</summary>
      public string GetColumnProgressText(ListViewItem item, int index)
      {
         if (item == null || index < 0 || index >= item.SubItems.Count)
         {
            return string.Empty;
         }
         ProgressObject obj = GetObject(item.SubItems[index]) as ProgressObject;
         if (obj == null)
         {
            return GetColumnText(item, index);
         }
         if (obj.Level >= 0)
         {
            return obj.Level.ToString(CultureInfo.InvariantCulture) + "%";
         }
         return obj.DisplayText;
      }

      // ==================================================================== columns

      /// <summary>ColumnHeaderEx of column index, or null.</summary>
      public ColumnHeaderEx GetColumnHeaderEx(int index)
      {
         if (index >= 0 && index < Columns.Count)
         {
            ColumnHeaderEx col = Columns[index] as ColumnHeaderEx;
            if (col != null)
            {
               return col;
            }
         }
         return index >= 0 && index < mColumnsEx.Count ? mColumnsEx[index] : null;
      }

      /// <summary>Tag of the header of column index.</summary>
      public object GetColumnHeaderTag(int index)
      {
         if (index >= 0 && index < Columns.Count)
         {
            return Columns[index].Tag;
         }
         ColumnHeaderEx col = GetColumnHeaderEx(index);
         return col != null ? col.Tag : null;
      }

      /// <summary>Hides or shows column index.</summary>
      public void HideColumn(int index, bool hide)
      {
         ColumnHeaderEx col = GetColumnHeaderEx(index);
         if (col != null)
         {
            col.Hidden = hide;
         }
         else if (index >= 0 && index < Columns.Count)
         {
            Columns[index].Width = hide ? 0 : 60;
         }
      }

      /// <summary>Whether column index is hidden.</summary>
      public bool ColumnHidden(int index)
      {
         ColumnHeaderEx col = GetColumnHeaderEx(index);
         if (col != null)
         {
            return col.Hidden;
         }
         return index < 0 || index >= Columns.Count || Columns[index].Width == 0;
      }

      /// <summary>Whether cells of column index can be edited.</summary>
      public virtual bool CanEdit(int index)
      {
         ColumnHeaderEx col = GetColumnHeaderEx(index);
         if (col != null)
         {
            return col.CanEdit && !col.Disabled && !col.Hidden;
         }
         return LabelEdit && index == 0;
      }

      /// <summary>Whether the cell of item at column index can be edited.</summary>
      public virtual bool CanEdit(ListViewItem item, int index)
      {
         if (item == null || IsCategoryItem(item) || !CanEdit(index))
         {
            return false;
         }
         ObjectEx obj = index < item.SubItems.Count ? GetObject(item.SubItems[index]) : null;
         return obj == null || !obj.Disabled;
      }

      /// <summary>Column widths as "w0,w1,...".</summary>
      public string HeaderColumnsWidthPropToString()
      {
         StringBuilder sb = new StringBuilder();
         for (int i = 0; i < Columns.Count; i++)
         {
            if (i > 0)
            {
               sb.Append(',');
            }
            sb.Append(Columns[i].Width.ToString(CultureInfo.InvariantCulture));
         }
         return sb.ToString();
      }

      private void ApplyColumnWidths(string prop)
      {
         if (string.IsNullOrEmpty(prop))
         {
            return;
         }
         string[] parts = prop.Split(',');
         for (int i = 0; i < parts.Length && i < Columns.Count; i++)
         {
            int w;
            if (int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out w))
            {
               ColumnHeaderEx col = Columns[i] as ColumnHeaderEx;
               if (col != null)
               {
                  col.Hidden = w == 0;
                  if (w > 0)
                  {
                     col.WidthEx = w;
                  }
               }
               else
               {
                  Columns[i].Width = w;
               }
            }
         }
      }

      /// <summary>Reads the saved column layout; lists that save one override it.</summary>
      public virtual void GetHeaderProp()
      {
         if (!DesignProp && !string.IsNullOrEmpty(mHeaderColumnsWidthProp))
         {
            ApplyColumnWidths(mHeaderColumnsWidthProp);
         }
      }

      /// <summary>Keeps the current column layout.</summary>
      public virtual void SaveHeaderProp()
      {
         mHeaderColumnsWidthProp = HeaderColumnsWidthPropToString();
      }

      /// <summary>Saves the column layout in the current user's registry under key\\subKey, value name.</summary>
      public void SaveHeaderProp(string key, string subKey, string name)
      {
         SaveHeaderProp();
         RegistryStore.Write(key, subKey, name, mHeaderColumnsWidthProp);
      }

      /// <summary>Reads the column layout saved under key\\subKey, value name, and applies it.</summary>
      public void GetHeaderProp(string key, string subKey, string name)
      {
         string prop = RegistryStore.Read(key, subKey, name);
         if (!string.IsNullOrEmpty(prop))
         {
            DesignProp = false;
            HeaderColumnsWidthProp = prop;
         }
      }

      /// <summary>Reads the saved list settings (column layout and sort).</summary>
      protected virtual void GetProp()
      {
         GetHeaderProp();
         if (!string.IsNullOrEmpty(mSortedColumnProp))
         {
            SortedColumnProp = mSortedColumnProp;
         }
      }

      /// <summary>Keeps the current list settings.</summary>
      protected virtual void SaveProp()
      {
         SaveHeaderProp();
         mSortedColumnProp = SortedColumnProp;
      }

      // ==================================================================== sorting

      /// <summary>Sorts by column index in order.</summary>
      public void SortByColumn(int index, SortOrder order)
      {
         if (index < 0 || index >= Columns.Count)
         {
            return;
         }
         mSortColumn = index;
         mSortOrder = order;
         for (int i = 0; i < Columns.Count; i++)
         {
            ColumnHeaderEx col = Columns[i] as ColumnHeaderEx;
            if (col != null)
            {
               col.SortOrder = i == index ? order : SortOrder.None;
            }
         }
         // With no sort column there is no sorter: rows stay in the order they were added.
         ListViewItemSorter = order != SortOrder.None ? new ItemComparer(this) : null;
      }

      protected override void OnColumnClick(ColumnClickEventArgs e)
      {
         base.OnColumnClick(e);
         ColumnHeaderEx col = GetColumnHeaderEx(e.Column);
         if (col != null && !col.CanSort)
         {
            return;
         }
         SortOrder order = mSortColumn == e.Column && mSortOrder == SortOrder.Ascending
            ? SortOrder.Descending : SortOrder.Ascending;
         SortByColumn(e.Column, order);
         if (SavePropWhenModified)
         {
            mSortedColumnProp = SortedColumnProp;
            SaveHeaderProp();
         }
      }

      private sealed class ItemComparer : IComparer
      {
         private readonly ListViewEx mOwner;

         public ItemComparer(ListViewEx owner)
         {
            mOwner = owner;
         }

         public int Compare(object x, object y)
         {
            return mOwner.CompareItems((ListViewItem)x, (ListViewItem)y);
         }
      }

      private ListViewItem TopOf(ListViewItem item)
      {
         ListViewItem parent = GetParentItem(item);
         while (parent != null && GetParentItem(parent) != null)
         {
            parent = GetParentItem(parent);
         }
         return parent ?? item;
      }

      private int CompareItems(ListViewItem a, ListViewItem b)
      {
         // Rows under a parent stay with it: rows are compared through their top rows, and
         // siblings among themselves.
         ListViewItem ta = TopOf(a);
         ListViewItem tb = TopOf(b);
         if (ta != tb)
         {
            a = ta;
            b = tb;
         }
         else if (a != b && (GetParentItem(a) == null || GetParentItem(b) == null))
         {
            return GetParentItem(a) == null ? -1 : 1;
         }
         int result = CompareCells(a, b, mSortColumn);
         return mSortOrder == SortOrder.Descending ? -result : result;
      }

      private int CompareCells(ListViewItem a, ListViewItem b, int col)
      {
         ListViewSubItemEx xa = col < a.SubItems.Count ? a.SubItems[col] as ListViewSubItemEx : null;
         ListViewSubItemEx xb = col < b.SubItems.Count ? b.SubItems[col] as ListViewSubItemEx : null;
         if (xa != null && xb != null && xa.SortValue is IComparable && xb.SortValue != null
             && xa.SortValue.GetType() == xb.SortValue.GetType())
         {
            return ((IComparable)xa.SortValue).CompareTo(xb.SortValue);
         }
         string sa = GetColumnText(a, col);
         string sb = GetColumnText(b, col);
         ColumnHeaderEx header = GetColumnHeaderEx(col);
         ColumnStyle style = header != null ? header.ColumnStyle : ColumnStyle.Text;
         ObjectEx oa = col < a.SubItems.Count ? GetObject(a.SubItems[col]) : null;
         ObjectEx ob = col < b.SubItems.Count ? GetObject(b.SubItems[col]) : null;
         if (oa is MeterObject && ob is MeterObject)
         {
            return ((MeterObject)oa).Level.CompareTo(((MeterObject)ob).Level);
         }
         if (oa is ImageObject && ob is ImageObject)
         {
            return oa.ImageIndex.CompareTo(ob.ImageIndex);
         }
         const ColumnStyle numeric = ColumnStyle.Numeric | ColumnStyle.Number | ColumnStyle.Integer
            | ColumnStyle.NumericText | ColumnStyle.Size | ColumnStyle.Speed | ColumnStyle.ByteString;
         const ColumnStyle date = ColumnStyle.Date | ColumnStyle.DateTime | ColumnStyle.Time;
         if ((style & date) != 0)
         {
            DateTime da;
            DateTime db;
            if (DateTime.TryParse(sa, out da) && DateTime.TryParse(sb, out db))
            {
               return da.CompareTo(db);
            }
         }
         double na;
         double nb;
         if ((style & numeric) != 0 && LeadingNumber(sa, out na) && LeadingNumber(sb, out nb))
         {
            return na.CompareTo(nb);
         }
         return string.Compare(sa, sb, StringComparison.CurrentCultureIgnoreCase);
      }

      private static bool LeadingNumber(string s, out double value)
      {
         value = 0;
         if (string.IsNullOrEmpty(s))
         {
            return false;
         }
         int end = 0;
         while (end < s.Length && (char.IsDigit(s[end]) || s[end] == '.' || s[end] == ',' || s[end] == '-' || s[end] == '+'))
         {
            end++;
         }
         string num = s.Substring(0, end).Replace(",", string.Empty);
         return double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
            || double.TryParse(num, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
      }

      // ==================================================================== in-place editing

      /// <summary>Opens an editor on the cell of the row at index, column col.</summary>
      public void CreateTextBox(int index, int col)
      {
         if (index >= 0 && index < Items.Count)
         {
            CreateTextBox(Items[index], col);
         }
      }

      /// <summary>Opens an editor on the cell of item at column col.</summary>
      public void CreateTextBox(ListViewItem item, int col)
      {
         if (item == null || item.ListView != this || col < 0 || col >= Columns.Count)
         {
            return;
         }
         CancelEdit();
         ListViewItem.ListViewSubItem sub = EnsureSubItem(item, col);
         object tag = GetCellTag(item, col);
         m_textBoxIndex = col;

         BeforeInlineEditHintEventArgs hint = new BeforeInlineEditHintEventArgs(item, col, tag);
         OnBeforeInlineEditHint(this, hint);
         if (hint.Cancel || !OnBeginEdit(item, sub, tag))
         {
            return;
         }
         ColumnHeaderEx header = GetColumnHeaderEx(col);
         TextObject textObj = GetObject(sub) as TextObject;
         BeforeInlineEditHintTypeEventArgs kind = new BeforeInlineEditHintTypeEventArgs(item, col,
            header != null ? header.TextBoxType : TextBoxType.Normal);
         OnBeforeInlineEditHintType(this, kind);

         string text = sub.Text;
         StringCollection list = null;
         if (textObj != null && textObj.TextList.Count > 1)
         {
            list = textObj.TextList;
         }
         GetEditDisplayText(tag, ref text);
         StringCollection defaults = GetDefaultList(tag);
         if (defaults != null)
         {
            list = defaults;
         }
         GetEditDisplayText(tag, ref text, ref list);

         Rectangle bounds = col == 0 ? item.GetBounds(ItemBoundsPortion.Label) : sub.Bounds;
         if (col == 0 && Columns.Count > 0)
         {
            bounds.Width = Columns[0].Width - (bounds.Left - item.Bounds.Left);
         }
         Control editor;
         if (list != null && list.Count > 0 && kind.HintType != TextBoxType.Numeric && kind.HintType != TextBoxType.UpDown)
         {
            ComboBox cb = new ComboBox();
            foreach (string s in list)
            {
               cb.Items.Add(s);
            }
            cb.DropDownStyle = kind.HintType == TextBoxType.Custom ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            int max = GetCBEditTextMaxLength(tag);
            if (max > 0 && cb.DropDownStyle == ComboBoxStyle.DropDown)
            {
               cb.MaxLength = max;
            }
            cb.Text = text;
            int sel = cb.Items.IndexOf(text);
            if (sel >= 0)
            {
               cb.SelectedIndex = sel;
            }
            cb.SelectionChangeCommitted += delegate { CommitEdit(); };
            editor = cb;
         }
         else if (kind.HintType == TextBoxType.UpDown)
         {
            NumericUpDown ud = new NumericUpDown();
            ud.Maximum = decimal.MaxValue;
            ud.Minimum = decimal.MinValue;
            decimal d;
            if (decimal.TryParse(text, out d))
            {
               ud.Value = d;
            }
            editor = ud;
         }
         else
         {
            TextBox tb = new TextBox();
            int max = GetEditTextMaxLength(tag);
            tb.MaxLength = max > 0 ? max : 32767;
            tb.Text = text;
            if (kind.HintType == TextBoxType.Numeric || kind.HintType == TextBoxType.kDigit
                || kind.HintType == TextBoxType.kInteger)
            {
               tb.KeyPress += delegate(object s, KeyPressEventArgs ke)
               {
                  if (!char.IsControl(ke.KeyChar) && !char.IsDigit(ke.KeyChar))
                  {
                     ke.Handled = true;
                  }
               };
            }
            tb.SelectAll();
            editor = tb;
         }
         editor.Font = Font;
         editor.Bounds = new Rectangle(bounds.Left, bounds.Top, Math.Max(bounds.Width, 20), Math.Max(bounds.Height, editor.PreferredSize.Height));
         editor.KeyDown += OnEditorKeyDown;
         editor.LostFocus += delegate { CommitEdit(); };
         mEditItem = item;
         mEditColumn = col;
         mEditor = editor;
         Controls.Add(editor);
         editor.Focus();
      }

      private object GetCellTag(ListViewItem item, int col)
      {
         ObjectEx obj = col < item.SubItems.Count ? GetObject(item.SubItems[col]) : null;
         if (obj != null && obj.SubItemTag != null)
         {
            return obj.SubItemTag;
         }
         return GetColumnHeaderTag(col);
      }

      private void OnEditorKeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Enter)
         {
            e.Handled = true;
            CommitEdit();
         }
         else if (e.KeyCode == Keys.Escape)
         {
            e.Handled = true;
            EscapeEdit = true;
            try
            {
               CancelEdit();
            }
            finally
            {
               EscapeEdit = false;
            }
         }
      }

      /// <summary>Ends an open in-place edit by keeping its text, as Enter does; nothing without one.</summary>
      public void FinishPendingInlineEditing()
      {
         CommitEdit();
      }

      /// <summary>Closes the open editor without keeping its text.</summary>
      public void CancelEdit()
      {
         if (mEditor == null || mEditClosing)
         {
            return;
         }
         mEditClosing = true;
         try
         {
            Control editor = mEditor;
            mEditor = null;
            mEditItem = null;
            mEditColumn = -1;
            Controls.Remove(editor);
            editor.Dispose();
            Focus();
         }
         finally
         {
            mEditClosing = false;
         }
      }

      private void CommitEdit()
      {
         if (mEditor == null || mEditClosing)
         {
            return;
         }
         ListViewItem item = mEditItem;
         int col = mEditColumn;
         string text = mEditor is NumericUpDown ? ((NumericUpDown)mEditor).Value.ToString(CultureInfo.CurrentCulture) : mEditor.Text;
         ListViewItem.ListViewSubItem sub = EnsureSubItem(item, col);
         object tag = GetCellTag(item, col);
         CancelEdit();
         if (text == sub.Text)
         {
            return;
         }

         LabelEditEventArgsEx args = new LabelEditEventArgsEx(item, sub, text, tag);
         ListViewEditEventHandler validate = ValidateEditValue;
         if (validate != null)
         {
            validate(this, args);
            if (args.CancelEdit)
            {
               return;
            }
         }
         text = args.Label;
         ColumnHeaderEx header = GetColumnHeaderEx(col);
         if (header != null && header.ValidateValue && !ValidateValue(item, tag, ref text))
         {
            return;
         }
         if (header != null && !header.AllowDuplicateText && DuplicateText(text, col))
         {
            return;
         }
         // A list that takes the edit but sets EscapeEdit (its change was refused) keeps the old text.
         if (!OnEndEdit(item, text, tag) || EscapeEdit)
         {
            EscapeEdit = false;
            return;
         }
         TextObject obj = GetObject(sub) as TextObject;
         if (obj != null)
         {
            int i = obj.TextList.IndexOf(text);
            if (obj.TextList.Count > 1 && i >= 0)
            {
               obj.MultiLineIndex = i;
            }
            else if (obj.TextList.Count > 0)
            {
               obj.TextList[obj.MultiLineIndex >= 0 && obj.MultiLineIndex < obj.TextList.Count ? obj.MultiLineIndex : 0] = text;
            }
            else
            {
               obj.TextList.Add(text);
            }
         }
         sub.Text = text;
         args.Label = text;
         ListViewEditEventHandler end = EndEdit;
         if (end != null)
         {
            end(this, args);
         }
      }

      /// <summary>Asked before an edit opens; false keeps it closed.</summary>
      public virtual bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag)
      {
         return true;
      }

      /// <summary>Asked when an edit is committed; false keeps the old text.</summary>
      public virtual bool OnEndEdit(ListViewItem item, string text, object tag)
      {
         return true;
      }

      /// <summary>Checks and may correct an edited value; false keeps the old text.</summary>
      public virtual bool ValidateValue(ListViewItem item, object tag, ref string text)
      {
         return true;
      }

      /// <summary>Longest text the editor for tag accepts.</summary>
      public virtual int GetEditTextMaxLength(object tag)
      {
         return MaxLengthInlineEditing;
      }

      /// <summary>Longest text the combo editor for tag accepts.</summary>
      public virtual int GetCBEditTextMaxLength(object tag)
      {
         return MaxLengthInlineEditing;
      }

      /// <summary>Choices the editor for tag offers, or null.</summary>
      public virtual StringCollection GetDefaultList(object tag)
      {
         return null;
      }

      /// <summary>Lets a list change the text the editor for tag starts with.</summary>
      public virtual void GetEditDisplayText(object tag, ref string text)
      {
      }

      /// <summary>Lets a list change the text and choices the editor for tag starts with.</summary>
      public virtual void GetEditDisplayText(object tag, ref string text, ref StringCollection list)
      {
      }

      /// <summary>Whether another row already has text name in column index; tells the user if so.</summary>
      public virtual bool DuplicateText(string name, int index)
      {
         foreach (ListViewItem item in Items)
         {
            if (item != mEditItem && string.Equals(GetColumnText(item, index), name, StringComparison.CurrentCultureIgnoreCase))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>Raises BeforeInlineEditHint.</summary>
      protected virtual void OnBeforeInlineEditHint(object sender, BeforeInlineEditHintEventArgs e)
      {
         if (!CanEdit(e.Item, e.Index))
         {
            e.Cancel = true;
         }
         EventHandler<BeforeInlineEditHintEventArgs> handler = BeforeInlineEditHint;
         if (handler != null)
         {
            handler(sender, e);
         }
      }

      /// <summary>Raises BeforeInlineEditHintType.</summary>
      protected virtual void OnBeforeInlineEditHintType(object sender, BeforeInlineEditHintTypeEventArgs e)
      {
         EventHandler<BeforeInlineEditHintTypeEventArgs> handler = BeforeInlineEditHintType;
         if (handler != null)
         {
            handler(sender, e);
         }
      }

      /// <summary>Edits the selected row's rename column; false when nothing can be renamed.</summary>
      public bool DoRename()
      {
         if (!EnableRename || SelectedItems.Count != 1)
         {
            return false;
         }
         int col = EnableSubitemSelection && SubitemSelectionIndex >= 0 ? SubitemSelectionIndex
            : (DefaultInlineEditColumnIndex >= 0 ? DefaultInlineEditColumnIndex : 0);
         ListViewItem item = SelectedItems[0];
         if (!CanEdit(item, col))
         {
            return false;
         }
         CreateTextBox(item, col);
         return true;
      }

      /// <summary>Removes the selected rows when deleting is on; false when nothing was removed.</summary>
      public virtual bool DoDelete()
      {
         if (!EnableDelete || SelectedItems.Count == 0)
         {
            return false;
         }
         foreach (ListViewItem item in SelectedItems.Copy())
         {
            if (CanRemoveItem(item))
            {
               RemoveItem(item, true);
            }
         }
         return true;
      }

      /// <summary>Asks the owner to refresh the rows.</summary>
      public virtual void DoRefresh()
      {
         DoRefreshEventHandler handler = DoRefreshList;
         if (handler != null)
         {
            handler(this);
         }
      }

      /// <summary>Handles the list's keys (F2 rename, Delete, Ctrl+A); true when handled.</summary>
      public bool DoProcessKey(Keys keyData)
      {
         if (mEditor != null)
         {
            return false;
         }
         switch (keyData)
         {
            case Keys.F2:
               return DoRename();
            case Keys.Delete:
               return DoDelete();
            case Keys.F5:
               DoRefresh();
               return true;
            case Keys.Control | Keys.A:
               if (!MultiSelect)
               {
                  return false;
               }
               BeginUpdate();
               foreach (ListViewItem item in Items)
               {
                  item.Selected = true;
               }
               EndUpdate();
               return true;
         }
         return false;
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         if (!e.Handled && DoProcessKey(e.KeyData))
         {
            e.Handled = true;
            return;
         }
         if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && BeforeSelect != null && FocusedItem != null)
         {
            int next = FocusedItem.Index + (e.KeyCode == Keys.Up ? -1 : 1);
            if (next >= 0 && next < Items.Count && RaiseBeforeSelect(Items[next]))
            {
               e.Handled = true;
               return;
            }
         }
         base.OnKeyDown(e);
      }

      /// <summary>Shows a message to the user (through DisplayMsg, or a message box).</summary>
      public void DoDisplayMessage(string message)
      {
         DisplayMessageEventHandler handler = DisplayMsg;
         if (handler != null)
         {
            DisplayMessageEventArgs args = new DisplayMessageEventArgs(message);
            handler(this, args);
            return;
         }
         MessageBox.Show(this, message, FindForm() != null ? FindForm().Text : string.Empty,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // ==================================================================== menus and mouse

      /// <summary>Shows the menu for a row at pt, a screen point; lists with menus override it.</summary>
      public virtual void DoContextMenu(ListViewItem item, Point pt)
      {
         if (ContextMenu != null)
         {
            ContextMenu.Show(this, PointToClient(pt));
         }
      }

      /// <summary>Shows the menu for the empty area; lists with menus override it.</summary>
      public virtual void DoDefaultContextMenu(Point pt)
      {
         if (ContextMenu != null)
         {
            ContextMenu.Show(this, pt);
         }
      }

      /// <summary>Appends the list's own commands (rename, remove, refresh) to menu.</summary>
      public void AddDefaultContextMenu(ContextMenu menu)
      {
         if (menu == null)
         {
            return;
         }
         if (menu.MenuItems.Count > 0 && menu.MenuItems[menu.MenuItems.Count - 1].Text != "-")
         {
            menu.MenuItems.Add("-");
         }
         MenuItem rename = new MenuItem("Rename", delegate { DoRename(); });
         rename.Enabled = EnableRename && SelectedItems.Count == 1;
         menu.MenuItems.Add(rename);
         MenuItem remove = new MenuItem("Remove", delegate { DoDelete(); });
         remove.Enabled = EnableDelete && SelectedItems.Count > 0;
         menu.MenuItems.Add(remove);
         menu.MenuItems.Add(new MenuItem("Refresh", delegate { DoRefresh(); }));
      }

      /// <summary>Appends one checked entry per column to menu, to hide and show columns.</summary>
      public void AddColumnContextMenu(ContextMenu menu)
      {
         if (menu == null)
         {
            return;
         }
         if (menu.MenuItems.Count > 0)
         {
            menu.MenuItems.Add("-");
         }
         for (int i = 0; i < Columns.Count; i++)
         {
            int index = i;
            MenuItem mi = new MenuItem(Columns[i].Text, delegate { HideColumn(index, !ColumnHidden(index)); });
            mi.Checked = !ColumnHidden(i);
            mi.Enabled = i != 0;
            menu.MenuItems.Add(mi);
         }
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         ListViewItem item = DoGetItemAt(e.X, e.Y);
         if (e.Button == MouseButtons.Left && item != null && !item.Selected && RaiseBeforeSelect(item))
         {
            return;
         }
         if (e.Button == MouseButtons.Right && ChangeSelectionOnRightClick && item != null && !item.Selected)
         {
            if (RaiseBeforeSelect(item))
            {
               return;
            }
            RemoveSelections(item, true);
            item.Selected = true;
         }
         base.OnMouseDown(e);
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);
         ListViewHitTestInfo hit = ClientRectangle.Contains(e.Location) ? HitTest(e.X, e.Y) : null;
         if (e.Button == MouseButtons.Right)
         {
            ListViewItem item = hit != null ? hit.Item : null;
            ContextMenuEventArgs args = new ContextMenuEventArgs(item, e.Location);
            ContextMenuEventHandler handler = ShowingContextMenu;
            if (handler != null)
            {
               handler(this, args);
            }
            if (args.Cancel || !EnableContextMenu)
            {
               return;
            }
            if (item != null && !IsCategoryItem(item))
            {
               // The cell right-clicked is the selected cell, as a left click makes it.
               if (EnableSubitemSelection && hit.SubItem != null)
               {
                  SubitemSelectionIndex = item.SubItems.IndexOf(hit.SubItem);
               }
               // A row's menu gets the point on the screen (the inventory menus take it so).
               DoContextMenu(item, PointToScreen(e.Location));
            }
            else
            {
               DoDefaultContextMenu(e.Location);
            }
            return;
         }
         if (e.Button != MouseButtons.Left || hit == null || hit.Item == null || hit.SubItem == null)
         {
            return;
         }
         int col = hit.Item.SubItems.IndexOf(hit.SubItem);
         if (EnableSubitemSelection)
         {
            SubitemSelectionIndex = col;
         }
         ObjectEx obj = GetObject(hit.SubItem);
         if (obj == null || obj.Disabled)
         {
            return;
         }
         Rectangle bounds = col == 0 ? hit.Item.GetBounds(ItemBoundsPortion.Entire) : hit.SubItem.Bounds;
         if (obj is ImageObject)
         {
            obj.OnClick(e.Location, bounds);
            return;
         }
         LinkObject link = obj as LinkObject;
         ColumnHeaderEx header = GetColumnHeaderEx(col);
         // A cell given a link value is a link, whatever its column's LinkLabel.
         if (link != null && link.IsLink && header != null)
         {
            OnLinkLabelClicked(link);
         }
         else if (header != null && (header.TextBoxType == TextBoxType.ComboBox || header.TextBoxType == TextBoxType.DropDownList || header.TextBoxType == TextBoxType.dropDownList)
                  && CanEdit(hit.Item, col))
         {
            // A value picked from a list is changed by clicking it.
            CreateTextBox(hit.Item, col);
         }
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);
         // Under Mono, HitTest throws for a point outside the list (a moved or captured mouse).
         ListViewHitTestInfo hit = ClientRectangle.Contains(e.Location) ? HitTest(e.X, e.Y) : null;
         Cursor want = Cursors.Default;
         if (hit != null && hit.Item != null && hit.SubItem != null)
         {
            int col = hit.Item.SubItems.IndexOf(hit.SubItem);
            LinkObject link = GetObject(hit.SubItem) as LinkObject;
            ColumnHeaderEx header = GetColumnHeaderEx(col);
            if (link != null && link.IsLink && !link.Disabled && header != null)
            {
               want = Cursors.Hand;
            }
         }
         if (Cursor != want)
         {
            Cursor = want;
         }
      }

      private bool RaiseBeforeSelect(ListViewItem next)
      {
         ListViewCancelEventHandler handler = BeforeSelect;
         if (handler == null)
         {
            return false;
         }
         ListViewCancelEventArgs args = new ListViewCancelEventArgs(FocusedItem, next);
         handler(this, args);
         return args.Cancel;
      }

      /// <summary>Called when a link cell is clicked.</summary>
      protected virtual void OnLinkLabelClicked(LinkObject linkObject)
      {
      }

      /// <summary>Called when the focused row changes.</summary>
      protected virtual void OnAfterSelectionChanged(object sender, ListViewEventArgs e)
      {
      }

      protected override void OnSelectedIndexChanged(EventArgs e)
      {
         base.OnSelectedIndexChanged(e);
         // The view holding the list hears of the new selection (the inventory view's toolbars
         // follow it).
         ViewEx view = EvteTo.CustomControls.Util.ViewA.GetParent(this);
         if (view != null)
         {
            view.DoContentChanged(this, "selection");
         }
         ListViewItem focused = SelectedItems.Count > 0 ? (FocusedItem != null && FocusedItem.Selected ? FocusedItem : SelectedItems[0]) : null;
         if (focused != mLastFocused)
         {
            mLastFocused = focused;
            OnAfterSelectionChanged(this, new ListViewEventArgs(focused));
         }
      }

      /// <summary>Called when the user starts dragging rows.</summary>
      public virtual void DoItemDrag(object sender, ItemDragEventArgs e)
      {
         if (!EnableDrag)
         {
            return;
         }
         ArrayList tags = GetSelection();
         if (tags.Count > 0)
         {
            DoDragDrop(new DataObject(typeof(ArrayList).FullName, tags), DragDropEffects.Copy | DragDropEffects.Move);
         }
      }

      protected override void OnItemDrag(ItemDragEventArgs e)
      {
         base.OnItemDrag(e);
         DoItemDrag(this, e);
      }

      /// <summary>Turns cell selection off.</summary>
      protected virtual void DisableSubitemSelection()
      {
         EnableSubitemSelection = false;
         SubitemSelectionIndex = -1;
         Invalidate();
      }

      /// <summary>Tells the list which border of its view the mouse sizes.</summary>
      public virtual void SetHitTestSizing(HitTestSizing hitTest)
      {
         if (hitTest != HitTestSizing.None)
         {
            CancelEdit();
         }
      }

      // ==================================================================== redraw

      /// <summary>0 stops drawing, 1 starts it again and redraws.</summary>
      public void SetRedraw(int redraw)
      {
         if (!EnableSetRedraw)
         {
            return;
         }
         if (redraw == 0)
         {
            if (mRedrawSuspended++ == 0)
            {
               BeginUpdate();
            }
         }
         else if (mRedrawSuspended > 0)
         {
            if (--mRedrawSuspended == 0)
            {
               EndUpdate();
               Invalidate();
            }
         }
      }

      public void StopDraw()
      {
         BeginUpdate();
      }

      public void ResumeDraw()
      {
         EndUpdate();
      }

      public void DisablePaint()
      {
         BeginUpdate();
      }

      public void EnablePaint()
      {
         EndUpdate();
      }

      protected override void OnVisibleChanged(EventArgs e)
      {
         base.OnVisibleChanged(e);
         // Mono lays a hidden list out with its rows over its header; laid out again once shown (EndUpdate does so), the header is back on top.
         if (Visible && mRedrawSuspended == 0) EndUpdate();
      }

      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);
         // The saved column layout comes back when the list first shows.
         mReadingHeaderProp = true;
         try
         {
            GetHeaderProp();
         }
         finally
         {
            mReadingHeaderProp = false;
         }
         if (mSortColumn >= 0 && mSortOrder != SortOrder.None)
         {
            Sort();
         }
      }

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         FitLastColumn();
         CheckHScrollBar();
      }

      protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
      {
         base.OnColumnWidthChanged(e);
         CheckHScrollBar();
         // A column the user sized is saved at once when the list saves on change.
         if (SavePropWhenModified && IsHandleCreated && !mReadingHeaderProp && !mFitting)
         {
            SaveHeaderProp();
         }
      }

      private bool mReadingHeaderProp;

      private bool mFitting;

      private void FitLastColumn()
      {
         if (!AutoSizeLastCol || Columns.Count == 0 || mFitting)
         {
            return;
         }
         mFitting = true;
         try
         {
            int used = 0;
            for (int i = 0; i < Columns.Count - 1; i++)
            {
               used += Columns[i].Width;
            }
            int rest = ClientSize.Width - used;
            if (rest > 20)
            {
               Columns[Columns.Count - 1].Width = rest;
            }
         }
         finally
         {
            mFitting = false;
         }
      }

      private void CheckHScrollBar()
      {
         int total = 0;
         foreach (ColumnHeader col in Columns)
         {
            total += col.Width;
         }
         bool visible = View == View.Details && total > ClientSize.Width;
         if (visible != mHScrollVisible)
         {
            mHScrollVisible = visible;
            HScrollBarVisibleChangedEventHandler handler = HScrollBarVisibleChanged;
            if (handler != null)
            {
               handler();
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && SavePropWhenDestroyed)
         {
            SaveProp();
         }
         base.Dispose(disposing);
      }

      // ==================================================================== drawing

      protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
      {
         e.DrawDefault = true;
         base.OnDrawColumnHeader(e);
      }

      protected override void OnDrawItem(DrawListViewItemEventArgs e)
      {
         e.DrawDefault = View != View.Details;
         base.OnDrawItem(e);
      }

      protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
      {
         base.OnDrawSubItem(e);
         if (e.Item == null || e.SubItem == null)
         {
            e.DrawDefault = true;
            return;
         }
         DoDrawSubItem(e.Graphics, e.Item, e.Item.Bounds, e.SubItem, e.Bounds, e.ColumnIndex, e.Item.IndentCount * 16);
      }

      /// <summary>Draws one cell: background, then its object or its text.</summary>
      protected virtual void DoDrawSubItem(Graphics g, ListViewItem item, Rectangle rcItem,
         ListViewItem.ListViewSubItem subItem, Rectangle rcSubItem, int col, int offsetItem)
      {
         bool selected = item.Selected && (FullRowSelect || col == 0);
         Color back = selected ? (Focused ? SystemColors.Highlight : SystemColors.Control) : item.BackColor;
         using (SolidBrush brush = new SolidBrush(back))
         {
            g.FillRectangle(brush, rcSubItem);
         }
         Rectangle rc = rcSubItem;
         if (col == 0 && offsetItem > 0)
         {
            rc = new Rectangle(rc.Left + offsetItem, rc.Top, Math.Max(0, rc.Width - offsetItem), rc.Height);
         }
         ObjectEx obj = GetObject(subItem);
         ItemInfo rowInfo = item.Tag as ItemInfo;
         ObjectEx.ItemInfo ii = new ObjectEx.ItemInfo();
         ii.Item = item;
         ii.Bounds = rcItem;
         ii.Selected = selected;
         ii.Focused = item.Focused;
         ii.Font = RowFont(item, rowInfo, col);
         ii.ForeColor = RowColor(item, rowInfo, obj, selected);
         ii.BackColor = back;
         ColumnHeaderEx header = GetColumnHeaderEx(col);
         ObjectEx.SubitemInfo si = new ObjectEx.SubitemInfo();
         si.SubItem = subItem;
         si.Column = col;
         si.Bounds = rc;
         si.Style = header != null ? header.ColumnStyle : ColumnStyle.Text;
         if (obj != null)
         {
            DoDrawObject(g, obj, ii, si, item);
         }
         else if (rowInfo != null && (rowInfo.IsCategory || rowInfo.Style == ItemStyle.Category)
            && (col == 0 || subItem.Text.Length == 0) && GetObject(item.SubItems[0]) == null)
         {
            // A category row's name runs on across its empty cells, each cell drawing its part.
            int width = 0;
            foreach (ColumnHeader c in Columns) width += c.Width;
            Region clip = g.Clip;
            g.SetClip(rcSubItem, System.Drawing.Drawing2D.CombineMode.Intersect);
            DoDrawString(g, item.Text, new Rectangle(rcItem.Left + offsetItem, rcSubItem.Top, width - offsetItem, rcSubItem.Height),
               ColumnStyle.Text, ii.ForeColor, 0, item);
            g.Clip = clip;
         }
         else
         {
            int image = col == 0 ? item.ImageIndex : -1;
            rc = DrawCellImage(g, rc, header, image, col == 0 && SmallImageList != null);
            DoDrawString(g, subItem.Text, rc, si.Style, ii.ForeColor, col, item);
         }
         if (GridLines)
         {
            using (Pen pen = new Pen(SystemColors.ControlLight))
            {
               g.DrawLine(pen, rcSubItem.Left, rcSubItem.Bottom - 1, rcSubItem.Right, rcSubItem.Bottom - 1);
               g.DrawLine(pen, rcSubItem.Right - 1, rcSubItem.Top, rcSubItem.Right - 1, rcSubItem.Bottom);
            }
         }
      }

      private Font RowFont(ListViewItem item, ItemInfo info, int col)
      {
         ColumnHeaderEx header = GetColumnHeaderEx(col);
         Font font = header != null && header.Font != null ? header.Font : item.Font;
         if (info != null && (info.IsCategory || info.Style == ItemStyle.Category || info.Style == ItemStyle.Bold))
         {
            font = CategoryFont ?? font;
         }
         return font;
      }

      private Color RowColor(ListViewItem item, ItemInfo info, ObjectEx obj, bool selected)
      {
         if (selected && Focused)
         {
            return SystemColors.HighlightText;
         }
         if (obj != null && obj.Disabled)
         {
            return SystemColors.GrayText;
         }
         if (info != null)
         {
            switch (info.Style)
            {
               case ItemStyle.Red:
               case ItemStyle.Error:
               case ItemStyle.Alert:
                  return Color.Red;
               case ItemStyle.Gray:
               case ItemStyle.Orphaned:
                  return SystemColors.GrayText;
               case ItemStyle.LINK:
                  return Color.Blue;
            }
         }
         return item.ForeColor;
      }

      private Rectangle DrawCellImage(Graphics g, Rectangle rc, ColumnHeaderEx header, int imageIndex, bool useListImages)
      {
         if (imageIndex < 0)
         {
            return rc;
         }
         Image image = null;
         if (header != null)
         {
            image = header.GetImage(imageIndex);
         }
         if (image == null && useListImages && SmallImageList != null && imageIndex < SmallImageList.Images.Count)
         {
            image = SmallImageList.Images[imageIndex];
         }
         if (image == null)
         {
            return rc;
         }
         int offset = header != null ? header.ImageOffset : 2;
         int h = Math.Min(image.Height, rc.Height);
         int w = image.Height > 0 ? image.Width * h / image.Height : image.Width;
         g.DrawImage(image, new Rectangle(rc.Left + offset, rc.Top + (rc.Height - h) / 2, w, h));
         int used = offset + w + 2;
         return new Rectangle(rc.Left + used, rc.Top, Math.Max(0, rc.Width - used), rc.Height);
      }

      /// <summary>Draws a cell's object: image, then text, or a bar for meters and progress.</summary>
      public virtual void DoDrawObject(Graphics g, ObjectEx obj, ObjectEx.ItemInfo itemInfo,
         ObjectEx.SubitemInfo subitemInfo, ListViewItem item)
      {
         ColumnHeaderEx header = obj.Tag as ColumnHeaderEx;
         Rectangle rc = subitemInfo.Bounds;
         MeterObject meter = obj as MeterObject;
         ProgressObject progress = obj as ProgressObject;
         if (meter != null)
         {
            DrawBar(g, rc, meter.TotalRange > 0 ? Math.Max(0, Math.Min(1f, meter.Level / (float)meter.TotalRange)) : 0f,
               null, itemInfo.ForeColor);
            return;
         }
         ImageObject check = obj as ImageObject;
         if (check != null && check.CanToggle)
         {
            // A toggling image is a check box (image 0 clear, 1 ticked), drawn as one: its art is blank here.
            // It fills its narrow column, so a child row's indent does not push it out.
            ControlPaint.DrawCheckBox(g, (subitemInfo.Column == 0 ? itemInfo.Bounds.Left : rc.Left) + 2, rc.Top + (rc.Height - 13) / 2, 13, 13,
               check.ImageIndex > 0 ? System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Flat
               : System.Windows.Forms.ButtonState.Flat);
            return;
         }
         rc = DrawCellImage(g, rc, header, obj.ImageIndex, subitemInfo.Column == 0);
         if (progress != null && progress.Level >= 0)
         {
            DrawBar(g, rc, Math.Max(0, Math.Min(100, progress.Level)) / 100f,
               progress.Level.ToString(CultureInfo.InvariantCulture) + "%", itemInfo.ForeColor);
            return;
         }
         if (obj is ImageObject)
         {
            return;
         }
         Color color = itemInfo.ForeColor;
         LinkObject link = obj as LinkObject;
         if (link != null && link.IsLink && header != null && !obj.Disabled && !itemInfo.Selected)
         {
            color = header.LinkColor;
         }
         DoDrawString(g, obj.DisplayText, rc, subitemInfo.Style, color, subitemInfo.Column, item);
      }

      private void DrawBar(Graphics g, Rectangle rc, float fraction, string text, Color textColor)
      {
         Rectangle bar = new Rectangle(rc.Left + 2, rc.Top + 3, Math.Max(0, rc.Width - 5), Math.Max(0, rc.Height - 7));
         if (bar.Width <= 0 || bar.Height <= 0)
         {
            return;
         }
         g.FillRectangle(SystemBrushes.Window, bar);
         Rectangle fill = new Rectangle(bar.Left, bar.Top, (int)(bar.Width * fraction), bar.Height);
         using (SolidBrush brush = new SolidBrush(Color.FromArgb(80, 136, 184)))
         {
            g.FillRectangle(brush, fill);
         }
         g.DrawRectangle(SystemPens.ControlDark, bar);
         if (text != null)
         {
            TextRenderer.DrawText(g, text, Font, bar, textColor,
               TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
         }
      }

      /// <summary>Draws the text of a cell; numbers are right-aligned.</summary>
      protected virtual void DoDrawString(Graphics g, string text, Rectangle rc, ColumnStyle columnStyle,
         Color color, int index, ListViewItem item)
      {
         if (string.IsNullOrEmpty(text) || rc.Width <= 0)
         {
            return;
         }
         TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
            | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
         const ColumnStyle right = ColumnStyle.Numeric | ColumnStyle.Number | ColumnStyle.Integer
            | ColumnStyle.Right | ColumnStyle.RightText | ColumnStyle.NumericText;
         if ((columnStyle & right) != 0)
         {
            flags |= TextFormatFlags.Right;
         }
         ColumnHeaderEx header = GetColumnHeaderEx(index);
         ItemInfo info = item != null ? item.Tag as ItemInfo : null;
         Font font = item != null ? RowFont(item, info, index) : Font;
         Rectangle inner = new Rectangle(rc.Left + 2, rc.Top, Math.Max(0, rc.Width - 4), rc.Height);
         TextRenderer.DrawText(g, text, font, inner, color, flags);
      }
   }

   /// <summary>Small store of UI settings in the current user's registry.</summary>
   internal static class RegistryStore
   {
      public static void Write(string key, string subKey, string name, string value)
      {
         try
         {
            using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Path(key, subKey)))
            {
               if (k != null)
               {
                  k.SetValue(name, value ?? string.Empty);
               }
            }
         }
         catch (Exception)
         {
            // Settings are a convenience: a registry that cannot be written keeps the defaults.
         }
      }

      public static string Read(string key, string subKey, string name)
      {
         try
         {
            using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Path(key, subKey)))
            {
               return k != null ? k.GetValue(name) as string : null;
            }
         }
         catch (Exception)
         {
            return null;
         }
      }

      private static string Path(string key, string subKey)
      {
         return string.IsNullOrEmpty(subKey) ? key : key + "\\" + subKey;
      }
   }

   internal static class ListViewCollectionExtensions
   {
      /// <summary>Copy of the selected rows, safe to change the selection while walking it.</summary>
      public static ListViewItem[] Copy(this ListView.SelectedListViewItemCollection items)
      {
         ListViewItem[] copy = new ListViewItem[items.Count];
         items.CopyTo(copy, 0);
         return copy;
      }
   }
}
