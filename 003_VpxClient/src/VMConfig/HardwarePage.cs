using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VmomiDev = Vmomi.Vm.Device;
using VpxClientCommon.Util;
using VirtualInfrastructure.Utils;

namespace VpxClient.VMConfig
{
#region Base class for hardware panels
	public class HardwarePage : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		protected ConfigEditor mCE;
		protected VmomiDev.VirtualDevice mDevice;
		protected object mToken;
		protected OptionsStatus mOptionsStatus = OptionsStatus.Unscanned;
		protected bool mIsActivated;
		protected bool mAlreadyWhined = false;
		protected int    mHelpID = -1;
		protected DeviceStatus mStatus = DeviceStatus.InvalidOptions;

		protected enum OptionsStatus
		{
			Unscanned,
			Scanned,
			Invalid
		};

		/// <summary>
		/// CheckPrivileges only replaces OK, so the status set by CheckDeviceStatus always wins.
		/// Underprivileged is the one non-OK value that disables controls without showing a
		/// warning.
		/// </summary>
		protected enum DeviceStatus // Must done in order of severity
		{
			OK,
			Underprivileged,
			InvalidOptions,
			InvalidSetting,
		}

		public HardwarePage()
		{
			InitializeComponent();
			mIsActivated = false;
			mDevice = null;
		}

		public HardwarePage (ConfigEditor ce): this ()
		{
			mCE = ce;
		}

		/// <summary>
		// Returns true if the specified device should be edited in this panel.
		/// </summary>
		public virtual bool HandlesDevice (VmomiDev.VirtualDevice dev)
		{
			return false;
		}

		/// <summary>
		// Returns one of HardwareRemoveType, indicating to the host ConfigEditor 
		// what sort of remove operation this device supports.
		/// </summary>
		public virtual HardwareRemoveType RemoveType {
			get { return HardwareRemoveType.Remove; }
		}

		/// <summary>
		// Returns an appropriate new name (added, not yet committed) for a device 
		// last edited by this panel that's being added or duplicated.
		// Note that a suffix is added by the caller; ergo a name like "Abbrevated" 
		// (which is sometimes I18n-ized by getNextAvailableDeviceName()) is OK.
		/// </summary>
		public virtual string NewDeviceName (VmomiDev.VirtualDevice device)
		{
			// The assert flags a missing override in debug builds. The type name still gives
			// callers a usable base name.
			VpxDebug.Assert (false, "HardwarePage did not override NewDeviceName() for device of type " +
				device.GetType().Name);
			return device.GetType().Name;
		}
		
		/// <summary>
		// Supplies a summary string based on the object's settings, suitable for 
		// display in VM Config's Hardware panel. Should *not* return an I18n string.
		// The base implementation is good enough for 80% of the non-NIC types.
		/// </summary>
		public virtual string SummarizeDevice (VmomiDev.VirtualDevice device)
		{
			string desc = string.Empty;
			if (device != null)
			{
				if (device.Backing != null)
				{
					desc = ConfigHelpers.SummarizeDeviceBacking (device.Backing);
				}
				else
				{
					VpxDebug.Assert (false, "Backingless pages must override SummarizeDevice");
				}

				// An empty backing summary falls back to the device's own summary. A null device
				// yields an empty string.
				if (desc == string.Empty && device.DeviceInfo != null)
				{
					desc = device.DeviceInfo.Summary;
				}
			}
			else
			{
				VpxDebug.Assert(false, "Non-device pages must override SummarizeDevice()!");
			}
 
			return desc;
		}

		/// <summary>
		// Prepares to edit outSpec's device corresponding to dev. App should 
		// call an overridden version of this after running ScanOptions to initialize
		// mOptionsStatus.  The caller is expected to clear the SpecChange flag
		// if the page does not edit the spec object(s).
		/// </summary>
		public virtual void Activate (object token, VmomiDev.VirtualDevice device)
		{
			mToken = token;
			mDevice = device;

			// Options are scanned only while the status is Unscanned. A page reused for later
			// devices keeps its first scan result unless a subclass resets mOptionsStatus.
			if (mOptionsStatus == OptionsStatus.Unscanned)
			{
				mOptionsStatus = ScanOptions();
			}

			// Order matters. CheckDeviceStatus must run first because CheckPrivileges leaves any
			// non-OK status alone. MaybeDisableControls then acts on the final combined status.
			mStatus = CheckDeviceStatus();
			CheckPrivileges ();
			MaybeDisableControls();
		 	mIsActivated = true;
		}

