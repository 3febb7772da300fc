// Stand-in for the outside client framework's metadata (see MetaTypes.cs): the property paths of
// a virtual machine's question, which the console view watches. Written from the callers.

namespace VmomiSupport
{
   public partial class VirtualMachine_RuntimePath
   {
      public VirtualInfrastructure.PropertyPath Question { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".question"); } }
   }

   public partial class VirtualMachine_Summary_RuntimePath
   {
      public VirtualInfrastructure.PropertyPath Question { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".question"); } }
   }
}
