/*
 * Edits one virtual CD-ROM in a Windows Forms hardware page: its backing (ISO file, host device or
 * client device), its emulation mode (passthrough or legacy, with optional exclusivity) and its
 * IDE or SCSI bus node. ScanOptions reads the environment's CD-ROM options into mOptSCSI, mOptIDE
 * and the support flags. Activate then loads the device's current backing into the controls and
 * calls EnableItems, which enables controls by those flags and by privileges. Control events,
 * ignored while mIsActivated is false, go to UpdateBacking, UpdateExclusivity and
 * UpdateDeviceName, which rewrite mDevice.Backing and mark the editor dirty. Deactivate checks the
 * ISO path or the host device choice before letting the base class finish.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.Util;
using VpxClientCommon.DatastoreBrowserClient;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Localization;
namespace VpxClient.VMConfig
{
	/// <summary>
	/// This editor page supports configuring a CD-ROM devices.
	/// </summary>
	/// <remarks>
	/// The UI is somewhat complex, since there are two or three (!)
	/// orthogonal "enable-able" methods of allowing the user to access a CD-ROM.
	/// There are also two emulation types, and two different bus types, thus:
	///
	///             |          Mode (RadMode)
	/// Backing (RadType) | Legacy (RadLegacy) | Passthrough (RadPass)
	/// ------------------+--------------------+---------------------
	/// File (RadFile)    |                          N/A            |
	/// ------------------+--------------------+---------------------
	/// Host (RadHost)    |    Enabled         |    Enabled         |
	/// ------------------+--------------------+---------------------
	/// Client (RadClient)|    Enabled         |    Enabled         |
	/// ------------------+--------------------+---------------------
	///
	///           |                   Bus Type (Node Layout)
	///           |    IDE (RadIDE)    |    SCSI (RadSCSI)
	/// ----------+--------------------+---------------------
	///           |                    |    Supported       |
	/// ----------+--------------------+---------------------
	/// </remarks>
	public class HPCdrom : HPRemovableDevice
	{
		#region Constructors
		/// <summary>
		/// Builds only the controls; no config editor is handed to the base and mHelpID keeps
		/// whatever the base sets.
		/// </summary>
		public HPCdrom() :
			base()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Binds the page to the editor ce through the base class, then sets this page's help
		/// identifier.
		/// </summary>
		public HPCdrom(ConfigEditor ce) :
			base(ce)
		{
			InitializeComponent();
			mHelpID = 1089;
		}
		#endregion Constructors

		#region Virtual function overrides

		/// <summary>
		/// Accepts any device whose runtime type is VirtualCdrom or derives from it; every other
		/// device kind gets false.
		/// </summary>
		public override bool HandlesDevice(Vmomi.Vm.Device.VirtualDevice dev)
		{
			return (dev is Vmomi.Vm.Device.VirtualCdrom);
		}

		/// <summary>
		/// The label for a new CD-ROM always comes from the localized resource table; the device
		/// argument is not read.
		/// </summary>
		public override string NewDeviceName(Vmomi.Vm.Device.VirtualDevice device)
		{
			return Resource.GetString("CfgEdit.HPCdrom.NewLabel");
		}

		/// <summary>
		/// Clears every option and support flag first, so a rescan never keeps results from an
		/// earlier call. Returns Invalid when no CD-ROM option exists or when no backing kind is
		/// recognized; otherwise the base class decides.
		/// </summary>
		protected override HardwarePage.OptionsStatus ScanOptions()
		{
			mOptSCSI = null;
			mOptIDE = null;
			supportFile = false;
			supportPassthrough = false;
			supportLegacy = false;

			supportRemotePassthrough = false;
			supportRemoteLegacy = false;

			offerExclusive = false;
			offerRemoteExclusive = false;

			// Loop over the CD-Drom options, looking for either a
			// SCSI one or an IDE one.
			foreach (Vmomi.Vm.Device.VirtualDeviceOption vdo in mCE.Options.HardwareOptions.VirtualDeviceOption)
			{
				if (vdo is Vmomi.Vm.Device.VirtualCdromOption)
				{
					Vmomi.Vm.Device.VirtualCdromOption cdo = (Vmomi.Vm.Device.VirtualCdromOption)vdo;
					// An option whose ControllerType derives from VirtualSCSIController counts as
					// SCSI, and any other controller type counts as IDE; if two options of the
					// same kind appear, the later one wins.
					bool isSCSI = typeof(Vmomi.Vm.Device.VirtualSCSIController).IsAssignableFrom(cdo.ControllerType);

					if (isSCSI)
						mOptSCSI = cdo;
					else
						mOptIDE = cdo;
				}
			}
			if (mOptSCSI == null && mOptIDE == null)
			{
				Log.Trace("CDROM: Found no options.");
				return HardwarePage.OptionsStatus.Invalid;
			}

			// Backing support is read from one option only, SCSI first; the assertion further down
			// compares only the lengths of the two backing lists.
			Vmomi.Vm.Device.VirtualCdromOption cdOpt = (mOptSCSI != null) ? mOptSCSI : mOptIDE;
			foreach (Vmomi.Vm.Device.VirtualDeviceOption.BackingOption bo in cdOpt.BackingOption_)
			{
				if (bo is Vmomi.Vm.Device.VirtualDeviceOption.FileBackingOption)
				{
					supportFile = true;
				}
				else if (bo is Vmomi.Vm.Device.VirtualCdromOption.PassthroughBackingOption)
				{
					supportPassthrough = true;
					Vmomi.Vm.Device.VirtualCdromOption.PassthroughBackingOption passBO =
						bo as Vmomi.Vm.Device.VirtualCdromOption.PassthroughBackingOption;
					// Exclusivity is offered only when the passthrough option reports it as
					// supported.
					offerExclusive = passBO.Exclusive.Supported;
				}
				else if (bo is Vmomi.Vm.Device.VirtualCdromOption.AtapiBackingOption)
				{
					supportLegacy = true;
				}
                else if (bo is Vmomi.Vm.Device.VirtualCdromOption.RemotePassthroughBackingOption)
                {
                    supportRemotePassthrough = true;
                    Vmomi.Vm.Device.VirtualCdromOption.RemotePassthroughBackingOption remPassBO =
                        bo as Vmomi.Vm.Device.VirtualCdromOption.RemotePassthroughBackingOption;
                    offerRemoteExclusive = remPassBO.Exclusive.Supported;
                }
                else if (bo is Vmomi.Vm.Device.VirtualCdromOption.RemoteAtapiBackingOption)
                {
                    supportRemoteLegacy = true;
                }
			}

            // An ISO file backing alone is enough to pass this check.
            if (!supportFile && !supportPassthrough && !supportLegacy
                && !supportRemotePassthrough && !supportRemoteLegacy)
			{
				Log.Trace("CDROM: No backings found!");
				return HardwarePage.OptionsStatus.Invalid;
			}

			// IDE and SCSI, if present, should have supported the same backings.
			if (mOptIDE != null && mOptSCSI != null)
			{
				VpxDebug.Assert(mOptSCSI.BackingOption_.Count == mOptIDE.BackingOption_.Count,
						"Uh-oh. The backing sets for IDE and SCSI appear to be different. " +
						"This is not supported in the client code.");
			}

			return base.ScanOptions();
		}


		/// <summary>
		/// Finds the controller of mDevice among the pending device changes. A SCSI controller with
		/// no SCSI option, or an IDE controller with no IDE option, makes the setting invalid
		/// before the base checks run.
		/// </summary>
		protected override HardwarePage.DeviceStatus CheckDeviceStatus()
		{
			Vmomi.Vm.Device.VirtualController ctrlr = (Vmomi.Vm.Device.VirtualController)
				ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, mDevice.ControllerKey).Device;
			if (ctrlr is Vmomi.Vm.Device.VirtualSCSIController &&
				mOptSCSI == null)
			{
				Log.Trace("CDROM: VM uses SCSI but environment doesn't support that");
				return HardwarePage.DeviceStatus.InvalidSetting;
			}
			if (ctrlr is Vmomi.Vm.Device.VirtualIDEController &&
				mOptIDE == null)
			{
				Log.Trace("CDROM: VM uses IDE but environment doesn't support that");
				return HardwarePage.DeviceStatus.InvalidSetting;
			}
			return base.CheckDeviceStatus();
		}


		/// <summary>
		/// backingPriv enables the backing group; otherPriv enables the node group, and EnableItems
		/// also uses it for node edits while the VM is not powered off.
		/// </summary>
		protected override void CheckPrivileges()
		{		
			backingPriv  = mCE.Privileges.SetCDMedia;
			otherPriv = mCE.Privileges.EditDevice;
		}

		/// <summary>
		/// mIsActivated is cleared first so that checking radios, setting text and filling combos
		/// during the load do not fire UpdateBacking or the other handlers. It is set again just
		/// before EnableItems.
		/// </summary>
		public override void Activate(object token, Vmomi.Vm.Device.VirtualDevice device)
		{
			base.Activate(token, device);
			mIsActivated = false;

			mCdrom = (Vmomi.Vm.Device.VirtualCdrom)device;
			// Passed to the SCSI bus node dropdown, so a node needing a new SCSI controller is
			// offered only if the limit checker allows one.
			mAllowNewSCSI = mCE.LimitChecker.IsDeviceAllowed(typeof(Vmomi.Vm.Device.VirtualSCSIControllerOption));
			Align(mGrpBacking);
			mGrpBacking.Enabled = backingPriv;
			mGrpNode.Enabled = otherPriv;

			// Determine the controller type that the CDROM is attached to
			mController = (Vmomi.Vm.Device.VirtualController)ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, mDevice.ControllerKey).Device;
			// mIsSCSI records the bus the page treats as current; BusTypeClicked and
			// BusNodeChanged compare against it.
			mIsSCSI = mController is Vmomi.Vm.Device.VirtualSCSIController;

			// Node layout must be initialised before the bus nodes are populated
			InitControllerNodeLayout();

			// Determine what the initial settings  were
			bool backingIsISO = false;
			// backingIsPhysical marks passthrough backings, local or remote, and backingIsDevice
			// marks client (remote) backings. Example: RemoteAtapiBackingInfo sets physical false
			// and device true, which checks Client and Legacy below.
			bool backingIsPhysical = false;
			bool backingIsDevice = false;
			bool exclusive = false;

			if (mIsSCSI)
				mRadSCSI.Checked = true;
			else
				mRadIDE.Checked = true;

			Vmomi.Vm.Device.VirtualDevice.BackingInfo backing = mDevice.Backing;
			if (backing is Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo)
			{
				backingIsISO = true;
				backingIsPhysical = false;
				backingIsDevice = false;
				Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo isoBI = backing as Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo;
				mTxtISO.Text = isoBI.FileName;
                mTxtISO.Enabled = true;
			}
			else if (backing is Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo)
			{
				backingIsISO = false;
				backingIsPhysical = true;
				backingIsDevice = false;
				Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo ptrBI = backing as Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo;
				exclusive = ptrBI.Exclusive;

				// If the stored name is not among the host's CD-ROMs, PopulateDeviceCombo appends
				// an unavailable-device entry and selects it.
				PopulateDeviceCombo(ptrBI.DeviceName);
			}
			else if (backing is Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo)
			{
				backingIsISO = false;
				backingIsPhysical = false;
				backingIsDevice = false;
				Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo atpBI = 
					backing as Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo;
				PopulateDeviceCombo(atpBI.DeviceName);
			}
            else if (backing is Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo)
			{
				backingIsISO = false;
				backingIsPhysical = true;
				backingIsDevice = true;
				Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo rptrBI = 
					backing as Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo;
				exclusive = rptrBI.Exclusive;

				// Remote so cannot be helpful as to what the actual devices are.
				mCmbDevice.Text = string.Empty;
				mCmbDevice.Enabled = false;
			}
			else if (backing is Vmomi.Vm.Device.VirtualCdrom.RemoteAtapiBackingInfo)
			{
				backingIsISO = false;
				backingIsPhysical = false;
				backingIsDevice = true;
				// Remote so cannot be helpful as to what the actual devices are.
				mCmbDevice.Text = string.Empty;
				mCmbDevice.Enabled = false;
			}
			else
			{
				VpxDebug.Assert(false, "Hey, this CDROM backing is bogus (" +
					backing.GetType().ToString() + ")");
			}

			// ISO selects File, any client backing selects Client, and local device backings
			// select Host.
			if (backingIsISO)
			{
				mRadFile.Checked = true;
			}
			else
			{
				if (backingIsDevice)
				{
					mRadClient.Checked = true;
				}
				else
				{
					mRadHost.Checked = true;
				}
			}

            // Example: a host AtapiBackingInfo (physical false, device false) gives true and shows
            // as passthrough; a RemoteAtapiBackingInfo (physical false, device true) gives false
            // and shows as legacy.
            if (supportRemotePassthrough && !supportPassthrough)
            {
                // We only support remote passthrough, so a legacy backing is shown
                // as passthrough.
                mRadPassthrough.Checked = backingIsPhysical || !backingIsDevice;
            }
            else
            {
                mRadPassthrough.Checked = backingIsPhysical;
            }

			// Set from backingIsPhysical alone, whichever branch above ran.
			mRadLegacy.Checked = !backingIsPhysical;
			mChkExclusive.Checked = exclusive;

			// Needs mIsSCSI and mController set, since it fills the combo of the current bus.
			PopulateBusNodes();

			// The client label text depends on mRemoteConnected.
			mLblClientText.Text = (mRemoteConnected ? Resource.GetString("VMConfig.HPCdrom.ToDisconnectDevice") :
				Resource.GetString("VMConfig.HPCdrom.ToConnectDevice"));

			mIsActivated = true;
			EnableItems();
			// While a tools install runs, every direct child control is disabled, overriding what
			// EnableItems just set.
			if (mCE.ToolsInstallInProgress)
			{
				foreach (Control c in Controls)
					c.Enabled = false;
			}
			else
			{
				MaybeDisableControls();
			}
		}

		/// <summary>	
		/// Adds available bus nodes to the device bus selector
		/// </summary>
		protected void PopulateBusNodes()
		{
			// Update the PropPage
			mCE.SetPageInfo(String.Empty, mIsSCSI, mController.BusNumber, (int)mDevice.UnitNumber);

			// Only the combo of the current bus is enabled and filled. The IDE fill always passes
			// true, while the SCSI fill passes mAllowNewSCSI.
			mCmbSCSI.Enabled = mIsSCSI;
			mCmbIDE.Enabled = !mIsSCSI;
			if (mIsSCSI)
			{
				mCE.mBmgrSCSI.FillDropdown(mCmbSCSI, mAllowNewSCSI, mDevice);
			}
			else
			{
				mCE.mBmgrIDE.FillDropdown(mCmbIDE, true, mDevice);
			}
		}

		/// <summary>
		/// Rebuilds the host device list from mCE.Target.CdRom and selects deviceName. An empty
		/// name selects the first entry. A name not on the list, other than the no-devices
		/// placeholder, gets an unavailable-device entry appended and selected. Returns true when
		/// the name was found or the entry was approved earlier.
		/// </summary>
		protected bool PopulateDeviceCombo(string deviceName)
		{
			// Before we clear things, see if we have a previous "(Device Unavailable)"
			// entry. If we do, we need to remember if it's approved (and the name approved).
			invalidCDROMIndex = -1;
			bool alreadyApproved;
			// Kept so an earlier approved name can be restored when the same entry text is reused.
			String oldInvalidCDROMName = invalidCDROMName;

			// sanitize
			invalidCDROMName = String.Empty;

			mCmbDevice.Items.Clear();

			VpxDebug.Assert(!(mDevice.Backing is Vmomi.Vm.Device.VirtualDevice.RemoteDeviceBackingInfo),
				"RemoteDevice not expected.");

			// For remote backings we would never get here.
			if (mDevice.Backing is Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo)
			{
				// Now add the devices
				foreach (Vmomi.Vm.CdromInfo cdr in mCE.Target.CdRom)
				{
					mCmbDevice.Items.Add(cdr.Name);
				}

				if (mCmbDevice.Items.Count < 1)
				{
					mCmbDevice.Items.Add(Resource.GetString("VMConfig.HPCdrom.NoDevicesAvailable"));
				}
			}
			else
			{
				VpxDebug.Assert(false, "PopulateDeviceCombo called when backing is not a host device backing.");
			}

			// Example: an empty name gives index 0; a name not on the host list gives -1 from
			// FindStringExact.
			int index = deviceName == string.Empty ? 0 : mCmbDevice.FindStringExact(deviceName);

			if (index > -1)
			{
				// found it in the combo list
				mCmbDevice.SelectedIndex = index;
				return true;
			}
			else if (deviceName != Resource.GetString("VMConfig.HPCdrom.NoDevicesAvailable"))
			{
				// didn't find it, and we only have a placeholder in the combo box
				if (deviceName != invalidCDROMComboItemText || invalidCDROMComboItemText == String.Empty)
				{
					// user has not been approved yet
					// fake an item. Add to end of list
					invalidCDROMComboItemText = string.Format(
						Resource.GetString("VMConfig.HPCdrom.DeviceUnavailable"), deviceName);
					// store the name we will add when approved.
					invalidCDROMName = deviceName;
					alreadyApproved = false;
				}
				else
				{
					// it's been approved before.
					alreadyApproved = true;
					invalidCDROMName = oldInvalidCDROMName;
				}

				// we do this twice, so alias it
				String text = invalidCDROMComboItemText;

				// Items.Add returns the new entry's position; UpdateDeviceName compares the
				// selection against it to catch a user choosing this entry.
				invalidCDROMIndex = mCmbDevice.Items.Add(text);
				mCmbDevice.SelectedIndex = invalidCDROMIndex;

				return alreadyApproved;
			}
			else
			{
				// there are no alternative devices
				mCmbDevice.SelectedIndex = 0;
				// Reached only when deviceName equals the no-devices placeholder text.
				return false;
			}
		}

		protected void EnableItems()
		{
			// Because ^ binds tighter than ||, these require File checked or exactly one of each
			// radio pair checked.
			VpxDebug.Assert(mRadFile.Checked || mRadClient.Checked ^ mRadHost.Checked);
			VpxDebug.Assert(mRadFile.Checked || mRadPassthrough.Checked ^ mRadLegacy.Checked);

			// Each backing radio is enabled only if the environment reported at least one backing
			// of that kind.
			mRadFile.Enabled = supportFile;
			mRadClient.Enabled = supportRemoteLegacy || supportRemotePassthrough;
			mRadHost.Enabled = supportLegacy || supportPassthrough;

			mLblClientText.Enabled = (mRadClient.Checked);
			mCmbDevice.Enabled = (mRadHost.Checked);
			mTxtISO.Enabled = (mRadFile.Checked);
			mButBrowse.Enabled = (mRadFile.Checked) && mCE.Privileges.BrowseDatastores;

			// The mode group is enabled only when both modes exist for the chosen backing; with
			// one mode, the state set in Activate stays fixed. Exclusivity needs passthrough
			// selected and the matching offer flag.
			if (mRadClient.Checked)
			{
				mGrpMode.Enabled = supportRemoteLegacy && supportRemotePassthrough;
				mChkExclusive.Enabled = (mRadPassthrough.Checked && offerRemoteExclusive);
			}
			else if (mRadHost.Checked)
			{
				mGrpMode.Enabled = supportLegacy && supportPassthrough;
				mChkExclusive.Enabled = (mRadPassthrough.Checked && offerExclusive);
			}
			else
			{
				// ISO selected
				mGrpMode.Enabled = false;
			}

			// Update the connection controls
			UpdateConnectionControls();

			// While the VM is not powered off, node editing needs otherPriv and PlugAndPlay on the
			// current bus's option; when powered off, mGrpNode keeps the state Activate gave it.
			if (mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOff)
			{
				bool canEdit = otherPriv;
				if (mIsSCSI)
					canEdit &= mOptSCSI.PlugAndPlay;
				else
					canEdit &= mOptIDE.PlugAndPlay;

				mGrpNode.Enabled = canEdit;
			}
		}
		#endregion Virtual function overrides

		#region Private/protected functions
		// Update the Data
		protected void UpdateBacking()
		{
			// Picks the backing type from the radios: File gives ISO; Client gives remote
			// passthrough if passthrough is checked and supported, else remote ATAPI; Host
			// likewise gives passthrough or ATAPI. Example: Host with Passthrough checked but
			// supportPassthrough false gives AtapiBackingInfo.
			VpxDebug.Assert(mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.suspended);
			Type newType;

			if (mRadFile.Checked)
			{
				newType = typeof(Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo);
			}
			else if (mRadClient.Checked)
			{
				if (mRadPassthrough.Checked && supportRemotePassthrough)
					newType = typeof(Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo);
				else
					newType = typeof(Vmomi.Vm.Device.VirtualCdrom.RemoteAtapiBackingInfo);
			}
			else
			{
				VpxDebug.Assert(mRadHost.Checked);
				if (mRadPassthrough.Checked && supportPassthrough)
					newType = typeof(Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo);
				else
					newType = typeof(Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo);
			}

			// Compares exact runtime types; a replacement backing starts with default fields, and
			// the branches below copy the control values into it.
			if (newType != mDevice.Backing.GetType())
			{
				// We need a whole new backing data object
				mCE.MarkDirty(mToken);
				Vmomi.Vm.Device.VirtualDevice.BackingInfo newbacking = (Vmomi.Vm.Device.VirtualDevice.BackingInfo)
					ConfigHelpers.NewInstanceOf(newType);
				mDevice.Backing = newbacking;
			}

			Vmomi.Vm.Device.VirtualDevice.BackingInfo backing = mDevice.Backing;
            if (backing is Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo)
            {
                VpxDebug.Assert(mRadClient.Checked);
                Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo backingType =
                    backing as Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo;
                if (backingType.Exclusive != mChkExclusive.Checked)
                {
                    backingType.Exclusive = mChkExclusive.Checked;
                    mCE.MarkDirty(mToken);
                }
                mCE.UpdateSummary(mToken);
            }
            else if (backing is Vmomi.Vm.Device.VirtualCdrom.RemoteAtapiBackingInfo)
            {
                VpxDebug.Assert(mRadClient.Checked);
                mCE.UpdateSummary(mToken);
            }
			else if (backing is Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo)
			{
				VpxDebug.Assert(mRadHost.Checked);
				Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo backingType =
					backing as Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo;
				// Written when the name differs or the combo is empty. If the combo shows the
				// unavailable-device entry, the stored name invalidCDROMName is written instead of
				// the display text, then the combo is rebuilt around it.
				if (backingType.DeviceName != mCmbDevice.Text || mCmbDevice.Text == String.Empty)
				{
					// if we are in the special state and we got the same index
					if (mCmbDevice.Text == invalidCDROMComboItemText)	
					{
						// Change to new name
						backingType.DeviceName = invalidCDROMName;
					}
					else
					{
						backingType.DeviceName = mCmbDevice.Text;
					}
					mCE.MarkDirty(mToken);
					PopulateDeviceCombo(backingType.DeviceName);
				}
				if (backingType.Exclusive != mChkExclusive.Checked)
				{
					backingType.Exclusive = mChkExclusive.Checked;
					mCE.MarkDirty(mToken);
				}
				mCE.UpdateSummary(mToken);
			}
			else if (backing is Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo)
			{
				VpxDebug.Assert(mRadHost.Checked);
				Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo backingType =
					backing as Vmomi.Vm.Device.VirtualCdrom.AtapiBackingInfo;

				// The ATAPI branch writes the combo text as it stands, with no unavailable-entry
				// translation.
				if (backingType.DeviceName != mCmbDevice.Text || mCmbDevice.Text == String.Empty)
				{
					backingType.DeviceName = mCmbDevice.Text;
					mCE.MarkDirty(mToken);
					PopulateDeviceCombo(backingType.DeviceName);
				}
				mCE.UpdateSummary(mToken);
			}
			else
			{
				VpxDebug.Assert(backing is Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo);
				VpxDebug.Assert(mRadFile.Checked);
				Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo backingType =
					mDevice.Backing as Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo;
				if (backingType.FileName != mTxtISO.Text)
				{
					backingType.FileName = mTxtISO.Text;
					mCE.MarkDirty(mToken);
				}
				mCE.UpdateSummary(mToken);
			}

			// Refreshes enabled states for the radio combination just applied.
			EnableItems();
		}

		/// <summary>
		/// Casts the backing to the passthrough type that matches the chosen backing radio, so
		/// UpdateBacking must already have installed it. Marks dirty only on a real change and does
		/// not update the summary.
		/// </summary>
		protected void UpdateExclusivity()
		{
			VpxDebug.Assert(!mRadFile.Checked);
			VpxDebug.Assert(mRadPassthrough.Checked);

			if (mRadClient.Checked)
			{
				Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo backing =
					mDevice.Backing as Vmomi.Vm.Device.VirtualCdrom.RemotePassthroughBackingInfo;
				if (backing.Exclusive != mChkExclusive.Checked)
				{
					backing.Exclusive = mChkExclusive.Checked;
					mCE.MarkDirty(mToken);
				}
			}
			else
			{
				VpxDebug.Assert(mRadHost.Checked);
				Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo backing =
					mDevice.Backing as Vmomi.Vm.Device.VirtualCdrom.PassthroughBackingInfo;
				if (backing.Exclusive != mChkExclusive.Checked)
				{
					backing.Exclusive = mChkExclusive.Checked;
					mCE.MarkDirty(mToken);
				}
			}
		}

		/// <summary>
		/// Handles host device choices. If the combo text equals the approved text, the stored name
		/// is enforced. Otherwise, choosing the unavailable entry asks for confirmation: yes
		/// records the approval and uses the stored name; no puts back the previous choice and
		/// returns without changes.
		/// </summary>
		protected void UpdateDeviceName()
		{
			VpxDebug.Assert(mRadHost.Checked);
			Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo backing = 
				mDevice.Backing as Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo;

			String name = mCmbDevice.Text;
			
			if (invalidCDROMComboItemApprovedText != mCmbDevice.Text)
			{
				// if the item is not approved
				if (invalidCDROMIndex != -1 &&
					mCmbDevice.SelectedIndex == invalidCDROMIndex)
				{
					// and the user is selecting the item
					String caption = Resource.GetString("VMConfig.HPCdrom.DeviceUnavailableWarningCaption");
					String warning = string.Format(
						Resource.GetString("VMConfig.HPCdrom.DeviceUnavailableWarning"), invalidCDROMName);

					if (Dialogs.ShowWarning(warning, caption,
						MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						// they said ok, mark text as approved, use the actual name
						invalidCDROMComboItemApprovedText = mCmbDevice.Text;
						name = invalidCDROMName;
					}
					else
					{
						// Turn off the event handling and restore the previously selected item
						mIsActivated = false;
						// Restores the backing's current name; falls back to the first item, or
						// stays -1 and clears the choice if the combo is empty.
						int prevSel = mCmbDevice.FindStringExact(backing.DeviceName);
						if (prevSel < 0 && mCmbDevice.Items.Count > 0)
						{
							prevSel = 0;
						}
						mCmbDevice.SelectedIndex = prevSel;
						mIsActivated = true;
						mCmbDevice.Select();

						return;
					}
				}
				if (backing.DeviceName != name)
				{
					backing.DeviceName = name;
					mCE.MarkDirty(mToken);
					mCE.UpdateSummary(mToken);
				}
			}
			else
			{
				// item is approved, make sure name is set appropriately
				if (backing.DeviceName != invalidCDROMName)
				{
					backing.DeviceName = invalidCDROMName;
					mCE.MarkDirty(mToken);
					mCE.UpdateSummary(mToken);
				}
			}
		}

		private void InitControllerNodeLayout()
		{
			// With only one bus type available, both bus radios are disabled, the other bus's
			// controls are hidden, and IDE controls move to the SCSI position.
			if (mOptIDE == null || mOptSCSI == null)
			{
				// Disable the radio buttons
				mRadSCSI.Enabled = false;
				mRadIDE.Enabled = false;
				if (mIsSCSI)
				{
					mRadIDE.Visible = false;
					mCmbIDE.Visible = false;
				}
				else
				{
					mRadSCSI.Visible = false;
					mCmbSCSI.Visible = false;

					// IDE controllers take the place of the SCSI ones
					Point loc = mRadSCSI.Location;
					mRadIDE.Location = loc;
					loc = mCmbSCSI.Location;
					mCmbIDE.Location = loc;
				}

				// Shrink the group box around the top one.
				if (!IsNodeResized)
				{
					// IsNodeResized is static and shared by every HPCdrom instance in the process.
					// The box loses one IDE combo height.
					Size sz = mGrpNode.Size;
					sz.Height = sz.Height - mCmbIDE.Size.Height;
					mGrpNode.Size = sz;
					IsNodeResized = true;
				}
			}
		}
		#endregion Private/protected functions

		#region Deactivation

		public override bool Deactivate()
		{
			// Returning false keeps the page open; this blocks a second check while a datastore
			// search is running.
			if (mDataStoreSearchCallInOperation) 
			{
				return false;
			}
			if (mRadFile.Checked)
			{
				VpxDebug.Assert(mCdrom.Backing is Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo,
					"Hey, mRadFile is checked but the backing isn't an ISO!");

				// The path is trimmed before the empty check and before being stored.
				string filePath = mTxtISO.Text.Trim();

				if (filePath == String.Empty)
				{
					// empty file path, error
					Dialogs.ShowError(Resource.GetString("VMConfig.HPCdrom.PathToTheISOImage"),
						Resource.GetString("VMConfig.HPCdrom.ConfigureCDROM"));
					return false;
				}

				DeviceOp op = mCE.DeviceOperation(mToken);

				// With a Nop operation the existence check is skipped and the path is accepted as
				// typed.
				if (op != DeviceOp.Nop)
				{
					DatastoreBrowserUserInterface browser = mCE.mDatastoreBrowserUI;
					bool bFileExists = false;
					
					try
					{
						Cursor = Cursors.WaitCursor;
						mDataStoreSearchCallInOperation = true;
						// The flag stays set for the whole call and is cleared in finally; an
						// exception is shown and leaves bFileExists false.
						bFileExists = browser.CheckIfFileExists(filePath, SearchFileTypes.ISO);
					}
					catch (Exception exp)
					{
						Cursor = Cursors.Default;
						Dialogs.ShowException(exp);
					}
					finally
					{
						Cursor = Cursors.Default;
						mDataStoreSearchCallInOperation = false;
					}

					// A device being removed passes even when the file is not found.
					if (!bFileExists && op != DeviceOp.Removed)
					{
						// File doesn't exist, bad input
						Dialogs.ShowError(Resource.GetString("VMConfig.HPCdrom.InvalidPathToTheISOImage"),
							Resource.GetString("VMConfig.HPCdrom.ConfigureCDROM"));
						return false;
					}
				}

				Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo backing =
					(Vmomi.Vm.Device.VirtualCdrom.IsoBackingInfo)mCdrom.Backing;

				backing.FileName = filePath;
				mCE.UpdateSummary(mToken);
			}
			else if (mRadHost.Checked && mCmbDevice.SelectedIndex < 0)
			{
				Dialogs.ShowError(Resource.GetString("CfgEdit.HPCdrom.NoDevice"),
					Resource.GetString("CfgEdit.HPCdrom.HostDevice"));
				return false;
			}
			
			// The client rule below is applied only after the base class accepts deactivation.
			bool superDeact = base.Deactivate();
			// a client device is never connected at power on
			if (superDeact && mRadClient.Checked)
			{
				mDevice.Connectable.StartConnected = false;
			}
			return superDeact;
		}
		#endregion

		#region Windows Forms/Dispose boilerplate

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPCdrom));
			mGrpBacking = new System.Windows.Forms.GroupBox();
			mLblClientText = new System.Windows.Forms.Label();
			mRadClient = new System.Windows.Forms.RadioButton();
			mRadHost = new System.Windows.Forms.RadioButton();
			mCmbDevice = new System.Windows.Forms.ComboBox();
			mRadFile = new System.Windows.Forms.RadioButton();
			mButBrowse = new System.Windows.Forms.Button();
			mTxtISO = new System.Windows.Forms.TextBox();
			mRadLegacy = new System.Windows.Forms.RadioButton();
			mChkExclusive = new System.Windows.Forms.CheckBox();
			mRadPassthrough = new System.Windows.Forms.RadioButton();
			mGrpNode = new System.Windows.Forms.GroupBox();
			mCmbIDE = new System.Windows.Forms.ComboBox();
			mCmbSCSI = new System.Windows.Forms.ComboBox();
			mRadIDE = new System.Windows.Forms.RadioButton();
			mRadSCSI = new System.Windows.Forms.RadioButton();
			comboBox2 = new System.Windows.Forms.ComboBox();
			mGrpMode = new System.Windows.Forms.GroupBox();
			mGrpConnectable.SuspendLayout();
			mGrpBacking.SuspendLayout();
			mGrpNode.SuspendLayout();
			mGrpMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// mGrpConnectable
			// 
			resources.ApplyResources(this.mGrpConnectable, "mGrpConnectable");
			// 
			// mChkStartConnected
			// 
			resources.ApplyResources(this.mChkStartConnected, "mChkStartConnected");
			// 
			// mChkConnected
			// 
			resources.ApplyResources(this.mChkConnected, "mChkConnected");
			// 
			// mGrpBacking
			// 
			this.mGrpBacking.Controls.Add(this.mLblClientText);
			this.mGrpBacking.Controls.Add(this.mRadClient);
			this.mGrpBacking.Controls.Add(this.mRadHost);
			this.mGrpBacking.Controls.Add(this.mCmbDevice);
			this.mGrpBacking.Controls.Add(this.mRadFile);
			this.mGrpBacking.Controls.Add(this.mButBrowse);
			this.mGrpBacking.Controls.Add(this.mTxtISO);
			resources.ApplyResources(this.mGrpBacking, "mGrpBacking");
			this.mGrpBacking.Name = "mGrpBacking";
			this.mGrpBacking.TabStop = false;
			// 
			// mLblClientText
			// 
			resources.ApplyResources(this.mLblClientText, "mLblClientText");
			this.mLblClientText.Name = "mLblClientText";
			// 
			// mRadClient
			// 
			this.mRadClient.Checked = true;
			resources.ApplyResources(this.mRadClient, "mRadClient");
			this.mRadClient.Name = "mRadClient";
			this.mRadClient.TabStop = true;
			this.mRadClient.CheckedChanged += new System.EventHandler(this.DeviceTypeClicked);
			// 
			// mRadHost
			// 
			resources.ApplyResources(this.mRadHost, "mRadHost");
			this.mRadHost.Name = "mRadHost";
			this.mRadHost.CheckedChanged += new System.EventHandler(this.DeviceTypeClicked);
			// 
			// mCmbDevice
			// 
			this.mCmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mCmbDevice, "mCmbDevice");
			this.mCmbDevice.Name = "mCmbDevice";
			this.mCmbDevice.SelectedIndexChanged += new System.EventHandler(this.mCmbDevice_SelectedIndexChanged);
			// 
			// mRadFile
			// 
			resources.ApplyResources(this.mRadFile, "mRadFile");
			this.mRadFile.Name = "mRadFile";
			this.mRadFile.CheckedChanged += new System.EventHandler(this.DeviceTypeClicked);
			// 
			// mButBrowse
			// 
			resources.ApplyResources(this.mButBrowse, "mButBrowse");
			this.mButBrowse.Name = "mButBrowse";
			this.mButBrowse.Click += new System.EventHandler(this.mButBrowse_Click);
			// 
			// mTxtISO
			// 
			resources.ApplyResources(this.mTxtISO, "mTxtISO");
			this.mTxtISO.Name = "mTxtISO";
			this.mTxtISO.TextChanged += new System.EventHandler(this.mTxtISO_TextChanged);
			// 
			// mRadLegacy
			// 
			resources.ApplyResources(this.mRadLegacy, "mRadLegacy");
			this.mRadLegacy.Name = "mRadLegacy";
			this.mRadLegacy.CheckedChanged += new System.EventHandler(this.EmulationTypeClicked);
			// 
			// mChkExclusive
			// 
			resources.ApplyResources(this.mChkExclusive, "mChkExclusive");
			this.mChkExclusive.Name = "mChkExclusive";
			this.mChkExclusive.CheckedChanged += new System.EventHandler(this.ExclusivityClicked);
			// 
			// mRadPassthrough
			// 
			this.mRadPassthrough.Checked = true;
			resources.ApplyResources(this.mRadPassthrough, "mRadPassthrough");
			this.mRadPassthrough.Name = "mRadPassthrough";
			this.mRadPassthrough.TabStop = true;
			this.mRadPassthrough.CheckedChanged += new System.EventHandler(this.EmulationTypeClicked);
			// 
			// mGrpNode
			// 
			this.mGrpNode.Controls.Add(this.mCmbIDE);
			this.mGrpNode.Controls.Add(this.mCmbSCSI);
			this.mGrpNode.Controls.Add(this.mRadIDE);
			this.mGrpNode.Controls.Add(this.mRadSCSI);
			resources.ApplyResources(this.mGrpNode, "mGrpNode");
			this.mGrpNode.Name = "mGrpNode";
			this.mGrpNode.TabStop = false;
			// 
			// mCmbIDE
			// 
			this.mCmbIDE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mCmbIDE, "mCmbIDE");
			this.mCmbIDE.Items.AddRange(new object[] {
            resources.GetString("mCmbIDE.Items")});
			this.mCmbIDE.Name = "mCmbIDE";
			this.mCmbIDE.SelectedIndexChanged += new System.EventHandler(this.BusNodeChanged);
			// 
			// mCmbSCSI
			// 
			this.mCmbSCSI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mCmbSCSI, "mCmbSCSI");
			this.mCmbSCSI.Items.AddRange(new object[] {
            resources.GetString("mCmbSCSI.Items")});
			this.mCmbSCSI.Name = "mCmbSCSI";
			this.mCmbSCSI.SelectedIndexChanged += new System.EventHandler(this.BusNodeChanged);
			// 
			// mRadIDE
			// 
			resources.ApplyResources(this.mRadIDE, "mRadIDE");
			this.mRadIDE.Name = "mRadIDE";
			this.mRadIDE.CheckedChanged += new System.EventHandler(this.BusTypeClicked);
			// 
			// mRadSCSI
			// 
			resources.ApplyResources(this.mRadSCSI, "mRadSCSI");
			this.mRadSCSI.Name = "mRadSCSI";
			this.mRadSCSI.CheckedChanged += new System.EventHandler(this.BusTypeClicked);
			// 
			// comboBox2
			// 
			resources.ApplyResources(this.comboBox2, "comboBox2");
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Name = "comboBox2";
			// 
			// mGrpMode
			// 
			this.mGrpMode.Controls.Add(this.mRadPassthrough);
			this.mGrpMode.Controls.Add(this.mChkExclusive);
			this.mGrpMode.Controls.Add(this.mRadLegacy);
			resources.ApplyResources(this.mGrpMode, "mGrpMode");
			this.mGrpMode.Name = "mGrpMode";
			this.mGrpMode.TabStop = false;
			// 
			// HPCdrom
			// 
			this.Controls.Add(this.mGrpNode);
			this.Controls.Add(this.mGrpMode);
			this.Controls.Add(this.mGrpBacking);
			resources.ApplyResources(this, "$this");
			this.Name = "HPCdrom";
			this.Controls.SetChildIndex(this.mGrpConnectable, 0);
			this.Controls.SetChildIndex(this.mGrpBacking, 0);
			this.Controls.SetChildIndex(this.mGrpMode, 0);
			this.Controls.SetChildIndex(this.mGrpNode, 0);
			this.mGrpConnectable.ResumeLayout(false);
			this.mGrpBacking.ResumeLayout(false);
			this.mGrpBacking.PerformLayout();
			this.mGrpNode.ResumeLayout(false);
			this.mGrpMode.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region UI callback functions

		/// <summary>
		/// The three backing radios share this handler. CheckedChanged fires on both the button
		/// being cleared and the one being checked, so acting only on the checked one gives one
		/// UpdateBacking per switch.
		/// </summary>
		private void DeviceTypeClicked(object sender, EventArgs e)
		{
			// Check is to protect against exceptions in cast to RadioButton
			if (mIsActivated)
			{
				VpxDebug.Assert(sender is RadioButton, "Device Type should be indicated by a click of a RadioButton",
					"It's expected the central point of dispatching DeviceTypeClicked to be a RadioButton" + Environment.NewLine +
					" checked change. That is because UI had 3 radio buttons in a single container." + Environment.NewLine +
					"They acted as the single point of device type selection." + Environment.NewLine +
					"If that is no longer the case, please consider updating the implementation" + Environment.NewLine +
					"of DeviceTypeClicked.");

				RadioButton rbDeviceType = sender as RadioButton;
				if(rbDeviceType.Checked)
                                  UpdateBacking();	 
			}
		}

		/// <summary>
		/// Fires for both mode radios on a switch; UpdateBacking rebuilds from the current state
		/// and replaces the backing only when the type differs.
		/// </summary>
		private void EmulationTypeClicked(object sender, EventArgs e)
		{
			if (mIsActivated)
			{
				UpdateBacking();
			}
		}

		private void ExclusivityClicked(object sender, EventArgs e)
		{
			if (mIsActivated)
			{
				// Exclusivity changes only the passthrough backing's flag, not the backing type.
				UpdateExclusivity();
			}
		}

		private void mCmbDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mIsActivated)
			{
				// Fires for code-driven selection changes too, which is why mIsActivated is
				// cleared around them.
				UpdateDeviceName();
			}
		}

		private void mButBrowse_Click(object sender, EventArgs e)
		{
			string newPath = String.Empty;
			
			// BrowseForIsoImage will change the value of newPath if a file is selected
			bool wasActionOK = mCE.mDatastoreBrowserUI.BrowseForIsoImage(ref newPath);
			if (wasActionOK)
			{
				// Setting Text also raises TextChanged, which calls UpdateBacking when activated,
				// before the explicit call below.
				mTxtISO.Text = newPath;
				UpdateBacking();
			}
		}

		/// <summary>
		/// Acts only on the checked sender and only when the SCSI radio disagrees with mIsSCSI, so
		/// the echo from the cleared radio is ignored. The device leaves the old bus manager and
		/// takes a node from the new one; if none is free it is reinstated and the radios are reset
		/// under BusTypeDontRecurse.
		/// </summary>
		private void BusTypeClicked(object sender, EventArgs e)
		{
			// Don't respond to the mRadIDE/SCSI.Checked=xxx lines below.
			if (BusTypeDontRecurse)
				return;

			if (sender is RadioButton &&
				(sender as RadioButton).Checked &&
				mRadSCSI.Checked != mIsSCSI)
			{
				BusNodeManager oldManager, newManager;

				if (mRadSCSI.Checked)
				{
					oldManager = mCE.mBmgrIDE;
					newManager = mCE.mBmgrSCSI;
				}
				else
				{
					oldManager = mCE.mBmgrSCSI;
					newManager = mCE.mBmgrIDE;
				}

				// Remove the device, its old node assignment will also disappear
				oldManager.RemoveDevice(mDevice);

				// Node selection
				if (newManager.ChooseNode(mDevice))
				{
					mIsSCSI = mRadSCSI.Checked;
				}
				else
				{
					Dialogs.ShowError(Resource.GetString("VMConfig.HPCdrom.NoFreeNodes"),
						Resource.GetString("VMConfig.HPCdrom.CDROMBusType"));
					oldManager.ReinstateDevice(mDevice);
					BusTypeDontRecurse = true;
					mRadSCSI.Checked = mIsSCSI;
					mRadIDE.Checked = !mIsSCSI;
					BusTypeDontRecurse = false;
				}

				// Runs on success and failure alike, so the combos always match mIsSCSI.
				PopulateBusNodes();

				// Mark the changes - # of CDROMs can have changed last commit
				mCE.MarkDirty(mToken);
			}
		}

		/// <summary>
		/// Uses the current bus's manager. ReallyChanged filters out selections that change
		/// nothing; a refused node refills the dropdown to undo the choice.
		/// </summary>
		private void BusNodeChanged(object sender, EventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;

			bool newNodeOk;
			BusNodeManager bmgr;

			if (mIsSCSI)
			{
				VpxDebug.Assert(cmb == mCmbSCSI);
				bmgr = mCE.mBmgrSCSI;
			}
			else
			{
				VpxDebug.Assert(cmb == mCmbIDE);
				bmgr = mCE.mBmgrIDE;
			}

			if (bmgr.ReallyChanged(cmb, mDevice))
			{
				newNodeOk = bmgr.DropdownClicked(cmb, mAllowNewSCSI, mDevice);
				if (!newNodeOk)
				{
					Dialogs.ShowError(Resource.GetString("VMConfig.HPCdrom.BusNodeOccupiedMsg"),
						Resource.GetString("VMConfig.HPCdrom.BusNodeOccupied"));
					bmgr.FillDropdown(cmb, mAllowNewSCSI, mDevice);
				}
				else
				{
					mCE.MarkDirty(mToken);
					// We might be using a new SCSI controller as a result of this change.
					mController = (Vmomi.Vm.Device.VirtualController)
						ConfigHelpers.FindDevice(mCE.OutSpec.DeviceChange, mDevice.ControllerKey).Device;
					mCE.SetPageInfo(mCE.HPHeading1, mIsSCSI, mController.BusNumber, (int)mDevice.UnitNumber, mCE.HPHeading3);
				}
			}
		}

		/// <summary>
		/// Each edit rewrites FileName through UpdateBacking; whether the file exists is checked
		/// only in Deactivate.
		/// </summary>
		private void mTxtISO_TextChanged(object sender, EventArgs e)
		{
			if (mIsActivated)
			{
				UpdateBacking();
			}
		}
		#endregion

		#region Private member variables
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.RadioButton mRadFile;
		private System.Windows.Forms.RadioButton mRadClient;
		private System.Windows.Forms.RadioButton mRadHost;
		private System.Windows.Forms.RadioButton mRadPassthrough;
		private System.Windows.Forms.RadioButton mRadLegacy;
		private System.Windows.Forms.CheckBox mChkExclusive;
		private System.Windows.Forms.RadioButton mRadSCSI;
		private System.Windows.Forms.RadioButton mRadIDE;
		private System.Windows.Forms.ComboBox mCmbSCSI;
		private System.Windows.Forms.ComboBox mCmbIDE;
		private System.Windows.Forms.TextBox mTxtISO;
		private System.Windows.Forms.Button mButBrowse;
		private System.Windows.Forms.ComboBox mCmbDevice;
		private System.Windows.Forms.GroupBox mGrpNode;
		private System.Windows.Forms.GroupBox mGrpBacking;
		private System.Windows.Forms.GroupBox mGrpMode;
		private System.Windows.Forms.Label mLblClientText;

		/// <summary>
		/// Set by ScanOptions; null means the environment offers no CD-ROM option for that bus.
		/// </summary>
		private Vmomi.Vm.Device.VirtualCdromOption mOptSCSI;
		private Vmomi.Vm.Device.VirtualCdromOption mOptIDE;
		/// <summary>
		/// Backing kinds and exclusivity offers found by ScanOptions; EnableItems and UpdateBacking
		/// read them.
		/// </summary>
		private bool supportFile;
		private bool supportPassthrough;
		private bool supportLegacy;
		private bool supportRemotePassthrough;
		private bool supportRemoteLegacy;
		private bool offerExclusive;
		private bool offerRemoteExclusive;

		private bool backingPriv;
		private bool otherPriv;
		protected static string sAutoDetect = "Auto-Detect";
		private bool mAllowNewSCSI;
		/// <summary>
		/// State of the unavailable-device entry: its combo position, the stored device name, its
		/// display text and the text the user approved.
		/// </summary>
		private int invalidCDROMIndex = -1;
		private String invalidCDROMName = String.Empty;
		private String invalidCDROMComboItemText = String.Empty;
		private String invalidCDROMComboItemApprovedText = String.Empty;
		private Vmomi.Vm.Device.VirtualCdrom mCdrom;
		private Vmomi.Vm.Device.VirtualController mController;
		private bool mIsSCSI;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True only while Deactivate waits for the datastore file check.
		/// </summary>
		private bool mDataStoreSearchCallInOperation = false;
		private static bool IsNodeResized = false;
		/// <summary>
		/// Set while BusTypeClicked resets the radios, so its own CheckedChanged events are
		/// ignored.
		/// </summary>
		private bool BusTypeDontRecurse;
		#endregion
	}
}
