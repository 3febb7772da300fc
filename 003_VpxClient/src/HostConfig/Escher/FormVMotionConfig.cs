/*
 * Dialog that edits a host's vMotion network settings: whether a virtual NIC is selected for
 * vMotion, which port group it sits on, its IP address and the host's default gateway. Init gets
 * the host's vMotion and network systems from its config manager, fills the controls from their
 * current configuration, and only then hooks the change handlers, so loading values marks nothing
 * dirty. The handlers set three dirty flags. ValidateForm requires the fields while the checkbox
 * is on, and ApplyChanges reads the flags to choose between adding and selecting a new vnic,
 * updating the IP, updating the gateway or deselecting the vnic.
 */
namespace VpxClient.HostConfig.Escher
{
   using System;
   using System.Collections;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using VpxClient.Common.Util;

   using VirtualInfrastructure;
   using Vmomi.Host;
   using Vmomi;
   using VmomiSupport;
   using EvteTo.CustomControls;
   using VpxClientCommon.Util;

   using ArrayList = System.Collections.ArrayList;
   using Resource = VpxClient.Common.Localization.Resource;
   using Globals = VpxClient.Common.Globals;

   public class FormVMotionConfig : FormPropertiesBase
   {
      private System.Windows.Forms.Label staticSubnetMask;
      private EvteTo.CustomControls.IPAddressEdit mIPAddressEdit;
      private System.Windows.Forms.Label staticIPAddress;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private System.Windows.Forms.CheckBox mCheckboxEnabled;
      private System.ComponentModel.Container components = null;
      private HostSystem mHostSystem;
      private System.Windows.Forms.GroupBox mIPGroupBox;
      private System.Windows.Forms.GroupBox mVnicGroupBox;
      private VMotionSystem mVmotionSystem;
      private NetworkSystem mNetworkSystem;
      private VMotionSystem.NetConfig mNetConfig;
      private IpConfig mIpConfig;
      private EvteTo.CustomControls.IPAddressEdit mGatewayEdit;
      private System.Windows.Forms.ComboBox mPortGroups;
      /// <summary>
      /// Set only by the gateway edit's change handler; ApplyChanges then pushes a new default
      /// gateway.
      /// </summary>
      private bool mGatewayDirty = false;
      /// <summary>
      /// Set by the IP edit's change handler; ApplyChanges uses it only when mDirty is false.
      /// </summary>
      private bool mIPDirty = false;
      /// <summary>
      /// Set by toggling the checkbox or changing the port group; it leads ApplyChanges to add a
      /// new vnic or to deselect the current one.
      /// </summary>
      private bool mDirty = false;

      public FormVMotionConfig()
      {
         InitializeComponent();
         mHelpID = 1185;
      }

      /// <summary>
      /// Returns false after showing the exception if any step throws, including a failure inside
      /// PopulateUI outside its own catch.
      /// </summary>
      public bool Init(HostSystem host)
      {
         bool bRetVal = true;

         try
         {
            mHostSystem = host;

            ConfigManager moConfigManager = host.GetConfigManager();
            mVmotionSystem = moConfigManager.VmotionSystem;
            mNetworkSystem = moConfigManager.NetworkSystem;

            // Must run before the handlers below are attached, or setting the initial selection
            // and addresses would raise change events and mark the form dirty.
            PopulateUI();

            mCheckboxEnabled.CheckedChanged +=
                  new EventHandler(mCheckboxEnabled_CheckedChanged);

            mPortGroups.SelectedIndexChanged +=
                  new EventHandler(mPortGroups_SelectedIndexChanged);

            mIPAddressEdit.IpAddressChanged +=
                  new EventHandler(mIPAddressEdit_IPAddressChanged);

            mGatewayEdit.IpAddressChanged +=
                  new EventHandler(mGatewayEdit_IPAddressChanged);

            EnableControls();
         }
         catch (Exception excep)
         {
            bRetVal = false;

            Dialogs.ShowException(excep);
         }
         return bRetVal;
      }

