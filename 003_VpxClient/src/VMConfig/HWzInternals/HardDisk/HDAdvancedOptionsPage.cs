/*
 * A wizard page for a new disk's advanced options: the disk mode and the virtual device node. On
 * load it sets a context id only when the owning wizard is an NWz. It then checks node
 * availability on the shared DiskBuilder, attaches the node control to that builder and writes
 * every disk mode change into DiskBuilder.DiskMode. Each activation first disables Next, then
 * decides whether the disk mode control is shown. Next is re-enabled only when a virtual node is
 * selected, which is the same test ValidateData fails on.
 */
using System;
using System.Windows.Forms;

using Vmomi.Vm.Device; // VirtualDiskOption

using VpxClient.Common.Localization;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
	internal class HDAdvancedOptionsPage : VirtualDiskBasePage
	{
		private Label mStaticPageTitle;

		private DiskModeControl mDiskModeControl;
		private VirtualDeviceNodesControl mVirtualDeviceNodes;

		private System.ComponentModel.IContainer components = null;

		public HDAdvancedOptionsPage()
		{
			InitializeComponent();
			LoadStrings();
		}

		private void LoadStrings()
		{
			mTitle    = Resource.GetString("HWz.VirtualDiskAdvancedPage.Title");
			mSubtitle = Resource.GetString("HWz.VirtualDiskAdvancedPage.SubTitle");
			mTocEntry = Resource.GetString("HWz.VirtualDiskAdvancedPage.TocEntry");
			mSummaryOption = string.Empty; // no summary for this page
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDAdvancedOptionsPage));
			this.mStaticPageTitle = new System.Windows.Forms.Label();
			this.mDiskModeControl = new VpxClient.VMConfig.DiskModeControl();
			this.mVirtualDeviceNodes = new VpxClient.VMConfig.HWzInternals.VirtualDeviceNodesControl();
			this.SuspendLayout();
			// 
			// mStaticPageTitle
			// 
			resources.ApplyResources(this.mStaticPageTitle, "mStaticPageTitle");
			this.mStaticPageTitle.Name = "mStaticPageTitle";
			// 
			// mDiskModeControl
			// 
			resources.ApplyResources(this.mDiskModeControl, "mDiskModeControl");
			this.mDiskModeControl.ModesAllowed = VpxClient.VMConfig.DiskModeSet.OldESX;
			this.mDiskModeControl.Name = "mDiskModeControl";
			this.mDiskModeControl.Value = Vmomi.Vm.Device.VirtualDiskOption.DiskMode.persistent;
			// 
			// mVirtualDeviceNodes
			// 
			resources.ApplyResources(this.mVirtualDeviceNodes, "mVirtualDeviceNodes");
			this.mVirtualDeviceNodes.Name = "mVirtualDeviceNodes";
			// 
			// HDAdvancedOptionsPage
			// 
			this.Controls.Add(this.mStaticPageTitle);
			this.Controls.Add(this.mVirtualDeviceNodes);
			this.Controls.Add(this.mDiskModeControl);
			this.Name = "HDAdvancedOptionsPage";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			// The id is set before base.OnLoad runs. Other wizards keep whatever id the page
			// already holds.
			if (this.mWizard is NWz) {
			  mPageContextID = 1013;
			}
			base.OnLoad (e);

			DiskBuilder.CheckNodeAvailability();

		   mVirtualDeviceNodes.Attach(DiskBuilder);
			mDiskModeControl.ValueChanged += new EventHandler(mDiskModeControl_ValueChanged);
		}

		public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData()
		{ 
			if (!ValidateVirtualNode()) {
				return VpxClientCommon.WizardFramework.PageValidationResult.Failure;
		   }
			return VpxClientCommon.WizardFramework.PageValidationResult.Success;
		}

		/// <summary>
		/// Returns true only when both DiskBuilder and its SelectedVirtualNode are non-null. The
		/// node's value itself is not inspected.
		/// </summary>
		private bool ValidateVirtualNode()
		{
			bool validData = false;
			if (DiskBuilder != null) {
				Object val = DiskBuilder.SelectedVirtualNode;
				if (val != null) {
					validData = true;
				}
			} 
			return validData;
		}

		public override void OnActivate()
		{
			base.OnActivate ();

			EnableNextPageButton(false);

			// Example: a mapped LUN in Physical mode gives enable false, so the control is hidden
			// and disabled and ModesAllowed is left as it was. In Virtual mode, or for any other
			// create option, the allowed modes are reloaded from the builder and the control is
			// shown.
			if (VirtualDiskBuilder.CreateDiskOptions.MappedLun == DiskBuilder.CreateDiskOption) {
				bool enable = VirtualDiskBuilder.CompatibilityType.Virtual == DiskBuilder.CompatibilityMode;
				if (enable) {
					mDiskModeControl.ModesAllowed = DiskBuilder.GetDiskModeSet();
				}
				mDiskModeControl.Visible = mDiskModeControl.Enabled = enable;
			} else {
				mDiskModeControl.ModesAllowed = DiskBuilder.GetDiskModeSet();
				mDiskModeControl.Visible = mDiskModeControl.Enabled = true;
			}
			mVirtualDeviceNodes.EnableDiskControls(DiskBuilder, DiskBuilder.VmDiskInfo);
			// This runs after the node controls are refreshed, so Next reflects the current node
			// selection.
			EnableNextPageButton(ValidateVirtualNode());
		}

		private void mDiskModeControl_ValueChanged(object sender, EventArgs e)
		{
			if (DiskBuilder != null) {
				// With no builder, the change stays only on the control.
				DiskBuilder.DiskMode = mDiskModeControl.Value;
			}
		}

	}
}
