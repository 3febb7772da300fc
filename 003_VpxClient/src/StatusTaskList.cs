/*
 * Shows server tasks in a list view that runs in one of two modes, chosen by CollectionType. In
 * Recent mode the property collector watches the task manager's recent tasks, and each new item
 * arrives as a ChangeArray whose first change holds a TaskInfo. In other modes a task history
 * collector, filtered to the current managed object, supplies TaskInfo tags. AddItem filters
 * incoming tasks, AddSubItems fills seven columns, and UpdateItem patches those columns as changes
 * arrive. Each item's TaskItemInfo holds the current TaskInfo, which the update, cancel, counting
 * and pruning code all read. DoContextMenu gathers cancelable tasks into m_cancelledTask, and
 * MenuOnClick later cancels them.
 */
namespace VpxClient
{
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using VpxClientCommon.Util;
using Vmomi;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VirtualInfrastructure.Utils;
using VirtualInfrastructure;
using VpxClient.Common;
using Helper = VpxClient.Common.Util.Helper;

public class StatusTaskList : ListViewData
{
	/// <summary>
	/// Recomputed from scratch by OnUpdate in Recent mode only. In other modes it keeps its last
	/// value.
	/// </summary>
	private int mCountRunningTasks = 0;
	/// <summary>
	/// The TaskInfos that the Cancel menu entry acts on. DoContextMenu rebuilds it each time the
	/// menu opens and the user holds the cancel privilege.
	/// </summary>
	protected System.Collections.ArrayList m_cancelledTask = new ArrayList();
	protected TaskType mCollectionType;
  /// <summary>
  /// When non-null, AddItem drops tasks whose DescriptionId is not in the list. Null shows every
  /// task. The filter is checked only when an item is added, not when it is updated.
  /// </summary>
  private System.Collections.Generic.List<string> mDescriptionIdFilter;

	//----------------------------
	// Method: StatusTaskList
	//----------------------------
	public StatusTaskList()
	{
		// Partial updates are requested, so UpdateItem must handle changes that carry either a
		// whole TaskInfo or a nested property path.
		this.RequestsPartialUpdates = true;
	}

  //--------------------------------------
  // Property: TaskDescriptionIdFilter
  // when specified only the tasks with
  // descriptionId in the list of specified
  // ids is shown.
  //--------------------------------------
  public System.Collections.Generic.List<string> TaskDescriptionIdFilter
  {
    set { mDescriptionIdFilter = value; }
    get { return mDescriptionIdFilter; }
  }

  //-------------------------------
	// Method: SetManagedObject
	//-------------------------------
	public override void
	SetManagedObject(ManagedObject mo)
	{
		// Cleared before switching objects so that a later Cancel cannot act on tasks picked under
		// the previous object.
		m_cancelledTask.Clear();
		base.SetManagedObject(mo);
	}

	//-------------------------------
	// Property: CollectionType
	//-------------------------------
	[Browsable(false)]
	public TaskType CollectionType
	{
		set
		{
			// In Recent mode Task managed objects are listed. In every other mode the list shows
			// data objects (TaskInfo) taken from the history collector's page. The backing field
			// is set last.
			ListsDataObjectArray = value != TaskType.Recent;
			ListedTypes = value == TaskType.Recent ? new Type[] { typeof(Vmomi.Task) } : null;
			mCollectionType = value;
		}
		get
		{
			return mCollectionType;
		}
	}


	//-------------------------------------------
	// Method: SaveHeaderProp
	//-------------------------------------------
	public override void
	SaveHeaderProp()
	{
		// GetHeaderProp reads the same key and value name, so the two methods must stay in step.
		SaveHeaderProp(Helper.VpxClientKey.Preferences,"UI", "StatusTasksHeaderColumnsProp");
	}

	//-------------------------------------------
	// Method: GetHeaderProp
	//-------------------------------------------
	public override void
	GetHeaderProp()
	{
		GetHeaderProp(Helper.VpxClientKey.Preferences, "UI", "StatusTasksHeaderColumnsProp");
	}

