/*
 * Shows the general properties of one iSCSI adapter and applies the edits a user makes in a
 * configuration dialog. Assigning iSCSIHba picks a software or hardware layout and fills read-only
 * text boxes from the adapter; the config button opens a matching dialog and sends only the
 * changed values to the StorageSystem as asynchronous calls. Four flags track the calls still
 * outstanding; each completion callback clears its own flag, and WaitHandler(false) is raised only
 * when none remain. A completed enable change starts a chain: storage device info is re-read, then
 * firewall info, then the swISCSIClient ruleset is switched to match the new state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.HostConfig.EthernetVSwitches;
using VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard;
using Vmomi;
using Vmomi.Host;
using VpxClientCommon.Util;
using VirtualInfrastructure;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class PageiScsiGeneral : System.Windows.Forms.UserControl
   {
      // RuleKey for iSCSI (swISCSIClient) found in hostsvc.xml.  This must match.
      const string mSwiscsiRuleKey = "swISCSIClient";
      /// <summary>
      /// Compared with the server's ProductLineId; on a match, enabling software iSCSI never offers
      /// the service console wizard.
      /// </summary>
      static string mEmbeddedESXProductLine = "embeddedEsx";

      private GroupBox miScsiPropertiesGroup;
      private Label staticiScsiName;
      private Label staticiScsiAlias;
      private TextBox miScsiAlias;
      private TextBox miScsiName;

      private GroupBox miScsiSoftwareGroup;
      private Label staticSoftwareStatus;
      private TextBox mSoftwareStatus;

      private GroupBox miScsiHardwareGroup;
      private Label staticNetworkInterfaceProps;
      private Label staticSpeeds;
      private Label staticMACAddress;
      private Label staticIPSettings;
      private Label staticIPAddress;
      private Label staticDiscoveryMethods;
      private Label staticSubnetMask;
      private Label staticDefaultGateway;
      private Label staticDNSServers;
      private Label staticDNSServer1;
      private Label staticDNSServer2;
      private TextBox mTargetDiscoveryMethods;
      private TextBox mSpeeds;
      private TextBox mMACAddress;
      private TextBox mDefaultGateway;
      private TextBox mSubnetMask;
      private TextBox mIPAddress;
      private TextBox mDNSServer1;
      private TextBox mDNSServer2;

      private Button mConfigButton;

      /// <summary>
      /// Adapter being shown; when null, the software layout is used and every field is blank.
      /// </summary>
      InternetScsiHba miScsiHba;
      StorageSystem mStorageSystem;
      /// <summary>
      /// Last StorageDeviceInfo read after a successful enable change; its
      /// SoftwareInternetScsiEnabled value feeds iSCSIEnabled.
      /// </summary>
      StorageDeviceInfo mStorageCfg;
      /// <summary>
      /// Compared with the dialog's choice to decide whether an enable or disable request is
      /// needed.
      /// </summary>
      bool miScsiEnabled;

      /// <summary>
      /// One flag per kind of asynchronous update: set once the request is issued, cleared in the
      /// matching callback, and reset by InitializePage.
      /// </summary>
      bool mEnabledChanging;
      bool mNameChanging;
      bool mAliasChanging;
      bool mIPChanging;

      private HostSystem mHost;
      /// <summary>
      /// Called with true when at least one update is sent and with false when the last outstanding
      /// one completes; may be null, so every call is guarded.
      /// </summary>
      public FormiScsiInitiatorProps.SetWaitModeHandler WaitHandler;

      /// <summary>
      /// Set only after an IP properties update succeeds; nothing in this class resets it, so the
      /// owner reads it once editing is done.
      /// </summary>
      private bool mRescanRequired = false;

      private System.ComponentModel.Container components = null;

      public PageiScsiGeneral()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         // With no adapter assigned yet, this shows the hardware layout with every field cleared.
         SetHardwareView();
         mConfigButton.Click += new EventHandler(mConfigButton_Click);
      }

      public HostSystem Host
      {
         set
         {
            mHost = value;
         }
      }

      public bool RescanRequired
      {
         get
         {
            return mRescanRequired;
         }
      }

      /// <summary>
      /// Shows the software group, hides the hardware group and moves the button 8 pixels below the
      /// software group; for example, a group at Y=100 with height 60 puts the button at Y=168. The
      /// hardware group's boxes are filled even though they are hidden, but the MAC box is left
      /// untouched.
      /// </summary>
      public void SetSoftwareView()
      {
         bool validHba = (null != miScsiHba);
         miScsiSoftwareGroup.Visible = true;
         miScsiHardwareGroup.Visible = false;
         mConfigButton.Location = new System.Drawing.Point(mConfigButton.Location.X,
            miScsiSoftwareGroup.Height + miScsiSoftwareGroup.Location.Y + 8);

         if (validHba)
         {
            miScsiName.Text = miScsiHba.IScsiName;
            miScsiAlias.Text = miScsiHba.IScsiAlias;
            // Current and maximum speeds are joined as text; with 1000 and 10000 this shows
            // "1000Mb/10000Mb".
            mSpeeds.Text = miScsiHba.CurrentSpeedMb + "Mb/" + miScsiHba.MaxSpeedMb + "Mb";
            mIPAddress.Text = miScsiHba.IpProperties.Address;
            mSubnetMask.Text = miScsiHba.IpProperties.SubnetMask;
            mDefaultGateway.Text = miScsiHba.IpProperties.DefaultGateway;
            mDNSServer1.Text = miScsiHba.IpProperties.PrimaryDnsServerAddress;
            mDNSServer2.Text = miScsiHba.IpProperties.AlternateDnsServerAddress;
            mTargetDiscoveryMethods.Text = Util.GetDiscPropString(miScsiHba.DiscoveryProperties_);
         }
         else
         {
            miScsiName.Text = "";
            miScsiAlias.Text = "";
            mSpeeds.Text = "";
            mIPAddress.Text = "";
            mSubnetMask.Text = "";
            mDefaultGateway.Text = "";
            mDNSServer1.Text = "";
            mDNSServer2.Text = "";
            mTargetDiscoveryMethods.Text = "";
         }

      }

      /// <summary>
      /// Same steps as SetSoftwareView, but for the hardware group; it also fills the MAC box and
      /// checks capabilities before showing DNS servers.
      /// </summary>
      public void SetHardwareView()
      {
         bool validHba = (null != miScsiHba);
         miScsiSoftwareGroup.Visible = false;
         miScsiHardwareGroup.Visible = true;
         mConfigButton.Location = new System.Drawing.Point(mConfigButton.Location.X,
                     miScsiHardwareGroup.Height + miScsiHardwareGroup.Location.Y + 8);

         if (validHba)
         {
            miScsiName.Text = miScsiHba.IScsiName;
            miScsiAlias.Text = miScsiHba.IScsiAlias;
            mSpeeds.Text = miScsiHba.CurrentSpeedMb + "Mb/" + miScsiHba.MaxSpeedMb + "Mb";
            mIPAddress.Text = miScsiHba.IpProperties.Address;
            mSubnetMask.Text = miScsiHba.IpProperties.SubnetMask;
            mDefaultGateway.Text = miScsiHba.IpProperties.DefaultGateway;
            mMACAddress.Text = miScsiHba.IpProperties.Mac;

            // When the adapter cannot set its primary DNS server, a localized "not supported" text
            // replaces the address.
            if (miScsiHba.IpCapabilities.PrimaryDnsServerAddressSettable)
            {
               mDNSServer1.Text = miScsiHba.IpProperties.PrimaryDnsServerAddress;
            }
            else
            {
               mDNSServer1.Text = Resource.GetString("HostConfig.iSCSIInitiators.NotSupported");
            }

            // The alternate DNS server follows the same rule, using its own capability flag.
            if (miScsiHba.IpCapabilities.AlternateDnsServerAddressSettable)
            {
               mDNSServer2.Text = miScsiHba.IpProperties.AlternateDnsServerAddress;
            }
            else
            {
               mDNSServer2.Text = Resource.GetString("HostConfig.iSCSIInitiators.NotSupported");
            }

            mTargetDiscoveryMethods.Text = Util.GetDiscPropString(miScsiHba.DiscoveryProperties_);
         }
         else
         {
            miScsiName.Text = "";
            miScsiAlias.Text = "";
            mSpeeds.Text = "";
            mIPAddress.Text = "";
            mSubnetMask.Text = "";
            mDefaultGateway.Text = "";
            mMACAddress.Text = "";
            mDNSServer1.Text = "";
            mDNSServer2.Text = "";
            mTargetDiscoveryMethods.Text = "";
         }
      }

      /// <summary>
      /// The setter reruns InitializePage, which clears the pending-update flags and redraws the
      /// layout for the new adapter.
      /// </summary>
      public InternetScsiHba iSCSIHba
      {
         get { return miScsiHba; }
         set
         {
            miScsiHba = value;
            InitializePage();
         }
      }

      public StorageSystem StorageSystem
      {
         get { return mStorageSystem; }
         set
         {
            mStorageSystem = value;
         }
      }

      /// <summary>
      /// The setter only stores the value and changes the status text; it sends nothing to the
      /// host.
      /// </summary>
      public bool iSCSIEnabled
      {
         get { return miScsiEnabled; }
         set
         {
            miScsiEnabled = value;
            if (miScsiEnabled)
            {
               mSoftwareStatus.Text = Resource.GetString("EthernetVSwitches.VMotionPortPropertiesReadOnly.Enabled");
            }
            else
            {
               mSoftwareStatus.Text = Resource.GetString("HostConfig.iSCSIInitiators.Disabled");
            }
         }
      }

      /// <summary>
      /// The adapter's IsSoftwareBased flag picks the layout, and a null adapter falls back to the
      /// software view.
      /// </summary>
      private void InitializePage()
      {
         mEnabledChanging = false;
         mNameChanging = false;
         mAliasChanging = false;
         mIPChanging = false;

         if (miScsiHba != null)
         {
            if (miScsiHba.IsSoftwareBased)
            {
               SetSoftwareView();
            }
            else
            {
               SetHardwareView();
            }
         }
         else
         {
            SetSoftwareView();
         }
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

      /// <summary>
      /// Compares six IP fields from the dialog with the adapter's current ones and returns true at
      /// the first difference. The MAC address and the capability flags are not compared, so a
      /// change to those alone sends no update.
      /// </summary>
      private bool AreIPPropsChanged(InternetScsiHba.IPProperties ipProps)
      {
         VpxDebug.Assert(null != ipProps && null != iSCSIHba, "Null IPProperties occurred");

         if (iSCSIHba.IpProperties.DhcpConfigurationEnabled != ipProps.DhcpConfigurationEnabled)
            return true;

         if (iSCSIHba.IpProperties.Address != ipProps.Address)
            return true;

         if (iSCSIHba.IpProperties.SubnetMask != ipProps.SubnetMask)
            return true;

         if (iSCSIHba.IpProperties.DefaultGateway != ipProps.DefaultGateway)
            return true;

         if (iSCSIHba.IpProperties.PrimaryDnsServerAddress != ipProps.PrimaryDnsServerAddress)
            return true;

         if (iSCSIHba.IpProperties.AlternateDnsServerAddress != ipProps.AlternateDnsServerAddress)
            return true;

         return false;
      }

      /// <summary>
      /// Reads the parent's cursor, so the click handler sees a wait cursor set on the owning form;
      /// this needs Parent to be non-null.
      /// </summary>
      public override System.Windows.Forms.Cursor Cursor
      {
         get { return Parent.Cursor; }
      }

      /// <summary>
      /// True while any of the four asynchronous updates has not yet reported back.
      /// </summary>
      private bool IsConfigInProgress()
      {
         return mEnabledChanging || mNameChanging || mAliasChanging || mIPChanging;
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageiScsiGeneral));
         this.miScsiPropertiesGroup = new System.Windows.Forms.GroupBox();
         this.staticDiscoveryMethods = new System.Windows.Forms.Label();
         this.staticiScsiAlias = new System.Windows.Forms.Label();
         this.staticiScsiName = new System.Windows.Forms.Label();
         this.miScsiSoftwareGroup = new System.Windows.Forms.GroupBox();
         this.staticSoftwareStatus = new System.Windows.Forms.Label();
         this.miScsiHardwareGroup = new System.Windows.Forms.GroupBox();
         this.staticDNSServer2 = new System.Windows.Forms.Label();
         this.staticDNSServer1 = new System.Windows.Forms.Label();
         this.staticDNSServers = new System.Windows.Forms.Label();
         this.staticDefaultGateway = new System.Windows.Forms.Label();
         this.staticSubnetMask = new System.Windows.Forms.Label();
         this.staticIPAddress = new System.Windows.Forms.Label();
         this.staticIPSettings = new System.Windows.Forms.Label();
         this.staticMACAddress = new System.Windows.Forms.Label();
         this.staticSpeeds = new System.Windows.Forms.Label();
         this.staticNetworkInterfaceProps = new System.Windows.Forms.Label();
         this.mConfigButton = new System.Windows.Forms.Button();
         this.miScsiName = new System.Windows.Forms.TextBox();
         this.miScsiAlias = new System.Windows.Forms.TextBox();
         this.mTargetDiscoveryMethods = new System.Windows.Forms.TextBox();
         this.mSoftwareStatus = new System.Windows.Forms.TextBox();
         this.mSpeeds = new System.Windows.Forms.TextBox();
         this.mMACAddress = new System.Windows.Forms.TextBox();
         this.mIPAddress = new System.Windows.Forms.TextBox();
         this.mSubnetMask = new System.Windows.Forms.TextBox();
         this.mDefaultGateway = new System.Windows.Forms.TextBox();
         this.mDNSServer1 = new System.Windows.Forms.TextBox();
         this.mDNSServer2 = new System.Windows.Forms.TextBox();
         this.miScsiPropertiesGroup.SuspendLayout();
         this.miScsiSoftwareGroup.SuspendLayout();
         this.miScsiHardwareGroup.SuspendLayout();
         this.SuspendLayout();
         // 
         // miScsiPropertiesGroup
         // 
         resources.ApplyResources(this.miScsiPropertiesGroup, "miScsiPropertiesGroup");
         this.miScsiPropertiesGroup.Controls.Add(this.mTargetDiscoveryMethods);
         this.miScsiPropertiesGroup.Controls.Add(this.miScsiAlias);
         this.miScsiPropertiesGroup.Controls.Add(this.miScsiName);
         this.miScsiPropertiesGroup.Controls.Add(this.staticDiscoveryMethods);
         this.miScsiPropertiesGroup.Controls.Add(this.staticiScsiAlias);
         this.miScsiPropertiesGroup.Controls.Add(this.staticiScsiName);
         this.miScsiPropertiesGroup.Name = "miScsiPropertiesGroup";
         this.miScsiPropertiesGroup.TabStop = false;
         // 
         // staticDiscoveryMethods
         // 
         resources.ApplyResources(this.staticDiscoveryMethods, "staticDiscoveryMethods");
         this.staticDiscoveryMethods.Name = "staticDiscoveryMethods";
         // 
         // staticiScsiAlias
         // 
         resources.ApplyResources(this.staticiScsiAlias, "staticiScsiAlias");
         this.staticiScsiAlias.Name = "staticiScsiAlias";
         // 
         // staticiScsiName
         // 
         resources.ApplyResources(this.staticiScsiName, "staticiScsiName");
         this.staticiScsiName.Name = "staticiScsiName";
         // 
         // miScsiSoftwareGroup
         // 
         resources.ApplyResources(this.miScsiSoftwareGroup, "miScsiSoftwareGroup");
         this.miScsiSoftwareGroup.Controls.Add(this.mSoftwareStatus);
         this.miScsiSoftwareGroup.Controls.Add(this.staticSoftwareStatus);
         this.miScsiSoftwareGroup.Name = "miScsiSoftwareGroup";
         this.miScsiSoftwareGroup.TabStop = false;
         // 
         // staticSoftwareStatus
         // 
         resources.ApplyResources(this.staticSoftwareStatus, "staticSoftwareStatus");
         this.staticSoftwareStatus.Name = "staticSoftwareStatus";
         // 
         // miScsiHardwareGroup
         // 
         resources.ApplyResources(this.miScsiHardwareGroup, "miScsiHardwareGroup");
         this.miScsiHardwareGroup.Controls.Add(this.mSpeeds);
         this.miScsiHardwareGroup.Controls.Add(this.mDNSServer2);
         this.miScsiHardwareGroup.Controls.Add(this.mDNSServer1);
         this.miScsiHardwareGroup.Controls.Add(this.mDefaultGateway);
         this.miScsiHardwareGroup.Controls.Add(this.mSubnetMask);
         this.miScsiHardwareGroup.Controls.Add(this.mIPAddress);
         this.miScsiHardwareGroup.Controls.Add(this.mMACAddress);
         this.miScsiHardwareGroup.Controls.Add(this.staticDNSServer2);
         this.miScsiHardwareGroup.Controls.Add(this.staticDNSServer1);
         this.miScsiHardwareGroup.Controls.Add(this.staticDNSServers);
         this.miScsiHardwareGroup.Controls.Add(this.staticDefaultGateway);
         this.miScsiHardwareGroup.Controls.Add(this.staticSubnetMask);
         this.miScsiHardwareGroup.Controls.Add(this.staticIPAddress);
         this.miScsiHardwareGroup.Controls.Add(this.staticIPSettings);
         this.miScsiHardwareGroup.Controls.Add(this.staticMACAddress);
         this.miScsiHardwareGroup.Controls.Add(this.staticSpeeds);
         this.miScsiHardwareGroup.Controls.Add(this.staticNetworkInterfaceProps);
         this.miScsiHardwareGroup.Name = "miScsiHardwareGroup";
         this.miScsiHardwareGroup.TabStop = false;
         // 
         // staticDNSServer2
         // 
         resources.ApplyResources(this.staticDNSServer2, "staticDNSServer2");
         this.staticDNSServer2.Name = "staticDNSServer2";
         // 
         // staticDNSServer1
         // 
         resources.ApplyResources(this.staticDNSServer1, "staticDNSServer1");
         this.staticDNSServer1.Name = "staticDNSServer1";
         // 
         // staticDNSServers
         // 
         resources.ApplyResources(this.staticDNSServers, "staticDNSServers");
         this.staticDNSServers.Name = "staticDNSServers";
         // 
         // staticDefaultGateway
         // 
         resources.ApplyResources(this.staticDefaultGateway, "staticDefaultGateway");
         this.staticDefaultGateway.Name = "staticDefaultGateway";
         // 
         // staticSubnetMask
         // 
         resources.ApplyResources(this.staticSubnetMask, "staticSubnetMask");
         this.staticSubnetMask.Name = "staticSubnetMask";
         // 
         // staticIPAddress
         // 
         resources.ApplyResources(this.staticIPAddress, "staticIPAddress");
         this.staticIPAddress.Name = "staticIPAddress";
         // 
         // staticIPSettings
         // 
         resources.ApplyResources(this.staticIPSettings, "staticIPSettings");
         this.staticIPSettings.Name = "staticIPSettings";
         // 
         // staticMACAddress
         // 
         resources.ApplyResources(this.staticMACAddress, "staticMACAddress");
         this.staticMACAddress.Name = "staticMACAddress";
         // 
         // staticSpeeds
         // 
         resources.ApplyResources(this.staticSpeeds, "staticSpeeds");
         this.staticSpeeds.Name = "staticSpeeds";
         // 
         // staticNetworkInterfaceProps
         // 
         resources.ApplyResources(this.staticNetworkInterfaceProps, "staticNetworkInterfaceProps");
         this.staticNetworkInterfaceProps.Name = "staticNetworkInterfaceProps";
         // 
         // mConfigButton
         // 
         resources.ApplyResources(this.mConfigButton, "mConfigButton");
         this.mConfigButton.Name = "mConfigButton";
         // 
         // miScsiName
         // 
         this.miScsiName.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.miScsiName, "miScsiName");
         this.miScsiName.Name = "miScsiName";
         this.miScsiName.ReadOnly = true;
         this.miScsiName.TabStop = false;
         // 
         // miScsiAlias
         // 
         this.miScsiAlias.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.miScsiAlias, "miScsiAlias");
         this.miScsiAlias.Name = "miScsiAlias";
         this.miScsiAlias.ReadOnly = true;
         this.miScsiAlias.TabStop = false;
         // 
         // mTargetDiscoveryMethods
         // 
         this.mTargetDiscoveryMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mTargetDiscoveryMethods, "mTargetDiscoveryMethods");
         this.mTargetDiscoveryMethods.Name = "mTargetDiscoveryMethods";
         this.mTargetDiscoveryMethods.ReadOnly = true;
         this.mTargetDiscoveryMethods.TabStop = false;
         // 
         // mSoftwareStatus
         // 
         this.mSoftwareStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mSoftwareStatus, "mSoftwareStatus");
         this.mSoftwareStatus.Name = "mSoftwareStatus";
         this.mSoftwareStatus.ReadOnly = true;
         this.mSoftwareStatus.TabStop = false;
         // 
         // mSpeeds
         // 
         this.mSpeeds.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mSpeeds, "mSpeeds");
         this.mSpeeds.Name = "mSpeeds";
         this.mSpeeds.ReadOnly = true;
         this.mSpeeds.TabStop = false;
         // 
         // mMACAddress
         // 
         this.mMACAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mMACAddress, "mMACAddress");
         this.mMACAddress.Name = "mMACAddress";
         this.mMACAddress.ReadOnly = true;
         this.mMACAddress.TabStop = false;
         // 
         // mIPAddress
         // 
         this.mIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mIPAddress, "mIPAddress");
         this.mIPAddress.Name = "mIPAddress";
         this.mIPAddress.ReadOnly = true;
         this.mIPAddress.TabStop = false;
         // 
         // mSubnetMask
         // 
         this.mSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mSubnetMask, "mSubnetMask");
         this.mSubnetMask.Name = "mSubnetMask";
         this.mSubnetMask.ReadOnly = true;
         this.mSubnetMask.TabStop = false;
         // 
         // mDefaultGateway
         // 
         this.mDefaultGateway.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mDefaultGateway, "mDefaultGateway");
         this.mDefaultGateway.Name = "mDefaultGateway";
         this.mDefaultGateway.ReadOnly = true;
         this.mDefaultGateway.TabStop = false;
         // 
         // mDNSServer1
         // 
         this.mDNSServer1.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mDNSServer1, "mDNSServer1");
         this.mDNSServer1.Name = "mDNSServer1";
         this.mDNSServer1.ReadOnly = true;
         this.mDNSServer1.TabStop = false;
         // 
         // mDNSServer2
         // 
         this.mDNSServer2.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mDNSServer2, "mDNSServer2");
         this.mDNSServer2.Name = "mDNSServer2";
         this.mDNSServer2.ReadOnly = true;
         this.mDNSServer2.TabStop = false;
         // 
         // PageiScsiGeneral
         // 
         this.Controls.Add(this.miScsiSoftwareGroup);
         this.Controls.Add(this.mConfigButton);
         this.Controls.Add(this.miScsiHardwareGroup);
         this.Controls.Add(this.miScsiPropertiesGroup);
         resources.ApplyResources(this, "$this");
         this.Name = "PageiScsiGeneral";
         this.miScsiPropertiesGroup.ResumeLayout(false);
         this.miScsiPropertiesGroup.PerformLayout();
         this.miScsiSoftwareGroup.ResumeLayout(false);
         this.miScsiSoftwareGroup.PerformLayout();
         this.miScsiHardwareGroup.ResumeLayout(false);
         this.miScsiHardwareGroup.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion    // Component designer code

      /// <summary>
      /// On success this requests storage device info, which continues the firewall chain; on error
      /// it shows the exception and the chain stops. Either way the flag is cleared, and the wait
      /// ends if nothing else is pending.
      /// </summary>
      private void OnEnableCompleted(MethodInvocation method)
      {
         if (method.Error != null)
         {
            Dialogs.ShowException(method.Error);
         }
         else
         {
            mStorageSystem.GetStorageDeviceInfo(new PropertyInvocationReturnHandler(OnStorageDeviceInfoRetrieved));
         }

         mEnabledChanging = false;

         if (!IsConfigInProgress() && null != WaitHandler)
         {
            WaitHandler(false);
         }
      }

      /// <summary>
      /// The flag is cleared even when the call fails, so a failed rename never leaves the page
      /// waiting.
      /// </summary>
      private void OnNameChangeCompleted(MethodInvocation method)
      {
         if (method.Error != null)
         {
            Dialogs.ShowException(method.Error);
         }

         mNameChanging = false;

         if (!IsConfigInProgress() && null != WaitHandler)
         {
            WaitHandler(false);
         }
      }

      private void OnAliasChangeCompleted(MethodInvocation method)
      {
         if (method.Error != null)
         {
            Dialogs.ShowException(method.Error);
         }

         mAliasChanging = false;

         if (!IsConfigInProgress() && null != WaitHandler)
         {
            WaitHandler(false);
         }
      }

      /// <summary>
      /// Success marks that a rescan is needed; a failure shows the error and leaves RescanRequired
      /// as it was.
      /// </summary>
      private void OnIPConfigCompleted(MethodInvocation method)
      {
         if (method.Error != null)
         {
            Dialogs.ShowException(method.Error);
         }
         else
         {
            mRescanRequired = true;
         }

         mIPChanging = false;

         if (!IsConfigInProgress() && null != WaitHandler)
         {
            WaitHandler(false);
         }
      }

      /// <summary>
      /// Returns true when the host reports that it does not use a service console NIC, or when any
      /// one virtual switch carries both a vMotion and a service console port group. Returns false
      /// when mHost is null or no switch qualifies. Any exception is shown and counted as true, so
      /// the wizard is not offered.
      /// </summary>
      private bool HasCommonNicForConsoleAndStorage()
      {
         try
         {
            VirtualNic vnic = null;

            if (null != mHost)
            {
               NetworkSystem nwSystem = mHost.GetConfigManager().NetworkSystem;
               NetCapabilities netCaps = nwSystem.GetCapabilities();
               if (netCaps != null && !netCaps.UsesServiceConsoleNic)
               {
                  return true;
               }

               if (null != nwSystem)
               {
                  NetworkInfo nwInfo = nwSystem.GetNetworkInfo();

                  foreach (VirtualSwitch vswitch in nwInfo.Vswitch)
                  {
                     bool found_vMotion = false;
                     bool found_Console = false;
                     foreach (PortGroup pg in vswitch.Portgroup)
                     {
                        // Classifies the port group by its virtual NIC; vnic is passed by
                        // reference and reused across iterations.
                        EthernetVSwitches.Util.PortGroupType pgtype = EthernetVSwitches.Util.GetPortGroupVnic(pg, nwInfo, ref vnic, "");
                        if (EthernetVSwitches.Util.PortGroupType.vMotion == pgtype)
                        {
                           found_vMotion = true;
                        }
                        else if (EthernetVSwitches.Util.PortGroupType.ServiceConsole == pgtype)
                        {
                           found_Console = true;
                        }
                     }
                     // Both flags are reset for each switch, so the two port groups must sit on
                     // the same switch to count.
                     if (found_vMotion)
                     {
                        if (found_Console)
                        {
                           return true;
                        }
                     }
                  }
               }
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
            return true;
         }

         return false;
      }

      /// <summary>
      /// On Yes, runs the add-networking wizard preset to the service console type as a modal over
      /// the main application form. The caller goes on to enable software iSCSI whatever the answer
      /// or the wizard's result.
      /// </summary>
      private void ShowAddServiceConsoleWizard()
      {
         string msg = Resource.GetString("HostConfig.SCSIAdapters.AddServiceConsole");
         string title = Resource.GetString("HostConfig.SCSIAdapters.AddServiceConsoleCaption");

         DialogResult response = Dialogs.ShowYesNoQs(msg, title);
         if (response == DialogResult.Yes)
         {
            ConfigManager configMgr = mHost.GetConfigManager();
            using (AddEthernetVSwitchWizard wiz = new AddEthernetVSwitchWizard(
                                                configMgr.NetworkSystem, configMgr.VmotionSystem))
            {
               wiz.Type = EthernetVSwitches.Util.PortGroupType.ServiceConsole;
               // Get OS version and product line and
               // pass it to the wizard
               VmomiSupport.HostSystemNode hostNode =
                  (VmomiSupport.HostSystemNode)
                  Globals.Vmomi.Service.Inventory.GetNode(mHost);
               // If the host has no inventory node, the wizard runs without AboutInfo.
               if (null != hostNode)
               {
                  wiz.AboutInfo = hostNode.AboutInfo;
               }

               wiz.Run((Form)Globals.TheApp);
            }
         }
      }

      /// <summary>
      /// Ignores the click while the parent shows the wait cursor. Otherwise it opens the software
      /// or hardware dialog depending on which group is visible, and sends one request per value
      /// that changed.
      /// </summary>
      private void mConfigButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            if (System.Windows.Forms.Cursors.WaitCursor == Cursor)
            {
               return;
            }

            DialogResult result;
            bool ScsiEnable = false;
            string ScsiName = "";
            string ScsiAlias = "";
            InternetScsiHba.IPProperties ipProps = null;

            if (miScsiSoftwareGroup.Visible == true)
            {
               using (FormiScsiGenSoftwareCfg form = new FormiScsiGenSoftwareCfg())
               {
                  form.iScsiName = miScsiName.Text;
                  form.iScsiAlias = miScsiAlias.Text;
                  form.iSCSIHba = iSCSIHba;
                  form.InitiatorEnabled = miScsiEnabled;
                  // The results are read while the dialog still exists, before the using block
                  // disposes it.
                  result = form.ShowDialog(this);
                  ScsiEnable = form.InitiatorEnabled;
                  ScsiName = form.iScsiName;
                  ScsiAlias = form.iScsiAlias;
               }

               if (DialogResult.OK == result)
               {
                  // Lets pending window messages run, such as repainting after the dialog closes,
                  // before the requests are sent.
                  Application.DoEvents();
                  Cursor.Current = Cursors.WaitCursor;
                  bool waitHandler = false;

                  // An enable or disable request is sent only when the chosen state differs from
                  // the current one.
                  if (miScsiEnabled != ScsiEnable)
                  {
                     // verify the Service Console / vMotion network has been configured prior to enabling swISCSI.
                     // In all cases but one, HasCommonNicForConsoleAndStorage() will be true but on 3i, it's not.
                     // Embedded ESX does have an expandable Service Console, and the user should not be asked to
                     // set it up.
                     if (ScsiEnable && !HasCommonNicForConsoleAndStorage() &&
                         Globals.Vmomi.ServiceContent.About.ProductLineId != mEmbeddedESXProductLine)
                     {
                        ShowAddServiceConsoleWizard();
                     }


                     // The request goes out after the wizard prompt returns, whether or not
                     // networking was added.
                     mStorageSystem.UpdateSoftwareInternetScsiEnabled(ScsiEnable,
                        new MethodInvocationReturnHandler(OnEnableCompleted));
                     mEnabledChanging = true;
                     waitHandler = true;
                  }

                  // Name and alias changes are sent only when the result is enabled; a disable
                  // request drops them. They are sent right away without waiting for the enable
                  // call to finish, and they need miScsiHba to be non-null.
                  if (ScsiEnable && ScsiName != miScsiName.Text)
                  {
                     mStorageSystem.UpdateInternetScsiName(miScsiHba.Device, ScsiName,
                        new MethodInvocationReturnHandler(OnNameChangeCompleted));
                     mNameChanging = true;
                     waitHandler = true;
                  }

                  if (ScsiEnable && ScsiAlias != miScsiAlias.Text)
                  {
                     mStorageSystem.UpdateInternetScsiAlias(miScsiHba.Device, ScsiAlias,
                        new MethodInvocationReturnHandler(OnAliasChangeCompleted));
                     mAliasChanging = true;
                     waitHandler = true;
                  }

                  // WaitHandler(true) is raised once, however many requests went out.
                  if (waitHandler && null != WaitHandler)
                  {
                     WaitHandler(true);
                  }
               }
            }
            else
            {
               // Hardware adapters have no enable switch; name, alias and IP properties are each
               // compared separately.
               using (FormiScsiGenHardwareCfg form = new FormiScsiGenHardwareCfg())
               {
                  form.iScsiName = miScsiName.Text;
                  form.iScsiAlias = miScsiAlias.Text;
                  form.iSCSIHba = iSCSIHba;
                  result = form.ShowDialog(this);
                  ScsiName = form.iScsiName;
                  ScsiAlias = form.iScsiAlias;
                  ipProps = form.IPProperties;
               }

               if (DialogResult.OK == result)
               {
                  Application.DoEvents();
                  bool waitHandler = false;

                  if (ScsiName != miScsiName.Text)
                  {
                     mStorageSystem.UpdateInternetScsiName(iSCSIHba.Device, ScsiName,
                        new MethodInvocationReturnHandler(OnNameChangeCompleted));
                     mNameChanging = true;
                     waitHandler = true;
                  }

                  if (ScsiAlias != miScsiAlias.Text)
                  {
                     mStorageSystem.UpdateInternetScsiAlias(iSCSIHba.Device, ScsiAlias,
                        new MethodInvocationReturnHandler(OnAliasChangeCompleted));
                     mAliasChanging = true;
                     waitHandler = true;
                  }


                  // ipProps comes from the dialog; AreIPPropsChanged asserts that it and the
                  // adapter are non-null.
                  if (AreIPPropsChanged(ipProps))
                  {
                     mStorageSystem.UpdateInternetScsiIPProperties(iSCSIHba.Device, ipProps,
                        new MethodInvocationReturnHandler(OnIPConfigCompleted));
                     mIPChanging = true;
                     waitHandler = true;
                  }

                  if (waitHandler == true && null != WaitHandler)
                  {
                     WaitHandler(true);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // Exceptions from the dialogs or the request calls are shown rather than passed on.
            Dialogs.ShowException(ex);
         }
      }


      /// <summary>
      /// On success it caches the device info and updates the status text through iSCSIEnabled. On
      /// error the previous enabled value stays, yet firewall info is still fetched and matched
      /// against that value.
      /// </summary>
      void OnStorageDeviceInfoRetrieved(PropertyInvocation property)
      {
         ConfigManager configMgr = null;

         if (property.Error == null)
         {
            mStorageCfg = property.ReturnValue as StorageDeviceInfo;
            iSCSIEnabled = mStorageCfg.SoftwareInternetScsiEnabled;
         }

         // mHost must be set here; it is used without a null check.
         configMgr = mHost.GetConfigManager();
         // Hosts without a firewall system skip the ruleset step.
         if (configMgr.FirewallSystem != null)
         {
            configMgr.FirewallSystem.GetFirewallInfo(new PropertyInvocationReturnHandler(OnFirewallInfoRetrieved));
         }
      }

      /// <summary>
      /// A failed firewall query is dropped without a message, and the ruleset stays as it was.
      /// </summary>
      void OnFirewallInfoRetrieved(PropertyInvocation property)
      {
         if (property.Error == null)
         {
            FirewallInfo info = (property.ReturnValue as FirewallInfo);
            ChangeFirewallswiScsiPort(iSCSIEnabled, info);
         }
      }

      /// <summary>
      /// For the matching ruleset, it enables the ruleset when it is off and iSCSI is on, and
      /// disables it when it is on and iSCSI is off. For example, an enabled ruleset with
      /// enableswISCSI false leads to DisableRuleset; if both states already match, nothing is
      /// sent.
      /// </summary>
      private void ChangeFirewallswiScsiPort(bool enableswISCSI, FirewallInfo firewallInfo)
      {
         ConfigManager configMgr = mHost.GetConfigManager();
         foreach (Ruleset ruleSet in firewallInfo.Ruleset)
         {
            if (ruleSet.Key != null && ruleSet.Key == mSwiscsiRuleKey)
            {
               if (ruleSet.Enabled != true && enableswISCSI != false)
               {
                  configMgr.FirewallSystem.EnableRuleset(mSwiscsiRuleKey, new MethodInvocationReturnHandler(OnRulesetChanged));
               }
               else if (ruleSet.Enabled == true && enableswISCSI != true)
               {
                  configMgr.FirewallSystem.DisableRuleset(mSwiscsiRuleKey, new MethodInvocationReturnHandler(OnRulesetChanged));
               }
            }
         }
      }

      /// <summary>
      /// Only reports failures; no firewall or page state is re-read afterwards.
      /// </summary>
      void OnRulesetChanged(MethodInvocation method)
      {
         if (method.Error != null)
         {
            Dialogs.ShowException(method.Error);
         }
      }
   }
}
