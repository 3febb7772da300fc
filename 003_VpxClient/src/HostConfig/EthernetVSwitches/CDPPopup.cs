using System;

using Vmomi.Host;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// What the host knows of a physical adapter under its info button in the switch diagram: its
   /// link, its address and driver, and the networks seen on its wire.
   /// </summary>
   public class CDPPopup : InfoPopup
   {
      public void Init(NetworkSystem networkSystem, PhysicalNic pnic)
      {
         if (pnic == null)
         {
            return;
         }
         Title = pnic.Device;
         AddLine(Resource.GetString("EthernetVSwitches.CDPPopup.Status"),
                 pnic.LinkSpeed == null ? Resource.GetString("EthernetVSwitches.CDPPopup.Down")
                                        : pnic.LinkSpeed.SpeedMb + " " + (pnic.LinkSpeed.Duplex ? Resource.GetString("vpxClient.VSwitchControl.Full")
                                                                                                : Resource.GetString("vpxClient.VSwitchControl.Half")));
         AddLine(Resource.GetString("EthernetVSwitches.CDPPopup.Mac"), pnic.Mac);
         AddLine(Resource.GetString("EthernetVSwitches.CDPPopup.Driver"), pnic.Driver);
         AddLine(Resource.GetString("EthernetVSwitches.CDPPopup.Pci"), pnic.Pci);
         string hints = null;
         try
         {
            if (networkSystem != null)
            {
               hints = Util.GetNetworkHints(pnic, networkSystem.QueryNetworkHint(new string[] { pnic.Device }));
            }
         }
         catch (Exception ex)
         {
            VpxClient.Common.Util.Helper.ConsumeException(ex);
         }
         AddLine(Resource.GetString("NetworkHintText"), hints);
      }
   }
}
