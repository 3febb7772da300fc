// Stand-in for the outside client framework's privilege ids (VmomiSupport.PrivilegeIds): the
// server's dotted privilege names that the client names. Written from the callers.

namespace VmomiSupport
{
   public static partial class PrivilegeIds
   {
      public static partial class Alarm
      {
         /// <summary>
         /// Static read-only PrivilegeId fields, one for each server privilege the client names,
         /// each built from its dotted name when its class is first used. The nested static classes
         /// follow the dots of that name, so Host.Config.Memory holds "Host.Config.Memory".
         /// PrivilegeId compares and hashes by its Value string, so an id built elsewhere from the
         /// same name, as PrivilegeId.From does, equals these fields and finds the same dictionary
         /// entry. The classes are partial, and ScheduledTask gets its Create field from
         /// PrivilegeIds.Scheduler.cs. Inside PrivilegeIds the name System means the nested class
         /// here, so code placed in these classes reaches the System namespace only through
         /// global::System.
         /// </summary>
         public static readonly PrivilegeId Create = new PrivilegeId("Alarm.Create");
         public static readonly PrivilegeId Delete = new PrivilegeId("Alarm.Delete");
         public static readonly PrivilegeId Edit = new PrivilegeId("Alarm.Edit");
      }
      public static partial class Authorization
      {
         public static readonly PrivilegeId ModifyPermissions = new PrivilegeId("Authorization.ModifyPermissions");
         public static readonly PrivilegeId ModifyRoles = new PrivilegeId("Authorization.ModifyRoles");
      }
      public static partial class Datacenter
      {
         public static readonly PrivilegeId Create = new PrivilegeId("Datacenter.Create");
         public static readonly PrivilegeId Delete = new PrivilegeId("Datacenter.Delete");
         public static readonly PrivilegeId Rename = new PrivilegeId("Datacenter.Rename");
      }
      public static partial class Datastore
      {
         public static readonly PrivilegeId Browse = new PrivilegeId("Datastore.Browse");
         public static readonly PrivilegeId Delete = new PrivilegeId("Datastore.Delete");
         public static readonly PrivilegeId Rename = new PrivilegeId("Datastore.Rename");
      }
      public static partial class Folder
      {
         public static readonly PrivilegeId Create = new PrivilegeId("Folder.Create");
         public static readonly PrivilegeId Delete = new PrivilegeId("Folder.Delete");
         public static readonly PrivilegeId Rename = new PrivilegeId("Folder.Rename");
      }
      public static partial class Global
      {
         public static readonly PrivilegeId CancelTask = new PrivilegeId("Global.CancelTask");
         public static readonly PrivilegeId CapacityPlanning = new PrivilegeId("Global.CapacityPlanning");
         public static readonly PrivilegeId Diagnostics = new PrivilegeId("Global.Diagnostics");
         public static readonly PrivilegeId Licenses = new PrivilegeId("Global.Licenses");
      }
      public static partial class Host
      {
         public static partial class Config
         {
            public static readonly PrivilegeId AdvancedConfig = new PrivilegeId("Host.Config.AdvancedConfig");
            public static readonly PrivilegeId AutoStart = new PrivilegeId("Host.Config.AutoStart");
            public static readonly PrivilegeId Connection = new PrivilegeId("Host.Config.Connection");
            public static readonly PrivilegeId DateTime = new PrivilegeId("Host.Config.DateTime");
            public static readonly PrivilegeId HyperThreading = new PrivilegeId("Host.Config.HyperThreading");
            public static readonly PrivilegeId Maintenance = new PrivilegeId("Host.Config.Maintenance");
            public static readonly PrivilegeId Memory = new PrivilegeId("Host.Config.Memory");
            public static readonly PrivilegeId NetService = new PrivilegeId("Host.Config.NetService");
            public static readonly PrivilegeId Network = new PrivilegeId("Host.Config.Network");
            public static readonly PrivilegeId Resources = new PrivilegeId("Host.Config.Resources");
            public static readonly PrivilegeId Settings = new PrivilegeId("Host.Config.Settings");
            public static readonly PrivilegeId Storage = new PrivilegeId("Host.Config.Storage");
         }
         public static partial class Inventory
         {
            public static readonly PrivilegeId AddHostToCluster = new PrivilegeId("Host.Inventory.AddHostToCluster");
            public static readonly PrivilegeId AddStandaloneHost = new PrivilegeId("Host.Inventory.AddStandaloneHost");
            public static readonly PrivilegeId CreateCluster = new PrivilegeId("Host.Inventory.CreateCluster");
            public static readonly PrivilegeId DeleteCluster = new PrivilegeId("Host.Inventory.DeleteCluster");
            public static readonly PrivilegeId EditCluster = new PrivilegeId("Host.Inventory.EditCluster");
            public static readonly PrivilegeId RemoveHostFromCluster = new PrivilegeId("Host.Inventory.RemoveHostFromCluster");
            public static readonly PrivilegeId RenameCluster = new PrivilegeId("Host.Inventory.RenameCluster");
         }
         public static partial class Local
         {
            public static readonly PrivilegeId ManageUserGroups = new PrivilegeId("Host.Local.ManageUserGroups");
         }
      }
      public static partial class Network
      {
         public static readonly PrivilegeId Delete = new PrivilegeId("Network.Delete");
      }
      public static partial class Performance
      {
         public static readonly PrivilegeId ModifyIntervals = new PrivilegeId("Performance.ModifyIntervals");
      }
      public static partial class Resource
      {
         public static readonly PrivilegeId ApplyRecommendation = new PrivilegeId("Resource.ApplyRecommendation");
         public static readonly PrivilegeId AssignVMToPool = new PrivilegeId("Resource.AssignVMToPool");
         public static readonly PrivilegeId ColdMigrate = new PrivilegeId("Resource.ColdMigrate");
         public static readonly PrivilegeId CreatePool = new PrivilegeId("Resource.CreatePool");
         public static readonly PrivilegeId DeletePool = new PrivilegeId("Resource.DeletePool");
         public static readonly PrivilegeId EditPool = new PrivilegeId("Resource.EditPool");
         public static readonly PrivilegeId HotMigrate = new PrivilegeId("Resource.HotMigrate");
         public static readonly PrivilegeId RenamePool = new PrivilegeId("Resource.RenamePool");
      }
      public static partial class ScheduledTask
      {
         public static readonly PrivilegeId Delete = new PrivilegeId("ScheduledTask.Delete");
         public static readonly PrivilegeId Edit = new PrivilegeId("ScheduledTask.Edit");
         public static readonly PrivilegeId Run = new PrivilegeId("ScheduledTask.Run");
      }
      public static partial class Sessions
      {
         public static readonly PrivilegeId GlobalMessage = new PrivilegeId("Sessions.GlobalMessage");
         public static readonly PrivilegeId TerminateSession = new PrivilegeId("Sessions.TerminateSession");
      }
      public static partial class System
      {
         public static readonly PrivilegeId Read = new PrivilegeId("System.Read");
         public static readonly PrivilegeId View = new PrivilegeId("System.View");
      }
      public static partial class VirtualMachine
      {
         public static partial class Config
         {
            public static readonly PrivilegeId AddExistingDisk = new PrivilegeId("VirtualMachine.Config.AddExistingDisk");
            public static readonly PrivilegeId AddNewDisk = new PrivilegeId("VirtualMachine.Config.AddNewDisk");
            public static readonly PrivilegeId AddRemoveDevice = new PrivilegeId("VirtualMachine.Config.AddRemoveDevice");
            public static readonly PrivilegeId AdvancedConfig = new PrivilegeId("VirtualMachine.Config.AdvancedConfig");
            public static readonly PrivilegeId CPUCount = new PrivilegeId("VirtualMachine.Config.CPUCount");
            public static readonly PrivilegeId DiskExtend = new PrivilegeId("VirtualMachine.Config.DiskExtend");
            public static readonly PrivilegeId EditDevice = new PrivilegeId("VirtualMachine.Config.EditDevice");
            public static readonly PrivilegeId Memory = new PrivilegeId("VirtualMachine.Config.Memory");
            public static readonly PrivilegeId RawDevice = new PrivilegeId("VirtualMachine.Config.RawDevice");
            public static readonly PrivilegeId RemoveDisk = new PrivilegeId("VirtualMachine.Config.RemoveDisk");
            public static readonly PrivilegeId Rename = new PrivilegeId("VirtualMachine.Config.Rename");
            public static readonly PrivilegeId Resource = new PrivilegeId("VirtualMachine.Config.Resource");
            public static readonly PrivilegeId Settings = new PrivilegeId("VirtualMachine.Config.Settings");
            public static readonly PrivilegeId UpgradeVirtualHardware = new PrivilegeId("VirtualMachine.Config.UpgradeVirtualHardware");
         }
         public static partial class Interact
         {
            public static readonly PrivilegeId AnswerQuestion = new PrivilegeId("VirtualMachine.Interact.AnswerQuestion");
            public static readonly PrivilegeId ConsoleInteract = new PrivilegeId("VirtualMachine.Interact.ConsoleInteract");
            public static readonly PrivilegeId DeviceConnection = new PrivilegeId("VirtualMachine.Interact.DeviceConnection");
            public static readonly PrivilegeId PowerOff = new PrivilegeId("VirtualMachine.Interact.PowerOff");
            public static readonly PrivilegeId PowerOn = new PrivilegeId("VirtualMachine.Interact.PowerOn");
            public static readonly PrivilegeId Reset = new PrivilegeId("VirtualMachine.Interact.Reset");
            public static readonly PrivilegeId SetCDMedia = new PrivilegeId("VirtualMachine.Interact.SetCDMedia");
            public static readonly PrivilegeId SetFloppyMedia = new PrivilegeId("VirtualMachine.Interact.SetFloppyMedia");
            public static readonly PrivilegeId Suspend = new PrivilegeId("VirtualMachine.Interact.Suspend");
            public static readonly PrivilegeId ToolsInstall = new PrivilegeId("VirtualMachine.Interact.ToolsInstall");
         }
         public static partial class Inventory
         {
            public static readonly PrivilegeId Create = new PrivilegeId("VirtualMachine.Inventory.Create");
            public static readonly PrivilegeId Delete = new PrivilegeId("VirtualMachine.Inventory.Delete");
         }
         public static partial class Provisioning
         {
            public static readonly PrivilegeId Clone = new PrivilegeId("VirtualMachine.Provisioning.Clone");
            public static readonly PrivilegeId CloneTemplate = new PrivilegeId("VirtualMachine.Provisioning.CloneTemplate");
            public static readonly PrivilegeId CreateTemplateFromVM = new PrivilegeId("VirtualMachine.Provisioning.CreateTemplateFromVM");
            public static readonly PrivilegeId Customize = new PrivilegeId("VirtualMachine.Provisioning.Customize");
            public static readonly PrivilegeId DeployTemplate = new PrivilegeId("VirtualMachine.Provisioning.DeployTemplate");
            public static readonly PrivilegeId MarkAsTemplate = new PrivilegeId("VirtualMachine.Provisioning.MarkAsTemplate");
            public static readonly PrivilegeId MarkAsVM = new PrivilegeId("VirtualMachine.Provisioning.MarkAsVM");
            public static readonly PrivilegeId ModifyCustSpecs = new PrivilegeId("VirtualMachine.Provisioning.ModifyCustSpecs");
            public static readonly PrivilegeId ReadCustSpecs = new PrivilegeId("VirtualMachine.Provisioning.ReadCustSpecs");
         }
         public static partial class State
         {
            public static readonly PrivilegeId CreateSnapshot = new PrivilegeId("VirtualMachine.State.CreateSnapshot");
            public static readonly PrivilegeId RemoveSnapshot = new PrivilegeId("VirtualMachine.State.RemoveSnapshot");
            public static readonly PrivilegeId RenameSnapshot = new PrivilegeId("VirtualMachine.State.RenameSnapshot");
            public static readonly PrivilegeId RevertToSnapshot = new PrivilegeId("VirtualMachine.State.RevertToSnapshot");
         }
      }
   }
}
