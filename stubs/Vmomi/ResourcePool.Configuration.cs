// Stand-in for the outside client framework's resource pool calls of the server API (namespace
// Vmomi): a pool's reconfiguration, and the resource allocation of the pools and machines below a
// pool (the asynchronous calls and the creation of pools are in Folder.Commands.cs). The work
// is done by the server stand-in (StandInServer.Summaries.cs). Written from the callers; called
// members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ResourcePool
   {
      /// <summary>Renames the pool (a null name keeps it) and changes its allocation.</summary>
      public void UpdateConfig(string name, ResourceConfigSpec spec)
      {
         Server.UpdatePoolConfig(this, name, spec);
      }

      /// <summary>Changes the allocation of child pools and machines of this pool.</summary>
      public void UpdateChildResourceConfiguration(ResourceConfigSpecArray specs)
      {
         foreach (ResourceConfigSpec spec in specs)
         {
            if (spec.Entity is ResourcePool)
            {
               Server.UpdatePoolConfig((ResourcePool)spec.Entity, null, spec);
            }
            else if (spec.Entity is VirtualMachine)
            {
               Server.UpdateVmResourceConfig((VirtualMachine)spec.Entity, spec);
            }
         }
      }
   }
}
