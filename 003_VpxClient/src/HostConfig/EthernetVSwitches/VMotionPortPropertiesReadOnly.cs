/*
 * A read-only WinForms panel showing a port group's network name, its VLAN ID and whether vMotion
 * is enabled for a given virtual NIC. The data constructor fills the labels once from the port
 * group spec and the vMotion system's net config, and nothing refreshes them later. Layout and
 * static captions come from the resource file in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClientCommon.Util;

using Vmomi.Host;


namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// Class to display VMotion Port properties Read Only.
   /// </summary>
   public class VMotionPortPropertiesReadOnly : System.Windows.Forms.UserControl
   {
      private System.Windows.Forms.GroupBox mTitleGroupBox;
      private System.Windows.Forms.Label mVlanId;
      private System.Windows.Forms.Label staticVLANID;
      private System.Windows.Forms.Label mNetworkLabel;
      private System.Windows.Forms.Label staticNetworkLabel;
      private System.Windows.Forms.Label staticMigrations;
   
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.Label mLabelVmotion;

      private PortGroup mPortGroup;
      private VMotionSystem mVmotionSystem;

      /// <summary> 
      /// Required default constructor.
      /// </summary>
      public VMotionPortPropertiesReadOnly()
      {
         InitializeComponent();
      }
      
      /// <summary> 
      /// Construcor to populate the PortProperties data
      /// </summary>
      public VMotionPortPropertiesReadOnly(VMotionSystem vmotionSystem, PortGroup portGroup, VirtualNic vnic)
      {
         try
         {
            // This must run first: the labels it creates are null until then.
            InitializeComponent();

            this.mVmotionSystem = vmotionSystem;
            this.mPortGroup     = portGroup;

            this.mNetworkLabel.Text = mPortGroup.Spec.Name;
            this.mVlanId.Text       = Convert.ToString(mPortGroup.Spec.VlanId);
            
            // Sentinel VLAN numbers are matched by comparing the label's text with the number's
            // string form, then replaced by the VLAN_NONE or VLAN_ALL wording.
            if (this.mVlanId.Text == Util.VLAN_NUM_NONE.ToString())
            {
               this.mVlanId.Text = Util.VLAN_NONE;
            }
            else if (this.mVlanId.Text == Util.VLAN_NUM_ALL.ToString())
            {
               this.mVlanId.Text = Util.VLAN_ALL;
            }

            ///For vnic object display
            VirtualNic sVnic = this.mVmotionSystem.GetNetConfig().SelectedVnic;

            // Enabled is shown only when the selected vnic has the same Device as the passed vnic;
            // no selected vnic counts as disabled.
            if(sVnic == null || sVnic.Device != vnic.Device)
            {
               this.mLabelVmotion.Text = VpxClient.Common.Localization.Resource.GetString(
                                                   "HostConfig.iSCSIInitiators.Disabled");
            }
            else
            {
               this.mLabelVmotion.Text = VpxClient.Common.Localization.Resource.GetString(
                                                   "EthernetVSwitches.VMotionPortPropertiesReadOnly.Enabled");
            }
         }
         catch(Exception e)
         {
            // A failure, such as a null port group or vnic, is shown in a dialog instead of
            // thrown, so the control may stay partly filled.
            Dialogs.ShowException(e);
         }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            // components stays null unless the designer adds components.
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources =
                                  new System.Resources.ResourceManager(typeof(VMotionPortPropertiesReadOnly));
         this.mTitleGroupBox = new System.Windows.Forms.GroupBox();
         this.mLabelVmotion = new System.Windows.Forms.Label();
         this.staticMigrations = new System.Windows.Forms.Label();
         this.mVlanId = new System.Windows.Forms.Label();
         this.staticVLANID = new System.Windows.Forms.Label();
         this.mNetworkLabel = new System.Windows.Forms.Label();
         this.staticNetworkLabel = new System.Windows.Forms.Label();
         this.mTitleGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mTitleGroupBox
         // 
         this.mTitleGroupBox.AccessibleDescription = resources.GetString("mTitleGroupBox.AccessibleDescription");
         this.mTitleGroupBox.AccessibleName = resources.GetString("mTitleGroupBox.AccessibleName");
         this.mTitleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTitleGroupBox.Anchor")));
         this.mTitleGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTitleGroupBox.BackgroundImage")));
         this.mTitleGroupBox.Controls.Add(this.mLabelVmotion);
         this.mTitleGroupBox.Controls.Add(this.staticMigrations);
         this.mTitleGroupBox.Controls.Add(this.mVlanId);
         this.mTitleGroupBox.Controls.Add(this.staticVLANID);
         this.mTitleGroupBox.Controls.Add(this.mNetworkLabel);
         this.mTitleGroupBox.Controls.Add(this.staticNetworkLabel);
         this.mTitleGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTitleGroupBox.Dock")));
         this.mTitleGroupBox.Enabled = ((bool)(resources.GetObject("mTitleGroupBox.Enabled")));
         this.mTitleGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("mTitleGroupBox.Font")));
         this.mTitleGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTitleGroupBox.ImeMode")));
         this.mTitleGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("mTitleGroupBox.Location")));
         this.mTitleGroupBox.Name = "mTitleGroupBox";
         this.mTitleGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTitleGroupBox.RightToLeft")));
         this.mTitleGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("mTitleGroupBox.Size")));
         this.mTitleGroupBox.TabIndex = ((int)(resources.GetObject("mTitleGroupBox.TabIndex")));
         this.mTitleGroupBox.TabStop = false;
         this.mTitleGroupBox.Text = resources.GetString("mTitleGroupBox.Text");
         this.mTitleGroupBox.Visible = ((bool)(resources.GetObject("mTitleGroupBox.Visible")));
         // 
         // mLabelVmotion
         // 
         this.mLabelVmotion.AccessibleDescription = resources.GetString("mLabelVmotion.AccessibleDescription");
         this.mLabelVmotion.AccessibleName = resources.GetString("mLabelVmotion.AccessibleName");
         this.mLabelVmotion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelVmotion.Anchor")));
         this.mLabelVmotion.AutoSize = ((bool)(resources.GetObject("mLabelVmotion.AutoSize")));
         this.mLabelVmotion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelVmotion.Dock")));
         this.mLabelVmotion.Enabled = ((bool)(resources.GetObject("mLabelVmotion.Enabled")));
         this.mLabelVmotion.Font = ((System.Drawing.Font)(resources.GetObject("mLabelVmotion.Font")));
         this.mLabelVmotion.Image = ((System.Drawing.Image)(resources.GetObject("mLabelVmotion.Image")));
         this.mLabelVmotion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelVmotion.ImageAlign")));
         this.mLabelVmotion.ImageIndex = ((int)(resources.GetObject("mLabelVmotion.ImageIndex")));
         this.mLabelVmotion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelVmotion.ImeMode")));
         this.mLabelVmotion.Location = ((System.Drawing.Point)(resources.GetObject("mLabelVmotion.Location")));
         this.mLabelVmotion.Name = "mLabelVmotion";
         this.mLabelVmotion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelVmotion.RightToLeft")));
         this.mLabelVmotion.Size = ((System.Drawing.Size)(resources.GetObject("mLabelVmotion.Size")));
         this.mLabelVmotion.TabIndex = ((int)(resources.GetObject("mLabelVmotion.TabIndex")));
         this.mLabelVmotion.Text = resources.GetString("mLabelVmotion.Text");
         this.mLabelVmotion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelVmotion.TextAlign")));
         this.mLabelVmotion.Visible = ((bool)(resources.GetObject("mLabelVmotion.Visible")));
         // 
         // staticMigrations
         // 
         this.staticMigrations.AccessibleDescription = resources.GetString("staticMigrations.AccessibleDescription");
         this.staticMigrations.AccessibleName = resources.GetString("staticMigrations.AccessibleName");
         this.staticMigrations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticMigrations.Anchor")));
         this.staticMigrations.AutoSize = ((bool)(resources.GetObject("staticMigrations.AutoSize")));
         this.staticMigrations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticMigrations.Dock")));
         this.staticMigrations.Enabled = ((bool)(resources.GetObject("staticMigrations.Enabled")));
         this.staticMigrations.Font = ((System.Drawing.Font)(resources.GetObject("staticMigrations.Font")));
         this.staticMigrations.Image = ((System.Drawing.Image)(resources.GetObject("staticMigrations.Image")));
         this.staticMigrations.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticMigrations.ImageAlign")));
         this.staticMigrations.ImageIndex = ((int)(resources.GetObject("staticMigrations.ImageIndex")));
         this.staticMigrations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticMigrations.ImeMode")));
         this.staticMigrations.Location = ((System.Drawing.Point)(resources.GetObject("staticMigrations.Location")));
         this.staticMigrations.Name = "staticMigrations";
         this.staticMigrations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticMigrations.RightToLeft")));
         this.staticMigrations.Size = ((System.Drawing.Size)(resources.GetObject("staticMigrations.Size")));
         this.staticMigrations.TabIndex = ((int)(resources.GetObject("staticMigrations.TabIndex")));
         this.staticMigrations.Text = resources.GetString("staticMigrations.Text");
         this.staticMigrations.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticMigrations.TextAlign")));
         this.staticMigrations.Visible = ((bool)(resources.GetObject("staticMigrations.Visible")));
         // 
         // mVlanId
         // 
         this.mVlanId.AccessibleDescription = resources.GetString("mVlanId.AccessibleDescription");
         this.mVlanId.AccessibleName = resources.GetString("mVlanId.AccessibleName");
         this.mVlanId.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mVlanId.Anchor")));
         this.mVlanId.AutoSize = ((bool)(resources.GetObject("mVlanId.AutoSize")));
         this.mVlanId.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mVlanId.Dock")));
         this.mVlanId.Enabled = ((bool)(resources.GetObject("mVlanId.Enabled")));
         this.mVlanId.Font = ((System.Drawing.Font)(resources.GetObject("mVlanId.Font")));
         this.mVlanId.Image = ((System.Drawing.Image)(resources.GetObject("mVlanId.Image")));
         this.mVlanId.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mVlanId.ImageAlign")));
         this.mVlanId.ImageIndex = ((int)(resources.GetObject("mVlanId.ImageIndex")));
         this.mVlanId.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mVlanId.ImeMode")));
         this.mVlanId.Location = ((System.Drawing.Point)(resources.GetObject("mVlanId.Location")));
         this.mVlanId.Name = "mVlanId";
         this.mVlanId.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mVlanId.RightToLeft")));
         this.mVlanId.Size = ((System.Drawing.Size)(resources.GetObject("mVlanId.Size")));
         this.mVlanId.TabIndex = ((int)(resources.GetObject("mVlanId.TabIndex")));
         this.mVlanId.Text = resources.GetString("mVlanId.Text");
         this.mVlanId.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mVlanId.TextAlign")));
         this.mVlanId.Visible = ((bool)(resources.GetObject("mVlanId.Visible")));
         // 
         // staticVLANID
         // 
         this.staticVLANID.AccessibleDescription = resources.GetString("staticVLANID.AccessibleDescription");
         this.staticVLANID.AccessibleName = resources.GetString("staticVLANID.AccessibleName");
         this.staticVLANID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticVLANID.Anchor")));
         this.staticVLANID.AutoSize = ((bool)(resources.GetObject("staticVLANID.AutoSize")));
         this.staticVLANID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticVLANID.Dock")));
         this.staticVLANID.Enabled = ((bool)(resources.GetObject("staticVLANID.Enabled")));
         this.staticVLANID.Font = ((System.Drawing.Font)(resources.GetObject("staticVLANID.Font")));
         this.staticVLANID.Image = ((System.Drawing.Image)(resources.GetObject("staticVLANID.Image")));
         this.staticVLANID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticVLANID.ImageAlign")));
         this.staticVLANID.ImageIndex = ((int)(resources.GetObject("staticVLANID.ImageIndex")));
         this.staticVLANID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticVLANID.ImeMode")));
         this.staticVLANID.Location = ((System.Drawing.Point)(resources.GetObject("staticVLANID.Location")));
         this.staticVLANID.Name = "staticVLANID";
         this.staticVLANID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticVLANID.RightToLeft")));
         this.staticVLANID.Size = ((System.Drawing.Size)(resources.GetObject("staticVLANID.Size")));
         this.staticVLANID.TabIndex = ((int)(resources.GetObject("staticVLANID.TabIndex")));
         this.staticVLANID.Text = resources.GetString("staticVLANID.Text");
         this.staticVLANID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticVLANID.TextAlign")));
         this.staticVLANID.Visible = ((bool)(resources.GetObject("staticVLANID.Visible")));
         // 
         // mNetworkLabel
         // 
         this.mNetworkLabel.AccessibleDescription = resources.GetString("mNetworkLabel.AccessibleDescription");
         this.mNetworkLabel.AccessibleName = resources.GetString("mNetworkLabel.AccessibleName");
         this.mNetworkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNetworkLabel.Anchor")));
         this.mNetworkLabel.AutoSize = ((bool)(resources.GetObject("mNetworkLabel.AutoSize")));
         this.mNetworkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNetworkLabel.Dock")));
         this.mNetworkLabel.Enabled = ((bool)(resources.GetObject("mNetworkLabel.Enabled")));
         this.mNetworkLabel.Font = ((System.Drawing.Font)(resources.GetObject("mNetworkLabel.Font")));
         this.mNetworkLabel.Image = ((System.Drawing.Image)(resources.GetObject("mNetworkLabel.Image")));
         this.mNetworkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNetworkLabel.ImageAlign")));
         this.mNetworkLabel.ImageIndex = ((int)(resources.GetObject("mNetworkLabel.ImageIndex")));
         this.mNetworkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNetworkLabel.ImeMode")));
         this.mNetworkLabel.Location = ((System.Drawing.Point)(resources.GetObject("mNetworkLabel.Location")));
         this.mNetworkLabel.Name = "mNetworkLabel";
         this.mNetworkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNetworkLabel.RightToLeft")));
         this.mNetworkLabel.Size = ((System.Drawing.Size)(resources.GetObject("mNetworkLabel.Size")));
         this.mNetworkLabel.TabIndex = ((int)(resources.GetObject("mNetworkLabel.TabIndex")));
         this.mNetworkLabel.Text = resources.GetString("mNetworkLabel.Text");
         this.mNetworkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNetworkLabel.TextAlign")));
         this.mNetworkLabel.Visible = ((bool)(resources.GetObject("mNetworkLabel.Visible")));
         // 
         // staticNetworkLabel
         // 
         this.staticNetworkLabel.AccessibleDescription = resources.GetString("staticNetworkLabel.AccessibleDescription");
         this.staticNetworkLabel.AccessibleName = resources.GetString("staticNetworkLabel.AccessibleName");
         this.staticNetworkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticNetworkLabel.Anchor")));
         this.staticNetworkLabel.AutoSize = ((bool)(resources.GetObject("staticNetworkLabel.AutoSize")));
         this.staticNetworkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticNetworkLabel.Dock")));
         this.staticNetworkLabel.Enabled = ((bool)(resources.GetObject("staticNetworkLabel.Enabled")));
         this.staticNetworkLabel.Font = ((System.Drawing.Font)(resources.GetObject("staticNetworkLabel.Font")));
         this.staticNetworkLabel.Image = ((System.Drawing.Image)(resources.GetObject("staticNetworkLabel.Image")));
         this.staticNetworkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticNetworkLabel.ImageAlign")));
         this.staticNetworkLabel.ImageIndex = ((int)(resources.GetObject("staticNetworkLabel.ImageIndex")));
         this.staticNetworkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticNetworkLabel.ImeMode")));
         this.staticNetworkLabel.Location = ((System.Drawing.Point)(resources.GetObject("staticNetworkLabel.Location")));
         this.staticNetworkLabel.Name = "staticNetworkLabel";
         this.staticNetworkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticNetworkLabel.RightToLeft")));
         this.staticNetworkLabel.Size = ((System.Drawing.Size)(resources.GetObject("staticNetworkLabel.Size")));
         this.staticNetworkLabel.TabIndex = ((int)(resources.GetObject("staticNetworkLabel.TabIndex")));
         this.staticNetworkLabel.Text = resources.GetString("staticNetworkLabel.Text");
         this.staticNetworkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticNetworkLabel.TextAlign")));
         this.staticNetworkLabel.Visible = ((bool)(resources.GetObject("staticNetworkLabel.Visible")));
         // 
         // VMotionPortPropertiesReadOnly
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mTitleGroupBox);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "VMotionPortPropertiesReadOnly";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.mTitleGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
