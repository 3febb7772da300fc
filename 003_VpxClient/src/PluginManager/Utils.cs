/*
 * Adapts the client's inventory, navigation tree and permissions objects to the plugin interfaces.
 * Utils converts between ManagedObject and the plugin-side ManagedObjectReference by type name and
 * id, between TreeStyles and strings, and between method-name sets and MethodInfo lists.
 * InventoryViewImpl wraps a NavView and translates selection, tree style and filter strings.
 * PermissionsManagerImpl validates entity references, answers permission queries and registers
 * listeners through EntityUpdateNotifier. Each notifier reuses one args object per subscription
 * and returns a handle whose Unsubscribe removes the same delegate. The remaining classes hold
 * identifiers and event arguments.
 */
namespace VpxClient.PluginManager
{
   using System;
   using System.Collections.Generic;
   using System.Reflection;
   using System.Windows.Forms;
   using VirtualInfrastructure;
   using VirtualInfrastructure.Utils;
   using VpxClient.Common;
   using VpxClient.Common.Localization;
   using VpxClientCommon;
   using TreeStyles = VpxClientCommon.NavView.TreeStyles;
   using TreeFilters = VpxClientCommon.NavView.TreeFilters;
   using EvteTo.VIClient.Plugins;

   /// <summary>
   /// Stateless static conversions shared by the adapters below and by PluginContextImpl and
   /// PropertyCacheImpl.
   /// </summary>
   internal class Utils
   {
      /// <summary>
      /// Copies only WsdlTypeName and Id into a new reference. ToManagedObject reverses this by
      /// rebuilding the suid from the same two values, so a round trip resolves to whatever the
      /// service currently indexes under that key.
      /// </summary>
      public static ManagedObjectReference ToManagedObjectReference(
         VirtualInfrastructure.ManagedObject mo)
      {
         ManagedObjectReferenceImpl moRef = new ManagedObjectReferenceImpl();
         moRef.WsdlTypeName = mo.WsdlTypeName;
         moRef.Id = mo.Id;
         return moRef;
      }

      public static VirtualInfrastructure.ManagedObject ToManagedObject(
         ManagedObjectReference mor,
         VmomiSupport.Service service)
      {
         // The lookup key comes from the reference's type name and id, not from object identity,
         // so two separately built references with equal values find the same object.
         string suid = VirtualInfrastructure.ManagedObject.ToSuid(mor.WsdlTypeName, mor.Id);
         return service.ManagedObjectIdentifiedBy[suid];
      }

      /// <summary>
      /// Only HostAndCluster, VmAndTemplate, Datastore and Network are exposed to plugins, by their
      /// enum names; any other style, including None, becomes the empty string.
      /// </summary>
      public static string ToString(TreeStyles treeStyle)
      {
         if (treeStyle == TreeStyles.HostAndCluster ||
             treeStyle == TreeStyles.VmAndTemplate ||
             treeStyle == TreeStyles.Datastore ||
             treeStyle == TreeStyles.Network)
         {
            return treeStyle.ToString();
         }
         else
         {
            return "";
         }
      }

      public static TreeStyles ToTreeStyle(string style)
      {
         // Enum.Parse here is case-sensitive and throws ArgumentException for an unknown name and
         // ArgumentNullException for null. A valid but unsupported name such as "None" parses,
         // then maps to None below.
         TreeStyles treeStyle = 
            (TreeStyles)(Enum.Parse(typeof(TreeStyles), style));

         // Uses the same four-style set as ToString, so for each supported style s,
         // ToTreeStyle(ToString(s)) returns s; for example "Datastore" yields
         // TreeStyles.Datastore.
         if (treeStyle == TreeStyles.HostAndCluster ||
             treeStyle == TreeStyles.VmAndTemplate ||
             treeStyle == TreeStyles.Datastore ||
             treeStyle == TreeStyles.Network)
         {
            return treeStyle;
         }
         else
         {
            return TreeStyles.None;
         }
      }

