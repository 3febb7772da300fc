/*
 * Fills a details list with the permissions that an asynchronous call returns for the view's
 * managed entity, one row per permission, showing the principal, the role label and the entity
 * where it is defined. AddItems clears the rows and calls AddAclItems, which starts the call and
 * records it in mOutstandingRPC. OnEntityPermissionsRetrieved ignores any reply that is not the
 * latest call, then adds each permission under a PermissionId key. AddSubItems fills the three
 * columns and turns the defined-in cell into a link that OnLinkLabelClicked follows. Add, remove
 * and delete are handed to the shared authorization wizard helpers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common.UICommands;
using VpxClientCommon;
using EvteTo.CustomControls;
using EvteTo.CustomControls.Win32;
using VirtualInfrastructure;
using VpxClientCommon.Util;
using VirtualInfrastructure.Utils;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient
{
   public class AclList : ListViewData
   {
      #region Constructors
      
      //
      // Function Name: Constructor
      //
      public AclList()
      {
      }
      #endregion

      #region Private Fields
      //
      // the RPC currently in execution -- we use this to coalesce multiple
      // updates arriving before the RPC has had a chance to finish
      //
      private MethodInvocation mOutstandingRPC;

      /// <summary>
      /// Image indexes for row and menu icons; AddSubItems uses User or Group for the principal
      /// column, and User is also the Add Permission menu item's image.
      /// </summary>
      private enum aclIcons
      {
         User = 0,
         Warning = 1,
         Group = 2
      }
      #endregion
      #region Public interface

      /// <summary>
      /// SaveHeaderProp and GetHeaderProp must use the same preference key, or a saved column
      /// layout is never read back.
      /// </summary>
      public override void SaveHeaderProp()
      {
         base.SaveHeaderProp(Common.Util.Helper.VpxClientKey.Preferences, "UI", "PermissionsHeaderColumnsProp");
      }

      public override void GetHeaderProp()
      {
         base.GetHeaderProp(Common.Util.Helper.VpxClientKey.Preferences, "UI", "PermissionsHeaderColumnsProp");
      }

      /// <summary>
      /// A tag already in m_dictionary returns its existing row, so a repeated permission key never
      /// creates a second row; any exception is shown in a dialog and null is returned.
      /// </summary>
      public override ListViewItem AddItem(object tag, object obj)
      {
         try
         {
            if ((m_dictionary.Contains(tag)))
            {
               return (ListViewItem) m_dictionary[tag];
            }
            return base.AddItem(tag, obj);
         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
            return null;
         }
      }

      /// <summary>
      ///  retrive data again
      /// </summary>
      public override void AddItems()
      {
         // Existing rows are removed first, because AddItem only skips duplicates and would
         // otherwise keep rows for permissions that no longer exist.
         if (Items.Count > 0)
            RemoveItems(true);
         AddAclItems();
      }

      /// <summary>
      /// Add the role users
      /// </summary>
      public void AddAclItems()
      {
         Vmomi.AuthorizationManager AuthorizationManager = Globals.Vmomi.ServiceContent.AuthorizationManager;

         // The new invocation replaces any earlier one in mOutstandingRPC, so replies to earlier
         // calls are treated as stale; the cast throws if ManagedObject is not a ManagedEntity.
         mOutstandingRPC = AuthorizationManager.RetrieveEntityPermissions(
            (Vmomi.ManagedEntity) ManagedObject, true,
            new MethodInvocationReturnHandler(OnEntityPermissionsRetrieved));
      }

      void OnEntityPermissionsRetrieved(MethodInvocation mi)
      {
         // Only the most recent call may update the list; a stale reply is dropped, and its error,
         // if any, is only traced.
         if (mi != mOutstandingRPC)
         {
            if (mi.Error != null)
            {
               //probably not a significant problem, but log it anyway...
               Log.Trace(mi.Error, "MovingOn");
            }
            return;
         }

         // Clearing the field marks the call as finished, so any further delivery, even of this
         // same invocation, is treated as stale.
         mOutstandingRPC = null;

         if (mi.ReturnValue is Vmomi.AuthorizationManager.PermissionArray)
         {
            Vmomi.AuthorizationManager.PermissionArray PermissionArray = (Vmomi.AuthorizationManager.PermissionArray)mi.ReturnValue;

            // Redraw is suspended for the batch; AddItemEx catches its own exceptions, so the loop
            // always reaches the line that turns redraw back on.
            EnableSetRedraw = false;
            foreach (Vmomi.AuthorizationManager.Permission p in PermissionArray)
            {
               // The key is built from all four fields (principal, role, entity, group), so
               // permissions that differ in any one of them get separate rows.
               PermissionId pId;
               pId.Principal = p.Principal;
               pId.RoleId = p.RoleId;
               pId.Entity = p.Entity;
               pId.Group = p.Group;
               AddItemEx(pId, p);
            }
            EnableSetRedraw = true;
         }

         // The error is checked after any returned array, so rows that arrived are still shown; a
         // NoPermission fault is deliberately left silent.
         if (mi.Error != null)
         {
            // Don't spam with an error if we lack privilege to see this
            // entity.
            if (mi.Error is Vmomi.Fault.NoPermission)
            {
               return;
            }

            Dialogs.ShowException(mi.Error);
         }
      }


      /// <summary>
      /// Isolates each permission so one failing add shows a dialog but does not stop the remaining
      /// permissions from being listed.
      /// </summary>
      private void AddItemEx(PermissionId pId, Vmomi.AuthorizationManager.Permission p)
      {
         try
         {
            AddItem(pId, p);
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Get User
      /// </summary>
      /// <param name="username"></param>
      /// <returns></returns>
      public Vmomi.ManagedEntity GetUser(string username)
      {
         // Case-insensitive match on the row text, which AddSubItems sets to the principal; the
         // entity of the first match's permission is returned, or null when no row matches.
         foreach (ListViewItem i in Items)
         {
            if (String.Compare(i.Text, username, true) == 0)
            {
               return ((Vmomi.AuthorizationManager.Permission) ((ItemInfo) i.Tag).Tag).Entity;
            }
         }
         return null;
      }

      /// <summary>
      /// Stores the permission in the row's ItemInfo.Tag, which GetUser later reads; any exception
      /// is traced and false is returned instead of true.
      /// </summary>
      public override bool AddSubItems(ListViewItem item, Object obj)
      {
         try
         {
            Vmomi.AuthorizationManager.Permission o = (Vmomi.AuthorizationManager.Permission) obj;

            ((ItemInfo) item.Tag).Tag = obj;
            // Column 0 holds the principal, with the Group icon for group permissions and the User
            // icon otherwise.
            TextObject t = AddTextSubItem(item, "", 0, "");
            t.TextList[0] = o.Principal;
            if (o.Group)
            {
               t.ImageIndex = (int) aclIcons.Group;
            }
            else
            {
               t.ImageIndex = (int) aclIcons.User;
            }
            item.SubItems[0].Text = t.TextList[0];

            t = AddTextSubItem(item, "", 1, "");
            // Column 1 shows the label of the role found for the permission's role id; if that
            // lookup throws, the catch below makes the method return false.
            t.TextList[0] = Common.UICommands.Authorization.FindRole(o.RoleId).Info.Label;
            item.SubItems[1].Text = t.TextList[0];

            t = AddTextSubItem(item, "definedIn", 2, "");
            Vmomi.ManagedEntity parent;
            // On a single host, a permission defined on the root folder is shown under the
            // inventory root object instead.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost && o.Entity == Globals.Vmomi.ServiceContent.RootFolder)
            {
               parent = Globals.Vmomi.Service.Inventory.Root.ManagedObject as Vmomi.ManagedEntity;
            }
            else
            {
               parent = o.Entity;
            }
            string name = Globals.Vmomi.Service.Inventory.GetName(parent);
            // Column 2 is filled only when the entity has a non-empty name; otherwise it stays
            // blank and gets no link.
            if (name.Length > 0)
            {
               // With multiple hosts, the root node's name is replaced by a display name that
               // depends on the navigation tree style.
               if (!Globals.Vmomi.Service.Inventory.IsSingleHost && Helper.IsRootNode(parent))
               {
                  name = Helper.GetRootDisplayableName(Globals.TheNavView.TreeStyle);
               }
               // The test uses o.Entity, not parent: a permission defined on the viewed object
               // itself reads as "this object" and gets no link, while any other permission links
               // to the Suid of its parent.
               if (ManagedObject == o.Entity)
               {
                  name = Resource.GetString("vpxClient.AlarmDefinitionList.ThisObject");
               }
               else
               {
                  t.LinkLabelText = parent.Suid;
               }
               t.TextList[0] = name;
               item.SubItems[2].Text = t.TextList[0];
               t.ImageIndex = -1;
            }
            return true;
         }
         catch (Exception e)
         {
            Log.Trace(e, "listerror");
         }
         return false;
      }

      protected override void OnLinkLabelClicked(LinkObject linkObject)
      {

         // Resolves the Suid stored as the link text back to an inventory object, and navigates to
         // its permissions view only when the click was in the column tagged "definedIn", the name
         // passed for column 2 in AddSubItems.
         VirtualInfrastructure.ManagedObject mo = Globals.Vmomi.Service.Inventory.GetObjectFromSuid(linkObject.LinkLabelText);
         if (mo != null)
         {
            string colName = (string) ((ColumnHeaderEx) linkObject.Tag).Tag;
            if (colName == "definedIn")
            {
               Globals.TheApp.NavigateTo(mo, ViewID.Perm);
            }
         }
      }

      /// <summary>
      /// Add role user
      /// </summary>
      public void AddAcl()
      {
         Common.Util.Wizards.Authorization.AddAcl(this, (Vmomi.ManagedEntity) ManagedObject);
      }

      public override void DoContextMenu(ListViewItem item, Point pt)
      {
         // Nothing is shown when GetSelection returns null; otherwise the shared inventory
         // permission menu is built for the selection.
         ArrayList selection = GetSelection();
         if (selection != null)
         {
            InventoryContextMenus menuClass = new InventoryContextMenus(selection, true);
            menuClass.ShowPermissionMenu(pt);
         }
      }

      /// <summary>
      /// Context menu for a click outside any item: Add Permission, enabled only if the user holds
      /// ModifyPermissions on the entity, then a separator and the list's default entries.
      /// </summary>
      public override void DoDefaultContextMenu(Point pt)
      {
         ContextMenuEx popup = new ContextMenuEx();
         EventHandler eh = new EventHandler(MenuOnClick);


         MenuItemEx miAdd = new MenuItemEx(Resource.GetString("vpxclient.AclList.AddPermission"), eh, (int) aclIcons.User);

         miAdd.Enabled = Helper.CheckPrivilegeOnEntity((Vmomi.ManagedEntity) ManagedObject,
                                                       VmomiSupport.PrivilegeIds.Authorization.ModifyPermissions);
         popup.MenuItems.Add(miAdd);
         miAdd.PostInit();
         popup.AddSeparator();
         AddDefaultContextMenu(popup);
         popup.Show(this, pt);
      }

      /// <summary>
      /// Add permission popup menu event
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void MenuOnClick(object sender, EventArgs e)
      {
         MenuItemEx m = (MenuItemEx) sender;
         int index = m.Index;
         // Dispatch is by menu position; Add Permission is the first entry, so it is index 0, and
         // putting an entry before it would change that mapping.
         switch (index)
         {
            case 0:
               AddAcl();
               break;
            default:
               break;
         }
      }

      /// <summary>
      /// Used to determine of we can perform an executed remove.
      /// </summary>
      public bool CanRemove()
      {
         return Common.Util.Wizards.Authorization.CanRemoveAcl(ManagedObject as Vmomi.ManagedEntity, GetSelection());
      }


      /// <summary>
      /// Checks whether the selection can be removed again before deleting, and returns false
      /// without deleting when that check fails.
      /// </summary>
      public override bool DoDelete()
      {
         if (!Common.Util.Wizards.Authorization.CanRemoveAcl(ManagedObject as Vmomi.ManagedEntity, GetSelection()))
         {
            return false;
         }
         return Common.Util.Wizards.Authorization.DeleteAclMulti(ManagedObject as Vmomi.ManagedEntity, GetSelection());
      }

      #endregion
   }
}
