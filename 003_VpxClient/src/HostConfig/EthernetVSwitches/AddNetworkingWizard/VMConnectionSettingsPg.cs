/*
 * Wizard page where the user names a new port group, picks its VLAN ID and, for vMotion or
 * service-console types, enters IP settings. Edits are pushed live into the parent wizard's
 * NewPortGroup and NewVnic specs, and the parent's shared preview diagram is redrawn. OnActivate
 * attaches the preview and the matching IP editor below the properties box and fills the VLAN
 * list. ValidateData rejects bad labels, IPs and VLAN IDs; on success it detaches the preview and
 * the IP editor so the next activation can add them again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClientCommon.Localization;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using Vmomi.Host;

namespace VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard
{
   public class VMConnectionSettingsPg : TocWzPage
   {
      #region Form Variables
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Preview taken from the parent on each activation; it stays null until the first
      /// OnActivate.
      /// </summary>
      private PreviewControl mPreviewControl;
      private System.Windows.Forms.Panel mTopPanel;
      private System.Windows.Forms.Splitter mSplitter;
      private System.Windows.Forms.GroupBox mPortGroupPropertiesGroupBox;
      private System.Windows.Forms.Label staticVLANID;
      private System.Windows.Forms.Label staticNetworkLabel;
      private System.Windows.Forms.ComboBox mVLANIDComboBox;
      private System.Windows.Forms.Panel mBottomPanel;
      /// <summary>
      /// Owning wizard, which holds the specs this page writes and the host network info it reads.
      /// </summary>
      private AddEthernetVSwitchWizard mParent;
      /// <summary>
      /// The IP editors are created lazily in OnActivate and reused on later activations; only one
      /// is placed in the top panel at a time.
      /// </summary>
      private VMotionIPEdit mVmotionIpEdit;
      private System.Windows.Forms.CheckBox mCheckboxVmotion;
      private ServiceConsoleIPEdit mConsoleIpEdit;
      private EvteTo.CustomControls.ValidatingTextBox mNetworkLabelTextBox;
      /// <summary>
      /// Set by the designer-wired text handler and never cleared here; it stops the vMotion
      /// checkbox from overwriting the label.
      /// </summary>
      private bool mNetworkLabelChanged;
      #endregion

      /// <summary>
      /// The formats are assigned after InitializeComponent because the designer code sets both to
      /// empty strings.
      /// </summary>
      public VMConnectionSettingsPg( AddEthernetVSwitchWizard parent )
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         mNetworkLabelTextBox.TextChanged += new EventHandler(mNetworkLabelTextBox_TextChanged);
         mVLANIDComboBox.TextChanged += new EventHandler(mVLANIDComboBox_TextChanged);
         mVLANIDComboBox.KeyPress += new KeyPressEventHandler(mVLANIDComboBox_KeyPress);

         mParent = parent;
         mGroupDepth = 0;
         mTitle = Resource.GetString( "AddEthernetVSwitch.VMConnectionSettingsPg.Title" );
         mSubtitle = Resource.GetString( "AddEthernetVSwitch.VMConnectionSettingsPg.SubTitle" );
         mTocEntry = Resource.GetString( "AddEthernetVSwitch.VMConnectionSettingsPg.TOCentry" );

         mNetworkLabelTextBox.FinalFormat = Util.NETWORK_LABEL; // this defines the range of allowable choices for the NetworkLabel
         mNetworkLabelTextBox.InputFormat = Util.NETWORK_LABEL_INPUT; // this prevents illegal characters from being invoked
      }


      /// <summary>
      /// Only the vMotion branch of OnActivate leaves mTitle unchanged, so a title set here lasts
      /// past activation only for that type.
      /// </summary>
      public string NewTitle
      {
         set
         {
            mTitle = value;
         }
      }

      public string NewSubtitle
      {
         set
         {
            mSubtitle = value;
         }
      }

      /// <summary>
      /// Expects the current switch in the preview to have at least one port group, whose name
      /// becomes the default label.
      /// </summary>
      public override void OnActivate()
      {
         // This removes the Ip Control from the panel before adding the next Ip Control,
         // so we don't get a new control each time we go back to the page
         if ( mTopPanel.Controls.Contains( mVmotionIpEdit ) )
         {
            mTopPanel.Controls.Remove( mVmotionIpEdit );
         }
         else if ( mTopPanel.Controls.Contains( mConsoleIpEdit ) )
         {
            mTopPanel.Controls.Remove( mConsoleIpEdit );
         }

         mPreviewControl = mParent.Preview;
         mBottomPanel.Controls.Add( mPreviewControl );

         string portGroupName = ((PortGroupControl)mPreviewControl.CurrentSwitch.PortGroups[0]).Name;
         mNetworkLabelTextBox.Text = portGroupName;

         // The IP editor goes just below the properties box, shifted 8 left; a box at (16, 8) with
         // height 100 puts it at (8, 116).
         Point controlLocation = new Point(mPortGroupPropertiesGroupBox.Location.X-8,
                                          mPortGroupPropertiesGroupBox.Location.Y+mPortGroupPropertiesGroupBox.Height+8);
         switch ( mParent.Type )
         {
            case Util.PortGroupType.vMotion:
               // On the "embeddedEsx" product line, vMotion uses the console-style editor with
               // IpRouteConfig, whereas the service console type uses ConsoleIpRouteConfig.
               if ( mParent.AboutInfo.ProductLineId == "embeddedEsx" )
               {
                  if ( mConsoleIpEdit == null )
                  {
                     mConsoleIpEdit = new ServiceConsoleIPEdit( true );
                  }

                  mConsoleIpEdit.IpSettingsChanged += new EventHandler(IpSettingsChanged);
                  mConsoleIpEdit.SetIpConfig( mParent.NetworkSystem, mParent.NewVnic.Spec.Ip, mParent.NetworkInfo.IpRouteConfig );
                  mConsoleIpEdit.Location = controlLocation;
                  mTopPanel.Controls.Add( mConsoleIpEdit );
                  // The top panel is resized to end 8 pixels below whichever control is lowest, so
                  // the preview fills the rest.
                  mTopPanel.Height = mConsoleIpEdit.Bottom+8;
               }
               else
               {
                  if ( mVmotionIpEdit == null )
                  {
                     mVmotionIpEdit = new VMotionIPEdit();
                  }

                  mVmotionIpEdit.IpSettingsChanged += new EventHandler(IpSettingsChanged);
                  mVmotionIpEdit.SetIpConfig(mParent.NetworkSystem, mParent.NetworkInfo.Vnic, mParent.NewVnic.Spec.Ip, mParent.NetworkInfo.IpRouteConfig);
                  mVmotionIpEdit.Location = controlLocation;
                  mTopPanel.Controls.Add( mVmotionIpEdit );
                  mTopPanel.Height = mVmotionIpEdit.Bottom+8;
               }
               break;

            case Util.PortGroupType.ServiceConsole:
               if ( mConsoleIpEdit == null )
               {
                  mConsoleIpEdit = new ServiceConsoleIPEdit( false );
               }

               mConsoleIpEdit.IpSettingsChanged += new EventHandler(IpSettingsChanged);
               mConsoleIpEdit.SetIpConfig( mParent.NetworkSystem, mParent.NewVnic.Spec.Ip, mParent.NetworkInfo.ConsoleIpRouteConfig );
               mConsoleIpEdit.Location = controlLocation;
               mTopPanel.Controls.Add( mConsoleIpEdit );
               mTopPanel.Height = mConsoleIpEdit.Bottom+8;
               mTitle = Resource.GetString( "AddEthernetVSwitch.ServiceConsoleAccessMethodPg.Title" );
               mSubtitle = Resource.GetString( "AddEthernetVSwitch.ServiceConsoleAccessMethodPg.SubTitle" );
               break;

            default:  // VM Network
               mTopPanel.Height = mPortGroupPropertiesGroupBox.Bottom+8;
               mTitle = Resource.GetString( "AddEthernetVSwitch.VMAccessMethodPg.Title" );
               mSubtitle = Resource.GetString( "AddEthernetVSwitch.VMAccessMethodPg.SubTitle" );
               break;
         }

         // Only vMotion pages show the vMotion checkbox.
         mCheckboxVmotion.Visible = ( mParent.Type == Util.PortGroupType.vMotion );
         
         mVLANIDComboBox.Items.Clear();
         int i = 0;

         // Gather up the vlanId's so we don't duplicate them.
         ArrayList vlanLists = new ArrayList();

         // Every port group on every vSwitch contributes its VLAN ID once, with duplicates found
         // by ArrayList.Contains.
         foreach(VirtualSwitch vs in mParent.NetworkInfo.Vswitch)
         {
            i = 0;
            for(; i<vs.Portgroup.Count; i++)
            {
               if(!vlanLists.Contains(vs.Portgroup[i].Spec.VlanId))
               {
                  mVLANIDComboBox.Items.Add(vs.Portgroup[i].Spec.VlanId);
                  vlanLists.Add(vs.Portgroup[i].Spec.VlanId); 
                  mVLANIDComboBox.Sorted = true;
               }              
            }                      
         }         
      }

      public override PageValidationResult ValidateData()
      {
         // Trimmed text is written back, so the label checked and stored has no outer whitespace.
         mNetworkLabelTextBox.Text = mNetworkLabelTextBox.Text.Trim();

         if ( !mNetworkLabelTextBox.FormatValid() )
         {
            Dialogs.ShowError( Resource.GetString( "AddNetworkingWizard.VMConnectionSettingsPg.InputNetworkLabel" ) );
            return InValidateData();
         }
         
         if (!I18N.IsEnglishText(mNetworkLabelTextBox.Text))
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
            return InValidateData();
         }

         // Copies the current editor values into NewVnic first, so the IP checks below test what
         // will be submitted.
         DoIpSettingsChanged();
         if ( ( mParent.Type == Util.PortGroupType.vMotion ) ||
              ( mParent.Type == Util.PortGroupType.ServiceConsole && !mConsoleIpEdit.Dhcp ) )
         {
            // The && short-circuits, so mConsoleIpEdit is read only on the embedded path, where
            // OnActivate created it; a DHCP embedded vMotion skips the address checks.
            if ( !( ( mParent.AboutInfo.ProductLineId == "embeddedEsx" ) && mConsoleIpEdit.Dhcp ) )
            {
               if ( !EvteTo.CustomControls.IPAddressEdit.CheckIp( mParent.NewVnic.Spec.Ip.IpAddress ) )
               {
                  Dialogs.ShowError( Resource.GetString( "AddNetworkingWizard.VMConnectionSettingsPg.InputIP" ) );
                  return InValidateData();
               }

               if ( !EvteTo.CustomControls.IPAddressEdit.CheckIp( mParent.NewVnic.Spec.Ip.SubnetMask ) )
               {
                  Dialogs.ShowError( Resource.GetString( "AddNetworkingWizard.VMConnectionSettingsPg.InputSubnet" ) );
                  return InValidateData();
               }
            }
         }
         // An empty VLAN field means VLAN ID 0.
         if (mVLANIDComboBox.Text == "")
         { 
            mParent.NewPortGroup.Spec.VlanId = 0;
         }
         else
         {
            // Typing is filtered to digits by the KeyPress handler, so these checks cover text
            // that arrives another way, such as pasting.
            if (!I18N.IsEnglishText(mVLANIDComboBox.Text))
            {
               VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
               mVLANIDComboBox.Select();
               return InValidateData();
            }

            double result;
            // NumberStyles.Any accepts forms like "12.5", which pass here but make Convert.ToInt32
            // throw below; that path returns invalid without a message.
            if (!double.TryParse(mVLANIDComboBox.Text, System.Globalization.NumberStyles.Any,
                                             System.Globalization.NumberFormatInfo.InvariantInfo, out result))
            {
               Dialogs.ShowError(Resource.GetString("AddNetworkingWizard.VMConnectionSettingsPg.VLAN"), Resource.GetString("Common.Util.Error"));
               return InValidateData();
            }

            try
            {
               // The VLAN ID itself is stored live by VLANIDChanged; here it is only
               // range-checked, so "4096" shows the VLAN error.
               int vlanId = Convert.ToInt32(mVLANIDComboBox.Text);
               if ( vlanId > 4095 || vlanId < 0 )
               {
                  Dialogs.ShowError( Resource.GetString( "AddNetworkingWizard.VlanId" ) );
                  return InValidateData();
               }
            }
            catch
            {
               return InValidateData();
            }
         }
        
         // EnableVmotion is written only for vMotion pages; other types leave the parent's value
         // untouched.
         if ( mParent.Type == Util.PortGroupType.vMotion )
         {
            mParent.EnableVmotion = mCheckboxVmotion.Checked;
         }
         
         // The Mexico version of Net apply doesn't do correct error checking with network labels.
         // Therefore, I will cover it here to make sure we have a unique network label
         string mNetworkLabel = mNetworkLabelTextBox.Text;
         int count = 0;
         base.ValidateData();

         // The label must differ, ignoring case under the current culture, from every existing
         // port group name, so "VM Network" rejects "vm network".
         foreach(VirtualSwitch vs in mParent.NetworkInfo.Vswitch)
         {
            count = 0;
            for(; count<vs.Portgroup.Count; count++)
            {
               string networkName = vs.Portgroup[count].Spec.Name;
               if ( string.Compare(networkName, mNetworkLabel, true, System.Globalization.CultureInfo.CurrentCulture) == 0 )
               {
                  Dialogs.ShowError(Resource.GetString("AddNetworkingWizard.VMConnectionSettingsPg.UniqueNetworkLabel"),
                     Resource.GetString("Common.Util.Error"));
                  return InValidateData();
               }
            }                      
         }
         
         // Runs only after every check passes; a failed validation leaves the preview and IP
         // editor on the page.
         mBottomPanel.Controls.Remove( mPreviewControl );
         // Index 0 is the properties box added by the designer, so index 1 is the IP editor added
         // in OnActivate.
         if ( mTopPanel.Controls.Count > 1 )
         {
            mTopPanel.Controls.RemoveAt( 1 );
         }

         return base.ValidateData();
      }

      public override void AddSummaryItems(System.Windows.Forms.ListView list)
      {
         // Assigned before calling the base so the value is already set when the base method runs.
         mSummaryOption = Resource.GetString("AddEthernetVSwitch.Summary.VMConnectionSettings");
         base.AddSummaryItems(list);
      }

      #region Windows Form Code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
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
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VMConnectionSettingsPg));
         this.mTopPanel = new System.Windows.Forms.Panel();
         this.mPortGroupPropertiesGroupBox = new System.Windows.Forms.GroupBox();
         this.mCheckboxVmotion = new System.Windows.Forms.CheckBox();
         this.mVLANIDComboBox = new System.Windows.Forms.ComboBox();
         this.staticVLANID = new System.Windows.Forms.Label();
         this.staticNetworkLabel = new System.Windows.Forms.Label();
         this.mNetworkLabelTextBox = new EvteTo.CustomControls.ValidatingTextBox();
         this.mSplitter = new System.Windows.Forms.Splitter();
         this.mBottomPanel = new System.Windows.Forms.Panel();
         this.mTopPanel.SuspendLayout();
         this.mPortGroupPropertiesGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mTopPanel
         // 
         this.mTopPanel.AccessibleDescription = ((string)(resources.GetObject("mTopPanel.AccessibleDescription")));
         this.mTopPanel.AccessibleName = ((string)(resources.GetObject("mTopPanel.AccessibleName")));
         this.mTopPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTopPanel.Anchor")));
         this.mTopPanel.AutoScroll = ((bool)(resources.GetObject("mTopPanel.AutoScroll")));
         this.mTopPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mTopPanel.AutoScrollMargin")));
         this.mTopPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mTopPanel.AutoScrollMinSize")));
         this.mTopPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTopPanel.BackgroundImage")));
         this.mTopPanel.Controls.Add(this.mPortGroupPropertiesGroupBox);
         this.mTopPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTopPanel.Dock")));
         this.mTopPanel.Enabled = ((bool)(resources.GetObject("mTopPanel.Enabled")));
         this.mTopPanel.Font = ((System.Drawing.Font)(resources.GetObject("mTopPanel.Font")));
         this.mTopPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTopPanel.ImeMode")));
         this.mTopPanel.Location = ((System.Drawing.Point)(resources.GetObject("mTopPanel.Location")));
         this.mTopPanel.Name = "mTopPanel";
         this.mTopPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTopPanel.RightToLeft")));
         this.mTopPanel.Size = ((System.Drawing.Size)(resources.GetObject("mTopPanel.Size")));
         this.mTopPanel.TabIndex = ((int)(resources.GetObject("mTopPanel.TabIndex")));
         this.mTopPanel.Text = resources.GetString("mTopPanel.Text");
         this.mTopPanel.Visible = ((bool)(resources.GetObject("mTopPanel.Visible")));
         // 
         // mPortGroupPropertiesGroupBox
         // 
         this.mPortGroupPropertiesGroupBox.AccessibleDescription = ((string)(resources.GetObject("mPortGroupPropertiesGroupBox.AccessibleDescription")));
         this.mPortGroupPropertiesGroupBox.AccessibleName = ((string)(resources.GetObject("mPortGroupPropertiesGroupBox.AccessibleName")));
         this.mPortGroupPropertiesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPortGroupPropertiesGroupBox.Anchor")));
         this.mPortGroupPropertiesGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mPortGroupPropertiesGroupBox.BackgroundImage")));
         this.mPortGroupPropertiesGroupBox.Controls.Add(this.mCheckboxVmotion);
         this.mPortGroupPropertiesGroupBox.Controls.Add(this.mVLANIDComboBox);
         this.mPortGroupPropertiesGroupBox.Controls.Add(this.staticVLANID);
         this.mPortGroupPropertiesGroupBox.Controls.Add(this.staticNetworkLabel);
         this.mPortGroupPropertiesGroupBox.Controls.Add(this.mNetworkLabelTextBox);
         this.mPortGroupPropertiesGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPortGroupPropertiesGroupBox.Dock")));
         this.mPortGroupPropertiesGroupBox.Enabled = ((bool)(resources.GetObject("mPortGroupPropertiesGroupBox.Enabled")));
         this.mPortGroupPropertiesGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("mPortGroupPropertiesGroupBox.Font")));
         this.mPortGroupPropertiesGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPortGroupPropertiesGroupBox.ImeMode")));
         this.mPortGroupPropertiesGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("mPortGroupPropertiesGroupBox.Location")));
         this.mPortGroupPropertiesGroupBox.Name = "mPortGroupPropertiesGroupBox";
         this.mPortGroupPropertiesGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPortGroupPropertiesGroupBox.RightToLeft")));
         this.mPortGroupPropertiesGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("mPortGroupPropertiesGroupBox.Size")));
         this.mPortGroupPropertiesGroupBox.TabIndex = ((int)(resources.GetObject("mPortGroupPropertiesGroupBox.TabIndex")));
         this.mPortGroupPropertiesGroupBox.TabStop = false;
         this.mPortGroupPropertiesGroupBox.Text = resources.GetString("mPortGroupPropertiesGroupBox.Text");
         this.mPortGroupPropertiesGroupBox.Visible = ((bool)(resources.GetObject("mPortGroupPropertiesGroupBox.Visible")));
         // 
         // mCheckboxVmotion
         // 
         this.mCheckboxVmotion.AccessibleDescription = ((string)(resources.GetObject("mCheckboxVmotion.AccessibleDescription")));
         this.mCheckboxVmotion.AccessibleName = ((string)(resources.GetObject("mCheckboxVmotion.AccessibleName")));
         this.mCheckboxVmotion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckboxVmotion.Anchor")));
         this.mCheckboxVmotion.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckboxVmotion.Appearance")));
         this.mCheckboxVmotion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckboxVmotion.BackgroundImage")));
         this.mCheckboxVmotion.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxVmotion.CheckAlign")));
         this.mCheckboxVmotion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckboxVmotion.Dock")));
         this.mCheckboxVmotion.Enabled = ((bool)(resources.GetObject("mCheckboxVmotion.Enabled")));
         this.mCheckboxVmotion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckboxVmotion.FlatStyle")));
         this.mCheckboxVmotion.Font = ((System.Drawing.Font)(resources.GetObject("mCheckboxVmotion.Font")));
         this.mCheckboxVmotion.Image = ((System.Drawing.Image)(resources.GetObject("mCheckboxVmotion.Image")));
         this.mCheckboxVmotion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxVmotion.ImageAlign")));
         this.mCheckboxVmotion.ImageIndex = ((int)(resources.GetObject("mCheckboxVmotion.ImageIndex")));
         this.mCheckboxVmotion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckboxVmotion.ImeMode")));
         this.mCheckboxVmotion.Location = ((System.Drawing.Point)(resources.GetObject("mCheckboxVmotion.Location")));
         this.mCheckboxVmotion.Name = "mCheckboxVmotion";
         this.mCheckboxVmotion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckboxVmotion.RightToLeft")));
         this.mCheckboxVmotion.Size = ((System.Drawing.Size)(resources.GetObject("mCheckboxVmotion.Size")));
         this.mCheckboxVmotion.TabIndex = ((int)(resources.GetObject("mCheckboxVmotion.TabIndex")));
         this.mCheckboxVmotion.Text = resources.GetString("mCheckboxVmotion.Text");
         this.mCheckboxVmotion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckboxVmotion.TextAlign")));
         this.mCheckboxVmotion.Visible = ((bool)(resources.GetObject("mCheckboxVmotion.Visible")));
         this.mCheckboxVmotion.CheckedChanged += new System.EventHandler(this.mCheckboxVmotion_CheckedChanged);
         // 
         // mVLANIDComboBox
         // 
         this.mVLANIDComboBox.AccessibleDescription = ((string)(resources.GetObject("mVLANIDComboBox.AccessibleDescription")));
         this.mVLANIDComboBox.AccessibleName = ((string)(resources.GetObject("mVLANIDComboBox.AccessibleName")));
         this.mVLANIDComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mVLANIDComboBox.Anchor")));
         this.mVLANIDComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mVLANIDComboBox.BackgroundImage")));
         this.mVLANIDComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mVLANIDComboBox.Dock")));
         this.mVLANIDComboBox.Enabled = ((bool)(resources.GetObject("mVLANIDComboBox.Enabled")));
         this.mVLANIDComboBox.Font = ((System.Drawing.Font)(resources.GetObject("mVLANIDComboBox.Font")));
         this.mVLANIDComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mVLANIDComboBox.ImeMode")));
         this.mVLANIDComboBox.IntegralHeight = ((bool)(resources.GetObject("mVLANIDComboBox.IntegralHeight")));
         this.mVLANIDComboBox.ItemHeight = ((int)(resources.GetObject("mVLANIDComboBox.ItemHeight")));
         this.mVLANIDComboBox.Location = ((System.Drawing.Point)(resources.GetObject("mVLANIDComboBox.Location")));
         this.mVLANIDComboBox.MaxDropDownItems = ((int)(resources.GetObject("mVLANIDComboBox.MaxDropDownItems")));
         this.mVLANIDComboBox.MaxLength = ((int)(resources.GetObject("mVLANIDComboBox.MaxLength")));
         this.mVLANIDComboBox.Name = "mVLANIDComboBox";
         this.mVLANIDComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mVLANIDComboBox.RightToLeft")));
         this.mVLANIDComboBox.Size = ((System.Drawing.Size)(resources.GetObject("mVLANIDComboBox.Size")));
         this.mVLANIDComboBox.TabIndex = ((int)(resources.GetObject("mVLANIDComboBox.TabIndex")));
         this.mVLANIDComboBox.Text = resources.GetString("mVLANIDComboBox.Text");
         this.mVLANIDComboBox.Visible = ((bool)(resources.GetObject("mVLANIDComboBox.Visible")));
         // 
         // staticVLANID
         // 
         this.staticVLANID.AccessibleDescription = ((string)(resources.GetObject("staticVLANID.AccessibleDescription")));
         this.staticVLANID.AccessibleName = ((string)(resources.GetObject("staticVLANID.AccessibleName")));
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
         // staticNetworkLabel
         // 
         this.staticNetworkLabel.AccessibleDescription = ((string)(resources.GetObject("staticNetworkLabel.AccessibleDescription")));
         this.staticNetworkLabel.AccessibleName = ((string)(resources.GetObject("staticNetworkLabel.AccessibleName")));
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
         // mNetworkLabelTextBox
         // 
         this.mNetworkLabelTextBox.AccessibleDescription = ((string)(resources.GetObject("mNetworkLabelTextBox.AccessibleDescription")));
         this.mNetworkLabelTextBox.AccessibleName = ((string)(resources.GetObject("mNetworkLabelTextBox.AccessibleName")));
         this.mNetworkLabelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNetworkLabelTextBox.Anchor")));
         this.mNetworkLabelTextBox.AutoSize = ((bool)(resources.GetObject("mNetworkLabelTextBox.AutoSize")));
         this.mNetworkLabelTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNetworkLabelTextBox.BackgroundImage")));
         this.mNetworkLabelTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNetworkLabelTextBox.Dock")));
         this.mNetworkLabelTextBox.Enabled = ((bool)(resources.GetObject("mNetworkLabelTextBox.Enabled")));
         this.mNetworkLabelTextBox.FinalFormat = "";
         this.mNetworkLabelTextBox.Font = ((System.Drawing.Font)(resources.GetObject("mNetworkLabelTextBox.Font")));
         this.mNetworkLabelTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNetworkLabelTextBox.ImeMode")));
         this.mNetworkLabelTextBox.InputFormat = "";
         this.mNetworkLabelTextBox.Location = ((System.Drawing.Point)(resources.GetObject("mNetworkLabelTextBox.Location")));
         this.mNetworkLabelTextBox.MaxLength = ((int)(resources.GetObject("mNetworkLabelTextBox.MaxLength")));
         this.mNetworkLabelTextBox.Multiline = ((bool)(resources.GetObject("mNetworkLabelTextBox.Multiline")));
         this.mNetworkLabelTextBox.Name = "mNetworkLabelTextBox";
         this.mNetworkLabelTextBox.PasswordChar = ((char)(resources.GetObject("mNetworkLabelTextBox.PasswordChar")));
         this.mNetworkLabelTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNetworkLabelTextBox.RightToLeft")));
         this.mNetworkLabelTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mNetworkLabelTextBox.ScrollBars")));
         this.mNetworkLabelTextBox.Size = ((System.Drawing.Size)(resources.GetObject("mNetworkLabelTextBox.Size")));
         this.mNetworkLabelTextBox.TabIndex = ((int)(resources.GetObject("mNetworkLabelTextBox.TabIndex")));
         this.mNetworkLabelTextBox.Text = resources.GetString("mNetworkLabelTextBox.Text");
         this.mNetworkLabelTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mNetworkLabelTextBox.TextAlign")));
         this.mNetworkLabelTextBox.Visible = ((bool)(resources.GetObject("mNetworkLabelTextBox.Visible")));
         this.mNetworkLabelTextBox.WordWrap = ((bool)(resources.GetObject("mNetworkLabelTextBox.WordWrap")));
         this.mNetworkLabelTextBox.TextChanged += new System.EventHandler(this.mNetworkLabelTextBox_TextChanged_1);
         // 
         // mSplitter
         // 
         this.mSplitter.AccessibleDescription = ((string)(resources.GetObject("mSplitter.AccessibleDescription")));
         this.mSplitter.AccessibleName = ((string)(resources.GetObject("mSplitter.AccessibleName")));
         this.mSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSplitter.Anchor")));
         this.mSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSplitter.BackgroundImage")));
         this.mSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
         this.mSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSplitter.Dock")));
         this.mSplitter.Enabled = ((bool)(resources.GetObject("mSplitter.Enabled")));
         this.mSplitter.Font = ((System.Drawing.Font)(resources.GetObject("mSplitter.Font")));
         this.mSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSplitter.ImeMode")));
         this.mSplitter.Location = ((System.Drawing.Point)(resources.GetObject("mSplitter.Location")));
         this.mSplitter.MinExtra = ((int)(resources.GetObject("mSplitter.MinExtra")));
         this.mSplitter.MinSize = ((int)(resources.GetObject("mSplitter.MinSize")));
         this.mSplitter.Name = "mSplitter";
         this.mSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSplitter.RightToLeft")));
         this.mSplitter.Size = ((System.Drawing.Size)(resources.GetObject("mSplitter.Size")));
         this.mSplitter.TabIndex = ((int)(resources.GetObject("mSplitter.TabIndex")));
         this.mSplitter.TabStop = false;
         this.mSplitter.Visible = ((bool)(resources.GetObject("mSplitter.Visible")));
         // 
         // mBottomPanel
         // 
         this.mBottomPanel.AccessibleDescription = ((string)(resources.GetObject("mBottomPanel.AccessibleDescription")));
         this.mBottomPanel.AccessibleName = ((string)(resources.GetObject("mBottomPanel.AccessibleName")));
         this.mBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBottomPanel.Anchor")));
         this.mBottomPanel.AutoScroll = ((bool)(resources.GetObject("mBottomPanel.AutoScroll")));
         this.mBottomPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mBottomPanel.AutoScrollMargin")));
         this.mBottomPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mBottomPanel.AutoScrollMinSize")));
         this.mBottomPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBottomPanel.BackgroundImage")));
         this.mBottomPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBottomPanel.Dock")));
         this.mBottomPanel.Enabled = ((bool)(resources.GetObject("mBottomPanel.Enabled")));
         this.mBottomPanel.Font = ((System.Drawing.Font)(resources.GetObject("mBottomPanel.Font")));
         this.mBottomPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBottomPanel.ImeMode")));
         this.mBottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("mBottomPanel.Location")));
         this.mBottomPanel.Name = "mBottomPanel";
         this.mBottomPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBottomPanel.RightToLeft")));
         this.mBottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("mBottomPanel.Size")));
         this.mBottomPanel.TabIndex = ((int)(resources.GetObject("mBottomPanel.TabIndex")));
         this.mBottomPanel.Text = resources.GetString("mBottomPanel.Text");
         this.mBottomPanel.Visible = ((bool)(resources.GetObject("mBottomPanel.Visible")));
         // 
         // $this
         // 
         this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
         this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mBottomPanel);
         this.Controls.Add(this.mTopPanel);
         this.Controls.Add(this.mSplitter);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "VMConnectionSettingsPg";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.mTopPanel.ResumeLayout(false);
         this.mPortGroupPropertiesGroupBox.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      #endregion

      #region Event Handlers
      /// <summary>
      /// Second TextChanged handler, wired in the constructor; the designer-wired one only sets
      /// mNetworkLabelChanged.
      /// </summary>
      private void mNetworkLabelTextBox_TextChanged(object sender, System.EventArgs e)
      {
         NetworkLabelChanged();
      }

      private void mVLANIDComboBox_TextChanged(object sender, System.EventArgs e)
      {
         VLANIDChanged();
      }

      /// <summary>
      /// Rejecting a key by marking it handled keeps letters and symbols out of the VLAN box while
      /// still allowing Backspace and other control keys.
      /// </summary>
      private void mVLANIDComboBox_KeyPress(object sender, KeyPressEventArgs e)
      {
         if ( !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) )
         {
            e.Handled = true;
         }
      }
      #endregion

      #region Helper Functions
      private void NetworkLabelChanged()
      {
         try
         {
            // The label becomes both the new port group's name and, when a virtual NIC is being
            // created, the port group that NIC joins.
            mParent.NewPortGroup.Spec.Name = mNetworkLabelTextBox.Text;
            if (mParent.NewVnic != null)
            {
               mParent.NewVnic.Portgroup = mNetworkLabelTextBox.Text;
            }
            // Any exception here, such as from a preview not yet assigned, is discarded after the
            // spec fields above have been set.
            mPreviewControl.RefreshDiagram();
            mPreviewControl.CurrentSwitch.Invalidate();
         }
         catch{}
      }

      private void VLANIDChanged()
      {
         try
         {
            if (mVLANIDComboBox.Text == ""){
               mParent.NewPortGroup.Spec.VlanId = 0;
            }
            else
            {
               // Convert.ToInt32 throws on text like "99999999999"; the catch then leaves the
               // previous VlanId in place, and ValidateData reports the bad value.
               mParent.NewPortGroup.Spec.VlanId = Convert.ToInt32(mVLANIDComboBox.Text);
            }
            
            mPreviewControl.RefreshDiagram();
            mPreviewControl.CurrentSwitch.Invalidate();
         }
         catch{}
      }

      private void DoIpSettingsChanged()
      {
         try
         {
            // Service console pages and embedded vMotion pages read from the console editor, which
            // can hold DHCP; other vMotion pages read from the vMotion editor and are always
            // static.
            if ( mParent.Type == Util.PortGroupType.ServiceConsole ||
               ( mParent.AboutInfo.ProductLineId == "embeddedEsx" &&
               mParent.Type == Util.PortGroupType.vMotion ) )
            {
               if ( mConsoleIpEdit.Dhcp )
               {
                  mParent.NewVnic.Spec.Ip.Dhcp = true;
               }
               else
               {
                  mParent.NewVnic.Spec.Ip.Dhcp = false;
               }

               mParent.NewVnic.Spec.Ip.IpAddress = mConsoleIpEdit.IpAddress;
               mParent.NewVnic.Spec.Ip.SubnetMask = mConsoleIpEdit.SubnetMask;
            }
            else if ( mParent.Type == Util.PortGroupType.vMotion )
            {
               mParent.NewVnic.Spec.Ip.Dhcp = false;
               mParent.NewVnic.Spec.Ip.IpAddress = mVmotionIpEdit.IpAddress;
               mParent.NewVnic.Spec.Ip.SubnetMask = mVmotionIpEdit.SubnetMask;
            }

            // Guarded because this runs from ValidateData and editor events, and the preview is
            // null until OnActivate has run.
            if ( mPreviewControl != null )
            {
               mPreviewControl.RefreshDiagram();
               mPreviewControl.CurrentSwitch.Invalidate();
            }
         }
         catch{}
      }
      #endregion

      /// <summary>
      /// Attached to whichever IP editor OnActivate shows, so each edit updates NewVnic and the
      /// preview.
      /// </summary>
      private void IpSettingsChanged(object sender, System.EventArgs e)
      {
         DoIpSettingsChanged();
      }

      /// <summary>
      /// When the label is still unedited, it switches between unique names built from the vMotion
      /// and VMkernel resource strings, with GetUniquePortGroupName on the parent.
      /// </summary>
      private void mCheckboxVmotion_CheckedChanged(object sender, System.EventArgs e)
      {
         // Don't change the label if the user configured it or we'll annoy them.
         if (mNetworkLabelChanged == false)
         {
            if (mCheckboxVmotion.Checked == true)
            {
               mNetworkLabelTextBox.Text = mParent.GetUniquePortGroupName(Resource.GetString("AddNetworkingWizard.VMConnectionSettingsPg.VMotion"));
            }
            else
            {
               mNetworkLabelTextBox.Text = mParent.GetUniquePortGroupName(Resource.GetString("AddNetworkingWizard.VMConnectionSettingsPg.VMkernel"));
            }
         }
      }

      /// <summary>
      /// Any change to the text sets the flag, whether typed or assigned in code.
      /// </summary>
      private void mNetworkLabelTextBox_TextChanged_1(object sender, System.EventArgs e)
      {
         mNetworkLabelChanged = true;
      }
   }
}
