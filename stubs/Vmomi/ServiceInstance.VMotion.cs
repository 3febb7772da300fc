// Stand-in for the outside client framework's VMotion compatibility query of the server API
// (ServiceInstance.QueryVMotionCompatibility and HostVMotionCompatibility): for each host, which of
// the asked compatibilities ("cpu", "software") it has for taking the virtual machine live. The
// server stand-in works them out from its hosts (StandInServer.Maps.cs). Written from the callers
// (the VMotion map); called members only.
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstance
   {
      /// <summary>A host and the compatibilities it has.</summary>
      public partial class HostVMotionCompatibility : DataObject
      {
         public HostSystem Host { get; set; }
         public StringArray Compatibility { get; set; }
      }

      public partial class HostVMotionCompatibilityArray : DataArray<HostVMotionCompatibility>
      {
      }

      /// <summary>
      /// Asks, for each host, which compatibilities it has for the machine; the handler gets a
      /// HostVMotionCompatibilityArray. The invocation is returned at once.
      /// </summary>
      public MethodInvocation QueryVMotionCompatibility(VirtualMachine vm, HostSystemArray host, StringArray compatibility,
                                                        MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(new MethodName("ServiceInstance", "QueryVMotionCompatibility"),
                              delegate { return Server.QueryVMotionCompatibility(vm, host, compatibility); }, handler);
      }
   }
}
