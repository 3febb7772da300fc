// Stand-in for the outside client framework's DRS recommendations and action history of the
// server API (namespace Vmomi.Cluster): a recommendation is a group of actions (move a machine to
// another host, place a machine on a host and power it on, power a host on or off) with a rating
// of one to five stars and a reason; what DRS carried out is kept in the cluster's action
// history. The server stand-in works them out from its hosts' load (StandInServer.Clusters.cs).
// Written from the callers (the cluster's DRS tab, the power-on dialogs); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi.Cluster
{
   /// <summary>One action of a recommendation, on its target (a machine or a host).</summary>
   public partial class Action : DataObject
   {
      public enum ActionType { migration, vmPowerOnAction, hostPowerAction }

      /// <summary>The kind of action, by its server name (ActionType).</summary>
      public string Type { get; set; }
      public ManagedObject Target { get; set; }
   }

   public partial class ActionArray : DataArray<Action>
   {
   }

   /// <summary>A machine moved from one host to another.</summary>
   public partial class DrsMigration : DataObject
   {
      public HostSystem Source { get; set; }
      public HostSystem Destination { get; set; }
   }

   /// <summary>Moves the target machine as its DrsMigration says.</summary>
   public partial class MigrationAction : Action
   {
      public DrsMigration DrsMigration { get; set; }
   }

   /// <summary>Powers the target host on, or puts it in standby.</summary>
   public partial class HostPowerAction : Action
   {
      public enum OperationType { powerOn, powerOff }

      public OperationType OperationType_ { get; set; }
   }

   /// <summary>Places the target machine on a host and powers it on.</summary>
   public partial class InitialPlacementAction : Action
   {
      public HostSystem TargetHost { get; set; }
   }

   public partial class Recommendation
   {
      public Recommendation()
      {
         Action = new ActionArray();
      }

      /// <summary>From 1 (least worth doing) to 5 stars.</summary>
      public int Rating { get; set; }
      public string ReasonText { get; set; }
      public DateTime Time { get; set; }
      /// <summary>The keys of the recommendations that must be carried out first, or null.</summary>
      public string[] Prerequisite { get; set; }
      public ActionArray Action { get; set; }
      /// <summary>The cluster the recommendation is for.</summary>
      public ManagedObject Target { get; set; }
   }

   /// <summary>An action DRS carried out, and when.</summary>
   public partial class ActionHistory : DataObject
   {
      public Action Action { get; set; }
      public DateTime Time { get; set; }
   }

   public partial class ActionHistoryArray : DataArray<ActionHistory>
   {
   }
}

namespace Vmomi
{
   public partial class ClusterComputeResource
   {
      /// <summary>The actions DRS carried out on the cluster, oldest first.</summary>
      public Cluster.ActionHistoryArray GetActionHistory()
      {
         return (Cluster.ActionHistoryArray)GetProperty("actionHistory") ?? new Cluster.ActionHistoryArray();
      }
   }
}
