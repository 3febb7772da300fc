/*
 * Shows the cluster "getting started" HTML page and keeps three of its commands (create VM, new
 * resource pool, add host) enabled or disabled as permissions and inventory change. Three enabled
 * flags start true; inventory, node-data and permission callbacks recompute them, and each
 * callback then calls SetHTMLCommands to pass the disabled command names to the page.
 * RefreshManagedObjectRelatedData registers the node and permission handlers for the current
 * managed object. CleanupManagedObjectRelatedData resets the flags and removes those handlers, and
 * the inventory listener added in the constructor is removed in BeforeDispose.
 */
using System;

namespace VpxClient.GettingStarted
{
	  public class ClusterHtmlView : VpxClient.GettingStarted.HtmlViewBase
   {
			/// <summary>
			/// Names sent to the page in mDisabledMethods so it can disable the matching commands.
			/// </summary>
			private const string HTML_METHOD_NAME_CREATE_VM = "Vmomi.Folder.CreateVm";
			private const string HTML_METHOD_NAME_NEW_RP = "Vmomi.ResourcePool.CreateResourcePool";
			private const string HTML_METHOD_NAME_ADD_HOST = "Vmomi.ClusterComputeResource.AddHost";
			/// <summary>
			/// Size of the disabled-name array; it equals the number of names above, so the array
			/// cannot overflow even when all three are disabled.
			/// </summary>
			private const Int32 METHOD_NAME_COUNT = 3;

			private System.ComponentModel.IContainer components = null;

			/// <summary>
			/// All three flags are true until a callback recomputes them, and cleanup sets them
			/// back to true.
			/// </summary>
			private bool mAddHostEnabled = true;
			private bool mCreateVMEnabled = true;
			private bool mNewResourcePoolEnabled = true;

			public ClusterHtmlView()
			{
				 InitializeComponent();
				 LoadHtml();

				VpxClient.Common.Globals.Vmomi.Service.Inventory.InventoryChangeListeners += 
						 OnInventoryChanged;
			}

			public override void BeforeDispose()
			{
				 base.BeforeDispose();

				 this.VIService.Inventory.InventoryChangeListeners -= OnInventoryChanged;
			}

			public void AddHost()
			{
				 Vmomi.ClusterComputeResource hostFolder =
						 this.ManagedObject as Vmomi.ClusterComputeResource;

				 VpxClient.Common.UiCommands.Cluster.AddHost(hostFolder, null);
			}

			public void CreateVM()
			{
				 Vmomi.ManagedEntity virtualMachineFolder = this.ManagedObject as Vmomi.ManagedEntity;
				 VpxClient.Common.UiCommands.VirtualMachine.NewVM(virtualMachineFolder);
			}

			public void NewResourcePool()
			{
				 // If ManagedObject is not a ClusterComputeResource, the "as" gives null and the
				 // GetResourcePool call throws NullReferenceException.
				 VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(((Vmomi.ComputeResource)(this.ManagedObject as
						 Vmomi.ClusterComputeResource)).GetResourcePool(), null, null);
			}

			protected override void CleanupManagedObjectRelatedData()
			{
				 // With no managed object set, the flags are left unchanged and no handlers are
				 // removed.
				 if (mManagedObject == null)
				 {
					  return;
				 }

				 // Resetting the flags means the next managed object starts with every command
				 // enabled until its permission callback runs.
				 this.mAddHostEnabled = true;
				 this.mCreateVMEnabled = true;
				 this.mNewResourcePoolEnabled = true;

				 this.UndoClusterSpecificExternallyRegisteredHandlers();
				 base.CleanupManagedObjectRelatedData();
			}

			override protected void LoadHtml()
			{
				 this.NavigateTo("Getting_Started\\gs_what_is_cluster.html");
			}

			override protected VpxClient.GettingStarted.HtmlViewBase.InvokeJavascriptResult SetHTMLCommands()
			{
				 // Unused slots stay null, so the disabled names are packed at the front. For
				 // example, if only add host is disabled, the array is [ADD_HOST, null, null].
				 object[] localdisabledMethods = new object[METHOD_NAME_COUNT];

				 Int32 methodIndex = Convert.ToInt32(0);
				 if (!this.mCreateVMEnabled)
				 {
					  localdisabledMethods[methodIndex++] =
								 HTML_METHOD_NAME_CREATE_VM;
				 }
				 if (!this.mNewResourcePoolEnabled)
				 {
					  localdisabledMethods[methodIndex++] =
								 HTML_METHOD_NAME_NEW_RP;
				 }
				 if (!this.mAddHostEnabled)
				 {
					  localdisabledMethods[methodIndex++] =
								 HTML_METHOD_NAME_ADD_HOST;
				 }

				 mDisabledMethods = localdisabledMethods;
				 return base.SetHTMLCommands();
			}

