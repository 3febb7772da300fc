// Stand-in for the outside client framework's virtual machine operations of the server API
// (Vmomi.VirtualMachine and the Vmomi.Vm data types they pass): guest power operations, tools,
// hardware upgrade, reconfiguration, unregistering, snapshots, capabilities and the environment
// browser. Each call does its work on the server stand-in's state (StandInServer.Commands.cs),
// through a recorded task where the server runs one. Written from the callers (the client's
// commands, toolbars and context menus); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      #region Properties

      public Vm.SnapshotInfo GetSnapshot() { return (Vm.SnapshotInfo)GetProperty("snapshot"); }
      public Vm.Capability GetCapability() { return (Vm.Capability)GetProperty("capability"); }
      public ResourceConfigSpec GetResourceConfig() { return (ResourceConfigSpec)GetProperty("resourceConfig"); }

      /// <summary>The environment browser of the machine's compute resource.</summary>
      public EnvironmentBrowser GetEnvironmentBrowser()
      {
         return Server.EnvironmentBrowserOf(this);
      }

      #endregion

      #region Guest operations

      /// <summary>Asks the guest to shut down: the tools must be running.</summary>
      public void ShutdownGuest(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.ShutdownGuest,
                delegate { Server.GuestPowerOp(this, PowerState.poweredOff); return null; }, handler);
      }

      /// <summary>Asks the guest to restart: the tools must be running.</summary>
      public void RebootGuest(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.RebootGuest,
                delegate { Server.GuestPowerOp(this, PowerState.poweredOn); return null; }, handler);
      }

      /// <summary>Asks the guest to go to standby: the tools must be running.</summary>
      public void StandbyGuest(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("VirtualMachine", "StandbyGuest"),
                delegate { Server.GuestPowerOp(this, PowerState.suspended); return null; }, handler);
      }

      #endregion

      #region Tools

      public void MountToolsInstaller(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.MountToolsInstaller,
                delegate { Server.SetToolsInstallerMounted(this, true); return null; }, handler);
      }

      public void UnmountToolsInstaller()
      {
         Server.SetToolsInstallerMounted(this, false);
      }

      /// <summary>Upgrades the tools of a running guest, as a task; the options go to the installer.</summary>
      public void UpgradeTools(string installerOptions, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.UpgradeTools,
                delegate { return Server.RunTask(this, "UpgradeTools", delegate { Server.UpgradeTools(this); return null; }); },
                handler);
      }

      #endregion

      #region Configuration

      /// <summary>Upgrades the machine's hardware to the version given, or the newest its host runs.</summary>
      public Task UpgradeVirtualHardware(string version)
      {
         return Server.RunTask(this, "UpgradeVirtualHardware", delegate { Server.UpgradeVirtualHardware(this, version); return null; });
      }

      /// <summary>Applies the spec's changes to the machine's configuration, as a task.</summary>
      public Task Reconfigure(Vm.ConfigSpec spec)
      {
         return Server.RunTask(this, "Reconfigure", delegate { Server.Reconfigure(this, spec); return null; });
      }

      public void Reconfigure(Vm.ConfigSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Reconfigure, delegate { return Reconfigure(spec); }, handler);
      }

      /// <summary>Removes the machine from the inventory, leaving its files: it must be powered off.</summary>
      public void Unregister(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Unregister,
                delegate { Server.UnregisterVm(this); return null; }, handler);
      }

      #endregion

      #region Snapshots

      /// <summary>Takes a snapshot below the current one, as a task; the task's result is the snapshot.</summary>
      public void CreateSnapshot(string name, string description, bool memory, bool quiesce,
                                 MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.CreateSnapshot,
                delegate
                {
                   return Server.RunTask(this, "CreateSnapshot",
                                         delegate { return Server.CreateSnapshot(this, name, description, memory); });
                },
                handler);
      }

      #endregion
   }
}

namespace Vmomi.Vm
{
   public partial class ConfigInfo
   {
      /// <summary>The hardware version, such as "vmx-04".</summary>
      public string Version { get; set; }
      public DefaultPowerOpInfo DefaultPowerOps { get; set; }
      public VirtualHardware Hardware { get; set; }
   }

   public partial class RuntimeInfo
   {
      public bool ToolsInstallerMounted { get; set; }
   }

   public partial class GuestInfo
   {
      public enum ToolsStatus { toolsNotInstalled, toolsNotRunning, toolsOld, toolsOk }

      /// <summary>The state of the guest's tools.</summary>
      public ToolsStatus ToolsStatus_ { get; set; }
   }

   /// <summary>The machine's virtual hardware: CPUs, memory in MB and devices.</summary>
   public partial class VirtualHardware : DataObject
   {
      public VirtualHardware() { Device = new Device.VirtualDeviceArray(); }
      public int NumCPU { get; set; }
      public int MemoryMB { get; set; }
      public Device.VirtualDeviceArray Device { get; set; }
   }

