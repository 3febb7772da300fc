using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using EvteTo.CustomControls;
using EvteTo.VIClient.Plugins;
using VpxClient.Common;
using VpxClient.Toolbars;
using Menu = EvteTo.VIClient.Plugins.Menu;
using View = EvteTo.VIClient.Plugins.View;

namespace VpxClient.PluginManager
{
   /// <summary>
   /// The client's plug-in manager. It finds the plug-in assemblies on the client (the client's
   /// own assembly and the DLLs below DllPath) and the extensions the server has registered, loads
   /// and unloads plug-ins, and joins what a loaded plug-in adds - views, menu items, toolbar
   /// buttons and scheduled tasks - to the main window. Script plug-ins are server extensions
   /// whose client part is a configuration file of web pages; they are loaded the same way, with
   /// a web page as each view and menu item.
   /// </summary>
   internal class PluginManagerImpl : PluginManager
   {
      #region Constants

      /// <summary>The folder below the client's folder that holds the plug-in DLLs.</summary>
      private const string PLUGIN_FOLDER = "Plugins";

      /// <summary>The UI property value that records a plug-in as enabled or disabled.</summary>
      private const string STATE_ENABLED = "Enabled";
      private const string STATE_DISABLED = "Disabled";

      /// <summary>
      /// Installed client plug-ins, one value each: the assembly's path as the name and the
      /// server extension key as the value.
      /// </summary>
      private const string REGKEY_INSTALLED_PLUGINS = FormPluginManager.REGKEY_INSTALLED_PLUGINS;

      /// <summary>The client type of an extension whose client part is a script configuration.</summary>
      internal const string SCRIPT_PLUGIN_CLIENT_TYPE = "com.evteto.vim.viClientScripts";

      /// <summary>
      /// Plug-in views get ids from here up, above the client's own view ids; the toolbars look a
      /// view id of 100 and above up in Toolbars.
      /// </summary>
      private const int FIRST_PLUGIN_VIEW_ID = 1000;

      #endregion

      #region Fields

      private Hashtable mPlugins = new Hashtable();
      private Hashtable mScriptPlugins = new Hashtable();
      private Hashtable mValidPlugins = new Hashtable();
      private Hashtable mContextMenus = new Hashtable();
      private Hashtable mMainMenus = new Hashtable();
      private Hashtable mToolbars = new Hashtable();
      private Hashtable mScheduledTasks = new Hashtable();
      private Dictionary<string, ExtensionAssemblyInfo> mExtensionKeyToAssemblyPathMap =
         new Dictionary<string, ExtensionAssemblyInfo>();

      /// <summary>The plug-in objects made from each loaded assembly.</summary>
      private Dictionary<Assembly, List<Plugin>> mPluginInstances = new Dictionary<Assembly, List<Plugin>>();

      /// <summary>The application object of each loaded script plug-in, by its name.</summary>
      private Dictionary<string, VIAppImpl> mScriptApps = new Dictionary<string, VIAppImpl>();

      /// <summary>The menu item the client made for each plug-in menu.</summary>
      private Dictionary<MenuItem, MenuImpl> mMenuItems = new Dictionary<MenuItem, MenuImpl>();

      /// <summary>
      /// The main window's menu-strip menus plug-ins add to, by menu type, and the strip item
      /// that stands for each plug-in menu item there.
      /// </summary>
      private Dictionary<string, ToolStripMenuItem> mStripMenus = new Dictionary<string, ToolStripMenuItem>();
      private Dictionary<MenuItem, ToolStripMenuItem> mStripItems = new Dictionary<MenuItem, ToolStripMenuItem>();

      /// <summary>The view containers plug-in views were added to.</summary>
      private List<ViewContainerMap> mViewContainers = new List<ViewContainerMap>();

      private string mDllPath;
      private int mNextViewId = FIRST_PLUGIN_VIEW_ID;

      /// <summary>The objects last selected in the client: the context of new extension points.</summary>
      private ArrayList mCurrentObjects;

      #endregion

      #region Constructors

      public PluginManagerImpl()
      {
         mDllPath = Path.Combine(Globals.DllPath, PLUGIN_FOLDER);
      }

      #endregion

      #region Events

      public event PluginUnloadEvent PluginUnloaded;

      /// <summary>
      /// Raised when a plug-in's views were added or removed, so the main window can show the
      /// views of GetViews again.
      /// </summary>
      public event EventHandler ViewsChanged;

      #endregion

      #region Properties

