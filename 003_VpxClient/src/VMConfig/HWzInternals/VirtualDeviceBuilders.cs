namespace VpxClient.VMConfig.HWzInternals
{
   using System;
   using System.Drawing;

   using Vmomi.Vm.Device;

   using VpxClient.Common.Localization;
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

   /// <summary>
   /// Makes the device builder of a kind of device option; the checks run in the same order as
   /// the page manager factory's, so a builder and a page manager always belong together.
   /// </summary>
   internal class VirtualDeviceBuilders
   {
      /// <summary>The builder for the option, or null for a kind the wizard does not add.</summary>
      public static VirtualDeviceBuilder CreateBuilder(VirtualDeviceOption option)
      {
         if (option is VirtualCdromOption)
         {
            return new VirtualCdRomBuilder();
         }
         else if (option is VirtualEthernetCardOption)
         {
            return new VirtualEthernetBuilder();
         }
         else if (option is VirtualFloppyOption)
         {
            return new VirtualFloppyBuilder();
         }
         else if (option is VirtualParallelPortOption)
         {
            return new VirtualParallelPortBuilder();
         }
         else if (option is VirtualSerialPortOption)
         {
            return new VirtualSerialPortBuilder();
         }
         else if (option is VirtualSCSIPassthroughOption)
         {
            return new VirtualScsiDeviceBuilder();
         }
         else if (option is VirtualDiskOption)
         {
            return new VirtualDiskBuilder();
         }
         else if (option is VirtualSoundCardOption)
         {
            return new SoundCardBuilder();
         }
         else if (option is VirtualUSBControllerOption)
         {
            return new UsbControllerBuilder();
         }
         else if (option is VirtualUSBOption)
         {
            return new UsbDeviceBuilder();
         }
         // Controllers of the motherboard and the like are not added by the user.
         return null;
      }
   }

   /// <summary>
   /// How the add hardware wizard shows a kind of device on its type page: its name and its
   /// picture, the same pictures the properties editor shows beside its devices.
   /// </summary>
   internal class VirtualDevicePresentation
   {
      /// <summary>The name of the kind of device an option type stands for.</summary>
      public static string LookupDisplayName(Type optionType)
      {
         string key;
         if (typeof(VirtualCdromOption).IsAssignableFrom(optionType)) key = "CdRom";
         else if (typeof(VirtualEthernetCardOption).IsAssignableFrom(optionType)) key = "Ethernet";
         else if (typeof(VirtualFloppyOption).IsAssignableFrom(optionType)) key = "Floppy";
         else if (typeof(VirtualParallelPortOption).IsAssignableFrom(optionType)) key = "ParallelPort";
         else if (typeof(VirtualSerialPortOption).IsAssignableFrom(optionType)) key = "SerialPort";
         else if (typeof(VirtualSCSIPassthroughOption).IsAssignableFrom(optionType)) key = "ScsiDevice";
         else if (typeof(VirtualDiskOption).IsAssignableFrom(optionType)) key = "HardDisk";
         else if (typeof(VirtualSoundCardOption).IsAssignableFrom(optionType)) key = "SoundCard";
         else if (typeof(VirtualUSBControllerOption).IsAssignableFrom(optionType)) key = "UsbController";
         else if (typeof(VirtualUSBOption).IsAssignableFrom(optionType)) key = "UsbDevice";
         else return optionType.Name;
         return Resource.GetString("HWz.DeviceType." + key);
      }

      /// <summary>The picture of the kind of device an option type stands for.</summary>
      public static Image GetDeviceIcon(Type optionType)
      {
         string path;
         if (typeof(VirtualCdromOption).IsAssignableFrom(optionType)) path = "devices/cdrom";
         else if (typeof(VirtualEthernetCardOption).IsAssignableFrom(optionType)) path = "devices/nic";
         else if (typeof(VirtualFloppyOption).IsAssignableFrom(optionType)) path = "devices/floppy";
         else if (typeof(VirtualParallelPortOption).IsAssignableFrom(optionType)) path = "devices/parallel";
         else if (typeof(VirtualSerialPortOption).IsAssignableFrom(optionType)) path = "devices/serial";
         else if (typeof(VirtualSCSIPassthroughOption).IsAssignableFrom(optionType)) path = "devices/scsi";
         else if (typeof(VirtualSoundCardOption).IsAssignableFrom(optionType)) path = "icons/sound";
         else if (typeof(VirtualUSBControllerOption).IsAssignableFrom(optionType)) path = "icons/usb";
         else if (typeof(VirtualUSBOption).IsAssignableFrom(optionType)) path = "icons/usb";
         else path = "devices/disk";
         Image image = Resource.GetImage(path);
         return image ?? new Bitmap(16, 16);
      }
   }
}
