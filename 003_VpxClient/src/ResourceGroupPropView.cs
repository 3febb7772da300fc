using VpxClient.Common;
using EvteTo.CustomControls;
using VpxClientCommon;

using VmomiSupport;

namespace VpxClient
{
	/// <summary>
	/// PropertyView for ResourceGroup view
	/// </summary>
	public class ResourceGroupPropView : PropViewBase
	{

		// Constructor
		public ResourceGroupPropView() : base()
		{
			AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.GettingStarted"), ViewID.GettingStarted,    typeof(VpxClient.GettingStarted.ResourcePoolHtmlView));
			AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.Summary"),         ViewID.ObjectSummary,     typeof(ResourceSummary));
			AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.VirtualMachines"), ViewID.VMs,               typeof(VMView));
			// This view and the tasks and alarms views are built with the three-argument
			// constructor, matching ResourceAllocationView(bool, bool, bool).
			AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.ResourceAllocation"), ViewID.ResourceAllocation, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs( typeof(ResourceAllocationView), 3 ));
				AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.Performance"),     ViewID.PerfReportView,     typeof(VpxClient.Performance.PerformanceView));
				// A single-host connection gets only an events tab. Tasks, alarms and permissions
				// are added only when connected to a multi-host server.
				if (Globals.Vmomi.Service.Inventory.IsSingleHost)
				{
					AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.Events"),           ViewID.HostEvents,         typeof(EventView));
				}
				else
				{
					AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.TasksNEvents"),     ViewID.TasksNEventsView,   
						VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs( typeof(TasksEventsView), 3 ));
					AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.Alarms"),           ViewID.Alarms,             
						VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs( typeof(AlarmsView), 3 ));
					AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.Permissions"),      ViewID.Acl,                typeof(AclView));
				}

				// Don't show Maps in HA mode. Map view can currently not be supended on the C# side so having the Maps view at
				// host level will bring up the GraphManager in the C++ paint loop while the C# thread is released after Suspend which
				// will then crash.
				if ( !Globals.Vmomi.Service.Inventory.IsSingleHost )
					AddTabButton(VpxClient.Common.Localization.Resource.GetString("ResourceGroupPropView.AddTab.Maps"), ViewID.Graph,  typeof(VpxClient.Maps.GraphManagerView));
		}
	}
}
