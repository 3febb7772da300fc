/*
 * Shows a device that the configuration editor has marked as removed or replaced, in place of an
 * editable page. Activate reads the DeviceTagObject on the device's spec to pick the label texts.
 * For a removal of type RemoveDelete whose backing ConfigHelpers reports deletable, it shows a
 * choice between removing the device and deleting its backing, preset from the editor's current
 * file operation. Changing that choice calls MarkToDelete or MarkToRemove on the editor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Vmomi.Vm.Device;

namespace VpxClient.VMConfig {
	public class HPRemoved : HardwarePage {

		public HPRemoved() {
			InitializeComponent();
		}

		public HPRemoved(ConfigEditor ce) : base(ce) {
			InitializeComponent();
		}

		/// <summary>
		/// Claims no device type at all.
		/// </summary>
		override public bool HandlesDevice(VirtualDevice dev) {
			return false;
		}

		public override string SummarizeDevice(VirtualDevice device) {
			VpxDebug.Assert(false, "Should never call SummarizeDevice on a removed/replaced device");
			return base.SummarizeDevice(device);
		}

		protected override HardwarePage.DeviceStatus CheckDeviceStatus() {
			return HardwarePage.DeviceStatus.OK;	// never report an error, after all, we're deleting it
		}

		override public void Activate(object token, VirtualDevice device) {
			base.Activate(token, device);

			VirtualDeviceSpec spec = ConfigEditor.GetUnderlyingSpec(token);
			VpxDebug.Assert(spec != null);
			DeviceTagObject dtag = spec.ClientTag as DeviceTagObject;
			VpxDebug.Assert(dtag != null);

			// Replaced devices never show the removal choice; the summary is refreshed and
			// Activate returns early.
			if (dtag.op == DeviceOp.Replaced) {
				label1.Text = Resource.GetString("CfgEdit.HPRemoved.Replaced");
				label2.Text = Resource.GetString("CfgEdit.HPRemoved.Replaced2");
				grpRemovalOps.Visible = false;
				mCE.UpdateSummary(mToken);
				mCE.SetPageInfo(string.Empty, string.Empty);		// being lazy...
				return;
			}
			VpxDebug.Assert(dtag.op == DeviceOp.Removed);

			label1.Text = Resource.GetString("CfgEdit.HPRemoved.Removed");
			label2.Text = Resource.GetString("CfgEdit.HPRemoved.Removed2");

			HardwareRemoveType rt = ConfigEditor.RemoveTypeOf(token);
			VpxDebug.Assert(rt != HardwareRemoveType.None);
			// The delete-or-remove choice appears only for RemoveDelete and only when the backing
			// is deletable, such as a RemoveDelete on a device whose backing is not deletable,
			// which hides the group.
			grpRemovalOps.Visible = (rt == HardwareRemoveType.RemoveDelete) && (ConfigHelpers.BackingIsDeletable(spec.Device.Backing));

			if (grpRemovalOps.Visible) {
				VirtualDeviceSpec.FileOperation? fileOp = mCE.FileOperationOf(mToken);
				// note default is "remove" (but it should not matter)
				if (fileOp == VirtualDeviceSpec.FileOperation.destroy) {
					radDelete.Checked = true;
					mCE.UpdateSummary(mToken);
				} else {
					radRemove.Checked = true;
					mCE.UpdateSummary(mToken);
				}
			} else {
				mCE.UpdateSummary(mToken);
			}

			mCE.SetPageInfo(string.Empty, string.Empty);		// being lazy...
		}

		#region UI Stuff

		private IContainer components;
		private Label label1;
		private GroupBox grpRemovalOps;
		private RadioButton radDelete;
		private RadioButton radRemove;
		private Label label2;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}




		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPRemoved));
			this.grpRemovalOps = new System.Windows.Forms.GroupBox();
			this.radDelete = new System.Windows.Forms.RadioButton();
			this.radRemove = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.grpRemovalOps.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRemovalOps
			// 
			this.grpRemovalOps.Controls.Add(this.radDelete);
			this.grpRemovalOps.Controls.Add(this.radRemove);
			resources.ApplyResources(this.grpRemovalOps, "grpRemovalOps");
			this.grpRemovalOps.Name = "grpRemovalOps";
			this.grpRemovalOps.TabStop = false;
			// 
			// radDelete
			// 
			resources.ApplyResources(this.radDelete, "radDelete");
			this.radDelete.Name = "radDelete";
			this.radDelete.CheckedChanged += new System.EventHandler(this.OnOpChanged);
			// 
			// radRemove
			// 
			this.radRemove.Checked = true;
			resources.ApplyResources(this.radRemove, "radRemove");
			this.radRemove.Name = "radRemove";
			this.radRemove.TabStop = true;
			this.radRemove.CheckedChanged += new System.EventHandler(this.OnOpChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// HPRemoved
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grpRemovalOps);
			resources.ApplyResources(this, "$this");
			this.Name = "HPRemoved";
			this.grpRemovalOps.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion UI Stuff


		#region Event Handlers

		/// <summary>
		/// Does nothing before activation. Afterwards it asks the editor to delete or only remove
		/// the device according to radDelete; since one toggle fires both buttons, the same mark
		/// can be sent twice.
		/// </summary>
		private void OnOpChanged(object sender, EventArgs e) {
			if (!mIsActivated) {
				return;
			}
			if (radDelete.Checked) {
				mCE.MarkToDelete(mToken);
			} else {
				mCE.MarkToRemove(mToken);
			}
			return;
		}

		#endregion

	}
}
