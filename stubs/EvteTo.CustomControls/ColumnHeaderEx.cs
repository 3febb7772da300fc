// Stand-in for the outside control library, written from its callers: the column header of a ListViewEx.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>
   /// Column of a ListViewEx: how its cells are drawn, sorted and edited, and the images its
   /// cells pick from by index.
   /// </summary>
   public class ColumnHeaderEx : ColumnHeader
   {
      private readonly List<Image> mAddedImages = new List<Image>();
      private int mWidthEx;
      private bool mHidden;
      private int mWidthBeforeHide;
      private Font mFont;

      public ColumnHeaderEx()
      {
         ColumnStyle = ColumnStyle.Text;
         CanSort = true;
         CanResize = true;
         CanDrag = true;
         AllowDuplicateText = true;
         ColumnImageCount = 1;
         ColumnImageCountEx = 1;
         CollapseExpandImageCount = 1;
         CheckBoxImageCount = 1;
         RadioButtonImageCount = 1;
         HdrColumnImageCount = 1;
         HdrImageIndex = -1;
         ImageOffset = 4;
         LinkColor = Color.Blue;
         LinkBehavior = LinkBehavior.HoverUnderline;
         SortOrder = SortOrder.None;
         TextBoxType = TextBoxType.Normal;
         TransparentColor = Color.Empty;
         CheckBoxState = CheckBoxState.None;
      }

      public ColumnHeaderEx(string text, int width) : this()
      {
         Text = text;
         WidthEx = width;
      }

      // ---- drawing of the cells ----

      /// <summary>How the cells of the column are drawn and compared.</summary>
      public ColumnStyle ColumnStyle { get; set; }

      /// <summary>Strip of ColumnImageCount images the cells pick from by ImageIndex.</summary>
      public Bitmap ColumnImage { get; set; }
      public int ColumnImageCount { get; set; }

      /// <summary>Second strip of images, drawn after the first.</summary>
      public Bitmap ColumnImageEx { get; set; }
      public int ColumnImageCountEx { get; set; }

      /// <summary>Colour of the image strips drawn as transparent.</summary>
      public Color TransparentColor { get; set; }

      /// <summary>Gap in pixels before an image in a cell.</summary>
      public int ImageOffset { get; set; }

      public bool AntiAliasedText { get; set; }
      public bool IntegralHeight { get; set; }
      public bool HasMultiLineText { get; set; }

      /// <summary>Cells are drawn as links.</summary>
      public bool LinkLabel { get; set; }
      public Color LinkColor { get; set; }
      public LinkBehavior LinkBehavior { get; set; }

      // ---- header ----

      /// <summary>Image drawn in the header itself.</summary>
      public Bitmap HeaderImage { get; set; }
      public int HdrColumnImageCount { get; set; }
      public int HdrImageIndex { get; set; }

      // ---- tree, check box and radio images ----

      public bool CanCollapseExpand { get; set; }
      public Bitmap CollapseExpandImage { get; set; }
      public int CollapseExpandImageCount { get; set; }
      public Color CollapseExpandTransparentColor { get; set; }

      public bool HasCheckBox { get; set; }
      public Bitmap CheckBoxImage { get; set; }
      public int CheckBoxImageCount { get; set; }
      public Color CheckBoxTransparentColor { get; set; }
      public CheckBoxState CheckBoxState { get; set; }

      public bool HasRadioButton { get; set; }
      public Bitmap RadioButtonImage { get; set; }
      public int RadioButtonImageCount { get; set; }
      public Color RadioButtonTransparentColor { get; set; }

      // ---- behaviour ----

      /// <summary>Clicking the header sorts the list by this column.</summary>
      public bool CanSort { get; set; }

      /// <summary>Current sort direction of this column.</summary>
      public SortOrder SortOrder { get; set; }

      public bool CanResize { get; set; }
      public bool CanDrag { get; set; }

      /// <summary>Cells can be edited in place.</summary>
      public bool CanEdit { get; set; }

      /// <summary>Kind of in-place editor.</summary>
      public TextBoxType TextBoxType { get; set; }

      /// <summary>Edited values go through ListViewEx.ValidateValue.</summary>
      public bool ValidateValue { get; set; }

      /// <summary>Two rows may hold the same text in this column.</summary>
      public bool AllowDuplicateText { get; set; }

      /// <summary>A column the user added (not one of the fixed columns).</summary>
      public bool Custom { get; set; }

      /// <summary>Drawn grey; no editing.</summary>
      public bool Disabled { get; set; }

      /// <summary>A hidden column has width 0 and keeps its width to come back with.</summary>
      public bool Hidden
      {
         get { return mHidden; }
         set
         {
            if (mHidden == value)
            {
               return;
            }
            mHidden = value;
            if (value)
            {
               mWidthBeforeHide = Width > 0 ? Width : mWidthEx;
               Width = 0;
            }
            else
            {
               Width = mWidthBeforeHide > 0 ? mWidthBeforeHide : (mWidthEx > 0 ? mWidthEx : 60);
            }
         }
      }

      /// <summary>Width the column has when shown.</summary>
      public int WidthEx
      {
         get { return mWidthEx; }
         set
         {
            mWidthEx = value;
            if (!mHidden)
            {
               Width = value;
            }
            else
            {
               mWidthBeforeHide = value;
            }
         }
      }

      /// <summary>Font of the cells of this column, or null for the list's font.</summary>
      public Font Font
      {
         get { return mFont; }
      }

      public void SetFont(Font font)
      {
         mFont = font;
         if (ListView != null)
         {
            ListView.Invalidate();
         }
      }

      /// <summary>Appends one image after the strips.</summary>
      public void AddColumnImage(Image image)
      {
         if (image != null)
         {
            mAddedImages.Add(image);
         }
      }

      /// <summary>Number of images a cell can pick from.</summary>
      public int ImageCount
      {
         get
         {
            return StripCount(ColumnImage, ColumnImageCount) + StripCount(ColumnImageEx, ColumnImageCountEx)
               + mAddedImages.Count;
         }
      }

      /// <summary>Image number index, or null.</summary>
      public Image GetImage(int index)
      {
         if (index < 0)
         {
            return null;
         }
         int n = StripCount(ColumnImage, ColumnImageCount);
         if (index < n)
         {
            return Frame(ColumnImage, n, index);
         }
         index -= n;
         n = StripCount(ColumnImageEx, ColumnImageCountEx);
         if (index < n)
         {
            return Frame(ColumnImageEx, n, index);
         }
         index -= n;
         return index < mAddedImages.Count ? mAddedImages[index] : null;
      }

      private static int StripCount(Bitmap strip, int count)
      {
         if (strip == null)
         {
            return 0;
         }
         return count > 0 ? count : 1;
      }

      private readonly Dictionary<Bitmap, Image[]> mFrames = new Dictionary<Bitmap, Image[]>();

      private Image Frame(Bitmap strip, int count, int index)
      {
         Image[] frames;
         if (!mFrames.TryGetValue(strip, out frames) || frames.Length != count)
         {
            frames = new Image[count];
            mFrames[strip] = frames;
         }
         if (frames[index] == null)
         {
            frames[index] = CutFrame(strip, count, index);
         }
         return frames[index];
      }

      private Image CutFrame(Bitmap strip, int count, int index)
      {
         int w = strip.Width / count;
         if (w <= 0)
         {
            return null;
         }
         Bitmap frame = strip.Clone(new Rectangle(w * index, 0, w, strip.Height), strip.PixelFormat);
         if (TransparentColor != Color.Empty)
         {
            frame.MakeTransparent(TransparentColor);
         }
         return frame;
      }
   }

   /// <summary>Ordered set of ColumnHeaderEx, kept beside ListView.Columns.</summary>
   public class ColumnHeaderCollection : IList<ColumnHeaderEx>, IList
   {
      private readonly List<ColumnHeaderEx> mList = new List<ColumnHeaderEx>();

      public ColumnHeaderEx this[int index]
      {
         get { return mList[index]; }
         set { mList[index] = value; }
      }

      object IList.this[int index]
      {
         get { return mList[index]; }
         set { mList[index] = (ColumnHeaderEx)value; }
      }

      public int Count
      {
         get { return mList.Count; }
      }

      public bool IsReadOnly
      {
         get { return false; }
      }

      bool IList.IsFixedSize
      {
         get { return false; }
      }

      object ICollection.SyncRoot
      {
         get { return this; }
      }

      bool ICollection.IsSynchronized
      {
         get { return false; }
      }

      public void Add(ColumnHeaderEx column)
      {
         mList.Add(column);
      }

      int IList.Add(object value)
      {
         mList.Add((ColumnHeaderEx)value);
         return mList.Count - 1;
      }

      public void AddRange(ColumnHeaderEx[] columns)
      {
         mList.AddRange(columns);
      }

      public void Clear()
      {
         mList.Clear();
      }

      public bool Contains(ColumnHeaderEx column)
      {
         return mList.Contains(column);
      }

      bool IList.Contains(object value)
      {
         return mList.Contains(value as ColumnHeaderEx);
      }

      public int IndexOf(ColumnHeaderEx column)
      {
         return mList.IndexOf(column);
      }

      int IList.IndexOf(object value)
      {
         return mList.IndexOf(value as ColumnHeaderEx);
      }

      public void Insert(int index, ColumnHeaderEx column)
      {
         mList.Insert(index, column);
      }

      void IList.Insert(int index, object value)
      {
         mList.Insert(index, (ColumnHeaderEx)value);
      }

      public bool Remove(ColumnHeaderEx column)
      {
         return mList.Remove(column);
      }

      void IList.Remove(object value)
      {
         mList.Remove(value as ColumnHeaderEx);
      }

      public void RemoveAt(int index)
      {
         mList.RemoveAt(index);
      }

      public void CopyTo(ColumnHeaderEx[] array, int arrayIndex)
      {
         mList.CopyTo(array, arrayIndex);
      }

      void ICollection.CopyTo(Array array, int index)
      {
         ((ICollection)mList).CopyTo(array, index);
      }

      public IEnumerator<ColumnHeaderEx> GetEnumerator()
      {
         return mList.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return mList.GetEnumerator();
      }
   }
}
