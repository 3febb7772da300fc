// Stand-in for the outside plug-in SDK of the client (namespace EvteTo.VIClient.Plugins): the
// permission questions a plug-in asks and the change notices it subscribes to. Written from the
// client's plug-in manager, which implements them; called members only.
using System.Collections.Generic;
using System.Reflection;

namespace EvteTo.VIClient.Plugins
{
   public delegate void EventListener<TEventArgs>(TEventArgs args);

   public interface PrivilegeId
   {
      string Value { get; set; }
   }

   /// <summary>Ends a subscription made with the permissions manager.</summary>
   public interface SubscriptionHandle
   {
      void Unsubscribe();
   }

   public interface PrivilegeUpdateArgs
   {
      ManagedObjectReference Entity { get; }

      PrivilegeId PrivilegeId { get; }

      bool Granted { get; }
   }

   public interface MethodInvocabilityUpdateArgs
   {
      ManagedObjectReference Entity { get; }

      MethodInfo Method { get; }

      bool Enabled { get; }
   }

   public interface EntityDisabilityUpdateArgs
   {
      ManagedObjectReference Entity { get; }

      List<MethodInfo> DisabledMethods { get; }
   }

   public interface PermissionsManager
   {
      SubscriptionHandle AddHandler(ManagedObjectReference entity, PrivilegeId id,
                                    EventListener<PrivilegeUpdateArgs> h);

      SubscriptionHandle AddHandler(ManagedObjectReference entity,
                                    EventListener<EntityDisabilityUpdateArgs> h);

      SubscriptionHandle AddHandler(ManagedObjectReference entity, MethodInfo method,
                                    EventListener<MethodInvocabilityUpdateArgs> h);

      bool IsMethodEnabledOnEntity(ManagedObjectReference entity, MethodInfo method);

      bool IsPrivilegeGrantedOnEntity(ManagedObjectReference entity, PrivilegeId id);

      List<MethodInfo> MethodsDisabledOnEntity(ManagedObjectReference entity);

      PrivilegeId GetPrivilegeId(string id);
   }
}
