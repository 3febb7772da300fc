/*
 * Shows a host's DNS settings and default gateways in a two-tab dialog and writes back only the
 * groups the user changed. The caller builds the form, may call DefaultToGatewayTab, then calls
 * Init; Init stores the DNS config, the console and host route configs and the capabilities, then
 * fills the controls through InitDevice and RefreshForm. Event handlers set one dirty flag per
 * group: DNS, console gateway, VMkernel gateway and gateway device. On OK, ApplyChanges validates
 * and sends each dirty group to NetworkSystem in that order, stopping at the first failed check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualInfrastructure;
using Vmomi.Host;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using EvteTo.CustomControls;

namespace VpxClient.HostConfig {
   /// <summary>
   /// Dialog for editing the DNS and default gateway settings of a host.
   /// </summary>
   public class FormDNSConfig : FormPropertiesBase {
      private System.Windows.Forms.GroupBox HostIDGroupBox; 
      private System.Windows.Forms.ComboBox mComboboxVnicId;
      private System.Windows.Forms.Label staticName; 
      private System.Windows.Forms.Label staticDomain; 
      private System.Windows.Forms.RadioButton mAutoDNSRadioButton;
      private System.Windows.Forms.GroupBox mFixedAddressGroupBox;
      private System.Windows.Forms.RadioButton mFixedDNSRadioButton; 
      private System.Windows.Forms.Label staticPreferred; 
      private System.Windows.Forms.Label staticAlternate; 
      private System.Windows.Forms.GroupBox DomainsGroupBox; 
      private System.Windows.Forms.Label staticExample; 
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.TabPage mTabDNS;
      private System.Windows.Forms.TabPage mTabGateways;

      private EvteTo.CustomControls.IPAddressEdit mIpEditConsoleGateway; 
      private System.Windows.Forms.Label staticDefaultGateway; 
      private System.Windows.Forms.GroupBox mServiceConsoleGrpBox;
      private EvteTo.CustomControls.IPAddressEdit mIpEditVmkGateway;
      private System.Windows.Forms.Label mLabelConsoleVnic;

      /// <summary>
      /// Host network service. It supplies the network info and config while the form is filled,
      /// and it receives every update.
      /// </summary>
      private NetworkSystem mNetworkSystem = null;
      private EvteTo.CustomControls.IPAddressEdit mIpEditDNS1;
      private EvteTo.CustomControls.IPAddressEdit mIpEditDNS2;

      /// <summary>
      /// Working copy of the host's DNS settings. ApplyChanges edits it in place and sends it back
      /// whole.
      /// </summary>
      private DnsConfig mDnsConfig = null;
      private IpRouteConfig mConsoleRouteConfig = null;
      private IpRouteConfig mHostRouteConfig = null;
      /// <summary>
      /// Read only inside RefreshForm, so it must be set before Init runs.
      /// </summary>
      private bool        bShowGatewayTabFirst = false;
      /// <summary>
      /// Set by the DNS-related change handlers and never cleared here. While it is false,
      /// ApplyChanges skips DNS validation and the DNS update entirely.
      /// </summary>
      private bool      bDNSDirty=false;
      private System.Windows.Forms.TabControl mTabControl;
      private System.Windows.Forms.Label mGatewayDev;
      private System.Windows.Forms.ComboBox mGatewayDevComboBox;
      /// <summary>
      /// The three flags below are set only by change handlers attached at the end of Init. Filling
      /// the gateway and device controls beforehand therefore leaves them false.
      /// </summary>
      private bool mServiceConsoleGatewayDirty = false;
      private bool mVMkernelGatewayDirty = false;
      private bool mDevDirty = false;
      private EvteTo.CustomControls.ValidatingTextBox mTextHostname;
      private RestartWarning mRestartWarning;
      private System.Windows.Forms.GroupBox mVMkernelGrpBox;
      private System.Windows.Forms.Label mVmKernelStaticlbl;
      private EvteTo.CustomControls.ValidatingTextBox mTextSearchDomains;
      private EvteTo.CustomControls.ValidatingTextBox mTextDomain;
      private System.Windows.Forms.Label staticVMKernelWarn;

      /// <summary>
      /// Decides whether the service console NIC list or the host vnic list is used, and whether
      /// the console gateway group is shown.
      /// </summary>
      private NetCapabilities mCapabilities = null;

      /// <summary>
      /// The designer sets every FinalFormat to an empty string, so the validation patterns have to
      /// be assigned after InitializeComponent.
      /// </summary>
      public FormDNSConfig() {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Accepts one or more dot-separated labels, each starting with a letter or digit followed
         // by letters, digits, hyphens or underscores. For example, "esx-01.lab" passes and "-esx"
         // fails.
         mTextHostname.FinalFormat = 
            "^([a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)(\\.[a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)*$";
         // Needs at least one label ending in a dot before a final run of word characters.
         // "example.com" passes, but a bare "localhost" fails.
         mTextDomain.FinalFormat = "^([a-zA-Z0-9]([-a-zA-Z0-9]*)\\.)+(((\\w)*)\\w$)";

         // Accepts zero or more domain names, each followed by optional whitespace, so an empty
         // box passes. For example, "a.com b.org" passes, while a leading space fails because this
         // text is not trimmed before the check.
         mTextSearchDomains.FinalFormat =
            "^(([a-zA-Z0-9]([-a-zA-Z0-9]*)\\.)+((\\w)+)(\\s)*)*$";

         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      /// <summary>
      /// Fetches the four configs from the host and passes them to the full overload. Any exception
      /// from the fetch or from filling the form is shown in a dialog and not rethrown.
      /// </summary>
      public void 
      Init(NetworkSystem networkSystem) {
         try {
            Init(networkSystem, networkSystem.GetDnsConfig(),
                                networkSystem.GetConsoleIpRouteConfig(),
                                networkSystem.GetIpRouteConfig(),
                                networkSystem.GetCapabilities());
         } catch (Exception e) {
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// The fields must be stored before InitDevice and RefreshForm, which read mNetworkSystem,
      /// mConsoleRouteConfig, mDnsConfig and mCapabilities.
      /// </summary>
      public void Init(NetworkSystem networkSystem, DnsConfig dnsConfig,
                           IpRouteConfig consoleRouteConfig, 
                           IpRouteConfig hostRouteConfig, NetCapabilities capabilities) {
         mNetworkSystem = networkSystem;
         mDnsConfig = dnsConfig;
         mConsoleRouteConfig = consoleRouteConfig;
         mHostRouteConfig = hostRouteConfig;
         mCapabilities = capabilities;
         InitDevice();
         RefreshForm();
         this.mTextHostname.TextChanged += new EventHandler(HostNameOrDomainTextChanged);
         this.mTextDomain.TextChanged += new EventHandler(HostNameOrDomainTextChanged);
         this.mComboboxVnicId.SelectedIndexChanged += new System.EventHandler(DnsSettingChanged);

         this.mIpEditDNS1.IpAddressChanged += new System.EventHandler(DnsSettingChanged);
         this.mIpEditDNS2.IpAddressChanged += new System.EventHandler(DnsSettingChanged);
         this.mTextSearchDomains.TextChanged += new System.EventHandler(DnsSettingChanged);
         this.mAutoDNSRadioButton.CheckedChanged += new System.EventHandler(DnsSettingChanged);

         this.mIpEditConsoleGateway.IpAddressChanged += new System.EventHandler(mIpEditConsoleGateway_IpAddressChanged);
         this.mIpEditVmkGateway.IpAddressChanged += new System.EventHandler(mIpEditVmkGateway_IpAddressChanged);
         this.mGatewayDevComboBox.SelectedIndexChanged += new System.EventHandler(mGatewayDevComboBox_SelectedIndexChanged);

         // Gives focus to the host name box when Init finishes.
         this.mTextHostname.Focus();
      }

      /// <summary>
      /// Has an effect only when called before Init, because RefreshForm checks the flag once while
      /// the form is being filled.
      /// </summary>
      public void
      DefaultToGatewayTab() {
         bShowGatewayTabFirst = true;
      }

      /// <summary>
      /// Index 0 is always the localized "Auto" entry, followed by the console vnic device names in
      /// order. ApplyChanges maps index 0 back to a null GatewayDevice.
      /// </summary>
      private void InitDevice() {
         mGatewayDevComboBox.Items.Clear();
         mGatewayDevComboBox.Items.Add(Resource.GetString("HostConfig.FormDNSConfig.Auto"));
         NetworkInfo ni = mNetworkSystem.GetNetworkInfo();
         foreach (VirtualNic vnic in ni.ConsoleVnic) {
            mGatewayDevComboBox.Items.Add(vnic.Device);
         }
         // With exactly one console vnic the choice is fixed, so the box is disabled. With none,
         // only "Auto" is listed and the box stays enabled.
         if (ni.ConsoleVnic.Count == 1) {
            mGatewayDevComboBox.Enabled = false;
         }
         if (mConsoleRouteConfig.GatewayDevice != null) {
            int index = mGatewayDevComboBox.Items.IndexOf(
               mConsoleRouteConfig.GatewayDevice);
            // If the stored device name is not in the list, nothing is selected and the index
            // stays -1. ApplyChanges then skips the device update even when mDevDirty is set.
            if (index != -1) {
               mGatewayDevComboBox.SelectedIndex = index;
            }
         } else {
            mGatewayDevComboBox.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Update the UI from the current DNS and routing configuration.
      /// </summary>
      protected override void RefreshForm() {
         // Set the values in the Identification group box.
         mTextHostname.Text = mDnsConfig.HostName;
         mTextDomain.Text = mDnsConfig.DomainName;

         // Set the static or dynamic button mAutoDNS either auto or static.
         if (mDnsConfig.Dhcp == true) {
            mAutoDNSRadioButton.Checked = true;
         } else {
            mFixedDNSRadioButton.Checked = true;
         }
         RefreshDNSControls();

         // Without a service console NIC, the console gateway group is hidden and the VMkernel
         // group moves into its place.
         if (mCapabilities.UsesServiceConsoleNic == false) {
            mLabelConsoleVnic.Text = Resource.GetString("FormDNSConfig.SelectNetworkAdapter");
            mServiceConsoleGrpBox.Visible = false;
            mVMkernelGrpBox.Location = mServiceConsoleGrpBox.Location;
         }

         NetworkConfig netConfig = mNetworkSystem.GetNetworkConfig();
         VirtualNic.ConfigArray nics = null;
         // Chooses the same NIC family that the adapter label describes.
         if (mCapabilities.UsesServiceConsoleNic == true) {
            nics = netConfig.ConsoleVnic;
         } else {
            nics = netConfig.Vnic;                        
         }

         // Add all the DHCP nics to the dropdownlist //
         foreach (VirtualNic.Config nic in nics) {
            // Only adapters that get their IP by DHCP can supply DNS automatically, so only those
            // are offered.
            if (nic.Spec.Ip.Dhcp == true) {
               mComboboxVnicId.Items.Add(nic.Device);

               // Select the nic that was last used for these DNS settings //
               if (nic.Device == mDnsConfig.VirtualNicDevice) {
                  mComboboxVnicId.SelectedItem = nic.Device;
               }
            }
         }

         // Disable automatic config when no adapter uses DHCP.
         if (mComboboxVnicId.Items.Count == 0) {
            mAutoDNSRadioButton.Enabled = false;
         } else {
            // If the device saved in mDnsConfig is not among the DHCP adapters, the first adapter
            // is used instead.
            if (mComboboxVnicId.SelectedItem == null) {
               mComboboxVnicId.SelectedIndex = 0;
            }
         }

         // Check to see if there are servers and that at least one is configured just
         // to avoid an IndexOutOfRangeException from being thrown
         if (mDnsConfig.Address.Count > 0) {
            mIpEditDNS1.AddressString = mDnsConfig.Address[0];
         }

         if (mDnsConfig.Address.Count > 1) {
            mIpEditDNS2.AddressString = mDnsConfig.Address[1];
         }

         // Joins the search domains with single spaces, which is the separator ApplyChanges splits
         // on. For example, ["a.com","b.org"] becomes "a.com b.org".
         mTextSearchDomains.Text ="";

         foreach (string s in mDnsConfig.SearchDomain) {
            if (mTextSearchDomains.Text != "") {
               mTextSearchDomains.Text += " "; 
            }
            mTextSearchDomains.Text += s;
         }

         if (mConsoleRouteConfig.DefaultGateway != null) {
            mIpEditConsoleGateway.AddressString = 
               mConsoleRouteConfig.DefaultGateway;
         }

         if (mHostRouteConfig.DefaultGateway != null) {
            mIpEditVmkGateway.AddressString = 
               mHostRouteConfig.DefaultGateway;
         }

         // The VMkernel gateway can only be edited when the host has at least one vnic.
         if (netConfig.Vnic.Count > 0) {
            mIpEditVmkGateway.Enabled = true;
         } else {
            mIpEditVmkGateway.Enabled = false;
         }

         if (bShowGatewayTabFirst == true) {
            mTabControl.SelectedTab = mTabGateways;
         }
         staticVMKernelWarn.Visible = !(mCapabilities.UsesServiceConsoleNic);

         // Makes room for the warning label only when it is shown. For example, if the edit's
         // Bottom is 60 and the label is 26 high, the box becomes 60+10+28=98 high; otherwise it
         // is 70.
         if (mCapabilities.UsesServiceConsoleNic == false) mVMkernelGrpBox.Height = mIpEditVmkGateway.Bottom + 10 + (staticVMKernelWarn.Height + 2);
         else mVMkernelGrpBox.Height = mIpEditVmkGateway.Bottom + 10;
      }

      /// <summary>
      /// Okay button pressed, validate and commit changes
      /// </summary>
      protected override void ApplyChanges() {
         // Each validation failure shows an error, resets DialogResult to None so the dialog stays
         // open, and returns. Groups already sent to the host stay sent.
         try {
            if (bDNSDirty == true) {
               // The checks run on the trimmed text. After both checks pass, the typed text is put
               // back, and that text is what gets stored in mDnsConfig.
               string oldValue = mTextHostname.Text;
               mTextHostname.Text = mTextHostname.Text.Trim();

               if (!I18N.IsEnglishText(mTextHostname.Text)) {
                  Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                  mTextHostname.Text = oldValue;
                  mTextHostname.Focus();
                  DialogResult = DialogResult.None;
                  return;
               }

               // verify that both the domain and hostname are valid syntax //
               if (!mTextHostname.FormatValid()) {
                  Dialogs.ShowError(Resource.GetString("HostConfig.FormDNSConfig.HostNameFormat"), Resource.GetString("HostConfig.FormDNSConfig.Caption"));
                  mTextHostname.Text = oldValue;
                  mTextHostname.Focus();
                  DialogResult = DialogResult.None;
                  return;
               }

               mTextHostname.Text = oldValue;

               // validate the domain name

               oldValue = mTextDomain.Text;
               mTextDomain.Text = mTextDomain.Text.Trim();

               if (!I18N.IsEnglishText(mTextDomain.Text)) {
                  Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                  mTextDomain.Text = oldValue;
                  mTextDomain.Focus();
                  DialogResult = DialogResult.None;
                  return;
               }

               // verify that both the domain and hostname are valid syntax //
               if (!mTextDomain.FormatValid()) {
                  Dialogs.ShowError(Resource.GetString("HostConfig.FormDNSConfig.DomainNameFormat"), Resource.GetString("HostConfig.FormDNSConfig.Caption"));
                  mTextDomain.Text = oldValue;
                  mTextDomain.Focus();
                  DialogResult = DialogResult.None;
                  return;
               }

               mTextDomain.Text = oldValue;

               // mDnsConfig is changed here, before the server and search-domain checks. A later
               // failure therefore leaves these edits in the working copy without sending them.
               mDnsConfig.HostName = mTextHostname.Text;
               mDnsConfig.DomainName = mTextDomain.Text;

               if (mAutoDNSRadioButton.Checked == true) {
                  mDnsConfig.Dhcp = true;
                  // Holds null if no adapter is selected.
                  mDnsConfig.VirtualNicDevice = (string)(mComboboxVnicId.SelectedItem);
               } else {
                  mDnsConfig.VirtualNicDevice = null;
                  mDnsConfig.Dhcp = false;
               }

               // The list keeps the order preferred, then alternate. Empty fields are skipped, so
               // it can end up with one entry or none.
               StringArray dnsServers = new StringArray();
               if (mIpEditDNS1.AddressString != "") {
                  if (!IPAddressEdit.CheckIp(mIpEditDNS1.AddressString)) {
                     Dialogs.ShowError(Resource.GetString("DnsIpError"));
                     DialogResult = DialogResult.None;
                     return;
                  }
                  dnsServers.Append(mIpEditDNS1.AddressString);
               }

               if (mIpEditDNS2.AddressString != "") {
                  if (!IPAddressEdit.CheckIp(mIpEditDNS2.AddressString)) {
                     Dialogs.ShowError(Resource.GetString("DnsIpError"));
                     DialogResult = DialogResult.None;
                     return;
                  }
                  dnsServers.Append(mIpEditDNS2.AddressString);
               }
               mDnsConfig.Address = dnsServers;

               // verify that search domains are valid syntax //
               if (!I18N.IsEnglishText(mTextSearchDomains.Text)) {
                  Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
                  mTextSearchDomains.Focus();
                  DialogResult = DialogResult.None;
                  return;
               }

               if (!mTextSearchDomains.FormatValid()) {
                  Dialogs.ShowError(Resource.GetString("HostConfig.FormDNSConfig.DomainSearchFormat"), Resource.GetString("HostConfig.FormDNSConfig.Caption"));
                  mTextSearchDomains.Focus();
                  DialogResult = DialogResult.None;
                  return;
               }

               // Commit the search domain changes //
               StringArray searchDomains = new VirtualInfrastructure.StringArray();

               // Repeated spaces produce empty pieces, and the trim check drops them. For example,
               // "a.com  b.org" splits into three pieces but yields two domains.
               string[] domains = mTextSearchDomains.Text.Split(new char[] { ' ' });
               foreach (string domainName in domains) {
                  // Strip spaces from string ends //
                  string newString = domainName.Trim();
                  if (newString != "") {
                     searchDomains.Append(newString);
                  }
               }
               mDnsConfig.SearchDomain = searchDomains;
               // This is the only place DNS changes reach the host, and it runs only after every
               // DNS check has passed.
               mNetworkSystem.UpdateDnsConfig(mDnsConfig);
            }

            if (mServiceConsoleGatewayDirty == true) {
               // A fresh config carries just DefaultGateway. An empty edit field sends a null
               // gateway.
               IpRouteConfig config = IpRouteConfig.NewInstance();

               // did they clear the gateway?
               if (String.Compare(mIpEditConsoleGateway.AddressString, "") == 0) {
                  config.DefaultGateway = null;
               }
               // otherwise, they changed it, verify the validity of it   
               else {
                  if (IPAddressEdit.CheckIp(mIpEditConsoleGateway.AddressString) == false) {
                     Dialogs.ShowError(Resource.GetString("GatewayIpError"));
                     DialogResult = DialogResult.None;
                     return;
                  }
                  config.DefaultGateway = mIpEditConsoleGateway.AddressString;
               }

               mNetworkSystem.UpdateConsoleIpRouteConfig(config);
            }

            if (mVMkernelGatewayDirty == true) {
               // Same handling as the console gateway, but it goes to the host route config.
               IpRouteConfig config = IpRouteConfig.NewInstance();

               // did they clear the gateway?
               if (String.Compare(mIpEditVmkGateway.AddressString, "") == 0) {
                  config.DefaultGateway = null;
               }
               // otherwise, they changed it, verify the validity of it   
               else {
                  if (IPAddressEdit.CheckIp(mIpEditVmkGateway.AddressString) == false) {
                     Dialogs.ShowError(Resource.GetString("GatewayIpError"));
                     DialogResult = DialogResult.None;
                     return;
                  }
                  config.DefaultGateway = mIpEditVmkGateway.AddressString;
               }

               mNetworkSystem.UpdateIpRouteConfig(config);
            }

            // Runs after the gateway updates. It fetches the console route config again from the
            // host and changes only GatewayDevice, using null for the "Auto" entry at index 0.
            if (mDevDirty == true) {
               if (mGatewayDevComboBox.SelectedIndex >= 0) {
                  IpRouteConfig config = mNetworkSystem.GetConsoleIpRouteConfig();
                  if (mGatewayDevComboBox.SelectedIndex == 0) {
                     config.GatewayDevice = null;
                  } else {
                     config.GatewayDevice = mGatewayDevComboBox.SelectedItem.ToString();
                  }
                  mNetworkSystem.UpdateConsoleIpRouteConfig(config);
               }
            }
         } catch (Exception e) {
            Dialogs.ShowException(e);
            DialogResult = DialogResult.None;
            return;
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Besides layout, this wires mTextHostname.TextChanged to DnsSettingChanged. Init later adds
      /// HostNameOrDomainTextChanged to the same event, so host name edits reach both handlers.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDNSConfig));
         this.HostIDGroupBox = new System.Windows.Forms.GroupBox();
         this.mTextDomain = new EvteTo.CustomControls.ValidatingTextBox();
         this.mRestartWarning = new VpxClient.HostConfig.RestartWarning();
         this.mTextHostname = new EvteTo.CustomControls.ValidatingTextBox();
         this.staticDomain = new System.Windows.Forms.Label();
         this.staticName = new System.Windows.Forms.Label();
         this.mAutoDNSRadioButton = new System.Windows.Forms.RadioButton();
         this.mFixedAddressGroupBox = new System.Windows.Forms.GroupBox();
         this.mComboboxVnicId = new System.Windows.Forms.ComboBox();
         this.staticAlternate = new System.Windows.Forms.Label();
         this.staticPreferred = new System.Windows.Forms.Label();
         this.mLabelConsoleVnic = new System.Windows.Forms.Label();
         this.mIpEditDNS1 = new EvteTo.CustomControls.IPAddressEdit();
         this.mIpEditDNS2 = new EvteTo.CustomControls.IPAddressEdit();
         this.mFixedDNSRadioButton = new System.Windows.Forms.RadioButton();
         this.DomainsGroupBox = new System.Windows.Forms.GroupBox();
         this.mTextSearchDomains = new EvteTo.CustomControls.ValidatingTextBox();
         this.staticExample = new System.Windows.Forms.Label();
         this.mTabControl = new System.Windows.Forms.TabControl();
         this.mTabDNS = new System.Windows.Forms.TabPage();
         this.mTabGateways = new System.Windows.Forms.TabPage();
         this.mVMkernelGrpBox = new System.Windows.Forms.GroupBox();
         this.staticVMKernelWarn = new System.Windows.Forms.Label();
         this.mVmKernelStaticlbl = new System.Windows.Forms.Label();
         this.mIpEditVmkGateway = new EvteTo.CustomControls.IPAddressEdit();
         this.mServiceConsoleGrpBox = new System.Windows.Forms.GroupBox();
         this.mGatewayDevComboBox = new System.Windows.Forms.ComboBox();
         this.mGatewayDev = new System.Windows.Forms.Label();
         this.staticDefaultGateway = new System.Windows.Forms.Label();
         this.mIpEditConsoleGateway = new EvteTo.CustomControls.IPAddressEdit();
         this.HostIDGroupBox.SuspendLayout();
         this.mFixedAddressGroupBox.SuspendLayout();
         this.DomainsGroupBox.SuspendLayout();
         this.mTabControl.SuspendLayout();
         this.mTabDNS.SuspendLayout();
         this.mTabGateways.SuspendLayout();
         this.mVMkernelGrpBox.SuspendLayout();
         this.mServiceConsoleGrpBox.SuspendLayout();
         this.SuspendLayout();
         //
         // HostIDGroupBox
         //
         this.HostIDGroupBox.Controls.Add(this.mTextDomain);
         this.HostIDGroupBox.Controls.Add(this.mRestartWarning);
         this.HostIDGroupBox.Controls.Add(this.mTextHostname);
         this.HostIDGroupBox.Controls.Add(this.staticDomain);
         this.HostIDGroupBox.Controls.Add(this.staticName);
         resources.ApplyResources(this.HostIDGroupBox, "HostIDGroupBox");
         this.HostIDGroupBox.Name = "HostIDGroupBox";
         this.HostIDGroupBox.TabStop = false;
         //
         // mTextDomain
         //
         this.mTextDomain.FinalFormat = "";
         this.mTextDomain.InputFormat = "";
         resources.ApplyResources(this.mTextDomain, "mTextDomain");
         this.mTextDomain.Name = "mTextDomain";
         //
         // mRestartWarning
         //
         resources.ApplyResources(this.mRestartWarning, "mRestartWarning");
         this.mRestartWarning.Name = "mRestartWarning";
         this.mRestartWarning.TabStop = false;
         //
         // mTextHostname
         //
         this.mTextHostname.FinalFormat = "";
         this.mTextHostname.InputFormat = "";
         resources.ApplyResources(this.mTextHostname, "mTextHostname");
         this.mTextHostname.Name = "mTextHostname";
         this.mTextHostname.TextChanged += new System.EventHandler(this.DnsSettingChanged);
         //
         // staticDomain
         //
         resources.ApplyResources(this.staticDomain, "staticDomain");
         this.staticDomain.Name = "staticDomain";
         //
         // staticName
         //
         resources.ApplyResources(this.staticName, "staticName");
         this.staticName.Name = "staticName";
         //
         // mAutoDNSRadioButton
         //
         resources.ApplyResources(this.mAutoDNSRadioButton, "mAutoDNSRadioButton");
         this.mAutoDNSRadioButton.Name = "mAutoDNSRadioButton";
         this.mAutoDNSRadioButton.Click += new System.EventHandler(this.mAutoDNSRadioButton_Click);
         //
         // mFixedAddressGroupBox
         //
         this.mFixedAddressGroupBox.Controls.Add(this.mComboboxVnicId);
         this.mFixedAddressGroupBox.Controls.Add(this.staticAlternate);
         this.mFixedAddressGroupBox.Controls.Add(this.staticPreferred);
         this.mFixedAddressGroupBox.Controls.Add(this.mLabelConsoleVnic);
         this.mFixedAddressGroupBox.Controls.Add(this.mIpEditDNS1);
         this.mFixedAddressGroupBox.Controls.Add(this.mIpEditDNS2);
         this.mFixedAddressGroupBox.Controls.Add(this.mAutoDNSRadioButton);
         this.mFixedAddressGroupBox.Controls.Add(this.mFixedDNSRadioButton);
         resources.ApplyResources(this.mFixedAddressGroupBox, "mFixedAddressGroupBox");
         this.mFixedAddressGroupBox.Name = "mFixedAddressGroupBox";
         this.mFixedAddressGroupBox.TabStop = false;
         mComboboxVnicId.DropDownStyle = ComboBoxStyle.DropDownList;
         //
         // mComboboxVnicId
         //
         resources.ApplyResources(this.mComboboxVnicId, "mComboboxVnicId");
         this.mComboboxVnicId.Name = "mComboboxVnicId";
         //
         // staticAlternate
         //
         resources.ApplyResources(this.staticAlternate, "staticAlternate");
         this.staticAlternate.Name = "staticAlternate";
         //
         // staticPreferred
         //
         resources.ApplyResources(this.staticPreferred, "staticPreferred");
         this.staticPreferred.Name = "staticPreferred";
         //
         // mLabelConsoleVnic
         //
         resources.ApplyResources(this.mLabelConsoleVnic, "mLabelConsoleVnic");
         this.mLabelConsoleVnic.Name = "mLabelConsoleVnic";
         //
         // mIpEditDNS1
         //
         this.mIpEditDNS1.Address = ((uint) (0));
         this.mIpEditDNS1.AddressString = "";
         this.mIpEditDNS1.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.mIpEditDNS1, "mIpEditDNS1");
         this.mIpEditDNS1.Name = "mIpEditDNS1";
         //
         // mIpEditDNS2
         //
         this.mIpEditDNS2.Address = ((uint) (0));
         this.mIpEditDNS2.AddressString = "";
         this.mIpEditDNS2.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.mIpEditDNS2, "mIpEditDNS2");
         this.mIpEditDNS2.Name = "mIpEditDNS2";
         //
         // mFixedDNSRadioButton
         //
         resources.ApplyResources(this.mFixedDNSRadioButton, "mFixedDNSRadioButton");
         this.mFixedDNSRadioButton.Name = "mFixedDNSRadioButton";
         this.mFixedDNSRadioButton.Click += new System.EventHandler(this.mFixedDNSRadioButton_Click);
         //
         // DomainsGroupBox
         //
         this.DomainsGroupBox.Controls.Add(this.mTextSearchDomains);
         this.DomainsGroupBox.Controls.Add(this.staticExample);
         resources.ApplyResources(this.DomainsGroupBox, "DomainsGroupBox");
         this.DomainsGroupBox.Name = "DomainsGroupBox";
         this.DomainsGroupBox.TabStop = false;
         //
         // mTextSearchDomains
         //
         this.mTextSearchDomains.FinalFormat = "";
         this.mTextSearchDomains.InputFormat = "";
         resources.ApplyResources(this.mTextSearchDomains, "mTextSearchDomains");
         this.mTextSearchDomains.Name = "mTextSearchDomains";
         //
         // staticExample
         //
         resources.ApplyResources(this.staticExample, "staticExample");
         this.staticExample.Name = "staticExample";
         //
         // mTabControl
         //
         this.mTabControl.Controls.Add(this.mTabDNS);
         this.mTabControl.Controls.Add(this.mTabGateways);
         resources.ApplyResources(this.mTabControl, "mTabControl");
         this.mTabControl.Name = "mTabControl";
         this.mTabControl.SelectedIndex = 0;
         //
         // mTabDNS
         //
         this.mTabDNS.Controls.Add(this.DomainsGroupBox);
         this.mTabDNS.Controls.Add(this.HostIDGroupBox);
         this.mTabDNS.Controls.Add(this.mFixedAddressGroupBox);
         resources.ApplyResources(this.mTabDNS, "mTabDNS");
         this.mTabDNS.Name = "mTabDNS";
         //
         // mTabGateways
         //
         this.mTabGateways.Controls.Add(this.mVMkernelGrpBox);
         this.mTabGateways.Controls.Add(this.mServiceConsoleGrpBox);
         resources.ApplyResources(this.mTabGateways, "mTabGateways");
         this.mTabGateways.Name = "mTabGateways";
         //
         // mVMkernelGrpBox
         //
         this.mVMkernelGrpBox.Controls.Add(this.staticVMKernelWarn);
         this.mVMkernelGrpBox.Controls.Add(this.mVmKernelStaticlbl);
         this.mVMkernelGrpBox.Controls.Add(this.mIpEditVmkGateway);
         resources.ApplyResources(this.mVMkernelGrpBox, "mVMkernelGrpBox");
         this.mVMkernelGrpBox.Name = "mVMkernelGrpBox";
         this.mVMkernelGrpBox.TabStop = false;
         //
         // staticVMKernelWarn
         //
         resources.ApplyResources(this.staticVMKernelWarn, "staticVMKernelWarn");
         this.staticVMKernelWarn.Name = "staticVMKernelWarn";
       //
       // mVmKernelStaticlbl
       //
         resources.ApplyResources(this.mVmKernelStaticlbl, "mVmKernelStaticlbl");
         this.mVmKernelStaticlbl.Name = "mVmKernelStaticlbl";
      //
      // mIpEditVmkGateway
      //
         this.mIpEditVmkGateway.Address = ((uint)(0));
         this.mIpEditVmkGateway.AddressString = "";
         resources.ApplyResources(this.mIpEditVmkGateway, "mIpEditVmkGateway");
         this.mIpEditVmkGateway.Name = "mIpEditVmkGateway";
         //
         // mServiceConsoleGrpBox
         //
         this.mServiceConsoleGrpBox.Controls.Add(this.mGatewayDevComboBox);
         this.mServiceConsoleGrpBox.Controls.Add(this.mGatewayDev);
         this.mServiceConsoleGrpBox.Controls.Add(this.staticDefaultGateway);
         this.mServiceConsoleGrpBox.Controls.Add(this.mIpEditConsoleGateway);
         resources.ApplyResources(this.mServiceConsoleGrpBox, "mServiceConsoleGrpBox");
         this.mServiceConsoleGrpBox.Name = "mServiceConsoleGrpBox";
         this.mServiceConsoleGrpBox.TabStop = false;
         //
         // mGatewayDevComboBox
         //
         this.mGatewayDevComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mGatewayDevComboBox, "mGatewayDevComboBox");
         this.mGatewayDevComboBox.Name = "mGatewayDevComboBox";
         //
         // mGatewayDev
         //
         resources.ApplyResources(this.mGatewayDev, "mGatewayDev");
         this.mGatewayDev.Name = "mGatewayDev";
         //
         // staticDefaultGateway
         //
         resources.ApplyResources(this.staticDefaultGateway, "staticDefaultGateway");
         this.staticDefaultGateway.Name = "staticDefaultGateway";
         //
         // mIpEditConsoleGateway
         //
         this.mIpEditConsoleGateway.Address = ((uint) (0));
         this.mIpEditConsoleGateway.AddressString = "";
         resources.ApplyResources(this.mIpEditConsoleGateway, "mIpEditConsoleGateway");
         this.mIpEditConsoleGateway.Name = "mIpEditConsoleGateway";
         //
         // FormDNSConfig
         //
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mTabControl);
         this.Name = "FormDNSConfig";
         this.Controls.SetChildIndex(this.mTabControl, 0);
         this.HostIDGroupBox.ResumeLayout(false);
         this.HostIDGroupBox.PerformLayout();
         this.mFixedAddressGroupBox.ResumeLayout(false);
         this.DomainsGroupBox.ResumeLayout(false);
         this.DomainsGroupBox.PerformLayout();
         this.mTabControl.ResumeLayout(false);
         this.mTabDNS.ResumeLayout(false);
         this.mTabGateways.ResumeLayout(false);
         this.mVMkernelGrpBox.ResumeLayout(false);
         this.mServiceConsoleGrpBox.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Automatic mode enables the adapter picker and disables the server fields. Fixed mode does
      /// the reverse.
      /// </summary>
      private void RefreshDNSControls() {
         bool state = mAutoDNSRadioButton.Checked;
         mLabelConsoleVnic.Enabled = state;
         mComboboxVnicId.Enabled = state;
         staticPreferred.Enabled = !state;
         staticAlternate.Enabled = !state;
         mIpEditDNS1.Enabled = !state;
         mIpEditDNS2.Enabled = !state;
      }

      /// <summary>
      /// Keeps the other radio button opposite to this one, then updates which controls are
      /// enabled.
      /// </summary>
      private void mAutoDNSRadioButton_Click(object sender, System.EventArgs e) {
         mFixedDNSRadioButton.Checked = !mAutoDNSRadioButton.Checked;
         RefreshDNSControls();
      }

      private void mFixedDNSRadioButton_Click(object sender, System.EventArgs e) {
         mAutoDNSRadioButton.Checked = !mFixedDNSRadioButton.Checked;
         RefreshDNSControls();
      }

      /// <summary>
      /// Tell us that the DnsConfig has been changed, so we should update.
      /// </summary>
      private void DnsSettingChanged(System.Object sender, System.EventArgs e) {
         bDNSDirty = true;
      }

      /// <summary>
      /// The host name or domain has changed: enable OK only when both are
      /// filled in, and mark the DNS settings as changed.
      /// </summary>
      private void HostNameOrDomainTextChanged(Object sender, System.EventArgs e) {
         // OK is disabled while either box is empty. A change that leaves one of them empty does
         // not mark DNS dirty here.
         if ((mTextDomain.Text.Length == 0) ||
             (mTextHostname.Text.Length == 0)) {
            OkEnabled = false;
         } else {
            OkEnabled = true;
            bDNSDirty = true;
         }
      }

      private void mGatewayDevComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
         mDevDirty = true;
      }

      /// <summary>
      /// Chooses the help topic from the selected tab. If neither tab is selected, mHelpID keeps
      /// its previous value.
      /// </summary>
      protected override void DetermineHelpID() {
         if (mTabControl.SelectedTab == mTabDNS) {
            mHelpID = 1073;
            return;
         }
         if (mTabControl.SelectedTab == mTabGateways) {
            mHelpID = 1074;
         }
      }

      /// <summary>
      /// Read by ApplyChanges to decide whether to send a console route update.
      /// </summary>
      private void mIpEditConsoleGateway_IpAddressChanged(object sender, System.EventArgs e) {
         mServiceConsoleGatewayDirty = true;
      }

      /// <summary>
      /// Read by ApplyChanges to decide whether to send a host route update.
      /// </summary>
      private void mIpEditVmkGateway_IpAddressChanged(object sender, System.EventArgs e) {
         mVMkernelGatewayDirty = true;
      }
   }
}
