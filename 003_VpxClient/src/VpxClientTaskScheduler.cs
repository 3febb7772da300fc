/*
 * Shows the scheduled tasks in a list view, one row per ScheduledTask reached from the scheduled
 * task manager. Each row's tag is a ScheduleTaskItemInfo holding the latest ScheduledTaskInfo.
 * AddSubItems fills four columns for a new row: name, description, last run and next run.
 * UpdateItem rewrites the same four columns when the info property changes. Both show a localized
 * "unknown" text for run times that cannot be formatted. The selection is read back as a list of
 * task infos, which feeds the context menu, delete and reschedule.
 */
using System;
using System.Collections;

using EvteTo.CustomControls;
using VirtualInfrastructure.Utils;
using VpxClientCommon;

using Vmomi.Scheduler;

namespace VpxClient
{
	/// <summary>
	/// This is the row tag. AddSubItems and UpdateItem keep TaskInfo pointing at the row's latest
	/// info.
	/// </summary>
	public class ScheduleTaskItemInfo : ItemInfo
	{
		private ScheduledTaskInfo mTaskInfo;

		public ScheduleTaskItemInfo()
		{
		}

		public ScheduledTaskInfo TaskInfo
		{
			get
			{
				return mTaskInfo;
			}

			set
			{
				mTaskInfo = value;
			}

		}// TaskInfo

	} // class ScheduleTaskItemInfo

	public class TaskList : ListViewData
	{
		public TaskList()
		{
			m_view = "schedule";
			// The rows are the scheduled tasks the traversal reaches.
			ListedTypes = new Type[] { typeof(ScheduledTask) };
		}

		override public ItemInfo CreateItemInfo(object tag)
		{
			return new ScheduleTaskItemInfo() { Tag = tag, ID = GetItemID(tag) };
		}

		override public void SaveHeaderProp()
		{
			// Saving and reading use the same key and value name, so column layout round-trips
			// between the two.
			base.SaveHeaderProp(Common.Util.Helper.VpxClientKey.Preferences,
				"UI", "TaskHeaderColumnsProp");
		}

		override public void GetHeaderProp()
		{
			base.GetHeaderProp(Common.Util.Helper.VpxClientKey.Preferences,
				"UI", "TaskHeaderColumnsProp");
		}

		override protected void UpdateItem(System.Windows.Forms.ListViewItem item,
			Vmomi.Core.PropertyCollector.Change change)
		{
			// A column is updated only when its backing object is a TextObject. Column indices 0
			// to 3 must match the order used in AddSubItems.
			ScheduledTaskInfo schedInfo = change.Val as ScheduledTaskInfo;
			((ScheduleTaskItemInfo)item.Tag).TaskInfo = schedInfo;
			string lastRun = GetOptDateTime(schedInfo.PrevRunTime);
			string nextRun = GetOptDateTime(schedInfo.NextRunTime);
			if (null == lastRun)
			{
				lastRun = Common.Localization.Resource.GetString("vpxClient.TaskList.Unknown");
			}
			if (null == nextRun)
			{
				nextRun = Common.Localization.Resource.GetString("vpxClient.TaskList.Unknown");
			}

			// Both the backing TextObject and the visible Text are set, so the two stay equal.
			TextObject to = (GetObject(item.SubItems[0]) as TextObject);
			if (null != to)
			{
				(to).TextList[0] = ((ScheduledTaskSpec)schedInfo).Name;
				(item.SubItems[0]).Text = (to).TextList[0];
			}

			to = (GetObject(item.SubItems[1]) as TextObject);
			if (null != to)
			{
				(to).TextList[0] = ((ScheduledTaskSpec)schedInfo).Description;
				(item.SubItems[1]).Text = (to).TextList[0];
			}

			to = (GetObject(item.SubItems[2]) as TextObject);
			if (null != to)
			{
				(to).TextList[0] = lastRun;
				(item.SubItems[2]).Text = (to).TextList[0];
			}

			to = (GetObject(item.SubItems[3]) as TextObject);
			if (null != to)
			{
				(to).TextList[0] = nextRun;
				(item.SubItems[3]).Text = (to).TextList[0];
			}

			base.UpdateItem(item, change);
		}

		protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
		{
			get
			{
				// A single traversal goes from the scheduled task manager along its scheduled-task
				// property. Together with ListedTypes, this makes each reached task a row.
				Vmomi.Core.PropertyCollector.TraversalSpec ts = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
				ts.Type = typeof(Vmomi.Scheduler.ScheduledTaskManager);
				ts.Path = VmomiSupport.MetaTypes.Vmomi.Scheduler.ScheduledTaskManager.PropertyPath.ScheduledTask;

				Vmomi.Core.PropertyCollector.SelectionSpecArray ssa = new Vmomi.Core.PropertyCollector.SelectionSpecArray();
				ssa.Append(ts);
				return ssa;
			}
		}

		protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
		{
			get
			{
				// Only the Info property is requested, so each change's Val is read as a
				// ScheduledTaskInfo.
				return VirtualInfrastructure.Utils.PropertyCollectorOps.ToPropSpecs(
					VmomiSupport.MetaTypes.Vmomi.Scheduler.ScheduledTask.PropertyPath.Info);
			}
		}

		private string GetOptDateTime(VirtualInfrastructure.DateTimeOptional date)
		{
			// Any exception from formatting gives null, which both callers turn into the "unknown"
			// text.
			try{
				return date.ToString();
			}
			catch {}
			return null;
		}

		override public bool AddSubItems(System.Windows.Forms.ListViewItem item, object obj)
		{
			try
			{
				// Only the first change in the array is used.
				Vmomi.Core.PropertyCollector.Change change =
					((Vmomi.Core.PropertyCollector.ChangeArray)(obj))[0];
				ScheduledTaskInfo schedInfo = change.Val as ScheduledTaskInfo;
				((ScheduleTaskItemInfo)item.Tag).TaskInfo = schedInfo;
				string lastRun = GetOptDateTime(schedInfo.PrevRunTime);
				string nextRun = GetOptDateTime(schedInfo.NextRunTime);
				if (null == lastRun)
				{
					lastRun = Common.Localization.Resource.GetString("vpxClient.TaskList.Unknown");
				}

				if (null == nextRun)
				{
					nextRun = Common.Localization.Resource.GetString("vpxClient.TaskList.Unknown");
				}

				// The column order is name, description, last run, next run. The info is read as a
				// ScheduledTaskSpec for its name and description.
				AddTextSubItem(item, "", 0, ((ScheduledTaskSpec)schedInfo).Name);
				AddTextSubItem(item, "", 1, ((ScheduledTaskSpec)schedInfo).Description);
				AddTextSubItem(item, "", 2, lastRun);
				AddTextSubItem(item, "", 3, nextRun);
				return true;
			}
			catch(Exception ex)
			{
				// On any failure the error is logged and false is returned, so the caller knows
				// the row was not filled.
				Log.Trace(ex, "listerror");
			}
			return false;
		}

		override public void DoContextMenu(System.Windows.Forms.ListViewItem item,
									  System.Drawing.Point pt)
		{
			ArrayList taskInfoList = GetSelectedItemTaskInfo();
			// No menu is shown when nothing is selected.
			if (taskInfoList != null)
			{
				InventoryContextMenus ic = new InventoryContextMenus(taskInfoList, true);
				ic.ShowScheduledTasksMenu(pt);
			}
		}// DoContextMenu

		/// <summary>
		/// Returns null rather than an empty list when nothing is selected. For example, two
		/// selected rows give a list of their two task infos in selection order.
		/// </summary>
		public ArrayList GetSelectedItemTaskInfo()
		{
			ArrayList retList = null;
			ArrayList selectionList = GetSelectionItemInfo();
			if ((null != selectionList) && (selectionList.Count > 0))
			{
				retList = new ArrayList();
				for (int i = 0; i < selectionList.Count; i++)
				{
					ScheduleTaskItemInfo tmpItem = (ScheduleTaskItemInfo)selectionList[i];
					retList.Add(tmpItem.TaskInfo);
				}
			}
			return retList;
		}// GetSelectedItemTaskInfo

		override public void DoDefaultContextMenu(System.Drawing.Point pt)
		{
			ContextMenuEx cme = new ContextMenuEx();
			EventHandler Eh = new EventHandler(this.MenuOnClick);
			// The menu item carries the NewTask value. MenuOnClick dispatches on the clicked
			// item's Index against that value.
			MenuItemEx mi = new MenuItemEx(Common.Localization.Resource.GetString("vpxClient.TaskList.NewScheduledTask"),
				Eh, (int)SelectSchedTaskMenuItems.NewTask);
			cme.MenuItems.Add(mi);
			mi.PostInit();
			cme.AddSeparator();
			AddDefaultContextMenu(cme);
			cme.Show(this, pt);

		}// DoDefaultContextMenu

		public void MenuOnClick(object sender, System.EventArgs e)
		{
			MenuItemEx mnu = (MenuItemEx)sender;
			int mi = mnu.Index;
			switch (mi)
			{
				case (int)SelectSchedTaskMenuItems.NewTask:
				((TaskView)Parent).DoNew();
					break;
				default:
					return;
			}
		}// MenuOnClick

		// virtual
		override public bool DoDelete()
		{
			// The selection, possibly null, is passed straight to DestroyScheduledTask, and its
			// result is returned.
			return Common.Util.Helper.DestroyScheduledTask(GetSelectedItemTaskInfo());
		}

		public void DoReschedule()
		{
			ArrayList selectedTasks = GetSelectedItemTaskInfo();
			ScheduledTaskInfo ti =  null;
			if (null != selectedTasks)
			{
				// Only the first selected task is rescheduled. With no selection nothing happens.
				ti = (ScheduledTaskInfo)selectedTasks[0];
				Common.UiCommands.TaskScheduler.RescheduleTask(ti.ScheduledTask);
			}
		}

	} // class TaskList
} // namespace VpxClient
