/*
 * A Windows Forms properties dialog for a software iSCSI initiator. It shows a status check box,
 * name and alias text boxes, SLP and iSNS discovery check boxes with configure buttons, and a
 * four-column targets list, all placed inside one raised background panel. Every layout value is
 * read from the form's resource file. The only Click handlers wired up are the two configure
 * buttons, and each opens its own modal sub-dialog.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using VpxClientCommon.Util;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class FormSoftwareInitiator : FormPropertiesBase
   {
      private GroupBox PropertiesGroupBox;
      private Label staticStatus;
      private CheckBox mEnabledCheckBox;
      private Label staticiSCSIName;
      private TextBox miSCSINameTextBox;
      private Label staticiSCSAlias;
      private TextBox miSCSIAliasTextBox;
      private GroupBox AutoDiscoveryGroupBox;
      private CheckBox mSLPCheckBox;
      private CheckBox miSNSCheckBox;
      private Button mConfigureSLPButton;
      private Button mConfigureiSNSButton;
      private GroupBox TargetsGroupBox;
      /// <summary>
      /// InitializeComponent fills this list with four columns in this order: bind, SCSI ID, alias,
      /// name.
      /// </summary>
      private VpxClientCommon.ListViewData mTargetsList;
      private EvteTo.CustomControls.ColumnHeaderEx mBindColumnHeader;
      private EvteTo.CustomControls.ColumnHeaderEx mSCSIIDColumnHeader;
      private EvteTo.CustomControls.ColumnHeaderEx miSCSIAliasColumnHeader;
      private EvteTo.CustomControls.ColumnHeaderEx miSCSINameColumnHeader;
      private Button mChangeSCSIIDButton;
      private Button mAddTargetButton;
      private Button mRemoveTargetButton;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private EvteTo.CustomControls.PanelEx mBackgroundPanel;

      public FormSoftwareInitiator()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      /// <summary>
      /// Callers use this after construction to run the RefreshForm override.
      /// </summary>
      public void Init()
      {
         RefreshForm();
      }


      #region Member Functions
      protected override void RefreshForm()
      {
      }

      protected override void ApplyChanges()
      {
      }
      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // InitializeComponent never assigns components, so it stays null here and this guard
            // skips the call.
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Designer generated")]
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSoftwareInitiator));
         this.PropertiesGroupBox = new System.Windows.Forms.GroupBox();
         this.miSCSIAliasTextBox = new System.Windows.Forms.TextBox();
         this.staticiSCSAlias = new System.Windows.Forms.Label();
         this.miSCSINameTextBox = new System.Windows.Forms.TextBox();
         this.staticiSCSIName = new System.Windows.Forms.Label();
         this.mEnabledCheckBox = new System.Windows.Forms.CheckBox();
         this.staticStatus = new System.Windows.Forms.Label();
         this.AutoDiscoveryGroupBox = new System.Windows.Forms.GroupBox();
         this.mConfigureiSNSButton = new System.Windows.Forms.Button();
         this.mConfigureSLPButton = new System.Windows.Forms.Button();
         this.miSNSCheckBox = new System.Windows.Forms.CheckBox();
         this.mSLPCheckBox = new System.Windows.Forms.CheckBox();
         this.TargetsGroupBox = new System.Windows.Forms.GroupBox();
         this.mRemoveTargetButton = new System.Windows.Forms.Button();
         this.mAddTargetButton = new System.Windows.Forms.Button();
         this.mChangeSCSIIDButton = new System.Windows.Forms.Button();
         this.mTargetsList = new VpxClientCommon.ListViewData();
         this.mBindColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mSCSIIDColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.miSCSIAliasColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.miSCSINameColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mBackgroundPanel = new EvteTo.CustomControls.PanelEx();
         this.PropertiesGroupBox.SuspendLayout();
         this.AutoDiscoveryGroupBox.SuspendLayout();
         this.TargetsGroupBox.SuspendLayout();
         this.mBackgroundPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // PropertiesGroupBox
         // 
         this.PropertiesGroupBox.AccessibleDescription = resources.GetString("PropertiesGroupBox.AccessibleDescription");
         this.PropertiesGroupBox.AccessibleName = resources.GetString("PropertiesGroupBox.AccessibleName");
         this.PropertiesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PropertiesGroupBox.Anchor")));
         this.PropertiesGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PropertiesGroupBox.BackgroundImage")));
         this.PropertiesGroupBox.Controls.Add(this.miSCSIAliasTextBox);
         this.PropertiesGroupBox.Controls.Add(this.staticiSCSAlias);
         this.PropertiesGroupBox.Controls.Add(this.miSCSINameTextBox);
         this.PropertiesGroupBox.Controls.Add(this.staticiSCSIName);
         this.PropertiesGroupBox.Controls.Add(this.mEnabledCheckBox);
         this.PropertiesGroupBox.Controls.Add(this.staticStatus);
         this.PropertiesGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PropertiesGroupBox.Dock")));
         this.PropertiesGroupBox.Enabled = ((bool)(resources.GetObject("PropertiesGroupBox.Enabled")));
         this.PropertiesGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("PropertiesGroupBox.Font")));
         this.PropertiesGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PropertiesGroupBox.ImeMode")));
         this.PropertiesGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("PropertiesGroupBox.Location")));
         this.PropertiesGroupBox.Name = "PropertiesGroupBox";
         this.PropertiesGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PropertiesGroupBox.RightToLeft")));
         this.PropertiesGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("PropertiesGroupBox.Size")));
         this.PropertiesGroupBox.TabIndex = ((int)(resources.GetObject("PropertiesGroupBox.TabIndex")));
         this.PropertiesGroupBox.TabStop = false;
         this.PropertiesGroupBox.Text = resources.GetString("PropertiesGroupBox.Text");
         this.PropertiesGroupBox.Visible = ((bool)(resources.GetObject("PropertiesGroupBox.Visible")));
         // 
         // miSCSIAliasTextBox
         // 
         this.miSCSIAliasTextBox.AccessibleDescription = resources.GetString("miSCSIAliasTextBox.AccessibleDescription");
         this.miSCSIAliasTextBox.AccessibleName = resources.GetString("miSCSIAliasTextBox.AccessibleName");
         this.miSCSIAliasTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miSCSIAliasTextBox.Anchor")));
         this.miSCSIAliasTextBox.AutoSize = ((bool)(resources.GetObject("miSCSIAliasTextBox.AutoSize")));
         this.miSCSIAliasTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miSCSIAliasTextBox.BackgroundImage")));
         this.miSCSIAliasTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miSCSIAliasTextBox.Dock")));
         this.miSCSIAliasTextBox.Enabled = ((bool)(resources.GetObject("miSCSIAliasTextBox.Enabled")));
         this.miSCSIAliasTextBox.Font = ((System.Drawing.Font)(resources.GetObject("miSCSIAliasTextBox.Font")));
         this.miSCSIAliasTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miSCSIAliasTextBox.ImeMode")));
         this.miSCSIAliasTextBox.Location = ((System.Drawing.Point)(resources.GetObject("miSCSIAliasTextBox.Location")));
         this.miSCSIAliasTextBox.MaxLength = ((int)(resources.GetObject("miSCSIAliasTextBox.MaxLength")));
         this.miSCSIAliasTextBox.Multiline = ((bool)(resources.GetObject("miSCSIAliasTextBox.Multiline")));
         this.miSCSIAliasTextBox.Name = "miSCSIAliasTextBox";
         this.miSCSIAliasTextBox.PasswordChar = ((char)(resources.GetObject("miSCSIAliasTextBox.PasswordChar")));
         this.miSCSIAliasTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miSCSIAliasTextBox.RightToLeft")));
         this.miSCSIAliasTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("miSCSIAliasTextBox.ScrollBars")));
         this.miSCSIAliasTextBox.Size = ((System.Drawing.Size)(resources.GetObject("miSCSIAliasTextBox.Size")));
         this.miSCSIAliasTextBox.TabIndex = ((int)(resources.GetObject("miSCSIAliasTextBox.TabIndex")));
         this.miSCSIAliasTextBox.Text = resources.GetString("miSCSIAliasTextBox.Text");
         this.miSCSIAliasTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSIAliasTextBox.TextAlign")));
         this.miSCSIAliasTextBox.Visible = ((bool)(resources.GetObject("miSCSIAliasTextBox.Visible")));
         this.miSCSIAliasTextBox.WordWrap = ((bool)(resources.GetObject("miSCSIAliasTextBox.WordWrap")));
         // 
         // staticiSCSAlias
         // 
         this.staticiSCSAlias.AccessibleDescription = resources.GetString("staticiSCSAlias.AccessibleDescription");
         this.staticiSCSAlias.AccessibleName = resources.GetString("staticiSCSAlias.AccessibleName");
         this.staticiSCSAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiSCSAlias.Anchor")));
         this.staticiSCSAlias.AutoSize = ((bool)(resources.GetObject("staticiSCSAlias.AutoSize")));
         this.staticiSCSAlias.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiSCSAlias.Dock")));
         this.staticiSCSAlias.Enabled = ((bool)(resources.GetObject("staticiSCSAlias.Enabled")));
         this.staticiSCSAlias.Font = ((System.Drawing.Font)(resources.GetObject("staticiSCSAlias.Font")));
         this.staticiSCSAlias.Image = ((System.Drawing.Image)(resources.GetObject("staticiSCSAlias.Image")));
         this.staticiSCSAlias.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSCSAlias.ImageAlign")));
         this.staticiSCSAlias.ImageIndex = ((int)(resources.GetObject("staticiSCSAlias.ImageIndex")));
         this.staticiSCSAlias.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiSCSAlias.ImeMode")));
         this.staticiSCSAlias.Location = ((System.Drawing.Point)(resources.GetObject("staticiSCSAlias.Location")));
         this.staticiSCSAlias.Name = "staticiSCSAlias";
         this.staticiSCSAlias.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiSCSAlias.RightToLeft")));
         this.staticiSCSAlias.Size = ((System.Drawing.Size)(resources.GetObject("staticiSCSAlias.Size")));
         this.staticiSCSAlias.TabIndex = ((int)(resources.GetObject("staticiSCSAlias.TabIndex")));
         this.staticiSCSAlias.Text = resources.GetString("staticiSCSAlias.Text");
         this.staticiSCSAlias.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSCSAlias.TextAlign")));
         this.staticiSCSAlias.Visible = ((bool)(resources.GetObject("staticiSCSAlias.Visible")));
         // 
         // miSCSINameTextBox
         // 
         this.miSCSINameTextBox.AccessibleDescription = resources.GetString("miSCSINameTextBox.AccessibleDescription");
         this.miSCSINameTextBox.AccessibleName = resources.GetString("miSCSINameTextBox.AccessibleName");
         this.miSCSINameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miSCSINameTextBox.Anchor")));
         this.miSCSINameTextBox.AutoSize = ((bool)(resources.GetObject("miSCSINameTextBox.AutoSize")));
         this.miSCSINameTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miSCSINameTextBox.BackgroundImage")));
         this.miSCSINameTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miSCSINameTextBox.Dock")));
         this.miSCSINameTextBox.Enabled = ((bool)(resources.GetObject("miSCSINameTextBox.Enabled")));
         this.miSCSINameTextBox.Font = ((System.Drawing.Font)(resources.GetObject("miSCSINameTextBox.Font")));
         this.miSCSINameTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miSCSINameTextBox.ImeMode")));
         this.miSCSINameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("miSCSINameTextBox.Location")));
         this.miSCSINameTextBox.MaxLength = ((int)(resources.GetObject("miSCSINameTextBox.MaxLength")));
         this.miSCSINameTextBox.Multiline = ((bool)(resources.GetObject("miSCSINameTextBox.Multiline")));
         this.miSCSINameTextBox.Name = "miSCSINameTextBox";
         this.miSCSINameTextBox.PasswordChar = ((char)(resources.GetObject("miSCSINameTextBox.PasswordChar")));
         this.miSCSINameTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miSCSINameTextBox.RightToLeft")));
         this.miSCSINameTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("miSCSINameTextBox.ScrollBars")));
         this.miSCSINameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("miSCSINameTextBox.Size")));
         this.miSCSINameTextBox.TabIndex = ((int)(resources.GetObject("miSCSINameTextBox.TabIndex")));
         this.miSCSINameTextBox.Text = resources.GetString("miSCSINameTextBox.Text");
         this.miSCSINameTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSINameTextBox.TextAlign")));
         this.miSCSINameTextBox.Visible = ((bool)(resources.GetObject("miSCSINameTextBox.Visible")));
         this.miSCSINameTextBox.WordWrap = ((bool)(resources.GetObject("miSCSINameTextBox.WordWrap")));
         // 
         // staticiSCSIName
         // 
         this.staticiSCSIName.AccessibleDescription = resources.GetString("staticiSCSIName.AccessibleDescription");
         this.staticiSCSIName.AccessibleName = resources.GetString("staticiSCSIName.AccessibleName");
         this.staticiSCSIName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiSCSIName.Anchor")));
         this.staticiSCSIName.AutoSize = ((bool)(resources.GetObject("staticiSCSIName.AutoSize")));
         this.staticiSCSIName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiSCSIName.Dock")));
         this.staticiSCSIName.Enabled = ((bool)(resources.GetObject("staticiSCSIName.Enabled")));
         this.staticiSCSIName.Font = ((System.Drawing.Font)(resources.GetObject("staticiSCSIName.Font")));
         this.staticiSCSIName.Image = ((System.Drawing.Image)(resources.GetObject("staticiSCSIName.Image")));
         this.staticiSCSIName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSCSIName.ImageAlign")));
         this.staticiSCSIName.ImageIndex = ((int)(resources.GetObject("staticiSCSIName.ImageIndex")));
         this.staticiSCSIName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiSCSIName.ImeMode")));
         this.staticiSCSIName.Location = ((System.Drawing.Point)(resources.GetObject("staticiSCSIName.Location")));
         this.staticiSCSIName.Name = "staticiSCSIName";
         this.staticiSCSIName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiSCSIName.RightToLeft")));
         this.staticiSCSIName.Size = ((System.Drawing.Size)(resources.GetObject("staticiSCSIName.Size")));
         this.staticiSCSIName.TabIndex = ((int)(resources.GetObject("staticiSCSIName.TabIndex")));
         this.staticiSCSIName.Text = resources.GetString("staticiSCSIName.Text");
         this.staticiSCSIName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSCSIName.TextAlign")));
         this.staticiSCSIName.Visible = ((bool)(resources.GetObject("staticiSCSIName.Visible")));
         // 
         // mEnabledCheckBox
         // 
         this.mEnabledCheckBox.AccessibleDescription = resources.GetString("mEnabledCheckBox.AccessibleDescription");
         this.mEnabledCheckBox.AccessibleName = resources.GetString("mEnabledCheckBox.AccessibleName");
         this.mEnabledCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mEnabledCheckBox.Anchor")));
         this.mEnabledCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mEnabledCheckBox.Appearance")));
         this.mEnabledCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mEnabledCheckBox.BackgroundImage")));
         this.mEnabledCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mEnabledCheckBox.CheckAlign")));
         this.mEnabledCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mEnabledCheckBox.Dock")));
         this.mEnabledCheckBox.Enabled = ((bool)(resources.GetObject("mEnabledCheckBox.Enabled")));
         this.mEnabledCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mEnabledCheckBox.FlatStyle")));
         this.mEnabledCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("mEnabledCheckBox.Font")));
         this.mEnabledCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("mEnabledCheckBox.Image")));
         this.mEnabledCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mEnabledCheckBox.ImageAlign")));
         this.mEnabledCheckBox.ImageIndex = ((int)(resources.GetObject("mEnabledCheckBox.ImageIndex")));
         this.mEnabledCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mEnabledCheckBox.ImeMode")));
         this.mEnabledCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("mEnabledCheckBox.Location")));
         this.mEnabledCheckBox.Name = "mEnabledCheckBox";
         this.mEnabledCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mEnabledCheckBox.RightToLeft")));
         this.mEnabledCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("mEnabledCheckBox.Size")));
         this.mEnabledCheckBox.TabIndex = ((int)(resources.GetObject("mEnabledCheckBox.TabIndex")));
         this.mEnabledCheckBox.Text = resources.GetString("mEnabledCheckBox.Text");
         this.mEnabledCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mEnabledCheckBox.TextAlign")));
         this.mEnabledCheckBox.Visible = ((bool)(resources.GetObject("mEnabledCheckBox.Visible")));
         // 
         // staticStatus
         // 
         this.staticStatus.AccessibleDescription = resources.GetString("staticStatus.AccessibleDescription");
         this.staticStatus.AccessibleName = resources.GetString("staticStatus.AccessibleName");
         this.staticStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticStatus.Anchor")));
         this.staticStatus.AutoSize = ((bool)(resources.GetObject("staticStatus.AutoSize")));
         this.staticStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticStatus.Dock")));
         this.staticStatus.Enabled = ((bool)(resources.GetObject("staticStatus.Enabled")));
         this.staticStatus.Font = ((System.Drawing.Font)(resources.GetObject("staticStatus.Font")));
         this.staticStatus.Image = ((System.Drawing.Image)(resources.GetObject("staticStatus.Image")));
         this.staticStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticStatus.ImageAlign")));
         this.staticStatus.ImageIndex = ((int)(resources.GetObject("staticStatus.ImageIndex")));
         this.staticStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticStatus.ImeMode")));
         this.staticStatus.Location = ((System.Drawing.Point)(resources.GetObject("staticStatus.Location")));
         this.staticStatus.Name = "staticStatus";
         this.staticStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticStatus.RightToLeft")));
         this.staticStatus.Size = ((System.Drawing.Size)(resources.GetObject("staticStatus.Size")));
         this.staticStatus.TabIndex = ((int)(resources.GetObject("staticStatus.TabIndex")));
         this.staticStatus.Text = resources.GetString("staticStatus.Text");
         this.staticStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticStatus.TextAlign")));
         this.staticStatus.Visible = ((bool)(resources.GetObject("staticStatus.Visible")));
         // 
         // AutoDiscoveryGroupBox
         // 
         this.AutoDiscoveryGroupBox.AccessibleDescription = resources.GetString("AutoDiscoveryGroupBox.AccessibleDescription");
         this.AutoDiscoveryGroupBox.AccessibleName = resources.GetString("AutoDiscoveryGroupBox.AccessibleName");
         this.AutoDiscoveryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AutoDiscoveryGroupBox.Anchor")));
         this.AutoDiscoveryGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AutoDiscoveryGroupBox.BackgroundImage")));
         this.AutoDiscoveryGroupBox.Controls.Add(this.mConfigureiSNSButton);
         this.AutoDiscoveryGroupBox.Controls.Add(this.mConfigureSLPButton);
         this.AutoDiscoveryGroupBox.Controls.Add(this.miSNSCheckBox);
         this.AutoDiscoveryGroupBox.Controls.Add(this.mSLPCheckBox);
         this.AutoDiscoveryGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AutoDiscoveryGroupBox.Dock")));
         this.AutoDiscoveryGroupBox.Enabled = ((bool)(resources.GetObject("AutoDiscoveryGroupBox.Enabled")));
         this.AutoDiscoveryGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("AutoDiscoveryGroupBox.Font")));
         this.AutoDiscoveryGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AutoDiscoveryGroupBox.ImeMode")));
         this.AutoDiscoveryGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("AutoDiscoveryGroupBox.Location")));
         this.AutoDiscoveryGroupBox.Name = "AutoDiscoveryGroupBox";
         this.AutoDiscoveryGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AutoDiscoveryGroupBox.RightToLeft")));
         this.AutoDiscoveryGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("AutoDiscoveryGroupBox.Size")));
         this.AutoDiscoveryGroupBox.TabIndex = ((int)(resources.GetObject("AutoDiscoveryGroupBox.TabIndex")));
         this.AutoDiscoveryGroupBox.TabStop = false;
         this.AutoDiscoveryGroupBox.Text = resources.GetString("AutoDiscoveryGroupBox.Text");
         this.AutoDiscoveryGroupBox.Visible = ((bool)(resources.GetObject("AutoDiscoveryGroupBox.Visible")));
         // 
         // mConfigureiSNSButton
         // 
         this.mConfigureiSNSButton.AccessibleDescription = resources.GetString("mConfigureiSNSButton.AccessibleDescription");
         this.mConfigureiSNSButton.AccessibleName = resources.GetString("mConfigureiSNSButton.AccessibleName");
         this.mConfigureiSNSButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mConfigureiSNSButton.Anchor")));
         this.mConfigureiSNSButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mConfigureiSNSButton.BackgroundImage")));
         this.mConfigureiSNSButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mConfigureiSNSButton.Dock")));
         this.mConfigureiSNSButton.Enabled = ((bool)(resources.GetObject("mConfigureiSNSButton.Enabled")));
         this.mConfigureiSNSButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mConfigureiSNSButton.FlatStyle")));
         this.mConfigureiSNSButton.Font = ((System.Drawing.Font)(resources.GetObject("mConfigureiSNSButton.Font")));
         this.mConfigureiSNSButton.Image = ((System.Drawing.Image)(resources.GetObject("mConfigureiSNSButton.Image")));
         this.mConfigureiSNSButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureiSNSButton.ImageAlign")));
         this.mConfigureiSNSButton.ImageIndex = ((int)(resources.GetObject("mConfigureiSNSButton.ImageIndex")));
         this.mConfigureiSNSButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mConfigureiSNSButton.ImeMode")));
         this.mConfigureiSNSButton.Location = ((System.Drawing.Point)(resources.GetObject("mConfigureiSNSButton.Location")));
         this.mConfigureiSNSButton.Name = "mConfigureiSNSButton";
         this.mConfigureiSNSButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mConfigureiSNSButton.RightToLeft")));
         this.mConfigureiSNSButton.Size = ((System.Drawing.Size)(resources.GetObject("mConfigureiSNSButton.Size")));
         this.mConfigureiSNSButton.TabIndex = ((int)(resources.GetObject("mConfigureiSNSButton.TabIndex")));
         this.mConfigureiSNSButton.Text = resources.GetString("mConfigureiSNSButton.Text");
         this.mConfigureiSNSButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureiSNSButton.TextAlign")));
         this.mConfigureiSNSButton.Visible = ((bool)(resources.GetObject("mConfigureiSNSButton.Visible")));
         this.mConfigureiSNSButton.Click += new System.EventHandler(this.mConfigureiSNSButton_Click);
         // 
         // mConfigureSLPButton
         // 
         this.mConfigureSLPButton.AccessibleDescription = resources.GetString("mConfigureSLPButton.AccessibleDescription");
         this.mConfigureSLPButton.AccessibleName = resources.GetString("mConfigureSLPButton.AccessibleName");
         this.mConfigureSLPButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mConfigureSLPButton.Anchor")));
         this.mConfigureSLPButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mConfigureSLPButton.BackgroundImage")));
         this.mConfigureSLPButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mConfigureSLPButton.Dock")));
         this.mConfigureSLPButton.Enabled = ((bool)(resources.GetObject("mConfigureSLPButton.Enabled")));
         this.mConfigureSLPButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mConfigureSLPButton.FlatStyle")));
         this.mConfigureSLPButton.Font = ((System.Drawing.Font)(resources.GetObject("mConfigureSLPButton.Font")));
         this.mConfigureSLPButton.Image = ((System.Drawing.Image)(resources.GetObject("mConfigureSLPButton.Image")));
         this.mConfigureSLPButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureSLPButton.ImageAlign")));
         this.mConfigureSLPButton.ImageIndex = ((int)(resources.GetObject("mConfigureSLPButton.ImageIndex")));
         this.mConfigureSLPButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mConfigureSLPButton.ImeMode")));
         this.mConfigureSLPButton.Location = ((System.Drawing.Point)(resources.GetObject("mConfigureSLPButton.Location")));
         this.mConfigureSLPButton.Name = "mConfigureSLPButton";
         this.mConfigureSLPButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mConfigureSLPButton.RightToLeft")));
         this.mConfigureSLPButton.Size = ((System.Drawing.Size)(resources.GetObject("mConfigureSLPButton.Size")));
         this.mConfigureSLPButton.TabIndex = ((int)(resources.GetObject("mConfigureSLPButton.TabIndex")));
         this.mConfigureSLPButton.Text = resources.GetString("mConfigureSLPButton.Text");
         this.mConfigureSLPButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureSLPButton.TextAlign")));
         this.mConfigureSLPButton.Visible = ((bool)(resources.GetObject("mConfigureSLPButton.Visible")));
         this.mConfigureSLPButton.Click += new System.EventHandler(this.mConfigureSLPButton_Click);
         // 
         // miSNSCheckBox
         // 
         this.miSNSCheckBox.AccessibleDescription = resources.GetString("miSNSCheckBox.AccessibleDescription");
         this.miSNSCheckBox.AccessibleName = resources.GetString("miSNSCheckBox.AccessibleName");
         this.miSNSCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miSNSCheckBox.Anchor")));
         this.miSNSCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("miSNSCheckBox.Appearance")));
         this.miSNSCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miSNSCheckBox.BackgroundImage")));
         this.miSNSCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("miSNSCheckBox.CheckAlign")));
         this.miSNSCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miSNSCheckBox.Dock")));
         this.miSNSCheckBox.Enabled = ((bool)(resources.GetObject("miSNSCheckBox.Enabled")));
         this.miSNSCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("miSNSCheckBox.FlatStyle")));
         this.miSNSCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("miSNSCheckBox.Font")));
         this.miSNSCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("miSNSCheckBox.Image")));
         this.miSNSCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("miSNSCheckBox.ImageAlign")));
         this.miSNSCheckBox.ImageIndex = ((int)(resources.GetObject("miSNSCheckBox.ImageIndex")));
         this.miSNSCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miSNSCheckBox.ImeMode")));
         this.miSNSCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("miSNSCheckBox.Location")));
         this.miSNSCheckBox.Name = "miSNSCheckBox";
         this.miSNSCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miSNSCheckBox.RightToLeft")));
         this.miSNSCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("miSNSCheckBox.Size")));
         this.miSNSCheckBox.TabIndex = ((int)(resources.GetObject("miSNSCheckBox.TabIndex")));
         this.miSNSCheckBox.Text = resources.GetString("miSNSCheckBox.Text");
         this.miSNSCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("miSNSCheckBox.TextAlign")));
         this.miSNSCheckBox.Visible = ((bool)(resources.GetObject("miSNSCheckBox.Visible")));
         // 
         // mSLPCheckBox
         // 
         this.mSLPCheckBox.AccessibleDescription = resources.GetString("mSLPCheckBox.AccessibleDescription");
         this.mSLPCheckBox.AccessibleName = resources.GetString("mSLPCheckBox.AccessibleName");
         this.mSLPCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSLPCheckBox.Anchor")));
         this.mSLPCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mSLPCheckBox.Appearance")));
         this.mSLPCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSLPCheckBox.BackgroundImage")));
         this.mSLPCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSLPCheckBox.CheckAlign")));
         this.mSLPCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSLPCheckBox.Dock")));
         this.mSLPCheckBox.Enabled = ((bool)(resources.GetObject("mSLPCheckBox.Enabled")));
         this.mSLPCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mSLPCheckBox.FlatStyle")));
         this.mSLPCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("mSLPCheckBox.Font")));
         this.mSLPCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("mSLPCheckBox.Image")));
         this.mSLPCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSLPCheckBox.ImageAlign")));
         this.mSLPCheckBox.ImageIndex = ((int)(resources.GetObject("mSLPCheckBox.ImageIndex")));
         this.mSLPCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSLPCheckBox.ImeMode")));
         this.mSLPCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("mSLPCheckBox.Location")));
         this.mSLPCheckBox.Name = "mSLPCheckBox";
         this.mSLPCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSLPCheckBox.RightToLeft")));
         this.mSLPCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("mSLPCheckBox.Size")));
         this.mSLPCheckBox.TabIndex = ((int)(resources.GetObject("mSLPCheckBox.TabIndex")));
         this.mSLPCheckBox.Text = resources.GetString("mSLPCheckBox.Text");
         this.mSLPCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSLPCheckBox.TextAlign")));
         this.mSLPCheckBox.Visible = ((bool)(resources.GetObject("mSLPCheckBox.Visible")));
         // 
         // TargetsGroupBox
         // 
         this.TargetsGroupBox.AccessibleDescription = resources.GetString("TargetsGroupBox.AccessibleDescription");
         this.TargetsGroupBox.AccessibleName = resources.GetString("TargetsGroupBox.AccessibleName");
         this.TargetsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TargetsGroupBox.Anchor")));
         this.TargetsGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TargetsGroupBox.BackgroundImage")));
         this.TargetsGroupBox.Controls.Add(this.mRemoveTargetButton);
         this.TargetsGroupBox.Controls.Add(this.mAddTargetButton);
         this.TargetsGroupBox.Controls.Add(this.mChangeSCSIIDButton);
         this.TargetsGroupBox.Controls.Add(this.mTargetsList);
         this.TargetsGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TargetsGroupBox.Dock")));
         this.TargetsGroupBox.Enabled = ((bool)(resources.GetObject("TargetsGroupBox.Enabled")));
         this.TargetsGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("TargetsGroupBox.Font")));
         this.TargetsGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TargetsGroupBox.ImeMode")));
         this.TargetsGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("TargetsGroupBox.Location")));
         this.TargetsGroupBox.Name = "TargetsGroupBox";
         this.TargetsGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TargetsGroupBox.RightToLeft")));
         this.TargetsGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("TargetsGroupBox.Size")));
         this.TargetsGroupBox.TabIndex = ((int)(resources.GetObject("TargetsGroupBox.TabIndex")));
         this.TargetsGroupBox.TabStop = false;
         this.TargetsGroupBox.Text = resources.GetString("TargetsGroupBox.Text");
         this.TargetsGroupBox.Visible = ((bool)(resources.GetObject("TargetsGroupBox.Visible")));
         // 
         // mRemoveTargetButton
         // 
         this.mRemoveTargetButton.AccessibleDescription = resources.GetString("mRemoveTargetButton.AccessibleDescription");
         this.mRemoveTargetButton.AccessibleName = resources.GetString("mRemoveTargetButton.AccessibleName");
         this.mRemoveTargetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRemoveTargetButton.Anchor")));
         this.mRemoveTargetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRemoveTargetButton.BackgroundImage")));
         this.mRemoveTargetButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRemoveTargetButton.Dock")));
         this.mRemoveTargetButton.Enabled = ((bool)(resources.GetObject("mRemoveTargetButton.Enabled")));
         this.mRemoveTargetButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRemoveTargetButton.FlatStyle")));
         this.mRemoveTargetButton.Font = ((System.Drawing.Font)(resources.GetObject("mRemoveTargetButton.Font")));
         this.mRemoveTargetButton.Image = ((System.Drawing.Image)(resources.GetObject("mRemoveTargetButton.Image")));
         this.mRemoveTargetButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRemoveTargetButton.ImageAlign")));
         this.mRemoveTargetButton.ImageIndex = ((int)(resources.GetObject("mRemoveTargetButton.ImageIndex")));
         this.mRemoveTargetButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRemoveTargetButton.ImeMode")));
         this.mRemoveTargetButton.Location = ((System.Drawing.Point)(resources.GetObject("mRemoveTargetButton.Location")));
         this.mRemoveTargetButton.Name = "mRemoveTargetButton";
         this.mRemoveTargetButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRemoveTargetButton.RightToLeft")));
         this.mRemoveTargetButton.Size = ((System.Drawing.Size)(resources.GetObject("mRemoveTargetButton.Size")));
         this.mRemoveTargetButton.TabIndex = ((int)(resources.GetObject("mRemoveTargetButton.TabIndex")));
         this.mRemoveTargetButton.Text = resources.GetString("mRemoveTargetButton.Text");
         this.mRemoveTargetButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRemoveTargetButton.TextAlign")));
         this.mRemoveTargetButton.Visible = ((bool)(resources.GetObject("mRemoveTargetButton.Visible")));
         // 
         // mAddTargetButton
         // 
         this.mAddTargetButton.AccessibleDescription = resources.GetString("mAddTargetButton.AccessibleDescription");
         this.mAddTargetButton.AccessibleName = resources.GetString("mAddTargetButton.AccessibleName");
         this.mAddTargetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mAddTargetButton.Anchor")));
         this.mAddTargetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mAddTargetButton.BackgroundImage")));
         this.mAddTargetButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mAddTargetButton.Dock")));
         this.mAddTargetButton.Enabled = ((bool)(resources.GetObject("mAddTargetButton.Enabled")));
         this.mAddTargetButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mAddTargetButton.FlatStyle")));
         this.mAddTargetButton.Font = ((System.Drawing.Font)(resources.GetObject("mAddTargetButton.Font")));
         this.mAddTargetButton.Image = ((System.Drawing.Image)(resources.GetObject("mAddTargetButton.Image")));
         this.mAddTargetButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mAddTargetButton.ImageAlign")));
         this.mAddTargetButton.ImageIndex = ((int)(resources.GetObject("mAddTargetButton.ImageIndex")));
         this.mAddTargetButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mAddTargetButton.ImeMode")));
         this.mAddTargetButton.Location = ((System.Drawing.Point)(resources.GetObject("mAddTargetButton.Location")));
         this.mAddTargetButton.Name = "mAddTargetButton";
         this.mAddTargetButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mAddTargetButton.RightToLeft")));
         this.mAddTargetButton.Size = ((System.Drawing.Size)(resources.GetObject("mAddTargetButton.Size")));
         this.mAddTargetButton.TabIndex = ((int)(resources.GetObject("mAddTargetButton.TabIndex")));
         this.mAddTargetButton.Text = resources.GetString("mAddTargetButton.Text");
         this.mAddTargetButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mAddTargetButton.TextAlign")));
         this.mAddTargetButton.Visible = ((bool)(resources.GetObject("mAddTargetButton.Visible")));
         // 
         // mChangeSCSIIDButton
         // 
         this.mChangeSCSIIDButton.AccessibleDescription = resources.GetString("mChangeSCSIIDButton.AccessibleDescription");
         this.mChangeSCSIIDButton.AccessibleName = resources.GetString("mChangeSCSIIDButton.AccessibleName");
         this.mChangeSCSIIDButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChangeSCSIIDButton.Anchor")));
         this.mChangeSCSIIDButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChangeSCSIIDButton.BackgroundImage")));
         this.mChangeSCSIIDButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChangeSCSIIDButton.Dock")));
         this.mChangeSCSIIDButton.Enabled = ((bool)(resources.GetObject("mChangeSCSIIDButton.Enabled")));
         this.mChangeSCSIIDButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChangeSCSIIDButton.FlatStyle")));
         this.mChangeSCSIIDButton.Font = ((System.Drawing.Font)(resources.GetObject("mChangeSCSIIDButton.Font")));
         this.mChangeSCSIIDButton.Image = ((System.Drawing.Image)(resources.GetObject("mChangeSCSIIDButton.Image")));
         this.mChangeSCSIIDButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChangeSCSIIDButton.ImageAlign")));
         this.mChangeSCSIIDButton.ImageIndex = ((int)(resources.GetObject("mChangeSCSIIDButton.ImageIndex")));
         this.mChangeSCSIIDButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChangeSCSIIDButton.ImeMode")));
         this.mChangeSCSIIDButton.Location = ((System.Drawing.Point)(resources.GetObject("mChangeSCSIIDButton.Location")));
         this.mChangeSCSIIDButton.Name = "mChangeSCSIIDButton";
         this.mChangeSCSIIDButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChangeSCSIIDButton.RightToLeft")));
         this.mChangeSCSIIDButton.Size = ((System.Drawing.Size)(resources.GetObject("mChangeSCSIIDButton.Size")));
         this.mChangeSCSIIDButton.TabIndex = ((int)(resources.GetObject("mChangeSCSIIDButton.TabIndex")));
         this.mChangeSCSIIDButton.Text = resources.GetString("mChangeSCSIIDButton.Text");
         this.mChangeSCSIIDButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChangeSCSIIDButton.TextAlign")));
         this.mChangeSCSIIDButton.Visible = ((bool)(resources.GetObject("mChangeSCSIIDButton.Visible")));
         // 
         // mTargetsList
         // 
         this.mTargetsList.AccessibleDescription = resources.GetString("mTargetsList.AccessibleDescription");
         this.mTargetsList.AccessibleName = resources.GetString("mTargetsList.AccessibleName");
         this.mTargetsList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mTargetsList.Alignment")));
         this.mTargetsList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTargetsList.Anchor")));
         this.mTargetsList.AntiAliasedText = false;
         this.mTargetsList.AutoResizeVertical = false;
         this.mTargetsList.AutoSize = false;
         this.mTargetsList.BackColor = System.Drawing.Color.White;
         this.mTargetsList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTargetsList.BackgroundImage")));
         this.mTargetsList.CacheFilteredItems = false;
         this.mTargetsList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mTargetsList.CenterDraw = true;
         this.mTargetsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.mBindColumnHeader,
                                                                                         this.mSCSIIDColumnHeader,
                                                                                         this.miSCSIAliasColumnHeader,
                                                                                         this.miSCSINameColumnHeader});
         this.mTargetsList.ColumnsEx.Add(this.mBindColumnHeader);
         this.mTargetsList.ColumnsEx.Add(this.mSCSIIDColumnHeader);
         this.mTargetsList.ColumnsEx.Add(this.miSCSIAliasColumnHeader);
         this.mTargetsList.ColumnsEx.Add(this.miSCSINameColumnHeader);
         this.mTargetsList.DefaultFilterColumns = null;
         this.mTargetsList.DefaultShowFiltering = false;
         this.mTargetsList.DesignProp = true;
         this.mTargetsList.DisplayMessage = "";
         this.mTargetsList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTargetsList.Dock")));
         this.mTargetsList.DoubleBuffer = true;
         this.mTargetsList.DrawGrid = false;
         this.mTargetsList.EnableContextMenu = true;
         this.mTargetsList.Enabled = ((bool)(resources.GetObject("mTargetsList.Enabled")));
         this.mTargetsList.EnableDelete = false;
         this.mTargetsList.EnableDrag = true;
         this.mTargetsList.EnableRename = true;
         this.mTargetsList.EnableSetRedraw = true;
         this.mTargetsList.EnableSubitemSelection = false;
         this.mTargetsList.EndDrag = false;
         this.mTargetsList.EndTrack = false;
         this.mTargetsList.EscapeEdit = false;
         this.mTargetsList.Filtered = false;
         this.mTargetsList.Font = ((System.Drawing.Font)(resources.GetObject("mTargetsList.Font")));
         this.mTargetsList.FullRowSelect = true;
         this.mTargetsList.HeaderColumnsWidthProp = "";
         this.mTargetsList.HeaderControlHeight = 17;
         this.mTargetsList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.SingleLine;
         this.mTargetsList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTargetsList.ImeMode")));
         this.mTargetsList.InsertItems = false;
         this.mTargetsList.IntegralHeight = false;
         this.mTargetsList.ItemHeight = 17;
         this.mTargetsList.LabelWrap = ((bool)(resources.GetObject("mTargetsList.LabelWrap")));
         this.mTargetsList.Loading = false;
         this.mTargetsList.Location = ((System.Drawing.Point)(resources.GetObject("mTargetsList.Location")));
         this.mTargetsList.Name = "mTargetsList";
         this.mTargetsList.OwnerDraw = false;
         this.mTargetsList.Path = "";
         this.mTargetsList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTargetsList.RightToLeft")));
         this.mTargetsList.SavePropWhenDestroyed = false;
         this.mTargetsList.SavePropWhenModified = true;
         this.mTargetsList.Size = ((System.Drawing.Size)(resources.GetObject("mTargetsList.Size")));
         this.mTargetsList.SortedColumnProp = "";
         this.mTargetsList.SubitemSelectionIndex = -1;
         this.mTargetsList.TabIndex = ((int)(resources.GetObject("mTargetsList.TabIndex")));
         this.mTargetsList.Text = resources.GetString("mTargetsList.Text");
         this.mTargetsList.UseHeaderFont = true;
         this.mTargetsList.View = System.Windows.Forms.View.Details;
         this.mTargetsList.Visible = ((bool)(resources.GetObject("mTargetsList.Visible")));
         // 
         // mBindColumnHeader
         // 
         this.mBindColumnHeader.AllowDuplicateText = true;
         this.mBindColumnHeader.AntiAliasedText = false;
         this.mBindColumnHeader.CanDrag = true;
         this.mBindColumnHeader.CanEdit = false;
         this.mBindColumnHeader.CanResize = true;
         this.mBindColumnHeader.CanSort = true;
         this.mBindColumnHeader.ColumnImage = null;
         this.mBindColumnHeader.ColumnImageCount = 1;
         this.mBindColumnHeader.ColumnImageCountEx = 1;
         this.mBindColumnHeader.ColumnImageEx = null;
         this.mBindColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.AlphaNumeric;
         this.mBindColumnHeader.Custom = false;
         this.mBindColumnHeader.Disabled = false;
         this.mBindColumnHeader.HeaderImage = null;
         this.mBindColumnHeader.Hidden = false;
         this.mBindColumnHeader.ImageOffset = 4;
         this.mBindColumnHeader.IntegralHeight = false;
         this.mBindColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mBindColumnHeader.LinkColor = System.Drawing.Color.Blue;
         this.mBindColumnHeader.LinkLabel = false;
         this.mBindColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mBindColumnHeader.Tag = null;
         this.mBindColumnHeader.Text = resources.GetString("mBindColumnHeader.Text");
         this.mBindColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mBindColumnHeader.TextAlign")));
         this.mBindColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.Single;
         this.mBindColumnHeader.TransparentColor = System.Drawing.Color.Empty;
         this.mBindColumnHeader.ValidateValue = false;
         this.mBindColumnHeader.Width = ((int)(resources.GetObject("mBindColumnHeader.Width")));
         this.mBindColumnHeader.WidthEx = 60;
         // 
         // mSCSIIDColumnHeader
         // 
         this.mSCSIIDColumnHeader.AllowDuplicateText = true;
         this.mSCSIIDColumnHeader.AntiAliasedText = false;
         this.mSCSIIDColumnHeader.CanDrag = true;
         this.mSCSIIDColumnHeader.CanEdit = false;
         this.mSCSIIDColumnHeader.CanResize = true;
         this.mSCSIIDColumnHeader.CanSort = true;
         this.mSCSIIDColumnHeader.ColumnImage = null;
         this.mSCSIIDColumnHeader.ColumnImageCount = 1;
         this.mSCSIIDColumnHeader.ColumnImageCountEx = 1;
         this.mSCSIIDColumnHeader.ColumnImageEx = null;
         this.mSCSIIDColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.AlphaNumeric;
         this.mSCSIIDColumnHeader.Custom = false;
         this.mSCSIIDColumnHeader.Disabled = false;
         this.mSCSIIDColumnHeader.HeaderImage = null;
         this.mSCSIIDColumnHeader.Hidden = false;
         this.mSCSIIDColumnHeader.ImageOffset = 4;
         this.mSCSIIDColumnHeader.IntegralHeight = false;
         this.mSCSIIDColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mSCSIIDColumnHeader.LinkColor = System.Drawing.Color.Blue;
         this.mSCSIIDColumnHeader.LinkLabel = false;
         this.mSCSIIDColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mSCSIIDColumnHeader.Tag = null;
         this.mSCSIIDColumnHeader.Text = resources.GetString("mSCSIIDColumnHeader.Text");
         this.mSCSIIDColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSCSIIDColumnHeader.TextAlign")));
         this.mSCSIIDColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.Single;
         this.mSCSIIDColumnHeader.TransparentColor = System.Drawing.Color.Empty;
         this.mSCSIIDColumnHeader.ValidateValue = false;
         this.mSCSIIDColumnHeader.Width = ((int)(resources.GetObject("mSCSIIDColumnHeader.Width")));
         this.mSCSIIDColumnHeader.WidthEx = 60;
         // 
         // miSCSIAliasColumnHeader
         // 
         this.miSCSIAliasColumnHeader.AllowDuplicateText = true;
         this.miSCSIAliasColumnHeader.AntiAliasedText = false;
         this.miSCSIAliasColumnHeader.CanDrag = true;
         this.miSCSIAliasColumnHeader.CanEdit = false;
         this.miSCSIAliasColumnHeader.CanResize = true;
         this.miSCSIAliasColumnHeader.CanSort = true;
         this.miSCSIAliasColumnHeader.ColumnImage = null;
         this.miSCSIAliasColumnHeader.ColumnImageCount = 1;
         this.miSCSIAliasColumnHeader.ColumnImageCountEx = 1;
         this.miSCSIAliasColumnHeader.ColumnImageEx = null;
         this.miSCSIAliasColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.AlphaNumeric;
         this.miSCSIAliasColumnHeader.Custom = false;
         this.miSCSIAliasColumnHeader.Disabled = false;
         this.miSCSIAliasColumnHeader.HeaderImage = null;
         this.miSCSIAliasColumnHeader.Hidden = false;
         this.miSCSIAliasColumnHeader.ImageOffset = 4;
         this.miSCSIAliasColumnHeader.IntegralHeight = false;
         this.miSCSIAliasColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.miSCSIAliasColumnHeader.LinkColor = System.Drawing.Color.Blue;
         this.miSCSIAliasColumnHeader.LinkLabel = false;
         this.miSCSIAliasColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
         this.miSCSIAliasColumnHeader.Tag = null;
         this.miSCSIAliasColumnHeader.Text = resources.GetString("miSCSIAliasColumnHeader.Text");
         this.miSCSIAliasColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSIAliasColumnHeader.TextAlign")));
         this.miSCSIAliasColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.Single;
         this.miSCSIAliasColumnHeader.TransparentColor = System.Drawing.Color.Empty;
         this.miSCSIAliasColumnHeader.ValidateValue = false;
         this.miSCSIAliasColumnHeader.Width = ((int)(resources.GetObject("miSCSIAliasColumnHeader.Width")));
         this.miSCSIAliasColumnHeader.WidthEx = 60;
         // 
         // miSCSINameColumnHeader
         // 
         this.miSCSINameColumnHeader.AllowDuplicateText = true;
         this.miSCSINameColumnHeader.AntiAliasedText = false;
         this.miSCSINameColumnHeader.CanDrag = true;
         this.miSCSINameColumnHeader.CanEdit = false;
         this.miSCSINameColumnHeader.CanResize = true;
         this.miSCSINameColumnHeader.CanSort = true;
         this.miSCSINameColumnHeader.ColumnImage = null;
         this.miSCSINameColumnHeader.ColumnImageCount = 1;
         this.miSCSINameColumnHeader.ColumnImageCountEx = 1;
         this.miSCSINameColumnHeader.ColumnImageEx = null;
         this.miSCSINameColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.AlphaNumeric;
         this.miSCSINameColumnHeader.Custom = false;
         this.miSCSINameColumnHeader.Disabled = false;
         this.miSCSINameColumnHeader.HeaderImage = null;
         this.miSCSINameColumnHeader.Hidden = false;
         this.miSCSINameColumnHeader.ImageOffset = 4;
         this.miSCSINameColumnHeader.IntegralHeight = false;
         this.miSCSINameColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.miSCSINameColumnHeader.LinkColor = System.Drawing.Color.Blue;
         this.miSCSINameColumnHeader.LinkLabel = false;
         this.miSCSINameColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
         this.miSCSINameColumnHeader.Tag = null;
         this.miSCSINameColumnHeader.Text = resources.GetString("miSCSINameColumnHeader.Text");
         this.miSCSINameColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSINameColumnHeader.TextAlign")));
         this.miSCSINameColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.Single;
         this.miSCSINameColumnHeader.TransparentColor = System.Drawing.Color.Empty;
         this.miSCSINameColumnHeader.ValidateValue = false;
         this.miSCSINameColumnHeader.Width = ((int)(resources.GetObject("miSCSINameColumnHeader.Width")));
         this.miSCSINameColumnHeader.WidthEx = 60;
         // 
         // mBackgroundPanel
         // 
         this.mBackgroundPanel.AccessibleDescription = resources.GetString("mBackgroundPanel.AccessibleDescription");
         this.mBackgroundPanel.AccessibleName = resources.GetString("mBackgroundPanel.AccessibleName");
         this.mBackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBackgroundPanel.Anchor")));
         this.mBackgroundPanel.AutoScroll = ((bool)(resources.GetObject("mBackgroundPanel.AutoScroll")));
         this.mBackgroundPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.AutoScrollMargin")));
         this.mBackgroundPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.AutoScrollMinSize")));
         this.mBackgroundPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBackgroundPanel.BackgroundImage")));
         this.mBackgroundPanel.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.mBackgroundPanel.Controls.Add(this.PropertiesGroupBox);
         this.mBackgroundPanel.Controls.Add(this.AutoDiscoveryGroupBox);
         this.mBackgroundPanel.Controls.Add(this.TargetsGroupBox);
         this.mBackgroundPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBackgroundPanel.Dock")));
         this.mBackgroundPanel.Enabled = ((bool)(resources.GetObject("mBackgroundPanel.Enabled")));
         this.mBackgroundPanel.Font = ((System.Drawing.Font)(resources.GetObject("mBackgroundPanel.Font")));
         this.mBackgroundPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBackgroundPanel.ImeMode")));
         this.mBackgroundPanel.Location = ((System.Drawing.Point)(resources.GetObject("mBackgroundPanel.Location")));
         this.mBackgroundPanel.Name = "mBackgroundPanel";
         this.mBackgroundPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBackgroundPanel.RightToLeft")));
         this.mBackgroundPanel.Side = System.Windows.Forms.Border3DSide.All;
         this.mBackgroundPanel.Size = ((System.Drawing.Size)(resources.GetObject("mBackgroundPanel.Size")));
         this.mBackgroundPanel.TabIndex = ((int)(resources.GetObject("mBackgroundPanel.TabIndex")));
         this.mBackgroundPanel.Text = resources.GetString("mBackgroundPanel.Text");
         this.mBackgroundPanel.Visible = ((bool)(resources.GetObject("mBackgroundPanel.Visible")));
         // 
         // FormSoftwareInitiator
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.mBackgroundPanel);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "FormSoftwareInitiator";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.Controls.SetChildIndex(this.mBackgroundPanel, 0);
         this.PropertiesGroupBox.ResumeLayout(false);
         this.AutoDiscoveryGroupBox.ResumeLayout(false);
         this.TargetsGroupBox.ResumeLayout(false);
         this.mBackgroundPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      private void mConfigureSLPButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it once ShowDialog returns.
            using (FormSLPProperties dlg = new FormSLPProperties())
            {
               dlg.Init();
               dlg.ShowDialog();
            }
         } 
         catch (Exception exc)
         {
            // Any exception from creating, initialising or showing the sub-dialog is reported here
            // and does not escape the click handler.
            Dialogs.ShowException(exc);
         }
      }

      private void mConfigureiSNSButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            // Follows the same create, Init, ShowDialog and dispose order as the SLP handler
            // above.
            using (FormiSNSProperties dlg = new FormiSNSProperties())
            {
               dlg.Init();
               dlg.ShowDialog();
            }
         } 
         catch (Exception exc)
         {
            Dialogs.ShowException(exc);
         }
      }
   }
}
