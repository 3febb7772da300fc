// Stand-in for the outside client framework's type metadata (see MetaTypes.cs): the host type
// as an object (MetaTypes.Vmomi.HostSystem.Instance, of type MetaTypes.Vmomi.HostSystem.Type)
// whose property paths reach into the configuration managers (the firewall and service
// systems) and the host's configuration. Written from the callers (the host configuration's
// security profile page); named members only.

namespace VmomiSupport
{
   public static partial class MetaTypes
   {
      public static partial class Vmomi
      {
         public static partial class HostSystem
         {
            /// <summary>The host type's metadata: its property paths.</summary>
            public sealed partial class Type
            {
               private readonly HostSystem_TypePropertyPath mPropertyPath = new HostSystem_TypePropertyPath();

               public HostSystem_TypePropertyPath PropertyPath { get { return mPropertyPath; } }
            }

            /// <summary>The one metadata object of the host type.</summary>
            public static readonly object Instance = new Type();
         }
      }
   }

   /// <summary>The property paths of a host, as the host type's metadata object gives them.</summary>
   public partial class HostSystem_TypePropertyPath
   {
      public HostSystem_TypePropertyPath_ConfigManagerPath ConfigManager
      {
         get { return new HostSystem_TypePropertyPath_ConfigManagerPath("HostSystem", "configManager"); }
      }

      public VirtualInfrastructure.PropertyPath Config
      {
         get { return new VirtualInfrastructure.PropertyPath("HostSystem", "config"); }
      }
   }

   /// <summary>The path of a host's configuration managers, and of each of them.</summary>
   public partial class HostSystem_TypePropertyPath_ConfigManagerPath : VirtualInfrastructure.PropertyPath
   {
      public HostSystem_TypePropertyPath_ConfigManagerPath(string typeName, string path) : base(typeName, path) { }

      public VirtualInfrastructure.PropertyPath FirewallSystem
      {
         get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".firewallSystem"); }
      }

      public VirtualInfrastructure.PropertyPath ServiceSystem
      {
         get { return new VirtualInfrastructure.PropertyPath(TypeName, Path + ".serviceSystem"); }
      }
   }
}
