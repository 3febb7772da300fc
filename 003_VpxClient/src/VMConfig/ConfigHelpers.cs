using System;
using System.Reflection;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClient.Common;

using Vmomi;
using Vmomi.Option;

using Vmomi.Host;
using Vmomi.Vm;
using FlagInfo = Vmomi.Vm.FlagInfo;
using Vmomi.Vm.Device;
using ConfigInfo = Vmomi.Vm.ConfigInfo;
using NetworkInfo = Vmomi.Vm.NetworkInfo;
using Localization = VpxClient.Common.Localization;

namespace VpxClient.VMConfig {
   internal class ConfigHelpers {
      /// <summary>
      /// General type of utility functions handling VM configuration options
      /// and VM configuration changes (spec).
      /// 
      /// Specific knowledge about the contents of ConfigInfo's and ...Spec's are centralized here.
      /// </summary>

      public static bool DebugSpew = false;

      private static bool sAssertedGOSFamily;
      private static bool sAssertedNullifyOddType;

      /// <summary>
      /// Compares the text case-insensitively against the enum member's name, so "Persistent"
      /// matches persistent; a null string never matches a named member.
      /// </summary>
      protected static bool CheckEnum(string s, Type e, object v) {
         int comp = String.Compare(s, Enum.GetName(e, v), true);
         return (comp == 0);
      }

      // Size of smallest valid disk
      public static long SmallestValidMaxFileSize {
         get {
            return 256L * Constants.Gigabyte;
         }
      }

      public static string StringifyEnum(object enumval) {
         return TypeOps.ServerGivenEnumName(enumval);
      }

      public static string SummarizeDeviceBacking(VirtualDevice.BackingInfo back) {
         if (back is VirtualDevice.RemoteDeviceBackingInfo) {
            return Localization.Resource.GetString("CfgEdit.DeviceSummary.Client");
         }
         if (back is VirtualDevice.FileBackingInfo) {
            VirtualDevice.FileBackingInfo fb = back as VirtualDevice.FileBackingInfo;
            // Only an exactly empty file name gets the generic image-file label; a null FileName
            // is returned as null.
            if (fb.FileName == string.Empty) {
               return Localization.Resource.GetString("CfgEdit.DeviceSummary.ImageFile");
            }
            else {
               return fb.FileName;
            }
         }
         if (back is VirtualDevice.DeviceBackingInfo) {
            VirtualDevice.DeviceBackingInfo db = back as VirtualDevice.DeviceBackingInfo;
            return db.DeviceName;
         }
         if (back is VirtualDevice.PipeBackingInfo) {
            VirtualDevice.PipeBackingInfo pb = back as VirtualDevice.PipeBackingInfo;
            return pb.PipeName;
         }
         // Backings of any other kind, including a null backing, summarize as an empty string.
         return string.Empty;
      }

      public static GuestOsDescriptor.GuestOsFamily FamilyFromString(string s) {
         if (CheckEnum(s, typeof(GuestOsDescriptor.GuestOsFamily), GuestOsDescriptor.GuestOsFamily.windowsGuest)) {
            return GuestOsDescriptor.GuestOsFamily.windowsGuest;
         }
         if (CheckEnum(s, typeof(GuestOsDescriptor.GuestOsFamily), GuestOsDescriptor.GuestOsFamily.linuxGuest)) {
            return GuestOsDescriptor.GuestOsFamily.linuxGuest;
         }
         if (CheckEnum(s, typeof(GuestOsDescriptor.GuestOsFamily), GuestOsDescriptor.GuestOsFamily.netwareGuest)) {
            return GuestOsDescriptor.GuestOsFamily.netwareGuest;
         }
         if (CheckEnum(s, typeof(GuestOsDescriptor.GuestOsFamily), GuestOsDescriptor.GuestOsFamily.solarisGuest)) {
            return GuestOsDescriptor.GuestOsFamily.solarisGuest;
         }
         if (CheckEnum(s, typeof(GuestOsDescriptor.GuestOsFamily), GuestOsDescriptor.GuestOsFamily.otherGuest)) {
            return GuestOsDescriptor.GuestOsFamily.otherGuest;
         }
         // Only strings that are not "other" are traced and asserted; an exact "other" silently
         // maps to otherGuest like any unknown family.
         if (string.Compare(s, "other", true) != 0) {
            // There are other values defined so we will stay with the spec for now
            Log.Trace("FamilyFromString: Unrecognized GOS family '" + s + "' treated as 'other'.");
            // The debug assert fires once per process so repeated unknown families do not flood
            // the user with dialogs.
            if (!sAssertedGOSFamily) {
               VpxDebug.Assert(false, "Unrecognized GOS family(s) encountered");
               sAssertedGOSFamily = true;
            }
         }
         return GuestOsDescriptor.GuestOsFamily.otherGuest;
      }

      public static string FamilyToString(GuestOsDescriptor.GuestOsFamily f) {
         return StringifyEnum(f);
      }

      public static DefaultPowerOpInfo.PowerOpType PowerOpFromString(string s) {
         if (CheckEnum(s, typeof(DefaultPowerOpInfo.PowerOpType), DefaultPowerOpInfo.PowerOpType.hard)) {
            return DefaultPowerOpInfo.PowerOpType.hard;
         }
         if (CheckEnum(s, typeof(DefaultPowerOpInfo.PowerOpType), DefaultPowerOpInfo.PowerOpType.soft)) {
            return DefaultPowerOpInfo.PowerOpType.soft;
         }
         if (CheckEnum(s, typeof(DefaultPowerOpInfo.PowerOpType), DefaultPowerOpInfo.PowerOpType.preset)) {
            return DefaultPowerOpInfo.PowerOpType.preset;
         }
         // A null string falls through to preset without an assert; any other unrecognized text
         // also returns preset but asserts.
         VpxDebug.Assert(s == null);
         return DefaultPowerOpInfo.PowerOpType.preset;
      }

      public static string PowerOpToString(DefaultPowerOpInfo.PowerOpType p) {
         return StringifyEnum(p);
      }

      public static DefaultPowerOpInfo.StandbyActionType StandbyActionFromString(string s) {
         if (CheckEnum(s, typeof(DefaultPowerOpInfo.StandbyActionType), DefaultPowerOpInfo.StandbyActionType.checkpoint)) {
            return DefaultPowerOpInfo.StandbyActionType.checkpoint;
         }
         VpxDebug.Assert(s == null || CheckEnum(s, typeof(DefaultPowerOpInfo.StandbyActionType), DefaultPowerOpInfo.StandbyActionType.powerOnSuspend), "Unrecognized StandbyAction '" + s + "'");
         return DefaultPowerOpInfo.StandbyActionType.powerOnSuspend;
      }

      public static string StandbyActionToString(DefaultPowerOpInfo.StandbyActionType s) {
         return StringifyEnum(s);
      }

