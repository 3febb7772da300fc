// Stand-in for the outside control library, written from its callers: image buttons of views and toolbars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>
   /// Button drawn from a strip of ImageCount state images (normal, over, pressed, disabled),
   /// with an id, a tooltip and the views it opens when used as a tab.
   /// </summary>
   public class ButtonEx : Button
   {
      private readonly List<ViewIDObject> mViewIDs = new List<ViewIDObject>();
      private readonly List<ImageEx> mImagesEx = new List<ImageEx>();
      private ButtonState mState = ButtonState.Normal;
      private bool mMouseOver;
      private bool mHasText = true;

      public ButtonEx()
      {
         // Button texts are names ("Tasks & Events"): "&" is no mnemonic.
         UseMnemonic = false;
         ImageCount = 1;
         GapBorder = 4;
         HasBorder = true;
         AutoArrange = true;
         BorderColor = SystemColors.ControlDark;
         NormalStateColor = SystemColors.Control;
         DownStateColor = SystemColors.Control;
         TextDisableStateColor = SystemColors.GrayText;
         TextDownStateColor = SystemColors.ControlText;
         TextOverStateColor = SystemColors.ControlText;
         TransparentColor = Color.Empty;
         ID = string.Empty;
         Tooltip = string.Empty;
      }

      /// <summary>Name the owner finds the button by.</summary>
      public string ID { get; set; }

      /// <summary>Tooltip text.</summary>
      public string Tooltip { get; set; }

      /// <summary>State the button is drawn in; Disabled also disables it.</summary>
      public ButtonState State
      {
         get { return mState; }
         set
         {
            mState = value;
            Enabled = value != ButtonState.Disabled && value != ButtonState.Grayed;
            Invalidate();
         }
      }

      /// <summary>Views the button stands for when it is a tab; the first one is opened.</summary>
      public List<ViewIDObject> ViewIDs
      {
         get { return mViewIDs; }
      }

      /// <summary>
      /// Strip of ImageCount images, one per state. A button without text that still has its
      /// default size takes the size of one image.
      /// </summary>
      public Bitmap BackgroundImageEx
      {
         get { return mBackgroundImageEx; }
         set
         {
            mBackgroundImageEx = value;
            if (AutoArrange && value != null && string.IsNullOrEmpty(Text) && Size == DefaultSize)
            {
               Size = new Size(value.Width / Math.Max(1, ImageCount), value.Height);
            }
         }
      }
      private Bitmap mBackgroundImageEx;
      public int ImageCount { get; set; }

      /// <summary>Resource name of the image, when it was loaded by name.</summary>
      public string ImageResid { get; set; }

      public Bitmap DownArrowImage { get; set; }
      public bool DropDownHitTestAll { get; set; }

      public ButtonStyle Style { get; set; }
      public long StyleEx { get; set; }
      public ButtonRgnStyle RgnStyle { get; set; }
      public ButtonTextOptions ButtonTextOptions { get; set; }

      public int GroupID { get; set; }
      public bool HasSeparator { get; set; }
      public bool AcceptButton { get; set; }
      public bool AntiAliasedText { get; set; }
      public bool AutoArrange { get; set; }
      public bool TabStyleButton { get; set; }
      public bool TextOnRight { get; set; }
      public bool UseAlphaOnMouseOver { get; set; }

      public bool HasText
      {
         get { return mHasText; }
         set
         {
            mHasText = value;
            Invalidate();
         }
      }

      public bool HasBorder { get; set; }
      public bool HasRaisedBorder { get; set; }
      public Color BorderColor { get; set; }
      public int DXRgn { get; set; }
      public int GapBorder { get; set; }
      public int GapEx { get; set; }
      public int GapParent { get; set; }

      public Color NormalStateColor { get; set; }
      public Color DownStateColor { get; set; }
      public Color TextDisableStateColor { get; set; }
      public Color TextDownStateColor { get; set; }
      public Color TextOverStateColor { get; set; }
      public Color TransparentColor { get; set; }

      // ---- small images with a counter drawn over the button (for example alarm counts) ----

      public bool ImageExExists(int id)
      {
         return FindImageEx(id) != null;
      }

      /// <summary>Adds a small image with a text (a count).</summary>
      public void AddImageEx(ImageEx image)
      {
         if (image == null)
         {
            return;
         }
         RemoveImageEx(image.m_id);
         mImagesEx.Add(image);
         Invalidate();
      }

      public void SetImageListExText(int id, string text)
      {
         ImageEx image = FindImageEx(id);
         if (image != null)
         {
            image.m_text = text;
            Invalidate();
         }
      }

      public void RemoveImageEx(int id)
      {
         ImageEx image = FindImageEx(id);
         if (image != null)
         {
            mImagesEx.Remove(image);
            Invalidate();
         }
      }

      private ImageEx FindImageEx(int id)
      {
         foreach (ImageEx image in mImagesEx)
         {
            if (image.m_id == id)
            {
               return image;
            }
         }
         return null;
      }

      /// <summary>Whether the button shows its text under the current text options.</summary>
      public bool ShowsText
      {
         get
         {
            if (!mHasText)
            {
               return false;
            }
            switch (ButtonTextOptions)
            {
               case ButtonTextOptions.AlwaysHideText:
               case ButtonTextOptions.Hide:
               case ButtonTextOptions.IconOnly:
               case ButtonTextOptions.ImagesOnly:
               case ButtonTextOptions.ShowNoText:
               case ButtonTextOptions.IconsOnlyButtonText:
               case ButtonTextOptions.OptionsOff:
                  return BackgroundImageEx == null;
            }
            return true;
         }
      }

      protected override void OnMouseEnter(EventArgs e)
      {
         mMouseOver = true;
         Invalidate();
         base.OnMouseEnter(e);
      }

      protected override void OnMouseLeave(EventArgs e)
      {
         mMouseOver = false;
         Invalidate();
         base.OnMouseLeave(e);
      }

      private int StateImageIndex()
      {
         int count = ImageCount > 0 ? ImageCount : 1;
         int index;
         if (!Enabled)
         {
            index = 3;
         }
         else if (mState == ButtonState.Pushed || mState == ButtonState.Pressed)
         {
            index = 2;
         }
         else if (mMouseOver || mState == ButtonState.Over)
         {
            index = 1;
         }
         else
         {
            index = 0;
         }
         return index < count ? index : (index == 3 ? 0 : Math.Min(index, count - 1));
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         bool pushed = mState == ButtonState.Pushed || mState == ButtonState.Pressed;
         if (BackgroundImageEx == null && Style != ButtonStyle.LinkStyle && Style != ButtonStyle.Toolbar)
         {
            base.OnPaint(e);
            if (pushed && TabStyleButton)
            {
               e.Graphics.DrawRectangle(SystemPens.Highlight, 1, 1, Width - 3, Height - 3);
            }
            DrawImagesEx(e.Graphics);
            return;
         }
         Graphics g = e.Graphics;
         Color back = pushed ? DownStateColor : (Parent != null ? Parent.BackColor : BackColor);
         using (SolidBrush brush = new SolidBrush(back))
         {
            g.FillRectangle(brush, ClientRectangle);
         }
         int x = GapBorder;
         if (BackgroundImageEx != null)
         {
            int count = ImageCount > 0 ? ImageCount : 1;
            int w = BackgroundImageEx.Width / count;
            int h = BackgroundImageEx.Height;
            Rectangle src = new Rectangle(w * StateImageIndex(), 0, w, h);
            int top = ShowsText && !TextOnRight && Style == ButtonStyle.Toolbar ? 2 : (Height - h) / 2;
            Rectangle dst = new Rectangle(ShowsText && TextOnRight ? x : (ShowsText && Style != ButtonStyle.Toolbar ? x : (Width - w) / 2), top, w, h);
            g.DrawImage(BackgroundImageEx, dst, src, GraphicsUnit.Pixel);
            x = dst.Right + 2;
         }
         if (ShowsText && !string.IsNullOrEmpty(Text))
         {
            Color color = !Enabled ? TextDisableStateColor : (pushed ? TextDownStateColor : (mMouseOver ? TextOverStateColor : ForeColor));
            Font font = Font;
            if (Style == ButtonStyle.LinkStyle && mMouseOver)
            {
               font = new Font(Font, FontStyle.Underline);
            }
            Rectangle textRect = new Rectangle(x, 0, Math.Max(0, Width - x - GapBorder), Height);
            TextFormatFlags align = TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
            if (BackgroundImageEx != null && !TextOnRight && Style == ButtonStyle.Toolbar)
            {
               // A toolbar button shows its text below its image.
               int below = 2 + BackgroundImageEx.Height;
               textRect = new Rectangle(0, below, Width, Math.Max(0, Height - below));
               align = TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
            }
            TextRenderer.DrawText(g, Text, font, textRect, color,
               align | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (!ReferenceEquals(font, Font))
            {
               font.Dispose();
            }
         }
         if (HasBorder && (pushed || mMouseOver) && Style != ButtonStyle.LinkStyle)
         {
            using (Pen pen = new Pen(BorderColor))
            {
               g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
         }
         if (HasSeparator)
         {
            g.DrawLine(SystemPens.ControlDark, Width - 1, 2, Width - 1, Height - 3);
         }
         if (Focused && ShowFocusCues)
         {
            ControlPaint.DrawFocusRectangle(g, new Rectangle(2, 2, Width - 4, Height - 4));
         }
         DrawImagesEx(g);
      }

      private void DrawImagesEx(Graphics g)
      {
         int x = Width - 2;
         for (int i = mImagesEx.Count - 1; i >= 0; i--)
         {
            ImageEx image = mImagesEx[i];
            string text = image.m_text ?? string.Empty;
            Size textSize = TextRenderer.MeasureText(text, Font);
            x -= textSize.Width;
            TextRenderer.DrawText(g, text, Font, new Point(x, (Height - textSize.Height) / 2), ForeColor);
            Image frame = image.Frame(0);
            if (frame != null)
            {
               x -= frame.Width + 1;
               g.DrawImage(frame, x, (Height - frame.Height) / 2, frame.Width, frame.Height);
            }
            x -= 4;
         }
      }
   }

   /// <summary>Ordered buttons of a view; buttons added here report their clicks to the view.</summary>
   public class ButtonExCollection : IEnumerable<ButtonEx>, IEnumerable
   {
      private readonly List<ButtonEx> mList = new List<ButtonEx>();
      private readonly ViewEx mOwner;

      public ButtonExCollection()
      {
      }

      public ButtonExCollection(ViewEx owner)
      {
         mOwner = owner;
      }

      public ButtonEx this[int index]
      {
         get { return mList[index]; }
      }

      public int Count
      {
         get { return mList.Count; }
      }

      public void Add(ButtonEx button)
      {
         if (button == null || mList.Contains(button))
         {
            return;
         }
         mList.Add(button);
         if (mOwner != null)
         {
            mOwner.OnButtonAdded(button);
         }
      }

      public void AddRange(ButtonEx[] buttons)
      {
         foreach (ButtonEx b in buttons)
         {
            Add(b);
         }
      }

      public void Insert(int index, ButtonEx button)
      {
         if (button == null || mList.Contains(button))
         {
            return;
         }
         mList.Insert(index, button);
         if (mOwner != null)
         {
            mOwner.OnButtonAdded(button);
         }
      }

      public void Remove(ButtonEx button)
      {
         if (mList.Remove(button) && mOwner != null)
         {
            mOwner.OnButtonRemoved(button);
         }
      }

      public void RemoveAt(int index)
      {
         Remove(mList[index]);
      }

      public void Clear()
      {
         foreach (ButtonEx b in mList.ToArray())
         {
            Remove(b);
         }
      }

      public bool Contains(ButtonEx button)
      {
         return mList.Contains(button);
      }

      public int IndexOf(ButtonEx button)
      {
         return mList.IndexOf(button);
      }

      public IEnumerator<ButtonEx> GetEnumerator()
      {
         return mList.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return mList.GetEnumerator();
      }
   }

   /// <summary>Names a view for the designer (a tab button's target).</summary>
   public class ViewIDObject : Component
   {
      public ViewIDObject()
      {
      }

      public ViewIDObject(ViewID viewID)
      {
         ViewID = viewID;
      }

      public ViewID ViewID { get; set; }
   }

   /// <summary>Image strip with a text and an id, shown on buttons.</summary>
   public class ImageEx
   {
      public int m_id;
      public string m_text;
      public int m_imageCount = 1;
      public Image m_image;
      public Color m_transparentColor = Color.Empty;

      private Image[] mFrames;
      private Image mFramesOf;

      /// <summary>Frame number index of the strip, or null.</summary>
      public Image Frame(int index)
      {
         if (m_image == null)
         {
            return null;
         }
         int count = m_imageCount > 0 ? m_imageCount : 1;
         if (mFrames == null || mFramesOf != m_image || mFrames.Length != count)
         {
            mFrames = new Image[count];
            mFramesOf = m_image;
            int w = m_image.Width / count;
            for (int i = 0; i < count && w > 0; i++)
            {
               Bitmap frame = new Bitmap(w, m_image.Height);
               using (Graphics g = Graphics.FromImage(frame))
               {
                  g.DrawImage(m_image, new Rectangle(0, 0, w, m_image.Height),
                     new Rectangle(w * i, 0, w, m_image.Height), GraphicsUnit.Pixel);
               }
               if (m_transparentColor != Color.Empty)
               {
                  frame.MakeTransparent(m_transparentColor);
               }
               mFrames[i] = frame;
            }
         }
         return index >= 0 && index < mFrames.Length ? mFrames[index] : null;
      }

      public int FrameWidth
      {
         get { return m_image == null ? 0 : m_image.Width / (m_imageCount > 0 ? m_imageCount : 1); }
      }

      public int FrameHeight
      {
         get { return m_image == null ? 0 : m_image.Height; }
      }
   }

   /// <summary>
   /// Button painted on another control (its Owner) rather than being a control of its own:
   /// it draws one frame of one of its images and reports clicks.
   /// </summary>
   public class ButtonObject
   {
      private readonly List<ImageEx> mImages = new List<ImageEx>();
      private Control mOwner;
      private int mImageList;
      private int mImageIndex;
      private Point mLocation;
      private bool mLaidOut;
      private int mRightGap;
      private int mBottomGap;

      public ButtonObject()
      {
         GapEdge = 4;
         Anchor = AnchorStyles.Top | AnchorStyles.Left;
      }

      /// <summary>Raised when the button is clicked.</summary>
      public event ClickEventHandler Click;

      /// <summary>Control the button is painted on.</summary>
      public Control Owner
      {
         get { return mOwner; }
         set
         {
            Detach();
            mOwner = value;
            mLaidOut = false;
         }
      }

      public AnchorStyles Anchor { get; set; }

      /// <summary>Gap to the owner's edge.</summary>
      public int GapEdge { get; set; }

      public Point Location
      {
         get { return mLocation; }
         set
         {
            mLocation = value;
            Invalidate();
         }
      }

      public int Width
      {
         get { return mImages.Count > 0 ? mImages[Math.Min(mImageList, mImages.Count - 1)].FrameWidth : 16; }
      }

      public int Height
      {
         get { return mImages.Count > 0 ? mImages[Math.Min(mImageList, mImages.Count - 1)].FrameHeight : 16; }
      }

      public Rectangle Bounds
      {
         get { return new Rectangle(mLocation, new Size(Width, Height)); }
      }

      public bool Visible { get; set; } = true;

      public void AddImage(ImageEx image)
      {
         if (image != null)
         {
            mImages.Add(image);
            Invalidate();
         }
      }

      /// <summary>Shows frame imageIndex of image imageList.</summary>
      public void SetImageIndex(int imageList, int imageIndex)
      {
         mImageList = imageList;
         mImageIndex = imageIndex;
         Invalidate();
      }

      /// <summary>Starts painting on the owner and following its size and mouse.</summary>
      public void SetLayout()
      {
         if (mOwner == null || mLaidOut)
         {
            return;
         }
         mLaidOut = true;
         mRightGap = mOwner.Width - mLocation.X;
         mBottomGap = mOwner.Height - mLocation.Y;
         mOwner.Paint += OnOwnerPaint;
         mOwner.MouseUp += OnOwnerMouseUp;
         mOwner.Resize += OnOwnerResize;
         Invalidate();
      }

      private void Detach()
      {
         if (mOwner != null && mLaidOut)
         {
            mOwner.Paint -= OnOwnerPaint;
            mOwner.MouseUp -= OnOwnerMouseUp;
            mOwner.Resize -= OnOwnerResize;
         }
      }

      private void Invalidate()
      {
         if (mOwner != null)
         {
            mOwner.Invalidate(Bounds);
         }
      }

      private void OnOwnerResize(object sender, EventArgs e)
      {
         int x = mLocation.X;
         int y = mLocation.Y;
         if ((Anchor & AnchorStyles.Right) != 0 && (Anchor & AnchorStyles.Left) == 0)
         {
            x = mOwner.Width - mRightGap;
         }
         if ((Anchor & AnchorStyles.Bottom) != 0 && (Anchor & AnchorStyles.Top) == 0)
         {
            y = mOwner.Height - mBottomGap;
         }
         mLocation = new Point(x, y);
         mOwner.Invalidate();
      }

      private void OnOwnerPaint(object sender, PaintEventArgs e)
      {
         if (!Visible || mImages.Count == 0)
         {
            return;
         }
         ImageEx image = mImages[Math.Min(Math.Max(mImageList, 0), mImages.Count - 1)];
         Image frame = image.Frame(mImageIndex);
         if (frame != null)
         {
            e.Graphics.DrawImage(frame, Bounds);
         }
      }

      private void OnOwnerMouseUp(object sender, MouseEventArgs e)
      {
         if (Visible && e.Button == MouseButtons.Left && Bounds.Contains(e.Location))
         {
            ClickEventHandler handler = Click;
            if (handler != null)
            {
               handler(this);
            }
         }
      }
   }
}
