/*
 * Builds the device used to add a USB controller in the hardware wizard. Initialize must run
 * first: it runs the base setup, takes the VirtualUSBControllerOption from VirtualContext and
 * seeds the auto-assign switch from that option's AutoAssignController. The wizard page and the
 * summary read AutoAssignSwitch. BuildDevice copies the switch state onto a new
 * VirtualUSBController, but only while the switch is enabled. The controller gets no backing, and
 * its connect info comes from the same option.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbController
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Windows.Forms;
   using VpxClient.Common.Localization;
   using VpxClient.Common.Util;
   using VpxClient.Common.ControlBinding;
   using Vmomi.Vm.Device;
   using Vmomi.Option;

   using VirtualInfrastructure;

   internal class UsbControllerBuilder : VirtualDeviceBuilder
   {
      /// <summary>
      /// Set by ScanDeviceOptions and null until Initialize runs; BuildConnectInfo hands it to the
      /// base helper.
      /// </summary>
      private VirtualUSBControllerOption mVirtualUSBControllerOption;

      public IBoolean AutoAssignSwitch
      {
         get { return mAutoAssignSwitch; }
      }
      public bool AutoAssign
      {
         get { return mAutoAssignSwitch.State; }
         set { mAutoAssignSwitch.State = value; }
      }
      /// <summary>
      /// Starts enabled with state true, but InitAutoAssignSwitch overwrites both Enabled and State
      /// during Initialize.
      /// </summary>
      private IBooleanImpl mAutoAssignSwitch = new IBooleanImpl(true);

      public UsbControllerBuilder()
      {
      }

      public override void Initialize()
      {
         base.Initialize();

         ScanDeviceOptions();
         VpxDebug.Assert(null != mVirtualUSBControllerOption);

         InitAutoAssignSwitch();
      }

      private void ScanDeviceOptions()
      {
         ICollection usbControllerOptions =
            VirtualContext.GetDeviceOptions(typeof(VirtualUSBControllerOption));

         VpxDebug.Assert(1 == usbControllerOptions.Count);
         // Keeps the last option enumerated; with an empty collection the field stays null.
         foreach (VirtualUSBControllerOption usbControllerOption in usbControllerOptions)
         {
            mVirtualUSBControllerOption = usbControllerOption;
         }
      }

      private void InitAutoAssignSwitch()
      {
         VpxDebug.Assert(null != mVirtualUSBControllerOption);
         if (null != mVirtualUSBControllerOption)
         {
            BoolOption autoAssign = mVirtualUSBControllerOption.AutoAssignController;
            // An absent or unsupported option disables the switch and forces it to false. The
            // summary then omits the row, and BuildDevice leaves AutoConnectDevices at the
            // controller's default.
            if ((null != autoAssign) && autoAssign.Supported)
            {
               mAutoAssignSwitch.Enabled = true;
               mAutoAssignSwitch.State = autoAssign.DefaultValue;
            }
            else
            {
               mAutoAssignSwitch.Enabled = false;
               mAutoAssignSwitch.State = false;
            }
         }
      }

      protected override VirtualDevice.BackingInfo BuildBackingInfo()
      {
         // A USB controller has no backing, so none is built.
         return null;
      }

      protected override VirtualDevice BuildDevice()
      {
         VirtualUSBController usbController = new VirtualUSBController();

         // With the switch disabled, the user's choice is not applied to the device.
         if (mAutoAssignSwitch.Enabled)
         {
            usbController.AutoConnectDevices = mAutoAssignSwitch.State;
         }

         return usbController;
      }

      protected override VirtualDeviceSpec CreateDeviceSpec()
      {
         return base.CreateDeviceSpec();
      }

      protected override VirtualDevice.ConnectInfo BuildConnectInfo()
      {
         return BuildConnectInfo(mVirtualUSBControllerOption);
      }
   }
}
