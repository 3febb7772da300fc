/*
 * Shows the customization specifications in a list view and builds its right-click menus. Entries
 * are enabled from the current selection and from the ModifyCustSpecs privilege on the inventory
 * root. Every action, including an in-place rename, is forwarded to the
 * CustomizationSpecificationManager given through SetParent, so SetParent has to be called before
 * any menu click or edit completes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Vmomi;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.ImageCustomization
{
	public class CustomizationSpecList : ListViewEx
	{
		/// <summary>
		/// Owner that performs every action; it is null until SetParent is called, and each handler
		/// below dereferences it without a check.
		/// </summary>
		CustomizationSpecificationManager mParent;

		public CustomizationSpecList()
		{
		}

		public void SetParent(CustomizationSpecificationManager parent)
		{
			mParent = parent;
		}

		/// <summary>
		/// Menu for a right-click on an item. Copy, rename and properties need exactly one selected
		/// item plus the privilege, export needs only one selected item, and remove needs only the
		/// privilege, whatever the selection count. The point is converted to client coordinates
		/// here, while DoDefaultContextMenu passes it straight to Show.
		/// </summary>
		public override void DoContextMenu(ListViewItem item, Point pt)
		{
			ContextMenuEx cm = new ContextMenuEx();

			EventHandler ev = new EventHandler(this.MenuOnClick);

			ManagedEntity rootEntity = (ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
			bool editable = Helper.CheckPrivilegeOnEntity(rootEntity, PrivilegeIds.VirtualMachine.Provisioning.ModifyCustSpecs);

			bool enabled = SelectedItems.Count == 1 && editable;

			// The third argument matches each item's position in the menu with separators counted
			// (0, 1, 2, separator 3, 4, separator 5, 6), and MenuOnClick switches on mi.Index, so
			// change both together when adding or moving items.
			MenuItemEx copy = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.CopyName"), ev, 0);
			copy.Enabled = (enabled == true) ? editable : false;
			MenuItemEx rename = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.EditName"), ev, 1);
			rename.Enabled = (enabled == true) ? editable : false;
			MenuItemEx properties = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.PropertiesName"), ev, 2);
			properties.Enabled = (enabled == true) ? editable : false;

			MenuItemEx export = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.ExportName"), ev, 4);
			export.Enabled = SelectedItems.Count == 1;

			MenuItemEx delete = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.RemoveName"), ev, 6);
			delete.Enabled = editable;

			cm.MenuItems.Add(copy);
			cm.MenuItems.Add(rename);
			cm.MenuItems.Add(properties);
			cm.AddSeparator();
			cm.MenuItems.Add(export);
			cm.AddSeparator();
			cm.MenuItems.Add(delete);
			foreach (MenuItemEx item2 in cm.MenuItems)
			{
				item2.PostInit();
			}

			cm.Show(this, Helper.PointToClient(this, pt));
		}

		public override void DoDefaultContextMenu(Point pt)
		{
			ContextMenuEx cm = new ContextMenuEx();

			EventHandler ev = new EventHandler(this.DefaultMenuOnClick);

			ManagedEntity rootEntity = (ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
			bool editable = Helper.CheckPrivilegeOnEntity(rootEntity, PrivilegeIds.VirtualMachine.Provisioning.ModifyCustSpecs);

			// Same numbering scheme: 0 new, 2 import, 4 refresh, with separators at 1 and 3;
			// refresh has no privilege check and stays enabled.
			MenuItemEx newSpec = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.NewName"), ev, 0);
			newSpec.Enabled = editable;
			MenuItemEx import = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.ImportName"), ev, 2);
			import.Enabled = editable;
			MenuItemEx refreshIt = new MenuItemEx(Resource.GetString("ImageCustomization.Manager.RefreshName"), ev, 4);

			cm.MenuItems.Add(newSpec);
			cm.AddSeparator();
			cm.MenuItems.Add(import);
			cm.AddSeparator();
			cm.MenuItems.Add(refreshIt);
			foreach (MenuItemEx item in cm.MenuItems)
			{
				item.PostInit();
			}

			cm.Show(this, pt);
		}

		/// <summary>
		/// Trims the typed name. A blank result sets EscapeEdit and no rename is requested;
		/// otherwise the trimmed text goes to the parent, so "  web01 " becomes "web01". Returns
		/// true in both cases.
		/// </summary>
		public override bool OnEndEdit(ListViewItem item, string text, object tag)
		{
			text = text.Trim();
			if (text.Length == 0)
			{
				EscapeEdit = true;
			}
			else
			{
				mParent.RenameSpecification(text);
			}
			return true;
		}

		public void MenuOnClick(object sender, EventArgs e)
		{
			MenuItemEx mi = (MenuItemEx) sender;

			switch (mi.Index)
			{
				case 0: // Copy
					mParent.CopySpecification();
					break;
				case 1: // Rename
					mParent.EditSpecification();
					break;
				case 2: // Properties
					mParent.Properties();
					break;
				case 4: // Export
					mParent.ExportSpecification();
					break;
				case 6: // Remove
					mParent.DeleteSpecification();
					break;
			}
		}

		public void DefaultMenuOnClick(object sender, EventArgs e)
		{
			MenuItemEx mi = (MenuItemEx) sender;

			switch (mi.Index)
			{
				case 0: // New
					mParent.NewSpecification();
					break;
				case 2: // Import
					mParent.ImportSpecification();
					break;
				case 4: // Refresh
					mParent.Refresh();
					break;
			}
		}
	}
}
