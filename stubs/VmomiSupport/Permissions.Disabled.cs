// Stand-in for the server's disabled methods (part of PermissionsManager, see Permissions.cs):
// the methods an entity refuses in the state it is in, worked out from that state as the server
// does. A powered-off machine cannot be powered off, suspended, reset or shut down; a running
// one or a template cannot be powered on, nor a template snapshotted; a host in maintenance
// mode cannot enter it, one out of it cannot leave it.
using VirtualInfrastructure;
using Methods = VmomiSupport.MetaTypes.Vmomi;

namespace VmomiSupport
{
   public partial class PermissionsManager
   {
      private static MethodNameISet DisabledByState(ManagedObject entity)
      {
         MethodNameISet disabled = new MethodNameISet();
         Vmomi.VirtualMachine vm = entity as Vmomi.VirtualMachine;
         Vmomi.Vm.RuntimeInfo vmRuntime = vm == null ? null : vm.GetRuntime();
         if (vmRuntime != null)
         {
            switch (vmRuntime.PowerState)
            {
               case Vmomi.VirtualMachine.PowerState.poweredOn:
                  disabled.Add(Methods.VirtualMachine.PowerOn);
                  break;
               case Vmomi.VirtualMachine.PowerState.poweredOff:
                  // A template (always powered off) is not powered on either, and has no snapshots.
                  if (vm.GetConfig() != null && vm.GetConfig().Template)
                  {
                     disabled.Add(Methods.VirtualMachine.PowerOn);
                     disabled.Add(Methods.VirtualMachine.CreateSnapshot);
                     disabled.Add(Methods.VirtualMachine.RevertToCurrentSnapshot);
                  }
                  disabled.Add(Methods.VirtualMachine.PowerOff);
                  disabled.Add(Methods.VirtualMachine.Suspend);
                  disabled.Add(Methods.VirtualMachine.Reset);
                  disabled.Add(Methods.VirtualMachine.ShutdownGuest);
                  disabled.Add(Methods.VirtualMachine.RebootGuest);
                  break;
               case Vmomi.VirtualMachine.PowerState.suspended:
                  disabled.Add(Methods.VirtualMachine.Suspend);
                  disabled.Add(Methods.VirtualMachine.Reset);
                  disabled.Add(Methods.VirtualMachine.ShutdownGuest);
                  disabled.Add(Methods.VirtualMachine.RebootGuest);
                  break;
            }
         }
         Vmomi.HostSystem host = entity as Vmomi.HostSystem;
         Vmomi.Host.RuntimeInfo hostRuntime = host == null ? null : host.GetRuntime();
         if (hostRuntime != null)
         {
            disabled.Add(hostRuntime.InMaintenanceMode ? Methods.HostSystem.EnterMaintenanceMode
                                                       : Methods.HostSystem.ExitMaintenanceMode);
         }
         return disabled;
      }
   }
}
