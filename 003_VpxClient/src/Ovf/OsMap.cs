/*
 * Translates guest OS identifiers between ESX guest id strings and OVF operating-system ids with
 * an optional version, using two static tables filled once by the static constructor. EsxIdToOvfId
 * looks up the lower-cased ESX id and falls back to OVF id 1. OvfIdToEsxId looks up the (id,
 * version) pair and falls back to otherGuest, and it also falls back to otherGuest when the
 * target's config options list no guest descriptor with that id.
 */
using System;
using System.Collections.Generic;

namespace VpxClient.Ovf
{
   public class OsMap
   {
      /// <summary>
      /// Key for the OVF side: an OS id plus an optional version. The version is lower-cased on
      /// construction, so versions compare case-insensitively.
      /// </summary>
      internal class OvfOsId
      {
         internal int Id;
         internal string Version;

         internal OvfOsId(int osId, string osVersion)
         {
            Id = osId;
            Version = osVersion;
            if (null != Version)
            {
               Version = Version.ToLower();
            }
         }

         public override bool Equals(object obj)
         {
            OvfOsId id = obj as OvfOsId;
            // Keys are equal when their ids match and both versions are null, or both are non-null
            // and equal. A null version never equals a non-null one, so (21, null) matches neither
            // (21, "5") nor (21, "6").
            if (null == Version && null == id.Version)
            {
               return Id.Equals(id.Id);
            }
            else if ((null == Version && null != id.Version)
                || (null != Version && null == id.Version))
            {
               return false;
            }
            else
            {
               return Id.Equals(id.Id) && Version.Equals(id.Version);
            }
         }

         /// <summary>
         /// Consistent with Equals: equal keys share Id and Version, so they give the same sum, and
         /// a null version adds nothing.
         /// </summary>
         public override int GetHashCode()
         {
            if (null == Version)
            {
               return Id;
            }
            else
            {
               return Id + Version.GetHashCode();
            }
         }
      };

      /// <summary>
      /// Keyed by lower-cased ESX id. When several OVF ids share one ESX id, only the first one
      /// registered is kept here.
      /// </summary>
      private static Dictionary<string, OvfOsId> EsxToOvf = new Dictionary<string, OvfOsId>();
      /// <summary>
      /// Holds every registered OVF key, each pointing back to its ESX id in its original casing.
      /// </summary>
      private static Dictionary<OvfOsId, string> OvfToExs = new Dictionary<OvfOsId, string>();

      static OsMap()
      {
         NewMapping("otherGuest", 1);
         NewMapping("winNTGuest", 18);
         NewMapping("netware5Guest", 21, "5");
         NewMapping("netware6Guest", 21, "6");
         NewMapping("solaris10Guest", 29);

         // All of these OVF ids convert to otherLinuxGuest, but converting otherLinuxGuest back
         // gives 36, because it is listed first.
         NewMapping("otherLinuxGuest", 36);
         NewMapping("otherLinuxGuest", 91);
         NewMapping("otherLinuxGuest", 96);
         NewMapping("otherLinuxGuest", 97);
         NewMapping("otherLinuxGuest", 98);
         NewMapping("otherLinuxGuest", 100);
         NewMapping("otherLinuxGuest", 103);
         NewMapping("otherLinuxGuest", 105);

         NewMapping("win2000ServGuest", 58);
         NewMapping("win2000AdvServGuest", 73);
         NewMapping("winXPProGuest", 75);
         NewMapping("winXPPro64Guest", 76);
         NewMapping("winNetWebGuest", 77);
         NewMapping("winNetStandardGuest", 78);
         NewMapping("winNetEnterpriseGuest", 79);
         NewMapping("winNetBusinessGuest", 80);
         NewMapping("winNetStandard64Guest", 81);
         NewMapping("winNetEnterprise64Guest", 82);

         NewMapping("winVistaGuest", 85);
         NewMapping("winVista64Guest", 86);

         NewMapping("rhel2Guest", 88, "2");
         NewMapping("rhel3Guest", 88, "3");
         NewMapping("rhel4Guest", 88, "4");
         NewMapping("rhel5Guest", 88, "5");

         NewMapping("rhel3_64Guest", 89, "3");
         NewMapping("rhel4_64Guest", 89, "4");
         NewMapping("rhel5_64Guest", 89, "5");

         NewMapping("slesGuest", 93);
         NewMapping("sles64Guest", 94);

         NewMapping("oesGuest", 95);

         NewMapping("ubuntuGuest", 101);
         NewMapping("ubuntu64Guest", 102);

         NewMapping("otherLinux64Guest", 107);
         NewMapping("otherLinux64Guest", 92);
         NewMapping("otherLinux64Guest", 99);
         NewMapping("otherLinux64Guest", 104);
         NewMapping("otherLinux64Guest", 106);

         NewMapping("otherGuest64", 108);
      }

      private static void NewMapping(string esxId, int ovfId)
      {
         NewMapping(esxId, ovfId, null);
      }

      private static void NewMapping(string esxId, int ovfId, string ovfVersion)
      {
         OvfOsId id = new OvfOsId(ovfId, ovfVersion);
         if (!EsxToOvf.ContainsKey(esxId.ToLower()))
         {
            EsxToOvf.Add(esxId.ToLower(), id);
         }

         // Dictionary.Add throws ArgumentException on a duplicate key, so each (OVF id, version)
         // pair may be registered only once, unlike ESX ids.
         OvfToExs.Add(id, esxId);
      }

      public static void EsxIdToOvfId(string esxGuestId, out int ovfGuestId, out string ovfGuestVersion)
      {
         esxGuestId = esxGuestId.ToLower();
         if (EsxToOvf.ContainsKey(esxGuestId))
         {
            OvfOsId id = EsxToOvf[esxGuestId];
            ovfGuestId = id.Id;
            ovfGuestVersion = id.Version;
         }
         else
         {
            // An unknown ESX id becomes OVF id 1 with no version, which is the pair registered for
            // otherGuest.
            ovfGuestId = 1;
            ovfGuestVersion = null;
         }
      }

      public static void OvfIdToEsxId(int ovfGuestId, string ovfGuestVersion, Vmomi.Vm.ConfigOption targetOptions, out string esxGuestId)
      {
         OvfOsId id = new OvfOsId(ovfGuestId, ovfGuestVersion);
         if (OvfToExs.ContainsKey(id))
         {
            esxGuestId = OvfToExs[id];
         }
         else
         {
            esxGuestId = "otherGuest";
         }

         // Even a mapped id is replaced by otherGuest unless the target's guest OS descriptors
         // contain it, compared case-insensitively. For example, (88, "5") gives rhel5Guest only
         // if that descriptor is listed.
         Vmomi.Vm.GuestOsDescriptorArray goda = targetOptions.GuestOSDescriptor;
         foreach (Vmomi.Vm.GuestOsDescriptor el in (VirtualInfrastructure.ArrayObject)goda)
         {
            if (el.Id.ToLower() == esxGuestId.ToLower())
            {
               return;
            }
         }
         esxGuestId = "otherGuest";
      }
   }
}
