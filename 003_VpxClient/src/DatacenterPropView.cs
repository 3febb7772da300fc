/*
 * Builds the tabbed property view for a datacenter and decides which tabs are visible. The choice
 * depends on the connection type and on the navigation tree's filter. The constructor registers
 * the tabs, and then AddRemoveTabs hides or restores them by their localized titles; it runs again
 * each time the tree style changes. AddView gives the datastore tab double-click navigation and
 * datastore-browser callbacks when that tab is created.
 */
using System;
using System.Windows.Forms;
using GettingStarted=VpxClient.GettingStarted;
using Maps = VpxClient.Maps;
using DatastoreBrowser = VpxClient.DatastoreBrowserUtils;
using VpxClient.Common.Localization;
using VpxClient.Common;
using VmomiSupport;
using VpxClientCommon.Util;
using VpxClientCommon;
using EvteTo.CustomControls;

namespace VpxClient
{
	public class DatacenterPropView : PropViewBase
	{
		public DatacenterPropView() : base()
		{
			AddTabButtons();

            AddRemoveTabs();
		}

		private void AddTabButtons()
		{
			AddTabButton(Resource.GetString("DatacenterPropView.AddTab.GettingStarted"), ViewID.GettingStarted, typeof(GettingStarted.DataCenterHtmlView));
            AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Summary"), ViewID.Summary, typeof(DatacenterSummaryView));
			AddTabButton(Resource.GetString("DatacenterPropView.AddTab.VirtualMachines"), ViewID.VM, typeof(VMView));
			AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Hosts"), ViewID.Hosts, typeof(HostView));

            // A single-host connection gets a plain Events tab; otherwise Tasks & Events and
            // Alarms tabs are added through the multi-view helper.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Events"), ViewID.Events, typeof(EventView));
            }
            else
            {
                AddTabButton(Resource.GetString("DatacenterPropView.AddTab.TasksNEvents"), ViewID.TasksEvents, Helper.InitMultiViewConstructorArgs(typeof(TasksEventsView), 3));
                AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Alarms"), ViewID.Alarms, Helper.InitMultiViewConstructorArgs(typeof(AlarmsView), 3));
            }
			AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Permissions"), ViewID.Acl, typeof(AclView));
            if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
			{
				// Maps are added only when the connection is not to a single host.
				AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Maps"), ViewID.Maps, typeof(Maps.GraphManagerView));
			}
			AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Datastores"), ViewID.Datastores, typeof(DatastoreView));
            AddTabButton(Resource.GetString("DatacenterPropView.AddTab.Networks"), ViewID.Networks, typeof(NetworkView));
		}

        public override ViewEx AddView(ViewID viewId, ViewConstructorProp vcp)
        {
            ViewEx view = base.AddView(viewId, vcp);
            if (viewId == ViewID.Datastores)
            {
                DatastoreView dsView = view as DatastoreView;
                // Double-clicking a datastore row navigates to that datastore through
                // mDatastoreList_DoubleClick.
                dsView.List.DoubleClick += new EventHandler(this.mDatastoreList_DoubleClick);
                DatastoreBrowser.DatastoreCallbacks.RegisterAllCallbacksAndClipboard(dsView, Globals.TheDatastoreBrowserClipboard);
            }
            return view;
        }

        private void AddRemoveTabs()
        {
            VpxClientCommon.NavView.TreeFilters filters = Globals.TheNavView.TreeFilter;
            // Layout is suspended while many tabs are hidden and restored, then resumed without
            // forcing a layout pass.
            SuspendLayout();
            
            // RemoveTab and PutTabBack find tabs by these titles, so each string must resolve to
            // the same text given to AddTabButton.
            string strGettingStarted= Resource.GetString("GroupPropView.AddTab.GettingStarted");
            string strNetworks      =Resource.GetString("DatacenterPropView.AddTab.Networks");
            string strDatastores    =Resource.GetString("DatacenterPropView.AddTab.Datastores");
            string strVM=Resource.GetString("DatacenterPropView.AddTab.VirtualMachines");
            string strHosts=Resource.GetString("DatacenterPropView.AddTab.Hosts");
            string strEvents=Resource.GetString("DatacenterPropView.AddTab.Events");
            string strTaskNEvents=Resource.GetString("DatacenterPropView.AddTab.TasksNEvents");
            string strAlarms=Resource.GetString("DatacenterPropView.AddTab.Alarms");
            string strPermission=  Resource.GetString("DatacenterPropView.AddTab.Permissions");
            string strMaps=Resource.GetString("DatacenterPropView.AddTab.Maps");

            // In a datastore or network tree, every tab is hidden first, and exactly one is
            // restored below.
            if (Convert.ToBoolean(filters & NavView.TreeFilters.DatastoresTreeVM)
                || Convert.ToBoolean(filters & NavView.TreeFilters.NetworksTreeVM))
            {
                this.RemoveTab(strGettingStarted);
                this.RemoveTab(strVM);
                this.RemoveTab(strHosts);
                this.RemoveTab(strEvents);
                this.RemoveTab(strTaskNEvents);
                this.RemoveTab(strAlarms);
                this.RemoveTab(strMaps);
                this.RemoveTab(strPermission);
                this.RemoveTab(strDatastores);
                this.RemoveTab(strNetworks);
            } 
            
            // If both filter flags are set, the datastore branch wins because it is checked first.
            if (Convert.ToBoolean(filters& NavView.TreeFilters.DatastoresTreeVM))
            {
                this.PutTabBack(strDatastores);
            } 
            else if (Convert.ToBoolean(filters& NavView.TreeFilters.NetworksTreeVM))
            {
                this.PutTabBack(strNetworks);
            } 
            else 
            {
                // Getting Started comes back only if the registry has not disabled it.
                if (!this.TabDisabledInRegistry(strGettingStarted)) 
                {
                    this.PutTabBack(strGettingStarted);
                }
                this.PutTabBack(strVM);
                this.PutTabBack(strHosts);
                this.PutTabBack(strEvents);
                this.PutTabBack(strTaskNEvents);
                this.PutTabBack(strAlarms);
                this.PutTabBack(strMaps);
                this.PutTabBack(strPermission);
                // In the plain tree, the datastore and network tabs are hidden while the other
                // tabs are restored.
                this.RemoveTab(strDatastores);
                this.RemoveTab(strNetworks);
            }
            
            ResumeLayout(false);
            
        }

		public override void OnNavViewTreeStyleChanged()
		{
		    // Tabs are recomputed before the base class handles the style change.
		    AddRemoveTabs();
 			base.OnNavViewTreeStyleChanged();
		}



		private void mDatastoreList_DoubleClick(object sender, EventArgs e)
		{
			DatastoreList dsList = sender as DatastoreList;
			VpxDebug.Assert(dsList != null);
			// Navigation happens only with exactly one selected row, whose tag holds the managed
			// object.
			if (dsList.SelectedItems.Count == 1)
			{
				Globals.TheApp.NavigateTo((VirtualInfrastructure.ManagedObject)((ItemInfo)dsList.SelectedItems[0].Tag).Tag);
			}
		}
	}
}
