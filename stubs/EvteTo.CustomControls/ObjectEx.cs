// Stand-in for the outside control library, written from its callers: the objects a ListViewEx keeps behind its rows and cells.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>
   /// What a ListViewEx keeps in ListViewItem.Tag: the caller's tag, an id, a style and the
   /// parent/child links of hierarchical rows.
   /// </summary>
   public class ItemInfo
   {
      private readonly List<ListViewItem> mChildItems = new List<ListViewItem>();

      public ItemInfo()
      {
         Style = ItemStyle.Normal;
         Expanded = true;
      }

      public ItemInfo(object tag) : this()
      {
         Tag = tag;
      }

      /// <summary>The caller's object for this row.</summary>
      public object Tag { get; set; }

      /// <summary>Identity of the row, used to find it again.</summary>
      public object ID { get; set; }

      /// <summary>How the row is drawn.</summary>
      public ItemStyle Style { get; set; }

      /// <summary>Row this row hangs under, or null.</summary>
      public ListViewItem Parent { get; set; }

      /// <summary>True for a category (header) row.</summary>
      public bool IsCategory { get; set; }

      /// <summary>Whether the children are shown.</summary>
      public bool Expanded { get; set; }

      /// <summary>Rows hanging under this row.</summary>
      public List<ListViewItem> ChildItems
      {
         get { return mChildItems; }
      }

      public int ChildItemCount
      {
         get { return mChildItems.Count; }
      }
   }

   /// <summary>
   /// Object drawn in one cell of a ListViewEx. Tag is the cell's column header, SubItemTag the
   /// tag the cell was added with and TagRow the tag of its row.
   /// </summary>
   public class ObjectEx
   {
      /// <summary>Row-level drawing facts handed to DoDrawObject.</summary>
      public class ItemInfo
      {
         public ListViewItem Item;
         public Rectangle Bounds;
         public bool Selected;
         public bool Focused;
         public Font Font;
         public Color ForeColor;
         public Color BackColor;
      }

      /// <summary>Cell-level drawing facts handed to DoDrawObject.</summary>
      public class SubitemInfo
      {
         public ListViewItem.ListViewSubItem SubItem;
         public int Column;
         public Rectangle Bounds;
         public ColumnStyle Style;
      }

      private int mImageIndex = -1;

      internal ListViewEx Owner;
      internal ListViewItem Item;
      internal ListViewItem.ListViewSubItem SubItem;

      /// <summary>Column header of the cell (a ColumnHeaderEx when the list has one).</summary>
      public object Tag { get; set; }

      /// <summary>Tag the cell was added with.</summary>
      public object SubItemTag { get; set; }

      /// <summary>Column of the cell.</summary>
      public int Column { get; internal set; }

      /// <summary>Tag of the row the cell is in.</summary>
      public object TagRow
      {
         get { return Owner != null && Item != null ? Owner.GetItemTag(Item) : null; }
      }

      /// <summary>Index of the row the cell is in, or -1.</summary>
      public int Row
      {
         get { return Item != null ? Item.Index : -1; }
      }

      /// <summary>Image drawn in the cell from the list's small image list, or -1.</summary>
      public int ImageIndex
      {
         get { return mImageIndex; }
         set { mImageIndex = value; }
      }

      /// <summary>A disabled cell is drawn grey and cannot be edited or clicked.</summary>
      public bool Disabled { get; set; }

      /// <summary>Redraws the cell.</summary>
      public virtual void Invalidate()
      {
         if (Owner != null && Item != null && Item.ListView == Owner && SubItem != null)
         {
            try
            {
               Owner.Invalidate(SubItem.Bounds);
            }
            catch (ArgumentException)
            {
               Owner.Invalidate();
            }
         }
      }

      /// <summary>Text the cell shows.</summary>
      public virtual string DisplayText
      {
         get { return SubItem != null ? SubItem.Text : string.Empty; }
      }

      /// <summary>Called when the cell is clicked at a point inside it.</summary>
      internal virtual void OnClick(Point pt, Rectangle bounds)
      {
      }
   }

   /// <summary>Cell whose text can be underlined and clicked like a link.</summary>
   public class LinkObject : ObjectEx
   {
      /// <summary>Value the link stands for (for example an object id).</summary>
      public string LinkLabelText { get; set; }

      /// <summary>Second value the link stands for.</summary>
      public string LinkLabelTextEx { get; set; }

      /// <summary>True when the cell acts as a link.</summary>
      public bool IsLink
      {
         get { return !string.IsNullOrEmpty(LinkLabelText) || !string.IsNullOrEmpty(LinkLabelTextEx); }
      }
   }

   /// <summary>Text cell; the text can be one of a list of choices.</summary>
   public class TextObject : LinkObject
   {
      private readonly StringCollection mTextList = new StringCollection();
      private int mMultiLineIndex;
      private string mListSeen, mCellSeen, mShown;

      public TextObject()
      {
      }

      public TextObject(string text)
      {
         mTextList.Add(text ?? string.Empty);
         // Its cell is made with the same text: a later change of either one shows.
         mListSeen = mCellSeen = mShown = mTextList[0];
      }

      /// <summary>Texts of the cell; the shown one is TextList[MultiLineIndex].</summary>
      public StringCollection TextList
      {
         get { return mTextList; }
      }

      /// <summary>Index in TextList of the text shown.</summary>
      public int MultiLineIndex
      {
         get { return mMultiLineIndex; }
         set { mMultiLineIndex = value; }
      }

      public override string DisplayText
      {
         get
         {
            if (mTextList.Count == 1 && mMultiLineIndex == 0 && SubItem != null)
            {
               // A cell of one text shows what was set last: its text in the list, or the cell's text.
               if (mTextList[0] != mListSeen)
               {
                  mListSeen = mTextList[0];
                  mCellSeen = SubItem.Text;
                  mShown = mListSeen;
               }
               else if (SubItem.Text != mCellSeen)
               {
                  mCellSeen = SubItem.Text;
                  mShown = mCellSeen;
               }
               return mShown;
            }
            if (mMultiLineIndex >= 0 && mMultiLineIndex < mTextList.Count)
            {
               return mTextList[mMultiLineIndex];
            }
            return base.DisplayText;
         }
      }
   }

   /// <summary>Cell that shows only an image, which can toggle on click (a check box).</summary>
   public class ImageObject : ObjectEx
   {
      /// <summary>What a row's image stands for: a plain image, or a check box.</summary>
      public enum ImageTypes { Image, CheckBox }

      private int mToggleCount = 2;

      /// <summary>Whether a click on the image moves it to the next image.</summary>
      public bool CanToggle { get; set; }

      /// <summary>Raised when the image is clicked.</summary>
      public event ImageClickedEventHandler ImageClicked;

      /// <summary>Moves to the next of count images, wrapping to the first.</summary>
      public void ToggleImage(int count)
      {
         if (count <= 0)
         {
            return;
         }
         mToggleCount = count;
         ImageIndex = (ImageIndex + 1) % count;
         if (ImageIndex < 0)
         {
            ImageIndex = 0;
         }
         Invalidate();
      }

      internal override void OnClick(Point pt, Rectangle bounds)
      {
         if (Disabled)
         {
            return;
         }
         if (CanToggle)
         {
            ToggleImage(mToggleCount);
         }
         ImageClickedEventHandler handler = ImageClicked;
         if (handler != null)
         {
            handler(this);
         }
      }
   }

   /// <summary>Cell drawn as a bar filled to Level out of TotalRange.</summary>
   public class MeterObject : ObjectEx
   {
      private int mTotalRange = 100;

      /// <summary>Filled amount.</summary>
      public int Level { get; set; }

      /// <summary>Amount of a full bar.</summary>
      public int TotalRange
      {
         get { return mTotalRange; }
         set { mTotalRange = value; }
      }
   }

   /// <summary>Cell drawn as a progress bar at Level percent; with Level -1 it shows its text.</summary>
   public class ProgressObject : TextObject
   {
      public ProgressObject()
      {
         Level = -1;
      }

      /// <summary>Percent done, or -1 to show the text instead of a bar.</summary>
      public int Level { get; set; }
   }
}
