/*
 * Holds the chosen virtual machines and a destination (cluster, host or resource pool) and works
 * out from them whether the source or destination host is legacy and whether the move is hot. It
 * then asks the server to validate the migration. Callers set VirtualMachineArray and the
 * destination properties first, then call RunTests. RunTests builds the list of test names, picks
 * a pool, calls ValidateMigration and keeps the events, the exception and the outcome for the
 * GetLast methods. When compatibility is tested against a DRS cluster with no host or pool chosen,
 * success means each VM still has some cluster host that passes HostValidator.
 */
using System;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.VMConfig;
using VpxClient.Common;
using LocalizationResource = VpxClient.Common.Localization.Resource;
using EvteToUtil = VpxClientCommon.Util;

namespace VpxClient.VMMigration {

   /// <summary>
   /// One instance keeps only the results of its latest RunTests call; every earlier run's events
   /// and test list are replaced.
   /// </summary>
   public class MigrationValidator {

      public bool IsCloneOperation {
         set { mIsCloneOperation = value; }
      }

      public bool LegacySource {
         get { return mLegacySource; }
      }

      public bool LegacyDestination {
         get { return mLegacyDestination; }
      }

      public bool HotMigration {
         get { return mHotMigration; }
      }

      /// <summary>
      /// A non-null array is stored through ValueClone and recomputes LegacySource and
      /// HotMigration. Null stores a new empty array without recomputing, so both flags keep their
      /// previous values.
      /// </summary>
      public Vmomi.VirtualMachineArray VirtualMachineArray {
         set {
            if ( null != value ) {
               mVirtualMachineArray = value.ValueClone() as Vmomi.VirtualMachineArray;
               this.OnVirtualMachineArrayChanged();
            } else {
               mVirtualMachineArray = new Vmomi.VirtualMachineArray();
            }
         }
         // Returns a ValueClone of the stored array rather than the field itself.
         get { return mVirtualMachineArray.ValueClone() as Vmomi.VirtualMachineArray; }
      }

      /// <summary>
      /// LegacySource becomes true if any VM's host reports a version beginning "2."; HotMigration
      /// becomes true if any VM is powered on.
      /// </summary>
      private void OnVirtualMachineArrayChanged() {
         mLegacySource = this.VmRunsOnLegacyHost();
         mHotMigration = this.IsPoweredOn();
      }

      public Vmomi.ClusterComputeResource Cluster
      {
         set { mCluster = value; }
         get { return mCluster; }
      }

      public Vmomi.HostSystem HostSystem
      {
         set {
            // LegacyDestination is recomputed only when a different reference is assigned;
            // assigning null makes it false.
            if ( value != mHostSystem ) {
               mHostSystem = value;
               mLegacyDestination = this.CheckDestinationIsLegacyHost();
            }
         }
         get { return mHostSystem; }
      }

      public Vmomi.ResourcePool ResourcePool
      {
         set { mResourcePool = value; }
         get { return mResourcePool; }
      }

      /// <summary>
      /// Written only by RunTests: the cluster's root pool when the DRS placement path is taken,
      /// otherwise null.
      /// </summary>
      public Vmomi.ResourcePool ClusterRootPool {
         get { return mClusterRootPool; }
      }

      /// <summary>
      /// Duplicate values are harmless, and values outside the four cases assert and are otherwise
      /// ignored. Example: RunTests(EnumTest.Source, EnumTest.Pool) calls the private overload with
      /// (true, false, false, true).
      /// </summary>
      public bool RunTests(params EnumTest[] enums) {
         bool sourceTest = false;
         bool disksTest = false;
         bool compatibilityTest = false;
         bool poolTest = false;
         foreach ( EnumTest enumTest in enums ) {
            EnumTest enumTest_ = enumTest;
            switch ( enumTest_ ) {
              case EnumTest.Source:
                sourceTest = true;
                break;
              case EnumTest.Disk:
                disksTest = true;
                break;
              case EnumTest.Compat:
                compatibilityTest = true;
                break;
              case EnumTest.Pool:
                poolTest = true;
                break;
              default:
                VpxDebug.Assert(false, "Wrong EnumTest");
                break;
            }
         }
         return this.RunTests(sourceTest, disksTest, compatibilityTest, poolTest);
      }

