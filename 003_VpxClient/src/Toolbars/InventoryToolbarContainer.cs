using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon;
using VirtualInfrastructure.Utils;
using VpxClientCommon.Util;
using VpxClientCommon.Toolbars;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Holds the navigation toolbar plus one toolbar per inventory type in the current selection,
   /// and rebuilds them on each SelectionChanged.
   /// </summary>
   public class InventoryToolbarContainer : ViewData
   {
      private NavToolbar mNavToolbar;
      // The recyclable toolbars contain the recyclable toolbars, stacked in
      // the order such that the toolbars that are more likely to appear
      // are at the top.  We keep at most one member of each derived class.
      // When the SelectionChanged is called, the applicable toolbars
      // are collected into mToolbars.
      // We set the initial capacity of the array to be 6 to avoid resizing
      // of the array as the contents is getting grown.
      InventoryToolbarArray mRecycleableToolbars = new InventoryToolbarArray(6);
      private InventoryView mParent;

      public InventoryToolbarContainer() 
      {
         // Created once and kept across selections. RemoveNonNavToolbars never removes it.
         mNavToolbar = new NavToolbar( );
         
      }

      public override void Init(
                            Form main, Control parent, long styleEx
                           )
      {
         // The parent must be an InventoryView or this cast throws. NavToolbar needs its view set
         // before any click, because its handlers dereference it.
         mParent = (InventoryView)parent;
         mNavToolbar.Init(main, this, 0);
         mNavToolbar.InventoryView = mParent;
         base.Init (main, parent, styleEx);
      }
      
      public override void SaveToolbarProp()
      {
         // Stored under "InventoryToolbarProp", apart from ToolbarContainer's "ToolbarProp". Save
         // and get must use the same key.
         base.SaveToolbarProp(
                                Helper.VpxClientKey.Preferences,
                                "UI", "InventoryToolbarProp"
                                );
      }

      public override void GetToolbarProp()
      {
         base.GetToolbarProp(
                                Helper.VpxClientKey.Preferences,
                                "UI", "InventoryToolbarProp"
                                );
      }
      public NavToolbar NavToolbar
      {
         get
         {
            return mNavToolbar;
         }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);
      }

      public void ShowNavToolbar(bool show)
      {
          mNavToolbar.Visible = show;
      }

      /// <summary>
      /// Normally, the ViewEx doesn't display the right separator when the
      /// view is the last control in the toolbar container.  Now that we
      /// have a navigation toolbar at the end, we can as well allow all the
      /// right separators to be displayed.
      /// For this to remain an optimization, we should avoid additional
      /// paint/layouts after we are done.
      /// </summary>
      private void ShowLastRightSeparator(bool show)
      {
         // Only the last control is touched, and only when it is a right-side ViewEx.
         if (Controls.Count > 0)
         {
            Control control = Controls[Controls.Count - 1];
            if (typeof(ViewEx).IsAssignableFrom(control.GetType()))
            {
               ViewEx view = (ViewEx)control;
               if (view.ViewType == ViewType.Right)
               {
                  view.RightSeparator = show;
                  view.Invalidate();
               }
            }
         }
      }

      /// <summary>
      /// We remove all the toolbars from the panel to avoid an immediate
      /// DoAutoArrangeControl for each control.  That would cause the
      /// panel to be laid out multiple times, resulting in performance
      /// issues.
      /// </summary>
      private Set<Control> RemoveNonNavToolbars()
      {
         Set<Control> removedToolbars = new Set<Control>(Controls.Count);
         // Walks backward so that removing a control does not shift the indices still to be
         // visited.
         for (int idx = Controls.Count - 1;
              idx >= 0;
              idx--
             )
         {
            Control control = Controls[idx];
            if (control != mNavToolbar)
            {
               control.Visible = false;
               Controls.Remove(control);
               removedToolbars.Add(control);
               if (control is InventoryToolbar)
               {
                  // Inventory toolbars are kept for reuse by CreateOrRecycleToolbarFor and are not
                  // disposed.
                  mRecycleableToolbars.Append((InventoryToolbar)control);
               }
               // Generic toolbars are probably part of another plugin views
               // and if it were a plug-in tool bar, it would be part of another
               // master toolbar so not useful to recycle them.
               else if (!(control is GenericToolbar))
               {
                  // Controls that are neither inventory nor generic toolbars will not be reused,
                  // so they are disposed here.
                  control.Dispose();
               }
            }
         }
         // Returned so the caller can clear the data of those that are not added back.
         return removedToolbars;
      }

      /// <summary>
      /// Add toolbars for an inventory view control type.
      /// Each inventory view contains a set of toolbars that collectively
      /// present muliple operations on a grouping of objects.
      /// For a given inventory view, there might be an arbitrary number of 
      /// views showing in a singled instance, so the toolbars must recycle
      /// themselves and react to updates to the current selections.
      /// Normally, a toolbar implements a well-known behavior.  The number
      /// of available toolbars are limited to what's described by
      /// VpxClientCommon.Util.Inventory.Types enum class, which contains
      /// all the expected inventory views.
      /// Recycling was being experimented as a performance improvement
      /// technique.  Once we stabilize the way toolbars are managed,
      /// recycling may be removed if it turns out that recycling doesn't
      /// provide observable performance benefit.
      /// Recycling makes sense when the handler of the SelectionChanged
      /// event in EvteTo.CustomControls.ViewEx class is expensive compared
      /// to the creation of the toolbar.  We might find out that they aren't
      /// as expensive as we expect, so recycling may be removed.
      /// </summary>
      private void AddToolbarsFor(
                                  ManagedObjectArray selectedMOs,
                                  object sender
                                 )
      {
         VpxDebug.Assert(selectedMOs != null, "MO array is null");
         // An empty selection adds no toolbar, no plugin toolbar and no rearrangement. Only the
         // navigation toolbar remains.
         if (selectedMOs.Count == 0)
         {
            return;
         }

         VmomiSupport.InventoryData inv = Globals.Vmomi.Service.Inventory;
         // Groups the selection by inventory type. SortedDictionary iterates by enum value, so the
         // toolbars appear in enum order, not selection order. For example, VM, host, VM gives one
         // toolbar per type, and the VM toolbar gets both VMs in selection order.
         SortedDictionary<Inventory.Types, ManagedObjectArray> states =
                                 new SortedDictionary<Inventory.Types, 
                                                      ManagedObjectArray>();
         foreach(ManagedObject mo in selectedMOs)
         {
            Inventory.Types type = Inventory.GetType(mo, inv);
            ManagedObjectArray objArray;
            // On a miss TryGetValue leaves objArray null, so a new array is added for that type.
            states.TryGetValue(type, out objArray);
            if (objArray == null)
            {
               states.Add(type, new ManagedObjectArray());
            }
            states[type].Append(mo);
         }

         foreach (Inventory.Types mot in states.Keys)
         {
            ManagedObjectArray moa = states[mot];
            InventoryToolbar toolbar = CreateOrRecycleToolbarFor(mot);
            if (toolbar != null)
            {
               // Kept hidden while it is added and given its objects, then shown once. This avoids
               // painting it with stale data.
               toolbar.Visible = false;
               // Turns on the separator of the current last control before the new toolbar takes
               // that place.
               ShowLastRightSeparator(true);
               Controls.Add(toolbar);
               toolbar.SetManagedObjects(moa);
               toolbar.Visible = true;
               ((ViewEx)toolbar).ViewActivated();
            }
         }
         
         // -1 means no view ID was found. It fails the 100 threshold below, so no plugin toolbar
         // is added.
         int ViewId = -1;        
         { 
            {
                TreeNode tn;
                ViewEx   v;
                if (sender is NavView)
                {
                    tn = (sender as NavView).SelectedNode;
                    if (null != tn)
                    {
                        if (null != tn.Tag)
                        {
                            if(tn.Tag is NodeInfo)
                            {
                                ViewId = (int)(tn.Tag as NodeInfo).ActiveViewID;
                            }
                        }                        
                    }
                }
                else if (sender is ViewEx)
                {
                   v = (sender as ViewEx);
                   ViewId =  (int)v.ViewID;
                }

                // View IDs of 100 and above are looked up as plugin toolbars, keyed by their
                // decimal string. For example, 105 is looked up as "105".
                if(Convert.ToInt32(ViewId.ToString()) >= 100)
                {
                    string DictionaryKey = ViewId.ToString();
                    ToolbarBase MenuItemToolbarEx 
                    = (ToolbarBase)Globals.ThePluginManager.Toolbars[DictionaryKey];
                    if(null != MenuItemToolbarEx)
                    {
                        MenuItemToolbarEx.Visible = false;
                        ShowLastRightSeparator(true);
                        Controls.Add(MenuItemToolbarEx);                                        
                        MenuItemToolbarEx.Visible = true;
                    }
                }                        
               // Arranges once, after all toolbars are added, instead of once per control.
               DoAutoArrangeControls();
            }
         }
      }

      /// <summary>
      /// Look for the specified toolbar in the array of recyclable toolbars.
      /// </summary>
      private InventoryToolbar CreateOrRecycleToolbarFor(
                                                Inventory.Types managedObjectType
                                                        )
      {
         System.Type typeToCreateOrRecycle;

         // Map the toolbar to a View managed object type.
         switch ( managedObjectType )
         {
          case Inventory.Types.EntityFolder:
            {
               typeToCreateOrRecycle = typeof(DatacenterFolderToolbar);
               break;
            }

          case Inventory.Types.VmFolder:
            {
               typeToCreateOrRecycle = typeof(VirtualMachineFolderToolbar);
               break;
            }
       
          case Inventory.Types.Datacenter:
            {
               typeToCreateOrRecycle = typeof(DatacenterToolbar);                  
               break;
            }
                        
          case Inventory.Types.ClusterComputeResource:
            {
               typeToCreateOrRecycle = typeof(ClusterToolbar);                  
               break;
            }
            
          case Inventory.Types.HostFolder:
            {
               typeToCreateOrRecycle = typeof(ComputeResourceFolderToolbar);                  
               break;
            }

          case Inventory.Types.VirtualMachineRunning:
            {
               typeToCreateOrRecycle = typeof(VirtualMachineToolbar);
               break;
            }
          // Running and stopped virtual machines share one toolbar type.
          case Inventory.Types.VirtualMachine:
             {
                 typeToCreateOrRecycle = typeof(VirtualMachineToolbar);
                 break;
             }
          // Both kinds of host map to HostSystemToolbar.
          case Inventory.Types.HostSystem:
          case Inventory.Types.StandaloneHostSystem:
            {
               typeToCreateOrRecycle = typeof(HostSystemToolbar);
               break;
            }
          case Inventory.Types.ResourcePool:
            {
               typeToCreateOrRecycle = typeof(ResourcePoolToolbar);
               break;
            }
          // Types without a toolbar return null, and the caller skips them.
          default:
            {
               return null;
            }
         }
         
         // Takes the first recycled toolbar of exactly this type (subclasses don't match) and
         // removes it from the pool so it is not handed out twice.
         for (int idxt = 0;
              idxt < mRecycleableToolbars.Count;
              idxt++
             )
         {
            InventoryToolbar toolbar = mRecycleableToolbars[idxt];
            if (toolbar.GetType() == typeToCreateOrRecycle)
            {
               mRecycleableToolbars.RemoveAt(idxt);
               return toolbar;
            }
         }

         // no matching toolbar was available; create a new one.
         System.Reflection.ConstructorInfo ctor =
            typeToCreateOrRecycle.GetConstructor(
                                                 new System.Type[] {}
                                                );
         // Every type in the switch needs a public parameterless constructor. Otherwise ctor is
         // null and this line throws.
         InventoryToolbar newToolbar =
            (InventoryToolbar)ctor.Invoke(new object[] {});
            
         // Only new toolbars get the container and view set. Recycled ones keep the values they
         // were created with.
         newToolbar.ToolbarContainer = this;
         newToolbar.InventoryView = mParent;
         return newToolbar;
      }
      /// <summary>
      /// The navigation tree selection comes first, after host mapping, followed by the selection
      /// from the sender.
      /// </summary>
      public void SelectionChanged(object sender)
      {  
         Control        control;
         ManagedObjectArray selectedMOs = new ManagedObjectArray();

         object obj = mParent.GetCurrNavViewSelectionObject();
         
         // A non-cluster compute resource is replaced by its host, so it gets the host toolbar.
         obj = Helper.ContainedHostIfNonClusterCompRes( obj );
         if ( obj is ManagedObject )
         {
            selectedMOs.Append( (ManagedObject)obj );
         }

         if (sender is NavView)
         {
            // This covers multi-selection in the right pane, which can only 
            // happen from the navigation bar.
            ArrayList ml = mParent.GetPropViewAllSelectionObject();
            if (null != ml)
            {
               foreach(object o in ml)
               {
                  object o1 = Helper.ContainedHostIfNonClusterCompRes( o );
                  if ( o1 is ManagedObject )
                  {
                     selectedMOs.Append( (ManagedObject)o1 );
                  }
               }
            }
         }
         else
         if (sender is ViewEx || sender is ListViewEx)
         {
            // Even when the view has selectors, the propagated
            // SelectionChanged event is routed through the server
            // view control.
            // We ideally don't get more than a single event for
            // a multiselection-view because the selection change
            // event doesn't get propagated from a control to its
            // parent.  So, we should receive the event from the
            // selector control itself.
                        
            ListViewEx listView = null;
            if (sender is ViewEx)
            {
               control = ((ViewEx)sender).Selectable(true);
               if (control is ListViewEx)
               {
                  listView = (ListViewEx)control;
               }
            }
            else
            {
               listView = (ListViewEx)sender;
            }

            // An empty list selection adds nothing beyond the navigation selection.
            if (listView != null &&
                listView.SelectedIndices.Count > 0)
            {
               foreach (ListViewItem li in listView.SelectedItems)
               {
                  object o = listView.GetItemTag(li);
                  if (o is ManagedObject)
                  {
                     selectedMOs.Append((ManagedObject)o);
                  }
               }
            }
         }
         else
         {
            // we receive events only from view or dynamic/custom panels
            VpxDebug.Assert(false);
            // An unexpected sender leaves the toolbars unchanged.
            return;
         }
         
         // Remove, add, then clean up, in this order. Cleanup runs after adding so that toolbars
         // recycled back into view keep their objects. The separator is reset last.
         Set<Control> removedToolbars = RemoveNonNavToolbars();
         AddToolbarsFor(selectedMOs, sender);
         CleanupRemovedToolbarsData(removedToolbars);

         // SelectionChanged applies only to the master views (left pane).
         // Navigation toolbar was persistent across all the views, so the right
         // separator setting is inherited from the previous master view.
         // Reset the right separator!
         ShowLastRightSeparator(false);
      }

      /// <summary>
      /// Controls that are back in the container are dropped from the set. Every other removed
      /// ViewData gets SetObject(null), including recycled toolbars that were not reused.
      /// </summary>
      private void CleanupRemovedToolbarsData(Set<Control> removedToolbars)
      {
         foreach (Control ctrl in Controls)
         { 
            removedToolbars.Remove(ctrl);
         }

         foreach (Control ctrl in removedToolbars)
         {
            if (ctrl is ViewData)
            {
               ((ViewData)ctrl).SetObject(null);
            }
         }
      }
   }
}