      /// <summary>
      /// Capacity is preset to the set's Count; each entry adds its MethodInfo in the set's
      /// enumeration order.
      /// </summary>
      public static List<MethodInfo> ToMethodInfoList(VmomiSupport.MethodNameISet disabledMethods)
      {
         List<MethodInfo> methodInfoList = new List<MethodInfo>(disabledMethods.Count);
         foreach (MethodName mn in disabledMethods)
         {
            methodInfoList.Add(mn.MethodInfo);
         }
         return methodInfoList;
      }
   }

   /// <summary>
   /// Plugin-facing view over a NavView. TreeControl must be assigned before selection, tree style
   /// or filter are used, since those members dereference mNavView.
   /// </summary>
   internal class InventoryViewImpl : InventoryView
   {
      /// <summary>
      /// Explicit interface member that returns the same NavView typed as UserControl, so plugins
      /// get the control without NavView's own members.
      /// </summary>
      UserControl InventoryView.TreeControl
      {
         get
         {
            return mNavView;
         }
      }

      internal NavView TreeControl
      {
         get
         {
            return mNavView;
         }
         set
         {
            mNavView = value;
         }
      }

      public ManagedObject SelectedEntity
      {
         get
         {
            return mNavView.SelectedObject;
         }
         set
         {
            mNavView.SelectedObject = value;
         }
      }

      ManagedObjectReference InventoryView.SelectedEntity
      {
         get
         {
            // Builds a fresh reference from the current selection on each read.
            return Utils.ToManagedObjectReference(SelectedEntity);
         }
         set
         {
            // Resolves the reference through the NavView's own service, then goes through the
            // public setter so the NavView selection changes.
            SelectedEntity = Utils.ToManagedObject(value, mNavView.Service);
         }
      }

      public string TreeStyle
      {
         get
         {
            return Utils.ToString(mNavView.TreeStyle);
         }
         set
         {
            // Example: "Network" sets TreeStyles.Network, while "None" or another parsable but
            // unsupported name is ignored. An unparsable name throws from Enum.Parse before this
            // check.
            TreeStyles treeStyle = Utils.ToTreeStyle(value);
            if (treeStyle == TreeStyles.None)
            {
               // Bad treeStyle.
               return;
            }

            mNavView.TreeStyle = treeStyle;
         }
      }

      public string[] TreeFilter
      {
         get
         {
            return mTreeFilter;
         }
         set
         {
            // The raw strings are kept so the getter returns exactly what was set. Value must be
            // non-null because Length is read; an empty array yields a zero mask.
            mTreeFilter = value;
            TreeFilters filters = 0;
            // Each recognized name ORs its flag into the mask, and unrecognized names are skipped;
            // for example {Datacenters, HostSystems} yields Datacenters | HostSystems.
            for (int i = 0; i < mTreeFilter.Length; i++)
            {
               if (mTreeFilter[i] == InventoryViewFilters.All)
               {
                  // All sets every bit and stops the loop, so names after it are never read and
                  // flags gathered before it are overwritten.
                  filters = unchecked((TreeFilters)(-1)); // Show all, ignore the rest.
                  break;
               }
               if (mTreeFilter[i] == InventoryViewFilters.Datacenters)
               {
                  filters |= TreeFilters.Datacenters;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.VirtualMachineFolders)
               {
                  filters |= TreeFilters.VirtualMachineFolders;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.ComputeResourceFolders)
               {
                  filters |= TreeFilters.ComputeResourceFolders;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.HostSystems)
               {
                  filters |= TreeFilters.HostSystems;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.VirtualMachines)
               {
                  filters |= TreeFilters.VirtualMachines;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.ComputeResources)
               {
                  filters |= TreeFilters.ComputeResources;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.ResourcePools)
               {
                  filters |= TreeFilters.ResourcePools;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.Datastores)
               {
                  filters |= TreeFilters.Datastores;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.Networks)
               {
                  filters |= TreeFilters.Networks;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.Templates)
               {
                  filters |= TreeFilters.Templates;
               }
               else if (mTreeFilter[i] == InventoryViewFilters.DatacenterFolders)
               {
                  filters |= TreeFilters.DatacenterFolders;
               }
            }

            // The filter is applied and the tree refreshed on every assignment, even when the mask
            // is unchanged.
            mNavView.SetTreeFilter(filters);
            mNavView.RefreshTree();
         }
      }

