/*
 * Provides the hardware-wizard step for adding a SCSI passthrough device: a page, its page
 * manager, a summary builder and the device builder behind them. The page manager creates one
 * page, and on load the page binds the builder's list of host SCSI devices to the device combo
 * box. Picking a device, or toggling the checkbox, rebuilds the node combo from the builder's
 * virtual nodes, optionally filtered by the device's physical unit, and hooks validation so an
 * invalid node cancels the selection. The summary builder and the device builder then read the
 * same selections, so the page writes no device state of its own.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vmomi.Vm;
using Vmomi.Vm.Device;

using VpxClientCommon.WizardFramework;
using VpxClient.Common;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;

using VpxClient.VMConfig.HWzInternals;

namespace VpxClient.VMConfig.HWzInternals.Scsi {

   /// <summary>
   /// Wizard page whose controls are bound to the selections held by ScsiBuilder, so the builder,
   /// not the page, owns the chosen device and node.
   /// </summary>
   internal class ScsiDevicePage : HWzBasePage {
      /// <summary>
      /// Binding that currently drives mComboBoxNodes; PopulateComboBoxNodes unbinds it before
      /// creating a new one, so only one binding feeds the combo at a time.
      /// </summary>
      private IComboBoxBinder mComboBoxBinder;

      private System.Windows.Forms.Label staticLabelTitle;
      private System.Windows.Forms.GroupBox staticGroupBoxDevices;
      private System.Windows.Forms.ComboBox mComboBoxDevices;
      private System.Windows.Forms.GroupBox staticGroupBoxNodes;
      private System.Windows.Forms.ComboBox mComboBoxNodes;
      private System.Windows.Forms.Label staticLabelSCSIdevice;
      /// <summary>
      /// When checked, the node list is narrowed to the selected device's physical unit; OnActivate
      /// unchecks and hides it, so the filter is normally off.
      /// </summary>
      private System.Windows.Forms.CheckBox mCheckBoxEnforceUnit;

      private System.ComponentModel.IContainer components;

      public ScsiDevicePage() {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }
      /// <summary>
      /// Constructor used by the wizard; the parameterless one only builds the controls and leaves
      /// title strings and context ID unset.
      /// </summary>
      public ScsiDevicePage( TocWizard myBoss ) : base( myBoss ) {


         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         LoadStrings();
         this.mPageContextID = 1162;
      }
      void LoadStrings() {
         this.mTitle     = Resource.GetString("HWz.ScsiDevicePage.Title");
         this.mSubtitle  = Resource.GetString("HWz.ScsiDevicePage.SubTitle");
         this.mTocEntry  = Resource.GetString("HWz.ScsiDevicePage.TocEntry");
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if (disposing == true) {
            if (components != null) {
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
      private void InitializeComponent() {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScsiDevicePage));
         this.staticLabelTitle = new System.Windows.Forms.Label();
         this.staticGroupBoxDevices = new System.Windows.Forms.GroupBox();
         this.mComboBoxDevices = new System.Windows.Forms.ComboBox();
         this.staticLabelSCSIdevice = new System.Windows.Forms.Label();
         this.staticGroupBoxNodes = new System.Windows.Forms.GroupBox();
         this.mCheckBoxEnforceUnit = new System.Windows.Forms.CheckBox();
         this.mComboBoxNodes = new System.Windows.Forms.ComboBox();
         this.staticGroupBoxDevices.SuspendLayout();
         this.staticGroupBoxNodes.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticLabelTitle
         // 
         this.staticLabelTitle.AccessibleDescription = resources.GetString("staticLabelTitle.AccessibleDescription");
         this.staticLabelTitle.AccessibleName = resources.GetString("staticLabelTitle.AccessibleName");
         this.staticLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelTitle.Anchor")));
         this.staticLabelTitle.AutoSize = ((bool)(resources.GetObject("staticLabelTitle.AutoSize")));
         this.staticLabelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelTitle.Dock")));
         this.staticLabelTitle.Enabled = ((bool)(resources.GetObject("staticLabelTitle.Enabled")));
         this.staticLabelTitle.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelTitle.Font")));
         this.staticLabelTitle.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelTitle.Image")));
         this.staticLabelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelTitle.ImageAlign")));
         this.staticLabelTitle.ImageIndex = ((int)(resources.GetObject("staticLabelTitle.ImageIndex")));
         this.staticLabelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelTitle.ImeMode")));
         this.staticLabelTitle.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelTitle.Location")));
         this.staticLabelTitle.Name = "staticLabelTitle";
         this.staticLabelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelTitle.RightToLeft")));
         this.staticLabelTitle.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelTitle.Size")));
         this.staticLabelTitle.TabIndex = ((int)(resources.GetObject("staticLabelTitle.TabIndex")));
         this.staticLabelTitle.Text = resources.GetString("staticLabelTitle.Text");
         this.staticLabelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelTitle.TextAlign")));
         this.staticLabelTitle.Visible = ((bool)(resources.GetObject("staticLabelTitle.Visible")));
         // 
         // staticGroupBoxDevices
         // 
         this.staticGroupBoxDevices.AccessibleDescription = resources.GetString("staticGroupBoxDevices.AccessibleDescription");
         this.staticGroupBoxDevices.AccessibleName = resources.GetString("staticGroupBoxDevices.AccessibleName");
         this.staticGroupBoxDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxDevices.Anchor")));
         this.staticGroupBoxDevices.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxDevices.BackgroundImage")));
         this.staticGroupBoxDevices.Controls.Add(this.mComboBoxDevices);
         this.staticGroupBoxDevices.Controls.Add(this.staticLabelSCSIdevice);
         this.staticGroupBoxDevices.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxDevices.Dock")));
         this.staticGroupBoxDevices.Enabled = ((bool)(resources.GetObject("staticGroupBoxDevices.Enabled")));
         this.staticGroupBoxDevices.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxDevices.Font")));
         this.staticGroupBoxDevices.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxDevices.ImeMode")));
         this.staticGroupBoxDevices.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxDevices.Location")));
         this.staticGroupBoxDevices.Name = "staticGroupBoxDevices";
         this.staticGroupBoxDevices.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxDevices.RightToLeft")));
         this.staticGroupBoxDevices.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxDevices.Size")));
         this.staticGroupBoxDevices.TabIndex = ((int)(resources.GetObject("staticGroupBoxDevices.TabIndex")));
         this.staticGroupBoxDevices.TabStop = false;
         this.staticGroupBoxDevices.Text = resources.GetString("staticGroupBoxDevices.Text");
         this.staticGroupBoxDevices.Visible = ((bool)(resources.GetObject("staticGroupBoxDevices.Visible")));
         // 
         // mComboBoxDevices
         // 
         this.mComboBoxDevices.AccessibleDescription = resources.GetString("mComboBoxDevices.AccessibleDescription");
         this.mComboBoxDevices.AccessibleName = resources.GetString("mComboBoxDevices.AccessibleName");
         this.mComboBoxDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxDevices.Anchor")));
         this.mComboBoxDevices.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxDevices.BackgroundImage")));
         this.mComboBoxDevices.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxDevices.Dock")));
         this.mComboBoxDevices.Enabled = ((bool)(resources.GetObject("mComboBoxDevices.Enabled")));
         this.mComboBoxDevices.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxDevices.Font")));
         this.mComboBoxDevices.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxDevices.ImeMode")));
         this.mComboBoxDevices.IntegralHeight = ((bool)(resources.GetObject("mComboBoxDevices.IntegralHeight")));
         this.mComboBoxDevices.ItemHeight = ((int)(resources.GetObject("mComboBoxDevices.ItemHeight")));
         this.mComboBoxDevices.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxDevices.Location")));
         this.mComboBoxDevices.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxDevices.MaxDropDownItems")));
         this.mComboBoxDevices.MaxLength = ((int)(resources.GetObject("mComboBoxDevices.MaxLength")));
         this.mComboBoxDevices.Name = "mComboBoxDevices";
         this.mComboBoxDevices.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxDevices.RightToLeft")));
         this.mComboBoxDevices.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxDevices.Size")));
         this.mComboBoxDevices.TabIndex = ((int)(resources.GetObject("mComboBoxDevices.TabIndex")));
         this.mComboBoxDevices.Text = resources.GetString("mComboBoxDevices.Text");
         this.mComboBoxDevices.Visible = ((bool)(resources.GetObject("mComboBoxDevices.Visible")));
         this.mComboBoxDevices.SelectedIndexChanged += new System.EventHandler(this.mComboBoxDevices_SelectedIndexChanged);
         // 
         // staticLabelSCSIdevice
         // 
         this.staticLabelSCSIdevice.AccessibleDescription = resources.GetString("staticLabelSCSIdevice.AccessibleDescription");
         this.staticLabelSCSIdevice.AccessibleName = resources.GetString("staticLabelSCSIdevice.AccessibleName");
         this.staticLabelSCSIdevice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelSCSIdevice.Anchor")));
         this.staticLabelSCSIdevice.AutoSize = ((bool)(resources.GetObject("staticLabelSCSIdevice.AutoSize")));
         this.staticLabelSCSIdevice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelSCSIdevice.Dock")));
         this.staticLabelSCSIdevice.Enabled = ((bool)(resources.GetObject("staticLabelSCSIdevice.Enabled")));
         this.staticLabelSCSIdevice.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelSCSIdevice.Font")));
         this.staticLabelSCSIdevice.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelSCSIdevice.Image")));
         this.staticLabelSCSIdevice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelSCSIdevice.ImageAlign")));
         this.staticLabelSCSIdevice.ImageIndex = ((int)(resources.GetObject("staticLabelSCSIdevice.ImageIndex")));
         this.staticLabelSCSIdevice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelSCSIdevice.ImeMode")));
         this.staticLabelSCSIdevice.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelSCSIdevice.Location")));
         this.staticLabelSCSIdevice.Name = "staticLabelSCSIdevice";
         this.staticLabelSCSIdevice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelSCSIdevice.RightToLeft")));
         this.staticLabelSCSIdevice.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelSCSIdevice.Size")));
         this.staticLabelSCSIdevice.TabIndex = ((int)(resources.GetObject("staticLabelSCSIdevice.TabIndex")));
         this.staticLabelSCSIdevice.Text = resources.GetString("staticLabelSCSIdevice.Text");
         this.staticLabelSCSIdevice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelSCSIdevice.TextAlign")));
         this.staticLabelSCSIdevice.Visible = ((bool)(resources.GetObject("staticLabelSCSIdevice.Visible")));
         // 
         // staticGroupBoxNodes
         // 
         this.staticGroupBoxNodes.AccessibleDescription = resources.GetString("staticGroupBoxNodes.AccessibleDescription");
         this.staticGroupBoxNodes.AccessibleName = resources.GetString("staticGroupBoxNodes.AccessibleName");
         this.staticGroupBoxNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxNodes.Anchor")));
         this.staticGroupBoxNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxNodes.BackgroundImage")));
         this.staticGroupBoxNodes.Controls.Add(this.mCheckBoxEnforceUnit);
         this.staticGroupBoxNodes.Controls.Add(this.mComboBoxNodes);
         this.staticGroupBoxNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxNodes.Dock")));
         this.staticGroupBoxNodes.Enabled = ((bool)(resources.GetObject("staticGroupBoxNodes.Enabled")));
         this.staticGroupBoxNodes.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxNodes.Font")));
         this.staticGroupBoxNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxNodes.ImeMode")));
         this.staticGroupBoxNodes.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxNodes.Location")));
         this.staticGroupBoxNodes.Name = "staticGroupBoxNodes";
         this.staticGroupBoxNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxNodes.RightToLeft")));
         this.staticGroupBoxNodes.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxNodes.Size")));
         this.staticGroupBoxNodes.TabIndex = ((int)(resources.GetObject("staticGroupBoxNodes.TabIndex")));
         this.staticGroupBoxNodes.TabStop = false;
         this.staticGroupBoxNodes.Text = resources.GetString("staticGroupBoxNodes.Text");
         this.staticGroupBoxNodes.Visible = ((bool)(resources.GetObject("staticGroupBoxNodes.Visible")));
         // 
         // mCheckBoxEnforceUnit
         // 
         this.mCheckBoxEnforceUnit.AccessibleDescription = resources.GetString("mCheckBoxEnforceUnit.AccessibleDescription");
         this.mCheckBoxEnforceUnit.AccessibleName = resources.GetString("mCheckBoxEnforceUnit.AccessibleName");
         this.mCheckBoxEnforceUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckBoxEnforceUnit.Anchor")));
         this.mCheckBoxEnforceUnit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckBoxEnforceUnit.Appearance")));
         this.mCheckBoxEnforceUnit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckBoxEnforceUnit.BackgroundImage")));
         this.mCheckBoxEnforceUnit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxEnforceUnit.CheckAlign")));
         this.mCheckBoxEnforceUnit.Checked = true;
         this.mCheckBoxEnforceUnit.CheckState = System.Windows.Forms.CheckState.Checked;
         this.mCheckBoxEnforceUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckBoxEnforceUnit.Dock")));
         this.mCheckBoxEnforceUnit.Enabled = ((bool)(resources.GetObject("mCheckBoxEnforceUnit.Enabled")));
         this.mCheckBoxEnforceUnit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckBoxEnforceUnit.FlatStyle")));
         this.mCheckBoxEnforceUnit.Font = ((System.Drawing.Font)(resources.GetObject("mCheckBoxEnforceUnit.Font")));
         this.mCheckBoxEnforceUnit.Image = ((System.Drawing.Image)(resources.GetObject("mCheckBoxEnforceUnit.Image")));
         this.mCheckBoxEnforceUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxEnforceUnit.ImageAlign")));
         this.mCheckBoxEnforceUnit.ImageIndex = ((int)(resources.GetObject("mCheckBoxEnforceUnit.ImageIndex")));
         this.mCheckBoxEnforceUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckBoxEnforceUnit.ImeMode")));
         this.mCheckBoxEnforceUnit.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxEnforceUnit.Location")));
         this.mCheckBoxEnforceUnit.Name = "mCheckBoxEnforceUnit";
         this.mCheckBoxEnforceUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckBoxEnforceUnit.RightToLeft")));
         this.mCheckBoxEnforceUnit.Size = ((System.Drawing.Size)(resources.GetObject("mCheckBoxEnforceUnit.Size")));
         this.mCheckBoxEnforceUnit.TabIndex = ((int)(resources.GetObject("mCheckBoxEnforceUnit.TabIndex")));
         this.mCheckBoxEnforceUnit.Text = resources.GetString("mCheckBoxEnforceUnit.Text");
         this.mCheckBoxEnforceUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxEnforceUnit.TextAlign")));
         this.mCheckBoxEnforceUnit.Visible = ((bool)(resources.GetObject("mCheckBoxEnforceUnit.Visible")));
         this.mCheckBoxEnforceUnit.CheckedChanged += new System.EventHandler(this.mCheckBoxEnforceUnit_CheckedChanged);
         // 
         // mComboBoxNodes
         // 
         this.mComboBoxNodes.AccessibleDescription = resources.GetString("mComboBoxNodes.AccessibleDescription");
         this.mComboBoxNodes.AccessibleName = resources.GetString("mComboBoxNodes.AccessibleName");
         this.mComboBoxNodes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mComboBoxNodes.Anchor")));
         this.mComboBoxNodes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mComboBoxNodes.BackgroundImage")));
         this.mComboBoxNodes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mComboBoxNodes.Dock")));
         this.mComboBoxNodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mComboBoxNodes.Enabled = ((bool)(resources.GetObject("mComboBoxNodes.Enabled")));
         this.mComboBoxNodes.Font = ((System.Drawing.Font)(resources.GetObject("mComboBoxNodes.Font")));
         this.mComboBoxNodes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mComboBoxNodes.ImeMode")));
         this.mComboBoxNodes.IntegralHeight = ((bool)(resources.GetObject("mComboBoxNodes.IntegralHeight")));
         this.mComboBoxNodes.ItemHeight = ((int)(resources.GetObject("mComboBoxNodes.ItemHeight")));
         this.mComboBoxNodes.Location = ((System.Drawing.Point)(resources.GetObject("mComboBoxNodes.Location")));
         this.mComboBoxNodes.MaxDropDownItems = ((int)(resources.GetObject("mComboBoxNodes.MaxDropDownItems")));
         this.mComboBoxNodes.MaxLength = ((int)(resources.GetObject("mComboBoxNodes.MaxLength")));
         this.mComboBoxNodes.Name = "mComboBoxNodes";
         this.mComboBoxNodes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mComboBoxNodes.RightToLeft")));
         this.mComboBoxNodes.Size = ((System.Drawing.Size)(resources.GetObject("mComboBoxNodes.Size")));
         this.mComboBoxNodes.TabIndex = ((int)(resources.GetObject("mComboBoxNodes.TabIndex")));
         this.mComboBoxNodes.Text = resources.GetString("mComboBoxNodes.Text");
         this.mComboBoxNodes.Visible = ((bool)(resources.GetObject("mComboBoxNodes.Visible")));
         // 
         // ScsiDevicePage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticGroupBoxNodes);
         this.Controls.Add(this.staticGroupBoxDevices);
         this.Controls.Add(this.staticLabelTitle);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "ScsiDevicePage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.staticGroupBoxDevices.ResumeLayout(false);
         this.staticGroupBoxNodes.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// The device combo is bound after base loading; its SelectedIndexChanged handler then fills
      /// the node combo whenever the device selection changes.
      /// </summary>
      protected override void OnLoad(System.EventArgs e) {
         base.OnLoad (e);
         GuiMediator.Bind( ScsiBuilder.GetDevices(), this.mComboBoxDevices );
      }
      
      /// <summary>
      /// The designer starts the checkbox checked, so the first activation's uncheck fires
      /// CheckedChanged and repopulates the nodes without the unit filter before Next is
      /// re-evaluated.
      /// </summary>
      public override void OnActivate() {
         base.OnActivate ();
         mCheckBoxEnforceUnit.Checked = false;
         mCheckBoxEnforceUnit.Visible = false;
         UpdateNextButton();
      }
      #region SCSI Specific stuff.

      // Type-safe wrapper around the device builder of the base class.
      //
      VirtualScsiDeviceBuilder ScsiBuilder {
         // The assertion only fires in debug builds; the explicit cast throws if the base builder
         // is another type, and passes a null builder through as null.
         get {
            VpxDebug.Assert( GetDeviceBuilder() is VirtualScsiDeviceBuilder );
            return (VirtualScsiDeviceBuilder)GetDeviceBuilder();
         }
      }

      private void mComboBoxDevices_SelectedIndexChanged(object sender, System.EventArgs e) {
         PopulateComboBoxNodes();
         // Here Next depends only on a device being selected, while UpdateNextButton also requires
         // a selected virtual node.
         EnableNextPageButton( !(null == mComboBoxDevices.SelectedItem) );
      }

      private void mCheckBoxEnforceUnit_CheckedChanged(object sender, System.EventArgs e) {
         PopulateComboBoxNodes();
      }

      void PopulateComboBoxNodes() {
         if ((null != ScsiBuilder) && (null != GuiMediator)) {
            // Example: a selected device with physical unit 3 requests nodes for unit 3 when the
            // checkbox is checked; unchecked, -1 is passed instead.
            int selectedUnit = ScsiBuilder.GetSelectedPhysicalUnit();
            if (!mCheckBoxEnforceUnit.Checked)
               selectedUnit = -1;
            ISingleSelection selItems = ScsiBuilder.GetScsiVirtualNodes(selectedUnit);
            // Releases the old binding first so the previous node selection no longer drives the
            // combo.
            if (mComboBoxBinder != null) {
               mComboBoxBinder.Unbind();
            }
            mComboBoxBinder = GuiMediator.Bind(selItems, this.mComboBoxNodes);
            // Removing before adding keeps exactly one subscription; on a freshly created binder
            // the removal does nothing.
            mComboBoxBinder.Validating -= new System.ComponentModel.CancelEventHandler(this.OnValidateVirtualNode);
            mComboBoxBinder.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateVirtualNode);
         }
      }

      /// <summary>
      /// Writes the builder's current device and node selections into the list through a summary
      /// builder and a list-view writer.
      /// </summary>
      public override void AddSummaryItems( System.Windows.Forms.ListView list ) {
         IDeviceSummaryBuilder summaryBuilder = new ScsiDeviceSummaryBuilder();
         summaryBuilder.AttachDeviceBuilder( this.ScsiBuilder );
         summaryBuilder.AttachSummaryWriter( new ListViewSummaryWriter( list ) );
         summaryBuilder.BuildDeviceSummary();
      }

      /// <summary>
      /// Asks the builder whether the node now selected in the combo is acceptable; on rejection
      /// the builder's message is formatted into a localized text and shown before returning false.
      /// </summary>
      private bool ValidateVirtualNode() {
         string message = string.Empty;
         object newselecteditem= this.mComboBoxNodes.SelectedItem;
         if (!ScsiBuilder.ValidateVirtualNode(newselecteditem, out message)) {
            MessageBox.Show( this, 
                             string.Format(Resource.GetString("Scsi.ScsiDevicePage.BusNode"), message),
                             Resource.GetString("Scsi.ScsiDevicePage.DeviceNode"));
            return false;
         }

         return true;
      }
      /// <summary>
      /// Hooked to the node binder's Validating event.
      /// </summary>
      private void OnValidateVirtualNode(object sender, System.ComponentModel.CancelEventArgs e) {
         bool validated = ValidateVirtualNode();
         if (!validated) {
            // Cancel navigation away for this ComboBoxSelectionBinding
            e.Cancel = true;
         }
      }

      private void UpdateNextButton() {
         bool enable = ValidateSelection();
         EnableNextPageButton(enable);
      }

      /// <summary>
      /// True only when both a virtual node and a device are selected; a node without a device
      /// yields false.
      /// </summary>
      private bool ValidateSelection() {
         bool enabled = (null != ScsiBuilder.SelectedVirtualNode);
         bool validDevice = !(null == ScsiBuilder.GetDevices().SelectedItem);
         if (enabled) {
            return validDevice;
         }
         return false;
      }

      #endregion
   }

	// =================================================================
   class ScsiDeviceSummaryBuilder : DeviceSummaryBuilder {
      public ScsiDeviceSummaryBuilder () {

      }
      /// <summary>
      /// Reads the device and node selections straight from the attached builder; an empty
      /// selection is shown as a localized placeholder instead of calling ToString on null.
      /// </summary>
      public override void BuildDeviceSummary() {
         VirtualScsiDeviceBuilder busBuilder = DeviceBuilder as VirtualScsiDeviceBuilder;

         object o;

         // Summarize the ScsiDevice selection
         //
         o = busBuilder.GetDevices().SelectedItem;
         if (null == o) {
            o = Resource.GetString( "Common.Rules.NullParen" );
         }
         SummaryWriter.AddLocalizedItem( "HWz.ScsiDevice.SummaryScsiDevice", o.ToString() );

         // Summarize the virtual bus node selection
         //
         o = busBuilder.GetScsiVirtualNodes().SelectedItem;
         if (null == o) {
            o = Resource.GetString("Common.Rules.NullParen");
         }
         if (null != o) {
            SummaryWriter.AddLocalizedItem("HWz.BusDevice.SummaryVirtualNode", o.ToString());
         }
      }
   }
   // ==========================

   class ScsiDeviceWizardPageManager : HWzPageManager {
      /// <summary>
      /// The single page this manager exposes, created in the constructor.
      /// </summary>
      TocWzPage page1;

      public ScsiDeviceWizardPageManager( TocWizard myBoss ) : base( myBoss ) {
         this.page1 = new ScsiDevicePage( myBoss );
      }

      /// <summary>
      /// Returns a one-element list, or an empty list if the page were null.
      /// </summary>
      public override IEnumerable GetPages() {
         VpxDebug.Assert( ! (null == this.page1) );
         ArrayList pages = new ArrayList();
         if (null != page1) {
            pages.Add( page1 );
         }
         return pages;
      }

      /// <summary>
      /// The page thread is the same single page as GetPages.
      /// </summary>
      public override IEnumerable GetPageThread() {
         return GetPages();
      }
   }
   // =================================================================
   class VirtualScsiDeviceBuilder : BusDeviceBuilder {
      /// <summary>
      /// Controller option cached by CanBuildDevice and later passed by BuildConnectInfo, so
      /// CanBuildDevice has to run before a connection is built.
      /// </summary>
      private VirtualBusLogicControllerOption mVirtualBusLogicControllerOption;

      /// <summary>
      /// Host SCSI devices offered on the page, each wrapped in a ScsiDeviceInfoItem; its
      /// SelectedItem is the device the page and summary read.
      /// </summary>
      private SimpleSingleSelection mScsiDevices= new SimpleSingleSelection( typeof(ScsiDeviceInfoItem) );

      public VirtualScsiDeviceBuilder() {
         Bus = BusDeviceBuilder.Buses.SCSI;
      }

      /// <summary>
      /// Base initialization runs first, then the device list is rebuilt from the passthrough
      /// infos.
      /// </summary>
      public override void Initialize() {
         base.Initialize ();
         BuildScsiDevices();
      }
      /// <summary>
      /// Keeps the last controller option found, then allows another device only while the current
      /// passthrough count is below the option's maximum; e.g. 2 existing with max 3 gives true, 3
      /// gives false. A missing option or limit also returns true.
      /// </summary>
      public override bool CanBuildDevice() {
         ICollection devices = VirtualContext.GetDeviceOptions( typeof(VirtualBusLogicControllerOption) );
         VpxDebug.Assert( 1 == devices.Count );
         foreach (VirtualBusLogicControllerOption controller in devices ) {
            mVirtualBusLogicControllerOption = controller;
         }
         VpxDebug.Assert( ! (null == mVirtualBusLogicControllerOption) );
         if (mVirtualBusLogicControllerOption == null) {
           // just a precaution
           return true;
         }

         Vmomi.Option.IntOption passthru 
            = ((VirtualSCSIControllerOption) this.mVirtualBusLogicControllerOption).NumSCSIPassthrough;
         
         if (passthru == null) {
            // just a precaution
            return true;
         }
         int currCount  = this.VirtualContext.GetDeviceCount(typeof(VirtualSCSIPassthrough));
         int maxCount   = passthru.Max;

         return (currCount < maxCount);
      }

      public ISingleSelection GetDevices() {
         return this.mScsiDevices;
      }

      void BuildScsiDevices() {
         // Clearing first keeps repeated Initialize calls from duplicating entries.
         mScsiDevices.Clear();
         ICollection scsiPassthruInfo = GetDeviceInfos( typeof(ScsiPassthroughInfo) );
         foreach (ScsiPassthroughInfo info in scsiPassthruInfo ) {
            mScsiDevices.Add( new ScsiDeviceInfoItem( info ) );
         }
      }

      /// <summary>
      /// Returns -1 when nothing is selected or the selection is not a ScsiDeviceInfoItem.
      /// </summary>
      public int GetSelectedPhysicalUnit() {
         ScsiDeviceInfoItem item = GetDevices().SelectedItem as ScsiDeviceInfoItem;
         if (null != item)
            return item.PhysicalUnitNumber;
         return -1;
      }

      /// <summary>
      /// Creates an empty passthrough device and gives it a key; backing and connection come from
      /// the other overrides.
      /// </summary>
      protected override VirtualDevice BuildDevice() {
         int currCount  = VirtualContext.GetDeviceCount(typeof(VirtualSCSIPassthrough));

         VirtualSCSIPassthrough device = VirtualSCSIPassthrough.NewInstance();

         AssignDeviceKey(device);

         return device;
      }

      /// <summary>
      /// The backing's DeviceName is the selected item's info Name; with no selection the backing
      /// is returned with no name set.
      /// </summary>
      protected override VirtualDevice.BackingInfo BuildBackingInfo() {
         VirtualSCSIPassthrough.DeviceBackingInfo backingInfo = VirtualSCSIPassthrough.DeviceBackingInfo.NewInstance();
         ScsiDeviceInfoItem item = GetDevices().SelectedItem as ScsiDeviceInfoItem;
         VpxDebug.Assert( ! (null == item) );
         if (null != item) {
            ScsiPassthroughInfo info = item.ScsiPassthroughInfo;
            backingInfo.DeviceName       = info.Name;
         }

         return backingInfo;
      }
      protected override VirtualDevice.ConnectInfo BuildConnectInfo() {
         return BuildConnectInfo((VirtualDeviceOption)this.mVirtualBusLogicControllerOption);
      }

      /// <summary>
      /// Wraps one passthrough info for the combo box, which shows it through ToString.
      /// </summary>
      class ScsiDeviceInfoItem {
         ScsiPassthroughInfo  mScsiPassthroughInfo;
         string               mDisplayName= string.Empty;
         int                  mPhysicalUnitNumber= -1;

         public ScsiDeviceInfoItem(ScsiPassthroughInfo info) {
            mScsiPassthroughInfo= info;
            BuildDisplayName();
         }

         /// <summary>
         /// Reads the unit from the wrapped info, falling back to -1 when there is none.
         /// </summary>
         public int PhysicalUnitNumber {
            get {
               if (null != mScsiPassthroughInfo)
                  return mScsiPassthroughInfo.PhysicalUnitNumber;
               return mPhysicalUnitNumber;
            }
         }

         /// <summary>
         /// The display name is a resource looked up by appending the SCSI class to a fixed key,
         /// followed by " - " and the vendor; with no class but a vendor, the name starts with " -
         /// ".
         /// </summary>
         private void BuildDisplayName() {
            if (null != mScsiPassthroughInfo) {
               if (null != mScsiPassthroughInfo.ScsiClass_) {
                  mDisplayName = Resource.GetString("hardware.passthroughSCSI.SCSIDevice" + mScsiPassthroughInfo.ScsiClass_);
               }
               if (null != mScsiPassthroughInfo.Vendor) {
                  mDisplayName += " - " + mScsiPassthroughInfo.Vendor;
               }
            }
         }

         public ScsiPassthroughInfo ScsiPassthroughInfo {
            get {
               return mScsiPassthroughInfo;
            }
         }
         public string DisplayName {
            get {
               return mDisplayName;
            }
         }
         public override string ToString() {
            return DisplayName;
         }
      }
   }
}