      public Vmomi.Event.EventArray GetLastEventArray() {
         return mEventArray;
      }

      public Exception GetLastException() {
         return mException;
      }

      /// <summary>
      /// Scans every VM without stopping early; an empty array gives false.
      /// </summary>
      private bool IsPoweredOn() {
         bool isPoweredOn = false;
         foreach ( Vmomi.VirtualMachine virtualMachine in mVirtualMachineArray ) {
            Vmomi.Vm.Summary summary = virtualMachine.GetSummary();
            if ( Vmomi.VirtualMachine.PowerState.poweredOn == summary.Runtime.PowerState ) {
               isPoweredOn = true;
            }
         }
         return isPoweredOn;
      }

      private bool RunTests(bool sourceTests, bool disksTests, bool targetTests, bool poolTests) {

         // A fresh list each run, so GetLastTests reflects only this call.
         mStringArrayTestTypes = new StringArray();

         // "clone" is added only when IsCloneOperation was set and at least one VM is powered on.
         if ( mIsCloneOperation && this.IsPoweredOn() ) {
            mStringArrayTestTypes.Append(sCloneOperation);
         }

         if ( sourceTests ) {
            mStringArrayTestTypes.Append(MigrationValidator.sSourceTests);
         }
         // Disk accessibility tests are requested only when at least one VM is powered on.
         if ( disksTests && this.IsPoweredOn() ) {
            mStringArrayTestTypes.Append(MigrationValidator.sDiskAccessibilityTests);
         }
         if ( targetTests ) {
            mStringArrayTestTypes.Append(MigrationValidator.sCompatibilityTests);
         }
         // Resource tests need a resource pool; with poolTests set but no pool, the name is left
         // out.
         if ( poolTests && null != mResourcePool ) {
            mStringArrayTestTypes.Append(MigrationValidator.sResourceTests);
         }
                        
         Vmomi.ResourcePool testPool = null;
         mClusterRootPool = null;
         // Example: compatibility tests, a cluster with DRS on, and neither host nor pool chosen
         // send the cluster's root pool. Otherwise pool tests send mResourcePool, which may be
         // null, and any other case sends null. DrsEnabled is reached only when mCluster is
         // non-null because of short-circuit evaluation.
         if ( targetTests && null!=mCluster && null==mHostSystem && null==mResourcePool && this.DrsEnabled() ) {
            testPool = mClusterRootPool = mCluster.GetResourcePool();
         } else if ( poolTests ) {
            testPool = mResourcePool;
         }
         // Run tests

         mEventArray = new Vmomi.Event.EventArray();
         mException = null;
         bool succeeded = true;
         mException = null;
         // With no VMs the method asserts, skips the server call, and records success.
         if ( mVirtualMachineArray.Count > 0 ) {
            try {
               // On a single-host inventory no server call is made, so GetTestSucceeded judges the
               // empty event array.
               if ( !Globals.Vmomi.Service.Inventory.IsSingleHost ) {
                  mEventArray = Globals.Vmomi.ServiceInstance.ValidateMigration(mVirtualMachineArray, null, mStringArrayTestTypes, testPool, mHostSystem);
               }
               succeeded = this.GetTestSucceeded(targetTests);
            } catch ( Vmomi.Fault.NoPermission ) {
               Log.Trace("No Permissions to perform ValidationMigration");
               succeeded = true;
            } catch ( Exception e ) {
               // Any other failure is kept for GetLastException and makes the run fail.
               mException = e;
               succeeded = false;
            }
         } else {
            VpxDebug.Assert(false, "VirtualMachineArray.Count = 0");
         }

         mSucceeded = succeeded;
         return mSucceeded;
      }