   /// <summary>
   /// How the power buttons act on the machine: "soft" asks the guest, "hard" acts at once,
   /// "preset" takes the default.
   /// </summary>
   public partial class DefaultPowerOpInfo : DataObject
   {
      public string PowerOffType { get; set; }
      public string SuspendType { get; set; }
      public string ResetType { get; set; }
      public string DefaultPowerOffType { get; set; }
      public string DefaultSuspendType { get; set; }
      public string DefaultResetType { get; set; }
   }

   /// <summary>What the machine supports.</summary>
   public partial class Capability : DataObject
   {
      public bool SnapshotOperationsSupported { get; set; }
      public bool MultipleSnapshotsSupported { get; set; }
      public bool MemorySnapshotsSupported { get; set; }
      public bool ToolsAutoUpdateSupported { get; set; }
   }

   /// <summary>The files of a machine: its configuration file "[datastore] dir/name.vmx".</summary>
   public partial class FileInfo : DataObject
   {
      public string VmPathName { get; set; }
   }

   /// <summary>The changes to make to a machine's configuration; unset members stay as they are.</summary>
   public partial class ConfigSpec : DataObject
   {
      public ConfigSpec() { DeviceChange = new Device.VirtualDeviceSpecArray(); }

      public string Name { get; set; }
      public string Version { get; set; }
      public string Annotation { get; set; }
      public string GuestId { get; set; }
      public int? NumCPUs { get; set; }
      public LongOptional MemoryMB { get; set; }
      public FileInfo Files { get; set; }
      public Device.VirtualDeviceSpecArray DeviceChange { get; set; }

      public static ConfigSpec NewInstance() { return new ConfigSpec(); }
   }

   /// <summary>A hardware version a compute resource can run, such as "vmx-04".</summary>
   public partial class ConfigOptionDescriptor : DataObject
   {
      public string Key { get; set; }
      public string Description { get; set; }
   }

   public partial class ConfigOptionDescriptorArray : DataArray<ConfigOptionDescriptor>
   {
   }

   /// <summary>A snapshot of a machine's state, which the machine can go back to.</summary>
   public partial class Snapshot : ManagedObject
   {
      public Snapshot(IManagedObjectHost host, string id) : base(host, "VirtualMachineSnapshot", id) { }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>Takes the machine back to this snapshot, as a task.</summary>
      public void Revert(MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("VirtualMachineSnapshot", "Revert"),
                delegate { return Server.RevertToSnapshot(this); }, handler);
      }
   }

   /// <summary>One snapshot in the tree: its name, when it was taken and the state it keeps.</summary>
   public partial class SnapshotTree : DataObject
   {
      public SnapshotTree() { ChildSnapshotList = new SnapshotTreeArray(); }

      public Snapshot Snapshot { get; set; }
      public VirtualMachine Vm { get; set; }
      public string Name { get; set; }
      public string Description { get; set; }
      public DateTime CreateTime { get; set; }
      public VirtualMachine.PowerState State { get; set; }
      public bool Quiesced { get; set; }
      public SnapshotTreeArray ChildSnapshotList { get; set; }
   }

   public partial class SnapshotTreeArray : DataArray<SnapshotTree>
   {
   }

   /// <summary>A machine's snapshots: the one it runs from and the trees of all of them.</summary>
   public partial class SnapshotInfo : DataObject
   {
      public SnapshotInfo() { RootSnapshotList = new SnapshotTreeArray(); }

      public Snapshot CurrentSnapshot { get; set; }
      public SnapshotTreeArray RootSnapshotList { get; set; }
   }
}

namespace Vmomi
{
   /// <summary>What the hosts of a compute resource can run.</summary>
   public partial class EnvironmentBrowser : ManagedObject
   {
      public EnvironmentBrowser(IManagedObjectHost host, string id) : base(host, "EnvironmentBrowser", id) { }

      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>The hardware versions the compute resource's hosts run.</summary>
      public Vm.ConfigOptionDescriptorArray QueryConfigOptionDescriptor()
      {
         return Server.QueryConfigOptionDescriptor(this);
      }
   }
}

namespace Vmomi.Fault
{
   /// <summary>The guest's tools are not running, so the guest can't be asked.</summary>
   public partial class ToolsUnavailable : MethodFault
   {
      public ToolsUnavailable(string message) : base(message) { }
   }

   /// <summary>A configuration the server can't apply; Property names what is wrong.</summary>
   public partial class InvalidVmConfig : MethodFault
   {
      public InvalidVmConfig(string message, string property) : base(message) { Property = property; }
      public string Property { get; private set; }
   }
}
