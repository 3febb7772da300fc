/*
 * Wraps a BackgroundWorker that runs LoginMain.Process off the UI thread and turns its progress
 * and completion events into login-specific events. LoginAsync passes the LoginSpec as the worker
 * argument. CancelAsync sets the pending flag that Process checks between steps. On completion, a
 * status is derived from the worker result in a fixed order: failed, then cancelled, then
 * successful.
 */
using System;
using System.ComponentModel;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using System.Runtime.CompilerServices;
using VpxClient.Common;
using VpxClientCommon;
using VpxClientCommon.Localization;

namespace VpxClient.Startup
{
   public class LoginWorker : IDisposable
   {
      private BackgroundWorker _worker;

      private LoginMain _main;

      public LoginWorker(LoginMain main)
      {
         _main = main;
         // The worker is created and wired once. LoginAsync must not be called again while a login
         // is still running.
         _worker = new BackgroundWorker();
         _worker.WorkerReportsProgress = true;
         _worker.WorkerSupportsCancellation = true;
         _worker.ProgressChanged +=
            new ProgressChangedEventHandler(Worker_ProgressChanged);
         _worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
         _worker.RunWorkerCompleted +=
           new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
      }

      #region Private fields
      private LoginProgressChangedEventHandler _progressChanged;
      private LoginCompletedEventHandler _runWorkerCompleted;
      #endregion

      #region Public Events

      public event LoginProgressChangedEventHandler ProgressChanged
      {
         // Synchronized locks on this instance, so subscribers added and removed at the same time
         // from different threads are not lost.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            _progressChanged += value;
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            _progressChanged -= value;
         }
      }

      public event LoginCompletedEventHandler RunWorkerCompleted
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            _runWorkerCompleted += value;
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            _runWorkerCompleted -= value;
         }
      }

      #endregion

      public void LoginAsync(LoginSpec loginSpec)
      {
         _worker.RunWorkerAsync(loginSpec);
      }

      public void CancelAsync()
      {
         _worker.CancelAsync();
      }

      private void Worker_DoWork(object sender, DoWorkEventArgs e)
      {
         try
         {
            I18N.ReInit();
            // Process receives the same worker so it can report progress and check for
            // cancellation.
            _main.Process(_worker, e);
         }
         catch (VirtualInfrastructure.Exceptions.SSLSecurityException)
         {
         }
      }

      private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         if (_progressChanged != null)
         {
            LoginProgressChangedEventArgsImpl eargs = new LoginProgressChangedEventArgsImpl();
            // The cast relies on Process reporting only strings as user state.
            eargs.ProgressText = (string)e.UserState;
            _progressChanged(this, eargs);
         }
      }

      private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         LoginCompletedEventArgsImpl eargs = new LoginCompletedEventArgsImpl();

         eargs.Error = e.Error;
         // Error is checked before Cancelled, so any exception is reported as Failed.
         if (e.Error != null)
         {
            eargs.CompletionStatus = LoginCompletionStatus.Failed;
         }
         else if (e.Cancelled)
         {
            eargs.CompletionStatus = LoginCompletionStatus.Cancelled;
         }
         else
         {
            eargs.CompletionStatus = LoginCompletionStatus.Successful;
         }

         if (_runWorkerCompleted != null) _runWorkerCompleted(this, eargs);
      }

      #region IDisposable Members

      public void Dispose()
      {
         _worker.Dispose();
      }

      #endregion
   }
}
