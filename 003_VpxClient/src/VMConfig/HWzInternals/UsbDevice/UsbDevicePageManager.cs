/*
 * Gives the wizard its single USB device page. The page is created once per manager and attached
 * to the owning TocWizard in the constructor. Both page enumerations return a new ArrayList
 * holding that same instance.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbDevice
{
   using System.Collections;
   using System.Resources;
   using System.Windows.Forms;
   using Vmomi.Vm;
   using Vmomi.Vm.Device;
   using VpxClientCommon.WizardFramework;
   using VpxClient.Common.Localization;

   internal class UsbDevicePageManager : HWzPageManager
   {
      private UsbDevicePage mUsbDevicePage = new UsbDevicePage();

      public UsbDevicePageManager(TocWizard myBoss) : base(myBoss)
      {
         mUsbDevicePage.AttachPageWizard(myBoss);
      }

      public override IEnumerable GetPages()
      {
         return new ArrayList(){ mUsbDevicePage };
      }

      public override IEnumerable GetPageThread()
      {
         return new ArrayList(){mUsbDevicePage};
      }

      protected override void UnhookEventHandlers(VirtualDeviceBuilder data)
      {
         // Only the base unhooking applies; the page's own SelectionChanged subscription is not
         // removed here.
         base.UnhookEventHandlers(data);
      }
   }
}