	//---------------------------------
	// Method: CanRemoveItem
	//---------------------------------
	protected override bool
	CanRemoveItem(ListViewItem item)
	{
		// Items can be removed only in Recent mode. In history mode this always returns false.
		return (CollectionType == TaskType.Recent );
	}

	//---------------------------------
	// Method: CreateItemInfo
	//---------------------------------
	public override ItemInfo
	CreateItemInfo(object tag)
	{
		// The ID comes from GetItemID, so a TaskInfo tag is keyed by its Key. The TaskInfo field
		// stays unset until AddSubItems fills it.
		TaskItemInfo ii = new TaskItemInfo()
		{
			Tag = tag,
		  ID = GetItemID(tag)
		};
		return ii;
	}

	//---------------------------------
	// Method: AddItem
	//---------------------------------
	public override ListViewItem
	AddItem(object tag, object obj)
	{
		Vmomi.TaskInfo ti = null;
		// The TaskInfo is unwrapped the same way AddSubItems does it, so the description filter
		// can be checked before the base class creates the item.
		if ((CollectionType == TaskType.Recent))
		{
			Vmomi.Core.PropertyCollector.Change ch = ((Vmomi.Core.PropertyCollector.ChangeArray)obj)[0];
			ti = ch.Val as Vmomi.TaskInfo;
		}
		else
		{
			ti = tag as Vmomi.TaskInfo;
		}
		VpxDebug.Assert(ti != null, "StatusTaskList.AddItem: change.Val is assumed to be TaskInfo");
		if (ti == null)
		{
			return null;
		}
    // A filtered task returns null, just like an unusable change, and no item is added.
    if (mDescriptionIdFilter != null && !mDescriptionIdFilter.Contains(ti.DescriptionId))
    {
      return null;
    }
		return base.AddItem(tag, obj);
	}

	//---------------------------------
	// Method: GetTaskStatusImageIndex
	//---------------------------------
	private int
	GetTaskStatusImageIndex(Vmomi.TaskInfo.State status)
	{
		// Maps states to images: error 3, queued and running both 2, success 1, anything else 0.
		// Cancelled tasks also use the error image.
		switch(status)
		{
			case (Vmomi.TaskInfo.State.error):
				return 3;
			case (Vmomi.TaskInfo.State.queued):
			case (Vmomi.TaskInfo.State.running):
				return 2;
			case (Vmomi.TaskInfo.State.success):
				return 1;
			default:
				return 0;
		}
	}

	//---------------------------------
	// Method: GetTaskStatusText
	//---------------------------------
	private string
	GetTaskStatusText(Vmomi.TaskInfo.State status)
	{
		// Unknown states give an empty string. UpdateTaskStatus then compares that empty string
		// with the stored cell text.
		switch(status)
		{
			case (Vmomi.TaskInfo.State.error):
				return Resource.GetString("Common.Util.Error");
			case (Vmomi.TaskInfo.State.success):
				return Resource.GetString("vpxClient.StatusTaskList.Compltd");
			case (Vmomi.TaskInfo.State.running):
				return Resource.GetString("vpxClient.StatusTaskList.InProg");
			case (Vmomi.TaskInfo.State.queued):
				return Resource.GetString("vpxClient.StatusTaskList.Queued");
			default:
				return "";
		}
	}

	//---------------------------------
	// Method: GetColumnProgressTextEx
	//---------------------------------
	public string
	GetColumnProgressTextEx(ListViewItem item, int index)
	{
		// If the base returns no text but the cell's progress level is not -1, the progress bar is
		// active, so the in-progress label is shown instead.
		string text = base.GetColumnProgressText(item, index);
		if (text == "")
		{
			ProgressObject prog = base.GetObject(item.SubItems[index]) as ProgressObject;
			if (prog!=null && prog.Level != -1)
			{
				text = Resource.GetString("vpxClient.StatusTaskList.InProg");
			}
		}
		return text;
	}


