// Stand-in for the outside client framework's server faults (namespace Vmomi.Fault) that the
// administration calls answer with: a name already taken, an item not found, a role still in
// use, an unknown user or group, a licence server that can't be reached, a failure of the system.
// Written from the callers; called members only.
using System;

namespace Vmomi.Fault
{
   public partial class AlreadyExists : MethodFault
   {
      public AlreadyExists(string message) : base(message) { }
   }

   public partial class NotFound : MethodFault
   {
      public NotFound(string message) : base(message) { }
   }

   public partial class RemoveFailed : MethodFault
   {
      public RemoveFailed(string message) : base(message) { }
   }

   public partial class UserNotFound : InvalidArgument
   {
      public UserNotFound(string message) : base(message) { }
   }

   public partial class LicenseServerUnavailable : MethodFault
   {
      public LicenseServerUnavailable(string message) : base(message) { }
   }

   public partial class SystemError : MethodFault
   {
      public SystemError(string message) : base(message) { }
   }
}
