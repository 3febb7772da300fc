using System;

using Vmomi.Host;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// The details of a DHCP or NAT service of a switch under its info button in the switch
   /// diagram: the switch it serves and its addresses.
   /// </summary>
   public class DhcpNatPopup : InfoPopup
   {
      /// <summary>Shows the service the button is tagged with (a DhcpService or a NatService).</summary>
      public void InitDhcp(object service)
      {
         DhcpService dhcp = service as DhcpService;
         NatService nat = service as NatService;
         if (dhcp != null && dhcp.Spec != null)
         {
            Title = Resource.GetString("VSwitchControl.DHCP");
            AddLine(Resource.GetString("EthernetVSwitches.DhcpNatPopup.VirtualSwitch"), dhcp.Spec.VirtualSwitch);
            AddLine(Resource.GetString("EthernetVSwitches.DhcpNatPopup.Subnet"), dhcp.Spec.IpSubnetAddr);
            AddLine(Resource.GetString("EthernetVSwitches.DhcpNatPopup.SubnetMask"), dhcp.Spec.IpSubnetMask);
            AddLine(Resource.GetString("EthernetVSwitches.DhcpNatPopup.LeaseDuration"), dhcp.Spec.DefaultLeaseDuration);
         }
         else if (nat != null && nat.Spec != null)
         {
            Title = Resource.GetString("VSwitchControl.NAT");
            AddLine(Resource.GetString("EthernetVSwitches.DhcpNatPopup.VirtualSwitch"), nat.Spec.VirtualSwitch);
            AddLine(Resource.GetString("EthernetVSwitches.DhcpNatPopup.Gateway"), nat.Spec.VirtualGateway);
         }
      }
   }
}
