/*
 * Defines the three EVC modes and converts them to and from their string names, falling back to
 * disabled in both directions. Contains is a linear membership test over a mode array.
 */
using System;

namespace VpxClient.Cluster.ClusterProperties.EVC
{
   public class EVCMode
   {
      public enum Mode
      {
         disabled = 0,
         intel_merom = 1,
         amd_rev_e = 2,
      }

      public static bool Contains(EVCMode.Mode[] modeArr, EVCMode.Mode modeParam)
      {
         foreach (EVCMode.Mode mode in modeArr)
         {
            if (mode == modeParam)
            {
               return true;
            }
         }

         return false;
      }

      public static EVCMode.Mode StringToEVCMode(string evcMode)
      {
         // Null, empty or unrecognized strings all map to disabled, and the comparison is
         // case-sensitive, so "Intel-Merom" is unrecognized.
         if(string.IsNullOrEmpty(evcMode))
         {
            return EVCMode.Mode.disabled;
         }

         if (evcMode.Equals("intel-merom"))
         {
            return EVCMode.Mode.intel_merom;
         }
         else if (evcMode.Equals("amd-rev-e"))
         {
            return EVCMode.Mode.amd_rev_e;
         }
         return EVCMode.Mode.disabled;
      }

      public static String EVCModeToString(EVCMode.Mode evcMode)
      {
         switch (evcMode)
         {
            case EVCMode.Mode.amd_rev_e:
               return "amd-rev-e";
            case EVCMode.Mode.intel_merom:
               return "intel-merom";
            // Disabled yields an empty string, which StringToEVCMode turns back into disabled, so
            // all three modes round-trip.
            default:
               return String.Empty;
         }
      }

   }
}
