// Stand-in for the outside client framework's compute resource configuration of the server API
// (Vmomi.ComputeResource: the configuration every compute resource has, the cluster's being
// its extension, and its change), written from the callers (the host configuration's swap file
// location page and its dialog). The server stand-in keeps it in the compute resource's
// "configurationEx" property (VmomiSupport/StandInServer.HostConfig.Services.cs). Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ComputeResource
   {
      /// <summary>The configuration of a compute resource: where its machines keep their swap files.</summary>
      public partial class ConfigInfo : DataObject
      {
         /// <summary>The server name of a Vm.ConfigInfo.SwapPlacementType ("vmDirectory", "hostLocal").</summary>
         public string VmSwapPlacement { get; set; }
      }

      /// <summary>A change to a compute resource's configuration; unset settings stay.</summary>
      public partial class ConfigSpec : DataObject
      {
         public string VmSwapPlacement { get; set; }
      }

      /// <summary>Changes the configuration, as a task (modify: the spec changes what it sets only).</summary>
      public Task ReconfigureEx(ConfigSpec spec, bool modify)
      {
         return Server.RunTask(this, "ReconfigureComputeResource",
                               delegate { Server.ReconfigureComputeResource(this, spec, modify); return null; });
      }
   }
}
