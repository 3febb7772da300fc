// Stand-in for the outside client framework's per-connection trace log
// (VirtualInfrastructure.Utils.Logger, read as service.Log): it writes to the client's trace log
// (Log), with the connection's server name in the category. Written from the callers; called
// members only.
using System;

namespace VirtualInfrastructure.Utils
{
   /// <summary>The trace log of one connection.</summary>
   public partial class Logger
   {
      private readonly string mCategory;

      public Logger(string category)
      {
         mCategory = category;
      }

      public void Trace(string message, Log.TraceType type)
      {
         Log.Trace(message, mCategory, type);
      }

      public void Trace(Exception error)
      {
         Log.Trace(error == null ? "" : error.ToString(), mCategory, Log.TraceType.ErrorEnabled);
      }

      public void Trace(string message, Exception error)
      {
         Log.Trace(message + ": " + error, mCategory, Log.TraceType.ErrorEnabled);
      }
   }
}

namespace VmomiSupport
{
   public partial class BaseService
   {
      private VirtualInfrastructure.Utils.Logger mLog;

      /// <summary>The trace log of this connection.</summary>
      public VirtualInfrastructure.Utils.Logger Log
      {
         get
         {
            if (mLog == null)
            {
               mLog = new VirtualInfrastructure.Utils.Logger(ServiceName);
            }
            return mLog;
         }
      }
   }
}
