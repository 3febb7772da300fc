/*
 * Provides the virtual-machine hardware page for Ethernet adapters and a small confirmation
 * dialog. HPNic's ScanOptions reads the editor's device options to find the PCNet32, vmxnet,
 * vmxnet2 and e1000 options and the modern and legacy network backing options. CheckDeviceStatus
 * then rejects a card whose type or backing the target cannot serve. Activate binds a card, picks
 * the modern or legacy panel, fills the network lists and MAC controls, and only then sets
 * mIsActivated so that control events start writing into the card. Those events edit the backing
 * in place and mark the device dirty, while Deactivate validates and writes the MAC settings;
 * HPNicConfirmChange returns a choice between its two radio buttons through Value.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Windows.Forms ;
using VirtualInfrastructure.Utils;
using Vmomi.Vm.Device ;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Relies on base-class members mCE, mToken, mDevice, mIsActivated and mGrpConnectable; mNic is
   /// the card last passed to Activate, and every edit on this page is written straight into that
   /// object.
   /// </summary>
   public class HPNic : VpxClient.VMConfig.HPRemovableDevice
   {
      /// <summary>
      /// Modern-network list inside the legacy panel, paired with mRadNamed; it is filled only when
      /// the legacy panel is shown.
      /// </summary>
      private System.Windows.Forms.ComboBox mCmbNamed ;
      private System.Windows.Forms.RadioButton mRadNamed ;
      private System.Windows.Forms.GroupBox mGrpLegacy ;
      private System.Windows.Forms.RadioButton mRadLegacy ;
      /// <summary>
      /// Lists the target's legacy switch names; it is selected only when the card already has a
      /// legacy backing.
      /// </summary>
      private System.Windows.Forms.ComboBox mCmbLegacy ;
      private System.Windows.Forms.Label staticLegacyWarning;
      private System.Windows.Forms.GroupBox mGrpModern ;
      private System.Windows.Forms.Label staticLabel ;
      /// <summary>
      /// Network list of the modern-only panel, which is shown whenever the legacy panel is not.
      /// </summary>
      private System.Windows.Forms.ComboBox mCmbModern ;
      private System.Windows.Forms.GroupBox mGrpAdapter ;
      private System.Windows.Forms.Label staticAdapter ;
      private System.Windows.Forms.Label mLblAdapter ;
      private System.Windows.Forms.GroupBox mGrpMAC ;
      /// <summary>
      /// Read-only unless the manual radio is checked; typed text reaches the card only in
      /// Deactivate.
      /// </summary>
      private System.Windows.Forms.TextBox mTxtMAC ;
      private System.Windows.Forms.RadioButton mRadAutomatic ;
      private System.Windows.Forms.RadioButton mRadManual ;

      private Vmomi.Vm.Device.VirtualEthernetCard mNic = null ;
      /// <summary>
      /// The device as it was before editing; it may be null, and then the automatic-MAC paths fall
      /// back to a generated address.
      /// </summary>
      private Vmomi.Vm.Device.VirtualEthernetCard mOrigNic = null ;

      /// <summary>
      /// Set by ScanOptions; a null field means the editor's options offered no such adapter type.
      /// </summary>
      private Vmomi.Vm.Device.VirtualPCNet32Option mOptVlance = null;
      private Vmomi.Vm.Device.VirtualVmxnetOption mOptVmxnet = null;
      private Vmomi.Vm.Device.VirtualE1000Option mOptE1000 = null;
      private Vmomi.Vm.Device.VirtualVmxnet2Option mOptVmxnet2 = null;
      /// <summary>
      /// Both backing options come only from the PCNet32 option's backing list, and mOptLegacy is
      /// cleared again when the target has no usable legacy switches.
      /// </summary>
      private Vmomi.Vm.Device.VirtualEthernetCardOption.NetworkBackingOption mOptModern = null ;
      private Vmomi.Vm.Device.VirtualEthernetCardOption.LegacyNetworkBackingOption mOptLegacy = null ;

      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Three octets with a trailing colon, for example "00:50:56:", put into the MAC box when
      /// manual is chosen and used to build the allowed-range error message.
      /// </summary>
      private string mManualMACStart ;

      // Maintain for RTTI
      public HPNic()
      {
         // Builds the controls only; with no editor attached, mManualMACStart stays null.
         InitializeComponent();
      }

      public HPNic( VpxClient.VMConfig.ConfigEditor ce ) : base( ce )
      {
         InitializeComponent();
         // "Setup" will ridiculously touch controls not yet constructed,
         // so don't call Setup()

         // Create the initial manual mac start.  This will be in the form of:
         // AA:BB:CC:
         ulong val = 0x005056ul;
         // "X6" pads to six upper-case hex digits, so 0x005056 gives "005056", which is sliced two
         // characters at a time into "00:50:56:".
         string vmLocalOUI = val.ToString("X6");
         mManualMACStart = vmLocalOUI.Substring(0, 2) + ":" +
            vmLocalOUI.Substring(2, 2) + ":" +
            vmLocalOUI.Substring(4, 2) + ":";

         mHelpID = 1091;
      }

      public override bool HandlesDevice( Vmomi.Vm.Device.VirtualDevice dev )
      {
         // The type test also matches every subclass, so this one page serves all Ethernet adapter
         // kinds.
         return dev is Vmomi.Vm.Device.VirtualEthernetCard;
      }

      public override string NewDeviceName(VirtualDevice device)
      {
         // Every new adapter gets the same localized label, whatever the device type.
         return VpxClient.Common.Localization.Resource.GetString("CfgEdit.HPNic.NewLabel");
      }

      protected override HardwarePage.OptionsStatus ScanOptions()
      {
         // Cleared so a rescan against other options does not keep values found earlier.
         mOptVlance = null;
         mOptVmxnet = null;
         mOptE1000 = null;
         mOptModern = null;
         mOptLegacy = null;

         // Scan all the java-style options for our type
         foreach( Vmomi.Vm.Device.VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption )
         {
             // The checks form one else-if chain, so each option fills only the first branch it
             // matches, and the order of the tests decides where an option of a derived type ends
             // up.
             if (option is Vmomi.Vm.Device.VirtualVmxnet2Option)
             {
                 mOptVmxnet2 = option as Vmomi.Vm.Device.VirtualVmxnet2Option;
             }
             else if( option is Vmomi.Vm.Device.VirtualPCNet32Option )
             {
                mOptVlance = option as Vmomi.Vm.Device.VirtualPCNet32Option ;

                // Go find the modern and legacy options within it
                foreach( Vmomi.Vm.Device.VirtualDeviceOption.BackingOption backing in option.BackingOption_ )
                {
                   if( backing is Vmomi.Vm.Device.VirtualEthernetCardOption.NetworkBackingOption )
                      mOptModern = backing as Vmomi.Vm.Device.VirtualEthernetCardOption.NetworkBackingOption ;
                   else if( backing is Vmomi.Vm.Device.VirtualEthernetCardOption.LegacyNetworkBackingOption )
                      mOptLegacy = backing as Vmomi.Vm.Device.VirtualEthernetCardOption.LegacyNetworkBackingOption ;
                }
                continue;
             }
             else if( option is Vmomi.Vm.Device.VirtualVmxnetOption )
                mOptVmxnet = option as Vmomi.Vm.Device.VirtualVmxnetOption ;
             else if (option is Vmomi.Vm.Device.VirtualE1000Option)
                 mOptE1000 = option as Vmomi.Vm.Device.VirtualE1000Option;
             else if ( option is Vmomi.Vm.Device.VirtualEthernetCardOption )
                 // factory always appends baseclass options at the end,
                 // so all subclass options are specified if they exist
                Log.Trace( "Ethernet card: Found a base-class option!" );
         }

         // This test addresses the situation were:
         // The host has one or more legacy nets
         // But the VM's hardware compat version says we don't support legacy
         // nets.  In this case, don't enable legacy (it's supported), and
         // instead only allow modern.  Note that this doesn't mean we can't
         // suport legacy.  User can add more VM hardware to solve that.

         if( mOptLegacy != null )
         {
            // An offered legacy option is dropped when the target reports no legacy switches at
            // all.
            if( mCE.Target.LegacyNetworkInfo.Count < 1 )
            {
               Log.Trace( "No legacy networks in the HardwareInfo, ignoring presence of legacy option" );
               mOptLegacy = null ;
            }
            else if( mCE.Target.LegacyNetworkInfo.Count == 1 && mCE.Target.LegacyNetworkInfo[ 0 ].Name == "Legacy Switch" )
            {
               // This catches the case where HWInfo doesn't have modern nets, so it assumes we can't
               // connect to modern nets, so it fills in a dummy.  But this doesn't serve useful for
               // this class.  If we remove the option and the only LegacyNetwork is the dummy, then
               // entire dialog will be disabled and NIC is useless.
               Log.Trace( "HardwareInfo has dummy LegacyNetworks, ignoring presence of legacy option" );
               mOptLegacy = null ;
            }
         }

         // Without a PCNet32 option the page cannot describe any card, so the whole device is
         // invalid.
         if( mOptVlance == null )
         {
            Log.Trace( "Ethernet card: Primary (Vlance) option not found" );
            return HardwarePage.OptionsStatus.Invalid ;
         }

         // Either a morphing PCNet32 or a separate vmxnet option is required; a non-morphing
         // PCNet32 passes only when a vmxnet option is also present.
         if( ! mOptVlance.SupportsMorphing && mOptVmxnet == null )
         {
            Log.Trace( "Ethernet card: Neither vmxnet nor morphing Vlance found" );
            return HardwarePage.OptionsStatus.Invalid ;
         }

         // Ensure the vmxnet and vlance lists are same size.  If they're
         // different, we can't always decode the list
         if( mOptVmxnet != null )
         {
            VpxDebug.Assert( mOptVlance.BackingOption_.Count == mOptVmxnet.BackingOption_.Count ) ;
         }

         // All adapter-specific checks passed, so the base class decides the final status.
         return base.ScanOptions() ;
      }

      protected override HardwarePage.DeviceStatus CheckDeviceStatus()
      {
         // Each test rejects a card that the scanned options or the target's networks cannot
         // represent; the first failing test decides, otherwise the base check runs.
         if( mDevice is Vmomi.Vm.Device.VirtualVmxnet && mOptVmxnet == null )
         {
            Log.Trace( "Ethernet card: found vmxnet card, no option for that." );
            return HardwarePage.DeviceStatus.InvalidSetting ;
         }
         if (mDevice is Vmomi.Vm.Device.VirtualE1000 && mOptE1000 == null)
         {
            Log.Trace("Ethernet card: found e1000 card, no option for that.");
            return HardwarePage.DeviceStatus.InvalidSetting;
         }
         // A modern backing needs at least one entry in the target's Network list, and a legacy
         // backing needs at least one legacy switch.
         if( mDevice.Backing is Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo && mCE.Target.Network.Count < 1 )
         {
            Log.Trace( "Ethernet card: found modern backing but no modern networks." );
            return HardwarePage.DeviceStatus.InvalidSetting ;
         }
         if( mDevice.Backing is Vmomi.Vm.Device.VirtualEthernetCard.LegacyNetworkBackingInfo && mCE.Target.LegacyNetworkInfo.Count < 1 )
         {
            Log.Trace( "Ethernet card: found legacy backing but no legacy networks." );
            return HardwarePage.DeviceStatus.InvalidSetting ;
         }
         return base.CheckDeviceStatus() ;
      }

      // Activate actual control experience
      public override void Activate( object token, Vmomi.Vm.Device.VirtualDevice device )
      {
         base.Activate(token, device) ;
         // Cleared right after the base call so that the radio, combo and text changes made below
         // do not trigger the handlers that write back into the card.
         mIsActivated = false ;

         // set mNic before enabling controls,
         // since they will try to refer to it
         mNic = (Vmomi.Vm.Device.VirtualEthernetCard)device;
         // The original copy lets the automatic-MAC paths restore a generated address and type.
         mOrigNic = (Vmomi.Vm.Device.VirtualEthernetCard) ConfigEditor.GetOriginalDevice(mToken);

         // Decide which panel to show (legacy or new)
         bool useLegacy = false;
         // The legacy panel appears only when both the legacy option and at least one legacy
         // switch exist; otherwise only the modern panel is shown.
         if ( ( mOptLegacy != null ) && ( mCE.Target.LegacyNetworkInfo.Count > 0 ) )
         {
            useLegacy = true;
         }

         Align(mGrpAdapter) ;

         // Both panels share one position, and exactly one of them is visible.
         mGrpLegacy.Location = mGrpModern.Location;
         mGrpModern.Visible = !useLegacy;
         mGrpLegacy.Visible = useLegacy;

         // The first matching type test sets the label; a PCNet32 card reads Morphing or PCNet32
         // depending on the option's SupportsMorphing flag.
         if( mDevice is Vmomi.Vm.Device.VirtualVmxnet2 )
            mLblAdapter.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.Vmxnet2" );
         else if (mDevice is Vmomi.Vm.Device.VirtualE1000)
            mLblAdapter.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.E1000" );
         else if( mDevice is Vmomi.Vm.Device.VirtualVmxnet )
             // Order matters here... VirtualPCNet32 is an ancestor of VirtualVmxnet
            mLblAdapter.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.Vmxnet" );
         else if( mDevice is Vmomi.Vm.Device.VirtualPCNet32 )
         {
            if( mOptVlance.SupportsMorphing )
               mLblAdapter.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.Morphing" );
            else
               mLblAdapter.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.PCNet32" );
         }
         else
         {
            // Unknown adapter types still get a label, so the page stays usable.
            VpxDebug.Assert( false, "HPNic: Unrecognized adapter type!" ) ;
            mLblAdapter.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.UnrecognizedAdapter" );
         }

         string name ;
         // Any backing that is not a NetworkBackingInfo is treated as legacy; its DeviceName is
         // used below to preselect the matching list entry.
         if( mNic.Backing is Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo )
         {
            mRadNamed.Checked = true ;
            Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo netBacking = mNic.Backing as Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo ;
            name = netBacking.DeviceName ;
         }
         else
         {
            VpxDebug.Assert( mNic.Backing is Vmomi.Vm.Device.VirtualEthernetCard.LegacyNetworkBackingInfo ) ;
            mRadLegacy.Checked = true ;
            Vmomi.Vm.Device.VirtualEthernetCard.LegacyNetworkBackingInfo legacyBacking = mNic.Backing as Vmomi.Vm.Device.VirtualEthernetCard.LegacyNetworkBackingInfo ;
            name = legacyBacking.DeviceName ;
         }

         // Fill in comboboxes
         if( useLegacy )
         {
            // Populate LegacyNetworkControl and select
            mCmbNamed.Items.Clear();
            // Both lists are filled, but only the list that matches the current backing type gets
            // a selection. For example, a legacy backing named "X" selects "X" in mCmbLegacy and
            // leaves mCmbNamed unselected.
            foreach( Vmomi.Vm.NetworkInfo network in mCE.Target.Network )
            {
               mCmbNamed.Items.Add( network.Name ) ;
               if( mRadNamed.Checked && network.Name == name )
                  mCmbNamed.SelectedIndex = mCmbNamed.Items.Count-1 ;
            }

            // Populate LegacyNetworkLabel and select
            mCmbLegacy.Items.Clear();
            foreach( Vmomi.Vm.LegacyNetworkSwitchInfo networkSwitch in mCE.Target.LegacyNetworkInfo )
            {
               mCmbLegacy.Items.Add( networkSwitch.Name ) ;
               if( mRadLegacy.Checked && networkSwitch.Name == name )
                  mCmbLegacy.SelectedIndex = mCmbLegacy.Items.Count-1 ;
            }
         }
         else
         {
            // Populate NetworkLabel and select
            mCmbModern.Items.Clear();
            foreach( Vmomi.Vm.NetworkInfo network in mCE.Target.Network )
            {
               mCmbModern.Items.Add( network.Name ) ;
               // SelectedIndex is set on every match, so if two networks share a name, the last
               // one wins; if none matches, nothing is selected.
               if( network.Name == name )
                  mCmbModern.SelectedIndex = mCmbModern.Items.Count-1 ;
            }
         }

         // Populate and set mac addr control
         mTxtMAC.Text = mNic.MacAddress ;
         // The case-insensitive comparison is against the enum name "manual"; any other
         // AddressType, including null, lands in the automatic branch.
         if( string.Compare( mNic.AddressType, System.Enum.GetName( typeof( Vmomi.Vm.Device.VirtualEthernetCardOption.MacTypes ),
            Vmomi.Vm.Device.VirtualEthernetCardOption.MacTypes.manual ), true ) == 0 )
         {
            mRadManual.Checked = true ;
            mTxtMAC.ReadOnly = false ;
         }
         else
         {
            mRadAutomatic.Checked = true ;
            mTxtMAC.ReadOnly = true ;
         }

         // Disallow MAC changes (see PR 147218)
         mGrpMAC.Enabled = mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOff ;

         // From here on, control events write into mNic.
         mIsActivated = true ;
         mCE.SetPageInfo( string.Empty, string.Empty ) ;
      }

      /// <summary>
      /// Returns false to keep the page open when a manual MAC fails either check, with the text
      /// refocused and fully selected.
      /// </summary>
      public override bool Deactivate()
      {
         if( mRadManual.Checked )
         {
            // The trimmed text is both the value validated and the value stored.
            string macString = mTxtMAC.Text.Trim();
            ulong newMac = VpxClient.VMConfig.ConfigHelpers.ParseMACAddress(macString);
            // A parse result of 0 is treated as an unreadable address.
            if( 0 == newMac )
            {
               VpxClientCommon.Util.Dialogs.ShowError( VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.BadMac" ), VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNic.ChangeMac" ) );
               mTxtMAC.Focus();
               mTxtMAC.SelectAll();
               return false ;
            }

            // A parsed address that fails EvteTo_OUIs.IsVCManualMAC is rejected. The message gets
            // the prefix plus "00:00:00" and the prefix plus "3f:ff:ff", for example
            // "00:50:56:00:00:00" and "00:50:56:3f:ff:ff", as its two format arguments.
            if ( !EvteTo_OUIs.IsVCManualMAC(newMac) )
            {
               string goodmacstart = mManualMACStart + "00:00:00";
               string goodmacend = mManualMACStart + "3f:ff:ff";
               string msg = VpxClient.Common.Localization.Resource.GetString("CfgEdit.HPNic.BadStaticMAC");
               string errorMessage = string.Format(msg, goodmacstart, goodmacend);

               VpxClientCommon.Util.Dialogs.ShowError(errorMessage, VpxClient.Common.Localization.Resource.GetString("CfgEdit.HPNic.ChangeMac"));
               mTxtMAC.Focus();
               mTxtMAC.SelectAll();
               return false;
            }

            // The type is stored as the enum's string form from StringifyEnum.
            mNic.AddressType = VpxClient.VMConfig.ConfigHelpers.StringifyEnum(Vmomi.Vm.Device.VirtualEthernetCardOption.MacTypes.manual);
            mNic.MacAddress = macString;
         }
         else if( mRadAutomatic.Checked )
         {
            // Typically we will pass through the exact same settings we got when we
            // first scanned this device. That is, the AddressType is "generated" and the
            // MacAddress is unset.
            // However, if the user changes this from manual to automatic, then the user
            // will actually switch from a generate to a manual with no MAC. The server
            // will reject this. So, we fixup this case.
            // (There's no need to check for the reverse case. If they go from automatic
            // to manual, we set "manual" and the MAC and ship that.)
            if (mOrigNic != null && string.Compare(mOrigNic.AddressType,
               System.Enum.GetName(typeof(Vmomi.Vm.Device.VirtualEthernetCardOption.MacTypes),
               Vmomi.Vm.Device.VirtualEthernetCardOption.MacTypes.manual), true) != 0)
            {
               // The original was not manual, so its address type and MAC are passed back
               // unchanged.
               mNic.AddressType = mOrigNic.AddressType;
               mNic.MacAddress = mOrigNic.MacAddress;
            }
            else
            {
               // The original was manual or is absent, so this asks for a generated address and
               // clears the MAC.
               mNic.AddressType = VpxClient.VMConfig.ConfigHelpers.StringifyEnum(Vmomi.Vm.Device.VirtualEthernetCardOption.MacTypes.generated);
               mNic.MacAddress = null;
            }
         }
         // Also reached when neither MAC radio is checked, and then the card's address fields are
         // left as they were.
         return true ;
      }

      // Sync object names after changes
      protected void UpdateName()
      {
         // The modern panel's list wins when that panel is visible; otherwise the checked radio in
         // the legacy panel picks the list.
         ComboBox cmb = null ;
         if( mGrpModern.Visible )
            cmb = mCmbModern ;
         else if( mRadNamed.Checked )
            cmb = mCmbNamed ;
         else
         {
            VpxDebug.Assert( mRadLegacy.Checked ) ;
            cmb = mCmbLegacy ;
         }

         // The backing is renamed in place, and the device is marked dirty and its summary
         // refreshed only when the name actually changes, so reselecting the same network does
         // nothing.
         VirtualDevice.DeviceBackingInfo backing = mNic.Backing as VirtualDevice.DeviceBackingInfo ;
         if( backing.DeviceName != cmb.Text )
         {
            backing.DeviceName = cmb.Text ;
            mCE.MarkDirty( mToken ) ;
            mCE.UpdateSummary(mToken);
         }
      }

      // Sync object names after changes
      protected void UpdateBackingType()
      {
         // Called only from the radio events, and those radios exist only in the legacy panel.
         VpxDebug.Assert( mGrpLegacy.Visible ) ;

         // Acts only when the checked radio differs from the current backing type. CheckedChanged
         // fires for both radios on one click, so the second call finds the types already matching
         // and does nothing.
         if( mRadNamed.Checked && ! (mNic.Backing is VirtualEthernetCard.NetworkBackingInfo ) )
         {
            // Use first available network
            VpxDebug.Assert( mCmbNamed.Items.Count > 0 ) ;
            VpxDebug.Assert( mCmbNamed.SelectedItem != null ) ;

            // Make it a modern new backing
            VirtualEthernetCard.NetworkBackingInfo newBacking = new VirtualEthernetCard.NetworkBackingInfo();
            // WE don't set the entire NetworkBackingInfo, just set the moref that it points to.
            // Anything else is just whacked.
            newBacking.DeviceName = mCmbNamed.Text ;
            // The whole backing object is replaced, so fields of the old backing other than the
            // name are not carried over.
            mNic.Backing = newBacking ;
            mCE.MarkDirty( mToken ) ;
            mCE.UpdateSummary(mToken);
         }
         else if( mRadLegacy.Checked && ! (mNic.Backing is VirtualEthernetCard.LegacyNetworkBackingInfo ) )
         {
            // Use first available network
            VpxDebug.Assert( mCmbLegacy.Items.Count > 0 ) ;
            VpxDebug.Assert( mCmbLegacy.SelectedItem != null ) ;

            // Make it a legacy new backing
            VirtualEthernetCard.LegacyNetworkBackingInfo newBacking = new VirtualEthernetCard.LegacyNetworkBackingInfo();
            // WE don't set the entire NetworkBackingInfo, just set the moref that it points to.
            // Anything else is just whacked.
            newBacking.DeviceName = mCmbLegacy.Text ;
            mNic.Backing = newBacking ;
            mCE.MarkDirty( mToken ) ;
            mCE.UpdateSummary(mToken);
         }
      }

      /// <summary>
      /// Disposes the designer container before the base control's own cleanup.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPNic));
         this.mGrpLegacy = new System.Windows.Forms.GroupBox();
         this.staticLegacyWarning = new System.Windows.Forms.Label();
         this.mCmbLegacy = new System.Windows.Forms.ComboBox();
         this.mRadLegacy = new System.Windows.Forms.RadioButton();
         this.mCmbNamed = new System.Windows.Forms.ComboBox();
         this.mRadNamed = new System.Windows.Forms.RadioButton();
         this.mGrpModern = new System.Windows.Forms.GroupBox();
         this.staticLabel = new System.Windows.Forms.Label();
         this.mCmbModern = new System.Windows.Forms.ComboBox();
         this.mGrpAdapter = new System.Windows.Forms.GroupBox();
         this.mLblAdapter = new System.Windows.Forms.Label();
         this.staticAdapter = new System.Windows.Forms.Label();
         this.mRadAutomatic = new System.Windows.Forms.RadioButton();
         this.mRadManual = new System.Windows.Forms.RadioButton();
         this.mGrpMAC = new System.Windows.Forms.GroupBox();
         this.mTxtMAC = new System.Windows.Forms.TextBox();
         this.mGrpConnectable.SuspendLayout();
         this.mGrpLegacy.SuspendLayout();
         this.mGrpModern.SuspendLayout();
         this.mGrpAdapter.SuspendLayout();
         this.mGrpMAC.SuspendLayout();
         this.SuspendLayout();
         this.mGrpLegacy.BackColor = System.Drawing.Color.Transparent;
         this.mGrpLegacy.Controls.Add(this.staticLegacyWarning);
         this.mGrpLegacy.Controls.Add(this.mCmbLegacy);
         this.mGrpLegacy.Controls.Add(this.mRadLegacy);
         this.mGrpLegacy.Controls.Add(this.mCmbNamed);
         this.mGrpLegacy.Controls.Add(this.mRadNamed);
         resources.ApplyResources(this.mGrpLegacy, "mGrpLegacy");
         this.mGrpLegacy.Name = "mGrpLegacy";
         this.mGrpLegacy.TabStop = false;
         resources.ApplyResources(this.staticLegacyWarning, "staticLegacyWarning");
         this.staticLegacyWarning.Name = "staticLegacyWarning";
         this.mCmbLegacy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mCmbLegacy, "mCmbLegacy");
         this.mCmbLegacy.Name = "mCmbLegacy";
         this.mCmbLegacy.SelectedIndexChanged += new System.EventHandler(this.OnNameSelection);
         resources.ApplyResources(this.mRadLegacy, "mRadLegacy");
         this.mRadLegacy.Name = "mRadLegacy";
         this.mRadLegacy.CheckedChanged += new System.EventHandler(this.OnTypeSelection);
         this.mCmbNamed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mCmbNamed, "mCmbNamed");
         this.mCmbNamed.Name = "mCmbNamed";
         this.mCmbNamed.SelectedIndexChanged += new System.EventHandler(this.OnNameSelection);
         resources.ApplyResources(this.mRadNamed, "mRadNamed");
         this.mRadNamed.Name = "mRadNamed";
         this.mRadNamed.CheckedChanged += new System.EventHandler(this.OnTypeSelection);
         this.mGrpModern.Controls.Add(this.staticLabel);
         this.mGrpModern.Controls.Add(this.mCmbModern);
         resources.ApplyResources(this.mGrpModern, "mGrpModern");
         this.mGrpModern.Name = "mGrpModern";
         this.mGrpModern.TabStop = false;
         resources.ApplyResources(this.staticLabel, "staticLabel");
         this.staticLabel.Name = "staticLabel";
         this.mCmbModern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mCmbModern, "mCmbModern");
         this.mCmbModern.Name = "mCmbModern";
         this.mCmbModern.SelectedIndexChanged += new System.EventHandler(this.OnNameSelection);
         this.mGrpAdapter.Controls.Add(this.mLblAdapter);
         this.mGrpAdapter.Controls.Add(this.staticAdapter);
         resources.ApplyResources(this.mGrpAdapter, "mGrpAdapter");
         this.mGrpAdapter.Name = "mGrpAdapter";
         this.mGrpAdapter.TabStop = false;
         resources.ApplyResources(this.mLblAdapter, "mLblAdapter");
         this.mLblAdapter.Name = "mLblAdapter";
         resources.ApplyResources(this.staticAdapter, "staticAdapter");
         this.staticAdapter.Name = "staticAdapter";
         resources.ApplyResources(this.mRadAutomatic, "mRadAutomatic");
         this.mRadAutomatic.Name = "mRadAutomatic";
         this.mRadAutomatic.CheckedChanged += new System.EventHandler(this.OnAutomaticChanged);
         resources.ApplyResources(this.mRadManual, "mRadManual");
         this.mRadManual.Name = "mRadManual";
         this.mRadManual.CheckedChanged += new System.EventHandler(this.OnManualChanged);
         this.mGrpMAC.Controls.Add(this.mTxtMAC);
         this.mGrpMAC.Controls.Add(this.mRadAutomatic);
         this.mGrpMAC.Controls.Add(this.mRadManual);
         resources.ApplyResources(this.mGrpMAC, "mGrpMAC");
         this.mGrpMAC.Name = "mGrpMAC";
         this.mGrpMAC.TabStop = false;
         resources.ApplyResources(this.mTxtMAC, "mTxtMAC");
         this.mTxtMAC.Name = "mTxtMAC";
         this.mTxtMAC.ReadOnly = true;
         this.mTxtMAC.TextChanged += new System.EventHandler(this.OnMACTextChanged);
         this.Controls.Add(this.mGrpMAC);
         this.Controls.Add(this.mGrpAdapter);
         this.Controls.Add(this.mGrpModern);
         this.Controls.Add(this.mGrpLegacy);
         this.Name = "HPNic";
         resources.ApplyResources(this, "$this");
         this.Controls.SetChildIndex(this.mGrpConnectable, 0);
         this.Controls.SetChildIndex(this.mGrpLegacy, 0);
         this.Controls.SetChildIndex(this.mGrpModern, 0);
         this.Controls.SetChildIndex(this.mGrpAdapter, 0);
         this.Controls.SetChildIndex(this.mGrpMAC, 0);
         this.mGrpConnectable.ResumeLayout(false);
         this.mGrpLegacy.ResumeLayout(false);
         this.mGrpLegacy.PerformLayout();
         this.mGrpModern.ResumeLayout(false);
         this.mGrpAdapter.ResumeLayout(false);
         this.mGrpAdapter.PerformLayout();
         this.mGrpMAC.ResumeLayout(false);
         this.mGrpMAC.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Wired to both mRadNamed and mRadLegacy and ignored while Activate is still filling the
      /// controls.
      /// </summary>
      private void OnTypeSelection(object sender, System.EventArgs e)
      {
         if( mIsActivated )
            UpdateBackingType() ;
      }

      /// <summary>
      /// Shared by all three network lists; it is ignored during Activate for the same reason.
      /// </summary>
      private void OnNameSelection(object sender, System.EventArgs e)
      {
         if( mIsActivated )
            UpdateName() ;
      }

      private void OnAutomaticChanged(object sender, System.EventArgs e)
      {
         // Switching to automatic locks the box and marks the device dirty. The box shows the
         // original MAC only when the original was not manual; otherwise the typed text stays
         // until Deactivate clears the card's MAC.
         if( mIsActivated && mRadAutomatic.Checked )
         {
            mTxtMAC.ReadOnly = true ;
            mCE.MarkDirty( mToken ) ;

            if (mOrigNic != null && string.Compare(mOrigNic.AddressType,
               System.Enum.GetName(typeof(VirtualEthernetCardOption.MacTypes),
               VirtualEthernetCardOption.MacTypes.manual), true) != 0)
            {
               mTxtMAC.Text = mOrigNic.MacAddress;
            }
         }
      }

      private void OnManualChanged(object sender, System.EventArgs e)
      {
         if( mIsActivated && mRadManual.Checked )
         {
            mTxtMAC.ReadOnly = false ;
            mCE.MarkDirty( mToken ) ;
            // Replaces the box contents with the prefix, for example "00:50:56:", so any previous
            // address is discarded and only the last three octets remain to type.
            mTxtMAC.Text = mManualMACStart;
         }
      }

      private void OnMACTextChanged(object sender, System.EventArgs e)
      {
         // Typing only marks the device dirty; the card itself is updated in Deactivate.
         if( mIsActivated && mRadManual.Checked )
         {
            mCE.MarkDirty( mToken ) ;
         }
      }
   }

   /// <summary>
   /// Bring up this confirmation only when mIsMorphing is true.
   /// </summary>
   public partial class HPNicConfirmChange : System.Windows.Forms.Form
   {
      private System.Windows.Forms.PictureBox staticBang;
      private System.Windows.Forms.Label static1;
      private System.Windows.Forms.Label static2;
      private System.Windows.Forms.Button mBtnOK;
      private System.Windows.Forms.Label static3;
      private System.Windows.Forms.GroupBox staticGroup;
      private System.Windows.Forms.RadioButton mRadVmxnet;
      private System.Windows.Forms.RadioButton mRadVlance;
      private System.Windows.Forms.Button mBtnCancel;

      /// <summary>
      /// Seeds the radios when the form loads and is overwritten only by the OK handler, so Cancel
      /// leaves the caller's value unchanged.
      /// </summary>
      protected bool mVlanceChosen = false;
      /// <summary>
      /// When false, the Vlance radio's text is replaced with a localized string at load time.
      /// </summary>
      protected bool mIsMorphing ;

      /// <summary>
      /// True means the Vlance radio is or was selected; set it before showing the form and read it
      /// after OK.
      /// </summary>
      public bool Value
      {
         get { return mVlanceChosen; }
         set { mVlanceChosen = value; }
      }

      public bool IsMorphing
      {
         get { return mIsMorphing ; }
         set { mIsMorphing = value ; }
      }

      public HPNicConfirmChange()
      {
         InitializeComponent();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private System.ComponentModel.Container components = null;

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPNicConfirmChange));
         this.staticBang = new System.Windows.Forms.PictureBox();
         this.static1 = new System.Windows.Forms.Label();
         this.static2 = new System.Windows.Forms.Label();
         this.static3 = new System.Windows.Forms.Label();
         this.staticGroup = new System.Windows.Forms.GroupBox();
         this.mRadVlance = new System.Windows.Forms.RadioButton();
         this.mRadVmxnet = new System.Windows.Forms.RadioButton();
         this.mBtnCancel = new System.Windows.Forms.Button();
         this.mBtnOK = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.staticBang)).BeginInit();
         this.staticGroup.SuspendLayout();
         this.SuspendLayout();
         resources.ApplyResources(this.staticBang, "staticBang");
         this.staticBang.Name = "staticBang";
         this.staticBang.TabStop = false;
         resources.ApplyResources(this.static1, "static1");
         this.static1.Name = "static1";
         resources.ApplyResources(this.static2, "static2");
         this.static2.Name = "static2";
         resources.ApplyResources(this.static3, "static3");
         this.static3.Name = "static3";
         this.staticGroup.Controls.Add(this.mRadVlance);
         this.staticGroup.Controls.Add(this.mRadVmxnet);
         resources.ApplyResources(this.staticGroup, "staticGroup");
         this.staticGroup.Name = "staticGroup";
         this.staticGroup.TabStop = false;
         resources.ApplyResources(this.mRadVlance, "mRadVlance");
         this.mRadVlance.Name = "mRadVlance";
         resources.ApplyResources(this.mRadVmxnet, "mRadVmxnet");
         this.mRadVmxnet.Name = "mRadVmxnet";
         resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
         this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mBtnCancel.Name = "mBtnCancel";
         resources.ApplyResources(this.mBtnOK, "mBtnOK");
         this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mBtnOK.Name = "mBtnOK";
         this.mBtnOK.Click += new System.EventHandler(this.OnOK);
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.mBtnCancel;
         this.Controls.Add(this.mBtnOK);
         this.Controls.Add(this.mBtnCancel);
         this.Controls.Add(this.staticGroup);
         this.Controls.Add(this.static3);
         this.Controls.Add(this.static2);
         this.Controls.Add(this.static1);
         this.Controls.Add(this.staticBang);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "HPNicConfirmChange";
         this.ShowInTaskbar = false;
         this.Load += new System.EventHandler(this.OnLoad);
         ((System.ComponentModel.ISupportInitialize)(this.staticBang)).EndInit();
         this.staticGroup.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      /// <summary>
      /// Runs at load, so Value and IsMorphing must be set before the form is shown; the two radios
      /// are always set opposite to each other.
      /// </summary>
      private void OnLoad(object sender, System.EventArgs e)
      {
         if (!mIsMorphing)
         {
            mRadVlance.Text = VpxClient.Common.Localization.Resource.GetString( "CfgEdit.HPNICConfirmChange.Vlance" );
         }
         mRadVlance.Checked = mVlanceChosen;
         mRadVmxnet.Checked = ! mVlanceChosen;
      }

      private void OnOK(object sender, System.EventArgs e)
      {
         // The OK button also carries DialogResult.OK, so the form closes after this copies the
         // choice.
         mVlanceChosen = mRadVlance.Checked;
      }

   }
}
