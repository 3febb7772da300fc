// Stand-in for the outside client framework's host health and system resource types of the
// server API (Vmomi.Host: the hardware status of processors, memory and storage, the health
// status system, and the tree of resources the host keeps for itself), written from their
// callers (the host configuration's health status, memory and system resource allocation pages).
// The server stand-in fills them from its inventory data (VmomiSupport/StandInServer.HostConfig.cs).
// Called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class HostSystem
   {
      /// <summary>The resources the host keeps for itself, as a tree (root "host").</summary>
      public Host.SystemResourceInfo GetSystemResources() { return (Host.SystemResourceInfo)GetProperty("systemResources"); }

      /// <summary>Changes the reservations of one node of the host's resource tree (by its key).</summary>
      public void UpdateSystemResources(Host.SystemResourceInfo resourceInfo, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("HostSystem", "UpdateSystemResources"),
                delegate { Server.UpdateSystemResources(this, resourceInfo); return null; }, handler);
      }
   }
}

namespace Vmomi.Host
{
   /// <summary>A node of the host's resource tree: its key ("host/system" ...), its allocation and its children.</summary>
   public partial class SystemResourceInfo : DataObject
   {
      public SystemResourceInfo() { Child = new SystemResourceInfoArray(); }

      public string Key { get; set; }
      public ResourceConfigSpec Config { get; set; }
      public SystemResourceInfoArray Child { get; set; }
   }

   public partial class SystemResourceInfoArray : DataArray<SystemResourceInfo>
   {
   }

   /// <summary>The hardware's state: processors, memory and storage, one element each.</summary>
   public partial class HardwareStatusInfo : DataObject
   {
      /// <summary>A hardware element and its status (the status label is "Green", "Yellow", "Red" or "Unknown").</summary>
      public partial class HardwareElementInfo : DataObject
      {
         public string Name { get; set; }
         public ElementDescription Status { get; set; }
      }

      public partial class HardwareElementInfoArray : DataArray<HardwareElementInfo>
      {
      }

      /// <summary>A storage element: also what the controller reports about it.</summary>
      public partial class StorageStatusInfo : HardwareElementInfo
      {
         /// <summary>One reported property and its value.</summary>
         public partial class OperationalInfo : DataObject
         {
            public string Property { get; set; }
            public string Value { get; set; }
         }

         public partial class OperationalInfoArray : DataArray<OperationalInfo>
         {
         }

         public OperationalInfoArray OperationalInfo_ { get; set; }
      }

      public partial class StorageStatusInfoArray : DataArray<StorageStatusInfo>
      {
      }

      public HardwareElementInfoArray CpuStatusInfo { get; set; }
      public HardwareElementInfoArray MemoryStatusInfo { get; set; }
      public StorageStatusInfoArray StorageStatusInfo_ { get; set; }
   }

   public partial class HealthSystemRuntime
   {
      public HardwareStatusInfo HardwareStatusInfo { get; set; }
   }

   /// <summary>Reads the host's sensors again, and clears the sensors' logged states.</summary>
   public partial class HealthStatusSystem : HostConfigSystem
   {
      public HealthStatusSystem(IManagedObjectHost host, string id) : base(host, "Host.HealthStatusSystem", id) { }

      public void Refresh()
      {
         Server.RefreshHealth(this);
      }

      public void ResetSystemHealthInfo(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.Host.HealthStatusSystem.ResetSystemHealthInfo,
                delegate { Server.RefreshHealth(this); return null; }, handler);
      }
   }

   /// <summary>A sensor's kind (compared by name with its type string) and the unit its rate is per.</summary>
   public partial class NumericSensorInfo
   {
      public enum SensorType { fan, power, temperature, voltage, other }

      public string RateUnits { get; set; }
   }
}
