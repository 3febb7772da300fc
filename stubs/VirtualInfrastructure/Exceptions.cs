// Stand-in for the outside client framework's exception types (VirtualInfrastructure.Exceptions).
// Written from their callers; called members only.
using System;

namespace VirtualInfrastructure.Exceptions
{
   public partial class VIException : Exception
   {
      public VIException(string message) : base(message) { }
      public VIException(string message, Exception inner) : base(message, inner) { }

      /// <summary>Returns the error as it is when it is a VIException, else wrapped in one.</summary>
      public static VIException Encase(Exception error)
      {
         VIException vi = error as VIException;
         return vi ?? new InternalError(error.Message, error);
      }
   }

   /// <summary>An error that is not shown to the user.</summary>
   public partial class SilentException : VIException
   {
      public SilentException(string message) : base(message) { }
   }

   public partial class InternalError : VIException
   {
      public InternalError(string message) : base(message) { }
      public InternalError(string message, Exception inner) : base(message, inner) { }
   }

   public partial class RequestTimedOut : VIException
   {
      public RequestTimedOut(string message) : base(message) { }
   }

   /// <summary>A failure to reach the server, or a fault the server answered a call with.</summary>
   public partial class ConnectionError : VIException
   {
      public ConnectionError(string message) : base(message) { }
      public ConnectionError(string message, Exception fault) : base(message, fault) { }
   }

   public partial class SSLSecurityException : ConnectionError
   {
      public SSLSecurityException(string message) : base(message) { }
   }

   /// <summary>A login the server refused.</summary>
   public partial class LoginError : VIException
   {
      public LoginError(string message, Exception inner) : base(message, inner) { }

      /// <summary>
      /// A connection error whose fault is a refused login becomes a LoginError with the fault's
      /// message; any other connection error maps to null.
      /// </summary>
      public static LoginError ToLoginError(ConnectionError error)
      {
         if (error != null && error.InnerException is ILoginFault)
         {
            return new LoginError(error.InnerException.Message, error);
         }
         return null;
      }
   }

   /// <summary>Marks a server fault that means the login was refused.</summary>
   public interface ILoginFault
   {
   }
}
