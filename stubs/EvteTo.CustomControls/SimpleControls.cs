// Stand-in for the outside control library, written from its callers: labels, panels and small input controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>Label that can draw its text anti-aliased.</summary>
   public class LabelEx : Label
   {
      private bool mAntiAliasedText;

      public bool AntiAliasedText
      {
         get { return mAntiAliasedText; }
         set
         {
            mAntiAliasedText = value;
            Invalidate();
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         if (mAntiAliasedText)
         {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
         }
         if (!AutoSize && Height < PreferredHeight)
         {
            // A label only as high as its font: Mono's label leaves out a line that does not fit
            // whole, so the text is drawn here from the top.
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
               TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis
               | (UseMnemonic ? 0 : TextFormatFlags.NoPrefix));
            return;
         }
         base.OnPaint(e);
      }
   }

   /// <summary>Link label that can draw its text anti-aliased.</summary>
   public class LinkLabelEx : LinkLabel
   {
      private bool mAntiAliasedText;

      public bool AntiAliasedText
      {
         get { return mAntiAliasedText; }
         set
         {
            mAntiAliasedText = value;
            Invalidate();
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         if (mAntiAliasedText)
         {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
         }
         base.OnPaint(e);
      }
   }

   /// <summary>Panel with a 3D border on chosen sides.</summary>
   public class PanelEx : Panel
   {
      private Border3DStyle mBorderStyleEx = Border3DStyle.Etched;
      private Border3DSide mSide = Border3DSide.All;

      public PanelEx()
      {
         SetStyle(ControlStyles.ResizeRedraw, true);
      }

      public Border3DStyle BorderStyleEx
      {
         get { return mBorderStyleEx; }
         set
         {
            mBorderStyleEx = value;
            Invalidate();
         }
      }

      /// <summary>Sides the border is drawn on.</summary>
      public Border3DSide Side
      {
         get { return mSide; }
         set
         {
            mSide = value;
            Invalidate();
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, mBorderStyleEx, mSide);
      }
   }

   /// <summary>Panel with a header line; clicking the header folds the panel to the header.</summary>
   public class SlidePanel : Panel
   {
      private const int HeaderHeight = 20;
      private string mHeaderText;
      private bool mCollapsed;
      private int mExpandedHeight;

      public SlidePanel()
      {
         SetStyle(ControlStyles.ResizeRedraw, true);
         Padding = new Padding(0, HeaderHeight, 0, 0);
      }

      /// <summary>Text of the header line.</summary>
      public string HeaderText
      {
         get { return mHeaderText; }
         set
         {
            mHeaderText = value;
            Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
         }
      }

      /// <summary>When folded, the panel keeps its bottom edge and the header slides down.</summary>
      public bool SlideDownOnCollapse { get; set; }

      /// <summary>Whether the panel is folded to its header.</summary>
      public bool Collapsed
      {
         get { return mCollapsed; }
         set
         {
            if (mCollapsed == value)
            {
               return;
            }
            mCollapsed = value;
            SuspendLayout();
            if (value)
            {
               mExpandedHeight = Height;
               int bottom = Bottom;
               Height = HeaderHeight;
               if (SlideDownOnCollapse)
               {
                  Top = bottom - HeaderHeight;
               }
            }
            else
            {
               int bottom = Bottom;
               Height = mExpandedHeight > HeaderHeight ? mExpandedHeight : Height;
               if (SlideDownOnCollapse)
               {
                  Top = bottom - Height;
               }
            }
            foreach (Control c in Controls)
            {
               c.Visible = !value;
            }
            ResumeLayout(true);
            Invalidate();
         }
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);
         if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
         {
            Collapsed = !Collapsed;
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
         using (SolidBrush brush = new SolidBrush(SystemColors.ControlLight))
         {
            e.Graphics.FillRectangle(brush, header);
         }
         string text = mHeaderText ?? Text;
         if (!string.IsNullOrEmpty(text))
         {
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
               TextRenderer.DrawText(e.Graphics, text, bold, new Rectangle(20, 0, Width - 20, HeaderHeight),
                  ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
         }
         // Fold marker: a triangle pointing down when open, right when folded.
         Point[] tri = mCollapsed
            ? new[] { new Point(6, 5), new Point(12, 10), new Point(6, 15) }
            : new[] { new Point(5, 7), new Point(15, 7), new Point(10, 13) };
         e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, tri);
         e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
      }
   }

   /// <summary>Up-down number box of the library (plain NumericUpDown behaviour).</summary>
   public class NumericUpDownEx : NumericUpDown
   {
   }

   /// <summary>Check boxes handled as a group, by index.</summary>
   public class CheckboxArray : List<CheckBox>
   {
   }

   /// <summary>Bar showing how much of a disk is used and free, with the three amounts as text.</summary>
   public class DiskCapacity : UserControl
   {
      private float mMaxCapacity;
      private float mFreeCapacity;
      private float mUsedCapacity;
      private string mMaxCapacityString;
      private string mFreeCapacityString;
      private string mUsedCapacityString;
      private string mUnits;
      private Color mFreeColor = Color.FromArgb(176, 196, 222);
      private Color mUsedColor = Color.FromArgb(80, 136, 184);

      public DiskCapacity()
      {
         SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
      }

      public float MaxCapacity
      {
         get { return mMaxCapacity; }
         set { mMaxCapacity = value; Invalidate(); }
      }

      public float FreeCapacity
      {
         get { return mFreeCapacity; }
         set { mFreeCapacity = value; Invalidate(); }
      }

      public float UsedCapacity
      {
         get { return mUsedCapacity; }
         set { mUsedCapacity = value; Invalidate(); }
      }

      public string MaxCapacityString
      {
         get { return mMaxCapacityString; }
         set { mMaxCapacityString = value; Invalidate(); }
      }

      public string FreeCapacityString
      {
         get { return mFreeCapacityString; }
         set { mFreeCapacityString = value; Invalidate(); }
      }

      public string UsedCapacityString
      {
         get { return mUsedCapacityString; }
         set { mUsedCapacityString = value; Invalidate(); }
      }

      /// <summary>Unit appended to amounts that have no text of their own.</summary>
      public string Units
      {
         get { return mUnits; }
         set { mUnits = value; Invalidate(); }
      }

      public Color FreeColor
      {
         get { return mFreeColor; }
         set { mFreeColor = value; Invalidate(); }
      }

      public Color UsedColor
      {
         get { return mUsedColor; }
         set { mUsedColor = value; Invalidate(); }
      }

      private string Amount(string text, float value)
      {
         if (!string.IsNullOrEmpty(text))
         {
            return text;
         }
         return string.IsNullOrEmpty(mUnits) ? value.ToString("N0") : value.ToString("N0") + " " + mUnits;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         Graphics g = e.Graphics;
         int lineHeight = Font.Height + 2;
         Rectangle bar = new Rectangle(2, 2, Math.Max(0, Width - 5), Math.Max(8, Height - 3 * lineHeight - 8));
         float used = mMaxCapacity > 0 ? Math.Max(0f, Math.Min(1f, mUsedCapacity / mMaxCapacity)) : 0f;
         using (SolidBrush free = new SolidBrush(mFreeColor))
         using (SolidBrush usedBrush = new SolidBrush(mUsedColor))
         {
            g.FillRectangle(free, bar);
            g.FillRectangle(usedBrush, new Rectangle(bar.Left, bar.Top, (int)(bar.Width * used), bar.Height));
            g.DrawRectangle(SystemPens.ControlDark, bar);
            int y = bar.Bottom + 4;
            DrawLegend(g, null, "Capacity", Amount(mMaxCapacityString, mMaxCapacity), y);
            DrawLegend(g, usedBrush, "Used space", Amount(mUsedCapacityString, mUsedCapacity), y + lineHeight);
            DrawLegend(g, free, "Free space", Amount(mFreeCapacityString, mFreeCapacity), y + 2 * lineHeight);
         }
      }

      private void DrawLegend(Graphics g, Brush swatch, string label, string amount, int y)
      {
         int x = 2;
         if (swatch != null)
         {
            g.FillRectangle(swatch, x, y + 2, 10, 10);
            g.DrawRectangle(SystemPens.ControlDark, x, y + 2, 10, 10);
         }
         x += 16;
         TextRenderer.DrawText(g, label + ":", Font, new Point(x, y), ForeColor);
         TextRenderer.DrawText(g, amount ?? string.Empty, Font, new Rectangle(x, y, Math.Max(0, Width - x - 2), Font.Height + 2),
            ForeColor, TextFormatFlags.Right);
      }
   }
}
