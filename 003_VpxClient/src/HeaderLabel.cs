/*
 * Draws a caption strip, either as a gradient box with a bevel line and border or as a single
 * bottom line, and can collapse its parent to the strip's own height. ShowCloseButton must run
 * after the control has a parent: it builds the toggle button and records the parent's height.
 * Clicking the button switches the parent between that stored height and the header height.
 * ParentSizeChanged keeps the button image and Closed in step when the parent is resized by other
 * code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Resource = VpxClient.Common.Localization.Resource;

using System.Drawing.Drawing2D;
using EvteTo.CustomControls;

namespace VpxClient
{
  /// <summary>
  /// Header strip drawn above a panel. It shows a caption and can
  /// collapse and restore its parent through an optional close button.
  /// </summary>
  public class HeaderLabel : UserControl
    {
        public enum Style
        {
            Box,
            Line,
            DottedLine
        };

        private string mCaption;
        private Style mStyle;
        private Color mColorTop;
        private Color mColorBottom;
        private Color mColorBorder;
        private Pen mPen;
        private Pen mPenBevel;
        private LinearGradientBrush mBrush;
        private ButtonObject mCloseBtn;
        private int mParentHeight;
        private bool mClosed;

        public HeaderLabel()
        {
            // InitializeComponent runs first so that Height already holds the resource size when
            // the gradient brush below is built from it.
            InitializeComponent();
            // Double buffering with all painting in WM_PAINT limits flicker, and ResizeRedraw
            // repaints the border and gradient after every resize.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);

            mColorTop = Color.FromArgb(192, 192, 192);
            mColorBottom = Color.FromArgb(255, 255, 255);
            mColorBorder = Color.FromArgb(192, 192, 192);
            mPen = new Pen(mColorBorder);
            mPenBevel = new Pen(mColorBottom);
            mBrush = new LinearGradientBrush(
               new Point(0, 0),
               new Point(0, Height),
               mColorTop,
               mColorBottom);
            mStyle = Style.Box;
        }

        public event HeaderLabelClosedEventHandler HeaderLabelClosed;

        [Localizable(true)]
        public string Caption
        {
            get
            {
                return mCaption;
            }
            set
            {
                mCaption = value;
                this.Invalidate();
            }
        }

        public Style BorderStyle_
        {
            get
            {
                return mStyle;
            }
            set
            {
                // Only the dash style changes here and there is no Invalidate, so the new look
                // shows at the next repaint. The Box style ignores the dash because it is always
                // set back to solid.
                mStyle = value;
                if (mStyle == Style.DottedLine)
                    mPen.DashStyle = DashStyle.Dot;
                else
                    mPen.DashStyle = DashStyle.Solid;
            }
        }

        /// <summary>
        /// Whether the parent is collapsed to the header's height.
        /// </summary>
        public bool Closed   
        {
            get {return mClosed; }
            set 
            {
                // Sets the value and raises HeaderLabelClosed unless both the old and the new
                // value are false. A repeated true raises the event again.
                if (mClosed || value) 
                { 
                    mClosed= value;
                    if (HeaderLabelClosed != null)
                    { HeaderLabelClosed(); }
                }
            }
        }

        public void ShowCloseButton()
        {
            EvteTo.CustomControls.ImageEx imgCloseUp = new EvteTo.CustomControls.ImageEx();
            imgCloseUp.m_imageCount = 2;
            imgCloseUp.m_image = Resource.GetImage("icons/slidepanel/up_down");
            
            imgCloseUp.m_transparentColor = System.Drawing.Color.White;
            
            mCloseBtn = new ButtonObject();
            mCloseBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            mCloseBtn.Click += new EvteTo.CustomControls.ClickEventHandler(OnCloseBtnClick);
            mCloseBtn.Owner = this;
            mCloseBtn.AddImage(imgCloseUp);

            // Right-aligns the button with a GapEdge margin and centres it vertically, e.g. Width
            // 200, button 16 wide, GapEdge 4 gives x 180; Height 20 and button height 16 give y 2.
            mCloseBtn.Location = new Point(Width - mCloseBtn.Width - mCloseBtn.GapEdge,
                                           (Height - mCloseBtn.Height) / 2);
            
            mCloseBtn.SetLayout();
            // Parent must be non-null here. This value is the height that the first restore goes
            // back to.
            mParentHeight = Parent.Height;
        }

        public void ParentSizeChanged()
        {
            // Treats the header as closed exactly when the parent is no taller than the header
            // itself. This needs ShowCloseButton to have created mCloseBtn.
            if (Parent.Height == Height)
            {
                mCloseBtn.SetImageIndex(0, 1);
                Closed = true;
            }
            else
            {
                mCloseBtn.SetImageIndex(0, 0);
                Closed = false;
            }
        }
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(HeaderLabel));
            AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            AccessibleName = resources.GetString("$this.AccessibleName");
            AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
            AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
            BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            Font = ((Font)(resources.GetObject("$this.Font")));
            ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            Location = ((Point)(resources.GetObject("$this.Location")));
            Name = "HeaderLabel";
            RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            Size = ((Size)(resources.GetObject("$this.Size")));
            Resize += new EventHandler(HeaderLabel_Resize);
            Paint += new PaintEventHandler(HeaderLabel_Paint);
        }

        private void HeaderLabel_Paint(object sender,PaintEventArgs e)
        {
            Graphics dc = e.Graphics;
            dc.Flush(FlushIntention.Sync);

            if (mStyle == Style.Box) 
            {
                dc.FillRectangle(mBrush, this.ClientRectangle);
                dc.DrawLine(mPenBevel, new Point(0, 1), new Point(this.Width, 1));
                // Width-1 and Height-1 keep the right and bottom edges inside the client area.
                dc.DrawRectangle(mPen, 0, 0, this.Width - 1, this.Height - 1);
            }
            else
            {
                dc.DrawLine(mPen, 0,this.Height-1,this.Width-1,this.Height-1);
            }
            dc.DrawString(mCaption,this.Font, Brushes.Black, 5, 3);
        }

        private void HeaderLabel_Resize(object sender,EventArgs e)
        {
            // Rebuilt because the gradient end point depends on Height. The brush from the
            // constructor would not fit the new height.
            mBrush = new LinearGradientBrush(
               new Point(0, 0),
               new Point(0, Height),
               mColorTop,
               mColorBottom);
        }

        private void OnCloseBtnClick(object sender) 
        {
            if (Parent.Height == Height)
            {
                mCloseBtn.SetImageIndex(0, 0);
                Parent.Height = mParentHeight;
                Closed = false;
            }
            else
            {
                mCloseBtn.SetImageIndex(0, 1);
                // Saves the expanded height before shrinking, e.g. a parent 300 tall with a
                // 20-pixel header becomes 20 tall, and the next click restores 300.
                mParentHeight = Parent.Height;
                Parent.Height = this.Height;
                Closed = true;
            }
        }
    }
}
