/*
 * Static command handlers, grouped by the kind of object they act on: folder, datacenter, cluster,
 * compute resource, host, virtual machine, datastore, scheduled task, custom field, resource pool,
 * alarm and admin. They confirm with dialogs, run wizards or forms, and then call the server
 * objects. Server work either runs inside a try block that shows any exception in a dialog, or is
 * started with a MethodInvocationReturnHandler such as OnTaskCreated, which hands the returned
 * Task to TaskMonitor and passes errors to AsyncError. Shared state lives in Globals: the
 * inventory model (nodes, names, parents, topology), the navigation tree, Globals.TheApp and its
 * console hash. Handlers for several objects usually ask once, then loop, first resolving a
 * ComputeResource entry to its HostSystem. The few return values are Tasks, booleans and created
 * objects, where null or false means the action was cancelled or failed.
 */
using System;
using System.Collections.Generic;
using VpxClientCommon;

using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using VpxClient.Common.Controls;
using AsyncError = VpxClient.Common.Util.AsyncError;
using Helper = VpxClient.Common.Util.Helper;
using MethodFault = Vmomi.Fault.MethodFault;
using ViewID = EvteTo.CustomControls.ViewID;

using Vmomi;
using VirtualInfrastructure;
using VmomiSupport;
using System.Windows.Forms;
using System.Collections;

namespace VpxClient.Common {
   /// <summary>
   /// Holds only nested command classes and the shared OnTaskCreated callback; it keeps no state of
   /// its own.
   /// </summary>
   public class UiCommands {

      /// <summary>
      /// Shared completion callback for asynchronous calls. When the invocation's return value is a
      /// Task, the Task goes to TaskMonitor with the service's updates manager so its progress is
      /// tracked. The invocation is then always passed to AsyncError.Handler for error reporting,
      /// even when it returned no Task.
      /// </summary>
      public static void OnTaskCreated(MethodInvocation mi) {
         if (mi.ReturnValue is Task) {
            TaskMonitor.Watch((Task) mi.ReturnValue, Globals.Vmomi.Service.UpdatesManager);
         }
         AsyncError.Handler(mi);
      }

      //===========================================================
      // Folder specific operations (and common with datacenter)
      //===========================================================
      public class Folder {

         /// <summary>
         /// Creates a child folder under parent with a reserved unique name and retries until the
         /// server accepts one. A DuplicateName fault turns success back to false, so the loop
         /// reserves a fresh name and tries again. Any other exception is shown, and since success
         /// stays true, the loop ends. The created folder is stored in Inventory.PendingEditObject.
         /// </summary>
         public static void CreateFolder(Vmomi.Folder parent) {
            // Expands the parent's tree node first, when the tree shows it, so the new child
            // appears under an open parent.
            Globals.TheNavView.ExpandNodeIfRepresented(parent);
            bool success = false;
            while (!success) {
               // A name is reserved on every pass, so each retry after a DuplicateName fault asks
               // the inventory for a new name instead of resending the rejected one.
               string name = Globals.Vmomi.Service.Inventory.ReserveUniqueNameForNewChild(parent, typeof(Vmomi.Folder));
               // Success is assumed here; only the DuplicateName catch turns the loop back on.
               success = true;

               try {
                  VpxClientCommon.Util.Inventory.PendingEditObject = parent.CreateFolder(name);
               } catch (Vmomi.Fault.DuplicateName) {
                  success = false;
               } catch (Exception ex) {
                  Dialogs.ShowException(ex);
               }
            }
         }

         /// <summary>
         /// Same reserve-and-retry loop as Folder.CreateFolder, but the name is reserved for a
         /// Datacenter child and the server creates a datacenter, which becomes the pending edit
         /// object.
         /// </summary>
         public static void CreateDatacenter(Vmomi.Folder parent) {
            Globals.TheNavView.ExpandNodeIfRepresented(parent);
            bool success = false;
            while (!success) {
               string name = Globals.Vmomi.Service.Inventory.ReserveUniqueNameForNewChild(parent, typeof(Vmomi.Datacenter));
               success = true;

               try {
                  VpxClientCommon.Util.Inventory.PendingEditObject = parent.CreateDatacenter(name);
               } catch (Vmomi.Fault.DuplicateName) {
                  success = false;
               } catch (Exception ex) {
                  Dialogs.ShowException(ex);
               }
            }
         }

