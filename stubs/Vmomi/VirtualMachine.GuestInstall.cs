// Stand-in for the outside client framework's power and tools calls of a virtual machine that
// return their task at once (Vmomi.VirtualMachine.PowerOn, PowerOff, Reset, MountToolsInstaller
// without a handler): each is the same recorded task of the server stand-in as the call with a
// handler. Written from the callers (the guest operating system install wizard); called members
// only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      /// <summary>Powers the machine on, as a task.</summary>
      public Task PowerOn(HostSystem host)
      {
         return Server.RunTask(this, "PowerOn", delegate
         {
            Server.PowerOnVm(this, host);
            return null;
         });
      }

      /// <summary>Powers the machine off, as a task.</summary>
      public Task PowerOff()
      {
         return Server.RunTask(this, "PowerOff", delegate
         {
            Server.SetPowerState(this, PowerState.poweredOn, PowerState.poweredOff);
            return null;
         });
      }

      /// <summary>Resets a running machine, as a task.</summary>
      public Task Reset()
      {
         return Server.RunTask(this, "Reset", delegate
         {
            Server.SetPowerState(this, PowerState.poweredOn, PowerState.poweredOn);
            return null;
         });
      }

      /// <summary>Mounts the tools installer in the machine's CD/DVD drive: it must be running.</summary>
      public void MountToolsInstaller()
      {
         Server.SetToolsInstallerMounted(this, true);
      }
   }
}
