// Stand-in for the outside client framework's console ticket of a virtual machine
// (Vmomi.VirtualMachine.MksTicket): the certificate thumbprint the console callers pass on.
// Called members only.

namespace Vmomi
{
   public partial class VirtualMachine
   {
      public partial class MksTicket
      {
         public string SslThumbprint { get; set; }
      }
   }
}
