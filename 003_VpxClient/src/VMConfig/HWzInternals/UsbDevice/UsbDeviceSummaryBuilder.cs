/*
 * Writes one summary row naming the selected host USB device by its Description. Nothing is
 * written when the builder is of another type or when no device is selected.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbDevice
{
   using VpxClient.Common.Util;
   using VpxClient.Common.Localization;

   internal class UsbDeviceSummaryBuilder : DeviceSummaryBuilder
   {
      public UsbDeviceSummaryBuilder()
      {
      }

      public override void BuildDeviceSummary()
      {
         if (!CheckValid())
         {
            return;
         }

         UsbDeviceBuilder builder = DeviceBuilder as UsbDeviceBuilder;
         if (null != builder)
         {
            Vmomi.Vm.UsbInfo usbInfo = builder.UsbDeviceList.SelectedItem as Vmomi.Vm.UsbInfo;
            if (null != usbInfo)
            {
               SummaryWriter.AddSummaryItem(
                  Resource.GetString("UsbDevice.UsbDeviceSummaryBuilder.USBdevice"), 
                  usbInfo.Description);
            }
         }
      }
   }
}
