/*
 * Shared helpers for the virtual switch pages: localized words and numbers for the two VLAN
 * sentinels, regex patterns for network labels, classification of a port group by which virtual
 * NIC list names it, unit conversions, and a formatter for physical NIC network hints. The two
 * GetPortGroupVnic overloads perform the same lookup, one over live NetworkInfo and one over
 * NetworkConfig.
 */
using System;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using Vmomi;
namespace VpxClient.HostConfig.EthernetVSwitches
{
    public class Util
    {
		public static string VLAN_NONE = Resource.GetString("Common.Util.NoneVLANs");
		public static int VLAN_NUM_NONE = 0;

		public static string VLAN_ALL = Resource.GetString("Common.Util.All");
		/// <summary>
		/// 4095 is paired with the "all" word; both port property controls show that word instead
		/// of the number.
		/// </summary>
		public static int VLAN_NUM_ALL = 4095;
	
		/// <summary>
		/// Typing pattern: any mix, including empty, of ASCII letters and digits, underscore, dot,
		/// hyphen, whitespace and characters from U+0080 to U+FFFF.
		/// </summary>
		public static string NETWORK_LABEL_INPUT = @"^([A-Za-z0-9\u0080-\uFFFF_\.\-\s]*)$";
		/// <summary>
		/// Final pattern: one or more parts separated by a single dot or whitespace character, each
		/// starting with an ASCII letter or digit or a character from U+0080 up. For example, "VM
		/// Network" and "net-1.a" match, while two spaces in a row, a leading or trailing dot, and
		/// the empty string do not.
		/// </summary>
		public static string NETWORK_LABEL       = @"^([A-Za-z0-9\u0080-\uFFFF][\w\-]*)([\.\s][A-Za-z0-9\u0080-\uFFFF][\w\-]*)*$";
		/// <summary>
		/// Neither GetPortGroupVnic overload returns None.
		/// </summary>
		public enum PortGroupType
		{
			VirtualMachine	= 0,
			vMotion			= 1,
			ServiceConsole	= 2,
			None			= 3
		}


		/// <summary>
		/// The search matches by exact, case-sensitive name and checks Vnic before ConsoleVnic, so
		/// a name on both lists is classed as vMotion. vNic receives the match, or null when there
		/// is none. For "gsx" the method returns VirtualMachine before searching and leaves vNic
		/// unchanged.
		/// </summary>
		public static PortGroupType GetPortGroupVnic(Vmomi.Host.PortGroup portGroup, Vmomi.Host.NetworkInfo networkInfo, ref Vmomi.Host.VirtualNic vNic, String productId)
		{
			String PortGroupName = portGroup.Spec.Name;

			if (productId == "gsx")	//PR 363684, remove vmoition for GSX
				{
				return PortGroupType.VirtualMachine;
				}

			foreach (Vmomi.Host.VirtualNic tempVNic in networkInfo.Vnic)
			{
				if (PortGroupName == tempVNic.Portgroup)
				{
					vNic = tempVNic;
					return PortGroupType.vMotion;
				}
			}

			foreach (Vmomi.Host.VirtualNic tempVNic in networkInfo.ConsoleVnic)
			{
				if (PortGroupName == tempVNic.Portgroup)
				{
					vNic = tempVNic;
					return PortGroupType.ServiceConsole;
				}
			}

			vNic = null;
			return PortGroupType.VirtualMachine;
		}