      public static VirtualDiskOption.DiskMode DiskModeFromString(string s) {
         if (CheckEnum(s, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.persistent)) {
            return VirtualDiskOption.DiskMode.persistent;
         }
         if (CheckEnum(s, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.nonpersistent)) {
            return VirtualDiskOption.DiskMode.nonpersistent;
         }
         if (CheckEnum(s, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.undoable)) {
            return VirtualDiskOption.DiskMode.undoable;
         }
         if (CheckEnum(s, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.append)) {
            return VirtualDiskOption.DiskMode.append;
         }
         if (CheckEnum(s, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.independent_persistent)) {
            return VirtualDiskOption.DiskMode.independent_persistent;
         }
         // Anything that is not one of the five earlier modes ends up as
         // independent_nonpersistent, with a debug assert if the text was not that name.
         VpxDebug.Assert(CheckEnum(s, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.independent_nonpersistent));
         return VirtualDiskOption.DiskMode.independent_nonpersistent;
      }

      public static string DiskModeToString(VirtualDiskOption.DiskMode m) {
         return StringifyEnum(m);
      }

      public static VirtualDiskOption.CompatibilityMode RDMModeFromString(string s) {
         if (CheckEnum(s, typeof(VirtualDiskOption.CompatibilityMode), VirtualDiskOption.CompatibilityMode.physicalMode)) {
            return VirtualDiskOption.CompatibilityMode.physicalMode;
         }
         // Any string other than physicalMode returns virtualMode; only unrecognized text trips
         // the debug assert.
         VpxDebug.Assert(CheckEnum(s, typeof(VirtualDiskOption.CompatibilityMode), VirtualDiskOption.CompatibilityMode.virtualMode), "Unrecognized RDM compatibility mode '" + s + "'");
         return VirtualDiskOption.CompatibilityMode.virtualMode;
      }

      public static string RDMModeToString(VirtualDiskOption.CompatibilityMode m) {
         return StringifyEnum(m);
      }

      /// <summary>
      /// Reads a "DiskMode" property by reflection so that backing options without that property,
      /// or with it null, give NoModes instead of failing.
      /// </summary>
      public static DiskModeSet GetDiskModeSet(VirtualDeviceOption.BackingOption backingOption) {
         DiskModeSet s = DiskModeSet.NoModes;
         // Confirm that we have a new style backing anyway
         Type t = backingOption.GetType();
         PropertyInfo pi = t.GetProperty("DiskMode");
         if (pi != null) {
            object diskModeVal = pi.GetValue(backingOption, null);
            if (diskModeVal != null) {
               // The cast assumes the DiskMode property holds a ChoiceOption; any other type
               // throws InvalidCastException.
               ChoiceOption diskMode = (ChoiceOption)diskModeVal;
               s = InterpretModes(diskMode);
            }
         }
         return s;
      }

      /// <summary>
      /// Sometimes you need or like to interpret the set of DiskModes,
      /// since the representation has changed.  This routine does
      /// all of these considerations.
      /// 
      /// Currently, there are only person, nonpersi, undoable modes supported on
      /// GSX, ESX 1.x and V2.0 MR. ESX 2.1 onward and Oaktown/Travis offer the
      /// additional modes: (appendable, independent_persistent, and independent_nonpersistent).
      /// V1.x-GSX V1.x-ESX know nothing about any of the new modes being able to offer
      /// only persi, nonpersi, undoable.  Also GSX and ESX 1.x accept undoable on the
      /// VMODL interface whereas 2.0 MR+ checks for persistent.  
      /// 
      /// In GSX 2.0, delta_disk_mode changed to undoable
      /// 
      /// Since V2 is now on 2.1 bits, but remains uncertified (and possibly not
      /// officially supported) with VC 1.2 and Oaktown 1.0, this complicates
      /// things significantly.
      /// 
      /// Other hosts may fall into one category (GSX) while VC expects the host to
      /// act like the other (ESX 2.0).  Thus we have to accept versions of GSX that
      /// may not accept all the DiskModes.
      /// </summary>
      /// <param name="modes">ChoiceOption list of disk modes for doSomethingOption</param>
      /// <returns>What set of modes this host says it supports</returns>
      public static DiskModeSet InterpretModes(ChoiceOption modes) {
         // First alternative is the V1 deprecated data set
         if (modes.ChoiceInfo.Count == 4) {
            // A four-entry mode list is taken as the older data set that still offers append;
            // DiskModeAllowed keys the append rule on OldESX.
            return DiskModeSet.OldESX;
         }

         // With three entries, the first entry found that is either an independent mode or
         // nonpersistent/undoable decides the set; entries that are neither, such as persistent,
         // are skipped.
         if (modes.ChoiceInfo.Count == 3) {
            // Any of the later modes in the set
            bool laterModes = false;
            foreach (ElementDescription it in modes.ChoiceInfo) {
               if (CheckEnum(it.Key, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.independent_persistent) ||
                  CheckEnum(it.Key, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.independent_nonpersistent)) {
                  laterModes = true;
                  break;
               }
               if (CheckEnum(it.Key, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.nonpersistent) ||
                  CheckEnum(it.Key, typeof(VirtualDiskOption.DiskMode), VirtualDiskOption.DiskMode.undoable)) {
                  // Old undoable and new independent disk nodes
                  laterModes = false;
                  break;
               }
            }
            if (laterModes) {
               // Modern means the host offers the independent modes, so DiskModeAllowed permits
               // them and refuses append and undoable.
               return DiskModeSet.Modern;
            }
            // Three entries with no independent mode, for example persistent, nonpersistent and
            // undoable, are treated as OldGSX.
            return DiskModeSet.OldGSX;
         }

         // No modes?  Completely unexpected, but possibly good for some
         // kind of strange foreign host
         if (modes.ChoiceInfo.Count == 0) {
            return DiskModeSet.NoModes;
         }

         VpxDebug.Assert(false, "Unexpected disk mode options set");
         // Any other count, such as 2 or 5, asserts in debug builds and falls back to Modern.
         return DiskModeSet.Modern;
      }

      public static bool DiskModeAllowed(DiskModeSet s, VirtualDiskOption.DiskMode m) {
         // Host does not know, so let them know it all
         if (s == DiskModeSet.NoModes) {
            return true;
         }

         // Historically, persistent always has been allowed
         if (m == VirtualDiskOption.DiskMode.persistent) {
            return true;
         }

         // Append and Independant (persistent and nonpersistent) came in the same release so they
         // are still in sync with each other
         if (VirtualDiskOption.DiskMode.independent_persistent == m ||
            VirtualDiskOption.DiskMode.independent_nonpersistent == m) {
            // The independent modes are allowed only when InterpretModes returned Modern.
            return (DiskModeSet.Modern == s);
         }

         // Appendable came with Origianl ESX (deprecated data set)
         if (VirtualDiskOption.DiskMode.append == m) {
            // Append is allowed only for the four-entry OldESX set.
            return (DiskModeSet.OldESX == s);
         }

         // Assert that we are handling an undoable diskMode
         VpxDebug.Assert(VirtualDiskOption.DiskMode.undoable == m ||
            VirtualDiskOption.DiskMode.nonpersistent == m, "Unknown DiskMode in DiskModeAllowed()");

         // Undoable was supported in all editions except all modern
         // releases (i.e., it never say the light of day in BIOS 2.1
         return (DiskModeSet.OldESX == s || DiskModeSet.OldGSX == s);
      }

