using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using VpxClient.Startup;

[assembly: InternalsVisibleTo("VpxClient.Tests")]

namespace VpxClient
{
   /// <summary>
   /// The program's start: reads the command line, answers -v and -h on the console, and otherwise
   /// runs the login dialog, which hands over to the main window once the login is done.
   /// </summary>
   internal static class Program
   {
      [STAThread]
      private static int Main(string[] args)
      {
         Startup.CommandLine commandLine = new Startup.CommandLine();
         commandLine.ParseCommandLine(args);
         if (commandLine.ReportVersion)
         {
            commandLine.PrintVersion();
            return 0;
         }
         if (commandLine.ReportUsage)
         {
            commandLine.PrintUsage();
            return 0;
         }
         Log.Enabled = commandLine.TraceFlags;

         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);
         MonoModalButtons.Install();
         ApplicationContext context = new ApplicationContext();
         FormLogin login = new FormLogin(commandLine, context);
         context.MainForm = login;
         login.Show();
         Application.Run(context);
         // The login form was only hidden: disposed here, it lets go of the message boxes it owned.
         login.Dispose();
         return 0;
      }
   }
}
