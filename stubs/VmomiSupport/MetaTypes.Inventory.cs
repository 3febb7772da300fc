// Stand-in for the outside client framework's type metadata (see MetaTypes.cs): the property
// paths the inventory lists name that MetaTypes.cs lacks: an entity's overall status, a
// machine's CPU count and memory size, and the type of a host's summary path. Written from the
// callers; named members only.

namespace VmomiSupport
{
   public static partial class MetaTypes
   {
      public static partial class Vmomi
      {
         public static partial class ManagedEntity
         {
            public static partial class PropertyPath
            {
               public static readonly VirtualInfrastructure.PropertyPath OverallStatus = new VirtualInfrastructure.PropertyPath("ManagedEntity", "overallStatus");
            }
         }

         public static partial class Host
         {
            /// <summary>The path of a host's summary, as HostSystem.PropertyPath.Summary gives it.</summary>
            public partial class Summary : VirtualInfrastructure.PropertyPath
            {
               public Summary(string typeName, string path) : base(typeName, path) { }

               public VirtualInfrastructure.PropertyPath CustomValue { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".customValue"); } }

               public static implicit operator Summary(HostSystem_SummaryPath path)
               {
                  return path == null ? null : new Summary(path.TypeName, path.Path);
               }
            }
         }
      }
   }

   public partial class VirtualMachine_Config_HardwarePath
   {
      public VirtualInfrastructure.PropertyPath NumCPU { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".numCPU"); } }
      public VirtualInfrastructure.PropertyPath MemoryMB { get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".memoryMB"); } }
   }
}