		/// <summary>
		/// Uses the same order and results as the overload above, but over configuration objects,
		/// and it skips lists that are unset.
		/// </summary>
		public static PortGroupType GetPortGroupVnic(Vmomi.Host.PortGroup.Specification portGroup, Vmomi.Host.NetworkConfig networkConfig, ref Vmomi.Host.VirtualNic.Config vNic, String productId)
		{
			String PortGroupName = portGroup.Name;
			try
			{

				if (productId == "gsx")	//PR 363684, remove vmoition for GSX
				{
                    return PortGroupType.VirtualMachine;
				}

				// A list the config leaves unset holds no adapter.
				if (networkConfig.Vnic != null)
				foreach (Vmomi.Host.VirtualNic.Config tempVNic in networkConfig.Vnic)
				{
					if (PortGroupName == tempVNic.Portgroup)
					{
						vNic = tempVNic;
                        return PortGroupType.vMotion;
					}
				}

				if (networkConfig.ConsoleVnic != null)
				foreach (Vmomi.Host.VirtualNic.Config tempVNic in networkConfig.ConsoleVnic)
				{
					if (PortGroupName == tempVNic.Portgroup)
					{
						vNic = tempVNic;
						return PortGroupType.ServiceConsole;
					}
				}

				vNic = null;
				return PortGroupType.VirtualMachine;
			}
			catch (Exception)
			{
				// Some error occured
			}
			// Reached only when the try block throws. vNic keeps its incoming value.
			return PortGroupType.vMotion;
		}

		/// <summary>
		/// Integer division truncates: 1500 bytes gives 1 and 1023 gives 0; the zero check returns
		/// what the division would anyway.
		/// </summary>
		public static long ConvertBytestoKB(long bytes)
		{
			if (bytes == 0)
				return 0;

            return (bytes / 1024);
		}

		public static long ConvertToBytes(long val)
		{
			if (val == 0)
				return 0;

			// Results exceed long for inputs above long.MaxValue / 1024.
			return (val * 1024);
		}
		/// <summary>
		/// Divides by 1024, not 1000: 10000 bps gives 9.
		/// </summary>
		public static long ConvertBpsToKbps(long bps)
		{
			if ( bps == 0)
				return 0;

            return (bps / 1024);
		}

        /// <summary>
        /// Starts from the localized "none" text. Each hint whose Device equals the NIC's rebuilds
        /// the list as subnets, then named networks, each followed by ", ", and tags subnets with
        /// their VLAN; a later matching hint replaces an earlier one.
        /// </summary>
        public static String GetNetworkHints(Vmomi.Host.PhysicalNic nic, Vmomi.Host.PhysicalNic.NetworkHintArray nHints )
        {

            string hints = Resource.GetString("EthernetVSwitches.Util.NoneNetworks");
            if( nHints != null )
				{
					foreach ( Vmomi.Host.PhysicalNic.NetworkHint item in nHints )
					{
							 if ( item.Device == nic.Device )
							 {
									//Found the network 
                                    hints = "";
                                    foreach(Vmomi.Host.PhysicalNic.NetworkHint.IpNetwork subElem in item.Subnet)
                                    {
                                        hints = hints + subElem.IpSubnet + ", ";
                                    }

                                    foreach(Vmomi.Host.PhysicalNic.NetworkHint.NamedNetworkArray namedNetwork in item.Network)
                                    {
                                        foreach(Vmomi.Host.PhysicalNic.NetworkHint.NamedNetwork network in namedNetwork)
                                        {
                                            hints = hints + network.Network + ", ";
                                        }
                                    }
 
                                    // Subnets come first, so part index count addresses the
                                    // count-th subnet; this relies on subnet strings containing no
                                    // commas.
                                    String[] hintParts = hints.Split(',');

                                    // Append the VLAN info
                                    for( int count = 0; count < item.Subnet.Count; count++ )
                                    {
                                        Vmomi.Host.PhysicalNic.NetworkHint.HintElement subnet = (Vmomi.Host.PhysicalNic.NetworkHint.HintElement)item.Subnet[count];
                                        if( (subnet.VlanId != 0) && (subnet.VlanId != 4095) )
                                            hintParts[count] = hintParts[count] + " ( VLAN " + subnet.VlanId + " )";
                                    }

                                    // Now create the final string
                                    hints = String.Join(",", hintParts);
							 }
					} //for loop
				}
            // Trace: subnet "A" and network "B" give "A, B, ", which splits and rejoins unchanged,
            // trims to "A, B," and ends as "A, B". A match with no subnets or networks returns ""
            // rather than the "none" text.
            if (hints != Resource.GetString("EthernetVSwitches.Util.NoneNetworks")
                && hints != "")
            {
                hints = hints.Trim();
                hints = hints.TrimEnd(',');
            }
            return hints;
        }
   }// class
} //namespace VpxClient.HostConfig.EthernetVSwitches