	//---------------------------------
	// Method: UpdateTaskStatus
	//---------------------------------
	private void
	UpdateTaskStatus(Vmomi.TaskInfo ti, ProgressObject p, ListViewItem.ListViewSubItem subItem)
	{
		// -1 means "leave the image alone". It is replaced only when the status text changes.
		int imageIndex = -1;
		string stateName;

		stateName = GetTaskStatusText(ti.State_);

		// The cell is rewritten only when its stored text differs from the localized state name,
		// so unchanged states cost nothing.
		if (p.TextList[0] != stateName)
		{
			imageIndex = GetTaskStatusImageIndex(ti.State_);
			// For an error that has a message, the message replaces the generic label. Newlines
			// become spaces so the text fits one cell row.
			if (ti.State_ == Vmomi.TaskInfo.State.error && ti.Error != null)
			{
				stateName = ti.Error.Message;
				Helper.ReplaceNewLine(ref stateName, ' ');
			}
			p.TextList[0] = stateName;
			subItem.Text = p.TextList[0];
		}

		if (imageIndex != -1)
		{
			if (p.ImageIndex != imageIndex)
				p.ImageIndex = imageIndex;
		}

		// A cancelled task overrides the text and image just written: the label becomes Canceled
		// and the error image is used.
		if (ti.Cancelable && ti.Cancelled == true)
		{
			p.TextList[0] = Resource.GetString("vpxClient.StatusTaskList.Canceled");
			subItem.Text = p.TextList[0];
			p.ImageIndex = GetTaskStatusImageIndex(Vmomi.TaskInfo.State.error);
		}

		// Level -1 switches the cell from progress bar to text, matching the check in
		// GetColumnProgressTextEx.
		p.Level = -1;
	}

	//---------------------------------
	// Method: UpdateItem
	//---------------------------------
	protected override void
	UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.Change change)
	{
		if (item == null)
			return;

		// The entity is captured before the change is applied, so a change of target can be
		// detected below.
		Vmomi.TaskInfo tInfo = ((TaskItemInfo)item.Tag).TaskInfo;
		Vmomi.ManagedEntity oldEntity = tInfo != null ? tInfo.Entity : null;

		// A whole TaskInfo replaces the stored one. A nested change under Task.info or latestPage
		// is applied in place to the stored TaskInfo. Any other path leaves tInfo untouched.
		if (change.Val is Vmomi.TaskInfo)
		{
			tInfo = change.Val as Vmomi.TaskInfo;
			((TaskItemInfo)item.Tag).TaskInfo = tInfo;
		}
		else
		{
			PropertyPath pp = change.Name.Top.Super;
			if (pp == VmomiSupport.MetaTypes.Vmomi.Task.PropertyPath.Info ||
					pp == VmomiSupport.MetaTypes.Vmomi.TaskHistoryCollector.PropertyPath.LatestPage)
			{
				PropertyPath nestedPath = change.Name.NestedProperty;
				PropertyCollectorOps.ApplyChangeToDataObject(nestedPath, change.Val, tInfo);
			}
		}

		// The target column (1) is recomputed only when the entity reference changes.
		if (tInfo.Entity != oldEntity)
		{
      TextObject t = base.GetObject(item.SubItems[1]) as TextObject;
			UpdateTargetValueForItem(item, t, tInfo, VIService);
			t.Invalidate();
		}

    // Column 2 holds status or progress. For example, a running task at Progress 40 clears the
    // text and image and sets Level 40. When it later succeeds, UpdateTaskStatus writes Completed
    // and sets Level -1.
    ProgressObject ps = base.GetObject(item.SubItems[2]) as ProgressObject;
		if (tInfo.State_==Vmomi.TaskInfo.State.running && tInfo.Progress!=null)
		{
			if (ps.Level != (int)tInfo.Progress)
			{
				ps.TextList[0] = "";
				item.SubItems[2].Text = ps.TextList[0];
				ps.ImageIndex = -1;
				ps.Level = (int)tInfo.Progress;
			}
		}
		else
		{
			UpdateTaskStatus(tInfo, ps, item.SubItems[2]);
		}
		ps.Invalidate();

		// Start (5) and complete (6) times are written only when present and different. The queue
		// time in column 4 is set only by AddSubItems.
		if (tInfo.StartTime != null)
		{
			string time = tInfo.StartTime.ToString();
			if (item.SubItems[5].Text != time)
			{
				item.SubItems[5].Text = time;
			}
		}

		if (tInfo.CompleteTime != null)
		{
			string time = tInfo.CompleteTime.ToString();
			if (item.SubItems[6].Text != time)
			{
				item.SubItems[6].Text = time;
			}
		}

		// The base update runs after all columns have been patched.
		base.UpdateItem(item, change);
	}

