/*
 * A memory page for the virtual machine configuration editor, where the user sets the machine's
 * memory size with a trackbar and a numeric box that stay in step. Activate reads the allowed
 * range from the editor's hardware options and the guest OS recommendations, then sets the control
 * limits. It places coloured triangle marks for the guest minimum, recommended,
 * optimal-performance and maximum sizes. Only after that does it set mIsActivated, so the change
 * handlers begin writing the value back. Edits from the box, the slider or the arrow keys are
 * rounded to a multiple of 4 MB and stored in mCE.OutSpec.MemoryMB, and Deactivate will not leave
 * the page while the value is not a multiple of 4.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VirtualInfrastructure;
using Vmomi.Option;
using Vmomi.Vm;
using Vmomi.Vm.Device;
using VpxClientCommon.Util;
#endregion

namespace VpxClient.VMConfig
{
   /// <summary>
   /// HPMemory.cs the HardwarePage for the Memory device
   /// </summary>
   public class HPMemory : HardwarePage
   {
      /// <summary>
      /// These fallback sizes in MB are used when the editor has no guest OS descriptor. GOS_MAX is
      /// also the warning threshold in mMemNum_ValueChanged and the designer's initial slider
      /// maximum.
      /// </summary>
      private const int GOS_MIN = 128;
      private const int GOS_REC = 256;
      private const int GOS_MAX = 3600;
      #region Private Members

      private System.Windows.Forms.Label lblMemInfo1;
      private System.Windows.Forms.Label staticMemInfo2;
      private System.Windows.Forms.TrackBar mMemBar;
      private System.Windows.Forms.NumericUpDown mMemNum;
      private System.Windows.Forms.Label lblMB;
      private Label staticTriangles;
      private Label lblGosMin;
      private Label lblGosMinMB;
      private Label lblGosRec;
      private Label lblGosRecMB;
      private Label lblGosPerf;
      private Label lblGosPerfMB;
      private Label lblGosMax;
      private Label lblGosMaxMB;
      private Label lblMin;
      private Label lblMax;
      private PictureBox mIconBigWarning;
      private Label mLblBigWarning;
      private Label mLblLinuxSpecial;

      /// <summary>
      /// The marks are built at the origin and then positioned against the slider by Associate with
      /// true. The legends sit beside their label rows and are passed false.
      /// </summary>
      private MemoryTriangle mMinMark;
      private MemoryTriangle mRecMark;
      private MemoryTriangle mPerfMark;
      private MemoryTriangle mMaxMark;

      private MemoryTriangle mMinLegend;
      private MemoryTriangle mRecLegend;
      private MemoryTriangle mPerfLegend;
      private MemoryTriangle mMaxLegend;

      private System.ComponentModel.IContainer components;

      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      public HPMemory()
      {
         // This builds only the designer controls; the triangle marks and the editor link come
         // from the other constructor.
         InitializeComponent();
      }

      public HPMemory( ConfigEditor ce ) : base( ce ) 
      {
         InitializeComponent();

         // Legends take the slider's left edge for X and the Y of their matching label, so each
         // colour appears next to its text.
         mMinMark = new MemoryTriangle( 0, 0, Color.Yellow, Color.LightYellow );
         mMinLegend = new MemoryTriangle( mMemBar.Location.X, lblGosMin.Location.Y, Color.Yellow, Color.LightYellow );
         mRecMark = new MemoryTriangle( 0, 0, Color.LimeGreen, Color.Lime );
         mRecLegend = new MemoryTriangle( mMemBar.Location.X, lblGosRec.Location.Y, Color.LimeGreen, Color.Lime );
         mPerfMark = new MemoryTriangle( 0, 0, Color.Blue, Color.LightBlue );
         mPerfLegend = new MemoryTriangle( mMemBar.Location.X, lblGosPerf.Location.Y, Color.Blue, Color.LightBlue );
         mMaxMark = new MemoryTriangle( 0, 0, Color.Orange, Color.OrangeRed );
         mMaxLegend = new MemoryTriangle( mMemBar.Location.X, lblGosMax.Location.Y, Color.Orange, Color.OrangeRed );
         Controls.Add( mMinMark );
         Controls.Add( mRecMark );
         Controls.Add( mPerfMark );
         Controls.Add( mMaxMark );
         Controls.Add( mMinLegend );
         Controls.Add( mRecLegend );
         Controls.Add( mPerfLegend );
         Controls.Add( mMaxLegend );
         // Each BringToFront puts that mark on top, so after these calls the minimum mark is drawn
         // above the others where marks overlap.
         mMaxMark.BringToFront();
         mPerfMark.BringToFront();
         mRecMark.BringToFront();
         mMinMark.BringToFront();

         mHelpID = 1086;
      }

      /// <summary>
      /// Memory is not a VirtualDevice, so this page claims no device and, through RemoveType,
      /// cannot be removed.
      /// </summary>
      public override bool HandlesDevice( VirtualDevice dev ) { return false; }

      public override HardwareRemoveType RemoveType {
         get { return HardwareRemoveType.None; }
      }

      public override string NewDeviceName( VirtualDevice device )
      {
         return Resource.GetString( "CfgEdit.HPMemory.Title" );
      }

      public override string SummarizeDevice( VirtualDevice device )
      {
         VpxDebug.Assert( ( device == null ), "HPMemory should never be called on a VirtualDevice" );

         string summaryFormat = Resource.GetString( "CfgEdit.HPMemory.SummaryFormat" );
         // The summary shows the size held in OutSpec, which the change handlers keep up to date.
         return string.Format( summaryFormat, mCE.OutSpec.MemoryMB );
      }

      /// <summary>
      /// An earlier non-OK status is left as it is. Otherwise either a missing memory privilege or
      /// a read-only memory option makes the page Underprivileged.
      /// </summary>
      protected override void CheckPrivileges()
      {
         // Only do this check if there is no error yet.
         if ( mStatus != DeviceStatus.OK )
            return;

         // If we don't have the privilege, it's easy.
         if ( !mCE.Privileges.Memory )
         {
            mStatus = DeviceStatus.Underprivileged;
         }

         // Also, if the memory option is readonly, that's not editable either.
         OptionType memOpt = mCE.Options.HardwareOptions.MemoryMB;
         if ( memOpt.ValueIsReadonly == true )
         {
            mStatus = DeviceStatus.Underprivileged;
         }
      }

      public override void Activate( object token, VirtualDevice device )
      {
         base.Activate( token, device );
         // While this is false, the ValueChanged events raised by setting limits and Value below
         // do not write OutSpec or mark the page dirty.
         mIsActivated = false;
         // All sizes on this page step in multiples of 4 MB.
         int trackbarTickEvery = 4;
         VpxDebug.Assert( ( device == null ), "HPMemory should never be called on a VirtualDevice" );


         long minMemory = mCE.Options.HardwareOptions.MemoryMB.Min;
         long maxMemory = mCE.Options.HardwareOptions.MemoryMB.Max;

         // Enable or disable the Linux information text
         mLblLinuxSpecial.Visible = ( mCE.GOSFamily == GuestOsDescriptor.GuestOsFamily.linuxGuest );

         int trackbarTicks;
         int gosMin, gosRec, gosMax;
         int perfOptimal;   // 4.0 MaxMemMBOptimalPerf

         if ( mCE.GOSDescriptor == null )
         {
            Dialogs.ShowError( Resource.GetString( "CfgEdit.HPMemory.NoGOS" ), Resource.GetString( "CfgEdit.HPMemory.Title" ) );
            // If there is no descriptor, an error is shown and the fixed fallback sizes are used
            // so the marks can still be drawn.
            gosMin = GOS_MIN;
            gosRec = GOS_REC;
            gosMax = GOS_MAX;
         }
         else
         {
            // 1.6 recommendations
            gosMin = mCE.GOSDescriptor.SupportedMinMemMB;
            gosRec = mCE.GOSDescriptor.RecommendedMemMB;
            gosMax = mCE.GOSDescriptor.SupportedMaxMemMB;
         }

         // 4.0 recommendations
         int rcptPerfOptimal = RoundOff( mCE.Target.MaxMemMBOptimalPerf, Direction.Down );
         perfOptimal = ( rcptPerfOptimal > 0 ) && ( rcptPerfOptimal <= gosMax ) ? rcptPerfOptimal : -1;

         // The slider maximum divided by 32 is trimmed down to a multiple of 4 and later becomes
         // TickFrequency. Example: a maximum of 1000 gives 31, trimmed to 28.
         trackbarTicks = (int)( maxMemory / 32 );
         // We need to round the ticks, otherwise the marks will become unevenly hanging
         // over the slider.
         trackbarTicks = trackbarTicks - ( trackbarTicks % trackbarTickEvery );

         // The limits are set before Value. OutSpec.MemoryMB must lie within the option range, or
         // the TrackBar Value assignment throws.
         mMemBar.Minimum = (int)minMemory;
         mMemBar.Maximum = (int)maxMemory;
         mMemNum.Minimum = (decimal)minMemory;
         mMemNum.Maximum = (decimal)maxMemory;

         mMemNum.Increment = (decimal)trackbarTickEvery;
         mMemBar.SmallChange = trackbarTickEvery;
         mMemBar.LargeChange = trackbarTickEvery;

         mMemBar.Value = (int)mCE.OutSpec.MemoryMB;
         mMemNum.Value = (decimal)mMemBar.Value;

         lblMin.Text = minMemory.ToString();
         lblMax.Text = maxMemory.ToString();

         // Associate the memory marks (GOS recommendations)
         mMinMark.Associate( mMemBar, mMemNum, gosMin, true, mCE.ScalingSize );
         mMinLegend.Associate( mMemBar, mMemNum, gosMin, false, mCE.ScalingSize );
         lblGosMinMB.Text = string.Format( Resource.GetString( "VMConfig.NWzMemoryPage.MBVar" ), gosMin.ToString() );
         mRecMark.Associate( mMemBar, mMemNum, gosRec, true, mCE.ScalingSize );
         mRecLegend.Associate( mMemBar, mMemNum, gosRec, false, mCE.ScalingSize );
         lblGosRecMB.Text = string.Format( Resource.GetString( "VMConfig.NWzMemoryPage.MBVar" ), gosRec.ToString() );

         // Associate the 4.0 memory mark for performance:
         if ( perfOptimal > 0 )
         {
            mPerfMark.Associate( mMemBar, mMemNum, perfOptimal, true, mCE.ScalingSize );
            mPerfLegend.Associate( mMemBar, mMemNum, perfOptimal, false, mCE.ScalingSize );
            lblGosPerfMB.Text = string.Format( Resource.GetString( "VMConfig.NWzMemoryPage.MBVar" ), perfOptimal.ToString() );
         }
         else
         {
            // Turn off the perf information if there are no GOS recommendations
            lblGosPerf.Visible = false;
            lblGosPerfMB.Visible = false;
            mPerfMark.Visible = false;
            mPerfLegend.Visible = false;
         }

         // The maximum mark is shown only if the guest maximum is positive and fits on the slider.
         if ( ( gosMax > 0 ) && ( gosMax <= maxMemory ) )
         {
            mMaxMark.Associate( mMemBar, mMemNum, gosMax, true, mCE.ScalingSize );
            mMaxLegend.Associate( mMemBar, mMemNum, gosMax, false, mCE.ScalingSize );
            lblGosMaxMB.Text = string.Format( Resource.GetString( "VMConfig.NWzMemoryPage.MBVar" ), gosMax.ToString() );
         }
         else
         {
            // Turn off the max information if it doesn't fit on the slider
            lblGosMax.Visible = false;
            lblGosMaxMB.Visible = false;
            mMaxMark.Visible = false;
            mMaxLegend.Visible = false;
         }

         mMemBar.TickFrequency = trackbarTicks;

         mCE.SetPageInfo( Resource.GetString( "CfgEdit.HPMemory.Title" ), string.Empty );
         // From here on, user edits are written back to OutSpec.
         mIsActivated = true;
      }

      public override bool Deactivate()
      {
         // Rounding in ValueChanged is skipped when a value was clamped, so a limit that is not a
         // multiple of 4 can remain. For example, 1026 shows an error, returns focus to the box
         // and keeps the page open.
         if ( mMemNum.Value % 4 != 0 )
         {
            string memFormat = Resource.GetString( "CfgEdit.HPMemory.AllocatedMemoryValues" );
            string memMessage = string.Format( memFormat, mMemNum.Value );
            Dialogs.ShowError( memMessage, Resource.GetString( "CfgEdit.HPMemory.MemoryAllocationError" ) );
            mMemNum.Focus();
            return false;
         }
         else
         {
            return base.Deactivate();
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>

      protected override void Dispose( bool disposing )
      {
         // Only managed components are released, and only when called from Dispose rather than a
         // finalizer.
         if ( disposing )
         {
            if ( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( HPMemory ) );
         this.lblMemInfo1 = new System.Windows.Forms.Label();
         this.mMemBar = new System.Windows.Forms.TrackBar();
         this.staticMemInfo2 = new System.Windows.Forms.Label();
         this.mMemNum = new System.Windows.Forms.NumericUpDown();
         this.lblMB = new System.Windows.Forms.Label();
         this.lblGosMin = new System.Windows.Forms.Label();
         this.lblGosPerf = new System.Windows.Forms.Label();
         this.lblGosMinMB = new System.Windows.Forms.Label();
         this.lblGosPerfMB = new System.Windows.Forms.Label();
         this.lblMin = new System.Windows.Forms.Label();
         this.lblMax = new System.Windows.Forms.Label();
         this.lblGosRec = new System.Windows.Forms.Label();
         this.lblGosRecMB = new System.Windows.Forms.Label();
         this.lblGosMax = new System.Windows.Forms.Label();
         this.lblGosMaxMB = new System.Windows.Forms.Label();
         this.staticTriangles = new System.Windows.Forms.Label();
         this.mLblBigWarning = new System.Windows.Forms.Label();
         this.mIconBigWarning = new System.Windows.Forms.PictureBox();
         this.mLblLinuxSpecial = new System.Windows.Forms.Label();
         ( (System.ComponentModel.ISupportInitialize)( this.mMemBar ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.mMemNum ) ).BeginInit();
         ( (System.ComponentModel.ISupportInitialize)( this.mIconBigWarning ) ).BeginInit();
         this.SuspendLayout();
         // 
         // lblMemInfo1
         // 
         resources.ApplyResources( this.lblMemInfo1, "lblMemInfo1" );
         this.lblMemInfo1.Name = "lblMemInfo1";
         // 
         // mMemBar
         // 
         resources.ApplyResources( this.mMemBar, "mMemBar" );
         this.mMemBar.LargeChange = 4;
         this.mMemBar.Maximum = HPMemory.GOS_MAX;
         this.mMemBar.Minimum = 4;
         this.mMemBar.Name = "mMemBar";
         this.mMemBar.SmallChange = 4;
         this.mMemBar.TickFrequency = 400;
         this.mMemBar.Value = 1024;
         this.mMemBar.Scroll += new System.EventHandler( this.mMemBar_Scroll );
         this.mMemBar.KeyDown += new System.Windows.Forms.KeyEventHandler( this.OnTrackbarKeyDown );
         // 
         // staticMemInfo2
         // 
         resources.ApplyResources( this.staticMemInfo2, "staticMemInfo2" );
         this.staticMemInfo2.Name = "staticMemInfo2";
         // 
         // mMemNum
         // 
         resources.ApplyResources( this.mMemNum, "mMemNum" );
         this.mMemNum.Increment = new decimal( new int[] {
            4,
            0,
            0,
            0} );
         this.mMemNum.Maximum = new decimal( new int[] {
            16384,
            0,
            0,
            0} );
         this.mMemNum.Minimum = new decimal( new int[] {
            4,
            0,
            0,
            0} );
         this.mMemNum.Name = "mMemNum";
         this.mMemNum.Value = new decimal( new int[] {
            16384,
            0,
            0,
            0} );
         this.mMemNum.ValueChanged += new System.EventHandler( this.mMemNum_ValueChanged );
         // 
         // lblMB
         // 
         resources.ApplyResources( this.lblMB, "lblMB" );
         this.lblMB.Name = "lblMB";
         // 
         // lblGosMin
         // 
         resources.ApplyResources( this.lblGosMin, "lblGosMin" );
         this.lblGosMin.Name = "lblGosMin";
         // 
         // lblGosPerf
         // 
         resources.ApplyResources( this.lblGosPerf, "lblGosPerf" );
         this.lblGosPerf.Name = "lblGosPerf";
         // 
         // lblGosMinMB
         // 
         resources.ApplyResources( this.lblGosMinMB, "lblGosMinMB" );
         this.lblGosMinMB.Name = "lblGosMinMB";
         // 
         // lblGosPerfMB
         // 
         resources.ApplyResources( this.lblGosPerfMB, "lblGosPerfMB" );
         this.lblGosPerfMB.Name = "lblGosPerfMB";
         // 
         // lblMin
         // 
         this.lblMin.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources( this.lblMin, "lblMin" );
         this.lblMin.Name = "lblMin";
         // 
         // lblMax
         // 
         this.lblMax.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources( this.lblMax, "lblMax" );
         this.lblMax.Name = "lblMax";
         // 
         // lblGosRec
         // 
         resources.ApplyResources( this.lblGosRec, "lblGosRec" );
         this.lblGosRec.Name = "lblGosRec";
         // 
         // lblGosRecMB
         // 
         resources.ApplyResources( this.lblGosRecMB, "lblGosRecMB" );
         this.lblGosRecMB.Name = "lblGosRecMB";
         // 
         // lblGosMax
         // 
         resources.ApplyResources( this.lblGosMax, "lblGosMax" );
         this.lblGosMax.Name = "lblGosMax";
         // 
         // lblGosMaxMB
         // 
         resources.ApplyResources( this.lblGosMaxMB, "lblGosMaxMB" );
         this.lblGosMaxMB.Name = "lblGosMaxMB";
         // 
         // staticTriangles
         // 
         resources.ApplyResources( this.staticTriangles, "staticTriangles" );
         this.staticTriangles.Name = "staticTriangles";
         // 
         // mLblBigWarning
         // 
         resources.ApplyResources( this.mLblBigWarning, "mLblBigWarning" );
         this.mLblBigWarning.Name = "mLblBigWarning";
         // 
         // mIconBigWarning
         // 
         resources.ApplyResources( this.mIconBigWarning, "mIconBigWarning" );
         this.mIconBigWarning.Name = "mIconBigWarning";
         this.mIconBigWarning.TabStop = false;
         // 
         // mLblLinuxSpecial
         // 
         resources.ApplyResources( this.mLblLinuxSpecial, "mLblLinuxSpecial" );
         this.mLblLinuxSpecial.Name = "mLblLinuxSpecial";
         // 
         // HPMemory
         // 
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Controls.Add( this.mLblLinuxSpecial );
         this.Controls.Add( this.mIconBigWarning );
         this.Controls.Add( this.mLblBigWarning );
         this.Controls.Add( this.staticTriangles );
         this.Controls.Add( this.lblGosMaxMB );
         this.Controls.Add( this.lblGosMax );
         this.Controls.Add( this.lblGosPerfMB );
         this.Controls.Add( this.lblGosPerf );
         this.Controls.Add( this.lblGosRecMB );
         this.Controls.Add( this.lblGosRec );
         this.Controls.Add( this.lblMax );
         this.Controls.Add( this.lblMin );
         this.Controls.Add( this.lblGosMinMB );
         this.Controls.Add( this.lblGosMin );
         this.Controls.Add( this.lblMB );
         this.Controls.Add( this.mMemNum );
         this.Controls.Add( this.staticMemInfo2 );
         this.Controls.Add( this.lblMemInfo1 );
         this.Controls.Add( this.mMemBar );
         resources.ApplyResources( this, "$this" );
         this.Name = "HPMemory";
         ( (System.ComponentModel.ISupportInitialize)( this.mMemBar ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.mMemNum ) ).EndInit();
         ( (System.ComponentModel.ISupportInitialize)( this.mIconBigWarning ) ).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();

      }
      #endregion

      /// <summary>
      /// The oversize warning follows every change, even before activation. It compares against the
      /// guest maximum, or GOS_MAX when there is no descriptor.
      /// </summary>
      private void mMemNum_ValueChanged( object sender, System.EventArgs e )
      {
         int wz_max;

         if ( mCE.GOSDescriptor == null )
         {
            wz_max = GOS_MAX;
         }
         else
         {
            wz_max = mCE.GOSDescriptor.SupportedMaxMemMB;
         }

         mIconBigWarning.Visible = ( mMemNum.Value > wz_max );
         mLblBigWarning.Visible = mIconBigWarning.Visible;

         if ( mIsActivated )
         {
            bool hasChanged = false;

            // An out-of-range value is reported and clamped. The assignment raises ValueChanged
            // again, and that nested call handles the in-range value, so this call skips the rest.
            if ( mMemNum.Maximum < mMemNum.Value )
            {
               Dialogs.ShowError( string.Format( Resource.GetString( "CfgEdit.HPMemory.GuestMemorySize" ), mMemNum.Maximum ), Resource.GetString( "CfgEdit.HPMemory.SetMemorySize" ) );
               mMemNum.Value = mMemNum.Maximum;
               hasChanged = true;
            }
            else if ( mMemNum.Minimum > mMemNum.Value )
            {
               Dialogs.ShowError( string.Format( Resource.GetString( "CfgEdit.HPMemory.MinimumMemorySize" ), mMemNum.Minimum ), Resource.GetString( "CfgEdit.HPMemory.SetMemorySize" ) );
               mMemNum.Value = mMemNum.Minimum;
               hasChanged = true;
            }

            if ( !hasChanged )
            {
               // The value is rounded down unless that falls below the minimum, in which case it
               // is rounded up. Example: with minimum 130, 131 rounds down to 128, which is too
               // low, so it becomes 132.
               int roundedValue = RoundOff( (int)mMemNum.Value, Direction.Down );
               if ( roundedValue < mMemNum.Minimum )
               {
                  roundedValue = RoundOff( (int)mMemNum.Value, Direction.Up );
               }
               // If rounding changed the value, this assignment re-enters the handler with a
               // multiple of 4, which rounds to itself and repeats the same write-back.
               mMemNum.Value = roundedValue;
               mMemBar.Value = roundedValue;

               // The write-back marks the page dirty and asks the editor to refresh its summary,
               // so SummarizeDevice sees the new size.
               mCE.OutSpec.MemoryMB = roundedValue;

               mCE.MarkDirty(mToken);
               mCE.UpdateSummary(mToken);
            }
         }
      }

      /// <summary>
      /// A dragged slider value is rounded down and clamped to the box limits. Setting the box also
      /// runs mMemNum_ValueChanged, which updates the summary; this handler only stores the value
      /// and marks the page dirty.
      /// </summary>
      private void mMemBar_Scroll( object sender, System.EventArgs e )
      {
         decimal newValue = RoundOff( mMemBar.Value, Direction.Down );

         if ( newValue < mMemNum.Minimum )
         {
            newValue = mMemNum.Minimum;
         }
         else if ( newValue > mMemNum.Maximum )
         {
            newValue = mMemNum.Maximum;
         }

         mMemNum.Value = newValue;
         mCE.OutSpec.MemoryMB = (int)newValue;
         mCE.MarkDirty( mToken );
      }

      private enum Direction
      {
         Up,
         Down
      }

      /// <summary>
      /// RoundOff() - Rounds the value to a number evenly divisible by
      /// 4, in the given direction.
      /// </summary>
      private int RoundOff( int x, Direction dir )
      {
         // In C# the % operator keeps the sign of x, so a negative x gives a negative remainder
         // and falls to default, returning -1. Example: 1030 % 4 is 2, giving 1028 when rounding
         // down and 1032 when rounding up.
         switch ( x % 4 )
         {
            case 0:
               return x;
            case 1:
               if ( dir == Direction.Down )
                  return x - 1;       // Round down
               else
                  return x + 3;
            case 2:
               if ( dir == Direction.Down )
                  return x - 2;       // Round down
               else
                  return x + 2;
            case 3:
               if ( dir == Direction.Down )
                  return x - 3;       // Round down
               else
                  return x + 1;
            default:
               return -1;
         }
      }

      /// <summary>
      /// The Up and Down arrows move by SmallChange from the slider's current value, but they set
      /// the numeric box so that ValueChanged rounds the value and moves the slider. A step past a
      /// limit is ignored, and Handled stops the trackbar's own arrow handling; other keys keep the
      /// default behaviour.
      /// </summary>
      private void OnTrackbarKeyDown( object sender, KeyEventArgs e )
      {
         switch ( e.KeyCode )
         {
            case Keys.Up:
               decimal newValue = mMemBar.Value + mMemBar.SmallChange;
               if ( newValue <= mMemNum.Maximum )
               {
                  mMemNum.Value = newValue;
               }
               e.Handled = true;
               break;
            case Keys.Down:
               decimal newValue2 = mMemBar.Value - mMemBar.SmallChange;
               if ( newValue2 >= mMemNum.Minimum )
               {
                  mMemNum.Value = newValue2;
               }
               e.Handled = true;
               break;
         }
      }

   } // HPMemory : HardwarePage
} // VpxClient.VMConfig
