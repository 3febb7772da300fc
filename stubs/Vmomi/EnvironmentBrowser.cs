// Stand-in for the outside client framework's environment browser of the server API
// (Vmomi.EnvironmentBrowser) and the datastore browser of a host: what the hosts of a compute
// resource let a virtual machine have (the config option of a hardware version) and what they
// offer it (the config target: datastores, networks and the host devices a machine's devices
// may use), and the browser of the datastores they reach. Adds to VirtualMachine.Commands.cs.
// The server stand-in answers from its state and the <vmConfig> section of its data file
// (StandInServer.VmConfig.cs). Written from the callers (the new virtual machine wizard, the
// virtual machine properties editor); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class EnvironmentBrowser
   {
      /// <summary>
      /// What a machine of the hardware version given (null for the newest the hosts run) may
      /// have on the host given, or on any host of the compute resource when it is null.
      /// </summary>
      public Vm.ConfigOption QueryConfigOption(string key, HostSystem host)
      {
         return Server.QueryConfigOption(this, key, host);
      }

      /// <summary>
      /// What the host given offers a machine, or what the compute resource's hosts offer
      /// together when it is null.
      /// </summary>
      public Vm.ConfigTarget QueryConfigTarget(HostSystem host)
      {
         return Server.QueryConfigTarget(this, host);
      }

      /// <summary>The browser of the datastores the compute resource's hosts reach.</summary>
      public Host.DatastoreBrowser GetDatastoreBrowser()
      {
         return Server.DatastoreBrowserOf(this);
      }
   }

   public partial class HostSystem
   {
      /// <summary>The browser of the datastores the host reaches.</summary>
      public Host.DatastoreBrowser GetDatastoreBrowser()
      {
         return Server.DatastoreBrowserOf(this);
      }
   }
}
