/*
 * Carries the outcome of a login attempt, which is a completion status plus any exception.
 * LoginWorker fills both from the background worker's result and then raises its completion event.
 */
using System;

namespace VpxClient.Startup
{
   public class LoginCompletedEventArgsImpl : LoginCompletedEventArgs
   {
      #region Fields
      private LoginCompletionStatus _status;
      private Exception _error;
      #endregion

      public LoginCompletedEventArgsImpl()
      {   
      }

      #region Public properties
      public LoginCompletionStatus CompletionStatus
      {
         get
         {
            return _status;
         }

         set
         {
            _status = value;
         }
      }

      public Exception Error
      {
         get
         {
            return _error;
         }

         set
         {
            _error = value;
         }
      }
      #endregion
   }

}
