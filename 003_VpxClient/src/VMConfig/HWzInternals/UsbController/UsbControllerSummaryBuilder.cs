/*
 * Writes the wizard summary row that tells whether the new USB controller connects devices
 * automatically. The value is shown as a localized Yes or No.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbController
{
   using VpxClient.Common.Util;
   using VpxClient.Common.Localization;

   internal class UsbControllerSummaryBuilder : DeviceSummaryBuilder
   {
      public UsbControllerSummaryBuilder()
      {
      }

      public override void BuildDeviceSummary()
      {
         if (!CheckValid())
         {
            return;
         }

         UsbControllerBuilder builder = DeviceBuilder as UsbControllerBuilder;
         // The row is only written when the option supports auto-assign. Otherwise
         // InitAutoAssignSwitch has disabled the switch, and the row is left out.
         if (builder.AutoAssignSwitch.Enabled)
         {
            string text = builder.AutoAssign ?
               Resource.GetString("Common.Label.Yes") :
               Resource.GetString("Common.Label.No");
            SummaryWriter.AddSummaryItem(
               Resource.GetString("UsbController.UsbControllerSummaryBuilder.AutomaticallyConnectDevices"), 
               text);
         }
      }
   }
}
