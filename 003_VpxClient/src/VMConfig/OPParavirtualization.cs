/*
 * Edits whether a virtual machine has a VirtualVMIROM device, using one checkbox on a
 * configuration page. ShouldShow must run first: it finds the VirtualVMIROMOption in the config
 * option and stores it in static mOption, which the constructor checks. The constructor records
 * any VMIROM already in the original config. Activate finds the VMIROM entry among the editor's
 * pending device changes and sets the checkbox from it. Toggling the checkbox then adds, flags or
 * drops that entry in mCE.OutSpec.DeviceChange, and GetSummary reads the same list.
 */
namespace VpxClient.VMConfig {
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using EvteTo.CustomControls;

   public class OPParavirtualization : VpxClient.VMConfig.GenericPage {

      protected string              mSummaryEnabled;
      protected string              mSummaryDisabled;

      protected static Vmomi.Vm.ConfigOption mConfigOption;
      /// <summary>
      /// Static, so every instance shares it; only ShouldShow assigns it, and it is null when the
      /// config option lists no VMIROM option.
      /// </summary>
      protected static Vmomi.Vm.Device.VirtualVMIROMOption     mOption;
      protected Vmomi.Vm.Device.VirtualDeviceSpec     mDevSpec;
      protected Vmomi.Vm.Device.VirtualVMIROM         mDevice;
      /// <summary>
      /// VMIROM from the original config, or null; it decides whether unchecking flags a remove or
      /// just drops the pending add.
      /// </summary>
      protected Vmomi.Vm.Device.VirtualVMIROM         mOrigDevice;

      private System.ComponentModel.IContainer components;
      private CheckBox mChkSupportVMI;
      private Label staticExplanation1;
      private Label staticExplanation3;
      private Label staticExplanation2;

      /// <summary>
      /// Scans the hardware options in order and keeps the first VirtualVMIROMOption; returns false
      /// when none is listed.
      /// </summary>
      public static bool ShouldShow(Vmomi.Vm.ConfigOption co) {
         if (mConfigOption != co) {
            // new icb, rescan for new option
            mOption = null;
            foreach (Vmomi.Vm.Device.VirtualDeviceOption devOption in co.HardwareOptions.VirtualDeviceOption) {
               if (devOption is Vmomi.Vm.Device.VirtualVMIROMOption) {
                  mOption = devOption as Vmomi.Vm.Device.VirtualVMIROMOption;
                  break;
               }
            }
         }
         return mOption != null;
      }


      public OPParavirtualization() : base() {
         InitializeComponent();
      }

      public OPParavirtualization(ConfigEditor ce) : base(ce) {
         InitializeComponent();

         VpxDebug.Assert(mOption != null,
                         "Hey, OPParavirtualization shown without scanning options!");
         // Without an option the checkbox stays disabled, even if the assert does not stop
         // execution.
         if (mOption == null) {
            mChkSupportVMI.Enabled = false;
         }

         mName        = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPParavirtualization.Name");
         mSummaryEnabled = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPParavirtualization.SummaryEnabled");
         mSummaryDisabled = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPParavirtualization.SummaryDisabled");
         
         mHelpID      = 1100;

         mOrigDevice = null;
         // With no OrigConfig, mOrigDevice stays null and checking the box always builds a fresh
         // add spec.
         if (mCE.OrigConfig != null) {
            foreach (Vmomi.Vm.Device.VirtualDevice dev in mCE.OrigConfig.Hardware.Device) {
               if (dev is Vmomi.Vm.Device.VirtualVMIROM) {
                  VpxDebug.Assert(mOrigDevice == null,
                                  "Hey, should only find one VMIROM in origInfo");
                  mOrigDevice = (Vmomi.Vm.Device.VirtualVMIROM)dev;
               }
            }
         }
      }

      public override void Activate(ListViewEx list, ListViewItem item) {
         base.Activate(list, item);
         
         // Cleared while the checkbox is set below, so OnChkVMIChanged ignores the CheckedChanged
         // events this raises.
         mIsActivated = false;
         mDevSpec = null;
         
         foreach (Vmomi.Vm.Device.VirtualDeviceSpec d in mCE.OutSpec.DeviceChange) {
            if (d.Device is Vmomi.Vm.Device.VirtualVMIROM) {
               VpxDebug.Assert(mDevSpec == null,
                               "Hey, should only find one VMIROM in spec!");
               mDevSpec = d;
               mDevice = (Vmomi.Vm.Device.VirtualVMIROM)d.Device;
            }
         }
         
         // A remove entry means the existing device is going away, so it reads as unchecked, the
         // same as having no entry.
         if (mDevSpec == null) {
            mChkSupportVMI.Checked = false;
         } else if (mDevSpec.Operation_ == Vmomi.Vm.Device.VirtualDeviceSpec.Operation.remove) {
            mChkSupportVMI.Checked = false;
         } else {
            mChkSupportVMI.Checked = true;
         }

         // Editable only while powered off. An unchecked box also needs LimitChecker to allow the
         // device, but a checked box stays enabled so it can be cleared.
         mChkSupportVMI.Enabled =
            mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOff &&
            (mChkSupportVMI.Checked ||
             mCE.LimitChecker.IsDeviceAllowed(typeof(Vmomi.Vm.Device.VirtualVMIROMOption)));
        
         mIsActivated = true;
      }