	private static void
	UpdateTargetValueForItem(ListViewItem item, TextObject t, Vmomi.TaskInfo ti, VmomiSupport.Service service)
	{
		// The displayed name and link come from the nearest non-masked ancestor. The image uses
		// the task's own entity, except for the Datacenter test, which uses the ancestor.
		Vmomi.ManagedEntity entity = (Vmomi.ManagedEntity)Helper.NonMaskedAncestorOf(ti.Entity);
		string name = service.Inventory.GetName(entity);

		// If the inventory knows a name, the cell becomes an enabled link to the entity's Suid,
		// with the task's Suid as secondary text. Otherwise EntityName is shown as disabled text.
		// If neither exists, the cell is left unchanged.
		if (!String.IsNullOrEmpty(name))
		{
			t.TextList[0] = name;
			item.SubItems[1].Text = t.TextList[0];
			t.LinkLabelText = entity.Suid;
			t.LinkLabelTextEx = ti.Task.Suid;
			t.Disabled = false;
		}
		else if (ti.EntityName != null)
		{
			t.Disabled = true;
			t.TextList[0] = ti.EntityName;
			item.SubItems[1].Text = t.TextList[0];
		}
		// -1 means no image when no type matches. Clusters are tested before ComputeResource so
		// that they get the cluster image.
		TasksImageIndex idx = (TasksImageIndex)(-1);
		if (ti.Entity is Vmomi.ClusterComputeResource)
		{
			idx = TasksImageIndex.Cluster;
		}
		else if (ti.Entity is Vmomi.HostSystem || ti.Entity is Vmomi.ComputeResource)
		{
			idx = TasksImageIndex.Host;
		}
		else if (ti.Entity is Vmomi.VirtualMachine)
		{
			idx = TasksImageIndex.virtualMachine;
		}
		else if (ti.Entity is Vmomi.ResourcePool)
		{
			idx = TasksImageIndex.ResourcePool ;
		}
		else if (entity is Vmomi.Datacenter)
		{
			idx = TasksImageIndex.Datacenter;
		}
		else if (ti.Entity is Vmomi.Folder)
		{
			idx = TasksImageIndex.Folder;
		}
		t.ImageIndex = (int) idx;
	}

