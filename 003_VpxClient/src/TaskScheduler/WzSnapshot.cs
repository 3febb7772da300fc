/*
 * A wizard page that collects a snapshot's name, a description and two check box options, each
 * exposed as a read/write property over its control. The Next button is tied to the name box: it
 * is enabled only while the name has at least one character. Both OnActivate (through
 * ValidateData) and the name box's TextChanged handler apply this rule. The summary gets one row
 * holding the name, and only when the name is non-empty.
 */
namespace VpxClient.TaskScheduler {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using VpxClient.Common.Localization;

    public class WzSnapshot : VpxClientCommon.WizardFramework.TocWzPage {
        private System.Windows.Forms.Label staticSnapshotName;
        private System.Windows.Forms.TextBox mSnapshotName;
        private System.Windows.Forms.TextBox mSnapshotDesc;
        private System.Windows.Forms.Label staticSnapshotDesc;
        private System.Windows.Forms.CheckBox mMemory;
        private System.Windows.Forms.CheckBox mQuiesce;
        private System.ComponentModel.Container components = null;
    
        public WzSnapshot(VpxClientCommon.WizardFramework.TocWizard myBoss, int depth):base(myBoss) {
            InitializeComponent();
            // Hooked up after InitializeComponent, so loading the box's initial text from
            // resources does not raise this handler.
            mSnapshotName.TextChanged += new EventHandler(mSnapshotName_TextChanged);
            mTitle       = VpxClient.Common.Localization.Resource.GetString("TaskScheduler.WzSnapshot.DescribeTheSnapshot");
            mSubtitle    = VpxClient.Common.Localization.Resource.GetString("TaskScheduler.WzSnapshot.SpecifyNameDetailsSnapshot");
            mTocEntry    = VpxClient.Common.Localization.Resource.GetString("TaskScheduler.WzSnapshot.DescribeTheSnapshot");

            mPageContextID = 1139;
        }

        public string SnapshotName{
            get { return mSnapshotName.Text;}
            set { mSnapshotName.Text = value;}
        }
        
        public string SnapshotDesc{
            get { return mSnapshotDesc.Text;}
            set { mSnapshotDesc.Text = value;}
        }

        public bool Memory{
            get { return mMemory.Checked; }
            set { mMemory.Checked = value; }
        }

        public bool Quiesce{
            get { return mQuiesce.Checked; }
            set { mQuiesce.Checked = value; }
        }


        public override void AddSummaryItems(System.Windows.Forms.ListView list){
            // Any non-empty text, including spaces alone, adds a summary row.
            if (mSnapshotName.Text != string.Empty) {
                ListViewItem newItem = new ListViewItem(Resource.GetString("TaskScheduler.WzSnapshot.New"));
                newItem.SubItems.Add(mSnapshotName.Text);
                list.Items.Add(newItem);
            }
        }

        public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData() {
            // Only emptiness is tested, so a name of a single space (" ", length 1) is Valid.
            if (0 < mSnapshotName.Text.Length){
                return VpxClientCommon.WizardFramework.PageValidationResult.Valid;
            }

            return VpxClientCommon.WizardFramework.PageValidationResult.Invalid;
        }

