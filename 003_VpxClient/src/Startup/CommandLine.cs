/*
 * Turns the process arguments into login, logging and startup settings that the rest of startup
 * reads through read-only properties. ParseCommandLine must be called first: it records the
 * executable name, wraps the arguments in the utility command-line parser and runs ProcessArgs,
 * which fills every field in one pass. Two switches act at once instead of only setting a field:
 * they change global state in Diagnostics and Dialogs. PrintVersion and PrintUsage write to the
 * console, and PrintUsage needs ParseCommandLine to have run so that the process name is set.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using VirtualInfrastructure.Utils;
using VmomiSupport;
using VirtualInfrastructure;
using VirtualInfrastructure.Exceptions;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClientCommon.Localization;
using VpxClient.Common;
using Log = VirtualInfrastructure.Utils.Log;
using LoginError = VirtualInfrastructure.Exceptions.LoginError;


namespace VpxClient.Startup
{
   public class CommandLine
   {
      private string mProcessName;
      private string mUserName;
      private string mPassword;
      private string mServerName;
      /// <summary>
      /// Set only when the login argument includes a password part, even an empty one after the
      /// colon.
      /// </summary>
      private bool mConnectAndLogin;
      private bool mProfiling;
      private bool mDumpLogOnExit;
      private bool mReportVersion;
      private VirtualInfrastructure.Utils.CommandLine mCommandLine;
      private bool mReportUsage;
      /// <summary>
      /// Starts as Log.Enabled; -log either replaces it or adds to it, depending on a leading '+'.
      /// </summary>
      private Log.TraceType mTraceType = Log.Enabled;

      public CommandLine()
      {
      }

      public VirtualInfrastructure.Utils.CommandLine VICommandLine
      {
         get
         {
            return mCommandLine;
         }
      }

      public string UserName
      {
         get
         {
            return mUserName;
         }
      }

      public string Password
      {
         get
         {
            return mPassword;
         }
      }

      public string ServerName
      {
         get
         {
            return mServerName;
         }
      }

      public bool ConnectAndLogin
      {
         get
         {
            return mConnectAndLogin;
         }
      }

      public bool Profiling
      {
         get
         {
            return mProfiling;
         }
      }

      public bool DumpLogOnExit
      {
         get
         {
            return mDumpLogOnExit;
         }
      }

      public bool ReportVersion
      {
         get
         {
            return mReportVersion;
         }
      }

      public bool ReportUsage
      {
         get
         {
            return mReportUsage;
         }
      }

      public Log.TraceType TraceFlags
      {
         get
         {
            return mTraceType;
         }
      }


      private static readonly Regex _connSpecRegEx =
         new Regex("(?<user>[^:@]+)(:(?<pass>[^@]*))?@(?<host>.+)", RegexOptions.Compiled);

      public void ParseCommandLine(string[] arguments)
      {
         string[] allArguments = System.Environment.GetCommandLineArgs();

         // The process name is taken from the real process arguments, not from the array passed
         // in, because it is only needed for the usage line.
         mProcessName = allArguments[0];
         mCommandLine = new VirtualInfrastructure.Utils.CommandLine(arguments);

         ProcessArgs();
      }

      private void ProcessArgs()
      {
         mReportVersion = mCommandLine.IsSpecified("v", "reportversion");

         // load the connection specification
         string loginArg = mCommandLine.GetFirstValue("l", "login");
         if (loginArg != null)
         {
            Match match = _connSpecRegEx.Match(loginArg);
            // If the value does not match, for example because it has no '@', the group values are
            // empty strings, so the user name and server name become "" and the password stays
            // null.
            mUserName = match.Groups["user"].Value;
            if (match.Groups["pass"].Success)
            {
               mPassword = match.Groups["pass"].Value;
               mConnectAndLogin = true;
            }
            mServerName = match.Groups["host"].Value;
         }

         string logArgs = mCommandLine.GetFirstValue("log");
         if (logArgs != null)
         {
            // Without a leading '+' the letters make up the whole setting: "ed" gives only error
            // and debug tracing. With a '+', as in "+d", debug is added to Log.Enabled. An empty
            // value keeps the default.
            if (logArgs.Length >= 1 && logArgs[0] != '+') // default if there is no plus
            {
               mTraceType = Log.TraceType.None;
            }
            // The '+' itself and any unknown letters match no case and are skipped.
            foreach (char c in logArgs)
            {
               switch (c)
               {
                  // 'o' and 'r' are accepted but change no trace flag here.
                  case 'o':
                  case 'r':
                     break;

                  case 'c':
                     mTraceType |= Log.TraceType.CriticalEnabled;
                     break;

                  case 'd':
                     mTraceType |= Log.TraceType.DebugEnabled;
                     break;

                  case 'e':
                     mTraceType |= Log.TraceType.ErrorEnabled;
                     break;

                  case 'p':
                     mTraceType |= Log.TraceType.ProfilingEnabled;
                     // Profiling is also kept as a separate flag because the rest of startup reads
                     // it on its own.
                     mProfiling = true;
                     break;

                  case 'q':
                     mTraceType |= Log.TraceType.QuickInfoEnabled;
                     break;

                  case 's':
                     mTraceType |= Log.TraceType.ServerMessageEnabled;
                     break;

                  case 'n':
                     mTraceType |= Log.TraceType.NotSurfacedEnabled;
                     break;

                  case 'w':
                     mTraceType |= Log.TraceType.WarningEnabled;
                     break;
               }
            }
         }

         bool suppressAssert = mCommandLine.IsSpecified("a", "suppressassert");
         if (suppressAssert)
         {
            Diagnostics.SuppressAssert = true;
         }

         bool resetLog = mCommandLine.IsSpecified("o");
         if (resetLog)
         {
            mDumpLogOnExit = true;
         }

         bool suppresspopup = mCommandLine.IsSpecified("m", "nomessages");
         if (suppresspopup)
         {
            Dialogs.PopupMessagesEnabled = false;
            // Suppressing pop-up messages also suppresses asserts, so -m covers what -a does.
            Diagnostics.SuppressAssert = true;
         }

         mReportUsage = mCommandLine.IsSpecified("?", "h", "help");
      }

      public void PrintVersion()
      {
        // The version text is fixed and does not depend on any arguments.
        string infoVersion = "EvteTo Infrastructure Client 2.5.0, build 104215";
        Console.WriteLine(infoVersion);
      }

      public void PrintUsage()
      {
         string usage = "usage: " + mProcessName + " [-v | --reportversion]";
         usage += " [-log <type>]";
         Console.WriteLine(usage);

         Console.WriteLine("   -v or --reportversion sends a string to stdout and exits");
         Console.WriteLine("   -log <type> defines the type of info to log; type can be any combination of the letters ewcqsd, representing errors, warnings, critical info, quick info, server messages and detailed info respectively; it can be preceded by a + to add to the default setting ewcq");
         Console.WriteLine("      Note: You must redirect stdout to get results - ask a Windows guru why.");
         Console.WriteLine("   -u or --user <username> ");
         Console.WriteLine("   -s or --server <servername> ");
         Console.WriteLine("   -p or --password <password> ");
         Console.WriteLine("   -i or --ignorecert yes will ignore certificate problems in SSL");
         Console.WriteLine("   -h or --help displays this help document.");
      }
   }
}
