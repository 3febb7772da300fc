using System;
using VirtualInfrastructure;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   /// <summary>
   /// The DRS automation levels of a cluster and of its machines, their names, and how they map
   /// to the server's DRS behavior. A machine's Default level follows the cluster's level, which
   /// this object is made with; Disabled turns DRS off for the machine.
   /// </summary>
   public class DrsAutomation
   {
      /// <summary>The automation levels, as the client shows them.</summary>
      public enum Level
      {
         Manual,
         PartiallyAutomated,
         Automated,
         Default,
         Disabled,
      }

      private Level mClusterDefault;

      /// <param name="clusterDefault">The cluster's level, which a machine's Default level takes.</param>
      public DrsAutomation(Level clusterDefault)
      {
         mClusterDefault = clusterDefault;
      }

      /// <summary>The name of a level; Default names the cluster's level it stands for.</summary>
      public string GetDisplayName(Level level)
      {
         if (level == Level.Default)
         {
            return String.Format(Resource.GetString("DRS.DrsAutomation.DefaultFormat"),
                                 GetShortDisplayName(mClusterDefault));
         }
         return GetShortDisplayName(level);
      }

      /// <summary>The name of a level on its own.</summary>
      public static string GetShortDisplayName(Level level)
      {
         return Resource.GetString("DRS.DrsAutomation." + level.ToString());
      }

      /// <summary>
      /// The level of a DRS behavior: an unset behavior is Default, and a machine whose DRS is
      /// turned off (enabled set to false) is Disabled.
      /// </summary>
      public static Level EnumFromDrsBehavior(Vmomi.Cluster.DrsConfigInfo.DrsBehavior? behavior, BoolOptional enabled)
      {
         if (enabled != null && !(bool)enabled)
         {
            return Level.Disabled;
         }
         if (behavior == null)
         {
            return Level.Default;
         }
         switch (behavior.Value)
         {
            case Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual:
               return Level.Manual;
            case Vmomi.Cluster.DrsConfigInfo.DrsBehavior.partiallyAutomated:
               return Level.PartiallyAutomated;
            default:
               return Level.Automated;
         }
      }

      /// <summary>
      /// The DRS behavior of a level, and whether DRS is on for it: Disabled turns it off and has
      /// no behavior; Default has no behavior of its own.
      /// </summary>
      public static Vmomi.Cluster.DrsConfigInfo.DrsBehavior? EnumToDrsBehavior(Level level, ref BoolOptional enabled)
      {
         enabled = level != Level.Disabled;
         switch (level)
         {
            case Level.Manual:
               return Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual;
            case Level.PartiallyAutomated:
               return Vmomi.Cluster.DrsConfigInfo.DrsBehavior.partiallyAutomated;
            case Level.Automated:
               return Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated;
            default:
               return null;
         }
      }
   }
}
