// Stand-in for the outside client framework's handle on an asynchronous call
// (VirtualInfrastructure.MethodInvocation), beside Invocation.Tracked.cs: the arguments the call
// was made with, so a completion handler can repeat or adjust the call (the host's licensed
// features page offers to release licences and configure the same source again). Written from
// the callers; called members only.
namespace VirtualInfrastructure
{
   public partial class MethodInvocation
   {
      /// <summary>The call's arguments in order; null when the call did not record them.</summary>
      public object[] Args { get; set; }
   }
}
