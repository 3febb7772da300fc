/*
 * Two wizard pages pick how a serial port is backed: one takes an output file path and the other a
 * physical host port. Both derive from SerialPortBackingBasePage and use members they do not
 * declare, such as Port, the device-status and I/O-mode group boxes, and the title fields that
 * LoadStrings fills from localized resources. The file page copies each trimmed edit straight into
 * Port.OutputFile and enables Next only while that text is non-empty. The physical page binds
 * Port.PhysicalPorts to its combo box when it loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.SerialPort {
   #region Custom asst pages

   internal class SerialPortOutputFilePage : SerialPortBackingBasePage {
      #region Customias
      /// <summary>
      /// Both constructors build the controls before loading strings, and both use help context
      /// 1156; only the second passes the wizard to the base.
      /// </summary>
      public SerialPortOutputFilePage()
      {
         InitializeComponent() ;
         LoadStrings();
         mPageContextID = 1156;
      }
      public SerialPortOutputFilePage( TocWizard myBoss ) : base( myBoss )
      {
         InitializeComponent() ;
         LoadStrings();
         mPageContextID = 1156;
      }
      #endregion Customias

      #region LoadStrings
      private void LoadStrings()
      {
         mTitle = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortOutputFilePage.Title");
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortOutputFilePage.SubTitle");
         mTocEntry =  VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortOutputFilePage.TocEntry");
         mSummaryOption = String.Empty ;
      }
      #endregion LoadStrings

      private System.Windows.Forms.Label staticLabelPageTitle;
      private System.Windows.Forms.TextBox mTextBoxOutputFile;
      private System.Windows.Forms.Button mButtonBrowse;
      private System.Windows.Forms.GroupBox staticGroupBoxFile;
      private System.ComponentModel.IContainer components = null;

      #region Event Handling
      /// <summary>
      /// Runs only when the device builder and its datastore browser both exist. Whatever the
      /// browser leaves in fileName replaces the text box, and TextChanged then copies it to Port.
      /// </summary>
      private void mButtonBrowse_Click(object sender, System.EventArgs e)
      {
         if ( GetDeviceBuilder() != null && GetDeviceBuilder().DatastoreBrowserUI != null)
         {
            string fileName = String.Empty;
            GetDeviceBuilder().DatastoreBrowserUI.BrowseForExistingOrNewFile( ref fileName );

            mTextBoxOutputFile.Text = fileName;
         }
      }

      /// <summary>
      /// Shows the file already stored on Port; assigning Text fires TextChanged, which writes the
      /// trimmed value back. Browse is enabled only with the datastore privilege.
      /// </summary>
      protected override void OnLoad(System.EventArgs e)
      {
         base.OnLoad(e);
         
         if ( Port != null && mTextBoxOutputFile != null )
         {
            mTextBoxOutputFile.Text = Port.OutputFile;
         }

         mButtonBrowse.Enabled = GetBrowseDatastorePrivilege();
      }

      /// <summary>
      /// Re-checks Next on each activation, since returning to the page fires no TextChanged. For
      /// example, text "  " trims to length 0, so Next is disabled.
      /// </summary>
      public override void OnActivate()
      {
         if ((null != mTextBoxOutputFile))
         {
            mTextBoxOutputFile.Focus();
            this.EnableNextPageButton(!(0 == mTextBoxOutputFile.Text.Trim().Length));
         }
      }

      /// <summary>
      /// Stores the trimmed path, so " a.txt " becomes "a.txt" on Port, while the box keeps the
      /// untrimmed text.
      /// </summary>
      private void mTextBoxOutputFile_TextChanged(object sender, System.EventArgs e)
      {
         if ( Port != null && mTextBoxOutputFile != null )
         {
            Port.OutputFile = mTextBoxOutputFile.Text.Trim();
            this.EnableNextPageButton(!(0 == mTextBoxOutputFile.Text.Trim().Length));

         }

      }
      #endregion Event Handling

      #region Dispose
      /// <summary>
      /// Releases the components container before the base disposes the controls.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
      

      #endregion Dispose

      #region UI
      /// <summary>
      /// Reads layout and text from resources keyed by this type and sets names on inherited
      /// controls. SetChildIndex calls then fix the z-order of the page's group boxes and title.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SerialPortOutputFilePage));
         this.staticGroupBoxFile = new System.Windows.Forms.GroupBox();
         this.mButtonBrowse = new System.Windows.Forms.Button();
         this.mTextBoxOutputFile = new System.Windows.Forms.TextBox();
         this.staticLabelPageTitle = new System.Windows.Forms.Label();
         this.staticGroupBoxDeviceStatus.SuspendLayout();
         this.staticGroupBoxIoMode.SuspendLayout();
         this.staticGroupBoxFile.SuspendLayout();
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
         this.staticGroupBoxDeviceStatus.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxDeviceStatus.Size")));
         // 
         // staticGroupBoxIoMode
         // 
         this.staticGroupBoxIoMode.Name = "staticGroupBoxIoMode";
         // 
         // staticGroupBoxFile
         // 
         this.staticGroupBoxFile.AccessibleDescription = resources.GetString("staticGroupBoxFile.AccessibleDescription");
         this.staticGroupBoxFile.AccessibleName = resources.GetString("staticGroupBoxFile.AccessibleName");
         this.staticGroupBoxFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxFile.Anchor")));
         this.staticGroupBoxFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxFile.BackgroundImage")));
         this.staticGroupBoxFile.Controls.Add(this.mButtonBrowse);
         this.staticGroupBoxFile.Controls.Add(this.mTextBoxOutputFile);
         this.staticGroupBoxFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxFile.Dock")));
         this.staticGroupBoxFile.Enabled = ((bool)(resources.GetObject("staticGroupBoxFile.Enabled")));
         this.staticGroupBoxFile.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxFile.Font")));
         this.staticGroupBoxFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxFile.ImeMode")));
         this.staticGroupBoxFile.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxFile.Location")));
         this.staticGroupBoxFile.Name = "staticGroupBoxFile";
         this.staticGroupBoxFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxFile.RightToLeft")));
         this.staticGroupBoxFile.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxFile.Size")));
         this.staticGroupBoxFile.TabIndex = ((int)(resources.GetObject("staticGroupBoxFile.TabIndex")));
         this.staticGroupBoxFile.TabStop = false;
         this.staticGroupBoxFile.Text = resources.GetString("staticGroupBoxFile.Text");
         this.staticGroupBoxFile.Visible = ((bool)(resources.GetObject("staticGroupBoxFile.Visible")));
         // 
         // mButtonBrowse
         // 
         this.mButtonBrowse.AccessibleDescription = resources.GetString("mButtonBrowse.AccessibleDescription");
         this.mButtonBrowse.AccessibleName = resources.GetString("mButtonBrowse.AccessibleName");
         this.mButtonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonBrowse.Anchor")));
         this.mButtonBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonBrowse.BackgroundImage")));
         this.mButtonBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonBrowse.Dock")));
         this.mButtonBrowse.Enabled = ((bool)(resources.GetObject("mButtonBrowse.Enabled")));
         this.mButtonBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonBrowse.FlatStyle")));
         this.mButtonBrowse.Font = ((System.Drawing.Font)(resources.GetObject("mButtonBrowse.Font")));
         this.mButtonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("mButtonBrowse.Image")));
         this.mButtonBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowse.ImageAlign")));
         this.mButtonBrowse.ImageIndex = ((int)(resources.GetObject("mButtonBrowse.ImageIndex")));
         this.mButtonBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonBrowse.ImeMode")));
         this.mButtonBrowse.Location = ((System.Drawing.Point)(resources.GetObject("mButtonBrowse.Location")));
         this.mButtonBrowse.Name = "mButtonBrowse";
         this.mButtonBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonBrowse.RightToLeft")));
         this.mButtonBrowse.Size = ((System.Drawing.Size)(resources.GetObject("mButtonBrowse.Size")));
         this.mButtonBrowse.TabIndex = ((int)(resources.GetObject("mButtonBrowse.TabIndex")));
         this.mButtonBrowse.Text = resources.GetString("mButtonBrowse.Text");
         this.mButtonBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowse.TextAlign")));
         this.mButtonBrowse.Visible = ((bool)(resources.GetObject("mButtonBrowse.Visible")));
         this.mButtonBrowse.Click += new System.EventHandler(this.mButtonBrowse_Click);
         // 
         // mTextBoxOutputFile
         // 
         this.mTextBoxOutputFile.AccessibleDescription = resources.GetString("mTextBoxOutputFile.AccessibleDescription");
         this.mTextBoxOutputFile.AccessibleName = resources.GetString("mTextBoxOutputFile.AccessibleName");
         this.mTextBoxOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxOutputFile.Anchor")));
         this.mTextBoxOutputFile.AutoSize = ((bool)(resources.GetObject("mTextBoxOutputFile.AutoSize")));
         this.mTextBoxOutputFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxOutputFile.BackgroundImage")));
         this.mTextBoxOutputFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxOutputFile.Dock")));
         this.mTextBoxOutputFile.Enabled = ((bool)(resources.GetObject("mTextBoxOutputFile.Enabled")));
         this.mTextBoxOutputFile.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxOutputFile.Font")));
         this.mTextBoxOutputFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxOutputFile.ImeMode")));
         this.mTextBoxOutputFile.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxOutputFile.Location")));
         this.mTextBoxOutputFile.MaxLength = ((int)(resources.GetObject("mTextBoxOutputFile.MaxLength")));
         this.mTextBoxOutputFile.Multiline = ((bool)(resources.GetObject("mTextBoxOutputFile.Multiline")));
         this.mTextBoxOutputFile.Name = "mTextBoxOutputFile";
         this.mTextBoxOutputFile.PasswordChar = ((char)(resources.GetObject("mTextBoxOutputFile.PasswordChar")));
         this.mTextBoxOutputFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxOutputFile.RightToLeft")));
         this.mTextBoxOutputFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxOutputFile.ScrollBars")));
         this.mTextBoxOutputFile.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxOutputFile.Size")));
         this.mTextBoxOutputFile.TabIndex = ((int)(resources.GetObject("mTextBoxOutputFile.TabIndex")));
         this.mTextBoxOutputFile.Text = resources.GetString("mTextBoxOutputFile.Text");
         this.mTextBoxOutputFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxOutputFile.TextAlign")));
         this.mTextBoxOutputFile.Visible = ((bool)(resources.GetObject("mTextBoxOutputFile.Visible")));
         this.mTextBoxOutputFile.WordWrap = ((bool)(resources.GetObject("mTextBoxOutputFile.WordWrap")));
         this.mTextBoxOutputFile.TextChanged += new System.EventHandler(this.mTextBoxOutputFile_TextChanged);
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
         // SerialPortOutputFilePage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticGroupBoxFile);
         this.Controls.Add(this.staticLabelPageTitle);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "SerialPortOutputFilePage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.Controls.SetChildIndex(this.staticLabelPageTitle, 0);
         this.Controls.SetChildIndex(this.staticGroupBoxFile, 0);
         this.Controls.SetChildIndex(this.staticGroupBoxDeviceStatus, 0);
         this.Controls.SetChildIndex(this.staticGroupBoxIoMode, 0);
         this.staticGroupBoxDeviceStatus.ResumeLayout(false);
         this.staticGroupBoxIoMode.ResumeLayout(false);
         this.staticGroupBoxFile.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion UI

      #region Helper Methods
      /// <summary>
      /// Returns false when Port or its browser is null, so Browse stays disabled.
      /// </summary>
      private bool GetBrowseDatastorePrivilege()
      {
         return Port != null && Port.DatastoreBrowserUI != null && Port.DatastoreBrowserUI.BrowsePrivilege;
      }
      #endregion Helper Methods
   }

   internal partial class SerialPortPhysicalPortPage : SerialPortBackingBasePage
   {
      #region Customias
      /// <summary>
      /// Unlike the second constructor, this one sets neither the strings nor the help context.
      /// </summary>
      public SerialPortPhysicalPortPage()
      {
         InitializeComponent() ;

      }
      public SerialPortPhysicalPortPage( TocWizard myBoss ) : base( myBoss )
      {
         InitializeComponent() ;
         mPageContextID = 1156;
         LoadStrings();
      }
      #endregion Customias

      #region LoadStrings
      private void LoadStrings()

      {
         mTitle = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortPhysicalPortPage.Title");
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortPhysicalPortPage.SubTitle");
         mTocEntry =  VpxClient.Common.Localization.Resource.GetString("HWz.SerialPortPhysicalPortPage.TocEntry");
         mSummaryOption = String.Empty ;
      }
      #endregion LoadStrings

      private System.Windows.Forms.GroupBox staticGroupPhysicalPort;

      private System.Windows.Forms.Label staticLabelPort;
      private System.Windows.Forms.ComboBox mComboBoxSerialPorts;
      private System.Windows.Forms.Label staticLabelPageTitle;
      private System.ComponentModel.IContainer components = null;


      #region Event Handling
      /// <summary>
      /// The combo box is a DropDownList, so only bound entries can be chosen.
      /// </summary>
      protected override void OnLoad(System.EventArgs e)
      {
         base.OnLoad ( e );

         GuiMediator.Bind ( Port.PhysicalPorts, mComboBoxSerialPorts );
      }

      #endregion Event Handling

      #region Dispose
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #endregion Dispose

      #region UI
      /// <summary>
      /// Like the file page's layout code, this also repositions the inherited I/O-mode box and the
      /// power-on check box.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SerialPortPhysicalPortPage));
         this.staticGroupPhysicalPort = new System.Windows.Forms.GroupBox();
         this.staticLabelPort = new System.Windows.Forms.Label();
         this.mComboBoxSerialPorts = new System.Windows.Forms.ComboBox();
         this.staticLabelPageTitle = new System.Windows.Forms.Label();
         this.staticGroupBoxDeviceStatus.SuspendLayout();
         this.staticGroupBoxIoMode.SuspendLayout();
         this.staticGroupPhysicalPort.SuspendLayout();
         this.SuspendLayout();
         // 
         // mCheckBoxConnectAtPowerOn
         // 
         this.mCheckBoxConnectAtPowerOn.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxConnectAtPowerOn.Location")));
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
         this.staticGroupBoxDeviceStatus.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxDeviceStatus.Size")));
         // 
         // staticGroupBoxIoMode
         // 
         this.staticGroupBoxIoMode.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxIoMode.Location")));
         this.staticGroupBoxIoMode.Name = "staticGroupBoxIoMode";
         this.staticGroupBoxIoMode.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxIoMode.Size")));
         // 
         // staticGroupPhysicalPort
         // 
         this.staticGroupPhysicalPort.AccessibleDescription = resources.GetString("staticGroupPhysicalPort.AccessibleDescription");
         this.staticGroupPhysicalPort.AccessibleName = resources.GetString("staticGroupPhysicalPort.AccessibleName");
         this.staticGroupPhysicalPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupPhysicalPort.Anchor")));
         this.staticGroupPhysicalPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupPhysicalPort.BackgroundImage")));
         this.staticGroupPhysicalPort.Controls.Add(this.staticLabelPort);
         this.staticGroupPhysicalPort.Controls.Add(this.mComboBoxSerialPorts);
         this.staticGroupPhysicalPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupPhysicalPort.Dock")));
         this.staticGroupPhysicalPort.Enabled = ((bool)(resources.GetObject("staticGroupPhysicalPort.Enabled")));
         this.staticGroupPhysicalPort.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupPhysicalPort.Font")));
         this.staticGroupPhysicalPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupPhysicalPort.ImeMode")));
         this.staticGroupPhysicalPort.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupPhysicalPort.Location")));
         this.staticGroupPhysicalPort.Name = "staticGroupPhysicalPort";
         this.staticGroupPhysicalPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupPhysicalPort.RightToLeft")));
         this.staticGroupPhysicalPort.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupPhysicalPort.Size")));
         this.staticGroupPhysicalPort.TabIndex = ((int)(resources.GetObject("staticGroupPhysicalPort.TabIndex")));
         this.staticGroupPhysicalPort.TabStop = false;
         this.staticGroupPhysicalPort.Text = resources.GetString("staticGroupPhysicalPort.Text");
         this.staticGroupPhysicalPort.Visible = ((bool)(resources.GetObject("staticGroupPhysicalPort.Visible")));
         // 
         // staticLabelPort
         // 
         this.staticLabelPort.AccessibleDescription = resources.GetString("staticLabelPort.AccessibleDescription");
         this.staticLabelPort.AccessibleName = resources.GetString("staticLabelPort.AccessibleName");
         this.staticLabelPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelPort.Anchor")));
         this.staticLabelPort.AutoSize = ((bool)(resources.GetObject("staticLabelPort.AutoSize")));
         this.staticLabelPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelPort.Dock")));
         this.staticLabelPort.Enabled = ((bool)(resources.GetObject("staticLabelPort.Enabled")));
         this.staticLabelPort.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelPort.Font")));
         this.staticLabelPort.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelPort.Image")));
         this.staticLabelPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPort.ImageAlign")));
         this.staticLabelPort.ImageIndex = ((int)(resources.GetObject("staticLabelPort.ImageIndex")));
         this.staticLabelPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelPort.ImeMode")));
         this.staticLabelPort.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelPort.Location")));
         this.staticLabelPort.Name = "staticLabelPort";
         this.staticLabelPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelPort.RightToLeft")));
         this.staticLabelPort.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelPort.Size")));
         this.staticLabelPort.TabIndex = ((int)(resources.GetObject("staticLabelPort.TabIndex")));
         this.staticLabelPort.Text = resources.GetString("staticLabelPort.Text");
         this.staticLabelPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelPort.TextAlign")));
         this.staticLabelPort.Visible = ((bool)(resources.GetObject("staticLabelPort.Visible")));
         // 
         // mComboBoxSerialPorts
         // 
         this.mComboBoxSerialPorts.AccessibleDescription = resources.GetString("mComboBoxSerialPorts.AccessibleDescription");
         this.mComboBoxSerialPorts.AccessibleName = resources.GetString("mComboBoxSerialPorts.AccessibleName");
         this.mComboBoxSerialPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxSerialPorts.Anchor")));
         this.mComboBoxSerialPorts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxSerialPorts.BackgroundImage")));
         this.mComboBoxSerialPorts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxSerialPorts.Dock")));
         this.mComboBoxSerialPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mComboBoxSerialPorts.Enabled = ((bool)(resources.GetObject("mComboBoxSerialPorts.Enabled")));
         this.mComboBoxSerialPorts.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxSerialPorts.Font")));
         this.mComboBoxSerialPorts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxSerialPorts.ImeMode")));
         this.mComboBoxSerialPorts.IntegralHeight = ((bool)(resources.GetObject("mComboBoxSerialPorts.IntegralHeight")));
         this.mComboBoxSerialPorts.ItemHeight = ((int)(resources.GetObject("mComboBoxSerialPorts.ItemHeight")));
         this.mComboBoxSerialPorts.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxSerialPorts.Location")));
         this.mComboBoxSerialPorts.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxSerialPorts.MaxDropDownItems")));
         this.mComboBoxSerialPorts.MaxLength = ((int)(resources.GetObject("mComboBoxSerialPorts.MaxLength")));
         this.mComboBoxSerialPorts.Name = "mComboBoxSerialPorts";
         this.mComboBoxSerialPorts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxSerialPorts.RightToLeft")));
         this.mComboBoxSerialPorts.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxSerialPorts.Size")));
         this.mComboBoxSerialPorts.TabIndex = ((int)(resources.GetObject("mComboBoxSerialPorts.TabIndex")));
         this.mComboBoxSerialPorts.Text = resources.GetString("mComboBoxSerialPorts.Text");
         this.mComboBoxSerialPorts.Visible = ((bool)(resources.GetObject("mComboBoxSerialPorts.Visible")));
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
         // SerialPortPhysicalPortPage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticLabelPageTitle);
         this.Controls.Add(this.staticGroupPhysicalPort);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "SerialPortPhysicalPortPage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.Controls.SetChildIndex(this.staticGroupPhysicalPort, 0);
         this.Controls.SetChildIndex(this.staticGroupBoxIoMode, 0);
         this.Controls.SetChildIndex(this.staticGroupBoxDeviceStatus, 0);
         this.Controls.SetChildIndex(this.staticLabelPageTitle, 0);
         this.staticGroupBoxDeviceStatus.ResumeLayout(false);
         this.staticGroupBoxIoMode.ResumeLayout(false);
         this.staticGroupPhysicalPort.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion UI
   }
   #endregion Custom asst pages

}
