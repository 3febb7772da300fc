/*
 * Builds a VirtualUSB device for the wizard, backed by whichever host USB device the user picks.
 * Initialize must run before use: after the base setup it takes the VirtualUSBOption from
 * VirtualContext and refills UsbDeviceList from VirtualContext's UsbInfo entries. The page binds
 * its list control to UsbDeviceList, and the selection made there feeds BuildBackingInfo. The
 * chosen device's Name goes into the backing, and connect info comes from the option.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbDevice
{
   using System;
   using System.Collections;
   using System.Collections.Generic;

   using VpxClient;
   using VpxClient.Common.ControlBinding;
   using VpxClient.Common.Localization;
   using VpxClient.Common.Util;
   using VpxClientCommon.Util;
   using Vmomi.Vm.Device;
   using Vmomi.Vm;

   using VirtualInfrastructure;

   internal class UsbDeviceBuilder : VirtualDeviceBuilder
   {
      private VirtualUSBOption mVirtualUSBOption;

      /// <summary>
      /// The Usb device builder holds an ISingleSelection, which surfaces a selected
      /// Usb device.
      /// </summary>
      public ISingleSelection UsbDeviceList
      {
         get { return mUsbDeviceList; }
      }
      /// <summary>
      /// BuildUsbDeviceList replaces this instance. Any reference or event subscription taken
      /// before Initialize points at the old, empty list.
      /// </summary>
      private ISingleSelection mUsbDeviceList = new SimpleSingleSelection(typeof(UsbInfo));

      public UsbDeviceBuilder()
      {
      }

      public override void Initialize()
      {
         base.Initialize();

         ScanDeviceOptions();
         VpxDebug.Assert(null != mVirtualUSBOption);

         BuildUsbDeviceList();
      }

      private void ScanDeviceOptions()
      {
         ICollection usbOptions =
            VirtualContext.GetDeviceOptions(typeof(VirtualUSBOption));

         VpxDebug.Assert(1 == usbOptions.Count);
         // Keeps the last option enumerated; with none the field stays null.
         foreach (VirtualUSBOption usbOption in usbOptions)
         {
            mVirtualUSBOption = usbOption;
         }
      }

      private void BuildUsbDeviceList()
      {
         ICollection usbDevices = VirtualContext.GetDeviceInfos(typeof(UsbInfo));

         // A new selection on each call, so calling Initialize again rebuilds the list instead of
         // appending duplicates.
         mUsbDeviceList = new SimpleSingleSelection(typeof(UsbInfo));
         foreach (UsbInfo usbInfo in usbDevices)
         {
            mUsbDeviceList.Add(usbInfo);
         }
     }

      protected override VirtualDevice.BackingInfo BuildBackingInfo()
      {
         VirtualUSB.USBBackingInfo backingInfo =
            new VirtualUSB.USBBackingInfo();

         // With nothing selected, the backing is returned with DeviceName left unset.
         UsbInfo usbInfo = UsbDeviceList.SelectedItem as UsbInfo;
         if (null != usbInfo)
         {
            backingInfo.DeviceName = usbInfo.Name;
         }

         return backingInfo;
      }

      protected override VirtualDevice BuildDevice()
      {
         VirtualUSB usbDevice =
            new VirtualUSB();

         // The device itself carries nothing from the selection; the chosen host device reaches it
         // only through BuildBackingInfo.
         return usbDevice;
      }

      protected override VirtualDeviceSpec CreateDeviceSpec()
      {
         return base.CreateDeviceSpec();
      }

      protected override VirtualDevice.ConnectInfo BuildConnectInfo()
      {
         return BuildConnectInfo(mVirtualUSBOption);
      }

      private class UsbInfoItem : UsbInfo
      {
         public UsbInfoItem(string desc, string name)
         {
            mDescription = desc;
            mName = name;
         }
      }
   }
}
