/*
 * Keeps a dictionary of inventory objects (VMs, hosts, datastores and networks) with their names
 * and cross-references, and grows or shrinks it as tree nodes are selected or deselected. It
 * returns the change set to the caller. A request is expanded through the cached topology: VMs,
 * hosts and datastores are queried directly, while other entities are walked to collect their
 * descendant hosts and VMs. One property collector retrieval per request fetches those objects
 * and, through traversal, related datastores, networks and VMs, and each result becomes a
 * MapEntityInfo in a delta dictionary. The delta is merged into the stored set or removed from it.
 * On removal, datastores and networks still referenced by a remaining entry are restored. Service
 * must be set before any add or remove, because it supplies both the topology and the property
 * collector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VpxClient.Maps;
using VirtualInfrastructure;
using VmomiSupport.Inventory;
using VmomiSupport;
using Vmomi;
using Vmomi.Core;

namespace VpxClient.Maps
{
   public class ObjectSetEnumerator
   {
      public ObjectSetEnumerator()
      {
         // Each value holds the name and the datastore, network, host and VM arrays retrieved for
         // its key. A value may be null when a queried object got no object content back, because
         // the null placeholder is then copied in as is.
         mMapEntities = new Dictionary<ManagedObject, MapEntityInfo>();
      }

      public Service Service
      {
         set
         {
            // The topology is cached only from a non-null service, so setting null keeps the old
            // one. ChildrenOf, Exists, NameOf and ParentOf are all read from it, so this must be
            // set before any add or remove.
            mService = value;
            if (mService != null)
            {
               mTopology = mService.Inventory.Topology;
            }
         }
      }

      public bool ShowVMsForClusteredHost
      {
         set
         {
            // Read only in GetFilterSpec, so a change affects later retrievals, not entries
            // already stored.
            mShowVMsForClusteredHost = value;
         }
      }

      public Dictionary<ManagedObject, MapEntityInfo> MapEntities
      {
         get
         {
            // Returns the live dictionary, so callers see later changes and any edit they make
            // changes the stored set.
            return mMapEntities;
         }
      }

      /// <summary>
      /// clears all data structures
      /// </summary>
      public void Clear()
      {
         // Only the stored set is emptied; the service, topology and cluster flag stay as they
         // were.
         mMapEntities.Clear();
      }

      /// <summary>
      /// Changes the entity object set by adding/removing 
      /// the entity object passed as parameter.
      /// The function calculates the delta object set and
      /// returns to the caller.
      /// </summary>
      /// <param name="iNode"> InventoryTreeNode object that
      /// has all details about the object that is added/removed
      /// </param>
      /// <param name="addObjects"> true if objects need to be added
      /// false if objects need to be removed
      /// </param>
      /// <returns> returns a dictionary of ManagedObject/MapEntityInfo
      /// that are added/removed to the dictionary passed in
      /// </returns>
      public Dictionary<ManagedObject, MapEntityInfo> AddRemoveEntity(InventoryTreeNode iNode, bool addObjects)
      {
         Dictionary<ManagedObject, MapEntityInfo> deltaMapEntities = null;
         ManagedObject mo = iNode.ManagedObject;
         Dictionary<ManagedObject, bool> mos = new Dictionary<ManagedObject, bool>();

         // Adding queries the server for the node and, when it is a container, for every
         // descendant host and VM, then merges the result.
         if (addObjects)
         {
            //add the node to hashtable
            mos.Add(mo, addObjects);
            //goto vehandler and calculate delta
            deltaMapEntities = AddRemoveEntities(mos, addObjects);

            //add delta objects to existing objects
            AddObjects(deltaMapEntities);
         }
         else
         {
            // A deselected VM needs no query: its stored entry, if any, is the whole delta. Only
            // that VM is removed, so its datastores and networks stay in the stored set.
            if (mo is VirtualMachine)
            {
               //calculate delta entities
               deltaMapEntities = new Dictionary<ManagedObject, MapEntityInfo>();
               if (mMapEntities.ContainsKey(mo))
               {
                  deltaMapEntities.Add(mo, mMapEntities[mo]);
               }
            }
            else
            {
               //add the node to hashtable
               mos.Add(mo, addObjects);
               //goto vehandler and calculate delta
               deltaMapEntities = AddRemoveEntities(mos, addObjects);
            }

            //remove delta from existing objects
            RemoveObjects(deltaMapEntities);
         }

         // On removal this is the dictionary that RemoveObjects edited, so datastores and networks
         // kept because another entry still uses them are left out of it.
         return deltaMapEntities;
      }

      /// <summary>
      /// Changes the entity object set by adding the entity objects
      /// marked true and removing the entity objects marked false
      /// in the dictionary passed as parameter.
      /// </summary>
      /// <param name="mos"> dictionary of objects; true if the object
      /// needs to be added, false if it needs to be removed
      /// </param>
      public void AddRemoveEntities(Dictionary<ManagedObject, bool> mos)
      {
         bool addObjects = true;
         Dictionary<ManagedObject, MapEntityInfo> deltaEntities = AddRemoveEntities(mos, addObjects);

         // Additions are merged before anything is removed, so their datastore and network
         // references count when RemoveObjects decides which shared datastores and networks to
         // keep.
         AddObjects(deltaEntities);

         addObjects = false;
         // The removal delta is fetched fresh from the server for entries marked false, including
         // the hosts and VMs below containers. It may overlap with what was just added.
         Dictionary<ManagedObject, MapEntityInfo> removedEntities = AddRemoveEntities(mos, addObjects);

         bool showParent;
         // Example: mos = {clusterA: false, host1: true}, with host1 under clusterA. host1 is
         // added first and then appears in clusterA's removal delta. The walk below clusterA takes
         // host1 and its datastores, networks and VMs back out, while the other hosts of clusterA,
         // which are not in mos, stay in the delta and are removed.
         foreach (ManagedObject mo in mos.Keys)
         {
            if (mos[mo] == false)
            {
               showParent = false;
               ProcessChildrenAndUpdateMapEntities((mo as ManagedEntity), mos, removedEntities,		showParent);
            }
         }

         RemoveObjects(removedEntities);
      }

      /// <summary>
      /// Keeps removed datastores and networks that are still
      /// used by the remaining entities.
      /// </summary>
      /// <param name="deltaEntities"></param>
      private void ProcessSharedDSAndNWs(Dictionary<ManagedObject, MapEntityInfo> deltaEntities)
      {
         Dictionary<ManagedObject, MapEntityInfo> res = new Dictionary<ManagedObject, MapEntityInfo>();
         // This runs after the delta keys are already gone from the stored set, so only references
         // from entries that remain can keep a datastore or network.
         foreach (ManagedObject mo in deltaEntities.Keys)
         {
            if (mo is Datastore)
            {
               foreach (ManagedObject item in mMapEntities.Keys)
               {
                  if (mMapEntities[item].Datastores != null && mMapEntities[item].Datastores.Contains(mo))
                  {
                     res.Add(mo, deltaEntities[mo]);
                     break;
                  }
               }
            }
            else if (mo is Network)
            {
               foreach (ManagedObject item in mMapEntities.Keys)
               {
                  if (mMapEntities[item].Networks != null && mMapEntities[item].Networks.Contains(mo))
                  {
                     res.Add(mo, deltaEntities[mo]);
                     break;
                  }
               }
            }
         }
         // A restored entry gets the value retrieved for the delta, not its previous stored value.
         AddObjects(res);

         //need to remove res from the deltaEntities
         foreach (ManagedObject mo in res.Keys)
         {
            // Removing them here keeps them out of what AddRemoveEntity returns.
            deltaEntities.Remove(mo);
         }
      }

      /// <summary>
      /// A child stays visible if it is marked true in mos, or if it is absent from mos and its
      /// parent is visible. A visible child is taken out of the removal set together with its
      /// datastores, networks and VMs. The flag passes down the recursion, so a child marked false
      /// hides its unmarked descendants even under a visible parent.
      /// </summary>
      private void ProcessChildrenAndUpdateMapEntities(ManagedEntity mo, Dictionary<ManagedObject, bool> mos,
          Dictionary<ManagedObject, MapEntityInfo> removeEntities, bool showParent)
      {
         IList<ManagedEntity> childs = mTopology.ChildrenOf(mo);
         bool showChild;
         foreach (ManagedEntity child in childs)
         {
            showChild = false;
            if ((mos.ContainsKey(child) && mos[child] == true) ||
                (!mos.ContainsKey(child) && showParent != false))
            {
               showChild = true;
               if (removeEntities.ContainsKey(child))
               {
                  if (removeEntities[child].Datastores != null)
                  {
                     foreach (Datastore item in removeEntities[child].Datastores)
                        removeEntities.Remove(item);
                  }

                  if (removeEntities[child].Networks != null)
                  {
                     foreach (Network item in removeEntities[child].Networks)
                        removeEntities.Remove(item);
                  }

                  if (removeEntities[child].VMs != null)
                  {
                     foreach (VirtualMachine item in removeEntities[child].VMs)
                        removeEntities.Remove(item);
                  }
                  removeEntities.Remove(child);
               }
            }
            ProcessChildrenAndUpdateMapEntities(child, mos, removeEntities, showChild);
         }
      }

      /// <summary>
      /// Only entries whose flag equals addObjects are used. One filter spec is built per directly
      /// queried object, and all specs go out in a single RetrieveContents call.
      /// </summary>
      private Dictionary<ManagedObject, MapEntityInfo> AddRemoveEntities(
         Dictionary<ManagedObject, bool> mos, bool addObjects)
      {
         //Create Filterspec using all the mos and manupulate
         //object content array
         Vmomi.Core.PropertyCollector.ObjectContentArray ocArr = null;
         Vmomi.Core.PropertyCollector.FilterSpecArray fsa = new Vmomi.Core.PropertyCollector.FilterSpecArray();
         Dictionary<ManagedObject, MapEntityInfo> deltaEntities =
            new Dictionary<ManagedObject, MapEntityInfo>();

         foreach (ManagedObject mo in mos.Keys)
         {
            if (mos[mo] == addObjects)
            {
               // Entities no longer in the topology are skipped; datastores are queried without
               // this check.
               if (!(mo is Datastore) && !mTopology.Exists(mo as ManagedEntity))
               {
                  continue;
               }

               if (mo is VirtualMachine || mo is Datastore || mo is HostSystem)
               {
                  // The null placeholder records that a spec was already built, so overlapping
                  // selections produce one spec per object. ProcessObjectContents replaces it when
                  // content comes back.
                  if (deltaEntities.ContainsKey(mo) == false)
                  {
                     deltaEntities.Add(mo, null);
                     fsa.Append(GetFilterSpec(mo));
                  }
               }
               else
               {
                  ProcessChildrenAndCreateFilterSpecs(mo as ManagedEntity, deltaEntities, fsa);
               }
            }
         }

         //Create Filters and initialize property collecter
         if (fsa.Count > 0)
         {
            // Reached only when at least one spec was built; with none, an empty delta is returned
            // without a server call.
            ocArr = mService.UpdatesManager.PropertyCollector.RetrieveContents(fsa);
            ProcessObjectContents(ocArr, deltaEntities);
         }

         return deltaEntities;
      }

      /// <summary>
      /// This function recursively processes non vm and host children to 
      /// fetch underlying vms and hosts to the entity passed in.
      /// </summary>
      /// <param name="entity"></param>
      /// <param name="deltaEntities"></param>
      /// <param name="fsa"></param>
      private void ProcessChildrenAndCreateFilterSpecs(
         ManagedEntity entity, Dictionary<ManagedObject, MapEntityInfo> deltaEntities,
         Vmomi.Core.PropertyCollector.FilterSpecArray fsa)
      {
         IList<ManagedEntity> childs = mTopology.ChildrenOf(entity);

         foreach (ManagedEntity item in childs)
         {
            // Recursion also continues below hosts and VMs, so a host or VM found at any depth is
            // collected.
            if (item is HostSystem || item is VirtualMachine)
            {
               if (deltaEntities.ContainsKey(item) == false)
               {
                  deltaEntities.Add(item, null);
                  fsa.Append(GetFilterSpec(item));
               }
            }
            ProcessChildrenAndCreateFilterSpecs(item, deltaEntities, fsa);
         }
      }

      /// <summary>
      /// Fills the delta entities with the retrieved object contents
      /// </summary>
      /// <param name="ocArr"></param>
      /// <param name="deltaEntities"></param>
      private void ProcessObjectContents(Vmomi.Core.PropertyCollector.ObjectContentArray ocArr,
         Dictionary<ManagedObject, MapEntityInfo> deltaEntities)
      {
         MapEntityInfo meInfo = null;
         // Each object content becomes its own entry in the delta. This includes objects reached
         // by traversal, such as a VM's networks and datastores.
         foreach (Vmomi.Core.PropertyCollector.ObjectContent oc in ocArr)
         {
            meInfo = new MapEntityInfo();
            if (oc.Obj is ManagedEntity)
            {
               // The topology name is the default; networks and datastores then take the name from
               // their retrieved property.
               meInfo.Name = mTopology.NameOf(oc.Obj as ManagedEntity);
            }

            bool isTemplate = false;
            foreach (DynamicProperty dp in oc.PropSet)
            {
               if (dp.Val != null)
               {
                  if (dp.Name == MetaTypes.Vmomi.Network.PropertyPath.Name ||
                     dp.Name == MetaTypes.Vmomi.Datastore.PropertyPath.Info_.Name)
                  {
                     meInfo.Name = (string)dp.Val;
                  }
                  else if (dp.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore ||
                     dp.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore)
                  {
                     meInfo.Datastores = (DatastoreArray)dp.Val;
                  }
                  else if (dp.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network ||
                     dp.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Network)
                  {
                     meInfo.Networks = (NetworkArray)dp.Val;
                  }
                  else if (dp.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Template)
                  {
                     isTemplate = (bool)dp.Val;
                     // A template VM is dropped from the delta below, so its remaining properties
                     // need not be read.
                     if (isTemplate)
                     {
                        //no need to process anything further
                        break;
                     }
                  }
                  else if (dp.Name == MetaTypes.Vmomi.Datastore.PropertyPath.Host)
                  {
                     // Each host mounting the datastore is added with only its name, unless it is
                     // already in the delta. If its own content comes later in the array, the
                     // indexer below replaces this entry.
                     Datastore.HostMountArray tmpHMA = (Datastore.HostMountArray)dp.Val;
                     HostSystemArray hsArr = new HostSystemArray();
                     foreach (Datastore.HostMount item in tmpHMA)
                     {
                        Vmomi.HostSystem hs = item.Key;
                        hsArr.Append(hs);
                        MapEntityInfo tmpMPI = new MapEntityInfo();
                        tmpMPI.Name = mTopology.NameOf(hs);
                        if (!deltaEntities.ContainsKey(hs))
                        {
                           deltaEntities.Add(hs, tmpMPI);
                        }
                     }
                     meInfo.Hosts = hsArr;
                  }
                  else if (dp.Name == MetaTypes.Vmomi.Datastore.PropertyPath.Vm ||
                     dp.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Vm)
                  {
                     meInfo.VMs = (VirtualMachineArray)dp.Val;
                  }
               }
            }

            // Remove on a key that is absent does nothing, so this also covers a template that was
            // reached only through a datastore or host traversal.
            if (oc.Obj is VirtualMachine && isTemplate == true)
            {
               deltaEntities.Remove(oc.Obj);
            }
            else
            {
               // Overwrites the null placeholder or a name-only host entry.
               deltaEntities[oc.Obj] = meInfo;
            }
         }
      }

      private void AddObjects(Dictionary<ManagedObject, MapEntityInfo> addMapEntities)
      {
         foreach (ManagedObject mo in addMapEntities.Keys)
         {
            // The indexer replaces an existing entry instead of throwing on a duplicate key.
            mMapEntities[mo] = addMapEntities[mo];
         }
      }

      private void RemoveObjects(Dictionary<ManagedObject, MapEntityInfo> removeMapEntities)
      {
         foreach (ManagedObject mo in removeMapEntities.Keys)
         {
            mMapEntities.Remove(mo);
         }

         // Shared datastores and networks are restored only after every delta key has been removed
         // from the stored set.
         ProcessSharedDSAndNWs(removeMapEntities);
      }

      /// <summary>
      /// This method returns filterspec based on the object passed in
      /// </summary>
      /// <param name="mo"></param>
      /// <returns></returns>
      private Vmomi.Core.PropertyCollector.FilterSpec GetFilterSpec(ManagedObject mo)
      {
         // Each spec names a single object. The property list mixes paths of several types because
         // the select specs pull related objects into the same result, and each returned object
         // reports those listed paths that apply to its type.
         Vmomi.Core.PropertyCollector.FilterSpec fs = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         Vmomi.Core.PropertyCollector.ObjectSpec os = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         os.Obj = mo;
         fs.ObjectSet.Append(os);

         if (mo is Datastore)
         {
            fs.PropSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToPropSpecs(
               MetaTypes.Vmomi.Datastore.PropertyPath.Info_.Name,
               MetaTypes.Vmomi.Datastore.PropertyPath.Host,
               MetaTypes.Vmomi.Datastore.PropertyPath.Vm,
               MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Template
               );

            // Traversing to the datastore's VMs returns them as well, so their template flag is
            // read.
            os.SelectSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToSelectSpecs(
               MetaTypes.Vmomi.Datastore.PropertyPath.Vm
               );
         }
         else if (mo is VirtualMachine)
         {
            fs.PropSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToPropSpecs(
               MetaTypes.Vmomi.Network.PropertyPath.Name,
               MetaTypes.Vmomi.Datastore.PropertyPath.Info_.Name,
               MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network,
               MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore,
               MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Template
               );

            // The VM's networks and datastores come back as separate objects, with their names,
            // through this traversal.
            os.SelectSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToSelectSpecs(
               MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network,
               MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore
               );
         }
         else if (mo is HostSystem)
         {
            // Only a host whose parent is a cluster, with the flag set, also pulls in its VMs and
            // their datastores, networks and template flags.
            if (mTopology.ParentOf(mo as ManagedEntity) is ClusterComputeResource && mShowVMsForClusteredHost)
            {
               fs.PropSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToPropSpecs(
                  MetaTypes.Vmomi.Network.PropertyPath.Name,
                  MetaTypes.Vmomi.Datastore.PropertyPath.Info_.Name,
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Network,
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore,
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Vm,
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network,
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore,
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Config.Template
                  );
               // Nested traversal: from each VM of the host, the datastore and network references
               // are followed as well.
               Vmomi.Core.PropertyCollector.TraversalSpec ts = VirtualInfrastructure.Utils.PropertyCollectorOps.ToTraversalSpec
                  (MetaTypes.Vmomi.HostSystem.PropertyPath.Vm);

               ts.SelectSet.Append(VirtualInfrastructure.Utils.PropertyCollectorOps.ToTraversalSpec(
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore));

               ts.SelectSet.Append(VirtualInfrastructure.Utils.PropertyCollectorOps.ToTraversalSpec(
                  MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network));

               os.SelectSet.Append(ts);
               os.SelectSet.Append(VirtualInfrastructure.Utils.PropertyCollectorOps.ToTraversalSpec(
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Network));

               os.SelectSet.Append(VirtualInfrastructure.Utils.PropertyCollectorOps.ToTraversalSpec(
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore));
            }
            else
            {
               // Without the cluster case, the host reports only its networks and datastores, and
               // those objects supply their names.
               fs.PropSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToPropSpecs(
                 MetaTypes.Vmomi.Network.PropertyPath.Name,
                 MetaTypes.Vmomi.Datastore.PropertyPath.Info_.Name,
                 MetaTypes.Vmomi.HostSystem.PropertyPath.Network,
                 MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore
                 );

               os.SelectSet = VirtualInfrastructure.Utils.PropertyCollectorOps.ToSelectSpecs(
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Network,
                  MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore
                  );
            }
         }

         return fs;
      }

      private Dictionary<ManagedObject, MapEntityInfo> mMapEntities;
      private Service mService;
      private Topology mTopology;
      private bool mShowVMsForClusteredHost;
   }
}
