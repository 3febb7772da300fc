namespace VpxClientCommon
{
   using System.Windows.Forms;

   /// <summary>
   /// A list entry made of a text and an image, with the caller's tag. A list row converts to one,
   /// so code can read the selected row as a TextImageItem.
   /// </summary>
   public class TextImageItem
   {
      #region Fields

      private string mText;
      private int    mImageIndex;
      private object mTag;

      #endregion

      #region Constructors

      public TextImageItem(string text, int imageIndex)
         : this(text, imageIndex, null)
      {
      }

      public TextImageItem(string text, int imageIndex, object tag)
      {
         mText = text;
         mImageIndex = imageIndex;
         mTag = tag;
      }

      #endregion

      #region Properties

      public string Text
      {
         get { return mText; }
         set { mText = value; }
      }

      public int ImageIndex
      {
         get { return mImageIndex; }
         set { mImageIndex = value; }
      }

      public object Tag
      {
         get { return mTag; }
         set { mTag = value; }
      }

      #endregion

      /// <summary>The text, image and tag of a list row.</summary>
      public static implicit operator TextImageItem(ListViewItem item)
      {
         return item == null ? null : new TextImageItem(item.Text, item.ImageIndex, item.Tag);
      }

      public override string ToString()
      {
         return mText;
      }
   }
}