         /// <summary>
         /// Runs the new-cluster wizard with folder as its location. If the user finishes it, the
         /// cluster is created with the chosen name and cluster spec through CreateClusterEx.
         /// Cancelling does nothing, and any exception, including one from the wizard, is shown.
         /// </summary>
         public static void CreateCluster(Vmomi.Folder folder) {
            try {
               Globals.TheNavView.ExpandNodeIfRepresented(folder);
               using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard newClusterWizard =
                         new VpxClient.Cluster.NewClusterWizard.NewClusterWizard()) {
                  newClusterWizard.Location = folder;
                  if (newClusterWizard.Run(Globals.TheApp)) {
                     folder.CreateClusterEx(newClusterWizard.ClusterName,
                                            newClusterWizard.Cluster);
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Removes a folder through an asynchronous Destroy. A warning appears only when the
         /// folder's tree node has children, so an empty folder is removed without asking. The
         /// default button is the second one (No), so pressing Enter cancels.
         /// </summary>
         public static void Remove(Vmomi.Folder folder) {
            try {
               // The navigation-tree node is found through the inventory node; its child count
               // decides whether the warning is needed.
               TreeNode node = Globals.TheNavView.GetNode(
                  Globals.Vmomi.Service.Inventory.GetNode(folder));
               if (node.Nodes.Count > 0 &&
                   Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.RemoveFolder"),
                                       Resource.GetString("Common.UiCommands.FolderRemove"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                  return;
               }
               // Destroy reports back through OnTaskCreated, so the resulting Task is watched and
               // server faults are reported asynchronously.
               folder.Destroy(new MethodInvocationReturnHandler(OnTaskCreated));
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Moves the entities into folder asynchronously. The server task and its faults go
         /// through OnTaskCreated, while exceptions raised before the call starts are shown here.
         /// </summary>
         public static void MoveInto(Vmomi.Folder folder, ManagedEntityArray entities) {
            try {
               folder.MoveInto(entities, new MethodInvocationReturnHandler(OnTaskCreated));
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Runs the add-host wizard and adds a standalone host to a host folder. It returns the
         /// watched Task, or null when the wizard is cancelled or anything fails. A given folder
         /// that is not a folder of compute resources is ignored, and the folder picked in the
         /// wizard is used instead. A suitable folder also presets the wizard's datacenter.
         /// </summary>
         public static Task AddHost(Vmomi.Folder folder) {
            try {
               using (AddHostWizard.NWz addHostWiz = new VpxClient.AddHostWizard.NWz()) {
                  if (folder != null) {
                     FolderNode node = (FolderNode)Globals.Vmomi.Service.Inventory.GetNode(folder);
                     // For example, a VM folder has a FolderType other than ComputeResource, so
                     // folder becomes null and the wizard's HostFolder is used after the wizard
                     // completes.
                     if (node.FolderType != typeof(Vmomi.ComputeResource))
                        folder = null;
                     else
                        addHostWiz.Datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[folder];
                  }

                  if (addHostWiz.Run(Globals.TheApp)) {
                     if (folder == null) {
                        folder = addHostWiz.HostFolder;
                     }

                     Task task = null;
                     // DisableAdmin selects the server method that adds the host with admin
                     // disabled. Both calls pass the wizard's connect spec, null and true in the
                     // same positions.
                     if (addHostWiz.DisableAdmin) {
                        task = folder.AddStandaloneHostWithAdminDisabled(addHostWiz.GetConnectSpec(),
                                                                         null,
                                                                         true);
                     } else {
                        task = folder.AddStandaloneHost(addHostWiz.GetConnectSpec(),
                                                                         null,
                                                                         true);
                     }
                     
                     // The Task is watched here and also returned, so callers can follow the same
                     // operation.
                     TaskMonitor.Watch(task, Globals.Vmomi.Service.UpdatesManager);
                     return task;
                  }
               }
               return null;
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
               return null;
            }
         }
      }

      //===========================================================
      // Datacenter specific operations
      //===========================================================
      public class Datacenter {
         /// <summary>
         /// A datacenter has a separate root folder for each inventory tree. The new folder goes
         /// into the root compute-resource folder when the navigation tree is in Host style, and
         /// into the root VM folder otherwise. Folder.CreateFolder then does the naming and the
         /// retries.
         /// </summary>
         public static void CreateFolder(Vmomi.Datacenter datacenter) {
            try {
               DatacenterNode dcNode =
                  (DatacenterNode)Globals.Vmomi.Service.Inventory.GetNode(datacenter);
               Vmomi.Folder parentFolder = null;

               if (Globals.TheNavView.TreeStyle == NavView.TreeStyles.Host)
                  parentFolder = (Vmomi.Folder)dcNode.RootComputeResourceFolder.ManagedObject;
               else
                  parentFolder = (Vmomi.Folder)dcNode.RootVirtualMachineFolder.ManagedObject;

               Folder.CreateFolder(parentFolder);
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Decides whether a new child of childType may be created under dc in the current tree
         /// style. Types not derived from ManagedObject are refused first. In Host style the answer
         /// is true unless the datacenter node exists without a root compute-resource folder. In
         /// other styles only Folder and VirtualMachine can be allowed; Folder is refused in
         /// ResPool and Datastore styles, and both need a root VM folder.
         /// </summary>
         public static bool IsNewOfChildTypePermitted(Vmomi.Datacenter dc, Type childType) {
            if (!childType.IsSubclassOf(typeof(ManagedObject)))
               return false;

            DatacenterNode dcNode =
              (DatacenterNode)Globals.Vmomi.Service.Inventory.GetNode(dc);

            if (Globals.TheNavView.TreeStyle == NavView.TreeStyles.Host) {
               // A missing dcNode does not count as a refusal here; control falls through to the
               // final return true.
               if (dcNode != null && dcNode.RootComputeResourceFolder == null)
                  return false;
            } else {
               // For example, in Datastore style a Folder child returns false at once, while a
               // VirtualMachine child with a root VM folder present returns true.
               if (childType == typeof(Vmomi.Folder)) {
                  if (Globals.TheNavView.TreeStyle == NavView.TreeStyles.ResPool ||
                      Globals.TheNavView.TreeStyle == NavView.TreeStyles.Datastore)
                     return false;
               }

               if (childType == typeof(Vmomi.Folder) || childType == typeof(Vmomi.VirtualMachine)) {
                  if (dcNode != null && dcNode.RootVirtualMachineFolder != null)
                     return true;
               }

               // Outside Host style, any other child type, such as HostSystem, is refused.
               return false;

            }
 
            return true;
         }

         /// <summary>
         /// Same wizard flow as Folder.CreateCluster, but the location is the datacenter's root
         /// compute-resource folder, so a cluster created from a datacenter goes at the top of its
         /// host tree. The navigation node is not expanded first.
         /// </summary>
         public static void CreateCluster(Vmomi.Datacenter datacenter) {
            try {
               DatacenterNode dcNode = (DatacenterNode)Globals.Vmomi.Service.Inventory.GetNode(datacenter);
               Vmomi.Folder folder = (Vmomi.Folder)dcNode.RootComputeResourceFolder.ManagedObject;
               using (VpxClient.Cluster.NewClusterWizard.NewClusterWizard newClusterWizard =
                         new VpxClient.Cluster.NewClusterWizard.NewClusterWizard()) {
                  newClusterWizard.Location = folder;
                  if (newClusterWizard.Run(Globals.TheApp)) {
                     folder.CreateClusterEx(newClusterWizard.ClusterName, 
                                            newClusterWizard.Cluster);
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Delegates to Folder.AddHost with the datacenter's root compute-resource folder. That
         /// folder has compute-resource type, so Folder.AddHost keeps it and presets the wizard's
         /// datacenter.
         /// </summary>
         public static Task AddHost(Vmomi.Datacenter datacenter) {
            try {
               DatacenterNode dcNode = (DatacenterNode)Globals.Vmomi.Service.Inventory.GetNode(datacenter);
               Vmomi.Folder folder = (Vmomi.Folder)dcNode.RootComputeResourceFolder.ManagedObject;
               return Folder.AddHost(folder);
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
               return null;
            }
         }

         /// <summary>
         /// Picks the destination root folder from the type of the first entity only. A
         /// VirtualMachine first element sends the whole array to the root VM folder; anything else
         /// sends it to the root compute-resource folder.
         /// </summary>
         public static void MoveInto(Vmomi.Datacenter datacenter, Vmomi.ManagedEntityArray entities) {
            try {
               Vmomi.Folder folder;
               DatacenterNode datacenterNode
                  = (DatacenterNode)Globals.Vmomi.Service.Inventory.GetNode(datacenter);
               if (entities[0] is Vmomi.VirtualMachine) {
                  folder = (Vmomi.Folder)datacenterNode.RootVirtualMachineFolder.ManagedObject;
               } else {
                  // Since we cast to Datacenter in Hosts and Clusters view
                  // these must be the only two types of objects added.
                  folder = (Vmomi.Folder)datacenterNode.RootComputeResourceFolder.ManagedObject;
               }

               // The move runs asynchronously, and OnTaskCreated tracks the Task and reports
               // faults.
               folder.MoveInto(entities, new MethodInvocationReturnHandler(OnTaskCreated));
            } catch (Exception ex) {
              Dialogs.ShowException(ex);
            }
         }
      }

      //===========================================================
      // Cluster specific operations
      //===========================================================
      public class Cluster {
         /// <summary>
         /// Puts a host into cluster. With host null, the add-host wizard adds a new host from its
         /// connect spec. A host that already sits in a ClusterComputeResource is moved straight
         /// away with MoveHostInto and no wizard. A host under a non-cluster compute resource goes
         /// through the wizard, which may also create a new resource pool that is then passed to
         /// MoveHostInto.
         /// </summary>
         public static void AddHost(ClusterComputeResource cluster, 
                                    Vmomi.HostSystem host) {
            try {
               using (AddHostWizard.NWz addHostWiz = new VpxClient.AddHostWizard.NWz()) {
                  addHostWiz.Datacenter 
                     = Globals.Vmomi.Service.Inventory.DatacenterFor[cluster];
                  // The wizard gets the datacenter and the target cluster before it runs.
                  addHostWiz.ClusterToAddHost = cluster;

                  bool differentCluster = false; 
                  if (host != null) {
                     addHostWiz.HostToAddToCluster = host;

                     // differentCluster is true when the host's compute resource is not a cluster,
                     // that is, a standalone host. It is false for a host already in any cluster,
                     // including this one.
                     differentCluster = 
                        !(Globals.Vmomi.Service.Inventory.ComputeResourceFor[host] is ClusterComputeResource); 
                  } 

                  // For example, host null goes through the wizard, and so does a standalone host
                  // with differentCluster true. A host already in a cluster skips to the final
                  // else branch.
                  if (host == null || differentCluster) {
                     if (addHostWiz.Run(Globals.TheApp)) {
                        Vmomi.ResourcePool newResPool = null;
                        Vmomi.Host.ConnectSpec hostConnectSpec = addHostWiz.GetConnectSpec();
                        // The new pool is created before the host is added or moved, so newResPool
                        // can be passed to that call. It stays null when the wizard asked for no
                        // pool or the cluster has no root pool node.
                        if (addHostWiz.CreateNewResourcePool) {
                           ClusterNode clusterNode = 
                              (ClusterNode)Globals.Vmomi.Service.Inventory.GetNode(cluster);

                           // Create new resource pool to be placed under the target cluster.
                           ResourceConfigSpec newPoolSpec = 
                              ResourceConfigSpec.NewInstance();

                           // A limit of -1 means no limit. The new pool is therefore unlimited,
                           // reserves nothing, has an expandable reservation, and has 0 shares on
                           // a fresh SharesInfo, for both CPU and memory.
                           newPoolSpec.CpuAllocation.Limit = -1L;
                           newPoolSpec.CpuAllocation.Reservation = 0L;
                           newPoolSpec.CpuAllocation.Shares = new Vmomi.SharesInfo();
                           newPoolSpec.CpuAllocation.Shares.Shares = 0;
                           newPoolSpec.CpuAllocation.ExpandableReservation = true;

                           newPoolSpec.MemoryAllocation.Limit = -1L;
                           newPoolSpec.MemoryAllocation.Reservation = 0L;
                           newPoolSpec.MemoryAllocation.Shares = new Vmomi.SharesInfo();
                           newPoolSpec.MemoryAllocation.Shares.Shares = 0;
                           newPoolSpec.MemoryAllocation.ExpandableReservation = true;

                           ResourcePoolNode rpn = clusterNode.RootResourcePool;
                           // The pool is created under the cluster's root resource pool. Without a
                           // root pool node, no pool is made and null is passed on.
                           if (rpn != null) {
                              newResPool =
                                 ((Vmomi.ResourcePool)rpn.ManagedObject).CreateResourcePool(
                                    addHostWiz.NewResourcePoolName,
                                    newPoolSpec);
                           }
                        }
                        
                        // A new host is added with the wizard's connect spec, true, and the
                        // optional pool, and DisableAdmin selects the admin-disabled variant. An
                        // existing standalone host is moved instead.
                        if (host == null) {
                           if (addHostWiz.DisableAdmin) {
                              TaskMonitor.Watch(cluster.AddHostWithAdminDisabled(hostConnectSpec,
                                                                                 true,
                                                                                 newResPool), 
                                                Globals.Vmomi.Service.UpdatesManager);
                           } else {
                              TaskMonitor.Watch(cluster.AddHost(hostConnectSpec,
                                                                true,
                                                                newResPool),
                                                Globals.Vmomi.Service.UpdatesManager);
                           }
                        } else {
                           TaskMonitor.Watch(cluster.MoveHostInto(host, newResPool), 
                                Globals.Vmomi.Service.UpdatesManager); 
                        }
                     }
                  } else {
                     // A host already in a cluster is moved without a wizard and with no resource
                     // pool.
                     TaskMonitor.Watch(cluster.MoveHostInto(host, null), 
                          Globals.Vmomi.Service.UpdatesManager);
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Moves hosts into cluster. If the cluster node has a DRS config with Enabled set, each
         /// host goes through Cluster.AddHost in turn, so standalone hosts get the wizard.
         /// Otherwise, when any host has nested resource pools, the user is warned and can cancel.
         /// The whole array is then moved with one cluster.MoveInto call that has no callback.
         /// </summary>
         public static void MoveInto(ClusterComputeResource cluster, Vmomi.HostSystemArray hosts) {
             try {
                ClusterNode clusterNode = 
                  (ClusterNode)Globals.Vmomi.Service.Inventory.GetNode(cluster);
                // Enabled is cast to bool, and it is read only when DrsConfig exists.
                if (clusterNode.DrsConfig != null && (bool)clusterNode.DrsConfig.Enabled) {
                   foreach (Vmomi.HostSystem host in hosts) {
                      Cluster.AddHost(cluster, host);
                   }
                } else {
                   bool flagNestedPools = NestedPoolsExist(hosts);
                   // Only an explicit No cancels, and the warning is skipped entirely when no host
                   // has a child pool.
                   if (flagNestedPools &&
                       Dialogs.ShowWarning(Resource.GetString("Cluster.NoDRS.MoveInto"),
                                           Resource.GetString("Common.Util.Warning"),
                                           MessageBoxButtons.YesNo,
                                           MessageBoxDefaultButton.Button2) == DialogResult.No) {
                      return;
                   }
                                       
                   cluster.MoveInto(hosts);
                }
             } catch (Exception ex) {
                Dialogs.ShowException(ex);
             }
          }

         /// <summary>
         /// Returns true as soon as any host's root resource pool has a ResourcePool child in the
         /// inventory topology. It returns false for an empty array or when no host has one.
         /// </summary>
         private static bool NestedPoolsExist(Vmomi.HostSystemArray hosts) {
            InventoryData inv = Globals.Vmomi.Service.Inventory;
            foreach (Vmomi.HostSystem host in hosts) {
               Vmomi.ResourcePool rootPool = inv.ResourcePoolFor[host];
               Vmomi.ResourcePool childPool = 
                  VmomiSupport.Inventory.Util.AnyChildOfType<Vmomi.ResourcePool>(rootPool,
                                                                                 inv.Topology);
               if (childPool != null) {
                  return true;
               }
            }

            return false;
         }

         //method performs migration of VMs to host
         public static void MigrateHost(Vmomi.VirtualMachineArray vms, Vmomi.HostSystem host, Vmomi.ResourcePool resource) {
            // Passes the VMs, target host and resource pool to a new MigrationFacade. Exceptions
            // from it are not caught here and reach the caller.
            VpxClient.VMMigration.MigrationFacade facade = new VpxClient.VMMigration.MigrationFacade();
            facade.MigrateVmsToHostSystem(vms, host, resource);
         }

         /// <summary>
         /// Opens the cluster editor as a modal dialog initialized from cluster. The form is
         /// disposed when it closes, and exceptions are shown.
         /// </summary>
         public static void Edit(Vmomi.ClusterComputeResource cluster) {
            try {
               using (VpxClient.Cluster.ClusterProperties.General.ClusterEditorForm editor =
                  new VpxClient.Cluster.ClusterProperties.General.ClusterEditorForm()) {
                  editor.Initialize(cluster);
                  editor.ShowDialog();
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Same as Edit, except that toStarRating is passed unchanged to the editor's constructor.
         /// </summary>
         public static void EditToStarRating(Vmomi.ClusterComputeResource cluster,
                                             bool toStarRating) {
            try {
               using (VpxClient.Cluster.ClusterProperties.General.ClusterEditorForm editor =
                  new VpxClient.Cluster.ClusterProperties.General.ClusterEditorForm(toStarRating)) {
                  editor.Initialize(cluster);
                  editor.ShowDialog();
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Applies a cluster recommendation by its key. An InvalidArgument fault is thrown on to
         /// the caller instead of being shown, so the caller decides how to handle it. Every other
         /// exception, including one raised by reading Key from a null recommendation, is shown in
         /// a dialog.
         /// </summary>
         public static void ApplyRecommendation(ClusterComputeResource cluster,
                                                Vmomi.Cluster.Recommendation recommendation) {
            try {
               VpxDebug.Assert(recommendation != null,
                               "Tried to apply a null recommendation");

               cluster.ApplyRecommendation(recommendation.Key);

            } catch (Vmomi.Fault.InvalidArgument invalidArg) {
               throw invalidArg;
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Asks the server to refresh recommendations and then reads them; the value read is not
         /// used here. Errors go to DialogBox rather than Dialogs.
         /// </summary>
         public static void RefreshRecommendations(ClusterComputeResource cluster) {
            try {
               cluster.RefreshRecommendation();
               cluster.GetRecommendation();
            } catch (Exception ex) {
               DialogBox.ShowException(ex);
            }
         }

         /// <summary>
         /// Returns false when removing host would leave its DAS-enabled cluster short of failover
         /// capacity. The cluster summary's current failover level is compared with the configured
         /// level, and a current level equal to or lower than the configured one gives false. A
         /// host not directly under a cluster node, or in a cluster with DAS off, gives true. For
         /// example, configured level 1 with current level 1 gives false, and current level 2 gives
         /// true.
         /// </summary>
         public static bool CheckDASHostRemoval(Vmomi.HostSystem host) {
            InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(host);
            // ParentNode is used, so only a host placed directly under a cluster node is checked.
            ClusterNode clusterNode = node.ParentNode as ClusterNode;
            if (clusterNode != null && (bool)clusterNode.DasConfig.Enabled) {
               ClusterComputeResource.Summary summary =
                  (ClusterComputeResource.Summary)((Vmomi.ComputeResource)
                  (ClusterComputeResource)clusterNode.ManagedObject).GetSummary();

               if (summary.CurrentFailoverLevel <= (int)clusterNode.DasConfig.FailoverLevel) {
                  return false;
               }
            }

            return true;
         }

         /// <summary>
         /// Wraps CheckDASHostRemoval in a Yes/No warning that names the cluster. It returns true
         /// when the check passes or the user answers Yes, and false when the user declines. The
         /// AvailableHost text gets the cluster name as its first argument and an empty string as
         /// its second.
         /// </summary>
         public static bool CheckDASHostRemovalWithWarning(Vmomi.HostSystem host) {
            InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(host);
            ClusterNode clusterNode = node.ParentNode as ClusterNode;
            if (!CheckDASHostRemoval(host)) {
               if (Dialogs.ShowWarning(
                    String.Format(
                       Resource.GetString("Common.UiCommands.AvailableHost"),
                       clusterNode.Name,
                       String.Empty),
                       Resource.GetString("Common.UiCommands.ClusterWarning"),
                       MessageBoxButtons.YesNo,
                       MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                  return false;
               }
            }
            return true;

         }
      }
     
      public class ComputeResource {
         /// <summary>
         /// Asks before a host is removed. It returns true only for Yes, and No is the default
         /// button.
         /// </summary>
         private static bool ShowRemoveWarning() {
            return Dialogs.ShowWarning(
                      String.Format(
                         Resource.GetString("Common.UiCommands.RemovingHost"),
                         "EvteTo Infrastructure Client"), 
                      Resource.GetString("Common.UiCommands.ConfirmRmHost"),
                      MessageBoxButtons.YesNo,
                      MessageBoxDefaultButton.Button2) == DialogResult.Yes;
         }

         /// <summary>
         /// Destroys entity asynchronously through OnTaskCreated. forceRemove skips the
         /// confirmation; otherwise the user must answer Yes.
         /// </summary>
         public static void Destroy(ManagedEntity entity, bool forceRemove) {
            try {
               if (forceRemove || ShowRemoveWarning()) {
                  entity.Destroy(new MethodInvocationReturnHandler
                                 (UiCommands.OnTaskCreated));
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }         
      }

      //===========================================================
      // Host specific operations
      //===========================================================
      public class HostSystem {

         /// <summary>
         /// Runs the DAS removal check for each entity that resolves to a HostSystem node. It
         /// returns the names of failing HostSystem entities, each followed by a newline, or an
         /// empty string when none fail. Entities whose node or managed object is null are skipped.
         /// </summary>
         private static string CheckMultiOp(ArrayList hosts) {
            string retopHosts = "";
            ArrayList badDASHosts = new ArrayList();
            foreach (ManagedEntity entity in hosts) {
               HostSystemNode node = Helper.GetHostSystemNode(entity);
               if (node != null) {
                  Vmomi.HostSystem host = (Vmomi.HostSystem)node.ManagedObject;
                  if (host != null) {
                     if (!Cluster.CheckDASHostRemoval(host)) {
                        badDASHosts.Add(entity);
                     }
                  }
               }
            }
            if (badDASHosts.Count > 0) {
               foreach (ManagedEntity o in badDASHosts) {
                  if (o is Vmomi.HostSystem) {
                     HostSystemNode hsn = (HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(o);
                     // For example, failing hosts named a and b give "a\nb\n", which callers place
                     // into their warning text.
                     retopHosts = retopHosts + hsn.Name + "\n";
                  }
               }
            }

            return retopHosts;
         }

         /// <summary>
         /// Disconnects hosts after one confirmation. If CheckMultiOp reports hosts whose removal
         /// hurts DAS failover, a cluster warning listing them replaces the normal question: Yes
         /// goes straight to disconnecting, and any other answer returns. Otherwise the plain
         /// disconnect question must be answered Yes. Each entry may be a HostSystem or a
         /// ComputeResource, which is resolved to the HostSystem of its host node.
         /// </summary>
         public static void DisconnectMulti(ArrayList hosts) {
            try {
               bool proceed = true;
               bool ok = false;
               string badDASHosts = CheckMultiOp(hosts);
               if (badDASHosts != null && badDASHosts.Length != 0) {
                  // Setting proceed to false stops the generic question from appearing a second
                  // time after the DAS warning was accepted.
                  proceed = false;
                  DialogResult result 
                     = Dialogs.ShowWarning(
                        String.Format(
                           Resource.GetString("Common.UiCommands.AvailableHost"),
                           Resource.GetString("Common.UiCommands.Disconnecting"),
                           badDASHosts),
                           Resource.GetString("Common.UiCommands.ClusterWarning"),
                           MessageBoxButtons.YesNo,
                           MessageBoxDefaultButton.Button2);
                  if (result == DialogResult.Yes) {
                     ok = true;
                  } else {
                     return;
                  }
               }

               if (proceed) {
                  if (Dialogs.ShowWarning(
                               Resource.GetString("Common.UiCommands.DisconnectHost"),
                               Resource.GetString("Common.UiCommands.ConfirmDisconnect"),
                               MessageBoxButtons.YesNo,
                               MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                     ok = true;
                  }
               }

               if (ok) {
                  foreach (ManagedEntity host in hosts) {
                     Vmomi.HostSystem h;
                     ComputeResourceNode compResNode = null;
                     if (host is Vmomi.ComputeResource) {
                        compResNode = 
                           ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                              (Vmomi.ComputeResource)host));
                        h = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                     } else {
                        h = (Vmomi.HostSystem)host;
                     }

                     // Disconnect is asynchronous and reports through OnTaskCreated. An exception
                     // raised while starting one host's call leaves the loop through the outer
                     // catch.
                     h.Disconnect(
                        new MethodInvocationReturnHandler(UiCommands.OnTaskCreated));
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex, Resource.GetString("Common.Util.Error"));
            }
         }

         /// <summary>
         /// Starts a reconnect with an empty connect spec and watches its task. If the task ends in
         /// error, OnReconnectTaskCompleted asks for connection details and tries again. The wait
         /// cursor is reset only on the normal path.
         /// </summary>
         public static void Reconnect(Vmomi.HostSystem host) {
            try {
               Cursor.Current = Cursors.WaitCursor;
               Vmomi.Host.ConnectSpec spec
                  = Vmomi.Host.ConnectSpec.NewInstance();
               TaskMonitor.Watch(
                  host.Reconnect(spec),
                  new TaskMonitor.TaskCompletionHandler(OnReconnectTaskCompleted),
                  Globals.Vmomi.Service.UpdatesManager);
               Cursor.Current = Cursors.Arrow;
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Resolves each entry to its HostSystem in the same way as DisconnectMulti, then calls
         /// Reconnect. Reconnect catches its own errors, so one failing host does not stop the
         /// rest.
         /// </summary>
         public static void ReconnectMulti(ArrayList hosts) {
            try {
               foreach (ManagedEntity host in hosts) {
                  Vmomi.HostSystem h;
                  ComputeResourceNode compResNode = null;
                  if (host is Vmomi.ComputeResource) {
                     compResNode =
                        ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                   (Vmomi.ComputeResource)host));
                     h = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                  } else {
                     h = (Vmomi.HostSystem)host;
                  }
                  Reconnect(h);
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Completion handler for the first reconnect attempt, and it acts only on the error
         /// state. The task's entity is taken as the host, and the add-host wizard opens for that
         /// host with the admin setting locked and its datacenter preset. A completed wizard leads
         /// to a second Reconnect with the wizard's spec, tracked through OnTaskCreated.
         /// </summary>
         static void OnReconnectTaskCompleted(TaskInfo taskInfo) {
            try {
               if (taskInfo.State_ == TaskInfo.State.error) {
                  var host = (Vmomi.HostSystem)taskInfo.Entity;
                  using (AddHostWizard.NWz addHostWiz =
                                                new AddHostWizard.NWz()) {
                     addHostWiz.AllowChangeToDisableAdminSetting = false;
                     addHostWiz.HostToConnect = host;
                     addHostWiz.Datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[host];
                     if (addHostWiz.Run(Globals.TheApp)) {
                        host.Reconnect(
                           addHostWiz.GetConnectSpec(),
                           new MethodInvocationReturnHandler(UiCommands.OnTaskCreated));
                     }
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Returns false if any VM's inventory node reports poweredOn, and true otherwise,
         /// including for a null or empty array.
         /// </summary>
         public static bool CheckPoweredOnVms(Vmomi.VirtualMachineArray vmArr) {
            if (vmArr != null) {
               foreach (Vmomi.VirtualMachine vm in vmArr) {
                  VirtualMachineNode node = (VirtualMachineNode)
                     Globals.Vmomi.Service.Inventory.GetNode(vm);
                  if (node.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn) {
                     return false;
                  }
               }
            }
            return true;
         }

         /// <summary>
         /// Shows an information message when a host is going offline; it never stops the caller. A
         /// host directly under a DRS-enabled cluster gets the DRS message. Any other host gets the
         /// powered-on message only when one of its VMs is on. The host's name fills the message.
         /// </summary>
         public static void CheckForPoweredOnVMsAndWarn(Vmomi.HostSystem host) {
            HostSystemNode hostNode = (HostSystemNode)
               Globals.Vmomi.Service.Inventory.GetNode(host);
            InventoryTreeNode parentNode = hostNode.ParentNode;
            string errKey = null;
            // For a host in a DRS cluster the VMs are not checked at all.
            if (parentNode is ClusterNode &&
                (bool)((ClusterNode)parentNode).DrsConfig.Enabled) {
               errKey = "Host.EnterOfflineMode.DRSCluster";
            } else {
               Vmomi.VirtualMachineArray vmArr = host.GetVm();
               if (!CheckPoweredOnVms(vmArr)) {
                  errKey = "Host.EnterOfflineMode.VMsPoweredOn";
               }
            }
            if (!String.IsNullOrEmpty(errKey)) {
               DialogBox.ShowInfo(errKey, 
                                  new String[] { hostNode.Name },
                                  "Common.Util.Warning");
            }
         }

         /// <summary>
         /// Single-host entry point that wraps the host in a list, so the DAS check and the offline
         /// warning form run as they do for several hosts.
         /// </summary>
         public static void EnterMaintenanceMode(Vmomi.HostSystem host) {
            ArrayList hosts = new ArrayList();
            hosts.Add(host);
            EnterOfflineModeMulti(OfflineType.MaintenanceMode, hosts);
         }

         /// <summary>
         /// Puts hosts into maintenance or standby mode. First, hosts that fail the DAS removal
         /// check are listed in a Yes/No question labelled with the operation, and any answer but
         /// Yes cancels. Then FormOfflineHostWarning must return Yes and supplies EvacuateOffVMs.
         /// Each entry is resolved to its HostSystem, gets the powered-on VM notice, and has its
         /// mode call started asynchronously through OnTaskCreated.
         /// </summary>
         public static void EnterOfflineModeMulti(OfflineType opType, ArrayList hosts) {
            try {
               string badDASHosts = CheckMultiOp(hosts);
               if (!String.IsNullOrEmpty(badDASHosts)) {
                  string operationType = null;
                  // An operation type other than the two enum values hits the debug assert and
                  // returns without acting; the same guard is repeated inside the host loop.
                  if (opType == OfflineType.MaintenanceMode)
                     operationType 
                        = Resource.GetString("Common.UiCommands.EnterMaintenanceMode");
                  else if (opType == OfflineType.Standby)
                     operationType 
                        = Resource.GetString("Common.UiCommands.EnterStandbyMode");
                  else {
                     VpxDebug.Assert(false, "Tried to call HostSystem.EnterOfflineModeMulti() " +
                                            "with an unrecognized operation type");
                     return;
                  }

                  DialogResult result 
                     = DialogBox.ShowYesNoQs(
                        "Common.UiCommands.AvailableHost",
                        new String[] { operationType, badDASHosts },
                        "Common.UiCommands.ClusterWarning");

                  if (result != DialogResult.Yes) {
                     return;
                  }
               }
               using (VpxClient.Host.FormOfflineHostWarning offlineWarn =
                  new VpxClient.Host.FormOfflineHostWarning(opType, hosts)) {
                    if (offlineWarn.ShowDialog() == DialogResult.Yes) {
                     foreach (ManagedEntity entity in hosts) {
                        Vmomi.HostSystem host;
                        ComputeResourceNode compResNode = null;
                        if (entity is Vmomi.ComputeResource) {
                           compResNode =
                              ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                            (Vmomi.ComputeResource)entity));
                           host = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                        } else {
                           host = (Vmomi.HostSystem)entity;
                        }

                        CheckForPoweredOnVMsAndWarn(host);

                        // Both mode calls pass 0 as the first argument, and the same
                        // EvacuateOffVMs choice from the form applies to every host.
                        if (opType == OfflineType.MaintenanceMode)
                           host.EnterMaintenanceMode(0,
                                                     offlineWarn.EvacuateOffVMs,
                                                     new MethodInvocationReturnHandler(UiCommands.OnTaskCreated));
                        else if (opType == OfflineType.Standby)
                           host.EnterStandbyMode(0,
                                                 offlineWarn.EvacuateOffVMs,
                                                 new MethodInvocationReturnHandler(UiCommands.OnTaskCreated));
                        else {
                           VpxDebug.Assert(false, "Tried to call HostSystem." +
                                                  "EnterOfflineModeMulti() with an " +
                                                  "unrecognized operation type parameter");
                           return;
                        }
                     }
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         public static void EnterStandbyMode(Vmomi.HostSystem host) {
            ArrayList hosts = new ArrayList();
            hosts.Add(host);
            EnterOfflineModeMulti(OfflineType.Standby, hosts);
         }

         public static void ExitStandbyMode(Vmomi.HostSystem host) {
            // Wraps the host in a one-element ArrayList for ExitStandbyModeMulti.
            HostSystem.ExitStandbyModeMulti(new ArrayList(new Object[] { host }));
         }

         /// <summary>
         /// Resolves each entry to its HostSystem and starts ExitStandbyMode asynchronously with
         /// 500 as the first argument, reporting through OnTaskCreated. No confirmation is asked.
         /// </summary>
         public static void ExitStandbyModeMulti(ArrayList hosts) {
            try {
               foreach (ManagedEntity entity in hosts) {
                  Vmomi.HostSystem host;
                  ComputeResourceNode compResNode = null;
                  if (entity is Vmomi.ComputeResource) {
                     compResNode =
                        ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                     (Vmomi.ComputeResource)entity));
                     host = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                  } else {
                     host = (Vmomi.HostSystem)entity;
                  }

                  host.ExitStandbyMode(500,
                                       new MethodInvocationReturnHandler
                                          (UiCommands.OnTaskCreated));
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Same loop as ExitStandbyModeMulti, but it calls ExitMaintenanceMode with 0 as the first
         /// argument.
         /// </summary>
         public static void ExitMaintenanceModeMulti(ArrayList hosts) {
            try {
               foreach (ManagedEntity entity in hosts) {
                  Vmomi.HostSystem host;
                  ComputeResourceNode compResNode = null;
                  if (entity is Vmomi.ComputeResource) {
                     compResNode =
                        ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                   (Vmomi.ComputeResource)entity));
                     host = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                  } else {
                     host = (Vmomi.HostSystem)entity;
                  }

                  host.ExitMaintenanceMode(0,
                                           new MethodInvocationReturnHandler
                                           (UiCommands.OnTaskCreated));
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Wraps the host in a one-element ArrayList for ExitMaintenanceModeMulti.
         /// </summary>
         public static void ExitMaintenanceMode(Vmomi.HostSystem host) {
            HostSystem.ExitMaintenanceModeMulti(new ArrayList(new Object[] { host }));
         }

         /// <summary>
         /// For each host, calls UpgradeVmLayout on the storage system of the host's config
         /// manager. Each call reports through OnRelocateVMFilesCompleted, so the user sees one
         /// message per host.
         /// </summary>
         public static void RelocateVmFilesMulti(ArrayList hosts) {
            try {
               foreach (ManagedEntity entity in hosts) {
                  Vmomi.HostSystem host;
                  ComputeResourceNode compResNode = null;
                  if (entity is Vmomi.ComputeResource) {
                     compResNode =
                        ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                     (Vmomi.ComputeResource)entity));
                     host = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                  } else {
                     host = (Vmomi.HostSystem)entity;
                  }

                  Vmomi.Host.ConfigManager configMgr = host.GetConfigManager();

                  configMgr.StorageSystem.UpgradeVmLayout(
                     new MethodInvocationReturnHandler(OnRelocateVMFilesCompleted));
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Shows a success message when the asynchronous call had no error. Otherwise it shows the
         /// error's message and traces the error to the log.
         /// </summary>
         public static void OnRelocateVMFilesCompleted(MethodInvocation mi) {
            if (mi.Error == null) {
               Dialogs.ShowMessage(Resource.GetString("Common.UiCommands.RelocateVMFilesSucceeded"),
                                   Resource.GetString("Common.UiCommands.RelocateVMFilesTitle"));
            } else {
               Dialogs.ShowMessage(mi.Error.Message, Resource.GetString("Common.Util.Error"));
               VirtualInfrastructure.Utils.Log.Trace(mi.Error);
            }
         }

         /// <summary>
         /// Shuts down or reboots hosts. The message and title resources are chosen by reboot and
         /// by whether one host or several were given. For each host not in maintenance mode the
         /// user confirms first, and No skips only that host. A reason form follows: OK logs the
         /// reason as a user event on the host, and any other result skips the host. The power call
         /// is asynchronous and uses OnShutdownTaskCreated instead of OnTaskCreated on a
         /// single-host connection.
         /// </summary>
         public static void ShutdownMulti(ArrayList hosts, bool reboot) {
            try {
               String opType = "";
               String displayTitle = "";
               String displayMessage = "";

               if (reboot) {
                  displayMessage 
                     = Resource.GetString("Common.UiCommands.Reboot");
                  if (hosts.Count == 1) {
                     displayTitle
                        = Resource.GetString("Common.UiCommands.RebootHost");
                  } else {
                     displayTitle 
                        = Resource.GetString("Common.UiCommands.RebootHosts");
                  }
                  opType = Resource.GetString("Common.UiCommands.RebootOptype");
               } else {
                  displayMessage
                     = Resource.GetString("Common.UiCommands.Shutdown");
                  if (hosts.Count == 1) {
                     displayTitle 
                        = Resource.GetString("Common.UiCommands.ShutdownHost");
                  } else {
                     displayTitle 
                        = Resource.GetString("Common.UiCommands.ShutdownHosts");
                  }
                  opType = Resource.GetString("Common.UiCommands.ShutdownOptype");
               }

               // For example, one host named h with reboot true formats the Reboot message with h.
               // Three hosts format it with an empty string, so the message names no host.
               if (hosts.Count == 1) {
                  // Fill in per-host details
                  displayMessage = String.Format(displayMessage, Globals.Vmomi.Service.Inventory.GetName((ManagedObject)hosts[0]));
                  // On a single-host connection, the one-host title is wrapped in the
                  // ShutdownDisconnectWarning format.
                  if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                     string tmpTitle 
                        = Resource.GetString("Common.UiCommands.ShutdownDisconnectWarning");
                     displayTitle = String.Format(tmpTitle, displayTitle);
                  }
               } else {
                  displayMessage = String.Format(displayMessage, "");
               }

               Vmomi.Event.EventManager eventManager = Globals.Vmomi.ServiceContent.EventManager;

               foreach (ManagedEntity entity in hosts) {
                  Vmomi.HostSystem host;
                  ComputeResourceNode compResNode = null;
                  if (entity is Vmomi.ComputeResource) {
                     compResNode = 
                        ((ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                     (Vmomi.ComputeResource)entity));
                     host = (Vmomi.HostSystem)compResNode.HostSystemNode.ManagedObject;
                  } else {
                     host = (Vmomi.HostSystem)entity;
                  }

                  HostSystemNode hsn = (HostSystemNode)
                     Globals.Vmomi.Service.Inventory.GetNode(host);
                  if (!hsn.InMaintenanceMode) {
                     DialogResult dialogResult =
                        Dialogs.ShowWarning(
                           String.Format(
                              Resource.GetString("Common.UiCommands.InMaintenanceMode"),
                              Globals.Vmomi.Service.Inventory.GetName(host),
                              opType),
                           String.Format(
                              Resource.GetString("Common.UiCommands.ConfirmOpType"),opType),
                           MessageBoxButtons.YesNo,
                           MessageBoxDefaultButton.Button2);

                     // Only an explicit No skips, and the loop moves to the next host without
                     // showing the reason form.
                     if (dialogResult == DialogResult.No) {
                        continue;
                     }
                  }

                  String reason;

                  using (FormHostShutdownReboot shutdownReboot = 
                     new FormHostShutdownReboot(displayMessage, displayTitle)) 
                  {
                     if (shutdownReboot.ShowDialog() != DialogResult.OK)
                        continue;

                     reason = shutdownReboot.Reason;
                     // The user event is logged asynchronously with AsyncError.SilentHandler as
                     // its callback, and the power call does not wait for it.
                     eventManager.LogUserEvent(host,
                                               reason,
                                               new
                                                  MethodInvocationReturnHandler(Util.AsyncError.SilentHandler));
                  }

                  MethodInvocationReturnHandler handler =
                     new MethodInvocationReturnHandler(UiCommands.OnTaskCreated);

                  // On a single-host connection the handler also watches the task for success; see
                  // OnShutdownTaskCreated.
                  if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                     handler =
                        new MethodInvocationReturnHandler(OnShutdownTaskCreated);
                  }

                  if (reboot) {
                     // Both Reboot and Shutdown get true as their first argument.
                     host.Reboot(true, handler);
                  } else {
                     host.Shutdown(true, handler);
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Watches the shutdown or reboot task in FireAndForget mode with OnShutdownTaskCompleted
         /// as its completion handler. It then passes the invocation to AsyncError.Handler, as
         /// OnTaskCreated does.
         /// </summary>
         static void OnShutdownTaskCreated(MethodInvocation mi) {
            Task task = mi.ReturnValue as Task;
            
            if (task != null) {
               TaskMonitor.Watch(task,
                                 new TaskMonitor.TaskCompletionHandler(OnShutdownTaskCompleted),
                                 TaskMonitor.Options.FireAndForget, 
                                 Globals.Vmomi.Service.UpdatesManager);
            }
 
            Util.AsyncError.Handler(mi);
         }

         /// <summary>
         /// Sets the global IsHostShuttingDown flag once the task succeeds; any other end state
         /// leaves the flag unchanged.
         /// </summary>
         static void OnShutdownTaskCompleted(TaskInfo ti) {
            if (ti.State_ == TaskInfo.State.success) {
               Globals.IsHostShuttingDown = true;
            }
         }

         /// <summary>
         /// One-host entry point to ShutdownMulti, so a single host gets the singular title and its
         /// name in the message.
         /// </summary>
         public static void Shutdown(Vmomi.HostSystem host, bool reboot) {
            HostSystem.ShutdownMulti(new ArrayList(new Object[] { host }), reboot);
         }

         /// <summary>
         /// Shows a Yes/No warning for opType "Shutdown" or "Reboot" with the matching resource
         /// strings. Any other opType leaves both texts empty. No is the default button.
         /// </summary>
         private static DialogResult HostShutdownMessage(string opType) {
            String displayTitle = "";
            String displayMessage = "";

            switch (opType) {
               case "Shutdown":
                  displayMessage = Resource.GetString("Common.UiCommands.Shutdown");
                  displayTitle = Resource.GetString("Common.UiCommands.ShutdownHost");
                  break;
               case "Reboot":
                  displayMessage = Resource.GetString("Common.UiCommands.Reboot");
                  displayTitle = Resource.GetString("Common.UiCommands.RebootHost");
                  break;
            }

            return Dialogs.ShowWarning(displayTitle, displayMessage, 
                                       MessageBoxButtons.YesNo, 
                                       MessageBoxDefaultButton.Button2);
         }

         /// <summary>
         /// Starts DAS reconfiguration on the host asynchronously with AsyncError.Handler as
         /// callback. Exceptions raised while starting the call are shown.
         /// </summary>
         public static void ReconfigureDas(Vmomi.HostSystem host) {
            try {
               host.ReconfigureDAS(
                  new MethodInvocationReturnHandler(AsyncError.Handler));
            } catch(Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// The foreach casts each element to HostSystem. The single-host overload shows its own
         /// errors, so the loop continues past a failing host.
         /// </summary>
         public static void ReconfigureDas(ArrayList hosts) {
            foreach (Vmomi.HostSystem host in hosts) {
               ReconfigureDas(host);
            }
         }

         //-----------------------------------------------------------
         // Legacy Host operations
         //-----------------------------------------------------------
         public class Legacy {

            /// <summary>
            /// Shows FormVMotionConfig only when Init succeeds for the host, and disposes the form
            /// afterwards. Exceptions are not caught here.
            /// </summary>
            public static void UpdateVmotion(Vmomi.HostSystem host) {
               using (VpxClient.HostConfig.Escher.FormVMotionConfig vmotionConfigForm =
                  new VpxClient.HostConfig.Escher.FormVMotionConfig()) {
                  if (vmotionConfigForm.Init(host)) {
                     vmotionConfigForm.ShowDialog();
                  }
               }
            }

            // Launches the ESX3 MUI
            public static void LaunchMui(Vmomi.HostSystem host) {
               string name = Globals.Vmomi.Service.Inventory.GetName(host);
               // The address is built from the host's inventory name with a fixed scheme and query
               // string, and it is opened with Dialogs.ShowWebPage.
               string url = "http://" + name + "?tabs=sxOption";

               Dialogs.ShowWebPage(url);
            }
         }

         /// <summary>
         /// MaintenanceMode is 0 and Standby is 1. EnterOfflineModeMulti branches on these two
         /// values and asserts on any other.
         /// </summary>
         public enum OfflineType { MaintenanceMode = 0, Standby };
      }

      //===========================================================
      // Virtual Machine specific operations
      //===========================================================
      public class VirtualMachine {

         /// <summary>
         /// Runs the VM configuration wizard in normal mode and returns the create-VM Task. It
         /// returns null when the wizard is cancelled, a check refuses, or an error occurs.
         /// </summary>
         public static Task NewVM(ManagedEntity entity) {
            return NewOrImportVM(entity, false, false);
         }

         /// <summary>
         /// Runs the wizard in OVF import mode; forceVmtn calls ForceVmtn on the wizard first. The
         /// returned Task is dropped, since progress is shown in the import progress form.
         /// </summary>
         public static void ImportOvfVM(ManagedEntity entity, bool forceVmtn) {
            NewOrImportVM(entity, true, forceVmtn);
         }

         /// <summary>
         /// Configures and runs the VM wizard, then creates the VM. entity presets and locks wizard
         /// choices: a cluster or compute resource locks the compute resource; a host locks its
         /// compute resource and pins the host; a folder locks the folder; a resource pool locks
         /// its compute resource and the pool. The single-host setup runs first, and refused checks
         /// return null. The wizard is disposed in finally on every path, including the early
         /// returns.
         /// </summary>
         private static Task NewOrImportVM(Vmomi.ManagedEntity entity, bool import, bool forceVmtn) {
            VpxDebug.Assert(entity == null ||
                            entity is Vmomi.Folder ||
                            entity is Vmomi.ComputeResource ||
                            entity is Vmomi.HostSystem ||
                            entity is Vmomi.ResourcePool,
                            "NewVM called on invalid entity type");

            VMConfig.NWz vmConfigWizard = null;
            try {
               // The wait cursor covers wizard construction and setup. It is set back before Run
               // and again in finally.
               Cursor.Current = Cursors.WaitCursor;
               if (import) {
                  vmConfigWizard = new VpxClient.VMConfig.NWz(VMConfig.NWzModes.OvfImport);
                  if (forceVmtn) {
                     vmConfigWizard.ForceVmtn();
                  }
               } else {
                  vmConfigWizard = new VpxClient.VMConfig.NWz(VMConfig.NWzModes.Normal);
               }

               vmConfigWizard.Service = Globals.Vmomi.Service;

               // Single-host setup: the root VM folder and the inventory root's compute resource
               // are forced, and the datacenter is the topology parent of the root VM folder.
               if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                  vmConfigWizard.mDefaultFolder =
                     Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder;
                  vmConfigWizard.mForceFolder = true;

                  Vmomi.ComputeResource cluster =
                     (Vmomi.ComputeResource)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
                  vmConfigWizard.mDefaultCluster = cluster;
                  vmConfigWizard.mForceCluster = true;

                  vmConfigWizard.mInDatacenter = (Vmomi.Datacenter)Globals.Vmomi.Service.Inventory.Topology.ParentOf(
                                                                      Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder);
                  // The root pool is found as any ResourcePool child of the compute resource. It
                  // is forced only when it has no child pools; otherwise the user must choose a
                  // pool.
                  Vmomi.ResourcePool rootPool =
                     VmomiSupport.Inventory.Util.AnyChildOfType<Vmomi.ResourcePool>(cluster,
                                                                                    Globals.Vmomi.Service.Inventory.Topology);
                  IList<ManagedEntity> rootPoolMembers =
                     Globals.Vmomi.Service.Inventory.Topology.ChildrenOf(rootPool);
                  bool poolContainsPool = false;
                  // Stops at the first child pool found. VMs and other children do not count.
                  foreach (ManagedEntity member in rootPoolMembers) {
                     if (member is Vmomi.ResourcePool) {
                        poolContainsPool = true;
                        break;
                     }
                  }
                  if (!poolContainsPool) {
                     vmConfigWizard.mDefaultResourceGroup = rootPool;
                     vmConfigWizard.mForceResourceGroup = true;
                  }
                  // Checks create and assign privileges on the forced folder and pool. A pool left
                  // unforced is null and is not checked. A failed check shows the missing
                  // privileges and returns null.
                  if (!ValidateCreateVMPrivilege(vmConfigWizard.mDefaultFolder,
                                                 vmConfigWizard.mDefaultResourceGroup)) {
                     return null;
                  }
               }

               if (entity != null) {
                  // ClusterComputeResource is tested before its base ComputeResource, so clusters
                  // get the IsClusterValid checks while a plain compute resource is locked without
                  // checks.
                  if (entity is ClusterComputeResource) {
                     ClusterComputeResource cluster
                        = entity as ClusterComputeResource;
                     if (!IsClusterValid(cluster)) {
                        return null;
                     }

                     vmConfigWizard.mDefaultCluster = cluster;
                     vmConfigWizard.mForceCluster = true;
                  } else if (entity is Vmomi.ComputeResource) {
                     vmConfigWizard.mDefaultCluster = (Vmomi.ComputeResource)entity;
                     vmConfigWizard.mForceCluster = true;
                  } else if (entity is Vmomi.HostSystem) {
                     // For a host, its owning compute resource is locked and the host itself is
                     // pinned.
                     Vmomi.ComputeResource hostParent
                        = Globals.Vmomi.Service.Inventory
                                     .ComputeResourceFor[entity as Vmomi.HostSystem];

                     vmConfigWizard.mDefaultCluster = hostParent;
                     vmConfigWizard.mForceCluster = true;
                     vmConfigWizard.mDefaultPinHost = entity as Vmomi.HostSystem;
                     vmConfigWizard.mForcePinHost = true;
                  } else if (entity is Vmomi.Folder) {
                     vmConfigWizard.mDefaultFolder = (Vmomi.Folder)entity;
                     vmConfigWizard.mForceFolder = true;
                  } else if (entity is Vmomi.ResourcePool) {
                     // For a resource pool, the owning compute resource is validated when it is a
                     // cluster, and then both it and the pool are locked.
                     Vmomi.ComputeResource poolParent 
                        = Globals.Vmomi.Service.Inventory
                                     .ComputeResourceFor[entity as Vmomi.ResourcePool];

                     if (poolParent is ClusterComputeResource) {
                        ClusterComputeResource cluster 
                           = poolParent as ClusterComputeResource;
                        if (!IsClusterValid(cluster)) {
                           return null;
                        }
                     }

                     vmConfigWizard.mDefaultCluster = poolParent;
                     vmConfigWizard.mForceCluster = true;
                     vmConfigWizard.mDefaultResourceGroup = (Vmomi.ResourcePool)entity;
                     vmConfigWizard.mForceResourceGroup = true;
                  }
               }

               Cursor.Current = Cursors.Arrow;

               bool completed = vmConfigWizard.Run(Globals.TheApp);

               if (completed) {
                  // The VM is created in the wizard's output folder, pool and optional pinned
                  // host, using the wizard's output config; the call returns a Task.
                  Task task = vmConfigWizard.OutFolder.CreateVm(
                                                vmConfigWizard.OutConfig,
                                                vmConfigWizard.OutResPool,
                                                vmConfigWizard.OutPinHost);

                  // Normal creation watches the task in FireAndForget mode, and
                  // OnCreateVmCompletion logs any fault.
                  if (!import) {
                     TaskMonitor.Watch(task,
                                       new TaskMonitor.TaskCompletionHandler(OnCreateVmCompletion),
                                       TaskMonitor.Options.FireAndForget,
                                       Globals.Vmomi.Service.UpdatesManager);
                  } else {
                     // Import mode takes the disks from the envelope's DiskSection, or an empty
                     // list when the envelope has none, and the file references from its
                     // References section. DiskMap links these to the imported VM and its
                     // hardware.
                     VirtualInfrastructure.Ovf.OvfVirtualHardware hw = vmConfigWizard.OvfImportHardware;
                     List<VirtualInfrastructure.Ovf.OvfVirtualDisk> disks =
                        vmConfigWizard.OvfImportEnvelope.DiskSection != null ? vmConfigWizard.OvfImportEnvelope.DiskSection.Disks : new List<VirtualInfrastructure.Ovf.OvfVirtualDisk>();
                     List<VirtualInfrastructure.Ovf.OvfFile> diskRefs =
                        vmConfigWizard.OvfImportEnvelope.References.Files;
                     VpxClient.Ovf.Import.DiskMap diskMap =
                        new VpxClient.Ovf.Import.DiskMap(vmConfigWizard.OvfImportVm, hw, disks, diskRefs);

                     // The background importer gets the create task, the source file and URL, the
                     // target datastore and the disk map. The modeless ProgressForm shows the
                     // importer's progress under the new VM's name.
                     var importer =
                        new VpxClient.Ovf.Import.ImportBackgroundWork(
                           task,
                           vmConfigWizard.ImportFile,
                           vmConfigWizard.ImportUrl,
                           vmConfigWizard.OutDatastore,
                           diskMap);

                     var form =
                        new VpxClient.Ovf.ProgressForm(
                           importer.ProgressData,
                           vmConfigWizard.OutConfig.Name,
                           VpxClient.Ovf.ProgressForm.Mode.Import);

                     form.Show();
                  }
                  // The same Task is returned in both modes.
                  return task;
               } 
               return null;
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
               return null;
            } finally {
               Cursor.Current = Cursors.Arrow;
               if (vmConfigWizard != null)
                  vmConfigWizard.Dispose();
            }
               
         }

         /// <summary>
         /// Checks the VM-create privilege on folder and the assign-to-pool privilege on
         /// resourcePool; a null argument counts as granted. When either privilege is missing, one
         /// error lists each missing privilege label on its own indented line, and the method
         /// returns false. For example, an allowed folder with a denied pool gives the header text
         /// plus one line for the assign privilege.
         /// </summary>
         private static bool ValidateCreateVMPrivilege(Vmomi.Folder folder, Vmomi.ResourcePool resourcePool) {
            bool pCreateVm = true;
            if (folder != null) {
               pCreateVm = Helper.CheckPrivilegeOnEntity(folder, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
            }
            bool pRpAssignVm = true;
            if (resourcePool != null) {
               pRpAssignVm = Helper.CheckPrivilegeOnEntity(resourcePool, VmomiSupport.PrivilegeIds.Resource.AssignVMToPool);
            }

            if (!pCreateVm || !pRpAssignVm) {
               string privsError = Resource.GetString("UiCommands.CreateVM.SingleHost.PrivilegeError");
               if (!pCreateVm) {
                  privsError += "\n   - " +
                                Globals.Vmomi.GetPrivLabel(VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create.Value);
               }
               if (!pRpAssignVm) {
                  privsError += "\n   - " +
                                Globals.Vmomi.GetPrivLabel(VmomiSupport.PrivilegeIds.Resource.AssignVMToPool.Value);

               }
               Dialogs.ShowError(privsError, Resource.GetString("NWz.PrivCheck.Caption"));
               return false;
            }
            return true;
         }

         /// <summary>
         /// Checks that a cluster can receive a new VM. A null environment browser shows the
         /// empty-cluster error. A cluster whose DRS default VM behavior is manual and that has no
         /// connected hosts shows the can't-see-hosts error. Either case returns false; otherwise
         /// the method returns true.
         /// </summary>
         private static bool IsClusterValid(ClusterComputeResource cluster) {
            ClusterNode clusterNode = 
               Globals.Vmomi.Service.Inventory.GetNode(cluster) as ClusterNode;

            EnvironmentBrowser envBrow = ((Vmomi.ComputeResource)cluster).GetEnvironmentBrowser();

            if (envBrow == null) {
               Dialogs.ShowError(Resource.GetString("NWz.Startup.EmptyCluster"),
                                 Resource.GetString("NWz.Startup.Caption"));
               return false;
            }

            if (clusterNode.DrsConfig != null &&
                 clusterNode.DrsConfig.DefaultVmBehavior == Vmomi.Cluster.DrsConfigInfo.DrsBehavior.manual &&
                 !Globals.Vmomi.Service.Inventory.ClusterHasConnectedHosts(cluster)) {
               Dialogs.ShowError(Resource.GetString("NWz.Startup.CantSeeHosts"),
                                 Resource.GetString("NWz.Startup.Caption"));
               return false;
            }

            return true;
         }

         /// <summary>
         /// Completion handler for VM creation. On error it builds a text from the fault type name,
         /// the invalid property for InvalidVmConfig, and the fault message, and traces it to the
         /// log. On success it builds a state text that is neither logged nor shown.
         /// </summary>
         private static void OnCreateVmCompletion(TaskInfo info) {
            String success = "New VM results:";

            if (info.Error != null) {
               success = "Fault, " + info.Error.GetType().Name;

               if (info.Error is Vmomi.Fault.InvalidVmConfig) {
                  Vmomi.Fault.InvalidVmConfig invalidConfig = info.Error as Vmomi.Fault.InvalidVmConfig;
                  success += ", " + invalidConfig.Property.ToString();
               }

               success += info.Error.Message;
               VirtualInfrastructure.Utils.Log.Trace(success);
            } else {
               success = "No error: " + info.State_.ToString();
            }
         }

         /// <summary>
         /// Powers on one VM. On a single-host connection, vm.PowerOn is called directly with null
         /// and OnTaskCreated. Otherwise the VM's datacenter runs PowerOnVm on a one-element array,
         /// whose result can hold attempted VMs, not-attempted VMs or recommendations, and
         /// SinglePowerOnTaskCompletionHandler reads that result. Nothing happens when no
         /// datacenter is found.
         /// </summary>
         public static void PowerOn(Vmomi.VirtualMachine vm) {
            if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
               vm.PowerOn(null,
                          new MethodInvocationReturnHandler(OnTaskCreated));
               return;
            }

            try {
               Vmomi.Datacenter dc
                  = Globals.Vmomi.Service.Inventory.DatacenterFor[vm];
               if (dc != null) {
                  VirtualMachineArray vmArr = new Vmomi.VirtualMachineArray();
                  vmArr.Append(vm);
                  Task task = dc.PowerOnVm(vmArr);
                  TaskMonitor.Watch(task,
                                    new TaskMonitor.TaskCompletionHandler(SinglePowerOnTaskCompletionHandler),
                                    Globals.Vmomi.Service.UpdatesManager);
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Handles the one-VM datacenter power-on result in priority order. A single not-attempted
         /// entry shows its fault message, if it has one. A single attempted entry has its Task
         /// watched. Otherwise any host recommendations open PickHostRecommendationForVM. Counts
         /// other than exactly one in the first two lists fall through to the next case.
         /// </summary>
         static void SinglePowerOnTaskCompletionHandler(TaskInfo ti) {
            Vmomi.Cluster.PowerOnVmResult powerOnVmResult = ti.Result as Vmomi.Cluster.PowerOnVmResult;
            if (powerOnVmResult == null) {
               // The task failed: it has no result, and the task monitor has shown its error.
               return;
            }
            if (powerOnVmResult.NotAttempted.Count == 1) {
               MethodFault fault = powerOnVmResult.NotAttempted[0].Fault;
               if (fault != null) {
                  Dialogs.ShowError(powerOnVmResult.NotAttempted[0].Fault.Message);
               }
            } else if (powerOnVmResult.Attempted.Count == 1) {
               Task task = powerOnVmResult.Attempted[0].Task;
               if (task != null) {
                  TaskMonitor.Watch(task, Globals.Vmomi.Service.UpdatesManager);
               }
            } else if (powerOnVmResult.Recommendations.Count > 0) {
               new VpxClient.Cluster.Migration.PickHostRecommendationForVM(powerOnVmResult.Recommendations).Show();
            }
         }

         /// <summary>
         /// One VM goes through PowerOn, and an empty list does nothing. Several VMs on a
         /// single-host connection are powered on one by one. Otherwise the datacenter of the first
         /// VM powers on the whole array in one PowerOnVm task, which
         /// MultiPowerOnTaskCompletionHandler reviews.
         /// </summary>
         public static void PowerOnMulti(ArrayList vms) {
            if (vms.Count == 1) {
               PowerOn(vms[0] as Vmomi.VirtualMachine);
               return;
            }

            VirtualMachineArray vmArr = new Vmomi.VirtualMachineArray();
            foreach (object vmObj in vms) {
               // The as cast turns any element that is not a VM into a null entry in the array.
               vmArr.Append(vmObj as Vmomi.VirtualMachine);
            }

            if (vms.Count > 0) {
               try {
                  if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
                     foreach (Vmomi.VirtualMachine vm in vmArr) {
                        vm.PowerOn(null,
                                                   new MethodInvocationReturnHandler(OnTaskCreated));
                     }
                     return;
                  }

                  Vmomi.Datacenter dc
                     = Globals.Vmomi.Service.Inventory.DatacenterFor[vmArr[0]];
                  if (dc != null) {
                     Task task = dc.PowerOnVm(vmArr);
                     TaskMonitor.Watch(task,
                                       new TaskMonitor.TaskCompletionHandler(MultiPowerOnTaskCompletionHandler),
                                       Globals.Vmomi.Service.UpdatesManager);
                  }
               } catch (Exception ex) {
                  Dialogs.ShowException(ex);
               }
            }
         }

         /// <summary>
         /// Opens GroupPowerOnResultForm when the result holds any recommendations or not-attempted
         /// VMs. A result with only attempted VMs, or no result at all, shows nothing.
         /// </summary>
         static void MultiPowerOnTaskCompletionHandler(TaskInfo ti) {
            Vmomi.Cluster.PowerOnVmResult powerOnVmResult = ti.Result as Vmomi.Cluster.PowerOnVmResult;
            if (powerOnVmResult == null) {
               return;
            }
            if (powerOnVmResult.Recommendations.Count > 0 ||
                powerOnVmResult.NotAttempted.Count > 0) {
               new VpxClient.Cluster.Migration.GroupPowerOnResultForm(
                  powerOnVmResult).Show();
            }
         }

         /// <summary>
         /// GetPowerOpType makes a server round trip to read the VM's settings. For example, a VM
         /// with tools running and PowerOffType "soft" is shut down through the guest unless force
         /// is true. That path goes to ShutdownGuest, which asks its own question when showWarning
         /// is set.
         /// </summary>
         public static void PowerOff(Vmomi.VirtualMachine vm, bool force, bool showWarning) {
            // We want the hard power off behavior if requested explicitly, or if the user set the
            // behavior on the VM to be hard power off.
            if (force || GetPowerOpType(vm).powerOff == "hard") {
               if (!showWarning || 
                   Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMPowerOff"),
                                       Resource.GetString("Common.UiCommands.ConfirmPowerOff"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                  vm.PowerOff(new MethodInvocationReturnHandler(OnTaskCreated));
               }
            } else {
               ShutdownGuest(vm, showWarning);
            }
         }

         /// <summary>
         /// A single VM goes to PowerOff with a warning. Several VMs share one confirmation, and
         /// then each gets PowerOff or ShutdownGuest by the same hard-or-soft rule, with
         /// AsyncError.SilentHandler as callback. Exceptions here are only traced, not shown.
         /// </summary>
         public static void PowerOffMulti(ArrayList vms, bool force) {
            try {
               if (vms.Count == 1) {
                  PowerOff(vms[0] as Vmomi.VirtualMachine, force, true);
                  return;
               }

               string opType = Resource.GetString("Common.UiCommands.VMPowerOff");
               string displayMessage = Resource.GetString("Common.UiCommands.ConfirmPowerOff");

               if (Dialogs.ShowWarning(opType,
                                       displayMessage,
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                  foreach (Vmomi.VirtualMachine vm in vms) {
                     if (force || GetPowerOpType(vm).powerOff == "hard") {
                        vm.PowerOff(new MethodInvocationReturnHandler(AsyncError.SilentHandler));
                     } else {
                        vm.ShutdownGuest(new MethodInvocationReturnHandler(AsyncError.SilentHandler));
                     }
                  }
               }
            } catch (Exception ex) {
               VirtualInfrastructure.Utils.Log.Trace(ex);
            }
         }

         /// <summary>
         /// Holds the effective choice for each power verb as the string read from the VM's default
         /// power ops; GetPowerOpType fills it in.
         /// </summary>
         internal class PowerOpTypes {
            public string powerOff;
            public string reset;
            public string suspend;
         }

         /// <summary>
         /// Reads the VM's guest info and default power ops in one PropertyCollector call. For
         /// power-off and reset, an explicit type other than "preset" wins; otherwise the default
         /// type is used. If guest info shows a tools status other than toolsOk, all three verbs
         /// are forced to "hard" and returned at once. An exception leaves the values set so far.
         /// For example, PowerOffType "preset" with DefaultPowerOffType "soft" and tools OK gives
         /// powerOff "soft".
         /// </summary>
         static PowerOpTypes GetPowerOpType(Vmomi.VirtualMachine vm) {
            PowerOpTypes ret = new PowerOpTypes();

            // Most guests do not support soft power operations.  This will
            // be overridden if there is remote chance that the guest might.
            ret.powerOff = "hard";
            ret.suspend = "hard";
            ret.reset = "hard";
            
            try {
               Vmomi.Core.PropertyCollector.FilterSpec filterSpec =
                  Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

               Vmomi.Core.PropertyCollector.ObjectSpec objSpec =
                  Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
               objSpec.Obj = vm;

               // One object spec for the VM and one property spec for the two paths, with no
               // traversal, so the call returns at most this VM's content.
               filterSpec.ObjectSet.Append(objSpec);

               Vmomi.Core.PropertyCollector.PropertySpec propSpec =
                  Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
               propSpec.Type = typeof(Vmomi.VirtualMachine);

               propSpec.PathSet.Append(
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Guest);
               propSpec.PathSet.Append(
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.DefaultPowerOps);

               filterSpec.PropSet.Append(propSpec);

               Vmomi.Core.PropertyCollector.FilterSpecArray specArr
                  = new Vmomi.Core.PropertyCollector.FilterSpecArray();
               specArr.Append(filterSpec);

               Vmomi.Core.PropertyCollector.ObjectContentArray results =
                  Globals.Vmomi.ServiceContent.PropertyCollector.RetrieveContents(specArr);

               foreach (Vmomi.Core.PropertyCollector.ObjectContent oc in results) {
                  foreach (Vmomi.DynamicProperty dp in oc.PropSet) {
                     // Unset properties come back with a null value and are skipped, so a VM
                     // without guest info keeps its power-op values.
                     if (dp.Val == null)
                        continue;
                     if (dp.Val is Vmomi.Vm.DefaultPowerOpInfo) {
                        Vmomi.Vm.DefaultPowerOpInfo powerOps = (Vmomi.Vm.DefaultPowerOpInfo)dp.Val;

                        if (powerOps.PowerOffType != null && powerOps.PowerOffType != "preset")
                           ret.powerOff = powerOps.PowerOffType;
                        else if (powerOps.DefaultPowerOffType != null)
                           ret.powerOff = powerOps.DefaultPowerOffType;

                        if (powerOps.ResetType != null && powerOps.ResetType != "preset")
                           ret.reset = powerOps.ResetType;
                        else if (powerOps.DefaultResetType != null)
                           ret.reset = powerOps.DefaultResetType;

                        // Guests are not presently required to support a soft suspend.
                        // The verbs for the PowerOpInfo yield no obvious way to determine
                        // whether the guest supports a soft suspend or not.  Just assume
                        // the guest does not.
                        ret.suspend = "hard";
                     } else {
                        // Any non-null value that is not DefaultPowerOpInfo is cast to GuestInfo,
                        // since only these two paths were requested.
                        Vmomi.Vm.GuestInfo guest = (Vmomi.Vm.GuestInfo)dp.Val;

                        // If the tools aren't running soft operations are not supported
                        Vmomi.Vm.GuestInfo.ToolsStatus toolsRunningStatus = guest.ToolsStatus_;
                        if (toolsRunningStatus == null ||
                            toolsRunningStatus != Vmomi.Vm.GuestInfo.ToolsStatus.toolsOk) {
                           ret.powerOff = "hard";
                           ret.suspend = "hard";
                           ret.reset = "hard";
                           return ret;
                        }
                     }
                  }
               }

            } catch {
            }

            return ret;
         }

         /// <summary>
         /// Starts a guest shutdown asynchronously after an optional Yes/No question with No as
         /// default. AsyncError.Handler reports server faults, and exceptions raised while starting
         /// the call are shown.
         /// </summary>
         public static void ShutdownGuest(Vmomi.VirtualMachine vm, bool showWarning) {
            try {
               if (!showWarning || 
                   Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMShutdown"),
                                       Resource.GetString("Common.UiCommands.ConfirmShutdown"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                  vm.ShutdownGuest(new MethodInvocationReturnHandler(AsyncError.Handler));
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// One confirmation covers all VMs. ShutdownGuest is then called with showWarning false,
         /// so no further questions appear.
         /// </summary>
         public static void ShutdownGuestMulti(ArrayList vms) {
            if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMShutdown"),
                                           Resource.GetString("Common.UiCommands.ConfirmShutdown"),
                                           MessageBoxButtons.YesNo,
                                           MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  ShutdownGuest(vm, false);
               }
            }
         }

         /// <summary>
         /// Suspends the VM asynchronously through OnTaskCreated, after a Yes/No question when
         /// showWarning is set.
         /// </summary>
         public static void Suspend(Vmomi.VirtualMachine vm, bool showWarning) {
            try {
               if (!showWarning || 
                   Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMSuspend"),
                                       Resource.GetString("Common.UiCommands.ConfirmSuspend"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                  vm.Suspend(new MethodInvocationReturnHandler(OnTaskCreated));
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// A single VM goes through Suspend with its question. Several VMs share one question and
         /// are then suspended asynchronously in turn.
         /// </summary>
         public static void SuspendMulti(ArrayList vms) {
            if (vms.Count == 1) {
               VirtualMachine.Suspend(vms[0] as Vmomi.VirtualMachine, true);
               return;
            }

            if (Dialogs.ShowWarning(
                        Resource.GetString("Common.UiCommands.VMSuspend"),
                        Resource.GetString("Common.UiCommands.ConfirmSuspend"),
                        MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  vm.Suspend(new MethodInvocationReturnHandler(OnTaskCreated));
               }
            }
         }

         /// <summary>
         /// Wraps vm in a one-element list for StandbyGuestMulti, which always asks for
         /// confirmation.
         /// </summary>
         public static void StandbyGuest(Vmomi.VirtualMachine vm) {
            try {
               VirtualMachine.StandbyGuestMulti(new ArrayList(new object [] { vm } ));
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Asks once, then starts StandbyGuest on each VM with AsyncError.Handler as callback.
         /// </summary>
         public static void StandbyGuestMulti(ArrayList vms) {
            if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMStandby"),
                                       Resource.GetString("Common.UiCommands.ConfirmStandby"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  vm.StandbyGuest(new MethodInvocationReturnHandler(AsyncError.Handler));
               }
            }
         }

         /// <summary>
         /// Resets one VM. A reset that is neither forced nor set to "hard" goes to RebootGuest,
         /// which asks its own question when showWarning is set. Exceptions are shown.
         /// </summary>
         public static void Reset(Vmomi.VirtualMachine vm, bool force, bool showWarning) {
            try {
               // We want the hard reset if requested explicitly, or if the user set the
               // behavior on the VM to be hard reset.
               if (force || GetPowerOpType(vm).reset == "hard") {
                  if (!showWarning || 
                      Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMReset"),
                                          Resource.GetString("Common.UiCommands.ConfirmReset"),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                     vm.Reset(new MethodInvocationReturnHandler(OnTaskCreated));
                  }
               } else {
                  RebootGuest(vm, showWarning);
               }

            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// A single VM goes to Reset with a question. Several VMs get one question, then Reset
         /// with showWarning false, which picks a hard reset or a guest reboot for each VM.
         /// </summary>
         public static void ResetMulti(ArrayList vms, bool force) {
            if (vms.Count == 1) {
               Reset(vms[0] as Vmomi.VirtualMachine, force, true);
               return;
            }

            if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMReset"),
                                           Resource.GetString("Common.UiCommands.ConfirmReset"),
                                           MessageBoxButtons.YesNo,
                                           MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  Reset(vm, force, false);
               }
            }
         }

         /// <summary>
         /// Starts a guest reboot asynchronously with AsyncError.Handler after an optional Yes/No
         /// question. Here the try covers only the call, not the dialog.
         /// </summary>
         public static void RebootGuest(Vmomi.VirtualMachine vm, bool showWarning) {
            if (!showWarning || 
                Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMReboot"),
                                    Resource.GetString("Common.UiCommands.ConfirmReboot"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               try {
                  vm.RebootGuest(new MethodInvocationReturnHandler(AsyncError.Handler));
               } catch (Exception ex) {
                  Dialogs.ShowException(ex);
               }
            }
         }

         /// <summary>
         /// Asks once, then calls RebootGuest with showWarning false for each VM.
         /// </summary>
         public static void RebootGuestMulti(ArrayList vms) {
            if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.VMReboot"),
                                           Resource.GetString("Common.UiCommands.ConfirmReboot"),
                                           MessageBoxButtons.YesNo,
                                           MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  RebootGuest(vm, false);
               }
            }
         }

         /// <summary>
         /// Upgrades the virtual hardware of the VMs after one of two confirmations. Each VM's
         /// environment browser lists config option descriptors, and keys that start with "vmx-"
         /// are parsed as the number after that prefix. The first VM offering a number above 4 ends
         /// the scan and selects the UpgradeVMHw4 warning; otherwise the plain upgrade question is
         /// shown. On Yes, every VM gets UpgradeVirtualHardware with null.
         /// </summary>
         public static void UpgradeHardwareMulti(ArrayList vms) {
            try {
               bool oldVM = false;
               bool selected = false;
               int vmVersion = 0;

               foreach (Vmomi.VirtualMachine vm in vms) {
                  
                  Vmomi.EnvironmentBrowser envBrow = vm.GetEnvironmentBrowser();
                  Vmomi.Vm.ConfigOptionDescriptorArray descArr = 
                     envBrow.QueryConfigOptionDescriptor();
                  foreach (Vmomi.Vm.ConfigOptionDescriptor desc in descArr) {
                     if (desc.Key.StartsWith("vmx-")) {
                        try {
                           // For example, "vmx-07" gives Substring(4) "07", which converts to 7
                           // and is above 4. A key whose suffix is not a number fails to convert
                           // and is only traced.
                           vmVersion = Convert.ToInt32(desc.Key.Substring(4));
                           if (vmVersion > 4) {
                              break;
                           }
                        } catch {
                           VirtualInfrastructure.Utils.Log.Trace("Invalid Hardware version - " + desc.Key);
                        }
                     }
                  }

                  if (vmVersion > 4) {
                     oldVM = true;
                     break;
                  }
               }

               if (oldVM) {
                  if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.UpgradeVMHw4"),
                                          Resource.GetString("Common.UiCommands.WarningUpgradeVMHw4"),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                     selected = true;
                  }

               } else if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.UpgradeVM"),
                                   Resource.GetString("Common.UiCommands.ConfirmUpgradeVM"),
                                   MessageBoxButtons.YesNo,
                                   MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                  selected = true;
               }

               if (selected) {
                  foreach (Vmomi.VirtualMachine vm in vms) {
                     vm.UpgradeVirtualHardware(null);
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Keeps one console form per VM in Globals.TheApp.ConsoleHash. An existing form that is
         /// not disposed is shown and brought to the front. Otherwise a new FormConsole is created,
         /// bound to the service, shown, and stored under the VM, replacing any disposed entry.
         /// </summary>
         public static void ShowConsoleDialog(Vmomi.VirtualMachine vm)
         {
            try
            {
               Hashtable h = Globals.TheApp.ConsoleHash;
               FormConsole formconsole;

               //if console exists use existing instance
               if (h[vm] != null)
               {
                  formconsole = (FormConsole)h[vm];
                  if (!(formconsole.IsDisposed))
                  {
                     formconsole.Show();
                     formconsole.BringToFront();
                     return;
                  }
               }

               formconsole = new FormConsole(vm);
               formconsole.VIService = Globals.Vmomi.Service;
               formconsole.Show();
               formconsole.BringToFront();
               h[vm] = formconsole;

            }
            catch (Exception ex)
            {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Routes the CAD command. With IsHostedInConsole it goes to the VM's console form when
         /// one exists and is not disposed. Otherwise it goes to the active property view when that
         /// view is the console view. A hosted request with no usable form does nothing.
         /// </summary>
         public static void SendCADToMKS(Vmomi.VirtualMachine vm, bool IsHostedInConsole)
         {
            Hashtable h = Globals.TheApp.ConsoleHash;
            if (IsHostedInConsole)
            {
               if (h != null && h[vm] != null)
               {
                  FormConsole formconsole = (FormConsole)h[vm];
                  if (!(formconsole.IsDisposed))
                  {
                     formconsole.SendCADToMKS();
                     return;
                  }
               }
            }
            //if console is in the application canvas, probably util user clicking on CAS Menu
            else if (Globals.TheApp.GetActivePropView().ViewID == ViewID.Console)
            {
               ConsoleView cview = (ConsoleView)Globals.TheApp.GetActivePropView();
               cview.ConsoleSendCAD();
            }
         }
         
         /// <summary>
         /// Opens the VM config editor and applies its result. The client device keys are captured
         /// before editing and given to the editor, as an empty list when there are none. VMs whose
         /// config version is "vmx-06" or "vmx-07" are refused with an error naming the VM. On OK,
         /// the editor's OutSpec goes to Reconfigure and the task is watched. finally sets
         /// Globals.TheApp's cursor back to an arrow.
         /// </summary>
         public static void Edit(Vmomi.VirtualMachine vm) {
            try {
               Cursor.Current = Cursors.WaitCursor;
               System.Collections.ICollection keysAtEdit = 
                        Globals.Vmomi.ClientDeviceMKS.GetClientDeviceKeys(vm);
               if (keysAtEdit == null) {
                  keysAtEdit = new System.Collections.ArrayList();
               }
               // Retrieve version information for the virtual machine to see if its editable
               Vmomi.Vm.ConfigInfo vmConfig = vm.GetConfig();
               if (vmConfig.Version == "vmx-06" || vmConfig.Version == "vmx-07")
               {
                  Dialogs.ShowError(string.Format(Resource.GetString("CfgEdit.VMVersion.NotSupported"),
                                                  vm.GetName()));
                  return;
               }
               else
               {
                  using (VpxClient.VMConfig.ConfigEditor editor =
                        new VpxClient.VMConfig.ConfigEditor(vm, keysAtEdit)) {
                     editor.VIService = Globals.Vmomi.Service;

                     Cursor.Current = Cursors.Arrow;
                     DialogResult result = editor.Run(Globals.TheApp);
 
                     if (DialogResult.OK == result) {
                        Cursor.Current = Cursors.WaitCursor;
                        Vmomi.Task task = vm.Reconfigure(editor.OutSpec);
                        TaskMonitor.Watch(task, Globals.Vmomi.Service.UpdatesManager);
                     }
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            } finally {
               Globals.TheApp.Cursor = Cursors.Arrow;
            }
         }

         /// <summary>
         /// Sets only the annotation in a fresh ConfigSpec and calls Reconfigure. The returned Task
         /// is not watched, and any exception is swallowed, so failures show nothing. The cursor of
         /// Globals.TheApp is restored in finally.
         /// </summary>
         public static void EditAnnotation(Vmomi.VirtualMachine vm, string annotation) {
            try {
               Globals.TheApp.Cursor = Cursors.WaitCursor;
               Vmomi.Vm.ConfigSpec vmCfgSpec = Vmomi.Vm.ConfigSpec.NewInstance();
               vmCfgSpec.Annotation = annotation;
               vm.Reconfigure(vmCfgSpec);
            } catch {
            } finally {
               Globals.TheApp.Cursor = Cursors.Arrow;
            }
         }

         /// <summary>
         /// True only when the inventory knows the VM and reports it as a template; an unknown
         /// (null) answer gives false.
         /// </summary>
         private static bool ExistsAsTemplate(Vmomi.VirtualMachine vm) {
            bool? optNullable = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(vm);
            return optNullable.GetValueOrDefault() == true && 
               optNullable.HasValue == true;
         }

         /// <summary>
         /// True only when the inventory knows the VM and reports it as not a template. A null
         /// answer gives false, so an unknown VM counts as neither template nor VM here.
         /// </summary>
         private static bool ExistsAsVM(Vmomi.VirtualMachine vm) {
            bool? optNullable = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(vm);
            return optNullable.GetValueOrDefault() == false && 
               optNullable.HasValue == true;
         }

         /// <summary>
         /// Refuses templates with an error that points to deploying instead, then passes the VM to
         /// ImageCustomization.Utilities.Clone. An unknown template status does not block cloning.
         /// </summary>
         public static void Clone(Vmomi.VirtualMachine vm) {
            try {
               if (ExistsAsTemplate(vm)) {
                  Dialogs.ShowError(Resource.GetString("Common.UiCommands.DeployNewVMTemplate"), Resource.GetString("Common.Util.Error"));
                  return;
               }
               ImageCustomization.Utilities.Clone(vm);
            } catch (Exception ex) { 
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// The debug assert expects a known non-template VM. The conversion itself is done by
         /// ImageCustomization.Utilities.Templatize, and its errors are shown.
         /// </summary>
         public static void Templatize(Vmomi.VirtualMachine vm) {
            try
            {
               VpxDebug.Assert(ExistsAsVM(vm), "not a non-template VM");
               ImageCustomization.Utilities.Templatize(vm);
            }
            catch (Exception ex)
            {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// The debug assert expects a known template. Utilities.ConvertToVirtualMachine does the
         /// conversion, and its errors are shown.
         /// </summary>
         public static void ConvertToVirtualMachine(Vmomi.VirtualMachine vm) {
            try {
               VpxDebug.Assert(ExistsAsTemplate(vm), "not a template VM");
               ImageCustomization.Utilities.ConvertToVirtualMachine(vm);
            } catch (Exception ex) { 
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Deploys from a template. A VM known to be a non-template is refused with the
         /// clone-instead error, while an unknown status is let through to Utilities.Deploy.
         /// </summary>
         public static void Delpoy(Vmomi.VirtualMachine vm) {
            try {
               bool? optNullable = Globals.Vmomi.Service.Inventory.IsVirtualMachineTemplate(vm);
               if (optNullable.GetValueOrDefault() == false && optNullable.HasValue == true) {
                  Dialogs.ShowError(Resource.GetString("Common.UiCommands.CloneNewVMTemplate"), Resource.GetString("Common.Util.Error"));
                  return;
               }
               ImageCustomization.Utilities.Deploy(vm);
            } catch (Exception ex) { 
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Calls the same Utilities.CloneVmToTemplate as CloneVmToTemplate; the two differ only in
         /// the caption used for errors.
         /// </summary>
         public static void CloneTemplateToTemplate(Vmomi.VirtualMachine vm) {
            try {
               ImageCustomization.Utilities.CloneVmToTemplate(vm);
            } catch (Exception ex) { 
               Dialogs.ShowException(ex, Resource.GetString("Common.UiCommands.CloneTemplate"));
            }
         }

         public static void CloneVmToTemplate(Vmomi.VirtualMachine vm) {
            try {
               ImageCustomization.Utilities.CloneVmToTemplate(vm);
            } catch (Exception ex) { 
               Dialogs.ShowException(ex, Resource.GetString("Common.UiCommands.CloneVMTemp"));
            }
         }

         /// <summary>
         /// Delegates to MigrationFacade.MigrateOrRelocate; exceptions are not caught here.
         /// </summary>
         public static void Migrate(Vmomi.VirtualMachineArray vms, Vmomi.ComputeResource dest, Vmomi.ResourcePool resPool) {
            VpxClient.VMMigration.MigrationFacade facade = new VpxClient.VMMigration.MigrationFacade();
            facade.MigrateOrRelocate(vms, dest, resPool);
         }

         /// <summary>
         /// Has two modes. With showWarning, a snapshot with a fixed resource name and an empty
         /// description is taken at once, including memory when the VM is powered on, and a
         /// question appears only when vm.GetSnapshot returns snapshot info. Without showWarning,
         /// FormTakeSnapshot collects the name, description and memory choice.
         /// </summary>
         public static void TakeSnapshot(Vmomi.VirtualMachine vm, bool showWarning) {
            try {
               VirtualMachineNode vmNode =
                 (VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(vm);
               
               if (showWarning) {
                  Vmomi.Vm.SnapshotInfo ssInfo = vm.GetSnapshot();
                  if (ssInfo == null ||
                      Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.OverwriteSnapshotWarning"),
                                          Resource.GetString("Common.UiCommands.OverwriteSnapshotCaption"),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                     bool vmOn = vmNode.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn;
                     vm.CreateSnapshot(Resource.GetString("Common.UiCommands.EvteToServerSnapshotName"),
                                       "",
                                       vmOn,
                                       false,
                                       new MethodInvocationReturnHandler(AsyncError.Handler));
                  }
               } else {
                  bool isVMOn = vmNode.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn;
                  Vmomi.Vm.Capability capability = vm.GetCapability();
                  // For example, a powered-on VM whose capability has MemorySnapshotsSupported
                  // false gives isVMOn false, so the form does not offer a memory snapshot.
                  isVMOn &= capability.MemorySnapshotsSupported;
                  using (VpxClient.VM.Snapshot.FormTakeSnapshot takeSnapshotForm =
                     new VpxClient.VM.Snapshot.FormTakeSnapshot(isVMOn)) {

                     if (takeSnapshotForm.ShowDialog() == DialogResult.OK) {

                        Cursor.Current = Cursors.WaitCursor;
                        vm.CreateSnapshot(takeSnapshotForm.SnapshotName,
                                          takeSnapshotForm.SnapshotDescription,
                                          takeSnapshotForm.MemorySnapshot,
                                          false,
                                          new MethodInvocationReturnHandler(AsyncError.Handler));
                     }
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            } finally {
               Cursor.Current = Cursors.Arrow;
            }
         }

         /// <summary>
         /// Opens the snapshot manager modally for the VM and disposes it when closed; errors are
         /// shown.
         /// </summary>
         public static void ShowSnapshotManager(Vmomi.VirtualMachine vm) {
            try {
               using (VpxClient.VM.Snapshot.FormManager snapshotManagerForm =
                   new VpxClient.VM.Snapshot.FormManager()) {
                  snapshotManagerForm.Init(vm);
                  snapshotManagerForm.ShowDialog();
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Reverts to the current snapshot by passing null to GotoSnapshot.
         /// </summary>
         public static void RevertSnapshot(Vmomi.VirtualMachine vm) {
            GotoSnapshot(vm, null);
         }

         /// <summary>
         /// Reverts vm to snapshot, or to the current snapshot when snapshot is null, after a
         /// Yes/No question that names it. Only an explicit No cancels. Revert is called with null,
         /// and exceptions from it are shown.
         /// </summary>
         public static void GotoSnapshot(Vmomi.VirtualMachine vm,
                                         Vmomi.Vm.Snapshot snapshot) {
            try {
               Vmomi.Vm.SnapshotInfo ssInfo = vm.GetSnapshot();
               if (snapshot == null) {
                  snapshot = ssInfo.CurrentSnapshot;
               }
               string question = String.Format(
                                    Resource.GetString("Snapshot.FormManager.RevertToSnapshot"),
                                    GetSnapShotName(ssInfo, snapshot));
               if (Dialogs.ShowWarning(question,
                                       Resource.GetString("Snapshot.FormManager.Confirm"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxDefaultButton.Button2) == DialogResult.No) {
                  return;
               }

               snapshot.Revert(null);

            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Searches every root snapshot tree for the snapshot and returns its name. It returns an
         /// empty string when the snapshot is not found or the search throws, in which case the
         /// exception is traced.
         /// </summary>
         static string GetSnapShotName(Vmomi.Vm.SnapshotInfo ssInfo,
                                       Vmomi.Vm.Snapshot snapShot) {
            try {
               foreach (Vmomi.Vm.SnapshotTree snapTree in ssInfo.RootSnapshotList) {
                  Vmomi.Vm.SnapshotTree ssNode = GetSSNode(snapTree, snapShot);
                  if (ssNode != null) {
                     return ssNode.Name;
                  }
               }
            } catch (Exception ex) {
               VirtualInfrastructure.Utils.Log.Trace(ex);
            }
            return "";
         }

         /// <summary>
         /// Depth-first search that returns the tree node whose snapshot Suid matches, checking
         /// each node before its children. It returns null when no node matches.
         /// </summary>
         static Vmomi.Vm.SnapshotTree GetSSNode(Vmomi.Vm.SnapshotTree tree,
                                                Vmomi.Vm.Snapshot currentSnapshot)
         {
            if (tree.Snapshot.Suid == currentSnapshot.Suid)
            {
               return tree;
            }

            foreach (Vmomi.Vm.SnapshotTree subTree in tree.ChildSnapshotList)
            {
               Vmomi.Vm.SnapshotTree ret = GetSSNode(subTree, currentSnapshot);
               if (ret != null)
                  return ret;
            }

            return null;
         }

         /// <summary>
         /// Same depth-first search as GetSSNode, but it copies the matching node's State into
         /// powerState and returns true. powerState is left unchanged when nothing matches.
         /// </summary>
         static bool WalkSnapshotTree(Vmomi.Vm.SnapshotTree tree,
                                      Vmomi.Vm.Snapshot currentSnapshot,
                                      ref Vmomi.VirtualMachine.PowerState powerState) {
            if (tree.Snapshot.Suid == currentSnapshot.Suid) {
               powerState = tree.State;
               return true;
            }

            foreach (Vmomi.Vm.SnapshotTree subTree in tree.ChildSnapshotList) {
               if (WalkSnapshotTree(subTree, currentSnapshot, ref powerState))
                  return true;
            }

            return false;
         }

         /// <summary>
         /// Disposes the VM's console form, if there is one, and removes it from ConsoleHash, so a
         /// later ShowConsoleDialog creates a new form.
         /// </summary>
         public static void RemoveVMConsole(Vmomi.VirtualMachine vm)
         {
            Hashtable h = Globals.TheApp.ConsoleHash;
            if (h != null && h[vm] != null)
            {
               ((FormConsole)h[vm]).Dispose();
               h.Remove(vm);
            }
         }

         /// <summary>
         /// Single-VM wrapper for RemoveMulti; it returns true whatever RemoveMulti did.
         /// </summary>
         public static bool Remove(Vmomi.VirtualMachine vm, bool delete) {
            ArrayList VMList = new ArrayList(1);
            VMList.Add(vm);
            VirtualMachine.RemoveMulti(VMList, delete); 
            return true;
         }

         /// <summary>
         /// Deletes VMs and templates (delete true) or unregisters them. Any powered-on VM stops
         /// the whole operation before anything else happens. Entities whose disabled methods or
         /// privileges forbid the chosen method are dropped, and this is noted in the question. On
         /// Yes, each target's console and perf charts are removed first. Then Destroy starts
         /// through OnTaskCreated, or Unregister through AsyncError.Handler.
         /// </summary>
         public static void RemoveMulti(ArrayList vms, bool delete) {
            try {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  VirtualMachineNode node = 
                     ((VirtualMachineNode)
                      Globals.Vmomi.Service.Inventory.GetNode(vm));
                  if (node.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn) {
                     Dialogs.ShowError(Resource.GetString("Common.Util.VmNotPoweredOff"),
                                       Resource.GetString("Common.Util.Warning"));
                     return;
                  }
               }
               var permMgr = Globals.Vmomi.Service.PermissionsManager;
               ArrayList targetsList = new ArrayList();
               MethodName mNm;
               
               if (delete) {
                  mNm = MetaTypes.Vmomi.VirtualMachine.Destroy;
               } else {
                  mNm = MetaTypes.Vmomi.VirtualMachine.Unregister;
               }

               bool retVal = true;
               foreach (ManagedEntity entity in vms) {
                  // HasPrivilege gets the entity's disabled methods, the method to be invoked and
                  // the Delete privilege; a false result drops only this entity.
                  var disabled = permMgr.MethodsDisabledOnEntity(entity);
                  if (!Helper.HasPrivilege(entity, disabled,
                               mNm, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Delete)) {
                     retVal = false;
                  } else {
                     targetsList.Add(entity);
                  }
               }

               if (targetsList.Count == 0) {
                  //we should NEVER be here, because this case should be handled in policy
                  Dialogs.ShowError(Resource.GetString ("Util.DestroyManagedEntity.AllListPrivilegesMissing"), 
                                    Resource.GetString("NoPrivilege")); 
                  return;
               }

               bool foundVm = false;
               bool foundTmplt = false;

               // Scans the targets until both a template and a VM have been found; nodes that are
               // not a VirtualMachineNode count as neither.
               foreach (Vmomi.VirtualMachine vm in targetsList) {
                  VirtualMachineNode vmNode = Globals.Vmomi.Service.Inventory.GetNode(vm) as VirtualMachineNode;
                  if (vmNode != null) {
                     if (vmNode.IsTemplate) {
                        foundTmplt = true;
                     } else {
                        foundVm = true;
                     }

                     if (foundTmplt) {
                        if (foundVm) {
                           break;
                        }
                     }
                  }
               }

               string opType;

               // For example, targets with two VMs and one template pick DeleteVMAndTemplateFiles,
               // and targets that are only templates fall into the last branch. When some entities
               // were dropped for privileges, the SomeListPrivilegeMissing text is appended to the
               // chosen message.
               if (delete) {
                   if ((foundTmplt) && (foundVm != false)) {
                      opType = Resource.GetString("Common.UiCommands.DeleteVMAndTemplateFiles");
                  } else if (foundVm) {
                     opType = Resource.GetString("Common.UiCommands.DeleteVMFiles");
                  } else {
                     opType = Resource.GetString("Common.UiCommands.DeleteTemplateFiles");
                  }
                  if (!retVal) { //not allowed for some VMs
                     var restr = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                     opType += restr;               
                  }
                  
                  if (Dialogs.ShowWarning(opType,
                         Resource.GetString("Common.UiCommands.ConfirmDelete"),
                         MessageBoxButtons.YesNo,
                         MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                     foreach (Vmomi.VirtualMachine vm in targetsList) {
                        // The console form and perf charts are removed before Destroy starts, so
                        // they are gone even if the server later rejects the call.
                        VirtualMachine.RemoveVMConsole(vm);
                        Helper.RemovePerfCharts(vm);                        
                        vm.Destroy(new MethodInvocationReturnHandler(UiCommands.OnTaskCreated));
                     }
                  }
               } else {
                  if ((foundTmplt) && (foundVm != false)) {
                     opType = Resource.GetString("Common.UiCommands.RemoveVMAndTemplate");
                  } else if (foundVm) {
                     opType = Resource.GetString("Common.UiCommands.RemoveVM");
                  } else {
                     opType = Resource.GetString("Common.UiCommands.RemoveTemplate");
                  }
                  if (!retVal) { //not allowed for some VMs
                     var restr = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                     opType += restr;               
                  }

                  if (Dialogs.ShowWarning(opType,
                         Resource.GetString("Common.UiCommands.ConfirmRemove"),
                         MessageBoxButtons.YesNo,
                         MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                     foreach (Vmomi.VirtualMachine vm in targetsList) {
                        VirtualMachine.RemoveVMConsole(vm);
                        Helper.RemovePerfCharts(vm);
                        vm.Unregister(new MethodInvocationReturnHandler(AsyncError.Handler));
                     }
                  }
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Shows the question form for a VM modelessly; it is not disposed here.
         /// </summary>
         public static void ShowQuestion(Vmomi.VirtualMachine vm, 
                                         Vmomi.Vm.QuestionInfo question) {
            try {
               VpxClient.VM.FormQuestion questionForm = new VpxClient.VM.FormQuestion();
               questionForm.Init(vm, question);
               questionForm.Show();
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Installs or upgrades guest tools. For one VM, an upgrade is offered only when tools are
         /// installed and UpgradeTools is not disabled. The upgrade form then chooses an automatic
         /// upgrade or mounting the installer, and otherwise the install form mounts the installer.
         /// For several VMs, one form supplies the options for all of them.
         /// </summary>
         public static void InstallTools(ArrayList vms) {
            try {
               bool toolsSupportInstall = false;
               //single VM case
               if (vms.Count == 1) {
                    Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)vms[0];
                    var permMgr = Globals.Vmomi.Service.PermissionsManager;
                    var disabledOps = permMgr.MethodsDisabledOnEntity(vm);
                    if (vm.GetGuest().ToolsStatus_ == Vmomi.Vm.GuestInfo.ToolsStatus.toolsNotInstalled ||
                        disabledOps.Contains(MetaTypes.Vmomi.VirtualMachine.UpgradeTools)) {
                       toolsSupportInstall = false;
                    } else {
                       toolsSupportInstall = true;
                    }

                    if (toolsSupportInstall) {
                       Cursor.Current = Cursors.WaitCursor;
                       Cursor.Current = Cursors.Arrow;
                       using (VpxClient.VM.FormUpgradeTools newForm =
                           new VpxClient.VM.FormUpgradeTools(vm.GetCapability().ToolsAutoUpdateSupported)) {
                          if (newForm.ShowDialog() == DialogResult.OK) {
                              if (newForm.AutoUpgrade == true) {//Option 1. Automatic tools upgrade
                                 vm.UpgradeTools(newForm.Options, null);
                              } else {//Option 2. Interactive tools upgrade or manual tools upgrade
                                 vm.MountToolsInstaller(new MethodInvocationReturnHandler(AsyncError.Handler));
                              }
                          }
                       }
                    } else {// Either tools not supported or user does not have privileges
                       //new interactive / new manual 
                       using (VpxClient.VM.FormInstallTools newForm =
                           new VpxClient.VM.FormInstallTools(false)) {
                          if (newForm.ShowDialog() == DialogResult.OK) {
                              vm.MountToolsInstaller(new MethodInvocationReturnHandler(AsyncError.Handler));
                          }
                       }
                    }
               } else {//multiple vm case
                  using (VpxClient.VM.FormMultiInstallUpgradeTools form =
                      new VpxClient.VM.FormMultiInstallUpgradeTools()) {
                      if (form.ShowDialog() == DialogResult.OK) {   
                          var permMgr = Globals.Vmomi.Service.PermissionsManager;
                          // For each VM: UpgradeTools with the form's options when it is allowed,
                          // else MountToolsInstaller when that is allowed, else nothing for that
                          // VM.
                          foreach (Vmomi.VirtualMachine vm in vms) {

                              var disabledOps = permMgr.MethodsDisabledOnEntity(vm);
                              if (!disabledOps.Contains(MetaTypes.Vmomi.VirtualMachine.UpgradeTools)) {
                              vm.UpgradeTools(form.Options, new MethodInvocationReturnHandler(AsyncError.Handler)); 
                              } else if (!disabledOps.Contains(MetaTypes.Vmomi.VirtualMachine.MountToolsInstaller)) {
                                 vm.MountToolsInstaller(new MethodInvocationReturnHandler(AsyncError.Handler)); 
                              }                              
                          }                         
                      }
                  }  
               }
            } catch (Exception ex) {
                Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Unmounts the tools installer from each VM in turn. An exception ends the loop and is
         /// shown.
         /// </summary>
         public static void UnMountTools(ArrayList vms) {
            try {
               foreach (Vmomi.VirtualMachine vm in vms) {
                  vm.UnmountToolsInstaller();
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Asks ClientDeviceMKS to connect a client-side CD-ROM using the path, virtual node,
         /// raw-device and ISO flags and device key. It returns true on success. It returns false
         /// after an error dialog when the connect returns false or throws.
         /// </summary>
         public static bool ConnectClientCDROM(Vmomi.VirtualMachine vm, string path, string virtualNode, bool rawDevice, bool imageISO, int key)
         {
            try {
                if (!Globals.Vmomi.ClientDeviceMKS.ConnectCDROM(vm, path, virtualNode, rawDevice, imageISO, key)) {
                  Dialogs.ShowError(Resource.GetString("Common.UiCommands.CDDriveNotConnected"), Resource.GetString("Common.UiCommands.CDROMConnectError"));
                  return false;
                }
                return true;
            } catch (Exception ex) {
                Dialogs.ShowException(ex);
            }
            return false;
         }

         /// <summary>
         /// Floppy version of ConnectClientCDROM, with a backing type in place of the two flags. It
         /// returns false after an error dialog on failure.
         /// </summary>
         public static bool ConnectClientFloppy(Vmomi.VirtualMachine vm, string path, string virtualNode, string backingType, int key) {
             try {
                if (!Globals.Vmomi.ClientDeviceMKS.ConnectFloppy(vm, path, virtualNode, backingType, key)) {
                   Dialogs.ShowError(Resource.GetString("Common.UiCommands.FloppyDriveNotConnected"), Resource.GetString("Common.UiCommands.FloppyConnectError"));
                   return false;
                }
                return true;
             } catch (Exception ex) {
                Dialogs.ShowException(ex);
             }
             return false;
         }

         /// <summary>
         /// Disconnects the client device behind path and virtualNode. It returns false only when
         /// the call throws, after showing the exception.
         /// </summary>
         public static bool DisconnectClientDevice(Vmomi.VirtualMachine vm, string path, string virtualNode) {
             try {
                Globals.Vmomi.ClientDeviceMKS.DisconnectClientDevice(vm, path, virtualNode);
                return true;
             } catch (Exception ex) {
                Dialogs.ShowException(ex);
                return false;
             }
         }

         /// <summary>
         /// Runs the guest OS install wizard. When the wizard completes and ShowConsoleWhenDone is
         /// set, it navigates Globals.TheApp to the VM's console view. Exceptions are not caught
         /// here.
         /// </summary>
         public static void InstallGOS(Vmomi.VirtualMachine vm) {
            using (VpxClient.GOSInstall.GOSInstallWizard wiz = new VpxClient.GOSInstall.GOSInstallWizard(vm)) {
               if (wiz.Run(Globals.TheApp) && wiz.ShowConsoleWhenDone) {
                  Globals.TheApp.NavigateTo(vm, ViewID.Console);
               }
            }
         }
      }

      //===========================================================
      // Datastore specific operations
      //===========================================================
      public class Datastore {
         /// <summary>
         /// Removes datastores after one confirmation. A single NFS datastore gets the NAS-specific
         /// question; every other case, including several datastores of any type, gets the general
         /// one. Each removal then goes through Remove, which shows its own errors, so one failure
         /// does not stop the rest.
         /// </summary>
         public static void RemoveMulti(Vmomi.Host.DatastoreSystem dsSystem, ArrayList datastores)
         {
            try {
               bool foundNFSDatastore = false;
               // When single NAS datastore selected
               if (datastores.Count == 1) {
                  // Check if NAS datastore then ask for removal confirmation
                  Vmomi.Datastore.Summary summary = ((Vmomi.Datastore)datastores[0]).GetSummary();
                  // Type is compared with "NFS" exactly, and the summary is read only when exactly
                  // one datastore is selected.
                  if (summary.Type == "NFS") {
                     foundNFSDatastore = true;
                     if (Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.RemoveNasDatastore"),
                                             Resource.GetString("Common.UiCommands.DatastoreRemove"),
                                             MessageBoxButtons.YesNo,
                                             MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                        return;
                     }
                  }
               }

               if (!foundNFSDatastore &&
                   Dialogs.ShowWarning(Resource.GetString("Common.UiCommands.RemoveDatastore"),
                                          Resource.GetString("Common.UiCommands.DatastoreRemove"),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                  return;
               }

               foreach (Vmomi.Datastore ds in datastores) {
                  Datastore.Remove(dsSystem, ds);
               }
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Removes one datastore through the host's datastore system under a wait cursor, with no
         /// callback.
         /// </summary>
         public static void Remove(Vmomi.Host.DatastoreSystem dsSystem, Vmomi.Datastore ds)
         {
            try {
               Cursor.Current = Cursors.WaitCursor;
               dsSystem.RemoveDatastore(ds);
               Cursor.Current = Cursors.Arrow;
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Asks the datastore to refresh and shows any exception.
         /// </summary>
         public static void Refresh(Vmomi.Datastore ds)
         {
            try {
               ds.Refresh();
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }
      }

      //===========================================================
      // TaskScheduler specific operations
      //===========================================================
      public class TaskScheduler {
         /// <summary>
         /// Lets the user pick a task type and schedule it. A PLUGIN type, a cancelled form or
         /// wizard, or an error returns null, and a type without a wizard shows a not-implemented
         /// message. When the wizard finishes, a customization wizard's spec item is created in the
         /// customization spec manager first. The scheduled task is then created for the wizard's
         /// entity and spec and returned.
         /// </summary>
         public static Vmomi.Scheduler.ScheduledTask AddSchedule(System.Windows.Forms.Form owner)
         {
            try
            {
               using (VpxClient.TaskScheduler.TaskSelectForm ts = new VpxClient.TaskScheduler.TaskSelectForm())
               {
                  if (DialogResult.OK == ts.ShowDialog(owner))
                  {
                     VpxClient.TaskScheduler.TaskSelectForm.TaskTypes taskType = ts.GetTaskType();
                     if (taskType != VpxClient.TaskScheduler.TaskSelectForm.TaskTypes.PLUGIN)
                     {
                        VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard schedulingWizard =
                                                             VpxClient.TaskScheduler.TaskSelectForm.GetWizardForTask(taskType);
                        if (schedulingWizard != null)
                        {
                           using (schedulingWizard)
                           {
                              // IsScheduling is set before Run, so the wizard runs in its
                              // scheduling mode.
                              schedulingWizard.IsScheduling = true;
                              if (true == schedulingWizard.Run(owner))
                              {
                                 Vmomi.Scheduler.ScheduledTaskManager schedMgr = Globals.Vmomi.ServiceContent.ScheduledTaskManager;
                                 if (schedulingWizard is VpxClient.ImageCustomization.WzCustomize)
                                 {
                                    Vmomi.CustomizationSpecItem specItem = ((VpxClient.ImageCustomization.WzCustomize)schedulingWizard).SpecItem;
                                    Globals.Vmomi.ServiceContent.CustomizationSpecManager.Create(specItem);
                                 }
                                 return schedMgr.Create(schedulingWizard.ManagedTaskEntity, schedulingWizard.ScheduledTaskSpec);
                              }
                           }
                        }
                        else
                        {
                           System.Windows.Forms.MessageBox.Show(VpxClient.Common.Localization.Resource.GetString("Common.UiCommands.WizardNotImplemented"));
                        }
                     }
                  }
               }
            }
            catch (Exception ex)
            {
               Dialogs.ShowException(ex);
            }
            return null;
         }

         /// <summary>
         /// Edits an existing scheduled task. For a MethodAction, the wizard that matches the
         /// method name and entity reopens with the current info. When the wizard's entity differs
         /// from the stored one, the task is removed and recreated for the new entity; otherwise it
         /// is reconfigured in place. A CreateTaskAction is passed to the plugin manager with
         /// "properties", and other action types do nothing.
         /// </summary>
         public static void RescheduleTask(Vmomi.Scheduler.ScheduledTask schedTask)
         {
            try
            {
               Vmomi.Scheduler.ScheduledTaskInfo schedInfo = schedTask.GetInfo();
               if (schedInfo.Action is Vmomi.Action.MethodAction)
               {
                  Vmomi.Action.MethodAction mAcnt = schedInfo.Action as Vmomi.Action.MethodAction;

                  VpxClient.TaskScheduler.TaskSelectForm.TaskTypes taskType =
                                                   VpxClient.TaskScheduler.TaskSelectForm.GetTaskTypeFromMethod(mAcnt.Name, schedInfo.Entity);
                  VpxClientCommon.SchedulableWizardFramework.SchedulableTocWizard rescheduleWizard =
                                                           VpxClient.TaskScheduler.TaskSelectForm.GetWizardForTask(taskType);
                  if (rescheduleWizard != null)
                  {
                     using (rescheduleWizard)
                     {
                        rescheduleWizard.ScheduledTaskSpec = schedInfo;
                        rescheduleWizard.IsScheduling = true;
                        if (true == rescheduleWizard.Run(null))
                        {
                           // If the target entity changed, then blow away this schedtask and recreate
                           if (rescheduleWizard.ManagedTaskEntity != schedInfo.Entity)
                           {
                              Vmomi.Scheduler.ScheduledTaskManager schedTaskMgr = Globals.Vmomi.ServiceContent.ScheduledTaskManager;
                              schedTask.Remove();
                              schedTaskMgr.Create(rescheduleWizard.ManagedTaskEntity, rescheduleWizard.ScheduledTaskSpec);
                           }
                           else
                           {
                              schedTask.Reconfigure(rescheduleWizard.ScheduledTaskSpec);
                           }
                        }
                     }
                  }
               }
               else if (schedInfo.Action is Vmomi.Action.CreateTaskAction)
               {
                  Globals.ThePluginManager.InvokeTask("properties", ((Vmomi.Action.CreateTaskAction)schedInfo.Action).TaskTypeId, schedTask);                  
               }
            }
            catch (Exception ex)
            {
               Dialogs.ShowException(ex);
            }
         }
      }

      public class CustomFieldsManager {

         /// <summary>
         /// Adds a custom field definition named name for moType and returns it, or null after an
         /// error dialog. A DuplicateName fault gets its own message. The cursor is restored after
         /// the catch blocks, so it resets on every path.
         /// </summary>
         public static Vmomi.CustomFieldsManager.FieldDef AddCustomField(string name, Type moType) {
            Vmomi.CustomFieldsManager.FieldDef newFieldDef = null;
            Cursor.Current = Cursors.WaitCursor;
            try {
               newFieldDef = Globals.Vmomi.ServiceContent.CustomFieldsManager.AddFieldDefinition(name, moType, null, null);
            } catch(Vmomi.Fault.DuplicateName) {
               Dialogs.ShowError(Resource.GetString("vpxClient.CustomAttributesList.Createfield"),
                                 Resource.GetString("vpxClient.DuplicateName"));
            } catch (Exception ex) {
               Dialogs.ShowError(ex.Message,
                                 Resource.GetString("Common.Util.Error"));
            }
            Cursor.Current = Cursors.Arrow;
            return newFieldDef;
         }

         /// <summary>
         /// Renames the field definition with the given key and shows any error's message; the
         /// cursor is restored afterwards on every path.
         /// </summary>
         public static void RenameCustomField(int key, string newName) {
            Cursor.Current = Cursors.WaitCursor;
            try {
               Globals.Vmomi.ServiceContent.CustomFieldsManager.RenameFieldDefinition(key, newName);
            } catch (Exception ex) {
               Dialogs.ShowError(ex.Message,
                                 Resource.GetString("Common.Util.Error"));
            }
            Cursor.Current = Cursors.Arrow;
         }

         /// <summary>
         /// Removes the field definition with the given key and shows any error's message; the
         /// cursor is restored afterwards on every path.
         /// </summary>
         public static void DeleteCustomField(int key) {
            Cursor.Current = Cursors.WaitCursor;
            try {
               Globals.Vmomi.ServiceContent.CustomFieldsManager.RemoveFieldDefinition(key);
            } catch (Exception ex) {
               Dialogs.ShowError(ex.Message,
                                 Resource.GetString("Common.Util.Error"));
            }
            Cursor.Current = Cursors.Arrow;
         }
      }

      public class ResourcePool {
         /// <summary>
         /// Share totals, counts and averages for the destination pool's existing children that are
         /// not being moved, split into child pools and VMs, for CPU and memory. An average of -1
         /// means no such child had a value, and AreSharesValid then skips the check.
         /// </summary>
         public class SharesInfo {
            public float RpCpuAvg = -1;
            public int RpCpuTotalShares = 0;

            public float RpMemAvg = -1;
            public int RpMemTotalShares = 0;

            public int NumCpuRp = 0;
            public int NumMemRp = 0;

            public float VmCpuAvg = -1;
            public int VmCpuTotalShares = 0;

            public float VmMemAvg = -1;
            public int VmMemTotalShares = 0;

            public int NumCpuVm = 0;
            public int NumMemVm = 0;

         }

         //-----------------------------------------------------------
         // ResourcePool specific operations
         //-----------------------------------------------------------
         public static void EditResourcePool(Vmomi.ResourcePool rp, 
                                             Vmomi.ResourceConfigSpec resourceConfigSpec,
                                             Vmomi.ResourcePool.RuntimeInfo runtimeInfo) {
            // Creates or edits a pool through ResPoolEditDlg. With both resourceConfigSpec and
            // runtimeInfo given, rp is edited: the dialog starts from its name, allocations and
            // runtime info, and the limits come from its parent pool. With either one missing, rp
            // is the parent of a new pool and rp itself is cleared. On OK, the dialog's
            // allocations form a new spec for CreateResourcePool or UpdateConfig, both
            // asynchronous. Errors show the exception message.
            try {                           
               ResPoolEditInfo editInfo;
               Util.Helper.InitResPoolEditInfo(out editInfo);
               
               Vmomi.ResourcePool parentRp = null;               
               if (resourceConfigSpec != null && runtimeInfo != null) {
                  editInfo.mName =
                     Globals.Vmomi.Service.Inventory.GetNode(rp).Name;
                  editInfo.mCpuResAlloc = resourceConfigSpec.CpuAllocation;
                  editInfo.mMemoryResAlloc = resourceConfigSpec.MemoryAllocation;
                  editInfo.mRuntimeInfo = runtimeInfo;    
                  // The as cast leaves parentRp null when the parent is not a ResourcePool.
                  parentRp = Globals.Vmomi.Service.Inventory.GetParent(rp) as Vmomi.ResourcePool;
               } else {
                  parentRp = rp;
                  rp = null;
               }

               // In create mode, rp is null here, so the limits come from the parent alone.
               Util.Helper.SetResPoolEditInfoLimits(rp, parentRp, null, ref editInfo, true, true);
               
               using (ResPoolEditDlg resPoolEditDlg = new ResPoolEditDlg(editInfo)) {                  
                  if (resPoolEditDlg.ShowDialog() == DialogResult.OK) {
                     Vmomi.ResourceConfigSpec newConfigSpec = Vmomi.ResourceConfigSpec.NewInstance();
                     
                     newConfigSpec.CpuAllocation  = resPoolEditDlg.CPUResourceAllocation;
                     newConfigSpec.MemoryAllocation = resPoolEditDlg.MemoryResourceAllocation;

                     if (resourceConfigSpec == null || runtimeInfo == null) {
                        Globals.TheNavView.ExpandNodeIfRepresented(parentRp);
                        parentRp.CreateResourcePool(resPoolEditDlg.ResourceName,
                                                    newConfigSpec,
                                                    new MethodInvocationReturnHandler(AsyncError.Handler));
                     } else {
                        // Entity names the pool being updated; create mode leaves it unset.
                        newConfigSpec.Entity = rp;
                        rp.UpdateConfig(resPoolEditDlg.ResourceName,
                                        newConfigSpec,
                                        new MethodInvocationReturnHandler(AsyncError.Handler));            
                     }
                  } 
               }

            } catch (Exception ex) {
               Dialogs.ShowError(ex.Message,
                                 Resource.GetString("Common.Util.Error"));
            }
         }

         /// <summary>
         /// Moves entities into rp. If rp's inventory node already has children, share data is
         /// fetched in one call. Each moved entity whose shares differ strongly from those children
         /// is confirmed with the user, and a No on any entity cancels the whole move. The move
         /// itself is one rp.MoveInto call with no callback.
         /// </summary>
         public static void MoveInto(Vmomi.ResourcePool rp, Vmomi.ManagedEntityArray list) {
            try {
               InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(rp);

               if (node.childNodes.Count > 0) {
                  Vmomi.Core.PropertyCollector.ObjectContentArray ocArr = 
                     RetrieveSharesData(rp, list);
                  //Run this once to compute shares info. 
                  //to be used by AreSharesValid.
                  Hashtable entityCpuShareHash = new Hashtable();
                  Hashtable entityMemShareHash = new Hashtable();
                  SharesInfo si = 
                     ComputeSharesInfo(rp, list, ocArr, 
                                       out entityCpuShareHash,
                                       out entityMemShareHash);

                  foreach (Vmomi.ManagedEntity entity in list) {
                     if (!AreSharesValid(entity, si, entityCpuShareHash, entityMemShareHash)) {
                        return;
                     }
                  }
               }

               rp.MoveInto(list);
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Builds one PropertyCollector filter. It has an object spec for each moved entity and
         /// one for rp, whose traversal specs follow rp's Vm and ResourcePool_ properties, so rp's
         /// direct VMs and child pools are included. Property specs ask for CPU and memory share
         /// counts, from resource config for VMs and from summary config for pools. rp's own share
         /// values also come back, and ComputeSharesInfo skips them.
         /// </summary>
         static Vmomi.Core.PropertyCollector.ObjectContentArray RetrieveSharesData(Vmomi.ResourcePool rp, 
                                                                                   Vmomi.ManagedEntityArray list) {
            Vmomi.Core.PropertyCollector.FilterSpec fs = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
            foreach (Vmomi.ManagedEntity me in list) {
               Vmomi.Core.PropertyCollector.ObjectSpec os = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
               os.Obj = me;
               fs.ObjectSet.Append(os);
            }
            
            Vmomi.Core.PropertyCollector.ObjectSpec os1 = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            os1.Obj = rp;
            fs.ObjectSet.Append(os1);
            
            Vmomi.Core.PropertyCollector.TraversalSpec ts = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            ts.Type = typeof(Vmomi.ResourcePool);
            ts.Path = MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm;
            os1.SelectSet.Append(ts);
            
            Vmomi.Core.PropertyCollector.TraversalSpec ts1 = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            ts1.Type = typeof(Vmomi.ResourcePool);
            ts1.Path = MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_;
            os1.SelectSet.Append(ts1);

            Vmomi.Core.PropertyCollector.PropertySpec ps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps.Type = typeof(Vmomi.VirtualMachine);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.ResourceConfig.CpuAllocation.Shares.Shares);
            ps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.ResourceConfig.MemoryAllocation.Shares.Shares);
            fs.PropSet.Append(ps);
            
            Vmomi.Core.PropertyCollector.PropertySpec ps1 = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps1.Type = typeof(Vmomi.ResourcePool);
            ps1.PathSet.Append(MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_.Config.CpuAllocation.Shares.Shares);
            ps1.PathSet.Append(MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_.Config.MemoryAllocation.Shares.Shares);
            fs.PropSet.Append(ps1);

            Vmomi.Core.PropertyCollector.FilterSpecArray fsArray = new Vmomi.Core.PropertyCollector.FilterSpecArray();
            fsArray.Append(fs);
            
            return Globals.Vmomi.ServiceContent.PropertyCollector.RetrieveContents(fsArray);
         }

         /// <summary>
         /// Walks the fetched contents and skips rp itself. Every non-null share value goes into
         /// the CPU or memory hash under its entity. Only entities not in list add to the totals
         /// and counts, so the sums describe the children already in rp. Each average is total
         /// divided by count in integer arithmetic, stored as float. For example, existing pools
         /// with CPU shares 4000, 2000 and 1000 give total 7000, count 3 and average 2333.
         /// </summary>
         static SharesInfo ComputeSharesInfo(Vmomi.ResourcePool rp, Vmomi.ManagedEntityArray list, Vmomi.Core.PropertyCollector.ObjectContentArray ocArr,
                                             out Hashtable entityCpuShareHash, out Hashtable entityMemShareHash) {
            SharesInfo retVal = new SharesInfo();

            entityCpuShareHash = new Hashtable();
            entityMemShareHash = new Hashtable();

            foreach (Vmomi.Core.PropertyCollector.ObjectContent oc in ocArr) {
               Vmomi.ManagedEntity me = oc.Obj as Vmomi.ManagedEntity;
               if (me != rp) {
                  foreach (Vmomi.DynamicProperty dp in oc.PropSet) {
                     if (dp.Val != null) {
                        // Each value is unboxed as int, since every requested path is a shares
                        // count.
                        int val = (int)dp.Val;
                        if (dp.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.ResourceConfig.CpuAllocation.Shares.Shares) {
                           if (!list.Contains(me)) {
                              retVal.VmCpuTotalShares += val;
                              retVal.NumCpuVm++;
                           }
                           entityCpuShareHash.Add(me, val);
                        } else if (dp.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.ResourceConfig.MemoryAllocation.Shares.Shares) {
                           if (!list.Contains(me)) {
                              retVal.VmMemTotalShares += val;
                              retVal.NumMemVm++;
                           }
                           entityMemShareHash.Add(me, val);
                        } else if (dp.Name == MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_.Config.CpuAllocation.Shares.Shares) {
                           if (!list.Contains(me)) {
                              retVal.RpCpuTotalShares += val;
                              retVal.NumCpuRp++;
                           }
                           entityCpuShareHash.Add(me, val);
                        } else if (dp.Name == MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_.Config.MemoryAllocation.Shares.Shares) {
                           if (!list.Contains(me)) {
                              retVal.RpMemTotalShares += val;
                              retVal.NumMemRp++;
                           }
                           entityMemShareHash.Add(me, val);
                        }
                     }
                  }
               }
            }
            if (retVal.NumCpuRp > 0) {
               retVal.RpCpuAvg = retVal.RpCpuTotalShares / retVal.NumCpuRp;
            }
            if (retVal.NumMemRp > 0) {
               retVal.RpMemAvg = retVal.RpMemTotalShares / retVal.NumMemRp;
            }
            if (retVal.NumCpuVm > 0) {
               retVal.VmCpuAvg = retVal.VmCpuTotalShares / retVal.NumCpuVm;
            }
            if (retVal.NumMemVm > 0) {
               retVal.VmMemAvg = retVal.VmMemTotalShares / retVal.NumMemVm;
            }
            return retVal;
         }

         /// <summary>
         /// Warns about a moved entity whose CPU or memory shares differ from the sibling average
         /// by more than a factor of 5 either way. It returns false when the user answers No to a
         /// warning. VMs are compared with VM siblings and pools with pool siblings. No check is
         /// made when the average is not positive or the total is zero. percentOfTotal is the
         /// entity's share of the sum including itself, truncated to an int.
         /// </summary>
         static bool AreSharesValid(Vmomi.ManagedEntity entity, SharesInfo si, 
                                    Hashtable entityCpuShareHash,
                                    Hashtable entityMemShareHash) {
            // A maxDeviationRatio of 5 means ratios above 5 or below 0.2 raise a warning.
            float maxDeviationRatio = 5;
            float avgMem = -1;
            float avgCpu = -1;
            int entityCpuShare = -1;
            int entityMemShare = -1;
            int cpuSum = 0;
            int memSum = 0;
            bool cpuWarning = false;
            bool memWarning = false;
            string type = "";
            string conjunction = "";
            string name = "";
            int percentOfTotal = -1;
            string memWarningString = "";
            string cpuWarningString = "";
            name = Globals.Vmomi.Service.Inventory.GetName(entity);                                                
            if (entity is Vmomi.VirtualMachine) {
               entityCpuShare = (int)entityCpuShareHash[entity];
               entityMemShare = (int)entityMemShareHash[entity];
               avgCpu = si.VmCpuAvg;
               avgMem = si.VmMemAvg;
               cpuSum = si.VmCpuTotalShares;
               memSum = si.VmMemTotalShares;
               type = "virtual machine";
            } else {
               entityCpuShare = (int)entityCpuShareHash[entity];
               entityMemShare = (int)entityMemShareHash[entity];
               avgCpu = si.RpCpuAvg;
               avgMem = si.RpMemAvg;
               cpuSum = si.RpCpuTotalShares;
               memSum = si.RpMemTotalShares;
               type = "resource pool";
            }
            if (avgCpu > 0) {
               if (cpuSum > 0) {
                  // For example, an average of 2333 and an entity with 16000 give a ratio of 6.86,
                  // so the warning is "higher" with percentOfTotal (100*16000)/(7000+16000) = 69.
                  if (entityCpuShare / avgCpu > maxDeviationRatio ||
                      entityCpuShare / avgCpu < 1/maxDeviationRatio) {
                     cpuWarning = true;
                     if (entityCpuShare > avgCpu) {
                        conjunction = "higher";
                     } else {
                        conjunction = "lower";
                     }
                     percentOfTotal = (int) ((100 * entityCpuShare) / (cpuSum + entityCpuShare));
                  }
               }
            }
            if (avgMem > 0) {
               if (memSum > 0) {
                  if (entityMemShare / avgMem > maxDeviationRatio ||
                      entityMemShare / avgMem < 1/maxDeviationRatio) {
                     memWarning = true;
                     if (entityMemShare > avgMem) {
                        conjunction = "higher";
                     } else {
                        conjunction = "lower";
                     }
                     percentOfTotal = (int) ((100 * entityMemShare) / (memSum + entityMemShare));
                  }
               }
            }
            // The conjunction and the entity type pick the resource keys for both warning texts,
            // and each text is formatted with the entity's name and percentOfTotal.
            if (conjunction == "higher" && type == "virtual machine") {
               memWarningString = Resource.GetString("Common.UiCommands.MemoryResourcesSharesHigherVM");
               cpuWarningString = Resource.GetString("Common.UiCommands.CPUResourceSharesHigherVM");
            } else if (conjunction == "higher" && type == "resource pool") {
               memWarningString = Resource.GetString("Common.UiCommands.MemoryResourcesSharesHigherRP");
               cpuWarningString = Resource.GetString("Common.UiCommands.CPUResourceSharesHigherRP");
            } else if (conjunction == "lower" && type == "virtual machine") {
               memWarningString = Resource.GetString("Common.UiCommands.MemoryResourcesSharesLowerVM");
               cpuWarningString = Resource.GetString("Common.UiCommands.CPUResourceSharesLowerVM");
            } else if (conjunction == "lower" && type == "resource pool") {
               memWarningString = Resource.GetString("Common.UiCommands.MemoryResourcesSharesLowerRP");
               cpuWarningString = Resource.GetString("Common.UiCommands.CPUResourceSharesLowerRP");
            }
            // Each warning has No as its default button, and a No ends the check for this entity
            // at once.
            if (cpuWarning && 
                Dialogs.ShowWarning(String.Format(cpuWarningString, name, percentOfTotal),
                                    Resource.GetString("Common.UiCommands.ResourceSettingsWarning"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No) {
               return false;
            }
            if (memWarning && 
                Dialogs.ShowWarning(String.Format(memWarningString, name, percentOfTotal),
                                    Resource.GetString("Common.UiCommands.ResourceSettingsWarning"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No) {
               return false;
            }
            return true;
         }
      }
      public class Alarm {
         /// <summary>
         /// Creates an alarm on entity from spec through the service's alarm manager; errors are
         /// shown.
         /// </summary>
         public static void Create(Vmomi.ManagedEntity entity,
                                   Vmomi.Alarm.AlarmSpec spec) {
            try {
               Vmomi.Alarm.AlarmManager alarmManager = 
                  Globals.Vmomi.ServiceContent.AlarmManager;
               alarmManager.Create(entity, spec);
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }

         /// <summary>
         /// Replaces the alarm's spec; errors are shown.
         /// </summary>
         public static void Reconfigure(Vmomi.Alarm.Alarm alarm, Vmomi.Alarm.AlarmSpec spec) {
            try {
               alarm.Reconfigure(spec);
            } catch (Exception ex) {
               Dialogs.ShowException(ex);
            }
         }
      }

      public class Admin {
         /// <summary>
         /// Starts the log bundle download through LogBundles bound to Globals.TheApp; there is no
         /// error handling here.
         /// </summary>
         public static void GenerateDiagnosticsLogs() {
            VpxClient.Admin.LogBundles logBundles = new VpxClient.Admin.LogBundles(Globals.TheApp);
            logBundles.DownloadLogBundles();
         }
      }
   }
}