	//------------------------------------------
	// Method: AddSubItems
	//------------------------------------------
	public override bool
	AddSubItems(ListViewItem item, object obj)
	{
		try
		{
			Vmomi.TaskInfo ti;
			// A null obj means history mode, where the tag is the TaskInfo itself. Otherwise obj
			// is a Recent-mode ChangeArray.
			if (obj == null)
			{
				VpxDebug.Assert(CollectionType != TaskType.Recent);
				ti = (Vmomi.TaskInfo) ((ItemInfo)item.Tag).Tag;
			}
			else
			{
				VpxDebug.Assert(CollectionType == TaskType.Recent);
				Vmomi.Core.PropertyCollector.Change ch = ((Vmomi.Core.PropertyCollector.ChangeArray)obj)[0];
				VpxDebug.Assert(ch.Name == VmomiSupport.MetaTypes.Vmomi.Task.PropertyPath.Info);
				VpxDebug.Assert(ch.Val is Vmomi.TaskInfo);
				ti = ch.Val as Vmomi.TaskInfo;
			}

			// This stored TaskInfo is what UpdateItem, the context menu, CompareTag, OnUpdate and
			// PruneExcessItems read later.
			TaskItemInfo itemInfo = (TaskItemInfo)item.Tag;
			itemInfo.TaskInfo = ti;

			TextObject text = AddTextSubItem(item, "", 0, Resource.GetString(Globals.Vmomi.GetTaskMetaDataLabel(ti.DescriptionId)));
			text.ImageIndex = 0;

			// The column tag "target" is what OnLinkLabelClicked checks to decide where to
			// navigate.
			text = AddTextSubItem(item, "target", 1, "");
			UpdateTargetValueForItem(item, text, ti, VIService);

			string	stateName = "";
			ProgressObject prog = AddProgressSubItem(item, "", 2);
			// A running task with a known progress gets a bar. Otherwise the cell gets the status
			// text and image, as in UpdateTaskStatus but without the cancelled override.
			if (ti.Progress != null && ti.State_ == Vmomi.TaskInfo.State.running)
			{
				prog.Level = (int)ti.Progress;
			}
			else
			{
				stateName = GetTaskStatusText(ti.State_);
				prog.ImageIndex = GetTaskStatusImageIndex(ti.State_);
				if (ti.State_ == Vmomi.TaskInfo.State.error && ti.Error != null)
				{
					stateName = ti.Error.Message;
            Helper.ReplaceNewLine(ref stateName, ' ');
				}

				prog.TextList[0] = stateName;
				item.SubItems[2].Text = prog.TextList[0];
			}

			stateName = "";
			// The column tag depends on the reason type: "reason" for a user or unknown reason,
			// "alarm" or "scheduledTask" for the others. OnLinkLabelClicked dispatches on these
			// tags. stateName is reused here as the cell text.
			PropertyPath p = "reason";
			string linkLabelText = "";
			Vmomi.TaskReason reason = ti.Reason;
			if (reason is Vmomi.TaskReasonUser)
			{
				stateName = ((Vmomi.TaskReasonUser)reason).UserName;
			} else if (reason is Vmomi.TaskReasonAlarm)
			{
				Vmomi.TaskReasonAlarm a = (Vmomi.TaskReasonAlarm) reason;
				stateName = a.AlarmName;
				if (a.Entity != null)
				{
					linkLabelText = a.Entity.Suid;
				}
				p = "alarm";
			} else if (reason is Vmomi.TaskReasonSchedule)
			{
				Vmomi.TaskReasonSchedule s = (Vmomi.TaskReasonSchedule) reason;
				stateName = s.Name;
				if (s.ScheduledTask != null)
				{
					linkLabelText = s.ScheduledTask.Suid;
				}
				p = "scheduledTask";
			}
			text = AddTextSubItem(item, p, 3, stateName);
			// A link is attached only when the alarm entity or scheduled task is known. User
			// reasons never get one.
			if (linkLabelText.Length > 0)
			{
				text.LinkLabelText = linkLabelText;
			}

			// Columns 4 to 6 hold queue, start and complete times. Start and complete stay empty
			// until the task reaches those stages.
			AddSimpleTextSubItem(item, "", 4, ti.QueueTime.ToString() );

			stateName = "";
			if (ti.StartTime != null)
			{
				stateName = ti.StartTime.ToString();
			}
			AddSimpleTextSubItem(item, "", 5, stateName);

			stateName = "";
			if (ti.CompleteTime != null)
			{
				stateName = ti.CompleteTime.ToString();
			}
			AddSimpleTextSubItem(item, "", 6, stateName);
		}
		catch (System.Exception e)
		{
			// Any failure while building the columns is logged and reported as false instead of
			// being thrown.
			Log.Trace(e, "listerror");
			return false;
		}
		return true;
	}

