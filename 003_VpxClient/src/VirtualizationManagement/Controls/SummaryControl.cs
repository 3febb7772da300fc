/*
 * A base user control that paints a bold caption at the top left and a filled, bordered bar across
 * the rest of its area. The caption and colour setters invalidate the control so each change is
 * repainted. Setting VirtualizationManager stores it and then calls the virtual InitControl, which
 * is empty here and gives subclasses a hook that runs once the manager is available. Double
 * buffering and ResizeRedraw make every resize repaint fully without flicker.
 */
#region Includes
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace VpxClient.VirtualizationManagement.Controls
{
    public class SummaryControl : System.Windows.Forms.UserControl
    {
        protected string mCaption = "Summary Control";
        protected Color mBarColor = Color.FromArgb(128, 128, 255);
        protected Color mBorderColor = Color.FromArgb(0, 0, 128);

        protected Vmomi.VirtualizationManager mVirtManager = null;

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code
        
        public SummaryControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Hook up the double-buffer, resize, and paint style
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Without this, enlarging the control would repaint only the newly exposed strip and
            // leave the old bar edge behind.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        #endregion

        public string Caption
        {
            get { return mCaption; }
            set
            {
                mCaption = value;
                this.Invalidate();
            }
        }

        public Color BarColor
        {
            get { return mBarColor; }
            set
            {
                mBarColor = value;
                this.Invalidate();
            }
        }

        public Color BarBorderColor
        {
            get { return mBorderColor; }
            set
            {
                mBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Write-only; the field is set before InitControl runs, so overrides can read
        /// mVirtManager.
        /// </summary>
        public Vmomi.VirtualizationManager VirtualizationManager
        {
            set
            {
                mVirtManager = value;
                InitControl();
            }
        }

        protected virtual void InitControl()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            using (Font font = new Font(this.Font, FontStyle.Bold))
            {
                g.DrawString(Caption, font, Brushes.Black, 0.0f, 0.0f);
            }
            // Places the bar just below the caption line; e.g. a 13 px font height gives barY 15.
            int barY = this.Font.Height + 2;

            {
                // The minus ones keep DrawRectangle's border inside the control, because its right
                // and bottom edges fall one pixel outside the given width and height; a 100×40
                // control with barY 15 gives (0, 15, 99, 24).
                Rectangle rect = new Rectangle(0, barY, this.Width-1, this.Height-barY-1);
                using (Brush barBrush = new SolidBrush(mBarColor))
                {
                    g.FillRectangle(barBrush, rect);
                }
                using (Pen pen = new Pen(mBorderColor, 1))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryControl));
            this.SuspendLayout();

            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "SummaryControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
