/*
 * Battery settings page. The constructor builds a resource-driven label and loads the localized
 * title, subtitle and TOC entry, with an empty summary option. AddSummaryItems writes into the
 * wizard's list view through a ListViewSummaryWriter and a BatterySummaryBuilder fed with the
 * page's attached builder.
 */
namespace VpxClient.VMConfig.HWzInternals.Battery {
	using System;
	using System.Windows.Forms;
	using System.Resources;
	using VpxClient.Common.Localization;
	using VpxClient.Common.ControlBinding;
	using VpxClient.Common;
	using Vmomi.Vm;

    internal class BatteryPage : HWzBasePage {
		private System.Windows.Forms.Label mLabelNoConfigOptions;
		public BatteryPage() {
			InitializeComponent();
			LoadStrings();
		}
		/// <summary>
		/// Binding waits for OnLoad because the page is constructed before its page manager
		/// attaches a device builder.
		/// </summary>
		protected override void OnLoad(EventArgs e){
			base.OnLoad(e);
			BindData();
		}
		private void BindData() {
			BatteryBuilder builder = ( GetDeviceBuilder () as BatteryBuilder ) ;
		}
		private void InitializeComponent() {
			ResourceManager resources = new ResourceManager(typeof(BatteryPage));
			this.mLabelNoConfigOptions = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mLabelNoConfigOptions
			// 
			this.mLabelNoConfigOptions.AccessibleDescription = resources.GetString("mLabelNoConfigOptions.AccessibleDescription");
			this.mLabelNoConfigOptions.AccessibleName = resources.GetString("mLabelNoConfigOptions.AccessibleName");
			this.mLabelNoConfigOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelNoConfigOptions.Anchor")));
			this.mLabelNoConfigOptions.AutoSize = ((bool)(resources.GetObject("mLabelNoConfigOptions.AutoSize")));
			this.mLabelNoConfigOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelNoConfigOptions.Dock")));
			this.mLabelNoConfigOptions.Enabled = ((bool)(resources.GetObject("mLabelNoConfigOptions.Enabled")));
			this.mLabelNoConfigOptions.Font = ((System.Drawing.Font)(resources.GetObject("mLabelNoConfigOptions.Font")));
			this.mLabelNoConfigOptions.Image = ((System.Drawing.Image)(resources.GetObject("mLabelNoConfigOptions.Image")));
			this.mLabelNoConfigOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelNoConfigOptions.ImageAlign")));
			this.mLabelNoConfigOptions.ImageIndex = ((int)(resources.GetObject("mLabelNoConfigOptions.ImageIndex")));
			this.mLabelNoConfigOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelNoConfigOptions.ImeMode")));
			this.mLabelNoConfigOptions.Location = ((System.Drawing.Point)(resources.GetObject("mLabelNoConfigOptions.Location")));
			this.mLabelNoConfigOptions.Name = "mLabelNoConfigOptions";
			this.mLabelNoConfigOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelNoConfigOptions.RightToLeft")));
			this.mLabelNoConfigOptions.Size = ((System.Drawing.Size)(resources.GetObject("mLabelNoConfigOptions.Size")));
			this.mLabelNoConfigOptions.TabIndex = ((int)(resources.GetObject("mLabelNoConfigOptions.TabIndex")));
			this.mLabelNoConfigOptions.Text = resources.GetString("mLabelNoConfigOptions.Text");
			this.mLabelNoConfigOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelNoConfigOptions.TextAlign")));
			this.mLabelNoConfigOptions.Visible = ((bool)(resources.GetObject("mLabelNoConfigOptions.Visible")));
			// 
			// BatteryPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mLabelNoConfigOptions);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "BatteryPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		private void LoadStrings() {
			mTitle = VpxClient.Common.Localization.Resource.GetString( "Battery.BatteryPage.SettingsforvirtualBattery" );
			mSubtitle = VpxClient.Common.Localization.Resource.GetString( "Battery.BatteryPage.SelectsettingsvirtualBattery" );
			mTocEntry = VpxClient.Common.Localization.Resource.GetString( "Battery.BatteryPage.Battery" );
			mSummaryOption = string.Empty ;
		}
		/// <summary>
		/// A null list trips the assert and adds nothing; otherwise the summary builder receives
		/// both the writer and this page's builder before building.
		/// </summary>
		public override void AddSummaryItems(ListView list) {
			VpxDebug.Assert( ! ( null == list ) );

			if ( list!= null ) {
				ISummaryWriter writer = new ListViewSummaryWriter(list);
				DeviceSummaryBuilder builder = new BatterySummaryBuilder();
				builder.AttachSummaryWriter(writer);
				builder.AttachDeviceBuilder(GetDeviceBuilder());
				builder.BuildDeviceSummary();
			}
		}
    }
}
