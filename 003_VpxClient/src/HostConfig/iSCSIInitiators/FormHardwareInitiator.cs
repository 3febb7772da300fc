/*
 * Builds a dialog whose controls, layout, text and visibility are almost all loaded from the
 * form's localized resources, arranged as a properties group, a discovery group and a targets list
 * on one background panel. The constructor must build the controls first and then apply the shared
 * dialog display settings. Three buttons each open a modal sub-dialog: it is created, initialized,
 * shown and disposed, and any exception is shown to the user instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Util;

using EvteTo.CustomControls;
using VpxClientCommon.Util;
using VpxClientCommon;

namespace VpxClient.HostConfig.iSCSIInitiators {
  public class FormHardwareInitiator : FormPropertiesBase {


    #region Member Variables

    /// <summary>
    /// All four target-list headers get a check-box column style and a WidthEx of 60 in
    /// InitializeComponent, and each is added to both Columns and ColumnsEx of mTargetsList.
    /// </summary>
    private EvteTo.CustomControls.ColumnHeaderEx mBindColumnHeader;
    private EvteTo.CustomControls.ColumnHeaderEx mSCSIIDColumnHeader;
    private EvteTo.CustomControls.ColumnHeaderEx miSCSIAliasColumnHeader;
    private EvteTo.CustomControls.ColumnHeaderEx miSCSINameColumnHeader;

    private System.Windows.Forms.GroupBox TargetsGroupBox;
    private System.Windows.Forms.Button mRemoveTargetButton;
    private System.Windows.Forms.Button mAddTargetButton;
    private System.Windows.Forms.Button mChangeSCSIIDButton;
    private VpxClientCommon.ListViewData mTargetsList;
    private System.Windows.Forms.GroupBox AutoDiscoveryGroupBox;
    private System.Windows.Forms.Button mConfigureiSNSButton;
    private System.Windows.Forms.Button mConfigureSLPButton;
    private System.Windows.Forms.GroupBox PropertiesGroupBox;
    private System.Windows.Forms.TextBox miSCSIAliasTextBox;
    private System.Windows.Forms.Label staticiSCSAlias;
    private System.Windows.Forms.TextBox miSCSINameTextBox;
    private System.Windows.Forms.Label staticiSCSIName;
    /// <summary>
    /// Set to DropDownList with two resource-supplied items, so the user can only pick one of those
    /// entries, not type free text.
    /// </summary>
    private System.Windows.Forms.ComboBox mSpeedComboBox;
    private System.Windows.Forms.Label staticSpeed;
    private System.Windows.Forms.Label staticTCPIPProperties;
    private System.Windows.Forms.Button mConfigureTCPButton;
    private System.Windows.Forms.Label staticMACAddress;
    private System.Windows.Forms.Label mMACAddress;
    private System.Windows.Forms.Label staticSLP;
    private System.Windows.Forms.Label staticiSNS;
    private System.Windows.Forms.CheckBox mSLPEnabledCheckBox;
    private System.Windows.Forms.CheckBox miSNSEnabledCheckBox;
    private System.ComponentModel.IContainer components;
    private EvteTo.CustomControls.PanelEx mBackgroundPanel;

    #endregion


    #region Constructor

    public FormHardwareInitiator() {
      InitializeComponent();
      // Runs after InitializeComponent, so the display settings act on a form whose controls and
      // resource values already exist.
      VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
    }

    #endregion


    #region Public Methods

    /// <summary>
    /// Callers invoke this after construction; it goes through the RefreshForm override rather than
    /// reading any state itself.
    /// </summary>
    public void Init() {
      RefreshForm();
    }

    #endregion


    #region Protected Methods

    protected override void RefreshForm() {
    }

    protected override void ApplyChanges() {
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // components is released only on an explicit Dispose, not on the finalizer path.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormHardwareInitiator));
      this.mBindColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
      this.mSCSIIDColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
      this.miSCSIAliasColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
      this.miSCSINameColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
      this.TargetsGroupBox = new System.Windows.Forms.GroupBox();
      this.mRemoveTargetButton = new System.Windows.Forms.Button();
      this.mAddTargetButton = new System.Windows.Forms.Button();
      this.mChangeSCSIIDButton = new System.Windows.Forms.Button();
      this.mTargetsList = new VpxClientCommon.ListViewData();
      this.AutoDiscoveryGroupBox = new System.Windows.Forms.GroupBox();
      this.miSNSEnabledCheckBox = new System.Windows.Forms.CheckBox();
      this.mSLPEnabledCheckBox = new System.Windows.Forms.CheckBox();
      this.staticiSNS = new System.Windows.Forms.Label();
      this.staticSLP = new System.Windows.Forms.Label();
      this.mConfigureiSNSButton = new System.Windows.Forms.Button();
      this.mConfigureSLPButton = new System.Windows.Forms.Button();
      this.PropertiesGroupBox = new System.Windows.Forms.GroupBox();
      this.mMACAddress = new System.Windows.Forms.Label();
      this.staticMACAddress = new System.Windows.Forms.Label();
      this.mConfigureTCPButton = new System.Windows.Forms.Button();
      this.staticTCPIPProperties = new System.Windows.Forms.Label();
      this.mSpeedComboBox = new System.Windows.Forms.ComboBox();
      this.staticSpeed = new System.Windows.Forms.Label();
      this.miSCSIAliasTextBox = new System.Windows.Forms.TextBox();
      this.staticiSCSAlias = new System.Windows.Forms.Label();
      this.miSCSINameTextBox = new System.Windows.Forms.TextBox();
      this.staticiSCSIName = new System.Windows.Forms.Label();
      this.mBackgroundPanel = new EvteTo.CustomControls.PanelEx();
      this.TargetsGroupBox.SuspendLayout();
      this.AutoDiscoveryGroupBox.SuspendLayout();
      this.PropertiesGroupBox.SuspendLayout();
      this.mBackgroundPanel.SuspendLayout();
      this.SuspendLayout();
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
      this.mBindColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.CheckBox;
      this.mBindColumnHeader.Custom = false;
      this.mBindColumnHeader.Disabled = false;
      this.mBindColumnHeader.HeaderImage = null;
      this.mBindColumnHeader.Hidden = false;
      this.mBindColumnHeader.ImageOffset = 4;
      this.mBindColumnHeader.IntegralHeight = false;
      this.mBindColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
      this.mBindColumnHeader.LinkColor = System.Drawing.Color.Blue;
      this.mBindColumnHeader.LinkLabel = false;
      this.mBindColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
      this.mBindColumnHeader.Tag = null;
      this.mBindColumnHeader.Text = resources.GetString("mBindColumnHeader.Text");
      this.mBindColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mBindColumnHeader.TextAlign")));
      this.mBindColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.NormalText;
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
      this.mSCSIIDColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.CheckBox;
      this.mSCSIIDColumnHeader.Custom = false;
      this.mSCSIIDColumnHeader.Disabled = false;
      this.mSCSIIDColumnHeader.HeaderImage = null;
      this.mSCSIIDColumnHeader.Hidden = false;
      this.mSCSIIDColumnHeader.ImageOffset = 4;
      this.mSCSIIDColumnHeader.IntegralHeight = false;
      this.mSCSIIDColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
      this.mSCSIIDColumnHeader.LinkColor = System.Drawing.Color.Blue;
      this.mSCSIIDColumnHeader.LinkLabel = false;
      this.mSCSIIDColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
      this.mSCSIIDColumnHeader.Tag = null;
      this.mSCSIIDColumnHeader.Text = resources.GetString("mSCSIIDColumnHeader.Text");
      this.mSCSIIDColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSCSIIDColumnHeader.TextAlign")));
      this.mSCSIIDColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.NormalText;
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
      this.miSCSIAliasColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.CheckBox;
      this.miSCSIAliasColumnHeader.Custom = false;
      this.miSCSIAliasColumnHeader.Disabled = false;
      this.miSCSIAliasColumnHeader.HeaderImage = null;
      this.miSCSIAliasColumnHeader.Hidden = false;
      this.miSCSIAliasColumnHeader.ImageOffset = 4;
      this.miSCSIAliasColumnHeader.IntegralHeight = false;
      this.miSCSIAliasColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
      this.miSCSIAliasColumnHeader.LinkColor = System.Drawing.Color.Blue;
      this.miSCSIAliasColumnHeader.LinkLabel = false;
      this.miSCSIAliasColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
      this.miSCSIAliasColumnHeader.Tag = null;
      this.miSCSIAliasColumnHeader.Text = resources.GetString("miSCSIAliasColumnHeader.Text");
      this.miSCSIAliasColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSIAliasColumnHeader.TextAlign")));
      this.miSCSIAliasColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.NormalText;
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
      this.miSCSINameColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.CheckBox;
      this.miSCSINameColumnHeader.Custom = false;
      this.miSCSINameColumnHeader.Disabled = false;
      this.miSCSINameColumnHeader.HeaderImage = null;
      this.miSCSINameColumnHeader.Hidden = false;
      this.miSCSINameColumnHeader.ImageOffset = 4;
      this.miSCSINameColumnHeader.IntegralHeight = false;
      this.miSCSINameColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
      this.miSCSINameColumnHeader.LinkColor = System.Drawing.Color.Blue;
      this.miSCSINameColumnHeader.LinkLabel = false;
      this.miSCSINameColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
      this.miSCSINameColumnHeader.Tag = null;
      this.miSCSINameColumnHeader.Text = resources.GetString("miSCSINameColumnHeader.Text");
      this.miSCSINameColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSINameColumnHeader.TextAlign")));
      this.miSCSINameColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.NormalText;
      this.miSCSINameColumnHeader.TransparentColor = System.Drawing.Color.Empty;
      this.miSCSINameColumnHeader.ValidateValue = false;
      this.miSCSINameColumnHeader.Width = ((int)(resources.GetObject("miSCSINameColumnHeader.Width")));
      this.miSCSINameColumnHeader.WidthEx = 60;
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
      this.mTargetsList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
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
      // AutoDiscoveryGroupBox
      // 
      this.AutoDiscoveryGroupBox.AccessibleDescription = resources.GetString("AutoDiscoveryGroupBox.AccessibleDescription");
      this.AutoDiscoveryGroupBox.AccessibleName = resources.GetString("AutoDiscoveryGroupBox.AccessibleName");
      this.AutoDiscoveryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AutoDiscoveryGroupBox.Anchor")));
      this.AutoDiscoveryGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AutoDiscoveryGroupBox.BackgroundImage")));
      this.AutoDiscoveryGroupBox.Controls.Add(this.miSNSEnabledCheckBox);
      this.AutoDiscoveryGroupBox.Controls.Add(this.mSLPEnabledCheckBox);
      this.AutoDiscoveryGroupBox.Controls.Add(this.staticiSNS);
      this.AutoDiscoveryGroupBox.Controls.Add(this.staticSLP);
      this.AutoDiscoveryGroupBox.Controls.Add(this.mConfigureiSNSButton);
      this.AutoDiscoveryGroupBox.Controls.Add(this.mConfigureSLPButton);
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
      // miSNSEnabledCheckBox
      // 
      this.miSNSEnabledCheckBox.AccessibleDescription = resources.GetString("miSNSEnabledCheckBox.AccessibleDescription");
      this.miSNSEnabledCheckBox.AccessibleName = resources.GetString("miSNSEnabledCheckBox.AccessibleName");
      this.miSNSEnabledCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miSNSEnabledCheckBox.Anchor")));
      this.miSNSEnabledCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("miSNSEnabledCheckBox.Appearance")));
      this.miSNSEnabledCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miSNSEnabledCheckBox.BackgroundImage")));
      this.miSNSEnabledCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("miSNSEnabledCheckBox.CheckAlign")));
      this.miSNSEnabledCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miSNSEnabledCheckBox.Dock")));
      this.miSNSEnabledCheckBox.Enabled = ((bool)(resources.GetObject("miSNSEnabledCheckBox.Enabled")));
      this.miSNSEnabledCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("miSNSEnabledCheckBox.FlatStyle")));
      this.miSNSEnabledCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("miSNSEnabledCheckBox.Font")));
      this.miSNSEnabledCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("miSNSEnabledCheckBox.Image")));
      this.miSNSEnabledCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("miSNSEnabledCheckBox.ImageAlign")));
      this.miSNSEnabledCheckBox.ImageIndex = ((int)(resources.GetObject("miSNSEnabledCheckBox.ImageIndex")));
      this.miSNSEnabledCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miSNSEnabledCheckBox.ImeMode")));
      this.miSNSEnabledCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("miSNSEnabledCheckBox.Location")));
      this.miSNSEnabledCheckBox.Name = "miSNSEnabledCheckBox";
      this.miSNSEnabledCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miSNSEnabledCheckBox.RightToLeft")));
      this.miSNSEnabledCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("miSNSEnabledCheckBox.Size")));
      this.miSNSEnabledCheckBox.TabIndex = ((int)(resources.GetObject("miSNSEnabledCheckBox.TabIndex")));
      this.miSNSEnabledCheckBox.Text = resources.GetString("miSNSEnabledCheckBox.Text");
      this.miSNSEnabledCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("miSNSEnabledCheckBox.TextAlign")));
      this.miSNSEnabledCheckBox.Visible = ((bool)(resources.GetObject("miSNSEnabledCheckBox.Visible")));
      // 
      // mSLPEnabledCheckBox
      // 
      this.mSLPEnabledCheckBox.AccessibleDescription = resources.GetString("mSLPEnabledCheckBox.AccessibleDescription");
      this.mSLPEnabledCheckBox.AccessibleName = resources.GetString("mSLPEnabledCheckBox.AccessibleName");
      this.mSLPEnabledCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSLPEnabledCheckBox.Anchor")));
      this.mSLPEnabledCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mSLPEnabledCheckBox.Appearance")));
      this.mSLPEnabledCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSLPEnabledCheckBox.BackgroundImage")));
      this.mSLPEnabledCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSLPEnabledCheckBox.CheckAlign")));
      this.mSLPEnabledCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSLPEnabledCheckBox.Dock")));
      this.mSLPEnabledCheckBox.Enabled = ((bool)(resources.GetObject("mSLPEnabledCheckBox.Enabled")));
      this.mSLPEnabledCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mSLPEnabledCheckBox.FlatStyle")));
      this.mSLPEnabledCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("mSLPEnabledCheckBox.Font")));
      this.mSLPEnabledCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("mSLPEnabledCheckBox.Image")));
      this.mSLPEnabledCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSLPEnabledCheckBox.ImageAlign")));
      this.mSLPEnabledCheckBox.ImageIndex = ((int)(resources.GetObject("mSLPEnabledCheckBox.ImageIndex")));
      this.mSLPEnabledCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSLPEnabledCheckBox.ImeMode")));
      this.mSLPEnabledCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("mSLPEnabledCheckBox.Location")));
      this.mSLPEnabledCheckBox.Name = "mSLPEnabledCheckBox";
      this.mSLPEnabledCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSLPEnabledCheckBox.RightToLeft")));
      this.mSLPEnabledCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("mSLPEnabledCheckBox.Size")));
      this.mSLPEnabledCheckBox.TabIndex = ((int)(resources.GetObject("mSLPEnabledCheckBox.TabIndex")));
      this.mSLPEnabledCheckBox.Text = resources.GetString("mSLPEnabledCheckBox.Text");
      this.mSLPEnabledCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mSLPEnabledCheckBox.TextAlign")));
      this.mSLPEnabledCheckBox.Visible = ((bool)(resources.GetObject("mSLPEnabledCheckBox.Visible")));
      // 
      // staticiSNS
      // 
      this.staticiSNS.AccessibleDescription = resources.GetString("staticiSNS.AccessibleDescription");
      this.staticiSNS.AccessibleName = resources.GetString("staticiSNS.AccessibleName");
      this.staticiSNS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiSNS.Anchor")));
      this.staticiSNS.AutoSize = ((bool)(resources.GetObject("staticiSNS.AutoSize")));
      this.staticiSNS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiSNS.Dock")));
      this.staticiSNS.Enabled = ((bool)(resources.GetObject("staticiSNS.Enabled")));
      this.staticiSNS.Font = ((System.Drawing.Font)(resources.GetObject("staticiSNS.Font")));
      this.staticiSNS.Image = ((System.Drawing.Image)(resources.GetObject("staticiSNS.Image")));
      this.staticiSNS.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSNS.ImageAlign")));
      this.staticiSNS.ImageIndex = ((int)(resources.GetObject("staticiSNS.ImageIndex")));
      this.staticiSNS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiSNS.ImeMode")));
      this.staticiSNS.Location = ((System.Drawing.Point)(resources.GetObject("staticiSNS.Location")));
      this.staticiSNS.Name = "staticiSNS";
      this.staticiSNS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiSNS.RightToLeft")));
      this.staticiSNS.Size = ((System.Drawing.Size)(resources.GetObject("staticiSNS.Size")));
      this.staticiSNS.TabIndex = ((int)(resources.GetObject("staticiSNS.TabIndex")));
      this.staticiSNS.Text = resources.GetString("staticiSNS.Text");
      this.staticiSNS.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSNS.TextAlign")));
      this.staticiSNS.Visible = ((bool)(resources.GetObject("staticiSNS.Visible")));
      // 
      // staticSLP
      // 
      this.staticSLP.AccessibleDescription = resources.GetString("staticSLP.AccessibleDescription");
      this.staticSLP.AccessibleName = resources.GetString("staticSLP.AccessibleName");
      this.staticSLP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticSLP.Anchor")));
      this.staticSLP.AutoSize = ((bool)(resources.GetObject("staticSLP.AutoSize")));
      this.staticSLP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticSLP.Dock")));
      this.staticSLP.Enabled = ((bool)(resources.GetObject("staticSLP.Enabled")));
      this.staticSLP.Font = ((System.Drawing.Font)(resources.GetObject("staticSLP.Font")));
      this.staticSLP.Image = ((System.Drawing.Image)(resources.GetObject("staticSLP.Image")));
      this.staticSLP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSLP.ImageAlign")));
      this.staticSLP.ImageIndex = ((int)(resources.GetObject("staticSLP.ImageIndex")));
      this.staticSLP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticSLP.ImeMode")));
      this.staticSLP.Location = ((System.Drawing.Point)(resources.GetObject("staticSLP.Location")));
      this.staticSLP.Name = "staticSLP";
      this.staticSLP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticSLP.RightToLeft")));
      this.staticSLP.Size = ((System.Drawing.Size)(resources.GetObject("staticSLP.Size")));
      this.staticSLP.TabIndex = ((int)(resources.GetObject("staticSLP.TabIndex")));
      this.staticSLP.Text = resources.GetString("staticSLP.Text");
      this.staticSLP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSLP.TextAlign")));
      this.staticSLP.Visible = ((bool)(resources.GetObject("staticSLP.Visible")));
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
      // PropertiesGroupBox
      // 
      this.PropertiesGroupBox.AccessibleDescription = resources.GetString("PropertiesGroupBox.AccessibleDescription");
      this.PropertiesGroupBox.AccessibleName = resources.GetString("PropertiesGroupBox.AccessibleName");
      this.PropertiesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PropertiesGroupBox.Anchor")));
      this.PropertiesGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PropertiesGroupBox.BackgroundImage")));
      this.PropertiesGroupBox.Controls.Add(this.mMACAddress);
      this.PropertiesGroupBox.Controls.Add(this.staticMACAddress);
      this.PropertiesGroupBox.Controls.Add(this.mConfigureTCPButton);
      this.PropertiesGroupBox.Controls.Add(this.staticTCPIPProperties);
      this.PropertiesGroupBox.Controls.Add(this.mSpeedComboBox);
      this.PropertiesGroupBox.Controls.Add(this.staticSpeed);
      this.PropertiesGroupBox.Controls.Add(this.miSCSIAliasTextBox);
      this.PropertiesGroupBox.Controls.Add(this.staticiSCSAlias);
      this.PropertiesGroupBox.Controls.Add(this.miSCSINameTextBox);
      this.PropertiesGroupBox.Controls.Add(this.staticiSCSIName);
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
      // mMACAddress
      // 
      this.mMACAddress.AccessibleDescription = resources.GetString("mMACAddress.AccessibleDescription");
      this.mMACAddress.AccessibleName = resources.GetString("mMACAddress.AccessibleName");
      this.mMACAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMACAddress.Anchor")));
      this.mMACAddress.AutoSize = ((bool)(resources.GetObject("mMACAddress.AutoSize")));
      this.mMACAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMACAddress.Dock")));
      this.mMACAddress.Enabled = ((bool)(resources.GetObject("mMACAddress.Enabled")));
      this.mMACAddress.Font = ((System.Drawing.Font)(resources.GetObject("mMACAddress.Font")));
      this.mMACAddress.Image = ((System.Drawing.Image)(resources.GetObject("mMACAddress.Image")));
      this.mMACAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMACAddress.ImageAlign")));
      this.mMACAddress.ImageIndex = ((int)(resources.GetObject("mMACAddress.ImageIndex")));
      this.mMACAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMACAddress.ImeMode")));
      this.mMACAddress.Location = ((System.Drawing.Point)(resources.GetObject("mMACAddress.Location")));
      this.mMACAddress.Name = "mMACAddress";
      this.mMACAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMACAddress.RightToLeft")));
      this.mMACAddress.Size = ((System.Drawing.Size)(resources.GetObject("mMACAddress.Size")));
      this.mMACAddress.TabIndex = ((int)(resources.GetObject("mMACAddress.TabIndex")));
      this.mMACAddress.Text = resources.GetString("mMACAddress.Text");
      this.mMACAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMACAddress.TextAlign")));
      this.mMACAddress.Visible = ((bool)(resources.GetObject("mMACAddress.Visible")));
      // 
      // staticMACAddress
      // 
      this.staticMACAddress.AccessibleDescription = resources.GetString("staticMACAddress.AccessibleDescription");
      this.staticMACAddress.AccessibleName = resources.GetString("staticMACAddress.AccessibleName");
      this.staticMACAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticMACAddress.Anchor")));
      this.staticMACAddress.AutoSize = ((bool)(resources.GetObject("staticMACAddress.AutoSize")));
      this.staticMACAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticMACAddress.Dock")));
      this.staticMACAddress.Enabled = ((bool)(resources.GetObject("staticMACAddress.Enabled")));
      this.staticMACAddress.Font = ((System.Drawing.Font)(resources.GetObject("staticMACAddress.Font")));
      this.staticMACAddress.Image = ((System.Drawing.Image)(resources.GetObject("staticMACAddress.Image")));
      this.staticMACAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticMACAddress.ImageAlign")));
      this.staticMACAddress.ImageIndex = ((int)(resources.GetObject("staticMACAddress.ImageIndex")));
      this.staticMACAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticMACAddress.ImeMode")));
      this.staticMACAddress.Location = ((System.Drawing.Point)(resources.GetObject("staticMACAddress.Location")));
      this.staticMACAddress.Name = "staticMACAddress";
      this.staticMACAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticMACAddress.RightToLeft")));
      this.staticMACAddress.Size = ((System.Drawing.Size)(resources.GetObject("staticMACAddress.Size")));
      this.staticMACAddress.TabIndex = ((int)(resources.GetObject("staticMACAddress.TabIndex")));
      this.staticMACAddress.Text = resources.GetString("staticMACAddress.Text");
      this.staticMACAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticMACAddress.TextAlign")));
      this.staticMACAddress.Visible = ((bool)(resources.GetObject("staticMACAddress.Visible")));
      // 
      // mConfigureTCPButton
      // 
      this.mConfigureTCPButton.AccessibleDescription = resources.GetString("mConfigureTCPButton.AccessibleDescription");
      this.mConfigureTCPButton.AccessibleName = resources.GetString("mConfigureTCPButton.AccessibleName");
      this.mConfigureTCPButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mConfigureTCPButton.Anchor")));
      this.mConfigureTCPButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mConfigureTCPButton.BackgroundImage")));
      this.mConfigureTCPButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mConfigureTCPButton.Dock")));
      this.mConfigureTCPButton.Enabled = ((bool)(resources.GetObject("mConfigureTCPButton.Enabled")));
      this.mConfigureTCPButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mConfigureTCPButton.FlatStyle")));
      this.mConfigureTCPButton.Font = ((System.Drawing.Font)(resources.GetObject("mConfigureTCPButton.Font")));
      this.mConfigureTCPButton.Image = ((System.Drawing.Image)(resources.GetObject("mConfigureTCPButton.Image")));
      this.mConfigureTCPButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureTCPButton.ImageAlign")));
      this.mConfigureTCPButton.ImageIndex = ((int)(resources.GetObject("mConfigureTCPButton.ImageIndex")));
      this.mConfigureTCPButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mConfigureTCPButton.ImeMode")));
      this.mConfigureTCPButton.Location = ((System.Drawing.Point)(resources.GetObject("mConfigureTCPButton.Location")));
      this.mConfigureTCPButton.Name = "mConfigureTCPButton";
      this.mConfigureTCPButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mConfigureTCPButton.RightToLeft")));
      this.mConfigureTCPButton.Size = ((System.Drawing.Size)(resources.GetObject("mConfigureTCPButton.Size")));
      this.mConfigureTCPButton.TabIndex = ((int)(resources.GetObject("mConfigureTCPButton.TabIndex")));
      this.mConfigureTCPButton.Text = resources.GetString("mConfigureTCPButton.Text");
      this.mConfigureTCPButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mConfigureTCPButton.TextAlign")));
      this.mConfigureTCPButton.Visible = ((bool)(resources.GetObject("mConfigureTCPButton.Visible")));
      this.mConfigureTCPButton.Click += new System.EventHandler(this.mConfigureTCPButton_Click);
      // 
      // staticTCPIPProperties
      // 
      this.staticTCPIPProperties.AccessibleDescription = resources.GetString("staticTCPIPProperties.AccessibleDescription");
      this.staticTCPIPProperties.AccessibleName = resources.GetString("staticTCPIPProperties.AccessibleName");
      this.staticTCPIPProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticTCPIPProperties.Anchor")));
      this.staticTCPIPProperties.AutoSize = ((bool)(resources.GetObject("staticTCPIPProperties.AutoSize")));
      this.staticTCPIPProperties.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticTCPIPProperties.Dock")));
      this.staticTCPIPProperties.Enabled = ((bool)(resources.GetObject("staticTCPIPProperties.Enabled")));
      this.staticTCPIPProperties.Font = ((System.Drawing.Font)(resources.GetObject("staticTCPIPProperties.Font")));
      this.staticTCPIPProperties.Image = ((System.Drawing.Image)(resources.GetObject("staticTCPIPProperties.Image")));
      this.staticTCPIPProperties.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticTCPIPProperties.ImageAlign")));
      this.staticTCPIPProperties.ImageIndex = ((int)(resources.GetObject("staticTCPIPProperties.ImageIndex")));
      this.staticTCPIPProperties.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticTCPIPProperties.ImeMode")));
      this.staticTCPIPProperties.Location = ((System.Drawing.Point)(resources.GetObject("staticTCPIPProperties.Location")));
      this.staticTCPIPProperties.Name = "staticTCPIPProperties";
      this.staticTCPIPProperties.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticTCPIPProperties.RightToLeft")));
      this.staticTCPIPProperties.Size = ((System.Drawing.Size)(resources.GetObject("staticTCPIPProperties.Size")));
      this.staticTCPIPProperties.TabIndex = ((int)(resources.GetObject("staticTCPIPProperties.TabIndex")));
      this.staticTCPIPProperties.Text = resources.GetString("staticTCPIPProperties.Text");
      this.staticTCPIPProperties.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticTCPIPProperties.TextAlign")));
      this.staticTCPIPProperties.Visible = ((bool)(resources.GetObject("staticTCPIPProperties.Visible")));
      // 
      // mSpeedComboBox
      // 
      this.mSpeedComboBox.AccessibleDescription = resources.GetString("mSpeedComboBox.AccessibleDescription");
      this.mSpeedComboBox.AccessibleName = resources.GetString("mSpeedComboBox.AccessibleName");
      this.mSpeedComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSpeedComboBox.Anchor")));
      this.mSpeedComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSpeedComboBox.BackgroundImage")));
      this.mSpeedComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSpeedComboBox.Dock")));
      this.mSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mSpeedComboBox.Enabled = ((bool)(resources.GetObject("mSpeedComboBox.Enabled")));
      this.mSpeedComboBox.Font = ((System.Drawing.Font)(resources.GetObject("mSpeedComboBox.Font")));
      this.mSpeedComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSpeedComboBox.ImeMode")));
      this.mSpeedComboBox.IntegralHeight = ((bool)(resources.GetObject("mSpeedComboBox.IntegralHeight")));
      this.mSpeedComboBox.ItemHeight = ((int)(resources.GetObject("mSpeedComboBox.ItemHeight")));
      this.mSpeedComboBox.Items.AddRange(new object[] {
                                                        resources.GetString("mSpeedComboBox.Items"),
                                                        resources.GetString("mSpeedComboBox.Items1")});
      this.mSpeedComboBox.Location = ((System.Drawing.Point)(resources.GetObject("mSpeedComboBox.Location")));
      this.mSpeedComboBox.MaxDropDownItems = ((int)(resources.GetObject("mSpeedComboBox.MaxDropDownItems")));
      this.mSpeedComboBox.MaxLength = ((int)(resources.GetObject("mSpeedComboBox.MaxLength")));
      this.mSpeedComboBox.Name = "mSpeedComboBox";
      this.mSpeedComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSpeedComboBox.RightToLeft")));
      this.mSpeedComboBox.Size = ((System.Drawing.Size)(resources.GetObject("mSpeedComboBox.Size")));
      this.mSpeedComboBox.TabIndex = ((int)(resources.GetObject("mSpeedComboBox.TabIndex")));
      this.mSpeedComboBox.Text = resources.GetString("mSpeedComboBox.Text");
      this.mSpeedComboBox.Visible = ((bool)(resources.GetObject("mSpeedComboBox.Visible")));
      // 
      // staticSpeed
      // 
      this.staticSpeed.AccessibleDescription = resources.GetString("staticSpeed.AccessibleDescription");
      this.staticSpeed.AccessibleName = resources.GetString("staticSpeed.AccessibleName");
      this.staticSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticSpeed.Anchor")));
      this.staticSpeed.AutoSize = ((bool)(resources.GetObject("staticSpeed.AutoSize")));
      this.staticSpeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticSpeed.Dock")));
      this.staticSpeed.Enabled = ((bool)(resources.GetObject("staticSpeed.Enabled")));
      this.staticSpeed.Font = ((System.Drawing.Font)(resources.GetObject("staticSpeed.Font")));
      this.staticSpeed.Image = ((System.Drawing.Image)(resources.GetObject("staticSpeed.Image")));
      this.staticSpeed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSpeed.ImageAlign")));
      this.staticSpeed.ImageIndex = ((int)(resources.GetObject("staticSpeed.ImageIndex")));
      this.staticSpeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticSpeed.ImeMode")));
      this.staticSpeed.Location = ((System.Drawing.Point)(resources.GetObject("staticSpeed.Location")));
      this.staticSpeed.Name = "staticSpeed";
      this.staticSpeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticSpeed.RightToLeft")));
      this.staticSpeed.Size = ((System.Drawing.Size)(resources.GetObject("staticSpeed.Size")));
      this.staticSpeed.TabIndex = ((int)(resources.GetObject("staticSpeed.TabIndex")));
      this.staticSpeed.Text = resources.GetString("staticSpeed.Text");
      this.staticSpeed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSpeed.TextAlign")));
      this.staticSpeed.Visible = ((bool)(resources.GetObject("staticSpeed.Visible")));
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
      // FormHardwareInitiator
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
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "FormHardwareInitiator";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.Controls.SetChildIndex(this.mBackgroundPanel, 0);
      this.TargetsGroupBox.ResumeLayout(false);
      this.AutoDiscoveryGroupBox.ResumeLayout(false);
      this.PropertiesGroupBox.ResumeLayout(false);
      this.mBackgroundPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }


    // Button OnClick Handler

    private void mConfigureTCPButton_Click(object sender, System.EventArgs e) {
      try {
        // ShowDialog does not dispose a modal form when it closes, so the using block releases it.
        using (FormTCPIPProperties form = new FormTCPIPProperties()) {
          form.Init();
          form.ShowDialog();
        }
      } catch (Exception exc) {
        // Errors from creating, initializing or showing the sub-dialog are reported here and not
        // rethrown, so this form stays open.
        Dialogs.ShowException(exc);
      }
    }

    /// <summary>
    /// Same create, Init, show and dispose pattern as the TCP/IP handler, with the same error
    /// handling.
    /// </summary>
    private void mConfigureSLPButton_Click(object sender, System.EventArgs e) {
      try {
        using (FormSLPProperties form = new FormSLPProperties()) {
          form.Init();
          form.ShowDialog();
        }
      } catch (Exception exc) {
        Dialogs.ShowException(exc);
      }
    }

    private void mConfigureiSNSButton_Click(object sender, System.EventArgs e) {
      try {
        using (FormiSNSProperties form = new FormiSNSProperties()) {
          form.Init();
          form.ShowDialog();
        }
      } catch (Exception exc) {
        Dialogs.ShowException(exc);
      }
    }

    #endregion

  }
}
