/*
 * Lets the user pick a virtual machine's memory size in MB with a trackbar and a numeric up-down
 * kept in step, plus coloured triangle markers for the guest OS minimum, recommended,
 * best-performance and supported maximum sizes. OnActivate reads the host limits and guest OS
 * figures from the owning NWz wizard, sets up both controls and loads the current
 * OutConfig.MemoryMB. The up-down's ValueChanged handler rounds the value and copies it to the
 * trackbar, and the trackbar's scroll and key handlers pass their values through it. ValidateData
 * checks range and the 4 MB step before writing OutConfig.MemoryMB back. StoreInitialSettings
 * records the starting size once, and RestoreInitialSettings puts it back on later visits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi.Vm;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig {
   /// <summary>Page of the New Virtual Machine Wizard where the user decides the amount of memory.</summary>
   public class NWzMemoryPage : TocWzPage {

      #region Variables
      private   System.Windows.Forms.Label            staticMemPage;
      private   System.Windows.Forms.Label            staticMemory;
      private   System.Windows.Forms.TrackBar         mtrkMemory;
      private   System.Windows.Forms.Label            lblMin;
      private   System.Windows.Forms.Label            lblMax;
      private   System.Windows.Forms.NumericUpDown    mupdMemory;
      private   System.Windows.Forms.Label            staticMB;
      private   System.Windows.Forms.Label            staticTriangles;
      private   System.Windows.Forms.Label            lblGosMax;
      private   System.Windows.Forms.Label            lblGosMaxMB;
      private   System.Windows.Forms.Label            lblGosPerf;
      private   System.Windows.Forms.Label            lblGosPerfMB;
      private   System.Windows.Forms.Label            lblGosRec;
      private   System.Windows.Forms.Label            lblGosRecMB;
      private   System.Windows.Forms.Label            lblGosMin;
      private   System.Windows.Forms.Label            lblGosMinMB;
      private   MemoryTriangle                        triMin;
      private   MemoryTriangle                        triMinLegend;
      private   MemoryTriangle                        triRec;
      private   MemoryTriangle                        triRecLegend;
      private   MemoryTriangle                        triPerf;
      private   MemoryTriangle                        triPerfLegend;
      private   MemoryTriangle                        triMax;
      private   MemoryTriangle                        triMaxLegend;

      private System.ComponentModel.Container         components       = null;
      /// <summary>
      /// Owning wizard, set only by the TocWizard constructor; OnActivate, ValidateData and the
      /// up-down handler dereference it, so they need the page built through that constructor.
      /// </summary>
      private NWz                                     mNWz;
      /// <summary>
      /// Host limits in MB, reloaded on each activation and used both to clamp trackbar scrolling
      /// and to validate the final value.
      /// </summary>
      private long                                    mMin;
      private long                                    mMax;
      private System.Windows.Forms.PictureBox         mIconBigWarning;
      private System.Windows.Forms.Label              mLblBigWarning;
      private System.Windows.Forms.Label              mLblLinuxSpecial;

      /// <summary>Increment in MB</summary>
      private int                                     mDelta;
      /// <summary>Used to restore initial memory setting in wizard mode when the user can browse the 
      /// wizard pages back and forth.</summary>
      private long                                    mInitialMemorySize;
      /// <summary>
      /// Used to avoid mInitialMemorySize initialization for every activation.
      /// </summary>
      bool                                            mFirstActivation = true;
      #endregion Variables

      #region Constructors

      /// <summary>Constructor.</summary>
      public NWzMemoryPage() {
         // InitializeComponent has to run first, because the label texts and triangle placement
         // below read the controls it creates.
         InitializeComponent();
         // PR 430754: Warning messages that use GOS names have to be updated
         this.lblGosMin.Text = Resource.GetString("VMConfig.NWzMemoryPage.GuestOSMinimum");
         this.lblGosRec.Text =  Resource.GetString("VMConfig.NWzMemoryPage.RecommendedMemory");
         this.lblGosPerf.Text = Resource.GetString("VMConfig.NWzMemoryPage.MaximumPerformance");
         InitializeTriangles();
      }

      public NWzMemoryPage(TocWizard myBoss) : base(myBoss) {
         InitializeComponent();
         // PR 430754: Warning messages that use GOS names have to be updated
         this.lblGosMin.Text = Resource.GetString("VMConfig.NWzMemoryPage.GuestOSMinimum");
         this.lblGosRec.Text = Resource.GetString("VMConfig.NWzMemoryPage.RecommendedMemory");
         this.lblGosPerf.Text = Resource.GetString("VMConfig.NWzMemoryPage.MaximumPerformance");
         InitializeTriangles();

         // The cast needs the owning wizard to be an NWz, or it throws InvalidCastException.
         mNWz = (NWz)myBoss;

         mGroupDepth = 0;
         mTitle =  Resource.GetString("VMConfig.NWzMemoryPage.Memory");
         mSubtitle = Resource.GetString("VMConfig.NWzMemoryPage.ConfVmmemorysize");
         mTocEntry =  Resource.GetString("VMConfig.NWzMemoryPage.Memory");
         mSummaryOption = Resource.GetString("VMConfig.NWzMemoryPage.Memory");
         mPageContextID = HelpContextPage.VirtualMachinePortions_MemoryPage;
      }

      /// <summary>Initializes all memory triangles on the memory page.</summary>
      protected void InitializeTriangles()
      {
         // The triMin control is placed on mtrkMemory
         triMin = new MemoryTriangle(0, 0, Color.Yellow, Color.LightYellow);
         this.Controls.Add(triMin);
         // Legend triangles sit at the trackbar's left X and at the Y of their matching label, so
         // each one appears beside its label row; the on-track triangles start at 0,0.
         triMinLegend = new MemoryTriangle(mtrkMemory.Location.X, lblGosMin.Location.Y, Color.Yellow, Color.LightYellow);
         this.Controls.Add(triMinLegend);

         triRec = new MemoryTriangle(0, 0, Color.LimeGreen, Color.Lime);
         this.Controls.Add(triRec);
         triRecLegend = new MemoryTriangle(mtrkMemory.Location.X, lblGosRec.Location.Y, Color.LimeGreen, Color.Lime);
         this.Controls.Add(triRecLegend);

         triPerf = new MemoryTriangle(0, 0, Color.Blue, Color.LightBlue);
         this.Controls.Add(triPerf);
         triPerfLegend = new MemoryTriangle(mtrkMemory.Location.X, lblGosPerf.Location.Y, Color.Blue, Color.LightBlue);
         this.Controls.Add(triPerfLegend);

         triMax = new MemoryTriangle(0, 0, Color.Orange, Color.OrangeRed);
         this.Controls.Add(triMax);
         triMaxLegend = new MemoryTriangle(mtrkMemory.Location.X, lblGosMax.Location.Y, Color.Orange, Color.OrangeRed);
         this.Controls.Add(triMaxLegend);

         // Assure the right z-layering of the triangles
         triMin.BringToFront();
         // Each BringToFront call moves that control to the top, so when markers overlap, triMax
         // ends up drawn above triPerf, triRec and triMin in that order.
         triRec.BringToFront();
         triPerf.BringToFront();
         triMax.BringToFront();
      }

      #endregion Constructors

      #region Overrides of TocWzPage
      
      public override void OnActivate() {
         // A guest OS must already be chosen before this page is shown; the figures below all come
         // from it.
         VpxDebug.Assert(null != mNWz.mHardware.GOS);

         // PR 498009, Along with 498016. Check if we need to display 
         // special note for linux guests.
         mLblLinuxSpecial.Visible = 0 == string.Compare(mNWz.mHardware.GOS.Family, 
                                       TypeOps.ServerGivenEnumName(GuestOsDescriptor.GuestOsFamily.linuxGuest), 
                                       true);

         // Limits are re-read on every activation, so a host change made on an earlier page is
         // picked up when the user comes back.
         mMin = mNWz.Options.HardwareOptions.MemoryMB.Min;
         mMax = mNWz.Options.HardwareOptions.MemoryMB.Max;
         // The 4 MB step matches RoundBy4 and the designer increments, and ValidateData rejects
         // sizes that are not multiples of it.
         mDelta = 4;
         int gosMin = mNWz.mHardware.GOS.SupportedMinMemMB;
         int gosRec = mNWz.mHardware.GOS.RecommendedMemMB;
         int gosMax = mNWz.mHardware.GOS.SupportedMaxMemMB;
         int gosPerfRaw = RoundBy4( mNWz.Target.MaxMemMBOptimalPerf );
         // The performance size is kept only when it is positive and not above the guest maximum;
         // otherwise it is -1 and its row is hidden. Example: 1021 rounds to 1024, and with gosMax
         // 512 it becomes -1.
         int gosPerf = (!(gosPerfRaw > 0 && gosPerfRaw <= gosMax)) ? -1 : gosPerfRaw;
         // Aim for about 32 ticks, trimmed down to a multiple of mDelta. Example: min 4, max 16384
         // gives 16380 / 32 = 511, minus 511 % 4 = 3, which leaves 508. A range under 128 MB gives
         // 0.
         int tickFrequency = (int) ((mMax - mMin) / 32);
         tickFrequency -= (tickFrequency % mDelta);

         // The trackbar takes int limits and the up-down takes decimal, hence the casts.
         this.mtrkMemory.Minimum = (int) mMin;
         this.mtrkMemory.Maximum = (int) mMax;
         this.mtrkMemory.SmallChange = mDelta;
         this.mtrkMemory.LargeChange = mDelta;
         this.mupdMemory.Minimum = mMin;
         this.mupdMemory.Maximum = mMax;
         this.mupdMemory.Increment = mDelta;
         this.lblMin.Text = mMin.ToString();
         this.lblMax.Text = mMax.ToString();
         this.lblGosMinMB.Text = string.Format( Resource.GetString("VMConfig.NWzMemoryPage.MBVar"), gosMin.ToString());
         // Each marker is linked to both controls; the on-track triangle passes true and its
         // legend copy passes false.
         this.triMin.Associate( mtrkMemory, mupdMemory, gosMin, true, mNWz.ScalingSize );
         this.triMinLegend.Associate( mtrkMemory, mupdMemory, gosMin, false, mNWz.ScalingSize );
         this.lblGosRecMB.Text = string.Format( Resource.GetString("VMConfig.NWzMemoryPage.MBVar"), gosRec.ToString());
         this.triRec.Associate( mtrkMemory, mupdMemory, gosRec, true, mNWz.ScalingSize );
         this.triRecLegend.Associate( mtrkMemory, mupdMemory, gosRec, false, mNWz.ScalingSize );

         // With no usable performance size, the label, the value and both triangles are hidden
         // instead of being linked.
         if (gosPerf > 0) {
            this.lblGosPerfMB.Text = string.Format( Resource.GetString("VMConfig.NWzMemoryPage.MBVar"), gosPerf.ToString());
            this.triPerf.Associate( mtrkMemory, mupdMemory, gosPerf, true, mNWz.ScalingSize );
            this.triPerfLegend.Associate( mtrkMemory, mupdMemory, gosPerf, false, mNWz.ScalingSize );
         } else {
            this.lblGosPerf.Visible = false;
            this.lblGosPerfMB.Visible = false;
            this.triPerf.Visible = false;
            this.triPerfLegend.Visible = false;
         }

         // The maximum row is shown only when the guest limit is positive and fits within the host
         // maximum.
         if (gosMax > 0 && gosMax <= mMax) {
            this.lblGosMaxMB.Text = string.Format( Resource.GetString("VMConfig.NWzMemoryPage.MBVar"), gosMax.ToString());
            this.triMax.Associate( mtrkMemory, mupdMemory, gosMax, true, mNWz.ScalingSize );
            this.triMaxLegend.Associate( mtrkMemory, mupdMemory, gosMax, false, mNWz.ScalingSize );
         } else {
            this.lblGosMax.Visible = false;
            this.lblGosMaxMB.Visible = false;
            this.triMax.Visible = false;
            this.triMaxLegend.Visible = false;
         }

         this.mtrkMemory.TickFrequency = tickFrequency;
         // The value is set after Minimum and Maximum so it lands inside the new range, since
         // TrackBar.Value throws outside its range. Setting the up-down next fires ValueChanged
         // when the value changes, which rounds it and updates the warning.
         this.mtrkMemory.Value = (int)(long) mNWz.OutConfig.MemoryMB;
         this.mupdMemory.Value = mtrkMemory.Value;
         base.OnActivate();
      }
      
      public override PageValidationResult ValidateData() {
         // The up-down's decimal value is truncated to int before checking.
         int newSize = (int) mupdMemory.Value;
         // Each failed check shows an error, focuses the up-down and returns Invalid without
         // touching OutConfig. Checks run min, then max, then step; 1026 passes range but fails
         // 1026 % 4 = 2.
         if ( newSize < mMin ) {
            Dialogs.ShowError(String.Format( Resource.GetString("VMConfig.NWzMemoryPage.AllocatedMinMemoryVal"),  mMin.ToString(), newSize ),
                              Resource.GetString("VMConfig.NWZMemoryPage.VMMemory"));
            this.mupdMemory.Focus();
            return PageValidationResult.Invalid;
         }
         if ( newSize > mMax ) {
            Dialogs.ShowError(String.Format( Resource.GetString("VMConfig.NWzMemoryPage.AllocatedMaxMemoryVal"),  mMax.ToString(), newSize ),
                              Resource.GetString("VMConfig.NWZMemoryPage.VMMemory"));
            this.mupdMemory.Focus();
            return PageValidationResult.Invalid;
         }
         if ( (newSize % mDelta) != 0 ) {
            Dialogs.ShowError(
                  String.Format( Resource.GetString("VMConfig.NWzMemoryPage.AllocatedMulMemoryVal"),  mDelta.ToString(), newSize ),
                  Resource.GetString("VMConfig.NWZMemoryPage.VMMemory"));
            this.mupdMemory.Focus();
            return PageValidationResult.Invalid;
         }

         // Reached only when all three checks pass; the summary text shows the same accepted size.
         mNWz.OutConfig.MemoryMB = newSize;
         mSummaryValue = String.Format( Resource.GetString("VMConfig.NWzMemoryPage.MBVar"),  newSize );
         return PageValidationResult.OK;
      }

      #endregion
      #region Virtual methods

      /// <summary>
      /// This method is called one time before the dialog is displayed, or before it is first 
      /// activated in the wizard mode. 
      /// </summary>
      protected override void StoreInitialSettings()
      {
         // The guard keeps the size from the first activation, so revisiting the page does not
         // overwrite the stored starting value.
         if (mFirstActivation)
         {
            mInitialMemorySize = mNWz.OutConfig.MemoryMB;
            mFirstActivation = false;
         }
      }

      /// <summary>
      /// Called before the dialog is displayed, or before it is activated in the wizard mode. 
      /// This method is called from Reset, but only if this is not the first activation.
      /// </summary>
      public override void RestoreInitialSettings()
      {
         // Before the first activation nothing has been stored yet, so nothing is restored.
         if (!mFirstActivation)  { mNWz.OutConfig.MemoryMB = mInitialMemorySize; }
      }
      #endregion
      #region Windows Form Designer generated code
      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// The limits, increments and values set here are replaced in OnActivate with the host's and
      /// the guest's figures.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzMemoryPage));
         this.lblGosMaxMB = new System.Windows.Forms.Label();
         this.lblGosMax = new System.Windows.Forms.Label();
         this.lblGosPerfMB = new System.Windows.Forms.Label();
         this.lblGosPerf = new System.Windows.Forms.Label();
         this.lblGosRecMB = new System.Windows.Forms.Label();
         this.lblGosRec = new System.Windows.Forms.Label();
         this.lblMax = new System.Windows.Forms.Label();
         this.lblMin = new System.Windows.Forms.Label();
         this.lblGosMinMB = new System.Windows.Forms.Label();
         this.lblGosMin = new System.Windows.Forms.Label();
         this.staticMB = new System.Windows.Forms.Label();
         this.mupdMemory = new System.Windows.Forms.NumericUpDown();
         this.staticMemory = new System.Windows.Forms.Label();
         this.staticMemPage = new System.Windows.Forms.Label();
         this.mtrkMemory = new System.Windows.Forms.TrackBar();
         this.staticTriangles = new System.Windows.Forms.Label();
         this.mIconBigWarning = new System.Windows.Forms.PictureBox();
         this.mLblBigWarning = new System.Windows.Forms.Label();
         this.mLblLinuxSpecial = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.mupdMemory)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mtrkMemory)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mIconBigWarning)).BeginInit();
         this.SuspendLayout();
         // 
         // lblGosMaxMB
         // 
         resources.ApplyResources(this.lblGosMaxMB, "lblGosMaxMB");
         this.lblGosMaxMB.Name = "lblGosMaxMB";
         // 
         // lblGosMax
         // 
         resources.ApplyResources(this.lblGosMax, "lblGosMax");
         this.lblGosMax.Name = "lblGosMax";
         // 
         // lblGosPerfMB
         // 
         resources.ApplyResources(this.lblGosPerfMB, "lblGosPerfMB");
         this.lblGosPerfMB.Name = "lblGosPerfMB";
         // 
         // lblGosPerf
         // 
         resources.ApplyResources(this.lblGosPerf, "lblGosPerf");
         this.lblGosPerf.Name = "lblGosPerf";
         // 
         // lblGosRecMB
         // 
         resources.ApplyResources(this.lblGosRecMB, "lblGosRecMB");
         this.lblGosRecMB.Name = "lblGosRecMB";
         // 
         // lblGosRec
         // 
         resources.ApplyResources(this.lblGosRec, "lblGosRec");
         this.lblGosRec.Name = "lblGosRec";
         // 
         // lblMax
         // 
         this.lblMax.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblMax, "lblMax");
         this.lblMax.Name = "lblMax";
         // 
         // lblMin
         // 
         this.lblMin.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblMin, "lblMin");
         this.lblMin.Name = "lblMin";
         // 
         // lblGosMinMB
         // 
         resources.ApplyResources(this.lblGosMinMB, "lblGosMinMB");
         this.lblGosMinMB.Name = "lblGosMinMB";
         // 
         // lblGosMin
         // 
         resources.ApplyResources(this.lblGosMin, "lblGosMin");
         this.lblGosMin.Name = "lblGosMin";
         // 
         // staticMB
         // 
         resources.ApplyResources(this.staticMB, "staticMB");
         this.staticMB.Name = "staticMB";
         // 
         // mupdMemory
         // 
         resources.ApplyResources(this.mupdMemory, "mupdMemory");
         this.mupdMemory.Increment = new System.Decimal(new int[] {
                                                                     4,
                                                                     0,
                                                                     0,
                                                                     0});
         this.mupdMemory.Maximum = new System.Decimal(new int[] {
                                                                   16384,
                                                                   0,
                                                                   0,
                                                                   0});
         this.mupdMemory.Minimum = new System.Decimal(new int[] {
                                                                   4,
                                                                   0,
                                                                   0,
                                                                   0});
         this.mupdMemory.Name = "mupdMemory";
         this.mupdMemory.Value = new System.Decimal(new int[] {
                                                                 16384,
                                                                 0,
                                                                 0,
                                                                 0});
         this.mupdMemory.ValueChanged += new System.EventHandler(this.mupdMemory_ValueChanged);
         // 
         // staticMemory
         // 
         resources.ApplyResources(this.staticMemory, "staticMemory");
         this.staticMemory.Name = "staticMemory";
         // 
         // staticMemPage
         // 
         resources.ApplyResources(this.staticMemPage, "staticMemPage");
         this.staticMemPage.Name = "staticMemPage";
         // 
         // mtrkMemory
         // 
         resources.ApplyResources(this.mtrkMemory, "mtrkMemory");
         this.mtrkMemory.LargeChange = 4;
         this.mtrkMemory.Maximum = 3600;
         this.mtrkMemory.Minimum = 4;
         this.mtrkMemory.Name = "mtrkMemory";
         this.mtrkMemory.SmallChange = 4;
         this.mtrkMemory.TickFrequency = 400;
         this.mtrkMemory.Value = 1024;
         this.mtrkMemory.Scroll += new System.EventHandler(this.OnTrackbarScroll);
         this.mtrkMemory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTrackbarKeyDown);
         // 
         // staticTriangles
         // 
         resources.ApplyResources(this.staticTriangles, "staticTriangles");
         this.staticTriangles.Name = "staticTriangles";
         // 
         // mIconBigWarning
         // 
         resources.ApplyResources(this.mIconBigWarning, "mIconBigWarning");
         this.mIconBigWarning.Name = "mIconBigWarning";
         this.mIconBigWarning.TabStop = false;
         // 
         // mLblBigWarning
         // 
         resources.ApplyResources(this.mLblBigWarning, "mLblBigWarning");
         this.mLblBigWarning.Name = "mLblBigWarning";
         // 
         // mLblLinuxSpecial
         // 
         resources.ApplyResources(this.mLblLinuxSpecial, "mLblLinuxSpecial");
         this.mLblLinuxSpecial.Name = "mLblLinuxSpecial";
         // 
         // NWzMemoryPage
         // 
         this.Controls.Add(this.mLblLinuxSpecial);
         this.Controls.Add(this.mIconBigWarning);
         this.Controls.Add(this.mLblBigWarning);
         this.Controls.Add(this.staticTriangles);
         this.Controls.Add(this.lblGosMaxMB);
         this.Controls.Add(this.lblGosMax);
         this.Controls.Add(this.lblGosPerfMB);
         this.Controls.Add(this.lblGosPerf);
         this.Controls.Add(this.lblGosRecMB);
         this.Controls.Add(this.lblGosRec);
         this.Controls.Add(this.lblMax);
         this.Controls.Add(this.lblMin);
         this.Controls.Add(this.lblGosMinMB);
         this.Controls.Add(this.lblGosMin);
         this.Controls.Add(this.staticMB);
         this.Controls.Add(this.mupdMemory);
         this.Controls.Add(this.staticMemory);
         this.Controls.Add(this.staticMemPage);
         this.Controls.Add(this.mtrkMemory);
         resources.ApplyResources(this, "$this");
         this.Name = "NWzMemoryPage";
         ((System.ComponentModel.ISupportInitialize)(this.mupdMemory)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mtrkMemory)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mIconBigWarning)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #region Event Handlers

      /// <summary>Event handler for scrolling in the trackbar. </summary>
      /// <param name="sender">Ignored.</param>
      /// <param name="e">Ignored.</param>
      private void OnTrackbarScroll(object sender, System.EventArgs e)
      {
         // Round the trackbar value down to a multiple of mDelta, then clamp to the host range.
         // Example: 1026 - (1026 % 4) = 1024. If mMin is 6, then 6 rounds to 4 and is clamped back
         // to 6, and ValueChanged then rounds that up to 8.
         decimal v = this.mtrkMemory.Value;
         decimal r = v % this.mDelta;
         v -= r;
         if (v < mMin){
            v = mMin;
         } else if (v > mMax) {
            v = mMax;
         }
         // This assignment fires mupdMemory_ValueChanged, which copies the rounded value back to
         // the trackbar.
         this.mupdMemory.Value = v;
      }

      /// <summary>Event handler for changing the value in the NumericUpDown control. </summary>
      /// <param name="sender">Ignored.</param>
      /// <param name="e">Ignored.</param>
      private void mupdMemory_ValueChanged(object sender, System.EventArgs e)
      {
	      // Re-assigning Value inside its own ValueChanged handler re-enters only when the value
	      // changes. The second pass is already a multiple of 4, so it stops. Example: 1022
	      // becomes 1024, re-enters with 1024, and nothing more changes.
	      int iv = (int)this.mupdMemory.Value;
	      // Round up to a multiple of 4
	      iv = RoundBy4( iv );
	      this.mupdMemory.Value = iv;
	      this.mtrkMemory.Value = iv;

	      // Check if we need to display a note that the guest
	      // will probably crash.
          mIconBigWarning.Visible = (this.mupdMemory.Value > mNWz.mHardware.GOS.SupportedMaxMemMB );
	      mLblBigWarning.Visible = mIconBigWarning.Visible;
      }

      /// <summary>Helper method for RoundUp value so that it is divisiable by 4.</summary>
      /// <param name="value">Value to be rounded up.</param>
      /// <returns>Value multiple by 4 and round up.</returns>
      private static int RoundBy4(int value)
      {
         // Adding 3 and then shifting right and left by 2 clears the low two bits, which rounds up
         // to a multiple of 4. Examples: 1021 + 3 = 1024 stays 1024; 1024 + 3 = 1027 becomes 1024;
         // 0 stays 0.
         return (value+3) >> 2 << 2;
      }

      /// <summary>Event handler for key down on the trackbar. </summary>
      /// <param name="sender">Ignored.</param>
      /// <param name="e">Used to set the Handled property.</param>
      private void OnTrackbarKeyDown(object sender, KeyEventArgs e)
      {
	      Keys key = e.KeyCode;
	      // Up steps one SmallChange from the trackbar's value through the up-down, whose
	      // ValueChanged syncs the trackbar. The step is skipped past the up-down Maximum, but the
	      // key is still marked handled, so at the limit it does nothing. Keys other than Up and
	      // Down are left to the trackbar.
	      if (key == Keys.Up) {
		      decimal value = this.mtrkMemory.Value + this.mtrkMemory.SmallChange;
		      if( value <= this.mupdMemory.Maximum ) {
			      this.mupdMemory.Value = value;
		      }
		      e.Handled = true;
	      }
	      // Down mirrors Up: one SmallChange lower, never below the up-down Minimum, and always
	      // marked handled.
	      if (key == Keys.Down) {
		      decimal value = this.mtrkMemory.Value - this.mtrkMemory.SmallChange;
		      if( value >= this.mupdMemory.Minimum ) {
			      this.mupdMemory.Value = value;
		      }
		      e.Handled = true;
	      }
      }
      #endregion Event Handlers
   }
}
