using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using EvteTo.VIClient.Plugins;
using VpxClient.Common;
using Menu = EvteTo.VIClient.Plugins.Menu;
using VimClient = VpxClientCommon;
using Vim = VirtualInfrastructure;
using vmomi = VmomiSupport;
using System.Windows.Forms.Design;

namespace VpxClient.PluginManager
{
   /// <summary>
   /// Plug-in view of the inventory. The service and the nav view are taken from Globals at
   /// construction.
   /// </summary>
   internal class InventoryImpl : Inventory
   {
      public event EventHandler TreeStyleChanged;

      private vmomi.Service mService;

      public string GetName(ManagedObjectReference mor) {
         // Resolved against the service captured in the constructor, not the current Globals
         // value.
         Vim.ManagedObject mo = Utils.ToManagedObject(mor, mService);
         return mService.Inventory.GetName(mo);
      }
      
      public void NavigateTo(ManagedObjectReference mor) {
         Vim.ManagedObject mo = Utils.ToManagedObject(mor, mService);
         Globals.TheApp.NavigateTo(mo);
      }

      // The view style specifies which inventory tree type is currently
      // rendered in the client.  The supported values are "Physical",
      // "Virtual", "Datastores", "Networks".
      public string ViewStyle {
         get {
            VimClient.NavView navView = Globals.TheNavView;
            // Unrecognized tree styles yield "", never null.
            string style = "";

            if (navView.TreeStyle == VimClient.NavView.TreeStyles.Physical) {
               style = "Physical";
            } else if (navView.TreeStyle == VimClient.NavView.TreeStyles.Folders) {
               // The Folders tree is reported as "Virtual".
               style = "Virtual";
            } else if (navView.TreeStyle == VimClient.NavView.TreeStyles.DatastoreFolders) {
               style = "Datastores";
            } else if (navView.TreeStyle == VimClient.NavView.TreeStyles.NetworkFolders) {
               style = "Networks";
            } // else: do nothing, unknown tree style encoutered

            return style;
         }
      }
      
      // vmomi.Service instance used by this instance of VIClient.
      public vmomi.Service Service {
         get {
            return mService;
         }
      }

      public InventoryImpl() {
         // Globals.TheNavView must exist before any InventoryImpl is created.
         Globals.TheNavView.TreeStyleChanged += OnTreeStyleChanged;
         mService = Globals.Vmomi.Service;
      }

      private void OnTreeStyleChanged(object sender, System.EventArgs e)
      {
         if (TreeStyleChanged != null) {
            // Re-raised with this instance as sender, so plug-ins see the Inventory rather than
            // the nav view.
            TreeStyleChanged(this, e);
         }
      }
   }

   /**
    * Implementation of the Menu interface for Plugins.
    *       All the menu items specified for the plugins need to be actionable objects.
    *       MenuItem is Empty before windows form is created.
    *       It is filled in when the Gui is ready for it.
    */
   internal class MenuImpl : ExtensionInternalImpl, Menu
   {
      public string Type {
         get { return mType; }
      }

      public string Name {
         get { return mName; }
         set { mName = value; }
      }

      public MenuItem MenuItem {
         get {
            return mMenuItem;
         }

         // Each assignment raises MenuItemCreated, including an assignment of null.
         set {
            mMenuItem = value;

            if (MenuItemCreated != null)
               MenuItemCreated(this);
         }
      }

      public IList<Menu> SubMenus {
         get {
            return mMenuList;
         }
         set {
            // Throws if the value is not a MenuListImpl.
            mMenuList = (MenuListImpl)value;
         }
      }

      public MenuImpl(string type, string name)
      {
         mType = type;
         mName = name;
         mMenuList = new MenuListImpl();
      }

      public Menu Add(string name)
      {
         // A child menu inherits its parent's Type.
         MenuImpl item = new MenuImpl(Type, name);
         // AddMenu is used because Add on the list throws.
         mMenuList.AddMenu(item);
         return item;
      }

      public void ActivateMenu(ArrayList objects)
      {
         // The context is replaced on every activation before the asynchronous notification.
         Context = new PluginContextImpl(this, objects);
         NotifyActivation(NotificationType.Async);
      }

      public event PluginEvent MenuItemCreated;

      private string mType;
      private string mName;
      private MenuItem mMenuItem;
      private MenuListImpl mMenuList;
   }

   /// <summary>
   /// Listing IList&lt;Menu&gt; again makes interface calls to Add map to the throwing Add below.
   /// </summary>
   internal class MenuListImpl : List<Menu>, IList<Menu>
   {
      // IList<Menu> implementation, returns a List of Menu items
      // to the plugins in the MenuComponent
      // mList = plugin.Menu.SubMenus from GUI
      // ((MenuListImpl)mList).AddMenu(menu) from Backend

      public new void Add(Menu val)
      {
         // Plugins see the sub menus as a list, but may not add to it directly
         throw new Exception("This operation is not permitted");
      }

      public void AddMenu(Menu val)
      {
         // The only path that adds entries, used by MenuImpl.Add.
         base.Add(val);
      }
   }
}