	//---------------------------------
	// Method: DoContextMenu
	//---------------------------------
	public override void
	DoContextMenu(ListViewItem item, System.Drawing.Point pt)
	{
		// Entry 0 is Cancel. It starts disabled and is enabled only if a selected task qualifies
		// below.
		ContextMenuEx menu = new ContextMenuEx();
		System.EventHandler onClickHandle = new System.EventHandler(MenuOnClick);
		MenuItemEx menuItem = new MenuItemEx(Resource.GetString("vpxClient.StatusTaskList.Cancel"), onClickHandle, 0);
		menu.MenuItems.Add(menuItem);

		menuItem.PostInit();
		menuItem.Enabled = false;

		ManagedObject root = Globals.Vmomi.Service.Inventory.Root.ManagedObject;
		// The cancel privilege is checked on the inventory root, not on each task's entity.
		if (Helper.CheckPrivilegeOnEntity(root as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Global.CancelTask))
		{
			m_cancelledTask = new ArrayList();
			foreach (ListViewItem li in SelectedItems)
			{
				Vmomi.TaskInfo ti = ((TaskItemInfo)li.Tag).TaskInfo;

				// Only tasks that are cancelable, not already cancelled, and still queued or
				// running are collected and enable the entry.
				if (ti != null && ti.Cancelable && !ti.Cancelled)
				{
					if (ti.State_ == Vmomi.TaskInfo.State.queued || ti.State_ == Vmomi.TaskInfo.State.running)
					{
						menuItem.Enabled = true;
						m_cancelledTask.Add(ti);
					}
				}
			}
		}

    // '1' - presumebly because 'Cancel','Seperator' are '0' and '1'
    ArrayList plugins = (ArrayList) Globals.ThePluginManager.ContextMenus["ContextMenus.Tasks"];
    // Plugins receive the selected TaskInfos, which can include nulls. The same list is stored as
    // the Tag of menu entry 1, which is then hidden, and the plugin items are appended after it.
    if (plugins != null && plugins.Count > 0)
    {
      menu.AddSeparator();
			ArrayList tis = new ArrayList();
			foreach (ListViewItem li in SelectedItems)
			{
				Vmomi.TaskInfo ti = ((TaskItemInfo)li.Tag).TaskInfo;
        tis.Add(ti);
			}
		  ((MenuItemEx)menu.MenuItems[1]).Tag = tis;
      ((MenuItemEx)menu.MenuItems[1]).Visible = false;
      foreach (MenuItem plugin_item in plugins)
      {
        menu.MenuItems.Add(plugin_item);
      }
      Globals.ThePluginManager.BeforeMenuShown(tis, plugins);
    }

		// The screen point is converted to client coordinates. DoDefaultContextMenu passes its
		// point unchanged.
		menu.Show(this, Helper.PointToClient(this, pt));
	}

	//-------------------------------------------
	// Method: DoDefaultContextMenu
	//-------------------------------------------
	public override void
	DoDefaultContextMenu(System.Drawing.Point pt)
	{
		ContextMenuEx menu = new ContextMenuEx();
		AddDefaultContextMenu(menu);
		menu.Show(this, pt);
	}

	//---------------------------------
	// Method: MenuOnClick
	//---------------------------------
	public void
	MenuOnClick(Object sender, EventArgs e)
	{
		MenuItemEx menuItem = (MenuItemEx)sender;

		// The action is chosen by menu position. Only entry 0 (Cancel) does anything: after a Yes
		// answer, it cancels every task collected when the menu opened.
		int selIdx = menuItem.Index;
		switch (selIdx)
		{
			case (0):
				if (Dialogs.ShowYesNoQs(Resource.GetString("vpxClient.StatusTaskList.CancelPrompt"), Resource.GetString("vpxClient.StatusTaskList.CancelCaption")) == DialogResult.Yes)
				{
					foreach (Vmomi.TaskInfo ti in m_cancelledTask)
					{
						ti.Task.Cancel();
					}
				}
				break;
			default:
				break;
		}
	}

	//------------------------------------------
	// Method: DoRemoveItems
	//------------------------------------------
	public void
	DoRemoveItems()
	{
		RemoveItems(true);
	}

	//-------------------------------------------
	// Method: DoRefresh
	//-------------------------------------------
	public override void
	DoRefresh()
	{
		// Marking the hierarchy as changed makes AddItems destroy and rebuild the history
		// collector. The page size is re-read for history mode, and OnUpdate later uses it for
		// pruning.
		m_hierarchyChanged = true;
		if (CollectionType != TaskType.Recent)
		{
			m_pageSize = VpxClientCommon.Util.Helper.GetTasksEventsPageSize();
		}
		base.DoRefresh();
	}

