/*
 * A control for choosing DHCP or static addressing for a service console interface, showing its IP
 * address, subnet mask and default gateway. Both radio buttons have AutoCheck turned off, so all
 * checking goes through OnRadioClicked. That method checks one button, clears the other, enables
 * the address and mask fields only for static mode, and raises IpSettingsChanged. Callers
 * construct the control, set IsEditable if needed, then call SetIpConfig, which loads the values
 * and, when editable, subscribes to field edits. The gateway field stays disabled and changes only
 * through the dialog opened by the edit button, which is enabled whenever DHCP is unchecked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   public class ServiceConsoleIPEdit : System.Windows.Forms.UserControl
   {
         #region Variables
         private System.Windows.Forms.RadioButton mDHCPRadioButton;
         private System.Windows.Forms.GroupBox mGroupBox;
         private System.Windows.Forms.RadioButton mStaticRadioButton;
         private System.Windows.Forms.Label staticIPAddress;
         private System.Windows.Forms.Label staticSubnetMask;
         private EvteTo.CustomControls.IPAddressEdit mIPAddressEdit;
         private EvteTo.CustomControls.IPAddressEdit mSubnetMaskEdit;        
         private System.Windows.Forms.Label staticServiceConsoleDefaultGateway;
         private EvteTo.CustomControls.IPAddressEdit mServiceConsoleDefaultGatewayEdit;
         private System.Windows.Forms.Button mEditButton;

         /// <summary>
         /// Required designer variable.
         /// </summary>
         private System.ComponentModel.Container components = null;

         /// <summary>
         /// Raised with null EventArgs whenever the mode is set, and, once SetIpConfig has run in
         /// editable mode, whenever any of the three address fields changes.
         /// </summary>
         public event System.EventHandler IpSettingsChanged;

         // for cr1186
         private Vmomi.Host.NetworkSystem mNetworkSystem = null;

         // For ATL default gateway support.
         private bool mIsEditable = true;
         /// <summary>
         /// Holds the last gateway loaded by SetIpConfig; it is written back into the gateway field
         /// each time DHCP becomes unchecked.
         /// </summary>
         private string mDefaultGatewayIP = String.Empty;
         #endregion
         #region Properties
         public bool Dhcp
         {
               get { return mDHCPRadioButton.Checked; }
         }
         public string IpAddress
         {
               get { return mIPAddressEdit.AddressString; }
         }
         public string SubnetMask
         {
               get { return mSubnetMaskEdit.AddressString; }
         }
         public string DefaultGateway
         {
               get { return mServiceConsoleDefaultGatewayEdit.AddressString; }
         }
         /// <summary>
         /// This is read only inside SetIpConfig, so it must be set before that call to take
         /// effect.
         /// </summary>
         public bool IsEditable
         {
              get { return mIsEditable; }
              set { mIsEditable = value; }
         }
	
		#endregion

		public ServiceConsoleIPEdit(bool isEmbedded)
		{
                  InitializeComponent();

			// isEmbedded only swaps in a different localized caption for the gateway label.
			if (isEmbedded)
			{
				staticServiceConsoleDefaultGateway.Text = 
						Resource.GetString("ServiceConsoleIpEdit.StaticServiceConsoleDefaultGateway");
			}

			// Because AutoCheck is off, clicks do not toggle the buttons themselves; these
			// handlers do it through OnRadioClicked.
			mStaticRadioButton.Click += new EventHandler(RadioClick);
                  mDHCPRadioButton.Click += new EventHandler(RadioClick);

                  // cannot change gateway for consoles yet
                  mServiceConsoleDefaultGatewayEdit.Enabled = false;
            }

		
            public void SetIpConfig(Vmomi.Host.NetworkSystem networkSystem, Vmomi.Host.IpConfig ipConfig, Vmomi.Host.IpRouteConfig ipRouteConfig)
            {               
                  mNetworkSystem = networkSystem;
                  
			// On the first call the field change handlers are not attached yet, so filling the
			// fields below raises no per-field events; only the single event from OnRadioClicked
			// goes out.
			OnRadioClicked(ipConfig.Dhcp);      
                  mIPAddressEdit.AddressString = ipConfig.IpAddress;
                  mSubnetMaskEdit.AddressString = ipConfig.SubnetMask;

			// A null gateway leaves both the field and mDefaultGatewayIP as they were.
			if (ipRouteConfig.DefaultGateway != null)
			{
				mServiceConsoleDefaultGatewayEdit.AddressString = ipRouteConfig.DefaultGateway;
				mDefaultGatewayIP = ipRouteConfig.DefaultGateway;
			}

			// In read-only mode the field handlers are never attached, so edits raise nothing and
			// only this method's own OnRadioClicked fires the event.
			if(mIsEditable == false)
			{
				mDHCPRadioButton.Enabled = false;
				mStaticRadioButton.Enabled = false;
				mIPAddressEdit.Enabled = false;
				mSubnetMaskEdit.Enabled = false;
            }
            else
            {
                  //registered IP Address changes after it has been set to get notified
                  mIPAddressEdit.IpAddressChanged += new System.EventHandler(IpAddressChanged);
                  // Every call in editable mode adds another subscription per field; after two
                  // calls, each edit raises IpSettingsChanged twice.
                  mSubnetMaskEdit.IpAddressChanged += new System.EventHandler(IpAddressChanged);
                  mServiceConsoleDefaultGatewayEdit.IpAddressChanged += new System.EventHandler(IpAddressChanged);
            }
            }

            private void RadioClick(object sender, System.EventArgs e)
            {
                  // Only the DHCP button compares equal, so a click from any other sender selects
                  // static mode.
                  OnRadioClicked(sender.Equals(mDHCPRadioButton));
            }

            private void OnRadioClicked(bool bDHCP)
            {
                  if (bDHCP)
                  {
                        // Changing Checked here triggers mDHCPRadioButton_CheckedChanged when the
                        // value actually changes, which toggles the edit button and restores the
                        // stored gateway.
                        mDHCPRadioButton.Checked = true;
                        mStaticRadioButton.Checked = false;
                        mIPAddressEdit.Enabled = false;
                        mSubnetMaskEdit.Enabled = false;
                  }
                  else
                  {
                        mStaticRadioButton.Checked = true;
                        mDHCPRadioButton.Checked = false;
                        mIPAddressEdit.Enabled = true;
                        mSubnetMaskEdit.Enabled = true;
                  }

                  DoChangedEvent();
            }

            //////////////////////////////////////////////////////
            // this is sent if user changes IP address after
            // it changes to static
            ///////////////////////////////////////////////////////
            private void IpAddressChanged(object sender, System.EventArgs e)
            {                  
                  DoChangedEvent();
            }
            /// <summary>
            /// Handlers receive null as EventArgs and must not read it.
            /// </summary>
            private void DoChangedEvent()
            {
                  if (IpSettingsChanged != null)
                        IpSettingsChanged(this, null);
            }

            protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceConsoleIPEdit));
                  this.mEditButton = new System.Windows.Forms.Button();
                  this.staticServiceConsoleDefaultGateway = new System.Windows.Forms.Label();
                  this.mServiceConsoleDefaultGatewayEdit = new EvteTo.CustomControls.IPAddressEdit();
                  this.staticSubnetMask = new System.Windows.Forms.Label();
                  this.mSubnetMaskEdit = new EvteTo.CustomControls.IPAddressEdit();
                  this.staticIPAddress = new System.Windows.Forms.Label();
                  this.mIPAddressEdit = new EvteTo.CustomControls.IPAddressEdit();
                  this.mStaticRadioButton = new System.Windows.Forms.RadioButton();
                  this.mDHCPRadioButton = new System.Windows.Forms.RadioButton();
                  this.mGroupBox = new System.Windows.Forms.GroupBox();
                  this.mGroupBox.SuspendLayout();
                  this.SuspendLayout();
                  //
                  // mDHCPRadioButton
                  //
                  resources.ApplyResources(this.mDHCPRadioButton, "mDHCPRadioButton");
                  this.mDHCPRadioButton.AutoCheck = false;
                  this.mDHCPRadioButton.Name = "mDHCPRadioButton";
                  this.mDHCPRadioButton.CheckedChanged += new System.EventHandler(this.mDHCPRadioButton_CheckedChanged);
                  //
                  // mGroupBox
                  //
                  this.mGroupBox.Controls.Add(this.mEditButton);
                  this.mGroupBox.Controls.Add(this.mServiceConsoleDefaultGatewayEdit);
                  this.mGroupBox.Controls.Add(this.staticServiceConsoleDefaultGateway);
                  this.mGroupBox.Controls.Add(this.mSubnetMaskEdit);
                  this.mGroupBox.Controls.Add(this.staticSubnetMask);
                  this.mGroupBox.Controls.Add(this.mIPAddressEdit);
                  this.mGroupBox.Controls.Add(this.staticIPAddress);
                  this.mGroupBox.Controls.Add(this.mStaticRadioButton);
                  resources.ApplyResources(this.mGroupBox, "mGroupBox");
                  this.mGroupBox.Name = "mGroupBox";
                  this.mGroupBox.TabStop = false;
                  //
                  // mEditButton
                  //
                  resources.ApplyResources(this.mEditButton, "mEditButton");
                  this.mEditButton.Name = "mEditButton";
                  this.mEditButton.Click += new System.EventHandler(this.mEditButton_Click);
                  //
                  // staticServiceConsoleDefaultGateway
                  //
                  resources.ApplyResources(this.staticServiceConsoleDefaultGateway, "staticServiceConsoleDefaultGateway");
                  this.staticServiceConsoleDefaultGateway.Name = "staticServiceConsoleDefaultGateway";
                  //
                  // mServiceConsoleDefaultGatewayEdit
                  //
                  this.mServiceConsoleDefaultGatewayEdit.Address = 0;
                  this.mServiceConsoleDefaultGatewayEdit.AddressString = "";
                  resources.ApplyResources(this.mServiceConsoleDefaultGatewayEdit, "mServiceConsoleDefaultGatewayEdit");
                  this.mServiceConsoleDefaultGatewayEdit.Name = "mServiceConsoleDefaultGatewayEdit";
                  //
                  // staticSubnetMask
                  //
                  resources.ApplyResources(this.staticSubnetMask, "staticSubnetMask");
                  this.staticSubnetMask.Name = "staticSubnetMask";
                  //
                  // mSubnetMaskEdit
                  //
                  this.mSubnetMaskEdit.Address = 0;
                  this.mSubnetMaskEdit.AddressString = "";
                  resources.ApplyResources(this.mSubnetMaskEdit, "mSubnetMaskEdit");
                  this.mSubnetMaskEdit.Name = "mSubnetMaskEdit";
                  //
                  // staticIPAddress
                  //
                  resources.ApplyResources(this.staticIPAddress, "staticIPAddress");
                  this.staticIPAddress.Name = "staticIPAddress";
                  //
                  // mIPAddressEdit
                  //
                  this.mIPAddressEdit.Address = 0;
                  this.mIPAddressEdit.AddressString = "";
                  resources.ApplyResources(this.mIPAddressEdit, "mIPAddressEdit");
                  this.mIPAddressEdit.Name = "mIPAddressEdit";
                  //
                  // mStaticRadioButton
                  //
                  resources.ApplyResources(this.mStaticRadioButton, "mStaticRadioButton");
                  this.mStaticRadioButton.AutoCheck = false;
                  this.mStaticRadioButton.Name = "mStaticRadioButton";
                  //
                  // ServiceConsoleIPEdit
                  //
                  this.Controls.Add(this.mGroupBox);
                  this.Controls.Add(this.mDHCPRadioButton);
                  resources.ApplyResources(this, "$this");
                  this.Name = "ServiceConsoleIPEdit";
                  this.mGroupBox.ResumeLayout(false);
                  this.ResumeLayout(false);

            }
            #endregion

            private void mEditButton_Click(object sender, EventArgs e)
            {                 
                  using (FormDNSConfig form = new FormDNSConfig())
                  {
				form.DefaultToGatewayTab();
                        // mNetworkSystem comes from SetIpConfig, which must have run before the
                        // button is used.
                        form.Init( mNetworkSystem );
                        if (form.ShowDialog() == DialogResult.OK)
                        {

					// On OK the gateway is reread from the host rather than from the dialog;
					// mDefaultGatewayIP is not updated here.
					Vmomi.Host.IpRouteConfig consoleIpRouteCfg = mNetworkSystem.GetConsoleIpRouteConfig();
					mServiceConsoleDefaultGatewayEdit.AddressString = consoleIpRouteCfg.DefaultGateway;
                        }
                  }

            }

            /// <summary>
            /// Runs on programmatic Checked changes from OnRadioClicked. Leaving DHCP enables the
            /// edit button and restores the stored gateway; entering DHCP disables the button and
            /// again disables the address and mask fields.
            /// </summary>
            private void mDHCPRadioButton_CheckedChanged(object sender, System.EventArgs e)
            {
                  if(mDHCPRadioButton.Checked == false)
                  {
                        mEditButton.Enabled = true;
                        mServiceConsoleDefaultGatewayEdit.AddressString = mDefaultGatewayIP;
                  }
                  else
                  {
                        mEditButton.Enabled = false;
                        mIPAddressEdit.Enabled = false;
                        mSubnetMaskEdit.Enabled = false;
                  }
            }
	}
}
