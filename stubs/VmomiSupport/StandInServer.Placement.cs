// The server stand-in's placement of a new virtual machine in a cluster (see
// StandInServer.Commands.cs, CreateVm): with no host named, the machine goes to the first
// connected host of the compute resource that reaches the datastore of its files and every
// network its cards name.
using System.Linq;
using Vmomi;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The first connected host of the pool's compute resource that reaches the spec's datastore and networks, else the first connected host.</summary>
      private HostSystem HostForConfig(ResourcePool pool, Vmomi.Vm.ConfigSpec config)
      {
         HostSystem[] up = pool.GetOwner().GetHost().Where(HostIsUp).ToArray();
         string path = config.Files == null ? null : config.Files.VmPathName;
         string dsName = path != null && path.StartsWith("[") && path.IndexOf(']') > 0 ? path.Substring(1, path.IndexOf(']') - 1) : null;
         string[] nets = config.DeviceChange == null ? new string[0] : config.DeviceChange
            .Where(s => s != null && s.Device != null)
            .Select(s => s.Device.Backing as VirtualEthernetCard.NetworkBackingInfo)
            .Where(b => b != null)
            .Select(b => b.Network != null ? b.Network.GetName() : b.DeviceName).ToArray();
         HostSystem fit = up.FirstOrDefault(h =>
            (dsName == null || h.GetDatastore().Any(d => d.GetName() == dsName)) &&
            nets.All(n => h.GetNetwork().Any(x => x.GetName() == n)));
         return fit ?? up.FirstOrDefault();
      }
   }
}
