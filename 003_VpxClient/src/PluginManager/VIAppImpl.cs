/*
 * Builds the application object handed to a plugin. The constructor creates empty dictionaries for
 * views, menus and scheduled tasks, plus an inventory. It also creates a permissions manager and a
 * property cache bound to the global connection's service, and it snapshots the service URL and
 * current user session. By reflection, it gathers the string constants plugins may extend. Most
 * members later return these stored objects, while SessionCookie reads the global service each
 * time. UnloadThis raises Unload so listeners can detach the plugin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   using FieldInfo = System.Reflection.FieldInfo;

   internal class VIAppImpl : EvteTo.VIClient.Plugins.VIApp
   {
      private Dictionary<String, EvteTo.VIClient.Plugins.View> mViews;
      private Dictionary<String, EvteTo.VIClient.Plugins.Menu> mMenus;
      private Dictionary<String, EvteTo.VIClient.Plugins.ScheduledTask> mScheduledTasks;
      private String mServiceUrl = "";
      private String mKey = "";
      private InventoryImpl mInventory;
      private Vmomi.ServiceInstance mServiceInstance;
      private ArrayList mExtendibleTypes;
      private PermissionsManagerImpl mPermissionsManager;         
      /// <summary>
      /// Static, so the counter is shared by every VIAppImpl and nav view names stay distinct
      /// across plugins.
      /// </summary>
      private static int sNavViewsCreated;

      public delegate void Unloading(VIAppImpl viApp);
      public event Unloading Unload;
      private EvteTo.VIClient.Plugins.UserSession mUserSession;
      private PropertyCacheImpl mPropertyCache;
      /// <summary>
      /// Must run after a connection and a user session exist, because it dereferences the global
      /// service, its connection URL and the current session.
      /// </summary>
      public VIAppImpl()
      {
         mExtendibleTypes = new ArrayList();
         mViews = new Dictionary<String, EvteTo.VIClient.Plugins.View>();
         mMenus = new Dictionary<String, EvteTo.VIClient.Plugins.Menu>();
         mInventory = new InventoryImpl();
         mScheduledTasks = new Dictionary<String, EvteTo.VIClient.Plugins.ScheduledTask>();
         mPermissionsManager = new PermissionsManagerImpl();
         mPermissionsManager.PermissionsManager = VpxClient.Common.Globals.Vmomi.Service.PermissionsManager;
         // Create the PropertyCache
         mPropertyCache = new PropertyCacheImpl();
         mPropertyCache.Service = VpxClient.Common.Globals.Vmomi.Service;
         // Populate the list of extendible types public to the plugin developers.
         Type vTypeStrings = typeof(TypeStrings);

         // Collect all the nested classes and their fields.
         Type[] vTypeStringsSubClass = vTypeStrings.GetNestedTypes();
         // Each nested type of TypeStrings except TreeStyle contributes the values of its public
         // fields; GetValue(null) reads them as static fields, and a field whose value is not a
         // string adds null.
         foreach (Type vType in vTypeStringsSubClass)
         {
            // [VIC-1020] TreeStyle class as such should not be exposed
            if (vType.FullName == "EvteTo.VIClient.Plugins.TypeStrings+TreeStyle")
            {
               continue;
            }
            FieldInfo[] vTypeStringsFields = vType.GetFields();
            foreach (FieldInfo vField in vTypeStringsFields)
            {
               mExtendibleTypes.Add(vField.GetValue(null) as string);
            }
         }

         // Read once here, so ServiceUrl keeps this value for the life of the object.
         mServiceUrl = VpxClient.Common.Globals.Vmomi.Service.ConnectionInfo.Url.ToString();

         // Set the current session data
         {
            Vmomi.UserSession vmomiSession = VpxClient.Common.Globals.Vmomi.CurrentSession;
            mUserSession = new UserSessionImpl(vmomiSession.Key,
                                               vmomiSession.UserName,
                                               vmomiSession.Locale);
         }
      }
      public void UnloadThis() {
         if (Unload != null)
            Unload(this);
      }
      public Dictionary<String, EvteTo.VIClient.Plugins.View> Views
      {
         get { return mViews; }
      }
      public Dictionary<String, EvteTo.VIClient.Plugins.Menu> Menus
      {
         get { return mMenus; }
      }
      /// expose public extendable scheduled tasks
      public Dictionary<String, EvteTo.VIClient.Plugins.ScheduledTask> ScheduledTasks
      {
         get { return mScheduledTasks; }
      }
      public EvteTo.VIClient.Plugins.Inventory Inventory
      {
         get { return mInventory; }
      }
      public EvteTo.VIClient.Plugins.InventoryView NewInventoryViewInstance()
      {
         InventoryViewImpl invView = new InventoryViewImpl();
         VpxClientCommon.NavView view = new VpxClientCommon.NavView();
         // Post-increment names the first view Plugins.NavView.0, the next Plugins.NavView.1, and
         // so on.
         view.Name = "Plugins.NavView." + sNavViewsCreated++;
         view.Service = VpxClient.Common.Globals.Vmomi.Service;
         // The tree is set up with the domain selector hidden and InitTree(null) before being
         // wrapped in the returned InventoryView.
         view.ShowDomainSelector = false;
         view.InitTree(null);
         invView.TreeControl = view;
         return invView;
      }
      /// <summary>
      /// ServiceInstance ManagedObject
      /// </summary>
      internal Vmomi.ServiceInstance ServiceInstance
      {
         get { return mServiceInstance; }
         set { mServiceInstance = value; }
      }
      /// <summary>
      /// Explicit interface member: plugins see the service instance converted through
      /// Utils.ToManagedObjectReference, while internal code uses the Vmomi object directly.
      /// </summary>
      EvteTo.VIClient.Plugins.ManagedObjectReference VIApp.ServiceInstance
      {
         get { return Utils.ToManagedObjectReference(mServiceInstance); }
      }
      public EvteTo.VIClient.Plugins.PermissionsManager PermissionsManager
      {
         get { return mPermissionsManager; }
      }
      public EvteTo.VIClient.Plugins.PropertyCache PropertyCache
      {
         get { return mPropertyCache; }
      }
      public String Key
      {
         get { return mKey; }
         set { mKey = value; }
      }
      public ArrayList ExtendibleTypes
      {
         get { return mExtendibleTypes; }
      }

      public string ServiceUrl
      {
         get { return mServiceUrl; }
      }

      /// <summary>
      /// Unlike ServiceUrl, this is read from the global service on every access.
      /// </summary>
      public Cookie SessionCookie
      {
         get { return VpxClient.Common.Globals.Vmomi.Service.SessionCookie; }
      }

      public EvteTo.VIClient.Plugins.UserSession UserSession
      {
         get { return mUserSession; }
      }
   }
}
