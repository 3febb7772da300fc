/*
 * Provides the wizard page that sets up a serial port backed by a named pipe: a pipe name text box
 * plus near-end and far-end combo boxes, placed beside the device status and I/O mode groups
 * inherited from the base page. On load, the combo boxes are bound to the port's pipe end choices.
 * Each edit of the pipe name re-checks it through the port and turns the Next button on or off.
 * When the page is left, ValidateData checks the text again and copies it into the port's
 * PipeName, which is the only value this page writes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using VpxClient.Common.Localization;

using VpxClient.Common.Util;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.SerialPort
{
	/// <summary>
	/// Serial port named pipe settings page for new virtual hardware wizard.
	/// </summary>
	internal class SerialPortNamedPipePage : SerialPortBackingBasePage
	{
      #region Forms designer variables
      
      /// <summary>
      /// Only the pipe controls are declared here; staticGroupBoxDeviceStatus, staticGroupBoxIoMode
      /// and their check boxes are base page members that InitializeComponent renames and moves.
      /// </summary>
      private Label staticLabelPageTitle;
		private GroupBox staticGroupBoxPipe;
		private ComboBox mComboBoxPipeFarEnd;
		private ComboBox mComboBoxPipeNearEnd;
		private TextBox mTextBoxPipeName;
		private Label staticLabelFarEnd;
		private Label staticLabelNearEnd;
		private Label staticLabelPipeName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion


		/// <summary>
		/// Builds the controls only, with no help context ID and no title, subtitle or table of
		/// contents strings.
		/// </summary>
		public SerialPortNamedPipePage() 
		{
			//	Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		public SerialPortNamedPipePage(TocWizard myBoss) : base(myBoss)
		{
			//	Required for Windows Form Designer support
			//
			InitializeComponent();

			//	Must provide unique context ID for context sensitive help
			//
			mPageContextID = 1156;
            // Runs after the base constructor, so these localized values are the ones this page
            // ends up with.
            LoadStrings();
        }

        private void LoadStrings()
        {
            mTitle = Resource.GetString("HWz.SerialPortNamedPipePage.Title");
            mSubtitle = Resource.GetString("HWz.SerialPortNamedPipePage.SubTitle");
            mTocEntry = Resource.GetString("HWz.SerialPortNamedPipePage.TocEntry");
            // Left empty, and AddSummaryItems is empty too, so this page adds nothing to the
            // summary.
            mSummaryOption = string.Empty;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if (components != null) 
				{
					// components is only disposed when non-null.
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support. Do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SerialPortNamedPipePage));
			this.staticLabelPageTitle = new System.Windows.Forms.Label();
			this.staticGroupBoxPipe = new System.Windows.Forms.GroupBox();
			this.mComboBoxPipeFarEnd = new System.Windows.Forms.ComboBox();
			this.mComboBoxPipeNearEnd = new System.Windows.Forms.ComboBox();
			this.mTextBoxPipeName = new System.Windows.Forms.TextBox();
			this.staticLabelFarEnd = new System.Windows.Forms.Label();
			this.staticLabelNearEnd = new System.Windows.Forms.Label();
			this.staticLabelPipeName = new System.Windows.Forms.Label();
			this.staticGroupBoxDeviceStatus.SuspendLayout();
			this.staticGroupBoxIoMode.SuspendLayout();
			this.staticGroupBoxPipe.SuspendLayout();
			this.SuspendLayout();
			// 
			// mCheckBoxConnectAtPowerOn
			// 
			this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
			// 
			// staticLabelIoMode
			// 
			this.staticLabelIoMode.Name = "staticLabelIoMode";
			// 
			// mCheckBoxYieldCpu
			// 
			this.mCheckBoxYieldCpu.Name = "mCheckBoxYieldCpu";
			// 
			// staticGroupBoxDeviceStatus
			// 
			this.staticGroupBoxDeviceStatus.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxDeviceStatus.Location")));
			this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
			// 
			// staticGroupBoxIoMode
			// 
			this.staticGroupBoxIoMode.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxIoMode.Location")));
			this.staticGroupBoxIoMode.Name = "staticGroupBoxIoMode";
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
			// staticGroupBoxPipe
			// 
			this.staticGroupBoxPipe.AccessibleDescription = resources.GetString("staticGroupBoxPipe.AccessibleDescription");
			this.staticGroupBoxPipe.AccessibleName = resources.GetString("staticGroupBoxPipe.AccessibleName");
			this.staticGroupBoxPipe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxPipe.Anchor")));
			this.staticGroupBoxPipe.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxPipe.BackgroundImage")));
			this.staticGroupBoxPipe.Controls.Add(this.mComboBoxPipeFarEnd);
			this.staticGroupBoxPipe.Controls.Add(this.mComboBoxPipeNearEnd);
			this.staticGroupBoxPipe.Controls.Add(this.mTextBoxPipeName);
			this.staticGroupBoxPipe.Controls.Add(this.staticLabelFarEnd);
			this.staticGroupBoxPipe.Controls.Add(this.staticLabelNearEnd);
			this.staticGroupBoxPipe.Controls.Add(this.staticLabelPipeName);
			this.staticGroupBoxPipe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxPipe.Dock")));
			this.staticGroupBoxPipe.Enabled = ((bool)(resources.GetObject("staticGroupBoxPipe.Enabled")));
			this.staticGroupBoxPipe.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxPipe.Font")));
			this.staticGroupBoxPipe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxPipe.ImeMode")));
			this.staticGroupBoxPipe.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxPipe.Location")));
			this.staticGroupBoxPipe.Name = "staticGroupBoxPipe";
			this.staticGroupBoxPipe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxPipe.RightToLeft")));
			this.staticGroupBoxPipe.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxPipe.Size")));
			this.staticGroupBoxPipe.TabIndex = ((int)(resources.GetObject("staticGroupBoxPipe.TabIndex")));
			this.staticGroupBoxPipe.TabStop = false;
			this.staticGroupBoxPipe.Text = resources.GetString("staticGroupBoxPipe.Text");
			this.staticGroupBoxPipe.Visible = ((bool)(resources.GetObject("staticGroupBoxPipe.Visible")));
			// 
			// mComboBoxPipeFarEnd
			// 
			this.mComboBoxPipeFarEnd.AccessibleDescription = resources.GetString("mComboBoxPipeFarEnd.AccessibleDescription");
			this.mComboBoxPipeFarEnd.AccessibleName = resources.GetString("mComboBoxPipeFarEnd.AccessibleName");
			this.mComboBoxPipeFarEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxPipeFarEnd.Anchor")));
			this.mComboBoxPipeFarEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxPipeFarEnd.BackgroundImage")));
			this.mComboBoxPipeFarEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxPipeFarEnd.Dock")));
			this.mComboBoxPipeFarEnd.Enabled = ((bool)(resources.GetObject("mComboBoxPipeFarEnd.Enabled")));
			this.mComboBoxPipeFarEnd.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxPipeFarEnd.Font")));
			this.mComboBoxPipeFarEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxPipeFarEnd.ImeMode")));
			this.mComboBoxPipeFarEnd.IntegralHeight = ((bool)(resources.GetObject("mComboBoxPipeFarEnd.IntegralHeight")));
			this.mComboBoxPipeFarEnd.ItemHeight = ((int)(resources.GetObject("mComboBoxPipeFarEnd.ItemHeight")));
			this.mComboBoxPipeFarEnd.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxPipeFarEnd.Location")));
			this.mComboBoxPipeFarEnd.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxPipeFarEnd.MaxDropDownItems")));
			this.mComboBoxPipeFarEnd.MaxLength = ((int)(resources.GetObject("mComboBoxPipeFarEnd.MaxLength")));
			this.mComboBoxPipeFarEnd.Name = "mComboBoxPipeFarEnd";
			this.mComboBoxPipeFarEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxPipeFarEnd.RightToLeft")));
			this.mComboBoxPipeFarEnd.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxPipeFarEnd.Size")));
			this.mComboBoxPipeFarEnd.TabIndex = ((int)(resources.GetObject("mComboBoxPipeFarEnd.TabIndex")));
			this.mComboBoxPipeFarEnd.Text = resources.GetString("mComboBoxPipeFarEnd.Text");
			this.mComboBoxPipeFarEnd.Visible = ((bool)(resources.GetObject("mComboBoxPipeFarEnd.Visible")));
			// 
			// mComboBoxPipeNearEnd
			// 
			this.mComboBoxPipeNearEnd.AccessibleDescription = resources.GetString("mComboBoxPipeNearEnd.AccessibleDescription");
			this.mComboBoxPipeNearEnd.AccessibleName = resources.GetString("mComboBoxPipeNearEnd.AccessibleName");
			this.mComboBoxPipeNearEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxPipeNearEnd.Anchor")));
			this.mComboBoxPipeNearEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxPipeNearEnd.BackgroundImage")));
			this.mComboBoxPipeNearEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxPipeNearEnd.Dock")));
			this.mComboBoxPipeNearEnd.Enabled = ((bool)(resources.GetObject("mComboBoxPipeNearEnd.Enabled")));
			this.mComboBoxPipeNearEnd.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxPipeNearEnd.Font")));
			this.mComboBoxPipeNearEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxPipeNearEnd.ImeMode")));
			this.mComboBoxPipeNearEnd.IntegralHeight = ((bool)(resources.GetObject("mComboBoxPipeNearEnd.IntegralHeight")));
			this.mComboBoxPipeNearEnd.ItemHeight = ((int)(resources.GetObject("mComboBoxPipeNearEnd.ItemHeight")));
			this.mComboBoxPipeNearEnd.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxPipeNearEnd.Location")));
			this.mComboBoxPipeNearEnd.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxPipeNearEnd.MaxDropDownItems")));
			this.mComboBoxPipeNearEnd.MaxLength = ((int)(resources.GetObject("mComboBoxPipeNearEnd.MaxLength")));
			this.mComboBoxPipeNearEnd.Name = "mComboBoxPipeNearEnd";
			this.mComboBoxPipeNearEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxPipeNearEnd.RightToLeft")));
			this.mComboBoxPipeNearEnd.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxPipeNearEnd.Size")));
			this.mComboBoxPipeNearEnd.TabIndex = ((int)(resources.GetObject("mComboBoxPipeNearEnd.TabIndex")));
			this.mComboBoxPipeNearEnd.Text = resources.GetString("mComboBoxPipeNearEnd.Text");
			this.mComboBoxPipeNearEnd.Visible = ((bool)(resources.GetObject("mComboBoxPipeNearEnd.Visible")));
			// 
			// mTextBoxPipeName
			// 
			this.mTextBoxPipeName.AccessibleDescription = resources.GetString("mTextBoxPipeName.AccessibleDescription");
			this.mTextBoxPipeName.AccessibleName = resources.GetString("mTextBoxPipeName.AccessibleName");
			this.mTextBoxPipeName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxPipeName.Anchor")));
			this.mTextBoxPipeName.AutoSize = ((bool)(resources.GetObject("mTextBoxPipeName.AutoSize")));
			this.mTextBoxPipeName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxPipeName.BackgroundImage")));
			this.mTextBoxPipeName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxPipeName.Dock")));
			this.mTextBoxPipeName.Enabled = ((bool)(resources.GetObject("mTextBoxPipeName.Enabled")));
			this.mTextBoxPipeName.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxPipeName.Font")));
			this.mTextBoxPipeName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxPipeName.ImeMode")));
			this.mTextBoxPipeName.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxPipeName.Location")));
			this.mTextBoxPipeName.MaxLength = ((int)(resources.GetObject("mTextBoxPipeName.MaxLength")));
			this.mTextBoxPipeName.Multiline = ((bool)(resources.GetObject("mTextBoxPipeName.Multiline")));
			this.mTextBoxPipeName.Name = "mTextBoxPipeName";
			this.mTextBoxPipeName.PasswordChar = ((char)(resources.GetObject("mTextBoxPipeName.PasswordChar")));
			this.mTextBoxPipeName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxPipeName.RightToLeft")));
			this.mTextBoxPipeName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxPipeName.ScrollBars")));
			this.mTextBoxPipeName.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxPipeName.Size")));
			this.mTextBoxPipeName.TabIndex = ((int)(resources.GetObject("mTextBoxPipeName.TabIndex")));
			this.mTextBoxPipeName.Text = resources.GetString("mTextBoxPipeName.Text");
			this.mTextBoxPipeName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxPipeName.TextAlign")));
			this.mTextBoxPipeName.Visible = ((bool)(resources.GetObject("mTextBoxPipeName.Visible")));
			this.mTextBoxPipeName.WordWrap = ((bool)(resources.GetObject("mTextBoxPipeName.WordWrap")));
			this.mTextBoxPipeName.TextChanged += new System.EventHandler(this.mTextBoxPipeName_TextChanged);
			// 
			// staticLabelFarEnd
			// 
			this.staticLabelFarEnd.AccessibleDescription = resources.GetString("staticLabelFarEnd.AccessibleDescription");
			this.staticLabelFarEnd.AccessibleName = resources.GetString("staticLabelFarEnd.AccessibleName");
			this.staticLabelFarEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelFarEnd.Anchor")));
			this.staticLabelFarEnd.AutoSize = ((bool)(resources.GetObject("staticLabelFarEnd.AutoSize")));
			this.staticLabelFarEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelFarEnd.Dock")));
			this.staticLabelFarEnd.Enabled = ((bool)(resources.GetObject("staticLabelFarEnd.Enabled")));
			this.staticLabelFarEnd.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelFarEnd.Font")));
			this.staticLabelFarEnd.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelFarEnd.Image")));
			this.staticLabelFarEnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelFarEnd.ImageAlign")));
			this.staticLabelFarEnd.ImageIndex = ((int)(resources.GetObject("staticLabelFarEnd.ImageIndex")));
			this.staticLabelFarEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelFarEnd.ImeMode")));
			this.staticLabelFarEnd.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelFarEnd.Location")));
			this.staticLabelFarEnd.Name = "staticLabelFarEnd";
			this.staticLabelFarEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelFarEnd.RightToLeft")));
			this.staticLabelFarEnd.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelFarEnd.Size")));
			this.staticLabelFarEnd.TabIndex = ((int)(resources.GetObject("staticLabelFarEnd.TabIndex")));
			this.staticLabelFarEnd.Text = resources.GetString("staticLabelFarEnd.Text");
			this.staticLabelFarEnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelFarEnd.TextAlign")));
			this.staticLabelFarEnd.Visible = ((bool)(resources.GetObject("staticLabelFarEnd.Visible")));
			// 
			// staticLabelNearEnd
			// 
			this.staticLabelNearEnd.AccessibleDescription = resources.GetString("staticLabelNearEnd.AccessibleDescription");
			this.staticLabelNearEnd.AccessibleName = resources.GetString("staticLabelNearEnd.AccessibleName");
			this.staticLabelNearEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelNearEnd.Anchor")));
			this.staticLabelNearEnd.AutoSize = ((bool)(resources.GetObject("staticLabelNearEnd.AutoSize")));
			this.staticLabelNearEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelNearEnd.Dock")));
			this.staticLabelNearEnd.Enabled = ((bool)(resources.GetObject("staticLabelNearEnd.Enabled")));
			this.staticLabelNearEnd.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelNearEnd.Font")));
			this.staticLabelNearEnd.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelNearEnd.Image")));
			this.staticLabelNearEnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelNearEnd.ImageAlign")));
			this.staticLabelNearEnd.ImageIndex = ((int)(resources.GetObject("staticLabelNearEnd.ImageIndex")));
			this.staticLabelNearEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelNearEnd.ImeMode")));
			this.staticLabelNearEnd.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelNearEnd.Location")));
			this.staticLabelNearEnd.Name = "staticLabelNearEnd";
			this.staticLabelNearEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelNearEnd.RightToLeft")));
			this.staticLabelNearEnd.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelNearEnd.Size")));
			this.staticLabelNearEnd.TabIndex = ((int)(resources.GetObject("staticLabelNearEnd.TabIndex")));
			this.staticLabelNearEnd.Text = resources.GetString("staticLabelNearEnd.Text");
			this.staticLabelNearEnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelNearEnd.TextAlign")));
			this.staticLabelNearEnd.Visible = ((bool)(resources.GetObject("staticLabelNearEnd.Visible")));
			// 
			// staticLabelPipeName
			// 
			this.staticLabelPipeName.AccessibleDescription = resources.GetString("staticLabelPipeName.AccessibleDescription");
			this.staticLabelPipeName.AccessibleName = resources.GetString("staticLabelPipeName.AccessibleName");
			this.staticLabelPipeName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelPipeName.Anchor")));
			this.staticLabelPipeName.AutoSize = ((bool)(resources.GetObject("staticLabelPipeName.AutoSize")));
			this.staticLabelPipeName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelPipeName.Dock")));
			this.staticLabelPipeName.Enabled = ((bool)(resources.GetObject("staticLabelPipeName.Enabled")));
			this.staticLabelPipeName.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelPipeName.Font")));
			this.staticLabelPipeName.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelPipeName.Image")));
			this.staticLabelPipeName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPipeName.ImageAlign")));
			this.staticLabelPipeName.ImageIndex = ((int)(resources.GetObject("staticLabelPipeName.ImageIndex")));
			this.staticLabelPipeName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelPipeName.ImeMode")));
			this.staticLabelPipeName.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelPipeName.Location")));
			this.staticLabelPipeName.Name = "staticLabelPipeName";
			this.staticLabelPipeName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelPipeName.RightToLeft")));
			this.staticLabelPipeName.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelPipeName.Size")));
			this.staticLabelPipeName.TabIndex = ((int)(resources.GetObject("staticLabelPipeName.TabIndex")));
			this.staticLabelPipeName.Text = resources.GetString("staticLabelPipeName.Text");
			this.staticLabelPipeName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPipeName.TextAlign")));
			this.staticLabelPipeName.Visible = ((bool)(resources.GetObject("staticLabelPipeName.Visible")));
			// 
			// SerialPortNamedPipePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.staticGroupBoxPipe);
			this.Controls.Add(this.staticLabelPageTitle);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SerialPortNamedPipePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.staticLabelPageTitle, 0);
			this.Controls.SetChildIndex(this.staticGroupBoxPipe, 0);
			this.Controls.SetChildIndex(this.staticGroupBoxIoMode, 0);
			this.Controls.SetChildIndex(this.staticGroupBoxDeviceStatus, 0);
			this.staticGroupBoxDeviceStatus.ResumeLayout(false);
			this.staticGroupBoxIoMode.ResumeLayout(false);
			this.staticGroupBoxPipe.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion

		#region Overridden Methods
		/// <summary>
		/// Binds the near end and far end choices of the port to their
		/// combo boxes when the page is loaded.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// base.OnLoad runs first, then each combo box is tied to the matching port collection.
			GuiMediator.Bind(Port.PipeNearEnds, mComboBoxPipeNearEnd);
			GuiMediator.Bind(Port.PipeFarEnds, mComboBoxPipeFarEnd);
		}
		#endregion

		#region Private/Protected Methods
		/// <summary>
		/// Verifies that the pipe name stored in the port is valid.
		/// </summary>
		/// <returns>true if the monitored objects are valid, false if otherwise</returns>
		private bool IsPageDataValid()
		{
			if (Port == null)
			{
				// With no port there is nothing to check, so the page counts as invalid.
				return false;
			}

			// Checks the name already stored in the port, not the text being typed.
			return Port.IsValidPipeName(Port.PipeName);	// Stored value
		}
												
		/// <summary>
		/// Called by event handlers when user input has resulted in a change that
		/// should be validated.  This is here to consolidate the button enable logic
		/// to one place.
		/// </summary>
		private void OnPageDataChanged()
		{
			// The text is trimmed before the check, so "  pipe  " is tested as "pipe".
			if (Port.IsValidPipeName(mTextBoxPipeName.Text.Trim())) // Input field
			{
				EnableNextPageButton(true);
			}
			else
			{
				EnableNextPageButton(false);
			}
		}
		#endregion

		#region overrides for WizardPage
		/// <summary>
		/// This method allows last-chance validation. If validation fails here,
		/// page transition is prevented. A valid pipe name is stored in the port.
		/// </summary>
		/// <returns></returns>
		public override PageValidationResult ValidateData() 
		{
			// This check uses the untrimmed text, and that same text is what gets stored.
			if (Port.IsValidPipeName(mTextBoxPipeName.Text))	// Form entered value
			{
				// Only a name that passes is written, so an invalid entry leaves the port's
				// PipeName as it was.
				Port.PipeName = mTextBoxPipeName.Text;
				return PageValidationResult.Valid;
			}
			else
			{
				return PageValidationResult.Invalid;
			}
		}
		/// <summary>
		/// Called before a transition to the previous page.
		/// </summary>
		/// <returns></returns>
		public override void OnBack() 
		{
			// We don't need to do any special action when traveling backwards, because
			// we only need to handle state change when traveling forwards.
			base.OnBack ();
			return;
		}
		/// <summary>
		/// Leaves devalidation to the base page.
		/// </summary>
		/// <returns></returns>
		public override void OnDevalidate() 
		{
			base.OnDevalidate ();
			return;
		}
		/// <summary>
		/// Focuses the pipe name field and enables/disables the page's Next
		/// button depending on whether or not the entered pipe name is valid.
		/// </summary>
		public override void OnActivate()
		{
			// Re-running the check on activation sets the Next button for text that was already
			// there, since TextChanged fires only on edits.
			mTextBoxPipeName.Focus();
			OnPageDataChanged();
		}
		/// <summary>
		/// This page adds no items to the summary page.
		/// </summary>
		/// <param name="list"></param>
		public override void	AddSummaryItems(ListView list)
		{
		}
		#endregion

        /// <summary>
        /// Revalidates the page when the pipe name changes and shows any
        /// error that occurs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTextBoxPipeName_TextChanged(object sender, System.EventArgs e)
        {
            // An exception from the validity check is caught here and shown in a message box, with
            // its source as the caption, rather than escaping the event handler.
            try
            {
                OnPageDataChanged();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, ex.Source);
            }
        }	// end mTextBoxPipeName_TextChanged
	}
}
