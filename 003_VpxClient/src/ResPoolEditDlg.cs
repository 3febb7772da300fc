/*
 * A dialog for creating or editing a resource pool: its name plus CPU and memory reservation,
 * limit, shares and expandable reservation, each shown in a ResAlloc control. The constructor that
 * takes ResPoolEditInfo does one of two things. If both allocations are present, it loads
 * ValueClone copies of them into the controls through SetControlsValues; otherwise it fills
 * creation defaults. Either way, SetMinMaxLimit bounds the bars. The starting limit state is
 * recorded last, so ValidateSettings warns only about changes. On OK, OnOk validates, checks the
 * controls' CanExit state, and writes the control values back through GetControlsValues for the
 * caller to read from the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Util;
using VpxClient.VMConfig;
using EvteTo.CustomControls;
using Vmomi;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient
{
	public class ResPoolEditDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds the ValueClone result when editing; stays null when creating until OnOk makes a
        /// new instance, which GetControlsValues then fills.
        /// </summary>
        private Vmomi.ResourceAllocationInfo mCPUResAlloc;
        private Vmomi.ResourceAllocationInfo mMemoryResAlloc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mTxtName;
        private System.Windows.Forms.Button mBtnOk;
        private ResAlloc mCPUResAllocControl;
        private ResAlloc mMemoryResAllocControl;
        private System.Windows.Forms.Button mBtnCancel;
        /// <summary>
        /// Created at most once by MinBarMaxMark and shared by the CPU and memory controls.
        /// </summary>
        private VpxClient.VMConfig.MemoryTriangle mMinBarMaxMark;
        /// <summary>
        /// Snapshot taken at the end of the ResPoolEditInfo constructor; ValidateSettings compares
        /// the current unlimited state against it.
        /// </summary>
        private bool mPrevCPUUnlimitedMax;
        private System.Windows.Forms.Button mHelpButton;
        private bool mPrevMemUnlimitedMax;

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResPoolEditDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.mTxtName = new System.Windows.Forms.TextBox();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mCPUResAllocControl = new ResAlloc();
            this.mMemoryResAllocControl = new ResAlloc();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // mTxtName
            // 
            this.mTxtName.AccessibleDescription = resources.GetString("mTxtName.AccessibleDescription");
            this.mTxtName.AccessibleName = resources.GetString("mTxtName.AccessibleName");
            this.mTxtName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtName.Anchor")));
            this.mTxtName.AutoSize = ((bool)(resources.GetObject("mTxtName.AutoSize")));
            this.mTxtName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtName.BackgroundImage")));
            this.mTxtName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtName.Dock")));
            this.mTxtName.Enabled = ((bool)(resources.GetObject("mTxtName.Enabled")));
            this.mTxtName.Font = ((System.Drawing.Font)(resources.GetObject("mTxtName.Font")));
            this.mTxtName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtName.ImeMode")));
            this.mTxtName.Location = ((System.Drawing.Point)(resources.GetObject("mTxtName.Location")));
            this.mTxtName.MaxLength = ((int)(resources.GetObject("mTxtName.MaxLength")));
            this.mTxtName.Multiline = ((bool)(resources.GetObject("mTxtName.Multiline")));
            this.mTxtName.Name = "mTxtName";
            this.mTxtName.PasswordChar = ((char)(resources.GetObject("mTxtName.PasswordChar")));
            this.mTxtName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtName.RightToLeft")));
            this.mTxtName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtName.ScrollBars")));
            this.mTxtName.Size = ((System.Drawing.Size)(resources.GetObject("mTxtName.Size")));
            this.mTxtName.TabIndex = ((int)(resources.GetObject("mTxtName.TabIndex")));
            this.mTxtName.Text = resources.GetString("mTxtName.Text");
            this.mTxtName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtName.TextAlign")));
            this.mTxtName.Visible = ((bool)(resources.GetObject("mTxtName.Visible")));
            this.mTxtName.WordWrap = ((bool)(resources.GetObject("mTxtName.WordWrap")));
            // 
            // mBtnOk
            // 
            this.mBtnOk.AccessibleDescription = resources.GetString("mBtnOk.AccessibleDescription");
            this.mBtnOk.AccessibleName = resources.GetString("mBtnOk.AccessibleName");
            this.mBtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBtnOk.Anchor")));
            this.mBtnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBtnOk.BackgroundImage")));
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBtnOk.Dock")));
            this.mBtnOk.Enabled = ((bool)(resources.GetObject("mBtnOk.Enabled")));
            this.mBtnOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mBtnOk.FlatStyle")));
            this.mBtnOk.Font = ((System.Drawing.Font)(resources.GetObject("mBtnOk.Font")));
            this.mBtnOk.Image = ((System.Drawing.Image)(resources.GetObject("mBtnOk.Image")));
            this.mBtnOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnOk.ImageAlign")));
            this.mBtnOk.ImageIndex = ((int)(resources.GetObject("mBtnOk.ImageIndex")));
            this.mBtnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBtnOk.ImeMode")));
            this.mBtnOk.Location = ((System.Drawing.Point)(resources.GetObject("mBtnOk.Location")));
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBtnOk.RightToLeft")));
            this.mBtnOk.Size = ((System.Drawing.Size)(resources.GetObject("mBtnOk.Size")));
            this.mBtnOk.TabIndex = ((int)(resources.GetObject("mBtnOk.TabIndex")));
            this.mBtnOk.Text = resources.GetString("mBtnOk.Text");
            this.mBtnOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnOk.TextAlign")));
            this.mBtnOk.Visible = ((bool)(resources.GetObject("mBtnOk.Visible")));
            this.mBtnOk.Click += new System.EventHandler(this.OnOk);
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.AccessibleDescription = resources.GetString("mBtnCancel.AccessibleDescription");
            this.mBtnCancel.AccessibleName = resources.GetString("mBtnCancel.AccessibleName");
            this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBtnCancel.Anchor")));
            this.mBtnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBtnCancel.BackgroundImage")));
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBtnCancel.Dock")));
            this.mBtnCancel.Enabled = ((bool)(resources.GetObject("mBtnCancel.Enabled")));
            this.mBtnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mBtnCancel.FlatStyle")));
            this.mBtnCancel.Font = ((System.Drawing.Font)(resources.GetObject("mBtnCancel.Font")));
            this.mBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("mBtnCancel.Image")));
            this.mBtnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnCancel.ImageAlign")));
            this.mBtnCancel.ImageIndex = ((int)(resources.GetObject("mBtnCancel.ImageIndex")));
            this.mBtnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBtnCancel.ImeMode")));
            this.mBtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("mBtnCancel.Location")));
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBtnCancel.RightToLeft")));
            this.mBtnCancel.Size = ((System.Drawing.Size)(resources.GetObject("mBtnCancel.Size")));
            this.mBtnCancel.TabIndex = ((int)(resources.GetObject("mBtnCancel.TabIndex")));
            this.mBtnCancel.Text = resources.GetString("mBtnCancel.Text");
            this.mBtnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnCancel.TextAlign")));
            this.mBtnCancel.Visible = ((bool)(resources.GetObject("mBtnCancel.Visible")));
            // 
            // mCPUResAllocControl
            // 
            this.mCPUResAllocControl.AccessibleDescription = resources.GetString("mCPUResAllocControl.AccessibleDescription");
            this.mCPUResAllocControl.AccessibleName = resources.GetString("mCPUResAllocControl.AccessibleName");
            this.mCPUResAllocControl.AllowMinimumToGrow = false;
            this.mCPUResAllocControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCPUResAllocControl.Anchor")));
            this.mCPUResAllocControl.AutoScroll = ((bool)(resources.GetObject("mCPUResAllocControl.AutoScroll")));
            this.mCPUResAllocControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mCPUResAllocControl.AutoScrollMargin")));
            this.mCPUResAllocControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mCPUResAllocControl.AutoScrollMinSize")));
            this.mCPUResAllocControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCPUResAllocControl.BackgroundImage")));
            this.mCPUResAllocControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCPUResAllocControl.Dock")));
            this.mCPUResAllocControl.Enabled = ((bool)(resources.GetObject("mCPUResAllocControl.Enabled")));
            this.mCPUResAllocControl.Font = ((System.Drawing.Font)(resources.GetObject("mCPUResAllocControl.Font")));
            this.mCPUResAllocControl.GroupBoxName = "CPU Resources";
            this.mCPUResAllocControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCPUResAllocControl.ImeMode")));
            this.mCPUResAllocControl.Location = ((System.Drawing.Point)(resources.GetObject("mCPUResAllocControl.Location")));
            this.mCPUResAllocControl.MaxBarUpperBound = 0;
            this.mCPUResAllocControl.MaxBarLowerBound = 0;
            this.mCPUResAllocControl.MaxBarValue = 0;
            this.mCPUResAllocControl.MinBarUpperBound = 0;
            this.mCPUResAllocControl.MinBarLowerBound = 0;
            this.mCPUResAllocControl.MinBarValue = 0;
            this.mCPUResAllocControl.Name = "mCPUResAllocControl";
            this.mCPUResAllocControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCPUResAllocControl.RightToLeft")));
            this.mCPUResAllocControl.SharesIndex = 0;
            this.mCPUResAllocControl.SharesValue = 0;
            this.mCPUResAllocControl.ShowAllowMinimumToGrow = true;
            this.mCPUResAllocControl.ShowUnlimitedMax = true;
            this.mCPUResAllocControl.Size = ((System.Drawing.Size)(resources.GetObject("mCPUResAllocControl.Size")));
            this.mCPUResAllocControl.TabIndex = ((int)(resources.GetObject("mCPUResAllocControl.TabIndex")));
            this.mCPUResAllocControl.Units = "MHz";
            this.mCPUResAllocControl.UnlimitedMax = false;
            this.mCPUResAllocControl.Visible = ((bool)(resources.GetObject("mCPUResAllocControl.Visible")));
            // 
            // mMemoryResAllocControl
            // 
            this.mMemoryResAllocControl.AccessibleDescription = resources.GetString("mMemoryResAllocControl.AccessibleDescription");
            this.mMemoryResAllocControl.AccessibleName = resources.GetString("mMemoryResAllocControl.AccessibleName");
            this.mMemoryResAllocControl.AllowMinimumToGrow = false;
            this.mMemoryResAllocControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMemoryResAllocControl.Anchor")));
            this.mMemoryResAllocControl.AutoScroll = ((bool)(resources.GetObject("mMemoryResAllocControl.AutoScroll")));
            this.mMemoryResAllocControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mMemoryResAllocControl.AutoScrollMargin")));
            this.mMemoryResAllocControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mMemoryResAllocControl.AutoScrollMinSize")));
            this.mMemoryResAllocControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMemoryResAllocControl.BackgroundImage")));
            this.mMemoryResAllocControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMemoryResAllocControl.Dock")));
            this.mMemoryResAllocControl.Enabled = ((bool)(resources.GetObject("mMemoryResAllocControl.Enabled")));
            this.mMemoryResAllocControl.Font = ((System.Drawing.Font)(resources.GetObject("mMemoryResAllocControl.Font")));
            this.mMemoryResAllocControl.GroupBoxName = "Memory Resources";
            this.mMemoryResAllocControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMemoryResAllocControl.ImeMode")));
            this.mMemoryResAllocControl.Location = ((System.Drawing.Point)(resources.GetObject("mMemoryResAllocControl.Location")));
            this.mMemoryResAllocControl.MaxBarUpperBound = 0;
            this.mMemoryResAllocControl.MaxBarLowerBound = 0;
            this.mMemoryResAllocControl.MaxBarValue = 0;
            this.mMemoryResAllocControl.MinBarUpperBound = 0;
            this.mMemoryResAllocControl.MinBarLowerBound = 0;
            this.mMemoryResAllocControl.MinBarValue = 0;
            this.mMemoryResAllocControl.Name = "mMemoryResAllocControl";
            this.mMemoryResAllocControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMemoryResAllocControl.RightToLeft")));
            this.mMemoryResAllocControl.SharesIndex = 0;
            this.mMemoryResAllocControl.SharesValue = 0;
            this.mMemoryResAllocControl.ShowAllowMinimumToGrow = true;
            this.mMemoryResAllocControl.ShowUnlimitedMax = true;
            this.mMemoryResAllocControl.Size = ((System.Drawing.Size)(resources.GetObject("mMemoryResAllocControl.Size")));
            this.mMemoryResAllocControl.TabIndex = ((int)(resources.GetObject("mMemoryResAllocControl.TabIndex")));
            this.mMemoryResAllocControl.Units = "MB";
            this.mMemoryResAllocControl.UnlimitedMax = false;
            this.mMemoryResAllocControl.Visible = ((bool)(resources.GetObject("mMemoryResAllocControl.Visible")));
            // 
            // mHelpButton
            // 
            this.mHelpButton.AccessibleDescription = resources.GetString("mHelpButton.AccessibleDescription");
            this.mHelpButton.AccessibleName = resources.GetString("mHelpButton.AccessibleName");
            this.mHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mHelpButton.Anchor")));
            this.mHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mHelpButton.BackgroundImage")));
            this.mHelpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mHelpButton.Dock")));
            this.mHelpButton.Enabled = ((bool)(resources.GetObject("mHelpButton.Enabled")));
            this.mHelpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mHelpButton.FlatStyle")));
            this.mHelpButton.Font = ((System.Drawing.Font)(resources.GetObject("mHelpButton.Font")));
            this.mHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("mHelpButton.Image")));
            this.mHelpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpButton.ImageAlign")));
            this.mHelpButton.ImageIndex = ((int)(resources.GetObject("mHelpButton.ImageIndex")));
            this.mHelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mHelpButton.ImeMode")));
            this.mHelpButton.Location = ((System.Drawing.Point)(resources.GetObject("mHelpButton.Location")));
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mHelpButton.RightToLeft")));
            this.mHelpButton.Size = ((System.Drawing.Size)(resources.GetObject("mHelpButton.Size")));
            this.mHelpButton.TabIndex = ((int)(resources.GetObject("mHelpButton.TabIndex")));
            this.mHelpButton.Text = resources.GetString("mHelpButton.Text");
            this.mHelpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mHelpButton.TextAlign")));
            this.mHelpButton.Visible = ((bool)(resources.GetObject("mHelpButton.Visible")));
            this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
            // 
            // ResPoolEditDlg
            // 
            this.AcceptButton = this.mBtnOk;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.mBtnCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.mHelpButton);
            this.Controls.Add(this.mMemoryResAllocControl);
            this.Controls.Add(this.mCPUResAllocControl);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mTxtName);
            this.Controls.Add(this.label1);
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
            this.Name = "ResPoolEditDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
        }

        private string mName = "";
        /// <summary>
        /// Stays -1 when only the parameterless constructor runs; otherwise it holds the max bar
        /// value after setup.
        /// </summary>
        private int  mPrevCPUMaxValue = -1;
        private int  mPrevMemMaxValue = -1;
        private bool mCanRename = true;
        /// <summary>
        /// Both controls report into this one flag, so it holds the value from whichever control
        /// raised CanExit last.
        /// </summary>
        private bool mCanExit = true; // init this to true as its dependant on event to be changed to false.

		public ResPoolEditDlg()
		{
			InitializeComponent();
			DialogsDisplayParams.SetDialogDisplayParams(this);
            // Runs after InitializeComponent so the localized units and group names below replace
            // the designer strings.
            Helper.SetMaxLength(mTxtName);

            mCPUResAllocControl.Units    = Resource.GetString("vpxClient.ResPoolEditDlg.MHz");
            mMemoryResAllocControl.Units = Resource.GetString("vpxClient.ResPoolEditDlg.MB");
            mCPUResAllocControl.GroupBoxName = Resource.GetString("vpxClient.ResPoolEditDlg.CPUResources");
            mMemoryResAllocControl.GroupBoxName = Resource.GetString("vpxClient.ResPoolEditDlg.MemoryResources");

            // handle the validation events on Ok click
            mCPUResAllocControl.CanExit    += new ResAllocCanExit(OnResAllocControlCanExit);
            mMemoryResAllocControl.CanExit += new ResAllocCanExit(OnResAllocControlCanExit);
		}

        public ResPoolEditDlg(ResPoolEditInfo rpei) : this()
        {
            mName = rpei.mName;
            mTxtName.Text = mName;
            mTxtName.Enabled = rpei.mCanEditName;
            if (!mTxtName.Enabled)
            {
                this.Text += " - " +mName;
                mTxtName.Hide();
                label1.Hide();
                ResizeAllComponents();
            }

            // Both allocations must be non-null to edit. If only one is supplied, the creation
            // path runs and OnOk later skips creating instances, because one field is still
            // non-null.
            if (rpei.mCpuResAlloc != null && rpei.mMemoryResAlloc != null)
            {
                mCPUResAlloc = (ResourceAllocationInfo) rpei.mCpuResAlloc.ValueClone();
                SetControlsValues(mCPUResAlloc, mCPUResAllocControl, rpei.mMinCPURangeMin, rpei.mMinCPURangeMax, rpei.mMaxCPURangeMin, rpei.mMaxCPURangeMax,
                                  rpei.mCPUMinExpandable, Helper.ShareType.CPU, rpei.mShareCpuMultiplier);

                mMemoryResAlloc = (ResourceAllocationInfo) rpei.mMemoryResAlloc.ValueClone();
                SetControlsValues(mMemoryResAlloc, mMemoryResAllocControl, rpei.mMinMemoryRangeMin, rpei.mMinMemoryRangeMax, rpei.mMaxMemoryRangeMin, rpei.mMaxMemoryRangeMax,
                                  rpei.mMemoryMinExpandable, Helper.ShareType.MEMORY, rpei.mShareMemoryMultiplier);
            }
            else
            {
                this.Text = Resource.GetString("vpxClient.ResPoolEditDlg.CreateResourcePool");
                SetMinMaxLimit(mCPUResAllocControl, rpei.mMinCPURangeMin, rpei.mMinCPURangeMax, rpei.mMaxCPURangeMin, rpei.mMaxCPURangeMax);
                // A new pool starts with the reservation at the lowest allowed value and the limit
                // at the top of the range, with unlimited checked.
                mCPUResAllocControl.MinBarValue = (int)rpei.mMinCPURangeMin;
                mCPUResAllocControl.MaxBarValue = (int)rpei.mMaxCPURangeMax;
                mCPUResAllocControl.AllowMinimumToGrow = true;
                mCPUResAllocControl.UnlimitedMax = true;
                SetDefaultShares(mCPUResAllocControl, Helper.ShareType.CPU, rpei.mShareCpuMultiplier);

                SetMinMaxLimit(mMemoryResAllocControl, rpei.mMinMemoryRangeMin, rpei.mMinMemoryRangeMax, rpei.mMaxMemoryRangeMin, rpei.mMaxMemoryRangeMax);
                mMemoryResAllocControl.MinBarValue = (int)rpei.mMinMemoryRangeMin;
                mMemoryResAllocControl.MaxBarValue = (int)rpei.mMaxMemoryRangeMax;
                mMemoryResAllocControl.AllowMinimumToGrow = true;
                mMemoryResAllocControl.UnlimitedMax = true;
                SetDefaultShares(mMemoryResAllocControl, Helper.ShareType.MEMORY, rpei.mShareMemoryMultiplier);
            }

            // Runs on both paths; on the creation path the allocations passed here may be null.
            Helper.SetCustomSharesLimits(false, mCPUResAllocControl, rpei.mCpuResAlloc, rpei.mCanEditName);
            Helper.SetCustomSharesLimits(true, mMemoryResAllocControl, rpei.mMemoryResAlloc, rpei.mCanEditName);

            // Recorded after all setup so a later low-limit warning fires only when the user
            // changes something.
            mPrevCPUUnlimitedMax = mCPUResAllocControl.UnlimitedMax;
            mPrevCPUMaxValue = mCPUResAllocControl.MaxBarValue;
            mPrevMemUnlimitedMax = mMemoryResAllocControl.UnlimitedMax;
            mPrevMemMaxValue = mMemoryResAllocControl.MaxBarValue;
        }

        /// <summary>
        /// The null check makes the marker and its label appear only once, even when SetMinMaxLimit
        /// calls this for both CPU and memory. Each first call grows the dialog by the label height
        /// plus 4.
        /// </summary>
        private void MinBarMaxMark()
        {
            if (mMinBarMaxMark == null)
            {
                int top = mMemoryResAllocControl.Bottom + 10;
                mMinBarMaxMark = new MemoryTriangle(8, top, Color.Orange, Color.OrangeRed);
                mMinBarMaxMark.Enabled = false; // We only need to show the color.
                this.Controls.Add(mMinBarMaxMark);
                // Without this, Tab navigation in the dialog causes this component to get the focus.
                mMinBarMaxMark.TabStop = false;

                LabelEx label = Helper.AddLabel(this, mMinBarMaxMark.Location.X + mMinBarMaxMark.Width + 4, top, Resource.GetString("vpxClient.ResPoolEditDlg.MaximumofParent"), FontStyle.Regular, true);
                this.Height += label.Height + 4;
            }
        }

        // Returns the Resource Pool Name as set either via public ctor params or the dialog
        public string ResourceName 
        {
            get 
            {
                return mName;
            }
        }

        // Returns the CPU resource allocation as set in the dialog
        public Vmomi.ResourceAllocationInfo CPUResourceAllocation 
        {
            get 
            {
                return mCPUResAlloc;
            }
        }

        // Returns the Memory resource allocation as set in the dialog
        public Vmomi.ResourceAllocationInfo MemoryResourceAllocation 
        {
            get 
            {
                return mMemoryResAlloc;
            }
        }

        // Set to false if the dialog should not allow the user to rename the object
        // Default is true.
        public bool CanRename
        {
            get 
            {
                return mCanRename;
            }
            set 
            {
                // Only disables the name box; setting true afterward does not re-enable it.
                mCanRename = value;
                if (mCanRename == false)
                {
                    mTxtName.Enabled = false;
                }
            }
        }

        private void ResizeAllComponents()
        {
            // Example: a label 13 pixels high removes 21 pixels from the dialog height and moves
            // both controls up by the same amount.
            int diffHeight = label1.Height + 8;

            // Shrink all the items when no Name allowed for edit. 
            this.Height -= diffHeight;
            System.Drawing.Point pt = mCPUResAllocControl.Location;
            pt.Y -= diffHeight;
            mCPUResAllocControl.Location = pt;
            pt = mMemoryResAllocControl.Location;
            pt.Y -= diffHeight;
            mMemoryResAllocControl.Location = pt;            
        }

        private void SetDefaultShares(ResAlloc resAllocControl, Helper.ShareType type, int multiplier)
        {
            resAllocControl.Multiplier = multiplier;
            resAllocControl.ShareType  = type;
            resAllocControl.SetShares( SharesInfo.Level.normal,  Helper.GetShareValue( type, SharesInfo.Level.normal, multiplier ) );
            resAllocControl.EnableSharesValue(false);
        }

        /// <summary>
        /// The long ranges are cast to int for the bars. Min lower bounds start at 0;
        /// SetControlsValues may raise the bar's lower bound afterward.
        /// </summary>
        private void SetMinMaxLimit(ResAlloc resAllocControl, long minRangeMin, long minRangeMax, long maxRangeMin, long maxRangeMax)
        {
            resAllocControl.MaxBarLowerBound = (int) maxRangeMin;
            resAllocControl.MaxBarUpperBound = (int) maxRangeMax;
            resAllocControl.MaxSpinLowerBound = 0;
            resAllocControl.MaxSpinUpperBound = (int)maxRangeMax;

            resAllocControl.MinBarLowerBound = 0;
            resAllocControl.MinSpinLowerBound = 0;

            // When the reservation ceiling differs from the limit ceiling, the min bar spans the
            // full limit range but is capped with a marker. Example: minRangeMax 2000 and
            // maxRangeMax 3000 give an upper bound of 3000 with a cap at 2000.
            if (minRangeMax != maxRangeMax)
            {
                MinBarMaxMark();
                resAllocControl.MinBarUpperBound = (int) maxRangeMax;
                resAllocControl.MinSpinUpperBound = minRangeMax;

                resAllocControl.SetMinBarMaxLimit((int) minRangeMax);
            }
            else
            {
                resAllocControl.MinBarUpperBound  = (int) minRangeMax;
                resAllocControl.MinSpinUpperBound = (int) minRangeMax;
            }
        }

        private void SetControlsValues(ResourceAllocationInfo resAlloc, ResAlloc resAllocControl, long minRangeMin, long minRangeMax, long maxRangeMin, long maxRangeMax, 
                                       bool minExpandable, Helper.ShareType type, int multiplier)
        {
            resAllocControl.ShareType = type;

            SetMinMaxLimit(resAllocControl, minRangeMin, minRangeMax, maxRangeMin, maxRangeMax);

            // A null Limit or -1 means unlimited, and the max bar sits at maxRangeMax. A limit
            // below the reservation shows the reservation instead; for example, limit 500 with
            // reservation 800 puts the max bar at 800.
            if (resAlloc.Limit != null && resAlloc.Limit != -1) 
            {
                if (resAlloc.Reservation != null && ((long) resAlloc.Limit) < ((long) resAlloc.Reservation) ) 
                {
                    resAllocControl.MaxBarValue = (int) ((long) resAlloc.Reservation);
                }
                else 
                {
                    resAllocControl.MaxBarValue = (int) ((long) resAlloc.Limit);
                }
                resAllocControl.UnlimitedMax = false;
            }
            else 
            {
                resAllocControl.MaxBarValue  = (int) maxRangeMax;
                resAllocControl.UnlimitedMax = true;
            }

            // A missing reservation, or one below minRangeMin, falls back to minRangeMin. For
            // example, reservation 100 with minRangeMin 256 shows 256.
            if (resAlloc.Reservation != null && ((long) resAlloc.Reservation) >= minRangeMin ) 
            {
                resAllocControl.MinBarValue = (int) ((long) resAlloc.Reservation );
            }
            else 
            {
                resAllocControl.MinBarValue = (int) minRangeMin;
            }
            
            // Done after the value is set, and only for a positive minimum, so a 0 minimum keeps
            // the lower bound of 0 from SetMinMaxLimit.
            if (minRangeMin > 0)
                resAllocControl.MinBarLowerBound = (int) minRangeMin;            

            if (resAlloc.Shares != null)
            {
                resAllocControl.Multiplier = multiplier;
                resAllocControl.SetShares(resAlloc.Shares.Level_, resAlloc.Shares.Shares);
                // Only the custom level leaves the numeric share value editable.
                if (resAlloc.Shares.Level_ != SharesInfo.Level.custom)
                {
                    resAllocControl.EnableSharesValue(false);
                }
            }
            else 
            {
                SetDefaultShares(resAllocControl, type, multiplier);
            }

            // When not expandable, the checkbox is disabled and its state is left as it already
            // was. A null ExpandableReservation also leaves it unchanged.
            if (minExpandable)
            {
                if (resAlloc.ExpandableReservation != null)
                    resAllocControl.AllowMinimumToGrow = (bool) resAlloc.ExpandableReservation;
            }
            else
            {
                resAllocControl.EnableAllowGrow(false);
            }
        }

        /// <summary>
        /// Does nothing for a null allocation. Every field shown in the dialog is overwritten. An
        /// unlimited max becomes -1, and Shares is always a fresh instance whose level is mapped
        /// from the control's selection through ServerEnumsList.mSharesInfoLevels.
        /// </summary>
        private void GetControlsValues(ResourceAllocationInfo resAlloc, ResAlloc resAllocControl)
        {
            if (resAlloc != null) 
            {
                resAlloc.Reservation = resAllocControl.MinBarValue;

                if (resAllocControl.UnlimitedMax)
                    resAlloc.Limit = -1;
                else
                    resAlloc.Limit = resAllocControl.MaxBarValue;

                resAlloc.Shares = SharesInfo.NewInstance();
                resAlloc.Shares.Level_ = (SharesInfo.Level) ServerEnumsList.mSharesInfoLevels.CsKey(resAllocControl.GetShares());
                resAlloc.Shares.Shares = resAllocControl.GetSharesValue();
                resAlloc.ExpandableReservation  = resAllocControl.AllowMinimumToGrow;
                resAlloc.OverheadLimit          = null;          // Not supported by the UI
            }
        }

        /// <summary>
        /// The name is required only while mCanRename is true. The CPU limit below 100 and the
        /// memory limit below 32 each prompt only when the limit changed while limited, or
        /// unlimited was just switched off. For example, a CPU limit loaded at 50 and left at 50
        /// passes silently, while changing it to 80 prompts. Cancel on either prompt keeps the
        /// dialog open.
        /// </summary>
        private bool ValidateSettings()
        {
            if (this.mCanRename && mTxtName.Text.Trim().Length == 0)
            {
                Dialogs.ShowError(Resource.GetString("vpxClient.ResPoolEditDlg.ResourcePoolName"), Resource.GetString("Common.Util.Error"));
                mTxtName.Select();
                return false;
            }
            
            if (mCPUResAllocControl.MaxBarValue < 100) 
            {
                if ((mCPUResAllocControl.MaxBarValue != mPrevCPUMaxValue && !mCPUResAllocControl.UnlimitedMax) ||
                    (mPrevCPUUnlimitedMax && !mCPUResAllocControl.UnlimitedMax))
                {
                    if (Dialogs.ShowWarning(String.Format(Resource.GetString("VMConfig.RPCpu.CPULimitWarning"), mCPUResAllocControl.MaxBarValue), Resource.GetString("VMConfig.RPCpu.CPULimitWarningTitle"),
                                               MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                        return false;
                }
            }
            
            if (mMemoryResAllocControl.MaxBarValue < 32)
            {
                if ((mMemoryResAllocControl.MaxBarValue != mPrevMemMaxValue && !mMemoryResAllocControl.UnlimitedMax) ||
                    (mPrevMemUnlimitedMax && !mMemoryResAllocControl.UnlimitedMax))
                {
                    if (Dialogs.ShowWarning(String.Format(Resource.GetString("VMConfig.RPCpu.MemoryLimitWarning"), mMemoryResAllocControl.MaxBarValue), Resource.GetString("VMConfig.RPCpu.MemoryLimitWarningTitle"),
                        MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)        
                        return false;
                }
            }
            return true;
        }

		protected override bool ProcessDialogKey(Keys keyData) 
		{
			// Focus moves to OK before the base class handles Enter for the AcceptButton.
			if (keyData == Keys.Enter) 
            {
				mBtnOk.Focus();
			}
		
			return base.ProcessDialogKey(keyData);
		}

		private void OnOk(object sender, System.EventArgs e)
		{
            // The OK button already carries DialogResult.OK; resetting it to None on failure keeps
            // the modal dialog open.
            DialogResult = DialogResult.OK;
			if(!ValidateSettings() || !mCanExit)
			{
				DialogResult=DialogResult.None;  
				return;
			}

            mName = mTxtName.Text;
            // Both fields are null only on the creation path, where fresh allocations receive the
            // control values.
            if (mCPUResAlloc == null && mMemoryResAlloc == null)
            {
                mCPUResAlloc    = ResourceAllocationInfo.NewInstance();
                mMemoryResAlloc = ResourceAllocationInfo.NewInstance();
            }
            GetControlsValues(mCPUResAlloc, mCPUResAllocControl);
            GetControlsValues(mMemoryResAlloc, mMemoryResAllocControl);
            Close();
		}
		private void mHelpButton_Click(object sender, System.EventArgs e)
		{
			VpxClient.Common.Util.Help.OpenHelp(1022);
		}

        /// <summary>
        /// Handler for both controls' CanExit events; OnOk reads the stored flag after
        /// ValidateSettings passes.
        /// </summary>
        private void OnResAllocControlCanExit(bool canExit)
        {
            this.mCanExit = canExit;
        }
	}
}