      private bool GetTestSucceeded(bool compatibility) {

         // 1) For a regular cluster we should just check that no errors were returned.
         // 2) For ClusterRootPool we need to apply DRS Placement algorithm.
         // 2.1 For that we need to leave only MigrationHostErrorEvents in the eventArray.
         // 2.2 For each VM we need to go over all its HostErrorEvents and see if we can migrate it to some host

         if ( !compatibility || null == mCluster || !this.DrsEnabled() ) {
            // Without DRS placement, the run passes unless some event's category is "error".
            return this.CheckForErrors();
         }

         // Any MigrationErrorEvent that is not a MigrationHostErrorEvent fails the run before any
         // host elimination is tried.
         if ( GetNonHostEventArrayCount() > 0 ) {
            return false;
         }

         return CanMigrateEveryVmToSomeClusterHost();
      }

      /// <summary>
      /// Checks every event; warnings and other categories do not affect the result.
      /// </summary>
      private bool CheckForErrors() {
         bool succeeded = true;
         foreach ( Vmomi.Event.Event eventObject in mEventArray ) {
            if ( "error" == GetEventCategory(eventObject) ) {
               succeeded = false;
            }
         }
         return succeeded;
      }

      private int GetNonHostEventArrayCount() {
         int count = 0;
         foreach ( Vmomi.Event.Event eventObject in mEventArray ) {
            if ( eventObject is Vmomi.Event.MigrationErrorEvent && !(eventObject is Vmomi.Event.MigrationHostErrorEvent)) {
               ++count;
            }
         }
         return count;
      }
      
      private bool CanMigrateEveryVmToSomeClusterHost() {
         // Reads through the VirtualMachineArray getter and stops at the first VM with no usable
         // host. An empty array passes.
         foreach ( Vmomi.VirtualMachine virtualMachine in this.VirtualMachineArray ) {
            bool res = CanMigrateVmToSomeHostInCluster(virtualMachine);
            if ( !res ) {
               return false;
            }
         }
         return true;
      }
      
      private bool CanMigrateVmToSomeHostInCluster(Vmomi.VirtualMachine virtualMachine) {
         // Drops each host named as the destination of a host error event for this VM, then
         // accepts the first remaining host that HostValidator approves. Example: cluster hosts A,
         // B and C with errors naming A and C leave only B to validate; if B fails, the VM cannot
         // be placed.
         Vmomi.HostSystemArray clusterHosts = mCluster.GetHost();
         foreach ( Vmomi.Event.Event eventObject in mEventArray ) {
            if ( eventObject is Vmomi.Event.MigrationHostErrorEvent ) {
               Vmomi.Event.MigrationHostErrorEvent erroHost = eventObject as Vmomi.Event.MigrationHostErrorEvent;
               if ( eventObject.Vm != null && eventObject.Vm.Vm == virtualMachine && eventObject.Host != null ) {
                  Vmomi.HostSystem hostSystem = erroHost.DstHost.Host;
                  if ( clusterHosts.Contains(hostSystem) ) {
                     clusterHosts.Remove(hostSystem);
                  }
               }
            }
         }
         HostValidator hostValidator = new HostValidator();
         foreach ( Vmomi.HostSystem hostSystem in clusterHosts ) {
            bool validHost = hostValidator.Validate(hostSystem);
            if ( validHost ) {
               return true;
            }
         }
         return false;
      }

      public bool GetLastSucceeded() {
         return this.mSucceeded;
      }

      public StringArray GetLastTests() {
         return this.mStringArrayTestTypes;
      }

      /// <summary>
      /// Resolves the event's description, then maps its category to the string CheckForErrors
      /// compares against.
      /// </summary>
      private string GetEventCategory(Vmomi.Event.Event evnt) {
         var eventDetail = Globals.Vmomi.GetEventDescription(evnt);
         return Globals.Vmomi.GetEventCategory(eventDetail.Category);
      }

