/*
 * Edits a virtual parallel port in the VM configuration editor, letting the user back it with a
 * host parallel device or an output file. ScanOptions records which backing kinds the environment
 * offers, CheckDeviceStatus flags a device whose current backing is not among them, and Activate
 * fills the controls from the device's backing. While the page is active, switching the radio
 * buttons replaces the backing object through UpdateBacking, and Deactivate writes the typed file
 * or device name into that backing. The mIsActivated flag keeps handlers fired during Activate
 * from marking the device dirty or swapping its backing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Vmomi;
using Vmomi.Vm;
using Vmomi.Vm.Device;

namespace VpxClient.VMConfig {
	public class HPParallel : HPRemovableDevice {
		RadioButton mUsePhyDr;
		Button mBrowseBtn;

		public HPParallel() {
			InitializeComponent();
		}

		public HPParallel(ConfigEditor ce) : base(ce) {
			InitializeComponent();

			mHelpID = 1093;
		}

		override public bool HandlesDevice(VirtualDevice dev) {
			return (dev is VirtualParallelPort);
		}

		override public string NewDeviceName(VirtualDevice device) {
			return Resource.GetString("CfgEdit.HPParallel.NewLabel");
		}

		#region UI Stuff

		ComboBox mDeviceCombo;
		GroupBox mConnGroup;
		RadioButton mOutfile;
		TextBox mOutLoc;
		System.ComponentModel.IContainer components;

		#endregion UI Stuff

		#region State

		// state
		VirtualParallelPortOption mOption;
		/// <summary>
		/// Backing options cached by ScanOptions; a null here means the environment offers no such
		/// backing, and Activate then disables the matching radio button.
		/// </summary>
		VirtualParallelPortOption.DeviceBackingOption mOptDev;
		VirtualParallelPortOption.FileBackingOption mOptFile;

		#endregion State

		/// <summary>
		/// Clears the cached options first so a rescan never keeps stale values; if several
		/// parallel port options appear, the last one found overwrites the earlier ones. Returns
		/// Invalid when no parallel port option exists, otherwise defers to the base check.
		/// </summary>
		protected override HardwarePage.OptionsStatus ScanOptions() {
			mOption = null;
			mOptFile = null;
			mOptDev = null;

			foreach (VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption) {
				if (option is VirtualParallelPortOption) {
					mOption = (VirtualParallelPortOption)option;
					foreach (VirtualDeviceOption.BackingOption opt in option.BackingOption_) {
						if (opt is VirtualParallelPortOption.FileBackingOption) {
							mOptFile = (VirtualParallelPortOption.FileBackingOption)opt;
						} else if (opt is VirtualParallelPortOption.DeviceBackingOption) {
							mOptDev = (VirtualParallelPortOption.DeviceBackingOption)opt;
						}
					}
				}
			}

			if (mOption == null) {
				Log.Trace("Parallel: No Option found");
				return HardwarePage.OptionsStatus.Invalid;
			}

			return base.ScanOptions();
		}

		/// <summary>
		/// Reads the options cached by ScanOptions: a file or device backing with no matching
		/// option yields InvalidSetting, and any other backing falls through to the base check.
		/// </summary>
		protected override HardwarePage.DeviceStatus CheckDeviceStatus() {
			VirtualDevice.BackingInfo bki = mDevice.Backing;
			if (bki is VirtualParallelPort.FileBackingInfo && mOptFile == null) {
				Log.Trace("Parallel: VM has file backing but environment doesn't support it.");
				return HardwarePage.DeviceStatus.InvalidSetting;
			}
			if (bki is VirtualParallelPort.DeviceBackingInfo && mOptDev == null) {
				Log.Trace("Parallel: VM has device backing but environment doesn't support it.");
				return HardwarePage.DeviceStatus.InvalidSetting;
			}
			return base.CheckDeviceStatus();
		}

		override public void Activate(object token, VirtualDevice device) {
			base.Activate(token, device);
			// Cleared while the controls are filled below, because setting Checked and Text fires
			// OnTypeChanged and OnTextTouched; those handlers skip dirtying and backing changes
			// until the flag is set again at the end.
			mIsActivated = false;

			Align(mConnGroup);

			// Disable file mode if VM parallel option has no FileBackingOption
			if (mOptFile == null) {
				mOutfile.Enabled = false;
			}
			// Disable physical device mode if VM parallel option has no DeviceBackingOption
			if (mOptDev == null) {
				mUsePhyDr.Enabled = false;
			}

			// Physical device names
			mDeviceCombo.Items.Clear();
			// Extract valid parallel ports from the config target
			foreach (ParallelInfo info in mCE.Target.Parallel) {
				mDeviceCombo.Items.Add(info.Name);
			}
			// Preselects the first host port so the combo is not blank; with no host ports the
			// physical option cannot be chosen.
			if (mDeviceCombo.Items.Count > 0) {
				mDeviceCombo.SelectedIndex = 0;
			} else {
				mUsePhyDr.Enabled = false; // disable physical device option if no valid device
			}

			// Set the values for the radio buttons
			if ((mDevice.Backing) is VirtualParallelPort.DeviceBackingInfo) {
				VirtualParallelPort.DeviceBackingInfo dbki = (VirtualParallelPort.DeviceBackingInfo)(mDevice.Backing);
				mUsePhyDr.Checked = true;
				mDeviceCombo.Text = dbki.DeviceName;
			}
			else if ((mDevice.Backing) is VirtualParallelPort.FileBackingInfo) {
				mOutfile.Checked = true;
				VirtualParallelPort.FileBackingInfo fbki = (VirtualParallelPort.FileBackingInfo)(mDevice.Backing);
				mOutLoc.Text = fbki.FileName;
			}
			
			mCE.SetPageInfo(string.Empty, string.Empty);		// being lazy...
			mIsActivated = true;
		}

		/// <summary>
		/// Replaces the backing object only when the chosen mode differs from the current one, so
		/// re-checking the same mode does nothing; the new backing takes its name, trimmed, from
		/// the combo or the path box.
		/// </summary>
		protected void UpdateBacking() {
			bool wasPhy = mDevice.Backing is VirtualParallelPort.DeviceBackingInfo;
			bool wantPhy = mUsePhyDr.Checked;
			if (wantPhy && !wasPhy) {
				// Convert to a physical device
				VirtualParallelPort.DeviceBackingInfo dbki = VirtualParallelPort.DeviceBackingInfo.NewInstance();
				dbki.DeviceName = mDeviceCombo.Text.Trim();
				mDevice.Backing = dbki;
				mCE.MarkDirty(mToken);
				mCE.UpdateSummary(mToken);
			} else if (!wantPhy && wasPhy) {
				// Convert to file backing
				VirtualParallelPort.FileBackingInfo fbki = VirtualParallelPort.FileBackingInfo.NewInstance();
				fbki.FileName = mOutLoc.Text.Trim();
				mDevice.Backing = fbki;
				mCE.MarkDirty(mToken);
				mCE.UpdateSummary(mToken);
			}
		}

		/// <summary>
		/// Returns false, keeping the page open, when file mode is chosen with an empty or
		/// whitespace-only path. The file branch casts the backing directly, so it relies on
		/// UpdateBacking having already given the device a file backing.
		/// </summary>
		override public bool Deactivate() {
			if (mOutfile.Checked) {
				string name = mOutLoc.Text.Trim();
				if (name == string.Empty) {
					Dialogs.ShowError(Resource.GetString("VMConfig.HPParallel.NameOfTheOutputFile"),
						Resource.GetString("VMConfig.HPParallel.UseOutputFile"));
					return false;
				}
				VirtualParallelPort.FileBackingInfo fbki = (VirtualParallelPort.FileBackingInfo)mDevice.Backing;
				fbki.FileName = name;
				mCE.UpdateSummary(mToken);
			} else if (mUsePhyDr.Checked) {
				string name = this.mDeviceCombo.Text.Trim();
				VirtualParallelPort.DeviceBackingInfo vdbi = mDevice.Backing as VirtualParallelPort.DeviceBackingInfo;
				VpxDebug.Assert(vdbi != null);
				vdbi.DeviceName = name;
				mCE.UpdateSummary(mToken);
			}
			return base.Deactivate();
		}

		/// <summary>
		/// The path box and browse button are enabled only in file mode, the browse button also
		/// needing the datastore browse privilege; the device combo is enabled only in physical
		/// mode.
		/// </summary>
		protected void AbleItems() {
			bool isPhy = mUsePhyDr.Checked;
			mBrowseBtn.Enabled = (!isPhy && mCE.Privileges.BrowseDatastores);
			mOutLoc.Enabled = !isPhy;
			mDeviceCombo.Enabled = isPhy;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPParallel));
			this.mConnGroup = new System.Windows.Forms.GroupBox();
			this.mOutfile = new System.Windows.Forms.RadioButton();
			this.mDeviceCombo = new System.Windows.Forms.ComboBox();
			this.mBrowseBtn = new System.Windows.Forms.Button();
			this.mOutLoc = new System.Windows.Forms.TextBox();
			this.mUsePhyDr = new System.Windows.Forms.RadioButton();
			this.mGrpConnectable.SuspendLayout();
			this.mConnGroup.SuspendLayout();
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
			// mConnGroup
			// 
			this.mConnGroup.Controls.Add(this.mOutfile);
			this.mConnGroup.Controls.Add(this.mDeviceCombo);
			this.mConnGroup.Controls.Add(this.mBrowseBtn);
			this.mConnGroup.Controls.Add(this.mOutLoc);
			this.mConnGroup.Controls.Add(this.mUsePhyDr);
			resources.ApplyResources(this.mConnGroup, "mConnGroup");
			this.mConnGroup.Name = "mConnGroup";
			this.mConnGroup.TabStop = false;
			// 
			// mOutfile
			// 
			resources.ApplyResources(this.mOutfile, "mOutfile");
			this.mOutfile.Name = "mOutfile";
			this.mOutfile.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
			// 
			// mDeviceCombo
			// 
			this.mDeviceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mDeviceCombo, "mDeviceCombo");
			this.mDeviceCombo.Name = "mDeviceCombo";
			this.mDeviceCombo.SelectedIndexChanged += new System.EventHandler(this.OnTextTouched);
			this.mDeviceCombo.TextChanged += new System.EventHandler(this.OnTextTouched);
			// 
			// mBrowseBtn
			// 
			resources.ApplyResources(this.mBrowseBtn, "mBrowseBtn");
			this.mBrowseBtn.Name = "mBrowseBtn";
			this.mBrowseBtn.Click += new System.EventHandler(this.mBrowseBtn_Click);
			// 
			// mOutLoc
			// 
			resources.ApplyResources(this.mOutLoc, "mOutLoc");
			this.mOutLoc.Name = "mOutLoc";
			this.mOutLoc.TextChanged += new System.EventHandler(this.OnTextTouched);
			// 
			// mUsePhyDr
			// 
			this.mUsePhyDr.Checked = true;
			resources.ApplyResources(this.mUsePhyDr, "mUsePhyDr");
			this.mUsePhyDr.Name = "mUsePhyDr";
			this.mUsePhyDr.TabStop = true;
			this.mUsePhyDr.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
			// 
			// HPParallel
			// 
			this.Controls.Add(this.mConnGroup);
			resources.ApplyResources(this, "$this");
			this.Name = "HPParallel";
			this.Controls.SetChildIndex(this.mGrpConnectable, 0);
			this.Controls.SetChildIndex(this.mConnGroup, 0);
			this.mGrpConnectable.ResumeLayout(false);
			this.mConnGroup.ResumeLayout(false);
			this.mConnGroup.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Keeps the current path when the browser returns false; otherwise setting mOutLoc.Text
		/// fires OnTextTouched, which marks the device dirty.
		/// </summary>
		private void mBrowseBtn_Click(object sender, EventArgs e) {
			string value = string.Empty;
			bool rc = mCE.mDatastoreBrowserUI.BrowseForExistingOrNewFile(ref value);
			if (rc == false) {
				return;
			}
			mOutLoc.Text = value;
		}

		#region Event Handlers

		/// <summary>
		/// AbleItems runs even before activation so control enabling follows the radio buttons
		/// during setup. One toggle raises CheckedChanged on both buttons; the second UpdateBacking
		/// call finds the backing already matches and does nothing.
		/// </summary>
		private void OnTypeChanged(object sender, EventArgs e) {
			AbleItems();

			if (!mIsActivated) {
				return;
			}

			UpdateBacking();
		}

		/// <summary>
		/// Text edits only mark the device dirty; the name itself is copied into the backing in
		/// Deactivate.
		/// </summary>
		private void OnTextTouched(object sender, EventArgs e) {
			if (!mIsActivated) {
				return;
			}
			mCE.MarkDirty(mToken);
		}

		#endregion Event Handlers
	}
}