	//-------------------------------------
	// Method: ResetItems()
	//-------------------------------------
	public override void
	ResetItems()
	{
		// Only history-mode lists are expected to reset.
		VpxDebug.Assert(CollectionType != TaskType.Recent);
		base.ResetItems();
	}


	//------------------------------------
	// Property: CanFilterHierarchy
	//------------------------------------
	public override bool CanFilterHierarchy
	{
		get
		{
			// Datacenter and folder owners always allow hierarchy filtering. Other owner types
			// defer to the base class.
			if (ManagedOwnerType == Inventory.Types.DatacenterFolder
					|| ManagedOwnerType == Inventory.Types.ComputeResourceFolder
					|| ManagedOwnerType == Inventory.Types.Datacenter
					|| ManagedOwnerType == Inventory.Types.VirtualMachineFolder)
				return true;
			return base.CanFilterHierarchy;
		}
	}

	//-------------------------------------
	// Method: OnLinkLabelClicked
	//-------------------------------------
	protected override void
	OnLinkLabelClicked(LinkObject linkObject)
	{
		// The link text is a Suid. An unknown object, or an entity no longer in the topology,
		// disables the link instead of navigating.
		ManagedObject mo = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[linkObject.LinkLabelText];
		if (mo != null)
		{
			if (mo is Vmomi.ManagedEntity
					&& !Globals.Vmomi.Service.Inventory.Topology.Exists(mo as Vmomi.ManagedEntity))
			{
				linkObject.Disabled = true;
				return;
			}

			// The column tag picks the destination. A target opens Summary on a single host, or
			// Tasks then Summary otherwise. Scheduled-task and alarm links act only when the
			// inventory is not a single host.
			string tag = (string) (linkObject.Tag as ColumnHeaderEx).Tag;
			if (tag == "target")
			{
				if (Globals.Vmomi.Service.Inventory.IsSingleHost)
				{
					Globals.TheApp.NavigateTo(mo, ViewID.Summary);
				}
				else
				{
					Globals.TheApp.NavigateTo(mo, ViewID.Tasks, ViewID.Summary);
				}
			}
			else if (tag == "scheduledTask")
			{
				if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
				{
					Globals.TheApp.SetActiveView(mo, ViewID.ScheduledTasks);
				}
			}
			else if (tag == "alarm")
			{
				if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
				{
					Globals.TheApp.NavigateTo(mo, ViewID.Alarms, ViewID.TriggeredAlarms);
				}
			}
		}
		else
		{
			linkObject.Disabled = true;
		}
	}

	//-------------------------------------
	// Property: TraversalSpecs
	//-------------------------------------
	protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
	{
		get
		{
			// Recent mode traverses TaskManager.recentTask and watches Task.info. History mode
			// watches the collector's latestPage. These are the same two paths UpdateItem accepts
			// for nested changes.
			if (CollectionType == TaskType.Recent)
			{
				return PropertyCollectorOps.ToSelectSpecs(
							VmomiSupport.MetaTypes.Vmomi.TaskManager.PropertyPath.RecentTask);
			}
			else
				return base.TraversalSpecs;
		}
	}

	//--------------------------------------------
	// Property: PropertySpecs
	//--------------------------------------------
	protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
	{
		get
		{
			if (CollectionType == TaskType.Recent)
			{
				return PropertyCollectorOps.ToPropSpecs(
					VmomiSupport.MetaTypes.Vmomi.Task.PropertyPath.Info);
			}
			else
			{
				return PropertyCollectorOps.ToPropSpecs(
					VmomiSupport.MetaTypes.Vmomi.TaskHistoryCollector.PropertyPath.LatestPage);
			}
		}
	}

	//------------------------------
	// Methods: GetItemID
	//------------------------------
	public override System.Object
	GetItemID(System.Object tag)
	{
		// A TaskInfo is identified by its Key. Any other tag falls back to the base ID.
		Vmomi.TaskInfo ti = tag as Vmomi.TaskInfo;
		if (ti != null)
		{
			return ti.Key;
		}

		return base.GetItemID(tag);
	}

