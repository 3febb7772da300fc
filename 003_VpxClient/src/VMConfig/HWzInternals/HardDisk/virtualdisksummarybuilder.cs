/*
 * Writes the summary rows for the virtual disk device, reading every choice from the
 * VirtualDiskBuilder behind DeviceBuilder and emitting label/value pairs through SummaryWriter.
 * The disk option picks the first row, and the None option writes nothing at all. The other
 * options then share the virtual node, disk mode and optional switch rows. Reuse adds a file path
 * row and mapped LUN adds three more rows. CheckValid accepts only a VirtualDiskBuilder.
 */
using System;
using System.Text;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;

using VpxClient.Common.Localization;
using Vmomi.Vm.Device;
using Vmomi.Host;
namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
   internal class VirtualDiskSummaryBuilder : DeviceSummaryBuilder
   {
      public VirtualDiskSummaryBuilder()
      {
      }

      public override void BuildDeviceSummary()
      {
         // The as-cast yields null when DeviceBuilder is some other builder type; CheckValid
         // rejects that case.
         VirtualDiskBuilder vdBuilder = DeviceBuilder as VirtualDiskBuilder;

         // Returning here means a page group with no disk produces no rows, not even the virtual
         // node.
         if (vdBuilder.CreateDiskOption == VirtualDiskBuilder.CreateDiskOptions.None)
         {
            //None Option
            return;
         }
         else if (vdBuilder.CreateDiskOption == VirtualDiskBuilder.CreateDiskOptions.CreateDisk)
         {
            // Both arguments are resource keys, whereas AddLocalizedItem below gets a value that
            // is already text.
            SummaryWriter.AddLocalizedItem2("HWz.VirtualDisk.SummaryCreateType", "HWz.VirtualDisk.SummaryCreateNewDisk");
            SummaryWriter.AddLocalizedItem("HWz.VirtualDisk.SummaryDiskCapacity", vdBuilder.CapacityString);
            SummaryWriter.AddLocalizedItem("HWz.VirtualDisk.SummaryDatastoreName", vdBuilder.DatastoreName);
         }
         else if (vdBuilder.CreateDiskOption == VirtualDiskBuilder.CreateDiskOptions.ReuseDisk)
         {
            // The disk file path for this option is written later, after the virtual node row.
            SummaryWriter.AddLocalizedItem2("HWz.VirtualDisk.SummaryCreateType", "HWz.VirtualDisk.SummaryUseExistingDisk");
         }
         else if (vdBuilder.CreateDiskOption == VirtualDiskBuilder.CreateDiskOptions.MappedLun)
         {
            SummaryWriter.AddLocalizedItem2("HWz.VirtualDisk.SummaryCreateType", "HWz.VirtualDisk.SummaryUseMappedLun");
         }
         else if (vdBuilder.CreateDiskOption == VirtualDiskBuilder.CreateDiskOptions.UnmappedLun)
         {
            // Unmapped LUN writes only this type row and then the shared rows below.
            SummaryWriter.AddLocalizedItem2("HWz.VirtualDisk.SummaryCreateType", "HWz.VirtualDisk.SummaryUseUnmappedLun");
         }
         else
         {
            // An unknown option asserts in debug builds, then still falls through to the shared
            // rows without any type row.
            VpxDebug.Assert(false);
         }

         //Virtual Node
         Object virtualNode;
         // Choice 1 reads the selection from the SCSI node list and choice 2 from the IDE list;
         // any other choice leaves the node null.
         if (vdBuilder.BusSwitch.GetChoice() == 1)
         {
            virtualNode = vdBuilder.GetScsiVirtualNodes().SelectedItem;
         }
         else if (vdBuilder.BusSwitch.GetChoice() == 2)
         {
            virtualNode = vdBuilder.GetIdeVirtualNodes().SelectedItem;
         }
         else
         {
            virtualNode = null;
         }

         // A missing node is shown as a localized placeholder, which also keeps the ToString call
         // below from failing on null.
         if (null == virtualNode)
         {
            virtualNode = Resource.GetString("Common.Rules.NullParen");
         }

         SummaryWriter.AddLocalizedItem(
            "HWz.BusDisk.SummaryVirtualNode",
            virtualNode.ToString());

         // Placed after the virtual node row so the file path follows it in the list.
         if (vdBuilder.CreateDiskOption == VirtualDiskBuilder.CreateDiskOptions.ReuseDisk)
         {
            SummaryWriter.AddLocalizedItem("HWz.VirtualDisk.SummaryDiskFilePath",
               vdBuilder.VmDiskInfoPath);
         }

         string diskModeStr = ConfigHelpers.GetDiskModeString(vdBuilder.DiskMode);
         // The disk mode row is omitted when the helper returns null or an empty string.
         if ((null != diskModeStr) && (string.Empty != diskModeStr))
         {
            SummaryWriter.AddLocalizedItem(
               "HWz.VirtualDisk.SummaryDiskMode",
               diskModeStr);
         }

         // The switch's Enabled state, not its value, decides whether the row appears; the value
         // is shown through its ToString text.
         if (vdBuilder.WriteThroughSwitch.Enabled)
         {
            SummaryWriter.AddSummaryItem(
               Resource.GetString("HardDisk.VirtualDiskSummaryBuilder.WriteNode"),
               vdBuilder.WriteThrough.ToString());
         }

         if (vdBuilder.SplitBackingFileSwitch.Enabled)
         {
            SummaryWriter.AddSummaryItem(
               Resource.GetString("HardDisk.VirtualDiskSummaryBuilder.SplitFile"),
               vdBuilder.SplitBackingFile.ToString());
         }

         if (vdBuilder.FlatBackingFileSwitch.Enabled)
         {
            SummaryWriter.AddSummaryItem(
               Resource.GetString("HardDisk.VirtualDiskSummaryBuilder.FlatFile"),
               vdBuilder.FlatBackingFile.ToString());
         }

         // Mapped LUN adds up to three rows: the target LUN if one is selected, the compatibility
         // mode, and the datastore for the mapping.
         if (VirtualDiskBuilder.CreateDiskOptions.MappedLun == vdBuilder.CreateDiskOption)
         {
            Object tgtLun = vdBuilder.TargetLunInfos.SelectedItem;
            if (null != tgtLun)
            {
               SummaryWriter.AddLocalizedItem("HWz.VirtualDisk.SummaryTargetLun", tgtLun.ToString());
            }

            // Any mode other than Physical is shown as virtual.
            SummaryWriter.AddLocalizedItem2("HWz.VirtualDisk.SummaryCompatibilityMode",
               VirtualDiskBuilder.CompatibilityType.Physical == vdBuilder.CompatibilityMode ?
               "HWz.VirtualDisk.SummaryCompatibilityPhysical" :
               "HWz.VirtualDisk.SummaryCompatibilityVirtual");

            string nameStr = string.Empty;
            // With no datastore chosen, the row shows the localized text under the StorewithVM key
            // in place of a name.
            if (null != vdBuilder.Datastore)
            {
               nameStr = vdBuilder.DatastoreName;
            }
            else
            {
               nameStr = Resource.GetString("HardDisk.VirtualDiskSummaryBuilder.StorewithVM");
            }

            SummaryWriter.AddLocalizedItem("HWz.VirtualDisk.SummaryMappedDatastore",
               nameStr);
         }
      }

      /// <summary>
      /// The base checks run first; the type check then backs up the as-cast in BuildDeviceSummary.
      /// </summary>
      protected override Boolean CheckValid()
      {
         if (!base.CheckValid())
            return false;

         if (!(DeviceBuilder is VirtualDiskBuilder))
            return false;

         return true;
      }
   }
}
