/*
 * Wizard page where the user picks the VMFS type, the maximum file size (which sets the block
 * size) and the capacity for a new datastore or an added extent. The constructor lays the page out
 * for the parent wizard's mode, and OnActivate preloads the capacity from the parent's
 * VmfsDatastoreOption. ValidateData either accepts the full size or checks a custom size, and
 * CustomLayout then trims the extents and partitions of that shared option in place. Before
 * changing any block, CustomLayout saves the original start and end blocks in BlockRanges.
 * ValidateData then writes the chosen block size back into the create spec.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VirtualInfrastructure;
using Vmomi.Host;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	public class DiskLunFormattingPg : VpxClientCommon.WizardFramework.TocWzPage
	{
		/// <summary>
		/// Largest file size in GB for a 1 MB block; each entry in BLOCK_SIZES_MB scales it
		/// linearly.
		/// </summary>
		public static int MAX_FILESIZE_FOR_1MB_BLOCKSIZE = 256;
		static int[] BLOCK_SIZES_MB = { 1, 2, 4, 8, };

		System.ComponentModel.Container components = null;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.GroupBox staticGB;
		System.Windows.Forms.ComboBox mComboBoxFileSystem;
		System.Windows.Forms.ComboBox mComboBoxMaxFileSize;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.NumericUpDown mUpDownCapacity;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.CheckBox mMaxCapCheckBox;
		AddDatastoreWizard mParent;
		long mNoBlocks; //Capture the number of blocks
		ArrayList blockRanges; //captures the blockranges from the PartitionInformation
		/// <summary>
		/// Maps a block size in MB to the display text shown in mComboBoxMaxFileSize; GetKey uses
		/// it for the reverse lookup.
		/// </summary>
		Hashtable mFileBlockSize;
		bool mLayoutValid; //set by CustomLayout when the requested capacity fits the extents
		System.Windows.Forms.GroupBox MaxFileGB;
		System.Windows.Forms.GroupBox CapGB;

		#region Constructors
		public DiskLunFormattingPg()
		{
			InitializeComponent();
		}

		public DiskLunFormattingPg(TocWizard parent)
			: base(parent)
		{
			InitializeComponent();
			mParent = (AddDatastoreWizard)parent;
			// The file-system group is always hidden, so the groups below it are moved up to close
			// the gap.
			staticGB.Visible = false;
			if (mParent.IsAddExtent)
			{
				// In Add Extent mode the max-file-size group is hidden too, so CapGB moves up by
				// the height of both hidden groups.
				MaxFileGB.Visible = false;
				CapGB.Location = new System.Drawing.Point(CapGB.Location.X, CapGB.Location.Y - staticGB.Height - MaxFileGB.Height);
			}
			else
			{
				MaxFileGB.Location = new System.Drawing.Point(MaxFileGB.Location.X, MaxFileGB.Location.Y - staticGB.Height);
				CapGB.Location = new System.Drawing.Point(CapGB.Location.X, CapGB.Location.Y - MaxFileGB.Height);
			}
			blockRanges = new ArrayList();
			mMaxCapCheckBox.CheckedChanged += new EventHandler(mMaxCapCheckBox_CheckedChanged);
			mComboBoxFileSystem.SelectedIndexChanged += new EventHandler(mComboBoxFileSystem_SelectedIndexChanged);
			mUpDownCapacity.Leave += new EventHandler(mUpDownCapacity_Leave);
			if (!mParent.IsAddExtent)
			{
				mGroupDepth = 1; // sub page of Add Datastore Wizard
				mTitle = Resource.GetString("AddDatastoreWizard.DiskLunFormatting.Title");
				mSubtitle = Resource.GetString("AddDatastoreWizard.DiskLunFormatting.SubTitle");
				mTocEntry = Resource.GetString("AddDatastoreWizard.DiskLunFormatting.TOCentry");
			}
			else
			{
				mGroupDepth = 0; // sub page of Add Extent Wizard
				mComboBoxMaxFileSize.Enabled = false;
				mTitle = Resource.GetString("AddDatastoreWizard.DiskLunFormatting.ExtentTitle");
				mSubtitle = Resource.GetString("AddDatastoreWizard.DiskLunFormatting.ExtentSubTitle");
				mTocEntry = Resource.GetString("AddDatastoreWizard.DiskLunFormatting.ExtentTOCentry");
			}
			// Next stays disabled until the base page logic decides otherwise.
			mParent.NextEnabled = false;
			mFileBlockSize = new Hashtable();
			InitializeHash();
			InitializeMaxFileSizeCombo();
			// A zero capacity is the marker OnActivate uses to preload the full size on the first
			// visit.
			mUpDownCapacity.Value = 0;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Builds one entry per block size: for i = 2 the key is 2 and the text is formatted from
		/// 512, the separator and 2.
		/// </summary>
		void InitializeHash()
		{
			mFileBlockSize.Clear();
			string sep = " , ";
			int key;
			string val;
			foreach (int i in BLOCK_SIZES_MB)
			{
				key = MAX_FILESIZE_FOR_1MB_BLOCKSIZE * i;
				val = String.Format(Resource.GetString(
					"DatastoresAndVolumes.DiskLunFormattingPg.BlockSize"), key, sep, i);
				mFileBlockSize.Add(i, val);
			}
		}
		void InitializeMaxFileSizeCombo()
		{
			mComboBoxMaxFileSize.Items.Clear();
			foreach (int i in BLOCK_SIZES_MB)
			{
				VpxDebug.Assert(mFileBlockSize.Contains(i));
				mComboBoxMaxFileSize.Items.Add(mFileBlockSize[i]);
			}
			mComboBoxMaxFileSize.SelectedIndex = 0;
		}
		/// <summary>
		/// The combo is enabled only when the spec is a create spec whose BlockSizeMb is set and
		/// nonzero; OnActivate reruns this on each visit, overriding the constructor's setting.
		/// </summary>
		void SetMaxFileSizeComboEnableProp()
		{
			// if blocksize == 0, MaxFilesize combo is disabled
			// if blocksize > 0, MaxFilesize combo is enabled
			mComboBoxMaxFileSize.Enabled = false;
			int blocksize = 0;
			if (mParent.VmfsDatastoreOption.Spec is VmfsDatastoreCreateSpec
				&& ((VmfsDatastoreCreateSpec)mParent.VmfsDatastoreOption.Spec).Vmfs.BlockSizeMb != null)
			{
				mComboBoxMaxFileSize.Enabled = true;
				blocksize = (int)((VmfsDatastoreCreateSpec)mParent.VmfsDatastoreOption.Spec).Vmfs.BlockSizeMb;
			}
			if (blocksize == 0)
				mComboBoxMaxFileSize.Enabled = false;
		}
		/// <summary>
		/// Reverse lookup from display text to block size in MB; a null or unknown text yields 0.
		/// </summary>
		int GetKey(String val)
		{
			if (val == null) return 0;
			foreach (int i in mFileBlockSize.Keys)
			{
				if (val == (string)mFileBlockSize[i])
				{
					return i;
				}
			}
			return 0;
		}

		void InitializeComboBoxFileSystem()
		{
			mComboBoxFileSystem.DropDownStyle = ComboBoxStyle.DropDownList;
			mComboBoxFileSystem.Items.Add("VMFS-3");
			mComboBoxFileSystem.SelectedIndex = 0;
		}
		#endregion Private methods

		#region Public Methods
		public override void OnActivate()
		{
			// Saved ranges from an earlier pass are discarded so each validation records a fresh
			// set.
			blockRanges.Clear();
			if (mUpDownCapacity.Value == 0)
			{
				// Raising Maximum first lets the preloaded size be assigned without falling
				// outside the control's range; a value the user entered earlier is kept on
				// revisits.
				mUpDownCapacity.Maximum = int.MaxValue;
				mUpDownCapacity.Value = GetSizeInGB(mParent.VmfsDatastoreOption);
			}
			// Clearing before refilling keeps the single VMFS-3 item from piling up, and selecting
			// it raises SelectedIndexChanged, which pushes VmfsType to the parent.
			mComboBoxFileSystem.Items.Clear();
			InitializeComboBoxFileSystem();
			SetMaxFileSizeComboEnableProp();
			base.OnActivate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// Start/end block pairs saved by CustomLayout before it shrinks anything, one pair per
		/// partition or extent.
		/// </summary>
		public ArrayList BlockRanges
		{
			get
			{
				return blockRanges;
			}
		}

		/// <summary>
		/// Converts the size text into GB. The code expects the last three characters to hold the
		/// unit and the first two of them, trimmed, to give its letter: "500 MB" yields 500 and
		/// "M", so 500 / 1024 ≈ 0.49 GB. A letter with no case, such as "G", leaves the number as
		/// is, and an empty number part gives 0.
		/// </summary>
		private static decimal GetSizeInGB(VmfsDatastoreOption vmfsDatastoreOption)
		{
			string sz = "";

			sz = Util.GetSize(vmfsDatastoreOption, "g");
			string val = sz.Substring(0, sz.Length - 3);
			decimal szDecimal = 0.0M;
			if (val != string.Empty)
			{
				szDecimal = Convert.ToDecimal(val);
			}

			int b = 1024;
			string temp = sz.Substring(sz.Length - 3, 2);
			temp = temp.Trim();
			switch (temp)		
			{
				case "B":
					szDecimal = Convert.ToDecimal(szDecimal / (b * b * b)); break;
				case "K":
					szDecimal = Convert.ToDecimal(szDecimal / (b * b)); break;
				case "M":
					szDecimal = Convert.ToDecimal(szDecimal / b); break;
			}
			return szDecimal;
		}
		public long GetBlocks
		{
			get
			{
				return this.mNoBlocks;
			}
		}
		#endregion Public properties

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiskLunFormattingPg));
			this.staticGB = new System.Windows.Forms.GroupBox();
			this.mComboBoxFileSystem = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.MaxFileGB = new System.Windows.Forms.GroupBox();
			this.mComboBoxMaxFileSize = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.CapGB = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.mUpDownCapacity = new System.Windows.Forms.NumericUpDown();
			this.mMaxCapCheckBox = new System.Windows.Forms.CheckBox();
			this.staticGB.SuspendLayout();
			this.MaxFileGB.SuspendLayout();
			this.CapGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mUpDownCapacity)).BeginInit();
			this.SuspendLayout();
			// 
			// staticGB
			// 
			this.staticGB.AccessibleDescription = resources.GetString("staticGB.AccessibleDescription");
			this.staticGB.AccessibleName = resources.GetString("staticGB.AccessibleName");
			this.staticGB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGB.Anchor")));
			this.staticGB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGB.BackgroundImage")));
			this.staticGB.Controls.Add(this.mComboBoxFileSystem);
			this.staticGB.Controls.Add(this.label1);
			this.staticGB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGB.Dock")));
			this.staticGB.Enabled = ((bool)(resources.GetObject("staticGB.Enabled")));
			this.staticGB.Font = ((System.Drawing.Font)(resources.GetObject("staticGB.Font")));
			this.staticGB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGB.ImeMode")));
			this.staticGB.Location = ((System.Drawing.Point)(resources.GetObject("staticGB.Location")));
			this.staticGB.Name = "staticGB";
			this.staticGB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGB.RightToLeft")));
			this.staticGB.Size = ((System.Drawing.Size)(resources.GetObject("staticGB.Size")));
			this.staticGB.TabIndex = ((int)(resources.GetObject("staticGB.TabIndex")));
			this.staticGB.TabStop = false;
			this.staticGB.Text = resources.GetString("staticGB.Text");
			this.staticGB.Visible = ((bool)(resources.GetObject("staticGB.Visible")));
			// 
			// mComboBoxFileSystem
			// 
			this.mComboBoxFileSystem.AccessibleDescription = resources.GetString("mComboBoxFileSystem.AccessibleDescription");
			this.mComboBoxFileSystem.AccessibleName = resources.GetString("mComboBoxFileSystem.AccessibleName");
			this.mComboBoxFileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxFileSystem.Anchor")));
			this.mComboBoxFileSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxFileSystem.BackgroundImage")));
			this.mComboBoxFileSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxFileSystem.Dock")));
			this.mComboBoxFileSystem.Enabled = ((bool)(resources.GetObject("mComboBoxFileSystem.Enabled")));
			this.mComboBoxFileSystem.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxFileSystem.Font")));
			this.mComboBoxFileSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxFileSystem.ImeMode")));
			this.mComboBoxFileSystem.IntegralHeight = ((bool)(resources.GetObject("mComboBoxFileSystem.IntegralHeight")));
			this.mComboBoxFileSystem.ItemHeight = ((int)(resources.GetObject("mComboBoxFileSystem.ItemHeight")));
			this.mComboBoxFileSystem.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxFileSystem.Location")));
			this.mComboBoxFileSystem.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxFileSystem.MaxDropDownItems")));
			this.mComboBoxFileSystem.MaxLength = ((int)(resources.GetObject("mComboBoxFileSystem.MaxLength")));
			this.mComboBoxFileSystem.Name = "mComboBoxFileSystem";
			this.mComboBoxFileSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxFileSystem.RightToLeft")));
			this.mComboBoxFileSystem.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxFileSystem.Size")));
			this.mComboBoxFileSystem.TabIndex = ((int)(resources.GetObject("mComboBoxFileSystem.TabIndex")));
			this.mComboBoxFileSystem.Text = resources.GetString("mComboBoxFileSystem.Text");
			this.mComboBoxFileSystem.Visible = ((bool)(resources.GetObject("mComboBoxFileSystem.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// MaxFileGB
			// 
			this.MaxFileGB.AccessibleDescription = resources.GetString("MaxFileGB.AccessibleDescription");
			this.MaxFileGB.AccessibleName = resources.GetString("MaxFileGB.AccessibleName");
			this.MaxFileGB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MaxFileGB.Anchor")));
			this.MaxFileGB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MaxFileGB.BackgroundImage")));
			this.MaxFileGB.Controls.Add(this.mComboBoxMaxFileSize);
			this.MaxFileGB.Controls.Add(this.label2);
			this.MaxFileGB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MaxFileGB.Dock")));
			this.MaxFileGB.Enabled = ((bool)(resources.GetObject("MaxFileGB.Enabled")));
			this.MaxFileGB.Font = ((System.Drawing.Font)(resources.GetObject("MaxFileGB.Font")));
			this.MaxFileGB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MaxFileGB.ImeMode")));
			this.MaxFileGB.Location = ((System.Drawing.Point)(resources.GetObject("MaxFileGB.Location")));
			this.MaxFileGB.Name = "MaxFileGB";
			this.MaxFileGB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MaxFileGB.RightToLeft")));
			this.MaxFileGB.Size = ((System.Drawing.Size)(resources.GetObject("MaxFileGB.Size")));
			this.MaxFileGB.TabIndex = ((int)(resources.GetObject("MaxFileGB.TabIndex")));
			this.MaxFileGB.TabStop = false;
			this.MaxFileGB.Text = resources.GetString("MaxFileGB.Text");
			this.MaxFileGB.Visible = ((bool)(resources.GetObject("MaxFileGB.Visible")));
			// 
			// mComboBoxMaxFileSize
			// 
			this.mComboBoxMaxFileSize.AccessibleDescription = resources.GetString("mComboBoxMaxFileSize.AccessibleDescription");
			this.mComboBoxMaxFileSize.AccessibleName = resources.GetString("mComboBoxMaxFileSize.AccessibleName");
			this.mComboBoxMaxFileSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxMaxFileSize.Anchor")));
			this.mComboBoxMaxFileSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxMaxFileSize.BackgroundImage")));
			this.mComboBoxMaxFileSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxMaxFileSize.Dock")));
			this.mComboBoxMaxFileSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mComboBoxMaxFileSize.Enabled = ((bool)(resources.GetObject("mComboBoxMaxFileSize.Enabled")));
			this.mComboBoxMaxFileSize.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxMaxFileSize.Font")));
			this.mComboBoxMaxFileSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxMaxFileSize.ImeMode")));
			this.mComboBoxMaxFileSize.IntegralHeight = ((bool)(resources.GetObject("mComboBoxMaxFileSize.IntegralHeight")));
			this.mComboBoxMaxFileSize.ItemHeight = ((int)(resources.GetObject("mComboBoxMaxFileSize.ItemHeight")));
			this.mComboBoxMaxFileSize.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxMaxFileSize.Location")));
			this.mComboBoxMaxFileSize.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxMaxFileSize.MaxDropDownItems")));
			this.mComboBoxMaxFileSize.MaxLength = ((int)(resources.GetObject("mComboBoxMaxFileSize.MaxLength")));
			this.mComboBoxMaxFileSize.Name = "mComboBoxMaxFileSize";
			this.mComboBoxMaxFileSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxMaxFileSize.RightToLeft")));
			this.mComboBoxMaxFileSize.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxMaxFileSize.Size")));
			this.mComboBoxMaxFileSize.TabIndex = ((int)(resources.GetObject("mComboBoxMaxFileSize.TabIndex")));
			this.mComboBoxMaxFileSize.Text = resources.GetString("mComboBoxMaxFileSize.Text");
			this.mComboBoxMaxFileSize.Visible = ((bool)(resources.GetObject("mComboBoxMaxFileSize.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// CapGB
			// 
			this.CapGB.AccessibleDescription = resources.GetString("CapGB.AccessibleDescription");
			this.CapGB.AccessibleName = resources.GetString("CapGB.AccessibleName");
			this.CapGB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CapGB.Anchor")));
			this.CapGB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CapGB.BackgroundImage")));
			this.CapGB.Controls.Add(this.label3);
			this.CapGB.Controls.Add(this.mUpDownCapacity);
			this.CapGB.Controls.Add(this.mMaxCapCheckBox);
			this.CapGB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CapGB.Dock")));
			this.CapGB.Enabled = ((bool)(resources.GetObject("CapGB.Enabled")));
			this.CapGB.Font = ((System.Drawing.Font)(resources.GetObject("CapGB.Font")));
			this.CapGB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CapGB.ImeMode")));
			this.CapGB.Location = ((System.Drawing.Point)(resources.GetObject("CapGB.Location")));
			this.CapGB.Name = "CapGB";
			this.CapGB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CapGB.RightToLeft")));
			this.CapGB.Size = ((System.Drawing.Size)(resources.GetObject("CapGB.Size")));
			this.CapGB.TabIndex = ((int)(resources.GetObject("CapGB.TabIndex")));
			this.CapGB.TabStop = false;
			this.CapGB.Text = resources.GetString("CapGB.Text");
			this.CapGB.Visible = ((bool)(resources.GetObject("CapGB.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// mUpDownCapacity
			// 
			this.mUpDownCapacity.AccessibleDescription = resources.GetString("mUpDownCapacity.AccessibleDescription");
			this.mUpDownCapacity.AccessibleName = resources.GetString("mUpDownCapacity.AccessibleName");
			this.mUpDownCapacity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUpDownCapacity.Anchor")));
			this.mUpDownCapacity.DecimalPlaces = 2;
			this.mUpDownCapacity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUpDownCapacity.Dock")));
			this.mUpDownCapacity.Enabled = ((bool)(resources.GetObject("mUpDownCapacity.Enabled")));
			this.mUpDownCapacity.Font = ((System.Drawing.Font)(resources.GetObject("mUpDownCapacity.Font")));
			this.mUpDownCapacity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUpDownCapacity.ImeMode")));
			this.mUpDownCapacity.Location = ((System.Drawing.Point)(resources.GetObject("mUpDownCapacity.Location")));
			this.mUpDownCapacity.Name = "mUpDownCapacity";
			this.mUpDownCapacity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUpDownCapacity.RightToLeft")));
			this.mUpDownCapacity.Size = ((System.Drawing.Size)(resources.GetObject("mUpDownCapacity.Size")));
			this.mUpDownCapacity.TabIndex = ((int)(resources.GetObject("mUpDownCapacity.TabIndex")));
			this.mUpDownCapacity.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mUpDownCapacity.TextAlign")));
			this.mUpDownCapacity.ThousandsSeparator = ((bool)(resources.GetObject("mUpDownCapacity.ThousandsSeparator")));
			this.mUpDownCapacity.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("mUpDownCapacity.UpDownAlign")));
			this.mUpDownCapacity.Visible = ((bool)(resources.GetObject("mUpDownCapacity.Visible")));
			// 
			// mMaxCapCheckBox
			// 
			this.mMaxCapCheckBox.AccessibleDescription = resources.GetString("mMaxCapCheckBox.AccessibleDescription");
			this.mMaxCapCheckBox.AccessibleName = resources.GetString("mMaxCapCheckBox.AccessibleName");
			this.mMaxCapCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMaxCapCheckBox.Anchor")));
			this.mMaxCapCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mMaxCapCheckBox.Appearance")));
			this.mMaxCapCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMaxCapCheckBox.BackgroundImage")));
			this.mMaxCapCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMaxCapCheckBox.CheckAlign")));
			this.mMaxCapCheckBox.Checked = true;
			this.mMaxCapCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mMaxCapCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMaxCapCheckBox.Dock")));
			this.mMaxCapCheckBox.Enabled = ((bool)(resources.GetObject("mMaxCapCheckBox.Enabled")));
			this.mMaxCapCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mMaxCapCheckBox.FlatStyle")));
			this.mMaxCapCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("mMaxCapCheckBox.Font")));
			this.mMaxCapCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("mMaxCapCheckBox.Image")));
			this.mMaxCapCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMaxCapCheckBox.ImageAlign")));
			this.mMaxCapCheckBox.ImageIndex = ((int)(resources.GetObject("mMaxCapCheckBox.ImageIndex")));
			this.mMaxCapCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMaxCapCheckBox.ImeMode")));
			this.mMaxCapCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("mMaxCapCheckBox.Location")));
			this.mMaxCapCheckBox.Name = "mMaxCapCheckBox";
			this.mMaxCapCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMaxCapCheckBox.RightToLeft")));
			this.mMaxCapCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("mMaxCapCheckBox.Size")));
			this.mMaxCapCheckBox.TabIndex = ((int)(resources.GetObject("mMaxCapCheckBox.TabIndex")));
			this.mMaxCapCheckBox.Text = resources.GetString("mMaxCapCheckBox.Text");
			this.mMaxCapCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMaxCapCheckBox.TextAlign")));
			this.mMaxCapCheckBox.Visible = ((bool)(resources.GetObject("mMaxCapCheckBox.Visible")));
			// 
			// $this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.CapGB);
			this.Controls.Add(this.MaxFileGB);
			this.Controls.Add(this.staticGB);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DiskLunFormattingPg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.staticGB.ResumeLayout(false);
			this.MaxFileGB.ResumeLayout(false);
			this.CapGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mUpDownCapacity)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Event called when the status of the checkbox changes
		/// </summary>
		private void mMaxCapCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecked means the user types a custom capacity.
			if (!mMaxCapCheckBox.Checked)
			{
				mUpDownCapacity.Enabled = true;
				return;
			}
			// Checking the box restores the full original size and reassigns the parent's option
			// from VmfsDatastoreOptionOrig.
			mUpDownCapacity.Value = GetSizeInGB(mParent.VmfsDatastoreOptionOrig);
			mParent.VmfsDatastoreOption = mParent.VmfsDatastoreOptionOrig;
			mUpDownCapacity.Enabled = false;
		}

		private void mComboBoxFileSystem_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs whenever the selection changes, including the programmatic selection in
			// InitializeComboBoxFileSystem.
			mParent.VmfsType = mComboBoxFileSystem.SelectedItem.ToString();
		}
		public override PageValidationResult ValidateData()
		{
			// The capacity is checked and the layout rewritten only for a custom capacity; with
			// the box checked the option is used as it stands.
			if (!mMaxCapCheckBox.Checked)
			{
				if (!ValidateUpDownCapacity())
				{
					return InValidateData();
				}
				CustomLayout();
				if (!mLayoutValid)
				{
					return InValidateData();
				}
			}

			// The block size is written back only when the combo is enabled, mapping the selected
			// text to MB through GetKey.
			if (mParent.VmfsDatastoreOption.Spec is VmfsDatastoreCreateSpec
				&& mComboBoxMaxFileSize.Enabled)
			{
				((VmfsDatastoreCreateSpec)mParent.VmfsDatastoreOption.Spec).Vmfs.BlockSizeMb = (IntOptional)GetKey(mComboBoxMaxFileSize.SelectedItem.ToString());
			}

			return base.ValidateData();
		}
		/// <summary>
		/// layout partitions according to user input in the upDownCapacity
		/// </summary>
		private void CustomLayout()
		{
			mLayoutValid = true;
			// Converts the requested GB to a block count using the extent's block size. For
			// example, 1,073,741,824 bytes with a 512-byte block gives 2,097,152 blocks.
			if (mParent.VmfsDatastoreOption != null)
			{
				VmfsDatastoreOption vmfsDatastoreOption = mParent.VmfsDatastoreOption;
				if (vmfsDatastoreOption.Info_ is VmfsDatastoreOption.SingleExtentInfo)
				{
					// single extent, no checking for VmfsDatastoreOption.MaxExtent is needed
					VmfsDatastoreOption.SingleExtentInfo info = (VmfsDatastoreOption.SingleExtentInfo)vmfsDatastoreOption.Info_;
					long bytes = Util.ConvertGbToBytes(mUpDownCapacity.Value);
					long noBlocksToUse = bytes / info.VmfsExtent.Start.BlockSize;
					long maxBlockCount = info.VmfsExtent.End.Block - info.VmfsExtent.Start.Block;
					// A request longer than the extent is rejected with an error and the layout is
					// left unchanged.
					if (noBlocksToUse > maxBlockCount)
					{
						mLayoutValid = false;
						Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.DiskLunFormattingPg.ChangeTheCapacity"),
							Resource.GetString("DatastoresAndVolumes.DiskLunFormattingPg.CapacityError"));
						return;
					}
					// Finds the layout partition matching the extent, saves its original bounds,
					// then moves its end to start plus the requested block count; the extent
					// itself is not edited.
					if ((int)info.VmfsExtent.Partition >= 0)
					{
						int i = 0;
						for (; i <= vmfsDatastoreOption.Info_.Layout.Partition.Count; i++)
						{
							if (vmfsDatastoreOption.Info_.Layout.Partition[i].Partition == (int)info.VmfsExtent.Partition)
								break;
						}
						blockRanges.Add(vmfsDatastoreOption.Info_.Layout.Partition[i].Start.Block);
						blockRanges.Add(vmfsDatastoreOption.Info_.Layout.Partition[i].End.Block);
						vmfsDatastoreOption.Info_.Layout.Partition[i].End.Block = vmfsDatastoreOption.Info_.Layout.Partition[i].Start.Block + noBlocksToUse;
					}
				}
				else if (vmfsDatastoreOption.Info_ is VmfsDatastoreOption.MultipleExtentInfo)
				{
					VmfsDatastoreOption.MultipleExtentInfo info = (VmfsDatastoreOption.MultipleExtentInfo)vmfsDatastoreOption.Info_;
					int j;
					// adding block ranges for potential failures in datastore creation
					for (j = 0; j < info.VmfsExtent.Count; j++)
					{
						blockRanges.Add(info.VmfsExtent[j].Start.Block);
						blockRanges.Add(info.VmfsExtent[j].End.Block);
					}
					long bytes = Util.ConvertGbToBytes(mUpDownCapacity.Value);
					long totalBlockCount = 0;
					foreach (Vmomi.Host.DiskPartitionInfo.BlockRange item in info.VmfsExtent)
					{
						totalBlockCount += item.End.Block - item.Start.Block;
					}
					if (info.VmfsExtent.Count > 0)
					{
						// The block size of the first extent is used for the whole request.
						long noBlocksToUse = bytes / info.VmfsExtent[0].Start.BlockSize;
						if (noBlocksToUse > totalBlockCount)
						{
							mLayoutValid = false;
							Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.DiskLunFormattingPg.ChangeTheCapacity"),
								Resource.GetString("DatastoresAndVolumes.DiskLunFormattingPg.CapacityError"));
							return;
						}
						j = 0;
						// remove unnecessary extents and update block numbers
						for (; j < info.VmfsExtent.Count; j++)
						{
							long availableBlocks = info.VmfsExtent[j].End.Block - info.VmfsExtent[j].Start.Block;
							if (availableBlocks > noBlocksToUse)
							{
								//Set end block of only those partitions which have not been taken from
								info.VmfsExtent[j].End.Block = info.VmfsExtent[j].Start.Block + noBlocksToUse;
								for (int i = 0; i < vmfsDatastoreOption.Info_.Layout.Partition.Count; i++)
								{
									if (vmfsDatastoreOption.Info_.Layout.Partition[i].Partition == (int)info.VmfsExtent[j].Partition)
										vmfsDatastoreOption.Info_.Layout.Partition[i].End.Block = vmfsDatastoreOption.Info_.Layout.Partition[i].Start.Block + noBlocksToUse;
								}
								// Steps past the truncated extent so the removal loop starts at
								// the first unneeded one.
								j++;
								break;
							}
							noBlocksToUse -= availableBlocks;
						}
						while (j < info.VmfsExtent.Count)
						{
							info.VmfsExtent.RemoveAt(j);
						}
					}
				}
			}
		}
		/// <summary>
		/// Validates the upDownCapacity control for the amount of spacing needed
		/// </summary>
		/// <returns></returns>
		private bool ValidateUpDownCapacity()
		{
			decimal _value = GetSizeInGB(mParent.VmfsDatastoreOptionOrig);
			bool IsValid = true;
			if (mUpDownCapacity.Value > _value)
			{
				Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.DiskLunFormattingPg.ValueIsGreater"), Resource.GetString("Common.Util.Error"));
				mUpDownCapacity.Value = _value;
				IsValid = false;
			}
			if (mUpDownCapacity.Value <= 0)
			{
				Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.DiskLunFormattingPg.PleaseChange"), Resource.GetString("Common.Util.Error"));
				mUpDownCapacity.Value = _value;
				IsValid = false;
			}
			return IsValid;
		}
		private void mUpDownCapacity_Leave(object sender, System.EventArgs e)
		{
			// The result is ignored here; leaving the field only corrects an out-of-range value,
			// and ValidateData checks it again.
			ValidateUpDownCapacity();
		}
		#endregion Designer generated code
	}
}