	//------------------------------
	// Method: AddItems
	//------------------------------
	public override void AddItems()
	{
		if (CollectionType == TaskType.Recent)
		{
			base.AddItems();
		}
		else
		{
			try
			{
				// After a hierarchy change, the collector is rebuilt with a filter on the current
				// object, its recursion option and all four states. An existing collector is
				// instead reused by clearing the items and re-reading them from it.
				if (m_hierarchyChanged)
				{
					DestroyHistoryCollector();
				}

				if (mHistoryCollector == null)
				{
					Vmomi.TaskFilterSpec ers= new Vmomi.TaskFilterSpec();
					ers.State = new Vmomi.TaskInfo.StateArray();
					ers.Entity = new Vmomi.TaskFilterSpec.ByEntity();
					ers.Entity.Entity = ManagedObject as Vmomi.ManagedEntity;
					ers.Entity.Recursion = TaskRecursionOption;
					ers.State.Append(Vmomi.TaskInfo.State.error);
					ers.State.Append(Vmomi.TaskInfo.State.success);
					ers.State.Append(Vmomi.TaskInfo.State.queued);
					ers.State.Append(Vmomi.TaskInfo.State.running);
					CreateHistoryCollector(Globals.Vmomi.ServiceContent.TaskManager, ers);
				}
				else
				{
					RemoveItems(true);
					AddItems(mHistoryCollector);
				}
			}
			catch (Exception e)
			{
				// On failure, Loading is cleared before the exception is shown so the list does
				// not stay in a loading state.
				Loading = false;
				Dialogs.ShowException(e);
			}
		}
	}

	//---------------------------------
	// Method: CompareTag
	//---------------------------------
	protected override bool
	CompareTag(ListViewItem item, object tag)
	{
		Vmomi.TaskInfo ti = ((TaskItemInfo)item.Tag).TaskInfo;
		// The tag here is a task Suid string. Items without a TaskInfo never match.
		return ti != null && ti.Task.Suid == (string)tag;
	}

	public int CountRunningTasks
	{
		get { return mCountRunningTasks; }
	}

	protected override void OnUpdate(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
	{
		base.OnUpdate (fUpdates);
		if (CollectionType == TaskType.Recent)
		{
			// Counts queued and running tasks among the current items, then tells a ViewEx parent
			// that the content changed.
			mCountRunningTasks = 0;
			foreach (ListViewItem item in Items)
			{
				Vmomi.TaskInfo ti = ((TaskItemInfo) item.Tag).TaskInfo;
				if (ti.State_ == Vmomi.TaskInfo.State.running || ti.State_ == Vmomi.TaskInfo.State.queued)
				{
					mCountRunningTasks++;
				}
			}
			if (Parent != null && Parent is ViewEx)
				((ViewEx) Parent).DoContentChanged(this, "update");
		} else if (m_pageSize != -1 && Items.Count > m_pageSize)
			PruneExcessItems( );
	}

	private void PruneExcessItems( )
	{
		// Removes one item per pass, each time the one with the earliest CompleteTime. With <=, a
		// tie picks the later index. For example, with page size 100 and 103 items there are three
		// passes. Items without a CompleteTime are never pruned, and the loop stops early if no
		// candidate remains.
		int excessCount = Items.Count - m_pageSize;

		for (int excess=0; excess<excessCount; excess++) {

			ListViewItem oldestItem = null;
			DateTime oldest = DateTime.Now;

			for (int i=0; i<Items.Count; i++) {
				Vmomi.TaskInfo ti = ((TaskItemInfo)Items[i].Tag).TaskInfo;
				if (ti.CompleteTime != null) {
					DateTime completedTime = ti.CompleteTime.Value;
					if (completedTime.CompareTo (oldest) <= 0) {
						oldestItem = Items[i];
						oldest = completedTime;
					}
				}
			}
			if (oldestItem == null)
				break;
			RemoveItem (oldestItem, true);
		}
	}

}
}
