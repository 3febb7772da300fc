using System;
using System.Collections.Generic;
using System.Drawing;
using VpxClient.Common.Localization;

namespace VpxClient.Ovf.Export
{
    /// <summary>
    /// Records one virtual device that cannot be exported and why. It also maps the device type to
    /// an icon index for the error list.
    /// </summary>
    public class DeviceError : Exception
    {
        private static bool mInitialized = false;
        private Vmomi.Vm.Device.VirtualDevice mDevice;
        private ErrorReason mReason;

        /// <summary>
        /// Allows access to the device name.
        /// </summary>
        public string DeviceName
        {
            get { return mDevice.DeviceInfo.Label; }
        }

        /// <summary>
        /// Describes why the device failed to be exported.
        /// </summary>
        public string Reason
        {
            get
            {
                // These reason texts are fixed English and are not localised.
                switch (mReason)
                {
                    case ErrorReason.NotSupported:
                        return "The export format does not support this device";
                    case ErrorReason.InvalidBacking:
                        return "The export format does not support the backing of this device";
                    default:
                        return "Unable to export device";
                }
            }
        }

        /// <summary>
        /// Initializes the mImages member variable with the 
        /// icons for each device.
        /// </summary>
        private static void InitializeImages()
        {
            // Order matters: ImageIndex returns positions in this list, and ExportErrorForm copies
            // it as-is into an empty ImageList.
            mImages = new List<System.Drawing.Image>();
            mImages.Add(LoadImage("icons/usb"));
            mImages.Add(LoadImage("icons/sound"));
            mImages.Add(LoadImage("devices/floppy"));
            mImages.Add(LoadImage("devices/cdrom"));
            mImages.Add(LoadImage("devices/scsi"));
            mImages.Add(LoadImage("devices/parallel"));
            mImages.Add(LoadImage("devices/serial"));
            mImages.Add(LoadImage("devices/disk"));
        }

        /// <summary>
        /// Loads an image with the specified path. If the path is
        /// not findable, then a 1x1 image will be returned.
        /// </summary>
        private static System.Drawing.Image LoadImage(string path)
        {
            System.Drawing.Image image = Resource.GetImage(path);
            if (null == image)
            {
                // A 1x1 placeholder keeps every later icon at its expected index when one resource
                // is missing.
                image = new Bitmap(1, 1);
            }
            return image;
        }

        /// <summary>
        /// List of devices icons for showing devices.
        /// </summary>
        private static List<System.Drawing.Image> mImages;
        /// <summary>
        /// Get the array of images representing all the images
        /// for the device errors.
        /// </summary>
        public static System.Drawing.Image[] ImageList
        {
            get
            {
                if (null == mImages)
                {
                    InitializeImages();
                }
                // Returns a new array each call, so callers cannot change the shared list.
                return mImages.ToArray();
            }
        }

        /// <summary>
        /// Allows users to select a device icon.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                // Indices must match the order in InitializeImages. Any device type not listed
                // here gets the disk icon, 7.
                if (mDevice is Vmomi.Vm.Device.VirtualUSBController)
                    return 0;
                else if (mDevice is Vmomi.Vm.Device.VirtualSoundCard)
                    return 1;
                else if (mDevice is Vmomi.Vm.Device.VirtualFloppy)
                    return 2;
                else if (mDevice is Vmomi.Vm.Device.VirtualCdrom)
                    return 3;
                else if (mDevice is Vmomi.Vm.Device.VirtualSCSIController)
                    return 4;
                else if (mDevice is Vmomi.Vm.Device.VirtualParallelPort)
                    return 5;
                else if (mDevice is Vmomi.Vm.Device.VirtualSerialPort)
                    return 6;
                else if (mDevice is Vmomi.Vm.Device.VirtualDisk)
                    return 7;
                else
                    return 7;
            }
        }

        /// <summary>
        /// Construct a device error given the device and the reason.
        /// </summary>
        public DeviceError(Vmomi.Vm.Device.VirtualDevice device, ErrorReason reason)
        {
            // InitializeImages replaces the shared list whenever this branch runs.
            if (!mInitialized)
                InitializeImages();
            mDevice = device;
            mReason = reason;
        }
    }
}