      /// <summary>
      /// Convenient utilities to search device lists for a particular device key
      /// and return a reference to the device or device spec structure
      /// </summary>
      /// <param name="specs"></param>
      /// <param name="key"></param>
      /// <returns></returns>
      public static VirtualDeviceSpec FindDevice(VirtualDeviceSpecArray specs, int key) {
         // Returns the first spec whose device key matches, or null; a spec with a null Device
         // throws here.
         foreach (VirtualDeviceSpec spec in specs) {
            if (spec.Device.Key == key)
               return spec;
         }
         return null;
      }

      public static VirtualDevice FindDevice(VirtualDeviceArray devs, int key) {
         foreach (VirtualDevice dev in devs) {
            if (dev.Key == key)
               return dev;
         }
         return null;
      }

      /// <summary>
      /// Create a spec for all VM editing from an instance of a VM's config options
      /// </summary>
      /// <param name="info">ConfigInfo for VM being edited</param>
      public static ConfigSpec CreateSpec(ConfigInfo info) {
         // Holding spot for generated new spec structure
         ConfigSpec newSpec = ConfigSpec.NewInstance();

         // Make a list of all the names of properties in the older structure which
         // is ConfigInfo.
         PropertyInfo[] pList = info.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
         foreach (PropertyInfo orig in pList) {
            // Certain properties we explicitly skip
            string name = orig.Name;
            // CpuFeatureMask is left out because it is carried by the ConfigInfo and handled
            // separately through CreateCpuFeatureDelta.
            if (string.Compare(name, "CpuFeatureMask", true) == 0) {
               continue;
            }
            // If the new spec structure supports the property we are copying
            PropertyInfo dest = newSpec.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            // Only properties present on ConfigSpec with an identical type are copied; others are
            // traced or asserted and left at the new spec's defaults.
            if (dest != null) {
               // Make sure the types are the same
               if (orig.PropertyType == dest.PropertyType) {
                  // Copy the data from the info to the spec
                  object valSrc = orig.GetValue(info, null);
                  // If the source object is also static data, make a copy

                  if (valSrc is IValueEssential) {
                     // IValueEssential values are cloned so later edits to the spec do not alter
                     // the ConfigInfo they came from.
                     IValueEssential othSrcDst = valSrc as IValueEssential;
                     dest.SetValue(newSpec, othSrcDst.ValueClone(), null);
                  }
                  else {
                     dest.SetValue(newSpec, valSrc, null);
                  }
               }
               else {
                  VpxDebug.Assert(false, "CreateSpec: A field in the ConfigInfo has a different type from in the ConfigSpec.");
               }
            }
            else {
               Log.Trace("ConfigHelper.CreateSpec: Config info field '" + name + "' not found in ConfigSpec");
            }
         }

         // Copy over the devices to the delta structure
         foreach (VirtualDevice dev in info.Hardware.Device) {
            VirtualDeviceSpec spec = new VirtualDeviceSpec();
            // A null operation marks the device as present but unchanged; the DeviceTagObject
            // keeps the original device for later comparison.
            spec.Operation_ = null;
            spec.Device = (VirtualDevice)dev.ValueClone();
            // Track the original state from CI
            spec.ClientTag = new DeviceTagObject(dev);
            // Add our copy to the change list
            newSpec.DeviceChange.Append(spec);
         }

         // Decide what information about the VM to fill in for hte user
         // what MaxMemMB, number of CPU
         newSpec.NumCPUs = (IntOptional)info.Hardware.NumCPU;
         newSpec.MemoryMB = (LongOptional)info.Hardware.MemoryMB;
         // DefaultPowerOps must be non-null here or ValueClone throws.
         newSpec.PowerOpInfo = (DefaultPowerOpInfo)info.DefaultPowerOps.ValueClone();

         // done...
         return newSpec;
      }

      /// <summary>
      /// Create a spec for all VM editing from an instance of a VM's config options
      /// This variation is for a new spec, which we want to be more carefully copied.
      /// </summary>
      /// <param name="origSpec">Original spec whose fields are preserved</param>
      /// <param name="option">Config option supplying the default devices</param>
      public static ConfigSpec CreateSpec(ConfigSpec origSpec, ConfigOption option) {
         // Make a copy of original spec since it contains fields we want perserved
         ConfigSpec newSpec = (ConfigSpec)origSpec.ValueClone();

         // The defaults below fill only fields that are null, so values set on the original spec
         // are kept.
         if (newSpec.NumCPUs == null) {
            newSpec.NumCPUs = (IntOptional)1;
         }
         if (newSpec.PowerOpInfo == null) {
            newSpec.PowerOpInfo = DefaultPowerOpInfo.NewInstance();
            newSpec.PowerOpInfo.PowerOffType = PowerOpToString(DefaultPowerOpInfo.PowerOpType.preset);
            newSpec.PowerOpInfo.ResetType = PowerOpToString(DefaultPowerOpInfo.PowerOpType.preset);
            newSpec.PowerOpInfo.SuspendType = PowerOpToString(DefaultPowerOpInfo.PowerOpType.preset);
            newSpec.PowerOpInfo.StandbyAction = StringifyEnum(DefaultPowerOpInfo.StandbyActionType.powerOnSuspend);
         }
         if (newSpec.Flags == null) {
            newSpec.Flags = FlagInfo.NewInstance();
         }
         // An empty string is treated the same as a missing value and gets powerOff.
         if (newSpec.Flags.SnapshotPowerOffBehavior == null || newSpec.Flags.SnapshotPowerOffBehavior == string.Empty) {
            newSpec.Flags.SnapshotPowerOffBehavior = TypeOps.ServerGivenEnumName(FlagInfo.PowerOffBehavior.powerOff);
         }
         if (newSpec.MemoryAllocation == null) {
            newSpec.MemoryAllocation = ResourceAllocationInfo.NewInstance();
            newSpec.MemoryAllocation.Reservation = (LongOptional)0L;
            newSpec.MemoryAllocation.Shares = SharesInfo.NewInstance();
            // Normal shares
            newSpec.MemoryAllocation.Shares.Level_ = SharesInfo.Level.normal;
            // The two numbers are interesting together, but normal share level
            // makes the '100' irrelevant
            newSpec.MemoryAllocation.Shares.Shares = 100;
         }
         if (newSpec.CpuAllocation == null) {
            newSpec.CpuAllocation = ResourceAllocationInfo.NewInstance();
            newSpec.CpuAllocation.Reservation = (LongOptional)0L;
            newSpec.CpuAllocation.Shares = SharesInfo.NewInstance();
            // Normal shares
            newSpec.CpuAllocation.Shares.Level_ = SharesInfo.Level.normal;
            // The two numbers are interesting together, but normal share level
            // makes the '100' irrelevant
            newSpec.CpuAllocation.Shares.Shares = 100;
         }
         // Snapshot flags are given a false value only when the host reports the capability, so
         // hosts without it never receive the field.
         if (option.Capabilities.DisableSnapshotsSupported && newSpec.Flags.SnapshotDisabled == null) {
            newSpec.Flags.SnapshotDisabled = (BoolOptional)false;
         }
         if (option.Capabilities.LockSnapshotsSupported && newSpec.Flags.SnapshotLocked == null) {
            newSpec.Flags.SnapshotLocked = (BoolOptional)false;
         }

         // Delete the all the device specs in the new copy
         newSpec.DeviceChange.Clear();

         // Fill in the devices per the option information
         foreach (VirtualDevice dev in option.DefaultDevice) {
            VirtualDeviceSpec spec = new VirtualDeviceSpec();

            // Setup the operation
            spec.Operation_ = null;
            spec.Device = (VirtualDevice)dev.ValueClone();
            spec.ClientTag = new DeviceTagObject(dev);

            // Add our copy to the change list
            newSpec.DeviceChange.Append(spec);
         }

         // Finally go through the original config spec, copying its device changes
         foreach (VirtualDeviceSpec spec in origSpec.DeviceChange) {
            VirtualDeviceSpec ds = new VirtualDeviceSpec();

            // Only added devices are expected in the original spec
            VpxDebug.Assert(spec.Operation_ == VirtualDeviceSpec.Operation.add, "Funny opcode in original spec");
            ds.Operation_ = spec.Operation_;
            ds.FileOperation_ = spec.FileOperation_;
            ds.Device = (VirtualDevice)spec.Device.ValueClone();
            // Added devices are tagged as Added so they are told apart from the default devices,
            // which have no operation.
            ds.ClientTag = new DeviceTagObject(spec.Device, DeviceOp.Added);
            newSpec.DeviceChange.Append(ds);
         }

         return newSpec;
      }

