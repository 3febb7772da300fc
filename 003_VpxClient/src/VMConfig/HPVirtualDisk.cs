/*
 * Shows and edits one virtual hard disk in the VM configuration editor, with its backing file,
 * capacity, bus node, disk mode and raw disk mapping details. ScanOptions records which backing
 * options the host offers for the disk's controller type, and CheckDeviceStatus rejects a disk
 * whose backing has no matching option. Activate picks a layout from the backing type, works out
 * whether the disk may grow, and fills the controls. Control events write changes back into mDisk
 * and mark the device dirty. Deactivate copies a grown capacity back into the disk.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Vmomi;

using VirtualInfrastructure.Utils;
using Vmomi.Vm.Device;
using VmomiSupport;
using VirtualInfrastructure;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.VMConfig {
 public class HPVirtualDisk : HardwarePage {
   /// <summary>
   /// Backing options found by ScanOptions for the current controller type; each stays null when
   /// the host does not offer that backing.
   /// </summary>
   VirtualDiskOption.FlatVer2BackingOption mOptFlat;
   VirtualDiskOption.SparseVer2BackingOption mOptSparse;
   VirtualDiskOption.RawDiskMappingVer1BackingOption mOptRDM;
   VirtualDiskOption.RawDiskVer2BackingOption mOptGSX;
   VirtualDiskOption.PartitionedRawDiskVer2BackingOption mOptGSX2;
   /// <summary>
   /// Rights read in Activate: adding a new SCSI controller, raw device access, editing devices,
   /// and extending disks.
   /// </summary>
   bool mAllowNewSCSI;
   bool mRawPriv;
   bool mEditPriv;
   bool mDiskExtendPriv;

   /// <summary>
   /// The option that matches the disk's backing. Activate uses it to choose the set of disk modes
   /// the mode control offers.
   /// </summary>
   VirtualDeviceOption.BackingOption mAssociatedOption;
   DiskModeSet mAssociatedDiskModeSet;
   /// <summary>
   /// The DiskMode property of the backing's runtime type, found by reflection in Activate and
   /// written again by OnModeChanged.
   /// </summary>
   System.Reflection.PropertyInfo mModeProperty;

   VirtualDisk mDisk;
   bool mIsScsi;

   string mDiskDescription = "UNKNOWN disk type";
   bool mFlat;
   bool mSplit;

   /// <summary>
   /// Capacity in KB of the device as it was before editing. Deactivate compares against it and it
   /// is the lower bound of the capacity control.
   /// </summary>
   long mCurrentOrgSize = 0;
   /// <summary>
   /// Largest allowed size in bytes, set by SetDiskExtend; stays -1 when it returns before the
   /// datastore check.
   /// </summary>
   long mMaxDiskSize = -1;
   /// <summary>
   /// True only while the capacity control may be used; Deactivate copies the control's value into
   /// the disk only when this is true.
   /// </summary>
   bool mAllowExtend = false;

   private System.Windows.Forms.TextBox txtDiskFile;
   private System.Windows.Forms.ComboBox cmbDeviceNode;
   private System.Windows.Forms.GroupBox grpDiskFile;
   private System.Windows.Forms.GroupBox grpCapacity;
   private System.Windows.Forms.GroupBox grpDeviceNode;
   private System.Windows.Forms.GroupBox grpDiskInfo;
   private System.Windows.Forms.CheckBox chkFlat;
   private System.Windows.Forms.CheckBox chkChunky;
   private System.Windows.Forms.RadioButton radPhysical;
   private System.Windows.Forms.RadioButton radVirtual;
   private System.Windows.Forms.GroupBox grpRDM;
   private System.Windows.Forms.TextBox txtRDM;
   private System.Windows.Forms.TextBox txtLUN;
   private System.Windows.Forms.Label lblDiskSize;
   private System.Windows.Forms.Label lblNewDiskSize;
   private GroupBox grpCompatMode;
   private Label lblDiskSizeUnits;
   private Button btnRDMPaths;
   private Label lblDiskMax;
   private Label lblDiskMaxUnits;
   private DiskModeControl modeCtl;
   private DiskCapControl diskCapControl1;

   private System.ComponentModel.IContainer components = null;

   private enum CapacityUnits {
     GB,
     MB,
     KB
   }

   #region Construction

   public HPVirtualDisk() : base() {
     InitializeComponent();
     return;
   }
   public HPVirtualDisk(ConfigEditor ce) : base(ce) {
     InitializeComponent();
     mHelpID = 1088;
   }

   protected override void Dispose(bool disposing) {
     if (disposing && components != null) {
       components.Dispose();
     }
     base.Dispose(disposing);
   }

   public override bool HandlesDevice(VirtualDevice dev) {
     return dev is VirtualDisk;
   }

   #endregion

   #region Logic

   public override HardwareRemoveType RemoveType {
     get { return HardwareRemoveType.RemoveDelete; }
   }

   public override string NewDeviceName(VirtualDevice device) {
     return Resource.GetString("CfgEdit.HPVirtualDisk.NewLabel");
   }

   public override string SummarizeDevice(VirtualDevice device) {
     // Raw mappings, flat and sparse version 2 disks get their own labels. Every other backing,
     // including the raw and partitioned raw kinds, is summarised as a legacy disk.
     if (device.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo) {
       return Resource.GetString("CfgEdit.DeviceSummary.RDM");
     } else if ((device.Backing is VirtualDisk.FlatVer2BackingInfo) || (device.Backing is VirtualDisk.SparseVer2BackingInfo)) {
       return Resource.GetString("CfgEdit.DeviceSummary.VirtualDisk");
     } else {
       return Resource.GetString("CfgEdit.DeviceSummary.LegacyDisk");
     }
   }


   protected override OptionsStatus ScanOptions() {

     // find couples of flat and sparse options we can handle
     mOptFlat = null;
     // Reset first so options from an earlier scan cannot remain once the controller type changes.
     mOptSparse = null;
     mOptRDM = null;
     mOptGSX = null;
     mOptGSX2 = null;

     bool found = false;
     foreach (VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption) {
       if (option is VirtualDiskOption) {
         VirtualDiskOption diskOption = option as VirtualDiskOption;
         // Disk options are kept only when their controller type matches mIsScsi. When several
         // disk options match, a later one overwrites the backing options taken from an earlier
         // one.
         if (((mIsScsi) && (typeof(VirtualSCSIController).IsAssignableFrom(diskOption.ControllerType))) ||
           ((!mIsScsi) && (typeof(VirtualIDEController).IsAssignableFrom(diskOption.ControllerType)))) {
           found = true;
           foreach (VirtualDeviceOption.BackingOption backOption in diskOption.BackingOption_) {
             if (backOption is VirtualDiskOption.FlatVer2BackingOption) {
               mOptFlat = backOption as VirtualDiskOption.FlatVer2BackingOption;
             } else if (backOption is VirtualDiskOption.SparseVer2BackingOption) {
               mOptSparse = backOption as VirtualDiskOption.SparseVer2BackingOption;
             } else if (backOption is VirtualDiskOption.RawDiskMappingVer1BackingOption) {
               mOptRDM = backOption as VirtualDiskOption.RawDiskMappingVer1BackingOption;
             } else if (backOption is VirtualDiskOption.RawDiskVer2BackingOption) {
               mOptGSX = backOption as VirtualDiskOption.RawDiskVer2BackingOption;
             } else if (backOption is VirtualDiskOption.PartitionedRawDiskVer2BackingOption) {
               mOptGSX2 = backOption as VirtualDiskOption.PartitionedRawDiskVer2BackingOption;
             }
           }
         }
       }
     }

     // The page is usable only when a disk option for this controller exists and it offers a flat
     // backing. The other backing kinds may be missing.
     if (!found) {
       Log.Trace("VirtualDisk: Found no SCSI or IDE option");
       return OptionsStatus.Invalid;
     }
     if (mOptFlat == null) {
       Log.Trace("VirtualDisk: Found no flat backingoption");
       return OptionsStatus.Invalid;
     }
     // Activate replaces this with the set derived from the matched backing option, but only when
     // the mode control is visible.
     mAssociatedDiskModeSet = DiskModeSet.Modern;     // assume ESX4.x style options until activate time

     return OptionsStatus.Scanned;
   }

   protected override DeviceStatus CheckDeviceStatus() {
     DeviceStatus sup;
     sup = base.CheckDeviceStatus();
     if (sup != DeviceStatus.OK) {
       return sup;
     }
     VirtualDevice disk = mDevice;
     // Each backing type needs its matching option from ScanOptions. An unrecognised backing is
     // always an invalid setting.
     if (disk.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo) {
       if (mOptRDM == null) {
         Log.Trace("VirtualDisk: found RDM but options don't support them");
         return DeviceStatus.InvalidSetting;
       }
     } else if (disk.Backing is VirtualDisk.FlatVer2BackingInfo) {
       if (mOptFlat == null) {
         Log.Trace("VirtualDisk: found FlatV2 but options don't support them");
         return DeviceStatus.InvalidSetting;
       }
     } else if (disk.Backing is VirtualDisk.SparseVer2BackingInfo) {
       if (mOptSparse == null) {
         Log.Trace("VirtualDisk: found SparseV2 but options don't support them");
         return DeviceStatus.InvalidSetting;
       }
     } else if (disk.Backing is VirtualDisk.RawDiskVer2BackingInfo) {
       if (mOptGSX == null) {
         Log.Trace("VirtualDisk: found GSX-rawV2 but options don't support them");
         return DeviceStatus.InvalidSetting;
       }
     } else if (disk.Backing is VirtualDisk.PartitionedRawDiskVer2BackingInfo) {
       if (mOptGSX2 == null) {
         Log.Trace("VirtualDisk: found GSX-Partitioned but options don't support them");
         return DeviceStatus.InvalidSetting;
       }
     } else {
       Log.Trace("VirtualDisk: found unrecognized backing (" + disk.Backing.GetType().Name + ")");
       return DeviceStatus.InvalidSetting;
     }

     return sup;
   }

   #endregion

   #region View

   public override void Activate(object token, VirtualDevice device) {
     // Reads the controller from the pending device changes rather than from the original VM
     // config, so a controller added in this edit session is found too. mIsScsi is set before
     // base.Activate, and ScanOptions reads it to choose SCSI or IDE options.
     VirtualController controller = (VirtualController) ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, (int)device.ControllerKey).Device;
     mIsScsi = controller is VirtualSCSIController;
     base.Activate(token, device);
     // Kept false while the controls are filled, so OnModeChanged ignores the mode control being
     // set from code. It is set to true at the end.
     mIsActivated = false;
     mDisk = (VirtualDisk) device;

     // determine ui austerity on load time
     mAllowNewSCSI = mCE.LimitChecker.IsDeviceAllowed(typeof(VirtualSCSIControllerOption));
     mRawPriv = mCE.Privileges.RawDevice;
     mEditPriv = mCE.Privileges.EditDevice;
     mDiskExtendPriv = mCE.Privileges.DiskExtend;

     // Needs mDisk, so it runs after the cast above. It sets mCurrentOrgSize and mAllowExtend,
     // which the capacity display below relies on.
     SetDiskExtend();

     if (mIsScsi) {
       mCE.mBmgrSCSI.FillDropdown(cmbDeviceNode, mAllowNewSCSI, mDevice);
     } else {
       // ono no! IDE must be really extra careful because there's two controllers and their busses are fixed
       // because it is weeded out before, we know already the controller is available and new controllers are unphysical
       mCE.mBmgrIDE.FillDropdown(cmbDeviceNode, true, mDevice);
     }

     if (mDisk.Backing is VirtualDisk.RawDiskMappingVer1BackingInfo) {
       RDMLayout();
     } else if (mDisk.Backing is VirtualDisk.FlatVer2BackingInfo) {
       mAssociatedOption = mOptFlat;
       mDiskDescription = Resource.GetString("VMConfig.HPVirtualDisk.VirtualDisk");
       VirtualDisk.FlatVer2BackingInfo flatInfo = mDisk.Backing as VirtualDisk.FlatVer2BackingInfo;
       mFlat = true;
       // Split is compared with true because it may be unset; unset counts as not split.
       mSplit = (flatInfo.Split == true);

       // Hosts that offer sparse backings get the layout with the flat and split check boxes; all
       // other hosts get the simpler layout.
       if (mOptSparse != null) {
         GSXLayout();
       } else {
         ESXLayout();
       }
       txtDiskFile.Text = flatInfo.FileName;
     } else if (mDisk.Backing is VirtualDisk.SparseVer2BackingInfo) {
       mAssociatedOption = mOptSparse;
       mDiskDescription = Resource.GetString("VMConfig.HPVirtualDisk.VirtualDisk");
       VirtualDisk.SparseVer2BackingInfo sparseInfo = mDisk.Backing as VirtualDisk.SparseVer2BackingInfo;
       mFlat = false;
       mSplit = (sparseInfo.Split == true);
       GSXLayout();
       txtDiskFile.Text = sparseInfo.FileName;
     } else {
       mAssociatedOption = null;
       mDiskDescription = Resource.GetString("VMConfig.HPVirtualDisk.LegacyHardDisk");
       UnknownLayout();
     }

     // configure the mode widget when it is shown
     if (modeCtl.Visible) {
       // The layouts decide whether modeCtl is visible. The mode set and value are loaded only
       // when it is shown, and mModeProperty stays unset otherwise.
       mAssociatedDiskModeSet = ConfigHelpers.GetDiskModeSet(mAssociatedOption);
       modeCtl.ModesAllowed = mAssociatedDiskModeSet;
       modeCtl.Size = new Size(modeCtl.Width, modeCtl.DesiredSize.Height);
       // We do not want to use strong type to set mode value because we have 6 ESX versions to support. 
       Type backingType = mDisk.Backing.GetType();
       // The property is looked up by name on the runtime backing type, so any backing class that
       // has a string DiskMode works. The same PropertyInfo later writes the user's choice.
       mModeProperty = backingType.GetProperty("DiskMode");
       VpxDebug.Assert(!(mModeProperty == null));

       object modeValueObject = mModeProperty.GetValue(mDisk.Backing, null);
       VpxDebug.Assert(!(modeValueObject == null));
       VpxDebug.Assert(modeValueObject is string);

       string modeRepr = modeValueObject as string;
       VirtualDiskOption.DiskMode selModeEnum = ConfigHelpers.DiskModeFromString(modeRepr);
       modeCtl.Value = selModeEnum;
     }

     decimal diskSize;
     if (grpCapacity.Visible) {
       // The label shows the original size in mCurrentOrgSize, not any size already changed in
       // this session. Sizes of Constants.Megabyte KB or more are divided by it and shown as GB.
       // Sizes of Constants.Kilobyte KB or more are shown as MB. The "#0.00" format turns a
       // quotient of 1.5 into "1.50".
       if (mDisk.CapacityInKB > 0) {
         diskSize = (decimal)mCurrentOrgSize;
         if (diskSize >= Constants.Megabyte) {
           diskSize /= Constants.Megabyte;
           lblDiskSizeUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.DiskSizeGB");
           CapacityUpdate(CapacityUnits.GB);
         } else if (diskSize >= Constants.Kilobyte) {
           diskSize /= Constants.Kilobyte;
           lblDiskSizeUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.DiskSizeMB");
           CapacityUpdate(CapacityUnits.MB);
         } else {
           lblDiskSizeUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.DiskSizeGB");
           CapacityUpdate(CapacityUnits.KB);
         }
         lblDiskSize.Text = diskSize.ToString("#0.00");
       } else {
         lblDiskSizeUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.DiskSize");
         lblDiskSize.Text = Resource.GetString("VMConfig.HPVirtualDisk.UnAvailable");
       }
     }

     mCE.SetPageInfo(string.Empty, mIsScsi, controller.BusNumber, (int)device.UnitNumber, mDiskDescription);
     mIsActivated = true;
   }

   public override bool Deactivate() {
     if (mAllowExtend) {
       // The capacity control works in bytes, so its value is divided back to KB. A size equal to
       // the original does not mark the page dirty, but a mark from an earlier change stays.
       mDisk.CapacityInKB = diskCapControl1.Value / Constants.Kilobyte;
       if (mDisk.CapacityInKB != mCurrentOrgSize) {
         mCE.MarkDirty(mToken);
       }
     }
     return base.Deactivate();
   }

   /// <summary>
   /// Picks the divisor used for the maximum label. KB falls through to the default case, which
   /// uses the GB divisor and label.
   /// </summary>
   private void CapacityUpdate(CapacityUnits units) {
     switch (units) {
       case CapacityUnits.GB:
         CapacityUpdateHelper(Constants.Megabyte);
         lblDiskMaxUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.MaxDiskSizeGB");
         break;
       case CapacityUnits.MB:
         CapacityUpdateHelper(Constants.Kilobyte);
         lblDiskMaxUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.MaxDiskSizeMB");
         break;
       default:
         CapacityUpdateHelper(Constants.Megabyte);
         lblDiskMaxUnits.Text = Resource.GetString("VMConfig.HPVirtualDisk.MaxDiskSizeGB");
         break;
     }
   }

   /// <summary>
   /// The control's range runs from the original size in bytes up to mMaxDiskSize. Shrinking below
   /// the original size therefore cannot be chosen.
   /// </summary>
   private void CapacityUpdateHelper(long Bytes) {
     if (mAllowExtend) {
       VpxDebug.Assert(mMaxDiskSize > (mCurrentOrgSize * Constants.Kilobyte), "Max size less than disk size");
       try {
         // If setting the range or value throws, extending is turned off and the code falls
         // through to the empty 0 to 0 range and the "--" label.
         diskCapControl1.SetRange(mCurrentOrgSize * Constants.Kilobyte, mMaxDiskSize);
         diskCapControl1.Value = mDisk.CapacityInKB * Constants.Kilobyte;
         // Divides by Bytes times 1024, so for GB the divisor is Constants.Megabyte times 1024.
         lblDiskMax.Text = (decimal.Divide(mMaxDiskSize, Bytes * 1024)).ToString("#0.00");
         return;
       } catch (Exception e) {
         Log.Trace(e);
         AllowExtend(false);
       }
     }

     diskCapControl1.SetRange(0,0);
     diskCapControl1.Value = 0;
     lblDiskMax.Text = "--";
   }

   /// <summary>
   /// Writes grpCapacity.Enabled only while it is false, so once the group is enabled this method
   /// does not disable it. Only mAllowExtend and the capacity control follow the argument.
   /// </summary>
   private void AllowExtend(bool enable) {
     if (!grpCapacity.Enabled) {
       grpCapacity.Enabled = enable;
     }
     mAllowExtend = enable;
     diskCapControl1.Enabled = enable;   
   }

   private void SetDiskExtend() {
     // The original device supplies the starting size. A disk added in this session has no
     // original, so its current size is used.
     VirtualDisk org = ConfigEditor.GetOriginalDevice(mToken) as VirtualDisk;
     if (org != null) {
       mCurrentOrgSize = org.CapacityInKB;
     } else {
       mCurrentOrgSize = mDisk.CapacityInKB;
     }
     // Only file-backed disks have a datastore; all others, including raw mappings, cannot be
     // extended.
     Datastore ds = (mDisk.Backing is VirtualDevice.FileBackingInfo) ? ((VirtualDevice.FileBackingInfo)(mDisk.Backing)).Datastore : null;
     if (ds != null) {
       Datacenter dc = Globals.Vmomi.Service.Inventory.DatacenterFor[ds] as Datacenter;
       bool datacenterPriv = false;
       if (dc != null) {
         // Without System.Read on the datacenter that holds the datastore, the datastore details
         // are not read and extending stays off.
         datacenterPriv = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(dc, PrivilegeIds.System.Read);
       }
       if (!datacenterPriv) {
         AllowExtend(false);
         return;
       }
       Datastore.Info info = ds.GetInfo();
       // The limit is the smaller of the space the disk could grow into and the datastore's
       // largest file. Example: an original size of 1,048,576 KB is 1,073,741,824 bytes. With
       // 2,147,483,648 bytes free the sum is 3,221,225,472. With a maximum file size of
       // 274,877,906,944 the limit becomes 3,221,225,472.
       mMaxDiskSize = (Math.Min(info.FreeSpace + mCurrentOrgSize * 1024, info.MaxFileSize));
       VpxDebug.Assert(mMaxDiskSize > (mCurrentOrgSize * 1024), "Max disk size is less than cureent disk size.");
       if (mMaxDiskSize < (mCurrentOrgSize * 1024)) {
         AllowExtend(false);
         return;
       }
     } else {
       AllowExtend(false);
       return;
     }
     

     bool disksize = mDiskExtendPriv;
     // Disks added in this session skip the power state checks and depend only on the extend
     // right. Existing disks also need a backing option that allows growth in the VM's current
     // power state.
     if (mDiskExtendPriv && mCE.DeviceOperation(mToken) != DeviceOp.Added) {
       VirtualDevice.BackingInfo disk = mDisk.Backing;
       switch (mCE.VMPowerState) {
         case VirtualMachine.PowerState.poweredOff:
           // When powered off, a sparse disk needs the sparse option's Growable flag and a flat
           // disk needs the flat option's. Any other backing gets false.
           disksize = (disk is VirtualDisk.SparseVer2BackingInfo) && (mOptSparse != null) &&
                             mOptSparse.Growable;
           disksize = disksize || ((disk is VirtualDisk.FlatVer2BackingInfo) && (mOptFlat != null) &&
                             mOptFlat.Growable);
           break;
         case VirtualMachine.PowerState.poweredOn:
           var inventory = VpxClient.Common.Globals.Vmomi.Service.Inventory;
           VmomiSupport.HostSystemNode hostNode = inventory.GetNode<HostSystemNode>(inventory.HostFor[mCE.VM]);
           if (hostNode != null) {
             if (hostNode.AboutInfo != null) {
               // When powered on, hot growth is refused when the host reports an API version other
               // than PLUTO_API_VERSION. This break leaves the switch, and the call after it
               // passes false again.
               if (hostNode.AboutInfo.ApiVersion != VpxClient.Common.Globals.Vmomi.PLUTO_API_VERSION) {
                 disksize = false;
                 AllowExtend(disksize);
                 break;
               }
             }
           }
           // Otherwise hot growth depends on the HotGrowable flag of the option that matches the
           // backing.
           disksize = (disk is VirtualDisk.FlatVer2BackingInfo) && (mOptFlat != null) &&
                             mOptFlat.HotGrowable;
           disksize = disksize || ((disk is VirtualDisk.SparseVer2BackingInfo) && (mOptSparse != null) &&
                             mOptSparse.HotGrowable);
           break;
         default:
           disksize = false;
           break;
       }
     }
     AllowExtend(disksize);
   }

   /// <summary>
   /// Shows the mapping's file and LUN fields and the path button, and hides the file, capacity and
   /// flat/split groups. The groups are then stacked from the top slot.
   /// </summary>
   private void RDMLayout() {
     mAssociatedOption = mOptRDM;

     mDiskDescription = Resource.GetString("VMConfig.HPVirtualDisk.RawDiskMapping");

     grpRDM.Visible = true;
     grpDiskFile.Visible = false;
     grpCapacity.Visible = false;
     grpDiskInfo.Visible = false;
     grpDeviceNode.Visible = true;
     btnRDMPaths.Visible = true;
     DeviceOp op = mCE.DeviceOperation(mToken);
     // Multipath details can be opened only with the raw device right and only for a mapping that
     // already exists, not one added in this session.
     btnRDMPaths.Enabled = mRawPriv && (op != DeviceOp.Added);

     grpRDM.Location = grpDiskFile.Location;
     MoveBelow(grpRDM, grpDeviceNode);
     MoveBelow(grpDeviceNode, grpCompatMode);
     MoveBelow(grpCompatMode, modeCtl);
     MoveBelow(modeCtl, btnRDMPaths);

     VirtualDisk.RawDiskMappingVer1BackingInfo rdmInfo = mDisk.Backing as VirtualDisk.RawDiskMappingVer1BackingInfo;
     // A missing compatibility mode hides both the mode choice and the disk mode control. Activate
     // then skips loading the mode.
     if (rdmInfo.CompatibilityMode == null || rdmInfo.CompatibilityMode == string.Empty) {
       VpxDebug.Assert(mCE.DeviceOperation(mToken) == DeviceOp.Added, "Null or empty CompatabilityMode on non-added RDM device");
       grpCompatMode.Visible = false;
       modeCtl.Visible = false;
     } else {
       VirtualDiskOption.CompatibilityMode rdmFormat = ConfigHelpers.RDMModeFromString(rdmInfo.CompatibilityMode);
       grpCompatMode.Visible = true;
       radVirtual.Checked = (rdmFormat == VirtualDiskOption.CompatibilityMode.virtualMode);
       radPhysical.Checked = !radVirtual.Checked;

       // Disk modes apply only in virtual compatibility mode. The control is editable only with
       // the edit right, with the VM powered off, and when the limit checker allows updates.
       modeCtl.Visible = (rdmFormat == VirtualDiskOption.CompatibilityMode.virtualMode);
       modeCtl.Enabled = (this.mEditPriv && mCE.VMPowerState == VirtualMachine.PowerState.poweredOff && mCE.LimitChecker.AllowUpdate);
     }

     txtLUN.Text = rdmInfo.DeviceName;
     txtRDM.Text = rdmInfo.FileName;

   }

   /// <summary>
   /// Layout for hosts without sparse backings: file, capacity, bus node and mode, stacked in that
   /// order.
   /// </summary>
   private void ESXLayout() {
     grpDiskFile.Visible = true;
     grpCapacity.Visible = true;
     MoveBelow(grpDiskFile, grpCapacity);
     grpDeviceNode.Visible = true;
     MoveBelow(grpCapacity, grpDeviceNode);
     modeCtl.Visible = true;
     MoveBelow(grpDeviceNode, modeCtl);
     modeCtl.Enabled = (this.mEditPriv && mCE.VMPowerState == VirtualMachine.PowerState.poweredOff && mCE.LimitChecker.AllowUpdate);

     grpDiskInfo.Visible = false;
     grpCompatMode.Visible = false;
     grpRDM.Visible = false;
     btnRDMPaths.Visible = false;
   }

   /// <summary>
   /// Layout for hosts that also offer sparse backings. It adds the read-only flat and split
   /// indicators between the capacity and bus node groups.
   /// </summary>
   private void GSXLayout() {
     grpDiskFile.Visible = true;
     MoveBelow(grpDiskFile, grpCapacity);
     grpCapacity.Visible = true;
     grpDiskInfo.Visible = true;
     MoveBelow(grpCapacity, grpDiskInfo);
     grpDeviceNode.Visible = true;
     MoveBelow(grpDiskInfo, grpDeviceNode);

     chkFlat.Checked = mFlat;
     chkChunky.Checked = mSplit;

     modeCtl.Visible = true;
     MoveBelow(grpDeviceNode, modeCtl);
     modeCtl.Enabled = (this.mEditPriv && mCE.VMPowerState == VirtualMachine.PowerState.poweredOff && mCE.LimitChecker.AllowUpdate);

     grpCompatMode.Visible = false;
     grpRDM.Visible = false;
     btnRDMPaths.Visible = false;
   }

   /// <summary>
   /// Legacy backings show only their file name, if they have one. The capacity, node and mode
   /// controls stay hidden, so the size and mode steps in Activate are skipped.
   /// </summary>
   private void UnknownLayout() {

     if (mDisk.Backing is VirtualDevice.FileBackingInfo) {
       grpDiskFile.Visible = true;
       txtDiskFile.Text = ((VirtualDevice.FileBackingInfo)(mDisk.Backing)).FileName;
     } else {
       grpDiskFile.Visible = false;
     }
     grpCapacity.Visible = false;
     grpDeviceNode.Visible = false;
     modeCtl.Visible = false;
     grpDiskInfo.Visible = false;
     grpCompatMode.Visible = false;
     grpRDM.Visible = false;
   }

   private void MoveBelow(Control top, Control bottom) {
     // Places bottom 8 pixels under top and keeps its horizontal position.
     bottom.Location = new Point(bottom.Location.X, top.Location.Y + top.Height + 8);
   }

   #endregion

   #region Dnd

   /// <summary>
   /// Designer layout; the capacity control's range and value set here are replaced by
   /// CapacityUpdateHelper when the capacity group is shown.
   /// </summary>
   private void InitializeComponent() {
     System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPVirtualDisk));
     this.grpDiskFile = new System.Windows.Forms.GroupBox();
     this.txtDiskFile = new System.Windows.Forms.TextBox();
     this.grpCapacity = new System.Windows.Forms.GroupBox();
     this.diskCapControl1 = new VpxClient.VMConfig.DiskCapControl();
     this.lblNewDiskSize = new System.Windows.Forms.Label();
     this.lblDiskMax = new System.Windows.Forms.Label();
     this.lblDiskMaxUnits = new System.Windows.Forms.Label();
     this.lblDiskSize = new System.Windows.Forms.Label();
     this.lblDiskSizeUnits = new System.Windows.Forms.Label();
     this.grpDeviceNode = new System.Windows.Forms.GroupBox();
     this.cmbDeviceNode = new System.Windows.Forms.ComboBox();
     this.grpDiskInfo = new System.Windows.Forms.GroupBox();
     this.chkChunky = new System.Windows.Forms.CheckBox();
     this.chkFlat = new System.Windows.Forms.CheckBox();
     this.grpCompatMode = new System.Windows.Forms.GroupBox();
     this.radPhysical = new System.Windows.Forms.RadioButton();
     this.radVirtual = new System.Windows.Forms.RadioButton();
     this.grpRDM = new System.Windows.Forms.GroupBox();
     this.txtRDM = new System.Windows.Forms.TextBox();
     this.txtLUN = new System.Windows.Forms.TextBox();
     this.modeCtl = new VpxClient.VMConfig.DiskModeControl();
     this.btnRDMPaths = new System.Windows.Forms.Button();
     this.grpDiskFile.SuspendLayout();
     this.grpCapacity.SuspendLayout();
     this.grpDeviceNode.SuspendLayout();
     this.grpDiskInfo.SuspendLayout();
     this.grpCompatMode.SuspendLayout();
     this.grpRDM.SuspendLayout();
     this.SuspendLayout();
     // 
     // grpDiskFile
     // 
     this.grpDiskFile.Controls.Add(this.txtDiskFile);
     resources.ApplyResources(this.grpDiskFile, "grpDiskFile");
     this.grpDiskFile.Name = "grpDiskFile";
     this.grpDiskFile.TabStop = false;
     // 
     // txtDiskFile
     // 
     resources.ApplyResources(this.txtDiskFile, "txtDiskFile");
     this.txtDiskFile.Name = "txtDiskFile";
     this.txtDiskFile.ReadOnly = true;
     // 
     // grpCapacity
     // 
     this.grpCapacity.Controls.Add(this.diskCapControl1);
     this.grpCapacity.Controls.Add(this.lblNewDiskSize);
     this.grpCapacity.Controls.Add(this.lblDiskMax);
     this.grpCapacity.Controls.Add(this.lblDiskMaxUnits);
     this.grpCapacity.Controls.Add(this.lblDiskSize);
     this.grpCapacity.Controls.Add(this.lblDiskSizeUnits);
     resources.ApplyResources(this.grpCapacity, "grpCapacity");
     this.grpCapacity.Name = "grpCapacity";
     this.grpCapacity.TabStop = false;
     // 
     // diskCapControl1
     // 
     resources.ApplyResources(this.diskCapControl1, "diskCapControl1");
     this.diskCapControl1.Maximum = ((long)(4398046511104));
     this.diskCapControl1.Minimum = ((long)(1048576));
     this.diskCapControl1.Name = "diskCapControl1";
     this.diskCapControl1.Value = ((long)(4294967296));
     // 
     // lblNewDiskSize
     // 
     resources.ApplyResources(this.lblNewDiskSize, "lblNewDiskSize");
     this.lblNewDiskSize.Name = "lblNewDiskSize";
     // 
     // lblDiskMax
     // 
     resources.ApplyResources(this.lblDiskMax, "lblDiskMax");
     this.lblDiskMax.Name = "lblDiskMax";
     // 
     // lblDiskMaxUnits
     // 
     resources.ApplyResources(this.lblDiskMaxUnits, "lblDiskMaxUnits");
     this.lblDiskMaxUnits.Name = "lblDiskMaxUnits";
     // 
     // lblDiskSize
     // 
     resources.ApplyResources(this.lblDiskSize, "lblDiskSize");
     this.lblDiskSize.Name = "lblDiskSize";
     // 
     // lblDiskSizeUnits
     // 
     resources.ApplyResources(this.lblDiskSizeUnits, "lblDiskSizeUnits");
     this.lblDiskSizeUnits.Name = "lblDiskSizeUnits";
     // 
     // grpDeviceNode
     // 
     this.grpDeviceNode.Controls.Add(this.cmbDeviceNode);
     resources.ApplyResources(this.grpDeviceNode, "grpDeviceNode");
     this.grpDeviceNode.Name = "grpDeviceNode";
     this.grpDeviceNode.TabStop = false;
     // 
     // cmbDeviceNode
     // 
     resources.ApplyResources(this.cmbDeviceNode, "cmbDeviceNode");
     this.cmbDeviceNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
     this.cmbDeviceNode.Name = "cmbDeviceNode";
     this.cmbDeviceNode.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceNode_SelectedIndexChanged);
     // 
     // grpDiskInfo
     // 
     this.grpDiskInfo.Controls.Add(this.chkChunky);
     this.grpDiskInfo.Controls.Add(this.chkFlat);
     resources.ApplyResources(this.grpDiskInfo, "grpDiskInfo");
     this.grpDiskInfo.Name = "grpDiskInfo";
     this.grpDiskInfo.TabStop = false;
     // 
     // chkChunky
     // 
     resources.ApplyResources(this.chkChunky, "chkChunky");
     this.chkChunky.Name = "chkChunky";
     // 
     // chkFlat
     // 
     resources.ApplyResources(this.chkFlat, "chkFlat");
     this.chkFlat.Name = "chkFlat";
     // 
     // grpCompatMode
     // 
     this.grpCompatMode.Controls.Add(this.radPhysical);
     this.grpCompatMode.Controls.Add(this.radVirtual);
     resources.ApplyResources(this.grpCompatMode, "grpCompatMode");
     this.grpCompatMode.Name = "grpCompatMode";
     this.grpCompatMode.TabStop = false;
     // 
     // radPhysical
     // 
     resources.ApplyResources(this.radPhysical, "radPhysical");
     this.radPhysical.Name = "radPhysical";
     // 
     // radVirtual
     // 
     this.radVirtual.Checked = true;
     resources.ApplyResources(this.radVirtual, "radVirtual");
     this.radVirtual.Name = "radVirtual";
     this.radVirtual.TabStop = true;
     // 
     // grpRDM
     // 
     this.grpRDM.Controls.Add(this.txtRDM);
     this.grpRDM.Controls.Add(this.txtLUN);
     resources.ApplyResources(this.grpRDM, "grpRDM");
     this.grpRDM.Name = "grpRDM";
     this.grpRDM.TabStop = false;
     // 
     // txtRDM
     // 
     resources.ApplyResources(this.txtRDM, "txtRDM");
     this.txtRDM.Name = "txtRDM";
     this.txtRDM.ReadOnly = true;
     // 
     // txtLUN
     // 
     resources.ApplyResources(this.txtLUN, "txtLUN");
     this.txtLUN.Name = "txtLUN";
     this.txtLUN.ReadOnly = true;
     // 
     // modeCtl
     // 
     resources.ApplyResources(this.modeCtl, "modeCtl");
     this.modeCtl.ModesAllowed = VpxClient.VMConfig.DiskModeSet.OldESX;
     this.modeCtl.Name = "modeCtl";
     this.modeCtl.Value = Vmomi.Vm.Device.VirtualDiskOption.DiskMode.persistent;
     this.modeCtl.ValueChanged += new System.EventHandler(this.OnModeChanged);
     // 
     // btnRDMPaths
     // 
     resources.ApplyResources(this.btnRDMPaths, "btnRDMPaths");
     this.btnRDMPaths.Name = "btnRDMPaths";
     this.btnRDMPaths.Click += new System.EventHandler(this.btnRDMPaths_Click);
     // 
     // HPVirtualDisk
     // 
     this.Controls.Add(this.btnRDMPaths);
     this.Controls.Add(this.modeCtl);
     this.Controls.Add(this.grpRDM);
     this.Controls.Add(this.grpCompatMode);
     this.Controls.Add(this.grpDiskInfo);
     this.Controls.Add(this.grpDeviceNode);
     this.Controls.Add(this.grpCapacity);
     this.Controls.Add(this.grpDiskFile);
     resources.ApplyResources(this, "$this");
     this.Name = "HPVirtualDisk";
     this.grpDiskFile.ResumeLayout(false);
     this.grpDiskFile.PerformLayout();
     this.grpCapacity.ResumeLayout(false);
     this.grpDeviceNode.ResumeLayout(false);
     this.grpDiskInfo.ResumeLayout(false);
     this.grpCompatMode.ResumeLayout(false);
     this.grpRDM.ResumeLayout(false);
     this.grpRDM.PerformLayout();
     this.ResumeLayout(false);

  }

   #endregion

   #region Events

   private void cmbDeviceNode_SelectedIndexChanged(object sender, EventArgs e) {
     BusNodeManager nodeMgr = mIsScsi ? mCE.mBmgrSCSI : mCE.mBmgrIDE;
     // A node the bus manager will not assign shows an error, and the dropdown is refilled so it
     // shows the device's current node again.
     if (nodeMgr.ReallyChanged(cmbDeviceNode, mDevice)) {
       bool DropdownClicked = nodeMgr.DropdownClicked(cmbDeviceNode, mAllowNewSCSI, mDevice);
       if (!DropdownClicked) {
         Dialogs.ShowError(Resource.GetString("VMConfig.HPVirtualDisk.BusNodeOccupiedMsg"), Resource.GetString("VMConfig.HPVirtualDisk.BusNodeOccupied"));
         nodeMgr.FillDropdown(cmbDeviceNode, mAllowNewSCSI, mDevice);
       } else {
         // The controller is looked up again from mDevice's current controller key, so the heading
         // shows the bus the device is now on.
         VirtualController controller = (VirtualController)ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, (int)mDevice.ControllerKey).Device;
         mCE.SetPageInfo(mCE.HPHeading1, mIsScsi, controller.BusNumber, (int)mDevice.UnitNumber, mCE.HPHeading3);
         mCE.MarkDirty(mToken);
       }
     }
   }

   private void OnModeChanged(object sender, EventArgs e) {
     // Ignored while Activate fills the controls. After that the chosen mode is written to the
     // backing as a string through the reflected property.
     if (mIsActivated) {
       string modeString = ConfigHelpers.DiskModeToString(modeCtl.Value);
       mModeProperty.SetValue(mDisk.Backing, modeString, null);
       mCE.MarkDirty(mToken);
     }
   }

   #endregion

   private void btnRDMPaths_Click(object sender, EventArgs e) {
     try {
       // The finally block restores the cursor on every exit, including the early returns and
       // exceptions.
       this.Cursor = Cursors.WaitCursor;
       VirtualDisk.RawDiskMappingVer1BackingInfo rdmInfo = mDisk.Backing as VirtualDisk.RawDiskMappingVer1BackingInfo;

       VirtualMachineNode vmNode = (VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(mCE.VM);
       HostSystem host = vmNode.Host;
       var mgr = host.GetConfigManager();
       Vmomi.Host.StorageSystem storageSystem = mgr.StorageSystem;
       if (storageSystem == null) {
         Dialogs.ShowError(Resource.GetString("CfgEdit.VirtualDiskPathInfoNotFound"));
         return;
       }
       Vmomi.Host.StorageDeviceInfo info = storageSystem.GetStorageDeviceInfo();
       string correctNAA = "";
       // Finds the host LUN whose Uuid matches the mapping's LunUuid and takes its canonical name.
       // An empty name means no LUN matched.
       foreach (Vmomi.Host.MultipathInfo.LogicalUnit lun in info.MultipathInfo.Lun) {
         Vmomi.Host.ScsiLun scsiLun = lun.Lun as Vmomi.Host.ScsiLun;
         if (scsiLun.Uuid == rdmInfo.LunUuid) {
           correctNAA = scsiLun.CanonicalName;
           break;
         }
       }

       if (correctNAA == "") {
         Dialogs.ShowError(Resource.GetString("CfgEdit.VirtualDiskRDMPathNotFound"));
         return;
       }
       // The multipathing dialog gets the full storage info and the matched canonical name. It is
       // disposed when it closes.
       using (VpxClient.HostConfig.DatastoresAndVolumes.FormMultipathing frm_multipathing = new VpxClient.HostConfig.DatastoresAndVolumes.FormMultipathing()) {
           frm_multipathing.StorageInfo = info;
           frm_multipathing.SetData(storageSystem, correctNAA);
           frm_multipathing.ShowDialog();
       }
     } catch(Exception exc) {
       // Any failure while querying the host or showing the dialog is logged and reported as a
       // generic path error.
       Log.Trace(exc);
       Dialogs.ShowError(Resource.GetString("CfgEdit.VirtualDiskRDMPathError"));
     } finally {
       this.Cursor = Cursors.Arrow;
     }
   }
  }
}
