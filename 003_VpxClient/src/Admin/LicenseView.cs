/*
 * Hosts a licence list control and a licence tab view, separated by a splitter, inside an admin
 * property view. Init stores the parent and passes the style to the list control, and
 * OnFirstActive binds the list to the service's LicenseManager. SetObject forwards the chosen
 * object to the tab view only. Refresh and filtering act on the list control, and filtering works
 * only while the list has focus.
 */
namespace VpxClient.Admin
{
	using global::Vmomi;

	using EvteTo.CustomControls;

	using VpxClientCommon;
	using VpxClient.Common;

	using VirtualInfrastructure;

	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;
	using System.Collections.Generic;

	public class LicenseView : VpxClientCommon.ViewData
	{
		#region Properties

		private AdminPropView				mParent				= null;
		private HostSystem2ListViewItem		mHostListItems		= null;

		private LicenseListControl mLicenseListControl;
		private LicenseTabView m_LicenseTabView = null;
		
		private System.Windows.Forms.Splitter						mSplitter;
		
		private long					mlStyleEx;

		#endregion

		#region Constructor

		/// <summary>
		/// The view refreshes its licence list whenever the admin view it sits in is activated.
		/// </summary>
		public LicenseView(AdminView adminView)
		{
			InitializeComponent();
			adminView.OnViewActivated += new SignalRecipient(OnLicenseViewActivated);
		}

		#endregion

		#region Event Handling

			#region OnLicenseViewActivated

		private void OnLicenseViewActivated()
		{
			Refresh();
		}

		#endregion
		
			#region Init

		// Operational overrides

		public override void Init(Form main, Control parent, long styleEx)
		{
			// The cast throws if the parent is not an AdminPropView. AfterViewActivated calls
			// through mParent, so Init must run before the view is first activated.
			mParent		= (AdminPropView)parent;
			mlStyleEx	= styleEx;
			mLicenseListControl.Init(main, this, styleEx);
		}

		#endregion

			#region OnFirstActive

		public override void OnFirstActive()
		{
			base.OnFirstActive();
			mHostListItems		= new HostSystem2ListViewItem();
			// The list is bound to the service content's LicenseManager, not to any object later
			// passed to SetObject.
			mLicenseListControl.SetObject(Globals.Vmomi.ServiceContent.LicenseManager);
			mLicenseListControl.OnFirstActive();
		}

		#endregion

		#endregion

		public override void SetObject(VirtualInfrastructure.ManagedObject obj)
		{
			base.SetObject(obj);
			m_LicenseTabView.SetObject(obj);
		}

