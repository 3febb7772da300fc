/*
 * Opens an edit dialog for one entry of the host's switch list. The tag given to the constructor
 * says whether it is a whole switch, a vMotion port group or another port group, and
 * InitializeComponent stacks only the matching editor controls. ValidateForm checks the label
 * format, the VLAN range, and that the label is unique across all switches in NetworkInfo.
 * ApplyChanges sends only what changed, through NetworkSystem or VMotionSystem. Any thrown error,
 * or a bad static address, is shown and DialogResult is set to None so the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi.Host;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// Edits a switch or a port group of the host. A switch: its number of ports (after the
   /// host restarts). A machine or service console port group: its network label and VLAN, and
   /// the service console adapter's address. A VMkernel port group: its label, VLAN, whether it
   /// carries live migration, and its adapter's address. OK checks the label (a valid network
   /// label, unique on the host) and the VLAN (0 to 4095) and sends the changes.
   /// </summary>
   public class FormEditVSwitch : FormPropertiesBase
   {
      #region Fields

      private NetworkSystem mNetworkSystem;
      private VMotionSystem mVmotionSystem;
      private PortListItemTag mTag;
      private NetworkInfo mNetworkInfo;
      private NetCapabilities mCapabilities;
      private Vmomi.AboutInfo mAboutInfo;
      private string mHostName;

      private vSwitchProperties mSwitchProperties;
      private PortPropertiesEdit mPortProperties;
      private VMotionPortGroupPropertiesEdit mVMotionProperties;
      private ServiceConsoleIPEdit mConsoleIp;
      private VMotionIPEdit mVMotionIp;

      #endregion

      #region Constructor

      public FormEditVSwitch(NetworkSystem networkSystem, VMotionSystem vmotionSystem, PortListItemTag tag,
                             NetworkInfo networkInfo, NetCapabilities capabilities, Vmomi.AboutInfo aboutInfo)
      {
         mNetworkSystem = networkSystem;
         mVmotionSystem = vmotionSystem;
         mTag = tag;
         mNetworkInfo = networkInfo;
         // A null capabilities argument makes the constructor query the host.
         mCapabilities = capabilities ?? networkSystem.GetCapabilities();
         mAboutInfo = aboutInfo;
         mHelpID = 1059;
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      /// <summary>
      /// Picks one of three layouts. No port group means the switch editor. A vMotion port group
      /// with a vMotion system gets its editor, plus an address editor when it has a virtual
      /// adapter. Anything else, including vMotion without that system, gets the port properties
      /// editor, plus an address editor for a service console group that has an adapter.
      /// </summary>
      private void InitializeComponent()
      {
         SuspendLayout();
         int y = 12;
         if (mTag.mPortGroup == null)
         {
            mSwitchProperties = new vSwitchProperties(mTag.mVSwitch);
            mSwitchProperties.NumPorts = mTag.mVSwitch.NumPorts;
            y = Place(mSwitchProperties, y);
         }
         else if (mTag.mType == Util.PortGroupType.vMotion && mVmotionSystem != null)
         {
            mVMotionProperties = new VMotionPortGroupPropertiesEdit(mVmotionSystem, mTag.mPortGroup, mTag.mVNic);
            y = Place(mVMotionProperties, y);
            if (mTag.mVNic != null)
            {
               mVMotionIp = new VMotionIPEdit();
               mVMotionIp.SetIpConfig(mNetworkSystem, mTag.mVNic.Spec.Ip, mNetworkSystem.GetIpRouteConfig());
               y = Place(mVMotionIp, y);
            }
         }
         else
         {
            mPortProperties = new PortPropertiesEdit(mTag.mPortGroup, mCapabilities);
            y = Place(mPortProperties, y);
            if (mTag.mType == Util.PortGroupType.ServiceConsole && mTag.mVNic != null)
            {
               mConsoleIp = new ServiceConsoleIPEdit(mAboutInfo != null && mAboutInfo.ProductLineId == "embeddedEsx");
               mConsoleIp.IsEditable = true;
               mConsoleIp.SetIpConfig(mNetworkSystem, mTag.mVNic.Spec.Ip, mNetworkSystem.GetConsoleIpRouteConfig());
               y = Place(mConsoleIp, y);
            }
         }
         ClientSize = new Size(420, y + 48);
         Text = string.Format(Resource.GetString("EthernetVSwitches.FormEditVSwitch.Title"),
                              mTag.mPortGroup == null ? mTag.mVSwitch.Name : mTag.mPortGroup.Spec.Name);
         Name = "FormEditVSwitch";
         ResumeLayout(false);
      }

      /// <summary>
      /// Stacks controls down the form: each sits at x 12 and is 396 wide, and the next starts 8
      /// pixels below its bottom; the final y also sizes the form to y plus 48.
      /// </summary>
      private int Place(Control control, int y)
      {
         control.Location = new Point(12, y);
         control.Width = 396;
         Controls.Add(control);
         return control.Bottom + 8;
      }

      #endregion

      #region Properties

      /// <summary>The host the switch is on, for the title.</summary>
      public string HostName
      {
         get { return mHostName; }
         // Each set with a non-empty name appends " - name" to the current title.
         set
         {
            mHostName = value;
            if (!string.IsNullOrEmpty(value))
            {
               Text = Text + " - " + value;
            }
         }
      }

      #endregion

      #region Checks and changes

      /// <summary>The VLAN as the box shows it: a number, or the words for none and all.</summary>
      private static int ParseVlan(string text)
      {
         // An empty box counts as no VLAN; text that is neither word nor a number makes
         // Convert.ToInt32 throw FormatException.
         if (text == Util.VLAN_NONE || string.IsNullOrEmpty(text))
         {
            return Util.VLAN_NUM_NONE;
         }
         if (text == Util.VLAN_ALL)
         {
            return Util.VLAN_NUM_ALL;
         }
         return Convert.ToInt32(text);
      }

      private bool CheckLabelAndVlan(string label, string vlanText, out int vlan)
      {
         vlan = 0;
         try
         {
            vlan = ParseVlan(vlanText);
         }
         catch (FormatException)
         {
            // Unparsable text becomes -1 so it goes through the same range check as a number.
            vlan = -1;
         }
         if (vlan < Util.VLAN_NUM_NONE || vlan > Util.VLAN_NUM_ALL)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("EthernetVSwitches.FormEditVSwitch.InvalidVlan"),
                                                  Resource.GetString("Common.Util.Error"));
            return false;
         }
         foreach (VirtualSwitch vs in mNetworkInfo.Vswitch)
         {
            foreach (PortGroup pg in vs.Portgroup)
            {
               // A label clashes only with another group's name: the edited group's current name
               // is skipped, so keeping the label passes.
               if (pg.Spec.Name == label && pg.Spec.Name != mTag.mPortGroup.Spec.Name)
               {
                  VpxClientCommon.Util.Dialogs.ShowError(string.Format(Resource.GetString("EthernetVSwitches.FormEditVSwitch.NameInUse"), label),
                                                        Resource.GetString("Common.Util.Error"));
                  return false;
               }
            }
         }
         return true;
      }

      protected override bool ValidateForm()
      {
         int vlan;
         // Only one editor exists per dialog; the switch editor needs no check, so a switch always
         // passes.
         if (mPortProperties != null)
         {
            if (!mPortProperties.IsFormatValid)
            {
               VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("EthernetVSwitches.FormEditVSwitch.InvalidLabel"),
                                                     Resource.GetString("Common.Util.Error"));
               return false;
            }
            // The parsed VLAN is not kept; ApplyChanges parses the text again.
            return CheckLabelAndVlan(mPortProperties.NetworkLabel, mPortProperties.VlanId, out vlan);
         }
         if (mVMotionProperties != null)
         {
            if (!mVMotionProperties.IsFormatValid)
            {
               VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("EthernetVSwitches.FormEditVSwitch.InvalidLabel"),
                                                     Resource.GetString("Common.Util.Error"));
               return false;
            }
            return CheckLabelAndVlan(mVMotionProperties.NetworkLabel, mVMotionProperties.VlanId, out vlan);
         }
         return true;
      }

      protected override void ApplyChanges()
      {
         try
         {
            if (mSwitchProperties != null)
            {
               // Changes go into a clone of the current spec, which is then sent.
               VirtualSwitch.Specification spec = (VirtualSwitch.Specification)mTag.mVSwitch.Spec.ValueClone();
               // The value sent is the editor's count plus 8: a box showing 56 sends 64, and when
               // the switch already has 64, no update is made.
               spec.NumPorts = mSwitchProperties.NumPorts + 8;
               if (spec.NumPorts != mTag.mVSwitch.Spec.NumPorts)
               {
                  mNetworkSystem.UpdateVirtualSwitch(mTag.mVSwitch.Name, spec);
               }
               return;
            }
            // The update is addressed by the group's old name, because the new spec may carry a
            // new one.
            string oldName = mTag.mPortGroup.Spec.Name;
            PortGroup.Specification pgSpec = (PortGroup.Specification)mTag.mPortGroup.Spec.ValueClone();
            if (mPortProperties != null)
            {
               pgSpec.Name = mPortProperties.NetworkLabel;
               pgSpec.VlanId = ParseVlan(mPortProperties.VlanId);
            }
            else
            {
               pgSpec.Name = mVMotionProperties.NetworkLabel;
               pgSpec.VlanId = ParseVlan(mVMotionProperties.VlanId);
            }
            // Only a rename or a VLAN change sends UpdatePortGroup.
            if (pgSpec.Name != oldName || pgSpec.VlanId != mTag.mPortGroup.Spec.VlanId)
            {
               mNetworkSystem.UpdatePortGroup(oldName, pgSpec);
            }
            if (mConsoleIp != null && mTag.mVNic != null)
            {
               VirtualNic.Specification nic = (VirtualNic.Specification)mTag.mVNic.Spec.ValueClone();
               // A fresh IpConfig holds just the DHCP flag, and for a static address the address
               // and mask, which must both pass CheckIp.
               nic.Ip = new IpConfig();
               nic.Ip.Dhcp = mConsoleIp.Dhcp;
               if (!nic.Ip.Dhcp)
               {
                  if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mConsoleIp.IpAddress) ||
                      !EvteTo.CustomControls.IPAddressEdit.CheckIp(mConsoleIp.SubnetMask))
                  {
                     VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("EthernetVSwitches.FormEditVSwitch.InvalidIp"),
                                                           Resource.GetString("Common.Util.Error"));
                     // None keeps the dialog open; changes sent earlier in this method are not
                     // undone here.
                     DialogResult = DialogResult.None;
                     return;
                  }
                  nic.Ip.IpAddress = mConsoleIp.IpAddress;
                  nic.Ip.SubnetMask = mConsoleIp.SubnetMask;
               }
               mNetworkSystem.UpdateServiceConsoleVirtualNic(mTag.mVNic.Device, nic);
            }
            if (mVMotionProperties != null && mTag.mVNic != null)
            {
               if (mVMotionIp != null)
               {
                  if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mVMotionIp.IpAddress) ||
                      !EvteTo.CustomControls.IPAddressEdit.CheckIp(mVMotionIp.SubnetMask))
                  {
                     VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("EthernetVSwitches.FormEditVSwitch.InvalidIp"),
                                                           Resource.GetString("Common.Util.Error"));
                     DialogResult = DialogResult.None;
                     return;
                  }
                  VirtualNic.Specification nic = (VirtualNic.Specification)mTag.mVNic.Spec.ValueClone();
                  nic.Ip = new IpConfig();
                  nic.Ip.IpAddress = mVMotionIp.IpAddress;
                  nic.Ip.SubnetMask = mVMotionIp.SubnetMask;
                  mNetworkSystem.UpdateVirtualNic(mTag.mVNic.Device, nic);
               }
               // vMotion is switched by comparing the checkbox with the adapter the host has
               // selected now: this adapter is selected only if it is not already, and deselected
               // only if it is the selected one.
               VirtualNic selected = mVmotionSystem.GetNetConfig().SelectedVnic;
               bool isSelected = selected != null && selected.Device == mTag.mVNic.Device;
               if (mVMotionProperties.EnableVmotion && !isSelected)
               {
                  mVmotionSystem.SelectVnic(mTag.mVNic.Device);
               }
               else if (!mVMotionProperties.EnableVmotion && isSelected)
               {
                  mVmotionSystem.DeselectVnic();
               }
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            DialogResult = DialogResult.None;
         }
      }

      #endregion
   }
}
