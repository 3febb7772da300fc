/*
 * Fills an event list for a managed object, or for the whole inventory in global scope. AddItems
 * creates an event history collector through the EventManager, filtered to the owning entity
 * unless the scope is global, and the list watches the collector's latest page. OnUpdate first
 * passes every change to OnChange, which records task events by ChainId, and then hands the
 * updates to the base class. AddSubItems builds each row's description, type, time, task, target
 * and user columns; events without task data of their own take the task and target from their
 * chain's recorded task event. Removal keeps that dictionary in step with the rows, and
 * Ctrl-selecting a row also selects every row of the same chain.
 */
using System;
using System.Collections.Specialized;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient
{
	public class EventList : VpxClientCommon.ListViewData
	{
      #region Construction

      /// <summary>
      /// The task event dictionary starts with capacity 20 and compares keys case-sensitively.
      /// </summary>
      public EventList()
      {
         RequestsPartialUpdates = true;
         ListsDataObjectArray = true;
         m_taskEventDictionary = new HybridDictionary(20, false);
      }
      #endregion

      #region Property prop

      [Browsable(false)]
      public VpxClientCommon.CollectionScope Scope 
      {
         get { return mScope; }
         // Choosing GLOBAL also switches to the global page size; other scopes get their page size
         // in DoRefresh.
         set
         {
            if (value == VpxClientCommon.CollectionScope.GLOBAL)
               m_pageSize = VpxClientCommon.Util.Helper.TasksEventsGlobalPageSize;
            mScope = value;
         }
      }

      #endregion
      
      #region ColumnHeader props
      /// <summary>
      /// Saves and loads the column layout under the same Preferences "UI" value, so the two calls
      /// must keep the same key and name.
      /// </summary>
      public override void SaveHeaderProp()
      {
         base.SaveHeaderProp(Helper.VpxClientKey.Preferences, 
                             "UI", "EventsHeaderColumnsProp");
      }
      public override void GetHeaderProp()
      {
         base.GetHeaderProp(Helper.VpxClientKey.Preferences, 
                            "UI", "EventsHeaderColumnsProp");
      }
      #endregion

      #region Data methods

      /// <summary>
      /// Falls back from the compute-resource format to the host format and then to the VM format
      /// when each earlier one is null or empty. The result can still be null or empty if all three
      /// are.
      /// </summary>
      private string GetFormatOnComputeResource(Vmomi.Event.EventDescription.EventDetail ed)
      {
         string format = ed.FormatOnComputeResource;
         if (format == null || format.Length == 0)
         {
            // The server returns empty string for FormatOnComputeResource when the event is set on host-target.
            // We reject this value in that case.
            format = ed.FormatOnHost;
            if (format == null || format.Length == 0)
            {
               // This event is set on VM-target.
               format = ed.FormatOnVm;
            }
         }
         return format;
      }

      /// <summary>
      /// Uses the datacenter format when present, otherwise the compute-resource chain.
      /// </summary>
      private string GetFormatOnDatacenter(Vmomi.Event.EventDescription.EventDetail ed)
      {
         string format = ed.FormatOnDatacenter;
         if (format == null || format.Length == 0)
         {
            format = GetFormatOnComputeResource(ed);
         }
         return format;
      }

      /// <summary>
      /// Extended events use the server's full formatted message as it is. For other events the
      /// entity-specific format is used only when the event's entity of the owner's type is the
      /// owner itself: in a list owned by a host, an event on that host uses FormatOnHost, while an
      /// event on one of its VMs falls through to FullFormat. The result is never null and is
      /// always flattened to one line.
      /// </summary>
      private string FormatEventDescription(Vmomi.Event.Event e, Vmomi.Event.EventDescription.EventDetail ed)
      {
         string formattedMessage = "";
         if (e is Vmomi.Event.ExtendedEvent)
         {
            if (e.FullFormattedMessage != null)
               formattedMessage = e.FullFormattedMessage;
            if (formattedMessage.Length > 0)
               Helper.ReplaceNewLine(ref formattedMessage, ' ');
            return formattedMessage;
         }
         // Each case compares Suid values, so the specific format applies only to events on the
         // owning object itself, not on its children.
         switch (ManagedOwnerType)
         {
            case VpxClientCommon.Util.Inventory.Types.VirtualMachine:
               if (e.Vm != null && e.Vm.Vm != null &&
                   e.Vm.Vm.Suid == ManagedObject.Suid)
               {
                  formattedMessage = ed.FormatOnVm;
               }
               break;
            case VpxClientCommon.Util.Inventory.Types.HostSystem:
               if (e.Host != null && e.Host.Host != null &&
                   e.Host.Host.Suid == ManagedObject.Suid)
               {
                  formattedMessage = ed.FormatOnHost;
               }
               break;
            case VpxClientCommon.Util.Inventory.Types.StandAloneComputeResource:
               if (e.ComputeResource != null && e.ComputeResource.ComputeResource != null &&
                   e.ComputeResource.ComputeResource.Suid == ManagedObject.Suid)
               {
                  formattedMessage = GetFormatOnComputeResource(ed);
               }
               break;
            case VpxClientCommon.Util.Inventory.Types.Datacenter:
               if (e.Datacenter != null && e.Datacenter.Datacenter != null &&
                   e.Datacenter.Datacenter.Suid == ManagedObject.Suid)
               {
                  formattedMessage = GetFormatOnDatacenter(ed);
               }
               break;
            default:
               break;
         }

         // FullFormat is the fallback for unmatched owner types, events on other entities and
         // empty specific formats.
         if (formattedMessage == null || formattedMessage.Length == 0)
         {
            formattedMessage = ed.FullFormat;
         }

         if (formattedMessage != null && formattedMessage.Length > 0)
         {
            // Helper.FormatEventDescription is applied only to a non-empty format.
            formattedMessage = Helper.FormatEventDescription(e, formattedMessage);
         }

         if (formattedMessage == null)
         {
            formattedMessage = "";
         }

         if (formattedMessage.Length > 0)
         {
            // Newlines become spaces so the message fits one list row.
            Helper.ReplaceNewLine(ref formattedMessage, ' ');
         }

         return formattedMessage;
      }

      /// <summary>
      /// Fills the Task and Target columns from a task event. The target is the task entity's
      /// nearest non-masked ancestor. When the topology knows its name, the target becomes a link
      /// holding the entity Suid and the task Suid, which OnLinkLabelClicked uses. Otherwise the
      /// entity name stored in the task info is shown as disabled text. If neither exists, the
      /// target stays empty.
      /// </summary>
      private static void SetTaskTargetColumnText(ListViewItem item, TextObject taskTxt, 
                                                  TextObject targetTxt, Vmomi.Event.TaskEvent te,
                                                  VmomiSupport.Service service)
      {
         taskTxt.TextList[0] = Globals.Vmomi.GetTaskMetaDataLabel(te.Info.DescriptionId);
         // The TextObject and the visible sub-item text are set together, so both always hold the
         // same label.
         item.SubItems[ (int) EventDataColumn.Task].Text = taskTxt.TextList[0];

         Vmomi.ManagedEntity entity =
            (Vmomi.ManagedEntity) Helper.NonMaskedAncestorOf(te.Info.Entity);
         String name = service.Inventory.Topology.NameOf(entity);
         if (!String.IsNullOrEmpty(name))
         {
            targetTxt.TextList[0] = name;
            item.SubItems[ (int)EventDataColumn.Target].Text = targetTxt.TextList[0];
            targetTxt.LinkLabelText = entity.Suid;
            targetTxt.LinkLabelTextEx = te.Info.Task.Suid;
            targetTxt.ImageIndex = -1;
         }
         else if (te.Info.EntityName != null)
         {
            targetTxt.Disabled = true;
            targetTxt.TextList[0] = te.Info.EntityName;
            item.SubItems[ (int)EventDataColumn.Target].Text = targetTxt.TextList[0];
         }
      }

      /// <summary>
      /// The Task and Target cells are created empty first so every row has all columns, and are
      /// then filled either from the event itself or from the task event recorded for its ChainId.
      /// Any exception while building the row is logged and reported as false instead of being
      /// thrown.
      /// </summary>
      public override bool AddSubItems(ListViewItem item, object obj)
      {
         bool retVal = true;
         Vmomi.Event.Event e;
         try
         {
            e = (Vmomi.Event.Event) ((ItemInfo) item.Tag).Tag; 

            Vmomi.Event.EventDescription.EventDetail ed = 
               Globals.Vmomi.GetEventDescription(e);

            TextObject to;
            to = AddTextSubItem(item, "", (int) EventDataColumn.Description, FormatEventDescription(e, ed));
            // Every description cell uses image 0; the severity image goes on the Type column.
            to.ImageIndex = 0;

            to = AddTextSubItem(item, "", (int) EventDataColumn.Type, ed.Category);
            to.ImageIndex = this.GetTypeImageIndex(Globals.Vmomi.GetEventCategory(ed.Category));

            AddSimpleTextSubItem(item, "", (int) EventDataColumn.Time, e.CreatedTime.ToString());

            to = AddTextSubItem(item, "", (int) EventDataColumn.Task, "");

            TextObject targetTxtSubItem = AddTextSubItem(item, "", (int) EventDataColumn.Target, "");

            if (e is Vmomi.Event.TaskEvent)
            {
               Vmomi.Event.TaskEvent te = (Vmomi.Event.TaskEvent) e;
               SetTaskTargetColumnText(item, to, targetTxtSubItem, te, this.VIService);
            }
            else if (m_taskEventDictionary.Contains(e.ChainId))
            {
               Vmomi.Event.TaskEvent te = (Vmomi.Event.TaskEvent) m_taskEventDictionary[e.ChainId];
               SetTaskTargetColumnText(item, to, targetTxtSubItem, te, this.VIService);
            }
            
            AddSimpleTextSubItem(item, "", (int) EventDataColumn.User, e.UserName);
         }
         catch(Exception ex)
         {
            Log.Trace(ex, "listerror");
            return false;
         }

         return retVal;
      }

	  /// <summary>
	  /// The link text is the target entity's Suid and the extra text is the task Suid. A
	  /// single-host inventory navigates to the Events view; otherwise the capacity planning view
	  /// is passed before the Events view. When the Suid no longer resolves, the link is disabled
	  /// instead.
	  /// </summary>
	  protected override void OnLinkLabelClicked(EvteTo.CustomControls.LinkObject linkObject)
	  {
         VirtualInfrastructure.ManagedObject mo = Globals.Vmomi.Service.Inventory.GetObjectFromSuid(linkObject.LinkLabelText);
         if (mo != null)
         {
            if (Globals.Vmomi.Service.Inventory.IsSingleHost)
               Globals.TheApp.NavigateTo(mo, linkObject.LinkLabelTextEx,
                                         EvteTo.CustomControls.ViewID.EVENTS);
            else
               Globals.TheApp.NavigateTo(mo, linkObject.LinkLabelTextEx,
                                         EvteTo.CustomControls.ViewID.CAPACITYPLANNING, EvteTo.CustomControls.ViewID.EVENTS);
         }
         else
         {
            linkObject.Disabled = true;
         }
	  }
      
      #region GetTypeImageIndex
      /// <summary>
      /// Maps event categories to images: info is 0, warning is 1, and alert, error and any unknown
      /// category all get 2.
      /// </summary>
      private int GetTypeImageIndex(string type)
      {
         switch(type)
         {
            case "info":
               return 0;
            case "warning":
               return 1;
            case "alert":
               return 2;
            case "error":
               return 2;
            default:
               return 2;
         }
      }
      #endregion

      #region DoDefaultContextMenu
      public override void DoDefaultContextMenu(Point pt)
      {
         ContextMenuEx contextMenu = new ContextMenuEx();
         AddDefaultContextMenu(contextMenu);
         contextMenu.Show(this, pt);
      }
      #endregion

      #region DoRemoveItems
      public void DoRemoveItems()
      {
         this.RemoveItems(true);
      }
      #endregion

      #region DoRefresh
      /// <summary>
      /// Marks the hierarchy as changed so the next AddItems destroys the history collector and
      /// builds a new one. Non-global lists also re-read the page size here, while GLOBAL keeps the
      /// size set by Scope.
      /// </summary>
      public override void DoRefresh()
      {
         m_hierarchyChanged = true;
         if (Scope != VpxClientCommon.CollectionScope.GLOBAL)
            m_pageSize = VpxClientCommon.Util.Helper.GetTasksEventsPageSize();
         base.DoRefresh();
      }
      #endregion

      public override bool CanFilterHierarchy
      {
         get
         {
            // Hosts, datacenter folders, datacenters and datastores always allow hierarchy
            // filtering; other owner types use the base class answer.
            if (this.ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.HostSystem ||
                this.ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.DatacenterFolder ||
                this.ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.Datacenter ||
                this.ManagedOwnerType == VpxClientCommon.Util.Inventory.Types.Datastore)
               return true;

            return base.CanFilterHierarchy;
         }
      }

      /// <summary>
      /// The event key is used as the row identity, as a string. A tag that is not an event fails
      /// the assertion.
      /// </summary>
      public override object GetItemID(object tag)
      {
         Vmomi.Event.Event e = tag as Vmomi.Event.Event;
         VpxDebug.Assert(e != null);
         return e.Key.ToString();
      }

      protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs 
      {
         get 
         {
            // Only the collector's latest page is watched, so updates arrive as event arrays or
            // single events, which OnChange handles.
            return PropertyCollectorOps.ToPropSpecs(VmomiSupport.MetaTypes.Vmomi.Event.EventHistoryCollector.PropertyPath.LatestPage);
         } 
      }

      /// <summary>
      /// With no collector, a new one is created: global scope gets an empty filter spec covering
      /// all events, and other scopes are limited to the owning entity with its recursion option.
      /// An existing collector is reused by clearing the rows, which also clears the task
      /// dictionary, and listing its events again.
      /// </summary>
      public override void AddItems()
      {
         try
         {
            if (m_hierarchyChanged)
            {
               this.DestroyHistoryCollector();
            }
            if (mHistoryCollector == null)
            {
               Vmomi.Event.EventFilterSpec filterSpec = new Vmomi.Event.EventFilterSpec();
               if (Scope != VpxClientCommon.CollectionScope.GLOBAL)
               {
                  filterSpec.Entity = new Vmomi.Event.EventFilterSpec.ByEntity();
                  filterSpec.Entity.Entity = (Vmomi.ManagedEntity) this.ManagedObject;
                  filterSpec.Entity.Recursion = this.EventRecursionOption;
               }
               this.CreateHistoryCollector(Globals.Vmomi.ServiceContent.EventManager, filterSpec);
            }
            else
            {
               this.RemoveItems(true);
               AddItems(mHistoryCollector);
            }
         }
         catch(Vmomi.Fault.ManagedObjectNotFound e)
         {
            Log.Trace(e);
            Loading = false;
         }
         catch(Exception e)
         {
            Loading = false;
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Chain entries are recorded for every change before base.OnUpdate handles the same updates.
      /// </summary>
      protected override void OnUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         foreach (Vmomi.Core.PropertyCollector.FilterUpdate fu in fUpdates)
         {
            foreach (Vmomi.Core.PropertyCollector.ObjectUpdate ou in fu.ObjectSet)
            {
               foreach (Vmomi.Core.PropertyCollector.Change change in ou.ChangeSet)
               {
                  OnChange(change);
               }
            }
         }
         base.OnUpdate(fUpdates);
      }

      /// <summary>
      /// Keeps the first task event seen for each ChainId. The Contains check matters because
      /// HybridDictionary.Add throws on a duplicate key.
      /// </summary>
      private void OnChange(Vmomi.Core.PropertyCollector.Change change)
      {
         if (change.Val is Vmomi.Event.EventArray)
         {
            foreach (Vmomi.Event.Event e in (Vmomi.Event.EventArray) change.Val)
            {
               if (e is Vmomi.Event.TaskEvent)
               {
                  if (!m_taskEventDictionary.Contains(e.ChainId))
                  {
                     m_taskEventDictionary.Add(e.ChainId, e);
                  }
               }
            }
         }
         else if (change.Val is Vmomi.Event.TaskEvent)
         {
            Vmomi.Event.TaskEvent te = (Vmomi.Event.TaskEvent) change.Val;
            if (!m_taskEventDictionary.Contains(te.ChainId))
            {
               m_taskEventDictionary.Add(te.ChainId, te);
            }
         }
      }

      /// <summary>
      /// Removing any event of a chain drops the chain's task entry, even when the removed row is
      /// not the task event itself.
      /// </summary>
      public override void RemoveItem(ListViewItem item, bool updateCache)
      {
         if (item.Tag is ItemInfo && ((ItemInfo)item.Tag).Tag != null)
         {
            ItemInfo itemInfo = (ItemInfo)item.Tag;
            Vmomi.Event.Event e = itemInfo.Tag as Vmomi.Event.Event;
            if (m_taskEventDictionary.Contains(e.ChainId))
               m_taskEventDictionary.Remove(e.ChainId);
         }
         base.RemoveItem(item, updateCache);
      }

      public override void RemoveItems(bool updateCache)
      {
         // Rows are removed first and the task dictionary is cleared afterwards, so no entry
         // outlives the rows.
         base.RemoveItems(updateCache);
         m_taskEventDictionary.Clear();
      }

      /// <summary>
      /// Runs only for a Ctrl-click on an item. Redraw is suspended while rows are reselected so
      /// the list repaints once. Every row whose event has the clicked event's ChainId is then
      /// selected, but only when that chain has a recorded task event.
      /// </summary>
      protected override void OnAfterSelectionChanged(object sender, EvteTo.CustomControls.ListViewEventArgs e)
      {
         base.OnAfterSelectionChanged (sender, e);
         if ((Control.ModifierKeys & Keys.Control) != Keys.Control ||
             e.Item == null)
            return;
         this.SetRedraw(0);
         RemoveSelections(e.Item, false);
         ItemInfo itemInfo = e.Item.Tag as ItemInfo;
         if (itemInfo != null && itemInfo.Tag != null)
         {
            Vmomi.Event.Event ev = itemInfo.Tag as Vmomi.Event.Event; 
            if (m_taskEventDictionary.Contains(ev.ChainId))
            {
               foreach (ListViewItem li in this.Items)
               {
                  itemInfo = li.Tag as ItemInfo;
                  if (itemInfo != null && itemInfo.Tag != null)
                  {
                     Vmomi.Event.Event e1 = itemInfo.Tag as Vmomi.Event.Event;
                     if (e1.ChainId == ev.ChainId)
                        li.Selected = true;
                  }
               }
            }
         }
         this.SetRedraw(1);
      }
      #endregion Data methods
      /// <summary>
      /// Maps ChainId to the first TaskEvent seen for that chain; it is filled by OnChange and
      /// emptied by the removal overrides.
      /// </summary>
      HybridDictionary m_taskEventDictionary;

      /// <summary>
      /// Read by AddItems and DoRefresh to decide between global and per-entity event collection.
      /// </summary>
      private VpxClientCommon.CollectionScope mScope;
	}
}
