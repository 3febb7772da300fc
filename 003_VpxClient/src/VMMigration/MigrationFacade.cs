/*
 * Moves virtual machines from the client. The chosen machines, compute resource, resource pool and
 * host are stored in fields that are shared with a MigrationValidator. The host's connection and
 * maintenance state are checked, and all machines must share one power state. Validator tests then
 * run, and their errors or warnings are shown. After that, MigrationWizard runs and one migrate or
 * relocate task is submitted per machine. MigrateOrRelocate is the main path;
 * MigrateVmsToHostSystem sets the host first and marks it so the wizard starts with that host.
 * Static helpers decide from an extra-config key whether machines need complete vMotion, and
 * submit empty relocate specs for them.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using System.Collections.Generic;
using Vmomi;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.VMMigration
{
   /// <summary>
   /// This class is to be the Bridge between VI Client and VMMigration dll 
   /// </summary>
   class MigrationFacade   
   {
      /// <summary>
      /// Receives the current machines, pool, host and cluster for its tests; its last result,
      /// events and exception feed ConfirmWarning, and its host is updated per machine in
      /// RunMigrationWizard.
      /// </summary>
      private MigrationValidator mValidator = new MigrationValidator();

      /// <summary>
      /// Set by CheckPowerStates: true when the first machine is powered on. It picks the test
      /// branch in MigrateOrRelocate and the migrate-versus-relocate choice in RunMigrationWizard.
      /// </summary>
      bool                       mMigrate = false ;
      
      /// <summary>
      /// Set only by MigrateVmsToHostSystem when its host passes CheckHostState; RunMigrationWizard
      /// then presets that host in the wizard. Nothing in this class sets it back to false.
      /// </summary>
      bool                       mSkipHost = false;

      Vmomi.VirtualMachineArray mVirtualMachineArray;

      Vmomi.ComputeResource mComputeResource;
      Vmomi.ResourcePool    mResourcePool;
      /// <summary>
      /// Null means no host is known yet. MigrateOrRelocate looks one up only while it is null, so
      /// a host set earlier on this instance is kept.
      /// </summary>
      Vmomi.HostSystem      mHostSystem = null;

      /**
       * Wrap the migrate and relocate entry points in the dll
       */ 
      public void MigrateOrRelocate(Vmomi.VirtualMachineArray virtualMachineArray,
         Vmomi.ComputeResource  computeResource, 
         Vmomi.ResourcePool    resourcePool)
      {
         // initialize the source entities required for the validation
         mValidator.VirtualMachineArray = 
            mVirtualMachineArray = virtualMachineArray;
         mValidator.ResourcePool = 
            mResourcePool = resourcePool;
         mComputeResource = computeResource;
         try 
         {
            // LookupHostSystem yields a host only for a standalone compute resource; for a cluster
            // it returns null, the host check below is skipped and the wizard is left to choose a
            // host.
            if (mHostSystem == null)
            {
               mValidator.HostSystem = mHostSystem = LookupHostSystem(
                  computeResource);
            }

            if (mHostSystem != null)
            {
               // A disconnected host or one in maintenance mode ends the operation before any
               // power-state check or test runs.
               if (!CheckHostState())
               {
                  // error message has been displayed
                  return;
               }
            }

            // Validate compute resource for migration
            if (computeResource is Vmomi.ClusterComputeResource)
            {
               // A cluster target is passed to the validator so its tests can use it.
               mValidator.Cluster = computeResource as Vmomi.ClusterComputeResource;
            }

            // CheckPowerStates also sets mMigrate, so it has to run before the branch below reads
            // that flag.
            if (!CheckPowerStates())
            {
               //error message has been displayed
               return;
            }
            // Powered-on machines with a known host and pool: the tests run and the wizard opens
            // only if ConfirmWarning accepts the result.
            if (mMigrate && mHostSystem != null && mResourcePool != null)
            {
               mValidator.RunTests(EnumTest.Source, EnumTest.Compat, 
                                   EnumTest.Disk, EnumTest.Pool);
               if (ConfirmWarning() == true)
               {
                  RunMigrationWizard();
               }        
               
            }
            else
            {
               // Powered-off machines, or a missing host or pool: tests run only when a host is
               // known, with Pool listed before Disk; with no host the wizard opens without any
               // validation.
               if (mHostSystem != null)
               {
                  mValidator.RunTests(EnumTest.Source, EnumTest.Compat, 
                                      EnumTest.Pool, EnumTest.Disk);

                  if (ConfirmWarning() == false)
                  {
                     return;
                  }
               }

               RunMigrationWizard();
            }
         }
         catch (Exception e)
         {
            // Exceptions from the host lookup, the tests or the wizard are shown in a dialog
            // instead of propagating to the caller.
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }




      public void MigrateVmsToHostSystem(Vmomi.VirtualMachineArray virtualMachineArray, 
         Vmomi.HostSystem hostSystem,
         Vmomi.ResourcePool resourcePool)
      {
         mValidator.VirtualMachineArray = 
            mVirtualMachineArray = virtualMachineArray;
         mValidator.ResourcePool = 
            mResourcePool = resourcePool;
         // The compute resource is taken from the host's inventory entry, so the shared
         // MigrateOrRelocate path gets the same inputs as a compute-resource selection.
         mComputeResource = 
            VpxClient.Common.Globals.Vmomi.Service.Inventory.ComputeResourceFor[hostSystem];
         // Setting mHostSystem here makes MigrateOrRelocate skip LookupHostSystem and keep this
         // host.
         mValidator.HostSystem = mHostSystem  = hostSystem;          
         try
         {           
            if (mHostSystem != null)
            {
               // When the host passes, mSkipHost makes the wizard start with this host.
               // MigrateOrRelocate repeats the check and stops if it fails.
               if (CheckHostState())
               {
                  // user wants to migrate to a single host.  
                  //  We'll adapt our code to account for this
                  mSkipHost = true;
               }
            }
            MigrateOrRelocate(virtualMachineArray, mComputeResource, resourcePool);
         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      /*
       * Check the ConnectionState or InMaintenanceMode to ensure properly functioning host
       */ 
      bool CheckHostState()
      {
         // Both callers test mHostSystem before calling; this throw only guards other calls.
         if (mHostSystem == null)
         {
            throw new ApplicationException("mHostSystem is null");
         }

         // The cast assumes the inventory node for a host object is a HostSystemNode.
         VmomiSupport.HostSystemNode host_node =
            (VmomiSupport.HostSystemNode) VpxClient.Common.Globals.
            Vmomi.Service.Inventory.GetNode(mHostSystem);

         // Connection is checked before maintenance mode, so a disconnected host reports only the
         // disconnected message.
         bool is_connected = 
            Vmomi.HostSystem.ConnectionState.connected == host_node.ConnectionState;
         if (!is_connected)
         {
            string msg = Resource.GetString("VMMigration.MigrationWizardDest.HostDisconnected");
            VpxClientCommon.Util.Dialogs.ShowInfo(msg);
            // Callers return at once on false, relying on the info dialog already having been
            // shown here.
            return false;
         }

         if (host_node.InMaintenanceMode)
         {
            string msg = Resource.GetString("VMMigration.MigrationWizardDest.HostInMaintenanceMode");
            VpxClientCommon.Util.Dialogs.ShowInfo(msg);
            return false;
         }
            
         return true;

      }

      /// <summary>
      /// Validate whether the virtual machines can be migrated or not and if yes then 
      /// process the one way upgrades(<see cref="MigrationValidator"/>
      /// </summary>
      /// <remarks>Show warning dialog for the same</remarks>
      bool ConfirmWarning()
      {
          

         // If it's AOK to migate, then launch warning dialog if any
         // warnings exist. 
         mValidator.CheckAndWarnOneWayUpgrade();
         
         // These getters report the outcome of the last RunTests call, so ConfirmWarning must
         // follow RunTests.
         bool last_succeeded = mValidator.GetLastSucceeded();
         if (!last_succeeded)
         {
            // On failure the error dialog lists the validator's events and exception, and false is
            // returned however the user closes it.
            using(FormMigrationErrors dialog = new FormMigrationErrors(
                                               mValidator.GetLastEventArray(), 
                                               mValidator.GetLastException()))
            {
                // Owning the dialog by the main application window keeps it tied to that window.
                dialog.Owner = VpxClient.Common.Globals.TheApp;
                dialog.ShowDialog();
            }
            return false;
         }
         else if (last_succeeded && mValidator.GetLastEventArray().Count > 0)
         {               
            // Success with events shows the warnings, and only a Yes answer continues. Success
            // with no events skips the dialog and returns true.
            using(FormMigrationWarnings dialog = new FormMigrationWarnings())
            {
                dialog.mEventArray = mValidator.GetLastEventArray();
                DialogResult dialog_result = dialog.ShowDialog();
                if (DialogResult.Yes != dialog_result)
                {
                    // Just a reminder - allowed user to no or cancel the migration warning dialog
                    return false;
                }
            }
         }
         return true;

      }

      /*
       * Check to see if power state of all machines in array of virtual machines is 
       * the same.  Report an error and do not migrate.
       */ 
      bool CheckPowerStates()
      {
         // Only check power states for migrate
         // default to off power state.
         bool migrate = false;
         // The first machine sets the expected state; a null or empty array leaves migrate false.
         if (mVirtualMachineArray != null && mVirtualMachineArray.Count > 0)
         {
            migrate = IsVirtualMachinePowered(mVirtualMachineArray[0]);
         }
         // mMigrate is stored before the loop, so it is set even when the check then fails.
         mMigrate = migrate;
         // The first element is compared with itself again. Example: states on, on, off give
         // migrate true, and the third machine mismatches, so the error shows and false is
         // returned.
         foreach (Vmomi.VirtualMachine virtual_machine in mVirtualMachineArray)
         {
            if (IsVirtualMachinePowered(virtual_machine) != migrate)
            {
               VpxClientCommon.Util.Dialogs.ShowError( 
                  VpxClient.Common.Localization.Resource.GetString("Common.Util.MigrateError"),     
                  VpxClient.Common.Localization.Resource.GetString("Common.Util.MigrateErrorCaption")
                  );
               return false;
            }
         }
         return true;
      }

      /*
       * Check to see if VM is powered on
       */ 
      static bool IsVirtualMachinePowered(Vmomi.VirtualMachine virtualMachine)
      {
         // A null machine, and any state other than poweredOn, counts as not powered.
         bool status = false;
         if (virtualMachine != null)
         {
            Vmomi.Vm.Summary vm_summary = virtualMachine.GetSummary();
            Vmomi.VirtualMachine.PowerState power_state = 
               vm_summary.Runtime.PowerState;
            if (Vmomi.VirtualMachine.PowerState.poweredOn == power_state)
            {
               status = true;
            }
         }
         return status;
      }
      /*
       * Run the wizard
       */
      void RunMigrationWizard()
      {
         // The finally block disposes the wizard whether Run completes, is cancelled or throws.
         MigrationWizard wizard = new MigrationWizard();
         try
         {
            wizard.Initialize(
               mVirtualMachineArray, 
               mComputeResource, 
               mResourcePool); 

            // The host is preset only when MigrateVmsToHostSystem validated one for this facade.
            if (mSkipHost)
            {
               if (mHostSystem != null)
               {
                  wizard.SetHost(mHostSystem);
               }
            }

            // The wizard is told whether this is a powered-on migrate, as decided by
            // CheckPowerStates.
            wizard.Migrate = mMigrate;

            bool wizard_output = 
               wizard.Run(VpxClient.Common.Globals.TheApp);

            // False from Run means no output to act on, so no tasks are submitted.
            if (!wizard_output)
            {
               return;
            }
            // Each machine gets its own wizard output and its own task. Tasks are submitted and
            // watched, not awaited, so the loop does not wait for them to finish.
            foreach (VirtualMachine virtual_machine 
                     in mVirtualMachineArray)
            {
               HostSystem host_system;
               ResourcePool resource_pool;
               Datastore datastore;
               Vmomi.Vm.RelocateSpec.DiskLocatorArray disk_locator_array;
               VirtualMachine.MovePriority move_priority;
               wizard.GetWizardOutput(
                  virtual_machine, out host_system, out resource_pool,
                  out datastore, out disk_locator_array,  
                  out move_priority);
               // The validator's host is updated per machine before IsHotUpgrade is asked below.
               mValidator.HostSystem = host_system;

               // if the resource pool is in fact the top level resource pool
               // then we just use null
               if (resource_pool != null)
               {
                  // The chosen pool is compared with the pool the machine is in now, according to
                  // the inventory topology; if they match, null is sent.
                  if (resource_pool == VpxClient.Common.Globals.Vmomi.Service.
                                          Inventory.Topology.ResourcePoolOf(
                                          virtual_machine))
                  {
                     resource_pool = null;
                  }
               }

               // For Maui+ we will do VMotion unless we are doing a
               // hot-upgrade (which requires a Relocate of the VM)
               if (mMigrate && !mValidator.IsHotUpgrade())
               {
                  // The migrate call gets a null power state and ignores the datastore and disk
                  // choices from the wizard.
                  SubmitMigrateTask(
                     virtual_machine, resource_pool,
                     host_system, move_priority, null);
               }
               else
               {
                  // Relocate is used for powered-off machines and hot upgrades; it carries the
                  // datastore and per-disk locators.
                  SubmitRelocateTask(
                     virtual_machine, resource_pool,
                     host_system,   datastore, 
                     disk_locator_array);
               }
            }
         }
         finally
         {
            if (wizard != null)
            {
               wizard.Dispose();
            }
         }

      }

      /// <summary>
      /// Starts the server-side migrate and hands the returned task to TaskMonitor with the updates
      /// manager, returning without waiting for it.
      /// </summary>
      static void SubmitMigrateTask(
         Vmomi.VirtualMachine virtualMachine, 
         Vmomi.ResourcePool resourcePool, 
         Vmomi.HostSystem hostSystem,  
         Vmomi.VirtualMachine.MovePriority priority,
         Vmomi.VirtualMachine.PowerStateOptional powerstate)
      {
         Vmomi.Task task;
         task = virtualMachine.Migrate(resourcePool, hostSystem, priority, powerstate);
         VpxClientCommon.TaskMonitor.Watch(task, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
      }
      /*
       * Given a table of selections, launch a relocation task
       */ 
      static void SubmitRelocateTask(
         Vmomi.VirtualMachine virtualMachine, 
         Vmomi.ResourcePool resourcePool, 
         Vmomi.HostSystem   hostSystem,  
         Vmomi.Datastore    datastore, 
         Vmomi.Vm.RelocateSpec.DiskLocatorArray diskLocatorArray
         )
      {
         Vmomi.Task task;

         Vmomi.Vm.RelocateSpec spec = new Vmomi.Vm.RelocateSpec();
         spec.Pool = resourcePool;
         spec.Host = hostSystem;
         spec.Disk = diskLocatorArray;
         spec.Datastore = datastore;
         // Disk locators without a datastore are dropped before the spec is sent.
         FixDiskLocators(spec);
         task = virtualMachine.Relocate(spec);
         VpxClientCommon.TaskMonitor.Watch(task, VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
      }

      /*
       * Find the HostSystem for the standalone ComputeResource
       */ 
      static Vmomi.HostSystem LookupHostSystem(Vmomi.ComputeResource computeResource)
      {
         // Returns null for a null input or a cluster. For a standalone resource it returns the
         // managed object of the node's HostSystemNode.
         Vmomi.HostSystem host_system = null;
         if (computeResource != null && 
            !(computeResource is Vmomi.ClusterComputeResource))
         {
            VmomiSupport.ComputeResourceNode computeResourceNode =
               (VmomiSupport.ComputeResourceNode) VpxClient.Common.
               Globals.Vmomi.Service.Inventory.GetNode(computeResource);

             host_system = (Vmomi.HostSystem) 
                           computeResourceNode.HostSystemNode.ManagedObject;
         } 
         return host_system;
      }

      /// <summary>
      /// Rebuilds the disk list, keeping in order only the locators that have a datastore. For
      /// example, A(ds1), B(null), C(ds2) becomes A, C. A null spec or null Disk is left untouched;
      /// a list with no datastores becomes empty, not null.
      /// </summary>
      public static void FixDiskLocators(
                                        Vmomi.Vm.RelocateSpec relocateSpec)
      {
         if (relocateSpec != null && relocateSpec.Disk != null)
         {
            Vmomi.Vm.RelocateSpec.DiskLocatorArray tmp_disk = 
               new Vmomi.Vm.RelocateSpec.DiskLocatorArray();
            
            foreach (Vmomi.Vm.RelocateSpec.DiskLocator diskLocator
                     in relocateSpec.Disk)
            {
               if (diskLocator.Datastore != null)
               {
                  tmp_disk.Append(diskLocator);
               }
            }
            relocateSpec.Disk = tmp_disk;
         }
      }

      /// <summary>
      /// Converts the list and delegates to the VirtualMachineArray overload; elements that are not
      /// virtual machines are left out of the check.
      /// </summary>
      public static bool CanMigrateArray(System.Collections.ArrayList arrayList, out bool needCompleteVmotion)
      {
         
         bool status = true;

         Vmomi.VirtualMachineArray virtualMachineArray= ConvertToVirtualMachineArray(arrayList);

         status = CanMigrateArray(virtualMachineArray, out needCompleteVmotion);

         return status;
      }

      public static Vmomi.VirtualMachineArray ConvertToVirtualMachineArray(System.Collections.ICollection collection)
      {
         // Builds a new array and leaves the input collection unchanged.
         Vmomi.VirtualMachineArray virtualMachineArray= new Vmomi.VirtualMachineArray();
         foreach (object obj in collection)
         {
            Vmomi.VirtualMachine virtual_machine = 
                     obj as Vmomi.VirtualMachine;
            if (virtual_machine != null)
            {
               virtualMachineArray.Append(virtual_machine);
            }
            else
            {
               // A non-VM element trips a debug assertion and is skipped, so the result can be
               // shorter than the input.
               VpxDebug.Assert( false, 
                  "Wrong array element - VirtualMachine expected");
            }
         }
         return virtualMachineArray;
      }

      /// <summary>
      /// Find out whether all vms can be migrated together as a batch operation or not
      /// and at the same time find out if any vm needs complete vmotion.
      /// </summary>
      /// <param name="virtualMachineArray"></param>
      /// <param name="needCompleteVmotion">true if at least one of the vms needs complete vmotion</param>
      /// <returns>false if vms that need complete vmotion are mixed with vms that don't</returns>
      public static bool CanMigrateArray(Vmomi.VirtualMachineArray virtualMachineArray,
                                        out bool needCompleteVmotion)
      {
         // Example: three machines with one needing complete vMotion give counts 1 and 2, so it
         // returns false with needCompleteVmotion true. If all three need it, both are true. A
         // null or empty array returns true with needCompleteVmotion false.
         bool status = true;
         int cannot_complete_vmotion_num = 0; 
         int can_complete_vmotion_num = 0; 
         needCompleteVmotion = false;
         if (virtualMachineArray != null)
         {
            foreach (Vmomi.VirtualMachine virtual_machine 
                     in virtualMachineArray)
            {
               if (NeedsCompleteVmotion(virtual_machine) == true)
               {
                  cannot_complete_vmotion_num++;
                  needCompleteVmotion = true;
               }
               else
               {
                  can_complete_vmotion_num++;
               }
            }
         }
         // can't mix vMotion of VMs which are not vMotion-able (powered on)
         // with those that need complete vMotion
         if ( (cannot_complete_vmotion_num > 0) && 
            (can_complete_vmotion_num > 0) )
         {
            status = false;
         }
         return status;
      }

      /// <summary>
      /// Any exception from GetConfig is swallowed, and the machine is treated as not needing
      /// complete vMotion.
      /// </summary>
      public static bool NeedsCompleteVmotion(Vmomi.VirtualMachine virtualMachine)
      {
         bool status = false;
         if (virtualMachine != null)
         {
            Vmomi.Vm.ConfigInfo config_info = null;
            try
            {
               config_info = virtualMachine.GetConfig();
            }
            catch
            {
            }

            if (config_info != null)
            {
               Vmomi.Option.OptionValueArray extra_config_array = 
                  config_info.ExtraConfig;
               status = NeedsCompleteVmotion(extra_config_array);
            }
         }
         return status;
      }

      public static bool NeedsCompleteVmotion(
         Vmomi.Option.OptionValueArray extraConfig)
      {
         
         // No extra config means nothing needs complete vMotion.
         if (extraConfig == null)
         {
            return false;
         }

         foreach (Vmomi.Option.OptionValue option_value 
                  in extraConfig)
         {
            // The key is matched by suffix, and the value must be a non-empty string; non-string
            // values are ignored. The first match returns true.
            if (option_value.Key != null && 
                option_value.Key.EndsWith("DMotionParent"))
            {
               if (option_value.Value is string && 
                  (string) option_value.Value !=  "")
               {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// This is a helper method for DoCompleteVmotion(VirtualMachine)
      /// </summary>
      public static void DoCompleteVmotion(System.Collections.ICollection collection)
      {
         Vmomi.VirtualMachineArray virtualMachineArray=
            ConvertToVirtualMachineArray(collection);
         DoCompleteVmotion(virtualMachineArray);
      }

      /// <summary>
      /// Machines are relocated one after another. An exception on one stops the rest, since
      /// nothing here catches it.
      /// </summary>
      public static void DoCompleteVmotion(Vmomi.VirtualMachineArray virtualMachineArray)
      {
         foreach (Vmomi.VirtualMachine virtual_machine 
                  in virtualMachineArray)
         {
            DoCompleteVmotion(virtual_machine);
         }
      }

      public static void DoCompleteVmotion(Vmomi.VirtualMachine virtualMachine)
      {
         // A fresh spec with no host, pool or disks is sent, and the task that Relocate returns is
         // not kept.
         Vmomi.Vm.RelocateSpec relocateSpec = Vmomi.Vm.RelocateSpec.NewInstance();

         // watching the task within the atomic operation will cause problems
         virtualMachine.Relocate(relocateSpec);
      }


      /// <summary>
      /// Does nothing; fields start from their initializers, and the validator is created with the
      /// instance.
      /// </summary>
      public MigrationFacade()
      {
      }
   }
}
