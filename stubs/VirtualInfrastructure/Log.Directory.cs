// Stand-in for the outside client framework's trace log (VirtualInfrastructure.Utils.Log): the
// folder that holds the client's log files, which the log bundle export copies, and the running of
// a parameterless operation while the current log file is held. The log file is kept in that
// folder. Written from the callers; called members only.
using System.IO;

namespace VirtualInfrastructure.Utils
{
   public delegate void SimpleDelegate();

   public partial class Log
   {
      /// <summary>The folder of the client's log files.</summary>
      public static readonly string LOG_DIRECTORY = Path.Combine(Path.GetTempPath(), "viclient-logs");

      static Log()
      {
         // Runs after the field initializers: the log file moves into the log folder.
         try
         {
            Directory.CreateDirectory(LOG_DIRECTORY);
            FileName = Path.Combine(LOG_DIRECTORY, Path.GetFileName(FileName));
         }
         catch (IOException)
         {
         }
      }

      /// <summary>Runs the operation while no trace line is written to the current log file.</summary>
      public static void OperateOnLogFile(SimpleDelegate operation)
      {
         lock (sLock)
         {
            operation();
         }
      }
   }
}
