/*
 * Internal plugin manager contract. It discovers client and server plugins, loads plugins by name,
 * and unloads them by assembly or all at once, raising PluginUnloaded with the plugin's name. It
 * exposes plugins, context menus, toolbars, main menus and scheduled tasks as Hashtables. Its
 * BeforeMenuShown hooks run ahead of menu display, and it can check whether an extension key is
 * installed or loaded.
 */
using System;
using EvteTo.CustomControls;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

using Vmomi.Scheduler;


namespace VpxClient.PluginManager
{
   internal interface PluginManager
   {
      event VpxClient.PluginManager.PluginUnloadEvent PluginUnloaded;

      Hashtable Plugins {get;}

      Hashtable ScriptPlugins {get;}

      void LoadPlugin( String name );

      void UnloadPlugin( Assembly asm );

      void UnloadAll();

      Hashtable ContextMenus {get;}

      void BeforeMenuShown( MenuItem mi );

      void BeforeMenuShown( ArrayList objects, ArrayList miArr );

      void DiscoverClientPlugins();

      ArrayList DiscoverServerPlugins();

      Hashtable ValidPlugins {get; }

      string DllPath {get;}

      void ActivatePluginUI( ArrayList objArr );

      Hashtable Toolbars {get;}

      Hashtable ScheduledTasks {get;}

      void NewScheduledTask(string task);

      void AddToMainMenus(string type, MenuItem mi);

      Hashtable MainMenus {get;}

      void InvokeTask(string action, string taskId, ScheduledTask task);
      
      void LoadEnabledPluginsAtStartup();
      
      bool IsPluginMenuItem(MenuItem mi);

      bool IsExtensionInstalled( string extensionKey );

      bool IsExtensionLoaded( string extensionKey );

      void RemoveViewById( ViewID viewID );
   }

   public delegate void PluginUnloadEvent(string pluginName);
}
