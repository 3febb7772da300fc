/*
 * Pairs a physical NIC with text for its status, configured and actual speeds, and networks.
 */
using Vmomi.Host;

namespace VpxClient.HostConfig.EthernetVSwitches
{
	public class AdapterListItemTag
	{
		public Vmomi.Host.PhysicalNic mNic;
		public string mStatus;
		public string mConfiguredSpeed;
		public string mActualSpeed;
		public string mNetworks;
	}
}
