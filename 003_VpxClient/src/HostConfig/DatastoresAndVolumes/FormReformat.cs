/*
 * Builds a dialog with two drop-down lists, for file system and maximum file size, inside one
 * group box; all their text, positions and sizes come from the form's resources. The constructor
 * lays out the controls and then adjusts display settings. Init goes through RefreshForm, which,
 * like ApplyChanges, has an empty body here, so the lists keep the items loaded from resources.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClient.Common.Util;
using VpxClient.Common;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   public class FormReformat : FormPropertiesBase
   {
      //Control private declarations
      private System.Windows.Forms.GroupBox mFormattingGroupBox;
      private System.Windows.Forms.Label mBlockSizeLabel;
      private System.Windows.Forms.Label staticBlockSize;
      private System.Windows.Forms.ComboBox mMaxFileSizeComboBox;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ComboBox mFileSystemComboBox;
      private System.Windows.Forms.Label staticFileSystem;

      //Designer private declarations
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// SetDialogDisplayParams runs after InitializeComponent because only then do the child
      /// controls it acts on exist.
      /// </summary>
      public FormReformat()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // to fix font issue (occurred when multiple changes to controls display due to dpi change)
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      public void Init()
      {
         RefreshForm();
      }

      protected override void RefreshForm()
      {
      }

      protected override void ApplyChanges()
      {
      }


      /// <summary>
      /// The designer container is disposed only on an explicit Dispose, not from a finalizer; the
      /// base class then releases the rest.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null)
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region InitializeComponent
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormReformat));
         this.mFormattingGroupBox = new System.Windows.Forms.GroupBox();
         this.mBlockSizeLabel = new System.Windows.Forms.Label();
         this.staticBlockSize = new System.Windows.Forms.Label();
         this.mMaxFileSizeComboBox = new System.Windows.Forms.ComboBox();
         this.label1 = new System.Windows.Forms.Label();
         this.mFileSystemComboBox = new System.Windows.Forms.ComboBox();
         this.staticFileSystem = new System.Windows.Forms.Label();
         this.mFormattingGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mFormattingGroupBox
         // 
         this.mFormattingGroupBox.AccessibleDescription = resources.GetString("mFormattingGroupBox.AccessibleDescription");
         this.mFormattingGroupBox.AccessibleName = resources.GetString("mFormattingGroupBox.AccessibleName");
         this.mFormattingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mFormattingGroupBox.Anchor")));
         this.mFormattingGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mFormattingGroupBox.BackgroundImage")));
         this.mFormattingGroupBox.Controls.Add(this.mBlockSizeLabel);
         this.mFormattingGroupBox.Controls.Add(this.staticBlockSize);
         this.mFormattingGroupBox.Controls.Add(this.mMaxFileSizeComboBox);
         this.mFormattingGroupBox.Controls.Add(this.label1);
         this.mFormattingGroupBox.Controls.Add(this.mFileSystemComboBox);
         this.mFormattingGroupBox.Controls.Add(this.staticFileSystem);
         this.mFormattingGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mFormattingGroupBox.Dock")));
         this.mFormattingGroupBox.Enabled = ((bool)(resources.GetObject("mFormattingGroupBox.Enabled")));
         this.mFormattingGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("mFormattingGroupBox.Font")));
         this.mFormattingGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mFormattingGroupBox.ImeMode")));
         this.mFormattingGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("mFormattingGroupBox.Location")));
         this.mFormattingGroupBox.Name = "mFormattingGroupBox";
         this.mFormattingGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mFormattingGroupBox.RightToLeft")));
         this.mFormattingGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("mFormattingGroupBox.Size")));
         this.mFormattingGroupBox.TabIndex = ((int)(resources.GetObject("mFormattingGroupBox.TabIndex")));
         this.mFormattingGroupBox.TabStop = false;
         this.mFormattingGroupBox.Text = resources.GetString("mFormattingGroupBox.Text");
         this.mFormattingGroupBox.Visible = ((bool)(resources.GetObject("mFormattingGroupBox.Visible")));
         // 
         // mBlockSizeLabel
         // 
         this.mBlockSizeLabel.AccessibleDescription = resources.GetString("mBlockSizeLabel.AccessibleDescription");
         this.mBlockSizeLabel.AccessibleName = resources.GetString("mBlockSizeLabel.AccessibleName");
         this.mBlockSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBlockSizeLabel.Anchor")));
         this.mBlockSizeLabel.AutoSize = ((bool)(resources.GetObject("mBlockSizeLabel.AutoSize")));
         this.mBlockSizeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBlockSizeLabel.Dock")));
         this.mBlockSizeLabel.Enabled = ((bool)(resources.GetObject("mBlockSizeLabel.Enabled")));
         this.mBlockSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("mBlockSizeLabel.Font")));
         this.mBlockSizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("mBlockSizeLabel.Image")));
         this.mBlockSizeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBlockSizeLabel.ImageAlign")));
         this.mBlockSizeLabel.ImageIndex = ((int)(resources.GetObject("mBlockSizeLabel.ImageIndex")));
         this.mBlockSizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBlockSizeLabel.ImeMode")));
         this.mBlockSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("mBlockSizeLabel.Location")));
         this.mBlockSizeLabel.Name = "mBlockSizeLabel";
         this.mBlockSizeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBlockSizeLabel.RightToLeft")));
         this.mBlockSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("mBlockSizeLabel.Size")));
         this.mBlockSizeLabel.TabIndex = ((int)(resources.GetObject("mBlockSizeLabel.TabIndex")));
         this.mBlockSizeLabel.Text = resources.GetString("mBlockSizeLabel.Text");
         this.mBlockSizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBlockSizeLabel.TextAlign")));
         this.mBlockSizeLabel.Visible = ((bool)(resources.GetObject("mBlockSizeLabel.Visible")));
         // 
         // staticBlockSize
         // 
         this.staticBlockSize.AccessibleDescription = resources.GetString("staticBlockSize.AccessibleDescription");
         this.staticBlockSize.AccessibleName = resources.GetString("staticBlockSize.AccessibleName");
         this.staticBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticBlockSize.Anchor")));
         this.staticBlockSize.AutoSize = ((bool)(resources.GetObject("staticBlockSize.AutoSize")));
         this.staticBlockSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticBlockSize.Dock")));
         this.staticBlockSize.Enabled = ((bool)(resources.GetObject("staticBlockSize.Enabled")));
         this.staticBlockSize.Font = ((System.Drawing.Font)(resources.GetObject("staticBlockSize.Font")));
         this.staticBlockSize.Image = ((System.Drawing.Image)(resources.GetObject("staticBlockSize.Image")));
         this.staticBlockSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticBlockSize.ImageAlign")));
         this.staticBlockSize.ImageIndex = ((int)(resources.GetObject("staticBlockSize.ImageIndex")));
         this.staticBlockSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticBlockSize.ImeMode")));
         this.staticBlockSize.Location = ((System.Drawing.Point)(resources.GetObject("staticBlockSize.Location")));
         this.staticBlockSize.Name = "staticBlockSize";
         this.staticBlockSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticBlockSize.RightToLeft")));
         this.staticBlockSize.Size = ((System.Drawing.Size)(resources.GetObject("staticBlockSize.Size")));
         this.staticBlockSize.TabIndex = ((int)(resources.GetObject("staticBlockSize.TabIndex")));
         this.staticBlockSize.Text = resources.GetString("staticBlockSize.Text");
         this.staticBlockSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticBlockSize.TextAlign")));
         this.staticBlockSize.Visible = ((bool)(resources.GetObject("staticBlockSize.Visible")));
         // 
         // mMaxFileSizeComboBox
         // 
         this.mMaxFileSizeComboBox.AccessibleDescription = resources.GetString("mMaxFileSizeComboBox.AccessibleDescription");
         this.mMaxFileSizeComboBox.AccessibleName = resources.GetString("mMaxFileSizeComboBox.AccessibleName");
         this.mMaxFileSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMaxFileSizeComboBox.Anchor")));
         this.mMaxFileSizeComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMaxFileSizeComboBox.BackgroundImage")));
         this.mMaxFileSizeComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMaxFileSizeComboBox.Dock")));
         this.mMaxFileSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mMaxFileSizeComboBox.Enabled = ((bool)(resources.GetObject("mMaxFileSizeComboBox.Enabled")));
         this.mMaxFileSizeComboBox.Font = ((System.Drawing.Font)(resources.GetObject("mMaxFileSizeComboBox.Font")));
         this.mMaxFileSizeComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMaxFileSizeComboBox.ImeMode")));
         this.mMaxFileSizeComboBox.IntegralHeight = ((bool)(resources.GetObject("mMaxFileSizeComboBox.IntegralHeight")));
         this.mMaxFileSizeComboBox.ItemHeight = ((int)(resources.GetObject("mMaxFileSizeComboBox.ItemHeight")));
         this.mMaxFileSizeComboBox.Items.AddRange(new object[] {
                                                                  resources.GetString("mMaxFileSizeComboBox.Items"),
                                                                  resources.GetString("mMaxFileSizeComboBox.Items1"),
                                                                  resources.GetString("mMaxFileSizeComboBox.Items2")});
         this.mMaxFileSizeComboBox.Location = ((System.Drawing.Point)(resources.GetObject("mMaxFileSizeComboBox.Location")));
         this.mMaxFileSizeComboBox.MaxDropDownItems = ((int)(resources.GetObject("mMaxFileSizeComboBox.MaxDropDownItems")));
         this.mMaxFileSizeComboBox.MaxLength = ((int)(resources.GetObject("mMaxFileSizeComboBox.MaxLength")));
         this.mMaxFileSizeComboBox.Name = "mMaxFileSizeComboBox";
         this.mMaxFileSizeComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMaxFileSizeComboBox.RightToLeft")));
         this.mMaxFileSizeComboBox.Size = ((System.Drawing.Size)(resources.GetObject("mMaxFileSizeComboBox.Size")));
         this.mMaxFileSizeComboBox.TabIndex = ((int)(resources.GetObject("mMaxFileSizeComboBox.TabIndex")));
         this.mMaxFileSizeComboBox.Text = resources.GetString("mMaxFileSizeComboBox.Text");
         this.mMaxFileSizeComboBox.Visible = ((bool)(resources.GetObject("mMaxFileSizeComboBox.Visible")));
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
         // mFileSystemComboBox
         // 
         this.mFileSystemComboBox.AccessibleDescription = resources.GetString("mFileSystemComboBox.AccessibleDescription");
         this.mFileSystemComboBox.AccessibleName = resources.GetString("mFileSystemComboBox.AccessibleName");
         this.mFileSystemComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mFileSystemComboBox.Anchor")));
         this.mFileSystemComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mFileSystemComboBox.BackgroundImage")));
         this.mFileSystemComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mFileSystemComboBox.Dock")));
         this.mFileSystemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mFileSystemComboBox.Enabled = ((bool)(resources.GetObject("mFileSystemComboBox.Enabled")));
         this.mFileSystemComboBox.Font = ((System.Drawing.Font)(resources.GetObject("mFileSystemComboBox.Font")));
         this.mFileSystemComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mFileSystemComboBox.ImeMode")));
         this.mFileSystemComboBox.IntegralHeight = ((bool)(resources.GetObject("mFileSystemComboBox.IntegralHeight")));
         this.mFileSystemComboBox.ItemHeight = ((int)(resources.GetObject("mFileSystemComboBox.ItemHeight")));
         this.mFileSystemComboBox.Items.AddRange(new object[] {
                                                                 resources.GetString("mFileSystemComboBox.Items"),
                                                                 resources.GetString("mFileSystemComboBox.Items1")});
         this.mFileSystemComboBox.Location = ((System.Drawing.Point)(resources.GetObject("mFileSystemComboBox.Location")));
         this.mFileSystemComboBox.MaxDropDownItems = ((int)(resources.GetObject("mFileSystemComboBox.MaxDropDownItems")));
         this.mFileSystemComboBox.MaxLength = ((int)(resources.GetObject("mFileSystemComboBox.MaxLength")));
         this.mFileSystemComboBox.Name = "mFileSystemComboBox";
         this.mFileSystemComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mFileSystemComboBox.RightToLeft")));
         this.mFileSystemComboBox.Size = ((System.Drawing.Size)(resources.GetObject("mFileSystemComboBox.Size")));
         this.mFileSystemComboBox.TabIndex = ((int)(resources.GetObject("mFileSystemComboBox.TabIndex")));
         this.mFileSystemComboBox.Text = resources.GetString("mFileSystemComboBox.Text");
         this.mFileSystemComboBox.Visible = ((bool)(resources.GetObject("mFileSystemComboBox.Visible")));
         // 
         // staticFileSystem
         // 
         this.staticFileSystem.AccessibleDescription = resources.GetString("staticFileSystem.AccessibleDescription");
         this.staticFileSystem.AccessibleName = resources.GetString("staticFileSystem.AccessibleName");
         this.staticFileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticFileSystem.Anchor")));
         this.staticFileSystem.AutoSize = ((bool)(resources.GetObject("staticFileSystem.AutoSize")));
         this.staticFileSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticFileSystem.Dock")));
         this.staticFileSystem.Enabled = ((bool)(resources.GetObject("staticFileSystem.Enabled")));
         this.staticFileSystem.Font = ((System.Drawing.Font)(resources.GetObject("staticFileSystem.Font")));
         this.staticFileSystem.Image = ((System.Drawing.Image)(resources.GetObject("staticFileSystem.Image")));
         this.staticFileSystem.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticFileSystem.ImageAlign")));
         this.staticFileSystem.ImageIndex = ((int)(resources.GetObject("staticFileSystem.ImageIndex")));
         this.staticFileSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticFileSystem.ImeMode")));
         this.staticFileSystem.Location = ((System.Drawing.Point)(resources.GetObject("staticFileSystem.Location")));
         this.staticFileSystem.Name = "staticFileSystem";
         this.staticFileSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticFileSystem.RightToLeft")));
         this.staticFileSystem.Size = ((System.Drawing.Size)(resources.GetObject("staticFileSystem.Size")));
         this.staticFileSystem.TabIndex = ((int)(resources.GetObject("staticFileSystem.TabIndex")));
         this.staticFileSystem.Text = resources.GetString("staticFileSystem.Text");
         this.staticFileSystem.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticFileSystem.TextAlign")));
         this.staticFileSystem.Visible = ((bool)(resources.GetObject("staticFileSystem.Visible")));
         // 
         // FormReformat
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.mFormattingGroupBox);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "FormReformat";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.Controls.SetChildIndex(this.mFormattingGroupBox, 0);
         this.mFormattingGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
