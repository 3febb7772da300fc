/*
 * Builds the tabs of the virtual machine properties view and keeps them in line with the selected
 * VM. The constructor adds the full set, with Events only for a single host and Tasks & Events,
 * Alarms, Permissions and Maps only otherwise. SetObject subscribes to the VM's inventory node and
 * calls AddRemoveTabs, and the node's change notices call it again.
 * CleanupManagedObjectRelatedData removes that subscription. AddRemoveTabs hides or restores tabs
 * by their localized titles, so those strings must match the ones passed to AddTabButton.
 */
using System;

using VmomiSupport;
using VpxClient.Common;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VpxClientCommon;

namespace VpxClient
{
   /// <summary>
   /// Summary description for VMPropView.
   /// </summary>
   public class VMPropView : PropViewBase
   {
      #region Constructor
      public VMPropView()
      {
         AddTabButton(Resource.GetString("VMPropView.AddTab.GettingStarted"), 
            EvteTo.CustomControls.ViewID.GettingStarted, typeof(VpxClient.GettingStarted.VMHtmlView));
		 AddTabButton(Resource.GetString("VMPropView.AddTab.Summary"), 
             EvteTo.CustomControls.ViewID.SummaryTab, typeof(SummaryView));
         AddTabButton(Resource.GetString("VMPropView.AddTab.Performance"), 
                      EvteTo.CustomControls.ViewID.VMPerformance, typeof(VpxClient.Performance.PerformanceView));
         // The single-host check is made once, when the view is built; later changes to it are not
         // reflected in this tab set.
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            // Only add event view for standalone hosts.
            AddTabButton(Resource.GetString("VMPropView.AddTab.Events"), 
                EvteTo.CustomControls.ViewID.VMEvents, typeof(EventView));
         }
         else 
         {
            AddTabButton(Resource.GetString("VMPropView.AddTab.TasksNEvents"), 
               EvteTo.CustomControls.ViewID.TasksNEvents,
               VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(TasksEventsView), 
                                                 MultiView.ViewType.VirtualMachine));
         }
         if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            AddTabButton(Resource.GetString("VMPropView.AddTab.Alarms"), 
               EvteTo.CustomControls.ViewID.VMAlarms,
               VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(AlarmsView), 
                                                 MultiView.ViewType.VirtualMachine));
         }
         AddTabButton(Resource.GetString("VMPropView.AddTab.Console"), 
                      EvteTo.CustomControls.ViewID.VMConsole, typeof(ConsoleView));
         if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            AddTabButton(Resource.GetString("VMPropView.AddTab.Permissions"), 
                         EvteTo.CustomControls.ViewID.VMPermissions, typeof(AclView));
			AddTabButton(Resource.GetString("VMPropView.AddTab.Maps"), 
                         EvteTo.CustomControls.ViewID.VMGraphManager, typeof(VpxClient.Maps.GraphManagerView));
         }
      }
      #endregion

      #region Methods from VpxClientCommon.PropViewBase

      /// <summary>
      /// Cleanup managed-object related data which does not need to be 
      /// preserved across Disconnect/Connect.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData()
      {
         if (null != this.ManagedObject)
         {
            // Looks up the node of the object the view still holds, so the handler is detached
            // from the node it was attached to in SetObject.
            VirtualMachineNode vmNode = 
                    (VirtualMachineNode) Globals.Vmomi.Service.Inventory.GetNode(this.ManagedObject);
            if (null != vmNode)
            {
               // Removing a new delegate instance works because delegates compare equal when they
               // have the same target and method.
               vmNode.DataChangeListeners -= new InventoryNodeChangeHandler(vmNode_InventoryTreeNodeChanged);
            }
         }

         base.CleanupManagedObjectRelatedData();
      }

	  /// <summary>
      /// Sets the ManagedObject of this view to obj.
      /// </summary>
      /// <param name="obj">The managed object to set</param>
      public override void SetObject(ManagedObject obj)
      {
         if (null != obj)
         {
            // The direct cast assumes obj is a virtual machine with a VirtualMachineNode in the
            // inventory.
            VirtualMachineNode vmNode = 
               (VirtualMachineNode) Globals.Vmomi.Service.Inventory.GetNode(obj);

            vmNode.DataChangeListeners += 
               new InventoryNodeChangeHandler(vmNode_InventoryTreeNodeChanged);

            // The tabs are adjusted before base.SetObject hands the object on.
            AddRemoveTabs(vmNode);
         }

         base.SetObject(obj);
      }
      #endregion
      #region AddRemoveTabs

      private void AddRemoveTabs(VirtualMachineNode vmNode)
      {
         // Returns early for a single host, where the tabs handled below were not added by the
         // constructor (Alarms, Maps) or are not changed (Performance, Console).
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            // For standalone hosts, NOOP, the controlled views won't load
            // in this case.
            return;
         }

         if (null == vmNode || null == vmNode.ManagedObject)
         {
            return;
         }


         SuspendLayout();
                  

         // Tabs are found by their localized title, the same resource string the constructor used
         // when adding them.
         string performance = VpxClient.Common.Localization.Resource.GetString("VMPropView.AddTab.Performance");
         // Templates lose Performance, Alarms and Console; other VMs get them back through
         // PutTabBack.
         if (vmNode.IsTemplate)
         {
            RemoveTab(performance);
         }
         else
         {
            PutTabBack(performance);
         }

         string alarms = VpxClient.Common.Localization.Resource.GetString("VMPropView.AddTab.Alarms");
         if (vmNode.IsTemplate)
         {
            RemoveTab(alarms);
         }
         else
         {
            PutTabBack(alarms);
         }

         string console = VpxClient.Common.Localization.Resource.GetString("VMPropView.AddTab.Console");
         if (vmNode.IsTemplate)
         {
            RemoveTab(console);
         }
         else
         {
            PutTabBack(console);
         }

         bool needCorrectHost = true;
         // Maps needs the VM's host to be in the inventory; if the host has no node, Maps is
         // hidden even for a normal VM.
         HostSystemNode host =
            (HostSystemNode) Globals.Vmomi.Service.Inventory.GetNode(vmNode.Host);
         InventoryTreeNode hostNode = host;
         if (null == hostNode)
         {
            needCorrectHost = false;
         }

         string maps = Resource.GetString("VMPropView.AddTab.Maps");
         if (vmNode.IsTemplate || needCorrectHost == false)
         {        
            RemoveTab(maps);   
         }
         else
         {     
            PutTabBack(maps);
         }

         // Matches the SuspendLayout above; false skips an immediate layout pass.
         ResumeLayout(false);
      }
      #endregion

      #region InventoryTreeNode changed event handler

      /// <summary>
      /// Raised on data changes of the VM node; a node that is not a VirtualMachineNode arrives as
      /// null and leaves the tabs unchanged.
      /// </summary>
      void vmNode_InventoryTreeNodeChanged(InventoryTreeNode node)
      {
         AddRemoveTabs(node as VirtualMachineNode);
      }
      #endregion
   }
}
