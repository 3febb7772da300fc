/*
 * Runs the blocking login sequence on a BackgroundWorker thread: it connects to the server,
 * initializes Vmomi, then creates and shows the main form on the UI thread. Service events and
 * callbacks that run on other threads store their error in _serviceError. HandleServiceError,
 * called after each step, rethrows that error on the worker thread. Between steps the worker's
 * cancellation flag is checked. e.Cancel stays true unless every step finishes, so any early
 * return ends as a cancellation. The object must be constructed on a thread with a
 * SynchronizationContext, because the form is posted back through it.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;

using log = VirtualInfrastructure.Utils.Log;
using LoginError = VirtualInfrastructure.Exceptions.LoginError;
using ConnectionError = VirtualInfrastructure.Exceptions.ConnectionError;
using InternalError = VirtualInfrastructure.Exceptions.InternalError;
using RequestTimedOut = VirtualInfrastructure.Exceptions.RequestTimedOut;
using VIException = VirtualInfrastructure.Exceptions.VIException;
using EmptyInventoryException = VmomiSupport.EmptyInventoryException;

namespace VpxClient.Startup
{
   // LoginMain contains all the processing code that is run
   // on the background worker thread. It initializes the server connection,
   // loads Vmomi into the client framework and loads the main window.
   public class LoginMain
   {
      #region Private fields
      /// <summary>
      /// Captured when the object is constructed. DoLoadMainForm uses it to run form creation on
      /// that thread.
      /// </summary>
      SynchronizationContext _syncContext;
      VcService _service;
      /// <summary>
      /// Shared between threads and never cleared, so once it is set, every later
      /// HandleServiceError call throws it.
      /// </summary>
      Exception _serviceError;
      FormLoader _createMainForm;

      bool _profilerOn;
      /// <summary>
      /// Set by the Vmomi initialize callback. EndInitializeVmomi waits on it.
      /// </summary>
      ManualResetEvent _vmomiInitializeDone = new ManualResetEvent(false);
      Profiler _profiler = new Profiler("Login");
      #endregion

      public LoginMain(VcService service)
      {
         _syncContext = SynchronizationContext.Current;
         // Current is null on a thread with no installed context, such as a pool thread. Throwing
         // here prevents DoLoadMainForm from later having nothing to post to.
         if (_syncContext == null)
         {
            throw new System.InvalidOperationException(
               "Login Main must be constructed on a windows thread");
         }
         _service = service;
      }

      #region Service events
      private void Service_UnhandledCallbackError(ErrorArgs args)
      {
         log.Trace("Error during login", args.Error);
      }

      private void Service_InternalError(ErrorArgs args)
      {
         // An EmptyInventoryException is the only internal error that aborts login. Other internal
         // errors are only logged.
         if (args.Error is EmptyInventoryException)
         {
            _serviceError = args.Error;
         }
         else
         {
            log.Trace("Internal Error during login", args.Error);
         }
      }

      private void Service_SessionInvalid(ErrorArgs args)
      {
         _serviceError = args.Error;
      }

      private void Service_ConnectionLost(ErrorArgs args)
      {
         _serviceError = args.Error;
      }
      #endregion

      #region Public properties
      public bool ProfilerOn
      {
         get
         {
            return _profilerOn;
         }

         set
         {
            _profilerOn = value;
         }
      }
      public delegate Form FormLoader();
      public FormLoader CreateMainForm
      {
         get
         {
            return _createMainForm;
         }

         set
         {
            _createMainForm = value;
         }
      }
      #endregion

      // Process - this is the blocking implementation of login.  Its purpose is to
      // carry out the separate steps of logging into the server, but with
      // frequent callbacks to send progress updates back to the UI thread
      // and to check for cancellation requests.
      public void Process(BackgroundWorker worker, DoWorkEventArgs e)
      {
         // Wire up to events from the service.  Some of these are used to pass
         // error information back to this thread from another thread.
         _service.ConnectionLost += Service_ConnectionLost;
         _service.SessionInvalid += Service_SessionInvalid;
         _service.UnhandledCallbackError += Service_UnhandledCallbackError;
         _service.InternalError += Service_InternalError;

         try
         {
            // Set before any work so that each cancellation return, and each exception, leaves the
            // result marked as cancelled. It is cleared only after the last step.
            e.Cancel = true;
            if (!(e.Argument is LoginSpec))
            {
               throw new InternalError("DoWorkEventArgs.Argument was not a LoginSpec");
            }
            LoginSpec loginSpec = (LoginSpec)e.Argument;

            worker.ReportProgress(0, StartupStrings.STATUS_CONNECTING);

            // Connect to the server (this step does not involve
            // setting up the inventory).
            if (ProfilerOn)
            {
               log.Trace("Starting connection to server", "Login", log.TraceType.ProfilingEnabled);
               _profiler.StartTiming();
            }

            // SetupConnection logs and ignores its own failures, so login goes on with the current
            // AuthDPort.
            SetupConnection(loginSpec);
            ConnectToServer(loginSpec);
            HandleServiceError();

            // Check for cancellation
            if (worker.CancellationPending)
            {
               return;
            }

            log.Trace("VI Client session ID: " + _service.CurrentSession.Key, log.TraceType.QuickInfoEnabled);

            // Fetch metadata and initialize Vmomi (client framework)
            worker.ReportProgress(0, StartupStrings.STATUS_LOADING_INV);
            // The callback passed in records any error and signals _vmomiInitializeDone. The wait
            // happens later, in EndInitializeVmomi.
            this.BeginInitializeVmomi();

            if (ProfilerOn)
            {
               log.Trace("VMomi initialized", "Login", log.TraceType.ProfilingEnabled);
            }
            HandleServiceError();

            // Check for cancellation
            if (worker.CancellationPending)
            {
               return;
            }
            // Blocks until the initialize callback fires or Globals.Vmomi.INIT_TIMEOUT passes. A
            // timeout throws RequestTimedOut.
            this.EndInitializeVmomi();

            if (ProfilerOn)
            {
               _profiler.StopTiming();
            }
            // Catches an error that the initialize callback stored while this thread was waiting.
            HandleServiceError();

            // Check for cancellation
            if (worker.CancellationPending)
            {
               return;
            }

            worker.ReportProgress(0, StartupStrings.STATUS_LOADING_MAIN_FORM);
            DoLoadMainForm(worker);
            HandleServiceError();

            // Check for cancellation
            if (worker.CancellationPending)
            {
               return;
            }

            e.Cancel = false;
            e.Result = LoginCompletionStatus.Successful;
         }
         catch (ConnectionError ce)
         {
            // ToLoginError returns null when it cannot convert the error. In that case the
            // original ConnectionError is rethrown with its stack trace kept.
            LoginError loginError = LoginError.ToLoginError(ce);
            if (loginError != null)
            {
               throw loginError;
            }
            else
            {
               throw;
            }
         }
         finally
         {
            // Detached in every case, so later service errors no longer land in this instance's
            // _serviceError.
            _service.ConnectionLost -= Service_ConnectionLost;
            _service.SessionInvalid -= Service_SessionInvalid;
            _service.UnhandledCallbackError -= Service_UnhandledCallbackError;
            _service.InternalError -= Service_InternalError;
         }
      }

      private void DoLoadMainForm(BackgroundWorker worker)
      {
         // Set either by the form's Load event or by the catch block below, so the wait ends
         // whether creation succeeds or fails.
         ManualResetEvent mainFormLoaded = new ManualResetEvent(false);
         if (CreateMainForm != null)
         {
            // Post returns at once. The form is created on the UI thread while this thread
            // continues to the checks below. If CreateMainForm is null, no form is loaded and the
            // method returns.
            _syncContext.Post(
               delegate(object obj)
               {
                  try
                  {
                     Application.DoEvents();

                     if (ProfilerOn)
                     {
                        _profiler.SetDescription("Load Main Form");
                        _profiler.StartTiming();
                     }

                     Form mainForm = CreateMainForm();
                     // Subscribed before Show so that the Load event raised by showing the form is
                     // not missed.
                     mainForm.Load += (sender, e) => mainFormLoaded.Set();
                     mainForm.Show();
                  }
                  catch (Exception ex)
                  {
                     _serviceError = ex;
                     mainFormLoaded.Set();
                  }
               }, null);

            // This usually runs before the posted delegate, so a creation error is raised by the
            // HandleServiceError call in Process after the wait.
            HandleServiceError();

            // Check for cancellation
            if (worker.CancellationPending)
            {
               return;
            }

            // Waits with no timeout. It relies on Load or the catch block setting the event.
            mainFormLoaded.WaitOne();
            if (ProfilerOn)
            {
               _profiler.StopTiming();
            }
         }
      }

      private void HandleServiceError()
      {
         if (_serviceError != null)
         {
            throw VIException.Encase(_serviceError);
         }
      }
      private void BeginInitializeVmomi()
      {
         Globals.Vmomi.Initialize(_service,
            delegate(Exception ex)
            {
               if (ex != null)
               {
                  _serviceError = ex;
               }
               _vmomiInitializeDone.Set();
            });
      }

      private void EndInitializeVmomi()
      {
         // The second argument is exitContext set to true; the result is false only when the
         // timeout passes.
         if (!_vmomiInitializeDone.WaitOne(Globals.Vmomi.INIT_TIMEOUT, true))
         {
            throw new RequestTimedOut(Resource.GetString("LoginMain.TimeoutInitVmomi"));
         }
      }


      private void SetupConnection(LoginSpec connSpec)
      {
         try
         {
            Uri url = _service.ConnectionInfo.Url;
            ClientsXml clientsInfo = new ClientsXml(url.Host, url.Scheme, url.Port);
            // Uses the service timeout if one is set, otherwise its default. On the first login
            // the value is still the one from before ConnectToServer sets it.
            clientsInfo.ParseXml(_service.TimeoutSecs ?? _service.DefaultTimeoutSecs);
            // If no port is reported, AuthDPort is left unchanged.
            if (clientsInfo.VmdbServerPort != null)
            {
               _service.AuthDPort = clientsInfo.VmdbServerPort.Value;
            }
         }
         catch (Exception ex)
         {
            log.Trace(ex);
         }
      }

      private void ConnectToServer(LoginSpec loginSpec)
      {
         // The command timeout from the registry is applied just before logging in.
         _service.TimeoutSecs = RegKey.ClientKeys.CmdTimeout;
         _service.Login(loginSpec);
      }
   }
}
