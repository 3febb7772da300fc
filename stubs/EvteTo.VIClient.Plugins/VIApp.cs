// Stand-in for the outside plug-in SDK of the client (namespace EvteTo.VIClient.Plugins): the
// application object a plug-in is loaded with, and the inventory, session and property views it
// offers. Written from the client's plug-in manager, which implements them; called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace EvteTo.VIClient.Plugins
{
   /// <summary>A managed object as a plug-in sees it: its type name and id.</summary>
   public interface ManagedObjectReference
   {
      string WsdlTypeName { get; set; }

      string Id { get; set; }
   }

   public interface UserSession
   {
      string Key { get; }

      string UserName { get; }

      string Locale { get; }
   }

   /// <summary>Property values the client holds, as XML text.</summary>
   public interface PropertyCache
   {
      string GetValue(ManagedObjectReference propertyOwner, string propertyPath);
   }

   /// <summary>The client's inventory.</summary>
   public interface Inventory
   {
      event EventHandler TreeStyleChanged;

      string GetName(ManagedObjectReference mor);

      void NavigateTo(ManagedObjectReference mor);

      /// <summary>"Physical", "Virtual", "Datastores", "Networks" or "".</summary>
      string ViewStyle { get; }
   }

   /// <summary>An inventory tree a plug-in shows in its own view.</summary>
   public interface InventoryView
   {
      UserControl TreeControl { get; }

      ManagedObjectReference SelectedEntity { get; set; }

      string TreeStyle { get; set; }

      string[] TreeFilter { get; set; }
   }

   /// <summary>The names of the filters of an InventoryView.</summary>
   public static class InventoryViewFilters
   {
      public const string All = "All";
      public const string Datacenters = "Datacenters";
      public const string DatacenterFolders = "DatacenterFolders";
      public const string VirtualMachineFolders = "VirtualMachineFolders";
      public const string ComputeResourceFolders = "ComputeResourceFolders";
      public const string HostSystems = "HostSystems";
      public const string VirtualMachines = "VirtualMachines";
      public const string ComputeResources = "ComputeResources";
      public const string ResourcePools = "ResourcePools";
      public const string Datastores = "Datastores";
      public const string Networks = "Networks";
      public const string Templates = "Templates";
   }

   /// <summary>
   /// The places a plug-in can extend, by name. Views are keyed by the inventory type they show
   /// under ("Inventory." and the client's name of the type), menus by the menu they join.
   /// </summary>
   public static class TypeStrings
   {
      public static class Inventory
      {
         public const string Global = "Inventory.Global";
         public const string Datacenter = "Inventory.Datacenter";
         public const string Folder = "Inventory.Folder";
         public const string Cluster = "Inventory.Cluster";
         public const string Host = "Inventory.Host";
         public const string ResourcePool = "Inventory.ResourcePool";
         public const string Vm = "Inventory.Vm";
         public const string Template = "Inventory.Template";
      }

      public static class MainMenus
      {
         public const string File = "MainMenus.File";
         public const string Inventory = "MainMenus.Inventory";
         public const string Administration = "MainMenus.Administration";
         public const string Plugins = "MainMenus.Plugins";
         public const string Help = "MainMenus.Help";
      }

      public static class ContextMenus
      {
         public const string Tasks = "ContextMenus.Tasks";
      }

      public static class ScheduledTasks
      {
         public const string Global = "ScheduledTasks.Global";
      }

      /// <summary>The tree styles; not offered as extension points.</summary>
      public static class TreeStyle
      {
         public const string HostAndCluster = "HostAndCluster";
         public const string VmAndTemplate = "VmAndTemplate";
         public const string Datastore = "Datastore";
         public const string Network = "Network";
      }
   }

   /// <summary>The client as a plug-in sees it.</summary>
   public interface VIApp
   {
      /// <summary>The root view of each inventory type; a plug-in adds its views below it.</summary>
      Dictionary<string, View> Views { get; }

      Dictionary<string, Menu> Menus { get; }

      Dictionary<string, ScheduledTask> ScheduledTasks { get; }

      Inventory Inventory { get; }

      InventoryView NewInventoryViewInstance();

      ManagedObjectReference ServiceInstance { get; }

      PermissionsManager PermissionsManager { get; }

      PropertyCache PropertyCache { get; }

      string Key { get; set; }

      ArrayList ExtendibleTypes { get; }

      string ServiceUrl { get; }

      Cookie SessionCookie { get; }

      UserSession UserSession { get; }
   }
}
