/*
 * Builds the tab set shown for a selected cluster, then shows or hides the migrations tab
 * depending on whether DRS is enabled on the cluster's inventory node. SetObject looks up that
 * node, adjusts the tabs, and subscribes a handler to the node's data changes, so a later DRS
 * change re-runs the same adjustment. CleanupManagedObjectRelatedData unsubscribes that handler
 * from the node of the object still held. The constructor creates the handler once, so the same
 * delegate can be both added and removed.
 */
using VpxClientCommon.Util;
using System;
using System.Text;
using Log = VirtualInfrastructure.Utils.Log;

namespace VpxClient.Cluster
{
   /// <summary>
   /// Cluster portion of an inventory tree node view.
   /// </summary>
   public class ClusterPropView : VpxClientCommon.PropViewBase
   {
      /// <summary>
      /// Created once in the constructor so the identical delegate instance is added in SetObject
      /// and removed in cleanup.
      /// </summary>
      private VmomiSupport.InventoryNodeChangeHandler mNodeDataChangeHandler;

      public ClusterPropView()
      {
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.GettingStarted"),
          EvteTo.CustomControls.ViewID.gettingStartedView,      // HTML <= Quick Starting
          typeof(VpxClient.GettingStarted.ClusterHtmlView)); // View Name
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Summary"),
            EvteTo.CustomControls.ViewID.clusterSummaryView, typeof(ClusterSummary));
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.VirtualMachines"),
            EvteTo.CustomControls.ViewID.virtualMachinesView, typeof(VMView));
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Hosts"),
            EvteTo.CustomControls.ViewID.hostsView,typeof(HostView));
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Migrations"),
            EvteTo.CustomControls.ViewID.migrationsView,
            typeof(Migration.MigrationView));
         AddTabButton(
           VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.ResourceAllocation"),
            EvteTo.CustomControls.ViewID.resourceView,
            Helper.InitMultiViewConstructorArgs(typeof (ResourceAllocationView), 3));
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Performance"),
            EvteTo.CustomControls.ViewID.PerformanceView, typeof (Performance.PerformanceView));
         // A single-host inventory gets only an events tab here; otherwise tasks-and-events and
         // alarms tabs are added, and a maps tab follows permissions.
         if(VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Events"),
               EvteTo.CustomControls.ViewID.eventsView,
               typeof (EventView));
         }
         else
         {
            AddTabButton( VpxClient.Common.Localization.Resource.GetString( "ClusterPropView.AddTab.TasksNEvents" ),
               EvteTo.CustomControls.ViewID.tasksEventsView,
               Helper.InitMultiViewConstructorArgs( typeof( TasksEventsView ), 3 ) );
            AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Alarms"),
               EvteTo.CustomControls.ViewID.alarmsView,
               Helper.InitMultiViewConstructorArgs(typeof(AlarmsView), 3));
         }
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Permissions"),
            EvteTo.CustomControls.ViewID.permissionsView, typeof (AclView));

         if(!VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            AddTabButton(
            VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Maps"),
            EvteTo.CustomControls.ViewID.mapView,
            typeof(Maps.GraphManagerView));
         }

         mNodeDataChangeHandler = new VmomiSupport.InventoryNodeChangeHandler(OnAssociatedInventoryNodeDataChanged);
      }

      /// <summary>
      /// Looks the tab up by its localized caption, the same string the constructor used, so both
      /// must resolve to the same text. A null DrsConfig, or Enabled not exactly true, removes the
      /// tab.
      /// </summary>
      private void AddRemoveTabs(VmomiSupport.ClusterNode cNode)
      {
         if(cNode == null)
            return;

         // Suspending layout batches the tab change into one relayout when ResumeLayout runs.
         this.SuspendLayout();
         string s_tabMigration = VpxClient.Common.Localization.Resource.GetString("ClusterPropView.AddTab.Migrations");
         if(cNode.DrsConfig != null && cNode.DrsConfig.Enabled == true)
         {
            this.PutTabBack(s_tabMigration);
         }
         else
         {
            this.RemoveTab(s_tabMigration);
         }
         this.ResumeLayout(false);
      }

      public override void SetObject(VirtualInfrastructure.ManagedObject obj)
      {
         try
         {
            // Re-selecting the same object returns early, so the handler is not subscribed a
            // second time to the same node.
            if( obj == ManagedObject ) return; // don't fetch twice

            // A node that is not a ClusterNode makes the cast throw; the catch only logs it, so
            // base.SetObject is skipped. A null node just skips the tab update and subscription.
            VmomiSupport.ClusterNode cNode = (VmomiSupport.ClusterNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(obj);
            AddRemoveTabs(cNode);
            if(cNode != null)
               cNode.DataChangeListeners += mNodeDataChangeHandler;
            base.SetObject(obj);
         }
         catch(Exception e)
         {
            Log.Trace(e);
         }
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         // Reads mManagedObject before the base cleanup runs, so the handler is removed from the
         // node it was added to.
         VmomiSupport.ClusterNode cNode = (VmomiSupport.ClusterNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(mManagedObject);
         if(cNode != null)
            cNode.DataChangeListeners -= mNodeDataChangeHandler;
         base.CleanupManagedObjectRelatedData();
      }

      private void OnAssociatedInventoryNodeDataChanged(VmomiSupport.InventoryTreeNode node)
      {
         // Change notifications for other node kinds are ignored, since only cluster DRS settings
         // affect the tabs.
         if( !(node is VmomiSupport.ClusterNode) )
            return;

         VmomiSupport.ClusterNode cNode = (VmomiSupport.ClusterNode)node;
         AddRemoveTabs(cNode);
      }
   }
}
