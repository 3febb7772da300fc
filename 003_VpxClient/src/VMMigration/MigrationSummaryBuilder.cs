/*
 * Turns the output of a VM migration or relocation into two-column ListViewItem rows (label,
 * value) for a wizard summary list. The public constructor asks a MigrationWizard for each VM's
 * output and stores one UserControlDiskLocator.VMInfo per VM in mVMInfoArray; the protected
 * constructor leaves that array for a derived class to fill. AddSummaryItems joins destination
 * rows, relocation rows and, for a hot migration, a priority row, then appends them to the
 * ListView. Inventory names are looked up through VIService, so it has to be set before any
 * summary that names a VM, host, cluster or pool is built.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using ClusterComputeResource = Vmomi.ClusterComputeResource;
using HostSystem = Vmomi.HostSystem;
using VirtualDisk = Vmomi.Vm.Device.VirtualDisk;
using VirtualDisks = Vmomi.Vm.Device.VirtualDiskArray;
using Config = Vmomi.Vm.ConfigInfo;
using DiskLocatorArray = Vmomi.Vm.RelocateSpec.DiskLocatorArray;
using RelocateSpec = Vmomi.Vm.RelocateSpec;

namespace VpxClient.VMMigration
{
   internal class MigrationSummaryBuilder
   {
      private Vmomi.ComputeResource mDestComputeResource;
      private Vmomi.HostSystem mDestHostSystem;
      private Vmomi.ResourcePool mDestResourcePool;
      private Vmomi.VirtualMachine.MovePriority mMovePriority;
      private bool mBoolHotMigration;

      // NWz will use this to resolve moref to object name
      VmomiSupport.Service service;
      /// <summary>
      /// Holds the service that CreateDestinationSummary and CreateRelocateSummary use for name
      /// lookups; it stays null until a caller sets it, and those methods call through it without a
      /// null check.
      /// </summary>
      public VmomiSupport.Service VIService
      {
         get   { return service; }
         set   { service = value; }
      }

      /// <summary>
      /// One UserControlDiskLocator.VMInfo per VM, in the order added; CreateRelocateSummary walks
      /// it, and derived classes add to it directly.
      /// </summary>
      protected ArrayList mVMInfoArray = new ArrayList();

      // Localized strings
      protected static readonly string textHost = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.Host");
      protected static readonly string textCluster = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.Cluster");
      protected static readonly string textResPool = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.ResourcePool");
      protected static readonly string textDatastore = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.Datastore");
      protected static readonly string textDefaultLocation = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.DefaultLocation");
      protected static readonly string textCurrentLocation = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.CurrentLocation");
      protected static readonly string textConfigurationFile = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.ConfigurationFile");
      protected static readonly string textVirtualDisks = 
      Resource.GetString("VMMigration.MigrationSummaryBuilder.VirtualDisks");

      #region Summary Builders
   
      public MigrationSummaryBuilder(MigrationWizard migrationWizard)
      {
         Vmomi.Datastore datastore;
         DiskLocatorArray diskLocatorArray;

         // The out arguments overwrite the host, pool, priority and hot-migration fields on every
         // pass, so after the loop they hold the last VM's values; only the datastore and disk map
         // are kept per VM, inside each VMInfo.
         foreach (Vmomi.VirtualMachine virtualMachine in migrationWizard.VirtualMachines)
         {
            migrationWizard.GetWizardOutput(
               virtualMachine, 
               out mDestHostSystem, 
               out mDestResourcePool, 
               out datastore, 
               out diskLocatorArray,
               out mMovePriority,
               out mBoolHotMigration);
            var vmInfo = new UserControlDiskLocator.VMInfo(
               virtualMachine, 
               datastore, 
               diskLocatorArray);
            mVMInfoArray.Add(vmInfo);
         }
      }

      /// <summary>
      /// Leaves every destination field at its default (mBoolHotMigration false) and mVMInfoArray
      /// empty, so a derived class chooses which rows exist.
      /// </summary>
      protected MigrationSummaryBuilder()
      {
         // no args so that derived classes can access protected members
      }

      /// <summary>
      /// Rows are added in a fixed order: destination first, then datastore or disk rows, then the
      /// migration priority, which appears only when mBoolHotMigration is set.
      /// </summary>
      public virtual void AddSummaryItems(ListView listView)
      {
         ArrayList array = new ArrayList();

         array.AddRange(CreateDestinationSummary());
         array.AddRange(CreateRelocateSummary());

         if (mBoolHotMigration)
         {
            array.AddRange(CreateMovePrioritySummary());
         }

         foreach (ListViewItem item in array)
         {
            listView.Items.Add(item);
         }
      }

      private ICollection CreateMovePrioritySummary()
      {
         ArrayList array = new ArrayList();
         string name = Resource.GetString("VMMigration.MigrationSummaryBuilder.MigrationPriority");
         string val = GetMovePriorityText();
         array.Add(CreateSummaryItem(name, val));
         return array;
      }

      /// <summary>
      /// Maps the stored priority to localized text; an unrecognized value trips a debug assert and
      /// yields an empty string.
      /// </summary>
      private string GetMovePriorityText()
      {
         string strPriority = string.Empty;

         switch (mMovePriority)
         {
            case Vmomi.VirtualMachine.MovePriority.defaultPriority :
               strPriority = Resource.GetString("VMMigration.MigrationSummaryBuilder.DefaultPriority");
               break;
            case Vmomi.VirtualMachine.MovePriority.highPriority :
               strPriority = Resource.GetString("VMMigration.MigrationSummaryBuilder.HighPriority");
               break;
            case Vmomi.VirtualMachine.MovePriority.lowPriority :
               strPriority = Resource.GetString("VMMigration.MigrationSummaryBuilder.LowPriority");
               break;
            default:
               //Assert only since we would've chosen the default value
               //if the enum was unidentifiable
               VpxDebug.Assert(false, "Unknown MovePriority enum value");
               break;
         }
         return strPriority;
      }

      /// <summary>
      /// Builds at most one cluster or host row, then an optional resource pool row.
      /// </summary>
      virtual protected ICollection CreateDestinationSummary()
      {
         var array = new ArrayList();
         bool isObtained = false;
         
         // A cluster compute resource is shown by its own name; any other compute resource is
         // resolved to its host through Inventory.HostFor.
         if (mDestComputeResource != null)
         {
            if (mDestComputeResource is ClusterComputeResource) 
            {
               array.Add(CreateSummaryItem(
                  textCluster, 
                  this.service.Inventory.GetName(mDestComputeResource)));
            }
            else
            {
               HostSystem hostSystem =
                  service.Inventory.HostFor[mDestComputeResource];
               
               if (hostSystem!=null)
               {
                  array.Add(CreateSummaryItem(
                     textHost, 
                     this.service.Inventory.GetName(hostSystem)));
                  // Marks the host row as written, so the mDestHostSystem check below does not add
                  // a second Host row; when HostFor returns null, mDestHostSystem is used instead
                  // if present.
                  isObtained = true;
               }
            }
         }

         if (mDestHostSystem != null && !isObtained)
         {
            array.Add(CreateSummaryItem(
               textHost, 
               this.service.Inventory.GetName(mDestHostSystem)));
         }

         if (mDestResourcePool != null)
         {
            array.Add(CreateSummaryItem(
               textResPool, 
               this.service.Inventory.GetName(mDestResourcePool)));
         }

         return array;
      }

      /// <summary>
      /// Produces the storage rows for each VM in mVMInfoArray.
      /// </summary>
      virtual protected ICollection CreateRelocateSummary()
      {
         var array = new ArrayList();

         foreach (UserControlDiskLocator.VMInfo vmInfo in mVMInfoArray)
         {
            // A VM with no target datastore shows the current-location text instead of a datastore
            // name.
            string dsLoc = textCurrentLocation;

            if (vmInfo.Datastore != null)
            {
               dsLoc = vmInfo.Datastore.GetSummary().Name;
            }

            // VMs with a disk map get a name row, a .vmx row and one row per disk. The .vmx row
            // uses the same location text as the single-datastore row.
            if (vmInfo.DiskLocators != null && vmInfo.DiskLocators.Count > 0)
            {
               // display VM name
               array.Add(CreateSummaryItem(
                  this.service.Inventory.GetName(vmInfo.VirtualMachine),
                  string.Empty));

               // display .vmx file name and datastore name
               string header = string.Format(
                  Resource.GetString("VMMigration.MigrationSummaryBuilder.ConfigurationFileName"), 
                  textConfigurationFile);
               array.Add(CreateSummaryItem(
                  header, 
                  dsLoc));

               // display each disk file and datastore name
               array.AddRange(CreateDiskLocatorsSummary(
                  vmInfo.VirtualMachine, 
                  vmInfo.DiskLocators));
            }
            else
            {
               // display the datastore name
               array.Add(CreateSummaryItem(textDatastore, dsLoc));

               // don't need to put out the same summary item for each vm in the list
               break;
            }
         }

         return array;
      }
      #endregion Summary Builders

      #region Private Methods

      // Helper for creating ListViewItem
      private static object CreateSummaryItem(string name, string val)
      {
         // The name becomes the first column and val the second, through the item's SubItems; it
         // is returned as object so callers can put it into an ArrayList.
         ListViewItem item = new ListViewItem(name);
         item.SubItems.Add(val);
         return item;
      }

      /// <summary>
      /// A null disk map gives an empty collection; otherwise each locator gives one row with the
      /// disk's description and its target datastore name.
      /// </summary>
      private static ICollection CreateDiskLocatorsSummary(Vmomi.VirtualMachine vm, DiskLocatorArray diskLocatorArray)
      {
         ArrayList summaryArray = new ArrayList();
         
         if (null != diskLocatorArray)
         {
            foreach (RelocateSpec.DiskLocator diskLocator in diskLocatorArray)
            {
               int diskId                       = diskLocator.DiskId;
               // The locator's DiskId is matched against the Key of the VM's virtual disks to
               // recover the disk whose label and size are shown.
               VirtualDisk virtualDisk = FindVirtualDisk(vm, diskId);
               string virtualDiskDescription    = GetVirtualDiskDescription(virtualDisk);

               // test datastore for default convention or an actual datastore
               string dsLoc = textDefaultLocation;
               var ds = diskLocator.Datastore;
               if (ds != null)
               {
                  // with Summary, don't have to worry about initializing all properties
                  var summary = ds.GetSummary();
                  dsLoc = summary.Name;
               }

               string diskEntry = string.Format(Resource.GetString("VMMigration.MigrationSummaryBuilder.DiskLocatorName"), virtualDiskDescription);
               summaryArray.Add(CreateSummaryItem(diskEntry, dsLoc));
            }
         }

         return summaryArray;
      }

      /// <summary>
      /// Searches the VM's configured hardware devices in order for the VirtualDisk whose Key
      /// equals diskId; a null VM, config or hardware gives null.
      /// </summary>
      private static VirtualDisk FindVirtualDisk(Vmomi.VirtualMachine virtualMachine, int diskId)
      {
         VirtualDisk virtualDisk = null;

         if (null != virtualMachine)
         {
            Config config = virtualMachine.GetConfig();

            if (null != config)
            {
               Vmomi.Vm.VirtualHardware hardware = config.Hardware;

               if (null != hardware)
               {
                  Vmomi.Vm.Device.VirtualDeviceArray devices = hardware.Device;

                  foreach (Vmomi.Vm.Device.VirtualDevice device in devices)
                  {
                     if (device is Vmomi.Vm.Device.VirtualDisk)
                     {
                        VirtualDisk cast = device as Vmomi.Vm.Device.VirtualDisk;
                        
                        if (diskId == cast.Key)
                        {
                           // When two disks share a key, the first one found is kept and the later
                           // match only raises a debug assert.
                           if (null == virtualDisk)
                           {
                              // this is the one we're looking for
                              virtualDisk = cast;
                           }
                           else
                           {
                              VpxDebug.Assert(false, "VirtualDisk.Key dup");
                           }
                        }
                     }
                  }
               }
            }
         }

         return virtualDisk;
      }

      /// <summary>
      /// Describes a disk as "label (capacity)", or just the capacity when DeviceInfo is null.
      /// </summary>
      private static string GetVirtualDiskDescription(VirtualDisk virtualDisk)
      {
         long capInKB = virtualDisk.CapacityInKB;
         // CapacityInKB is passed with the unit prefix "k", unit "B" and base 1024, so
         // Format.Storage receives the size in binary kilobytes at full precision.
         string capStr = VpxClient.Common.Util.Format.Storage(
            capInKB, 
            VpxClient.Common.Util.Format.Prec.full, 
            "k", 
            null,
            "B", 1024);
         var desc = virtualDisk.DeviceInfo;
         string cmpStr;

         if (null != desc)
         {
            cmpStr = String.Format("{0} ({1})", desc.Label, capStr);
         }
         else
         {
            cmpStr = String.Format("{0}", capStr);
         }

         return cmpStr;
      }

      #endregion Private Methods
   }
}
