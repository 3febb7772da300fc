// Stand-in for the outside client framework's root of its own object types
// (VirtualInfrastructure.VIObject), which the client's object dumper does not walk into. The
// stand-in's objects don't derive from it. Written from the callers; named members only.

namespace VirtualInfrastructure
{
   /// <summary>The root of the framework's own object types.</summary>
   public abstract partial class VIObject
   {
   }
}
