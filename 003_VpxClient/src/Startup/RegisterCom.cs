/*
 * Registers COM DLLs found in Globals.DllPath by running regsvr32 silently for each one on a
 * thread-pool thread. Run queues the work and returns at once. WaitForCompletion blocks until the
 * work signals or the timeout passes. A DLL that fails is logged and the rest are still attempted.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using System.IO;
using Log = VirtualInfrastructure.Utils.Log;
using VpxClient.Common;

namespace VpxClient.Startup
{
   public class RegisterCom
   {
      /// <summary>
      /// In milliseconds: 30000 is 30 seconds.
      /// </summary>
      const int COM_COMPONENT_REG_TIMEOUT = 30000;

      private string[] _dlls;
      private ManualResetEvent _commRegDone = new ManualResetEvent(false);

      public RegisterCom(string[] dlls)
      {
         _dlls = dlls;
      }

      public void Run()
      {
         ThreadPool.QueueUserWorkItem(new WaitCallback(ComRegThread));
      }

      public void WaitForCompletion()
      {
         // The result is ignored, so the caller cannot tell whether registration finished or the
         // timeout passed.
         _commRegDone.WaitOne(COM_COMPONENT_REG_TIMEOUT, true);
      }

      private void ComRegThread(Object obj)
      {
         try
         {
            // Determine paths
            string systemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string regsvrPath = Path.Combine(systemPath, "regsvr32.exe");
            string dllDir = Globals.DllPath;

            Stopwatch sw = new Stopwatch();
            sw.Start();

            foreach (string dll in _dlls)
            {
               string dllPath = Path.Combine(dllDir, dll);
               try
               {
                  // /s asks regsvr32 to run without dialogs. The path is quoted so that
                  // directories with spaces work.
                  string args = string.Format("/s \"{0}\"", dllPath);
                  ProcessStartInfo psi = new ProcessStartInfo(regsvrPath, args);
                  psi.CreateNoWindow = true;
                  psi.ErrorDialog = false;
                  Process proc = Process.Start(psi);
                  proc.WaitForExit();
                  // Only a positive exit code is treated as failure. Zero and negative codes are
                  // logged as registered.
                  if (proc.ExitCode > 0)
                  {
                     string s = string.Format("Could not register: {0} [regsvr32 Error Code: {1}]", dllPath, proc.ExitCode);
                     Log.Trace(s, Log.TraceType.ErrorEnabled);
                  }
                  else
                  {
                     Log.Trace(string.Format("Registered: {0}", dllPath));
                  }
               }
               catch (Exception ex)
               {
                  string s = string.Format("Could not register: {0}", dllPath);
                  Log.Trace(s, ex);
               }
            }

            sw.Stop();
            Log.Trace(string.Format("COM Component Registration completed in {0} seconds.",
                (double)sw.ElapsedMilliseconds / 1000), Log.TraceType.ProfilingEnabled);
         }
         finally
         {
            // Signalled in finally so that an early exception, for example in the path lookup,
            // does not make the waiter sit out the full timeout.
            _commRegDone.Set();
         }
      }
   }
}
