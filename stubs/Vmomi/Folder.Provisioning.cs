// Stand-in for the outside client framework's registering of a virtual machine from its
// configuration file (Vmomi.Folder.RegisterVm), a task the server stand-in records and runs on its
// state (StandInServer.Provisioning.cs). Written from the callers (the register wizard of the
// datastore browser); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class Folder
   {
      /// <summary>
      /// Registers the machine whose configuration file is at the datastore path into this folder,
      /// as a task whose result is the machine.
      /// </summary>
      public Task RegisterVm(string path, string name, bool asTemplate, ResourcePool pool, HostSystem host)
      {
         return Server.RunTask(this, "RegisterVm",
                               delegate { return Server.RegisterVm(this, path, name, asTemplate, pool, host); });
      }
   }
}
