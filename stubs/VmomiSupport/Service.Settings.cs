// Stand-in for the outside client framework's connection settings (VmomiSupport.BaseService):
// the call timeout in force, which the client settings dialog shows. Written from the callers;
// called members only.
namespace VmomiSupport
{
   public partial class BaseService
   {
      /// <summary>The timeout of a call in seconds: the one set, else the default.</summary>
      public int ActiveTimeoutSecs
      {
         get { return TimeoutSecs ?? DefaultTimeoutSecs; }
      }
   }
}