      /// <summary>
      /// Compare two cpuid id levels, normalizing for masked vs. non-masked bits
      /// </summary>
      /// <param name="a">String id uid</param>
      /// <param name="b">String id uid</param>
      /// <returns>true if the vendor/level changed</returns>
      private static bool CpuIdDifferent(string a, string b) {
         // Handle the null case for vmodl web interface case
         if (a == null || a == string.Empty) {
            if (b != null && b != string.Empty) {
               return true;
            }
            return false;
         }
         if (b == null || b == string.Empty) {
            return true;
         }

         // The flag filled by StripValue is not used; only the stripped strings are compared,
         // without regard to case.
         bool dummy = true;
         if (0 == string.Compare(CPUID.StripValue(a, ref dummy), CPUID.StripValue(b, ref dummy), true)) {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Create spec fragment for updating the mask
      /// </summary>
      /// <param name="original"></param>
      /// <param name="changed"></param>
      /// <returns></returns>
      public static ConfigSpec.CpuIdInfoSpecArray CreateCpuFeatureDelta(CpuIdInfoArray original, CpuIdInfoArray changed) {
         if (DebugSpew) {
            Log.Trace("CreateCpuFeatureDelta:");
         }

         ConfigSpec.CpuIdInfoSpecArray deltas = new ConfigSpec.CpuIdInfoSpecArray();

         foreach (CpuIdInfo csChanged in changed) {
            bool foundIt = false;

            if (DebugSpew) {
               Log.Trace("...Vendor '" + csChanged.Vendor + "', level " + csChanged.Level.ToString("X"));
               Log.Trace("   ...New Eax '" + csChanged.Eax + "', Ebx '" + csChanged.Ebx + "', Ecx '" + csChanged.Ecx + "', Edx '" + csChanged.Edx + "'");
            }
            foreach (CpuIdInfo csOriginal in original) {
               // Levels are matched on vendor, ignoring case, together with the numeric level; the
               // first match ends the inner loop.
               if (string.Compare(csOriginal.Vendor, csChanged.Vendor, true) == 0 && csOriginal.Level == csChanged.Level) {
                  foundIt = true;

                  if (DebugSpew) {
                     Log.Trace("   ...Old Eax '" + csOriginal.Eax + "', Ebx '" + csOriginal.Ebx + "', Ecx '" + csOriginal.Ecx + "', Edx '" + csOriginal.Edx + "'");
                  }

                  // Get out of the inner loop, since we now have a match
                  // Determine if the edit is a true change
                  if (CpuIdDifferent(csOriginal.Eax, csChanged.Eax) ||
                     CpuIdDifferent(csOriginal.Ebx, csChanged.Ebx) ||
                     CpuIdDifferent(csOriginal.Ecx, csChanged.Ecx) ||
                     CpuIdDifferent(csOriginal.Edx, csChanged.Edx)) {
                     ConfigSpec.CpuIdInfoSpec cs = ConfigSpec.CpuIdInfoSpec.NewInstance();
                     cs.Info = (CpuIdInfo)csChanged.ValueClone();
                     // Registers are padded before sending; a result where all four are null turns
                     // the edit into a removal of that level.
                     cs.Info.Eax = CPUID.PadForVMODL(csChanged.Eax);
                     cs.Info.Ebx = CPUID.PadForVMODL(csChanged.Ebx);
                     cs.Info.Ecx = CPUID.PadForVMODL(csChanged.Ecx);
                     cs.Info.Edx = CPUID.PadForVMODL(csChanged.Edx);
                     if (cs.Info.Eax != null || cs.Info.Ebx != null || cs.Info.Ecx != null || cs.Info.Edx != null) {
                        if (DebugSpew) {
                           Log.Trace("   ...so level is changed, recording edit.");
                        }
                        cs.Operation_ = ArrayUpdateSpec.Operation.edit;
                     }
                     else {
                        if (DebugSpew) {
                           Log.Trace("   ...so level is removed, recording removal.");
                        }
                        cs.Operation_ = ArrayUpdateSpec.Operation.remove;
                     }
                     deltas.Append(cs);
                  }
                  else {
                     if (DebugSpew) {
                        Log.Trace("   ...so level is unchanged, doing nothing.");
                     }
                  }
                  break;
               }
            }
            // If we cannot find one we need to add it
            if (foundIt == false) {
               // Look for a extra emply change records, C# clearing fields from earlier changes
               // Not sure why, but during qa you caould get the id of the level set to 
               // a blank Eax, Ebx, Ecx, Edx members.
               if (!(
                  (csChanged.Eax != null && csChanged.Eax != string.Empty) ||
                  (csChanged.Ebx != null && csChanged.Ebx != string.Empty) ||
                  (csChanged.Ecx != null && csChanged.Ecx != string.Empty) ||
                  (csChanged.Edx != null && csChanged.Edx != string.Empty))) {
                  if (DebugSpew) {
                     Log.Trace("   ...No matching old level but all empty, doing nothing");
                  }
                  continue;
               }

               if (DebugSpew) {
                  Log.Trace("   ...No matching old level, recording add");
               }
               ConfigSpec.CpuIdInfoSpec csp = ConfigSpec.CpuIdInfoSpec.NewInstance();
               csp.Operation_ = ArrayUpdateSpec.Operation.add;
               // Additions reuse the changed object itself rather than a clone, so later edits to
               // it also change the delta.
               csp.Info = csChanged;
               deltas.Append(csp);
            }
         }

         // Returns null, not an empty array, when nothing changed, so callers can leave the field
         // unset.
         if (deltas.Count <= 0) {
            if (DebugSpew) {
               Log.Trace("CreateCpuFeatureDelta: no changes, returning null");
            }
            return null;
         }

         return deltas;
      }

      /// <summary>
      /// Convenience routine for locating a particular GuestOSDescriptor in
      /// the list of options
      /// </summary>
      public static GuestOsDescriptor FindGOS(string gosid, ConfigOption options) {
         foreach (GuestOsDescriptor gos in options.GuestOSDescriptor) {
            // The id comparison ignores case; null is returned when no descriptor matches.
            if (string.Compare(gos.Id, gosid, true) == 0) {
               // done!
               return gos;
            }
         }

         // Not found
         return null;
      }

      /// <summary>
      /// Convenience routine for locating a particular GuestOSDescriptor in
      /// the list of options.  
      /// </summary>
      /// <param name="gosid">4-letter OS ID to find</param>
      /// <param name="options">Options to scan for gosid</param>
      /// <param name="useDefault">Pass true to use default gos if gosid not not found</param>
      /// <returns>Found GOS, default GOS, or null</returns>
      public static GuestOsDescriptor FindGOS(string gosid, ConfigOption options, bool useDefault) {
         GuestOsDescriptor gos = FindGOS(gosid, options);

         if (useDefault && gos == null) {
            // GuestOSDefaultIndex must be a valid index into GuestOSDescriptor or this throws.
            gos = options.GuestOSDescriptor[options.GuestOSDefaultIndex];
         }

         return gos;
      }

      /// <summary>
      /// Calls the type's static NewInstance with no arguments; a type without one throws
      /// MissingMethodException.
      /// </summary>
      public static object NewInstanceOf(Type t) {
         // Empty params array, for calling NewInstance
         object[] parms = new object[0];
         // Call the static newInstance() function on the type
         object result = t.InvokeMember("NewInstance",
            BindingFlags.DeclaredOnly | BindingFlags.Public |
            BindingFlags.NonPublic | BindingFlags.Instance |
            BindingFlags.Static | BindingFlags.InvokeMethod, null, null, parms);
         return result;
      }

      public static DatastoreInfo FindDatastoreInfo(ConfigTarget target, string name) {
         foreach (DatastoreInfo dsInfo in target.Datastore) {
            // Names are compared exactly, with case, unlike the guest OS lookup.
            if (dsInfo.Name == name) {
               return dsInfo;
            }
         }
         return null;
      }

      /// <summary>
      /// Backings need to pass some sanity tests for removal.
      /// </summary>
      public static bool BackingIsDeletable(VirtualDevice.BackingInfo backing) {
         if (backing is VirtualDevice.FileBackingInfo) {
            return true;
         }
         return false;
      }

      public static bool RequiresE1000(GuestOsDescriptor gos) {
         foreach (Type t in gos.SupportedEthernetCard) {
            // Is t a superclass of VirtualPCNet32Card?
            if (t.IsAssignableFrom(typeof(VirtualPCNet32))) {
               return false;
            }
         }
         // Not found VirtualPCNet32Card, so that means E1000 is the only card supported
         return true;
      }

      /// <summary>
      /// Walk through the Optionals in an object recursively, comparing the value with it's corresponding
      /// object in the base info object.  If the values in the two are a match, set the value in the
      /// optional to null so the value will not be used in reconfigures operations
      /// 
      /// This function does not explicitly support array types, but arrays could work if we ensure
      /// null in a slot in an array does not cause problems.
      /// 
      /// Known values not handled yet: cpu featureset, flags, powerop info
      /// 
      /// </summary>
      public static void NullifyUnchangedOptionals(Object spec, Object orig) {
         // Start at 0 for standard
         NullifyUnchangedOptionals(spec, orig, 0);
      }

      // Spaces to indent for DebugSpew formatting
      protected static void NullifyUnchangedOptionals(Object spec, Object orig, int indent) {
         // indentation for spew output purposes
         string ts = new string(' ', indent * 3);

         // Get the list of properties, handling the beasty optionals
         PropertyInfo[] pList = spec.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
         foreach (PropertyInfo pi in pList) {
            string name = pi.Name;

            if (pi.GetCustomAttributes(typeof(OptionalAttribute), true).Length > 0) {
               // See if we have a match in the info object
               PropertyInfo piSrc = orig.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
               // ChangeVersion is never nulled because the server requires it on every modify
               // call.
               if (string.Compare(name, "ChangeVersion", true) == 0) {
                  // The way this works on the server it must be there on a modify operation so, since this optional is set on
                  // the frontend and never nulled out, we just skip the beast
                  if (DebugSpew) {
                     Log.Trace(ts + "NullifyUnchangedOptionals: skipping ChangeVersion, it needs to be present and unchanged.");
                  }
               }
               // If we need to do something special with the optional, say null it out or convert it, place the code here
               else if (string.Compare(name, "CpuFeatureMask", true) == 0) {
                  // We do this seperately since the CpuFeatureMask is in the info and not the spec object
                  if (DebugSpew) {
                     Log.Trace(ts + "NullifyUnchangedOptionals: skipping the oh-so-special CpuFeatureMask field.");
                  }
               }
               else if (piSrc == null) {
                  if (DebugSpew) {
                     Log.Trace(ts + "NullifyUnchangedOptionals: optional '" + name + "' has no corresponding property to match against.");
                  }
               }
               else {
                  // See that the optional has a value
                  object oVal = pi.GetValue(spec, null);
                  // An already null optional is traced even when DebugSpew is off.
                  if (oVal == null) {
                     Log.Trace("Value of '" + name + "' is already null");
                  }
                  // Is the value data or classes
                  else if (oVal is string || oVal is IValueEssential) {
                     object oValSrc = piSrc.GetValue(orig, null);
                     // If not found above, that is an important error already handled, we don't need to log here
                     if (oValSrc != null) {
                        if (oVal is string) {
                           if (!(oValSrc is string)) {
                              string desc = "Spec has string but info doesn't for '" + name + "'";
                              // The type-mismatch assert fires once per process; later mismatches
                              // are only traced.
                              if (!sAssertedNullifyOddType) {
                                 sAssertedNullifyOddType = true;
                                 VpxDebug.Assert(false, desc);
                              }
                              else {
                                 Log.Trace(desc);
                              }
                              continue;
                           }
                           string sv = oVal as string;
                           string svo = oValSrc as string;
                           // Strings are compared exactly with case; equal values are nulled so
                           // the reconfigure leaves them alone.
                           if (sv == svo) {
                              if (DebugSpew) {
                                 Log.Trace(ts + "NullifyUnchangedOptionals: nulling out stringoptional '" + name + "'");
                              }
                              pi.SetValue(spec, null, null);
                           }
                           else {
                              if (DebugSpew) {
                                 Log.Trace(ts + "NullifyUnchangedOptionals: keeping stringoptional '" + name + "'");
                              }
                           }
                        }
                        else {
                           // Not sure there are any optionals of this type, but we need to handle them if there
                           // for completion
                           if (!(oValSrc is IValueEssential)) {
                              string desc = "Spec has IValueEssential but info doesn't for '" + name + "'";
                              if (!sAssertedNullifyOddType) {
                                 sAssertedNullifyOddType = true;
                                 VpxDebug.Assert(false, desc);
                              }
                              else {
                                 Log.Trace(desc);
                              }
                              continue;
                           }
                           IValueEssential ve = oVal as IValueEssential;
                           IValueEssential veo = oValSrc as IValueEssential;
                           // An equivalent object is nulled as a whole; a changed one is kept and
                           // its own optionals are trimmed by recursing one level deeper.
                           if (ve.IsEquivalent(veo)) {
                              if (DebugSpew) {
                                 Log.Trace(ts + "NullifyUnchangedOptionals: nulling out object '" + name + "'");
                              }
                              pi.SetValue(spec, null, null);
                           }
                           else {
                              if (DebugSpew) {
                                 Log.Trace(ts + "NullifyUnchangedOptionals: recursing on changed object '" + name + "'");
                              }
                              // recurse
                              NullifyUnchangedOptionals(oVal, oValSrc, indent + 1);
                              if (DebugSpew) {
                                 Log.Trace(ts + "NullifyUnchangedOptionals: done recursing on '" + name + "'");
                              }
                           }
                        }
                     }
                  }
                  else {
                     // This is OK, arrays are created later on the spec fro device changes
                     if (DebugSpew) {
                        Log.Trace(ts + "NullifyUnchangedOptionals: '" + name + "' is neither string nor ValueEssential");
                     }
                  }
               }
            }
            else if (DebugSpew) {
               Log.Trace(ts + "NullifyUnchangedOptionals: '" + name + "' is not optional");
            }
         }

         return;
      }

      /// <summary>
      /// Specific nullifer of certain changes on the spec, which I don't feel qualify as being truly generic
      /// to the NullifyUnchangedOptionals function.  In particular, when the user changes one of power ops,
      /// they are able to make the whole set so old default value must be wiped out
      /// </summary>
      /// <param name="spec"></param>
      /// <param name="orig"></param>
      public static void CleanUpPowerOps(ConfigSpec spec, ConfigInfo orig) {
         // If there is no current spec or ci structure, just let MFS figure everything out
         if (spec.PowerOpInfo == null || orig.DefaultPowerOps == null) {
            return;
         }

         // If all power options were unchanged
         if (spec.PowerOpInfo.IsEquivalent(orig.DefaultPowerOps)) {
            if (DebugSpew) {
               Log.Trace("CleanUpPowerOps: Nulling out PowerOpInfo as unchanged.");
            }
            spec.PowerOpInfo = null;
            return;
         }
         // If all power options match exactly (between spec and CI) remove the optional
         if (spec.PowerOpInfo.PowerOffType != null && orig.DefaultPowerOps.PowerOffType != null) {
            if (spec.PowerOpInfo.PowerOffType == orig.DefaultPowerOps.PowerOffType) {
               if (DebugSpew) {
                  Log.Trace("CleanUpPowerOps: Nulling out PowerOpInfo.PowerOffType as unchanged.");
               }
               spec.PowerOpInfo.PowerOffType = null;
            }
         }
         if (spec.PowerOpInfo.ResetType != null && orig.DefaultPowerOps.ResetType != null) {
            if (spec.PowerOpInfo.ResetType == orig.DefaultPowerOps.ResetType) {
               if (DebugSpew) {
                  Log.Trace("CleanUpPowerOps: Nulling out PowerOpInfo.ResetType as unchanged.");
               }
               spec.PowerOpInfo.ResetType = null;
            }
         }
         if (spec.PowerOpInfo.SuspendType != null && orig.DefaultPowerOps.SuspendType != null) {
            if (spec.PowerOpInfo.SuspendType == orig.DefaultPowerOps.SuspendType) {
               if (DebugSpew) {
                  Log.Trace("CleanUpPowerOps: Nulling out PowerOpInfo.SuspendType as unchanged.");
               }
               spec.PowerOpInfo.SuspendType = null;
            }
         }
         if (spec.PowerOpInfo.StandbyAction != null && orig.DefaultPowerOps.StandbyAction != null) {
            if (spec.PowerOpInfo.StandbyAction == orig.DefaultPowerOps.StandbyAction) {
               if (DebugSpew) {
                  Log.Trace("CleanUpPowerOps: Nulling out PowerOpInfo.StandbyAction as unchanged.");
               }
               spec.PowerOpInfo.StandbyAction = null;
            }
         }
      }

      /// ---------------------------------------------------------------------------
      // Debugging helpers
      //
      public static void DumpDeviceOption(VirtualDeviceOption opt, int indent) {
         string ts = new string(' ', indent);
         ts = ts + opt.GetType().Name;
         if (opt.ControllerType != null) {
            ts = ts + ", ControllerType = " + opt.ControllerType.Name;
         }
         if (opt.Deprecated) {
            ts = ts + ", Deprecated";
         }
         if (opt.PlugAndPlay) {
            ts = ts + ", PlugAndPlay";
         }

         if (opt is VirtualSerialPortOption) {
            VirtualSerialPortOption spo = opt as VirtualSerialPortOption;
            ts = ts + ", YieldOnPoll=" + spo.YieldOnPoll.Supported;
         }
         else if (opt is VirtualSCSIControllerOption) {
            VirtualSCSIControllerOption sso = opt as VirtualSCSIControllerOption;
            ts = ts + ", maxCDROMs=" + sso.NumSCSICdroms.Max;
            ts = ts + ", maxDisks=" + sso.NumSCSIDisks.Max;
            ts = ts + ", maxSCSIPT=" + sso.NumSCSIPassthrough.Max;
            ts = ts + ", maxDevs=" + sso.Devices.Max;
            ts = ts + ", HotAddRemove=" + sso.HotAddRemove.Supported;
         }
         else if (opt is VirtualPCIControllerOption) {
            VirtualPCIControllerOption po = opt as VirtualPCIControllerOption;
            ts = ts + ", maxNICs=" + po.NumEthernetCards.Max;
            ts = ts + ", maxSCSIs=" + po.NumSCSIControllers.Max;
            ts = ts + ", maxSounds=" + po.NumSoundCards.Max;
            ts = ts + ", maxVideos=" + po.NumVideoCards.Max;
            ts = ts + ", maxDevs=" + po.Devices.Max;
         }
         else if (opt is VirtualSIOControllerOption) {
            VirtualSIOControllerOption so = opt as VirtualSIOControllerOption;
            ts = ts + ", maxDevs=" + so.Devices.Max;
         }
         else if (opt is VirtualEthernetCardOption) {
            VirtualEthernetCardOption co = opt as VirtualEthernetCardOption;
            ts = ts + ", WoL=" + co.WakeOnLanEnabled.Supported;
            if (opt is VirtualPCNet32Option) {
               VirtualPCNet32Option po = co as VirtualPCNet32Option;
               ts = ts + ", Morphing=" + po.SupportsMorphing;
            }
         }
         else if (opt is VirtualDiskOption) {
            VirtualDiskOption gdo = opt as VirtualDiskOption;
            ts = ts + ", maxCapKB=" + gdo.CapacityInKB.Max;
         }
         else if (opt is VirtualUSBControllerOption) {
            VirtualUSBControllerOption uo = opt as VirtualUSBControllerOption;
            ts = ts + ", canGrab=" + uo.AutoConnectDevices.Supported;
         }

         Log.Trace(ts);

         foreach (VirtualDeviceOption.BackingOption bo in opt.BackingOption_) {
            ts = new string(' ', indent + 3);
            ts = ts + bo.GetType().Name;
            Log.Trace(ts);
         }
      }

      public static void DumpOptions(ConfigOption opts, int indent) {
         string ts = new string(' ', indent);

         if (opts == null) {
            Log.Trace(ts + "Options not loaded.");
            return;
         }

         Log.Trace(ts + "Options Version: " + opts.Version);
         Log.Trace(ts + "Options Description: " + ((opts.Description != null) ? opts.Description : "<null>"));
         Log.Trace(ts + "VirtualDeviceOptions:");
         foreach (VirtualDeviceOption deviceOption in opts.HardwareOptions.VirtualDeviceOption) {
            DumpDeviceOption(deviceOption, indent + 3);
         }
      }

      public static void DumpTargets(ConfigTarget hw, int indent) {
         string ts = new string(' ', indent);
         string ts_off = new string(' ', indent + 3);

         if (hw == null) {
            Log.Trace(ts + "Targets not loaded.");
            return;
         }

         Log.Trace(ts + "CdRom:");
         foreach (CdromInfo it in hw.CdRom) {
            Log.Trace(ts_off + it.Name);
         }

         Log.Trace(ts + "Datastore:");
         foreach (DatastoreInfo it in hw.Datastore) {
            string line = ts_off + it.Name;
            line = line + " (" + it.Datastore.Name + ")";
            line = line + ", Free " + it.Datastore.FreeSpace;
            Log.Trace(line);
         }

         Log.Trace(ts + "Disk:");
         foreach (DiskDeviceInfo it in hw.ScsiDisk) {
            string line = ts_off + it.GetType().Name;
            if (it is ScsiDiskDeviceInfo) {
               ScsiDiskDeviceInfo sit = it as ScsiDiskDeviceInfo;
               ScsiDisk sddi = sit.Disk;
               line = line + ", LUN='" + sddi.DeviceName + "'";
            }
            Log.Trace(line);
         }

         Log.Trace(ts + "Floppy:");
         foreach (FloppyInfo it in hw.Floppy) {
            Log.Trace(ts_off + it.Name);
         }

         Log.Trace(ts + "LegacyNetworks:");
         foreach (LegacyNetworkSwitchInfo it in hw.LegacyNetworkInfo) {
            Log.Trace(ts_off + it.Name);
         }

         Log.Trace(ts + "Network:");
         foreach (NetworkInfo it in hw.Network) {
            Log.Trace(ts_off + it.Name);
         }

         Log.Trace(ts + "Parallel:");
         foreach (ParallelInfo it in hw.Parallel) {
            Log.Trace(ts_off + it.Name);
         }

         Log.Trace(ts + "SCSIPassthrough:");
         foreach (ScsiPassthroughInfo it in hw.ScsiPassthrough) {
            Log.Trace(ts_off + it.Name);
         }

         Log.Trace(ts + "Serial:");
         foreach (SerialInfo it in hw.Serial) {
            Log.Trace(ts_off + it.Name);
         }

      }

      public static void DumpGOSList(GuestOsDescriptorArray goslist, int indent) {
         DumpGOSList(goslist, indent, false);
      }

      public static void DumpGOSList(GuestOsDescriptorArray goslist, int indent, bool full) {
         string ts = new string(' ', indent);
         string ts_off = new string(' ', indent + 3);
         string tsoff2 = new string(' ', indent + 1);
         tsoff2 += "* ";

         foreach (GuestOsDescriptor gos in goslist) {
            Log.Trace(ts + gos.FullName + ":");
            Log.Trace(ts_off + "ID:                " + gos.Id);
            Log.Trace(ts_off + "Family:            " + gos.Family);
            if (full) {
               Log.Trace(ts_off + "Memory (MB):       " + gos.SupportedMinMemMB + ", " + gos.RecommendedMemMB + ", " + gos.SupportedMaxMemMB);
               Log.Trace(ts_off + "Rec. Disk (MB):    " + gos.RecommendedDiskSizeMB);
               Log.Trace(ts_off + "Rec. Disk ctlr:    " + gos.RecommendedDiskController.Name);
               string disk_list = string.Empty;
               foreach (Type t in gos.SupportedDiskControllerList) {
                  if (disk_list != string.Empty) {
                     disk_list = disk_list + ", ";
                  }
                  disk_list = disk_list + t.Name;
               }
               Log.Trace(ts_off + "Supp. Disk ctlrs:  " + disk_list);
               Log.Trace(ts_off + "Recommended NIC:   " + gos.RecommendedEthernetCard.Name);
               string net_list = string.Empty;
               foreach (Type t in gos.SupportedEthernetCard) {
                  if (net_list != string.Empty) {
                     net_list = net_list + ", ";
                  }
                  net_list = net_list + t.Name;
               }
               Log.Trace(ts_off + "Supported NICs:    " + net_list);
               Log.Trace(ts_off + "Max CPUs:          " + gos.SupportedMaxCPUs);
               Log.Trace(tsoff2 + "Supported # disks: " + gos.SupportedNumDisks);
               string opt_wanted;
               if (gos.SupportsSlaveDisk == null) {
                  opt_wanted = "not specified";
               }
               else {
                  if (gos.SupportsSlaveDisk == true) {
                     opt_wanted = "yes";
                  }
                  else {
                     opt_wanted = "no";
                  }
               }
               Log.Trace(tsoff2 + "Supp. Slave disks: " + opt_wanted);
               if (gos.SupportsWakeOnLan) {
                  opt_wanted = "yes";
               }
               else {
                  opt_wanted = "no";
               }
               Log.Trace(ts_off + "Supp. Wake-on-LAN: " + opt_wanted);
               Log.Trace(ts_off + "(* = Value not currently used by vpxClient)");
            }
         }
      }

      // Describe a VM version X is for BC.  Could also translate the HW
      // spec version but opt.Description did not say... it was
      // just the building spec number in the descriptions.
      //
      // Return false if the version is unknown, the user should upgrade.
      public static bool DescribeVMVersion(ConfigOption config, out string brief, out string detailed) {
         if (config.Version == "vmx-02") {
            brief = Localization.Resource.GetString("VMConfig.VersionStrings.Short2");
            detailed = Localization.Resource.GetString("VMConfig.VersionStrings.Long2");
            return true;
         }
         if (config.Version == "vmx-03") {
            brief = Localization.Resource.GetString("VMConfig.VersionStrings.Short3");
            detailed = Localization.Resource.GetString("VMConfig.VersionStrings.Long3");
            return true;
         }
         if (config.Version == "vmx-04") {
            brief = Localization.Resource.GetString("VMConfig.VersionStrings.Short4");
            detailed = Localization.Resource.GetString("VMConfig.VersionStrings.Long4");
            return true;
         }
         if (config.Version == "vmx-06") {
            brief = Localization.Resource.GetString("VMConfig.VersionStrings.Short6");
            detailed = Localization.Resource.GetString("VMConfig.VersionStrings.Long6");
            return true;
         }

         // For an unknown version the brief text is the raw version string, and false is returned.
         brief = config.Version;
         detailed = Localization.Resource.GetString("VMConfig.VersionStrings.Unrecognized");
         return false;
      }

      public static string GetVMversion(string description, string version) {
         // The assert covers only the empty string; a null version simply fails every comparison
         // below.
         VpxDebug.Assert(version != string.Empty, "Empty ConfigOption.Version string!");

         if (description != null && description != string.Empty) {
            // The host provides a description already
            return description;
         }

         // Host does not provide a useful description, so let's fill one in
         if (version == "vmx-02") {
            return Localization.Resource.GetString("CfgEdit.ConfigHelpers.VMverionLegacy");
         }
         if (version == "vmx-03") {
            return Localization.Resource.GetString("CfgEdit.ConfigHelpers.VMverionESX2x");
         }
         // vmx-04 yields an empty string rather than a label, which callers must handle separately
         // from the unknown text.
         if (version == "vmx-04") {
            // Return the empty string here, because we don't want the default
            // logic in VMTreeView to kick in (where we append stuff like "unknown")
            return string.Empty;
         }

         Log.Trace("VM Version not recognized: " + version);
         return Localization.Resource.GetString("CfgEdit.ConfigHelpers.VMverionUnknown");
      }

      public static string GetDiskModeString(VirtualDiskOption.DiskMode mode) {
         string strDiskMode = String.Empty;
         if (mode == VirtualDiskOption.DiskMode.persistent) {
            strDiskMode = Localization.Resource.GetString("CfgEdit.ConfigHelpers.Persistent");
         }
         else {
            if (mode == VirtualDiskOption.DiskMode.nonpersistent) {
               strDiskMode = Localization.Resource.GetString("CfgEdit.ConfigHelpers.Nonpersistent");
            }
            else {
               if (mode == VirtualDiskOption.DiskMode.undoable) {
                  strDiskMode = Localization.Resource.GetString("CfgEdit.ConfigHelpers.Undoable");
               }
               else {
                  if (mode == VirtualDiskOption.DiskMode.append) {
                     strDiskMode = Localization.Resource.GetString("CfgEdit.ConfigHelpers.Append");
                  }
                  else {
                     if (mode == VirtualDiskOption.DiskMode.independent_persistent) {
                        strDiskMode = Localization.Resource.GetString("CfgEdit.ConfigHelpers.IndependentPersistent");
                     }
                     else {
                        if (mode == VirtualDiskOption.DiskMode.independent_nonpersistent) {
                           strDiskMode = Localization.Resource.GetString("CfgEdit.ConfigHelpers.IndependentNonpersistent");
                        }
                        else {
                           // An unknown mode is only traced and gives an empty string.
                           Log.Trace("GetDiskModeString: diskMode not recognized");
                        }
                     }
                  }
               }
            }
         }
         return strDiskMode;
      }

      public static FlagInfo.HtSharing HtSharingFromString(string s) {
         if (CheckEnum(s, typeof(FlagInfo.HtSharing), FlagInfo.HtSharing.internal_)) {
            return FlagInfo.HtSharing.internal_;
         }
         if (CheckEnum(s, typeof(FlagInfo.HtSharing), FlagInfo.HtSharing.none)) {
            return FlagInfo.HtSharing.none;
         }
         if (CheckEnum(s, typeof(FlagInfo.HtSharing), FlagInfo.HtSharing.any)) {
            return FlagInfo.HtSharing.any;
         }
         Log.Trace("HtSharingFromString: string '" + s + "' not recognized");
         // Unrecognized or null text defaults to any, the least restrictive sharing.
         return FlagInfo.HtSharing.any;
      }

      public static string HtSharingToString(FlagInfo.HtSharing htSharing) {
         return StringifyEnum(htSharing);
      }

      public static ConfigInfo.NpivWwnType NpivWwnTypeFromString(string s) {
         if (CheckEnum(s, typeof(ConfigInfo.NpivWwnType), ConfigInfo.NpivWwnType.external)) {
            return ConfigInfo.NpivWwnType.external;
         }
         if (CheckEnum(s, typeof(ConfigInfo.NpivWwnType), ConfigInfo.NpivWwnType.host)) {
            return ConfigInfo.NpivWwnType.host;
         }
         if (CheckEnum(s, typeof(ConfigInfo.NpivWwnType), ConfigInfo.NpivWwnType.vc)) {
            return ConfigInfo.NpivWwnType.vc;
         }
         Log.Trace("WwnTypeFromString: string '" + s + "' not recognized");
         // Unrecognized text falls back to zero_table.
         return ConfigInfo.NpivWwnType.external;
      }

      public static string NpivWwnTypeToString(ConfigInfo.NpivWwnType t) {
         return StringifyEnum(t);
      }

      public static ConfigSpec.NpivWwnOp NpivWwnOpFromString(string s) {
         if (CheckEnum(s, typeof(ConfigSpec.NpivWwnOp), ConfigSpec.NpivWwnOp.set)) {
            return ConfigSpec.NpivWwnOp.set;
         }
         if (CheckEnum(s, typeof(ConfigSpec.NpivWwnOp), ConfigSpec.NpivWwnOp.generate)) {
            return ConfigSpec.NpivWwnOp.generate;
         }
         if (CheckEnum(s, typeof(ConfigSpec.NpivWwnOp), ConfigSpec.NpivWwnOp.remove)) {
            return ConfigSpec.NpivWwnOp.remove;
         }
         Log.Trace("NpivWwnOpFromString: string '" + s + "' not recognized");
         return ConfigSpec.NpivWwnOp.remove;
      }

      public static string NpivWwnOpToString(ConfigSpec.NpivWwnOp o) {
         return StringifyEnum(o);
      }

      // If there are no dots in the actual file name, add a default extension.
      public static string EnsureHasExtension(string raw, string ext) {
         string cooked = raw;

         // See if the file name has a dot in it, by getting just the file
         // name.
         int lastSlashIndex = cooked.LastIndexOf("/");
         // With no slash LastIndexOf returns -1 and the whole string is taken; a trailing slash
         // gives an empty name, which then gets the extension.
         string fileName = cooked.Substring(lastSlashIndex + 1); // works
                                                                 // even if
                                                                 // the slash
                                                                 // is the last
                                                                 // character
         if (0 > fileName.IndexOf('.')) {
            // The extension is appended as given, so it must include its own leading dot; a null
            // raw string throws above.
            cooked += ext;
         }
         return cooked;
      }

      // Get the full 48-bit (12-character hex string) MAC address.  Return
      // zero on error.
      public static ulong ParseMACAddress(string mac) {
         string s = string.Empty;

         foreach (char c in mac) {
            // Char.IsDigit also accepts non-ASCII digits, which pass the length check and are then
            // rejected by ToUInt64 below.
            if (Char.IsDigit(c)) {
               s += c;
            }
            else {
               if (0 <= "abcdef".IndexOf(c)) {
                  s += c;
               }
               else {
                  if (0 <= "ABCDEF".IndexOf(c)) {
                     s += c;
                  }
                  else if (Char.IsWhiteSpace(c) || c == ':') {
                     ; // ignore it: typed spaces, etc
                  }
                  else {
                     // Any other character is an error.
                     return 0;
                  }
               }
            }
         }
         // Exactly 12 hex digits are required; 11 or 13 return 0.
         if (s.Length != 12) {
            return 0;
         }
         ulong ret;
         try {
            ret = Convert.ToUInt64(s, 16);
         }
         catch (Exception) {
            ret = 0; // bad format
         }
         return ret;
      }

      public static bool HasRDMs(ConfigSpec spec) {
         foreach (VirtualDeviceSpec deviceSpec in spec.DeviceChange) {
            // Devices being removed do not count; a null operation, meaning unchanged, does.
            if ((deviceSpec.Operation_ != null) &&
               (deviceSpec.Operation_ == VirtualDeviceSpec.Operation.remove))
               continue;

            if (deviceSpec.Device is VirtualDisk) {
               if (deviceSpec.Device.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo) {
                  return true;
               }
            }
         }
         return false;
      }
   }
}
