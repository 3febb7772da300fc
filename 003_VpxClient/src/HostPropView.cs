/*
 * Builds the tab strip shown for a selected host and keeps it in step with that host's inventory
 * node. The constructor adds the tabs once, picking a single-host set (optional users and groups,
 * plus events) or a managed set (tasks and events, alarms, maps). SetObject binds the view to a
 * host, using the host of a compute resource node when one is given. The refresh hook then hides
 * or restores the resource allocation and configuration tabs and subscribes to the node's data and
 * summary changes, and the cleanup hook detaches those same handlers. A non-legacy host that
 * reports a missing datastore gets the configuration tab made active and a storage warning shown
 * there.
 */
using System;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClientCommon.Util;
using VmomiSupport;
using VpxClientCommon;
using VpxClient.Host.UsersGroups.Forms;
using VpxClient.Common;
using VpxClient.GettingStarted;
using VpxClient.HostConfig;
using EvteTo.CustomControls;
using VpxClient.Performance;
using VpxClient.Maps;
using VpxClient.Common.Localization;
using Event=Vmomi.Event.Event;
using EventArray=Vmomi.Event.EventArray;
using NoDatastoresConfiguredEvent=Vmomi.Event.NoDatastoresConfiguredEvent;

namespace VpxClient{
   public class HostPropView : PropViewBase{
      public HostPropView() {
         AddTabButtons();
      }

      /// <summary>
      /// Tabs appear in the order of these calls. ResourceAllocation and Configuration are always
      /// added here, so AddRemoveTabs can later hide or restore them by their localized label.
      /// </summary>
      private void AddTabButtons(){
         AddTabButton(Resource.GetString("HostPropView.AddTabs.GettingStarted"), ViewID.Htm, typeof(HostHtmlView));
         AddTabButton(Resource.GetString("HostPropView.AddTabs.Summary"),         ViewID.SummaryView, typeof(HostSummary));
         AddTabButton(Resource.GetString("HostPropView.AddTabs.VirtualMachines"), ViewID.Host_VMsView, typeof(VMView));
         AddTabButton(Resource.GetString("HostPropView.AddTabs.ResourceAllocation"), ViewID.Resource, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(ResourceAllocationView), 3));
         AddTabButton(Resource.GetString("HostPropView.AddTabs.Performance"),         ViewID.Perf, typeof(PerformanceView));
         AddTabButton(Resource.GetString("HostPropView.AddTabs.Configuration"),       ViewID.HostConfig, typeof(HostConfig.HostConfig));

