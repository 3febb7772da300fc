/*
 * Lets the user choose how a virtual serial port is backed: a physical port, an output file or a
 * pipe. When the page loads, each radio button is tagged with its backing option and, if a port
 * builder exists, GuiMediator binds the three buttons to that builder's backing switch. The page
 * then listens for backing changes and enables Next only while an option other than None is
 * chosen. It checks the same rule each time the page is activated. Summary rows come from
 * SerialPortSummaryBuilder writing into the given ListView.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Resources;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.SerialPort {
   /// <summary>
   /// Summary description for SerialPortSelectTypePage.
   /// </summary>
   internal class SerialPortSelectTypePage : SerialPortPageBase {
      private System.Windows.Forms.GroupBox staticGroupBoxPortOutput;
      private System.Windows.Forms.RadioButton mRadioButtonPipe;
      private System.Windows.Forms.RadioButton mRadioButtonFile;
      private System.Windows.Forms.RadioButton mRadioButtonPort;
      private System.Windows.Forms.Label staticLabelPageTitle;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Builds only the controls; it loads no localized strings and sets no context ID, unlike the
      /// wizard constructor below.
      /// </summary>
      public SerialPortSelectTypePage() {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }
      public SerialPortSelectTypePage(TocWizard myBoss)
         : base(myBoss) {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         // Localized title, subtitle and TOC entry are loaded after the controls exist; the
         // summary option is left empty.
         LoadStrings();
         mPageContextID = 1156;
     }
      private void LoadStrings() {
         this.mTitle = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortSelectTypePage.Title");
         this.mSubtitle = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortSelectTypePage.SubTitle");
         this.mTocEntry = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortSelectTypePage.TocEntry");
         this.mSummaryOption = string.Empty;
      }

      protected override void OnLoad(EventArgs e) {
         base.OnLoad(e);
         // We add the backing options like this instead of through the Properties
         // window because we want control over the ordering.
         this.mRadioButtonPort.Tag = VirtualSerialPortBuilder.BackingOptions.Port;
         // The tags are set before the null check below, so the buttons carry their options even
         // when no port builder exists yet.
         this.mRadioButtonFile.Tag = VirtualSerialPortBuilder.BackingOptions.File;
         this.mRadioButtonPipe.Tag = VirtualSerialPortBuilder.BackingOptions.Pipe;

         /// MUST VERIFY NOT (null == Port), as page is loaded at the start of wizard,
         /// as part of construction of complete list of pages
         if (null != Port) {
            // The three buttons are bound in the same order as the tags above: port, file, pipe.
            GuiMediator.Bind(Port.BackingOptionSwitch, this.mRadioButtonPort, this.mRadioButtonFile, this.mRadioButtonPipe);

            // Need to listen to port changes to know when/if to enable the Next button
            Port.BackingOptionChanged += new EventHandler(OnBackingOptionChanged);
         }
      }

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Wizard Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         ResourceManager resources = new ResourceManager(typeof(SerialPortSelectTypePage));
         this.staticGroupBoxPortOutput = new System.Windows.Forms.GroupBox();
         this.mRadioButtonPipe = new System.Windows.Forms.RadioButton();
         this.mRadioButtonFile = new System.Windows.Forms.RadioButton();
         this.mRadioButtonPort = new System.Windows.Forms.RadioButton();
         this.staticLabelPageTitle = new System.Windows.Forms.Label();
         this.staticGroupBoxPortOutput.SuspendLayout();
         this.SuspendLayout();
         //
         // staticGroupBoxPortOutput
         //
         this.staticGroupBoxPortOutput.AccessibleDescription = resources.GetString("staticGroupBoxPortOutput.AccessibleDescription");
         this.staticGroupBoxPortOutput.AccessibleName = resources.GetString("staticGroupBoxPortOutput.AccessibleName");
         this.staticGroupBoxPortOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxPortOutput.Anchor")));
         this.staticGroupBoxPortOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxPortOutput.BackgroundImage")));
         this.staticGroupBoxPortOutput.Controls.Add(this.mRadioButtonPipe);
         this.staticGroupBoxPortOutput.Controls.Add(this.mRadioButtonFile);
         this.staticGroupBoxPortOutput.Controls.Add(this.mRadioButtonPort);
         this.staticGroupBoxPortOutput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxPortOutput.Dock")));
         this.staticGroupBoxPortOutput.Enabled = ((bool)(resources.GetObject("staticGroupBoxPortOutput.Enabled")));
         this.staticGroupBoxPortOutput.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxPortOutput.Font")));
         this.staticGroupBoxPortOutput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxPortOutput.ImeMode")));
         this.staticGroupBoxPortOutput.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxPortOutput.Location")));
         this.staticGroupBoxPortOutput.Name = "staticGroupBoxPortOutput";
         this.staticGroupBoxPortOutput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxPortOutput.RightToLeft")));
         this.staticGroupBoxPortOutput.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxPortOutput.Size")));
         this.staticGroupBoxPortOutput.TabIndex = ((int)(resources.GetObject("staticGroupBoxPortOutput.TabIndex")));
         this.staticGroupBoxPortOutput.TabStop = false;
         this.staticGroupBoxPortOutput.Text = resources.GetString("staticGroupBoxPortOutput.Text");
         this.staticGroupBoxPortOutput.Visible = ((bool)(resources.GetObject("staticGroupBoxPortOutput.Visible")));
         //
         // mRadioButtonPipe
         //
         this.mRadioButtonPipe.AccessibleDescription = resources.GetString("mRadioButtonPipe.AccessibleDescription");
         this.mRadioButtonPipe.AccessibleName = resources.GetString("mRadioButtonPipe.AccessibleName");
         this.mRadioButtonPipe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonPipe.Anchor")));
         this.mRadioButtonPipe.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonPipe.Appearance")));
         this.mRadioButtonPipe.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonPipe.BackgroundImage")));
         this.mRadioButtonPipe.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonPipe.CheckAlign")));
         this.mRadioButtonPipe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonPipe.Dock")));
         this.mRadioButtonPipe.Enabled = ((bool)(resources.GetObject("mRadioButtonPipe.Enabled")));
         this.mRadioButtonPipe.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonPipe.FlatStyle")));
         this.mRadioButtonPipe.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonPipe.Font")));
         this.mRadioButtonPipe.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonPipe.Image")));
         this.mRadioButtonPipe.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonPipe.ImageAlign")));
         this.mRadioButtonPipe.ImageIndex = ((int)(resources.GetObject("mRadioButtonPipe.ImageIndex")));
         this.mRadioButtonPipe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonPipe.ImeMode")));
         this.mRadioButtonPipe.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonPipe.Location")));
         this.mRadioButtonPipe.Name = "mRadioButtonPipe";
         this.mRadioButtonPipe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonPipe.RightToLeft")));
         this.mRadioButtonPipe.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonPipe.Size")));
         this.mRadioButtonPipe.TabIndex = ((int)(resources.GetObject("mRadioButtonPipe.TabIndex")));
         this.mRadioButtonPipe.Text = resources.GetString("mRadioButtonPipe.Text");
         this.mRadioButtonPipe.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonPipe.TextAlign")));
         this.mRadioButtonPipe.Visible = ((bool)(resources.GetObject("mRadioButtonPipe.Visible")));
         //
         // mRadioButtonFile
         //
         this.mRadioButtonFile.AccessibleDescription = resources.GetString("mRadioButtonFile.AccessibleDescription");
         this.mRadioButtonFile.AccessibleName = resources.GetString("mRadioButtonFile.AccessibleName");
         this.mRadioButtonFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonFile.Anchor")));
         this.mRadioButtonFile.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonFile.Appearance")));
         this.mRadioButtonFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonFile.BackgroundImage")));
         this.mRadioButtonFile.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonFile.CheckAlign")));
         this.mRadioButtonFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonFile.Dock")));
         this.mRadioButtonFile.Enabled = ((bool)(resources.GetObject("mRadioButtonFile.Enabled")));
         this.mRadioButtonFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonFile.FlatStyle")));
         this.mRadioButtonFile.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonFile.Font")));
         this.mRadioButtonFile.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonFile.Image")));
         this.mRadioButtonFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonFile.ImageAlign")));
         this.mRadioButtonFile.ImageIndex = ((int)(resources.GetObject("mRadioButtonFile.ImageIndex")));
         this.mRadioButtonFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonFile.ImeMode")));
         this.mRadioButtonFile.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonFile.Location")));
         this.mRadioButtonFile.Name = "mRadioButtonFile";
         this.mRadioButtonFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonFile.RightToLeft")));
         this.mRadioButtonFile.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonFile.Size")));
         this.mRadioButtonFile.TabIndex = ((int)(resources.GetObject("mRadioButtonFile.TabIndex")));
         this.mRadioButtonFile.Text = resources.GetString("mRadioButtonFile.Text");
         this.mRadioButtonFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonFile.TextAlign")));
         this.mRadioButtonFile.Visible = ((bool)(resources.GetObject("mRadioButtonFile.Visible")));
         //
         // mRadioButtonPort
         //
         this.mRadioButtonPort.AccessibleDescription = resources.GetString("mRadioButtonPort.AccessibleDescription");
         this.mRadioButtonPort.AccessibleName = resources.GetString("mRadioButtonPort.AccessibleName");
         this.mRadioButtonPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonPort.Anchor")));
         this.mRadioButtonPort.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonPort.Appearance")));
         this.mRadioButtonPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonPort.BackgroundImage")));
         this.mRadioButtonPort.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonPort.CheckAlign")));
         this.mRadioButtonPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonPort.Dock")));
         this.mRadioButtonPort.Enabled = ((bool)(resources.GetObject("mRadioButtonPort.Enabled")));
         this.mRadioButtonPort.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonPort.FlatStyle")));
         this.mRadioButtonPort.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonPort.Font")));
         this.mRadioButtonPort.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonPort.Image")));
         this.mRadioButtonPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonPort.ImageAlign")));
         this.mRadioButtonPort.ImageIndex = ((int)(resources.GetObject("mRadioButtonPort.ImageIndex")));
         this.mRadioButtonPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonPort.ImeMode")));
         this.mRadioButtonPort.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonPort.Location")));
         this.mRadioButtonPort.Name = "mRadioButtonPort";
         this.mRadioButtonPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonPort.RightToLeft")));
         this.mRadioButtonPort.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonPort.Size")));
         this.mRadioButtonPort.TabIndex = ((int)(resources.GetObject("mRadioButtonPort.TabIndex")));
         this.mRadioButtonPort.Text = resources.GetString("mRadioButtonPort.Text");
         this.mRadioButtonPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonPort.TextAlign")));
         this.mRadioButtonPort.Visible = ((bool)(resources.GetObject("mRadioButtonPort.Visible")));
         //
         // staticLabelPageTitle
         //
         this.staticLabelPageTitle.AccessibleDescription = resources.GetString("staticLabelPageTitle.AccessibleDescription");
         this.staticLabelPageTitle.AccessibleName = resources.GetString("staticLabelPageTitle.AccessibleName");
         this.staticLabelPageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelPageTitle.Anchor")));
         this.staticLabelPageTitle.AutoSize = ((bool)(resources.GetObject("staticLabelPageTitle.AutoSize")));
         this.staticLabelPageTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelPageTitle.Dock")));
         this.staticLabelPageTitle.Enabled = ((bool)(resources.GetObject("staticLabelPageTitle.Enabled")));
         this.staticLabelPageTitle.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelPageTitle.Font")));
         this.staticLabelPageTitle.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelPageTitle.Image")));
         this.staticLabelPageTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPageTitle.ImageAlign")));
         this.staticLabelPageTitle.ImageIndex = ((int)(resources.GetObject("staticLabelPageTitle.ImageIndex")));
         this.staticLabelPageTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelPageTitle.ImeMode")));
         this.staticLabelPageTitle.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelPageTitle.Location")));
         this.staticLabelPageTitle.Name = "staticLabelPageTitle";
         this.staticLabelPageTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelPageTitle.RightToLeft")));
         this.staticLabelPageTitle.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelPageTitle.Size")));
         this.staticLabelPageTitle.TabIndex = ((int)(resources.GetObject("staticLabelPageTitle.TabIndex")));
         this.staticLabelPageTitle.Text = resources.GetString("staticLabelPageTitle.Text");
         this.staticLabelPageTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPageTitle.TextAlign")));
         this.staticLabelPageTitle.Visible = ((bool)(resources.GetObject("staticLabelPageTitle.Visible")));
         //
         // SerialPortSelectTypePage
         //
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticLabelPageTitle);
         this.Controls.Add(this.staticGroupBoxPortOutput);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "SerialPortSelectTypePage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.staticGroupBoxPortOutput.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion

      #region Overrides
      /// <summary>
      /// Always valid; an unchosen backing is blocked by disabling Next rather than by validation.
      /// </summary>
      public override PageValidationResult ValidateData() {
          return PageValidationResult.Valid;
      }

      public override void OnBack() {
         /// Call into deeper most class in hierarchy first before calling down.
         base.OnBack();
      }

      public override void OnDevalidate() {
         /// Call into next deepest class in hierarchy before letting any of the 
         /// multiple inheritance code call.
         base.OnDevalidate();
      }

      public override void OnActivate() {
         // Recomputed on every activation because the backing option may have changed while
         // another page was shown; Port is dereferenced here without a null check, so it must be
         // set by the time the page is activated.
         EnableNextPageButton(VirtualSerialPortBuilder.BackingOptions.None != Port.BackingOption);
         base.OnActivate();
      }
      #endregion

      #region Overrides
      /// <summary>
      /// The summary builder needs both the device builder and the writer attached before
      /// BuildDeviceSummary runs, because it reads from the first and writes to the second.
      /// </summary>
      public override void AddSummaryItems(ListView list) {
         IDeviceSummaryBuilder builderSumary = new SerialPortSummaryBuilder();

         builderSumary.AttachDeviceBuilder(this.Port);
         builderSumary.AttachSummaryWriter(new ListViewSummaryWriter(list));
         builderSumary.BuildDeviceSummary();
      }
      #endregion

      #region Event Handlers
      private void OnBackingOptionChanged(object sender, EventArgs e) {
         // Same rule as OnActivate, applied live as the user switches radio buttons.
         EnableNextPageButton(VirtualSerialPortBuilder.BackingOptions.None != Port.BackingOption);
      }
      #endregion
   } // SerialPortSelectTypePage
}