        public override void OnActivate() {
            // Syncs Next with data already present on entry, for example a name preset through
            // SnapshotName before the page is shown.
            mWizard.NextEnabled = (VpxClientCommon.WizardFramework.PageValidationResult.Valid == ValidateData());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The container is released only on an explicit dispose, not from the finalizer path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzSnapshot));
            this.staticSnapshotName = new System.Windows.Forms.Label();
            this.mSnapshotName = new System.Windows.Forms.TextBox();
            this.mSnapshotDesc = new System.Windows.Forms.TextBox();
            this.staticSnapshotDesc = new System.Windows.Forms.Label();
            this.mMemory = new System.Windows.Forms.CheckBox();
            this.mQuiesce = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // staticSnapshotName
            // 
            this.staticSnapshotName.AccessibleDescription = resources.GetString("staticSnapshotName.AccessibleDescription");
            this.staticSnapshotName.AccessibleName = resources.GetString("staticSnapshotName.AccessibleName");
            this.staticSnapshotName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticSnapshotName.Anchor")));
            this.staticSnapshotName.AutoSize = ((bool)(resources.GetObject("staticSnapshotName.AutoSize")));
            this.staticSnapshotName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticSnapshotName.Dock")));
            this.staticSnapshotName.Enabled = ((bool)(resources.GetObject("staticSnapshotName.Enabled")));
            this.staticSnapshotName.Font = ((System.Drawing.Font)(resources.GetObject("staticSnapshotName.Font")));
            this.staticSnapshotName.Image = ((System.Drawing.Image)(resources.GetObject("staticSnapshotName.Image")));
            this.staticSnapshotName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSnapshotName.ImageAlign")));
            this.staticSnapshotName.ImageIndex = ((int)(resources.GetObject("staticSnapshotName.ImageIndex")));
            this.staticSnapshotName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticSnapshotName.ImeMode")));
            this.staticSnapshotName.Location = ((System.Drawing.Point)(resources.GetObject("staticSnapshotName.Location")));
            this.staticSnapshotName.Name = "staticSnapshotName";
            this.staticSnapshotName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticSnapshotName.RightToLeft")));
            this.staticSnapshotName.Size = ((System.Drawing.Size)(resources.GetObject("staticSnapshotName.Size")));
            this.staticSnapshotName.TabIndex = ((int)(resources.GetObject("staticSnapshotName.TabIndex")));
            this.staticSnapshotName.Text = resources.GetString("staticSnapshotName.Text");
            this.staticSnapshotName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSnapshotName.TextAlign")));
            this.staticSnapshotName.Visible = ((bool)(resources.GetObject("staticSnapshotName.Visible")));
            // 
            // mSnapshotName
            // 
            this.mSnapshotName.AccessibleDescription = resources.GetString("mSnapshotName.AccessibleDescription");
            this.mSnapshotName.AccessibleName = resources.GetString("mSnapshotName.AccessibleName");
            this.mSnapshotName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSnapshotName.Anchor")));
            this.mSnapshotName.AutoSize = ((bool)(resources.GetObject("mSnapshotName.AutoSize")));
            this.mSnapshotName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSnapshotName.BackgroundImage")));
            this.mSnapshotName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSnapshotName.Dock")));
            this.mSnapshotName.Enabled = ((bool)(resources.GetObject("mSnapshotName.Enabled")));
            this.mSnapshotName.Font = ((System.Drawing.Font)(resources.GetObject("mSnapshotName.Font")));
            this.mSnapshotName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSnapshotName.ImeMode")));
            this.mSnapshotName.Location = ((System.Drawing.Point)(resources.GetObject("mSnapshotName.Location")));
            this.mSnapshotName.MaxLength = ((int)(resources.GetObject("mSnapshotName.MaxLength")));
            this.mSnapshotName.Multiline = ((bool)(resources.GetObject("mSnapshotName.Multiline")));
            this.mSnapshotName.Name = "mSnapshotName";
            this.mSnapshotName.PasswordChar = ((char)(resources.GetObject("mSnapshotName.PasswordChar")));
            this.mSnapshotName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSnapshotName.RightToLeft")));
            this.mSnapshotName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mSnapshotName.ScrollBars")));
            this.mSnapshotName.Size = ((System.Drawing.Size)(resources.GetObject("mSnapshotName.Size")));
            this.mSnapshotName.TabIndex = ((int)(resources.GetObject("mSnapshotName.TabIndex")));
            this.mSnapshotName.Text = resources.GetString("mSnapshotName.Text");
            this.mSnapshotName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSnapshotName.TextAlign")));
            this.mSnapshotName.Visible = ((bool)(resources.GetObject("mSnapshotName.Visible")));
            this.mSnapshotName.WordWrap = ((bool)(resources.GetObject("mSnapshotName.WordWrap")));
            // 
            // mSnapshotDesc
            // 
            this.mSnapshotDesc.AccessibleDescription = resources.GetString("mSnapshotDesc.AccessibleDescription");
            this.mSnapshotDesc.AccessibleName = resources.GetString("mSnapshotDesc.AccessibleName");
            this.mSnapshotDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSnapshotDesc.Anchor")));
            this.mSnapshotDesc.AutoSize = ((bool)(resources.GetObject("mSnapshotDesc.AutoSize")));
            this.mSnapshotDesc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSnapshotDesc.BackgroundImage")));
            this.mSnapshotDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSnapshotDesc.Dock")));
            this.mSnapshotDesc.Enabled = ((bool)(resources.GetObject("mSnapshotDesc.Enabled")));
            this.mSnapshotDesc.Font = ((System.Drawing.Font)(resources.GetObject("mSnapshotDesc.Font")));
            this.mSnapshotDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSnapshotDesc.ImeMode")));
            this.mSnapshotDesc.Location = ((System.Drawing.Point)(resources.GetObject("mSnapshotDesc.Location")));
            this.mSnapshotDesc.MaxLength = ((int)(resources.GetObject("mSnapshotDesc.MaxLength")));
            this.mSnapshotDesc.Multiline = ((bool)(resources.GetObject("mSnapshotDesc.Multiline")));
            this.mSnapshotDesc.Name = "mSnapshotDesc";
            this.mSnapshotDesc.PasswordChar = ((char)(resources.GetObject("mSnapshotDesc.PasswordChar")));
            this.mSnapshotDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSnapshotDesc.RightToLeft")));
            this.mSnapshotDesc.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mSnapshotDesc.ScrollBars")));
            this.mSnapshotDesc.Size = ((System.Drawing.Size)(resources.GetObject("mSnapshotDesc.Size")));
            this.mSnapshotDesc.TabIndex = ((int)(resources.GetObject("mSnapshotDesc.TabIndex")));
            this.mSnapshotDesc.Text = resources.GetString("mSnapshotDesc.Text");
            this.mSnapshotDesc.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSnapshotDesc.TextAlign")));
            this.mSnapshotDesc.Visible = ((bool)(resources.GetObject("mSnapshotDesc.Visible")));
            this.mSnapshotDesc.WordWrap = ((bool)(resources.GetObject("mSnapshotDesc.WordWrap")));
            // 
            // staticSnapshotDesc
            // 
            this.staticSnapshotDesc.AccessibleDescription = resources.GetString("staticSnapshotDesc.AccessibleDescription");
            this.staticSnapshotDesc.AccessibleName = resources.GetString("staticSnapshotDesc.AccessibleName");
            this.staticSnapshotDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticSnapshotDesc.Anchor")));
            this.staticSnapshotDesc.AutoSize = ((bool)(resources.GetObject("staticSnapshotDesc.AutoSize")));
            this.staticSnapshotDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticSnapshotDesc.Dock")));
            this.staticSnapshotDesc.Enabled = ((bool)(resources.GetObject("staticSnapshotDesc.Enabled")));
            this.staticSnapshotDesc.Font = ((System.Drawing.Font)(resources.GetObject("staticSnapshotDesc.Font")));
            this.staticSnapshotDesc.Image = ((System.Drawing.Image)(resources.GetObject("staticSnapshotDesc.Image")));
            this.staticSnapshotDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSnapshotDesc.ImageAlign")));
            this.staticSnapshotDesc.ImageIndex = ((int)(resources.GetObject("staticSnapshotDesc.ImageIndex")));
            this.staticSnapshotDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticSnapshotDesc.ImeMode")));
            this.staticSnapshotDesc.Location = ((System.Drawing.Point)(resources.GetObject("staticSnapshotDesc.Location")));
            this.staticSnapshotDesc.Name = "staticSnapshotDesc";
            this.staticSnapshotDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticSnapshotDesc.RightToLeft")));
            this.staticSnapshotDesc.Size = ((System.Drawing.Size)(resources.GetObject("staticSnapshotDesc.Size")));
            this.staticSnapshotDesc.TabIndex = ((int)(resources.GetObject("staticSnapshotDesc.TabIndex")));
            this.staticSnapshotDesc.Text = resources.GetString("staticSnapshotDesc.Text");
            this.staticSnapshotDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSnapshotDesc.TextAlign")));
            this.staticSnapshotDesc.Visible = ((bool)(resources.GetObject("staticSnapshotDesc.Visible")));
            // 
            // mMemory
            // 
            this.mMemory.AccessibleDescription = resources.GetString("mMemory.AccessibleDescription");
            this.mMemory.AccessibleName = resources.GetString("mMemory.AccessibleName");
            this.mMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMemory.Anchor")));
            this.mMemory.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mMemory.Appearance")));
            this.mMemory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMemory.BackgroundImage")));
            this.mMemory.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMemory.CheckAlign")));
            this.mMemory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMemory.Dock")));
            this.mMemory.Enabled = ((bool)(resources.GetObject("mMemory.Enabled")));
            this.mMemory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mMemory.FlatStyle")));
            this.mMemory.Font = ((System.Drawing.Font)(resources.GetObject("mMemory.Font")));
            this.mMemory.Image = ((System.Drawing.Image)(resources.GetObject("mMemory.Image")));
            this.mMemory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMemory.ImageAlign")));
            this.mMemory.ImageIndex = ((int)(resources.GetObject("mMemory.ImageIndex")));
            this.mMemory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMemory.ImeMode")));
            this.mMemory.Location = ((System.Drawing.Point)(resources.GetObject("mMemory.Location")));
            this.mMemory.Name = "mMemory";
            this.mMemory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMemory.RightToLeft")));
            this.mMemory.Size = ((System.Drawing.Size)(resources.GetObject("mMemory.Size")));
            this.mMemory.TabIndex = ((int)(resources.GetObject("mMemory.TabIndex")));
            this.mMemory.Text = resources.GetString("mMemory.Text");
            this.mMemory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMemory.TextAlign")));
            this.mMemory.Visible = ((bool)(resources.GetObject("mMemory.Visible")));
            // 
            // mQuiesce
            // 
            this.mQuiesce.AccessibleDescription = resources.GetString("mQuiesce.AccessibleDescription");
            this.mQuiesce.AccessibleName = resources.GetString("mQuiesce.AccessibleName");
            this.mQuiesce.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mQuiesce.Anchor")));
            this.mQuiesce.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mQuiesce.Appearance")));
            this.mQuiesce.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mQuiesce.BackgroundImage")));
            this.mQuiesce.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mQuiesce.CheckAlign")));
            this.mQuiesce.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mQuiesce.Dock")));
            this.mQuiesce.Enabled = ((bool)(resources.GetObject("mQuiesce.Enabled")));
            this.mQuiesce.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mQuiesce.FlatStyle")));
            this.mQuiesce.Font = ((System.Drawing.Font)(resources.GetObject("mQuiesce.Font")));
            this.mQuiesce.Image = ((System.Drawing.Image)(resources.GetObject("mQuiesce.Image")));
            this.mQuiesce.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mQuiesce.ImageAlign")));
            this.mQuiesce.ImageIndex = ((int)(resources.GetObject("mQuiesce.ImageIndex")));
            this.mQuiesce.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mQuiesce.ImeMode")));
            this.mQuiesce.Location = ((System.Drawing.Point)(resources.GetObject("mQuiesce.Location")));
            this.mQuiesce.Name = "mQuiesce";
            this.mQuiesce.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mQuiesce.RightToLeft")));
            this.mQuiesce.Size = ((System.Drawing.Size)(resources.GetObject("mQuiesce.Size")));
            this.mQuiesce.TabIndex = ((int)(resources.GetObject("mQuiesce.TabIndex")));
            this.mQuiesce.Text = resources.GetString("mQuiesce.Text");
            this.mQuiesce.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mQuiesce.TextAlign")));
            this.mQuiesce.Visible = ((bool)(resources.GetObject("mQuiesce.Visible")));
            // 
            // WzSnapshot
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mQuiesce);
            this.Controls.Add(this.mMemory);
            this.Controls.Add(this.mSnapshotDesc);
            this.Controls.Add(this.staticSnapshotDesc);
            this.Controls.Add(this.mSnapshotName);
            this.Controls.Add(this.staticSnapshotName);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WzSnapshot";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        private void mSnapshotName_TextChanged(object sender, EventArgs e) {
            // Repeats ValidateData's rule on every edit: typing "a" enables Next, and deleting it
            // back to "" disables it.
            mWizard.NextEnabled = (0 < mSnapshotName.Text.Length);
        }
    }
}
