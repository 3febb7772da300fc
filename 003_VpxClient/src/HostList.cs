/*
 * Shows the host systems that belong to the selected inventory object, fills the list with
 * property-collector queries, and keeps it current from updates. When the selected object changes,
 * SetManagedObject shuts down the quick-stats poller and any per-host filters before the base
 * class reloads the list through TraversalSpecs and PropertySpecs. For folders, datacenters,
 * compute resources and networks, the traversal walks down to the hosts and requests each host's
 * summary. For a datastore, the list requests the datastore's host mounts instead. It then creates
 * one summary filter per mounted host, tracks it in mHostMountHashtable, and routes its changes to
 * OnHostUpdate. The latest summary is cached on each item's HostItemInfo and drawn by
 * UpdateItemInfoUsingData, while a 60-second poller refreshes the CPU and memory meters.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.Localization;
using static VpxClient.Common.UiCommands;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;
using UpdatesManager = VmomiSupport.UpdatesManager;
using VpxClientCommon;
using VpxClientCommon.Util;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

namespace VpxClient
{
    /// <summary>
    /// Summary description for HostList.
    /// </summary>
    public class HostList : ListViewData
    {
      /// <summary>
      /// Subitem positions for each column. AddSubItems creates the subitems in this order, and
      /// every update looks them up by these values, so the two must stay in step.
      /// </summary>
      private enum HostListColumnIndex
      {
         COL_DESCRIPTION = 0,
         COL_STATE = 1,
         COL_STATUS = 2,
         COL_HW_HEALTH_STATUS = 3,
         COL_CPU_USAGE = 4,
         COL_MEM_USAGE = 5,
         COL_MEM_SIZE = 6,
         COL_CPU_COUNT = 7,
         COL_NIC_COUNT = 8,
         COL_UP_TIME = 9
      };

      /// <summary>
      /// Passed to the PropertyPoller in CreateQuickStatsFilter, so CPU and memory usage refresh
      /// every 60 seconds.
      /// </summary>
      const int QUICKSTAT_POLL_INTERVAL = 60000;    // milliseconds
      /// <summary>
      /// Used only when the list shows a datastore. It is keyed by host managed object
      /// (HostMount.Key) and holds a HostInfo per host. It stays null until TraversalSpecs first
      /// runs for a datastore, so RemoveHostFilters checks for null.
      /// </summary>
      private Hashtable mHostMountHashtable;
      /// <summary>
      /// Derived from the control's font and applied to hosts whose datastore mount is not
      /// accessible.
      /// </summary>
      private Font mItalicFont;
      /// <summary>
      /// Keeps the poller's callback delegate referenced for as long as the poller that was given
      /// it exists.
      /// </summary>
      private PropertyPoller.UpdateHandler mPollHandler;
      /// <summary>
      /// Null whenever no poll is running. SetManagedObject, PropertySpecs and Dispose destroy it,
      /// and OnUpdate creates it again.
      /// </summary>
      private PropertyPoller mQuickstatPoll;

      /// <summary>
      /// In datastore mode, pairs a host's summary filter with that host's mount info from the
      /// datastore, so accessibility can be shown next to the summary.
      /// </summary>
      private class HostInfo
      {
         private Vmomi.Core.PropertyCollector.Filter mFilter;
         private Vmomi.Host.MountInfo mMountInfo;

         public Vmomi.Core.PropertyCollector.Filter Filter
         {
            get {     return mFilter;     }
            set {     mFilter = value;    }
         }
         public Vmomi.Host.MountInfo MountInfo
         {
            get {     return mMountInfo;     }
            set {     mMountInfo = value;    }
         }
      }

      /// <summary>
      /// Lists only HostSystem objects. Custom columns are turned off when the inventory is a
      /// single host.
      /// </summary>
      public HostList():base()
      {
        CanHaveCustomColumns = Globals.Vmomi.Service.Inventory.IsSingleHost ? false : true;
        ListedTypes = new Type[] {typeof(Vmomi.HostSystem)};
        mItalicFont  = new Font(Font, FontStyle.Italic);
      }

      public PropertyPoller QuickstatPoller
      {
         get {  return mQuickstatPoll;  }
      }

      /// <summary>
      /// Saves the column layout under the "UI" / "HostHeaderColumnsProp" preference. GetHeaderProp
      /// must read the same names or the layout will not be restored.
      /// </summary>
      public override void SaveHeaderProp()
      {
         SaveHeaderProp(Helper.VpxClientKey.Preferences , "UI", "HostHeaderColumnsProp");
      }

      public override void GetHeaderProp()
      {
         GetHeaderProp(Helper.VpxClientKey.Preferences , "UI", "HostHeaderColumnsProp");
      }

      /// <summary>
      /// Builds the host context menu from the whole current selection, not just the clicked item.
      /// A null selection shows no menu.
      /// </summary>
      public override void DoContextMenu(ListViewItem item, Point pt)
      {
         ArrayList list = GetSelection();
         if(list != null)
         {
            InventoryContextMenus menu = new InventoryContextMenus(list, true);
            menu.ShowHostMenu(pt);
         }
      }

      /// <summary>
      /// Returns early when the same object is selected again, so the running poller and filters
      /// are left alone.
      /// </summary>
      public override void SetManagedObject(ManagedObject mo)
      {
         if(mo == this.m_managedObject)
            return;

         // The poller and the per-host filters belong to the old object. They are torn down first
         // so they stop feeding values into the list that is rebuilt for the new object.
         if(mQuickstatPoll != null)
         {
            mQuickstatPoll.Destroy();
            mQuickstatPoll = null;
         }

         RemoveHostFilters();

         base.SetManagedObject(mo);
         GetProp();
      }

      /// <summary>
      /// Unregisters each stored filter and clears it on its HostInfo. The table entries themselves
      /// stay in place. A null table is a no-op.
      /// </summary>
      private void RemoveHostFilters()
      {
         if(mHostMountHashtable == null)
            return;

         foreach(HostInfo hInfo in mHostMountHashtable.Values)
         {
            if(hInfo != null && hInfo.Filter != null)
            {
               Globals.Vmomi.Service.UpdatesManager.Remove(hInfo.Filter);
               hInfo.Filter = null;
            }
         }
      }

      /// <summary>
      /// Builds a default menu with a single "Add Host" item at index 0, which MenuOnClick
      /// dispatches on. The privilege that enables the item depends on the type of the shown
      /// object. Types not matched below leave Enabled at its default.
      /// </summary>
      public override void DoDefaultContextMenu(Point pt)
      {
         ContextMenuEx defaultCtxMenu = new ContextMenuEx();

         EventHandler evAddHost = new EventHandler(MenuOnClick);

         MenuItemEx menuAddHost = new MenuItemEx(Resource.GetString("vpxClient.HostList.AddHost"), evAddHost, 0);

         if(this.m_managedObject is Vmomi.Folder || this.m_managedObject is Vmomi.Datacenter)
         {
            menuAddHost.Enabled = Helper.CheckPrivilegeOnEntity((Vmomi.ManagedEntity) this.m_managedObject,
                                                                VmomiSupport.PrivilegeIds.Host.Inventory.AddStandaloneHost);
         }
         else if(this.m_managedObject is Vmomi.ClusterComputeResource)
         {
            menuAddHost.Enabled = Helper.CheckPrivilegeOnEntity((Vmomi.ManagedEntity) this.m_managedObject,
                                                                VmomiSupport.PrivilegeIds.Host.Inventory.AddHostToCluster);
         }
         else if(this.m_managedObject is Vmomi.Datastore || this.m_managedObject is Vmomi.Network)
         {
            // A datastore or network has no add-host privilege of its own, so the check runs
            // against its parent node in the inventory tree.
            VirtualInfrastructure.ManagedObject parentEntity = Globals.Vmomi.Service.Inventory.GetNode(this.m_managedObject).ParentNode.ManagedObject;
            menuAddHost.Enabled = Helper.CheckPrivilegeOnEntity((Vmomi.ManagedEntity)
               parentEntity, VmomiSupport.PrivilegeIds.Host.Inventory.AddStandaloneHost);
         }
         defaultCtxMenu.MenuItems.Add(menuAddHost);
         menuAddHost.PostInit();

         // The list's standard default entries follow the separator.
         defaultCtxMenu.AddSeparator();
         AddDefaultContextMenu(defaultCtxMenu);

         defaultCtxMenu.Show(this, pt);
      }

      /// <summary>
      /// Only index 0 ("Add Host") is handled, and it goes to the add-host command that fits the
      /// shown object's type.
      /// </summary>
      public void MenuOnClick(object sender, System.EventArgs e)
      {
         MenuItemEx menuItem = (MenuItemEx) sender;
         int MenuIndex = menuItem.Index;

         switch(MenuIndex)
         {
            case 0:
               if(this.m_managedObject is Vmomi.Folder)
               {
                  Folder.AddHost((Vmomi.Folder) this.m_managedObject);
               }
               else if(this.m_managedObject is Vmomi.ClusterComputeResource)
               {
                  VpxClient.Common.UiCommands.Cluster.AddHost((Vmomi.ClusterComputeResource) this.m_managedObject, null);
               }
               else if(this.m_managedObject is Vmomi.Datacenter)
               {
                  Datacenter.AddHost((Vmomi.Datacenter) this.m_managedObject);
               }
               else if(this.m_managedObject is Vmomi.Datastore || this.m_managedObject is Vmomi.Network)
               {
                  // The parent node of a datastore or network must be a Datacenter here, because
                  // the cast throws for any other type.
                  Vmomi.Datacenter dc = (Vmomi.Datacenter)
                     Globals.Vmomi.Service.Inventory.GetNode(this.m_managedObject).ParentNode.ManagedObject;
                  Datacenter.AddHost(dc);
               }
               break;
         }
      }

      /// <summary>
      /// Builds the property-collector path from the shown object down to its hosts. Each branch
      /// leaves the traversal spec ending on host references that ListedTypes then narrows to
      /// HostSystem.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.SelectionSpecArray selectSpecs = new Vmomi.Core.PropertyCollector.SelectionSpecArray();
            Vmomi.Core.PropertyCollector.TraversalSpec traversalSpec = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            Vmomi.Core.PropertyCollector.SelectionSpec selSpec = Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
            Vmomi.Core.PropertyCollector.TraversalSpec fNode = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            ManagedObject mo = this.ManagedObject;
            Type type = mo.GetType();
            traversalSpec.Type = type;

            // Special case datastore. list shows hosts attached to this datastore
            if(type == typeof(Vmomi.Datastore))
            {
               // Datastore hosts come from the Datastore.host property, not from a traversal, so
               // an empty spec is returned. Existing host filters are dropped and a fresh table is
               // started each time this getter runs.
               RemoveHostFilters();
               mHostMountHashtable = new Hashtable();
               return selectSpecs;
            }
            else if(type == typeof(Vmomi.Folder))
            {
               traversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity;
               // selSpec carries the same name as traversalSpec, so appending it makes the
               // collector apply the same traversal again to every child folder. This recursion
               // covers nested folders of any depth.
               traversalSpec.Name = "subfolders";
               selSpec.Name = traversalSpec.Name;
               traversalSpec.SelectSet.Append(selSpec);

               // Datacenters found among the children are entered through their hostFolder, and
               // the "subfolders" traversal continues from there.
               fNode.Type = typeof(Vmomi.Datacenter);
               fNode.Path = VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.HostFolder;
               fNode.SelectSet.Append(selSpec);

               traversalSpec.SelectSet.Append(fNode);

               // Compute resources found while walking folders are expanded to their hosts.
               Vmomi.Core.PropertyCollector.TraversalSpec hostRps = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               hostRps.Type = typeof(Vmomi.ComputeResource);
               hostRps.Path = VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.Host;
               traversalSpec.SelectSet.Append(hostRps);
            }
            else if(typeof(Vmomi.ComputeResource).IsAssignableFrom(type))
            {
               // Covers ClusterComputeResource and any other ComputeResource subtype through
               // IsAssignableFrom.
               traversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.Host;
            }
            else if(type == typeof(Vmomi.Network))
            {
               traversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Network.PropertyPath.Host;
            }
            else if(type == typeof(Vmomi.Datacenter))
            {
               // The path goes from the datacenter to its host folder, then recurses through child
               // folders under the name "folder-kids" and expands compute resources to their
               // hosts.
               traversalSpec.Path = VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.HostFolder;
               fNode.Type = typeof(Vmomi.Folder);
               fNode.Path = VmomiSupport.MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity;
               fNode.Name = "folder-kids";
               selSpec.Name = fNode.Name;
               fNode.SelectSet.Append(selSpec);
               traversalSpec.SelectSet.Append(fNode);
               Vmomi.Core.PropertyCollector.TraversalSpec hostRps = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               hostRps.Type = typeof(Vmomi.ComputeResource);
               hostRps.Path = VmomiSupport.MetaTypes.Vmomi.ComputeResource.PropertyPath.Host;
               fNode.SelectSet.Append(hostRps);
            }
            // For a type that matches no branch, the spec is still appended with only its Type
            // set.
            selectSpecs.Append(traversalSpec);
            return selectSpecs;
         }
      }

      /// <summary>
      /// A datastore asks only for its host mounts, with partial updates so that single mount
      /// changes arrive as add, remove or assign. Every other object asks for the whole host
      /// summary without partial updates. This getter also changes RequestsPartialUpdates, which
      /// CreateHostFilter later reads.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.PropertySpecArray propSpecs;
            if(this.ManagedObject is Vmomi.Datastore)
            {
               propSpecs = PropertyCollectorOps.ToPropSpecs(VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Host);
               RequestsPartialUpdates = true;
            }
            else
            {
               propSpecs = PropertyCollectorOps.ToPropSpecs(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary);
               RequestsPartialUpdates = false;
            }

            // If we are switching dsiplay mode from datastore host list to host list, stop
            // quickstats poll. poll will get reinited in OnUpdate
            if(mQuickstatPoll != null)
            {
                mQuickstatPoll.Destroy();
                mQuickstatPoll = null;
            }

            return propSpecs;
         }
      }

      /// <summary>
      /// Handles the result of a contents retrieval. Errors are only logged. Because the finally
      /// block still runs, ModifyingList is reset even on early returns.
      /// </summary>
      protected override void OnRetrieveContents(MethodInvocation method)
      {
         try
         {
            if(Loading)
            {
               Loading = false;
            }

            if(method.Error != null)
            {
               Log.Trace(method.Error.Message);
               return;
            }

            Vmomi.Core.PropertyCollector.ObjectContentArray objects = method.ReturnValue as Vmomi.Core.PropertyCollector.ObjectContentArray;

            if(objects == null)
               return;

            foreach(Vmomi.Core.PropertyCollector.ObjectContent objectItem in objects)
            {
               System.Windows.Forms.ListViewItem item;

               // An object can be a live item in m_dictionary or only a cached one looked up by
               // Suid. Objects that are in neither place are skipped.
               if(m_dictionary.Contains(objectItem.Obj))
               {
                  item = m_dictionary[objectItem.Obj] as System.Windows.Forms.ListViewItem;
               }
               else
               {
                  item = GetCachedItem(objectItem.Obj.Suid);
                  if (item == null)
                  {
                      continue;
                  }
               }

               // The CPU meter needs usage, core count and MHz, and PropSet can hold them in any
               // order. Each branch redraws only once the other two are non-zero. For example,
               // usage 2000, 4 cores and 2500 MHz give 2000*100/(4*2500) = 20%.
               int cpuUsage = 0; int cpuHz = 0;
               long memSize = 0; int memUsage = 0;
               short numCpuCores = 0;

               foreach(Vmomi.DynamicProperty dp in objectItem.PropSet)
               {
                  if(dp.Val == null)
                     continue;

                  if(dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallCpuUsage)
                  {
                     cpuUsage = (int) dp.Val;
                     if (numCpuCores != 0  && cpuHz != 0)
                     {
                        UpdateCpuUsageSubitem(item, (int)HostListColumnIndex.COL_CPU_USAGE, cpuUsage, numCpuCores, cpuHz);
                     }
                  }
                  else if(dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.NumCpuCores)
                  {
                     numCpuCores = (short) dp.Val;
                     if (cpuUsage != 0  && cpuHz != 0)
                     {
                        UpdateCpuUsageSubitem(item, (int)HostListColumnIndex.COL_CPU_USAGE, cpuUsage, numCpuCores, cpuHz);
                     }
                  }
                  else if(dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.CpuMhz)
                  {
                     cpuHz = (int) dp.Val;
                     if (cpuUsage != 0 && numCpuCores != 0)
                     {
                        UpdateCpuUsageSubitem(item, (int)HostListColumnIndex.COL_CPU_USAGE, cpuUsage, numCpuCores, cpuHz);
                     }
                  }
                  else if(dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallMemoryUsage)
                  {
                     // Memory usage and memory size arrive separately, so the meter is redrawn
                     // whichever of the two comes last.
                     memUsage = (int) dp.Val;
                     if (memSize != 0)
                     {
                        UpdateMemoryUsageSubitem(item, (int)HostListColumnIndex.COL_MEM_USAGE, memUsage, memSize);
                     }
                  }
                  else if (dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.MemorySize)
                  {
                      memSize = (long)dp.Val;
                      if (memUsage != 0)
                      {
                          UpdateMemoryUsageSubitem(item, (int)HostListColumnIndex.COL_MEM_USAGE, memUsage, memSize);
                      }
                  }
                  else if(dp.Name.Top == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary)
                  {
                     HostItemInfo hostItemInfo = item.Tag as HostItemInfo;
                     if(hostItemInfo != null && hostItemInfo.Tag != null)
                     {
                        VpxDebug.Assert(hostItemInfo.Summary != null);
                        PropertyPath propPath = dp.Name.NestedProperty;
                        PropertyCollectorOps.ApplyChangeToDataObject(propPath, dp.Val, hostItemInfo.Summary);
                        UpdateItemInfoUsingData(item, hostItemInfo.Summary);
                     }
                  }
               }

               // Items found only in the cache were updated in place. Only items held in
               // m_dictionary are pushed back with UpdateCachedItem.
               if(m_dictionary.Contains(objectItem.Obj))
               {
                  UpdateCachedItem(item);
               }
            }
            base.OnRetrieveContents(method);
         }
         catch(Exception e)
         {
            Log.Trace(e.Message);
         }
         finally
         {
            ModifyingList = false;           
         }
      }

      /// <summary>
      /// When a ViewManager exists and the object is a ManagedEntity, the list uses a
      /// container-view filter with partial updates and in-view highlighting. Otherwise it falls
      /// back to the base retrieval.
      /// </summary>
      public override void AddItems(ManagedObject mo)
      {
         try
         {
            if(VIService.ServiceInstanceContent.ViewManager != null && mo is Vmomi.ManagedEntity)
            {
               InitRetrieveContents();
               this.RequestsPartialUpdates = true;
               EnableShowInView = true;
               EnableShowInViewColor = true;
               this.CreateContainerViewFilter();
            }
            else
            {
               // A datastore lists HostMount data objects, not managed objects, so the base class
               // is told to expect a data-object array.
               this.ListsDataObjectArray = mo is Vmomi.Datastore ? true : false;

               VmomiSupport.InventoryTreeNode node = VIService.Inventory.GetNode(mo);
               // Loading is set only when the inventory shows host children. This way an empty
               // container is not shown as loading.
               if(Helper.InventoryHasChildOfType(node, typeof(Vmomi.HostSystem)))
               {
                  Loading = true;
               }
               base.AddItems(mo);   
            }
         }
         catch(Exception e)
         {
            // Clears Loading after a failure so the list does not stay in its loading state, then
            // reports the error.
            if(Loading)
            {
               Loading = false;
            }
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Computes percent = usage*100/(cores*MHz) with integer division, so the result truncates.
      /// For example, 1999*100/(2*1000) = 99. If any input is zero the level is 0, and the meter is
      /// redrawn only when the level actually changes.
      /// </summary>
      private void UpdateCpuUsageSubitem(ListViewItem item, int subitemIndex, int cpuUsage, int numCpuCores, int cpuMhz)
      {
         MeterObject meter = GetObject(item.SubItems[subitemIndex]) as MeterObject;
         int level = 0;

         if (cpuUsage != 0 && numCpuCores != 0 && cpuMhz != 0)
         {
            level = (cpuUsage * 100)/(numCpuCores * cpuMhz);
         }

         if(meter.Level != level)
         {
            meter.Level = level;
            meter.Invalidate();
         }
      }

      private void UpdateMemoryUsageSubitem(ListViewItem item, int subitemIndex, int memoryUsage, long memorySize)
      {
         MeterObject meter = GetObject(item.SubItems[subitemIndex]) as MeterObject;
         int level = 0;

         if( memoryUsage != 0 &&  memorySize != 0)
         {
            // memorySize is in bytes and is divided down to MB, while usage is already in MB.
            // Because the divisor is long, the arithmetic runs in long. For example, 4096 MB used
            // of 17179869184 bytes (16384 MB) gives 25.
            level = Convert.ToInt32((memoryUsage * 100) / (memorySize / 1048576));
         }

         if(meter.Level != level)
         {
            meter.Level = level;
            meter.Invalidate();
         }

      }

      /// <summary>
      /// A change to the whole summary replaces the cached copy. A change to a nested summary path
      /// is applied to the existing copy, except for customValue paths, and only when a copy
      /// already exists. The row is redrawn only after one of these, and the base class then
      /// handles the change as well.
      /// </summary>
      protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.Change change)
      {
         if (item == null)
            return;
         HostItemInfo hostItemInfo = item.Tag as HostItemInfo;
         if(hostItemInfo != null && hostItemInfo.Tag != null)
         {
            bool summaryChanged = false;
            if (change.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary)
            {
               hostItemInfo.Summary = change.Val as Vmomi.Host.Summary;
               summaryChanged = true;
            }
            else if (change.Name.Top == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary && change.Name.Super != VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.CustomValue && hostItemInfo.Summary != null)
            {
               PropertyPath propPath = change.Name.NestedProperty;
               PropertyCollectorOps.ApplyChangeToDataObject(propPath, change.Val, hostItemInfo.Summary);
               summaryChanged = true;
            }
            if(hostItemInfo.Summary != null && summaryChanged)
            {
               UpdateItemInfoUsingData(item, hostItemInfo.Summary);
            }
         }
         base.UpdateItem(item, change);
      }

      /// <summary>
      /// Only the first numeric sensor of type "system" sets the hardware-health column, and the
      /// loop stops there. A null array leaves the "not available" text set in AddSubItems.
      /// </summary>
      private void UpdateHealthStatus(ListViewItem item, Vmomi.Host.NumericSensorInfoArray array)
      {
         if(array == null)
            return;

         foreach(Vmomi.Host.NumericSensorInfo info in array)
         {
            if(info.SensorType_ == "system")
            {
               string HWHealthStatus = string.Empty;
               int imgIndex = 0;
               GetHealthTextAndImageIndex(info.HealthState_.Label, out HWHealthStatus, out imgIndex);
               UpdateTextSubitem(item, (int) HostListColumnIndex.COL_HW_HEALTH_STATUS, HWHealthStatus);
               TextObject HWHealthStatusText = GetObject(item.SubItems[(int) HostListColumnIndex.COL_HW_HEALTH_STATUS])
                  as TextObject;
               if(HWHealthStatusText.ImageIndex != imgIndex)
               {
                  HWHealthStatusText.ImageIndex = imgIndex;
               }
               break;
            }
         }
      }

      /// <summary>
      /// Matches the health label case-insensitively: green gives image 0, yellow 2, red 3, and any
      /// other label gives image 1 with the "unknown" text. Image 1 is the same image AddSubItems
      /// uses for "not available".
      /// </summary>
      private void GetHealthTextAndImageIndex(string health, out string text, out int imageIndex)
      {
         imageIndex = 1;
         text = string.Empty;

         switch(health.ToLower())
         {
            case "green":
               text = Resource.GetString("SystemHealthStatus.Green");
               imageIndex = 0;
               break;
            case "yellow":
               text = Resource.GetString("SystemHealthStatus.Yellow");
               imageIndex = 2;
               break;
            case "red":
               text = Resource.GetString("SystemHealthStatus.Red");
               imageIndex = 3;
               break;
            default:
               text = Resource.GetString("SystemHealthStatus.Unknown");
               imageIndex = 1;
               break;
         }
      }

      /// <summary>
      /// Redraws every column of the row from one summary. It is called both for full summaries and
      /// after nested changes have been merged into the cached copy.
      /// </summary>
      private void UpdateItemInfoUsingData(ListViewItem item,  Vmomi.Host.Summary summary)
      {
         TextObject textObject = UpdateTextSubitem(item, (int) HostListColumnIndex.COL_DESCRIPTION, summary.Config.Name);
         int imgIndex = GetImageIndex(summary);

         if(textObject.ImageIndex != imgIndex)
            textObject.ImageIndex = imgIndex;

         bool active = true;

         // If this is datastore host list, show host as inactive if HostMount is not accessible
         if(ManagedObject is Vmomi.Datastore)
         {
            // In datastore mode, every host shown must have an entry in mHostMountHashtable, keyed
            // by the host reference from the summary.
            HostInfo hInfo = (HostInfo) mHostMountHashtable[summary.Host];

            VpxDebug.Assert(hInfo != null);
            active = (bool) hInfo.MountInfo.Accessible;
         }

         if (active == false)
         {
            // The description text is wrapped in the "inactive" format string. The row is also
            // grayed, set in italics and marked with alert style, and the else branch restores all
            // of these when the mount becomes accessible again.
            textObject.TextList[(int)HostListColumnIndex.COL_DESCRIPTION] = 
               string.Format(Resource.GetString("vpxClient.DatastoreList.Inactive"),
               textObject.TextList[(int)HostListColumnIndex.COL_DESCRIPTION]);
            item.ForeColor = SystemColors.GrayText;
            item.Font = mItalicFont;
            (item.Tag as ItemInfo).Style = ItemStyle.Alert
               | ItemStyle.Strongly;
         }
         else
         {
            item.ForeColor = this.ForeColor;
            item.Font = this.Font;
            (item.Tag as ItemInfo).Style = ItemStyle.Normal;
         }

         // The connection state is written first, and the later checks overwrite it, so the last
         // match wins. A connected host in maintenance mode that is also on standby shows the
         // standby text.
         Vmomi.HostSystem.ConnectionState state = summary.Runtime.ConnectionState;
         UpdateTextSubitem(item, (int) HostListColumnIndex.COL_STATE,
            ServerEnumsList.mHostSystemConnectionState.Val(state));
         if(state == Vmomi.HostSystem.ConnectionState.connected
            && summary.Runtime.InMaintenanceMode == true)
         {
            UpdateTextSubitem(item, (int) HostListColumnIndex.COL_STATE,
               Resource.GetString("HostList.HostState.MaintenanceMode"));
         }
         if (state != Vmomi.HostSystem.ConnectionState.disconnected &&
            summary.Runtime.PowerState == Vmomi.HostSystem.PowerState.standBy)
         {
            UpdateTextSubitem(item, (int)HostListColumnIndex.COL_STATE,
               Resource.GetString("vpxClient.HostSummary.Standby"));
         }

         UpdateStatusSubitem(item, (int) HostListColumnIndex.COL_STATUS, summary.OverallStatus);

         if(summary.Runtime.HealthSystemRuntime != null && summary.Runtime.HealthSystemRuntime.SystemHealthInfo != null)
         {
            UpdateHealthStatus(item, summary.Runtime.HealthSystemRuntime.SystemHealthInfo.NumericSensorInfo);
         }

         HostItemInfo hostItemInfo = (HostItemInfo) item.Tag;
         // Core count and MHz are cached on HostItemInfo because the quick-stats poll returns only
         // usage and needs these values to compute the percentage.
         if(summary.QuickStats_.OverallCpuUsage != null && summary.Hardware != null)
         {
            hostItemInfo.NumCpuCores = summary.Hardware.NumCpuCores;
            hostItemInfo.CpuMhz = summary.Hardware.CpuMhz;
            UpdateCpuUsageSubitem(item, (int)HostListColumnIndex.COL_CPU_USAGE,
               (int)summary.QuickStats_.OverallCpuUsage, summary.Hardware.NumCpuCores, summary.Hardware.CpuMhz);
         }

         if(summary.QuickStats_.OverallMemoryUsage != null && summary.Hardware != null)
         {
            // Memory size is cached for the same reason, so OnQuickstatPoll can compute the memory
            // percentage.
            hostItemInfo.MemorySize = summary.Hardware.MemorySize;
            UpdateMemoryUsageSubitem(item, (int)HostListColumnIndex.COL_MEM_USAGE,
               (int)summary.QuickStats_.OverallMemoryUsage, summary.Hardware.MemorySize);
         }

         if(summary.Hardware != null)
         {
            UpdateSimpleTextSubitem(item, (int) HostListColumnIndex.COL_MEM_SIZE,
               Helper.ByteToMByte(summary.Hardware.MemorySize, false));
            UpdateSimpleTextSubitem(item, (int) HostListColumnIndex.COL_CPU_COUNT,
               summary.Hardware.NumCpuPkgs.ToString());
            UpdateSimpleTextSubitem(item, (int) HostListColumnIndex.COL_NIC_COUNT,
               summary.Hardware.NumNics.ToString());
         }

         // Up time is shown only when a boot time is reported, and otherwise the previous text
         // stays.
         if(summary.Runtime.BootTime != null)
         {
            UpdateSimpleTextSubitem(item, (int) HostListColumnIndex.COL_UP_TIME,
               Helper.GetUpTime((DateTime) summary.Runtime.BootTime));
         }
      }

      /// <summary>
      /// Connected and not-responding hosts use the host icon. Maintenance mode applies only when
      /// connected, and standby is checked last, so it overrides maintenance. Every other
      /// connection state uses the disconnected icon.
      /// </summary>
      private int GetImageIndex(Vmomi.Host.Summary summary)
      {
         HostImageIndex imageIndex;
         if(summary.Runtime.ConnectionState == Vmomi.HostSystem.ConnectionState.connected
               || summary.Runtime.ConnectionState == Vmomi.HostSystem.ConnectionState.notResponding)
         {
            imageIndex = HostImageIndex.Host;
            if(summary.Runtime.ConnectionState == Vmomi.HostSystem.ConnectionState.connected
               && summary.Runtime.InMaintenanceMode == true)
            {
               imageIndex = HostImageIndex.HostMaintanenceMode;
            }
            if ( summary.Runtime.PowerState == Vmomi.HostSystem.PowerState.standBy )
            {
                imageIndex = HostImageIndex.HostStandby;
            }
         }
         else
         {
            imageIndex = HostImageIndex.HostDisconnected;
         }

         return (int) imageIndex;
      }

      // Process updates sent when the current object type in list is datastore
      private void ProcessUpdatesForContainerDatastoreCase(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         foreach(Vmomi.Core.PropertyCollector.FilterUpdate fUpdate in fUpdates)
         {
            foreach(Vmomi.Core.PropertyCollector.ObjectUpdate objUpdate in fUpdate.ObjectSet)
            {
               foreach(Vmomi.Core.PropertyCollector.Change change in objUpdate.ChangeSet)
               {
                  if(change.Name == VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Host)
                  {
                     foreach(Vmomi.Datastore.HostMount hMount in (Vmomi.Datastore.HostMountArray) change.Val)
                     {
                        CreateHostFilter(hMount);
                     }
                     // The whole array has already been handled, so the operation checks below are
                     // skipped for this change.
                     continue;
                  }

                  if(change.Op_ == Vmomi.Core.PropertyCollector.Change.Op.add)
                  {
                     CreateHostFilter((Vmomi.Datastore.HostMount) change.Val);
                  }
                  else if(change.Op_ == Vmomi.Core.PropertyCollector.Change.Op.remove)
                  {
                     // For a removed mount, the change path's array key identifies the host. The
                     // host is looked up through that key, then its filter, its table entry and
                     // its list row are all removed.
                     string arrayKey = change.Name.ArrayKey;
                     VirtualInfrastructure.ManagedObject host = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[typeof(Vmomi.HostSystem), arrayKey];
                     HostInfo hInfo = (HostInfo) mHostMountHashtable[host];
                     Vmomi.Core.PropertyCollector.Filter filter = hInfo.Filter;

                     if(filter != null)
                        Globals.Vmomi.Service.UpdatesManager.Remove(filter);
                     mHostMountHashtable.Remove(host);
                     RemoveItem(host);
                  }
                  else if(change.Op_ == Vmomi.Core.PropertyCollector.Change.Op.assign)
                  {
                     // MountInfo got updated for this host
                     string key = change.Name.Super.ArrayKey;
                     VirtualInfrastructure.ManagedObject host = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[typeof(Vmomi.HostSystem), key];

                     HostInfo hInfo = (HostInfo) mHostMountHashtable[host];
                     hInfo.MountInfo = (Vmomi.Host.MountInfo) change.Val;

                     // This branch expects the host to already have a row with a cached summary,
                     // so that the accessibility change can be redrawn.
                     ListViewItem item = m_dictionary[host] as ListViewItem;
                     HostItemInfo hostItemInfo = item.Tag as HostItemInfo;
                     UpdateItemInfoUsingData(item, hostItemInfo.Summary);
                  }
               }
            }
         }
      }

      /// <summary>
      /// The HostInfo is stored before the filter request is sent, so AfterFilterCreate can attach
      /// the new filter to it and redraws can read the mount's accessibility. The filter watches
      /// only this host's summary and sends its changes to OnHostUpdate.
      /// </summary>
      private void CreateHostFilter(Vmomi.Datastore.HostMount hostMount)
      {
         HostInfo hInfo = new HostInfo();
         hInfo.MountInfo = hostMount.MountInfo;
         mHostMountHashtable[hostMount.Key] = hInfo;

         Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         Vmomi.Core.PropertyCollector.ObjectSpec objSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();

         VirtualInfrastructure.ManagedObject host = hostMount.Key;
         objSpec.Obj = host;
         filterSpec.ObjectSet.Append(objSpec);

         Vmomi.Core.PropertyCollector.PropertySpec propSpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         propSpec.Type = typeof(Vmomi.HostSystem);
         propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary);
         filterSpec.PropSet.Append(propSpec);

         UpdatesHandler uHandler = new UpdatesHandler(this.OnHostUpdate);
         UpdatesManager uManager = Globals.Vmomi.Service.UpdatesManager;
         // In datastore mode, PropertySpecs has set RequestsPartialUpdates to true, so these host
         // filters also receive nested summary changes.
         uManager.CreateFilter(new FilterCreationHandler(this.AfterFilterCreate), filterSpec,
            RequestsPartialUpdates, uHandler);
      }

      /// <summary>
      /// Reuses the list's own ObjectSpec, so the poll covers the same hosts as the list, but asks
      /// only for CPU and memory usage. The assert expects the list to be set up and non-empty.
      /// </summary>
      private void CreateQuickStatsFilter()
      {
         Vmomi.Core.PropertyCollector.ObjectSpec iObjectSpec = this.ObjectSpec;
         VpxDebug.Assert(iObjectSpec != null && Items.Count > 0, "list is not setup properly or is empty");

         Vmomi.Core.PropertyCollector.PropertySpec propSpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         propSpec.Type = typeof(Vmomi.HostSystem);
         propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallCpuUsage);
         propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallMemoryUsage);

         Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         filterSpec.ObjectSet.Append(iObjectSpec);
         filterSpec.PropSet.Append(propSpec);

         mPollHandler = new PropertyPoller.UpdateHandler(this.OnQuickstatPoll);
         mQuickstatPoll = new PropertyPoller(QUICKSTAT_POLL_INTERVAL, filterSpec,
            mPollHandler, false);
         mQuickstatPoll.Enabled = true;
      }

      /// <summary>
      /// Reads each polled host's usage into its HostItemInfo and redraws both meters using the
      /// cached core, MHz and memory-size values. If those values were never cached, they stay 0
      /// and the meter shows 0.
      /// </summary>
      private void OnQuickstatPoll(Vmomi.Core.PropertyCollector.ObjectContentArray ocArr)
      {
         if(Items.Count <= 0 || ocArr.Count <= 0)
            return;

         foreach(Vmomi.Core.PropertyCollector.ObjectContent ocItem in ocArr)
         {
            if(m_dictionary.Contains(ocItem.Obj))
            {
               ListViewItem item = m_dictionary[ocItem.Obj] as ListViewItem;
               HostItemInfo itemInfo = (HostItemInfo) item.Tag;
               // Usage is reset to 0 first, so a host that omits a value in this poll shows 0%
               // instead of a stale figure.
               itemInfo.OverallCpu = 0;
               itemInfo.OverallMem = 0;

               bool doUpdate = false;
               foreach(Vmomi.DynamicProperty dp in ocItem.PropSet)
               {
                     if(dp.Val == null)
                        continue;
                     Convert.ToInt64(dp.Val);

                  if(dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallCpuUsage)
                  {
                     itemInfo.OverallCpu = (int) dp.Val;
                     doUpdate = true;
                  }
                  else if(dp.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallMemoryUsage)
                  {
                     itemInfo.OverallMem = (int) dp.Val;
                     doUpdate = true;
                  }
               }

               // The cache is pushed only when at least one usage value arrived, but the meters
               // are recomputed either way.
               if(doUpdate)
                  UpdateCachedItem(item);

               UpdateCpuUsageSubitem(item, (int)HostListColumnIndex.COL_CPU_USAGE,
                  itemInfo.OverallCpu, itemInfo.NumCpuCores, itemInfo.CpuMhz);
               UpdateMemoryUsageSubitem(item, (int)HostListColumnIndex.COL_MEM_USAGE,
                  itemInfo.OverallMem, itemInfo.MemorySize);
            }
         }
      }

      /// <summary>
      /// Each host filter is created with exactly one object, so the first object in the spec is
      /// the host whose HostInfo receives the filter.
      /// </summary>
      private void AfterFilterCreate(CreateFilterArgs e)
      {
         if(e.Spec.ObjectSet.Count > 0 && e.Spec.ObjectSet[0].Obj != null)
         {
            HostInfo hInfo = (HostInfo) mHostMountHashtable[e.Spec.ObjectSet[0].Obj];
            hInfo.Filter = e.Filter;
         }
      }

      /// <summary>
      /// Handles changes from the per-host datastore-mode filters. Only add or assign changes to
      /// the summary, or to its nested paths other than customValue, are acted on. The redraws are
      /// batched between BeginUpdate and EndUpdate, and the finally block makes sure EndUpdate
      /// runs.
      /// </summary>
      void OnHostUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         if(Loading)
         {
            Loading = false;
         }
         BeginUpdate();
         try
         {
            foreach(Vmomi.Core.PropertyCollector.FilterUpdate fUpdate in fUpdates)
            {
               Vmomi.Core.PropertyCollector.ObjectUpdateArray objUpdates = fUpdate.ObjectSet;
               foreach(Vmomi.Core.PropertyCollector.ObjectUpdate objUpdate in objUpdates)
               {
                   foreach (Vmomi.Core.PropertyCollector.Change change in objUpdate.ChangeSet)
                   {
                       VmomiSupport.MetaTypes.Vmomi.Host.Summary summaryPath = VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary;
                       bool summaryChange = (change.Op_ == Vmomi.Core.PropertyCollector.Change.Op.add
                              || change.Op_ == Vmomi.Core.PropertyCollector.Change.Op.assign)
                           && (change.Name == summaryPath
                              || change.Name.Top == summaryPath && change.Name.Super != summaryPath.CustomValue);

                       if (summaryChange)
                       {
                           ListViewItem item = m_dictionary[objUpdate.Obj] as ListViewItem;
                           if (item != null)
                           {
                               // A host that already has a row gets the change merged in. A host
                               // without a row is expected to arrive with its full summary and is
                               // added together with its whole change set.
                               UpdateItem(item, change);
                           }
                           else
                           {
                               VpxDebug.Assert(change.Name == summaryPath);
                               AddItem(objUpdate.Obj, objUpdate.ChangeSet);
                           }
                       }
                   }
               }
            }
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>
      /// Creates the subitems in the order of the column indices, then fills them either from a
      /// full Summary or from a change array. Any exception is logged and reported as false.
      /// </summary>
      public override bool AddSubItems(ListViewItem item, object obj)
      {
         try
         {
            AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Config.Name,
               (int) HostListColumnIndex.COL_DESCRIPTION, "");
            AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Runtime.ConnectionState,
               (int) HostListColumnIndex.COL_STATE, "");
            AddImageSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.OverallStatus,
               (int) HostListColumnIndex.COL_STATUS, 0);

            // Hardware health starts as "not available" with image 1. It changes only once a
            // summary carries a system sensor.
            TextObject hwStatus = AddTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.SystemHealthInfo.NumericSensorInfo,
               (int) HostListColumnIndex.COL_HW_HEALTH_STATUS, Resource.GetString("HostList.HardwareStatus.NotAvailable"));
            hwStatus.ImageIndex = 1;

            // The CPU meter depends on these three paths, which are the same ones
            // OnRetrieveContents waits for before it draws.
            VirtualInfrastructure.PropertyPath[] CPUuse =
               new VirtualInfrastructure.PropertyPath[]{
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallCpuUsage,
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.NumCpuCores,
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.CpuMhz};
            AddMeterSubItem(item, CPUuse, (int)HostListColumnIndex.COL_CPU_USAGE, 0);

            VirtualInfrastructure.PropertyPath[] MEMuse =
               new VirtualInfrastructure.PropertyPath[]{
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallMemoryUsage,
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.MemorySize};
            AddMeterSubItem(item, MEMuse, (int)HostListColumnIndex.COL_MEM_USAGE, 0);
            
            AddNumericSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.MemorySize,
               (int) HostListColumnIndex.COL_MEM_SIZE, "");
            AddNumericSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.NumCpuPkgs,
               (int) HostListColumnIndex.COL_CPU_COUNT, "");
            AddNumericSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.NumNics,
               (int) HostListColumnIndex.COL_NIC_COUNT, "");
            AddSimpleTextSubItem(item, VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Runtime.BootTime,
               (int) HostListColumnIndex.COL_UP_TIME, "");

            if(obj is Vmomi.Host.Summary)
            {
               HostItemInfo hostItemInfo = item.Tag as HostItemInfo;
               if(hostItemInfo != null && hostItemInfo.Tag != null)
               {
                  hostItemInfo.Summary = obj as Vmomi.Host.Summary;
                  UpdateItemInfoUsingData(item, hostItemInfo.Summary);
               }
            }
            else if(obj is Vmomi.Core.PropertyCollector.ChangeArray)
            {
               UpdateItem(item, obj as Vmomi.Core.PropertyCollector.ChangeArray);
            }

            return true;
         }
         catch(Exception e)
         {
            Log.Trace(e, "listerror");
         }

         return false;
      }

      /// <summary>
      /// Every row gets a HostItemInfo, because the rest of this list casts item.Tag to that type.
      /// </summary>
      public override ItemInfo CreateItemInfo(Object tag)
      {
         ItemInfo item = new HostItemInfo();
         item.Tag = tag;
         item.ID = GetItemID(tag);

         return item;
      }

      /// <summary>
      /// A host inside a cluster is deleted only when it is in maintenance mode or not connected,
      /// and other cluster hosts are skipped. For a standalone host, its parent is deleted instead.
      /// The method returns false when nothing qualifies.
      /// </summary>
      public override bool DoDelete()
      {
         if(this.EnableDelete)
         {
            ArrayList list = GetSelection();

            if(list != null && list.Count > 0)
            {
               ArrayList hosts = new ArrayList();

               foreach(Vmomi.HostSystem host in list)
               {
                  VmomiSupport.HostSystemNode hostNode = (VmomiSupport.HostSystemNode)
                     Globals.Vmomi.Service.Inventory.GetNode(host);
                  if(hostNode.ParentNode is VmomiSupport.ClusterNode)
                  {
                     if(hostNode.InMaintenanceMode == true || hostNode.ConnectionState != Vmomi.HostSystem.ConnectionState.connected)
                     {
                        hosts.Add(host);
                     }
                  }
                  else
                  {
                     hosts.Add(hostNode.Parent);
                  }
               }
               if(hosts.Count > 0)
               {
                  return Helper.DestroyManagedEntity(hosts);
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Any custom column switches on subitem selection.
      /// </summary>
      protected override ColumnHeaderEx AddCustomColumn(Object tag)
      {
         ColumnHeaderEx customCol = base.AddCustomColumn(tag);
         if(customCol != null)
         {
            EnableSubitemSelection = true;
         }

         return customCol;
      }

      /// <summary>
      /// Subitem selection is turned off only when no custom column remains. Otherwise the current
      /// setting is kept.
      /// </summary>
      protected override void DisableSubitemSelection()
      {
         bool CustomColumns = false;
         for(int i=0; i< m_columns.Count;i++)
         {
            ColumnHeaderEx colHeader = m_columns[i] as ColumnHeaderEx;
            if(colHeader != null && colHeader.Custom == true)
            {
               CustomColumns = true;
               break;
            }
         }

         if(CustomColumns == false)
         {
            this.SubitemSelectionIndex = -1;
            this.EnableSubitemSelection = false;
         }
      }

      /// <summary>
      /// FilterUpdate handler
      /// </summary>
      protected override void OnUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         // A datastore's updates are about host mounts, so they bypass the base handler and the
         // quick-stats poll.
         if(this.ManagedObject is Vmomi.Datastore)
         {
            ProcessUpdatesForContainerDatastoreCase(fUpdates);
            return;
         }

         base.OnUpdate(fUpdates);

         // The poller is created once the first update has arrived. It is created again after
         // PropertySpecs has destroyed it for a reload.
         if(mQuickstatPoll == null)
            CreateQuickStatsFilter();

         // The in-view item indices are built once, after the first population of the list has
         // finished.
         if(PopulatingList)
         {
            InitInViewItemsIndices();
            PopulatingList = false;
         }
      }

      /// <summary>
      /// Drags the selected hosts as a single string of their Suids separated by spaces, allowing
      /// copy or move.
      /// </summary>
      public override void DoItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
      {
         string items = "";
         for(int i=0; i < SelectedIndices.Count; i++)
         {
            ListViewItem item = Items[SelectedIndices[i]] as ListViewItem;
            if(items != "")
            {
               items += " ";
            }
            ItemInfo info = item.Tag as ItemInfo;
            items +=  ((Vmomi.HostSystem) info.Tag).Suid;
         }
         DoDragDrop(items, DragDropEffects.Copy | DragDropEffects.Move);
      }

      protected override void Dispose(bool disposing)
      {
         // The poller and host filters are released only on explicit disposal. A finalizer-driven
         // call skips both and only reaches the base class.
         if(disposing && mQuickstatPoll != null)
         {
            mQuickstatPoll.Destroy();
            mQuickstatPoll = null;
         }

         if(disposing)
            RemoveHostFilters();

         base.Dispose (disposing);
      }
    }
}
