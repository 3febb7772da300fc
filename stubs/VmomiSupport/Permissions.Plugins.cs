// Stand-in for the outside client framework's permission tracking (VmomiSupport.PermissionsManager),
// as the plug-in manager hands it to plug-ins: whether a method may be called on an entity, the
// handlers that hear when that changes, and the connection the tracking belongs to. The stand-in's
// one user is the administrator, so no method is disabled and nothing changes. Written from the
// callers; called members only.
using System.Linq;
using VirtualInfrastructure;
using Vmomi;

namespace VmomiSupport
{
   /// <summary>A method on an entity that became callable or not.</summary>
   public partial class MethodInvocabilityUpdateArgs : System.EventArgs
   {
      public MethodInvocabilityUpdateArgs(ManagedEntity entity, MethodName method, bool enabled)
      {
         Entity = entity;
         Method = method;
         Enabled = enabled;
      }

      public ManagedEntity Entity { get; private set; }
      public MethodName Method { get; private set; }
      public bool Enabled { get; private set; }
   }

   public partial class PermissionsManager
   {
      /// <summary>The connection whose user the permissions are of.</summary>
      public Service Service
      {
         get { return (Service)mService; }
      }

      public bool IsMethodEnabledOnEntity(ManagedEntity entity, MethodName method)
      {
         return !MethodsDisabledOnEntity(entity).Contains(method);
      }

      public void RemoveHandler(ManagedEntity entity, PrivilegeId id, NotifyHandler<PrivilegeUpdateArgs> handler)
      {
      }

      /// <summary>The handler hears when the method on the entity becomes callable or not.</summary>
      public void AddHandler(ManagedEntity entity, MethodName method, NotifyHandler<MethodInvocabilityUpdateArgs> handler)
      {
      }

      public void RemoveHandler(ManagedEntity entity, MethodName method, NotifyHandler<MethodInvocabilityUpdateArgs> handler)
      {
      }
   }
}

namespace VirtualInfrastructure
{
   public partial class MethodName
   {
      /// <summary>The name of a method of a managed object type of the server API.</summary>
      public static MethodName From(System.Reflection.MethodInfo method)
      {
         return new MethodName(method.DeclaringType.Name, method.Name);
      }

      /// <summary>The method of the managed object type this names, or null.</summary>
      public System.Reflection.MethodInfo MethodInfo
      {
         get
         {
            System.Type type = typeof(ManagedObject).Assembly.GetTypes()
               .FirstOrDefault(t => t.Name == TypeName && typeof(ManagedObject).IsAssignableFrom(t));
            return type == null ? null : type.GetMethods().FirstOrDefault(m => m.Name == Name);
         }
      }
   }
}
