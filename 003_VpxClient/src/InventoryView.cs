/*
 * Hosts the main inventory screen: a toolbar across the top, a navigation tree view with its
 * splitter, and a property view, and routes events and commands among them. The constructor builds
 * only the toolbar. Init then creates and wires both sub views and the history, and PostInit picks
 * the tree style and the first selection from the live inventory, so the calls must run in that
 * order. Drag and drop on the tree becomes folder, datacenter, cluster or resource pool moves, or
 * VM migrations. Selection changes feed the history and the toolbar. Rename and remove try the
 * tree first and then the property pane.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Policy;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VimSoap = VmomiSupport;
using Vim = VmomiSupport;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Util;
using EvteTo.CustomControls.Win32;

using CommonResource = VpxClient.Common.Localization.Resource;
using FolderCommands = VpxClient.Common.UiCommands.Folder;
using ClusterCommands = VpxClient.Common.UiCommands.Cluster;
using VmCommands = VpxClient.Common.UiCommands.VirtualMachine;
using DatacenterCommands = VpxClient.Common.UiCommands.Datacenter;
using ResourcePoolCommands = VpxClient.Common.UiCommands.ResourcePool;

namespace VpxClient
{
   /// <summary>
   /// Most command queries are handed to one of the two sub views, and the toolbar's visibility
   /// sets the top dock padding.
   /// </summary>
   public class InventoryView : ViewEx
   {
	   /// <summary>
	   /// Created in Init rather than in the constructor, so every member that reads it (including
	   /// the NavView property) needs Init to have run.
	   /// </summary>
	   private NavView m_navView;
	   /// <summary>
	   /// The associating property view.
	   /// </summary>
	   private PropView m_propView;

	   /// <summary>
	   /// Created in InitializeComponent; when visible, its height is what DoResetDockPadding uses
	   /// as the top dock padding.
	   /// </summary>
	   private Toolbars.InventoryToolbarContainer m_toolbarContainer;

       /// <summary>
       /// Receives a tree style and selected object pair for each selection change raised by the
       /// navigation view; it stays null until the end of Init.
       /// </summary>
       private InventoryHistory mHistory;

      /// <summary>
      /// Sets up the toolbar and this view, reading most layout values from the resource manager
      /// keyed by control name; DockPadding.Top starts at 32 to leave room for the toolbar until
      /// DoResetDockPadding recomputes it.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InventoryView));
         this.m_toolbarContainer = new VpxClient.Toolbars.InventoryToolbarContainer();
         this.SuspendLayout();
         // 
         // m_toolbarContainer
         // 
         this.m_toolbarContainer.AccessibleDescription = resources.GetString("m_toolbarContainer.AccessibleDescription");
         this.m_toolbarContainer.AccessibleName = resources.GetString("m_toolbarContainer.AccessibleName");
         this.m_toolbarContainer.Active = false;
         this.m_toolbarContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolbarContainer.Anchor")));
         this.m_toolbarContainer.AutoArrangeButtons = true;
         this.m_toolbarContainer.AutoScroll = ((bool)(resources.GetObject("m_toolbarContainer.AutoScroll")));
         this.m_toolbarContainer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_toolbarContainer.AutoScrollMargin")));
         this.m_toolbarContainer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_toolbarContainer.AutoScrollMinSize")));
         this.m_toolbarContainer.BackColor = System.Drawing.SystemColors.Control;
         this.m_toolbarContainer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolbarContainer.BackgroundImage")));
         this.m_toolbarContainer.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.m_toolbarContainer.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_toolbarContainer.BottomSeparator = true;
         this.m_toolbarContainer.ButtonsStartPosition = new System.Drawing.Point(4, 2);
         this.m_toolbarContainer.ButtonTextOptions = ((EvteTo.CustomControls.ButtonTextOptions)(0));
         this.m_toolbarContainer.CanHideToolbar = true;
         this.m_toolbarContainer.CanShowButtonsTextOptions = true;
         this.m_toolbarContainer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolbarContainer.Dock")));
         this.m_toolbarContainer.Enabled = ((bool)(resources.GetObject("m_toolbarContainer.Enabled")));
         this.m_toolbarContainer.Font = ((System.Drawing.Font)(resources.GetObject("m_toolbarContainer.Font")));
         this.m_toolbarContainer.GapBetweenButtons = 2;
         this.m_toolbarContainer.HasBorder = false;
         this.m_toolbarContainer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolbarContainer.ImeMode")));
         this.m_toolbarContainer.LeftSeparator = false;
         this.m_toolbarContainer.Location = ((System.Drawing.Point)(resources.GetObject("m_toolbarContainer.Location")));
         this.m_toolbarContainer.Name = "m_toolbarContainer";
         this.m_toolbarContainer.RightSeparator = false;
         this.m_toolbarContainer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolbarContainer.RightToLeft")));
         this.m_toolbarContainer.Size = ((System.Drawing.Size)(resources.GetObject("m_toolbarContainer.Size")));
         this.m_toolbarContainer.SlidingBtnText = "";
         this.m_toolbarContainer.StyleEx = 0;
         this.m_toolbarContainer.TabIndex = ((int)(resources.GetObject("m_toolbarContainer.TabIndex")));
         this.m_toolbarContainer.TabStyleButtons = false;
         this.m_toolbarContainer.TopSeparator = false;
         this.m_toolbarContainer.ViewID = EvteTo.CustomControls.ViewID.VIEW_APP_TOOLBAR;
         this.m_toolbarContainer.ViewType = ((EvteTo.CustomControls.ViewType)(3));
         this.m_toolbarContainer.Visible = ((bool)(resources.GetObject("m_toolbarContainer.Visible")));
         // 
         // InventoryView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.m_toolbarContainer);
         this.DockPadding.Top = 32;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "InventoryView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewID = EvteTo.CustomControls.ViewID.VIEW_MAIN_INVENTORY;
         this.Views.Add(this.m_toolbarContainer);
         this.ViewType = EvteTo.CustomControls.ViewType.VIEW_SERVICE;
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Builds only the toolbar; the navigation and property views do not exist until Init.
      /// </summary>
      public InventoryView()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Initialize the View.
      /// </summary>
      /// <remarks>
      /// Create the Nav and Prop sub views. This unit needs the inventory up 
      /// and running.
      /// </remarks>
      /// <param name="main">
      /// The form in which this view is embedded.
      /// </param>
      /// <param name="parent">
      /// The parent for this control
      /// </param>
      /// <param name="styleEx">Extra style flags</param>
      public override void Init(
         System.Windows.Forms.Form main,
         System.Windows.Forms.Control parent,
         long styleEx)
      {
          // The toolbar is initialized first, with no form and this view as parent; its NavToolbar
          // is subscribed to tree selection further down.
          m_toolbarContainer.Init(null, this, 0);
		 m_navView = new NavView();
		 m_navView.Name = this.Name + ".NavView";
         // Serialization of the tree is switched on only when the connection is not to a single
         // host.
         if (!VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
             m_navView.Serializable = true;
         }
         // The context menu, remove and drop handlers are attached before the nav view's own Init
         // runs.
         m_navView.NavTree.ShowingContextMenu += new EvteTo.CustomControls.TreeContextMenuEventHandler(OnShowingContextMenu);
         m_navView.Service = VpxClient.Common.Globals.Vmomi.Service;
		 m_navView.ViewID = EvteTo.CustomControls.ViewID.VIEW_NAVIGATION;
		 m_navView.ViewType = EvteTo.CustomControls.ViewType.VIEW_SERVICE;
		 m_navView.HasBorder = true;
		 m_navView.ShowDomainSelector = false;
		 m_navView.Behavior = VpxClientCommon.NavView.Options.VERTICAL_SELECTION;
		 m_navView.OnRemoveManagedObject += new VpxClientCommon.NavView.RemoveManagedObjectHandler(m_navView_RemoveManagedObject);
         m_navView.OnDrop += new NavView.OnDragDropHandler(m_navView_OnDrop);
		 m_navView.Init(main, this, 6176);

		 m_propView = new PropView();
		 m_propView.ViewID = EvteTo.CustomControls.ViewID.VIEW_PROPERTIES;
		 m_propView.ViewType = EvteTo.CustomControls.ViewType.VIEW_SERVICE;
		 m_propView.Init(main, this, 513);

		 // The nav view's PostInit comes after the property view exists and has been initialized.
		 m_navView.PostInit();

		 // Docking lays out controls later in the collection first, so the nav view and its
		 // splitter claim their edge before the property view is placed.
		 Controls.AddRange( new Control[] {m_propView, m_navView.m_splitter, m_navView} );

		 Views.Add( m_navView );
		 Views.Add( m_propView );

		 // Links the property pane to the tree, so the tree view must be fully set up before this
		 // assignment.
		 m_propView.AssociatedNavView = m_navView;
		 // Two subscribers get each tree selection: this view's handler, which records history and
		 // updates the toolbar container, and the navigation toolbar directly.
		 m_navView.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(SelectionChanged);
	     m_navView.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(m_toolbarContainer.NavToolbar.OnSelectionChanged);
		 m_propView.ContentChanged += new EvteTo.CustomControls.ContentChangedEventHandler(OnContentChanged);
		 m_propView.ViewChanged += new EvteTo.CustomControls.ViewChangedEventHandler(OnViewChanged);

         // Publishes this tree globally so that other code can reach it.
         Globals.TheNavView = m_navView;
         // SelectionChanged dereferences mHistory for NavView senders, so no such event may fire
         // before this line.
         mHistory = new InventoryHistory();
      }

        /// <summary>
        /// Only the node under the pointer chooses the branch, but the whole NavTree.DragObjects
        /// set is what gets moved. Branches in order: a host that is neither connected nor in
        /// maintenance mode is refused; any entity dropped on a folder or datacenter is moved into
        /// it; a standalone compute resource joins a cluster; VMs go to a compute resource,
        /// resource pool or host; resource pools go to a pool; hosts join a cluster. Other pairs do
        /// nothing.
        /// </summary>
        void m_navView_OnDrop(NavView navView, TreeNode draggedNode, TreeNode droppedNode)
        {
            // Get the nodes
            VimSoap.InventoryTreeNode draggedInventNode = ((NodeInfo)draggedNode.Tag).node;
            // Every tree node carries a NodeInfo in its Tag, and the inventory node inside it
            // supplies the managed object.
            VimSoap.InventoryTreeNode droppedInventNode = ((NodeInfo)droppedNode.Tag).node;

            // Get the ManagedObjects
            VirtualInfrastructure.ManagedObject draggedMo = draggedInventNode.ManagedObject;
            VirtualInfrastructure.ManagedObject droppedMo = droppedInventNode.ManagedObject;
            draggedMo.GetType();
            droppedMo.GetType();

            try
            {
                // If we are dropping HostSystem, then check if the HostSystem is in Maintenance Mode
                if (draggedMo is Vmomi.HostSystem)
                {
                    // Getting the node to get more information about the host's connection state.
                    VimSoap.HostSystemNode dsrcHostNode = (VimSoap.HostSystemNode)
                    m_navView.Service.Inventory.GetNode((Vmomi.HostSystem)draggedMo);

                    // If the HostSystem is not connected and not in Maintenance mode, it cannot be dragged and dropped
                    if (dsrcHostNode.ConnectionState != Vmomi.HostSystem.ConnectionState.connected &&
                                        !Helper.HostInMaintenanceMode((Vmomi.HostSystem)draggedMo))
                    {
                        // The error is shown, focus returns to this view, and nothing is moved.
                        VpxClientCommon.Util.Dialogs.ShowError(CommonResource.GetString("vpxClient.NavTree.HostMaintenanceMode"), CommonResource.GetString("Common.Util.Error"));
                        Focus();
                        return;
                    }
                }

                // If the Dragged node is ManagedEntity (i.e. VirtualMachine, DataCenter, Cluster, ResourcePool
                // Folder, HostSystem, ComputeResource)
                // and the droppped node is Folder or DataCenter
                // Move Into the Folder or DataCenter
                if (draggedMo is Vmomi.ManagedEntity)
                {
                    // Drops on a folder or datacenter end at the return below, so the later
                    // branches only ever see other kinds of targets.
                    if (droppedMo is Vmomi.Folder || droppedMo is Vmomi.Datacenter)
                    {
                        Vmomi.ManagedEntityArray meArray = new Vmomi.ManagedEntityArray();
                        // Each drag object is cast to ManagedEntity; a cast failure is caught
                        // below and shown as an exception.
                        foreach (Vmomi.ManagedEntity me in m_navView.NavTree.DragObjects)
                        {
                            meArray.Append(me);
                        }

                        // If we are dropping into a folder, then just call MoveInto
                        if (droppedMo is Vmomi.Folder)
                        {
                            FolderCommands.MoveInto((Vmomi.Folder)droppedMo, meArray);
                        }
                        else if (draggedMo is Vmomi.Folder) // Dragged object is a Folder
                        {
                            // Get the root folder of the datacenter and call MoveInto, for VMs move to RootVMFolder
                            // for Host to RootHostFolder
                            VimSoap.DatacenterNode theDataCenter =
                            (VimSoap.DatacenterNode)m_navView.Service.Inventory.GetNode(droppedMo);
                            // If no datacenter node is found for the target, nothing is moved.
                            if (theDataCenter == null)
                                return;

                            // A folder dropped on a datacenter goes into that datacenter's root
                            // folder chosen by the tree filter: the VM folder when VIRTUAL is set,
                            // otherwise the compute resource folder when HOST is set. If both
                            // flags are set, VIRTUAL wins.
                            if ((navView.TreeFilter & NavTree.TreeFilters.VIRTUAL) != 0)
                                droppedMo = theDataCenter.RootVirtualMachineFolder.ManagedObject;
                            else if ((navView.TreeFilter & NavTree.TreeFilters.HOST) != 0)
                                droppedMo = theDataCenter.RootComputeResourceFolder.ManagedObject;

                            FolderCommands.MoveInto((Vmomi.Folder)droppedMo, meArray);
                        }
                        else // Dropped on a Datacenter
                            DatacenterCommands.MoveInto((Vmomi.Datacenter)droppedMo, meArray);

                        return;
                    }
                }

                // A standalone compute resource (any compute resource that is not a cluster)
                // dropped on a cluster moves its host into that cluster.
                if (draggedMo is Vmomi.ComputeResource && !(draggedMo is Vmomi.ClusterComputeResource) && droppedMo is Vmomi.ClusterComputeResource)
                {
                    // Get the ComputeResourceNode
                    VimSoap.ComputeResourceNode theComputeResourceNode = (VimSoap.ComputeResourceNode)
                    m_navView.Service.Inventory.GetNode(draggedMo);

                    // Get the ManagedObject of the HostSystem of that ComputeResource
                    Vmomi.HostSystem theHostSystem =
                    (Vmomi.HostSystem)theComputeResourceNode.HostSystemNode.ManagedObject;

                    // Create Host Array and Add the HostSystem there
                    Vmomi.HostSystemArray theHostArray = new Vmomi.HostSystemArray();
                    // Only the host of the compute resource under the pointer is added, not the
                    // other drag objects.
                    theHostArray.Append(theHostSystem);

                    // And call MoveInto
                    ClusterCommands.MoveInto((Vmomi.ClusterComputeResource)droppedMo, theHostArray);
                }
                // Drag object is a Virtual Machine
                else if (draggedMo is Vmomi.VirtualMachine)
                {
                    // To Standalone Host - Pass an Empty ResourcePool
                    // To DRS cluser - Pass ResourcePool
                    if (droppedMo is Vmomi.ComputeResource)
                    {
                        // Create Vm Array
                        Vmomi.VirtualMachineArray vmArray = new Vmomi.VirtualMachineArray();

                        // All drag objects are cast to VirtualMachine, so a mixed selection fails
                        // with a cast exception that is caught below.
                        foreach (Vmomi.VirtualMachine vm in m_navView.NavTree.DragObjects)
                        {
                            vmArray.Append(vm);
                        }

                        // If the VM is dropped on its own compute resource, move it into the root resource pool
                        if (droppedMo == m_navView.Service.Inventory.ComputeResourceFor[(Vmomi.VirtualMachine)draggedMo])
                        {
                            // The VM under the pointer is already on this compute resource, so
                            // nothing is migrated: the drag objects are placed in the root
                            // resource pool instead. A cluster uses its root pool when that pool
                            // is non-null; otherwise nothing happens.
                            if (droppedMo is Vmomi.ClusterComputeResource)
                            {
                                VimSoap.ClusterNode theClusterNode = (VimSoap.ClusterNode)m_navView.Service.Inventory.GetNode(droppedMo);
                                VimSoap.ResourcePoolNode theDestinationRPNode = theClusterNode.RootResourcePool;
                                if (theDestinationRPNode != null)
                                    MoveIntoResourcePool(navView, theDestinationRPNode.ManagedObject);
                            }
                            // Compute Resource means Standalone Host, so use RootResource Pool
                            else if (droppedMo is Vmomi.ComputeResource)
                            {
                                // A non-cluster compute resource is a standalone host, and its
                                // root resource pool becomes the target.
                                VimSoap.ComputeResourceNode theCRNode = (VimSoap.ComputeResourceNode)m_navView.Service.Inventory.GetNode(droppedMo);
                                VimSoap.ResourcePoolNode theRPNode = (VimSoap.ResourcePoolNode)theCRNode.RootResourcePool;
                                MoveIntoResourcePool(navView, theRPNode.ManagedObject);
                            }
                        }
                        else// Call Migrate
                            VmCommands.Migrate(vmArray, (Vmomi.ComputeResource)droppedMo, null);
                    }
                    else if (droppedMo is Vmomi.ResourcePool)
                        MoveIntoResourcePool(navView, droppedMo);
                    else if (droppedMo is Vmomi.HostSystem)
                    {
                        // Create Vm Array
                        Vmomi.VirtualMachineArray vmArray = new Vmomi.VirtualMachineArray();

                        // Dropping VMs on a host migrates them to that specific host, passing no
                        // resource pool.
                        foreach (Vmomi.VirtualMachine vm in m_navView.NavTree.DragObjects)
                        {
                            vmArray.Append(vm);
                        }

                        ClusterCommands.MigrateHost(vmArray, (Vmomi.HostSystem)droppedMo, null);
                    }
                }
                // If dragging a Resource Pool
                else if (draggedMo is Vmomi.ResourcePool)
                {
                    // What if dropping on to a cluster? Move to Root ResourcePool
                    if (droppedMo is Vmomi.ClusterComputeResource)
                    {
                        // A resource pool dropped on a cluster goes into the cluster's root pool,
                        // and only when that pool exists.
                        VimSoap.ClusterNode dstClusterNode = (VimSoap.ClusterNode)m_navView.Service.Inventory.GetNode(droppedMo);
                        VimSoap.ResourcePoolNode dstRPNode = dstClusterNode.RootResourcePool;
                        if (dstRPNode != null)
                            MoveIntoResourcePool(navView, dstRPNode.ManagedObject);
                    }
                    else if (droppedMo is Vmomi.ComputeResource)
                    {
                        // A resource pool dropped on a standalone compute resource goes into that
                        // resource's root pool.
                        VimSoap.ComputeResourceNode dstComputeNode = (VimSoap.ComputeResourceNode)m_navView.Service.Inventory.GetNode(droppedMo);
                        MoveIntoResourcePool(navView, ((VimSoap.ResourcePoolNode)dstComputeNode.RootResourcePool).ManagedObject);
                    }
                    else
                        MoveIntoResourcePool(navView, droppedMo);
                }
                else if (draggedMo is Vmomi.HostSystem && droppedMo is Vmomi.ClusterComputeResource)
                {
                    // Create Host Array
                    Vmomi.HostSystemArray hostArray = new Vmomi.HostSystemArray();

                    // Fill the Array
                    foreach (Vmomi.HostSystem host in m_navView.NavTree.DragObjects)
                    {
                        // Every drag object must be a HostSystem, and all of them are moved into
                        // the cluster in a single call.
                        hostArray.Append(host);
                    }

                    // Call MoveInto
                    ClusterCommands.MoveInto((Vmomi.ClusterComputeResource)droppedMo, hostArray);
                }
            }
            catch (System.Exception exp)
            {
                // Any failure from the casts or the commands is shown in a dialog instead of
                // propagating; a command issued before the failure is not undone.
                VpxClientCommon.Util.Dialogs.ShowException(exp);
            }
        }

        /// <summary>
        /// Moves the dragged VMs and resource pools into the given resource pool. Entities of the
        /// same compute resource are moved, VMs of other compute resources are migrated.
        /// </summary>
        /// <param name="navView"></param>
        /// <param name="dropObj"></param>
       private static void MoveIntoResourcePool(NavView navView, VirtualInfrastructure.ManagedObject dropObj)
       {
           // dropObj must be a ResourcePool, or this cast throws. For example, dragging VM A from
           // a pool in cluster C1 and VM B from cluster C2 onto pool P in C1 moves A into P and
           // migrates B to C1 with P as its pool.
           Vmomi.ComputeResource dropComputeResource =
           navView.Service.Inventory.ComputeResourceFor[(Vmomi.ResourcePool)dropObj];

           Vmomi.ManagedEntityArray meArray = new Vmomi.ManagedEntityArray();
           Vmomi.VirtualMachineArray vmArray = new Vmomi.VirtualMachineArray();

           foreach (Vmomi.ManagedEntity me in navView.NavTree.DragObjects)
           {
               // Get ResourcePool, VM or Resource Pool returns Resource Pool
               Vmomi.ResourcePool rPool;

               if (me is Vmomi.VirtualMachine)
                   rPool = navView.Service.Inventory.ResourcePoolFor[(Vmomi.VirtualMachine)(me)];
               else if (me is Vmomi.ResourcePool)
                   rPool = (Vmomi.ResourcePool)me;
               else
               {
                   // Only VMs and resource pools are expected here; anything else asserts in debug
                   // builds and is skipped.
                   VpxDebug.Assert(false);
                   continue;
               }

               // Each entity is judged by the compute resource that owns its pool: the VM's pool,
               // or the dragged pool itself.
               Vmomi.ComputeResource cr = navView.Service.Inventory.ComputeResourceFor[rPool];

               // If these resource pools are from the same compute resource, no need to
               // Migrate any VMs, so move the vm's from one resource pool to other
               if (cr == dropComputeResource)
                   meArray.Append(me);
               else if (me is Vmomi.VirtualMachine)
                   vmArray.Append((Vmomi.VirtualMachine)me);
           }

           // Each command runs at most once and only with a non-empty array; the move is issued
           // before the migration.
           if (meArray.Count > 0)
               ResourcePoolCommands.MoveInto((Vmomi.ResourcePool)dropObj, meArray);
           if (vmArray.Count > 0)
               VmCommands.Migrate(vmArray, dropComputeResource, (Vmomi.ResourcePool)dropObj);
       }

       /// <summary>
       /// Clean-up when the tree drops an object: VMs, resource pools and compute resources
       /// (clusters included, since they are compute resources) lose their performance charts.
       /// </summary>
       private void m_navView_RemoveManagedObject(VirtualInfrastructure.ManagedObject mo)
       {
           // we have a special hanlder for VirtualMachine, ResourcePool, ComputeResource.
           if ((mo is Vmomi.VirtualMachine) ||
               (mo is Vmomi.ResourcePool) ||
               (mo is Vmomi.ComputeResource))
           {
               // remove perf data of compute resource & VM!
               Helper.RemovePerfCharts(mo as Vmomi.ManagedEntity);
           }
           // VMs also have their console removed, in addition to the chart clean-up above.
           if ( mo is Vmomi.VirtualMachine )
           {
               VmCommands.RemoveVMConsole(mo as Vmomi.VirtualMachine);
           }
           return;
       }

       // Show the context menu on the tree
       private void OnShowingContextMenu(object sender, EvteTo.CustomControls.TreeContextMenuEventArgs e)
       {
          // Only events raised by a NavTree are handled.
          NavTree navTree = sender as NavTree;
          if (navTree == null)
          {
             return;
          }

          NavView navView = navTree.NavView;

          TreeNode node = e.Node;
          // A right-click on empty tree space shows the inventory-level menu, and only for a
          // multi-host connection while the main inventory is the active view; the point is
          // converted to client coordinates.
          if (node == null)
          {
             if (!navView.Service.Inventory.IsSingleHost)
             {
                ViewEx v = Globals.TheApp.GetActiveView();
                if (v.ViewID == ViewID.VIEW_MAIN_INVENTORY)
                {
                    ContextMenuEx menu = Helper.GetInventoryMenuEntries();
                    menu.Show(navView, navTree.PointToClient(e.Location));
                }
             }
             return;
          }

          NodeInfo nodeInfo = (NodeInfo)node.Tag;

          // The menus are built for a single object, the one held by the clicked node.
          ArrayList objs = new ArrayList(1);
          objs.Add(nodeInfo.node.ManagedObject);
          InventoryContextMenus menus = new InventoryContextMenus(objs);

          // Most node types hook OnRename to that menu's rename item before the menu is shown.
          switch (navView.NodeType(node))
          {
             case VpxClientCommon.Util.Inventory.Types.folder:
                // The inventory root folder can be renamed but not removed.
                if (objs[0] == navView.Service.Inventory.Root.ManagedObject)
                {
                   menus.GroupRemove.Enabled = false;
                }
                menus.GroupRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowFolderMenu(e.Location);
                break;

             case VpxClientCommon.Util.Inventory.Types.dataCenter:
                menus.DatacenterRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowDatacenterMenu(e.Location);
                break;

             case VpxClientCommon.Util.Inventory.Types.vmFolder:
                menus.GroupRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowFolderMenu(e.Location);
                break;

             case VpxClientCommon.Util.Inventory.Types.hostFolder:
                menus.GroupRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowFolderMenu(e.Location);
                break;

             // Hosts and vc nodes share the host menu and get no rename hook.
             case VpxClientCommon.Util.Inventory.Types.host:
             case VpxClientCommon.Util.Inventory.Types.vc:
                {
                    menus.ShowHostMenu(e.Location);
                    break;
                }

             case VpxClientCommon.Util.Inventory.Types.template:
                menus.TemplateRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowVmMenu(e.Location, true);
                break;

             case VpxClientCommon.Util.Inventory.Types.vm:
                {
                    Vmomi.VirtualMachine vm  = (Vmomi.VirtualMachine)objs[0];
                    // The result is nullable; only true counts as a template, while false or null
                    // fall to the VM rename item.
                    bool? isTemplate = navView.Service.Inventory.IsVirtualMachineTemplate(vm);
                    if (isTemplate == true && isTemplate != null)
                    {
                        menus.TemplateRename.Click += new System.EventHandler(this.OnRename);
                    }
                    else
                    {
                        menus.VmRename.Click += new System.EventHandler(this.OnRename);
                    }
                    menus.ShowVmMenu(e.Location, true);
                }
                break;

             case VpxClientCommon.Util.Inventory.Types.cluster:
                menus.ClusterRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowClusterMenu(e.Location);
                break;

             case VpxClientCommon.Util.Inventory.Types.resourcePool:
                menus.ResourceGroupRename.Click += new System.EventHandler(this.OnRename);
                menus.ShowResourceGroupMenu(e.Location);
                break;

             case VpxClientCommon.Util.Inventory.Types.datastore:
                menus.DatastoreRename.Click += new System.EventHandler(this.OnRename);
                // The datastore menu also gets the datastore's datacenter and whether the
                // datastore node reports itself as accessible.
                Vmomi.Datacenter dstDc = navView.Service.Inventory.DatacenterFor[(Vmomi.Datastore)objs[0]];
                menus.ShowDatastoreMenu(e.Location, dstDc, null, ((VimSoap.DatastoreNode)nodeInfo.node).Accessible);
                break;

             case VpxClientCommon.Util.Inventory.Types.network:
                // Networks get a menu with their datacenter but no rename hook.
                Vmomi.Datacenter nwDc = navView.Service.Inventory.DatacenterFor[(Vmomi.Network)objs[0]];
                menus.ShowNetworkMenu(e.Location, nwDc, null);
                break;

             // Any other node type shows no menu.
             default:
                break;
          }
       }

       // This function gets the Node in TreeView and is invoked from the context menu
       private void OnRename(object sender, System.EventArgs e)
       {
          // get the TreeNode first
          TreeNode sn = this.m_navView.NavTree.ContextMenuNode;
          // The node that opened the context menu takes priority; the current selection is the
          // fallback.
          if (sn == null)
          {
             sn = m_navView.NavTree.SelectedNode;
          }
          // A null node is asserted in debug builds; the Tag access below needs a node.
          VpxDebug.Assert(null != sn);

          // get the associating object
          NodeInfo nodeInfo = (NodeInfo) sn.Tag;
          VirtualInfrastructure.ManagedObject obj = nodeInfo.node.ManagedObject;

          // if the node is an root node(format of "[xxx]" or "[xxx - xxx]") 
          // we should not rename it.
          if (obj is Vmomi.ManagedEntity &&
              Helper.IsRootNode(obj))
          {
             // Root entities are never put into edit mode.
             return;
          }

          // Starts inline label editing on the tree node.
          this.m_navView.DoBeginEdit(sn);
       }

       /// <summary>
       /// Do what right after the view initialized.
       /// </summary>
       /// <remarks>
       /// Do post init after the view has initialized.
       /// </remarks>
       public override void PostInit()
       {
          // Both the property view and the toolbar are given the same service before the tree is
          // built.
          this.m_propView.VIService = Globals.Vmomi.Service;
          m_toolbarContainer.VIService = Globals.Vmomi.Service;
          
          // A single host connection shows the hosts tree
          if (VpxClient.Common.Globals.Vmomi.Service.Inventory.IsSingleHost)
          {
              // A single-host connection always uses the hosts tree without the domain selector.
              m_navView.TreeStyle = VpxClientCommon.NavView.TreeStyles.Hosts;
              m_navView.ShowDomainSelector = false;
          }
          else
          {
              // If only VMs are present, show the virtual machines tree
              ArrayList types = new ArrayList();
              types.Add(typeof(Vmomi.HostSystem));
              types.Add(typeof(Vmomi.ClusterComputeResource));
              types.Add(typeof(Vmomi.ResourcePool));

              // Example: an inventory with VMs but no host, cluster or resource pool switches to
              // the virtual machines tree; if any of those three types is present, the style is
              // left as it was.
              if (!Helper.HasEntityOfTypes(VpxClient.Common.Globals.Vmomi.Service.Inventory.Root, types) && Helper.HasEntityOfType(VpxClient.Common.Globals.Vmomi.Service.Inventory.Root, typeof(Vmomi.VirtualMachine)))
              {
                  m_navView.TreeStyle = VpxClientCommon.NavView.TreeStyles.Virtual;
              }
          }

          // set up the NavView with the inventory and select the right entry
          Vim.Service service = Globals.Vmomi.Service as Vim.Service;
          // With no inventory root, this returns early and skips building the tree and the
          // toolbar's PostInit.
          if (null == service.Inventory.Root)
          {
              // Not connected
              return;
          }

          // The tree is built from the inventory root entity.
          this.m_navView.InitTree((Vmomi.ManagedEntity)service.Inventory.Root.ManagedObject);

          // let's select the initial entity -- if specified
          if (service.UserOptions.IsSpecified("e") || service.UserOptions.IsSpecified("selectedEntity"))
          {
              // The option e takes precedence; selectedEntity is read only when e has no value.
              string id = service.UserOptions.GetValue("e");
              if (id == null)
                  id = service.UserOptions.GetValue("selectedEntity");
              
              VirtualInfrastructure.ManagedObject mo = service.ManagedObjectIdentifiedBy[id];
              if (null != mo)
              {
                  // Only the exact VirtualMachine type switches to the virtual tree; every other
                  // object, subclasses included, uses the hosts tree. The style is set before
                  // selecting so that the object is looked up in the right tree.
                  if (mo.GetType() == typeof(Vmomi.VirtualMachine))
                      m_navView.TreeStyle = VpxClientCommon.NavView.TreeStyles.Virtual;
                  else
                      m_navView.TreeStyle = VpxClientCommon.NavView.TreeStyles.Hosts;
              
                  m_navView.SelectedObject = mo;
             }
          }

          // Post init the toolbar.
          m_toolbarContainer.PostInit();
      }

       public InventoryHistory History
       {
          get { return mHistory; }
       }

       /// <summary>
       /// History is recorded only for NavView senders, while the toolbar container is told about
       /// every sender.
       /// </summary>
       private void SelectionChanged(object sender)
       {
           if (sender is NavView)
           {
               NavView navView = (NavView)sender;
               mHistory.AddToHistory(navView.TreeStyle, navView.SelectedObject);
           }

           m_toolbarContainer.SelectionChanged(sender);
       }

       private void OnContentChanged(object sender, object reason)  
       { 
          // Content changes in the property pane are handled as selection changes; since the
          // sender is not a NavView, they update the toolbar but add no history.
          SelectionChanged(sender);
       }
       private void OnViewChanged(object sender)
       {
           // View switches in the property pane refresh only the toolbar.
           m_toolbarContainer.SelectionChanged(sender);
       }

       public void NavigateTo(VirtualInfrastructure.ManagedObject obj)
       {
          // Selects the object in the tree; this sets the same property as the start-up selection
          // in PostInit.
          m_navView.SelectedObject = obj;
       }

       public object GetCurrNavViewSelectionObject()
       {
           // Returns the first tree selection with focus taken into account, or null when the tree
           // reports no selection.
           ArrayList selections = NavView.GetCurrSelectionObject(false);
           if (selections != null)
               return selections[0];
           else
               return null;
       }

       public object GetCurrPropViewSelectionObject()
       {
           // Unlike the tree version above, this asks the property pane with focus ignored.
           ArrayList selections = m_propView.GetCurrSelectionObject(true);
           if (selections != null)
               return selections[0];
           else
               return null;
       }

       public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
       {
           ArrayList navSelections = NavView.GetCurrSelectionObject(ignoreFocus);
           ArrayList propSelections = m_propView.GetCurrSelectionObject(ignoreFocus);

           // The tree's selection wins when the tree has focus or when the property pane returns
           // null.
           if (m_navView.Focused || propSelections == null)
               return navSelections;
           else
               return propSelections;
       }

       public ArrayList GetAllSelectionObject()
       {
           // The tree's list is returned, extended in place with the property pane's selections,
           // so tree objects always come first.
           ArrayList selections = NavView.GetCurrSelectionObject(true);
           ArrayList propSelections = m_propView.GetCurrSelectionObject(true);
           if (null != propSelections)
           {
               selections.AddRange(propSelections);
           }
           return selections;
       }

       public ArrayList GetPropViewAllSelectionObject()
       {
           return m_propView.GetCurrSelectionObject(true);
       }

       public override void ViewActivated()
       {
           base.ViewActivated();

           // The base activation runs before the tree is told it is active.
           NavView.ViewActivated();
       }

       private void DoResetDockPadding()
       {
           // The top padding equals the toolbar height when it is visible and zero otherwise, so
           // the sub views fill the freed space.
           if (this.m_toolbarContainer.Visible)
               DockPadding.Top = m_toolbarContainer.Height;
           else
               DockPadding.Top = 0;
       }

       public override bool ToolbarVisible()
       {
           return m_toolbarContainer.Visible;
       }

       public override void ShowToolbar()
       {
           // Despite its name, this toggles visibility, and the padding is reset on each toggle.
           m_toolbarContainer.Visible = !m_toolbarContainer.Visible;
           DoResetDockPadding();
       }

       public override bool FilteringVisible()
       {
           // Filtering state and actions belong to the property pane alone.
           return m_propView.FilteringVisible();
       }

       public override void ShowFiltering()
       {
           m_propView.ShowFiltering();
       }

       public override bool CanFilter()
       {
           return m_propView.CanFilter();
       }

       public override void ResetDockPadding()
       {
           DoResetDockPadding();
       }

       public override bool DoRename()
       {
           // The tree gets the first chance to rename; the property pane is tried only when the
           // tree did not handle it.
           bool bHandled = NavView.DoRename();
           if (!bHandled)
           {
               bHandled = m_propView.DoRename();
           }

           return bHandled;
       }

       public override bool DoRemove()
       {
           // Remove follows the same order: the tree first, then the property pane.
           bool bHandled = NavView.DoRemove();
           if (!bHandled)
           {
               bHandled = m_propView.DoRemove();
           }

           return bHandled;
       }

       public override bool CanRemove()
       {
         // Only the property pane is asked here, even though DoRemove tries the tree first.
         return m_propView.CanRemove();
       }

       #region Properties

       /// <summary>
       /// Returns the Property View
       /// </summary>
       public PropView PropView
       {
          get
          {
             return m_propView;
          }
       }

       public NavView NavView
       {
          get
          {
             return m_navView;
          }
       }

       #endregion Properties

       public override void SetHitTestSizing(EvteTo.CustomControls.Win32.HitTestSizing hitTest)
       {
          // Hit-test sizing and the selectable control are both taken from the property pane.
          m_propView.SetHitTestSizing(hitTest);
       }

       public override Control Selectable(bool ignoreCount)
       {
          return m_propView.Selectable(ignoreCount);
       }
   }
}
