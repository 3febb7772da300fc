/*
 * Provides the configuration-editor hardware page for USB devices. It claims only VirtualUSB
 * devices and, when scanning options, requires a VirtualUSBOption that offers a USB backing
 * option. For a selected device it shows the backing's device name in a read-only box, plus the
 * description and presence found in the target's USB list. SummarizeDevice and Activate both map
 * the backing's device name to a description through LookupDevice, and an empty result counts as
 * the device not being on the target.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi.Vm;
using Vmomi.Vm.Device;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
   public class HPUSBDevice : HardwarePage
   {
      public HPUSBDevice()
      {
         InitializeComponent();

      }

      public HPUSBDevice(ConfigEditor ce) : base(ce)
      {
         InitializeComponent();

         mHelpID = 1092;
      }


      public override bool HandlesDevice(VirtualDevice dev)
      {
         return (dev is VirtualUSB);
      }


      public override string NewDeviceName(VirtualDevice device)
      {
         return Resource.GetString("CfgEdit.HPUSBDevice.NewLabel");
      }


      protected override OptionsStatus ScanOptions()
      {
         // Cleared first so that an earlier scan's option cannot survive a scan that finds none;
         // in that case Invalid is returned.
         mOption = null;

         // The break keeps the first VirtualUSBOption in the list; any later ones are ignored.
         foreach ( VirtualDeviceOption current in mCE.Options.HardwareOptions.VirtualDeviceOption )
         {
            if ( current is VirtualUSBOption )
            {
                mOption = current as VirtualUSBOption;
               break;
            }
         }

         if (mOption == null)
         {
            Log.Trace("HPUSBDevice: no USB Device Option found");
            return OptionsStatus.Invalid;
         }

         VpxDebug.Assert(((ArrayObject) mOption.BackingOption_).Count == 1, "Only expecting one backingoption for USB devices");
         // With no break, the last USBBackingOption in the array wins if the array holds more than
         // the one the assertion expects.
         foreach ( VirtualDeviceOption.BackingOption backing in ((ArrayObject) mOption.BackingOption_) )
         {
            if ( backing is VirtualUSBOption.USBBackingOption )
            {
               mBackingOption = backing as VirtualUSBOption.USBBackingOption;
            }
         }

         if (mBackingOption == null)
         {
            Log.Trace("HPUSBDevice: USB Device Option doesn't offer USBBackingOption");
            return OptionsStatus.Invalid;
         }

         // Scanned is reached only when a USB option and a USB backing option were both found.
         return OptionsStatus.Scanned;

      }


      protected override DeviceStatus CheckDeviceStatus()
      {
         // Any other backing, including a null one, gives InvalidSetting before the base class
         // checks run.
         if (!(mDevice.Backing is VirtualUSB.USBBackingInfo))
            return DeviceStatus.InvalidSetting;

         return base.CheckDeviceStatus();
      }

      public override string SummarizeDevice(VirtualDevice device)
      {
         if (device is VirtualUSB && device.Backing is VirtualUSB.USBBackingInfo)
         {
            VirtualUSB.USBBackingInfo info = device.Backing as VirtualUSB.USBBackingInfo;
            // The lookup uses the backing's DeviceName as the key into the target's USB list.
            string desc = LookupDevice(info.DeviceName, mCE.Target.Usb);
            if (desc != string.Empty)
               return desc;

            // Reached both when no entry matches and when the matching entry has an empty
            // description.
            return Resource.GetString("CfgEdit.HPUSBDevice.NotPresentSummary");
         }
         else
         {
            return Resource.GetString("CfgEdit.HPUSBDevice.InvalidSummary");
         }
      }


      /// <summary>
      /// Performs look-up into Target USB infos, to match device identifier
      /// with a corresponding device name...
      /// </summary>
      /// <param name="uuid">uuid of device</param>
      /// <param name="infos">array of target USB infos</param>
      /// <returns>matching device name (empty if not found)</returns>
      private string LookupDevice(string uuid, UsbInfoArray infos)
      {
         // Linear scan with an exact, case-sensitive string comparison on Name; the first match's
         // Description is returned, so for duplicate names only the first entry counts.
         foreach (UsbInfo usb in ((ArrayObject)infos))
            if (usb.Name == uuid)
               return usb.Description;

         return string.Empty;
      }

      public override void Activate(object token, VirtualDevice device)
      {
         base.Activate(token, device);

         // These casts throw InvalidCastException unless the device is a VirtualUSB with a
         // USBBackingInfo backing, so this must be called only for devices that pass that check.
         mUSB = (VirtualUSB) device;
         mBacking = (VirtualUSB.USBBackingInfo) device.Backing;
         txtUUID.Text = mBacking.DeviceName;

         // Presence is inferred from the description alone: a non-empty description means present,
         // otherwise not present.
         lblDescription.Text = LookupDevice(mBacking.DeviceName, mCE.Target.Usb);
         if (lblDescription.Text != string.Empty)
            lblPresence.Text = Resource.GetString("CfgEdit.HPUSBDevice.Present");
         else
            lblPresence.Text = Resource.GetString("CfgEdit.HPUSBDevice.NotPresent");
      }


      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Managed components are released only on an explicit dispose, not from a finalizer.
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPUSBDevice));
         this.lblDescription = new System.Windows.Forms.Label();
         this.lblPresence = new System.Windows.Forms.Label();
         this.staticUUID = new System.Windows.Forms.Label();
         this.txtUUID = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // lblDescription
         // 
         resources.ApplyResources(this.lblDescription, "lblDescription");
         this.lblDescription.Name = "lblDescription";
         // 
         // lblPresence
         // 
         resources.ApplyResources(this.lblPresence, "lblPresence");
         this.lblPresence.Name = "lblPresence";
         // 
         // staticUUID
         // 
         resources.ApplyResources(this.staticUUID, "staticUUID");
         this.staticUUID.Name = "staticUUID";
         // 
         // txtUUID
         // 
         resources.ApplyResources(this.txtUUID, "txtUUID");
         this.txtUUID.Name = "txtUUID";
         this.txtUUID.ReadOnly = true;
         // 
         // HPUSBDevice
         // 
         this.Controls.Add(this.txtUUID);
         this.Controls.Add(this.staticUUID);
         this.Controls.Add(this.lblPresence);
         this.Controls.Add(this.lblDescription);
         this.Name = "HPUSBDevice";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      private System.Windows.Forms.Label lblDescription;
      private System.Windows.Forms.Label lblPresence;
      private System.Windows.Forms.Label staticUUID;
      private System.Windows.Forms.TextBox txtUUID;

      /// <summary>
      /// Set by ScanOptions from the editor's hardware options.
      /// </summary>
      private Vmomi.Vm.Device.VirtualUSBOption mOption;
      private Vmomi.Vm.Device.VirtualUSBOption.USBBackingOption mBackingOption;

      /// <summary>
      /// Set by Activate to the device being shown and its USB backing.
      /// </summary>
      private Vmomi.Vm.Device.VirtualUSB mUSB;
      private Vmomi.Vm.Device.VirtualUSB.USBBackingInfo mBacking;

      private System.ComponentModel.IContainer components = null;

   }
}
