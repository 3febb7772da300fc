/*
 * Shows the property page for the object selected in an associated NavView. Pages are PropViewBase
 * instances held in a per-type cache. On each selection change the control stores the open tab on
 * the node being left and picks a page type from permissions and inventory type. It then reuses or
 * creates that page, restores a tab, swaps the page in as the only shown one, and sets its header
 * from the tree style. Tree-style changes are pushed to every cached page with a header. The
 * overrides at the end forward commands to the shown page and return null or false when there is
 * none.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VpxClient.Common.Util;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Util = VpxClientCommon.Util.Inventory;
using EvteTo.CustomControls;
using EvteToVim = Vmomi;
using VpxClientCommon;

using System.Diagnostics.CodeAnalysis;

namespace VpxClient
{
   public class PropView : EvteTo.CustomControls.ViewEx
   {
      /// <summary>
      /// The page currently shown as a child control, or null; set only near the end of
      /// OnSelectionChanged.
      /// </summary>
      private VpxClientCommon.PropViewBase m_view;
      /// <summary>
      /// Page cache: a page is appended only when no cached page has the exact same type, so it
      /// holds at most one page per type, and pages stay here after being removed from Controls.
      /// </summary>
      private VpxClientCommon.PropViewBaseArray mRecycleableViews = new VpxClientCommon.PropViewBaseArray(8);

      private VirtualInfrastructure.ManagedObject mCurrentSelectedObject = null;
      /// <summary>
      /// Handed to every newly created page and read for the root-folder check, so it must be set
      /// before selections arrive.
      /// </summary>
      private VmomiSupport.Service mVIService = null;
      private VpxClientCommon.NavView mAssociatedNavView = null;

      public PropView()
      {
         InitializeComponent();
      }

      private void OnNavViewTreeStyleChanged(Object sender, EventArgs e)
      {
         // Every cached page with a header label is told about the change, and each such page is
         // refreshed.
         foreach (PropViewBase view in this.mRecycleableViews)
         {
            if (view != null && view.HasHeaderLabel)
            {
               view.OnNavViewTreeStyleChanged();
               view.OnSetHeaderLabelToGivenTreeStyle();
            }
         }
      }

      [Browsable(false)]
      public VmomiSupport.Service VIService
      {
         get { return this.mVIService; }
         set { this.mVIService = value; }
      }

      public VpxClientCommon.PropViewBaseArray PropViewBases
      {
         get { return mRecycleableViews; }
      }

      [Browsable(false)]
      public VpxClientCommon.NavView AssociatedNavView
      {
         get { return this.mAssociatedNavView; }
         // Handlers are removed from the old nav view before the new one is hooked, so changing or
         // reassigning the view never leaves two subscriptions; null just detaches.
         set
         {
            if (this.mAssociatedNavView != null)
            {
               this.mAssociatedNavView.TreeStyleChanged -= 
                  new EventHandler(this.OnNavViewTreeStyleChanged);
               this.mAssociatedNavView.SelectionChanged -=
                  new SelectionChangedEventHandler(this.OnSelectionChanged);
            }

            this.mAssociatedNavView = value;

            if (this.mAssociatedNavView != null)
            {
               this.mAssociatedNavView.TreeStyleChanged +=
                  new EventHandler(this.OnNavViewTreeStyleChanged);
               this.mAssociatedNavView.SelectionChanged +=
                  new SelectionChangedEventHandler(this.OnSelectionChanged);
            }

         }
      }

      public VirtualInfrastructure.ManagedObject SelectedObject
      {
         get
         {
            VpxDebug.Assert(false, "Not implemented.  Convert SelectionPath to SelectedEntity in all the Propviews");
            return null;
         }
      }

      /// <summary>
      /// Layout values come from the resources of the PropView type; only Name and ViewType are
      /// fixed in code.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropView));
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "PropView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewType = EvteTo.CustomControls.ViewType.ctType;
      }

      public override void Init(System.Windows.Forms.Form main, System.Windows.Forms.Control parent, long styleEx)
      {
         base.Init(main, parent, styleEx);
      }

      /// <summary>
      /// Returns the page to show, or null when the inventory type has no page. The type switch
      /// reads mCurrentSelectedObject rather than the parameter, so callers must set that field
      /// first, as OnSelectionChanged does.
      /// </summary>
      private PropViewBase CreateOrRecyclePropViewFor(VirtualInfrastructure.ManagedObject managedPropOwner)
      {
         System.Type propViewToCreateType = null;

         // Check if the user has View permission on the entity.
         if (true == (managedPropOwner is EvteToVim.ManagedEntity))
         {
            EvteToVim.ManagedEntity entityMO = managedPropOwner as EvteToVim.ManagedEntity;

            //If the object is not a folder/datacenter and not (Read or List) privileges but has (View) 
            //privilege, then show Restricted Access Summary page. 
            if (!(entityMO is EvteToVim.Folder) && !(entityMO is EvteToVim.Datacenter) &&
                 Helper.CheckPrivilegeOnEntity(entityMO, VmomiSupport.PrivilegeIds.System.View) &&
                 Helper.CheckPrivilegeOnEntity(entityMO,
                        VmomiSupport.PrivilegeIds.System.Read) == false)
            {
               propViewToCreateType = typeof(NoPermissionPropView);
            }
         }

         if (propViewToCreateType != typeof(NoPermissionPropView))
         {
            // Hosts and host farms share HostPropView, VMs and templates share VMPropView, and a
            // folder group gets GroupPropView only when it is the inventory root folder.
            switch (VpxClientCommon.Util.Inventory.GetType(mCurrentSelectedObject, VpxClient.Common.Globals.Vmomi.Service.Inventory))
            {
               case VpxClientCommon.Util.Inventory.Types.Cluster:
                  propViewToCreateType = typeof(VpxClient.Cluster.ClusterPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.DCFarm:
                  propViewToCreateType = typeof(FarmPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.Datacenter:
                  propViewToCreateType = typeof(DatacenterPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.FolderGroup:
                  if (this.VIService.Inventory.RootFolder == managedPropOwner)
                  {
                     propViewToCreateType = typeof(GroupPropView);
                  }
                  else
                  {
                     propViewToCreateType = typeof(FolderGroupPropView);
                  }
                  break;
               case VpxClientCommon.Util.Inventory.Types.Datastore:
                  propViewToCreateType = typeof(DatastorePropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.HostFarm:
                  propViewToCreateType = typeof(HostPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.Network:
                  propViewToCreateType = typeof(NetworkPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.ResourcePool:
                  propViewToCreateType = typeof(ResourceGroupPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.ESX:
                  propViewToCreateType = typeof(HostPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.VM:
                  propViewToCreateType = typeof(VMPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.Template:
                  propViewToCreateType = typeof(VMPropView);
                  break;
               case VpxClientCommon.Util.Inventory.Types.VmFarm:
                  propViewToCreateType = typeof(VmGroupPropView);
                  break;
               default:
                  return null;
            }
         }

         // A cached page of the same type is returned as it is; the setup below runs only once per
         // type.
         foreach (PropViewBase item in this.mRecycleableViews)
         {
            if (item.GetType() == propViewToCreateType)
            {
               return item;
            }
         }
         // Every page type reached here needs a public parameterless constructor.
         ConstructorInfo ctor = propViewToCreateType.GetConstructor(Type.EmptyTypes);
         PropViewBase newPropView = (PropViewBase)ctor.Invoke(null);
         newPropView.VIService = this.mVIService;
         // Pages ask for header text through this event, which OnNeedHeaderText answers for the
         // root object.
         newPropView.NeedHeaderText += new NeedHeaderTextEventHandler(OnNeedHeaderText);
         if (newPropView is HostPropView)
         {
            newPropView.AutoUpdateHeaderText = false;
         }
         if (newPropView is DatastorePropView || newPropView is NetworkPropView)
         {
            newPropView.HasAlarmCounter = false;
         }
         // Initialized with this control as parent before being cached.
         newPropView.Init(null, this, 0);
         this.mRecycleableViews.Append(newPropView);
         return newPropView;
      }

      /// <summary>
      /// Only the root object's header is set here, from the nav view's tree style; other tree
      /// styles and other objects leave the header text as it is. It needs mAssociatedNavView to be
      /// set.
      /// </summary>
      public void OnNeedHeaderText()
      {
         if (this.m_view != null && this.m_view.HasHeaderLabel &&
             this.m_view.ManagedObject == VpxClient.Common.Globals.Vmomi.Service.Inventory.Root.ManagedObject)
         {
            switch (mAssociatedNavView.TreeStyle)
            {
               case NavView.TreeStyles.HostsAndClustersView:
                  this.m_view.HeaderText = VpxClient.Common.Localization.Resource.GetString("vpxClient.NavView.HostClust");
                  break;
               case NavView.TreeStyles.VMsAndTemplatesView:
                  this.m_view.HeaderText = VpxClient.Common.Localization.Resource.GetString("vpxClient.NavView.VMTemplates");
                  break;
               case NavView.TreeStyles.NetworksView:
                  this.m_view.HeaderText = VpxClient.Common.Localization.Resource.GetString("vpxClient.NavView.Networks");
                  break;
               case NavView.TreeStyles.StorageView:
                  this.m_view.HeaderText = VpxClient.Common.Localization.Resource.GetString("vpxClient.NavView.Datastores");
                  break;
            }
         }
      }

      /// <summary>
      /// Stores the open tab id on the NodeInfo of the current object's node, so it can be restored
      /// when that node is selected again; nothing is stored when no object is selected or its node
      /// is not in the tree.
      /// </summary>
      private void SaveCurrentNodeSettings()
      {
         if (this.mCurrentSelectedObject == null)
         {
            return;
         }

         TreeNode currentNode = this.mAssociatedNavView.GetNode(this.mCurrentSelectedObject.Suid);
         if (currentNode == null)
         {
            return;
         }

         (currentNode.Tag as NodeInfo).ActiveViewID = this.ActiveViewID;
      }

      /// <summary>
      /// Order matters: the old node's tab is saved before mCurrentSelectedObject is overwritten,
      /// and the field is set before CreateOrRecyclePropViewFor reads it.
      /// </summary>
      private void OnSelectionChanged(VpxClientCommon.NavView sender)
      {
         // Save the settings of the node we may be leaving.
         this.SaveCurrentNodeSettings();

         TreeNode selectedNode = sender.SelectedNode;

         this.mCurrentSelectedObject = (selectedNode.Tag as NodeInfo).node.ManagedObject;
         PropViewBase recyledPropView = null;

         // The wait cursor is put back to the arrow at the end of the method.
         Cursor.Current = Cursors.WaitCursor;

         recyledPropView = this.CreateOrRecyclePropViewFor(this.mCurrentSelectedObject);

         if (recyledPropView != null)
         {
            // The restricted page gets no object and no tab restore.
            if (!(recyledPropView is NoPermissionPropView))
            {
               // Painting stays off until SetRedraw(1) near the end, after the tab switch and
               // control swap.
               recyledPropView.SetRedraw(0);
               recyledPropView.SetObject((this.mCurrentSelectedObject));

               ViewEx mainView = EvteTo.CustomControls.Util.ViewA.GetParent(this);
               this.VIService.VIDebug.Assert((mainView is InventoryView));
               // The tab id comes from InfoForSelectedNode of the parent InventoryView's NavView,
               // so the parent must be an InventoryView, as the assert expects.
               ViewID previousViewId = (mainView as InventoryView).NavView.InfoForSelectedNode.ActiveViewID;

               // A saved id that is not one of this page's child views counts as none; none (0)
               // then falls back to the id GetViewID(0, 0) returns.
               if (!recyledPropView.Controls.Contains(recyledPropView.GetView(previousViewId)))
               {
                  previousViewId = 0;
               }

               if (previousViewId == 0)
               {
                  previousViewId = recyledPropView.GetViewID(0, 0);
               }

               if (this.m_view != null)
               {
                  ViewEx hideView = m_view.GetActiveView();

                  if (hideView != null)
                  {

                     // The old tab is hidden unless the same page keeps the same tab, so a tab
                     // that stays open is not hidden and shown again.
                     if (this.m_view != recyledPropView || (hideView.ViewID != previousViewId))
                     {
                        hideView.Hide();
                     }
                  }
               }
               recyledPropView.SetActiveView(previousViewId);
            }

            recyledPropView.Dock = DockStyle.Fill;

            // A page is added to Controls only when it is not already the shown one.
            if (this.m_view != recyledPropView)
            {
               this.Controls.Add(recyledPropView);
               recyledPropView.Show();
            }
         }

         // The old page is hidden and removed from Controls but stays in the cache; when no page
         // was found this leaves the control empty.
         if (this.m_view != null && (this.m_view != recyledPropView))
         {
            this.m_view.Hide();
            this.Controls.Remove(this.m_view);
            this.m_view = null;
         }

         this.mAssociatedNavView.Focus();
         if (recyledPropView != null)
         {
            recyledPropView.SetRedraw(1);
            // Apart from the clearing above, m_view changes only here.
            this.m_view = recyledPropView;
            this.m_view.Invalidate(true);
            this.m_view.Update();
         }
         // Runs on every selection so the root page's header follows the tree style.
         OnNeedHeaderText();
         Cursor.Current = Cursors.Arrow;
      }

      /// <summary>
      /// Forwards to the shown page; with none it returns null.
      /// </summary>
      public override System.Collections.ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         if (this.m_view != null)
         {
            return this.m_view.GetCurrSelectionObject(ignoreFocus);
         }
         return null;
      }

      public override EvteTo.CustomControls.ViewEx SetActiveView(EvteTo.CustomControls.ViewID viewID)
      {
         if (this.m_view != null)
         {
            return this.m_view.SetActiveView(viewID);
         }
         return null;
      }

      public override bool DoRename()
      {
         return (this.m_view == null) ? false : this.m_view.DoRename();
      }

      public override bool DoRemove()
      {
         return (this.m_view == null) ? false : this.m_view.DoRemove();
      }

      public override bool CanRemove()
      {
         return (this.m_view == null) ? false : this.m_view.CanRemove();
      }

      /// <summary>
      /// 0 means no page or no open tab; this is the value SaveCurrentNodeSettings stores and the
      /// value OnSelectionChanged treats as no saved tab.
      /// </summary>
      public EvteTo.CustomControls.ViewID ActiveViewID
      {
         get
         {
            if (this.m_view != null)
            {
               EvteTo.CustomControls.ViewEx childView = this.m_view.GetActiveView();
               if (childView != null)
               {
                  return childView.ViewID;
               }
            }
            return (EvteTo.CustomControls.ViewID)0;
         }
      }

      public VpxClientCommon.PropViewBase ContainedView
      {
         get { return m_view; }
      }

      /// <summary>
      /// The open tab of the page shown for the selected object, or null.
      /// </summary>
      public EvteTo.CustomControls.ViewEx ActiveView
      {
         get { return (this.m_view == null) ? null : this.m_view.GetActiveView(); }
      }

      public override System.Windows.Forms.Control Selectable(bool ignoreCount)
      {
         if (this.m_view != null)
         {
            return this.m_view.Selectable(ignoreCount);
         }
         return null;
      }

      /// <summary>
      /// Like the other forwarding members, it answers false when no page is shown.
      /// </summary>
      public override bool FilteringVisible()
      {
         return (this.m_view == null) ? false : this.m_view.FilteringVisible();
      }

      public override void ShowFiltering()
      {
         if (m_view != null)
         {
            this.m_view.ShowFiltering();
         }
      }

      public override bool CanFilter()
      {
         return (this.m_view == null) ? false : this.m_view.CanFilter();
      }

      /// <summary>
      /// Ignored when no page is shown.
      /// </summary>
      public override void SetHitTestSizing(EvteTo.CustomControls.Win32.HitTestSizing hitTest)
      {
         if (m_view != null)
         {
            m_view.SetHitTestSizing(hitTest);
         }
      }
   }
}
