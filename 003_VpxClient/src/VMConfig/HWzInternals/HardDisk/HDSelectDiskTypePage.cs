/*
 * Lets the user choose how a virtual disk is backed: a new disk, an existing disk, a mapped LUN,
 * or, when ShowNoDiskOption is set, no disk. On load, each radio button is tagged with its
 * CreateDiskOptions value. When a disk builder exists, the buttons are bound through GuiMediator
 * to the builder's BackingOptionSwitch. The page listens to the builder's BackingOptionChanged
 * event and recomputes whether Next is enabled, and it does the same on activation. It also writes
 * the disk summary through VirtualDiskSummaryBuilder.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
	internal class HDSelectDiskTypePage 
		: VirtualDiskBasePage
	{
		private bool mShowNoDiskOption = false;
        private System.Windows.Forms.RadioButton mRadioButtonNewDisk;
        private System.Windows.Forms.RadioButton mRadioButtonExisting;
        private System.Windows.Forms.RadioButton mRadioButtonMapped;
        private System.Windows.Forms.Label staticLabelNewDisk;
        private System.Windows.Forms.Label staticLabelPageTitle;
        private System.Windows.Forms.GroupBox staticGroupBoxDisk;
        private System.Windows.Forms.Label staticLabelMappedLun;
        private System.Windows.Forms.Label statocLabelExistingDisk;
        private System.Windows.Forms.RadioButton mRadioButtonNoDisk;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Read in OnLoad and on every Next-button check, so it must be set before the page loads
		/// for the no-disk button to appear.
		/// </summary>
		public bool ShowNoDiskOption
		{
			get
			{
				return mShowNoDiskOption;
			}
			set
			{
				this.mShowNoDiskOption = value;
			}
		}

		
		public HDSelectDiskTypePage()
		{
			InitializeComponent();
			this.LoadStrings();
		}
		
		private void LoadStrings()
		{
			this.mTitle = VpxClient.Common.Localization.Resource.GetString("HWz.VirtualDiskTypePage.Title");
			this.mSubtitle = VpxClient.Common.Localization.Resource.GetString("HWz.VirtualDiskTypePage.SubTitle");
			this.mTocEntry = VpxClient.Common.Localization.Resource.GetString("HWz.VirtualDiskTypePage.TocEntry");
			this.mSummaryOption = string.Empty;
		}

		protected override void OnLoad(EventArgs e)
		{
			// The context ID is set only when the hosting wizard is an NWz, and before base.OnLoad
			// runs.
			if (mWizard is NWz)
			{
				mPageContextID = 1011;			
			}

			base.OnLoad (e);

			this.mRadioButtonExisting.Tag = VirtualDiskBuilder.CreateDiskOptions.ReuseDisk;
			this.mRadioButtonMapped.Tag = VirtualDiskBuilder.CreateDiskOptions.MappedLun;
			this.mRadioButtonNewDisk.Tag = VirtualDiskBuilder.CreateDiskOptions.CreateDisk;
			this.mRadioButtonNoDisk.Tag = VirtualDiskBuilder.CreateDiskOptions.None;

			if (this.DiskBuilder != null)
			{
				GuiMediator.Bind(this.DiskBuilder.BackingOptionSwitch, new RadioButton[]{this.mRadioButtonExisting, mRadioButtonMapped, mRadioButtonNewDisk, mRadioButtonNoDisk});
				DiskBuilder.BackingOptionChanged +=new EventHandler(OnBackingOptionChanged);
			}
			// When the option is off, the no-disk button is hidden and disabled, and the next step
			// unchecks it so a hidden button cannot stay the chosen backing.
			mRadioButtonNoDisk.Enabled = mRadioButtonNoDisk.Visible = mShowNoDiskOption;
			
			if (!mShowNoDiskOption)
				mRadioButtonNoDisk.Checked = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDSelectDiskTypePage));
            this.staticLabelPageTitle = new System.Windows.Forms.Label();
            this.staticGroupBoxDisk = new System.Windows.Forms.GroupBox();
            this.staticLabelMappedLun = new System.Windows.Forms.Label();
            this.statocLabelExistingDisk = new System.Windows.Forms.Label();
            this.staticLabelNewDisk = new System.Windows.Forms.Label();
            this.mRadioButtonMapped = new System.Windows.Forms.RadioButton();
            this.mRadioButtonExisting = new System.Windows.Forms.RadioButton();
            this.mRadioButtonNewDisk = new System.Windows.Forms.RadioButton();
            this.mRadioButtonNoDisk = new System.Windows.Forms.RadioButton();
            this.staticGroupBoxDisk.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticLabelPageTitle
            // 
            resources.ApplyResources(this.staticLabelPageTitle, "staticLabelPageTitle");
            this.staticLabelPageTitle.Name = "staticLabelPageTitle";
            // 
            // staticGroupBoxDisk
            // 
            this.staticGroupBoxDisk.Controls.Add(this.mRadioButtonNoDisk);
            this.staticGroupBoxDisk.Controls.Add(this.staticLabelMappedLun);
            this.staticGroupBoxDisk.Controls.Add(this.statocLabelExistingDisk);
            this.staticGroupBoxDisk.Controls.Add(this.staticLabelNewDisk);
            this.staticGroupBoxDisk.Controls.Add(this.mRadioButtonMapped);
            this.staticGroupBoxDisk.Controls.Add(this.mRadioButtonExisting);
            this.staticGroupBoxDisk.Controls.Add(this.mRadioButtonNewDisk);
            resources.ApplyResources(this.staticGroupBoxDisk, "staticGroupBoxDisk");
            this.staticGroupBoxDisk.Name = "staticGroupBoxDisk";
            this.staticGroupBoxDisk.TabStop = false;
            // 
            // staticLabelMappedLun
            // 
            resources.ApplyResources(this.staticLabelMappedLun, "staticLabelMappedLun");
            this.staticLabelMappedLun.Name = "staticLabelMappedLun";
            // 
            // statocLabelExistingDisk
            // 
            resources.ApplyResources(this.statocLabelExistingDisk, "statocLabelExistingDisk");
            this.statocLabelExistingDisk.Name = "statocLabelExistingDisk";
            // 
            // staticLabelNewDisk
            // 
            resources.ApplyResources(this.staticLabelNewDisk, "staticLabelNewDisk");
            this.staticLabelNewDisk.Name = "staticLabelNewDisk";
            // 
            // mRadioButtonMapped
            // 
            resources.ApplyResources(this.mRadioButtonMapped, "mRadioButtonMapped");
            this.mRadioButtonMapped.Name = "mRadioButtonMapped";
            // 
            // mRadioButtonExisting
            // 
            resources.ApplyResources(this.mRadioButtonExisting, "mRadioButtonExisting");
            this.mRadioButtonExisting.Name = "mRadioButtonExisting";
            // 
            // mRadioButtonNewDisk
            // 
            resources.ApplyResources(this.mRadioButtonNewDisk, "mRadioButtonNewDisk");
            this.mRadioButtonNewDisk.Name = "mRadioButtonNewDisk";
            // 
            // mRadioButtonNoDisk
            // 
            resources.ApplyResources(this.mRadioButtonNoDisk, "mRadioButtonNoDisk");
            this.mRadioButtonNoDisk.Name = "mRadioButtonNoDisk";
            // 
            // HDSelectDiskTypePage
            // 
            this.Controls.Add(this.staticGroupBoxDisk);
            this.Controls.Add(this.staticLabelPageTitle);
            resources.ApplyResources(this, "$this");
            this.Name = "HDSelectDiskTypePage";
            this.staticGroupBoxDisk.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Always accepts the page; an unusable choice is blocked through the Next button instead.
		/// </summary>
		public override PageValidationResult ValidateData()
		{
			return PageValidationResult.Valid;
		}

		public override void OnBack()
		{
			base.OnBack ();
		}

		public override void OnDevalidate()
		{
			base.OnDevalidate ();
		}

		public override void OnActivate()
		{
			EnableNextPageButton();
			base.OnActivate();
		}

		/// <summary>
		/// With ShowNoDiskOption on, Next is enabled whatever is chosen. Otherwise it is enabled
		/// only when the builder's CreateDiskOption is not None. Without a disk builder the button
		/// keeps its current state.
		/// </summary>
		private void EnableNextPageButton()
		{			
			if (ShowNoDiskOption)
			{
				// if we can show a "no disk" option (e.g. in details-view suite, 
				// we'll always accept the choice of the user)
				EnableNextPageButton(true);				
			}
			else
			{
				// enable the button if the user has a valid selection (i.e. isn't 'no disk')
				if (this.DiskBuilder != null)
				{
					EnableNextPageButton(VirtualDiskBuilder.CreateDiskOptions.None != this.DiskBuilder.CreateDiskOption);
				}
			}
		}				

		public override void AddSummaryItems(System.Windows.Forms.ListView list)
		{
			VpxDebug.Assert (null != list);
			if (null != list)
			{
				ListViewSummaryWriter writer = new ListViewSummaryWriter(list);
				VirtualDiskSummaryBuilder summaryBuilder = new VirtualDiskSummaryBuilder();
				summaryBuilder.AttachDeviceBuilder(this.GetDeviceBuilder());
				summaryBuilder.AttachSummaryWriter(writer);
				summaryBuilder.BuildDeviceSummary();
			}
		}

		private void OnBackingOptionChanged(object sender, EventArgs e)
		{
			EnableNextPageButton();
		}
	}
}