      /// <summary>Loaded plug-in assemblies, each with the VIAppImpl it was loaded with.</summary>
      public Hashtable Plugins
      {
         get { return mPlugins; }
      }

      /// <summary>Script plug-ins, by name, each with its server extension.</summary>
      public Hashtable ScriptPlugins
      {
         get { return mScriptPlugins; }
      }

      /// <summary>Plug-in assemblies found on the client, by the path of their file.</summary>
      public Hashtable ValidPlugins
      {
         get { return mValidPlugins; }
      }

      /// <summary>The menu items plug-ins add to a context menu, as an ArrayList by menu type.</summary>
      public Hashtable ContextMenus
      {
         get { return mContextMenus; }
      }

      /// <summary>The main window's menus plug-ins can add to, by menu type.</summary>
      public Hashtable MainMenus
      {
         get { return mMainMenus; }
      }

      /// <summary>The toolbars of plug-in views, by the view id as a decimal string.</summary>
      public Hashtable Toolbars
      {
         get { return mToolbars; }
      }

      /// <summary>The scheduled tasks plug-ins offer, by their name.</summary>
      public Hashtable ScheduledTasks
      {
         get { return mScheduledTasks; }
      }

      public string DllPath
      {
         get { return mDllPath; }
      }

      /// <summary>The installed client plug-ins, by their server extension key.</summary>
      public Dictionary<string, ExtensionAssemblyInfo> ExtensionKeyToAssemblyPathMap
      {
         get { return mExtensionKeyToAssemblyPathMap; }
      }

      #endregion

      #region Discovery

      /// <summary>
      /// Finds the plug-in assemblies on the client: the client's own assembly and every DLL below
      /// DllPath that holds a plug-in class, and the installed plug-ins the registry lists.
      /// </summary>
      public void DiscoverClientPlugins()
      {
         AddValidPlugin(Assembly.GetExecutingAssembly());

         if (Directory.Exists(mDllPath)) {
            foreach (string file in Directory.GetFiles(mDllPath, "*.dll", SearchOption.AllDirectories)) {
               try {
                  AddValidPlugin(Assembly.LoadFrom(file));
               } catch (Exception e) {
                  // A DLL that is not an assembly, or can't be loaded, is no plug-in.
                  VirtualInfrastructure.Utils.Log.Trace("Not a plug-in: " + file, e);
               }
            }
         }

         RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_INSTALLED_PLUGINS);
         if (key != null) {
            foreach (string name in key.GetValueNames()) {
               ExtensionAssemblyInfo info = new ExtensionAssemblyInfo();
               info.AssemblyFullName = name;
               info.ExtensionKey = (string)key.GetValue(name);
               if (File.Exists(name)) {
                  info.Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(name).FileVersion;
               }
               mExtensionKeyToAssemblyPathMap[info.ExtensionKey] = info;
            }
            key.Close();
         }
      }

      private void AddValidPlugin(Assembly asm)
      {
         if (PluginTypes(asm).Count > 0) {
            mValidPlugins[asm.Location] = asm;
         }
      }

      /// <summary>The classes of the assembly that are plug-ins.</summary>
      private static List<Type> PluginTypes(Assembly asm)
      {
         List<Type> types = new List<Type>();
         Type[] asmTypes;
         try {
            asmTypes = asm.GetTypes();
         } catch (ReflectionTypeLoadException e) {
            asmTypes = e.Types;
         }
         foreach (Type t in asmTypes) {
            if (t != null && t.IsClass && !t.IsAbstract && typeof(Plugin).IsAssignableFrom(t)) {
               types.Add(t);
            }
         }
         return types;
      }

      /// <summary>
      /// The extensions registered with the server. Those whose client part is a script
      /// configuration are also kept in ScriptPlugins.
      /// </summary>
      public ArrayList DiscoverServerPlugins()
      {
         ArrayList extensions = new ArrayList();
         Vmomi.ExtensionManager extensionManager = Globals.Vmomi.ServiceContent.ExtensionManager;
         if (extensionManager == null) {
            return extensions;
         }
         foreach (Vmomi.Extension extension in extensionManager.GetExtensionList()) {
            extensions.Add(extension);
            if (ScriptClientInfo(extension) != null) {
               mScriptPlugins[ScriptPluginName(extension)] = extension;
            }
         }
         return extensions;
      }

