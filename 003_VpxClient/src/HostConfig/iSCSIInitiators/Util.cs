/*
 * Helpers for the iSCSI initiator pages: checking a port string and turning an adapter's discovery
 * settings into a display string. Both methods are static.
 */
using System;
using System.Collections;
using System.Text;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.iSCSIInitiators
{
    public class Util
    {
        public Util()
        {
        }

        /// <summary>
        /// Text that does not parse as a 32-bit integer is caught and gives false. "3260" gives
        /// true, while "0" and "70000" fall outside 1 to 65535 and give false.
        /// </summary>
        public static bool IsValidPort(string sPort)
        {
            try
            {
                int iPort = System.Convert.ToInt32(sPort);
                return iPort >= MINIMUM_PORT_NUMBER && iPort <= MAXIMUM_PORT_NUMBER;
            }
            catch
            {
                // if the item isn't a port return false
                return false;
            }
        }

        /// <summary>
        /// Enabled methods are listed in a fixed order (iSNS, SendTargets, SLP, static) and joined
        /// with ", ". For example, iSNS and SLP enabled give "iSNS, SLP". When none are enabled, a
        /// localized "none enabled" string is returned instead of an empty one.
        /// </summary>
        public static string GetDiscPropString(Vmomi.Host.InternetScsiHba.DiscoveryProperties discProps)
        {
            string retString = "";
            ArrayList data = new ArrayList();

            if (discProps.ISnsDiscoveryEnabled)
            {
                data.Add("iSNS");
            }

            if (discProps.SendTargetsDiscoveryEnabled)
            {
                data.Add(Resource.GetString("iSCSIInitiators.Util.SendTargets"));
            }

            if (discProps.SlpDiscoveryEnabled)
            {
                data.Add("SLP");
            }

            if (discProps.StaticTargetDiscoveryEnabled)
            {
                data.Add(Resource.GetString("iSCSIInitiators.Util.StaticTarget"));
            }

            int defCount = data.Count;
            if (defCount == 0)
            {
                return Resource.GetString("iSCSIInitiators.Util.NoneEnabled");
            }
            else
            {
                for (int i = 0; i < defCount; i++)
                {
                    retString += (data[i] as String);
                    // No separator is added after the last entry.
                    if (i < defCount - 1)
                    {
                        retString += ", ";
                    }
                }
            }
            return retString;
        }
       
        #region 'constants'
        private static int MINIMUM_PORT_NUMBER = 1;
        private static int MAXIMUM_PORT_NUMBER = 65535;
        #endregion
    }
}
