/*
 * Builds the tab set for a farm-level property view by registering tab buttons, each pairing a
 * localized caption with a view identifier and either a view type or arguments from
 * Helper.InitMultiViewConstructorArgs. The tab list depends on Inventory.IsSingleHost: single-host
 * connections get an Events tab and no Maps tab, while others get Tasks & Events, Alarms and Maps
 * tabs.
 */
using System.Windows.Forms;
using VpxClientCommon.Util;

namespace VpxClient
{
   public class FarmPropView : VpxClientCommon.PropViewBase
   {
      /// <summary>
      /// Each tab is registered by a separate AddTabButton call, and IsSingleHost is read once for
      /// each conditional block.
      /// </summary>
      public FarmPropView()
      {
         this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.GettingStarted"),
             EvteTo.CustomControls.ViewID.vnGettingStarted,
             /* NO Argument! */ typeof(VpxClient.GettingStarted.FolderHtmlView)
         );

         this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.VirtualMachines"),
             EvteTo.CustomControls.ViewID.vnVMList,
             /* NO Argument! */ typeof(VMView)
         );

         this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.Hosts"),
             EvteTo.CustomControls.ViewID.vnHostList,
             /* NO Argument! */ typeof(HostView)
         );

         if (Common.Globals.Vmomi.Service.Inventory.IsSingleHost) {
            // for single-host connections, we just show the host's events
            this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.Events"),
                EvteTo.CustomControls.ViewID.vnEventList,
                /* NO Argument! */ typeof(EventView));
         } else {
            // for all others we show tasks & events, and the alarms
            this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.TasksNEvents"),
                EvteTo.CustomControls.ViewID.vnTasksNEventsList,
                Helper.InitMultiViewConstructorArgs(typeof(TasksEventsView), 3));
            this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.Alarms"),
                EvteTo.CustomControls.ViewID.vnAlarmList,
                Helper.InitMultiViewConstructorArgs(typeof(AlarmsView), 3));
         }

         this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.Permissions"),
             EvteTo.CustomControls.ViewID.vnPermissionList,
             /* NO Argument! */ typeof(AclView)
         );

         // This check repeats the one above, so the Maps tab is added after Permissions only on
         // multi-host connections.
         if (!Common.Globals.Vmomi.Service.Inventory.IsSingleHost) {
            // not available on single-host connections
            this.AddTabButton(Common.Localization.Resource.GetString("FarmPropView.AddTab.Maps"),
                EvteTo.CustomControls.ViewID.vnMaps,
                /* NO Argument! */ typeof(VpxClient.Maps.GraphManagerView)
            );
         }
      }
   }
}
