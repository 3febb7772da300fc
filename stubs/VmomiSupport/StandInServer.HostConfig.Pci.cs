// The server stand-in's PCI devices of a host's physical NICs (see StandInServer.HostConfig.cs):
// every PCI address a physical NIC names is a PCI device of the host's hardware. Where the host's
// <hardware> data lists none at that address (a host whose adapters come from its attributes),
// the NIC's controller is added to the hardware, so the adapters group under their device name.
using System.Collections.Generic;
using System.Linq;
using Vmomi;
using Vmomi.Host;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>Adds to the host's hardware a PCI device at each NIC's address that it lacks.</summary>
      private static void AddNicPciDevices(HostSystem host, IEnumerable<PhysicalNic> pnics)
      {
         HardwareInfo hardware = (HardwareInfo)host.GetHardware().ValueClone();
         foreach (PhysicalNic pnic in pnics)
         {
            if (pnic.Pci != null && !hardware.PciDevice.Cast<PciDevice>().Any(d => d.Id == pnic.Pci))
            {
               PciDevice pci = new PciDevice();
               pci.Id = pnic.Pci;
               pci.VendorName = "Example Networks";
               pci.DeviceName = "Gigabit Ethernet Controller";
               hardware.PciDevice.Append(pci);
            }
         }
         host.SetProperty("hardware", hardware);
      }
   }
}
