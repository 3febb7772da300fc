/*
 * Developer shortcuts: TakeDebugAction runs a test action for several Ctrl+Alt key combinations,
 * using the nav view's selection or the global service connection. The file also holds a toggled
 * loop of remote RetrieveContent calls and a lazily created selection-change repeater.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using VpxClientCommon;
using VpxClient.Common.Controls;
using VirtualInfrastructure;

namespace VpxClient.Common
{
	public class Devel
	{
		public static void NotImplemented()
		{
			VpxClientCommon.Util.Dialogs.ShowError("NOT IMPLEMENTED", "Ouch");
		}
		
		public static void TakeDebugAction(object sender, KeyEventArgs e)
		{
			NavView navView = Globals.TheNavView;
			
			// Nothing happens unless both Alt and Control are held; E, F and unlisted keys do
			// nothing.
			if (e.Alt && e.Control) {
				switch (e.KeyCode)
				{
					// activate the cluster browser
					case Keys.C:
					{
						using (ManagedEntityBrowser browser = new ManagedEntityBrowser())
						{
							// The selection is cast to ManagedEntity, so another kind of selection
							// makes the cast throw before the browser opens.
							browser.Run((Vmomi.ManagedEntity) navView.SelectedObject, ManagedEntityBrowser.BrowseFilter.ComputeResourceFolder);
						}
					}
						break;

					// activate the datastore browser
					case Keys.D:
					{
						// A datacenter must be selected; each datastore's Suid appears in its own
						// error dialog, one after another.
						Vmomi.Datacenter datacenter = (Vmomi.Datacenter) navView.SelectedObject;
						Vmomi.DatastoreArray datastores = datacenter.GetDatastore();
						for (int idx=0; idx < datastores.Count; idx++)
						{
							VpxClientCommon.Util.Dialogs.ShowError("datastores", datastores[idx].Suid);
						}
					}
						break;
						
					case Keys.E:
					case Keys.F:
						break;

					case Keys.G:
						GC.Collect();
						break;
						
					case Keys.L:
					{
						// check that the Vpx Legacy Template Mgmt is accessible
						object legacyTemplateManager = Globals.Vmomi.InternalServiceContent.LegacyTemplateManager;
					}
						break;

					// test the performance of remote calls
					case Keys.R:
					{
						// toggle the flag
						MustBeRunningRemoteMethodStressTest = !MustBeRunningRemoteMethodStressTest;
						// The first press sets the flag and enters the loop. Because the loop
						// pumps messages, a second press is handled inside it: it clears the flag
						// and returns at once, and the outer loop then stops.
						RemoteMethodStressTest();
					}
						break;

					// activate the VM folder browser
					case Keys.V:
					{
						using (ManagedEntityBrowser browser = new ManagedEntityBrowser())
						{
							browser.Run((Vmomi.ManagedEntity) navView.SelectedObject, ManagedEntityBrowser.BrowseFilter.VirtualMachineFolder);
						}
					}
						break;
				}
			}
		}
		
		static bool MustBeRunningRemoteMethodStressTest = false;
		
		static void RemoteMethodStressTest()
		{
			Vmomi.ServiceInstance serviceInstance = Globals.Vmomi.ServiceInstance;
			while (MustBeRunningRemoteMethodStressTest)
			{
				serviceInstance.RetrieveContent();
				
				// give others a chance to run
				Application.DoEvents();
			}
		}
		
		internal static VpxClient.DevTools.SelectionChangeRepeater RepeatedSelectionChangeTest
		{
			get
			{
				if (msRepeatedSelectionChangeTest == null)
				{
					// Created on first access and reused afterwards, so the nav view and property
					// view must already exist then.
					msRepeatedSelectionChangeTest = new VpxClient.DevTools.SelectionChangeRepeater(Globals.TheNavView, Globals.TheApp.MainView.InventoryView.PropView);
				}
				
				return msRepeatedSelectionChangeTest;
			}
		}
		static VpxClient.DevTools.SelectionChangeRepeater msRepeatedSelectionChangeTest;
	}
}
