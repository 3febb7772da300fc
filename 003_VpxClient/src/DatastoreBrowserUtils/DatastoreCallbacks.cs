/*
 * Wires up the datastore browser: RegisterAllCallbacksAndClipboard gives a DatastoreView a
 * clipboard, a VM-registration handler and a context-menu handler. The registration handler runs a
 * RegisterVmWizard for the chosen path and disposes of it afterward. The context-menu handler
 * builds an inventory menu for the current selection and enables inline rename when the name
 * column is visible and at most one item is selected. It also passes the first selected item's
 * accessibility on to the menu.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VmomiSupport;

using Vmomi.Core;


using Vmomi.Host;

using VpxClientCommon.DatastoreBrowserClient;

using EvteTo.CustomControls;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClientCommon;

#endregion

namespace VpxClient.DatastoreBrowserUtils
{
   #region DatastoreCallbacks
   public class DatastoreCallbacks
   {

      public static void RegisterVMCallback(Form parentForm, string pathName, bool asTemplate)
      {
         // The using block disposes of the wizard once Run returns.
         using (RegisterVmWizard wizard = new RegisterVmWizard(pathName, asTemplate))
         {
            wizard.Run(parentForm);
         }
      }

      public static void DatastoreBrowserContextMenuActivated(DatastoreList datastoreList,
                                                              Point pt, DiskPartitionInfoArray diskInfoArray)
      {
         ArrayList selections = datastoreList.GetSelection();
         InventoryContextMenus cm = new InventoryContextMenus(selections, true);
         cm.ArrDiskPartitions = diskInfoArray;
         // Hook up the rename on the data store here.
         if (!datastoreList.ColumnHidden(ColumnHeader.Name) && selections.Count <= 1)
         {
            // The handler captures datastoreList and opens a text box on the Name column of
            // whatever item is first in SelectedItems when the menu item is clicked, not when the
            // menu is built.
            cm.DatastoreRename.Click += delegate(System.Object o, System.EventArgs e)
            { datastoreList.CreateTextBox(datastoreList.SelectedItems[0],ColumnHeader.Name); };
         }

         // This reads SelectedItems[0] only when an item is selected; otherwise the item info is null.
         DatastoreList.DatastoreItemInfo selecteInterItemInfo = datastoreList.SelectedItems.Count > 0 ?
         (DatastoreList.DatastoreItemInfo)datastoreList.GetDSItemInfo(datastoreList.SelectedItems[0]) : null;

         // Stays true when nothing is selected or the item has no summary, so the menu treats an
         // unknown state as accessible.
         bool isaccessible = true;
         if((selecteInterItemInfo != null) && (selecteInterItemInfo.summary != null))
         {
            isaccessible  = selecteInterItemInfo.summary.Accessible;
         }
         cm.ShowDatastoreMenu(pt, datastoreList.ManagedObject, selecteInterItemInfo, isaccessible);
      }

      // Registering all the Callbacks
      public static void RegisterAllCallbacksAndClipboard(DatastoreView view,
                                                       VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserClipboard clipBoard)
      {

         // The view keeps this clipboard object, so all browsers given the same instance share one
         // clipboard.
         view.Clipboard = clipBoard;
         // Register a call back for registering a VM with a datastore.
         view.RegisterVMCallback = new DatastoreExplorerControl.RegisterSelectedVMHandler(RegisterVMCallback);

         // Register a context menu activated call back.
         view.List.OnContextMenuActivated +=
                  new DatastoreList.OnContextMenuActivate(DatastoreBrowserContextMenuActivated);
      }

   }
   #endregion
}