      string[] mTreeFilter;
      NavView mNavView;
   }

   /// <summary>
   /// Bridges plugin permission calls to the client's VmomiSupport permissions manager.
   /// PermissionsManager must be assigned before any query or AddHandler call, because each one
   /// reads mPermsMgr or its Service.
   /// </summary>
   internal class PermissionsManagerImpl : PermissionsManager
   {
      internal VmomiSupport.PermissionsManager PermissionsManager
      {
         get
         {
            return mPermsMgr;
         }
         set
         {
            mPermsMgr = value;
         }
      }

      /// <summary>
      /// Each overload builds an EntityUpdateNotifier and returns its handle. The notifier
      /// validates the entity and listener and registers a delegate bound to itself with mPermsMgr,
      /// all inside its constructor; this class keeps no reference to it.
      /// </summary>
      public SubscriptionHandle AddHandler( ManagedObjectReference entity,
                                            PrivilegeId id,
                                            EventListener<PrivilegeUpdateArgs> h)
      {
         EntityUpdateNotifier<PrivilegeUpdateArgs> en = 
            new EntityUpdateNotifier<PrivilegeUpdateArgs>(mPermsMgr, entity, id, h);
         return en.SubscriptionHandle;
      }

      public SubscriptionHandle AddHandler(ManagedObjectReference entity,
                                           EventListener<EntityDisabilityUpdateArgs> h)
      {
         EntityUpdateNotifier<EntityDisabilityUpdateArgs> en = 
            new EntityUpdateNotifier<EntityDisabilityUpdateArgs>(mPermsMgr, entity, h);
         return en.SubscriptionHandle;
      }

      public SubscriptionHandle AddHandler( ManagedObjectReference entity,
                                            MethodInfo method,
                                            EventListener<MethodInvocabilityUpdateArgs> h)
      {
         EntityUpdateNotifier<MethodInvocabilityUpdateArgs> en = 
            new EntityUpdateNotifier<MethodInvocabilityUpdateArgs>(mPermsMgr, entity, method, h);
         return en.SubscriptionHandle;
      }

      /// <summary>
      /// Each query first resolves the reference and throws ArgumentException unless it names a
      /// ManagedEntity. It then converts the MethodInfo or privilege string into the VmomiSupport
      /// form before asking the manager.
      /// </summary>
      public bool IsMethodEnabledOnEntity(ManagedObjectReference entity, MethodInfo method)
      {
         Vmomi.ManagedEntity mo = ValidatedEntity(entity, mPermsMgr.Service);
         return mPermsMgr.IsMethodEnabledOnEntity(mo, MethodName.From(method));
      }

      public bool IsPrivilegeGrantedOnEntity(ManagedObjectReference entity, PrivilegeId id)
      {
         Vmomi.ManagedEntity mo = ValidatedEntity(entity, mPermsMgr.Service);
         return mPermsMgr.IsPrivilegeGrantedOnEntity(mo, VmomiSupport.PrivilegeId.From(id.Value));
      }

      /// <summary>
      /// Returns a new list on each call, built from the manager's disabled-method set by
      /// Utils.ToMethodInfoList.
      /// </summary>
      public List<MethodInfo> MethodsDisabledOnEntity(ManagedObjectReference entity)
      {
         Vmomi.ManagedEntity mo = ValidatedEntity(entity, mPermsMgr.Service);
         VmomiSupport.MethodNameISet disabledMethods = mPermsMgr.MethodsDisabledOnEntity(mo);
         return Utils.ToMethodInfoList(disabledMethods);
      }

      /// <summary>
      /// No lookup or validation: any string, including an unknown id, becomes a PrivilegeId.
      /// </summary>
      public PrivilegeId GetPrivilegeId(string id)
      {
         return new PrivilegeIdImpl(id);
      }

