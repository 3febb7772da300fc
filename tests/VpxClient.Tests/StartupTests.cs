using System;
using System.Collections.Generic;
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
   public class StartupTests
   {
      private static Startup.CommandLine Parse(params string[] args)
      {
         Startup.CommandLine cl = new Startup.CommandLine();
         cl.ParseCommandLine(args);
         return cl;
      }

      [Fact]
      public void LoginArgumentWithPasswordLogsInAtOnce()
      {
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
         Assert.Equal(Log.TraceType.DebugEnabled, Parse("-log", "d").TraceFlags);
         Assert.Equal(Log.Enabled | Log.TraceType.DebugEnabled, Parse("-log", "+d").TraceFlags);
      }

      /// <summary>
      /// Runs logins one after the other the way Program and FormLogin join LoginWorker and
      /// LoginMain, on one UI thread with a message loop, and returns how each completed.
      /// </summary>
      private static List<LoginCompletedEventArgs> RunLogins(params string[][] logins)
      {
         List<LoginCompletedEventArgs> results = new List<LoginCompletedEventArgs>();
         Exception failure = null;
         Thread ui = new Thread(delegate()
         {
            try
            {
               Form host = new Form();
               host.ShowInTaskbar = false;
               Action next = null;
               next = delegate
               {
                  if (results.Count == logins.Length)
                  {
                     host.Close();
                     return;
                  }
                  string[] login = logins[results.Count];
                  VcService service = new VcService("localhost");
                  LoginMain main = new LoginMain(service);
                  main.CreateMainForm = delegate { return new Form1(service); };
                  LoginWorker worker = new LoginWorker(main);
                  worker.RunWorkerCompleted += delegate(LoginWorker sender, LoginCompletedEventArgs e)
                  {
                     results.Add(e);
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
               Application.Run(host);
            }
            catch (Exception ex)
            {
               failure = ex;
            }
         });
         ui.SetApartmentState(ApartmentState.STA);
         ui.Start();
         Assert.True(ui.Join(TimeSpan.FromSeconds(90)), "login did not complete");
         Assert.Null(failure);
         return results;
      }

      [Fact]
      public void AWrongPasswordIsRefusedAndTheServersUserLogsIn()
      {
         List<LoginCompletedEventArgs> results =
            RunLogins(new[] { "admin", "wrong" }, new[] { "admin", "secret" });

         Assert.Equal(LoginCompletionStatus.Failed, results[0].CompletionStatus);
         Assert.IsType<LoginError>(results[0].Error);

         Assert.Null(results[1].Error);
         Assert.Equal(LoginCompletionStatus.Successful, results[1].CompletionStatus);
      }
   }
}
