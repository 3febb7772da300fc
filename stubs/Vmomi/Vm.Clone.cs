// Stand-in for the outside client framework's clone, relocate and guest customization types of
// the server API (Vmomi.Vm.CloneSpec, RelocateSpec, the Vmomi.Vm.Customization namespace and the
// customization spec manager), the network shaper of a machine's configuration and the array of
// datastore summaries. Written from the callers (the new virtual machine wizard's clone and
// deploy paths, the properties editor); called members only. The spec manager keeps the specs
// it is given on the server stand-in.
using System;
using System.Collections.Generic;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class Datastore
   {
      public partial class SummaryArray : DataArray<Summary>
      {
      }
   }

   public partial class ServiceInstanceContent
   {
      /// <summary>The manager of the saved guest customization specs.</summary>
      public CustomizationSpecManager CustomizationSpecManager { get; set; }
   }

   /// <summary>What is known of a saved customization spec without reading it.</summary>
   public partial class CustomizationSpecInfo : DataObject
   {
      public string Name { get; set; }
      public string Description { get; set; }
      /// <summary>The guest family the spec customizes: "Windows" or "Linux".</summary>
      public string Type { get; set; }
      public string ChangeVersion { get; set; }
      public DateTime? LastUpdateTime { get; set; }
   }

   public partial class CustomizationSpecInfoArray : DataArray<CustomizationSpecInfo>
   {
   }

   /// <summary>A saved customization spec: what is known of it and the spec itself.</summary>
   public partial class CustomizationSpecItem : DataObject
   {
      public CustomizationSpecInfo Info { get; set; }
      public Vm.Customization.Specification Spec { get; set; }
   }

   /// <summary>
   /// Keeps the saved guest customization specs by name. A spec is created once; overwriting one
   /// that changed since it was read (its change version differs) is refused, unless the change
   /// version given is null.
   /// </summary>
   public partial class CustomizationSpecManager : ManagedObject
   {
      private readonly Dictionary<string, CustomizationSpecItem> mItems = new Dictionary<string, CustomizationSpecItem>();
      private int mVersion;

      public CustomizationSpecManager(IManagedObjectHost host, string id) : base(host, "CustomizationSpecManager", id) { }

      public CustomizationSpecInfoArray GetInfo()
      {
         CustomizationSpecInfoArray infos = new CustomizationSpecInfoArray();
         lock (mItems)
         {
            foreach (CustomizationSpecItem item in mItems.Values)
            {
               infos.Append((CustomizationSpecInfo)item.Info.Clone());
            }
         }
         return infos;
      }

      public bool DoesCustomizationSpecExist(string name)
      {
         lock (mItems)
         {
            return mItems.ContainsKey(name);
         }
      }

      public CustomizationSpecItem Get(string name)
      {
         lock (mItems)
         {
            CustomizationSpecItem item;
            if (!mItems.TryGetValue(name, out item))
            {
               throw new Fault.NotFound(string.Format("The customization specification '{0}' does not exist.", name));
            }
            return (CustomizationSpecItem)item.ValueClone();
         }
      }

      public void Create(CustomizationSpecItem item)
      {
         lock (mItems)
         {
            if (mItems.ContainsKey(item.Info.Name))
            {
               throw new Fault.AlreadyExists(string.Format("The customization specification '{0}' already exists.", item.Info.Name));
            }
            Store(item);
         }
      }

      public void Overwrite(CustomizationSpecItem item)
      {
         lock (mItems)
         {
            CustomizationSpecItem old;
            if (!mItems.TryGetValue(item.Info.Name, out old))
            {
               throw new Fault.NotFound(string.Format("The customization specification '{0}' does not exist.", item.Info.Name));
            }
            if (item.Info.ChangeVersion != null && item.Info.ChangeVersion != old.Info.ChangeVersion)
            {
               throw new Fault.ConcurrentAccess("The customization specification was changed by someone else.");
            }
            Store(item);
         }
      }

      private void Store(CustomizationSpecItem item)
      {
         CustomizationSpecItem copy = (CustomizationSpecItem)item.ValueClone();
         copy.Info.ChangeVersion = (++mVersion).ToString();
         copy.Info.LastUpdateTime = DateTime.Now;
         mItems[copy.Info.Name] = copy;
      }

      /// <summary>
      /// Checks that the server has what it needs to customize the guest: the stand-in has the
      /// tools for every guest, so nothing is refused.
      /// </summary>
      public void CheckResources(string guestOs)
      {
      }
   }
}

namespace Vmomi.Fault
{
   public partial class ConcurrentAccess : MethodFault
   {
      public ConcurrentAccess(string message) : base(message) { }
   }
}