      private bool DrsEnabled() {
         // Needs Cluster to be set; the configuration is asserted to be the extended form before
         // DrsConfig is read.
         var cr = this.Cluster.GetConfigurationEx() as Vmomi.Cluster.ConfigInfoEx;
         VpxDebug.Assert( null != cr );
         Vmomi.Cluster.DrsConfigInfo info = cr.DrsConfig;
         return (bool)info.Enabled;
      }

      private Vmomi.VirtualMachine GetFirstVirtualMachine() {
         Vmomi.VirtualMachine firstVm = null;
         // Returns null when the array is unset or empty.
         if ( this.mVirtualMachineArray != null && this.mVirtualMachineArray.Count > 0 ) {
            firstVm = this.mVirtualMachineArray[0];
         }
         return firstVm;
      }

      private bool VmRunsOnLegacyHost() {
         bool legacyHost = false;
         // Stops at the first VM found on a legacy host; an empty array gives false.
         foreach ( Vmomi.VirtualMachine virtualMachine in this.mVirtualMachineArray ) {
            legacyHost = VmRunsOnLegacyHost(virtualMachine);
            if ( legacyHost ) {
               break;
            }
         }
         return legacyHost;
      }

      public static bool VmRunsOnLegacyHost(Vmomi.VirtualMachine virtualMachine) {
         bool legacyHost = false;
         if ( null != virtualMachine ) {
            // The VM's current host comes from the inventory lookup. A null VM or an unknown host
            // gives false.
            Vmomi.HostSystem hostSystem = Globals.Vmomi.Service.Inventory.HostFor[virtualMachine];
            if ( null != hostSystem ) {
               legacyHost = Is2dotXHost(hostSystem);
            }
         }
         return legacyHost;
      }

      private static bool Is2dotXHost(Vmomi.HostSystem hostSystem) {
         bool legacyHost = false;
         try {
            if ( null != hostSystem ) {
               Vmomi.Host.ConfigInfo cfgInfo = hostSystem.GetConfig();
               if ( null != cfgInfo ) {
                  Vmomi.AboutInfo product = cfgInfo.Product;
                  if ( null != product ) {
                     string sVersion = product.Version;
                     if ( null != sVersion ) {
                        // Only the prefix is checked. A version of "2.5" gives true, while "3.0"
                        // or a missing config, product or version gives false.
                        if ( sVersion.StartsWith("2.") ) {
                            legacyHost = true;
                        }
                     }
                  }
               }
            }
         } catch ( Vmomi.Fault.NoPermission  ) {
            Log.Trace("No Permissions to perform HostSystem.GetConfig to find out whether it is a legacy host. ");
         }
         return legacyHost;
      }

      private bool CheckDestinationIsLegacyHost() {
         bool legacyHost = false;
         if ( null != mHostSystem ) {
            legacyHost = Is2dotXHost(mHostSystem);
         }
         return legacyHost;
      }


      public bool IsHotUpgrade() {
         bool hotUpgrade = false;
         // Uses the flags as of the last array and host assignment. With only a cluster chosen,
         // LegacyDestination is false, so this can be true without a destination host.
         if ( mHotMigration && this.LegacySource && !this.LegacyDestination ) {
            hotUpgrade = true;
         }
         return hotUpgrade;
      }

      public bool CheckCanKeepCurrentLocation() {
         // A hot upgrade never keeps the current location, and no datastores are checked.
         // Otherwise every VM must pass, the loop stops at the first failure, and an empty array
         // gives true.
         if ( this.IsHotUpgrade() ) {
            return false;
         }
         bool canKeepCurrentLocation = true;
         foreach ( Vmomi.VirtualMachine vm in this.VirtualMachineArray ) {
            canKeepCurrentLocation = CheckCanKeepCurrentLocation(vm);
            if ( !canKeepCurrentLocation ) {
               break;
            }
         }
         return canKeepCurrentLocation;
      }

