using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using VpxClient.Common;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;
using ArrayObject = VirtualInfrastructure.ArrayObject;
using MountInfo = Vmomi.Host.MountInfo;
using ScsiLun = Vmomi.Host.ScsiLun;
using Utils = VirtualInfrastructure.Utils;
using TypeOps = VirtualInfrastructure.Utils.TypeOps;
using UUID = System.Guid;
using System.Collections;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
	internal class VirtualDiskBuilder : BusDeviceBuilder
	{
		#region Fields
		private Vmomi.Datastore.SummaryArray mDatastoreSummaryArray = new Vmomi.Datastore.SummaryArray();
		private Vmomi.Datastore mDatastore; // datastore of the disk file
		private bool mBoolStoreWithVirtualMachine = true;
		private VpxClient.Common.ControlBinding.IEnumImpl mBackingOptionSwitch = new IEnumImpl((int)CreateDiskOptions.None);

		private Vmomi.Vm.Device.VirtualDiskOption mVirtualDiskOption;
		private Vmomi.Vm.Device.VirtualDiskOption mVirtualDiskOptionOnSCSI;
		private Vmomi.Vm.Device.VirtualDiskOption mVirtualDiskOptionOnIDE;

		private VirtualInfrastructure.TypeArray mDiskTypeArray = new VirtualInfrastructure.TypeArray();
		private Vmomi.Vm.Device.VirtualDiskOption.FlatVer1BackingOption mFlatVer1BackingOption;
		private Vmomi.Vm.Device.VirtualDiskOption.FlatVer2BackingOption mFlatVer2BackingOption;
		private Vmomi.Vm.Device.VirtualDiskOption.SparseVer1BackingOption mSparseVer1BackingOption;
		private Vmomi.Vm.Device.VirtualDiskOption.SparseVer2BackingOption mSparseVer2BackingOption;
		private Vmomi.Vm.Device.VirtualDiskOption.RawDiskMappingVer1BackingOption mRawDiskMappingVer1BackingOption;
		private Vmomi.Vm.Device.VirtualDiskOption.RawDiskVer2BackingOption mRawDiskVer2BackingOption;

		// backing file options
		private long mCapacityInBytes = DEFAULT_CAP_BYTES;
		private long mMinCapacity = DEFAULT_MIN_CAP;
		private long mMaxCapacity = DEFAULT_MAX_CAP;
		private string mCapacityString = String.Empty;
		private VpxClient.Common.ControlBinding.IBooleanImpl mFlatBackingFileSwitch = new IBooleanImpl(true); // monolithic or split
		private VpxClient.Common.ControlBinding.IBooleanImpl mSplitBackingFileSwitch = new IBooleanImpl(true); // split or not
		private VpxClient.Common.ControlBinding.IBooleanImpl mWriteThroughSwitch = new IBooleanImpl(true); // flat disk has writethrough option
		private Vmomi.Vm.Device.VirtualDiskOption.DiskMode mDiskMode;

		//	reuse an existing disk
		private Vmomi.Datastore mVmxDatastore; // datastore of the VM files
		private string mExistingDisk = String.Empty;
		private Vmomi.Host.DatastoreBrowser.VmDiskInfo mVmDiskInfo = null;
		private string mVmDiskInfoPath = string.Empty;

		//	mapped LUN
		private VpxClient.Common.ControlBinding.IEnum mCompatibilityMode = new IEnumImpl(
			(int)VirtualDiskBuilder.CompatibilityType.Physical);
		private VpxClient.Common.ControlBinding.SimpleSingleSelection mTargetLunInfos =
			new SimpleSingleSelection(typeof(VirtualDiskBuilder.TargetLunInfo));

		#endregion

		#region Constructors

		public VirtualDiskBuilder()
		{
			// initialize backing options
			CreateDiskOption = CreateDiskOptions.None;
		}

		public override void Initialize()
		{
			base.Initialize();

			if (mVmxDatastore == null)
			{
				mVmxDatastore = VirtualContext.GetVmxDatastore();
			}
			if (mVmxDatastore == null)
			{
				BoolStoreWithVirtualMachine = false;
			}
			else
			{
				BoolStoreWithVirtualMachine = true;
			}

			// retrieve the supported virtual disk device options
			ICollection vdOpts = VirtualContext.GetDeviceOptions(typeof(Vmomi.Vm.Device.VirtualDiskOption));
            VpxDebug.Assert(vdOpts.Count < 3);

			// find the options that we can hot plug
			// find options on SCSI and IDE
			mScsiSupported = false;
			mIdeSupported = false;
			foreach (Vmomi.Vm.Device.VirtualDiskOption vdo in vdOpts)
			{
				// During a hot add, only options that support plug and play are kept. Otherwise
				// every option qualifies, and the last one in the loop becomes mVirtualDiskOption.
				if (vdo.PlugAndPlay || !VirtualContext.IsHotAdd)
				{
					mVirtualDiskOption = vdo;

                    if (vdo.ControllerType != null)
                    {
                        if (vdo.ControllerType.IsAssignableFrom(typeof(Vmomi.Vm.Device.VirtualSCSIController)))
                        {
                            mVirtualDiskOptionOnSCSI = vdo;
                            mScsiSupported = true;
                        }
                        if (vdo.ControllerType.IsAssignableFrom(typeof(Vmomi.Vm.Device.VirtualIDEController)))
                        {
                            mVirtualDiskOptionOnIDE = vdo;
                            mIdeSupported = true;
                        }
                    }
				}
			}
			// When both buses support disks, the SCSI option drives the UI. The assert checks that
			// both offer the same number of backing options, since only the SCSI set is read from
			// here on.
			if (mVirtualDiskOptionOnSCSI != null && mVirtualDiskOptionOnIDE != null)
			{
				// verify we are about to copy over options that could be different between IDE an SCSI attachments
                VpxDebug.Assert(mVirtualDiskOptionOnIDE.BackingOption_.Count == mVirtualDiskOptionOnSCSI.BackingOption_.Count, "Different count of SCSI and IDE backing options");

				// Since this device capacity bounds and some supported backings do not depend on
				// bus, use the scsiVdo to init the GUI, but set the bus to SCSI by default.
				mVirtualDiskOption = mVirtualDiskOptionOnSCSI;
			}

			// look for all the backing option based on their data 'type' property. This is to
			// avoid any issue with using the constructor type where the type property could be
			// unset.
			mFlatVer1BackingOption = FindBackingOption(mVirtualDiskOption,
				typeof(Vmomi.Vm.Device.VirtualDiskOption.FlatVer1BackingOption)) as Vmomi.Vm.Device.VirtualDiskOption.FlatVer1BackingOption;
			mFlatVer2BackingOption = FindBackingOption(mVirtualDiskOption,
				typeof(Vmomi.Vm.Device.VirtualDiskOption.FlatVer2BackingOption)) as Vmomi.Vm.Device.VirtualDiskOption.FlatVer2BackingOption;
			mSparseVer1BackingOption = FindBackingOption(mVirtualDiskOption,
				typeof(Vmomi.Vm.Device.VirtualDiskOption.SparseVer1BackingOption)) as Vmomi.Vm.Device.VirtualDiskOption.SparseVer1BackingOption;
			mSparseVer2BackingOption = FindBackingOption(mVirtualDiskOption,
				typeof(Vmomi.Vm.Device.VirtualDiskOption.SparseVer2BackingOption)) as Vmomi.Vm.Device.VirtualDiskOption.SparseVer2BackingOption;
			mRawDiskMappingVer1BackingOption = FindBackingOption(mVirtualDiskOption,
				typeof(Vmomi.Vm.Device.VirtualDiskOption.RawDiskMappingVer1BackingOption)) as Vmomi.Vm.Device.VirtualDiskOption.RawDiskMappingVer1BackingOption;
			mRawDiskVer2BackingOption = FindBackingOption(mVirtualDiskOption,
				typeof(Vmomi.Vm.Device.VirtualDiskOption.RawDiskVer2BackingOption)) as Vmomi.Vm.Device.VirtualDiskOption.RawDiskVer2BackingOption;

			if (mFlatVer1BackingOption != null ) mDiskTypeArray.Append (typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer1BackingInfo)); 
			if (mFlatVer2BackingOption != null) mDiskTypeArray.Append (typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo)); 
			if (mSparseVer1BackingOption != null) mDiskTypeArray.Append (typeof(Vmomi.Vm.Device.VirtualDisk.SparseVer1BackingInfo)); 
			if (mSparseVer2BackingOption != null) mDiskTypeArray.Append (typeof(Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo)); 
			if (mRawDiskMappingVer1BackingOption != null) mDiskTypeArray.Append (typeof(Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo)); 
			if (mRawDiskVer2BackingOption != null) mDiskTypeArray.Append (typeof(Vmomi.Vm.Device.VirtualDisk.RawDiskVer2BackingInfo)); 
		    
			// set flat or split
			if (mFlatVer2BackingOption != null)
			{
				SplitBackingFile = mFlatVer2BackingOption.Split.DefaultValue;
			}

			// pre-select scsi, ide is disabled for now
			Bus = BusDeviceBuilder.Buses.SCSI;

			InitializeBackingOptionSwitch();
			mBackingOptionSwitch.ChoiceChanged += new EventHandler(mBackingOptionSwitch_ChoiceChanged);

			// compute capacity min/max
			long recommendedMB = VirtualContext.GetGuestOsDescriptor().RecommendedDiskSizeMB;
			// Overwrites the 4 GB default with the guest OS recommended size, for example 8192 MB
			// * Megabyte.
			mCapacityInBytes = recommendedMB * Constants.Megabyte; // convert from MB to Bytes

			// initialize Flat versus Split states and booleans
			if ( mSparseVer2BackingOption == null ) {
				mFlatBackingFileSwitch.Enabled = false;
				mFlatBackingFileSwitch.State = true;
			}

			// The split/write-through switches and the capacity limits all come from FlatVer2.
			// Without it, the limits keep their defaults of 1 MB to 4096 GB.
			if ( mFlatVer2BackingOption != null) {
				mSplitBackingFileSwitch.Enabled = mFlatVer2BackingOption.Split.Supported;
				mSplitBackingFileSwitch.State = mFlatVer2BackingOption.Split.DefaultValue;
				mWriteThroughSwitch.Enabled = mFlatVer2BackingOption.WriteThrough.Supported;
				mWriteThroughSwitch.State = mFlatVer2BackingOption.WriteThrough.DefaultValue;
			    
				ComputeCapacityLimits();
			}
				
			BuildTargetLunInfos();

			int numLuns = GetTargetLunCount();
			// With no SCSI LUNs on the host, mapping a LUN is disabled, even when RDM backing and
			// the privilege allow it.
			if (numLuns == 0) {
				mBackingOptionSwitch.SetEnabled((int)VirtualDiskBuilder.CreateDiskOptions.MappedLun, false);
			}
			BuildDatastoreSummaryArray();
		}

		/// <summary>
		/// Gets the datastore summary array for the datastores with
		/// non read-only mode.
		/// </summary>
		private void BuildDatastoreSummaryArray()
		{
			// Rebuilt from scratch each time, so datastores that became read-only drop out. With
			// no context, the list stays empty.
			mDatastoreSummaryArray = new Vmomi.Datastore.SummaryArray();

			// NOTE: The virtual context could be null, meaning this virtual disk builder 
			// only work in an offiline mode (i.e. the datastorearray is empty).
			if (VirtualContext != null)
			{
				// Get all datastore summaries, filter out the
				// ones with non read-only mode.
				Vmomi.Datastore.SummaryArray dsSummaryArray = this.VirtualContext.GetDatastoreSummaryArray();
				Vmomi.Datastore datastore;
				Vmomi.Vm.DatastoreInfo datastoreInfo;
				foreach (Vmomi.Datastore.Summary dssu in dsSummaryArray)
				{
					if (dssu != null)
					{
						datastore = dssu.Datastore;

						// check mode on mount info
						datastoreInfo = VirtualContext.LookupDatastoreInfo(datastore);
						if (!IsReadOnlyDatastore(datastoreInfo))
						{
							mDatastoreSummaryArray.Append(dssu);
						}
					}
				}
			}
		}

		/// <summary>
		/// Counts by enumerating, since the selection is only known here to be enumerable.
		/// </summary>
		private int GetTargetLunCount() {
			ArrayList list = new ArrayList();
			foreach (object devInfo in mTargetLunInfos) {
				list.Add(devInfo);
			}
			return list.Count;
		}

		private void InitializeBackingOptionSwitch()
		{
			bool vdoIsFlatSparse =
				   mFlatVer1BackingOption != null
				|| mFlatVer2BackingOption != null
				|| mSparseVer1BackingOption != null
				|| mSparseVer2BackingOption != null
				||	null != mRawDiskVer2BackingOption;

			bool vdoIsRdm = (null != mRawDiskMappingVer1BackingOption);

			// Each choice is enabled only when a matching backing exists and the user holds the
			// matching privilege. RawDiskVer2 counts toward the create and reuse choices.
			mBackingOptionSwitch.AddState((int)CreateDiskOptions.CreateDisk,
			                              vdoIsFlatSparse && VirtualContext.Privileges.AddNewDisk);
			mBackingOptionSwitch.AddState((int)CreateDiskOptions.ReuseDisk, 
			                              vdoIsFlatSparse && VirtualContext.Privileges.AddExistingDisk);
			mBackingOptionSwitch.AddState((int)CreateDiskOptions.MappedLun,
			                              vdoIsRdm && VirtualContext.Privileges.RawDevice);
			mBackingOptionSwitch.AddState((int)CreateDiskOptions.UnmappedLun, false); // Enable later if needed

			// Initialize the enum with the proper choice
			if (CreateDiskOptions.None == CreateDiskOption)
			{
				if (mBackingOptionSwitch.IsEnabled((int)CreateDiskOptions.CreateDisk))
				{
					CreateDiskOption = CreateDiskOptions.CreateDisk;
				}
				else if (mBackingOptionSwitch.IsEnabled((int)CreateDiskOptions.ReuseDisk))
				{
					CreateDiskOption = CreateDiskOptions.ReuseDisk;
				}
				else if (mBackingOptionSwitch.IsEnabled((int)CreateDiskOptions.MappedLun))
				{
					CreateDiskOption = CreateDiskOptions.MappedLun;
				}
				else if (mBackingOptionSwitch.IsEnabled((int)CreateDiskOptions.UnmappedLun))
				{
					CreateDiskOption = CreateDiskOptions.UnmappedLun;
				}
			}
		}

		#endregion

		#region Properties
		public bool BoolStoreWithVirtualMachine
		{
			get
			{
				return mBoolStoreWithVirtualMachine;
			}

			set
			{
				mBoolStoreWithVirtualMachine = value;
			}
		}

		public VirtualInfrastructure.TypeArray DiskTypes
		{
			get
			{
				return mDiskTypeArray;
			}
		}

		/// <summary>
		/// Get/Set the way of construct new disk file
		/// </summary>
		public CreateDiskOptions CreateDiskOption
		{
			get
			{
				return (CreateDiskOptions)mBackingOptionSwitch.GetChoice();
			}
			set
			{
				// Writes only on a real change, so ChoiceChanged and FireBackingOptionChanged are
				// not raised for the same value.
				if ((int)value != mBackingOptionSwitch.GetChoice())
				{
					mBackingOptionSwitch.SetChoice((int)value);
				}
			}
		}

		/// <summary>
		/// VirtualDiskBuilder.BackingOptionSwitch is a CreateDiskOption enum
		/// </summary>
		public IEnum BackingOptionSwitch
		{
			get
			{
				return mBackingOptionSwitch;
			}
		}

		/// <summary>
		/// Disk size in bytes, internal representation
		/// </summary>
		public long CapacityInBytes
		{
			get
			{
				return mCapacityInBytes;
			}
			set
			{
				mCapacityInBytes = value;
			}
		}

		/// <summary>
		/// Minimum disk size in bytes
		/// </summary>
		public long MinCapacity
		{
			get
			{
				return mMinCapacity;
			}
			set
			{
				mMinCapacity = value;
			}
		}

		/// <summary>
		/// Maximum disk size in bytes
		/// </summary>
		public long MaxCapacity
		{
			get
			{
				return mMaxCapacity;
			}
			set
			{
				mMaxCapacity = value;
			}
		}

		/// <summary>
		/// Get/Set the capacity using String.
		/// </summary>
		public string CapacityString
		{
			get
			{
				// A string the caller has set wins. Otherwise the size is shown in GB, for example
				// 4294967296 bytes shows as 4 GB.
				if (mCapacityString != String.Empty)
				{
					return mCapacityString;
				}
				else
				{
					decimal d = ((decimal)mCapacityInBytes / (decimal)Constants.Gigabyte);
					return String.Format(Resource.GetString("HardDisk.VirtualDiskPrototype.ParamGB"), d);
				}
			}
			set
			{
				mCapacityString = value;
			}
		}

		/// <summary>
		/// Set the datastore
		/// </summary>
		public Vmomi.Datastore Datastore
		{
			get
			{
				return mDatastore;
			}
			set
			{
				// Recomputes the limits only when the datastore actually changes.
				if (value != mDatastore)
				{
					mDatastore = value;
					OnDatastoreChanged();
				}
			}
		}

		/// <summary>
		/// Handles the datastore changed event.
		/// </summary>
		private void OnDatastoreChanged()
		{
			// update datastore related information
			ComputeCapacityLimits();
		}

		/// <summary>
		/// Get the VM config datastore
		/// </summary>
		/// <returns>the datastore</returns>
		public Vmomi.Datastore GetVmxDatastore()
		{
			return mVmxDatastore;
		}

		/// <summary>
		/// Set VMX/VMDK Datacenter, which is for:
		/// (1) set the VM config datastore if it is not
		/// (2) place VMDK inside config folder when we select "store
		/// with virtual machine" which is marked as deprecated.
		/// </summary>
		public void SetVmxDatastore(Vmomi.Datastore datastore)
		{
			mVmxDatastore = datastore;
		}

		///--------------------------------
		///	function to compute capacity limits (min and max) for this device instance
		///
		///	Context -- needed to get guest max capacity, datastore
		///	Device Option -- needed to get device max capacity
		///	Datastore -- needed to get max file size

		static readonly long DEFAULT_CAP_BYTES = (4L*Constants.Gigabyte); 
		static readonly long DEFAULT_MIN_CAP = Constants.Megabyte; 
		static readonly long DEFAULT_MAX_CAP = (4096L*Constants.Gigabyte);

		/// <summary>
		/// Multiplies in a checked context and reports overflow through the return value instead of
		/// throwing; on overflow, result is left as the caller initialised it.
		/// </summary>
		private bool CheckedProduct(long x, long y, ref long result)
		{
			bool success = false;
			try
			{
				result = checked (x * y);
				success = true;
			}
			catch (OverflowException)
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Derives the byte range from the device option's KB bounds, then narrows the maximum to
		/// the chosen datastore's max file size. It raises CapacityLimitsChanged on every call,
		/// even when the values did not change.
		/// </summary>
		private void ComputeCapacityLimits()
		{
			// figure out device max
			long deviceMin = 0;
			// If the KB-to-bytes product overflows, deviceMin keeps its initial 0, so the lower
			// bound is simply left open.
			CheckedProduct(mVirtualDiskOption.CapacityInKB.Min ,Constants.Kilobyte, ref deviceMin);

			long deviceMax = long.MaxValue;
			// If the KB-to-bytes product overflows, deviceMax stays long.MaxValue, so an oversized
			// device limit becomes "no limit".
			CheckedProduct(mVirtualDiskOption.CapacityInKB.Max, Constants.Kilobyte, ref deviceMax);

			mMinCapacity = deviceMin;
			mMaxCapacity = deviceMax;

			// Don't exceed the datastore max file size
			if (null != Datastore)
			{
				Vmomi.Vm.DatastoreInfo info = VirtualContext.LookupDatastoreInfo(Datastore);
				// Only a max file size that is at least the smallest valid value and below the
				// device max can lower the limit; a zero or tiny MaxFileSize from the host is
				// ignored.
				if (null !=  info && info.MaxFileSize >= ConfigHelpers.SmallestValidMaxFileSize && info.MaxFileSize < mMaxCapacity) {
					mMaxCapacity = info.MaxFileSize;
				}
			}

			// Fire the limits changed event
			if (CapacityLimitsChanged != null)
			{
				CapacityLimitsChanged(this, EventArgs.Empty);
			}
		}

		///	end
		///------------------------------------------------

		/// <summary>
		/// Switch between a flat and a sparse backing file
		/// </summary>
		public IBoolean FlatBackingFileSwitch
		{
			get
			{
				return mFlatBackingFileSwitch;
			}
		}

		/// <summary>
		/// Gets/Sets if the flat backing file is enabled.
		/// </summary>
		public bool FlatBackingFile
		{
			get
			{
				return FlatBackingFileSwitch.State;
			}
			set
			{
				FlatBackingFileSwitch.State = value;
			}
		}

		/// <summary>
		/// Use the disk's VmDiskInfo to generate the DiskModeSet associated with the disk
		/// </summary>
		public DiskModeSet GetDiskModeSet()
		{
			Vmomi.Vm.Device.VirtualDeviceOption.BackingOption backingOption = GetBackingOption();
			return ConfigHelpers.GetDiskModeSet(backingOption);
		}

		/// <summary>
		/// Get/Set vmomi.Vm.Device.VirtualDevice.Disk.FileBackingInfo.DiskMode
		/// </summary>
		/// <value>The disk mode.</value>
		public Vmomi.Vm.Device.VirtualDiskOption.DiskMode DiskMode
		{
			get
			{
				return mDiskMode;
			}
			set
			{
				mDiskMode = value;
			}
		}

		/// <summary>
		/// Get/Set vmomi.Vm.Device.VirtualDevice.Disk.FlatVer2BackingInfo.Split
		/// </summary>
		public IBoolean SplitBackingFileSwitch
		{
			get
			{
				return mSplitBackingFileSwitch;
			}
		}

		/// <summary>
		/// Gets/Sets if the backing file should be split.
		/// </summary>
		public bool SplitBackingFile
		{
			get
			{
				return SplitBackingFileSwitch.State;
			}
			set
			{
				SplitBackingFileSwitch.State = value;
			}
		}

		/// <summary>
		/// Get/Set vmomi.Vm.Device.VirtualDevice.Disk.FlatVer2BackingInfo.WriteThrough
		/// </summary>
		public IBoolean WriteThroughSwitch
		{
			get
			{
				return mWriteThroughSwitch;
			}
		}

		/// <summary>
		/// Gets/sets if write-through mode is enabled.
		/// </summary>
		public bool WriteThrough
		{
			get
			{
				return WriteThroughSwitch.State;
			}
			set
			{
				WriteThroughSwitch.State = value;
			}
		}

		/// <summary>
		/// DatastoreBrowser.HostDatastoreBrowser.Search() requires the datastore name
		/// </summary>
		public string DatastoreName
		{
			get
			{
				return GetDatastoreName(Datastore);
			}
		}

		/// <summary>
		/// Get/Set HostDatastoreBrowser.VmDiskInfo object, which is needed for
		/// managing existing disk. The path to the disk should come from vmDiskInfo
		/// </summary>
		/// <value>The information.</value>
		public Vmomi.Host.DatastoreBrowser.VmDiskInfo VmDiskInfo
		{
			get
			{
				return mVmDiskInfo;
			}
			set
			{
				mVmDiskInfo = value;
				// Keeps the capacity in step with the chosen existing disk: 1048576 KB * 1024 =
				// 1073741824 bytes. The setter dereferences value, so it must not be null.
				mCapacityInBytes = ((long)mVmDiskInfo.CapacityKb * 1024);
			}
		}

		/// <summary>
		/// Get/Set VmDiskInfo path passed from HWzDevice
		/// </summary>
		/// <value>The disk info path.</value>
		public string VmDiskInfoPath
		{
			get
			{
				return mVmDiskInfoPath;
			}
			set
			{
				mVmDiskInfoPath = value;
			}
		}

		public bool IsValidExistingDisk(string path) {
			VpxDebug.Assert(null != path);
			// Any non-empty path counts as valid; the file itself is not checked.
			if (path != null && (String.Empty != path))
			{
				return true;
			}
			return false;
		}
		#endregion

		#region Properties for RDM Physical disks

		public IEnum CompatibilityModeSwitch
		{
			get
			{
				return mCompatibilityMode;
			}
		}
		
		/// <summary>
		/// Get/Set vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo.CompatibilityMode
		/// </summary>
		public CompatibilityType CompatibilityMode
		{
			get
			{
				return (CompatibilityType)mCompatibilityMode.GetChoice();
			}
			set
			{
				mCompatibilityMode.SetChoice((int)value);
			}
		}

		public Vmomi.Datastore.SummaryArray GetDatastoreSummaryArray()
		{
			if (mDatastoreSummaryArray != null)
			{
				return mDatastoreSummaryArray.ValueClone() as Vmomi.Datastore.SummaryArray;
			}
			else
			{
				return new Vmomi.Datastore.SummaryArray();
			}
		}

		public ISingleSelection TargetLunInfos
		{
			get
			{
				VpxDebug.Assert(this.mTargetLunInfos != null);

				// The assert expects the field to be set; this branch covers the offline-host
				// slot.
				if (mTargetLunInfos == null) // we have a slot for an offline host
				{
					BuildTargetLunInfos();
				}

				return mTargetLunInfos;
			}
		}

		private void BuildTargetLunInfos()
		{
			ICollection deviceInfos = VirtualContext.GetDeviceInfos(typeof(Vmomi.Vm.ScsiDiskDeviceInfo));

			// Cleared first so a rebuild does not duplicate LUNs.
			mTargetLunInfos.Clear();
			foreach (Vmomi.Vm.ScsiDiskDeviceInfo deviceInfo in deviceInfos)
			{
				TargetLunInfo info = new TargetLunInfo(deviceInfo);
				mTargetLunInfos.Add(info);
			}
		}

		#endregion

		#region Build Code
		protected override Vmomi.Vm.Device.VirtualDevice BuildDevice()
		{
			Vmomi.Vm.Device.VirtualDisk vd = null;

			// With no choice made, no device is built and null is returned.
			if (CreateDiskOptions.None != CreateDiskOption)
			{
				vd = Vmomi.Vm.Device.VirtualDisk.NewInstance();

				// Initialize basic parameters

				// Rounding up to prevent if disk size specified is not a volume size multiple, e.g.  1 GB and 512 bytes,
				// the volume would be 2GB long , but the vmdklib is only creating a 1 GB file.
				vd.CapacityInKB = (CapacityInBytes + 1023) / 1024; // convert from Bytes to KBytes 
                AssignDeviceKey(vd);
			}
			return vd;
		}

		/// <summary>
		/// Name: GetBackingOption
		/// Abstract: Get the backing option
		/// Require: none
		/// Promise: The backingOption to use in the device spec. It will be sanely set
		/// 		either by the ctor, or if not, here, using the CreateDiskOption
		///			switch and the flat backing file switch
		/// </summary>
		/// <returns>backingOption or null if CreateDiskOption is not set.</returns>
		private Vmomi.Vm.Device.VirtualDeviceOption.BackingOption GetBackingOption()
		{
			Vmomi.Vm.Device.VirtualDeviceOption.BackingOption backingOption = null;

			switch (CreateDiskOption)
			{
				case CreateDiskOptions.CreateDisk:
					if (FlatBackingFile)
					{
						backingOption = mFlatVer2BackingOption;
					}
					else
					{
						backingOption = mSparseVer2BackingOption;
					}
					break;

				case CreateDiskOptions.ReuseDisk:
					// Without disk info or a disk type, there is no backing option, and
					// GetDiskModeSet receives null.
					if (mVmDiskInfo != null && mVmDiskInfo.DiskType != null)
					{
						backingOption = LookupBackingOptions(mVmDiskInfo.DiskType);
					}
					break;

				case CreateDiskOptions.MappedLun:
					backingOption = mRawDiskMappingVer1BackingOption;
					break;

				case CreateDiskOptions.UnmappedLun:
					VpxDebug.Assert(false, "CreateDiskOptions.UnmappedLun case not implemented");
					break;
				default:
					VpxDebug.Assert(false , "CreateDiskOptions is not supported");
					break;
			}
			return backingOption;
		}

		private Vmomi.Vm.Device.VirtualDeviceOption.BackingOption LookupBackingOptions(System.Type backingInfoType)
		{
			if (typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer1BackingInfo) == backingInfoType)
				return mFlatVer1BackingOption;
			if (typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo) == backingInfoType)
				return mFlatVer2BackingOption;
			if (typeof(Vmomi.Vm.Device.VirtualDisk.SparseVer1BackingInfo) == backingInfoType)
				return mSparseVer1BackingOption;
			if (typeof(Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo) == backingInfoType)
				return mSparseVer2BackingOption;
			if (typeof(Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo) == backingInfoType)
				return mRawDiskMappingVer1BackingOption;

			return null;
		}

		protected override Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildBackingInfo()
		{
			Vmomi.Vm.Device.VirtualDevice.BackingInfo backingInfo;
			switch (CreateDiskOption)
			{
				case CreateDiskOptions.CreateDisk:
					FileOperation = Vmomi.Vm.Device.VirtualDeviceSpec.FileOperation.create;
					backingInfo = BuildFileBackingInfo();
					break;

				case CreateDiskOptions.ReuseDisk:
					// A create file operation would require the destination vmdk not to exist, so
					// it must stay unset when an existing disk is reused.
					FileOperation = null; // ReuseDisk allows us to not set the FileOperationOptional('create'), otherwise if 'create' is set, the destination vmdk file can not exist.
					backingInfo = BuildExistingFileBackingInfo();
					break;

				case CreateDiskOptions.MappedLun:
					// A mapped LUN still asks for a new mapping file to be created.
					FileOperation = Vmomi.Vm.Device.VirtualDeviceSpec.FileOperation.create;
					backingInfo = BuildRawDiskMappingVer1BackingInfo();
					break;

				case CreateDiskOptions.UnmappedLun:
					VpxDebug.Assert(false, "Not implemented");
					backingInfo = null;
					break;

				default:
					VpxDebug.Assert(false, "Not supported");
					backingInfo = null;
					break;
			}

			VpxDebug.Assert(null != backingInfo);
			return backingInfo;
		}

		private Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildFileBackingInfo()
		{
			if (FlatBackingFile)
			{
				return BuildFlatBackingInfo();
			}
			else
			{
				return BuildSparseBackingInfo();
			}
		}

		private Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildExistingFileBackingInfo()
		{
			System.Type backingInfoType;

			// With no known disk type, the disk is treated as FlatVer2.
			if ((mVmDiskInfo != null) && (mVmDiskInfo.DiskType != null)) {
				backingInfoType = mVmDiskInfo.DiskType;
			} else {
				backingInfoType = typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo);
			}

			if (typeof(Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo) == backingInfoType)
			{
				if (mFlatVer2BackingOption != null)
				{
					Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo backingInfo = new Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo();
					backingInfo.FileName = VmDiskInfoPath;
					backingInfo.DiskMode = BuildDiskMode();
					return backingInfo;
				}
				else
				{
					VpxDebug.Assert(false, "FlatVer2BackingOption is null");
	 				return null;
				}
			}
			else if (typeof(Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo) == backingInfoType)
			{
				if (mRawDiskMappingVer1BackingOption != null)
				{
					Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo backingInfo = new Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo();
					backingInfo.FileName = VmDiskInfoPath;
					// Reused RDM files get an empty compatibility mode, not physical or virtual.
					backingInfo.CompatibilityMode = String.Empty;
					backingInfo.DiskMode = BuildDiskMode();
					return backingInfo;
				}
				else
				{
					VpxDebug.Assert(false, "RawDiskMappingVer1BackingOption is null");
	 				return null;
				}
			}
			else if (typeof(Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo) == backingInfoType)
			{
				if (mSparseVer2BackingOption != null)
				{
					Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo backingInfo = new Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo();
					backingInfo.FileName = VmDiskInfoPath;
					backingInfo.DiskMode = BuildDiskMode();
					return backingInfo;
				}
				else
				{
					VpxDebug.Assert(false, "SparseVer2BackingOption is null");
	 				return null;
				}
			}

			VpxDebug.Assert(false);
			return null;
		}

		private Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildFlatBackingInfo()
		{
			VpxDebug.Assert(null != mFlatVer2BackingOption);
			if (mFlatVer2BackingOption != null)
			{
				Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo backingInfo = Vmomi.Vm.Device.VirtualDisk.FlatVer2BackingInfo.NewInstance();
				// Split decides whether a single file or separate -s and -f vmdk files are
				// created.
				backingInfo.Split = SplitBackingFile; // determines if diskname-s.vmdk and diskname-f.vmdk are created
				backingInfo.WriteThrough = WriteThrough;
				backingInfo.DiskMode = BuildDiskMode();
				backingInfo.Split = SplitBackingFile;
				backingInfo.FileName = BuildBackingInfoFilename();

				return backingInfo;
			}
			else
			{
				return null;
			}
		}

		private Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildSparseBackingInfo()
		{
			VpxDebug.Assert(null != mSparseVer2BackingOption);
			if (mSparseVer2BackingOption != null)
			{
				Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo backingInfo = Vmomi.Vm.Device.VirtualDisk.SparseVer2BackingInfo.NewInstance();

				// Initialize basic parameters
				backingInfo.DiskMode = BuildDiskMode();
				backingInfo.Split = SplitBackingFile;
				backingInfo.WriteThrough = WriteThrough;
				backingInfo.FileName = BuildBackingInfoFilename();

				return backingInfo;
			}
			else
			{
				return null;
			}
		}

		private string BuildBackingInfoFilename()
		{
			string filename = String.Empty;

			if (CreateDiskOptions.ReuseDisk == CreateDiskOption)
			{
				// Use previously enumerated / selected path
				filename = mVmDiskInfoPath;
			}
			else if (CreateDiskOptions.CreateDisk == CreateDiskOption)
			{
				// Leave to front-end
				if (!BoolStoreWithVirtualMachine) {
					filename = String.Format("[{0}]", DatastoreName);
				} else {
					filename = String.Empty;
				}
			}
			else
			{
				VpxDebug.Assert(false);
			}

			return filename ;
		}

		/// <summary>
		/// Constructs the DiskMode based on the choice made by user
		/// </summary>
		/// <returns>String</returns>
		public string BuildDiskMode()
		{
			// Physical RDMs take no disk mode; setting one is rejected by the server.
			if(CreateDiskOptions.MappedLun == CreateDiskOption && CompatibilityType.Physical == CompatibilityMode) {
				// physical rdm don't have a disk mode, and will throw Security error while attempting to set background.diskmode
				return string.Empty;
			} else {
				return ConfigHelpers.DiskModeToString(DiskMode);
			}
	
		}

		/// <summary>
		/// Builds an empty RawDiskVer2 backing; no other member of this class calls it, so the
		/// create and reuse paths never produce this backing type.
		/// </summary>
		private Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildRawDiskVer2BackingInfo()
		{
			return Vmomi.Vm.Device.VirtualDisk.RawDiskVer2BackingInfo.NewInstance();
		}

		private Vmomi.Vm.Device.VirtualDevice.BackingInfo BuildRawDiskMappingVer1BackingInfo()
		{
			Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo backingInfo = Vmomi.Vm.Device.VirtualDisk.RawDiskMappingVer1BackingInfo.NewInstance();

			// A LUN must be selected. If none is, DeviceName and FileName stay unset.
			VpxDebug.Assert( null != TargetLunInfos.SelectedItem ); // required!
			TargetLunInfo targetLunInfo = TargetLunInfos.SelectedItem as TargetLunInfo;
			if ( targetLunInfo != null ) {
				backingInfo.DeviceName = targetLunInfo.DeviceName;

				// only keep the FileName field in so-inclined cases -- because only in those cases does vim actually store DatastoreName in 
				// the VMDK file.
				if ( DatastoreName == null || string.Empty == DatastoreName ) {
					backingInfo.FileName = string.Empty;
				} else {
					backingInfo.FileName = string.Format("[{0}]", DatastoreName);
				}
			}

			// VirtualDeviceOption.CompatibilityMode is an enum
			if (CompatibilityMode == VirtualDiskBuilder.CompatibilityType.Virtual) {
				backingInfo.CompatibilityMode = TypeOps.ServerGivenEnumName(Vmomi.Vm.Device.VirtualDiskOption.CompatibilityMode.virtualMode); 
			}
			else if (CompatibilityMode == VirtualDiskBuilder.CompatibilityType.Physical) {
				backingInfo.CompatibilityMode = TypeOps.ServerGivenEnumName(Vmomi.Vm.Device.VirtualDiskOption.CompatibilityMode.physicalMode); 
			}
			else {
				VpxDebug.Assert(false);
			}

			// disk mode not supported by virtual compatibility
			backingInfo.DiskMode = BuildDiskMode();

			return backingInfo;
		}
		#endregion

		#region Local ordinary methods
		/// <summary>
		/// Handle the event fired by backingOptionSwitch
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mBackingOptionSwitch_ChoiceChanged(object sender, EventArgs e)
		{
			FireBackingOptionChanged();
		}

		protected override Vmomi.Vm.Device.VirtualDevice.ConnectInfo BuildConnectInfo()
		{
			return BuildConnectInfo(mVirtualDiskOption);
		}

		/// <summary>
		/// Gets the free space of the hardisk's datastore in bytes.
		/// </summary>
		/// <returns></returns>
		public long GetDatastoreFreeSpace()
		{
			long result = -1;

			// Search for the summary for this datastore
			Vmomi.Datastore.SummaryArray dsSummaryArray = GetDatastoreSummaryArray();
			// The last matching summary wins. With no match, -1 is returned.
			foreach (Vmomi.Datastore.Summary dssu in dsSummaryArray)
			{
				if (dssu.Datastore == Datastore)
				{
					result = dssu.FreeSpace;
				}
			}

			VpxDebug.Assert(result >= 0);
			return result;
		}

		/// <summary>
		/// Gets the datastore's name
		/// </summary>
		/// <param name="datastore"></param>
		/// <returns></returns>
		public string GetDatastoreName(Vmomi.Datastore datastore)
		{
			Vmomi.Datastore.Summary dssu = GetDatastoreSummary(datastore);
			if (dssu != null)
			{
				return dssu.Name;
			}
			else
			{
				return System.String.Empty;
			}
		}

		public Vmomi.Datastore.Summary GetDatastoreSummary(Vmomi.Datastore datastore)
		{
			if (VirtualContext != null)
			{
				// With no context (offline), the result is null and the name is empty.
				return VirtualContext.LookupDatastoreSummary(datastore);
			}
			else
			{
				return null;
			}
		}

		#endregion Local ordinary methods

        /// <summary>
        /// Compares the AccessMode property in the input to "readOnly"
        /// </summary>
        /// <returns>If the result is "readOnly"  a true is returned</returns>
        private static bool IsReadOnlyDatastore(Vmomi.Vm.DatastoreInfo datastoreInfo)
        {
            string str = TypeOps.ServerGivenEnumName(MountInfo.AccessMode.readOnly);

            bool ignoreCase = true;
            // Comparison ignores case. A null Mode compares as less than the name and counts as
            // not read-only.
            int cmp = String.Compare(datastoreInfo.Mode, str, ignoreCase);
            return (cmp == 0);
        }

        public event System.EventHandler CapacityLimitsChanged;

		/// <summary>
		/// Ways of providing the backing of the virtual disk.
		/// </summary>
		public enum CreateDiskOptions
		{
			/// <summary>
			/// None means no choice yet; BuildDevice then builds nothing.
			/// </summary>
			None,
			CreateDisk, // creates <diskname>f.vmdk and <diskname>-s..vmdk files.
			ReuseDisk, // use the base <diskname>.vmdk file.
			MappedLun,
			UnmappedLun
		}

		/// <summary>
		/// Compatibility with RDM
		/// </summary>
		public enum CompatibilityType
		{
			None,
			Physical,
			Virtual
		}

		#region helper classes
		/// <summary>
		/// helper class for comboBox items
		/// </summary>
		public class TargetLunInfo 
		{		
			private Vmomi.Vm.ScsiDiskDeviceInfo mScsiDiskDeviceInfo;

			public TargetLunInfo (Vmomi.Vm.ScsiDiskDeviceInfo info) {			
				VpxDebug.Assert(null != (object) info);
				mScsiDiskDeviceInfo = info;
			}
			
			public string DeviceName 
			{
				get {
					// Returns an empty string when any link in the chain is null, so the combo box
					// never shows null.
					if (null != mScsiDiskDeviceInfo && null != mScsiDiskDeviceInfo.Disk && null != mScsiDiskDeviceInfo.Disk.CanonicalName) {
						return mScsiDiskDeviceInfo.Disk.CanonicalName;
					}
					else {
						return String.Empty;
					}
				}
			}
				
			override public string ToString()
			{
				return DeviceName;
			}

			/// <summary>
			/// in number of bytes
			/// </summary>
			public decimal Capacity 
			{
				get 
				{
					if (null != mScsiDiskDeviceInfo) {
						decimal value = new Decimal(0);

						// If Capacity is available, use it... otherwise use the info from the disk
						if (mScsiDiskDeviceInfo.Capacity > 0) {
							value = mScsiDiskDeviceInfo.Capacity;
						}
						else if (mScsiDiskDeviceInfo.Disk != null) {
							value = (mScsiDiskDeviceInfo.Disk.Capacity.BlockSize * mScsiDiskDeviceInfo.Disk.Capacity.Block);
						}

						return value;
					}
					else {
						VpxDebug.Assert (false, "Shouldn't get here");
						return new Decimal(0);
					}
				}
			}
		}
		#endregion
	}
}
