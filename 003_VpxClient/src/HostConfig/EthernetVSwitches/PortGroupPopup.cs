/*
 * Fills an info popup with one port group's details, using InfoPopup's title, line and heading
 * helpers. The policy shown is the computed policy, else the port group's own, else the switch's.
 * Only the security, shaping and teaming sections that the policy actually has are added. VlanText
 * and AcceptReject turn the raw values into text, and a null result is shown as "--".
 */
using System;

using Vmomi.Host;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// The port group's details under its info button in the switch diagram: its name and VLAN,
   /// and the policies in effect on it (its own, else its switch's).
   /// </summary>
   public class PortGroupPopup : InfoPopup
   {
      /// <summary>
      /// Every AddLine and AddHeading call appends, so calling Init twice would duplicate the
      /// content. A null port group leaves the popup empty.
      /// </summary>
      public void Init(PortGroup portGroup, VirtualSwitch vSwitch)
      {
         if (portGroup == null)
         {
            return;
         }
         Title = portGroup.Spec.Name;
         AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.VlanId"), VlanText(portGroup.Spec.VlanId));
         // The order of precedence is ComputedPolicy, then Spec.Policy, then the switch's policy.
         NetworkPolicy policy = portGroup.ComputedPolicy ?? portGroup.Spec.Policy;
         if (policy == null && vSwitch != null && vSwitch.Spec != null)
         {
            policy = vSwitch.Spec.Policy;
         }
         if (policy == null)
         {
            return;
         }
         if (policy.Security != null)
         {
            AddHeading(Resource.GetString("EthernetVSwitches.PortGroupPopup.Security"));
            AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.Promiscuous"), AcceptReject(policy.Security.AllowPromiscuous));
            AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.MacChanges"), AcceptReject(policy.Security.MacChanges));
            AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.ForgedTransmits"), AcceptReject(policy.Security.ForgedTransmits));
         }
         if (policy.ShapingPolicy != null)
         {
            AddHeading(Resource.GetString("EthernetVSwitches.PortGroupPopup.TrafficShaping"));
            // A null Enabled counts as disabled, and the bandwidth lines are then skipped.
            bool shaping = policy.ShapingPolicy.Enabled == true;
            AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.Status"),
                    Resource.GetString(shaping ? "HostConfig.iSCSIInitiators.Enabled" : "HostConfig.iSCSIInitiators.Disabled"));
            if (shaping)
            {
               // A missing value is shown as 0 after conversion.
               AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.AverageBandwidth"),
                       Util.ConvertBpsToKbps(policy.ShapingPolicy.AverageBandwidth ?? 0) + " Kbit/s");
               AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.PeakBandwidth"),
                       Util.ConvertBpsToKbps(policy.ShapingPolicy.PeakBandwidth ?? 0) + " Kbit/s");
               AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.BurstSize"),
                       Util.ConvertBytestoKB(policy.ShapingPolicy.BurstSize ?? 0) + " KB");
            }
         }
         if (policy.NicTeaming != null)
         {
            AddHeading(Resource.GetString("EthernetVSwitches.PortGroupPopup.Teaming"));
            AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.LoadBalancing"), policy.NicTeaming.Policy);
            if (policy.NicTeaming.NicOrder != null)
            {
               // Joined as, for example, "vmnic0, vmnic1". An empty list gives an empty string,
               // which AddLine shows as "--".
               AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.ActiveAdapters"),
                       string.Join(", ", policy.NicTeaming.NicOrder.ActiveNic.ToArray()));
               AddLine(Resource.GetString("EthernetVSwitches.PortGroupPopup.StandbyAdapters"),
                       string.Join(", ", policy.NicTeaming.NicOrder.StandbyNic.ToArray()));
            }
         }
      }

      /// <summary>
      /// The two Util constants map to their special text, and any other ID is shown as its number.
      /// </summary>
      private static string VlanText(int vlanId)
      {
         if (vlanId == Util.VLAN_NUM_NONE)
         {
            return Util.VLAN_NONE;
         }
         return vlanId == Util.VLAN_NUM_ALL ? Util.VLAN_ALL : vlanId.ToString();
      }

      /// <summary>
      /// An unset value returns null, which AddLine turns into "--".
      /// </summary>
      private static string AcceptReject(bool? value)
      {
         if (value == null)
         {
            return null;
         }
         return Resource.GetString(value.Value ? "EthernetVSwitches.PortGroupPopup.Accept" : "EthernetVSwitches.PortGroupPopup.Reject");
      }
   }
}
