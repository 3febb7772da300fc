/*
 * Lists alarm states for one managed object and joins each state with its alarm definition from
 * the shared InventoryTreeNode.AlarmsData table. A state whose definition is not loaded yet gets
 * no row; it waits in mPendingAlarmStates, absorbs later property changes there, and becomes a row
 * when OnAlarmDefsChange reports that alarm's definition. SetManagedObject must run before
 * AddItems, which subscribes to the node it resolves. AlarmDefinitionList fills three columns
 * (name, defining entity, description) and adds inline rename through Reconfigure, links to the
 * defining entity, double-click editing, a New Alarm menu and deletion.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using Vmomi.Alarm;
using static Vmomi.Core.PropertyCollector;

using EvteTo.CustomControls;

using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;
using VpxClientCommon.Util;


namespace VpxClient
{
	/// <summary>
	/// This list control displays alarm definitions and alerts.
	/// </summary>
	public abstract class AlarmListBase : VpxClientCommon.ListViewData
	{
		/// <summary>
		/// Node of the current object; AddItems subscribes to its alarm-definition events and
		/// SetManagedObject unsubscribes before switching objects.
		/// </summary>
		private VmomiSupport.InventoryTreeNode mNode;

		/// <summary>
		/// States seen before their AlarmInfo is known; cleared by RemoveItems and drained by
		/// OnAlarmDefsChange.
		/// </summary>
		AlarmStateArray mPendingAlarmStates = new AlarmStateArray();

		public AlarmListBase()
		{
			ListsDataObjectArray = true;
			RequestsPartialUpdates = false;
		}

		public override void SetManagedObject(VirtualInfrastructure.ManagedObject obj)
		{
			// Unsubscribing first keeps definition events for the previous object from reaching
			// this list.
			if (mNode != null)
				mNode.AlarmDefsListeners -= OnAlarmDefsChange;

			mNode = Globals.Vmomi.Service.Inventory.GetNode(obj);
			// An object missing from the inventory only asserts, leaving mNode null for AddItems.
			if (obj != null && mNode == null)
				VpxDebug.Assert(false, obj.Suid + " not found it the inventory");

			base.SetManagedObject(obj);
		}

		public override void AddItems()
		{
			// Dereferences mNode, so an object absent from the inventory fails here.
			mNode.AlarmDefsListeners += OnAlarmDefsChange;

			base.AddItems();
		}

		public override bool AddSubItems(ListViewItem item, object obj)
		{
			try
			{
				AlarmState state = (AlarmState) GetItemTag(item);
				AlarmData alarmData = VmomiSupport.InventoryTreeNode.AlarmsData[state.Alarm];

				// if (there's no metadata yet)
				if (alarmData == null || alarmData.AlarmInfo == null)
				{
					mPendingAlarmStates.Append(state);
					return false;
				}

				// Alarms with event expressions return false without being parked, so they never
				// get a row.
				if (VpxClient.Common.Util.Helper.HasEventAlarmExpression(alarmData.AlarmInfo))
					return false;

				((AlarmItemInfo) item.Tag).AlarmInfo = alarmData.AlarmInfo;
				CreateSubItemsFor(item);
				UpdateItemData(item, alarmData.AlarmInfo, state);
				return true;
			}
			catch (System.Exception x)
			{
				// Any failure is logged and treated as no row.
				Log.Trace(x, "listerror");
			}

			return false;
		}

		protected override void UpdateItem(ListViewItem item, Change change)
		{
			// Deal with the items that haven't been created yet.
			if (item == null)
			{
				foreach (AlarmState pendingState in mPendingAlarmStates)
				{
					if (pendingState.Key == change.Name.Top.ArrayKey)
					{
						PropertyPath nested = change.Name.NestedProperty;
						PropertyCollectorOps.ApplyChangeToDataObject(nested, change.Val, pendingState);
						// Found it - but it may still remain in mPendingAlarmStates.
						return;
					}
				}
				VpxDebug.Assert(false, "item should have been added for the key " + change.Name.Top.ArrayKey);
				return;
			}
			
			AlarmState state;

			// A whole AlarmState replaces the tag; otherwise the nested property change is applied
			// in place to the existing tag.
			if (change.Val is AlarmState)
			{
				state = (AlarmState)change.Val;
				SetItemTag(item, state);
			}
			else
			{
				state = (AlarmState)GetItemTag(item);
				PropertyPath nested = change.Name.NestedProperty;
				PropertyCollectorOps.ApplyChangeToDataObject(nested, change.Val, state);
			}

			AlarmData alarmData = VmomiSupport.InventoryTreeNode.AlarmsData[state.Alarm];

			VpxDebug.Assert(alarmData != null && alarmData.AlarmInfo != null,
				"having an item implies AlarmInfo shouldn't be null");

			UpdateItemData(item, alarmData.AlarmInfo, state);
			base.UpdateItem(item, change);
		}

		public override void RemoveItems(bool updateCache)
		{
			// Clearing prevents states from a previous object being added when their definitions
			// arrive later.
			mPendingAlarmStates.Clear();
			base.RemoveItems(updateCache);
		}

		// This should be called whenever mAlarmsData is updated,
		// as the ui doesn't auto-update lists of DataObjectArray.
		protected virtual void OnAlarmDefsChange(VmomiSupport.AlarmData alarmData)
		{
			AlarmInfo alarmInfo = alarmData.AlarmInfo;

			if (alarmInfo == null)
				return;

			foreach (ListViewItem item in Items)
			{
				AlarmState tag = (AlarmState)((AlarmItemInfo)item.Tag).Tag;

				if (tag.Alarm == alarmInfo.Alarm)
					UpdateItemData(item, alarmInfo, tag);
			}

			// Remove items that now have a valid info.
			for (int i = mPendingAlarmStates.Count - 1; i >= 0; i--)
			{
				AlarmState state = mPendingAlarmStates[i];
				if (state.Alarm == alarmInfo.Alarm)
				{
					mPendingAlarmStates.RemoveAt(i);
					AddItem(state, null);
				}
			}

		}

		public override ItemInfo CreateItemInfo(object tag)
		{
			return new AlarmItemInfo
			{
				Tag = tag,
				ID = GetItemID(tag),
			}; 
		}

		public override object GetItemID(object tag)
		{
			AlarmState obj = tag as AlarmState;
			VpxDebug.Assert(obj != null);
			return obj.Key;
		}

		public ArrayList GetSelectedItemAlarmInfo()
		{
			// we create a new list of alarms... unfortanate but ok
			ArrayList alarms = null;
			// Returns null rather than an empty list when nothing is selected; callers test for
			// null.
			ArrayList selectedItemInfos = GetSelectionItemInfo();

			if (selectedItemInfos != null && selectedItemInfos.Count > 0)
			{
				alarms = new ArrayList();
				foreach (AlarmItemInfo itemInfo in selectedItemInfos)
				{
					alarms.Add(itemInfo.AlarmInfo);
				}
			}
			return alarms;
		}

		public override void DoContextMenu(ListViewItem item, System.Drawing.Point pt)
		{
			if (this is AlarmDefinitionList)
			{
				ArrayList alarms = GetSelectedItemAlarmInfo();
				if(alarms != null)
				{
					bool enableInlineRename = true;
					InventoryContextMenus moCxtMenu = new InventoryContextMenus(alarms, true);

					// Inline rename is offered only when a default edit column exists, is visible
					// and editable, and exactly one alarm is selected; otherwise the rename
					// handler is not attached.
					if (base.DefaultInlineEditColumnIndex == -1 ||
						 base.ColumnHidden(base.DefaultInlineEditColumnIndex) ||	 
						 !base.CanEdit(base.DefaultInlineEditColumnIndex) ||
						 alarms.Count > 1)
					{
						enableInlineRename = false;
					}
					else
					{				
						moCxtMenu.AlarmRename.Click += new System.EventHandler(this.OnRename);
					}

					moCxtMenu.ShowAlarmMenu(pt, enableInlineRename);
				}
			}
		}

		/// <summary>
		/// Shows the context menu when no alarm is under the cursor.
		/// </summary>
		public override void DoDefaultContextMenu(System.Drawing.Point pt)
		{
			ContextMenuEx menu = new ContextMenuEx();
			EventHandler onClick = new EventHandler(MenuOnClickDefault);

			// Exact type comparison, so types derived from AlarmDefinitionList get no New Alarm
			// item; adding it first gives it index 0.
			if(this.GetType() == typeof(AlarmDefinitionList))
			{
				// Creating New Alarm is available for ViewActive in all contexts.
				MenuItemEx newAlarm = new MenuItemEx(
					Resource.GetString("vpxClient.AlarmListBase.NewAlarm"), onClick, 0);
				newAlarm.Enabled = Helper.CheckPrivilegeOnEntity((Vmomi.ManagedEntity)this.ManagedObject, VmomiSupport.PrivilegeIds.Alarm.Create);
				menu.MenuItems.Add(newAlarm);
				newAlarm.PostInit();
				menu.AddSeparator();
			}

			AddDefaultContextMenu(menu);
			menu.Show(this, pt);
		}

		/// <summary>
		/// Default context menu manager - used for the case when the mouse is not over an alarm (currentlly, an invalid alarm and empty list).
		/// </summary>
		public void MenuOnClickDefault(Object sender, System.EventArgs e)
		{
			// Can be called generically - the text is embedded in the control.
			MenuItemEx clicked = (MenuItemEx)sender;
			// Dispatches on the clicked item's position in the menu; index 0 is the New Alarm item
			// added first in DoDefaultContextMenu.
			int msgIndex = clicked.Index;

			switch(msgIndex)
			{
				case 0 :	//New Alarm
					// Null values to call the cntrl for a New Alarm.
					Helper.EditAlarm(this.ManagedObject, null, null);
					break;
				}
		}

		private void OnRename(object sender, System.EventArgs e)
		{
			if(this.GetType() == typeof(AlarmDefinitionList))
			{
				// Opens the edit box on the first selected row in the default edit column.
				CreateTextBox(SelectedItems[0], DefaultInlineEditColumnIndex);
			}
		}

		/// <summary>
		/// Act on the DELETE key - for now, only Alarm Definitions can be deleted
		/// </summary>
		public override bool DoDelete()
		{
			if (this.GetType() == typeof(AlarmDefinitionList))
			{
				// Remote alarm needs to be destroyed on the original entity.
				VirtualInfrastructure.ManagedObject mgObject;
				mgObject =this.ManagedObject;
				// A standalone compute resource (not a cluster) is replaced by its host system's
				// object before the alarm is destroyed there.
				if (mgObject is Vmomi.ComputeResource &&
					!(mgObject is Vmomi.ClusterComputeResource))
					mgObject = ((VmomiSupport.InventoryTreeNode)Helper.GetHostSystemNode(mgObject)).ManagedObject;
				return Helper.DestroyAlarm(GetSelectedItemAlarmInfo(), (Vmomi.ManagedEntity)mgObject);
			}
			return false;
		} 

		abstract protected void CreateSubItemsFor(System.Windows.Forms.ListViewItem item);
		abstract protected void UpdateItemData(System.Windows.Forms.ListViewItem item, AlarmInfo alarmInfo, AlarmState alarmState);
	}

	public class AlarmDefinitionList : AlarmListBase
	{
		protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
		{
			get
			{
				return PropertyCollectorOps.ToPropSpecs(
					  MetaTypes.Vmomi.ManagedEntity.PropertyPath.DeclaredAlarmState);
			}
		}

		protected override void CreateSubItemsFor(System.Windows.Forms.ListViewItem item)
		{
			AlarmState _alarmInfo = (AlarmState)((AlarmItemInfo)item.Tag).Tag;

			// Column tags and order matter: UpdateItemData writes by index 0 to 2, CanRename
			// checks "name", and OnLinkLabelClicked checks "definedIn".
			AddTextSubItem(item, "name", 0, "");
			AddTextSubItem(item, "definedIn", 1, "");
			AddTextSubItem(item, "", 2, "");
		}

		protected override void UpdateItemData(System.Windows.Forms.ListViewItem item, AlarmInfo alarmInfo, AlarmState alarmState)
		{
			((AlarmItemInfo)item.Tag).AlarmInfo = alarmInfo;

			TextObject tobj = GetObject(item.SubItems[0]) as TextObject;
			tobj.TextList[0] = alarmInfo.Name;
			item.SubItems[0].Text = tobj.TextList[0];
			// Image 0 marks an enabled alarm, image 1 a disabled one.
			tobj.ImageIndex = alarmInfo.Enabled ? 0 : 1;
			tobj.Invalidate();

			tobj = GetObject(item.SubItems[1]) as TextObject;
			string inventoryName = Globals.Vmomi.Service.Inventory.GetName(alarmInfo.Entity);

			// An empty inventory name leaves the column text unchanged; the viewed object itself
			// shows a localized label, any other entity becomes a link carrying its Suid.
			if (inventoryName.Length > 0)
			{
				if (m_managedObject.Suid == alarmInfo.Entity.Suid)
				{
					inventoryName = Resource.GetString(
					  "vpxClient.AlarmDefinitionList.ThisObject");
				}
				else
				{
					tobj.LinkLabelText = alarmInfo.Entity.Suid;
				}

				tobj.TextList[0] = inventoryName;
				item.SubItems[1].Text = tobj.TextList[0];
				tobj.ImageIndex = -1;
			}
			tobj.Invalidate();

			tobj = GetObject(item.SubItems[2]) as TextObject;
			tobj.TextList[0] = alarmInfo.Description;

			item.SubItems[2].Text = tobj.TextList[0];

			tobj.Invalidate();
		}

		bool CanRename(ListViewItem item, object tag)
		{
			// The tag is cast to string, so a non-string tag throws.
			if ((string)tag == "name")
			{
				Vmomi.Alarm.AlarmInfo alarmInfo = ((AlarmItemInfo) item.Tag).AlarmInfo;

				// Rename requires the Edit privilege on the defining entity and CanRenameAlarm's
				// approval for this object.
				if (VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(alarmInfo.Entity, VmomiSupport.PrivilegeIds.Alarm.Edit)				 
				  && VpxClient.Common.Util.Helper.CanRenameAlarm(alarmInfo, this.ManagedObject))
				{
					return true;
				}
			}
			return false;
		}

		public override bool DuplicateText(string name, int index)
		{
			// Trimmed first, so a name that differs only in surrounding spaces counts as a
			// duplicate.
			name = name.Trim();
			bool bDuplicate = base.DuplicateText(name, index);

			if(bDuplicate == true)
			{
				DoDisplayMessage(Resource.GetString("vpxClient.DuplicateName"));
			}
			return bDuplicate;
		}

		public override bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag)
		{
			return CanRename(item, tag);	
		}

		public override bool OnEndEdit(ListViewItem item, string text, object tag)
		{
			bool ret = true;

			text = text.Trim();

			// We have to do validation on empty first before duplicate
			// so that the right error message is displayed.
			if (text == "")
			{
				DoDisplayMessage(Resource.GetString("vpxClient.NameMustBeSpecified"));

                // Revert if got invalid text
                this.EscapeEdit = true;

				return ret;
			}

			// Duplicates are handled in the framework via DuplicateText

			try
			{
				AlarmSpec spec = ((AlarmItemInfo) item.Tag).AlarmInfo;
				// The spec is cloned so the cached AlarmInfo is not changed before the server
				// accepts the new name.
				spec = (AlarmSpec) spec.ValueClone();
				spec.Name = text;
				VpxClient.Common.UiCommands.Alarm.Reconfigure(((AlarmInfo)spec).Alarm, spec);
			}
			catch (Exception e)
			{
				DoDisplayMessage(e.Message);

                // Revert if got invalid text
                this.EscapeEdit = true;
			}

			return ret;
		}

		protected override void OnLinkLabelClicked(LinkObject linkObject)
		{
			VirtualInfrastructure.ManagedObject obj;
			obj = Globals.Vmomi.Service.Inventory.GetObjectFromSuid(linkObject.LinkLabelText);

			if (obj != null)
			{
				string subitemTag = (string)((ColumnHeaderEx)linkObject.Tag).Tag;
				// Only the defining-entity column navigates; clicks resolving to no object do
				// nothing.
				if (subitemTag == "definedIn")
				{
					Globals.TheApp.NavigateTo(obj, ViewID.AlarmMgrView, ViewID.MoRelatedAlarmsView);
				}
			}
		}

		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick (e);
			if(SelectedItems.Count > 0)
			{
				AlarmInfo info = ((AlarmItemInfo) SelectedItems[0].Tag).AlarmInfo;
				// Opens the editor for the first selected alarm only with the Edit privilege on
				// its entity and a supported alarm type.
				if(Helper.CheckPrivilegeOnEntity(info.Entity, VmomiSupport.PrivilegeIds.Alarm.Edit) 
					&& Helper.IsAlarmSupported(info))
				{
					Helper.EditAlarm( this.m_managedObject, info, info.Entity);
				}
			}
		}
	}
}
