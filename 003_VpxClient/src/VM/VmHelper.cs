using System;
using System.Net;
using System.Net.NetworkInformation;

namespace VpxClient
{
   /// <summary>
   /// Questions about a virtual machine that the client answers from its own side.
   /// </summary>
   public class VmHelper
   {
      #region Public methods

      /// <summary>
      /// Whether this client runs inside the virtual machine: one of the machine's network cards
      /// has the MAC address of a network interface of this computer, or the guest reports an
      /// address of this computer. The console of such a machine would show the client itself.
      /// </summary>
      /// <param name="service">The service the machine belongs to.</param>
      /// <param name="vm">The virtual machine.</param>
      public static bool IsVIClientVM(VmomiSupport.Service service, Vmomi.VirtualMachine vm)
      {
         if (service == null || vm == null)
         {
            return false;
         }

         NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config != null && config.Hardware != null && config.Hardware.Device != null)
         {
            foreach (Vmomi.Vm.Device.VirtualDevice device in config.Hardware.Device)
            {
               Vmomi.Vm.Device.VirtualEthernetCard card = device as Vmomi.Vm.Device.VirtualEthernetCard;
               if (card != null && !String.IsNullOrEmpty(card.MacAddress) && HasMacAddress(interfaces, card.MacAddress))
               {
                  return true;
               }
            }
         }

         Vmomi.Vm.GuestInfo guest = vm.GetGuest();
         IPAddress guestAddress;
         if (guest != null && guest.IpAddress != null && IPAddress.TryParse(guest.IpAddress, out guestAddress)
             && !IPAddress.IsLoopback(guestAddress))
         {
            foreach (NetworkInterface ni in interfaces)
            {
               foreach (UnicastIPAddressInformation address in ni.GetIPProperties().UnicastAddresses)
               {
                  if (guestAddress.Equals(address.Address))
                  {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Whether one of the interfaces has the MAC address, given as the server writes it
      /// ("00:50:56:01:02:03").
      /// </summary>
      private static bool HasMacAddress(NetworkInterface[] interfaces, string macAddress)
      {
         string wanted = macAddress.Replace(":", "").Replace("-", "").ToUpperInvariant();
         foreach (NetworkInterface ni in interfaces)
         {
            if (ni.GetPhysicalAddress().ToString().ToUpperInvariant() == wanted)
            {
               return true;
            }
         }
         return false;
      }

      #endregion
   }
}