      private static Vmomi.Extension.ClientInfo ScriptClientInfo(Vmomi.Extension extension)
      {
         if (extension.Client != null) {
            foreach (Vmomi.Extension.ClientInfo client in extension.Client) {
               if (client != null && client.Type == SCRIPT_PLUGIN_CLIENT_TYPE) {
                  return client;
               }
            }
         }
         return null;
      }

      private static string ScriptPluginName(Vmomi.Extension extension)
      {
         return extension.Description != null && !string.IsNullOrEmpty(extension.Description.Label)
            ? extension.Description.Label : extension.Key;
      }

      public bool IsExtensionInstalled(string extensionKey)
      {
         if (mExtensionKeyToAssemblyPathMap.ContainsKey(extensionKey)) {
            return true;
         }
         foreach (Vmomi.Extension extension in mScriptPlugins.Values) {
            if (extension.Key == extensionKey) {
               return true;
            }
         }
         return false;
      }

      public bool IsExtensionLoaded(string extensionKey)
      {
         ExtensionAssemblyInfo info;
         if (mExtensionKeyToAssemblyPathMap.TryGetValue(extensionKey, out info)) {
            foreach (Assembly asm in mPlugins.Keys) {
               if (string.Equals(asm.Location, info.AssemblyFullName, StringComparison.OrdinalIgnoreCase)) {
                  return true;
               }
            }
         }
         foreach (string name in mScriptApps.Keys) {
            if (((Vmomi.Extension)mScriptPlugins[name]).Key == extensionKey) {
               return true;
            }
         }
         return false;
      }

      #endregion

      #region Loading and unloading

      /// <summary>
      /// Loads the plug-ins the user has not disabled: the client plug-ins and the script
      /// plug-ins of the server. Needs the connection and the main window's inventory tree.
      /// </summary>
      public void LoadEnabledPluginsAtStartup()
      {
         DiscoverClientPlugins();
         try {
            DiscoverServerPlugins();
         } catch (Exception e) {
            VirtualInfrastructure.Utils.Log.Trace("Could not list the server's extensions", e);
         }

         foreach (string name in new ArrayList(mValidPlugins.Keys)) {
            if (IsEnabled(name)) {
               try {
                  LoadPlugin(name);
               } catch (Exception e) {
                  VirtualInfrastructure.Utils.Log.Trace("Could not load plug-in " + name, e);
                  VpxClientCommon.Util.RegKey.SaveUIProp(name, STATE_DISABLED);
                  UnloadPlugin((Assembly)mValidPlugins[name]);
               }
            }
         }
         foreach (string name in new ArrayList(mScriptPlugins.Keys)) {
            if (IsEnabled(name)) {
               try {
                  LoadScriptPlugin(name);
               } catch (Exception e) {
                  VirtualInfrastructure.Utils.Log.Trace("Could not load script plug-in " + name, e);
                  VpxClientCommon.Util.RegKey.SaveUIProp(name, STATE_DISABLED);
                  UnloadScriptPlugin(name);
               }
            }
         }
      }

      /// <summary>
      /// A plug-in the user never enabled or disabled counts as enabled, and is recorded so.
      /// </summary>
      private static bool IsEnabled(string name)
      {
         string state = null;
         VpxClientCommon.Util.RegKey.GetUIProp(name, ref state);
         if (string.IsNullOrEmpty(state)) {
            VpxClientCommon.Util.RegKey.SaveUIProp(name, STATE_ENABLED);
            return true;
         }
         return state == STATE_ENABLED;
      }

      /// <summary>
      /// Loads the plug-ins of a client plug-in assembly, by its name in ValidPlugins: each
      /// plug-in class is made and loaded with an application object of its own, and what it adds
      /// joins the main window. An assembly already loaded is left as it is.
      /// </summary>
      public void LoadPlugin(string name)
      {
         Assembly asm = mValidPlugins[name] as Assembly;
         if (asm == null) {
            throw new ArgumentException(name);
         }
         if (mPlugins.ContainsKey(asm)) {
            return;
         }

         VIAppImpl viApp = NewVIApp(ExtensionKeyOf(asm));
         mPlugins[asm] = viApp;
         List<Plugin> instances = new List<Plugin>();
         mPluginInstances[asm] = instances;
         foreach (Type t in PluginTypes(asm)) {
            Plugin plugin = (Plugin)Activator.CreateInstance(t);
            instances.Add(plugin);
            plugin.Load(viApp);
         }
         JoinUI(viApp);
      }

