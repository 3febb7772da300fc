namespace VpxClient.VMConfig
{
   using System;
   using Vmomi;
   using Vmomi.Vm;
   using Vmomi.Vm.Device;
   using VirtualInfrastructure;
   using VirtualInfrastructure.Utils;
   using VpxClient.Common.Localization;

   /// <summary>
   /// ConfigLimitChecker abstracts the Virtual Machine limits.  It's primary
   /// purpose is to remove the need for the UI to be aware of such limits.  We
   /// begin by examining the information we got about each device type, and we do
   /// things like determining which controller types are under PCI buses and how
   /// many we are allowed to add to any particular PCI bus.  We cache a certain amount
   /// of information once because it generally doesn't change.  We end by refreshing
   /// the config knowledge to the current reality.
   /// </summary>
   public class ConfigLimitChecker
   {
      protected ConfigEditor        mCE;
      protected ConfigOption        mConfig;
      protected VirtualHardwareOption mHardware;

      /// <summary>
      /// InitialScan fills the Buslogic, LSI, IDE, PCI, SIO and PS2 options and expects each kind
      /// exactly once.
      /// </summary>
      protected VirtualBusLogicControllerOption mOptBus  = null;
      protected VirtualLsiLogicControllerOption mOptLSI  = null;
      protected VirtualIDEControllerOption      mOptIDE  = null;
      protected VirtualPCIControllerOption      mOptPCI  = null;
      protected VirtualSIOControllerOption      mOptSIO  = null;
      protected VirtualPS2ControllerOption      mOptPS2  = null;
      protected VirtualUSBControllerOption      mOptUSB  = null;

      /// <summary>
      /// Found lazily by IsDeviceAllowed, not by the constructor.
      /// </summary>
      protected VirtualPCIController mPCIController = null;

      protected int  mMaxSCSIControllers;
      protected int  mMaxEthernetCards;
      protected int  mMaxSoundCards;
      protected int  mMaxPCIDevices;
      protected int  mMaxIDEperBus;
      protected int  mMaxSCSIperBus;

      /// <summary>
      /// Add, remove and update start true and can only be lowered by InitialScan. Hot add and hot
      /// remove are both decided there.
      /// </summary>
      protected bool mAllowAdd    = true;
      protected bool mAllowRemove = true;
      protected bool mAllowHotAdd;
      protected bool mAllowHotRemove;
      protected bool mAllowUpdate = true;

      /// <summary>
      /// This is static and shared by all instances, so the Buslogic and LSI limit comparison runs
      /// once per process, not once per checker.
      /// </summary>
      private static bool sAlreadyAsserted;

      public int   MaximumSCSIControllers {
         get {
            return mMaxSCSIControllers;
         }
      }
      public int   MaximumEthernetCards {
         get {
            return mMaxEthernetCards;
         }
      }
      public int   MaximumSoundCards {
         get {
            return mMaxSoundCards;
         }
      }
      public int   MaximumPCIDevices {
         get {
            return mMaxPCIDevices;
         }
      }
      public int   MaximumIDEperBus {
         get {
            return mMaxIDEperBus;
         }
      }
      public int   MaximumSCSIperBus {
         get {
            return mMaxSCSIperBus;
         }
      }

      public bool  AllowAdd {
         get {
            return mAllowAdd;
         }
      }
      public bool  AllowRemove {
         get {
            return mAllowRemove;
         }
      }
      public bool  AllowHotAdd        {
         get {
            return mAllowHotAdd;
         }
      }
      public bool  AllowHotRemove {
         get {
            return mAllowHotRemove;
         }
      }
      public bool  AllowUpdate {
         get {
            return mAllowUpdate;
         }
      }
      /// <summary>
      /// The constructor captures the ConfigOption coming from the BackEnd, re-represents some of the content in convenient
      /// fashions, and does an initial scan and store of information from the ConfigOption that can be referred to quickly.
      /// </summary>
      /// <param name="ce">Actively running Configuration editor.</param>
      public ConfigLimitChecker(ConfigEditor ce)
      {
         // mCE must be set before InitialScan, which reads its privileges.
         mCE = ce;
         mConfig = ce.Options;
         mHardware = ce.Options.HardwareOptions;

         //
         // This call makes sure we started out with user constraints before environmental constraints.
         //
         InitialScan();
      }
      
      /// <summary>
      /// InitialScan does the initial pass through our incoming configuration option from
      /// the backend to determine as much general, and some specific, constraint information
      /// as we can before we get started actually looking at what the user is asking for.
      /// </summary>
      protected void InitialScan() {
         bool                           diskHotAdd = false;
         bool                           controllerHotAdd = false;
         bool                           usbHotAdd = false;

         //
         // bit of a sanity check
         //
         if ( mHardware.DeviceListReadonly ) {
            mAllowAdd = false;
            mAllowRemove = false;
            mAllowUpdate = false;
         }
         // These flags are left alone when either AddRemoveDevice or RawDevice is held. Otherwise
         // removing needs RemoveDisk, and adding needs AddNewDisk or AddExistingDisk.
         if (!mCE.Privileges.AddRemoveDevice && !mCE.Privileges.RawDevice) {
            if (!mCE.Privileges.RemoveDisk) {
               mAllowRemove = false;
            }

            if (!mCE.Privileges.AddNewDisk && !mCE.Privileges.AddExistingDisk) {
               mAllowAdd = false;
            }
         }
         
         //
         // We scan the hardware options from the config for things like what controller types are available,
         // and whether they allow for hot plugging.  Let's do that first.  Then we'll scan to tally which
         // controllers (and disks) are capable of hot-plugging and compare that to how the server reports things.
         //
         foreach ( VirtualDeviceOption vdoption in mHardware.VirtualDeviceOption ) {
            // Deprecated options never count toward hot add.
            if ( vdoption is VirtualDiskOption && !vdoption.Deprecated && vdoption.PlugAndPlay) {

               //
               // once any one disk type option allows hot add, disks can always be hot added
               //
               diskHotAdd = true;
            }

            if ( vdoption is VirtualUSBOption && !vdoption.Deprecated && vdoption.PlugAndPlay )
            {
               usbHotAdd = true;
            }
            
            if ( vdoption is VirtualControllerOption ) {
               // SCSI and USB controllers are expected to sit under the PCI controller, and every
               // other controller is expected to have no parent.
               if ( vdoption is VirtualSCSIControllerOption || vdoption is VirtualUSBControllerOption )
               {
                  VpxDebug.Assert( vdoption.ControllerType == typeof(VirtualPCIController),
                     "LimitChecker Assumption failed: SCSI or USB controller is not a PCI device");
               }
               else
               {
                  VpxDebug.Assert( vdoption.ControllerType == null,
                     "LimitChecker Assumption failed: Controller has a controller type");
               }
               
               if ( vdoption is VirtualBusLogicControllerOption ) {
                  VpxDebug.Assert(mOptBus == null, "LimitChecker Assumption failed: Duplicate Buslogic");
                  mOptBus = (VirtualBusLogicControllerOption)vdoption;
               } else if ( vdoption is VirtualLsiLogicControllerOption ) {
                  VpxDebug.Assert(mOptLSI == null, "LimitChecker Assumption failed: Duplicate LSILogic");
                  mOptLSI = (VirtualLsiLogicControllerOption)vdoption;
               } else if ( vdoption is VirtualIDEControllerOption ) {
                  VpxDebug.Assert(mOptIDE == null, "LimitChecker Assumption failed: Duplicate IDE");
                  mOptIDE = (VirtualIDEControllerOption)vdoption;
               } else if ( vdoption is VirtualPCIControllerOption ) {
                  VpxDebug.Assert(mOptPCI == null, "LimitChecker Assumption failed: Duplicate PCI");
                  mOptPCI = (VirtualPCIControllerOption)vdoption;
               } else if ( vdoption is VirtualSIOControllerOption ) {
                  VpxDebug.Assert(mOptSIO == null, "LimitChecker Assumption failed: Duplicate SIO");
                  mOptSIO = (VirtualSIOControllerOption)vdoption;
               } else if ( vdoption is VirtualPS2ControllerOption ) {
                  VpxDebug.Assert(mOptPS2 == null, "LimitChecker Assumption failed: Duplicate PS2");
                  mOptPS2 = (VirtualPS2ControllerOption)vdoption;
               } else if ( vdoption is VirtualUSBControllerOption ) {
                  VpxDebug.Assert(mOptUSB == null, "LimitChecker Assumption failed: Duplicate USB");
               } else {
                  //
                  // ControllerOption types we're unaware of.
                  // We'll throw out a trace because something could be drastically wrong with the backend.
                  //
                  VpxDebug.Assert(false, "LimitChecker Assumption failed: Unrecognized controller");
               }
            }
         }
         
         VpxDebug.Assert(mOptBus  != null, "LimitChecker Assumption failed: No Buslogic controller option found");
         VpxDebug.Assert(mOptLSI  != null, "LimitChecker Assumption failed: No LSIlogic controller option found");
         VpxDebug.Assert(mOptIDE  != null, "LimitChecker Assumption failed: No IDE controller option found");
         VpxDebug.Assert(mOptPCI  != null, "LimitChecker Assumption failed: No PCI controller option found");
         VpxDebug.Assert(mOptSIO  != null, "LimitChecker Assumption failed: No SIO controller option found");
         VpxDebug.Assert(mOptPS2  != null, "LimitChecker Assumption failed: No PS2 controller option found");
         
         // If either SCSI controller type supports hot add, that is enough.
         if ( ((VirtualSCSIControllerOption)mOptBus).HotAddRemove.Supported ) {
            controllerHotAdd = true;
         } else if ( ((VirtualSCSIControllerOption)mOptLSI).HotAddRemove.Supported ) {
            controllerHotAdd = true;
         }
         
         //
         // The disk options and the SCSI controller options each tell us whether hot add is possible.
         // They ought to agree, so we trace when they don't.
         // 
         if ( diskHotAdd && !controllerHotAdd ) {
            Log.Trace("Disk option(s) allow hot add, but SCSI controller options don't.");
         } else if ( controllerHotAdd && !diskHotAdd ) {
            Log.Trace("SCSI controller options allow hot add, but disk option(s) don't.");
         } else if ( ((VirtualSCSIControllerOption)mOptBus).HotAddRemove.Supported != ((VirtualSCSIControllerOption)mOptLSI).HotAddRemove.Supported ) {
            Log.Trace("Only some controller types allow hot add, this is not accounted for in the client.");
         }
         // Hot add is on with USB hot add alone, or with disk and SCSI controller hot add
         // together. For example, plug-and-play disks without SCSI controller hot add and without
         // USB give false. Disagreements are only traced.
         mAllowHotAdd = usbHotAdd || ( diskHotAdd && controllerHotAdd );
         // Hot remove is never enabled here.
         mAllowHotRemove = false;

         //
         // These things always can be derived from the two default SCSI controller types above.  In fact implementation-wise
         // we've been assuming they'll stay frozen this way for a relatively long time and we will be have to be rewritten only
         // if they change.
         //
         VpxDebug.Assert(15 == mOptBus.Devices.Max, "LimitChecker Assumption failed: SCSI slot limit is not 15");
         VpxDebug.Assert(mOptBus.Devices.Max == mOptLSI.Devices.Max, "LimitChecker Assumption failed: SCSI slot limit mismatched");
         // These values are fixed whatever the backend reports, and the asserts only report a
         // difference.
         mMaxSCSIperBus = 15;

         VpxDebug.Assert(2 == mOptIDE.Devices.Max, "LimitChecker Assumption failed: IDE slot limit is not 2");
         mMaxIDEperBus = 2;

         //
         // Handle the rest of the fall out of the return value: the maximum number of PCI devices,
         // SCSI controllers, ethernet cards and sound cards.
         //
         mMaxEthernetCards = mOptPCI.NumEthernetCards.Max;
         // A larger reported maximum is clamped, so for example 6 becomes 4. Sound cards and PCI
         // devices are taken as reported.
         if ( mMaxEthernetCards > 4 ) {
            VpxDebug.Assert(false, "LimitChecker Assumption failed: Max NICs > 4");
            mMaxEthernetCards = 4;
         }

         mMaxSCSIControllers = mOptPCI.NumSCSIControllers.Max;
         if ( mMaxSCSIControllers > 4 ) {
            VpxDebug.Assert(false, "LimitChecker Assumption failed: Max SCSI controllers > 4");
            mMaxSCSIControllers = 4;
         }
         mMaxSoundCards = mOptPCI.NumSoundCards.Max;
         mMaxPCIDevices = mOptPCI.Devices.Max;
      }

      /// <summary>
      /// Answers whether a device of the given option type may be added, without
      /// reporting the reason when it may not.
      /// </summary>
      /// <param name="deviceOptionType">System.Type of the VirtualDeviceOption</param>
      /// <returns>True if the user can add this type of device/option.</returns>
      public bool IsDeviceAllowed(Type deviceOptionType) {
         // The explanation is discarded; only the verdict is returned.
         string s = String.Empty;
         return IsDeviceAllowed(deviceOptionType, ref s);
      }

      /// <summary>
      /// Answers whether a device of the given option type may be added, and explains
      /// to the user why not when it may not.
      /// </summary>
      /// <param name="deviceOptionType">System.Type of the VirtualDeviceOption to add</param>
      /// <param name="reason">Text explaining why the device can't be added; empty if it can</param>
      /// <returns>true if deviceoption type is allowed</returns>
      public bool IsDeviceAllowed(Type deviceOptionType, ref string reason) {
         // Except for the read-only case, every check below runs even after one fails, so the
         // reason lists all causes at once rather than only the first.
         bool allowedWorking = true;
         bool scsiController = (deviceOptionType == typeof(VirtualSCSIControllerOption));

         // The reason starts as a header plus a blank line, and each refusal appends one line. It
         // is reset to empty only at the end, and only when adding is allowed.
         reason = Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonHeader");
         reason += System.Environment.NewLine + System.Environment.NewLine;

         // A read-only device list is the only refusal that returns at once, so its reason holds
         // just the header and this one line, and every later check is skipped.
         if (mHardware.DeviceListReadonly) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonAddNotSupported");
            reason += System.Environment.NewLine;
            return false;
         }

         //
         // A powered on VM needs hot add support; a suspended VM can't get new devices.
         //
         if (mCE.VMPowerState != VirtualMachine.PowerState.poweredOff) {
            if (mCE.VMPowerState == VirtualMachine.PowerState.poweredOn) {
               if (!mAllowHotAdd) {
                  allowedWorking = false;
                  reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoVMHotAdd");
                  reason += System.Environment.NewLine;
               }
            } else {
               VpxDebug.Assert (mCE.VMPowerState == VirtualMachine.PowerState.suspended, "VM Powerstate is not on, off, or suspended");
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonVMSuspended");
               reason += System.Environment.NewLine;
            }
         }
         
         // With none of the four privileges the generic message is given. Otherwise only the
         // branch for the requested kind is checked: disks need a disk or raw privilege,
         // passthrough needs raw plus a host passthrough device, and everything else needs
         // AddRemoveDevice.
         if (!mCE.Privileges.AddRemoveDevice && !mCE.Privileges.AddNewDisk && !mCE.Privileges.AddExistingDisk && !mCE.Privileges.RawDevice) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoVMPrivileges");
            reason += System.Environment.NewLine;
         }
         else if (typeof(VirtualDiskOption).IsAssignableFrom(deviceOptionType)) {
            if (!mCE.Privileges.AddNewDisk && !mCE.Privileges.AddExistingDisk && !mCE.Privileges.RawDevice) {
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoDiskPrivileges");
               reason += System.Environment.NewLine;
            }
         }
         else if (typeof(VirtualSCSIPassthroughOption).IsAssignableFrom(deviceOptionType)) {
            if (!mCE.Privileges.RawDevice) {
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoRawSCSIPrivileges");
               reason += System.Environment.NewLine;
            }
            if (mCE.Target.ScsiPassthrough.Count < 1) {
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoSCSIPassthruDevices");
               reason += System.Environment.NewLine;
            }
         }
         else {
            if (!mCE.Privileges.AddRemoveDevice) {
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoAddRemovePrivilege");
               reason += System.Environment.NewLine;
            }
            
            // USB devices also need at least one USB device on the host.
            if ( typeof(VirtualUSBOption).IsAssignableFrom(deviceOptionType) && mCE.Target.Usb.Count < 1 ) {
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoUSBDevices");
               reason += System.Environment.NewLine;
            }
         }

         //
         // Locate the PCI controller once; its key tells us which devices sit directly on the PCI bus.
         //
         if (mPCIController == null) {
            foreach ( VirtualDeviceSpec vdspec in mCE.OutSpec.DeviceChange) {
               if ( vdspec.Device is VirtualPCIController ) {
                  VpxDebug.Assert( vdspec.Operation_ == null, "LimitChecker Assumption failed: PCI controller opcode is not null" );
                  VpxDebug.Assert( mPCIController == null, "LimitChecker Assumption failed: More than one PCI controller");
                  mPCIController = (VirtualPCIController) vdspec.Device;
               }
            }
            VpxDebug.Assert( mPCIController != null, "LimitChecker: Huh? No PCI controller? You must be kidding!" );
         }

         //
         // Collect, per controller type, the option that describes the requested device type.
         //
         VirtualDeviceOption ideOption = null;
         VirtualDeviceOption scsiOption = null;
         VirtualDeviceOption pciOption = null;
         bool hotPlugPossible = false;   //  it's enough that at least one matching option allows plug and play.
         bool hybridMess = false;        //  the device type lists an unexpected mix of controllers.
         bool optionFound = false;

         // An option matches when it is the requested type or derives from it; deprecated options
         // never match. For a SCSI controller request, only PCI-parented options count. Other
         // matches are sorted by parent controller, and anything not SCSI or IDE goes to the PCI
         // bucket. Within each bucket the last match wins.
         foreach (VirtualDeviceOption vdeviceOption in mHardware.VirtualDeviceOption) {
            if (deviceOptionType.IsAssignableFrom((vdeviceOption).GetType ()) && !vdeviceOption.Deprecated) {
               if ( scsiController && vdeviceOption.ControllerType != typeof(VirtualPCIController) ) {
                  VpxDebug.Assert(false, "LimitChecker Assumption failed: SCSI controller is not PCI");
               } else {
                  optionFound = true;
                  if (scsiController) {
                     pciOption = vdeviceOption;
                  } else if (vdeviceOption.ControllerType == typeof(VirtualSCSIController)) {
                     if (pciOption != null) {
                        hybridMess = true;
                     }
                     VpxDebug.Assert(scsiOption == null, "LimitChecker Assumption failed: More than one option for device '" + deviceOptionType.Name + "' listed SCSI controllers");
                     scsiOption = vdeviceOption;
                  } else if (vdeviceOption.ControllerType == typeof(VirtualIDEController)) {
                     if (pciOption != null) {
                        hybridMess = true;
                     }
                     VpxDebug.Assert(ideOption == null, "LimitChecker Assumption failed: More than one option for device '" + deviceOptionType.Name + "' listed IDE controllers");
                     ideOption = vdeviceOption;
                  }
                  else {
                     if (pciOption != null || scsiOption != null || ideOption != null) {
                        hybridMess = true;
                     }
                     pciOption = vdeviceOption;
                  }
                  // One plug-and-play match is enough to treat the type as hot-pluggable.
                  if ( vdeviceOption.PlugAndPlay ) {
                     hotPlugPossible = true;
                  }
               }
            }
         }
         
         //
         // Assert a couple of other things hereabouts
         //
         if (!optionFound) {
            VpxDebug.Assert(false, "LimitChecker: Device type '" + deviceOptionType.Name + "' wasn't in the Options, should not have gotten here.");
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonDeviceUnsupported");
            reason += System.Environment.NewLine;
         }
         
         VpxDebug.Assert(!hybridMess, "LimitChecker Assumption failed: device type '" + deviceOptionType.Name + "' has an unexpected set of allowed controllers");

         //
         // Possible second point of hot add operation.  VM is on, is it supported?
         //
         if (mCE.VMPowerState == VirtualMachine.PowerState.poweredOn && mAllowHotAdd && !hotPlugPossible ) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoDeviceHotAdd");
            reason += System.Environment.NewLine;
         }

         // This holds a device class, compared below against each device's runtime type, not a
         // controller. The assignments run SCSI, then IDE, then PCI, so when several are set the
         // PCI option's type wins.
         Type deviceControllerType = null;
         if (scsiController) {
            deviceControllerType = typeof(VirtualSCSIController);
         }  else {
            bool badRequest = false;
            if (scsiOption != null) {
               if (deviceControllerType != null && deviceControllerType != scsiOption.Type) {
                  badRequest = true;
               }
               deviceControllerType = scsiOption.Type;
            }
            if (ideOption != null) {
               if (deviceControllerType != null && deviceControllerType != ideOption.Type) {
                  badRequest = true;
               }
               deviceControllerType = ideOption.Type;
            }
            if (pciOption != null) {
               if (deviceControllerType != null && deviceControllerType != pciOption.Type) {
                  badRequest = true;
               }
               deviceControllerType = pciOption.Type;
            }
            VpxDebug.Assert(!badRequest, "LimitChecker inconsistent input from backend: Different options for '" + deviceOptionType.Name + "' call for different device types");
         }
         

         //
         // Count the devices of the current configuration that are not being removed, per device type
         // and per controller, so the limits can be checked against the up to date state.
         //
         int ideControllerKeyA = mCE.mBmgrIDE.GetController(0).Key;
         int ideControllerKeyB = mCE.mBmgrIDE.GetController(1).Key;
         // With no PCI controller the key falls back to Int32.MinValue, so no device counts as
         // sitting directly on the PCI bus.
         int pciControllerKey = mPCIController != null ? mPCIController.Key : Int32.MinValue;
         int cScsiControllersExtant = mCE.mBmgrSCSI.ControllersExtant();
         int cExtantEnetCards = 0;
         int cExtantSoundCards = 0;
         int cExtantUsbBuses = 0;
         int cDevicesUnderScsiControllersExtant = 0;
         int cDevicesUnderIDeControllersExtant = 0;
         int cDevicesUnderPCIControllersExtant = 0;
         int cDevicesUnderPciThatAreFine = 0;
         int cPCIDevicesUnderPCIDevicesExtant = 0;
 
         // Removed entries are skipped, while added and unchanged ones are counted, so pending
         // additions already count against every limit.
         foreach (VirtualDeviceSpec vdspec in mCE.OutSpec.DeviceChange) {
            if ( vdspec.Operation_ == VirtualDeviceSpec.Operation.remove ) {
               continue;
            }

            // Count existing non-removed devices
            if (deviceControllerType != null && deviceControllerType.IsAssignableFrom(vdspec.Device.GetType())) {
               cDevicesUnderPCIControllersExtant ++;
               if (vdspec.Device.ControllerKey == ideControllerKeyA || vdspec.Device.ControllerKey == ideControllerKeyB) {
                  cDevicesUnderIDeControllersExtant ++;
               } else {
                  cDevicesUnderScsiControllersExtant ++;
               }
            }
            if (vdspec.Device is VirtualEthernetCard) {
               cExtantEnetCards ++;
            } else if (vdspec.Device is VirtualSoundCard) {
               cExtantSoundCards ++;
            } else if (vdspec.Device is VirtualUSBController) {
               cExtantUsbBuses++;
            }
            // This counts devices of any kind on either IDE controller, and the total is checked
            // against the IDE slot count below.
            if (vdspec.Device.ControllerKey == ideControllerKeyA || vdspec.Device.ControllerKey == ideControllerKeyB) {
               cDevicesUnderPciThatAreFine ++;
            }
            if (vdspec.Device.ControllerKey == pciControllerKey) {
               cPCIDevicesUnderPCIDevicesExtant ++;
            }
         }
         //
         // Assert once that the two SCSI controller types share the same limits.
         //
         if ( !sAlreadyAsserted ) {
            VpxDebug.Assert( mOptBus.NumSCSICdroms.Max == mOptLSI.NumSCSICdroms.Max, "Buslogic vs Lsilogic CDROM limits differ!" );
            VpxDebug.Assert( mOptBus.NumSCSIDisks.Max == mOptLSI.NumSCSIDisks.Max, "Buslogic vs Lsilogic Disk limits differ!" );
            VpxDebug.Assert( mOptBus.NumSCSIPassthrough.Max == mOptLSI.NumSCSIPassthrough.Max, "Buslogic vs Lsilogic Passthrough limits differ!" );
            VpxDebug.Assert( mOptBus.Devices.Max == mOptLSI.Devices.Max, "Buslogic vs Lsilogic total device limits differ!" );
            sAlreadyAsserted = true;
         }

         //
         // Does it already have the max PCI devices?
         //
         if (pciOption != null && pciOption.ControllerType == typeof(VirtualPCIController) && cPCIDevicesUnderPCIDevicesExtant >= mMaxPCIDevices) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonMaxPCIDevices");
            reason += System.Environment.NewLine;
         }

         // All of these per-kind limits share one generic max-devices message. A missing host
         // network is reported on its own.
         bool refusal = false;
         if (typeof(VirtualFloppyOption).IsAssignableFrom(deviceOptionType)) {
            if (cDevicesUnderPCIControllersExtant >= mOptSIO.NumFloppyDrives.Max) {
               refusal = true;
            }
         } else if (typeof(VirtualParallelPortOption).IsAssignableFrom(deviceOptionType)) {
            if (cDevicesUnderPCIControllersExtant >= mOptSIO.NumParallelPorts.Max) {
               refusal = true;
            }
         } else if (typeof(VirtualSerialPortOption).IsAssignableFrom(deviceOptionType)) {
            if (cDevicesUnderPCIControllersExtant >= mOptSIO.NumSerialPorts.Max) {
               refusal = true;
            }
         } else if (typeof(VirtualEthernetCardOption).IsAssignableFrom(deviceOptionType)) {
            if ( mCE.Target.Network.Count < 1 )
            {
               allowedWorking = false;
               reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoVMNetwork");
               reason += System.Environment.NewLine;
            }

            if (cExtantEnetCards >= mMaxEthernetCards) {
               refusal = true;
            }
         } else if (typeof(VirtualSCSIControllerOption).IsAssignableFrom(deviceOptionType)) {
            if ( cScsiControllersExtant >= mMaxSCSIControllers) {
                refusal = true;
            }
         } else if (typeof(VirtualSoundCardOption).IsAssignableFrom(deviceOptionType)) {
            if (cExtantSoundCards >= mMaxSoundCards) {
               refusal = true;
            }
         } else if (typeof(VirtualUSBControllerOption).IsAssignableFrom(deviceOptionType) && 0 < cExtantUsbBuses) {
               refusal = true;
         }
         
         if (refusal) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonMaxDevices");
            reason += System.Environment.NewLine;
         }

         // The argument is true whenever the VM is not powered off, so powered-on and suspended
         // states ask the same question.
         bool scsiNodesAvailable = mCE.mBmgrSCSI.NodeAvailable(mCE.VMPowerState != VirtualMachine.PowerState.poweredOff);
         if (hotPlugPossible && scsiOption != null && !scsiNodesAvailable) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoHotAddSCSINodes");
            reason += System.Environment.NewLine;
         }
            
         // For example, with 2 per bus the two buses give 4 slots, so 4 devices on IDE leave none
         // free.
         bool iDeNodesAvailable = cDevicesUnderPciThatAreFine < 2 * mMaxIDEperBus;

         // SCSI can still take a device if a node is free now, or if another SCSI controller fits
         // under both the controller and PCI limits. For example, with no free node, 3 of 4
         // controllers and 5 of 6 PCI devices, this is still true.
         bool scsiWouldWork = scsiNodesAvailable || ((cScsiControllersExtant < mMaxSCSIControllers) && (cPCIDevicesUnderPCIDevicesExtant < mMaxPCIDevices));
         // A device type that may go on either IDE or SCSI is refused only when both are full.
         if (ideOption != null && scsiOption == null && !iDeNodesAvailable) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoIDENodes");
            reason += System.Environment.NewLine;
         } else if (scsiOption != null && ideOption == null && !scsiWouldWork) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoSCSINodes");
            reason += System.Environment.NewLine;
         } else if (scsiOption != null && ideOption != null && !scsiWouldWork && !iDeNodesAvailable) {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoIDEOrSCSINodes");
            reason += System.Environment.NewLine;
         }
         
         // This is an exact type match, so types derived from VirtualUSBOption skip this check. A
         // USB device needs a USB controller that exists or is being added.
         if (deviceOptionType == typeof(VirtualUSBOption) && 1 > cExtantUsbBuses)
         {
            allowedWorking = false;
            reason += Resource.GetString("CfgEdit.ConfigLimitChecker.ReasonNoUSBController");
            reason += System.Environment.NewLine;
         }

         // A successful check clears the header so callers see an empty reason.
         if (allowedWorking) {
            reason = String.Empty;
         }
         return allowedWorking;
      }

   }
}
