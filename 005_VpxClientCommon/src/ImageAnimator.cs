using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClientCommon
{
   /// <summary>
   /// An animated "busy" picture. The image is a strip of NumFrames frames side by side, each
   /// FrameWidth pixels wide and DitherOffset pixels apart; between Start and Stop the control
   /// shows one frame after the other, one every TimerInterval milliseconds.
   /// </summary>
   public class ImageAnimator : Control
   {
      #region Fields

      private Image mImage;
      private int mFrameWidth = 16;
      private int mNumFrames = 1;
      private int mDitherOffset;
      private int mCurrentFrame;
      private Timer mTimer;

      #endregion

      public ImageAnimator()
      {
         SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                  ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
         mTimer = new Timer();
         mTimer.Interval = 100;
         mTimer.Tick += new EventHandler(mTimer_Tick);
      }

      #region Properties

      /// <summary>The strip of frames.</summary>
      [DefaultValue(null)]
      public Image Image
      {
         get { return mImage; }
         set
         {
            mImage = value;
            mCurrentFrame = 0;
            Invalidate();
         }
      }

      /// <summary>The width of one frame in the strip.</summary>
      [DefaultValue(16)]
      public int FrameWidth
      {
         get { return mFrameWidth; }
         set { mFrameWidth = Math.Max(1, value); Invalidate(); }
      }

      /// <summary>How many frames the strip holds.</summary>
      [DefaultValue(1)]
      public int NumFrames
      {
         get { return mNumFrames; }
         set { mNumFrames = Math.Max(1, value); mCurrentFrame = 0; Invalidate(); }
      }

      /// <summary>The gap in pixels between two frames of the strip.</summary>
      [DefaultValue(0)]
      public int DitherOffset
      {
         get { return mDitherOffset; }
         set { mDitherOffset = Math.Max(0, value); Invalidate(); }
      }

      /// <summary>Milliseconds between two frames.</summary>
      [DefaultValue(100)]
      public int TimerInterval
      {
         get { return mTimer.Interval; }
         set { mTimer.Interval = Math.Max(1, value); }
      }

      /// <summary>True between Start and Stop.</summary>
      [Browsable(false)]
      public bool Running
      {
         get { return mTimer.Enabled; }
      }

      #endregion

      #region Animation

      /// <summary>Starts the animation from the first frame.</summary>
      public void Start()
      {
         mCurrentFrame = 0;
         mTimer.Start();
         Invalidate();
      }

      /// <summary>Stops the animation and goes back to the first frame.</summary>
      public void Stop()
      {
         mTimer.Stop();
         mCurrentFrame = 0;
         Invalidate();
      }

      private void mTimer_Tick(object sender, EventArgs e)
      {
         mCurrentFrame = (mCurrentFrame + 1) % mNumFrames;
         Invalidate();
      }

      #endregion

      #region Overrides

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);
         if (mImage == null)
         {
            return;
         }
         Rectangle source = new Rectangle(mCurrentFrame * (mFrameWidth + mDitherOffset), 0,
                                          mFrameWidth, mImage.Height);
         if (source.Right > mImage.Width)
         {
            // A strip shorter than its frames say shows its first frame.
            source.X = 0;
            source.Width = Math.Min(mFrameWidth, mImage.Width);
         }
         Rectangle target = new Rectangle((Width - source.Width) / 2, (Height - source.Height) / 2,
                                          source.Width, source.Height);
         e.Graphics.DrawImage(mImage, target, source, GraphicsUnit.Pixel);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            mTimer.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion
   }
}
