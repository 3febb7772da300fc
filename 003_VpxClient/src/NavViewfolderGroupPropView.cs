/*
 * Property view shown for the inventory root: GroupPropView adds its tab buttons once in the
 * constructor, then shows or hides most of them according to the navigation tree filter. The tab
 * set depends on the inventory: a single host gets an Events tab instead of Tasks & Events and
 * Alarms, and no Maps tab. AddRemoveTabs finds tabs by their localized display names, so the
 * resource keys it uses must match those in AddTabButtons. It runs again on every tree style
 * change before the base handler. FolderGroupPropView adds nothing and shows the same tabs.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using EvteTo.CustomControls;

using VpxClient;
using VpxClient.GettingStarted;
using VpxClient.Maps;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient
{
   /// <summary>
   /// Handles nav selection of root node.  A combination view that takes it's cues
   /// from the filter state. (Setup once during view instance construction)
   /// </summary>
   public class GroupPropView : VpxClientCommon.PropViewBase
   {
      public GroupPropView()
      {
         // Tabs must exist before AddRemoveTabs can hide or restore them by name.
         this.AddTabButtons();
         this.AddRemoveTabs();
      }

      //--------------------------- PRIVATE METHODS ---------------------------//
      private void AddTabButtons()
      {
         this.AddTabButton(Resource.GetString("GroupPropView.AddTab.GettingStarted"),
             ViewID.RootNodeHtml, typeof(RootNodeHtmlView));
         this.AddTabButton(Resource.GetString("GroupPropView.AddTab.Datacenters"),
            ViewID.Datacenter, typeof(DatacenterView));
         this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.VirtualMachines"),
            ViewID.VM, typeof(VMView));
         this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Hosts"),
            ViewID.Host, typeof(HostView));
         // Single host: one Events tab; otherwise Tasks & Events and Alarms are built from
         // multi-view constructor arguments.
         if (VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
             this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Events"),
                 ViewID.Event, typeof(EventView));
         }
         else
         {
             this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.TasksNEvents"),
                ViewID.MultiView, Helper.InitMultiViewConstructorArgs(typeof(TasksEventsView), 3));
             this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Alarms"),
                ViewID.Alarm, Helper.InitMultiViewConstructorArgs(typeof(AlarmsView), 3));
         }
         this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Permissions"),
            ViewID.Perms, typeof(AclView));
         if (!VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
             this.AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Maps"),
                ViewID.Maps, typeof(GraphManagerView));
         }
      }

      //--------------------------- PRIVATE METHODS ---------------------------//
      private void AddRemoveTabs()
      {
         // Filter flags read at call time, so the result follows the current navigation tree
         // style.
         VpxClientCommon.NavView.TreeFilters f = VpxClient.Common.Globals.TheNavView.TreeFilter;
         // Layout is suspended so the many tab removals or restorations are applied in one pass.
         this.SuspendLayout();
         //remove all tabs from nav view when filter on
         String gettingStartedTabName = Resource.GetString("GroupPropView.AddTab.GettingStarted");
         String vmTabName = Resource.GetString("DatacenterPropView.AddTab.VirtualMachines");
         String hostsTabName = Resource.GetString("DatacenterPropView.AddTab.Hosts");
         String eventTabName = Resource.GetString("DatacenterPropView.AddTab.Events");
         String tasksEventsTabName = Resource.GetString("DatacenterPropView.AddTab.TasksNEvents");
         String alarmsTabName = Resource.GetString("DatacenterPropView.AddTab.Alarms");
         String permissionsTabName = Resource.GetString("DatacenterPropView.AddTab.Permissions");
         String mapsTabName = Resource.GetString("DatacenterPropView.AddTab.Maps");
         // Either flag alone is enough; e.g. a filter holding only TasksEvents gives a nonzero
         // AND, which Convert.ToBoolean turns into true. The Datacenters tab is not in either
         // list, so it stays shown in both cases.
         if (Convert.ToBoolean(f & VpxClientCommon.NavView.TreeFilters.AlarmsEvents) ||
             Convert.ToBoolean(f & VpxClientCommon.NavView.TreeFilters.TasksEvents))
         {
            this.RemoveTab(gettingStartedTabName);
            this.RemoveTab(vmTabName);
            this.RemoveTab(hostsTabName);
            this.RemoveTab(eventTabName);
            this.RemoveTab(tasksEventsTabName);
            this.RemoveTab(alarmsTabName);
            this.RemoveTab(mapsTabName);
            this.RemoveTab(permissionsTabName);
         }
         else
         {
             // only put Getting Started tab back if it hasn't been disabled in the registry
             if (!TabDisabledInRegistry(gettingStartedTabName))
             {
                 // The Getting Started tab is restored only when TabDisabledInRegistry reports it
                 // is not disabled; the other tabs come back without such a check.
                 this.PutTabBack(gettingStartedTabName);
             }
             this.PutTabBack(vmTabName);
             this.PutTabBack(hostsTabName);

             this.PutTabBack(eventTabName);
             this.PutTabBack(tasksEventsTabName);
             this.PutTabBack(alarmsTabName);
             this.PutTabBack(mapsTabName);
            this.PutTabBack(permissionsTabName);
         }
         this.ResumeLayout(false);
      }

      public override void OnNavViewTreeStyleChanged()
      {
         // Tabs are updated before the base handler runs.
         this.AddRemoveTabs();
         base.OnNavViewTreeStyleChanged();
      }
   }

   /// <summary>
   /// Shows exactly the tabs and filter handling of GroupPropView.
   /// </summary>
   public class FolderGroupPropView : GroupPropView
   {
      public FolderGroupPropView()
      {
      }
   }
}
