// Stand-in for the outside client framework's authorization types of the server API
// (Vmomi.AuthorizationManager's roles and permissions, Vmomi.Description): the roles the server
// defines with their privileges, and the permissions that give a user or group a role on an
// entity. The work is done by the server stand-in on its state (StandInServer.Administration.cs);
// changes are raised on the roleList and permission properties. Written from the callers; called
// members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   /// <summary>A label and a summary shown for a server item.</summary>
   public partial class Description : DataObject
   {
      public string Label { get; set; }
      public string Summary { get; set; }
   }

   public partial class AuthorizationManager
   {
      /// <summary>A role: a named set of privileges. System roles can't be changed or removed.</summary>
      public partial class Role : DataObject
      {
         public int RoleId { get; set; }
         public bool System { get; set; }
         public string Name { get; set; }
         public Description Info { get; set; }
         public StringArray Privilege { get; set; }

         public override string ToString() { return Info != null ? Info.Label : Name; }
      }

      public partial class RoleArray : DataArray<Role>
      {
      }

      /// <summary>A user or group (Principal, Group) holding a role on an entity.</summary>
      public partial class Permission : DataObject
      {
         public ManagedEntity Entity { get; set; }
         public string Principal { get; set; }
         public bool Group { get; set; }
         public int RoleId { get; set; }
         public bool Propagate { get; set; }
      }

      public partial class PermissionArray : DataArray<Permission>
      {
      }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      private static MethodName Method(string name) { return new MethodName("AuthorizationManager", name); }

      public RoleArray GetRoleList() { return (RoleArray)GetProperty("roleList") ?? new RoleArray(); }

      /// <summary>Adds a role; an empty or taken name is refused. Returns the new role's id.</summary>
      public int AddRole(string name, StringArray privIds)
      {
         return Server.AddRole(name, privIds);
      }

      public void UpdateRole(int roleId, string newName, StringArray privIds)
      {
         Server.UpdateRole(roleId, newName, privIds);
      }

      /// <summary>Removes a role; with failIfUsed a role that a permission uses is refused, else its permissions go too.</summary>
      public void RemoveRole(int roleId, bool failIfUsed)
      {
         Server.RemoveRole(roleId, failIfUsed);
      }

      public PermissionArray RetrieveRolePermissions(int roleId)
      {
         return Server.RetrieveRolePermissions(roleId);
      }

      public MethodInvocation RetrieveRolePermissions(int roleId, MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(Method("RetrieveRolePermissions"),
                              delegate { return Server.RetrieveRolePermissions(roleId); }, handler);
      }

      /// <summary>The permissions defined on the entity, and with inherited those it gets from above.</summary>
      public PermissionArray RetrieveEntityPermissions(ManagedEntity entity, bool inherited)
      {
         return Server.RetrieveEntityPermissions(entity, inherited);
      }

      public MethodInvocation RetrieveEntityPermissions(ManagedEntity entity, bool inherited, MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(Method("RetrieveEntityPermissions"),
                              delegate { return Server.RetrieveEntityPermissions(entity, inherited); }, handler);
      }

      /// <summary>Defines the permissions on the entity, replacing those of the same user or group.</summary>
      public void SetEntityPermissions(ManagedEntity entity, PermissionArray permission, MethodInvocationReturnHandler handler)
      {
         Invoke(Method("SetEntityPermissions"),
                delegate { Server.SetEntityPermissions(entity, permission); return null; }, handler);
      }

      public void RemoveEntityPermission(ManagedEntity entity, string user, bool isGroup, MethodInvocationReturnHandler handler)
      {
         Invoke(Method("RemoveEntityPermission"),
                delegate { Server.RemoveEntityPermission(entity, user, isGroup); return null; }, handler);
      }
   }
}
