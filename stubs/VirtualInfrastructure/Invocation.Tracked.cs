// Stand-in for the outside client framework's handle on an asynchronous call
// (VirtualInfrastructure.MethodInvocation): some calls return the invocation at once, and the
// caller compares it with the one its handler later receives, reads its result once it is done,
// or silences its notification. Written from the callers; called members only.
using System;

namespace VirtualInfrastructure
{
   public partial class Invocation
   {
      /// <summary>Records the error of a call that completed after the handle was handed out.</summary>
      internal void CompleteError(Exception error)
      {
         Error = error;
      }
   }

   public partial class MethodInvocation
   {
      private bool mReturnNotificationEnabled = true;

      /// <summary>When false, the call's handler is not told when the call completes.</summary>
      public bool ReturnNotificationEnabled
      {
         get { return mReturnNotificationEnabled; }
         set { mReturnNotificationEnabled = value; }
      }

      internal void Complete(object returnValue, Exception error)
      {
         ReturnValue = returnValue;
         CompleteError(error);
      }
   }

   public partial class ManagedObject
   {
      /// <summary>
      /// Runs a call like Invoke, but returns its handle at once; the same handle, filled with the
      /// result, is handed to the handler when the call completes.
      /// </summary>
      protected MethodInvocation InvokeTracked(MethodName method, Func<object> call, MethodInvocationReturnHandler handler)
      {
         MethodInvocation tracked = new MethodInvocation(this, method, null, null);
         Host.Invoke(this, method, call, delegate(MethodInvocation done)
         {
            tracked.Complete(done.ReturnValue, done.Error);
            if (handler != null && tracked.ReturnNotificationEnabled)
            {
               handler(tracked);
            }
         });
         return tracked;
      }
   }
}