      public void PopulateUI()
      {
         mNetConfig = mVmotionSystem.GetNetConfig();
         mIpConfig = mVmotionSystem.GetIpConfig();
         IpRouteConfig moIpRouteConfig = mNetworkSystem.GetIpRouteConfig();

         // The checkbox starts checked only when a vnic is already selected with a non-empty key;
         // a null config, null vnic or empty key leaves it unchecked.
         mCheckboxEnabled.Checked = (null != mNetConfig) &&
                                    (null != mNetConfig.SelectedVnic) &&
                                    (null != mNetConfig.SelectedVnic.Key) &&
                                    ("" != mNetConfig.SelectedVnic.Key);

         HostSystemNode computeResource =
               (HostSystemNode) Globals.Vmomi.Service.Inventory.GetNode(mHostSystem);

         try
         {
            NetworkInfo moNetworkInfo = mNetworkSystem.GetNetworkInfo();

            // Errors while listing port groups are caught here, so the current vnic's address and
            // the gateway below are still shown.
            for (int i=0; i<moNetworkInfo.Portgroup.Count; i++)
            {
               //Enumerate all networks which have a physical uplink.
               PhysicalNicArray moPNArray = moNetworkInfo.Portgroup[i].Vswitch.Pnic;
               // A port group is listed only if its vswitch has at least one physical NIC; one on
               // a vswitch with zero uplinks is left out.
               if (moPNArray.Count > 0)
               {
                  mPortGroups.Items.Add(moNetworkInfo.Portgroup[i].Spec.Name);
               }
            }

            if (0 < mPortGroups.Items.Count)
            {
               mPortGroups.SelectedIndex = 0;
            }
         }
         catch (Exception excep)
         {
            Dialogs.ShowException(excep);
         }

         if (null != mNetConfig &&
             null != mNetConfig.SelectedVnic )
         {
            string  lPortGroup = mNetConfig.SelectedVnic.Portgroup;
            // Replaces the first-item default above with the port group the current vnic uses.
            mPortGroups.SelectedItem = lPortGroup;

            mIPAddressEdit.AddressString =
                  mNetConfig.SelectedVnic.Spec.Ip.IpAddress;
         }

         if ( null != moIpRouteConfig &&
              null != moIpRouteConfig.DefaultGateway )
         {
            mGatewayEdit.AddressString = moIpRouteConfig.DefaultGateway;
         }
      }

      protected override bool ValidateForm()
      {
         // Checks run only while vMotion is enabled. The first empty field among port group, IP
         // and gateway shows its error and stops validation.
         if (mCheckboxEnabled.Checked)
         {
            mPortGroups.Text = mPortGroups.Text.Trim();
            if (0 == mPortGroups.Text.Length)
            {
               Dialogs.ShowError(Resource.GetString("HostConfig.Escher.FormVMotionConfigPortError"),
                              Text);
               return false;
            }

            if (0 == mIPAddressEdit.AddressString.Length)
            {
               Dialogs.ShowError(Resource.GetString("HostConfig.Escher.FormVMotionConfigIPError"),
                              Text);
               return false;
            }

            if (0 == mGatewayEdit.AddressString.Length)
            {
               Dialogs.ShowError(Resource.GetString("HostConfig.Escher.FormVMotionConfigGetewayError"),
                              Text);
               return false;
            }
         }
         return true;
      }