      private string ExtensionKeyOf(Assembly asm)
      {
         foreach (ExtensionAssemblyInfo info in mExtensionKeyToAssemblyPathMap.Values) {
            if (string.Equals(asm.Location, info.AssemblyFullName, StringComparison.OrdinalIgnoreCase)) {
               return info.ExtensionKey;
            }
         }
         return asm.GetName().Name;
      }

      /// <summary>
      /// An application object with the root extension point of each extendible type: views for
      /// the inventory types, menus for the main and context menus, and the scheduled tasks.
      /// </summary>
      private VIAppImpl NewVIApp(string key)
      {
         VIAppImpl viApp = new VIAppImpl();
         viApp.Key = key;
         viApp.ServiceInstance = Globals.Vmomi.Service.ServiceInstance;
         foreach (string type in viApp.ExtendibleTypes) {
            if (type == null) {
               continue;
            }
            if (type.StartsWith("Inventory.")) {
               ViewImpl root = new ViewImpl(type, type);
               root.VIApp = viApp;
               viApp.Views[type] = root;
            } else if (type.StartsWith("MainMenus.") || type.StartsWith("ContextMenus.")) {
               viApp.Menus[type] = new MenuImpl(type, type);
            } else if (type.StartsWith("ScheduledTasks.")) {
               viApp.ScheduledTasks[type] = new ScheduledTaskImpl(type);
            }
         }
         return viApp;
      }

      /// <summary>
      /// Unloads the plug-ins of an assembly: each is told, what they added leaves the main
      /// window, and PluginUnloaded is raised with the assembly's name.
      /// </summary>
      public void UnloadPlugin(Assembly asm)
      {
         if (asm == null || !mPlugins.ContainsKey(asm)) {
            return;
         }
         VIAppImpl viApp = (VIAppImpl)mPlugins[asm];
         List<Plugin> instances;
         if (mPluginInstances.TryGetValue(asm, out instances)) {
            foreach (Plugin plugin in instances) {
               try {
                  plugin.Unload();
               } catch (Exception e) {
                  VirtualInfrastructure.Utils.Log.Trace("Plug-in failed to unload", e);
               }
            }
            mPluginInstances.Remove(asm);
         }
         LeaveUI(viApp);
         mPlugins.Remove(asm);
         viApp.UnloadThis();

         foreach (DictionaryEntry entry in mValidPlugins) {
            if (entry.Value == asm) {
               RaisePluginUnloaded((string)entry.Key);
            }
         }
      }

      public void UnloadAll()
      {
         foreach (Assembly asm in new ArrayList(mPlugins.Keys)) {
            UnloadPlugin(asm);
         }
         foreach (string name in new List<string>(mScriptApps.Keys)) {
            UnloadScriptPlugin(name);
         }
      }

      private void RaisePluginUnloaded(string name)
      {
         if (PluginUnloaded != null) {
            PluginUnloaded(name);
         }
      }

      /// <summary>
      /// Loads a script plug-in: its configuration file names the web pages it adds as views and
      /// menu items, each under the extension point its parent names.
      /// </summary>
      public void LoadScriptPlugin(string name)
      {
         Vmomi.Extension extension = mScriptPlugins[name] as Vmomi.Extension;
         if (extension == null) {
            throw new ArgumentException(name);
         }
         if (mScriptApps.ContainsKey(name)) {
            return;
         }

         Vmomi.Extension.ClientInfo client = ScriptClientInfo(extension);
         List<PluginElementDescription> elements = ReadScriptConfig(client.Url);
         VIAppImpl viApp = NewVIApp(extension.Key);
         foreach (PluginElementDescription element in elements) {
            if (viApp.Views.ContainsKey(element.Parent)) {
               View view = viApp.Views[element.Parent].Add(element.Title);
               view.TreeStyle = element.TreeStyle ?? "";
               view.CustomAttribute = element.CustomAttribute;
               new ScriptView(view, element.Url);
            } else if (viApp.Menus.ContainsKey(element.Parent)) {
               Menu menu = viApp.Menus[element.Parent].Add(element.Title);
               menu.CustomAttribute = element.CustomAttribute;
               new ScriptMenu(menu, element.Url, element.Title);
            } else {
               VirtualInfrastructure.Utils.Log.Trace("Script plug-in " + name + ": unknown parent " + element.Parent);
            }
         }
         mScriptApps[name] = viApp;
         JoinUI(viApp);
      }

      public void UnloadScriptPlugin(string name)
      {
         VIAppImpl viApp;
         if (!mScriptApps.TryGetValue(name, out viApp)) {
            return;
         }
         LeaveUI(viApp);
         mScriptApps.Remove(name);
         viApp.UnloadThis();
         RaisePluginUnloaded(name);
      }