			override protected void RefreshManagedObjectRelatedData()
			{
				 // This is a hard cast, so a node that is not a ClusterNode throws
				 // InvalidCastException. A null node would fail on the next line.
				 VmomiSupport.ClusterNode cluster = (VmomiSupport.ClusterNode)
						 this.VIService.Inventory.GetNode(this.ManagedObject);

				 cluster.DataChangeListeners +=
						 cNode_InventoryTreeNodeChanged;

				 // OnDisabledMethodChange runs when permissions for this entity change, and
				 // UndoClusterSpecificExternallyRegisteredHandlers removes it.
				 this.VIService.PermissionsManager.AddHandler(this.ManagedObject as
						 Vmomi.ManagedEntity,
						 this.OnDisabledMethodChange);

				 base.RefreshManagedObjectRelatedData();
			}

			private void UndoClusterSpecificExternallyRegisteredHandlers()
			{
				 VmomiSupport.ClusterNode cluster = (VmomiSupport.ClusterNode)
						 this.VIService.Inventory.GetNode(this.ManagedObject);

				 // The node may be gone from the inventory by cleanup time, so the unsubscribe is
				 // skipped when it is null.
				 if (cluster != null)
				 {
					  cluster.DataChangeListeners -=
								 cNode_InventoryTreeNodeChanged;
				 }

				 this.VIService.PermissionsManager.RemoveHandler(this.mManagedObject as
						 Vmomi.ManagedEntity,
						 this.OnDisabledMethodChange);
			}

			private void OnInventoryChanged(VmomiSupport.InventoryData inventory,
					System.Collections.Generic.List<VmomiSupport.InventoryTreeNode> changedNodes,
					System.Collections.Generic.List<VmomiSupport.InventoryTreeNode> removedNodes)
			{
				 // Only changes to hosts under this cluster, added or removed, affect whether
				 // create VM is offered.
				 if (VpxClient.Common.Util.Helper.ContainsClusterChildHost(changedNodes,
							 this.ManagedObject) || VpxClient.Common.Util.Helper.ContainsClusterChildHost(
							 removedNodes, this.ManagedObject))
				 {
					  mCreateVMEnabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInCluster(mManagedObject);
					  SetHTMLCommands();
				 }
			}

			private void cNode_InventoryTreeNodeChanged(VmomiSupport.InventoryTreeNode node)
			{
				 // Data changes from other node kinds leave the flags alone.
				 if (!(node is VmomiSupport.ClusterNode))
				 {
					  return;
				 }

				 mCreateVMEnabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInCluster(mManagedObject);
				 SetHTMLCommands();
			}

			private void OnDisabledMethodChange(VmomiSupport.EntityDisabilityUpdateArgs e)
			{
				 // Add host is enabled only when the privilege for AddHost is held and that method
				 // is not among e.DisabledMethods. The other two flags come from the cluster-level
				 // checks below.
				 this.mAddHostEnabled = VpxClient.Common.Util.Helper.HasPrivilege(
						 (Vmomi.ManagedEntity)this.ManagedObject, e.DisabledMethods,
						 VmomiSupport.MetaTypes.Vmomi.ClusterComputeResource.AddHost,
						 VpxClient.Common.Util.Helper.GetPrivilegeForMethod(
						 VmomiSupport.MetaTypes.Vmomi.ClusterComputeResource.AddHost));

				 this.mNewResourcePoolEnabled = VpxClient.Common.Util.Helper.ShowNewResPoolCommandInCluster(
						 mManagedObject);
				 this.mCreateVMEnabled = VpxClient.Common.Util.Helper.ShowNewVmCommandInCluster(mManagedObject);

				 this.SetHTMLCommands();
			}

			override protected void Dispose(bool disposing)
			{
				 if (disposing && (components != null))
				 {
					  components.Dispose();
				 }
				 base.Dispose(disposing);
			}

			#region Component Designer generated code
			private void InitializeComponent()
			{
				 this.components = new System.ComponentModel.Container();
				 this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			}
			#endregion
	  }
}