		/// <summary>
		// Surveys the property state in the session and/or device options in 
		// terms of what controls in this panel (and possibly other panels, in 
		// which case you should set CE.NeedsOtherPages) will be valid. Returns
		// OptionsStatus indicating whether the device can safely be modified.
		// If overridden, first call the base implementation.
		/// </summary>
		protected virtual OptionsStatus ScanOptions()
		{
			return OptionsStatus.Scanned;
		}

		/// <summary>
		// Examines the object properties and options for unexpected state.
		// Only returns Failed if we're in an unworkable state. Don't
		// handle missing options that we could deal with by not editing their
		// associated controls.  Don't considered OptionsStatus in this
		// determination.
		/// </summary>
		protected virtual DeviceStatus CheckDeviceStatus()
		{
			if (mOptionsStatus == OptionsStatus.Invalid)
			{
				return DeviceStatus.InvalidOptions;
			}

			// Check presence of needed information in the device
			if (mDevice != null && mDevice.Backing == null)
			{
				Log.Trace("Device '" + mDevice.DeviceInfo.Label + "' (" + mDevice.GetType().Name + ") has no Backing.");
				return DeviceStatus.InvalidOptions;
			}

			return DeviceStatus.OK;
		}

		/// <summary>
		// Check for minimum required privileges for device edits.
		/// </summary>
		protected virtual void CheckPrivileges ()
		{
			// If we're already in a no good state, don't downgrade our status code
			if (mStatus != DeviceStatus.OK)
			{
				return;
			}

			// mCE stays null when the page is built with the parameterless constructor, so such a
			// page must not be activated.
			if (!mCE.Privileges.EditDevice)
			{
				mStatus = DeviceStatus.Underprivileged;
			}
		}

		/// <summary>
		// Explains the device-editing problem that was detected by mStatus. 
		/// </summary>
		protected void WhineAboutDevice()
		{
			// The warning is shown at most once per page instance, because nothing here resets
			// mAlreadyWhined.
			if (!mAlreadyWhined)
			{
				mAlreadyWhined = true;
				string message;
				if (mStatus == DeviceStatus.InvalidOptions)
				{
					string name;
					if (mDevice != null)
					{
						name = mDevice.GetType().Name;
					}
					else
					{
						// We assume the page class has the same name as the device type
						name = this.GetType().Name;
					}

					message = string.Format (VpxClient.Common.Localization.Resource.GetString (
						"VMConfig.HardwarePage.InternalProblem"), name);
				}
				else
				{
					string name;

					if (mDevice != null && mDevice.DeviceInfo != null && mDevice.DeviceInfo.Label != string.Empty)
					{
						name = mDevice.DeviceInfo.Label;
					}
					else if (mDevice != null)
					{
						name = mDevice.GetType().Name;
					}
					else
					{
						// We assume the page class has the same name as the device type
						name = this.GetType().Name;
					}

					message = string.Format (VpxClient.Common.Localization.Resource.GetString (
						"VMConfig.HardwarePage.InformationForDevice"), name);
				}

				Dialogs.ShowWarning (
					message,
					VpxClient.Common.Localization.Resource.GetString ("VMConfig.HardwarePage.UneditableDevice"),
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1
				);
			}
		}

		/// <summary>
		// Disables controls if editing is not allowed
		/// </summary>
		protected virtual void MaybeDisableControls ()
		{
			// We want everything to soft-disable, rather than going away, so that
			// all devices look roughly equal. If they didn't, you'd get greatly
			// different sizing and layout behavior.
			bool softDisable = false;

			// First, check device state-related blah
			if (mStatus == DeviceStatus.Underprivileged)
			{
				// Unprivileged users also see read-only interface
				softDisable = true;
			}
			else if (mStatus != DeviceStatus.OK)
			{
				WhineAboutDevice();

				softDisable = true;
			}

			// Now, VM power state checks
			if (mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOff)
			{
				softDisable = true;
			}
 
			// Finally, act on our decisions
			if (softDisable)
			{
				// Only direct children are switched off; nested controls are disabled through
				// their container. Nothing here re-enables them, so a page that is later allowed
				// to edit must do that itself.
				foreach (Control c in Controls)
				{
					c.Enabled = false;
				}
			}
		}

