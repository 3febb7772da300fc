using System;
using System.Collections;

using VirtualInfrastructure.Utils;

namespace VpxClient.Cluster.ClusterProperties.DAS
{
   /// <summary>
   /// The HA settings of each machine of the cluster: its restart priority and isolation
   /// response, each a server enum name, or null while the machine uses the cluster's setting.
   /// BuildReconfigureSpec turns the changes into the per-machine overrides of the cluster's
   /// configuration.
   /// </summary>
   internal class IVmAvailabilityEditorImpl : IVmAvailabilityEditor
   {
      #region Settings of one machine

      private class VmAvailability
      {
         public Vmomi.VirtualMachine Vm;
         public string Name;
         public string HostName;
         public bool HadOverride;
         public string InitialPriority;
         public string InitialIsolation;
         public string Priority;
         public string Isolation;
      }

      #endregion

      private ArrayList mMachines = new ArrayList();

      /// <summary>The cluster-level value of restart priority: the machine has no priority of its own.</summary>
      private static readonly string ClusterPriority =
         TypeOps.ServerGivenEnumName(Vmomi.Cluster.DasVmSettings.RestartPriority.clusterRestartPriority);

      /// <summary>The cluster-level value of isolation response.</summary>
      private static readonly string ClusterIsolation =
         TypeOps.ServerGivenEnumName(Vmomi.Cluster.DasVmSettings.IsolationResponse.clusterIsolationResponse);

      /// <summary>Loads the machines, each with its own settings where it has an override.</summary>
      public void Initialize(Vmomi.VirtualMachineArray vms, Vmomi.Cluster.DasVmConfigInfoArray configs)
      {
         mMachines.Clear();
         Hashtable seen = new Hashtable();
         foreach (Vmomi.VirtualMachine vm in vms)
         {
            if (vm == null || seen.ContainsKey(vm))
            {
               continue;
            }
            seen.Add(vm, null);
            VmAvailability machine = new VmAvailability();
            machine.Vm = vm;
            machine.Name = Common.Globals.Vmomi.Service.Inventory.GetName(vm);
            Vmomi.HostSystem host = vm.GetRuntime() == null ? null : vm.GetRuntime().Host;
            machine.HostName = host == null ? String.Empty : Common.Globals.Vmomi.Service.Inventory.GetName(host);
            if (configs != null)
            {
               foreach (Vmomi.Cluster.DasVmConfigInfo config in configs)
               {
                  if (config.Key == vm && config.DasSettings != null)
                  {
                     machine.HadOverride = true;
                     machine.InitialPriority = Own(config.DasSettings.RestartPriority_, ClusterPriority);
                     machine.InitialIsolation = Own(config.DasSettings.IsolationResponse_, ClusterIsolation);
                     break;
                  }
               }
            }
            machine.Priority = machine.InitialPriority;
            machine.Isolation = machine.InitialIsolation;
            mMachines.Add(machine);
         }
      }

      /// <summary>A value of the machine's own, or null for the cluster's.</summary>
      private static string Own(string value, string clusterValue)
      {
         return String.IsNullOrEmpty(value) || value == clusterValue ? null : value;
      }

      private VmAvailability Machine(int index)
      {
         return (VmAvailability)mMachines[index];
      }

      #region IVmAvailabilityEditor Members

      public int Count
      {
         get { return mMachines.Count; }
      }

      public string GetMachineName(int index)
      {
         return Machine(index).Name;
      }

      public string GetHostName(int index)
      {
         return Machine(index).HostName;
      }

      public string GetRestartPriority(int index)
      {
         return Machine(index).Priority;
      }

      public void SetRestartPriority(int index, string priority)
      {
         Machine(index).Priority = Own(priority, ClusterPriority);
      }

      public string GetIsolationResponse(int index)
      {
         return Machine(index).Isolation;
      }

      public void SetIsolationResponse(int index, string shutdown)
      {
         Machine(index).Isolation = Own(shutdown, ClusterIsolation);
      }

      #endregion

      /// <summary>
      /// The changes of the machines' settings: a machine back at the cluster's settings loses
      /// its override, one that had none gets one, and a changed override is edited.
      /// </summary>
      public Vmomi.Cluster.DasVmConfigSpecArray BuildReconfigureSpec(bool incremental)
      {
         Vmomi.Cluster.DasVmConfigSpecArray specs = new Vmomi.Cluster.DasVmConfigSpecArray();
         foreach (VmAvailability machine in mMachines)
         {
            bool changed = machine.Priority != machine.InitialPriority || machine.Isolation != machine.InitialIsolation;
            if (incremental && !changed)
            {
               continue;
            }
            bool ownSettings = machine.Priority != null || machine.Isolation != null;
            Vmomi.Cluster.DasVmConfigSpec spec = new Vmomi.Cluster.DasVmConfigSpec();
            if (!ownSettings)
            {
               if (!machine.HadOverride)
               {
                  continue;
               }
               spec.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.remove;
               spec.RemoveKey = machine.Vm;
            }
            else
            {
               spec.Operation_ = machine.HadOverride
                  ? Vmomi.Option.ArrayUpdateSpec.Operation.edit : Vmomi.Option.ArrayUpdateSpec.Operation.add;
               spec.Info = new Vmomi.Cluster.DasVmConfigInfo();
               spec.Info.Key = machine.Vm;
               spec.Info.DasSettings = new Vmomi.Cluster.DasVmSettings();
               spec.Info.DasSettings.RestartPriority_ = machine.Priority ?? ClusterPriority;
               spec.Info.DasSettings.IsolationResponse_ = machine.Isolation ?? ClusterIsolation;
            }
            specs.Append(spec);
         }
         return specs;
      }
   }
}
