/*
 * Tests whether a datastore is read-only by comparing its mode string, case-insensitively, with
 * the server-given name of the read-only access mode.
 */
using Vmomi;
using Vmomi.Host;
using Vmomi.Vm;
using VirtualInfrastructure.Utils;

namespace VpxClient.VMMigration
{

   
    class DatastoreMode 
    {
        public static bool ReadOnly(DatastoreInfo datastoreInfo)
        {
            string roModeString = TypeOps.ServerGivenEnumName(MountInfo.AccessMode.readOnly);
            bool ignoreCase = true;
            return string.Compare(datastoreInfo.Mode, roModeString, ignoreCase) == 0;

        }
    }
}
