/*
 * Wizard page where the user picks the size of a new virtual disk and whether its backing is flat
 * and split into pieces. OnActivate finds the disk option whose controller type matches the SCSI
 * flag, clamps Capacity to that option's limits and the datastore's maximum file size, and loads
 * the result into capControl and the checkboxes. ValidateData copies the control values back into
 * the public fields and warns when the size exceeds the datastore's free space. The first
 * activation takes a snapshot of the settings, and RestoreInitialSettings puts it back on later
 * passes. mConfigTarget, mOptions and mGOS must be set before activation, and StoreInfo too when
 * HideBrowse is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;

using Vm = Vmomi.Vm;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
   public class BWzVDiskCapPage: VpxClientCommon.WizardFramework.TocWzPage
   {
      #region Control Fields

      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.TextBox txtStore;
      private System.Windows.Forms.Button btnBrowse;
      private System.Windows.Forms.TextBox txtAvail;
      private DiskCapControl capControl;

      private System.Windows.Forms.CheckBox chkThin;
      private System.Windows.Forms.Label lblThin;
      private System.Windows.Forms.CheckBox chkFlat;
      private System.Windows.Forms.Label lblFlat1;
      private System.Windows.Forms.Label lblFlat2;
      private System.Windows.Forms.CheckBox chkChunky;
      private System.Windows.Forms.Label lblChunky;

      /// <summary required="true">
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #endregion

      //bug150188 
      private bool mChkThinDefault;
      /// <summary>
      /// Snapshot taken by StoreInitialSettings on the first activation and written back by
      /// RestoreInitialSettings on later activations.
      /// </summary>
      private bool mChkChunkyDefault;
      private bool mChkFlatDefault;
      private long mCapacityDefault;

      private string mValueStringDefault = string.Empty;
      //end 150188

      #region Persistent Public Fields

      public Vmomi.Vm.ConfigTarget mConfigTarget;
      /// <summary>
      /// Hardware options searched for the disk option, and the guest OS descriptor whose
      /// recommended size seeds Capacity; OnActivate asserts that both are non-null.
      /// </summary>
      public Vmomi.Vm.ConfigOption mOptions;
      public Vmomi.Vm.GuestOsDescriptor mGOS;

      /// <summary>
      /// Hides the browse button; when true, OnActivate asserts that StoreInfo has already been
      /// set.
      /// </summary>
      public bool HideBrowse;

      /// <summary>
      /// Disk size in bytes. Zero means it has not been set yet, and OnActivate then replaces it
      /// with the guest's recommended size.
      /// </summary>
      public long Capacity;
      public bool Chunky;
      public bool Thin;

      #endregion

      #region Persistent Properties

      Vmomi.Vm.DatastoreInfo mStoreInfo;
      /// <summary>
      /// The setter acts only when the value changes. It shows the store name and its free space in
      /// gigabytes with one decimal, so free space of 2.5 times Constants.Gigabyte shows as "2.5".
      /// Null shows a resource message and empties txtAvail, and AbleNext then disables Next.
      /// </summary>
      public Vmomi.Vm.DatastoreInfo StoreInfo
      {
         get 
         {
            return mStoreInfo;
         }
         set 
         {
            if (mStoreInfo != value)
            {
               mStoreInfo = value;
               if (mStoreInfo != null)
               {
                  txtStore.Text = mStoreInfo.Name;
                  decimal availGB = ((decimal)mStoreInfo.Datastore.FreeSpace) / ((decimal)Constants.Gigabyte);
                  txtAvail.Text = availGB.ToString("#0.0");
                  AbleNext();
               }
               else
               {
                  txtStore.Text = Resource.GetString("BWz.DiskCapPage.NoDatastore");
                  txtAvail.Text = String.Empty;
                  AbleNext();
               }
            }
         }
      }

      #endregion

      #region Private Fields

      /// <summary>
      /// Chosen in OnActivate: the matching disk option and its flat and sparse backings. The
      /// sparse backing may be missing.
      /// </summary>
      Vmomi.Vm.Device.VirtualDiskOption mOption;
      Vmomi.Vm.Device.VirtualDiskOption.SparseVer2BackingOption mSparseOption;
      Vmomi.Vm.Device.VirtualDiskOption.FlatVer2BackingOption mFlatOption;

      /// <summary>
      /// True until StoreInitialSettings runs at the end of the first OnActivate.
      /// </summary>
      private bool mFirstActivation = true;
      
      #endregion

      #region Public Helper Fields

      /// <summary>
      /// Chooses whether OnActivate looks for a SCSI or an IDE disk option. Flat mirrors chkFlat.
      /// </summary>
      public bool SCSI = true;
      public bool Flat = true;

      #endregion
      
      #region Private Helper Fields

      /// <summary>
      /// Both limits are replaced on each activation from the disk option's CapacityInKB range.
      /// </summary>
      private long minCapacity = 100 * Constants.Megabyte; //bug 706561
      private long maxCapacity = 256 * Constants.Gigabyte; //depends on installed options

      #endregion

      #region Constructors

      public BWzVDiskCapPage()
      {
         InitializeComponent();
      }

      public BWzVDiskCapPage(TocWizard myBoss)
         : base(myBoss)
      {
         InitializeComponent();

         mGroupDepth = 0;
         mTitle = Resource.GetString("NWz.DiskCapPage.Title");
         mSubtitle = Resource.GetString("NWz.DiskCapPage.Subtitle");
         mTocEntry = Resource.GetString("NWz.DiskCapPage.TOCentry");
         mSummaryOption = Resource.GetString("BWz.Summary.DiskCap");
         mPageContextID = 1009;
      }
      #endregion

      #region MhWzPage overrides

      public override void OnActivate()
      {
         VpxDebug.Assert(mConfigTarget != null);
         VpxDebug.Assert(mOptions != null);
         VpxDebug.Assert(mGOS != null);
         if (HideBrowse)
         {
             VpxDebug.Assert(mStoreInfo != null);
         }

         // Takes the first disk option whose controller type matches SCSI and stops there. Its
         // backings are scanned for flat and sparse entries; if several of one kind exist, the
         // last one wins.
         foreach (Vm.Device.VirtualDeviceOption option in mOptions.HardwareOptions.VirtualDeviceOption)
         {
            if (option is Vm.Device.VirtualDiskOption)
            {
               if (SCSI && typeof(Vm.Device.VirtualSCSIController).IsAssignableFrom(option.ControllerType)
                   || !SCSI && typeof(Vm.Device.VirtualIDEController).IsAssignableFrom(option.ControllerType))
               {
                  mOption = option as Vm.Device.VirtualDiskOption;
                  foreach (Vm.Device.VirtualDeviceOption.BackingOption backing in option.BackingOption_)
                  {
                     if (backing is Vm.Device.VirtualDiskOption.FlatVer2BackingOption)
                     {
                        mFlatOption = backing as Vm.Device.VirtualDiskOption.FlatVer2BackingOption;
                     }
                     else if (backing is Vm.Device.VirtualDiskOption.SparseVer2BackingOption)
                     {
                        mSparseOption = backing as Vm.Device.VirtualDiskOption.SparseVer2BackingOption;
                     }
                  }
                  break;
               }
            }
         }

         VpxDebug.Assert(mOption != null);
         VpxDebug.Assert(mFlatOption != null);
         // The flat checkbox can only be offered with a sparse backing, and both backings must
         // agree on split support so chkChunky means the same for either.
         if (mSparseOption != null)
         {
            VpxDebug.Assert(mFlatOption.Split.Supported == mSparseOption.Split.Supported);
         }
         btnBrowse.Visible = !HideBrowse;

        //150188 bug: 
        // only one time to set these ranges and then save previous user typed values
        // wizard becomes reusable after back and next pages, previously user set values are corrupted
        // solution: because wizard is reused many times (first - config, next add new HD, ...)
        // we must differentiate reusability of wizard - first, second, ... activation
         bool firstOBSStarter= false;
         // A recommended size of 8192 MB gives Capacity = 8192 * Constants.Megabyte. The flag also
         // forces the control's range to be set below.
         if (0 == Capacity)
         {
            firstOBSStarter = true;
            Capacity = mGOS.RecommendedDiskSizeMB * Constants.Megabyte;
         }
         minCapacity = mOption.CapacityInKB.Min * Constants.Kilobyte;
         VpxDebug.Assert(mOption.CapacityInKB.Max > 0, "Invalid zero max disk capacity in environment");
         maxCapacity = mOption.CapacityInKB.Max * Constants.Kilobyte;
         // The datastore limit applies only if it is at least
         // ConfigHelpers.SmallestValidMaxFileSize and below the option maximum. For example, an
         // option maximum of 2 TB and a MaxFileSize of 256 GB give a maximum of 256 GB.
         if (mStoreInfo != null && mStoreInfo.MaxFileSize >= ConfigHelpers.SmallestValidMaxFileSize &&
                maxCapacity > mStoreInfo.MaxFileSize)
         {
            maxCapacity = mStoreInfo.MaxFileSize;
         }
         // The maximum is applied first and then the minimum, so if minCapacity exceeds
         // maxCapacity the result is minCapacity.
         if (Capacity > maxCapacity)
         {
            Capacity = maxCapacity;
         }
         if (Capacity < minCapacity)
         {
            Capacity = minCapacity;
         }

         // The control's range is reset only on the first activation or when Capacity started at zero;
         // on later passes the range from the first pass is kept, so a value the user typed is not reset.
         if (firstOBSStarter || mFirstActivation)
         {
            capControl.SetRange(minCapacity, maxCapacity);
         }
         capControl.Value = Capacity;

         chkFlat.Checked = Flat;
         // The flat choice is offered only when a sparse backing exists as the alternative; the
         // labels follow its visibility.
         chkFlat.Enabled = (mSparseOption != null); // spec says that FlatVer2BackingOption will always present
         chkFlat.Visible = chkFlat.Enabled;
         lblFlat1.Visible = chkFlat.Visible; 
         lblFlat2.Visible = chkFlat.Visible;

         chkThin.Visible = false;
         lblThin.Visible = false;

         // The first pass uses the backing's split default when split is supported. Later passes
         // keep the Chunky value the user last chose.
         chkChunky.Checked = mFirstActivation ? mFlatOption.Split.Supported && mFlatOption.Split.DefaultValue : Chunky;       
         chkChunky.Enabled = mFlatOption.Split.Supported;
         chkChunky.Visible = chkChunky.Enabled;
         lblChunky.Visible = chkChunky.Visible;
         capControl.Focus();

         // StoreInitialSettings runs after all controls are filled, so the snapshot holds the
         // values shown on the first pass.
         base.OnActivate();

         // bug 150188
         // save for the second (and more) activation
         StoreInitialSettings();
      }

      /// <summary>
      /// Write-only. Converts the disk's size in KB to bytes. Because the result is non-zero,
      /// OnActivate keeps it and only clamps it.
      /// </summary>
      public Vmomi.Vm.Device.VirtualDisk Disk
      {
         set 
         {
            Capacity = value.CapacityInKB * Constants.Kilobyte;
         }
      }

      #endregion

      #region Control Event Handlers

      #region Event Handling related to auto buttons

      /// <summary>
      /// Enables Next button if store is chosen, disable otherwise
      /// </summary>
      private void AbleNext()
      {
         // A non-empty free-space box stands for a chosen datastore, because the StoreInfo setter
         // fills it only for a non-null store.
         mWizard.NextEnabled = (txtAvail.Text != String.Empty);
      }

      #endregion

      /// <summary>
      /// Bug 33353 - Validate Disk Size with Disk Space 
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         // Capacity is updated before the warning, so it holds the typed value even when the page
         // returns Bad. mStoreInfo must be non-null here.
         Capacity = capControl.Value;
         if (capControl.Value > mStoreInfo.Datastore.FreeSpace)
         {
            // No is the default button; answering No keeps the user on the page with the size
            // field focused.
            DialogResult result = Dialogs.ShowWarning(
               Resource.GetString("NWz.DiskCapPage.SpaceWarning"), 
               Resource.GetString("NWz.DiskCapPage.Title"),
               MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
            {
               capControl.Focus();
               return PageValidationResult.Bad;
            }
         }
         
         Flat = chkFlat.Checked;
         Chunky = chkChunky.Checked;

         // The control's formatted text is what the wizard summary shows for this page.
         mSummaryValue = capControl.ValueString;
         return PageValidationResult.Good;
      }


      /// 150188
      public override void RestoreInitialSettings()
      {
        // initial settings must depend on first or second, third ... activation of the wizard!
         if (!mFirstActivation)
         {
            // Does nothing before the first activation. Capacity reaches capControl only when the
            // next OnActivate assigns it.
            Capacity = mCapacityDefault;
            chkThin.Checked = mChkThinDefault;
            chkChunky.Checked = mChkChunkyDefault;
            chkFlat.Checked = mChkFlatDefault;
         }
      }

      /// <summary>
      /// Runs its body only once, because it clears mFirstActivation. Later activations leave the
      /// first snapshot in place.
      /// </summary>
      protected override void StoreInitialSettings()
      {
         // save only for the first activation
         if (mFirstActivation)
         {
            mFirstActivation = false;
            mValueStringDefault = capControl.ValueString;
            mCapacityDefault = Capacity;
            mChkThinDefault = chkThin.Checked;
            mChkChunkyDefault = chkChunky.Checked;
            mChkFlatDefault = chkFlat.Checked;
         }
      }

      #region Component Designer Generated Code

      /// <summary required="true">
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary required="true">
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BWzVDiskCapPage));
         this.chkChunky = new System.Windows.Forms.CheckBox();
         this.lblFlat1 = new System.Windows.Forms.Label();
         this.chkFlat = new System.Windows.Forms.CheckBox();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.lblFlat2 = new System.Windows.Forms.Label();
         this.lblChunky = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.txtStore = new System.Windows.Forms.TextBox();
         this.txtAvail = new System.Windows.Forms.TextBox();
         this.btnBrowse = new System.Windows.Forms.Button();
         this.capControl = new VpxClient.VMConfig.DiskCapControl();
         this.lblThin = new System.Windows.Forms.Label();
         this.chkThin = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // chkChunky
         // 
         resources.ApplyResources(this.chkChunky, "chkChunky");
         this.chkChunky.Name = "chkChunky";
         this.chkChunky.CheckedChanged += new System.EventHandler(this.chkChunky_CheckedChanged);
         // 
         // lblFlat1
         // 
         resources.ApplyResources(this.lblFlat1, "lblFlat1");
         this.lblFlat1.Name = "lblFlat1";
         // 
         // chkFlat
         // 
         resources.ApplyResources(this.chkFlat, "chkFlat");
         this.chkFlat.Name = "chkFlat";
         this.chkFlat.CheckedChanged += new System.EventHandler(this.chkFlat_CheckedChanged);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // lblFlat2
         // 
         resources.ApplyResources(this.lblFlat2, "lblFlat2");
         this.lblFlat2.Name = "lblFlat2";
         // 
         // lblChunky
         // 
         resources.ApplyResources(this.lblChunky, "lblChunky");
         this.lblChunky.Name = "lblChunky";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // txtStore
         // 
         resources.ApplyResources(this.txtStore, "txtStore");
         this.txtStore.Name = "txtStore";
         this.txtStore.ReadOnly = true;
         // 
         // txtAvail
         // 
         resources.ApplyResources(this.txtAvail, "txtAvail");
         this.txtAvail.Name = "txtAvail";
         this.txtAvail.ReadOnly = true;
         // 
         // btnBrowse
         // 
         resources.ApplyResources(this.btnBrowse, "btnBrowse");
         this.btnBrowse.Name = "btnBrowse";
         this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
         // 
         // capControl
         // 
         resources.ApplyResources(this.capControl, "capControl");
         this.capControl.Maximum = ((long)(4398046511104));
         this.capControl.Minimum = ((long)(1048576));
         this.capControl.Name = "capControl";
         this.capControl.Value = ((long)(1048576));
         this.capControl.ValueAutocorrected += new System.EventHandler(this.OnValueAutocorrected);
         this.capControl.Leave += new System.EventHandler(this.OnLeaveCapControl);
         // 
         // lblThin
         // 
         resources.ApplyResources(this.lblThin, "lblThin");
         this.lblThin.Name = "lblThin";
         // 
         // chkThin
         // 
         resources.ApplyResources(this.chkThin, "chkThin");
         this.chkThin.Name = "chkThin";
         // 
         // BWzVDiskCapPage
         // 
         this.Controls.Add(this.lblThin);
         this.Controls.Add(this.chkThin);
         this.Controls.Add(this.capControl);
         this.Controls.Add(this.btnBrowse);
         this.Controls.Add(this.txtAvail);
         this.Controls.Add(this.txtStore);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.lblChunky);
         this.Controls.Add(this.lblFlat2);
         this.Controls.Add(this.lblFlat1);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.chkChunky);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.chkFlat);
         resources.ApplyResources(this, "$this");
         this.Name = "BWzVDiskCapPage";
         this.ResumeLayout(false);
         this.PerformLayout();

      }




      #endregion 

      # endregion

      private void btnBrowse_Click(object sender, System.EventArgs e)
      {
          VpxDebug.Assert(false, "Sorry, not implemented - you may safely continue");
      }

      /// <summary>
      /// Keeps the public field equal to the checkbox at every change, not only when ValidateData
      /// runs.
      /// </summary>
      private void chkFlat_CheckedChanged(object sender, System.EventArgs e)
      {
         Flat = chkFlat.Checked;
      }

      private void chkChunky_CheckedChanged(object sender, System.EventArgs e)
      {
         Chunky = chkChunky.Checked;
      }

      /// <summary>
      /// Raised when capControl corrects a value the user typed. The error is shown and the text is
      /// selected so the user can type over it.
      /// </summary>
      private void OnValueAutocorrected(object sender, System.EventArgs e)
      {
         String msg = Resource.GetString("HWz.HDDiskCapacityPage.Invalid");
         Dialogs.ShowError(msg, mTitle);
         capControl.Focus();
         capControl.SelectText();
      }

      private void OnLeaveCapControl(object sender, System.EventArgs e)
      {
         long val = capControl.Value;
      }
   }
}
