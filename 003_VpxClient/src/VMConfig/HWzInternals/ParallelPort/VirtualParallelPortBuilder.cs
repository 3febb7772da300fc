/*
 * A builder that makes a parallel port device and its backing from the parallel port option and
 * the host's parallel ports. Initialize has to run before the switch and the port list mean
 * anything: it finds the option's file and device backings, lists the host's ports, enables the
 * switch states that are possible and picks the first choice. The page binds to
 * BackingOptionSwitch and PhysicalPorts and writes OutputFile. BuildBackingInfo then turns the
 * current choice into either a file backing or a device backing.
 */
namespace VpxClient.VMConfig.HWzInternals.ParallelPort
{
   using System;

   using VpxClient.Common.ControlBinding;
   using Vmomi.Vm.Device;

   /// <summary>
   /// Builds a parallel port for the add hardware wizard: backed by a parallel port of the host
   /// or by an output file on a datastore, as the parallel port option offers; the file is the
   /// default, as for a serial port. The port goes on the super I/O controller, which takes as
   /// many ports as its option allows.
   /// </summary>
   internal class VirtualParallelPortBuilder : VirtualDeviceBuilder
   {
      public enum BackingOptions
      {
         /// <summary>
         /// None is the switch's starting value, and it stays the choice when Initialize finds
         /// neither backing.
         /// </summary>
         None = 0,
         Port,
         File,
      }

      /// <summary>
      /// These stay null until Initialize finds the option and its backings.
      /// </summary>
      private VirtualParallelPortOption mOption = null;
      private VirtualParallelPortOption.FileBackingOption mFileBackingOption = null;
      private VirtualParallelPortOption.DeviceBackingOption mPortBackingOption = null;

      private IEnumImpl mBackingOptionSwitch = new IEnumImpl((int)BackingOptions.None);
      private SimpleSingleSelection mPhysicalPorts = new SimpleSingleSelection(typeof(object));
      private string mOutputFile = string.Empty;
      /// <summary>
      /// Counts the host port names added, so the Port state is enabled only when there is at least
      /// one.
      /// </summary>
      private int mPhysicalPortsCount = 0;

      public VirtualParallelPortBuilder()
      {
      }

      public override bool CanBuildDevice()
      {
         VirtualSIOControllerOption sio = null;
         // The loop keeps the last SIO controller option it is given.
         foreach (VirtualSIOControllerOption o in VirtualContext.GetDeviceOptions(typeof(VirtualSIOControllerOption)))
         {
            sio = o;
         }
         if (null == sio || null == sio.NumParallelPorts)
         {
            // With no SIO option, or one without a NumParallelPorts range, nothing limits the
            // count; with Max 3, two existing ports allow a third, and three do not.
            return true;
         }
         return GetDeviceCount(typeof(VirtualParallelPort)) < sio.NumParallelPorts.Max;
      }

      public override void Initialize()
      {
         base.Initialize();
         foreach (VirtualParallelPortOption o in VirtualContext.GetDeviceOptions(typeof(VirtualParallelPortOption)))
         {
            mOption = o;
         }
         // Without an option, both backing options stay null, so no backing state is enabled
         // below.
         VpxDebug.Assert(null != mOption);
         if (null != mOption)
         {
            mFileBackingOption = FindBackingOption(mOption, typeof(VirtualParallelPortOption.FileBackingOption)) as VirtualParallelPortOption.FileBackingOption;
            mPortBackingOption = FindBackingOption(mOption, typeof(VirtualParallelPortOption.DeviceBackingOption)) as VirtualParallelPortOption.DeviceBackingOption;
         }
         foreach (Vmomi.Vm.ParallelInfo info in GetDeviceInfos(typeof(Vmomi.Vm.ParallelInfo)))
         {
            mPhysicalPorts.Add(info.Name);
            mPhysicalPortsCount++;
         }
         if (mPhysicalPortsCount > 0)
         {
            // The first host port is preselected, so a Port backing has a device name from the
            // start.
            mPhysicalPorts.SelectedIndex = 0;
         }
         // For example, a host with no parallel ports disables Port, so File is chosen if the
         // option offers it; otherwise the choice stays None.
         mBackingOptionSwitch.AddState((int)BackingOptions.File, null != mFileBackingOption);
         mBackingOptionSwitch.AddState((int)BackingOptions.Port, null != mPortBackingOption && mPhysicalPortsCount > 0);
         // A port of the host is the first choice; an output file when the host has none.
         if (mBackingOptionSwitch.IsEnabled((int)BackingOptions.Port))
         {
            mBackingOptionSwitch.SetChoice((int)BackingOptions.Port);
         }
         else if (null != mFileBackingOption)
         {
            mBackingOptionSwitch.SetChoice((int)BackingOptions.File);
         }
         // The handler is attached after the first SetChoice, so the initial choice does not raise
         // BackingOptionChanged.
         mBackingOptionSwitch.ChoiceChanged += new EventHandler(OnBackingOptionSwitchChanged);
      }

      public BackingOptions BackingOption
      {
         get { return (BackingOptions)mBackingOptionSwitch.GetChoice(); }
         set
         {
            // Setting the current value again does nothing, so the switch is not touched.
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

      /// <summary>The host's parallel ports; the selected one backs a port backing.</summary>
      public ISingleSelection PhysicalPorts
      {
         get { return mPhysicalPorts; }
      }

      /// <summary>The datastore path of the output file.</summary>
      public string OutputFile
      {
         get { return mOutputFile; }
         // Null is stored as empty and any other value is trimmed; for example, "  a.txt " becomes
         // "a.txt".
         set { mOutputFile = value == null ? string.Empty : value.Trim(); }
      }

      private void OnBackingOptionSwitchChanged(object sender, EventArgs e)
      {
         // Forwards the switch's change, which is what the page listens for to re-enable its
         // controls.
         FireBackingOptionChanged();
      }

      protected override VirtualDevice BuildDevice()
      {
         VirtualParallelPort port = VirtualParallelPort.NewInstance();
         // The key is set to -1 before the port is given to AssignDeviceKey.
         port.Key = -1;
         AssignDeviceKey(port);
         return port;
      }

      protected override VirtualDevice.BackingInfo BuildBackingInfo()
      {
         switch (BackingOption)
         {
            case BackingOptions.File:
            {
               VirtualParallelPort.FileBackingInfo info = VirtualParallelPort.FileBackingInfo.NewInstance();
               info.FileName = OutputFile;
               return info;
            }
            case BackingOptions.Port:
            {
               VirtualParallelPort.DeviceBackingInfo info = VirtualParallelPort.DeviceBackingInfo.NewInstance();
               info.DeviceName = mPhysicalPorts.SelectedItem == null ? string.Empty : mPhysicalPorts.SelectedItem.ToString();
               return info;
            }
         }
         // Reached for None, so no backing is built.
         return null;
      }

      protected override VirtualDevice.ConnectInfo BuildConnectInfo()
      {
         // Uses the option found in Initialize, which can be null when none was found.
         return BuildConnectInfo(mOption);
      }
   }
}
