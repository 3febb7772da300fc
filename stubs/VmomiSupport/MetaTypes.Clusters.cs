// Stand-in for the outside client framework's type metadata (see MetaTypes.cs): the property
// paths of the cluster screens that MetaTypes.cs lacks: a host's DRS fairness figures. Written
// from the callers; named members only.

namespace VmomiSupport
{
   public partial class HostSystem_Summary_QuickStatsPath
   {
      public VirtualInfrastructure.PropertyPath DistributedCpuFairness { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".distributedCpuFairness"); } }
      public VirtualInfrastructure.PropertyPath DistributedMemoryFairness { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".distributedMemoryFairness"); } }
   }
}
