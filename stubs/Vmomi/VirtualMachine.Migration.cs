// Stand-in for the outside client framework's migration calls and types of the server API
// (namespace Vmomi): moving a running machine to another host or pool (Migrate), moving a
// machine's files and placement (Relocate), the server's check of a planned move
// (ServiceInstance.ValidateMigration, which answers with migration events), what a datastore can
// hold (Datastore.Capability), the datastores a machine's configuration names (Vm.ConfigInfo's
// DatastoreUrl) and the product a host's configuration names. Each call works on the server
// stand-in's state (StandInServer.VmOperations.cs): a moved machine changes host, pool and
// datastores, as a recorded task. Written from the callers (the migration wizard, its facade, its
// validator and its datastore pages); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      #region Migration

      /// <summary>How much of the hosts' resources a live migration may take.</summary>
      public enum MovePriority { lowPriority, highPriority, defaultPriority }

      /// <summary>A power state that may be left unset (null).</summary>
      public partial class PowerStateOptional
      {
         public PowerStateOptional(PowerState value) { Value = value; }
         public PowerState Value { get; private set; }

         public static implicit operator PowerStateOptional(PowerState value) { return new PowerStateOptional(value); }
      }

      /// <summary>
      /// Moves the machine to the host and pool given (a null pool keeps its pool, a null host lets
      /// the server pick one of the pool's), as a task. With a power state, only a machine in that
      /// state is moved.
      /// </summary>
      public Task Migrate(ResourcePool pool, HostSystem host, MovePriority priority, PowerStateOptional state)
      {
         return Server.RunTask(this, "Migrate", delegate { Server.MigrateVm(this, pool, host, state); return null; });
      }

      /// <summary>Moves the machine's files and placement where the spec says, as a task.</summary>
      public Task Relocate(Vm.RelocateSpec spec)
      {
         return Server.RunTask(this, "Relocate", delegate { Server.RelocateVm(this, spec); return null; });
      }

      #endregion
   }

   public partial class ServiceInstance
   {
      /// <summary>
      /// Checks whether the machines can move to the pool and host given: the test types name
      /// which checks run ("sourceTests", "compatibilityTests", "diskAccessibilityTests",
      /// "resourceTests"). The answer is the problems found, as migration error and warning
      /// events; none means the move can be done.
      /// </summary>
      public Event.EventArray ValidateMigration(VirtualMachineArray vms, VirtualMachine.PowerStateOptional state,
                                                StringArray testType, ResourcePool pool, HostSystem host)
      {
         return Server.ValidateMigration(vms, state, testType, pool, host);
      }
   }

   public partial class Datastore
   {
      /// <summary>What the datastore's file system can hold.</summary>
      public partial class Capability : DataObject
      {
         /// <summary>Whether files may be kept in folders (all but the oldest file systems).</summary>
         public bool DirectoryHierarchySupported { get; set; }
      }

      public Capability GetCapability() { return (Capability)GetProperty("capability"); }
   }
}

namespace Vmomi.Vm
{
   /// <summary>A datastore a machine's configuration names, and its address.</summary>
   public partial class DatastoreUrlPair : DataObject
   {
      public string Name { get; set; }
      public string Url { get; set; }
   }

   public partial class DatastoreUrlPairArray : DataArray<DatastoreUrlPair>
   {
   }

   public partial class ConfigInfo
   {
      /// <summary>The datastores the machine's files are on.</summary>
      public DatastoreUrlPairArray DatastoreUrl { get; set; }
   }
}

namespace Vmomi.Host
{
   public partial class ConfigInfo
   {
      /// <summary>The product the host runs.</summary>
      public AboutInfo Product { get; set; }
   }
}

namespace Vmomi.Event
{
   /// <summary>A move of the machine that can be done, but with a problem the user should know of.</summary>
   public partial class MigrationWarningEvent : MigrationEvent
   {
   }

   /// <summary>A problem of the move to one host (DstHost) that does not stop the move.</summary>
   public partial class MigrationHostWarningEvent : MigrationEvent
   {
      public HostEventArgument DstHost { get; set; }
   }
}

namespace Vmomi.Fault
{
   /// <summary>The machine can't be moved as asked; the message says why.</summary>
   public partial class MigrationFault : MethodFault
   {
      public MigrationFault(string message) : base(message) { }
   }

   /// <summary>The destination has not enough of a resource for the machine.</summary>
   public partial class InsufficientResourcesFault : MethodFault
   {
      public InsufficientResourcesFault(string message) : base(message) { }
   }
}
