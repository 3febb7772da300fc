/*
 * Wraps a NavView inventory tree for picking a host, cluster or resource pool, and turns each new
 * tree selection into one of four typed events. Initialize must run first: it binds the tree to
 * the global Vmomi service, sets its filter and subscribes to SelectionChanged. The selection
 * handler ignores a repeat of the last selection, sorts the new object by type, and looks up the
 * extra data the listeners need (root resource pool, compute resource) from the global inventory.
 * SetSelectedObject drives the tree from code and shows an error for objects the inventory does
 * not hold.
 */
using VmomiSupport;

using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime;

using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.Util;

namespace VpxClient.VMMigration
{
   /// Class UserControlNavView.
   /// 
   public class UserControlNavView : System.Windows.Forms.UserControl, INavViewEvents
   {
      #region Member Variables

      // we don't fire nav selection changed events unless we need to - this is what halps us filter the repeats
      private Object mLastSelection = null;

      /// Variable to store event handler for cluster compute resource selected event.
      private NavViewEventHandler mClusterSelected = null;

      /// Variable to store event handler for host system selected event.
      private NavViewEventHandler mHostSystemSelected = null;

      /// Variable to store event handler for resouce pool selected event.
      private NavViewEventHandler mResourcePoolSelected = null;

      /// Variable to store event handler for nothing selected event.
      private EventHandler mNothingSelected = null;

      /// <summary>
      /// The embedded tree; its SelectedObject is the only selection state apart from
      /// mLastSelection.
      /// </summary>
      private VpxClientCommon.NavView mNavView;

      /// Required designer variable.
      private System.ComponentModel.Container components = null;
      #endregion

      #region Events
      /// <summary>
      /// The four events use explicit accessors so that add and remove on the private delegate
      /// fields happen under a lock on this control; the Fire methods invoke those same fields.
      /// </summary>
      public event NavViewEventHandler ClusterComputeResourceSelected
      {
      	add
         {
            lock (this)
            {
               mClusterSelected += value;
            }
         }
      	remove
         {
            lock (this)
            {
               mClusterSelected -= value;
            }
         }
      }

      public event NavViewEventHandler HostSystemSelected
      {
      	add
         {
            lock (this)
            {
               mHostSystemSelected += value;
            }
         }
      	remove
         {
            lock (this)
            {
               mHostSystemSelected -= value;
            }
         }
      }

      public event NavViewEventHandler ResourcePoolSelected
      {
      	add
         {
            lock (this)
            {
               mResourcePoolSelected += value;
            }
         }
      	remove
         {
            lock (this)
            {
               mResourcePoolSelected -= value;
            }
         }
      }

      public event EventHandler NothingSelected
      {
      	add
         {
            lock (this)
            {
               mNothingSelected += value;
            }
         }
      	remove
         {
            lock (this)
            {
               mNothingSelected -= value;
            }
         }
      }
      #endregion

      #region Constructor
      public UserControlNavView()
      {
         InitializeComponent();
      }
      #endregion

