/*
 * Builds a virtual CD-ROM device for the hardware wizard from the CD-ROM options and host drive
 * list that VirtualContext supplies. The user's choices are exposed through bindable switches, and
 * the overridden Build methods turn them into a device, a backing info and a connect info.
 * Initialize must run first, because it fills the option and backing-option fields that the Build
 * methods read. Three switches decide the result: backing (file image or disk drive), location
 * (host or client) and access mode (direct passthrough or ATAPI emulation). Exclusive access
 * applies only to passthrough, and the change handlers keep the access modes and the exclusive
 * flag in line with the backings the chosen location offers.
 */
using System;
using System.Collections;
using Vmomi.Vm;
using Vmomi.Option;
using Vmomi.Vm.Device;
using ControlBinding = VpxClient.Common.ControlBinding;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.VMConfig.HWzInternals.CdRom
{
	internal class VirtualCdRomBuilder : BusDeviceBuilder
	{
		/// <summary>
		/// Field initializers have already created the switches by the time this body runs, so the
		/// handlers can be attached to them here.
		/// </summary>
		public VirtualCdRomBuilder() : base()
		{
			mBackingOptionSwitch.ChoiceChanged += new EventHandler(mBacking_ChoiceChanged);
			mDeviceAccessModeSwitch.ChoiceChanged += new EventHandler(OnDeviceAccessModeChanged);
			DeviceLocationSwitch.ChoiceChanged += new EventHandler(OnDeviceLocationChanged);
		}

		public override void Initialize()
		{
			base.Initialize();
			// The order matters: ScanBackingOptions reads the mVirtualCdromOption that
			// ScanDeviceOptions sets, and BuildLogicalSwitches needs the backing-option fields to
			// decide which states exist.
			ScanDeviceOptions();
			ScanBackingOptions();
			BuildDiskDrives();
			BuildLogicalSwitches();
			// The backing changes from None only when the chosen option names a default backing.
			// An ISO default picks FileImage and any other backing type picks DiskDrive; for
			// example, an index that points at an IsoBackingOption selects FileImage.
			if (null != mVirtualCdromOption.DefaultBackingOptionIndex)
			{
				int index = (int) mVirtualCdromOption.DefaultBackingOptionIndex;
				VirtualDeviceOption.BackingOption backingOption = mVirtualCdromOption.BackingOption_[index];
				if (backingOption is VirtualCdromOption.IsoBackingOption)
				{
					BackingOption = BackingOptions.FileImage;
				}
				else
				{
					BackingOption = BackingOptions.DiskDrive;
				}
			}

			// SCSI wins when both buses are supported; when neither is supported, Bus is left
			// unchanged.
			if (ScsiSupported)
			{
				Bus = Buses.SCSI;
			}
			else if (IdeSupported)
			{
				Bus = Buses.IDE;
			}

			mDeviceLocationSwitch.AddState((int) DeviceLocations.Client, RemoteBackingAvailable() );
			mDeviceAccessModeSwitch.AddState( (int ) DeviceAccessModes.DirectAccess, PassthroughBackingAvailable() );
			// Exclusive access starts enabled only when the passthrough option for the starting
			// location reports it as supported.
			mExclusiveAccessSwitch.Enabled = ExclusiveAccessSupported();
		}

		/// <summary>
		/// Registers which states each switch offers: file image only with an ISO option, disk
		/// drive only with some device option, and client location only when a remote backing
		/// exists. Both access modes start enabled and OnDeviceLocationChanged narrows them later.
		/// Client is the starting location whenever it is available.
		/// </summary>
		private void BuildLogicalSwitches()
		{
			mBackingOptionSwitch.AddState((int)BackingOptions.FileImage, HasFileBackingOption());
			mBackingOptionSwitch.AddState((int)BackingOptions.DiskDrive, HasDeviceBackingOption());

			mDeviceAccessModeSwitch.AddState( (int ) DeviceAccessModes.DirectAccess, true );
			mDeviceAccessModeSwitch.AddState( (int ) DeviceAccessModes.AtapiEmulation, true );

			mDeviceLocationSwitch.AddState( (int) DeviceLocations.Client, RemoteBackingAvailable() );
			mDeviceLocationSwitch.AddState( (int) DeviceLocations.Host, true );
			if ( RemoteBackingAvailable() )
			{
				DeviceLocation = DeviceLocations.Client;
			}
			else
			{
				DeviceLocation = DeviceLocations.Host;
			}
		}

		/// <summary>
		/// Finds the CD-ROM options for SCSI and IDE controllers and keeps one as
		/// mVirtualCdromOption, preferring IDE. IsAssignableFrom matches when the option's
		/// controller type is the controller class itself or one of its base types, so one option
		/// can count for both buses; when several options match, the last one seen is kept.
		/// </summary>
		private void ScanDeviceOptions()
		{
			ICollection collection = VirtualContext.GetDeviceOptions(typeof(VirtualCdromOption));
			mScsiSupported = false;
			mIdeSupported = false;
			VirtualCdromOption scsiOption = null;
			VirtualCdromOption ideOption = null;
			foreach (VirtualCdromOption option in collection)
			{
				if (option.ControllerType.IsAssignableFrom(typeof(VirtualSCSIController)))
				{
					scsiOption = option;
					mScsiSupported = true;
				}
				if (option.ControllerType.IsAssignableFrom(typeof(VirtualIDEController)))
				{
					mIdeSupported = true;
					ideOption = option;
				}
			}

			// An IDE option is expected; without one the SCSI option is used, and the second
			// assert catches the case where neither bus matched.
			VpxDebug.Assert(null != ideOption);
			if(ideOption != null)
			{
				mVirtualCdromOption = ideOption;
			}
			else
			{
				mVirtualCdromOption = scsiOption;
			}
			VpxDebug.Assert(null != mVirtualCdromOption);
		}

		/// <summary>
		/// Each backing field stays null when the chosen option lacks that backing type, and the
		/// availability checks and the Build methods all test those nulls.
		/// </summary>
		private void ScanBackingOptions()
		{
			mIsoBackingOption = FindBackingOption(mVirtualCdromOption, typeof(VirtualCdromOption.IsoBackingOption)) as VirtualCdromOption.IsoBackingOption;
			mPassthroughBackingOption = FindBackingOption(mVirtualCdromOption, typeof(VirtualCdromOption.PassthroughBackingOption)) as VirtualCdromOption.PassthroughBackingOption;
			mLegacyBackingOption = FindBackingOption(mVirtualCdromOption, typeof(VirtualCdromOption.AtapiBackingOption)) as VirtualCdromOption.AtapiBackingOption;
			mRemoteLegacyBackingOption = FindBackingOption(mVirtualCdromOption, typeof(VirtualCdromOption.RemoteAtapiBackingOption)) as VirtualCdromOption.RemoteAtapiBackingOption;
			mRemotePassthroughBackingOption = FindBackingOption(mVirtualCdromOption, typeof(VirtualCdromOption.RemotePassthroughBackingOption)) as VirtualCdromOption.RemotePassthroughBackingOption;
		}


		public ControlBinding.IEnum BackingOptionSwitch
		{
			get { return mBackingOptionSwitch; }
		}


		/// <summary>
		/// Setting the value that is already chosen does nothing; otherwise the switch is updated
		/// and listeners are told through FireBackingOptionChanged.
		/// </summary>
		public BackingOptions BackingOption
		{
			get { return (BackingOptions)mBackingOptionSwitch.GetChoice(); }
			set
			{
				if ((int)value != mBackingOptionSwitch.GetChoice())
				{
					mBackingOptionSwitch.SetChoice((int)value);
					FireBackingOptionChanged();
				}
			}
		}


		public DeviceLocations DeviceLocation
		{
			get { return (DeviceLocations) DeviceLocationSwitch.GetChoice(); }
			set { DeviceLocationSwitch.SetChoice((int) value); }
		}

		public ControlBinding.IEnum DeviceLocationSwitch
		{
			get { return mDeviceLocationSwitch; }
		}

		public DeviceAccessModes DeviceAccess
		{
			get { return (DeviceAccessModes) DeviceAccessModeSwitch.GetChoice(); }
			set { DeviceAccessModeSwitch.SetChoice((int) value); }
		}

		public ControlBinding.IEnum DeviceAccessModeSwitch
		{
			get { return mDeviceAccessModeSwitch; }
		}

		public ControlBinding.IBoolean ExclusiveAccessSwitch
		{
			get { return mExclusiveAccessSwitch; }
		}

		public bool ExclusiveAccess
		{
			get { return ExclusiveAccessSwitch.State; }
			set { ExclusiveAccessSwitch.State = value; }
		}

		public string IsoImageFile
		{
			get { return mIsoImageFile; }
			set { mIsoImageFile = value; }
		}

		/// <summary>
		/// Wraps each host CD-ROM info in a CdromDiskDrive so that the selection list shows its
		/// device name.
		/// </summary>
		private void BuildDiskDrives()
		{
			ICollection collection = VirtualContext.GetDeviceInfos(typeof(CdromInfo));
			foreach (object o in collection)
			{
				mHostCdromDrives.Add(new CdromDiskDrive(o as CdromInfo));
			}
		}

		public ControlBinding.ISingleSelection HostCdromDrives
		{
			get { return mHostCdromDrives; }
		}

		public ControlBinding.ISingleSelection ClientCdromDrives
		{
			get { return mClientCdromDrives; }
		}

		/// <summary>
		/// List item for one drive; ToString gives the device name, or an empty string when the
		/// name is null, and DriveName passes that text on as the device name.
		/// </summary>
		private class CdromDiskDrive
		{
			private string mDeviceName;

			public CdromDiskDrive(CdromInfo cdromInfo)
			{
				VpxDebug.Assert(null != cdromInfo);
				mDeviceName = cdromInfo.Name;
			}

			public CdromDiskDrive(string deviceName)
			{
				mDeviceName = deviceName;
			}

			public override string ToString()
			{
				if (null != mDeviceName)
				{
					return mDeviceName;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Host device name written into host-side backings; it is empty when no drive is selected.
		/// </summary>
		public string DriveName
		{
			get
			{
				if (HostCdromDrives.SelectedItem != null)
				{
					return HostCdromDrives.SelectedItem.ToString();
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// True when any device backing exists, local or remote, passthrough or ATAPI; this decides
		/// whether the DiskDrive state is offered.
		/// </summary>
		bool HasDeviceBackingOption()
		{
			bool hasDeviceBackingOption =
				null != mPassthroughBackingOption ||
				null != mRemotePassthroughBackingOption ||
				null != mLegacyBackingOption ||
				null != mRemoteLegacyBackingOption;
			return hasDeviceBackingOption;
		}

		bool HasFileBackingOption()
		{
			bool hasFileBackingOption = null != mIsoBackingOption;
			return hasFileBackingOption;
		}

		/// <summary>
		/// Either remote backing makes the client location selectable.
		/// </summary>
		bool RemoteBackingAvailable()
		{
			bool remoteBackingAvailable = null != mRemotePassthroughBackingOption || null != mRemoteLegacyBackingOption;
			return remoteBackingAvailable;
		}

		/// <summary>
		/// Passthrough on either side decides whether DirectAccess is offered again in Initialize.
		/// </summary>
		bool PassthroughBackingAvailable()
		{
			bool passthroughBackingAvailable = null != mPassthroughBackingOption || null != mRemotePassthroughBackingOption;
			return passthroughBackingAvailable;
		}

		/// <summary>
		/// Creates the CD-ROM device and has VirtualContext assign its device key.
		/// </summary>
		protected override VirtualDevice BuildDevice()
		{
			VirtualCdrom cdrom = VirtualCdrom.NewInstance();
			VirtualContext.AssignDeviceKey(cdrom);
			return cdrom;
		}

		/// <summary>
		/// Dispatches on the backing switch: FileImage yields an ISO backing and DiskDrive yields a
		/// device backing chosen by access mode. None, the starting value when no default backing
		/// was given, asserts and returns null.
		/// </summary>
		protected override VirtualDevice.BackingInfo BuildBackingInfo()
		{
			if (BackingOptions.FileImage == BackingOption)
			{
				return BuildIsoBackingInfo();
			}
			if (BackingOptions.DiskDrive == BackingOption)
			{
				return BuildDiskBackingInfo();
			}
			VpxDebug.Assert(false);
			return null;
		}

		/// <summary>
		/// The file name is copied as is from IsoImageFile, which starts as an empty string.
		/// </summary>
		VirtualCdrom.IsoBackingInfo BuildIsoBackingInfo()
		{
			if (null != mIsoBackingOption)
			{
				VirtualCdrom.IsoBackingInfo backingInfo = VirtualCdrom.IsoBackingInfo.NewInstance();
				backingInfo.FileName = IsoImageFile;
				return backingInfo;
			}
			VpxDebug.Assert(false);
			return null;
		}

		/// <summary>
		/// DirectAccess maps to passthrough and AtapiEmulation to ATAPI emulation. Undefined, which
		/// FixDeviceAccessModeSwitch sets when neither mode is enabled, asserts and returns null.
		/// </summary>
		VirtualDevice.BackingInfo BuildDiskBackingInfo()
		{
			if (DeviceAccessModes.DirectAccess == DeviceAccess)
			{
				return BuildPassthroughBackingInfo();
			}
			if (DeviceAccessModes.AtapiEmulation == DeviceAccess)
			{
				return BuildLegacyBackingInfo();
			}
			VpxDebug.Assert(false);
			return null;
		}

		/// <summary>
		/// Returns the selected client drive's text. Both no selection and the localized
		/// auto-detect entry map to an empty name, so choosing the auto-detect item yields "".
		/// </summary>
		string GetClientDeviceName()
		{
			object selectedClientDriveName = ClientCdromDrives.SelectedItem;
			string clientDeviceName = string.Empty;
			if (null != selectedClientDriveName)
			{
				clientDeviceName = selectedClientDriveName.ToString();
			}
			if (mAutoDetectDiskDrive == clientDeviceName)
			{
				clientDeviceName = string.Empty;
			}
			return clientDeviceName;
		}

		/// <summary>
		/// Host location builds a local passthrough backing named from the host drive list, and
		/// client location builds a remote one named from the client list. Both copy the exclusive
		/// flag. A missing option or an Unknown location ends in null after the asserts.
		/// </summary>
		VirtualDevice.BackingInfo BuildPassthroughBackingInfo()
		{
			VirtualDevice.BackingInfo passthroughBackingInfo = null;

			if (DeviceLocations.Host == DeviceLocation)
			{
				VpxDebug.Assert(null != mPassthroughBackingOption);
				if (null != mPassthroughBackingOption)
				{
					VirtualCdrom.PassthroughBackingInfo backingInfo = VirtualCdrom.PassthroughBackingInfo.NewInstance();
					backingInfo.Exclusive = this.ExclusiveAccess;
					backingInfo.DeviceName = DriveName;
					passthroughBackingInfo = backingInfo;
				}
			}
			else if (DeviceLocations.Client == DeviceLocation)
			{
				VpxDebug.Assert(null != mRemotePassthroughBackingOption);
				if (null != mRemotePassthroughBackingOption)
				{
					VirtualCdrom.RemotePassthroughBackingInfo backingInfo = VirtualCdrom.RemotePassthroughBackingInfo.NewInstance();
					backingInfo.DeviceName = GetClientDeviceName();
					backingInfo.Exclusive = this.ExclusiveAccess;
					passthroughBackingInfo = backingInfo;
				}
			}
			else
			{
				VpxDebug.Assert(false);
				passthroughBackingInfo = null;
			}
			VpxDebug.Assert(null != passthroughBackingInfo);
			return passthroughBackingInfo;
		}

		/// <summary>
		/// Splits on location the same way as the passthrough case, but builds ATAPI backings,
		/// which carry no exclusive flag; a null result is returned without a final assert.
		/// </summary>
		VirtualDevice.BackingInfo BuildLegacyBackingInfo()
		{
			VirtualDevice.BackingInfo legacyBackingInfo = null;
			if (DeviceLocations.Host == DeviceLocation)
			{
				VpxDebug.Assert(null != mLegacyBackingOption);
				if (null != mLegacyBackingOption)
				{
					VirtualCdrom.AtapiBackingInfo backingInfo = VirtualCdrom.AtapiBackingInfo.NewInstance();
					backingInfo.DeviceName = DriveName;
					legacyBackingInfo = backingInfo;
				}
			}
			else if (DeviceLocations.Client == DeviceLocation)
			{
				VpxDebug.Assert(null != mRemoteLegacyBackingOption);
				if (null != mRemoteLegacyBackingOption)
				{
					VirtualCdrom.RemoteAtapiBackingInfo backingInfo = VirtualCdrom.RemoteAtapiBackingInfo.NewInstance();
					backingInfo.DeviceName = GetClientDeviceName();
					legacyBackingInfo = backingInfo;
				}
			}
			else
			{
				VpxDebug.Assert(false);
				legacyBackingInfo = null;
			}
			return legacyBackingInfo;
		}

		/// <summary>
		/// The connect info is built from mVirtualCdromOption, the option that ScanDeviceOptions
		/// chose with IDE preferred.
		/// </summary>
		protected override VirtualDevice.ConnectInfo BuildConnectInfo()
		{
			return BuildConnectInfo(mVirtualCdromOption);
		}

		private void mBacking_ChoiceChanged(object sender, EventArgs e)
		{
			FireBackingOptionChanged();
		}

		/// <summary>
		/// ATAPI emulation cannot be exclusive, so the switch is disabled; DirectAccess re-enables
		/// it only if the current location's passthrough option supports it. Undefined leaves the
		/// switch as it is.
		/// </summary>
		private void OnDeviceAccessModeChanged(object sender, EventArgs e)
		{
			if (DeviceAccessModes.AtapiEmulation == this.DeviceAccess)
			{
				mExclusiveAccessSwitch.Enabled = false;
			}
			else if (DeviceAccessModes.DirectAccess == this.DeviceAccess)
			{
				// Controlled by the exlusive access option.
				//
				mExclusiveAccessSwitch.Enabled = this.ExclusiveAccessSupported();
			}
		}
		/// <summary>
		/// Find out if exlusive mode is supported.
		/// </summary>
		bool ExclusiveAccessSupported()
		{
			bool result = false;
			BoolOption option = GetExclusiveAccessOption();
			if (null != option)
			{
				result = option.Supported;
			}
			return result;
		}

		/// <summary>
		/// Takes the exclusive option from the passthrough backing that matches the current
		/// location. An Unknown location or a missing backing yields null, which
		/// ExclusiveAccessSupported reads as unsupported.
		/// </summary>
		BoolOption GetExclusiveAccessOption()
		{
			BoolOption option = null;
			if (DeviceLocations.Host == this.DeviceLocation)
			{
				if (null != mPassthroughBackingOption)
				{
					option = mPassthroughBackingOption.Exclusive;
				}
			}
			else if (DeviceLocations.Client == DeviceLocation)
			{
				if (null != mRemotePassthroughBackingOption)
				{
					option = mRemotePassthroughBackingOption.Exclusive;
				}
			}
			return option;
		}

		/// <summary>
		/// Enables each access mode according to whether the new location has the matching backing.
		/// Client moves to DirectAccess whenever remote passthrough exists, while host keeps the
		/// current mode. FixDeviceAccessModeSwitch then moves the choice off a disabled mode.
		/// </summary>
		void OnDeviceLocationChanged(object sender, EventArgs e)
		{
			if (DeviceLocations.Client == DeviceLocation)
			{
				VpxDebug.Assert( RemoteBackingAvailable() );
				mDeviceAccessModeSwitch.SetEnabled( (int) DeviceAccessModes.AtapiEmulation, null != mRemoteLegacyBackingOption );
				mDeviceAccessModeSwitch.SetEnabled( (int) DeviceAccessModes.DirectAccess, null != mRemotePassthroughBackingOption );
				if ( mDeviceAccessModeSwitch.IsEnabled( (int) DeviceAccessModes.DirectAccess ) )
				{
					mDeviceAccessModeSwitch.SetChoice( (int) DeviceAccessModes.DirectAccess );
				}
			}
			else if (DeviceLocations.Host == this.DeviceLocation)
			{
				mDeviceAccessModeSwitch.SetEnabled( (int) DeviceAccessModes.AtapiEmulation, null != mLegacyBackingOption );
				mDeviceAccessModeSwitch.SetEnabled( (int) DeviceAccessModes.DirectAccess, null != mPassthroughBackingOption );
			}
			FixDeviceAccessModeSwitch();
		}

		/// <summary>
		/// Moves the choice off a disabled mode to the other mode, or to Undefined when both are
		/// disabled. Example: host location with only an ATAPI backing and DirectAccess chosen
		/// switches to AtapiEmulation, and the second check then finds an enabled mode and leaves
		/// it.
		/// </summary>
		void FixDeviceAccessModeSwitch()
		{
			if (DeviceAccessModes.DirectAccess == DeviceAccess && !mDeviceAccessModeSwitch.IsEnabled( (int) DeviceAccessModes.DirectAccess ) )
			{
				if (mDeviceAccessModeSwitch.IsEnabled( (int) DeviceAccessModes.AtapiEmulation ) )
				{
					mDeviceAccessModeSwitch.SetChoice( (int) DeviceAccessModes.AtapiEmulation );
				}
				else
				{
					mDeviceAccessModeSwitch.SetChoice( (int) DeviceAccessModes.Undefined );
				}
			}
			
			if (DeviceAccessModes.AtapiEmulation == DeviceAccess && !mDeviceAccessModeSwitch.IsEnabled( (int) DeviceAccessModes.AtapiEmulation ) )
			{
				if (mDeviceAccessModeSwitch.IsEnabled( (int) DeviceAccessModes.DirectAccess ) )
				{
					mDeviceAccessModeSwitch.SetChoice( (int) DeviceAccessModes.DirectAccess );
				}
				else
				{
					mDeviceAccessModeSwitch.SetChoice( (int) DeviceAccessModes.Undefined );
				}
			}
		}


		/// <summary>
		/// These values are cast to int as switch states; None is the starting value of the backing
		/// switch.
		/// </summary>
		public enum BackingOptions
		{
			None = 2,	// Indicates not found
			DiskDrive = 4,
			FileImage = 8
		}

		/// <summary>
		/// Unknown is the location switch's starting value until BuildLogicalSwitches picks Client
		/// or Host.
		/// </summary>
		public enum DeviceLocations
		{
			Unknown = -1,
			Client = 2,
			Host = 4
		}

		/// <summary>
		/// Only FixDeviceAccessModeSwitch chooses Undefined, when no access mode is enabled; the
		/// switch itself starts at AtapiEmulation.
		/// </summary>
		public enum DeviceAccessModes
		{
			Undefined = 0,
			DirectAccess = 1,
			AtapiEmulation = 2
		}

		/// <summary>
		/// Set by ScanDeviceOptions; the backing fields below are read from it and stay null for
		/// backings it lacks.
		/// </summary>
		private VirtualCdromOption mVirtualCdromOption = null;
		private VirtualCdromOption.IsoBackingOption mIsoBackingOption = null;
		private VirtualCdromOption.PassthroughBackingOption mPassthroughBackingOption = null;
		private VirtualCdromOption.RemotePassthroughBackingOption mRemotePassthroughBackingOption = null;
		private VirtualCdromOption.AtapiBackingOption mLegacyBackingOption = null;
		private VirtualCdromOption.RemoteAtapiBackingOption mRemoteLegacyBackingOption = null;
		private string mAutoDetectDiskDrive = Resource.GetString("CdRom.VirtualCdRomPrototype.AutoDetect"); // Explicit loading to aid refactoring

		// Binding Related
		//
		private ControlBinding.IEnumImpl mBackingOptionSwitch = new ControlBinding.IEnumImpl((int) BackingOptions.None);
		private ControlBinding.IEnumImpl mDeviceLocationSwitch = new ControlBinding.IEnumImpl((int) DeviceLocations.Unknown);
		private ControlBinding.IEnumImpl mDeviceAccessModeSwitch = new ControlBinding.IEnumImpl((int) DeviceAccessModes.AtapiEmulation);
		private ControlBinding.IBooleanImpl mExclusiveAccessSwitch = new ControlBinding.IBooleanImpl(false);
		private string mIsoImageFile = string.Empty;
		/// <summary>
		/// The host list holds CdromDiskDrive items filled by BuildDiskDrives; the client list
		/// takes any object, and its ToString becomes the device name.
		/// </summary>
		private ControlBinding.SimpleSingleSelection mHostCdromDrives = new ControlBinding.SimpleSingleSelection(typeof(CdromDiskDrive));
		private ControlBinding.SimpleSingleSelection mClientCdromDrives = new ControlBinding.SimpleSingleSelection(typeof(object));
	}
}