      /// <summary>
      /// Reads a script configuration: a "scriptConfig" element with "view" and "menu" elements,
      /// each naming its parent extension point, title and page URL, and optionally its icon,
      /// display, tree style and custom attribute. A relative page URL is taken from beside the
      /// configuration.
      /// </summary>
      private static List<PluginElementDescription> ReadScriptConfig(string url)
      {
         List<PluginElementDescription> elements = new List<PluginElementDescription>();
         Uri configUri = new Uri(url);
         XmlDocument doc = new XmlDocument();
         using (System.Net.WebClient web = new System.Net.WebClient()) {
            doc.LoadXml(web.DownloadString(configUri));
         }
         foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
            XmlElement e = node as XmlElement;
            if (e == null || (e.Name != "view" && e.Name != "menu")) {
               continue;
            }
            PluginElementDescription element = new PluginElementDescription(
               e.GetAttribute("parent"),
               new Uri(configUri, e.GetAttribute("url")).ToString(),
               e.GetAttribute("title"),
               e.GetAttribute("icon"));
            if (e.HasAttribute("display")) {
               element.Display = e.GetAttribute("display");
            }
            if (e.HasAttribute("treeStyle")) {
               element.TreeStyle = e.GetAttribute("treeStyle");
            }
            if (e.HasAttribute("customAttributeName")) {
               CustomAttributeInfoImpl attribute = new CustomAttributeInfoImpl();
               attribute.Name = e.GetAttribute("customAttributeName");
               attribute.Value = e.GetAttribute("customAttributeValue");
               element.CustomAttribute = attribute;
            }
            elements.Add(element);
         }
         return elements;
      }

      #endregion

      #region Joining the main window

      /// <summary>
      /// Joins what a loaded plug-in added: menu items under their menus, scheduled tasks in the
      /// scheduler's list, and views with an id and their toolbar.
      /// </summary>
      private void JoinUI(VIAppImpl viApp)
      {
         foreach (Menu root in viApp.Menus.Values) {
            foreach (Menu sub in root.SubMenus) {
               JoinMenu((MenuImpl)sub, true);
            }
         }
         foreach (ScheduledTask root in viApp.ScheduledTasks.Values) {
            foreach (ScheduledTaskImpl task in ((ScheduledTaskImpl)root).ScheduledTaskList) {
               mScheduledTasks[task.Name] = task;
            }
         }
         bool views = false;
         foreach (View root in viApp.Views.Values) {
            foreach (ViewImpl view in root.SubViews) {
               JoinView(view);
               views = true;
            }
         }
         if (views && ViewsChanged != null) {
            ViewsChanged(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Makes the client's menu item of a plug-in menu, and those of its sub menus, and hands it
      /// over; the plug-in is then activated so it can hook the item. A top-level main-menu item
      /// goes under the main window's menu of its type (once the main window has registered it),
      /// a top-level context-menu item into the list of its type.
      /// </summary>
      private void JoinMenu(MenuImpl menu, bool topLevel)
      {
         MenuItem mi = new MenuItem(menu.Name);
         mMenuItems[mi] = menu;
         foreach (MenuImpl sub in menu.SubMenus) {
            JoinMenu(sub, false);
            mi.MenuItems.Add(sub.MenuItem);
         }
         if (topLevel && menu.Type.StartsWith("ContextMenus.")) {
            ArrayList items = mContextMenus[menu.Type] as ArrayList;
            if (items == null) {
               items = new ArrayList();
               mContextMenus[menu.Type] = items;
            }
            items.Add(mi);
         } else if (topLevel) {
            MenuItem parent = mMainMenus[menu.Type] as MenuItem;
            if (parent != null) {
               parent.MenuItems.Add(mi);
            }
            ToolStripMenuItem strip;
            if (mStripMenus.TryGetValue(menu.Type, out strip)) {
               strip.DropDownItems.Add(StripItemFor(mi));
            }
         }
         menu.MenuItem = mi;
         if (menu.Context.Object == null && mCurrentObjects != null && mCurrentObjects.Count > 0) {
            menu.Context = new PluginContextImpl(menu, ContextObject(mCurrentObjects));
         }
         menu.NotifyActivation();
      }

      /// <summary>
      /// Gives a plug-in view its id and the toolbar of its buttons, and its sub views theirs.
      /// </summary>
      private void JoinView(ViewImpl view)
      {
         view.Id = mNextViewId++;
         ToolbarImpl toolbar = view.Toolbar as ToolbarImpl;
         if (toolbar != null && toolbar.Buttons != null && toolbar.Buttons.Count > 0) {
            toolbar.View = view;
            GenericToolbar bar = new GenericToolbar();
            for (int i = 0; i < toolbar.Buttons.Count; i++) {
               ToolbarButtonImpl button = (ToolbarButtonImpl)toolbar.Buttons[i];
               ButtonEx b = new ButtonEx();
               b.ID = view.Id + "." + i;
               b.Text = button.Text;
               b.BackgroundImageEx = button.Image as System.Drawing.Bitmap;
               bar.Buttons.Add(b);
               bar.Controls.Add(b);
               bar.SetButtonsTooltip(b, button.Text);
               button.Button = b;
            }
            bar.DoAutoArrangeButtons();
            mToolbars[view.Id.ToString()] = bar;
         }
         foreach (ViewImpl sub in view.SubViews) {
            JoinView(sub);
         }
      }

      /// <summary>Takes what a plug-in added out of the main window.</summary>
      private void LeaveUI(VIAppImpl viApp)
      {
         foreach (Menu root in viApp.Menus.Values) {
            foreach (Menu sub in root.SubMenus) {
               LeaveMenu((MenuImpl)sub);
            }
         }
         foreach (ScheduledTask root in viApp.ScheduledTasks.Values) {
            foreach (ScheduledTaskImpl task in ((ScheduledTaskImpl)root).ScheduledTaskList) {
               if (mScheduledTasks[task.Name] == task) {
                  mScheduledTasks.Remove(task.Name);
               }
            }
         }
         bool views = false;
         foreach (View root in viApp.Views.Values) {
            foreach (ViewImpl view in root.SubViews) {
               LeaveView(view);
               views = true;
            }
         }
         if (views && ViewsChanged != null) {
            ViewsChanged(this, EventArgs.Empty);
         }
      }

      private void LeaveMenu(MenuImpl menu)
      {
         foreach (MenuImpl sub in menu.SubMenus) {
            LeaveMenu(sub);
         }
         MenuItem mi = menu.MenuItem;
         if (mi == null) {
            return;
         }
         mMenuItems.Remove(mi);
         ArrayList items = mContextMenus[menu.Type] as ArrayList;
         if (items != null) {
            items.Remove(mi);
         }
         if (mi.Parent != null) {
            mi.Parent.MenuItems.Remove(mi);
         }
         ToolStripMenuItem stripItem;
         if (mStripItems.TryGetValue(mi, out stripItem)) {
            mStripItems.Remove(mi);
            if (stripItem.Owner != null) {
               stripItem.Owner.Items.Remove(stripItem);
            }
         }
      }

      private void LeaveView(ViewImpl view)
      {
         foreach (ViewImpl sub in view.SubViews) {
            LeaveView(sub);
         }
         RemoveViewById((ViewID)view.Id);
      }

      /// <summary>
      /// Takes a plug-in view out: its toolbar, and its tab in the view containers it was added to.
      /// </summary>
      public void RemoveViewById(ViewID viewID)
      {
         string key = ((int)viewID).ToString();
         Control toolbar = mToolbars[key] as Control;
         if (toolbar != null) {
            mToolbars.Remove(key);
            if (toolbar.Parent != null) {
               toolbar.Parent.Controls.Remove(toolbar);
            }
         }
         foreach (ViewContainerMap map in new List<ViewContainerMap>(mViewContainers)) {
            if (((ViewImpl)map.View).Id == (int)viewID) {
               mViewContainers.Remove(map);
               map.ViewContainer.RemoveTab(map.View.Name);
               map.ViewContainer.DoRemoveView(viewID, true);
            }
         }
      }

      /// <summary>
      /// Registers one of the main window's menus: plug-in menu items of the type go below it,
      /// those already loaded at once.
      /// </summary>
      public void AddToMainMenus(string type, MenuItem mi)
      {
         mMainMenus[type] = mi;
         foreach (VIAppImpl viApp in LoadedApps()) {
            Menu root;
            if (viApp.Menus.TryGetValue(type, out root)) {
               foreach (Menu sub in root.SubMenus) {
                  if (sub.MenuItem != null && sub.MenuItem.Parent == null) {
                     mi.MenuItems.Add(sub.MenuItem);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Registers one of the main window's menu-strip menus: plug-in menu items of the type show
      /// below it, each as a strip item that clicks the plug-in's menu item.
      /// </summary>
      public void AddToMainMenus(string type, ToolStripMenuItem menu)
      {
         mStripMenus[type] = menu;
         foreach (VIAppImpl viApp in LoadedApps()) {
            Menu root;
            if (viApp.Menus.TryGetValue(type, out root)) {
               foreach (Menu sub in root.SubMenus) {
                  if (sub.MenuItem != null && !mStripItems.ContainsKey(sub.MenuItem)) {
                     menu.DropDownItems.Add(StripItemFor(sub.MenuItem));
                  }
               }
            }
         }
      }

      /// <summary>The strip item of a plug-in menu item, with those of its sub items.</summary>
      private ToolStripMenuItem StripItemFor(MenuItem mi)
      {
         ToolStripMenuItem item = new ToolStripMenuItem(mi.Text);
         mStripItems[mi] = item;
         foreach (MenuItem sub in mi.MenuItems) {
            item.DropDownItems.Add(StripItemFor(sub));
         }
         if (mi.MenuItems.Count == 0) {
            item.Click += delegate { mi.PerformClick(); };
         }
         item.DropDownOpening += delegate { BeforeMenuShown(mi); };
         return item;
      }

      public bool IsPluginMenuItem(MenuItem mi)
      {
         return mi != null && mMenuItems.ContainsKey(mi);
      }

      /// <summary>The application objects of the loaded plug-ins and script plug-ins.</summary>
      private List<VIAppImpl> LoadedApps()
      {
         List<VIAppImpl> apps = new List<VIAppImpl>();
         foreach (VIAppImpl viApp in mPlugins.Values) {
            apps.Add(viApp);
         }
         apps.AddRange(mScriptApps.Values);
         return apps;
      }

      /// <summary>
      /// The visible views the loaded plug-ins added under an extendible type, such as
      /// TypeStrings.Inventory.Global.
      /// </summary>
      public List<ViewImpl> GetViews(string type)
      {
         List<ViewImpl> views = new List<ViewImpl>();
         foreach (VIAppImpl viApp in LoadedApps()) {
            View root;
            if (viApp.Views.TryGetValue(type, out root)) {
               foreach (ViewImpl view in root.SubViews) {
                  if (view.Visible) {
                     views.Add(view);
                  }
               }
            }
         }
         return views;
      }

      /// <summary>
      /// Activates a plug-in view that is being shown: the plug-in makes or updates its control
      /// and is told the current context. Returns the control to show.
      /// </summary>
      public UserControl ActivateView(ViewImpl view)
      {
         if (mCurrentObjects != null && mCurrentObjects.Count > 0) {
            view.Context = new PluginContextImpl(view, ContextObject(mCurrentObjects));
         }
         view.LoadControl();
         return view.Control;
      }

      /// <summary>
      /// Adds the plug-in views of an inventory type as tabs of the view container that shows that
      /// type, each in a CustomView that holds the plug-in's control.
      /// </summary>
      public void JoinViews(VpxClientCommon.PropViewBase container, string type)
      {
         foreach (ViewImpl view in GetViews(type)) {
            bool joined = false;
            foreach (ViewContainerMap map in mViewContainers) {
               if (map.View == view && map.ViewContainer == container) {
                  joined = true;
               }
            }
            if (!joined) {
               container.AddView((ViewID)view.Id, new ViewConstructorProp(typeof(CustomView), view));
               container.AddTabButton(view.Name, (ViewID)view.Id, typeof(CustomView));
               mViewContainers.Add(new ViewContainerMap(view, container));
            }
         }
      }

      #endregion

      #region Context and activation

      /// <summary>
      /// The client's selection changed: every extension point of the loaded plug-ins gets it as
      /// its context. An extension point is told only when its context object really changed.
      /// </summary>
      public void ActivatePluginUI(ArrayList objArr)
      {
         mCurrentObjects = objArr;
         if (objArr == null || objArr.Count == 0) {
            return;
         }
         object context = ContextObject(objArr);
         foreach (VIAppImpl viApp in LoadedApps()) {
            foreach (View root in viApp.Views.Values) {
               foreach (ViewImpl view in root.SubViews) {
                  SetContext(view, context);
               }
            }
            foreach (Menu root in viApp.Menus.Values) {
               if (root.Type.StartsWith("MainMenus.")) {
                  foreach (MenuImpl menu in root.SubMenus) {
                     SetContext(menu, context);
                  }
               }
            }
         }
      }

      /// <summary>One selected object is the context as it is; several are the list.</summary>
      private static object ContextObject(IList objects)
      {
         return objects.Count == 1 ? objects[0] : objects;
      }

      private static void SetContext(ExtensionInternalImpl extension, object context)
      {
         extension.Context = new PluginContextImpl(extension, context);
         ViewImpl view = extension as ViewImpl;
         if (view != null) {
            ToolbarImpl toolbar = view.Toolbar as ToolbarImpl;
            if (toolbar != null && toolbar.Buttons != null && toolbar.Buttons.Count > 0) {
               toolbar.Context = new PluginContextImpl(toolbar, context);
            }
            foreach (ViewImpl sub in view.SubViews) {
               SetContext(sub, context);
            }
         }
      }

      /// <summary>
      /// A plug-in menu item is about to show: its context is the client's current selection.
      /// </summary>
      public void BeforeMenuShown(MenuItem mi)
      {
         MenuImpl menu;
         if (mi != null && mMenuItems.TryGetValue(mi, out menu) && mCurrentObjects != null && mCurrentObjects.Count > 0) {
            menu.Context = new PluginContextImpl(menu, ContextObject(mCurrentObjects));
         }
      }

      /// <summary>
      /// A context menu with plug-in items is about to show for the given objects: each item's
      /// plug-in is activated with them as its context.
      /// </summary>
      public void BeforeMenuShown(ArrayList objects, ArrayList miArr)
      {
         foreach (MenuItem mi in miArr) {
            MenuImpl menu;
            if (mMenuItems.TryGetValue(mi, out menu)) {
               menu.ActivateMenu(objects);
            }
         }
      }

      /// <summary>
      /// The user picked a plug-in's scheduled task in the scheduler: the plug-in is told.
      /// </summary>
      public void NewScheduledTask(string task)
      {
         ScheduledTaskImpl scheduledTask = mScheduledTasks[task] as ScheduledTaskImpl;
         if (scheduledTask != null) {
            scheduledTask.NewTask(task);
         }
      }

      /// <summary>
      /// A scheduled task a plug-in created is acted on (action "properties": the user opened
      /// it): the plug-in that registered its task type is activated with the task as context.
      /// </summary>
      public void InvokeTask(string action, string taskId, Vmomi.Scheduler.ScheduledTask task)
      {
         foreach (VIAppImpl viApp in LoadedApps()) {
            foreach (ScheduledTask root in viApp.ScheduledTasks.Values) {
               foreach (ScheduledTaskImpl scheduledTask in ((ScheduledTaskImpl)root).ScheduledTaskList) {
                  if (scheduledTask.RegisteredTaskList == null) {
                     continue;
                  }
                  foreach (ScheduledTaskImpl registered in scheduledTask.RegisteredTaskList) {
                     if (registered.TaskTypeId == taskId) {
                        registered.Context = new PluginContextImpl(registered, task);
                        registered.InvokeTask();
                        return;
                     }
                  }
               }
            }
         }
      }

      #endregion

      #region Script plug-in extension points

      /// <summary>A script plug-in's view: a web page of the plug-in, shown when activated.</summary>
      private class ScriptView
      {
         private View mView;
         private string mUrl;

         public ScriptView(View view, string url)
         {
            mView = view;
            mUrl = url;
            mView.Activated += new PluginEvent(OnActivated);
         }

         private void OnActivated(object sender)
         {
            if (mView.Control == null) {
               UserControl page = new UserControl();
               WebBrowser browser = new WebBrowser();
               browser.Dock = DockStyle.Fill;
               page.Controls.Add(browser);
               mView.Control = page;
               browser.Url = new Uri(mUrl);
            }
         }
      }

      /// <summary>A script plug-in's menu item: opens the plug-in's web page in a window.</summary>
      private class ScriptMenu
      {
         private Menu mMenu;
         private string mUrl;
         private string mTitle;

         public ScriptMenu(Menu menu, string url, string title)
         {
            mMenu = menu;
            mUrl = url;
            mTitle = title;
            mMenu.Activated += new PluginEvent(OnActivated);
         }

         private void OnActivated(object sender)
         {
            mMenu.MenuItem.Click -= new EventHandler(OnClick);
            mMenu.MenuItem.Click += new EventHandler(OnClick);
         }

         private void OnClick(object sender, EventArgs e)
         {
            FormWebBrowser form = new FormWebBrowser();
            form.SetTitle(mTitle);
            form.Url = new Uri(mUrl);
            form.Show();
         }
      }

      #endregion
   }
}
