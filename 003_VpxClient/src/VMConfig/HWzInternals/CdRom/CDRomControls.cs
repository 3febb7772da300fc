/*
 * Wizard pages for adding a CD-ROM. CdRomBasePage gives its subclasses the wizard's device builder
 * as a VirtualCdRomBuilder, and CdRomAdvancedPage hosts a VirtualDeviceNodesControl for choosing
 * an IDE or SCSI node. On load, the advanced page refreshes node availability on the builder and
 * attaches the control to it. On validation it keeps the user on the page when the checked bus has
 * no free node; otherwise it defers to the base validation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common.Localization;
using VpxClient.Common.ControlBinding;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using Vmomi.Vm.Device;

namespace VpxClient.VMConfig.HWzInternals.CdRom
{
	internal class CdRomBasePage : HWzBasePage
	{
		private System.ComponentModel.IContainer components = null;

		public CdRomBasePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public CdRomBasePage(TocWizard myBoss) : base(myBoss)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This is null when the wizard's builder is not a VirtualCdRomBuilder, which is why the
		/// advanced page checks it before each use.
		/// </summary>
		protected VirtualCdRomBuilder CdRom
		{
			get 
			{
				return GetDeviceBuilder() as VirtualCdRomBuilder;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}


	internal partial class CdRomAdvancedPage : CdRomBasePage
	{
		VirtualDeviceNodesControl mVirtualDeviceNodes;

		#region Constructors & Disposers
		public CdRomAdvancedPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			LoadStrings();

			mPageContextID = 1159;
		}

		public CdRomAdvancedPage(TocWizard myBoss) : base(myBoss)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			LoadStrings();

			mPageContextID = 1159;
		}

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Other Methods
		void LoadStrings()
		{
			mTitle = Resource.GetString("HWz.CdRomAdvancedPage.SubTitle");
			mSubtitle = Resource.GetString("HWz.CdRomAdvancedPage.Title");
			mTocEntry = Resource.GetString("HWz.CdRomAdvancedPage.TocEntry");
			mSummaryOption = string.Empty;
		}
		#endregion

		#region Events
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// CheckNodeAvailability must run before ValidateData, because validation reads the
			// NodeAvailable flags it fills. Without it those flags stay false, and a checked bus
			// button would always keep the page.
			if (CdRom != null)
			{
				CdRom.CheckNodeAvailability();
				mVirtualDeviceNodes.Attach(CdRom);
			}
		}
		#endregion

		public override PageValidationResult ValidateData()
		{
			bool rs = true;
			// Both bus checks run and a null CdRom skips them. For example, with the IDE button
			// checked and NodeAvailableIDE false, the result is Stay. base.ValidateData decides
			// only when neither check fails.
			if (mVirtualDeviceNodes.mRadioButtonUseIde.Checked && CdRom != null && !CdRom.NodeAvailableIDE)
			{
				VpxDebug.Assert(false, "Out of IDE Nodes");
				rs = false;
			}

			if (mVirtualDeviceNodes.mRadioButtonUseScsi.Checked && CdRom != null && !CdRom.NodeAvailableSCSI)
			{
				VpxDebug.Assert(false, "Out of SCSI Nodes");
				rs = false;
			}
			if (!rs)
				return PageValidationResult.Stay;

			return base.ValidateData ();
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CdRomAdvancedPage));
            this.mVirtualDeviceNodes = new VirtualDeviceNodesControl();
            this.SuspendLayout();
            // 
            // mVirtualDeviceNodes
            // 
            this.mVirtualDeviceNodes.AccessibleDescription = resources.GetString("mVirtualDeviceNodes.AccessibleDescription");
            this.mVirtualDeviceNodes.AccessibleName = resources.GetString("mVirtualDeviceNodes.AccessibleName");
            this.mVirtualDeviceNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mVirtualDeviceNodes.Anchor")));
            this.mVirtualDeviceNodes.AutoScroll = ((bool)(resources.GetObject("mVirtualDeviceNodes.AutoScroll")));
            this.mVirtualDeviceNodes.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mVirtualDeviceNodes.AutoScrollMargin")));
            this.mVirtualDeviceNodes.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mVirtualDeviceNodes.AutoScrollMinSize")));
            this.mVirtualDeviceNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mVirtualDeviceNodes.BackgroundImage")));
            this.mVirtualDeviceNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mVirtualDeviceNodes.Dock")));
            this.mVirtualDeviceNodes.Enabled = ((bool)(resources.GetObject("mVirtualDeviceNodes.Enabled")));
            this.mVirtualDeviceNodes.Font = ((System.Drawing.Font)(resources.GetObject("mVirtualDeviceNodes.Font")));
            this.mVirtualDeviceNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mVirtualDeviceNodes.ImeMode")));
            this.mVirtualDeviceNodes.Location = ((System.Drawing.Point)(resources.GetObject("mVirtualDeviceNodes.Location")));
            this.mVirtualDeviceNodes.Name = "mVirtualDeviceNodes";
            this.mVirtualDeviceNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mVirtualDeviceNodes.RightToLeft")));
            this.mVirtualDeviceNodes.Size = ((System.Drawing.Size)(resources.GetObject("mVirtualDeviceNodes.Size")));
            this.mVirtualDeviceNodes.TabIndex = ((int)(resources.GetObject("mVirtualDeviceNodes.TabIndex")));
            this.mVirtualDeviceNodes.Visible = ((bool)(resources.GetObject("mVirtualDeviceNodes.Visible")));
            // 
            // CdRomAdvancedPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mVirtualDeviceNodes);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CdRomAdvancedPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}
		#endregion


	}


}