      /// <summary>
      /// The is test is also false for null, so a null lookup result is rejected the same way as a
      /// non-entity object. The localized message names the parameter "entity" and the expected
      /// type.
      /// </summary>
      private static Vmomi.ManagedEntity ValidatedEntity(
         ManagedObjectReference entity,
         VmomiSupport.Service service)
      {
         ManagedObject mo = Utils.ToManagedObject(entity, service);
         if (!(mo is Vmomi.ManagedEntity))
         {
            string msg = string.Format(
               Resource.GetString("InvalidArgumentType"),
               "entity",
               typeof(Vmomi.ManagedEntity).Name
            );
            throw new ArgumentException(msg);
         }
         return (Vmomi.ManagedEntity)mo;
      }

      /// <summary>
      /// Rejects a null listener with the localized InvalidArgumentValue message. Callers run it
      /// after entity validation, so a bad entity is reported first.
      /// </summary>
      private static void Validate(Delegate h)
      {
         if (h == null)
         {
            string msg = string.Format(
               Resource.GetString("InvalidArgumentValue"),
               "h",
               "null"
            );
            throw new ArgumentException(msg);
         }
      }

      /// <summary>
      /// Relays one VmomiSupport permission notification to one plugin listener. TEventArgs must be
      /// the plugin args type that matches the constructor used; otherwise the as casts below give
      /// null.
      /// </summary>
      private class EntityUpdateNotifier<TEventArgs> where TEventArgs : class
      {
         public SubscriptionHandle SubscriptionHandle
         {
            get
            {
               return mSubscriptionHandle;
            }
         }

         /// <summary>
         /// Both checks throw before anything is registered. The handle is built from the same
         /// delegate instance that AddHandler receives, because Unsubscribe removes the handler by
         /// that instance.
         /// </summary>
         public EntityUpdateNotifier(VmomiSupport.PermissionsManager permsMgr,
                              ManagedObjectReference entity,
                              PrivilegeId id,
                              EventListener<PrivilegeUpdateArgs> h)
         {
            Vmomi.ManagedEntity mo = ValidatedEntity(entity, permsMgr.Service);
            Validate(h);

            mNotifiee = h as EventListener<TEventArgs>;
            PrivilegeUpdateArgsImpl args = new PrivilegeUpdateArgsImpl();
            args.Entity = entity;
            args.PrivilegeId = id;
            // One args object is created per subscription and reused: each notification overwrites
            // Granted and passes the same instance, so a listener that keeps it sees later values.
            mArgs = args as TEventArgs;

            VmomiSupport.PrivilegeId privId = VmomiSupport.PrivilegeId.From(id.Value);
            NotifyHandler<VmomiSupport.PrivilegeUpdateArgs> handler =
               new NotifyHandler<VmomiSupport.PrivilegeUpdateArgs>(OnPrivilegeUpdate);
            mSubscriptionHandle = new PrivilegeSubscriptionHandle(permsMgr, handler, mo, privId);

            permsMgr.AddHandler(mo, privId, handler);
         }

         public EntityUpdateNotifier(VmomiSupport.PermissionsManager permsMgr,
                              ManagedObjectReference entity,
                              MethodInfo method,
                              EventListener<MethodInvocabilityUpdateArgs> h)
         {
            Vmomi.ManagedEntity mo = ValidatedEntity(entity, permsMgr.Service);
            Validate(h);

            mNotifiee = h as EventListener<TEventArgs>;
            MethodInvocabilityUpdateArgsImpl args = new MethodInvocabilityUpdateArgsImpl();
            args.Entity = entity;
            args.Method = method;
            mArgs = args as TEventArgs;

            MethodName methodName = MethodName.From(method);
            NotifyHandler<VmomiSupport.MethodInvocabilityUpdateArgs> handler =
               new NotifyHandler<VmomiSupport.MethodInvocabilityUpdateArgs>(OnMethodInvocabilityUpdate);
            mSubscriptionHandle = new MethodInvocabilitySubscriptionHandle(permsMgr, handler, mo, methodName);

            permsMgr.AddHandler(mo, methodName, handler);
         }

