/*
 * Callback delegates for vswitch diagram and port group size changes.
 */
using Vmomi;


namespace VpxClient.HostConfig.EthernetVSwitches
{
   public delegate void VswitchDiagramSizeChangedHandler( object source );

   public delegate void PortGroupSizeChanged( PortGroupControl owner );
}
