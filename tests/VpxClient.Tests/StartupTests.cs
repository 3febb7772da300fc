using System;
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
      /// Runs one login the way Program and FormLogin join LoginWorker and LoginMain, on a UI
      /// thread with a message loop, and returns how it completed.
      /// </summary>
      private static LoginCompletedEventArgs RunLogin(string user, string password)
      {
         LoginCompletedEventArgs result = null;
         Exception failure = null;
         Thread ui = new Thread(delegate()
         {
            try
            {
               Form host = new Form();
               host.ShowInTaskbar = false;
               host.Load += delegate
               {
                  VcService service = new VcService("localhost");
                  LoginMain main = new LoginMain(service);
                  main.CreateMainForm = delegate { return new Form1(service); };
                  LoginWorker worker = new LoginWorker(main);
                  worker.RunWorkerCompleted += delegate(object sender, LoginCompletedEventArgs e)
                  {
                     result = e;
                     if (Globals.TheApp != null)
                     {
                        Globals.TheApp.Close();
                     }
                     Globals.Vmomi.Reset();
                     host.Close();
                  };
                  worker.LoginAsync(new LoginSpec(user, password));
               };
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
         return result;
      }

      [Fact]
      public void LoginWithTheServersUserOpensTheMainWindowAndAWrongPasswordIsRefused()
      {
         LoginCompletedEventArgs refused = RunLogin("admin", "wrong");
         Assert.Equal(LoginCompletionStatus.Failed, refused.CompletionStatus);
         Assert.IsType<LoginError>(refused.Error);

         LoginCompletedEventArgs done = RunLogin("admin", "secret");
         Assert.Null(done.Error);
         Assert.Equal(LoginCompletionStatus.Successful, done.CompletionStatus);
      }
   }
}