         public EntityUpdateNotifier(VmomiSupport.PermissionsManager permsMgr,
                              ManagedObjectReference entity,
                              EventListener<EntityDisabilityUpdateArgs> h)
         {
            Vmomi.ManagedEntity mo = ValidatedEntity(entity, permsMgr.Service);
            Validate(h);

            mNotifiee = h as EventListener<TEventArgs>;
            EntityDisabilityUpdateArgsImpl args = new EntityDisabilityUpdateArgsImpl();
            args.Entity = entity;
            mArgs = args as TEventArgs;

            NotifyHandler<VmomiSupport.EntityDisabilityUpdateArgs> handler =
               new NotifyHandler<VmomiSupport.EntityDisabilityUpdateArgs>(OnEntityDisabilityUpdate);
            mSubscriptionHandle = new EntityDisabilitySubscriptionHandle(permsMgr, handler, mo);

            permsMgr.AddHandler(mo, handler);
         }

         private void OnPrivilegeUpdate(VmomiSupport.PrivilegeUpdateArgs args)
         {
            // mNotifiee is null only when the listener did not match TEventArgs; in that case
            // updates are dropped.
            if (mNotifiee != null)
            {
               (mArgs as PrivilegeUpdateArgsImpl).Granted = args.Granted;
               (mNotifiee as EventListener<PrivilegeUpdateArgs>)(mArgs as PrivilegeUpdateArgs);
            }
         }

         private void OnMethodInvocabilityUpdate(VmomiSupport.MethodInvocabilityUpdateArgs args)
         {
            if (mNotifiee != null)
            {
               (mArgs as MethodInvocabilityUpdateArgsImpl).Enabled = args.Enabled;
               (mNotifiee as EventListener<MethodInvocabilityUpdateArgs>)(mArgs as MethodInvocabilityUpdateArgs);
            }
         }

         /// <summary>
         /// Builds a new MethodInfo list from the manager's set on each notification before filling
         /// the shared args object.
         /// </summary>
         private void OnEntityDisabilityUpdate(VmomiSupport.EntityDisabilityUpdateArgs args)
         {
            if (mNotifiee != null)
            {
               (mArgs as EntityDisabilityUpdateArgsImpl).DisabledMethods = 
                  Utils.ToMethodInfoList(args.DisabledMethods);
               (mNotifiee as EventListener<EntityDisabilityUpdateArgs>)(mArgs as EntityDisabilityUpdateArgs);
            }
         }

         private EventListener<TEventArgs> mNotifiee;
         /// <summary>
         /// Created once in the constructor and changed by each On*Update handler.
         /// </summary>
         private TEventArgs mArgs;
         private SubscriptionHandle mSubscriptionHandle;
      }

      private VmomiSupport.PermissionsManager mPermsMgr;
   }

   internal class PrivilegeIdImpl : PrivilegeId
   {
      public string Value
      {
         get
         {
            return mValue;
         }
         set
         {
            mValue = value;
         }
      }

      internal PrivilegeIdImpl(string id)
      {
         mValue = id;
      }

      private string mValue;
   }

   /// <summary>
   /// Each handle records the manager, entity, key and delegate used at registration, and
   /// Unsubscribe passes them back to RemoveHandler. Calling Unsubscribe twice issues two removals
   /// with identical arguments.
   /// </summary>
   internal class PrivilegeSubscriptionHandle : SubscriptionHandle
   {
      internal PrivilegeSubscriptionHandle(
         VmomiSupport.PermissionsManager permsMgr,
         VirtualInfrastructure.NotifyHandler<VmomiSupport.PrivilegeUpdateArgs> h,
         Vmomi.ManagedEntity entity,
         VmomiSupport.PrivilegeId privId)
      {
         mPermsMgr = permsMgr;
         mHandler = h;
         mPrivId = privId;
         mEntity = entity;
      }

      public void Unsubscribe()
      {
         mPermsMgr.RemoveHandler(mEntity, mPrivId, mHandler);
      }

      private VmomiSupport.PermissionsManager mPermsMgr;
      private VirtualInfrastructure.NotifyHandler<VmomiSupport.PrivilegeUpdateArgs> mHandler;
      private VmomiSupport.PrivilegeId mPrivId;
      private Vmomi.ManagedEntity mEntity;
   }