      protected override void ApplyChanges()
      {
         this.Cursor = Cursors.WaitCursor;

         try
         {
            // mDirty wins over mIPDirty. A toggle or port group change creates a fresh vnic on the
            // chosen port group with the edited IP and selects it for vMotion, while an IP-only
            // edit updates the existing IpConfig in place.
            if (mCheckboxEnabled.Checked)
            {
               if (mDirty)
               {
                  VirtualNic.Specification nicSpec = VirtualNic.Specification.NewInstance();
                  nicSpec.Ip = new IpConfig();
                  nicSpec.Ip.IpAddress = mIPAddressEdit.AddressString;

                  String vnicKey = mNetworkSystem.AddVirtualNic(mPortGroups.Text, nicSpec);

                  mVmotionSystem.SelectVnic(vnicKey);
               }
               else if (mIPDirty)
               {
                  mIpConfig.IpAddress = mIPAddressEdit.AddressString;
                  mVmotionSystem.UpdateIpConfig(mIpConfig);
               }

               // The gateway is applied independently of the vnic branch, so a gateway-only edit
               // still reaches the host.
               if (mGatewayDirty)
               {
                  IpRouteConfig moIpRouteConfig = IpRouteConfig.NewInstance();
                  moIpRouteConfig.DefaultGateway = mGatewayEdit.AddressString;
                  mNetworkSystem.UpdateIpRouteConfig(moIpRouteConfig);
               }
            }
            else if (mDirty)
            {
               mVmotionSystem.DeselectVnic();
            }

            // Reached only if every host call above succeeded; an exception skips it.
            base.ApplyChanges();
         }
         catch (Exception excep)
         {
            Dialogs.ShowException(excep);
         }

         // Sits after the catch so the wait cursor is restored on failure as well.
         this.Cursor = Cursors.Default;
      }

      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormVMotionConfig));
         this.mIPGroupBox = new System.Windows.Forms.GroupBox();
         this.mGatewayEdit = new EvteTo.CustomControls.IPAddressEdit();
         this.staticSubnetMask = new System.Windows.Forms.Label();
         this.mIPAddressEdit = new EvteTo.CustomControls.IPAddressEdit();
         this.staticIPAddress = new System.Windows.Forms.Label();
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.mCheckboxEnabled = new System.Windows.Forms.CheckBox();
         this.mVnicGroupBox = new System.Windows.Forms.GroupBox();
         this.mPortGroups = new System.Windows.Forms.ComboBox();
         this.mIPGroupBox.SuspendLayout();
         this.panelEx1.SuspendLayout();
         this.mVnicGroupBox.SuspendLayout();
         this.SuspendLayout();
         //
         // mIPGroupBox
         //
         this.mIPGroupBox.AccessibleDescription = resources.GetString("mIPGroupBox.AccessibleDescription");
         this.mIPGroupBox.AccessibleName = resources.GetString("mIPGroupBox.AccessibleName");
         this.mIPGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mIPGroupBox.Anchor")));
         this.mIPGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mIPGroupBox.BackgroundImage")));
         this.mIPGroupBox.Controls.Add(this.mGatewayEdit);
         this.mIPGroupBox.Controls.Add(this.staticSubnetMask);
         this.mIPGroupBox.Controls.Add(this.mIPAddressEdit);
         this.mIPGroupBox.Controls.Add(this.staticIPAddress);
         this.mIPGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mIPGroupBox.Dock")));
         this.mIPGroupBox.Enabled = ((bool)(resources.GetObject("mIPGroupBox.Enabled")));
         this.mIPGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("mIPGroupBox.Font")));
         this.mIPGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mIPGroupBox.ImeMode")));
         this.mIPGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("mIPGroupBox.Location")));
         this.mIPGroupBox.Name = "mIPGroupBox";
         this.mIPGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mIPGroupBox.RightToLeft")));
         this.mIPGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("mIPGroupBox.Size")));
         this.mIPGroupBox.TabIndex = ((int)(resources.GetObject("mIPGroupBox.TabIndex")));
         this.mIPGroupBox.TabStop = false;
         this.mIPGroupBox.Text = resources.GetString("mIPGroupBox.Text");
         this.mIPGroupBox.Visible = ((bool)(resources.GetObject("mIPGroupBox.Visible")));
         //
         // mGatewayEdit
         //
         this.mGatewayEdit.AccessibleDescription = resources.GetString("mGatewayEdit.AccessibleDescription");
         this.mGatewayEdit.AccessibleName = resources.GetString("mGatewayEdit.AccessibleName");
         this.mGatewayEdit.Address = ((long)(0));
         this.mGatewayEdit.AddressString = "";
         this.mGatewayEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGatewayEdit.Anchor")));
         this.mGatewayEdit.AutoScroll = ((bool)(resources.GetObject("mGatewayEdit.AutoScroll")));
         this.mGatewayEdit.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mGatewayEdit.AutoScrollMargin")));
         this.mGatewayEdit.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mGatewayEdit.AutoScrollMinSize")));
         this.mGatewayEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGatewayEdit.BackgroundImage")));
         this.mGatewayEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGatewayEdit.Dock")));
         this.mGatewayEdit.Enabled = ((bool)(resources.GetObject("mGatewayEdit.Enabled")));
         this.mGatewayEdit.Font = ((System.Drawing.Font)(resources.GetObject("mGatewayEdit.Font")));
         this.mGatewayEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGatewayEdit.ImeMode")));
         this.mGatewayEdit.Location = ((System.Drawing.Point)(resources.GetObject("mGatewayEdit.Location")));
         this.mGatewayEdit.Name = "mGatewayEdit";
         this.mGatewayEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGatewayEdit.RightToLeft")));
         this.mGatewayEdit.Size = ((System.Drawing.Size)(resources.GetObject("mGatewayEdit.Size")));
         this.mGatewayEdit.TabIndex = ((int)(resources.GetObject("mGatewayEdit.TabIndex")));
         this.mGatewayEdit.Visible = ((bool)(resources.GetObject("mGatewayEdit.Visible")));
         //
         // staticSubnetMask
         //
         this.staticSubnetMask.AccessibleDescription = resources.GetString("staticSubnetMask.AccessibleDescription");
         this.staticSubnetMask.AccessibleName = resources.GetString("staticSubnetMask.AccessibleName");
         this.staticSubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticSubnetMask.Anchor")));
         this.staticSubnetMask.AutoSize = ((bool)(resources.GetObject("staticSubnetMask.AutoSize")));
         this.staticSubnetMask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticSubnetMask.Dock")));
         this.staticSubnetMask.Enabled = ((bool)(resources.GetObject("staticSubnetMask.Enabled")));
         this.staticSubnetMask.Font = ((System.Drawing.Font)(resources.GetObject("staticSubnetMask.Font")));
         this.staticSubnetMask.Image = ((System.Drawing.Image)(resources.GetObject("staticSubnetMask.Image")));
         this.staticSubnetMask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSubnetMask.ImageAlign")));
         this.staticSubnetMask.ImageIndex = ((int)(resources.GetObject("staticSubnetMask.ImageIndex")));
         this.staticSubnetMask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticSubnetMask.ImeMode")));
         this.staticSubnetMask.Location = ((System.Drawing.Point)(resources.GetObject("staticSubnetMask.Location")));
         this.staticSubnetMask.Name = "staticSubnetMask";
         this.staticSubnetMask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticSubnetMask.RightToLeft")));
         this.staticSubnetMask.Size = ((System.Drawing.Size)(resources.GetObject("staticSubnetMask.Size")));
         this.staticSubnetMask.TabIndex = ((int)(resources.GetObject("staticSubnetMask.TabIndex")));
         this.staticSubnetMask.Text = resources.GetString("staticSubnetMask.Text");
         this.staticSubnetMask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticSubnetMask.TextAlign")));
         this.staticSubnetMask.Visible = ((bool)(resources.GetObject("staticSubnetMask.Visible")));
         //
         // mIPAddressEdit
         //
         this.mIPAddressEdit.AccessibleDescription = resources.GetString("mIPAddressEdit.AccessibleDescription");
         this.mIPAddressEdit.AccessibleName = resources.GetString("mIPAddressEdit.AccessibleName");
         this.mIPAddressEdit.Address = ((long)(0));
         this.mIPAddressEdit.AddressString = "";
         this.mIPAddressEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mIPAddressEdit.Anchor")));
         this.mIPAddressEdit.AutoScroll = ((bool)(resources.GetObject("mIPAddressEdit.AutoScroll")));
         this.mIPAddressEdit.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mIPAddressEdit.AutoScrollMargin")));
         this.mIPAddressEdit.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mIPAddressEdit.AutoScrollMinSize")));
         this.mIPAddressEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mIPAddressEdit.BackgroundImage")));
         this.mIPAddressEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mIPAddressEdit.Dock")));
         this.mIPAddressEdit.Enabled = ((bool)(resources.GetObject("mIPAddressEdit.Enabled")));
         this.mIPAddressEdit.Font = ((System.Drawing.Font)(resources.GetObject("mIPAddressEdit.Font")));
         this.mIPAddressEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mIPAddressEdit.ImeMode")));
         this.mIPAddressEdit.Location = ((System.Drawing.Point)(resources.GetObject("mIPAddressEdit.Location")));
         this.mIPAddressEdit.Name = "mIPAddressEdit";
         this.mIPAddressEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mIPAddressEdit.RightToLeft")));
         this.mIPAddressEdit.Size = ((System.Drawing.Size)(resources.GetObject("mIPAddressEdit.Size")));
         this.mIPAddressEdit.TabIndex = ((int)(resources.GetObject("mIPAddressEdit.TabIndex")));
         this.mIPAddressEdit.Visible = ((bool)(resources.GetObject("mIPAddressEdit.Visible")));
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
         // panelEx1
         //
         this.panelEx1.AccessibleDescription = resources.GetString("panelEx1.AccessibleDescription");
         this.panelEx1.AccessibleName = resources.GetString("panelEx1.AccessibleName");
         this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEx1.Anchor")));
         this.panelEx1.AutoScroll = ((bool)(resources.GetObject("panelEx1.AutoScroll")));
         this.panelEx1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMargin")));
         this.panelEx1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMinSize")));
         this.panelEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.BackgroundImage")));
         this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.panelEx1.Controls.Add(this.mCheckboxEnabled);
         this.panelEx1.Controls.Add(this.mVnicGroupBox);
         this.panelEx1.Controls.Add(this.mIPGroupBox);
         this.panelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEx1.Dock")));
         this.panelEx1.Enabled = ((bool)(resources.GetObject("panelEx1.Enabled")));
         this.panelEx1.Font = ((System.Drawing.Font)(resources.GetObject("panelEx1.Font")));
         this.panelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEx1.ImeMode")));
         this.panelEx1.Location = ((System.Drawing.Point)(resources.GetObject("panelEx1.Location")));
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEx1.RightToLeft")));
         this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
         this.panelEx1.Size = ((System.Drawing.Size)(resources.GetObject("panelEx1.Size")));
         this.panelEx1.TabIndex = ((int)(resources.GetObject("panelEx1.TabIndex")));
         this.panelEx1.Text = resources.GetString("panelEx1.Text");
         this.panelEx1.Visible = ((bool)(resources.GetObject("panelEx1.Visible")));
         //
         // mCheckboxEnabled
         //
         this.mCheckboxEnabled.AccessibleDescription = resources.GetString("mCheckboxEnabled.AccessibleDescription");
         this.mCheckboxEnabled.AccessibleName = resources.GetString("mCheckboxEnabled.AccessibleName");
         this.mCheckboxEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckboxEnabled.Anchor")));
         this.mCheckboxEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckboxEnabled.Appearance")));
         this.mCheckboxEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckboxEnabled.BackgroundImage")));
         this.mCheckboxEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxEnabled.CheckAlign")));
         this.mCheckboxEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckboxEnabled.Dock")));
         this.mCheckboxEnabled.Enabled = ((bool)(resources.GetObject("mCheckboxEnabled.Enabled")));
         this.mCheckboxEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckboxEnabled.FlatStyle")));
         this.mCheckboxEnabled.Font = ((System.Drawing.Font)(resources.GetObject("mCheckboxEnabled.Font")));
         this.mCheckboxEnabled.Image = ((System.Drawing.Image)(resources.GetObject("mCheckboxEnabled.Image")));
         this.mCheckboxEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxEnabled.ImageAlign")));
         this.mCheckboxEnabled.ImageIndex = ((int)(resources.GetObject("mCheckboxEnabled.ImageIndex")));
         this.mCheckboxEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckboxEnabled.ImeMode")));
         this.mCheckboxEnabled.Location = ((System.Drawing.Point)(resources.GetObject("mCheckboxEnabled.Location")));
         this.mCheckboxEnabled.Name = "mCheckboxEnabled";
         this.mCheckboxEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckboxEnabled.RightToLeft")));
         this.mCheckboxEnabled.Size = ((System.Drawing.Size)(resources.GetObject("mCheckboxEnabled.Size")));
         this.mCheckboxEnabled.TabIndex = ((int)(resources.GetObject("mCheckboxEnabled.TabIndex")));
         this.mCheckboxEnabled.Text = resources.GetString("mCheckboxEnabled.Text");
         this.mCheckboxEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxEnabled.TextAlign")));
         this.mCheckboxEnabled.Visible = ((bool)(resources.GetObject("mCheckboxEnabled.Visible")));
         //
         // mVnicGroupBox
         //
         this.mVnicGroupBox.AccessibleDescription = resources.GetString("mVnicGroupBox.AccessibleDescription");
         this.mVnicGroupBox.AccessibleName = resources.GetString("mVnicGroupBox.AccessibleName");
         this.mVnicGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mVnicGroupBox.Anchor")));
         this.mVnicGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mVnicGroupBox.BackgroundImage")));
         this.mVnicGroupBox.Controls.Add(this.mPortGroups);
         this.mVnicGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mVnicGroupBox.Dock")));
         this.mVnicGroupBox.Enabled = ((bool)(resources.GetObject("mVnicGroupBox.Enabled")));
         this.mVnicGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("mVnicGroupBox.Font")));
         this.mVnicGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mVnicGroupBox.ImeMode")));
         this.mVnicGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("mVnicGroupBox.Location")));
         this.mVnicGroupBox.Name = "mVnicGroupBox";
         this.mVnicGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mVnicGroupBox.RightToLeft")));
         this.mVnicGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("mVnicGroupBox.Size")));
         this.mVnicGroupBox.TabIndex = ((int)(resources.GetObject("mVnicGroupBox.TabIndex")));
         this.mVnicGroupBox.TabStop = false;
         this.mVnicGroupBox.Text = resources.GetString("mVnicGroupBox.Text");
         this.mVnicGroupBox.Visible = ((bool)(resources.GetObject("mVnicGroupBox.Visible")));
         //
         // mPortGroups
         //
         this.mPortGroups.AccessibleDescription = resources.GetString("mPortGroups.AccessibleDescription");
         this.mPortGroups.AccessibleName = resources.GetString("mPortGroups.AccessibleName");
         this.mPortGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPortGroups.Anchor")));
         this.mPortGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mPortGroups.BackgroundImage")));
         this.mPortGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPortGroups.Dock")));
         this.mPortGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mPortGroups.Enabled = ((bool)(resources.GetObject("mPortGroups.Enabled")));
         this.mPortGroups.Font = ((System.Drawing.Font)(resources.GetObject("mPortGroups.Font")));
         this.mPortGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPortGroups.ImeMode")));
         this.mPortGroups.IntegralHeight = ((bool)(resources.GetObject("mPortGroups.IntegralHeight")));
         this.mPortGroups.ItemHeight = ((int)(resources.GetObject("mPortGroups.ItemHeight")));
         this.mPortGroups.Location = ((System.Drawing.Point)(resources.GetObject("mPortGroups.Location")));
         this.mPortGroups.MaxDropDownItems = ((int)(resources.GetObject("mPortGroups.MaxDropDownItems")));
         this.mPortGroups.MaxLength = ((int)(resources.GetObject("mPortGroups.MaxLength")));
         this.mPortGroups.Name = "mPortGroups";
         this.mPortGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPortGroups.RightToLeft")));
         this.mPortGroups.Size = ((System.Drawing.Size)(resources.GetObject("mPortGroups.Size")));
         this.mPortGroups.TabIndex = ((int)(resources.GetObject("mPortGroups.TabIndex")));
         this.mPortGroups.Text = resources.GetString("mPortGroups.Text");
         this.mPortGroups.Visible = ((bool)(resources.GetObject("mPortGroups.Visible")));
         //
         // FormVMotionConfig
         //
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.panelEx1);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "FormVMotionConfig";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.Controls.SetChildIndex(this.panelEx1, 0);
         this.mIPGroupBox.ResumeLayout(false);
         this.panelEx1.ResumeLayout(false);
         this.mVnicGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      private void mCheckboxEnabled_CheckedChanged(object sender, System.EventArgs e)
      {
         // Toggling also marks the form dirty. Turning the checkbox off and back on still counts
         // as a change, so ApplyChanges would add and select a new vnic.
         EnableControls();

         mDirty = true;
      }

      /// <summary>
      /// Every input and label follows the checkbox, so nothing can be edited while vMotion is
      /// disabled.
      /// </summary>
      private void EnableControls()
      {
         this.staticSubnetMask.Enabled = mCheckboxEnabled.Checked;
         this.staticIPAddress.Enabled  = mCheckboxEnabled.Checked;
         this.mIPGroupBox.Enabled      = mCheckboxEnabled.Checked;
         this.mVnicGroupBox.Enabled    = mCheckboxEnabled.Checked;
         this.mPortGroups.Enabled      = mCheckboxEnabled.Checked;
         this.mIPAddressEdit.Enabled   = mCheckboxEnabled.Checked;
         this.mGatewayEdit.Enabled     = mCheckboxEnabled.Checked;
      }

      private void mGatewayEdit_IPAddressChanged(object sender, System.EventArgs e)
      {
         mGatewayDirty = true;
      }

      private void mIPAddressEdit_IPAddressChanged(object sender, System.EventArgs e)
      {
         mIPDirty = true;
      }

      private void mPortGroups_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // Shares mDirty with the checkbox, so picking another port group makes ApplyChanges
         // create a new vnic rather than update the IP.
         mDirty = true;
      }
   }
}
