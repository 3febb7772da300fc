/*
 * Runs the add-hardware wizard and returns the chosen device's VirtualDeviceSpec. Callers register
 * DevicePageGroups with AddPageGroup, and then AddPages adds the type page, the summary page and
 * every group's pages. It first threads the type page straight to the summary. Choosing a group on
 * the type page adopts that group's page manager and device builder. The thread is then rebuilt as
 * type page, then the manager's thread, then summary, and it is rebuilt again whenever the manager
 * reports a change. DoFinish asks the adopted builder for the spec and exposes it through Result.
 */
namespace VpxClient.VMConfig
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;
	using VpxClient.VMConfig.HWzInternals;
	using VpxClient.VMConfig.HWzInternals.Battery;
	using VpxClient.Common;
	using VpxClient.Common.Localization;
	using VpxClient.Common.Util;
	using VpxClientCommon.WizardFramework;

	using Vmomi.Vm.Device;

	internal class HWz : TocWizard {
		private HWzTypePage mPageHardwareType;
		private HWzSummaryPage mPageSummary;
		private HWzPageManager mPageManager;
		private IVirtualDeviceBuilder mDeviceBuilder;
		/// <summary>
		/// Set once the pages are in mPages, so later AddPages calls return without adding
		/// duplicates.
		/// </summary>
		private bool mPagesAdded;
		private System.Windows.Forms.ImageList mImageListDevices;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays null until DoFinish runs with a device builder adopted.
		/// </summary>
		private VirtualDeviceSpec mResult;
		private ConfigEditor mOwner;
		/// <summary>
		/// Read only by AddPages, so groups registered after the first AddPages call never appear.
		/// </summary>
		private System.Collections.ArrayList mPageGroups = new System.Collections.ArrayList();

		public VirtualDeviceSpec Result {
			get {
				return mResult;
			}
		}

		public ConfigEditor owner {
			get {
				return mOwner;
			}
			set {
				mOwner = value;
			}
		}

		public HWz() {
			mTocWidth = 170;
			InitializeComponent();
			VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

			mHelpFileName = Constants.HELP_FILE_NAME;
			mWzContextHelpID = 1084; // wizard help for adding a hardware device
 
		}

		/// <summary>
		/// Has effect only before AddPages runs.
		/// </summary>
		public void AddPageGroup(DevicePageGroup group) {
			mPageGroups.Add(group);
		}
		public override void AddPages() {
			if (mPagesAdded) {
				return;
			}

			VpxDebug.Assert(!mPagesAdded , "You trying add pages more than once" );
			if (mPagesAdded) {
				return;
			}
			mPageHardwareType = new HWzTypePage(this);
			mPageSummary = new HWzSummaryPage(this);
			// The type page and summary page are added first and stay the fixed ends of every
			// thread.
			mPages.AddPage(mPageHardwareType);
			mPages.AddPage(mPageSummary);

			mPagesAdded = true;

			// The handler expects the selected DevicePageGroup as sender.
			mPageHardwareType.HardwareTypeSelectionChanged += new EventHandler(mPageHardwareType_HardwareTypeSelectionChanged);

			// Every group's pages join mPages even though only the selected group's thread is
			// walked; the group itself is attached to its list item so a selection can report it.
			foreach(DevicePageGroup group in mPageGroups ) {
				foreach(TocWzPage page in group.GetPages() ) {
					mPages.AddPage(page);
				}
				mPageHardwareType.AddListViewItem(group.DisplayName,group,group.Bitmap );
			}
			
			mPages.Initialize();

			// Until a type is chosen, the thread runs straight from the type page to the summary.
			mPages.Rethread(mPageHardwareType,mPageSummary );


			mPages.RethreadEndAt(mPageSummary);
			mPages.RepopulateToc(this.tocTOC);

		}

		private void mPageHardwareType_HardwareTypeSelectionChanged(object sender, EventArgs e) {
			VpxDebug.Assert(sender is DevicePageGroup);

			DevicePageGroup source = sender as DevicePageGroup;

			// When this returns false, the current manager, builder and thread stay unchanged.
			bool canMigrate = source.OnBeforeActivate();

			if (!canMigrate){
				return;
			}

			if (source != null) {

				HWzPageManager manager = source.PageManager;

				// The builder is taken even when the manager is unchanged, so DoFinish uses the
				// latest selected group's builder.
				mDeviceBuilder = source.DeviceBuilder;
				
				// Reselecting the group whose manager is already current skips rethreading, so its
				// pages keep their completion state.
				if (manager != null && !Object.ReferenceEquals(manager, mPageManager)){
					if (mPageManager != null) {
						// Unsubscribing the old manager means only the current manager can trigger
						// a rethread.
						mPageManager.PageThreadChanged -= new EventHandler(mPageManager_PageThreadChanged);
					}

					mPageManager = manager;
					UpdatePageThread();
					NextEnabled = true;
					mPageManager.PageThreadChanged += new EventHandler(mPageManager_PageThreadChanged);
				}
			}

		}

		/// <summary>
		/// Chains the type page, then each page of the manager's thread in order, then the summary,
		/// and marks every page it visits incomplete. For a thread [A, B] the result is type, A, B,
		/// summary.
		/// </summary>
		private void UpdatePageThread() {
			VpxDebug.Assert( ! ( null == mPageManager) );
			if (mPageManager != null ) {
				TocWzPage thatPage = mPageHardwareType;
				// Any page selected before that aren't in new thread should be made incomplete.

				thatPage.Complete = false;

				foreach( TocWzPage page in mPageManager.GetPageThread()) {
					page.Complete = false;
					mPages.Rethread(thatPage,page );
					thatPage = page;

				}
				mPages.Rethread(thatPage,mPageSummary );
				mPages.RethreadEndAt(mPageSummary);
				mPages.RepopulateToc(tocTOC);
			}
		}

		/// <summary>
		/// Runs when the current manager changes its thread and rebuilds the chain from scratch.
		/// </summary>
		private void mPageManager_PageThreadChanged(object source, EventArgs args) {
			VpxDebug.Assert( ! ( null == source ) );
			VpxDebug.Assert( source is HWzPageManager );
			VpxDebug.Assert( Object.ReferenceEquals( source , mPageManager ));

			UpdatePageThread();
		}

		/// <summary>
		/// With no builder adopted, mResult keeps its earlier value before the base finish runs.
		/// </summary>
		public override void DoFinish() {
			if (mDeviceBuilder != null) {
				mResult = mDeviceBuilder.BuildDeviceSpec();
			}
			base.DoFinish ();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HWz));
			this.mImageListDevices = new System.Windows.Forms.ImageList(this.components);
			this.pnlHeading.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// picWatermark
			// 
			this.picWatermark.Location = ((System.Drawing.Point)(resources.GetObject("picWatermark.Location")));
			this.picWatermark.Name = "picWatermark";
			this.picWatermark.Size = ((System.Drawing.Size)(resources.GetObject("picWatermark.Size")));
			// 
			// tocTOC
			// 
			this.tocTOC.Location = ((System.Drawing.Point)(resources.GetObject("tocTOC.Location")));
			this.tocTOC.Name = "tocTOC";
			this.tocTOC.Size = ((System.Drawing.Size)(resources.GetObject("tocTOC.Size")));
			// 
			// pnlHeading
			// 
			this.pnlHeading.Name = "pnlHeading";
			this.pnlHeading.Size = ((System.Drawing.Size)(resources.GetObject("pnlHeading.Size")));
			// 
			// lblTitle
			// 
			this.lblTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblTitle.Location")));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblTitle.Size")));
			// 
			// lblSubtitle
			// 
			this.lblSubtitle.Location = ((System.Drawing.Point)(resources.GetObject("lblSubtitle.Location")));
			this.lblSubtitle.Name = "lblSubtitle";
			this.lblSubtitle.Size = ((System.Drawing.Size)(resources.GetObject("lblSubtitle.Size")));
			// 
			// mGrayText
			// 
			this.mGrayText.Location = ((System.Drawing.Point)(resources.GetObject("mGrayText.Location")));
			this.mGrayText.Name = "mGrayText";
			this.mGrayText.Size = ((System.Drawing.Size)(resources.GetObject("mGrayText.Size")));
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = ((System.Drawing.Point)(resources.GetObject("pnlButtons.Location")));
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = ((System.Drawing.Size)(resources.GetObject("pnlButtons.Size")));
			// 
			// btnBack
			// 
			this.btnBack.Location = ((System.Drawing.Point)(resources.GetObject("btnBack.Location")));
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = ((System.Drawing.Size)(resources.GetObject("btnBack.Size")));
			// 
			// btnNext
			// 
			this.btnNext.Location = ((System.Drawing.Point)(resources.GetObject("btnNext.Location")));
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = ((System.Drawing.Size)(resources.GetObject("btnNext.Size")));
			// 
			// BtnCancel
			// 
			this.BtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("BtnCancel.Location")));
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = ((System.Drawing.Size)(resources.GetObject("BtnCancel.Size")));
			// 
			// pnlPage
			// 
			this.pnlPage.Location = ((System.Drawing.Point)(resources.GetObject("pnlPage.Location")));
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = ((System.Drawing.Size)(resources.GetObject("pnlPage.Size")));
			// 
			// mImageListDevices
			// 
			this.mImageListDevices.ImageSize = ((System.Drawing.Size)(resources.GetObject("mImageListDevices.ImageSize")));
			this.mImageListDevices.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageListDevices.ImageStream")));
			this.mImageListDevices.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// HWz
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "HWz";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.pnlHeading.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
