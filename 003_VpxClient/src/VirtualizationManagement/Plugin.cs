/*
 * Registers a consolidation view in the global inventory and a consolidation-settings item in the
 * Administration menu. It does so only when a virtualization manager is present, the user holds
 * Global.CapacityPlanning on the inventory root, and the collector discovery service is not
 * reported as not installed. The view builds its RootView on first activation and refreshes the
 * Getting Started tab on every activation. The menu item's first activation wires a click handler
 * that opens a modal FormStatus dialog.
 */
using System;
using VpxClient.VirtualizationManagement.Setup;
using EvteTo.VIClient.Plugins;
using VpxClientCommon.WizardFramework;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using System.Windows.Forms;

namespace VpxClient.VirtualizationManagement
{
   class Plugin : EvteTo.VIClient.Plugins.Plugin
   {
      /// <summary>
      /// Health detail key looked up by IsCollectorInstalled; its value is compared
      /// case-insensitively against NOT_INSTALLED.
      /// </summary>
      const string COLLECTOR_DISCOVERY_SERVICE = "com.evteto.consolidation.EvteToDiscoverySvc";
      const string NOT_INSTALLED = "notinstalled";

      public void Load(EvteTo.VIClient.Plugins.VIApp viApp)
      {
			if(Helpers.VirtualizationManager != null)
			{
				Vmomi.ManagedEntity moRootEntity = Globals.Vmomi.Service.Inventory.Root.ManagedObject as Vmomi.ManagedEntity ;
				// The privilege is checked on the inventory root entity; without it Load returns
				// before any view or menu is added.
				bool hasPriv = VpxClientCommon.Util.Helper.CheckPrivilegeOnEntity(Globals.Vmomi.Service,
																				  moRootEntity, 
																				  VmomiSupport.PrivilegeIds.Global.CapacityPlanning);

				if (!hasPriv)
				{
					VirtualInfrastructure.Utils.Log.Trace("Consolidation is not visible  - No privilege of Global.CapacityPlanning");
					return;
				}
		
				if(!IsCollectorInstalled())
				{
					VirtualInfrastructure.Utils.Log.Trace("Consolidation is not visible  - Collector not installed");
					return;
				}
	
				mConsolidationView = viApp.Views[EvteTo.VIClient.Plugins.TypeStrings.Inventory.Global].
                     Add(Resource.GetString("VirtualizationManagement.Plugin.Consolidation"));
				mConsolidationView.Image = Resource.GetImage("virtualizationManagement/main-button");
				mConsolidationView.Activated += new PluginEvent(mConsolidationView_Activated);

				mMenu = viApp.Menus[TypeStrings.MainMenus.Administration].
					Add(Resource.GetString("VirtualizationManagement.Plugin.ConsolidationSettings"));
				mMenu.Activated += new PluginEvent(mMenu_Activated);
			}
      }

		private bool IsCollectorInstalled()
		{
			Vmomi.VirtualizationManager.Health actHealth = Helpers.VirtualizationManager.GetHealth();
		
			ArrayObject details = actHealth.Detail;
			// Only the first detail whose key matches decides the result; if no detail carries
			// that key, the loop ends and the collector is treated as installed.
			foreach(Vmomi.KeyValue detail in details)
			{
				if(detail.Key == COLLECTOR_DISCOVERY_SERVICE)
				{
					if(detail.Value.ToLower() == NOT_INSTALLED)
					{
						return false;					
					}
					else
					{
						return true;
					}
				}
			}
			return true;
		}

      EvteTo.VIClient.Plugins.View mConsolidationView;
      RootView mRootView;
      EvteTo.VIClient.Plugins.Menu mMenu;

      void mMenu_Activated(object sender)
      {
         // The click handler is attached on first activation. Removing the Activated handler right
         // after stops a second activation from attaching it again, since a new delegate for the
         // same method and target compares equal and so unsubscribes the original.
         mMenu.MenuItem.Click += new EventHandler(MenuItem_Click);
         mMenu.Activated -= new PluginEvent (mMenu_Activated);
      }

      void MenuItem_Click(object sender, EventArgs e)
      {
         using(FormStatus wzStatus = new FormStatus())
         {
            wzStatus.ShowDialog();
         }
      }
      
      void mConsolidationView_Activated(object sender)
      {
         // The RootView is built once and kept; later activations reuse it and only refresh the
         // Getting Started tab state.
         if (mRootView == null)
         {
            mRootView = new RootView();
            mRootView.Init(null, null, 0);
            mConsolidationView.Control = mRootView;
         }
         mRootView.ShowOrHideGSTab();
      }
      public void Unload()
      {
      }
   }
}
