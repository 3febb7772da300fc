// Stand-in for the outside client framework's managed objects of the server API, written from the
// client's helpers and commands: the blocking form of an entity's Destroy (datastores and
// networks leave the hosts and machines that use them), the object a permission fault is about,
// the asynchronous licence usage query, the service content read again, the performance
// manager's description and the auto-start actions of a host. Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ManagedEntity
   {
      /// <summary>Destroys the entity as a task and waits for it; a refusal throws the server's fault.</summary>
      public Task Destroy()
      {
         return Server.RunTask(this, "Destroy", delegate { Server.DestroyEntity(this); return null; });
      }
   }

   public partial class LicenseManager
   {
      /// <summary>The licence usage of the host; the handler gets a LicenseUsageInfo.</summary>
      public void QueryUsage(HostSystem host, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("LicenseManager", "QueryUsage"), delegate { return QueryUsage(host); }, handler);
      }
   }

   public partial class ServiceInstance
   {
      /// <summary>The service content, read again from the server.</summary>
      public ServiceInstanceContent RetrieveContent()
      {
         return Server.Content;
      }
   }

   /// <summary>The labels of the performance manager's rollup and statistics kinds.</summary>
   public partial class PerformanceDescription : DataObject
   {
      public ElementDescriptionArray CounterType { get; set; }
      public ElementDescriptionArray StatsType { get; set; }
   }

   public partial class PerformanceManager
   {
      public PerformanceDescription GetDescription()
      {
         PerformanceDescription description = new PerformanceDescription();
         description.CounterType = VmomiSupport.StandInServer.EnumDescriptions(typeof(CounterInfo.RollupType));
         description.StatsType = VmomiSupport.StandInServer.EnumDescriptions(typeof(CounterInfo.StatsType));
         return description;
      }
   }
}

namespace Vmomi.Fault
{
   public partial class NoPermission
   {
      /// <summary>The object the missing privilege is on.</summary>
      public ManagedObject Object { get; set; }
   }
}

namespace Vmomi.Host
{
   /// <summary>The starting and stopping of a host's machines with the host.</summary>
   public partial class AutoStartManager : ManagedObject
   {
      public AutoStartManager(IManagedObjectHost host, string id) : base(host, "Host.AutoStartManager", id) { }

      /// <summary>What is done with a machine when the host starts or stops.</summary>
      public enum Action { none, systemDefault, powerOn, powerOff, guestShutdown, suspend }
   }
}

namespace VirtualInfrastructure.Utils
{
   public static partial class TypeOps
   {
      /// <summary>The value of the enum type that the server names so; null for a name the type lacks.</summary>
      public static object ValueForServiceGivenEnumName(Type enumType, string name)
      {
         foreach (Enum value in Enum.GetValues(enumType))
         {
            if (ServerGivenEnumName(value) == name)
            {
               return value;
            }
         }
         return null;
      }
   }
}

namespace VirtualInfrastructure.Utils
{
   public static partial class TypeOps
   {
      /// <summary>The server's name of an enum value held as an object.</summary>
      public static string ServerGivenEnumName(object value)
      {
         return ServerGivenEnumName((Enum)value);
      }
   }
}
