// Stand-in for the outside client framework's faults of connecting to a host (Vmomi.Fault),
// written from their callers (the add-host wizard's connection page and the storage details):
// a certificate the client has not accepted yet, and the object a "not found" fault is about.
// Called members only.
using VirtualInfrastructure;

namespace Vmomi.Fault
{
   /// <summary>
   /// The host's certificate could not be verified: its thumbprint, and whether it is
   /// self-signed (then the user may accept it and connect again with the thumbprint).
   /// </summary>
   public partial class SSLVerifyFault : MethodFault
   {
      public SSLVerifyFault(string message) : base(message) { }

      public bool SelfSigned { get; set; }
      public string Thumbprint { get; set; }
   }

   public partial class ManagedObjectNotFound
   {
      /// <summary>The object that is no longer known to the server.</summary>
      public ManagedObject Obj { get; set; }
   }
}