namespace Vmomi.Vm
{
   /// <summary>
   /// Where a machine goes when it is cloned, deployed or migrated: the host, pool and datastore,
   /// and the datastore of each disk that goes elsewhere.
   /// </summary>
   public partial class RelocateSpec : DataObject
   {
      /// <summary>The datastore one disk goes to.</summary>
      public partial class DiskLocator : DataObject
      {
         public int DiskId { get; set; }
         public Datastore Datastore { get; set; }
      }

      public partial class DiskLocatorArray : DataArray<DiskLocator>
      {
      }

      public Datastore Datastore { get; set; }
      public ResourcePool Pool { get; set; }
      public HostSystem Host { get; set; }
      public DiskLocatorArray Disk { get; set; }
   }

   /// <summary>How a machine is cloned: where to, as a template or not, powered on or not, with
   /// which configuration changes and guest customization.</summary>
   public partial class CloneSpec : DataObject
   {
      public RelocateSpec Location { get; set; }
      public bool Template { get; set; }
      public ConfigSpec Config { get; set; }
      public Customization.Specification Customization { get; set; }
      public bool PowerOn { get; set; }
   }

   /// <summary>A machine's network traffic shaping: average and peak bits per second, burst size.</summary>
   public partial class NetworkShaperInfo : DataObject
   {
      public bool? Enabled { get; set; }
      public long? PeakBps { get; set; }
      public long? AverageBps { get; set; }
      public long? BurstSize { get; set; }

      public static NetworkShaperInfo NewInstance() { return new NetworkShaperInfo(); }
   }

   public partial class ConfigInfo
   {
      public NetworkShaperInfo NetworkShaper { get; set; }
   }

   public partial class ConfigSpec
   {
      public NetworkShaperInfo NetworkShaper { get; set; }
   }
}

namespace Vmomi.Vm.Customization
{
   /// <summary>A guest customization: who the guest is, its network settings and options.</summary>
   public partial class Specification : DataObject
   {
      public Specification() { NicSettingMap = new AdapterMappingArray(); }

      public Options Options { get; set; }
      public IdentitySettings Identity { get; set; }
      public GlobalIPSettings GlobalIPSettings { get; set; }
      public AdapterMappingArray NicSettingMap { get; set; }
   }

   public partial class Options : DataObject
   {
   }

   public partial class WinOptions : Options
   {
      public bool ChangeSID { get; set; }
      public bool DeleteAccounts { get; set; }
   }

   public partial class LinuxOptions : Options
   {
   }

   public partial class IdentitySettings : DataObject
   {
   }

   /// <summary>A Linux guest's identity: its host name and domain.</summary>
   public partial class LinuxPrep : IdentitySettings
   {
      public NameGenerator HostName { get; set; }
      public string Domain { get; set; }
   }

   /// <summary>A Windows guest's identity; the computer name is in its user data.</summary>
   public partial class Sysprep : IdentitySettings
   {
      public UserData UserData { get; set; }
   }

   public partial class UserData : DataObject
   {
      public string FullName { get; set; }
      public string OrgName { get; set; }
      public NameGenerator ComputerName { get; set; }
      public string ProductId { get; set; }
   }

   /// <summary>How a name is made: given, asked for at deployment, or derived from the machine's.</summary>
   public partial class NameGenerator : DataObject
   {
   }

   public partial class FixedName : NameGenerator
   {
      public string Name { get; set; }
   }

   public partial class UnknownNameGenerator : NameGenerator
   {
   }

   public partial class VirtualMachineNameGenerator : NameGenerator
   {
   }

   public partial class PrefixNameGenerator : NameGenerator
   {
      public string Base { get; set; }
   }

   public partial class GlobalIPSettings : DataObject
   {
   }

   /// <summary>The settings of one network card, by its MAC address.</summary>
   public partial class AdapterMapping : DataObject
   {
      public string MacAddress { get; set; }
      public IPSettings Adapter { get; set; }
   }

   public partial class AdapterMappingArray : DataArray<AdapterMapping>
   {
   }

   public partial class IPSettings : DataObject
   {
      public IpGenerator Ip { get; set; }
      public string SubnetMask { get; set; }
   }

   /// <summary>How an address is got: given, by DHCP, or asked for at deployment.</summary>
   public partial class IpGenerator : DataObject
   {
   }

   public partial class FixedIp : IpGenerator
   {
      public string IpAddress { get; set; }
   }

   public partial class DhcpIpGenerator : IpGenerator
   {
   }

   public partial class UnknownIpGenerator : IpGenerator
   {
   }
}
