/*
 * Groups identifiers from VmomiSupport.PrivilegeIds into three fixed lists: virtual machine
 * configuration, cloning and provisioning, and snapshot state. The constructor fills the lists
 * once, and read-only properties hand them out.
 */
using System.Collections;

namespace VpxClient.Common
{
   /// <summary>
   /// Globals.Vmomi.Initialize creates one instance per connection, and Reset drops it.
   /// </summary>
   public class PrivilegeIds
   {
      private ArrayList mVmConfigPrivIds, mVmClonePrivIds, mSnapshotPrivIds;

      public PrivilegeIds()
      {
         mVmConfigPrivIds = new ArrayList();
         mVmClonePrivIds = new ArrayList();
         mSnapshotPrivIds = new ArrayList();

         InitializePrivIds();
      }

      /// <summary>
      /// Returns the live ArrayList, so a caller that adds or removes entries changes it for every
      /// reader of Globals.Vmomi.PrivilegeIds. The other two properties behave the same way.
      /// </summary>
      public ArrayList VmConfigPrivIds
      {
         get { return mVmConfigPrivIds; }
      }

      public ArrayList VmClonePrivIds
      {
         get { return mVmClonePrivIds; }
      }

      public ArrayList SnapshotPrivIds
      {
         get { return mSnapshotPrivIds; }
      }

      /// <summary>
      /// Fills 13 configuration ids (3 interaction, 10 config), 4 provisioning ids and 4 snapshot
      /// ids. It adds without checking for duplicates, so a second run would double every entry;
      /// only the constructor calls it.
      /// </summary>
      private void InitializePrivIds()
      {
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Interact.DeviceConnection);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Interact.SetCDMedia);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Interact.SetFloppyMedia);

         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.Rename);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.AddExistingDisk);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.AddNewDisk);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.RemoveDisk);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.Memory);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.AddRemoveDevice);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.EditDevice);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.Settings);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.Resource);
         mVmConfigPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Config.AdvancedConfig);

         mVmClonePrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.Clone);
         mVmClonePrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.CreateTemplateFromVM);
         mVmClonePrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.DeployTemplate);
         mVmClonePrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.CloneTemplate);

         mSnapshotPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.State.CreateSnapshot);
         mSnapshotPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.State.RevertToSnapshot);
         mSnapshotPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.State.RemoveSnapshot);
         mSnapshotPrivIds.Add(VmomiSupport.PrivilegeIds.VirtualMachine.State.RenameSnapshot);
      }
   }
}
