/*
 * Lists the virtual machines and templates found under one inventory object and keeps each row's
 * columns current from property-collector data. The base class builds its filter from
 * TraversalSpecs, PropertySpecs and SecondaryTraversalSpec; results come back through OnUpdate,
 * AddItem, AddSubItems, UpdateItem and OnRetrieveContents, and UpdateVmSummary turns a VM summary
 * into column text, icons and meters. mHostDictionary maps each host object to a HostInfo holding
 * its name and the VMs on it, so the Host column can be filled when a host's name arrives before
 * or after its VMs. Once the first update has arrived, OnUpdate starts a periodic quick-stats
 * poller whose CPU and memory values ComputeMaxCpuMem scales against the busiest VM. Context
 * menus, drag, rename, annotation editing and delete act on the selected VM rows.
 */
using VpxClient;
using System;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VirtualInfrastructure.Utils;
using VpxClient.Common;
using static VpxClient.Common.UiCommands;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;

using PropertyPath = VirtualInfrastructure.PropertyPath;
using VmCmd = VpxClient.Common.UiCommands.VirtualMachine;

namespace VpxClient
{
   /// <summary>
   /// A control for the various Virtual Machine Lists of the Virtual Infrastructure Client.
   /// </summary>
   public partial class VMList : ListViewData
   {
      /// <summary>
      /// Interval handed to the quick-stats PropertyPoller built in CreateQuickStatsFilter.
      /// </summary>
      private const int QUICKSTAT_POLL_INTERVAL = 60000;

      /// <summary>
      /// Times the initial fill. AddItems starts it, OnUpdate stops it and traces the result, and
      /// OnUpdate restarts it while PopulatingList is still set.
      /// </summary>
      private Profiler mProfiler;
      /// <summary>
      /// Null until OnUpdate creates it after an update. SetManagedObject, each read of
      /// PropertySpecs and Dispose destroy it and set it back to null, so the next OnUpdate builds
      /// a new poller against the current ObjectSpec.
      /// </summary>
      private PropertyPoller mQuickstatPoll;
      /// <summary>
      /// Host managed object to HostInfo (host name plus the VMs whose summary points at that
      /// host). It is case-sensitive (second argument false), with an initial capacity of 20.
      /// RemoveItem and the template filter in AddItem drop a host's entry when its VM count
      /// reaches 0.
      /// </summary>
      private HybridDictionary mHostDictionary;
      /// <summary>
      /// Which rows AddItem lets through: VMs, templates or both. It starts as both, and GetProp
      /// can replace it with the value saved for the owner type.
      /// </summary>
      private Showing mShowing;

      /// <summary>
      /// Runs once per type, before the first VMList is used, so the host name path is added to the
      /// shared base collection once no matter how many lists are created.
      /// </summary>
      static VMList()
      {
         PropsPollingIsUnnecessaryFor.Add(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Name);
      }

      public VMList()
         : base()
      {
         mProfiler = new Profiler("VM List initial update");
         mShowing = Showing.VMsAndTemplates;
         mHostDictionary = new HybridDictionary(20, false);
         // Custom columns are turned off when the connected inventory is a single host.
         CanHaveCustomColumns = Globals.Vmomi.Service.Inventory.IsSingleHost ? false : true;

         // Only VirtualMachine objects become rows. HostSystem objects reached through
         // SecondaryTraversalSpec are diverted in AddItem and OnRetrieveContents and only feed
         // host names.
         ListedTypes = new Type[] { typeof(Vmomi.VirtualMachine) };
      }

      /// <summary>
      /// True only when the grandparent's container control is exactly HostPropView, because
      /// GetType equality does not match subclasses. Parent and Parent.Parent must both be set when
      /// this is read. GetHeaderProp uses it to hide the Host column.
      /// </summary>
      private bool InHostView
      {
         get
         {
            IContainerControl container = Parent.Parent.GetContainerControl();
            if (container != null && container.GetType() == typeof(HostPropView))
               return true;
            return false;
         }
      }

      public PropertyPoller QuickstatPoller
      {
         get { return mQuickstatPoll; }
      }

      /// <summary>
      /// Stores the column layout under the same "VMHeaderColumnsProp" name that GetHeaderProp
      /// reads back through RegKey.GetUIProp.
      /// </summary>
      public override void SaveHeaderProp()
      {
         base.SaveHeaderProp(Helper.VpxClientKey.Preferences, "UI", "VMHeaderColumnsProp");
      }

      /// <summary>
      /// Assigning the object that is already shown returns at once, keeping the rows and the
      /// poller. Otherwise the poller is destroyed before the base switches objects, because its
      /// filter was built from the old ObjectSpec. GetProp then reloads the show choice for the new
      /// owner type.
      /// </summary>
      public override void SetManagedObject(VirtualInfrastructure.ManagedObject mo)
      {
         if (mo == m_managedObject)
            return;

         if (mQuickstatPoll != null)
         {
            mQuickstatPoll.Destroy();
            mQuickstatPoll = null;
         }

         base.SetManagedObject(mo);
         GetProp();
      }

      /// <summary>
      /// A non-empty saved layout is applied only when it differs from the current one, with redraw
      /// off (SetRedraw(0)) until the swap is done. The Host column is hidden again after the
      /// layout is applied, because the saved string may show it. With no saved layout, the current
      /// layout is turned into the string and DesignProp is set to true.
      /// </summary>
      public override void GetHeaderProp()
      {
         string prop = string.Empty;
         RegKey.GetUIProp("VMHeaderColumnsProp", ref prop);
         if (prop != null && prop.Length > 0)
         {
            string curProp = HeaderColumnsWidthProp;
            if (curProp != prop)
            {
               SetRedraw(0);
               DesignProp = false;
               HeaderColumnsWidthProp = prop;
               if (InHostView)
                  HideColumn((int)ColumnNames.Host, true);
               Refresh();
               SetRedraw(1);
            }
         }
         else
         {
            if (InHostView)
            {
               HideColumn((int)ColumnNames.Host, true);
            }

            DesignProp = true;
            HeaderColumnsWidthProp = HeaderColumnsWidthPropToString();
         }
      }

      /// <summary>
      /// Owners that cannot show the options are skipped, and resource pool and vApp owners return
      /// early, so they keep whatever mShowing already holds. The registry key is the owner type's
      /// name plus ".VMList". Enum.Parse throws on a string that is not a Showing name, and nothing
      /// here catches it. Parsed values other than the three listed leave mShowing unchanged.
      /// </summary>
      protected override void GetProp()
      {
         if (CanShowVMShowingOptions())
         {
            if (ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.ResourcePool ||
                ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.Vapp)
            {
               return;
            }
            string showing = string.Empty;
            RegKey.GetUIProp(ManagedOwnerType.ToString() + ".VMList", ref showing);
            if (showing != null && showing.Length > 0)
            {
               Showing temp = (Showing)Enum.Parse(typeof(Showing), showing);
               if (temp == Showing.VMs || temp == Showing.Templates || temp == Showing.VMsAndTemplates)
                  mShowing = temp;
            }
         }
      }

      /// <summary>
      /// Writes the choice under the same key GetProp reads. Any value other than VMs or Templates
      /// is saved as VMsAndTemplates.
      /// </summary>
      protected override void SaveProp()
      {
         if (CanShowVMShowingOptions())
         {
            string showing = string.Empty;
            if (mShowing == Showing.VMs)
               showing = Showing.VMs.ToString();
            else if (mShowing == Showing.Templates)
               showing = Showing.Templates.ToString();
            else
               showing = Showing.VMsAndTemplates.ToString();
            RegKey.SaveUIProp(ManagedOwnerType.ToString() + ".VMList", showing);
         }
      }

      /// <summary>
      /// The order matters. The field is set before saving, so SaveProp writes the new value, and
      /// DoRefresh comes last so AddItem filters the rebuilt rows against it.
      /// </summary>
      private void SetShowing(Showing showing)
      {
         mShowing = showing;
         SaveProp();
         DoRefresh();
      }

