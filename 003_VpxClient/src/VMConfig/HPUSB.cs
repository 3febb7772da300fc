/*
 * Configuration page for a VM's USB controller, which has no settings to edit: it shows a fixed
 * description and returns a fixed summary string. ScanOptions only checks that the host lists a
 * USB controller option, and CheckDeviceStatus turns an Invalid scan into InvalidOptions; any
 * other status counts as OK.
 */
#region Using directives

using System.Windows.Forms;

using Vmomi.Vm.Device;

using VirtualInfrastructure.Utils;

using VpxClient.Common.Localization;

#endregion


namespace VpxClient.VMConfig
{
   public class HPUSB : HardwarePage
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label staticDescription;

      public HPUSB()
      {
         InitializeComponent();
      }

      public HPUSB(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();
         mHelpID = 1092;
      }

      public override bool HandlesDevice(VirtualDevice dev)
      {
         return dev is VirtualUSBController;
      }

      public override string NewDeviceName(VirtualDevice device)
      {
         return VpxClient.Common.Localization.Resource.GetString("CfgEdit.HPUSB.NewLabel");
      }

      private string mSummary = VpxClient.Common.Localization.Resource.GetString("CfgEdit.HPUSB.Summary");
      VirtualUSBControllerOption mOption = null;
      VirtualUSBController mUSB = null;

      /// <summary>
      /// Takes the first matching option and stops; it returns Scanned directly instead of asking
      /// the base page.
      /// </summary>
      protected override OptionsStatus ScanOptions()
      {
         mOption = null;
         foreach (VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (option is VirtualUSBControllerOption)
            {
               mOption = option as VirtualUSBControllerOption;
               break;
            }
         }
         if (mOption == null)
         {
            Log.Trace("HPUSB: no USB Controller Option found");
            return OptionsStatus.Invalid;
         }
         return OptionsStatus.Scanned;
      }

      /// <summary>
      /// Reads mOptionsStatus; any value other than Invalid gives OK.
      /// </summary>
      protected override DeviceStatus CheckDeviceStatus()
      {
         if (mOptionsStatus == OptionsStatus.Invalid)
         {
            return DeviceStatus.InvalidOptions;
         }
         return DeviceStatus.OK;
      }

      /// <summary>
      /// The same text is returned for every controller; it is loaded once, when the page is
      /// created.
      /// </summary>
      public override string SummarizeDevice(VirtualDevice device)
      {
         return mSummary;
      }

      public override void Activate(object token, VirtualDevice device)
      {
         base.Activate(token, device);

         mUSB = (VirtualUSBController) device;

         mCE.SetPageInfo("", "");
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPUSB));
         this.staticDescription = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // staticDescription
         // 
         resources.ApplyResources(this.staticDescription, "staticDescription");
         this.staticDescription.Name = "staticDescription";
         // 
         // HPUSB
         // 
         this.Controls.Add(this.staticDescription);
         resources.ApplyResources(this, "$this");
         this.Name = "HPUSB";
         this.ResumeLayout(false);
      }
      #endregion
   }
}
