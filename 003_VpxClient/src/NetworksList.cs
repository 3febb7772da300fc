/*
 * Lists the Network objects reachable from the managed object the view is bound to. It gives the
 * property collector a traversal that reaches networks from a folder, datacenter, host or virtual
 * machine, and asks only for each network's name and summary. UpdateItem then turns those property
 * changes into the row's text, color and font. For hosts and virtual machines it also listens to
 * the inventory node's network-change event, keeping the last reported array in mNetworks, which
 * AddItems and the handlers use to set Loading. Adding or removing rows notifies the parent
 * NetworkView, and a double-click navigates to the selected network.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

using VpxClientCommon;
using EvteTo.CustomControls;
using Log = VirtualInfrastructure.Utils.Log;

namespace VpxClient
{
	public class  NetworksList : VpxClientCommon.ListViewData
	{
      /// <summary>
      /// Holds the last array reported by the host or virtual machine node. It is null until an
      /// event arrives and is reset on every SetManagedObject, and AddItems treats null as not yet
      /// known.
      /// </summary>
      private Vmomi.NetworkArray mNetworks = null;

      #region Constructor / Dispose
      public NetworksList()
      {
         ListedTypes = new System.Type[]{ typeof( Vmomi.Network) };
      }
      #endregion

   	#region Properties
      /// <summary>
      /// Builds one traversal spec, chosen by the runtime type of the bound object.
      /// </summary>
      protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.TraversalSpec baseSpec = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
            Vmomi.Core.PropertyCollector.SelectionSpec ss = Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
            Type baseType = this.ManagedObject.GetType();
            baseSpec.Type = baseType;
            Vmomi.Core.PropertyCollector.TraversalSpec recurseFoldersTS;

            // A folder spec follows childEntity and selects itself by the name "subfolders", so
            // nested folders are walked recursively, and at each datacenter reached a second spec
            // follows its network property.
            if (baseType == typeof(Vmomi.Folder))
            {
               baseSpec.Path = VmomiSupport.MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity;
               baseSpec.Name = "subfolders";
               ss.Name = baseSpec.Name;
               baseSpec.SelectSet.Append(ss);

               recurseFoldersTS = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
               recurseFoldersTS.Type = typeof(Vmomi.Datacenter);
               recurseFoldersTS.Path = VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Network;
               baseSpec.SelectSet.Append(recurseFoldersTS);
            }
            else if (baseType == typeof(Vmomi.Datacenter))
            {
               baseSpec.Path = VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Network;
            }
            else if (baseType == typeof(Vmomi.HostSystem))
            {
               baseSpec.Path = VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Network;
            }
            else if (baseType == typeof(Vmomi.VirtualMachine))
            {
               baseSpec.Path = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network;
            }

            // An object of any other type gets a spec with only its Type set.
            Vmomi.Core.PropertyCollector.SelectionSpecArray selSpecs = new Vmomi.Core.PropertyCollector.SelectionSpecArray();
            selSpecs.Append(baseSpec);
            return selSpecs;
         }
      }
      protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
      {
         get
         {
            Vmomi.Core.PropertyCollector.PropertySpec networkPropSpec;
            Vmomi.Core.PropertyCollector.PropertySpecArray propSpecs = new Vmomi.Core.PropertyCollector.PropertySpecArray();

            networkPropSpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            // Only name and summary are requested, which are exactly the two paths UpdateItem
            // handles.
            networkPropSpec.Type = typeof(Vmomi.Network);
            networkPropSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.Network.PropertyPath.Name);
            networkPropSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.Network.PropertyPath.Summary_);
            propSpecs.Append(networkPropSpec);

            return propSpecs;
         }
      }
      #endregion

      #region Public methods
      public override void AddItems(VirtualInfrastructure.ManagedObject mo)
      {
         try
         {
            VmomiSupport.InventoryTreeNode objNode = Globals.Vmomi.Service.Inventory.GetNode(mo);
            // Loading is true while no array has been reported yet or the last one was non-empty.
            // Example: a host whose node reported 0 networks starts with Loading false.
            Loading = (mNetworks == null) || (mNetworks.Count > 0);
            if (objNode is VmomiSupport.DatacenterNode)
            {
               // For a datacenter, Loading instead depends on whether the inventory holds a
               // Network child under that node.
               Loading = Helper.InventoryHasChildOfType(objNode, typeof(Vmomi.Network));
            }
            base.AddItems(mo);
         }
         catch
         {
            // If the node lookup or base.AddItems throws, Loading is cleared and the exception is
            // not rethrown.
            if (Loading)
            {
               Loading = false;
            }
         }
      }
      public override void DoContextMenu(ListViewItem item, Point pt)
      {
         // The menu appears only when GetSelection returns a list, and item.Text passes the
         // clicked row's caption.
         ArrayList selection = GetSelection();
         if (selection != null)
         {
            InventoryContextMenus cm = new InventoryContextMenus(selection, true);
            cm.ShowNetworkMenu(pt, m_managedObject, item.Text);
         }
      }
     public override bool AddSubItems(ListViewItem item, object obj)
      {
         try
         {
            // Creates one empty text sub-item, which UpdateItem then fills from the change set
            // passed in as obj. Returns true unless building the row throws, in which case the
            // error is logged and false is returned.
            AddTextSubItem(item, "Network", 0, "");
            ((ItemInfo)item.Tag).Style = ItemStyle.LINK;
            UpdateItem(item, obj as Vmomi.Core.PropertyCollector.ChangeArray);
            return true;
         }
         catch (Exception e)
         {
            Log.Trace(e, "listerror");
         }
         return false;
      }
      public override ListViewItem AddItem(object tag, object obj)
      {
         ListViewItem item = base.AddItem(tag, obj);
         ((NetworkView)this.Parent).OnItemAdded();
         return item;
      }
      protected override void RemoveItem(object tag)
      {
         ((NetworkView)this.Parent).OnItemRemoved();
         base.RemoveItem(tag);
      }
      public override void SetManagedObject(VirtualInfrastructure.ManagedObject mo)
      {
         // Must run before base.SetManagedObject replaces ManagedObject, because DoCleanUp
         // unsubscribes from the node of the object that is still bound.
         DoCleanUp();
         mNetworks = null;
         if (mo is Vmomi.HostSystem)
         {
            VmomiSupport.HostSystemNode hNode = (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mo);
            // Only host and virtual machine nodes are subscribed, so for any other object
            // mNetworks stays null.
            hNode.NetworksChangeListeners += new VmomiSupport.HostSystemNode.NetworksChangeHandler(hNode_NetworksChangeListeners);
         }
         else if (mo is Vmomi.VirtualMachine)
         {
            VmomiSupport.VirtualMachineNode vNode = (VmomiSupport.VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(mo);
            vNode.NetworksChangeListeners += new VmomiSupport.VirtualMachineNode.NetworksChangeHandler(vNode_NetworksChangeListeners);
         }

         base.SetManagedObject(mo);
      }
      protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.ChangeArray changeSet)
      {
         try
         {
            TextObject txt;

            foreach (Vmomi.Core.PropertyCollector.Change change in changeSet)
            {
               // A name change sets the row text, and ImageIndex 0 selects the column's only
               // image.
               if (change.Name == VmomiSupport.MetaTypes.Vmomi.Network.PropertyPath.Name)
               {
                  txt = GetObject(item.SubItems[0]) as TextObject;
                  txt.TextList[0] = change.Val as string;
                  txt.ImageIndex = 0;
                  item.SubItems[0].Text = txt.TextList[0];
               }
               else if (change.Name == VmomiSupport.MetaTypes.Vmomi.Network.PropertyPath.Summary_ &&
                        change.Val != null)
               {
                  txt = GetObject(item.SubItems[0]) as TextObject;
                  Vmomi.Network.Summary summary = (Vmomi.Network.Summary)change.Val;
                  // An inaccessible network takes the summary name, wrapped in the inactive text,
                  // and is shown gray and italic. An accessible one takes the summary name and the
                  // list's own color and font.
                  if (! summary.Accessible)
                  {
                     txt.TextList[0] = String.Format(Resource.GetString("vpxClient.DatastoreList.Inactive"), summary.Name);
                     item.ForeColor = SystemColors.GrayText;
                     item.Font = new Font(Font, FontStyle.Italic);
                  }
                  else
                  {
                     txt.TextList[0] = summary.Name;
                     item.ForeColor = ForeColor;
                     item.Font = Font;
                  }
                  // When a set holds both a name and a summary change, the one that comes later in
                  // the array decides the text.
                  item.SubItems[0].Text = txt.TextList[0];
               }
            }
         }
         catch (Exception e)
         {
            Log.Trace(e, "listerror");
         }

         // Runs even when the loop threw, with the same change set.
         base.UpdateItem(item, changeSet);
      }
      #endregion

      #region Protected overrides
      protected override void OnDoubleClick(EventArgs e)
      {
         base.OnDoubleClick(e);
         // Navigates only when exactly one row is selected, using the managed object stored in
         // that row's ItemInfo tag.
         if (SelectedItems.Count == 1)
         {
            Globals.TheApp.NavigateTo((VirtualInfrastructure.ManagedObject)((ItemInfo)SelectedItems[0].Tag).Tag);
         }
      }
      #endregion

      #region Private event handlers
      private void hNode_NetworksChangeListeners(VmomiSupport.HostSystemNode node, Vmomi.NetworkArray networks)
      {
         // A null or empty array clears Loading at once. A non-empty one leaves Loading as it is
         // and is only stored for the next AddItems.
         if ((networks == null) || (networks.Count == 0))
         {
            Loading = false;
         }

         mNetworks = networks;
      }
      private void vNode_NetworksChangeListeners(VmomiSupport.VirtualMachineNode node, Vmomi.NetworkArray networks)
      {
         // Applies the same rule as the host handler.
         if ((networks == null) || (networks.Count == 0))
         {
            Loading = false;
         }

         mNetworks = networks;
      }
      #endregion

      #region Clean Up
      private void DoCleanUp()
      {
         if (ManagedObject is Vmomi.HostSystem)
         {
            VmomiSupport.HostSystemNode hNode = (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(ManagedObject);
            // A null node means the inventory no longer has the object, so there is nothing to
            // detach.
            if (hNode != null)
            {
               hNode.NetworksChangeListeners -= new VmomiSupport.HostSystemNode.NetworksChangeHandler(hNode_NetworksChangeListeners);
            }
         }
         else if (ManagedObject is Vmomi.VirtualMachine)
         {
            VmomiSupport.VirtualMachineNode vNode = (VmomiSupport.VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(ManagedObject);
            if (vNode != null)
            {
               // A new delegate can remove the handler because delegate equality compares target
               // and method, so this matches the one added in SetManagedObject.
               vNode.NetworksChangeListeners -= new VmomiSupport.VirtualMachineNode.NetworksChangeHandler(vNode_NetworksChangeListeners);
            }
         }
      }
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Node subscriptions are removed only on explicit disposal, not on the finalizer path.
            DoCleanUp();
         }
         base.Dispose(disposing);
      }
      #endregion
   }
}