   /// <summary>
   /// Same pattern, keyed by MethodName instead of a privilege.
   /// </summary>
   internal class MethodInvocabilitySubscriptionHandle : SubscriptionHandle
   {
      internal MethodInvocabilitySubscriptionHandle(
         VmomiSupport.PermissionsManager permsMgr,
         VirtualInfrastructure.NotifyHandler<VmomiSupport.MethodInvocabilityUpdateArgs> h,
         Vmomi.ManagedEntity entity,
         VirtualInfrastructure.MethodName methodName)
      {
         mPermsMgr = permsMgr;
         mHandler = h;
         mMethodName = methodName;
         mEntity = entity;
      }

      public void Unsubscribe()
      {
         mPermsMgr.RemoveHandler(mEntity, mMethodName, mHandler);
      }

      private VmomiSupport.PermissionsManager mPermsMgr;
      private VirtualInfrastructure.NotifyHandler<VmomiSupport.MethodInvocabilityUpdateArgs> mHandler;
      private VirtualInfrastructure.MethodName mMethodName;
      private Vmomi.ManagedEntity mEntity;
   }

   /// <summary>
   /// Same pattern with no key: the subscription is identified only by its entity and delegate.
   /// </summary>
   internal class EntityDisabilitySubscriptionHandle : SubscriptionHandle
   {
      internal EntityDisabilitySubscriptionHandle(
         VmomiSupport.PermissionsManager permsMgr,
         VirtualInfrastructure.NotifyHandler<VmomiSupport.EntityDisabilityUpdateArgs> h,
         Vmomi.ManagedEntity entity)
      {
         mPermsMgr = permsMgr;
         mHandler = h;
         mEntity = entity;
      }

      public void Unsubscribe()
      {
         mPermsMgr.RemoveHandler(mEntity, mHandler);
      }

      private VmomiSupport.PermissionsManager mPermsMgr;
      private VirtualInfrastructure.NotifyHandler<VmomiSupport.EntityDisabilityUpdateArgs> mHandler;
      private Vmomi.ManagedEntity mEntity;
   }

   /// <summary>
   /// Mutable holder filled by EntityUpdateNotifier: Entity and PrivilegeId once at subscription,
   /// and Granted on each update.
   /// </summary>
   internal class PrivilegeUpdateArgsImpl : PrivilegeUpdateArgs
   {
      public ManagedObjectReference Entity
      {
         get
         {
            return mEntity;
         }
         set
         {
            mEntity = value;
         }
      }

      public PrivilegeId PrivilegeId
      {
         get
         {
            return mPrivilegeId;
         }
         set
         {
            mPrivilegeId = value;
         }
      }

      public bool Granted
      {
         get
         {
            return mGranted;
         }
         set
         {
            mGranted = value;
         }
      }

      private ManagedObjectReference mEntity;
      private PrivilegeId mPrivilegeId;
      private bool mGranted;
   }

   /// <summary>
   /// Entity and Method are set at subscription; Enabled is rewritten on each notification.
   /// </summary>
   internal class MethodInvocabilityUpdateArgsImpl : MethodInvocabilityUpdateArgs
   {
      public ManagedObjectReference Entity
      {
         get
         {
            return mEntity;
         }
         set
         {
            mEntity = value;
         }
      }

      public MethodInfo Method
      {
         get
         {
            return mMethod;
         }
         set
         {
            mMethod = value;
         }
      }

      public bool Enabled
      {
         get
         {
            return mEnabled;
         }
         set
         {
            mEnabled = value;
         }
      }

      private ManagedObjectReference mEntity;
      private MethodInfo mMethod;
      private bool mEnabled;
   }

   /// <summary>
   /// DisabledMethods stays null until the first notification, then gets a new list each time.
   /// </summary>
   internal class EntityDisabilityUpdateArgsImpl: EntityDisabilityUpdateArgs
   {
      public ManagedObjectReference Entity
      {
         get
         {
            return mEntity;
         }
         set
         {
            mEntity = value;
         }
      }

      public List<MethodInfo> DisabledMethods
      {
         get
         {
            return mDisabledMethods;
         }
         set
         {
            mDisabledMethods = value;
         }
      }

      private ManagedObjectReference mEntity;
      private List<MethodInfo> mDisabledMethods;
   }
}
