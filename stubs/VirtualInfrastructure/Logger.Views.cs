// Stand-in for the outside client framework's per-connection trace log
// (VirtualInfrastructure.Utils.Logger): a plain message, as the views write it through their Log
// (the service's logger). Written from the callers; called members only.
namespace VirtualInfrastructure.Utils
{
   public partial class Logger
   {
      public void Trace(string message)
      {
         Log.Trace(message, mCategory, Log.TraceType.DebugEnabled);
      }
   }
}
