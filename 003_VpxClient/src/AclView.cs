/*
 * Hosts an AclList as a permissions view, wiring double-click to editing, filtering on the user
 * and role columns, and removal to the list. SetObject maps the incoming object to the one whose
 * permissions should be shown, and ignores an object that is already displayed. On each
 * managed-object refresh, SetupListenersForInheritedPermissions registers a property-collector
 * filter on the permission property of the object and of every ancestor reached through parent,
 * plus a virtual machine's resource pool chain. Any update from that filter re-fetches the whole
 * list through OnUpdates.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Windows.Forms;
using VpxClient.Common.UICommands;
using VpxClient.Common.Localization;
using VpxClientCommon;
using EvteTo.CustomControls;
using EvteTo.CustomControls.Win32;
using VirtualInfrastructure;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient
{
   /// <summary>
	/// View listing the permissions defined on an inventory object.
	/// </summary>
   public partial class AclView : VpxClientCommon.ViewData
   {
      private AclList aclList;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExUser;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExRole;
      private EvteTo.CustomControls.ColumnHeaderEx columnHeaderExEntity;

      /// <summary>
      /// Filtering is limited to the user and role columns; caching and the filter control are set
      /// up only after InitializeComponent has created aclList.
      /// </summary>
      public AclView()
      {
         InitializeComponent();

         aclList.DoubleClick += aclList_DoubleClick;

         ColumnHeaderCollection headers = new ColumnHeaderCollection();
         headers.Add(columnHeaderExUser);
         headers.Add(columnHeaderExRole);
         aclList.DefaultFilterColumns = headers;

         //
         // Enable filter result caching for this view because any changes to the user and/or
         // role of a permission list entry should not cause that entry to be removed from the
         // filter result.
         //
         aclList.CacheFilteredItems = true;
         //
         // Enable filtering for the aclList control
         //
         base.CreateFilterControl(aclList);
      }

      public override void Init(Form main, Control parent, long styleEx)
      {
      }

      /// <summary>
      /// Short-circuits: a null entity or a missing ModifyPermissions privilege returns false
      /// without opening the edit wizard.
      /// </summary>
      public bool EditAcl()
      {
         Vmomi.ManagedEntity me = aclList.ManagedObject as Vmomi.ManagedEntity;
         return me != null
            && Helper.CheckPrivilegeOnEntity(me, VmomiSupport.PrivilegeIds.Authorization.ModifyPermissions)
            && Common.Util.Wizards.Authorization.EditAcl(me, aclList.GetSelection());
      }

      public string Path
      {
         get
         {
            return aclList.Path;
         }
         set
         {
            aclList.Path = value;
         }
      }

      /// <summary>
      /// The selection is reported only while the list has focus, unless the caller passes
      /// ignoreFocus; otherwise null is returned.
      /// </summary>
      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         if (ignoreFocus || aclList.Focused)
            return aclList.GetSelection();
         return null;
      }

      public override void ViewActivated()
      {
         base.ViewActivated();
         aclList.Select();
      }

      public override bool DoRemove()
      {
         return aclList.DoDelete();
      }

      public override bool CanRemove()
      {
         return aclList.CanRemove();
      }

      private void aclList_DoubleClick(object sender, EventArgs e)
      {
         // Editing starts only when exactly one permission is selected.
         if (aclList.SelectedItems.Count == 1)
         {
            EditAcl();
         }
      }

      public override void SetHitTestSizing(HitTestSizing hitTest)
      {
         aclList.SetHitTestSizing(hitTest);
      }

      /// <summary>
      /// The list can be selected when it has rows, or when the caller passes ignoreCount;
      /// otherwise null is returned.
      /// </summary>
      public override Control Selectable(bool ignoreCount)
      {
         if (ignoreCount || aclList.Items.Count > 0)
            return aclList;

         return null;
      }

      /// <summary>
      /// Set Object
      /// </summary>
      /// <param name="obj">object</param>
      public override void SetObject(ManagedObject obj)
      {
         // Inside a host property view on a single host, the root folder's permissions are shown
         // instead of the host's.
         if (Parent is HostPropView && Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            obj = Globals.Vmomi.ServiceContent.RootFolder;
         }

         // The comparison comes after both mappings, so selecting a standalone host whose compute
         // resource is already shown does not reset the view.
         obj = Helper.ContainingCompResIfStandaloneHost(obj);
         if (obj == ManagedObject)
            return;

         base.SetObject(obj);
      }

      protected override void RefreshManagedObjectRelatedData()
      {
         // Listeners are set up before the base refresh, so updates for the new object's ancestors
         // are already being watched.
         SetupListenersForInheritedPermissions(this.ManagedObject);
         base.RefreshManagedObjectRelatedData();
      }

      protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         // Every update triggers a full re-fetch, whichever entity changed; AclList ignores
         // replies that a newer fetch has replaced.
         this.aclList.DoRefresh();
      }

      private void SetupListenersForInheritedPermissions(ManagedObject mo)
      {
         Vmomi.Core.PropertyCollector.FilterSpec fSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

         Vmomi.Core.PropertyCollector.ObjectSpec oSpec;
         //
         // define the traversal between objects we are interested in
         //
         Vmomi.Core.PropertyCollector.TraversalSpec ts
                 = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
         // The traversal follows the parent property, and the selection spec below reuses it by
         // name, so it repeats from each parent until the root is reached.
         ts.Type = typeof(Vmomi.ManagedEntity);
         ts.Path = VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.Parent;
         ts.Name = "entity";

         Vmomi.Core.PropertyCollector.SelectionSpec selectionSpec
                 = Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();
         selectionSpec.Name = ts.Name;
         ts.SelectSet.Append(selectionSpec);

         oSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         oSpec.Obj = mo;
         oSpec.SelectSet.Append(ts);
         fSpec.ObjectSet.Append(oSpec);
         //
         // For VMs we need to get notifications if the
         // resource pool it lives in changes.
         //
         if (mo is Vmomi.VirtualMachine)
         {
            VmomiSupport.VirtualMachineNode vmNode =
                    (VmomiSupport.VirtualMachineNode)(Globals.Vmomi.Service.Inventory.GetNode(mo));
            if (vmNode != null && vmNode.ResourcePool != null)
            {
               oSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
               oSpec.Obj = vmNode.ResourcePool;
               oSpec.SelectSet.Append(ts);
               fSpec.ObjectSet.Append(oSpec);
            }
         }

         Vmomi.Core.PropertyCollector.PropertySpec propertySpec
                 = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         // Only the permission property is requested for each entity the filter reaches.
         propertySpec.Type = typeof(Vmomi.ManagedEntity);
         propertySpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.Permission);
         fSpec.PropSet.Append(propertySpec);

         this.CreateFilter(fSpec, true /* report missing objects as errors */ );
      }
   }
}
#pragma warning restore 1591