		/// <summary>
		// Called whenever the user clicks away from the tab. This is the time to 
		// force text fields to commit.
		// The return value of false means that CE will not permit the switch, as it
		// would for instance at a validation error.
		/// </summary>
		public virtual bool Deactivate()
		{
			return true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HardwarePage));
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
			this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
			this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
			this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
			this.Enabled = (bool)(resources.GetObject("$this.Enabled"));
			this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
			this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
			this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
			this.Name = "HardwarePage";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
			this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));

		}
		#endregion

		/// <summary>
		// Returns this page's help ID, or the editor's if the page has none installed (-1).
		/// </summary>
		public virtual int GetHelpID()
		{
			// -1 means this page has installed no help ID of its own.
			if (mHelpID == -1)
			{
				return mCE.GetHelpID();
			}
			else
			{
				return mHelpID;
			}
		}

	}
#endregion

#region Default Hardware Page
	public partial class DefaultHardwarePage : HardwarePage
	{
		private System.Windows.Forms.Label slblNoControls;
		private System.ComponentModel.Container components = null;

		public DefaultHardwarePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public DefaultHardwarePage (ConfigEditor ce): base (ce)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override bool HandlesDevice (VmomiDev.VirtualDevice dev)
		{
			// Accepts every device, so this page can stand in for any type lacking a dedicated
			// panel.
			return true;
		}

		/// <summary>
		// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void Activate (object token, VmomiDev.VirtualDevice device)
		{
			base.Activate (token, device);

			// The controller is looked up among the pending device changes, not the live VM. It
			// must be there and must be a VirtualController, or the cast fails.
			if (mDevice.ControllerKey != null)
			{
				VmomiDev.VirtualDeviceSpec ctlrSpec = ConfigHelpers.FindDevice (mCE.OutSpec.DeviceChange, (int) mDevice.ControllerKey);
				VpxDebug.Assert (ctlrSpec != null);
				VmomiDev.VirtualController ctlr = (VmomiDev.VirtualController) ctlrSpec.Device;
				mCE.SetPageInfo (string.Empty, ctlr is VmomiDev.VirtualSCSIController, ctlr.BusNumber, (int) device.UnitNumber, device.GetType().Name);
			} else {
				mCE.SetPageInfo (string.Empty, "(No Bus Node)", device.GetType().Name);
			}
		}

		public override bool Deactivate()
		{
			return base.Deactivate();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DefaultHardwarePage));
			this.slblNoControls = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// slblNoControls
			// 
			this.slblNoControls.AccessibleDescription = resources.GetString("slblNoControls.AccessibleDescription");
			this.slblNoControls.AccessibleName = resources.GetString("slblNoControls.AccessibleName");
			this.slblNoControls.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("slblNoControls.Anchor")));
			this.slblNoControls.AutoSize = ((bool)(resources.GetObject("slblNoControls.AutoSize")));
			this.slblNoControls.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("slblNoControls.Dock")));
			this.slblNoControls.Enabled = ((bool)(resources.GetObject("slblNoControls.Enabled")));
			this.slblNoControls.Font = ((System.Drawing.Font)(resources.GetObject("slblNoControls.Font")));
			this.slblNoControls.Image = ((System.Drawing.Image)(resources.GetObject("slblNoControls.Image")));
			this.slblNoControls.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("slblNoControls.ImageAlign")));
			this.slblNoControls.ImageIndex = ((int)(resources.GetObject("slblNoControls.ImageIndex")));
			this.slblNoControls.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("slblNoControls.ImeMode")));
			this.slblNoControls.Location = ((System.Drawing.Point)(resources.GetObject("slblNoControls.Location")));
			this.slblNoControls.Name = "slblNoControls";
			this.slblNoControls.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("slblNoControls.RightToLeft")));
			this.slblNoControls.Size = ((System.Drawing.Size)(resources.GetObject("slblNoControls.Size")));
			this.slblNoControls.TabIndex = ((int)(resources.GetObject("slblNoControls.TabIndex")));
			this.slblNoControls.Text = resources.GetString("slblNoControls.Text");
			this.slblNoControls.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("slblNoControls.TextAlign")));
			this.slblNoControls.Visible = ((bool)(resources.GetObject("slblNoControls.Visible")));
			// 
			// $this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
			this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.slblNoControls);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DefaultHardwarePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
			this.ResumeLayout(false);

		}
		#endregion
	}