      #region Dispose
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region designer generated code
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlNavView));
         this.mNavView = new VpxClientCommon.NavView();
         this.SuspendLayout();
         // 
         // mNavView
         // 
         this.mNavView.AccessibleDescription = ((string)(resources.GetObject("mNavView.AccessibleDescription")));
         this.mNavView.AccessibleName = ((string)(resources.GetObject("mNavView.AccessibleName")));
         this.mNavView.Active = false;
         this.mNavView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNavView.Anchor")));
         this.mNavView.AutoArrangeButtons = false;
         this.mNavView.AutoScroll = ((bool)(resources.GetObject("mNavView.AutoScroll")));
         this.mNavView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMargin")));
         this.mNavView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMinSize")));
         this.mNavView.BackColor = System.Drawing.SystemColors.Control;
         this.mNavView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNavView.BackgroundImage")));
         this.mNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mNavView.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mNavView.BottomSeparator = false;
         this.mNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.mNavView.ButtonTextOptions = ((EvteTo.CustomControls.ButtonTextOptions)(0));
         this.mNavView.CanHideToolbar = true;
         this.mNavView.CanShowButtonsTextOptions = true;
         this.mNavView.ControlIndex = 0;
         this.mNavView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNavView.Dock")));
         this.mNavView.DockPaddingExtend = 6;
         this.mNavView.Enabled = ((bool)(resources.GetObject("mNavView.Enabled")));
         this.mNavView.Font = ((System.Drawing.Font)(resources.GetObject("mNavView.Font")));
         this.mNavView.GapBetweenButtons = 4;
         this.mNavView.HasBorder = false;
         this.mNavView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNavView.ImeMode")));
         this.mNavView.InsertControl = false;
         this.mNavView.LeftSeparator = false;
         this.mNavView.Location = ((System.Drawing.Point)(resources.GetObject("mNavView.Location")));
         this.mNavView.Name = "mNavView";
         this.mNavView.RightSeparator = false;
         this.mNavView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNavView.RightToLeft")));
         this.mNavView.SelectedObject = null;
         this.mNavView.SelectionOnlyMode = false;
         this.mNavView.Size = ((System.Drawing.Size)(resources.GetObject("mNavView.Size")));
         this.mNavView.SlidingBtnText = "";
         this.mNavView.StyleEx = 0;
         this.mNavView.TabIndex = ((int)(resources.GetObject("mNavView.TabIndex")));
         this.mNavView.TabStyleButtons = false;
         this.mNavView.TopSeparator = false;
         this.mNavView.TreeFilter = VpxClientCommon.NavView.TreeFilters.All;
         this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.HostsAndVMs;
         this.mNavView.ViewID = EvteTo.CustomControls.ViewID.NavView;
         this.mNavView.ViewType = EvteTo.CustomControls.ViewType.ChildView;
         this.mNavView.Visible = ((bool)(resources.GetObject("mNavView.Visible")));
         // 
         // UserControlNavView
         //
         this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
         this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mNavView);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "UserControlNavView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);
      }
      #endregion

      #region Inventory Selection Methods
      /// <summary>
      /// Fire navview event corresponding to the selection in the nav view.
      /// </summary>
      private void mNavView_SelectionChanged(object sender)
      {
         // Runs on each SelectionChanged from the tree after Initialize has subscribed it.
         VirtualInfrastructure.ManagedObject newManagedEntity = mNavView.SelectedObject;
         
         // we dont fire a change if already selected
         if (this.mLastSelection == newManagedEntity)
         {
            return;
         }
         // Stored before any event fires, so selecting the same object again, including null after
         // null, raises nothing. The comparison uses reference equality because mLastSelection is
         // typed as Object.
         this.mLastSelection = newManagedEntity;
         
         // No selection, a datacenter and a folder all count as nothing selected, since none of
         // them is a host, cluster or pool.
         if (newManagedEntity == null)
         {
            FireNothingSelected();
         }
         else if (newManagedEntity is Vmomi.Datacenter)
         {
            FireNothingSelected();
         }
         else if (newManagedEntity is Vmomi.Folder)
         {
            FireNothingSelected();
         }
         else if (newManagedEntity is Vmomi.ClusterComputeResource)
         {
            // This branch must stay ahead of the ComputeResource branch: a cluster is also a
            // ComputeResource (the cluster constructor of NavViewEventArgs assigns it to that
            // field), so it would otherwise be handled as a standalone host.
            Vmomi.ClusterComputeResource cluster = newManagedEntity as Vmomi.ClusterComputeResource;
            Vmomi.ResourcePool rootPool  = GetRootResourcePool(cluster);
            FireClusterSelected(cluster, rootPool);
         }
         else if (newManagedEntity is Vmomi.ResourcePool)
         {
            FireResourcePoolSelected(newManagedEntity as Vmomi.ResourcePool);
         }
         else if (newManagedEntity is Vmomi.HostSystem)
         {
            Vmomi.HostSystem hostSystem = (Vmomi.HostSystem)newManagedEntity;
            Vmomi.ResourcePool rootPool = GetRootResourcePool(hostSystem);
            // The host's compute resource is reached through its root pool: host to pool through
            // ResourcePoolFor, then pool to compute resource through ComputeResourceFor.
            Vmomi.ComputeResource computeResource = Globals.Vmomi.Service.Inventory.ComputeResourceFor[rootPool];
            FireHostSystemSelected(hostSystem, computeResource, rootPool);
         }
         else if (newManagedEntity is Vmomi.ComputeResource)
         {
            Vmomi.ComputeResource computeResource = newManagedEntity as Vmomi.ComputeResource;
            // A non-cluster compute resource is reported as a host selection. Its node supplies
            // the single host, and the compute resource itself is passed along with that host's
            // root pool.
            ComputeResourceNode computeResourceNode = (ComputeResourceNode)Globals.Vmomi.Service.Inventory.GetNode(computeResource);
            if (computeResourceNode != null)
            {
               Vmomi.HostSystem hostSystem = (Vmomi.HostSystem)computeResourceNode.HostSystemNode.ManagedObject;
               if (hostSystem != null)
               {
                  Vmomi.ResourcePool rootPool = GetRootResourcePool(hostSystem);
                  FireHostSystemSelected(hostSystem, computeResource, rootPool);
                  return;
               }
            }
            // Reached only when the compute resource has no node or no host; no event fires, but
            // mLastSelection already holds the object.
            VpxDebug.Assert(false);
         }
         else
         {
            VpxDebug.Assert(false);
         }
      }

      /// <summary>
      /// Initialize the tree.
      /// </summary>
      /// <param name="root">The root entity.</param>
      public void Initialize(Vmomi.ManagedEntity root)
      {
         // The default filter shows only clusters, resource pools and hosts, so these are the
         // selectable types.
         VpxClientCommon.NavView.TreeFilters treeFilter =
            VpxClientCommon.NavView.TreeFilters.ClusterComputeResources |
            VpxClientCommon.NavView.TreeFilters.ResourcePools |
            VpxClientCommon.NavView.TreeFilters.HostSystems;
         Initialize(root, treeFilter);
      }

      /// <summary>
      /// Initialize the tree with a tree filter.
      /// </summary>
      /// <param name="root">The root entity.</param>
      /// <param name="treeFilter">The tree filter.</param>
      public void Initialize(Vmomi.ManagedEntity root, VpxClientCommon.NavView.TreeFilters treeFilter)
      {
         // Building the tree can take a while; the finally block puts the arrow cursor back even
         // if InitTree throws.
         System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
         try
         {
            mNavView.Service = (Service)VpxClient.Common.Globals.Vmomi.Service;
            mNavView.ShowDomainSelector = false;
            mNavView.SelectionOnlyMode = true;
            mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.HostsAndClusters;
            mNavView.TreeFilter = treeFilter;
			// The handler is attached before InitTree, so a selection made while the tree is being
			// built is also reported.
			mNavView.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(mNavView_SelectionChanged);
            mNavView.InitTree(root);
         }
         finally
         {
            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
         }
      }

      /// <summary>
      /// Gets the root resource pool for a host system.
      /// </summary>
      /// <param name="hostSystem">The host system.</param>
      /// <returns>The resource pool.</returns>
      private Vmomi.ResourcePool GetRootResourcePool(Vmomi.HostSystem hostSystem) 
      {
         if (null == hostSystem)
         {
            return null;
         }
         // A host's root pool is looked up directly in the inventory; a null host gives null.
         return VpxClient.Common.Globals.Vmomi.Service.Inventory.ResourcePoolFor[hostSystem];
      }

      /// <summary>
      /// Gets the root resource pool for a cluster.
      /// </summary>
      /// <param name="cluster">The cluster.</param>
      /// <returns>The resource pool.</returns>
      private Vmomi.ResourcePool GetRootResourcePool(Vmomi.ClusterComputeResource cluster)
      {
         Vmomi.ResourcePool rootPool = null;
         
         if (null != cluster)
         {
            ClusterNode clusterNode =
               (ClusterNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(cluster);
            // The node lookup is cast to ClusterNode, so the cluster must be in the inventory; a
            // cluster without a root pool node gives null.
            ResourcePoolNode poolNode = clusterNode.RootResourcePool;
            if (null != poolNode)
            {
               rootPool = poolNode.ManagedObject as Vmomi.ResourcePool;
            }
         }

         return rootPool;
      }

      /// <summary>
      /// Gets the root resource pool for a compute resource.
      /// </summary>
      /// <param name="computeResource">The compute resource.</param>
      /// <returns>The resource pool.</returns>
      private Vmomi.ResourcePool GetRootResourcePool(Vmomi.ComputeResource computeResource)
      {
         Vmomi.ResourcePool rootPool = null;
         
         if (null != computeResource)
         {
            ComputeResourceNode crNode =
               (ComputeResourceNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(computeResource);
            // Same lookup as the cluster overload, but through the ComputeResourceNode of a
            // standalone compute resource.
            ResourcePoolNode poolNode = crNode.RootResourcePool;
            if (null != poolNode)
            {
               rootPool = poolNode.ManagedObject as Vmomi.ResourcePool;
            }
         }

         return rootPool;
      }


      /// Method to fire "cluster compute resource selected" event.
      private void FireClusterSelected(Vmomi.ClusterComputeResource cluster, Vmomi.ResourcePool rootPool) {
         if (mClusterSelected != null)
         {
            // Every Fire method checks for subscribers first because invoking a null delegate
            // throws.
            mClusterSelected(this, new NavViewEventArgs(cluster, rootPool));
         }
      }

      private void FireHostSystemSelected(Vmomi.HostSystem hostSystem, Vmomi.ComputeResource computeResource, Vmomi.ResourcePool rootPool) {
         if (mHostSystemSelected != null)
         {
            // The host constructor does not set ComputeResource, so it is filled in here before
            // the event is raised.
            NavViewEventArgs args = new NavViewEventArgs(hostSystem, rootPool);
            args.ComputeResource = computeResource;
            mHostSystemSelected(this, args);
         }
      }

      private void FireResourcePoolSelected(Vmomi.ResourcePool resourcePool)
      {
         if (mResourcePoolSelected != null)
         {
            mResourcePoolSelected(this, new NavViewEventArgs(resourcePool));
         }
      }

      private void FireNothingSelected() {
         if (mNothingSelected != null)
         {
            mNothingSelected(this, EventArgs.Empty);
         }
      }    
      #endregion
      #region Selection Methods
      /// Method to set selection.
      public void SetSelectedObject(VirtualInfrastructure.ManagedObject obSelect) {
         // Only objects that resolve to an inventory node are passed to the tree; anything else
         // leaves objectToSelect null.
         VirtualInfrastructure.ManagedObject objectToSelect = null;
         if (null != obSelect)
         {
            InventoryTreeNode treeNode =
               VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(obSelect);
            if (null != treeNode)
            {
               objectToSelect = obSelect;
            }
         }
         // An object that is not in the inventory gets an error dialog and clears the tree's
         // selection; passing null just clears it with no dialog.
         if (null != obSelect && null == objectToSelect)
         {
            ShowNotInInventoryError(obSelect);
         }
         mNavView.SelectedObject = objectToSelect;
      }

      private void ShowNotInInventoryError(VirtualInfrastructure.ManagedObject managedObject)
      {
         if (null != managedObject)
         {
            string msg = VpxClient.Common.Localization.Resource.GetString(
               "UserControlNavView.ObjectNotInInventory");
            VpxClientCommon.Util.Dialogs.ShowError(msg);
         }
      }

      /// Method to get selection.
      public VirtualInfrastructure.ManagedObject GetSelectedObject() {
      	// Reads the tree directly, so the result can differ from mLastSelection.
      	return mNavView.SelectedObject;
      }
      #endregion
   }

}
