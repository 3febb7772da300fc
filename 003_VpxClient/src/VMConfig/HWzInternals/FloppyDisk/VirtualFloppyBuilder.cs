namespace VpxClient.VMConfig.HWzInternals.FloppyDisk
{
   using System;
   using System.Collections;

   using VpxClient.Common.ControlBinding;
   using Vmomi.Vm.Device;

   /// <summary>
   /// Builds a floppy drive for the add hardware wizard. The drive is backed by a floppy drive of
   /// the client machine, a floppy drive of the host, an existing floppy image on a datastore, or
   /// a new blank image that is created with the drive. The backings the floppy option offers are
   /// the ones the user may choose; the first offered one is the default. The drive goes on the
   /// super I/O controller, which takes as many drives as its option allows.
   /// </summary>
   internal class VirtualFloppyBuilder : VirtualDeviceBuilder
   {
      public enum BackingOptions
      {
         None = 0,
         Client,
         Host,
         ExistingImage,
         NewImage,
      }

      private VirtualFloppyOption mOption = null;
      private VirtualFloppyOption.RemoteDeviceBackingOption mRemoteBackingOption = null;
      private VirtualFloppyOption.DeviceBackingOption mDeviceBackingOption = null;
      private VirtualFloppyOption.ImageBackingOption mImageBackingOption = null;

      private IEnumImpl mBackingOptionSwitch = new IEnumImpl((int)BackingOptions.None);
      private SimpleSingleSelection mHostDrives = new SimpleSingleSelection(typeof(object));
      private string mImageFile = string.Empty;
      private int mHostDrivesCount = 0;

      public VirtualFloppyBuilder()
      {
      }

      /// <summary>
      /// The super I/O controller takes a limited number of floppy drives; without its option the
      /// server has the last word.
      /// </summary>
      public override bool CanBuildDevice()
      {
         VirtualSIOControllerOption sio = null;
         foreach (VirtualSIOControllerOption o in VirtualContext.GetDeviceOptions(typeof(VirtualSIOControllerOption)))
         {
            sio = o;
         }
         if (null == sio || null == sio.NumFloppyDrives)
         {
            return true;
         }
         return GetDeviceCount(typeof(VirtualFloppy)) < sio.NumFloppyDrives.Max;
      }

      public override void Initialize()
      {
         base.Initialize();
         foreach (VirtualFloppyOption o in VirtualContext.GetDeviceOptions(typeof(VirtualFloppyOption)))
         {
            mOption = o;
         }
         VpxDebug.Assert(null != mOption);
         if (null != mOption)
         {
            mRemoteBackingOption = FindBackingOption(mOption, typeof(VirtualFloppyOption.RemoteDeviceBackingOption)) as VirtualFloppyOption.RemoteDeviceBackingOption;
            mDeviceBackingOption = FindBackingOption(mOption, typeof(VirtualFloppyOption.DeviceBackingOption)) as VirtualFloppyOption.DeviceBackingOption;
            mImageBackingOption = FindBackingOption(mOption, typeof(VirtualFloppyOption.ImageBackingOption)) as VirtualFloppyOption.ImageBackingOption;
         }

         foreach (Vmomi.Vm.FloppyInfo info in GetDeviceInfos(typeof(Vmomi.Vm.FloppyInfo)))
         {
            mHostDrives.Add(info.Name);
            mHostDrivesCount++;
         }
         if (mHostDrivesCount > 0)
         {
            mHostDrives.SelectedIndex = 0;
         }

         mBackingOptionSwitch.AddState((int)BackingOptions.Client, null != mRemoteBackingOption);
         mBackingOptionSwitch.AddState((int)BackingOptions.Host, null != mDeviceBackingOption && mHostDrivesCount > 0);
         mBackingOptionSwitch.AddState((int)BackingOptions.ExistingImage, null != mImageBackingOption);
         mBackingOptionSwitch.AddState((int)BackingOptions.NewImage, null != mImageBackingOption);
         foreach (BackingOptions b in new BackingOptions[] { BackingOptions.Client, BackingOptions.Host, BackingOptions.ExistingImage })
         {
            if (mBackingOptionSwitch.IsEnabled((int)b))
            {
               mBackingOptionSwitch.SetChoice((int)b);
               break;
            }
         }
         // A drive of the client is connected by the client, never at power on.
         ConnectAtPowerOn = BackingOptions.Client != BackingOption;
         mBackingOptionSwitch.ChoiceChanged += new EventHandler(OnBackingOptionSwitchChanged);
      }

      public BackingOptions BackingOption
      {
         get { return (BackingOptions)mBackingOptionSwitch.GetChoice(); }
         set
         {
            if (value != BackingOption)
            {
               mBackingOptionSwitch.SetChoice((int)value);
            }
         }
      }

      public IEnum BackingOptionSwitch
      {
         get { return mBackingOptionSwitch; }
      }

      /// <summary>The host's floppy drives; the selected one backs a host drive.</summary>
      public ISingleSelection HostDrives
      {
         get { return mHostDrives; }
      }

      /// <summary>The datastore path of the image, "[datastore] folder/name.flp".</summary>
      public string ImageFile
      {
         get { return mImageFile; }
         set { mImageFile = value == null ? string.Empty : value.Trim(); }
      }

      private void OnBackingOptionSwitchChanged(object sender, EventArgs e)
      {
         if (BackingOptions.Client == BackingOption)
         {
            ConnectAtPowerOn = false;
         }
         FireBackingOptionChanged();
      }

      protected override VirtualDevice BuildDevice()
      {
         VirtualFloppy floppy = VirtualFloppy.NewInstance();
         floppy.Key = -1;
         AssignDeviceKey(floppy);
         return floppy;
      }

      protected override VirtualDevice.BackingInfo BuildBackingInfo()
      {
         switch (BackingOption)
         {
            case BackingOptions.Client:
            {
               VirtualFloppy.RemoteDeviceBackingInfo info = VirtualFloppy.RemoteDeviceBackingInfo.NewInstance();
               info.DeviceName = string.Empty;
               info.UseAutoDetect = false;
               FileOperation = null;
               return info;
            }
            case BackingOptions.Host:
            {
               VirtualFloppy.DeviceBackingInfo info = VirtualFloppy.DeviceBackingInfo.NewInstance();
               info.DeviceName = mHostDrives.SelectedItem == null ? string.Empty : mHostDrives.SelectedItem.ToString();
               FileOperation = null;
               return info;
            }
            case BackingOptions.ExistingImage:
            case BackingOptions.NewImage:
            {
               VirtualFloppy.ImageBackingInfo info = VirtualFloppy.ImageBackingInfo.NewInstance();
               info.FileName = BackingOptions.NewImage == BackingOption
                  ? ConfigHelpers.EnsureHasExtension(ImageFile, ".flp") : ImageFile;
               // A new image is created with the drive.
               FileOperation = BackingOptions.NewImage == BackingOption
                  ? (VirtualDeviceSpec.FileOperationOptional)VirtualDeviceSpec.FileOperation.create : null;
               return info;
            }
         }
         return null;
      }

      protected override VirtualDevice.ConnectInfo BuildConnectInfo()
      {
         return BuildConnectInfo(mOption);
      }
   }
}