      /// <summary>
      /// Built again on each read, keyed on the runtime type of the managed object. A spec gets a
      /// Name so that a SelectionSpec with the same name can point back to it, which is how the
      /// folder, datacenter and pool walks recurse. Host, datastore and network use their own vm
      /// property directly. For a type not listed here, the root spec gets only its Type and an
      /// empty select set.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.SelectionSpecArray traversalSpecArr =
               new Vmomi.Core.PropertyCollector.SelectionSpecArray();

            Vmomi.Core.PropertyCollector.TraversalSpec hTraversalSpec =
                  Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            Vmomi.Core.PropertyCollector.SelectionSpec hSelectionSpec =
                  Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
            Vmomi.Core.PropertyCollector.TraversalSpec dcTs =
                  Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();

            // Start at managed object that is set as the baseObject on PropertyCollector set up
            Type moType = ManagedObject.GetType();
            // Exact type comparisons follow, so a subclass of Folder, HostSystem and so on takes
            // none of those branches. Only the ComputeResource test uses IsAssignableFrom.
            hTraversalSpec.Type = moType;
            if (moType == typeof(Vmomi.Folder))
            {
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity;

               // hSelectionSpec shares this name, so adding it to the spec's own select set makes
               // the walk re-enter "subfolders" for each nested folder.
               hTraversalSpec.Name = "subfolders";
               hSelectionSpec.Name = hTraversalSpec.Name;
               hTraversalSpec.SelectSet.Append(hSelectionSpec);

               // A datacenter found as a folder child goes through its vmFolder and then back into
               // "subfolders".
               dcTs.Type = typeof(Vmomi.Datacenter);
               dcTs.Path = VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.VmFolder;
               dcTs.SelectSet.Append(hSelectionSpec);
               hTraversalSpec.SelectSet.Append(dcTs);

               // A compute resource found under a folder leads to its root resource pool. From
               // that pool, rpTsVM selects its vm list, and the second rpTsVM, named "subpools",
               // selects child pools. That "subpools" spec's select set names only itself.
               Vmomi.Core.PropertyCollector.TraversalSpec rpTs =
                     Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               rpTs.Type = typeof(Vmomi.ComputeResource);
               rpTs.Path = VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.ResourcePool;
               hTraversalSpec.SelectSet.Append(rpTs);
               Vmomi.Core.PropertyCollector.TraversalSpec rpTsVM =
                     Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               rpTsVM.Type = typeof(Vmomi.ResourcePool);
               rpTsVM.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm;
               rpTs.SelectSet.Append(rpTsVM);

               rpTsVM = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               rpTsVM.Type = typeof(Vmomi.ResourcePool);
               rpTsVM.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_;
               rpTsVM.Name = "subpools";
               Vmomi.Core.PropertyCollector.SelectionSpec rpSs =
                  Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
               rpSs.Name = rpTsVM.Name;
               rpTsVM.SelectSet.Append(rpSs);
               rpTs.SelectSet.Append(rpTsVM);
            }
            else if (moType == typeof(Vmomi.HostSystem))
            {
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Vm;
            }
            else if (moType == typeof(Vmomi.Datastore))
            {
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Vm;
            }
            else if (moType == typeof(Vmomi.Network))
            {
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Network.PropertyPath.Vm;
            }
            else if (moType == typeof(Vmomi.ResourcePool))
            {
               // The root spec takes the pool's own VMs. rpTs, named "subpools", is added to the
               // array as a second top-level spec. It recurses through child pools through
               // hSelectionSpec, which is renamed here, and dcTs adds the vm list of each child
               // pool it reaches.
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm;

               Vmomi.Core.PropertyCollector.TraversalSpec rpTs =
                     Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               rpTs.Name = "subpools";
               rpTs.Type = moType;
               rpTs.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_;

               hSelectionSpec.Name = rpTs.Name;
               rpTs.SelectSet.Append(hSelectionSpec);
               dcTs.Type = typeof(Vmomi.ResourcePool);
               dcTs.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm;
               rpTs.SelectSet.Append(dcTs);
               traversalSpecArr.Append(rpTs);
            }
            else if (typeof(Vmomi.ComputeResource).IsAssignableFrom(moType))
            {
               // IsAssignableFrom also admits subclasses of ComputeResource. The root pool comes
               // first, and "vmsOfRp" gives its VMs. "subpools" reaches child pools, and its
               // select set names both "subpools" and "vmsOfRp", so a nested pool yields its VMs
               // and its own children, e.g. resource → root pool → pool A → A's VMs. Each name
               // needs its own SelectionSpec instance, which is why hSelectionSpec is created
               // again twice.
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.ResourcePool;

               Vmomi.Core.PropertyCollector.TraversalSpec rpTs =
                     Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               rpTs.Type = typeof(Vmomi.ResourcePool);
               rpTs.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm;
               rpTs.Name = "vmsOfRp";
               hTraversalSpec.SelectSet.Append(rpTs);

               Vmomi.Core.PropertyCollector.TraversalSpec rTs =
                     Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               rTs.Type = typeof(Vmomi.ResourcePool);
               rTs.Path = VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_;
               rTs.Name = "subpools";
               hTraversalSpec.SelectSet.Append(rTs);

               hSelectionSpec = Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
               hSelectionSpec.Name = rTs.Name;
               rTs.SelectSet.Append(hSelectionSpec);

               hSelectionSpec = Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
               hSelectionSpec.Name = rpTs.Name;
               rTs.SelectSet.Append(hSelectionSpec);
            }
            else if (moType == typeof(Vmomi.Datacenter))
            {
               // Datacenter unlike Folder uses "vmFolder" instead of "childEntity" as 
               // the property that leads down to its nested hosts and other datacenters
               hTraversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.VmFolder;

               // dcTs is reused here as "folder-kids": it walks Folder.childEntity and, through
               // hSelectionSpec, repeats on each nested folder.
               dcTs.Type = typeof(Vmomi.Folder);
               dcTs.Path = VmomiSupport.MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity;
               dcTs.Name = "folder-kids";
               hSelectionSpec.Name = dcTs.Name;
               dcTs.SelectSet.Append(hSelectionSpec);
               hTraversalSpec.SelectSet.Append(dcTs);
            }
            // The root spec goes in last, so for a resource pool the array holds "subpools" first
            // and the root spec second.
            traversalSpecArr.Append(hTraversalSpec);
            return traversalSpecArr;
         }
      }

      /// <summary>
      /// Asks for the full summary of each VM and the name of each host reached. Reading this
      /// property destroys the poller as a side effect, so the next OnUpdate creates a new one for
      /// the filter the base is about to set up.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.PropertySpecArray propSpecArr =
               PropertyCollectorOps.ToPropSpecs(new PropertyPath[]
               {
                  VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary,
                  VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Name
               });

            if (mQuickstatPoll != null)
            {
               mQuickstatPoll.Destroy();
               mQuickstatPoll = null;
            }

            return propSpecArr;
         }
      }

      /// <summary>
      /// Steps from each VM to its runtime host. This is the path by which HostSystem objects,
      /// carrying the host name requested in PropertySpecs, reach AddItem and OnRetrieveContents.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.TraversalSpec SecondaryTraversalSpec
      {
         get
         {
            Vmomi.Core.PropertyCollector.TraversalSpec selectSpec =
                  Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            selectSpec.Type = typeof(Vmomi.VirtualMachine);
            selectSpec.Path = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Runtime.Host;
            return selectSpec;
         }
      }

      /// <summary>
      /// Loading is cleared whatever the result. A failed call is only traced. Host contents update
      /// names, and VM contents update their row, found in m_dictionary or else in the base's cache
      /// by Suid; contents with neither are skipped. The base handler runs only when the return
      /// value is an ObjectContentArray. Any exception is traced, and the finally block always
      /// clears ModifyingList.
      /// </summary>
      protected override void OnRetrieveContents(VirtualInfrastructure.MethodInvocation method)
      {
         try
         {
            if (Loading)
               Loading = false;

            if (method.Error != null)
            {
               Log.Trace(method.Error.Message);
            }
            else
            {
               #region update properties
               Vmomi.Core.PropertyCollector.ObjectContentArray objects =
                  method.ReturnValue as Vmomi.Core.PropertyCollector.ObjectContentArray;

               if (objects != null)
               {
                  foreach (Vmomi.Core.PropertyCollector.ObjectContent oc in objects)
                  {
                     if (oc.Obj is Vmomi.HostSystem)
                     {
                        UpdateHostName(oc);
                        continue;
                     }

                     ListViewItem item;
                     // A row held in m_dictionary is later pushed to the cache with
                     // UpdateCachedItem. A row found only through GetCachedItem is changed in
                     // place.
                     if (m_dictionary.Contains(oc.Obj))
                     {
                        item = m_dictionary[oc.Obj] as ListViewItem;
                     }
                     else
                     {
                        item = GetCachedItem(oc.Obj.Suid);
                        if (item == null)
                           continue;
                     }

                     // Some properties cannot be processed sequentially as we need to
                     // update the information multiple times.
                     int memSize = 0;
                     // The guest memory meter needs both values, and PropSet can list them in
                     // either order, so whichever arrives second triggers the update. Example:
                     // guestMem 512, then memSize 2048, gives level 100*512/2048 = 25. If guestMem
                     // is 0, the meter is left alone.
                     int guestMem = 0;
                     foreach (Vmomi.DynamicProperty dProp in oc.PropSet)
                     {
                        if (dProp.Val != null)
                        {
                           // The specific paths are tested before the Top == Summary branch
                           // because they also lie under Summary. Moving that branch up would send
                           // them through the generic summary merge instead.
                           if (dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.GuestMemoryUsage)
                           {
                              guestMem = (int)dProp.Val;
                              if (memSize != 0)
                                 UpdateGuestMemoryUsageSubitem(item, (int)ColumnNames.GuestMemory, guestMem, memSize);
                           }
                           else if (dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Guest.GuestFullName ||
                                    dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.GuestFullName)
                           {
                              // The raw guest name is written here. UpdateVmSummary runs it
                              // through PrettyPrintGuestOS.
                              UpdateTextSubitem(item, (int)ColumnNames.GuestOS, (string)dProp.Val);
                           }
                           else if (dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.MemorySizeMB)
                           {
                              memSize = (int)dProp.Val;
                              UpdateSimpleTextSubitem(item, (int)ColumnNames.MemorySize, memSize.ToString());
                              if (guestMem != 0)
                                 UpdateGuestMemoryUsageSubitem(item, (int)ColumnNames.GuestMemory, guestMem, memSize);
                           }
                           else if (dProp.Name.Top == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary)
                           {
                              // Any other summary sub-path is merged into the cached summary, and
                              // then the whole row is redrawn from it. Rows whose info or Tag is
                              // missing are skipped.
                              VMItemInfo iInfo = item.Tag as VMItemInfo;
                              if (iInfo != null && iInfo.Tag != null)
                              {
                                 VpxDebug.Assert(iInfo.Summary != null);

                                 PropertyPath nestedProperty = dProp.Name.NestedProperty;
                                 PropertyCollectorOps.ApplyChangeToDataObject(nestedProperty, dProp.Val, iInfo.Summary);
                                 UpdateVmSummary(item, iInfo.Summary);
                              }
                           }
                        }
                     }

                     // Only rows that live in m_dictionary are pushed to the cache.
                     if (m_dictionary.Contains(oc.Obj))
                     {
                        UpdateCachedItem(item);
                     }
                  }
                  base.OnRetrieveContents(method);
               }
               #endregion
            }
         }
         catch (Exception e)
         {
            Log.Trace(e.Message);
         }
         finally
         {
            // Reset in finally, so an error or an early exit never leaves the list marked as being
            // modified.
            ModifyingList = false;
         }
      }

      /// <summary>
      /// With no rows this returns and mQuickstatPoll stays null, so OnUpdate tries again on its
      /// next call. The filter reuses the base's ObjectSpec, so it walks the same tree, but it asks
      /// only for three VM quick-stat paths. Other objects on the walk contribute no properties.
      /// The poller calls OnQuickstatPoll at each interval and is enabled at once.
      /// </summary>
      private void CreateQuickStatsFilter()
      {
         if (Items.Count == 0)
            return;

         Vmomi.Core.PropertyCollector.ObjectSpec objectSpec = ObjectSpec;
         VpxDebug.Assert(objectSpec != null, "list is not setup properly");

         // For now only polling off vm's ... and these groupings of resource pools, clusters, and folders.
         Vmomi.Core.PropertyCollector.PropertySpec vmSpec =
                  Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         vmSpec.Type = typeof(Vmomi.VirtualMachine);
         vmSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.OverallCpuUsage);
         vmSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.HostMemoryUsage);
         vmSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.GuestMemoryUsage);

         Vmomi.Core.PropertyCollector.FilterSpec filter = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         filter.ObjectSet.Append(objectSpec);
         filter.PropSet.Append(vmSpec);

         mQuickstatPoll = new PropertyPoller(QUICKSTAT_POLL_INTERVAL, filter, OnQuickstatPoll, false);
         mQuickstatPoll.Enabled = true;
      }

      /// <summary>
      /// Contents for objects without a live row in m_dictionary are ignored. Whether a VM counts
      /// as on is read from the Power column's icon, not from the poll data. OverallCpu and
      /// OverallMem are reset to 0 first, so a VM that is not on, or a value that is missing, ends
      /// up at 0. After the loop, every row's CPU and memory meters are rescaled.
      /// </summary>
      private void OnQuickstatPoll(Vmomi.Core.PropertyCollector.ObjectContentArray ocArr)
      {
         if (Items.Count == 0 || ocArr.Count == 0)
            return;

         foreach (Vmomi.Core.PropertyCollector.ObjectContent oc in ocArr)
         {
            if (!m_dictionary.Contains(oc.Obj))
               continue;

            ListViewItem item = m_dictionary[oc.Obj] as ListViewItem;
            bool canChkPowerState = true;
            VMItemInfo info = (VMItemInfo)item.Tag;
            // Reset random memory value for power off vm's here
            if (GetPowerStateImageIndex(item.SubItems[(int)ColumnNames.PowerState]) !=
                VMPowerStateImageIndex.PoweredOn)
            {

               // For such a VM, CPU and host memory stay 0, updateCachedItem stays false, and the
               // guest memory meter keeps its previous level.
               canChkPowerState = false;
            }
            info.OverallCpu = 0;
            info.OverallMem = 0;
            bool updateCachedItem = false;
            foreach (Vmomi.DynamicProperty dProp in oc.PropSet)
            {
               if (dProp.Val != null)
               {
                  Convert.ToInt64(dProp.Val); // Just to catch unsigned values
                  if (dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.OverallCpuUsage)
                  {
                     if (canChkPowerState)
                     {
                        info.OverallCpu = (int)dProp.Val;
                        updateCachedItem = true;
                     }
                  }
                  else if (dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.HostMemoryUsage)
                  {
                     if (canChkPowerState)
                     {
                        info.OverallMem = (int)dProp.Val;
                        updateCachedItem = true;
                     }
                  }
                  else if (dProp.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.GuestMemoryUsage)
                  {
                     if (canChkPowerState)
                     {
                        try
                        {
                           // MemorySizeMB property always updates the item.
                           int memSize = Convert.ToInt32(item.SubItems[(int)ColumnNames.MemorySize].Text);
                           // The total memory is parsed back from the Memory Size column text,
                           // e.g. "4096" with usage 1024 gives 25. When that text is empty or not
                           // a number, Convert.ToInt32 throws and the empty catch leaves the meter
                           // unchanged.
                           UpdateGuestMemoryUsageSubitem(item, (int)ColumnNames.GuestMemory, (int)dProp.Val, memSize);
                        }
                        catch
                        {
                        }
                     }
                  }
               }
            }
            // Update datagrid if needed
            if (updateCachedItem)
               UpdateCachedItem(item);
         }
         // Runs even when no row changed, so meter ranges follow the current maximum across all
         // rows.
         ComputeMaxCpuMem();
      }

      /// <summary>
      /// When the service has a ViewManager and the object is a ManagedEntity, rows come from a
      /// container-view filter with partial updates and in-view marking. Otherwise the base fills
      /// rows from the inventory, and Loading is set first only when the helper finds a
      /// VirtualMachine below the node. The profiler starts after either path. On an exception it
      /// is not started, Loading is cleared and the error is shown.
      /// </summary>
      public override void AddItems(VirtualInfrastructure.ManagedObject mo)
      {
         try
         {
            if (VIService.ServiceInstanceContent.ViewManager != null && mo is Vmomi.ManagedEntity)
            {
               InitRetrieveContents();
               RequestsPartialUpdates = true;

               EnableShowInView = EnableShowInViewColor = true;
               CreateContainerViewFilter();
            }
            else
            {
               VmomiSupport.InventoryTreeNode node = VIService.Inventory.GetNode(mo);
               if (Helper.InventoryHasChildOfType(node, typeof(Vmomi.VirtualMachine)))
                  Loading = true;
               base.AddItems(mo);
            }
            mProfiler.StartTiming();
         }
         catch (Exception e)
         {
            if (Loading)
               Loading = false;
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// The precedence is a pending question, then template, then powered on, then plain. A
      /// template with an open question therefore shows the stuck icon. Template == true also
      /// treats a null value as not a template.
      /// </summary>
      private int GetImageIndex(Vmomi.Vm.Summary summary)
      {
         VMImageIndex index;
         if (summary.Runtime.Question != null)
            index = VMImageIndex.VirtualMachineStuck;
         else if (summary.Config != null && summary.Config.Template == true)
            index = VMImageIndex.VirtualMachineTemplate;
         else if (summary.Runtime.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
            index = VMImageIndex.VirtualMachineOn;
         else
            index = VMImageIndex.VirtualMachine;
         return (int)index;
      }

      /// <summary>
      /// The text is the localized power-state string, and the icon index comes from
      /// GetVmStateIndex applied to the enum value's name. The icon is assigned only when it
      /// changes. GetPowerStateImageIndex later reads this icon back for power decisions.
      /// </summary>
      private void UpdateStateSubitem(ListViewItem item,
         int subitemIndex, Vmomi.VirtualMachine.PowerState state)
      {
         TextObject textObj =
            UpdateTextSubitem(item, subitemIndex, ServerEnumsList.mVMPowerState.Val(state));

         int newSubitemImageIndex = GetVmStateIndex(state.ToString());
         if (textObj.ImageIndex != newSubitemImageIndex)
            textObj.ImageIndex = newSubitemImageIndex;
      }

      /// <summary>
      /// Integer percentage, truncated. Example: 300 of 1024 gives 30000/1024 = 29. It matches the
      /// meter's TotalRange of 100 set in AddSubItems. A zero for either argument sets the level to
      /// 0 and avoids dividing by zero.
      /// </summary>
      private void UpdateGuestMemoryUsageSubitem(ListViewItem item,
         int subitemIndex, int guestMemoryUsage, int memorySizeMB)
      {
         MeterObject meter = GetObject(item.SubItems[subitemIndex]) as MeterObject;
         if (guestMemoryUsage != 0 && memorySizeMB != 0)
         {
            meter.Level = 100 * guestMemoryUsage / memorySizeMB;
         }
         else
         {
            meter.Level = 0;
         }
      }

      /// <summary>
      /// A change to Summary itself replaces the cached summary. A change to a path under Summary
      /// is merged into the existing summary, except custom-value paths and cases where no summary
      /// is held yet, which are dropped here. Either accepted change redraws the row. The base
      /// handler runs for every non-null item, including rows without a VMItemInfo.
      /// </summary>
      protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.Change change)
      {
         if (item == null)
            return;

         VMItemInfo info = item.Tag as VMItemInfo;

         if (info != null && info.Tag != null)
         {
            bool needToUpdateSummary = false;
            if (change.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary)
            {
               info.Summary = change.Val as Vmomi.Vm.Summary;
               needToUpdateSummary = true;
            }
            else if (change.Name.Top == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary
               && change.Name.Super != VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.CustomValue
               && info.Summary != null) // Custom value updates are ignored here
            {
               PropertyPath nestedProperty = change.Name.NestedProperty;
               PropertyCollectorOps.ApplyChangeToDataObject(nestedProperty, change.Val, info.Summary);
               needToUpdateSummary = true;
            }

            if (info.Summary != null)
            {
               if (needToUpdateSummary)
               {
                  UpdateVmSummary(item, info.Summary);
               }
            }
         }

         base.UpdateItem(item, change);
      }

      /// <summary>
      /// All column strings start empty, so a summary without Config or Guest leaves those columns
      /// blank. The guest OS prefers the guest-reported name over the configured one, and falls
      /// back to the localized "Unknown" text. Power, status, host, meters and text columns are all
      /// rewritten from this one summary.
      /// </summary>
      private void UpdateVmSummary(ListViewItem item, Vmomi.Vm.Summary summary)
      {
         string vmName = "", memorySizeMB = "",
            numCpu = "", numCards = "", guestFName = "", uuid = "", notes = "";
         if (summary.Config != null)
         {
            vmName = summary.Config.Name;
            if (summary.Config.MemorySizeMB != null)
               memorySizeMB = summary.Config.MemorySizeMB.ToString();
            if (summary.Config.NumCpu != null)
               numCpu = summary.Config.NumCpu.ToString();
            if (summary.Config.NumEthernetCards != null)
               numCards = summary.Config.NumEthernetCards.ToString();
            uuid = summary.Config.Uuid;
            notes = summary.Config.Annotation;
         }
         string hostName = "", guestIp = "", toolsStatus = "", guestHostName = "";
         if (summary.Guest != null)
         {
            if (summary.Guest.HostName != null)
               guestHostName = summary.Guest.HostName;
            if (summary.Guest.IpAddress != null)
               guestIp = summary.Guest.IpAddress;
            if (summary.Guest.GuestFullName != null)
               guestFName = VpxClientCommon.Util.Inventory.PrettyPrintGuestOS(summary.Guest.GuestFullName);
            else if (summary.Config != null && summary.Config.GuestFullName != null)
               guestFName = VpxClientCommon.Util.Inventory.PrettyPrintGuestOS(summary.Config.GuestFullName);
            if (summary.Guest.ToolsStatus != null)
               toolsStatus = PrettyPrint(summary.Guest.ToolsStatus);
         }
         else if (summary.Config != null && summary.Config.GuestFullName != null)
            guestFName = VpxClientCommon.Util.Inventory.PrettyPrintGuestOS(summary.Config.GuestFullName);
         if (guestFName.Length == 0)
            guestFName = Resource.GetString("vpxClient.SummaryView.Unknown");

         VMItemInfo info = item.Tag as VMItemInfo;

         // Update VM Name & Connection State
         TextObject nameObj;
         // A disconnected or orphaned VM is restyled once. The Red style marks that it has been
         // done, so later summaries neither redo the font change nor append the orphaned suffix a
         // second time, e.g. "web01" plus the suffix stays as it is. nameObj is fetched in either
         // case because the icon below is set on it.
         if (summary.Runtime.ConnectionState == Vmomi.VirtualMachine.ConnectionState.orphaned ||
             summary.Runtime.ConnectionState == Vmomi.VirtualMachine.ConnectionState.disconnected)
         {
            nameObj = GetObject(item.SubItems[(int)ColumnNames.Name]) as TextObject;
            if (info != null && info.Style != EvteTo.CustomControls.ItemStyle.Red)
            {
               nameObj.TextList[0] = vmName;
               if (summary.Runtime.ConnectionState == Vmomi.VirtualMachine.ConnectionState.orphaned)
                  nameObj.TextList[0] += " " + Resource.GetString("vpxClient.NavView.Orphaned");
               item.SubItems[(int)ColumnNames.Name].Text = nameObj.TextList[0];
               // This sets the font style to exactly Italic. The reconnect branch below clears
               // only the Italic bit.
               item.Font = new Font(item.Font, FontStyle.Italic);
               item.ForeColor = SystemColors.GrayText;
               info.Style = EvteTo.CustomControls.ItemStyle.Red;
            }
         }
         else
         {
            // On reconnect the style flag, font and colour are reset. The name text is rewritten below.
            if (info != null && info.Style == EvteTo.CustomControls.ItemStyle.Red)
            {
               info.Style = EvteTo.CustomControls.ItemStyle.Normal;
               item.Font = new Font(item.Font, item.Font.Style & ~FontStyle.Italic);
               item.ForeColor = ForeColor;
            }
            // UpdateTextSubitem returns the cell object, which receives the icon below.
            nameObj = UpdateTextSubitem(item, (int)ColumnNames.Name, vmName);
         }
         int newImageIndex = GetImageIndex(summary);
         if (nameObj.ImageIndex != newImageIndex)
            nameObj.ImageIndex = newImageIndex;

         UpdateStateSubitem(item, (int)ColumnNames.PowerState, summary.Runtime.PowerState);
         UpdateStatusSubitem(item, (int)ColumnNames.Status, summary.OverallStatus);

         // Update host info
         hostName = "";
         // If the host's name is already known it is shown now. Otherwise an empty HostInfo is
         // registered, so that when the name arrives, UpdateHostName or AddItem can fill this row.
         // Until then the column stays empty.
         if (summary.Runtime.Host != null)
         {
            Vmomi.VirtualMachine vm = null;
            if (info != null && info.Tag != null)
            {
               vm = info.Tag as Vmomi.VirtualMachine;
            }

            HostInfo hInfo;
            if (mHostDictionary.Contains(summary.Runtime.Host))
            {
               hInfo = mHostDictionary[summary.Runtime.Host] as HostInfo;
               if (hInfo.Name != null)
                  hostName = hInfo.Name;
            }
            else
            {
               hInfo = new HostInfo();
               mHostDictionary.Add(summary.Runtime.Host, hInfo);
            }

            if (vm != null)
            {
               // A VM that moved is taken off its old host's entry, so that host's name is not
               // written on its row again.
               foreach (HostInfo oldInfo in mHostDictionary.Values)
                  oldInfo.Remove(vm);
               // After removal from every entry the VM is listed under its current host only.
               // Entries left with no VMs stay in the dictionary here.
               hInfo.Add(vm);
            }
         }
         else
            hostName = Resource.GetString("vpxClient.SummaryView.Unknown");
         // A link is set only when the host is not the list's own object. OnLinkLabelClicked
         // resolves the Suid and navigates to that host.
         var hostObj = UpdateTextSubitem(item, (int)ColumnNames.Host, hostName);
         if (summary.Runtime.Host != null && summary.Runtime.Host != ManagedObject)
            hostObj.LinkLabelText = summary.Runtime.Host.Suid;
         // Update OverallCpu & Mem
         if (info != null)
         {
            if (summary.QuickStats_.OverallCpuUsage != null)
               info.OverallCpu = (int)summary.QuickStats_.OverallCpuUsage;
            else
               info.OverallCpu = 0;
         }
         if (info != null)
         {
            if (summary.QuickStats_.HostMemoryUsage != null)
               info.OverallMem = (int)summary.QuickStats_.HostMemoryUsage;
            else
               info.OverallMem = 0;
         }

         // Update GuestMemory column
         if (summary.QuickStats_.GuestMemoryUsage != null && summary.Config != null &&
             summary.Config.MemorySizeMB != null)
            UpdateGuestMemoryUsageSubitem(item,
               (int)ColumnNames.GuestMemory, (int)summary.QuickStats_.GuestMemoryUsage, (int)summary.Config.MemorySizeMB);

         UpdateTextSubitem(item, (int)ColumnNames.GuestOS, guestFName);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.MemorySize, memorySizeMB);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.NumCpu, numCpu);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.NumEthernetCards, numCards);

         // The hostName variable is reused for the uptime text that Helper derives from BootTime.
         // A null BootTime leaves the column empty.
         hostName = "";
         if (summary.Runtime.BootTime != null)
            hostName = Helper.GetUpTime((DateTime)summary.Runtime.BootTime);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.UptimeSeconds, hostName);
         UpdateTextSubitem(item, (int)ColumnNames.GuestIPAddress, guestIp);
         UpdateTextSubitem(item, (int)ColumnNames.ToolsStatus, toolsStatus);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.GuestHostName, guestHostName);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.UUID, uuid);
         UpdateSimpleTextSubitem(item, (int)ColumnNames.Notes, notes);
      }

      /// <summary>
      /// Acts on the first non-null name property. A host with no dictionary entry is skipped,
      /// since no row refers to it yet. For each VM on the host, a live row gets the new name and
      /// is pushed to the cache. A row found only through GetItemID and GetCachedItem is changed in
      /// place.
      /// </summary>
      private void UpdateHostName(Vmomi.Core.PropertyCollector.ObjectContent oc)
      {
         Vmomi.DynamicPropertyArray propSet = oc.PropSet;
         foreach (Vmomi.DynamicProperty dynProp in propSet)
         {
            if (dynProp.Val != null && dynProp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Name)
            {
               if (!mHostDictionary.Contains(oc.Obj))
                  break;
               HostInfo hInfo = mHostDictionary[oc.Obj] as HostInfo;
               hInfo.Name = dynProp.Val as string;
               foreach (Vmomi.VirtualMachine vm in hInfo.VMList)
               {
                  ListViewItem item;
                  if (m_dictionary.Contains(vm))
                  {
                     item = m_dictionary[vm] as ListViewItem;
                     UpdateTextSubitem(item, (int)ColumnNames.Host, hInfo.Name);
                     UpdateCachedItem(item);
                  }
                  else
                  {
                     object id = GetItemID(vm);
                     item = GetCachedItem(id);
                     if (item != null)
                        UpdateTextSubitem(item, (int)ColumnNames.Host, hInfo.Name);
                  }
               }
               break;
            }
         }
      }

      public override ListViewItem AddItem(object tag, object obj)
      {
         // A host object never becomes a row. Its name is recorded, creating the HostInfo if it is
         // new, and the Host column of live rows for its VMs is rewritten. null is returned either
         // way. Unlike UpdateHostName, this path does not touch cached-only rows or call
         // UpdateCachedItem.
         if (tag is Vmomi.HostSystem)
         {
            Vmomi.Core.PropertyCollector.ChangeArray changeSet = obj as Vmomi.Core.PropertyCollector.ChangeArray;

            foreach (Vmomi.Core.PropertyCollector.Change prop in changeSet)
            {
               if (prop.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Name)
               {
                  HostInfo hInfo;
                  if (mHostDictionary.Contains(tag))
                     hInfo = mHostDictionary[tag] as HostInfo;
                  else
                  {
                     hInfo = new HostInfo();
                     mHostDictionary.Add(tag, hInfo);
                  }

                  hInfo.Name = prop.Val as string;
                  foreach (Vmomi.VirtualMachine vm in hInfo.VMList)
                  {
                     ListViewItem item;
                     if (m_dictionary.Contains(vm))
                     {
                        item = m_dictionary[vm] as ListViewItem;
                        UpdateTextSubitem(item, (int)ColumnNames.Host, hInfo.Name);
                     }
                  }
                  break;
               }
            }
            return null;
         }

         // Filtering applies only where the show options exist and a single kind is chosen.
         // Example: with VMs chosen, a summary whose Config.Template is true returns null. A
         // filtered VM is also taken off its host's entry, and the host is dropped once Remove
         // returns 0. A summary without Config is never filtered out.
         if (CanShowVMShowingOptions() && mShowing != Showing.VMsAndTemplates)
         {
            Vmomi.Core.PropertyCollector.ChangeArray changeSet = obj as Vmomi.Core.PropertyCollector.ChangeArray;

            foreach (Vmomi.Core.PropertyCollector.Change prop in changeSet)
            {
               if (prop.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary)
               {
                  Vmomi.Vm.Summary summary = prop.Val as Vmomi.Vm.Summary;
                  if (summary.Config != null && ((mShowing == Showing.VMs && summary.Config.Template == true) ||
                                                 (mShowing == Showing.Templates && summary.Config.Template == false)))
                  {
                     if (summary.Runtime.Host != null && mHostDictionary.Contains(summary.Runtime.Host))
                     {
                        HostInfo hInfo = mHostDictionary[summary.Runtime.Host] as HostInfo;
                        if (hInfo.Remove(tag as Vmomi.VirtualMachine) == 0)
                           mHostDictionary.Remove(summary.Runtime.Host);
                     }
                     return null; // Filtered out
                  }
               }
            }
         }

         return base.AddItem(tag, obj);
      }

      public override bool AddSubItems(ListViewItem item, object obj)
      {
         // Each cell object is created and bound to the property path that feeds it, at the column
         // index given for it.
         AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Name,
            (int)ColumnNames.Name, "");

         AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.PowerState,
            (int)ColumnNames.PowerState, "");

         AddImageSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.OverallStatus,
            (int)ColumnNames.Status, 0);

         AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Name,
            (int)ColumnNames.Host, "");

         // The CPU and memory meters start at -1. ComputeMaxCpuMem later sets their range and
         // level from OverallCpu and OverallMem.
         AddMeterSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.OverallCpuUsage,
            (int)ColumnNames.CPU, -1);

         AddMeterSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.HostMemoryUsage,
            (int)ColumnNames.Memory, -1);

         PropertyPath[] paths = {VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.GuestMemoryUsage,
                                 VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.MemorySizeMB};
         // Bound to both the guest usage path and the memory size path, since its level depends on
         // both.
         MeterObject meter = AddMeterSubItem(item, paths, (int)ColumnNames.GuestMemory, -1);
         meter.TotalRange = 100; // Use 100 since it will always represent a percentage

         paths = new PropertyPath[] {VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Guest.GuestFullName,
                                     VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.GuestFullName};
         AddTextSubItem(item, paths, (int)ColumnNames.GuestOS, "");

         AddNumericSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.MemorySizeMB,
            (int)ColumnNames.MemorySize, "");

         AddNumericSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.NumCpu,
            (int)ColumnNames.NumCpu, "");

         AddNumericSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.NumEthernetCards,
            (int)ColumnNames.NumEthernetCards, "");

         AddSimpleTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Runtime.BootTime,
            (int)ColumnNames.UptimeSeconds, "");

         AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Guest.IpAddress,
            (int)ColumnNames.GuestIPAddress, "");

         AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Guest.ToolsStatus,
            (int)ColumnNames.ToolsStatus, "");

         AddSimpleTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Guest.HostName,
            (int)ColumnNames.GuestHostName, "");

         AddSimpleTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Uuid,
            (int)ColumnNames.UUID, "");

         AddSimpleTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Annotation,
            (int)ColumnNames.Notes, "");

         // The caller must pass the ChangeArray of initial property values. It is applied right
         // after the cells exist, so the row is filled before it is shown.
         VpxDebug.Assert(obj is Vmomi.Core.PropertyCollector.ChangeArray);
         UpdateItem(item, (Vmomi.Core.PropertyCollector.ChangeArray)obj);

         return true;
      }

      /// <summary>
      /// Outside filtering, a removed VM is taken off its host's entry, and the entry is dropped
      /// once Remove returns 0. While Filtering is set, the host bookkeeping is left as it is.
      /// </summary>
      public override void RemoveItem(ListViewItem item, bool updateCache)
      {
         if (!Filtering)
         {
            VMItemInfo iInfo = item.Tag as VMItemInfo;
            if (iInfo != null && iInfo.Tag != null)
            {
               if (iInfo.Summary.Runtime.Host != null && mHostDictionary.Contains(iInfo.Summary.Runtime.Host))
               {
                  HostInfo hInfo = mHostDictionary[iInfo.Summary.Runtime.Host] as HostInfo;
                  Vmomi.VirtualMachine vm = iInfo.Tag as Vmomi.VirtualMachine;
                  if (hInfo.Remove(vm) == 0)
                     mHostDictionary.Remove(iInfo.Summary.Runtime.Host);
               }
            }
         }
         base.RemoveItem(item, updateCache);
      }

      /// <summary>
      /// Navigation happens only when the Suid still resolves and the clicked column's header tag
      /// is the host name path, which is the only link UpdateVmSummary sets.
      /// </summary>
      protected override void OnLinkLabelClicked(LinkObject linkObject)
      {
         VirtualInfrastructure.ManagedObject mo = VIService.Inventory.GetObjectFromSuid(linkObject.LinkLabelText);
         if (mo != null)
         {
            PropertyPath propId =
                ((ColumnHeaderEx)linkObject.Tag).Tag as PropertyPath;
            if (propId == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Name)
               Globals.TheApp.NavigateTo(mo);
         }
      }

      /// <summary>
      /// Matches state names case-sensitively. Both migration states share index 3, and any other
      /// name gets 2.
      /// </summary>
      private int GetVmStateIndex(string state)
      {
         switch (state)
         {
            case "PoweredOn":
               return 0;
            case "Suspended":
               return 1;
            case "_hotmigrating":
            case "_coldmigrating":
               return 3;
            default:
               return 2;
         }
      }

      /// <summary>
      /// grey and any unlisted status both map to 3.
      /// </summary>
      private int GetVmStatusIndex(string status)
      {
         switch (status)
         {
            case "green":
               return 0;
            case "yellow":
               return 1;
            case "red":
               return 2;
            case "grey":
               return 3;
            default:
               return 3;
         }
      }

      /// <summary>
      /// A single-host inventory and cluster or datacenter owners get no show options. The AddItem
      /// filter and the extra menu items are both gated by this, so those owners always list VMs
      /// and templates together.
      /// </summary>
      private bool CanShowVMShowingOptions()
      {
         if (Globals.Vmomi.Service.Inventory.IsSingleHost ||
             ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.Cluster ||
             ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.Datacenter)
            return false;
         return true;
      }

      /// <summary>
      /// Rename is offered only for a single selected row whose clicked column is visible and
      /// editable. The handler goes on the template or the VM rename item according to
      /// IsVirtualMachineTemplate. A null answer attaches neither. The Notes text passed to the
      /// menu comes from the clicked row.
      /// </summary>
      public override void DoContextMenu(ListViewItem item, Point pt)
      {
         ArrayList arrList = GetSelection();
         if (arrList != null)
         {
            var ctxMenus = new InventoryContextMenus(arrList, true);
            bool insertRename = true;
            if (SubitemSelectionIndex == -1 ||
                ColumnHidden(SubitemSelectionIndex) ||
                !CanEdit(SubitemSelectionIndex) ||
                arrList.Count > 1)
            {
               insertRename = false;
            }
            else
            {
               Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)arrList[0];
               bool? isTemplate = VIService.Inventory.IsVirtualMachineTemplate(vm);
               if (isTemplate == true)
                  ctxMenus.TemplateRename.Click += OnRename;
               else if (isTemplate == false)
                  ctxMenus.VmRename.Click += OnRename;
               // Do not enable Rename if we cannot determine it's object type
            }
            ctxMenus.NotesText = item.SubItems[(int)ColumnNames.Notes].Text;
            ctxMenus.ShowVmMenu(pt, insertRename);
         }
      }

      /// <summary>
      /// Whether New VM is enabled depends on the owner type. The cluster test comes first, so a
      /// cluster takes its own check before the broader ComputeResource test. For a compute
      /// resource, the check runs on its host node. For a datastore or network, the create
      /// privilege is checked on the parent inventory object. Any other owner disables it.
      /// </summary>
      public override void DoDefaultContextMenu(Point pt)
      {
         ContextMenuEx cMenu = new ContextMenuEx();
         EventHandler onClick = new EventHandler(MenuOnClick);
         MenuItemEx mi = new MenuItemEx(Resource.GetString("vpxClient.VMList.NewVM"), onClick, (int)ContextMenuOptions.NewVM); // new virtual machine
         if (m_managedObject is Vmomi.ClusterComputeResource)
         {
            mi.Enabled = Helper.ShowNewVmCommandInCluster(m_managedObject);
         }
         else if (m_managedObject is Vmomi.HostSystem || m_managedObject is Vmomi.ComputeResource)
         {
            VmomiSupport.InventoryTreeNode hostNode = VIService.Inventory.GetNode(m_managedObject);
            if (m_managedObject is Vmomi.ComputeResource)
               hostNode = ((VmomiSupport.ComputeResourceNode)hostNode).HostSystemNode;

            mi.Enabled = Helper.ShowNewVmCommandInHost((VmomiSupport.HostSystemNode)hostNode);
         }
         else if (m_managedObject is Vmomi.ResourcePool)
         {
            mi.Enabled = Helper.ShowNewVmCommandInResPool(m_managedObject);
         }
         else if (m_managedObject is Vmomi.Datacenter)
         {
            mi.Enabled = Helper.ShowNewVmCommandInDatacenter(m_managedObject);
         }
         else if (m_managedObject is Vmomi.Folder)
         {
            mi.Enabled = Helper.CheckPrivilegeOnEntity(
               (Vmomi.ManagedEntity)m_managedObject, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
         }
         else if (m_managedObject is Vmomi.Datastore || m_managedObject is Vmomi.Network)
         {
            VirtualInfrastructure.ManagedObject parent =
               Globals.Vmomi.Service.Inventory.GetNode(m_managedObject).ParentNode.ManagedObject;
            mi.Enabled = Helper.CheckPrivilegeOnEntity(
               (Vmomi.ManagedEntity)parent, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
         }
         else
         {
            mi.Enabled = false;
         }

         // MenuOnClick dispatches on item.Index against the same enum values passed here as the
         // third constructor argument, so the items and their values must stay in step.
         cMenu.MenuItems.Add(mi);        
         if (CanShowVMShowingOptions())
         {
            cMenu.AddSeparator();
            mi = new MenuItemEx(Resource.GetString("vpxClient.Inventory.ShowVirtualMachines"), onClick,
               (int)VMListContextMenuOptions.ShowVMs);
            // The check marks show the current mShowing. The menu is built again on each open, so
            // they always reflect the latest choice.
            mi.Checked = mShowing == Showing.VMs ? true : false;
            cMenu.MenuItems.Add(mi);

            mi = new MenuItemEx(Resource.GetString("vpxClient.Inventory.ShowTemplates"), onClick,
               (int)VMListContextMenuOptions.ShowTemplates);
            mi.Checked = mShowing == Showing.Templates ? true : false;
            cMenu.MenuItems.Add(mi);

            mi = new MenuItemEx(Resource.GetString("vpxClient.Inventory.ShowVMsAndTemplates"), onClick,
               (int)VMListContextMenuOptions.ShowVMsAndTemplates);
            mi.Checked = mShowing == Showing.VMsAndTemplates ? true : false;
            cMenu.MenuItems.Add(mi);

            foreach (MenuItemEx item in cMenu.MenuItems)
               item.PostInit();
         }
         else
            mi.PostInit();
         // The base's default entries are added after PostInit has run on this class's items.
         cMenu.AddSeparator();
         AddDefaultContextMenu(cMenu);

         cMenu.Show(this, pt);
      }

      /// <summary>
      /// Clears the check on every item of the parent menu, including the base's default entries,
      /// and then acts on the clicked item. Choosing a show option saves it and rebuilds the list
      /// through SetShowing.
      /// </summary>
      public void MenuOnClick(object sender, EventArgs e)
      {
         MenuItemEx item = (MenuItemEx)sender;

         if (CanShowVMShowingOptions())
         {
            ContextMenuEx parenti = item.Parent as ContextMenuEx;
            foreach (MenuItemEx i in parenti.MenuItems)
            {
               i.Checked = false;
            }
         }

         switch (item.Index)
         {
            case (int)ContextMenuOptions.NewVM:
               Helper.DoNewVM(m_managedObject);
               break;
            case (int)VMListContextMenuOptions.ShowVMs:
               SetShowing(VMList.Showing.VMs);
               break;
            case (int)VMListContextMenuOptions.ShowTemplates:
               SetShowing(VMList.Showing.Templates);
               break;
            case (int)VMListContextMenuOptions.ShowVMsAndTemplates:
               SetShowing(VMList.Showing.VMsAndTemplates);
               break;
         }
      }

      /// <summary>
      /// The drag payload is the Suid of each selected VM joined by single spaces, e.g. two rows
      /// give "suidA suidB". The receiver may copy or move. Each row's Tag must be an ItemInfo
      /// holding a VirtualMachine.
      /// </summary>
      public override void DoItemDrag(object sender, ItemDragEventArgs e)
      {
         string dragData = "";

         for (int i = 0; i < SelectedIndices.Count; i++)
         {
            ListViewItem item = Items[SelectedIndices[i]];
            if (dragData != "")
               dragData = dragData + " ";

            ItemInfo iInfo = item.Tag as ItemInfo;
            dragData = dragData + ((Vmomi.VirtualMachine)iInfo.Tag).Suid;

         }
         DoDragDrop(dragData, DragDropEffects.Copy | DragDropEffects.Move);
      }

      /// <summary>
      /// Only the name and annotation columns can be edited, and only when the helper allows
      /// renaming the row's entity. tag must be a PropertyPath, or the cast throws.
      /// </summary>
      private bool CanRename(ListViewItem item, object tag)
      {
         PropertyPath tempTag = (PropertyPath)tag;
         if ((tempTag == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Name ||
              tempTag == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Annotation) &&
             Helper.HasRenameEnabled(base.GetItemTag(item) as Vmomi.ManagedEntity))
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Trims first, so "vm1 " collides with an existing "vm1". A duplicate shows the localized
      /// message, and the base's answer is returned unchanged.
      /// </summary>
      public override bool DuplicateText(string name, int index)
      {
         name = name.Trim();
         bool dupExists = base.DuplicateText(name, index);
         if (dupExists)
         {
            DoDisplayMessage(Resource.GetString("vpxClient.DuplicateName"));
         }
         return dupExists;
      }

      /// <summary>
      /// Custom columns follow the base rules. Built-in columns follow CanRename.
      /// </summary>
      public override bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag)
      {
         if (CustomColumn(m_textBoxIndex))
            return base.OnBeginEdit(item, subItem, tag);

         return CanRename(item, tag);
      }

      /// <summary>
      /// Always returns true, and a rejected edit is signalled with EscapeEdit instead. An empty
      /// name is refused, but an empty annotation is sent and clears the notes. Rename or
      /// annotation errors are shown and the edit is escaped. Any other column is accepted without
      /// a server call.
      /// </summary>
      public override bool OnEndEdit(ListViewItem item, string text, object tag)
      {
         if (CustomColumn(m_textBoxIndex))
            return base.OnEndEdit(item, text, tag);

         PropertyPath propPathInfo = (PropertyPath)tag;

         bool ret = true;

         // Need to trim for spaces
         text = text.Trim();
         if (text == "" &&
            (propPathInfo == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Name))
         {
            DoDisplayMessage(Resource.GetString("vpxClient.NameMustBeSpecified"));
            EscapeEdit = true;
            return ret;
         }

         try
         {
            Vmomi.VirtualMachine vm = (Vmomi.VirtualMachine)((ItemInfo)item.Tag).Tag;
            if (propPathInfo == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Name)
            {
               vm.Rename(text);
            }
            else if (propPathInfo == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.Config.Annotation)
            {
               VmCmd.EditAnnotation(vm, text);
            }
         }
         catch (Exception e)
         {
            DoDisplayMessage(e.Message);
            EscapeEdit = true;
         }
         return ret;
      }

      /// <summary>
      /// Opens the editor on the first selected row at the clicked column. DoContextMenu attaches
      /// this handler only after checking for a single editable selection.
      /// </summary>
      private void OnRename(object sender, EventArgs e)
      {
         int index = SelectedIndices[0];
         CreateTextBox(Items[index], SubitemSelectionIndex);
      }

      /// <summary>
      /// The selection is published to the application before the base handles focus loss.
      /// </summary>
      protected override void OnLostFocus(EventArgs e)
      {
         Globals.TheApp.CurrSelectionObject = GetSelection();
         base.OnLostFocus(e);
      }

      /// <summary>
      /// Reads back the icon index set through UpdateStateSubitem and casts it, so
      /// VMPowerStateImageIndex values must match the numbers GetVmStateIndex returns.
      /// </summary>
      private VMPowerStateImageIndex GetPowerStateImageIndex(ListViewItem.ListViewSubItem subItem)
      {
         TextObject powerStatus = GetObject(subItem) as TextObject;
         return (VMPowerStateImageIndex)powerStatus.ImageIndex;
      }

      /// <summary>
      /// Only selected VMs whose Power icon is not PoweredOn are removed, and powered-on ones are
      /// skipped without a message. Each selected object must be a VirtualMachine with a row in
      /// m_dictionary. true means at least one removal was requested.
      /// </summary>
      public override bool DoDelete()
      {
         ArrayList fullList = GetSelection();
         if (fullList != null && fullList.Count > 0)
         {
            var offVMList = new ArrayList();
            foreach (Vmomi.VirtualMachine vm in fullList)
            {
               ListViewItem item = m_dictionary[vm] as ListViewItem;
               if (GetPowerStateImageIndex(item.SubItems[(int)ColumnNames.PowerState]) != VMPowerStateImageIndex.PoweredOn)
                  offVMList.Add(vm);
            }
            if (offVMList.Count > 0)
            {
               VmCmd.RemoveMulti(offVMList, false);
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Built-in columns are editable only while the Power icon shows on, off or suspended. Any
      /// other icon, such as migrating, refuses. Errors are shown and return false.
      /// </summary>
      public override bool CanEdit(ListViewItem item, int index)
      {
         try
         {
            if (CustomColumn(index))
               return base.CanEdit(item, index);

            switch (GetPowerStateImageIndex(item.SubItems[(int)ColumnNames.PowerState]))
            {
               case VMPowerStateImageIndex.PoweredOn:
               case VMPowerStateImageIndex.PoweredOff:
               case VMPowerStateImageIndex.Suspended:
                  return true;
               default:
                  break;
            }
            return false;
         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
            return false;
         }
      }

      /// <summary>
      /// A VMItemInfo is needed because the rest of this class stores Summary, OverallCpu and
      /// OverallMem on the row's Tag. ID uses the same GetItemID that UpdateHostName uses for cache
      /// lookups.
      /// </summary>
      public override ItemInfo CreateItemInfo(object tag)
      {
         return new VMItemInfo { Tag = tag, ID = GetItemID(tag) };
      }

      /// <summary>
      /// Raises the ref values to the largest OverallCpu and OverallMem over all rows. Callers seed
      /// them with -1.
      /// </summary>
      private void GetMax(ref int maxCpu, ref int maxMem)
      {
         for (int i = 0; i < Items.Count; i++)
         {
            ListViewItem item = Items[i];
            if (maxCpu < ((VMItemInfo)item.Tag).OverallCpu)
               maxCpu = ((VMItemInfo)item.Tag).OverallCpu;
            if (maxMem < ((VMItemInfo)item.Tag).OverallMem)
               maxMem = ((VMItemInfo)item.Tag).OverallMem;
         }
      }

      /// <summary>
      /// Scales each CPU and memory meter against the busiest VM. Example: CPU values 500, 2000 and
      /// 0 give a maximum of 2000, so the first row has range 2000 and level 500. The zero row
      /// keeps its previous range but gets level 0. A meter is invalidated only when its level
      /// changes, not when only its range does.
      /// </summary>
      private void ComputeMaxCpuMem()
      {
         if (Items.Count == 0)
            return;

         int maxCpu = -1;
         int maxMem = -1;
         GetMax(ref maxCpu, ref maxMem);
         for (int i = 0; i < Items.Count; i++)
         {
            ListViewItem item = Items[i];
            MeterObject meterObj = GetObject(item.SubItems[(int)ColumnNames.CPU]) as MeterObject;
            if (maxCpu > 0 && ((VMItemInfo)item.Tag).OverallCpu > 0)
            {
               meterObj.TotalRange = maxCpu;
            }
            int level = ((VMItemInfo)item.Tag).OverallCpu;
            if (meterObj.Level != level)
            {
               meterObj.Level = level;
               meterObj.Invalidate();
            }

            meterObj = GetObject(item.SubItems[(int)ColumnNames.Memory]) as MeterObject;
            if (maxMem > 0 && ((VMItemInfo)item.Tag).OverallMem > 0)
            {
               meterObj.TotalRange = maxMem;
            }
            level = ((VMItemInfo)item.Tag).OverallMem;
            if (meterObj.Level != level)
            {
               meterObj.Level = level;
               meterObj.Invalidate();
            }
         }
      }

      /// <summary>
      /// Runs once after the first fill. It registers each VM with the entry for its host and
      /// writes that host's name, which may still be null. VMs whose host has no entry yet are
      /// skipped.
      /// </summary>
      private void PopulateHostNameColumn()
      {
         for (int i = 0; i < Items.Count; i++)
         {
            ListViewItem item = Items[i];
            VMItemInfo iInfo = item.Tag as VMItemInfo;
            if (iInfo != null && iInfo.Tag != null)
            {
               if (iInfo.Summary.Runtime.Host != null && mHostDictionary.Contains(iInfo.Summary.Runtime.Host))
               {
                  HostInfo hInfo = mHostDictionary[iInfo.Summary.Runtime.Host] as HostInfo;
                  Vmomi.VirtualMachine vm = iInfo.Tag as Vmomi.VirtualMachine;
                  hInfo.Add(vm);
                  UpdateTextSubitem(item, (int)ColumnNames.Host, hInfo.Name);
               }
            }
         }
      }

      /// <summary>
      /// The first call stops the profiler started in AddItems and traces the time. While
      /// populating, the timer restarts around the base update. The poller is created once rows
      /// exist. The meters are rescaled on each update. The final block runs once per fill, because
      /// it clears PopulatingList.
      /// </summary>
      protected override void OnUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         if (mProfiler.ProfilerOn)
         {
            TimeSpan time = mProfiler.StopTiming();

            Log.Trace(time.ToString(), "Log-VMS", VirtualInfrastructure.Utils.Log.TraceType.Benchmarking);
         }

         if (PopulatingList)
            mProfiler.StartTiming();

         base.OnUpdate(fUpdates);

         if (mQuickstatPoll == null)
            // Create quickstat poll after properties
         {
            CreateQuickStatsFilter();
         }

         ComputeMaxCpuMem();

         if (PopulatingList)
         {
            TimeSpan time = mProfiler.StopTiming();

            Log.Trace(time.ToString(), "Log-VML", VirtualInfrastructure.Utils.Log.TraceType.Benchmarking);
            PopulateHostNameColumn();
            InitInViewItemsIndices();
            PopulatingList = false;
         }
      }

      /// <summary>
      /// The poller is destroyed only on the disposing path, before the base releases the control.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (mQuickstatPoll != null))
         {
            mQuickstatPoll.Destroy();
            mQuickstatPoll = null;
         }

         base.Dispose(disposing);
      }
   }
}
