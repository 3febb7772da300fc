/*
 * Maps a device option to the page manager that drives its wizard pages. It tests the option's
 * type in a fixed order, and the first match decides the manager. An unrecognized option asserts
 * in debug builds and yields null.
 */
using VpxClient.Common;
using Vmomi.Vm.Device;

using VpxClient.VMConfig.HWzInternals.CdRom;
using VpxClient.VMConfig.HWzInternals.Ethernet;
using VpxClient.VMConfig.HWzInternals.FloppyDisk;
using VpxClient.VMConfig.HWzInternals.HardDisk;
using VpxClient.VMConfig.HWzInternals.ParallelPort;
using VpxClient.VMConfig.HWzInternals.Scsi;
using VpxClient.VMConfig.HWzInternals.SerialPort;
using VpxClient.VMConfig.HWzInternals.SoundCard;
using VpxClient.VMConfig.HWzInternals.UsbController;
using VpxClient.VMConfig.HWzInternals.UsbDevice;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;


namespace VpxClient.VMConfig.HWzInternals
{
   internal class HWzPageManagerFactory
   {
      public static HWzPageManager CreatePageManager
             (TocWizard myboss, VirtualDeviceOption option)
      {
         HWzPageManager pageManager;

         // Checks run top to bottom, so an option that matches more than one test gets the
         // earliest manager listed.
         if (option is VirtualCdromOption)
         {
            pageManager = new CdRomWizadPageManager(myboss);
         }
         else if (option is VirtualEthernetCardOption)
         {
            pageManager = new EthernetWizardPageManager(myboss);
         }
         else if (option is VirtualFloppyOption)
         {
            pageManager = new FloppyDiskWizardPageManager(myboss);
         }
         else if (option is VirtualParallelPortOption)
         {
            pageManager = new ParallelPortWizardPageManager(myboss);
         }
         else if (option is VirtualSerialPortOption)
         {
            pageManager = new SerialPortWizardPageManager(myboss);
         }
         else if (option is VirtualSCSIPassthroughOption)
         {
            pageManager = new ScsiDeviceWizardPageManager(myboss);
         }
         else if (option is VirtualDiskOption)
         {
            // This manager builds and attaches all its disk pages inside its constructor.
            pageManager = new VirtualDiskWizardPageManager(myboss);
         }
        else if (option is VirtualSoundCardOption)
         {
            pageManager = new SoundCardPageManager(myboss);
         }
         else if (option is VirtualUSBControllerOption)
         {
            pageManager = new UsbControllerPageManager(myboss);
         }
         else if (option is VirtualUSBOption)
         {
            pageManager = new UsbDevicePageManager(myboss);
         }
         else
         {
            //No page manager
            pageManager = null;
            // In release builds this falls through and returns null, so callers must handle a null
            // manager.
            VpxDebug.Assert(false, "Not implemented", "Page manager not implemented");
         }

        return pageManager;
      }
   }
}
