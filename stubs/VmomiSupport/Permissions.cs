// Stand-in for the outside client framework's permission tracking (VmomiSupport.PermissionsManager):
// which methods the logged-in user may not call on an entity. The stand-in's one user is the
// administrator and holds every privilege on every entity; what an entity refuses in its state
// is in Permissions.Disabled.cs. Written from the callers; called members only.
using System;
using System.Collections.Generic;
using VirtualInfrastructure;
using Vmomi;

namespace VirtualInfrastructure
{
   public delegate void NotifyHandler<T>(T args);

   /// <summary>Marks a method with the privilege it needs.</summary>
   [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
   public partial class RequiresPrivilegeAttribute : Attribute
   {
      public RequiresPrivilegeAttribute(string name) { Name = name; }
      public string Name { get; private set; }
   }
}

namespace VmomiSupport
{
   /// <summary>A privilege, by its dotted name.</summary>
   public partial class PrivilegeId
   {
      public PrivilegeId(string value) { Value = value; }
      public string Value { get; private set; }

      public static PrivilegeId From(string value) { return new PrivilegeId(value); }

      public override bool Equals(object obj)
      {
         PrivilegeId other = obj as PrivilegeId;
         return other != null && other.Value == Value;
      }

      public override int GetHashCode() { return Value.GetHashCode(); }
      public override string ToString() { return Value; }
   }

   /// <summary>A set of method names.</summary>
   public partial class MethodNameISet : HashSet<MethodName>
   {
   }

   public partial class EntityDisabilityUpdateArgs : EventArgs
   {
      public EntityDisabilityUpdateArgs(ManagedEntity entity, MethodNameISet disabledMethods)
      {
         Entity = entity;
         DisabledMethods = disabledMethods;
      }

      public ManagedEntity Entity { get; private set; }
      public MethodNameISet DisabledMethods { get; private set; }
   }

   public partial class PermissionsManager
   {
      private readonly BaseService mService;

      internal PermissionsManager(BaseService service)
      {
         mService = service;
      }

      /// <summary>The administrator holds every privilege on every entity.</summary>
      public bool IsPrivilegeGrantedOnEntity(ManagedEntity entity, PrivilegeId privilege)
      {
         return mService.CurrentSession != null && entity != null;
      }

      public MethodNameISet MethodsDisabledOnEntity(ManagedObject entity)
      {
         return DisabledByState(entity);
      }

      private readonly Dictionary<ManagedEntity, NotifyHandler<EntityDisabilityUpdateArgs>> mHandlers =
         new Dictionary<ManagedEntity, NotifyHandler<EntityDisabilityUpdateArgs>>();
      private readonly Dictionary<ManagedEntity, MethodNameISet> mDisabled =
         new Dictionary<ManagedEntity, MethodNameISet>();

      /// <summary>
      /// The handler hears the disabled methods of the entity once, and again when they change:
      /// each change of the entity's inventory node is checked against the methods it refused before.
      /// </summary>
      public void AddHandler(ManagedEntity entity, NotifyHandler<EntityDisabilityUpdateArgs> handler)
      {
         InventoryTreeNode node = entity == null ? null : mService.Inventory.GetNode(entity);
         if (node == null)
         {
            return;
         }
         NotifyHandler<EntityDisabilityUpdateArgs> handlers;
         if (!mHandlers.TryGetValue(entity, out handlers))
         {
            mDisabled[entity] = DisabledByState(entity);
            node.DataChangeListeners += OnEntityChanged;
         }
         mHandlers[entity] = handlers + handler;
         // The methods disabled now reach a new handler once, as the server's first answer does.
         mService.Post(delegate
         {
            NotifyHandler<EntityDisabilityUpdateArgs> current;
            if (mHandlers.TryGetValue(entity, out current) && System.Array.IndexOf(current.GetInvocationList(), handler) >= 0)
            {
               handler(new EntityDisabilityUpdateArgs(entity, mDisabled[entity]));
            }
         });
      }

      public void RemoveHandler(ManagedEntity entity, NotifyHandler<EntityDisabilityUpdateArgs> handler)
      {
         NotifyHandler<EntityDisabilityUpdateArgs> handlers;
         if (entity == null || !mHandlers.TryGetValue(entity, out handlers))
         {
            return;
         }
         handlers -= handler;
         if (handlers != null)
         {
            mHandlers[entity] = handlers;
            return;
         }
         mHandlers.Remove(entity);
         mDisabled.Remove(entity);
         InventoryTreeNode node = mService.Inventory.GetNode(entity);
         if (node != null)
         {
            node.DataChangeListeners -= OnEntityChanged;
         }
      }

      private void OnEntityChanged(InventoryTreeNode node)
      {
         ManagedEntity entity = node.ManagedObject;
         NotifyHandler<EntityDisabilityUpdateArgs> handlers;
         MethodNameISet disabled = DisabledByState(entity);
         if (!mHandlers.TryGetValue(entity, out handlers) || disabled.SetEquals(mDisabled[entity]))
         {
            return;
         }
         mDisabled[entity] = disabled;
         handlers(new EntityDisabilityUpdateArgs(entity, disabled));
      }
   }
}
