/*
 * Bundles a port group type, network policy, port group, virtual NIC and virtual switch. It also
 * copies the port group's spec name when a port group is given.
 */
using VpxClient.Common;

namespace  VpxClient.HostConfig.EthernetVSwitches
{
	public class PortListItemTag
	{
		public Util.PortGroupType mType;
		public Vmomi.Host.NetworkPolicy mPolicy;
		public Vmomi.Host.PortGroup mPortGroup;
		public Vmomi.Host.VirtualNic mVNic;
		public Vmomi.Host.NetOffloadCapabilities mNetOffloadCaps;
		public Vmomi.Host.VirtualSwitch mVSwitch;
		public string mPortGroupName;

		public PortListItemTag( Util.PortGroupType type,
								Vmomi.Host.NetworkPolicy policy,
								Vmomi.Host.PortGroup portGroup,
								Vmomi.Host.VirtualNic vnic,
								Vmomi.Host.VirtualSwitch vSwitch)
		{
			mType = type;
			mPolicy = policy;
			mPortGroup = portGroup;
			mVNic = vnic;
			mVSwitch = vSwitch;

			// With a null port group, mPortGroupName stays null. This constructor does not set
			// mNetOffloadCaps.
			if (portGroup != null)
				mPortGroupName = portGroup.Spec.Name;
		}
	}
}
