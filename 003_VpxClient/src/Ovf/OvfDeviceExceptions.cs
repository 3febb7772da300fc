/*
 * Defines the device errors raised while handling OVF hardware: an abstract base that stores the
 * offending device name and requires a localized UI message, plus one subclass per kind of
 * failure. Each subclass passes a fixed English message containing the name to the base
 * constructor. Its GetUiMessage formats a localized resource string with the device name as
 * argument {0}.
 */
using System;
using System.Text;
using VirtualInfrastructure.Ovf;
using Vmomi.Vm;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.Ovf
{
   /// <summary>
   /// Subclasses must pass a device name to the constructor and override GetUiMessage. The name is
   /// stored once and only read after that.
   /// </summary>
   public abstract class OvfDeviceException : OvfException
   {
      /// <summary>
      /// Set only by the constructor.
      /// </summary>
      private string mDeviceName;

      public string DeviceName
      {
         get
         {
            return mDeviceName;
         }
      }

      /// <summary>
      /// Returns text for display, which is separate from the English exception message given to
      /// the base constructor.
      /// </summary>
      public abstract string GetUiMessage();

      public OvfDeviceException(string deviceName, string message) : base(message)
      {
         mDeviceName = deviceName;
      }
   }

   //
   // Thrown if an OVF device is uknown or unsupported
   //
   public class OvfUnsupportedDevice : OvfDeviceException
   {
      /// <summary>
      /// The name is quoted in the exception message, so a device "foo" gives "Unsupported device
      /// 'foo'".
      /// </summary>
      public OvfUnsupportedDevice(string deviceName) : base(deviceName, "Unsupported device '" + deviceName + "'")
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.UnsupportedDevice");
         // If the resource string has no {0} placeholder, the device name is simply left out. A
         // placeholder numbered above {0} makes String.Format throw FormatException, since only
         // one argument is supplied.
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if an OVF device backing is not supported 
   //
   public class OvfUnsupportedBacking : OvfDeviceException
   {
      /// <summary>
      /// The name follows the colon, so "foo" gives "Unsupported backing for device: foo".
      /// </summary>
      public OvfUnsupportedBacking(string deviceName) : base(deviceName, "Unsupported backing for device: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.UnsupportedBacking");
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if the device configuration is invalid; eg controller index too big
   //
   public class OvfInvalidDevice : OvfDeviceException
   {
      /// <summary>
      /// The English message names only the device, not the part of its configuration that is
      /// invalid.
      /// </summary>
      public OvfInvalidDevice(string deviceName) : base(deviceName, "Invalid device: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.InvalidDevice");
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if the device backing is invalid;
   //
   public class OvfInvalidBacking : OvfDeviceException
   {
      public OvfInvalidBacking(string deviceName) : base(deviceName, "Invalid backing for device: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.InvalidBacking");
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if ide harddisks are specified which currently is not supported
   //
   public class OvfIdeHarddisksNotSupported : OvfDeviceException
   {
      /// <summary>
      /// Raised per device, so the UI message names the specific IDE disk.
      /// </summary>
      public OvfIdeHarddisksNotSupported(string deviceName) : base(deviceName, "Ide harddisks are not supported for deivce: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.NoIdeHarddisks");
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if no device controller exists for the current device
   //
   public class OvfInvalidControllerForDevice : OvfDeviceException
   {
      /// <summary>
      /// One exception covers both an invalid controller and a missing one.
      /// </summary>
      public OvfInvalidControllerForDevice(string deviceName) : base(deviceName, "Invalid or missing controller for deivce: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.InvalidControllerForDevice");
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if the device controller busnumber is invalid
   //
   public class OvfInvalidBusNumberForDevice : OvfDeviceException
   {
      /// <summary>
      /// Like the controller case, one exception covers both a bad bus number and a missing one.
      /// </summary>
      public OvfInvalidBusNumberForDevice(string deviceName) : base(deviceName, "Invalid or missing bus number for deivce: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         string format = Resource.GetString("vpxClient.ImportVM.InvalidBusNumber");
         return String.Format(format, DeviceName);
      }
   }

   //
   // Thrown if the device controller address on the parent is invalid
   //
   public class OvfInvalidAddressOnParentForDevice : OvfDeviceException
   {
      public OvfInvalidAddressOnParentForDevice(string deviceName) : base(deviceName, "Invalid or missing address on parent for deivce: " + deviceName)
      {
      }

      public override string GetUiMessage()
      {
         // The address on parent is reported to the user through the unit-number message.
         string format = Resource.GetString("vpxClient.ImportVM.InvalidUnitNumber");
         return String.Format(format, DeviceName);
      }
   }
}
