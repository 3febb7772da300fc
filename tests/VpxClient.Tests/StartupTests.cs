/*
 * Checks how the client's command line is parsed and how a login runs from start to end. Parse
 * feeds arguments to a fresh CommandLine. RunLogins chains LoginWorker runs inside one message
 * loop, and each login starts only after the previous completion is recorded and the globals are
 * reset. Login sets up the globals directly for the view test. Tests that touch Globals.Vmomi,
 * Globals.TheApp or the certificate callback reset them, because those are process-wide and shared
 * with the other classes of the Controls collection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Exceptions;
using VirtualInfrastructure.Utils;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Startup;
using Xunit;

namespace VpxClient.Tests
{
   /// <summary>
   /// xUnit runs tests of one collection one at a time, so these never overlap with other classes
   /// in Controls that use the same globals and forms.
   /// </summary>
   [Collection("Controls")]
   public class StartupTests
   {
      /// <summary>
      /// Each call builds a new CommandLine, so flags set by one test can't carry into another.
      /// </summary>
      private static Startup.CommandLine Parse(params string[] args)
      {
         Startup.CommandLine cl = new Startup.CommandLine();
         cl.ParseCommandLine(args);
         return cl;
      }

      [Fact]
      public void LoginArgumentWithPasswordLogsInAtOnce()
      {
         // The value splits into user, password and server at ':' and '@'; because a password is
         // present, ConnectAndLogin is set and no dialog needs to ask for it.
         Startup.CommandLine cl = Parse("-l", "admin:secret@localhost");
         Assert.Equal("admin", cl.UserName);
         Assert.Equal("secret", cl.Password);
         Assert.Equal("localhost", cl.ServerName);
         Assert.True(cl.ConnectAndLogin);
      }

      [Fact]
      public void LoginArgumentWithoutPasswordOnlyFillsTheDialog()
      {
         Startup.CommandLine cl = Parse("-l", "admin@localhost");
         Assert.Equal("admin", cl.UserName);
         Assert.Null(cl.Password);
         Assert.False(cl.ConnectAndLogin);
      }

      [Fact]
      public void LogLettersReplaceTheDefaultUnlessPlusAdds()
      {
         // A bare letter list replaces the default trace flags, so "d" yields only DebugEnabled; a
         // leading '+' ORs the letters into Log.Enabled instead.
         Assert.Equal(Log.TraceType.DebugEnabled, Parse("-log", "d").TraceFlags);
         Assert.Equal(Log.Enabled | Log.TraceType.DebugEnabled, Parse("-log", "+d").TraceFlags);
      }

      /// <summary>
      /// Runs logins one after the other the way Program and FormLogin join LoginWorker and
      /// LoginMain, in a message loop on the test's thread, and returns how each completed. A
      /// watchdog ends the loop if the logins take more than a minute.
      /// </summary>
      private static List<LoginCompletedEventArgs> RunLogins(params string[][] logins)
      {
         List<LoginCompletedEventArgs> results = new List<LoginCompletedEventArgs>();
         // Reset before the first login so a service left by an earlier test can't change the
         // outcome.
         Globals.Vmomi.Reset();
         // The hidden form only gives Application.Run a loop: its Load starts the chain, and
         // closing it ends Run.
         Form host = new Form();
         host.ShowInTaskbar = false;
         // next is declared before it is assigned so the delegate can call itself again from the
         // completion handler.
         Action next = null;
         next = delegate
         {
            // Once every login has a result the loop ends; with zero logins the host closes on
            // load and an empty list is returned.
            if (results.Count == logins.Length)
            {
               host.Close();
               return;
            }
            string[] login = logins[results.Count];
            // A third element picks the server, e.g. { "root", "hostsecret", "esx01" } goes to
            // esx01, while a two-element login goes to localhost.
            VcService service = new VcService(login.Length > 2 ? login[2] : "localhost");
            LoginMain main = new LoginMain(service);
            main.CreateMainForm = delegate { return new Form1(service); };
            LoginWorker worker = new LoginWorker(main);
            worker.RunWorkerCompleted += delegate(LoginWorker sender, LoginCompletedEventArgs e)
            {
               results.Add(e);
               // Close any main window the login opened and reset the globals before the next
               // login, which starts from inside this handler.
               if (Globals.TheApp != null)
               {
                  Globals.TheApp.Close();
               }
               Globals.Vmomi.Reset();
               next();
            };
            worker.LoginAsync(new LoginSpec(login[0], login[1]));
         };
         host.Load += delegate { next(); };
         // The timer fires once after 60000 ms on a pool thread, so Close is marshalled to the UI
         // thread with BeginInvoke; the loop then ends early, and the count Assert fails instead
         // of the test hanging.
         using (System.Threading.Timer watchdog = new System.Threading.Timer(
            delegate { host.BeginInvoke((Action)host.Close); }, null, 60000, Timeout.Infinite))
         {
            Application.Run(host);
         }
         Assert.Equal(logins.Length, results.Count);
         return results;
      }

      [Fact]
      public void AWrongPasswordIsRefusedAndTheServersUserLogsIn()
      {
         // The refused first login must leave nothing behind that stops the correct second one on
         // the same server.
         List<LoginCompletedEventArgs> results =
            RunLogins(new[] { "admin", "wrong" }, new[] { "admin", "secret" });

         Assert.Equal(LoginCompletionStatus.Failed, results[0].CompletionStatus);
         Assert.IsType<LoginError>(results[0].Error);

         Assert.Null(results[1].Error);
         Assert.Equal(LoginCompletionStatus.Successful, results[1].CompletionStatus);
      }

      [Fact]
      public void AnEmptyServerLogsInToLocalhost()
      {
         List<LoginCompletedEventArgs> results = RunLogins(new[] { "admin", "secret", new ServerInfo("").Host });

         Assert.Equal(LoginCompletionStatus.Successful, results[0].CompletionStatus);
      }

      [Fact]
      public void AServerNameThatCanNotBeAHostIsNotAnswered()
      {
         List<LoginCompletedEventArgs> results = RunLogins(new[] { "admin", "secret", new ServerInfo("bad host").Host });

         Assert.Equal(LoginCompletionStatus.Failed, results[0].CompletionStatus);
         // The message quotes the server name exactly as it was typed.
         Assert.Equal("Could not connect to 'bad host': the server did not answer.", results[0].Error.Message);
      }

      [Fact]
      public void AHostCertificateRefusedEndsTheLoginCancelledAndAnAcceptedOneLogsIn()
      {
         int asked = 0;
         // The callback refuses the first certificate and accepts later ones: asked becomes 1 and
         // returns false, so the first login ends Cancelled; then it becomes 2 and returns true,
         // so the second login succeeds.
         ServicePointManager.ServerCertificateValidationCallback = delegate { return ++asked > 1; };
         try
         {
            List<LoginCompletedEventArgs> results =
               RunLogins(new[] { "root", "hostsecret", "esx01" }, new[] { "root", "hostsecret", "esx01" });

            Assert.Equal(LoginCompletionStatus.Cancelled, results[0].CompletionStatus);
            Assert.Equal(LoginCompletionStatus.Successful, results[1].CompletionStatus);
            Assert.Equal(2, asked);
         }
         finally
         {
            // The callback is static on ServicePointManager, so it is cleared even when an assert
            // fails; otherwise later connections in the process would still use it.
            ServicePointManager.ServerCertificateValidationCallback = null;
         }
      }

      /// <summary>Logs in to the stand-in; without a synchronization context it calls back at once.</summary>
      private static VcService Login()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         // The empty handler ignores any initialization error here, unlike the Connect helpers of
         // the other classes, which assert that it is null.
         Globals.Vmomi.Initialize(service, delegate { });
         return service;
      }

      [Fact]
      public void AStandaloneHostsGettingStartedPageTakesItsPrivilegesWithoutAnError()
      {
         VcService service = Login();
         List<Exception> errors = new List<Exception>();
         ErrorHandler onError = delegate(ErrorArgs args) { errors.Add(args.Error); };
         // Errors thrown inside service callbacks arrive through UnhandledCallbackError rather
         // than as exceptions, so they are collected to check that none occurred.
         service.UnhandledCallbackError += onError;
         try
         {
            using (VpxClient.GettingStarted.HostHtmlView view = new VpxClient.GettingStarted.HostHtmlView())
            {
               view.VIService = service;
               // SetObject on the host's compute resource makes the page load its privileges,
               // which is where such a callback error would come from.
               view.SetObject(service.ManagedObjectIdentifiedBy["ComputeResource:domain-s9"]);
            }
            Assert.Empty(errors);
         }
         finally
         {
            // Unsubscribe before Reset so this handler no longer receives errors from later tests.
            service.UnhandledCallbackError -= onError;
            Globals.Vmomi.Reset();
         }
      }
   }
}
