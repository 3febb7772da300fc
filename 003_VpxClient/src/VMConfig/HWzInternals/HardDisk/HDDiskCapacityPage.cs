/*
 * Collects a new virtual disk's capacity, backing-file options and target datastore on one wizard
 * page, writing each choice into the shared DiskBuilder. OnLoad subscribes to the builder's
 * capacity-limit changes, binds the three option checkboxes to builder switches and seeds the
 * capacity control and radio buttons from the builder. OnActivate re-derives the datastore choice
 * each time the page is shown. The radio buttons and the browse dialog set DiskBuilder.Datastore,
 * and UpdateDataStoreGroup enables Next only while that datastore is non-null. ValidateData copies
 * the typed capacity back into the builder and asks the user before going on if the disk exceeds
 * the datastore's free space.
 */
#region Imports
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using Vmomi;
using DevBuilder = VpxClient.VMConfig.HWzInternals.VirtualDeviceBuilder;
#endregion

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
   internal class HDDiskCapacityPage : VirtualDiskBasePage
   {
      #region Private Data

      private GroupBox staticGroupBoxCapacity;
      private Label staticLabelDiskSize;

      private GroupBox staticGroupBoxDataStore;
      private Button mButtonBrowseDataStore;
      private TextBox mTextBoxDataStore;
      private Label staticLabelDatastore;
      private RadioButton mRadioButtonSpecifyDataStore;
      private RadioButton mRadioButtonStoreWithVM;
      private CheckBox mCheckBoxSplit;
      private CheckBox mCheckBoxFlat;
      private CheckBox mCheckBoxWriteThrough;

      /// <summary>
      /// Value is in bytes, as it is assigned from CapacityInBytes; the designer's range is
      /// replaced by the builder's limits through UpdateCapacityLimits.
      /// </summary>
      private DiskCapControl mDiskCapControl;
      #endregion


      #region Constructor/Destructor
      private System.ComponentModel.IContainer components;


      public HDDiskCapacityPage() : base()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
         // Runs after InitializeComponent and fills the title, subtitle and table-of-contents
         // strings the base page displays.
         LoadStrings();
      }

      private void LoadStrings()
      {
         mTitle = Resource.GetString("HWz.VirtualDiskCapacityPage.Title");
         mSubtitle = Resource.GetString("HWz.VirtualDiskCapacityPage.SubTitle");
         mTocEntry = Resource.GetString("HWz.VirtualDiskCapacityPage.TocEntry");
         mSummaryOption = string.Empty;
      }
      #endregion

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // In the designer there is no live DiskBuilder to bind or subscribe to, so setup stops
         // here.
         if (DesignMode) {
            return;
         }

         // Keeps the capacity control's allowed range in step whenever the builder reports new
         // limits.
         DiskBuilder.CapacityLimitsChanged += new EventHandler(DiskBuilder_CapacityLimitsChanged);


         if (mWizard is NWz) {
            mPageContextID = 1012;
         }

         // Bind controls
         GuiMediator.Bind(DiskBuilder.FlatBackingFileSwitch, mCheckBoxFlat);
         GuiMediator.Bind(DiskBuilder.SplitBackingFileSwitch, mCheckBoxSplit);
         GuiMediator.Bind(DiskBuilder.WriteThroughSwitch, mCheckBoxWriteThrough);

         // Hide irrelevant controls
         mCheckBoxFlat.Visible = DiskBuilder.FlatBackingFileSwitch.Enabled;
         mCheckBoxSplit.Visible = DiskBuilder.SplitBackingFileSwitch.Enabled;
         mCheckBoxWriteThrough.Visible = DiskBuilder.WriteThroughSwitch.Enabled;

         mDiskCapControl.Value = DiskBuilder.CapacityInBytes;
         UpdateCapacityLimits();

         mRadioButtonStoreWithVM.Checked = DiskBuilder.BoolStoreWithVirtualMachine;
         // Specify starts unchecked with Browse disabled; UpdateSameAsVmDatatore may then force
         // Specify on if the VM has no datastore.
         mRadioButtonSpecifyDataStore.Checked = false;
         mButtonBrowseDataStore.Enabled = false;

         UpdateSameAsVmDatatore();
         UpdateDataStoreGroup();
      }

      public override void OnActivate()
      {
         base.OnActivate();

         // Only after this page has been activated during the wizard, do we UpdateDataStoreGroup.
         UpdateSameAsVmDatatore();
         UpdateDataStoreGroup();

         // We must do this because we want the adapter combobox to be reverted to its default, 
         // after adding a vif and setting the capacity to a non-default value.
         if (DiskBuilder.VmDiskInfo != null && DiskBuilder.VmDiskInfo.ControllerType != null) {
            DiskBuilder.VmDiskInfo.ControllerType = null;
         }

         mDiskCapControl.Focus();
      }
      /// <summary>
      /// If the VM has a datastore, enables store-with-VM and defaults to it unless the user
      /// already picked Specify; otherwise disables store-with-VM and forces Specify, whose handler
      /// loads the datastore from the text box's Tag, which stays null until Browse is used, so
      /// Next stays disabled.
      /// </summary>
      private void UpdateSameAsVmDatatore()
      {
         Vmomi.Datastore vmDs = DiskBuilder.GetVmxDatastore();
         string vmDsName = DiskBuilder.GetDatastoreName(vmDs);

         if (vmDs != null) {
            mRadioButtonStoreWithVM.Enabled = true;

            // if not manually specifying a datastore, default to same as vm
            if (!mRadioButtonSpecifyDataStore.Checked) {
               mRadioButtonStoreWithVM.Checked = true;
               // Assigned directly because setting Checked to its current value raises no
               // CheckedChanged, so the handler would not set the datastore.
               DiskBuilder.Datastore = vmDs;
            }
         } else {
            mRadioButtonStoreWithVM.Enabled = false;

            // cant store with vm if we got no ds
            mRadioButtonSpecifyDataStore.Checked = true;
         }
      }

      public override PageValidationResult ValidateData()
      {
         // A page with no datastore can never pass, whatever the capacity.
         if (DiskBuilder.Datastore == null) {
            return PageValidationResult.VALIDATION_FAIL;
         }

         // update the size in case the texbox wasnt blurred
         DiskBuilder.CapacityInBytes = mDiskCapControl.Value;
         DiskBuilder.CapacityString = mDiskCapControl.ValueString;

         bool goToNextPage = ConfirmDatastoreCapacity();

         return (goToNextPage) ? PageValidationResult.VALIDATION_PASS :
                                 PageValidationResult.VALIDATION_FAIL;
      }

      /// <summary>
      /// Returns false only when the disk is larger than the free space and the user answers No.
      /// Example: 10 GB free and a 20 GB disk shows the warning with No as default; Yes lets the
      /// wizard continue. Equal sizes pass with no prompt.
      /// </summary>
      private bool ConfirmDatastoreCapacity()
      {
         long ds_free = DiskBuilder.GetDatastoreFreeSpace();
         long disk_size = DiskBuilder.CapacityInBytes;
         if (disk_size > ds_free) {
            string msg = Resource.GetString("NWz.DiskCapPage.SpaceWarning");
            string caption = Resource.GetString("NWz.DiskCapPage.Title");
            DialogResult result = Dialogs.ShowWarning(msg, caption, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No) {
               return false;
            }
            return true;
         }
         return true;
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

      #region Component Designer generated code
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HDDiskCapacityPage));
         this.staticGroupBoxCapacity = new System.Windows.Forms.GroupBox();
         this.mDiskCapControl = new VpxClient.VMConfig.DiskCapControl();
         this.mCheckBoxWriteThrough = new System.Windows.Forms.CheckBox();
         this.mCheckBoxSplit = new System.Windows.Forms.CheckBox();
         this.mCheckBoxFlat = new System.Windows.Forms.CheckBox();
         this.staticLabelDiskSize = new System.Windows.Forms.Label();
         this.staticGroupBoxDataStore = new System.Windows.Forms.GroupBox();
         this.mButtonBrowseDataStore = new System.Windows.Forms.Button();
         this.mTextBoxDataStore = new System.Windows.Forms.TextBox();
         this.staticLabelDatastore = new System.Windows.Forms.Label();
         this.mRadioButtonSpecifyDataStore = new System.Windows.Forms.RadioButton();
         this.mRadioButtonStoreWithVM = new System.Windows.Forms.RadioButton();
         this.staticGroupBoxCapacity.SuspendLayout();
         this.staticGroupBoxDataStore.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxCapacity
         // 
         this.staticGroupBoxCapacity.AccessibleDescription = resources.GetString("staticGroupBoxCapacity.AccessibleDescription");
         this.staticGroupBoxCapacity.AccessibleName = resources.GetString("staticGroupBoxCapacity.AccessibleName");
         this.staticGroupBoxCapacity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxCapacity.Anchor")));
         this.staticGroupBoxCapacity.BackColor = System.Drawing.SystemColors.Control;
         this.staticGroupBoxCapacity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxCapacity.BackgroundImage")));
         this.staticGroupBoxCapacity.Controls.Add(this.mDiskCapControl);
         this.staticGroupBoxCapacity.Controls.Add(this.mCheckBoxWriteThrough);
         this.staticGroupBoxCapacity.Controls.Add(this.mCheckBoxSplit);
         this.staticGroupBoxCapacity.Controls.Add(this.mCheckBoxFlat);
         this.staticGroupBoxCapacity.Controls.Add(this.staticLabelDiskSize);
         this.staticGroupBoxCapacity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxCapacity.Dock")));
         this.staticGroupBoxCapacity.Enabled = ((bool)(resources.GetObject("staticGroupBoxCapacity.Enabled")));
         this.staticGroupBoxCapacity.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxCapacity.Font")));
         this.staticGroupBoxCapacity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxCapacity.ImeMode")));
         this.staticGroupBoxCapacity.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxCapacity.Location")));
         this.staticGroupBoxCapacity.Name = "staticGroupBoxCapacity";
         this.staticGroupBoxCapacity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxCapacity.RightToLeft")));
         this.staticGroupBoxCapacity.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxCapacity.Size")));
         this.staticGroupBoxCapacity.TabIndex = ((int)(resources.GetObject("staticGroupBoxCapacity.TabIndex")));
         this.staticGroupBoxCapacity.TabStop = false;
         this.staticGroupBoxCapacity.Text = resources.GetString("staticGroupBoxCapacity.Text");
         this.staticGroupBoxCapacity.Visible = ((bool)(resources.GetObject("staticGroupBoxCapacity.Visible")));
         // 
         // mDiskCapControl
         // 
         this.mDiskCapControl.AccessibleDescription = resources.GetString("mDiskCapControl.AccessibleDescription");
         this.mDiskCapControl.AccessibleName = resources.GetString("mDiskCapControl.AccessibleName");
         this.mDiskCapControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDiskCapControl.Anchor")));
         this.mDiskCapControl.AutoScroll = ((bool)(resources.GetObject("mDiskCapControl.AutoScroll")));
         this.mDiskCapControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mDiskCapControl.AutoScrollMargin")));
         this.mDiskCapControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mDiskCapControl.AutoScrollMinSize")));
         this.mDiskCapControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDiskCapControl.BackgroundImage")));
         this.mDiskCapControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDiskCapControl.Dock")));
         this.mDiskCapControl.Enabled = ((bool)(resources.GetObject("mDiskCapControl.Enabled")));
         this.mDiskCapControl.Font = ((System.Drawing.Font)(resources.GetObject("mDiskCapControl.Font")));
         this.mDiskCapControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDiskCapControl.ImeMode")));
         this.mDiskCapControl.Location = ((System.Drawing.Point)(resources.GetObject("mDiskCapControl.Location")));
         this.mDiskCapControl.Maximum = 4398046511104;
         this.mDiskCapControl.Minimum = 1048576;
         this.mDiskCapControl.Name = "mDiskCapControl";
         this.mDiskCapControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDiskCapControl.RightToLeft")));
         this.mDiskCapControl.Size = ((System.Drawing.Size)(resources.GetObject("mDiskCapControl.Size")));
         this.mDiskCapControl.TabIndex = ((int)(resources.GetObject("mDiskCapControl.TabIndex")));
         this.mDiskCapControl.Value = 1073741824;
         this.mDiskCapControl.Visible = ((bool)(resources.GetObject("mDiskCapControl.Visible")));
         this.mDiskCapControl.ValueAutocorrected += new System.EventHandler(this.mDiskCapControl_ValueAutocorrected);
         this.mDiskCapControl.Leave += new System.EventHandler(this.mDiskCapControl_Leave);
         // 
         // mCheckBoxWriteThrough
         // 
         this.mCheckBoxWriteThrough.AccessibleDescription = resources.GetString("mCheckBoxWriteThrough.AccessibleDescription");
         this.mCheckBoxWriteThrough.AccessibleName = resources.GetString("mCheckBoxWriteThrough.AccessibleName");
         this.mCheckBoxWriteThrough.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckBoxWriteThrough.Anchor")));
         this.mCheckBoxWriteThrough.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckBoxWriteThrough.Appearance")));
         this.mCheckBoxWriteThrough.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckBoxWriteThrough.BackgroundImage")));
         this.mCheckBoxWriteThrough.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxWriteThrough.CheckAlign")));
         this.mCheckBoxWriteThrough.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckBoxWriteThrough.Dock")));
         this.mCheckBoxWriteThrough.Enabled = ((bool)(resources.GetObject("mCheckBoxWriteThrough.Enabled")));
         this.mCheckBoxWriteThrough.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckBoxWriteThrough.FlatStyle")));
         this.mCheckBoxWriteThrough.Font = ((System.Drawing.Font)(resources.GetObject("mCheckBoxWriteThrough.Font")));
         this.mCheckBoxWriteThrough.Image = ((System.Drawing.Image)(resources.GetObject("mCheckBoxWriteThrough.Image")));
         this.mCheckBoxWriteThrough.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxWriteThrough.ImageAlign")));
         this.mCheckBoxWriteThrough.ImageIndex = ((int)(resources.GetObject("mCheckBoxWriteThrough.ImageIndex")));
         this.mCheckBoxWriteThrough.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckBoxWriteThrough.ImeMode")));
         this.mCheckBoxWriteThrough.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxWriteThrough.Location")));
         this.mCheckBoxWriteThrough.Name = "mCheckBoxWriteThrough";
         this.mCheckBoxWriteThrough.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckBoxWriteThrough.RightToLeft")));
         this.mCheckBoxWriteThrough.Size = ((System.Drawing.Size)(resources.GetObject("mCheckBoxWriteThrough.Size")));
         this.mCheckBoxWriteThrough.TabIndex = ((int)(resources.GetObject("mCheckBoxWriteThrough.TabIndex")));
         this.mCheckBoxWriteThrough.Text = resources.GetString("mCheckBoxWriteThrough.Text");
         this.mCheckBoxWriteThrough.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxWriteThrough.TextAlign")));
         this.mCheckBoxWriteThrough.Visible = ((bool)(resources.GetObject("mCheckBoxWriteThrough.Visible")));
         // 
         // mCheckBoxSplit
         // 
         this.mCheckBoxSplit.AccessibleDescription = resources.GetString("mCheckBoxSplit.AccessibleDescription");
         this.mCheckBoxSplit.AccessibleName = resources.GetString("mCheckBoxSplit.AccessibleName");
         this.mCheckBoxSplit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckBoxSplit.Anchor")));
         this.mCheckBoxSplit.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckBoxSplit.Appearance")));
         this.mCheckBoxSplit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckBoxSplit.BackgroundImage")));
         this.mCheckBoxSplit.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxSplit.CheckAlign")));
         this.mCheckBoxSplit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckBoxSplit.Dock")));
         this.mCheckBoxSplit.Enabled = ((bool)(resources.GetObject("mCheckBoxSplit.Enabled")));
         this.mCheckBoxSplit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckBoxSplit.FlatStyle")));
         this.mCheckBoxSplit.Font = ((System.Drawing.Font)(resources.GetObject("mCheckBoxSplit.Font")));
         this.mCheckBoxSplit.Image = ((System.Drawing.Image)(resources.GetObject("mCheckBoxSplit.Image")));
         this.mCheckBoxSplit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxSplit.ImageAlign")));
         this.mCheckBoxSplit.ImageIndex = ((int)(resources.GetObject("mCheckBoxSplit.ImageIndex")));
         this.mCheckBoxSplit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckBoxSplit.ImeMode")));
         this.mCheckBoxSplit.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxSplit.Location")));
         this.mCheckBoxSplit.Name = "mCheckBoxSplit";
         this.mCheckBoxSplit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckBoxSplit.RightToLeft")));
         this.mCheckBoxSplit.Size = ((System.Drawing.Size)(resources.GetObject("mCheckBoxSplit.Size")));
         this.mCheckBoxSplit.TabIndex = ((int)(resources.GetObject("mCheckBoxSplit.TabIndex")));
         this.mCheckBoxSplit.Text = resources.GetString("mCheckBoxSplit.Text");
         this.mCheckBoxSplit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxSplit.TextAlign")));
         this.mCheckBoxSplit.Visible = ((bool)(resources.GetObject("mCheckBoxSplit.Visible")));
         // 
         // mCheckBoxFlat
         // 
         this.mCheckBoxFlat.AccessibleDescription = resources.GetString("mCheckBoxFlat.AccessibleDescription");
         this.mCheckBoxFlat.AccessibleName = resources.GetString("mCheckBoxFlat.AccessibleName");
         this.mCheckBoxFlat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckBoxFlat.Anchor")));
         this.mCheckBoxFlat.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckBoxFlat.Appearance")));
         this.mCheckBoxFlat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckBoxFlat.BackgroundImage")));
         this.mCheckBoxFlat.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxFlat.CheckAlign")));
         this.mCheckBoxFlat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckBoxFlat.Dock")));
         this.mCheckBoxFlat.Enabled = ((bool)(resources.GetObject("mCheckBoxFlat.Enabled")));
         this.mCheckBoxFlat.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckBoxFlat.FlatStyle")));
         this.mCheckBoxFlat.Font = ((System.Drawing.Font)(resources.GetObject("mCheckBoxFlat.Font")));
         this.mCheckBoxFlat.Image = ((System.Drawing.Image)(resources.GetObject("mCheckBoxFlat.Image")));
         this.mCheckBoxFlat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxFlat.ImageAlign")));
         this.mCheckBoxFlat.ImageIndex = ((int)(resources.GetObject("mCheckBoxFlat.ImageIndex")));
         this.mCheckBoxFlat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckBoxFlat.ImeMode")));
         this.mCheckBoxFlat.Location = ((System.Drawing.Point)(resources.GetObject("mCheckBoxFlat.Location")));
         this.mCheckBoxFlat.Name = "mCheckBoxFlat";
         this.mCheckBoxFlat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckBoxFlat.RightToLeft")));
         this.mCheckBoxFlat.Size = ((System.Drawing.Size)(resources.GetObject("mCheckBoxFlat.Size")));
         this.mCheckBoxFlat.TabIndex = ((int)(resources.GetObject("mCheckBoxFlat.TabIndex")));
         this.mCheckBoxFlat.Text = resources.GetString("mCheckBoxFlat.Text");
         this.mCheckBoxFlat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckBoxFlat.TextAlign")));
         this.mCheckBoxFlat.Visible = ((bool)(resources.GetObject("mCheckBoxFlat.Visible")));
         // 
         // staticLabelDiskSize
         // 
         this.staticLabelDiskSize.AccessibleDescription = resources.GetString("staticLabelDiskSize.AccessibleDescription");
         this.staticLabelDiskSize.AccessibleName = resources.GetString("staticLabelDiskSize.AccessibleName");
         this.staticLabelDiskSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelDiskSize.Anchor")));
         this.staticLabelDiskSize.AutoSize = ((bool)(resources.GetObject("staticLabelDiskSize.AutoSize")));
         this.staticLabelDiskSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelDiskSize.Dock")));
         this.staticLabelDiskSize.Enabled = ((bool)(resources.GetObject("staticLabelDiskSize.Enabled")));
         this.staticLabelDiskSize.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelDiskSize.Font")));
         this.staticLabelDiskSize.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelDiskSize.Image")));
         this.staticLabelDiskSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelDiskSize.ImageAlign")));
         this.staticLabelDiskSize.ImageIndex = ((int)(resources.GetObject("staticLabelDiskSize.ImageIndex")));
         this.staticLabelDiskSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelDiskSize.ImeMode")));
         this.staticLabelDiskSize.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelDiskSize.Location")));
         this.staticLabelDiskSize.Name = "staticLabelDiskSize";
         this.staticLabelDiskSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelDiskSize.RightToLeft")));
         this.staticLabelDiskSize.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelDiskSize.Size")));
         this.staticLabelDiskSize.TabIndex = ((int)(resources.GetObject("staticLabelDiskSize.TabIndex")));
         this.staticLabelDiskSize.Text = resources.GetString("staticLabelDiskSize.Text");
         this.staticLabelDiskSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelDiskSize.TextAlign")));
         this.staticLabelDiskSize.Visible = ((bool)(resources.GetObject("staticLabelDiskSize.Visible")));
         // 
         // staticGroupBoxDataStore
         // 
         this.staticGroupBoxDataStore.AccessibleDescription = resources.GetString("staticGroupBoxDataStore.AccessibleDescription");
         this.staticGroupBoxDataStore.AccessibleName = resources.GetString("staticGroupBoxDataStore.AccessibleName");
         this.staticGroupBoxDataStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxDataStore.Anchor")));
         this.staticGroupBoxDataStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxDataStore.BackgroundImage")));
         this.staticGroupBoxDataStore.Controls.Add(this.mButtonBrowseDataStore);
         this.staticGroupBoxDataStore.Controls.Add(this.mTextBoxDataStore);
         this.staticGroupBoxDataStore.Controls.Add(this.staticLabelDatastore);
         this.staticGroupBoxDataStore.Controls.Add(this.mRadioButtonSpecifyDataStore);
         this.staticGroupBoxDataStore.Controls.Add(this.mRadioButtonStoreWithVM);
         this.staticGroupBoxDataStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxDataStore.Dock")));
         this.staticGroupBoxDataStore.Enabled = ((bool)(resources.GetObject("staticGroupBoxDataStore.Enabled")));
         this.staticGroupBoxDataStore.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxDataStore.Font")));
         this.staticGroupBoxDataStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxDataStore.ImeMode")));
         this.staticGroupBoxDataStore.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxDataStore.Location")));
         this.staticGroupBoxDataStore.Name = "staticGroupBoxDataStore";
         this.staticGroupBoxDataStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxDataStore.RightToLeft")));
         this.staticGroupBoxDataStore.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxDataStore.Size")));
         this.staticGroupBoxDataStore.TabIndex = ((int)(resources.GetObject("staticGroupBoxDataStore.TabIndex")));
         this.staticGroupBoxDataStore.TabStop = false;
         this.staticGroupBoxDataStore.Text = resources.GetString("staticGroupBoxDataStore.Text");
         this.staticGroupBoxDataStore.Visible = ((bool)(resources.GetObject("staticGroupBoxDataStore.Visible")));
         // 
         // mButtonBrowseDataStore
         // 
         this.mButtonBrowseDataStore.AccessibleDescription = resources.GetString("mButtonBrowseDataStore.AccessibleDescription");
         this.mButtonBrowseDataStore.AccessibleName = resources.GetString("mButtonBrowseDataStore.AccessibleName");
         this.mButtonBrowseDataStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonBrowseDataStore.Anchor")));
         this.mButtonBrowseDataStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonBrowseDataStore.BackgroundImage")));
         this.mButtonBrowseDataStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonBrowseDataStore.Dock")));
         this.mButtonBrowseDataStore.Enabled = ((bool)(resources.GetObject("mButtonBrowseDataStore.Enabled")));
         this.mButtonBrowseDataStore.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonBrowseDataStore.FlatStyle")));
         this.mButtonBrowseDataStore.Font = ((System.Drawing.Font)(resources.GetObject("mButtonBrowseDataStore.Font")));
         this.mButtonBrowseDataStore.Image = ((System.Drawing.Image)(resources.GetObject("mButtonBrowseDataStore.Image")));
         this.mButtonBrowseDataStore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowseDataStore.ImageAlign")));
         this.mButtonBrowseDataStore.ImageIndex = ((int)(resources.GetObject("mButtonBrowseDataStore.ImageIndex")));
         this.mButtonBrowseDataStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonBrowseDataStore.ImeMode")));
         this.mButtonBrowseDataStore.Location = ((System.Drawing.Point)(resources.GetObject("mButtonBrowseDataStore.Location")));
         this.mButtonBrowseDataStore.Name = "mButtonBrowseDataStore";
         this.mButtonBrowseDataStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonBrowseDataStore.RightToLeft")));
         this.mButtonBrowseDataStore.Size = ((System.Drawing.Size)(resources.GetObject("mButtonBrowseDataStore.Size")));
         this.mButtonBrowseDataStore.TabIndex = ((int)(resources.GetObject("mButtonBrowseDataStore.TabIndex")));
         this.mButtonBrowseDataStore.Text = resources.GetString("mButtonBrowseDataStore.Text");
         this.mButtonBrowseDataStore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowseDataStore.TextAlign")));
         this.mButtonBrowseDataStore.Visible = ((bool)(resources.GetObject("mButtonBrowseDataStore.Visible")));
         this.mButtonBrowseDataStore.Click += new System.EventHandler(this.mButtonBrowseDataStore_Click);
         // 
         // mTextBoxDataStore
         // 
         this.mTextBoxDataStore.AccessibleDescription = resources.GetString("mTextBoxDataStore.AccessibleDescription");
         this.mTextBoxDataStore.AccessibleName = resources.GetString("mTextBoxDataStore.AccessibleName");
         this.mTextBoxDataStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxDataStore.Anchor")));
         this.mTextBoxDataStore.AutoSize = ((bool)(resources.GetObject("mTextBoxDataStore.AutoSize")));
         this.mTextBoxDataStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxDataStore.BackgroundImage")));
         this.mTextBoxDataStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxDataStore.Dock")));
         this.mTextBoxDataStore.Enabled = ((bool)(resources.GetObject("mTextBoxDataStore.Enabled")));
         this.mTextBoxDataStore.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxDataStore.Font")));
         this.mTextBoxDataStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxDataStore.ImeMode")));
         this.mTextBoxDataStore.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxDataStore.Location")));
         this.mTextBoxDataStore.MaxLength = ((int)(resources.GetObject("mTextBoxDataStore.MaxLength")));
         this.mTextBoxDataStore.Multiline = ((bool)(resources.GetObject("mTextBoxDataStore.Multiline")));
         this.mTextBoxDataStore.Name = "mTextBoxDataStore";
         this.mTextBoxDataStore.PasswordChar = ((char)(resources.GetObject("mTextBoxDataStore.PasswordChar")));
         this.mTextBoxDataStore.ReadOnly = true;
         this.mTextBoxDataStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxDataStore.RightToLeft")));
         this.mTextBoxDataStore.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxDataStore.ScrollBars")));
         this.mTextBoxDataStore.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxDataStore.Size")));
         this.mTextBoxDataStore.TabIndex = ((int)(resources.GetObject("mTextBoxDataStore.TabIndex")));
         this.mTextBoxDataStore.Text = resources.GetString("mTextBoxDataStore.Text");
         this.mTextBoxDataStore.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxDataStore.TextAlign")));
         this.mTextBoxDataStore.Visible = ((bool)(resources.GetObject("mTextBoxDataStore.Visible")));
         this.mTextBoxDataStore.WordWrap = ((bool)(resources.GetObject("mTextBoxDataStore.WordWrap")));
         // 
         // staticLabelDatastore
         // 
         this.staticLabelDatastore.AccessibleDescription = resources.GetString("staticLabelDatastore.AccessibleDescription");
         this.staticLabelDatastore.AccessibleName = resources.GetString("staticLabelDatastore.AccessibleName");
         this.staticLabelDatastore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelDatastore.Anchor")));
         this.staticLabelDatastore.AutoSize = ((bool)(resources.GetObject("staticLabelDatastore.AutoSize")));
         this.staticLabelDatastore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelDatastore.Dock")));
         this.staticLabelDatastore.Enabled = ((bool)(resources.GetObject("staticLabelDatastore.Enabled")));
         this.staticLabelDatastore.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelDatastore.Font")));
         this.staticLabelDatastore.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelDatastore.Image")));
         this.staticLabelDatastore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelDatastore.ImageAlign")));
         this.staticLabelDatastore.ImageIndex = ((int)(resources.GetObject("staticLabelDatastore.ImageIndex")));
         this.staticLabelDatastore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelDatastore.ImeMode")));
         this.staticLabelDatastore.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelDatastore.Location")));
         this.staticLabelDatastore.Name = "staticLabelDatastore";
         this.staticLabelDatastore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelDatastore.RightToLeft")));
         this.staticLabelDatastore.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelDatastore.Size")));
         this.staticLabelDatastore.TabIndex = ((int)(resources.GetObject("staticLabelDatastore.TabIndex")));
         this.staticLabelDatastore.Text = resources.GetString("staticLabelDatastore.Text");
         this.staticLabelDatastore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelDatastore.TextAlign")));
         this.staticLabelDatastore.Visible = ((bool)(resources.GetObject("staticLabelDatastore.Visible")));
         // 
         // mRadioButtonSpecifyDataStore
         // 
         this.mRadioButtonSpecifyDataStore.AccessibleDescription = resources.GetString("mRadioButtonSpecifyDataStore.AccessibleDescription");
         this.mRadioButtonSpecifyDataStore.AccessibleName = resources.GetString("mRadioButtonSpecifyDataStore.AccessibleName");
         this.mRadioButtonSpecifyDataStore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonSpecifyDataStore.Anchor")));
         this.mRadioButtonSpecifyDataStore.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonSpecifyDataStore.Appearance")));
         this.mRadioButtonSpecifyDataStore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonSpecifyDataStore.BackgroundImage")));
         this.mRadioButtonSpecifyDataStore.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonSpecifyDataStore.CheckAlign")));
         this.mRadioButtonSpecifyDataStore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonSpecifyDataStore.Dock")));
         this.mRadioButtonSpecifyDataStore.Enabled = ((bool)(resources.GetObject("mRadioButtonSpecifyDataStore.Enabled")));
         this.mRadioButtonSpecifyDataStore.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonSpecifyDataStore.FlatStyle")));
         this.mRadioButtonSpecifyDataStore.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonSpecifyDataStore.Font")));
         this.mRadioButtonSpecifyDataStore.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonSpecifyDataStore.Image")));
         this.mRadioButtonSpecifyDataStore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonSpecifyDataStore.ImageAlign")));
         this.mRadioButtonSpecifyDataStore.ImageIndex = ((int)(resources.GetObject("mRadioButtonSpecifyDataStore.ImageIndex")));
         this.mRadioButtonSpecifyDataStore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonSpecifyDataStore.ImeMode")));
         this.mRadioButtonSpecifyDataStore.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonSpecifyDataStore.Location")));
         this.mRadioButtonSpecifyDataStore.Name = "mRadioButtonSpecifyDataStore";
         this.mRadioButtonSpecifyDataStore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonSpecifyDataStore.RightToLeft")));
         this.mRadioButtonSpecifyDataStore.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonSpecifyDataStore.Size")));
         this.mRadioButtonSpecifyDataStore.TabIndex = ((int)(resources.GetObject("mRadioButtonSpecifyDataStore.TabIndex")));
         this.mRadioButtonSpecifyDataStore.Text = resources.GetString("mRadioButtonSpecifyDataStore.Text");
         this.mRadioButtonSpecifyDataStore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonSpecifyDataStore.TextAlign")));
         this.mRadioButtonSpecifyDataStore.Visible = ((bool)(resources.GetObject("mRadioButtonSpecifyDataStore.Visible")));
         this.mRadioButtonSpecifyDataStore.CheckedChanged += new System.EventHandler(this.mRadioButtonSpecifyDataStore_CheckedChanged);
         // 
         // mRadioButtonStoreWithVM
         // 
         this.mRadioButtonStoreWithVM.AccessibleDescription = resources.GetString("mRadioButtonStoreWithVM.AccessibleDescription");
         this.mRadioButtonStoreWithVM.AccessibleName = resources.GetString("mRadioButtonStoreWithVM.AccessibleName");
         this.mRadioButtonStoreWithVM.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonStoreWithVM.Anchor")));
         this.mRadioButtonStoreWithVM.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonStoreWithVM.Appearance")));
         this.mRadioButtonStoreWithVM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonStoreWithVM.BackgroundImage")));
         this.mRadioButtonStoreWithVM.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonStoreWithVM.CheckAlign")));
         this.mRadioButtonStoreWithVM.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonStoreWithVM.Dock")));
         this.mRadioButtonStoreWithVM.Enabled = ((bool)(resources.GetObject("mRadioButtonStoreWithVM.Enabled")));
         this.mRadioButtonStoreWithVM.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonStoreWithVM.FlatStyle")));
         this.mRadioButtonStoreWithVM.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonStoreWithVM.Font")));
         this.mRadioButtonStoreWithVM.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonStoreWithVM.Image")));
         this.mRadioButtonStoreWithVM.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonStoreWithVM.ImageAlign")));
         this.mRadioButtonStoreWithVM.ImageIndex = ((int)(resources.GetObject("mRadioButtonStoreWithVM.ImageIndex")));
         this.mRadioButtonStoreWithVM.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonStoreWithVM.ImeMode")));
         this.mRadioButtonStoreWithVM.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonStoreWithVM.Location")));
         this.mRadioButtonStoreWithVM.Name = "mRadioButtonStoreWithVM";
         this.mRadioButtonStoreWithVM.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonStoreWithVM.RightToLeft")));
         this.mRadioButtonStoreWithVM.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonStoreWithVM.Size")));
         this.mRadioButtonStoreWithVM.TabIndex = ((int)(resources.GetObject("mRadioButtonStoreWithVM.TabIndex")));
         this.mRadioButtonStoreWithVM.Text = resources.GetString("mRadioButtonStoreWithVM.Text");
         this.mRadioButtonStoreWithVM.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonStoreWithVM.TextAlign")));
         this.mRadioButtonStoreWithVM.Visible = ((bool)(resources.GetObject("mRadioButtonStoreWithVM.Visible")));
         this.mRadioButtonStoreWithVM.CheckedChanged += new System.EventHandler(this.mRadioButtonStoreWithVM_CheckedChanged);
         // 
         // HDDiskCapacityPage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticGroupBoxDataStore);
         this.Controls.Add(this.staticGroupBoxCapacity);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "HDDiskCapacityPage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.Leave += new System.EventHandler(this.mDiskCapControl_Leave);
         this.staticGroupBoxCapacity.ResumeLayout(false);
         this.staticGroupBoxDataStore.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      #region Event Handlers

      private void mButtonBrowseDataStore_Click(object sender, EventArgs e)
      {
         // The using block disposes the browser once the dialog closes.
         using (DatastoreBrowser dsBrowser = new DatastoreBrowser()) {
            DevBuilder devBuilder = GetDeviceBuilder();
            if (devBuilder != null) {
               dsBrowser.AttachDataStoreSummaries(GetDeviceBuilder().GetDatastores());
            }

            if (DialogResult.OK == dsBrowser.ShowDialog()) {
               Vmomi.Datastore ds = dsBrowser.SelectedDatastore;
               mTextBoxDataStore.Text = DiskBuilder.GetDatastoreName(ds);
               // The Tag keeps the chosen datastore so reselecting Specify after switching away
               // restores it.
               mTextBoxDataStore.Tag = ds;
               DiskBuilder.Datastore = ds;
            }
         }

         // Runs even when the dialog is cancelled so the Next button reflects the current
         // datastore.
         UpdateDataStoreGroup();
      }

      private void mRadioButtonSpecifyDataStore_CheckedChanged(object sender, EventArgs e)
      {
         if (mRadioButtonSpecifyDataStore.Checked)
         {
            // Before any browse the Tag is null, so the datastore becomes null and Next is
            // disabled.
            DiskBuilder.Datastore = mTextBoxDataStore.Tag as Vmomi.Datastore;
         }

         UpdateDataStoreGroup();
      }

      private void UpdateDataStoreGroup()
      {
         // The text box and Browse button are usable only while Specify is checked.
         mTextBoxDataStore.Enabled=mButtonBrowseDataStore.Enabled = mRadioButtonSpecifyDataStore.Checked;

         // If there's no datastore and the user is not specifying any datastore,
         // Allow only a back button on user interface
         EnableNextPageButton(DiskBuilder.Datastore != null);
      }

      private void mRadioButtonStoreWithVM_CheckedChanged(object sender, EventArgs e)
      {
         // Recorded on both check and uncheck, since each radio button raises this when the pair
         // toggles.
         DiskBuilder.BoolStoreWithVirtualMachine = mRadioButtonStoreWithVM.Checked;

         if (mRadioButtonStoreWithVM.Checked)
         {
            // GetVmxDatastore can return null, which leaves Next disabled.
            DiskBuilder.Datastore = DiskBuilder.GetVmxDatastore();            
         }
         
         UpdateDataStoreGroup();
      }

      private void DiskBuilder_CapacityLimitsChanged(object sender, System.EventArgs e)
      {
         UpdateCapacityLimits();
      }

      private void UpdateCapacityLimits()
      {
         // Uses the builder's current minimum and maximum, so the range follows every
         // CapacityLimitsChanged event.
         mDiskCapControl.SetRange(DiskBuilder.MinCapacity, DiskBuilder.MaxCapacity);
      }

      /// <summary>
      /// Raised when the control replaces an entered value; shows an error, then returns focus and
      /// selects the text so the user can retype it.
      /// </summary>
      private void mDiskCapControl_ValueAutocorrected(object sender, EventArgs e)
      {
         string msg = Resource.GetString("HWz.HDDiskCapacityPage.Invalid");
         Dialogs.ShowError(msg, Resource.GetString("HWz.HDDiskCapacity.Title"));
         mDiskCapControl.Focus();
         mDiskCapControl.SelectText();
      }

      private void mDiskCapControl_Leave(object sender, EventArgs e)
      {
         long value = mDiskCapControl.Value;
      }
      #endregion
   }
}
