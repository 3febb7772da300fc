/*
 * Dialog that edits one network adapter's customization: the IP address generator, subnet mask,
 * gateways, DNS servers, DNS suffix search list and WINS servers. The constructor loads a
 * WzCustomizeAdapterData into the controls through the public properties, which read and write the
 * controls directly. The radio buttons drive ToggleControls, the suffix buttons reorder or edit
 * the list, and the address method button opens a WzCustomizeIpGenerator dialog that can replace
 * the stored generator. The OK handler validates the fields and closes with DialogResult.OK only
 * when every check passes. SetGuestOS can be called after construction to hide the DNS group and
 * drop the DNS and WINS tabs for Linux.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using Vmomi.Vm.Customization;
using Vmomi.Option;

namespace VpxClient.ImageCustomization
{
   public partial class WzCustomizeNetworkAdapter : System.Windows.Forms.Form
   {
      private System.Windows.Forms.TabControl tabControl1;
      private System.Windows.Forms.TabPage mPageGeneral;
      private System.Windows.Forms.Button mButtonCancel;
      private System.Windows.Forms.Button mButtonOK;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.GroupBox groupBox2;
      private EvteTo.CustomControls.IPAddressEdit mTxtSubnetMask;
      private EvteTo.CustomControls.IPAddressEdit mTxtDns2;
      private EvteTo.CustomControls.IPAddressEdit mTxtDns1;
      private System.Windows.Forms.RadioButton mRadioIPDhcp;
      private System.Windows.Forms.RadioButton mRadioIPManual;
      private System.Windows.Forms.RadioButton mRadioDNSDhcp;
      private System.Windows.Forms.RadioButton mRadioDNSManual;
      private System.Windows.Forms.Label label4;
      private EvteTo.CustomControls.IPAddressEdit mTxtGateway2;
      private EvteTo.CustomControls.IPAddressEdit mTxtGateway1;
      /// <summary>
      /// Set only by SetGuestOS; while true, the OK handler skips all DNS server checks and leaves
      /// DNSServer1 and DNSServer2 as they are.
      /// </summary>
      private bool mIsLinux = false;

      private Label mLabelAlternateDNS;
      private Label mLabelPrimaryDNS;
      /// <summary>
      /// Prepended to most resource keys for error texts and the title; the SubnetError,
      /// GatewayIpError and DnsIpError lookups use bare keys without it.
      /// </summary>
      private string ResourcePrefix = "ImageCustomization.WzCustomizeNetworkAdapter.";
      private TabPage mPageWins;
      private GroupBox groupBox3;
      private Label label5;
      private Label label6;
      private TabPage mPageDNS;
      private ListBox mListDNSSuffixes;
      private Button mBtnUp;
      private Button mBtnDown;
      private Button mBtnAdd;
      private Button mBtnRemove;
      private Label label7;
      private TextBox mDNSTextBox;
      private Label label1;
      private Button mAddressMethod;
      private TextBox mIpDisplay;
      /// <summary>
      /// Not read by this form itself; it is only forwarded to the WzCustomizeIpGenerator dialog
      /// opened by the address method button.
      /// </summary>
      private bool mAllowPrompt = true;
      private IPAddressEdit mIpCtrl;
      private IPAddressEdit mPrimaryWINS;
      private IPAddressEdit mSecondaryWINS;
      /// <summary>
      /// Last generator passed to the IPAddress setter, kept even when it is a DHCP generator; the
      /// getter returns this same object only for types other than DHCP and FixedIp.
      /// </summary>
      private Vmomi.Vm.Customization.IpGenerator mIpAddress;
      /// <summary>
      /// Only forwarded to WzCustomizeIpGenerator; it stays null unless the write-only
      /// OptionManager property is set before the address method button is clicked.
      /// </summary>
      private OptionManager mOptionManager;
      public OptionManager OptionManager
      {
         set
         {
            mOptionManager = value;
         }
      }
      /// <summary>
      /// Any non-Linux type sets the DNS controls visible but does not bring back removed tabs.
      /// </summary>
      public void SetGuestOS(GuestOSType type)
      {
         mIsLinux = type == GuestOSType.Linux;
         mRadioDNSDhcp.Visible = !mIsLinux;
         mRadioDNSManual.Visible = !mIsLinux;
         mTxtDns1.Visible = !mIsLinux;
         mTxtDns2.Visible = !mIsLinux;
         mLabelPrimaryDNS.Visible = !mIsLinux;
         mLabelAlternateDNS.Visible = !mIsLinux;
         groupBox2.Visible = !mIsLinux;

         if (mIsLinux)
         {
            // Pages sit in designer order General, DNS, WINS, so index 2 must go first: removing 1
            // first would shift WINS to index 1 and RemoveAt(2) would throw on a two-page control.
            // A second Linux call finds one page and throws for the same reason.
            tabControl1.TabPages.RemoveAt(2);
            tabControl1.TabPages.RemoveAt(1);
            tabControl1.Height = 250;
            this.Height = 325;
         }
      }
      /// <summary>
      /// InitializeComponent must run first because every handler and property setter below touches
      /// its controls.
      /// </summary>
      public WzCustomizeNetworkAdapter(WzCustomizeAdapterData data)
      {
         InitializeComponent();
         // Handlers are attached before the properties are loaded, so the radio changes made by
         // the IPAddress setter already run ToggleControls and the DNS coupling.
         mRadioIPDhcp.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
         mRadioIPManual.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
         // The manual IP radio gets a second handler that forces manual DNS whenever manual IP is
         // chosen.
         mRadioIPManual.CheckedChanged += new System.EventHandler(mRadioIPManual_CheckedChanged);
         mRadioDNSDhcp.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
         mRadioDNSManual.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
         // Suffix buttons start disabled; DNSSuffixesList_SelectedIndexChanged and
         // DNSTextBox_TextChanged enable them later.
         mBtnRemove.Enabled = false;
         mBtnUp.Enabled = false;
         mBtnDown.Enabled = false;
         mBtnAdd.Enabled = false;

         mDNSTextBox.TextChanged += new System.EventHandler(DNSTextBox_TextChanged);
         mDNSTextBox.Enter += new System.EventHandler(DNSTextBox_Enter);
         // A null generator throws in the setter, which calls GetType on it without a check.
         IPAddress = data.ipAddress;
         SubnetMask = data.subnetMask;
         Gateway1 = data.gateway1;
         Gateway2 = data.gateway2;
         DNSServer1 = data.dns1;
         DNSServer2 = data.dns2;
         WINSServer1 = data.wins1;
         WINSServer2 = data.wins2;
         // Replaces the list contents; a null collection throws when its Count is read.
         DNSSuffixes = data.dnsSuffixes;

         // Reads Length, so data.dns1 and data.dns2 must be non-null. Both empty, as in "" and "",
         // selects DHCP for DNS; any non-empty value selects manual.
         if (data.dns1.Length == 0 && data.dns2.Length == 0)
         {
            mRadioDNSDhcp.Checked = true;
         }
         else
         {
            mRadioDNSManual.Checked = true;
         }
      }

      /// <summary>
      /// Setting false only clears the DHCP radio; it does not check the manual one.
      /// </summary>
      public bool UseDhcpIPAddress
      {
         get
         {
            return mRadioIPDhcp.Checked;
         }
         set
         {
            mRadioIPDhcp.Checked = value;
            // Called directly because assigning the value the radio already has raises no
            // CheckedChanged, so the enabled states would otherwise not be refreshed.
            ToggleControls();
         }
      }

      /// <summary>
      /// Never reports a DHCP generator while manual is selected. If the stored generator is DHCP
      /// or a fixed address, the address in the box is returned as a fixed address. Reads the
      /// stored generator, so the constructor must have set it.
      /// </summary>
      public Vmomi.Vm.Customization.IpGenerator IPAddress
      {
         get
         {
            // The DHCP radio wins over whatever generator is stored, and a new DhcpIpGenerator is
            // built on each read.
            if (mRadioIPDhcp.Checked)
            {
               return new DhcpIpGenerator();
            }
            if (mIpAddress.GetType() == typeof(Vmomi.Vm.Customization.DhcpIpGenerator) || mIpAddress.GetType() == typeof(Vmomi.Vm.Customization.FixedIp))
            {
               return new Vmomi.Vm.Customization.FixedIp { IpAddress = mIpCtrl.AddressString };
            }
            // Unknown and custom generators come back as the stored object itself, with no copy
            // made.
            return mIpAddress;
         }
         set
         {
            mIpAddress = value;
            if (value.GetType() == typeof(Vmomi.Vm.Customization.DhcpIpGenerator))
            {
               // The DHCP case leaves the visibility of the address box and the read-only display
               // as they were.
               mRadioIPDhcp.Checked = true;
            }
            else
            {
               // Checking manual fires mRadioIPManual_CheckedChanged, which also switches DNS to
               // manual.
               mRadioIPManual.Checked = true;
               if (value.GetType() == typeof(Vmomi.Vm.Customization.FixedIp))
               {
                  mIpCtrl.AddressString = ((Vmomi.Vm.Customization.FixedIp)value).IpAddress;
                  mIpCtrl.Visible = true;
                  mIpDisplay.Visible = false;
               }
               else if (value.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
               {
                  // Unknown generators show a prompt text in the read-only box in place of the
                  // editable address control; the OK check for this type looks at that text.
                  mIpDisplay.Text = Resource.GetString("ImageCustomization.WzCustomizeNetworkAdapter.PromptUser");
                  mIpCtrl.Visible = false;
                  mIpDisplay.Visible = true;
               }
               else if (value.GetType() == typeof(Vmomi.Vm.Customization.CustomIpGenerator))
               {
                  // Any generator type other than these four still checks manual but leaves both
                  // the text and the visibility unchanged.
                  mIpDisplay.Text = Resource.GetString("ImageCustomization.WzCustomizeNetworkAdapter.Custom");
                  mIpCtrl.Visible = false;
                  mIpDisplay.Visible = true;
               }
            }
         }
      }

      /// <summary>
      /// These string properties pass AddressString straight through to their IPAddressEdit;
      /// nothing is checked until OK.
      /// </summary>
      public string SubnetMask
      {
         get
         {
            return mTxtSubnetMask.AddressString;
         }
         set
         {
            mTxtSubnetMask.AddressString = value;
         }
      }

      public string Gateway1
      {
         get
         {
            return mTxtGateway1.AddressString;
         }
         set
         {
            mTxtGateway1.AddressString = value;
         }
      }

      public string Gateway2
      {
         get
         {
            return mTxtGateway2.AddressString;
         }
         set
         {
            mTxtGateway2.AddressString = value;
         }
      }

      public string DNSServer1
      {
         get
         {
            return mTxtDns1.AddressString;
         }
         set
         {
            mTxtDns1.AddressString = value;
         }
      }

      public string DNSServer2
      {
         get
         {
            return mTxtDns2.AddressString;
         }
         set
         {
            mTxtDns2.AddressString = value;
         }
      }

      public string WINSServer1
      {
         get
         {
            return mPrimaryWINS.AddressString;
         }
         set
         {
            mPrimaryWINS.AddressString = value;
         }
      }
      public string WINSServer2
      {
         get
         {
            return mSecondaryWINS.AddressString;
         }
         set
         {
            mSecondaryWINS.AddressString = value;
         }
      }
      /// <summary>
      /// Builds a new collection on each read, in list order, which the Up and Down buttons can
      /// change.
      /// </summary>
      public StringCollection DNSSuffixes
      {
         get
         {
            StringCollection sCollect = new StringCollection();
            for (int i = 0; i < mListDNSSuffixes.Items.Count; ++i)
            {
               sCollect.Add(mListDNSSuffixes.Items[i].ToString());
            }
            return sCollect;
         }
         set
         {
            mListDNSSuffixes.Items.Clear();
            for (int i = 0; i < value.Count; ++i)
            {
               mListDNSSuffixes.Items.Add(value[i]);
            }
         }
      }

      public bool AllowPrompt
      {
         get
         {
            return mAllowPrompt;
         }
         set
         {
            mAllowPrompt = value;
         }
      }

      /// <summary>
      /// The IP and DNS fields follow their own radio independently; the DNS DHCP radio's Enabled
      /// state is set only in mRadioIPManual_CheckedChanged.
      /// </summary>
      private void ToggleControls()
      {
         bool bIPManual = mRadioIPManual.Checked;
         bool bDNSManual = mRadioDNSManual.Checked;

         mIpDisplay.Enabled = bIPManual;
         mAddressMethod.Enabled = bIPManual;
         mTxtSubnetMask.Enabled = bIPManual;
         mTxtGateway1.Enabled = bIPManual;
         mTxtGateway2.Enabled = bIPManual;
         mTxtDns1.Enabled = bDNSManual;
         mTxtDns2.Enabled = bDNSManual;
      }

      #region Event Handlers
      private void Radio_CheckedChanged(object sender, System.EventArgs e)
      {
         ToggleControls();
      }

      /// <summary>
      /// Switching back to DHCP for IP re-enables the DNS DHCP radio but leaves DNS on manual until
      /// the user changes it.
      /// </summary>
      void mRadioIPManual_CheckedChanged(object sender, EventArgs e)
      {
         if (mRadioIPManual.Checked)
            mRadioDNSManual.Checked = true;

         mRadioDNSDhcp.Enabled = !mRadioIPManual.Checked;
      }

      /// <summary>
      /// Checks run in a fixed order; the first failure shows an error, focuses the field in most
      /// cases and returns with the dialog still open. Cancel needs no handler because the designer
      /// gives it DialogResult.Cancel and turns off CausesValidation.
      /// </summary>
      private void mButtonOK_Click(object sender, System.EventArgs e)
      {
         if (mRadioIPManual.Checked)
         {
            // Read through the getter, so after a switch from DHCP an empty address box yields a
            // FixedIp with "" and fails the Length check below.
            Vmomi.Vm.Customization.IpGenerator ip = this.IPAddress;
            if (ip == null
               || ((ip.GetType() == typeof(Vmomi.Vm.Customization.FixedIp)) && mIpCtrl.AddressString.Length == 0)
               || ((ip.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator) || ip.GetType() == typeof(Vmomi.Vm.Customization.CustomIpGenerator)) && mIpDisplay.Text.Length == 0))
            {
               Dialogs.ShowError(Resource.GetString(ResourcePrefix + "NoIPAddressError"),
                                 Resource.GetString(ResourcePrefix + "Title"));
               return;
            }

            // Validate subnet mask
            if (mTxtSubnetMask.AddressString == "")
            {
               Dialogs.ShowError(Resource.GetString(ResourcePrefix + "NoSubnetError"),
                                 Resource.GetString(ResourcePrefix + "Title"));
               mTxtSubnetMask.Focus();
               return;
            }
            
            // An empty mask gets its own message above; this check only covers non-empty text that
            // CheckIp rejects.
            if (!IPAddressEdit.CheckIp(mTxtSubnetMask.AddressString))
            {
               Dialogs.ShowError(Resource.GetString("SubnetError"),
                                 Resource.GetString(ResourcePrefix + "Title"));
               mTxtSubnetMask.Focus();
               return;
            }

            // Validate default gateway
            if (mTxtGateway1.AddressString == "")
            {
               Dialogs.ShowError(Resource.GetString(ResourcePrefix + "NoDefaultGatewayError"),
                                 Resource.GetString(ResourcePrefix + "Title"));
               mTxtGateway1.Focus();
               return;
            }

            // The first gateway is required and the second is optional, checked only when it is
            // non-empty.
            if (mTxtGateway1.AddressString != "" && !IPAddressEdit.CheckIp(mTxtGateway1.AddressString))
            {
               Dialogs.ShowError(Resource.GetString("GatewayIpError"),
                                 Resource.GetString(ResourcePrefix + "Title"));
               mTxtGateway1.Focus();
               return;
            }

            if (mTxtGateway2.AddressString != "" && !IPAddressEdit.CheckIp(mTxtGateway2.AddressString))
            {
               Dialogs.ShowError(Resource.GetString("GatewayIpError"),
                                 Resource.GetString(ResourcePrefix + "Title"));
               mTxtGateway2.Focus();
               return;
            }
         }

         // On Linux any DNS values loaded by the constructor pass through unchecked.
         if (!mIsLinux)
         {
            // Validate DNS server addresses
            if (mRadioDNSManual.Checked)
            {
               if (mTxtDns1.AddressString == "")
               {
                  Dialogs.ShowError(Resource.GetString(ResourcePrefix + "NoPreferredDNSError"),
                                    Resource.GetString(ResourcePrefix + "Title"));
                  mTxtDns1.Focus();
                  return;
               }

               if (mTxtDns1.AddressString != "" && !IPAddressEdit.CheckIp(mTxtDns1.AddressString))
               {
                  Dialogs.ShowError(Resource.GetString("DnsIpError"),
                                    Resource.GetString(ResourcePrefix + "Title"));
                  mTxtDns1.Focus();
                  return;
               }

               if (mTxtDns2.AddressString != "" && !IPAddressEdit.CheckIp(mTxtDns2.AddressString))
               {
                  Dialogs.ShowError(Resource.GetString("DnsIpError"),
                                    Resource.GetString(ResourcePrefix + "Title"));
                  mTxtDns2.Focus();
                  return;
               }
            }
            else if (mRadioDNSDhcp.Checked)
            {
               // Clearing these means a caller reading DNSServer1 and DNSServer2 after OK gets ""
               // for both, even if addresses were typed before DHCP was chosen.
               DNSServer1 = "";
               DNSServer2 = "";
            }
         }

         // WINS fields are optional and are checked on every guest type, including Linux where
         // their tab was removed, so values loaded from data are still validated.
         if (mPrimaryWINS.AddressString != "" && !IPAddressEdit.CheckIp(mPrimaryWINS.AddressString))
         {
            Dialogs.ShowError(Resource.GetString(ResourcePrefix + "PrimaryWINSError"),
                              Resource.GetString(ResourcePrefix + "Title"));
            mPrimaryWINS.Focus();
            return;
         }
         if (mSecondaryWINS.AddressString != "" && !IPAddressEdit.CheckIp(mSecondaryWINS.AddressString))
         {
            Dialogs.ShowError(Resource.GetString(ResourcePrefix + "SecondaryWINSError"),
                              Resource.GetString(ResourcePrefix + "Title"));
            mSecondaryWINS.Focus();
            return;
         }

         this.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.Close();
      }

      /// <summary>
      /// Enabled only when SelectedIndex is greater than 0, so ind - 1 is a valid index. Example:
      /// a, b, c with c selected (2) becomes a, c, b, and index 1 is reselected, which refreshes
      /// the buttons.
      /// </summary>
      private void UpButton_Click(object sender, EventArgs e)
      {
         int ind = mListDNSSuffixes.SelectedIndex;
         object temp = mListDNSSuffixes.SelectedItem;
         mListDNSSuffixes.Items.RemoveAt(ind);
         mListDNSSuffixes.Items.Insert(ind - 1, temp);
         mListDNSSuffixes.SelectedIndex = ind - 1;
      }

      /// <summary>
      /// Enabled only when the selection is not the last item, so ind + 1 stays within the list
      /// once the item is removed and reinserted.
      /// </summary>
      private void DownButton_Click(object sender, EventArgs e)
      {
         int ind = mListDNSSuffixes.SelectedIndex;
         object temp = mListDNSSuffixes.SelectedItem;
         mListDNSSuffixes.Items.RemoveAt(ind);
         mListDNSSuffixes.Items.Insert(ind + 1, temp);
         mListDNSSuffixes.SelectedIndex = ind + 1;
      }

      /// <summary>
      /// Duplicates are not checked. Clearing the box fires TextChanged, which disables Add again.
      /// An empty list makes the selection -1.
      /// </summary>
      private void AddButton_Click(object sender, EventArgs e)
      {
         string str = mDNSTextBox.Text;
         if (str.Length > 0)
         {
            mListDNSSuffixes.Items.Add(str);
         }
         mDNSTextBox.Text = "";
         mListDNSSuffixes.SelectedIndex = mListDNSSuffixes.Items.Count - 1;
      }

      /// <summary>
      /// Example: three items with index 2 removed leaves two, and 2 is not less than 2, so index 1
      /// is selected. Removing the only item selects -1, which disables Remove, Up and Down.
      /// </summary>
      private void RemoveButton_Click(object sender, EventArgs e)
      {
         int ind = mListDNSSuffixes.SelectedIndex;
         mListDNSSuffixes.Items.Remove(mListDNSSuffixes.SelectedItem);
         ind = (ind< mListDNSSuffixes.Items.Count) ? ind : mListDNSSuffixes.Items.Count - 1;
         mListDNSSuffixes.SelectedIndex = ind;
      }
      private void DNSTextBox_TextChanged(object sender, EventArgs e)
      {
         mBtnAdd.Enabled = (mDNSTextBox.Text.Length > 0);
      }

      /// <summary>
      /// Clears the box only while it still holds the text the resources gave it, so text the user
      /// typed is kept on re-entry.
      /// </summary>
      private void DNSTextBox_Enter(object sender, EventArgs e)
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeNetworkAdapter));
         if (mDNSTextBox.Text.Equals(resources.GetString("mDNSTextBox.Text")))
         {
            mDNSTextBox.Text = "";
         }
      }

      /// <summary>
      /// Up is disabled on the first item and Down on the last; with one item both stay off while
      /// Remove is on.
      /// </summary>
      private void DNSSuffixesList_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (mListDNSSuffixes.SelectedIndex == -1)
         {
            mBtnRemove.Enabled = false;
            mBtnUp.Enabled = false;
            mBtnDown.Enabled = false;
         }
         else
         {
            mBtnRemove.Enabled = true;
            mBtnUp.Enabled = (mListDNSSuffixes.SelectedIndex > 0);
            mBtnDown.Enabled = (mListDNSSuffixes.SelectedIndex < mListDNSSuffixes.Items.Count - 1);
         }
      }

      /// <summary>
      /// Return while the suffix box or Add has focus adds the suffix instead of reaching the
      /// AcceptButton, so OK is not triggered; Return elsewhere falls through to base and triggers
      /// OK.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData)
      {
         if (keyData == Keys.Return)
         {
            if ( (mDNSTextBox.Focused || mBtnAdd.Focused)  && mBtnAdd.Enabled)
            {
               AddButton_Click(null, null);
               return true;
            }
         }
         
         // Delete removes the selected suffix only when the list has focus, so Delete still works
         // normally inside the text boxes.
         if (keyData == Keys.Delete)
         {
            if (mBtnRemove.Enabled && mListDNSSuffixes.Focused)
            {
               RemoveButton_Click(null, null);
               return true;
            }
         }
         
         return base.ProcessDialogKey(keyData);
      }

      /// <summary>
      /// The current generator is passed as the starting value, the typed address after a switch
      /// from DHCP. Only an OK result replaces it, and the setter then updates the display.
      /// </summary>
      private void mAddressMethod_Click(object sender, EventArgs e)
      {
         // The using block disposes the sub-dialog after it closes, whatever result it returns.
         using (WzCustomizeIpGenerator dlg = new WzCustomizeIpGenerator(this.IPAddress, this.AllowPrompt, mOptionManager))
         {
            DialogResult dlgRes = dlg.ShowDialog(this);

            if (dlgRes == DialogResult.OK)
            {
               this.IPAddress = dlg.IpAddress;
            }
         }
      }

      #endregion
   }
}
