// Stand-in for the outside client framework's request notices (VirtualInfrastructure.Events.
// ServerRequest): each call to the server is announced when it begins and when it ends, for the
// client's request log. Written from the callers; called members only.
using System;

namespace VirtualInfrastructure.Events
{
   public static partial class ServerRequest
   {
      public enum Activity { Begin, End }

      /// <summary>
      /// A begin or end notice. The id is the begin's timestamp, which the end repeats; the
      /// description is "method|stack trace of the caller".
      /// </summary>
      public partial class Request
      {
         public DateTime id;
         public DateTime timestamp;
         public Activity activity;
         public string description;
      }

      public delegate void NotificationHandler(Request r);

      public static event NotificationHandler Handlers;

      /// <summary>Announces the beginning of a call; the returned notice is handed to End.</summary>
      internal static Request Begin(string method)
      {
         Request r = new Request();
         r.id = r.timestamp = DateTime.Now;
         r.activity = Activity.Begin;
         r.description = method + "|" + Environment.StackTrace;
         Raise(r);
         return r;
      }

      internal static void End(Request begin)
      {
         Request r = new Request();
         r.id = begin.id;
         r.timestamp = DateTime.Now;
         r.activity = Activity.End;
         r.description = begin.description;
         Raise(r);
      }

      private static void Raise(Request r)
      {
         NotificationHandler handlers = Handlers;
         if (handlers != null)
         {
            handlers(r);
         }
      }
   }
}