         // IsSingleHost picks between the two tab sets; the Maps tab below is likewise only added
         // when this is false.
         if(Globals.Vmomi.Service.Inventory.IsSingleHost){
            if(HasUsersGroupsSupport()){
               AddTabButton(Resource.GetString("HostPropView.AddTabs.UsersNGroups"), ViewID.UsersGroupsView, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(UserGroupsView), 3));
            }
            AddTabButton(Resource.GetString("HostPropView.AddTabs.Events"), ViewID.EventsView, typeof(EventView));
         } else {
            AddTabButton(Resource.GetString("HostPropView.AddTabs.TasksNEvents"), ViewID.TasksEvent, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(TasksEventsView), 3));
            AddTabButton(Resource.GetString("HostPropView.AddTabs.Alarms"), ViewID.AlarmsView, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(AlarmsView), 3));
         }
         AddTabButton(Resource.GetString("HostPropView.AddTabs.Permissions"), ViewID.AccessControl, typeof(AclView));
      
         if(!Globals.Vmomi.Service.Inventory.IsSingleHost){
            AddTabButton(Resource.GetString("HostPropView.AddTabs.Maps"), ViewID.Maps, typeof(GraphManagerView));
         }
      }

      /// <summary>
      /// Both the user directory and the account manager must be non-null for the users and groups
      /// tab to be added.
      /// </summary>
      private bool HasUsersGroupsSupport(){
         return (Globals.Vmomi.Service.ServiceInstanceContent.UserDirectory != null) && (null != Globals.Vmomi.ServiceContent.AccountManager);
      }

      /// <summary>
      /// Remove ResourceAllocation tab for non cluster host
      /// </summary>
      /// <param name="hostNode"></param>
      private void AddRemoveTabs(HostSystemNode hostNode){

         // DELETED NODE
         if((null == hostNode) || (null == hostNode.ParentNode))
            return;

         // Layout is held off while up to two tabs are removed or put back, so the change is laid
         // out once at ResumeLayout.
         SuspendLayout();

         // The resource tab shows only for a host whose parent is not a ClusterComputeResource and
         // whose capability flag is set; a clustered host loses it even when the flag is true.
         bool isClusterHost = hostNode.Parent is Vmomi.ClusterComputeResource;
         string resourceTab = Resource.GetString("HostPropView.AddTabs.ResourceAllocation");
         if(!isClusterHost && (hostNode.Capability.CpuMemoryResourceConfigurationSupported)){
            PutTabBack(resourceTab);
         } else {
            RemoveTab(resourceTab);
         }

         // Legacy host cannot upgrade to Phoenix and hence no config page
         string configTab = Resource.GetString("HostPropView.AddTabs.Configuration");
         // Legacy hosts lose the configuration tab; all others get it back.
         if(!hostNode.IsLegacy()){
            PutTabBack(configTab);
         }
         else{
            RemoveTab(configTab);
         }
         ResumeLayout(false);

      }

      /// <summary>
      /// Detaches the two handlers that RefreshManagedObjectRelatedData attaches; if the node
      /// lookup returns null, nothing is detached.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData(){
         HostSystemNode hostNode = (HostSystemNode)VIService.Inventory.GetNode(ManagedObject);
         if(null != hostNode){
            hostNode.DataChangeListeners -= OnAssociatedInventoryNodeDataChanged;
            hostNode.SummaryChangeListeners -= OnSummaryChange;
         }

         base.CleanupManagedObjectRelatedData();
      }

      /// <summary>
      /// AddRemoveTabs does nothing for a null node or a node with no parent, so it is safe to call
      /// before the null check below.
      /// </summary>
      protected override void RefreshManagedObjectRelatedData(){
         HostSystemNode hostNode = (HostSystemNode)VIService.Inventory.GetNode(ManagedObject);
         AddRemoveTabs(hostNode);

         if(null != hostNode){
            hostNode.DataChangeListeners += OnAssociatedInventoryNodeDataChanged;            
            hostNode.SummaryChangeListeners += OnSummaryChange;
            // Recording HostConfig as the active view ID for the selected node keeps that tab
            // chosen for this selection.
            if (InitialHostConfigIsRequired(hostNode))
            {
               Globals.TheNavView.InfoForSelectedNode.ActiveViewID = ViewID.HostConfig;
            }
         }
         base.RefreshManagedObjectRelatedData();
      }

      /// <summary>
      /// ManagedObject could be Host or Cluster if cluster is selected then base will not accept it
      /// </summary>
      /// <param name="obj"></param>
      public override void SetObject(VirtualInfrastructure.ManagedObject obj) {
         // Any exception from the lookup, base binding or refresh is logged through Log.Trace and
         // not rethrown.
         try{
            // Setting the object that is already bound returns at once, with no refresh.
            if(obj == ManagedObject)
               return;

            // if cluster - Set host
            var node = VIService.Inventory.GetNode(obj);
            // For a compute resource node, the view is bound to that node's host object instead.
            if(node is ComputeResourceNode){
               var ccRes = (ComputeResourceNode)node;
               obj = ccRes.HostSystemNode.ManagedObject;
            }

            base.SetObject(obj);

            RefreshDataIfNeeded();
         }
         catch(Exception ex){
            Log.Trace(ex);
         }
      }

      /// <summary>
      /// Returns true only when the datastore check passes and SetActiveView returns a view; the
      /// asserts expect a HostConfig for the selected node.
      /// </summary>
      private bool InitialHostConfigIsRequired(HostSystemNode newHostNode)
      {
         // check for datastore
         if (CheckForDatastoreEvent(newHostNode.ConfigIssues, newHostNode))
         {

            // temporarily select the host config tab
            ViewEx view = SetActiveView(ViewID.HostConfig);
            if(null != view) {
               VpxDebug.Assert((view is HostConfig.HostConfig), "The view created is incorrect");
               VpxDebug.Assert(Globals.TheNavView.InfoForSelectedNode.node.Name == newHostNode.Name, "Wrong node");
               return true;
            }
         }
         return false;

      }

      /// <summary>
      /// Returns true at the first NoDatastoresConfiguredEvent, and only when the host is not
      /// legacy. A null or empty array, or a legacy host, gives false.
      /// </summary>
      public bool CheckForDatastoreEvent(EventArray configIssues, HostSystemNode newHostNode)
      {
         if (configIssues != null)
         {
            if (configIssues.Count > 0)
            {
               foreach (Event item in configIssues)
               {
                  if (item is NoDatastoresConfiguredEvent &&
                      !(newHostNode.IsLegacy()))
                  {
                     return true;
                  }
               }
            }
         } 
         return false;
      }

      /// <summary>
      /// Events for nodes other than hosts are ignored. For hosts the tabs are recomputed, and the
      /// storage warning is updated only if the HostConfig view already exists.
      /// </summary>
      private void OnAssociatedInventoryNodeDataChanged(InventoryTreeNode node){
         if(!(node is HostSystemNode))
            return;

         HostSystemNode hostNode = (HostSystemNode)node;

         AddRemoveTabs(hostNode);
            
         HostConfig.HostConfig hostConfigView = (HostConfig.HostConfig)GetView(ViewID.HostConfig);

         if (null != hostConfigView)
         {
            VpxDebug.Assert((hostConfigView is HostConfig.HostConfig), "The view found is incorrect");

            if(CheckForDatastoreEvent(((HostSystemNode)node).ConfigIssues, hostNode))
            {
               hostConfigView.AddStorageWarning();
            }else
            {
               hostConfigView.RemoveStorageWarning();
            }
         }
      }

      /// <summary>
      /// GetHostInfo builds the header text from the summary and hands it to the string overload
      /// below as a callback.
      /// </summary>
      public void UpdateHeaderText(Vmomi.Host.Summary summary){
         VpxClient.Common.Util.Helper.GetHostInfo(summary, new NotifyHandler<string>(UpdateHeaderText));
      }

      private void UpdateHeaderText(string hostText){
         HeaderText = hostText;
      }

      /// <summary>
      /// Update Version on summary Change
      /// </summary>
      /// <param name="node"></param>
      /// <param name="summary"></param>
      private void OnSummaryChange(HostSystemNode node, Vmomi.Host.Summary summary){
         // Every summary change rebuilds the header text from the new summary.
         UpdateHeaderText(summary);
      }
   }
}