      /// <summary>
      /// Reports enabled when any VMIROM change other than remove is pending, which matches how
      /// Activate sets the checkbox.
      /// </summary>
      public override string GetSummary() {
         foreach (Vmomi.Vm.Device.VirtualDeviceSpec d in mCE.OutSpec.DeviceChange) {
            if ((d.Device is Vmomi.Vm.Device.VirtualVMIROM) &&
                (d.Operation_ != Vmomi.Vm.Device.VirtualDeviceSpec.Operation.remove)) {
               return mSummaryEnabled;
            }
         }
         return mSummaryDisabled;
      }

      private void OnChkVMIChanged(object sender, EventArgs e) {
         if (mIsActivated && mChkSupportVMI.Enabled) {
            if (mChkSupportVMI.Checked) {
               if (mOrigDevice != null) {
                  VpxDebug.Assert(mDevSpec != null,
                                  "OnChkVMIChanged: can't happen 1");
                  // The device exists in the original config, so clearing the operation undoes an
                  // earlier remove and keeps the entry.
                  mDevSpec.Operation_ = null;
               } else {
                  VpxDebug.Assert(mDevSpec == null,
                                  "OnChkVMIChanged: can't happen 2");
                  // Drops any stale entry so that only one VMIROM spec is in DeviceChange before
                  // the new add is appended.
                  if (mDevSpec != null) {
                     // remove the old one
                     mCE.OutSpec.DeviceChange.Remove(mDevSpec);
                     mDevSpec = null;
                     mDevice = null;
                  }
                  mDevice = Vmomi.Vm.Device.VirtualVMIROM.NewInstance();
                  mDevSpec = Vmomi.Vm.Device.VirtualDeviceSpec.NewInstance();
                  mDevSpec.Device = mDevice;
                  mDevSpec.Operation_ = Vmomi.Vm.Device.VirtualDeviceSpec.Operation.add;
                  mCE.OutSpec.DeviceChange.Append(mDevSpec);
               }
            } else {
               if (mOrigDevice != null) {
                  VpxDebug.Assert(mDevSpec != null,
                                  "OnChkVMIChanged: can't happen 3");
                  // The original device keeps its entry in the spec, which is flagged remove.
                  mDevSpec.Operation_ = Vmomi.Vm.Device.VirtualDeviceSpec.Operation.remove;
               } else {
                  // A device absent from the original config has only a pending add, so deleting
                  // that entry is enough.
                  if (mDevSpec != null) {
                     // remove the old one
                     mCE.OutSpec.DeviceChange.Remove(mDevSpec);
                     mDevSpec = null;
                     mDevice = null;
                  }
               }
            }
            mCE.UpdateSummary(mList, mListItem);
         }
      }

      // ------------------------------------------------------------------
      // Release all data owned by this form.
      // ------------------------------------------------------------------
      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates the checkbox and three labels with text and layout from resources, and wires
      /// CheckedChanged to OnChkVMIChanged.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPParavirtualization));
         this.mChkSupportVMI = new System.Windows.Forms.CheckBox();
         this.staticExplanation1 = new System.Windows.Forms.Label();
         this.staticExplanation3 = new System.Windows.Forms.Label();
         this.staticExplanation2 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mChkSupportVMI
         // 
         resources.ApplyResources(this.mChkSupportVMI, "mChkSupportVMI");
         this.mChkSupportVMI.Name = "mChkSupportVMI";
         this.mChkSupportVMI.UseVisualStyleBackColor = true;
         this.mChkSupportVMI.CheckedChanged += new System.EventHandler(this.OnChkVMIChanged);
         // 
         // staticExplanation1
         // 
         resources.ApplyResources(this.staticExplanation1, "staticExplanation1");
         this.staticExplanation1.Name = "staticExplanation1";
         // 
         // staticExplanation3
         // 
         resources.ApplyResources(this.staticExplanation3, "staticExplanation3");
         this.staticExplanation3.Name = "staticExplanation3";
         // 
         // staticExplanation2
         // 
         resources.ApplyResources(this.staticExplanation2, "staticExplanation2");
         this.staticExplanation2.Name = "staticExplanation2";
         // 
         // OPParavirtualization
         // 
         this.Controls.Add(this.staticExplanation2);
         this.Controls.Add(this.staticExplanation3);
         this.Controls.Add(this.staticExplanation1);
         this.Controls.Add(this.mChkSupportVMI);
         this.Name = "OPParavirtualization";
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
