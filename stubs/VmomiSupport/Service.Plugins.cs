// Stand-in for the outside client framework's connection, as the plug-in manager hands it to
// plug-ins: the session cookie a plug-in sends to reach the server in the same session. Written
// from the callers; called members only.
using System.Net;

namespace VmomiSupport
{
   public partial class BaseService
   {
      /// <summary>The cookie of the logged-in session, for the server's host; null before login.</summary>
      public Cookie SessionCookie
      {
         get
         {
            return CurrentSession == null ? null
               : new Cookie("soap_session", CurrentSession.Key, "/", ConnectionInfo.Url.Host);
         }
      }
   }
}
