// Stand-in for the outside client framework's legacy template manager of the server API
// (Vmomi.LegacyTemplateManager, Vmomi.LegacyTemplate): the templates of the server's old format,
// kept on a host's datastore or in the server's own repository, which can be upgraded to
// templates of the inventory or taken out of the list. The templates are the data file's
// <legacyTemplates> section (StandInServer.VmOperations.cs). Adds to ServiceTypes.cs. Written from
// the callers (the legacy template upgrade wizard); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class LegacyTemplate
   {
      /// <summary>A disk of the template, with its size in KB.</summary>
      public partial class DiskInfo : DataObject
      {
         public long CapacityKb { get; set; }
      }

      public partial class DiskInfoArray : DataArray<DiskInfo>
      {
      }

      /// <summary>The server's key of the template.</summary>
      public string Id { get; set; }
      /// <summary>Whether the template is kept on a host's datastore (else in the server's repository).</summary>
      public bool HostBased { get; set; }
      /// <summary>The template's configuration file: on a datastore, its address within the datastore's.</summary>
      public string ConfigPath { get; set; }
      public DiskInfoArray DiskInfo_ { get; set; }
      /// <summary>Whether the template's disks are IDE disks.</summary>
      public bool? IdeDiskUsed { get; set; }
   }

   public partial class LegacyTemplateManager
   {
      private VmomiSupport.StandInServer Server
      {
         get { return ((VmomiSupport.BaseService)Host).Server; }
      }

      /// <summary>The templates of the old format the server keeps.</summary>
      public LegacyTemplateArray GetLegacyTemplates()
      {
         return (LegacyTemplateArray)GetProperty("template") ?? new LegacyTemplateArray();
      }

      /// <summary>
      /// Upgrades a template to a template of the inventory, in the folder, on the host and on
      /// the datastore given, as a task; the template leaves the list. The task's result is the
      /// new template.
      /// </summary>
      public Task UpgradeTemplate(string id, Folder folder, HostSystem host, Datastore datastore)
      {
         return Server.UpgradeLegacyTemplate(this, id, folder, host, datastore);
      }

      /// <summary>Takes a template out of the list, leaving its files.</summary>
      public void RemoveTemplateFromInventory(string id)
      {
         Server.RemoveLegacyTemplate(this, id);
      }
   }
}
