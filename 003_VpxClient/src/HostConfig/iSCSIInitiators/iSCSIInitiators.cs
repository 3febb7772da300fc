/*
 * Shows the details of one iSCSI host bus adapter and lets the user edit it. The detail
 * constructor copies alias, name, IP address, model, device, discovery methods and target count
 * from a topology interface's adapter into the labels, and hooks up the edit link. Clicking the
 * link opens a properties dialog that is given the adapter, the storage system and the host. After
 * the dialog closes, the control either starts an asynchronous rescan of all adapters or calls
 * ScsiConfigChangedHandler at once. StorageSystem and Host are read by the dialog and the rescan,
 * so set them before the link can be clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VirtualInfrastructure;

using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class iSCSIInitiators : UserControl
   {
      private LabelEx mDetails_TargetsLabel;
      private Label staticTargets;
      private LabelEx mDetails_iSCSIAliasLabel;
      private Label staticiSCSIAlias;
      private LabelEx mDetails_DiscoveryMethodLabel;
      private Label staticDiscoveryMethods;
      private Label staticiSCSIName;
      private LabelEx mDetails_IpAddressLabel;
      private Label staticIPAddress;
      private LabelEx mDetails_ModelLabel;
      private Label staticModel;
      private LabelEx mDetails_DeviceName;
   
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private LinkButton mEditLinkButton;

      /// <summary>
      /// Called by the owner's code path after an edit, or after a rescan finishes, so the owner
      /// can refresh. When it is null, nobody is notified.
      /// </summary>
      public SCSIAdapters.ScsiConfigChangedHandler ScsiConfigChangedHandler;

      private Vmomi.HostSystem mHost = null;
      private Vmomi.Host.InternetScsiHba miScsiHba = null;
      private Vmomi.Host.StorageSystem mStorageSystem = null;
      private bool miScsiSoftwareInitEnabled = false;
      private System.Windows.Forms.TextBox mDetails_iSCSINameLabel;
      /// <summary>
      /// When false, editing is refused if the adapter is missing or software based.
      /// </summary>
      private bool mIPStorageEnabled = false;

      public iSCSIInitiators()
      { 
         InitializeComponent();         
         // Makes the whole caption clickable, whatever its localized length.
         this.mEditLinkButton.LinkArea = new System.Windows.Forms.LinkArea(0, this.mEditLinkButton.Text.Length);
      }

      public Vmomi.Host.StorageSystem StorageSystem
      {
         get
         {
            return mStorageSystem;
         }
         set
         {
            mStorageSystem = value;
         }
      }

      public Vmomi.HostSystem Host
      {
         set
         {
            mHost = value;
         }
      }

      /// <summary>
      /// If scsiInt is null, or its adapter is not an InternetScsiHba, the labels keep their
      /// designer texts. The edit link is enabled only when the host is connected.
      /// </summary>
      public iSCSIInitiators(Vmomi.Host.ScsiTopology.Interface scsiInt, bool biScsiSoftwareInitEnabled, bool bIPStorageEnabled, bool bIsHostConnected)
      {
         InitializeComponent();
         this.miScsiSoftwareInitEnabled = biScsiSoftwareInitEnabled;
         this.mIPStorageEnabled = bIPStorageEnabled;
         mEditLinkButton.Enabled = bIsHostConnected;

         if (scsiInt != null)
         {
            miScsiHba = scsiInt.Adapter as Vmomi.Host.InternetScsiHba;

            if (miScsiHba != null)
            {
               mDetails_iSCSIAliasLabel.Text = miScsiHba.IScsiAlias;
               // The name goes into a read-only TextBox rather than a label, so the user can still
               // select its text.
               mDetails_iSCSINameLabel.Text = miScsiHba.IScsiName;
               mDetails_IpAddressLabel.Text = miScsiHba.IpProperties.Address;
               mDetails_ModelLabel.Text = miScsiHba.Model;
               mDetails_DeviceName.Text = miScsiHba.Device;
               mDetails_DiscoveryMethodLabel.Text = Util.GetDiscPropString(miScsiHba.DiscoveryProperties_);
               // Shows the number of targets on the interface, for example "3" for three targets.
               mDetails_TargetsLabel.Text = scsiInt.Target.Count.ToString();
            }
         }

         mEditLinkButton.LinkClicked += new LinkLabelLinkClickedEventHandler(mEditLinkButton_LinkClicked);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if(disposing)
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(iSCSIInitiators));
         this.mDetails_TargetsLabel = new EvteTo.CustomControls.LabelEx();
         this.staticTargets = new System.Windows.Forms.Label();
         this.mDetails_iSCSIAliasLabel = new EvteTo.CustomControls.LabelEx();
         this.staticiSCSIAlias = new System.Windows.Forms.Label();
         this.mDetails_DiscoveryMethodLabel = new EvteTo.CustomControls.LabelEx();
         this.staticDiscoveryMethods = new System.Windows.Forms.Label();
         this.staticiSCSIName = new System.Windows.Forms.Label();
         this.mDetails_IpAddressLabel = new EvteTo.CustomControls.LabelEx();
         this.staticIPAddress = new System.Windows.Forms.Label();
         this.mDetails_ModelLabel = new EvteTo.CustomControls.LabelEx();
         this.staticModel = new System.Windows.Forms.Label();
         this.mDetails_DeviceName = new EvteTo.CustomControls.LabelEx();
         this.mEditLinkButton = new LinkButton();
         this.mDetails_iSCSINameLabel = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // mDetails_TargetsLabel
         // 
         this.mDetails_TargetsLabel.AccessibleDescription = resources.GetString("mDetails_TargetsLabel.AccessibleDescription");
         this.mDetails_TargetsLabel.AccessibleName = resources.GetString("mDetails_TargetsLabel.AccessibleName");
         this.mDetails_TargetsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_TargetsLabel.Anchor")));
         this.mDetails_TargetsLabel.AntiAliasedText = false;
         this.mDetails_TargetsLabel.AutoSize = ((bool)(resources.GetObject("mDetails_TargetsLabel.AutoSize")));
         this.mDetails_TargetsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_TargetsLabel.Dock")));
         this.mDetails_TargetsLabel.Enabled = ((bool)(resources.GetObject("mDetails_TargetsLabel.Enabled")));
         this.mDetails_TargetsLabel.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_TargetsLabel.Font")));
         this.mDetails_TargetsLabel.Image = ((System.Drawing.Image)(resources.GetObject("mDetails_TargetsLabel.Image")));
         this.mDetails_TargetsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_TargetsLabel.ImageAlign")));
         this.mDetails_TargetsLabel.ImageIndex = ((int)(resources.GetObject("mDetails_TargetsLabel.ImageIndex")));
         this.mDetails_TargetsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_TargetsLabel.ImeMode")));
         this.mDetails_TargetsLabel.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_TargetsLabel.Location")));
         this.mDetails_TargetsLabel.Name = "mDetails_TargetsLabel";
         this.mDetails_TargetsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_TargetsLabel.RightToLeft")));
         this.mDetails_TargetsLabel.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_TargetsLabel.Size")));
         this.mDetails_TargetsLabel.TabIndex = ((int)(resources.GetObject("mDetails_TargetsLabel.TabIndex")));
         this.mDetails_TargetsLabel.Text = resources.GetString("mDetails_TargetsLabel.Text");
         this.mDetails_TargetsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_TargetsLabel.TextAlign")));
         this.mDetails_TargetsLabel.Visible = ((bool)(resources.GetObject("mDetails_TargetsLabel.Visible")));
         // 
         // staticTargets
         // 
         this.staticTargets.AccessibleDescription = resources.GetString("staticTargets.AccessibleDescription");
         this.staticTargets.AccessibleName = resources.GetString("staticTargets.AccessibleName");
         this.staticTargets.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticTargets.Anchor")));
         this.staticTargets.AutoSize = ((bool)(resources.GetObject("staticTargets.AutoSize")));
         this.staticTargets.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticTargets.Dock")));
         this.staticTargets.Enabled = ((bool)(resources.GetObject("staticTargets.Enabled")));
         this.staticTargets.Font = ((System.Drawing.Font)(resources.GetObject("staticTargets.Font")));
         this.staticTargets.Image = ((System.Drawing.Image)(resources.GetObject("staticTargets.Image")));
         this.staticTargets.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticTargets.ImageAlign")));
         this.staticTargets.ImageIndex = ((int)(resources.GetObject("staticTargets.ImageIndex")));
         this.staticTargets.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticTargets.ImeMode")));
         this.staticTargets.Location = ((System.Drawing.Point)(resources.GetObject("staticTargets.Location")));
         this.staticTargets.Name = "staticTargets";
         this.staticTargets.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticTargets.RightToLeft")));
         this.staticTargets.Size = ((System.Drawing.Size)(resources.GetObject("staticTargets.Size")));
         this.staticTargets.TabIndex = ((int)(resources.GetObject("staticTargets.TabIndex")));
         this.staticTargets.Text = resources.GetString("staticTargets.Text");
         this.staticTargets.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticTargets.TextAlign")));
         this.staticTargets.Visible = ((bool)(resources.GetObject("staticTargets.Visible")));
         // 
         // mDetails_iSCSIAliasLabel
         // 
         this.mDetails_iSCSIAliasLabel.AccessibleDescription = resources.GetString("mDetails_iSCSIAliasLabel.AccessibleDescription");
         this.mDetails_iSCSIAliasLabel.AccessibleName = resources.GetString("mDetails_iSCSIAliasLabel.AccessibleName");
         this.mDetails_iSCSIAliasLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_iSCSIAliasLabel.Anchor")));
         this.mDetails_iSCSIAliasLabel.AntiAliasedText = false;
         this.mDetails_iSCSIAliasLabel.AutoSize = ((bool)(resources.GetObject("mDetails_iSCSIAliasLabel.AutoSize")));
         this.mDetails_iSCSIAliasLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_iSCSIAliasLabel.Dock")));
         this.mDetails_iSCSIAliasLabel.Enabled = ((bool)(resources.GetObject("mDetails_iSCSIAliasLabel.Enabled")));
         this.mDetails_iSCSIAliasLabel.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_iSCSIAliasLabel.Font")));
         this.mDetails_iSCSIAliasLabel.Image = ((System.Drawing.Image)(resources.GetObject("mDetails_iSCSIAliasLabel.Image")));
         this.mDetails_iSCSIAliasLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_iSCSIAliasLabel.ImageAlign")));
         this.mDetails_iSCSIAliasLabel.ImageIndex = ((int)(resources.GetObject("mDetails_iSCSIAliasLabel.ImageIndex")));
         this.mDetails_iSCSIAliasLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_iSCSIAliasLabel.ImeMode")));
         this.mDetails_iSCSIAliasLabel.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_iSCSIAliasLabel.Location")));
         this.mDetails_iSCSIAliasLabel.Name = "mDetails_iSCSIAliasLabel";
         this.mDetails_iSCSIAliasLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_iSCSIAliasLabel.RightToLeft")));
         this.mDetails_iSCSIAliasLabel.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_iSCSIAliasLabel.Size")));
         this.mDetails_iSCSIAliasLabel.TabIndex = ((int)(resources.GetObject("mDetails_iSCSIAliasLabel.TabIndex")));
         this.mDetails_iSCSIAliasLabel.Text = resources.GetString("mDetails_iSCSIAliasLabel.Text");
         this.mDetails_iSCSIAliasLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_iSCSIAliasLabel.TextAlign")));
         this.mDetails_iSCSIAliasLabel.Visible = ((bool)(resources.GetObject("mDetails_iSCSIAliasLabel.Visible")));
         // 
         // staticiSCSIAlias
         // 
         this.staticiSCSIAlias.AccessibleDescription = resources.GetString("staticiSCSIAlias.AccessibleDescription");
         this.staticiSCSIAlias.AccessibleName = resources.GetString("staticiSCSIAlias.AccessibleName");
         this.staticiSCSIAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiSCSIAlias.Anchor")));
         this.staticiSCSIAlias.AutoSize = ((bool)(resources.GetObject("staticiSCSIAlias.AutoSize")));
         this.staticiSCSIAlias.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiSCSIAlias.Dock")));
         this.staticiSCSIAlias.Enabled = ((bool)(resources.GetObject("staticiSCSIAlias.Enabled")));
         this.staticiSCSIAlias.Font = ((System.Drawing.Font)(resources.GetObject("staticiSCSIAlias.Font")));
         this.staticiSCSIAlias.Image = ((System.Drawing.Image)(resources.GetObject("staticiSCSIAlias.Image")));
         this.staticiSCSIAlias.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSCSIAlias.ImageAlign")));
         this.staticiSCSIAlias.ImageIndex = ((int)(resources.GetObject("staticiSCSIAlias.ImageIndex")));
         this.staticiSCSIAlias.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiSCSIAlias.ImeMode")));
         this.staticiSCSIAlias.Location = ((System.Drawing.Point)(resources.GetObject("staticiSCSIAlias.Location")));
         this.staticiSCSIAlias.Name = "staticiSCSIAlias";
         this.staticiSCSIAlias.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiSCSIAlias.RightToLeft")));
         this.staticiSCSIAlias.Size = ((System.Drawing.Size)(resources.GetObject("staticiSCSIAlias.Size")));
         this.staticiSCSIAlias.TabIndex = ((int)(resources.GetObject("staticiSCSIAlias.TabIndex")));
         this.staticiSCSIAlias.Text = resources.GetString("staticiSCSIAlias.Text");
         this.staticiSCSIAlias.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiSCSIAlias.TextAlign")));
         this.staticiSCSIAlias.Visible = ((bool)(resources.GetObject("staticiSCSIAlias.Visible")));
         // 
         // mDetails_DiscoveryMethodLabel
         // 
         this.mDetails_DiscoveryMethodLabel.AccessibleDescription = resources.GetString("mDetails_DiscoveryMethodLabel.AccessibleDescription");
         this.mDetails_DiscoveryMethodLabel.AccessibleName = resources.GetString("mDetails_DiscoveryMethodLabel.AccessibleName");
         this.mDetails_DiscoveryMethodLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_DiscoveryMethodLabel.Anchor")));
         this.mDetails_DiscoveryMethodLabel.AntiAliasedText = false;
         this.mDetails_DiscoveryMethodLabel.AutoSize = ((bool)(resources.GetObject("mDetails_DiscoveryMethodLabel.AutoSize")));
         this.mDetails_DiscoveryMethodLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_DiscoveryMethodLabel.Dock")));
         this.mDetails_DiscoveryMethodLabel.Enabled = ((bool)(resources.GetObject("mDetails_DiscoveryMethodLabel.Enabled")));
         this.mDetails_DiscoveryMethodLabel.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_DiscoveryMethodLabel.Font")));
         this.mDetails_DiscoveryMethodLabel.Image = ((System.Drawing.Image)(resources.GetObject("mDetails_DiscoveryMethodLabel.Image")));
         this.mDetails_DiscoveryMethodLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_DiscoveryMethodLabel.ImageAlign")));
         this.mDetails_DiscoveryMethodLabel.ImageIndex = ((int)(resources.GetObject("mDetails_DiscoveryMethodLabel.ImageIndex")));
         this.mDetails_DiscoveryMethodLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_DiscoveryMethodLabel.ImeMode")));
         this.mDetails_DiscoveryMethodLabel.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_DiscoveryMethodLabel.Location")));
         this.mDetails_DiscoveryMethodLabel.Name = "mDetails_DiscoveryMethodLabel";
         this.mDetails_DiscoveryMethodLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_DiscoveryMethodLabel.RightToLeft")));
         this.mDetails_DiscoveryMethodLabel.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_DiscoveryMethodLabel.Size")));
         this.mDetails_DiscoveryMethodLabel.TabIndex = ((int)(resources.GetObject("mDetails_DiscoveryMethodLabel.TabIndex")));
         this.mDetails_DiscoveryMethodLabel.Text = resources.GetString("mDetails_DiscoveryMethodLabel.Text");
         this.mDetails_DiscoveryMethodLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_DiscoveryMethodLabel.TextAlign")));
         this.mDetails_DiscoveryMethodLabel.Visible = ((bool)(resources.GetObject("mDetails_DiscoveryMethodLabel.Visible")));
         // 
         // staticDiscoveryMethods
         // 
         this.staticDiscoveryMethods.AccessibleDescription = resources.GetString("staticDiscoveryMethods.AccessibleDescription");
         this.staticDiscoveryMethods.AccessibleName = resources.GetString("staticDiscoveryMethods.AccessibleName");
         this.staticDiscoveryMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticDiscoveryMethods.Anchor")));
         this.staticDiscoveryMethods.AutoSize = ((bool)(resources.GetObject("staticDiscoveryMethods.AutoSize")));
         this.staticDiscoveryMethods.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticDiscoveryMethods.Dock")));
         this.staticDiscoveryMethods.Enabled = ((bool)(resources.GetObject("staticDiscoveryMethods.Enabled")));
         this.staticDiscoveryMethods.Font = ((System.Drawing.Font)(resources.GetObject("staticDiscoveryMethods.Font")));
         this.staticDiscoveryMethods.Image = ((System.Drawing.Image)(resources.GetObject("staticDiscoveryMethods.Image")));
         this.staticDiscoveryMethods.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDiscoveryMethods.ImageAlign")));
         this.staticDiscoveryMethods.ImageIndex = ((int)(resources.GetObject("staticDiscoveryMethods.ImageIndex")));
         this.staticDiscoveryMethods.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticDiscoveryMethods.ImeMode")));
         this.staticDiscoveryMethods.Location = ((System.Drawing.Point)(resources.GetObject("staticDiscoveryMethods.Location")));
         this.staticDiscoveryMethods.Name = "staticDiscoveryMethods";
         this.staticDiscoveryMethods.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticDiscoveryMethods.RightToLeft")));
         this.staticDiscoveryMethods.Size = ((System.Drawing.Size)(resources.GetObject("staticDiscoveryMethods.Size")));
         this.staticDiscoveryMethods.TabIndex = ((int)(resources.GetObject("staticDiscoveryMethods.TabIndex")));
         this.staticDiscoveryMethods.Text = resources.GetString("staticDiscoveryMethods.Text");
         this.staticDiscoveryMethods.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDiscoveryMethods.TextAlign")));
         this.staticDiscoveryMethods.Visible = ((bool)(resources.GetObject("staticDiscoveryMethods.Visible")));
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
         // mDetails_IpAddressLabel
         // 
         this.mDetails_IpAddressLabel.AccessibleDescription = resources.GetString("mDetails_IpAddressLabel.AccessibleDescription");
         this.mDetails_IpAddressLabel.AccessibleName = resources.GetString("mDetails_IpAddressLabel.AccessibleName");
         this.mDetails_IpAddressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_IpAddressLabel.Anchor")));
         this.mDetails_IpAddressLabel.AntiAliasedText = false;
         this.mDetails_IpAddressLabel.AutoSize = ((bool)(resources.GetObject("mDetails_IpAddressLabel.AutoSize")));
         this.mDetails_IpAddressLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_IpAddressLabel.Dock")));
         this.mDetails_IpAddressLabel.Enabled = ((bool)(resources.GetObject("mDetails_IpAddressLabel.Enabled")));
         this.mDetails_IpAddressLabel.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_IpAddressLabel.Font")));
         this.mDetails_IpAddressLabel.Image = ((System.Drawing.Image)(resources.GetObject("mDetails_IpAddressLabel.Image")));
         this.mDetails_IpAddressLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_IpAddressLabel.ImageAlign")));
         this.mDetails_IpAddressLabel.ImageIndex = ((int)(resources.GetObject("mDetails_IpAddressLabel.ImageIndex")));
         this.mDetails_IpAddressLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_IpAddressLabel.ImeMode")));
         this.mDetails_IpAddressLabel.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_IpAddressLabel.Location")));
         this.mDetails_IpAddressLabel.Name = "mDetails_IpAddressLabel";
         this.mDetails_IpAddressLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_IpAddressLabel.RightToLeft")));
         this.mDetails_IpAddressLabel.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_IpAddressLabel.Size")));
         this.mDetails_IpAddressLabel.TabIndex = ((int)(resources.GetObject("mDetails_IpAddressLabel.TabIndex")));
         this.mDetails_IpAddressLabel.Text = resources.GetString("mDetails_IpAddressLabel.Text");
         this.mDetails_IpAddressLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_IpAddressLabel.TextAlign")));
         this.mDetails_IpAddressLabel.Visible = ((bool)(resources.GetObject("mDetails_IpAddressLabel.Visible")));
         // 
         // staticIPAddress
         // 
         this.staticIPAddress.AccessibleDescription = resources.GetString("staticIPAddress.AccessibleDescription");
         this.staticIPAddress.AccessibleName = resources.GetString("staticIPAddress.AccessibleName");
         this.staticIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticIPAddress.Anchor")));
         this.staticIPAddress.AutoSize = ((bool)(resources.GetObject("staticIPAddress.AutoSize")));
         this.staticIPAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticIPAddress.Dock")));
         this.staticIPAddress.Enabled = ((bool)(resources.GetObject("staticIPAddress.Enabled")));
         this.staticIPAddress.Font = ((System.Drawing.Font)(resources.GetObject("staticIPAddress.Font")));
         this.staticIPAddress.Image = ((System.Drawing.Image)(resources.GetObject("staticIPAddress.Image")));
         this.staticIPAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIPAddress.ImageAlign")));
         this.staticIPAddress.ImageIndex = ((int)(resources.GetObject("staticIPAddress.ImageIndex")));
         this.staticIPAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticIPAddress.ImeMode")));
         this.staticIPAddress.Location = ((System.Drawing.Point)(resources.GetObject("staticIPAddress.Location")));
         this.staticIPAddress.Name = "staticIPAddress";
         this.staticIPAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticIPAddress.RightToLeft")));
         this.staticIPAddress.Size = ((System.Drawing.Size)(resources.GetObject("staticIPAddress.Size")));
         this.staticIPAddress.TabIndex = ((int)(resources.GetObject("staticIPAddress.TabIndex")));
         this.staticIPAddress.Text = resources.GetString("staticIPAddress.Text");
         this.staticIPAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIPAddress.TextAlign")));
         this.staticIPAddress.Visible = ((bool)(resources.GetObject("staticIPAddress.Visible")));
         // 
         // mDetails_ModelLabel
         // 
         this.mDetails_ModelLabel.AccessibleDescription = resources.GetString("mDetails_ModelLabel.AccessibleDescription");
         this.mDetails_ModelLabel.AccessibleName = resources.GetString("mDetails_ModelLabel.AccessibleName");
         this.mDetails_ModelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_ModelLabel.Anchor")));
         this.mDetails_ModelLabel.AntiAliasedText = false;
         this.mDetails_ModelLabel.AutoSize = ((bool)(resources.GetObject("mDetails_ModelLabel.AutoSize")));
         this.mDetails_ModelLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_ModelLabel.Dock")));
         this.mDetails_ModelLabel.Enabled = ((bool)(resources.GetObject("mDetails_ModelLabel.Enabled")));
         this.mDetails_ModelLabel.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_ModelLabel.Font")));
         this.mDetails_ModelLabel.Image = ((System.Drawing.Image)(resources.GetObject("mDetails_ModelLabel.Image")));
         this.mDetails_ModelLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_ModelLabel.ImageAlign")));
         this.mDetails_ModelLabel.ImageIndex = ((int)(resources.GetObject("mDetails_ModelLabel.ImageIndex")));
         this.mDetails_ModelLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_ModelLabel.ImeMode")));
         this.mDetails_ModelLabel.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_ModelLabel.Location")));
         this.mDetails_ModelLabel.Name = "mDetails_ModelLabel";
         this.mDetails_ModelLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_ModelLabel.RightToLeft")));
         this.mDetails_ModelLabel.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_ModelLabel.Size")));
         this.mDetails_ModelLabel.TabIndex = ((int)(resources.GetObject("mDetails_ModelLabel.TabIndex")));
         this.mDetails_ModelLabel.Text = resources.GetString("mDetails_ModelLabel.Text");
         this.mDetails_ModelLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_ModelLabel.TextAlign")));
         this.mDetails_ModelLabel.Visible = ((bool)(resources.GetObject("mDetails_ModelLabel.Visible")));
         // 
         // staticModel
         // 
         this.staticModel.AccessibleDescription = resources.GetString("staticModel.AccessibleDescription");
         this.staticModel.AccessibleName = resources.GetString("staticModel.AccessibleName");
         this.staticModel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticModel.Anchor")));
         this.staticModel.AutoSize = ((bool)(resources.GetObject("staticModel.AutoSize")));
         this.staticModel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticModel.Dock")));
         this.staticModel.Enabled = ((bool)(resources.GetObject("staticModel.Enabled")));
         this.staticModel.Font = ((System.Drawing.Font)(resources.GetObject("staticModel.Font")));
         this.staticModel.Image = ((System.Drawing.Image)(resources.GetObject("staticModel.Image")));
         this.staticModel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticModel.ImageAlign")));
         this.staticModel.ImageIndex = ((int)(resources.GetObject("staticModel.ImageIndex")));
         this.staticModel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticModel.ImeMode")));
         this.staticModel.Location = ((System.Drawing.Point)(resources.GetObject("staticModel.Location")));
         this.staticModel.Name = "staticModel";
         this.staticModel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticModel.RightToLeft")));
         this.staticModel.Size = ((System.Drawing.Size)(resources.GetObject("staticModel.Size")));
         this.staticModel.TabIndex = ((int)(resources.GetObject("staticModel.TabIndex")));
         this.staticModel.Text = resources.GetString("staticModel.Text");
         this.staticModel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticModel.TextAlign")));
         this.staticModel.Visible = ((bool)(resources.GetObject("staticModel.Visible")));
         // 
         // mDetails_DeviceName
         // 
         this.mDetails_DeviceName.AccessibleDescription = resources.GetString("mDetails_DeviceName.AccessibleDescription");
         this.mDetails_DeviceName.AccessibleName = resources.GetString("mDetails_DeviceName.AccessibleName");
         this.mDetails_DeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_DeviceName.Anchor")));
         this.mDetails_DeviceName.AntiAliasedText = false;
         this.mDetails_DeviceName.AutoSize = ((bool)(resources.GetObject("mDetails_DeviceName.AutoSize")));
         this.mDetails_DeviceName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_DeviceName.Dock")));
         this.mDetails_DeviceName.Enabled = ((bool)(resources.GetObject("mDetails_DeviceName.Enabled")));
         this.mDetails_DeviceName.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_DeviceName.Font")));
         this.mDetails_DeviceName.Image = ((System.Drawing.Image)(resources.GetObject("mDetails_DeviceName.Image")));
         this.mDetails_DeviceName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_DeviceName.ImageAlign")));
         this.mDetails_DeviceName.ImageIndex = ((int)(resources.GetObject("mDetails_DeviceName.ImageIndex")));
         this.mDetails_DeviceName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_DeviceName.ImeMode")));
         this.mDetails_DeviceName.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_DeviceName.Location")));
         this.mDetails_DeviceName.Name = "mDetails_DeviceName";
         this.mDetails_DeviceName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_DeviceName.RightToLeft")));
         this.mDetails_DeviceName.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_DeviceName.Size")));
         this.mDetails_DeviceName.TabIndex = ((int)(resources.GetObject("mDetails_DeviceName.TabIndex")));
         this.mDetails_DeviceName.Text = resources.GetString("mDetails_DeviceName.Text");
         this.mDetails_DeviceName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDetails_DeviceName.TextAlign")));
         this.mDetails_DeviceName.Visible = ((bool)(resources.GetObject("mDetails_DeviceName.Visible")));
         // 
         // mEditLinkButton
         // 
         this.mEditLinkButton.AccessibleDescription = resources.GetString("mEditLinkButton.AccessibleDescription");
         this.mEditLinkButton.AccessibleName = resources.GetString("mEditLinkButton.AccessibleName");
         this.mEditLinkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mEditLinkButton.Anchor")));
         this.mEditLinkButton.AutoSize = ((bool)(resources.GetObject("mEditLinkButton.AutoSize")));
         this.mEditLinkButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mEditLinkButton.Dock")));
         this.mEditLinkButton.Enabled = ((bool)(resources.GetObject("mEditLinkButton.Enabled")));
         this.mEditLinkButton.Font = ((System.Drawing.Font)(resources.GetObject("mEditLinkButton.Font")));
         this.mEditLinkButton.Image = ((System.Drawing.Image)(resources.GetObject("mEditLinkButton.Image")));
         this.mEditLinkButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mEditLinkButton.ImageAlign")));
         this.mEditLinkButton.ImageIndex = ((int)(resources.GetObject("mEditLinkButton.ImageIndex")));
         this.mEditLinkButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mEditLinkButton.ImeMode")));
         this.mEditLinkButton.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("mEditLinkButton.LinkArea")));
         this.mEditLinkButton.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mEditLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mEditLinkButton.Location = ((System.Drawing.Point)(resources.GetObject("mEditLinkButton.Location")));
         this.mEditLinkButton.Name = "mEditLinkButton";
         this.mEditLinkButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mEditLinkButton.RightToLeft")));
         this.mEditLinkButton.Size = ((System.Drawing.Size)(resources.GetObject("mEditLinkButton.Size")));
         this.mEditLinkButton.TabIndex = ((int)(resources.GetObject("mEditLinkButton.TabIndex")));
         this.mEditLinkButton.TabStop = true;
         this.mEditLinkButton.Text = resources.GetString("mEditLinkButton.Text");
         this.mEditLinkButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mEditLinkButton.TextAlign")));
         this.mEditLinkButton.Visible = ((bool)(resources.GetObject("mEditLinkButton.Visible")));
         this.mEditLinkButton.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         // 
         // mDetails_iSCSINameLabel
         // 
         this.mDetails_iSCSINameLabel.AccessibleDescription = resources.GetString("mDetails_iSCSINameLabel.AccessibleDescription");
         this.mDetails_iSCSINameLabel.AccessibleName = resources.GetString("mDetails_iSCSINameLabel.AccessibleName");
         this.mDetails_iSCSINameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDetails_iSCSINameLabel.Anchor")));
         this.mDetails_iSCSINameLabel.AutoSize = ((bool)(resources.GetObject("mDetails_iSCSINameLabel.AutoSize")));
         this.mDetails_iSCSINameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
         this.mDetails_iSCSINameLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDetails_iSCSINameLabel.BackgroundImage")));
         this.mDetails_iSCSINameLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mDetails_iSCSINameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDetails_iSCSINameLabel.Dock")));
         this.mDetails_iSCSINameLabel.Enabled = ((bool)(resources.GetObject("mDetails_iSCSINameLabel.Enabled")));
         this.mDetails_iSCSINameLabel.Font = ((System.Drawing.Font)(resources.GetObject("mDetails_iSCSINameLabel.Font")));
         this.mDetails_iSCSINameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDetails_iSCSINameLabel.ImeMode")));
         this.mDetails_iSCSINameLabel.Location = ((System.Drawing.Point)(resources.GetObject("mDetails_iSCSINameLabel.Location")));
         this.mDetails_iSCSINameLabel.MaxLength = ((int)(resources.GetObject("mDetails_iSCSINameLabel.MaxLength")));
         this.mDetails_iSCSINameLabel.Multiline = ((bool)(resources.GetObject("mDetails_iSCSINameLabel.Multiline")));
         this.mDetails_iSCSINameLabel.Name = "mDetails_iSCSINameLabel";
         this.mDetails_iSCSINameLabel.PasswordChar = ((char)(resources.GetObject("mDetails_iSCSINameLabel.PasswordChar")));
         this.mDetails_iSCSINameLabel.ReadOnly = true;
         this.mDetails_iSCSINameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDetails_iSCSINameLabel.RightToLeft")));
         this.mDetails_iSCSINameLabel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mDetails_iSCSINameLabel.ScrollBars")));
         this.mDetails_iSCSINameLabel.Size = ((System.Drawing.Size)(resources.GetObject("mDetails_iSCSINameLabel.Size")));
         this.mDetails_iSCSINameLabel.TabIndex = ((int)(resources.GetObject("mDetails_iSCSINameLabel.TabIndex")));
         this.mDetails_iSCSINameLabel.Text = resources.GetString("mDetails_iSCSINameLabel.Text");
         this.mDetails_iSCSINameLabel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mDetails_iSCSINameLabel.TextAlign")));
         this.mDetails_iSCSINameLabel.Visible = ((bool)(resources.GetObject("mDetails_iSCSINameLabel.Visible")));
         this.mDetails_iSCSINameLabel.WordWrap = ((bool)(resources.GetObject("mDetails_iSCSINameLabel.WordWrap")));
         // 
         // iSCSIInitiators
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mDetails_iSCSINameLabel);
         this.Controls.Add(this.mEditLinkButton);
         this.Controls.Add(this.mDetails_TargetsLabel);
         this.Controls.Add(this.staticTargets);
         this.Controls.Add(this.mDetails_iSCSIAliasLabel);
         this.Controls.Add(this.staticiSCSIAlias);
         this.Controls.Add(this.mDetails_DiscoveryMethodLabel);
         this.Controls.Add(this.staticDiscoveryMethods);
         this.Controls.Add(this.staticiSCSIName);
         this.Controls.Add(this.mDetails_IpAddressLabel);
         this.Controls.Add(this.staticIPAddress);
         this.Controls.Add(this.mDetails_ModelLabel);
         this.Controls.Add(this.staticModel);
         this.Controls.Add(this.mDetails_DeviceName);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "iSCSIInitiators";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
      #endregion

      private void EditInitiator(bool bSoftware)
      {
         try
         {
            // When IP storage is disabled, a missing or software-based adapter gets an error and
            // no dialog. Hardware adapters pass this check.
            if(this.mIPStorageEnabled==false)
            {
               if (miScsiHba == null || miScsiHba.IsSoftwareBased)
               {
                  VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("iSCSIInitiators.iSCSIInitiators.VMotion"),
                     Resource.GetString("iSCSIInitiators.iSCSIInitiators.SoftWareISCSI"));
                  return;
               }
            }

            using (FormiScsiInitiatorProps formiScsiInitiatorProps = new FormiScsiInitiatorProps())
            {
               formiScsiInitiatorProps.iSCSIInitiatorEnabled = miScsiSoftwareInitEnabled;
               formiScsiInitiatorProps.iSCSIHba = miScsiHba;
               formiScsiInitiatorProps.StorageSystem = mStorageSystem;
               formiScsiInitiatorProps.Host = mHost;
               formiScsiInitiatorProps.ShowDialog(this);
               // Takes the dialog's adapter back, so later edits start from it.
               miScsiHba = formiScsiInitiatorProps.iSCSIHba;

               if (formiScsiInitiatorProps.RescanRequired)
               {
                  string strMessage = "HostConfig.iSCSIInitiators.RescanRequired";
                  string strCaption = "HostConfig.iSCSIInitiators.RescanRequiredCaption";

                  // No is the default button. Yes starts the rescan and returns, leaving the owner
                  // notification to OnRescan. No falls through to the immediate notification
                  // below.
                  if (DialogResult.Yes == VpxClientCommon.Util.Dialogs.ShowWarning(
                     Resource.GetString(strMessage), Resource.GetString(strCaption),
                     MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
                  {
                     // The wait cursor stays on until OnRescan clears it.
                     Application.UseWaitCursor = true;
                     mStorageSystem.RescanAllHba(new MethodInvocationReturnHandler(OnRescan));
                     return;
                  }
               }
            }
            
            if(ScsiConfigChangedHandler != null)
               ScsiConfigChangedHandler();
         }
         catch(Exception ex)
         {
            // Any failure, including from the dialog or the rescan call, is shown in a dialog
            // instead of escaping the click handler.
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Completion callback for RescanAllHba. It reports any error, then clears the wait cursor
      /// and notifies the owner even if the rescan failed.
      /// </summary>
      void OnRescan(MethodInvocation method)
      {
         if (method.Error != null)
            VpxClientCommon.Util.Dialogs.ShowException(method.Error);

         Application.UseWaitCursor = false;

         if(ScsiConfigChangedHandler != null)
            ScsiConfigChangedHandler();
      }

      private void mEditLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         EditInitiator(true);
      }
   }
}
