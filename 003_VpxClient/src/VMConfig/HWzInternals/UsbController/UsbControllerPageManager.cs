/*
 * Gives the wizard its single USB controller page. The page is created once per manager and
 * attached to the owning TocWizard in the constructor. Both page enumerations return a new
 * ArrayList holding that same instance.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbController
{
   using System.Collections;
   using System.Resources;
   using System.Windows.Forms;
   using Vmomi.Vm;
   using Vmomi.Vm.Device;
   using VpxClientCommon.WizardFramework;
   using VpxClient.Common.Localization;

   internal class UsbControllerPageManager : HWzPageManager
   {
      private UsbControllerPage mUsbControllerPage = new UsbControllerPage();

      public UsbControllerPageManager(TocWizard myBoss) : base(myBoss)
      {
         mUsbControllerPage.AttachPageWizard(myBoss);
      }

      public override IEnumerable GetPages()
      {
         return new ArrayList(){ mUsbControllerPage };
      }

      public override IEnumerable GetPageThread()
      {
         return new ArrayList(){mUsbControllerPage};
      }

      protected override void UnhookEventHandlers(VirtualDeviceBuilder data)
      {
         // Only the base unhooking applies; this step has no extra handlers.
         base.UnhookEventHandlers(data);
      }
   }
}