		#region Standard Windows Form Designer

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LicenseView));
			this.mLicenseListControl = new LicenseListControl();
			this.mSplitter = new System.Windows.Forms.Splitter();
			this.m_LicenseTabView = new LicenseTabView(false, false, false);
			this.SuspendLayout();
			// 
			// mLicenseListControl
			// 
			this.mLicenseListControl.AccessibleDescription = resources.GetString("mLicenseListControl.AccessibleDescription");
			this.mLicenseListControl.AccessibleName = resources.GetString("mLicenseListControl.AccessibleName");
			this.mLicenseListControl.Active = false;
			this.mLicenseListControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLicenseListControl.Anchor")));
			this.mLicenseListControl.AutoArrangeButtons = false;
			this.mLicenseListControl.AutoScroll = ((bool)(resources.GetObject("mLicenseListControl.AutoScroll")));
			this.mLicenseListControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mLicenseListControl.AutoScrollMargin")));
			this.mLicenseListControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mLicenseListControl.AutoScrollMinSize")));
			this.mLicenseListControl.BackColor = System.Drawing.Color.White;
			this.mLicenseListControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mLicenseListControl.BackgroundImage")));
			this.mLicenseListControl.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.mLicenseListControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mLicenseListControl.BottomSeparator = false;
			this.mLicenseListControl.ButtonsStartPosition = new System.Drawing.Point(4, 6);
			this.mLicenseListControl.ButtonTextOptions = ((EvteTo.CustomControls.ButtonTextOptions)(0));
			this.mLicenseListControl.CanHideToolbar = true;
			this.mLicenseListControl.CanShowButtonsTextOptions = true;
			this.mLicenseListControl.ControlIndex = 0;
			this.mLicenseListControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLicenseListControl.Dock")));
			this.mLicenseListControl.DockPaddingExtend = 6;
			this.mLicenseListControl.Enabled = ((bool)(resources.GetObject("mLicenseListControl.Enabled")));
			this.mLicenseListControl.Font = ((System.Drawing.Font)(resources.GetObject("mLicenseListControl.Font")));
			this.mLicenseListControl.GapBetweenButtons = 4;
			this.mLicenseListControl.HasBorder = false;
			this.mLicenseListControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLicenseListControl.ImeMode")));
			this.mLicenseListControl.InsertControl = false;
			this.mLicenseListControl.LeftSeparator = false;
			this.mLicenseListControl.Location = ((System.Drawing.Point)(resources.GetObject("mLicenseListControl.Location")));
			this.mLicenseListControl.Name = "mLicenseListControl";
			this.mLicenseListControl.RightSeparator = false;
			this.mLicenseListControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLicenseListControl.RightToLeft")));
			this.mLicenseListControl.Size = ((System.Drawing.Size)(resources.GetObject("mLicenseListControl.Size")));
			this.mLicenseListControl.SlidingBtnText = "";
			this.mLicenseListControl.StyleEx = 0L;
			this.mLicenseListControl.TabIndex = ((int)(resources.GetObject("mLicenseListControl.TabIndex")));
			this.mLicenseListControl.TabStyleButtons = false;
			this.mLicenseListControl.TopSeparator = false;
			this.mLicenseListControl.ViewID = ((EvteTo.CustomControls.ViewID)(0));
			this.mLicenseListControl.ViewType = ((EvteTo.CustomControls.ViewType)(0));
			this.mLicenseListControl.Visible = ((bool)(resources.GetObject("mLicenseListControl.Visible")));
			// 
			// mSplitter
			// 
			this.mSplitter.AccessibleDescription = resources.GetString("mSplitter.AccessibleDescription");
			this.mSplitter.AccessibleName = resources.GetString("mSplitter.AccessibleName");
			this.mSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSplitter.Anchor")));
			this.mSplitter.BackColor = System.Drawing.SystemColors.Window;
			this.mSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSplitter.BackgroundImage")));
			this.mSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSplitter.Dock")));
			this.mSplitter.Enabled = ((bool)(resources.GetObject("mSplitter.Enabled")));
			this.mSplitter.Font = ((System.Drawing.Font)(resources.GetObject("mSplitter.Font")));
			this.mSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSplitter.ImeMode")));
			this.mSplitter.Location = ((System.Drawing.Point)(resources.GetObject("mSplitter.Location")));
			this.mSplitter.MinExtra = ((int)(resources.GetObject("mSplitter.MinExtra")));
			this.mSplitter.MinSize = ((int)(resources.GetObject("mSplitter.MinSize")));
			this.mSplitter.Name = "mSplitter";
			this.mSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSplitter.RightToLeft")));
			this.mSplitter.Size = ((System.Drawing.Size)(resources.GetObject("mSplitter.Size")));
			this.mSplitter.TabIndex = ((int)(resources.GetObject("mSplitter.TabIndex")));
			this.mSplitter.TabStop = false;
			this.mSplitter.Visible = ((bool)(resources.GetObject("mSplitter.Visible")));
			// 
			// m_LicenseTabView
			//
			this.m_LicenseTabView.AccessibleDescription = resources.GetString("mHostLicenseView.AccessibleDescription");
			this.m_LicenseTabView.AccessibleName = resources.GetString("mHostLicenseView.AccessibleName");
			this.m_LicenseTabView.Active = false;
			this.m_LicenseTabView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mHostLicenseView.Anchor")));
			this.m_LicenseTabView.AutoArrangeButtons = false;
			this.m_LicenseTabView.AutoScroll = ((bool)(resources.GetObject("mHostLicenseView.AutoScroll")));
			this.m_LicenseTabView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mHostLicenseView.AutoScrollMargin")));
			this.m_LicenseTabView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mHostLicenseView.AutoScrollMinSize")));
			this.m_LicenseTabView.BackColor = System.Drawing.Color.White;
			this.m_LicenseTabView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mHostLicenseView.BackgroundImage")));
			this.m_LicenseTabView.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.m_LicenseTabView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_LicenseTabView.BottomSeparator = false;
			this.m_LicenseTabView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
			this.m_LicenseTabView.ButtonTextOptions = ((EvteTo.CustomControls.ButtonTextOptions)(0));
			this.m_LicenseTabView.CanHideToolbar = true;
			this.m_LicenseTabView.CanShowButtonsTextOptions = true;
			this.m_LicenseTabView.ControlIndex = 0;
			this.m_LicenseTabView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mHostLicenseView.Dock")));
			this.m_LicenseTabView.DockPaddingExtend = 6;
			this.m_LicenseTabView.Enabled = ((bool)(resources.GetObject("mHostLicenseView.Enabled")));
			this.m_LicenseTabView.Font = ((System.Drawing.Font)(resources.GetObject("mHostLicenseView.Font")));
			this.m_LicenseTabView.GapBetweenButtons = 4;
			this.m_LicenseTabView.HasBorder = false;
			this.m_LicenseTabView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mHostLicenseView.ImeMode")));
			this.m_LicenseTabView.InsertControl = false;
			this.m_LicenseTabView.LeftSeparator = false;
			this.m_LicenseTabView.Location = ((System.Drawing.Point)(resources.GetObject("mHostLicenseView.Location")));
			this.m_LicenseTabView.Name = "mHostLicenseView";
			this.m_LicenseTabView.RightSeparator = false;
			this.m_LicenseTabView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mHostLicenseView.RightToLeft")));
			this.m_LicenseTabView.Size = ((System.Drawing.Size)(resources.GetObject("mHostLicenseView.Size")));
			this.m_LicenseTabView.SlidingBtnText = "";
			this.m_LicenseTabView.StyleEx = 0L;
			this.m_LicenseTabView.TabIndex = ((int)(resources.GetObject("mHostLicenseView.TabIndex")));
			this.m_LicenseTabView.TabStyleButtons = false;
			this.m_LicenseTabView.TopSeparator = false;
			this.m_LicenseTabView.ViewID = ((EvteTo.CustomControls.ViewID)(0));
			this.m_LicenseTabView.ViewType = ((EvteTo.CustomControls.ViewType)(0));
			this.m_LicenseTabView.Visible = ((bool)(resources.GetObject("mHostLicenseView.Visible")));
			// 
			// LicenseView
			// 

			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_LicenseTabView);
			this.Controls.Add(this.mSplitter);
			this.Controls.Add(this.mLicenseListControl);
			this.DockPadding.All = 4;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LicenseView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Views.Add(this.m_LicenseTabView);
			this.Views.Add(this.mLicenseListControl);
			this.ResumeLayout(false);
			
		}

		#endregion

		public override void AfterViewActivated()
		{
			mParent.NewViewActivated();
			Refresh();
		}

		#region Refresh

		// Operational overrides
		public override void Refresh()
		{
			// The wait cursor covers both the base refresh and the list refresh, and is reset to
			// the default cursor afterwards.
			this.Cursor = Cursors.WaitCursor;
			base.Refresh();
			mLicenseListControl.Refresh();
			this.Cursor = Cursors.Default;
		}

		public override void ShowFiltering()
		{
			// When the list lacks focus, nothing is shown.
			if (mLicenseListControl.List.Focused) mLicenseListControl.ShowFiltering();
		}

		public override bool FilteringVisible()
		{
			// Reports false whenever the list lacks focus, whatever the list control's own
			// filtering state is.
			return mLicenseListControl.List.Focused && mLicenseListControl.FilteringVisible();
		}

		#endregion
	}
}
