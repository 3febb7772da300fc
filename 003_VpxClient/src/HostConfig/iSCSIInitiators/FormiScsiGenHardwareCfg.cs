/*
 * A dialog that shows and edits an iSCSI hardware adapter's name, alias and IP settings. Assigning
 * iSCSIHba stores the adapter, copies its name, alias and five IP values into the boxes, and
 * enables only the IP boxes whose capability flag says that value is settable. ValidateForm stops
 * at the first problem it finds: a blank name when an adapter is set, or an invalid address in an
 * enabled IP box. IPProperties builds a new properties object from the boxes, filling only the
 * settable fields and keeping the adapter's MAC. SetIPEnabled and MakeIPProps both read the stored
 * adapter, so iSCSIHba must be assigned before IPProperties is read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   /// <summary>
   /// FormiScsiHardwareCfg contains properties for iSCSI hardware adapters.
   /// </summary>
   public class FormiScsiGenHardwareCfg : VpxClient.Common.Util.FormPropertiesBase
   {
      private EvteTo.CustomControls.PanelEx panelEx1;
      private System.Windows.Forms.GroupBox mPropertiesGroup;
      private System.Windows.Forms.TextBox miScsiAlias;
      private EvteTo.CustomControls.ValidatingTextBox miScsiName;
      private System.Windows.Forms.Label staticiScsiAlias;
      private System.Windows.Forms.Label staticiScsiName;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label staticIPSettingsHeader;
      private System.Windows.Forms.Label staticIPAddress;
      private System.Windows.Forms.Label staticSubnetMask;
      private System.Windows.Forms.Label staticDefaultGateway;
      private EvteTo.CustomControls.IPAddressEdit mIPAddress;
      private EvteTo.CustomControls.IPAddressEdit mSubnetMask;
      private EvteTo.CustomControls.IPAddressEdit mDefaultGateway;
      private EvteTo.CustomControls.IPAddressEdit mDNSServer2;
      private EvteTo.CustomControls.IPAddressEdit mDNSServer1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label staticPreferredDNSServer;
      /// <summary>
      /// Assigned only through iSCSIHba. ValidateForm tests it for null before the name check, but
      /// MakeIPProps reads it directly.
      /// </summary>
      private Vmomi.Host.InternetScsiHba miScsiHba=null;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Builds the controls first so the lost-focus handlers below can be attached to existing
      /// boxes, then applies the shared dialog display settings and the help id.
      /// </summary>
      public FormiScsiGenHardwareCfg()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Strip off leading and trailing spaces when the user is done editing.
         miScsiAlias.LostFocus += new System.EventHandler(this.TextScsiField_LostFocus);
         // The alias and name boxes share one handler, which trims whichever box raised the event.
         miScsiName.LostFocus += new System.EventHandler(this.TextScsiField_LostFocus);

         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         mHelpID = 1168;
      }

      private void TextScsiField_LostFocus(object sender, EventArgs e)
      {
         // For a sender that is not a TextBox, the "as" cast gives null and the handler does
         // nothing.
         TextBox text = sender as TextBox;
         if (null != text)
         {
            // Writing the text back makes the trimmed value visible, for example "  host1 "
            // becomes "host1".
            text.Text = text.Text.Trim();
         }
      }
      /// <summary>
      /// Ensures that form is ready to be closed.
      /// </summary>
      protected override bool ValidateForm()
      {
         // Checks run in a fixed order and return at the first failure, so the user gets one
         // message with focus on the box to correct.
         if (null != miScsiHba)
         {
            // The name is trimmed before its length is tested, so a name of only spaces counts as
            // empty.
            if (0 == miScsiName.Text.Trim().Length)
            {
               VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SpecifyName"));
               miScsiName.Focus();
               return false;
            }
         }

         // The address is tested on every box, but a failed test matters only when that box is
         // enabled.
         if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mIPAddress.AddressString) && mIPAddress.Enabled)
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SpecifyIP"));
            mIPAddress.Focus();
            return false;
         }
         if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mSubnetMask.AddressString) && mSubnetMask.Enabled)
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SpecifySubnet"));
            mSubnetMask.Focus();
            return false;
         }
         if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mDefaultGateway.AddressString) && mDefaultGateway.Enabled)
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SpecifyGateway"));
            mDefaultGateway.Focus();
            return false;
         }
         // DNS entries are checked only when their boxes are enabled, so a field the adapter
         // cannot set never blocks saving. The address, mask and gateway checks above likewise
         // skip boxes that are disabled.
         if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mDNSServer1.AddressString) && mDNSServer1.Enabled)
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SpecifyDNS1"));
            mDNSServer1.Focus();
            return false;
         }
         if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mDNSServer2.AddressString) && mDNSServer2.Enabled)
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("HostConfig.iSCSIInitiators.SpecifyDNS2"));
            mDNSServer2.Focus();
            return false;
         }

         // Reached when every check passed, including the case where no adapter was set and every
         // IP box is enabled but valid.
         return true;
      }

      /// <summary>
      /// Returns trimmed text, unlike ScsiName, which returns the raw box text. Both setters store
      /// the value unchanged.
      /// </summary>
      public string iScsiName
      {
         get { return miScsiName.Text.Trim(); }
         set { miScsiName.Text = value; }
      }

      public string iScsiAlias
      {
         get { return miScsiAlias.Text.Trim(); }
         set { miScsiAlias.Text = value; }
    }

      /// <summary>
      /// IscsiHba is for setting only
      /// </summary>
      public Vmomi.Host.InternetScsiHba iSCSIHba
      {
         // Assigning refills every box and resets their enabled states. Assigning null stores null
         // and leaves the boxes as they are.
         set { 
            miScsiHba = value;
            InitializeForm();
         }
      }

      /// <summary>
      /// Get the IP configuration settings for the form.
      /// </summary>
      public Vmomi.Host.InternetScsiHba.IPProperties IPProperties
      {
         // Each read builds a new object from the current box contents.
         get { return MakeIPProps();}
      }

      /// <summary>
      /// Initialize the form
      /// </summary>
      private void InitializeForm()
      {
         if (null != miScsiHba)
         {
            // Enable/disable the IP entry boxes depending on what
            // settings are available.
            Vmomi.Host.InternetScsiHba.IPCapabilities iPCapabilities = miScsiHba.IpCapabilities;

            // All values are copied regardless of capability, so a disabled box still shows the
            // adapter's current value.
            miScsiName.Text = miScsiHba.IScsiName;
            miScsiAlias.Text = miScsiHba.IScsiAlias;

            mIPAddress.AddressString = miScsiHba.IpProperties.Address;
            mSubnetMask.AddressString = miScsiHba.IpProperties.SubnetMask;
            mDefaultGateway.AddressString = miScsiHba.IpProperties.DefaultGateway;
            mDNSServer1.AddressString = miScsiHba.IpProperties.PrimaryDnsServerAddress;
            mDNSServer2.AddressString = miScsiHba.IpProperties.AlternateDnsServerAddress;

            // Runs after the boxes are filled, and the same flags later decide what ValidateForm
            // checks and what MakeIPProps copies.
            SetIPEnabled();
          }
      }

      /// <summary>
      /// Generate an object with the current IP Properties to
      /// return the web server.
      /// </summary>
      private Vmomi.Host.InternetScsiHba.IPProperties MakeIPProps()
      {
         Vmomi.Host.InternetScsiHba.IPCapabilities caps = miScsiHba.IpCapabilities;
         // Fields whose capability flag is false are never assigned on this new object.
         Vmomi.Host.InternetScsiHba.IPProperties props = new Vmomi.Host.InternetScsiHba.IPProperties();

         // retain the current mac address in case someone changes a setting.
         props.Mac = miScsiHba.IpProperties.Mac;

         // For example, if only the address and subnet mask are settable, the result carries the
         // MAC, the address and the mask, and leaves the gateway and both DNS fields unassigned.
         if (caps.AddressSettable)
            props.Address = mIPAddress.AddressString;
         if (caps.SubnetMaskSettable)
            props.SubnetMask = mSubnetMask.AddressString;
         if (caps.DefaultGatewaySettable)
            props.DefaultGateway = mDefaultGateway.AddressString;
         if (caps.PrimaryDnsServerAddressSettable) 
            props.PrimaryDnsServerAddress = mDNSServer1.AddressString;
         if (caps.AlternateDnsServerAddressSettable)
            props.AlternateDnsServerAddress = mDNSServer2.AddressString;
         
         return props;
      }



      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // The designer container is released only on an explicit Dispose, not during
         // finalization.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

		/// <summary>
		/// Gives the untrimmed text, so surrounding spaces typed since the box last lost focus are
		/// kept.
		/// </summary>
		public string ScsiName
		{
		   get { return miScsiName.Text; }
		   set { miScsiName.Text = value; }
		}

		public string ScsiAlias
		{
		   get { return miScsiAlias.Text; }
		   set { miScsiAlias.Text = value; }
		}
		/// <summary>
		/// Layout and label text come from the form's resources. The name box forces lower-case
		/// input and limits typed characters to letters, digits, underscore, dot, hyphen, colon and
		/// characters from U+0080 upward.
		/// </summary>
		private void InitializeComponent()
      {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (FormiScsiGenHardwareCfg));
			this.panelEx1 = new EvteTo.CustomControls.PanelEx();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.mDNSServer2 = new EvteTo.CustomControls.IPAddressEdit();
			this.mDNSServer1 = new EvteTo.CustomControls.IPAddressEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.staticPreferredDNSServer = new System.Windows.Forms.Label();
			this.mDefaultGateway = new EvteTo.CustomControls.IPAddressEdit();
			this.mSubnetMask = new EvteTo.CustomControls.IPAddressEdit();
			this.mIPAddress = new EvteTo.CustomControls.IPAddressEdit();
			this.staticDefaultGateway = new System.Windows.Forms.Label();
			this.staticSubnetMask = new System.Windows.Forms.Label();
			this.staticIPAddress = new System.Windows.Forms.Label();
			this.staticIPSettingsHeader = new System.Windows.Forms.Label();
			this.mPropertiesGroup = new System.Windows.Forms.GroupBox();
			this.miScsiAlias = new System.Windows.Forms.TextBox();
			this.miScsiName = new EvteTo.CustomControls.ValidatingTextBox();
			this.staticiScsiAlias = new System.Windows.Forms.Label();
			this.staticiScsiName = new System.Windows.Forms.Label();
			this.panelEx1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.mPropertiesGroup.SuspendLayout();
			this.SuspendLayout();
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
			this.panelEx1.Controls.Add(this.groupBox1);
			this.panelEx1.Controls.Add(this.mPropertiesGroup);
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
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.mDNSServer2);
			this.groupBox1.Controls.Add(this.mDNSServer1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.staticPreferredDNSServer);
			this.groupBox1.Controls.Add(this.mDefaultGateway);
			this.groupBox1.Controls.Add(this.mSubnetMask);
			this.groupBox1.Controls.Add(this.mIPAddress);
			this.groupBox1.Controls.Add(this.staticDefaultGateway);
			this.groupBox1.Controls.Add(this.staticSubnetMask);
			this.groupBox1.Controls.Add(this.staticIPAddress);
			this.groupBox1.Controls.Add(this.staticIPSettingsHeader);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// mDNSServer2
			// 
			this.mDNSServer2.AccessibleDescription = resources.GetString("mDNSServer2.AccessibleDescription");
			this.mDNSServer2.AccessibleName = resources.GetString("mDNSServer2.AccessibleName");
			this.mDNSServer2.Address = ((long)(0));
			this.mDNSServer2.AddressString = "";
			this.mDNSServer2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDNSServer2.Anchor")));
			this.mDNSServer2.AutoScroll = ((bool)(resources.GetObject("mDNSServer2.AutoScroll")));
			this.mDNSServer2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mDNSServer2.AutoScrollMargin")));
			this.mDNSServer2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mDNSServer2.AutoScrollMinSize")));
			this.mDNSServer2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDNSServer2.BackgroundImage")));
			this.mDNSServer2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDNSServer2.Dock")));
			this.mDNSServer2.Enabled = ((bool)(resources.GetObject("mDNSServer2.Enabled")));
			this.mDNSServer2.Font = ((System.Drawing.Font)(resources.GetObject("mDNSServer2.Font")));
			this.mDNSServer2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDNSServer2.ImeMode")));
			this.mDNSServer2.Location = ((System.Drawing.Point)(resources.GetObject("mDNSServer2.Location")));
			this.mDNSServer2.Name = "mDNSServer2";
			this.mDNSServer2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDNSServer2.RightToLeft")));
			this.mDNSServer2.Size = ((System.Drawing.Size)(resources.GetObject("mDNSServer2.Size")));
			this.mDNSServer2.TabIndex = ((int)(resources.GetObject("mDNSServer2.TabIndex")));
			this.mDNSServer2.Visible = ((bool)(resources.GetObject("mDNSServer2.Visible")));
			// 
			// mDNSServer1
			// 
			this.mDNSServer1.AccessibleDescription = resources.GetString("mDNSServer1.AccessibleDescription");
			this.mDNSServer1.AccessibleName = resources.GetString("mDNSServer1.AccessibleName");
			this.mDNSServer1.Address = ((long)(0));
			this.mDNSServer1.AddressString = "";
			this.mDNSServer1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDNSServer1.Anchor")));
			this.mDNSServer1.AutoScroll = ((bool)(resources.GetObject("mDNSServer1.AutoScroll")));
			this.mDNSServer1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mDNSServer1.AutoScrollMargin")));
			this.mDNSServer1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mDNSServer1.AutoScrollMinSize")));
			this.mDNSServer1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDNSServer1.BackgroundImage")));
			this.mDNSServer1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDNSServer1.Dock")));
			this.mDNSServer1.Enabled = ((bool)(resources.GetObject("mDNSServer1.Enabled")));
			this.mDNSServer1.Font = ((System.Drawing.Font)(resources.GetObject("mDNSServer1.Font")));
			this.mDNSServer1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDNSServer1.ImeMode")));
			this.mDNSServer1.Location = ((System.Drawing.Point)(resources.GetObject("mDNSServer1.Location")));
			this.mDNSServer1.Name = "mDNSServer1";
			this.mDNSServer1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDNSServer1.RightToLeft")));
			this.mDNSServer1.Size = ((System.Drawing.Size)(resources.GetObject("mDNSServer1.Size")));
			this.mDNSServer1.TabIndex = ((int)(resources.GetObject("mDNSServer1.TabIndex")));
			this.mDNSServer1.Visible = ((bool)(resources.GetObject("mDNSServer1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// staticPreferredDNSServer
			// 
			this.staticPreferredDNSServer.AccessibleDescription = resources.GetString("staticPreferredDNSServer.AccessibleDescription");
			this.staticPreferredDNSServer.AccessibleName = resources.GetString("staticPreferredDNSServer.AccessibleName");
			this.staticPreferredDNSServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticPreferredDNSServer.Anchor")));
			this.staticPreferredDNSServer.AutoSize = ((bool)(resources.GetObject("staticPreferredDNSServer.AutoSize")));
			this.staticPreferredDNSServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticPreferredDNSServer.Dock")));
			this.staticPreferredDNSServer.Enabled = ((bool)(resources.GetObject("staticPreferredDNSServer.Enabled")));
			this.staticPreferredDNSServer.Font = ((System.Drawing.Font)(resources.GetObject("staticPreferredDNSServer.Font")));
			this.staticPreferredDNSServer.Image = ((System.Drawing.Image)(resources.GetObject("staticPreferredDNSServer.Image")));
			this.staticPreferredDNSServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticPreferredDNSServer.ImageAlign")));
			this.staticPreferredDNSServer.ImageIndex = ((int)(resources.GetObject("staticPreferredDNSServer.ImageIndex")));
			this.staticPreferredDNSServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticPreferredDNSServer.ImeMode")));
			this.staticPreferredDNSServer.Location = ((System.Drawing.Point)(resources.GetObject("staticPreferredDNSServer.Location")));
			this.staticPreferredDNSServer.Name = "staticPreferredDNSServer";
			this.staticPreferredDNSServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticPreferredDNSServer.RightToLeft")));
			this.staticPreferredDNSServer.Size = ((System.Drawing.Size)(resources.GetObject("staticPreferredDNSServer.Size")));
			this.staticPreferredDNSServer.TabIndex = ((int)(resources.GetObject("staticPreferredDNSServer.TabIndex")));
			this.staticPreferredDNSServer.Text = resources.GetString("staticPreferredDNSServer.Text");
			this.staticPreferredDNSServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticPreferredDNSServer.TextAlign")));
			this.staticPreferredDNSServer.Visible = ((bool)(resources.GetObject("staticPreferredDNSServer.Visible")));
			// 
			// mDefaultGateway
			// 
			this.mDefaultGateway.AccessibleDescription = resources.GetString("mDefaultGateway.AccessibleDescription");
			this.mDefaultGateway.AccessibleName = resources.GetString("mDefaultGateway.AccessibleName");
			this.mDefaultGateway.Address = ((long)(0));
			this.mDefaultGateway.AddressString = "";
			this.mDefaultGateway.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDefaultGateway.Anchor")));
			this.mDefaultGateway.AutoScroll = ((bool)(resources.GetObject("mDefaultGateway.AutoScroll")));
			this.mDefaultGateway.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mDefaultGateway.AutoScrollMargin")));
			this.mDefaultGateway.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mDefaultGateway.AutoScrollMinSize")));
			this.mDefaultGateway.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDefaultGateway.BackgroundImage")));
			this.mDefaultGateway.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDefaultGateway.Dock")));
			this.mDefaultGateway.Enabled = ((bool)(resources.GetObject("mDefaultGateway.Enabled")));
			this.mDefaultGateway.Font = ((System.Drawing.Font)(resources.GetObject("mDefaultGateway.Font")));
			this.mDefaultGateway.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDefaultGateway.ImeMode")));
			this.mDefaultGateway.Location = ((System.Drawing.Point)(resources.GetObject("mDefaultGateway.Location")));
			this.mDefaultGateway.Name = "mDefaultGateway";
			this.mDefaultGateway.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDefaultGateway.RightToLeft")));
			this.mDefaultGateway.Size = ((System.Drawing.Size)(resources.GetObject("mDefaultGateway.Size")));
			this.mDefaultGateway.TabIndex = ((int)(resources.GetObject("mDefaultGateway.TabIndex")));
			this.mDefaultGateway.Visible = ((bool)(resources.GetObject("mDefaultGateway.Visible")));
			// 
			// mSubnetMask
			// 
			this.mSubnetMask.AccessibleDescription = resources.GetString("mSubnetMask.AccessibleDescription");
			this.mSubnetMask.AccessibleName = resources.GetString("mSubnetMask.AccessibleName");
			this.mSubnetMask.Address = ((long)(0));
			this.mSubnetMask.AddressString = "";
			this.mSubnetMask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSubnetMask.Anchor")));
			this.mSubnetMask.AutoScroll = ((bool)(resources.GetObject("mSubnetMask.AutoScroll")));
			this.mSubnetMask.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mSubnetMask.AutoScrollMargin")));
			this.mSubnetMask.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mSubnetMask.AutoScrollMinSize")));
			this.mSubnetMask.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSubnetMask.BackgroundImage")));
			this.mSubnetMask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSubnetMask.Dock")));
			this.mSubnetMask.Enabled = ((bool)(resources.GetObject("mSubnetMask.Enabled")));
			this.mSubnetMask.Font = ((System.Drawing.Font)(resources.GetObject("mSubnetMask.Font")));
			this.mSubnetMask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSubnetMask.ImeMode")));
			this.mSubnetMask.Location = ((System.Drawing.Point)(resources.GetObject("mSubnetMask.Location")));
			this.mSubnetMask.Name = "mSubnetMask";
			this.mSubnetMask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSubnetMask.RightToLeft")));
			this.mSubnetMask.Size = ((System.Drawing.Size)(resources.GetObject("mSubnetMask.Size")));
			this.mSubnetMask.TabIndex = ((int)(resources.GetObject("mSubnetMask.TabIndex")));
			this.mSubnetMask.Visible = ((bool)(resources.GetObject("mSubnetMask.Visible")));
			// 
			// mIPAddress
			// 
			this.mIPAddress.AccessibleDescription = resources.GetString("mIPAddress.AccessibleDescription");
			this.mIPAddress.AccessibleName = resources.GetString("mIPAddress.AccessibleName");
			this.mIPAddress.Address = ((long)(0));
			this.mIPAddress.AddressString = "";
			this.mIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mIPAddress.Anchor")));
			this.mIPAddress.AutoScroll = ((bool)(resources.GetObject("mIPAddress.AutoScroll")));
			this.mIPAddress.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mIPAddress.AutoScrollMargin")));
			this.mIPAddress.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mIPAddress.AutoScrollMinSize")));
			this.mIPAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mIPAddress.BackgroundImage")));
			this.mIPAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mIPAddress.Dock")));
			this.mIPAddress.Enabled = ((bool)(resources.GetObject("mIPAddress.Enabled")));
			this.mIPAddress.Font = ((System.Drawing.Font)(resources.GetObject("mIPAddress.Font")));
			this.mIPAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mIPAddress.ImeMode")));
			this.mIPAddress.Location = ((System.Drawing.Point)(resources.GetObject("mIPAddress.Location")));
			this.mIPAddress.Name = "mIPAddress";
			this.mIPAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mIPAddress.RightToLeft")));
			this.mIPAddress.Size = ((System.Drawing.Size)(resources.GetObject("mIPAddress.Size")));
			this.mIPAddress.TabIndex = ((int)(resources.GetObject("mIPAddress.TabIndex")));
			this.mIPAddress.Visible = ((bool)(resources.GetObject("mIPAddress.Visible")));
			// 
			// staticDefaultGateway
			// 
			this.staticDefaultGateway.AccessibleDescription = resources.GetString("staticDefaultGateway.AccessibleDescription");
			this.staticDefaultGateway.AccessibleName = resources.GetString("staticDefaultGateway.AccessibleName");
			this.staticDefaultGateway.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticDefaultGateway.Anchor")));
			this.staticDefaultGateway.AutoSize = ((bool)(resources.GetObject("staticDefaultGateway.AutoSize")));
			this.staticDefaultGateway.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticDefaultGateway.Dock")));
			this.staticDefaultGateway.Enabled = ((bool)(resources.GetObject("staticDefaultGateway.Enabled")));
			this.staticDefaultGateway.Font = ((System.Drawing.Font)(resources.GetObject("staticDefaultGateway.Font")));
			this.staticDefaultGateway.Image = ((System.Drawing.Image)(resources.GetObject("staticDefaultGateway.Image")));
			this.staticDefaultGateway.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultGateway.ImageAlign")));
			this.staticDefaultGateway.ImageIndex = ((int)(resources.GetObject("staticDefaultGateway.ImageIndex")));
			this.staticDefaultGateway.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticDefaultGateway.ImeMode")));
			this.staticDefaultGateway.Location = ((System.Drawing.Point)(resources.GetObject("staticDefaultGateway.Location")));
			this.staticDefaultGateway.Name = "staticDefaultGateway";
			this.staticDefaultGateway.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticDefaultGateway.RightToLeft")));
			this.staticDefaultGateway.Size = ((System.Drawing.Size)(resources.GetObject("staticDefaultGateway.Size")));
			this.staticDefaultGateway.TabIndex = ((int)(resources.GetObject("staticDefaultGateway.TabIndex")));
			this.staticDefaultGateway.Text = resources.GetString("staticDefaultGateway.Text");
			this.staticDefaultGateway.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultGateway.TextAlign")));
			this.staticDefaultGateway.Visible = ((bool)(resources.GetObject("staticDefaultGateway.Visible")));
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
			// staticIPSettingsHeader
			// 
			this.staticIPSettingsHeader.AccessibleDescription = resources.GetString("staticIPSettingsHeader.AccessibleDescription");
			this.staticIPSettingsHeader.AccessibleName = resources.GetString("staticIPSettingsHeader.AccessibleName");
			this.staticIPSettingsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticIPSettingsHeader.Anchor")));
			this.staticIPSettingsHeader.AutoSize = ((bool)(resources.GetObject("staticIPSettingsHeader.AutoSize")));
			this.staticIPSettingsHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticIPSettingsHeader.Dock")));
			this.staticIPSettingsHeader.Enabled = ((bool)(resources.GetObject("staticIPSettingsHeader.Enabled")));
			this.staticIPSettingsHeader.Font = ((System.Drawing.Font)(resources.GetObject("staticIPSettingsHeader.Font")));
			this.staticIPSettingsHeader.Image = ((System.Drawing.Image)(resources.GetObject("staticIPSettingsHeader.Image")));
			this.staticIPSettingsHeader.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIPSettingsHeader.ImageAlign")));
			this.staticIPSettingsHeader.ImageIndex = ((int)(resources.GetObject("staticIPSettingsHeader.ImageIndex")));
			this.staticIPSettingsHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticIPSettingsHeader.ImeMode")));
			this.staticIPSettingsHeader.Location = ((System.Drawing.Point)(resources.GetObject("staticIPSettingsHeader.Location")));
			this.staticIPSettingsHeader.Name = "staticIPSettingsHeader";
			this.staticIPSettingsHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticIPSettingsHeader.RightToLeft")));
			this.staticIPSettingsHeader.Size = ((System.Drawing.Size)(resources.GetObject("staticIPSettingsHeader.Size")));
			this.staticIPSettingsHeader.TabIndex = ((int)(resources.GetObject("staticIPSettingsHeader.TabIndex")));
			this.staticIPSettingsHeader.Text = resources.GetString("staticIPSettingsHeader.Text");
			this.staticIPSettingsHeader.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticIPSettingsHeader.TextAlign")));
			this.staticIPSettingsHeader.Visible = ((bool)(resources.GetObject("staticIPSettingsHeader.Visible")));
			// 
			// mPropertiesGroup
			// 
			this.mPropertiesGroup.AccessibleDescription = resources.GetString("mPropertiesGroup.AccessibleDescription");
			this.mPropertiesGroup.AccessibleName = resources.GetString("mPropertiesGroup.AccessibleName");
			this.mPropertiesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPropertiesGroup.Anchor")));
			this.mPropertiesGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mPropertiesGroup.BackgroundImage")));
			this.mPropertiesGroup.Controls.Add(this.miScsiAlias);
			this.mPropertiesGroup.Controls.Add(this.miScsiName);
			this.mPropertiesGroup.Controls.Add(this.staticiScsiAlias);
			this.mPropertiesGroup.Controls.Add(this.staticiScsiName);
			this.mPropertiesGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPropertiesGroup.Dock")));
			this.mPropertiesGroup.Enabled = ((bool)(resources.GetObject("mPropertiesGroup.Enabled")));
			this.mPropertiesGroup.Font = ((System.Drawing.Font)(resources.GetObject("mPropertiesGroup.Font")));
			this.mPropertiesGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPropertiesGroup.ImeMode")));
			this.mPropertiesGroup.Location = ((System.Drawing.Point)(resources.GetObject("mPropertiesGroup.Location")));
			this.mPropertiesGroup.Name = "mPropertiesGroup";
			this.mPropertiesGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPropertiesGroup.RightToLeft")));
			this.mPropertiesGroup.Size = ((System.Drawing.Size)(resources.GetObject("mPropertiesGroup.Size")));
			this.mPropertiesGroup.TabIndex = ((int)(resources.GetObject("mPropertiesGroup.TabIndex")));
			this.mPropertiesGroup.TabStop = false;
			this.mPropertiesGroup.Text = resources.GetString("mPropertiesGroup.Text");
			this.mPropertiesGroup.Visible = ((bool)(resources.GetObject("mPropertiesGroup.Visible")));
			// 
			// miScsiAlias
			// 
			this.miScsiAlias.AccessibleDescription = resources.GetString("miScsiAlias.AccessibleDescription");
			this.miScsiAlias.AccessibleName = resources.GetString("miScsiAlias.AccessibleName");
			this.miScsiAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miScsiAlias.Anchor")));
			this.miScsiAlias.AutoSize = ((bool)(resources.GetObject("miScsiAlias.AutoSize")));
			this.miScsiAlias.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miScsiAlias.BackgroundImage")));
			this.miScsiAlias.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miScsiAlias.Dock")));
			this.miScsiAlias.Enabled = ((bool)(resources.GetObject("miScsiAlias.Enabled")));
			this.miScsiAlias.Font = ((System.Drawing.Font)(resources.GetObject("miScsiAlias.Font")));
			this.miScsiAlias.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miScsiAlias.ImeMode")));
			this.miScsiAlias.Location = ((System.Drawing.Point)(resources.GetObject("miScsiAlias.Location")));
			this.miScsiAlias.MaxLength = ((int)(resources.GetObject("miScsiAlias.MaxLength")));
			this.miScsiAlias.Multiline = ((bool)(resources.GetObject("miScsiAlias.Multiline")));
			this.miScsiAlias.Name = "miScsiAlias";
			this.miScsiAlias.PasswordChar = ((char)(resources.GetObject("miScsiAlias.PasswordChar")));
			this.miScsiAlias.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miScsiAlias.RightToLeft")));
			this.miScsiAlias.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("miScsiAlias.ScrollBars")));
			this.miScsiAlias.Size = ((System.Drawing.Size)(resources.GetObject("miScsiAlias.Size")));
			this.miScsiAlias.TabIndex = ((int)(resources.GetObject("miScsiAlias.TabIndex")));
			this.miScsiAlias.Text = resources.GetString("miScsiAlias.Text");
			this.miScsiAlias.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miScsiAlias.TextAlign")));
			this.miScsiAlias.Visible = ((bool)(resources.GetObject("miScsiAlias.Visible")));
			this.miScsiAlias.WordWrap = ((bool)(resources.GetObject("miScsiAlias.WordWrap")));
			// 
			// miScsiName
			// 
			this.miScsiName.AccessibleDescription = resources.GetString("miScsiName.AccessibleDescription");
			this.miScsiName.AccessibleName = resources.GetString("miScsiName.AccessibleName");
			this.miScsiName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("miScsiName.Anchor")));
			this.miScsiName.AutoSize = ((bool)(resources.GetObject("miScsiName.AutoSize")));
			this.miScsiName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("miScsiName.BackgroundImage")));
			this.miScsiName.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.miScsiName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("miScsiName.Dock")));
			this.miScsiName.Enabled = ((bool)(resources.GetObject("miScsiName.Enabled")));
			this.miScsiName.Font = ((System.Drawing.Font)(resources.GetObject("miScsiName.Font")));
			this.miScsiName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("miScsiName.ImeMode")));
			this.miScsiName.InputFormat = "[A-Za-z0-9_\\u0080-\\uFFFF\\.\\-\\:]$";
			this.miScsiName.Location = ((System.Drawing.Point)(resources.GetObject("miScsiName.Location")));
			this.miScsiName.MaxLength = ((int)(resources.GetObject("miScsiName.MaxLength")));
			this.miScsiName.Multiline = ((bool)(resources.GetObject("miScsiName.Multiline")));
			this.miScsiName.Name = "miScsiName";
			this.miScsiName.PasswordChar = ((char)(resources.GetObject("miScsiName.PasswordChar")));
			this.miScsiName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("miScsiName.RightToLeft")));
			this.miScsiName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("miScsiName.ScrollBars")));
			this.miScsiName.Size = ((System.Drawing.Size)(resources.GetObject("miScsiName.Size")));
			this.miScsiName.TabIndex = ((int)(resources.GetObject("miScsiName.TabIndex")));
			this.miScsiName.Text = resources.GetString("miScsiName.Text");
			this.miScsiName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miScsiName.TextAlign")));
			this.miScsiName.Visible = ((bool)(resources.GetObject("miScsiName.Visible")));
			this.miScsiName.WordWrap = ((bool)(resources.GetObject("miScsiName.WordWrap")));
			// 
			// staticiScsiAlias
			// 
			this.staticiScsiAlias.AccessibleDescription = resources.GetString("staticiScsiAlias.AccessibleDescription");
			this.staticiScsiAlias.AccessibleName = resources.GetString("staticiScsiAlias.AccessibleName");
			this.staticiScsiAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiScsiAlias.Anchor")));
			this.staticiScsiAlias.AutoSize = ((bool)(resources.GetObject("staticiScsiAlias.AutoSize")));
			this.staticiScsiAlias.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiScsiAlias.Dock")));
			this.staticiScsiAlias.Enabled = ((bool)(resources.GetObject("staticiScsiAlias.Enabled")));
			this.staticiScsiAlias.Font = ((System.Drawing.Font)(resources.GetObject("staticiScsiAlias.Font")));
			this.staticiScsiAlias.Image = ((System.Drawing.Image)(resources.GetObject("staticiScsiAlias.Image")));
			this.staticiScsiAlias.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiAlias.ImageAlign")));
			this.staticiScsiAlias.ImageIndex = ((int)(resources.GetObject("staticiScsiAlias.ImageIndex")));
			this.staticiScsiAlias.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiScsiAlias.ImeMode")));
			this.staticiScsiAlias.Location = ((System.Drawing.Point)(resources.GetObject("staticiScsiAlias.Location")));
			this.staticiScsiAlias.Name = "staticiScsiAlias";
			this.staticiScsiAlias.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiScsiAlias.RightToLeft")));
			this.staticiScsiAlias.Size = ((System.Drawing.Size)(resources.GetObject("staticiScsiAlias.Size")));
			this.staticiScsiAlias.TabIndex = ((int)(resources.GetObject("staticiScsiAlias.TabIndex")));
			this.staticiScsiAlias.Text = resources.GetString("staticiScsiAlias.Text");
			this.staticiScsiAlias.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiAlias.TextAlign")));
			this.staticiScsiAlias.Visible = ((bool)(resources.GetObject("staticiScsiAlias.Visible")));
			// 
			// staticiScsiName
			// 
			this.staticiScsiName.AccessibleDescription = resources.GetString("staticiScsiName.AccessibleDescription");
			this.staticiScsiName.AccessibleName = resources.GetString("staticiScsiName.AccessibleName");
			this.staticiScsiName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticiScsiName.Anchor")));
			this.staticiScsiName.AutoSize = ((bool)(resources.GetObject("staticiScsiName.AutoSize")));
			this.staticiScsiName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticiScsiName.Dock")));
			this.staticiScsiName.Enabled = ((bool)(resources.GetObject("staticiScsiName.Enabled")));
			this.staticiScsiName.Font = ((System.Drawing.Font)(resources.GetObject("staticiScsiName.Font")));
			this.staticiScsiName.Image = ((System.Drawing.Image)(resources.GetObject("staticiScsiName.Image")));
			this.staticiScsiName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiName.ImageAlign")));
			this.staticiScsiName.ImageIndex = ((int)(resources.GetObject("staticiScsiName.ImageIndex")));
			this.staticiScsiName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticiScsiName.ImeMode")));
			this.staticiScsiName.Location = ((System.Drawing.Point)(resources.GetObject("staticiScsiName.Location")));
			this.staticiScsiName.Name = "staticiScsiName";
			this.staticiScsiName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticiScsiName.RightToLeft")));
			this.staticiScsiName.Size = ((System.Drawing.Size)(resources.GetObject("staticiScsiName.Size")));
			this.staticiScsiName.TabIndex = ((int)(resources.GetObject("staticiScsiName.TabIndex")));
			this.staticiScsiName.Text = resources.GetString("staticiScsiName.Text");
			this.staticiScsiName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticiScsiName.TextAlign")));
			this.staticiScsiName.Visible = ((bool)(resources.GetObject("staticiScsiName.Visible")));
			// 
			// FormiScsiGenHardwareCfg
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
			this.Name = "FormiScsiGenHardwareCfg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.panelEx1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.mPropertiesGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}
      
      #endregion

      /// <summary>
      /// Called only from InitializeForm, after the adapter was checked for null. Each box's
      /// Enabled state mirrors exactly one capability flag.
      /// </summary>
      private void SetIPEnabled()
      {
         // Enable/disable the IP entry boxes depending on what
         // settings are available.
         Vmomi.Host.InternetScsiHba.IPCapabilities caps = miScsiHba.IpCapabilities;

         mIPAddress.Enabled = caps.AddressSettable;
         mSubnetMask.Enabled = caps.SubnetMaskSettable;
         mDefaultGateway.Enabled = caps.DefaultGatewaySettable;
         mDNSServer1.Enabled = caps.PrimaryDnsServerAddressSettable;
         mDNSServer2.Enabled = caps.AlternateDnsServerAddressSettable;
      }
   }
}