#endregion

/// <summary>
/// Object pushed into the ClientTag field of each Device[Spec]. This keeps the 
/// total number of bits of state in a single place, and makes it easier to 
/// diagnose host<->UI device matching behaviors, and to log data. It's also 
/// easier to fix problems with it.
/// </summary>
	public class DeviceTagObject
	{
		public DeviceOp op;
		public DeviceOp oldOp;
		public VmomiDev.VirtualDeviceSpec partner;
		public string label;

		// This device is for new or cloned:
		public VmomiDev.VirtualDevice original;

		/// <summary>
		/// replaces must be non-null. The new tag points back at the spec it replaces, and
		/// MarkReplaced points the old spec at this one, making a two-way pair.
		/// </summary>
		public DeviceTagObject (VmomiDev.VirtualDeviceSpec replaces)
			: this (null, DeviceOp.Replacement, replaces, string.Empty)
		{
			DeviceTagObject tag = replaces.ClientTag as DeviceTagObject;
			if (tag != null)
			{
				// The replacement keeps the label the replaced device carried in the UI. If the
				// replaced spec has no DeviceTagObject, the label stays empty.
				if (tag.label != string.Empty)
				{
					label = tag.label;
				}
				else
				{
					VpxDebug.Assert (replaces.Device.DeviceInfo != null, "Replaced device has no DeviceInfo");
					VpxDebug.Assert (replaces.Device.DeviceInfo.Label != string.Empty, "Replaced device has an empty name");
					if (replaces.Device.DeviceInfo != null)
					{
						label = replaces.Device.DeviceInfo.Label;
					}
				}
			}
		}
		
		// This device is for new:
		public DeviceTagObject (DeviceOp initialOp, string lab)
			: this (null, initialOp, null, lab)
		{
		}

		// These devices don't require any special handling of the label:
		public DeviceTagObject (VmomiDev.VirtualDevice orig)
			: this (orig, DeviceOp.Nop, null, string.Empty)
		{
		}
		public DeviceTagObject (VmomiDev.VirtualDevice orig, DeviceOp op)
			: this (orig, op, null, string.Empty)
		{
		}

		protected DeviceTagObject (VmomiDev.VirtualDevice orig, DeviceOp initialOp,
			VmomiDev.VirtualDeviceSpec pard, string lab)
		{
			original = orig;
			op = initialOp;
			oldOp = DeviceOp.Nop;

			partner = pard;
			label = lab;
		}

		// Returns false, logging the details, if the object is in an invalid or
		// inconsistent state.
		public bool SanityCheck (VmomiDev.VirtualDeviceSpec owner)
		{
			if (owner == null)
			{
				Log.Trace ("ConfigEditor: DeviceTagObject.SanityCheck: owner is null");
				return false;
			}

			// This is a reference comparison, since DeviceTagObject does not overload !=. A copied
			// tag with equal fields still fails.
			if (owner.ClientTag as DeviceTagObject != this)
			{
				Log.Trace ("ConfigEditor: DeviceTagObject.SanityCheck: owner's ClientTag is not this object");
				return false;
			}

			bool ok = false;
			// Any single entry in validsets is enough. For example, Edited with edit and a replace
			// file operation passes, but Removed with remove and a create file operation fails.
			foreach (ValidSet vs in validsets)
			{
				if (vs.Matches (op, owner.Operation_, owner.FileOperation_))
				{
					ok = true;
					break;
				}
			}

			if (!ok)
			{
				Log.Trace ("ConfigEditor: DeviceTagObject.SanityCheck failure:");
				Log.Trace ("   Extended op = " + Enum.GetName (typeof (DeviceOp), op));
				if (owner.Operation_ == null)
				{
					Log.Trace ("   VMODL op = null");
				} else {
					VmomiDev.VirtualDeviceSpec.Operation vmodlop = (VmomiDev.VirtualDeviceSpec.Operation) owner.Operation_;
					Log.Trace ("   VMODL op = " + Enum.GetName (typeof (VmomiDev.VirtualDeviceSpec.Operation), vmodlop));
				}
				if (owner.FileOperation_ == null)
				{
					Log.Trace ("   fileop = null");
				} else {
					Log.Trace ("   fileop = " + ConfigHelpers.StringifyEnum ((VmomiDev.VirtualDeviceSpec.FileOperation) owner.FileOperation_));
				}
			}

			return ok;
		}

		// Call this once upon Accept(), to move us from Extended DeviceOp's to the
		// VMODL-standard operation.
		public void UpdateVMODLOp (VmomiDev.VirtualDeviceSpec spec)
		{
			VpxDebug.Assert (ReferenceEquals (spec.ClientTag, this));
			// A replacement is sent to the host as two changes: remove on the replaced spec and
			// add on its partner. A DeviceOp not listed here leaves Operation_ as it was.
			switch (op)
			{
				case DeviceOp.Nop:
					spec.Operation_ = null;
					break;
				case DeviceOp.Added:
					spec.Operation_ = VmomiDev.VirtualDeviceSpec.Operation.add;
					break;
				case DeviceOp.Edited:
					spec.Operation_ = VmomiDev.VirtualDeviceSpec.Operation.edit;
					break;
				case DeviceOp.Removed:
					spec.Operation_ = VmomiDev.VirtualDeviceSpec.Operation.remove;
					break;
				case DeviceOp.Replaced:
					spec.Operation_ = VmomiDev.VirtualDeviceSpec.Operation.remove;
					break;
					case DeviceOp.Replacement:
					spec.Operation_ = VmomiDev.VirtualDeviceSpec.Operation.add;
					break;
			}
		}

		// The following are helper methods, ensuring that DeviceOp and the partner
		// object are always kept consistent.

		// Will leave state unchanged unless the DeviceOp is Nop. If it is, it 
		// changes it to Edited.
		public void MarkDirty ()
		{
			// Added, Replacement and Edited stay as they are, so marking dirty is idempotent and
			// never turns an add into an edit.
			if (op == DeviceOp.Nop)
			{
				op = DeviceOp.Edited;
				oldOp = DeviceOp.Nop;
			}
			else if (op == DeviceOp.Removed || op == DeviceOp.Replaced)
			{
				VpxDebug.Assert (false, "Tried to mark a removed/replaced device dirty");
			}
		}

		// Asserts for added, replacement and replaced devices. Otherwise the
		// device's DeviceOp changes to Removed, and we record the earlier DeviceOp.
		public void MarkRemoved ()
		{
			if (op == DeviceOp.Added || op == DeviceOp.Replacement)
			{
				VpxDebug.Assert (false, "Attempting to remove an added/replacement device");
			}
			else if (op == DeviceOp.Replaced)
			{
				VpxDebug.Assert (false, "Attempting to remove a replaced device");
			}
			else if (op != DeviceOp.Removed)
			{
				oldOp = op;
				op = DeviceOp.Removed;
			}
		}

		// Causes the op to revert to what it was before marking removed, then Nop
		// oldOp.
		public void MarkReinstated ()
		{
			if (op != DeviceOp.Removed && op != DeviceOp.Replaced)
			{
				VpxDebug.Assert (false, "Attempt to reinstate a device that's not removed");
			}
			else
			{
				// oldOp can only legitimately be Nop or Edited here. An unexpected value is forced
				// to Edited, so any pending change is still sent rather than dropped.
				if (oldOp != DeviceOp.Edited && oldOp != DeviceOp.Nop)
				{
					VpxDebug.Assert (false, "Removed device has invalid old DeviceOp");
					oldOp = DeviceOp.Edited;
				}
				
				// For a replaced device oldOp is always Nop (see MarkReplaced), so reinstating it
				// yields Nop and loses any earlier edit.
				op = oldOp;
				oldOp = DeviceOp.Nop;
			}
		}

		// Turn the current device into an ex-device, by removing it.
		public void MarkReplaced (VmomiDev.VirtualDeviceSpec rep)
		{
			op = DeviceOp.Replaced;
			// Any earlier edit is discarded: once reinstated, a replaced device goes back to Nop,
			// not Edited.
			oldOp = DeviceOp.Nop;	// Ignore what came before
			partner = rep;
		}
		
		// Checks that a replaced device still has its partner.
		public void MarkUnreplaced()
		{
			// This changes no state. It only checks that the partner link set by MarkReplaced is
			// still present.
			if (op == DeviceOp.Replaced)
			{
				VpxDebug.Assert (partner != null);
			}
			else
			{
				VpxDebug.Assert (false, "Tried to un-replace a non-replaced device!");
			}
		}

		
		private struct ValidSet
		{
			private DeviceOp devop;
			private VmomiDev.VirtualDeviceSpec.OperationOptional vmodlop;
			private VmomiDev.VirtualDeviceSpec.FileOperationOptional fileop;

			public ValidSet (DeviceOp d, VmomiDev.VirtualDeviceSpec.OperationOptional v, VmomiDev.VirtualDeviceSpec.FileOperationOptional f)
			{
				devop = d;

				// Make sure we store a reference to the *same* null singleton as our users 
				// supply. That would be destroyed by the implicit boxing due to enum
				// conversion.
				vmodlop = v;
				fileop = f;
			}

			public bool Matches (DeviceOp d, VmomiDev.VirtualDeviceSpec.OperationOptional v, VmomiDev.VirtualDeviceSpec.FileOperationOptional f)
			{
				if (d != devop)
				{
					return false;
				}

				// A null on either side matches only a null on the other. A present value needs an
				// equal present value; the casts compare the underlying enum values.
				if (v != null)
				{
					if (vmodlop == null)
					{
						return false;
					}

					// Cheap but gets the job done
					if ((VmomiDev.VirtualDeviceSpec.Operation) vmodlop != (VmomiDev.VirtualDeviceSpec.Operation) v)
					{
						return false;
					}
				}
				else
				{
					if (vmodlop != null)
					{
						return false;
					}
				}

				if (f != null)
				{
					if (fileop == null)
					{
						return false;
					}

					// Cheap but gets the job done
					if ((VmomiDev.VirtualDeviceSpec.FileOperation) fileop != (VmomiDev.VirtualDeviceSpec.FileOperation) f)
					{
						return false;
					}
				}
				else
				{
					if (fileop != null)
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Each DeviceOp lists every operation and file-operation pair SanityCheck accepts.
		/// Replaced and Replacement allow no file operation at all.
		/// </summary>
		private ValidSet[] validsets = {
		   new ValidSet (DeviceOp.Nop,                 null, null),
		   new ValidSet (DeviceOp.Added,      VmomiDev.VirtualDeviceSpec.Operation.add, null),
		   new ValidSet (DeviceOp.Added,      VmomiDev.VirtualDeviceSpec.Operation.add, VmomiDev.VirtualDeviceSpec.FileOperation.create),
		   new ValidSet (DeviceOp.Edited,     VmomiDev.VirtualDeviceSpec.Operation.edit, null),
		   new ValidSet (DeviceOp.Edited,     VmomiDev.VirtualDeviceSpec.Operation.edit, VmomiDev.VirtualDeviceSpec.FileOperation.create),
		   new ValidSet (DeviceOp.Edited,     VmomiDev.VirtualDeviceSpec.Operation.edit, VmomiDev.VirtualDeviceSpec.FileOperation.replace),
		   new ValidSet (DeviceOp.Removed,    VmomiDev.VirtualDeviceSpec.Operation.remove, null),
		   new ValidSet (DeviceOp.Removed,    VmomiDev.VirtualDeviceSpec.Operation.remove, VmomiDev.VirtualDeviceSpec.FileOperation.destroy),
		   new ValidSet (DeviceOp.Replaced,   VmomiDev.VirtualDeviceSpec.Operation.remove, null),
		   new ValidSet (DeviceOp.Replacement,VmomiDev.VirtualDeviceSpec.Operation.add, null)
		};
	}

}
