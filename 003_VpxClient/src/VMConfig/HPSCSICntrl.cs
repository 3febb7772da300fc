namespace VpxClient.VMConfig
{
   using System;
   using Utils = VirtualInfrastructure.Utils;
   using System.ComponentModel;
   using System.Windows.Forms;

   using VirtualInfrastructure;
   using Vmomi;
   using Vmomi.Vm.Device;
   using VpxClient.Common;
   using VpxClient.Common.Localization;

   /// <summary>
   /// Hardware page for viewing and editing a SCSI controller.
   /// </summary>
   public class HPSCSICntrl : HardwarePage
   {
      // ===================== Windows form fields follow: =====================
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label staticType;
      private System.Windows.Forms.GroupBox mGrpType;
      private System.Windows.Forms.GroupBox mGrpSharing;
      private System.Windows.Forms.RadioButton mRadNone;
      private System.Windows.Forms.RadioButton mRadVirtual;
      private System.Windows.Forms.RadioButton mRadPhysical;
      private System.Windows.Forms.Label staticNone;
      private System.Windows.Forms.Label staticVirtual;
      private System.Windows.Forms.Label staticPhysical;
      private System.Windows.Forms.Label mLblType;
      private System.Windows.Forms.Button mBtnType;
      private System.Windows.Forms.Label staticSharing;


      // ===================== other fields: =====================
      /// <summary>
      /// This field represents the SCSI controller we're viewing/editing
      /// </summary>
      protected VirtualSCSIController mCtlr;
      /// <summary>
      /// This is the BusLogic-specific option object
      /// </summary>
      protected VirtualBusLogicControllerOption mOptBus;
      /// <summary>
      /// Whether or not we support SCSI bus-sharing with BusLogic
      /// </summary>
      protected bool mShareBus;
      /// <summary>
      /// This is the LsiLogic-specific option object
      /// </summary>
      protected VirtualLsiLogicControllerOption mOptLsi;
      /// <summary>
      /// Whether or not we support SCSI bus-sharing with LsiLogic
      /// </summary>
      protected bool mShareLsi;
      /// <summary>
      /// The localization string value for "BusLogic" SCSI controller
      /// </summary>
      protected string mBuslogic;
      /// <summary>
      /// The localization string value for "LSI Logic" SCSI controller
      /// </summary>
      protected string mLsiLogic;


      // ============ Windows Form Designer generated code begins here: ============
      /// <summary>
      /// Default constructor needed by designer, DO NOT USE
      /// </summary>
      public HPSCSICntrl()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// Real constructor used by editor
      /// </summary>
      public HPSCSICntrl(ConfigEditor ce)
            : base(ce)
      {
         this.InitializeComponent();

         mBuslogic = Resource.GetString ("CfgEdit.HPSCSI.Buslogic");
         mLsiLogic = Resource.GetString ("CfgEdit.HPSCSI.LsiLogic");
         mHelpID = 1095;
      }

      /// <summary>
      /// Class overrides, called by infrastructure to get special handling of a particular device
      /// </summary>
      public override bool HandlesDevice (VirtualDevice dev)
      {
         return dev is VirtualSCSIController;
      }

      /// <summary>
      /// Class overrides, tell the infrastructure what operations are allowed on this object.
      /// </summary>
      public override HardwareRemoveType RemoveType
      {
         get { return HardwareRemoveType.None; }
      }

      /// <summary>
      /// Class overrides, called by infrastructure to get a default device name for the "add device" wizard
      /// </summary>
      public override string NewDeviceName (VirtualDevice device)
      {
         return Resource.GetString ("CfgEdit.HPSCSICntrl.NewLabel");
      }

      /// <summary>
      /// Class overrides, provide user-visible explanation of the device configuration
      /// </summary>
      public override string SummarizeDevice (VirtualDevice device)
      {
         if (device is VirtualBusLogicController)
            return mBuslogic;
         VpxDebug.Assert (device is VirtualLsiLogicController, "Unrecognized SCSI controller type to summarize");
         return mLsiLogic;
      }

      /// <summary>
      /// Extracts the options matching the virtualDevice this page represents from the options object
      /// and determines if options are present.
      /// </summary>
      /// <returns>Status of options</returns>
      protected override OptionsStatus ScanOptions()
      {
         // clear out old information
         mOptBus = null;
         mShareBus = false;
         mOptLsi = null;
         mShareLsi = false;

         // scan the collection for devices
         foreach (VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (option is VirtualBusLogicControllerOption)
            {
               mOptBus = option as VirtualBusLogicControllerOption;
               // determine whether or not we support sharing SCSI bus
               mShareBus = ((mOptBus.Sharing != null) && (mOptBus.Sharing.Count > 1));
            }
            if (option is VirtualLsiLogicControllerOption)
            {
               mOptLsi = option as VirtualLsiLogicControllerOption;
               // determine whether or not we support sharing SCSI bus
               mShareLsi = ((mOptLsi.Sharing != null) && (mOptLsi.Sharing.Count > 1));
            }
         }

         if ((mOptBus == null) && (mOptLsi == null))
         {
            Utils.Log.Trace ("SCSI Controller: no options found");
            return OptionsStatus.Invalid;
         }
         return base.ScanOptions ();
      }

      /// <summary>
      /// Checks the status of the device
      /// </summary>
      /// <returns>Current device status</returns>
      protected override DeviceStatus CheckDeviceStatus()
      {
         if (mOptionsStatus == OptionsStatus.Invalid)
            return DeviceStatus.InvalidOptions;

         VpxDebug.Assert (mDevice.Backing == null);
         return DeviceStatus.OK;
      }

      /// <summary>
      /// Called by the base class to prepare the page for viewing.
      /// </summary>
      /// <param name="device">The device to be displayed</param>
      public override void Activate (object token, VirtualDevice device)
      {
         base.Activate (token, device);
         mIsActivated = false;

         // see what device type we have
         bool btnType = ((mOptBus != null) && (mOptLsi != null) && !ConfigEditor.IsDeviceReplacement (mToken));
         bool sharing = false;
         if (mDevice is VirtualBusLogicController)
         {
            VpxDebug.Assert (mOptBus != null, "VM has Buslogic controller, host doesn't support it");
            mLblType.Text = mBuslogic;
            mCE.UpdateSummary (mToken );
            sharing = mShareBus;
         }
         else if (mDevice is VirtualLsiLogicController)
         {
            VpxDebug.Assert (mOptLsi != null, "VM has LsiLogic controller, host doesn't support it");
            mLblType.Text = mLsiLogic;
            mCE.UpdateSummary (mToken);
            sharing = mShareLsi;
         }
         else
         {
            VpxDebug.Assert (false, "Unrecognized SCSI controller device class");
         }

         mCtlr = (VirtualSCSIController) mDevice;

         // handle type replacement button
         mBtnType.Visible = btnType;
         mBtnType.Enabled = btnType && (mCE.VMPowerState == VirtualMachine.PowerState.poweredOff) && mCE.LimitChecker.AllowUpdate;

         // handle sharing options
         mGrpSharing.Visible = sharing;
         if (sharing)
         {
            switch (mCtlr.SharedBus)
            {
               case VirtualSCSIController.Sharing.noSharing:
                  mRadNone.Checked = true;
                  break;
               case VirtualSCSIController.Sharing.virtualSharing:
                  mRadVirtual.Checked = true;
                  break;
               case VirtualSCSIController.Sharing.physicalSharing:
                  mRadPhysical.Checked = true;
                  break;
            }
         }

         // configure sharing options
         this.EnableItems();

         mCE.SetPageInfo (string.Empty, string.Empty);
         mIsActivated = true;
      }

      /// <summary>
      /// Enables items based on the virtual device
      /// </summary>
      protected void EnableItems()
      {
         // use sharing to enable controls
         VpxDebug.Assert (mCtlr != null);
         VirtualSCSIControllerOption opt = null;
         if (mCtlr is VirtualBusLogicController)
         {
            opt = mOptBus;
         }
         else if (mCtlr is VirtualLsiLogicController)
         {
            opt = mOptLsi;
         }
         else
         {
            VpxDebug.Assert (false, "Unrecognized SCSI controller device class");
         }

         // configure sharing options
         if (opt.Sharing != null)
         {
            mRadNone.Enabled = opt.Sharing.Contains (VirtualSCSIController.Sharing.noSharing);
            mRadVirtual.Enabled = opt.Sharing.Contains (VirtualSCSIController.Sharing.virtualSharing);
            mRadPhysical.Enabled = opt.Sharing.Contains (VirtualSCSIController.Sharing.physicalSharing);
         }
      }

      /// <summary>
      /// Carry out actual replacement of current controller with the opposite type
      /// and update the UI accordingly
      /// </summary>
      /// <param name="toLsi">True means change to LsiLogic, false means change to BusLogic</param>
      protected void DoReplace (bool toLsi)
      {
         VirtualSCSIController newCntrl;
         if (toLsi)
         {
            VpxDebug.Assert (mCtlr is VirtualBusLogicController);
            newCntrl = VirtualLsiLogicController.NewInstance ();
         }
         else
         {
            VpxDebug.Assert (mCtlr is VirtualLsiLogicController);
            newCntrl = VirtualBusLogicController.NewInstance ();
         }

         // copy information from old disk to new disk
         newCntrl.BusNumber = mCtlr.BusNumber;
         newCntrl.Backing = mCtlr.Backing;
         newCntrl.Connectable = mCtlr.Connectable;
         newCntrl.ControllerKey = mCtlr.ControllerKey;
         newCntrl.HotAddRemove = mCtlr.HotAddRemove;
         newCntrl.SharedBus = mCtlr.SharedBus;
         newCntrl.UnitNumber = mCtlr.UnitNumber;

         // store new device object
         mCE.MarkForReplacement (mToken, newCntrl);

         // update the UI
         mLblType.Text = toLsi ? mLsiLogic : mBuslogic;
         mCtlr = newCntrl;
      }

      /// <summary>
      /// Called by the runtime to clean up any resources and references
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose ();
         }
         base.Dispose (disposing);
      }

      /// <summary>
      /// Form Designer generated code, DO NOT EDIT
      /// </summary>
      private void InitializeComponent ()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (HPSCSICntrl));
         this.staticType = new System.Windows.Forms.Label ();
         this.mBtnType = new System.Windows.Forms.Button ();
         this.mGrpType = new System.Windows.Forms.GroupBox ();
         this.mLblType = new System.Windows.Forms.Label ();
         this.mGrpSharing = new System.Windows.Forms.GroupBox ();
         this.staticSharing = new System.Windows.Forms.Label ();
         this.staticPhysical = new System.Windows.Forms.Label ();
         this.staticVirtual = new System.Windows.Forms.Label ();
         this.staticNone = new System.Windows.Forms.Label ();
         this.mRadPhysical = new System.Windows.Forms.RadioButton ();
         this.mRadVirtual = new System.Windows.Forms.RadioButton ();
         this.mRadNone = new System.Windows.Forms.RadioButton ();
         this.mGrpType.SuspendLayout ();
         this.mGrpSharing.SuspendLayout ();
         this.SuspendLayout ();
         // 
         // staticType
         // 
         resources.ApplyResources (this.staticType, "staticType");
         this.staticType.Name = "staticType";
         // 
         // mBtnType
         // 
         resources.ApplyResources (this.mBtnType, "mBtnType");
         this.mBtnType.Name = "mBtnType";
         this.mBtnType.Click += new System.EventHandler(this.OnChangeType);
         // 
         // mGrpType
         // 
         this.mGrpType.Controls.Add (this.mLblType);
         this.mGrpType.Controls.Add (this.staticType);
         this.mGrpType.Controls.Add (this.mBtnType);
         resources.ApplyResources (this.mGrpType, "mGrpType");
         this.mGrpType.Name = "mGrpType";
         this.mGrpType.TabStop = false;
         // 
         // mLblType
         // 
         resources.ApplyResources (this.mLblType, "mLblType");
         this.mLblType.Name = "mLblType";
         // 
         // mGrpSharing
         // 
         this.mGrpSharing.Controls.Add (this.staticSharing);
         this.mGrpSharing.Controls.Add (this.staticPhysical);
         this.mGrpSharing.Controls.Add (this.staticVirtual);
         this.mGrpSharing.Controls.Add (this.staticNone);
         this.mGrpSharing.Controls.Add (this.mRadPhysical);
         this.mGrpSharing.Controls.Add (this.mRadVirtual);
         this.mGrpSharing.Controls.Add (this.mRadNone);
         resources.ApplyResources (this.mGrpSharing, "mGrpSharing");
         this.mGrpSharing.Name = "mGrpSharing";
         this.mGrpSharing.TabStop = false;
         // 
         // staticSharing
         // 
         resources.ApplyResources (this.staticSharing, "staticSharing");
         this.staticSharing.Name = "staticSharing";
         // 
         // staticPhysical
         // 
         resources.ApplyResources (this.staticPhysical, "staticPhysical");
         this.staticPhysical.Name = "staticPhysical";
         // 
         // staticVirtual
         // 
         resources.ApplyResources (this.staticVirtual, "staticVirtual");
         this.staticVirtual.Name = "staticVirtual";
         // 
         // staticNone
         // 
         resources.ApplyResources (this.staticNone, "staticNone");
         this.staticNone.Name = "staticNone";
         // 
         // mRadPhysical
         // 
         resources.ApplyResources (this.mRadPhysical, "mRadPhysical");
         this.mRadPhysical.Name = "mRadPhysical";
         this.mRadPhysical.CheckedChanged += new System.EventHandler(this.OnSharingChanged);
         // 
         // mRadVirtual
         // 
         resources.ApplyResources (this.mRadVirtual, "mRadVirtual");
         this.mRadVirtual.Name = "mRadVirtual";
         this.mRadVirtual.CheckedChanged += new System.EventHandler(this.OnSharingChanged);
         // 
         // mRadNone
         // 
         resources.ApplyResources (this.mRadNone, "mRadNone");
         this.mRadNone.Name = "mRadNone";
         this.mRadNone.CheckedChanged += new System.EventHandler(this.OnSharingChanged);
         // 
         // HPSCSICntrl
         // 
         this.Controls.Add (this.mGrpSharing);
         this.Controls.Add (this.mGrpType);
         resources.ApplyResources (this, "$this");
         this.Name = "HPSCSICntrl";
         this.mGrpType.ResumeLayout (false);
         this.mGrpSharing.ResumeLayout (false);
         this.ResumeLayout (false);

      }


      /*
       * EVENT HANDLERS
       * --------------------------------------------------
       */

      /// <summary>
      /// Event handler for the radiobuttons
      /// </summary>
      private void OnSharingChanged( object sender, System.EventArgs e )
      {
         // ignore events unless the page has been fully-activated
         if (mIsActivated)
         {
            // determine whether the user is enabling/disabling sharing
            VirtualSCSIController.Sharing val = VirtualSCSIController.Sharing.noSharing;

            if (mRadVirtual.Checked)
            {
               val = VirtualSCSIController.Sharing.virtualSharing;
            }
            else if (mRadPhysical.Checked)
            {
               val = VirtualSCSIController.Sharing.physicalSharing;
            }

            // only change/dirty if the sharing actually changed
            if (mCtlr.SharedBus != val)
            {
               mCtlr.SharedBus = val;
               mCE.MarkDirty (mToken);
            }
         }
      }

      /// <summary>
      /// Allows user to replace the device with a different one
      /// </summary>
      private void OnChangeType (object sender, System.EventArgs e)
      {
         using (HPSCSICntrlConfirmChange form = new HPSCSICntrlConfirmChange ())
         {
            bool isLsi = mCtlr is VirtualLsiLogicController;

            bool bus = false;
            bool lsi = false;
            foreach (System.Type diskType in mCE.GOSDescriptor.SupportedDiskControllerList)
            {
               if (diskType == typeof (VirtualBusLogicController))
                  bus = true;
               else if (diskType == typeof (VirtualLsiLogicController))
                  lsi = true;
               else if (diskType != typeof (VirtualIDEController))
                  VpxDebug.Assert (false, "Hey, unrecognized supported disk controller '" + diskType.Name + "'!");
            }
            form.BusLogicSupported = bus;
            form.LsiLogicSupported = lsi;

            form.Value = isLsi;
            if (form.ShowDialog (Globals.TheApp) == DialogResult.OK && (form.Value != isLsi))
               this.DoReplace (form.Value);
         }
      }
   }
}
