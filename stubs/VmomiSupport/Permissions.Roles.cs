// Stand-in for the outside client framework's permission tracking (VmomiSupport.PermissionsManager):
// the server's roles by id, and the handlers that hear when a privilege on an entity is granted
// or taken away. The roles come from the server stand-in's role list. The stand-in's one user is
// the administrator on the root folder, so no privilege of it changes and the handlers are not
// called. Written from the callers; called members only.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using Vmomi;
using Role = Vmomi.AuthorizationManager.Role;

namespace VmomiSupport
{
   /// <summary>The roles by id; an unknown id gives null.</summary>
   public partial class Int2RoleIMap : IEnumerable<KeyValuePair<int, Role>>
   {
      private readonly Dictionary<int, Role> mRoles = new Dictionary<int, Role>();

      public Int2RoleIMap(IEnumerable<Role> roles)
      {
         foreach (Role role in roles) mRoles[role.RoleId] = role;
      }

      public Role this[int roleId]
      {
         get
         {
            Role role;
            return mRoles.TryGetValue(roleId, out role) ? role : null;
         }
      }

      public ICollection<Role> Values { get { return mRoles.Values; } }

      public IEnumerator<KeyValuePair<int, Role>> GetEnumerator() { return mRoles.GetEnumerator(); }
      IEnumerator IEnumerable.GetEnumerator() { return mRoles.GetEnumerator(); }
   }

   /// <summary>A privilege on an entity that was granted or taken away.</summary>
   public partial class PrivilegeUpdateArgs : System.EventArgs
   {
      public PrivilegeUpdateArgs(ManagedEntity entity, PrivilegeId id, bool granted)
      {
         Entity = entity;
         Id = id;
         Granted = granted;
      }

      public ManagedEntity Entity { get; private set; }
      public PrivilegeId Id { get; private set; }
      public bool Granted { get; private set; }
   }

   public partial class PermissionsManager
   {
      /// <summary>The server's roles, read from its role list on each use.</summary>
      public Int2RoleIMap RoleById
      {
         get { return new Int2RoleIMap(mService.ServiceInstanceContent.AuthorizationManager.GetRoleList()); }
      }

      /// <summary>The handler hears when the privilege on the entity is granted or taken away.</summary>
      public void AddHandler(ManagedEntity entity, PrivilegeId id, NotifyHandler<PrivilegeUpdateArgs> handler)
      {
      }
   }
}
