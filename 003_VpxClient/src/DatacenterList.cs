/*
 * Lists datacenters found by walking folders, showing each one's name along with counts of its
 * hosts and virtual machines. Through context menus it also supports rename, delete, navigation
 * and creating a new datacenter. The base class gathers objects using the traversal and property
 * specs defined here. AddSubItems builds a row from the initial property changes, and UpdateItem
 * keeps the name current afterwards. Name edits run through OnBeginEdit and OnEndEdit, except on
 * custom columns, which the base class handles.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using VpxClient.Common;

namespace VpxClient
{
	public class DatacenterList : ListViewData
	{

		public DatacenterList() : base()
		{
			// Custom attribute columns are allowed only when the connection is not to a single
			// host.
			CanHaveCustomColumns = !Globals.Vmomi.Service.Inventory.IsSingleHost;
			// Only Datacenter objects become rows.
			ListedTypes = new Type[]{ typeof(Vmomi.Datacenter)};
		}
		
		protected override Vmomi.Core.PropertyCollector.SelectionSpecArray TraversalSpecs
		{
			get
			{
				// Builds one recursive step: from a folder into its childEntity. A selection spec
				// with the same name, "subfolders", points back to that step, so nested folders
				// are followed to any depth.
				Vmomi.Core.PropertyCollector.TraversalSpec traversalSpec = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
				Vmomi.Core.PropertyCollector.SelectionSpec selectionSpec = 
					Vmomi.Core.PropertyCollector.SelectionSpec.NewInstance();

				traversalSpec.Type					= typeof (Vmomi.Folder);
				traversalSpec.Path					= VmomiSupport.MetaTypes.Vmomi.Folder.PropertyPath.ChildEntity;
				traversalSpec.Name					= "subfolders";
				selectionSpec.Name					= traversalSpec.Name;
				traversalSpec.SelectSet.Append(selectionSpec);

				Vmomi.Core.PropertyCollector.SelectionSpecArray tspecarray = 
					new Vmomi.Core.PropertyCollector.SelectionSpecArray();
				tspecarray.Append(traversalSpec);
				return tspecarray;
			}
		}

		protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
		{
			get
			{
				// Only the name property is requested; the host and virtual machine counts come
				// from the inventory topology instead.
				return PropertyCollectorOps.ToPropSpecs(
					VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Name
					);
			}
		}

		protected override void UpdateItem(ListViewItem item, Vmomi.Core.PropertyCollector.Change change)
		{
			// Only name changes are handled here; every change also goes on to the base class,
			// which updates custom fields.
			if (change.Name == VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Name)
			{
				VpxDebug.Assert(change.Val is string);
				string name = change.Val as string;
				TextObject text = GetObject(item.SubItems[0]) as TextObject;
				// The cell is rewritten only when the name actually differs.
				if (text.TextList[0] != name)
				{
					text.TextList[0] = name;
					item.SubItems[0].Text = name;
				}
			    // The image index is set whether or not the name changed.
			    text.ImageIndex = 0;
			}

            // Update custom fields.
            base.UpdateItem(item, change);
		}

		public override bool AddSubItems(ListViewItem item, object obj)
		{
			try
			{
				// obj is the item's initial change array, and only a name change in it creates the
				// row's cells.
				foreach(Vmomi.Core.PropertyCollector.Change change in (Vmomi.Core.PropertyCollector.ChangeArray)obj)
				{
					if (change.Name == VmomiSupport.MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name)
					{
						VpxDebug.Assert(change.Val is string);
						string name = change.Val as string;
						OnDCNameUpdate(item, name);
					}
				}				
			}
			catch(Exception e) 
			{
				// Any failure, such as obj not being a ChangeArray, is logged and reported to the
				// base class as false.
				Log.Trace(e, "listerror");
				return false;
			}
			
			return true;
		}

		private void OnDCNameUpdate(ListViewItem item, string name)
		{
			TextObject obj = AddTextSubItem(item, "name", 0, name);
			obj.ImageIndex = 0;
			
			// add size info
			Vmomi.Datacenter dc									= GetItemTag(item) as Vmomi.Datacenter;
			// Both counts cover direct children in the current topology and are computed only when
			// the name arrives; UpdateItem never refreshes them.
			VmomiSupport.Inventory.ContainmentType type			= VmomiSupport.Inventory.ContainmentType.Children;
			VmomiSupport.Inventory.Topology topology			= VIService.Inventory.Topology;
			int numHosts										= VmomiSupport.Inventory.Util.
																ChildCountOfType<Vmomi.HostSystem>(dc, type, topology);
			int numVMs											= VmomiSupport.Inventory.Util.
																ChildCountOfType<Vmomi.VirtualMachine>(dc, type, topology);
			
			// The counts go into numeric columns 1 and 2 as strings.
			AddNumericSubItem(item, "hosts", 1, numHosts.ToString());
			AddNumericSubItem(item, "vms", 2, numVMs.ToString());
		}

		#region ContextMenu and operations

		public override void DoContextMenu(ListViewItem item, System.Drawing.Point pt)
		{
			// A null selection shows no menu.
			ArrayList selection = this.GetSelection();
			if (selection != null)
			{
				InventoryContextMenus menus = new InventoryContextMenus(selection, true);
				// Rename is wired only for at most one selected row whose selected subitem column
				// is visible and editable.
				if (SubitemSelectionIndex != -1
					&& !this.ColumnHidden(SubitemSelectionIndex)
					&& this.CanEdit(SubitemSelectionIndex)
					&& selection.Count <= 1)
				{
					menus.DatacenterRename.Click  += new EventHandler(OnRename);
				}
				menus.ShowDatacenterMenu(pt);
			}
		}

		public override void DoDefaultContextMenu(System.Drawing.Point pt)
		{
			ContextMenuEx mnu = new ContextMenuEx();
			EventHandler mnNewOnClick = new EventHandler(this.MenuOnClick);

			MenuItemEx newDatacenter = new MenuItemEx(Resource.GetString("vpxClient.DatacenterList.NewDatacenter"), mnNewOnClick, 0);
			// The entry is always added but stays disabled when the helper rejects the current
			// object.
			newDatacenter.Enabled = VpxClient.Common.Util.Helper.ShowNewDatacenterCommandInFolder(m_managedObject);
			mnu.MenuItems.Add(newDatacenter);
            newDatacenter.PostInit();

			mnu.AddSeparator();

			// Show all columns and defaults
			AddDefaultContextMenu(mnu);

			mnu.Show(this, pt);
		}

		public void MenuOnClick(object sender, EventArgs e)
		{ 
			MenuItemEx mnuItem = (MenuItemEx)sender;
			// Cases are chosen by the item's position in the menu; New Datacenter is added first,
			// so it is index 0, and inserting an item before it would change which case runs.
			int index = mnuItem.Index;
			
			switch(index)
			{
				case 0:
                    // New Datacenter
					Vmomi.Folder folder = (Vmomi.Folder)m_managedObject;
				    UiCommands.Folder.CreateDatacenter(folder);
					break;

				default:
					break;
			}
		}

        #endregion


        #region Editing

		private bool CanRename(ListViewItem item, Object tag)
		{
			// Rename is allowed only on the cell tagged "name" and only when the helper permits it
			// for the row's entity.
			if ((string)tag == "name" && VpxClient.Common.Util.Helper.HasRenameEnabled(GetItemTag(item) as Vmomi.ManagedEntity))
			{
				return true;
			}
			return false;
		}

		public override bool OnBeginEdit(ListViewItem item, ListViewItem.ListViewSubItem subItem, object tag)
		{
			// Custom columns are left to the base class for both the start and the end of an edit.
			if (CustomColumn(m_textBoxIndex))
			{
				return base.OnBeginEdit(item, subItem, tag);
			}
			
			return this.CanRename(item, tag);
		}

		public override bool OnEndEdit(ListViewItem item, string text, object tag)
		{
			if (CustomColumn(m_textBoxIndex))
			{
				return base.OnEndEdit(item, text, tag);
			}
			
			bool removeEditTextBox = true;
			text = text.Trim();

			// Empty name
			if (text == "")
			{
				DoDisplayMessage(Resource.GetString("vpxClient.NameMustBeSpecified"));
	
				this.EscapeEdit = true;
				return removeEditTextBox;
			}

			try
			{	
				// rename this managed entity
				Vmomi.ManagedEntity managedEntity = (Vmomi.ManagedEntity)((ItemInfo)item.Tag).Tag;
				// The row text is not set here; UpdateItem changes it when a name change for this
				// item arrives.
				managedEntity.Rename(text);
			}
			catch (System.Exception ex)
			{
				DoDisplayMessage(ex.Message);

				this.EscapeEdit = true;
			}

			return removeEditTextBox;
		}

		private void OnRename(object sender, EventArgs e)
		{
			// Opens the inline editor on the first selected row at the selected subitem column;
			// DoContextMenu wires this only for a single selection.
			CreateTextBox(SelectedItems[0], SubitemSelectionIndex);
		}

        public override bool DoDelete()
        {
            return VpxClient.Common.Util.Helper.DestroyManagedEntity(this.GetSelection());
        }

        #endregion

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			// Navigation happens only when exactly one row is selected.
			if (SelectedItems.Count == 1)
			{
				Globals.TheApp.NavigateTo((VirtualInfrastructure.ManagedObject)((ItemInfo)SelectedItems[0].Tag).Tag);
			}
		}
	}
}
