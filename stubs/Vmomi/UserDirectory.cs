// Stand-in for the outside client framework's user directory and local account types of the
// server API (Vmomi.UserDirectory, Vmomi.UserSearchResult, Vmomi.Host.LocalAccountManager,
// Vmomi.Capability). The server stand-in keeps the users and groups (stubs/Server/inventory.xml,
// the settings' user among them) and changes them when asked (StandInServer.Administration.cs).
// Written from the callers; called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstanceContent
   {
      public UserDirectory UserDirectory { get; set; }
      public Host.LocalAccountManager AccountManager { get; set; }
   }

   /// <summary>What the server can do.</summary>
   public partial class Capability : DataObject
   {
      public bool UserShellAccessSupported { get; set; }
   }

   public partial class ServiceInstance
   {
      public Capability GetCapability() { return (Capability)GetProperty("capability"); }
   }

   /// <summary>A user or group the directory found.</summary>
   public partial class UserSearchResult : DataObject
   {
      public string Principal { get; set; }
      public string FullName { get; set; }
      public bool Group { get; set; }
   }

   /// <summary>A found user or group with its numeric id and, for a user, its shell access.</summary>
   public partial class PosixUserSearchResult : UserSearchResult
   {
      public int Id { get; set; }
      public bool? ShellAccess { get; set; }
   }

   public partial class UserSearchResultArray : DataArray<UserSearchResult>
   {
   }

   public partial class UserDirectory : ManagedObject
   {
      public UserDirectory(IManagedObjectHost host, string id) : base(host, "UserDirectory", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>
      /// Finds users and groups whose name holds searchStr (is it, with exactMatch); with
      /// belongsToGroup only that group's members, with belongsToUser only that user's groups.
      /// </summary>
      public UserSearchResultArray RetrieveUserGroups(string domain, string searchStr, string belongsToGroup,
                                                      string belongsToUser, bool exactMatch, bool findUsers, bool findGroups)
      {
         return Server.RetrieveUserGroups(domain, searchStr, belongsToGroup, belongsToUser, exactMatch, findUsers, findGroups);
      }

      public MethodInvocation RetrieveUserGroups(string domain, string searchStr, string belongsToGroup, string belongsToUser,
                                                 bool exactMatch, bool findUsers, bool findGroups, MethodInvocationReturnHandler handler)
      {
         return InvokeTracked(VmomiSupport.MetaTypes.Vmomi.UserDirectory.RetrieveUserGroups, delegate
         {
            return Server.RetrieveUserGroups(domain, searchStr, belongsToGroup, belongsToUser, exactMatch, findUsers, findGroups);
         }, handler);
      }
   }
}

namespace Vmomi.Host
{
   /// <summary>The local users and groups of the server.</summary>
   public partial class LocalAccountManager : ManagedObject
   {
      public LocalAccountManager(IManagedObjectHost host, string id) : base(host, "Host.LocalAccountManager", id) { }

      /// <summary>A user or group to make or change: its name (Id), description and password.</summary>
      public partial class AccountSpecification : DataObject
      {
         public string Id { get; set; }
         public string Password { get; set; }
         public string Description { get; set; }
         public static AccountSpecification NewInstance() { return new AccountSpecification(); }
      }

      /// <summary>An account with a numeric id (unset: the server picks one) and shell access.</summary>
      public partial class PosixAccountSpecification : AccountSpecification
      {
         public int? PosixId { get; set; }
         public bool? ShellAccess { get; set; }
         public static new PosixAccountSpecification NewInstance() { return new PosixAccountSpecification(); }
      }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public void CreateUser(AccountSpecification user) { Server.CreateAccount(user, false); }
      public void UpdateUser(AccountSpecification user) { Server.UpdateAccount(user); }
      public void RemoveUser(string userName) { Server.RemoveAccount(userName, false); }
      public void CreateGroup(AccountSpecification group) { Server.CreateAccount(group, true); }
      public void RemoveGroup(string groupName) { Server.RemoveAccount(groupName, true); }
      public void AssignUserToGroup(string user, string group) { Server.AssignUserToGroup(user, group); }
      public void UnassignUserFromGroup(string user, string group) { Server.UnassignUserFromGroup(user, group); }
   }
}
