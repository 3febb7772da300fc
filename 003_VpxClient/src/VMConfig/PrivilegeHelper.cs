/*
 * Records, once at construction, which privileges Helper.CheckPrivilegeOnEntity reports on a
 * folder or VM, as plain boolean fields. Each field holds the result for one privilege id, mostly
 * from the VirtualMachine.Config group, with DeviceConnection, SetCDMedia and SetFloppyMedia taken
 * from VirtualMachine.Interact. BrowseDatastores is the one flag checked against a different
 * entity, the datacenter found for the given folder or VM.
 */
using System;


using VpxClient.Common;
using VpxClient.Common.Util;

namespace VpxClient.VMConfig
{
   /// <summary>
    /// Provides the relevant privileges for a given VM or folder being provisioned.
   /// After creation, members should be treated as immutable.
   /// </summary>
   public class PrivilegeHelper
   {
      /// <summary>
      /// Each flag is set once by the constructor and is false when the privilege check fails.
      /// </summary>
      public bool AddExistingDisk;
      public bool AddRemoveDevice;
      public bool AddNewDisk;
      public bool AdvancedConfig;
      public bool CPUCount;
      public bool DeviceConnection;
      public bool EditDevice;
      public bool Memory;
      public bool RawDevice;
      public bool RemoveDisk;
      public bool Rename;
      public bool Resource;
      public bool SetCDMedia;
      public bool SetFloppyMedia;
      public bool Settings;
      public bool DiskExtend;
      public bool BrowseDatastores;  // This privilege is on the datacenter object

      /// <summary>
      /// Shared by the two public constructors, which accept only a Folder or a VirtualMachine and
      /// cast it to ManagedEntity; being protected, it admits other entity types only through a
      /// subclass.
      /// </summary>
      protected PrivilegeHelper(Vmomi.ManagedEntity e)
      {
         AddExistingDisk = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.AddExistingDisk);
         AddRemoveDevice = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.AddRemoveDevice);
         AddNewDisk = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.AddNewDisk);
         AdvancedConfig = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.AdvancedConfig);
         CPUCount = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.CPUCount);
         DeviceConnection = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Interact.DeviceConnection);
         EditDevice = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.EditDevice);
         Memory = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.Memory);
         RemoveDisk = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.RemoveDisk);
         RawDevice = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.RawDevice);
         Rename = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.Rename);
         Resource = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.Resource);
         SetCDMedia = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Interact.SetCDMedia);
         SetFloppyMedia = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Interact.SetFloppyMedia);
         Settings = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.Settings);
         DiskExtend = Helper.CheckPrivilegeOnEntity(e, VmomiSupport.PrivilegeIds.VirtualMachine.Config.DiskExtend);

         // Browsing datastores depends on Datastore.Browse on the entity's datacenter, not on the
         // entity itself.
         Vmomi.Datacenter dc = ((VmomiSupport.BaseService)Globals.Vmomi.Service).Inventory.DatacenterFor[e];
         // The inventory lookup may give no datacenter; BrowseDatastores then keeps its default of
         // false, so browsing counts as not permitted.
         if (dc != null)
         {
            BrowseDatastores = Helper.CheckPrivilegeOnEntity(dc, VmomiSupport.PrivilegeIds.Datastore.Browse);
         }
      }

      public PrivilegeHelper(Vmomi.Folder folder)
         : this((Vmomi.ManagedEntity)folder)
      {
      }

      public PrivilegeHelper(Vmomi.VirtualMachine vm)
         : this((Vmomi.ManagedEntity)vm)
      {
      }
   }
}
