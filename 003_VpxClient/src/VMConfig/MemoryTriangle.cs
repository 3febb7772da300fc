using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// A small triangle that marks a value on a slider: the memory pages mark the guest's
   /// minimum, recommended, best-performance and maximum memory with them, the resource pages a
   /// parent's maximum. Associate ties the mark to a slider and the spin box beside it: a mark
   /// "on the bar" moves to the slider position of its value, just below the slider; a legend
   /// mark stays where it was made. Clicking either kind sets the slider and the spin box to the
   /// mark's value.
   /// </summary>
   public class MemoryTriangle : Control
   {
      /// <summary>The triangle's width; its height is half of that plus one.</summary>
      protected const int cWidth = 11;

      protected Color mBorder;
      protected Color mFill;
      protected TrackBar mBar;
      protected NumericUpDown mNum;
      protected int mValue;
      protected bool mOnBar;

      /// <summary>Makes a mark at (x, y) drawn in the fill color with the border color around it.</summary>
      public MemoryTriangle(int x, int y, Color border, Color fill)
      {
         mBorder = border;
         mFill = fill;
         SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
         BackColor = Color.Transparent;
         Size = new Size(cWidth, cWidth / 2 + 2);
         Location = new Point(x, y);
         TabStop = false;
         Cursor = Cursors.Hand;
      }

      /// <summary>The value the mark stands for.</summary>
      public int Value
      {
         get { return mValue; }
      }

      /// <summary>
      /// Ties the mark to a slider and its spin box (which may be null) at the value given. With
      /// onBar the mark is placed below the slider at the value's position; the scaling is the
      /// ratio of the designer's base size to the form's, which the slider's margins follow.
      /// </summary>
      public void Associate(TrackBar bar, NumericUpDown num, int value, bool onBar, SizeF scaling)
      {
         mBar = bar;
         mNum = num;
         mValue = value;
         mOnBar = onBar;
         Visible = true;
         if (onBar && bar != null)
         {
            // The slider's thumb runs between two margins of about half a thumb's width.
            float scale = scaling.Width == 0 ? 1 : 1 / scaling.Width;
            int margin = (int)(13 * scale);
            int track = Math.Max(1, bar.Width - 2 * margin);
            int range = bar.Maximum - bar.Minimum;
            int clamped = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
            int offset = range <= 0 ? 0 : (int)((long)(clamped - bar.Minimum) * track / range);
            Location = new Point(bar.Left + margin + offset - Width / 2, bar.Bottom - 2);
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         Point[] points = new Point[]
         {
            new Point(Width / 2, 0),
            new Point(Width - 1, Height - 1),
            new Point(0, Height - 1),
         };
         e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
         using (Brush brush = new SolidBrush(Enabled ? mFill : ControlPaint.Light(mFill)))
         {
            e.Graphics.FillPolygon(brush, points);
         }
         using (Pen pen = new Pen(mBorder))
         {
            e.Graphics.DrawPolygon(pen, points);
         }
      }

      /// <summary>Sets the slider and the spin box to the mark's value, within their ranges.</summary>
      protected override void OnClick(EventArgs e)
      {
         base.OnClick(e);
         if (mBar != null && mBar.Enabled)
         {
            mBar.Value = Math.Max(mBar.Minimum, Math.Min(mBar.Maximum, mValue));
         }
         if (mNum != null && mNum.Enabled)
         {
            mNum.Value = Math.Max(mNum.Minimum, Math.Min(mNum.Maximum, (decimal)mValue));
         }
      }
   }
}