      private bool CheckCanKeepCurrentLocation(Vmomi.VirtualMachine virtualMachine) {
         Vmomi.DatastoreArray vmDatastoreArray = virtualMachine.GetDatastore();
         Vmomi.HostSystem hostSystem = this.HostSystem;
         Vmomi.ClusterComputeResource cluster = this.Cluster;
         Vmomi.DatastoreArray hostCurrentlyOrAvailableArr = new Vmomi.DatastoreArray();
         // Uses the host's datastores when a host is chosen, otherwise the cluster's, so Cluster
         // must be set whenever HostSystem is null.
         if ( null != hostSystem ) {
            hostCurrentlyOrAvailableArr = hostSystem.GetDatastore();
         } else {
            hostCurrentlyOrAvailableArr = cluster.GetDatastore();
         }

         // Every datastore of the VM must be reachable. Example: a VM on ds1 and ds2 against a
         // host seeing only ds1 gives false.
         foreach ( Vmomi.Datastore vmDatastore in vmDatastoreArray ) {
            bool canUseDatastore = false;
            foreach ( Vmomi.Datastore hostDatastore in hostCurrentlyOrAvailableArr ) {
               if ( hostDatastore == vmDatastore ) {
                  canUseDatastore = true;
                  break;
               }
            }
            if ( !canUseDatastore ) {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Currently this is used once we change destination locaiton to some Legacy Host.
      /// In this case we should inform user that this migration will be 'one way'.
      /// We don't move back host. So in the next versions there will be no
      /// vmdb folder that is currently the only entity that can be reused by legacy and vi3
      /// </summary>
      public void CheckAndWarnOneWayUpgrade() {
         // Shows the dialog only under the IsHotUpgrade condition; otherwise does nothing.
         if ( IsHotUpgrade() ) {
            string caption = LocalizationResource.GetString("VMMigration.MigrationWizardDest.DestinationHostVMBack");
            string text = LocalizationResource.GetString("VMMigration.MigrationWizardDest.HostNewerVersion");
            EvteToUtil.Dialogs.ShowMessage(caption, text);
         }
      }

      /// <summary>
      /// Results of the latest RunTests, read back through GetLastTests, GetLastEventArray,
      /// GetLastException and GetLastSucceeded.
      /// </summary>
      private StringArray mStringArrayTestTypes = new StringArray();
      private Vmomi.Event.EventArray mEventArray = new Vmomi.Event.EventArray();
      private Exception mException = null;
      private bool mSucceeded = false;
      /// <summary>
      /// Null until the VirtualMachineArray setter runs. RunTests and the flag helpers iterate it,
      /// so that setter must be called first.
      /// </summary>
      private Vmomi.VirtualMachineArray mVirtualMachineArray = null;
      private Vmomi.HostSystem mHostSystem = null;
      private Vmomi.ClusterComputeResource mCluster = null;
      private Vmomi.ResourcePool mResourcePool = null;
      /// <summary>
      /// Derived flags, recomputed only by the VirtualMachineArray and HostSystem setters.
      /// </summary>
      private bool mLegacySource = false;
      private bool mLegacyDestination = false;
      private bool mHotMigration = false;
      private bool mIsCloneOperation = false;
      private Vmomi.ResourcePool mClusterRootPool = null;
      
      /// <summary>
      /// Test-type names collected into mStringArrayTestTypes and passed to ValidateMigration.
      /// </summary>
      private static readonly string sSourceTests = "sourceTests";
      private static readonly string sCompatibilityTests = "compatibilityTests";
      private static readonly string sDiskAccessibilityTests = "diskAccessibilityTests";
      private static readonly string sResourceTests = "resourceTests";
      private static readonly string sCloneOperation = "clone";
   }
}
