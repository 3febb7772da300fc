// Stand-in for the outside client framework's session types of the server API
// (Vmomi.SessionManager's session list and message of the day, Vmomi.UserSession's activity
// time). The server stand-in keeps the sessions and the message (StandInServer.Administration.cs):
// a terminated session leaves the sessionList as a member change, the message is a property.
// Written from the callers; called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class UserSession
   {
      public DateTime LastActiveTime { get; set; }
   }

   public partial class UserSessionArray : DataArray<UserSession>
   {
   }

   public partial class SessionManager
   {
      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>The message of the day shown to users at login.</summary>
      public string GetMessage() { return (string)GetProperty("message") ?? ""; }

      public void UpdateMessage(string message)
      {
         Server.UpdateMessage(message);
      }

      /// <summary>Ends the sessions with the given keys; the caller's own session can't be ended.</summary>
      public void Terminate(StringArray sessionId)
      {
         Server.TerminateSessions(sessionId);
      }
   }
}
